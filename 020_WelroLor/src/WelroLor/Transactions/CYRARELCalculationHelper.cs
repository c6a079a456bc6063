/*
 * Computes the figures of the CYRAREL transaction screens. For each body row and for the
 * single-product strip it derives gross, up to three discounts, GMD, assessable value, GST amounts
 * and net. For the header it builds the value before round-off, the bill value, balance and
 * refund, the split of the payment over cash, card and four UPI tenders, and loyalty points. All
 * values live in FTransDynamicData dictionaries and each step reads what the step before it wrote,
 * so CYRARELCalculations and CYRARELHeaderCalculations fix the per-row order, and
 * CalculateBVBfrRoundoff must run before CalculateBV, whose BillValue the balance and tender
 * methods read. Product, unit, rate, tax and barcode data come straight from SQL queries, RowName
 * lets one pipeline serve grids that store the same values under different column names, and the
 * _fth helper supplies round-off and rate lookups.
 */
using BelveRel.ERPTransactions;
using CalveRel.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using System.Linq;
using CalroVio.Enums;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Controls;
using FI_SessionLib.Constants;
using System.Windows;
using System.Collections.ObjectModel;
using BelveLin.Helpers;
using FI_TransDesigner.Loyalti;
using System.Windows.Documents;

namespace WelroLor.Transactions
{
    /// <summary>
    /// Holds one instance field, _fth, and the static name map. Every other helper it uses
    /// (FIDevExpHelper, FusilDesignerHelper, CYRARELTransHelper, GetDataBaseResultHelper) is
    /// created inside the call that needs it, so the methods share state only through the header
    /// and row dictionaries they are given.
    /// </summary>
    public struct CYRARELCalculationHelper
    {
        /// <summary>
        /// Helper used for round-off in CalculateBV, for the price-list and tax-rate lookups in
        /// AssignProductRates and AssignTaxes, and for product properties in
        /// PropertiesForStockAudit.
        /// </summary>
        FusilTransHelper _fth;
               
        /// <summary>
        /// The purchase return, sales return, material return and stock transfer to branch grids
        /// (RGFPRDesign, RGFSRDesign, RGFMRTDesign, RGFSTTBDesign) hold the shared FI columns,
        /// ProductName, MainUnitQty, RATE, GROSS ... (FIProduct, FIQty ...),
        /// where the other CYRAREL grids hold Product, Qty, Rate, LnTotal ...; AV, the taxes and MRP
        /// are named alike.
        /// </summary>
        static readonly Dictionary<string, string> _fiNames = new Dictionary<string, string>
        {
            { FCols.Product.ToString(), FCols.ProductName.ToString() }, { FCols.Qty.ToString(), FCols.MainUnitQty.ToString() },
            { FCols.Rate.ToString(), FCols.RATE.ToString() }, { FCols.LnTotal.ToString(), FCols.GROSS.ToString() },
            { FCols.DiscRate.ToString(), FCols.DISCRATE.ToString() }, { FCols.Disc.ToString(), FCols.DISC.ToString() },
            { FCols.AddlDisc_Rate.ToString(), FCols.ADDLDISCRATE.ToString() }, { FCols.AddlDisc.ToString(), FCols.ADDLDISC.ToString() },
            { FCols.BatchDiscount.ToString(), FCols.GMD.ToString() }, { FCols.CGSTRate.ToString(), FCols.CGSTRATE.ToString() },
            { FCols.SGSTRate.ToString(), FCols.SGSTRATE.ToString() }, { FCols.IGSTRate.ToString(), FCols.IGSTRATE.ToString() },
            { FCols.Nett.ToString(), FCols.NET.ToString() },
        };

        /// <summary>
        /// The name under which the row holds the value the CYRAREL grids name col: the FI
        /// column's name on a row of those grids, else col's own.
        /// </summary>
        internal static string RowName(FTransDynamicData rowData, FCols col)
        {
            string fiName;
            // Both tests must pass: the column must have an FI name in _fiNames, and the row must
            // really hold that key. A row of a grid that uses the generic names therefore keeps
            // them, and a column with no entry in the map, such as MRP or AV, always comes back as
            // its own name.
            if (_fiNames.TryGetValue(col.ToString(), out fiName) && rowData._MyDict.ContainsKey(fiName))
            {
                // Example: on a purchase return row that holds MainUnitQty, RowName(row,
                // FCols.Qty) returns "MainUnitQty"; on a row without that key it returns "Qty".
                return fiName;
            }
            return col.ToString();
        }

        /// <summary>
        /// Puts the product on a row: its id under the grid's product column (RowName), the
        /// product itself under ProductId, which the stock rules read.
        /// </summary>
        internal static void AssignProduct(FTransDynamicData rowData, CommonMstData product)
        {
            // The grid column gets only the numeric id, while ProductId keeps the whole
            // CommonMstData, so code that needs the master record reads ProductId rather than the
            // grid column.
            rowData.AssignKeyValue(RowName(rowData, FCols.Product), product.Id);
            rowData.AddMemberToDict(FCols.ProductId.ToString(), FDataTypes.CommonMstData.ToString(), product);
        }

        /// <summary>
        /// Gross equals quantity times rate for whichever column pair is passed. The same method
        /// serves the body line (Qty, Rate) and the product strip (WOPQTY, WOPRATE).
        /// </summary>
        public void GetGrossValue(FTransDynamicData rowData, string qtyName, string rateName, string grossName)
        {
            // Plain product with no rounding: 3 × 12.50 gives 37.50. The caller chooses the names,
            // so the body passes its RowName-resolved Qty, Rate and LnTotal and the strip passes
            // its own quantity, rate and WOPGROSS.
            decimal cal = rowData.GetDecimalTValue(qtyName) * rowData.GetDecimalTValue(rateName);
            rowData.AssignKeyValue(grossName, cal);
        }
        /// <summary>
        /// Writes QtyInBU as CF times the row's quantity. The quantity is read through RowName, so
        /// FI grids use MainUnitQty. A CF of zero is treated as 1, so QtyInBU then equals the
        /// quantity instead of dropping to zero. Example: CF 12 and quantity 2 give 24.
        /// </summary>
        public void GetQtyInBUValue(FTransDynamicData rowData)
        {
            decimal cf = rowData.GetDecimalTValue(CYRARELColNames.CF.ToString());
            decimal qty = rowData.GetDecimalTValue(RowName(rowData, FCols.Qty));
            if (cf == 0)
            {
                cf = 1;
            }
            decimal qtyInBu = cf * qty;
            rowData.AssignKeyValue(CYRARELColNames.QtyInBU.ToString(), qtyInBu);
        }

        /// <summary>
        /// Derives RateInBU from Rate by dividing by CF, and only on rows that hold a RateInBU
        /// column. CalRateByRateInBU works the other way: CYRARELCalculations uses this direction
        /// after product rates are loaded, and CalAfterCFValuesByUnit uses the other after a unit
        /// change. Example: Rate 120 and CF 12 give RateInBU 10.
        /// </summary>
        public void CalRateInBUByRate(FTransDynamicData rowData)
        {
            if (rowData._MyDict.ContainsKey(CYRARELColNames.RateInBU.ToString()))
            {
                decimal cf = rowData.GetDecimalTValue(CYRARELColNames.CF.ToString());
                decimal rateInBu = rowData.GetDecimalTValue(CYRARELColNames.RateInBU.ToString());
                decimal rate = rowData.GetDecimalTValue(FCols.Rate.ToString());
                if (cf == 0)
                {
                    // Keeps the division below defined. With CF 0 the division would throw
                    // DivideByZeroException; with CF 1 RateInBU simply equals Rate.
                    cf = 1;
                }
                rateInBu = rate / cf;
                rowData.AssignKeyValue(CYRARELColNames.RateInBU.ToString(), rateInBu);
            }
        }

        /// <summary>
        /// Rebuilds Rate from RateInBU after CF has changed, so the price per base unit stays fixed
        /// while the selected unit changes. Example: RateInBU 10 and a new CF of 6 give Rate 60.
        /// </summary>
        public void CalRateByRateInBU(FTransDynamicData rowData)
        {
            if (rowData._MyDict.ContainsKey(CYRARELColNames.RateInBU.ToString()))
            {
                decimal cf = rowData.GetDecimalTValue(CYRARELColNames.CF.ToString());
                decimal rateInBu = rowData.GetDecimalTValue(CYRARELColNames.RateInBU.ToString());
                decimal rate = rowData.GetDecimalTValue(FCols.Rate.ToString());

                // An empty RateInBU is first seeded from the current Rate and stored. Traced with
                // CF 12, Rate 10 and RateInBU 0: RateInBU becomes 10, and the step below then sets
                // Rate to 120.
                if (rateInBu == 0)
                {
                    rateInBu = rate;
                    rowData.AssignKeyValue(CYRARELColNames.RateInBU.ToString(), rateInBu);
                }
                if (cf == 0)
                {
                    cf = 1;
                }
                // Rate is overwritten only for a positive RateInBU. A zero or negative value
                // leaves the existing Rate in place.
                if (rateInBu > 0)
                {
                    rate = cf * rateInBu;
                    rowData.AssignKeyValue(FCols.Rate.ToString(), rate);
                }
            }
        }

        /// <summary>
        /// Fills the discount amount from the rate. When only an amount was typed, it first derives
        /// the rate from that amount. Rows without the rate column are left untouched. The same
        /// method serves the body (resolved DiscRate, Disc and LnTotal) and the strip (WOPDISCRATE,
        /// WOPDISC and WOPGROSS).
        /// </summary>
        public void GetDiscValue(FTransDynamicData rowData, FTransDynamicData headerData, string discRateName,string discName, string grossName)
        {
            if (rowData._MyDict.ContainsKey(discRateName))
            {
                decimal discRate = rowData.GetDecimalTValue(discRateName);

                // Reverse case: a zero rate with a positive amount means the amount was entered by
                // hand. RSPDiscRateCalculation turns amount and gross into a rate, which is stored
                // and then used to recompute the amount below.
                if (discRate == decimal.Zero && rowData.GetDecimalTValue(discName) > decimal.Zero)
                {
                    decimal derivedRate = new CYRARELTransHelper().RSPDiscRateCalculation(rowData.GetDecimalTValue(discName),
                    rowData.GetDecimalTValue(grossName));
                    rowData.AssignKeyValue(discRateName, derivedRate);
                    // The rate is read back from the row instead of taken from derivedRate, so the
                    // amount below is computed from the value exactly as the row stores it.
                    discRate = rowData.GetDecimalTValue(discRateName);
                }

                if (discRate != decimal.Zero)
                {
                    // Example: gross 200 at rate 5 gives a discount of 200 × 5 / 100 = 10.
                    rowData.AssignKeyValue(discName,
                    (rowData.GetDecimalTValue(grossName) * discRate) / 100);
                }
                else
                {
                    // A zero rate with no positive amount, or a derived rate of zero, clears the
                    // amount, so a discount cannot outlive its rate.
                    rowData.AssignKeyValue(discName, decimal.Zero);
                }
            }
        }

        /// <summary>
        /// Caps the discount rate per user. The user with id 1 may go up to 100 percent; any other
        /// user may go up to LoginUserSession._userMaxDiscRate. A rate above the cap is reset to
        /// zero, not lowered to the cap, and a rate equal to the cap is kept. Example: with a cap
        /// of 10, a rate of 12 becomes 0 and a rate of 10 stays.
        /// </summary>
        public void CheckDiscRate(FTransDynamicData rowData, string discRateName)
        {
            decimal discRate = rowData.GetDecimalTValue(discRateName);
            if (LoginUserSessionForDataLib._userId == 1)
            {
                if (discRate > 100)
                {
                    rowData.AssignKeyValue(discRateName, decimal.Zero);
                }
            }
            else
            {
                if (discRate > LoginUserSession._userMaxDiscRate)
                {
                    rowData.AssignKeyValue(discRateName, decimal.Zero);
                }
            }
        }

        /// <summary>
        /// Same pattern as GetDiscValue, but the base is gross minus the first discount, so the
        /// additional discount is taken on what remains. Example: gross 200, discount 10 and rate 5
        /// give (200 − 10) × 5 / 100 = 9.5.
        /// </summary>
        public void GetAddlDiscValue(FTransDynamicData rowData, FTransDynamicData
            headerData, string addlDiscRateName,
            string addlDiscName, string grossName, string discName)
        {
            if (rowData._MyDict.ContainsKey(addlDiscRateName))
            {
                decimal addlDiscRate = rowData.GetDecimalTValue(addlDiscRateName);

                if (addlDiscRate == decimal.Zero && rowData.GetDecimalTValue(addlDiscName) > decimal.Zero)
                {
                    // The derived rate uses the same reduced base as the forward formula below, so
                    // both directions agree on what the rate applies to.
                    decimal addlvalue = rowData.GetDecimalTValue(grossName) - rowData.GetDecimalTValue(discName);
                    decimal derivedRate = new CYRARELTransHelper().RSPDiscRateCalculation(rowData.GetDecimalTValue(addlDiscName),
                    addlvalue);
                    rowData.AssignKeyValue(addlDiscRateName, derivedRate);
                    addlDiscRate = rowData.GetDecimalTValue(addlDiscRateName);
                }

                if (addlDiscRate != decimal.Zero)
                {
                    rowData.AssignKeyValue(addlDiscName,
                    ((rowData.GetDecimalTValue(grossName)- rowData.GetDecimalTValue(discName)) *
                    addlDiscRate) / 100);
                }
                else
                {
                    // A zero rate with no typed amount clears the additional discount.
                    rowData.AssignKeyValue(addlDiscName, decimal.Zero);
                }
            }
        }

        /// <summary>
        /// Third discount, taken on gross minus the discount minus the additional discount. Unlike
        /// the two before it, there is no reverse step: a zero rate clears the amount even when one
        /// was typed. Example: a base of 200 − 10 − 9.5 = 180.5 at rate 2 gives 3.61.
        /// </summary>
        public void GetSplDiscValue(FTransDynamicData rowData, FTransDynamicData headerData,
            string splDiscRateName, string splDiscName, string grossName, string discName, string addlDiscName1)
        {
            // Rows without SplDiscRate keep whatever SplDisc they hold, and
            // GetGMDLessAddlDiscValue still subtracts it.
            if (rowData._MyDict.ContainsKey(splDiscRateName))
            {
                decimal splDiscRate = rowData.GetDecimalTValue(splDiscRateName);

                if (splDiscRate != decimal.Zero)
                {
                    var sp = ((rowData.GetDecimalTValue(grossName) - rowData.GetDecimalTValue(discName) - rowData.GetDecimalTValue(addlDiscName1)) * splDiscRate) / 100;
                    rowData.AssignKeyValue(splDiscName,sp);
                }
                else
                {
                    rowData.AssignKeyValue(splDiscName, decimal.Zero);
                }
            }
        }

        /// <summary>
        /// Sets the header's BvBfrRoundoff, the value before round-off, as the sum of line amounts
        /// (Nett, NET on the FI grids) plus DC offers, minus cash discount, minus bill discount. The bill discount is
        /// computed on the net after cash discount and offers, so it must be calculated before the
        /// subtraction. TotalValue (the sale value) gets the grid's total-sale sum.
        /// </summary>
        public void CalculateBVBfrRoundoff(BFD bfd,FTransFeaturesData configData)
        {
            // The body rows are copied to a list so that Count and the first row can be read
            // below.
            var rowData = new FIDevExpHelper().GetBodyDataSource(bfd).ToList();
            decimal amount = default(decimal);

            if (rowData != null)
            {
                // Each row resolves its own net column, so FI grids contribute NET and the others
                // Nett.
                amount = (rowData.Sum(x => x.GetDecimalTValue(RowName(x, FCols.Nett))));
            }
            // The column for the total-sale sum is taken from the first row. With no rows it falls
            // back to the generic Nett name. The result goes to TotalValue at the end.
            var bv = new FIDevExpHelper().GetSumValueForTotalSale(bfd, rowData.Count > 0 ? RowName(rowData[0], FCols.Nett) : FCols.Nett.ToString());
            // Worked example: row nets of 500 and 300 sum to 800. With DCOffers 20 and
            // CashDiscount 50 the net is 770, a BillDiscRate of 10 gives BillDisc 77, and
            // BvBfrRoundoff becomes 693.
            var netAfterCDAndCharges = CalculateNetWithCD(amount,configData);
            // CalculateBillDisc writes BillDisc only for a positive rate. With a zero rate the
            // header keeps whatever BillDisc it already held, and that value is subtracted on the
            // next line.
            CalculateBillDisc(configData, netAfterCDAndCharges);
            var bv1 = netAfterCDAndCharges - configData._headerData.GetDecimalTValue(CYRARELColNames.BillDisc.ToString());
            configData._headerData.AssignKeyValue(FCols.BvBfrRoundoff.ToString(), bv1);
            configData._headerData.AssignKeyValue(FCols.TotalValue.ToString(), bv);
        }

        /// <summary>
        /// BillValue must be final before the balance, because CalculateBalance subtracts payments
        /// from it. Passing a loyalty card list also makes the balance step refresh RedeemValue.
        /// </summary>
        public void CalculateBillValueAndBalance(FTransFeaturesData configData, ObservableCollection<LoyalityCardsDefinationData> loyaltiCardsDefination = null)
        {
            CalculateBV(configData);
            CalculateBalance(configData,loyaltiCardsDefination);
        }

        /// <summary>
        /// BillValue ends up as BvBfrRoundoff rounded by the header's round-off type (SetRounoff,
        /// which also sets Roundoff) plus CDTotalCharges, so negative charges lower the bill.
        /// AbsTotalValue and TotalNet are then refreshed from the new BillValue.
        /// </summary>
        public void CalculateBV(FTransFeaturesData configData)
        {
            decimal totalValueBfrRoff = configData._headerData.GetDecimalTValue(FCols.BvBfrRoundoff.ToString());
            // SetRounoff writes the rounded value into BillValue, and that value is read back at
            // once. CDTotalCharges are added after rounding, so the charges themselves are not
            // rounded.
            _fth.SetRounoff(FCols.BillValue.ToString(), totalValueBfrRoff, configData._headerData);
            decimal rounded = configData._headerData.GetDecimalTValue(FCols.BillValue.ToString());
            decimal oc = configData._headerData.GetDecimalTValue(FCols.CDTotalCharges.ToString());
            if (oc < decimal.Zero)
            {
                configData._headerData.AssignKeyValue(FCols.BillValue.ToString(), rounded - Math.Abs(oc));
            }
            else
            {
                configData._headerData.AssignKeyValue(FCols.BillValue.ToString(), rounded + oc);
            }
            // Both run after BillValue is updated: AbsTotalValue is derived from the new bill, and
            // TotalNet re-sums the grid's row nets.
            CalculateTotalValue(configData);
            CalculateTotalNet(configData);
        }

        /// <summary>
        /// AbsTotalValue is the bill less what credit note discount, CVAmount and gift voucher
        /// already cover, plus the loyalty value when loyalty is enabled. The local cupon holds
        /// CreditNoteDiscount and cash holds CVAmount. Example: bill 1000, credit note discount
        /// 100, CVAmount 50 and voucher 0 give 850. A bill of zero or less sets 0.
        /// </summary>
        private void CalculateTotalValue(FTransFeaturesData configData)
        {
            var bv2 = configData._headerData.GetDecimalTValue(FCols.BillValue.ToString());
            var cupon = configData._headerData.GetDecimalTValue(FCols.CreditNoteDiscount.ToString());
            var cash = configData._headerData.GetDecimalTValue(CYRARELColNames.CVAmount.ToString());
            var voucher = configData._headerData.GetDecimalTValue(CYRARELColNames.GiftVoucher.ToString());
            decimal totalValue = default(decimal);
            if (LoginUserOptions.EnableLoyalityPoints)
            {
                var loyalty = configData._headerData.GetDecimalTValue(FCols.LoyaltyPointsValue.ToString());
            
                totalValue = cupon + cash + loyalty + voucher;
            }
            else
            {
                totalValue = cupon + cash + voucher;
            }
            if (bv2 > decimal.Zero)
            {
                configData._headerData.AssignKeyValue(FCols.AbsTotalValue.ToString(), bv2 - totalValue);
            }
            else
            {
                configData._headerData.AssignKeyValue(FCols.AbsTotalValue.ToString(), decimal.Zero);
            }
        }

        /// <summary>
        /// Writes TotalNet only for headers that hold it: the sum of row nets of the B1 body grid,
        /// or 0 when that grid is empty.
        /// </summary>
        private void CalculateTotalNet(FTransFeaturesData configData)
        {
            if (configData._headerData._MyDict.ContainsKey(CYRARELColNames.TotalNet.ToString()))
            {
                BFD bfd = new FIDevExpHelper().GetBFD(FTabs.B1.ToString(), configData);
                ObservableCollection<FTransDynamicData> rowData = new FIDevExpHelper().GetBodyDataSource(bfd);

                if (rowData.Count > 0)
                {
                    // Row nets are resolved per row through RowName, as in CalculateBVBfrRoundoff.
                    var totalNetValue = rowData.Sum(x => x.GetDecimalTValue(RowName(x, FCols.Nett)));
                    configData._headerData.AssignKeyValue(CYRARELColNames.TotalNet.ToString(), totalNetValue);
                }
                else
                {
                    configData._headerData.AssignKeyValue(CYRARELColNames.TotalNet.ToString(), decimal.Zero);
                }
            }
        }

