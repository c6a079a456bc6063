/*
 * Opens a report in a modal window when a report button column is actioned, choosing a dynamic or
 * a pivot report from the button's data. Both paths fill the new report's option dictionary from
 * the transaction header values and, for some columns, from the current row's values. They then
 * size and show a CustomWindow. When the window loads, a report that needs no user-entered options
 * runs at once, and a dynamic report whose result has no rows closes its window again. The class
 * keeps no fields, so each call works only on its arguments and the session's menu item list.
 */
using DevExpress.Xpf.Grid;
using CalroVio.Enums;
using FI_MessageLib.Default;
using CalveRel.Constants;
using GarbeVik;
using GarbeVik.Models;
using FI_SessionLib.Constants;
using FI_TransDesigner.Enums;
using FI_TransDesigner.TransData;
using System;
using System.Linq;
using System.Windows;

namespace FI_TransDesigner.Helpers
{
    public class LandevelReportButtonProcess : IDisposable
    {
        public void Dispose()
        {

        }

        public LandevelReportButtonProcess(LandevelBaseTrans baseTrans)
        {

        }

        /// <summary>
        /// Entry point for a report button; menuItemId is not read here, and the report comes from
        /// the column's Tag.
        /// </summary>
        internal void LandevelReportButtonActionDesignProcess(TransColumnPropertiesData columnData,
                                                            FTransFeaturesData configData, int menuItemId,
                                                             FTransDynamicData rowData)
        {
            // Every exception is caught and dropped, so a failed report simply shows nothing. This
            // includes a Tag that is not LandevelReportButtonData, which fails the cast, and a
            // null Tag, which fails at the ReportId read.
            try
            {
                var fcData = (LandevelReportButtonData)columnData.Tag;

                // A ReportId of zero or less means no report is linked, and the click does
                // nothing.
                if (fcData.ReportId > 0)
                {
                    if (!fcData.IsPivotReport)
                    {
                        DynamicReportProcess(fcData, columnData, configData, rowData);
                    }
                    else
                    {
                        PivotReportProcess(fcData, columnData, configData, rowData);
                    }

                }

            }
            catch (Exception)
            {
            }
        }

