/*
 * Assembles the text of one C# source file: a block of using directives, then a namespace named
 * after the builder's name. The namespace wraps the code of each added ClassBuilder in the order
 * it was added. Callers add imports and classes first and then call GetCode.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;

namespace Caldalix
{
	public class CSFileBuilder: CodeBuilder
	{
		private IList<string> imports;
		private IList<ClassBuilder> classes;

		public CSFileBuilder(): base() {
			imports = new List<string>();
			classes = new List<ClassBuilder>();
		}

		public CSFileBuilder(string name): this() {
			this.name = name;
		}

		public void AddImport(string import) {
			imports.Add(import);
		}

		public void AddClass(ClassBuilder classBuilder) {
			classes.Add(classBuilder);
		}

		public override string GetCode() {

			StringBuilder sb = new StringBuilder();
			sb.Append(GetImportCode());
			sb.Append("\n");
			// The builder's name becomes the namespace name, so it must be a valid namespace.
			sb.Append("namespace " + name + "\n");
			sb.Append("{\n");
			sb.Append(GetClassesCode());
			sb.Append("\n}");
			return sb.ToString();
		}

		private string GetImportCode() {
			StringBuilder sb = new StringBuilder();
			foreach (string import in imports) {
				string importName = import;
				// Normalizes each entry, so "System.IO" becomes "using System.IO;". The checks
				// look at the trimmed text, but the untrimmed text is what gets emitted.
				if (!importName.Trim().StartsWith("using")) {
					importName = "using " + importName;
				}
				if (!importName.Trim().EndsWith(";")) {
					importName += ";";
				}
				sb.Append(importName + "\n");
			}
			return sb.ToString();
		}

		private string GetClassesCode() {
			StringBuilder sb = new StringBuilder();
			foreach (ClassBuilder classBuilder in classes) {
				sb.Append("\n");
				sb.Append(classBuilder.GetCode());
				sb.Append("\n");
			}
			return sb.ToString();
		}
	}
}
