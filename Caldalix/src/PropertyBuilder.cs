/*
 * Generates one field declaration with an optional initializer. When accessors are enabled, it
 * also generates a public property that reads and writes that field. ClassBuilder emits GetCode
 * among the fields and GetAccessorCode later in the class body.
 */
using System;
using System.Text;

namespace Caldalix
{
	public class PropertyBuilder: CodeBuilder
	{
		private bool generateAccessors;
		private Type type;
		private string defaultValue;
		private string prefix = "\t\t";

		/// <summary>
		/// The two-argument form makes the field private rather than the base default of public.
		/// </summary>
		public PropertyBuilder(Type type, string name): this(type, name, AccessModifier.am_private) { }

		public PropertyBuilder(Type type, string name, AccessModifier aModifier) {
			this.name = name;
			this.type = type;
			this.accessModifier = aModifier;
		}

		public PropertyBuilder(Type type, string name, AccessModifier aModifier, bool generateAccessors): this(type, name, aModifier) {
			this.generateAccessors = generateAccessors;
		}

		public bool GenerateAccessors {
			get { return generateAccessors; }
			set { generateAccessors = value; }
		}

		public string DefaultValue {
			get { return defaultValue; }
			set { defaultValue = value; }
		}

		public override string GetCode() {
			StringBuilder sb = new StringBuilder();
			sb.Append(prefix);
			sb.Append(GetAccessModifier(accessModifier));
			// Uses the type's short reflection name, such as Int32 or String, so the generated
			// file needs a using for that type's namespace.
			sb.Append(type.Name);
			sb.Append(" ");
			sb.Append(name);
			if (defaultValue != null && defaultValue != "") {
				sb.Append(" = ");
				// String defaults are wrapped in double quotes without escaping. Other types are
				// written verbatim, so a DefaultValue of "5" for an int gives " = 5".
				sb.Append(type == typeof(string) ? "\"" + defaultValue + "\"" : defaultValue);
			}
			sb.Append(";");
			return sb.ToString();
		}

		internal string GetAccessorCode() {
			if (!generateAccessors) {
				return "";
			}
			StringBuilder sb = new StringBuilder();
			sb.Append(prefix);
			sb.Append("public ");
			sb.Append(type.Name + " ");
			// Capitalizes only the first letter, so field "count" yields property "Count". The
			// field name must not already start in upper case, or the property and field share a
			// name; an empty name makes Substring throw.
			sb.Append(name.Substring(0, 1).ToUpper());
			sb.Append(name.Substring(1));
			sb.Append("\n");
			sb.Append(prefix + "{\n");
			sb.Append(prefix + "\tget { return " + name + "; }");
			sb.Append("\n");
			sb.Append(prefix + "\tset { " + name + " = value; }");
			sb.Append("\n");
			sb.Append(prefix + "}");
			return sb.ToString();
		}
	}
}
