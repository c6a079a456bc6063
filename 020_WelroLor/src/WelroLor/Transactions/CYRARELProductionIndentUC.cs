/*
 * Production indent screen that validates, saves, updates, prints and deletes a transaction whose
 * body rows can carry barcodes drawn from a bin's current stock. Validation runs the base and
 * helper checks first, then per-row barcode quantity checks that query the current stock table by
 * barcode, parent id and the header bin. Barcodes reach a row in two ways: from a selection window
 * opened by a body button, or, after the header GetBOM button, from a lookup that fills rows
 * having exactly one matching barcode in the bin. Saving and updating each build one SQL script
 * from the common transaction query, a delete-and-reinsert of the row barcode details and a stock
 * updation query. The functionality list built in the constructor is passed into the validation
 * helpers and into the save, update, cancel, delete and edit calls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Input;
using CalveRel.Constants;
using FI_TransDesigner.Helpers;
using FI_SessionLib.Constants;
using FI_TransDesigner.TransData;
using CalroVio.Enums;
using BelveLin.Helpers;
using WelroLor.Transactions.CYRARELOtherTabs;
using WelroLor.Transactions.CYRARELHelpers;
using TellaDex.Helpers;

namespace WelroLor.Transactions
{
    /// <summary>
    /// Specialises the purchase master transaction by overriding its validation, save, print,
    /// update, delete and row hooks. _configData, _viewModel and the helper objects used throughout
    /// are inherited, since none is declared here.
    /// </summary>
    public class CYRARELProductionIndentUC : CYRARELPurchaseMasterTransaction
    {
        #region Various Declarations
        /// <summary>
        /// Functionality settings for this screen: the design list followed by any configured
        /// entries. It is read by the validation helpers and by the save, update, cancel, delete
        /// and edit calls.
        /// </summary>
        List<ScreenLevelFunctionalityData> screenFunctionalityList;
        #endregion

        #region ConstructorMethod
        public CYRARELProductionIndentUC(LandevelMenuItemData fmData)
            : base(fmData)
        {
            // Set after the base constructor has run, so the save, print and delete calls below
            // read this menu item.
            FMData = fmData;
            //################ Get Tran level Functionalitlity values    ###################### 
            screenFunctionalityList = new CYRARELProductionIndentDesignUC(this).Functionality(_configData);

            // The design list comes first and the configured entries are appended after it; a null
            // configured list leaves only the design entries.
            if (_configData.screenFunctionalityList != null)
            {
                screenFunctionalityList.AddRange(_configData.screenFunctionalityList);
            }
            // With mode None, Tab presses do not move focus among the elements inside the tab
            // control.
            KeyboardNavigation.SetTabNavigation(_configData.tabControl, KeyboardNavigationMode.None);
        }

        #endregion

        #region Base Transaction
        public override void BaseTransaction_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            base.BaseTransaction_Loaded(sender, e);
        }
        #endregion

        /// <summary>
        /// Both accessors defer to the base implementation unchanged.
        /// </summary>
        public override int MenuItemId
        {
            get
            {
                return base.MenuItemId;
            }
            set
            {
                base.MenuItemId = value;
            }
        }

        #region Methods
        /// <summary>
        /// This will Validate Entire Transaction.
        /// </summary>
        /// <returns>bool as true/false</returns>
        public override bool ValidTransaction()
        {
            // The checks short-circuit in this order, so a failing base check stops the account,
            // inventory, pending setoff and planning quantity checks from running. The barcode
            // checks run only after all five pass.
            if (base.ValidTransaction() 
                && _valHel.FinancialAccountsValidation(_configData, screenFunctionalityList) 
                && _valHel.InventoryPostingsValidation(_configData, screenFunctionalityList) 
                && _valHel.PendingSetoffPostingsValidation(_configData,screenFunctionalityList) 
                && ReceiptsPlanningQtyValidations())
            {
                // The bin comes from the Id of the header BinId value and bounds every stock
                // lookup made by the barcode checks.
                long binId = Convert.ToInt64(_configData._headerData.GetCMDTValue((CYRARELColNames.BinId).ToString()).Id);

                if (BarcodeValidationforITPProcess(_configData, binId))
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Runs the row barcode checks only when the header DNAQWS flag is false; with that flag
        /// true this returns false, so ValidTransaction fails too.
        /// </summary>
        public bool BarcodeValidationforITPProcess(FTransFeaturesData configData, long binId)
        {
            if (!configData._headerData.GetBooleanTValue((CYRARELColNames.DNAQWS).ToString()))
            {
                if (BarcodeValidationITP(configData, binId))
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Checks the B1 body tab together with the edit id, which is zero or less for a new
        /// transaction. A positive edit id lets an edited row whose bin stock is used up pass, as
        /// long as its quantity does not grow.
        /// </summary>
        private bool BarcodeValidationITP(FTransFeaturesData configData, long binId)
        {
            var bfd = _fdh.GetBFD((FTabs.B1).ToString(), configData);
            if (BarcodeValidationWhileSaveITP(bfd, binId, configData._editTransDetails._EditTransId))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Walks all body rows. Serial or splitable barcode products go to the single barcode
        /// check, the four batch-style products go to the batch check, and any other product counts
        /// as passing. The first failing row ends the walk with false.
        /// </summary>
        private bool BarcodeValidationWhileSaveITP(BFD bfd, long binId, long editTransId)
        {
            // Starts false, so a body with no rows fails validation; one passing row of any kind
            // sets it true.
            bool check = false;
            List<FTransDynamicData> transRows = _dexph.GetBodyDataSource(bfd).ToList();
            for (int i = 0; i < transRows.Count; i++)
            {
                var productId = transRows[i].GetLongTValue((FCols.ProductId).ToString());
                if (productId.Equals((long)MstIdsEnum.SerialNoBarcodeProduct) || productId.Equals((long)MstIdsEnum.SplitableBarcodeProduct))
                {
                    if (BarcodeValidationCheckITP(transRows[i], binId, editTransId))
                    {
                        check = true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else if (productId.Equals((long)MstIdsEnum.BatchBarcodeProduct) || productId.Equals((long)MstIdsEnum.BatchBarcodeWithExpiry) || productId.Equals((long)MstIdsEnum.BatchWithMultiUnits) || productId.Equals((long)MstIdsEnum.ThanBarcodeProduct))
                {
                    if (BarcodeValidationCheckForBatchITP(transRows[i], binId, editTransId))
                    {
                        check = true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    check = true;
                }
            }
            return check;
        }
        /// <summary>
        /// This Method checks the given quantity against the balance quantity of barcodes. 
        /// </summary>
        private bool BarcodeValidationCheckITP(FTransDynamicData rowData, long binId, long editTransId)
        {
            // A row with no barcode text fails without a message. Split always yields at least one
            // element, so the next test never stops a row that has text.
            if (!string.IsNullOrEmpty(rowData.GetTValue((FCols.Barcodes).ToString()).ToString()))
            {
                var barcodesStringValue = rowData.GetTValue((FCols.Barcodes).ToString()).ToString().Split(',');
                if (barcodesStringValue != null && barcodesStringValue.Count() > 0)
                {
                    // Only the first barcode in the row's list is checked against stock, using its
                    // Id, its ParentId and the bin. An empty list fails without a message.
                    List<CommonMstData> barcodesDataList = _dexph.GetBarcodeList(rowData);
                    if (barcodesDataList.Count > 0)
                    {
                        Decimal givenQty = rowData.GetDecimalTValue((FCols.Qty).ToString());
                        Decimal balQty = GetBalQtyBarcodeBalQtyByBin(barcodesDataList[0].Id, barcodesDataList[0].ParentId, binId);
                        // Quantities are compared as absolute values. The old quantity is the
                        // row's value before editing, so only the increase must be covered by
                        // stock.
                        decimal rowOldQty = Math.Abs(Convert.ToDecimal(rowData.GetEditTValue((FCols.Qty).ToString())));
                        decimal rowCurrentQty = Math.Abs(rowData.GetDecimalTValue((FCols.Qty).ToString()));
                        Boolean nonBalQty = false;
                        // With no stock in the bin, three cases differ. An edit or a negative
                        // given quantity still goes on to the comparison. A new row already marked
                        // IsProductBarcodeExecuted counts its own quantity as available. Any other
                        // new row fails at once.
                        if (balQty == 0)
                        {
                            if (editTransId > 0)
                            {
                                nonBalQty = true;
                            }
                            else if (givenQty < 0)
                            {
                                nonBalQty = true;
                            }
                            else
                            {
                                if (rowData.GetLongTValue((FCols.IsProductBarcodeExecuted).ToString()) > 0)
                                {
                                    balQty += givenQty;
                                    nonBalQty = true;
                                }
                                else
                                {
                                    nonBalQty = false;
                                }
                            }
                        }
                        else
                        {

                            nonBalQty = true;
                        }
                        if (nonBalQty == true)
                        {
                            // Example: old quantity 10, current 12 and bin balance 1. Since 1 is
                            // less than the increase of 2, a positive given quantity shows the
                            // mismatch prompt and falls through to return false, while a negative
                            // one passes.
                            if (balQty >= (rowCurrentQty - rowOldQty))
                            {
                                return true;
                            }
                            else
                            {
                                if (givenQty < 0)
                                {
                                    return true;
                                }
                                else
                                {
                                    _msgh.MessageBox(MessageType.Prompt, "Mismatch of Qty and Barcodes.");
                                }
                            }
                        }
                        else
                        {
                            CYRARELBarcodeValidationWindow barValWindow = new CYRARELBarcodeValidationWindow(rowData);
                            int rowNumber = rowData.GetIntTValue((FCols.RNo).ToString());
                            // This branch is only reached by a new row with a positive quantity,
                            // no stock in the bin and no executed mark.
                            _msgh.MessageBox(MessageType.Prompt, "Mismatch of Qty and Barcodes.");
                            return false;
                        }
                    }
                }
            }
            // Reached when the row had no barcode text, had an empty barcode list, or failed the
            // comparison above.
            return false;
        }
        /// <summary>
        /// Barcode Validations For Batch Widt Avl Qty
        /// </summary>
        private bool BarcodeValidationCheckForBatchITP(FTransDynamicData rowData, long binId, long editTransId)
        {
            // A row whose BatchAllotDetails is missing or is not a barcode list shows the mismatch
            // prompt and fails. An empty list fails with no prompt.
            if (rowData.GetTValue(((FCols.BatchAllotDetails)).ToString()) != null && rowData.GetTValue(((FCols.BatchAllotDetails)).ToString()) is List<CommonMstData>)
            {
                var commonMstDataList = rowData.GetTValue(((FCols.BatchAllotDetails)).ToString()) as List<CommonMstData>;
                if (commonMstDataList != null && commonMstDataList.Count > 0)
                {
                    Decimal givenQty = rowData.GetDecimalTValue((FCols.Qty).ToString());
                    Decimal balQty = 0;
                    Decimal newBalQty = 0;
                    // Sums the bin stock of every allotted barcode into balQty, and the quantities
                    // stored as text in TypeName into newBalQty. TypeName text that does not parse
                    // adds zero.
                    for (int i = 0; i < commonMstDataList.Count; i++)
                    {
                        Decimal avlQty = GetBalQtyBarcodeBalQtyByBin(commonMstDataList[i].Id, commonMstDataList[i].ParentId, binId);
                        balQty += avlQty;
                        if (!string.IsNullOrEmpty(commonMstDataList[i].TypeName))
                        {
                            Decimal oldQty = 0;
                            Decimal.TryParse(commonMstDataList[i].TypeName, out oldQty);
                            newBalQty += oldQty;
                        }
                    }
                    // When allotments carry quantities, their total must equal the row quantity
                    // exactly: allotments of 4 and 6 accept a quantity of 10 and reject 9. With no
                    // stored quantities this check is skipped.
                    if (newBalQty > 0 && givenQty != newBalQty)
                    {
                        _msgh.MessageBox(MessageType.Prompt, "Mismatch of Qty and Barcodes.");
                        return false;
                    }
                    // From here the rules match the single barcode check, but they use the summed
                    // balance of all allotted barcodes.
                    decimal rowOldQty = Math.Abs(Convert.ToDecimal(rowData.GetEditTValue((FCols.Qty).ToString())));
                    decimal rowCurrentQty = Math.Abs(givenQty);
                    Boolean nonBalQty = false;
                    if (balQty == 0)
                    {
                        if (editTransId > 0)
                        {
                            nonBalQty = true;
                        }
                        else if (givenQty < 0)
                        {
                            nonBalQty = true;
                        }
                        else
                        {
                            if (rowData.GetLongTValue((FCols.IsProductBarcodeExecuted).ToString()) > 0)
                            {
                                balQty += givenQty;
                                nonBalQty = true;
                            }
                            else
                            {
                                nonBalQty = false;
                            }
                        }
                    }
                    else
                    {

                        nonBalQty = true;
                    }
                    if (nonBalQty == true)
                    {
                        if (balQty >= (rowCurrentQty - rowOldQty))
                        {
                            return true;
                        }
                        else
                        {
                            if (givenQty < 0)
                            {
                                return true;
                            }
                            else
                            {
                                _msgh.MessageBox(MessageType.Prompt, "Mismatch of Qty and Barcodes.");
                            }
                        }
                    }
                    else
                    {
                        int rowNumber = rowData.GetIntTValue((FCols.RNo).ToString());
                        // The prompt reports the available quantity as balance plus old row
                        // quantity. For example, balance 0, old quantity 0 and given 5 read as Avl
                        // Qty:0.00 given Qty:5.00.
                        _msgh.MessageBox(MessageType.Prompt, "Row " + rowNumber + ": Avl Qty:" + (balQty + rowOldQty).ToString("0.00") + " given Qty:" + rowCurrentQty.ToString("0.00") + ". Avl Qty should be greaterthan or equals to given qty.");
                        return false;
                    }
                }
            }
            else
            {
                int rowNumber = rowData.GetIntTValue((FCols.RNo).ToString());
                _msgh.MessageBox(MessageType.Prompt, " Mismatch of Qty and Barcodes.");
            }
            return false;
        }
        /// <summary>
        /// Returns the Qty of the first current stock row that matches the barcode, the BId and the
        /// bin with Qty above zero. It returns 0 when no row matches, so a used-up barcode reads
        /// the same as one never stocked in the bin.
        /// </summary>
        private decimal GetBalQtyBarcodeBalQtyByBin(long barcodeId, long bid, long binId)
        {
            Decimal qty = 0;

            string qry = @" select Qty as Qty from dbo." + FTables.FI_Trans_CYRAREL_CurrentStock.ToString() + " a " +
                " Where a.BId in(" + bid + ") and a.BinId IN(" + binId + ") and Qty>0 and a.BarcodeId=" + barcodeId + "";
            GetDataBaseResultHelper _xmlHelper = new GetDataBaseResultHelper();
            DataTable dt = _xmlHelper.GetDataTableByQuery(qry);
            if (dt != null && dt.Rows.Count > 0)
            {
                return Convert.ToDecimal(dt.Rows[0]["Qty"]);
            }
            return qty;
        }


        /// <summary>
        /// This will Save Transaction.
        /// </summary>
        /// <param name="voucherMethod">how the voucher number to be Saved wheater in Automatic mode or in Manual mode. </param>
        /// <returns>Always 1</returns>
        public override int SaveTransaction(int voucherMethod)
        {
            // The screen is cleared only when the save succeeded; a failure leaves the entered
            // data in place.
            if (SaveProcess(voucherMethod))
            {
                TransClearProcess();
            }
            return 1;
        }


        #region Button Process for grid

        /// <summary>
        /// Button Clicks to Open the Pop Up Window
        /// </summary>
        /// <param name="columnData">This parameter will give the Columdata</param>
        /// <param name="rowData">This will give the Row Data</param>
        /// <returns><b>int</b> i</returns>
        public override int ButtonProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            // Dispatch depends on the column address. B1 body buttons need a row, and the BOMMBAdd
            // button opens barcode selection instead of the base handling. Header buttons, whose
            // address starts with H, always run the base handling first. A null column or any
            // other address does nothing, and the result is 1 in every case.
            if (columnData != null)
            {
                var bfd1 = _fdh.GetBFD((FTabs.B1).ToString(), _configData);
                if (columnData.Address.Equals((FTabs.B1).ToString()))
                {

                    if (rowData != null)
                    {
                        if (columnData.ColumnName == "BOMMBAdd")
                        {
                            IssuesToProdutionAddProcess(rowData, _configData, FMData);
                        }
                        else
                        {
                            base.ButtonProcess(sender, columnData, rowData);
                        }
                    }
                }
                else if (columnData.Address.StartsWith("H"))
                {

                    // After the base GetBOM handling has run, the body rows are read again so each
                    // can get a barcode from the bin.
                    if (columnData.ColumnName == "GetBOM")
                    {
                        base.ButtonProcess(sender, columnData, rowData);
                        BatchfillforRawmetrialss();

                    }
                    else {
                        base.ButtonProcess(sender, columnData, rowData);
                    }
                }
            }
            return 1;
        }

        /// <summary>
        /// For each B1 row, looks up barcodes for the row's Product in the header bin. Only when
        /// exactly one barcode matches is it written into the row, with the row quantity as its
        /// allotted quantity. Rows with no match or with several matches keep their barcode fields.
        /// </summary>
        private void BatchfillforRawmetrialss()
        {
            var bfd1 = _fdh.GetBFD((FTabs.B1).ToString(), _configData);
            List<FTransDynamicData> transRows = _dexph.GetBodyDataSource(bfd1).ToList();
            for (int i = 0; i < transRows.Count; i++)
            {

                long productId = transRows[i].GetLongTValue((FCols.Product).ToString());
                Decimal qty = transRows[i].GetDecimalTValue((FCols.Qty).ToString());
                long binId = Convert.ToInt64(_configData._headerData.GetCMDTValue((CYRARELColNames.BinId).ToString()).Id);

                // The query selects each matching barcode with fixed RNo and PRNo of 1 and RackId
                // 0. It goes through a temp table that it drops before finishing.
                string qry = @"select a.ProductId,a.BarcodeId,a.Barcode as Barcodes,1 as RNo,1 as PRNo,b.BId,0 as RackId 
into #temp
From dbo.FBarcodeMst a 
left join dbo.FI_Trans_CYRAREL_CurrentStock b on a.BarcodeId = b.BarcodeId 
where a.ProductId =" + productId + " and b.BinId =" + binId + @"

--if not exists(select BarcodeId from #temp)
--Begin
--if exists (select MstId from dbo.MstBaseUnit where MstId = " + productId + @" and IsSerialNoProduct=10009100000386)
--begin
--if exists (Select Barcode from dbo.FBarcodeMst where BarcodeId =" + productId + @")
--Begin
--insert into dbo.#temp values(" + productId + "," + productId + ",(Select Barcode from dbo.FBarcodeMst where BarcodeId =" + productId + @"),1,1,0,0) 
--End
--End
--End 
Select * from #temp
drop table #temp";


                var dt = new GetDataBaseResultHelper().GetDataTableByQuery(qry);
                if (dt != null && dt.Rows.Count == 1)
                {
                    List<CommonMstData> barcodesDataList = new List<CommonMstData>();

                    CommonMstData barcodesData = new CommonMstData();
                    barcodesData.Id = Convert.ToInt64(dt.Rows[0]["BarcodeId"]);
                    barcodesData.Name = dt.Rows[0]["Barcodes"].ToString();
                    barcodesData.TypeId = Convert.ToInt32(dt.Rows[0]["RNo"]);
                    barcodesData.GroupId = Convert.ToInt32(dt.Rows[0]["PRNo"]);
                    barcodesData.ParentId = Convert.ToInt64(dt.Rows[0]["BId"]);
                    // Storing the row quantity as the allotted quantity makes the batch check's
                    // total equal the row quantity, so that check passes unless the row quantity
                    // changes afterwards.
                    barcodesData.TypeName = qty.ToString();
                    barcodesDataList.Add(barcodesData);
                    // The row gets the barcode text, its id and parent id, and the one-entry
                    // allotment list that the batch check reads.
                    transRows[i].AddMemberToDict((FCols.Barcodes).ToString(), (FDataTypes.Long).ToString(), barcodesDataList[0].Name);
                    transRows[i].AddMemberToDict((FCols.BarcodesTempId).ToString(), (FDataTypes.Long).ToString(), barcodesDataList[0].Id);
                    transRows[i].AddMemberToDict((FCols.BarcodesParentId).ToString(), (FDataTypes.Long).ToString(), barcodesDataList[0].ParentId);
                    transRows[i].AddMemberToDict((FCols.BatchAllotDetails).ToString(), (FDataTypes.List).ToString(), barcodesDataList);
                }
            }
        }

        /// <summary>
        /// Opens the barcode selection for the row and fills the selected barcodes into it.
        /// </summary>
        /// <param name="rowData"></param>
        /// <param name="configData"></param>
        /// <param name="fmData"></param>
        /// <returns></returns>
        private FTransDynamicData IssuesToProdutionAddProcess(FTransDynamicData rowData, FTransFeaturesData configData, LandevelMenuItemData fmData)
        {
            // Rows without a positive ProductId are returned unchanged.
            if (BarcodeTypeValidation(rowData))
            {
                List<CommonMstData> data = new List<CommonMstData>();
                // Any existing allotment list on the row is passed to the window; otherwise an
                // empty list is passed.
                if (rowData.GetTValue((FCols.BatchAllotDetails).ToString()) != null)
                {
                    if (rowData.GetTValue((FCols.BatchAllotDetails).ToString()) is List<CommonMstData>)
                    {
                        data = rowData.GetTValue((FCols.BatchAllotDetails).ToString()) as List<CommonMstData>;
                    }
                }
                // The window is disposed when the block ends, so its results are read from its
                // configuration inside the block.
                using (CYRARELIssuesToProductionRMBarcodeProcrssUC uc = new CYRARELIssuesToProductionRMBarcodeProcrssUC(configData._headerData.GetCMDTValue((CYRARELColNames.BinId).ToString()), rowData.GetCMDTValue((FCols.Product).ToString()), rowData.GetDecimalTValue((FCols.Qty).ToString()), data, rowData.GetCMDTValue((CYRARELColNames.RackId).ToString()).Id))
                {
                    // Cancelling leaves the row as it was. On OK the allotment list is rebuilt
                    // only from rows ticked IsSelect in the window's Body tab.
                    if (uc.cwin.OKClicked)
                    {
                        string total = string.Empty;
                        data = new List<CommonMstData>();

                        var barcodesBfd = _fdh.GetBFD((FTabs.Body).ToString(), uc._configData);
                        var transRows = _dexph.GetBodyDataSource(barcodesBfd).ToList().Where(x => x.GetBooleanTValue((FCols.IsSelect).ToString())).ToList();
                        for (int i = 0; i < transRows.Count; i++)
                        {
                            CommonMstData temp = new CommonMstData();
                            temp.Id = transRows[i].GetLongTValue((FCols.BarcodesTempId).ToString());
                            temp.Name = transRows[i].GetStringTValue((FCols.Barcodes).ToString());
                            temp.ParentId = transRows[i].GetLongTValue((FCols.BarcodesParentId).ToString());
                            // TypeName carries the selected Qty, which the batch check sums and
                            // the barcode detail insert saves; TypeIds carries Qty1.
                            temp.TypeName = transRows[i].GetDecimalTValue((FCols.Qty).ToString()).ToString();
                            temp.TypeIds = transRows[i].GetDecimalTValue((FCols.Qty1).ToString()).ToString();
                            // Names are joined with commas and no trailing comma, so selections A
                            // and B give A,B. With nothing ticked, the row's barcode text becomes
                            // empty and its list becomes empty.
                            if (i == transRows.Count - 1)
                            {
                                total = total + temp.Name;
                                data.Add(temp);
                            }
                            else
                            {
                                total = total + temp.Name + ",";
                                data.Add(temp);
                            }
                            if (i == 0)
                            {
                                // The row's RackId is taken from the first selected row only.
                                rowData.AssignKeyValue((CYRARELColNames.RackId).ToString(), transRows[i].GetCMDTValue((CYRARELColNames.RackId).ToString()));
                            }
                        }
                        rowData.AssignKeyValue((FCols.Barcodes).ToString(), total);
                        rowData.AddMemberToDict((FCols.BatchAllotDetails).ToString(), (FDataTypes.List).ToString(), data);
                        // The row's IsBarcodeExecuted copies the header flag of the same name.
                        rowData.AddMemberToDict((FCols.IsBarcodeExecuted).ToString(), (FDataTypes.Bool).ToString(), _configData._headerData.GetBooleanTValue((FCols.IsBarcodeExecuted).ToString()));
                    }
                }
            }
            return rowData;
        }
        private bool BarcodeTypeValidation(FTransDynamicData rowData)
        {
            if (rowData.GetLongTValue((FCols.ProductId).ToString()) > 0)
            {
                return true;
            }
            return false;
        }
        #endregion
        /// <summary>
        /// This Process builds and executes the save queries of the transaction.
        /// </summary>
        /// <param name="voucherMethod">Method Of Saving</param>
        public override string SavingTransaction(int voucherMethod)
        {
            // The common transaction query is built first. The barcode and stock queries are added
            // only when CheckTransId accepts the transaction id; otherwise null is returned.
            string query = _viewModel.GetFTransCommonQuery(_configData, FMData,
                screenFunctionalityList);
            if (_fdh.CheckTransId(_viewModel._transId))
            {
                StringBuilder q = new StringBuilder();
                q.AppendLine(query);
                // Barcode detail rows are rewritten before the stock updation query is appended.
                // The whole script goes to TransactionSaveProcess with the id, menu item and
                // voucher method, and SaveProcess counts an empty result as success.
                q.AppendLine(PrepareIndentBarcodesQuery(_viewModel._transId));
                q.AppendLine(_rgfcsh.RGFFCurrentStockUpdationQuery(_viewModel._transId));

                var xh = new GetDataBaseResultHelper();
                return xh.TransactionSaveProcess(q.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
            }
            return null;
        }
        /// <summary>
        /// Starts by deleting every existing detail row of the transaction, so calling this again
        /// for the same id, as the update does, replaces rows instead of adding to them.
        /// </summary>
        private string PrepareIndentBarcodesQuery(Int64 transId)
        {
            StringBuilder procQuery = new StringBuilder();
            procQuery.AppendLine(string.Format(@"delete from dbo.CYRARELProductBarcodeDetails where transid ={0}", transId));
            var bfd1 = _fdh.GetBFD((FTabs.B1).ToString(), _configData);
            List<FTransDynamicData> transRows = _dexph.GetBodyDataSource(bfd1).ToList();
            if (transRows != null && transRows.Count > 0)
            {
                for (int i = 0; i < transRows.Count; i++)
                {
                    Int32 rowNumber = transRows[i].GetIntTValue((FCols.RNo).ToString());
                    // Rows with RNo 0 use their Count value as the row number instead.
                    if (rowNumber == 0)
                    {
                        rowNumber = transRows[i].GetIntTValue((FCols.Count).ToString());
                        procQuery.AppendLine(GetRowData(transId, rowNumber, transRows[i]));
                    }
                    else
                    {
                        procQuery.AppendLine(GetRowData(transId, rowNumber, transRows[i]));
                    }
                }
            }
            return procQuery.ToString();
        }

        /// <summary>
        /// Emits one insert per barcode in the row's list, with PRNo numbering them from 1 and Qty
        /// taken from TypeName. A row with no barcodes adds nothing.
        /// </summary>
        private string GetRowData(Int64 transId, int rno, FTransDynamicData rowData)
        {
            PrepareQueryHelper sql = new PrepareQueryHelper();
            StringBuilder procQuery = new StringBuilder();
            List<CommonMstData> barcodesList = _dexph.GetBarcodeList(rowData);
            if (barcodesList.Count > 0)
            {
                for (int l = 0; l < barcodesList.Count; l++)
                {
                    Dictionary<string, Object> insertObj = new Dictionary<string, Object>();
                    insertObj.Add((FCols.TransId).ToString(), transId);
                    insertObj.Add((FCols.RNo).ToString(), rno);
                    insertObj.Add("PRNo", l + 1);
                    insertObj.Add((FCols.BarcodesTempId).ToString(), barcodesList[l].Id);
                    insertObj.Add((FCols.BarcodesParentId).ToString(), barcodesList[l].ParentId);
                    insertObj.Add("Qty", barcodesList[l].TypeName);
                    procQuery.AppendLine(sql.PrepareInsertQuery(CYRARELProductionTables.CYRARELProductBarcodeDetails.ToString(), insertObj));
                }
            }
            return procQuery.ToString();
        }

        /// <summary>
        /// Validation runs first. The save counts as done only when SavingTransaction returned null
        /// or empty and the view model holds a positive transaction id. Any other save outcome
        /// shows the error prompt, while a failed validation returns false without it.
        /// </summary>
        public bool SaveProcess(int voucherMethod)
        {
            if (ValidTransaction())
            {
                if (string.IsNullOrEmpty(SavingTransaction(voucherMethod)) && _viewModel._transId > 0)
                {
                    _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
                    return true;
                }
                else
                {
                    _msgh.MessageBox(MessageType.Error, "Please check the entered values.");
                }
            }
            return false;
        }

        /// <summary>
        /// Prints only after a successful save and a passing print check on the id, voucher series
        /// and number, then clears the screen. The result is true in every case.
        /// </summary>
        public override bool PrintTransaction(int voucherMethod)
        {
            if (SaveProcess(voucherMethod))
            {
                if (_viewModel.CheckTransIdBeforePrint(_viewModel._transId,
                    _viewModel._voucherSeries,
                    _viewModel.voucherNo))
                {
                    LandevelTransPrintProcess fp = new LandevelTransPrintProcess();
                    fp.PrintTransactionProcess(FMData, _configData, 1);
                    TransClearProcess();
                }
            }
            return true;
        }

        /// <summary>
        /// Refreshes only after a successful update and returns 0 either way.
        /// </summary>
        public override int UpdateTransaction()
        {
            if (UpdateProcess())
            {
                RefreshTransaction();
            }
            return 0;
        }
        private bool UpdateProcess()
        {
            // An update needs a loaded transaction with a positive edit id and a passing
            // validation, then the edit check, then a reason above zero with non-empty comments.
            // If any of these fails the method returns false, and only a failed script shows the
            // error prompt.
            if ((_configData._editTransDetails._EditTransId > 0) && (ValidTransaction()))
            {
                if ((new LandevelTransEditProcess()).CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery))
                {
                    FTransUpdateHelper updatetransReasonCommentshelper = new FTransUpdateHelper();
                    var uws = updatetransReasonCommentshelper.UpdateTransactionReasonProcess();
                    if (uws.Reason > 0 && !string.IsNullOrEmpty(uws.Comments))
                    {
                        StringBuilder q = new StringBuilder();

                        // The script reverses the old stock of the edited transaction and removes
                        // its stock ledger rows before the update query. It then rewrites the
                        // barcode details and appends the stock updation query, in the same order
                        // as saving.
                        q.AppendLine(_rgfcsh.CYRARELUpdateFcurrentStockQueryInDelete(_configData._editTransDetails._EditTransId));
                        q.AppendLine(_rgfcsh.DeletedAllRowsFromStockLedgerQuery(_configData._editTransDetails._EditTransId));
                        LandevelTransEditProcess editProcess = new LandevelTransEditProcess();

                        q.AppendLine(editProcess.FPrepareUpdateQuery(_configData, _configData._editTransDetails._EditTransId, screenFunctionalityList, FMData, uws));
                        q.AppendLine(PrepareIndentBarcodesQuery(_configData._editTransDetails._EditTransId));
                        q.AppendLine(_rgfcsh.RGFFCurrentStockUpdationQuery(_configData._editTransDetails._EditTransId));
                        GetDataBaseResultHelper xh = new GetDataBaseResultHelper();
                        string msg = xh.TransactionUpdateProcess(q.ToString(), _configData._editTransDetails._EditTransId, FMData.MenuItemId);

                        // An empty message from the update process means the update succeeded.
                        if (string.IsNullOrEmpty(msg))
                        {
                            _viewModel.GetMsgAfterUpdate(_configData, FMData);
                            return true;
                        }
                        else
                        {
                            _msgh.MessageBox(MessageType.Error, "Please check the entered values.");
                        }
                    }
                }
            }
            return false;
        }

        public override int UpdatePrintTransaction()
        {

            // Prints and refreshes only after a successful update; returns 0 either way.
            if (UpdateProcess())
            {
                LandevelTransPrintProcess fp = new LandevelTransPrintProcess();
                fp.PrintTransactionProcess(FMData, _configData, 1);
                RefreshTransaction();
            }
            return 0;
        }
        public override int CancelTransaction(bool showWindow)
        {
            // Hands the shared functionality list to the base cancel process.
            CancelTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }
        public override int DeleteTransaction(bool showWindow)
        {
            // Goes to the delete override below with the shared functionality list.
            DeleteTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }
        public override int DeleteTransactionProcess(List<ScreenLevelFunctionalityData> screenFunctionalityList, bool showWindow)
        {
            // The barcode detail table is passed to DeleteMechanism as the extra table for this
            // screen.
            string[] tableName = { CYRARELProductionTables.CYRARELProductBarcodeDetails.ToString() };
            FTransDeleteHelper fh = new FTransDeleteHelper();
            // The delete helper sets _viewModel._transId through its out parameter; nothing
            // further runs unless that id comes back positive.
            V2DeleteTransWindow wind = fh.DeleteTransactionProcess(_configData._headerData.GetStringTValue((FCols.VoucherSeries).ToString()).ToString(), FMData, out _viewModel._transId, showWindow);
            if (_viewModel._transId > 0)
            {
                // The stock-reversing query for the chosen id is handed to the delete mechanism
                // along with the tables.
                string deleteRowsQuery = _rgfcsh.CYRARELUpdateFcurrentStockQueryInDelete(_viewModel._transId);
                return fh.DeleteMechanism(this, tableName, _configData, _viewModel._transId, FMData, _configData._headerData.GetStringTValue((FCols.VoucherSeries).ToString()).ToString(),
                    screenFunctionalityList, deleteRowsQuery, wind, showWindow);
            }
            return 0;
        }
        public override bool RowDeleteValidations(FTransDynamicData rowData)
        {
            CYRARELTransHelper _rgfth = new CYRARELTransHelper();
            // Deleting a row is allowed only when the helper's check, given the edit id and header
            // bin, passes; otherwise a prompt says barcodes were executed.
            if (_rgfth.CheckBarcodesExecutedWhileDeleteRow(rowData, _configData._editTransDetails._EditTransId, _configData._headerData.GetCMDTValue((CYRARELColNames.BinId).ToString()).Id))
            {
                return true;
            }
            else
            {
                _msgh.MessageBox(MessageType.Prompt, "You cannot delete row because barcodes executed.");
                return false;
            }
        }
        public override FTransDynamicData ModifyRowProcess(List<TransColumnPropertiesData> colsList, FTransDynamicData rowData, string currentCellValue)
        {
            CYRARELModifyHelper _rgfpm = new CYRARELModifyHelper();
            // The purchase modify helper runs on the row before the base row processing, and the
            // base result is returned.
            _rgfpm.ProcessForPurchaseModifyRowProcess(colsList, rowData, currentCellValue, this, _configData);
            return base.ModifyRowProcess(colsList, rowData, currentCellValue);
        }
        public override void EditTransaction(bool showWindow)
        {
            base.EditTransaction(showWindow);
            // Pending ids are filled only after the base edit has loaded a transaction with a
            // positive edit id.
            if (_configData._editTransDetails._EditTransId > 0)
            {
                _fdh.FillPendingIdForHeaderAndBody(_configData, screenFunctionalityList, _configData._editTransDetails._EditTransId);
            }
        }
        #endregion
    }
}
