/*
 * Computes row amounts, bill totals, balances and loyalty points for a vehicle sales voucher, and
 * loads chassis numbers, HSN codes and job card lists from the database. All values live in
 * dictionary-backed row and header objects, keyed by enum names through ToString. Each step reads
 * keys written by an earlier step, so callers must keep the call order. Body rows use the plain
 * keys and run through CalculateBodyValues. The header vehicle row uses H-prefixed keys and runs
 * through AccERPHearValuesCalculations. At bill level, CalculateBVBfrRoundoff must run before
 * CalculateBillValueAndBalance, because the second reads BvBfrRoundoff from the header.
 */
using PelbeRio.ShowRoom.OtherWindows;
using PelbeRio.Transactions;
using CalroVio.Enums;
using ZenviRex.Helpers;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Loyalti;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
namespace PelbeRio.ShowRoom.SRHelper
{
    /// <summary>
    /// Row and header calculations for showroom vehicle sales. The per-row order is gross, then
    /// discount, then additional discount, then net of discounts, then tax rates, then taxable
    /// value, then taxes, then assessable value and net. Each step reads the fields written
    /// by the step before it.
    /// </summary>
    public struct AutoSR_CalculationHelper
    {
        /// <summary>
        /// Helper used for rounding the bill value, setting product properties, and looking up
        /// product price rates and tax rates. The struct declares the field without an initializer,
        /// and its value must be set before any method that uses it runs.
        /// </summary>
        FusilTransHelper _fth;
        /// <summary>
        /// Helper used to resolve a BFD from a tab name and to read or add the rows bound to it.
        /// Every grid-based method here goes through it.
        /// </summary>
        FIDevExpHelper _dexph;
        /// <summary>
        /// Writes qty * rate into grossName. A missing or empty field counts as 0. For example, Qty
        /// 2 at Rate 50000 gives Gross 100000.
        /// </summary>
        public void GetGrossValue(FTransDynamicData rowData, string qtyName, string rateName, string grossName)
        {
            decimal qty = rowData.GetDecimalTValue(qtyName, 0);
            decimal rate = rowData.GetDecimalTValue(rateName, 0);
            decimal gross = qty * rate;

            rowData.AssignKeyValue(grossName, gross);
        }
        /// <summary>
        /// Converts a discount amount back into a percentage of value. For example, disc 5000 on
        /// value 100000 gives 5. It returns 0 when either input is zero or negative, and also when
        /// disc exceeds value, so the result always lies between 0 and 100.
        /// </summary>
        public decimal DiscRateCalculation(decimal disc, decimal value)
        {
            if (value > 0 && disc > 0 && value >= disc)
            {
                return (disc / value) * 100;
            }

            return 0;
        }
        /// <summary>
        /// Sets the discount amount from the row's discount rate. When the rate key is absent,
        /// nothing is touched. A zero rate clears the amount. Only the user with id 1 gets the rate
        /// applied, as gross * rate / 100; for example, 100000 at 5 gives 5000. For that user, a
        /// rate above 100 writes nothing, so the previous amount stays. For every other user, both
        /// the rate and the amount are reset to 0. headerData is not read.
        /// </summary>
        public void GetDiscValue(FTransDynamicData rowData, FTransDynamicData headerData, string discRateName, string discName, string grossName)
        {
            if (rowData._MyDict.ContainsKey(discRateName))
            {
                decimal discRate = rowData.GetDecimalTValue(discRateName, 0);
                if (discRate != 0)
                {
                    if (LoginUserSessionForDataLib._userId == 1)
                    {
                        if (discRate <= 100)
                        {
                            rowData.AssignKeyValue(discName, (rowData.GetDecimalTValue(grossName, 0) * discRate) / 100);
                        }
                    }
                    else
                    {
                        rowData.AssignKeyValue(discRateName, 0);
                        rowData.AssignKeyValue(discName, 0);
                    }
                }
                else
                {
                    rowData.AssignKeyValue(discName, 0);
                }
            }
        }
        /// <summary>
        /// Sets the additional discount on what remains after the first discount, so GetDiscValue
        /// must run first. For example, gross 100000 with disc 5000 and a rate of 2 gives (100000 -
        /// 5000) * 2 / 100 = 1900.
        /// </summary>
        public void GetAddlDiscValue(FTransDynamicData rowData, FTransDynamicData headerData, string addlDiscRateName, string addlDiscName, string grossName, string discName)
        {
            if (rowData._MyDict.ContainsKey(addlDiscRateName))
            {
                decimal discRate = rowData.GetDecimalTValue(addlDiscRateName, 0);
                if (discRate != 0)
                {
                    // User id 1 may apply any rate up to 100. A higher rate clears both the rate
                    // and the amount.
                    if (LoginUserSessionForDataLib._userId == 1)
                    {
                        if (discRate <= 100)
                        {
                            rowData.AssignKeyValue(addlDiscName, ((rowData.GetDecimalTValue(grossName, 0) - rowData.GetDecimalTValue(discName, 0)) * discRate) / 100);
                        }
                        else
                        {
                            rowData.AssignKeyValue(addlDiscRateName, 0);
                            rowData.AssignKeyValue(addlDiscName, 0);
                        }
                    }
                    else if (discRate <= LoginUserSession._userMaxDiscRate)
                    {
                        rowData.AssignKeyValue(addlDiscName, ((rowData.GetDecimalTValue(grossName, 0) - rowData.GetDecimalTValue(discName, 0)) * discRate) / 100);
                    }
                    else
                    {
                        rowData.AssignKeyValue(addlDiscRateName, 0);
                        rowData.AssignKeyValue(addlDiscName, 0);
                    }
                }
                else
                {
                    rowData.AssignKeyValue(addlDiscName, 0);
                }
            }
        }

        /// <summary>
        /// Builds the bill value before rounding. It sums Net over the body grid, adds the header
        /// ProductCharges, applies CD charges and deductions, then subtracts the bill discount. For
        /// example, body Net 100000, ProductCharges 5000, CDCharges 1000 and CDDeductions 500 give
        /// 105500. A BillDiscRate of 2 then gives BillDisc 2110 and BvBfrRoundoff 103390.
        /// </summary>
        public void CalculateBVBfrRoundoff(FTransFeaturesData configData)
        {
            BFD bodyBFD = _dexph.GetBFD(FTabs.Body.ToString(), configData);
            BFD odBFD = _dexph.GetBFD(FTabs.BB.ToString(), configData);

            // AssignSPCharges gets the BB grid and the header, and it runs before ProductCharges
            // is read below.
            new AutoSR_ProductCalculationHelper().AssignSPCharges(odBFD, configData._headerData);

            List<FTransDynamicData> bodyList = _dexph.GetBodyDataSource(bodyBFD).ToList();
            decimal GrandTotal = 0;
            if (bodyList != null)
            {
                // The bill value before rounding is body Net plus ProductCharges, adjusted by the
                // charges and deductions, less the bill discount.
                GrandTotal = bodyList.Sum(x => x.GetDecimalTValue(FCols.Net.ToString()));
            }
            decimal productNet = configData._headerData.GetDecimalTValue(AutoSR_TransCols.ProductCharges.ToString());

            // first calculate cd for product calculation
            decimal netWithCD = productNet + GrandTotal;
           
            decimal net = CalculateNetWithCD(netWithCD, configData);

            // The bill discount rate is applied to the net after charges and deductions. It has
            // to be stored before it is subtracted on the next line.
            CalculateBillDisc(configData, net);
            decimal netBV = net - configData._headerData.GetDecimalTValue(AutoTransCols.BillDisc.ToString());
            configData._headerData.AssignKeyValue(FCols.BvBfrRoundoff.ToString(), netBV);
            // ProductNet keeps only the body Net sum, without product charges, CD adjustments or
            // the bill discount.
            configData._headerData.AssignKeyValue(AutoTransCols.ProductNet.ToString(), GrandTotal);
        }

