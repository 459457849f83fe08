/*
 * Generates the text of one C# class declaration from collected fields, constructors, methods, a
 * base type and interfaces. GetCode writes a header with an optional base list, then a body whose
 * sections come from each child builder's own GetCode, in a fixed order. The output is indented
 * one tab, which matches its place inside the namespace that CSFileBuilder writes.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Caldalix
{
	public class ClassBuilder: CodeBuilder
	{
		private IList<PropertyBuilder> properties;
		private IList<ConstructorBuilder> constructors;
		private IList<MethodBuilder> methods;
		private Type parent;
		private IList<Type> interfaces;
		/// <summary>
		/// One tab of indentation for the class header and braces; members carry their own deeper
		/// indentation.
		/// </summary>
		private string prefix = "\t";

		public ClassBuilder(): base() {
			properties = new List<PropertyBuilder>();
			constructors = new List<ConstructorBuilder>();
			methods = new List<MethodBuilder>();
			interfaces = new List<Type>();
		}

		public ClassBuilder(string name): this() {
			this.name = name;
		}

		public ClassBuilder(string name, Type parent): this(name) {
			this.parent = parent;
		}

		public void AddInterface(Type intfType) {
			interfaces.Add(intfType);
		}

		public void AddProperty(PropertyBuilder property) {
			properties.Add(property);
		}

		public void AddConstructor(ConstructorBuilder constructor) {
			constructors.Add(constructor);
		}

		public void AddMethod(MethodBuilder method) {
			methods.Add(method);
		}

		public override string GetCode() {
			StringBuilder sb = new StringBuilder();
			sb.Append(prefix);
			sb.Append(GetAccessModifier(accessModifier));
			sb.Append("class ");
			sb.Append(name);
			// The base list uses reflection full names. A parent Foo.Base with interface Foo.IBar
			// gives " : Foo.Base, Foo.IBar". With no parent, the interfaces alone follow the
			// colon.
			bool hasParent = parent != null;
			if (hasParent) {
				sb.Append(" : " + parent.FullName);
			}
			string intfStr = GetInterfacesCode();
			if (intfStr != "") {
				if (!hasParent) {
					sb.Append(" : ");
				} else {
					sb.Append(", ");
				}
				sb.Append(intfStr);
			}
			sb.Append("\n");
			sb.Append(prefix);
			sb.Append("{");
			sb.Append(GetClassBodyCode());
			sb.Append("\n");
			sb.Append(prefix);
			sb.Append("}");
			return sb.ToString();
		}

		private string GetInterfacesCode() {
			string[] nameList = new string[interfaces.Count];
			for (int i = 0; i < interfaces.Count; i++) {
				nameList[i] = interfaces[i].FullName;
			}
			// Joining an empty array returns an empty string, which GetCode takes to mean there
			// are no interfaces.
			return string.Join(", ", nameList);
		}

		/// <summary>
		/// Sections appear in the order fields, constructors, property accessors, methods. An empty
		/// section adds nothing, not even a newline.
		/// </summary>
		private string GetClassBodyCode() {
			StringBuilder sb = new StringBuilder();
			string code = GetPropertiesCode();
			if (code != "") {
				sb.Append("\n" + code);
			}
			code = GetConstructorsCode();
			if (code != "") {
				sb.Append("\n" + code);
			}
			code = GetPropertyAccessorsCode();
			if (code != "") {
				sb.Append("\n" + code);
			}
			code = GetMethodsCode();
			if (code != "") {
				sb.Append("\n" + code);
			}
			return sb.ToString();
		}

		private string GetPropertiesCode() {
			StringBuilder sb = new StringBuilder();
			foreach (PropertyBuilder property in properties) {
				sb.AppendLine(property.GetCode());
			}
			return sb.ToString();
		}

		private string GetPropertyAccessorsCode() {
			StringBuilder sb = new StringBuilder();
			foreach (PropertyBuilder property in properties) {
				// Only properties flagged for accessors contribute, each preceded by a blank line.
				if (property.GenerateAccessors) {
					sb.AppendLine();
					sb.AppendLine(property.GetAccessorCode());
				}
			}
			return sb.ToString();
		}

		private string GetConstructorsCode() {
			StringBuilder sb = new StringBuilder();
			foreach (ConstructorBuilder constructor in constructors) {
				sb.AppendLine(constructor.GetCode());
			}
			return sb.ToString();
		}

		private string GetMethodsCode() {
			StringBuilder sb = new StringBuilder();
			foreach (MethodBuilder method in methods) {
				sb.AppendLine(method.GetCode());
				// Every method is followed by a blank line that separates it from the next.
				sb.AppendLine();
			}
			return sb.ToString();
		}
	}
}
