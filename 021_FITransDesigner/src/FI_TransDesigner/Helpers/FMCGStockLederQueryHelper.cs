/*
 * Turns the body rows of a transaction grid into SQL insert text for the FMCG stock ledger table
 * and, when asked, the stock valuation table. FMCGStockQueryPreparation walks the rows returned by
 * FIDevExpHelper and keeps those that pass its filters. For each kept row,
 * PrepareFMCGStockLedgerQueryInsertionProcess gathers quantities, rates and costs through the Get
 * methods and _fqh. It then flips signs by menu direction and hands a column-to-value dictionary
 * to _pqh.PrepareInsertQuery. Each Get method reads a field named in slData, from the header when
 * the matching tab name starts with "H" or is empty, and from the row otherwise.
 */
using CalroVio.Enums;
using TellaDex.Helpers;
using FI_SessionLib.Constants;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;


namespace FI_TransDesigner.Helpers
{
    public struct FMCGStockLederQueryHelper
    {
        /// <summary>
        /// Supplies the barcode id, bin id, tab id, case rate and case cost for a row, plus the
        /// condition check that decides whether a row is posted at all.
        /// </summary>
        private LandevelQueryHelper _fqh;
        /// <summary>
        /// Turns a table name and a column-to-value dictionary into the insert statement text
        /// returned by the two Prepare query methods.
        /// </summary>
        private PrepareQueryHelper _pqh;
        /// <summary>
        /// Returns every qualifying row's statements joined into one string; when no row qualifies
        /// the result is an empty string.
        /// </summary>
        public string FMCGStockQueryPreparation(FTransStockLedgerData slData, long transId, BFD bfd, FTransDynamicData headerData, LandevelMenuItemData fmData)
        {
            StringBuilder sb = new StringBuilder();
            List<FTransDynamicData> dataSource;
            FIDevExpHelper helper = new FIDevExpHelper();
            // The rows come from the grid bound to bfd, so the statements reflect what the grid
            // holds at the time of the call.
            dataSource = helper.GetBodyDataSource(bfd).ToList();
            if (dataSource != null && dataSource.Count > 0)
            {
                for (int k = 0; k < dataSource.Count; k++)
                {
                    FTransDynamicData rowData = dataSource[k];
                    if (rowData != null)
                    {
                        // RowIsFree picks the value passed on as the row number: 0 sends RowNo,
                        // while any other value is itself passed as rno.
                        int rowIsFree = rowData.GetIntTValue(FCols.RowIsFree.ToString());
                        if (rowIsFree == 0)//!isFree
                        {
                            int rno = rowData.GetIntTValue(FCols.RowNo.ToString());
                            // A row is posted only when its value under slData.Key is nonzero and
                            // the condition check passes; a Key column holding 0 skips the row
                            // entirely.
                            if (rowData.GetDecimalTValue(slData.Key) != 0 && _fqh.ConditionCheckProcess(slData, rowData))
                            {
                                // Rows whose RowPending is nonzero are never posted, whatever
                                // their quantities.
                                if (rowData.GetIntTValue(FCols.RowPending.ToString()) == 0)
                                {
                                    // AppendLine adds a line break after the row's text, which
                                    // itself already ends in one, so rows are separated by blank
                                    // lines.
                                    sb.AppendLine(PrepareFMCGStockLedgerQueryInsertionProcess(slData, headerData, transId, rowData, rno, fmData));
                                }
                            }
                        }
                        else
                        {
                            // Free rows pass the same Key, condition and pending filters as paid
                            // rows; only the number handed on differs. For example, a free row
                            // with RowIsFree 3 is written with Row 3 and PRow 3.
                            if(rowData.GetDecimalTValue(slData.Key) != 0 && _fqh.ConditionCheckProcess(slData, rowData))
                            {
                                if (rowData.GetIntTValue(FCols.RowPending.ToString()) == 0)
                                {
                                    sb.AppendLine(PrepareFMCGStockLedgerQueryInsertionProcess(slData, headerData, transId, rowData, rowIsFree, fmData));
                                }
                            }
                        }
                        
                    }
                }
            }
            return sb.ToString();
        }
        public string PrepareFMCGStockLedgerQueryInsertionProcess
        (
            FTransStockLedgerData slData,
            FTransDynamicData headerData,
            long transId,
            FTransDynamicData rowData,
            int rno,
            LandevelMenuItemData fmData
        )
        {
            // The direction checks below use BaseMenuItemId whenever it is positive. For example,
            // MenuItemId 57 with BaseMenuItemId 12 is tested as 12, while BaseMenuItemId 0 keeps
            // 57.
            int menuItemId = fmData.MenuItemId;

            if (fmData.BaseMenuItemId > 0)
            {
                menuItemId = fmData.BaseMenuItemId;
            }
            StringBuilder query = new StringBuilder();

            // Each value is read once here and then reused by both the ledger insert and the
            // valuation insert, so the two tables get the same numbers for the row.
            long barcodeId = _fqh.GetBarcodeId(slData, headerData, rowData);
            long binId = _fqh.GetBinId(slData, headerData, rowData);
            // The free quantities are read from the same header or row source as their paid
            // counterparts, because each free getter follows the same tab name as its paid
            // counterpart.
            int inputCaseQty = GetInputQty(slData, headerData, rowData);
            int inputCaseFreeQty = GetInputFreeQty(slData, headerData, rowData);
            int inputPieceQty = GetInputPieceQty(slData, headerData, rowData);
            int inputPieceFreeQty = GetInputPieceFreeQty(slData, headerData, rowData);
            int outputCaseQty = GetOutputQty(slData, headerData, rowData);
            int outputCaseFreeQty = GetOutputFreeQty(slData, headerData, rowData);
            int outputPieceQty = GetOutputPieceQty(slData, headerData, rowData);
            int outputPieceFreeQty = GetOutputPieceFreeQty(slData, headerData, rowData);

            // Rates and costs are decimals while quantities are ints, so the quantity getters take
            // whatever GetIntTValue yields for the named field.
            int tabId = _fqh.GetStockLedgerTabId(slData);
            decimal caseRate = _fqh.GetRate(slData, headerData, rowData);
            decimal pieceRate = GetPieceRate(slData, headerData, rowData);
            decimal caseCost = _fqh.GetCost(slData, headerData, rowData);
            decimal pieceCost = GetPieceCost(slData, headerData, rowData);

            // A menu is either inward, outward or neither; for menus that are neither, all eight
            // quantities pass through with their read signs.
            var checkInwardMenus = (int)MenuItemId.Inward == menuItemId || (int)MenuItemId.InwardOrder == menuItemId ? true : false;
            var checkOutwardMenus = (int)MenuItemId.Outward == menuItemId || (int)MenuItemId.OutwardOrder == menuItemId ? true : false;

            // Outward menus make positive input quantities negative. For example, inputCaseQty 5
            // becomes -5, while -2 or 0 is left as is, so the input side is never positive here.
            if (checkOutwardMenus == true)
            {
                if (inputCaseQty > 0)
                {
                    inputCaseQty = -inputCaseQty;
                }
                if (inputCaseFreeQty > 0)
                {
                    inputCaseFreeQty = -inputCaseFreeQty;
                }
                if (inputPieceQty > 0)
                {
                    inputPieceQty = -inputPieceQty;
                }
                if (inputPieceFreeQty > 0)
                {
                    inputPieceFreeQty = -inputPieceFreeQty;
                }
            }
            // Inward menus do the mirror step and turn positive output quantities negative,
            // leaving zero and already negative values unchanged.
            if (checkInwardMenus == true)
            {
                if (outputCaseQty > 0)
                {
                    outputCaseQty = -outputCaseQty;
                }
                if (outputCaseFreeQty > 0)
                {
                    outputCaseFreeQty = -outputCaseFreeQty;
                }
                if (outputPieceQty > 0)
                {
                    outputPieceQty = -outputPieceQty;
                }
                if (outputPieceFreeQty > 0)
                {
                    outputPieceFreeQty = -outputPieceFreeQty;
                }
            }

            // batchid equals rno and is passed in the prNo slot, so PRow repeats Row. The barcode
            // id is passed in the batchId slot, so the BatchId column holds the barcode id.
            int batchid = rno;
            query.AppendLine(PrepareFMCGStockLedgerQuery(transId, rno, batchid, barcodeId, inputCaseQty, inputPieceQty, outputCaseQty, outputPieceQty, tabId, binId, inputCaseFreeQty, inputPieceFreeQty, outputCaseFreeQty, outputPieceFreeQty, caseRate,pieceRate));
            // The valuation insert is added only when the ledger data asks for it; otherwise the
            // row yields the ledger statement alone.
            if (slData.RequiredStockValuationPostings)
            {
                // The argument order here differs from the ledger call: rates and costs come
                // before the free quantities, matching this method's own parameter list.
                query.AppendLine(PrepareStockValuationQuery(transId, rno, rno, barcodeId, inputCaseQty, inputPieceQty, outputCaseQty, outputPieceQty, tabId, binId, caseRate, pieceRate, caseCost, pieceCost, inputCaseFreeQty, inputPieceFreeQty, outputCaseFreeQty, outputPieceFreeQty));
            }

            return query.ToString();
        }

