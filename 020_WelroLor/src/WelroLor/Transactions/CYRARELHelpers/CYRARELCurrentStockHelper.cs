/*
 * Produces SQL command text keyed by a transaction id and runs the barcode-selection dialog for
 * one body row. The query methods only build strings; they execute nothing. The exec builders each
 * produce a stored-procedure call followed by the id, while the delete builders all go through the
 * shared guarded DeleteByTransIdQuery. AddSerialNoProductsProcess passes a row's earlier barcode
 * choice into the dialog. On OK it writes the new choice back into the row and can refresh the
 * rate, expiry date and row calculations.
 */
using CalroVio.Enums;
using TellaDex.Helpers;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Loyalti;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;

namespace WelroLor.Transactions.CYRARELHelpers
{
    /// <summary>
    /// A struct with no fields; every method works only on its arguments.
    /// </summary>
    public struct CYRARELCurrentStockHelper
    {
        /// <summary>
        /// The result is "exec", the procedure name from SPName, and the id as plain digits,
        /// separated by single spaces. For transId 42 the text ends in " 42".
        /// </summary>
        public string RGFFCurrentStockUpdationQuery(long transId)
        {
            return "exec " + SPName.RGFFCStockUpdation.ToString() + " " + transId.ToString();
        }
        /// <summary>
        /// Clears stock valuation, barcode and ledger rows for the transaction in that order; each
        /// delete is guarded, so missing rows are not an error.
        /// </summary>
        public string DeletedAllRowsFromStockLedgerQuery(long transId)
        {
            var query = new StringBuilder();
            query.AppendLine(DeleteByTransIdQuery(FTables.FI_Trans_CYRAREL_StockValuation.ToString(), transId));
            query.AppendLine(DeleteByTransIdQuery(FTables.CYRARELProductBarcodeDetails.ToString(), transId));
            query.AppendLine(DeleteByTransIdQuery(FTables.FI_Trans_CYRAREL_StockLedger.ToString(), transId));
            return query.ToString();
        }
        /// <summary>
        /// Wraps a single guarded delete, so the returned text ends with a newline added by
        /// AppendLine.
        /// </summary>
        public string DeleteRHFHeaderBarcodes(long transId)
        {
            var query = new StringBuilder();
            query.AppendLine(DeleteByTransIdQuery(FTables.RHFFCurrentBarcodes.ToString(), transId));
            return query.ToString();
        }
        /// <summary>
        /// The id is written into the text twice as decimal digits. For transId 7 both the
        /// existence check and the delete end in "where TransId = 7", and the delete runs only when
        /// such a row exists.
        /// </summary>
        private static string DeleteByTransIdQuery(string tableName, long transId)
        {
            var id = transId.ToString();
            return "If Exists(select top(1) TransId from dbo." + tableName + " where TransId = " + id + " ) Delete from dbo." + tableName + " where TransId = " + id;
        }
        /// <summary>
        /// Uses the same exec-plus-id pattern as above, calling a different procedure.
        /// </summary>
        public string CYRARELUpdateFcurrentStockQueryInDelete(long transId)
        {
            return "exec " + SPName.CYRARELUpdateFCurrentStockInDelete.ToString() + " " + transId.ToString();
        }
        /// <summary>
        /// Uses the same exec-plus-id pattern, here for held transactions.
        /// </summary>
        public string RGFFCurrentStockUpdationInHoldTransQuery(long transId)
        {
            return "exec " + SPName.CYRARELUpdateHoldFCStock.ToString() + " " + transId.ToString();
        }
        /// <summary>
        /// Uses the same exec-plus-id pattern, for deleting a held transaction.
        /// </summary>
        public string CYRARELUpdateFcurrentStockQueryInHoldTransDelete(long transId)
        {
            return "exec " + SPName.CYRARELUpdateFCurrentStockInHoldTransDelete.ToString() + " " + transId.ToString();
        }
        /// <summary>
        /// Modifies rowData in place and returns that same object. When the dialog is not confirmed
        /// with OK, the row comes back unchanged.
        /// </summary>
        public FTransDynamicData AddSerialNoProductsProcess(FTransDynamicData rowData, FTransFeaturesData configData, FI_SessionLib.Constants.LandevelMenuItemData fmData,
            ObservableCollection<LoyalityCardsDefinationData> loyaltiCardsDefination)
        {
            List<CalveRel.Constants.CommonMstData> bpList = new List<CalveRel.Constants.CommonMstData>();
            // The earlier selection is reused only when BOBJ holds a List<CommonMstData>. Anything
            // else, including null, sends an empty list to the dialog.
            if (rowData.GetTValue(FCols.BOBJ.ToString()) != null)
            {
                if (rowData.GetTValue(FCols.BOBJ.ToString()) is List<CalveRel.Constants.CommonMstData>)
                {
                    bpList = rowData.GetTValue(FCols.BOBJ.ToString()) as List<CalveRel.Constants.CommonMstData>;
                }
            }
            // The dialog receives the row's bin, product and base-unit quantity, the earlier
            // selection, the menu data and the header's WefDateTime. The using statement disposes
            // it once the result has been read.
            using (CYRARELOutBarcodesAddUC w = new CYRARELOutBarcodesAddUC(rowData.GetCMDTValue(CYRARELColNames.BBinId.ToString()),
                 rowData.GetCMDTValue(FCols.Product.ToString()),
                 rowData.GetDecimalTValue(CYRARELColNames.QtyInBU.ToString()),
                 bpList, fmData, configData._headerData.GetDateTimeTValue(FCols.WefDateTime.ToString())))
            {
                if (w.cwin.OKClicked)
                {
                    string listofproducts = string.Empty;
                    // The list is rebuilt from scratch, so barcodes cleared in the dialog drop out
                    // of the row.
                    bpList = new List<CalveRel.Constants.CommonMstData>();
                    FIDevExpHelper _dexph = new FIDevExpHelper();
                    var bodyData = _dexph.GetBFD(FTabs.B1.ToString(), w._configData);
                    List<FTransDynamicData> drListOthers;
                    // Only dialog rows flagged IsFilled count as chosen.
                    drListOthers = _dexph.GetBodyDataSource(bodyData).ToList().Where(x => x.GetBooleanTValue(FCols.IsFilled.ToString())).ToList();

                    for (int j = 0; j < drListOthers.Count; j++)
                    {
                        var bp = new CalveRel.Constants.CommonMstData();
                        bp.Id = drListOthers[j].GetLongTValue(FCols.BarcodeId.ToString());
                        // Commas are trimmed from the ends of each barcode number so the joined
                        // text below gets exactly one separator per entry.
                        bp.Name = drListOthers[j].GetStringTValue(FCols.BarcodeNo.ToString()).Trim(',');
                        bp.ParentId = drListOthers[j].GetLongTValue(FCols.QStockId.ToString());
                        // Quantity and OQty are stored as decimal text in TypeName and TypeIds.
                        bp.TypeName = drListOthers[j].GetDecimalTValue(FCols.Qty.ToString()).ToString();
                        bp.TypeIds = drListOthers[j].GetDecimalTValue(FCols.OQty.ToString()).ToString();
                        // The text ends with a separator, so barcodes "A1" and "B2" give "A1,B2,".
                        listofproducts = listofproducts + bp.Name + ",";
                        bpList.Add(bp);
                    }
                    rowData.AssignKeyValue(FCols.BarcodeNo.ToString(), listofproducts);
                    rowData.AddMemberToDict(FCols.BOBJ.ToString(), FDataTypes.CommonObj.ToString(), bpList);
                    var bndrp = _dexph.GetBFD(FTabs.B1.ToString(), configData);
                    // Runs only when the dialog header's Fill flag is set. The rate and expiry
                    // date come from the first filled dialog row, and the rate goes to RateInBU
                    // when the row has that key, otherwise to Rate.
                    if (w._configData._headerData.GetBooleanTValue(CYRARELColNames.Fill.ToString()))
                    {
                        if (rowData._MyDict.ContainsKey(CYRARELColNames.RateInBU.ToString()))
                        {
                            rowData.AssignKeyValue(CYRARELColNames.RateInBU.ToString(), drListOthers[0].GetDecimalTValue(FCols.Rate.ToString()));
                        }
                        else { rowData.AssignKeyValue(FCols.Rate.ToString(), drListOthers[0].GetDecimalTValue(FCols.Rate.ToString())); }
                        rowData.AssignKeyValue(CYRARELColNames.ExpiryDate.ToString(), drListOthers[0].GetDateTimeTValue(CYRARELColNames.ExpiryDate.ToString()));
                        // The unit-based values are worked out first, then the full row
                        // calculation runs on the updated row.
                        CYRARELCalculationHelper _cyrarelCalHelper = new CYRARELCalculationHelper();
                        _cyrarelCalHelper.CalAfterCFValuesByUnit(rowData, bndrp, configData._headerData);
                        _cyrarelCalHelper.CYRARELCalculations(bndrp, rowData, configData._headerData, false, true, false, true, fmData);
                    }
                }
                return rowData;
            }
        }
    }
}
