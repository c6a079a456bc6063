/*
 * Runs a production indent transaction screen. It builds a screen-level functionality list when
 * constructed and checks the header and body rows before any save or update. Those checks cover
 * accounts, inventory, pending set-offs, planning quantities and, for each row, barcode stock in
 * the header bin. Save and update each add a barcode-details rebuild and a current-stock query to
 * the common transaction query and run them as one text. Body-row buttons let the user pick
 * barcodes in a dialog, and the header "GetBOM" button can fill a single barcode into each body
 * row from stock. The screenFunctionalityList field is set once in the constructor and is passed
 * to the validation, save, update, cancel, delete and edit helpers.
 */
using BelveLin.Helpers;
using BelveRel.ERPTransactions.ERPOtherTabs;
using BelveRel.ERP_Transactions;
using CalroVio.Enums;
using TellaDex.Helpers;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using GarbeVik;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.OtherWindows;
using FI_TransDesigner.TransData;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Input;

namespace BelveRel.ERPTransactions
{
    public class ProductionIndentUC : ERPPurchaseMasterTransaction
    {
        /// <summary>
        /// Holds the design-time functionality list followed by any entries already in _configData.
        /// It is filled only in the constructor and read by every later validation, save, update,
        /// cancel, delete and edit call.
        /// </summary>
        List<ScreenLevelFunctionalityData> screenFunctionalityList;
        public ProductionIndentUC(LandevelMenuItemData fmData) : base(fmData)
        {
            FMData = fmData;
            // The list from ProductionIndentDesignUC comes first, and the configured entries are
            // appended after it, so the helpers receive both sets.
            screenFunctionalityList = new ProductionIndentDesignUC(this).Functionality(_configData);
            if (_configData.screenFunctionalityList != null)
            {
                screenFunctionalityList.AddRange(_configData.screenFunctionalityList);
            }
            // KeyboardNavigationMode.None stops the Tab key from moving focus through the tab
            // control.
            KeyboardNavigation.SetTabNavigation(_configData.tabControl, KeyboardNavigationMode.None);
        }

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

        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            base.BaseTransaction_Loaded(sender, e);
        }

        /// <summary>
        /// The checks short-circuit in a fixed order: the base checks, then accounts, inventory,
        /// set-off and planning quantities, and last the barcode stock check. The first false stops
        /// the rest, so later checks show no messages. SaveProcess and UpdateProcess both call this
        /// before they build any query.
        /// </summary>
        public override bool ValidTransaction()
        {
            if (base.ValidTransaction())
            {
                if (_valHel.FinancialAccountsValidation(_configData, screenFunctionalityList)
                    && _valHel.InventoryPostingsValidation(_configData, screenFunctionalityList)
                    && _valHel.PendingSetoffPostingsValidation(_configData, screenFunctionalityList)
                    && ReceiptsPlanningQtyValidations()
                    )
                {
                    // Every row's barcode stock lookup uses this single header bin id.
                    var binId = _configData._headerData.GetCMDTValue(FCols.BinId.ToString()).Id;
                    if (BarcodeValidationforITPProcess(_configData, binId))
                    {
                        return true;
                    }
                    
                }
            }
            return false;
        }

        /// <summary>
        /// Barcode rows are checked only when the header DNAQWS flag is false. When the flag is
        /// true this returns false, so ValidTransaction fails whatever the barcodes hold.
        /// </summary>
        public bool BarcodeValidationforITPProcess(FTransFeaturesData configData, long binId)
        {
            if (!configData._headerData.GetBooleanTValue(ERPTransCols.DNAQWS.ToString()))
            {
                if (BarcodeValidationITP(configData, binId))
                {
                    return true;
                }
            }
            return false;
        }
        private bool BarcodeValidationITP(FTransFeaturesData configData, long binId)
        {
            // Reads the body grid stored under the B1 key. The edit transaction id passed on is
            // positive only when an existing transaction is open for editing.
            var bfdHeaderCollection = new LandevelDesignerHelper().GetBFD(FTabs.B1.ToString(), configData);
            bool TransValid = false;

            if (BarcodeValidationWhileSaveITP(bfdHeaderCollection, binId, configData._editTransDetails._EditTransId))
                TransValid = true;
            else
                return false;

            return TransValid;
        }

