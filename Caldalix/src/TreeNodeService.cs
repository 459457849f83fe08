using System;
using System.Windows.Forms;


namespace Caldalix
{
	public class TreeNodeService
	{
		protected TreeNode node;
		
		protected Object _object;

		public TreeNodeService(TreeNode node, object _object)
		{
			this.node = node;
			this._object =  _object;
			// The node's Tag points back at this service so handlers can reach it from the
			// TreeNode.
			node.Tag = this;
		}

		public void InitNode()
		{
			// Subclasses put their setup in ExtInit; the base version does nothing.
			ExtInit();
		}

		// allow classes that inherit from this base class to be able to use it and extend it further
		protected virtual void ExtInit() {}

		public object _Object
		{
			get{return _object;}
		}

	}

}
