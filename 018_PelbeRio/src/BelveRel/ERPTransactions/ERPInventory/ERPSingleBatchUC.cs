/*
 * Lets the user load every active product of a chosen product class, with its current stock, into
 * the body grid, then saves the whole grid as a single SQL script that the database runs in one
 * call. Control arrives through base-class overrides. The header button and combo handlers fill or
 * clear grid B1. Save and print go through SaveProcess, update and update-print through
 * UpdateProcess, and delete through DeleteTransactionProcess. State is shared through _configData
 * (header and grid), _viewModel._transId and screenFunctionalityList. Every grid row must be
 * tagged with NewBarcodeId before the per-row query builders read it.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.OtherWindows;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System.Collections.Generic;
using System.Data;
using System;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Input;
using System.Collections.ObjectModel;
using static CalveRel.Classes.StoredProcedureHelper;
using BelveRel.ERP_Transactions;
using FI_SessionLib.Constants;
using BelveRel.ERPTransactions.ERPDesigns;

namespace BelveRel.ERPTransactions.ERPInventory
{
    public class ERPSingleBatchUC : ERPPurchaseMasterTransaction
    {
        /// <summary>
        /// Built in the constructor from the design class plus any entries already held in
        /// _configData, then passed unchanged to cancel, delete, update and edit.
        /// </summary>
        private List<ScreenLevelFunctionalityData> screenFunctionalityList;
        /// <summary>
        /// Turns a column-name/value dictionary into an INSERT statement; each row-level query
        /// builder below uses it.
        /// </summary>
        private PrepareQueryHelper _pqh = new PrepareQueryHelper();

        #region 
        /// <summary>
        /// The design list is built first and the config entries are appended after it, so the
        /// design entries come first in the list.
        /// </summary>
        public ERPSingleBatchUC(LandevelMenuItemData fmData) : base(fmData)
        {
            FMData = fmData;
            screenFunctionalityList = new ERPDesigns.ERPSingleBatchUDesignUC(this).Functionality(_configData);
            if (_configData.screenFunctionalityList != null)
            {
                screenFunctionalityList.AddRange(_configData.screenFunctionalityList);
            }
            // KeyboardNavigationMode.None on the tab control means the Tab key does not move focus
            // among the controls inside it.
            KeyboardNavigation.SetTabNavigation(_configData.tabControl, KeyboardNavigationMode.None);
        }
        #endregion

        #region 
        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            base.BaseTransaction_Loaded(sender, e);
        }
        #endregion

        #region 
        public override int MenuItemId { get; set; }
        #endregion

        #region 
        /// <summary>
        /// The grid is cleared only when SaveProcess succeeds, but One.ToIntiger() is returned
        /// whether or not the save worked.
        /// </summary>
        public override int SaveTransaction(int voucherMethod)
        {
            if (SaveProcess(voucherMethod))
            {
                TransClearProcess();
            }
            return One.ToIntiger();
        }
        #endregion

        #region 
        /// <summary>
        /// Header columns have an Address starting with "H". Changing the header BinId empties grid
        /// B1, so rows loaded by GetrawMetrial for the earlier BinId are dropped. The base handler
        /// runs in every case.
        /// </summary>
        public override int ComboBoxSelectionChangedProcess(object sender, TransColumnPropertiesData columnData
                                                                , FTransDynamicData rowData)
        {
            if (columnData != null && columnData.Address.StartsWith("H"))
            {
                BFD bfdBData = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                if (columnData.ColumnName == "BinId")
                {
                    _dexph.ClearBodyDataSource(bfdBData, _configData._editTransDetails._EditTransId);
                }
            }
            return base.ComboBoxSelectionChangedProcess(sender, columnData, rowData);
        }
        #endregion

        #region 
        /// <summary>
        /// Only the header button named "GetRawMetrials" loads products; the base button handling
        /// still runs afterwards for every button.
        /// </summary>
        public override int ButtonProcess(object sender, TransColumnPropertiesData columnData
                                                        , FTransDynamicData rowData)
        {
            if (columnData != null && columnData.Address.StartsWith("H")
                && columnData.ColumnName == "GetRawMetrials")
            {
                GetrawMetrial();
            }
            return base.ButtonProcess(sender, columnData, rowData);
        }
        #endregion

        #region
        /// <summary>
        /// Needs both header ProductClassId and BinId to have an Id above zero. Otherwise it shows
        /// a message and refreshes the screen. For example, class Id 5 with BinId Id 0 takes the
        /// message branch.
        /// </summary>
        private void GetrawMetrial()
        {

            var prodclass = _configData._headerData.GetCMDTValue(ERPTransCols.ProductClassId.ToString());
            var business = _configData._headerData.GetCMDTValue(ERPTransCols.BinId.ToString());
            if (prodclass.Id > 0 && business.Id > 0)
            {
                BFD bfdBData = _dexph.GetBFD(FTabs.B1.ToString(), _configData);
                // The grid is emptied before the query runs, so if the query returns no rows the
                // grid stays empty rather than keeping old rows.
                _dexph.ClearBodyDataSource(bfdBData, _configData._editTransDetails._EditTransId);
                // The query is built and run only when B1 has body columns defined.
                if (bfdBData.bodyColsList != null && bfdBData.bodyColsList.Count > Zero.ToIntiger())
                {
                    // Step one copies the products of the class into temp table #mainmst, leaving
                    // out inactive products and those already carrying the IsSerialNoProduct flag
                    // value. Step two left-joins barcode master and current stock and groups per
                    // barcode, bin and rack, with missing values defaulting to zero. A product
                    // with no stock row gets the header BinId as its BinId. The temp table is
                    // dropped at the end of the same batch.
                    string query = "Select \r\n" +
                                "a.MstId,ProductClassId,IsSerialNoProduct\r\n" +
                                "into #mainmst\r\n" +
                                "from dbo.mst a\r\n" +
                                "join dbo.MstBaseUnit b on a.MstId=b.MstId\r\n" +
                                "where ProductClassId=" + prodclass.Id.ToString() + " and b.IsSerialNoProduct !=" + Convert.ToInt64(MstIdsEnum.IsSerialNoProduct).ToString() + "" +
                                "and Inactive!=" + One.ToIntiger() +
                                "\r\n\r\n" +
                                "Select a.MstId as ProductId,isnull(Barcode,dbo.MstName(a.MstId)) as Barcode,\r\n" +
                                "ISnull(sum(Qty)," + Zero.ToIntiger() + ") as Qty,Isnull(c.BId," + Zero.ToIntiger() + ") as BId,\r\n" +
                                "ISNULL(b.BarcodeId," + Zero.ToIntiger() + ") as BarcodeId,ISNULL(c.BinId," + business.Id + ") as BinId,Isnull(c.RackId," + Zero.ToIntiger() + ") as RackId\r\n" +
                                "from #mainmst a\r\n" +
                                "left join dbo.FBarcodeMst b on a.MstId = b.ProductId \r\n" +
                                "Left join dbo.FI_Trans_ERPCurrentStock c on b.BarcodeId = c.BarcodeId\r\n" +
                                "group by b.BarcodeId,BId,ProductId,Barcode,c.BinId,c.RackId,MstId\r\n" +
                                "drop table #mainmst";

                    DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
                    if (dt != null && dt.Rows.Count > Zero.ToIntiger())
                    {
                        List<FTransDynamicData> dynamicDataList = new List<FTransDynamicData>();
                        for (int rowNo = 0; rowNo < dt.Rows.Count; rowNo++)
                        {
                            // Each row starts from the default dictionary of B1's body columns, so
                            // any column not assigned below keeps its default.
                            FTransDynamicData rowData = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfdBData)));
                            rowData.AssignKeyValue(FCols.ProductId.ToString(), dt.Rows[rowNo]["ProductId"]);
                            rowData.AssignKeyValue(ERPTransCols.Barcode.ToString(), dt.Rows[rowNo]["Barcode"]);
                            rowData.AssignKeyValue(FCols.Qty.ToString(), dt.Rows[rowNo]["Qty"]);
                            // The query aliases the column as BId. DataRow lookup by name falls
                            // back to a case-insensitive match, so "Bid" still finds it.
                            rowData.AssignKeyValue(FCols.BId.ToString(), dt.Rows[rowNo]["Bid"]);
                            rowData.AssignKeyValue(FCols.BarcodeId.ToString(), dt.Rows[rowNo]["BarcodeId"]);
                            rowData.AssignKeyValue(FCols.BinId.ToString(), dt.Rows[rowNo]["BinId"]);
                            rowData.AssignKeyValue(ERPTransCols.RackId.ToString(), dt.Rows[rowNo]["RackId"]);
                            dynamicDataList.Add(rowData);
                        }
                        // Replaces the grid source with a new collection rather than adding rows
                        // to the existing one.
                        _dexph.AssignItemSourceToDataGrid(bfdBData, new ObservableCollection<FTransDynamicData>(dynamicDataList));
                    }
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Information, "Plese Select Product Class.");
                RefreshTransaction();
            }
        }
        #endregion

        #region
        /// <summary>
        /// Returns an empty string when the grid has no rows. Otherwise, for each row in order, it
        /// appends: the product flag update, the FProducts insert, the barcode master insert, two
        /// stock-ledger inserts, and the barcode detail insert.
        /// </summary>
        private string FProductsAndStockLedgerQueryPreparation(long transId)
        {
            StringBuilder sbQuery = new StringBuilder();
            BFD bfdBData = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
            List<FTransDynamicData> bodysourcelist;
            {
                FI_TransDesigner.Helpers.FIDevExpHelper dexph = new FI_TransDesigner.Helpers.FIDevExpHelper();
                bodysourcelist = dexph.GetBodyDataSource(bfdBData).ToList();
            }
            if (bodysourcelist != null && bodysourcelist.Count > Zero.ToIntiger())
            {
                // Must run before the loop, because FBarcodeMstInsertQuery,
                // PrepareStockLedgerQuery and ERPProductBarcodeDetails all read the NewBarcodeId
                // this adds.
                SetStaticBatchBarcodeIdToBodySource(bodysourcelist);
                for (int rowIndex = Zero.ToIntiger(); rowIndex < bodysourcelist.Count; rowIndex++)
                {
                    // RNo is 1-based: the grid row at index 0 is saved as RNo 1.
                    int rNo = rowIndex + One.ToIntiger();
                    FTransDynamicData rowData = bodysourcelist[rowIndex];
                    long businessId = _configData._headerData.GetCMDTValue(FCols.BinId.ToString()).Id;
                    string barcodeName = rowData.GetStringTValue(ERPTransCols.Barcode.ToString());
                    // Sets the same IsSerialNoProduct value that GetrawMetrial's query filters out
                    // with !=, so a product saved here no longer appears in later loads.
                    sbQuery.AppendLine("Update dbo.MstBaseUnit set IsSerialNoProduct =" + Convert.ToInt64(MstIdsEnum.IsSerialNoProduct).ToString() + "  where MstId=" + rowData.GetLongTValue(FCols.ProductId.ToString()).ToString() + "");
                    sbQuery.AppendLine(RowWiseFproductsPrepareQuery(rNo, rowData, transId));
                    sbQuery.AppendLine(FBarcodeMstInsertQuery(rNo, rowData));
                    sbQuery.AppendLine(PrepareStockLedgerQuery(rNo, rowData, transId, businessId));
                    sbQuery.AppendLine(ERPProductBarcodeDetails(rNo, rowData, transId));
                }
            }
            return sbQuery.ToString();
        }

        /// <summary>
        /// Writes one FI_Trans_ERPProductBarcodeDetails row. PRNo equals RNo, and the barcode is
        /// the row's NewBarcodeId. The quantity is absolute and quoted, so Qty -12.5 is stored as
        /// '12.5'.
        /// </summary>
        private string ERPProductBarcodeDetails(int rno, FTransDynamicData rowData, long transId)
        {
            StringBuilder sbQuery = new StringBuilder();
            Dictionary<string, object> nameAndValues = new Dictionary<string, object>();
            nameAndValues.Add(TRANS.TransId.ToString(), transId);
            nameAndValues.Add(TRANS.RNo.ToString(), rno);
            nameAndValues.Add("PRNo", rno);
            nameAndValues.Add("BarcodeId", rowData.GetStringTValue("NewBarcodeId"));
            nameAndValues.Add("Qty", "'" + Math.Abs(rowData.GetDecimalTValue(FCols.Qty.ToString())) + "'");
            sbQuery.AppendLine(_pqh.PrepareInsertQuery(ProductionTables.FI_Trans_ERPProductBarcodeDetails.ToString(), nameAndValues));
            return sbQuery.ToString();
        }
        private string FBarcodeMstInsertQuery(int rno, FTransDynamicData rowData)
        {
            StringBuilder sbQuery = new StringBuilder();
            // Uses the local clock, formatted as yyyy-MM-dd text.
            string currentdate = DateTime.Now.ToString("yyyy-MM-dd");
            string barcode = rowData.GetStringTValue("NewBarcodeId");
            // A null product name becomes empty text.
            string productName = (rowData.GetCMDTValue(FCols.ProductId.ToString()).Name ?? string.Empty).Replace("'", "''");
            sbQuery.AppendLine("Declare @Barcode" + rno + " nvarchar(250) set @Barcode" + rno + "='" + productName + "'");
            sbQuery.AppendLine("if exists(Select Barcode from dbo.FBarcodeMst where Barcode = @Barcode" + rno + ")\r\nBegin\r\n" +
                                "Set @Barcode" + rno + " = @Barcode" + rno + " + 'New'\r\nEnd");
            string query = "Insert into dbo.FBarcodeMst (BarcodeId,Barcode,ProductId,CreatedDateTime,CreatedUserId) Values(" +
                            "" + rowData.GetCMDTValue(FCols.ProductId.ToString()).Id.ToString() + ",@Barcode" + rno + "," +
                            "" + rowData.GetCMDTValue(FCols.ProductId.ToString()).Id.ToString() + "," +
                            "'" + currentdate + "','" + LoginUserSessionForDataLib._userId + "')";
            sbQuery.AppendLine("if not exists(select BarcodeId from FBarcodeMst where BarcodeId=" + barcode + ")\r\nbegin\r\n" + query + "\r\nend");
            return sbQuery.ToString();
        }

        /// <summary>
        /// Writes two FStockLedger rows per grid row: one against the row's existing BarcodeId with
        /// CRNo taken from BId, and one against NewBarcodeId. For Qty 10, the existing barcode gets
        /// OutputQty '10' and the new one InputQty '10'. For Qty -3 the sides swap and the absolute
        /// value is used: the existing barcode gets InputQty '3' and the new one OutputQty '3'.
        /// Zero follows the non-negative branch.
        /// </summary>
        private string PrepareStockLedgerQuery(int rno, FTransDynamicData rowData, long transId, long binId)
        {
            StringBuilder sbQuery = new StringBuilder();
            if (rowData.GetDecimalTValue(FCols.Qty.ToString()) < Zero.ToDecimal())
            {
                Dictionary<string, object> outPutQueryDict = new Dictionary<string, object>();
                outPutQueryDict.Add(TRANS.TransId.ToString(), transId);
                outPutQueryDict.Add(TRANS.RNo.ToString(), rno);
                outPutQueryDict.Add(FCols.BarcodeId.ToString(), rowData.GetStringTValue(FCols.BarcodeId.ToString()));
                outPutQueryDict.Add(FCols.CRNo.ToString(), rowData.GetStringTValue(FCols.BId.ToString()));
                outPutQueryDict.Add(FCols.InputQty.ToString(), "'" + Math.Abs(rowData.GetDecimalTValue(FCols.Qty.ToString())) + "'");
                outPutQueryDict.Add(FCols.TabId.ToString(), 4);
                // Bin and rack come from the row's own values.
                outPutQueryDict.Add(FCols.BinId.ToString(), rowData.GetCMDTValue(FCols.BinId.ToString()).Id);
                outPutQueryDict.Add(ERPTransCols.RackId.ToString(), rowData.GetCMDTValue(ERPTransCols.RackId.ToString()).Id);
                sbQuery.AppendLine(_pqh.PrepareInsertQuery(FTables.FStockLedger.ToString(), outPutQueryDict));

                Dictionary<string, object> inputQueryDict = new Dictionary<string, object>();
                inputQueryDict.Add(TRANS.TransId.ToString(), transId);
                inputQueryDict.Add(TRANS.RNo.ToString(), rno);
                inputQueryDict.Add(FCols.BarcodeId.ToString(), rowData.GetStringTValue("NewBarcodeId"));
                inputQueryDict.Add("OutputQty", "'" + Math.Abs(rowData.GetDecimalTValue(FCols.Qty.ToString())) + "'");
                inputQueryDict.Add(FCols.TabId.ToString(), 4);
                inputQueryDict.Add(FCols.BinId.ToString(), rowData.GetCMDTValue(FCols.BinId.ToString()).Id);
                inputQueryDict.Add(ERPTransCols.RackId.ToString(), rowData.GetCMDTValue(ERPTransCols.RackId.ToString()).Id);
                sbQuery.AppendLine(_pqh.PrepareInsertQuery(FTables.FStockLedger.ToString(), inputQueryDict));
            }
            else
            {
                Dictionary<string, object> outPutQueryDict = new Dictionary<string, object>();
                outPutQueryDict.Add(TRANS.TransId.ToString(), transId);
                outPutQueryDict.Add(TRANS.RNo.ToString(), rno);
                outPutQueryDict.Add(FCols.BarcodeId.ToString(), rowData.GetStringTValue(FCols.BarcodeId.ToString()));
                outPutQueryDict.Add(FCols.CRNo.ToString(), rowData.GetStringTValue(FCols.BId.ToString()));
                outPutQueryDict.Add("OutputQty", "'" + rowData.GetDecimalTValue(FCols.Qty.ToString()) + "'");
                outPutQueryDict.Add(FCols.TabId.ToString(), 4);
                outPutQueryDict.Add(FCols.BinId.ToString(), rowData.GetCMDTValue(FCols.BinId.ToString()).Id);
                outPutQueryDict.Add(ERPTransCols.RackId.ToString(), rowData.GetCMDTValue(ERPTransCols.RackId.ToString()).Id);

                Dictionary<string, object> inputQueryDict = new Dictionary<string, object>();
                inputQueryDict.Add(TRANS.TransId.ToString(), transId);
                inputQueryDict.Add(TRANS.RNo.ToString(), rno);
                inputQueryDict.Add(FCols.BarcodeId.ToString(), rowData.GetStringTValue("NewBarcodeId"));
                inputQueryDict.Add(FCols.InputQty.ToString(), "'" + rowData.GetDecimalTValue(FCols.Qty.ToString()) + "'");
                inputQueryDict.Add(FCols.TabId.ToString(), 4);
                inputQueryDict.Add(FCols.BinId.ToString(), rowData.GetCMDTValue(FCols.BinId.ToString()).Id);
                inputQueryDict.Add(ERPTransCols.RackId.ToString(), rowData.GetCMDTValue(ERPTransCols.RackId.ToString()).Id);
                sbQuery.AppendLine(_pqh.PrepareInsertQuery(FTables.FStockLedger.ToString(), outPutQueryDict));
                sbQuery.AppendLine(_pqh.PrepareInsertQuery(FTables.FStockLedger.ToString(), inputQueryDict));
            }
            return sbQuery.ToString();
        }

        /// <summary>
        /// Groups rows by ProductId Id and stamps every row in a group with a NewBarcodeId equal to
        /// that product Id. Rows with products 42, 42 and 57 get 42, 42 and 57, so rows of one
        /// product share one new barcode. Rows whose ProductId Id is 0 are grouped together under
        /// 0.
        /// </summary>
        private void SetStaticBatchBarcodeIdToBodySource(List<FTransDynamicData> bodysourcelist)
        {
            if (bodysourcelist != null && bodysourcelist.Count > Zero.ToIntiger())
            {
                List<long> filterList = bodysourcelist.Select(x => x.GetCMDTValue(FCols.ProductId.ToString()).Id).Distinct().ToList();
                if (filterList != null && filterList.Count > Zero.ToIntiger())
                {
                    for (int rowIndex = Zero.ToIntiger(); rowIndex < filterList.Count; rowIndex++)
                    {
                        long barcode = Zero.ToIntiger();
                        barcode = filterList[rowIndex];
                        List<FTransDynamicData> dynamicrows = bodysourcelist.Where(x => x.GetCMDTValue(FCols.ProductId.ToString()).Id.Equals(filterList[rowIndex])).ToList();
                        if (dynamicrows != null)
                        {
                            for (int rowInt = Zero.ToIntiger(); rowInt < dynamicrows.Count; rowInt++)
                            {
                                FTransDynamicData rowData = dynamicrows[rowInt];
                                // The member is declared as String type but is given the long
                                // product Id.
                                rowData.AddMemberToDict("NewBarcodeId", FDataTypes.String.ToString(), barcode);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// One FProducts row per grid row. Unlike the barcode detail and ledger builders, the Qty
        /// here keeps its sign.
        /// </summary>
        private string RowWiseFproductsPrepareQuery(int rno, FTransDynamicData rowData, long transId)
        {
            BFD bfdBData = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
            Dictionary<string, object> nameAndValues = new Dictionary<string, object>();
            nameAndValues.Add(TRANS.TransId.ToString(), transId);
            nameAndValues.Add(TRANS.RNo.ToString(), rno);
            nameAndValues.Add(FCols.ProductId.ToString(), rowData.GetCMDTValue(FCols.ProductId.ToString()).Id);
            nameAndValues.Add(FCols.Qty.ToString(), rowData.GetDecimalTValue(FCols.Qty.ToString()));
            nameAndValues.Add(ERPTransCols.RackId.ToString(), rowData.GetCMDTValue(ERPTransCols.RackId.ToString()).Id);
            return _pqh.PrepareInsertQuery(FTables.FProducts.ToString(), nameAndValues);
        }
        #endregion     

        #region
        /// <summary>
        /// Script order: transaction key values from the view model; the header query, only if
        /// _transId is above zero after that call; the per-row queries; and the current-stock
        /// update for the same id, after the ledger inserts. An empty result string from
        /// ExecuteQueryFromDB counts as success and triggers the after-save message.
        /// </summary>
        public bool SaveProcess(int voucherMethod)
        {
            StringBuilder sbQuery = new StringBuilder();
            long business = _configData._headerData.GetCMDTValue(FCols.BinId.ToString()).Id;
            string query1 = _viewModel.GetingTransKeyValues(_configData, FMData);
            sbQuery.AppendLine(query1);
            if (_viewModel._transId > 0)
            {
                string query = new LandevelQueryHelper().HeaderQueryPreparation(_configData, _viewModel._transId);
                sbQuery.AppendLine(query);
            }
            sbQuery.AppendLine(FProductsAndStockLedgerQueryPreparation(_viewModel._transId));
            sbQuery.AppendLine(est.ERPFCurrentStockUpdationQuery(_viewModel._transId));
            if (string.IsNullOrEmpty(new GetDataBaseResultHelper().ExecuteQueryFromDB(sbQuery.ToString())))
            {
                _viewModel.GetMsgAfterSaveForDontPrompt(_configData, FMData, voucherMethod);
                return true;
            }
            return false;
        }
        #endregion

        #region 
        public override bool PrintTransaction(int voucherMethod)
        {
            // The print check runs only if the save returned true. If the save succeeds but the
            // check fails, the transaction stays saved and the screen is not cleared. The method
            // returns true in every case.
            if (SaveProcess(voucherMethod)
                && _viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
            {
                LandevelTransPrintProcess tr = new LandevelTransPrintProcess();
                tr.PrintTransactionProcess(FMData, _configData, One.ToIntiger());
                TransClearProcess();
            }
            return true;
        }
        #endregion

        #region 
        /// <summary>
        /// Refreshes only when the update succeeds, and returns InActive.ZeroOrNone.ToIntiger()
        /// either way.
        /// </summary>
        public override int UpdateTransaction()
        {
            if (UpdateProcess())
            {
                RefreshTransaction();
            }
            return InActive.ZeroOrNone.ToIntiger();
        }
        #endregion

        #region 
        /// <summary>
        /// Proceeds only when an edit id exists, ValidTransaction passes and
        /// CheckTransactionBeforeUpdate approves. The user must then give a reason above zero and
        /// non-empty comments; cancelling returns false without a message. The script reverses
        /// current stock for the edit id and deletes its stock-ledger rows. It then appends the
        /// query from FPrepareUpdateQuery and reapplies the current-stock update, in that order.
        /// </summary>
        private bool UpdateProcess()
        {
            if (_configData._editTransDetails._EditTransId > Zero.ToIntiger()
                && ValidTransaction() && new LandevelTransEditProcess().CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId,
                                                                        _configData._editTransDetails.EditCatogery))
            {
                FTransUpdateHelper updatehelper = new FTransUpdateHelper();
                V2UpdateTransWindow updateReason = updatehelper.UpdateTransactionReasonProcess();
                if (updateReason.Reason > Zero.ToIntiger() && !string.IsNullOrEmpty(updateReason.Comments))
                {
                    StringBuilder sbQuery = new StringBuilder();
                    sbQuery.AppendLine(est.ERPUpdateFcurrentStockQueryInDelete(_configData._editTransDetails._EditTransId));
                    sbQuery.AppendLine(est.DeletedAllRowsFromStockLedgerQuery(_configData._editTransDetails._EditTransId));
                    string query = new LandevelTransEditProcess().FPrepareUpdateQuery(_configData,
                                                                                   _configData._editTransDetails._EditTransId, screenFunctionalityList, FMData, updateReason);
                    sbQuery.AppendLine(query);
                    sbQuery.AppendLine(est.ERPFCurrentStockUpdationQuery(_configData._editTransDetails._EditTransId));
                    if (string.IsNullOrEmpty(new GetDataBaseResultHelper().TransactionUpdateProcess(sbQuery.ToString(), _configData._editTransDetails._EditTransId, FMData.MenuItemId)))
                    {
                        _viewModel.GetMsgAfterUpdate(_configData, FMData);
                        return true;
                    }
                    // Shown only when the update script returns a non-empty result.
                    _msgh.MessageBox(MessageType.Warning, "Please check the entered values.");
                }
            }
            return false;
        }
        #endregion

        #region 
        /// <summary>
        /// Prints only after a successful update, then refreshes.
        /// </summary>
        public override int UpdatePrintTransaction()
        {
            if (UpdateProcess())
            {
                LandevelTransPrintProcess tr = new LandevelTransPrintProcess();
                tr.PrintTransactionProcess(FMData, _configData, One.ToIntiger());
                RefreshTransaction();
            }
            return InActive.ZeroOrNone.ToIntiger();
        }
        #endregion

        #region 
        public override int CancelTransaction(bool showWindow)
        {
            base.CancelTransactionProcess(screenFunctionalityList, showWindow);
            return InActive.ZeroOrNone.ToIntiger();
        }
        #endregion

        #region 
        public override int DeleteTransaction(bool showWindow)
        {
            // Passes this screen's functionality list to the override below.
            DeleteTransactionProcess(screenFunctionalityList, showWindow);
            return InActive.ZeroOrNone.ToIntiger();
        }
        #endregion

        #region 
        /// <summary>
        /// Alongside the delete helper's own handling, it names FI_Trans_ERPProductBarcodeDetails
        /// as an extra table. The helper fills _viewModel._transId through its out parameter,
        /// replacing any earlier value. Only when that id is above zero does the stock-reversal
        /// query go to DeleteMechanism, whose result is returned. Otherwise
        /// InActive.ZeroOrNone.ToIntiger() is returned.
        /// </summary>
        public override int DeleteTransactionProcess(List<ScreenLevelFunctionalityData> screenFunctionalityList, bool showWindow)
        {
            string[] _aryTransTables = {

                ProductionTables.FI_Trans_ERPProductBarcodeDetails.ToString(),
            };
            FTransDeleteHelper deleteHelper = new FTransDeleteHelper();
            V2DeleteTransWindow deleteReason = deleteHelper.DeleteTransactionProcess(_configData._headerData.GetStringTValue(FCols.VchNo.ToString()).ToString(), FMData, out _viewModel._transId, showWindow);
            if (_viewModel._transId > 0)
            {
                StringBuilder sbQuery = new StringBuilder();
                sbQuery.AppendLine(new ERPCurrentStockHelper().ERPUpdateFcurrentStockQueryInDelete(_viewModel._transId));
                return deleteHelper.DeleteMechanism(this, _aryTransTables, _configData
                                                , _viewModel._transId, FMData, _configData._headerData.GetStringTValue(FCols.VchNo.ToString()).ToString(), screenFunctionalityList
                                                , sbQuery.ToString(), deleteReason, showWindow);
            }
            return InActive.ZeroOrNone.ToIntiger();
        }
        #endregion

        #region 
        /// <summary>
        /// A row may be deleted only when CheckBarcodesExecutedWhileDeleteRow returns true;
        /// otherwise the user is told and false is returned.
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

        #region 
        public override void EditTransaction(bool showWindow)
        {
            base.EditTransaction(showWindow);
            // Pending ids are filled only when the base edit produced an edit id above zero.
            if (_configData._editTransDetails._EditTransId > Zero.ToIntiger())
            {
                _fdh.FillPendingIdForHeaderAndBody(_configData, screenFunctionalityList, _configData._editTransDetails._EditTransId);
            }
        }
        #endregion


        /// <summary>
        /// Overridden with an empty body, so nothing is filled here and the base version is not
        /// called.
        /// </summary>
        public override void BodyValuesFilling(BFD bfd, FTransDynamicData rowData, long transId, int tabId
                                        , string transactionType, FTransFeaturesData btnConfigData)
        {

        }
    }
}
