/*
 * Extension describing a widget: its ID, name, description, service, script flag, program,
 * version, type and access list. InternalInit copies these from the values dictionary and only
 * then calls the base step. The script flag is held both as T/F text and as a nullable boolean,
 * and ProgramName looks the name up through SuiteCommon instead of storing it.
 */
using System;
using Caldalix.Suite;
using Caldalix.Suite.Data;
using NullableTypes;
 
 

namespace Caldalix.Suite.Data
{
	/// <summary>
	/// Summary description for Widget.
	/// </summary>
	public class Widget: Extension
	{
		private NullableInt32 widget_id;
		private NullableString name;
		private NullableString description;
		private NullableString widgetService;
		/// <summary>
		/// Text form of the script flag, held alongside boolIsScript.
		/// </summary>
		private NullableString isScript;
		private NullableBoolean boolIsScript;
		private NullableInt32 program_id;
		private NullableString version;
		private IExtBindingList access;
		private NullableString type;

		#region Constructor
		public Widget()
		{

		}
		#endregion

		#region Properties
		public NullableInt32 Widget_id
		{
			get
			{ return widget_id;}
			set
			{ widget_id = value;}
		} 
		public NullableString Name
		{
			get
			{ return name;}
			set
			{ name = value;}
		}
		public NullableString WidgetService
		{
			get
			{ return widgetService;}
			set
			{ widgetService = value;}
		}
		public NullableString Description
		{
			get
			{ return description;}
			set
			{ description = value;}
		}
		public NullableString IsScript
		{
			get
			{ return isScript;}
			set
			{ isScript = value;}
		}
        public NullableString Type
        {
            get
            { return type; }
            set
            { type = value; }
        }
        public NullableBoolean BoolIsScript
		{
			get{ return boolIsScript;}
			// Setting the boolean also rewrites the text form: true gives T, while false or null
			// gives F.
			set
			{ 
				boolIsScript = value;
				isScript = boolIsScript.IsTrue ? NullableString.Parse("T") : NullableString.Parse("F");
			}
		}
		public NullableInt32 Program_id
		{
			get
			{ return program_id;}
			set
			{program_id = value;}
		}
		public NullableString ProgramName
		{
			get
			{ 
				// A null program ID is passed on as 0.
				return SuiteCommon.GetProgramName((program_id.IsNull) ? (NullableInt32) 0 : program_id.Value);
			}
		}
		public NullableString Version
		{
			get
			{ return version;}
			set
			{ version = value;}
		}
		public IExtBindingList Access
		{
			get{ return access;}
			set{ access = value;}
		}
		#endregion
        
		#region Initialization Methods
		/// <summary>
		/// Initialize the Class Values
		/// </summary>
		override protected void InternalInit()
		{
			if (values == null)
				return;

			if (values.Contains("WIDGET_ID"))
				widget_id = Convert.ToInt32(values["WIDGET_ID"]);
			if (values.Contains("DESCRIPTION"))
				description = (string)	values["DESCRIPTION"];
			if(values.Contains("NAME"))
				name = (string)	values["NAME"];
			if (values.Contains("PROGRAM_ID"))
				program_id = Convert.ToInt32((string) values["PROGRAM_ID"]);
			// WIDGETSERVICE wins when both keys exist; SERVICE is read only as a fallback.
			if (values.Contains("WIDGETSERVICE"))
				widgetService = (string) values["WIDGETSERVICE"];
			else if (values.Contains("SERVICE"))
				widgetService = (string) values["SERVICE"];
            if (values.Contains("TYPE"))
                type = (string)values["TYPE"];
			// Only the exact text T counts as true; a missing key or any other text gives false.
			BoolIsScript = values.Contains("ISSCRIPT") ? new NullableBoolean((string) values["ISSCRIPT"] == "T") : new NullableBoolean(false);
			// This then replaces the T/F text written by BoolIsScript with the raw ISSCRIPT value,
			// so IsScript reflects the source as given.
			isScript = (string) values["ISSCRIPT"];
			if(values.Contains("VERSION"))
				version = (string)	values["VERSION"];

			// The base step runs only after this class's own fields are filled.
			base.InternalInit();
		}
		#endregion
	}
}
