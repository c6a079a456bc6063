/*
 * Maintains loyalty point definitions stored in the FLoyalityPointDef table. On load, the stored
 * rows fill a list grid, and the ByDiscRate flag decides which header fields show and whether the
 * sale-value range grid can be used. A Modify menu click reads one record back by EntityId into
 * the shared header data and the range grid, then switches the screen from Save to Update. The
 * header Save and Update buttons validate the header and ranges, then build an insert or update
 * query. When the range grid has rows, those ranges are written as JSON into the
 * SaleValuesByDiscRate column, and Modify parses that same shape back. All steps share the
 * _configData instance: its header values, header column list and body grids.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using CalroVio.Enums;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using FI_TransDesigner.Enums;
using FI_TransDesigner.Helpers;
using TellaDex.Helpers;
using BelveLin.Helpers;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;


namespace FI_TransDesigner.Loyalti
{
    /// <summary>
    /// Description: Loyality Points Definition Trans Designer Process
    /// </summary>
    public class LoyalityPointsDefinitionUC : LandevelBaseTrans
    {
        public LandevelTransProcess _oth = new LandevelTransProcess();
        private LandevelTransDesigner _dh;
        internal FTransViewModel _viewModel;
        /// <summary>
        /// Filled once in the constructor. It stays empty when the menu item is a user transaction
        /// or when the configuration has no such list.
        /// </summary>
        private List<ScreenLevelFunctionalityData> screenFunctionalityList;
        private MSGHelper _msgh = new MSGHelper();
        private FIDevExpHelper _dexph = new FIDevExpHelper();

        /// <summary>
        /// Description: LoyalityPointsDefinitionUC Class Constructor Call
        /// </summary>
        /// <param name="fmData"></param>
        public LoyalityPointsDefinitionUC(LandevelMenuItemData fmData) : base(fmData)
        {
            FMData = fmData;
            _viewModel = new FTransViewModel(FMData);
            _dh = new LandevelTransDesigner(this);
            _configData = new FTransFeaturesData(0);
            // The designed column layout replaces the placeholder. It is then passed through the
            // screen configuration for this menu item and the logged-in user's role, and the
            // result is what every later step reads.
            _configData = new LoyaltiPointsDefinitionDesign(this).GetLoyaltiDefinationCols();
            _configData = new FApplyScreenConfigHelper().ApplyConfiguration(fmData.MenuItemId, LoginUserSession._userConfigRoleId, _configData);

            screenFunctionalityList = new List<ScreenLevelFunctionalityData>();
            // Screen-level functionality entries are copied only for menu items that are not user
            // transactions.
            if (!fmData.UserTransaction)
            {
                if (_configData.screenFunctionalityList != null)
                    screenFunctionalityList.AddRange(_configData.screenFunctionalityList);
            }
            // Design has to run after _configData is final, because Content is built from it.
            // Tab-key navigation inside the configured tab control is then turned off.
            Design();
            KeyboardNavigation.SetTabNavigation(_configData.tabControl, KeyboardNavigationMode.None);
        }



        /// <summary>
        /// Description: BaseTransaction Loaded 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            // The order matters. The stored rows are loaded first, then the screen loading step
            // runs, then the header fields and range grid are set to match the current ByDiscRate
            // value. Finally the Update button is hidden so the screen opens in Save mode.
            AssingExistingData();
            _oth.ScreenLoadingProcess(_configData, _configData._editTransDetails._EditTransId, viewClicked, FMData, this);
            ByDiscRateCheckboxProcess();
            _dexph.SetColumnVisibilityCollapse(_configData.HeaderColsList, FTransCols.Update.ToString());
        }
        /// <summary>
        /// Description: LoyalityPointsDefinitionUC CheckRowEditEndingData
        /// </summary>
        /// <param name="bfd"></param>
        /// <param name="rowData"></param>
        /// <param name="errorMsg"></param>
        /// <returns></returns>
        public override bool CheckRowEditEndingData(BFD bfd, FTransDynamicData rowData, out string errorMsg)
        {
            // The range check runs only when the first validation passes. A failure from that
            // first validation is returned unchanged, together with its own message.
            var Result = _dh.CheckRowEditEndingProcessValidation(bfd, rowData, out errorMsg);
            if (Result)
            {
                // The edited range row is rejected if its From–To span touches or overlaps any
                // other row already in the By Disc Rate grid.
                if(CheckDataByGivenValues(rowData))
                {
                    return true;
                }
                else
                {
                    errorMsg = "From Sale Value and To Save Value Range Miss match.";
                    return false;
                }
            }
            else
            {
                return Result;
            }
        }
        /// <summary>
        /// Description: LoyalityPointsDefinitionUC DataGridRowEditEnding
        /// </summary>
        /// <param name="bfd"></param>
        /// <returns></returns>
        public override FTransDynamicData DataGridRowEditEnding(BFD bfd)
        {
            return _dh.NewRowData(bfd);
        }

        /// <summary>
        /// Description:LoyalityPointsDefinitionUC Assing Existing Data Call
        /// </summary>
        private void AssingExistingData()
        {
            // Columns are aliased with a B prefix, except EntityId and SaleValuesByDiscRate,
            // because the loop below assigns values by column name. Style 105 turns the date into
            // dd-mm-yyyy text, and rows come back ordered by effective date.
            string LoyaltyDefinationQry = " select EntityId as EntityId,convert(varchar,EffectiveDate,105) as BEffectiveDate,LCardType as BCardType,ForSaleValue as BForSaleValue,Points as BPoints, PointValue as BPointValue,MinRedimPoints as BMinRedimPoints,MaxRedimPoints as BMaxRedimPoints,ByDiscRate as BByDiscRate,SaleValuesByDiscRate as SaleValuesByDiscRate From dbo." + FTables.FLoyalityPointDef.ToString() + " order by EffectiveDate";
            var dataTable = new GetDataBaseResultHelper().GetDataTableByQuery(LoyaltyDefinationQry);
            // When the query returns no table or no rows, the grid is left as it was; it is not
            // cleared.
            if(dataTable != null && dataTable.Rows.Count > 0)
            {
                var bfd = _fdh.GetBFD(FTabs.Body_Loyality_Points_Defination.ToString(), _configData);
                ObservableCollection<FTransDynamicData> HeaderSource = _dexph.GetBodyDataSource(bfd);
                // Old rows are cleared so that reloading does not add duplicates.
                if (HeaderSource.Count > 0)
                    HeaderSource.Clear();

                for (var r = 0; r < dataTable.Rows.Count; r++)
                {
                    // Each row starts from the grid's default dictionary, so any grid column the
                    // query does not return keeps its default value.
                    FTransDynamicData rowData = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfd)));
                 
                    for (var c = 0; c < dataTable.Columns.Count; c++)
                    {
                        DataColumn clmn = dataTable.Columns[c];
                        rowData.AssignKeyValue(clmn.ColumnName, dataTable.Rows[r][clmn]);
                        // SaleValuesByDiscRate and EntityId are also registered as String-typed
                        // members of the row, on top of the plain assignment above.
                        if (clmn.ColumnName.ToString().Equals(FTransCols.SaleValuesByDiscRate.ToString()))
                        {
                            rowData.AddMemberToDict(FTransCols.SaleValuesByDiscRate.ToString(), FDataTypes.String.ToString(), dataTable.Rows[r][clmn]);
                        }
                        if (clmn.ColumnName.ToString().Equals(FTransCols.EntityId.ToString()))
                        {
                            rowData.AddMemberToDict(FTransCols.EntityId.ToString(), FDataTypes.String.ToString(), dataTable.Rows[r][clmn]);
                        }
                    }
                    _dexph.AddItemsToSource(bfd, rowData);
                }
            }
        }

        /// <summary>
        /// Description: LoyalityPointsDefinitionUC Design Calling
        /// </summary>
        private void Design()
        {
            Content = _dh.GetHeaderDesignProcess(_configData);   
        }

        /// <summary>
        /// Description: LoyalityPointsDefinitionUC MenuItemClick
        /// </summary>
        /// <param name="sender"></param>
        /// <returns></returns>
        public override FTransDynamicData MenuItemClick(Object sender)
        {
            // Only the Delete and Modify headers are handled. Delete returns the row produced by
            // the delete step; Modify and any other item return null.
            return MenuItemClicksProcess(sender);
        }
        /// <summary>
        /// Description:MenuItemClicksProcess Calling
        /// </summary>
        /// <param name="sender"></param>
        /// <returns></returns>
        private FTransDynamicData MenuItemClicksProcess(Object sender)
        {
            if (sender != null)
            {
                CustomMenuItem mi = sender as CustomMenuItem;
                if (mi != null)
                {
                    if (mi.Header.Equals("Delete"))
                    {
                       
                            FTransDynamicData rowData = _dh.RowDeleteProcess(mi, _configData, this, false);
                            var bfd1 = _fdh.GetBFD(mi.address, _configData);
                            return rowData;
                        
                    }
                    else if (mi.Header.Equals("Modify"))
                    {
                        RowModifyProcess(mi);
                        
                    }
                   
                }
            }
            return null;
        }

        /// <summary>
        /// Description: LoyalityPointsDefinitionUC Row Modify Process
        /// </summary>
        /// <param name="mi"></param>
        private void RowModifyProcess(CustomMenuItem mi)
        {
            // Modify switches the screen into update mode by showing Update and hiding Save. The
            // Refresh button switches it back.
            _dexph.SetColumnVisibilityVisible(_configData.HeaderColsList, FTransCols.Update.ToString());
            _dexph.SetColumnVisibilityCollapse(_configData.HeaderColsList, FTransCols.Save.ToString());
            var rData = _dh.RowModifyProcess(mi, _configData, this);
            if (rData != null)
            {
                string entityId = rData.GetStringTValue(FTransCols.EntityId.ToString());
                // The id goes through GetNumericSqlValue, so text that is not a number becomes 0
                // in the WHERE clause instead of raw text.
                string modifyQry = "Select * from dbo.FLoyalityPointDef Where EntityId =" + GetNumericSqlValue(entityId);
                var dtb = new GetDataBaseResultHelper().GetDataTableByQuery(modifyQry);
                if (dtb != null && dtb.Rows.Count > 0)
                {
                    var localCMD = _configData._headerData.GetCMDTValue(FCols.LCardType.ToString()).Id;

                    // The header fields are copied from the first returned row. EntityId is the
                    // key, so normally only one row comes back.
                    _configData._headerData.AssignKeyValue(FCols.EffectiveDate.ToString(), dtb.Rows[0][FCols.EffectiveDate.ToString()]);
                    _configData._headerData.AssignKeyValue(FCols.LCardType.ToString(), dtb.Rows[0][FCols.LCardType.ToString()]);
                    _configData._headerData.AssignKeyValue(FCols.ForSaleValue.ToString(), dtb.Rows[0][FCols.ForSaleValue.ToString()]);
                    _configData._headerData.AssignKeyValue(FCols.Points.ToString(), dtb.Rows[0][FCols.Points.ToString()]);
                    _configData._headerData.AssignKeyValue(FCols.PointValue.ToString(), dtb.Rows[0][FCols.PointValue.ToString()]);
                    _configData._headerData.AssignKeyValue(FCols.MinRedimPoints.ToString(), dtb.Rows[0][FCols.MinRedimPoints.ToString()]);
                    _configData._headerData.AssignKeyValue(FCols.MaxRedimPoints.ToString(), dtb.Rows[0][FCols.MaxRedimPoints.ToString()]);
                    _configData._headerData.AssignKeyValue(FTransCols.ByDiscRate.ToString(), dtb.Rows[0][FTransCols.ByDiscRate.ToString()]);
                    // This call must come after ByDiscRate is assigned so the visibility matches
                    // the loaded record. When ByDiscRate is true, it also zeroes the five amount
                    // fields copied just above; for example, a stored Points value of 10 shows as
                    // 0.
                    ByDiscRateCheckboxProcess();
                    // The id is kept in the header data, where UpdateProcess reads it back to
                    // build its WHERE clause.
                    _configData._headerData.AddMemberToDict(FTransCols.EntityId.ToString(), FDataTypes.String.ToString(), entityId);
                    var jsonString = dtb.Rows[0][FTransCols.SaleValuesByDiscRate.ToString()].ToString();
                    // An empty or DBNull JSON column adds no range rows. The grid is cleared
                    // here first.
                    _dexph.ClearBodyDataSource(_dexph.GetBFD(FTabs.Body_Loyality_By_Disc_Rate.ToString(), _configData), _configData._editTransDetails._EditTransId);
                    if (!string.IsNullOrEmpty(jsonString))
                    {
                        // Looping over a JObject gives its JProperty entries, which makes the cast
                        // safe. The text is expected in the shape SaveTransProcess writes:
                        // {"col":{"LCardTypeId":n},"SaleValues":{"SaleValuesData":[...]}}. The col
                        // part is skipped.
                        foreach (JToken item in (IEnumerable<JToken>)JObject.Parse(jsonString))
                        {
                            var jProperty = (JProperty)item;
                            if (jProperty.Name.Equals("SaleValues"))
                            {
                                var jSaleValuesByDiscRate = new JSONHelper().GetJObjectByString(jProperty.Value.ToString())["SaleValuesData"];
                                // If the SaleValues object has no SaleValuesData key, no range
                                // rows are added.
                                if (jSaleValuesByDiscRate != null)
                                {
                                    var bfd = _fdh.GetBFD(FTabs.Body_Loyality_By_Disc_Rate.ToString(), _configData);
                                    foreach (JObject jo in jSaleValuesByDiscRate.Children())
                                    {
                                        FTransDynamicData newRowData = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfd)));
                                        // Each JSON entry becomes one grid row. A missing key
                                        // casts to a null string, and that null is what gets
                                        // assigned.
                                        newRowData.AssignKeyValue(FTransCols.FromSaleValue.ToString(), (string)jo[FTransCols.FromSaleValue.ToString()]);
                                        newRowData.AssignKeyValue(FTransCols.ToSaleValue.ToString(), (string)jo[FTransCols.ToSaleValue.ToString()]);
                                        newRowData.AssignKeyValue(FTransCols.DiscRate.ToString(), (string)jo[FTransCols.DiscRate.ToString()]);
                                        _dexph.AddItemsToSource(bfd, newRowData);
                                    }
                                }

                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Description: CheckDataByGivenValues
        /// </summary>
        /// <param name="rowData"></param>
        /// <returns></returns>
        private bool CheckDataByGivenValues(FTransDynamicData rowData)
        {
            // The check passes when rowData is null or the grid is empty. Each other row is
            // compared by reference, so the row being edited is skipped even if it is already in
            // the grid.
            var bfd = _dexph.GetBFD(FTabs.Body_Loyality_By_Disc_Rate.ToString(), _configData);
            List<FTransDynamicData> bodyItemsSource = _dexph.GetBodyDataSource(bfd).ToList();
            if(rowData != null)
            {
                for (var i = 0; i < bodyItemsSource.Count; i++)
                {
                    decimal rowData_fromSale = rowData.GetDecimalTValue(FTransCols.FromSaleValue.ToString());
                    decimal rowData_ToSale = rowData.GetDecimalTValue(FTransCols.ToSaleValue.ToString());
                    if (bodyItemsSource[i] != rowData)
                    {
                        decimal bodyItemsSource_fromSale = bodyItemsSource[i].GetDecimalTValue(FTransCols.FromSaleValue.ToString());
                        decimal bodyItemsSource_toSale = bodyItemsSource[i].GetDecimalTValue(FTransCols.ToSaleValue.ToString());
                        // Ranges are treated as closed intervals, so the four tests catch every
                        // overlap. Example with an existing range 100–500: a new range 500–800
                        // fails the first test because 500 lies in 100–500. A new range 50–1000
                        // passes the first two tests but fails the third, because 100 lies in
                        // 50–1000. A new range 501–800 passes all four tests.
                        if ((rowData_fromSale >= bodyItemsSource_fromSale && rowData_fromSale <= bodyItemsSource_toSale) || (rowData_ToSale >= bodyItemsSource_fromSale && rowData_ToSale <= bodyItemsSource_toSale) || (bodyItemsSource_fromSale >= rowData_fromSale && bodyItemsSource_fromSale <= rowData_ToSale) || (bodyItemsSource_toSale >= rowData_fromSale && bodyItemsSource_toSale <= rowData_ToSale))
                        {
                            return false;
                        }
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// Description: HeaderRedimPointsValidation
        /// </summary>
        /// <returns></returns>
        private bool HeaderRedimPointsValidation()
        {
            // When ByDiscRate is off, Max must be strictly greater than Min, so Min 100 with Max
            // 100 is rejected. When ByDiscRate is on, only the presence of at least one range row
            // is checked.
            if (!_configData._headerData.GetBooleanTValue(FTransCols.ByDiscRate.ToString()))
            {
                if (_configData._headerData.GetDecimalTValue(FCols.MaxRedimPoints.ToString()) > _configData._headerData.GetDecimalTValue(FCols.MinRedimPoints.ToString()))
                {
                    return true;
                }
                else
                {
                    _msgh.MessageBox(MessageType.Information, "Max Redim Points Should Be Greater Than Redim Eligibility Points.");
                    return false;
                }
            }
            else
            {
                var bfd = _dexph.GetBFD(FTabs.Body_Loyality_By_Disc_Rate.ToString(), _configData);
                List<FTransDynamicData> bodyItemsSource = _dexph.GetBodyDataSource(bfd).ToList();
                if(bodyItemsSource.Count > 0)
                {
                    return true;
                }
                else
                {
                    _msgh.MessageBox(MessageType.Information, "From Sale Values and To Sale Values should not be empty.");
                    return false;
                }
            }
        }

        /// <summary>
        /// Description: LoyalityPointsDefinitionUC LoyaityValidation
        /// </summary>
        /// <returns></returns>
        private bool LoyaityValidationAtSave()
        {
            // The date is read as yyyyMMdd text with single quotes doubled. Any stored row with
            // the same date and card type blocks the save, whatever its ByDiscRate value.
            string effectiveDate = _configData._headerData.GetDateyyyyMMddTValue(FCols.EffectiveDate.ToString());
            long lCardType = _configData._headerData.GetCMDTValue(FCols.LCardType.ToString()).Id;
            string loyaltyDefinationValidate = "if exists(select EffectiveDate from dbo.FLoyalityPointDef where EffectiveDate='" + (effectiveDate ?? string.Empty).Replace("'", "''") + "' and LCardType = " + lCardType + ")\r\n" +
                "select 1\r\n" +
                "else \r\n" +
                "select 0";
            var result = new GetDataBaseResultHelper().GetResultFromDB(loyaltyDefinationValidate);
            // A result of "0" means no matching row exists. Any other result shows the warning and
            // stops the save.
            if(result.Equals("0"))
            {
               return true;
            }
            else
            {
                _msgh.MessageBox(MessageType.Warning, "Loyality already exists for this EffectiveDate, Card Type.");
                return false;
            }
        }

        /// <summary>
        /// Description: LoyalityPointsDefinitionUC LoyaityValidationAtUpdate
        /// </summary>
        /// <param name="entityId"></param>
        /// <returns></returns>
        private bool LoyaityValidationAtUpdate(string entityId)
        {
            string effectiveDate = _configData._headerData.GetDateyyyyMMddTValue(FCols.EffectiveDate.ToString());
            long lCardType = _configData._headerData.GetCMDTValue(FCols.LCardType.ToString()).Id;
            var isByDiscRate = Convert.ToInt32(_configData._headerData.GetBooleanTValue(FTransCols.ByDiscRate.ToString()));
            // At update, a duplicate is matched on date, card type and ByDiscRate, and the record
            // being edited is excluded by EntityId. This rule is narrower than the one used at
            // save. The date here is read as yyyyMMdd, as at save and in the stored value.
            string loyaltyDefinationValidate = "if exists(select EffectiveDate from dbo.FLoyalityPointDef where EffectiveDate='" + (effectiveDate ?? string.Empty).Replace("'", "''") + "' and LCardType = " + lCardType + " and ByDiscRate =" + isByDiscRate + " and EntityId !=" + GetNumericSqlValue(entityId) + ")\r\n" +
                "select 1\r\n" +
                "else \r\n" +
                "select 0";
            var result = new GetDataBaseResultHelper().GetResultFromDB(loyaltyDefinationValidate);
            if (result.Equals("0"))
            {
                return true;
            }
            else
            {
                _msgh.MessageBox(MessageType.Warning, "Loyality already exists for this EffectiveDate, Card Type and By Disc Rate.");
                return false;
            }
        }
        /// <summary>
        /// Description: ConfigureTransaction Window Calling
        /// </summary>
        /// <returns></returns>
        public override bool ConfigureTransaction()
        {
            // Always reports true, whatever happens inside the configuration step.
            new FConfigHelper().DevExpTransConfigProcess(FMData, _configData, this);
            return true;
        }
        /// <summary>
        ///  Description: Trans Config Process
        /// </summary>
        /// <param name="sender"></param>
        /// <returns></returns>
        public override FTransFeaturesData GetTransConfigBtnClick(Object sender)
        {
            // A fresh design layout is returned without the role-based screen configuration that
            // the constructor applies. The restore handler below does the same.
            return new LoyaltiPointsDefinitionDesign(this).GetLoyaltiDefinationCols();
        }
        /// <summary>
        /// Description:Trans Config Restore
        /// </summary>
        /// <param name="sender"></param>
        /// <returns></returns>
        public override FTransFeaturesData GetTransConfigRestoreClick(Object sender)
        {
            return new LoyaltiPointsDefinitionDesign(this).GetLoyaltiDefinationCols();
        }
        /// <summary>
        ///  Description: LoyalityPointsDefinitionUC Button Processs
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="columnData"></param>
        /// <param name="rowData"></param>
        /// <returns></returns>
        public override int ButtonProcess(Object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
            {
                var bfd = new LandevelDesignerHelper().GetBFD(FTabs.Body_Loyality_Points_Defination.ToString(), _configData);
                // Only header columns, whose address starts with "H", are matched by column name.
                // The base ButtonProcess still runs for every click, and its result is what gets
                // returned.
                if (columnData.Address.StartsWith("H"))
                {
                    switch (columnData.ColumnName)
                    {
                        case "Save":
                            SaveProcess();
                            break;
                        case "Update":
                            UpdateProcess();
                            break;
                        case "Configuration":
                            ConfigureTransaction();
                            break;
                        case "Refresh":
                            RefreshTransaction();
                            // After a refresh the screen goes back to Save mode, undoing the
                            // switch made by Modify.
                            _dexph.SetColumnVisibilityCollapse(_configData.HeaderColsList, FTransCols.Update.ToString());
                            _dexph.SetColumnVisibilityVisible(_configData.HeaderColsList, FTransCols.Save.ToString());
                            break;
                    }
                }
            }
            return base.ButtonProcess(sender, columnData, rowData);
        }
        /// <summary>
        /// Description:SaveProcess
        /// </summary>
        /// <returns></returns>
        private bool SaveProcess()
        {
            // The checks short-circuit, so the database duplicate query runs only after the
            // transaction and redeem-points checks have passed.
            if (ValidTransaction() && HeaderRedimPointsValidation() && LoyaityValidationAtSave())
            {
                string savequery = SaveTransProcess();
                string result = new GetDataBaseResultHelper().GetResultFromDB(savequery);
                // Success means the call returned exactly an empty string. Null or any other text
                // returns false, with no message shown here.
                if(result != null && string.IsNullOrEmpty(result))
                {
                    _msgh.MessageBox(MessageType.Warning, "Loyality Points Definition Saved Successfully.");
                    RefreshTransaction();
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Description: Save Trans Process
        /// </summary>
        /// <returns></returns>
        private string SaveTransProcess()
        {
            PrepareQueryHelper helper = new PrepareQueryHelper();
            StringBuilder sb = new StringBuilder();
            Dictionary<string, object> keyValue = new Dictionary<string, object>();

            // The card type id is written both as the LCardType column and inside the JSON as
            // LCardTypeId.
            long localCMD = _configData._headerData.GetCMDTValue(FCols.LCardType.ToString()).Id;

            keyValue.Add(FCols.EffectiveDate.ToString(), helper.GetStringValueForPostingNew(_configData._headerData.GetDateyyyyMMddTValue(FCols.EffectiveDate.ToString())));
            keyValue.Add(FCols.LCardType.ToString(), localCMD);
            keyValue.Add(FCols.ForSaleValue.ToString(), _configData._headerData.GetDecimalTValue(FCols.ForSaleValue.ToString()));
            keyValue.Add(FCols.Points.ToString(), _configData._headerData.GetDecimalTValue(FCols.Points.ToString()));
            keyValue.Add(FCols.PointValue.ToString(), _configData._headerData.GetDecimalTValue(FCols.PointValue.ToString()));
            keyValue.Add(FCols.MinRedimPoints.ToString(), _configData._headerData.GetDecimalTValue(FCols.MinRedimPoints.ToString()));
            keyValue.Add(FCols.MaxRedimPoints.ToString(), _configData._headerData.GetDecimalTValue(FCols.MaxRedimPoints.ToString()));
            // The flag is stored as 1 or 0.
            keyValue.Add(FTransCols.ByDiscRate.ToString(), Convert.ToInt32(_configData._headerData.GetBooleanTValue(FTransCols.ByDiscRate.ToString())));
            var bfd1 = _dexph.GetBFD(FTabs.Body_Loyality_By_Disc_Rate.ToString(), _configData);
            List<FTransDynamicData> bodyItemsSource1 = _dexph.GetBodyDataSource(bfd1).ToList();
            // With an empty range grid, the SaleValuesByDiscRate column is not part of the insert
            // at all.
            if (bodyItemsSource1 != null && bodyItemsSource1.Count > 0)
            {
                var detailJarray = new List<Dictionary<string, object>>();

                for (var r = 0; r < bodyItemsSource1.Count; r++)
                {
                    var details = new Dictionary<string, object>();
                    details.Add(FTransCols.FromSaleValue.ToString(), bodyItemsSource1[r].GetDecimalTValue(FTransCols.FromSaleValue.ToString()));
                    details.Add(FTransCols.ToSaleValue.ToString(), bodyItemsSource1[r].GetDecimalTValue(FTransCols.ToSaleValue.ToString()));
                    details.Add(FTransCols.DiscRate.ToString(), bodyItemsSource1[r].GetDecimalTValue(FTransCols.DiscRate.ToString()));
                    detailJarray.Add(details);
                }

                var detailArray = new
                {
                    SaleValuesData = detailJarray
                };
                JObject jAdditional;
                JObject jDetailContentObject;
                var addtional = new Dictionary<string, object>
                { 
                    { "LCardTypeId", localCMD}
                };

                jAdditional = JObject.Parse(JsonConvert.SerializeObject(new
                {
                    col = addtional
                }));

                jDetailContentObject = JObject.Parse(JsonConvert.SerializeObject(new
                {
                    SaleValues = detailArray
                }));

                // The two objects share no property names, so the merge simply puts them side by
                // side. Example with card type 5 and one range:
                // {"col":{"LCardTypeId":5},"SaleValues":{"SaleValuesData":[{"FromSaleValue":…,"ToSaleValue":…,"DiscRate":…}]}}.
                jAdditional.Merge(jDetailContentObject, new JsonMergeSettings
                {
                    MergeArrayHandling = MergeArrayHandling.Union
                });

                keyValue.Add(FTransCols.SaleValuesByDiscRate.ToString(), helper.GetStringValueForPostingNew(jAdditional.ToString()));
            }
            sb.AppendLine(helper.PrepareInsertQuery(FTables.FLoyalityPointDef.ToString(), keyValue));
            return sb.ToString();
        }
        /// <summary>
        /// Description: LoyalityPointsDefinitionUC UpdateProcess
        /// </summary>
        private void UpdateProcess()
        {
            // Update runs the same header checks as Save but uses the narrower duplicate check
            // that excludes the edited record. Nothing happens, and no message is shown, when no
            // EntityId has been stored by a Modify.
            if (ValidTransaction() && HeaderRedimPointsValidation())
            {
                string entityId = _configData._headerData.GetStringTValue(FTransCols.EntityId.ToString());
                {
                    if (!string.IsNullOrEmpty(entityId) && LoyaityValidationAtUpdate(entityId))
                    {
                        string updateQuery = PrepareUpdateQuery(entityId);
                        string result = new GetDataBaseResultHelper().GetResultFromDB(updateQuery);
                        // The success rule is the same as in Save: only an exactly empty result
                        // counts.
                        if (result != null && string.IsNullOrEmpty(result))
                        {
                            _msgh.MessageBox(MessageType.Warning, "Loyality Points Definition Updated Successfully.");
                            RefreshTransaction();
                        }

                    }

                }
            }
        }
        /// <summary>
        /// Description: PrepareUpdateQuery Call
        /// </summary>
        /// <param name="entityId"></param>
        /// <returns></returns>
        private string PrepareUpdateQuery(string entityId)
        {
            // The key/value set matches SaveTransProcess, so an edited record is written with the
            // same columns and JSON shape as a new one.
            PrepareQueryHelper helper = new PrepareQueryHelper();
            StringBuilder sb = new StringBuilder();
            Dictionary<string, object> keyValue = new Dictionary<string, object>();
            long localCMD = _configData._headerData.GetCMDTValue(FCols.LCardType.ToString()).Id;

            keyValue.Add(FCols.EffectiveDate.ToString(), helper.GetStringValueForPostingNew(_configData._headerData.GetDateyyyyMMddTValue(FCols.EffectiveDate.ToString())));
            keyValue.Add(FCols.LCardType.ToString(), localCMD);
            keyValue.Add(FCols.ForSaleValue.ToString(), _configData._headerData.GetDecimalTValue(FCols.ForSaleValue.ToString()));
            keyValue.Add(FCols.Points.ToString(), _configData._headerData.GetDecimalTValue(FCols.Points.ToString()));
            keyValue.Add(FCols.PointValue.ToString(), _configData._headerData.GetDecimalTValue(FCols.PointValue.ToString()));
            keyValue.Add(FCols.MinRedimPoints.ToString(), _configData._headerData.GetDecimalTValue(FCols.MinRedimPoints.ToString()));
            keyValue.Add(FCols.MaxRedimPoints.ToString(), _configData._headerData.GetDecimalTValue(FCols.MaxRedimPoints.ToString()));
            keyValue.Add(FTransCols.ByDiscRate.ToString(), Convert.ToInt32(_configData._headerData.GetBooleanTValue(FTransCols.ByDiscRate.ToString())));
            var bfd1 = _dexph.GetBFD(FTabs.Body_Loyality_By_Disc_Rate.ToString(), _configData);
            List<FTransDynamicData> bodyItemsSource1 = _dexph.GetBodyDataSource(bfd1).ToList();
            // When the range grid is empty, SaleValuesByDiscRate is not among the columns passed
            // to the update.
            if (bodyItemsSource1 != null && bodyItemsSource1.Count > 0)
            {
                var detailJarray = new List<Dictionary<string, object>>();

                for (var r = 0; r < bodyItemsSource1.Count; r++)
                {
                    var details = new Dictionary<string, object>();
                    details.Add(FTransCols.FromSaleValue.ToString(), bodyItemsSource1[r].GetDecimalTValue(FTransCols.FromSaleValue.ToString()));
                    details.Add(FTransCols.ToSaleValue.ToString(), bodyItemsSource1[r].GetDecimalTValue(FTransCols.ToSaleValue.ToString()));
                    details.Add(FTransCols.DiscRate.ToString(), bodyItemsSource1[r].GetDecimalTValue(FTransCols.DiscRate.ToString()));
                    detailJarray.Add(details);
                }

                var detailArray = new
                {
                    SaleValuesData = detailJarray
                };
                JObject jAdditional;
                JObject jDetailContentObject;
                var addtional = new Dictionary<string, object>
                {
                    { "LCardTypeId", localCMD}
                };

                jAdditional = JObject.Parse(JsonConvert.SerializeObject(new
                {
                    col = addtional
                }));

                jDetailContentObject = JObject.Parse(JsonConvert.SerializeObject(new
                {
                    SaleValues = detailArray
                }));

                jAdditional.Merge(jDetailContentObject, new JsonMergeSettings
                {
                    MergeArrayHandling = MergeArrayHandling.Union
                });

                keyValue.Add(FTransCols.SaleValuesByDiscRate.ToString(), helper.GetStringValueForPostingNew(jAdditional.ToString()));
            }
            // The record is targeted through the numeric form of EntityId, the same one used in
            // the Modify lookup and the update duplicate check.
            sb.AppendLine(helper.PrepareUpdateQuery(FTables.FLoyalityPointDef.ToString(), keyValue, " Where EntityId =" + GetNumericSqlValue(entityId)));
            return sb.ToString();
        }
        /// <summary>
        /// Description: Numeric value for use in a query
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private string GetNumericSqlValue(string value)
        {
            long number;
            // If parsing fails, number stays 0, so the result is always an integer string.
            // Examples: "42" gives "42", "12x" gives "0", null gives "0", and a value too large
            // for long gives "0".
            long.TryParse(value, out number);
            return number.ToString();
        }
        /// <summary>
        /// Description: LoyalityPointsDefinitionUC Check Box Process
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="columnData"></param>
        /// <param name="rowData"></param>
        /// <returns></returns>
        public override int CheckBoxProcess(Object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
            {
                // Only the header ByDiscRate checkbox is handled here. The base CheckBoxProcess
                // runs for every checkbox.
                if (columnData.Address.StartsWith("H"))
                {
                    var bfd = _fdh.GetBFD(FTabs.Body_Loyality_Points_Defination.ToString(), _configData);
                    switch(columnData.ColumnName)
                    {
                        case "ByDiscRate":
                            ByDiscRateCheckboxProcess();
                            break;
                    }
                }
            }
            return base.CheckBoxProcess(sender, columnData, rowData);
        }
        /// <summary>
        /// Description: LoyalityPointsDefinitionUCByDisc Rate Checkbox Process Call
        /// </summary>
        private void ByDiscRateCheckboxProcess()
        {
            // Turning ByDiscRate on hides the five amount fields and sets each to 0m, so a save
            // stores zeros for them. The range grid is switched with false.
            if (_configData._headerData.GetBooleanTValue(FTransCols.ByDiscRate.ToString()))
            {
                _dexph.SetColumnVisibilityCollapse(_configData.HeaderColsList, FCols.MinRedimPoints.ToString());
                _dexph.SetColumnVisibilityCollapse(_configData.HeaderColsList, FCols.MaxRedimPoints.ToString());
                _dexph.SetColumnVisibilityCollapse(_configData.HeaderColsList, FCols.ForSaleValue.ToString());
                _dexph.SetColumnVisibilityCollapse(_configData.HeaderColsList, FCols.Points.ToString());
                _dexph.SetColumnVisibilityCollapse(_configData.HeaderColsList, FCols.PointValue.ToString());

                _configData._headerData.AssignKeyValue(FCols.MinRedimPoints.ToString(), 0m);
                _configData._headerData.AssignKeyValue(FCols.MaxRedimPoints.ToString(), 0m);
                _configData._headerData.AssignKeyValue(FCols.ForSaleValue.ToString(), 0m);
                _configData._headerData.AssignKeyValue(FCols.Points.ToString(), 0m);
                _configData._headerData.AssignKeyValue(FCols.PointValue.ToString(), 0m);

                var bfd1 = _dexph.GetBFD(FTabs.Body_Loyality_By_Disc_Rate.ToString(), _configData);
                _dexph.ReadonlyModifyWindowBodyGrid(bfd1, false);
            }
            else
            {
                // Turning ByDiscRate off shows the fields again without restoring their earlier
                // values. It empties the range grid, so any entered ranges are dropped, and then
                // switches the grid with true.
                _dexph.SetColumnVisibilityVisible(_configData.HeaderColsList, FCols.MinRedimPoints.ToString());
                _dexph.SetColumnVisibilityVisible(_configData.HeaderColsList, FCols.MaxRedimPoints.ToString());
                _dexph.SetColumnVisibilityVisible(_configData.HeaderColsList, FCols.ForSaleValue.ToString());
                _dexph.SetColumnVisibilityVisible(_configData.HeaderColsList, FCols.Points.ToString());
                _dexph.SetColumnVisibilityVisible(_configData.HeaderColsList, FCols.PointValue.ToString());

                var bfd1 = _dexph.GetBFD(FTabs.Body_Loyality_By_Disc_Rate.ToString(), _configData);
                _dexph.ClearBodyDataSource(bfd1, _configData._editTransDetails._EditTransId);
                _dexph.ReadonlyModifyWindowBodyGrid(bfd1, true);
            }
        }

       
    }
}
