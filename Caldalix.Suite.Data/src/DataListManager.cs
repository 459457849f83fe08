using Caldalix;
using System.Collections;
using System.ComponentModel;

namespace Caldalix.Suite.Data
{
	/// <summary>
	/// Manages a list of DataItem objects.
	/// </summary>
	public class DataListManager
	{
		protected IExtBindingList list;
		protected IListSource listSource;
		protected XmlTraverser sourceTraverser;
		protected DataTemplate dataTemplate;

		public DataListManager() { }


		public IExtBindingList DataList
		{
			get { return list; }
			set {
				list = value;

				// Assign the DataList as IListSource for the DataGrid
				listSource = new DataListSource(list);
			}
		}
		public IListSource DataListSource
		{
			get { return listSource; }
		}

		public DataTemplate DataTemplate
		{
			get { return dataTemplate; }
			set { dataTemplate = value; }
		}
		public XmlTraverser SourceTraverser
		{
			get { return sourceTraverser; }
			set { sourceTraverser = value; }
		}

		public void InitData()
		{
			InitData(false);
		}

		// Initializes each DataItem with its related values.
		public void InitData(bool forEdit)
		{
			IEnumerator items = list.GetEnumerator();
			while(items.MoveNext())
			{
				DataItem item = (DataItem)items.Current;
				
				// Rows without values, such as dummy rows, are left uninitialized.
				if(item.Values == null)
					continue;

				item.Init();

				if(forEdit)
					item.AcceptChanges();
			}
		}
	}

	
	/// <summary>
	/// Wraps the DataList class within an IListSource-derived class.
	/// </summary>
	public class DataListSource : IListSource
	{
		private IExtBindingList items;


		public DataListSource(IExtBindingList items)
		{
			this.items = items;
		}

		public IList GetList()
		{
			return items;
		}

		public bool ContainsListCollection
		{
			// False tells binding to show the list itself, not a list of lists.
			get { return false; }
		}
	}
}
