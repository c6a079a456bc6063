/*
 * Builds SQL text that saves a transaction's stock records: stock ledger rows, stock valuation
 * rows, hold stock, and the nested transactions kept behind button columns. The ledger and
 * valuation entry points read the screen-level functionality list, keep the entries whose address
 * starts with "H" for header or "B" for body, load the matching grid rows, and pick a builder by
 * the module named in the menu item. Row-level helpers work out rack ids, test a row against a
 * stock-ledger condition, and write insert or update-else-insert statements for FStockLedger.
 * Every piece is joined with AppendLine, so the caller gets one batch of statements separated by
 * line breaks.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Windows.Input;
using CalroVio.Enums;
using CalroVio.Helpers;
using TellaDex;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.Enums;
using FI_TransDesigner.TransData;


namespace FI_TransDesigner.Helpers
{
    public partial struct LandevelQueryHelper
    {
        /// <summary>
        /// Saves every nested transaction stored in a button cell under the same transId. All
        /// header buttons are written first, then the body buttons grid by grid. A header button
        /// adds its header, body, pending set-off, ledger and stock ledger text. A body button adds
        /// only its body-button and pending set-off text, tagged with the row's CRNo. Returns an
        /// empty string when no button column holds nested data.
        /// </summary>
        public string ButtonsQueryPreparation(FTransFeaturesData configData, long transId, FTransDynamicData headerData, LandevelMenuItemData fmData, bool isAuth)
        {
            StringBuilder query = new StringBuilder();

            // A column counts as a button only when its type name resolves to the Button data type
            // and it points at another tab (OtherTabId > 0). Button columns with OtherTabId 0 are
            // ignored.
            var headerBtnList = configData.HeaderColsList.Where(x => FDataTypeNames.Meant(x.DataType).Equals(FDataTypes.Button.ToString()) && x.OtherTabId > 0).ToList<TransColumnPropertiesData>();
            // The body buttons of every grid; each is read from the grid at its own address.
            var bodyBtnList = configData.BfdList.SelectMany(x => x.bodyColsList).Where(x => FDataTypeNames.Meant(x.DataType).Equals(FDataTypes.Button.ToString()) && x.OtherTabId > 0).ToList();

            if (headerBtnList != null && headerBtnList.Count() > 0)
            {
                for (int i = 0; i < headerBtnList.Count(); i++)
                {
                    // Only a header cell that actually holds a nested FTransFeaturesData is saved.
                    // A null cell or a plain value means the button was never filled, so it adds
                    // nothing.
                    if (configData._headerData.GetTValue(headerBtnList[i].ColumnName) != null && configData._headerData.GetTValue(headerBtnList[i].ColumnName) is FTransFeaturesData)
                    {
                        var btnData = (FTransFeaturesData)configData._headerData.GetTValue(headerBtnList[i].ColumnName);
                        // SetRNoToBody runs on the nested data before any builder reads it, so
                        // each of the builders below sees its result.
                        SetRNoToBody(btnData);

                        query.AppendLine(HeaderQueryPreparation(btnData, transId));
                        query.AppendLine(BodyQueryPreparation(transId, btnData));
                        // The nested set-off and ledger builders get the outer menu item (its
                        // MenuItemId and module) together with the nested data's own
                        // screenFunctionalityList.
                        query.AppendLine(PendingSetoffQueryPreparation(transId, btnData, fmData.MenuItemId, btnData.screenFunctionalityList));
                        // isAuth chooses the authorisation ledger builder over the ordinary one.
                        // Exactly one of the two runs for each button.
                        if (isAuth)
                        {
                            query.AppendLine(AuthLedgerQueryPreparation(transId, btnData, headerData, fmData, btnData.screenFunctionalityList));
                        }
                        else
                        {
                            query.AppendLine(LedgerQueryPreparation(transId, btnData, headerData, fmData, btnData.screenFunctionalityList));
                        }
                        query.AppendLine(StockLedgerQueryPreparation(transId, btnData, headerData, fmData, btnData.screenFunctionalityList));
                    }
                }
            }

            if (bodyBtnList != null && bodyBtnList.Count() > 0)
            {
                for (int i = 0; i < bodyBtnList.Count(); i++)
                {
                    // p is reset for each body button column and counts only the rows whose cell
                    // holds nested data. For example, if rows 0 and 2 of a grid hold data and row
                    // 1 does not, they get p = 1 and p = 2.
                    int p = 0;
                    // The grid is found from the button column's own Address. Buttons on different
                    // grids therefore read different row sets, even when their column names match.
                    var rowsData = new FIDevExpHelper().GetBodyDataSource(_fdh.GetBFD(bodyBtnList[i].Address, configData));
                    for (int j = 0; j < rowsData.Count(); j++)
                    {
                        if (rowsData[j].GetTValue(bodyBtnList[i].ColumnName) != null && rowsData[j].GetTValue(bodyBtnList[i].ColumnName) is FTransFeaturesData)
                        {
                            p++;
                            var btnData = (FTransFeaturesData)rowsData[j].GetTValue(bodyBtnList[i].ColumnName);
                            SetRNoToBody(btnData);
                            // The row's CRNo is passed to both body-button builders so that their
                            // statements can be tied back to the row the button sits on.
                            int crNo = rowsData[j].GetIntTValue(FCols.CRNo.ToString());
                            query.AppendLine(BodyButtonQueryPreparation(transId, btnData, crNo, p));
                            query.AppendLine(PendingSetoffQueryPreparationForBodyBtn(transId, btnData, fmData.MenuItemId, btnData.screenFunctionalityList, crNo));
                        }
                    }
                }
            }

            return query.ToString();
        }

        /// <summary>
        /// Public wrapper that returns the body valuation text unchanged. Header entries are not
        /// considered for valuation.
        /// </summary>
        public string StockValuationQueryPreparation(long transId, FTransFeaturesData configData, FTransDynamicData headerData, LandevelMenuItemData FMData, List<ScreenLevelFunctionalityData> screenFunctionalityList)
        {
            StringBuilder query = new StringBuilder();
            query.Append(GetStockValuationQueryForBody(transId, configData, headerData, FMData, screenFunctionalityList));

            return query.ToString();

        }

        private string GetStockValuationQueryForBody(long transId, FTransFeaturesData configData, FTransDynamicData headerData, LandevelMenuItemData fmData, List<ScreenLevelFunctionalityData> screenFunctionalityList)
        {
            StringBuilder query = new StringBuilder();

            // Only body entries ("B" addresses) that carry at least one valuation setting are
            // kept. An empty or header-only list makes the method return an empty string.
            var bodyStockValuationList = screenFunctionalityList.Where(x => x.address.StartsWith("B") && x._screenLevelStockValuationList.Count() > 0).ToList();
            if (bodyStockValuationList != null && bodyStockValuationList.Count() > 0)
            {
                for (int i = 0; i < bodyStockValuationList.Count(); i++)
                {
                    // The grid is looked up once per entry and shared by every valuation setting
                    // of that entry.
                    BFD bd = _fdh.GetBFD(bodyStockValuationList[i].address, configData);
                    if (bodyStockValuationList[i]._screenLevelStockValuationList.Count() > 0)
                    {
                        var rows = new FIDevExpHelper().GetBodyDataSource(bd).ToList();
                        // A grid with no rows adds nothing, even when valuation settings exist for
                        // it.
                        if (rows != null && rows.Count > 0)
                        {
                            for (int j = 0; j < bodyStockValuationList[i]._screenLevelStockValuationList.Count(); j++)
                            {
                                // A setting with a null or empty Key is skipped.
                                if (!string.IsNullOrEmpty(bodyStockValuationList[i]._screenLevelStockValuationList[j].Key))
                                {
                                    // The module is re-read for every setting. FIAccounting and
                                    // CYRAREL builders receive the header data, and the ASM
                                    // builder receives the whole configData. Any other module adds
                                    // no valuation text.
                                    switch (new EnumsDescHelper().GetFIModuleEnumByDescription(fmData.Module))
                                    {
                                        case GALBEVIKModule.FIAccounting:
                                            query.AppendLine(new FIAccountingStockValuationQuery().FIAccountingStockQueryPreparation(bodyStockValuationList[i]._screenLevelStockValuationList[j], transId, bd, headerData));
                                            break;
                                        case GALBEVIKModule.CYRAREL:
                                            query.AppendLine(new CYRARELStockValuationBarcodeQuery().CYRARELStockQueryPreparation(bodyStockValuationList[i]._screenLevelStockValuationList[j], transId, bd, headerData, fmData));
                                            break;
                                        case GALBEVIKModule.ASM:
                                            query.AppendLine(new ASMStockValuationChassisNoQuery().ASMStockQueryPreparation(bodyStockValuationList[i]._screenLevelStockValuationList[j], transId, bd, configData));
                                            break;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return query.ToString();
        }

        /// <summary>
        /// Returns one statement that removes every FStockValuation row of the transaction. The
        /// transId is written straight into the text, e.g. 42 gives "... where TransId = 42". The
        /// existence check means no delete runs when there is nothing to remove.
        /// </summary>
        public string DeletedAllRowsFromStockValuationQuery(long transId)
        {
            StringBuilder query = new StringBuilder();
            query.AppendLine($"If Exists(select top(1) TransId from dbo.FStockValuation where TransId = {transId} )  Delete from dbo.FStockValuation where TransId = {transId}");
            return query.ToString();
        }

        /// <summary>
        /// Dispatches by module. ERP hands the whole job to ERPStockHelper and skips the body and
        /// header builders here. Every other module goes through GetStockLedgerQueryForBody.
        /// </summary>
        public string StockLedgerQueryPreparation(long transId, FTransFeaturesData configData, FTransDynamicData headerData, LandevelMenuItemData FMData, List<ScreenLevelFunctionalityData> screenFunctionalityList)
        {
            if (new EnumsDescHelper().GetFIModuleEnumByDescription(FMData.Module) == GALBEVIKModule.ERP)
            {
                return new ERPStockHelper().ERP_StockLedgerQueryPreparation(transId, configData, headerData, FMData, screenFunctionalityList);
            }
            StringBuilder query = new StringBuilder();
            query.Append(GetStockLedgerQueryForBody(transId, configData, headerData, FMData, screenFunctionalityList));

            return query.ToString();
        }

        /// <summary>
        /// Resolves the new rack id for a stock-ledger row. With RackId and a tab name, a tab name
        /// starting with "H" reads the header and anything else reads the row. RackId without a tab
        /// name reads the header. No RackId at all falls back to the header's standard RackId
        /// column.
        /// </summary>
        internal long GetRackId(FTransStockLedgerData slData, FTransDynamicData headerData, FTransDynamicData rowData)
        {
            long rackId = 0;
            if (!string.IsNullOrEmpty(slData.RackId))
            {
                if (!string.IsNullOrEmpty(slData.RackIdTabName))
                {
                    if (slData.RackIdTabName.StartsWith("H"))
                    {
                        // Takes the Id of the master value stored in the named column.
                        rackId = headerData.GetCMDTValue(slData.RackId).Id;
                    }
                    else
                    {
                        rackId = rowData.GetCMDTValue(slData.RackId).Id;
                    }
                }
                else
                {
                    rackId = headerData.GetCMDTValue(slData.RackId).Id;
                }
            }
            else
            {
                // Fallback: when the setting names no rack column, the header's FTransCols.RackId
                // column is used.
                rackId = headerData.GetCMDTValue(FTransCols.RackId.ToString()).Id;
            }
            return rackId;
        }

        /// <summary>
        /// Resolves the rack id the stored row was saved with, following the same header or row
        /// choice as GetRackId. It reads the raw cell: a CommonMstData gives its Id, and any other
        /// value is parsed as text. Unlike GetRackId, it has no fallback column when RackId is
        /// empty.
        /// </summary>
        internal long GetOldRackIdValue(FTransStockLedgerData slData, FTransDynamicData headerData, FTransDynamicData rowData)
        {
            long oldrackId = 0;
            if (!string.IsNullOrEmpty(slData.RackId))
            {
                if (!string.IsNullOrEmpty(slData.RackIdTabName))
                {
                    if (slData.RackIdTabName.StartsWith("H"))
                    {
                        var binData = headerData.GetValue(slData.RackId);
                        if (binData != null && binData.TEditValue != null && binData.TEditValue is CommonMstData)
                        {
                            // The Id goes through ToString and TryParse, so an Id that does not
                            // parse as a long leaves oldrackId at 0.
                            long.TryParse(((CommonMstData)binData.TEditValue).Id.ToString(), out oldrackId);
                        }
                        else if (binData != null && binData.TEditValue != null)
                        {
                            // This branch is reached when the value is set but is not a master
                            // object.
                            long.TryParse(binData.TEditValue.ToString(), out oldrackId);
                        }

                    }
                    else
                    {
                        var binData = rowData.GetValue(slData.RackId);
                        if (binData != null && binData.TEditValue != null)
                        {
                            if (binData.TEditValue is CommonMstData)
                            {
                                long.TryParse(((CommonMstData)binData.TEditValue).Id.ToString(), out oldrackId);
                            }
                            else if (binData != null)
                            {
                                // A text value such as "12" gives 12, while "A1" fails to parse
                                // and leaves 0.
                                long.TryParse(binData.TEditValue.ToString(), out oldrackId);
                            }
                        }

                    }
                }
                else
                {
                    var binData = headerData.GetValue(slData.RackId);
                    if (binData != null && binData.TEditValue != null)
                    {
                        if (binData.TEditValue is CommonMstData)
                        {
                            long.TryParse(((CommonMstData)binData.TEditValue).Id.ToString(), out oldrackId);
                        }
                        else
                        {
                            long.TryParse(binData.TEditValue.ToString(), out oldrackId);
                        }
                    }
                }
            }
            // The result is 0 when RackId is empty, when the cell is null or empty, or when
            // parsing fails.
            return oldrackId;
        }

        /// <summary>
        /// Builds the column-to-value map for one FStockLedger row and lets the query helper turn
        /// it into an insert. Quantities are written as given, so the sign and the choice between
        /// input and output stay with the caller.
        /// </summary>
        internal string PrepareStockLedgerQuery(long transId, int rno, int prNo, long crNo, long barcodeId, decimal inputQty, decimal outputQty, int tabId, long binId, long rackId, decimal rate)
        {
            Dictionary<string, object> query = new Dictionary<string, object>();
            query.Add(FStockLedgerTableColumns.TransId.ToString(), transId);
            query.Add(FStockLedgerTableColumns.RNo.ToString(), rno);
            query.Add(FStockLedgerTableColumns.PRNo.ToString(), prNo);
            query.Add(FStockLedgerTableColumns.CRNo.ToString(), crNo);
            query.Add(FStockLedgerTableColumns.BarcodeId.ToString(), barcodeId);
            query.Add(FStockLedgerTableColumns.InputQty.ToString(), inputQty);
            query.Add(FStockLedgerTableColumns.OutputQty.ToString(), outputQty);
            query.Add(FStockLedgerTableColumns.TabId.ToString(), tabId);
            query.Add(FStockLedgerTableColumns.BinId.ToString(), binId);
            // Rack is keyed by the FTransCols name, while every other column uses an
            // FStockLedgerTableColumns name.
            query.Add(FTransCols.RackId.ToString(), rackId);
            query.Add(FStockLedgerTableColumns.Rate.ToString(), rate);

            return _pqh.PrepareInsertQuery(FTables.FStockLedger.ToString(), query);
        }

        /// <summary>
        /// Writes one row of FI_Trans_ERPProductBarcodeDetails with a single Qty column in place of
        /// separate input and output quantities.
        /// </summary>
        internal string PrepareERPProductBarcodeDetailsQueryForCYRAREL(long transId, int rno, int prNo, long bId, long barcodeId, decimal inputQty, decimal outputQty)
        {
            // Qty is the sum of the absolute values, so direction is lost. For example, input 0
            // and output -3 give Qty 3, and input 2 and output 5 give 7.
            decimal qty = Math.Abs(inputQty) + Math.Abs(outputQty);
            Dictionary<string, object> query = new Dictionary<string, object>();
            query.Add(FStockLedgerTableColumns.TransId.ToString(), transId);
            query.Add(FStockLedgerTableColumns.RNo.ToString(), rno);
            query.Add(FStockLedgerTableColumns.PRNo.ToString(), prNo);
            query.Add(FStockLedgerTableColumns.BId.ToString(), bId);
            query.Add(FStockLedgerTableColumns.BarcodeId.ToString(), barcodeId);
            query.Add("Qty", qty);

            return _pqh.PrepareInsertQuery("FI_Trans_ERPProductBarcodeDetails", query);

        }

        /// <summary>
        /// Produces an update-else-insert for one ledger row. The existing row is matched on the
        /// old bin and old rack, and is then rewritten with the new quantities, bin, rack and rate.
        /// CRNo is not part of the match and is not updated; it is written only when a new row is
        /// inserted.
        /// </summary>
        internal string PrepareStockLedgerUpdateQuery(long transId, int rno, int prNo, long crNo, long barcodeId, decimal inputQty, decimal outputQty, int tabId, long binId, long oldBin,long rackId,long oldRackId, decimal rate)
        {
            Dictionary<string, object> query = new Dictionary<string, object>();
            query.Add(FStockLedgerTableColumns.InputQty.ToString(), inputQty);
            query.Add(FStockLedgerTableColumns.OutputQty.ToString(), outputQty);
            query.Add(FStockLedgerTableColumns.BinId.ToString(), binId);
            query.Add(FTransCols.RackId.ToString(), rackId);
            query.Add(FStockLedgerTableColumns.Rate.ToString(), rate);

            // The match key is TransId, RNo, PRNo, BarcodeId, old BinId, old RackId and TabId. For
            // example, moving a row from bin 5 to bin 7 matches on BinId = 5 and sets BinId to 7.
            string where = $" Where TransId ={transId} And RNo = {rno} And PRNo = {prNo} And BarcodeId = {barcodeId} and BinId = {oldBin} and RackId = {oldRackId} and TabId = {tabId}";
            string ifexists = $" if exists(select TransId from dbo.FStockLedger {where} )";
            string upDateQuery = _pqh.PrepareUpdateQuery(FTables.FStockLedger.ToString(), query, where);
            // The insert branch uses the new bin and rack. A row whose old key no longer exists is
            // therefore added as new.
            string insertQuery = PrepareStockLedgerQuery(transId, rno, prNo, crNo, barcodeId, inputQty, outputQty, tabId, binId,rackId, rate);
            // The parts are joined as "if exists(...) <update> else <insert>". The update text
            // must be a single statement for the else to attach to it.
            return ifexists + upDateQuery + " else " + insertQuery;
        }

        /// <summary>
        /// Body ledger text comes first and header ledger text second, each separated by a line
        /// break. The edit-transaction id from configData is passed on to the header builder.
        /// </summary>
        private string GetStockLedgerQueryForBody(long transId, FTransFeaturesData configData, FTransDynamicData headerData, LandevelMenuItemData fmData, List<ScreenLevelFunctionalityData> screenFunctionalityList)
        {
            StringBuilder query = new StringBuilder();

            query.AppendLine(StockLedgerQueryForBody(transId, configData, headerData, fmData, screenFunctionalityList));
            query.AppendLine(GetStockLedgerQueryForHeader(transId, headerData, fmData, screenFunctionalityList,configData._editTransDetails._EditTransId));

            return query.ToString();
        }

        private string GetStockLedgerQueryForHeader(long transId, FTransDynamicData headerData, LandevelMenuItemData fmData, List<ScreenLevelFunctionalityData> screenFunctionalityList,long editTransid)
        {
            StringBuilder query = new StringBuilder();
            // Header-tab entries are limited to addresses starting with "H". Only FIAccounting and
            // CYRAREL have header builders, and other modules add nothing.
            var headerStockList = screenFunctionalityList.Where(x => x.address.StartsWith("H") && x._screenLevelStockLedgerList.Count() > 0).ToList();
            // Each header entry's settings are read in list order, and a setting with an empty Key
            // is skipped.
            if (headerStockList != null && headerStockList.Count() > 0)
            {
                for (int i = 0; i < headerStockList.Count(); i++)
                {
                    if (headerStockList[i]._screenLevelStockLedgerList.Count() > 0)
                    {
                        for (int j = 0; j < headerStockList[i]._screenLevelStockLedgerList.Count(); j++)
                        {
                            if (!string.IsNullOrEmpty(headerStockList[i]._screenLevelStockLedgerList[j].Key))
                            {
                                switch (new EnumsDescHelper().GetFIModuleEnumByDescription(fmData.Module))
                                {
                                    case GALBEVIKModule.FIAccounting:
                                        query.AppendLine(new FIAccountingStockLederQuery().FIAccountingStockQueryHeaderPreparation(headerStockList[i]._screenLevelStockLedgerList[j], transId, headerData, fmData));
                                        break;
                                    case GALBEVIKModule.CYRAREL:
                                        query.AppendLine(new CYRARELStockLederBarcodeQuery().CYRARELStockQueryHeaderPreparation(headerStockList[i]._screenLevelStockLedgerList[j], transId, headerData, fmData));
                                        break;
                                }
                            }
                        }
                    }
                }
            }
            return query.ToString();
        }

        /// <summary>
        /// Builds the body stock-ledger text for each "B" entry that has ledger settings and a grid
        /// with at least one row, using one builder call per setting.
        /// </summary>
        private string StockLedgerQueryForBody(long transId, FTransFeaturesData configData, FTransDynamicData headerData, LandevelMenuItemData fmData, List<ScreenLevelFunctionalityData> screenFunctionalityList)
        {
            StringBuilder query = new StringBuilder();
            var bodyStockList = screenFunctionalityList.Where(x => x.address.StartsWith("B") && x._screenLevelStockLedgerList.Count() > 0).ToList();
            if (bodyStockList != null && bodyStockList.Count() > 0)
            {
                for (int i = 0; i < bodyStockList.Count(); i++)
                {
                    // The grid is fetched once per entry. The row check on the next line uses it
                    // before any setting is read.
                    BFD bd = _fdh.GetBFD(bodyStockList[i].address, configData);

                    if (bodyStockList[i]._screenLevelStockLedgerList.Count() > 0 && _fdh.GetRowsCountOfBody1(bd) > 0)
                    {
                        for (int j = 0; j < bodyStockList[i]._screenLevelStockLedgerList.Count(); j++)
                        {
                            if (!string.IsNullOrEmpty(bodyStockList[i]._screenLevelStockLedgerList[j].Key))
                            {

                                // ERP is sent elsewhere by StockLedgerQueryPreparation, so through
                                // that path it never reaches this switch. Every module not listed
                                // here adds nothing.
                                switch (new EnumsDescHelper().GetFIModuleEnumByDescription(fmData.Module))
                                {
                                    case GALBEVIKModule.FIAccounting:
                                    // HMS and the auto service share the FIAccounting builder.
                                    case GALBEVIKModule.HMS:
                                    case GALBEVIKModule.AutoService:
                                        query.AppendLine(new FIAccountingStockLederQuery().FIAccountingStockQueryPreparation(bodyStockList[i]._screenLevelStockLedgerList[j], transId, bd, headerData));
                                        break;
                                    case GALBEVIKModule.ASM:
                                        query.AppendLine(new ASMStockLederChassisNoQuery().ASMStockQueryPreparation(bodyStockList[i]._screenLevelStockLedgerList[j], transId, bd, configData, fmData));
                                        break;
                                    case GALBEVIKModule.CYRAREL:
                                        // Unlike FIAccounting, the CYRAREL and ASM builders
                                        // receive configData rather than the header data, along
                                        // with the menu item.
                                        query.AppendLine(new CYRARELStockLederBarcodeQuery().CYRARELStockQueryPreparation(bodyStockList[i]._screenLevelStockLedgerList[j], transId, bd, configData, fmData));
                                        break;
                                    case GALBEVIKModule.FMCG:
                                        query.AppendLine(new FMCGStockLederQueryHelper().FMCGStockQueryPreparation(bodyStockList[i]._screenLevelStockLedgerList[j], transId, bd, headerData, fmData));
                                        break;
                                    default:
                                        break;
                                }
                            }
                        }
                    }
                }
            }
            return query.ToString();
        }

        /// <summary>
        /// Decides whether a row takes part in a stock-ledger setting. The row's cell named by
        /// ConditionName is turned into text and compared with ConditionValue using the named
        /// condition.
        /// </summary>
        public bool ConditionCheckProcess(FTransStockLedgerData slData, FTransDynamicData rowData)
        {
            // All three of ConditionName, ConditionValue and Condition must be set. If any one is
            // empty, or the condition is None, the row passes unfiltered.
            if (!string.IsNullOrEmpty(slData.ConditionName) && !string.IsNullOrEmpty(slData.ConditionValue) && !string.IsNullOrEmpty(slData.Condition) && slData.Condition != FConditions.None.ToString())
            {
                // An empty condition cell returns null here, which is then compared as an empty
                // string.
                string result = Convert.ToString(rowData.GetTValue(slData.ConditionName));
                return CheckStockLedgerCondition(slData.Condition, slData.ConditionValue, result);
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Compares a row's text value with the configured value. Every comparison that does not
        /// hold ends in false. An empty condition name returns true, the same as no condition at
        /// all.
        /// </summary>
        private bool CheckStockLedgerCondition(string condition, string conValue, string result)
        {
            if (!string.IsNullOrEmpty(condition))
            {
                // Each name the designs give a comparison is read (ConditionNames).
                switch (ConditionNames.Canonical(condition))
                {
                    case "Equal":
                        // Equals is an exact, case-sensitive comparison, so "ABC" does not match
                        // "abc".
                        if (conValue.Equals(result))
                        {
                            return true;
                        }
                        else
                        {
                            break;
                        }
                    case "NotEqual":
                        if (!conValue.Equals(result))
                        {
                            return true;
                        }
                        else
                        {
                            break;
                        }
                    // The touch sales invoice's stock rule: the row's value holds the condition value as text.
                    case "_3_Contains_":
                        // Contains is also case-sensitive, and it tests whether the row value
                        // includes the configured text. For example, "Counter 3" contains "3".
                        if (result.Contains(conValue))
                        {
                            return true;
                        }
                        else
                        {
                            break;
                        }
                    // Text that does not parse counts as 0. For example, result "abc" with value
                    // "10" compares 0 < 10 and passes.
                    case "LessThan":
                        decimal resultValue = 0;
                        decimal conditionValue = 0;
                        decimal.TryParse(result, out resultValue);
                        decimal.TryParse(conValue, out conditionValue);
                        if (resultValue < conditionValue)
                        {
                            return true;
                        }
                        else
                        {
                            break;
                        }
                    case "GreaterThan":
                        decimal resultValue1 = 0;
                        decimal conditionValue1 = 0;
                        decimal.TryParse(result, out resultValue1);
                        decimal.TryParse(conValue, out conditionValue1);
                        if (resultValue1 > conditionValue1)
                        {
                            return true;
                        }
                        else
                        {
                            break;
                        }
                    case "GreaterThanOrEqual":
                    case "LTE":
                        decimal resultValue2 = 0;
                        decimal conditionValue2 = 0;
                        decimal.TryParse(result, out resultValue2);
                        decimal.TryParse(conValue, out conditionValue2);
                        // When the condition text is literally "LTE" the test is <=, otherwise >=.
                        // For example, result "5" with value "8" passes LTE and fails
                        // GreaterThanOrEqual.
                        return condition == "LTE" ? resultValue2 <= conditionValue2 : resultValue2 >= conditionValue2;
                }

                // Reached when a comparison fails or the condition name matches no case.
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Delegates to WithoutBarcodeInventoryPreparation with the same arguments, in that
        /// method's parameter order.
        /// </summary>
        private string GetStockLedgerQuery(FTransStockLedgerData slData, FTransDynamicData headerData, long transId, FTransDynamicData rowData, int rno)
        {
            return WithoutBarcodeInventoryPreparation(slData, headerData, transId, rowData, rno);
        }

        /// <summary>
        /// Public wrapper that returns the body hold-stock text from GetHoldStockQueryForBody
        /// unchanged.
        /// </summary>
        public string HoldStockQueryPreparation(long transId, FTransFeaturesData configData, FTransDynamicData headerData, LandevelMenuItemData FMData, List<ScreenLevelFunctionalityData> screenFunctionalityList)
        {
            StringBuilder query = new StringBuilder();
            query.Append(GetHoldStockQueryForBody(transId, configData, headerData, FMData, screenFunctionalityList));

            return query.ToString();
        }

    }

}
