/*
 * Holds a view profile's ID, description and required flag, which InternalInit fills from the
 * inherited values dictionary; TabView and ColumnView are only set through their properties.
 */
namespace Caldalix.Suite.Data
{
	using System;
	using Caldalix;

	public class ViewProfile : DataItem 
	{
		
		

		private NullableTypes.NullableInt32 viewProfile_id;
		public NullableTypes.NullableInt32 ViewProfile_id{get{return viewProfile_id;}set{viewProfile_id = value;}}

		private NullableTypes.NullableString description;
		public NullableTypes.NullableString Description{get{return description;}set{description = value;}}

		private IExtBindingList tabView;
		public IExtBindingList TabView{get{return tabView;}set{tabView = value;}}

		private IExtBindingList columnView;
		public IExtBindingList ColumnView{get{return columnView;}set{columnView = value;}}

		private NullableTypes.NullableString systemRequired;
		public NullableTypes.NullableString SystemRequired{get{return systemRequired;}set{systemRequired = value;}}

		public ViewProfile()
		{
		}

		protected override void InternalInit()
		{
			// Each column is guarded by Contains, so missing keys keep the current field values.
			if(values == null)
				return;

			if(values.Contains("VIEWPROFILE_ID"))
				viewProfile_id = Convert.ToInt32(values["VIEWPROFILE_ID"]);

			if(values.Contains("DESCRIPTION"))
                description = (NullableTypes.NullableString) (string)values["DESCRIPTION"];

			if(values.Contains("SYSTEMREQUIRED"))
                systemRequired = (NullableTypes.NullableString) (string)values["SYSTEMREQUIRED"];
		}//InternalInit()
	}//EndClass
}//End Namespace