        /// <summary>
        /// Runs rounding first and balance second. CalculateBalance reads the BillValue that
        /// CalculateBV has just written. Loyalty points for returns are computed only when a card
        /// definition list is passed in.
        /// </summary>
        public void CalculateBillValueAndBalance(FTransFeaturesData configData, ObservableCollection<LoyalityCardsDefinationData> loyaltiCardsDefination = null)
        {           
            // calculates bv after account rounding            
            CalculateBV(configData);
            // final balance
            CalculateBalance(configData, loyaltiCardsDefination);
        }
        /// <summary>
        /// Turns BvBfrRoundoff into BillValue through the rounding helper, then refreshes Total.
        /// The Roundoff used is whatever the header holds after SetRounoff returns.
        /// </summary>
        public void CalculateBV(FTransFeaturesData configData)
        {
            //before roundoff total Amt
            decimal net = configData._headerData.GetDecimalTValue(FCols.BvBfrRoundoff.ToString());
            _fth.SetRounoff(FCols.BillValue.ToString(), net, configData._headerData);
            decimal ro = configData._headerData.GetDecimalTValue(FCols.Roundoff.ToString());
            // Roundoff is signed. Subtracting its absolute value when negative gives the same
            // result as net + ro, so BillValue always equals BvBfrRoundoff plus Roundoff.
            if (ro < 0)
            {
                configData._headerData.AssignKeyValue(FCols.BillValue.ToString(), net - Math.Abs(ro));

            }
            else
            {
                configData._headerData.AssignKeyValue(FCols.BillValue.ToString(), net + ro);

            }

            CalculateTotalValue(configData);                              
        }
        /// <summary>
        /// Total is BillValue minus cash and bank, and minus the point value when loyalty points
        /// are enabled. For example, 103390 - (50000 + 40000) = 13390. Advance and FinancerAmount
        /// are not subtracted here, unlike in CalculateBalance.
        /// </summary>
        private void CalculateTotalValue(FTransFeaturesData configData)
        {
            decimal total = configData._headerData.GetDecimalTValue(FCols.BillValue.ToString());
            decimal cash = configData._headerData.GetDecimalTValue(FCols.CA_Amt.ToString());
            decimal bank = configData._headerData.GetDecimalTValue(FCols.BA_Amt.ToString());
            decimal finalPayAmnt;
            if(LoginUserOptions.EnableLoyalityPoints)
            {
                decimal pointDeductAmt = configData._headerData.GetDecimalTValue(FCols.PointValue.ToString());
                finalPayAmnt = cash + bank + pointDeductAmt;
            }               
            else
                 finalPayAmnt = cash + bank;
            configData._headerData.AssignKeyValue(FCols.Total.ToString(), total - finalPayAmnt);
        }
        /// <summary>
        /// Balance is BillValue minus everything paid. The CreditPts calculation runs first because
        /// it depends only on BillValue.
        /// </summary>
        private void CalculateBalance(FTransFeaturesData configData, ObservableCollection<LoyalityCardsDefinationData> loyaltiCardsDefination)
        {
            if (loyaltiCardsDefination !=null)
            {
                CalculateLoyalityPointsForReturn(configData, loyaltiCardsDefination);
            }
            
            decimal payAmt = 0;

            decimal cashAmt = configData._headerData.GetDecimalTValue(FCols.CA_Amt.ToString());
            decimal bankAmt = configData._headerData.GetDecimalTValue(FCols.BA_Amt.ToString());
            decimal Advanceamnt = configData._headerData.GetDecimalTValue(AutoTransCols.Advance.ToString());
            decimal FIAmt = configData._headerData.GetDecimalTValue(AutoSR_TransCols.FinancerAmount.ToString());
            // With loyalty points enabled, PointValue counts only if the header has that key, and
            // Advance is not counted. With loyalty points off, Advance is counted. FinancerAmount
            // counts in both cases.
            if (LoginUserOptions.EnableLoyalityPoints)
            {
                if(configData._headerData._MyDict.ContainsKey(FCols.PointValue.ToString()))
                {
                    decimal pointValue = configData._headerData.GetDecimalTValue(FCols.PointValue.ToString());
                    payAmt = cashAmt + bankAmt + pointValue + FIAmt;
                }
                else
                    payAmt = cashAmt + bankAmt+FIAmt;
            }               
            else
                payAmt = cashAmt + bankAmt + Advanceamnt+ FIAmt;

            // When ManualRef is true, Balance is left unchanged. For example, BillValue 103390,
            // cash 50000, bank 40000 and financer 10000 give Balance 3390.
            if (!configData._headerData.GetBooleanTValue(FCols.ManualRef.ToString()))                
                configData._headerData.AssignKeyValue(AutoTransCols.Balance.ToString(), configData._headerData.GetDecimalTValue(FCols.BillValue.ToString()) - payAmt);
        }

        /// <summary>
        /// BillDisc = netBV * BillDiscRate / 100. The result is stored in the header and not
        /// returned, so callers read it back from there.
        /// </summary>
        public void CalculateBillDisc(FTransFeaturesData configData, decimal netBV)
        {
            configData._headerData.AssignKeyValue(AutoTransCols.BillDisc.ToString(), (netBV * configData._headerData.GetDecimalTValue(AutoTransCols.BillDiscRate.ToString())) / 100);
        }
        
        /// <summary>
        /// Each body tax is LocalAV * rate / 100, rounded to 6 decimals with the default banker's
        /// rounding of Math.Round. For example, LocalAV 10000 at SGSTRate 9 gives SGST 900.
        /// CalculateLocalAV must run first.
        /// </summary>
        private void CalculateTaxes(FTransDynamicData rowData)
        {
            decimal assValue = rowData.GetDecimalTValue(FCols.LocalAV.ToString());
            rowData.AssignKeyValue(FCols.SGST.ToString(), Math.Round((assValue * rowData.GetDecimalTValue(FCols.SGSTRate.ToString())) / 100, 6));
            rowData.AssignKeyValue(FCols.CGST.ToString(), Math.Round((assValue * rowData.GetDecimalTValue(FCols.CGSTRate.ToString())) / 100, 6));
            rowData.AssignKeyValue(FCols.IGST.ToString(), Math.Round((assValue * rowData.GetDecimalTValue(FCols.IGSTRate.ToString())) / 100, 6));
            rowData.AssignKeyValue(FCols.ASECess.ToString(), Math.Round((assValue * rowData.GetDecimalTValue(FCols.ASECessRate.ToString())) / 100, 6));

        }
        /// <summary>
        /// Same computation as CalculateTaxes, on the H-prefixed header fields. It reads HLocalAV
        /// and writes the four H tax amounts.
        /// </summary>
        private void CalculateHTaxes(FTransDynamicData rowData)
        {
            decimal assValue = rowData.GetDecimalTValue(FCols.HLocalAV.ToString());
            rowData.AssignKeyValue(FCols.HSGSTAmt.ToString(), Math.Round((assValue * rowData.GetDecimalTValue(FCols.HSGSTRate.ToString())) / 100, 6));
            rowData.AssignKeyValue(FCols.HCGSTAmt.ToString(), Math.Round((assValue * rowData.GetDecimalTValue(FCols.HCGSTRate.ToString())) / 100, 6));
            rowData.AssignKeyValue(FCols.HIGSTAmt.ToString(), Math.Round((assValue * rowData.GetDecimalTValue(FCols.HIGSTRate.ToString())) / 100, 6));
            rowData.AssignKeyValue(FCols.HECessAmt.ToString(), Math.Round((assValue * rowData.GetDecimalTValue(FCols.HECessRate.ToString())) / 100, 6));
        }

