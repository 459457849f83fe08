/*
 * Describes a default value: a field name, an expression and a default type, tied by id to a rule
 * profile column, a view profile column or both. InternalInit copies six keys from values into the
 * matching fields after base initialisation. The ViewProfileColumn and RuleProfileColumn objects
 * are never built from values; callers must assign them. Until then they are null even when the
 * matching id is set.
 */
using System;

using Caldalix;
using NullableTypes;

namespace Caldalix.Suite.Data
{
	public class DefaultValue : DataItem
	{
		private NullableInt32 defaultValue_id;
		private NullableInt32 ruleProfileColumn_id;
		private NullableInt32 viewProfileColumn_id;

		private NullableString fieldName;
		private NullableString expression;
		private NullableString defaultType;
		/// <summary>
		/// Only the ids come from values; this object is filled only by assignment, so it can be
		/// null while ViewProfileColumn_id holds a number.
		/// </summary>
		private ViewProfileColumn viewProfileColumn;
		private RuleProfileColumn ruleProfileColumn;

		public NullableInt32 DefaultValue_id
		{
			set { defaultValue_id = value; }
			get { return defaultValue_id; }
		}

		public NullableInt32 RuleProfileColumn_id
		{
			set { ruleProfileColumn_id = value; }
			get { return ruleProfileColumn_id; }
		}

		public NullableInt32 ViewProfileColumn_id
		{
			set { viewProfileColumn_id = value; }
			get { return viewProfileColumn_id; }
		}

		public NullableString FieldName
		{
			set { fieldName = value; }
			get { return fieldName; }
		}

		public NullableString Expression
		{
			set { expression = value; }
			get { return expression; }
		}

		public NullableString DefaultType
		{
			set { defaultType = value; }
			get { return defaultType; }
		}

		public ViewProfileColumn ViewProfileColumn
		{
			set { viewProfileColumn = value; }
			get { return viewProfileColumn; }
		}

		public RuleProfileColumn RuleProfileColumn
		{
			set { ruleProfileColumn = value; }
			get { return ruleProfileColumn; }
		}

		/// <summary>
		/// Each key is optional, and a missing one leaves its field as it was. The ids go through
		/// string casts and Convert.ToInt32, so "7" becomes 7 and a null string becomes 0. The
		/// three text values are stored as they are.
		/// </summary>
		protected override void InternalInit()
		{
			base.InternalInit();

            if (values.Contains("DEFAULTVALUE_ID"))
            {
                defaultValue_id = Convert.ToInt32((string)values["DEFAULTVALUE_ID"]);
            }

            if (values.Contains("RULEPROFILECOLUMN_ID"))
            {
                ruleProfileColumn_id = Convert.ToInt32((string)values["RULEPROFILECOLUMN_ID"]);
            }

            if (values.Contains("VIEWPROFILECOLUMN_ID"))
            {
                viewProfileColumn_id = Convert.ToInt32((string)values["VIEWPROFILECOLUMN_ID"]);
            }

            if (values.Contains("FIELDNAME"))
            {
                fieldName = (string)values["FIELDNAME"];
            }

            if (values.Contains("EXPRESSION"))
            {
                expression = (string)values["EXPRESSION"];
            }

            if (values.Contains("DEFAULTTYPE"))
            {
                defaultType = (string)values["DEFAULTTYPE"];
            }
		}
	}
}
