/*
 * Holds the server-side calendar integration settings in memory, in a dictionary keyed by the
 * stored setting names, and moves them to and from a SystemSettingServer. Get reads the
 * integration type first, loads only the keys for that type and fills every other property with
 * empty values. Put writes the type and its matching keys back and blanks the keys of the type not
 * in use. Passwords are decrypted on load and encrypted on save, and a client ID is made by
 * hashing when none exists. Each getter reads the dictionary directly, so a property must be
 * assigned, normally by Get, before it is read.
 */
using Caldalix.Suite.Net;
using Caldalix.Suite.Data;
using System;
using NullableTypes;
using System.Collections.Generic;
using System.Text;

namespace Caldalix.Suite.Admin.SystemSettings
{
	public class SuiteCalendarIntegrationSettings
	{
		/// <summary>
		/// Backing store for every property, keyed by the same string the property uses as its
		/// setting name in SystemSettingServer. The indexer throws KeyNotFoundException for a key
		/// that was never assigned.
		/// </summary>
		private readonly IDictionary<string, INullable> values;

		public SuiteCalendarIntegrationSettings()
		{
			values = new Dictionary<string, INullable>();
		}

		/// <summary>
		/// Each getter casts the stored INullable, so storing a different nullable type under one
		/// of these keys would make that getter throw InvalidCastException.
		/// </summary>
		public NullableString CalendarIntegrationType
		{
			get { return (NullableString) values["SERVERSIDE CALENDAR INTEGRATION TYPE"]; }
			set { values["SERVERSIDE CALENDAR INTEGRATION TYPE"] = value; }
		}

		public NullableString CalendarLinkUrl
		{
			get { return (NullableString) values["SERVERSIDE CALENDAR LINK URL"]; }
			set { values["SERVERSIDE CALENDAR LINK URL"] = value; }
		}

		public NullableString CalendarLinkExchangeServerUrl
		{
			get { return (NullableString) values["SERVERSIDE CALENDAR LINK EXCHANGE SERVER URL"]; }
			set { values["SERVERSIDE CALENDAR LINK EXCHANGE SERVER URL"] = value; }
		}

		public NullableString CalendarLinkExchangeServerAutodiscoverUrlDomain
		{
			get { return (NullableString) values["SERVERSIDE CALENDAR LINK EXCHANGE SERVER AUTODISCOVER URL DOMAIN"]; }
			set { values["SERVERSIDE CALENDAR LINK EXCHANGE SERVER AUTODISCOVER URL DOMAIN"] = value; }
		}

		public NullableString CalendarLinkExchangeServerUser
		{
			get { return (NullableString) values["SERVERSIDE CALENDAR LINK EXCHANGE SERVER USER"]; }
			set { values["SERVERSIDE CALENDAR LINK EXCHANGE SERVER USER"] = value; }
		}

		public NullableString CalendarLinkExchangeServerPassword
		{
			get { return (NullableString)values["SERVERSIDE CALENDAR LINK EXCHANGE SERVER PASSWORD"]; }
			set { values["SERVERSIDE CALENDAR LINK EXCHANGE SERVER PASSWORD"] = value; }
		}

		public NullableString CalendarLinkExchangeServerMatterCategory
		{
			get { return (NullableString) values["SERVERSIDE CALENDAR LINK EXCHANGE SERVER MATTER CATEGORY"]; }
			set { values["SERVERSIDE CALENDAR LINK EXCHANGE SERVER MATTER CATEGORY"] = value; }
		}

		public NullableString CalendarLinkExchangeServerEntityCategory
		{
			get { return (NullableString) values["SERVERSIDE CALENDAR LINK EXCHANGE SERVER ENTITY CATEGORY"]; }
			set { values["SERVERSIDE CALENDAR LINK EXCHANGE SERVER ENTITY CATEGORY"] = value; }
		}

		public NullableString CalendarLinkDominoServerUrl
		{
			get { return (NullableString) values["SERVERSIDE CALENDAR LINK DOMINO SERVER URL"]; }
			set { values["SERVERSIDE CALENDAR LINK DOMINO SERVER URL"] = value; }
		}

