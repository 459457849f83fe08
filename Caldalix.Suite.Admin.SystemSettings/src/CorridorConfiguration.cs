/*
 * Lets an administrator send the company name, admin e-mail address and tax ID to a server command
 * that connects the company to Corridor, then shows and prints the login details the server
 * returns. The caller sets MyCompanyName, EmailAddress and TaxID before showing the form; their
 * setters fill the read-only boxes on the Activate tab. A Connect click sends those values, reads
 * the reply tags into the Results labels and switches tabs. The print preview and the closing
 * handler both read from those labels.
 */
using System;
using System.Collections.Generic;

using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;

using Caldalix.UI;
using Caldalix.Suite;
using Caldalix.Suite.Net;

namespace Caldalix.Suite.Admin.SystemSettings
{
    public partial class CorridorConfiguration : Caldalix.UI.ZenvitiaForm
    {
        /// <summary>
        /// These back the public properties and are sent as the command parameters when Connect is
        /// clicked.
        /// </summary>
        private string companyName;
        private string emailAddress;
        private string taxID;
        private string corridorWebsiteURL;
        private bool activated;

        public CorridorConfiguration()
        {
            InitializeComponent();
        }

        private void connectButton_Click( Object sender, EventArgs e )
        {
            // The server reads the values by these keys: p2 is the company name, p0 the e-mail
            // address and p1 the tax ID.
            IDictionary<string, string> param = new Dictionary<string, string>();
            param.Add( "activate", "corridor_corporation" );
            param.Add( "p2", companyName );
            param.Add( "p0", emailAddress );
            param.Add( "p1", taxID );

            Caldalix.XmlTraverser traverser = ServerLogicExecutor.ExecCommand( "com.norlania.servlets.InvoiceServlet",
                                                        "activateeinvoicing", param );

            // Reset before each attempt so that only a SUCCESS reply sets it to true. A reply that
            // is neither FAILURE nor SUCCESS still fills the labels and switches tabs, but leaves
            // this false.
            CompanyActivated = false;
            string activated = traverser.GetSimpleStringValue( "ACTIVATED" );
            if( activated.ToUpper().Equals( "FAILURE" ) )
            {
                string error = traverser.GetSimpleStringValue( "ACTIVATIONERROR" );
                MessageBox.Show( "There was a problem connecting to the Corridor service.\n" + error, "Corridor Test Connection",
                                 MessageBoxButtons.OK, MessageBoxIcon.Hand );
                // Returning here keeps the Activate tab and the Connect button in place, so the
                // user can try again.
                return;
            }
            else if( activated.ToUpper().Equals( "SUCCESS" ) )
            {
                string success = traverser.GetSimpleStringValue( "ACTIVATIONSUCCESS" );
                CompanyActivated = true;
            }

            // These labels are the only copy of the returned login details; printing and the
            // closing handler read them back from here.
            companyNameLogin.Text = traverser.GetSimpleStringValue( "ENAME" );
            webLogin.Text = traverser.GetSimpleStringValue( "MISC" );
            userNameLogin.Text = traverser.GetSimpleStringValue( "UNAME" );
            passwordLogin.Text = traverser.GetSimpleStringValue( "TEMPID" );

            // Hiding Connect blocks a second request. Giving Close the OK result means a caller
            // using ShowDialog sees OK only after a reply that was not FAILURE.
            connectButton.Visible = false;
            topLabel.Visible = false;
            corridorTab.SelectedIndex = 1;
            closeButton.DialogResult = DialogResult.OK;
            return;
        }

        private void printButton_Click( object sender, EventArgs e )
        {
            try
            {
                // The finally block puts the cursor back even if building the preview throws.
                Cursor = Cursors.WaitCursor;
                printPreview.ShowDialog();
            }
            catch( Exception ex )
            {
                MessageBox.Show( this, ex.Message );
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        public bool CompanyActivated
        {
            get
            {
                return activated;
            }
            set
            {
                activated = value;
            }
        }

        /// <summary>
        /// Each setter also writes the value into its read-only text box, so these setters are the
        /// only way the Activate page gets its content.
        /// </summary>
        public string MyCompanyName
        {
            get
            {
                return companyName;
            }
            set
            {
                companyName = value;
                companyNameText.Text = value;
            }
        }

        public string EmailAddress
        {
            get
            {
                return emailAddress;
            }
            set
            {
                emailAddress = value;
                adminEmailText.Text = value;
            }
        }

        public string TaxID
        {
            get
            {
                return taxID;
            }
            set
            {
                taxID = value;
                taxIDText.Text = value;
            }
        }

        /// <summary>
        /// This has no setter; it is filled only when the form closes.
        /// </summary>
        public string CorridorWebsiteURL
        {
            get
            {
                return corridorWebsiteURL;
            }
        }

        private void printDoc_PrintPage( object sender, PrintPageEventArgs e )
        {
            try
            {
                int left = 40;
                int top = 40;
                int y;

                Font fB = new Font( infoBox.Font.FontFamily, infoBox.Font.Size, FontStyle.Bold );
                Font fU = new Font( infoBox.Font.FontFamily, infoBox.Font.Size + 2, FontStyle.Bold | FontStyle.Italic );
                Font fUn = new Font( infoBox.Font.FontFamily, infoBox.Font.Size + 2, FontStyle.Bold | FontStyle.Underline );
                Font fN = new Font( infoBox.Font.FontFamily, infoBox.Font.Size + 1 );

                List<string> output = new List<string>();
                output.Add( "Galsator Suite Manager Corridor® Configuration" );
                output.Add( "" );
                output.Add( "Your company has been successfully added to the Corridor® service." );
                output.Add( infoBox.Text );
                output.Add( "Company Name:           " + companyNameLogin.Text );
                output.Add( "Corridor web address:  " + webLogin.Text );
                output.Add( "User Name:                   " + userNameLogin.Text );
                output.Add( "Password:                      " + passwordLogin.Text );
                output.Add( "" );
                output.Add( "__________________________________________________________________" );

                for( int counter = 0; counter <= output.Count - 1; counter++ )
                {
                    y = top + ( 30 * counter );
                    if( counter == 0 )
                    {
                        e.Graphics.DrawString( output[ counter ], fUn, Brushes.Black, new PointF( left, y ) );
                    }
                    else if( counter == 2 )
                    {
                        e.Graphics.DrawString( output[ counter ], fU, Brushes.Black, new PointF( left, y ) );
                    }
                    else if( counter == 3 )
                    {
                        e.Graphics.DrawString( output[ counter ], fB, Brushes.Black, new PointF( left, y ) );
                    }
                    else
                    {
                        e.Graphics.DrawString( output[ counter ], fN, Brushes.Black, new PointF( left, y ) );
                    }
                }
            }
            catch( Exception exc )
            {
                // Errors are shown here instead of escaping the print event.
                MessageBox.Show( exc.ToString() );
            }
        }

        private void closeButton_Click( object sender, EventArgs e )
        {
            // Close raises FormClosing, which stores the web address.
            Close();
            return;
        }

        // Saves the web address as the value for property CorridorWebsiteURL
        private void CorridorConfiguration_FormClosing( object sender, FormClosingEventArgs e )
        {
            // This runs on every close, including the title-bar button and a failed activation, so
            // the URL is whatever the label holds at that moment.
            corridorWebsiteURL = webLogin.Text;
            return;
        }
    }
}
