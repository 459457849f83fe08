/*
 * Loads and saves the automatic matter number settings. Get reads each setting from the system
 * settings store, turns the stored strings into typed nullable values in an in-memory dictionary,
 * and then asks the admin servlet for the current sequence. Put writes the same keys back and
 * sends the sequence through a separate update command. The typed properties are thin views over
 * that dictionary, so reading one before Get or its setter has run throws KeyNotFoundException.
 */
using System.Collections.Generic;
using Caldalix;
using Caldalix.Suite.Net;
using Caldalix.Suite.Data;
using NullableTypes;

namespace Caldalix.Suite.Admin.SystemSettings
{
	/// <summary>
	/// Holds the automatic matter number rules plus the current sequence, which is read and written
	/// through a separate admin servlet command rather than the settings store.
	/// </summary>
	public class ECMatterNumbersSettings
	{
		/// <summary>
		/// The values line up with MatterNumberGenerationType: ByLegalSection is 0, ByMatterType 1,
		/// ByLogicalGroup 2 and ForEntireSystem 3.
		/// </summary>
		public enum GenerationStyle
		{
			/// <summary>
			/// None is -1 so the remaining styles number from 0 upward, matching the stored
			/// generation type.
			/// </summary>
			None = -1, ByLegalSection, ByMatterType, ByLogicalGroup, ForEntireSystem
		}

		/// <summary>
		/// Keyed by the store's setting names, so every property, Get and Put share one key string.
		/// Values are boxed nullable types and are cast back on each read.
		/// </summary>
		private readonly IDictionary<string, INullable> values;

		private string preview;
		/// <summary>
		/// Kept outside the dictionary because it is loaded and saved through servlet commands, not
		/// the settings store.
		/// </summary>
		private NullableInt32 sequence;

		public ECMatterNumbersSettings()
		{
			values = new Dictionary<string, INullable>();
		}

		public NullableInt32 MatterNumberGenerationSequence
		{
			get { return sequence; }
			set { sequence = value; }
		}

		/// <summary>
		/// Derived, not stored: generation counts as on whenever the type differs from -1 (None).
		/// </summary>
		public NullableBoolean MatterNumberGeneration
		{
            // For example, a type of 2 (ByLogicalGroup) gives true and a type of -1 gives false.
            get { return MatterNumberGenerationType != (NullableInt32)(-1);  }
		}

		public NullableInt32 MatterNumberGenerationType
		{
			get { return (NullableInt32)values["AUTO MATNUM GENERATION TYPE"]; }
			set { values["AUTO MATNUM GENERATION TYPE"] = value; }
		}

		public NullableInt32 MatterNumberGenerationFillWithDigits
		{
			get { return (NullableInt32)values["AUTO MATNUM FILL WITH DIGITS"]; }
			set { values["AUTO MATNUM FILL WITH DIGITS"] = value; }
		}

		public NullableBoolean MatterNumberGenerationHasPrefix
		{
			get { return (NullableBoolean)values["AUTO MATNUM HAS PREFIX"]; }
			set { values["AUTO MATNUM HAS PREFIX"] = value; }
		}

		public NullableBoolean MatterNumberGenerationHasSuffix
		{
			get { return (NullableBoolean)values["AUTO MATNUM HAS SUFFIX"]; }
			set { values["AUTO MATNUM HAS SUFFIX"] = value; }
		}

		public NullableString MatterNumberGenerationPrefix
		{
			get { return (NullableString)values["AUTO MATNUM PREFIX"]; }
			set { values["AUTO MATNUM PREFIX"] = value; }
		}

		public NullableString MatterNumberGenerationPrefixSeparator
		{
			get { return (NullableString)values["AUTO MATNUM PREFIX SEPARATOR"]; }
			set { values["AUTO MATNUM PREFIX SEPARATOR"] = value; }
		}

		public NullableString MatterNumberGenerationSuffix
		{
			get { return (NullableString)values["AUTO MATNUM SUFFIX"]; }
			set { values["AUTO MATNUM SUFFIX"] = value; }
		}

		public NullableString MatterNumberGenerationSuffixSeparator
		{
			get { return (NullableString)values["AUTO MATNUM SUFFIX SEPARATOR"]; }
			set { values["AUTO MATNUM SUFFIX SEPARATOR"] = value; }
		}

		public NullableBoolean MatterNumberGenerationZeroPadding
		{
			get { return (NullableBoolean)values["AUTO MATNUM ZERO PADDING"]; }
			set { values["AUTO MATNUM ZERO PADDING"] = value; }
		}

		/// <summary>
		/// Held only in memory; neither Get nor Put reads or writes it.
		/// </summary>
		public string Preview
		{
			get { return preview; }
			set { preview = value; }
		}