        private void DynamicReportProcess(LandevelReportButtonData fcData, TransColumnPropertiesData columnData, FTransFeaturesData configData, FTransDynamicData rowData)
        {
            // The dynamic report is found through the logged-in session's menu list by matching
            // MenuItemId to ReportId. Only the first match is used.
            var menDt = LoginUserSession._LandevelMenuItemDataList.Where(x => x.MenuItemId.Equals(Convert.ToInt32(fcData.ReportId))).ToList();


            // If no menu item matches, no window is opened and no error is raised.
            if (menDt != null && menDt.Count > 0)
            {
                var reportUC = new DynamicUserReports(menDt[0].MenuItemId, true, menDt[0]);

                if (reportUC != null)
                {
                    // Header values are copied first, so when the header and the row share a key,
                    // the header value wins. Keys the report already holds are never overwritten.
                    if (configData._headerData._MyDict.Count > 0)
                    {

                        for (var l = 0; l < configData._headerData._MyDict.Count(); l++)
                        {
                            var itm = configData._headerData._MyDict.ElementAt(l);

                            // For selection-type fields the Id of the value from GetCMDTValue is
                            // stored instead of the field object. A null field value falls to the
                            // else branch and is stored as null under its key.
                            if (itm.Value != null && (itm.Value.DataType.Equals(FDataTypes.Combobox.ToString())  ||
                                                        itm.Value.DataType.Equals(FDataTypes.AutoFill.ToString()) ||
                                                        itm.Value.DataType.Equals(FDataTypes.ComboTable.ToString()) ||
                                                         itm.Value.DataType.Equals(FDataTypes.FdropDown.ToString()) ||
                                                        itm.Value.DataType.Equals(FDataTypes.FComboTable.ToString()) ||
                                                        itm.Value.DataType.Equals(FDataTypes.TreelistPicker.ToString())))
                            {
                                if (!reportUC.reportData._reportOptData._MyDict.ContainsKey(itm.Key))
                                {
                                    var val = configData._headerData.GetCMDTValue(itm.Key).Id;
                                    reportUC.reportData._reportOptData._MyDict.Add(itm.Key, val);
                                }
                            }
                            else
                            {
                                if (!reportUC.reportData._reportOptData._MyDict.ContainsKey(itm.Key))
                                {
                                    reportUC.reportData._reportOptData._MyDict.Add(itm.Key, itm.Value);
                                }
                            }
                        }
                    }


                    // Row values are merged only when the column Address starts with "B" and a row
                    // with at least one field is given. They only fill keys that the header and
                    // the report did not already set.
                    if (columnData.Address.StartsWith("B") && rowData != null && rowData._MyDict.Count > 0)
                    {
                        for (var k = 0; k < rowData._MyDict.Count(); k++)
                        {
                            var itm = rowData._MyDict.ElementAt(k);

                            if (itm.Value != null && (itm.Value.DataType.Equals(FDataTypes.Combobox.ToString()) ||
                                                         itm.Value.DataType.Equals(FDataTypes.AutoFill.ToString()) ||
                                                        itm.Value.DataType.Equals(FDataTypes.ComboTable.ToString()) ||
                                                        itm.Value.DataType.Equals(FDataTypes.FdropDown.ToString()) ||
                                                        itm.Value.DataType.Equals(FDataTypes.FComboTable.ToString()) ||
                                                        itm.Value.DataType.Equals(FDataTypes.TreelistPicker.ToString())))
                            {
                                if (!reportUC.reportData._reportOptData._MyDict.ContainsKey(itm.Key))
                                {
                                    var val = rowData.GetCMDTValue(itm.Key).Id;
                                    reportUC.reportData._reportOptData._MyDict.Add(itm.Key, val);
                                }
                            }
                            else
                            {

                                if (!reportUC.reportData._reportOptData._MyDict.ContainsKey(itm.Key))
                                {
                                    reportUC.reportData._reportOptData._MyDict.Add(itm.Key, itm.Value);
                                }
                            }

                        }
                    }

                    // Only an exactly empty Caption falls back to ReportName for the window title.
                    var wTitle = fcData.Caption == string.Empty ? fcData.ReportName : fcData.Caption;

                    var win = new CustomWindow(reportUC, string.Empty, "Close", wTitle);
                    win.MinWidth = 50;
                    // The window may grow to fit its content but stays 200 units smaller than the
                    // work area each way. For example, a 1920×1040 work area allows at most
                    // 1720×840.
                    win.MaxHeight = SystemParameters.WorkArea.Height - 200;
                    win.MaxWidth = SystemParameters.WorkArea.Width - 200;
                    win.SizeToContent = SizeToContent.WidthAndHeight;
                    // The matched menu item rides on the window's Tag.
                    win.Tag = menDt[0];

                    // Auto-running waits for Loaded so that the report control is in a shown
                    // window before it is viewed. This also lets ReportWinLoadProcess close it.
                    win.Loaded += (sender, e) =>
                    {
                        ReportWindowLoadedProcess(reportUC, win);
                    };

                    // ShowDialog blocks until the window closes, whether the user closes it or an
                    // empty auto-run result does.
                    win.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Same merge and window steps as DynamicReportProcess. Here ReportId goes straight to the
        /// pivot control, with no menu lookup.
        /// </summary>
        private void PivotReportProcess(LandevelReportButtonData fcData, TransColumnPropertiesData columnData, FTransFeaturesData configData, FTransDynamicData rowData)
        {

            var reportUC = new PivotUserReportUC(fcData.ReportId);


            if (reportUC != null)
            {
                if (configData._headerData._MyDict.Count > 0)
                {

                    for (var l = 0; l < configData._headerData._MyDict.Count(); l++)
                    {
                        var itm = configData._headerData._MyDict.ElementAt(l);
                       
                        if (itm.Value != null  && (itm.Value.DataType.Equals(FDataTypes.Combobox.ToString()) ||
                                                        itm.Value.DataType.Equals(FDataTypes.AutoFill.ToString()) ||
                                                        itm.Value.DataType.Equals(FDataTypes.ComboTable.ToString()) ||
                                                         itm.Value.DataType.Equals(FDataTypes.FdropDown.ToString()) ||
                                                        itm.Value.DataType.Equals(FDataTypes.FComboTable.ToString()) ||
                                                        itm.Value.DataType.Equals(FDataTypes.TreelistPicker.ToString())))
                        {
                            if (!reportUC.reportData._reportOptData._MyDict.ContainsKey(itm.Key))
                            {
                                var val = configData._headerData.GetCMDTValue(itm.Key).Id;
                                reportUC.reportData._reportOptData._MyDict.Add(itm.Key, val);
                            }
                        }
                        else
                        {
                            if (!reportUC.reportData._reportOptData._MyDict.ContainsKey(itm.Key))
                            {
                                reportUC.reportData._reportOptData._MyDict.Add(itm.Key, itm.Value);
                            }
                        }
                    }
                }


                if (columnData.Address.StartsWith("B") && rowData != null && rowData._MyDict.Count > 0)
                {
                    

                    for (var k = 0; k < rowData._MyDict.Count(); k++)
                    {
                        var itm = rowData._MyDict.ElementAt(k);
                       
                        if (itm.Value != null && (itm.Value.DataType.Equals(FDataTypes.Combobox.ToString()) ||
                                                        itm.Value.DataType.Equals(FDataTypes.AutoFill.ToString()) ||
                                                        itm.Value.DataType.Equals(FDataTypes.ComboTable.ToString()) ||
                                                        itm.Value.DataType.Equals(FDataTypes.FdropDown.ToString()) ||
                                                        itm.Value.DataType.Equals(FDataTypes.FComboTable.ToString()) ||
                                                        itm.Value.DataType.Equals(FDataTypes.TreelistPicker.ToString())))
                        {
                            if (!reportUC.reportData._reportOptData._MyDict.ContainsKey(itm.Key))
                            {
                                var val = rowData.GetCMDTValue(itm.Key).Id;
                                reportUC.reportData._reportOptData._MyDict.Add(itm.Key, val);
                            }
                        }
                        else
                        {

                            if (!reportUC.reportData._reportOptData._MyDict.ContainsKey(itm.Key))
                            {
                                reportUC.reportData._reportOptData._MyDict.Add(itm.Key, itm.Value);
                            }
                        }

                    }

                }

                var wTitle = fcData.Caption == string.Empty ? fcData.ReportName : fcData.Caption;

                var win = new CustomWindow(reportUC, string.Empty, "Close", wTitle);
                win.MinWidth = 50;
                win.MaxHeight = SystemParameters.WorkArea.Height - 200;
                win.MaxWidth = SystemParameters.WorkArea.Width - 200;
                win.SizeToContent = SizeToContent.WidthAndHeight;

                // The pivot Loaded handler only auto-runs the report and never closes the window.
                win.Loaded += (sender, e) =>
                {
                    PivotReportWindowLoadedProcess(reportUC, win);
                };

                win.ShowDialog();
            }
        }

        /// <summary>
        /// Decides whether the dynamic report can run without user input. With an empty option list
        /// it runs at once. With a null list it waits for the user.
        /// </summary>
        private void ReportWindowLoadedProcess(DynamicUserReports reportUC, CustomWindow win)
        {
            if (reportUC != null && reportUC.reportData.reportOptionsList != null && reportUC.reportData.reportOptionsList.Count == 0)
            {
                ReportWinLoadProcess(reportUC, win);
                return;
            }
            if (reportUC.reportData.reportOptionsList == null)
            {
                return;
            }
            // Options for the date range, dates and buttons are left out of the check. For
            // example, a report whose options are only DateRange and a Date field gives an empty
            // prData and runs at once.
            var prData = reportUC.reportData.reportOptionsList.Where(x => !x.ColumnName.Equals("DateRange") &&
                                                                          !x.DataType.Equals("Date") &&
                                                                          !x.DataType.Equals("Button")).ToList();
            if (prData != null && prData.Count == 0)
            {
                ReportWinLoadProcess(reportUC, win);
            }
        }

        /// <summary>
        /// Runs the report, then reads the body table to see whether anything came back.
        /// </summary>
        private void ReportWinLoadProcess(DynamicUserReports reportUC, CustomWindow win)
        {
            reportUC.ViewReport();
            var dt = reportUC._design.GetBodyDataSource();

            // An empty result closes the window, so no blank report is left open. A null table
            // leaves the window open.
            if (dt != null && dt.Rows.Count == 0 && win != null)
            {
                win.Close();
            }
        }

        /// <summary>
        /// Runs the pivot report on load only when it defines no options at all. Any option, date
        /// ones included, leaves the run to the user.
        /// </summary>
        private void PivotReportWindowLoadedProcess(PivotUserReportUC reportUC, CustomWindow win)
        {
            if (reportUC != null && reportUC.reportData.reportOptionsList != null && reportUC.reportData.reportOptionsList.Count == 0)
            {
                reportUC.ViewReportProcess();
                return;
            }
        }
    }
}
