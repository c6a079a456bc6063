/*
 * Lets users edit the key/value pairs stored in the FI_Trans_ERP_RateConversion table. The
 * constructor builds the layout from ERPRateConversionDesign, applies role configuration, renders
 * the header and then loads every stored row into the BF grid. Row editing and the Delete menu
 * item are handed to the designer helper. Pressing Save replaces the table's contents: it deletes
 * all rows, then inserts one row per grid row. Only when both steps report success does it record
 * history XML and show a success message.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using BelveLin.Helpers;
using CalroVio.Enums;
using FI_MessageLib.Helper;
using System.Windows.Controls;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System.Collections.ObjectModel;
using System.Windows;
using TellaDex.Helpers;
using System.Xml.Linq;

namespace BelveRel.ERPTransactions
{
    public class ERPRateConversionUC : FusilBaseTrans 
    {
        // Helpers
        public FusilTransProcess _oth;
        private FusilTransDesigner _dh;
        internal FTransViewModel _viewModel;
        internal FIDevExpHelper _dexph;
        private MSGHelper _msgh;

        public ERPRateConversionUC(FusilMenuItemData fmData)
            : base(fmData)
        {
            FMData = fmData;

            _viewModel = new FTransViewModel(FMData);

            _dh = new FusilTransDesigner(this);

            _configData = new FTransFeaturesData(0);

            _configData = new ERPRateConversionDesign(this).GetRateConversionCols();
            // The screen's menu item id and the logged-in user's role id go to ApplyConfiguration,
            // which may adjust the design layout for that role before Design renders it.
            _configData = new FApplyScreenConfigHelper().ApplyConfiguration(fmData.MenuItemId, FI_SessionLib.Constants.LoginUserSession._userConfigRoleId, _configData);
            Design();
            GetExistsData();
        }

        private void GetExistsData()
        {
            try
            {
                var defaultData = _fdh.GetBFD(FTabs.BF.ToString(), _configData);
                string sql = "select * from dbo.FI_Trans_ERP_RateConversion";
                DataTable dataTable = new GetDataBaseResultHelper().GetDataTableByQuery(sql);
                var bodyData = _dexph.GetBodyDataSource(defaultData);
                // A null or empty table leaves the grid untouched. Otherwise each database row
                // becomes a fresh grid row, built from the BF default dictionary, with Keys and
                // Value copied in as strings.
                if (dataTable != null && dataTable.Rows.Count > 0)
                {
                    for (int i = 0; i < dataTable.Rows.Count; i++)
                    {
                        var newRowdata = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(defaultData)));
                        newRowdata.AssignKeyValue("Keys", dataTable.Rows[i]["Keys"].ToString());
                        newRowdata.AssignKeyValue("Value", dataTable.Rows[i]["Value"].ToString());
                        bodyData.Add(newRowdata);
                    }
                }
            }
            catch (Exception e)
            {
                // Any failure while loading is shown in a message box and not rethrown, so the
                // constructor still finishes.
                System.Windows.MessageBox.Show(e.Message);
            }
        }

        /// <summary>
        /// Description: Design
        /// </summary>
        private void Design()
        {
            Content = _dh.GetHeaderDesignProcess(_configData);
        }

        /// <summary>
        /// Description:  MenuItemClick
        /// Dev Logic Name: MenuItemClick
        /// </summary>
        /// <param name="sender"></param>
        /// <returns></returns>
        public override FTransDynamicData MenuItemClick(object sender)
        {
            return MenuItemClicksProcess(sender);
        }

        /// <summary>
        /// Description:  MenuItemClicksProcess
        /// Dev Logic Name: MenuItemClicksProcess
        /// </summary>
        /// <param name="sender"></param>
        /// <returns></returns>
        private FTransDynamicData MenuItemClicksProcess(object sender)
        {
            if (sender != null)
            {
                CustomMenuItem itm = sender as CustomMenuItem;
                // Only the Delete item does anything; every other sender returns null.
                if (itm != null && itm.Header.Equals("Delete"))
                {
                    return _dh.RowDeleteProcess(itm, _configData, this, false);
                }
            }
            return null;
        }
        public override bool CheckRowEditEndingData(BFD bfd, FTransDynamicData rowData, out string errorMsg)
        {
            return _dh.CheckRowEditEndingProcessValidation(bfd, rowData, out errorMsg);
        }
        public override FTransDynamicData DataGridRowEditEnding(BFD bfd)
        {
            return _dh.NewRowData(bfd);
        }
        public override int ButtonProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            // A StartsWith test on "H" also matches addresses such as H0. Only a column named Save
            // triggers any action, and the method always returns 0.
            if (columnData != null && columnData.Address.StartsWith(FTabs.H.ToString()))
            {
                var defaultData = _fdh.GetBFD(FTabs.BF.ToString(), _configData);
                if (columnData.ColumnName == "Save")
                {
                    SaveProcess();
                }
            }

            return 0;
        }
        private void SaveProcess()
        {
            // An empty result string counts as success. Any other result stops the process, with
            // no insert, no history and no message.
            string deleteSql = "Delete from dbo." + ERPTables.FI_Trans_ERP_RateConversion.ToString();
            var result = new BelveLin.Helpers.GetDataBaseResultHelper().ExecuteQueryFromDB(deleteSql);
            if (string.IsNullOrEmpty(result))
            {
                string msg = string.Empty;
                XElement actualData;
                // When the prepared query is empty, the insert is skipped and msg stays empty, so
                // history and the success message still follow.
                var insertQuery = PrepareInsertQuey(out actualData);
                if (!string.IsNullOrEmpty(insertQuery))
                {
                    msg = new GetDataBaseResultHelper().ExecuteQueryFromDB(insertQuery);
                }
                if (string.IsNullOrEmpty(msg))
                {
                    new TellaDex.Helpers.MstListHelper().SaveFScreenSaveHistory((int)CalroVio.Enums.MenuItemId.ERPRateConversion, actualData, "");
                    _msgh.MessageBox(MessageType.SuccessMsgType, "Rate Conversion Values Saved Successfully.");
                }
            }
        }
        /// <summary>
        /// Description:  PrepareInsertQuey
        /// Dev Logic Name: PrepareInsertQuey
        /// </summary>
        /// <returns></returns>
        private string PrepareInsertQuey(out XElement historyXml)
        {
            List<Dictionary<string, object>> rows = new List<Dictionary<string, object>>();
            var bfd = _fdh.GetBFD(FTabs.BF.ToString(), _configData);
            ObservableCollection<FTransDynamicData> bodyDataSource = _dexph.GetBodyDataSource(bfd);
            historyXml = new XElement("ERPRateConversion");
            for (int i = 0; i < bodyDataSource.Count; i++)
            {
                var row = new Dictionary<string, object>();
                // Each value is wrapped in single quotes with any embedded quotes doubled, and
                // null becomes empty. For example, a'b becomes 'a''b'.
                row.Add("Keys", "'" + (bodyDataSource[i].GetStringTValue("Keys") ?? string.Empty).Replace("'", "''") + "'");
                row.Add("Value", "'" + (bodyDataSource[i].GetStringTValue("Value") ?? string.Empty).Replace("'", "''") + "'");
                rows.Add(row);
                // History stores the raw grid values without quoting, under the attribute names
                // Key and Value.
                historyXml.Add(new XElement("ERPRateConversionData",
                new XAttribute("Key", bodyDataSource[i].GetStringTValue("Keys")),
                new XAttribute("Value", bodyDataSource[i].GetStringTValue("Value"))));
            }
            // The helper gets the table name and one dictionary per grid row, in the grid's
            // current order.
            return new PrepareQueryHelper().PrepareInsertQueryForCollection(ERPTables.FI_Trans_ERP_RateConversion.ToString(), rows);
        }
    }
}
