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
			item.CancelChanges();
			Assert.Equal("Before", item.Message.Value);
			Assert.False(item.IsDirty());

			item.Message = "After";
			item.AcceptChanges();
			Assert.False(item.IsDirty());
		}

		[Fact]
		public void ChangeRequestXmlCarriesTheKeyItsIdValueAndTheChangedPropertyEncoded()
		{
			HomePageMessage item = LoadedMessage();
			item.Message = "Fish & chips";

			ChangeRequest request = new ChangeRequest();
			request.AddRequest(item, ChangeRequest_Type.Update);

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
			template.ProcessErrors(Traverser("<R><HOMEPAGEMESSAGE/></R>"));

			AccessException access = Assert.Throws<AccessException>(() => template.ProcessErrors(Traverser(
				"<R><ERRORMESSAGE><ROW><STRINGVALUE>broken</STRINGVALUE></ROW></ERRORMESSAGE>"
				+ "<ACCESSEXCEPTION><ROW><STRINGVALUE>no access</STRINGVALUE></ROW></ACCESSEXCEPTION></R>")));
			Assert.Contains("no access", access.Message);

			Exception error = Assert.Throws<Exception>(() => template.ProcessErrors(Traverser(
				"<R><ERRORMESSAGE><ROW><STRINGVALUE>broken</STRINGVALUE></ROW></ERRORMESSAGE></R>")));
			Assert.Contains("broken", error.Message);
		}

		[Fact]
		public void TableAccessExceptionsOfAListReplyDenyThatAccessOnly()
		{
			CannedFactory factory = new CannedFactory("<R><HOMEPAGEMESSAGE><ROW><HOMEPAGEMESSAGE_ID>1</HOMEPAGEMESSAGE_ID></ROW></HOMEPAGEMESSAGE>"
				+ "<TABLESELECTACCESSEXCEPTIONS><ROW><TABLENAME>Users</TABLENAME><ACCESSTYPE>select</ACCESSTYPE></ROW></TABLESELECTACCESSEXCEPTIONS></R>");

			Assert.Equal(1, factory.GetItemsSilent(ServerJobTests.MessageTemplate(), false, true).Count);

			Assert.True(factory.IsAccessDenied("users", "SELECT"));
			Assert.False(factory.IsAccessDenied("users", "update"));
			Assert.False(factory.IsAccessDenied("groups", "select"));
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
			public void Execute() { }
			public void AddServerParam(string param, string paramValue) { }
			public void AddServerParams(IDictionary<string, string> sParams) { }
			public void AddUploadFile(string fileName) { }
			public XmlDocument ResponseAsXmlDocument()
			{
				XmlDocument doc = new XmlDocument();
				doc.LoadXml(reply);
				return doc;
			}
			public string ResponseAsHtml() { return reply; }
			public Stream ResponseAsStream() { return null; }
			public string ResponseAsString() { return reply; }
			public void ProcessUpdateStatus() { }
			public void ProcessDeleteStatus() { }
			public void ProcessServerStatus() { }
			public void ProcessLegalHoldStatus() { }
		}
	}
}
