/*
 * Tests of the request layer against a CaptureServer on loopback: each fact sends a real request
 * through ServerLogicExecutor and checks the body the server captured, or how the executor reads
 * the reply it got back. The token checked in the first fact is "mapped", the one the capture
 * server lists for /cap/servlet/Echo, the path the CsrfUtil fact looks up for ServerSideObject
 * "Echo". CsrfUtil and HtmlFormHandler are reached by reflection through SessionState's assembly.
 * The facts share SessionState's singleton, so the one that changes ConnectionSettings restores
 * them in finally, and the xUnit collection keeps these facts from running in parallel with each
 * other.
 */
using System;
using System.Reflection;
using Caldalix.Net;
using Caldalix.Suite;
using Caldalix.Suite.Net;
using Xunit;

namespace Caldalix.Tests
{
	/// <summary>
	/// The rules the sign-in and every later request rest on: what HttpConnector posts, how
	/// ServerLogicExecutor reads the server's status, CsrfUtil's token lookup, access checks.
	/// </summary>
	[Collection(ServerFixture.Collection)]
	public class RuleTests
	{
		/// <summary>
		/// Builds one status table as the server writes it: Status("SERVERSTATUS", "FAILURE") gives
		/// &lt;SERVERSTATUS&gt;&lt;ROW&gt;&lt;STRINGVALUE&gt;FAILURE&lt;/STRINGVALUE&gt;&lt;/ROW&gt;&lt;/SERVERSTATUS&gt;.
		/// </summary>
		private static string Status(string tag, string status)
		{
			return "<" + tag + "><ROW><STRINGVALUE>" + status + "</STRINGVALUE></ROW></" + tag + ">";
		}

		[Fact]
		public void PostDataUrlEncodesTheValuesAndAddsStampOverridesAndTheServletsToken()
		{
			using (CaptureServer capture = new CaptureServer())
			{
				// The stamp is set in the shared session before the executor is made and turns up
				// in the body as the lower-case field appstamp.
				SessionState.GetInstance().AddServerSessionParam("APPSTAMP", "stamp-1");
				ServerLogicExecutor executor = new ServerLogicExecutor(false, null, capture.Settings);
				executor.ServerSideObject = "Echo";
				executor.AddServerParam("note", "a b&c=d");
				executor.Compress = true;

				executor.Execute();

				// The body is split on & so each field is checked whole; the note a b&c=d must
				// arrive as a+b%26c%3dd, the space as + and the & and = escaped so they do not
				// split the field.
				string[] fields = capture.LastBody.Split('&');
				Assert.Contains("note=a+b%26c%3dd", fields);
				Assert.Contains("appstamp=stamp-1", fields);
				Assert.Contains("compressXml=true", fields);
				Assert.Contains("overrideCheckStack=true", fields);
				Assert.Contains("overrideTimestampValidation=true", fields);
				// The token field's name comes from the session, its value from the capture
				// server's path list.
				Assert.Contains(SessionState.GetInstance().TokenName + "=mapped", fields);
			}
		}

		[Fact]
		public void AnUploadPostsEveryFieldAndFileBeforeTheClosingBoundary()
		{
			string file = System.IO.Path.GetTempFileName();
			System.IO.File.WriteAllText(file, "file text");
			using (CaptureServer capture = new CaptureServer())
			{
				ServerLogicExecutor executor = new ServerLogicExecutor(false, null, capture.Settings);
				executor.ServerSideObject = "Echo";
				executor.AddServerParam("cmd", "import");
				executor.AddServerParam("note", "kept");
				executor.AddUploadFile(file);

				executor.Execute();

				// The first line of a multipart body is its boundary; parts is everything before
				// the closing boundary followed by "--", so both the note field and the file text
				// must come before it.
				string boundary = capture.LastBody.Substring(0, capture.LastBody.IndexOf("\r\n"));
				string parts = capture.LastBody.Substring(0, capture.LastBody.IndexOf(boundary + "--"));
				Assert.Contains("name=\"note\"\r\n\r\nkept\r\n", parts);
				Assert.Contains("\r\n\r\nfile text\r\n", parts);
				Assert.EndsWith(boundary + "--\r\n", capture.LastBody);
			}
			System.IO.File.Delete(file);
		}