        /// <summary>
        /// Balance = BillValue − (credit note discount + credit note amount + loyalty value) −
        /// (CashAmt + CardAmt). The loyalty value counts only when enabled and present.
        /// The balance is left as it is when AmountReturn is set.
        /// </summary>
        private void CalculateBalance(FTransFeaturesData configData, ObservableCollection<LoyalityCardsDefinationData> loyaltiCardsDefination)
        {
            // With a loyalty card list, RedeemValue is first refreshed from the current BillValue.
            if (loyaltiCardsDefination != null)
            {
                CalculateLoyalityPointsForReturn(configData, loyaltiCardsDefination);
            }
            decimal p = decimal.Zero;
            // The local names differ from the columns: cash is CreditNoteDiscount, credit is
            // CreditNoteAmount, cr is CashAmt and ca is CardAmt.
            var cash = configData._headerData.GetDecimalTValue(FCols.CreditNoteDiscount.ToString());
            var credit = configData._headerData.GetDecimalTValue(FCols.CreditNoteAmount.ToString());
            var cr = configData._headerData.GetDecimalTValue(FCols.CashAmt.ToString());
            var ca = configData._headerData.GetDecimalTValue(FCols.CardAmt.ToString());
            if (LoginUserOptions.EnableLoyalityPoints)
            {
                // The loyalty value is subtracted only when the header holds that member, so
                // screens without the column are not affected by the option.
                if (configData._headerData._MyDict.ContainsKey(FCols.LoyaltyPointsValue.ToString()))
                {
                    var lp = configData._headerData.GetDecimalTValue(FCols.LoyaltyPointsValue.ToString());
                    p = cash + credit + lp;
                }
                else
                {
                    p = cash + credit;
                }
            }
            else
            {
                p = cash + credit;
            }
            if (!configData._headerData.GetBooleanTValue(CYRARELColNames.AmountReturn.ToString()))
            {
                // Example: bill 1000, credit note discount 100, credit note amount 0, cash 500 and
                // card 200 give a balance of 200. UPI, CVAmount and gift voucher do not enter this
                // balance.
                configData._headerData.AssignKeyValue(FCols.Balance.ToString(),
                (configData._headerData.GetDecimalTValue(FCols.BillValue.ToString()) - p) - (cr + ca));
            }
        }

        /// <summary>
        /// Sets BillDisc to the rate's share of the net passed in. With a zero or negative rate
        /// nothing is written, so an existing BillDisc stays. Example: a net of 770 at rate 10
        /// gives 77.
        /// </summary>
        public void CalculateBillDisc(FTransFeaturesData configData,decimal netBV)
        {
            if (configData._headerData.GetDecimalTValue(CYRARELColNames.BillDiscRate.ToString()) > decimal.Zero)
            {
                configData._headerData.AssignKeyValue(CYRARELColNames.BillDisc.ToString(),(netBV * configData._headerData.GetDecimalTValue(CYRARELColNames.BillDiscRate.ToString()))/100);
            }
        }
      
        /// <summary>
        /// Each GST amount is LocalAV times its rate over 100, rounded to six places, with the
        /// rates read through RowName. CalculateLocalAV must already have set LocalAV. Example:
        /// LocalAV 1000 at a CGST rate of 9 gives 90.
        /// </summary>
        private void CalculateTaxes(FTransDynamicData rowData)
        {
            decimal assv = rowData.GetDecimalTValue(FCols.LocalAV.ToString());

            rowData.AssignKeyValue(FCols.CGST.ToString(),
               Math.Round((assv * rowData.GetDecimalTValue(RowName(rowData, FCols.CGSTRate))) / 100,6));

            rowData.AssignKeyValue(FCols.SGST.ToString(),
               Math.Round((assv * rowData.GetDecimalTValue(RowName(rowData, FCols.SGSTRate))) / 100,6));

            rowData.AssignKeyValue(FCols.IGST.ToString(),
               Math.Round((assv * rowData.GetDecimalTValue(RowName(rowData, FCols.IGSTRate))) / 100,6));
        }

        /// <summary>
        /// Product strip version of CalculateTaxes, working on the strip's WOP columns.
        /// </summary>
        private void CalculateHTaxes(FTransDynamicData rowData)
        {
            // Reads HAssessValue, which CalculateLocalAV writes for the strip, and the strip's WOP
            // rates.
            decimal assv = rowData.GetDecimalTValue(FCols.HAssessValue.ToString());

            rowData.AssignKeyValue(FCols.WOPCGST.ToString(),
                Math.Round((assv * rowData.GetDecimalTValue(FCols.WOPCGSTRATE.ToString())) / 100, 6));

            rowData.AssignKeyValue(FCols.WOPSGST.ToString(),
               Math.Round((assv * rowData.GetDecimalTValue(FCols.WOPSGSTRATE.ToString())) / 100, 6));

            rowData.AssignKeyValue(FCols.WOPIGST.ToString(),
               Math.Round((assv * rowData.GetDecimalTValue(FCols.WOPIGSTRATE.ToString())) / 100, 6));
        }

        /// <summary>
        /// Computes the assessable value from GMD. For inclusive prices the taxes are taken back
        /// out. csgstRatePer, csgstRateLessPer and scess stay zero, so the divisor reduces to 100 +
        /// CGST + SGST + IGST. Example: GMD 1180 at rates 9 and 9 gives 1180 × 100 / 118 = 1000.
        /// For exclusive prices the value equals GMD.
        /// </summary>
        internal void CalculateLocalAV(FTransDynamicData rowData, bool inclusive, string gmdName, 
            string sgstRateName, string cgstRateName, string igstRateName, string localAVName)
        {
            decimal csgstRatePer = 0, csgstRateLessPer = 0, scess = 0,
            gmd = rowData.GetDecimalTValue(gmdName),
            cgstRate = rowData.GetDecimalTValue(cgstRateName),
            sgstRate = rowData.GetDecimalTValue(sgstRateName),
            igstRate = rowData.GetDecimalTValue(igstRateName),
            assessValue = default;

            if (inclusive)
            { 
                // cgstRate and sgstRate enter only as a sum here, because the term that multiplies
                // cgstRate is zero. The order in which callers pass the two rate names therefore
                // does not change the result.
                assessValue = (gmd * 100) / (100 + cgstRate +
                    (cgstRate * (csgstRatePer + csgstRateLessPer)) / 100 +
                    sgstRate + igstRate + scess);              
            }
            else
            { assessValue = gmd; }

            // The result goes under the caller's name: LocalAV for body rows, HAssessValue for the
            // strip. CalculateTaxes and CalculateHTaxes read it next.
            rowData.AddMemberToDict(localAVName, FDataTypes.Decimal.ToString(), assessValue);
        }

        /// <summary>
        /// Sets the line's AV and its amount Nett (NET on the FI grids) from the values computed so
        /// far. CalculateLocalAV and CalculateTaxes must run first.
        /// </summary>
        public void GetAssasbleValue(FTransDynamicData rowData, bool inclusive)
        {
            // The net is written under the row's own name, NET on FI grids and Nett elsewhere; the
            // tax amounts and AV keep their generic names.
            string net = RowName(rowData, FCols.Nett);
            decimal gmd = rowData.GetDecimalTValue(RowName(rowData, FCols.BatchDiscount));
            decimal sgstval = rowData.GetDecimalTValue(FCols.SGST.ToString());
            decimal cgstval = rowData.GetDecimalTValue(FCols.CGST.ToString());
            decimal igstval = rowData.GetDecimalTValue(FCols.IGST.ToString());
            decimal av = rowData.GetDecimalTValue(FCols.LocalAV.ToString());

            // With inclusive tax, av1 is the gap between GMD and the sum of the local AV and the
            // 6-place rounded taxes. Adding it to the AV makes the AV plus taxes equal GMD
            // exactly, so rounding never moves the printed line amount away from the inclusive
            // price.
            if(inclusive)
            {
                // Example: inclusive GMD 1000 at rates 9 and 9 gives a LocalAV of 847.4576271186…
                // and each tax 76.271186, so av1 is about 0.000000881. AV becomes 847.457628 and
                // the net exactly 1000.
                var av1 = gmd - (av + sgstval + cgstval + igstval);
                rowData.AssignKeyValue(FCols.AV.ToString(), Math.Round(av + av1, 6));
                rowData.AssignKeyValue(net, Math.Round(rowData.GetDecimalTValue(FCols.AV.ToString()) +
                                                                sgstval + cgstval + igstval, 6));
            }
            else
            {
                // Exclusive prices need no balancing: AV is the local AV rounded, and the net adds
                // the taxes on top.
                rowData.AssignKeyValue(FCols.AV.ToString(), Math.Round(av, 6));
                rowData.AssignKeyValue(net, Math.Round(av + sgstval + cgstval + igstval, 6));
            }          
        }

        /// <summary>
        /// Product strip counterpart of GetAssasbleValue, filling the strip's AV WOPAV and line
        /// total WOPNET.
        /// </summary>
        public void GetHAssasbleValue(FTransDynamicData rowData, bool inclusive)
        {
            // Reads the strip values written by CalculateLocalAV (HAssessValue) and
            // CalculateHTaxes, so both must run first.
            decimal hgmd = rowData.GetDecimalTValue(FCols.WOPGMD.ToString());
            decimal hsgstval = rowData.GetDecimalTValue(FCols.WOPSGST.ToString());
            decimal hcgstval = rowData.GetDecimalTValue(FCols.WOPCGST.ToString());
            decimal higstval = rowData.GetDecimalTValue(FCols.WOPIGST.ToString());
            decimal av = rowData.GetDecimalTValue(FCols.HAssessValue.ToString());

            if (inclusive)
            {
                // Same balancing as GetAssasbleValue: WOPAV absorbs the rounding gap, so WOPAV
                // plus the strip taxes equals WOPGMD.
                var av1 = hgmd - (av + hsgstval + hcgstval + higstval);
                rowData.AssignKeyValue(FCols.WOPAV.ToString(), Math.Round(av + av1, 6));
                rowData.AssignKeyValue(FCols.WOPNET.ToString(), Math.Round(rowData.GetDecimalTValue(FCols.WOPAV.ToString()) +
                                                                hsgstval + hcgstval + higstval, 6));
            }
            else
            {
                rowData.AssignKeyValue(FCols.WOPAV.ToString(), Math.Round(av, 6));
                rowData.AssignKeyValue(FCols.WOPNET.ToString(), Math.Round(av + hsgstval + hcgstval + higstval, 6));
            }
        }

        /// <summary>
        /// GMD is gross less the discount, the additional discount and the special discount, so all
        /// three amounts must be final first. Example: 200 − 10 − 9.5 − 3.61 = 176.89. No floor is
        /// applied, so discounts above gross give a negative GMD.
        /// </summary>
        public void GetGMDLessAddlDiscValue(FTransDynamicData rowData, string gmdName, string addldiscName, 
            string grossName, string discName,string splDiscName)
        {
            
            decimal gross = rowData.GetDecimalTValue(grossName),
                disc = rowData.GetDecimalTValue(discName),
                gmdLessDisc = gross - disc,
                gmd = default;
            
            decimal addlDisc = rowData.GetDecimalTValue(addldiscName);
            decimal splDisc = rowData.GetDecimalTValue(splDiscName);
            gmd = gmdLessDisc - addlDisc - splDisc;
            rowData.AssignKeyValue(gmdName, gmd);
        }

        /// <summary>
        /// Loads rate, MRP and discount rate for the row's product from the header's price list
        /// through _fth.GetProductRates. Nothing happens without a positive price list. A key
        /// absent from the result is written as an empty string, and an empty result writes zeros
        /// to all three columns.
        /// </summary>
        private void AssignProductRates(FTransDynamicData rowData, FTransDynamicData headerData
            , string productName, string nlcName, string rateName, string mrpName,string discRateName)
        {
            long productId = rowData.GetCMDTValue(productName).Id;
            long pricelistId = headerData.GetCMDTValue(CYRARELColNames.PriceListId.ToString()).Id;
            if (pricelistId > 0)
            {
                Dictionary<string, object> rateL = _fth.GetProductRates(rowData, headerData, productId, pricelistId);
                if (rateL.Count > 0)
                {
                    string rate = string.Empty, mrp = string.Empty, discRate = string.Empty;
                    if (rateL.ContainsKey(FCols.Rate.ToString()))
                    {
                        rate = rateL[FCols.Rate.ToString()].ToString();
                    }
                    if (rateL.ContainsKey(FCols.MRP.ToString()))
                    {
                        mrp = rateL[FCols.MRP.ToString()].ToString();
                    }
                    if (rateL.ContainsKey(FCols.DiscRate.ToString()))
                    {
                        discRate = rateL[FCols.DiscRate.ToString()].ToString();
                    }
                    rowData.AssignKeyValue(rateName, rate);
                    rowData.AssignKeyValue(mrpName, mrp);
                    rowData.AssignKeyValue(discRateName, discRate);
                }
                else
                {
                    rowData.AssignKeyValue(rateName, decimal.Zero);
                    rowData.AssignKeyValue(mrpName, decimal.Zero);
                    rowData.AssignKeyValue(discRateName, decimal.Zero);
                }
            }                                    
        }

        /// <summary>
        /// Copies the GST rates for the product, tax class and effective date onto the row. The
        /// given taxrateId comes from SetAllProductProperties. An empty result sets all three rates
        /// to zero. The product is read as its id, as SetAllProductProperties reads it.
        /// </summary>
        private void AssignTaxes(FTransDynamicData rowData, FTransDynamicData headerData
            , string productName, string sgstRateName, string cgstRateName,string igstRateName, long taxrateId)
        {
            // The product is read as an id, the tax class as the header master's id, and the
            // header date in yyyyMMdd form as the effective date for the lookup.
            long productId = rowData.GetLongTValue(productName);
            long taxClassId = headerData.GetCMDTValue(FCols.TaxClass.ToString()).Id;
            string efd = headerData.GetDateyyyyMMddTValue(FCols.Date.ToString());
            Dictionary<string, object> rateL = _fth.GetProductTaxRates(taxClassId, efd, productId, rowData,taxrateId);
            // An empty result sets all three rates to zero, so the taxes computed next become zero
            // as well.
            if (rateL.Count > 0)
            {
                string cgstr = string.Empty, sgstr = string.Empty, igstr = string.Empty;
                if (rateL.ContainsKey(FCols.CGSTRate.ToString()))
                {
                    cgstr = rateL[FCols.CGSTRate.ToString()].ToString();
                }
                if (rateL.ContainsKey(FCols.SGSTRate.ToString()))
                {
                    sgstr = rateL[FCols.SGSTRate.ToString()].ToString();
                }
                if (rateL.ContainsKey(FCols.IGSTRate.ToString()))
                {
                    igstr = rateL[FCols.IGSTRate.ToString()].ToString();
                }
                // Callers pass the CGST column first, into the parameter named sgstRateName, which
                // receives the CGSTRate value; the SGST column likewise arrives as cgstRateName.
                // Each column therefore ends up with its own rate. Any change to one of these
                // orders must be matched in the other.
                rowData.AssignKeyValue(sgstRateName, cgstr);
                rowData.AssignKeyValue(cgstRateName, sgstr);
                rowData.AssignKeyValue(igstRateName, igstr);
            }
            else
            {
                rowData.AssignKeyValue(sgstRateName, decimal.Zero);
                rowData.AssignKeyValue(cgstRateName, decimal.Zero);
                rowData.AssignKeyValue(igstRateName, decimal.Zero);
            }
        }