        /// <summary>
        /// Builds the FI_Trans_FMCG_StockValuation insert; unlike the ledger insert it also carries
        /// case and piece cost. The free-quantity column names are literal strings, not enum names,
        /// so renaming them in the table needs an edit here.
        /// </summary>
        internal string PrepareStockValuationQuery(long transId, int rno, int prNo, long batchId, int inputCaseQty, int inputPieceQty,
           int outputCaseQty, int outputPieceQty, int tabId, long binId, decimal caseRate, decimal pieceRate, decimal caseCost, decimal pieceCost, int inputCaseFreeQty, int inputPieceFreeQty, int outputCaseFreeQty, int outputPieceFreeQty)
        {
            // Dictionary.Add throws on a repeated key, so every column name added here must be
            // distinct, including the literal ones.
            var data = new Dictionary<string, object>();
            // Row, PRow and BatchId receive the rno, prNo and batchId parameters; callers in this
            // struct pass the row number twice and the barcode id as batchId.
            data.Add(FStockLedgerTableColumns.TransId.ToString(), transId);
            data.Add(FStockLedgerTableColumns.Row.ToString(), rno);
            data.Add(FStockLedgerTableColumns.PRow.ToString(), prNo);
            data.Add(FStockLedgerTableColumns.BatchId.ToString(), batchId);
            data.Add(FStockLedgerTableColumns.InputCaseQty.ToString(), inputCaseQty);
            data.Add(FStockLedgerTableColumns.InputPieceQty.ToString(), inputPieceQty);
            data.Add(FStockLedgerTableColumns.OutputCaseQty.ToString(), outputCaseQty);
            data.Add(FStockLedgerTableColumns.OutputPieceQty.ToString(), outputPieceQty);
            data.Add("InputCaseFreeQty", inputCaseFreeQty);
            data.Add("InputPieceFreeQty", inputPieceFreeQty);
            data.Add("OutputCaseFreeQty", outputCaseFreeQty);
            data.Add("OutputPieceFreeQty", outputPieceFreeQty);
            data.Add(FStockLedgerTableColumns.CaseRate.ToString(), caseRate);
            data.Add(FStockLedgerTableColumns.PieceRate.ToString(), pieceRate);
            data.Add(FStockLedgerTableColumns.CaseCost.ToString(), caseCost);
            data.Add(FStockLedgerTableColumns.PieceCost.ToString(), pieceCost);
            data.Add(FStockLedgerTableColumns.TabId.ToString(), tabId);
            data.Add(FStockLedgerTableColumns.BinId.ToString(), binId);
            return _pqh.PrepareInsertQuery(FTables.FI_Trans_FMCG_StockValuation.ToString(), data);
        }