        /// <summary>
        /// Each body row is routed by barcode type. Serial and splittable types use
        /// BarcodeValidationCheckITP, batch and than types use BarcodeValidationCheckForBatchITP,
        /// and every other type passes. The first failing row returns false at once. With an empty
        /// grid, status stays false, so validation fails and no message is shown.
        /// </summary>
        private bool BarcodeValidationWhileSaveITP(BFD bfd, long binId, long editTransId)
        {
            bool status = false;
            var rowsList = new FIDevExpHelper().GetBodyDataSource(bfd).ToList();
            for (int i = 0; i < rowsList.Count; i++)
            {
                long barcodeTypeId = rowsList[i].GetLongTValue(FCols.BarcodeTypeId.ToString());
                if (barcodeTypeId.Equals((long)MstIdsEnum.SerialNoBarcodeProduct) || barcodeTypeId.Equals((long)MstIdsEnum.SplitableBarcodeProduct))
                {
                    if (BarcodeValidationCheckITP(rowsList[i], binId, editTransId))
                        status = true;
                    else
                        return false;
                }
                else if (barcodeTypeId.Equals((long)MstIdsEnum.BatchBarcodeProduct) || barcodeTypeId.Equals((long)MstIdsEnum.ThanBarcodeProduct))
                {
                    if (BarcodeValidationCheckForBatchITP(rowsList[i], binId, editTransId))
                        status = true;
                    else
                        return false;
                }
                else
                    status = true;
            }
            return status;
        }
        /// <summary>
        /// A row passes only when BarcodeIds is non-empty, the barcode list has entries, and stock
        /// in the bin covers the quantity added since the last save. An empty BarcodeIds or an
        /// empty barcode list returns false with no message.
        /// </summary>
        private bool BarcodeValidationCheckITP(FTransDynamicData rowData, long binId, long editTransId)
        {
            if (!string.IsNullOrEmpty(rowData.GetTValue(FCols.BarcodeIds.ToString()).ToString()))
            {
                var barcodeList = rowData.GetTValue(FCols.BarcodeIds.ToString()).ToString().Split(',');
                // String.Split always returns at least one element, so this test holds whenever
                // the string is non-empty.
                if (barcodeList != null && barcodeList.Count() > 0)
                {
                        MSGHelper mh = new MSGHelper();
                        var Barcodedata = new FIDevExpHelper().GetBarcodeList(rowData);
                        if (Barcodedata.Count > 0)
                        {
                            decimal enteredQty = rowData.GetDecimalTValue(FCols.Qty.ToString());
                            // Only the first barcode's stock is looked up, with its Id as the
                            // barcode and its ParentId as the BId.
                            decimal availableQty = GetBalQtyBarcodeBalQtyByBin(Barcodedata[0].Id, Barcodedata[0].ParentId, binId);
                            // existingQty is the absolute quantity as saved before the edit, and
                            // gQty is the absolute current quantity. Their difference is the added
                            // quantity only. For example, saved 10, now 12, stock 3: 3 >= 2
                            // passes, but stock 1 fails.
                            decimal existingQty = Math.Abs(Convert.ToDecimal(rowData.GetEditTValue(FCols.Qty.ToString())));
                            decimal gQty = Math.Abs(rowData.GetDecimalTValue(FCols.Qty.ToString()));

                            bool updateValidation = false;


                            // With zero stock, an edit passes on to the comparison. So does a new
                            // row with a negative quantity. A new row with a positive quantity
                            // passes only when it has a ReferenceId, and then the entered quantity
                            // counts as available. For example, entered 5 with ReferenceId 7 gives
                            // 5 >= 5 - 0, which passes. Any other case goes to the mismatch
                            // branch.
                            if (availableQty == 0)
                            {
                                if (editTransId > 0)
                                {
                                    updateValidation = true;
                                }
                                else
                                {
                                    if (enteredQty < 0)
                                    {
                                        updateValidation = true;
                                    }
                                    else
                                    {
                                        var refId = rowData.GetLongTValue(FCols.ReferenceId.ToString());
                                        if (refId > 0)
                                        {
                                            availableQty = availableQty + enteredQty;
                                            updateValidation = true;
                                        }
                                        else { updateValidation = false; ;
                                        }
                                    }
                                }
                            }
                            else
                                updateValidation = true;

                            // When stock falls short, a negative entered quantity still passes. A
                            // positive one shows the message and falls through to return false.
                            if (updateValidation)
                            {
                                if (availableQty >= (gQty - existingQty))
                                {
                                    return true;
                                }
                                else
                                {
                                    if (enteredQty < 0)
                                        return true;

                                    mh.MessageBox(MessageType.Information, "Mismatch of Qty and Barcodes.");
                                }

                            }
                            else
                            {
                                // Unmatched zero-stock rows create a barcode validation window for
                                // the row, show the mismatch message and fail.
                                var rNo = rowData.GetIntTValue(FCols.RNo.ToString());
                                new ERPBarcodeValidationWindow(rowData);
                                mh.MessageBox(MessageType.Information, "Mismatch of Qty and Barcodes.");
                                return false;
                            }

                        }
                }
            }
            return false;
        }
        /// <summary>
        /// The row's Barcodes value must be a List&lt;CommonMstData&gt;. The check sums bin stock
        /// over every listed barcode, and sums the per-barcode quantities kept as text in TypeName.
        /// A null or non-list value reaches the final message. An empty list returns false with no
        /// message.
        /// </summary>
        private bool BarcodeValidationCheckForBatchITP(FTransDynamicData rowData, long binId, long editTransId)
        {
            if (rowData.GetTValue(FCols.Barcodes.ToString()) != null)
            {
                if (rowData.GetTValue(FCols.Barcodes.ToString()) is List<CommonMstData>)
                {
                    var barcodes = rowData.GetTValue(FCols.Barcodes.ToString()) as List<CommonMstData>;
                    if (barcodes != null && barcodes.Count > 0)
                    {
                            var mQty = rowData.GetDecimalTValue(FCols.Qty.ToString());

                            var avlStock = decimal.Zero;
                            var SelectedQytForBarcodes = decimal.Zero;
                            for (int i = 0; i < barcodes.Count; i++)
                            {
                                var avlStockForItem = GetBalQtyBarcodeBalQtyByBin(barcodes[i].Id, barcodes[i].ParentId, binId);
                                avlStock += avlStockForItem;

                                if (!string.IsNullOrEmpty(barcodes[i].TypeName))
                                {
                                    decimal itemQty = 0;
                                    // A TypeName that cannot be parsed adds 0, so it does not
                                    // count toward the selected total.
                                    decimal.TryParse(barcodes[i].TypeName, out itemQty);
                                    SelectedQytForBarcodes += itemQty;
                                }
                            }
                            // The row quantity must equal the barcode total exactly, but only when
                            // some barcode carries a quantity. For example, barcodes with 4 and 6
                            // match a row Qty of 10, while a Qty of 9 is rejected.
                            if (SelectedQytForBarcodes > 0)
                            {
                                if (mQty != SelectedQytForBarcodes)
                                {
                                    MSGHelper mh = new MSGHelper();
                                    mh.MessageBox(MessageType.Information, "Mismatch of Qty and Barcodes.");
                                    return false;
                                }
                            }



                            // Despite the names, enteredQty holds the absolute saved pre-edit
                            // quantity and availableQty holds the absolute current quantity. The
                            // comparison below therefore tests stock against the added quantity
                            // only.
                            decimal enteredQty = Math.Abs(Convert.ToDecimal(rowData.GetEditTValue(FCols.Qty.ToString())));
                            decimal availableQty = Math.Abs(mQty);

                            bool updateValidation = false;


                            // The zero-stock rules match the serial check. A new positive row with
                            // a ReferenceId adds its own quantity to avlStock, so avlStock >= mQty
                            // - saved passes.
                            if (avlStock == 0)
                            {
                                if (editTransId > 0)
                                {
                                    updateValidation = true;
                                }
                                else
                                {
                                    if (mQty < 0)
                                    {
                                        updateValidation = true;
                                    }
                                    else
                                    {
                                        if (rowData.GetLongTValue(FCols.ReferenceId.ToString()) > 0)
                                        {
                                            avlStock += mQty;
                                            updateValidation = true;
                                        }
                                        else
                                        {
                                            updateValidation = false;
                                        }
                                    }
                                }
                            }
                            else
                                updateValidation = true;

                            // When stock falls short, a negative row quantity still passes. A
                            // positive one shows the mismatch message and then reaches return
                            // false.
                            if (updateValidation)
                            {
                                if (avlStock >= (availableQty - enteredQty))
                                {
                                    return true;
                                }
                                else
                                {
                                    if (mQty < 0)
                                        return true;

                                    MSGHelper mh = new MSGHelper();
                                    mh.MessageBox(MessageType.Information, "Mismatch of Qty and Barcodes.");
                                }
                            }
                            else
                            {
                                MSGHelper mh = new MSGHelper();
                                var rNo = rowData.GetIntTValue(FCols.RNo.ToString());
                                // The message shows stock plus the saved quantity as available.
                                // For example, a new row of 5 with no stock and no reference reads
                                // "Row n: Avl Qty:0.00 given Qty:5.00".
                                mh.MessageBox(MessageType.Information, "Row " + rNo + ": Avl Qty:" + (avlStock + enteredQty).ToString("0.00") + " given Qty:" + availableQty.ToString("0.00") + ". Avl Qty should be greaterthan or equals to given qty.");
                                return false;
                            }
                    }
                    return false;
                }
            }

            rowData.GetIntTValue(FCols.RNo.ToString());
            // Reached when Barcodes is null or is not a List<CommonMstData>.
            new MSGHelper().MessageBox(MessageType.Information, " Mismatch of Qty and Barcodes.");

            return false;
        }
        /// <summary>
        /// Returns Qty from the first current-stock row that matches the BId, the bin and the
        /// barcode with a positive Qty, or 0 when no row matches. The ids are concatenated straight
        /// into the query text.
        /// </summary>
        private decimal GetBalQtyBarcodeBalQtyByBin(long barcodeId, long bid,long binId)
        {
            decimal balQty = 0;
            string query = " select Qty as Qty from dbo." + FTables.FI_Trans_ERPCurrentStock.ToString() + " a  Where a.BId in(" + bid + ") and a.BinId IN("+ binId+") and Qty>0 and a.BarcodeId=" + barcodeId;
            DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
            if (dt != null && dt.Rows.Count > 0)
            {
                return Convert.ToDecimal(dt.Rows[0]["Qty"]);
            }
            return balQty;
        }

