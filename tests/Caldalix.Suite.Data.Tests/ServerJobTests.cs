/*
 * Tests for DataFactory, ChangeRequest, SystemSettingServer and PreferenceServer against the
 * server that ServerFixture runs, built around a home page message template defined locally. Find
 * reads the whole list back through the same template, so each write is checked against what the
 * server stored, not the item the client holds. The tests depend on rows already seeded on the
 * server (ids 1 and 2 and their messages), and the batch, setting and preference tests leave their
 * changes on the server, where the other tests in the collection can see them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Caldalix;
using Caldalix.Suite;
using Caldalix.Suite.Data;
using Caldalix.Suite.Net;
using NullableTypes;
using Xunit;

namespace Caldalix.Tests
{
	/// <summary>
	/// The jobs of Caldalix.Suite.Data against the server stand-in (stubs/server).
	/// </summary>
	[Collection(ServerFixture.Collection)]
	public class ServerJobTests
	{
		/// <summary>
		/// The servlet that the template and the raw ExecCommand calls both address.
		/// </summary>
		const string AdminServlet = "com.norlania.servlets.AdminServlet";

		/// <summary>
		/// The fixture is taken only so xUnit runs this class with the shared server; nothing is
		/// kept.
		/// </summary>
		public ServerJobTests(ServerFixture server)
		{
		}

		/// <summary>The home page message template as 019 AdminTemplates builds it.</summary>
		internal static DataTemplate MessageTemplate()
		{
			// Each call builds a new template, so no test can change one that another test uses.
			DataTemplate template = new DataTemplate();
			template.DataItemType = typeof(HomePageMessage);
			template.ListCommand = "homepagemessagelist";
			template.UpdateCommand = "homepagemessageupdate";
			template.DeleteCommand = "homepagemessagedelete";
			// The update test reads the new id from the property named here once the item is
			// saved.
			template.KeyField = "HomePageMessage_id";
			template.ServerSideObject = AdminServlet;
			template.Source = "HOMEPAGEMESSAGE";
			template.ServerClass = "com.norlania.dataclasses.bsicommon.HomePageMessage";
			return template;
		}

		/// <summary>
		/// Null messages are skipped before comparing; it returns the first match or null, and the
		/// delete test asserts on that null.
		/// </summary>
		static HomePageMessage Find(string message)
		{
			foreach (HomePageMessage item in new DataFactory().GetItemsSilent(MessageTemplate(), true, true))
				if (!item.Message.IsNull && item.Message.Value == message)
					return item;
			return null;
		}

		[Fact]
		public void ListCommandFillsADataListOfTheTemplatesItemType()
		{
			IExtBindingList list = new DataFactory().GetItemsSilent(MessageTemplate(), true, true);

			Assert.IsType<DataList>(list);
			HomePageMessage first = Assert.IsType<HomePageMessage>(list[0]);
			// Depends on the seeded row with id 1 coming first in the list.
			Assert.Equal(1, first.HomePageMessage_id.Value);
			Assert.Equal("Welcome to Caldalix.", first.Message.Value);
			// An item just read from the server must not count as changed.
			Assert.False(first.IsDirty());
		}

		[Fact]
		public void UpdateItemSendsTheNewItemAndReadsItsIdBackThenDeleteItemRemovesIt()
		{
			DataTemplate template = MessageTemplate();
			HomePageMessage item = (HomePageMessage)new DataFactory().CreateItem(template);
			item.Message = "Saved by 017";

			new DataFactory().UpdateItem(template, item);

			// The new id must be past those of the seeded rows, and Find must read the same id
			// back from the server.
			Assert.True(item.HomePageMessage_id.Value > 2);
			Assert.Equal(item.HomePageMessage_id.Value, Find("Saved by 017").HomePageMessage_id.Value);

			// DeleteItem takes the key as a string.
			new DataFactory().DeleteItem(template, item.HomePageMessage_id.Value.ToString());

			Assert.Null(Find("Saved by 017"));
		}

		[Fact]
		public void BatchChangeRequestAppliesAnUpdateAndAnInsert()
		{
			DataTemplate template = MessageTemplate();
			// This seeded row is expected to have id 2.
			HomePageMessage existing = Find("The server runs on this machine.");
			existing.Message = "Changed in a batch";
			HomePageMessage added = (HomePageMessage)new DataFactory().CreateItem(template);
			added.Message = "Added in a batch";

			ChangeRequest request = new ChangeRequest();
			request.AddRequest(existing, ChangeRequest_Type.Update);
			// The new item is also sent as an Update; the test expects the server to insert it and
			// GetId to return the id it was given.
			request.AddRequest(added, ChangeRequest_Type.Update);
			new DataFactory().ChangeItems(request, AdminServlet);

			Assert.Equal(2, Find("Changed in a batch").HomePageMessage_id.Value);
			Assert.Equal(request.GetId(added), Find("Added in a batch").HomePageMessage_id.Value);
		}

		[Fact]
		public void SystemSettingServerGetsASeededValueAndPutsANewOne()
		{
			SystemSettingServer settings = new SystemSettingServer();
			Assert.False(string.IsNullOrEmpty(settings.Get("APPLICATION VERSION")));

			// The value is read back with a raw command rather than through SettingServer.Get, so
			// the check does not rest on the class under test.
			settings.Put("017 TEST SETTING", "on");

			Dictionary<string, string> query = new Dictionary<string, string>();
			query.Add("item", "017 TEST SETTING");
			query.Add("module_id", "-1");
			XmlTraverser stored = ServerLogicExecutor.ExecCommand(AdminServlet, "getsystemsettingvalue", query, false);
			Assert.Equal("on", stored.GetSimpleStringValue("VALUE"));
		}

		[Fact]
		public void PreferenceServerGetsAndPutsAUsersValue()
		{
			// Credentials for user 1 are set in the session first; the raw commands name the same
			// user_id.
			SuiteAppCredentials credentials = new SuiteAppCredentials();
			credentials.UserId = 1;
			SessionState.GetInstance().AppCredentials = credentials;
			PreferenceServer preferences = new PreferenceServer();
			preferences.IsCaseSensitive = true;
			Dictionary<string, string> query = new Dictionary<string, string>();
			query.Add("item", "017 stored preference");
			query.Add("user_id", "1");
			query.Add("module_id", "3");
			query.Add("preferenceValue", "Green");
			// Written here with a raw command and read through PreferenceServer; the second half
			// does the reverse.
			ServerLogicExecutor.ExecCommand(AdminServlet, "putpreferencevalue", query, false);

			Assert.Equal("Green", preferences.Get("017 stored preference", 3));

			preferences.Put("017 put preference", 3, "Blue");

			query["item"] = "017 put preference";
			// The query is reused with the new item, and the value is removed because the get
			// command only reads.
			query.Remove("preferenceValue");
			XmlTraverser stored = ServerLogicExecutor.ExecCommand(AdminServlet, "getpreferencevalue", query, false);
			Assert.Equal("Blue", stored.GetSimpleStringValue("PREFERENCEVALUE"));
		}
	}
}
