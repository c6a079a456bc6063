/*
 * Works out sales invoice and work order figures on rows and headers whose values are read and
 * written by column name. Per row, it fills gross, discount, additional discount, GMD, tax rates,
 * local AV, taxes, assessable value and net. Per header, it fills the bill value before round-off,
 * the bill discount from scheme slabs, round-off, payable, balance, refund and loyalty points.
 * Each step reads columns that an earlier step wrote, so the row chain and the header order
 * (CalculateBVBfrRoundoff, then CalculateBillValueAndBalance) must be kept. Static session options
 * and the logged-in user's id and limits gate the discount caps, schemes, disc structures and
 * loyalty. Two helper fields handle lookups, round-off and grid access.
 */
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Loyalti;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Xml.Linq;
using CalroVio.Enums;

namespace PelbeRio.Transactions
{
    /// <summary>
    /// As a struct, every copy carries its own pair of helper references, and those copies point at
    /// the same helper objects.
    /// </summary>
    public struct AutoCalculationHelper
    {
        /// <summary>
        /// Helper used for round-off (SetRounoff), price list and tax rate lookups, and product
        /// property loading.
        /// </summary>
        private FusilTransHelper _fth;

        /// <summary>
        /// Helper that resolves grid definitions by tab name (GetBFD) and returns a grid's row list
        /// (GetBodyDataSource).
        /// </summary>
        private FIDevExpHelper _dexph;

        /// <summary>
        /// Only builds the statement text, with the id placed into it as its decimal digits. For
        /// example, transid 42 gives " delete from dbo.FStockLedger where TransId = 42". The
        /// leading space lets the text be appended to other SQL, and the caller must run it.
        /// </summary>
        public string DeleteFStockLedgerData(long transid)
        {
            return " delete from dbo.FStockLedger where TransId = " + transid.ToString();
        }

        #region Sales invoice calculations(F, IH)
        /// <summary>
        /// Overwrites the gross column with qty times rate and applies no rounding. For example,
        /// qty 3 at rate 12.50 gives 37.50. A missing qty or rate makes the gross whatever
        /// GetDecimalTValue returns for it.
        /// </summary>
        public void GetGrossValue(FTransDynamicData rowData, string qtyName, string rateName, string grossName)
        {
            decimal gross = (rowData.GetDecimalTValue(qtyName)) * (rowData.GetDecimalTValue(rateName));

            rowData.AssignKeyValue(grossName, gross);
        }

        /// <summary>
        /// Sets the discount amount as gross times rate over 100, after checking the rate against a
        /// limit chosen by the disc-structures option, the issue type and the user. For example,
        /// gross 2000 at 5 percent gives 100. If the row has no rate column, nothing is written,
        /// and a zero rate always zeroes the amount. This must run after gross is set and before
        /// the additional discount and GMD steps, which read the amount it writes.
        /// </summary>
        public void GetDiscValue(FTransDynamicData rowData, FTransDynamicData headerData, string discRateName, string discName, string grossName)
        {
            // The issue type decides the limit in the branch without disc structures. An Id of 0
            // is handled the same way as IssueTypeInit.
            long issueid = rowData.GetCMDTValue(AutoTransCols.IssueTypeId.ToString()).Id;
            // Without disc structures, the rate is user-entered and is checked against the user's
            // limits. With them, the rate usually comes from CalucateDiscStrutrureByRowData.
            if (LoginUserOptions.EnableDiscStructures == false)
            {
                if (rowData._MyDict.ContainsKey(discRateName))
                {
                    var rate = rowData.GetDecimalTValue(discRateName);

                    if (rate != 0)
                    {
                        // Initial or unset issue type: only user id 1 may apply a discount here,
                        // up to 100 percent. A rate above 100 for that user writes nothing, so the
                        // previous amount stays.
                        if (issueid.Equals(Convert.ToInt64(MstIdsEnum.IssueTypeInit)) || issueid == 0)
                        {
                            if (LoginUserSessionForDataLib._userId == 1)
                            {
                                if (rate <= 100)
                                {
                                    rowData.AssignKeyValue(discName, (rowData.GetDecimalTValue(grossName)) * rate / 100);
                                }
                            }
                            else
                            {
                                // Any other user at this issue type gets both the rate and the
                                // amount cleared, so the GMD step sees no discount.
                                rowData.AssignKeyValue(discRateName, 0m);

                                rowData.AssignKeyValue(discName, 0m);
                            }
                        }
                        else
                        {
                            // For other issue types, the session's maximum disc rate is the cap. A
                            // rate exactly at the cap is allowed, and one above it clears both
                            // rate and amount.
                            if (rate <= LoginUserSession._userMaxDiscRate)
                            {
                                rowData.AssignKeyValue(discName, (rowData.GetDecimalTValue(grossName)) * rate / 100);
                            }
                            else
                            {
                                rowData.AssignKeyValue(discRateName, 0m);

                                rowData.AssignKeyValue(discName, 0m);
                            }
                        }
                    }
                    else
                        rowData.AssignKeyValue(discName, 0m);
                }
            }
            else
            {
                // In the disc-structures branch, the issue type is not checked. Only user id 1 has
                // the 100 percent ceiling.
                if (rowData._MyDict.ContainsKey(discRateName))
                {
                    var rate1 = rowData.GetDecimalTValue(discRateName);

                    if (rate1 != 0)
                    {
                        if (LoginUserSessionForDataLib._userId == 1)
                        {
                            if (rate1 <= 100)
                            {
                                rowData.AssignKeyValue(discName, (rowData.GetDecimalTValue(grossName)) * rate1 / 100);
                            }
                            else
                            {
                                // A rate over 100 for user id 1 is cleared together with its
                                // amount.
                                rowData.AssignKeyValue(discRateName, 0m);

                                rowData.AssignKeyValue(discName, 0m);
                                return;
                            }
                        }
                        else
                        {
                            // Users other than id 1 get any structure or entered rate applied with
                            // no cap. For example, rate 12 on gross 500 gives 60.
                            rowData.AssignKeyValue(discName, (rowData.GetDecimalTValue(grossName)) * rate1 / 100);
                        }
                    }
                    else
                    {
                        rowData.AssignKeyValue(discName, 0m);
                    }
                }
            }
        }

        /// <summary>
        /// Returns false for rows that disc structures must skip, and true otherwise. A row whose
        /// SchemeRowData holds another row object has its rate and amount cleared and returns
        /// false. A row flagged IsScheme returns false untouched. IsScheme is only looked at when
        /// the SchemeRowData key is absent.
        /// </summary>
        private bool CheckIsSchemeMainRowForDiscStructure(FTransDynamicData rowData, string discRateName, string discName)
        {
            if(rowData._MyDict.ContainsKey(AutoTransCols.SchemeRowData.ToString()))
            {
                var b = rowData.GetTValue(AutoTransCols.SchemeRowData.ToString());
                // A value that is not a row object, or is null, falls through and returns true.
                if(b != null && b is FTransDynamicData)
                {
                    rowData.AssignKeyValue(discRateName, 0m);

                    rowData.AssignKeyValue(discName, 0m);
                    return false;
                }
            }
            else if(rowData._MyDict.ContainsKey(AutoTransCols.IsScheme.ToString()))
            {
                if(rowData.GetBooleanTValue(AutoTransCols.IsScheme.ToString()) == true)
                {
                    return false;
                }          
            }

            return true;
        }