        /// <summary>
        /// Finds the taxable value. With inclusive pricing it removes all tax rates from the
        /// amount: gmd * 100 / (100 + rates). For example, 11800 with CGST 9 and SGST 9 gives
        /// 10000. afterCess and afterCessValue are both 0, so the cgstRate term inside the divisor
        /// adds nothing. Without inclusive pricing, the amount passes through unchanged.
        /// </summary>
        internal void CalculateLocalAV(FTransDynamicData rowData, bool inclusive,string gmdName,string sgstRateName,string cgstRateName,string igstRateName, string cessRateName, string localAVName)
        {
            decimal afterCess = 0, afterCessValue = 0;
            decimal cessRate = rowData.GetDecimalTValue(cessRateName, 0);

            decimal gmd = rowData.GetDecimalTValue(gmdName, 0);
            decimal cgstRate = rowData.GetDecimalTValue(cgstRateName, 0);
            decimal sgstRate = rowData.GetDecimalTValue(sgstRateName, 0);
            decimal igstRate = rowData.GetDecimalTValue(igstRateName, 0);
            decimal localAV = 0;
            if (inclusive)
            {
                localAV = (gmd * 100) / (100 + cgstRate + ((cgstRate * (afterCess + afterCessValue)) / 100) + sgstRate + igstRate + cessRate);
            }
            else
            {
                localAV = gmd;
            }
            // The value is written with AddMemberToDict and the Amounts type, rather than
            // AssignKeyValue, so the key is created with that type.
            rowData.AddMemberToDict(localAVName, FDataTypes.Amounts.ToString(), localAV);
        }
        /// <summary>
        /// Fixes AV and Net for a body row after the taxes are known. It reads GMD, so the GMD key
        /// must already hold gross less both discounts.
        /// </summary>
        public void GetAssasbleValue(FTransDynamicData rowData, bool inclusive)
        {
            decimal gmdLessAddlDisc = rowData.GetDecimalTValue(FCols.GMD.ToString(), 0);
            decimal sgstValue = rowData.GetDecimalTValue(FCols.SGST.ToString(), 0);
            decimal cgstValue = rowData.GetDecimalTValue(FCols.CGST.ToString(), 0);
            decimal igstValue = rowData.GetDecimalTValue(FCols.IGST.ToString(), 0);
            decimal cessValue = rowData.GetDecimalTValue(FCols.ASECess.ToString(), 0);

            decimal localAV = rowData.GetDecimalTValue(FCols.LocalAV.ToString(), 0);
            if (inclusive)
            {
                // assPoint is whatever remains after the back-calculated value and the rounded tax
                // amounts. It is folded into the assessable value so that AV plus the taxes
                // adds up exactly to the inclusive amount. With 11800, LocalAV 10000 and taxes 900
                // + 900, assPoint is 0, and it is non-zero only through rounding.
                decimal assPoint = gmdLessAddlDisc - (localAV + sgstValue + cessValue + cgstValue + igstValue);
                rowData.AssignKeyValue(FCols.AV.ToString(), Math.Round(localAV + assPoint, 6));
                rowData.AssignKeyValue(FCols.Net.ToString(), Math.Round(rowData.GetDecimalTValue(FCols.AV.ToString(), 0) + sgstValue + cessValue + cgstValue +igstValue, 6));
            }
            else
            {
                rowData.AssignKeyValue(FCols.AV.ToString(), Math.Round(localAV, 6));
                rowData.AssignKeyValue(FCols.Net.ToString(), Math.Round(localAV + sgstValue + cessValue + cgstValue + igstValue, 6));
            }

        }
        /// <summary>
        /// Header counterpart of GetAssasbleValue. It balances HAssValue against HGMDLessAddlDisc
        /// and the rounded H tax amounts, so HAssValue plus taxes reproduces the inclusive amount.
        /// The total is written to HGrandTotal.
        /// </summary>
        public void GetHAssasbleValue(FTransDynamicData rowData, bool inclusive)
        {
            decimal gmdLessAddlDisc = rowData.GetDecimalTValue(FCols.HGMDLessAddlDisc.ToString(), 0);
            decimal sgstValue = rowData.GetDecimalTValue(FCols.HSGSTAmt.ToString(), 0);
            decimal cgstValue = rowData.GetDecimalTValue(FCols.HCGSTAmt.ToString(), 0);
            decimal igstValue = rowData.GetDecimalTValue(FCols.HIGSTAmt.ToString(), 0);
            decimal cessValue = rowData.GetDecimalTValue(FCols.HECessAmt.ToString(), 0);

            decimal localAV = rowData.GetDecimalTValue(FCols.HLocalAV.ToString(), 0);
            if (inclusive)
            {
                decimal assPoint = gmdLessAddlDisc - (localAV + sgstValue + cessValue + cgstValue + igstValue);
                rowData.AssignKeyValue(FCols.HAssValue.ToString(), Math.Round(localAV + assPoint, 6));
                rowData.AssignKeyValue(FCols.HGrandTotal.ToString(), Math.Round(rowData.GetDecimalTValue(FCols.HAssValue.ToString(), 0) + sgstValue + cessValue + cgstValue + igstValue, 6));
            }
            else
            {
                rowData.AssignKeyValue(FCols.HAssValue.ToString(), Math.Round(localAV, 6));
                rowData.AssignKeyValue(FCols.HGrandTotal.ToString(), Math.Round(localAV + sgstValue + cessValue + cgstValue + igstValue, 6));
            }

        }
        /// <summary>
        /// gmdName receives gross less the first discount only; the additional discount is not
        /// taken off.
        /// </summary>
        public void GetGMDValue(FTransDynamicData rowData, string grossName, string discName, string gmdName)
        {
            decimal gross = rowData.GetDecimalTValue(grossName, 0);
            decimal disc = rowData.GetDecimalTValue(discName, 0);
            decimal gmd = gross - disc;

            rowData.AssignKeyValue(gmdName, gmd);
        }
        /// <summary>
        /// gmdName receives gross less both discounts. For example, 100000 - 5000 - 1900 = 93100.
        /// The body flow stores this in GMD, and CalculateLocalAV and GetAssasbleValue read it
        /// there.
        /// </summary>
        public void GetGMDLessAddlDiscValue(FTransDynamicData rowData,string gmdName, string addldiscName, string grossName, string discName)
        {
            decimal gross = rowData.GetDecimalTValue(grossName, 0);
            decimal disc = rowData.GetDecimalTValue(discName, 0);
            decimal gmdLessDisc = gross - disc;
            decimal gmdLessAddlDisc = 0;
            decimal discOn = rowData.GetDecimalTValue(addldiscName, 0);
            gmdLessAddlDisc = gmdLessDisc-discOn;
            rowData.AssignKeyValue(gmdName, gmdLessAddlDisc);
        }
        /// <summary>
        /// Loads NLC, Rate, MRP and DiscRate for the selected model from the header price list. It
        /// does nothing unless both ids are positive.
        /// </summary>
        private void AssignProductRates(FTransDynamicData rowData, FTransDynamicData headerData, string vehicleModelName, string nlcName, string rateName, string mrpName,string discRateName)
        {
            long productId = rowData.GetCMDTValue(vehicleModelName).Id;
            long priceList = headerData.GetCMDTValue(FCols.PriceListId.ToString()).Id;
            if (productId > 0 && priceList > 0)
            {
                Dictionary<string, object> rates = _fth.GetProductRates(rowData, headerData, productId, priceList);

                // An empty result resets all four fields to 0. Otherwise NLC, Rate and MRP are
                // written only when the lookup returned a non-empty text. DiscRate is always
                // written, even as an empty string, so a price list without a discount clears the
                // old rate.
                if (rates.Count > 0)
                {
                    string nlc = string.Empty;
                    if (rates.ContainsKey(FCols.NLC.ToString()))
                        nlc = rates[FCols.NLC.ToString()].ToString();

                    string rate = string.Empty;
                    if (rates.ContainsKey(FCols.Rate.ToString()))
                        rate = rates[FCols.Rate.ToString()].ToString();

                    string mrp = string.Empty;
                    if (rates.ContainsKey(FCols.MRP.ToString()))
                        mrp = rates[FCols.MRP.ToString()].ToString();

                    string discRate = string.Empty;
                    if (rates.ContainsKey(FCols.DiscRate.ToString()))
                        discRate = rates[FCols.DiscRate.ToString()].ToString();

                    if (!string.IsNullOrEmpty(nlc))
                        rowData.AssignKeyValue(nlcName, nlc);
                    if (!string.IsNullOrEmpty(rate))
                        rowData.AssignKeyValue(rateName, rate);
                    if (!string.IsNullOrEmpty(mrp))
                        rowData.AssignKeyValue(mrpName, mrp);
                    rowData.AssignKeyValue(discRateName, discRate);
                }
                else
                {
                    rowData.AssignKeyValue(nlcName, 0);
                    rowData.AssignKeyValue(rateName, 0);
                    rowData.AssignKeyValue(mrpName, 0);
                    rowData.AssignKeyValue(discRateName, 0);
                }
            }
        }