        /// <summary>
        /// Builds the FI_Trans_FMCG_StockLedger insert; CaseRate and PieceRate are written by
        /// literal column name.
        /// </summary>
        internal string PrepareFMCGStockLedgerQuery(long transId, int rno, int prNo, long batchId, int inputCaseQty, int inputPieceQty,
           int outputCaseQty, int outputPieceQty, int tabId, long binId, int inputCaseFreeQty, int inputPieceFreeQty, int outputCaseFreeQty, int outputPieceFreeQty, decimal caseRate,decimal pieceRate)
        {

            // Carries the same columns as the valuation insert except the two cost columns, and
            // uses the same duplicate-key rule for column names.
            var data = new Dictionary<string, object>();
            data.Add(FStockLedgerTableColumns.TransId.ToString(), transId);
            data.Add(FStockLedgerTableColumns.Row.ToString(), rno);
            data.Add(FStockLedgerTableColumns.PRow.ToString(), prNo);
            data.Add(FStockLedgerTableColumns.BatchId.ToString(), batchId);
            data.Add(FStockLedgerTableColumns.InputCaseQty.ToString(), inputCaseQty);
            data.Add(FStockLedgerTableColumns.InputPieceQty.ToString(), inputPieceQty);
            data.Add(FStockLedgerTableColumns.OutputCaseQty.ToString(), outputCaseQty);
            data.Add(FStockLedgerTableColumns.OutputPieceQty.ToString(), outputPieceQty);
            data.Add("InputCaseFreeQty", inputCaseFreeQty);
            data.Add("InputPieceFreeQty", inputPieceFreeQty);
            data.Add("OutputCaseFreeQty", outputCaseFreeQty);
            data.Add("OutputPieceFreeQty", outputPieceFreeQty);
            data.Add("CaseRate", caseRate);
            data.Add("PieceRate", pieceRate);
            data.Add(FStockLedgerTableColumns.TabId.ToString(), tabId);
            data.Add(FStockLedgerTableColumns.BinId.ToString(), binId);
            return _pqh.PrepareInsertQuery(FTables.FI_Trans_FMCG_StockLedger.ToString(), data);
        }

