using System;
using System.Reflection;
using System.Windows.Forms;

namespace Caldalix.Design
{
	/// <summary>
	/// Static helpers for reflection-based creation and for loading a display's stored design;
	/// instances carry no state.
	/// </summary>
	public class DesignUtil
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		public DesignUtil()
		{
		}

		/// <summary>
		/// Creates an instance of objectClass.
		/// </summary>
		/// <param name="objectClass">The Class object for the object to be instantiated.</param>
		/// <param name="args">The arguments of the constructor.</param>
		/// <param name="argTypes">The types of the arguments, if args is null, otherwise argTypes must match args.</param>
		/// <param name="fThrowException">Throw an exception if true, otherwise return null.</param>
		/// <returns>The object created.</returns>
		public static object CreateObject(Type objectClass, object[] args, Type[] argTypes, bool fThrowException)
		{
			ConstructorInfo ctorInfo = null;

			if ((args != null) && (args.Length > 0))
			{
				if (argTypes == null)
				{
					argTypes = new Type[args.Length];

					for (int i = args.Length - 1; i >= 0; i--)
					{
						if (args[i] != null)
							argTypes[i] = args[i].GetType();
					}
				}
				// A null entry in argTypes comes from a null argument, and its type cannot be
				// inferred from the value.
				ctorInfo = objectClass.GetConstructor(BindingFlags.Public | BindingFlags.NonPublic |
					BindingFlags.Instance, null, argTypes, null);
				if (ctorInfo == null)
				{
					if (fThrowException)
					{
						Exception exception = new Exception("Cannot find a constructor with the right arguments for " + 
							objectClass.FullName);
						throw exception;
					}
					else
						return null;
				}
			}
			try
			{
				// ctorInfo is null only when no arguments were given, so the public parameterless
				// constructor is used.
				return ctorInfo == null ? Activator.CreateInstance(objectClass) : ctorInfo.Invoke(args);
			}
			catch (Exception ex)
			{
				// A constructor invoked through reflection wraps its own exception, so the inner
				// one is reported instead.
				if (ex is TargetInvocationException)
					ex = ex.InnerException;

				String exMessage = ex.Message;
				if (exMessage == null)
					exMessage = ex.ToString();
				// Failure to construct always throws here, even when fThrowException is false;
				// that flag covers only a missing constructor.
				throw new Exception("Cannot create an instance of " + objectClass.FullName +
					" because " + ex.ToString(), ex);	
			}
		}

		/// <summary>
		/// Returns the string associated with the display in the resource file.
		/// </summary>
		/// <param name="display">A display object.</param>
		/// <returns>A string that is the contents of a .bwd file.</returns>
		public static string GetDesign(System.Windows.Forms.ContainerControl display)
		{
			if (display == null)
				return "";

			string asmName = display.GetType().Assembly.FullName;
			int index1 = asmName.IndexOf(",");
			if (index1 < 0)
				return null;

			string name = asmName.Substring(0, index1);
			string version = asmName.Substring(index1);
			string resAsmName = name + ".Resources" + version;

			// Assembly.Load throws rather than returning null when the companion assembly cannot
			// be found.
			Assembly resAsm = System.Reflection.Assembly.Load(resAsmName);
			if (resAsm == null)
				return null;

			System.Resources.ResourceManager resmgr = new System.Resources.ResourceManager(
				display.GetType().Assembly.GetName().Name + ".Resources.tabs", resAsm);
			
			if (resmgr != null)
			{
				// The resource key is the control's Name, so renaming a display breaks the lookup;
				// a missing entry shows a message box and returns null.
				string resObj = (string)resmgr.GetObject(display.Name);
				if (resObj == null)
					MessageBox.Show("DesignUtil.getDesign() failed.  There is no design resource associated with this Display object. Assembly Name: " +
						resAsmName + ", ResourceName: " + display.Name);
				return resObj;
			}
			return null;
		}
	}
}
