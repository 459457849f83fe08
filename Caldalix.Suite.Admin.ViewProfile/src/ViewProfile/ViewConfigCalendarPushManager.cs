/*
 * Opens a modal editor where a date column of a view profile is given calendar push default
 * values. Configure checks the module and the column type, loads the fields of the column's tab
 * and the module's calendar fields, and hands them with the column's current default values to a
 * docklet. The docklet raises New, Save and Delete events, which the private handlers answer with
 * database calls. Save and Delete each reload the list from the database afterwards, through
 * GetDefaultValues, which also links every loaded value back to its column.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using Caldalix.Suite.Data;
using Caldalix;
using Caldalix.Suite.Admin;
using Caldalix.UI;

namespace Caldalix.Suite.Admin.ViewProfile
{
   /// <summary>
   /// This class manages the creation of the Calendar Push configuration dialog.
   /// </summary>
   public class ViewConfigCalendarPushManager
   {
      /// <summary>
      /// Set once by the constructor; its ProgramName goes into both field queries as the
      /// application criterion.
      /// </summary>
      Program program;
      /// <summary>
      /// Its Module_id decides whether Configure opens anything and selects the calendar target
      /// fields.
      /// </summary>
      Module module;

      /// <summary>
      /// Creates the calendar push manager
      /// </summary>
      /// <param name="program">The current application</param>
      /// <param name="module">The module being configured</param>
      public ViewConfigCalendarPushManager(Program program, Module module)
      {
         this.module = module;
         this.program = program;
      }

      /// <summary>
      /// Configure the event push window for the event type currently being
      /// edited.
      /// </summary>
      /// <param name="sender">The tool menu strip item calling this method</param>
      /// <param name="e">The event arguments</param>
      public void Configure(object sender, EditEventArgs e)
      {
         // ensure they are calendar push enabled
         if (module.Module_id.Value != 50 && module.Module_id.Value != 1 && module.Module_id.Value != 3)
         {
            // Only module ids 50, 1 and 3 get past this check; any other module sees the message
            // and nothing is loaded.
            ZenvitiaMessageBox.Show("This functionality is only available for the Matter and Entity modules.");
            return;
         }

         // Data of any other type falls through silently, with no message and no dialog.
         if (e.Data is ViewProfileColumn)
         {
            ViewProfileColumn vpc = (ViewProfileColumn)e.Data;

            // The match is exact and case-sensitive, so a column type of "date" would be refused.
            if (vpc.ColumnType != "Date" && vpc.ColumnType != "Date/Time")
            {
               ZenvitiaMessageBox.Show("This functionality is only available to Date Type fields.");
               return;
            }

            DataFactory dbDetailsDefinition = new DataFactory();
            dbDetailsDefinition.CreateDummyItem = false;
            IDictionary<string, string> selectCriteria = new Dictionary<string, string>();
            selectCriteria.Add("tab_id", vpc.Tab_id.Value.ToString());
            selectCriteria.Add("application", program.ProgramName.Value);
            // Loads every column on the same tab as the edited column, keyed by tab id and
            // application.
            IExtBindingList bindingList = dbDetailsDefinition.GetItems(AdminTemplates.GetTabColumnTemplate(),
               selectCriteria, false); //  fields for the tab the VPC is on

            // now get a list of target fields for this module
            DataFactory df = new DataFactory();
            df.CreateDummyItem = false;
            IDictionary<string, string> calendarSelectCriteria = new Dictionary<string, string>();
            calendarSelectCriteria.Add("module_id", module.Module_id.Value.ToString());
            calendarSelectCriteria.Add("application", program.ProgramName.Value);
            // Uses the named query "getcalendartabcolumns" for the module's columns, which appear
            // in the docklet as CalendarFields.
            IExtBindingList calendarFieldList = df.GetItems(AdminTemplates.GetTabColumnTemplate(), "getcalendartabcolumns",
               calendarSelectCriteria, false);

            // create the dialog
            UIObject.GetInstance().BreadCrumbTrail = UIObject.GetInstance().BreadCrumbTrail + " » " + vpc.DefaultCaption.Value;

            DetailsForm vpDetails = new DetailsForm();
            vpDetails.Text = "Calendar Push Editor";
            DefaultValueDocklet docklet = new DefaultValueDocklet();
            docklet.ViewProfileColumn = vpc;
            docklet.DefaultValues = GetDefaultValues(vpc);
            docklet.TabFields = bindingList;
            docklet.CalendarFields = calendarFieldList;
            docklet.New += new EventHandler<NewEventArgs>(NewDefaultValue);
            docklet.Edit += new EventHandler<EditEventArgs>(EditDefaultValue);
            docklet.Delete += new EventHandler<DeleteEventArgs>(DeleteDefaultValue);
            docklet.Save += new EventHandler<SaveEventArgs>(SaveDefaultValue);
            // Every property and handler is set before AddTab and Bind, so the first bind already
            // shows the loaded lists.
            vpDetails.AddTab(docklet);
            docklet.Bind();
            // Blocks until the editor closes; the handlers below run while it is open.
            vpDetails.ShowDialog();
         }
      }

      private IExtBindingList GetDefaultValues(ViewProfileColumn vpc)
      {
          // An unsaved column with a null id is searched as -1, so the filter becomes
          // "viewProfileColumn_id$" + SearchCondition.equals + "$-1".
          int vpcId = vpc.ViewProfileColumn_id.IsNull ? -1 : vpc.ViewProfileColumn_id.Value;
          DataFactory defaultValueFactory = new DataFactory();
          IExtBindingList defaultValues = defaultValueFactory.GetItems(
             AdminTemplates.GetDefaultValueTemplate(), (IDictionary<string, string>)null, "viewProfileColumn_id$" + SearchCondition.equals + "$" + vpcId.ToString(), true);
          foreach (DefaultValue item in defaultValues)
          {
              // Back-links each value to the column object so SaveDefaultValue can reach its id
              // through record.ViewProfileColumn.
              item.ViewProfileColumn = vpc;
          }

          return defaultValues;
      }

      private void SaveDefaultValue(object sender, SaveEventArgs e)
      {
         if (e.Data == null)
            return;

         if (!(e.Data is DefaultValue))
            return;

         DefaultValue record = (DefaultValue)e.Data;

         // A null id or one of zero or below marks a column with no stored row yet, so the column
         // is written before its default value.
         if (record.ViewProfileColumn.ViewProfileColumn_id.IsNull || record.ViewProfileColumn.ViewProfileColumn_id.Value <= 0)
         {
            ViewProfileColumn vpc = record.ViewProfileColumn;
            // Any zero or negative id is cleared to null before the column is passed to
            // UpdateItem.
            vpc.ViewProfileColumn_id = NullableTypes.NullableInt32.Null;
            DataFactory dbViewProfileColumn = new DataFactory();
            dbViewProfileColumn.UpdateItem(AdminTemplates.GetViewProfileColumnTemplate(), vpc, null);
         }

         // Copies the column's current id, including one assigned by this or an earlier column
         // insert; without it the default value would be saved with no parent.
         record.ViewProfileColumn_id = record.ViewProfileColumn.ViewProfileColumn_id;

         DataFactory dbDefaultValue = new DataFactory();
         dbDefaultValue.UpdateItem(AdminTemplates.GetDefaultValueTemplate(), record, null);

         if (sender is DefaultValueDocklet)
         {
             DefaultValueDocklet vc = (DefaultValueDocklet)sender;
             // Reloads from the database rather than adding the record in place, so the list shows
             // ids set by the save.
             vc.DefaultValues = GetDefaultValues(record.ViewProfileColumn);
         }
      }

      private void DeleteDefaultValue(object sender, DeleteEventArgs e)
      {
         if (e.Data == null)
            return;

         if (!(e.Data is DefaultValue))
            return;

         DefaultValue record = (DefaultValue)e.Data;

         // A value with no id has never been saved; there is nothing to delete, so the user is not
         // asked.
         if (record.DefaultValue_id.IsNull)
            return;

         DialogResult result = ZenvitiaMessageBox.ShowDialog(
             "Delete selected item?",
             "Confirmation",
             MessageBoxButtons.YesNo);
         if (result == DialogResult.Yes)
         {
            DataFactory dbDescVPToolPages = new DataFactory();
            // Deletes by the id converted to a string, e.g. id 7 is passed as "7".
            dbDescVPToolPages.DeleteItem(AdminTemplates.GetDefaultValueTemplate(), record.DefaultValue_id.Value.ToString());

            if (sender is DefaultValueDocklet)
            {
               DefaultValueDocklet vc = (DefaultValueDocklet)sender;
                // The list is reloaded only when the user confirms; answering No leaves both the
                // list and the database unchanged.
                vc.DefaultValues = GetDefaultValues(record.ViewProfileColumn);
            }
         }
      }

      private void EditDefaultValue(object sender, EditEventArgs e)
      {
      }

      private void NewDefaultValue(object sender, NewEventArgs e)
      {
         DataFactory df = new DataFactory();
         DefaultValue item = (DefaultValue)df.CreateItem(AdminTemplates.GetDefaultValueTemplate());

         if (sender is DefaultValueDocklet)
         {
            DefaultValueDocklet vc = (DefaultValueDocklet)sender;
            // Links the new value to the docklet's column, whose id may still be null if that
            // column has not been saved yet.
            item.ViewProfileColumn = vc.ViewProfileColumn;
            item.ViewProfileColumn_id = vc.ViewProfileColumn.ViewProfileColumn_id;
         }

         // Returning the item through e.Data is how the docklet receives the new value.
         e.Data = item;
      }
   }
}
