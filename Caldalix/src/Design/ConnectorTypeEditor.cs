/*
 * Declares a parameterless callback delegate and an interface through which designable objects
 * expose their component container.
 */
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Caldalix.Net;

namespace Caldalix.Design
{
	public delegate void BeforeLoadCompleteDelegate();

	public interface IDesignable
	{
		IContainer DesignableContainer { get; }
	}
}