        /// <summary>
        /// Loads the tax rates for the model, the header TaxClass and the voucher date, with the
        /// date given as yyyyMMdd. There is no id check before the lookup.
        /// </summary>
        private void AssignTaxes(FTransDynamicData rowData, FTransDynamicData headerData, string vehicleModelName, string sgstRateName, string cgstRateName,string igstRateName, string cessrateName)
        {
            long productId = rowData.GetCMDTValue(vehicleModelName).Id;
            long taxgroupId = headerData.GetCMDTValue(FCols.TaxClass.ToString()).Id;
            string date = headerData.GetDateyyyyMMddTValue(FCols.Date.ToString());

            Dictionary<string, object> rates = _fth.GetProductTaxRates(taxgroupId, date, productId, rowData);

            // When the lookup returns values, all four rate fields are overwritten, and a missing
            // rate becomes an empty string. An empty lookup sets all four rates to 0.
            if (rates.Count > 0)
            {
                string sgstRate = string.Empty;
                if (rates.ContainsKey(FCols.SGSTRate.ToString()))
                    sgstRate = rates[FCols.SGSTRate.ToString()].ToString();


                string cgstRate = string.Empty;
                if (rates.ContainsKey(FCols.CGSTRate.ToString()))
                    cgstRate = rates[FCols.CGSTRate.ToString()].ToString();

                string igstRate = string.Empty;
                if (rates.ContainsKey(FCols.IGSTRate.ToString()))
                    igstRate = rates[FCols.IGSTRate.ToString()].ToString();

                string cessrate = string.Empty;
                if (rates.ContainsKey(FCols.CessRate.ToString()))
                    cessrate = rates[FCols.CessRate.ToString()].ToString();

                rowData.AssignKeyValue(sgstRateName, sgstRate);
                rowData.AssignKeyValue(cgstRateName, cgstRate);
                rowData.AssignKeyValue(igstRateName, igstRate);
                rowData.AssignKeyValue(cessrateName, cessrate);
            }
            else
            {
                rowData.AssignKeyValue(sgstRateName, 0);
                rowData.AssignKeyValue(cgstRateName, 0);
                rowData.AssignKeyValue(igstRateName, 0);
                rowData.AssignKeyValue(cessrateName, 0);
            }
        }

        /// <summary>
        /// Public entry point for the header vehicle row. It passes every argument straight to the
        /// private worker.
        /// </summary>
        public void AccERPHeaderCalculations(FTransDynamicData rowData, FTransDynamicData headerData, bool productRates, bool taxRates, bool productProperties)
        {
            AccERPHearValuesCalculations(rowData, headerData, productRates, taxRates, productProperties);
        }
        /// <summary>
        /// Header-row pipeline: properties, then rates, gross, discount, additional discount, net
        /// of discounts, tax rates, taxable value, taxes, and finally assessable value and total.
        /// The productRates, taxRates and productProperties flags only skip the lookups; the
        /// arithmetic steps always run on whatever values the row holds.
        /// </summary>
        private void AccERPHearValuesCalculations(FTransDynamicData rowData, FTransDynamicData headerData, bool productRates, bool taxRates, bool productProperties)
        {
            bool inclusive = headerData.GetBooleanTValue(FCols.Inclusive.ToString(), 0);
            if (productProperties)
                _fth.SetProductProperties(rowData, FCols.HVehicleModelId.ToString());
            if (productRates)
                AssignProductRates(rowData, headerData, FCols.HVehicleModelId.ToString(), FCols.HNLC.ToString(), FCols.HRate.ToString(), FCols.HMRP.ToString(),FCols.HDiscRate.ToString());

            GetGrossValue(rowData, FCols.HQty.ToString(), FCols.HRate.ToString(), FCols.HGross.ToString());
            GetDiscValue(rowData, headerData, FCols.HDiscRate.ToString(), FCols.HDisc.ToString(), FCols.HGross.ToString());
            GetAddlDiscValue(rowData, headerData, FCols.HAddlDiscRate.ToString(), FCols.HAddlDisc.ToString(), FCols.HGross.ToString(), FCols.HDisc.ToString());
            GetGMDLessAddlDiscValue(rowData, FCols.HGMDLessAddlDisc.ToString(), FCols.HAddlDisc.ToString(), FCols.HGross.ToString(), FCols.HDisc.ToString());
            if (taxRates)
                AssignTaxes(rowData, headerData, FCols.HVehicleModelId.ToString(), FCols.HSGSTRate.ToString(), FCols.HCGSTRate.ToString(), FCols.HIGSTRate.ToString(), FCols.HECessRate.ToString());

            // The literal "HLocalAV" matches the text of FCols.HLocalAV, which CalculateHTaxes and
            // GetHAssasbleValue read. Renaming either one breaks that link.
            CalculateLocalAV(rowData, inclusive,FCols.HGMDLessAddlDisc.ToString(), FCols.HSGSTRate.ToString(), FCols.HCGSTRate.ToString(), FCols.HIGSTRate.ToString(), FCols.HECessRate.ToString(),  "HLocalAV");
            CalculateHTaxes(rowData);
            GetHAssasbleValue(rowData, inclusive);
        }

        //calcuate body total value
        public void AutoCalculationsForAllRows(BFD bfd, FTransDynamicData headerData, bool productRates, bool taxRates, bool productProperties = false)
        {
            bool inclusive = headerData.GetBooleanTValue(FCols.Inclusive.ToString(), 0);
            ObservableCollection<FTransDynamicData> rowsCol = _dexph.GetBodyDataSource(bfd);
            for (int i = 0; i < rowsCol.Count(); i++)
            {
                AutoCalculations(bfd, rowsCol[i], headerData, productRates, taxRates, productProperties);
            }
        }
        //all body calculations are goes here
        public void AutoCalculations(BFD bfd, FTransDynamicData rowData, FTransDynamicData headerData, bool productRates, bool taxRates, bool productProperties)
        {
            #region inclusive calculation
            CalculateBodyValues(rowData, headerData, productRates, taxRates, productProperties, bfd);
            new FusilDesignerHelper().CalculateInCCColsByData(bfd, headerData.GetDecimalTValue(FCols.ExchangeRate.ToString()), rowData);
            #endregion
        }


