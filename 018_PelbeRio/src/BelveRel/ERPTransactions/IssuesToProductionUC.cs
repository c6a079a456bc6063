/*
 * Implements an issue-to-production transaction screen on top of the purchase master transaction
 * base, adding barcode-aware stock checks, BOM barcode filling and stock-adjusting save, update
 * and delete batches. The constructor builds one screen functionality list, and the validation
 * helpers, the save query builder, the update query builder and the cancel and delete processes
 * all receive that same list. Save and print both run ValidTransaction first, then send the common
 * transaction query together with a current-stock update query as one batch. The header GetBOM
 * button lets the base fill body rows and then tries to attach a single stock barcode to each row.
 * The row BOMMBAdd button opens a barcode picker and writes the chosen barcodes back into that
 * row, where the save-time batch check later reads them.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using BelveRel.ERP_Transactions;
using BelveRel.ERPTransactions.ERPOtherTabs;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.OtherWindows;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Input;
using System.Windows.Threading;

namespace BelveRel.ERPTransactions
{
    /// <summary>
    /// Screen class for issues to production; most data lives in the inherited _configData (header,
    /// body tabs, edit details) and _viewModel (transaction id, voucher data).
    /// </summary>
    public class IssuesToProductionUC : ERPPurchaseMasterTransaction
    {
        /// <summary>
        /// Built once in the constructor and shared by validation, save, update, cancel and delete,
        /// so every step sees the same functionality entries.
        /// </summary>
        List<ScreenLevelFunctionalityData> screenFunctionalityList;
        public IssuesToProductionUC(LandevelMenuItemData fmData) : base(fmData)
        {
            FMData = fmData;
            // Entries from the design class come first; any list already on _configData is
            // appended after them with no duplicate removal, so an entry present in both appears
            // twice.
            screenFunctionalityList = new IssuesToProductionDesignUC(this).Functionality(_configData);
            if (_configData.screenFunctionalityList != null)
            {
                screenFunctionalityList.AddRange(_configData.screenFunctionalityList);
            }
            //tabControl
            KeyboardNavigation.SetTabNavigation(_configData.tabControl, KeyboardNavigationMode.None);
        }

        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            base.BaseTransaction_Loaded(sender, e);
        }

        public override int MenuItemId { get => base.MenuItemId; set => base.MenuItemId = value; }

        /// <summary>
        /// The checks short-circuit left to right, so the first failure stops the rest and only its
        /// message is shown; for example, a missing header barcode from BOMFGQtyValidation means
        /// CheckBody never runs. The per-row barcode stock check runs only after every other check
        /// has passed.
        /// </summary>
        public override bool ValidTransaction()
        {
            if (base.ValidTransaction()
                && _valHel.FinancialAccountsValidation(_configData, screenFunctionalityList)
                && _valHel.InventoryPostingsValidation(_configData, screenFunctionalityList)
                && BOMFGQtyValidation()
                && _valHel.PendingSetoffPostingsValidation(_configData, screenFunctionalityList)
                && CheckBody()
                && ReceiptsPlanningQtyValidations())
            {
                // The header bin id is read once here and used for every stock lookup in the
                // barcode checks.
                long binId = _configData._headerData.GetCMDTValue(ERPTransCols.BinId.ToString()).Id;
                if (BarcodeValidationforITPProcess(_configData,  binId))
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Returns false whenever the header DNAQWS flag is set, without looking at any row, which
        /// makes ValidTransaction fail; otherwise the result is the per-row barcode check.
        /// </summary>
        public bool BarcodeValidationforITPProcess(FTransFeaturesData configData,  long binId)
        {
            return !(configData._headerData.GetBooleanTValue(ERPTransCols.DNAQWS.ToString()))
                && BarcodeValidationITP(configData, binId);
        }
        private bool BarcodeValidationITP(FTransFeaturesData configData, long binId)
        {
            BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), configData);
            if (BarcodeValidationWhileSaveITP(bfd, binId, configData._editTransDetails._EditTransId))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Serial-number and splitable barcode products go to the single-barcode check, batch and
        /// than barcode products go to the batch check, and any other product type passes. The
        /// first failing row returns false at once. With an empty body the loop never sets
        /// isSaveBool, so the result is false.
        /// </summary>
        private bool BarcodeValidationWhileSaveITP(BFD bfd, long binId, long editTransId)
        {
            bool isSaveBool = false;
            List<FTransDynamicData> bodyDataList = _dexph.GetBodyDataSource(bfd).ToList();
            for (int j = 0; j < bodyDataList.Count; j++)
            {
                long productTypeId = bodyDataList[j].GetLongTValue(FCols.ProductType.ToString());
                if (productTypeId.Equals((long)MstIdsEnum.SerialNoBarcodeProduct) || productTypeId.Equals((long)MstIdsEnum.SplitableBarcodeProduct))
                {
                    if (BarcodeValidationCheckITP(bodyDataList[j], binId, editTransId))
                    {
                        isSaveBool = true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else if (productTypeId.Equals((long)MstIdsEnum.BatchBarcodeProduct) || productTypeId.Equals((long)MstIdsEnum.ThanBarcodeProduct))
                {
                    if (BarcodeValidationCheckForBatchITP(bodyDataList[j], binId, editTransId))
                    {
                        isSaveBool = true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    isSaveBool = true;
                }
            }
            return isSaveBool;
        }
        /// <summary>
        /// Checks one serial or splitable row against stock. An empty barcode text or an empty
        /// parsed barcode list returns false with no message. Only the first barcode in the list is
        /// looked up, using its Id and ParentId with the header bin.
        /// </summary>
        private bool BarcodeValidationCheckITP(FTransDynamicData rowData, long binId, long editTransId)
        {
            if (!string.IsNullOrEmpty(rowData.GetTValue(FCols.BarcodeT.ToString()).ToString()))
            {
                var BcodeArry = rowData.GetTValue(FCols.BarcodeT.ToString()).ToString().Split(',');
                if (BcodeArry != null && BcodeArry.Count() > 0)
                {
                    List<CommonMstData> barcodeList = _dexph.GetBarcodeList(rowData);
                    if (barcodeList.Count > 0)
                    {
                        decimal originalQty = rowData.GetDecimalTValue(FCols.Qty.ToString());
                        decimal availableQty = GetBalQtyBarcodeBalQtyByBin(barcodeList[0].Id, barcodeList[0].ParentId, binId);
                        // The edit value is the quantity stored for the row when an existing
                        // transaction is being edited; Convert.ToDecimal turns a null value into
                        // 0, so a new row has editQty 0.
                        decimal editQty = System.Math.Abs(Convert.ToDecimal(rowData.GetEditTValue(FCols.Qty.ToString())));
                        decimal givenQty = System.Math.Abs(rowData.GetDecimalTValue(FCols.Qty.ToString()));

                        bool insertBool = false;
                        // Zero stock is still accepted while editing, for negative (return)
                        // quantities, and for rows linked to a pending entry; a new positive row
                        // with no stock and no pending link is rejected.
                        if (availableQty == decimal.Zero)
                        {
                            if (editTransId > 0)
                            {
                                insertBool = true;
                            }
                            else if (originalQty < decimal.Zero)
                            {
                                insertBool = true;
                            }
                            else if (rowData.GetLongTValue(FCols.PendingId.ToString()) > 0)
                            {
                                // For a pending-linked row the row's own quantity counts as
                                // available, so with positive quantities the test below becomes
                                // qty >= qty - editQty and passes; for example, qty 10 and editQty
                                // 0 gives 10 >= 10.
                                availableQty += originalQty;
                                insertBool = true;
                            }
                            else
                            {
                                insertBool = false;
                            }
                        }
                        else
                        {
                            insertBool = true;
                        }
                        if (insertBool)
                        {
                            // Stock plus the previously saved quantity must cover the new
                            // quantity. Example: stock 5, saved qty 3, new qty 8 gives 5 >= 8 - 3,
                            // which passes; new qty 9 gives 5 >= 6, which fails.
                            if ((availableQty) >= (givenQty - editQty))
                            {
                                return true;
                            }
                            else if (originalQty < decimal.Zero)
                            {
                                return true;
                            }
                            else
                            {
                                // After this message the method falls through to the final return
                                // false.
                                _msgh.MessageBox(MessageType.Information, "Mismatch of Qty and Barcodes.");
                            }
                        }
                        else
                        {
                            ERPBarcodeValidationWindow barcodeValWin = new ERPBarcodeValidationWindow(rowData);
                            int sno = rowData.GetIntTValue(FCols.Sno.ToString());
                            _msgh.MessageBox(MessageType.Information, "Mismatch of Qty and Barcodes.");
                            return false;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Checks one batch or than barcode row. Available stock is summed over every barcode in
        /// T_CMD_List, and each barcode's quantity text in TypeName is summed as well. If
        /// T_CMD_List is missing or is not a List&lt;CommonMstData&gt;, a message is shown and
        /// false is returned; an empty list returns false with no message.
        /// </summary>
        private bool BarcodeValidationCheckForBatchITP(FTransDynamicData rowData, long binId, long editTransId)
        {
            if (rowData.GetTValue(FCols.T_CMD_List.ToString()) != null)
            {
                if (rowData.GetTValue(FCols.T_CMD_List.ToString()) is List<CommonMstData>)
                {
                    List<CommonMstData> List = rowData.GetTValue(FCols.T_CMD_List.ToString()) as List<CommonMstData>;
                    if (List != null && List.Count > 0)
                    {
                        decimal originalQty = rowData.GetDecimalTValue(FCols.Qty.ToString());
                        decimal availableQty = 0; decimal rowWiseBarcodeQty = 0;
                        for (int i = 0; i < List.Count; i++)
                        {
                            decimal tAvqty = GetBalQtyBarcodeBalQtyByBin(List[i].Id, List[i].ParentId, binId);
                            availableQty += tAvqty;
                            if (!string.IsNullOrEmpty(List[i].TypeName))
                            {
                                decimal tR = 0;
                                // When TypeName is not a number, TryParse leaves tR at 0, so that
                                // barcode adds nothing to the row total.
                                decimal.TryParse(List[i].TypeName, out tR);
                                rowWiseBarcodeQty += tR;
                            }
                        }

                        // The exact-match rule applies only when the barcodes carry quantities.
                        // Example: barcode quantities 4 and 6 sum to 10, so row qty 10 passes and
                        // 9 is rejected; if every TypeName is empty or unparseable the sum stays 0
                        // and the check is skipped.
                        if (rowWiseBarcodeQty > decimal.Zero)
                        {
                            if (originalQty != rowWiseBarcodeQty)
                            {
                                _msgh.MessageBox(MessageType.Information, "Mismatch of Qty and Barcodes.");
                                return false;
                            }
                        }

                        decimal editQty = System.Math.Abs(Convert.ToDecimal(rowData.GetEditTValue(FCols.Qty.ToString())));
                        decimal givenQty = System.Math.Abs(originalQty);

                        bool insertBool = false;
                        // Zero stock follows the same rules as the single-barcode check: allowed
                        // while editing, for negative quantities, or for pending-linked rows,
                        // which count their own quantity as available.
                        if (availableQty == decimal.Zero)
                        {
                            if (editTransId > 0)
                            {
                                insertBool = true;
                            }
                            else if (originalQty < decimal.Zero)
                            {
                                insertBool = true;
                            }
                            else
                            {
                                if (rowData.GetLongTValue(FCols.PendingId.ToString()) > 0)
                                {
                                    availableQty += originalQty;
                                    insertBool = true;
                                }
                                else
                                {
                                    insertBool = false;
                                }
                            }
                        }
                        else
                        {
                            insertBool = true;
                        }
                        if (insertBool)
                        {
                            // Example: summed stock 12, saved qty 4, new qty 15 gives 12 >= 11,
                            // which passes.
                            if ((availableQty) >= (givenQty - editQty))
                            {
                                return true;
                            }
                            else if (originalQty < decimal.Zero)
                            {
                                return true;
                            }
                            else
                            {
                                _msgh.MessageBox(MessageType.Information, "Mismatch of Qty and Barcodes.");
                            }
                        }
                        else
                        {
                            int sno = rowData.GetIntTValue(FCols.Sno.ToString());
                            // Reached only when stock is zero, so the reported available quantity
                            // equals the saved edit quantity.
                            _msgh.MessageBox(MessageType.Information, "Row " + sno + ": Avl Qty:" + (availableQty + editQty).ToString("0.00") + " given Qty:" + givenQty.ToString("0.00") + ". Avl Qty should be greaterthan or equals to given qty.");
                            return false;
                        }
                    }
                    // An empty barcode list ends here with no message.
                    return false;
                }
            }
            // Reached when T_CMD_List is null or holds some other type.
            int rowSno = rowData.GetIntTValue(FCols.Sno.ToString());
            _msgh.MessageBox(MessageType.Information, " Mismatch of Qty and Barcodes.");
            return false;
        }
        /// <summary>
        /// Returns the Qty of the first current-stock row that matches the batch id, bin and
        /// barcode and has a positive quantity, or 0 when none match; if several rows match, only
        /// the first row's quantity is used.
        /// </summary>
        private decimal GetBalQtyBarcodeBalQtyByBin(long barcodeId, long bid, long binId)
        {
            decimal avlBalQty = 0;
            string query = " select Qty as Qty from dbo." + FTables.FI_Trans_ERPCurrentStock.ToString() + " a " +
             " Where a.BId in(" + bid + ") and a.BinId IN(" + binId + ") and Qty>0 and a.BarcodeId=" + barcodeId;
            DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
            if (dt != null && dt.Rows.Count > 0)
            {
                return Convert.ToDecimal(dt.Rows[0]["Qty"]);
            }
            return avlBalQty;
        }
        /// <summary>
        /// A header BOM finished-goods quantity above zero requires header barcode text; with zero
        /// or a negative quantity the check passes.
        /// </summary>
        private bool BOMFGQtyValidation()
        {
            if (_configData._headerData.GetDecimalTValue(ProductionColNames.BOMFGQty.ToString()) > decimal.Zero)
            {
                if (!string.IsNullOrEmpty(_configData._headerData.GetStringTValue(ERPTransCols.HBarcodes.ToString())))
                {
                    return true;
                }
                else
                {
                    _msgh.MessageBox(MessageType.Information, "Please enter Barcodes.");
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// A header finished-goods quantity above zero requires at least one body row in B1;
        /// otherwise any body, including an empty one, passes.
        /// </summary>
        private bool CheckBody()
        {
            if (_configData._headerData.GetDecimalTValue(ProductionColNames.FGQty.ToString()) > decimal.Zero)
            {
                BFD bfd = _dexph.GetBFD(FTabs.B1.ToString(), _configData);
                List<FTransDynamicData> bodyData = _dexph.GetBodyDataSource(bfd).ToList();
                if (bodyData != null && bodyData.Count > 0)
                {
                    return true;
                }
                else
                {
                    _msgh.MessageBox(MessageType.Information, "Body should contain atleast one row.");
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Runs only when the screen's menu item id (BaseMenuItemId when that is positive,
        /// otherwise MenuItemId) equals menuItemId; for any other id it returns true. Each body row
        /// that has a pending id must have a Qty at least equal to that pending entry's remaining
        /// balance. Rows without a pending id pass, and an empty body returns false because
        /// bookMarkBool never becomes true.
        /// </summary>
        public bool PendingBalanceQtyValidationForIssues(LandevelMenuItemData fmData, FTransFeaturesData configData, int menuItemId)
        {
            int screenMenuItemId = fmData.MenuItemId;
            if (fmData.BaseMenuItemId > 0)
            {
                screenMenuItemId = fmData.BaseMenuItemId;
            }
            if (screenMenuItemId.Equals(menuItemId))
            {
                bool bookMarkBool = false;
                BFD bfd = _dexph.GetBFD(FTabs.B1.ToString(), configData);
                List<FTransDynamicData> bodyList = _dexph.GetBodyDataSource(bfd).ToList();
                if (bodyList.Count > 0)
                {
                    for (int i = 0; i < bodyList.Count; i++)
                    {
                        long pendingId = bodyList[i].GetLongTValue(FCols.PendingId.ToString());
                        if (pendingId > 0)
                        {
                            // Remaining balance is PendingValue minus the sum of its setoffs, and
                            // ISNULL makes the sum 0 when there are none. Example: value 100 with
                            // setoffs 40 leaves 60.
                            string query = @"Select c.PendingValue - ISNULL((Select Sum(ps.PendingSetoffValue)   From dbo.PendingSetoff ps   
Where ps.PendingId = " + pendingId + @"),0) as PendingBalanceQty
From dbo.Pending c
Where PendingId = " + pendingId + @"";
                            string result = new GetDataBaseResultHelper().GetResultFromDB(query);
                            if (!string.IsNullOrEmpty(result))
                            {
                                decimal pendingBalanceQty = 0;
                                // An unparseable result leaves the balance at 0.
                                decimal.TryParse(result, out pendingBalanceQty);

                                decimal qty = 0;
                                if (bodyList[i].GetEditTValue(FCols.Qty.ToString()) != null)
                                    decimal.TryParse(bodyList[i].GetEditTValue(FCols.Qty.ToString()).ToString(), out qty);

                                // While editing, the row's own saved quantity has already been set
                                // off, so it is added back. Example: balance 60 plus saved 20
                                // gives 80, so a row Qty of 80 passes and 70 fails.
                                pendingBalanceQty = pendingBalanceQty + qty;

                                if (bodyList[i].GetDecimalTValue(FCols.Qty.ToString()) >= pendingBalanceQty)
                                {
                                    bookMarkBool = true;
                                }
                                else
                                {
                                    var rowNo = i + 1;
                                    _msgh.MessageBox(MessageType.Warning, "Row No : " + rowNo + " Pending Bal Qty : " + pendingBalanceQty.ToString("0.00") + "\nQty should be greater than or equals to P Bal Qty.");
                                    return false;
                                }
                            }
                            else
                            {
                                var rowNo = i + 1;
                                _msgh.MessageBox(MessageType.Warning, "Row No : " + rowNo + " Pending Bal Qty : 0 \nQty should be greater than or equals to P Bal Qty.");
                                return false;
                            }
                        }
                        else
                        {
                            bookMarkBool = true;
                        }
                    }
                }
                return bookMarkBool;
            }
            return true;
        }

        /// <summary>
        /// Returns 1 whether or not the save succeeded; the screen is cleared only after a
        /// successful save.
        /// </summary>
        public override int SaveTransaction(int voucherMethod)
        {
            if (SaveProcess(voucherMethod))
            {
                TransClearProcess();
            }
            return 1;
        }

        /// <summary>
        /// Handles buttons by grid address. In body tab B1, BOMMBAdd opens the barcode picker and
        /// any other column goes to the base, and both need a non-null row. For header addresses
        /// starting with H, GetBOM goes to the base and then fills barcodes, and any other column
        /// goes to the base only. Buttons at any other address do nothing. The method always
        /// returns 1.
        /// </summary>
        public override int ButtonProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
            {
                BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                if (columnData.Address.Equals(FTabs.B1.ToString()))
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
                    if (columnData.ColumnName == "GetBOM")
                    {
                        base.ButtonProcess(sender, columnData, rowData);
                        // Runs after the base handler so that it works on the rows the base has
                        // placed in the body.
                        BatchfillforRawmetrials();
                    }
                    else
                    {
                        base.ButtonProcess(sender, columnData, rowData);
                    }
                }
            }
            return 1;
        }

        /// <summary>
        /// For each body row, looks up barcodes of the row's product that have current stock in the
        /// header bin. If none are found, it adds one fallback row when the product has the
        /// IsSerialNoProduct value written in the query and a barcode exists whose BarcodeId equals
        /// the product id; that fallback row has BId 0. The row's barcode fields are filled only
        /// when exactly one barcode comes back, so rows with zero or several matches are left
        /// unchanged.
        /// </summary>
        private void BatchfillforRawmetrials()
        {
            BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
            List<FTransDynamicData> bodyDataList = _dexph.GetBodyDataSource(bfd).ToList();
            for (int i = 0; i < bodyDataList.Count; i++)
            {
                long productId = bodyDataList[i].GetLongTValue(FCols.ProductM.ToString());
                decimal qty = bodyDataList[i].GetDecimalTValue(FCols.Qty.ToString());

                // The same header bin is read again on each pass.
                long binId = _configData._headerData.GetCMDTValue(ERPTransCols.BinId.ToString()).Id;
                string query = @"select a.ProductId,a.BarcodeId,a.Barcode as Barcodes,1 as RNo,1 as PRNo,b.BId,b.RackId as RackId 
into #temp
From dbo.FBarcodeMst a 
left join dbo.FI_Trans_ERPCurrentStock b on a.BarcodeId = b.BarcodeId 
where a.ProductId =" + productId + " and b.BinId =" + binId + @"

if not exists(select BarcodeId from #temp)
Begin
if exists (select MstId from dbo.MstBaseUnit where MstId = " + productId + @" and IsSerialNoProduct=10009100000386)
begin
if exists (Select Barcode from dbo.FBarcodeMst where BarcodeId =" + productId + @")
Begin
insert into dbo.#temp values(" + productId + @"," + productId + @",(Select Barcode from dbo.FBarcodeMst where BarcodeId =" + productId + @"),1,1,0,0) 
End
End
End 
Select * from #temp
drop table #temp";
                DataTable dtb = new GetDataBaseResultHelper().GetDataTableByQuery(query);
                if (dtb != null && dtb.Rows.Count == 1)
                {
                    List<CommonMstData> barcodeList = new List<CommonMstData>();
                    CommonMstData m = new CommonMstData();
                    m.Id = Convert.ToInt64(dtb.Rows[0]["BarcodeId"]);
                    m.Name = dtb.Rows[0]["Barcodes"].ToString();
                    m.TypeId = Convert.ToInt32(dtb.Rows[0]["RNo"]);
                    m.GroupId = Convert.ToInt32(dtb.Rows[0]["PRNo"]);
                    m.ParentId = Convert.ToInt64(dtb.Rows[0]["BId"]);
                    // The row's Qty is stored as the barcode quantity, so the batch check's summed
                    // barcode quantity equals the row Qty at save time unless the Qty is changed
                    // afterwards.
                    m.TypeName = qty.ToString();
                    barcodeList.Add(m);

                    // BarcodeT, BarcodeId and BarcodeBId are copied from the single barcode, and
                    // T_CMD_List holds the one-item list that the batch check reads.
                    bodyDataList[i].AddMemberToDict(FCols.BarcodeT.ToString(), FDataTypes.SingleLineText.ToString(), barcodeList[0].Name);
                    bodyDataList[i].AddMemberToDict(FCols.BarcodeId.ToString(), FDataTypes.SingleLineText.ToString(), barcodeList[0].Id);
                    bodyDataList[i].AddMemberToDict(FCols.BarcodeBId.ToString(), FDataTypes.SingleLineText.ToString(), barcodeList[0].ParentId);
                    bodyDataList[i].AddMemberToDict(FCols.T_CMD_List.ToString(), FDataTypes.Object.ToString(), barcodeList);
                }
            }

        }
        /// <summary>
        /// Opens the raw-material barcode window for a row that has a product type, passing the
        /// header bin, the row's product, Qty, rack and any barcodes already chosen so the earlier
        /// selection is available there. Changes are made to rowData in place; the returned row is
        /// not used by ButtonProcess.
        /// </summary>
        private FTransDynamicData IssuesToProdutionAddProcess(FTransDynamicData rowData, FTransFeaturesData configData, LandevelMenuItemData fmData)
        {
            if (BarcodeTypeValidation(rowData))
            {
                List<CommonMstData> barcodeList = new List<CommonMstData>();
                if (rowData.GetTValue(FCols.T_CMD_List.ToString()) != null)
                {
                    if (rowData.GetTValue(FCols.T_CMD_List.ToString()) is List<CommonMstData>)
                    {
                        barcodeList = rowData.GetTValue(FCols.T_CMD_List.ToString()) as List<CommonMstData>;
                    }
                }

                using (ERPIssuesToProductionRMBarcodeProcrssUC barcodeWindow = new ERPIssuesToProductionRMBarcodeProcrssUC(configData._headerData.GetCMDTValue(ERPTransCols.BinId.ToString()), rowData.GetCMDTValue(FCols.ProductM.ToString()), rowData.GetDecimalTValue(FCols.Qty.ToString()), barcodeList, rowData.GetCMDTValue(ERPTransCols.RackId.ToString()).Id))
                {
                    // When the window is closed without OK, the row keeps its earlier barcodes.
                    if (barcodeWindow.cwin.OKClicked)
                    {
                        string barNames = string.Empty;
                        barcodeList = new List<CommonMstData>();
                        BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), barcodeWindow._configData);
                        // Only the window's body rows with Select ticked become the row's
                        // barcodes, in grid order.
                        List<FTransDynamicData> drList = _dexph.GetBodyDataSource(bfd).ToList().Where(x => x.GetBooleanTValue(ERPTransCols.Select.ToString())).ToList();
                        for (int i = 0; i < drList.Count; i++)
                        {
                            CommonMstData m = new CommonMstData();
                            m.Id = drList[i].GetLongTValue(FCols.BarcodeId.ToString());
                            m.Name = drList[i].GetStringTValue(FCols.BarcodeT.ToString());
                            m.ParentId = drList[i].GetLongTValue(FCols.BarcodeBId.ToString());
                            // TypeName holds the picked quantity that the batch check sums and
                            // compares with the row Qty; TypeIds holds the barcode's BarQty as
                            // text.
                            m.TypeName = drList[i].GetDecimalTValue(FCols.Qty.ToString()).ToString();
                            m.TypeIds = drList[i].GetDecimalTValue(FCols.BarQty.ToString()).ToString();

                            // Names are joined with commas and no trailing comma. For example, A,
                            // B and C give "A,B,C"; with nothing selected the row gets an empty
                            // name and an empty list.
                            if (i == drList.Count - 1)
                            {
                                barNames += m.Name;
                                barcodeList.Add(m);
                            }
                            else
                            {
                                barNames += m.Name + ",";
                                barcodeList.Add(m);
                            }
                            if (i == 0)
                            {
                                // The row's rack is taken from the first selected barcode only.
                                rowData.AssignKeyValue(ERPTransCols.RackId.ToString(), drList[i].GetCMDTValue(ERPTransCols.RackId.ToString()));
                            }
                        }
                        rowData.AssignKeyValue(FCols.BarcodeT.ToString(), barNames);
                        rowData.AddMemberToDict(FCols.T_CMD_List.ToString(), FDataTypes.Object.ToString(), barcodeList);
                        // Copies the header NABSepWindows flag onto the row.
                        rowData.AddMemberToDict(FCols.NABSepWindows.ToString(), FDataTypes.CheckBoxInput.ToString(), _configData._headerData.GetBooleanTValue(FCols.NABSepWindows.ToString()));
                    }
                }
            }
            return rowData;
        }


        private bool BarcodeTypeValidation(FTransDynamicData rowData)
        {
            if (rowData.GetLongTValue(FCols.ProductType.ToString()) > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Builds the common transaction query and, when the transaction id check passes, appends
        /// the current-stock update for that same id so both run in one save call. It returns that
        /// call's result string, or null when the id check fails.
        /// </summary>
        public override string SavingTransaction(int voucherMethod)
        {
            string query = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);
            if (_fdh.CheckTransId(_viewModel._transId))
            {
                StringBuilder sqlCommand = new StringBuilder();
                sqlCommand.AppendLine(query);
                sqlCommand.AppendLine(est.ERPFCurrentStockUpdationQuery(_viewModel._transId));
                return new GetDataBaseResultHelper().TransactionSaveProcess(sqlCommand.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
            }
            return null;
        }
        /// <summary>
        /// A null or empty result together with a positive transaction id counts as success. The
        /// warning appears only when validation passed and the save did not succeed; failed
        /// validation shows its own message.
        /// </summary>
        public bool SaveProcess(int voucherMethod)
        {
            if (ValidTransaction())
            {
                string stringResult = SavingTransaction(voucherMethod);
                if (string.IsNullOrEmpty(stringResult) && _viewModel._transId > 0)
                {
                    _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
                    return true;
                }
                else
                {
                    _msgh.MessageBox(MessageType.Warning, "Please check the entered values.");
                }
            }
            return false;
        }

        /// <summary>
        /// Always returns true. Printing needs both a successful save and a passing transaction id
        /// check, and the screen is cleared only after printing, so a saved but unprintable
        /// transaction stays on screen.
        /// </summary>
        public override bool PrintTransaction(int voucherMethod)
        {
            if (SaveProcess(voucherMethod))
            {
                if (_viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
                {
                    LandevelTransPrintProcess printProcess = new LandevelTransPrintProcess();
                    printProcess.PrintTransactionProcess(FMData, _configData, (int)VoucherTransPrintOrientation.Default);
                    TransClearProcess();
                }
            }
            return true;
        }
        #region Update Process

        /// <summary>
        /// Always returns 0; the screen is refreshed only after a successful update.
        /// </summary>
        public override int UpdateTransaction()
        {
            if (UpdateProcess())
            {
                RefreshTransaction();
            }
            return 0;
        }
        /// <summary>
        /// Needs an edit id, a valid transaction, a passing pre-update check, and an update reason
        /// greater than 0 with non-empty comments. Missing any of these returns false without
        /// building a query.
        /// </summary>
        private bool UpdateProcess()
        {
            if (_configData._editTransDetails._EditTransId > 0)
            {
                if (ValidTransaction())
                {
                    LandevelTransEditProcess editHelper = new LandevelTransEditProcess();
                    if (editHelper.CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery))
                    {
                        FTransUpdateHelper helper = new FTransUpdateHelper();
                        V2UpdateTransWindow updateReasonWindow = helper.UpdateTransactionReasonProcess();
                        if (updateReasonWindow.Reason > 0 && !string.IsNullOrEmpty(updateReasonWindow.Comments))
                        {
                            // Order of the batch: the stock for the old transaction is reversed
                            // and its ledger rows are removed, then the transaction update runs,
                            // and the same current-stock update used on save runs last for the
                            // edited id.
                            StringBuilder sqlCommand = new StringBuilder();
                            sqlCommand.AppendLine(est.ERPUpdateFcurrentStockQueryInDelete(_configData._editTransDetails._EditTransId));
                            sqlCommand.AppendLine(est.DeletedAllRowsFromStockLedgerQuery(_configData._editTransDetails._EditTransId));
                            sqlCommand.AppendLine(editHelper.FPrepareUpdateQuery(_configData, _configData._editTransDetails._EditTransId, screenFunctionalityList, FMData, updateReasonWindow));
                            sqlCommand.AppendLine(est.ERPFCurrentStockUpdationQuery(_configData._editTransDetails._EditTransId));
                            string stringResult = new GetDataBaseResultHelper().TransactionUpdateProcess(sqlCommand.ToString(), _configData._editTransDetails._EditTransId, FMData.MenuItemId);
                            if (string.IsNullOrEmpty(stringResult))
                            {
                                _viewModel.GetMsgAfterUpdate(_configData, FMData);
                                return true;
                            }
                            else
                            {
                                _msgh.MessageBox(MessageType.Warning, "Please check the entered values.");
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Prints and refreshes only after a successful update; always returns 0.
        /// </summary>
        public override int UpdatePrintTransaction()
        {
            if (UpdateProcess())
            {
                LandevelTransPrintProcess printProcess = new LandevelTransPrintProcess();
                printProcess.PrintTransactionProcess(FMData, _configData, (int)VoucherTransPrintOrientation.Default);
                RefreshTransaction();
            }
            return 0;
        }
        #endregion
        #region Cancel Process
        /// <summary>
        /// Passes the shared functionality list to the base cancel process; always returns 0.
        /// </summary>
        public override int CancelTransaction(bool showWindow)
        {
            CancelTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }
        #endregion

        #region Delete Process
        public override int DeleteTransaction(bool showWindow)
        {
            DeleteTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }

        /// <summary>
        /// The delete window sets _viewModel._transId through the out parameter. When the id is
        /// positive, the delete mechanism gets the two dependent tables, the stock reversal query
        /// and the window; otherwise nothing is deleted and 0 is returned.
        /// </summary>
        public override int DeleteTransactionProcess(List<ScreenLevelFunctionalityData> screenFunctionalityList, bool showWindow)
        {
            string[] depentTables = new string[] { ERPTables.FI_Trans_ProductionIndentBarcodes.ToString(),ProductionTables.FI_Trans_ERPProductBarcodeDetails.ToString() };
            FTransDeleteHelper delHel = new FTransDeleteHelper();
            V2DeleteTransWindow deleteWindow = delHel.DeleteTransactionProcess(_configData._headerData.GetStringTValue(FCols.Number.ToString()).ToString(), FMData, out _viewModel._transId, showWindow);
            if (_viewModel._transId > 0)
            {
                string currentUpdateQuery = new ERPCurrentStockHelper().ERPUpdateFcurrentStockQueryInDelete(_viewModel._transId);
                return delHel.DeleteMechanism(this, depentTables, _configData, _viewModel._transId, FMData, _configData._headerData.GetStringTValue(FCols.Number.ToString()).ToString(), screenFunctionalityList, currentUpdateQuery, deleteWindow, showWindow);

            }
            return 0;
        }

        /// <summary>
        /// Row deletion is blocked when the helper reports that the row's barcodes have already
        /// been executed.
        /// </summary>
        public override bool RowDeleteValidations(FTransDynamicData rowData)
        {
            if (new ERPTransHelper().CheckBarcodesExecutedWhileDeleteRow(rowData))
            {
                return true;
            }
            else
            {
                _msgh.MessageBox(MessageType.Information, "You cannot delete row because barcodes executed.");
                return false;
            }
        }
        #endregion

        /// <summary>
        /// The shared helper updates the row first, and the base then continues with the same row.
        /// </summary>
        public override FTransDynamicData ModifyRowProcess(List<TransColumnPropertiesData> colsList, FTransDynamicData rowData, string currentCellValue)
        {
            new ERPModifyHelper().ProcessForPurchaseModifyRowProcess(colsList, rowData, currentCellValue,this, _configData);
            return base.ModifyRowProcess(colsList, rowData, currentCellValue);
        }

        /// <summary>
        /// After the base loads the transaction for editing, pending ids are filled again for the
        /// header and body when an edit id is set; the pending and barcode checks read PendingId
        /// from the rows.
        /// </summary>
        public override void EditTransaction(bool showWindow)
        {
            base.EditTransaction(showWindow);
            if (_configData._editTransDetails._EditTransId > 0)
            {                
                _fdh.FillPendingIdForHeaderAndBody(_configData, screenFunctionalityList, _configData._editTransDetails._EditTransId);
            }
        }
    }
}
