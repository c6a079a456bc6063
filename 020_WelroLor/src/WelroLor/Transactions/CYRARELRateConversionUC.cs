/*
 * Edits a two-column key/value table, dbo.CYRARELRateConversion, in a grid screen. The constructor
 * builds the layout with RateConversionDesign, applies the role-based screen configuration,
 * renders the header, then loads the stored rows into the body grid. Pressing the header Save
 * button deletes every stored row and inserts the grid's rows with their quotes escaped, then
 * records an XML history of the saved pairs. Row deletion from the context menu and row validation
 * are passed on to the designer helper.
 */
using CalroVio.Enums;
using System.Xml.Linq;
using BelveLin.Helpers;
using TellaDex.Helpers;
using CalveRel.Constants;
using System;
using System.Data;
using System.Linq;
using System.Windows;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using FI_MessageLib.Helper;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;

namespace WelroLor.Transactions
{
    public class CYRARELRateConversionUC : LandevelBaseTrans
    {
        public LandevelTransProcess _oth;
        /// <summary>
        /// Builds the screen content and handles row deletion, row validation and new-row creation
        /// for this screen.
        /// </summary>
        private LandevelTransDesigner _dh;
        internal FTransViewModel _viewModel;
        internal FIDevExpHelper _dexph;
        private MSGHelper _msgh;