        /// <summary>
        /// Sets the additional discount as (gross minus first discount) times rate over 100, so
        /// GetDiscValue must run first. For example, gross 2000, discount 100 and rate 2 give 37.9
        /// × 2... that is, 1900 × 2 / 100 = 38. It only applies at the initial or unset issue type.
        /// For other issue types a non-zero rate writes nothing. A zero rate zeroes the amount, and
        /// a missing rate column writes nothing.
        /// </summary>
        public void GetAddlDiscValue(FTransDynamicData rowData, FTransDynamicData headerData, string addlDiscRateName, string addlDiscName, string grossName, string discName)
        {
            long issueid = rowData.GetCMDTValue(AutoTransCols.IssueTypeId.ToString()).Id;

            if (rowData._MyDict.ContainsKey(addlDiscRateName))
            {
                var rate = rowData.GetDecimalTValue(addlDiscRateName);
                if (rate != 0)
                {
                    if (issueid.Equals(Convert.ToInt64(MstIdsEnum.IssueTypeInit)) || issueid == 0)
                    {
                        // Same limits as the first discount: user id 1 up to 100 percent, other
                        // users up to the session maximum. A rate over the limit clears both rate
                        // and amount.
                        if (LoginUserSessionForDataLib._userId == 1)
                        {
                            if (rate <= 100)
                            {
                                rowData.AssignKeyValue(addlDiscName, ((rowData.GetDecimalTValue(grossName)) - (rowData.GetDecimalTValue(discName))) * rate / 100);
                            }
                            else
                            {
                                rowData.AssignKeyValue(addlDiscRateName, 0m);

                                rowData.AssignKeyValue(addlDiscName, 0m);
                            }
                        }
                        else
                        {
                            if (rate <= LoginUserSession._userMaxDiscRate)
                            {
                                rowData.AssignKeyValue(addlDiscName, ((rowData.GetDecimalTValue(grossName)) - (rowData.GetDecimalTValue(discName))) * rate / 100);
                            }
                            else
                            {
                                rowData.AssignKeyValue(addlDiscRateName, 0m);

                                rowData.AssignKeyValue(addlDiscName, 0m);
                            }
                        }
                    }
                }
                else
                    rowData.AssignKeyValue(addlDiscName, 0m);

            }
        }

        /// <summary>
        /// Works out the bill value before round-off: product nets plus labour charges, adjusted by
        /// the header charge and discount, less the scheme bill discount. Labour charges are
        /// assigned before they are read, so the Body2 totals are current. Example: products 4000
        /// plus labour 1000 is 5000. Adding discount 50 and taking off charge 20 gives 5030. A 2
        /// percent bill discount of 100.6 leaves 4929.4.
        /// </summary>
        public void CalculateBVBfrRoundoff(FTransFeaturesData configData, List<XElement> schdata = null)
        {
            // Body holds the product rows and Body2 holds the labour rows.
            var bodyBfd = _dexph.GetBFD(FTabs.Body.ToString(), configData);

            var liactBodyBfd = _dexph.GetBFD(FTabs.Body2.ToString(), configData);

            LabourProductsCalHelper lpch = new LabourProductsCalHelper();

            // Writes LabourCharges on the header from the Body2 rows, so the read of LabourCharges
            // below sees current values.
            lpch.AssignLabourCharges(liactBodyBfd, configData._headerData);

            var productDataTable = _dexph.GetBodyDataSource(bodyBfd).ToList();

            decimal productTotal = 0;

            if (productDataTable != null)
            {
                // Sums the stored row nets. The rows must already have been through the row chain
                // that writes Net.
                productTotal = productDataTable.Sum(x => x.GetDecimalTValue(FCols.Net.ToString()));
            }

            decimal labourCharges = configData._headerData.GetDecimalTValue(AutoTransCols.LabourCharges.ToString());

            var net = productTotal + labourCharges;

            // Adds the header CDisc and subtracts CHarge; see CalculateNetWithCD.
            var netCD = CalculateNetWithCD(net, configData);

            // The scheme slab is chosen with the value after charge and discount, not the raw
            // product plus labour total.
            CalculateBillDisc(configData, netCD, schdata);

            // BillDisc is read back from the header because CalculateBillDisc writes it there
            // rather than returning it.
            var netAfterBillDisc = netCD - configData._headerData.GetDecimalTValue(AutoTransCols.BillDisc.ToString());

            configData._headerData.AssignKeyValue(FCols.BvBfrRoundoff.ToString(), netAfterBillDisc);

            // ProductNet is kept on the header so edit mode can refresh it per grid without
            // recomputing labour.
            configData._headerData.AssignKeyValue(AutoTransCols.ProductNet.ToString(), productTotal);
        }

        /// <summary>
        /// CalculateBV must run first, because the balance and the loyalty points both read the
        /// final BillValue it writes.
        /// </summary>
        public void CalculateBillValueAndBalance(FTransFeaturesData configData, ObservableCollection<LoyalityCardsDefinationData> loyaltiCardsDefination = null)
        {
            CalculateBV(configData);

            CalculateBalance(configData, loyaltiCardsDefination);
        }

        /// <summary>
        /// SetRounoff fills BillValue and Roundoff first, and the next step writes BillValue again
        /// as the pre-round-off figure plus Roundoff. A negative Roundoff is taken off by its
        /// absolute value, which is the same as adding it.
        /// </summary>
        public void CalculateBV(FTransFeaturesData configData)
        {
            var bvbfrr = configData._headerData.GetDecimalTValue(FCols.BvBfrRoundoff.ToString());

            // Internals of SetRounoff are not shown here. The summary above relies on it writing
            // BillValue and Roundoff.
            _fth.SetRounoff(FCols.BillValue.ToString(), bvbfrr, configData._headerData);

            var crdAmt = configData._headerData.GetDecimalTValue(FCols.Roundoff.ToString());

            if (crdAmt < 0)
            {
                configData._headerData.AssignKeyValue(FCols.BillValue.ToString(), bvbfrr - Math.Abs(crdAmt));
            }
            else
            {
                configData._headerData.AssignKeyValue(FCols.BillValue.ToString(), bvbfrr + crdAmt);
            }

            // Payable is worked out only after BillValue has its final, rounded form.
            CalculateTotalValue(configData);
        }

        /// <summary>
        /// Payable is BillValue less cash and card, plus LPAmt when loyalty points are enabled.
        /// Advance is not subtracted here. For example, bill 1000, cash 600 and card 300 give
        /// payable 100.
        /// </summary>
        private void CalculateTotalValue(FTransFeaturesData configData)
        {
            var bv = configData._headerData.GetDecimalTValue(FCols.BillValue.ToString());

            var cash = configData._headerData.GetDecimalTValue(FCols.Cash.ToString());

            var card = configData._headerData.GetDecimalTValue(FCols.CARDAmt.ToString());

            decimal total = 0;

            if (LoginUserOptions.EnableLoyalityPoints)
            {
                var lp = configData._headerData.GetDecimalTValue(FCols.LPAmt.ToString());

                total = cash + card + lp;
            }
            else
            {
                total = cash + card;
            }

            configData._headerData.AssignKeyValue(FCols.Payable.ToString(), bv - total);
        }

