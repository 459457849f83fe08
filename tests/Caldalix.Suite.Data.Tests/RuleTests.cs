/*
 * Tests of the data layer's rules, each fact building items, change requests or XML replies in
 * memory and checking what the library makes of them, with no server involved. Replies are parsed
 * through Traverser into an XmlTraverser, or served by CannedFactory and CannedHomePages, whose
 * CannedExecutor returns one fixed XML string for every request. LoadedMessage gives the
 * edit-tracking and change-request facts a message that starts clean. The culture facts set the
 * thread's CurrentCulture and put the old one back in a finally block, so later tests on the same
 * thread are unaffected.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Caldalix;
using Caldalix.Net;
using Caldalix.Suite.Data;
using NullableTypes;
using Xunit;

namespace Caldalix.Tests
{
	/// <summary>
	/// The rules the data jobs rest on: change tracking, the change request XML, template error
	/// processing and the table access exceptions of a list reply.
	/// </summary>
	public class RuleTests
	{
		/// <summary>
		/// Wraps an XML string in the XmlTraverser that ProcessErrors and ProcessResponse take;
		/// LoadXml throws on malformed XML, so a typo in a test's reply fails the test at once.
		/// </summary>
		static XmlTraverser Traverser(string xml)
		{
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(xml);
			return new XmlTraverser(doc);
		}

		/// <summary>A message as a list reply gives it: made by the factory, filled from a row, accepted.</summary>
		static HomePageMessage LoadedMessage()
		{
			HomePageMessage item = (HomePageMessage)new DataFactory().CreateItem(ServerJobTests.MessageTemplate());
			Hashtable row = new Hashtable();
			row.Add("HOMEPAGEMESSAGE_ID", "5");
			row.Add("PROGRAM_ID", "0");
			row.Add("MESSAGE", "Before");
			// Init fills the fields from column names as a reply row carries them; AcceptChanges
			// then makes these values the baseline, so IsDirty starts false and a later
			// CancelChanges returns to "Before".
			item.Init(row);
			item.AcceptChanges();
			return item;
		}

		[Fact]
		public void AnEditMakesTheItemDirtyUntilCancelledOrAccepted()
		{
			HomePageMessage item = LoadedMessage();
			Assert.False(item.IsDirty());

			item.Message = "After";
			Assert.True(item.IsDirty());
			// CancelChanges restores the accepted value as well as clearing the dirty flag, which
			// the check on Message shows.
			item.CancelChanges();
			Assert.Equal("Before", item.Message.Value);
			Assert.False(item.IsDirty());

			item.Message = "After";
			// After AcceptChanges the edited value becomes the new baseline, so the item is clean
			// although Message is still "After".
			item.AcceptChanges();
			Assert.False(item.IsDirty());
		}

		[Fact]
		public void ChangeRequestXmlCarriesTheKeyItsIdValueAndTheChangedPropertyEncoded()
		{
			HomePageMessage item = LoadedMessage();
			// The ampersand checks that property values are XML-escaped: the expected string holds
			// it as &amp;.
			item.Message = "Fish & chips";

			ChangeRequest request = new ChangeRequest();
			request.AddRequest(item, ChangeRequest_Type.Update);

			// The string is compared whole, so spacing matters: the doubled space after Object and
			// the space after ServerName= are part of what is written. Besides the key, idValue
			// (both 5 from the loaded row) and an empty Values, only the edited Message is
			// written, and Id is 1 for this request's one object.
			Assert.Equal("<Request><Object  Name=\"HomePageMessage\" ServerName=\"com.norlania.dataclasses.bsicommon.HomePageMessage\" Id=\"1\" Op=\"Update\" >"
				+ "<Property Name=\"HomePageMessage_id\" ServerName= \"HomePageMessage_id\" >5</Property>"
				+ "<Property Name=\"idValue\" ServerName= \"idValue\" >5</Property>"
				+ "<Property Name=\"Message\" ServerName= \"Message\" >Fish &amp; chips</Property>"
				+ "<Property Name=\"Values\" ServerName= \"Values\" ></Property>"
				+ "</Object></Request>", request.RequestString);
		}

		[Fact]
		public void ProcessErrorsRaisesAccessExceptionsBeforeServerErrors()
		{
			DataTemplate template = new DataTemplate();
			// A reply with neither error table passes without throwing.
			template.ProcessErrors(Traverser("<R><HOMEPAGEMESSAGE/></R>"));

			// With both tables present the access exception is raised, even though ERRORMESSAGE
			// comes first in the reply.
			AccessException access = Assert.Throws<AccessException>(() => template.ProcessErrors(Traverser(
				"<R><ERRORMESSAGE><ROW><STRINGVALUE>broken</STRINGVALUE></ROW></ERRORMESSAGE>"
				+ "<ACCESSEXCEPTION><ROW><STRINGVALUE>no access</STRINGVALUE></ROW></ACCESSEXCEPTION></R>")));
			Assert.Contains("no access", access.Message);

			// Assert.Throws matches the exact type, so this also checks that a plain server error
			// is a plain Exception, not an AccessException.
			Exception error = Assert.Throws<Exception>(() => template.ProcessErrors(Traverser(
				"<R><ERRORMESSAGE><ROW><STRINGVALUE>broken</STRINGVALUE></ROW></ERRORMESSAGE></R>")));
			Assert.Contains("broken", error.Message);
		}

		[Fact]
		public void TableAccessExceptionsOfAListReplyDenyThatAccessOnly()
		{
			CannedFactory factory = new CannedFactory("<R><HOMEPAGEMESSAGE><ROW><HOMEPAGEMESSAGE_ID>1</HOMEPAGEMESSAGE_ID></ROW></HOMEPAGEMESSAGE>"
				+ "<TABLESELECTACCESSEXCEPTIONS><ROW><TABLENAME>Users</TABLENAME><ACCESSTYPE>select</ACCESSTYPE></ROW></TABLESELECTACCESSEXCEPTIONS></R>");

			// The access checks below read what this call recorded from the reply; the exception
			// table does not stop the one message row from loading.
			Assert.Equal(1, factory.GetItemsSilent(ServerJobTests.MessageTemplate(), false, true).Count);

			// Table name and access type match without regard to case: Users/select in the reply
			// answers users/SELECT, while another access type on that table, or the same type on
			// another table, is not denied.
			Assert.True(factory.IsAccessDenied("users", "SELECT"));
			Assert.False(factory.IsAccessDenied("users", "update"));
			Assert.False(factory.IsAccessDenied("groups", "select"));
		}

		[Fact]
		public void AServerIdAnsweredForADeletedItemLeavesItsIdAtMinusOne()
		{
			HomePageMessage item = LoadedMessage();
			ChangeRequest request = new ChangeRequest();
			request.AddRequest(item, ChangeRequest_Type.Delete);

			// The reply gives a server id of 5 for the first record, yet GetId stays -1 because
			// the item was queued for deletion.
			request.ProcessResponse(Traverser("<R><RECORD1><ROW><STRINGVALUE>5</STRINGVALUE></ROW></RECORD1></R>"));

			Assert.Equal(-1, request.GetId(item));
		}

		[Fact]
		public void GetDesignReadsTheFirstDesignOfTheReply()
		{
			// The canned reply answers whatever request GetDesign(4) makes, so the test checks
			// only how the first HOMEPAGEDESIGN row is read into a HomePage.
			HomePage design = new CannedHomePages("<R><HOMEPAGEDESIGN><ROW><HOMEPAGEDESIGN_ID>4</HOMEPAGEDESIGN_ID>"
				+ "<USER_ID>1</USER_ID><DESIGNDATA>two columns</DESIGNDATA></ROW></HOMEPAGEDESIGN></R>").GetDesign(4);

			Assert.Equal(4, design.HomePageDesign_id);
			Assert.Equal("two columns", design.DesignData);
		}

		[Fact]
		public void AnAlertReadsTheParametersGivenAsANode()
		{
			XmlDocument doc = new XmlDocument();
			doc.LoadXml("<PARAMETERS><PARAMETER><NAME>days</NAME><VALUE>5</VALUE></PARAMETER></PARAMETERS>");
			Hashtable values = new Hashtable();
			values.Add("ALERT_ID", "3");
			// PARAMETERS is passed as an XmlElement rather than text, the case this test covers.
			values.Add("PARAMETERS", doc.DocumentElement);

			Alert alert = new Alert();
			alert.Init(values);

			// The days parameter comes back as the string "5" from its VALUE node.
			Assert.Equal("5", alert.ParametersCollection.Get("days").StringValue.Value);
		}

		[Fact]
		public void ACategoryReadWithoutItsNameComparesByIdAlone()
		{
			Hashtable values = new Hashtable();
			values.Add("LOOKUPCODECATEGORY_ID", "5");
			LookupCodeCategory read = new LookupCodeCategory();
			read.Init(values);
			LookupCodeCategory named = new LookupCodeCategory();
			named.LookupCodeCategory_ID = new NullableInt32(5);
			// named has the same id but also a name, so Equals has to ignore CategoryName when one
			// side lacks it; both directions are checked.
			named.CategoryName = "Country";

			Assert.True(read.Equals(named));
			Assert.True(named.Equals(read));
		}

		[Fact]
		public void ADateWrittenInAnotherCultureLoadsAsNoDate()
		{
			System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
			try
			{
				// Under en-US the day-first text 31.12.2024 does not parse (there is no month 31),
				// so DateValue stays null while the id from the attribute still loads.
				System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
				XmlDocument doc = new XmlDocument();
				doc.LoadXml("<USERFIELD USERFIELD_ID=\"7\"><USERFIELDVALUE>31.12.2024</USERFIELDVALUE></USERFIELD>");

				AdhocDateItem item = new AdhocDateItem();
				item.Init(doc.DocumentElement);

				Assert.Equal(7, item.Item_id.Value);
				Assert.True(item.DateValue.IsNull);
			}
			finally
			{
				System.Threading.Thread.CurrentThread.CurrentCulture = culture;
			}
		}

		[Fact]
		public void AFractionalNumberSavedUnderACommaCultureReadsTheSameUnderAnyCulture()
		{
			System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
			Func<string, string, double> read = delegate(string cultureName, string text)
			{
				// The delegate switches the thread culture itself, so each read runs under the
				// culture named in its call.
				System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo(cultureName);
				XmlDocument doc = new XmlDocument();
				doc.LoadXml("<USERFIELD><USERFIELDVALUE>" + text + "</USERFIELDVALUE></USERFIELD>");
				AdhocNumberItem item = new AdhocNumberItem();
				item.Init(doc.DocumentElement);
				return item.Number.Value;
			};
			try
			{
				System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
				AdhocNumberItem saved = new AdhocNumberItem();
				// Set under de-DE, where the decimal separator is a comma.
				saved.Number = 1.5;

				// ValueAsString was written under de-DE and must read back as 1.5 under en-US and
				// de-DE alike, so the stored text does not depend on the writing culture.
				Assert.Equal(1.5, read("en-US", saved.ValueAsString.Value));
				Assert.Equal(1.5, read("de-DE", saved.ValueAsString.Value));
				// A value stored under the comma culture before still reads there.
				Assert.Equal(1.5, read("de-DE", "1,5"));
			}
			finally
			{
				System.Threading.Thread.CurrentThread.CurrentCulture = culture;
			}
		}

		/// <summary>A HomePageFactory whose executor answers every request with the given XML.</summary>
		class CannedHomePages : HomePageFactory
		{
			public CannedHomePages(string reply)
			{
				// executor is a field of the base factory; replacing it after the base constructor
				// has run routes every request to the canned reply.
				executor = new CannedExecutor(reply);
			}
		}

		/// <summary>A DataFactory whose executor answers every request with the given XML.</summary>
		class CannedFactory : DataFactory
		{
			public CannedFactory(string reply)
			{
				executor = new CannedExecutor(reply);
			}
		}

		/// <summary>Test stand-in for the server executor: answers with a fixed XML reply.</summary>
		class CannedExecutor : IServerLogicExecutor
		{
			/// <summary>
			/// The one reply returned by Response, ResponseAsString, ResponseAsHtml and
			/// ResponseAsXmlDocument alike.
			/// </summary>
			private readonly string reply;

			public CannedExecutor(string reply) { this.reply = reply; }

			public IConnector Connector { get { return null; } }
			public object Response { get { return reply; } }
			public string ServerSideObject { get; set; }
			public HttpConnectionSettings ConnectionSettings { get; set; }
			public string DatabaseId { get; set; }
			public bool Compress { get; set; }
			public bool DesignMode { get; set; }
			public bool CancelExecution { get; set; }
			public string ServerCommand { get; set; }
			public string FilterSql { get; set; }
			public string Conditions { get; set; }
			public event EventHandler BeforeExecute;
			public event EventHandler AfterExecute;
			public IStatusUpdater StatusUpdater { get; set; }
			/// <summary>
			/// Execute does nothing: the reply is fixed at construction, so no request is sent.
			/// </summary>
			public void Execute() { }
			public void AddServerParam(string param, string paramValue) { }
			public void AddServerParams(IDictionary<string, string> sParams) { }
			public void AddUploadFile(string fileName) { }
			/// <summary>
			/// Parses a fresh document on each call, so callers never share one DOM.
			/// </summary>
			public XmlDocument ResponseAsXmlDocument()
			{
				XmlDocument doc = new XmlDocument();
				doc.LoadXml(reply);
				return doc;
			}
			public string ResponseAsHtml() { return reply; }
			/// <summary>
			/// There is no stream form of the reply; a caller reading the stream gets null.
			/// </summary>
			public Stream ResponseAsStream() { return null; }
			public string ResponseAsString() { return reply; }
			/// <summary>
			/// The status checks do nothing, so a canned reply is never rejected for its status.
			/// </summary>
			public void ProcessUpdateStatus() { }
			public void ProcessDeleteStatus() { }
			public void ProcessServerStatus() { }
			public void ProcessLegalHoldStatus() { }
		}
	}
}
