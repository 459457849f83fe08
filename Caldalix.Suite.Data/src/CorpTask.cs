/*
 * Holds one corporate task record. After the base initialisation, InternalInit fills only the id,
 * name and program id from the values dictionary. Description, category, document category and the
 * version fields are set only through their properties. Access is a binding list that callers
 * assign; nothing here builds it.
 */
using System;

using Caldalix;
using NullableTypes;

namespace Caldalix.Suite.Data
{
	public class CorpTask : DataItem
	{
		private NullableInt32 corpTask_id;
		private NullableString corpTaskName;
		private NullableString description;
		private NullableInt32 corpTaskCategory_id;
		private NullableString documentCategory;
		private NullableInt32 program_id;
		private NullableString versionNumber;
		private NullableDateTime versionDate;
		/// <summary>
		/// Never filled from values; stays null until a caller assigns it through Access.
		/// </summary>
		private IExtBindingList access;
		

		public CorpTask()
		{
		}

		public NullableInt32 CorpTask_id
		{
			set { corpTask_id = value; }
			get { return corpTask_id; }
		}

		public NullableString CorpTaskName
		{
			set { corpTaskName = value; }
			get { return corpTaskName; }
		}

		public NullableInt32 CorpTaskCategory_id
		{
			set { corpTaskCategory_id = value; }
			get { return corpTaskCategory_id; }
		}

		public NullableString DocumentCategory
		{
			set { documentCategory = value; }
			get { return documentCategory; }
		}

		public NullableString Description
		{
			set { description = value; }
			get { return description; }
		}

		public NullableInt32 Program_id
		{
			set { program_id = value; }
			get { return program_id; }
		}

        public NullableString VersionNumber
        {
            set { versionNumber = value; }
            get { return versionNumber; }
        }

        public NullableDateTime VersionDate
        {
            set { versionDate = value; }
            get { return versionDate; }
        }

		


		public IExtBindingList Access
		{
			set { access = value; }
			get { return access; }
		}

		/// <summary>
		/// Runs base.InternalInit first. An absent key leaves that field untouched. A key present
		/// with a null string gives 0, not Null, because Convert.ToInt32 of a null string returns
		/// 0; for example CORPTASK_ID "42" becomes 42. Each value is cast to string, so a
		/// non-string entry throws.
		/// </summary>
		protected override void InternalInit()
		{
			base.InternalInit();

            if (values.Contains("CORPTASK_ID"))
            {
                corpTask_id = Convert.ToInt32((string)values["CORPTASK_ID"]);
            }

            if (values.Contains("CORPTASKNAME"))
            {
                corpTaskName = (string)values["CORPTASKNAME"];
            }

            if (values.Contains("PROGRAM_ID"))
            {
                program_id = Convert.ToInt32((string)values["PROGRAM_ID"]);
            }
		}
	}
}