        /// <summary>
        /// Body-row pipeline. Each step fills the keys the next one reads: Rate feeds Gross, Gross
        /// feeds Disc and AddlDisc, and those feed GMD. The tax-rate keys come from
        /// AutoSR_TransCols, and CalculateLocalAV reads them through FCols. Both enums render the
        /// same names, such as "SGSTRate", so both refer to the same fields.
        /// </summary>
        private void CalculateBodyValues(FTransDynamicData rowData, FTransDynamicData headerData, bool productRates, bool taxRates, bool productProperties, BFD bfd)
        {
            bool inclusive = headerData.GetBooleanTValue(FCols.Inclusive.ToString(), 0);
            if (productProperties)
            {
                _fth.SetProductProperties(rowData, AutoSR_TransCols.VehicleModelId.ToString());
            }
            if (productRates)
            {
                AssignProductRates(rowData, headerData, AutoSR_TransCols.VehicleModelId.ToString(), FCols.NLC.ToString(), FCols.Rate.ToString(), FCols.MRP.ToString(), FCols.DiscRate.ToString());
            }


            GetGrossValue(rowData, FCols.Qty.ToString(), FCols.Rate.ToString(), FCols.Gross.ToString());
            GetDiscValue(rowData, headerData, FCols.DiscRate.ToString(), FCols.Disc.ToString(), FCols.Gross.ToString());
            GetAddlDiscValue(rowData, headerData, FCols.AddlDiscRate.ToString(), FCols.AddlDisc.ToString(), FCols.Gross.ToString(), FCols.Disc.ToString());
            GetGMDLessAddlDiscValue(rowData, FCols.GMD.ToString(), FCols.AddlDisc.ToString(), FCols.Gross.ToString(), FCols.Disc.ToString());

            if (taxRates)
                AssignTaxes(rowData, headerData, AutoSR_TransCols.VehicleModelId.ToString(), AutoSR_TransCols.SGSTRate.ToString(), AutoSR_TransCols.CGSTRate.ToString(),AutoSR_TransCols.IGSTRate.ToString(), FCols.ASECessRate.ToString());

            CalculateAfterGMDValues(rowData, headerData, bfd);
        }

        /// <summary>
        /// Recomputes everything downstream of GMD: taxable value, taxes, AV and Net, then the
        /// inclusive display fields. It can run without repeating the rate and discount steps, as
        /// long as GMD and the tax rates are already set.
        /// </summary>
        public void CalculateAfterGMDValues(FTransDynamicData rowData, FTransDynamicData headerData, BFD bfd)
        {
            bool inclusive = headerData.GetBooleanTValue(FCols.Inclusive.ToString(), 0);
            CalculateLocalAV(rowData, inclusive,FCols.GMD.ToString(), FCols.SGSTRate.ToString(), FCols.CGSTRate.ToString(), FCols.IGSTRate.ToString(), FCols.ASECessRate.ToString(),FCols.LocalAV.ToString());
            CalculateTaxes(rowData);
            GetAssasbleValue(rowData, inclusive);
            SetInclFields(rowData,inclusive);
        }
        /// <summary>
        /// Fills InclRate and InclDisc, which give the rate and the discount without tax. The local
        /// variable GMD actually holds Gross. For example, Gross 118000, Qty 1, CGST 9 and SGST 9
        /// give GMDT 100000 and InclRate 100000. Disc 5900 is then scaled by 100000 / 118000 to
        /// InclDisc 5000.
        /// </summary>
        public void SetInclFields(FTransDynamicData rowData, bool inclusive)
        {
            decimal afterCess = 0, afterCessValue = 0;
            decimal cessRate = rowData.GetDecimalTValue(FCols.ASECessRate.ToString(), 0);

            decimal cgstRate = rowData.GetDecimalTValue(FCols.CGSTRate.ToString(), 0);
            decimal sgstRate = rowData.GetDecimalTValue(FCols.SGSTRate.ToString(), 0);
            decimal igstRate = rowData.GetDecimalTValue(FCols.IGSTRate.ToString(), 0);
            decimal GMD = rowData.GetDecimalTValue(FCols.Gross.ToString(), 0);
            decimal Qty = rowData.GetDecimalTValue(FCols.Qty.ToString(), 0);
            decimal Rate = rowData.GetDecimalTValue(FCols.Rate.ToString(), 0);
            decimal Disc = rowData.GetDecimalTValue(FCols.Disc.ToString(), 0);
            decimal AddlDisc = rowData.GetDecimalTValue(FCols.AddlDisc.ToString(), 0);

            decimal GMDT = 0;
            if (inclusive)
            {
                // With inclusive pricing and Qty of zero or less, neither field is written, and
                // any earlier values stay.
                if (Qty > 0)
                {
                    GMDT = (GMD * 100) / (100 + cgstRate + ((cgstRate * (afterCess + afterCessValue)) / 100) + sgstRate + igstRate + cessRate);
                    if (Qty > 0)
                        rowData.AddMemberToDict("InclRate", FDataTypes.Decimal.ToString(), ((GMDT / Qty)));
                    else
                        rowData.AddMemberToDict("InclRate", FDataTypes.Decimal.ToString(), (Rate));
                    // A non-positive Gross cannot be used as a divisor, so the raw discounts are
                    // summed without scaling.
                    if (GMD > 0)
                    {
                        rowData.AddMemberToDict("InclDisc", FDataTypes.Decimal.ToString(), ((GMDT * Disc) / GMD));
                        decimal incAddlDisc = ((GMDT * AddlDisc) / GMD);
                        // InclDisc was just created holding the scaled first discount. The scaled
                        // additional discount is added on top, so the field ends up holding both.
                        rowData.AssignKeyValue("InclDisc", rowData.GetDecimalTValue("InclDisc") + incAddlDisc);
                    }
                    else
                    {
                        rowData.AddMemberToDict("InclDisc", FDataTypes.Decimal.ToString(), (Disc + AddlDisc));
                    }

                }
            }
            else
            {
                // With exclusive pricing nothing is tax-adjusted: InclRate is Rate, and InclDisc
                // is Disc plus AddlDisc.
                GMDT = GMD;
                rowData.AddMemberToDict("InclRate", FDataTypes.Decimal.ToString(), (Rate));
                rowData.AddMemberToDict("InclDisc", FDataTypes.Decimal.ToString(), (Disc + AddlDisc));
            }
        }

