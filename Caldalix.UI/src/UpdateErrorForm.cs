using System;
using System.Text;

namespace Caldalix.UI
{
	/// <summary>
	/// The dialog that shows a failed update: the status line, then each detail line.
	/// </summary>
	public class UpdateErrorForm : ZenvitiaInfoDialog
	{
		private UpdateErrorForm()
		{
			this.Text = "Error";
		}

		/// <summary>
		/// Shows the status and the detail lines in a modal dialog. The details may be null or hold
		/// null entries, which are skipped.
		/// </summary>
		public static void ShowErrorDialog(string status, string[] details)
		{
			StringBuilder text = new StringBuilder(ZenvitiaUtil.NullToEmptyString(status));
			if (details != null)
			{
				foreach (string detail in details)
				{
					if (detail != null)
					{
						if (text.Length > 0)
						{
							text.Append(Environment.NewLine);
						}
						text.Append(detail);
					}
				}
			}

			using (UpdateErrorForm form = new UpdateErrorForm())
			{
				form.InfoText = text.ToString();
				form.ShowDialog();
			}
		}
	}
}