        /// <summary>
        /// Loyalty points are computed first, into LPEntitled, when definitions are passed. The
        /// tendered total then depends on the loyalty option: with loyalty on it is cash + card,
        /// plus LPAmt if that column exists. With loyalty off it is cash + card + Advance. For
        /// example, bill 1000, cash 500 and advance 200 with loyalty off give a balance of 300.
        /// Returns leave Balance as it was.
        /// </summary>
        private void CalculateBalance(FTransFeaturesData configData, ObservableCollection<LoyalityCardsDefinationData> loyaltiCardsDefination)
        {
            if (loyaltiCardsDefination != null)
            {
                CalculateLoyalityPointsForReturn(configData, loyaltiCardsDefination);
            }

            var balance = 0m;

            var cash = configData._headerData.GetDecimalTValue(FCols.Cash.ToString());

            var card = configData._headerData.GetDecimalTValue(FCols.CARDAmt.ToString());

            var adv = configData._headerData.GetDecimalTValue(AutoTransCols.Advance.ToString());

            if (LoginUserOptions.EnableLoyalityPoints)
            {
                if (configData._headerData._MyDict.ContainsKey(FCols.LPAmt.ToString()))
                {
                    var lp = configData._headerData.GetDecimalTValue(FCols.LPAmt.ToString());

                    balance = cash + card + lp;
                }
                else
                {
                    balance = cash + card;
                }
            }
            else
            {
                balance = cash + card + adv;
            }

            if (configData._headerData.GetBooleanTValue(FCols.IsReturn.ToString()) == false)
            {
                configData._headerData.AssignKeyValue(AutoTransCols.Balance.ToString(), configData._headerData.GetDecimalTValue(FCols.BillValue.ToString()) - balance);
            }
        }

        /// <summary>
        /// Picks the bill discount rate from scheme slabs, then sets BillDisc to netBV times
        /// BillDiscRate over 100, unrounded. Both slab bounds are inclusive, and the first matching
        /// slab in list order wins. For example, netBV 12000 with a 10000 to 20000 slab at 1.5
        /// gives 180. With schemes off or no slabs, the rate already on the header, possibly
        /// user-entered, is used as it is.
        /// </summary>
        public void CalculateBillDisc(FTransFeaturesData configData, decimal netBV, List<XElement> schdata)
        {
            if (LoginUserOptions.EnableSchemes && schdata != null && schdata.Count > 0)
            {
                // Slabs missing either bound are skipped. Convert.ToDecimal parses the attribute
                // text with the current culture and throws on text that is not a number.
                XElement xE = schdata.Where(x => x.Attribute(("FromValue")) != null && x.Attribute(("ToValue")) != null &&
                                                        Convert.ToDecimal(x.Attribute(("FromValue")).Value) <= netBV &&
                                                        Convert.ToDecimal(x.Attribute(("ToValue")).Value) >= netBV).ToList().FirstOrDefault();

                if (xE != null)
                {
                    // A matching slab without DiscPercentage keeps the previous BillDiscRate.
                    if (xE.Attribute(("DiscPercentage")) != null)
                    {
                        configData._headerData.AssignKeyValue(AutoTransCols.BillDiscRate.ToString(), Convert.ToDecimal(xE.Attribute(("DiscPercentage")).Value));
                    }
                }
                else
                {
                    // No matching slab clears the rate, so the amount below becomes 0.
                    configData._headerData.AssignKeyValue(AutoTransCols.BillDiscRate.ToString(), 0m);
                }
            }

            configData._headerData.AssignKeyValue(AutoTransCols.BillDisc.ToString(), netBV * configData._headerData.GetDecimalTValue(AutoTransCols.BillDiscRate.ToString()) / 100);
        }

        /// <summary>
        /// Each tax is LocalAV times its rate over 100, rounded to 6 decimals. For example, LocalAV
        /// 1000 at SGST 9 gives 90. LocalAV must already be set by CalculateLocalAV.
        /// </summary>
        private void CalculateTaxes(FTransDynamicData rowData)
        {
            var assVal = rowData.GetDecimalTValue(FCols.LocalAV.ToString());

            rowData.AssignKeyValue(FCols.SGST.ToString(), Math.Round(assVal * rowData.GetDecimalTValue(FCols.SGSTRate.ToString()) / 100, 6));

            rowData.AssignKeyValue(FCols.CGST.ToString(), Math.Round(assVal * rowData.GetDecimalTValue(FCols.CGSTRate.ToString()) / 100, 6));

            rowData.AssignKeyValue(FCols.IGST.ToString(), Math.Round(assVal * rowData.GetDecimalTValue(FCols.IGSTRate.ToString()) / 100, 6));
        }

        /// <summary>
        /// Same as CalculateTaxes, but reads HLocalAV and the H-prefixed rates and writes the
        /// H-prefixed amounts, for the header product strip.
        /// </summary>
        private void CalculateHTaxes(FTransDynamicData rowData)
        {
            var assVal = rowData.GetDecimalTValue(FCols.HLocalAV.ToString());

            rowData.AssignKeyValue(FCols.HSGSTAmt.ToString(), Math.Round(assVal * rowData.GetDecimalTValue(FCols.HSGSTRate.ToString()) / 100, 6));

            rowData.AssignKeyValue(FCols.HCGSTAmt.ToString(), Math.Round(assVal * rowData.GetDecimalTValue(FCols.HCGSTRate.ToString()) / 100, 6));

            rowData.AssignKeyValue(FCols.HIGSTAmt.ToString(), Math.Round(assVal * rowData.GetDecimalTValue(FCols.HIGSTRate.ToString()) / 100, 6));
        }

        /// <summary>
        /// For inclusive pricing, this strips tax out of the GMD by dividing by (100 + rates) /
        /// 100. For example, GMD 1180 with CGST 9 and SGST 9 gives 1180 × 100 / 118 = 1000. The
        /// three TFC locals are always 0, so the extra CGST term adds nothing. For exclusive
        /// pricing the GMD is taken as it is. The result is not rounded.
        /// </summary>
        internal void CalculateLocalAV(FTransDynamicData rowData, bool inclusive, string gmdName, string sgstRateName, string cgstRateName, string igstRateName, string localAVName)
        {
            decimal nTFC = 0;

            decimal mTFC = 0;

            decimal sTFC = 0;

            var gmdamt = rowData.GetDecimalTValue(gmdName);

            var cgstrate = rowData.GetDecimalTValue(cgstRateName);

            var sgstrate = rowData.GetDecimalTValue(sgstRateName);

            var igstrate = rowData.GetDecimalTValue(igstRateName);

            decimal localAV = 0;

            if (inclusive)
                localAV = gmdamt * 100 / (100 + cgstrate + (cgstrate * (nTFC + mTFC) / 100) + sgstrate + igstrate + sTFC);
            else
                localAV = gmdamt;

            // Written through AddMemberToDict with the Decimal type, under the column name the
            // caller passes.
            rowData.AddMemberToDict(localAVName, FDataTypes.Decimal.ToString(), localAV);
        }

        /// <summary>
        /// For inclusive pricing, AV becomes GMD less the rounded taxes, so AV absorbs the rounding
        /// and Net equals GMD. For example, GMD 1000 at 9 + 9 gives LocalAV 847.457627..., taxes
        /// 76.271186 each, AV 847.457628 and Net 1000. For exclusive pricing, AV is LocalAV and Net
        /// adds the taxes on top. Both values are rounded to 6 decimals.
        /// </summary>
        public void GetAssasbleValue(FTransDynamicData rowData, bool inclusive)
        {
            var gmd = rowData.GetDecimalTValue(FCols.GMD.ToString());

            var igstAmt = rowData.GetDecimalTValue(FCols.IGST.ToString());

            var cgstAmt = rowData.GetDecimalTValue(FCols.CGST.ToString());

            var sgstAmt = rowData.GetDecimalTValue(FCols.SGST.ToString());

            var localAV = rowData.GetDecimalTValue(FCols.LocalAV.ToString());

            if (inclusive)
            {
                var calAV = gmd - (localAV + igstAmt + cgstAmt + sgstAmt);

                rowData.AssignKeyValue(FCols.AV.ToString(), Math.Round((localAV + calAV), 6)); // cal from gmd

                rowData.AssignKeyValue(FCols.Net.ToString(), Math.Round(rowData.GetDecimalTValue(FCols.AV.ToString()) + igstAmt + cgstAmt + sgstAmt, 6));
            }
            else
            {
                rowData.AssignKeyValue(FCols.AV.ToString(), Math.Round(localAV, 6));

                rowData.AssignKeyValue(FCols.Net.ToString(), Math.Round(localAV + igstAmt + cgstAmt + sgstAmt, 6));
            }

        }