        /// <summary>
        /// The screen is cleared only after a successful save. The method returns 1 whether or not
        /// the save succeeded.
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
        /// Routes buttons by column address. A body-grid button with a row opens the barcode picker
        /// for "BOMMBAdd" and otherwise goes to the base class. Header addresses beginning with "H"
        /// go to the base class, and "GetBOM" then also fills barcodes. Other addresses, or a null
        /// column, do nothing. The method always returns 1.
        /// </summary>
        public override int ButtonProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
            {
                var bfdHeaderCollection = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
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
                        // Runs after the base handler, so it works on the body rows as the base
                        // handler left them.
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
        /// For each body row, queries the barcodes of that row's product in the header bin. A row
        /// is changed only when the query returns exactly one record. In that case BarcodeIds,
        /// BarcodeId, ParentId and a one-item Barcodes list are written into the row. Zero or
        /// several records leave the row as it was.
        /// </summary>
        private void BatchfillforRawmetrials()
        {
            var bfdHeaderCollection = new LandevelDesignerHelper().GetBFD(FTabs.B1.ToString(), _configData);
            var rowsList = _dexph.GetBodyDataSource(bfdHeaderCollection).ToList();
            for (int i = 0; i < rowsList.Count; i++)
            {
                long productId = rowsList[i].GetLongTValue(FCols.ProductId.ToString());
                decimal Qty = rowsList[i].GetDecimalTValue(FCols.Qty.ToString());
                long bin = _configData._headerData.GetCMDTValue(FCols.BinId.ToString()).Id;

                // The batch gathers barcodes of the product joined to current stock in the header
                // bin into #temp. If none are found and the product master row matches the flag
                // value shown, it adds the barcode whose BarcodeId equals the product id, with BId
                // and RackId set to 0. It then returns the temp rows and drops the table.
                string query = "select a.ProductId,a.BarcodeId,a.Barcode as Barcodes,1 as RNo,1 as PRNo,b.BId,b.RackId as RackId " + Environment.NewLine +
                    "into #temp" + Environment.NewLine +
                    "From dbo.FBarcodeMst a " + Environment.NewLine +
                    "left join dbo.FI_Trans_ERPCurrentStock b on a.BarcodeId = b.BarcodeId " + Environment.NewLine +
                    "where a.ProductId =" + productId + " and b.BinId =" + bin + "" + Environment.NewLine +
                    "" + Environment.NewLine +
                    "if not exists(select BarcodeId from #temp)" + Environment.NewLine +
                    "Begin" + Environment.NewLine +
                    "if exists (select MstId from dbo.MstBaseUnit where MstId = " + productId + " and IsSerialNoProduct=10009100000386)" + Environment.NewLine +
                    "begin" + Environment.NewLine +
                    "if exists (Select Barcode from dbo.FBarcodeMst where BarcodeId =" + productId + ")" + Environment.NewLine +
                    "Begin" + Environment.NewLine +
                    "insert into dbo.#temp values(" + productId + "," + productId + ",(Select Barcode from dbo.FBarcodeMst where BarcodeId =" + productId + "),1,1,0,0) " + Environment.NewLine +
                    "End" + Environment.NewLine +
                    "End" + Environment.NewLine +
                    "End " + Environment.NewLine +
                    "Select * from #temp" + Environment.NewLine +
                     "drop table #temp";

                System.Data.DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
                if (dt != null && dt.Rows.Count == 1)
                {
                    var Barcodedata = new List<CommonMstData>();
                    var Barcodedatas = new CommonMstData();
                    Barcodedatas.Id = Convert.ToInt64(dt.Rows[0]["BarcodeId"]);
                    Barcodedatas.Name = dt.Rows[0]["Barcodes"].ToString();
                    Barcodedatas.TypeId = Convert.ToInt32(dt.Rows[0]["RNo"]);
                    Barcodedatas.GroupId = Convert.ToInt32(dt.Rows[0]["PRNo"]);
                    Barcodedatas.ParentId = Convert.ToInt64(dt.Rows[0]["BId"]);
                    // TypeName carries the row quantity as text, so the batch check sums it back
                    // to the row Qty. For example, Qty 25 gives TypeName "25" and a total of 25,
                    // which matches.
                    Barcodedatas.TypeName = Qty.ToString();
                    Barcodedata.Add(Barcodedatas);
                    rowsList[i].AddMemberToDict(FCols.BarcodeIds.ToString(), FDataTypes.System_String.ToString(), Barcodedata[0].Name);
                    rowsList[i].AddMemberToDict(FCols.BarcodeId.ToString(), FDataTypes.System_String.ToString(), Barcodedata[0].Id);
                    rowsList[i].AddMemberToDict(FCols.ParentId.ToString(), FDataTypes.System_String.ToString(), Barcodedata[0].ParentId);
                    rowsList[i].AddMemberToDict(FCols.Barcodes.ToString(), FDataTypes.List_FTransDynamicData_.ToString(), Barcodedata);

                }

            }
        }
        /// <summary>
        /// Acts only on rows with a positive BarcodeTypeId. It opens the picker dialog with the
        /// header bin, the row's product, quantity and rack, and the row's current barcode list. On
        /// OK, the row's barcode data is rebuilt from the dialog rows whose Select flag is true. On
        /// cancel, the row is unchanged. It returns the same row instance it was given.
        /// </summary>
        private FTransDynamicData IssuesToProdutionAddProcess(FTransDynamicData rowData, FTransFeaturesData configData, LandevelMenuItemData fmData)
        {
            if (BarcodeTypeValidation(rowData))
            {
                var barcodeListExists = new List<CommonMstData>();
                if (rowData.GetTValue(FCols.Barcodes.ToString()) != null)
                {
                    if (rowData.GetTValue(FCols.Barcodes.ToString()) is List<CommonMstData>)
                        barcodeListExists = rowData.GetTValue(FCols.Barcodes.ToString()) as List<CommonMstData>;
                }

                using (ERPIssuesToProductionRMBarcodeProcrssUC issuesToProductionRMBarcodeProcrss = new ERPIssuesToProductionRMBarcodeProcrssUC(configData._headerData.GetCMDTValue(FCols.BinId.ToString()), rowData.GetCMDTValue(FCols.ProductId.ToString()), rowData.GetDecimalTValue(FCols.Qty.ToString()), barcodeListExists, rowData.GetCMDTValue(ERPTransCols.RackId.ToString()).Id))
                {
                    if (issuesToProductionRMBarcodeProcrss.cwin.OKClicked)
                    {
                        var barcodes = string.Empty;
                        // The earlier list is replaced, not merged, so barcodes left unselected in
                        // the dialog are dropped from the row.
                        barcodeListExists = new List<CommonMstData>();
                        var bfd = _fdh.GetBFD(FTabs.Body.ToString(), issuesToProductionRMBarcodeProcrss._configData);
                        var selectedRows = _dexph.GetBodyDataSource(bfd).ToList().Where(x => x.GetBooleanTValue(ERPTransCols.Select.ToString())).ToList();

                        for (int i = 0; i < selectedRows.Count; i++)
                        {
                            var barcodeData = new CommonMstData();
                            barcodeData.Id = selectedRows[i].GetLongTValue(FCols.BarcodeId.ToString());
                            barcodeData.Name = selectedRows[i].GetStringTValue(FCols.BarcodeIds.ToString());
                            barcodeData.ParentId = selectedRows[i].GetLongTValue(FCols.ParentId.ToString());
                            // TypeName holds the chosen quantity and TypeIds holds the balance,
                            // both as text. TypeName feeds the batch sum check and the Qty column
                            // written by GetRowData.
                            barcodeData.TypeName = selectedRows[i].GetDecimalTValue(FCols.Qty.ToString()).ToString();
                            barcodeData.TypeIds = selectedRows[i].GetDecimalTValue(FCols.BalQty.ToString()).ToString();

                            // Only the last name gets no trailing comma, giving "A,B,C". With no
                            // rows selected, BarcodeIds becomes empty and Barcodes becomes an
                            // empty list.
                            if (i == selectedRows.Count - 1)
                            {
                                barcodes += barcodeData.Name;
                                barcodeListExists.Add(barcodeData);
                            }
                            else
                            {
                                barcodes = barcodes + barcodeData.Name + ",";
                                barcodeListExists.Add(barcodeData);
                            }

                            if (i == 0)
                            {
                                // The row's RackId is taken from the first selected barcode only.
                                rowData.AssignKeyValue(ERPTransCols.RackId.ToString(), selectedRows[i].GetCMDTValue(ERPTransCols.RackId.ToString()));
                            }
                        }

                        rowData.AssignKeyValue(FCols.BarcodeIds.ToString(), barcodes);
                        rowData.AddMemberToDict(FCols.Barcodes.ToString(), FDataTypes.List_FTransDynamicData_.ToString(), barcodeListExists);
                        // Copies the header's IsDwsys flag onto the row each time barcodes are
                        // confirmed.
                        rowData.AddMemberToDict(FCols.IsDwsys.ToString(), FDataTypes.System_Boolean.ToString(), _configData._headerData.GetBooleanTValue(FCols.IsDwsys.ToString()));
                    }
                }
            }


            return rowData;
        }
       
        private bool BarcodeTypeValidation(FTransDynamicData rowData)
        {
            // Any positive barcode type id passes. A zero id means the row gets no barcode picker.
            if (rowData.GetLongTValue(FCols.BarcodeTypeId.ToString()) > 0)
            {
              
                    return true;
                
            }
            return false;
        }


        /// <summary>
        /// The common transaction query comes first, then the barcode-details rebuild, then the
        /// current-stock query. All three run as one text through TransactionSaveProcess. When
        /// CheckTransId rejects the id, null is returned. SaveProcess treats a null or empty result
        /// as success whenever _transId is positive.
        /// </summary>
        public override string SavingTransaction(int voucherMethod)
        {
            var query = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);
            if (_fdh.CheckTransId(_viewModel._transId))
            {
                StringBuilder savingQuery = new StringBuilder();
                savingQuery.AppendLine(query);
                savingQuery.AppendLine(PrepareIndentBarcodesQuery(_viewModel._transId));
                savingQuery.AppendLine(est.ERPFCurrentStockUpdationQuery(_viewModel._transId));
                return new GetDataBaseResultHelper().TransactionSaveProcess(savingQuery.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
            }
            return null;
        }

        /// <summary>
        /// Deletes every barcode-detail row for the transaction before inserting rows from the
        /// current grid. A repeat save or an update therefore replaces the rows instead of adding
        /// duplicates.
        /// </summary>
        private string PrepareIndentBarcodesQuery(long transId)
        {
            System.Text.StringBuilder strQry = new StringBuilder();
            strQry.AppendLine("delete from dbo." + ProductionTables.FI_Trans_ERPProductBarcodeDetails.ToString() + " where transid =" + transId);

            var bfdchild = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
            var rowsList = _dexph.GetBodyDataSource(bfdchild).ToList();
            if (rowsList != null && rowsList.Count > 0)
            {
                for (int i = 0; i < rowsList.Count; i++)
                {
                    var rNo = rowsList[i].GetIntTValue(FCols.RNo.ToString());
                    // Rows with RNo 0 are written under their DefaultRowIndex instead. For
                    // example, RNo 0 with DefaultRowIndex 3 is inserted as RNo 3.
                    if (rNo == 0)
                    {
                        rNo = rowsList[i].GetIntTValue(FCols.DefaultRowIndex.ToString());
                        strQry.AppendLine(GetRowData(transId, rNo, rowsList[i]));
                    }
                    else
                        strQry.AppendLine(GetRowData(transId, rNo, rowsList[i]));
                }
            }
            return strQry.ToString();
        }
        /// <summary>
        /// Produces one insert per barcode in the row. PRNo is the barcode's 1-based position, so
        /// two barcodes on row 2 become (2,1) and (2,2). Qty is the TypeName text. A row with no
        /// barcodes adds nothing.
        /// </summary>
        private string GetRowData(long transId, int rno, FTransDynamicData rowData)
        {
            PrepareQueryHelper pqh = new PrepareQueryHelper();
            StringBuilder strQry = new StringBuilder();
            var barcodeData = _dexph.GetBarcodeList(rowData);
            if (barcodeData.Count > 0)
            {
                for (int i = 0; i < barcodeData.Count; i++)
                {
                    Dictionary<string, object> dict = new Dictionary<string, object>();
                    dict.Add(FCols.TransId.ToString(), transId);
                    dict.Add(FCols.RNo.ToString(), rno);
                    dict.Add("PRNo", i + 1);
                    dict.Add(FCols.BarcodeId.ToString(), barcodeData[i].Id);
                    dict.Add(FCols.ParentId.ToString(), barcodeData[i].ParentId);
                    dict.Add("Qty", barcodeData[i].TypeName);
                    strQry.AppendLine(pqh.PrepareInsertQuery(ProductionTables.FI_Trans_ERPProductBarcodeDetails.ToString(), dict));
                }
            }
            return strQry.ToString();
        }

        /// <summary>
        /// Validation runs first, and a failed validation returns false with no message here. After
        /// the save, a non-empty result or a transaction id that is not positive shows the error
        /// message.
        /// </summary>
        public bool SaveProcess(int voucherMethod)
        {
            if (ValidTransaction())
            {
                var result = SavingTransaction(voucherMethod);
                if (string.IsNullOrEmpty(result) && _viewModel._transId > 0)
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
        /// Printing happens only after a successful save and a passing trans id check, and the
        /// screen is cleared afterward. If the save succeeds but that check fails, the screen keeps
        /// its data. The method always returns true.
        /// </summary>
        public override bool PrintTransaction(int voucherMethod)
        {
            if (SaveProcess(voucherMethod))
            {
                if (_viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
                {
                    LandevelTransPrintProcess ph = new LandevelTransPrintProcess();
                    ph.PrintTransactionProcess(FMData, _configData, 1);
                    TransClearProcess();
                }
            }
            return true;
        }

        /// <summary>
        /// The transaction is refreshed only after a successful update. The method always returns
        /// 0.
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
        /// An update needs a positive edit id, a passing ValidTransaction and a passing pre-update
        /// check. The reason prompt must also return a positive Reason with non-empty Comments, or
        /// the method returns false silently.
        /// </summary>
        private bool UpdateProcess()
        {
            FTransUpdateHelper updateHelper = new FTransUpdateHelper();
            if (_configData._editTransDetails._EditTransId > 0 && ValidTransaction())
            {
                if (new LandevelTransEditProcess().CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery))
                {
                    var updateReason = updateHelper.UpdateTransactionReasonProcess();
                    if (updateReason.Reason > 0 && !string.IsNullOrEmpty(updateReason.Comments))
                    {
                        StringBuilder uptransquery = new StringBuilder();
                        // The batch order is: stock query for deletion, ledger row delete,
                        // transaction update, barcode-details rebuild, stock update. This way the
                        // first two steps act on the saved transaction before the new rows are
                        // written.
                        uptransquery.AppendLine(est.ERPUpdateFcurrentStockQueryInDelete(_configData._editTransDetails._EditTransId));
                        uptransquery.AppendLine(est.DeletedAllRowsFromStockLedgerQuery(_configData._editTransDetails._EditTransId));
                        uptransquery.AppendLine(new LandevelTransEditProcess().FPrepareUpdateQuery(_configData, _configData._editTransDetails._EditTransId, screenFunctionalityList, FMData, updateReason));
                        uptransquery.AppendLine(PrepareIndentBarcodesQuery(_configData._editTransDetails._EditTransId));
                        uptransquery.AppendLine(est.ERPFCurrentStockUpdationQuery(_configData._editTransDetails._EditTransId));
                        // The whole batch runs as one text for the edit id. An empty result counts
                        // as success.
                        var result = new GetDataBaseResultHelper().TransactionUpdateProcess(uptransquery.ToString(), _configData._editTransDetails._EditTransId, this.FMData.MenuItemId);
                        if (string.IsNullOrEmpty(result))
                        {
                            _viewModel.GetMsgAfterUpdate(_configData, FMData);
                            return true;
                        }
                        else
                            _msgh.MessageBox(MessageType.Error, "Please check the entered values.");
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Same as UpdateTransaction, except the transaction is printed before the refresh.
        /// </summary>
        public override int UpdatePrintTransaction()
        {
            if (UpdateProcess())
            {
                LandevelTransPrintProcess ph = new LandevelTransPrintProcess();
                ph.PrintTransactionProcess(FMData, _configData, 1);
                RefreshTransaction();
            }
            return 0;
        }

        /// <summary>
        /// Cancel and delete both hand the shared functionality list to their processes and return
        /// 0.
        /// </summary>
        public override int CancelTransaction(bool showWindow)
        {
            CancelTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }

        public override int DeleteTransaction(bool showWindow)
        {
            DeleteTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }


        /// <summary>
        /// The barcode-details table is passed as an extra table for DeleteMechanism. The delete
        /// helper sets _viewModel._transId through its out parameter. When that id is not positive,
        /// nothing else runs and 0 is returned. Otherwise the stock query for that id and the
        /// helper's result go to DeleteMechanism.
        /// </summary>
        public override int DeleteTransactionProcess(List<ScreenLevelFunctionalityData> screenFunctionalityList, bool showWindow)
        {
            var deltblnames = new string[] { ProductionTables.FI_Trans_ERPProductBarcodeDetails.ToString() };

            var deleteHelper = new FTransDeleteHelper();
            var dw = deleteHelper.DeleteTransactionProcess(_configData._headerData.GetStringTValue(FCols.VNo.ToString()).ToString(), this.FMData, out _viewModel._transId, showWindow);
            if (_viewModel._transId > 0)
            {
                var stQuery = new ERPCurrentStockHelper().ERPUpdateFcurrentStockQueryInDelete(_viewModel._transId);
                return deleteHelper.DeleteMechanism(this, deltblnames, _configData, _viewModel._transId, FMData, _configData._headerData.GetStringTValue(FCols.VNo.ToString()).ToString(), screenFunctionalityList, stQuery, dw, showWindow);
            }
            return 0;
        }

        /// <summary>
        /// A row may be deleted only when the helper's barcode check passes. Otherwise the user
        /// sees a message and the row stays.
        /// </summary>
        public override bool RowDeleteValidations(FTransDynamicData rowData)
        {
            if (new ERPTransHelper().CheckBarcodesExecutedWhileDeleteRow(rowData))
            {
                return true;
            }
            _msgh.MessageBox(MessageType.Information, "You cannot delete row because barcodes executed.");
            return false;
        }
        public override FTransDynamicData ModifyRowProcess(List<TransColumnPropertiesData> colsList, FTransDynamicData rowData, string currentCellValue)
        {
            // The purchase modify helper runs on the row first, then the base processing runs on
            // the same row.
            new ERPModifyHelper().ProcessForPurchaseModifyRowProcess(colsList, rowData, currentCellValue, this, _configData);
            return base.ModifyRowProcess(colsList, rowData, currentCellValue);
        }

        public override void EditTransaction(bool showWindow)
        {
            base.EditTransaction(showWindow);
            // Pending ids for the header and body are filled only after the base edit has set a
            // positive edit id.
            if (_configData._editTransDetails._EditTransId > 0)
            {
                _fdh.FillPendingIdForHeaderAndBody(_configData, screenFunctionalityList, _configData._editTransDetails._EditTransId);
            }
        }
    }
}
