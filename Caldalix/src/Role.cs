/*
 * Plain data holder pairing a numeric role identifier with its description, each exposed as a
 * read/write property.
 */
namespace Caldalix
{
	public class Role
	{
		private int role_id;
		private string description;


		public Role()
		{
		}

		public int Role_id
		{
			get
			{
				return role_id;
			}
			set
			{
				role_id = value;
			}
		}

		public string Description
		{
			get
			{
				return description;
			}
			set
			{
				description = value;
			}
		}

	}
}