        /// <summary>
        /// Same arithmetic as GetAssasbleValue on the H-prefixed columns. Only the sum of the three
        /// tax amounts is used, so which local variable holds which tax does not change HAVAmt or
        /// HNet.
        /// </summary>
        public void GetHAssasbleValue(FTransDynamicData rowData, bool inclusive)
        {
            var gmd = rowData.GetDecimalTValue(FCols.HGMDAmt.ToString());

            var igstAmt = rowData.GetDecimalTValue(FCols.HSGSTAmt.ToString());

            var cgstAmt = rowData.GetDecimalTValue(FCols.HCGSTAmt.ToString());

            var sgstAmt = rowData.GetDecimalTValue(FCols.HIGSTAmt.ToString());

            var localAV = rowData.GetDecimalTValue(FCols.HLocalAV.ToString());

            if (inclusive)
            {
                var calAV = gmd - (localAV + igstAmt + cgstAmt + sgstAmt);

                rowData.AssignKeyValue(FCols.HAVAmt.ToString(), Math.Round((localAV + calAV), 6)); // cal from gmd

                rowData.AssignKeyValue(FCols.HNet.ToString(), Math.Round(rowData.GetDecimalTValue(FCols.HAVAmt.ToString()) + igstAmt + cgstAmt + sgstAmt, 6));
            }
            else
            {
                rowData.AssignKeyValue(FCols.HAVAmt.ToString(), Math.Round(localAV, 6));

                rowData.AssignKeyValue(FCols.HNet.ToString(), Math.Round(localAV + igstAmt + cgstAmt + sgstAmt, 6));
            }
        }

        /// <summary>
        /// GMD is gross less the first discount only; the additional discount is not taken off
        /// here.
        /// </summary>
        public void GetGMDValue(FTransDynamicData rowData, string grossName, string discName, string gmdName)
        {
            var gross = rowData.GetDecimalTValue(grossName);

            var disc = rowData.GetDecimalTValue(discName);

            var gmd = gross - disc;

            rowData.AssignKeyValue(gmdName, gmd);
        }

        /// <summary>
        /// GMD is gross less the first discount less the additional discount. For example, 2000 −
        /// 100 − 38 gives 1862. Both discount steps must run before this.
        /// </summary>
        public void GetGMDLessAddlDiscValue(FTransDynamicData rowData, string gmdName, string addldiscName, string grossName, string discName)
        {
            var gross = rowData.GetDecimalTValue(grossName);

            var disc = rowData.GetDecimalTValue(discName);

            var gmdValue = gross - disc;

            decimal gmd = 0;

            var addlDisc = rowData.GetDecimalTValue(addldiscName);

            gmd = gmdValue - addlDisc;

            rowData.AssignKeyValue(gmdName, gmd);
        }


        /// <summary>
        /// Copies the price list values onto the row. Nothing happens unless both the product id
        /// and the price list id are positive. An empty result zeroes all four target columns. A
        /// value missing from the result leaves its column unchanged, except the discount rate,
        /// which is always written and may be an empty string. Values are assigned as strings.
        /// The lookup gives the MRP as PieceMRP and the discount rate as DiscRate.
        /// </summary>
        private void AssignProductRates(FTransDynamicData rowData, FTransDynamicData headerData, string productName, string nlcName, string rateName, string mrpName, string discRateName)
        {
            var productId = rowData.GetCMDTValue(productName).Id;

            var priceListId = headerData.GetCMDTValue(AutoTransCols.PriceListId.ToString()).Id;

            if (productId > 0 && priceListId > 0)
            {
                // The lookup uses both the row and the header, along with the two ids, and returns
                // a keyed result whose keys are checked one by one below.
                var result = _fth.GetProductRates(rowData, headerData, productId, priceListId);

                if (result.Count > 0)
                {
                    string pmrp = string.Empty;

                    // The MRP key is taken from another module's column names, not from FCols.
                    if (result.ContainsKey(BrasaVio.Transactions.FMCGCols.PieceMRP.ToString()))
                    {
                        pmrp = result[BrasaVio.Transactions.FMCGCols.PieceMRP.ToString()].ToString();
                    }

                    string prate = string.Empty;

                    if (result.ContainsKey(FCols.PRate.ToString()))
                    {
                        prate = result[FCols.PRate.ToString()].ToString();
                    }

                    string pwsr = string.Empty;

                    if (result.ContainsKey(FCols.PWSR.ToString()))
                    {
                        pwsr = result[FCols.PWSR.ToString()].ToString();
                    }

                    string pdisper = string.Empty;

                    if (result.ContainsKey(FCols.DiscRate.ToString()))
                    {
                        pdisper = result[FCols.DiscRate.ToString()].ToString();
                    }

                    if (!string.IsNullOrEmpty(pmrp))
                    {
                        // The MRP goes into the column named by nlcName, and PWSR goes into
                        // mrpName. The targets come from the parameters, not from the source keys.
                        rowData.AssignKeyValue(nlcName, pmrp);
                    }

                    if (!string.IsNullOrEmpty(prate))
                    {
                        rowData.AssignKeyValue(rateName, prate);
                    }

                    if (!string.IsNullOrEmpty(pwsr))
                    {
                        rowData.AssignKeyValue(mrpName, pwsr);
                    }

                    rowData.AssignKeyValue(discRateName, pdisper);
                }
                else
                {
                    // These zeros are decimals, while found values are written as strings. Later
                    // steps such as GetGrossValue read these columns through GetDecimalTValue.
                    rowData.AssignKeyValue(nlcName, 0m);

                    rowData.AssignKeyValue(rateName, 0m);

                    rowData.AssignKeyValue(mrpName, 0m);

                    rowData.AssignKeyValue(discRateName, 0m);
                }
            }
        }

        /// <summary>
        /// Tax rates are looked up by the header's tax class, date and product. An empty result sets all
        /// three rates to zero. Otherwise each rate is written as a string, and a rate absent from
        /// the result becomes an empty string.
        /// </summary>
        private void AssignTaxes(FTransDynamicData rowData, FTransDynamicData headerData, string productName, string sgstRateName, string cgstRateName, string igstRateName)
        {
            var productId = rowData.GetCMDTValue(productName).Id;

            var taxClassId = headerData.GetCMDTValue(FCols.TaxClass.ToString()).Id;

            // The date is passed in yyyyMMdd form for the rate lookup.
            var transDate = headerData.GetDateyyyyMMddTValue(FCols.Date.ToString());

            // Unlike AssignProductRates, no check for a positive id is made before this lookup.
            var result = _fth.GetProductTaxRates(taxClassId, transDate, productId, rowData);

            if (result.Count > 0)
            {
                string sgstR = string.Empty;

                if (result.ContainsKey(FCols.SGSTRate.ToString()))
                {
                    sgstR = result[FCols.SGSTRate.ToString()].ToString();
                }

                string cgstR = string.Empty;

                if (result.ContainsKey(FCols.CGSTRate.ToString()))
                {
                    cgstR = result[FCols.CGSTRate.ToString()].ToString();
                }

                string igstR = string.Empty;

                if (result.ContainsKey(FCols.IGSTRate.ToString()))
                {
                    igstR = result[FCols.IGSTRate.ToString()].ToString();
                }

                rowData.AssignKeyValue(sgstRateName, sgstR);

                rowData.AssignKeyValue(cgstRateName, cgstR);

                rowData.AssignKeyValue(igstRateName, igstR);

            }
            else
            {
                rowData.AssignKeyValue(sgstRateName, 0m);

                rowData.AssignKeyValue(cgstRateName, 0m);

                rowData.AssignKeyValue(igstRateName, 0m);
            }
        }

