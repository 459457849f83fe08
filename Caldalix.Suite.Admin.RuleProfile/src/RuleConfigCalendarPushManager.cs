/*
 * Opens a modal editor for the default values of one date-type rule profile column and persists
 * the edits the editor raises as events. Configure checks the module and column type, loads tab
 * fields, calendar columns and the existing default values through DataFactory, and hands them to
 * a DefaultValueDocklet inside a DetailsForm. The docklet's New, Save and Delete events come back
 * to the handlers here, which create, update or delete DefaultValue items and then reload the
 * docklet's list from storage. The program and module given to the constructor are shared by every
 * call.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Caldalix;
using Caldalix.Suite.Admin;
using Caldalix.Suite.Data;
using Caldalix.UI;
using NullableTypes;

namespace Caldalix.Suite.Admin.RuleProfile
{
    /// <summary>
    /// Holds no state beyond the program and module, so one instance can serve repeated Configure
    /// calls.
    /// </summary>
    public class RuleConfigCalendarPushManager
    {
        /// <summary>
        /// Supplies the application name sent with both lookup queries.
        /// </summary>
        private Program program;
        /// <summary>
        /// Its Module_id decides whether Configure proceeds and filters the calendar column query.
        /// </summary>
        private Module module;
        
        public RuleConfigCalendarPushManager(Program program, Module module)
        {
            this.module = module;
            this.program = program;
        }

        /// <summary>
        /// Only three module ids pass the first check, and only columns typed "Date" or "Date/Time"
        /// pass the second; each failure shows a message and returns. Event data that is not a
        /// RuleProfileColumn is ignored silently.
        /// </summary>
        public void Configure(object sender, EditEventArgs e)
        {
            if (module.Module_id != 50 && module.Module_id != 1 && module.Module_id != 3)
            {
                ZenvitiaMessageBox.ShowDialog("This functionality is only available for the Matter and Entity modules.");
                return;
            }

            if (e.Data is RuleProfileColumn)
            {
                RuleProfileColumn ruleProfileColumn = (RuleProfileColumn)e.Data;

                if (ruleProfileColumn.ColumnType != "Date" && ruleProfileColumn.ColumnType != "Date/Time")
                {
                    ZenvitiaMessageBox.ShowDialog("This functionality is only available for Date Type fields.");
                    return;
                }

                // Provide the dropdown for the list of tab fields
                DataFactory tabColumnFactory = new DataFactory();
                // Turning off the dummy item keeps the lists to real rows only.
                tabColumnFactory.CreateDummyItem = false;

                Dictionary<string, string> tabColumnContext = new Dictionary<string, string>();
                tabColumnContext.Add("tab_id", ruleProfileColumn.Tab_id.Value.ToString());
                tabColumnContext.Add("application", program.ProgramName.Value);
                tabColumnContext.Add("ignoreTypeSpecificUserFields", "true");
                IExtBindingList tabFields = tabColumnFactory.GetItems(AdminTemplates.GetTabColumnTemplate(), tabColumnContext, false);

                DataFactory calendarFactory = new DataFactory();
                calendarFactory.CreateDummyItem = false;

                Dictionary<string, string> calendarContext = new Dictionary<string, string>();
                calendarContext.Add("module_id", module.Module_id.Value.ToString());
                calendarContext.Add("application", program.ProgramName.Value);

                // Uses the same tab column template as the tab field list, with the named query
                // "getcalendartabcolumns" selecting calendar columns for this module.
                IExtBindingList calendars = calendarFactory.GetItems(AdminTemplates.GetTabColumnTemplate(), "getcalendartabcolumns", calendarContext, false);

                // The caption is appended only when the trail does not already contain it, so
                // reopening the same column does not repeat it.
                if (!UIObject.GetInstance().BreadCrumbTrail.Contains(ruleProfileColumn.DefaultCaption.Value))
                {
                    UIObject.GetInstance().BreadCrumbTrail = UIObject.GetInstance().BreadCrumbTrail + " » " + ruleProfileColumn.DefaultCaption.Value;
                }
                DetailsForm detailsForm = new DetailsForm();
                detailsForm.Text = "Calendar Push Editor";
                
                DefaultValueDocklet defaultValueDocklet = new DefaultValueDocklet();
                defaultValueDocklet.RuleProfileColumn = ruleProfileColumn;
                defaultValueDocklet.DefaultValues = GetDefaultValues(ruleProfileColumn);
                defaultValueDocklet.TabFields = tabFields;
                defaultValueDocklet.CalendarFields = calendars;

                // Every change goes through these handlers, which write to storage and refresh the
                // docklet themselves.
                defaultValueDocklet.New += new EventHandler<NewEventArgs>(NewDefaultValue);
                defaultValueDocklet.Edit += new EventHandler<EditEventArgs>(EditDefaultValue);
                defaultValueDocklet.Delete += new EventHandler<DeleteEventArgs>(DeleteDefaultValue);
                defaultValueDocklet.Save += new EventHandler<SaveEventArgs>(SaveDefaultValue);

                detailsForm.AddTab(defaultValueDocklet);
                // Bind runs after all four data properties are assigned and the handlers are
                // attached.
                defaultValueDocklet.Bind();

                detailsForm.ShowDialog();
            }

        }

        /// <summary>
        /// A column without an id is queried with -1, giving a filter such as
        /// "ruleProfileColumn_id$" + SearchCondition.equals + "$-1".
        /// </summary>
        private IExtBindingList GetDefaultValues(RuleProfileColumn rpc)
        {
            int ruleProfileColumn_id = rpc.RuleProfileColumn_id.IsNull ? -1 : rpc.RuleProfileColumn_id.Value;
            DataFactory factory = new DataFactory();

            IExtBindingList defaultValues = factory.GetItems(AdminTemplates.GetDefaultValueTemplate(), null, "ruleProfileColumn_id$"+SearchCondition.equals+"$"+ruleProfileColumn_id, true);
            foreach (DefaultValue dv in defaultValues)
            {
                // Each loaded value is pointed at the caller's column object, so later saves and
                // deletes reuse that instance.
                dv.RuleProfileColumn = rpc;//avoid lazy loading
            }

            return defaultValues;
        }

        private void SaveDefaultValue(object sender, SaveEventArgs e)
        {
            if (e.Data == null)
            {
                return;
            }

            if (e.Data is DefaultValue)
            {
                DefaultValue defaultValue = (DefaultValue)e.Data;

                // A column that is not yet stored (null or non-positive id) is saved first, with
                // HasDefaultValue "T", and whatever id it holds after that update is copied into
                // the default value before the value itself is saved.
                if (defaultValue.RuleProfileColumn.RuleProfileColumn_id.IsNull || defaultValue.RuleProfileColumn.RuleProfileColumn_id.Value <= 0)
                {
                    RuleProfileColumn ruleProfileColumn = defaultValue.RuleProfileColumn;
                    ruleProfileColumn.RuleProfileColumn_id = NullableInt32.Null;
                    ruleProfileColumn.HasDefaultValue = "T";

                    DataFactory ruleProfileColumnFactory = new DataFactory();
                    ruleProfileColumnFactory.UpdateItem(AdminTemplates.GetRuleProfileColumnTemplate(), ruleProfileColumn, null);
                    defaultValue.RuleProfileColumn_id = ruleProfileColumn.RuleProfileColumn_id;
                }

                DataFactory factory = new DataFactory();
                factory.UpdateItem(AdminTemplates.GetDefaultValueTemplate(), defaultValue, null);

                // Reloading from storage replaces the docklet's list, so it shows ids assigned by
                // the save.
                if (sender is DefaultValueDocklet)
                {
                    ((DefaultValueDocklet)sender).DefaultValues = GetDefaultValues(defaultValue.RuleProfileColumn);
                }
            }
        }

        private void DeleteDefaultValue(object sender, DeleteEventArgs e)
        {
            if (e.Data == null)
            {
                return;
            }

            if (e.Data is DefaultValue)
            {
                DefaultValue defaultValue = (DefaultValue)e.Data;

                // An item that was never stored has nothing to delete, so it is dropped without
                // asking for confirmation.
                if (defaultValue.DefaultValue_id.IsNull)
                {
                    return;
                }

                DialogResult dr = ZenvitiaMessageBox.ShowDialog("Delete selected item?", "Confirmation", MessageBoxButtons.YesNo);
                if (dr == DialogResult.Yes)
                {
                    DataFactory factory = new DataFactory();
                    factory.DeleteItem(AdminTemplates.GetDefaultValueTemplate(), defaultValue.DefaultValue_id.Value.ToString());


                    // The list is reloaded only after a confirmed delete; answering No leaves both
                    // storage and the docklet unchanged.
                    if (sender is DefaultValueDocklet)
                    {
                        ((DefaultValueDocklet)sender).DefaultValues = GetDefaultValues(defaultValue.RuleProfileColumn);
                    }
                }
            }
        }

        private void EditDefaultValue(object sender, EditEventArgs e)
        {
        }

        /// <summary>
        /// Builds a new DefaultValue from the template and returns it to the raiser through e.Data.
        /// When the sender is a docklet, the value is linked to that docklet's column and copies
        /// its id, which may still be null for an unsaved column; SaveDefaultValue handles that
        /// case.
        /// </summary>
        private void NewDefaultValue(object sender, NewEventArgs e)
        {
            DataFactory factory = new DataFactory();
            DefaultValue defaultValue = (DefaultValue)factory.CreateItem(AdminTemplates.GetDefaultValueTemplate());
            if (sender is DefaultValueDocklet)
            {                
                defaultValue.RuleProfileColumn = ((DefaultValueDocklet)sender).RuleProfileColumn;
                defaultValue.RuleProfileColumn_id = defaultValue.RuleProfileColumn.RuleProfileColumn_id;
            }
            e.Data = defaultValue;
        }
    }
}