		public NullableString CalendarLinkDominoServerUser
		{
			get { return (NullableString) values["SERVERSIDE CALENDAR LINK DOMINO SERVER USER"]; }
			set { values["SERVERSIDE CALENDAR LINK DOMINO SERVER USER"] = value; }
		}

		public NullableString CalendarLinkDominoServerPassword
		{
			get { return (NullableString)values["SERVERSIDE CALENDAR LINK DOMINO SERVER PASSWORD"]; }
			set { values["SERVERSIDE CALENDAR LINK DOMINO SERVER PASSWORD"] = value; }
		}

		public NullableString CalendarLinkDominoServerMailFile
		{
			get { return (NullableString) values["SERVERSIDE CALENDAR LINK DOMINO SERVER MAIL FILE"]; }
			set { values["SERVERSIDE CALENDAR LINK DOMINO SERVER MAIL FILE"] = value; }
		}

		public NullableString CalendarLinkDominoServerMatterCategory
		{
			get { return (NullableString)values["SERVERSIDE CALENDAR LINK DOMINO SERVER MATTER CATEGORY"]; }
			set { values["SERVERSIDE CALENDAR LINK DOMINO SERVER MATTER CATEGORY"] = value; }
		}

		public NullableString CalendarLinkDominoServerEntityCategory
		{
			get { return (NullableString)values["SERVERSIDE CALENDAR LINK DOMINO SERVER ENTITY CATEGORY"]; }
			set { values["SERVERSIDE CALENDAR LINK DOMINO SERVER ENTITY CATEGORY"] = value; }
		}

		public NullableString CalendarIntegrationClientId
		{
			get { return (NullableString) values["SERVERSIDE CALENDAR LINK CLIENT ID"]; }
			set { values["SERVERSIDE CALENDAR LINK CLIENT ID"] = value; }
		}

		/// <summary>
		/// Unlike the other properties, this one holds a NullableBoolean, and Put converts it with
		/// ToNullableString before storing it.
		/// </summary>
		public NullableBoolean LegalsphereCalendarUIEnabled
		{
			get { return (NullableBoolean) values["SERVERSIDE CALENDAR LINK LEGALSPHERE CALENDAR UI ENABLED"]; }
			set { values["SERVERSIDE CALENDAR LINK LEGALSPHERE CALENDAR UI ENABLED"] = value; }
		}

		public NullableString LegalsphereServerURL
		{
			get { return (NullableString) values["SERVERSIDE CALENDAR LINK LEGALSPHERE SERVER URL"]; }
			set { values["SERVERSIDE CALENDAR LINK LEGALSPHERE SERVER URL"] = value; }
		}

		/// <summary>
		/// Returns the MD5 hash of the value's UTF-8 bytes as lowercase hexadecimal, two digits per
		/// byte, so the 16-byte hash always gives 32 characters; for example the byte 0x0A becomes
		/// "0a". An input whose string form is empty returns an empty string instead of the hash of
		/// zero bytes.
		/// </summary>
		public static string MD5(NullableString Value)
		{
			string ValueAsString = Value.ToString();
			if (ValueAsString == "")
				return "";

			System.Security.Cryptography.MD5CryptoServiceProvider x = new System.Security.Cryptography.MD5CryptoServiceProvider();
			byte[] bs = System.Text.Encoding.UTF8.GetBytes(ValueAsString);
			bs = x.ComputeHash(bs);
			// Releases the hash provider's resources once the hash is computed; the result stays
			// in bs.
			x.Clear();
			System.Text.StringBuilder s = new System.Text.StringBuilder();
			foreach (byte b in bs)
			{
				s.Append(b.ToString("x2").ToLower());
			}

			return s.ToString();
		}