        /// <summary>
        /// Returns 0 when no input field is named. Otherwise it reads the named field from the
        /// header for a tab name starting with "H", for example "HDR", or for an empty tab name,
        /// and from the row for any other name. The StartsWith test is case-sensitive, so a name
        /// starting with "h" reads from the row.
        /// </summary>
        internal int GetInputQty(FTransStockLedgerData slData, FTransDynamicData headerData, FTransDynamicData rowData)
        {
            int qty = 0;
            if (!String.IsNullOrEmpty(slData.InputQty))
            {
                if (!string.IsNullOrEmpty(slData.InputQtyTabName))
                {
                    if (slData.InputQtyTabName.StartsWith("H"))
                    {
                        qty = headerData.GetIntTValue(slData.InputQty);
                    }
                    else
                    {
                        qty = rowData.GetIntTValue(slData.InputQty);
                    }
                }
                else
                {
                    qty = headerData.GetIntTValue(slData.InputQty);
                }
            }
            return qty;
        }

        /// <summary>
        /// Uses the same header-or-row rule as GetInputQty, driven by the output field and its tab
        /// name; an unnamed output field gives 0.
        /// </summary>
        internal int GetOutputQty(FTransStockLedgerData slData, FTransDynamicData headerData, FTransDynamicData rowData)
        {
            int qty = 0;
            if (!String.IsNullOrEmpty(slData.OutputQty))
            {
                if (!string.IsNullOrEmpty(slData.OutputQtyTabName))
                {
                    if (slData.OutputQtyTabName.StartsWith("H"))
                    {
                        qty = headerData.GetIntTValue(slData.OutputQty);
                    }
                    else
                    {
                        qty = rowData.GetIntTValue(slData.OutputQty);
                    }
                }
                else
                {
                    qty = headerData.GetIntTValue(slData.OutputQty);
                }
            }
            return qty;
        }

