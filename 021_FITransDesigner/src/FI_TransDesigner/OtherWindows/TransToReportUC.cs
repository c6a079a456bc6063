/*
 * Lets the user link a transaction menu item to one report through a modal dialog built from a
 * two-column header layout. The constructor builds the column config, has the designer render it
 * into a grid, wraps that grid in a CustomWindow and then blocks in ShowDialog until the window
 * closes. When the module combo loses focus, the report combo is filled from the session menu tree
 * for the chosen module. Save checks both choices and then replaces the stored mapping for the
 * menu item with a single row.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using TellaDex.Helpers;
using FI_MessageLib.Default;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace FI_TransDesigner.OtherWindows
{
    public class TransToReportUC : LandevelBaseTrans
    {
        #region VARIABLES
        /// <summary>
        /// Renders the column config into controls and later finds the Report control by column
        /// name; it is given this instance in the constructor.
        /// </summary>
        LandevelTransDesigner _dh;
        #endregion

        #region PROPERTIES
        #endregion

        #region CONSTRUCTOR
        public CustomWindow cwin;
        private FI_MessageLib.Helper.MSGHelper _msgh;
        /// <summary>
        /// Menu item the chosen report is assigned to; it is the key in both the delete and the
        /// insert in Saveprocess.
        /// </summary>
        int _menuitemId;
        public TransToReportUC(int menuitemId)
        {
            _menuitemId = menuitemId;
            _dh = new LandevelTransDesigner(this);
           
            // _configData must be set before the designer renders the header, because the grid and
            // the later lookups by column name come from its HeaderColsList.
            _configData = GetCustomerSearchCols();
            CustomControls.CustomGrid dgTrans = _dh.GetHeaderDesignProcess(_configData);
            cwin = new CustomWindow(dgTrans, "Save", "Close", "Assign Report To Transaction");
            // A zero height becomes 100 and a zero width becomes 250, and the window then takes
            // those values.
            _configData = this.SetWindowHeightWidth(_configData);
            cwin.Height = _configData.WindowHeight;
            cwin.Width = _configData.WindowWidth;
            // Both handlers are attached before ShowDialog, which does not return until the window
            // closes, so the constructor only finishes once the dialog is done.
            cwin.Loaded += Cwin_Loaded;
            cwin._ButtonOkClickEvent += Cwin__ButtonOkClickEvent;
            cwin.ShowDialog();
        }

        /// <summary>
        /// Save runs only when both combos hold a positive Id; otherwise Validation has already
        /// shown a message and the dialog stays open.
        /// </summary>
        private void Cwin__ButtonOkClickEvent(object sender, RoutedEventArgs e)
        {
            if (Validation())
            {
                Saveprocess();
            }
        }

        /// <summary>
        /// The module is checked before the report, so with neither picked only the module message
        /// appears. An Id of 0 or below counts as not selected.
        /// </summary>
        bool Validation()
        {
            long ModuleId = _configData._headerData.GetCMDTValue(TransToReportEnums.Module.ToString()).Id;
            long ReportId = _configData._headerData.GetCMDTValue(TransToReportEnums.Report.ToString()).Id;
            if (ModuleId > 0)
            {
                if (ReportId > 0)
                {
                    return true;
                }
                else
                {
                    _msgh.MessageBox(0, "Please select Report");
                }
            }
            else
            {
                MessageBox.Show("Please select Module");
            }
            return false;
        }

        void Saveprocess()
        {
            long ReportId = _configData._headerData.GetCMDTValue(TransToReportEnums.Report.ToString()).Id;
            // Deleting every row for this menu item before inserting one means a save always
            // replaces the mapping rather than adding to it. With menu item 42 and report 17 the
            // batch deletes where TransMenuItemId= 42 and then inserts values(42,17).
            string query = "Delete from dbo.LandevelTransactionToReport where TransMenuItemId= " + _menuitemId.ToString() + " Insert into dbo.LandevelTransactionToReport values(" + _menuitemId.ToString() + "," + ReportId.ToString() + ")";
            var data = new GetDataBaseResultHelper().ExecuteQueryFromDB(query);
            // An empty result is taken as success and closes the window; any other result leaves
            // it open.
            if (string.IsNullOrEmpty(data))
            {
                _msgh.MessageBox(0, "Message Report Assigned Successfully");
                cwin.Close();
            }
        }

        #endregion

        #region Combo load process
        /// <summary>
        /// Only the header Module combo is filled here, with the list the menu helper returns for
        /// parent id 3; every call still ends in the base handler, whose result is returned.
        /// </summary>
        public override int ComboBoxLoadedProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null && columnData.Address.StartsWith(FTabs.H.ToString()) && columnData.ColumnName == TransToReportEnums.Module.ToString())
            {
                var wrlist = new MenuListHelper().GetModulesListByMenuItemParentId(3);
                ComboBox cb = sender as ComboBox;
                if (cb != null)
                {
                    cb.ItemsSource = wrlist;
                }
            }
            return base.ComboBoxLoadedProcess(sender, columnData, rowData);
        }

        /// <summary>
        /// When focus leaves the Module combo, the Report combo's items are replaced with the
        /// reports under the chosen module, so picking another module reloads the list. Nothing
        /// changes while no module is picked.
        /// </summary>
        public override int LostKeyboardFocus(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null && columnData.Address.StartsWith(FTabs.H.ToString()) && columnData.ColumnName == TransToReportEnums.Module.ToString())
            {
                long ModuleId = _configData._headerData.GetCMDTValue(TransToReportEnums.Module.ToString()).Id;
                if (ModuleId > 0)
                {
                    List<CommonMstData> Reportslist = new List<CommonMstData>();
                    Reportslist = GetReportsList(Convert.ToInt32(ModuleId), Reportslist);
                    // The Report control is looked up by column name among the header columns; if
                    // it is missing or is not a ComboBox, the list is discarded.
                    var control = _dh.GetControlByColumnName(_configData.HeaderColsList.ToArray(), TransToReportEnums.Report.ToString());
                    if (control != null)
                    {
                        if (control is ComboBox)
                        {
                            ComboBox cb = control as ComboBox;
                            if (cb != null)
                            {
                                cb.ItemsSource = Reportslist;
                            }
                        }
                    }
                }
            }
            return base.LostKeyboardFocus(sender, columnData, rowData);
        }

        /// <summary>
        /// Walks the session menu tree depth first, appending to the same list and returning it.
        /// Children of moduleId with MenuItemTypeId 0 are descended into, and any other child is
        /// added as a report. Example: module 5 has A (id 7, type 0) and B (id 8, type 2), and A
        /// has C (id 9, type 1); the result is [C, B], because A's subtree is added before B.
        /// </summary>
        List<CommonMstData> GetReportsList(int moduleId, List<CommonMstData> list)
        {
            // Parent ids are compared by their string form.
            var particulars = LoginUserSession._mainWindowPanelmenuItemList.Where(x => x._Data.MenuItemParentId.ToString().Equals(moduleId.ToString())).ToList();
            if (particulars != null && particulars.Count > 0)
            {
                for (int i = 0; i < particulars.Count; i++)
                {
                    if (particulars[i]._Data.MenuItemTypeId == 0)
                    {
                        list = GetReportsList(particulars[i]._Data.MenuItemId, list);
                    }
                    else
                    {
                        CommonMstData c = new CommonMstData();
                        c.Id = particulars[i]._Data.MenuItemId;
                        c.Name = particulars[i]._Data.MenuItemName;
                        list.Add(c);
                    }
                }
            }
            return list;
        }

        #endregion
        #region define config module cols
        private FTransFeaturesData SetWindowHeightWidth(FTransFeaturesData configdata)
        {
            if (configdata.WindowHeight == 0)
            {
                configdata.WindowHeight = 100;
            }
            if (configdata.WindowWidth == 0)
            {
                configdata.WindowWidth = 250;
            }
            return configdata;
        }

        #region EvenHandlers
        private void Cwin_Loaded(object sender, RoutedEventArgs e)
        {
            FControlsFocusHelper cf = new FControlsFocusHelper();
            cf.ScreenOpenFirstControlGotFocus(_configData);
        }

        #endregion

        #endregion
        #region define config module cols
        /// <summary>
        /// get the view columns
        /// </summary>
        public FTransFeaturesData GetCustomerSearchCols()
        {
            FTransFeaturesData ItemTransD = new FTransFeaturesData(0);
            ItemTransD.DefaultVS = FVSeriesName.SO.ToString();
            var hfd = new HFD(0);
            hfd.address = FTabs.H.ToString();
            hfd.RequiredPopup = false;
            hfd.RowDefinitions = 0;

            #region Header Data

            // Each position is the list count before the add, so Module gets 0 and Report gets 1.
            int position1 = Enumerable.Count(ItemTransD.HeaderColsList);
            ItemTransD.HeaderColsList.Add(new Module(position1, hfd.address).colData);
            position1 = Enumerable.Count(ItemTransD.HeaderColsList);
            ItemTransD.HeaderColsList.Add(new Report(position1, hfd.address).colData);
            // Both columns carry the header address H, the prefix the combo handlers test for
            // before they act.
            ItemTransD.HfdList.Add(hfd);
            #endregion
            return ItemTransD;
        }

        #endregion
    }
    #region module details
    /// <summary>
    /// Header column for the module combo; its ColumnName is the key that Validation and the combo
    /// handlers use to find its value.
    /// </summary>
    public struct Module
    {
        public TransColumnPropertiesData colData;

        public Module(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = TransToReportEnums.Module.ToString(),
                DataType = FDataTypes.ComboBox.ToString(),
                Caption = "Module",
                Position = position,
                Address = address,
                Width = 230,
                IsRequired = true
            };
        }
    }
    #endregion
    #region report details
    public struct Report
    {
        public TransColumnPropertiesData colData;
        public Report(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = TransToReportEnums.Report.ToString(),
                DataType = FDataTypes.ComboBox.ToString(),
                Caption = "Report",
                Position = position,
                Address = address,
                Width = 230,
                IsRequired = true
            };
        }
    }
    #endregion
}
