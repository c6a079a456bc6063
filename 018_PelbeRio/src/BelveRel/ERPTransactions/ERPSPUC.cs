/*
 * Runs a stock production entry screen built on the purchase master transaction base. The header
 * picks a bill of materials or a raw material, and the body grid B1 holds item rows with
 * quantities, rates and barcodes. Save, update, print, cancel and delete each validate first and
 * then send a query batch that also updates current stock. The screen functionality list built in
 * the constructor is shared by validation, save, update, cancel and delete. Three header
 * checkboxes choose how raw-material rates are filled, and ticking one clears the other two,
 * reprices the body rows and recalculates the finished-goods rate. Barcode-controlled rows must
 * carry barcode entries whose quantities add up to the row quantity before a save or update goes
 * ahead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using FI_TransDesigner;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;

using BelveRel.ERP_Transactions;

using BelveLin.Helpers;

using CalroVio.Enums;

using FI_MessageLib.Helper;

using CalveRel.Constants;
using System.Data;

namespace BelveRel.ERPTransactions
{
    public class ERPSPUC: ERPPurchaseMasterTransaction
    {
        /// <summary>
        /// Holds the screen-level functionality rules that every validation and every save, update,
        /// cancel and delete query is built from. It is replaced in the constructor, so this
        /// initial empty list is never used.
        /// </summary>
        List<ScreenLevelFunctionalityData> screenFunctionalityList = new List<ScreenLevelFunctionalityData>();
        /// <summary>
        /// Helper used only while body rows are filled, for barcode properties, per-quantity
        /// discount, cost and margins.
        /// </summary>
        ERPTransHelper _erpHelper = new ERPTransHelper();

        public ERPSPUC(FI_SessionLib.Constants.LandevelMenuItemData fmData) :
            base(fmData)
        {
            this.FMData = fmData;

            // The design control's functionality comes first, and any entries from the
            // configuration are appended after it, so both sets reach the validators.
            screenFunctionalityList = new ERPStockProductionDesignUC(this).Functionality(this._configData);

            if (_configData.screenFunctionalityList != null)
            {
                screenFunctionalityList.AddRange(_configData.screenFunctionalityList);
            }

            // With TabNavigation set to None, the Tab key does not cycle focus through the
            // screen's tab control.
            KeyboardNavigation.SetTabNavigation(_configData.tabControl, KeyboardNavigationMode.None);
            // Sets the price list combo's enabled state to match the rate-mode flags already in
            // the header when the screen is built.
            PriceListDisableProcess();
        }

        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            base.BaseTransaction_Loaded(sender, e);
            
        }

        /// <summary>
        /// Keeps the price list combo in line with the rate mode. It is disabled when
        /// weighted-average rates or last-period rates are ticked, and enabled otherwise. If the
        /// control for PriceListId is missing or is not a ComboBox, nothing changes.
        /// </summary>
        private void PriceListDisableProcess()
        {
            // Looks the control up among the header columns by the PriceListId column name.
            var pricelistControl = _dh.GetControlByColumnName(_configData.HeaderColsList.ToArray(), FCols.PriceListId.ToString());
            // Weighted average is checked first, so it wins if both it and last-period are somehow
            // set. Both cases give the same result.
            if (_configData._headerData.GetBooleanTValue(ERPTransCols.WtAvgRates.ToString()))
            {
                if (pricelistControl != null && pricelistControl is ComboBox)
                {
                    (pricelistControl as ComboBox).IsEnabled = false;
                }
            }
            else if (_configData._headerData.GetBooleanTValue(ERPTransCols.LastPRates.ToString()))
            {
                if (pricelistControl != null && pricelistControl is ComboBox)
                {
                    (pricelistControl as ComboBox).IsEnabled = false;
                }
            }
            else
            {
                if (pricelistControl != null && pricelistControl is ComboBox)
                {
                    (pricelistControl as ComboBox).IsEnabled = true;
                }
            }
        }

        public override FTransDynamicData MenuItemClick(object sender)
        {
            return MenuItemClicksProcess(sender);
        }

        /// <summary>
        /// Handles the two grid context-menu commands. After either deletion the bill value is
        /// recalculated, first before round-off for that grid and then as the overall bill value
        /// and balance. Only Delete returns the row the delete helper reports; every other path
        /// returns null.
        /// </summary>
        private FTransDynamicData MenuItemClicksProcess(object sender)
        {
            if (sender != null)
            {
                CustomMenuItem contextMenuItem = sender as CustomMenuItem;
                if (contextMenuItem != null)
                {
                    if (contextMenuItem.Header.Equals(MenuItemHeader.Delete))
                    {
                        // Removes the row first, so the totals that follow are worked out without
                        // it.
                        var rowData1 = _dh.RowDeleteProcess(contextMenuItem, _configData, this);
                        BFD bfd = _fdh.GetBFD(contextMenuItem.address, _configData);
                        _erpCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                        _erpCalHelper.CalculateBillValueAndBalance(_configData, null);
                        return rowData1;
                    }
                    else if (contextMenuItem.Header.Equals(MenuItemHeader.DeleteInvalidRows))
                    {
                        BFD bfd = _fdh.GetBFD(contextMenuItem.address, _configData);
                        // Removes the rows the validation helper treats as invalid in this grid,
                        // then reruns the same two totals as a single delete does.
                        _valHel.BodyInvalidRowsDeleteProcess(bfd, _configData);
                        _erpCalHelper.CalculateBVBfrRoundoff(bfd, _configData);
                        _erpCalHelper.CalculateBillValueAndBalance(_configData, null);
                    }
                }
            }
            return null;
        }
        public override int MenuItemId { get; set; }

        /// <summary>
        /// Runs the checks in a fixed order and stops at the first one that fails. Financial
        /// account, inventory posting and pending set-off checks only run once the base checks
        /// pass, and each gets the shared functionality list.
        /// </summary>
        public override bool ValidTransaction()
        {
            if (base.ValidTransaction())
            {
                if (_valHel.FinancialAccountsValidation(_configData, screenFunctionalityList))
                {
                    if (_valHel.InventoryPostingsValidation(_configData, screenFunctionalityList))
                    {
                        if (_valHel.PendingSetoffPostingsValidation(_configData, screenFunctionalityList))
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Refreshes the screen only when SaveProcess succeeds, but returns 1 in both cases.
        /// Callers cannot tell success from failure by the return value.
        /// </summary>
        public override int SaveTransaction(int voucherMethod)
        {
            if (SaveProcess(voucherMethod))
            {
                RefreshTransaction();
            }

            return 1;
        }

        /// <summary>
        /// Builds one text batch made of the common transaction query followed by the current-stock
        /// update for the same transaction id, and hands it to the database helper. An empty or
        /// null return is read as success by SaveProcess. A failed id check returns a non-empty
        /// message, so the save is reported as failed.
        /// </summary>
        public override string SavingTransaction(int voucherMethod)
        {
            string ftransQuery = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);

            if (_fdh.CheckTransId(_viewModel._transId))
            {
                StringBuilder queryBuilder = new StringBuilder();
                queryBuilder.AppendLine(ftransQuery);
                queryBuilder.AppendLine(est.ERPFCurrentStockUpdationQuery(_viewModel._transId));

                return new GetDataBaseResultHelper().TransactionSaveProcess(queryBuilder.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
            }
            return "Transaction id check failed.";
        }

        /// <summary>
        /// Gates the save behind three steps in order: ValidTransaction, the barcode quantity
        /// check, and then the database save. The after-save message only runs when
        /// SavingTransaction returns an empty string. Any other return shows a stop message and
        /// yields false.
        /// </summary>
        public bool SaveProcess(int voucherMethod)
        {
            if (ValidTransaction())
            {
                if(BarcodeValidationWhileSave()==true)
                {
                    if (string.IsNullOrEmpty(SavingTransaction(voucherMethod)))
                    {
                        _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
                        return true;
                    }
                    else
                    {
                        _msgh.MessageBox(MessageType.Stop, "Please check the entered values.");
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Walks every row of body grid B1. Only rows whose product control id matches one of the
        /// five barcode product kinds are checked. The first row that fails stops the walk and
        /// makes the whole check fail, so later rows are not examined.
        /// </summary>
        private bool BarcodeValidationWhileSave()
        {
            BFD bfd_itemstab = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
            var items = new FIDevExpHelper().GetBodyDataSource(bfd_itemstab).ToList();
            for (int i = 0; i < items.Count; i++)
            {
                long pcntlperId = items[i].GetLongTValue(FCols.ProductCntlPerId.ToString());
                if (pcntlperId.Equals((long)MstIdsEnum.SerialNoBarcodeProduct) || pcntlperId.Equals((long)MstIdsEnum.SplitableBarcodeProduct) || pcntlperId.Equals((long)MstIdsEnum.BatchBarcodeProduct) || pcntlperId.Equals((long)MstIdsEnum.ThanBarcodeProduct) || pcntlperId.Equals((long)MstIdsEnum.StaticBatchBarcodeProduct))
                {
                    // The row number passed on is 1-based (index 0 is reported as row 1), because
                    // it only appears in the message to the user.
                    if (BarcodeValidationCheckForBatch(items[i], i+1) == false)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Passes when BatchId holds a non-empty List of CommonMstData whose TypeName values,
        /// parsed as decimals, add up exactly to the row's Qty. For example, Qty 5 with entries "2"
        /// and "3" passes, while "2" and "2" fails. A TypeName that will not parse counts as 0. A
        /// null BatchId, a value of another type, or an empty list fails too, and every failure
        /// shows the same mismatch message.
        /// </summary>
        private bool BarcodeValidationCheckForBatch(FTransDynamicData rowData, int rno)
        {
            if (rowData.GetTValue(FCols.BatchId.ToString()) != null)
            {
                if (rowData.GetTValue(FCols.BatchId.ToString()) is List<CommonMstData>)
                {
                    List<CommonMstData> batch = rowData.GetTValue(FCols.BatchId.ToString()) as List<CommonMstData>;
                    if (batch != null && batch.Count > 0)
                    {
                        decimal qty = rowData.GetDecimalTValue(FCols.Qty.ToString());
                        decimal batchqty = 0;
                        for (int i = 0; i < batch.Count; i++)
                        {
                            decimal scnt = 0;
                            // TryParse leaves scnt at 0 on failure, so an unreadable entry lowers
                            // the total instead of throwing.
                            decimal.TryParse(batch[i].TypeName, out scnt);
                            batchqty = batchqty + scnt;
                        }
                        // The sum must match the quantity exactly; no tolerance is allowed.
                        if (batchqty == qty)
                        {
                            return true;
                        }
                        else
                        {
                            MSGHelper msgh = new MSGHelper();
                            msgh.MessageBox(MessageType.Message, "Row No '" + rno + "' \n Mismatch of Qty and Barcodes.");
                        }
                    }
                    else
                    {
                        MSGHelper msgh = new MSGHelper();
                        msgh.MessageBox(MessageType.Message, "Row No '" + rno + "' \n Mismatch of Qty and Barcodes.");
                    }
                }
                else
                {
                    MSGHelper msgh = new MSGHelper();
                    msgh.MessageBox(MessageType.Message, "Row No '" + rno + "' \n Mismatch of Qty and Barcodes.");
                }

            }
            else
            {
                MSGHelper msgh = new MSGHelper();
                msgh.MessageBox(MessageType.Message, "Row No '" + rno + "' \n Mismatch of Qty and Barcodes.");
            }
            return false;

        }

        /// <summary>
        /// Printing first saves through SaveProcess. It then prints only when the saved id, voucher
        /// series and voucher number pass the pre-print check. The method returns true whether or
        /// not anything was saved or printed.
        /// </summary>
        public override bool PrintTransaction(int voucherMethod)
        {
            if (SaveProcess(voucherMethod))
            {
                if (_viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
                {
                    LandevelTransPrintProcess printUC = new LandevelTransPrintProcess();
                    // Prints using the current configuration data, which still holds what was just
                    // saved, and only then refreshes the screen.
                    printUC.PrintTransactionProcess(FMData, _configData, 1);
                    RefreshTransaction();
                }
            }
            return true;
        }

        /// <summary>
        /// Refreshes only after a successful update, and returns 0 in both cases.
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
        /// Runs only while a transaction is open for editing, meaning the edit id is above 0. It
        /// needs ValidTransaction, the barcode check and the edit-process pre-update check to pass.
        /// The user must then give a reason above 0 and non-empty comments in the reason window. If
        /// any of these fails, it returns false with no extra message.
        /// </summary>
        private bool UpdateProcess()
        {
            if (_configData._editTransDetails._EditTransId > 0)
            {
                if (ValidTransaction() == true)
                {
                    if (BarcodeValidationWhileSave() == true)
                    {
                        if (new LandevelTransEditProcess().CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId, _configData._editTransDetails.EditCatogery))
                        {
                            FTransUpdateHelper transUpdate = new FTransUpdateHelper();
                            var window = transUpdate.UpdateTransactionReasonProcess();
                            if (window.Reason > 0 && !string.IsNullOrEmpty(window.Comments))
                            {
                                // The batch has a fixed order. The stock reversal and stock-ledger
                                // row deletion for the edited id come first, then the rebuilt
                                // transaction update, and the current-stock update for the same id
                                // comes last.
                                StringBuilder queryBuilder = new StringBuilder();
                                queryBuilder.AppendLine(est.ERPUpdateFcurrentStockQueryInDelete(_configData._editTransDetails._EditTransId));
                                queryBuilder.AppendLine(est.DeletedAllRowsFromStockLedgerQuery(_configData._editTransDetails._EditTransId));
                                queryBuilder.AppendLine(new LandevelTransEditProcess().FPrepareUpdateQuery(_configData, _configData._editTransDetails._EditTransId, screenFunctionalityList, FMData, window));
                                queryBuilder.AppendLine(est.ERPFCurrentStockUpdationQuery(_configData._editTransDetails._EditTransId));
                                string result = new GetDataBaseResultHelper().TransactionUpdateProcess(queryBuilder.ToString(), _configData._editTransDetails._EditTransId, FMData.MenuItemId);
                                // As with saving, an empty result from the database helper means
                                // success.
                                if (string.IsNullOrEmpty(result))
                                {
                                    _viewModel.GetMsgAfterUpdate(_configData, FMData);
                                    return true;
                                }
                                else
                                {
                                    _msgh.MessageBox(MessageType.Stop, "Please check the entered values.");
                                }
                            }
                        }
                    }
                }
            }
            return false;

        }

        /// <summary>
        /// Same update path as UpdateTransaction, but it prints with the configuration data before
        /// refreshing. Nothing is printed if the update fails.
        /// </summary>
        public override int UpdatePrintTransaction()
        {
            if (UpdateProcess())
            {
                LandevelTransPrintProcess printUC = new LandevelTransPrintProcess();
                printUC.PrintTransactionProcess(FMData, _configData, 1);
                RefreshTransaction();
            }
            return 0;
        }

        public override void ViewTransaction(bool showWindow)
        {
            base.ViewTransaction(showWindow);
        }

        public override bool ValidateEditTranaction(long editTransId)
        {
            return base.ValidateEditTranaction(editTransId);
        }

        public override void EditTransaction(bool showWindow)
        {
            base.EditTransaction(showWindow);
        }


        public override int CancelTransaction(bool showWindow)
        {
            CancelTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }

        /// <summary>
        /// The cancel helper shows the reason window and writes the chosen transaction id into the
        /// view model through the out argument. Only an id above 0 continues. The cancel mechanism
        /// then gets the current-stock query for that id, the link-documents table name and the
        /// reason window's series, number, reason and details. Otherwise the method returns 0.
        /// </summary>
        public override int CancelTransactionProcess(List<ScreenLevelFunctionalityData> screenFunctionalityList, bool showWindow)
        {
            // Names the table that is passed to the cancel mechanism as its extra table list.
            string[] misQuery = new string[] { FTables.FTransLinkDocuments.ToString() };


            FTransCancelHelper cancel = new FTransCancelHelper();
            // The voucher type string is read from the header and passed to both cancel helper
            // calls.
            var reasonWindow = cancel.CancelTransactionProcess((_configData._headerData.GetStringTValue(FCols.VoucherType.ToString())).ToString(), FMData, out _viewModel._transId, showWindow);
            if (_viewModel._transId > 0)
            {
                string updateQuery = new ERPCurrentStockHelper().ERPUpdateFcurrentStockQueryInDelete(_viewModel._transId);
                return cancel.CancelMechanism(this, misQuery, _configData, _viewModel._transId, reasonWindow.VoucherSeries, reasonWindow.VoucherNo, FMData, (_configData._headerData.GetStringTValue(FCols.VoucherType.ToString())).ToString(), screenFunctionalityList, updateQuery, reasonWindow.Reason, reasonWindow.Details, showWindow);
            }
            return 0;
        }

        public override int DeleteTransaction(bool showWindow)
        {
            DeleteTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }

        /// <summary>
        /// Works like cancellation, with the delete helper choosing the id through the out
        /// argument. No extra tables are passed, and the current-stock query for the chosen id goes
        /// in as the misc query text. It returns 0 when no id above 0 was chosen.
        /// </summary>
        public override int DeleteTransactionProcess(List<ScreenLevelFunctionalityData> screenFunctionalityList, bool showWindow)
        {
            string[] extraTables = null;
            FTransDeleteHelper delete = new FTransDeleteHelper();
            var reasonWindow = delete.DeleteTransactionProcess((_configData._headerData.GetStringTValue(FCols.VoucherType.ToString())).ToString(), FMData, out _viewModel._transId, showWindow);
            if (_viewModel._transId > 0)
            {
                StringBuilder miscQuery = new StringBuilder();
                miscQuery.AppendLine(new ERPCurrentStockHelper().ERPUpdateFcurrentStockQueryInDelete(_viewModel._transId));
                return delete.DeleteMechanism(this, extraTables, _configData, _viewModel._transId, FMData, (_configData._headerData.GetStringTValue(FCols.VoucherType.ToString())).ToString(), screenFunctionalityList, miscQuery.ToString(), reasonWindow, showWindow);
            }
            return 0;
        }

        /// <summary>
        /// Header buttons are recognised by an address starting with "H" and body grid B1 buttons
        /// by an exact match. BOMGet and HRawGet are handled here, and any other header button, as
        /// well as every B1 button, goes to the base class. Buttons at any other address are
        /// ignored. The method returns 1 in every case.
        /// </summary>
        public override int ButtonProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData.Address.StartsWith("H"))
            {
                switch (columnData.ColumnName)
                {
                    case HeaderButtonProcesses.BOMGet:
                        {
                            ERPSPBOMHelper helper = new ERPSPBOMHelper();
                            // The BOM helper fills the screen from the selected bill of materials
                            // first, so batchfill then sees the rows it produced.
                            helper.GetFillingProcess(_configData);
                            batchfill(_configData);
                        }
                        break;
                    case HeaderButtonProcesses.HRawGet:
                        {
                            BodyRowAddProcess();
                        }
                        break;

                    default:
                        base.ButtonProcess(sender, columnData, rowData);
                        break;
                }
            }
            else if (columnData.Address.Equals(FTabs.B1.ToString()))
            {
                base.ButtonProcess(sender, columnData, rowData);
            }
            return 1;
        }

        /// <summary>
        /// Runs only when a BOM is selected in the header (BOMId above 0). For each B1 row it
        /// queries barcodes for the row's product in the header bin. A barcode is attached only
        /// when the query returns exactly one row; zero or several rows leave that row's barcode
        /// fields as they were.
        /// </summary>
        private void batchfill(FTransFeaturesData configData)
        {

            if (configData._headerData.GetCMDTValue(ERPTransCols.BOMId.ToString()).Id > 0)
            {

                BFD bfd_itemstab = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                var items = _dexph.GetBodyDataSource(bfd_itemstab).ToList();
                for (int i = 0; i < items.Count; i++)
                {
                    long ProductId = items[i].GetLongTValue(FCols.ProductId.ToString());
                    decimal qty = items[i].GetDecimalTValue(FCols.Qty.ToString());
                    // The bin comes from the header, so every row is looked up in the same bin.
                    long BinId = _configData._headerData.GetCMDTValue(FCols.BinId.ToString()).Id;
                    
                    // The query collects barcodes of the product that have current-stock rows in
                    // the bin into a temporary table. If that finds nothing, it checks a flag on
                    // the product's base unit row and looks for a barcode whose BarcodeId equals
                    // the ProductId. If found, it inserts that barcode with BId and RackId set to
                    // 0. It then returns and drops the table.
                    string _getquery = "select a.ProductId,a.BarcodeId,a.Barcode as Barcodes,1 as RNo,1 as PRNo,b.BId,b.RackId as RackId \r\n" +
                        "into #temp\r\nFrom dbo.FBarcodeMst a \r\nleft join dbo.FI_Trans_ERPCurrentStock b on a.BarcodeId = b.BarcodeId \r\nwhere a.ProductId =" 
                        +ProductId.ToString()+ " and b.BinId =" + BinId.ToString() + "\r\n\r\nif not exists(select BarcodeId from #temp)\r\nBegin\r\nif exists " +
                        "(select MstId from dbo.MstBaseUnit where MstId = "+ProductId.ToString()+" and IsSerialNoProduct=10009100000386)\r\nbegin\r\nif exists " +
                        "(Select Barcode from dbo.FBarcodeMst where BarcodeId ="+ ProductId.ToString()+")\r\nBegin\r\ninsert into dbo.#temp values("+ProductId.ToString()+","+ProductId.ToString() + ",(Select Barcode from dbo.FBarcodeMst where BarcodeId =" + ProductId.ToString() + "),1,1,0,0) \r\nEnd" +
                        "\r\nEnd\r\nEnd \r\nSelect * from #temp\r\ndrop table #temp";
                    DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(_getquery);
                    if (dt != null)
                    {
                        if (dt.Rows.Count == 1)
                        {
                            List<CommonMstData> batch = new List<CommonMstData>();
                            CommonMstData list = new CommonMstData();
                            list.Id = Convert.ToInt64(dt.Rows[0]["BarcodeId"]);
                            list.Name = dt.Rows[0]["Barcodes"].ToString();
                            list.TypeId = Convert.ToInt32(dt.Rows[0]["RNo"]);
                            list.GroupId = Convert.ToInt32(dt.Rows[0]["PRNo"]);
                            list.ParentId = Convert.ToInt64(dt.Rows[0]["BId"]);
                            // TypeName is set to the whole row quantity, so this single entry sums
                            // to Qty and the row passes BarcodeValidationCheckForBatch at save
                            // time.
                            list.TypeName = qty.ToString();
                            batch.Add(list);
                            items[i].AddMemberToDict(FCols.BarcodeName.ToString(), FDataTypes.longT.ToString(), batch[0].Name);
                            items[i].AddMemberToDict(FCols.BarcodeId.ToString(), FDataTypes.longT.ToString(), batch[0].Id);
                            items[i].AddMemberToDict(FCols.BId.ToString(), FDataTypes.longT.ToString(), batch[0].ParentId);
                            // BatchId gets the list itself, which is the shape the save-time
                            // barcode check expects.
                            items[i].AddMemberToDict(FCols.BatchId.ToString(), FDataTypes.ObjectT.ToString(), batch);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds one raw-material row to body grid B1 from the header fields, but only when a raw
        /// product is selected; otherwise it shows a stop message and adds nothing. The rate comes
        /// from the first ticked mode in this order: weighted average, price list, last period.
        /// With none ticked, no rate is filled.
        /// </summary>
        private void BodyRowAddProcess()
        {
            if (_configData._headerData.GetCMDTValue(FCols.RawProductId.ToString()).Id > 0)
            {
                BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                // Loads the raw product's properties into the header dictionary first, because the
                // row below copies ProductCntlPerId from the header.
                new LandevelTransHelper().GetProductProperties(_configData._headerData.GetCMDTValue(FCols.RawProductId.ToString()).Id, _configData._headerData._MyDict, _configData._headerData);
                // Starts from the grid's default dictionary, so the new row has every body column
                // before individual values are set.
                FTransDynamicData vdbtLocal = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfd)));
                vdbtLocal.AssignKeyValue(FCols.ProductId.ToString(), _configData._headerData.GetCMDTValue(FCols.RawProductId.ToString()));
                vdbtLocal.AddMemberToDict(FCols.ProductCntlPerId.ToString(), FDataTypes.int64T.ToString(), _configData._headerData.GetLongTValue(FCols.ProductCntlPerId.ToString()));
                vdbtLocal.AssignKeyValue(FCols.Qty.ToString(), _configData._headerData.GetDecimalTValue(FCols.RawQty.ToString()));//Quantity
                // Barcode and BId start at 0; a barcode-controlled row then needs barcodes added
                // before it can pass the save-time check.
                vdbtLocal.AddMemberToDict(FCols.BId.ToString(), FDataTypes.longT.ToString(), 0);
                vdbtLocal.AddMemberToDict(FCols.BarcodeId.ToString(), FDataTypes.longT.ToString(), 0);
                if (_configData._headerData.GetBooleanTValue(ERPTransCols.WtAvgRates.ToString()))
                {
                    ERPSPBOMHelper helper = new ERPSPBOMHelper();
                    helper.GetRatesOfRawMaterials(vdbtLocal);
                }
                else if (_configData._headerData.GetBooleanTValue(ERPTransCols.PriceListRates.ToString()))
                {
                    new ERPCalculationHelper().ERPCalculations(vdbtLocal, _configData._headerData, true, true, true, false, bfd);
                }
                else if (_configData._headerData.GetBooleanTValue(ERPTransCols.LastPRates.ToString()))
                {
                    ERPSPBOMHelper helper = new ERPSPBOMHelper();
                    helper.GetLastPeriodRatesOfRawMaterials(vdbtLocal);
                }
                _dexph.AddItemsToSource(bfd, vdbtLocal);
                // Clears the H2 header section after the row is added, so the raw-material entry
                // fields are emptied for the next row.
                new LandevelDesignerHelper().HeaderClearProcessByAddress(_configData, FTabs.H2.ToString());
            }
            else
            {
                _msgh.MessageBox(MessageType.Stop, "Please Select RawMaterials.");
            }
        }

        /// <summary>
        /// A change to Qty or Rate in any body grid recalculates that row's gross value and then
        /// the finished-goods rate across the screen. The base handler runs afterwards for every
        /// column, including these two.
        /// </summary>
        public override int LostKeyboardFocus(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null && columnData.Address.StartsWith("B"))
            {
                switch (columnData.ColumnName)
                {
                    case BodyCols.Qty:
                    case BodyCols.Rate:
                        _erpCalHelper.GetGrossValue(rowData, FCols.Qty.ToString(), FCols.Rate.ToString(), FCols.GValue.ToString());
                        ERPSPBOMHelper helper = new ERPSPBOMHelper();
                        helper.GetFGRateCalculation(_configData);
                        break;
                }
            }
            return base.LostKeyboardFocus(sender, columnData, rowData);
        }

        /// <summary>
        /// Routes the three header rate-mode checkboxes to their handlers. The base handler runs
        /// after any of them, so it sees flags the handler has already changed.
        /// </summary>
        public override int CheckBoxProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null && columnData.Address.StartsWith("H"))
            {
                switch (columnData.ColumnName)
                {
                    case nameof(ERPTransCols.WtAvgRates):
                        GetWtAvgCheckBoxProcess();
                        break;
                    case nameof(ERPTransCols.PriceListRates):
                        GetPriceListCheckBoxProcess();
                        break;
                    case nameof(ERPTransCols.LastPRates):
                        GetLastPeriodCheckBoxProcess();
                        break;
                    default:
                        break;
                }
            }
            return base.CheckBoxProcess(sender, columnData, rowData);
        }

        /// <summary>
        /// Syncs the price list combo before anything else. On ticking, it clears the price-list
        /// and last-period flags, reprices every B1 row from weighted-average rates and
        /// recalculates the finished-goods rate. Unticking only updates the combo and leaves rates
        /// as they are.
        /// </summary>
        private void GetWtAvgCheckBoxProcess()
        {
            PriceListDisableProcess();
            if (_configData._headerData.GetBooleanTValue(ERPTransCols.WtAvgRates.ToString()))
            {
                _configData._headerData.AssignKeyValue(ERPTransCols.PriceListRates.ToString(), 0);
                _configData._headerData.AssignKeyValue(ERPTransCols.LastPRates.ToString(), 0);
                BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                var items = _dexph.GetBodyDataSource(bfd);
                if (items != null && items.Count > 0)
                {
                    for (int i = 0; items.Count > i; i++)
                    {
                        ERPSPBOMHelper helper = new ERPSPBOMHelper();
                        helper.GetRatesOfRawMaterials(items[i]);
                    }
                }
                ERPSPBOMHelper helper1 = new ERPSPBOMHelper();
                helper1.GetFGRateCalculation(_configData);
            }
        }
        /// <summary>
        /// Unlike the other two modes, this handler calls PriceListDisableProcess after clearing
        /// the other flags, so ticking price list rates enables the price list control.
        /// </summary>
        private void GetPriceListCheckBoxProcess()
        {
            // When unticked, this handler does nothing at all, not even a combo update.
            if (_configData._headerData.GetBooleanTValue(ERPTransCols.PriceListRates.ToString()))
            {
                _configData._headerData.AssignKeyValue(ERPTransCols.WtAvgRates.ToString(), 0);
                _configData._headerData.AssignKeyValue(ERPTransCols.LastPRates.ToString(), 0);
                PriceListDisableProcess();
                BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                var items = _dexph.GetBodyDataSource(bfd);
                if (items != null && items.Count > 0)
                {
                    for (int i = 0; items.Count > i; i++)
                    {
                        // A new calculation helper is created for each row, with the same flags
                        // used when a price-list-rate row is first added in BodyRowAddProcess.
                        new ERPCalculationHelper().ERPCalculations(items[i], _configData._headerData, true, true, true, false, bfd);
                    }
                }
                ERPSPBOMHelper helper1 = new ERPSPBOMHelper();
                helper1.GetFGRateCalculation(_configData);
            }
        }
        /// <summary>
        /// Mirrors the weighted-average handler, using last-period rates and clearing the other two
        /// flags when ticked.
        /// </summary>
        private void GetLastPeriodCheckBoxProcess()
        {
            PriceListDisableProcess();
            if (_configData._headerData.GetBooleanTValue(ERPTransCols.LastPRates.ToString()))
            {
                _configData._headerData.AssignKeyValue(ERPTransCols.PriceListRates.ToString(), 0);
                _configData._headerData.AssignKeyValue(ERPTransCols.WtAvgRates.ToString(), 0);
                BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                var items = _dexph.GetBodyDataSource(bfd);
                if (items != null && items.Count > 0)
                {
                    for (int i = 0; items.Count > i; i++)
                    {
                        ERPSPBOMHelper helper = new ERPSPBOMHelper();
                        helper.GetLastPeriodRatesOfRawMaterials(items[i]);
                    }
                }
                ERPSPBOMHelper helper1 = new ERPSPBOMHelper();
                helper1.GetFGRateCalculation(_configData);
            }
        }

        /// <summary>
        /// Only two tabs are handled. For tab 0 with grid B1, the row is recalculated and then
        /// filled; for the charges tab, charges, deductions and taxes are recalculated. Any other
        /// tab or grid address is left untouched.
        /// </summary>
        public override void BodyValuesFilling(BFD bfd, FTransDynamicData rowData, long transId, int tabId, string transactionType,
            FTransFeaturesData btnConfigData)
        {
            if (tabId == 0)
            {
                if (bfd.address.Equals(FTabs.B1.ToString()))
                {
                    // Edit mode is detected by the transaction type string equalling the Edit
                    // interface name.
                    bool _editClicked = false;
                    if (transactionType.Equals(TypeOfInterface.Edit.ToString()))
                    {
                        _editClicked = true;
                    }

                    // The only difference between the two calls is the second flag. It is false
                    // when a transaction type is given and true when the type is empty.
                    if (!string.IsNullOrEmpty(transactionType))
                    {
                        _erpCalHelper.ERPCalculations(rowData, _configData._headerData, false, false, true, false, bfd);
                    }
                    else
                    {
                        _erpCalHelper.ERPCalculations(rowData, _configData._headerData, false, true, true, false, bfd);
                    }
                    BodyValuesFillingProcess(bfd, rowData, transId, tabId, _editClicked, transactionType);
                }
            }
            else if (tabId == (Int32)FOtherTabs.Charges)
            {
                new LandevelTransHelper().CalculateChargesDeductionsTaxes(rowData, false, _configData._headerData);
            }
        }
        /// <summary>
        /// Fills barcode and cost details for a B1 row. The row number used for barcodes is RNo
        /// when the row is linked to a voucher (VoucherLinkId above 0) and PRNo otherwise.
        /// </summary>
        private void BodyValuesFillingProcess(BFD bfd, FTransDynamicData rowData, long transId, int tabId, bool editClicked, string transactionType)
        {
            long voucherLinkId = rowData.GetLongTValue(FCols.VoucherLinkId.ToString());
            if (bfd.address == FTabs.B1.ToString())
            {
                int no = 0;
                if (rowData.GetLongTValue(FCols.VoucherLinkId.ToString()) > 0)
                {
                    no = rowData.GetIntTValue(FCols.RNo.ToString());
                }
                else
                {
                    no = rowData.GetIntTValue(FCols.PRNo.ToString());
                }
                new LandevelTransHelper().SetProductProperties(rowData, FCols.ProductId.ToString());
                long BinId = _configData._headerData.GetCMDTValue(FCols.BinId.ToString()).Id;
                // For the sub-contract stock production issue menu, matched on either the menu id
                // or the base menu id, barcodes are assigned from the raw-material bin instead of
                // the header bin.
                if (FMData.MenuItemId.Equals((Int32)CalroVio.Enums.MenuItemId.SubCon_Stock_Production_Issue) || FMData.BaseMenuItemId.Equals((Int32)CalroVio.Enums.MenuItemId.SubCon_Stock_Production_Issue))
                {
                    BinId = _configData._headerData.GetCMDTValue(FCols.RmBinId.ToString()).Id;
                }
                if (tabId == 0)
                {
                    // With tab 0, barcodes are assigned under the production-issue stock ledger
                    // tab id rather than the tab id passed in.
                    _erpCalHelper.AssignERPBarcodes(transId, no, rowData, (int)StockLedgerTabIds.Production_Issue, voucherLinkId, FCols.BarcodeName.ToString(), editClicked, BinId, transactionType);
                }
                else
                {
                    _erpCalHelper.AssignERPBarcodes(transId, no, rowData, tabId, voucherLinkId, FCols.BarcodeName.ToString(), editClicked, BinId, transactionType);
                }

                var batch = _dexph.GetBarcodeList(rowData);
                if (batch.Count > 0)
                {
                    // Barcode properties come from the first barcode only, and use the header
                    // BinId even when the raw-material bin was used above.
                    _erpHelper.BarcodePropetiesFillingProcessInEdit(batch[0], _configData._headerData.GetCMDTValue(FCols.BinId.ToString()).Id, _configData._headerData.GetDateTimeTValue(FCols.VoucherType.ToString()).ToString("yyyy-MM-dd"), rowData);
                }



                // The per-quantity discount is stored first, because CalculatePCost reads
                // PDiscPerQty from the row on the next line, and margins are worked out last.
                _erpHelper.CalculatePDiscPerQty(rowData, rowData.GetDecimalTValue(FCols.Qty.ToString()), rowData.GetDecimalTValue(FCols.PDisc.ToString()));

                _erpHelper.CalculatePCost(rowData, rowData.GetDecimalTValue(FCols.Rate.ToString()), rowData.GetDecimalTValue(ERPTransCols.PDiscPerQty.ToString()), _configData);
                _erpHelper.CalculateMargings(rowData);
            }
        }
    }
}