        #region Loyalty
        /// <summary>
        /// Sets CreditPts from the bill value. It runs only when loyalty points are on, BillValue
        /// is positive and the list is non-empty. Definitions are matched on the header LCardtype
        /// id, and without a match nothing is written. CalculateBalance calls it whenever a
        /// definition list is supplied.
        /// </summary>
        public void CalculateLoyalityPointsForReturn(FTransFeaturesData configData, ObservableCollection<LoyalityCardsDefinationData> loyalityCardsDefination)
        {
            if (LoginUserOptions.EnableLoyalityPoints)
            {
                if (configData._headerData.GetDecimalTValue(FCols.BillValue.ToString()) > 0)
                {
                    if(loyalityCardsDefination.Count > 0)
                    { 
                        List<LoyalityCardsDefinationData> cardPointsDef = loyalityCardsDefination.Where(x => x.LCardType.Equals(configData._headerData.GetCMDTValue(FCols.LCardtype.ToString()).Id)).ToList();
                        if (cardPointsDef.Count > 0)
                        {
                            // Points are BillValue * Points / ForSaleValue, using the first definition
                            // that matches the card type. For example, 50000 * 1 / 100 gives 500.
                            // A ForSaleValue of 0 throws DivideByZeroException.
                            decimal Fnvalue = (configData._headerData.GetDecimalTValue(FCols.BillValue.ToString()) * cardPointsDef[0].Points) / cardPointsDef[0].ForSaleValue;                            
                            configData._headerData.AssignKeyValue(FCols.CreditPts.ToString(), Fnvalue);
                        }
                    } 
                }
            }
        }
        /// <summary>
        /// Same rule as the return variant, written to EarnedPts. For example, BillValue 50000,
        /// Points 1 and ForSaleValue 100 give 500. A result of zero or less is stored as 0.
        /// ForSaleValue 0 throws DivideByZeroException.
        /// </summary>
        public void CalculateLoyalityPoints(FTransFeaturesData configData, ObservableCollection<LoyalityCardsDefinationData> loyalityCardsDefination)
        {
            if (LoginUserOptions.EnableLoyalityPoints)
            {
                if (configData._headerData.GetDecimalTValue(FCols.BillValue.ToString()) > 0)
                {
                    if(loyalityCardsDefination.Count > 0)
                    { 
                    List<LoyalityCardsDefinationData> cardPointsDef = loyalityCardsDefination.Where(x => x.LCardType.Equals(configData._headerData.GetCMDTValue(FCols.LCardtype.ToString()).Id)).ToList();

                    if (cardPointsDef.Count > 0)
                    {
                        decimal Fnvalue = (configData._headerData.GetDecimalTValue(FCols.BillValue.ToString()) * cardPointsDef[0].Points) / cardPointsDef[0].ForSaleValue;
                        if (Fnvalue > 0)                        
                                configData._headerData.AssignKeyValue(FCols.EarnedPts.ToString(), Fnvalue);
                        else
                                configData._headerData.AssignKeyValue(FCols.EarnedPts.ToString(), 0);
                        
                    }
                    }
                }
            }
        }
        #endregion
        /// <summary>
        /// Adds the CD charges to net and takes off the CD deductions, without writing to the
        /// header. For example, 105000 + 1000 - 500 = 105500.
        /// </summary>
        public decimal CalculateNetWithCD(decimal net, FTransFeaturesData configData)
        {
            decimal deduction = configData._headerData.GetDecimalTValue(FCols.CDDeductions.ToString());
            decimal charges = configData._headerData.GetDecimalTValue(FCols.CDCharges.ToString());
            return net + charges - deduction;
        }
        #region Calculation in EditMode
        /// <summary>
        /// Splits any overpayment into BPReturnToCustomer and any shortfall into Balance. Sales
        /// orders are skipped. The amount due is BillValue less cash, bank and, when enabled,
        /// points. The refund instruments are cash voucher, credit card, debit card and returned
        /// points, summed as R.
        /// </summary>
        public void CalculateRefund(FTransDynamicData headerData)
        {
            if (!headerData.GetBooleanTValue(FCols.IsSalesOrder.ToString()))
            {
                decimal grandTotal = headerData.GetDecimalTValue(FCols.BillValue.ToString(), 0);
                decimal ca = headerData.GetDecimalTValue(FCols.CA_Amt.ToString());
                decimal ba = headerData.GetDecimalTValue(FCols.BA_Amt.ToString());
                decimal payAmt=0;
                if (LoginUserOptions.EnableLoyalityPoints)
                {
                    decimal pointDeductAmt = headerData.GetDecimalTValue(FCols.PointValue.ToString());
                    payAmt = ca + ba + pointDeductAmt;
                }
                else
                    payAmt = ca + ba ;
                
                decimal cv = headerData.GetDecimalTValue(FCols.CashVoucher.ToString(), 0);
                decimal creditC = headerData.GetDecimalTValue(FCols.CreditCard.ToString(), 0);
                decimal debitC = headerData.GetDecimalTValue(FCols.DebitCard.ToString(), 0);
                decimal lpRetrn = headerData.GetDecimalTValue(FCols.ReturnPoint.ToString(), 0);
                if (grandTotal >= 0)
                {
                    // If R covers the amount due, the excess is returned and Balance is 0. For
                    // example, BillValue 100000 with cash 60000 leaves 40000 due; R = 45000 then
                    // returns 5000.
                    if ((cv + creditC + debitC + lpRetrn) >= (grandTotal - payAmt))
                    {
                        //checked for grand total >= 0 since while saving it saves refund amnt also when Grand total < 0
                        headerData.AssignKeyValue(FCols.BPReturnToCustomer.ToString(), (cv + creditC + debitC + lpRetrn) - (grandTotal - payAmt));
                        headerData.AssignKeyValue(FCols.Balance.ToString(), 0);
                    }
                    else if ((cv + creditC + debitC + lpRetrn) < grandTotal)
                    {
                        headerData.AssignKeyValue(FCols.BPReturnToCustomer.ToString(), 0);
                        headerData.AssignKeyValue(FCols.Balance.ToString(), (grandTotal - payAmt) - (cv + creditC + debitC + lpRetrn));
                    }
                }
                else
                {
                    headerData.AssignKeyValue(FCols.BPReturnToCustomer.ToString(), (cv + creditC + debitC + lpRetrn));
                    headerData.AssignKeyValue(FCols.Balance.ToString(), 0);
                }
            }
        }
        public void CalculateDifFIQtyForAllRows(BFD bfd, FTransDynamicData headerData)
        {
            ObservableCollection<FTransDynamicData> rowsCol = _dexph.GetBodyDataSource(bfd);
            for (int i = 0; i < rowsCol.Count(); i++)
            {
            }
        }
        /// <summary>
        /// Edit-mode refresh that depends on which grid changed. For the body grid with rows,
        /// BillValue is rebuilt from the stored BvBfrRoundoff and Roundoff, with no new rounding.
        /// For the BB grid with rows, ProductCharges becomes the sum of that grid's Net. When
        /// bfd.address is null, nothing happens at all.
        /// </summary>
        public void BillValueAndBalanceCalculationInEditMode(BFD bfd, FTransFeaturesData configData)
        {
            if (bfd.address != null)
            {
                if (bfd.address.Equals(FTabs.Body.ToString()))
                {
                    if (_dexph.GetBodyDataSource(bfd).ToList().Count > 0)
                    {
                        if (configData._headerData.GetDecimalTValue(FCols.Roundoff.ToString()) < 0)
                        {
                            configData._headerData.AssignKeyValue(FCols.BillValue.ToString(), configData._headerData.GetDecimalTValue(FCols.BvBfrRoundoff.ToString()) - Math.Abs(configData._headerData.GetDecimalTValue(FCols.Roundoff.ToString())));

                        }
                        else
                        {
                            configData._headerData.AssignKeyValue(FCols.BillValue.ToString(), configData._headerData.GetDecimalTValue(FCols.BvBfrRoundoff.ToString()) + configData._headerData.GetDecimalTValue(FCols.Roundoff.ToString()));
                        }
                    }
                }
                else if (bfd.address.Equals(FTabs.BB.ToString()))
                {
                    List<FTransDynamicData> rowsCol = _dexph.GetBodyDataSource(bfd).ToList();
                    if (rowsCol.Count > 0)
                    {
                        decimal otherNetColVal = rowsCol.Sum(x => x.GetDecimalTValue(AutoSR_TransCols.Net.ToString()));
                        configData._headerData.AssignKeyValue(AutoSR_TransCols.ProductCharges.ToString(), otherNetColVal);
                    }
                }
                // Balance is then BillValue minus cash, bank, financer amount, and point value
                // when that key exists and loyalty points are on. Advance is not counted, and,
                // unlike CalculateBalance, ManualRef is not checked.
                decimal gtcash = configData._headerData.GetDecimalTValue(FCols.CA_Amt.ToString());
                decimal gtbank = configData._headerData.GetDecimalTValue(FCols.BA_Amt.ToString());
                decimal fiAmt = configData._headerData.GetDecimalTValue(AutoSR_TransCols.FinancerAmount.ToString());
                decimal finalPayAmnt=0;
                if (LoginUserOptions.EnableLoyalityPoints)
                {
                    if (configData._headerData._MyDict.ContainsKey(FCols.PointValue.ToString()))
                    {
                        decimal pointDeductAmt = configData._headerData.GetDecimalTValue(FCols.PointValue.ToString());
                        finalPayAmnt = gtcash + gtbank + pointDeductAmt + fiAmt;
                    }
                    else
                        finalPayAmnt = gtcash + gtbank + fiAmt;
                }
                else
                    finalPayAmnt = gtcash + gtbank + fiAmt;

                configData._headerData.AssignKeyValue(AutoSR_TransCols.Balance.ToString(), configData._headerData.GetDecimalTValue(FCols.BillValue.ToString()) - finalPayAmnt);
            }
        }
        /// <summary>
        /// Edit-mode balance refresh. It first rebuilds BillValue as BvBfrRoundoff plus the stored
        /// signed Roundoff, then pays it down with cash, bank and, when enabled, points.
        /// </summary>
        public void CalculateBalanceForSIInEditMode(FTransFeaturesData configData)
        {
            if (configData._headerData.GetDecimalTValue(FCols.Roundoff.ToString()) < 0)
            {
                configData._headerData.AssignKeyValue(FCols.BillValue.ToString(), configData._headerData.GetDecimalTValue(FCols.BvBfrRoundoff.ToString()) - Math.Abs(configData._headerData.GetDecimalTValue(FCols.Roundoff.ToString())));
            }
            else
            {
                configData._headerData.AssignKeyValue(FCols.BillValue.ToString(), configData._headerData.GetDecimalTValue(FCols.BvBfrRoundoff.ToString()) + configData._headerData.GetDecimalTValue(FCols.Roundoff.ToString()));
            }


            decimal net = configData._headerData.GetDecimalTValue(FCols.BillValue.ToString());
            decimal gtcash = configData._headerData.GetDecimalTValue(FCols.CA_Amt.ToString());
            decimal gtbank = configData._headerData.GetDecimalTValue(FCols.BA_Amt.ToString());

            decimal finalPayAmnt=0;
            if (LoginUserOptions.EnableLoyalityPoints)
            {
                decimal pointDeductAmt = configData._headerData.GetDecimalTValue(FCols.PointValue.ToString());                
                finalPayAmnt = gtcash + gtbank + pointDeductAmt;
            }
            else
                finalPayAmnt = gtcash + gtbank;
                        
            // remove previous balancevalue and update new balance value by calculating
            if (configData._headerData.GetBooleanTValue(FCols.IsSalesOrder.ToString()))
                configData._headerData.AssignKeyValue(FCols.Balance.ToString(), (net - finalPayAmnt));
            else
                configData._headerData.AssignKeyValue(FCols.Balance.ToString(), 0);
        }
        #endregion
        /// <summary>
        /// Loads the chassis records for one voucher row into the row's chassis grid, then stores
        /// comma-joined chassis and engine numbers on the row. A PendingId text that does not parse
        /// leaves pendingId at 0, which disables the pending lookup.
        /// </summary>
        public void FillChassisNosForPendings(string vno, int rno, FTransDynamicData rowData, FusilMenuItemData fmData,long transId)
        {
            long pendingId;
            long.TryParse(rowData.GetStringTValue(FCols.PendingId.ToString()), out pendingId);
            // vno appears in the query only after the -- comment marker. Doubling quotes and
            // replacing line breaks with spaces keeps it inside that single commented line, so the
            // query text does not depend on it.
            string safeVno = (vno ?? string.Empty).Replace("'", "''").Replace("\r", " ").Replace("\n", " ");
            // When pendingId is positive, the pending record's transaction and row number replace
            // those passed in. Chassis numbers already used by transactions set off against that
            // pending entry are then left out.
            string query = $@"declare @pendingId bigint set @pendingId = {pendingId}
declare @transId bigint set @transId = {transId}--(select top(1) TransId from dbo.Voucher where dbo.VoucherSeriesNo(Transid)='{safeVno}')
declare @rno int set @rno = {rno}
if(@pendingId > 0)
 begin 
 set @transId = (select TransId from dbo.Pending where PendingId = @pendingId)
 set @rno = (select RNo from dbo.Pending where PendingId = @pendingId)
 end
select distinct a.ChassisNoId as ChassisNoId, b.ChassisNo as ChassisNo,c.EngineNo as EngineNo,
c.BatteryNo as BatteryNo,c.BatteryMake as BatteryMake,c.KeyNo as KeyNo,
c.WheelType as WheelType,convert(nvarchar,c.MFGDate,105) as MFGDate,c.Disk as Disk,
c.AutoStart as AutoStart,c.BatteryNo2 as BatteryNo2,c.ChargerNo as ChargerNo,c.ControllerNo as ControllerNo,
c.Narration as Narration,a.RNo as RNo
FROM dbo.FI_Trans_ASM_ChassisNoDetails a  
join dbo.FI_Trans_ASM_ChassisNoMst b on a.ChassisNoId = b.ChassisNoId
join dbo.FI_Trans_ASM_ChassisNoProperties c on a.ChassisNoId = c.ChassisNoId
where a.TransId =@transId   and a.RNo = @rno
and (@pendingId = 0 or a.ChassisNoId not in(select ChassisNoId from dbo.FI_Trans_ASM_ChassisNoDetails 
where TransId in(select TransId from dbo.PendingSetoff where PendingId = @pendingId)))";
            System.Data.DataTable dt = new BelveLin.Helpers.GetDataBaseResultHelper().GetDataTableByQuery(query);
            if (dt != null && dt.Rows.Count > 0)
            {
                string cNumbers = string.Empty;
                string eNumbers = string.Empty;

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // If the row already holds a chassis data object, the new record is added to
                    // that object's grid and the object is stored back. Otherwise a new object is
                    // built from SR_VehicleChassisNoUC and added to the row. Later result rows
                    // find the stored object and take this first branch.
                    if (rowData._MyDict.ContainsKey(AutoSR_TransCols.ChassisNo.ToString()) && rowData.GetTValue(AutoSR_TransCols.ChassisNo.ToString()) != null && rowData.GetTValue(AutoSR_TransCols.ChassisNo.ToString()) is FTransFeaturesData)
                    {
                        FTransFeaturesData configData1 = (FTransFeaturesData)rowData.GetTValue(AutoSR_TransCols.ChassisNo.ToString());
                        BFD chassisNosBFD = _dexph.GetBFD(FTabs.Body.ToString(), configData1);
                        FTransDynamicData slItem = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(chassisNosBFD)));

                        // Each result column is copied by its name, so the query aliases must
                        // match the grid's keys. ChassisNo and EngineNo are read back through
                        // those same names.
                        for (int k = 0; k < dt.Columns.Count; k++)
                        {
                            string columnName = dt.Columns[k].ColumnName;
                            slItem.AssignKeyValue(columnName, dt.Rows[i][columnName]);
                        }
                        _dexph.AddItemsToSource(chassisNosBFD, slItem);
                        rowData.AssignKeyValue(AutoSR_TransCols.ChassisNo.ToString(), configData1);
                        string cNumber = slItem.GetStringTValue(AutoSR_TransCols.ChassisNo.ToString());
                        string eNumber = slItem.GetStringTValue(AutoSR_TransCols.EngineNo.ToString());


                        // The numbers are joined in query order. For example, two records give
                        // "CH1,CH2" and "EN1,EN2".
                        if (!string.IsNullOrEmpty(cNumbers))
                        {
                            cNumbers = cNumbers + "," + cNumber;
                            eNumbers = eNumbers + "," + eNumber;
                        }
                        else
                        {
                            cNumbers = cNumber;
                            eNumbers = eNumber;
                        }
                    }
                    else
                    {
                        FTransFeaturesData configData = new SR_VehicleChassisNoUC(rowData, 0, false, fmData, false)._configData;
                        BFD chassisNosBFD = _dexph.GetBFD(FTabs.Body.ToString(), configData);
                        #region loaded
                        FTransDynamicData slItem = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(chassisNosBFD)));