		/// <summary>
		/// Missing values fall back to type -1 (None), fill width 0 and sequence 0; prefix, suffix
		/// and separators may stay null.
		/// </summary>
		public void Get()
		{
			SystemSettingServer server = new SystemSettingServer();

            // A null stored type becomes -1, so an unset store reads as generation off through
            // MatterNumberGeneration.
            MatterNumberGenerationType = ((NullableString)server.Get("AUTO MATNUM GENERATION TYPE")).ToInt32(new NullableInt32(-1));
            MatterNumberGenerationFillWithDigits = ((NullableString)server.Get("AUTO MATNUM FILL WITH DIGITS")).ToInt32(0);
            MatterNumberGenerationHasPrefix = ((NullableString)server.Get("AUTO MATNUM HAS PREFIX")).ToBoolean();
            MatterNumberGenerationHasSuffix = ((NullableString)server.Get("AUTO MATNUM HAS SUFFIX")).ToBoolean();
            // The prefix, suffix and separator strings are copied with no conversion.
            MatterNumberGenerationPrefix = (NullableString)server.Get("AUTO MATNUM PREFIX");
            MatterNumberGenerationPrefixSeparator = (NullableString)server.Get("AUTO MATNUM PREFIX SEPARATOR");
            MatterNumberGenerationSuffix = (NullableString)server.Get("AUTO MATNUM SUFFIX");
            MatterNumberGenerationSuffixSeparator = (NullableString)server.Get("AUTO MATNUM SUFFIX SEPARATOR");
            MatterNumberGenerationZeroPadding = ((NullableString)server.Get("AUTO MATNUM ZERO PADDING")).ToBoolean();

            // A new executor is built for each call. Both the command and the servlet name are set
            // before Execute.
            ServerLogicExecutor exec = new ServerLogicExecutor();
            exec.ServerCommand = "currentmattersequenceviewcommand";
            exec.ServerSideObject = "com.norlania.servlets.AdminServlet";
            exec.Execute();
            exec.ProcessServerStatus();
            XmlTraverser xml = new XmlTraverser(exec.ResponseAsXmlDocument());
            // For example, a reply whose SEQUENCE value is "42" sets the sequence to 42.
            MatterNumberGenerationSequence = ((NullableString)xml.GetSimpleStringValue("SEQUENCE")).ToInt32(0);
		}

		/// <summary>
		/// Writes the derived on/off flag as its own setting alongside the type, so both stay
		/// consistent after every save.
		/// </summary>
		public void Put()
		{
			SystemSettingServer server = new SystemSettingServer();

            // This line reads the type to derive the flag. If the type was never loaded or set, it
            // throws before anything is written.
            server.Put("AUTO MATNUM GENERATION", MatterNumberGeneration.ToNullableString());
            server.Put("AUTO MATNUM GENERATION TYPE", MatterNumberGenerationType.ToNullableString());
            // Numbers and flags are turned back into strings so that Get can parse them the same
            // way next time.
            server.Put("AUTO MATNUM FILL WITH DIGITS", MatterNumberGenerationFillWithDigits.ToNullableString());
            server.Put("AUTO MATNUM HAS PREFIX", MatterNumberGenerationHasPrefix.ToNullableString());
            server.Put("AUTO MATNUM HAS SUFFIX", MatterNumberGenerationHasSuffix.ToNullableString());
            // String settings go back unchanged, including null values.
            server.Put("AUTO MATNUM PREFIX", MatterNumberGenerationPrefix);
            server.Put("AUTO MATNUM PREFIX SEPARATOR", MatterNumberGenerationPrefixSeparator);
            server.Put("AUTO MATNUM SUFFIX", MatterNumberGenerationSuffix);
            server.Put("AUTO MATNUM SUFFIX SEPARATOR", MatterNumberGenerationSuffixSeparator);
            server.Put("AUTO MATNUM ZERO PADDING", MatterNumberGenerationZeroPadding.ToNullableString());

			ServerLogicExecutor exec = new ServerLogicExecutor();
			// This uses the same admin servlet as the view command in Get.
			exec.ServerCommand = "currentmattersequenceupdatecommand";
			exec.ServerSideObject = "com.norlania.servlets.AdminServlet";
            // A null sequence is sent as "0" so the update command always receives a number.
            if (MatterNumberGenerationSequence.IsNull)
            {
                exec.AddServerParam("sequence", "0");
            }
            else
            {
                exec.AddServerParam("sequence", MatterNumberGenerationSequence.ToString());
            }
			// All the settings writes above have already been issued by the time this runs.
			exec.Execute();            
		}
	}
}
