using DevExpress.Xpf.Grid;
using CalroVio.Enums;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using FI_PrintHelpLib.Helpers;
using FI_SessionLib.Constants;
using FI_TransDesigner.Configuration;
using FI_TransDesigner.TransData;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using DevExpress.Data;
using System.Dynamic;
using System.Security.Cryptography;
using TellaDex.Helpers;
using FI_TransDesigner.Helpers;

namespace FI_TransDesigner.Helpers
{
    /// <summary>
    /// Holds no fields; every method builds its own helpers, lists and dictionaries on each call,
    /// so nothing carries over from one call to the next.
    /// </summary>
    public struct LandevelTransPrintProcess
    {
        /// <summary>
        /// Builds design-time data for the print layout of menu item fmData.MenuItemId and passes
        /// it to PrintDesignHelper.PrintDesignProcess. An exception anywhere is caught and
        /// discarded, so the method then ends quietly with no message shown and no result returned.
        /// </summary>
        public void PrintDesignProcess(LandevelBaseTrans baseTrans, LandevelMenuItemData fmData, LandevelPrintMode printMode, FTransFeaturesData configData)
        {
            try
            {
                PrintDesignHelper printHelper = new PrintDesignHelper(fmData.MenuItemId);

                // The helper receives the mode as the enum member's name string.
                printHelper.selectedPrintMode = printMode.ToString();
                List<PrintingDataObjects> list = new List<PrintingDataObjects>();
                for (int i = 0; i < configData.BfdList.Count(); i++)
                {
                    BFD bfd = configData.BfdList[i];

                    Dictionary<string, FTransValuesData> MyDict = new FIDevExpHelper().GetBodyDict(configData.BfdList[i]);

                    // Both entries for a main grid point at one dictionary instance, so the layout
                    // sees the same data under either name. Example: a grid with tab name "Items"
                    // at address B1 yields entries "Body1" and "Items"; at any other address it
                    // yields only "Items".
                    if (IsMainGrid(bfd.address))
                    {
                        list.Add(new PrintingDataObjects() { Name = "Body1", Obj = MyDict });
                    }

                    list.Add(new PrintingDataObjects() { Name = bfd.TabName, Obj = MyDict });
                }

                // Sub-window grids are appended after the screen's own grids, so the list holds
                // the screen's own grids first.
                list = AddSubMenuButtonsInPrintingDesign(baseTrans, configData, list);

                // A new dictionary built from the header's entries, so the additions below leave
                // the screen's header dictionary unchanged; the header's own keys win over any
                // sub-window column with the same name.
                Dictionary<string, FTransValuesData> HDict = new Dictionary<string, FTransValuesData>(configData._headerData._MyDict);

                // A Complex header column whose OtherTabId is above zero opens another tab; here
                // only that tab's header columns are used, while its grids are added by
                // AddSubMenuButtonsInPrintingDesign.
                var SubWindowsColumn = configData.HeaderColsList.Where(y => y.DataType.Equals(FDataTypes.Complex.ToString()) && y.OtherTabId > 0).ToArray();

                if (SubWindowsColumn != null && SubWindowsColumn.Count() > 0)
                {
                    for (int i = 0; i < SubWindowsColumn.Count(); i++)
                    {
                        FTransFeaturesData subConfigData = new FTransFeaturesData();

                        // Without baseTrans, the newly constructed config is what the count check
                        // below sees.
                        if (baseTrans != null)
                        {
                            subConfigData = baseTrans.GetSubWindowsConfigData(baseTrans, SubWindowsColumn[i].OtherTabId);
                        }

                        if (subConfigData.HeaderColsList.Count > 0)
                        {
                            for (int j = 0; j < subConfigData.HeaderColsList.Count(); j++)
                            {
                                // The first value for a name wins: a column already in HDict, from
                                // the header or an earlier sub-window, keeps that value. Example:
                                // the header has Amount and a sub-window has Amount and Rate, so
                                // only Rate is added, taken from the sub-window's header data.
                                if (!HDict.ContainsKey(subConfigData.HeaderColsList[j].ColumnName))
                                {
                                    HDict.Add(subConfigData.HeaderColsList[j].ColumnName, subConfigData._headerData.GetValue(subConfigData.HeaderColsList[j].ColumnName));
                                }
                            }
                        }
                    }
                }

                // The third argument is always an empty dictionary in this file.
                printHelper.PrintDesignProcess(HDict, list, new Dictionary<string, object>());
            }
            catch (Exception e)
            {

            }
        }

