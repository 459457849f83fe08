using System;
using System.Reflection;

namespace Caldalix
{
	/// <summary>
	/// Temporarily set one or more properties' values on an object.
	/// Restore the original values upon an explicit call to Rollback() or upon the
	/// PropertyRollback object being disposed.
	/// </summary>
	public partial class PropertyRollback : IDisposable
	{
		#region Private Class Members

		readonly object @object; // declared readonly because this.object is only assigned in the
		// constructor.  Thus, this.object is basically immutable.
		readonly object[] oldPropertyValues;
		readonly Delegate onPropertyChange;
		readonly PropertyInfo[] properties;

		private static PropertyInfo[] GetPropertiesForNames(object @object, string[] propertyNames)
		{
			Exceptions.ThrowIfNull(@object, "object");
			Exceptions.ThrowIfNull(propertyNames, "propertyNames");

            Type type = null;
            BindingFlags bindingFlags = BindingFlags.Public | BindingFlags.NonPublic;
			if (@object is System.Type)
			{
                type = (System.Type)@object;
                bindingFlags |= BindingFlags.Static;
			}
			else
			{
                type = @object.GetType();
                bindingFlags |= BindingFlags.Instance;
			}

			PropertyInfo[] properties = new PropertyInfo[propertyNames.Length];

			for (int i = 0; i < propertyNames.Length; i++)
			{
				Exceptions.ThrowIfNull(propertyNames[i], "propertyNames");

				properties[i] = type.GetProperty(propertyNames[i], bindingFlags, null, null, new Type[0],
					new ParameterModifier[0]);

				if (properties[i] == null)
				{
					throw new MissingMemberException(type.FullName, propertyNames[i]);
				}
			}

			return properties;
		}

		private static object[] GetPropertyValues(object @object, PropertyInfo[] properties)
		{
			if (@object is System.Type)
			{
				@object = null;
			}

			object[] propertyValues = new object[properties.Length];
			for (int i = 0; i < properties.Length; i++)
			{
				Exceptions.ThrowIfNull(properties[i], "properties");

				propertyValues[i] = properties[i].GetValue(@object, null);
			}

			return propertyValues;
		}

		private static void GuaranteedSetPropertyValues(object @object, PropertyInfo[] properties,
			object[] propertyValues)
		{
			Exception exceptionToLastThrow = null;

			for (int i = 0; i < properties.Length; i++)
			{
				try
				{
					properties[i].SetValue(@object, propertyValues[i], null);
				}
				catch(Exception exception)
				{
					if (exceptionToLastThrow == null)
					{
						exceptionToLastThrow = exception;
					}
				}
			}

			if (exceptionToLastThrow != null)
			{
				throw exceptionToLastThrow;
			}
		}

		private static void SetPropertyValues(object @object, PropertyInfo[] properties, object[] propertyValues)
		{
			if (@object is System.Type)
			{
				@object = null;
			}

			for (int i = 0; i < properties.Length; i++)
			{
				properties[i].SetValue(@object, propertyValues[i], null);
			}
		}

		#endregion Private Class Members

		#region Constructors and Factories

		/// <param name="propertyNames">Array argument propertyNames must not be null.</param>
		/// <param name="newPropertyValues">
		/// Array argument propertyNames must have the same number of elements as array argument
		/// newPropertyValues, even if no property value is to be passed; in this case,
		/// null must be passed in an element of newPropertyValues for that element's
		/// corresponding property to be reflected upon and set to null.
		/// </param>
		public PropertyRollback(
			object @object, string[] propertyNames, object[] newPropertyValues, Delegate onPropertyChange
			)
		{
			Exceptions.ThrowIfNull(@object, "object");
			Exceptions.ThrowIfNull( propertyNames, "propertyNames" );
			Exceptions.ThrowIfNull(newPropertyValues, "newPropertyValues");

			if( propertyNames.Length != newPropertyValues.Length )
			{
				throw new ArgumentException( "Array argument newPropertyValues must have the same number of elements as array argument " +
					"propertyNames.", "newPropertyValues" );
			}

			this.@object = @object;

			properties = GetPropertiesForNames(this.@object, propertyNames);

			oldPropertyValues = GetPropertyValues(this.@object, properties);

			this.onPropertyChange = onPropertyChange;

			try
			{
				SetPropertyValues(this.@object, properties, newPropertyValues);
				OnPropertyChange();
			}
			catch(Exception)
			{
				Rollback();
				throw;
			}
		}


		public PropertyRollback( object @object, string[] propertyNames, object[] newPropertyValues )
			: this( @object, propertyNames, newPropertyValues, null )
		{
		}


		/// <param name="propertyName">propertyName must not be null.</param>
		/// <param name="newPropertyValue">
		/// null may be passed in newPropertyValue to reflect on the property and and set it to null.
		/// </param>
		public PropertyRollback(object @object, string propertyName, object newPropertyValue)
			: this(@object, propertyName, newPropertyValue, null)
		{
		}


		public PropertyRollback(object @object, string propertyName, object newPropertyValue, Delegate onPropertyChange)
			: this(@object, new string[] { propertyName }, new object[] { newPropertyValue }, onPropertyChange)
		{
		}

		#endregion Constructors and Factories

		#region Implements IDisposable

		void IDisposable.Dispose()
		{
			Rollback();
		}

		#endregion Implements IDisposable

		#region Public Instance Methods

		/// <summary>Unlike Dispose(), Rollback() may be called multiple times.</summary>
		public virtual void Rollback()
		{
			GuaranteedSetPropertyValues(@object, properties, oldPropertyValues);
			OnPropertyChange();
		}

		#endregion Public Instance Methods

		#region Private Instance Methods

		private void OnPropertyChange()
		{
			if (onPropertyChange != null)
			{
				try
				{
					onPropertyChange.DynamicInvoke(null);
				}
				catch (Exception exception)
				{
					TraceUtil.TraceException(exception, true);
				}
			}
		}

		#endregion Private Instance Methods

	}
}
