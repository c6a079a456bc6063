/*
 * Builds an editable on/off list of the accounts module's options and saves the user's changes.
 * The constructor loads the stored options once. GetCYRARELOptionList then appends one row for
 * each OptionNames member whose description matches the accounts module, taking the stored Enable
 * value or false. The loaded table stays in olddt as the baseline. When the Save header button is
 * clicked, the current body table and olddt go together to OptionsHelper.SaveProcessForGenOptions.
 * RestoreDefaultConfig returns the GenOptionsDesign layout, which the finance options screen uses
 * too.
 */
using CalroVio;
using GarbeVik;
using GarbeVik.Models;
using FI_SessionLib.Constants;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;

namespace JalveRio.Options
{
    public class AccountingOptionUC : DynamicUserReports
    {
        /// <summary>
        /// Stored options from the database. The constructor fills this before GetCYRARELOptionList
        /// runs, because the loop queries it and would throw on a null list.
        /// </summary>
        private List<OptionsData> existingOptionsList ;
        /// <summary>
        /// Table as loaded, with every row accepted. It is passed to the save call as the old state
        /// so the save can be compared against what was shown.
        /// </summary>
        DataTable olddt;
        public AccountingOptionUC(int menuItemId, LandevelUserReportData reportData,
            bool isPivotButton) : base(menuItemId, reportData, false)
        {
            OptionsHelper helper = new OptionsHelper();
            // Must come before the next call, since GetCYRARELOptionList reads existingOptionsList
            // for every matching option.
            existingOptionsList = helper.GetExistingOptionsListFromDatabase();
            GetCYRARELOptionList();
        }

        public override object RestoreDefaultConfig()
        {
            var header = new Designs.GenOptionsDesign();
            return header.ReportDesign();
        }
        public void GetCYRARELOptionList()
        {
            // Starts from the design's current body table, so rows are appended to whatever that
            // table already holds rather than to a new empty table.
            olddt = _design.GetBodyDataSource();
            // Enum.GetValues returns members in ascending order of their underlying value, so the
            // grid rows follow that order, not declaration or alphabetical order.
            foreach (Enums.OptionNames en in Enum.GetValues(typeof(Enums.OptionNames)))
            {
                // An option belongs to this screen when its enum description equals the
                // description of GALBEVIKModule.Accounts.
                if (LoginUserSession.GetEnumDescription((Enum)en) == LoginUserSession.GetEnumDescription((Enum)Enums.GALBEVIKModule.Accounts))
                {
                    DataRow dr = olddt.NewRow();
                    dr["OptionName"] = en.ToString();
                    // A stored entry counts only when both OptionName and Module match. An entry
                    // with the same option name saved under another module is ignored, and the row
                    // falls back to false.
                    var lst = existingOptionsList.Where(x => x.OptionName.Equals(en.ToString()) && x.Module.Equals(LoginUserSession.GetEnumDescription((Enum)Enums.GALBEVIKModule.Accounts))).ToList();
                    // With duplicate stored entries, the first match wins. With none, the option
                    // shows as disabled.
                    if (lst.Count > 0)
                    {
                        dr["Enable"] = lst[0].Enable;
                    }
                    else
                    {
                        dr["Enable"] = false;
                    }
                    olddt.Rows.Add(dr);
                    // AcceptChanges moves the new row from Added to Unchanged. Loaded rows
                    // therefore don't look like pending inserts, and only later user edits show up
                    // as changes.
                    dr.AcceptChanges();
                }
            }
            _design.SetBodyDataSource(olddt);
            // Accepts any pending changes left on the table after it has been handed to the
            // design, so the baseline held in olddt starts with no pending changes.
            olddt.AcceptChanges();
        }

        public override void HeaderButtonProcess(object sender, RoutedEventArgs e, LandevelReportColumnsData columnData, DynamicReportDataObject rowData)
        {
            // when clicked on the Save button
            if (columnData != null && columnData.ColumnName == "Save")
            {
                // Reads the body through GetBodyDataSource, whereas the finance options screen
                // reads GetBodyDataSourceWithoutFilter.
                DataTable newdt = _design.GetBodyDataSource();
                OptionsHelper helper = new OptionsHelper();
                // The module key is the accounts enum description, the same value used to match
                // stored entries when loading, so saved rows are found again on the next load.
                helper.SaveProcessForGenOptions(LoginUserSession.GetEnumDescription((Enum)Enums.GALBEVIKModule.Accounts), newdt, olddt);
            }
        }
    }
}
