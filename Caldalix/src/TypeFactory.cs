/*
 * Builds one new public class at run time inside a shared dynamic module. The class derives from a
 * given base type and gains one field-backed property for each entry of a name-to-type map, and
 * instances of it are then created by name. The type is emitted and finalized in the constructor,
 * so CreateInstance can be called at once.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Reflection.Emit;

namespace Caldalix
{
    public class TypeFactory
    {
        private string name;
        private Type baseType;
        private IDictionary<string, Type> properties;
        private AssemblyBuilder asmBuilder;
        private ModuleBuilder modBuilder;

        internal TypeFactory(AssemblyBuilder asmBuilder, ModuleBuilder modBuilder, string name, Type baseType, IDictionary<string, Type> properties)
        {
            this.name = name;
            this.baseType = baseType;
            this.properties = properties;
            this.asmBuilder = asmBuilder;
            this.modBuilder = modBuilder;

            GenerateCode();
        }

        public object CreateInstance()
        {
            // Looks the type up by name in the dynamic assembly and calls its parameterless
            // constructor, which the runtime supplies because none is emitted; the result is null
            // if no type of that name is found.
            return asmBuilder.CreateInstance(name);
        }

        private void GenerateCode()
        {
            TypeBuilder tb = modBuilder.DefineType(this.name, TypeAttributes.Public, this.baseType);

            if (this.properties != null)
            {
                foreach (string propName in properties.Keys)
                {
                    Type propType = properties[propName];

                    // Example: an entry Price of type decimal yields a private field _Price, a
                    // method SetPrice(decimal) that stores its argument into the field, and a
                    // getter get_Price that returns the field.
                    FieldBuilder fb = tb.DefineField("_" + propName, propType, FieldAttributes.Private);

                    System.Reflection.Emit.PropertyBuilder pb = tb.DefineProperty(propName, PropertyAttributes.None, propType, null);

                    MethodAttributes getSetAttr = MethodAttributes.Public;

                    System.Reflection.Emit.MethodBuilder mbSetProp = tb.DefineMethod("Set" + propName, getSetAttr, null, new Type[] { propType });

                    ILGenerator setIL = mbSetProp.GetILGenerator();
                    setIL.Emit(OpCodes.Ldarg_0);
                    setIL.Emit(OpCodes.Ldarg_1);
                    setIL.Emit(OpCodes.Stfld, fb);
                    setIL.Emit(OpCodes.Ret);
                    pb.SetSetMethod(mbSetProp);

                    System.Reflection.Emit.MethodBuilder mbGetProp = tb.DefineMethod("get_" + propName, getSetAttr, propType, Type.EmptyTypes);

                    ILGenerator getIL = mbGetProp.GetILGenerator();
                    getIL.Emit(OpCodes.Ldarg_0);
                    getIL.Emit(OpCodes.Ldfld, fb);
                    getIL.Emit(OpCodes.Ret);
                    pb.SetGetMethod(mbGetProp);
                }
            }

            tb.CreateType();
        }

    }
}