        /// <summary>
        /// Gated by the input case field and its tab name, but always reads the fixed field
        /// "CaseFreeQty"; so an empty InputQty gives 0 even when CaseFreeQty holds a value.
        /// </summary>
        internal int GetInputFreeQty(FTransStockLedgerData slData, FTransDynamicData headerData, FTransDynamicData rowData)
        {
            int qty = 0;
            if (!string.IsNullOrEmpty(slData.InputQty))
            {
                if (!string.IsNullOrEmpty(slData.InputQtyTabName))
                {
                    if (slData.InputQtyTabName.StartsWith("H"))
                    {
                        qty = headerData.GetIntTValue("CaseFreeQty");
                    }
                    else
                    {
                        qty = rowData.GetIntTValue("CaseFreeQty");
                    }
                }
                else
                {
                    qty = headerData.GetIntTValue("CaseFreeQty");
                }
            }
            return qty;
        }

        /// <summary>
        /// Uses the same rule for the piece quantity, driven by InputPieceQty and
        /// InputPieceQtyTabName.
        /// </summary>
        internal int GetInputPieceQty(FTransStockLedgerData slData, FTransDynamicData headerData, FTransDynamicData rowData)
        {
            int qty = 0;
            if (!string.IsNullOrEmpty(slData.InputPieceQty))
            {
                if (!string.IsNullOrEmpty(slData.InputPieceQtyTabName))
                {
                    if (slData.InputPieceQtyTabName.StartsWith("H"))
                    {
                        qty = headerData.GetIntTValue(slData.InputPieceQty);
                    }
                    else
                    {
                        qty = rowData.GetIntTValue(slData.InputPieceQty);
                    }
                }
                else
                {
                    qty = headerData.GetIntTValue(slData.InputPieceQty);
                }
            }
            return qty;
        }

        /// <summary>
        /// Reads the fixed field "PieceFreeQty" from the source chosen by the input piece settings;
        /// with no input piece field named it returns 0.
        /// </summary>
        internal int GetInputPieceFreeQty(FTransStockLedgerData slData, FTransDynamicData headerData, FTransDynamicData rowData)
        {
            int qty = 0;
            if (!string.IsNullOrEmpty(slData.InputPieceQty))
            {
                if (!string.IsNullOrEmpty(slData.InputPieceQtyTabName))
                {
                    if (slData.InputPieceQtyTabName.StartsWith("H"))
                    {
                        qty = headerData.GetIntTValue("PieceFreeQty");
                    }
                    else
                    {
                        qty = rowData.GetIntTValue("PieceFreeQty");
                    }
                }
                else
                {
                    qty = headerData.GetIntTValue("PieceFreeQty");
                }
            }
            return qty;
        }

        /// <summary>
        /// Follows the header-or-row rule using the output piece field and its tab name, returning
        /// 0 when that field is unnamed.
        /// </summary>
        internal int GetOutputPieceQty(FTransStockLedgerData slData, FTransDynamicData headerData, FTransDynamicData rowData)
        {
            int qty = 0;
            if (!string.IsNullOrEmpty(slData.OutputPieceQty))
            {
                if (!string.IsNullOrEmpty(slData.OutputPieceQtyTabName))
                {
                    if (slData.OutputPieceQtyTabName.StartsWith("H"))
                    {
                        qty = headerData.GetIntTValue(slData.OutputPieceQty);
                    }
                    else
                    {
                        qty = rowData.GetIntTValue(slData.OutputPieceQty);
                    }
                }
                else
                {
                    qty = headerData.GetIntTValue(slData.OutputPieceQty);
                }
            }
            return qty;
        }

