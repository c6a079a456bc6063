/*
 * Works out FMCG transaction line and bill values on dynamic row and header dictionaries. It loads
 * product base-unit properties, price-list rates and tax rates from the database, then derives for
 * each body row the quantities, gross, the three discounts, GMD, AV, taxes, NET, line-wise cost
 * shares and inclusive display fields. AccERPCalculations is the per-row entry point and
 * FMCGCalculationsForAllRows runs it over the body; within a row, CalculateBodyValues fixes the
 * order of steps. CalculateLineWiseCosts reads every row's NET, so each row's pass rewrites cost
 * fields across the whole body. The bill-level methods build BvBfrRoundoff from the body's NET,
 * then BillValue, and then Balance, Refund, SaleReturnAmt and the credit fields from the payment
 * amounts on the header, while a few methods only return SQL text for the caller to run.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Forms;

namespace BrasaVio.Transactions.Helpers
{
    #region " Struct FMCGCalculationHelper "
    /// <summary>
    /// Holds no row data of its own. Every method reads and writes the FTransDynamicData
    /// dictionaries it is given, and the two helper fields are the only state it carries between
    /// calls.
    /// </summary>
    public struct FMCGCalculationHelper
    {
        #region " Read Only Variables "
        /// <summary>
        /// Used only by CalculateBV, where SetRounoff is called for BillValue before the header's
        /// Roundoff is read back.
        /// </summary>
        private readonly LandevelTransHelper _fth;
        /// <summary>
        /// Supplies the collection of body rows for a BFD. FMCGCalculationsForAllRows,
        /// CalculateLineWiseCosts, CalculateBVBfrRoundoff and AssignCashCardValues all go through
        /// it, so whichever rows it returns are the ones every body total is built from.
        /// </summary>
        private FIDevExpHelper _dexph;
        #endregion

        #region " Public Methods "

        #region " GetProductProperties "

        /// <summary>
        /// To Get Base Unit Details
        /// </summary>
        public CommonMstData GetProductProperties(long productId, Dictionary<string, FTransValuesData> dict)
        {
            // Returned unfilled when productId is not positive or the query yields no rows.
            // SetProductProperties treats an Id that is not positive as no result, and other
            // callers need the same check.
            CommonMstData cmdt = new CommonMstData();
            if (productId > 0)
            {
                // Reads the product's base unit id, its name and code through the database
                // functions MstName and MstCode, the non-inventory and serial flags, EDMRate and
                // the HSN name. ISNULL turns a missing code or HSN into an empty string.
                string query = " Select BaseUnitId as BaseUnitId, dbo.MstName(BaseUnitId) as BaseUnitName,ISNULL(dbo.MstCode(BaseUnitId),'') as BaseUnitCode,  " +
                     "IsNonInventory as IsNonInventory, IsSerialNoProduct as IsSerialNoProduct,EDMRate as EDMRate,ISNULL(dbo.MstName(HSN),'') as HSN  " +
                     "from dbo.MstBaseUnit a  " +
                     "Where a.MstId IN( " + productId.ToString() + ")";
                DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        // Each row overwrites the same CommonMstData and the same dictionary
                        // entries, so if there were several rows the last one would decide. The IN
                        // list holds only productId.
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            if (dt.Columns.Contains("BaseUnitId")) { cmdt.Id = Convert.ToInt64(dt.Rows[i]["BaseUnitId"]); }
                            if (dt.Columns.Contains("BaseUnitName")) { cmdt.Name = dt.Rows[i]["BaseUnitName"].ToString(); }
                            if (dt.Columns.Contains("BaseUnitCode")) { cmdt.Code = dt.Rows[i]["BaseUnitCode"].ToString(); }
                            if (dt.Columns.Contains("HSN")) { cmdt.TypeName = dt.Rows[i]["HSN"].ToString(); }
                            // The flag columns are copied into the caller's dictionary as strings.
                            // An existing entry is replaced by a new FTransValuesData rather than
                            // edited, so any other members the old entry held are not carried
                            // over.
                            if (dt.Columns.Contains(FCols.IsNonInventory.ToString()))
                            {
                                if (!dict.ContainsKey(FCols.IsNonInventory.ToString()))
                                {
                                    dict.Add(FCols.IsNonInventory.ToString(), new FTransValuesData
                                    {
                                        TValue = dt.Rows[i][FCols.IsNonInventory.ToString()].ToString()
                                    });
                                }
                                else
                                {
                                    dict[FCols.IsNonInventory.ToString()] = new FTransValuesData
                                    {
                                        TValue = dt.Rows[i][FCols.IsNonInventory.ToString()].ToString()
                                    };
                                }
                            }
                            if (dt.Columns.Contains(FCols.IsSerialNoProduct.ToString()))
                            {
                                if (!dict.ContainsKey(FCols.IsSerialNoProduct.ToString()))
                                {
                                    dict.Add(FCols.IsSerialNoProduct.ToString(), new FTransValuesData
                                    {
                                        TValue = dt.Rows[i][FCols.IsSerialNoProduct.ToString()].ToString()
                                    });
                                }
                                else
                                {
                                    dict[FCols.IsSerialNoProduct.ToString()] = new FTransValuesData
                                    {
                                        TValue = dt.Rows[i][FCols.IsSerialNoProduct.ToString()].ToString()
                                    };
                                }
                            }
                            if (dt.Columns.Contains(FCols.EDMRate.ToString()))
                            {
                                if (!dict.ContainsKey(FCols.EDMRate.ToString()))
                                {
                                    dict.Add(FCols.EDMRate.ToString(), new FTransValuesData
                                    {
                                        TValue = dt.Rows[i][FCols.EDMRate.ToString()].ToString()
                                    });
                                }
                                else
                                {
                                    dict[FCols.EDMRate.ToString()] = new FTransValuesData
                                    {
                                        TValue = dt.Rows[i][FCols.EDMRate.ToString()].ToString()
                                    };
                                }
                            }
                            // CF is written only when the result has a CF column. An empty,
                            // unparsable or 0 value is stored as 1, so multiplying a case count by
                            // CF never wipes the cases out. For example, an empty cell makes 3
                            // cases count as 3 pieces. Unlike the flags above, CF is stored as a
                            // decimal, not a string.
                            if (dt.Columns.Contains(FMCGCols.CF.ToString()))
                            {
                                decimal cf = 0;
                                decimal.TryParse(dt.Rows[i][FMCGCols.CF.ToString()].ToString(), out cf);
                                if (cf == 0)
                                {
                                    cf = 1;
                                }
                                if (!dict.ContainsKey(FMCGCols.CF.ToString()))
                                {
                                    dict.Add(FMCGCols.CF.ToString(), new FTransValuesData
                                    {
                                        TValue = cf
                                    });
                                }
                                else
                                {
                                    dict[FMCGCols.CF.ToString()] = new FTransValuesData
                                    {
                                        TValue = cf
                                    };
                                }
                            }
                        }
                    }
                }
            }
            return cmdt;
        }

        /// <summary>
        /// To Set Product Properties From Dict.
        /// </summary>
        public void SetProductProperties(FTransDynamicData rowData, string productName)
        {
            // The product id comes from the CMDT held under productName. Passing rowData._MyDict
            // makes the flags and CF land straight in the row, whatever the Id turns out to be.
            CommonMstData cmdt = GetProductProperties(rowData.GetCMDTValue(productName).Id, rowData._MyDict);
            if (cmdt.Id > 0)
            {
                // Only the base-unit CMDT waits on this check. When no base unit is found, the
                // row's existing CMDT entry stays as it was.
                rowData.AddMemberToDict(FCols.CMDT.ToString(), FDataTypes.CMDT.ToString(), cmdt);
            }
        }
        #endregion

        #region " Get/Set Product Rates "
        /// <summary>
        /// Per-row entry point. The three flags choose which lookups run before the arithmetic.
        /// Product properties come first because the rate check reads IsSerialNoProduct from the
        /// row, then price-list rates, then the body calculations, which fetch tax rates only when
        /// taxRates is set. With all three false, the row is recomputed from the values it already
        /// holds.
        /// </summary>
        public void AccERPCalculations(BFD bfd, FTransDynamicData rowData, FTransDynamicData headerData
            , bool productProperties, bool taxRates, bool productRates)
        {
            var inclusive = headerData.GetBooleanTValue(FCols.Inclusive.ToString());
            #region " ProductProperties "
            if (productProperties)
            {
                SetProductProperties(rowData, FCols.FIProductId.ToString());
            }
            #endregion

            #region " GetProductRates "
            if (productRates)
            {
                // Price-list rates are applied when the option is on, or when the row's
                // IsSerialNoProduct value, read as a long, differs from the StandardRate id. With
                // the option off and the two equal, the row keeps the rates it already has.
                if (LoginUserOptions.EnablePricelistWiseRatesForBatch
                    || !rowData.GetLongTValue(FCols.IsSerialNoProduct.ToString()).Equals(Convert.ToInt64(MstIdsEnum.StandardRate)))
                {
                    AssignProductRates(rowData, headerData, FCols.FIProductId.ToString(), FMCGCols.CaseRate.ToString(), FMCGCols.PieceRate.ToString()
                        , FMCGCols.PieceMRP.ToString(), FCols.DiscRate.ToString());
                }
            }
            #endregion

            #region  " Calculations"
            // Runs after rates are in place, because gross and every discount are computed from
            // CaseRate and PieceRate.
            CalculateBodyValues(rowData, headerData, taxRates, bfd);

            #region " CCCalc "
            // The CC columns are derived last, from the finished row and the header's
            // ExchangeRate, so they reflect every value set above.
            LandevelDesignerHelper fdethelper = new LandevelDesignerHelper();
            fdethelper.CalculateInCCColsByData(bfd, headerData.GetDecimalTValue(FCols.ExchangeRate.ToString()), rowData);
            #endregion

            #endregion
        }

        #region " AssignProductRates "
        /// <summary>
        /// To Assign Product Rates To rowData
        /// </summary>
        private void AssignProductRates(FTransDynamicData rowData, FTransDynamicData headerData
            , string productName, string caseRate, string pieceRate, string mrpName, string discRateName)
        {
            // Nothing is written when the header has no price list, so rates typed on the row
            // survive. With a price list but no effective rate row, all four target fields are
            // reset to 0.
            long productId = rowData.GetCMDTValue(productName).Id;
            long pricelistId = headerData.GetCMDTValue(FCols.PriceListId.ToString()).Id;
            if (pricelistId > 0)
            {
                Dictionary<string, object> productRatesDict = GetProductRates(rowData, headerData, productId, pricelistId);
                if (productRatesDict.Count > 0)
                {
                    // A key missing from the result leaves an empty string, which is what
                    // AssignKeyValue then receives. The Disc value that GetProductRates also
                    // returns is not copied to the row.
                    string caserate = string.Empty;
                    if (productRatesDict.ContainsKey(FMCGCols.CaseRate.ToString())) { caserate = productRatesDict[FMCGCols.CaseRate.ToString()].ToString(); }
                    string pieceRate1 = string.Empty;
                    if (productRatesDict.ContainsKey(FMCGCols.PieceRate.ToString())) { pieceRate1 = productRatesDict[FMCGCols.PieceRate.ToString()].ToString(); }
                    string pieceMRP = string.Empty;
                    if (productRatesDict.ContainsKey(FMCGCols.PieceMRP.ToString())) { pieceMRP = productRatesDict[FMCGCols.PieceMRP.ToString()].ToString(); }
                    string discRate = string.Empty;
                    if (productRatesDict.ContainsKey(FCols.DiscRate.ToString())) { discRate = productRatesDict[FCols.DiscRate.ToString()].ToString(); }

                    // Target column names come from the parameters. Here the piece-rate name gets
                    // PieceRate, the case-rate name gets CaseRate, the MRP name gets the table's
                    // MRP column and the discount-rate name gets DiscRate.
                    rowData.AssignKeyValue(pieceRate, pieceRate1);
                    rowData.AssignKeyValue(caseRate, caserate);
                    rowData.AssignKeyValue(mrpName, pieceMRP);
                    rowData.AssignKeyValue(discRateName, discRate);
                }
                else
                {
                    rowData.AssignKeyValue(pieceRate, 0m);
                    rowData.AssignKeyValue(caseRate, 0m);
                    rowData.AssignKeyValue(mrpName, 0m);
                    rowData.AssignKeyValue(discRateName, 0m);
                }
            }
        }
        #endregion

        #region " Get Product Rates "
        /// <summary>
        /// To Get Product Based Rates
        /// </summary>
        public Dictionary<string, object> GetProductRates(FTransDynamicData rowData, FTransDynamicData headerData, long productId, long priceListId)
        {
            // Stays empty when either id is not positive or when no rate is effective by the
            // header date. AssignProductRates reads an empty result as a reason to zero all rates.
            Dictionary<string, object> dict = new Dictionary<string, object>();
            if (productId > 0 && priceListId > 0)
            {
                // Takes the single rate row for this product and price list whose EffectiveFrom is
                // on or before the header Date, choosing the latest such row. With two earlier
                // rows the later one wins, and a row dated after the bill is ignored.
                string query = " Select top(1) * from dbo.MstFMCGRates a " +
                    " Where a.MstId IN(" + productId.ToString() + ") " +
                    " And a.PriceListId IN(" + priceListId.ToString() + ") And a.EffectiveFrom <=('" + headerData.GetDateyyyyMMddTValue(FCols.Date.ToString()) + "') Order by a.EffectiveFrom desc ";
                DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        // Reads the first row's columns by name, so the table must have CaseRate,
                        // PieceRate, MRP, DiscRate and Disc columns. MRP is stored under the
                        // PieceMRP key.
                        dict.Add(FMCGCols.CaseRate.ToString(), dt.Rows[0][FMCGCols.CaseRate.ToString()]);
                        dict.Add(FMCGCols.PieceRate.ToString(), dt.Rows[0][FMCGCols.PieceRate.ToString()]);
                        dict.Add(FMCGCols.PieceMRP.ToString(), dt.Rows[0][FCols.MRP.ToString()]);
                        dict.Add(FCols.DiscRate.ToString(), dt.Rows[0][FCols.DiscRate.ToString()]);
                        dict.Add(FCols.Disc.ToString(), dt.Rows[0][FCols.Disc.ToString()]);
                    }
                }
            }
            return dict;
        }
        #endregion

        #region " Calculations "

        /// <summary>
        /// To Get Gross Value For FMCG Transactions - RowWise
        /// </summary>
        public void GetGrossValue(FTransDynamicData rowData, string qtyName, string rateName, string grossName, string pieceQty, string pieceRate)
        {
            // Gross is the case part plus the loose-piece part. With 2 cases at 240 and 5 pieces
            // at 10 it is 480 + 50 = 530. Because the names are parameters, the same formula can
            // serve other quantity and rate columns.
            decimal value = (rowData.GetDecimalTValue(qtyName) * rowData.GetDecimalTValue(rateName)) +
                (rowData.GetDecimalTValue(pieceQty) * rowData.GetDecimalTValue(pieceRate));
            rowData.AssignKeyValue(grossName, value);
        }

        #region " Qty In Bu "
        /// <summary>
        /// To Assign QtyInBU To rowData.
        /// </summary>
        public void QtyInBuProcess(FTransDynamicData rowData)
        {
            if (rowData != null)
            {
                try
                {
                    // Quantities and CF are read through GetIntTValue, so the piece count is a
                    // whole number. With CF 12, 2 cases and 5 pieces it is 12 × 2 + 5 = 29.
                    var caseQty = rowData.GetIntTValue(FMCGCols.CaseQty.ToString());
                    var pieceQty = rowData.GetIntTValue(FMCGCols.PieceQty.ToString());
                    var qtyInBU = rowData.GetIntTValue(FMCGCols.CF.ToString()) * caseQty + pieceQty;

                    // A zero or negative count is stored as decimal 0, while a positive one is
                    // stored as the int itself. Any exception from these reads or writes is
                    // swallowed and QtyInBU keeps its previous value.
                    if (qtyInBU > 0)
                    {
                        rowData.AssignKeyValue(FMCGCols.QtyInBU.ToString(), qtyInBU);
                    }
                    else
                    {
                        rowData.AssignKeyValue(FMCGCols.QtyInBU.ToString(), 0m);
                    }
                }
                catch (Exception) { }
            }
        }

        /// <summary>
        /// To Assign QtyInBU To rowData for FreeQty
        /// </summary>
        public void QtyInBuForFreeQtyProcess(FTransDynamicData rowData)
        {
            if (rowData != null)
            {
                // Applies the same formula as QtyInBuProcess to CaseFreeQty and PieceFreeQty with
                // the same CF, giving FreeQtyInBU. There is no try block here, so a failing read
                // reaches the caller.
                var caseQty = rowData.GetIntTValue(FMCGCols.CaseFreeQty.ToString());
                var pieceQty = rowData.GetIntTValue(FMCGCols.PieceFreeQty.ToString());
                var qtyInBU = rowData.GetIntTValue(FMCGCols.CF.ToString()) * caseQty + pieceQty;

                if (qtyInBU > 0)
                {
                    rowData.AssignKeyValue(FMCGCols.FreeQtyInBU.ToString(), qtyInBU);
                }
                else
                {
                    rowData.AssignKeyValue(FMCGCols.FreeQtyInBU.ToString(), 0m);
                }
            }
        }
        #endregion

        #region " Total Qty "
        /// <summary>
        /// To Assign TotalQty To rowData.
        /// </summary>
        public void CaseAndPieceTotalQty(FTransDynamicData rowData)
        {
            if (rowData != null)
            {
                try
                {
                    // Only adds the two stored results, so it must run after both QtyInBU methods.
                    // For example, 29 paid pieces plus 6 free give TotalQty 35, and a sum that is
                    // not positive becomes 0.
                    var qtyInBu = rowData.GetIntTValue(FMCGCols.QtyInBU.ToString());
                    var qtyFreeInbu = rowData.GetIntTValue(FMCGCols.FreeQtyInBU.ToString());
                    var total = qtyInBu + qtyFreeInbu;

                    if (total > 0)
                    {
                        rowData.AssignKeyValue(FMCGCols.TotalQty.ToString(), total);
                    }
                    else
                    {
                        rowData.AssignKeyValue(FMCGCols.TotalQty.ToString(), 0m);
                    }
                }
                catch (Exception) { }
            }
        }
        #endregion

        /// <summary>
        /// To Calculate Body Values. Qty InBu , Gross , Disc , AddlDisc , SplDisc , TaxValues , LineWiseCost , CC Calc etc
        /// </summary>
        private void CalculateBodyValues(FTransDynamicData rowData, FTransDynamicData headerData,
            bool taxRates, BFD bfd)
        {
            // Each step reads what an earlier step wrote. DiscPerPieceValues inside GetDiscValue
            // needs QtyInBU, every discount needs Gross, AddlDisc needs Disc, SchDisc needs both,
            // GMD needs all three, and the after-GMD step needs GMD and the tax rates. A call
            // moved earlier would read values left over from the previous recalculation.
            QtyInBuProcess(rowData);
            QtyInBuForFreeQtyProcess(rowData);
            CaseAndPieceTotalQty(rowData);
            GetGrossValue(rowData, FMCGCols.CaseQty.ToString(), FMCGCols.CaseRate.ToString(), FMCGCols.Gross.ToString(), FMCGCols.PieceQty.ToString(), FMCGCols.PieceRate.ToString());
            GetDiscValue(rowData, headerData, FCols.DiscRate.ToString(), FCols.Disc.ToString(), FMCGCols.Gross.ToString());
            GetAddlDiscValue(rowData, FCols.AddlDiscRate.ToString(), FCols.AddlDisc.ToString(), FMCGCols.Gross.ToString(), FCols.Disc.ToString(), headerData);
            GetSplDiscValue(rowData, FMCGCols.SchDiscRate.ToString(), FMCGCols.SchDisc.ToString(), FMCGCols.Gross.ToString()
                , FCols.Disc.ToString(), FCols.AddlDisc.ToString(), headerData);
            GetGMDLessAddlDiscValue(rowData, FCols.GMD.ToString(), FCols.AddlDisc.ToString(), FCols.Gross.ToString(), FCols.Disc.ToString(), FMCGCols.SchDisc.ToString());
            // With taxRates false, the SGST, CGST, IGST, cess and per-1000 cess rates already on
            // the row are used unchanged.
            if (taxRates)
            {
                AssignTaxes(rowData, headerData, FCols.FIProductId.ToString(), FCols.SGSTRate.ToString(), FCols.CGSTRate.ToString(), FCols.IGSTRate.ToString(), FCols.CessRate.ToString(), FCols.CessPer1KQty.ToString());
            }

            CalculateAfterGMDValues(rowData, headerData, bfd);
        }
        #endregion

        #region " DiscPerPieceValues "
        /// <summary>
        /// Calculated Based On Piece Only
        /// </summary>
        public void DiscPerPieceValues(FTransDynamicData rowData)
        {
            // Used when no discount rate is set. The amount is DiscPerPiece times QtyInBU, and a
            // rate is derived from it against Gross. With 2 per piece over 29 pieces the discount
            // is 58, and on a Gross of 530 the rate is about 10.94.
            var disc = rowData.GetDecimalTValue(FMCGCols.DiscPerPiece.ToString()) * rowData.GetDecimalTValue(FMCGCols.QtyInBU.ToString());
            var gross = rowData.GetDecimalTValue(FMCGCols.Gross.ToString());
            var discRate = DiscRateCalculation(disc, rowData.GetDecimalTValue(FCols.Gross.ToString()));
            // User id 1 may give any discount that Gross covers. When the discount exceeds Gross,
            // the rate, the amount and DiscPerPiece are all cleared.
            if (LoginUserSessionForDataLib._userId == 1)
            {
                if (gross >= disc)
                {
                    rowData.AssignKeyValue(FCols.Disc.ToString(), disc);
                    if (discRate > 0)
                    {
                        rowData.AssignKeyValue(FCols.DiscRate.ToString(), discRate);
                    }
                }
                else
                {
                    rowData.AssignKeyValue(FCols.DiscRate.ToString(), 0m);
                    rowData.AssignKeyValue(FCols.Disc.ToString(), 0m);
                    rowData.AssignKeyValue(FMCGCols.DiscPerPiece.ToString(), 0m);
                }
            }
            else if (discRate <= LoginUserSession._userMaxDiscRate)
            {
                // Other users reach here only when the derived rate is within the session maximum.
                // A discount larger than Gross derives a rate of 0, so it always lands here and
                // leaves the row untouched, while a rate above the maximum clears all three fields
                // in the else branch.
                if (gross >= disc)
                {
                    rowData.AssignKeyValue(FCols.Disc.ToString(), disc);
                    if (discRate > 0)
                    {
                        rowData.AssignKeyValue(FCols.DiscRate.ToString(), discRate);
                    }
                }
            }
            else
            {
                rowData.AssignKeyValue(FCols.DiscRate.ToString(), 0m);
                rowData.AssignKeyValue(FCols.Disc.ToString(), 0m);
                rowData.AssignKeyValue(FMCGCols.DiscPerPiece.ToString(), 0m);
            }
        }
        #endregion

        #region " CalculateAfterGMDValues "
        /// <summary>
        /// To Calculate LocalAV , Taxes , Assasable Value , LineWiseCost
        /// </summary>
        public void CalculateAfterGMDValues(FTransDynamicData rowData, FTransDynamicData headerData, BFD bfd)
        {
            // Steps run in dependency order: AV from GMD and the rates, taxes from AV, AV and NET
            // squared with GMD, then the body-wide cost shares from every row's NET, and the
            // inclusive display fields last. Because CalculateLineWiseCosts takes the whole body,
            // recalculating one row also rewrites LWC, LWIC, LC and LCPU on every other row.
            var inclusive = headerData.GetBooleanTValue(FCols.Inclusive.ToString());
            CalculateLocalAV(rowData, inclusive, FCols.GMD.ToString(), FCols.SGSTRate.ToString(), FCols.CGSTRate.ToString()
                , FCols.IGSTRate.ToString(), FCols.AV.ToString(), FCols.CessRate.ToString());
            CalculateTaxes(rowData);
            GetAssasbleValue(rowData, inclusive);
            CalculateLineWiseCosts(headerData, bfd);
            SetInclFields(rowData, inclusive);
        }

        /// <summary>
        /// Calculates  Incl Rate And Incl Disc
        /// </summary>
        public void SetInclFields(FTransDynamicData rowData, bool inclusive)
        {
            // scTax and cessTax stay 0, so the CGST cross term in the divisor below is always 0
            // and the divisor is simply 100 plus the four rates.
            decimal scTax = 0, cessTax = 0;
            decimal cessTaxRate = rowData.GetDecimalTValue(FCols.CessRate.ToString());
            decimal qty = rowData.GetDecimalTValue(FMCGCols.QtyInBU.ToString());
            decimal rate = rowData.GetDecimalTValue(FCols.Rate.ToString());
            decimal discount = rowData.GetDecimalTValue(FCols.Disc.ToString());
            decimal gmd = rowData.GetDecimalTValue(FCols.Gross.ToString());
            decimal addlDisc = rowData.GetDecimalTValue(FCols.AddlDisc.ToString());
            decimal schDisc = rowData.GetDecimalTValue(FMCGCols.SchDisc.ToString());
            decimal cgstTaxRate = rowData.GetDecimalTValue(FCols.CGSTRate.ToString());
            decimal sgstTaxRate = rowData.GetDecimalTValue(FCols.SGSTRate.ToString());
            decimal igstTaxRate = rowData.GetDecimalTValue(FCols.IGSTRate.ToString());
            if (inclusive)
            {
                // In inclusive mode with no positive piece count, neither InclRate nor InclDisc is
                // written.
                if (qty > 0)
                {
                    // Backs tax out of the row's Gross after removing the per-1000 cess. With
                    // Gross 1180, no per-1000 cess, CGST 9 and SGST 9, lVat is 1180 × 100 / 118 =
                    // 1000, and 10 pieces give an InclRate of 100.
                    decimal lVat = ((gmd - rowData.GetDecimalTValue(FCols.CessPer1KAmount.ToString())) * 100) /
                        ((100 + cgstTaxRate + ((cgstTaxRate * (cessTax + scTax)) / (100)) + sgstTaxRate + igstTaxRate + cessTaxRate));

                    if (qty > 0)
                    {
                        rowData.AddMemberToDict("InclRate", FDataTypes.Decimal.ToString(), lVat / qty);
                    }
                    else
                    {
                        rowData.AddMemberToDict("InclRate", FDataTypes.Decimal.ToString(), gmd / qty);
                    }
                    // Scales the combined discount by lVat / Gross, so it is stated before tax
                    // like InclRate. Discounts totalling 118 on a Gross of 1180 with lVat 1000
                    // give InclDisc 100. A zero Gross takes the plain sum instead.
                    if (gmd > 0)
                    {
                        rowData.AddMemberToDict("InclDisc", FDataTypes.Decimal.ToString(), (lVat * discount) / gmd);
                        var disc1 = (lVat * (addlDisc + schDisc)) / gmd;
                        rowData.AssignKeyValue("InclDisc", rowData.GetDecimalTValue("InclDisc") + disc1);
                    }
                    else
                    {
                        rowData.AddMemberToDict("InclDisc", FDataTypes.Decimal.ToString(), discount + addlDisc + schDisc);
                    }
                }
            }
            else
            {
                // Exclusive rows show Gross per piece only when both figures are positive;
                // otherwise InclRate keeps its old value. InclDisc is always the plain sum of
                // Disc, AddlDisc and SchDisc.
                if ((qty > 0 && gmd > 0))
                {
                    rowData.AddMemberToDict("InclRate", FDataTypes.Decimal.ToString(), gmd / qty);
                }
                rowData.AddMemberToDict("InclDisc", FDataTypes.Decimal.ToString(), discount + addlDisc + schDisc);
            }
        }

        #endregion

        #region " FMCGCalculationForAllRows "

        /// <summary>
        /// To Calculate Body Calculations For All Rows
        /// </summary>
        public void FMCGCalculationsForAllRows(BFD bfd, FTransDynamicData headerData,
           bool taxRates, bool productProperties, bool productRates = false)
        {
            var inclusive = headerData.GetBooleanTValue(FCols.Inclusive.ToString());
            ObservableCollection<FTransDynamicData> rowbody = _dexph.GetBodyDataSource(bfd);
            // Each pass recomputes the cost shares of every row from the NET totals as they stand
            // at that moment, so the shares are based on final NET values only after the last row.
            // Rates are fetched again only when productRates is passed as true.
            for (int i = 0; i < rowbody.Count(); i++)
            {
                AccERPCalculations(bfd, rowbody[i],
                          headerData, productProperties, taxRates, productRates);
            }
        }
        #endregion

        #region " CalculateLineWiseCosts "
        public void CalculateLineWiseCosts(FTransDynamicData headerData, BFD bfd)
        {
            // An empty or null body is skipped. Whether the first row has an LWC member decides
            // for the whole body.
            var rowbody = _dexph.GetBodyDataSource(bfd);
            if (rowbody != null && rowbody.Count() > 0)
            {
                if (rowbody[0]._MyDict.ContainsKey(FMCGCols.LWC.ToString()))
                {
                    // Every line's cost depends on the total across all rows. That is why each
                    // row's NET must be current before this runs, and why the whole body is
                    // rewritten on every call.
                    var totalLvat = rowbody.Sum(x => x.GetDecimalTValue(FCols.NET.ToString()));
                    // BVAmount and NBVAmount are header amounts spread over the lines. If either
                    // one is zero or below, every line gets a zero share of it.
                    var bvAmount = headerData.GetDecimalTValue(FCols.BVAmount.ToString());
                    var NBVAmount = headerData.GetDecimalTValue(FCols.NBVAmount.ToString());
                    decimal lvatPercentage = 0, nbvAmountlwc = 0;
                    foreach (var rwd in rowbody)
                    {
                        decimal lvat = rwd.GetDecimalTValue(FCols.NET.ToString());
                        decimal LWC = rwd.GetDecimalTValue(FMCGCols.LWC.ToString());
                        decimal LWIC = rwd.GetDecimalTValue(FMCGCols.LWIC.ToString());
                        decimal LC = rwd.GetDecimalTValue(FMCGCols.LC.ToString());
                        decimal LCPU = rwd.GetDecimalTValue(FMCGCols.LCPU.ToString());
                        decimal qty = rwd.GetDecimalTValue(FCols.Qty.ToString());
                        // lvatPercentage and nbvAmountlwc depend only on the totals, so they come
                        // out the same on every pass of this loop.
                        if (bvAmount > 0)
                        {
                            lvatPercentage = totalLvat / bvAmount;
                        }
                        else
                        {
                            lvatPercentage = 0;
                        }
                        if (NBVAmount > 0)
                        {
                            nbvAmountlwc = totalLvat / NBVAmount;
                        }
                        else
                        {
                            nbvAmountlwc = 0;
                        }
                        decimal percentDiff = 0, percentDiff1 = 0;
                        if (lvatPercentage > 0 && lvat > 0)
                        {
                            // This is the landed-cost share for a line. lvatPercentage is
                            // totalLvat / BVAmount, and percentDiff works out to lvat / (lvat * p
                            // / 100) / 100. With totalLvat 2000 and BVAmount 4000, p is 0.5,
                            // percentDiff is 2, and a line with NET 100 gets LWC 200. A
                            // zero BVAmount or a zero line value leaves the share at 0.
                            percentDiff = lvat / (lvat * (lvatPercentage / 100)) / 100;
                        }
                        else
                        {
                            percentDiff = 0;
                        }
                        if (nbvAmountlwc > 0 && lvat > 0)
                        {
                            // The same share is worked out against NBVAmount and stored as LWIC.
                            // LC is NET plus both shares, and LCPU is LC divided by Qty, or
                            // 0 when Qty is not positive.
                            percentDiff1 = lvat / (lvat * (nbvAmountlwc / 100)) / 100;
                        }
                        else
                        {
                            percentDiff1 = 0;
                        }
                        // The formula reduces to lvat × BVAmount / totalLvat, so each positive
                        // line gets a share of BVAmount in proportion to its NET, and across an
                        // all-positive body the LWC values add up to BVAmount. LWIC does the same
                        // with NBVAmount. A line with NET at or below 0 gets nothing, yet its NET
                        // still counts in totalLvat.
                        decimal lwc1line = (lvat * percentDiff);
                        decimal lwc1line1 = (lvat * percentDiff1);
                        decimal lc = lvat + lwc1line + lwc1line1;

                        decimal lcpu = qty > 0 ? lc / qty : 0;

                        rwd.AssignKeyValue(FMCGCols.LWC.ToString(), lwc1line);
                        rwd.AssignKeyValue(FMCGCols.LWIC.ToString(), lwc1line1);
                        rwd.AssignKeyValue(FMCGCols.LC.ToString(), lc);
                        rwd.AssignKeyValue(FMCGCols.LCPU.ToString(), lcpu);
                        // The CC columns are redone for each row because its LWC, LWIC, LC and
                        // LCPU have just changed.
                        LandevelDesignerHelper fdethelper = new LandevelDesignerHelper();
                        fdethelper.CalculateInCCColsByData(bfd, headerData.GetDecimalTValue(FCols.ExchangeRate.ToString()), rwd);
                    }
                }
            }
        }
        #endregion

        #region " GetAssasbleValue "
        /// <summary>
        ///  To Calculate Assasable Value For Rowdata On EXcl & AC
        /// </summary>
        public void GetAssasbleValue(FTransDynamicData rowData, bool inclusive)
        {
            // The local names differ from the keys they read. LVAT is the AV from
            // CalculateLocalAV, VAT holds SGST, CST holds CGST and STAmount holds IGST.
            decimal LVAT = rowData.GetDecimalTValue(FCols.AV.ToString());
            decimal VAT = rowData.GetDecimalTValue(FCols.SGST.ToString());
            decimal STAmount = rowData.GetDecimalTValue(FCols.IGST.ToString());
            decimal CST = rowData.GetDecimalTValue(FCols.CGST.ToString());
            decimal cessValue = rowData.GetDecimalTValue(FCols.Cess.ToString());
            decimal cessExclVat = rowData.GetDecimalTValue(FCols.CessPer1KAmount.ToString());
            decimal GMD = rowData.GetDecimalTValue(FCols.GMD.ToString());
            if (inclusive)
            {
                // In inclusive mode the part of GMD not explained by the tax amounts is added back
                // into AV, so that NET still adds up to GMD.
                decimal assesableValAc = GMD - rowData.GetDecimalTValue(FCols.CessPer1KAmount.ToString()) - (LVAT + CST + VAT + STAmount + cessValue);
                // Rounding the taxes to 6 places can leave a tiny gap between GMD and AV plus
                // taxes, and assesableValAc is that gap. With GMD 1180, AV 1000, and SGST and CGST
                // of 90 each, the gap is 0 and NET is 1180.
                rowData.AssignKeyValue(FCols.AV.ToString(), Math.Round((LVAT + assesableValAc), 6));
                rowData.AssignKeyValue(FCols.NET.ToString(), Math.Round((rowData.GetDecimalTValue(FCols.AV.ToString()) + CST + VAT + STAmount + cessValue + cessExclVat), 6));
            }
            else
            {
                // Exclusive NET is AV plus the four tax amounts plus the per-1000 cess. With AV
                // 1000 and SGST and CGST of 90 each, NET is 1180 and AV is only rounded.
                rowData.AssignKeyValue(FCols.AV.ToString(), Math.Round(LVAT, 6));
                rowData.AssignKeyValue(FCols.NET.ToString(), Math.Round(LVAT + CST + VAT + STAmount + cessValue + cessExclVat, 6));
            }
        }
        #endregion
        /// <summary>
        ///  To CalculateTaxes For Rowdata On AV
        /// </summary>
        private void CalculateTaxes(FTransDynamicData rowData)
        {
            // Each tax is AV times its rate over 100, rounded to 6 places, so AV 1000 at an SGST
            // rate of 9 gives 90. Run it after CalculateLocalAV has written AV, and after
            // AssignTaxes when fresh rates are wanted.
            decimal LVAT = rowData.GetDecimalTValue(FCols.AV.ToString());
            rowData.AssignKeyValue(FCols.SGST.ToString(), Math.Round(((LVAT * rowData.GetDecimalTValue(FCols.SGSTRate.ToString())) / 100), 6));
            rowData.AssignKeyValue(FCols.CGST.ToString(), Math.Round(((LVAT * rowData.GetDecimalTValue(FCols.CGSTRate.ToString())) / 100), 6));
            rowData.AssignKeyValue(FCols.IGST.ToString(), Math.Round(((LVAT * rowData.GetDecimalTValue(FCols.IGSTRate.ToString())) / 100), 6));
            rowData.AssignKeyValue(FCols.Cess.ToString(), Math.Round(((LVAT * rowData.GetDecimalTValue(FCols.CessRate.ToString())) / 100), 6));
        }

        #region " CalculateLocalAV "
        /// <summary>
        /// To Calculate Incl & Excl Value For Rowdata
        /// </summary>
        internal void CalculateLocalAV(FTransDynamicData rowData, bool inclusive,
            string gmdName, string sgstRateName, string cgstRateName,
            string igstRateName, string localAVName, string cessRateName)
        {
            ////Cess calculation change (CC Per 1000 Pcs)
            int qtyInBu = rowData.GetIntTValue(FMCGCols.CaseQty.ToString()) * rowData.GetIntTValue(FMCGCols.CF.ToString()) +
                rowData.GetIntTValue(FMCGCols.PieceQty.ToString());

            // The piece count is rebuilt here from CaseQty, CF and PieceQty rather than read from
            // QtyInBU. CessPer1KAmount is rewritten only for a positive count, and with none the
            // previous amount stays and is still subtracted below. With 29 pieces and CessPer1KQty
            // 50 the amount is 0.029 × 50 = 1.45.
            if (qtyInBu > 0)
            {
                decimal totalQty = Convert.ToDecimal(qtyInBu) / Convert.ToDecimal(1000);

                rowData.AssignKeyValue(FCols.CessPer1KAmount.ToString(), Math.Round((totalQty * rowData.GetDecimalTValue(FCols.CessPer1KQty.ToString())), 6));
            }

            // assesableValExcl and assesableValAc stay 0, so the CGST cross term in the inclusive
            // divisor is always 0.
            decimal LVAT = 0;
            decimal assesableValExcl = 0;
            decimal assesableValAc = 0;
            decimal cessRate = rowData.GetDecimalTValue(cessRateName);
            decimal gmd = rowData.GetDecimalTValue(gmdName);
            decimal cgstRate = rowData.GetDecimalTValue(cgstRateName);
            decimal sgstRate = rowData.GetDecimalTValue(sgstRateName);
            decimal igstRate = rowData.GetDecimalTValue(igstRateName);
            if (inclusive)
            {
                // Treats GMD less the per-1000 cess as AV plus percentage taxes, so AV is that
                // amount × 100 / (100 + rates). GMD 1181.45 with a cess of 1.45, CGST 9 and SGST 9
                // gives 1180 × 100 / 118 = 1000.
                LVAT = ((gmd - rowData.GetDecimalTValue(FCols.CessPer1KAmount.ToString())) * 100) / ((100 + cgstRate + ((cgstRate * (assesableValExcl + assesableValAc)) / (100)) + sgstRate + igstRate + cessRate));
            }
            else
            {
                LVAT = gmd;
            }
            rowData.AddMemberToDict(localAVName, FDataTypes.Amount.ToString(), LVAT);
        }
        #endregion

        #region " Assign Taxes "

        /// <summary>
        /// To Assign Taxes For Product
        /// </summary>
        private void AssignTaxes(FTransDynamicData rowData, FTransDynamicData headerData
            , string productName, string sgstRateName, string cgstRateName
            , string igstRateName, string cessRateName, string cessPer1KQtyName)
        {
            // Tax class and date come from the header and the product from the row. All five rate
            // fields are overwritten on every call, with 0 when no rate is found, so rates typed
            // on the row are replaced.
            long productId = rowData.GetCMDTValue(productName).Id;
            long taxClassId = headerData.GetCMDTValue(FCols.TaxClass.ToString()).Id;
            string date = headerData.GetDateyyyyMMddTValue(FCols.Date.ToString());
            Dictionary<string, object> taxRatesDict = GetProductWiseTaxRates(taxClassId, date, productId, rowData);
            if (taxRatesDict.Count > 0)
            {
                string vatRate = string.Empty;
                if (taxRatesDict.ContainsKey(FCols.VAT1.ToString())) { vatRate = taxRatesDict[FCols.VAT1.ToString()].ToString(); }
                string cstRate = string.Empty;
                if (taxRatesDict.ContainsKey(FCols.CST1.ToString())) { cstRate = taxRatesDict[FCols.CST1.ToString()].ToString(); }
                string stRate = string.Empty;
                if (taxRatesDict.ContainsKey(FCols.ST.ToString())) { stRate = taxRatesDict[FCols.ST.ToString()].ToString(); }
                string cessRate = string.Empty;
                if (taxRatesDict.ContainsKey(FCols.CessRate.ToString())) { cessRate = taxRatesDict[FCols.CessRate.ToString()].ToString(); }
                string cessPer1KQty = string.Empty;
                if (taxRatesDict.ContainsKey(FCols.CessPer1KQty.ToString())) { cessPer1KQty = taxRatesDict[FCols.CessPer1KQty.ToString()].ToString(); }

                // The lookup's keys map onto the row as VAT1 to the SGST rate, CST1 to the CGST
                // rate and ST to the IGST rate. A key the lookup lacks leaves an empty string.
                rowData.AssignKeyValue(sgstRateName, vatRate);
                rowData.AssignKeyValue(cgstRateName, cstRate);
                rowData.AssignKeyValue(igstRateName, stRate);
                rowData.AssignKeyValue(cessRateName, cessRate);
                rowData.AssignKeyValue(cessPer1KQtyName, cessPer1KQty);
            }
            else
            {
                rowData.AssignKeyValue(sgstRateName, 0m);
                rowData.AssignKeyValue(cgstRateName, 0m);
                rowData.AssignKeyValue(igstRateName, 0m);
                rowData.AssignKeyValue(cessRateName, 0m);
                rowData.AssignKeyValue(cessPer1KQtyName, 0m);
            }
        }
        #endregion

        #region " Get Product Wise Tax Rates "
        /// <summary>
        /// To Get Product Wise TaxRates
        /// </summary>
        public Dictionary<string, object> GetProductWiseTaxRates(long taxClassId, string
                  date, long productId, FTransDynamicData rowData)
        {
            // Comes back empty when the product or tax class id is not positive, or when no tax
            // row or cached rate matches. It is also empty when slabs match but the rate is
            // neither GST nor IGST type; AssignTaxes then zeroes all rates.
            Dictionary<string, object> dict = new Dictionary<string, object>();
            if (productId > 0 && taxClassId > 0)
            {
                decimal grossMinusDiscForQty;
                DataTable taxesList = null;
                // The option chooses between the product's own MstTaxes row and the row keyed on
                // the product's HSN. Both queries return the latest row effective on or before
                // date.
                if (LoginUserOptions.EnableProductWiseTaxesInsteadOfHSN)
                {
                    taxesList = GetMSTTaxesData(taxClassId, productId, date);
                }
                else
                {
                    taxesList = GetProductHSNWiseTaxRatesData(taxClassId, productId, date);
                }

                decimal lvat = 0;

                grossMinusDiscForQty = 0;
                // Slab choice works on value per unit: the absolute Amount, or GMD when the row
                // has no Amount member, divided by the absolute sum of CaseQty and PieceQty, not
                // by QtyInBU. GMD 1000 with 2 cases and 3 pieces gives 1000 / 5 = 200. A zero
                // quantity or value gives 0.
                int qty = Math.Abs(rowData.GetIntTValue(FMCGCols.CaseQty.ToString()) + rowData.GetIntTValue(FMCGCols.PieceQty.ToString()));

                if (rowData._MyDict.ContainsKey(FCols.Amount.ToString()))
                {
                    lvat = Math.Abs(rowData.GetDecimalTValue(FCols.Amount.ToString()));
                }
                else
                {
                    lvat = Math.Abs(rowData.GetDecimalTValue(FCols.GMD.ToString()));
                }

                if (lvat > 0 && qty > 0)
                {
                    grossMinusDiscForQty = lvat / qty;
                }
                else
                {
                    grossMinusDiscForQty = 0;
                }

                // The tax row supplies only TaxRateId. The rates themselves come from the
                // session's cached TaxRatesData list matched on BaseData.Id, and the first match
                // is used.
                if (taxesList != null && taxesList.Rows.Count > 0 && LoginUserSession._taxRatesDataList.Count > 0)
                {
                    var list = LoginUserSession._taxRatesDataList.Where(x => x.BaseData.Id.Equals(taxesList.Rows[0]["TaxRateId"])).ToList();
                    if (list.Count > 0)
                    {
                        TaxRatesData ratesData = list[0];
                        // Chooses the slab with the highest FromValue1 not above the per-unit
                        // value. With slabs starting at 0 and 1000, a per-unit value of 200 takes
                        // the 0 slab and 1500 takes the 1000 slab.
                        var gstList = ratesData.GSTList.Where(x => x.FromValue1 <= (grossMinusDiscForQty)).OrderByDescending(x => x.FromValue1).ToList();
                        if (gstList != null && gstList.Count > 0)
                        {
                            // A positive rate-level EdCessRate or CessPer1KQty is assigned onto
                            // the chosen slab object before the slab's values are read below.
                            if (ratesData.EdCessRate > 0)
                            {
                                gstList[0].CessRate = ratesData.EdCessRate;
                            }
                            if (ratesData.CessPer1KQty > 0)
                            {
                                gstList[0].CessPer1KQty = ratesData.CessPer1KQty;
                            }

                            // GST type fills the SGST slot from GSTRate and the CGST slot from
                            // CGSTRate, with IGST 0. IGST type puts IGSTRate in ST and zeroes the
                            // other two slots.
                            if (IsGSTTaxTypeId(ratesData))
                            {
                                if (!dict.ContainsKey(FCols.VAT1.ToString())) { dict.Add(FCols.VAT1.ToString(), gstList[0].GSTRate); }
                                if (!dict.ContainsKey(FCols.CST1.ToString())) { dict.Add(FCols.CST1.ToString(), gstList[0].CGSTRate); }
                                if (!dict.ContainsKey(FCols.CessRate.ToString())) { dict.Add(FCols.CessRate.ToString(), gstList[0].CessRate); }
                                if (!dict.ContainsKey(FCols.ST.ToString())) { dict.Add(FCols.ST.ToString(), 0m); }
                                if (!dict.ContainsKey(FCols.CessPer1KQty.ToString())) { dict.Add(FCols.CessPer1KQty.ToString(), gstList[0].CessPer1KQty); }
                            }
                            else if (IsIGSTTaxType(ratesData))
                            {
                                if (!dict.ContainsKey(FCols.ST.ToString())) { dict.Add(FCols.ST.ToString(), gstList[0].IGSTRate); }
                                if (!dict.ContainsKey(FCols.CessRate.ToString())) { dict.Add(FCols.CessRate.ToString(), gstList[0].CessRate); }
                                if (!dict.ContainsKey(FCols.VAT1.ToString())) { dict.Add(FCols.VAT1.ToString(), 0m); }
                                if (!dict.ContainsKey(FCols.CST1.ToString())) { dict.Add(FCols.CST1.ToString(), 0m); }
                                if (!dict.ContainsKey(FCols.CessPer1KQty.ToString())) { dict.Add(FCols.CessPer1KQty.ToString(), gstList[0].CessPer1KQty); }
                            }
                        }
                        else
                        {
                            // With no slab at or below the per-unit value, the rate-level values
                            // are used as written: VAT1 from VATRate, CST1 from STRate and ST from
                            // CSTRate, plus EdCessRate and CessPer1KQty.
                            if (!dict.ContainsKey(FCols.VAT1.ToString())) { dict.Add(FCols.VAT1.ToString(), ratesData.VATRate); }
                            if (!dict.ContainsKey(FCols.CST1.ToString())) { dict.Add(FCols.CST1.ToString(), ratesData.STRate); }
                            if (!dict.ContainsKey(FCols.ST.ToString())) { dict.Add(FCols.ST.ToString(), ratesData.CSTRate); }
                            if (!dict.ContainsKey(FCols.CessRate.ToString())) { dict.Add(FCols.CessRate.ToString(), ratesData.EdCessRate); }
                            if (!dict.ContainsKey(FCols.CessPer1KQty.ToString())) { dict.Add(FCols.CessPer1KQty.ToString(), ratesData.CessPer1KQty); }
                        }
                    }
                }
            }
            return dict;
        }

        #region " Taxes Methods "
        /// <summary>
        /// To Check Whether Given Tax Rate id is GST Type.
        /// </summary>
        public bool IsGSTTaxTypeId(TaxRatesData ratesData)
        {
            // True only when TaxTypeId equals the GST enum value converted to int.
            if (ratesData.TaxTypeId != Convert.ToInt32(TaxType.GST)) { return false; }
            return true;
        }

        /// <summary>
        /// To Check Whether Given Tax Rate id is IGST Type.
        /// </summary>
        public bool IsIGSTTaxType(TaxRatesData ratesData)
        {
            // True only when TaxTypeId equals the IGST enum value converted to int. A rate can
            // match neither check.
            if (ratesData.TaxTypeId == Convert.ToInt32(TaxType.IGST)) { return true; }
            return false;
        }
        /// <summary>
        /// To Get MSTTaxes Data
        /// </summary>
        public DataTable GetMSTTaxesData(long taxClassId, long productId, string date)
        {
            // Fetches the latest MstTaxes row for this tax class and product effective on or
            // before date. The date goes in as a quoted literal, so it must be in a form the
            // database accepts for comparison with EffectiveFrom.
            string query = "  Select top(1) * from dbo.MstTaxes a Where a.TaxClassId = " + taxClassId.ToString() +
                " and a.MstId = " + productId.ToString() + " and a.EffectiveFrom <='" + date + "'" +
             "order by a.EffectiveFrom desc";
            return new GetDataBaseResultHelper().GetDataTableByQuery(query);
        }
        /// <summary>
        /// To Get HSN Wise TaxRate Details
        /// </summary>
        public DataTable GetProductHSNWiseTaxRatesData(long taxClassId, long productId, string date)
        {
            // Runs the same lookup keyed on the product's HSN from MstBaseUnit. The if exists
            // wrapper means a product with no base-unit row selects nothing, and
            // GetProductWiseTaxRates uses the result only when it is non-null and has rows.
            string query = " if exists(select HSN From dbo.MstBaseUnit where MstId = " +
                productId.ToString() + ")   Begin Select top(1) * from dbo.MstTaxes a " +
                "Where a.TaxClassId = " + taxClassId.ToString() + " and a.MstId in " +
                "( select HSN From dbo.MstBaseUnit where MstId = " + productId.ToString() + ") " +
                "and a.EffectiveFrom <='" + date + "'order by a.EffectiveFrom desc End";

            return new GetDataBaseResultHelper().GetDataTableByQuery(query);
        }
        #endregion

        #region " Get GMDLessAddlDiscValue "

        /// <summary>
        /// To Get GMD Value
        /// </summary>
        public void GetGMDLessAddlDiscValue(FTransDynamicData rowData, string gmdName, string addldiscName, string grossName, string discName, string spldiscName)
        {
            // GMD is Gross less all three discounts, and none of them is capped here. For example,
            // 530 − 53 − 9.54 − 4.6746 = 462.7854, and a negative result is stored as it is.
            decimal grossvalue = rowData.GetDecimalTValue(grossName);
            decimal discounts = rowData.GetDecimalTValue(discName);
            decimal gmdvalue = grossvalue - discounts;
            decimal addldisc1 = rowData.GetDecimalTValue(addldiscName);
            decimal spldisc = rowData.GetDecimalTValue(spldiscName);
            decimal result = gmdvalue - addldisc1 - spldisc;
            rowData.AssignKeyValue(gmdName, result);
        }

        #endregion

        #region " GetDiscValue "

        /// <summary>
        /// To Get Discount Vlaue
        /// </summary>
        public void GetDiscValue(FTransDynamicData rowData, FTransDynamicData headerData, string discRateName, string discName, string grossName)
        {
            // Nothing happens when the row lacks the rate column, so layouts without a discount
            // rate keep whatever Disc they already have.
            if (rowData._MyDict.ContainsKey(discRateName))
            {
                decimal discRate = rowData.GetDecimalTValue(discRateName);
                // A typed amount with no rate is turned into a rate first. The rate is written
                // under FCols.DiscRate and read back under discRateName, so it takes effect only
                // when the two are the same key, as they are in CalculateBodyValues.
                if (discRate == 0 && rowData.GetDecimalTValue(discName) > 0)
                {
                    var rate = new FMCGTransHelper().DiscRateCalculation(rowData.GetDecimalTValue(discName), rowData.GetDecimalTValue(grossName));
                    rowData.AssignKeyValue(FCols.DiscRate.ToString(), rate);
                    discRate = rowData.GetDecimalTValue(discRateName);
                }
                if (discRate != 0)
                {
                    // User id 1 is capped at 100 percent and other users at the session maximum,
                    // and a rate over the cap clears the rate, the amount and DiscPerPiece. With
                    // Gross 530 and a rate of 10, Disc is 53 and, over 29 pieces, DiscPerPiece is
                    // about 1.83.
                    if (LoginUserSessionForDataLib._userId == 1)
                    {
                        if (discRate <= 100)
                        {
                            decimal discvalue = rowData.GetDecimalTValue(grossName) * discRate / 100;
                            rowData.AssignKeyValue(discName, discvalue);
                            var disc1 = rowData.GetDecimalTValue(FMCGCols.QtyInBU.ToString());
                            if (disc1 > 0)
                            {
                                rowData.AssignKeyValue(FMCGCols.DiscPerPiece.ToString(), discvalue / disc1);
                            }
                        }
                        else
                        {
                            rowData.AssignKeyValue(discRateName, 0m);
                            rowData.AssignKeyValue(discName, 0m);
                            rowData.AssignKeyValue(FMCGCols.DiscPerPiece.ToString(), 0m);
                        }
                    }
                    else if (discRate <= LoginUserSession._userMaxDiscRate)
                    {
                        decimal discvalue = rowData.GetDecimalTValue(grossName) * discRate / 100;
                        rowData.AssignKeyValue(discName, discvalue);
                        var disc1 = rowData.GetDecimalTValue(FMCGCols.QtyInBU.ToString());
                        if (disc1 > 0)
                        {
                            rowData.AssignKeyValue(FMCGCols.DiscPerPiece.ToString(), discvalue / disc1);
                        }
                    }
                    else
                    {
                        rowData.AssignKeyValue(discRateName, 0m);
                        rowData.AssignKeyValue(discName, 0m);
                        rowData.AssignKeyValue(FMCGCols.DiscPerPiece.ToString(), 0m);
                    }
                }
                else
                {
                    // With no rate at all, the discount is driven from DiscPerPiece instead.
                    DiscPerPieceValues(rowData);
                }
            }
        }
        #endregion

        #region " GetAddlDiscValue "
        /// <summary>
        /// To Get Additional Discount Value
        /// </summary>
        public void GetAddlDiscValue(FTransDynamicData rowData, string addlDiscRateName, string addlDiscName,
                             string grossName, string discName, FTransDynamicData headerData)
        {
            // As with the main discount, a row without the rate column is left alone.
            if (rowData._MyDict.ContainsKey(addlDiscRateName))
            {
                decimal addlDiscRate = rowData.GetDecimalTValue(addlDiscRateName);
                // A typed amount with no rate gets its rate from that amount against Gross less
                // Disc, whatever CalcAllDiscByGross says.
                if (addlDiscRate == 0 && rowData.GetDecimalTValue(addlDiscName) > 0)
                {
                    decimal lineValue = rowData.GetDecimalTValue(grossName) - rowData.GetDecimalTValue(discName);
                    var rate1 = new FMCGTransHelper().DiscRateCalculation(rowData.GetDecimalTValue(addlDiscName), lineValue);
                    rowData.AssignKeyValue(addlDiscRateName, rate1);
                    addlDiscRate = rowData.GetDecimalTValue(addlDiscRateName);
                }
                if (addlDiscRate != 0)
                {
                    if (LoginUserSessionForDataLib._userId == 1)
                    {
                        if (addlDiscRate <= 100)
                        {
                            // CalcAllDiscByGross chooses the base, either Gross alone or Gross
                            // less Disc. With Gross 530, Disc 53 and a rate of 2, the amount is
                            // 10.6 or 477 × 2 / 100 = 9.54.
                            if (headerData.GetBooleanTValue(FMCGCols.CalcAllDiscByGross.ToString()))
                            {
                                rowData.AssignKeyValue(addlDiscName, rowData.GetDecimalTValue(grossName) * addlDiscRate / 100);
                            }
                            else
                            {
                                rowData.AssignKeyValue(addlDiscName, (rowData.GetDecimalTValue(grossName) - rowData.GetDecimalTValue(discName)) * addlDiscRate / 100);
                            }
                        }
                        else
                        {
                            rowData.AssignKeyValue(addlDiscRateName, 0m);
                            rowData.AssignKeyValue(addlDiscName, 0m);
                        }
                    }
                    else if (addlDiscRate <= LoginUserSession._userMaxDiscRate)
                    {
                        if (headerData.GetBooleanTValue(FMCGCols.CalcAllDiscByGross.ToString()))
                        {
                            rowData.AssignKeyValue(addlDiscName, rowData.GetDecimalTValue(grossName) * addlDiscRate / 100);
                        }
                        else
                        {
                            rowData.AssignKeyValue(addlDiscName, (rowData.GetDecimalTValue(grossName) - rowData.GetDecimalTValue(discName)) * addlDiscRate / 100);
                        }
                    }
                    else
                    {
                        rowData.AssignKeyValue(addlDiscRateName, 0m);
                        rowData.AssignKeyValue(addlDiscName, 0m);
                    }
                }
                else
                {
                    // Unlike the main discount, a zero rate clears the additional amount.
                    rowData.AssignKeyValue(addlDiscName, 0m);
                }
            }
        }
        #endregion

        #region " Calulate SPLDiscValue "
        /// <summary>
        /// To Calculate SchDiscValue
        /// </summary>
        public void GetSplDiscValue(FTransDynamicData rowData, string schDiscRateName, string schDiscName, string grossName,
                                     string discName, string addlDisc, FTransDynamicData headerData)
        {
            // Disc and AddlDisc are read from their FCols keys, not from the discName and addlDisc
            // parameters.
            if (rowData._MyDict.ContainsKey(schDiscRateName))
            {
                decimal discount = rowData.GetDecimalTValue(FCols.Disc.ToString());
                decimal addlDiscount = rowData.GetDecimalTValue(FCols.AddlDisc.ToString());
                decimal schDiscRate = rowData.GetDecimalTValue(schDiscRateName);
                decimal totalDisc = discount + addlDiscount;

                // No rate is derived from a typed amount here, and a zero rate clears SchDisc. The
                // caps follow the other discounts: 100 for user id 1 and the session maximum for
                // everyone else, with rate and amount cleared above the cap.
                if (schDiscRate != 0)
                {
                    if (LoginUserSessionForDataLib._userId == 1)
                    {
                        if (schDiscRate <= 100)
                        {
                            // The base is Gross, or Gross less Disc and AddlDisc. With 530, 53 and
                            // 9.54 at a rate of 1, the amount is 5.3 on Gross or 4.6746 on the
                            // reduced base.
                            if (headerData.GetBooleanTValue(FMCGCols.CalcAllDiscByGross.ToString()))
                            {
                                rowData.AssignKeyValue(schDiscName, rowData.GetDecimalTValue(grossName) * schDiscRate / 100);
                            }
                            else
                            {
                                rowData.AssignKeyValue(schDiscName, (rowData.GetDecimalTValue(grossName) - totalDisc) * schDiscRate / 100);
                            }
                        }
                        else
                        {
                            rowData.AssignKeyValue(schDiscRateName, 0m);
                            rowData.AssignKeyValue(schDiscName, 0m);
                        }
                    }
                    else if (schDiscRate <= LoginUserSession._userMaxDiscRate)
                    {
                        if (headerData.GetBooleanTValue(FMCGCols.CalcAllDiscByGross.ToString()))
                        {
                            rowData.AssignKeyValue(schDiscName, rowData.GetDecimalTValue(grossName) * schDiscRate / 100);
                        }
                        else
                        {
                            rowData.AssignKeyValue(schDiscName, (rowData.GetDecimalTValue(grossName) - totalDisc) * schDiscRate / 100);
                        }
                    }
                    else
                    {
                        rowData.AssignKeyValue(schDiscRateName, 0m);
                        rowData.AssignKeyValue(schDiscName, 0m);
                    }
                }
                else
                {
                    rowData.AssignKeyValue(schDiscName, 0m);
                }
            }
        }
        #endregion

        #endregion

        #region " Bill Value & Balance "

        #region " CalculateBVBfrRoundoff "
        /// <summary>
        ///  To Calculate BVBfrRoundoff,BillDisc,TotalValue,BillValue and Balance
        /// </summary>
        public void CalculateBVBfrRoundoff(BFD bfd, FTransFeaturesData configData)
        {
            var bodyData = _dexph.GetBodyDataSource(bfd).ToList();
            if (bodyData != null)
            {
                // The bill before roundoff is the sum of the line NET values, plus the total
                // charges, less the detail discount, less the bill discount. With 1000 + 20 - 10 =
                // 1010 and a 1 percent bill discount, the result is 999.9.
                decimal totalNet = bodyData.Sum(x => x.GetDecimalTValue(FCols.NET.ToString()));
                // The bill discount is taken on the total after charges and detail discount. It
                // must be stored before the next line reads it back from the header.
                decimal totalNetWithCharges = this.CalculateNetWithCD(totalNet, configData);
                this.CalculateBillDisc(configData, totalNetWithCharges);
                decimal value = totalNetWithCharges - configData._headerData.GetDecimalTValue(FMCGCols.BillDisc.ToString());
                configData._headerData.AssignKeyValue(FCols.BvBfrRoundoff.ToString(), value);
            }
        }

        public decimal CalculateNetWithCD(decimal net, FTransFeaturesData configData)
        {
            // Only computes from header values and writes nothing. LTotalDisc and CDTotalCharges
            // must already be set on the header.
            decimal detailDisc = configData._headerData.GetDecimalTValue(FCols.LTotalDisc.ToString());
            decimal otherCharges = configData._headerData.GetDecimalTValue(FCols.CDTotalCharges.ToString());
            return net + otherCharges - detailDisc;
        }

        /// <summary>
        /// To Calculate Bill Disc
        /// </summary>
        public void CalculateBillDisc(FTransFeaturesData configData, decimal netBV)
        {
            // Overwritten on every call, so BillDisc always follows the current BillDiscRate, and
            // a rate of 0 gives 0.
            configData._headerData.AssignKeyValue(FMCGCols.BillDisc.ToString(), netBV * configData._headerData.GetDecimalTValue(FMCGCols.BillDiscRate.ToString()) / 100);
        }
        #endregion

        #region " CalculateBillValueAndBalance "
        /// <summary>
        ///  To CalculateBillValueAndBalance
        /// </summary>
        public void CalculateBillValueAndBalance(FTransFeaturesData configData)
        {
            // CalculateBalance reads the BillValue that CalculateBV writes, so this order is
            // required.
            CalculateBV(configData);
            CalculateBalance(configData);
        }

        #region " CalculateBV "
        /// <summary>
        ///  To CalculateBV
        /// </summary>
        public void CalculateBV(FTransFeaturesData configData)
        {
            // SetRounoff on _fth runs before Roundoff is read, and both branches come to
            // BvBfrRoundoff plus Roundoff. For example, 999.9 with 0.1 gives 1000, and 1000.4 with
            // −0.4 gives 1000.
            decimal bill = configData._headerData.GetDecimalTValue(FCols.BvBfrRoundoff.ToString());
            _fth.SetRounoff(FCols.BillValue.ToString(), bill, configData._headerData);
            decimal roundoff = configData._headerData.GetDecimalTValue(FCols.Roundoff.ToString());
            if (roundoff < 0)
            {
                configData._headerData.AssignKeyValue(FCols.BillValue.ToString(), bill - Math.Abs(roundoff));
            }
            else
            {
                configData._headerData.AssignKeyValue(FCols.BillValue.ToString(), bill + roundoff);
            }
            // SaleReturnAmt is recomputed so it follows the new BillValue.
            CalculateTotalValue(configData);
        }
        #endregion
        /// <summary>
        ///  To AssignCashCardValues
        /// </summary>
        public void AssignCashCardValues(FTransFeaturesData configData)
        {
            // Works only when the Body tab's grid has rows. Paid means card plus cash, plus
            // redeemed loyalty points when that option is on, so BillValue 1000 with card 300 and
            // cash 500 leaves 200 unpaid.
            BFD cashcardBFD = new LandevelDesignerHelper().GetBFD(FTabs.Body.ToString(), configData);
            if (_dexph.GetBodyDataSource(cashcardBFD).ToList().Count > 0)
            {
                decimal billValue = configData._headerData.GetDecimalTValue(FCols.BillValue.ToString());

                decimal creditCardAmt = configData._headerData.GetDecimalTValue(FMCGCols.CardAmt.ToString());
                decimal cashAmount = configData._headerData.GetDecimalTValue(FMCGCols.CashAmt.ToString());
                decimal totalAmt;
                if (LoginUserOptions.EnableLoyalityPoints)
                {
                    decimal loyPointsAmount = configData._headerData.GetDecimalTValue(FCols.RedeemedLoyalityPts.ToString());
                    totalAmt = creditCardAmt + cashAmount + loyPointsAmount;
                }
                else
                {
                    totalAmt = creditCardAmt + cashAmount;
                }
                // On a sale the whole unpaid part goes to Balance and the other payment fields
                // are zeroed.
                if (configData._headerData.GetBooleanTValue(FCols.BSale.ToString()))
                {
                    configData._headerData.AssignKeyValue(FCols.CreditAmount.ToString(), 0m);
                    configData._headerData.AssignKeyValue(FCols.ChequeAmount.ToString(), 0m);
                    configData._headerData.AssignKeyValue(FCols.ECredit.ToString(), 0m);
                    configData._headerData.AssignKeyValue(FCols.Refund.ToString(), 0m);
                    configData._headerData.AssignKeyValue(FCols.Balance.ToString(), billValue - totalAmt);
                }
                else
                {
                    // Otherwise a positive unpaid part goes to a single field. With BCredit it
                    // goes to ChequeAmount, with BCheque to ECredit, and in all other cases to
                    // CreditAmount. Balance stays zero.
                    if (billValue - totalAmt > 0)
                    {
                        if (configData._headerData.GetBooleanTValue(FCols.BCredit.ToString()))
                        {
                            configData._headerData.AssignKeyValue(FCols.CreditAmount.ToString(), 0m);
                            configData._headerData.AssignKeyValue(FCols.ChequeAmount.ToString(), billValue - totalAmt);
                            configData._headerData.AssignKeyValue(FCols.ECredit.ToString(), 0m);
                            configData._headerData.AssignKeyValue(FCols.Refund.ToString(), 0m);
                            configData._headerData.AssignKeyValue(FCols.Balance.ToString(), 0m);
                        }
                        else if (configData._headerData.GetBooleanTValue(FCols.BCheque.ToString()))
                        {
                            configData._headerData.AssignKeyValue(FCols.CreditAmount.ToString(), 0m);
                            configData._headerData.AssignKeyValue(FCols.ChequeAmount.ToString(), 0m);
                            configData._headerData.AssignKeyValue(FCols.ECredit.ToString(), billValue - totalAmt);
                            configData._headerData.AssignKeyValue(FCols.Refund.ToString(), 0m);
                            configData._headerData.AssignKeyValue(FCols.Balance.ToString(), 0m);
                        }
                        else
                        {
                            configData._headerData.AssignKeyValue(FCols.CreditAmount.ToString(), billValue - totalAmt);
                            configData._headerData.AssignKeyValue(FCols.ChequeAmount.ToString(), 0m);
                            configData._headerData.AssignKeyValue(FCols.ECredit.ToString(), 0m);
                            configData._headerData.AssignKeyValue(FCols.Refund.ToString(), 0m);
                            configData._headerData.AssignKeyValue(FCols.Balance.ToString(), 0m);
                        }
                    }
                    else
                    {
                        // Outside a sale, full payment or overpayment zeroes all five fields,
                        // Refund included.
                        configData._headerData.AssignKeyValue(FCols.CreditAmount.ToString(), 0m);
                        configData._headerData.AssignKeyValue(FCols.ChequeAmount.ToString(), 0m);
                        configData._headerData.AssignKeyValue(FCols.ECredit.ToString(), 0m);
                        configData._headerData.AssignKeyValue(FCols.Refund.ToString(), 0m);
                        configData._headerData.AssignKeyValue(FCols.Balance.ToString(), 0m);
                    }
                }
            }
        }

        #region " CalculateRefund "
        /// <summary>
        /// To Calculate Refund
        /// </summary>
        public void CalculateRefund(FTransDynamicData headerData)
        {
            // Skipped for sales. Credit, cheque and e-credit together are compared with the unpaid
            // part, which is BillValue less card, cash and any loyalty points.
            if (!headerData.GetBooleanTValue(FCols.BSale.ToString()))
            {
                decimal billvalue = headerData.GetDecimalTValue(FCols.BillValue.ToString());
                decimal creditCardAmount = headerData.GetDecimalTValue(FMCGCols.CardAmt.ToString());
                decimal cashAmount = headerData.GetDecimalTValue(FMCGCols.CashAmt.ToString());
                decimal totalAmt = 0;
                if (LoginUserOptions.EnableLoyalityPoints)
                {
                    decimal loyPointsAmount = headerData.GetDecimalTValue(FCols.RedeemedLoyalityPts.ToString());
                    totalAmt = creditCardAmount + cashAmount + loyPointsAmount;
                }
                else
                {
                    totalAmt = creditCardAmount + cashAmount;
                }
                decimal creditAmt = headerData.GetDecimalTValue(FCols.CreditAmount.ToString());
                decimal chequeAmt = headerData.GetDecimalTValue(FCols.ChequeAmount.ToString());
                decimal eCreditAmt = headerData.GetDecimalTValue(FCols.ECredit.ToString());
                if (billvalue >= 0)
                {
                    // When they cover the unpaid part, the excess is refunded. A bill of 1000 with
                    // 800 paid and 300 on account gives Refund 100 and Balance 0.
                    if ((creditAmt + chequeAmt + eCreditAmt) >= (billvalue - totalAmt))
                    {
                        headerData.AssignKeyValue(FCols.Refund.ToString(), creditAmt + chequeAmt + eCreditAmt - (billvalue - totalAmt));
                        headerData.AssignKeyValue(FCols.Balance.ToString(), 0m);
                    }
                    else
                    {
                        // When they cover less than the unpaid part, but not less than the bill
                        // itself, neither Refund nor Balance is changed.
                        if ((creditAmt + chequeAmt + eCreditAmt) < billvalue)
                        {
                            headerData.AssignKeyValue(FCols.Refund.ToString(), 0m);
                            headerData.AssignKeyValue(FCols.Balance.ToString(), (billvalue - totalAmt) - (creditAmt + chequeAmt + eCreditAmt));
                        }
                    }
                }
                else
                {
                    // A negative BillValue refunds all three account amounts in full and clears
                    // Balance.
                    headerData.AssignKeyValue(FCols.Refund.ToString(), creditAmt + chequeAmt + eCreditAmt);
                    headerData.AssignKeyValue(FCols.Balance.ToString(), 0m);
                }
            }
        }
        #endregion

        #region " Calculate Bill Value & Balance In Edit Mode "
        /// <summary>
        /// To Calculate Bill Value & Balance In Edit Mode
        /// </summary>
        public void BillValueAndBalanceCalculationInEditMode(FTransFeaturesData configData)
        {
            // Uses the Roundoff already on the header without calling SetRounoff, so a saved
            // document keeps its roundoff. BillValue becomes BvBfrRoundoff plus Roundoff.
            if (configData._headerData.GetDecimalTValue(FCols.Roundoff.ToString()) < 0)
            {
                configData._headerData.AssignKeyValue(FCols.BillValue.ToString(), configData._headerData.GetDecimalTValue(FCols.BvBfrRoundoff.ToString()) - Math.Abs(configData._headerData.GetDecimalTValue(FCols.Roundoff.ToString())));
            }
            else
            {
                configData._headerData.AssignKeyValue(FCols.BillValue.ToString(), configData._headerData.GetDecimalTValue(FCols.BvBfrRoundoff.ToString()) + configData._headerData.GetDecimalTValue(FCols.Roundoff.ToString()));
            }
            decimal creditCardAmt = configData._headerData.GetDecimalTValue(FMCGCols.CardAmt.ToString());
            decimal cashAmount = configData._headerData.GetDecimalTValue(FMCGCols.CashAmt.ToString());
            decimal totalAmt;
            // Loyalty points count only when the option is on and the header also has that member.
            if (LoginUserOptions.EnableLoyalityPoints)
            {
                if (configData._headerData._MyDict.ContainsKey(FCols.RedeemedLoyalityPts.ToString()))
                {
                    decimal loyPointsAmount = configData._headerData.GetDecimalTValue(FCols.RedeemedLoyalityPts.ToString());
                    totalAmt = creditCardAmt + cashAmount + loyPointsAmount;
                }
                else
                {
                    totalAmt = creditCardAmt + cashAmount;
                }
            }
            else
            {
                totalAmt = creditCardAmt + cashAmount;
            }
            // Documents with BCRef set keep their Balance as it is.
            if (!configData._headerData.GetBooleanTValue(FCols.BCRef.ToString()))
            {
                configData._headerData.AssignKeyValue(FCols.Balance.ToString(), configData._headerData.GetDecimalTValue(FCols.BillValue.ToString()) - totalAmt);
            }
        }
        #endregion

        #region " CalculateTotalValue "

        /// <summary>
        /// SaleReturnAmt is BillValue less card, cash and, with the option on, loyalty points. It
        /// is overwritten on each call and can go negative.
        /// </summary>
        private void CalculateTotalValue(FTransFeaturesData configData)
        {
            decimal billValue = configData._headerData.GetDecimalTValue(FCols.BillValue.ToString());

            decimal creditCardAmt = configData._headerData.GetDecimalTValue(FMCGCols.CardAmt.ToString());
            decimal cashAmount = configData._headerData.GetDecimalTValue(FMCGCols.CashAmt.ToString());
            decimal totalAmount;
            if (LoginUserOptions.EnableLoyalityPoints)
            {
                decimal loyPointsAmount = configData._headerData.GetDecimalTValue(FCols.RedeemedLoyalityPts.ToString());
                totalAmount = creditCardAmt + cashAmount + loyPointsAmount;
            }
            else
            {
                totalAmount = creditCardAmt + cashAmount;
            }
            configData._headerData.AssignKeyValue(FCols.SaleReturnAmt.ToString(), billValue - totalAmount);
        }
        /// <summary>
        /// Uses the same paid figure as edit mode, counting loyalty only when the member exists. It
        /// reads BillValue, so CalculateBV must run first, and a BCRef document keeps its Balance.
        /// </summary>
        private void CalculateBalance(FTransFeaturesData configData)
        {
            decimal creditCardAmt = configData._headerData.GetDecimalTValue(FMCGCols.CardAmt.ToString());
            decimal cashAmount = configData._headerData.GetDecimalTValue(FMCGCols.CashAmt.ToString());
            decimal totalAmt;
            if (LoginUserOptions.EnableLoyalityPoints)
            {
                if (configData._headerData._MyDict.ContainsKey(FCols.RedeemedLoyalityPts.ToString()))
                {
                    decimal loyPointsAmount = configData._headerData.GetDecimalTValue(FCols.RedeemedLoyalityPts.ToString());
                    totalAmt = creditCardAmt + cashAmount + loyPointsAmount;
                }
                else
                {
                    totalAmt = creditCardAmt + cashAmount;
                }
            }
            else
            {
                totalAmt = creditCardAmt + cashAmount;
            }
            if (!configData._headerData.GetBooleanTValue(FCols.BCRef.ToString()))
            {
                configData._headerData.AssignKeyValue(FCols.Balance.ToString(), configData._headerData.GetDecimalTValue(FCols.BillValue.ToString()) - totalAmt);
            }
        }
        #endregion

        #endregion
        #endregion
        /// <summary>
        /// The amount an additional or scheme discount's rate is taken on, as GetAddlDiscValue and
        /// GetSplDiscValue take it: the row's Gross with CalcAllDiscByGross ticked, else Gross less
        /// the discount (and, for the scheme discount, the additional discount), so that the rate
        /// worked out from a typed amount gives that amount back.
        /// </summary>
        public decimal DiscBaseValue(FTransDynamicData rowData, FTransDynamicData headerData, bool schemeDisc)
        {
            // With Gross 530, Disc 53 and AddlDisc 9.54, the scheme base is 467.46 and the
            // additional-discount base is 477, unless CalcAllDiscByGross makes both 530.
            decimal gross = rowData.GetDecimalTValue(FMCGCols.Gross.ToString());
            if (headerData.GetBooleanTValue(FMCGCols.CalcAllDiscByGross.ToString()))
            {
                return gross;
            }
            return gross - rowData.GetDecimalTValue(FCols.Disc.ToString()) - (schemeDisc ? rowData.GetDecimalTValue(FCols.AddlDisc.ToString()) : 0m);
        }

        /// <summary>
        /// Returns the percentage that disc is of value, or 0 unless 0 &lt; disc ≤ value. So 53 of
        /// 530 gives 10, while 600 of 530 gives 0 rather than a rate over 100.
        /// </summary>
        public decimal DiscRateCalculation(decimal disc, decimal value)
        {
            if (value > 0 && disc > 0 && value >= disc)
            {
                return (disc / value) * 100;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Returns the plain product of the two under the same guard as DiscRateCalculation. Value
        /// 530 with disc 10 gives 5300, and a disc above value gives 0.
        /// </summary>
        public decimal DiscCalculationInBody(decimal disc, decimal value)
        {
            if (value > 0 && disc > 0 && value >= disc)
            {
                return value * disc;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// To Delete All Rows From  StockLedger
        /// </summary>
        public string DeletedAllRowsFromStockLedgerQuery(long transId)
        {
            StringBuilder query = new StringBuilder();
            // Rows are deleted only when one exists, from the stock ledger and the stock valuation.
            // The text is meant to be run as one batch.
            query.AppendLine("If Exists(select top(1) TransId from dbo." + FTables.FI_Trans_FMCG_StockLedger.ToString() + " where TransId = " + transId + 
                " ) Delete from dbo." + FTables.FI_Trans_FMCG_StockLedger.ToString() + " where TransId = " + transId);
            query.AppendLine("If Exists(select top(1) TransId from dbo." + FTables.FI_Trans_FMCG_StockValuation.ToString() + " where TransId = " + transId + 
                " ) Delete from dbo." + FTables.FI_Trans_FMCG_StockValuation.ToString() + " where TransId = " + transId);
            // Only the text is built and nothing runs until the caller executes it. Each of the
            // two lines checks and deletes on its own.
            return query.ToString();
        }
        /// <summary>
        /// To Update FMCG Current Stock From Stock Ledger
        /// </summary>
        public string FMCGCurrentStockUpdationQuery(long transId)
        {
            // Returns exec text for the stored procedure named by the SPName member, with transId
            // as its one argument; the caller must execute it.
            return "exec " + SPName.UpdateFMCGCurrentStockFromStockLedger.ToString() + " " + transId.ToString();
        }

        /// <summary>
        /// To Update FMCG Current Stock
        /// </summary>
        public string FMCGUpdateFcurrentStockQueryInDelete(long transId)
        {
            // Returns exec text for the stored procedure used on delete, with transId appended as
            // its one argument; nothing is executed here.
            return "exec " + SPName.UpdateFMCGCurrentStockFromFStockLedgerInDelete.ToString() + " " + transId;
        }


        public string DeleteFStockLedgerData(long transid)
        {
            // Unlike the pair built by DeletedAllRowsFromStockLedgerQuery, this delete has no
            // existence check and targets FStockLedger.
            return " delete from dbo.FStockLedger where TransId = " + transid.ToString();
        }

        #region " CalculateBalanceForSIInEditMode "
        /// <summary>
        /// To Calculate Balance For SI In EditMode
        /// </summary>
        public void CalculateBalanceForSIInEditMode(FTransFeaturesData configData)
        {
            // BillValue is rebuilt from the stored BvBfrRoundoff and Roundoff as in edit mode, and
            // TotalSales is set from the NET column of the Body tab's rows through FIDevExpHelper.
            BFD bfdBody = new LandevelDesignerHelper().GetBFD(FTabs.Body.ToString(), configData);
            if (configData._headerData.GetDecimalTValue(FCols.Roundoff.ToString()) < 0)
            {
                configData._headerData.AssignKeyValue(FCols.BillValue.ToString(), configData._headerData.GetDecimalTValue(FCols.BvBfrRoundoff.ToString()) - Math.Abs(configData._headerData.GetDecimalTValue(FCols.Roundoff.ToString())));
            }
            else
            {
                configData._headerData.AssignKeyValue(FCols.BillValue.ToString(), configData._headerData.GetDecimalTValue(FCols.BvBfrRoundoff.ToString()) + configData._headerData.GetDecimalTValue(FCols.Roundoff.ToString()));
            }
            decimal totalSale = new FIDevExpHelper().GetSumValueForTotalSale(bfdBody, FCols.NET.ToString());
            configData._headerData.AssignKeyValue(FCols.TotalSales.ToString(), totalSale);
            decimal billValue = configData._headerData.GetDecimalTValue(FCols.BillValue.ToString());
            decimal creditCardAmt = configData._headerData.GetDecimalTValue(FMCGCols.CardAmt.ToString());
            decimal cashAmount = configData._headerData.GetDecimalTValue(FMCGCols.CashAmt.ToString());
            decimal eCredit = configData._headerData.GetDecimalTValue(FCols.ECredit.ToString());
            decimal crediCdCredit = configData._headerData.GetDecimalTValue(FCols.CreditAmount.ToString());
            decimal chequeCredit = configData._headerData.GetDecimalTValue(FCols.ChequeAmount.ToString());
            decimal cvAmt = configData._headerData.GetDecimalTValue(FMCGCols.CVAmount.ToString());
            decimal totAmt = 0;
            if (LoginUserOptions.EnableLoyalityPoints)
            {
                decimal loyPointsAmount = configData._headerData.GetDecimalTValue(FCols.RedeemedLoyalityPts.ToString());
                // In this balance CVAmount also counts as paid, and credit, cheque and e-credit
                // are taken off as well. Once a refund exists, Balance is left alone.
                totAmt = creditCardAmt + cashAmount + cvAmt + loyPointsAmount;
            }
            else
            {
                totAmt = creditCardAmt + cashAmount + cvAmt;
            }
            // SaleReturnAmt counts card, cash and loyalty only, without CVAmount, so it can differ
            // from Balance. With bill 1000, card 200, cash 300, CVAmount 100, credit 150 and
            // e-credit 50, Balance is 200 while SaleReturnAmt is 500.
            CalculateTotalValue(configData);
            // Balance is set only while no refund is recorded.
            if (configData._headerData.GetDecimalTValue(FCols.Refund.ToString()) == 0)
            {
                configData._headerData.AssignKeyValue(FCols.Balance.ToString(), billValue - totAmt - (crediCdCredit + chequeCredit + eCredit));
            }
        }
        #endregion
        #region " GetLastPAndSRates "
        /// <summary>
        /// To Get Last Purchase and Sales Rates
        /// </summary>
        public void GetLastPAndSRates(LandevelMenuItemData fmData, FTransDynamicData rowData)
        {
            // Without a positive batch id, all four last-rate fields are zeroed and no query runs.
            long batchId = rowData.GetCMDTValue(FMCGCols.BatchId.ToString()).Id;
            if (batchId > 0)
            {
                // Two TOP(1) subqueries each take one CaseRate and PieceRate for the batch from
                // voucher lines whose menu item is in their list; the first list fills the LastS
                // columns and the second the LastP columns. Each is ordered by VS and then by VN
                // descending. The FULL OUTER JOIN on 1 = 1 yields one row when either side
                // matches, and ISNULL turns the empty side into 0.
                string query = @"SELECT 
	ISNULL(query2.LastPCaseRate, 0)as LastPCaseRate,
	ISNULL(query2.LastPPieceRate, 0) as LastPPieceRate ,
	ISNULL(query1.LastSCaseRate, 0) AS LastSCaseRate,
    ISNULL(query1.LastSPieceRate, 0) AS LastSPieceRate	
FROM ( 
    SELECT TOP(1) CaseRate as LastSCaseRate, PieceRate as LastSPieceRate
    FROM dbo.FI_Trans_FMCG_Products a
    JOIN dbo.Voucher v ON v.TransId = a.TransId
    WHERE a.BatchId = " + batchId.ToString() + @"
    AND v.MenuItemId IN (SELECT MenuItemId FROM dbo.GetMultiMenuItemIds('6230,6235'))
    ORDER BY v.VS, v.VN DESC
) AS query1
FULL OUTER JOIN ( 
    SELECT TOP(1) CaseRate as LastPCaseRate, PieceRate as LastPPieceRate
    FROM dbo.FI_Trans_FMCG_Products a
    JOIN dbo.Voucher v ON v.TransId = a.TransId
    WHERE a.BatchId =  " + batchId.ToString() + @"
    AND v.MenuItemId IN (SELECT MenuItemId FROM dbo.GetMultiMenuItemIds('6216,6214'))
	ORDER BY v.VS, v.VN DESC
) AS query2 ON 1 = 1;";

                DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
                // No row comes back only when neither list has a line for the batch, and then all
                // four fields are set to 0. A failure while assigning is swallowed, which can
                // leave some fields updated and others not.
                if (dt != null && dt.Rows.Count > 0)
                {
                    try
                    {
                        // To Assign Purchase Rates and Sale Rates
                        rowData.AssignKeyValue(FMCGCols.LastPCaseRate.ToString(), dt.Rows[0]["LastPCaseRate"]);
                        rowData.AssignKeyValue(FMCGCols.LastPPieceRate.ToString(), dt.Rows[0]["LastPPieceRate"]);

                        rowData.AssignKeyValue(FMCGCols.LastSCaseRate.ToString(), dt.Rows[0]["LastSCaseRate"]);
                        rowData.AssignKeyValue(FMCGCols.LastSPieceRate.ToString(), dt.Rows[0]["LastSPieceRate"]);
                    }
                    catch (Exception)
                    {
                    }
                }
                else
                {
                    rowData.AssignKeyValue(FMCGCols.LastPCaseRate.ToString(), 0m);
                    rowData.AssignKeyValue(FMCGCols.LastPPieceRate.ToString(), 0m);
                    rowData.AssignKeyValue(FMCGCols.LastSCaseRate.ToString(), 0m);
                    rowData.AssignKeyValue(FMCGCols.LastSPieceRate.ToString(), 0m);
                }
            }
            else
            {
                rowData.AssignKeyValue(FMCGCols.LastPCaseRate.ToString(), 0m);
                rowData.AssignKeyValue(FMCGCols.LastPPieceRate.ToString(), 0m);
                rowData.AssignKeyValue(FMCGCols.LastSCaseRate.ToString(), 0m);
                rowData.AssignKeyValue(FMCGCols.LastSPieceRate.ToString(), 0m);
            }
        }
        #endregion
        #endregion
        #endregion
    }
    #endregion
}