                        for (int k = 0; k < dt.Columns.Count; k++)
                        {
                            string columnName = dt.Columns[k].ColumnName;
                            slItem.AssignKeyValue(columnName, dt.Rows[i][columnName]);
                        }
                        _dexph.AddItemsToSource(chassisNosBFD, slItem);
                        // The chassis data object is stored with AddMemberToDict and the TaxGroup
                        // type. On the row, the ChassisNo key holds this object, while on each
                        // grid item it holds text.
                        rowData.AddMemberToDict(AutoSR_TransCols.ChassisNo.ToString(), FDataTypes.TaxGroup.ToString(), configData);

                        string cNumber = slItem.GetStringTValue(AutoSR_TransCols.ChassisNo.ToString());
                        string eNumber = slItem.GetStringTValue(AutoSR_TransCols.EngineNo.ToString());

                        if (!string.IsNullOrEmpty(cNumbers) && !string.IsNullOrEmpty(eNumbers))
                        {
                            cNumbers = cNumbers + "," + cNumber;
                            eNumbers = eNumbers + "," + eNumber;
                        }
                        else
                        {
                            cNumbers = cNumber;
                            eNumbers = eNumber;
                        }
                        #endregion
                    }
                }
                rowData.AssignKeyValue(AutoSR_TransCols.ChassisNos.ToString(), cNumbers);
                rowData.AssignKeyValue(AutoSR_TransCols.EngineNos.ToString(), eNumbers);
            }
        }

        /// <summary>
        /// Looks up the HSN name of the selected model and writes it to ProductHSN. An empty result
        /// writes an empty string. A model id of 0 or less leaves ProductHSN untouched.
        /// </summary>
        public void AssingVehicleHSNCodeToRow(FTransDynamicData rowData)
        {
            long vehicleModelId = rowData.GetCMDTValue(AutoSR_TransCols.VehicleModelId.ToString()).Id;
            if (vehicleModelId > 0)
            {
                string query = "select dbo.MstName(HSN) as HSN from dbo.MstAccountGeneral where MstId = " + vehicleModelId;
                string result = new BelveLin.Helpers.GetDataBaseResultHelper().GetResultFromDB(query);
                if (!string.IsNullOrEmpty(result))
                {
                    rowData.AssignKeyValue(FCols.ProductHSN.ToString(), result.ToString());
                }
                else
                {
                    rowData.AssignKeyValue(FCols.ProductHSN.ToString(), string.Empty);
                }
            }
        }



        /// <summary>
        /// Returns true when ChassisNo can be used for the record with ChassisNoId. That is the
        /// case when no master row has that number, or when one of the matching rows has the same
        /// id. For example, an existing "CH1" with id 7 passes for id 7 and fails for id 8. An
        /// empty number returns false.
        /// </summary>
        public bool ChassisNoNameValidation(string ChassisNo, long ChassisNoId)
        {
            bool isExists = false;
            if (!string.IsNullOrEmpty(ChassisNo))
            {
                string query = " select ChassisNoId from dbo.FI_Trans_ASM_ChassisNoMst where ChassisNo = '" + ChassisNo.Replace("'", "''") + "'";
                System.Data.DataTable dt = new BelveLin.Helpers.GetDataBaseResultHelper().GetDataTableByQuery(query);
                if (dt != null && dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // If the query result lacks the ChassisNoId column, no row can match and
                        // the method returns false.
                        if (dt.Columns.Contains(AutoSR_TransCols.ChassisNoId.ToString()))
                        {
                            long chassisNoIdFromDB = Convert.ToInt64(dt.Rows[i][AutoSR_TransCols.ChassisNoId.ToString()]);
                            if (ChassisNoId == chassisNoIdFromDB)
                            {
                                isExists = true;
                            }
                        }
                    }
                }
                else
                {
                    return true;
                }
            }
            return isExists;
        }

        //For Loaded
        public void FillPDIJobcardNocomboinLoaded(FTransDynamicData headerData,
                                                                         FusilMenuItemData fmdata,
                                                                         FTransFeaturesData configData)
        {
            try
            {
                object value;
                FusilDesignerHelper slfh = new FusilDesignerHelper();
                value = slfh.GetControlByColumnName(configData.HeaderColsList.ToArray(), AutoSR_TransCols.PDIJobcardNo.ToString());
                if (value != null && value is System.Windows.Controls.ComboBox)
                {
                    int menuId = fmdata.MenuItemId;

                    #region addNew
                    // When the menu has a base menu item, the list is filtered with the
                    // FIAutoProforma menu id instead of the current one.
                    if (fmdata.BaseMenuItemId > 0)
                    {
                        menuId = fmdata.MenuItemId;
                        menuId = Convert.ToInt32(MenuItemId.FIAutoProforma);

                    }
                    #endregion

                    System.Windows.Controls.ComboBox cmb = value as System.Windows.Controls.ComboBox;
                    List<CommonMstData> lst = new List<CommonMstData>();

                    if (cmb.ItemsSource != null)
                    {
                        lst = cmb.ItemsSource as List<CommonMstData>;

                    }

                    if (lst.Count == 0)
                    {
                        cmb.ItemsSource = GetJobcardNosList(headerData, menuId);
                    }
                }
            }
            catch (Exception)
            {

            }
        }
        /// <summary>
        /// Lists PDI job cards as Id = TransId and Name = JobcardNo. Only headers in the voucher
        /// branch dated on or before V2Date are included, and headers already linked by
        /// transactions of menuItemId or FIAutoJCOut are left out. A branch id of 0 or less returns
        /// an empty list without querying.
        /// </summary>
        private List<CommonMstData> GetJobcardNosList(FTransDynamicData headerData, int menuItemId)
        {
            List<CommonMstData> cmbDS = new List<CommonMstData>();
            string aDate = headerData.GetDateyyyyMMddTValue(FCols.V2Date.ToString());
            long branchId = headerData.GetCMDTValue(FCols.V2Branch.ToString()).Id;
            if (branchId > 0)
            {
                string query = " select \r\nj.TransId as Id ,\r\nj.JobcardNo as Name\r\nfrom dbo.FHeader h\r\njoin dbo.FI_Trans_ASM_PDIJobcardNo j on h.TransId =j.TransId\r\nWhere h.TransId not in (Select sc.LinkedId From dbo.FLinkedData sc \r\nwhere dbo.GetTransMenuId(TransId)in(select MenuItemId from dbo.GetMultiMenuItemIds('" + menuItemId.ToString() + "," + Convert.ToInt32(MenuItemId.FIAutoJCOut).ToString() + "'))) And h.Date <='" + aDate + "' and h.BranchId in(" + branchId.ToString() + ")";
                System.Data.DataTable dt = new BelveLin.Helpers.GetDataBaseResultHelper().GetDataTableByQuery(query);
                if (dt != null && dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        CommonMstData cmd = new CommonMstData();
                        cmd.Name = dt.Rows[i]["Name"].ToString();
                        cmd.Id = Convert.ToInt64(dt.Rows[i]["Id"]);
                        cmbDS.Add(cmd);
                    }
                }
            }
            return cmbDS;

        }
    }
}
