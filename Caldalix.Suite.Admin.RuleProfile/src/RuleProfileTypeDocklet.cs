/*
 * Sets up an include/exclude list browser captioned "Associated Types" whose two lists display
 * each item's Type_cd and call the items "types".
 */
using System.Windows.Forms;
using Caldalix.UI;
using Caldalix.Suite;
using Caldalix.Suite.Data;
using NullableTypes;

namespace Caldalix.Suite.Admin.RuleProfile {
	public class RuleProfileTypeDocklet : AdminIncludeListBrowser {
		public RuleProfileTypeDocklet() {
			InitializeComponent();
			this.mainCaption = "Associated Types";
		}
        private void InitializeComponent()
        {
           
         this.buttonPanel.SuspendLayout();
         this.ContentPanel.SuspendLayout();
         this.MainPanel.SuspendLayout();
         this.TopPanel.SuspendLayout();
         this.SuspendLayout();
       
         this.includeListbox.DisplayMember = "Type_cd";
         this.excludeListbox.DisplayMember = "Type_cd";
         // 
         // RuleProfileTypeDocklet
         // 
         this.ItemNamePlural = "types";
         this.Name = "RuleProfileTypeDocklet";
         this.buttonPanel.ResumeLayout(false);
         this.ContentPanel.ResumeLayout(false);
         this.MainPanel.ResumeLayout(false);
         this.TopPanel.ResumeLayout(false);
         this.ResumeLayout(false);

        }
	}
}