        /// <summary>
        /// Appends the grids of sub-windows in three independent passes: Complex header columns
        /// tagged with KeyValuesColumnsData, Complex header columns with an OtherTabId, and Complex
        /// columns inside the screen's own grids with an OtherTabId. Entries are not de-duplicated,
        /// so a column that meets two pass filters contributes its grids in each, and equal names
        /// can repeat in the list.
        /// </summary>
        private List<PrintingDataObjects> AddSubMenuButtonsInPrintingDesign(LandevelBaseTrans baseTrans, FTransFeaturesData configData, List<PrintingDataObjects> list)
        {
            var SubWindowsColumn = configData.HeaderColsList.Where(y => y.DataType.Equals(FDataTypes.Complex.ToString()) && y.Tag != null && y.Tag is KeyValuesColumnsData).ToArray();
            if (SubWindowsColumn != null && SubWindowsColumn.Count() > 0)
            {
                for (int i = 0; i < SubWindowsColumn.Count(); i++)
                {
                    FTransFeaturesData subConfigData = new FTransFeaturesData();
                    KeyValuesColumnsData keyValue = SubWindowsColumn[i].Tag as KeyValuesColumnsData;
                    // In this pass the sub-window config is taken from baseTrans._configData
                    // rather than from the configData argument, and it is read inside the using
                    // block, while the summary view process built for this column is still alive.
                    using (LandevelTransSummaryViewProcess process = new LandevelTransSummaryViewProcess(baseTrans._configData, keyValue, SubWindowsColumn[i].ColumnName, false)) 
                    {
                        if (baseTrans._configData._headerData.GetTValue(SubWindowsColumn[i].ColumnName) != null && baseTrans._configData._headerData.GetTValue(SubWindowsColumn[i].ColumnName) is FTransFeaturesData)
                        {
                            subConfigData = (FTransFeaturesData)baseTrans._configData._headerData.GetTValue(SubWindowsColumn[i].ColumnName);
                        }
                    }
                    // Only grids are listed: a sub-window that has header columns but no grids
                    // passes this test yet adds nothing.
                    if (subConfigData.HeaderColsList.Count > 0 || subConfigData.BfdList.Count > 0)
                    {
                        for (int j = 0; j < subConfigData.BfdList.Count(); j++)
                        {
                            BFD bfd = subConfigData.BfdList[j];

                            var MyDict = new FIDevExpHelper().GetBodyDict(bfd);

                            // Each grid's dictionary goes through AddColumnsToDictionary with its
                            // grid before it is listed under the grid's tab name.
                            new LandevelTransViewProcess(null).AddColumnsToDictionary(subConfigData.BfdList[j], MyDict);

                            list.Add(new PrintingDataObjects() { Name = bfd.TabName, Obj = MyDict });
                        }
                    }
                }
            }

            // Pass two: Complex header columns with OtherTabId above zero, loaded through
            // GetSubWindowsConfigData only when baseTrans is set.
            var SubWindows = configData.HeaderColsList.Where(y => y.DataType.Equals(FDataTypes.Complex.ToString()) && y.OtherTabId > 0).ToArray();
            if (SubWindows != null && SubWindows.Count() > 0)
            {
                for (int i = 0; i < SubWindows.Count(); i++)
                {
                    FTransFeaturesData subConfigData = new FTransFeaturesData();

                    if (baseTrans != null)
                    {
                        subConfigData = baseTrans.GetSubWindowsConfigData(baseTrans, SubWindows[i].OtherTabId);
                    }

                    if (subConfigData.HeaderColsList.Count > 0 || subConfigData.BfdList.Count > 0)
                    {
                        for (int j = 0; j < subConfigData.BfdList.Count(); j++)
                        {
                            BFD bfd = subConfigData.BfdList[j];

                            var MyDict = new FIDevExpHelper().GetBodyDict(bfd);

                            new LandevelTransViewProcess(null).AddColumnsToDictionary(subConfigData.BfdList[j], MyDict);

                            list.Add(new PrintingDataObjects() { Name = bfd.TabName, Obj = MyDict });
                        }
                    }
                }
            }

            // Pass three: Complex columns inside each of the screen's own grids that open another
            // tab; the config comes from the tab id, not from any row's value.
            for (int i = 0; i < configData.BfdList.Count(); i++)
            {
                var SubWindowsGrid = configData.BfdList[i].bodyColsList.Where(y => y.DataType.Equals(FDataTypes.Complex.ToString()) && y.OtherTabId > 0).ToArray();
                if (SubWindowsGrid != null && SubWindowsGrid.Count() > 0)
                {
                    for (int k = 0; k < SubWindowsGrid.Count(); k++)
                    {
                        FTransFeaturesData subConfigData = new FTransFeaturesData();

                        if (baseTrans != null)
                        {
                            subConfigData = baseTrans.GetSubWindowsConfigData(baseTrans, SubWindowsGrid[k].OtherTabId);
                        }

                        if (subConfigData.HeaderColsList.Count > 0 || subConfigData.BfdList.Count > 0)
                        {
                            for (int j = 0; j < subConfigData.BfdList.Count(); j++)
                            {
                                BFD bfd = subConfigData.BfdList[j];

                                var MyDict = new FIDevExpHelper().GetBodyDict(bfd);

                                new LandevelTransViewProcess(null).AddColumnsToDictionary(subConfigData.BfdList[j], MyDict);

                                list.Add(new PrintingDataObjects() { Name = bfd.TabName, Obj = MyDict });
                            }
                        }
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Same flow as PrintDesignProcess, except that every grid's keys are also merged into the
        /// header dictionary and the sub-window step follows the bulk payslip rules. Exceptions are
        /// caught and discarded, with no message shown.
        /// </summary>
        public void PrintDesignProcessForBulkPaySlip(LandevelBaseTrans baseTrans, LandevelMenuItemData fmData, LandevelPrintMode printMode, FTransFeaturesData configData)
        {
            try
            {
                PrintDesignHelper printHelper = new PrintDesignHelper(fmData.MenuItemId);

                printHelper.selectedPrintMode = printMode.ToString();
                // The header copy is made before the grid loop here, because the loop merges grid
                // keys into it.
                Dictionary<string, FTransValuesData> HDict = new Dictionary<string, FTransValuesData>(configData._headerData._MyDict);
                List<PrintingDataObjects> list = new List<PrintingDataObjects>();
                for (int i = 0; i < configData.BfdList.Count(); i++)
                {
                    BFD bfd = configData.BfdList[i];

                    Dictionary<string, FTransValuesData> MyDict = new FIDevExpHelper().GetBodyDict(configData.BfdList[i]);

                    if (IsMainGrid(bfd.address))
                    {
                        list.Add(new PrintingDataObjects() { Name = "Body1", Obj = MyDict });
                    }

                    list.Add(new PrintingDataObjects() { Name = bfd.TabName, Obj = MyDict });
                    // A grid key is added only when it is absent, so header keys and keys from
                    // earlier grids win. Example: header {VoucherNo}, grid {VoucherNo, Basic}:
                    // only Basic is added, and VoucherNo keeps the header's value.
                    for (int j = 0; j < MyDict.Count; j++)
                    {
                        KeyValuePair<string, FTransValuesData> dPair = MyDict.ElementAt(j);
                        if (!HDict.ContainsKey(dPair.Key))
                        {
                            FTransValuesData Value = dPair.Value;
                            HDict.Add(dPair.Key, Value);
                        }
                    }
                }

                list = AddSubMenuButtonsInPrintingDesignForBulkPaySlip(baseTrans, configData, list);

                // This merge runs after the grid keys went in, so a grid key beats a sub-window
                // header column of the same name.
                var SubWindowsColumn = configData.HeaderColsList.Where(y => y.DataType.Equals(FDataTypes.Complex.ToString()) && y.OtherTabId > 0).ToArray();
                if (SubWindowsColumn != null && SubWindowsColumn.Count() > 0)
                {
                    for (int i = 0; i < SubWindowsColumn.Count(); i++)
                    {
                        FTransFeaturesData subConfigData = new FTransFeaturesData();

                        if (baseTrans != null)
                        {
                            subConfigData = baseTrans.GetSubWindowsConfigData(baseTrans, SubWindowsColumn[i].OtherTabId);
                        }

                        if (subConfigData.HeaderColsList.Count > 0)
                        {
                            for (int j = 0; j < subConfigData.HeaderColsList.Count(); j++)
                            {
                                if (!HDict.ContainsKey(subConfigData.HeaderColsList[j].ColumnName))
                                {
                                    HDict.Add(subConfigData.HeaderColsList[j].ColumnName, subConfigData._headerData.GetValue(subConfigData.HeaderColsList[j].ColumnName));
                                }
                            }
                        }
                    }
                }

                printHelper.PrintDesignProcess(HDict, list, new Dictionary<string, object>());
            }
            catch (Exception e)
            {

            }
        }

        /// <summary>
        /// Header sub-windows and grid sub-windows are exclusive here: the grid pass runs only when
        /// no Complex header column has an OtherTabId above zero. Unlike
        /// AddSubMenuButtonsInPrintingDesign, this method has no pass for KeyValuesColumnsData
        /// tags.
        /// </summary>
        private List<PrintingDataObjects> AddSubMenuButtonsInPrintingDesignForBulkPaySlip(LandevelBaseTrans baseTrans, FTransFeaturesData configData, List<PrintingDataObjects> list)
        {
            var SubWindowsColumn = configData.HeaderColsList.Where(y => y.DataType.Equals(FDataTypes.Complex.ToString()) && y.OtherTabId > 0).ToArray();
            if (SubWindowsColumn != null && SubWindowsColumn.Count() > 0)
            {
                for (int i = 0; i < SubWindowsColumn.Count(); i++)
                {
                    FTransFeaturesData subConfigData = new FTransFeaturesData();

                    if (baseTrans != null)
                    {
                        subConfigData = baseTrans.GetSubWindowsConfigData(baseTrans, SubWindowsColumn[i].OtherTabId);
                    }

                    if (subConfigData.HeaderColsList.Count > 0 || subConfigData.BfdList.Count > 0)
                    {
                        for (int j = 0; j < subConfigData.BfdList.Count(); j++)
                        {
                            BFD bfd = subConfigData.BfdList[j];

                            var MyDict = new FIDevExpHelper().GetBodyDict(bfd);

                            new LandevelTransViewProcess(null).AddColumnsToDictionary(subConfigData.BfdList[j], MyDict);

                            list.Add(new PrintingDataObjects() { Name = bfd.TabName, Obj = MyDict });
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < configData.BfdList.Count(); i++)
                {
                    var SubWindowsGrid = configData.BfdList[i].bodyColsList.Where(y => y.DataType.Equals(FDataTypes.Complex.ToString()) && y.OtherTabId > 0).ToArray();
                    if (SubWindowsGrid != null && SubWindowsGrid.Count() > 0)
                    {
                        for (int k = 0; k < SubWindowsGrid.Count(); k++)
                        {
                            FTransFeaturesData subConfigData = new FTransFeaturesData();

                            if (baseTrans != null)
                            {
                                subConfigData = baseTrans.GetSubWindowsConfigData(baseTrans, SubWindowsGrid[k].OtherTabId);
                            }
                            // The pay component sub-window (Subwindow101) is listed as both
                            // "Earnings" and "Deductions", with both entries pointing at one
                            // dictionary that is not split by component type here, and continue
                            // skips the tab-name entry below.
                            if (SubWindowsGrid[k].OtherTabId == Convert.ToInt32(FOtherTabs.Subwindow101))
                            {
                                if (subConfigData.BfdList.Count > 0)
                                {
                                    for (int j = 0; j < subConfigData.BfdList.Count(); j++)
                                    {
                                        BFD bfd = subConfigData.BfdList[j];

                                        Dictionary<string, FTransValuesData> mydict = new FIDevExpHelper().GetBodyDict(bfd);

                                        new LandevelTransViewProcess(null).AddColumnsToDictionary(subConfigData.BfdList[j], mydict);

                                        list.Add(new PrintingDataObjects() { Name = "Earnings", Obj = mydict});
                                        list.Add(new PrintingDataObjects() { Name = "Deductions", Obj = mydict });
                                    }
                                }
                                continue;
                            }

                            if (subConfigData.HeaderColsList.Count > 0 || subConfigData.BfdList.Count > 0)
                            {
                                for (int j = 0; j < subConfigData.BfdList.Count(); j++)
                                {
                                    BFD bfd = subConfigData.BfdList[j];

                                    var MyDict = new FIDevExpHelper().GetBodyDict(bfd);

                                    new LandevelTransViewProcess(null).AddColumnsToDictionary(subConfigData.BfdList[j], MyDict);

                                    list.Add(new PrintingDataObjects() { Name = bfd.TabName, Obj = MyDict });
                                }
                            }
                        }
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Prints the current transaction through PrintProcessHelper and returns what
        /// PrintProcessForAll returns. Any exception is shown in an error message box and the
        /// method returns false; report_print is passed to PrintProcessForAll unchanged.
        /// </summary>
        public bool PrintTransactionProcess(LandevelMenuItemData fmData, FTransFeaturesData configData, int report_print = 1)
        {
            bool status = false;
            try
            {
                PrintProcessHelper printHelper = new PrintProcessHelper(fmData.MenuItemId, fmData.MenuItemName);

                // Voucher number and recipient address come from header columns; the email flag
                // comes from the config, while the WhatsApp flag comes from the header column
                // SendWhatsAppMsg.
                printHelper._emailVoucherNo = configData._headerData.GetStringTValue(FCols.VoucherNo.ToString());
                printHelper._toMailId = configData._headerData.GetStringTValue(FCols.EmailId.ToString());
                printHelper.sendEmail = configData.SendEmail;
                printHelper.sendWhatsappMessage = configData._headerData.GetBooleanTValue(FCols.SendWhatsAppMsg.ToString());
                List<PrintingDataObjects> list = new List<PrintingDataObjects>();
                for (int i = 0; i < configData.BfdList.Count(); i++)
                {
                    // Print data is the grid's row collection, not the dictionary that the design
                    // path uses.
                    var rds = new FIDevExpHelper().GetBodyDataSource(configData.BfdList[i]);

                    if (IsMainGrid(configData.BfdList[i].address))
                    {
                        // A grid with RequiredDefaultRow == 1 and a dgBody ends in a default
                        // trailing row, which is removed before printing; the Count() > 0 test
                        // keeps RemoveAt(-1) from throwing on an empty source. Example: four rows
                        // whose last is the default row leave three.
                        if (configData.BfdList[i].RequiredDefaultRow == 1 && configData.BfdList[i].dgBody != null && rds.Count() > 0)
                        {
                            rds.RemoveAt(rds.Count() - 1);
                        }

                        // Both entries share rds, so the removal above already applies under both
                        // names.
                        list.Add(new PrintingDataObjects() { Name = "Body1", ObjList = rds });
                        list.Add(new PrintingDataObjects() { Name = configData.BfdList[i].TabName, ObjList = rds });
                    }
                    else
                    {
                        if (configData.BfdList[i].RequiredDefaultRow == 1 && configData.BfdList[i].dgBody != null && rds.Count() > 0)
                        {
                            rds.RemoveAt(rds.Count() - 1);
                        }

                        list.Add(new PrintingDataObjects() { Name = configData.BfdList[i].TabName, ObjList = rds });
                    }
                }

                list = AddSubMenuButtonsInPrintingTransaction(configData, list);

                Dictionary<string, FTransValuesData> HDict = new Dictionary<string, FTransValuesData>(configData._headerData._MyDict);

                var SubWindowsColumn = configData.HeaderColsList.Where(y => y.DataType.Equals(FDataTypes.Complex.ToString()) && y.OtherTabId > 0).ToArray();
                if (SubWindowsColumn != null && SubWindowsColumn.Count() > 0)
                {
                    for (int i = 0; i < SubWindowsColumn.Count(); i++)
                    {
                        // Unlike the design path, the sub-window config comes from the header
                        // cell's TValue; a cell that is null or holds anything other than
                        // FTransFeaturesData is skipped.
                        var subWindowValue = configData._headerData.GetValue(SubWindowsColumn[i].ColumnName);
                        if (subWindowValue != null && subWindowValue.TValue is FTransFeaturesData)
                        {
                            FTransFeaturesData fConfigData = (FTransFeaturesData)subWindowValue.TValue;


                            if (fConfigData.HeaderColsList.Count > 0)
                            {
                                for (int j = 0; j < fConfigData.HeaderColsList.Count(); j++)
                                {
                                    if (!HDict.ContainsKey(fConfigData.HeaderColsList[j].ColumnName))
                                    {
                                        HDict.Add(fConfigData.HeaderColsList[j].ColumnName, fConfigData._headerData.GetValue(fConfigData.HeaderColsList[j].ColumnName));
                                    }
                                }
                            }
                        }
                    }
                }

                // status is set only by this call, so an exception thrown earlier leaves it false.
                status = printHelper.PrintProcessForAll(HDict, list, new Dictionary<string, object>(), report_print);
            }
            catch (Exception e)
            {
                new MSGHelper().MessageBox(MessageType.Error, e.Message);
            }
            return status;
        }

        /// <summary>
        /// Same three passes as the design variant, but each pass reads the sub-window config from
        /// a header or row cell instead of from LandevelBaseTrans, and each pass lists row
        /// collections with the default trailing row removed.
        /// </summary>
        private List<PrintingDataObjects> AddSubMenuButtonsInPrintingTransaction(FTransFeaturesData configData, List<PrintingDataObjects> list)
        {
            var SubWindowsColumn = configData.HeaderColsList.Where(y => y.DataType.Equals(FDataTypes.Complex.ToString()) && y.Tag != null && y.Tag is KeyValuesColumnsData).ToArray();
            if (SubWindowsColumn != null && SubWindowsColumn.Count() > 0)
            {
                for (int i = 0; i < SubWindowsColumn.Count(); i++)
                {
                    FTransFeaturesData subConfigData = new FTransFeaturesData();

                    var keyValue = SubWindowsColumn[i].Tag as KeyValuesColumnsData;
                    using (LandevelTransSummaryViewProcess process = new LandevelTransSummaryViewProcess(configData, keyValue, SubWindowsColumn[i].ColumnName, false))
                    {
                        if (configData._headerData.GetTValue(SubWindowsColumn[i].ColumnName) != null && configData._headerData.GetTValue(SubWindowsColumn[i].ColumnName) is FTransFeaturesData)
                        {
                            subConfigData = (FTransFeaturesData)configData._headerData.GetTValue(SubWindowsColumn[i].ColumnName);
                        }
                    }

                    // The grids printed come from this second read of the header cell, made after
                    // the using block has disposed of the summary view process.
                    var subWindowValue = configData._headerData.GetValue(SubWindowsColumn[i].ColumnName);
                    if (subWindowValue != null && subWindowValue.TValue is FTransFeaturesData)
                    {
                        FTransFeaturesData fConfigData = (FTransFeaturesData)subWindowValue.TValue;

                        for (int j = 0; j < fConfigData.BfdList.Count(); j++)
                        {
                            var rds = new FIDevExpHelper().GetBodyDataSource(fConfigData.BfdList[j]);

                            if (fConfigData.BfdList[j].RequiredDefaultRow == 1 && fConfigData.BfdList[j].dgBody != null && rds.Count() > 0)
                            {
                                rds.RemoveAt(rds.Count() - 1);
                            }

                            list.Add(new PrintingDataObjects() { Name = fConfigData.BfdList[j].TabName, ObjList = rds });
                        }
                    }
                }
            }

            // Pass two: header cells of Complex columns with OtherTabId above zero that hold a
            // loaded sub-window config.
            var SubWindows = configData.HeaderColsList.Where(y => y.DataType.Equals(FDataTypes.Complex.ToString()) && y.OtherTabId > 0).ToArray();
            if (SubWindows != null && SubWindows.Count() > 0)
            {
                for (int i = 0; i < SubWindows.Count(); i++)
                {
                    var subWindowValue = configData._headerData.GetValue(SubWindows[i].ColumnName);
                    if (subWindowValue != null && subWindowValue.TValue is FTransFeaturesData)
                    {
                        FTransFeaturesData fConfigData = (FTransFeaturesData)subWindowValue.TValue;

                        for (int j = 0; j < fConfigData.BfdList.Count(); j++)
                        {
                            var rds = new FIDevExpHelper().GetBodyDataSource(fConfigData.BfdList[j]);

                            if (fConfigData.BfdList[j].RequiredDefaultRow == 1 && fConfigData.BfdList[j].dgBody != null && rds.Count() > 0)
                            {
                                rds.RemoveAt(rds.Count() - 1);
                            }

                            list.Add(new PrintingDataObjects() { Name = fConfigData.BfdList[j].TabName, ObjList = rds });
                        }
                    }
                }
            }

            // Pass three gathers sub-window rows from every row of each of the screen's grids, one
            // entry per Complex column.
            for (int i = 0; i < configData.BfdList.Count(); i++)
            {
                var rds = new FIDevExpHelper().GetBodyDataSource(configData.BfdList[i]).ToList();
                if (rds != null)
                {
                    var SubWindowsGrid = configData.BfdList[i].bodyColsList.Where(y => y.DataType.Equals(FDataTypes.Complex.ToString()) && y.OtherTabId > 0).ToArray();
                    if (SubWindowsGrid != null && SubWindowsGrid.Count() > 0)
                    {
                        for (int k = 0; k < SubWindowsGrid.Count(); k++)
                        {
                            string tabName = string.Empty;
                            List<FTransDynamicData> totalDs = new List<FTransDynamicData>();
                            // Each row's cell for this column may hold its own sub-window; only
                            // that sub-window's first grid (BfdList[0]) is read, and its rows are
                            // appended to totalDs. Example: three rows whose sub-windows hold 2, 0
                            // and 4 data rows give one entry of 6 rows.
                            for (int r = 0; r < rds.Count(); r++)
                            {
                                var subWindowValue = rds[r].GetValue(SubWindowsGrid[k].ColumnName);
                                if (subWindowValue != null && subWindowValue.TValue is FTransFeaturesData)
                                {
                                    FTransFeaturesData fConfigData = (FTransFeaturesData)subWindowValue.TValue;
                                    if (fConfigData.BfdList.Count() > 0)
                                    {
                                        // tabName is overwritten by each row whose sub-window has
                                        // a grid, so the entry takes the last such row's
                                        // first-grid tab name.
                                        tabName = fConfigData.BfdList[0].TabName;

                                        var rds1 = new FIDevExpHelper().GetBodyDataSource(fConfigData.BfdList[0]);
                                        if (fConfigData.BfdList[0].RequiredDefaultRow == 1 && fConfigData.BfdList[0].dgBody != null && rds1.Count() > 0)
                                        {
                                            rds1.RemoveAt(rds1.Count() - 1);
                                        }

                                        if (rds1 != null && rds1.Count() > 0)
                                        {
                                            totalDs.AddRange(rds1.ToList());
                                        }
                                    }
                                }
                            }

                            // When no row contributes a sub-window grid, the column name becomes
                            // the entry name, and an entry is still added for every such column
                            // even when totalDs is empty.
                            if (string.IsNullOrEmpty(tabName))
                            {
                                tabName = SubWindowsGrid[k].ColumnName;
                            }
                            list.Add(new PrintingDataObjects() { Name = tabName, ObjList = totalDs });
                        }
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Prints one payslip per row of the Body grid. Each print gets the header overlaid with
        /// that row's values, the shared grids, and that row's sub-window grids. PrintProcessForAll
        /// runs once per row and status keeps only the last result, so with no rows nothing prints
        /// and false is returned; no WhatsApp flag is set here. An exception shows an error and
        /// stops the remaining rows, after the earlier rows have already printed.
        /// </summary>
        public bool PrintTransactionProcessForBulkPaySlip(LandevelMenuItemData fmData, FTransFeaturesData configData, int printVariation)
        {
            bool status = false;
            try
            {
                PrintProcessHelper printHelper = new PrintProcessHelper(fmData.MenuItemId, fmData.MenuItemName);

                printHelper._emailVoucherNo = configData._headerData.GetStringTValue(FCols.VoucherNo.ToString());
                printHelper._toMailId = configData._headerData.GetStringTValue(FCols.EmailId.ToString());
                printHelper.sendEmail = configData.SendEmail;

                int cnt = 0;
                // The payslip rows come from the grid that GetBFD finds under the FTabs.Body name.
                BFD bfd = new LandevelDesignerHelper().GetBFD(FTabs.Body.ToString(), configData);

                ObservableCollection<FTransDynamicData> rds = new ObservableCollection<FTransDynamicData>();
                {
                    // When _ViewTransId is above zero, the rows come from
                    // GetVisableBodyDataSource; otherwise they come from GetBodyDataSource.
                    if (configData._editTransDetails._ViewTransId > 0)
                    {
                        rds = new FIDevExpHelper().GetVisableBodyDataSource(bfd);
                    }
                    else
                    {
                        rds = new FIDevExpHelper().GetBodyDataSource(bfd);
                    }

                    // The default trailing row is dropped once, before the per-row loop.
                    if (bfd.RequiredDefaultRow == 1 && bfd.dgBody != null && rds.Count() > 0)
                    {
                        rds.RemoveAt(rds.Count() - 1);
                    }

                    for (int i = 0; i < rds.Count; i++)
                    {
                        // A new list and a new header copy for each row keep one payslip's values
                        // out of the next one.
                        List<PrintingDataObjects> list = new List<PrintingDataObjects>();
                        Dictionary<string, FTransValuesData> HDict = new Dictionary<string, FTransValuesData>(configData._headerData._MyDict);

                        for (int k = 0; k < bfd.bodyColsList.Count; k++)
                        {
                            // This uses the indexer: a body column with the same name as a header
                            // column takes this row's value.
                            HDict[bfd.bodyColsList[k].ColumnName] = rds[i].GetValue(bfd.bodyColsList[k].ColumnName);
                        }
                        // The main grid entries carry every row in rds, not just row i, and they
                        // are the same collection on every pass.
                        for (int j = 0; j < configData.BfdList.Count(); j++)
                        {
                            if (IsMainGrid(configData.BfdList[j].address))
                            {
                                list.Add(new PrintingDataObjects() { Name = "Body1", ObjList = rds });
                                list.Add(new PrintingDataObjects() { Name = configData.BfdList[j].TabName, ObjList = rds });
                            }
                            else
                            {
                                // The tab's own rows are the grid's list, so its default trailing
                                // row is dropped on the first pass only.
                                var tabRds = new FIDevExpHelper().GetBodyDataSource(configData.BfdList[j]);
                                if (i == 0 && configData.BfdList[j].RequiredDefaultRow == 1 && configData.BfdList[j].dgBody != null && tabRds.Count() > 0)
                                {
                                    tabRds.RemoveAt(tabRds.Count() - 1);
                                }

                                list.Add(new PrintingDataObjects() { Name = configData.BfdList[j].TabName, ObjList = tabRds });
                            }
                        }

                        // The payslip's own sub-window grids are chosen with rds[i], so each print
                        // lists only that employee row's sub-window data when no header sub-window
                        // exists.
                        list = AddSubMenuButtonsInPrintingTransactionForBulkPayslip(configData, list, rds[i]);

                        // Header sub-window columns are added only when absent, so a name already
                        // set by the row overlay above keeps the row's value.
                        var SubWindows = configData.HeaderColsList.Where(y => y.DataType.Equals(FDataTypes.Complex.ToString()) && y.OtherTabId > 0).ToArray();
                        if (SubWindows != null && SubWindows.Count() > 0)
                        {
                            for (int j = 0; j < SubWindows.Count(); j++)
                            {
                                var subWindowValue = configData._headerData.GetValue(SubWindows[j].ColumnName);
                                if (subWindowValue != null && subWindowValue.TValue is FTransFeaturesData)
                                {
                                    FTransFeaturesData fConfigData = (FTransFeaturesData)subWindowValue.TValue;

                                    if (fConfigData.HeaderColsList.Count > 0)
                                    {
                                        for (int k = 0; k < fConfigData.HeaderColsList.Count(); k++)
                                        {
                                            if (!HDict.ContainsKey(fConfigData.HeaderColsList[k].ColumnName))
                                            {
                                                HDict.Add(fConfigData.HeaderColsList[k].ColumnName, fConfigData._headerData.GetValue(fConfigData.HeaderColsList[k].ColumnName));
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        cnt = cnt + 1;
                        // status is overwritten on every pass, so it reports only the last row's
                        // print.
                        status = printHelper.PrintProcessForAll(HDict, list, new Dictionary<string, object>(), printVariation);
                    }
                }
            }
            catch (Exception e)
            {
                new MSGHelper().MessageBox(MessageType.Error, e.Message);
            }
            return status;
        }

        /// <summary>
        /// Like the bulk design variant, header sub-windows exclude the grid pass. In the grid
        /// pass, the cell values come from rowData, the single payslip row, for the Complex columns
        /// of every grid in configData.
        /// </summary>
        private List<PrintingDataObjects> AddSubMenuButtonsInPrintingTransactionForBulkPayslip(FTransFeaturesData configData, List<PrintingDataObjects> list, FTransDynamicData rowData)
        {
            var SubWindowsColumn = configData.HeaderColsList.Where(y => y.DataType.Equals(FDataTypes.Complex.ToString()) && y.OtherTabId > 0).ToArray();
            if (SubWindowsColumn != null && SubWindowsColumn.Count() > 0)
            {
                for (int i = 0; i < SubWindowsColumn.Count(); i++)
                {
                    var subWindowValue = configData._headerData.GetValue(SubWindowsColumn[i].ColumnName);
                    if (subWindowValue != null && subWindowValue.TValue is FTransFeaturesData)
                    {
                        FTransFeaturesData fConfigData = (FTransFeaturesData)subWindowValue.TValue;

                        for (int j = 0; j < fConfigData.BfdList.Count(); j++)
                        {
                            var rds = new FIDevExpHelper().GetBodyDataSource(fConfigData.BfdList[j]);

                            if (fConfigData.BfdList[j].RequiredDefaultRow == 1 && fConfigData.BfdList[j].dgBody != null && rds.Count() > 0)
                            {
                                rds.RemoveAt(rds.Count() - 1);
                            }

                            list.Add(new PrintingDataObjects() { Name = fConfigData.BfdList[j].TabName, ObjList = rds });
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < configData.BfdList.Count(); i++)
                {
                    var SubWindowsGrid = configData.BfdList[i].bodyColsList.Where(y => y.DataType.Equals(FDataTypes.Complex.ToString()) && y.OtherTabId > 0).ToArray();
                    if (SubWindowsGrid != null && SubWindowsGrid.Count() > 0)
                    {
                        for (int k = 0; k < SubWindowsGrid.Count(); k++)
                        {
                            var subWindowValue = rowData.GetValue(SubWindowsGrid[k].ColumnName);
                            if (subWindowValue != null && subWindowValue.TValue is FTransFeaturesData)
                            {
                                FTransFeaturesData fConfigData = (FTransFeaturesData)subWindowValue.TValue;

                                for (int j = 0; j < fConfigData.BfdList.Count(); j++)
                                {
                                    var rds1 = new FIDevExpHelper().GetBodyDataSource(fConfigData.BfdList[j]);

                                    if (fConfigData.BfdList[j].RequiredDefaultRow == 1 && fConfigData.BfdList[j].dgBody != null && rds1.Count() > 0)
                                    {
                                        rds1.RemoveAt(rds1.Count() - 1);
                                    }

                                    // Pay component rows (Subwindow101) are split by the Id of
                                    // their PayComponentTypeId value: Ids matching
                                    // MstIdsEnum.Earnings go to "Earnings", those matching
                                    // Deductions go to "Deductions", and rows of any other type go
                                    // to neither. continue then skips the tab-name entry. Example:
                                    // types Earnings, Earnings, Deductions give lists of 2 and 1.
                                    if (SubWindowsGrid[k].OtherTabId == Convert.ToInt32(FOtherTabs.Subwindow101))
                                    {
                                        var Earnings = rds1.Where(x => x.GetCMDTValue("PayComponentTypeId").Id.Equals(Convert.ToInt64(MstIdsEnum.Earnings))).ToList();
                                        var Deductions = rds1.Where(x => x.GetCMDTValue("PayComponentTypeId").Id.Equals(Convert.ToInt64(MstIdsEnum.Deductions))).ToList();
                                        list.Add(new PrintingDataObjects() { Name = "Earnings", ObjList = Earnings });
                                        list.Add(new PrintingDataObjects() { Name = "Deductions", ObjList = Deductions });
                                        continue;
                                    }
                                    list.Add(new PrintingDataObjects() { Name = fConfigData.BfdList[j].TabName, ObjList = rds1 });
                                }
                            }
                        }
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// The screen's main grid, B1 or Body (the name its design gives), which a print layout's
        /// default body reads as "Body1".
        /// </summary>
        private bool IsMainGrid(string address)
        {
            // The comparison is ordinal and case-sensitive against the enum member names; a null
            // address throws instead of returning false.
            return address.Equals(FTabs.B1.ToString()) || address.Equals(FTabs.Body.ToString());
        }
    }
}