        /// <summary>
        /// Rebuilds the unit list of the header's HUnitId combo for the strip product: the base
        /// unit plus any alternative units, sorted by name, with the base unit selected. It acts
        /// only when that control is a ComboBox. Without a positive product, the list is emptied
        /// and HUnitId is set to null.
        /// </summary>
        public void GetUnitsByProductId(FTransFeaturesData configData)
        {
            var combo = new FusilDesignerHelper().GetControlByColumnName
                (configData.HeaderColsList.ToArray(), CYRARELColNames.HUnitId.ToString());

            if (combo != null && combo is ComboBox)
            {
                ComboBox cb = combo as ComboBox;
                List<CommonMstData> cbData = new List<CommonMstData>();
                if (cb.ItemsSource != null)
                {
                    cbData = cb.ItemsSource as List<CommonMstData>;
                }
                if (cbData.Count > 0)
                {
                    // The list is cleared in place before it is refilled, so the previous
                    // product's units are gone even if the query returns nothing.
                    cbData.Clear();
                }
                long productId = configData._headerData.GetCMDTValue(FCols.HProductId.ToString()).Id;

                if (productId > 0)
                {
                    // When the product has alternative units, the query unions the base unit
                    // (IsBaseUnit 1) with the alternatives (IsBaseUnit 0); otherwise it returns
                    // only the base unit.
                    string q = "declare @hproduct bigint set @hproduct=" + productId.ToString() + "\r\n" +
                        "\r\n" +
                        "if exists(select MstId From dbo.MstAlternativeUnits where MstId = @hproduct)\r\n" +
                        "Begin\r\n" +
                        "select BaseUnitId as Id, dbo.MstName(BaseUnitId) as Name,1 as IsBaseUnit from dbo.MstBaseUnit Where MstId = @hproduct\r\n" +
                        "union all \r\n" +
                        "select AlternativeUnitId as Id, dbo.MstName(AlternativeUnitId) as Name,0 as IsBaseUnit From dbo.MstAlternativeUnits where MstId = @hproduct\r\n" +
                        "Order by Name\r\n" +
                        "End\r\n" +
                        "else\r\n" +
                        "begin\r\n" +
                        "select BaseUnitId as Id, dbo.MstName(BaseUnitId) as Name,1 as IsBaseUnit \r\n" +
                        "from dbo.MstBaseUnit Where MstId = @hproduct\r\n" +
                        "order by Name\r\n" +
                        "end";
                    var dt = new BelveLin.Helpers.GetDataBaseResultHelper().GetDataTableByQuery(q);
                    // With no rows, the combo keeps the cleared list and HUnitId keeps its
                    // previous value.
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        long baseUnitId = 0;
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            CommonMstData cd = new CommonMstData();
                            cd.MstId = Convert.ToInt64(dt.Rows[i]["Id"]);
                            cd.Name = dt.Rows[i]["Name"].ToString();
                            cd.Id = cd.MstId;
                            // The row flagged 1 is the base unit. Its id becomes the default
                            // HUnitId after the loop.
                            if (dt.Rows[i]["IsBaseUnit"].ToString().Equals("1"))
                            {
                                baseUnitId = cd.MstId;
                            }
                            cbData.Add(cd);
                        }
                        // Clearing ItemsSource before assigning the same list again makes the WPF
                        // combo reload it. A plain List raises no change notifications, and
                        // assigning the same reference alone would not refresh the items.
                        cb.ItemsSource = null;
                        cb.ItemsSource = cbData;
                        configData._headerData.AssignKeyValue(CYRARELColNames.HUnitId.ToString(), baseUnitId);
                    }
                }
                else
                {
                    cb.ItemsSource = cbData;
                    configData._headerData.AssignKeyValue(CYRARELColNames.HUnitId.ToString(), null);
                }
            }
        }

        /// <summary>
        /// Product strip (single product above the grid) pipeline, on the strip's names: the
        /// product Product (FHeaderProduct), the wholesale-pack columns WOPQTY ... WOPNET (FIWOPQty
        /// ..., all of them on the sales invoice's strip), the quantity HQty and rate Rate on the
        /// strips that hold those (FHQty, FHeaderRate). The order is: properties and rates, gross,
        /// discount, additional discount, GMD, optional tax rates, local AV, taxes, then the final
        /// values. Each step reads what the previous one wrote.
        /// </summary>
        public void CYRARELHeaderCalculations(FTransDynamicData rowData, FTransDynamicData headerData, bool productRates, bool taxRates
            , bool productProperties, FusilMenuItemData fmData)
        {
            // The strip's tax mode comes from the header's Inclusive flag, as it does for body
            // rows.
            var inclusive = headerData.GetBooleanTValue(FCols.Inclusive.ToString());
            // The quantity and rate names come from ERPCalculationHelper, because strips differ in
            // which of these columns they hold. The same names are passed to every later step.
            string qtyName = ERPCalculationHelper.StripQtyName(rowData);
            string rateName = ERPCalculationHelper.StripRateName(rowData);
            // The strip never applies a discount structure (discStructure is false). The returned
            // tax rate id feeds AssignTaxes below.
            var taxid = SetAllProductProperties(rowData, headerData, productRates, taxRates, productProperties, false, fmData,
            FCols.Product.ToString(), FCols.WOPNLC.ToString(), rateName, FCols.WOPMRP.ToString(), FCols.WOPDISCRATE.ToString(), qtyName);
            GetGrossValue(rowData, qtyName, rateName, FCols.WOPGROSS.ToString());
            GetDiscValue(rowData, headerData, FCols.WOPDISCRATE.ToString(), FCols.WOPDISC.ToString(), FCols.WOPGROSS.ToString());
            GetAddlDiscValue(rowData, headerData, FCols.WOPADDLDISCRATE.ToString(), FCols.WOPADDLDISC.ToString(),
            FCols.WOPGROSS.ToString(), FCols.WOPDISC.ToString());
            // SplDisc is passed as the special discount. GetSplDiscValue is not called for the
            // strip, so whatever SplDisc already holds is subtracted from WOPGMD.
            GetGMDLessAddlDiscValue(rowData, FCols.WOPGMD.ToString(), FCols.WOPADDLDISC.ToString(), FCols.WOPGROSS.ToString(),
            FCols.WOPDISC.ToString(), CYRARELColNames.SplDisc.ToString());
            // Without taxRates, the strip keeps its current WOP rates and the later steps use
            // them.
            if (taxRates)
            {
                AssignTaxes(rowData, headerData, FCols.Product.ToString(), FCols.WOPCGSTRATE.ToString(),
                    FCols.WOPSGSTRATE.ToString(), FCols.WOPIGSTRATE.ToString(), taxid);
            }
            // The strip computes its local AV from WOPGMD and stores it as HAssessValue, which
            // CalculateHTaxes and GetHAssasbleValue read next.
            CalculateLocalAV(rowData, inclusive, FCols.WOPGMD.ToString(), FCols.WOPCGSTRATE.ToString(), FCols.WOPSGSTRATE.ToString()
            , FCols.WOPIGSTRATE.ToString(), FCols.HAssessValue.ToString());
            CalculateHTaxes(rowData);
            GetHAssasbleValue(rowData, inclusive);
        }

        /// <summary>
        /// Reruns the full row pipeline for every body row, for example after a header field that
        /// all rows depend on has changed. Null rows are skipped.
        /// </summary>
        public void CYRARELCalculationsForAllRows(BFD bfd, FTransDynamicData headerData, bool productRates, bool taxRates
            , bool productProperties, bool discStructure, FusilMenuItemData fmData)
        {
            var inclusive = headerData.GetBooleanTValue(FCols.Inclusive.ToString());
            // Each CYRARELCalculations call also recomputes the line-wise costs across the whole
            // grid. Those costs are therefore recomputed once per row and, after the last row,
            // rest on the final nets of all rows.
            var rowD = new FIDevExpHelper().GetBodyDataSource(bfd).ToList();
            if (rowD != null && rowD.Count > 0)
            {
                for (int i = 0; i < rowD.Count; i++)
                {
                    var r = rowD[i];
                    if (r != null)
                    {
                        CYRARELCalculations(bfd, r, headerData, productRates, taxRates,
                                              productProperties, discStructure, fmData);
                    }
                }
            }
        }

        /// <summary>
        /// Loads unit, serial/inventory flags, optional attributes, latest rate and tax rate id for
        /// the product in one database round trip. The return value is the TaxRateId from the
        /// latest tax row, or 0 when the product id is not positive or no row is found. The product
        /// is read as its id (GetLongTValue): the strip's product is a master, a grid row's product
        /// column (FENLATROProduct, FIProduct, text kinds) holds the id.
        /// </summary>
        public long SetAllProductProperties(FTransDynamicData rowData, FTransDynamicData headerData, bool productRates, bool taxRates
            , bool productProperties, bool discStructure, FusilMenuItemData fmData,
            string productName, string nlcName, string rateName, string mrpName, string discRateName,string qtyName)
        {
            // Despite its name, taxClassid receives the TaxRateId from the query and is the return
            // value. The tax class id itself is efId.
            long taxClassid = 0;
            // With no positive product id, the method returns 0 and leaves the row alone.
            long productId = rowData.GetLongTValue(productName);
            long pricelistId = headerData.GetCMDTValue(FCols.PriceListId.ToString()).Id;
            long efId = headerData.GetCMDTValue(FCols.TaxClass.ToString()).Id;
            // The date is passed to SQL as a yyyyMMdd string, and the EffectiveFrom comparisons in
            // the rate and tax queries use it.
            string efd = headerData.GetDateyyyyMMddTValue(FCols.Date.ToString());
            long hisserprop = rowData.GetLongTValue(FCols.IsSerialNoProduct.ToString());
            if (productId > 0)
            {
                // q1 reads the base unit and its name and code, the inventory and serial flags,
                // the weight, EDMRate and the HSN name of the product.
                string q1 = "Select BaseUnitId as BaseUnitId, dbo.MstName(BaseUnitId) as BaseUnitName,ISNULL(dbo.MstCode(BaseUnitId),'') as BaseUnitCode,\r\n" +
                "IsNonInventory as IsNonInventory, Weight as Weight, IsSerialNoProduct as IsSerialNoProduct,EDMRate as EDMRate,ISNULL(dbo.MstName(HSN),'') as HSN\r\n" +
                "from dbo.MstBaseUnit a\r\n" +
                "Where a.MstId IN(@productId)";

                // With master attributes enabled, q1 also left-joins MstAttributes. ISNULL gives 0
                // or an empty string for products without attributes.
                if (LoginUserOptions.EnableProductMasterAttributies)
                {
                    q1 = "Select a.BaseUnitId as BaseUnitId, dbo.MstName(a.BaseUnitId) as BaseUnitName,ISNULL(dbo.MstCode(a.BaseUnitId),'') as BaseUnitCode,\r\n" +
                         "a.IsNonInventory as IsNonInventory, a.Weight as Weight, a.IsSerialNoProduct as IsSerialNoProduct,a.EDMRate as EDMRate,\r\n" +
                         "ISNULL(dbo.MstName(a.HSN),'') as HSN ,ISNULL(b.BrandId,0) as BrandId,ISNULL(b.CategoryId,0) as CategoryId,\r\n" +
                         "ISNULL(b.SubCategoryId,0) as SubCategoryId,ISNULL(b.TypeId,0) as TypeId,\r\n" +
                         "ISNULL(b.ColourId,0) as ColourId,ISNULL(b.SizeId,0) as SizeId,ISNULL(b.PartNo,'') as  PartNo,ISNULL(b.StyleNo,'') as StyleNo,\r\n" +
                         "ISNULL(b.DesignNo,'') as DesignNo\r\n" +
                         "from dbo.MstBaseUnit a \r\n" +
                         "left join dbo.MstAttributes b on a.MstId = b.MstId \r\n" +
                         "Where a.MstId IN(@productId)";
                }
                // q2 picks the newest MstRates row of the product for the header price list whose
                // EffectiveFrom is on or before the transaction date.
                string q2 = "Select top(1) ISNULL(a.NLC,0) as NLC,ISNULL(a.MRP,0) as MRP,ISNULL(a.Rate,0) as Rate,ISNULL(a.DiscRate,0) as DiscRate from dbo.MstRates a\r\n" +
                    "Where a.MstId IN(@productId)\r\n" +
                    "And a.PriceListId IN(@pricelist)\r\n" +
                    "And a.EffectiveFrom <=(@efd)\r\n" +
                    "Order by a.EffectiveFrom desc";
                // q2s reads the standard sales and purchase rates and MRP from
                // MstProductPrefernces. Its second condition returns a row only when the product's
                // IsSerialNoProduct equals the literal in the string; otherwise the ISNULLs in the
                // final select give 0.
                string q2s = $"select StdSalesRate,StdPurchaseRate,MRP  From dbo.MstProductPrefernces where MstId = {productId} \r\n AND @productId IN (SELECT MstId FROM dbo.MstBaseUnit WHERE IsSerialNoProduct = {10009100000123})";

                // q3 finds the newest TaxRateId of the header tax class for the product's HSN that
                // is effective on or before the date.
                string q3 = "\r\nSelect top(1) TaxRateId from dbo.MstTaxes a Where a.TaxClassId = @taxClassid\r\n" +
                "and a.MstId in ( select HSN From dbo.MstBaseUnit where MstId =@productId)\r\n" +
                "and a.EffectiveFrom <=@efd order by a.EffectiveFrom desc";
                // With product-wise taxes enabled, the tax row is matched on the product id
                // instead of its HSN.
                if (LoginUserOptions.EnableProductWiseTaxesInsteadOfHSN)
                {
                    q3 = "Select top(1) TaxRateId from dbo.MstTaxes a Where a.TaxClassId = @taxClassid\r\n" +
                        "and a.MstId =@productId\r\n" +
                        "and a.EffectiveFrom <=@efd order by a.EffectiveFrom desc";
                }
                // The attribute columns join the final select only when q1 produces them, so the
                // select list always matches the CTE.
                string str = string.Empty;
                if (LoginUserOptions.EnableProductMasterAttributies)
                {
                    str = "b.BrandId,b.CategoryId,b.SubCategoryId,b.TypeId,b.ColourId,b.SizeId,b.PartNo,b.StyleNo,b.DesignNo,";
                }
                // The four queries run as CTEs in one round trip. Left joins on 1 = 1 attach the
                // rate, preference and tax rows to the base-unit row. When one of them is missing,
                // ISNULL turns its columns into 0, and MRP falls back from the price list to the
                // preferences.
                string q = "declare @productId bigint set @productId=" + productId.ToString() + "\r\n" +
                "declare @pricelist bigint set @pricelist = " + pricelistId.ToString() + "\r\n" +
                "declare @taxClassid bigint set @taxClassid = " + efId.ToString() + "\r\n" +
                "declare @efd nvarchar(250) set @efd ='" + efd + "';\r\n" +
                "WITH BaseUnitInfo AS (" + q1 + "\r\n" +
                "), \r\n" +
                "LatestRates AS (" + q2 + "\r\n" +
                "),\r\n" +
                "LatestRatess AS (" + q2s + "\r\n" +
                "),\r\n" +
                "LatestTaxRates AS (" + q3 + ")\r\n\r\n" +
                "SELECT \r\n" +
                "b.BaseUnitId, b.BaseUnitName, b.BaseUnitCode, b.IsNonInventory, b.Weight, b.IsSerialNoProduct, b.EDMRate,b.HSN,\r\n" +
                str + "\r\n" +
                "ISNULL(r.NLC,0) as NLC,ISNULL(r.MRP,ISNULL(rr.MRP,0)) as MRP,ISNULL(r.Rate,0) as Rate,ISNULL(r.DiscRate,0) as DiscRate,\r\n" +
                "ISNULL(t.TaxRateId,0) as TaxRateId,ISNULL(rr.StdSalesRate,0) as StdSalesRate,ISNULL(rr.StdPurchaseRate,0) as StdPurchaseRate\r\n" +
                "FROM BaseUnitInfo b\r\n" +
                "LEFT JOIN LatestRates r ON 1 = 1 \r\n" + "LEFT JOIN LatestRatess rr ON 1 = 1 \r\n" +
                "LEFT JOIN LatestTaxRates t ON 1 = 1";

                var dt = new BelveLin.Helpers.GetDataBaseResultHelper().GetDataTableByQuery(q);
                // No base-unit row means no result row, so the row is left unchanged and 0 is
                // returned.
                if (dt != null && dt.Rows.Count > 0)
                {
                    #region properties
                    // Unit and product flags are copied only when the caller asks for properties.
                    if (productProperties)
                    {
                        CommonMstData ncd = new CommonMstData();
                        if (dt.Columns.Contains("BaseUnitId"))
                        {
                            ncd.Id = Convert.ToInt64(dt.Rows[0]["BaseUnitId"]);
                        }
                        if (dt.Columns.Contains("BaseUnitName"))
                        {
                            ncd.Name = dt.Rows[0]["BaseUnitName"].ToString();
                        }
                        if (dt.Columns.Contains("BaseUnitCode"))
                        {
                            ncd.Code = dt.Rows[0]["BaseUnitCode"].ToString();
                        }
                        if (dt.Columns.Contains("HSN"))
                        {
                            // The HSN name travels in the unit record's TypeName.
                            ncd.TypeName = dt.Rows[0]["HSN"].ToString();
                        }

                        // Without a base unit, the Unit, UnitId and CF steps are skipped.
                        if (ncd.Id > 0)
                        {
                            // Unit always receives the base unit. CYRARELCalculations and
                            // CalAfterCFValuesByUnit fall back to it when UnitId is empty.
                            rowData.AddMemberToDict(FCols.Unit.ToString(),
                            FDataTypes.Combo.ToString(), ncd);
                            if (rowData._MyDict.ContainsKey(CYRARELColNames.UnitId.ToString()))
                            {
                                long unitId = rowData.GetCMDTValue(CYRARELColNames.UnitId.ToString()).Id;
                                if (rowData._MyDict.ContainsKey(CYRARELColNames.CF.ToString()))
                                {
                                    // A CF of zero on a row that has a unit column is set to 1
                                    // before any unit comparison.
                                    if (rowData.GetDecimalTValue(CYRARELColNames.CF.ToString()) == decimal.Zero)
                                    {
                                        rowData.AssignKeyValue(CYRARELColNames.CF.ToString(), 1);
                                    }
                                }
                                // An empty UnitId takes the base unit. The local unitId still
                                // holds 0 afterwards, so the comparison below treats it as
                                // differing from the base unit.
                                if (unitId == 0)
                                {
                                    rowData.AssignKeyValue(CYRARELColNames.UnitId.ToString(), ncd.Id);
                                }
                                if (unitId != ncd.Id)
                                {
                                    // A unit other than the base takes its CF from
                                    // MstAlternativeUnits. An empty result sets 1, and a zero or
                                    // unparsable value also becomes 1, because TryParse leaves 0
                                    // and the zero check follows. A unit equal to the base keeps
                                    // the CF set above.
                                    string q7 = "select ConversionFactor as CF\r\n" +
                                        "from MstAlternativeUnits\r\n" +
                                        "where MstId = " + productId + " and AlternativeUnitId = " + unitId;
                                    var cf = new BelveLin.Helpers.GetDataBaseResultHelper().GetResultFromDB(q7);
                                    if (!string.IsNullOrEmpty(cf))
                                    {
                                        decimal cfDC;
                                        decimal.TryParse(cf, out cfDC);
                                        if (cfDC == decimal.Zero)
                                        {
                                            cfDC = decimal.One;
                                        }
                                        rowData.AssignKeyValue(CYRARELColNames.CF.ToString(), cfDC);
                                    }
                                    else
                                    {
                                        rowData.AssignKeyValue(CYRARELColNames.CF.ToString(), 1);
                                    }
                                }
                            }
                        }
                        if (dt.Columns.Contains(FCols.SerialNoProduct.ToString()))
                        {
                            if (!rowData._MyDict.ContainsKey(FCols.SerialNoProduct.ToString()))
                            {
                                rowData._MyDict.Add(FCols.SerialNoProduct.ToString(),
                                new FTransValuesData
                                {
                                    TValue = dt.Rows[0][FCols.SerialNoProduct.ToString()].ToString()
                                });
                            }
                            else
                            {
                                rowData._MyDict[FCols.SerialNoProduct.ToString()] =
                                        new FTransValuesData
                                        {
                                            TValue = dt.Rows[0][FCols.SerialNoProduct.ToString()].ToString()
                                        };
                            }
                        }
                        // The flag is written as a new FTransValuesData that holds the text of the
                        // query value, replacing any entry the row already had.
                        if (dt.Columns.Contains(FCols.IsSerialNoProduct.ToString()))
                        {
                            if (!rowData._MyDict.ContainsKey(FCols.IsSerialNoProduct.ToString()))
                            {
                                rowData._MyDict.Add(FCols.IsSerialNoProduct.ToString(),
                                new FTransValuesData
                                {
                                    TValue = dt.Rows[0][FCols.IsSerialNoProduct.ToString()].ToString()
                                });
                            }
                            else
                            {
                                rowData._MyDict[FCols.IsSerialNoProduct.ToString()] =
                                        new FTransValuesData
                                        {
                                            TValue = dt.Rows[0][FCols.IsSerialNoProduct.ToString()].ToString()
                                        };
                            }
                        }
                        if (dt.Columns.Contains("HIsSerialNoProduct"))
                        {
                            if (!rowData._MyDict.ContainsKey("HIsSerialNoProduct"))
                            {
                                rowData._MyDict.Add("HIsSerialNoProduct",
                                new FTransValuesData
                                {
                                    TValue = dt.Rows[0][FCols.IsSerialNoProduct.ToString()].ToString()
                                });
                            }
                            else
                            {
                                rowData._MyDict["HIsSerialNoProduct"] =
                                        new FTransValuesData
                                        {
                                            TValue = dt.Rows[0][FCols.IsSerialNoProduct.ToString()].ToString()
                                        };
                            }
                        }
                        // IsNonInventory is copied the same way, as text in a fresh entry.
                        if (dt.Columns.Contains(FCols.IsNonInventory.ToString()))
                        {
                            if (!rowData._MyDict.ContainsKey(FCols.IsNonInventory.ToString()))
                            {
                                rowData._MyDict.Add(FCols.IsNonInventory.ToString(),
                                new FTransValuesData
                                {
                                    TValue = dt.Rows[0][FCols.IsNonInventory.ToString()].ToString()
                                });
                            }
                            else
                            {
                                rowData._MyDict[FCols.IsNonInventory.ToString()] =
                                        new FTransValuesData
                                        {
                                            TValue = dt.Rows[0][FCols.IsNonInventory.ToString()].ToString()
                                        };
                            }
                        }
                        if (LoginUserOptions.EnableProductMasterAttributies)
                        {
                            // The query's attribute ids go to the grids' attribute columns, Brand,
                            // Category, SubCategory, Type, FgColour and FgSize (FIBrand ...).
                            if (dt.Columns.Contains(FCols.BrandId.ToString()))
                            {
                                rowData.AssignKeyValue(FCols.Brand.ToString(),
                                    dt.Rows[0][FCols.BrandId.ToString()].ToString());
                            }
                            if (dt.Columns.Contains(FCols.CategoryId.ToString()))
                            {
                                rowData.AssignKeyValue(FCols.Category.ToString(),
                                    dt.Rows[0][FCols.CategoryId.ToString()].ToString());
                            }
                            if (dt.Columns.Contains(FCols.SubCategoryId.ToString()))
                            {
                                rowData.AssignKeyValue(FCols.SubCategory.ToString(),
                                    dt.Rows[0][FCols.SubCategoryId.ToString()].ToString());
                            }
                            if (dt.Columns.Contains(FCols.TypeId.ToString()))
                            {
                                rowData.AssignKeyValue(FCols.Type.ToString(),
                                    dt.Rows[0][FCols.TypeId.ToString()].ToString());
                            }
                            if (dt.Columns.Contains(FCols.ColourId.ToString()))
                            {
                                rowData.AssignKeyValue(FCols.FgColour.ToString(),
                                    dt.Rows[0][FCols.ColourId.ToString()].ToString());
                            }
                            if (dt.Columns.Contains(FCols.SizeId.ToString()))
                            {
                                rowData.AssignKeyValue(FCols.FgSize.ToString(),
                                    dt.Rows[0][FCols.SizeId.ToString()].ToString());
                            }
                            if (dt.Columns.Contains(FCols.PartNo.ToString()))
                            {
                                rowData.AssignKeyValue(FCols.PartNo.ToString(),
                                    dt.Rows[0][FCols.PartNo.ToString()].ToString());
                            }
                            if (dt.Columns.Contains(FCols.StyleNo.ToString()))
                            {
                                rowData.AssignKeyValue(FCols.StyleNo.ToString(),
                                    dt.Rows[0][FCols.StyleNo.ToString()].ToString());
                            }
                            if (dt.Columns.Contains(FCols.DesignNo.ToString()))
                            {
                                rowData.AssignKeyValue(FCols.DesignNo.ToString(),
                                    dt.Rows[0][FCols.DesignNo.ToString()].ToString());
                            }

                        }
                    }
                    #endregion

                    #region rates
                    if (productRates)
                    {

                        // Products whose IsSerialNoProduct is SplitableBarcodeProduct take their
                        // rate and MRP from the preferences columns, not from the price list. NLC
                        // and discount rate are not touched for them.
                        if(rowData.GetLongTValue(FCols.IsSerialNoProduct.ToString()).Equals((long)MstIdsEnum.SplitableBarcodeProduct))
                        {
                            if (productId > 0)
                            {
                                // A positive BaseMenuItemId replaces the menu item id, so screens
                                // built on a base menu pick the same rate as that menu.
                                int mId = fmData.MenuItemId;
                                if (fmData.BaseMenuItemId > 0)
                                {
                                    mId = fmData.BaseMenuItemId;
                                }
                                switch (mId)
                                {
                                    // Purchase-side screens (imports, order, purchase, challan and
                                    // the purchase returns) use StdPurchaseRate; every other
                                    // screen uses StdSalesRate.
                                    case (int)FMenuItemNames.SalesImportMenuItem:
                                    case (int)FMenuItemNames.PurchaseImport:
                                    case (int)FMenuItemNames.PurchaseOrder:
                                    case (int)FMenuItemNames.Purchase:
                                    case (int)FMenuItemNames.PurchaseChallan:
                                    case (int)FMenuItemNames.PurchaseReturn:
                                    case (int)FMenuItemNames.PurchasePurchaseReturn:
                                    case (int)FMenuItemNames.ProductionReceivedPurchaseReturn:
                                    case (int)FMenuItemNames.RetailPurchaseReturn:
                                    case (int)FMenuItemNames.RetailPurchaseReturnWorkShop:
                                        rowData.AssignKeyValue(rateName, dt.Rows[0]["StdPurchaseRate"].ToString());
                                        rowData.AssignKeyValue(mrpName, dt.Rows[0]["MRP"].ToString()); break;
                                    default:
                                        rowData.AssignKeyValue(rateName, dt.Rows[0]["StdSalesRate"].ToString());
                                        rowData.AssignKeyValue(mrpName, dt.Rows[0]["MRP"].ToString()); break;
                                }
                            }
                            else
                            {
                                rowData.AssignKeyValue(nlcName, decimal.Zero);
                                rowData.AssignKeyValue(rateName, decimal.Zero);
                                rowData.AssignKeyValue(mrpName, decimal.Zero);
                                rowData.AssignKeyValue(discRateName, decimal.Zero);
                            }
                        }
                        else if(productId > 0 && pricelistId > 0)
                        {
                            decimal NLC = default(decimal), Rate = default(decimal), MRP = default(decimal), DiscRate = default(decimal);

                            // Each value is read from the query only when the row holds that
                            // column; otherwise 0 is passed to AssignKeyValue.
                            if (rowData._MyDict.ContainsKey(nlcName))
                            {
                                NLC = Convert.ToDecimal(dt.Rows[0][FCols.Nlc.ToString()].ToString());
                            }
                            if (rowData._MyDict.ContainsKey(rateName))
                            {
                                Rate = Convert.ToDecimal(dt.Rows[0][FCols.Rate.ToString()].ToString());
                            }
                            if (rowData._MyDict.ContainsKey(mrpName))
                            {
                                MRP = Convert.ToDecimal(dt.Rows[0][FCols.MRP.ToString()].ToString());
                            }
                            if (rowData._MyDict.ContainsKey(discRateName))
                            {
                                DiscRate = Convert.ToDecimal(dt.Rows[0][FCols.DiscRate.ToString()].ToString());
                            }
                            rowData.AssignKeyValue(nlcName, NLC);
                            rowData.AssignKeyValue(rateName, Rate);
                            rowData.AssignKeyValue(mrpName, MRP);
                            // Rows flagged IsScheme keep their discount rate, while NLC, rate and
                            // MRP are still refreshed.
                            if (!rowData.GetBooleanTValue(CYRARELColNames.IsScheme.ToString()))
                            {
                                rowData.AssignKeyValue(discRateName, DiscRate);
                            }
                        }

                    }
                    // The tax rate id is read whether or not rates were requested. A value that
                    // does not parse as a long leaves 0.
                    long.TryParse(dt.Rows[0]["TaxRateId"].ToString(), out taxClassid);
                    #endregion

                }
            }
            return taxClassid;
        }

        /// <summary>
        /// Returns the rate that margins are computed on: PCost when MarginCalculateOnPCost is set,
        /// else LCPBU when MarginCalculateOnLCPBU is set, else Rate. PCost wins when both flags are
        /// set.
        /// </summary>
        public decimal GetRateValue(FTransDynamicData headerData, FTransDynamicData rowData)
        {
            decimal rate = rowData.GetDecimalTValue(FCols.Rate.ToString());
            if (headerData.GetBooleanTValue(CYRARELColNames.MarginCalculateOnPCost.ToString()))
            {
                rate = rowData.GetDecimalTValue(CYRARELColNames.PCost.ToString());
            }
            else if (headerData.GetBooleanTValue(CYRARELColNames.MarginCalculateOnLCPBU.ToString()))
            {
                rate = rowData.GetDecimalTValue(CYRARELColNames.LCPBU.ToString());
            }
            return rate;
        }

        /// <summary>
        /// Strip counterpart: HRate, or HPCost when MarginCalculateOnPCost is set. There is no
        /// LCPBU option here.
        /// </summary>
        public decimal GetHRateValue(FTransDynamicData headerData, FTransDynamicData rowData)
        {
            decimal rate = rowData.GetDecimalTValue(FCols.HRate.ToString());
            if (headerData.GetBooleanTValue(CYRARELColNames.MarginCalculateOnPCost.ToString()))
            {
                rate = rowData.GetDecimalTValue(CYRARELColNames.HPCost.ToString());
            }
            return rate;
        }

        /// <summary>
        /// Full recalculation of one body row, on the names its grid holds (RowName). The unit list
        /// and product data come first because CF, rate and discount rate feed every later step.
        /// The discount structure runs before
        /// GetDiscValue so its rates are in place when the amounts are computed. GMD must exist
        /// before the tax steps, and line-wise costs are recalculated for the whole grid inside
        /// CalculateAfterGMDValues.
        /// </summary>
        public void CYRARELCalculations(BFD bfd, FTransDynamicData rowData, FTransDynamicData headerData
            , bool productRates, bool taxRates, bool productProperties, bool discStructure, FusilMenuItemData fmData)
        {
            // Column names are resolved once per row through RowName and reused by every step
            // below, so a row is computed entirely on either the generic names or the FI names.
            string qty = RowName(rowData, FCols.Qty), rate = RowName(rowData, FCols.Rate), gross = RowName(rowData, FCols.LnTotal),
                disc = RowName(rowData, FCols.Disc), addlDisc = RowName(rowData, FCols.AddlDisc);
            // The unit list is loaded before the product data, so the grid's UnitId combo lists
            // this product's units.
            GetUnitsList(rowData,bfd);
            // NLC and MRP are passed under their generic names; product, rate, discount rate and
            // quantity use the resolved names.
            var taxid = SetAllProductProperties(rowData, headerData, productRates, taxRates, productProperties, discStructure, fmData,
            RowName(rowData, FCols.Product), FCols.Nlc.ToString(), rate, FCols.MRP.ToString(), RowName(rowData, FCols.DiscRate), qty);

            // A row that still has no unit takes the base unit that SetAllProductProperties placed
            // in Unit.
            if (rowData.GetCMDTValue(CYRARELColNames.UnitId.ToString()).Id == 0)
            {
                rowData.AssignKeyValue(CYRARELColNames.UnitId.ToString(), rowData.GetCMDTValue(FCols.Unit.ToString()));
            }
            // QtyInBU and RateInBU follow the CF and rate just loaded, and gross follows them.
            GetQtyInBUValue(rowData);
            CalRateInBUByRate(rowData);
            GetGrossValue(rowData, qty, rate, gross);
            // A discount structure overwrites DiscRate, Disc and AddlDisc_Rate before the amounts
            // below are worked out.
            if (discStructure)
            {
                CalucateDiscStrutrureByRowData(rowData, headerData);
            }
            GetDiscValue(rowData, headerData, RowName(rowData, FCols.DiscRate),
                disc, gross);
            // The additional discount rate is read under its resolved name, and the amount is
            // taken on gross minus the discount just computed.
            GetAddlDiscValue(rowData, headerData, RowName(rowData, FCols.AddlDisc_Rate), addlDisc,
               gross, disc);

            // The special discount uses fixed CYRARELColNames names on every grid.
            GetSplDiscValue(rowData, headerData, CYRARELColNames.SplDiscRate.ToString(), 
                CYRARELColNames.SplDisc.ToString(), gross, 
                disc, addlDisc);

            // GMD goes under the resolved BatchDiscount name, GMD on the FI grids.
            GetGMDLessAddlDiscValue(rowData, RowName(rowData, FCols.BatchDiscount), addlDisc, gross,
               disc, CYRARELColNames.SplDisc.ToString());
            // Tax rates are reloaded only on request; otherwise the row's current rates feed the
            // tax steps.
            if (taxRates)
            {
                    AssignTaxes(rowData, headerData, RowName(rowData, FCols.Product),
                        RowName(rowData, FCols.CGSTRate), RowName(rowData, FCols.SGSTRate), RowName(rowData, FCols.IGSTRate), taxid);
            }
            CalculateAfterGMDValues(rowData, headerData, bfd);
            // Recomputes the row's currency-converted columns with the header exchange rate
            // after all base values are final.
            new FusilDesignerHelper().CalculateInCCColsByData(bfd, headerData.GetDecimalTValue(FCols.ExchangeRate.ToString()), rowData);
        }
        /// <summary>
        /// Fills rate and MRP for a splittable-barcode row straight from MstProductPrefernces, with
        /// the same menu split as SetAllProductProperties: purchase-side screens take
        /// StdPurchaseRate, all others StdSalesRate. No preference row leaves both columns
        /// unchanged.
        /// </summary>
        public void GetSplitableBarcodeRates(FTransDynamicData rowData, string colName, string rateName, string mrpName, FusilMenuItemData fmData)
        {
            int mId = fmData.MenuItemId;
            if (fmData.BaseMenuItemId > 0)
            {
                mId = fmData.BaseMenuItemId;
            }
            string q2s = $"select StdSalesRate,StdPurchaseRate,MRP From dbo.MstProductPrefernces where MstId = {rowData.GetCMDTValue(colName).Id}";
            var dt = new BelveLin.Helpers.GetDataBaseResultHelper().GetDataTableByQuery(q2s);
            if (dt != null && dt.Rows.Count > 0)
            {
                switch (mId)
                {
                    case (int)FMenuItemNames.SalesImportMenuItem:
                    case (int)FMenuItemNames.PurchaseImport:
                    case (int)FMenuItemNames.PurchaseOrder:
                    case (int)FMenuItemNames.Purchase:
                    case (int)FMenuItemNames.PurchaseChallan:
                    case (int)FMenuItemNames.PurchaseReturn:
                    case (int)FMenuItemNames.PurchasePurchaseReturn:
                    case (int)FMenuItemNames.ProductionReceivedPurchaseReturn:
                    case (int)FMenuItemNames.RetailPurchaseReturn:
                    case (int)FMenuItemNames.RetailPurchaseReturnWorkShop:
                        rowData.AssignKeyValue(rateName, dt.Rows[0]["StdPurchaseRate"].ToString());
                        rowData.AssignKeyValue(mrpName, dt.Rows[0]["MRP"].ToString()); break;
                    default:
                        rowData.AssignKeyValue(rateName, dt.Rows[0]["StdSalesRate"].ToString());
                        rowData.AssignKeyValue(mrpName, dt.Rows[0]["MRP"].ToString()); break;
                }
            }
        }
        /// <summary>
        /// Stock audit rows only refresh product properties through _fth and their
        /// currency-converted columns; no price or tax step runs.
        /// </summary>
        public void PropertiesForStockAudit(BFD bfd,FTransDynamicData rowData, FTransDynamicData headerData)
        {
            _fth.SetProductProperties(rowData,FCols.ProductId.ToString());
            new FusilDesignerHelper().CalculateInCCColsByData(bfd, headerData.GetDecimalTValue(FCols.ExchangeRate.ToString()), rowData);
        }

        /// <summary>
        /// After GMD, the steps run in this order: local AV, taxes, final amount, grid line costs,
        /// display fields. Line costs use each row's Nett, so they must follow GetAssasbleValue.
        /// </summary>
        public void CalculateAfterGMDValues(FTransDynamicData rowData, FTransDynamicData headerData,BFD bfd)
        {
            var inclusive = headerData.GetBooleanTValue(FCols.Inclusive.ToString());
            // Callers of this method must already have GMD in place, under the resolved
            // BatchDiscount name.
            CalculateLocalAV(rowData, inclusive, RowName(rowData, FCols.BatchDiscount), RowName(rowData, FCols.CGSTRate), RowName(rowData, FCols.SGSTRate)
                       , RowName(rowData, FCols.IGSTRate), FCols.LocalAV.ToString());
            CalculateTaxes(rowData);
            GetAssasbleValue(rowData, inclusive);
            // Costs are spread over the whole grid, not just this row, because each row's share
            // depends on the sum of all nets.
            CalculateLineWiseCosts(headerData, bfd, false);
            // Display fields come last because they read the final discounts and tax rates.
            SetInclFields(rowData, inclusive);
        }

        /// <summary>
        /// Spreads the header's wastage (Wtg) and labour (Lab) over the body rows in proportion to
        /// each row's net, and derives per-unit costs. It runs only when the grid has the LWC
        /// column, which is checked on the first row.
        /// </summary>
        public void CalculateLineWiseCosts(FTransDynamicData headerData,BFD bfd,bool calcInCC)
        {
            var rowD = new FIDevExpHelper().GetBodyDataSource(bfd);
            if(rowD != null && rowD.Count() > 0)
            {
                if (rowD[0]._MyDict.ContainsKey(CYRARELColNames.LWC.ToString()))
                {
                    // charges is the total of row nets. pcttg and plb are that total divided by
                    // wastage and by labour, or 0 when the header amount is zero or less.
                    var charges = rowD.Sum(x => x.GetDecimalTValue(RowName(x, FCols.Nett)));
                    var wastage = headerData.GetDecimalTValue(FCols.Wtg.ToString());
                    var labour = headerData.GetDecimalTValue(FCols.Lab.ToString());
                    decimal pcttg = default(decimal), plb = default(decimal);
                    if (wastage > decimal.Zero)
                    {
                        pcttg = charges / wastage;
                    }
                    else
                    {
                        pcttg = decimal.Zero;
                    }

                    if (labour > decimal.Zero)
                    {
                        plb = charges / labour;
                    }
                    else
                    {
                        plb = decimal.Zero;
                    }
                    // The loop writes straight into the grid's own row objects.
                    foreach (var item in rowD)
                    {
                        var amt = item.GetDecimalTValue(RowName(item, FCols.Nett));
                        var qty = item.GetDecimalTValue(FCols.Qty.ToString());
                        var cf = item.GetDecimalTValue(CYRARELColNames.CF.ToString());
                        decimal wastagecharges1 = default(decimal);
                        decimal labourcharges1 = default(decimal);

                        if (pcttg > decimal.Zero&& amt>decimal.Zero)
                        {
                            // This reduces to 1 / pcttg, so wc = amt × Wtg / charges. Example:
                            // nets of 400 and 600 with Wtg 50 give pcttg 20 and a factor of 0.05,
                            // so the first row gets 20 and the second 30.
                            wastagecharges1 = amt / (amt * (pcttg/100)) / 100;
                        }
                        else
                        {
                            wastagecharges1 = decimal.Zero;
                        }
                        if (plb > decimal.Zero && amt > decimal.Zero)
                        {
                            // Labour follows the same form, so lb = amt × Lab / charges. Rows with
                            // a zero or negative net get no share of either.
                            labourcharges1 = amt / (amt * (plb / 100)) / 100;
                        }
                        else
                        {
                            labourcharges1 = decimal.Zero;
                        }
                        var wc = amt * wastagecharges1;
                        var lb= amt * labourcharges1;
                        // LC is the net plus both shares. LCPU divides by Qty, read under the
                        // generic name, and LCPBU divides by CF. Example: LC 420, Qty 4 and CF 2
                        // give LCPU 105 and LCPBU 52.5. A zero quantity or CF gives 0.
                        var c= amt + wc + lb;
                        var lbc = qty;
                        var lpbu = cf;
                        decimal lcpu = default(decimal), lcpbu = default(decimal);
                        if (lbc > decimal.Zero)
                        {
                            lcpu = c / lbc;
                        }
                        else
                        {
                            lcpu = decimal.Zero;
                        }
                        if (lpbu > decimal.Zero)
                        {
                            lcpbu = lcpu / lpbu;
                        }
                        else
                        {
                            lcpbu = decimal.Zero;
                        }

                        item.AssignKeyValue(CYRARELColNames.LWC.ToString(), wc);
                        item.AssignKeyValue(CYRARELColNames.LWIC.ToString(), lb);
                        item.AssignKeyValue(CYRARELColNames.LC.ToString(), c);
                        item.AssignKeyValue(CYRARELColNames.LCPU.ToString(), lcpu);
                        item.AssignKeyValue(CYRARELColNames.LCPBU.ToString(), lcpbu);
                        // Currency columns are refreshed per row only when the caller asks.
                        // CYRARELCalculations passes false here and refreshes its own row
                        // afterwards.
                        if (calcInCC)
                        {
                            new FusilDesignerHelper().CalculateInCCColsByData(bfd, headerData.GetDecimalTValue(FCols.ExchangeRate.ToString()), item);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Reverse bill calculation, used when ReverseCalcOnGMDBV is set: the user types the bill,
        /// and the bill discount is derived as the gap between that bill and the net after cash
        /// discount and offers. Example: a net of 1000 and a typed bill of 900 give BillDisc 100
        /// and a rate of 10; the forward pass then recomputes BillDisc as 100 and BvBfrRoundoff as
        /// 900.
        /// </summary>
        public void CalculateBillDiscRateByBillValue(FTransFeaturesData configData,BFD bfd, ObservableCollection<LoyalityCardsDefinationData> loyalityCardsDefination)
        { 
            if (configData._headerData.GetBooleanTValue(CYRARELColNames.ReverseCalcOnGMDBV.ToString()))
            {
                decimal netBV = default(decimal);
                var rowData = new FIDevExpHelper().GetBodyDataSource(bfd);

                // With an empty grid netBV stays 0, so any typed bill above zero leads to the zero
                // branch below.
                if (rowData.Count > 0)
                {
                    var amount = (rowData.Sum(x => x.GetDecimalTValue(RowName(x, FCols.Nett))));
                    netBV = CalculateNetWithCD(amount, configData);
                }
               
                // BillValue holds the typed amount at this point, before the forward pass rewrites
                // it.
                var tBeforeRoundoff = configData._headerData.GetDecimalTValue(FCols.BillValue.ToString());

                var bdisc = netBV - tBeforeRoundoff;

                // A bill at or above the net cannot come from a discount, so rate and amount are
                // cleared and the forward pass rebuilds the bill from the net.
                if (bdisc > decimal.Zero)
                {
                    configData._headerData.AssignKeyValue(CYRARELColNames.BillDisc.ToString(), bdisc);
                    var bdr = BillDiscRateCalculation(configData._headerData.GetDecimalTValue(CYRARELColNames.BillDisc.ToString()),
                        netBV);
                    configData._headerData.AssignKeyValue(CYRARELColNames.BillDiscRate.ToString(), bdr);
                    // The forward pass rounds and adds charges again, so BillValue can differ from
                    // the typed figure by the round-off and CDTotalCharges. The tenders are then
                    // redistributed.
                    CalculateBVBfrRoundoff(bfd, configData);
                    CalculateBV(configData);
                    AssignCashCardValues(configData, loyalityCardsDefination);
                }
                else
                {
                    configData._headerData.AssignKeyValue(CYRARELColNames.BillDiscRate.ToString(), decimal.Zero);
                    configData._headerData.AssignKeyValue(CYRARELColNames.BillDisc.ToString(), decimal.Zero);
                    CalculateBVBfrRoundoff(bfd, configData);
                    CalculateBV(configData);
                    AssignCashCardValues(configData, loyalityCardsDefination);
                }
            }
        }

        /// <summary>
        /// Reverse line calculation, used when ReverseCalcOnGMDBV is set: the user types GMD
        /// (BatchDiscount), and the discount is the gap to gross. Generic names are used here, not
        /// RowName. Example: gross 500 and GMD 450 give Disc 50 and the rate that
        /// RSPDiscRateCalculation returns for it.
        /// </summary>
        public void CalculateDiscRateByGMD(FTransDynamicData rowData, FTransFeaturesData configData)
        {
            if (configData._headerData.GetBooleanTValue(CYRARELColNames.ReverseCalcOnGMDBV.ToString()))
            {
                decimal gross = rowData.GetDecimalTValue(FCols.LnTotal.ToString());
                decimal gmd = rowData.GetDecimalTValue(FCols.BatchDiscount.ToString());

                var dv = gross - gmd;

                if (dv > decimal.Zero)
                {
                    rowData.AssignKeyValue(FCols.Disc.ToString(), dv);
                    decimal rate = new CYRARELTransHelper().RSPDiscRateCalculation(rowData.GetDecimalTValue(FCols.Disc.ToString()),
                    rowData.GetDecimalTValue(FCols.LnTotal.ToString()));
                    rowData.AssignKeyValue(FCols.DiscRate.ToString(), rate);
                    // CheckDiscRate may reset a rate above the user's cap to 0, while Disc keeps
                    // the derived amount.
                    CheckDiscRate(rowData, FCols.DiscRate.ToString());
                }
                else
                {
                    // A GMD at or above gross is pulled back to gross and the discount is cleared.
                    rowData.AssignKeyValue(FCols.BatchDiscount.ToString(), rowData.GetDecimalTValue(FCols.LnTotal.ToString()));
                    rowData.AssignKeyValue(FCols.DiscRate.ToString(), decimal.Zero);
                    rowData.AssignKeyValue(FCols.Disc.ToString(), decimal.Zero);
                }
            }
        }
      
        /// <summary>
        /// Writes InclRate and InclDisc, the rate and discount net of tax, for display. Exclusive
        /// prices copy Rate and the sum of discount and additional discount. Inclusive prices strip
        /// the taxes from gross as CalculateLocalAV does and scale the discounts by the same share.
        /// Example: gross 1180, qty 2, rates 9 and 9 and discount 118 give a base of 1000, InclRate
        /// 500 and InclDisc 100.
        /// </summary>
        public void SetInclFields(FTransDynamicData rowData, bool inclusive)
        {
            decimal csgstr = decimal.Zero, csgstrl = decimal.Zero, scess = decimal.Zero,
            qty = rowData.GetDecimalTValue(RowName(rowData, FCols.Qty)),
            rate = rowData.GetDecimalTValue(RowName(rowData, FCols.Rate)),
            disc = rowData.GetDecimalTValue(RowName(rowData, FCols.Disc)),
            gross = rowData.GetDecimalTValue(RowName(rowData, FCols.LnTotal)),
            adDisc = rowData.GetDecimalTValue(RowName(rowData, FCols.AddlDisc)),
            sgstr = rowData.GetDecimalTValue(RowName(rowData, FCols.SGSTRate)),
            cgstr = rowData.GetDecimalTValue(RowName(rowData, FCols.CGSTRate)),
            igstr = rowData.GetDecimalTValue(RowName(rowData, FCols.IGSTRate));
            decimal assv = default;
            if (inclusive)
            {
                // Inclusive rows with zero or negative quantity write neither field, so earlier
                // values stay.
                if (qty > decimal.Zero)
                {
                    assv = gross * 100 / (100 + sgstr +
                            (sgstr * (csgstr + csgstrl)) / 100 +
                            cgstr + igstr + scess);
                    if (qty > decimal.Zero)
                    {
                        rowData.AddMemberToDict("InclRate",
                       FDataTypes.GridProgress.ToString(), assv / qty);
                    }
                    else
                    {
                        rowData.AddMemberToDict("InclRate",
                       FDataTypes.GridProgress.ToString(), rate);
                    }
                    // With zero gross the discounts cannot be scaled and are shown as they are.
                    if (gross > decimal.Zero)
                    {
                        rowData.AddMemberToDict("InclDisc",
                        FDataTypes.GridProgress.ToString(), (assv * disc) / gross);

                        // The additional discount is scaled the same way and added onto InclDisc,
                        // so InclDisc covers both discounts.
                        var aav = (assv * adDisc) / gross;
                        rowData.AssignKeyValue("InclDisc",
                        rowData.GetDecimalTValue("InclDisc") + aav);
                    }
                    else
                    {
                        rowData.AddMemberToDict("InclDisc",
                       FDataTypes.GridProgress.ToString(), disc + adDisc);
                    }
                }
            }
            else
            {
                assv = gross;
                rowData.AddMemberToDict("InclRate",
                FDataTypes.GridProgress.ToString(), rate);
                rowData.AddMemberToDict("InclDisc",
                FDataTypes.GridProgress.ToString(), disc + adDisc);
            }
        }
        /// <summary>
        /// Returns disc as a percentage of value; for example, 100 of 1000 gives 10. It returns 0
        /// unless both are positive and the discount does not exceed the value.
        /// </summary>
        public decimal BillDiscRateCalculation(decimal disc, decimal value)
        {
            if (value > decimal.Zero && disc > decimal.Zero)
            {
                if (value >= disc)
                {
                    return (disc / value) * 100;
                }
            }
            return decimal.Zero;
        }

        /// <summary>
        /// Recomputes the tenders after the card amount is edited. A settled bill clears every
        /// tender, and a finance bill is left alone. Otherwise, a card amount above what credit
        /// notes and CVAmount leave of the bill clears cash and UPI and keeps the card; when all
        /// tenders and credits fit in the bill, cash takes the rest.
        /// </summary>
        public void CardAmountChange(FTransFeaturesData configData)
        {
            if (!configData._headerData.GetBooleanTValue(FCols.Settled.ToString()))
            {
                if (!configData._headerData.GetBooleanTValue(CYRARELColNames.IsFinance.ToString()))
                {
                    var billValue = configData._headerData.GetDecimalTValue(FCols.BillValue.ToString());
                    var cc = configData._headerData.GetDecimalTValue(FCols.CreditNoteAmount.ToString());
                    var cd = configData._headerData.GetDecimalTValue(FCols.CreditNoteDiscount.ToString());
                    var cb = configData._headerData.GetDecimalTValue(FCols.CardBalance.ToString());
                    var ch = configData._headerData.GetDecimalTValue(CYRARELColNames.CVAmount.ToString());
                    var ca = configData._headerData.GetDecimalTValue(FCols.CardAmt.ToString());
                    var upi = configData._headerData.GetDecimalTValue(FCols.UPI.ToString());
                    var upi2 = configData._headerData.GetDecimalTValue(FCols.UPI2.ToString());
                    var upi3 = configData._headerData.GetDecimalTValue(FCols.UPI3.ToString());
                    var upi4 = configData._headerData.GetDecimalTValue(FCols.UPI4.ToString());
                    // tc leaves out cash, so cash becomes whatever the other tenders and credits
                    // leave. Example: bill 1000, credit note discount 100, card 500 and UPI 200
                    // give cash 200. When tc exceeds the bill, cash keeps its value.
                    decimal tc = ca + upi + upi2 + upi3 + upi4 + cc + cd + ch;
                    if ((billValue - (cc + cd + ch)) < ca)
                    {
                        configData._headerData.AssignKeyValue(FCols.CashAmt.ToString(), decimal.Zero);
                        configData._headerData.AssignKeyValue(FCols.UPI.ToString(), decimal.Zero);
                        configData._headerData.AssignKeyValue(FCols.UPI2.ToString(), decimal.Zero);
                        configData._headerData.AssignKeyValue(FCols.UPI3.ToString(), decimal.Zero);
                        configData._headerData.AssignKeyValue(FCols.UPI4.ToString(), decimal.Zero);
                    }
                    else if (billValue >= tc)
                    {
                        configData._headerData.AssignKeyValue(FCols.CashAmt.ToString(), billValue - tc);
                    }
                }
            }
            else
            {
                configData._headerData.AssignKeyValue(FCols.CashAmt.ToString(), decimal.Zero);
                configData._headerData.AssignKeyValue(FCols.CardAmt.ToString(), decimal.Zero);
                configData._headerData.AssignKeyValue(FCols.UPI.ToString(), decimal.Zero);
                configData._headerData.AssignKeyValue(FCols.UPI2.ToString(), decimal.Zero);
                configData._headerData.AssignKeyValue(FCols.UPI3.ToString(), decimal.Zero);
                configData._headerData.AssignKeyValue(FCols.UPI4.ToString(), decimal.Zero);
            }
        }
        /// <summary>
        /// Same rule as CardAmountChange, with the UPI amount as the edited tender. On overflow, cash,
        /// card and the other UPI amounts are cleared.
        /// </summary>
        public void UPIAmountChange(FTransFeaturesData configData)
        {
            if (!configData._headerData.GetBooleanTValue(FCols.Settled.ToString()))
            {
                if (!configData._headerData.GetBooleanTValue(CYRARELColNames.IsFinance.ToString()))
                {
                    var billValue = configData._headerData.GetDecimalTValue(FCols.BillValue.ToString());
                    var cc = configData._headerData.GetDecimalTValue(FCols.CreditNoteAmount.ToString());
                    var cd = configData._headerData.GetDecimalTValue(FCols.CreditNoteDiscount.ToString());
                    var cb = configData._headerData.GetDecimalTValue(FCols.CardBalance.ToString());
                    var ch = configData._headerData.GetDecimalTValue(CYRARELColNames.CVAmount.ToString());
                    var ca = configData._headerData.GetDecimalTValue(FCols.CardAmt.ToString());
                    var upi = configData._headerData.GetDecimalTValue(FCols.UPI.ToString());
                    var upi2 = configData._headerData.GetDecimalTValue(FCols.UPI2.ToString());
                    var upi3 = configData._headerData.GetDecimalTValue(FCols.UPI3.ToString());
                    var upi4 = configData._headerData.GetDecimalTValue(FCols.UPI4.ToString());
                    decimal tc = ca + upi + upi2 + upi3 + upi4 + cc + cd + ch;
                    // The edited UPI amount is tested against the bill less credits and CVAmount;
                    // on overflow the card amount is cleared along with the others, and the UPI
                    // amount stays.
                    if ((billValue - (cc + cd + ch)) < upi)
                    {
                        configData._headerData.AssignKeyValue(FCols.CashAmt.ToString(), decimal.Zero);
                        configData._headerData.AssignKeyValue(FCols.CardAmt.ToString(), decimal.Zero);
                        configData._headerData.AssignKeyValue(FCols.UPI2.ToString(), decimal.Zero);
                        configData._headerData.AssignKeyValue(FCols.UPI3.ToString(), decimal.Zero);
                        configData._headerData.AssignKeyValue(FCols.UPI4.ToString(), decimal.Zero);
                    }
                    else if (billValue >= tc)
                    {
                        configData._headerData.AssignKeyValue(FCols.CashAmt.ToString(), billValue - tc);
                    }
                }
            }
            else
            {
                configData._headerData.AssignKeyValue(FCols.CashAmt.ToString(), decimal.Zero);
                configData._headerData.AssignKeyValue(FCols.CardAmt.ToString(), decimal.Zero);
                configData._headerData.AssignKeyValue(FCols.UPI.ToString(), decimal.Zero);
                configData._headerData.AssignKeyValue(FCols.UPI2.ToString(), decimal.Zero);
                configData._headerData.AssignKeyValue(FCols.UPI3.ToString(), decimal.Zero);
                configData._headerData.AssignKeyValue(FCols.UPI4.ToString(), decimal.Zero);
            }
        }
        /// <summary>
        /// Same rule with UPI2 as the edited tender.
        /// </summary>
        public void UPI2AmountChange(FTransFeaturesData configData)
        {
            if (!configData._headerData.GetBooleanTValue(FCols.Settled.ToString()))
            {
                if (!configData._headerData.GetBooleanTValue(CYRARELColNames.IsFinance.ToString()))
                {
                    var billValue = configData._headerData.GetDecimalTValue(FCols.BillValue.ToString());
                    var cc = configData._headerData.GetDecimalTValue(FCols.CreditNoteAmount.ToString());
                    var cd = configData._headerData.GetDecimalTValue(FCols.CreditNoteDiscount.ToString());
                    var cb = configData._headerData.GetDecimalTValue(FCols.CardBalance.ToString());
                    var ch = configData._headerData.GetDecimalTValue(CYRARELColNames.CVAmount.ToString());
                    var ca = configData._headerData.GetDecimalTValue(FCols.CardAmt.ToString());
                    var upi = configData._headerData.GetDecimalTValue(FCols.UPI.ToString());
                    var upi2 = configData._headerData.GetDecimalTValue(FCols.UPI2.ToString());
                    var upi3 = configData._headerData.GetDecimalTValue(FCols.UPI3.ToString());
                    var upi4 = configData._headerData.GetDecimalTValue(FCols.UPI4.ToString());
                    decimal tc = ca + upi + upi2 + upi3 + upi4 + cc + cd + ch;
                    // Same test with UPI2 as the amount kept.
                    if ((billValue - (cc + cd + ch)) < upi2)
                    {
                        configData._headerData.AssignKeyValue(FCols.CashAmt.ToString(), decimal.Zero);
                        configData._headerData.AssignKeyValue(FCols.CardAmt.ToString(), decimal.Zero);
                        configData._headerData.AssignKeyValue(FCols.UPI.ToString(), decimal.Zero);
                        configData._headerData.AssignKeyValue(FCols.UPI3.ToString(), decimal.Zero);
                        configData._headerData.AssignKeyValue(FCols.UPI4.ToString(), decimal.Zero);
                    }
                    else if (billValue >= tc)
                    {
                        configData._headerData.AssignKeyValue(FCols.CashAmt.ToString(), billValue - tc);
                    }
                }
            }
            else
            {
                configData._headerData.AssignKeyValue(FCols.CashAmt.ToString(), decimal.Zero);
                configData._headerData.AssignKeyValue(FCols.CardAmt.ToString(), decimal.Zero);
                configData._headerData.AssignKeyValue(FCols.UPI.ToString(), decimal.Zero);
                configData._headerData.AssignKeyValue(FCols.UPI2.ToString(), decimal.Zero);
                configData._headerData.AssignKeyValue(FCols.UPI3.ToString(), decimal.Zero);
                configData._headerData.AssignKeyValue(FCols.UPI4.ToString(), decimal.Zero);
            }
        }
        /// <summary>
        /// Same rule with UPI3 as the edited tender.
        /// </summary>
        public void UPI3AmountChange(FTransFeaturesData configData)
        {
            if (!configData._headerData.GetBooleanTValue(FCols.Settled.ToString()))
            {
                if (!configData._headerData.GetBooleanTValue(CYRARELColNames.IsFinance.ToString()))
                {
                    var billValue = configData._headerData.GetDecimalTValue(FCols.BillValue.ToString());
                    var cc = configData._headerData.GetDecimalTValue(FCols.CreditNoteAmount.ToString());
                    var cd = configData._headerData.GetDecimalTValue(FCols.CreditNoteDiscount.ToString());
                    var cb = configData._headerData.GetDecimalTValue(FCols.CardBalance.ToString());
                    var ch = configData._headerData.GetDecimalTValue(CYRARELColNames.CVAmount.ToString());
                    var ca = configData._headerData.GetDecimalTValue(FCols.CardAmt.ToString());
                    var upi = configData._headerData.GetDecimalTValue(FCols.UPI.ToString());
                    var upi2 = configData._headerData.GetDecimalTValue(FCols.UPI2.ToString());
                    var upi3 = configData._headerData.GetDecimalTValue(FCols.UPI3.ToString());
                    var upi4 = configData._headerData.GetDecimalTValue(FCols.UPI4.ToString());
                    decimal tc = ca + upi + upi2 + upi3 + upi4 + cc + cd + ch;
                    // Same test with UPI3 as the amount kept.
                    if ((billValue - (cc + cd + ch)) < upi3)
                    {
                        configData._headerData.AssignKeyValue(FCols.CashAmt.ToString(), decimal.Zero);
                        configData._headerData.AssignKeyValue(FCols.CardAmt.ToString(), decimal.Zero);
                        configData._headerData.AssignKeyValue(FCols.UPI.ToString(), decimal.Zero);
                        configData._headerData.AssignKeyValue(FCols.UPI2.ToString(), decimal.Zero);
                        configData._headerData.AssignKeyValue(FCols.UPI4.ToString(), decimal.Zero);
                    }
                    else if (billValue >= tc)
                    {
                        configData._headerData.AssignKeyValue(FCols.CashAmt.ToString(), billValue - tc);
                    }
                }
            }
            else
            {
                configData._headerData.AssignKeyValue(FCols.CashAmt.ToString(), decimal.Zero);
                configData._headerData.AssignKeyValue(FCols.CardAmt.ToString(), decimal.Zero);
                configData._headerData.AssignKeyValue(FCols.UPI.ToString(), decimal.Zero);
                configData._headerData.AssignKeyValue(FCols.UPI2.ToString(), decimal.Zero);
                configData._headerData.AssignKeyValue(FCols.UPI3.ToString(), decimal.Zero);
                configData._headerData.AssignKeyValue(FCols.UPI4.ToString(), decimal.Zero);
            }
        }
        /// <summary>
        /// Same rule with UPI4 as the edited tender.
        /// </summary>
        public void UPI4AmountChange(FTransFeaturesData configData)
        {
            if (!configData._headerData.GetBooleanTValue(FCols.Settled.ToString()))
            {
                if (!configData._headerData.GetBooleanTValue(CYRARELColNames.IsFinance.ToString()))
                {
                    var billValue = configData._headerData.GetDecimalTValue(FCols.BillValue.ToString());
                    var cc = configData._headerData.GetDecimalTValue(FCols.CreditNoteAmount.ToString());
                    var cd = configData._headerData.GetDecimalTValue(FCols.CreditNoteDiscount.ToString());
                    var cb = configData._headerData.GetDecimalTValue(FCols.CardBalance.ToString());
                    var ch = configData._headerData.GetDecimalTValue(CYRARELColNames.CVAmount.ToString());
                    var ca = configData._headerData.GetDecimalTValue(FCols.CardAmt.ToString());
                    var upi = configData._headerData.GetDecimalTValue(FCols.UPI.ToString());
                    var upi2 = configData._headerData.GetDecimalTValue(FCols.UPI2.ToString());
                    var upi3 = configData._headerData.GetDecimalTValue(FCols.UPI3.ToString());
                    var upi4 = configData._headerData.GetDecimalTValue(FCols.UPI4.ToString());
                    decimal tc = ca + upi + upi2 + upi3 + upi4 + cc + cd + ch;
                    // Same test with UPI4 as the amount kept.
                    if ((billValue - (cc + cd + ch)) < upi4)
                    {
                        configData._headerData.AssignKeyValue(FCols.CashAmt.ToString(), decimal.Zero);
                        configData._headerData.AssignKeyValue(FCols.CardAmt.ToString(), decimal.Zero);
                        configData._headerData.AssignKeyValue(FCols.UPI.ToString(), decimal.Zero);
                        configData._headerData.AssignKeyValue(FCols.UPI2.ToString(), decimal.Zero);
                        configData._headerData.AssignKeyValue(FCols.UPI3.ToString(), decimal.Zero);
                    }
                    else if (billValue >= tc)
                    {
                        configData._headerData.AssignKeyValue(FCols.CashAmt.ToString(), billValue - tc);
                    }
                }
            }
            else
            {
                configData._headerData.AssignKeyValue(FCols.CashAmt.ToString(), decimal.Zero);
                configData._headerData.AssignKeyValue(FCols.CardAmt.ToString(), decimal.Zero);
                configData._headerData.AssignKeyValue(FCols.UPI.ToString(), decimal.Zero);
                configData._headerData.AssignKeyValue(FCols.UPI2.ToString(), decimal.Zero);
                configData._headerData.AssignKeyValue(FCols.UPI3.ToString(), decimal.Zero);
                configData._headerData.AssignKeyValue(FCols.UPI4.ToString(), decimal.Zero);
            }
        }

        /// <summary>
        /// Variant used when balancing imported bills. It acts only when the card amount or any UPI
        /// amount is positive, and it also counts CardBalance. The overflow test compares the card
        /// amount with the bill less credits, CVAmount and CardBalance. Cash becomes the bill less
        /// all tenders, credits and CardBalance when they fit.
        /// </summary>
        public void CardAountLessFromCash(FTransFeaturesData configData)
        {
            if (!configData._headerData.GetBooleanTValue(FCols.Settled.ToString()))
            {
                if (!configData._headerData.GetBooleanTValue(CYRARELColNames.IsFinance.ToString()))
                {
                    var billValue = configData._headerData.GetDecimalTValue(FCols.BillValue.ToString());
                    var cc = configData._headerData.GetDecimalTValue(FCols.CreditNoteAmount.ToString());
                    var cd = configData._headerData.GetDecimalTValue(FCols.CreditNoteDiscount.ToString());
                    var cb = configData._headerData.GetDecimalTValue(FCols.CardBalance.ToString());
                    var ch = configData._headerData.GetDecimalTValue(CYRARELColNames.CVAmount.ToString());
                    var ca = configData._headerData.GetDecimalTValue(FCols.CardAmt.ToString());
                    var upi = configData._headerData.GetDecimalTValue(FCols.UPI.ToString());
                    var upi2 = configData._headerData.GetDecimalTValue(FCols.UPI2.ToString());
                    var upi3 = configData._headerData.GetDecimalTValue(FCols.UPI3.ToString());
                    var upi4 = configData._headerData.GetDecimalTValue(FCols.UPI4.ToString());
                    if (ca > decimal.Zero || upi > decimal.Zero || upi2 > decimal.Zero || upi3 > decimal.Zero || upi4 > decimal.Zero)
                    {
                        if ((billValue - (cc + cd + cb + ch)) < ca)
                        {
                            configData._headerData.AssignKeyValue(FCols.CashAmt.ToString(), decimal.Zero);
                            configData._headerData.AssignKeyValue(FCols.UPI.ToString(), decimal.Zero);
                            configData._headerData.AssignKeyValue(FCols.UPI2.ToString(), decimal.Zero);
                            configData._headerData.AssignKeyValue(FCols.UPI3.ToString(), decimal.Zero);
                            configData._headerData.AssignKeyValue(FCols.UPI4.ToString(), decimal.Zero);
                        }
                        else if (billValue >= (ca + upi + upi2 + upi3 + upi4 + cc + cd + cb + ch))
                        {
                            configData._headerData.AssignKeyValue(FCols.CashAmt.ToString(), billValue -
                                (ca + upi + upi2 + upi3 + upi4 + cc + cd + ch + cb));
                        }
                    }
                }
            }
            else
            {
                configData._headerData.AssignKeyValue(FCols.CashAmt.ToString(), decimal.Zero);
                configData._headerData.AssignKeyValue(FCols.CardAmt.ToString(), decimal.Zero);
                configData._headerData.AssignKeyValue(FCols.UPI.ToString(), decimal.Zero);
                configData._headerData.AssignKeyValue(FCols.UPI2.ToString(), decimal.Zero);
                configData._headerData.AssignKeyValue(FCols.UPI3.ToString(), decimal.Zero);
                configData._headerData.AssignKeyValue(FCols.UPI4.ToString(), decimal.Zero);
            }
        }

        /// <summary>
        /// Sets the default settlement of the bill: the remainder after credit note discount and
        /// amount, CVAmount, gift voucher and, when enabled, the loyalty value. Loyalty points are
        /// computed first from BillValue. Nothing is done while the body grid is empty.
        /// </summary>
        public void AssignCashCardValues(FTransFeaturesData configData, ObservableCollection<LoyalityCardsDefinationData> loyalityCardsDefination)
        {
            if (loyalityCardsDefination != null)
            {
                CalculateLoyalityPoints(configData, loyalityCardsDefination);
            }
            BFD bfd = new FusilDesignerHelper().GetBFD(FTabs.B1.ToString(), configData);
            if (new FIDevExpHelper().GetBodyDataSource(bfd).Count > 0)
            {
                var ba = configData._headerData.GetDecimalTValue(FCols.BillValue.ToString());
                var cd = configData._headerData.GetDecimalTValue(FCols.CreditNoteDiscount.ToString());
                var cc = configData._headerData.GetDecimalTValue(FCols.CreditNoteAmount.ToString());
                var ch = configData._headerData.GetDecimalTValue(CYRARELColNames.CVAmount.ToString());
                var voucher = configData._headerData.GetDecimalTValue(CYRARELColNames.GiftVoucher.ToString());
                decimal p = 0;
                if (LoginUserOptions.EnableLoyalityPoints)
                {
                    var lp = configData._headerData.GetDecimalTValue(FCols.LoyaltyPointsValue.ToString());
                    p = cd + cc + ch + lp + voucher;
                }
                else
                {
                    p = cd + cc + ch + voucher;
                }
                var balAmt = ba - p;

                // Settled and finance bills take no tenders or refund; the remainder stays in
                // Balance.
                if (configData._headerData.GetBooleanTValue(FCols.Settled.ToString()))
                {
                    configData._headerData.AssignKeyValue(FCols.CashAmt.ToString(), decimal.Zero);
                    configData._headerData.AssignKeyValue(FCols.CardAmt.ToString(), decimal.Zero);
                    configData._headerData.AssignKeyValue(FCols.UPI.ToString(), decimal.Zero);
                    configData._headerData.AssignKeyValue(FCols.UPI2.ToString(), decimal.Zero);
                    configData._headerData.AssignKeyValue(FCols.UPI3.ToString(), decimal.Zero);
                    configData._headerData.AssignKeyValue(FCols.UPI4.ToString(), decimal.Zero);
                    configData._headerData.AssignKeyValue(FCols.Refund.ToString(), decimal.Zero);
                    configData._headerData.AssignKeyValue(FCols.Balance.ToString(), ba - p);
                }
                else if (configData._headerData.GetBooleanTValue(CYRARELColNames.IsFinance.ToString()))
                {
                    configData._headerData.AssignKeyValue(FCols.CashAmt.ToString(), decimal.Zero);
                    configData._headerData.AssignKeyValue(FCols.CardAmt.ToString(), decimal.Zero);
                    configData._headerData.AssignKeyValue(FCols.UPI.ToString(), decimal.Zero);
                    configData._headerData.AssignKeyValue(FCols.UPI2.ToString(), decimal.Zero);
                    configData._headerData.AssignKeyValue(FCols.UPI3.ToString(), decimal.Zero);
                    configData._headerData.AssignKeyValue(FCols.UPI4.ToString(), decimal.Zero);
                    configData._headerData.AssignKeyValue(FCols.Refund.ToString(), decimal.Zero);
                    configData._headerData.AssignKeyValue(FCols.Balance.ToString(), ba - p);
                }
                else if (balAmt > decimal.Zero)
                {
                    if (configData._headerData.GetBooleanTValue(FCols.ByCard.ToString()))
                    {
                        configData._headerData.AssignKeyValue(FCols.CashAmt.ToString(), decimal.Zero);
                        configData._headerData.AssignKeyValue(FCols.CardAmt.ToString(), ba - p);
                        configData._headerData.AssignKeyValue(FCols.UPI.ToString(), decimal.Zero);
                        configData._headerData.AssignKeyValue(FCols.UPI2.ToString(), decimal.Zero);
                        configData._headerData.AssignKeyValue(FCols.UPI3.ToString(), decimal.Zero);
                        configData._headerData.AssignKeyValue(FCols.UPI4.ToString(), decimal.Zero);
                        configData._headerData.AssignKeyValue(FCols.Refund.ToString(), decimal.Zero);
                        configData._headerData.AssignKeyValue(FCols.Balance.ToString(), decimal.Zero);
                    }
                    else if (configData._headerData.GetBooleanTValue(FCols.ByUPI.ToString()))
                    {
                        configData._headerData.AssignKeyValue(FCols.CashAmt.ToString(), decimal.Zero);
                        configData._headerData.AssignKeyValue(FCols.CardAmt.ToString(), decimal.Zero);
                        configData._headerData.AssignKeyValue(FCols.UPI.ToString(), ba - p);
                        configData._headerData.AssignKeyValue(FCols.UPI2.ToString(), decimal.Zero);
                        configData._headerData.AssignKeyValue(FCols.UPI3.ToString(), decimal.Zero);
                        configData._headerData.AssignKeyValue(FCols.UPI4.ToString(), decimal.Zero);
                        configData._headerData.AssignKeyValue(FCols.Refund.ToString(), decimal.Zero);
                        configData._headerData.AssignKeyValue(FCols.Balance.ToString(), decimal.Zero);
                    }
                    else if (configData._headerData.GetBooleanTValue(FCols.ByUPI2.ToString()))
                    {
                        configData._headerData.AssignKeyValue(FCols.CashAmt.ToString(), decimal.Zero);
                        configData._headerData.AssignKeyValue(FCols.CardAmt.ToString(), decimal.Zero);
                        configData._headerData.AssignKeyValue(FCols.UPI2.ToString(), ba - p);
                        configData._headerData.AssignKeyValue(FCols.UPI.ToString(), decimal.Zero);
                        configData._headerData.AssignKeyValue(FCols.UPI3.ToString(), decimal.Zero);
                        configData._headerData.AssignKeyValue(FCols.UPI4.ToString(), decimal.Zero);
                        configData._headerData.AssignKeyValue(FCols.Refund.ToString(), decimal.Zero);
                        configData._headerData.AssignKeyValue(FCols.Balance.ToString(), decimal.Zero);
                    }
                    else if (configData._headerData.GetBooleanTValue(FCols.ByUPI3.ToString()))
                    {
                        configData._headerData.AssignKeyValue(FCols.CashAmt.ToString(), decimal.Zero);
                        configData._headerData.AssignKeyValue(FCols.CardAmt.ToString(), decimal.Zero);
                        configData._headerData.AssignKeyValue(FCols.UPI2.ToString(), decimal.Zero);
                        configData._headerData.AssignKeyValue(FCols.UPI.ToString(), decimal.Zero);
                        configData._headerData.AssignKeyValue(FCols.UPI3.ToString(), ba - p);
                        configData._headerData.AssignKeyValue(FCols.UPI4.ToString(), decimal.Zero);
                        configData._headerData.AssignKeyValue(FCols.Refund.ToString(), decimal.Zero);
                        configData._headerData.AssignKeyValue(FCols.Balance.ToString(), decimal.Zero);
                    }
                    else if (configData._headerData.GetBooleanTValue(FCols.ByUPI4.ToString()))
                    {
                        configData._headerData.AssignKeyValue(FCols.CashAmt.ToString(), decimal.Zero);
                        configData._headerData.AssignKeyValue(FCols.CardAmt.ToString(), decimal.Zero);
                        configData._headerData.AssignKeyValue(FCols.UPI2.ToString(), decimal.Zero);
                        configData._headerData.AssignKeyValue(FCols.UPI.ToString(), decimal.Zero);
                        configData._headerData.AssignKeyValue(FCols.UPI3.ToString(), decimal.Zero);
                        configData._headerData.AssignKeyValue(FCols.UPI4.ToString(), ba - p);
                        configData._headerData.AssignKeyValue(FCols.Refund.ToString(), decimal.Zero);
                        configData._headerData.AssignKeyValue(FCols.Balance.ToString(), decimal.Zero);
                    }
                    else
                    {
                        configData._headerData.AssignKeyValue(FCols.CashAmt.ToString(), ba - p);
                        configData._headerData.AssignKeyValue(FCols.CardAmt.ToString(), decimal.Zero);
                        configData._headerData.AssignKeyValue(FCols.UPI.ToString(), decimal.Zero);
                        configData._headerData.AssignKeyValue(FCols.UPI2.ToString(), decimal.Zero);
                        configData._headerData.AssignKeyValue(FCols.UPI3.ToString(), decimal.Zero);
                        configData._headerData.AssignKeyValue(FCols.UPI4.ToString(), decimal.Zero);
                        configData._headerData.AssignKeyValue(FCols.Refund.ToString(), decimal.Zero);
                        configData._headerData.AssignKeyValue(FCols.Balance.ToString(), decimal.Zero);
                    }
                }
                else if (configData._headerData.GetBooleanTValue(CYRARELColNames.RF.ToString()))
                {
                    configData._headerData.AssignKeyValue(FCols.CashAmt.ToString(), decimal.Zero);
                    configData._headerData.AssignKeyValue(FCols.CardAmt.ToString(), decimal.Zero);
                    configData._headerData.AssignKeyValue(FCols.UPI.ToString(), decimal.Zero);
                    configData._headerData.AssignKeyValue(FCols.UPI2.ToString(), decimal.Zero);
                    configData._headerData.AssignKeyValue(FCols.UPI3.ToString(), decimal.Zero);
                    configData._headerData.AssignKeyValue(FCols.UPI4.ToString(), decimal.Zero);
                    configData._headerData.AssignKeyValue(FCols.Refund.ToString(), Math.Abs(balAmt));
                    configData._headerData.AssignKeyValue(FCols.Balance.ToString(), decimal.Zero);
                }
                else
                {
                    configData._headerData.AssignKeyValue(FCols.CashAmt.ToString(), decimal.Zero);
                    configData._headerData.AssignKeyValue(FCols.CardAmt.ToString(), decimal.Zero);
                    configData._headerData.AssignKeyValue(FCols.UPI.ToString(), decimal.Zero);
                    configData._headerData.AssignKeyValue(FCols.UPI2.ToString(), decimal.Zero);
                    configData._headerData.AssignKeyValue(FCols.UPI3.ToString(), decimal.Zero);
                    configData._headerData.AssignKeyValue(FCols.UPI4.ToString(), decimal.Zero);
                    configData._headerData.AssignKeyValue(FCols.Refund.ToString(), decimal.Zero);
                    // Otherwise the remainder goes to Balance: signed when CB is set, as an
                    // absolute value when it is not.
                    if (configData._headerData.GetBooleanTValue(CYRARELColNames.CB.ToString()))
                    {
                        configData._headerData.AssignKeyValue(FCols.Balance.ToString(), balAmt);
                    }
                    else
                    {
                        configData._headerData.AssignKeyValue(FCols.Balance.ToString(), Math.Abs(balAmt));
                    }
                }
            }
        }
        /// <summary>
        /// Imported bills arrive with tenders. If any of them is positive they are kept: cash is
        /// rebalanced by CardAountLessFromCash, finance bills get Balance as the remainder less all
        /// tenders, and CalculateRefund then sets refund and balance. With no tenders, the default
        /// split of AssignCashCardValues applies.
        /// </summary>
        public void AssignCashCardValuesForSalesImport(FTransFeaturesData configData,ObservableCollection<LoyalityCardsDefinationData> loyalityCardsDefination)
        {
            var cr = configData._headerData.GetDecimalTValue(FCols.CashAmt.ToString());
            var ca = configData._headerData.GetDecimalTValue(FCols.CardAmt.ToString());
            var upi = configData._headerData.GetDecimalTValue(FCols.UPI.ToString());
            var upi2 = configData._headerData.GetDecimalTValue(FCols.UPI2.ToString());
            var upi3 = configData._headerData.GetDecimalTValue(FCols.UPI3.ToString());
            var upi4 = configData._headerData.GetDecimalTValue(FCols.UPI4.ToString());
            if (cr > decimal.Zero || ca > decimal.Zero|| upi > decimal.Zero || upi2 > decimal.Zero || upi3 > decimal.Zero || upi4 > decimal.Zero)
            {
                // CardAountLessFromCash leaves finance bills alone, so for them the imported
                // tenders read above are still current.
                CardAountLessFromCash(configData);

                if (configData._headerData.GetBooleanTValue(CYRARELColNames.IsFinance.ToString()))
                {
                    var billValue = configData._headerData.GetDecimalTValue(FCols.BillValue.ToString());
                    var cd = configData._headerData.GetDecimalTValue(FCols.CreditNoteDiscount.ToString());
                    var cc = configData._headerData.GetDecimalTValue(FCols.CreditNoteAmount.ToString());
                    var ch = configData._headerData.GetDecimalTValue(CYRARELColNames.CVAmount.ToString());
                    var voucher = configData._headerData.GetDecimalTValue(CYRARELColNames.GiftVoucher.ToString());
                    decimal p = 0;
                    if (LoginUserOptions.EnableLoyalityPoints)
                    {
                        var lp = configData._headerData.GetDecimalTValue(FCols.LoyaltyPointsValue.ToString());
                        p = cd + cc + ch + lp + voucher;
                    }
                    else
                    {
                        p = cd + cc + ch + voucher;
                    }
                    var bal = billValue - p;
                    configData._headerData.AssignKeyValue(FCols.Balance.ToString(), bal - (cr+ca+upi+upi2+upi3+upi4));

                }
                // CalculateRefund runs for every imported bill with tenders and may overwrite the
                // finance balance just written.
                CalculateRefund(configData._headerData);
            }
            else
            {
                AssignCashCardValues(configData, loyalityCardsDefination);
            }
        }

        /// <summary>
        /// Awards loyalty points when loyalty is enabled and a customer mobile number is present:
        /// BillValue × Points / ForSaleValue, taken from the first definition whose LCardType
        /// equals the header's card type. Example: a bill of 1000 at 1 point per 100 gives 10. A
        /// non-positive result sets 0; no matching definition, or a ForSaleValue of zero, leaves
        /// LoyaltyPoints unchanged.
        /// </summary>
        public void CalculateLoyalityPoints(FTransFeaturesData configData, ObservableCollection<LoyalityCardsDefinationData> loyalityCardsDefination)
        {
            if (LoginUserOptions.EnableLoyalityPoints)
            {
                if (!string.IsNullOrEmpty(configData._headerData.GetStringTValue(FCols.CustomerMobileNo.ToString())))
                {
                    if (loyalityCardsDefination.Count > 0)
                    {
                        var loyaltyData = loyalityCardsDefination.Where(x => x.LCardType.Equals(configData._headerData.GetCMDTValue(FCols.LoyalityCardType.ToString()).Id)).ToList();

                        if (loyaltyData.Count > 0 && loyaltyData[0].ForSaleValue > decimal.Zero)
                        {
                            decimal AssignLoyalityPoints = configData._headerData.GetDecimalTValue(FCols.BillValue.ToString())
                                * loyaltyData[0].Points / loyaltyData[0].ForSaleValue;

                            if (AssignLoyalityPoints > decimal.Zero)
                            {
                                configData._headerData.AssignKeyValue(FCols.LoyaltyPoints.ToString(), AssignLoyalityPoints);
                            }
                            else
                            {
                                configData._headerData.AssignKeyValue(FCols.LoyaltyPoints.ToString(), decimal.Zero);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Return counterpart: the same ratio is written to RedeemValue, and only for a positive
        /// bill; otherwise RedeemValue keeps its value.
        /// </summary>
        public void CalculateLoyalityPointsForReturn(FTransFeaturesData configData, ObservableCollection<LoyalityCardsDefinationData> loyalityCardsDefination)
        {
            if (LoginUserOptions.EnableLoyalityPoints)
            {
                if (configData._headerData.GetDecimalTValue(FCols.BillValue.ToString()) > decimal.Zero)
                {
                    if (!string.IsNullOrEmpty(configData._headerData.GetStringTValue(FCols.CustomerMobileNo.ToString())))
                    {
                        if (loyalityCardsDefination.Count > 0)
                        {
                            var loyaltyData = loyalityCardsDefination.Where(x => x.LCardType.Equals(configData._headerData.GetCMDTValue(FCols.LoyalityCardType.ToString()).Id)).ToList();

                            if (loyaltyData.Count > 0 && loyaltyData[0].ForSaleValue > decimal.Zero)
                            {
                                decimal redeemValue = configData._headerData.GetDecimalTValue(FCols.BillValue.ToString())
                                    * loyaltyData[0].Points / loyaltyData[0].ForSaleValue;

                                configData._headerData.AssignKeyValue(FCols.RedeemValue.ToString(), redeemValue);


                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Net after offers and cash discount: DCOffers are added and CashDiscount is subtracted.
        /// Example: 800 + 20 − 50 = 770.
        /// </summary>
        public decimal CalculateNetWithCD(decimal net, FTransFeaturesData configData)
        {
            var cd = configData._headerData.GetDecimalTValue(FCols.CashDiscount.ToString());
            var off = configData._headerData.GetDecimalTValue(FCols.DCOffers.ToString());
            return (net + off) - (cd);
        }

        /// <summary>
        /// Splits imported tenders into refund or balance. totalRefund is the amount due: the bill
        /// less credit note discount and amount, CVAmount, gift voucher and, when enabled, the
        /// loyalty value. Tenders that cover it produce a refund of the excess; short tenders leave
        /// the shortfall as balance. Example: bill 1000, credits 200 and tenders 900 give a refund
        /// of 100.
        /// </summary>
        public void CalculateRefund(FTransDynamicData headerData)
        {
            var BillValue = headerData.GetDecimalTValue(FCols.BillValue.ToString());
            var cd = headerData.GetDecimalTValue(FCols.CreditNoteDiscount.ToString());
            var cc = headerData.GetDecimalTValue(FCols.CreditNoteAmount.ToString());
            var cashPay = headerData.GetDecimalTValue(FCols.CashAmt.ToString());
            var ca = headerData.GetDecimalTValue(FCols.CardAmt.ToString());
            var upi = headerData.GetDecimalTValue(FCols.UPI.ToString());
            var upi2 = headerData.GetDecimalTValue(FCols.UPI2.ToString());
            var upi3 = headerData.GetDecimalTValue(FCols.UPI3.ToString());
            var upi4 = headerData.GetDecimalTValue(FCols.UPI4.ToString());
            var cupon = headerData.GetDecimalTValue(CYRARELColNames.CVAmount.ToString());
            var voucher = headerData.GetDecimalTValue(CYRARELColNames.GiftVoucher.ToString());
            decimal totalPayment = default;
            if (LoginUserOptions.EnableLoyalityPoints)
            {
                var lp = headerData.GetDecimalTValue(FCols.LoyaltyPointsValue.ToString());
                totalPayment = cd + cc + cupon + lp + voucher;
            }
            else
            {
                totalPayment = cd + cc + cupon + voucher;
            }
            decimal totalRefund = BillValue - totalPayment;
            if (totalRefund >= decimal.Zero)
            {
                if (cashPay + ca + upi + upi2 + upi3 + upi4 >= totalRefund)
                {
                    headerData.AssignKeyValue(FCols.Refund.ToString(), cashPay + ca + upi + upi2 + upi3 + upi4 - totalRefund);
                    headerData.AssignKeyValue(FCols.Balance.ToString(), decimal.Zero);
                }
                else if (cashPay + ca + upi + upi2 + upi3 + upi4 < BillValue)
                {
                    headerData.AssignKeyValue(FCols.Refund.ToString(), decimal.Zero);
                    headerData.AssignKeyValue(FCols.Balance.ToString(), totalRefund - (cashPay + ca + upi + upi2 + upi3 + upi4));
                }
            }
            else
            {
                // A negative amount due means the credits exceed the bill, so every tender is
                // refunded.
                headerData.AssignKeyValue(FCols.Refund.ToString(), cashPay + ca + upi + upi2 + upi3 + upi4);
                headerData.AssignKeyValue(FCols.Balance.ToString(), decimal.Zero);
            }
        }

        /// <summary>
        /// Loads the product's units (base plus alternatives, ordered by name) into the grid's
        /// UnitId combo list, each item tagged with the product id. It runs only when the row has
        /// UnitId, that column is visible and the product id is positive. No rows leave the list as
        /// it was.
        /// </summary>
        public void GetUnitsList(FTransDynamicData rowData, BFD bfd)
        {
            if (rowData != null)
            {
                if (rowData._MyDict.ContainsKey(CYRARELColNames.UnitId.ToString()))
                {
                    TransColumnPropertiesData fp = bfd.bodyColsList.Where
                      (x => x.ColumnName.Equals(CYRARELColNames.UnitId.ToString())).FirstOrDefault();

                    if (fp != null && !fp.IsHidden)
                    {

                        long productId = rowData.GetLongTValue(RowName(rowData, FCols.Product));

                        if (productId > 0)
                        {
                            string query = "declare @productId bigint set @productId = " + productId.ToString() + "\r\n" +
                                "select BaseUnitId as Id, dbo.MstName(BaseUnitId) as Name\r\n" +
                                "from dbo.MstBaseUnit\r\n" +
                                "where MstId = @productId\r\n" +
                                "union all\r\n" +
                                "select  AlternativeUnitId as Id, dbo.MstName(AlternativeUnitId) as Name\r\n" +
                                "from MstAlternativeUnits\r\n" +
                                "where MstId = @productId\r\n" +
                                "order by Name";
                            List<CommonMstData> cbData = new List<CommonMstData>();

                            var dt = new BelveLin.Helpers.GetDataBaseResultHelper().GetDataTableByQuery(query);
                            if (dt != null && dt.Rows.Count > 0)
                            {
                                for (int i = 0; i < dt.Rows.Count; i++)
                                {
                                    CommonMstData cd = new CommonMstData();
                                    cd.MstId = Convert.ToInt64(dt.Rows[i]["Id"]);
                                    cd.Name = dt.Rows[i]["Name"].ToString();
                                    cd.Id = cd.MstId;
                                    cd.Tag = productId.ToString();
                                    cbData.Add(cd);
                                }
                                new FIDevExpHelper().AddComboItemToComboBoxList(bfd, CYRARELColNames.UnitId.ToString(), cbData);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Called after the unit changes. CF is reloaded for the chosen unit, then QtyInBU, Rate
        /// (from RateInBU) and the line costs follow. Example: RateInBU 10 and a CF of 6 for the
        /// new unit give Rate 60.
        /// </summary>
        public void CalAfterCFValuesByUnit(FTransDynamicData rowData,BFD bfd,FTransDynamicData headerData)
        {
            long selUnit = rowData.GetCMDTValue(CYRARELColNames.UnitId.ToString()).Id;
            long productId = rowData.GetLongTValue(RowName(rowData, FCols.Product));
            if (selUnit > 0 && productId > 0)
            {
                string q = "select ConversionFactor as CF\r\n" +
                "from MstAlternativeUnits\r\n" +
                "where MstId = " + productId + " and AlternativeUnitId = " + selUnit;
                var cf = new BelveLin.Helpers.GetDataBaseResultHelper().GetResultFromDB(q);
                // No MstAlternativeUnits row gives CF 1, and a zero or unparsable value also
                // becomes 1.
                if (!string.IsNullOrEmpty(cf))
                {
                    decimal cfDC;
                    decimal.TryParse(cf, out cfDC);
                    if (cfDC == decimal.Zero)
                    {
                        cfDC = decimal.One;
                    }
                    rowData.AssignKeyValue(CYRARELColNames.CF.ToString(), cfDC);
                }
                else
                {
                    rowData.AssignKeyValue(CYRARELColNames.CF.ToString(), 1);
                }
            }
            else
            {
                // With no unit chosen, the row falls back to its base unit. CF is 1 whenever the
                // unit or the product id is missing.
                if (selUnit == 0)
                {
                    long unitId = rowData.GetCMDTValue(FCols.Unit.ToString()).Id;
                    rowData.AssignKeyValue(CYRARELColNames.UnitId.ToString(), unitId);
                }
                rowData.AssignKeyValue(CYRARELColNames.CF.ToString(), 1);
            }
            GetQtyInBUValue(rowData);
            CalRateByRateInBU(rowData);
            CalculateLineWiseCosts(headerData, bfd, false);
        }

        /// <summary>
        /// Loads the barcodes held for one transaction line from CYRARELHoldStock into the row: the
        /// BarcodesList text, the Barcodes list, and the first barcode's id and parent under
        /// Barcode and BarcodeRNO.
        /// </summary>
        public void AssignUnHoldStock(long transId, int rno, FTransDynamicData rowData, int tabId,
            long pendingId, string columnName, bool editClicked,string transactionType)
        {
            // With a pending id, the transaction and line come from that Pending row. For products
            // whose IsSerialNoProduct is one of the listed MstIdsEnum kinds, barcodes already
            // recorded in that pending's set-off transactions are left out; other kinds keep all
            // their barcodes.
            var query = "declare @pendingId bigint set @pendingId = " + pendingId.ToString() + "\r\n" +
            "declare @transId bigint set @transId = " + transId.ToString() + "\r\n" +
                "declare @rno int set @rno = " + rno.ToString() + "\r\n" +
                "if(@pendingId > 0)\r\n" +
                " begin \r\n" +
                " set @transId = (select TransId from dbo.Pending where PendingId = @pendingId)\r\n" +
                " set @rno = (select RNo from dbo.Pending where PendingId = @pendingId)\r\n" +
                " end\r\n" +
                "select distinct a.BarcodeId as BarcodeId, b.Barcode as Barcode,a.RNo as PRNo,a.CRNo as CRNo,a.InputQty+a.OutputQty \r\n" +
                "FROM dbo.CYRARELHoldStock a\r\n" +
                "join dbo.FI_Trans_CYRAREL_Products p on a.TransId = p.TransId and a.RNo = p.RNo\r\n" +
                "join dbo.MstBaseUnit bu on p.ProductId = bu.MstId\r\n" +
                "join dbo.FBarcodeMst b on a.BarcodeId = b.BarcodeId\r\n" +
                "where a.TransId =@transId   and a.RNo = @rno\r\n" +
                "and (@pendingId = 0 or" +
                "(bu.IsSerialNoProduct not in(" +
                Convert.ToUInt64(MstIdsEnum.SerialNoProduct).ToString() + "," + Convert.ToUInt64(MstIdsEnum.AltSerialNoProduct).ToString() + "," +
                Convert.ToUInt64(MstIdsEnum.PromotionProduct).ToString() + "," + Convert.ToUInt64(MstIdsEnum.TradingProduct).ToString() + "," + (long)MstIdsEnum.BatchBarcodeWithPLU + ")" +
                " or a.CRNo not in(select BId from dbo.CYRARELProductBarcodeDetails \r\n" +
                "where TransId in(select TransId from dbo.PendingSetoff where PendingId = @pendingId))))";     
            var dt = new BelveLin.Helpers.GetDataBaseResultHelper().GetDataTableByQuery(query);
            if (dt != null && dt.Rows.Count > 0)
            {
                string barcodes = string.Empty;
                // GetBarcodesListByVoucherForCYRAREL builds the item list and, through barcodes,
                // its text form for BarcodesList.
                var cmd = new FusilDesignerHelper().GetBarcodesListByVoucherForCYRAREL(dt, transId, rno, out barcodes);
                rowData.AssignKeyValue(FCols.BarcodesList.ToString(), barcodes);
                rowData.AddMemberToDict(FCols.Barcodes.ToString(), FDataTypes.Barcodes.ToString(), cmd);
                if (cmd.Count > 0)
                {
                    rowData.AddMemberToDict(FCols.Barcode.ToString(), FDataTypes.Number.ToString(), cmd[0].Id);
                    rowData.AddMemberToDict(FCols.BarcodeRNO.ToString(), FDataTypes.Number.ToString(), cmd[0].ParentId);
                }
                // In edit mode the loaded barcodes also become the edit value of the Barcodes
                // member, so the editor shows them as selected.
                if (editClicked)
                {
                    FTransValuesData mcbdata = rowData.GetValue(FCols.Barcodes.ToString());
                    List<CommonMstData> cbData = new List<CommonMstData>();

                    for (int i = 0; i < cmd.Count; i++)
                    {
                        cbData.Add(cmd[i]);
                    }
                    mcbdata.TEditValue = cbData;
                }
            }
            // Rows whose IsSerialNoProduct is 0 keep the Barcodes list but show an empty
            // BarcodesList.
            if (rowData.GetLongTValue("IsSerialNoProduct").Equals(0))
            {
                rowData.AssignKeyValue(FCols.BarcodesList.ToString(), string.Empty);
            }
        }

        /// <summary>
        /// Same output as AssignUnHoldStock, read from CYRARELProductBarcodeDetails through a temp
        /// table.
        /// </summary>
        public void AssignBarcodesList(long transId, int rno, FTransDynamicData rowData, int tabId,
           long pendingId, string columnName, bool editClicked,
           string transactionType)
        {
            // A line with exactly one barcode is treated as a quantity: the pending set-off total
            // is subtracted, and the barcode is kept only while quantity remains. Example:
            // quantity 10 with 4 set off returns 6; with 10 set off, no row comes back. Lines with
            // several barcodes use the same exclusion filter as AssignUnHoldStock.
            var query = "declare @pendingId bigint set @pendingId = " + pendingId.ToString() + "\r\n" +
            "declare @transId bigint set @transId = " + transId.ToString() + "\r\n" +
            "declare @rno int set @rno = " + rno.ToString() + "\r\n" +
            "if(@pendingId > 0)\r\n" +
            " begin \r\n" +
            " set @transId = (select TransId from dbo.Pending where PendingId = @pendingId)\r\n" +
            " set @rno = (select RNo from dbo.Pending where PendingId = @pendingId)\r\n" +
            " end  \r\n" +
            "select distinct a.BarcodeId as BarcodeId, b.Barcode as Barcode,a.RNo as PRNo,a.BId as CRNo,a.Qty ,bu.IsSerialNoProduct\r\n" +
            "into #finalTemp\r\n" +
            "FROM dbo.CYRARELProductBarcodeDetails a\r\n" +
            "join dbo.FI_Trans_CYRAREL_Products p on a.TransId = p.TransId and a.RNo = p.RNo\r\n" +
            "join dbo.MstBaseUnit bu on p.ProductId = bu.MstId\r\n" +
            "join dbo.FBarcodeMst b on a.BarcodeId = b.BarcodeId\r\n" +
            "where a.TransId =@transId   and a.RNo = @rno \r\n" +
            " declare @count int set @count =(select COUNT(*) from #finalTemp)\r\n" +
            " if(@count=1)\r\n" +
            " begin\r\n" +
            "declare @setoffQty decimal(18,6) set @setoffQty =ISNULL((select Sum(PendingSetoffValue) as SetoffQty from PendingSetoff where PendingId = @pendingId),0)\r\n" +
            " select a.BarcodeId,a.Barcode,a.PRNo,a.CRNo,a.Qty-@setoffQty as Qty from #finalTemp a\r\n" +
            " where a.Qty > @setoffQty\r\n" +
            " end\r\n" +
            " else\r\n" +
            " begin\r\n" +
            " select * from #finalTemp a\r\n" +
            " where (@pendingId = 0 or" +
            "(a.IsSerialNoProduct not in(" +
            Convert.ToUInt64(MstIdsEnum.SerialNoProduct).ToString() + "," + Convert.ToUInt64(MstIdsEnum.AltSerialNoProduct).ToString() + "," +
            Convert.ToUInt64(MstIdsEnum.PromotionProduct).ToString() + "," + Convert.ToUInt64(MstIdsEnum.TradingProduct).ToString() + "," + (long)MstIdsEnum.BatchBarcodeWithPLU + ")" +
            " or a.CRNo not in(select BId from dbo.CYRARELProductBarcodeDetails \r\n" +
            " where TransId in(select TransId from dbo.PendingSetoff where PendingId = @pendingId))))\r\n" +
            " end\r\n" +
            " drop table #finalTemp";
            var dt = new BelveLin.Helpers.GetDataBaseResultHelper().GetDataTableByQuery(query);
            if (dt != null && dt.Rows.Count > 0)
            {
                string barcodes = string.Empty;
                var cmd = new FusilDesignerHelper().GetBarcodesListByVoucherForCYRAREL(dt, transId, rno, out barcodes);
                rowData.AssignKeyValue(FCols.BarcodesList.ToString(), barcodes);
                rowData.AddMemberToDict(FCols.Barcodes.ToString(), FDataTypes.Barcodes.ToString(), cmd);
                if (cmd.Count > 0)
                {
                    rowData.AddMemberToDict(FCols.Barcode.ToString(), FDataTypes.Number.ToString(), cmd[0].Id);
                    rowData.AddMemberToDict(FCols.BarcodeRNO.ToString(), FDataTypes.Number.ToString(), cmd[0].ParentId);
                }
                if (editClicked)
                {
                    FTransValuesData mcbdata = rowData.GetValue(FCols.Barcodes.ToString());
                    List<CommonMstData> cbData = new List<CommonMstData>();

                    for (int i = 0; i < cmd.Count; i++)
                    {
                        cbData.Add(cmd[i]);
                    }
                    mcbdata.TEditValue = cbData;
                }
            }
            if (rowData.GetLongTValue("IsSerialNoProduct").Equals(0))
            {
                rowData.AssignKeyValue(FCols.BarcodesList.ToString(), string.Empty);
            }
        }

        /// <summary>
        /// Barcode load without pending handling: every barcode of the transaction line is returned
        /// and written to the row as in AssignBarcodesList.
        /// </summary>
        public void AssignBarcodesListforsimpleproduction(long transId, int rno, FTransDynamicData rowData, int tabId,
          long pendingId, string columnName, bool editClicked, long binId,
          string transactionType)
        {
            var query = "declare @transId bigint set @transId = " + transId.ToString() + "\r\n" +
            "declare @rno int set @rno = " + rno.ToString() + "\r\n" +
            "select distinct a.BarcodeId as BarcodeId, b.Barcode as Barcode,a.RNo as PRNo,a.BId as CRNo,a.Qty \r\n" +
            "FROM dbo.CYRARELProductBarcodeDetails a\r\n" +
            "join dbo.FI_Trans_CYRAREL_Products p on a.TransId = p.TransId and a.RNo = p.RNo\r\n" +
            "join dbo.MstBaseUnit bu on p.ProductId = bu.MstId\r\n" +
            "join dbo.FBarcodeMst b on a.BarcodeId = b.BarcodeId\r\n" +
            "where a.TransId =@transId   and a.RNo = @rno";

            var dt = new BelveLin.Helpers.GetDataBaseResultHelper().GetDataTableByQuery(query);
            if (dt != null && dt.Rows.Count > 0)
            {
                string barcodes = string.Empty;
                var cmd = new FusilDesignerHelper().GetBarcodesListByVoucherForCYRAREL(dt, transId, rno, out barcodes); ;
                rowData.AssignKeyValue(FCols.BarcodesList.ToString(), barcodes);
                rowData.AddMemberToDict(FCols.Barcodes.ToString(), FDataTypes.Barcodes.ToString(), cmd);
                if (cmd.Count > 0)
                {
                    rowData.AddMemberToDict(FCols.Barcode.ToString(), FDataTypes.Number.ToString(), cmd[0].Id);
                    rowData.AddMemberToDict(FCols.BarcodeRNO.ToString(), FDataTypes.Number.ToString(), cmd[0].ParentId);
                }
                if (editClicked)
                {
                    FTransValuesData mcbdata = rowData.GetValue(FCols.Barcodes.ToString());
                    List<CommonMstData> cbData = new List<CommonMstData>();

                    for (int i = 0; i < cmd.Count; i++)
                    {
                        cbData.Add(cmd[i]);
                    }
                    mcbdata.TEditValue = cbData;
                }
            }
            if (rowData.GetLongTValue("IsSerialNoProduct").Equals(0))
            {
                rowData.AssignKeyValue(FCols.BarcodesList.ToString(), string.Empty);
            }
        }

        /// <summary>
        /// Like AssignUnHoldStock, but read from CYRARELProductBarcodeDetails. The exclusion list
        /// holds four product kinds, without BatchBarcodeWithPLU, and compares BId.
        /// </summary>
        public void BarcodeListrecepitfromprodection(int MenuItemId, long transId, int rno, FTransDynamicData rowData, int tabId,
          long pendingId, string columnName, bool editClicked, string transactionType)
        {
            var query = "declare @pendingId bigint set @pendingId = " + pendingId.ToString() + "\r\n" +
            "declare @transId bigint set @transId = " + transId.ToString() + "\r\n" +
                "declare @rno int set @rno = " + rno.ToString() + "\r\n" +
                "if(@pendingId > 0)\r\n" +
                " begin \r\n" +
                " set @transId = (select TransId from dbo.Pending where PendingId = @pendingId)\r\n" +
                " set @rno = (select RNo from dbo.Pending where PendingId = @pendingId)\r\n" +
                " end\r\n" +
                "select distinct a.BarcodeId as BarcodeId, b.Barcode as Barcode,a.RNo as PRNo,a.BId as CRNo,a.Qty as Qty \r\n" +
                "FROM dbo.CYRARELProductBarcodeDetails a\r\n" +
                "join dbo.FI_Trans_CYRAREL_Products p on a.TransId = p.TransId and a.RNo = p.RNo\r\n" +
                "join dbo.MstBaseUnit bu on p.ProductId = bu.MstId\r\n" +
                "join dbo.FBarcodeMst b on a.BarcodeId = b.BarcodeId\r\n" +
                "where a.TransId =@transId   and a.RNo = @rno\r\n" +
                "and (@pendingId = 0 or" +
                "(bu.IsSerialNoProduct not in(" +
                Convert.ToUInt64(MstIdsEnum.SerialNoProduct).ToString() + "," + Convert.ToUInt64(MstIdsEnum.AltSerialNoProduct).ToString() + "," +
                Convert.ToUInt64(MstIdsEnum.PromotionProduct).ToString() + "," + Convert.ToUInt64(MstIdsEnum.TradingProduct).ToString() + ")" +
                " or a.BId not in(select BId from dbo.CYRARELProductBarcodeDetails \r\n" +
                "where TransId in(select TransId from dbo.PendingSetoff where PendingId = @pendingId))))";
            var dt = new BelveLin.Helpers.GetDataBaseResultHelper().GetDataTableByQuery(query);
            if (dt != null && dt.Rows.Count > 0)
            {
                string barcodes = string.Empty;
                var cmd = new FusilDesignerHelper().GetBarcodesListByVoucherForCYRAREL(dt, transId, rno, out barcodes);
                rowData.AssignKeyValue(FCols.BarcodesList.ToString(), barcodes);
                rowData.AddMemberToDict(FCols.Barcodes.ToString(), FDataTypes.Barcodes.ToString(), cmd);
                if (cmd.Count > 0)
                {
                    rowData.AddMemberToDict(FCols.Barcode.ToString(), FDataTypes.Number.ToString(), cmd[0].Id);
                    rowData.AddMemberToDict(FCols.BarcodeRNO.ToString(), FDataTypes.Number.ToString(), cmd[0].ParentId);
                }
                if (editClicked)
                {
                    FTransValuesData mcbdata = rowData.GetValue(FCols.Barcodes.ToString());
                    List<CommonMstData> cbData = new List<CommonMstData>();

                    for (int i = 0; i < cmd.Count; i++)
                    {
                        cbData.Add(cmd[i]);
                    }
                    mcbdata.TEditValue = cbData;
                }
            }
            if (rowData.GetLongTValue("IsSerialNoProduct").Equals(0))
            {
                rowData.AssignKeyValue(FCols.BarcodesList.ToString(), string.Empty);
            }
        }

        /// <summary>
        /// Edit-mode bill: BillValue = BvBfrRoundoff plus CDTotalCharges, with no round-off. Balance is
        /// bill minus credit notes and loyalty value, without tenders. It is skipped when
        /// AmountReturn is set.
        /// </summary>
        public void BillValueAndBalanceCalculationInEditMode(FTransFeaturesData configData)
        {
            // The charges are added without rounding, unlike CalculateBV; a negative charge lowers
            // the bill.
            if (configData._headerData.GetDecimalTValue(FCols.CDTotalCharges.ToString()) < decimal.Zero)
            {
                configData._headerData.AssignKeyValue(FCols.BillValue.ToString(),
                        configData._headerData.GetDecimalTValue(FCols.BvBfrRoundoff.ToString()) - Math.Abs(configData._headerData.GetDecimalTValue(FCols.CDTotalCharges.ToString())));
            }
            else
            {
                configData._headerData.AssignKeyValue(FCols.BillValue.ToString(),
                configData._headerData.GetDecimalTValue(FCols.BvBfrRoundoff.ToString()) + configData._headerData.GetDecimalTValue(FCols.CDTotalCharges.ToString()));
            }

            var cd = configData._headerData.GetDecimalTValue(FCols.CreditNoteDiscount.ToString());
            var cc = configData._headerData.GetDecimalTValue(FCols.CreditNoteAmount.ToString());
            decimal p = 0;
            if (LoginUserOptions.EnableLoyalityPoints)
            {
                if (configData._headerData._MyDict.ContainsKey(FCols.LoyaltyPointsValue.ToString()))
                {
                    var lp = configData._headerData.GetDecimalTValue(FCols.LoyaltyPointsValue.ToString());
                    p = cd + cc + lp;
                }
                else
                {
                    p = cd + cc;
                }
            }
            else
            {
                p = cd + cc;
            }
            // With AmountReturn set, Balance keeps its previous value.
            if (!configData._headerData.GetBooleanTValue(CYRARELColNames.AmountReturn.ToString()))
            {
                configData._headerData.AssignKeyValue(FCols.Balance.ToString(), configData._headerData.GetDecimalTValue(FCols.BillValue.ToString()) - p);
            }
        }

        /// <summary>
        /// Edit-mode bill for sales invoices. It refreshes BillValue, TotalValue, AbsTotalValue and
        /// TotalNet. Balance = bill − credits − every tender, and it is written only while no
        /// refund is recorded, so a stored refund keeps its balance.
        /// </summary>
        public void CalculateBalanceForSIInEditMode(FTransFeaturesData configData)
        {
            // The B1 grid supplies the total-sale sum below.
            BFD bfd = new FusilDesignerHelper().GetBFD(FTabs.B1.ToString(), configData);

            if (configData._headerData.GetDecimalTValue(FCols.CDTotalCharges.ToString()) < decimal.Zero)
            {
                configData._headerData.AssignKeyValue(FCols.BillValue.ToString(), 
                    configData._headerData.GetDecimalTValue(FCols.BvBfrRoundoff.ToString()) - 
                    Math.Abs(configData._headerData.GetDecimalTValue(FCols.CDTotalCharges.ToString())));
            }
            else
            {
                configData._headerData.AssignKeyValue(FCols.BillValue.ToString(), 
                configData._headerData.GetDecimalTValue(FCols.BvBfrRoundoff.ToString()) + 
                configData._headerData.GetDecimalTValue(FCols.CDTotalCharges.ToString()));
            }
            // The total-sale sum uses the generic Nett name, not RowName.
            decimal beamgross = new FIDevExpHelper().GetSumValueForTotalSale(bfd, FCols.Nett.ToString());
            configData._headerData.AssignKeyValue(FCols.TotalValue.ToString(), beamgross);
           
            var ba = configData._headerData.GetDecimalTValue(FCols.BillValue.ToString());
            var cd = configData._headerData.GetDecimalTValue(FCols.CreditNoteDiscount.ToString());
            var cc = configData._headerData.GetDecimalTValue(FCols.CreditNoteAmount.ToString());
            var cr = configData._headerData.GetDecimalTValue(FCols.CashAmt.ToString());
            var ca = configData._headerData.GetDecimalTValue(FCols.CardAmt.ToString());
            var upi = configData._headerData.GetDecimalTValue(FCols.UPI.ToString());
            var upi2 = configData._headerData.GetDecimalTValue(FCols.UPI2.ToString());
            var upi3 = configData._headerData.GetDecimalTValue(FCols.UPI3.ToString());
            var upi4 = configData._headerData.GetDecimalTValue(FCols.UPI4.ToString());
            var ch = configData._headerData.GetDecimalTValue(CYRARELColNames.CVAmount.ToString());
            var voucher = configData._headerData.GetDecimalTValue(CYRARELColNames.GiftVoucher.ToString());
            decimal p = 0;
            if (LoginUserOptions.EnableLoyalityPoints)
            {
                var lp = configData._headerData.GetDecimalTValue(FCols.LoyaltyPointsValue.ToString());
                p = cd + cc + ch + lp + voucher;
            }
            else
            {
                p = cd + cc + ch + voucher;
            }
            // Both read the BillValue just written.
            CalculateTotalValue(configData);
            CalculateTotalNet(configData);
            if(configData._headerData.GetDecimalTValue(FCols.Refund.ToString())== decimal.Zero)
            {
                configData._headerData.AssignKeyValue(FCols.Balance.ToString(), ba - p - (cr + ca + upi + upi2 + upi3 + upi4));
            }
        }

        /// <summary>
        /// Opens the manual barcode process for products of the barcode-tracked kinds listed below,
        /// handing it the row, the Qty name, all body rows and the header. Other kinds do nothing.
        /// </summary>
        public void CYRARELManualBarcodeProcess(FTransDynamicData rowData, FTransFeaturesData configData)
        {
            if (rowData != null)
            {

                long isSerialNoProduct = rowData.GetLongTValue(FCols.IsSerialNoProduct.ToString());
                if (isSerialNoProduct.Equals((long)MstIdsEnum.SerialNoProduct) ||
                    isSerialNoProduct.Equals((long)MstIdsEnum.SplitableBarcodeProduct) || isSerialNoProduct.Equals((long)MstIdsEnum.AltSerialNoProduct) ||
                    isSerialNoProduct.Equals((long)MstIdsEnum.PromotionProduct) || isSerialNoProduct.Equals((long)MstIdsEnum.TradingProduct) ||
                    isSerialNoProduct.Equals((long)MstIdsEnum.BatchBarcodeWithPLU) || isSerialNoProduct.Equals((long)MstIdsEnum.ThanBarcodeProduct))
                {
                    BFD bfd = new FusilDesignerHelper().GetBFD(FTabs.B1.ToString(), configData);
                    ObservableCollection<FTransDynamicData> rowd = new FIDevExpHelper().GetBodyDataSource(bfd);
                    // The object is created and, through using, disposed right after; nothing else
                    // is done with it here.
                    using (new CYRARELManualBarcodeProcessUC(rowData, FCols.Qty.ToString(), rowd,isSerialNoProduct,configData._headerData))
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Copies the customer and loyalty data of a saved sales header onto the header, each
        /// result column under its own name, then recomputes the available points. The ledger's
        /// AddPoints arrives as LessPoints and its LessPoints as AddPoints. No customer row leaves
        /// the header as it was.
        /// </summary>
        public void CustomerDataWithLoyaltiPointsFillingProcess(long transId,FTransFeaturesData configData)
        {
            var query = " select ah.LoyalityAccId as LoyalityAccId,ISNULL(cm.CustomerId,0)as CustomerId,ISNULL(cm.Name,'') as CustName,ISNULL(cm.MobileNo,'') as CustMobileNo, " + Environment.NewLine +
                " ISNULL(cm.Email, '') as CustEmail,ISNULL(cm.Address1, '') as CustAddress1,ISNULL(cm.Address2, '') as CustAddress2,ISNULL(cm.Address3, '') as CustAddress3, " + Environment.NewLine +
                " ISNULL(cm.GSTN, '') as CustGSTN,ISNULL(cm.State, '') as CustState,ISNULL(cm.LCardNo, '') as LCardNo,ISNULL(cm.LCardType, 0) as LCardType, " + Environment.NewLine +
                " ISNULL(lyt.AddPoints, 0) as LessPoints,ISNULL(lyt.LessPoints, 0) as AddPoints,ISNULL(ah.RedeemValue, 0) as RedeemValue from dbo.CYRARELSalesHeader ah " + Environment.NewLine +
                " left join FCustomerMst cm on ah.CustomerId = cm.CustomerId " + Environment.NewLine +
                " left join dbo.FLoyalityLedger lyt on ah.TransId = lyt.TransId and ah.CustomerId = lyt.CustomerId " + Environment.NewLine +
                " Where ah.TransId = " + transId.ToString() + " and ah.CustomerId > 0";
            var dt = new BelveLin.Helpers.GetDataBaseResultHelper().GetDataTableByQuery(query);
            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    var c = dt.Columns[i];
                    configData._headerData.AssignKeyValue(c.ColumnName, dt.Rows[0][c]);
                }
            }
            CalculateAvalablePointsForSR(configData);
        }
        /// <summary>
        /// AvailablePoints is the customer's ledger additions minus deductions. Without a mobile
        /// number or any ledger rows it is 0, and it is written only when loyalty is enabled.
        /// </summary>
        private void CalculateAvalablePointsForSR(FTransFeaturesData configData)
        {
            if (LoginUserOptions.EnableLoyalityPoints)
            {
                decimal avaPoints = default;
                if (!string.IsNullOrEmpty(configData._headerData.GetStringTValue(FCols.CustomerMobileNo.ToString())))
                {
                    string q = " select ISNULL(SUM(AddPoints)-SUM(LessPoints),0) as AvailablePoints from dbo." + FTables.FLoyalityLedger.ToString() +
                         Environment.NewLine + " where CustomerId = " + configData._headerData.GetLongTValue(FCols.CustomerId.ToString()).ToString() +
                         Environment.NewLine + " Group by CustomerId";
                    var loyaltyPoints = new BelveLin.Helpers.GetDataBaseResultHelper().GetResultFromDB(q);
                    if (!string.IsNullOrEmpty(loyaltyPoints))
                    {
                        decimal.TryParse(loyaltyPoints, out avaPoints);
                    }
                }
                configData._headerData.AddMemberToDict(FCols.AvailablePoints.ToString(), FDataTypes.Decimal.ToString(), avaPoints);
            }
        }

        /// <summary>
        /// Before saving, each row linked to an earlier line (LinkedTransId and LinkedRNo both
        /// positive) gets LinkedQty as the absolute quantity, so exchange rows with a negative qty
        /// post a positive set-off. Example: Qty −2 gives LinkedQty 2.
        /// </summary>
        public void ExchangeQtyChangeToPositiveForFLinkedDataSetoffpostingBeforeSave(FTransFeaturesData configData)
        {
            var bfd = new FIDevExpHelper().GetBFD(FTabs.B1.ToString(), configData);
            var rowData = new FIDevExpHelper().GetBodyDataSource(bfd).ToList();
            if (rowData != null && rowData.Count > 0)
            {
                for (int i = 0; i < rowData.Count; i++)
                {
                    if (rowData[i].GetCMDTValue(CYRARELColNames.LinkedTransId.ToString()).Id > 0)
                    {
                        if (rowData[i].GetIntTValue(CYRARELColNames.LinkedRNo.ToString()) > 0)
                        {
                            var exchangeQty = rowData[i].GetDecimalTValue(FCols.Qty.ToString());
                            if (exchangeQty < decimal.Zero)
                            {
                                rowData[i].AssignKeyValue(CYRARELColNames.LinkedQty.ToString(), Math.Abs(exchangeQty));
                            }
                            else
                            {
                                rowData[i].AssignKeyValue(CYRARELColNames.LinkedQty.ToString(), exchangeQty);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Totals CSPendingBalance over the rows marked Settled. A positive total goes to
        /// PendingBalance, and CSBalanceTotal becomes that total less the header Cash; otherwise
        /// both are 0. Example: 500 pending and Cash 200 give 300. An empty grid changes nothing.
        /// </summary>
        public void RecivedAmtCalucation(FTransFeaturesData configData)
        {
            var bfd = new FusilDesignerHelper().GetBFD(FTabs.B1.ToString(), configData);
            var rowD = new FIDevExpHelper().GetBodyDataSource(bfd).ToList();
            if (rowD != null && rowD.Count() > 0)
            {
                var ta = rowD.Where(x=>x.GetBooleanTValue(CYRARELColNames.Settled.ToString())).Sum(x => x.GetDecimalTValue(CYRARELColNames.CSPendingBalance.ToString()));
                if (ta > decimal.Zero)
                {
                    var cr = configData._headerData.GetDecimalTValue(FCols.Cash.ToString());
                    configData._headerData.AssignKeyValue(CYRARELColNames.PendingBalance.ToString(), ta);
                    decimal cr2 = ta - cr;
                    configData._headerData.AssignKeyValue(CYRARELColNames.CSBalanceTotal.ToString(),cr2);
                }
                else
                {
                    configData._headerData.AssignKeyValue(CYRARELColNames.CSBalanceTotal.ToString(), decimal.Zero);
                    configData._headerData.AssignKeyValue(CYRARELColNames.PendingBalance.ToString(), decimal.Zero);
                }
            }
        }
        /// <summary>
        /// Copies the brand's margin settings onto the row, each under its query column name.
        /// Brands with all five margins at zero return no row, so the row keeps its values.
        /// </summary>
        public void GetProductBrandDetails(FTransDynamicData rowData)
        {
            long brandId = rowData.GetCMDTValue(FCols.Brand.ToString()).Id;
            if (brandId > 0)
            {
                string q = " select RSPMargin as RSPMargin, RSPMarkUp as RSPMarkup, RSPDiscRate as RSPDiscRate, MRPMargin as MRPMargin,\r\n" +
                    "WSPMargin as WSPMargin\r\n" +
                    "from dbo.Mst_BrandMarginProperties  where MstId = " + brandId.ToString() + " and (RSPMargin > 0 or RSPMarkUp > 0 or RSPDiscRate > 0 or MRPMargin > 0 or WSPMargin > 0)";
                var dt = new BelveLin.Helpers.GetDataBaseResultHelper().GetDataTableByQuery(q);

                if (dt != null && dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Columns.Count; i++)
                    {
                        var c = dt.Columns[i].ColumnName;
                        rowData.AssignKeyValue(c, dt.Rows[0][c]);
                    }
                }
            }
        }

        /// <summary>
        /// Applies the header's discount structure to the row when structures are enabled. Its
        /// lines come from the session list: QtyBase 0 selects the date rule, and any other value
        /// selects the quantity-slab rule. A structure with no lines clears DiscRate, Disc and
        /// AddlDisc_Rate.
        /// </summary>
        public void CalucateDiscStrutrureByRowData(FTransDynamicData rowdata, FTransDynamicData headerData)
        {
            if (FI_SessionLib.Constants.LoginUserOptions.EnableDiscStructures)
            {
                if (headerData.GetCMDTValue("DiscStructure") != null)
                {
                    var columData = headerData.GetCMDTValue("DiscStructure");
                    if (columData != null)
                    {
                        long discStrucId = headerData.GetCMDTValue("DiscStructure").Id;
                        if (discStrucId > 0)
                        {
                            var filterList = FI_SessionLib.Constants.LoginUserSession._discStructureMstDataList.Where(x => x.MstId.Equals(discStrucId)).ToList();
                            if (filterList != null && filterList.Count > 0)
                            {
                                if (filterList[0].QtyBase == 0)
                                {
                                    CalucateDiscStructure(rowdata, filterList, headerData);
                                }
                                else
                                {
                                    CalucateDiscStructurebyQtyBase(rowdata, filterList, headerData);
                                }

                            }
                            else
                            {
                                rowdata.AssignKeyValue(FCols.DiscRate.ToString(), decimal.Zero);
                                rowdata.AssignKeyValue(FCols.Disc.ToString(), decimal.Zero);
                                rowdata.AssignKeyValue(FCols.AddlDisc_Rate.ToString(), decimal.Zero);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Quantity slabs: lines effective on or before the header date, whose slab Qty is at most
        /// the row quantity, for the product id or its ParentId. Rows with no product or a
        /// non-positive quantity are left as they are.
        /// </summary>
        private void CalucateDiscStructurebyQtyBase(FTransDynamicData rowdata, List<DiscStructureMstData> filterList, FTransDynamicData
            headerData)
        {
            var productId = rowdata.GetCMDTValue(FCols.Product.ToString());
            var qty = rowdata.GetDecimalTValue(FCols.Qty.ToString());
            if (productId.Id > 0 && qty > decimal.Zero)
            {
                // The second OrderByDescending becomes the main key, so lines sort by slab
                // quantity; LINQ sorts are stable, so ties keep the newest-first order. Example:
                // slabs of 10 and 20 with quantity 15 pick the slab of 10.
                var filteredLists = filterList.OrderByDescending(rd => rd.EffectiveFrom).OrderByDescending(rd=>rd.Qty).
                    Where(rd => rd.EffectiveFrom.Date <= headerData.GetDateTimeTValue(FCols.Date.ToString()))
                    .Where(rd=>rd.Qty <= qty)
                    .Where(rd => rd.ItemId.Equals(productId.Id) ||
                    rd.ItemId.Equals(productId.ParentId));

                if (filteredLists != null)
                {
                    var f = filteredLists?.ToList();
                    if (f != null && f.Count > 0)
                    {
                        if (f[0].DiscPerQty > decimal.Zero || f[0].DiscRate > decimal.Zero)
                        {
                            if (f[0].DiscRate > decimal.Zero)
                            {
                                rowdata.AssignKeyValue(FCols.DiscRate.ToString(), f[0].DiscRate);
                            }
                            // A per-quantity discount overrides a rate: Disc = DiscPerQty × Qty,
                            // and the rate is derived from it. Example: 2 per unit on 5 units
                            // gives Disc 10.
                            if (f[0].DiscPerQty > decimal.Zero)
                            {
                                rowdata.AssignKeyValue(FCols.DiscRate.ToString(), decimal.Zero);
                                rowdata.AssignKeyValue(FCols.Disc.ToString(), f[0].DiscPerQty * rowdata.GetDecimalTValue(FCols.Qty.ToString()));
                                decimal discRate = new CYRARELTransHelper().RSPDiscRateCalculation(rowdata.GetDecimalTValue(FCols.Disc.ToString()),
                                rowdata.GetDecimalTValue(FCols.LnTotal.ToString()));
                                rowdata.AssignKeyValue(FCols.DiscRate.ToString(), discRate);
                            }
                        }
                        // An additional rate of zero leaves AddlDisc_Rate as it was.
                        if (f[0].AddlDiscRate > decimal.Zero)
                        {
                            rowdata.AssignKeyValue(FCols.AddlDisc_Rate.ToString(), f[0].AddlDiscRate);
                        }
                    }
                    else
                    {
                        // No matching slab clears the discount columns.
                        rowdata.AssignKeyValue(FCols.DiscRate.ToString(), decimal.Zero);
                        rowdata.AssignKeyValue(FCols.Disc.ToString(), decimal.Zero);
                        rowdata.AssignKeyValue(FCols.AddlDisc_Rate.ToString(), decimal.Zero);
                    }
                }
            }
        }
        /// <summary>
        /// Date rule: the newest line effective on or before the header date for the product or its
        /// parent. DiscRate and AddlDisc_Rate are set only when positive.
        /// </summary>
        private void CalucateDiscStructure(FTransDynamicData rowdata, List<DiscStructureMstData> filterList, FTransDynamicData
            headerData)
        {
            var productId = rowdata.GetCMDTValue(FCols.Product.ToString());
            decimal qty = rowdata.GetDecimalTValue(FCols.Qty.ToString());
            if (productId.Id > 0 && qty > decimal.Zero)
            {
                var filteredLists = filterList.OrderByDescending(rd => rd.EffectiveFrom)
                    .Where(rd => rd.EffectiveFrom.Date <= headerData.GetDateTimeTValue(FCols.Date.ToString()))
                    .Where(rd => rd.ItemId.Equals(productId.Id) ||
                    rd.ItemId.Equals(productId.ParentId));
                if (filteredLists != null)
                {
                    var f = filteredLists?.ToList();
                    if (f != null && f.Count > 0)
                    {
                        if (f[0].DiscRate > decimal.Zero)
                        {
                            rowdata.AssignKeyValue(FCols.DiscRate.ToString(), f[0].DiscRate);
                        }
                        if (f[0].AddlDiscRate > decimal.Zero)
                        {
                            rowdata.AssignKeyValue(FCols.AddlDisc_Rate.ToString(), f[0].AddlDiscRate);
                        }
                    }
                    else
                    {
                        rowdata.AssignKeyValue(FCols.DiscRate.ToString(), decimal.Zero);
                        rowdata.AssignKeyValue(FCols.Disc.ToString(), decimal.Zero);
                        rowdata.AssignKeyValue(FCols.AddlDisc_Rate.ToString(), decimal.Zero);
                    }
                }
            }
        }


        /// <summary>
        /// Rounds a barcode rate by the header's RSPMRPRoundoffType: 1 to tens, 2 to an amount
        /// ending in 5, 3 to one ending in 9, 4 or any other type to the nearest whole with halves
        /// away from zero, and 5 leaves it unchanged. Zero or negative values are rounded to the
        /// nearest whole.
        /// </summary>
        public void SetRounoffForBarcodeRates(string finalAmountMenmber, decimal beforeRoundOffValue
            , FTransDynamicData headerData, FTransDynamicData rowData)
        {
            if (beforeRoundOffValue > decimal.Zero)
            {
                int roundoffType = 0;
                if (headerData._MyDict.ContainsKey(CYRARELColNames.RSPMRPRoundoffType.ToString()))
                {
                    roundoffType = headerData.GetIntTValue(CYRARELColNames.RSPMRPRoundoffType.ToString());
                }

                decimal FinalRoundoff = default(decimal);

                switch (roundoffType)
                {
                    case 1:
                        // RoundOffToTen works in double and returns an int. Example: 123 gives 120
                        // and 125 gives 130.
                        FinalRoundoff = Convert.ToDecimal(RoundOffToTen(
                            Convert.ToDouble(beforeRoundOffValue)));
                        rowData.AssignKeyValue(finalAmountMenmber, FinalRoundoff);
                        break;
                    case 2:
                        // Example: 123 and 127 both give 125.
                        FinalRoundoff = Convert.ToDecimal(RoundOffToFive(
                            beforeRoundOffValue));
                        rowData.AssignKeyValue(finalAmountMenmber, FinalRoundoff);
                        break;
                    case 3:
                        // Example: 123 gives 119 and 126 gives 129.
                        FinalRoundoff = Convert.ToDecimal(RoundOffToNine(
                            Convert.ToDouble(beforeRoundOffValue)));
                        rowData.AssignKeyValue(finalAmountMenmber,
                            Math.Floor(FinalRoundoff));
                        break;
                    case 4:
                        rowData.AssignKeyValue(finalAmountMenmber,
                            Decimal.Round(beforeRoundOffValue, 0,
                            MidpointRounding.AwayFromZero));
                        break;
                    case 5:
                        rowData.AssignKeyValue(finalAmountMenmber, beforeRoundOffValue);
                        break;
                    default:
                        rowData.AssignKeyValue(finalAmountMenmber, Decimal.Round(beforeRoundOffValue, 0, MidpointRounding.AwayFromZero));
                        break;
                }
            }
            else
            {
                rowData.AssignKeyValue(finalAmountMenmber,
                    Decimal.Round(beforeRoundOffValue, 0,
                    MidpointRounding.AwayFromZero));
            }
        }
        /// <summary>
        /// Adds 0.6 to the tens, truncates and subtracts 1. 123 gives (int)12.9 = 12, so 119; 126
        /// gives 13, so 129.
        /// </summary>
        public int RoundOffToNine(double value)
        {
            return ((int)((((value) / 10) + .6)) * 10) - 1;
        }
        /// <summary>
        /// Half-up rounding to tens by adding 5 and truncating: 125 gives 130 and 124 gives 120.
        /// </summary>
        public int RoundOffToTen(double value)
        {
            return (int)(((value + 5) / 10.0)) * 10;
        }
        /// <summary>
        /// Keeps the tens and makes the units 5: an even count of fives moves up one step and an
        /// odd count stays. 123 has floor 24, which is even, so 125; 127 has floor 25, which is
        /// odd, so 125. Any value from 120 up to 130 gives 125.
        /// </summary>
        public int RoundOffToFive(decimal value)
        {
            int round = Convert.ToInt32(Math.Floor(value / 5));
            if ((round % 2) == 0)
            {
                return ((round + 1) * 5);
            }
            else
            {
                return round * 5;
            }
        }
    }
}
