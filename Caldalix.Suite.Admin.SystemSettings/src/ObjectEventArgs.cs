/*
 * Event data that carries a single arbitrary object given at construction.
 */
using System;

namespace Caldalix.Suite.Admin.SystemSettings
{
	public class ObjectEventArgs : EventArgs
	{
		public readonly object Object;

		public ObjectEventArgs(object @object)
		{
			Object = @object;
		}
	}
}
