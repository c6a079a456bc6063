/*
 * Computes the money values of a transaction held as FTransDynamicData rows and a header: per-row
 * gross, discount, additional discount, GMD, GST, assessable value and Net, then bill discount,
 * round-off, bill value, balance, tender split, refund and loyalty points. Body rows go through
 * CalculateBodyValues and the product strip through AccERPHearValuesCalculations. Both first load
 * product data, rates and a tax rate id in one SQL batch from SetAllProductProperties, then run a
 * fixed chain in which each step reads the keys the previous one wrote. Bill totals are then built
 * from the rows' Net by CalculateBVBfrRoundoff and CalculateBillValueAndBalance, and
 * AssignCashCardValues and CalculateRefund work on the resulting BillValue. All results live in
 * the row and header dictionaries and depend on session options such as LoginUserOptions, so call
 * order is what carries values between methods.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;
using BelveLin.Helpers;
using CalroVio.Enums;
using SyvoDex.Reports;
using TellaDex.Helpers;
using FI_MessageLib.Default;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Loyalti;
using FI_TransDesigner.TransData;

namespace SyvoDex.Transactions
{
    /// <summary>
    /// A value type holding two helper references. Its methods keep no results of their own and
    /// write everything into the row or header objects they are given, so any copy of the struct
    /// acts on the same data.
    /// </summary>
    public struct AccERPCalculationHelper
    {
        /// <summary>
        /// Supplies round-off (SetRounoff), product rates and product tax rates. CalculateBV relies
        /// on SetRounoff writing Roundoff into the header it is passed.
        /// </summary>
        readonly LandevelTransHelper _fth;
        /// <summary>
        /// Gives the body grid rows through GetBodyDataSource, which every whole-bill calculation
        /// here iterates.
        /// </summary>
        FIDevExpHelper _dexph;

        #region Gross Value

        /// <summary>
        /// Gross = quantity × rate under the caller's column names, so 4 × 25.50 gives 102. Body
        /// rows pass MainUnitQty, RATE and BatAmt, and the strip passes HQty, its rate name and G.
        /// </summary>
        public void GetGrossValue(FTransDynamicData rowData, string qtyName, string rateName, string grossName)
        {
            decimal _gValue = rowData.GetDecimalTValue(qtyName) * rowData.GetDecimalTValue(rateName);
            rowData.AssignKeyValue(grossName, _gValue);
        }

        #endregion

        #region Discount Percentage and CalculatiOn Of Discount Based On Percentage

        /// <summary>
        /// Turns a discount rate into an amount on gross, or rebuilds the rate when only an amount
        /// was entered. With discount structures off, every row that has the rate column is
        /// computed. With them on, CheckIsSchemeRelatedRow first zeroes and skips scheme child
        /// rows.
        /// </summary>
        public void GetDiscValue(FTransDynamicData rowData, FTransDynamicData headerData, string discRateName, string discName, string grossName)
        {
            if (!LoginUserOptions.EnableDiscStructures)
            {
                // A row without the rate column is left untouched, including its discount amount.
                if (rowData._MyDict.ContainsKey(discRateName))
                {
                    decimal _disc = rowData.GetDecimalTValue(discRateName);
                    // A rate of 0 with a positive amount means the amount was typed. The rate is
                    // rebuilt from amount and gross through DiscRateCalculation and read back, and
                    // the amount is then recomputed from that rate below.
                    if (_disc == 0 && rowData.GetDecimalTValue(discName) > 0)
                    {
                        decimal _rate = new AccERPTransHelper().DiscRateCalculation(rowData.GetDecimalTValue(discName), rowData.GetDecimalTValue(grossName));
                        rowData.AssignKeyValue(discRateName, _rate);
                        _disc = rowData.GetDecimalTValue(discRateName);
                    }
                    // Amount = gross × rate / 100, so gross 200 at 10 gives 20. A rate that is
                    // still 0 after the rebuild clears the amount.
                    if (_disc != 0)
                    {
                        rowData.AssignKeyValue(discName, (rowData.GetDecimalTValue(grossName) * _disc) / 100);
                    }
                    else
                    {
                        rowData.AssignKeyValue(discName, 0m);
                    }
                }
            }
            else
            {
                // Same calculation as the branch above, reached only when the row is not a scheme
                // child. A scheme child has already had both of its columns set to 0 by the check.
                if (CheckIsSchemeRelatedRow(rowData, discRateName, discName))
                {
                    if (rowData._MyDict.ContainsKey(discRateName))
                    {
                        decimal _disc = rowData.GetDecimalTValue(discRateName);
                        if (_disc == 0 && rowData.GetDecimalTValue(discName) > 0)
                        {
                            decimal _rate = new AccERPTransHelper().DiscRateCalculation(rowData.GetDecimalTValue(discName), rowData.GetDecimalTValue(grossName));
                            rowData.AssignKeyValue(discRateName, _rate);
                            _disc = rowData.GetDecimalTValue(discRateName);
                        }
                        if (_disc != 0)
                        {
                            rowData.AssignKeyValue(discName, (rowData.GetDecimalTValue(grossName) * _disc) / 100);
                        }
                        else
                        {
                            rowData.AssignKeyValue(discName, 0m);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A rate above the user's cap is cleared, not clamped. User id 1 may go up to 100 and
        /// every other user up to LoginUserSession._userMaxDiscRate. A rate equal to the cap is
        /// kept, while 12 against a cap of 10 becomes 0.
        /// </summary>
        public void CheckDiscRate(FTransDynamicData rowData, string discRateName)
        {
            decimal _discPC = rowData.GetDecimalTValue(discRateName);
            if (LoginUserSessionForDataLib._userId == 1)
            {
                if (!(_discPC <= 100))
                {
                    rowData.AssignKeyValue(discRateName, 0m);
                }
            }
            else
            {
                if (!(_discPC <= LoginUserSession._userMaxDiscRate))
                {
                    rowData.AssignKeyValue(discRateName, 0m);
                }
            }
        }

        /// <summary>
        /// Returns the result of CheckIsSchemeMainRow unchanged, including its side effect of
        /// zeroing the discount columns of scheme child rows.
        /// </summary>
        private bool CheckIsSchemeRelatedRow(FTransDynamicData rowData, string discRateName, string discName)
        {
            if (!CheckIsSchemeMainRow(rowData, discRateName, discName))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// A row whose SchemeRowData holds an FTransDynamicData counts as a scheme child: both
        /// discount columns are set to 0 and false comes back. Every other case returns true,
        /// whatever IsScheme holds.
        /// </summary>
        private bool CheckIsSchemeMainRow(FTransDynamicData rowData, string discRateName, string discName)
        {
            if (rowData._MyDict.ContainsKey(AccERPColNames.SchemeRowData.ToString()))
            {
                object _rowData = rowData.GetTValue(AccERPColNames.SchemeRowData.ToString());
                if (_rowData != null && _rowData is FTransDynamicData)
                {
                    rowData.AssignKeyValue(discRateName, 0m);
                    rowData.AssignKeyValue(discName, 0m);
                    return false;
                }
            }
            else if (rowData._MyDict.ContainsKey(AccERPColNames.IsScheme.ToString()))
            {
                bool _rowData = rowData.GetBooleanTValue(AccERPColNames.IsScheme.ToString());
                return true;
            }
            return true;
        }

        /// <summary>
        /// Variant used before a discount structure is applied. Scheme child rows are zeroed and
        /// rejected as in CheckIsSchemeMainRow. Rows flagged IsScheme true are also rejected, but
        /// without zeroing, so their existing discounts stay.
        /// </summary>
        private bool CheckIsSchemeMainRowForDiscStructure(FTransDynamicData rowData, string discRateName, string discName)
        {
            if (rowData._MyDict.ContainsKey(AccERPColNames.SchemeRowData.ToString()))
            {
                object _rowData = rowData.GetTValue(AccERPColNames.SchemeRowData.ToString());
                if (_rowData != null && _rowData is FTransDynamicData)
                {
                    rowData.AssignKeyValue(discRateName, 0m);
                    rowData.AssignKeyValue(discName, 0m);
                    return false;
                }
            }
            else if (rowData._MyDict.ContainsKey(AccERPColNames.IsScheme.ToString()))
            {
                bool _rowData = rowData.GetBooleanTValue(AccERPColNames.IsScheme.ToString());
                if (_rowData == true)
                {
                    return false;
                }
            }
            return true;
        }

        #endregion

        #region Addl Discount Percentage and CalculatiOn Of Discount Based On Percentage

        /// <summary>
        /// The additional discount works on gross less the first discount, so the two compound:
        /// gross 200, discount 20 and 10% additional give 18. It enforces the same per-user cap as
        /// CheckDiscRate, clearing both rate and amount when the rate is over it.
        /// </summary>
        public void GetAddlDiscValue(FTransDynamicData rowData, string addlDiscRateName, string addlDiscName, string grossName, string discName)
        {
            if (rowData._MyDict.ContainsKey(addlDiscRateName))
            {
                decimal _aDisc = rowData.GetDecimalTValue(addlDiscRateName);
                // Rate rebuild as in GetDiscValue, but on the base of gross minus discount, so an
                // amount of 18 on that 180 base yields 10.
                if (_aDisc == 0 && rowData.GetDecimalTValue(addlDiscName) > 0)
                {
                    decimal _amt = rowData.GetDecimalTValue(grossName) - rowData.GetDecimalTValue(discName);
                    decimal _rate = new AccERPTransHelper().DiscRateCalculation(rowData.GetDecimalTValue(addlDiscName),
                        _amt);
                    rowData.AssignKeyValue(addlDiscRateName, _rate);
                    _aDisc = rowData.GetDecimalTValue(addlDiscRateName);
                }
                if (_aDisc != 0)
                {
                    // User id 1 is capped at 100 and everyone else at _userMaxDiscRate. Going over
                    // the cap zeroes the rate and the amount together.
                    if (LoginUserSessionForDataLib._userId == 1)
                    {
                        if (_aDisc <= 100)
                        {
                            rowData.AssignKeyValue(addlDiscName,
                            ((rowData.GetDecimalTValue(grossName) - rowData.GetDecimalTValue(discName)) * _aDisc) / 100);
                        }
                        else
                        {
                            rowData.AssignKeyValue(addlDiscRateName, 0m);
                            rowData.AssignKeyValue(addlDiscName, 0m);
                        }
                    }
                    else
                    {
                        if (_aDisc <= LoginUserSession._userMaxDiscRate)
                        {
                            rowData.AssignKeyValue(addlDiscName,
                            ((rowData.GetDecimalTValue(grossName) - rowData.GetDecimalTValue(discName)) * _aDisc) / 100);
                        }
                        else
                        {
                            rowData.AssignKeyValue(addlDiscRateName, 0m);
                            rowData.AssignKeyValue(addlDiscName, 0m);
                        }
                    }
                }
                else
                {
                    rowData.AssignKeyValue(addlDiscName, 0m);
                }

            }
        }

        #endregion

        #region Addl Discount Percentage and CalculatiOn Of Discount Based On Percentage

        /// <summary>
        /// Needs every row's Net to be current and the header's CDAmt, OtherRelieving and
        /// BillDiscRate to be set. schdata holds slab elements with FromValue, ToValue and
        /// DiscPercentage attributes, which CalculateBillDisc uses.
        /// </summary>
        public void CalculateBVBfrRoundoff(BFD bfd, FTransFeaturesData configData, List<XElement> schdata = null)
        {
            List<FTransDynamicData> _rowDatas = _dexph.GetBodyDataSource(bfd).ToList();
            if (_rowDatas != null)
            {
                // The bill total is built from the rows' Net, so every row must have gone through
                // GetAssasbleValue first. Otherwise the sum uses stale or zero values.
                decimal _netData = _rowDatas.Sum(x => x.GetDecimalTValue(FCols.Net.ToString()));
                // Net 1000 with CDAmt 50 and OtherRelieving 20 gives 1030. The bill discount is
                // taken on this figure, not on the raw row sum.
                decimal _netnCD = CalculateNetWithCD(_netData, configData);
                CalculateBillDisc(configData, _netnCD, schdata);
                // BvBfrRoundoff is stored before round-off. CalculateBV later reads it as the
                // value to round.
                decimal bv = _netnCD - configData._headerData.GetDecimalTValue(AccERPColNames.BillDisc.ToString());
                configData._headerData.AssignKeyValue(FCols.BvBfrRoundoff.ToString(), bv);
            }
        }

        /// <summary>
        /// Round-off and bill value come first because the balance is computed from the new
        /// BillValue. Passing loyalty definitions also recomputes RefundPoints inside
        /// CalculateBalance.
        /// </summary>
        public void CalculateBillValueAndBalance(FTransFeaturesData configData, ObservableCollection<LoyalityCardsDefinationData> loyaltiCardsDefination = null)
        {
            CalculateBV(configData);
            CalculateBalance(configData, loyaltiCardsDefination);
        }

        /// <summary>
        /// <para> BillValue => BvBfrRoundoff + Roundoff</para>
        /// </summary>
        public void CalculateBV(FTransFeaturesData configData)
        {
            // Reads the pre-round-off value stored by CalculateBVBfrRoundoff. Calling this before
            // that method works on whatever value the header held earlier.
            decimal holdBV = configData._headerData.GetDecimalTValue(FCols.BvBfrRoundoff.ToString());
            decimal _roundOff = 0;

            // SetRounoff writes Roundoff into the header, and the next line reads it back. The
            // call must come first.
            _fth.SetRounoff(FCols.BillValue.ToString(), holdBV, configData._headerData);
            _roundOff = configData._headerData.GetDecimalTValue(FCols.Roundoff.ToString());

            // Both branches come to holdBV + _roundOff. BvBfrRoundoff 100.40 with round-off -0.40
            // gives BillValue 100, and BvBfrRoundoff 99.60 with +0.40 gives BillValue 100.
            if (_roundOff < 0)
            {
                configData._headerData.AssignKeyValue(FCols.BillValue.ToString(), holdBV - Math.Abs(_roundOff));
            }
            else
            {
                configData._headerData.AssignKeyValue(FCols.BillValue.ToString(), holdBV + _roundOff);
            }
            // Writes HBalance as BillValue less card values before CalculateBalance runs, whatever
            // IsChkPayment holds.
            CalculateTotalValue(configData);
        }

        /// <summary>
        /// BillValue 1000 with CardValue 200, RCAmt 50 and, with loyalty on, CCValue 30 leaves
        /// HBalance 720.
        /// </summary>
        private void CalculateTotalValue(FTransFeaturesData configData)
        {
            decimal _bv = configData._headerData.GetDecimalTValue(FCols.BillValue.ToString());
            decimal _cardValue = configData._headerData.GetDecimalTValue(FCols.CardValue.ToString());
            decimal _rcAmt = configData._headerData.GetDecimalTValue(FCols.RCAmt.ToString());
            decimal _totalCardValue;
            if (LoginUserOptions.EnableLoyalityPoints)
            {
                decimal _ccValue = configData._headerData.GetDecimalTValue(FCols.CCValue.ToString());
                _totalCardValue = _cardValue + _rcAmt + _ccValue;
            }
            else
            {
                _totalCardValue = _cardValue + _rcAmt;
            }

            // The balance (HBalance) is BillValue less card, RC and (with loyalty on) CC values. It
            // can go negative when those exceed BillValue.
            configData._headerData.AssignKeyValue(FCols.HBalance.ToString(), _bv - _totalCardValue);
        }

        /// <summary>
        /// Runs after CalculateBV. When loyalty definitions are given, they set RefundPoints from
        /// the new BillValue before the card total is built.
        /// </summary>
        private void CalculateBalance(FTransFeaturesData configData, ObservableCollection<LoyalityCardsDefinationData> loyaltiCardsDefination)
        {
            if (loyaltiCardsDefination != null)
            {
                CalculateLoyalityPointsForReturn(configData, loyaltiCardsDefination);
            }
            decimal _cardValue = configData._headerData.GetDecimalTValue(FCols.CardValue.ToString());
            decimal _rcAmt = configData._headerData.GetDecimalTValue(FCols.RCAmt.ToString());
            decimal _totalCardValue;
            if (LoginUserOptions.EnableLoyalityPoints)
            {
                // CCValue joins the card total only when loyalty is on and the header actually has
                // that key.
                if (configData._headerData._MyDict.ContainsKey(FCols.CCValue.ToString()))
                {
                    decimal _ccValue = configData._headerData.GetDecimalTValue(FCols.CCValue.ToString());
                    _totalCardValue = _cardValue + _rcAmt + _ccValue;
                }
                else
                {
                    _totalCardValue = _cardValue + _rcAmt;
                }
            }
            else
            {
                _totalCardValue = _cardValue + _rcAmt;
            }

            // A user-entered payment split (IsChkPayment true) keeps its HBalance. Only an
            // unchecked header gets the full balance.
            if (!configData._headerData.GetBooleanTValue(FCols.IsChkPayment.ToString()))
            {
                configData._headerData.AssignKeyValue(FCols.HBalance.ToString(), configData._headerData.GetDecimalTValue(FCols.BillValue.ToString()) - _totalCardValue);
            }
        }

        /// <summary>
        /// BillDisc = netBV × BillDiscRate / 100. With schemes on and slabs given, the rate comes
        /// from the first slab whose FromValue..ToValue range, both ends inclusive, contains netBV:
        /// net 5000 in a 1000–9999 slab at 5 gives 250. Otherwise the header's existing
        /// BillDiscRate is used as it stands.
        /// </summary>
        public void CalculateBillDisc(FTransFeaturesData configData, decimal netBV, List<XElement> schdata)
        {
            if (LoginUserOptions.EnableSchemes && schdata != null && schdata.Count > 0)
            {
                // Elements missing either bound are ignored. Bounds are parsed with
                // Convert.ToDecimal, so non-numeric text throws a FormatException.
                List<XElement> filData = schdata.Where(x => x.Attribute("FromValue") != null && x.Attribute("ToValue") != null && Convert.ToDecimal(x.Attribute("FromValue").Value) <= netBV && Convert.ToDecimal(x.Attribute("ToValue").Value) >= netBV).ToList();
                if (filData != null && filData.Count > 0)
                {
                    // A matching slab without DiscPercentage leaves the previous BillDiscRate in
                    // place.
                    if (filData[0].Attribute("DiscPercentage") != null)
                    {
                        configData._headerData.AssignKeyValue(AccERPColNames.BillDiscRate.ToString(), Convert.ToDecimal(filData[0].Attribute("DiscPercentage").Value));
                    }
                }
                else
                {
                    // No slab covers the net, so the bill rate drops to 0 rather than keeping an
                    // earlier slab's rate.
                    configData._headerData.AssignKeyValue(AccERPColNames.BillDiscRate.ToString(), 0m);
                }
            }
            configData._headerData.AssignKeyValue(AccERPColNames.BillDisc.ToString(), (netBV * configData._headerData.GetDecimalTValue(AccERPColNames.BillDiscRate.ToString()) / 100));
        }

        #endregion

        #region Taxes Calculations

        /// <summary>
        /// Each GST amount is LocalAV × its rate / 100, rounded to 6 places, so LocalAV 100 at 9, 9
        /// and 0 gives SGST 9, CGST 9 and IGST 0. LocalAV must already match the current GMD.
        /// </summary>
        private void CalculateTaxes(FTransDynamicData rowData)
        {
            decimal _localAV = rowData.GetDecimalTValue(FCols.LocalAV.ToString());
            rowData.AssignKeyValue(FCols.SGST.ToString(), Math.Round(_localAV * rowData.GetDecimalTValue(FCols.SGSTRATE.ToString()) / 100, 6));
            rowData.AssignKeyValue(FCols.CGST.ToString(), Math.Round(_localAV * rowData.GetDecimalTValue(FCols.CGSTRATE.ToString()) / 100, 6));
            rowData.AssignKeyValue(FCols.IGST.ToString(), Math.Round(_localAV * rowData.GetDecimalTValue(FCols.IGSTRATE.ToString()) / 100, 6));
        }
        /// <summary>
        /// Strip counterpart of CalculateTaxes. It reads HLocalAV and the WOP rate columns and
        /// writes HWOPSGST, HWOPCGST and HWOPIGST.
        /// </summary>
        private void CalculateHTaxes(FTransDynamicData rowData)
        {
            decimal _localAV = rowData.GetDecimalTValue(FCols.HLocalAV.ToString());
            rowData.AssignKeyValue(FCols.HWOPSGST.ToString(), Math.Round(_localAV * rowData.GetDecimalTValue(FCols.WOPSGSTRate.ToString()) / 100, 6));
            rowData.AssignKeyValue(FCols.HWOPCGST.ToString(), Math.Round(_localAV * rowData.GetDecimalTValue(FCols.WOPCGSTRate.ToString()) / 100, 6));
            rowData.AssignKeyValue(FCols.HWOPIGST.ToString(), Math.Round(_localAV * rowData.GetDecimalTValue(FCols.WOPIGSTRate.ToString()) / 100, 6));
        }

        /// <summary>
        /// Finds the taxable base of a row. Inclusive prices take the combined GST rate out of the
        /// GMD, while exclusive prices use the GMD as it is.
        /// </summary>
        internal void CalculateLocalAV(FTransDynamicData rowData, bool inclusive, string gmdName, string sgstRateName, string cgstRateName, string igstRateName, string localAVName)
        {
            // These three counters are fixed at 0, so the inclusive divisor reduces to 100 plus
            // the CGST, SGST and IGST rates.
            decimal _scount = 0;
            decimal _ccount = 0;
            decimal _icount = 0;

            decimal _gmd = rowData.GetDecimalTValue(gmdName);

            decimal _cgstrate = rowData.GetDecimalTValue(cgstRateName);
            decimal _sgstrate = rowData.GetDecimalTValue(sgstRateName);
            decimal _igstrate = rowData.GetDecimalTValue(igstRateName);

            decimal _localAV;
            if (inclusive)
            {
                // GMD 118 with CGST 9 and SGST 9 gives 118 × 100 / 118 = 100.
                _localAV = (_gmd * 100) / (100 + _cgstrate + ((_cgstrate * (_scount + _ccount)) / 100) + _sgstrate + _igstrate + _icount);
            }
            else
            {
                _localAV = _gmd;
            }

            // Callers pass FCols.LocalAV for body rows and the literal "HLocalAV" for the strip.
            // CalculateTaxes and CalculateHTaxes read those names back.
            rowData.AddMemberToDict(localAVName, FDataTypes.DecimalType.ToString(), _localAV);
        }

        /// <summary>
        /// Needs LocalAV and the three GST amounts from CalculateLocalAV and CalculateTaxes for the
        /// current GMD. The Net it writes is what bill totals and line-wise costs sum.
        /// </summary>
        public void GetAssasbleValue(FTransDynamicData rowData, bool inclusive)
        {
            decimal _gmd = rowData.GetDecimalTValue(FCols.GMD.ToString());
            decimal _cGSTAmt = rowData.GetDecimalTValue(FCols.CGST.ToString());
            decimal _sGSTAmt = rowData.GetDecimalTValue(FCols.SGST.ToString());
            decimal _iGSTAmt = rowData.GetDecimalTValue(FCols.IGST.ToString());
            decimal _localAV = rowData.GetDecimalTValue(FCols.LocalAV.ToString());

            if (inclusive)
            {
                // _gmdVal is whatever remains of GMD after LocalAV and the three taxes, so
                // AV becomes GMD minus taxes. With GMD 118, LocalAV 100 and 9 + 9 tax,
                // _gmdVal is 0, AV is 100 and Net is 118.
                decimal _gmdVal = _gmd - (_localAV + _cGSTAmt + _sGSTAmt + _iGSTAmt);
                // Rounding each tax to 6 places can leave a tiny _gmdVal. Folding it into AV keeps
                // AV plus taxes equal to GMD, so an inclusive Net always equals GMD.
                rowData.AssignKeyValue(FCols.AV.ToString(), Math.Round(_localAV + _gmdVal, 6));
                rowData.AssignKeyValue(FCols.Net.ToString(), Math.Round(rowData.GetDecimalTValue(FCols.AV.ToString()) + _cGSTAmt + _sGSTAmt + _iGSTAmt, 6));
            }
            else
            {
                // In exclusive mode LocalAV equals GMD, so the taxes are added on top. GMD 100
                // with 9 + 9 gives Net 118.
                rowData.AssignKeyValue(FCols.AV.ToString(), Math.Round(_localAV, 6));
                rowData.AssignKeyValue(FCols.Net.ToString(), Math.Round(_localAV + _cGSTAmt + _sGSTAmt + _iGSTAmt, 6));


            }
        }

        /// <summary>
        /// Strip version of GetAssasbleValue, producing WOPAV and HNet from HGMD, HLocalAV and the
        /// HWOP tax amounts.
        /// </summary>
        public void GetHAssasbleValue(FTransDynamicData rowData, bool inclusive)
        {
            decimal _gmd = rowData.GetDecimalTValue(FCols.HGMD.ToString());
            decimal _cGSTAmt = rowData.GetDecimalTValue(FCols.HWOPCGST.ToString());
            decimal _sGSTAmt = rowData.GetDecimalTValue(FCols.HWOPSGST.ToString());
            decimal _iGSTAmt = rowData.GetDecimalTValue(FCols.HWOPIGST.ToString());
            decimal _localAV = rowData.GetDecimalTValue(FCols.HLocalAV.ToString());

            if (inclusive)
            {
                // Same inclusive split as the body row, applied to the strip's columns, with HGMD as
                // the starting amount.
                decimal _gmdVal = _gmd - (_localAV + _cGSTAmt + _sGSTAmt + _iGSTAmt);
                rowData.AssignKeyValue(FCols.WOPAV.ToString(), Math.Round(_localAV + _gmdVal, 6));
                rowData.AssignKeyValue(FCols.HNet.ToString(), Math.Round(rowData.GetDecimalTValue(FCols.WOPAV.ToString()) + _cGSTAmt + _sGSTAmt + _iGSTAmt, 6));
            }
            else
            {
                rowData.AssignKeyValue(FCols.WOPAV.ToString(), Math.Round(_localAV, 6));
                rowData.AssignKeyValue(FCols.HNet.ToString(), Math.Round(_localAV + _cGSTAmt + _sGSTAmt + _iGSTAmt, 6));


            }
        }

        #endregion

        #region  Gross Margin Value Calculation

        /// <summary>
        /// GMD = gross − discount, ignoring any additional discount, so gross 200 and discount 20
        /// give 180.
        /// </summary>
        public void GetGMDValue(FTransDynamicData rowData, string grossName, string discName, string gmdName)
        {
            decimal _gross = rowData.GetDecimalTValue(grossName);
            decimal _discVal = rowData.GetDecimalTValue(discName);
            decimal _gmdVal = _gross - _discVal;
            rowData.AssignKeyValue(gmdName, _gmdVal);
        }

        #endregion

        #region  Gross Margin Value Calculation

        /// <summary>
        /// GMD = gross - discount - additional discount. Gross 200, discount 20 and additional 18
        /// give 162.
        /// </summary>
        public void GetGMDLessAddlDiscValue(FTransDynamicData rowData, string gmdName, string addldiscName, string grossName, string discName)
        {
            decimal _gross = rowData.GetDecimalTValue(grossName);
            decimal _discVal = rowData.GetDecimalTValue(discName);
            decimal _gmdVal = _gross - _discVal;
            decimal _addlDiscVal = rowData.GetDecimalTValue(addldiscName);
            decimal _gmdLessAddlDisc = _gmdVal - _addlDiscVal;
            rowData.AssignKeyValue(gmdName, _gmdLessAddlDisc);
        }

        #endregion

        #region Body Product Values Assigning Based On ProductRates

        /// <summary>
        /// Copies price-list values for the row's product into the given columns through
        /// _fth.GetProductRates. Nothing happens unless both the product id and the price list id
        /// are positive. An empty result zeroes NLC, rate, MRP and discount rate.
        /// </summary>
        private void AssignProductRates(FTransDynamicData rowData, FTransDynamicData headerData, string productName, string nlcName, string rateName, string mrpName, string discRateName)
        {
            long _productId = rowData.GetCMDTValue(productName).Id;
            long _pricelistId = headerData.GetCMDTValue(AccERPColNames.PriceListId.ToString()).Id;

            if (_productId > 0 && _pricelistId > 0)
            {
                Dictionary<string, object> _rates = _fth.GetProductRates(rowData, headerData, _productId, _pricelistId);
                if (_rates.Count > 0)
                {
                    string _nlcval = _rates.ContainsKey(FCols.NLC.ToString()) ? _rates[FCols.NLC.ToString()].ToString() : string.Empty;
                    string _rateval = _rates.ContainsKey(FCols.Rate.ToString()) ? _rates[FCols.Rate.ToString()].ToString() : string.Empty;
                    string _mrpval = _rates.ContainsKey(FCols.MRP.ToString()) ? _rates[FCols.MRP.ToString()].ToString() : string.Empty;
                    string _discPCval = _rates.ContainsKey(FCols.DiscRate.ToString()) ? _rates[FCols.DiscRate.ToString()].ToString() : string.Empty;
                    // Values are assigned as strings and only when the lookup supplied them, so a
                    // missing key keeps the row's current value.
                    if (!string.IsNullOrEmpty(_nlcval))
                    {
                        rowData.AssignKeyValue(nlcName, _nlcval);
                    }
                    if (!string.IsNullOrEmpty(_rateval))
                    {
                        rowData.AssignKeyValue(rateName, _rateval);
                    }
                    if (!string.IsNullOrEmpty(_mrpval))
                    {
                        rowData.AssignKeyValue(mrpName, _mrpval);
                    }
                    if (!string.IsNullOrEmpty(_discPCval))
                    {
                        // Scheme rows keep their own discount rate, and the price list's rate is
                        // not applied to them.
                        if (!rowData.GetBooleanTValue(AccERPColNames.IsScheme.ToString()))
                        {
                            rowData.AssignKeyValue(discRateName, _discPCval);
                        }
                    }
                }
                else
                {
                    rowData.AssignKeyValue(nlcName, 0m);
                    rowData.AssignKeyValue(rateName, 0m);
                    rowData.AssignKeyValue(mrpName, 0m);
                    rowData.AssignKeyValue(discRateName, 0m);
                }
            }
        }

        #endregion

        #region Body Product TAXES Values Assigning Based On TaxRates

        /// <summary>
        /// Loads SGST, CGST and IGST rates for the row's product under the header's tax class and
        /// date through _fth.GetProductTaxRates. It also passes the tax rate id that
        /// SetAllProductProperties returned.
        /// </summary>
        private void AssignTaxes(FTransDynamicData rowData, FTransDynamicData headerData, string productName, string sgstRateName, string cgstRateName, string igstRateName, long taxrateId)
        {
            long _productId = rowData.GetLongTValue(productName);
            long _taxClassId = headerData.GetCMDTValue(FCols.TaxClass.ToString()).Id;
            string _dbformatdate = headerData.GetDateyyyyMMddTValue(FCols.Date.ToString());
            Dictionary<string, object> _rates = _fth.GetProductTaxRates(_taxClassId, _dbformatdate, _productId, rowData, taxrateId);
            if (_rates.Count > 0)
            {
                // Unlike product rates, a rate missing from the lookup is written as an empty
                // string rather than skipped.
                string _sgstrateVal = _rates.ContainsKey(FCols.SGSTRate.ToString()) ? _rates[FCols.SGSTRate.ToString()].ToString() : string.Empty;
                string _cgstrateVal = _rates.ContainsKey(FCols.CGSTRate.ToString()) ? _rates[FCols.CGSTRate.ToString()].ToString() : string.Empty;
                string _igstrateVal = _rates.ContainsKey(FCols.IGSTRate.ToString()) ? _rates[FCols.IGSTRate.ToString()].ToString() : string.Empty;
                rowData.AssignKeyValue(sgstRateName, _sgstrateVal);
                rowData.AssignKeyValue(cgstRateName, _cgstrateVal);
                rowData.AssignKeyValue(igstRateName, _igstrateVal);
            }
            else
            {
                rowData.AssignKeyValue(sgstRateName, 0m);
                rowData.AssignKeyValue(cgstRateName, 0m);
                rowData.AssignKeyValue(igstRateName, 0m);
                // With no rates found, the TaxRateCode set by AssignTaxRateCode is cleared as
                // well.
                rowData.AssignKeyValue(AccERPColNames.TaxRateCode.ToString(), string.Empty);
            }


        }

        #endregion


        /// <summary>
        /// The product strip's rate: R (AccERPWOPRate), or Rate (FHeaderRate) on the strips that
        /// have no R.
        /// </summary>
        internal static string StripRateName(FTransDynamicData stripData)
        {
            return stripData._MyDict.ContainsKey(FCols.R.ToString()) ? FCols.R.ToString() : FCols.Rate.ToString();
        }

        /// <summary>
        /// Public entry point for the product strip, which forwards its arguments unchanged to
        /// AccERPHearValuesCalculations.
        /// </summary>
        public void AccERPHeaderCalculations(FTransDynamicData rowData, FTransDynamicData headerData, bool productRates, bool taxRates, bool productProperties)
        {
            AccERPHearValuesCalculations(rowData, headerData, productRates, taxRates, productProperties);
        }

        /// <summary>
        /// Single-item (product strip) pipeline. Each step reads what the previous one wrote, so the
        /// order is properties, tax code, gross, discount, additional discount, HGMD, tax rates,
        /// local AV, taxes, and assessable value.
        /// </summary>
        private void AccERPHearValuesCalculations(FTransDynamicData rowData, FTransDynamicData headerData, bool productRates, bool taxRates, bool productProperties)
        {
            // The header's Inclusive flag decides both the LocalAV split and the AV/Net path later
            // in this chain.
            bool _isIntax = headerData.GetBooleanTValue(FCols.Inclusive.ToString());
            string _rateName = StripRateName(rowData);
            // Strip columns are HQty for quantity, M for MRP and WOPDiscRate for the discount
            // rate, with HCF, HQtyInBase and HUnitId for units. The returned tax rate id feeds
            // both the tax code and AssignTaxes.
            long taxratId = SetAllProductProperties(rowData, headerData, productRates, productProperties, FCols.ProductId.ToString(),
                FCols.NLC.ToString(), _rateName, FCols.M.ToString(), FCols.WOPDiscRate.ToString(), AccERPColNames.HCF.ToString(),
                FCols.HQty.ToString(), AccERPColNames.HQtyInBase.ToString(), AccERPColNames.HUnitId.ToString());

            AssignTaxRateCode(taxratId, rowData);
            GetGrossValue(rowData, FCols.HQty.ToString(), _rateName, FCols.G.ToString());
            GetDiscValue(rowData, headerData, FCols.WOPDiscRate.ToString(), FCols.HWOPDisc.ToString(), FCols.G.ToString());
            GetAddlDiscValue(rowData, FCols.WOPAddlDiscRate.ToString(), FCols.HWOPAddlDisc.ToString(),
                FCols.G.ToString(), FCols.HWOPDisc.ToString());
            GetGMDLessAddlDiscValue(rowData, FCols.HGMD.ToString(), FCols.HWOPAddlDisc.ToString(), FCols.G.ToString(), FCols.HWOPDisc.ToString());
            // Without taxRates the strip keeps whatever WOP tax rates it already holds, and the
            // taxes below are computed from them.
            if (taxRates)
                AssignTaxes(rowData, headerData, FCols.ProductId.ToString(), FCols.WOPSGSTRate.ToString(),
                    FCols.WOPCGSTRate.ToString(), FCols.WOPIGSTRate.ToString(), taxratId);
            // The literal "HLocalAV" must match FCols.HLocalAV, which CalculateHTaxes and
            // GetHAssasbleValue read back.
            CalculateLocalAV(rowData, _isIntax, FCols.HGMD.ToString(), FCols.WOPSGSTRate.ToString(),
                FCols.WOPCGSTRate.ToString(), FCols.WOPIGSTRate.ToString(), "HLocalAV");
            CalculateHTaxes(rowData);
            GetHAssasbleValue(rowData, _isIntax);
        }

        /// <summary>
        /// Looks up the conversion factor of unitId for productId in MstAlternativeUnits and writes
        /// it to CF. It falls back to 1 when either id is not positive or no factor is found. It
        /// then sets QtyInBase = CF × MainUnitQty, so CF 12 and quantity 3 give 36.
        /// </summary>
        private void CalculateBodyCFAndQtyInBase(long productId, long unitId, FTransDynamicData rowData)
        {
            if (productId > 0 && unitId > 0)
            {
                string _query = "select ConversionFactor as CF from dbo.MstAlternativeUnits where MstId = " + productId + " and AlternativeUnitId = " + unitId + "";
                string _dbCF = new GetDataBaseResultHelper().GetResultFromDB(_query);
                if (!string.IsNullOrEmpty(_dbCF))
                {
                    rowData.AssignKeyValue(AccERPColNames.CF.ToString(), _dbCF);
                }
                else
                {
                    rowData.AssignKeyValue(AccERPColNames.CF.ToString(), 1);
                }
            }
            else
            {
                rowData.AssignKeyValue(AccERPColNames.CF.ToString(), 1);
            }

            decimal cf = rowData.GetDecimalTValue(AccERPColNames.CF.ToString());
            decimal qty = rowData.GetDecimalTValue(FCols.MainUnitQty.ToString());
            rowData.AssignKeyValue(AccERPColNames.QtyInBase.ToString(), cf * qty);
        }

        /// <summary>
        /// Strip twin of CalculateBodyCFAndQtyInBase, which writes HCF and computes HQtyInBase from
        /// HQty.
        /// </summary>
        private void CalculateCFAndQtyInBase(long productId, long unitId, FTransDynamicData rowData)
        {
            if (productId > 0 && unitId > 0)
            {
                string _query = "select ConversionFactor as CF from dbo.MstAlternativeUnits where MstId = " + productId + " and AlternativeUnitId = " + unitId + "";
                string _dbCF = new GetDataBaseResultHelper().GetResultFromDB(_query);
                if (!string.IsNullOrEmpty(_dbCF))
                {
                    rowData.AssignKeyValue(AccERPColNames.HCF.ToString(), _dbCF);
                }
                else
                {
                    rowData.AssignKeyValue(AccERPColNames.HCF.ToString(), 1);
                }
            }
            else
            {
                rowData.AssignKeyValue(AccERPColNames.HCF.ToString(), 1);
            }

            decimal cf = rowData.GetDecimalTValue(AccERPColNames.HCF.ToString());
            decimal qty = rowData.GetDecimalTValue(FCols.HQty.ToString());
            rowData.AssignKeyValue(AccERPColNames.HQtyInBase.ToString(), cf * qty);
        }
        /// <summary>
        /// Recomputes every body row in grid order through AccERPCalculations. Each pass also
        /// reruns CalculateLineWiseCosts over the whole grid, so only the last pass sees every
        /// row's fresh Net.
        /// </summary>
        public void AccERPCalculationsForAllRows(BFD bfd, FTransDynamicData headerData, bool productRates, bool taxRates, bool productProperties = false, bool discStructure = false)
        {
            bool _isIntax = headerData.GetBooleanTValue(FCols.Inclusive.ToString());
            ObservableCollection<FTransDynamicData> _rowDatas = _dexph.GetBodyDataSource(bfd);
            for (int i = 0; i < _rowDatas.Count(); i++)
            {
                AccERPCalculations(bfd, _rowDatas[i], headerData, productRates, taxRates, productProperties, discStructure);
            }
        }
        /// <summary>
        /// Handles one row: the full body pipeline first, then the row's CC columns derived with
        /// the header ExchangeRate. Rate or value changes must go through here to keep both sets of
        /// columns in step.
        /// </summary>
        public void AccERPCalculations(BFD bfd, FTransDynamicData rowData, FTransDynamicData headerData, bool productRates, bool taxRates, bool productProperties, bool discStructure = false)
        {
            CalculateBodyValues(rowData, headerData, productRates, taxRates, productProperties, discStructure, bfd);
            new LandevelDesignerHelper().CalculateInCCColsByData(bfd, headerData.GetDecimalTValue(FCols.ExchangeRate.ToString()), rowData);
        }

        /// <summary>
        /// Runs one SQL batch for the product and applies its single result row. It sets base unit
        /// data when productProperties is true, CF and base quantity when multi units are on, and
        /// NLC, rate, MRP and discount rate when productRates is true. It returns the tax rate id
        /// found, or 0 when the product id is not positive or no row comes back.
        /// </summary>
        private long SetAllProductProperties(FTransDynamicData rowData, FTransDynamicData headerData, bool productRates, bool productProperties, string productName,
            string nlcName, string rateName, string mrpName, string discRateName, string cfName, string qtyName, string qtyInBaseName, string unitName)
        {
            long _taxratId = 0;
            long _productId = rowData.GetLongTValue(productName);
            long _pricelistId = headerData.GetCMDTValue(AccERPColNames.PriceListId.ToString()).Id;
            long _unitId = rowData.GetCMDTValue(unitName).Id;
            long _taxClassId = headerData.GetCMDTValue(FCols.TaxClass.ToString()).Id;
            string _dbformatdate = headerData.GetDateyyyyMMddTValue(FCols.Date.ToString());
            if (_productId > 0)
            {

                // Selects base unit, inventory, weight, serial, EDM and HSN data. When product
                // attributes are enabled, the alternative query also left-joins MstAttributes for
                // brand, category and the other attribute columns, defaulting missing ones to 0 or
                // empty text.
                string _avquery = @"Select BaseUnitId as BaseUnitId, dbo.MstName(BaseUnitId) as BaseUnitName,ISNULL(dbo.MstCode(BaseUnitId),'') as BaseUnitCode,
IsNonInventory as IsNonInventory, Weight as Weight, IsSerialNoProduct as IsSerialNoProduct,EDMRate as EDMRate,ISNULL(dbo.MstName(HSN),'') as HSN
from dbo.MstBaseUnit a
Where a.MstId IN(@productId)";


                if (LoginUserOptions.EnableProductMasterAttributies)
                {
                    _avquery = @"Select a.BaseUnitId as BaseUnitId, dbo.MstName(a.BaseUnitId) as BaseUnitName,ISNULL(dbo.MstCode(a.BaseUnitId),'') as BaseUnitCode,
a.IsNonInventory as IsNonInventory, a.Weight as Weight, a.IsSerialNoProduct as IsSerialNoProduct,a.EDMRate as EDMRate,
ISNULL(dbo.MstName(a.HSN),'') as HSN ,ISNULL(b.BrandId,0) as BrandId,ISNULL(b.CategoryId,0) as CategoryId,
ISNULL(b.SubCategoryId,0) as SubCategoryId,ISNULL(b.TypeId,0) as TypeId,
ISNULL(b.ColourId,0) as ColourId,ISNULL(b.SizeId,0) as SizeId,ISNULL(b.PartNo,'') as  PartNo,ISNULL(b.StyleNo,'') as StyleNo,
ISNULL(b.DesignNo,'') as DesignNo
from dbo.MstBaseUnit a 
left join dbo.MstAttributes b on a.MstId = b.MstId 
Where a.MstId IN(@productId)";
                }
                // Conversion factor for the row's unit, where a NULL factor reads as 1. When no
                // unit matches, this CTE is empty, and the final ISNULL also turns that into 1.
                string _uniquery = @"CF AS (
select ISNULL(ConversionFactor,1) as CF from dbo.MstAlternativeUnits where MstId = @productId and AlternativeUnitId = @unitid),";

                // Takes the latest price-list rate effective on or before the document date. With
                // multi units, the rate must also belong to the row's unit.
                string _query = @"Select top(1) a.NLC,a.MRP,a.Rate,a.DiscRate from dbo.MstRates a  
Where a.MstId IN(@productId)
And a.PriceListId IN(@pricelist)
And a.EffectiveFrom <=(@efd)
Order by a.EffectiveFrom desc";
                if (LoginUserFeatures.EnableMultiUnits == true)
                {
                    _query = @"Select top(1) a.NLC,a.MRP,a.Rate,a.DiscRate from dbo.MstRates a
Where a.MstId IN(@productId) 
And a.PriceListId IN(@pricelist)
And a.UnitId IN(@unitid)
And a.EffectiveFrom <=(@efd)
Order by a.EffectiveFrom desc";
                }
                // The tax rate id comes from the product's HSN entry under the header's tax class,
                // or straight from the product when product-wise taxes replace HSN. In both cases
                // the latest entry effective by the date wins.
                string _taxquery = @"
Select top(1) TaxRateId from dbo.MstTaxes a Where a.TaxClassId = @taxClassid
and a.MstId in ( select HSN From dbo.MstBaseUnit where MstId =@productId)
and a.EffectiveFrom <=@efd order by a.EffectiveFrom desc";
                if (LoginUserOptions.EnableProductWiseTaxesInsteadOfHSN)
                {
                    _taxquery = @"Select top(1) TaxRateId from dbo.MstTaxes a Where a.TaxClassId = @taxClassid
and a.MstId =@productId
and a.EffectiveFrom <=@efd order by a.EffectiveFrom desc";
                }
                // The attribute column list is added to the final SELECT only under the same
                // option that adds the attribute join to BaseUnitInfo.
                string _attributes = string.Empty;
                if (LoginUserOptions.EnableProductMasterAttributies)
                {
                    _attributes = "b.BrandId,b.CategoryId,b.SubCategoryId,b.TypeId,b.ColourId,b.SizeId,b.PartNo,b.StyleNo,b.DesignNo,";
                }
                // The ids and the date are spliced into DECLARE statements at the top of the
                // batch, and every CTE refers to them by variable name. The CTEs are joined to
                // BaseUnitInfo ON 1 = 1, so one row returns even when rates, tax or CF find
                // nothing.
                string strSqlQuery = @"declare @productId bigint set @productId=" + _productId + @"
declare @unitid bigint set @unitid = " + _unitId + @"
declare @pricelist bigint set @pricelist = " + _pricelistId + @"
declare @taxClassid bigint set @taxClassid = " + _taxClassId + @"
declare @efd nvarchar(250) set @efd ='" + _dbformatdate + @"';
WITH BaseUnitInfo AS (" + _avquery + @"
), 
" + _uniquery + @"
LatestRates AS (" + _query + @"
),
LatestTaxRates AS (" + _taxquery + @")

SELECT 
b.BaseUnitId, b.BaseUnitName, b.BaseUnitCode, b.IsNonInventory, b.Weight, b.IsSerialNoProduct, b.EDMRate,b.HSN,
" + _attributes + @"
r.*,
ISNULL(t.TaxRateId,0) as TaxRateId,ISNULL(c.CF,1) as CF
FROM BaseUnitInfo b
LEFT JOIN LatestRates r ON 1 = 1 
LEFT JOIN LatestTaxRates t ON 1 = 1
left join CF c on 1 = 1";


                // No result row comes back when MstBaseUnit has no entry for the product. In that
                // case the row is left untouched and the tax rate id stays 0.
                DataTable _dt = new GetDataBaseResultHelper().GetDataTableByQuery(strSqlQuery);

                if (_dt != null && _dt.Rows.Count > 0)
                {
                    // Builds the base unit as a CommonMstData with Id, Name, Code and the HSN name
                    // in TypeName. It is stored as HBaseData only when the id is positive.
                    if (productProperties)
                    {
                        CommonMstData _cdData = new CommonMstData();
                        if (_dt.Columns.Contains("BaseUnitId"))//BaseUnit
                        {
                            _cdData.Id = Convert.ToInt64(_dt.Rows[0]["BaseUnitId"]);
                        }
                        if (_dt.Columns.Contains("BaseUnitName"))//Name
                        {
                            _cdData.Name = _dt.Rows[0]["BaseUnitName"].ToString();
                        }
                        if (_dt.Columns.Contains("BaseUnitCode"))//Code
                        {
                            _cdData.Code = _dt.Rows[0]["BaseUnitCode"].ToString();
                        }
                        if (_dt.Columns.Contains("HSN"))//TypeName  HSN
                        {
                            _cdData.TypeName = _dt.Rows[0]["HSN"].ToString();
                        }
                        if (_cdData.Id > 0)
                        {
                            rowData.AddMemberToDict(FCols.HBaseData.ToString(), FDataTypes.CommonMstType.ToString(), _cdData);
                        }
                        // An empty unit selection defaults to the base unit just read.
                        if (rowData.GetCMDTValue(unitName).Id == 0)
                        {
                            rowData.AssignKeyValue(unitName, _cdData);
                        }

                        // These flags are written straight into _MyDict as new FTransValuesData
                        // holding their text form, replacing any existing entry. Each is written
                        // only when the result has a column of that exact name.
                        if (_dt.Columns.Contains(FCols.HNonInventory.ToString()))//IsNonInventory
                        {
                            if (!rowData._MyDict.ContainsKey(FCols.HNonInventory.ToString()))
                            {
                                rowData._MyDict.Add(FCols.HNonInventory.ToString(), new FTransValuesData() { TValue = _dt.Rows[0][FCols.HNonInventory.ToString()].ToString() });
                            }
                            else
                            {
                                rowData._MyDict[FCols.HNonInventory.ToString()] = new FTransValuesData() { TValue = _dt.Rows[0][FCols.HNonInventory.ToString()].ToString() };
                            }
                        }
                        if (_dt.Columns.Contains(FCols.HWeight.ToString()))//Weight
                        {
                            if (!rowData._MyDict.ContainsKey(FCols.HWeight.ToString()))
                            {
                                rowData._MyDict.Add(FCols.HWeight.ToString(), new FTransValuesData() { TValue = _dt.Rows[0][FCols.HWeight.ToString()].ToString() });
                            }
                            else
                            {
                                rowData._MyDict[FCols.HWeight.ToString()] = new FTransValuesData() { TValue = _dt.Rows[0][FCols.HWeight.ToString()].ToString() };
                            }
                        }
                        if (_dt.Columns.Contains("HIsSerialNoProduct"))
                        {
                            if (!rowData._MyDict.ContainsKey("HIsSerialNoProduct"))
                            {
                                rowData._MyDict.Add("HIsSerialNoProduct", new FTransValuesData() { TValue = _dt.Rows[0][FCols.HWeight.ToString()].ToString() });
                            }
                            else
                            {
                                rowData._MyDict["HIsSerialNoProduct"] = new FTransValuesData() { TValue = _dt.Rows[0][FCols.HWeight.ToString()].ToString() };
                            }
                        }
                        if (_dt.Columns.Contains(FCols.HIsEDMProduct.ToString()))//EDMRate
                        {
                            if (!rowData._MyDict.ContainsKey(FCols.HIsEDMProduct.ToString()))
                            {
                                rowData._MyDict.Add(FCols.HIsEDMProduct.ToString(), new FTransValuesData() { TValue = _dt.Rows[0][FCols.HIsEDMProduct.ToString()].ToString() });
                            }
                            else
                            {
                                rowData._MyDict[FCols.HIsEDMProduct.ToString()] = new FTransValuesData() { TValue = _dt.Rows[0][FCols.HIsEDMProduct.ToString()].ToString() };
                            }
                        }

                        if (LoginUserOptions.EnableProductMasterAttributies)
                        {
                            if (_dt.Columns.Contains(FCols.HBrandId.ToString()))//BrandId
                            {
                                rowData.AssignKeyValue(FCols.HBrandId.ToString(), _dt.Rows[0][FCols.HBrandId.ToString()].ToString());
                            }
                            if (_dt.Columns.Contains(FCols.HCategoryId.ToString()))//CategoryId
                            {
                                rowData.AssignKeyValue(FCols.HCategoryId.ToString(), _dt.Rows[0][FCols.HCategoryId.ToString()].ToString());
                            }
                            if (_dt.Columns.Contains(FCols.HSubCategoryId.ToString()))//SubCategoryId
                            {
                                rowData.AssignKeyValue(FCols.HSubCategoryId.ToString(), _dt.Rows[0][FCols.HSubCategoryId.ToString()].ToString());
                            }
                            if (_dt.Columns.Contains(FCols.HTypeId.ToString()))//TypeId
                            {
                                rowData.AssignKeyValue(FCols.HTypeId.ToString(), _dt.Rows[0][FCols.HTypeId.ToString()].ToString());
                            }
                            if (_dt.Columns.Contains(FCols.HColourId.ToString()))//ColourId
                            {
                                rowData.AssignKeyValue(FCols.HColourId.ToString(), _dt.Rows[0][FCols.HColourId.ToString()].ToString());
                            }
                            if (_dt.Columns.Contains(FCols.HSizeId.ToString()))//SizeId
                            {
                                rowData.AssignKeyValue(FCols.HSizeId.ToString(), _dt.Rows[0][FCols.HSizeId.ToString()].ToString());
                            }
                            if (_dt.Columns.Contains(FCols.HPartNo.ToString()))//PartNo
                            {
                                rowData.AssignKeyValue(FCols.HPartNo.ToString(), _dt.Rows[0][FCols.HPartNo.ToString()].ToString());
                            }
                            if (_dt.Columns.Contains(FCols.HStyleNo.ToString()))//StyleNo
                            {
                                rowData.AssignKeyValue(FCols.HStyleNo.ToString(), _dt.Rows[0][FCols.HStyleNo.ToString()].ToString());
                            }
                            if (_dt.Columns.Contains(FCols.HDesignNo.ToString()))//DesignNo
                            {
                                rowData.AssignKeyValue(FCols.HDesignNo.ToString(), _dt.Rows[0][FCols.HDesignNo.ToString()].ToString());
                            }
                        }
                    }
                    // Multi-unit rows get CF from the batch and base quantity = CF × quantity, so
                    // CF 6 and quantity 4 give 24.
                    if (LoginUserFeatures.EnableMultiUnits == true)
                    {
                        rowData.AssignKeyValue(cfName, _dt.Rows[0]["CF"]);
                        decimal cf = rowData.GetDecimalTValue(cfName);
                        decimal qty = rowData.GetDecimalTValue(qtyName);
                        rowData.AssignKeyValue(qtyInBaseName, cf * qty);
                    }



                    if (productRates)
                    {
                        // Rates are only read for columns the row already has. Empty or NULL
                        // results are skipped, so a product without a price-list rate keeps the
                        // row's current values.
                        if (_productId > 0 && _pricelistId > 0)
                        {
                            string _nlcval = string.Empty;
                            if (rowData._MyDict.ContainsKey(nlcName))
                            {
                                _nlcval = _dt.Rows[0][FCols.NLC.ToString()].ToString();
                            }
                            string _rateval = string.Empty;
                            if (rowData._MyDict.ContainsKey(rateName))
                            {
                                _rateval = _dt.Rows[0][FCols.Rate.ToString()].ToString();
                            }
                            string _mrpval = string.Empty;
                            if (rowData._MyDict.ContainsKey(mrpName))
                            {
                                _mrpval = _dt.Rows[0][FCols.MRP.ToString()].ToString();
                            }
                            string _discPCval = string.Empty;
                            if (rowData._MyDict.ContainsKey(discRateName))
                            {
                                _discPCval = _dt.Rows[0][FCols.DiscRate.ToString()].ToString();
                            }
                            if (!string.IsNullOrEmpty(_nlcval))
                            {
                                rowData.AssignKeyValue(nlcName, _nlcval);
                            }
                            if (!string.IsNullOrEmpty(_rateval))
                            {
                                rowData.AssignKeyValue(rateName, _rateval);
                            }
                            if (!string.IsNullOrEmpty(_mrpval))
                            {
                                rowData.AssignKeyValue(mrpName, _mrpval);
                            }
                            if (!string.IsNullOrEmpty(_discPCval))
                            {
                                if (!rowData.GetBooleanTValue(AccERPColNames.IsScheme.ToString()))
                                {
                                    rowData.AssignKeyValue(discRateName, _discPCval);
                                }
                            }
                        }
                        else
                        {
                            // The product id is known to be positive here, so this branch means no
                            // positive price list id. In that case NLC, rate, MRP and discount
                            // rate are zeroed.
                            rowData.AssignKeyValue(nlcName, 0m);
                            rowData.AssignKeyValue(rateName, 0m);
                            rowData.AssignKeyValue(mrpName, 0m);
                            rowData.AssignKeyValue(discRateName, 0m);
                        }
                    }

                    // A non-numeric TaxRateId leaves _taxratId at 0, since TryParse writes 0 on
                    // failure.
                    Int64.TryParse(_dt.Rows[0]["TaxRateId"].ToString(), out _taxratId);

                }
            }
            return _taxratId;
        }

        /// <summary>
        /// Sets TaxRateCode only when ZRAHelper().ZRASmartInvoiceValidation() is true, the id is
        /// positive and it appears in the session's _taxRatesDataList. The code is then read from
        /// dbo.Mst. In every other case the column keeps its value.
        /// </summary>
        private void AssignTaxRateCode(long taxrateId, FTransDynamicData rowData)
        {
            if (new ZRAHelper().ZRASmartInvoiceValidation())
            {
                if (taxrateId > 0)
                {
                    List<TaxRatesData> _ifilter = LoginUserSession._taxRatesDataList.Where(x => x.BaseData.Id.Equals(taxrateId)).ToList();
                    if (_ifilter.Count > 0)
                    {
                        string _dbQuery = string.Format(@"select Code From dbo.Mst where MstId={0}", _ifilter[0].BaseData.Id);
                        string res = new GetDataBaseResultHelper().GetResultFromDB(_dbQuery);
                        if (!string.IsNullOrEmpty(res))
                        {
                            rowData.AssignKeyValue(AccERPColNames.TaxRateCode.ToString(), res);
                        }

                    }
                }
            }
        }
        #region Body Product Values Assigning Based On ProductRates
        /// <summary>
        /// Body row pipeline in which each step reads keys written by the one before, so reordering
        /// changes results. Gross goes to BatAmt as MainUnitQty × RATE, followed by discounts, GMD,
        /// tax rates and everything after GMD.
        /// </summary>
        private void CalculateBodyValues(FTransDynamicData rowData, FTransDynamicData headerData, bool productRates, bool taxRates, bool productProperties, bool discStructure, BFD bfd)
        {
            long taxratId = SetAllProductProperties(rowData, headerData, productRates, productProperties, FCols.ProductName.ToString(),
                FCols.NLC.ToString(), FCols.RATE.ToString(), FCols.MRP.ToString(), FCols.DISCRATE.ToString(), AccERPColNames.CF.ToString(), FCols.MainUnitQty.ToString(),
                AccERPColNames.QtyInBase.ToString(), AccERPColNames.UnitId.ToString());

            AssignTaxRateCode(taxratId, rowData);
            GetGrossValue(rowData, FCols.MainUnitQty.ToString(), FCols.RATE.ToString(), FCols.BatAmt.ToString());
            // The discount structure must run before GetDiscValue so the rates it sets, or the
            // per-quantity amount it derives, are turned into DISC on the current gross.
            if (discStructure)
            {
                CalucateDiscStrutrureByRowData(rowData, headerData);
            }
            GetDiscValue(rowData, headerData, FCols.DISCRATE.ToString(), FCols.DISC.ToString(), FCols.BatAmt.ToString());
            GetAddlDiscValue(rowData, FCols.ADDLDISCRATE.ToString(), FCols.ADDLDISC.ToString(),
                FCols.BatAmt.ToString(), FCols.DISC.ToString());
            GetGMDLessAddlDiscValue(rowData, FCols.GMD.ToString(), FCols.ADDLDISC.ToString(), FCols.BatAmt.ToString(), FCols.DISC.ToString());
            // Without taxRates the row keeps its existing GST rates, and the taxes are recomputed
            // from them.
            if (taxRates)
                AssignTaxes(rowData, headerData, FCols.ProductName.ToString(), FCols.SGSTRATE.ToString(),
                    FCols.CGSTRATE.ToString(), FCols.IGSTRATE.ToString(), taxratId);
            CalculateAfterGMDValues(rowData, headerData, bfd);
        }

        /// <summary>
        /// LocalAV must precede the taxes, and the taxes must precede the assessable value.
        /// Line-wise costs then sum the fresh Net of every row.
        /// </summary>
        public void CalculateAfterGMDValues(FTransDynamicData rowData, FTransDynamicData headerData, BFD bfd)
        {
            bool _isIntax = headerData.GetBooleanTValue(FCols.Inclusive.ToString());
            CalculateLocalAV(rowData, _isIntax, FCols.GMD.ToString(), FCols.SGSTRATE.ToString(),
                FCols.CGSTRATE.ToString(), FCols.IGSTRATE.ToString(), FCols.LocalAV.ToString());
            CalculateTaxes(rowData);
            GetAssasbleValue(rowData, _isIntax);
            CalculateLineWiseCosts(headerData, bfd);
            SetInclFields(rowData, _isIntax);
        }

        /// <summary>
        /// Spreads two bill-level rates over the rows: the sum of Net per header TQty and per
        /// DistinctItems. It runs only when the first row has an LWC column. It writes LWC, LWIC,
        /// LC and LCPU on every row, then refreshes each row's CC columns.
        /// </summary>
        public void CalculateLineWiseCosts(FTransDynamicData headerData, BFD bfd)
        {
            ObservableCollection<FTransDynamicData> GridData = _dexph.GetBodyDataSource(bfd);
            if (GridData != null && GridData.Count() > 0)
            {
                if (GridData[0]._MyDict.ContainsKey(AccERPColNames.LWC.ToString()))
                {
                    decimal sumNetAmount = GridData.Sum(x => x.GetDecimalTValue(FCols.Net.ToString()));
                    decimal headerQty = headerData.GetDecimalTValue(FCols.TQty.ToString());
                    decimal headerDistinctItems = headerData.GetDecimalTValue(FCols.DistinctItems.ToString());

                    decimal _lineWiseCostRate;
                    decimal _lineWiseItemCostRate;
                    foreach (FTransDynamicData row in GridData)
                    {
                        decimal net = row.GetDecimalTValue(FCols.Net.ToString());
                        decimal _lwc = row.GetDecimalTValue(AccERPColNames.LWC.ToString());
                        decimal _lwic = row.GetDecimalTValue(AccERPColNames.LWIC.ToString());
                        decimal _lc = row.GetDecimalTValue(AccERPColNames.LC.ToString());
                        decimal _lcpu = row.GetDecimalTValue(AccERPColNames.LCPU.ToString());
                        // Although named cf, this holds the row quantity, and LCPU below is the
                        // total cost per unit of that quantity.
                        decimal cf = row.GetDecimalTValue(FCols.MainUnitQty.ToString());


                        if (headerQty > 0)
                        {
                            // Bill Net per header quantity. A sum of 1000 over quantity 10 gives
                            // 100. Zero quantity gives a rate of 0.
                            _lineWiseCostRate = sumNetAmount / headerQty;
                        }
                        else
                        {
                            _lineWiseCostRate = 0;
                        }
                        if (headerDistinctItems > 0)
                        {
                            _lineWiseItemCostRate = sumNetAmount / headerDistinctItems;
                        }
                        else
                        {
                            _lineWiseItemCostRate = 0;
                        }
                        decimal _lwCostVal = 0;
                        decimal _lwItemCostVal = 0;
                        if (_lineWiseCostRate > 0 && net > 0)
                        {
                            // The expression reduces to 1 / rate, so LWC = Net / rate. With a sum
                            // of 1000 over TQty 10 the rate is 100, and a row with Net 200 gets
                            // LWC 2.
                            _lwCostVal = ((net / (net * (_lineWiseCostRate / 100))) / 100);
                        }
                        else
                        {
                            _lwCostVal = 0;
                        }
                        if (_lineWiseItemCostRate > 0 && net > 0)
                        {
                            // Same reduction with the per-item rate. A sum of 1000 over 4 distinct
                            // items gives 250, so Net 200 yields LWIC 0.8.
                            _lwItemCostVal = ((net / (net * (_lineWiseItemCostRate / 100))) / 100);
                        }
                        else
                        {
                            _lwItemCostVal = 0;
                        }
                        decimal _lwCost = net * _lwCostVal;
                        decimal _lwItemCost = net * _lwItemCostVal;
                        // LC = Net + LWC + LWIC, and LCPU divides it by the quantity, giving 0
                        // when the quantity is not positive. 202.8 over 4 gives 50.7.
                        decimal _totalCost = (net + _lwCost + _lwItemCost);
                        decimal _costPer = (cf > 0) ? (_totalCost) / cf : 0;

                        row.AssignKeyValue(AccERPColNames.LWC.ToString(), _lwCost);
                        row.AssignKeyValue(AccERPColNames.LWIC.ToString(), _lwItemCost);
                        row.AssignKeyValue(AccERPColNames.LC.ToString(), _totalCost);
                        row.AssignKeyValue(AccERPColNames.LCPU.ToString(), _costPer);
                        new LandevelDesignerHelper().CalculateInCCColsByData(bfd, headerData.GetDecimalTValue(FCols.ExchangeRate.ToString()), row);
                    }
                }
            }

        }
        /// <summary>
        /// Writes InclRate and InclDisc. For inclusive prices these hold the tax-exclusive rate and
        /// discount; otherwise they hold the plain rate and the total discount.
        /// </summary>
        public void SetInclFields(FTransDynamicData rowData, bool inclusive)
        {
            // As in CalculateLocalAV, these counters stay 0, so the divisor is 100 plus the three
            // GST rates.
            decimal scount = 0;
            decimal ccount = 0;

            decimal qty = rowData.GetDecimalTValue(FCols.MainUnitQty.ToString());
            decimal rate = rowData.GetDecimalTValue(FCols.RATE.ToString());
            decimal disc = rowData.GetDecimalTValue(FCols.DISC.ToString());
            decimal gross = rowData.GetDecimalTValue(FCols.BatAmt.ToString());
            decimal addlDisc = rowData.GetDecimalTValue(FCols.ADDLDISC.ToString());
            decimal sgst = rowData.GetDecimalTValue(FCols.SGSTRATE.ToString());
            decimal cgst = rowData.GetDecimalTValue(FCols.CGSTRATE.ToString());
            decimal igst = rowData.GetDecimalTValue(FCols.IGSTRATE.ToString());
            decimal icount = 0;

            decimal inclAmt;
            if (inclusive)
            {
                // With inclusive pricing and a quantity that is not positive, nothing is written,
                // so earlier InclRate and InclDisc values stay.
                if (qty > 0)
                {
                    // Gross 118 at 9 + 9 gives inclAmt 100, and with quantity 2 InclRate is 50.
                    inclAmt = (gross * 100) / (100 + cgst + ((cgst * (scount + ccount)) / 100) + sgst + igst + icount);

                    if (qty > 0)
                    {
                        rowData.AddMemberToDict("InclRate", FDataTypes.DoubleType.ToString(), inclAmt / qty);
                    }
                    else
                    {
                        rowData.AddMemberToDict("InclRate", FDataTypes.DoubleType.ToString(), rate);
                    }
                    if (gross > 0)
                    {
                        // Discounts are scaled by inclAmt / gross. Discount 11.8 and additional
                        // 5.9 on gross 118 become 10 and 5, stored together as InclDisc 15.
                        rowData.AddMemberToDict("InclDisc", FDataTypes.DoubleType.ToString(), ((inclAmt * disc) / gross));

                        decimal _dd = ((inclAmt * addlDisc) / gross);
                        rowData.AssignKeyValue("InclDisc", rowData.GetDecimalTValue("InclDisc") + _dd);
                    }
                    else
                    {
                        // A zero gross cannot be used to scale, so the raw discount total is
                        // stored instead.
                        rowData.AddMemberToDict("InclDisc", FDataTypes.DoubleType.ToString(), (disc + addlDisc));
                    }
                }
            }
            else
            {
                inclAmt = gross;
                rowData.AddMemberToDict("InclRate", FDataTypes.DoubleType.ToString(), rate);
                rowData.AddMemberToDict("InclDisc", FDataTypes.DoubleType.ToString(), (disc + addlDisc));
            }

        }

        #endregion
        #region  NEW FI 3.0


        /// <summary>
        /// Splits what remains after card values over the tender columns. Loyalty points are
        /// recalculated first when definitions are given. Nothing else happens unless the TPDetails
        /// grid has rows.
        /// </summary>
        public void AssignCashCardValues(FTransFeaturesData configData, ObservableCollection<LoyalityCardsDefinationData> loyalityCardsDefination)
        {

            if (loyalityCardsDefination != null)
            {
                CalculateLoyalityPoints(configData, loyalityCardsDefination);
            }

            BFD _tPBDt = new LandevelDesignerHelper().GetBFD(FTabs.TPDetails.ToString(), configData);
            List<FTransDynamicData> _tPRows = _dexph.GetBodyDataSource(_tPBDt).ToList<FTransDynamicData>();
            if (_tPRows.Count > 0)
            {
                decimal _bv = configData._headerData.GetDecimalTValue(FCols.BillValue.ToString());
                decimal _cardValue = configData._headerData.GetDecimalTValue(FCols.CardValue.ToString());
                decimal _rcAmt = configData._headerData.GetDecimalTValue(FCols.RCAmt.ToString());
                decimal _totalCardValue;
                if (LoginUserOptions.EnableLoyalityPoints)
                {
                    decimal _ccValue = configData._headerData.GetDecimalTValue(FCols.CCValue.ToString());
                    _totalCardValue = _cardValue + _rcAmt + _ccValue;
                }
                else
                {
                    _totalCardValue = _cardValue + _rcAmt;
                }

                // On a return every tender is zeroed and ToPayAmt gets BillValue less card values,
                // even when that is negative.
                if (configData._headerData.GetBooleanTValue(FCols.ChkReturn.ToString()))
                {
                    configData._headerData.AssignKeyValue(FCols.CashAmount.ToString(), Convert.ToDecimal(0));
                    configData._headerData.AssignKeyValue(FCols.CardAmount.ToString(), Convert.ToDecimal(0));
                    configData._headerData.AssignKeyValue(FCols.ChequeAmt.ToString(), Convert.ToDecimal(0));
                    configData._headerData.AssignKeyValue(FCols.ChargesAmt.ToString(), Convert.ToDecimal(0));
                    configData._headerData.AssignKeyValue(FCols.Refund.ToString(), Convert.ToDecimal(0));

                    configData._headerData.AssignKeyValue(FCols.ToPayAmt.ToString(), _bv - _totalCardValue);
                }
                else
                {
                    // A positive remainder goes entirely into one tender, chosen in this order:
                    // card when ChkCard, cheque when ChkCheque, ChargesAmt when ChkVoucher, else
                    // cash. BillValue 1000 with 200 of card values and ChkCheque set gives
                    // ChequeAmt 800 and all other tenders 0.
                    if (_bv - _totalCardValue > 0)
                    {
                        if (configData._headerData.GetBooleanTValue(FCols.ChkCard.ToString()))
                        {
                            configData._headerData.AssignKeyValue(FCols.CashAmount.ToString(), Convert.ToDecimal(0));
                            configData._headerData.AssignKeyValue(FCols.CardAmount.ToString(), (_bv - _totalCardValue));
                            configData._headerData.AssignKeyValue(FCols.ChequeAmt.ToString(), Convert.ToDecimal(0));
                            configData._headerData.AssignKeyValue(FCols.ChargesAmt.ToString(), Convert.ToDecimal(0));
                            configData._headerData.AssignKeyValue(FCols.Refund.ToString(), Convert.ToDecimal(0));
                            configData._headerData.AssignKeyValue(FCols.ToPayAmt.ToString(), Convert.ToDecimal(0));
                        }
                        else if (configData._headerData.GetBooleanTValue(FCols.ChkCheque.ToString()))
                        {
                            configData._headerData.AssignKeyValue(FCols.CashAmount.ToString(), Convert.ToDecimal(0));
                            configData._headerData.AssignKeyValue(FCols.CardAmount.ToString(), Convert.ToDecimal(0));
                            configData._headerData.AssignKeyValue(FCols.ChequeAmt.ToString(), (_bv - _totalCardValue));
                            configData._headerData.AssignKeyValue(FCols.ChargesAmt.ToString(), Convert.ToDecimal(0));
                            configData._headerData.AssignKeyValue(FCols.Refund.ToString(), Convert.ToDecimal(0));
                            configData._headerData.AssignKeyValue(FCols.ToPayAmt.ToString(), Convert.ToDecimal(0));
                        }
                        else if (configData._headerData.GetBooleanTValue(FCols.ChkVoucher.ToString()))
                        {
                            configData._headerData.AssignKeyValue(FCols.CashAmount.ToString(), Convert.ToDecimal(0));
                            configData._headerData.AssignKeyValue(FCols.CardAmount.ToString(), Convert.ToDecimal(0));
                            configData._headerData.AssignKeyValue(FCols.ChequeAmt.ToString(), Convert.ToDecimal(0));
                            configData._headerData.AssignKeyValue(FCols.ChargesAmt.ToString(), (_bv - _totalCardValue));
                            configData._headerData.AssignKeyValue(FCols.Refund.ToString(), Convert.ToDecimal(0));
                            configData._headerData.AssignKeyValue(FCols.ToPayAmt.ToString(), Convert.ToDecimal(0));
                        }
                        else
                        {
                            configData._headerData.AssignKeyValue(FCols.CashAmount.ToString(), (_bv - _totalCardValue));
                            configData._headerData.AssignKeyValue(FCols.CardAmount.ToString(), Convert.ToDecimal(0));
                            configData._headerData.AssignKeyValue(FCols.ChequeAmt.ToString(), Convert.ToDecimal(0));
                            configData._headerData.AssignKeyValue(FCols.ChargesAmt.ToString(), Convert.ToDecimal(0));
                            configData._headerData.AssignKeyValue(FCols.Refund.ToString(), Convert.ToDecimal(0));
                            configData._headerData.AssignKeyValue(FCols.ToPayAmt.ToString(), Convert.ToDecimal(0));
                        }
                    }
                    else
                    {
                        // Nothing is left to pay, so every tender and ToPayAmt is 0.
                        configData._headerData.AssignKeyValue(FCols.CashAmount.ToString(), Convert.ToDecimal(0));
                        configData._headerData.AssignKeyValue(FCols.CardAmount.ToString(), Convert.ToDecimal(0));
                        configData._headerData.AssignKeyValue(FCols.ChequeAmt.ToString(), Convert.ToDecimal(0));
                        configData._headerData.AssignKeyValue(FCols.ChargesAmt.ToString(), Convert.ToDecimal(0));
                        configData._headerData.AssignKeyValue(FCols.Refund.ToString(), Convert.ToDecimal(0));
                        configData._headerData.AssignKeyValue(FCols.ToPayAmt.ToString(), Convert.ToDecimal(0));
                    }

                }
            }
        }

        /// <summary>
        /// Points = BillValue * Points / ForSaleValue from the first definition matching the header
        /// card type. BillValue 500 at 1 point per 100 gives 5. A ForSaleValue of 0 throws
        /// DivideByZeroException.
        /// </summary>
        public void CalculateLoyalityPointsForReturn(FTransFeaturesData configData, ObservableCollection<LoyalityCardsDefinationData> loyalityCardsDefination)
        {
            if (LoginUserOptions.EnableLoyalityPoints)
            {
                // A zero or negative BillValue leaves RefundPoints as it was.
                if (configData._headerData.GetDecimalTValue(FCols.BillValue.ToString()) > 0)
                {
                    // With a non-empty AccountId, a null definition list throws on Count.
                    // CalculateBalance only calls this method with a non-null list.
                    if (!string.IsNullOrEmpty(configData._headerData.GetStringTValue(FCols.AccountId.ToString())) && loyalityCardsDefination.Count > 0)
                    {
                        // Only the first definition whose LCardType equals the header's LType id
                        // is used.
                        List<LoyalityCardsDefinationData> _ifilter = loyalityCardsDefination.Where(x => x.LCardType.Equals(configData._headerData.GetCMDTValue(FCols.LType.ToString()).Id)).ToList();
                        if (_ifilter.Count > 0)
                        {
                            decimal _cValue = ((configData._headerData.GetDecimalTValue(FCols.BillValue.ToString()) * _ifilter[0].Points) / _ifilter[0].ForSaleValue);
                            configData._headerData.AssignKeyValue(FCols.RefundPoints.ToString(), _cValue);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same formula and guards as CalculateLoyalityPointsForReturn, but it writes CCPoints
        /// instead of RefundPoints and stores a non-positive result as 0. Points are computed on
        /// BillValue, which must already hold the current figure.
        /// </summary>
        public void CalculateLoyalityPoints(FTransFeaturesData configData, ObservableCollection<LoyalityCardsDefinationData> loyalityCardsDefination)
        {
            if (LoginUserOptions.EnableLoyalityPoints)
            {
                if (configData._headerData.GetDecimalTValue(FCols.BillValue.ToString()) > 0)
                {
                    if (!string.IsNullOrEmpty(configData._headerData.GetStringTValue(FCols.AccountId.ToString())) && loyalityCardsDefination.Count > 0)
                    {
                        List<LoyalityCardsDefinationData> _ifilter = loyalityCardsDefination.Where(x => x.LCardType.Equals(configData._headerData.GetCMDTValue(FCols.LType.ToString()).Id)).ToList();
                        if (_ifilter.Count > 0)
                        {
                            decimal _cValue = ((configData._headerData.GetDecimalTValue(FCols.BillValue.ToString()) * _ifilter[0].Points) / _ifilter[0].ForSaleValue);
                            if (_cValue > 0)
                            {
                                configData._headerData.AssignKeyValue(FCols.CCPoints.ToString(), _cValue);
                            }
                            else
                            {
                                configData._headerData.AssignKeyValue(FCols.CCPoints.ToString(), Convert.ToDecimal(0));
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns net plus CDAmt minus OtherRelieving, so 1000 + 50 − 20 returns 1030.
        /// </summary>
        public decimal CalculateNetWithCD(decimal net, FTransFeaturesData configData)
        {

            decimal otherRelieving = configData._headerData.GetDecimalTValue(FCols.OtherRelieving.ToString());
            decimal cdamt = configData._headerData.GetDecimalTValue(FCols.CDAmt.ToString());

            return net + cdamt - otherRelieving;
        }

        /// <summary>
        /// Skipped for returns. Tendered amounts are compared with BillValue less card values.
        /// BillValue 1000, cards 200 and tender 900 give refund 100 and to-pay 0.
        /// </summary>
        public void CalculateRefund(FTransDynamicData headerData)
        {
            if (!headerData.GetBooleanTValue(FCols.ChkReturn.ToString()))
            {
                decimal _bv = headerData.GetDecimalTValue(FCols.BillValue.ToString());
                decimal _cVal = headerData.GetDecimalTValue(FCols.CardValue.ToString());
                decimal _rcVal = headerData.GetDecimalTValue(FCols.RCAmt.ToString());

                decimal _cCardVal;
                if (LoginUserOptions.EnableLoyalityPoints)
                {
                    decimal _ccVal = headerData.GetDecimalTValue(FCols.CCValue.ToString());
                    _cCardVal = _cVal + _rcVal + _ccVal;
                }
                else
                {
                    _cCardVal = _cVal + _rcVal;
                }

                decimal _cAmt = headerData.GetDecimalTValue(FCols.CashAmount.ToString());
                decimal _cardAmt = headerData.GetDecimalTValue(FCols.CardAmount.ToString());
                decimal _chqAmt = headerData.GetDecimalTValue(FCols.ChequeAmt.ToString());
                decimal _charges = headerData.GetDecimalTValue(FCols.ChargesAmt.ToString());

                // Tender is compared with BillValue less card values, and any excess becomes
                // Refund.
                if (_bv >= 0)
                {
                    if ((_cAmt + _cardAmt + _chqAmt + _charges) >= (_bv - _cCardVal))
                    {
                        headerData.AssignKeyValue(FCols.Refund.ToString(), (((_cAmt + _cardAmt + _chqAmt + _charges) - (_bv - _cCardVal))));
                        headerData.AssignKeyValue(FCols.ToPayAmt.ToString(), (Convert.ToDecimal(0)));
                    }
                    else
                    {
                        // If tender is below BillValue less cards, ToPayAmt takes the shortfall.
                        // BillValue 1000, cards 200 and tender 500 give 300.
                        if ((_cAmt + _cardAmt + _chqAmt + _charges) < _bv)
                        {
                            headerData.AssignKeyValue(FCols.Refund.ToString(), (Convert.ToDecimal(0)));
                            headerData.AssignKeyValue(FCols.ToPayAmt.ToString(), ((_bv) - _cCardVal - (_cAmt + _cardAmt + _chqAmt + _charges)));
                        }
                    }
                }
                else
                {
                    // A negative BillValue refunds everything tendered.
                    headerData.AssignKeyValue(FCols.Refund.ToString(), (_cAmt + _cardAmt + _chqAmt + _charges));
                    headerData.AssignKeyValue(FCols.ToPayAmt.ToString(), Convert.ToDecimal(0));

                }
            }
        }


        #endregion


        #region Difference Quantity Calculation

        /// <summary>
        /// Runs CalculateDifFIQty on every body row in grid order.
        /// </summary>
        public void CalculateDifFIQtyForAllRows(BFD bfd, FTransDynamicData headerData)
        {
            ObservableCollection<FTransDynamicData> _rowDatas = _dexph.GetBodyDataSource(bfd);
            for (int i = 0; i < _rowDatas.Count(); i++)
            {
                CalculateDifFIQty(_rowDatas[i], headerData, bfd);
            }
        }

        /// <summary>
        /// Stock difference = physical − system quantity. A surplus goes to DiffAdd and a shortage
        /// to DiffLess, each with its stock-posting in or out column, and the opposite side is
        /// zeroed. Physical 8 against system 10 gives DiffQty −2 and DiffLess 2; at RATE 50 that is
        /// DiffValue −100 and DiffLessValue 100.
        /// </summary>
        public void CalculateDifFIQty(FTransDynamicData rowdata, FTransDynamicData headerData, BFD bfd)
        {
            decimal _currentQty = rowdata.GetDecimalTValue(FCols.PhysicalQty.ToString());
            decimal _systemQty = rowdata.GetDecimalTValue(AccERPColNames.SystemQty.ToString());
            decimal _diffQty = _currentQty - _systemQty;

            rowdata.AssignKeyValue(AccERPColNames.DiffQty.ToString(), _currentQty - _systemQty);
            // A zero difference goes to the add side, with both quantities at 0.
            if (_diffQty >= 0)
            {
                rowdata.AssignKeyValue(AccERPColNames.DiffAdd.ToString(), _diffQty);
                rowdata.AddMemberToDict(AccERPColNames.DiffQtyInForStockPosting.ToString(), FDataTypes.DecimalType.ToString(), _diffQty);
                rowdata.AssignKeyValue(AccERPColNames.DiffLess.ToString(), Convert.ToDecimal(0));
                rowdata.AssignKeyValue(AccERPColNames.DiffQtyOutForStockPosting.ToString(), Convert.ToDecimal(0));
            }
            else
            {
                rowdata.AssignKeyValue(AccERPColNames.DiffLess.ToString(), Math.Abs(_diffQty));
                rowdata.AddMemberToDict(AccERPColNames.DiffQtyOutForStockPosting.ToString(), FDataTypes.DecimalType.ToString(), Math.Abs(_diffQty));
                rowdata.AssignKeyValue(AccERPColNames.DiffAdd.ToString(), Convert.ToDecimal(0));
                rowdata.AssignKeyValue(AccERPColNames.DiffQtyInForStockPosting.ToString(), Convert.ToDecimal(0));
            }
            // DiffValue keeps the sign, while DiffAdd and DiffLess are never negative, so their
            // values carry the sign of RATE.
            rowdata.AssignKeyValue(AccERPColNames.DiffValue.ToString(), _diffQty * rowdata.GetDecimalTValue(FCols.RATE.ToString()));
            rowdata.AssignKeyValue(AccERPColNames.DiffAddValue.ToString(), rowdata.GetDecimalTValue(AccERPColNames.DiffAdd.ToString()) * rowdata.GetDecimalTValue(FCols.RATE.ToString()));
            rowdata.AssignKeyValue(AccERPColNames.DiffLessValue.ToString(), rowdata.GetDecimalTValue(AccERPColNames.DiffLess.ToString()) * rowdata.GetDecimalTValue(FCols.RATE.ToString()));
            new LandevelDesignerHelper().CalculateInCCColsByData(bfd, headerData.GetDecimalTValue(FCols.ExchangeRate.ToString()), rowdata);
        }

        #endregion

        /// <summary>
        /// Applies the header's discount structure to a body row only when structures are on and
        /// the row is neither a scheme child nor flagged IsScheme. The first matching entry's
        /// QtyBase chooses between the date-only lookup and the quantity-slab lookup. An unknown
        /// structure zeroes DISCRATE, DISC and ADDLDISCRATE.
        /// </summary>
        public void CalucateDiscStrutrureByRowData(FTransDynamicData rowdata, FTransDynamicData headerData)
        {
            if (LoginUserOptions.EnableDiscStructures)
            {

                if (CheckIsSchemeMainRowForDiscStructure(rowdata, FCols.DISCRATE.ToString(), FCols.DISC.ToString()))
                {
                    long discStrucId = headerData.GetCMDTValue(AccERPColNames.DiscStructure.ToString()).Id;
                    // Entries come from the session's cached list, filtered by the header's
                    // DiscStructure id.
                    List<DiscStructureMstData> DiscStructList = LoginUserSession._discStructureMstDataList.Where(x => x.MstId.Equals(discStrucId)).ToList();
                    if (DiscStructList != null && DiscStructList.Count > 0)
                    {
                        if (DiscStructList[0].QtyBase == 0)
                        {
                            CalucateDiscStructure(rowdata, DiscStructList, headerData);
                        }
                        else
                        {
                            CalucateDiscStructurebyQtyBase(rowdata, DiscStructList, headerData);
                        }
                    }
                    else
                    {
                        rowdata.AssignKeyValue(FCols.DISCRATE.ToString(), Convert.ToDecimal(0));
                        rowdata.AssignKeyValue(FCols.DISC.ToString(), Convert.ToDecimal(0));
                        rowdata.AssignKeyValue(FCols.ADDLDISCRATE.ToString(), Convert.ToDecimal(0));
                    }
                }
            }
        }

        #region Calucate DiscStructure

        /// <summary>
        /// Picks the newest entry effective by the document date, and within that the largest Qty
        /// slab the row quantity reaches, for the product or its parent. Slabs of 10 and 20 with
        /// quantity 15 select the 10 slab. Rows without a product, or with a quantity that is not
        /// positive, are left as they are.
        /// </summary>
        private void CalucateDiscStructurebyQtyBase(FTransDynamicData rowdata, List<DiscStructureMstData> filterList, FTransDynamicData headerData)
        {
            CommonMstData _productId = rowdata.GetCMDTValue(FCols.ProductName.ToString());
            decimal qty = rowdata.GetDecimalTValue(FCols.MainUnitQty.ToString());
            if (_productId.Id > 0 && qty > 0)
            {
                // Ordering comes before filtering, so the first remaining entry is the newest one
                // and, within that date, the one with the highest Qty.
                var filtered = filterList
                         .OrderByDescending(rd => rd.EffectiveFrom)
                           .ThenByDescending(rd => rd.Qty)
                         .Where(rd => rd.EffectiveFrom.Date <= headerData.GetDateTimeTValue(FCols.Date.ToString()))
                         .Where(rd => rd.Qty <= qty)
                         .Where(rd => rd.ItemId.Equals(_productId.Id) || rd.ItemId.Equals(_productId.ParentId));
                if (filtered != null)
                {
                    List<DiscStructureMstData> _myList = filtered.ToList();
                    if (_myList != null && _myList.Count > 0)
                    {
                        // DiscPerQty takes precedence over DiscRate. DISC becomes the per-quantity
                        // amount × quantity, and DISCRATE is rebuilt from it against BatAmt, so
                        // BatAmt must already hold this row's gross.
                        if (_myList[0].DiscPerQty > 0 || _myList[0].DiscRate > 0)
                        {
                            if (_myList[0].DiscRate > 0)
                            {
                                rowdata.AssignKeyValue(FCols.DISCRATE.ToString(), _myList[0].DiscRate);
                            }
                            if (_myList[0].DiscPerQty > 0)
                            {

                                rowdata.AssignKeyValue(FCols.DISCRATE.ToString(), Convert.ToDecimal(0));

                                rowdata.AssignKeyValue(FCols.DISC.ToString(), (_myList[0].DiscPerQty * rowdata.GetDecimalTValue(FCols.MainUnitQty.ToString())));
                                decimal _rate = new AccERPTransHelper().DiscRateCalculation(rowdata.GetDecimalTValue(FCols.DISC.ToString()), rowdata.GetDecimalTValue(FCols.BatAmt.ToString()));
                                rowdata.AssignKeyValue(FCols.DISCRATE.ToString(), _rate);
                            }
                        }
                        // A zero AddlDiscRate leaves the row's existing additional rate untouched.
                        if (_myList[0].AddlDiscRate > 0)
                        {
                            rowdata.AssignKeyValue(FCols.ADDLDISCRATE.ToString(), _myList[0].AddlDiscRate);
                        }
                    }
                    else
                    {
                        // No entry applies to this product, date and quantity, so both rates and
                        // DISC are cleared.
                        rowdata.AssignKeyValue(FCols.DISCRATE.ToString(), Convert.ToDecimal(0));
                        rowdata.AssignKeyValue(FCols.DISC.ToString(), Convert.ToDecimal(0));
                        rowdata.AssignKeyValue(FCols.ADDLDISCRATE.ToString(), Convert.ToDecimal(0));
                    }
                }
            }
        }
        /// <summary>
        /// Date-only variant that takes the newest entry effective by the document date for the
        /// product or its parent. Only a positive DiscRate or AddlDiscRate is copied, and no match
        /// clears the discounts. DISC itself is left for GetDiscValue to compute.
        /// </summary>
        private void CalucateDiscStructure(FTransDynamicData rowdata, List<DiscStructureMstData> filterList, FTransDynamicData headerData)
        {

            CommonMstData _productId = rowdata.GetCMDTValue(FCols.ProductName.ToString());
            decimal qty = rowdata.GetDecimalTValue(FCols.MainUnitQty.ToString());
            if (_productId.Id > 0 && qty > 0)
            {
                var filtered = filterList
                         .OrderByDescending(rd => rd.EffectiveFrom)
                       .Where(rd => rd.EffectiveFrom.Date <= headerData.GetDateTimeTValue(FCols.Date.ToString()))
                         .Where(rd => rd.ItemId.Equals(_productId.Id) || rd.ItemId.Equals(_productId.ParentId));
                if (filtered != null)
                {
                    List<DiscStructureMstData> _myList = filtered.ToList();
                    if (_myList != null && _myList.Count > 0)
                    {
                        if (_myList[0].DiscRate > 0)
                        {
                            rowdata.AssignKeyValue(FCols.DISCRATE.ToString(), _myList[0].DiscRate);
                        }
                        if (_myList[0].AddlDiscRate > 0)
                        {
                            rowdata.AssignKeyValue(FCols.ADDLDISCRATE.ToString(), _myList[0].AddlDiscRate);
                        }
                    }
                    else
                    {
                        rowdata.AssignKeyValue(FCols.DISCRATE.ToString(), Convert.ToDecimal(0));
                        rowdata.AssignKeyValue(FCols.DISC.ToString(), Convert.ToDecimal(0));
                        rowdata.AssignKeyValue(FCols.ADDLDISCRATE.ToString(), Convert.ToDecimal(0));
                    }
                }


            }
        }
        #endregion


        /// <summary>
        /// Rebuilds BillValue from the stored BvBfrRoundoff and Roundoff without rounding again, so
        /// a saved round-off is kept.
        /// </summary>
        public void BillValueAndBalanceCalculationInEditMode(FTransFeaturesData configData)
        {
            // A negative round-off subtracts its magnitude, so both branches come to BvBfrRoundoff
            // + Roundoff.
            if (configData._headerData.GetDecimalTValue(FCols.Roundoff.ToString()) < 0)
            {
                configData._headerData.AssignKeyValue(FCols.BillValue.ToString(), configData._headerData.GetDecimalTValue(FCols.BvBfrRoundoff.ToString()) - Math.Abs(configData._headerData.GetDecimalTValue(FCols.Roundoff.ToString())));
            }
            else
            {
                configData._headerData.AssignKeyValue(FCols.BillValue.ToString(), configData._headerData.GetDecimalTValue(FCols.BvBfrRoundoff.ToString()) + configData._headerData.GetDecimalTValue(FCols.Roundoff.ToString()));
            }

            decimal _cardValue = configData._headerData.GetDecimalTValue(FCols.CardValue.ToString());
            decimal _rcAmt = configData._headerData.GetDecimalTValue(FCols.RCAmt.ToString());
            decimal _totalCardValue;
            if (LoginUserOptions.EnableLoyalityPoints)
            {
                if (configData._headerData._MyDict.ContainsKey(FCols.CCValue.ToString()))
                {
                    decimal _ccValue = configData._headerData.GetDecimalTValue(FCols.CCValue.ToString());
                    _totalCardValue = _cardValue + _rcAmt + _ccValue;
                }
                else
                {
                    _totalCardValue = _cardValue + _rcAmt;
                }
            }
            else
            {
                _totalCardValue = _cardValue + _rcAmt;
            }

            // As in CalculateBalance, HBalance is only rewritten when IsChkPayment is false.
            if (!configData._headerData.GetBooleanTValue(FCols.IsChkPayment.ToString()))
            {
                configData._headerData.AssignKeyValue(FCols.HBalance.ToString(), configData._headerData.GetDecimalTValue(FCols.BillValue.ToString()) - _totalCardValue);
            }

        }
        /// <summary>
        /// Outside returns, ToPayAmt is forced to 0. Only returns carry BillValue less card values.
        /// HBalance (not saved, so a reopened invoice loads it as 0) is BillValue less card values,
        /// as in BillValueAndBalanceCalculationInEditMode.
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
            decimal _bv = configData._headerData.GetDecimalTValue(FCols.BillValue.ToString());
            decimal _cardValue = configData._headerData.GetDecimalTValue(FCols.CardValue.ToString());
            decimal _rcAmt = configData._headerData.GetDecimalTValue(FCols.RCAmt.ToString());

            decimal _totalCardValue = 0;
            if (LoginUserOptions.EnableLoyalityPoints)
            {
                decimal _ccValue = configData._headerData.GetDecimalTValue(FCols.CCValue.ToString());
                _totalCardValue = _cardValue + _rcAmt + _ccValue;
            }
            else
            {
                _totalCardValue = _cardValue + _rcAmt;
            }

            if (!configData._headerData.GetBooleanTValue(FCols.IsChkPayment.ToString()))
            {
                configData._headerData.AssignKeyValue(FCols.HBalance.ToString(), _bv - _totalCardValue);
            }

            if (configData._headerData.GetBooleanTValue(FCols.ChkReturn.ToString()))
            {
                configData._headerData.AssignKeyValue(FCols.ToPayAmt.ToString(), _bv - _totalCardValue);
            }
            else
            {
                configData._headerData.AssignKeyValue(FCols.ToPayAmt.ToString(), Convert.ToDecimal(0));
            }
        }

        /// <summary>
        /// Opens the online stock search report in a modal window 200 device-independent units
        /// smaller than the primary screen in each direction. ShowDialog blocks the caller until
        /// the window closes.
        /// </summary>
        public void OnlineStockSearchButtonPrpcess()
        {
            int _reportid = Convert.ToInt32(MenuItemId.ADM_RS_ONLINE_STOCK);
            OnlineStockSearchReportDesignUC _rpt = new OnlineStockSearchReportDesignUC();
            CustomWindow ww = new CustomWindow(new OnlineStockSearchReportUC(_reportid, _rpt.ReportDesign(), true), string.Empty, "Close", "Online Stock Search") { Height = SystemParameters.PrimaryScreenHeight - 200, Width = SystemParameters.PrimaryScreenWidth - 200 };
            ww.ShowDialog();
        }

        /// <summary>
        /// Builds, but does not run, a statement that deletes every FStockLedger row of the
        /// transaction. The caller executes the returned text.
        /// </summary>
        public string DeleteFStockLedgerData(long transid)
        {
            string _delQry = string.Empty;

            _delQry += " delete from dbo.FStockLedger where TransId = " + transid + "";


            return _delQry;
        }

        /// <summary>
        /// When multi units are on, fills the header HUnitId combo with the header product's base
        /// unit and alternative units, and selects the base unit. Without a product, the list is
        /// emptied and HUnitId is set to null.
        /// </summary>
        public void GetUnitsByProductId(FTransFeaturesData configData)
        {
            if (LoginUserFeatures.EnableMultiUnits)
            {
                object _ctrl = new LandevelDesignerHelper().GetControlByColumnName(configData.HeaderColsList.ToArray(), AccERPColNames.HUnitId.ToString());
                if (_ctrl != null)
                {
                    if (_ctrl is ComboBox)
                    {
                        ComboBox _cmbCtrl = _ctrl as ComboBox;
                        List<CommonMstData> _cList = new List<CommonMstData>();
                        // The combo's existing list is reused and cleared in place, so the same
                        // instance is bound again below.
                        if (_cmbCtrl.ItemsSource != null)
                        {
                            _cList = _cmbCtrl.ItemsSource as List<CommonMstData>;
                        }
                        if (_cList.Count > 0)
                        {
                            _cList.Clear();
                        }
                        long _product = configData._headerData.GetCMDTValue(FCols.ProductId.ToString()).Id;
                        if (_product > 0)
                        {
                            // A product with alternative units returns its base unit (IsBaseUnit
                            // 1) together with all alternatives, ordered by name. Otherwise only
                            // the base unit is returned.
                            string _dbQuery = @"declare @hproduct bigint set @hproduct=" + _product + @"

if exists(select MstId From dbo.MstAlternativeUnits where MstId = @hproduct)
Begin
select BaseUnitId as Id, dbo.MstName(BaseUnitId) as Name,1 as IsBaseUnit from dbo.MstBaseUnit Where MstId = @hproduct
union all 
select AlternativeUnitId as Id, dbo.MstName(AlternativeUnitId) as Name,0 as IsBaseUnit From dbo.MstAlternativeUnits where MstId = @hproduct
Order by Name
End
else
begin
select BaseUnitId as Id, dbo.MstName(BaseUnitId) as Name,1 as IsBaseUnit 
from dbo.MstBaseUnit Where MstId = @hproduct
order by Name
end";
                            DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(_dbQuery);
                            if (dt != null && dt.Rows.Count > 0)
                            {
                                // The id of the row flagged IsBaseUnit becomes the selected unit,
                                // and it stays 0 when no row is flagged.
                                long _isbaseUnit = 0;

                                for (int i = 0; i < dt.Rows.Count; i++)
                                {
                                    CommonMstData _cdata = new CommonMstData();
                                    _cdata.MstId = Convert.ToInt64(dt.Rows[i]["Id"]);
                                    _cdata.Name = dt.Rows[i]["Name"].ToString();
                                    _cdata.Id = _cdata.MstId;
                                    if (dt.Rows[i]["IsBaseUnit"].ToString().Equals("1"))
                                    {
                                        _isbaseUnit = _cdata.MstId;
                                    }
                                    _cList.Add(_cdata);
                                }
                                // ItemsSource is set to null first because assigning the same list
                                // instance again would not register as a change, so the combo
                                // would not rebind.
                                _cmbCtrl.ItemsSource = null;
                                _cmbCtrl.ItemsSource = _cList;
                                configData._headerData.AssignKeyValue(AccERPColNames.HUnitId.ToString(), _isbaseUnit);
                            }
                        }
                        else
                        {
                            _cmbCtrl.ItemsSource = _cList;
                            configData._headerData.AssignKeyValue(AccERPColNames.HUnitId.ToString(), null);
                        }
                    }
                }
            }
        }
    }
}