		/// <summary>
		/// Loads the settings from the store. When it returns, every property has been assigned, so
		/// every getter can be read and Put can run.
		/// </summary>
		public void Get()
		{
			SystemSettingServer svr = new SystemSettingServer();
			CalendarIntegrationType = (NullableString) svr.Get("SERVERSIDE CALENDAR INTEGRATION TYPE");
			// A missing type becomes an empty string, so the later CalendarIntegrationType.Value
			// calls get a non-null value and the empty type falls to the final else, which clears
			// all integration fields.
			if (!CalendarIntegrationType.IsNull)
				CalendarIntegrationType = CalendarIntegrationType;
			else
				CalendarIntegrationType = "";
			CalendarIntegrationClientId = (NullableString) svr.Get("SERVERSIDE CALENDAR LINK CLIENT ID");
			LegalsphereCalendarUIEnabled = ZenvitiaUtil.ToBoolean((NullableString)svr.Get("SERVERSIDE CALENDAR LINK LEGALSPHERE CALENDAR UI ENABLED"));
			// The server URL is read only when the flag is true; otherwise it is set to empty
			// whatever the store holds.
			if(LegalsphereCalendarUIEnabled == true)
				LegalsphereServerURL = (NullableString)svr.Get("SERVERSIDE CALENDAR LINK LEGALSPHERE SERVER URL");
			else
				LegalsphereServerURL = "";
			// Only the exact, case-sensitive values calendarlink_exchange and calendarlink_domino
			// select a branch; any other value, including the empty string set above, takes the
			// final else.
			if (CalendarIntegrationType.Value.Equals("calendarlink_exchange"))
			{
				CalendarLinkUrl = (NullableString)svr.Get("SERVERSIDE CALENDAR LINK URL");
				CalendarLinkExchangeServerUrl = (NullableString)svr.Get("SERVERSIDE CALENDAR LINK EXCHANGE SERVER URL");
				CalendarLinkExchangeServerAutodiscoverUrlDomain = (NullableString)svr.Get("SERVERSIDE CALENDAR LINK EXCHANGE SERVER AUTODISCOVER URL DOMAIN");
				CalendarLinkExchangeServerUser = (NullableString)svr.Get("SERVERSIDE CALENDAR LINK EXCHANGE SERVER USER");
				NullableString pwd = (NullableString) svr.Get("SERVERSIDE CALENDAR LINK EXCHANGE SERVER PASSWORD");
				// An absent or zero-length stored password becomes an empty string without calling
				// DecryptString.
				if (pwd.IsNull || pwd.Length == 0)
					CalendarLinkExchangeServerPassword = "";
				else 
				{
					// If decryption throws for any reason, the password is set to empty instead of
					// failing the whole load; a later Put would then pass that empty value to
					// EncryptString unless a new password is entered.
					try
					{
						CalendarLinkExchangeServerPassword = (NullableString)Caldalix.NORLANIACryptRC4MD5.DecryptString(pwd.Value, "ENCRYPTION_PASSPHRASE_PLACEHOLDER");
					}
					catch (Exception)
					{
						CalendarLinkExchangeServerPassword = "";
					}			
				}

				CalendarLinkExchangeServerMatterCategory = (NullableString)svr.Get("SERVERSIDE CALENDAR LINK EXCHANGE SERVER MATTER CATEGORY");
				CalendarLinkExchangeServerEntityCategory = (NullableString)svr.Get("SERVERSIDE CALENDAR LINK EXCHANGE SERVER ENTITY CATEGORY");
				// The properties of the type not in use are set to empty, so every dictionary key
				// exists and no getter throws later.
				CalendarLinkDominoServerUrl = NullableString.Empty;
				CalendarLinkDominoServerUser = NullableString.Empty;
				CalendarLinkDominoServerPassword = NullableString.Empty;
				CalendarLinkDominoServerMailFile = NullableString.Empty;
				CalendarLinkDominoServerMatterCategory = NullableString.Empty;
				CalendarLinkDominoServerEntityCategory = NullableString.Empty;
			}
			else if (CalendarIntegrationType.Value.Equals("calendarlink_domino"))
			{
				CalendarLinkUrl = (NullableString)svr.Get("SERVERSIDE CALENDAR LINK URL");
				CalendarLinkDominoServerUrl = (NullableString)svr.Get("SERVERSIDE CALENDAR LINK DOMINO SERVER URL");
				CalendarLinkDominoServerUser = (NullableString)svr.Get("SERVERSIDE CALENDAR LINK DOMINO SERVER USER");
				// Gets the same empty check and decrypt-with-fallback handling as the exchange
				// password above.
				NullableString pwd = (NullableString)svr.Get("SERVERSIDE CALENDAR LINK DOMINO SERVER PASSWORD");
				if (pwd.IsNull || pwd.Length == 0)
					CalendarLinkDominoServerPassword = "";
				else
				{
					try
					{
						CalendarLinkDominoServerPassword = (NullableString)Caldalix.NORLANIACryptRC4MD5.DecryptString(pwd.Value, "ENCRYPTION_PASSPHRASE_PLACEHOLDER");
					}
					catch (Exception)
					{
						CalendarLinkDominoServerPassword = "";
					}
				}

				CalendarLinkDominoServerMailFile = (NullableString)svr.Get("SERVERSIDE CALENDAR LINK DOMINO SERVER MAIL FILE");
				CalendarLinkDominoServerMatterCategory = (NullableString)svr.Get("SERVERSIDE CALENDAR LINK DOMINO SERVER MATTER CATEGORY");
				CalendarLinkDominoServerEntityCategory = (NullableString)svr.Get("SERVERSIDE CALENDAR LINK DOMINO SERVER ENTITY CATEGORY");
				
				// The unused exchange properties are blanked, mirroring the exchange branch.
				CalendarLinkExchangeServerUrl = NullableString.Empty;
				CalendarLinkExchangeServerAutodiscoverUrlDomain = NullableString.Empty;
				CalendarLinkExchangeServerUser = NullableString.Empty;
				CalendarLinkExchangeServerPassword = NullableString.Empty;
				CalendarLinkExchangeServerMatterCategory = NullableString.Empty;
				CalendarLinkExchangeServerEntityCategory = NullableString.Empty;
			}
			else 
			{
				// No recognised type: every integration property is blanked, and the flag and
				// server URL read earlier are overwritten with False and empty, so their stored
				// values are ignored here.
				CalendarLinkUrl = NullableString.Empty;
				CalendarLinkExchangeServerUrl = NullableString.Empty;
				CalendarLinkExchangeServerAutodiscoverUrlDomain = NullableString.Empty;
				CalendarLinkExchangeServerUser = NullableString.Empty;
				CalendarLinkExchangeServerPassword = NullableString.Empty;
				CalendarLinkExchangeServerMatterCategory = NullableString.Empty;
				CalendarLinkExchangeServerEntityCategory = NullableString.Empty;
				CalendarLinkDominoServerUrl = NullableString.Empty;
				CalendarLinkDominoServerUser = NullableString.Empty;
				CalendarLinkDominoServerPassword = NullableString.Empty;
				CalendarLinkDominoServerMailFile = NullableString.Empty;
				CalendarLinkDominoServerMatterCategory = NullableString.Empty;
				CalendarLinkDominoServerEntityCategory = NullableString.Empty;
				LegalsphereCalendarUIEnabled = NullableBoolean.False;
				LegalsphereServerURL = NullableString.Empty;
			}
		}

