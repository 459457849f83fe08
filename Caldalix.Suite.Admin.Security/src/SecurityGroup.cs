// Written for this build from its caller (SecurityAttributeBrowser.Tree.cs BuildTree): a security group
// under a security attribute, shown by its value and stamped with its program.
using Caldalix.Suite.Data;

namespace Caldalix.Suite.Admin.Security
{
	internal class SecurityGroup
	{
		private object groupValue;
		private Program program;

		public object GroupValue
		{
			get { return groupValue; }
		}

		public Program Program
		{
			get { return program; }
			set { program = value; }
		}
	}
}