        /// <summary>
        /// Public entry for the header product strip; it forwards to the private chain unchanged.
        /// </summary>
        public void AccERPHeaderCalculations(FTransDynamicData rowData, FTransDynamicData headerData, bool productRates, bool taxRates, bool productProperties)
        {
            AccERPHearValuesCalculations(rowData, headerData, productRates, taxRates, productProperties);
        }

        /// <summary>
        /// Fills the product strip's figures (its ProductGroupId, HQty, Rate, DiscRate, Disc and
        /// HGross; the GMD, taxes and AV go to H-prefixed names) in this order: properties, rates,
        /// gross, discount, additional discount, GMD, tax rates, local AV, taxes, assessable value.
        /// Each step reads what the step before it wrote, so the order must be kept.
        /// </summary>
        private void AccERPHearValuesCalculations(FTransDynamicData rowData, FTransDynamicData headerData, bool productRates, bool taxRates, bool productProperties)
        {
            // Read once and passed to both the local AV and the H assessable value steps, so the
            // two always agree.
            var inclusive = headerData.GetBooleanTValue(FCols.Inclusive.ToString());

            if (productProperties)
            {
                _fth.SetProductProperties(rowData, FCols.ProductGroupId.ToString());
            }

            if (productRates)
            {
                // The product group column is used as the product. The price-list MRP lands in
                // NLC, PRate in Rate, PWSR in MRP, and the discount rate in DiscRate.
                AssignProductRates(rowData, headerData, FCols.ProductGroupId.ToString(), FCols.NLC.ToString(), FCols.Rate.ToString(), FCols.MRP.ToString(), FCols.DiscRate.ToString());
            }

            GetGrossValue(rowData, FCols.HQty.ToString(), FCols.Rate.ToString(), FCols.HGross.ToString());

            // The discount amounts go to Disc and ADisAmt, which are not H-prefixed, while gross
            // and GMD are.
            GetDiscValue(rowData, headerData, FCols.DiscRate.ToString(), FCols.Disc.ToString(), FCols.HGross.ToString());

            GetAddlDiscValue(rowData, headerData, FCols.ADPer.ToString(), FCols.ADisAmt.ToString(), FCols.HGross.ToString(), FCols.Disc.ToString());

            GetGMDLessAddlDiscValue(rowData, FCols.HGMDAmt.ToString(), FCols.ADisAmt.ToString(), FCols.HGross.ToString(), FCols.Disc.ToString());

            if (taxRates)
            {
                AssignTaxes(rowData, headerData, FCols.ProductGroupId.ToString(), FCols.HSGSTRate.ToString(), FCols.HCGSTRate.ToString(), FCols.HIGSTRate.ToString());
            }

            // The literal must match the name that CalculateHTaxes and GetHAssasbleValue read
            // through FCols.HLocalAV.
            CalculateLocalAV(rowData, inclusive, FCols.HGMDAmt.ToString(), FCols.HSGSTRate.ToString(), FCols.HCGSTRate.ToString(), FCols.HIGSTRate.ToString(), "HLocalAV");

            CalculateHTaxes(rowData);

            GetHAssasbleValue(rowData, inclusive);
        }

        #endregion
        #region Work Order Calculations(WO)

        /// <summary>
        /// Runs the full body chain on every row of the grid in order, one row at a time. Each
        /// row's figures depend only on that row and the header.
        /// </summary>
        public void AutoCalculationsForAllRows(BFD bfd, FTransDynamicData headerData, bool productRates, bool taxRates, bool productProperties, bool discStructure = false)
        {
            var inclusive = headerData.GetBooleanTValue(FCols.Inclusive.ToString());

            var tableList = _dexph.GetBodyDataSource(bfd);

            for (int k = 0; k < tableList.Count(); k++)
            {
                AutoCalculations(bfd, tableList[k], headerData, productRates, taxRates, productProperties, discStructure);
            }
        }

        /// <summary>
        /// Body values come first, so the computed columns that CalculateInCCColsByData fills,
        /// using the header's RN, see the updated row.
        /// </summary>
        public void AutoCalculations(BFD bfd, FTransDynamicData rowData, FTransDynamicData headerData, bool productRates, bool taxRates, bool productProperties = false, bool discStructure = false)
        {
            CalculateBodyValues(rowData, headerData, productRates, taxRates, productProperties, discStructure,bfd);

            FusilDesignerHelper fdh = new FusilDesignerHelper();

            fdh.CalculateInCCColsByData(bfd,headerData.GetDecimalTValue(FCols.RN.ToString()), rowData);
        }

        /// <summary>
        /// Sundry issue rows skip pricing and have their rates, amounts, taxes, AV and net zeroed.
        /// Other rows follow the same chain as the header path. The discount structure, when
        /// requested, sets PDiscRate before GetDiscValue reads it.
        /// </summary>
        private void CalculateBodyValues(FTransDynamicData rowData, FTransDynamicData headerData, bool productRates, bool taxRates, bool productProperties,bool discStructure,BFD bfd)
        {
            var inclusive = headerData.GetBooleanTValue(FCols.Inclusive.ToString());

            if (productProperties)
            {
                _fth.SetProductProperties(rowData, FCols.ProductId.ToString());
            }

            if (productRates)
            {
                // Price-list MRP goes to MRP, PRate to ProductRate, PWSR to PWSR, and the discount
                // rate to PDiscRate.
                AssignProductRates(rowData, headerData, FCols.ProductId.ToString(), FCols.MRP.ToString(), FCols.ProductRate.ToString(), FCols.PWSR.ToString(), FCols.PDiscRate.ToString());
            }

            // The Sundry issue type decides between the pricing chain and zeroing.
            var issueType = rowData.GetCMDTValue(AutoTransCols.IssueTypeId.ToString()).Id;

            if (!issueType.Equals(Convert.ToInt64(MstIdsEnum.Sundry)))
            {
                GetGrossValue(rowData, FCols.Qty.ToString(), FCols.ProductRate.ToString(), FCols.Gross.ToString());

                // Runs after gross, because the qty-based structure works the per-qty amount back
                // into a rate against Gross.
                if(discStructure == true)
                {
                    CalucateDiscStrutrureByRowData(rowData, headerData);
                }

                // PDiscRate at this point may be the structure's rate, the price-list rate or an
                // entered one.
                GetDiscValue(rowData, headerData, FCols.PDiscRate.ToString(), FCols.PDAmount.ToString(), FCols.Gross.ToString());

                GetAddlDiscValue(rowData, headerData, FCols.AddlDiscRate.ToString(), FCols.AddlDiscount.ToString(), FCols.Gross.ToString(), FCols.PDAmount.ToString());

                GetGMDLessAddlDiscValue(rowData, FCols.GMD.ToString(), FCols.AddlDiscount.ToString(), FCols.Gross.ToString(), FCols.PDAmount.ToString());

                if (taxRates)
                {
                    AssignTaxes(rowData, headerData, FCols.ProductId.ToString(), FCols.SGSTRate.ToString(), FCols.CGSTRate.ToString(), FCols.IGSTRate.ToString());
                }

                // Tax rates must already be on the row, because the tail of the chain divides and
                // multiplies by them.
                CalculateAfterGMDValues(rowData, headerData, bfd);
            }
            else
            {
                // Sundry rows keep their qty and product but carry no value in these columns.
                rowData.AssignKeyValue(FCols.PDiscRate.ToString(), 0m);

                rowData.AssignKeyValue(FCols.AddlDiscRate.ToString(), 0m);

                rowData.AssignKeyValue(FCols.PAmt.ToString(), 0m);

                rowData.AssignKeyValue(FCols.SGST.ToString(), 0m);

                rowData.AssignKeyValue(FCols.CGST.ToString(), 0m);

                rowData.AssignKeyValue(FCols.IGST.ToString(), 0m);

                rowData.AssignKeyValue(FCols.AV.ToString(), 0m);

                rowData.AssignKeyValue(FCols.Net.ToString(), 0m);

                rowData.AssignKeyValue(FCols.Gross.ToString(), 0m);

                rowData.AssignKeyValue(FCols.GMD.ToString(), 0m);
            }
        }