        /// <summary>
        /// The order matters: _configData must be fully built before Design renders it and before
        /// GetExistsData looks up the B1 body definition in it.
        /// </summary>
        public CYRARELRateConversionUC(LandevelMenuItemData fmData) : base(fmData)
        {
            FMData = fmData;
            _viewModel = new FTransViewModel(FMData);
            _dh = new LandevelTransDesigner(this);
            _configData = new FTransFeaturesData(0);
            _configData = new RateConversionDesign(this).GetRateConversionCols();
            // The saved configuration for this menu item and the user's role is applied on top of
            // the column set from RateConversionDesign, so the final columns may differ from the
            // coded ones.
            _configData = new FApplyScreenConfigHelper().ApplyConfiguration(fmData.MenuItemId, LoginUserSession._userConfigRoleId, _configData);
            Design();
            GetExistsData();

        }
        private void GetExistsData()
        {
            try
            {
                // B1 is the body address set in GetRateConversionCols.
                BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                string query = "select * from dbo.CYRARELRateConversion";
                DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
                ObservableCollection<FTransDynamicData> bodyDataSource = _dexph.GetBodyDataSource(bfd);
                // A null or empty result leaves the grid with whatever rows it already has.
                if (dt != null && dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // Each loaded row starts from the body's default values, and only Keys and
                        // Value are then overwritten. ToString turns a DBNull cell into an empty
                        // string.
                        var newData = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfd)));
                        newData.AssignKeyValue("Keys", dt.Rows[i]["Keys"].ToString());
                        newData.AssignKeyValue("Value", dt.Rows[i]["Value"].ToString());
                        bodyDataSource.Add(newData);

                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure is shown to the user, and rows added before the failure stay in the
                // grid.
                MessageBox.Show(ex.Message);
            }
        }
        private void Design()
        {
            Content = _dh.GetHeaderDesignProcess(_configData);
        }
        public override FTransDynamicData MenuItemClick(object sender)
        {
            return MenuItemClicksProcess(sender);

        }

        /// <summary>
        /// Only a CustomMenuItem whose Header is "Delete" is handled, which is the item
        /// GetRateConversionCols attaches to the B1 body. Every other sender gives null.
        /// </summary>
        private FTransDynamicData MenuItemClicksProcess(object sender)
        {
            if (sender != null)
            {
                var customMenu = sender as CustomMenuItem;
                if (customMenu != null)
                {
                    if (customMenu.Header.Equals("Delete"))
                    {
                        return _dh.RowDeleteProcess(customMenu, _configData, this, false);
                    }
                }
            }
            return null;
        }
        public override bool CheckRowEditEndingData(BFD bfd, FTransDynamicData rowData, out string errorMsg)
        {
            return _dh.CheckRowEditEndingProcessValidation(bfd, rowData, out errorMsg);
        }
        /// <summary>
        /// For getting Cloned Data in BodyDataSource
        /// </summary>
        public override FTransDynamicData DataGridRowEditEnding(BFD bfd)
        {
            return _dh.NewRowData(bfd);
        }
        /// <summary>
        /// Only header columns count here, meaning addresses starting with "H" such as H0. Save is
        /// the only name acted on, and the method always returns 0.
        /// </summary>
        public override int ButtonProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            int result = 0;
            if (columnData != null && columnData.Address.StartsWith("H"))
            {
                var h = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                if (columnData.ColumnName == "Save")
                {
                    SaveProcess();
                }
            }
            return result;
        }
        /// <summary>
        /// An empty string from ExecuteQueryFromDB is read as success. The delete runs first, so
        /// the table is replaced by the grid contents rather than merged with them. If the delete
        /// reports an error, nothing else runs.
        /// </summary>
        private void SaveProcess()
        {
            var query1 = "Delete from dbo." + CYRARELTables.CYRARELRateConversion.ToString();
            var result = new GetDataBaseResultHelper().ExecuteQueryFromDB(query1);
            if (string.IsNullOrEmpty(result))
            {
                string queryResult = string.Empty;
                XElement xDocumentHistory;
                var query = PrepareInsertQuey(out xDocumentHistory);
                // With no grid rows the insert query may be empty. queryResult then stays empty,
                // so the history and success message are still written.
                if (!string.IsNullOrEmpty(query))
                {
                    queryResult = new GetDataBaseResultHelper().ExecuteQueryFromDB(query);
                }
                // An error text from the insert skips both the history record and the success
                // message.
                if (string.IsNullOrEmpty(queryResult))
                {
                    new MstListHelper().SaveFScreenSaveHistory((int)Enums.MenuItemId.RateConversion, xDocumentHistory, "");
                    _msgh.MessageBox(MessageType.Message, "Rate Conversion Values Saved Successfully.");
                }
            }
        }
        /// <summary>
        /// Builds one column dictionary per grid row for the bulk insert. Each value is quoted with
        /// its inner quotes doubled, so O'Brien becomes 'O''Brien'. The history XML stores the raw
        /// text under the attributes Key and Value.
        /// </summary>
        private string PrepareInsertQuey(out XElement historyXml)
        {
            var queryStrings = new List<Dictionary<string, object>>();
            var bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
            historyXml = new XElement("ERPRateConversion");
            var bodyData = _dexph.GetBodyDataSource(bfd);
            for (int i = 0; i < bodyData.Count; i++)
            {
                Dictionary<string, object> cols = new Dictionary<string, object>();

                cols.Add("Keys", "'" + EscapeSqlText(bodyData[i].GetStringTValue("Keys")) + "'");
                cols.Add("Value", "'" + EscapeSqlText(bodyData[i].GetStringTValue("Value")) + "'");
                queryStrings.Add(cols);
                historyXml.Add(new XElement("ERPRateConversionData",
                            new XAttribute("Key", bodyData[i].GetStringTValue("Keys")),
                      new XAttribute("Value", bodyData[i].GetStringTValue("Value"))));
            }
            return new PrepareQueryHelper().PrepareInsertQueryForCollection(CYRARELTables.CYRARELRateConversion.ToString(), queryStrings);
        }
        /// <summary>
        /// A null value becomes an empty string, and each single quote becomes two.
        /// </summary>
        private static string EscapeSqlText(string value)
        {
            return (value ?? string.Empty).Replace("'", "''");
        }
    }
    /// <summary>
    /// Produces the screen layout. It has two layout rows with heights 10 and 90, a header H0
    /// holding only the Save button, and a body B1 with Keys and Value columns and a Delete context
    /// menu item.
    /// </summary>
    public struct RateConversionDesign
    {
        private IFContextMenu _icontextMenu;

        public RateConversionDesign(object obj)
        {
            // This is null when the passed object does not implement IFContextMenu. The value is
            // handed to the Delete menu item.
            _icontextMenu = obj as IFContextMenu;
        }
        public FTransFeaturesData GetRateConversionCols()
        {
            FTransFeaturesData _configData = new FTransFeaturesData(0);
            _configData.DesignList.Add(new TransConfigDesignData()
            {
                Row = 0,
                RowHeight = 10
            });
            _configData.DesignList.Add(new TransConfigDesignData()
            {
                Row = 1,
                RowHeight = 90
            });
            _configData.DefaultVS = "RC";
            var hfd = new HFD(0);
            hfd.GBRequired = false;
            hfd.RequiredPopup = false;
            hfd.address = FTabs.H0.ToString();
            hfd.RowDefinitions = 0;
            // The position equals the current header column count, which is 0 here because the
            // list was just created.
            _configData.HeaderColsList.Add(GetSave(_configData.HeaderColsList.Count(), hfd.address));
            _configData.HfdList.Add(hfd);
            /*********************Body***********************/

            BFD bfd = new BFD(1);
            bfd.TabName = "Products";
            bfd.RequiredFooter = 1;
            bfd.address = FTabs.B1.ToString();
            bfd.RequiredDefaultRow = 1;
            var customMenuItem = new CustomMenuItem(_icontextMenu, "Delete");
            customMenuItem.address = bfd.address;
            bfd._menuItemsList = new CustomMenuItem[]
            {
                customMenuItem
            };
            bfd.RowDefinitions = 1;
            // The pre-increment gives Keys position 1 and Value position 2.
            var CPos = 0;
            bfd.bodyColsList.Add(GetKey(++CPos, bfd.address));
            bfd.bodyColsList.Add(GetValue(++CPos, bfd.address));
            _configData.BfdList.Add(bfd);
            return _configData;
        }
        private TransColumnPropertiesData GetSave(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = "Save",
                DataType = FDataTypes.StButton.ToString(),
                Position = position,
                Address = address,
                Caption = "Save",
                ToolTip = "Save"
            };
        }
        private TransColumnPropertiesData GetKey(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = "Keys",
                DataType = FDataTypes.STString.ToString(),
                Position = position,
                Address = address,
                Width = 150,
                Caption = "Keys (PRate)"
            };
        }
        /// <summary>
        /// Value is the only body column marked as required.
        /// </summary>
        private TransColumnPropertiesData GetValue(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = "Value",
                DataType = FDataTypes.STString.ToString(),
                Position = position,
                Address = address,
                Width = 200,
                IsRequired = true,
                Caption = "Value(Converting to Alphabets)"
            };
        }
    }
}
