/*
 * Shows a list of distinguished-name strings in a one-column grid and lets the user pick one with
 * the Select button or a row double-click. Setting Data rebuilds the grid rows; picking a row
 * stores its text in SelectedUserName and, if the control sits on a form, sets that form's result
 * to OK and closes it.
 */
using System;
using System.Windows.Forms;
using Caldalix.Suite.Admin;
using NullableTypes;
using Caldalix.Suite.Data;

namespace Caldalix.Suite.Admin.Account
{
	public partial class LDAPUserListBrowser : AdminPage
	{
        private IExtBindingList data;
        private NullableTypes.NullableString selectedUserName;
        private User user;
		public LDAPUserListBrowser()
		{
			InitializeComponent();

            // Columns come only from the designer's DisName column; rows are added by hand in the
            // Data setter.
            this.ListView.AutoGenerateColumns = false;
        }

        public IExtBindingList Data
        {
            get { return data; }
            set
            {
                data = value;

                ListView.Rows.Clear();
                // Each item is cast to String, so items of another type throw, as does assigning
                // null.
                foreach(String userName in value)
                    ListView.Rows.Add(userName);
            }
        }

        /// <summary>
        /// return the selected user name
        /// </summary>
        public NullableString SelectedUserName
        {
            get
            {
                return this.selectedUserName;
            }
        }

        public User User
        {
            get
            {
                return user;
            }
            set
            {
                user = value;
            }
        }

        private void SelectButton_Click(object sender, EventArgs e)
        {
            if (this.ListView.SelectedRows == null || this.ListView.SelectedRows.Count == 0)
            {
                MessageBox.Show("Please select a distinguished name.");
                return;
            }

            SelectPerson();
        }

        private void ListView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (this.ListView.SelectedRows.Count == 0)
                return;

            SelectPerson();
        }

        private void SelectPerson()
        {
            if (this.data == null)
                return;

            // Both callers check that a row is selected first; the column name must match the
            // designer's DisName.
            object selectedValue = this.ListView.SelectedRows[0].Cells["DisName"].Value;
            if (selectedValue == null)
                return;
            String selectedUser = selectedValue.ToString();
            selectedUserName = (NullableString)selectedUser;
            // Without a hosting form, only SelectedUserName changes.
            Form frm = this.FindForm();
            if (frm != null)
            {
                frm.DialogResult = DialogResult.OK;
                frm.Close();
            }
        }
    }
}