        /// <summary>
        /// Reads "CaseFreeQty" from the source chosen by the output case settings. When both input
        /// and output are configured, input and output free quantities read the same field name,
        /// and so they match whenever both settings resolve to the same source.
        /// </summary>
        internal int GetOutputFreeQty(FTransStockLedgerData slData, FTransDynamicData headerData, FTransDynamicData rowData)
        {
            int qty = 0;
            if (!string.IsNullOrEmpty(slData.OutputQty))
            {
                if (!string.IsNullOrEmpty(slData.OutputQtyTabName))
                {
                    if (slData.OutputQtyTabName.StartsWith("H"))
                    {
                        qty = headerData.GetIntTValue("CaseFreeQty");
                    }
                    else
                    {
                        qty = rowData.GetIntTValue("CaseFreeQty");
                    }
                }
                else
                {
                    qty = headerData.GetIntTValue("CaseFreeQty");
                }
            }
            return qty;
        }

        /// <summary>
        /// Reads "PieceFreeQty" from the source chosen by the output piece settings, returning 0
        /// when no output piece field is named.
        /// </summary>
        internal int GetOutputPieceFreeQty(FTransStockLedgerData slData, FTransDynamicData headerData, FTransDynamicData rowData)
        {
            int qty = 0;
            if (!string.IsNullOrEmpty(slData.OutputPieceQty))
            {
                if (!string.IsNullOrEmpty(slData.OutputPieceQtyTabName))
                {
                    if (slData.OutputPieceQtyTabName.StartsWith("H"))
                    {
                        qty = headerData.GetIntTValue("PieceFreeQty");
                    }
                    else
                    {
                        qty = rowData.GetIntTValue("PieceFreeQty");
                    }
                }
                else
                {
                    qty = headerData.GetIntTValue("PieceFreeQty");
                }
            }
            return qty;
        }

        /// <summary>
        /// Unlike the quantity getters, an unnamed PieceRate does not give 0; it falls back to the
        /// header field "PieceRate". A named field follows the usual header-or-row rule.
        /// </summary>
        internal decimal GetPieceRate(FTransStockLedgerData slData, FTransDynamicData headerData, FTransDynamicData rowData)
        {
            decimal price = 0;
            if (!string.IsNullOrEmpty(slData.PieceRate))
            {
                if (!string.IsNullOrEmpty(slData.PieceRateTabName))
                {
                    if (slData.PieceRateTabName.StartsWith("H"))
                    {
                        price = headerData.GetDecimalTValue(slData.PieceRate);
                    }
                    else
                    {
                        price = rowData.GetDecimalTValue(slData.PieceRate);
                    }
                }
                else
                {
                    price = headerData.GetDecimalTValue(slData.PieceRate);
                }
            }
            else
            {
                price = headerData.GetDecimalTValue("PieceRate");
            }

            return price;
        }

        /// <summary>
        /// Uses the same fallback as GetPieceRate: with no PieceCost field named, the header field
        /// "PieceCost" is read; otherwise the tab name picks the header or the row.
        /// </summary>
        internal decimal GetPieceCost(FTransStockLedgerData slData, FTransDynamicData headerData, FTransDynamicData rowData)
        {
            decimal cost = 0;
            if (!string.IsNullOrEmpty(slData.PieceCost))
            {
                if (!string.IsNullOrEmpty(slData.PieceCostTabName))
                {
                    if (slData.PieceCostTabName.StartsWith("H"))
                    {
                        cost = headerData.GetDecimalTValue(slData.PieceCost);
                    }
                    else
                    {
                        cost = rowData.GetDecimalTValue(slData.PieceCost);
                    }
                }
                else
                {
                    cost = headerData.GetDecimalTValue(slData.PieceCost);
                }
            }
            else
            {
                cost = headerData.GetDecimalTValue("PieceCost");
            }

            return cost;
        }
    }
}
