using System;
using System.Xml;
using NullableTypes;

namespace Caldalix.Suite.Data
{
	/// <summary>
	/// Base of the script driven records (rule, task, workflow and lobby profiles, widgets, script
	/// jobs): holds the script parameters and the admin parameters, both as the flat text stored on
	/// the server ("name=value" pairs joined by param_sep) and as a ScriptParameters collection.
	/// </summary>
	public class Extension : DataItem
	{
		/// <summary>
		/// Separator between two "name=value" pairs in Parameters and AdminParameters.
		/// </summary>
		public static string param_sep = "%%%%%%";

		private NullableString parameters;
		private NullableString adminParameters;
		private ScriptParameters parametersCollection = new ScriptParameters();
		private ScriptParameters adminParametersCollection = new ScriptParameters();

		public Extension()
		{
		}

		public NullableString Parameters
		{
			get { return parameters; }
			set { parameters = value; }
		}

		public NullableString AdminParameters
		{
			get { return adminParameters; }
			set { adminParameters = value; }
		}

		public ScriptParameters ParametersCollection
		{
			get { return parametersCollection; }
		}

		public ScriptParameters AdminParametersCollection
		{
			get { return adminParametersCollection; }
		}

		/// <summary>
		/// True when the admin parameters hold "disabled" with the value "true", as the rules
		/// engine's managers write it from the editor's check box.
		/// </summary>
		public bool isRuleDisabled()
		{
			for (int i = 0; i < adminParametersCollection.Count; i++)
			{
				ScriptParameter p = adminParametersCollection[i];
				if (p.Name.Equals((NullableString)"disabled") && p.ParameterValue.Equals((NullableString)"true"))
					return true;
			}
			return false;
		}

		/// <summary>
		/// Reads PARAMETERS and ADMINPARAMETERS. Each may arrive as text, which is kept and split into
		/// the collection, or as a node of PARAMETER elements, which fills the collection.
		/// </summary>
		protected override void InternalInit()
		{
			if (values == null)
				return;

			parametersCollection.Clear();
			adminParametersCollection.Clear();

			if (values.Contains("PARAMETERS"))
			{
				if (values["PARAMETERS"] is string)
				{
					parameters = (string)values["PARAMETERS"];
					parametersCollection.Init(parameters.Value, param_sep);
				}
				else if (values["PARAMETERS"] is XmlNode)
				{
					parametersCollection.Init(sourceTraverser, (XmlNode)values["PARAMETERS"]);
				}
			}

			if (values.Contains("ADMINPARAMETERS"))
			{
				if (values["ADMINPARAMETERS"] is string)
				{
					adminParameters = (string)values["ADMINPARAMETERS"];
					adminParametersCollection.Init(adminParameters.Value, param_sep);
				}
				else if (values["ADMINPARAMETERS"] is XmlNode)
				{
					adminParametersCollection.Init(sourceTraverser, (XmlNode)values["ADMINPARAMETERS"]);
				}
			}
		}
	}
}