        /// <summary>
        /// Runs the row chain from GMD onward: local AV, taxes, AV and net, then the inclusive
        /// fields. GMD and the tax rates must already be on the row.
        /// </summary>
        public void CalculateAfterGMDValues(FTransDynamicData rowData, FTransDynamicData headerData, BFD bfd)
        {
            var inclusive = headerData.GetBooleanTValue(FCols.Inclusive.ToString());

            CalculateLocalAV(rowData, inclusive, FCols.GMD.ToString(), FCols.SGSTRate.ToString(), FCols.CGSTRate.ToString(), FCols.IGSTRate.ToString(), FCols.LocalAV.ToString());

            CalculateTaxes(rowData);

            GetAssasbleValue(rowData, inclusive);
            
            SetInclFields(rowData, inclusive);
        }

        /// <summary>
        /// Stores the tax-exclusive rate and discount for inclusive pricing. The pdiscper variable
        /// reads the PDAmount amount, not the rate. Example: gross 1180 at 18 percent combined, qty
        /// 2 gives an exclusive figure of 1000 and InclRate 500. A discount of 118 scales to 100.
        /// With inclusive pricing and qty 0 or less, nothing is written.
        /// </summary>
        public void SetInclFields(FTransDynamicData rowData, bool inclusive)
        {
            decimal cMRP = 0;

            decimal sTFC = 0;

            decimal clf = 0;

            var pqty = rowData.GetDecimalTValue(FCols.Qty.ToString());

            var prate = rowData.GetDecimalTValue(FCols.ProductRate.ToString());

            var pdiscper = rowData.GetDecimalTValue(FCols.PDAmount.ToString());

            var pgross = rowData.GetDecimalTValue(FCols.Gross.ToString());

            var pa = rowData.GetDecimalTValue(FCols.AddlDiscount.ToString());

            var sgstrate = rowData.GetDecimalTValue(FCols.SGSTRate.ToString());

            var cgstrate = rowData.GetDecimalTValue(FCols.CGSTRate.ToString());

            var igstrate = rowData.GetDecimalTValue(FCols.IGSTRate.ToString());

            decimal tInclFigure = 0;

            if (inclusive)
            {
                if (pqty > 0)
                {
                    // Uses the same divisor as CalculateLocalAV, with the extra terms always 0,
                    // but applies it to gross instead of GMD.
                    tInclFigure = pgross * 100 / (100 + cgstrate + (cgstrate * (cMRP + sTFC) / 100) + sgstrate + igstrate + clf);

                    if (pqty > 0)
                    {
                        rowData.AddMemberToDict("InclRate", FDataTypes.Double.ToString(), tInclFigure / pqty);
                    }
                    else
                    {                       
                        rowData.AddMemberToDict("InclRate", FDataTypes.Double.ToString(), prate);
                    }

                    // Scales both discount amounts by the exclusive to inclusive ratio of gross,
                    // and sums them into InclDisc.
                    if (pgross > 0)
                    {
                        rowData.AddMemberToDict("InclDisc", FDataTypes.Double.ToString(), tInclFigure * pdiscper / pgross);

                        var tDiscAmt = tInclFigure * pa / pgross;

                        rowData.AssignKeyValue("InclDisc", (rowData.GetDecimalTValue("InclDisc")) + tDiscAmt);
                    }
                    else
                    {
                        // With zero or negative gross there is no ratio to use, so the raw amounts
                        // are summed.
                        rowData.AddMemberToDict("InclDisc", FDataTypes.Double.ToString(), pdiscper + pa);
                    }

                }
            }
            else
            {
                // Exclusive pricing needs no conversion, so the stored rate and the two discount
                // amounts are used as they are.
                tInclFigure = pgross;

                rowData.AddMemberToDict("InclRate", FDataTypes.Double.ToString(), prate);

                rowData.AddMemberToDict("InclDisc", FDataTypes.Double.ToString(), pdiscper + pa);
            }
        }

