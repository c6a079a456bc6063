/*
 * Defines column descriptors for a barcode grid and drives a modal window for editing one sales or
 * purchase row whose item carries barcodes. Each Process method stores the transaction
 * configuration and opens the row window. It fills the window's barcode grid with one row per
 * barcode of the edited row, each with a current-stock lookup, then blocks on ShowDialog. The OK
 * handler checks the window quantity against that grid by item type, copies the window header back
 * into the row, rebuilds the row's barcode list and joined names, and re-runs the main grid's
 * summary and bill calculations. The modifyWin and _configdata fields carry state from the Process
 * call to the OK handler, so one window is tracked at a time.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using BelveLin.Helpers;
using CalroVio.Enums;
using TellaDex.Helpers;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using GarbeVik.Helpers;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Loyalti;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System.Windows;
using System.Data;

namespace WelroLor.Transactions
{
    /// <summary>
    /// Hidden, read-only long column that binds grid field Int_1 to the Int_1 column of the product
    /// barcode details table; position and address are passed through as given.
    /// </summary>
    public struct SWBarcodeId
    {
        /// <summary>
        /// Set only by the constructor, so a default-constructed struct leaves colData null.
        /// </summary>
        public TransColumnPropertiesData colData;
        public SWBarcodeId(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.Int_1.ToString(),
                DataType = FDataTypes.Long.ToString(),
                Caption = "BarcodeId",
                Position = position,
                Address = address,
                IsReadOnly = true,
                IsHidden = true,
                TableName = CYRARELTables.CYRARELProductBarcodeDetails.ToString(),
                TableColumnName = FCols.Int_1.ToString(),
            };
        }
    }
    /// <summary>
    /// Same shape as SWBarcodeId, but bound to Int_2 in both the grid and the barcode details
    /// table.
    /// </summary>
    public struct SWBId
    {
        public TransColumnPropertiesData colData;
        public SWBId(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.Int_2.ToString(),
                DataType = FDataTypes.Long.ToString(),
                Caption = "BId",
                Position = position,
                Address = address,
                IsReadOnly = true,
                IsHidden = true,
                TableName = CYRARELTables.CYRARELProductBarcodeDetails.ToString(),
                TableColumnName = FCols.Int_2.ToString(),
            };
        }
    }
    /// <summary>
    /// The grid column is named BarcodeQty while the table column is Dec_Qty, so the grid name and
    /// the stored name differ.
    /// </summary>
    public struct SWBalQty
    {
        public TransColumnPropertiesData colData;
        public SWBalQty(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = CYRARELColNames.BarcodeQty.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                Caption = "Barcode Qty",
                Position = position,
                Address = address,
                IsReadOnly = true,
                IsHidden = true,
                TableName = CYRARELTables.CYRARELProductBarcodeDetails.ToString(),
                TableColumnName = FCols.Dec_Qty.ToString(),
            };
        }
    }
    /// <summary>
    /// Visible, read-only decimal column of width 80 with no TableName, so it is not bound to a
    /// table column here.
    /// </summary>
    public struct SWTotalQty
    {
        public TransColumnPropertiesData colData;
        public SWTotalQty(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = "TotalQty",
                DataType = FDataTypes.Decimal.ToString(),
                Caption = "Row Qty",
                Position = position,
                Address = address,
                IsReadOnly = true,
                Width=80,
            };
        }
    }
    /// <summary>
    /// Editable Boolean checkbox in Bool_3; unlike the id columns it is neither hidden nor
    /// read-only.
    /// </summary>
    public struct SWSelect
    {
        public TransColumnPropertiesData colData;
        public SWSelect(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.Bool_3.ToString(),
                DataType = FDataTypes.Boolean.ToString(),
                Position = position,
                Address = address,
                Caption = "Select",
                Width = 60,
            };
        }
    }
    /// <summary>
    /// String column in Str_2 whose tooltip gives the header text.
    /// </summary>
    public struct SWAutoSelect
    {
        public TransColumnPropertiesData colData;
        public SWAutoSelect(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.Str_2.ToString(),
                DataType = FDataTypes.String.ToString(),
                Position = position,
                Address = address,
                Caption = "Auto Select",
                ToolTip = "Auto Select Barcodes For Delete",
                Width = 120
            };
        }
    }
    /// <summary>
    /// String column named DeleteRows with no FCols slot and no table binding.
    /// </summary>
    public struct SWDeleteSelected
    {
        public TransColumnPropertiesData colData;
        public SWDeleteSelected(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = "DeleteRows",
                DataType = FDataTypes.String.ToString(),
                Position = position,
                Address = address,
                Caption = "Delete selected Barcodes",
                Width=180
            };
        }
    }
    public class CYRARELModifyHelper
    {
        FusilDesignerHelper _fdh = new FusilDesignerHelper();
        FIDevExpHelper _dexph = new FIDevExpHelper();
        /// <summary>
        /// Main transaction configuration, replaced by each Process call. The OK handlers read it
        /// to reach the main B1 grid, while barcode data comes from the window's own _configData.
        /// </summary>
        FTransFeaturesData _configdata;
        /// <summary>
        /// Window from the latest Process call. AssignModifyWindowBodyDataSource and both OK
        /// handlers dereference it, so it must be created before either runs.
        /// </summary>
        CYRARELModifyRowWindow modifyWin;
        MSGHelper _msgh = new MSGHelper();


        #region SALES
        ObservableCollection<LoyalityCardsDefinationData> _loyalityCardsDefination;
        /// <summary>
        /// Opens the sales row window modally and returns the same rowData reference it was given
        /// once the dialog closes; any edits are made by btnSaleOk_Click while the dialog is open.
        /// </summary>
        public FTransDynamicData ProcessForSalesModifyRow(List<TransColumnPropertiesData> colsList, FTransDynamicData rowData, string currentCellValue, IFControls ifBaseControls, FTransFeaturesData configData, ObservableCollection<LoyalityCardsDefinationData> loyalityCardsDefination)
        {
            _configdata = configData;
            // A null argument keeps the definitions from an earlier call, which
            // AssignCashCardValues later uses.
            if (loyalityCardsDefination != null)
            {
                _loyalityCardsDefination = loyalityCardsDefination;
            }
           
            // The main B1 body is passed to the window alongside the row being edited.
            var bfd = _fdh.GetBFD(FTabs.B1.ToString(), configData);
            modifyWin = new CYRARELModifyRowWindow(FOtherTabs.CYRARELSalesModify, colsList, rowData, ifBaseControls,currentCellValue,bfd, configData._editTransDetails);
            // The handler is attached to a newly created window on each call, so handlers do not
            // pile up on one window.
            modifyWin._cwin._ButtonOkClickEvent += new FI_MessageLib.Default.CustomWindow.ButtonOkRoutedEventHandler(btnSaleOk_Click);
            // Must come after the window is built, because the barcode grid is reached through
            // modifyWin._configData. The bin id is the Id of the header's Con_11 entry.
            AssignModifyWindowBodyDataSource(rowData, configData._headerData.GetCMDTValue(FCols.Con_11.ToString()).Id, configData._editTransDetails.EditCatogery);
            modifyWin._cwin.ShowDialog();
            return rowData;
        }
        void btnSaleOk_Click(object sender, RoutedEventArgs e)
        {
            if (modifyWin != null)
              

            {
                // Nothing is written back and Close is not called here unless OK was pressed and
                // the quantity check for the item type passes.
                if (modifyWin._cwin.OKClicked && SalesBarcodeCheckForEdit(modifyWin._configData, modifyWin._rowData))
                {
                    // Copies every window header entry into the row under the same key,
                    // overwriting values the row already holds.
                    for (int m = 0; m < modifyWin._configData._headerData._MyDict.Count; m++)
                    {
                        var item = modifyWin._configData._headerData._MyDict.ElementAt(m);
                        FTransValuesData headerrow = modifyWin._configData._headerData.GetValue(item.Key);
                        modifyWin._rowData.AssignKeyValue(item.Key, headerrow.TValue);
                    }
                    // Adds an Int_16 member typed Boolean with value 1 to the row.
                    modifyWin._rowData.AddMemberToDict(FCols.Int_16.ToString(), FDataTypes.Boolean.ToString(), 1);

                    var bfd = _fdh.GetBFD(FTabs.BarcodesConifg.ToString(), modifyWin._configData);
                    List<CommonMstData> barcodelist = new List<CommonMstData>();
                    // Rebuilds the barcode list from the window grid. Each barcode's Tag becomes
                    // the row's Str_1 status text, which is "Available" or "Sold" for rows added
                    // by AssignModifyWindowBodyDataSource.
                    var lstdata = new FI_TransDesigner.Helpers.FIDevExpHelper().GetBodyDataSource(bfd).ToList();
                    if (lstdata != null && lstdata.Count > 0)
                    {
                        for (int k = 0; k < lstdata.Count; k++)
                        {
                            var resultrow = lstdata[k];
                            var item = resultrow.GetCMDTValue(FCols.Lst_1.ToString());
                            item.Tag = resultrow.GetStringTValue(FCols.Str_1.ToString());
                            barcodelist.Add(item);
                        }
                    }
                    // The rebuilt list replaces the row's Con_15 value.
                    modifyWin._rowData.AssignKeyValue(FCols.Con_15.ToString(), barcodelist);

                    // Joins names with commas, for example A, B, C gives "A,B,C". A null or empty
                    // name while the text is still empty is skipped, so no leading comma appears.
                    string barcodename = string.Empty;
                    for (int m = 0; m < barcodelist.Count; m++)
                    {
                        if (string.IsNullOrEmpty(barcodename))
                        {
                            barcodename = barcodelist[m].Name;
                        }
                        else
                        {
                            barcodename = barcodename + "," + barcodelist[m].Name;
                        }
                    }
                    modifyWin._rowData.AssignKeyValue(FCols.Str_11.ToString(), barcodename);
                    // The main grid is taken from _configdata, the configuration stored by the
                    // Process call, not from the window.
                    var maindatabfd = _fdh.GetBFD(FTabs.B1.ToString(), _configdata);
                    _dexph.UpdateBodySummaryData(maindatabfd);
                    // Runs in a fixed order: body summary, then the value before round-off, then
                    // CalculateBV, then card values using the stored loyalty definitions. A new
                    // helper instance is used for each step.
                    CYRARELCalculationHelper serh = new CYRARELCalculationHelper();
                    serh.CalculateBVBfrRoundoff(maindatabfd, _configdata);
                    serh = new CYRARELCalculationHelper();
                    serh.CalculateBV(_configdata );
                    serh = new CYRARELCalculationHelper();
                    serh.AssignCashCardValues(_configdata, _loyalityCardsDefination);
                    modifyWin._cwin.Close();

                }
            }
        }
        bool SalesBarcodeCheckForEdit(FTransFeaturesData modifyWinconfigData, FTransDynamicData rowData)
        {
            var bfd = _fdh.GetBFD(FTabs.BarcodesConifg.ToString(), modifyWinconfigData);
            List<FTransDynamicData> windBodyDataSource = new FIDevExpHelper().GetBodyDataSource(bfd).ToList();


            // Reads the row's stored Dec_Qty; on this path it is passed only to the serial-number
            // check.
            var beforeQty = rowData.GetDecimalTValue(FCols.Dec_Qty.ToString());
            var ItemId = rowData.GetLongTValue(FCols.Int_ItemId.ToString());
            // Serial-number and splittable items are checked against the grid row count; the
            // batch-type ids below get the stock check; any other item id passes.
            if(ItemId.Equals((long)MstIdsEnum.SerialNoBarcodeProduct) || ItemId.Equals((long)MstIdsEnum.SplitableBarcodeProduct))
            {
                return SalesSerialNoBarcodeValidation(beforeQty, modifyWinconfigData._headerData, windBodyDataSource);
                
            }

            if (ItemId.Equals((long)MstIdsEnum.BatchBarcodeProduct) || ItemId.Equals((long)MstIdsEnum.BatchWithMultiUnits) || ItemId.Equals((long)MstIdsEnum.BatchBarcodeWithExpiry) || ItemId.Equals((long)MstIdsEnum.BatchBarcodeWithPLU) || ItemId.Equals((long)MstIdsEnum.ThanBarcodeProduct))
            {
                // Takes the row's edit value rather than its committed value. A null or unparsable
                // edit leaves decEditQty at zero.
                var editValue = rowData.GetValue(FCols.Dec_Qty.ToString());
                decimal decEditQty = decimal.Zero;
                if (editValue.TEditValue != null)
                    Decimal.TryParse(editValue.TEditValue.ToString(), out decEditQty);

                return SalesBatchBarcodeValidation(decEditQty, modifyWinconfigData._headerData, windBodyDataSource);
            }


            return true;
        }

        bool SalesSerialNoBarcodeValidation(decimal beforeQty, FTransDynamicData winConfigData, List<FTransDynamicData> windBodyDataSource)
        {
            // The window quantity must equal the number of grid rows. With three barcodes, 3
            // passes and 2 shows the error.
            var afterQty = winConfigData.GetDecimalTValue(FCols.Dec_Qty.ToString());
            var count = Convert.ToDecimal(windBodyDataSource.Count());
            if (afterQty == count)
            {
                return true;
            }
            else
            {
                _msgh.MessageBox(MessageType.Error, "Qty Should be equals to body data count");
            }

            return false;
        }
        bool SalesBatchBarcodeValidation(decimal editQtyValue, FTransDynamicData windowHeaderData, List<FTransDynamicData> winBodyDataSource)
        {
            // The window header quantity must be positive. With a non-empty grid, the absolute
            // difference between the first row's Dec_1 and the edit quantity must be at least that
            // quantity.
            var beforeQty = windowHeaderData.GetDecimalTValue(FCols.Dec_Qty.ToString());
          
            if (beforeQty > decimal.Zero)
            {
                if (winBodyDataSource.Count() > decimal.Zero)
                {
                    // Worked example: Dec_1 10 and edit quantity 4 give 6. Header quantity 5
                    // passes, while 7 shows "less than or equals to 6.00".
                    var diffQty = Math.Abs(winBodyDataSource[0].GetDecimalTValue(FCols.Dec_1.ToString()) - editQtyValue);
                    if (diffQty >= beforeQty)
                    {
                        return true;
                    }
                    else
                    {
                        _msgh.MessageBox(MessageType.Error, "Qty Should be less than or equals to " + diffQty.ToString("0.00"));
                    }
                }
                else
                    return true;
            }
            else
            {
                // The test is only greater than zero, so any positive quantity, fractional ones
                // included, reaches the checks above.
                _msgh.MessageBox(MessageType.Error, "Qty Should be greater than or equals to 1");
            }

            return false;
        }

        void AssignModifyWindowBodyDataSource(FTransDynamicData rowData, long binId,string editcategory)
        {
            // Needs modifyWin to exist already, since the target grid is the window's
            // BarcodesConifg body.
            var bfd = _fdh.GetBFD(FTabs.BarcodesConifg.ToString(), modifyWin._configData);
            // Builds one grid row per barcode attached to the edited row; an empty list leaves the
            // grid unchanged.
            List<CommonMstData> barcodelist = _dexph.GetBarcodeList(rowData).ToList();
            if (barcodelist.Count > 0)
            {
                for (int m = 0; m < barcodelist.Count; m++)
                {

                    // Each new row starts from the default dictionary of the grid's body columns
                    // before the barcode is set in Lst_1.
                    var newModRow = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfd)));
                    newModRow.AssignKeyValue(FCols.Lst_1.ToString(), barcodelist[m]);

                    // Looks up current stock for this barcode id, the header bin and the barcode's
                    // ParentId as BId; the ids are written straight into the SQL text.
                    string qry = " select * from dbo." + FTables.FI_Trans_CYRAREL_CurrentStock.ToString() + " a  Where a.BarcodeId IN(" + barcodelist[m].Id.ToString() + ") and a.BinId = " + binId.ToString() + " and a.BId = " + barcodelist[m].ParentId.ToString();

                    DataTable dtroqty = new GetDataBaseResultHelper().GetDataTableByQuery(qry);

                    // A null table or no rows is treated as sold.
                    if (dtroqty != null && dtroqty.Rows.Count > 0)
                    {
                        // Only the first matching row is used. Its Qty goes to Dec_1, which the
                        // batch checks later read from the first grid row.
                        newModRow.AssignKeyValue(FCols.Dec_1.ToString(), dtroqty.Rows[0]["Qty"]);

                        newModRow.AssignKeyValue(FCols.Str_1.ToString(), "Available");
                        barcodelist[m].Tag = dtroqty.Rows[0]["Qty"].ToString();
                        barcodelist[m].Code = "Available";
                    }
                    else
                    {
                        // Sold rows get no Dec_1 value, and the barcode's Tag is set to "0".
                        newModRow.AssignKeyValue(FCols.Str_1.ToString(), "Sold");
                        barcodelist[m].Tag = decimal.Zero.ToString();
                        barcodelist[m].Code = "Sold";
                    }
                    // Rows are appended to the window grid in barcode order.
                    new FI_TransDesigner.Helpers.FIDevExpHelper().AddItemsToSource(bfd, newModRow);
                }
            }
        }
        #endregion


        #region PURCHASE
        /// <summary>
        /// Same flow as the sales version, but without loyalty definitions and with a different OK
        /// handler.
        /// </summary>
        public FTransDynamicData ProcessForPurchaseModifyRowProcess(List<TransColumnPropertiesData> colsList, FTransDynamicData rowData, string currentCellValue, IFControls ifBaseControls, FTransFeaturesData configData)
        {
            _configdata = configData;
            var bfd = _fdh.GetBFD(FTabs.B1.ToString(), configData);
            modifyWin = new CYRARELModifyRowWindow(FOtherTabs.CYRARELPurchaseModify, colsList, rowData, ifBaseControls,currentCellValue,bfd, _configdata._editTransDetails);

            modifyWin._cwin._ButtonOkClickEvent += new FI_MessageLib.Default.CustomWindow.ButtonOkRoutedEventHandler(btnPurchaseOk_Click);
            // As in the sales path, this runs after the window exists; the bin id comes from
            // header Con_11.
            AssignModifyWindowBodyDataSource(rowData, configData._headerData.GetCMDTValue(FCols.Con_11.ToString()).Id, configData._editTransDetails.EditCatogery);
            modifyWin._cwin.ShowDialog();

            return rowData;
        }

        void btnPurchaseOk_Click(object sender, RoutedEventArgs e)
        {
            if (modifyWin != null)


            {
                // As in sales, the write-back and Close happen only after OK and a passing
                // purchase check.
                if (modifyWin._cwin.OKClicked && PurchaseBarcodeCheckForEdit(modifyWin._configData, modifyWin._rowData))
                {
                    for (int m = 0; m < modifyWin._configData._headerData._MyDict.Count; m++)
                    {
                        var item = modifyWin._configData._headerData._MyDict.ElementAt(m);
                        FTransValuesData headerrow = modifyWin._configData._headerData.GetValue(item.Key);
                        modifyWin._rowData.AssignKeyValue(item.Key, headerrow.TValue);
                    }
                    // Sets the same Int_16 member as the sales handler.
                    modifyWin._rowData.AddMemberToDict(FCols.Int_16.ToString(), FDataTypes.Boolean.ToString(), 1);

                    var bfd = _fdh.GetBFD(FTabs.BarcodesConifg.ToString(), modifyWin._configData);
                    List<CommonMstData> barcodelist = new List<CommonMstData>();
                    var lstdata = new FI_TransDesigner.Helpers.FIDevExpHelper().GetBodyDataSource(bfd).ToList();
                    if (lstdata != null && lstdata.Count > 0)
                    {
                        for (int k = 0; k < lstdata.Count; k++)
                        {
                            var resultrow = lstdata[k];
                            var item = resultrow.GetCMDTValue(FCols.Lst_1.ToString());
                            item.Tag = resultrow.GetStringTValue(FCols.Str_1.ToString());
                            barcodelist.Add(item);
                        }
                    }
                    modifyWin._rowData.AssignKeyValue(FCols.Con_15.ToString(), barcodelist);

                    string barcodename = string.Empty;
                    for (int m = 0; m < barcodelist.Count; m++)
                    {
                        if (string.IsNullOrEmpty(barcodename))
                        {
                            barcodename = barcodelist[m].Name;
                        }
                        else
                        {
                            barcodename = barcodename + "," + barcodelist[m].Name;
                        }
                    }
                    modifyWin._rowData.AssignKeyValue(FCols.Str_11.ToString(), barcodename);
                    var maindatabfd = _fdh.GetBFD(FTabs.B1.ToString(), _configdata);
                    _dexph.UpdateBodySummaryData(maindatabfd);
                    CYRARELCalculationHelper serh = new CYRARELCalculationHelper();
                    serh.CalculateBVBfrRoundoff(maindatabfd, _configdata);
                    serh = new CYRARELCalculationHelper();
                    // Unlike sales, the purchase path recalculates bill value and balance with a
                    // null second argument instead of CalculateBV and card values.
                    serh.CalculateBillValueAndBalance(_configdata, null);
                    
                   modifyWin._cwin.Close();

                }
            }
        }
        bool PurchaseBarcodeCheckForEdit(FTransFeaturesData modifyWinconfigData, FTransDynamicData rowData)
        {
            var bfd = _fdh.GetBFD(FTabs.BarcodesConifg.ToString(), modifyWinconfigData);
            List<FTransDynamicData> windBodyDataSource = _dexph.GetBodyDataSource(bfd).ToList();


            // For purchase, the stored row quantity feeds both validations, including the batch
            // check; the unsaved edit value is not read.
            var beforeQty = rowData.GetDecimalTValue(FCols.Dec_Qty.ToString());
            var ItemId = rowData.GetLongTValue(FCols.Int_ItemId.ToString());
            if(ItemId.Equals((long)MstIdsEnum.SerialNoBarcodeProduct) || ItemId.Equals((long)MstIdsEnum.SplitableBarcodeProduct))
            {
                return PurchaseSerialNoBarcodeValidation(beforeQty, modifyWinconfigData._headerData, windBodyDataSource);                
            }

            if (ItemId.Equals((long)MstIdsEnum.BatchBarcodeProduct) || ItemId.Equals((long)MstIdsEnum.BatchWithMultiUnits) || ItemId.Equals((long)MstIdsEnum.BatchBarcodeWithExpiry) || ItemId.Equals((long)MstIdsEnum.BatchBarcodeWithPLU) || ItemId.Equals((long)MstIdsEnum.ThanBarcodeProduct))
            {
               return PurchaseBatchBarcodeValidation(beforeQty, modifyWinconfigData._headerData, windBodyDataSource);
             
            }


            return true;
        }

        bool PurchaseSerialNoBarcodeValidation(decimal beforeQty, FTransDynamicData winConfigData, List<FTransDynamicData> windBodyDataSource)
        {
            // The window quantity must be positive and at least the grid row count. For example,
            // with four barcodes of which one is sold, 4 passes and 3 shows the body-count error.
            var beforeQtyValue = winConfigData.GetDecimalTValue(FCols.Dec_Qty.ToString());
            if (beforeQtyValue > decimal.Zero)
            {
                var bodycount = Convert.ToDecimal(windBodyDataSource.Count());
                if (beforeQtyValue >= bodycount)
                {
                    // Counts grid rows whose Str_1 status is "Sold", as set by
                    // AssignModifyWindowBodyDataSource; the quantity must be at least that count.
                    List<FTransDynamicData> soldList = windBodyDataSource.Where(y => y.GetStringTValue(FCols.Str_1.ToString()).Equals("Sold")).ToList();
                    if (soldList != null && soldList.Count > 0)
                    {
                        if (beforeQtyValue >= soldList.Count)
                        {
                            return true;
                        }
                        else
                        {
                            _msgh.MessageBox(MessageType.Error, "Qty Should be greater than or equals to " + soldList.Count().ToString("0.00"));
                            return false;
                        }
                    }
                    else
                    {
                        return true;
                    }

                }
                else
                {
                    _msgh.MessageBox(MessageType.Error, "Qty Should be greater than or equals to body data count");
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Error, "Qty Should be greater than or equals to 1");
            }

            return false;
        }
        bool PurchaseBatchBarcodeValidation(decimal qty, FTransDynamicData windowHeaderData, List<FTransDynamicData> winBodyDataSource)
        {
            // The window quantity must be positive and strictly greater than the stored quantity
            // minus the first grid row's Dec_1.
            var beforeQty = windowHeaderData.GetDecimalTValue(FCols.Dec_Qty.ToString());
          
            if (beforeQty > decimal.Zero)
            {
                if (winBodyDataSource.Count > 0)
                {
                    decimal mainSoldQty = winBodyDataSource[0].GetDecimalTValue(FCols.Dec_1.ToString());
                    // Worked example: stored quantity 10 and Dec_1 6 give 4. A window quantity of
                    // 5 passes, while 4 fails and the message shows 4.00.
                    if (beforeQty > (qty - mainSoldQty))
                    {
                        return true;
                    }
                    else
                    {
                        _msgh.MessageBox(MessageType.Error, "Qty Should be greater than or equals to " + (qty - mainSoldQty).ToString("0.00"));
                    }
                }
                else
                    return true;
            }
            else
            {
                _msgh.MessageBox(MessageType.Error, "Qty Should be greater than or equals to 1");
            }

            return false;
        }
        #endregion

    }
}