		[Fact]
		public void ServerStatusOtherThanSuccessThrowsAndFailureCarriesTheServersText()
		{
			using (CaptureServer capture = new CaptureServer())
			{
				ServerLogicExecutor executor = new ServerLogicExecutor(false, null, capture.Settings);
				executor.ServerSideObject = "Echo";

				// A FAILURE status makes ProcessServerStatus throw with the SERVERERROR text as
				// its message.
				capture.Reply = "<RESPONSE>" + Status("SERVERSTATUS", "FAILURE") + Status("SERVERERROR", "Record is locked.") + "</RESPONSE>";
				executor.Execute();
				Assert.Equal("Record is locked.", Assert.Throws<ServerLogicException>(() => executor.ProcessServerStatus()).Message);

				// Lower-case success is not taken as a valid status, so the generic message is
				// thrown instead.
				capture.Reply = "<RESPONSE>" + Status("SERVERSTATUS", "success") + "</RESPONSE>";
				executor.Execute();
				Assert.Equal("Server error: Server did not return a valid status.",
					Assert.Throws<ServerLogicException>(() => executor.ProcessServerStatus()).Message);
			}
		}

		[Fact]
		public void UpdateFailureCarriesEachOfTheServersErrorLines()
		{
			using (CaptureServer capture = new CaptureServer())
			{
				ServerLogicExecutor executor = new ServerLogicExecutor(false, null, capture.Settings);
				executor.ServerSideObject = "Echo";
				capture.Reply = "<RESPONSE>" + Status("UPDATESTATUS", "FAILURE") + Status("UPDATEERROR", "Not saved.")
					+ "<ALLUPDATEERRORS><ROW><ERRORMESSAGE>Name missing</ERRORMESSAGE></ROW><ROW><ERRORMESSAGE>Code taken</ERRORMESSAGE></ROW></ALLUPDATEERRORS></RESPONSE>";
				executor.Execute();

				ServerLogicException ex = Assert.Throws<ServerLogicException>(() => executor.ProcessUpdateStatus());

				Assert.Equal("Not saved.", ex.Message);
				// ExceptionDetails holds each ERRORMESSAGE row of ALLUPDATEERRORS in reply order,
				// while Message is the UPDATEERROR text.
				Assert.Equal(new string[] { "Name missing", "Code taken" }, ex.ExceptionDetails);
			}
		}

		[Fact]
		public void CsrfTokenIsTakenFromThePathListElseFetchedAnewAndIsEmptyWithoutSettings()
		{
			HttpConnectionSettings before = SessionState.GetInstance().ConnectionSettings;
			MethodInfo getToken = typeof(SessionState).Assembly.GetType("Caldalix.Suite.CsrfUtil").GetMethod("getToken");
			using (CaptureServer capture = new CaptureServer())
			{
				SessionState.GetInstance().ConnectionSettings = capture.Settings;
				try
				{
					// A path in the server's path list gets the listed token; another path gets
					// one fetched with the FETCH-CSRF-TOKEN header, which the capture server
					// answers with "fetched".
					Assert.Equal("mapped", getToken.Invoke(null, new object[] { "/cap/servlet/Echo" }));
					Assert.Equal("fetched", getToken.Invoke(null, new object[] { "/cap/servlet/Other" }));
					// With no connection settings there is no server to ask, so no token.
					SessionState.GetInstance().ConnectionSettings = null;
					Assert.Equal("", getToken.Invoke(null, new object[] { "/cap/servlet/Echo" }));
				}
				finally
				{
					SessionState.GetInstance().ConnectionSettings = before;
				}
			}
		}

		[Fact]
		public void ALoginFormWithARadioGroupIsReadAndPostedWithOneValuePerName()
		{
			object form = Activator.CreateInstance(typeof(SessionState).Assembly.GetType("Caldalix.Suite.HtmlFormHandler"),
				"<FORM method=post action=login><INPUT type=text name=USER value=u><INPUT type=radio name=mode value=a>"
				+ "<INPUT type=radio name=mode value=b></FORM>");

			// The two radio inputs share the name mode; the posted data holds it once, with b, the
			// later of the two.
			Assert.Equal("USER=u&mode=b", form.GetType().GetMethod("createPostData").Invoke(form, new object[] { true }));
		}

		[Fact]
		public void AccessIsAllowedOnlyForAnAttributeGrantedAllow()
		{
			AppCredentials credentials = new AppCredentialsFactory(typeof(SuiteAppCredentials)).GetAppCredentials();
			credentials.AddSecurityAttribute("Lookup Administration", true);
			credentials.AddSecurityAttribute("Types Administration", false);

			// AllowAccess is true only for the attribute added with true; the one added with false
			// and the one never added are both refused.
			Assert.True(credentials.AllowAccess("Lookup Administration"));
			Assert.False(credentials.AllowAccess("Types Administration"));
			Assert.False(credentials.AllowAccess("Security Administration"));
		}
	}
}
