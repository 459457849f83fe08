/*
 * Base for the code generators: holds the shared name and access modifier, and turns the modifier
 * into its keyword text for subclasses.
 */
namespace Caldalix
{
	public class CodeBuilder: ICodeBuilder
	{
		protected string name;

		public virtual string GetCode()
		{
			return "";
		}

		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		public AccessModifier AccessModifier
		{
			get { return accessModifier; }
			set { accessModifier = value; }
		}

		/// <summary>
		/// Returns the keyword with a trailing space so callers can append the next token directly;
		/// am_none and unlisted values give an empty string.
		/// </summary>
		protected string GetAccessModifier(AccessModifier am) {
			switch (am) {
				case AccessModifier.am_none: return "";
				case AccessModifier.am_public: return "public ";
				case AccessModifier.am_private: return "private ";
				case AccessModifier.am_protected: return "protected ";
				default: return "";
			}
		}

		/// <summary>
		/// Public unless a subclass constructor sets it.
		/// </summary>
		protected AccessModifier accessModifier = AccessModifier.am_public;
	}
}
