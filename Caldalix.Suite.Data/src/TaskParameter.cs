/*
 * Describes one parameter of a task: name, prompt, default, flags and a typed value, plus an
 * optional list of allowed items. InternalInit copies each key that is present, then converts
 * VALUE according to the TYPE code read earlier, so type has to be loaded before the value. The
 * three flag properties store "T"/"F" strings and present them as booleans. When the record
 * carries a VALUESLIST node, GetValuesList turns its XML children into TaskParameterItem objects.
 */
using System;
using System.Xml;
using System.Collections;
using System.Windows.Forms;
using NullableTypes;

namespace Caldalix.Suite.Data
{
	/// <summary>
	/// Summary description for TaskParameter.
	/// </summary>
	public class TaskParameter : DataItem
	{
		/// <summary>
		/// Type codes matched against the TYPE column; only String, Integer and the three date and
		/// time codes get a conversion in InternalInit.
		/// </summary>
		public const int Type_Object = 0;
		public const int Type_String = 1;
		public const int Type_Integer = 2;
		public const int Type_Date = 3;
		public const int Type_Datetime = 4;
		public const int Type_Time = 5;
		public const int Type_Float = 6;
		public const int Type_Password = 7;

		object parValue;
		NullableString name;
		NullableString defaultValue;
		NullableString prompt;
		NullableString required;
		NullableString promptUser;
		NullableInt16 type;
		NullableString isValuesList;
		//list of items in case of IsValuesList == T
		ICollection valuesList;

		public TaskParameter()
		{
		}
		#region Properties
		public object ParValue
		{
			get{return parValue;}
			set{parValue = value;}
		}
		public NullableString Name
		{
			get{return name;}
			set{name = value;}
		}
		public NullableString DefaultValue
		{
			get{return defaultValue;}
			set{defaultValue = value;}
		}
		public NullableString Prompt
		{
			get{return prompt;}
			set{prompt = value;}
		}
		public NullableBoolean Required
		{
			// True only for the exact string "T"; the setter writes "T" or "F".
			get{return required.Equals("T");}
			set{required = value?"T":"F";}
		}
		public NullableBoolean IsValuesList
		{
			get{return isValuesList.Equals("T");}
			set{isValuesList = value?"T":"F";}
		}
		public NullableBoolean PromptUser
		{
			get{return promptUser.Equals("T");}
			set{promptUser = value?"T":"F";}
		}
		public NullableInt16 Type
		{
			get{return type;}
			set{type = value;}
		}		
		public ICollection ValuesList
		{
			get{return valuesList;}
			set{valuesList = value;}
		}		
		#endregion
		#region DataItem Members
		protected override void InternalInit()
		{
			if(values == null)
				return;
			if(values.Contains("TYPE"))
				type = Convert.ToInt16(values["TYPE"]);
			if(values.Contains("DEFAULTVALUE"))
				defaultValue = (string)values["DEFAULTVALUE"];
			if(values.Contains("PROMPT"))
				prompt = (string)values["PROMPT"];
			if(values.Contains("REQUIRED"))
				required = (string)values["REQUIRED"];
			if(values.Contains("ISVALUESLIST"))
				isValuesList = (string)values["ISVALUESLIST"];
			if(values.Contains("PROMPTUSER"))
				promptUser = (string)values["PROMPTUSER"];
			if(values.Contains("NAME"))
				name = (string)values["NAME"];
			if(values.Contains("VALUE"))
			{
				// Type_Object leaves parValue as it was, Type_Integer yields a short, Date,
				// Datetime and Time all become DateTime, and Float, Password or any other code
				// keep the raw object.
				switch(type.Value)
				{
					case Type_Object :					
						break;
					case Type_String :
						parValue = (string)values["VALUE"];
						break;
					case Type_Integer :
						parValue = Convert.ToInt16(values["VALUE"]);
						break;
					case Type_Date :
					case Type_Datetime :
					case Type_Time :
						parValue = Convert.ToDateTime(values["VALUE"]);
						break;
					default:
						parValue = values["VALUE"];
						break;
				}
			}
			if(values.Contains("VALUESLIST"))
			{
				valuesList = GetValuesList();
			}
		}
		#endregion
		public ICollection GetValuesList()
		{
			// Expects values to hold an XmlNode under VALUESLIST; each child the traverser turns
			// into a dictionary becomes one item, and empty dictionaries are skipped.
			XmlNode node = (XmlNode)values["VALUESLIST"];
			Caldalix.XmlTraverser xt = new Caldalix.XmlTraverser();
			xt.XDocument = node.OwnerDocument;
			IList itemsList = (IList)xt.GetAll(node);

			ArrayList answerList = new ArrayList();
			foreach(IDictionary item in itemsList)
			{
				if (item.Count == 0)
					continue;
				TaskParameterItem tpi = new TaskParameterItem();
				tpi.Init(item);
				answerList.Add(tpi);				
			}
			return answerList;
		}		
	}
}