        /// <summary>
        /// Writes LPEntitled as BillValue times Points over ForSaleValue, using the first
        /// definition whose card type matches the header's. For example, bill 2500 at 1 point per
        /// 100 gives 25. It needs loyalty enabled, a positive bill value, a card number, and a
        /// definitions list that is not null, since its Count is read.
        /// </summary>
        public void CalculateLoyalityPointsForReturn(FTransFeaturesData configData, ObservableCollection<LoyalityCardsDefinationData> loyalityCardsDefination)
        {
            if (LoginUserOptions.EnableLoyalityPoints)
            {
                if (configData._headerData.GetDecimalTValue(FCols.BillValue.ToString()) > 0)
                {
                    if (!string.IsNullOrEmpty(configData._headerData.GetStringTValue(FCols.CardNo.ToString())) && loyalityCardsDefination.Count > 0)
                    {
                        var loyaltiData = loyalityCardsDefination.Where(x => x.LCardType.Equals(configData._headerData.GetCMDTValue(FCols.CardTypeId.ToString()).Id)).ToList();

                        if (loyaltiData.Count > 0)
                        {
                            var points = configData._headerData.GetDecimalTValue(FCols.BillValue.ToString()) * loyaltiData[0].Points / loyaltiData[0].ForSaleValue;
                                                        
                            configData._headerData.AssignKeyValue(FCols.LPEntitled.ToString(), points);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same formula as the return version, but the result goes to LPLPUSED and a non-positive
        /// result is stored as 0. When no definition matches, or a condition fails, the column is
        /// left as it was.
        /// </summary>
        public void CalculateLoyalityPoints(FTransFeaturesData configData, ObservableCollection<LoyalityCardsDefinationData> loyalityCardsDefination)
        {
            if (LoginUserOptions.EnableLoyalityPoints)
            {
                if (configData._headerData.GetDecimalTValue(FCols.BillValue.ToString()) > 0)
                {
                    if (!string.IsNullOrEmpty(configData._headerData.GetStringTValue(FCols.CardNo.ToString())) && loyalityCardsDefination.Count > 0)
                    {
                        var loyaltiData = loyalityCardsDefination.Where(x => x.LCardType.Equals(configData._headerData.GetCMDTValue(FCols.CardTypeId.ToString()).Id)).ToList();

                        if (loyaltiData.Count > 0)
                        {
                            var points = configData._headerData.GetDecimalTValue(FCols.BillValue.ToString()) * loyaltiData[0].Points / loyaltiData[0].ForSaleValue;

                            if (points > 0)
                            {
                                configData._headerData.AssignKeyValue(FCols.LPLPUSED.ToString(), points);
                            }
                            else
                            {
                                configData._headerData.AssignKeyValue(FCols.LPLPUSED.ToString(), 0m);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Header CDisc is added and CHarge is subtracted. For example, net 5000 with disc 50 and
        /// charge 20 gives 5030.
        /// </summary>
        public decimal CalculateNetWithCD(decimal net, FTransFeaturesData configData)
        {
            var chrg = configData._headerData.GetDecimalTValue(FCols.CHarge.ToString());

            var disc = configData._headerData.GetDecimalTValue(FCols.CDisc.ToString());

            return net + disc - chrg;

        }

        /// <summary>
        /// Clears only the rate when it exceeds the cap (100 for user id 1, otherwise the session
        /// maximum). Any discount amount already worked out stays until the discount step runs
        /// again.
        /// </summary>
        public void CheckDiscRate(FTransDynamicData rowData, string discRateName)
        {
            var discrate = rowData.GetDecimalTValue(discRateName);

            if (LoginUserSessionForDataLib._userId == 1)
            {
                if (discrate > 100)
                {
                    rowData.AssignKeyValue(discRateName, 0m);
                }
            }
            else
            {
                if (discrate > LoginUserSession._userMaxDiscRate)
                {
                    rowData.AssignKeyValue(discRateName, 0m);
                }
            }
        }

        /// <summary>
        /// Splits the credit notes, cheques, debit notes and vouchers against the unpaid bill (bill
        /// less cash, card and, with loyalty on, LP). Any excess goes to BalanceRefund, and any
        /// shortfall goes to Refund. For example, bill 1000 with cash 200 and notes 500 gives
        /// Refund 300, while notes 900 give BalanceRefund 100. Rows with IsRefund set are left
        /// untouched.
        /// </summary>
        public void CalculateRefund(FTransDynamicData headerData)
        {
            if (headerData.GetBooleanTValue(FCols.IsRefund.ToString()) == false)
            {
                var billValue = headerData.GetDecimalTValue(FCols.BillValue.ToString());

                var cash = headerData.GetDecimalTValue(FCols.Cash.ToString());

                var card = headerData.GetDecimalTValue(FCols.CARDAmt.ToString());

                decimal adjTotal = 0;

                if (LoginUserOptions.EnableLoyalityPoints)
                {
                    var lp = headerData.GetDecimalTValue(FCols.LPAmt.ToString());

                    adjTotal = cash + card + lp;
                }
                else
                {
                    adjTotal = cash + card;
                }

                var cn = headerData.GetDecimalTValue(FCols.CNAmt.ToString());

                var cq = headerData.GetDecimalTValue(FCols.CQAmt.ToString());

                var dn = headerData.GetDecimalTValue(FCols.DNAmt.ToString());

                var rv = headerData.GetDecimalTValue(FCols.RVAmt.ToString());

                // A negative bill value puts all of the notes into BalanceRefund.
                if (billValue >= 0)
                {
                    if (cn + cq + dn + rv >= billValue - adjTotal)
                    {
                        headerData.AssignKeyValue(FCols.BalanceRefund.ToString(), ((cn + cq + dn + rv) - (billValue - adjTotal)));

                        headerData.AssignKeyValue(FCols.Refund.ToString(), 0m);
                    }
                    else if (cn + cq + dn + rv < billValue)
                    {
                        headerData.AssignKeyValue(FCols.BalanceRefund.ToString(), 0m);

                        headerData.AssignKeyValue(FCols.Refund.ToString(), billValue - adjTotal - (cn + cq + dn + rv));
                    }
                }
                else
                {
                    headerData.AssignKeyValue(FCols.BalanceRefund.ToString(), (cn + cq + dn + rv));

                    headerData.AssignKeyValue(FCols.Refund.ToString(), 0m);
                }
            }
        }

        public void CalculateDifFIQtyForAllRows(BFD bfd, FTransDynamicData headerData)
        {
            var tableList = _dexph.GetBodyDataSource(bfd);

            for (int k = 0; k < tableList.Count(); k++)
            {
            }
        }

        /// <summary>
        /// Only when disc structures are enabled. Scheme rows are skipped. The structure is chosen
        /// by the header's DiscStructure id from the session's structure list. The first entry's
        /// QtyBase picks slab-by-qty or plain rates. A structure with no entries clears the
        /// discount columns.
        /// </summary>
        public void CalucateDiscStrutrureByRowData(FTransDynamicData rowdata, FTransDynamicData headerData)
        {
            if (LoginUserOptions.EnableDiscStructures)
            {
                var b = CheckIsSchemeMainRowForDiscStructure(rowdata, FCols.PDiscRate.ToString(), FCols.PDAmount.ToString());

                if(b == true)
                {
                    var discStrucId = headerData.GetCMDTValue(AutoTransCols.DiscStructure.ToString()).Id;

                    var filterList = LoginUserSession._discStructureMstDataList.Where(x => x.MstId.Equals(discStrucId)).ToList();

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
                        rowdata.AssignKeyValue(FCols.PDiscRate.ToString(), 0m);

                        rowdata.AssignKeyValue(FCols.PDAmount.ToString(), 0m);

                        rowdata.AssignKeyValue(AutoTransCols.AddlDiscRate.ToString(), 0m);
                    }
                }
                else
                {
                    return;
                }
            }
           
        }

        /// <summary>
        /// The candidates are entries effective on or before the transaction date, with a slab qty
        /// no greater than the row qty, and for either the product or its parent. The first
        /// remaining entry supplies the rates. A per-qty discount overrides DiscRate: the amount
        /// becomes DiscPerQty × qty, and the rate is worked back from gross, so Gross must be
        /// computed first. Example: 5 per unit × 10 units on a gross of 1000 gives 50, about 5
        /// percent. If nothing matches, the discount columns are cleared. A zero product id or a
        /// qty of 0 or less leaves the row untouched.
        /// </summary>
        private void CalucateDiscStructurebyQtyBase(FTransDynamicData rowdata, List<DiscStructureMstData> filterList, FTransDynamicData headerData)
        {
            var productId = rowdata.GetCMDTValue(FCols.ProductId.ToString());

            var qty = rowdata.GetDecimalTValue(FCols.Qty.ToString());

            if (productId.Id > 0 && qty > 0)
            {
                // The second sort replaces the first as the primary key. Because the sort is
                // stable, entries are ordered by slab qty from highest down, with ties keeping the
                // latest effective date first. For example, slabs at 5 and 10 with a row qty of 12
                // pick the slab at 10. Only the date part of EffectiveFrom is compared with the
                // header date.
                var schemeData = filterList.OrderByDescending(rd => rd.EffectiveFrom).OrderByDescending(rd => rd.Qty).Where(rd => rd.EffectiveFrom.Date <= headerData.GetDateTimeTValue(FCols.Date.ToString())).Where(rd => rd.Qty <= qty).Where(rd => rd.ItemId.Equals(productId.Id) || rd.ItemId.Equals(productId.ParentId));

                if (schemeData != null)
                {
                    var schemesList = schemeData.ToList();

                    if(schemesList != null && schemesList.Count > 0)
                    {
                        if (schemesList[0].DiscPerQty > 0 || schemesList[0].DiscRate > 0)
                        {
                            // A structure rate of 0 leaves the row's existing PDiscRate in place.
                            if (schemesList[0].DiscRate > 0)
                            {
                                rowdata.AssignKeyValue(FCols.PDiscRate.ToString(), schemesList[0].DiscRate);
                            }

                            // The per-qty amount overwrites any rate set just above, so the
                            // qty-based slab takes precedence.
                            if (schemesList[0].DiscPerQty > 0)
                            {
                                rowdata.AssignKeyValue(FCols.PDiscRate.ToString(), 0m);

                                rowdata.AssignKeyValue(FCols.PDAmount.ToString(), schemesList[0].DiscPerQty * rowdata.GetDecimalTValue(FCols.Qty.ToString()));

                                AutoProcessHelper aph = new AutoProcessHelper();

                                var discRate = aph.DiscRateCalculation(rowdata.GetDecimalTValue(FCols.PDAmount.ToString()), rowdata.GetDecimalTValue(FCols.Gross.ToString()));

                                rowdata.AssignKeyValue(FCols.PDiscRate.ToString(), discRate);
                            }
                        }

                        // A zero additional rate in the entry leaves the row's existing value.
                        if (schemesList[0].AddlDiscRate > 0)
                        {
                            rowdata.AssignKeyValue(AutoTransCols.AddlDiscRate.ToString(), schemesList[0].AddlDiscRate);
                        }
                    }
                    else
                    {
                        rowdata.AssignKeyValue(FCols.PDiscRate.ToString(), 0m);

                        rowdata.AssignKeyValue(FCols.PDAmount.ToString(), 0m);

                        rowdata.AssignKeyValue(AutoTransCols.AddlDiscRate.ToString(), 0m);
                    }
                }
            }
        }

        /// <summary>
        /// Picks the entry with the latest effective date on or before the transaction date, for
        /// the product or its parent, with no qty slab test. Only the rates are set. PDAmount is
        /// worked out afterwards by GetDiscValue. Zero rates in the entry leave the row's values,
        /// and no matching entry clears all three columns.
        /// </summary>
        private void CalucateDiscStructure(FTransDynamicData rowdata, List<DiscStructureMstData> filterList, FTransDynamicData headerData)
        {
            var productId = rowdata.GetCMDTValue(FCols.ProductId.ToString());

            var qty = rowdata.GetDecimalTValue(FCols.Qty.ToString());

            if (productId.Id > 0 && qty > 0)
            {
                var schemeData = filterList.OrderByDescending(rd => rd.EffectiveFrom).Where(rd => rd.EffectiveFrom.Date <= headerData.GetDateTimeTValue(FCols.Date.ToString())).Where(rd => rd.ItemId.Equals(productId.Id) || rd.ItemId.Equals(productId.ParentId));

                if (schemeData != null)
                {
                    var schemesList = schemeData.ToList();

                    if (schemesList != null && schemesList.Count > 0)
                    {
                        if (schemesList[0].DiscRate > 0)
                        {
                            rowdata.AssignKeyValue(FCols.PDiscRate.ToString(), schemesList[0].DiscRate);
                        }

                        if (schemesList[0].AddlDiscRate > 0)
                        {
                            rowdata.AssignKeyValue(AutoTransCols.AddlDiscRate.ToString(), schemesList[0].AddlDiscRate);
                        }
                    }
                    else
                    {
                        rowdata.AssignKeyValue(FCols.PDiscRate.ToString(), 0m);

                        rowdata.AssignKeyValue(FCols.PDAmount.ToString(), 0m);

                        rowdata.AssignKeyValue(AutoTransCols.AddlDiscRate.ToString(), 0m);
                    }
                }
            }
        }

        /// <summary>
        /// In edit mode, the total for the grid just edited is refreshed: product net for Body, labour
        /// charges for Body2. The bill value is then rebuilt from the stored pre-round-off value
        /// plus Roundoff, and the balance is the bill value less the tender. Advance is always part
        /// of the tendered total here.
        /// </summary>
        public void BillValueAndBalanceCalculationInEditMode(BFD bfd, FTransFeaturesData configData)
        {
            // Without a grid address, nothing is recomputed, including the bill value and the
            // balance.
            if (bfd.address != null)
            {
                if (bfd.address.Equals(FTabs.Body.ToString()))
                {
                    var bodyList = _dexph.GetBodyDataSource(bfd).ToList();

                    // The row nets must already be current; this only sums them.
                    var net = bodyList.Sum(x => x.GetDecimalTValue(FCols.Net.ToString()));

                    configData._headerData.AssignKeyValue(AutoTransCols.ProductNet.ToString(), net);
                }
                else if (bfd.address.Equals(FTabs.Body2.ToString()))
                {
                    var labourDataTable = _dexph.GetBodyDataSource(bfd).ToList();

                    // LNet values are summed into LabourCharges. The refreshed totals here do not
                    // change BvBfrRoundoff, which is used as stored in the next steps.
                    var labourCharges = (labourDataTable).Sum(x => x.GetDecimalTValue(AutoTransCols.LNet.ToString()));

                    var labourTotal = (labourDataTable).Sum(x => x.GetDecimalTValue(AutoTransCols.LAmount.ToString()));

                    configData._headerData.AssignKeyValue(AutoTransCols.LabourCharges.ToString(), labourCharges);
                }

                var total = 0m;

                var cash = configData._headerData.GetDecimalTValue(FCols.Cash.ToString());

                var card = configData._headerData.GetDecimalTValue(FCols.CARDAmt.ToString());

                var adv = configData._headerData.GetDecimalTValue(AutoTransCols.Advance.ToString());

                // Same rebuild as CalculateBV but without calling SetRounoff, so the stored
                // Roundoff is reused.
                if (configData._headerData.GetDecimalTValue(FCols.Roundoff.ToString()) < 0)
                {
                    configData._headerData.AssignKeyValue(FCols.BillValue.ToString(), configData._headerData.GetDecimalTValue(FCols.BvBfrRoundoff.ToString()) - Math.Abs(configData._headerData.GetDecimalTValue(FCols.Roundoff.ToString())));
                }
                else
                {
                    configData._headerData.AssignKeyValue(FCols.BillValue.ToString(), configData._headerData.GetDecimalTValue(FCols.BvBfrRoundoff.ToString()) + configData._headerData.GetDecimalTValue(FCols.Roundoff.ToString()));
                }
                if (LoginUserOptions.EnableLoyalityPoints)
                {
                    if (configData._headerData._MyDict.ContainsKey(FCols.LPAmt.ToString()))
                    {
                        var lp = configData._headerData.GetDecimalTValue(FCols.LPAmt.ToString());

                        total = cash + card + lp + adv;
                    }
                    else
                    {
                        total = cash + card + adv;
                    }
                }
                else
                {
                    total = cash + card + adv;
                }

                configData._headerData.AssignKeyValue(AutoTransCols.Balance.ToString(), configData._headerData.GetDecimalTValue(FCols.BillValue.ToString()) - total);
            }
        }

        /// <summary>
        /// Rebuilds the bill value from the pre-round-off value plus Roundoff, without round-off.
        /// Refund is set to bill value less tender only when IsRefund is set. Otherwise it is zero.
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


            // The tender here leaves out Advance, unlike the edit-mode balance above.
            var bv = configData._headerData.GetDecimalTValue(FCols.BillValue.ToString());

            var cash = configData._headerData.GetDecimalTValue(FCols.Cash.ToString());

            var card = configData._headerData.GetDecimalTValue(FCols.CARDAmt.ToString());

            decimal total = 0;

            if (LoginUserOptions.EnableLoyalityPoints)
            {
                var lp = configData._headerData.GetDecimalTValue(FCols.LPAmt.ToString());

                total = cash + card + lp;
            }
            else
            {
                total = cash + card;
            }

            // Refund is bill less tender, so it is negative when the tender is more than the bill.
            // For example, bill 1000 with cash 1200 gives −200.
            if (configData._headerData.GetBooleanTValue(FCols.IsRefund.ToString()))
            {
                configData._headerData.AssignKeyValue(FCols.Refund.ToString(), bv - total);
            }
            else
            {
                configData._headerData.AssignKeyValue(FCols.Refund.ToString(), 0m);
            }
        }
        #endregion
    }
}
