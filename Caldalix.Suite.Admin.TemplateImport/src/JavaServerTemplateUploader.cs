/*
 * Uploads each included template, together with companion files found next to its source file, to
 * a server command, one ServerLogicExecutor request per template. The progress display, its
 * running base and the cancel event are static, shared between the static UploadTemplates and the
 * instances handed to the executor as IStatusUpdater callbacks. Cancellation is polled between
 * templates: once Cancel is set, the next poll throws ThreadInterruptedException, which ends the
 * upload with false. UploadTemplates resets Cancel when it starts, so a cancel set before the call
 * has no effect.
 */
using Caldalix.Suite.Data;
using System.Threading;
using System.Windows.Forms;
using Caldalix.Net;
using Caldalix.Suite.Net;
using System.IO;

namespace Caldalix.Suite.Admin.TemplateImport
{
	public class JavaServerTemplateUploader : IStatusUpdater
	{
		/// <summary>
		/// Adds the current request's percentage to the completed templates' total, e.g. the third
		/// template at 40% shows 240.
		/// </summary>
		public void DataStatus (string type, int percentage)
		{
			if (progressDisplay != null)
				progressDisplay.SetValueAsync(percentage+progressBase);
		}

		public void ShowStatus (bool showHide, string status, int percentage, string error)
		{
		}

		public void ConnectionState (bool goodConnection)
		{
		}
		
		public WaitHandle CancelHandle
		{
			get { return cancelEvent; }
		}
		public bool Canceled
		{
			// A zero timeout tests whether the event is signaled without blocking.
			get { return cancelEvent.WaitOne(0, false);
			}
		}
		/// <summary>
		/// Manual reset keeps the event signaled after Cancel is set until Cancel is set false
		/// again.
		/// </summary>
		private static EventWaitHandle cancelEvent = new EventWaitHandle(false, EventResetMode.ManualReset); // not signaled
		private static IProgressDisplay progressDisplay;
		private static int progressBase;
		
		private static void ThrowIfCanceled ()
		{
			// Handles pending window messages first, so a click that sets Cancel can take effect
			// before the check.
			Application.DoEvents();
			if (Cancel)
				throw new ThreadInterruptedException();
		}

		public static bool UploadTemplates(Output[] templates, IProgressDisplay progDisp)
		{
			Exceptions.ThrowIfNull(templates, "templates");

			try
			{
				progressDisplay = progDisp;
				Cancel = false;

				int count = 0;
				foreach (Output f in templates)
				{
					if (ZenvitiaUtil.ToBoolean(f.Included))
						count++;
				}

				if (progressDisplay != null)
				{
					progressDisplay.Minimum = 0;
					// The scale gives each included template 100 units, e.g. three included
					// templates give a maximum of 300.
					progressDisplay.Maximum = 100 * count;
					progressDisplay.Value = 0;
					progressBase = 0;
				}

				try
				{
					foreach (Output form in templates)
					{
						// The check runs only between templates, so a cancel during a request
						// takes effect when the next template is reached.
						ThrowIfCanceled();

						if (ZenvitiaUtil.ToBoolean(form.Included))
						{
							ServerLogicExecutor sle = new ServerLogicExecutor();

							sle.ServerSideObject = @"com.norlania.servlets.FileUploadServlet";
							sle.ServerCommand = @"importanduploadoutputxmltemplates";

							sle.AddUploadFile(form.SourceFileName);

							sle.StatusUpdater = new JavaServerTemplateUploader();

							// These companion files, all resolved in the source file's directory,
							// are looked for only when HDFileName is set, e.g. source C:\t\a.rtf
							// leads to C:\t\a.cmp; missing files are skipped.
							if (ZenvitiaUtil.EmptyStringToNull(form.HDFileName) != null)
							{
								FileInfo associatedFile = new FileInfo(Path.Combine(Path.GetDirectoryName(form.SourceFileName), Path.GetFileNameWithoutExtension(form.SourceFileName) + ".cmp"));
								if (associatedFile.Exists)
									sle.AddUploadFile(associatedFile.FullName);

								associatedFile = new FileInfo(Path.Combine(Path.GetDirectoryName(form.SourceFileName), form.HDFileName));
								if (associatedFile.Exists)
									sle.AddUploadFile(associatedFile.FullName);

								associatedFile = new FileInfo(Path.Combine(Path.GetDirectoryName(form.SourceFileName), Path.GetFileNameWithoutExtension(form.SourceFileName) + ".rtf.manifest.xml"));
								if (associatedFile.Exists)
									sle.AddUploadFile(associatedFile.FullName);

								associatedFile = new FileInfo(Path.Combine(Path.GetDirectoryName(form.SourceFileName), Path.GetFileNameWithoutExtension(form.SourceFileName) + ".js"));
								if (associatedFile.Exists)
									sle.AddUploadFile(associatedFile.FullName);
							}
							if (ZenvitiaUtil.EmptyStringToNull(form.OutputFormFileName) != null)
							{
								FileInfo associatedFile = new FileInfo(Path.Combine(Path.GetDirectoryName(form.SourceFileName), form.OutputFormFileName));
								if (associatedFile.Exists)
									sle.AddUploadFile(associatedFile.FullName);
							}

							// The .rtm and .rpt companions are checked for every included
							// template, whatever HDFileName holds.
							FileInfo associatedrtmFile = new FileInfo(Path.Combine(Path.GetDirectoryName(form.SourceFileName), Path.GetFileNameWithoutExtension(form.SourceFileName) + ".rtm"));
							if (associatedrtmFile.Exists)
								sle.AddUploadFile(associatedrtmFile.FullName);

							FileInfo associatedrptFile = new FileInfo(Path.Combine(Path.GetDirectoryName(form.SourceFileName), Path.GetFileNameWithoutExtension(form.SourceFileName) + ".rpt"));
							if (associatedrptFile.Exists)
								sle.AddUploadFile(associatedrptFile.FullName);

							sle.Execute();
							// Any exception here other than ThreadInterruptedException leaves the
							// method; the finally block still clears progressDisplay.
							sle.ProcessServerStatus();

							TraceUtil.TraceMessage("Imported "+form.SourceFileName);

							if (progressDisplay != null)
							{
								// Setting the exact multiple of 100 replaces whatever partial
								// value DataStatus last showed.
								progressBase += 100;
								progressDisplay.Value = progressBase;
							}
						}
					}
				}
				catch (ThreadInterruptedException)
				{
					return false;
				}
			}
			finally
			{
				// Clearing the display makes any later DataStatus callback do nothing.
				progressDisplay = null;
			}
			
			return true;
		}

		#region Canceling the import
		/// <summary>
		/// Cancel should be polled and then worked with internally.
		/// </summary>
		public static bool Cancel
		{
			// True signals the shared event, false resets it; the getter reads it without waiting.
			set { if (value)
					cancelEvent.Set();
				else
					cancelEvent.Reset();
			}
			get
			{	return cancelEvent.WaitOne(0, false);
			}
		}
		#endregion

	}
}
