/*
 * Builds one batch of SQL text that writes stock-ledger rows, and new barcode master rows where
 * needed, for the body rows of a transaction, and returns it as a string.
 * DALDEFENStockQueryPreparation is the entry point: after the WOI check it takes the "View" or the
 * "Oth" barcode-type path, walks the body rows, and sends each qualifying row to an insert method
 * (RNo 0) or an update method (RNo set). Products whose ccId is SerialNoBarcodeProduct or
 * SplitableBarcodeProduct get one ledger line per barcode with quantity capped at 1; other
 * products get a single line. The barcodeMstId counter and the barcodeMstIdCombin prefix are
 * seeded only on the "View" path and advanced by each barcode master insert, so the serial-number
 * methods that insert masters rely on the entry point having run first on the same instance.
 * DeletedRowsPrepareStockLedgerAndCurrentStockQuery works on its own and produces deletes for body
 * rows that were removed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using CalroVio.Enums;
using TellaDex.Classes;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_TransDesigner.TransData;

namespace FI_TransDesigner.Helpers
{
    /// <summary>
    /// Holds the two query helpers and the barcode master id counter for one save. Because it is a
    /// value type, the counter advances only on the instance whose methods are called.
    /// </summary>
    public struct DALDEFENStockLederBarcodeQuery
    {
        #region Variables
        /// <summary>
        /// Supplies the per-row values (barcode, bin, input and output quantity, rate, tab id), the
        /// row condition check, the barcode lookups and the SQL fragments that this struct joins
        /// together.
        /// </summary>
        private LandevelQueryHelper _fqh;
        /// <summary>
        /// Used only to turn the list of deleted row numbers into the text that goes inside the IN
        /// (...) clause.
        /// </summary>
        private PrepareQueryHelper _pqh;

        /// <summary>
        /// Running counter for new barcode master ids. It is seeded from the database in
        /// DALDEFENStockQueryPreparation and bumped once per inserted barcode.
        /// </summary>
        private long barcodeMstId;
        /// <summary>
        /// Text prefix read along with the max id. A new master id is this text followed by the
        /// incremented counter, parsed as Int64: prefix "12" and counter 5 (bumped to 6) give 126.
        /// If the joined text is not a valid Int64, TryParse leaves the id at 0.
        /// </summary>
        private string barcodeMstIdCombin;
        #endregion

        #region Methods
        /// <summary>
        /// Returns the joined SQL for every qualifying body row, one fragment per AppendLine. The
        /// result is an empty string when WOI is set on the header or when TransBarcodeType matches
        /// neither "View" nor "Oth".
        /// </summary>
        public string DALDEFENStockQueryPreparation(FTransStockLedgerData slData,
            long transId, BFD bfd, FTransDynamicData headerData,
            FTransFeaturesData configData)
        {
            var query = new StringBuilder();
            // Stock-ledger SQL is produced only when the header has no WOI field or WOI is false.
            if (this.WOIValidationForDALDEFEN(headerData))
            {
                // The "View" path may create barcode masters, so it seeds the id counter before it
                // walks the rows.
                if (slData.TransBarcodeType.Equals(TransBarcodeTypes.View.ToString()))
                {
                    // The cmId from the header scopes the max id lookup.
                    long cmId = headerData.GetCMDTValue(FCols.cmId.ToString()).Id;
                    var dt = this._fqh.GetMaxBarcodeMstId(cmId);
                    // With no row returned, the counter and the prefix keep whatever they held. On
                    // a fresh struct that is 0 and null, and a null prefix joins as empty text.
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        this.barcodeMstId = Convert.ToInt64(dt.Rows[0]["MaxNo"]);
                        this.barcodeMstIdCombin = dt.Rows[0]["Combination"].ToString();
                    }

                    FIDevExpHelper dxH = new FIDevExpHelper();
                    var bodyList = dxH.GetBodyDataSource(bfd).ToList();
                    if (bodyList != null && bodyList.Count > 0)
                    {
                        for (int i = 0; i < bodyList.Count; i++)
                        {
                            FTransDynamicData rowData = bodyList[i];
                            // Rows with zero in the column named by slData.Key produce no SQL. For
                            // example, a row holding 0 in that column is skipped before any
                            // condition check.
                            if (rowData != null && rowData.GetDecimalTValue(slData.Key) != Decimal.Zero)
                            {
                                // An RNo of 0 marks a row that has not been saved yet. Such rows
                                // take Z_RNo as their row number and go to the insert variant.
                                int rno = rowData.GetIntTValue(FCols.RNo.ToString());

                                ///For new rows
                                if (rno == 0)
                                {
                                    rno = rowData.GetIntTValue(FCols.Z_RNo.ToString());
                                    // The row condition check gates both branches, so a row that
                                    // fails it adds nothing to the batch.
                                    if (this._fqh.ConditionCheckProcess(slData, rowData))
                                        query.AppendLine(this.GetStockLedgerQueryWithBarcodeGeneration(transId, slData, rno, rowData, headerData));
                                }
                                /// Existing rows
                                else
                                {
                                    // Saved rows keep their RNo and use the update variant. That
                                    // variant can issue updates and also deletes for barcodes
                                    // removed from the row.
                                    if (this._fqh.ConditionCheckProcess(slData, rowData))
                                        query.AppendLine(this.GetStockLedgerQueryWithBarcodeGenerationInTransactionUpdation(transId, slData, rno, rowData, headerData, bfd));
                                }
                            }
                        }
                    }
                }
                else if (slData.TransBarcodeType.Equals(TransBarcodeTypes.Oth.ToString()))
                {
                    // The "Oth" path does not seed the counter: its methods write ledger lines
                    // with the ids of barcodes already on the row and never insert barcode
                    // masters.
                    FIDevExpHelper dxH = new FIDevExpHelper();
                    var bodyList = dxH.GetBodyDataSource(bfd).ToList();
                    if (bodyList != null && bodyList.Count > 0)
                    {
                        for (int i = 0; i < bodyList.Count; i++)
                        {
                            FTransDynamicData rowData = bodyList[i];
                            if (rowData != null && rowData.GetDecimalTValue(slData.Key) != Decimal.Zero)
                            {
                                int rno = rowData.GetIntTValue(FCols.RNo.ToString());

                                /// For new rows
                                if (rno == 0)
                                {
                                    rno = rowData.GetIntTValue(FCols.Z_RNo.ToString());
                                    // configData is passed on so the sale methods can look up the
                                    // CRNo of each barcode among the body rows.
                                    if (this._fqh.ConditionCheckProcess(slData, rowData))
                                        query.AppendLine(this.GetStockLedgerQueryWithBarcodeForSale(transId, slData, rno, rowData, headerData, configData));
                                }
                                /// For existing rows
                                else
                                {
                                    if (this._fqh.ConditionCheckProcess(slData, rowData))
                                        query.AppendLine(this.GetStockLedgerQueryWithBarcodeForSaleInTransUpdation(transId, slData, rno, rowData, headerData, bfd, configData));
                                }

                            }
                        }
                    }
                }
            }
            // Each appended fragment ends with a line break, so the caller receives the statements
            // one after another.
            return query.ToString();
        }

        /// <summary>
        /// Returns true when the header has no WOI key or when WOI is false. It returns false only
        /// when WOI is present and true.
        /// </summary>
        private bool WOIValidationForDALDEFEN(FTransDynamicData headerData)
        {
            if (headerData._MyDict.ContainsKey(FCols.WOI.ToString()))
            {
                if (!headerData.GetBooleanTValue(FCols.WOI.ToString()))
                {
                    return true;
                }
                else
                    return false;
            }
            else
                return true;
        }

        #region Deleting Of Barcodes & Their Data from StockLedger
        /// <summary>
        /// Produces at most one delete statement for the rows removed from the body data. Every
        /// other case yields an empty string.
        /// </summary>
        public string DeletedRowsPrepareStockLedgerAndCurrentStockQuery(BFD bfd, long transId)
        {
            var query = new StringBuilder();

            FIDevExpHelper dxH = new FIDevExpHelper();
            List<FTransDynamicData> deletedRowsList = dxH.GetDeletedRowsList(bfd);

            if (deletedRowsList != null && deletedRowsList.Count > 0)
            {
                // Only deleted rows whose trId is 0 are taken, with their RNo as text. For
                // example, deleted rows RNo 3 (trId 0) and RNo 5 (trId 2) give the list "3".
                var rnosList = deletedRowsList.Where(y => y.GetIntTValue(FCols.trId.ToString()).Equals(0)).Select(x => x.GetIntTValue(FCols.RNo.ToString()).ToString()).ToList();
                // When no deleted row qualifies, no statement is emitted at all, so an empty IN
                // list is never built.
                if (rnosList.Count > 0)
                {
                    string rnos = this._pqh.list<string>(rnosList);
                    // Deletes by TransId and the row numbers, so every barcode line of those rows
                    // goes in one statement.
                    query.AppendLine($@"Delete from dbo.{FTables.FStockLedger.ToString()} where TransId = {transId} and RNo IN( {rnos} ) ");
                }
            }
            return query.ToString();
        }

        #endregion

        #region Barcodes Generation
        /// <summary>
        /// Insert path for new rows on the "View" type. A row with a non-zero trId yields an empty
        /// string.
        /// </summary>
        public string GetStockLedgerQueryWithBarcodeGeneration(long transId,
            FTransStockLedgerData slData, int rno, FTransDynamicData rowData, FTransDynamicData headerData)
        {
            var query = new StringBuilder();
            if (rowData.GetIntTValue(FCols.trId.ToString()).Equals(0))
            {
                long id = rowData.GetLongTValue(FCols.ccId.ToString());
                // Serial-number and splittable products have one barcode per unit, so they take
                // the per-barcode method.
                if (id.Equals((long)MstIdsEnum.SerialNoBarcodeProduct) || id.Equals((long)MstIdsEnum.SplitableBarcodeProduct))
                {
                    query.AppendLine(this.SerialNoBarcodeQueryPreparation(transId, rno, slData, rowData, headerData));
                }

                else
                {
                    // For any other product one ledger line is written. The row number fills both
                    // the row and the barcode-ref slot, and the CRNo slot is 0, as in every
                    // non-sale call.
                    long barcodeId = this._fqh.GetBarcodeId(slData, headerData, rowData);
                    long binId = this._fqh.GetBinId(slData, headerData, rowData);
                    Decimal iQty = this._fqh.GetInputQty(slData, headerData, rowData);
                    Decimal oQty = this._fqh.GetOutputQty(slData, headerData, rowData);
                    int tabType = this._fqh.GetStockLedgerTabId(slData);
                    Decimal rate = this._fqh.GetRate(slData, headerData, rowData);
                    query.AppendLine(this._fqh.PrepareStockLedgerQuery(transId, rno, rno, 0, barcodeId, iQty, oQty, tabType, binId, rate));
                }
            }
            return query.ToString();
        }

        /// <summary>
        /// Writes one ledger line for each barcode on the row that has Id 0, and a master insert
        /// first for names not yet known. It does nothing unless the row Qty is above 0 and the
        /// barcode list is non-empty.
        /// </summary>
        private string SerialNoBarcodeQueryPreparation(long transId, int rno, FTransStockLedgerData slData, FTransDynamicData rowData, FTransDynamicData headerData)
        {
            var query = new StringBuilder();
            FIDevExpHelper dxH = new FIDevExpHelper();
            List<CommonMstData> barcodesList = dxH.GetBarcodeList(rowData);

            if (barcodesList != null && barcodesList.Count > 0)
            {
                if (rowData.GetDecimalTValue(FCols.Qty.ToString()) > 0)
                {
                    long barcodeId = this._fqh.GetBarcodeId(slData, headerData, rowData);
                    Decimal iQty = this._fqh.GetInputQty(slData, headerData, rowData);
                    Decimal oQty = this._fqh.GetOutputQty(slData, headerData, rowData);
                    long binId = this._fqh.GetBinId(slData, headerData, rowData);
                    int tabType = this._fqh.GetStockLedgerTabId(slData);
                    Decimal rate = this._fqh.GetRate(slData, headerData, rowData);

                    // Each barcode stands for a single unit. An input qty of 5 becomes 1 per line,
                    // so five barcodes give five lines of 1; zero and negative values stay as they
                    // are.
                    if (iQty > 0)
                        iQty = 1;
                    if (oQty > 0)
                        oQty = 1;

                    for (int i = 0; i < barcodesList.Count(); i++)
                    {
                        // Entries with a non-zero Id are skipped on this path; only entries with
                        // Id 0 are written.
                        if (barcodesList[i].Id == 0)
                        {
                            // The ref number is the 1-based list position and counts the skipped
                            // entries too, so the third entry gets 3 even when the first two were
                            // skipped.
                            int barcodeRefRNo = i + 1;

                            // Looks the barcode up by name. A result of 0 means it is unknown and
                            // must be created; any other value is the existing master id and is
                            // reused.
                            int barcodeMstId = this._fqh.BarcodeExists(barcodesList[i].Name);
                            if (barcodeMstId == 0)
                            {
                                long id = 0;
                                // The counter is bumped before the id is composed, so the first
                                // new barcode gets the max read from the database plus 1.
                                this.barcodeMstId = this.barcodeMstId + 1;
                                Int64.TryParse(this.barcodeMstIdCombin + this.barcodeMstId.ToString(), out id);

                                // The master insert is appended before the ledger line that uses
                                // its id, so that id already exists when the ledger line runs.
                                query.AppendLine(this._fqh.InsertLandevelBarcodeMst(id, barcodesList[i].Name, barcodeId));

                                query.AppendLine(this._fqh.PrepareStockLedgerQuery(transId, rno, barcodeRefRNo, 0, id, iQty, oQty, tabType, binId, rate));
                            }
                            else
                            {
                                query.AppendLine(this._fqh.PrepareStockLedgerQuery(transId, rno, barcodeRefRNo, 0, barcodeMstId, iQty, oQty, tabType, binId, rate));
                            }
                        }
                    }
                }
            }
            return query.ToString();
        }
        #endregion

        #region (For Generation of Barcodes in Transaction Updation)
        /// <summary>
        /// Update path for saved rows on the "View" type. As on the insert path, only rows with
        /// trId 0 produce SQL.
        /// </summary>
        public string GetStockLedgerQueryWithBarcodeGenerationInTransactionUpdation(long transId, FTransStockLedgerData slData,
            int rno, FTransDynamicData rowData, FTransDynamicData headerData, BFD bfd)
        {
            var query = new StringBuilder();
            if (rowData.GetIntTValue(FCols.trId.ToString()).Equals(0))
            {
                long id = rowData.GetLongTValue(FCols.ccId.ToString());
                if (id.Equals((long)MstIdsEnum.SerialNoBarcodeProduct) || id.Equals((long)MstIdsEnum.SplitableBarcodeProduct)) /// Check whether serial based product or not
                {
                    query.AppendLine(this.SerialNoBarcodeQueryPreparationInTransUpdation(transId, rno, slData, rowData, headerData, bfd));
                }
                /// Barcode based
                else
                {
                    long binId = this._fqh.GetBinId(slData, headerData, rowData);
                    // An old bin of 0 means no earlier value was found. Falling back to the
                    // current bin lets the update match the existing row as if the bin were
                    // unchanged.
                    long oldBinData = this._fqh.GetOldBinValue(slData, headerData, rowData);
                    if (oldBinData == 0)
                        oldBinData = binId;

                    long barcodeId = this._fqh.GetBarcodeId(slData, headerData, rowData);
                    Decimal iQty = this._fqh.GetInputQty(slData, headerData, rowData);
                    Decimal oQty = this._fqh.GetOutputQty(slData, headerData, rowData);
                    int tabType = this._fqh.GetStockLedgerTabId(slData);
                    Decimal rate = this._fqh.GetRate(slData, headerData, rowData);
                    // The update query gets both the new and the old bin, so a row can move
                    // between bins.
                    query.AppendLine(this._fqh.PrepareStockLedgerUpdateQuery(transId, rno, rno, 0, barcodeId, iQty, oQty, tabType, binId, oldBinData, rate));
                }
            }
            return query.ToString();
        }
        #region (For Getting Old Input Qty & Output Qty)
        /// <summary>
        /// Reads the InputQty field from the header when InputQtyTabName is empty or starts with
        /// "H", and from the row otherwise. It returns 0 when InputQty is empty, the value is
        /// missing or the text does not parse.
        /// </summary>
        internal decimal GetOldValueInputQty(FTransStockLedgerData slData, FTransDynamicData headerData, FTransDynamicData rowData)
        {
            decimal inputQty = new decimal();
            if (!string.IsNullOrEmpty(slData.InputQty))
            {
                if (!string.IsNullOrEmpty(slData.InputQtyTabName))
                {
                    if (slData.InputQtyTabName.StartsWith("H"))
                    {
                        var inputQtyData = headerData.GetValue(slData.InputQty);
                        if (inputQtyData != null && inputQtyData.TEditValue != null)
                        {
                            // TryParse writes 0 to the out value on failure, so a value that does
                            // not parse reads as zero quantity.
                            decimal.TryParse(inputQtyData.TEditValue.ToString(), out inputQty);
                        }
                    }
                    else
                    {
                        var inputQtyData = rowData.GetValue(slData.InputQty);
                        if (inputQtyData != null && inputQtyData.TEditValue != null)
                        {
                            decimal.TryParse(inputQtyData.TEditValue.ToString(), out inputQty);
                        }
                    }
                }
                else
                {
                    var inputQtyData = headerData.GetValue(slData.InputQty);
                    if (inputQtyData != null && inputQtyData.TEditValue != null)
                    {
                        decimal.TryParse(inputQtyData.TEditValue.ToString(), out inputQty);
                    }
                }
            }
            return inputQty;
        }

        /// <summary>
        /// Mirror of GetOldValueInputQty for the OutputQty field, with the same header/row choice
        /// and the same zero fallback.
        /// </summary>
        internal decimal GetOldValueOutputQty(FTransStockLedgerData slData, FTransDynamicData headerData, FTransDynamicData rowData)
        {
            decimal outputQty = new decimal();

            if (!string.IsNullOrEmpty(slData.OutputQty))
            {
                if (!string.IsNullOrEmpty(slData.OutputQtyTabName))
                {
                    if (slData.OutputQtyTabName.StartsWith("H"))
                    {
                        var outputQtyData = headerData.GetValue(slData.OutputQty);
                        if (outputQtyData != null && outputQtyData.TEditValue != null)
                        {
                            Decimal.TryParse(outputQtyData.TEditValue.ToString(), out outputQty);
                        }
                    }
                    else
                    {
                        var outputQtyData = rowData.GetValue(slData.OutputQty);
                        if (outputQtyData != null && outputQtyData.TEditValue != null)
                        {
                            Decimal.TryParse(outputQtyData.TEditValue.ToString(), out outputQty);
                        }
                    }
                }
                else
                {
                    var outputQtyData = headerData.GetValue(slData.OutputQty);
                    if (outputQtyData != null && outputQtyData.TEditValue != null)
                    {
                        Decimal.TryParse(outputQtyData.TEditValue.ToString(), out outputQty);
                    }
                }
            }
            return outputQty;
        }
        #endregion

        /// <summary>
        /// Serial-number update path. It gets the barcode list through _fqh rather than from the
        /// row, inserts or updates a ledger line for each barcode, and then deletes the lines of
        /// barcodes no longer on the row. Nothing is produced unless Qty is above 0.
        /// </summary>
        private string SerialNoBarcodeQueryPreparationInTransUpdation(long transId, int rno, FTransStockLedgerData slData, FTransDynamicData rowData, FTransDynamicData headerData, BFD bfd)
        {
            var query = new StringBuilder();
            if (rowData.GetDecimalTValue(FCols.Qty.ToString()) > 0)
            {
                long barcodeId = this._fqh.GetBarcodeId(slData, headerData, rowData);
                Decimal iQty = this._fqh.GetInputQty(slData, headerData, rowData);
                Decimal oQty = this._fqh.GetOutputQty(slData, headerData, rowData);
                long binId = this._fqh.GetBinId(slData, headerData, rowData);
                Decimal rate = this._fqh.GetRate(slData, headerData, rowData);
                long oldBinData = this._fqh.GetOldBinValue(slData, headerData, rowData);

                if (oldBinData == 0)
                    oldBinData = binId;

                int tabType = this._fqh.GetStockLedgerTabId(slData);
                if (iQty > 0)
                    iQty = 1;
                if (oQty > 0)
                    oQty = 1;

                var barcodeList = this._fqh.GetBarcodeList(slData, headerData, rowData);
                if (barcodeList != null && barcodeList.Count > 0)
                {
                    // A running ref number, fed back into GetMaxBarcodeRefRNo, so consecutive new
                    // barcodes get increasing numbers that do not collide.
                    int currBarcodeRefRNo = 0;

                    for (int i = 0; i < barcodeList.Count(); i++)
                    {
                        if (barcodeList[i].Id == 0)
                        {
                            // For example, with old GroupIds up to 3 and list GroupIds up to 5,
                            // the first new barcode gets 6 and the next gets 7.
                            currBarcodeRefRNo = this.GetMaxBarcodeRefRNo(bfd, barcodeList, currBarcodeRefRNo, rowData);

                            int barcodeMstId = this._fqh.BarcodeExists(barcodeList[i].Name);
                            if (barcodeMstId == 0)
                            {
                                // As on the insert path, the new master id is the prefix text
                                // followed by the incremented counter.
                                long id = 0;
                                this.barcodeMstId = this.barcodeMstId + 1;
                                Int64.TryParse(this.barcodeMstIdCombin + this.barcodeMstId.ToString(), out id);
                                query.AppendLine(this._fqh.InsertLandevelBarcodeMst(id, barcodeList[i].Name, barcodeId));

                                query.AppendLine(this._fqh.PrepareStockLedgerQuery(transId, rno, currBarcodeRefRNo, 0, id, iQty, oQty, tabType, binId, rate));
                            }
                            else
                            {
                                query.AppendLine(this._fqh.PrepareStockLedgerQuery(transId, rno, currBarcodeRefRNo, 0, barcodeMstId, iQty, oQty, tabType, binId, rate));
                            }
                        }
                        /// Already existing rows
                        else
                        {
                            // Barcodes that already exist keep their stored GroupId as ref number
                            // and get an update, not a new line.
                            int barcodeRefRNo = barcodeList[i].GroupId;
                            query.AppendLine(this._fqh.PrepareStockLedgerUpdateQuery(transId, rno, barcodeRefRNo, 0, barcodeList[i].Id, iQty, oQty, tabType, binId, oldBinData, rate));
                        }
                    }
                }
                // The delete step is appended whenever Qty is above 0, even if the barcode list
                // came back empty.
                query.AppendLine(this.DeletedBarcodesDataDeleteFromStockLedger(bfd, rno, transId, slData, rowData, headerData));
            }
            return query.ToString();
        }

        /// <summary>
        ///  Deleting barcode from stock ledger in transaction updation
        /// </summary>
        private string DeletedBarcodesDataDeleteFromStockLedger(BFD bfd, int rno, long transId, FTransStockLedgerData slData, FTransDynamicData rowData, FTransDynamicData headerData)
        {
            // Builds one delete for each barcode loaded for edit whose Id no longer appears on the
            // row. For example, old Ids {10, 11} and current Ids {10} give a delete for 11 only.
            var query = new StringBuilder();

            FIDevExpHelper dxH = new FIDevExpHelper();
            var barcodeList = dxH.GetBarcodeList(rowData);
            // If the current barcode list is null, no delete is produced.
            if (barcodeList != null)
            {
                FIDevExpHelper fideveXpressHelper = new FIDevExpHelper();
                var oldBarcodesList = fideveXpressHelper.GetEditBarcodeValuesList(rowData);
                for (int i = 0; i < oldBarcodesList.Count; i++)
                {
                    var cBarcodeList = barcodeList.Where(x => x.Id.Equals(oldBarcodesList[i].Id)).ToList();
                    if (cBarcodeList != null && cBarcodeList.Count == 0)
                    {
                        // The old barcode's GroupId is matched as PRNo, which removes only the
                        // line written for that barcode within this row.
                        query.AppendLine($@" delete from dbo.{FTables.FStockLedger.ToString()}  where BarcodeId = {oldBarcodesList[i].Id} and RNo = {rno} and TransId = {transId} and PRNo = {oldBarcodesList[i].GroupId}");
                    }
                }
            }
            return query.ToString();
        }

        #region Functionality methods
        /// <summary>
        /// Returns the next barcode ref number. Once the running number passes the largest old
        /// GroupId, it returns the running number plus 1; otherwise it returns the larger of the
        /// old and list maxima plus 1. With no old barcodes and all list GroupIds at 0, the first
        /// call returns 1.
        /// </summary>
        private int GetMaxBarcodeRefRNo(BFD bfd, List<CommonMstData> barcodeMstList, int updatedRNo, FTransDynamicData rowData)
        {
            int newBarcodeRefRNo = 0;
            // Max throws on an empty sequence. Both callers call this only while looping over a
            // non-empty list.
            int barcodeMstRefRNo = barcodeMstList.Select(x => x.GroupId).Max();

            FIDevExpHelper fideveXpressHelper = new FIDevExpHelper();
            var oldBarcodesList = fideveXpressHelper.GetEditBarcodeValuesList(rowData);

            // Without old barcodes, the old maximum stays 0.
            if (oldBarcodesList != null && oldBarcodesList.Select(x => x.Id).Count() > 0)
            {
                newBarcodeRefRNo = oldBarcodesList.Select(x => x.GroupId).Max();
            }

            // The running number only wins after the first new barcode, so each later barcode gets
            // the previous one plus 1.
            if (updatedRNo > newBarcodeRefRNo)
            {
                return updatedRNo = updatedRNo + 1;
            }
            else
            {
                if (newBarcodeRefRNo < barcodeMstRefRNo)
                {
                    return barcodeMstRefRNo = barcodeMstRefRNo + 1;
                }

                else
                {
                    return newBarcodeRefRNo = newBarcodeRefRNo + 1;
                }
            }
        }
        #endregion
        #endregion

        #region Barcode Based Sale
        /// <summary>
        /// Insert path for new rows on the "Oth" type. The barcode list is read before the trId
        /// check, and only rows with trId 0 produce SQL.
        /// </summary>
        private string GetStockLedgerQueryWithBarcodeForSale(long transId,
            FTransStockLedgerData slData, int rno, FTransDynamicData rowData, FTransDynamicData headerData, FTransFeaturesData configData)
        {
            var query = new StringBuilder();
            var barcodeList = this._fqh.GetBarcodeList(slData, headerData, rowData);

            if (rowData.GetIntTValue(FCols.trId.ToString()).Equals(0))
            {
                ///Serial No Based
                long id = rowData.GetLongTValue(FCols.ccId.ToString());
                if (id.Equals((long)MstIdsEnum.SerialNoBarcodeProduct) || id.Equals((long)MstIdsEnum.SplitableBarcodeProduct)) /// Check whether serial based product or not
                {

                    query.AppendLine(this.SerialNoBarcodeQueryPreparationForSale(transId, rno, slData, barcodeList, rowData, headerData, configData));
                }

                ///Barcode Based
                else
                {
                    long barcodeId = this._fqh.GetBarcodeId(slData, headerData, rowData);
                    long binId = this._fqh.GetBinId(slData, headerData, rowData);
                    Decimal iQty = this._fqh.GetInputQty(slData, headerData, rowData);
                    Decimal oQty = this._fqh.GetOutputQty(slData, headerData, rowData);
                    int tabType = this._fqh.GetStockLedgerTabId(slData);
                    Decimal rate = this._fqh.GetRate(slData, headerData, rowData);

                    // Product without serial barcodes: one ledger line, with the row number as ref
                    // and CRNo 0.
                    query.AppendLine(this._fqh.PrepareStockLedgerQuery(transId, rno, rno, 0, barcodeId, iQty, oQty, tabType, binId, rate));
                }
            }
            return query.ToString();
        }

        /// <summary>
        /// Writes a ledger line for every barcode in the given list, using each barcode's own Id.
        /// No master is inserted and entries are not filtered by Id. Append is used, so this row's
        /// fragments are joined with no line break between them.
        /// </summary>
        private string SerialNoBarcodeQueryPreparationForSale(long transId, int rno, FTransStockLedgerData slData, List<CommonMstData> barcodeList, FTransDynamicData rowData, FTransDynamicData headerData, FTransFeaturesData configData)
        {
            var query = new StringBuilder();

            long barcodeId = this._fqh.GetBarcodeId(slData, headerData, rowData);
            long binId = this._fqh.GetBinId(slData, headerData, rowData);
            Decimal iQty = this._fqh.GetInputQty(slData, headerData, rowData);
            Decimal oQty = this._fqh.GetOutputQty(slData, headerData, rowData);
            int tabType = this._fqh.GetStockLedgerTabId(slData);
            Decimal rate = this._fqh.GetRate(slData, headerData, rowData);

            if (barcodeList != null && barcodeList.Count > 0)
            {
                if (iQty > 0)
                    iQty = 1;
                if (oQty > 0)
                    oQty = 1;

                for (int i = 0; i < barcodeList.Count(); i++)
                {
                    // The ref number is the 1-based position in the barcode list.
                    int barcodeRefRNo = i + 1;

                    // The value from GetBarcodeId is passed as the product id to match against the
                    // body rows.
                    int CRNo = this.GetCRNo(configData, barcodeList[i].Name, barcodeId);

                    query.Append(this._fqh.PrepareStockLedgerQuery(transId, rno, barcodeRefRNo, CRNo, barcodeList[i].Id, iQty, oQty, tabType, binId, rate));
                }
            }
            return query.ToString();
        }

        /// <summary>
        /// Rebuilds the BodyData BFD from configData and scans its rows in order. It returns the
        /// row number (RNo, or Z_RNo for a new row) of the first row whose ProductId id equals
        /// productId and whose comma-split Title2 contains barcodeName exactly; with no match it
        /// returns 0.
        /// </summary>
        private int GetCRNo(FTransFeaturesData configData, string barcodeName, long productId)
        {
            int CRNo = 0;
            LandevelDesignerHelper fdh = new LandevelDesignerHelper();
            var dxBfd = fdh.GetBFD(FTabs.BodyData.ToString(), configData);

            var dt = new FIDevExpHelper();
            var bodyList = dt.GetBodyDataSource(dxBfd).ToList();

            if (bodyList != null && bodyList.Count() > 0)
            {
                for (int i = 0; i < bodyList.Count; i++)
                {
                    FTransDynamicData bodyrowData = bodyList[i];

                    if (bodyrowData != null)
                    {
                        /// For new rows
                        int rno = bodyrowData.GetIntTValue(FCols.RNo.ToString());
                        if (rno == 0)
                        {
                            rno = bodyrowData.GetIntTValue(FCols.Z_RNo.ToString());
                        }

                        if (bodyList[i].GetCMDTValue(FCols.ProductId.ToString()).Id.Equals(productId))
                        {
                            // Split does not trim, so with Title2 "A1,A2" the name "A2" matches
                            // but the entry " A2" after "A1, " would not.
                            var mapedcmbarcode = bodyList[i].GetStringTValue(FCols.Title2.ToString()).Split(',');
                            if (mapedcmbarcode.Count() > 0 && mapedcmbarcode.Contains(barcodeName))
                                return rno;
                        }
                    }
                }
            }
            return CRNo;
        }

        #region In Transaction Updation
        /// <summary>
        /// Update path for saved rows on the "Oth" type. Only rows with trId 0 produce SQL.
        /// </summary>
        private string GetStockLedgerQueryWithBarcodeForSaleInTransUpdation(long transId,
            FTransStockLedgerData slData, int rno, FTransDynamicData rowData, FTransDynamicData headerData, BFD bfd, FTransFeaturesData configData)
        {
            var query = new StringBuilder();
            if (rowData.GetIntTValue(FCols.trId.ToString()).Equals(0))
            {
                /// If serial based product
                long id = rowData.GetLongTValue(FCols.ccId.ToString());
                if (id.Equals((long)MstIdsEnum.SerialNoBarcodeProduct)
                    || id.Equals((long)MstIdsEnum.SplitableBarcodeProduct)) /// Check whether serial based product or not
                {
                    query.AppendLine(this.SerialNoBarcodeQueryPreparationForSaleInUpdation(transId, rno, slData, rowData, headerData, bfd, configData));
                }
                ///If barcode based product
                else
                {
                    long binId = this._fqh.GetBinId(slData, headerData, rowData);
                    long oldBinData = this._fqh.GetOldBinValue(slData, headerData, rowData);

                    // An old bin of 0 falls back to the current bin, as on the "View" update path.
                    if (oldBinData == 0)
                        oldBinData = binId;
                    long barcodeId = this._fqh.GetBarcodeId(slData, headerData, rowData);
                    Decimal iQty = this._fqh.GetInputQty(slData, headerData, rowData);
                    Decimal oQty = this._fqh.GetOutputQty(slData, headerData, rowData);
                    int tabType = this._fqh.GetStockLedgerTabId(slData);
                    Decimal rate = this._fqh.GetRate(slData, headerData, rowData);

                    query.AppendLine(this._fqh.PrepareStockLedgerUpdateQuery(transId, rno, rno, 0, barcodeId, iQty, oQty, tabType, binId, oldBinData, rate));
                }
            }
            return query.ToString();
        }

        /// <summary>
        /// Adds ledger lines only for barcodes that are on the row now but were not in the list
        /// loaded for edit, and then deletes the lines of barcodes that were removed. Barcodes
        /// present in both lists are left as they are.
        /// </summary>
        private string SerialNoBarcodeQueryPreparationForSaleInUpdation(long transId, int rno, FTransStockLedgerData slData, FTransDynamicData rowData, FTransDynamicData headerData, BFD bfd, FTransFeaturesData configData)
        {
            var query = new StringBuilder();

            long barcodeId = this._fqh.GetBarcodeId(slData, headerData, rowData);
            long binId = this._fqh.GetBinId(slData, headerData, rowData);
            Decimal iQty = this._fqh.GetInputQty(slData, headerData, rowData);
            Decimal oQty = this._fqh.GetOutputQty(slData, headerData, rowData);
            int tabType = this._fqh.GetStockLedgerTabId(slData);
            Decimal rate = this._fqh.GetRate(slData, headerData, rowData);

            if (iQty > 0)
                iQty = 1;
            if (oQty > 0)
                oQty = 1;

            ///Get values from BarcodeMst
            FIDevExpHelper dxH = new FIDevExpHelper();
            // The list is read from the row, while the "View" update path asks _fqh for it.
            var barcodesList = dxH.GetBarcodeList(rowData);
            if (barcodesList != null)
            {
                int currBarcodeRefRNo = 0;
                int CRNo = 0;
                FIDevExpHelper fideveXpressHelper = new FIDevExpHelper();
                var oldBarcodesList = fideveXpressHelper.GetEditBarcodeValuesList(rowData);

                for (int i = 0; i < barcodesList.Count(); i++)
                {
                    ///if old list contains newly added id
                    var cBarcodeList = oldBarcodesList.Where(x => x.Id.Equals(barcodesList[i].Id)).ToList();
                    // An empty match means the barcode is new to this row, so it gets a fresh ref
                    // number and a CRNo before its line is written.
                    if (cBarcodeList != null && cBarcodeList.Count == 0)
                    {
                        currBarcodeRefRNo = this.GetMaxBarcodeRefRNo(bfd, barcodesList, currBarcodeRefRNo, rowData);
                        CRNo = this.GetCRNo(configData, barcodesList[i].Name, barcodeId);
                        query.Append(this._fqh.PrepareStockLedgerQuery(transId, rno, currBarcodeRefRNo, CRNo, barcodesList[i].Id, iQty, oQty, tabType, binId, rate));
                    }
                }
            }

            // The removal step is appended even when the current barcode list is null; in that
            // case it contributes an empty string.
            query.AppendLine(this.UpdateCurrentStockFromDeletedBarcodes(bfd, rno, transId, slData, rowData, headerData));
            return query.ToString();
        }

        /// <summary>
        ///  Deleting removed barcodes from stock ledger in transaction updation
        /// </summary>
        private string UpdateCurrentStockFromDeletedBarcodes(BFD bfd, int rno, long transId, FTransStockLedgerData slData, FTransDynamicData rowData, FTransDynamicData headerData)
        {
            // Produces the same deletes as DeletedBarcodesDataDeleteFromStockLedger. Each old
            // barcode whose Id is no longer on the row is removed by BarcodeId, RNo, TransId and
            // its GroupId as PRNo.
            var query = new StringBuilder();

            FIDevExpHelper dxH = new FIDevExpHelper();
            List<CommonMstData> barcodeList = dxH.GetBarcodeList(rowData);
            if (barcodeList != null)
            {
                FIDevExpHelper fideveXpressHelper = new FIDevExpHelper();
                List<CommonMstData> oldBarcodesList = fideveXpressHelper.GetEditBarcodeValuesList(rowData);
                // Walks the old list, so barcodes that were only just added are never deleted
                // here.
                for (int i = 0; i < oldBarcodesList.Count; i++)
                {
                    var cBarcodeList = barcodeList.Where(x => x.Id.Equals(oldBarcodesList[i].Id)).ToList();
                    if (cBarcodeList != null && cBarcodeList.Count == 0)
                    {
                        query.AppendLine($@" delete from dbo.{FTables.FStockLedger.ToString()}  where BarcodeId = {oldBarcodesList[i].Id} and RNo = {rno} and TransId = {transId} and PRNo = {oldBarcodesList[i].GroupId}");
                    }
                }
            }
            return query.ToString();
        }
        #endregion
        #endregion

        #endregion
    }
}
