/*
 * Lets an administrator edit the custom word list of a SuiteDictionarySettings object, shown in a
 * sorted list box. Bind points a BindingSource at the object's CustomWords list. The add, edit,
 * delete and clear handlers change that ArrayList directly and then call ResetBindings so the list
 * box redraws. ResetBindings raises ListChanged, which is passed on as OnDictionaryChanged, and
 * entering the control raises OnEnterDictionary. DisableDictionarySettings and
 * EnableDictionarySettings switch between the editor and an error panel, and enabling binds the
 * data again.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Caldalix.UI;
using Caldalix.Suite.Data;
using NullableTypes;
using System.Text.RegularExpressions;


namespace Caldalix.Suite.Admin.SystemSettings
{
	public class SuiteDictionarySettingsDocklet : Caldalix.Suite.Admin.AdminEditor
	{
		private System.ComponentModel.IContainer components;
		private Caldalix.UI.ZenvitiaToolTip toolTip;
		private Caldalix.UI.ZenvitiaPanel wordsDetailPanel;
		private Caldalix.UI.ZenvitiaPanel wordsHeaderPanel;
		private Caldalix.UI.ZenvitiaLabel zenvitiaLabel2;
		private Caldalix.UI.ZenvitiaButton editWord;
		private Caldalix.UI.ZenvitiaButton deleteWord;
		private Caldalix.UI.ZenvitiaButton addWord;
		private Caldalix.UI.ZenvitiaButton clearList;
		private Caldalix.UI.ZenvitiaPanel zenvitiaPanel1;
		private Caldalix.UI.ZenvitiaTextBox addWordText;
		private System.Windows.Forms.BindingSource wordListBindSource;
		private Caldalix.UI.ZenvitiaPanel zenvitiaPanel2;
		private Caldalix.UI.ZenvitiaListBox wordsList;
		private Caldalix.UI.ZenvitiaLabel zenvitiaLabel1;
		private Caldalix.UI.ZenvitiaPanel dictionaryError;
		private Caldalix.UI.ZenvitiaLabel zenvitiaLabel3;
		#region Constructors

	

		public SuiteDictionarySettingsDocklet()
		{
			InitializeComponent();
			this.mainCaption = "Custom Words Dictionary";
		}
		#endregion

		#region Events
		/// <summary>
		/// Subscribers are kept in the control's Events list under these key objects, not in
		/// delegate fields.
		/// </summary>
		private object onDictionaryChanged = new object();
		public event EventHandler OnDictionaryChanged
		{
			add    {this.Events.AddHandler(onDictionaryChanged, value);}
			remove {this.Events.RemoveHandler(onDictionaryChanged, value);}
		}
		private object onEnterDictionary = new object();
		public event EventHandler OnEnterDictionary
		{
			add    {this.Events.AddHandler(onEnterDictionary, value);}
			remove {this.Events.RemoveHandler(onEnterDictionary, value);}
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// Data must be a SuiteDictionarySettings, or the cast throws. Every handler below casts
		/// DataSource back to ArrayList, so CustomWords must be an ArrayList. An empty
		/// DisplayMember makes each item show as its ToString text.
		/// </summary>
		protected override void Bind()
		{
			SuiteDictionarySettings dictionary = (SuiteDictionarySettings)this.Data;
			wordsList.DisplayMember = "";
			wordListBindSource.DataSource = dictionary.CustomWords;
		}

		/// <summary>
		/// Bindings are reset after each word is added, so a word repeated in one entry counts as a
		/// duplicate. For example, "cat cat" adds one "cat" and then reports "'cat' already
		/// exist(s)".
		/// </summary>
		private void addWord_Click(object sender, EventArgs e)
		{
			string textDuplicate = "";

			if (addWordText.Text.Trim().Length == 0)
				return;
			
			string textEntered = addWordText.Text.Trim();
			string[] words = textEntered.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			foreach (string w in words)
			{
				// FindStringExact ignores case, so "Cat" is treated as a duplicate of "cat".
				if (wordsList.FindStringExact(w) == -1) //does NOT exist yet
				{
                    ((ArrayList)wordListBindSource.DataSource).Add(w);
					wordListBindSource.ResetBindings(false);
				}
				else
					textDuplicate = textDuplicate + " " + w;
			}
			if (textDuplicate.Length > 0)
			{
				textDuplicate = textDuplicate.Trim();
				System.Windows.Forms.MessageBox.Show("'" + textDuplicate + "' already exist(s) in the dictionary.");
			}

            // The text was non-empty after trimming, so words holds at least one entry. The last
            // word typed is selected whether it was new or a duplicate.
            string lastWord = words[words.Length - 1];
            if (wordsList.Items.IndexOf(lastWord) >= 0)
            {
                wordsList.SelectedIndex = wordsList.Items.IndexOf(lastWord);

            }
            addWordText.Text = "";
		}

		/// <summary>
		/// Also runs from the list box's DeleteItem event. Remove takes out the first entry equal
		/// to the selected word.
		/// </summary>
		void deleteWord_Click(object sender, System.EventArgs e)
		{
			//no items in the list/or not selected
			if (wordsList.Items.Count == 0 || wordsList.SelectedIndex < 0)
				return;

			DialogResult result = MessageBox.Show(
				"Are you sure you wish to delete '" + wordsList.SelectedItem.ToString() + "'?",
				"Confirm",
				MessageBoxButtons.YesNo,
				MessageBoxIcon.Question);

			if (result == DialogResult.Yes)
			{
				((ArrayList)wordListBindSource.DataSource).Remove(wordsList.SelectedItem);
				wordListBindSource.ResetBindings(false);
			}
		}

		void clearList_Click(object sender, EventArgs e)
		{
			//no items in the list
			if (wordsList.Items.Count == 0)
				return;

			DialogResult result = MessageBox.Show(
				"Are you sure you wish to clear the entire list?",
				"Confirm",
				MessageBoxButtons.YesNo,
				MessageBoxIcon.Question);

			if (result == DialogResult.Yes)
			{
				((ArrayList)wordListBindSource.DataSource).Clear();
				wordListBindSource.ResetBindings(false);
			}
		}


		/// <summary>
		/// Each listed punctuation character is swallowed by setting Handled. Letters, digits and
		/// spaces reach the text box, and spaces are what separate several words.
		/// </summary>
		private void addWordText_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			const char ENTER = '\r';

			switch (e.KeyChar)
			{
				case '!':
				case '"':
				case '#':
				case '$':
				case '%':
				case '&':
				case '\'':
				case '(':
				case ')':
				case '*':
				case '+':
				case ',':
				case '-':
				case '.':
				case '/':
				case ':':
				case ';':
				case '<':
				case '=':
				case '>':
				case '?':
				case '@':
				case '[':
				case '\\':
				case ']':
				case '^':
				case '_':
				case '`':
				case '{':
				case '|':
				case '}':
				case '~':
					e.Handled = true;
					break;

				case '0':
				case '1':
				case '2':
				case '3':
				case '4':
				case '5':
				case '6':
				case '7':
				case '8':
				case '9':
					//do nothing
					break;
			}

			//fire the add work button on an enter key
			if (e.KeyChar == ENTER)
				addWord_Click(sender,new EventArgs());
		}

		/// <summary>
		/// Validation callback passed to InputBox.Prompt. The assignment inside the if sets
		/// e.Cancel and tests it in one step. Any character outside ASCII letters and digits,
		/// including a space, cancels the edit.
		/// </summary>
		private void ParseWord(object sender, Caldalix.UI.PropertyChangingEventArgs e)
		{
			Regex RemoveCharacters = new Regex("[^a-zA-Z0-9]");
			string value = e.Value.ToString();
			string oldWord = (string)wordsList.SelectedItem;

			// cancel the edit if any character items or blanks exist
			if (e.Cancel = RemoveCharacters.IsMatch(value))
            {
				e.Message = "Please enter a valid word";
                return;
            }
           
			//cancel the edit if the word already exists
			if (oldWord != value && wordsList.FindStringExact(value) >= 0)
			{
				e.Cancel = true;
				e.Message = "This word already exists in the list.";
			}

		}

		/// <summary>
		/// An empty result passes ParseWord, because the regex finds nothing to match, and it is
		/// ignored here. The edit removes the old word and appends the new one. Sorted then places
		/// it, so it is looked up again to be selected.
		/// </summary>
		private void PromptForNewWord()
		{
			string newValue = (string)wordsList.SelectedItem;
			if (InputBox.Prompt("Change Selected Word", "Enter new word:", ref newValue, ParseWord) == DialogResult.OK)
			{
				//changed the value
				if (newValue.Length > 0 && newValue != (string)wordsList.SelectedItem)
				{
					((ArrayList)wordListBindSource.DataSource).Remove(wordsList.SelectedItem);
					((ArrayList)wordListBindSource.DataSource).Add(newValue);
					wordListBindSource.ResetBindings(false);
					//select the new value
                    if (wordsList.Items.IndexOf(newValue) >= 0)
                    {
                        wordsList.SelectedIndex = wordsList.Items.IndexOf(newValue);

                    }
				}
			}
		}

		private void editWord_Click(object sender, EventArgs e)
		{
			//no items in the list/or not selected
			if (wordsList.Items.Count == 0 || wordsList.SelectedIndex < 0)
				return;
			//prompt to change the value
			PromptForNewWord();

		}

		/// <summary>
		/// Handlers receive null as the EventArgs argument.
		/// </summary>
		void wordListBindSource_ListChanged(object sender, ListChangedEventArgs e)
		{
			if (this.Events[onDictionaryChanged] != null)
			{
				EventHandler evt = (EventHandler)this.Events[onDictionaryChanged];
				evt(this, null);
			}
		}

		public void DisableDictionarySettings()
		{
			this.MainPanel.Enabled = false;
			dictionaryError.Visible = true;
		}

		/// <summary>
		/// Binding again before the reset picks up a replaced Data object or CustomWords list.
		/// </summary>
		public void EnableDictionarySettings()
		{
			dictionaryError.Visible = false;
			this.MainPanel.Enabled = true;
			Bind();
			wordListBindSource.ResetBindings(false);
		}

		//when clicking on the dictionary tab, reload the data in case it changed
		//when changing the dataroot without invoking Enter key
		private void SuiteDictionarySettingsDocklet_Enter(object sender, System.EventArgs e)
		{
			if (this.Events[onEnterDictionary] != null)
			{
				EventHandler evt = (EventHandler)this.Events[onEnterDictionary];
				evt(this, null);
			}
		}
		#endregion

		#region Disposal
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Component Designer generated code
		/// <summary>
		/// The list box is bound to wordListBindSource and sorted. Its DeleteItem and EditItem
		/// events reuse the button handlers, and dictionaryError starts hidden on top of the list.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.toolTip = new Caldalix.UI.ZenvitiaToolTip(this.components);
            this.wordsHeaderPanel = new Caldalix.UI.ZenvitiaPanel();
            this.zenvitiaLabel2 = new Caldalix.UI.ZenvitiaLabel();
            this.wordsDetailPanel = new Caldalix.UI.ZenvitiaPanel();
            this.zenvitiaPanel2 = new Caldalix.UI.ZenvitiaPanel();
            this.dictionaryError = new Caldalix.UI.ZenvitiaPanel();
            this.zenvitiaLabel3 = new Caldalix.UI.ZenvitiaLabel();
            this.wordsList = new Caldalix.UI.ZenvitiaListBox();
            this.wordListBindSource = new System.Windows.Forms.BindingSource(this.components);
            this.zenvitiaPanel1 = new Caldalix.UI.ZenvitiaPanel();
            this.zenvitiaLabel1 = new Caldalix.UI.ZenvitiaLabel();
            this.addWordText = new Caldalix.UI.ZenvitiaTextBox();
            this.addWord = new Caldalix.UI.ZenvitiaButton();
            this.deleteWord = new Caldalix.UI.ZenvitiaButton();
            this.editWord = new Caldalix.UI.ZenvitiaButton();
            this.clearList = new Caldalix.UI.ZenvitiaButton();
            this.ButtonPanel.SuspendLayout();
            this.ClientPanel.SuspendLayout();
            this.messagePanel.SuspendLayout();
            this.ContentPanel.SuspendLayout();
            this.MainPanel.SuspendLayout();
            this.TopPanel.SuspendLayout();
            this.wordsHeaderPanel.SuspendLayout();
            this.wordsDetailPanel.SuspendLayout();
            this.zenvitiaPanel2.SuspendLayout();
            this.dictionaryError.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.wordListBindSource)).BeginInit();
            this.zenvitiaPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ButtonPanel
            // 
            this.ButtonPanel.Controls.Add(this.clearList);
            this.ButtonPanel.Controls.Add(this.editWord);
            this.ButtonPanel.Controls.Add(this.deleteWord);
            this.ButtonPanel.Location = new System.Drawing.Point(389, 4);
            this.ButtonPanel.Size = new System.Drawing.Size(89, 362);
            this.ButtonPanel.Controls.SetChildIndex(this.deleteWord, 0);
            this.ButtonPanel.Controls.SetChildIndex(this.editWord, 0);
            this.ButtonPanel.Controls.SetChildIndex(this.SaveButton, 0);
            this.ButtonPanel.Controls.SetChildIndex(this.SummaryButton, 0);
            this.ButtonPanel.Controls.SetChildIndex(this.clearList, 0);
            // 
            // ClientPanel
            // 
            this.ClientPanel.Controls.Add(this.wordsDetailPanel);
            this.ClientPanel.Controls.Add(this.wordsHeaderPanel);
            this.ClientPanel.Size = new System.Drawing.Size(389, 330);
            // 
            // messagePanel
            // 
            this.messagePanel.Size = new System.Drawing.Size(389, 32);
            // 
            // messageLabel
            // 
            this.messageLabel.Size = new System.Drawing.Size(389, 24);
            // 
            // ContentPanel
            // 
            this.ContentPanel.Size = new System.Drawing.Size(478, 366);
            // 
            // NoDataLabel
            // 
            this.NoDataLabel.Size = new System.Drawing.Size(478, 40);
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Size = new System.Drawing.Size(478, 8);
            // 
            // MainPanel
            // 
            this.MainPanel.Size = new System.Drawing.Size(478, 430);
            // 
            // TopPanel
            // 
            this.TopPanel.Size = new System.Drawing.Size(478, 24);
            // 
            // HeaderLabel
            // 
            this.HeaderLabel.Size = new System.Drawing.Size(470, 16);
            // 
            // wordsHeaderPanel
            // 
            this.wordsHeaderPanel.Controls.Add(this.zenvitiaLabel2);
            this.wordsHeaderPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.wordsHeaderPanel.Location = new System.Drawing.Point(0, 0);
            this.wordsHeaderPanel.Name = "wordsHeaderPanel";
            this.wordsHeaderPanel.Size = new System.Drawing.Size(389, 16);
            this.wordsHeaderPanel.TabIndex = 1;
            // 
            // zenvitiaLabel2
            // 
            this.zenvitiaLabel2.AutoSize = true;
            this.zenvitiaLabel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zenvitiaLabel2.Location = new System.Drawing.Point(0, 0);
            this.zenvitiaLabel2.Name = "zenvitiaLabel2";
            this.zenvitiaLabel2.Size = new System.Drawing.Size(197, 13);
            this.zenvitiaLabel2.TabIndex = 4;
            this.zenvitiaLabel2.Text = "Custom Words in Spell Check Dictionary";
            // 
            // wordsDetailPanel
            // 
            this.wordsDetailPanel.Controls.Add(this.zenvitiaPanel2);
            this.wordsDetailPanel.Controls.Add(this.zenvitiaPanel1);
            this.wordsDetailPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wordsDetailPanel.Location = new System.Drawing.Point(0, 16);
            this.wordsDetailPanel.Name = "wordsDetailPanel";
            this.wordsDetailPanel.Size = new System.Drawing.Size(389, 314);
            this.wordsDetailPanel.TabIndex = 2;
            // 
            // zenvitiaPanel2
            // 
            this.zenvitiaPanel2.Controls.Add(this.dictionaryError);
            this.zenvitiaPanel2.Controls.Add(this.wordsList);
            this.zenvitiaPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zenvitiaPanel2.Location = new System.Drawing.Point(0, 0);
            this.zenvitiaPanel2.Name = "zenvitiaPanel2";
            this.zenvitiaPanel2.Size = new System.Drawing.Size(389, 262);
            this.zenvitiaPanel2.TabIndex = 3;
            // 
            // dictionaryError
            // 
            this.dictionaryError.BackgroundStyle = Caldalix.UI.ZenvitiaControlBackgroundStyle.White;
            this.dictionaryError.Controls.Add(this.zenvitiaLabel3);
            this.dictionaryError.Location = new System.Drawing.Point(30, 70);
            this.dictionaryError.Name = "dictionaryError";
            this.dictionaryError.Size = new System.Drawing.Size(330, 100);
            this.dictionaryError.TabIndex = 3;
            this.dictionaryError.Visible = false;
            // 
            // zenvitiaLabel3
            // 
            this.zenvitiaLabel3.AutoSize = true;
            this.zenvitiaLabel3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.zenvitiaLabel3.Location = new System.Drawing.Point(63, 43);
            this.zenvitiaLabel3.Name = "zenvitiaLabel3";
            this.zenvitiaLabel3.Size = new System.Drawing.Size(192, 13);
            this.zenvitiaLabel3.TabIndex = 0;
            this.zenvitiaLabel3.Text = "Please verify your dataroot path!";
            // 
            // wordsList
            // 
            this.wordsList.AddNewItemEnabled = false;
            this.wordsList.AddNewItemVisible = false;
            this.wordsList.DataSource = this.wordListBindSource;
            this.wordsList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wordsList.FormattingEnabled = true;
            this.wordsList.Location = new System.Drawing.Point(0, 0);
            this.wordsList.Name = "wordsList";
            this.wordsList.RefreshListVisible = false;
            this.wordsList.Size = new System.Drawing.Size(389, 262);
            this.wordsList.Sorted = true;
            this.wordsList.TabIndex = 2;
            this.wordsList.DeleteItem += new System.EventHandler(this.deleteWord_Click);
            this.wordsList.EditItem += new System.EventHandler(this.editWord_Click);
            // 
            // wordListBindSource
            // 
            this.wordListBindSource.ListChanged += new System.ComponentModel.ListChangedEventHandler(this.wordListBindSource_ListChanged);
            // 
            // zenvitiaPanel1
            // 
            this.zenvitiaPanel1.Controls.Add(this.zenvitiaLabel1);
            this.zenvitiaPanel1.Controls.Add(this.addWordText);
            this.zenvitiaPanel1.Controls.Add(this.addWord);
            this.zenvitiaPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.zenvitiaPanel1.Location = new System.Drawing.Point(0, 262);
            this.zenvitiaPanel1.Name = "zenvitiaPanel1";
            this.zenvitiaPanel1.Size = new System.Drawing.Size(389, 52);
            this.zenvitiaPanel1.TabIndex = 2;
            // 
            // zenvitiaLabel1
            // 
            this.zenvitiaLabel1.AutoSize = true;
            this.zenvitiaLabel1.Location = new System.Drawing.Point(5, 34);
            this.zenvitiaLabel1.Name = "zenvitiaLabel1";
            this.zenvitiaLabel1.Size = new System.Drawing.Size(344, 13);
            this.zenvitiaLabel1.TabIndex = 3;
            this.zenvitiaLabel1.Text = "You can add multiple words separated by a space. e.g. \"one two three\"";
            // 
            // addWordText
            // 
            this.addWordText.Location = new System.Drawing.Point(4, 10);
            this.addWordText.Name = "addWordText";
            this.addWordText.Size = new System.Drawing.Size(269, 20);
            this.addWordText.TabIndex = 0;
            this.addWordText.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.addWordText_KeyPress);
            // 
            // addWord
            // 
            this.addWord.Location = new System.Drawing.Point(293, 9);
            this.addWord.Name = "addWord";
            this.addWord.Size = new System.Drawing.Size(86, 23);
            this.addWord.TabIndex = 2;
            this.addWord.Text = "Add Word(s)";
            this.addWord.UseVisualStyleBackColor = true;
            this.addWord.Click += new System.EventHandler(this.addWord_Click);
            // 
            // deleteWord
            // 
            this.deleteWord.Location = new System.Drawing.Point(8, 105);
            this.deleteWord.Name = "deleteWord";
            this.deleteWord.Size = new System.Drawing.Size(75, 23);
            this.deleteWord.TabIndex = 3;
            this.deleteWord.Text = "Delete Word";
            this.deleteWord.UseVisualStyleBackColor = true;
            this.deleteWord.Click += new System.EventHandler(this.deleteWord_Click);
            // 
            // editWord
            // 
            this.editWord.Location = new System.Drawing.Point(8, 71);
            this.editWord.Name = "editWord";
            this.editWord.Size = new System.Drawing.Size(75, 23);
            this.editWord.TabIndex = 4;
            this.editWord.Text = "Edit Word...";
            this.editWord.UseVisualStyleBackColor = true;
            this.editWord.Click += new System.EventHandler(this.editWord_Click);
            // 
            // clearList
            // 
            this.clearList.Location = new System.Drawing.Point(8, 176);
            this.clearList.Name = "clearList";
            this.clearList.Size = new System.Drawing.Size(75, 23);
            this.clearList.TabIndex = 5;
            this.clearList.Text = "Clear List";
            this.clearList.UseVisualStyleBackColor = true;
            this.clearList.Click += new System.EventHandler(this.clearList_Click);
            // 
            // SuiteDictionarySettingsDocklet
            // 
            this.Name = "SuiteDictionarySettingsDocklet";
            this.Size = new System.Drawing.Size(478, 438);
            this.Enter += new System.EventHandler(this.SuiteDictionarySettingsDocklet_Enter);
            this.ButtonPanel.ResumeLayout(false);
            this.ClientPanel.ResumeLayout(false);
            this.messagePanel.ResumeLayout(false);
            this.ContentPanel.ResumeLayout(false);
            this.MainPanel.ResumeLayout(false);
            this.TopPanel.ResumeLayout(false);
            this.wordsHeaderPanel.ResumeLayout(false);
            this.wordsHeaderPanel.PerformLayout();
            this.wordsDetailPanel.ResumeLayout(false);
            this.zenvitiaPanel2.ResumeLayout(false);
            this.dictionaryError.ResumeLayout(false);
            this.dictionaryError.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.wordListBindSource)).EndInit();
            this.zenvitiaPanel1.ResumeLayout(false);
            this.zenvitiaPanel1.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
