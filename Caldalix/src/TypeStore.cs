/*
 * Keeps a single process-wide dynamic assembly and module, created on the first GetInstance call.
 * It caches one TypeFactory per type name, so each generated type is emitted only once.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Reflection.Emit;
using System.Threading;

namespace Caldalix
{
    public class TypeStore
    {
        private static IDictionary<string, TypeFactory> factories;
        private static TypeStore store;
        private static string asmName = "NORLANIADynamicAssembly";
        private static string modName = "NORLANIADynamicModule";
        private static AssemblyBuilder asmBuilder;
        private static ModuleBuilder modBuilder;

        private TypeStore()
        {
            factories = new Dictionary<string, TypeFactory>();
            AssemblyName an = new AssemblyName();
            an.Name = asmName;
            asmBuilder = Thread.GetDomain().DefineDynamicAssembly(an, AssemblyBuilderAccess.Run);
            modBuilder = asmBuilder.DefineDynamicModule(modName);
        }

        public static TypeStore GetInstance()
        {
            if (store == null)
            {
                store = new TypeStore();
            }
            return store;
        }

        public TypeFactory GetFactory(string name, Type baseType, IDictionary<string, Type> properties)
        {
            // A repeated name returns the cached factory even when its base type or property map
            // differ from those of the first call.
            if (factories.ContainsKey(name))
            {
                return factories[name];
            }
            // The cache check above matters because constructing the factory defines the type in
            // the shared module immediately.
            TypeFactory factory = new TypeFactory(asmBuilder, modBuilder, name, baseType, properties);
            factories.Add(name, factory);
            return factory;
        }

    }
}
