/*
 * Keeps one process-wide profiler, enabled by a PROFILE command-line argument or by the Profile
 * setter, which records each connector request and writes each server response into a timestamped
 * directory. ProfileRequest numbers requests from 1 and must come before ProfileResponse, which
 * names its file after the latest number, for example response_1.xml. When the application thread
 * exits, SaveProfile serializes all recorded requests through RequestProfiles, which must be set
 * beforehand.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace Caldalix.Net
{
	/// <summary>
	/// Used for profiling connector request/response
	/// </summary>
	public class Profiler : IProfiler
	{
		private static IProfiler profiler;
		private static bool profile;
		private static System.Collections.Generic.IList<IRequestProfile> profiles;
		private int currentRequest_ID;
		private string profileDirName;
		private bool deCompressResponse;
		private IRequestProfileList requestProfiles;

		private Profiler()
		{
			string[] args = System.Environment.GetCommandLineArgs();
			foreach (string arg in args)
			{
				// Matching uses ToUpper, so "profile" and "Profile" also enable profiling.
				if (arg.ToUpper() == "PROFILE")
				{
					Profile = true;
					break;
				}
			}
		}

		public static IProfiler GetInstance()
		{
			if (profiler == null)
			{
				profiler = new Profiler();
			}

			return profiler;
		}

		public bool Profile
		{
			get
			{
				return profile;
			}

			set
			{
				profile = value;
				// Setup runs only once: later toggles reuse the same list and directory, and the
				// ThreadExit handler is attached only the first time.
				if (profile && profiles == null)
				{
					profiles = new System.Collections.Generic.List<IRequestProfile>();
					string nowString = System.DateTime.Now.ToString("MM_dd_yyyy_hh_mm_ss");
					profileDirName = "profile_" + nowString;
					System.IO.Directory.CreateDirectory(profileDirName);
					Application.ThreadExit += new EventHandler(SaveProfile);
				}
			}
		}
		public IRequestProfileList RequestProfiles
		{
			get
			{
				return requestProfiles;
			}
			
			set
			{
				requestProfiles = value;
			}
		}


		public void ProfileRequest(IConnector connector, IRequestProfile requestProfile)
		{
			if(!profile)
			{
				return;
			}

			requestProfile.Init(connector, ++currentRequest_ID);
			profiles.Add(requestProfile);
			// Remembers this request's compression flag for decompressing the next response.
			deCompressResponse = connector.Compress;
		}


		public void ProfileResponse(Stream serverResponse)
		{
			if (!profile)
			{
				return;
			}

			string respFileName = profileDirName + "/response_" + currentRequest_ID + ".xml";
			StreamUtil streamUtil = new StreamUtil();
			streamUtil.MyStream = serverResponse;
			streamUtil.WriteToFile(respFileName, deCompressResponse);
		}

		public void SaveProfile(object sender, EventArgs e)
		{
			if(!profile)
			{
				return;
			}

			if (requestProfiles == null)
			{
				throw new Exception("RequestProfiles value not set.");
			}

			requestProfiles.Init(profiles);
			XmlSerializer ser = new XmlSerializer(requestProfiles.GetType());
			// FileMode.Create overwrites requests.xml on each save.
			FileStream fs = new FileStream(profileDirName + "/requests.xml", FileMode.Create, FileAccess.ReadWrite);
			ser.Serialize(fs, requestProfiles);
			fs.Flush();
			fs.Close();
		}

	}
}
