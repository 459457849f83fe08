/*
 * Renders an empty parameterless void method as text: the modifier, "void", the name and "()",
 * then empty braces, indented two tabs.
 */
using System.Text;

namespace Caldalix
{
	public class MethodBuilder: CodeBuilder
	{
		private string prefix = "\t\t";

		public override string GetCode() {
			StringBuilder sb = new StringBuilder();
			sb.Append(prefix);
			sb.Append(GetAccessModifier(accessModifier));
			sb.Append("void " + name + "()\n");
			sb.Append(prefix + "{\n");
			sb.Append(prefix + "}");
			return sb.ToString();
		}
	}
}
