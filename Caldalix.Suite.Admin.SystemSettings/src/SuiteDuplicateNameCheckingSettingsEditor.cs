/*
 * Edits the duplicate-name settings for people and for entities. Each group has an exact-match
 * radio and a partial-match radio, with a link label whose linked phrase gives the character
 * count. SetData must run before Bind, since Bind reads the stored settings object. The radio
 * handlers and the count setters write changes straight back into that same object.
 */
using NullableTypes;
using System;
using System.Windows.Forms;

namespace Caldalix.Suite.Admin.SystemSettings {
	public partial class SuiteDuplicateNameCheckingSettingsEditor : AdminEditor {
		/// <summary>
		/// {0} receives the phrase built by RefreshTextAndLinkArea, and only that phrase is
		/// clickable.
		/// </summary>
		const string textFormatEntity = "Look for a match in sequential order on {0} of Legal Name (punctuation is ignored)";
		const string textFormatPeople = "Look for an exact match on Last Name and {0} of First Name";

		private SuiteDuplicateNameCheckingSettings data;

		/// <summary>
		/// The setter rejects values below 1 before storing anything, so a failed set leaves the
		/// count and the link text unchanged.
		/// </summary>
		protected NullableInt32 EntityPartialCharacters {
			get {
				return data.EntityDuplicateCheckLegalNameChars;
			}
			set {
				Exceptions.ThrowIfOutOfRange(value.Value, 1, int.MaxValue);
				data.EntityDuplicateCheckLegalNameChars = value;
				RefreshTextAndLinkArea(entityPartialLink, textFormatEntity, data.EntityDuplicateCheckLegalNameChars.Value);
			}
		}

		/// <summary>
		/// Same as EntityPartialCharacters, except that 0 is allowed and shows as "no characters".
		/// </summary>
		protected NullableInt32 PeoplePartialCharacters {
			get {
				return data.PeopleDuplicateCheckFirstLastNameChars;
			}
			set {
				Exceptions.ThrowIfOutOfRange(value.Value, 0, int.MaxValue);
				data.PeopleDuplicateCheckFirstLastNameChars = value;
				RefreshTextAndLinkArea(peoplePartialLink, textFormatPeople, data.PeopleDuplicateCheckFirstLastNameChars.Value);
			}
		}

		public SuiteDuplicateNameCheckingSettingsEditor() {
			InitializeComponent();

			mainCaption = "Duplicate Name Checking";
		}

		/// <summary>
		/// Each try block assigns the stored count back through its setter only to rebuild the link
		/// text. An out-of-range stored value stays as it is, and the link keeps its previous text.
		/// </summary>
		protected override void Bind() {
			peopleExactRadio.Checked = data.PeopleDuplicateCheckExactMatch.Value;
			peoplePartialRadio.Checked = !data.PeopleDuplicateCheckExactMatch.Value;
			try {
				PeoplePartialCharacters = data.PeopleDuplicateCheckFirstLastNameChars.Value;
			} catch (ArgumentOutOfRangeException) { /* default to current value */}
			entityExactRadio.Checked = data.EntityDuplicateCheckExactMatch.Value;
			entityPartialRadio.Checked = !data.EntityDuplicateCheckExactMatch.Value;
			try {
				EntityPartialCharacters = data.EntityDuplicateCheckLegalNameChars.Value;
			} catch (ArgumentOutOfRangeException) { /* default to current value */}

			base.Bind();
		}

		/// <summary>
		/// Callers apply value only when this returns true, which happens when the user confirms
		/// with OK.
		/// </summary>
		private static bool PromptForPartialMatching(ref int value) {
			DialogResult dr = Caldalix.UI.InputBox.
							 PromptForZeroOrGreaterInt32("Adjust Partial Matching",
															 "Characters:", ref value);
			return dr == DialogResult.OK;
		}

		/// <summary>
		/// For example, 0 gives "no characters", 1 gives "the first character", and 2500 gives "the
		/// first 2,500 characters" where commas group digits. LinkArea then spans just that phrase
		/// within the formatted text.
		/// </summary>
		private static void RefreshTextAndLinkArea(Caldalix.UI.ZenvitiaLinkLabel control, string textFormat, int value) {
			string linkTextFormat = "";
			if (value == 0) {
				linkTextFormat = "no characters";
			} else {
				linkTextFormat = "the first ";
				if (value != 1) {
					linkTextFormat += value.ToString("#,###") + " ";
				}
				linkTextFormat += "character";
				if (value != 1) {
					linkTextFormat += "s";
				}
			}
			control.Text = string.Format(textFormat, linkTextFormat);
			control.LinkArea = new LinkArea(control.Text.IndexOf(linkTextFormat), linkTextFormat.Length);
		}

		protected override void SetData(object data) {
			this.data = (SuiteDuplicateNameCheckingSettings)data;

			base.SetData(data);
		}

		private void peopleExactRadio_CheckedChanged(object sender, EventArgs e) {
			data.PeopleDuplicateCheckExactMatch = peopleExactRadio.Checked;
		}

		/// <summary>
		/// LinkClicked also calls this, so using the link always selects partial mode first.
		/// </summary>
		private void peoplePartialLink_Click(object sender, EventArgs e) {
			peoplePartialLink.Focus();
			peoplePartialRadio.Checked = true;
		}

		private void peoplePartialLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
			peoplePartialLink_Click(peoplePartialLink, EventArgs.Empty);
			int newValue = PeoplePartialCharacters.Value;
			if (PromptForPartialMatching(ref newValue)) {
				PeoplePartialCharacters = newValue;
			}
		}

		/// <summary>
		/// A click on the narrow radio moves focus to the link beside it.
		/// </summary>
		private void peoplePartialRadio_MouseClick(object sender, EventArgs e) {
			peoplePartialLink.Select();
		}

		private void entityExactRadio_CheckedChanged(object sender, EventArgs e) {
			data.EntityDuplicateCheckExactMatch = entityExactRadio.Checked;
		}

		private void entityPartialLink_Click(object sender, EventArgs e) {
			entityPartialLink.Focus();
			entityPartialRadio.Checked = true;
		}

		/// <summary>
		/// The prompt accepts 0, but the entity setter requires at least 1, so an entry of 0 is
		/// discarded and the current count is kept.
		/// </summary>
		private void entityPartialLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
			entityPartialLink_Click(entityPartialLink, EventArgs.Empty);
			int newValue = EntityPartialCharacters.Value;
			if (PromptForPartialMatching(ref newValue)) {
				try {
					EntityPartialCharacters = newValue;
				} catch (ArgumentOutOfRangeException) { /* keep current value */}
			}
		}

		private void entityPartialRadio_MouseClick(object sender, EventArgs e) {
			entityPartialLink.Select();
		}
	}
}
