/*
 * Represents a security attribute of a program, filled from a dictionary of column values by
 * InternalInit. Every value property except Image is read-only, so InternalInit is the only place
 * the loaded fields are set, and Image has to be assigned by the caller. DisplayAs and ToString
 * combine the description with the program name looked up through SuiteCommon.
 */
using System;
using Caldalix;
using NullableTypes;

namespace Caldalix.Suite.Data
{
	/// <summary>
	/// A security attribute of a program.
	/// </summary>
	public class SecurityAttribute: DataItem
	{
		private NullableInt32 securityAttribute_id;
		private NullableInt32 program_id;
		private NullableString description;
		private NullableString clientImplementation;
		private NullableString serverImplementation;
		private NullableString attributeType;
		private NullableString attributeClass;
		private NullableString userLevelAttribute;
		private NullableString defaultAccessLevel;
		private System.Drawing.Image image;

		public SecurityAttribute()
		{
		}
		public NullableInt32 SecurityAttribute_id
		{
			get { return securityAttribute_id; }
		}
		public NullableInt32 Program_id
		{
			get { return program_id; }
		}
		public NullableString Description
		{
			get { return description; }
		}
		public NullableString ClientImplementation
		{
			get { return clientImplementation;}
		}
		public NullableString ServerImplementation
		{
			get { return serverImplementation;}
		}
		public NullableString AttributeType
		{
			get { return attributeType; }
		}
		public NullableString AttributeClass
		{
			get { return attributeClass; }
		}
		public NullableString UserLevelAttribute
		{
			get { return userLevelAttribute; }
		}
		public NullableString DefaultAccessLevel
		{
			get { return defaultAccessLevel; }
		}
		/// <summary>
		/// True only when USERLEVEL was loaded and equals T ignoring case, so "t" counts and a null
		/// value gives false.
		/// </summary>
		public bool IsUserLevelAttribute
		{
			get { return userLevelAttribute.IsNull==false && userLevelAttribute.Value.ToUpper()=="T"; }
		}
		public System.Drawing.Image Image
		{
			get { return image; }
			set { image = value; }
		}
		/// <summary>
		/// With description Edit and program name Billing this yields "Edit (Billing)", and
		/// ToString returns the same text.
		/// </summary>
		public NullableString DisplayAs
		{
			get { return this.description + " (" + SuiteCommon.GetProgramName(program_id) + ")"; }
		}
		protected override void InternalInit()
		{
			base.InternalInit();
			// The id is converted on every call, while PROGRAM_ID is optional and leaves
			// program_id unchanged when it is absent.
			securityAttribute_id = System.Convert.ToInt32((string)values["SECURITYATTRIBUTE_ID"]);
			if ( values.Contains("PROGRAM_ID"))
			{
				program_id = System.Convert.ToInt32((string)values["PROGRAM_ID"]);
			}
			description = (string)values["DESCRIPTION"];
			clientImplementation = (string)values["CLIENTIMPLEMENTATION"];
			serverImplementation = (string)values["SERVERIMPLEMENTATION"];
			attributeType = (string)values["ATTRIBUTETYPE"];
			attributeClass = (string)values["ATTRIBUTECLASS"];
			defaultAccessLevel = (string)values["DEFAULTACCESSLEVEL"];
			userLevelAttribute = (string)values["USERLEVEL"];
		}
		public override string ToString() 
		{
			return this.DisplayAs.ToString();
		}
	}
}