		/// <summary>
		/// Writes the in-memory settings back. It calls CalendarIntegrationType.Value and reads
		/// properties through the dictionary getters, so the type must be non-null and every
		/// property it touches must already be assigned, which Get ensures.
		/// </summary>
		public void Put()
		{
			SystemSettingServer svr = new SystemSettingServer();
			svr.Put("SERVERSIDE CALENDAR INTEGRATION TYPE", CalendarIntegrationType);
			// Both recognised types share the link URL, the calendar UI flag, the server URL and
			// the client ID; the type-specific keys are written after these.
			if(CalendarIntegrationType.Value.Equals("calendarlink_exchange") || CalendarIntegrationType.Value.Equals("calendarlink_domino"))
			{
				svr.Put("SERVERSIDE CALENDAR LINK URL", CalendarLinkUrl);
				svr.Put("SERVERSIDE CALENDAR LINK LEGALSPHERE CALENDAR UI ENABLED", LegalsphereCalendarUIEnabled.ToNullableString());
				// The server URL is stored only when the flag is true and is cleared otherwise,
				// matching Get, which ignores it when the flag is false.
				if (LegalsphereCalendarUIEnabled == true)
					svr.Put("SERVERSIDE CALENDAR LINK LEGALSPHERE SERVER URL", LegalsphereServerURL);
				else
					svr.Put("SERVERSIDE CALENDAR LINK LEGALSPHERE SERVER URL", NullableString.Empty);
				// A client ID is made only when none is held, so an ID loaded by Get is kept and
				// is not written again here.
				if(CalendarIntegrationClientId.IsNull || CalendarIntegrationClientId.IsEmpty)
				{
					// The text to hash is the current millisecond (0 to 999) as a string, followed
					// by the host of the connection URL and the database identifier. For example,
					// millisecond 7 puts "7" in front of the host name, and MD5 above turns the
					// whole string into 32 hex characters.
					NullableString DateTimeString = DateTime.Now.Millisecond.ToString();
					// new Uri throws if the connection URL is not an absolute URI, which would end
					// Put after the type, link URL and flag keys were already written.
					Uri ConnectionUrl = new Uri(SessionState.GetInstance().ConnectionSettings.Url);
					NullableString DatabaseIdentifier = (NullableString)SessionState.GetInstance().AppCredentials.DatabaseIdentifier;
					NullableString ClientIdString = DateTimeString + (NullableString)ConnectionUrl.Host + DatabaseIdentifier;
					CalendarIntegrationClientId = MD5(ClientIdString);
					svr.Put("SERVERSIDE CALENDAR LINK CLIENT ID", CalendarIntegrationClientId);
				}

				if (CalendarIntegrationType.Value.Equals("calendarlink_exchange"))
				{	
					svr.Put("SERVERSIDE CALENDAR LINK EXCHANGE SERVER URL", CalendarLinkExchangeServerUrl);
					svr.Put("SERVERSIDE CALENDAR LINK EXCHANGE SERVER AUTODISCOVER URL DOMAIN", CalendarLinkExchangeServerAutodiscoverUrlDomain);
					svr.Put("SERVERSIDE CALENDAR LINK EXCHANGE SERVER USER", CalendarLinkExchangeServerUser);
					// The password is passed through EncryptString, the counterpart of
					// DecryptString in Get, instead of being stored as entered.
					svr.Put("SERVERSIDE CALENDAR LINK EXCHANGE SERVER PASSWORD", Caldalix.NORLANIACryptRC4MD5.EncryptString( CalendarLinkExchangeServerPassword.Value, "ENCRYPTION_PASSPHRASE_PLACEHOLDER"));
					svr.Put("SERVERSIDE CALENDAR LINK EXCHANGE SERVER MATTER CATEGORY", CalendarLinkExchangeServerMatterCategory);
					svr.Put("SERVERSIDE CALENDAR LINK EXCHANGE SERVER ENTITY CATEGORY", CalendarLinkExchangeServerEntityCategory);
					
					// Clearing the domino keys leaves only one type's settings in the store.
					svr.Put("SERVERSIDE CALENDAR LINK DOMINO SERVER URL", NullableString.Empty);
					svr.Put("SERVERSIDE CALENDAR LINK DOMINO SERVER USER", NullableString.Empty);
					svr.Put("SERVERSIDE CALENDAR LINK DOMINO SERVER PASSWORD", NullableString.Empty);
					svr.Put("SERVERSIDE CALENDAR LINK DOMINO SERVER MAIL FILE", NullableString.Empty);
					svr.Put("SERVERSIDE CALENDAR LINK DOMINO SERVER MATTER CATEGORY", NullableString.Empty);
					svr.Put("SERVERSIDE CALENDAR LINK DOMINO SERVER ENTITY CATEGORY", NullableString.Empty);
				}
				else if (CalendarIntegrationType.Value.Equals("calendarlink_domino"))
				{
					svr.Put("SERVERSIDE CALENDAR LINK DOMINO SERVER URL", CalendarLinkDominoServerUrl);
					svr.Put("SERVERSIDE CALENDAR LINK DOMINO SERVER USER", CalendarLinkDominoServerUser);
					// Uses the same encryption as the exchange password.
					svr.Put("SERVERSIDE CALENDAR LINK DOMINO SERVER PASSWORD", Caldalix.NORLANIACryptRC4MD5.EncryptString(CalendarLinkDominoServerPassword.Value, "ENCRYPTION_PASSPHRASE_PLACEHOLDER"));
					svr.Put("SERVERSIDE CALENDAR LINK DOMINO SERVER MAIL FILE", CalendarLinkDominoServerMailFile);
					svr.Put("SERVERSIDE CALENDAR LINK DOMINO SERVER MATTER CATEGORY", CalendarLinkDominoServerMatterCategory);
					svr.Put("SERVERSIDE CALENDAR LINK DOMINO SERVER ENTITY CATEGORY", CalendarLinkDominoServerEntityCategory);
					
					// Clearing the exchange keys mirrors the domino clearing in the exchange
					// branch.
					svr.Put("SERVERSIDE CALENDAR LINK EXCHANGE SERVER URL", NullableString.Empty);
					svr.Put("SERVERSIDE CALENDAR LINK EXCHANGE SERVER AUTODISCOVER URL DOMAIN", NullableString.Empty);
					svr.Put("SERVERSIDE CALENDAR LINK EXCHANGE SERVER USER", NullableString.Empty);
					svr.Put("SERVERSIDE CALENDAR LINK EXCHANGE SERVER PASSWORD", NullableString.Empty);
					svr.Put("SERVERSIDE CALENDAR LINK EXCHANGE SERVER MATTER CATEGORY", NullableString.Empty);
					svr.Put("SERVERSIDE CALENDAR LINK EXCHANGE SERVER ENTITY CATEGORY", NullableString.Empty);
				}
			}
			else
			{
				CalendarIntegrationClientId = NullableString.Null; // without a calendar link integration the client ID is reset
				// The stored ID is cleared as well, so after a later switch to a recognised type
				// Get loads an empty ID and Put makes a new one.
				svr.Put("SERVERSIDE CALENDAR LINK CLIENT ID", NullableString.Empty);
				svr.Put("SERVERSIDE CALENDAR LINK URL", NullableString.Empty);
				
				svr.Put("SERVERSIDE CALENDAR LINK EXCHANGE SERVER URL", NullableString.Empty);
				svr.Put("SERVERSIDE CALENDAR LINK EXCHANGE SERVER AUTODISCOVER URL DOMAIN", NullableString.Empty);
				svr.Put("SERVERSIDE CALENDAR LINK EXCHANGE SERVER USER", NullableString.Empty);
				svr.Put("SERVERSIDE CALENDAR LINK EXCHANGE SERVER PASSWORD", NullableString.Empty);
				svr.Put("SERVERSIDE CALENDAR LINK EXCHANGE SERVER MATTER CATEGORY", NullableString.Empty);
				svr.Put("SERVERSIDE CALENDAR LINK EXCHANGE SERVER ENTITY CATEGORY", NullableString.Empty);
				
				svr.Put("SERVERSIDE CALENDAR LINK DOMINO SERVER URL", NullableString.Empty);
				svr.Put("SERVERSIDE CALENDAR LINK DOMINO SERVER USER", NullableString.Empty);
				svr.Put("SERVERSIDE CALENDAR LINK DOMINO SERVER PASSWORD", NullableString.Empty);
				svr.Put("SERVERSIDE CALENDAR LINK DOMINO SERVER MAIL FILE", NullableString.Empty);
				svr.Put("SERVERSIDE CALENDAR LINK DOMINO SERVER MATTER CATEGORY", NullableString.Empty);
				svr.Put("SERVERSIDE CALENDAR LINK DOMINO SERVER ENTITY CATEGORY", NullableString.Empty);

				// The flag is stored as the string form of False, the same conversion the branch
				// above uses for the in-memory flag.
				svr.Put("SERVERSIDE CALENDAR LINK LEGALSPHERE CALENDAR UI ENABLED", NullableBoolean.False.ToNullableString());
				svr.Put("SERVERSIDE CALENDAR LINK LEGALSPHERE SERVER URL", NullableString.Empty);
			}

			ServerLogicExecutor exec = new ServerLogicExecutor();
		}
	}
}
