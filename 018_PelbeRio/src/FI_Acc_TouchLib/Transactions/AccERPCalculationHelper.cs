/*
 * Computes the money values of a transaction held in FTransDynamicData dictionaries: per-row
 * gross, discount, price after discount (GMD), local assessable value, CGST/SGST/IGST amounts, AV
 * and Net, then header totals such as bill discount, value before round-off, bill value, balance,
 * excess buckets and refund. Row values follow a fixed chain in which each step reads the keys the
 * step before wrote: rates looked up through _fth, then gross, discount, GMD, local AV, tax
 * amounts and finally AV and Net. Header totals read the finished rows' Net through _dexph, so
 * body calculations come first, then CalculateBVBfrRoundoff, then CalculateBV and the balance and
 * refund methods. The header-row chain repeats the same steps on H-prefixed keys. Session options
 * and the logged-in user decide discount limits, discount structures and scheme slabs.
 */
using CalveRel.Constants;
using CalroVio.Enums;
using System;
using System.Collections.Generic;
using System.Linq;

using FI_TransDesigner.TransData;
using FI_TransDesigner.Helpers;

using CalveRel;
using System.Collections.ObjectModel;
using System.Windows;
using CalroVio;
using FI_Acc_TouchLib.Transactions.Models;
using System.Xml.Linq;
using FI_SessionLib.Helpers;
using FI_SessionLib.Constants;
using TellaDex.Helpers;

namespace FI_Acc_TouchLib.Transactions
{
    /// <summary>
    /// Keeps no results of its own: each method reads and writes keys in the row or header
    /// dictionaries it is given, so the order of calls decides which values a later step sees.
    /// </summary>
    public struct AccERPCalculationHelper
    {        
        /// <summary>
        /// Used for product properties, product rates, tax rates and SetRounoff.
        /// </summary>
        LandevelTransHelper _fth;
        /// <summary>
        /// Supplies the body row collection for a BFD, read by the all-rows method and the bill
        /// total.
        /// </summary>
        FIDevExpHelper _dexph;
        /// <summary>
        /// Gross is quantity times rate, unrounded; for example Qty 3 and Rate 20.5 give 61.5.
        /// </summary>
        public void GetGrossValue(FTransDynamicData rowData,string qtyName,string rateName,string grossName)
        {
            decimal _gValue = rowData.GetDecimalTValue(qtyName) * rowData.GetDecimalTValue(rateName);
            rowData.AssignKeyValue(grossName, _gValue);
        }

        /// <summary>
        /// Turns a discount percentage into an amount on the gross: Disc = Gross * rate / 100, so
        /// Gross 200 at rate 10 gives 20. A rate of 0 sets Disc to 0, and a row without the rate
        /// key is left untouched. A rate over the allowed limit zeroes both rate and amount rather
        /// than being clipped. headerData is not read.
        /// </summary>
        public void GetDiscValue(FTransDynamicData rowData,FTransDynamicData headerData,string discRateName,string discName,string grossName)
        {
            #region Non Disc Structure

            // Without discount structures, user id 1 may go up to 100 percent and every other user
            // up to the session's _userMaxDiscRate; for example with a max of 15, a rate of 20
            // clears both the rate and the discount.
            if (!FI_SessionLib.Constants.LoginUserOptions.EnableDiscStructures)
            {
                if(rowData._MyDict.ContainsKey(discRateName))
                {
                    decimal _discRate = rowData.GetDecimalTValue(discRateName);

                    if (_discRate != 0)
                    {
                        if (CalroVio.Enums.LoginUserSessionForDataLib._userId == 1)
                        {
                            if (_discRate <= 100)
                            {
                                rowData.AssignKeyValue(discName, (rowData.GetDecimalTValue(grossName) * _discRate) / 100);
                            }
                            else
                            {
                                rowData.AssignKeyValue(discRateName, 0);
                                rowData.AssignKeyValue(discName, 0);
                            }
                        }
                        else
                        {
                            if (_discRate <= FI_SessionLib.Constants.LoginUserSession._userMaxDiscRate)
                            {
                                rowData.AssignKeyValue(discName, (rowData.GetDecimalTValue(grossName) * _discRate) / 100);
                            }
                            else
                            {
                                rowData.AssignKeyValue(discRateName, 0);
                                rowData.AssignKeyValue(discName, 0);
                            }
                        }
                    }
                    else
                    {
                        rowData.AssignKeyValue(discName, 0);
                    }
                }
            }
            #endregion
            #region Disc structure

            else
            {
                // With discount structures on, a row whose SchemeRowData holds a linked row has
                // its rate and discount cleared by this check and is skipped.
                if (CheckIsSchemeRelatedRow(rowData, discRateName, discName))
                {
                    if (rowData._MyDict.ContainsKey(discRateName))
                    {
                        decimal _discRate = rowData.GetDecimalTValue(discRateName);

                        if (_discRate != 0)
                        {
                            if (CalroVio.Enums.LoginUserSessionForDataLib._userId == 1)
                            {
                                if (_discRate <= 100)
                                {
                                    rowData.AssignKeyValue(discName, (rowData.GetDecimalTValue(grossName) * _discRate) / 100);
                                }
                                else
                                {
                                    rowData.AssignKeyValue(discRateName, 0);
                                    rowData.AssignKeyValue(discName, 0);
                                }
                            }
                            else
                            {
                                // In this branch users other than id 1 have no rate limit; only
                                // user id 1 is held to 100 percent.
                                rowData.AssignKeyValue(discName, (rowData.GetDecimalTValue(grossName) * _discRate) / 100);
                            }
                        }
                        else
                        {
                            rowData.AssignKeyValue(discName, 0);
                        }
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// Passes straight through to CheckIsSchemeMainRow, including its side effect of clearing
        /// rate and discount on linked scheme rows.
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
        /// Returns false only when the SchemeRowData key holds an FTransDynamicData, and in that
        /// case first writes 0 to the rate and discount keys. A null or other value under
        /// SchemeRowData, an IsScheme flag of either value, or neither key all give true.
        /// </summary>
        private bool CheckIsSchemeMainRow(FTransDynamicData rowData, string discRateName, string discName)
        {
            if (rowData._MyDict.ContainsKey(AccERPColNames.SchemeRowData.ToString()))
            {
                object schemeObj = rowData.GetTValue(AccERPColNames.SchemeRowData.ToString());
                if (schemeObj != null)
                {
                    if (schemeObj is FTransDynamicData)
                    {
                        rowData.AssignKeyValue(discRateName, 0);
                        rowData.AssignKeyValue(discName, 0);
                        return false;
                    }
                }
            }
            else if (rowData._MyDict.ContainsKey(AccERPColNames.IsScheme.ToString()))
            {
                bool _isScheme = rowData.GetBooleanTValue(AccERPColNames.IsScheme.ToString());
                if (!_isScheme)
                {
                    return true;
                }
            }

            return true;
        }

        /// <summary>
        /// Same as CheckIsSchemeMainRow except that, when SchemeRowData is absent, a true IsScheme
        /// flag also returns false, without clearing anything. Because of the else-if, IsScheme is
        /// never read when the SchemeRowData key is present, even if its value is null.
        /// </summary>
        private bool CheckIsSchemeMainRowForDiscStructure(FTransDynamicData rowData, string discRateName, string discName)
        {
            if (rowData._MyDict.ContainsKey(AccERPColNames.SchemeRowData.ToString()))
            {
                object schemeObj = rowData.GetTValue(AccERPColNames.SchemeRowData.ToString());
                if (schemeObj != null)
                {
                    if (schemeObj is FTransDynamicData)
                    {
                        rowData.AssignKeyValue(discRateName, 0);
                        rowData.AssignKeyValue(discName, 0);
                        return false;
                    }
                }
            }
            else if (rowData._MyDict.ContainsKey(AccERPColNames.IsScheme.ToString()))
            {
                bool _isScheme = rowData.GetBooleanTValue(AccERPColNames.IsScheme.ToString());
                if (_isScheme == true)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Builds the figure before round-off: the sum of row Net values plus the CD amount, minus
        /// the existing bill discount. The bill discount is then worked out again on that figure
        /// and taken off once more. For example, with Net 1000, CD 0, and an old and new bill
        /// discount of 50 each, BvBfrRoundoff comes to 900.
        /// </summary>
        public void CalculateBVBfrRoundoff(BFD bfd, FTransFeaturesData configData, List<XElement> schdata)
        {
            // Rows come from the body grid's data source; an empty grid gives a total of 0, so the
            // result becomes CD minus the old and new bill discounts.
            List<FTransDynamicData> _lstRowData = _dexph.GetBodyDataSource(bfd).ToList();

            if (_lstRowData != null)
            {
                // The sum uses the rows' line totals (Net), which already include tax, not Gross.
                decimal _totalGross = _lstRowData.Sum(x => x.GetDecimalTValue(FCols.Net.ToString()));
                // Slabs in schdata are then matched against this figure after the old bill
                // discount, not against the raw Net total.
                decimal _netWithCD = CalculateNetWithCD(_totalGross, configData);
                CalculateBillDisc(configData, _netWithCD, schdata);
                // Reads the BillDisc that CalculateBillDisc has just written.
                decimal _beforeRndOff = _netWithCD - configData._headerData.GetDecimalTValue(AccERPColNames.BillDisc.ToString());
                configData._headerData.AssignKeyValue(FCols.BvBfrRoundoff.ToString(), _beforeRndOff);
            }
        }
        /// <summary>
        /// Bill value must be set before balance, since CalculateBalance reads BillValue.
        /// </summary>
        public void CalculateBillValueAndBalance(FTransFeaturesData configData)
        {
            CalculateBV(configData);
            CalculateBalance(configData);
        }

        /// <summary>
        /// Needs BvBfrRoundoff to be set first, by CalculateBVBfrRoundoff. SetRounoff is expected to
        /// store a signed Roundoff. A negative value lowers the bill value and a positive one raises
        /// it, so both branches come to BvBfrRoundoff plus Roundoff.
        /// </summary>
        public void CalculateBV(FTransFeaturesData configData)
        {
            // BvBfrRoundoff is the only input read here; running this before
            // CalculateBVBfrRoundoff works on a stale figure.
            decimal _beforeRndOff = configData._headerData.GetDecimalTValue(FCols.BvBfrRoundoff.ToString());
            _fth.SetRounoff(FCols.BillValue.ToString(), _beforeRndOff, configData._headerData);
            decimal _roundOff = configData._headerData.GetDecimalTValue(FCols.Roundoff.ToString());
            if (_roundOff < 0)
            {
                configData._headerData.AssignKeyValue(FCols.BillValue.ToString(), (_beforeRndOff - Math.Abs(_roundOff)));
            }
            else
            {
                configData._headerData.AssignKeyValue(FCols.BillValue.ToString(), (_beforeRndOff + _roundOff));
            }
        }

        /// <summary>
        /// Balance is BillValue minus cash and card and may go negative on overpayment; BillValue
        /// 500, Cash 400 and Card 150 give -50. When AmountReturn is true the existing Balance is
        /// left as it is.
        /// </summary>
        private void CalculateBalance(FTransFeaturesData configData)
        {
            decimal _cashAmount = configData._headerData.GetDecimalTValue(FCols.Cash.ToString());
            decimal _cardAmount = configData._headerData.GetDecimalTValue(FCols.Card.ToString());
            if (!configData._headerData.GetBooleanTValue(AccERPColNames.AmountReturn.ToString()))
            {
                configData._headerData.AssignKeyValue(FCols.Balance.ToString(), configData._headerData.GetDecimalTValue(FCols.BillValue.ToString()) - (_cashAmount + _cardAmount));
            }
        }

        /// <summary>
        /// Chooses a bill discount rate from scheme slabs and applies it to netBV, writing
        /// BillDiscRate and BillDisc to the header.
        /// </summary>
        public void CalculateBillDisc(FTransFeaturesData configData, decimal netBV, List<XElement> schdata)
        {
            #region CBD

            // With schemes off or no slab data, the rate already on the header is kept and only
            // the amount is recomputed.
            if (FI_SessionLib.Constants.LoginUserOptions.EnableSchemes && schdata != null && schdata.Count > 0)
            {
                // A slab matches when FromValue <= netBV <= ToValue, both ends inclusive; slabs
                // missing either attribute are ignored. Convert.ToDecimal throws on an attribute
                // value it cannot parse.
                List<XElement> _result = schdata.Where(x => x.Attribute("FromValue") != null
                                               && x.Attribute("ToValue") != null
                                               && Convert.ToDecimal(x.Attribute("FromValue").Value) <= netBV
                                               && Convert.ToDecimal(x.Attribute("ToValue").Value) >= netBV).ToList();

                if (_result != null && _result.Count > 0)
                {
                    // Only the first matching slab, in schdata order, is used. If it has no
                    // DiscPercentage the previous rate stays.
                    if (_result[0].Attribute("DiscPercentage") != null)
                    {
                        configData._headerData.AssignKeyValue(AccERPColNames.BillDiscRate.ToString(), Convert.ToDecimal(_result[0].Attribute("DiscPercentage").Value));
                    }
                }
                else
                {
                    // No slab covers netBV, so the scheme discount rate is removed.
                    configData._headerData.AssignKeyValue(AccERPColNames.BillDiscRate.ToString(), 0);
                }
            }

            #endregion

            // For example netBV 950 at a rate of 5 gives a BillDisc of 47.5, unrounded.
            configData._headerData.AssignKeyValue(AccERPColNames.BillDisc.ToString(), (netBV * configData._headerData.GetDecimalTValue(AccERPColNames.BillDiscRate.ToString())) / 100);

        }

        /// <summary>
        /// Tax amounts are LocalAV times each rate over 100, rounded to 6 decimals; LocalAV 100
        /// with CGST 9, SGST 9 and IGST 0 gives 9, 9 and 0.
        /// </summary>
        private void CalculateTaxes(FTransDynamicData rowData)
        {
            decimal _assVal = rowData.GetDecimalTValue(FCols.LocalAV.ToString());
            rowData.AssignKeyValue(FCols.CGST.ToString(), Math.Round((_assVal * rowData.GetDecimalTValue(FCols.CGSTRate.ToString())) / 100, 6));
            rowData.AssignKeyValue(FCols.SGST.ToString(), Math.Round((_assVal * rowData.GetDecimalTValue(FCols.SGSTRate.ToString())) / 100, 6));
            rowData.AssignKeyValue(FCols.IGST.ToString(), Math.Round((_assVal * rowData.GetDecimalTValue(FCols.IGSTRate.ToString())) / 100, 6));
        }
        /// <summary>
        /// Same arithmetic on the header-row keys, reading HLocalAV and writing the H-prefixed
        /// amounts.
        /// </summary>
        private void CalculateHTaxes(FTransDynamicData rowData)
        {
            decimal _assVal = rowData.GetDecimalTValue(FCols.HLocalAV.ToString());
            rowData.AssignKeyValue(FCols.HCGSTAmt.ToString(), Math.Round((_assVal * rowData.GetDecimalTValue(FCols.HCGSTRt.ToString())) / 100, 6));
            rowData.AssignKeyValue(FCols.HSGSTAmt.ToString(), Math.Round((_assVal * rowData.GetDecimalTValue(FCols.HSGSTRt.ToString())) / 100, 6));
            rowData.AssignKeyValue(FCols.HIGSTAmt.ToString(), Math.Round((_assVal * rowData.GetDecimalTValue(FCols.HIGSTRt.ToString())) / 100, 6));
        }

        /// <summary>
        /// Finds the taxable value inside a price. With inclusive on, the taxes are divided back
        /// out: price * 100 / (100 + rates), so GMD 118 with CGST 9 and SGST 9 gives 100. Otherwise
        /// the price itself is the local AV.
        /// </summary>
        internal void CalculateLocalAV(FTransDynamicData rowData,bool inclusive, string gmdName, string sgstRateName, string cgstRateName, string igstRateName, string localAVName)
        {
            // These are all 0 here, so the divisor comes to 100 plus the CGST, SGST and IGST
            // rates.
            decimal _cess = default(decimal), _cessQty = default(decimal), _tcsRate = default(decimal);

            decimal localAV, _gmdPrice, _cgstRate;

            _gmdPrice = rowData.GetDecimalTValue(gmdName);
            _cgstRate = rowData.GetDecimalTValue(cgstRateName);
            decimal _sgstRate = rowData.GetDecimalTValue(sgstRateName);
            decimal _igstRate = rowData.GetDecimalTValue(igstRateName);

            if (inclusive)
            {
                // Not rounded here; rounding to 6 decimals happens when the taxes, AV and Net are
                // stored.
                localAV = (_gmdPrice * 100) / (100 + _cgstRate + ((_cgstRate * (_cess + _cessQty)) / 100) + _sgstRate + _igstRate + _tcsRate);
            }
            else
            {
                localAV = _gmdPrice;
            }

            rowData.AddMemberToDict(localAVName, FDataTypes.Dbl.ToString(), localAV);
        }

        /// <summary>
        /// Fixes AV and Net once taxes are known. In inclusive mode the rounding gap between GMD
        /// and LocalAV plus taxes is pushed into AV, so Net comes back to GMD: GMD 118, LocalAV
        /// 100.000001 and taxes 9 and 9 give a gap of -0.000001, AV 100 and Net 118. Otherwise AV
        /// is LocalAV and Net adds the taxes on top.
        /// </summary>
        public void GetAssasbleValue(FTransDynamicData rowData,bool inclusive)
        {

            decimal _gmdPrice, _igstAmount, _cgstAmount, _sgstAmount, _localAV;

            _gmdPrice = rowData.GetDecimalTValue(FCols.GMD.ToString());
            _igstAmount = rowData.GetDecimalTValue(FCols.IGST.ToString());
            _cgstAmount = rowData.GetDecimalTValue(FCols.CGST.ToString());
            _sgstAmount = rowData.GetDecimalTValue(FCols.SGST.ToString());

            _localAV = rowData.GetDecimalTValue(FCols.LocalAV.ToString());

            if (inclusive)
            {
                decimal _roundOff = _gmdPrice - (_localAV + _sgstAmount + _cgstAmount + _igstAmount);
                rowData.AssignKeyValue(FCols.AV.ToString(), Math.Round(_localAV + _roundOff, 6));
                rowData.AssignKeyValue(FCols.Net.ToString(), Math.Round(rowData.GetDecimalTValue(FCols.AV.ToString()) + _sgstAmount + _cgstAmount + _igstAmount, 6));
            }
            else
            {
                rowData.AssignKeyValue(FCols.AV.ToString(), Math.Round(_localAV, 6));
                rowData.AssignKeyValue(FCols.Net.ToString(), Math.Round(_localAV + _sgstAmount + _cgstAmount + _igstAmount, 6));
            }
        }

        /// <summary>
        /// Header-row version: HGMPAftdisc takes the place of GMD, HLocalAV of LocalAV, and the
        /// results go to HAV and HNLC.
        /// </summary>
        public void GetHAssasbleValue(FTransDynamicData rowData,bool inclusive)
        {
            decimal _gmdPrice, _igstAmount, _cgstAmount, _sgstAmount, _localAV;

            _gmdPrice = rowData.GetDecimalTValue(FCols.HGMPAftdisc.ToString());
            _igstAmount = rowData.GetDecimalTValue(FCols.HIGSTAmt.ToString());
            _cgstAmount = rowData.GetDecimalTValue(FCols.HCGSTAmt.ToString());
            _sgstAmount = rowData.GetDecimalTValue(FCols.HSGSTAmt.ToString());

            _localAV = rowData.GetDecimalTValue(FCols.HLocalAV.ToString());

            if (inclusive)
            {
                decimal _roundOff = _gmdPrice - (_localAV + _sgstAmount + _cgstAmount + _igstAmount);
                rowData.AssignKeyValue(FCols.HAV.ToString(), Math.Round(_localAV + _roundOff, 6));
                rowData.AssignKeyValue(FCols.HNLC.ToString(), Math.Round(rowData.GetDecimalTValue(FCols.HAV.ToString()) + _sgstAmount + _cgstAmount + _igstAmount, 6));
            }
            else
            {
                rowData.AssignKeyValue(FCols.HAV.ToString(), Math.Round(_localAV, 6));
                rowData.AssignKeyValue(FCols.HNLC.ToString(), Math.Round(_localAV + _sgstAmount + _cgstAmount + _igstAmount, 6));
            }
        }

        /// <summary>
        /// GMD is gross minus discount amount, for example 200 - 20 = 180; it is not clamped, so a
        /// discount above gross gives a negative value.
        /// </summary>
        public void GetGMDValue(FTransDynamicData rowData, string grossName, string discName, string gmdName)
        {
            decimal _gross = rowData.GetDecimalTValue(grossName);
            decimal _disc = rowData.GetDecimalTValue(discName);
            decimal _gmd = _gross - _disc;
            rowData.AssignKeyValue(gmdName, _gmd);
        }

        /// <summary>
        /// Copies net landing cost, rate, MRP and discount rate from the product's price lookup
        /// into the given row keys, in their string form. A key missing from the lookup leaves that
        /// row value as it was.
        /// </summary>
        private void AssignProductRates(FTransDynamicData rowData, FTransDynamicData headerData, string productName, string nlcName, string rateName, string mrpName, string discRateName)
        {
            // The product Id comes from the row and the price list Id from the header.
            long _pId = rowData.GetCMDTValue(productName).Id;
            long _priceListId = headerData.GetCMDTValue(AccERPColNames.PriceListId.ToString()).Id;
            Dictionary<string, object> _productRates = _fth.GetProductRates(rowData, headerData, _pId, _priceListId);
            // An empty lookup zeroes all four values, so a product with no price entry ends with
            // rate 0 and therefore gross 0.
            if (_productRates.Count > 0)
            {
                string _nlc = String.Empty;
                if (_productRates.ContainsKey(FCols.NetLandingCost.ToString()))
                {
                    _nlc = _productRates[FCols.NetLandingCost.ToString()].ToString();
                }
                string _Rate = String.Empty;
                if (_productRates.ContainsKey(FCols.Rate.ToString()))
                {
                    _Rate = _productRates[FCols.Rate.ToString()].ToString();
                }
                string _MRP = String.Empty;
                if (_productRates.ContainsKey(FCols.MRP.ToString()))
                {
                    _MRP = _productRates[FCols.MRP.ToString()].ToString();
                }
                string _DiscRate = String.Empty;
                if (_productRates.ContainsKey(FCols.DiscRate.ToString()))
                {
                    _DiscRate = _productRates[FCols.DiscRate.ToString()].ToString();
                }
                if (!string.IsNullOrEmpty(_nlc))
                {
                    rowData.AssignKeyValue(nlcName, _nlc);
                }
                if (!string.IsNullOrEmpty(_Rate))
                {
                    rowData.AssignKeyValue(rateName, _Rate);
                }
                if (!string.IsNullOrEmpty(_MRP))
                {
                    rowData.AssignKeyValue(mrpName, _MRP);
                }
                if (!string.IsNullOrEmpty(_DiscRate))
                {
                    // The looked-up discount rate is applied only to rows that are neither scheme
                    // nor combo-scheme rows, so those keep their own rate.
                    if (rowData.GetBooleanTValue(AccERPColNames.IsScheme.ToString()) == false)
                    {
                        if (rowData.GetBooleanTValue(AccERPColNames.IsComboScheme.ToString()) == false)
                        {
                            rowData.AssignKeyValue(discRateName, _DiscRate);
                        }
                    }
                }
            }
            else
            {
                rowData.AssignKeyValue(nlcName, 0);
                rowData.AssignKeyValue(rateName, 0);
                rowData.AssignKeyValue(mrpName, 0);
                rowData.AssignKeyValue(discRateName, 0);
            }
        }

        /// <summary>
        /// Looks up the product's tax rates for the header's tax class and document date (as
        /// yyyyMMdd) and writes them to the row's rate keys.
        /// </summary>
        private void AssignTaxes(FTransDynamicData rowData, FTransDynamicData headerData, string productName, string sgstRateName, string cgstRateName, string igstRateName)
        {
            long _pId = rowData.GetCMDTValue(productName).Id;
            long _ledgerId = headerData.GetCMDTValue(FCols.TaxClassId.ToString()).Id;
            string _docDate = headerData.GetDateyyyyMMddTValue(FCols.Date.ToString());

            Dictionary<string, object> _productTaxRates = _fth.GetProductTaxRates(_ledgerId, _docDate, _pId, rowData);
            if (_productTaxRates.Count > 0)
            {
                string _sgstRate = String.Empty;
                if (_productTaxRates.ContainsKey(FCols.SGSTRate.ToString()))
                {
                    _sgstRate = _productTaxRates[FCols.SGSTRate.ToString()].ToString();
                }
                string _cgstRate = String.Empty;
                if (_productTaxRates.ContainsKey(FCols.CGSTRate.ToString()))
                {
                    _cgstRate = _productTaxRates[FCols.CGSTRate.ToString()].ToString();
                }
                string _igstRate = String.Empty;
                if (_productTaxRates.ContainsKey(FCols.IGSTRate.ToString()))
                {
                    _igstRate = _productTaxRates[FCols.IGSTRate.ToString()].ToString();
                }

                
                // All three rates are always written; a rate missing from the lookup is written as
                // an empty string, not 0.
                rowData.AssignKeyValue(sgstRateName, _sgstRate);
                rowData.AssignKeyValue(cgstRateName, _cgstRate);
                rowData.AssignKeyValue(igstRateName, _igstRate);

                ZRAHelper _zh = new ZRAHelper();

                // The tax rate code is copied only when the ZRA validation check returns true, and
                // a missing code is written as empty.
                if (_zh.ZRASmartInvoiceValidation())
                {
                    string _TaxRateCode = String.Empty;
                    if (_productTaxRates.ContainsKey(AccERPColNames.TaxRateCode.ToString()))
                    {
                        _TaxRateCode = _productTaxRates[AccERPColNames.TaxRateCode.ToString()].ToString();
                    }
                    rowData.AssignKeyValue(AccERPColNames.TaxRateCode.ToString(), _TaxRateCode);
                }
            }
            else
            {
                // No tax entry for the product: all three rates become 0.
                rowData.AssignKeyValue(sgstRateName, 0);
                rowData.AssignKeyValue(cgstRateName, 0);
                rowData.AssignKeyValue(igstRateName, 0);
            }
        }

        /// <summary>
        /// Public entry point for the header-row chain; it adds nothing to the private method.
        /// </summary>
        public void AccERPHeaderCalculations(FTransDynamicData rowData, FTransDynamicData headerData, bool productRates, bool taxRates, bool productProperties)
        {
            AccERPHearValuesCalculations(rowData, headerData, productRates, taxRates, productProperties);

        }

        /// <summary>
        /// Order matters. Rates feed gross, gross feeds discount, and discount feeds GMD. Tax rates
        /// must be set before the local AV, which comes before the tax amounts, which come before
        /// AV and Net.
        /// </summary>
        private void AccERPHearValuesCalculations(FTransDynamicData rowData, FTransDynamicData headerData, bool productRates, bool taxRates, bool productProperties)
        {
            // The header's Inclusive flag decides whether the H prices are treated as
            // tax-inclusive.
            bool _incFlag = headerData.GetBooleanTValue(FCols.Inclusive.ToString());

            if (productProperties == true)
            {
                _fth.SetProductProperties(rowData, FCols.HFProducts.ToString());
            }
            if (productRates == true)
            {
                AssignProductRates(rowData, headerData, FCols.HFProducts.ToString(),
                                                       FCols.HNlc.ToString(),
                                                       FCols.HRate.ToString(),
                                                       FCols.HMrp.ToString(),
                                                       FCols.HDiscRate.ToString());
            }
            // H-prefixed keys keep the header-row figures apart from the body rows' Qty, Rate and
            // Gross.
            GetGrossValue(rowData, FCols.HQty.ToString(), FCols.HRate.ToString(), FCols.HGross.ToString());
            GetDiscValue(rowData, headerData, FCols.HDiscRate.ToString(), FCols.HDisc.ToString(), FCols.HGross.ToString());
            GetGMDValue(rowData, FCols.HGross.ToString(), FCols.HDisc.ToString(), FCols.HGMPAftdisc.ToString());

            if (taxRates == true)
            {
                AssignTaxes(rowData, headerData, FCols.HFProducts.ToString(), FCols.HSGSTRt.ToString(), FCols.HCGSTRt.ToString(), FCols.HIGSTRt.ToString());
            }
            // The local AV key is a literal here; it must equal FCols.HLocalAV.ToString(), because
            // CalculateHTaxes and GetHAssasbleValue read that key.
            CalculateLocalAV(rowData, _incFlag, FCols.HGMPAftdisc.ToString(), FCols.HSGSTRt.ToString(), FCols.HCGSTRt.ToString(),FCols.HIGSTRt.ToString(), "HLocalAV");
            CalculateHTaxes(rowData);
            GetHAssasbleValue(rowData, _incFlag);
        }

        /// <summary>
        /// Runs the full body chain on every row of the body data source with the same header and
        /// flags; rows are changed in place.
        /// </summary>
        public void AccERPCalculationsForAllRows(BFD bfd, FTransDynamicData headerData, bool productRates, bool taxRates, bool productProperties, bool discStructure)
        {
            bool _incFlag = headerData.GetBooleanTValue(FCols.Inclusive.ToString());

            ObservableCollection<FTransDynamicData> _lstRowData = _dexph.GetBodyDataSource(bfd);
            for (int i = 0; i < _lstRowData.Count(); i++)
            {
                AccERPCalculations(_lstRowData[i], headerData, productRates, taxRates, productProperties, discStructure);
            }
        }

        public void AccERPCalculations(FTransDynamicData rowData, FTransDynamicData headerData, bool productRates, bool taxRates, bool productProperties, bool discStructure)
        {
            CalculateBodyValues(rowData, headerData, productRates, taxRates, productProperties, discStructure);
           
        }

        /// <summary>
        /// Same order as the header calculation. The discount structure sets DiscRate before
        /// GetDiscValue turns it into Disc. Combo-scheme rows skip the structure.
        /// </summary>
        private void CalculateBodyValues(FTransDynamicData rowData, FTransDynamicData headerData, bool productRates, bool taxRates, bool productProperties, bool discStructure)
        {
            bool _incFlag = headerData.GetBooleanTValue(FCols.Inclusive.ToString());
            if (productProperties == true)
            {
                _fth.SetProductProperties(rowData, FCols.Product.ToString());
            }
            if (productRates == true)
            {
                AssignProductRates(rowData, headerData, FCols.Product.ToString(),
                                                     FCols.NetLandingCost.ToString(),
                                                     FCols.Rate.ToString(),
                                                     FCols.MRP.ToString(),
                                                     FCols.DiscRate.ToString());
            }
            // Gross must exist before the structure runs, because the per-quantity path derives a
            // rate from Disc and Gross.
            GetGrossValue(rowData, FCols.Qty.ToString(), FCols.Rate.ToString(), FCols.Gross.ToString());

            if (discStructure)
            {
                // Combo-scheme rows keep the discount set for them and skip the structure lookup.
                if(rowData.GetBooleanTValue(AccERPColNames.IsComboScheme.ToString()) == false)
                {
                    CalucateDiscStrutrureByRowData(rowData, headerData);
                }
            }

            // Runs after the structure so the rate it chose becomes the Disc amount, subject to
            // the user limits in GetDiscValue.
            GetDiscValue(rowData, headerData, FCols.DiscRate.ToString(), FCols.Disc.ToString(), FCols.Gross.ToString());

            GetGMDValue(rowData, FCols.Gross.ToString(), FCols.Disc.ToString(), FCols.GMD.ToString());

            if (taxRates == true)
            {
                AssignTaxes(rowData, headerData, FCols.Product.ToString(), FCols.SGSTRate.ToString(), FCols.CGSTRate.ToString(), FCols.IGSTRate.ToString());
            }

            CalculateAfterGMDValues(rowData, headerData);
        }

        //for combo items
        public void CalculateGrossForCombo(FTransDynamicData rowData, FTransDynamicData headerData, bool productRates, bool productProperties)
        {
            // Stops at gross; no discount is computed, and CalculateTaxesForCombo later reads
            // whatever Disc the row holds by then.
            bool _incFlag = headerData.GetBooleanTValue(FCols.Inclusive.ToString());
            if (productProperties == true)
            {
                _fth.SetProductProperties(rowData, FCols.Product.ToString());
            }
            if (productRates == true)
            {
                AssignProductRates(rowData, headerData, FCols.Product.ToString(),
                                                     FCols.NetLandingCost.ToString(),
                                                     FCols.Rate.ToString(),
                                                     FCols.MRP.ToString(),
                                                     FCols.DiscRate.ToString());
            }
            GetGrossValue(rowData, FCols.Qty.ToString(), FCols.Rate.ToString(), FCols.Gross.ToString());
        }
        /// <summary>
        /// Continues a combo row from GMD using the Disc already on the row, then runs the tax and
        /// AV steps.
        /// </summary>
        public void CalculateTaxesForCombo(FTransDynamicData rowData, FTransDynamicData headerData, bool taxRates)
        {
            bool _incFlag = headerData.GetBooleanTValue(FCols.Inclusive.ToString());
            GetGMDValue(rowData, FCols.Gross.ToString(), FCols.Disc.ToString(), FCols.GMD.ToString());
            if (taxRates == true)
            {
                AssignTaxes(rowData, headerData, FCols.Product.ToString(), FCols.SGSTRate.ToString(), FCols.CGSTRate.ToString(), FCols.IGSTRate.ToString());
            }

            CalculateAfterGMDValues(rowData, headerData);
        }
        /// <summary>
        /// Shared tail of the body chains: LocalAV from GMD, then tax amounts from LocalAV, then AV
        /// and Net. The three must run in this order because each reads the keys the one before
        /// wrote.
        /// </summary>
        public void CalculateAfterGMDValues(FTransDynamicData rowData, FTransDynamicData headerData)
        {
            bool _incFlag = headerData.GetBooleanTValue(FCols.Inclusive.ToString());

            CalculateLocalAV(rowData, _incFlag, FCols.GMD.ToString(), FCols.SGSTRate.ToString(), FCols.CGSTRate.ToString(), FCols.IGSTRate.ToString(), FCols.LocalAV.ToString());
            CalculateTaxes(rowData);
            GetAssasbleValue(rowData, _incFlag);
        }

        /// <summary>
        /// For non-credit bills, any unpaid amount is placed in exactly one bucket, chosen in this
        /// order: customer advance, then wallet, then local account, then the default. Balance
        /// becomes 0. For credit bills, all buckets are cleared and Balance equals BillValue minus
        /// payments.
        /// </summary>
        public void AssignCashCardValues(FTransFeaturesData configData)
        {
            decimal _net, _matching, _localAccount;

            LandevelDesignerHelper dtdh = new LandevelDesignerHelper();

            dtdh.GetBFD(FTabs.SIRBody.ToString(), configData);

            _net = configData._headerData.GetDecimalTValue(FCols.BillValue.ToString());

            decimal _matchingAmt = configData._headerData.GetDecimalTValue(FCols.Cash.ToString());
            decimal _matchingCard = configData._headerData.GetDecimalTValue(FCols.Card.ToString());

            // Matching is what the customer paid, cash plus card; BillValue 500 with Cash 300 and
            // Card 0 leaves 200 to place.
            _matching = _matchingAmt + _matchingCard;

            // A credit bill carries the unpaid amount as Balance instead of placing it in any
            // bucket.
            if (configData._headerData.GetBooleanTValue(FCols.CreditTransaction.ToString()) == true)
            {
                configData._headerData.AssignKeyValue(FCols.ExAsAdClAmt.ToString(), 0);
                configData._headerData.AssignKeyValue(FCols.ExAsAdWaAmt.ToString(), 0);
                configData._headerData.AssignKeyValue(FCols.ExAsAdLaAmt.ToString(), 0);
                configData._headerData.AssignKeyValue(FCols.ExAsSaCaAmt.ToString(), 0);
                configData._headerData.AssignKeyValue(FCols.ExAsSaCdAmt.ToString(), 0);

                configData._headerData.AssignKeyValue(FCols.Balance.ToString(), _net - _matching);
            }
            else
            {
                // Only a positive unpaid amount is placed; when payments cover or exceed the bill,
                // every bucket and Balance are set to 0.
                if (_net - _matching > 0)
                {
                    if (configData._headerData.GetBooleanTValue(FCols.AllowExcessAsAdvCustomer.ToString()) == true)
                    {
                        configData._headerData.AssignKeyValue(FCols.ExAsAdClAmt.ToString(), 0);
                        configData._headerData.AssignKeyValue(FCols.ExAsAdWaAmt.ToString(), (_net - _matching));
                        configData._headerData.AssignKeyValue(FCols.ExAsAdLaAmt.ToString(), 0);
                        configData._headerData.AssignKeyValue(FCols.ExAsSaCaAmt.ToString(), 0);
                        configData._headerData.AssignKeyValue(FCols.ExAsSaCdAmt.ToString(), 0);
                        configData._headerData.AssignKeyValue(FCols.Balance.ToString(), 0);
                    }
                    else if (configData._headerData.GetBooleanTValue(FCols.AllowExcessAsWallet.ToString()) == true)
                    {
                        configData._headerData.AssignKeyValue(FCols.ExAsAdClAmt.ToString(), 0);
                        configData._headerData.AssignKeyValue(FCols.ExAsAdWaAmt.ToString(), 0);
                        configData._headerData.AssignKeyValue(FCols.ExAsAdLaAmt.ToString(), (_net - _matching));
                        configData._headerData.AssignKeyValue(FCols.ExAsSaCaAmt.ToString(), 0);
                        configData._headerData.AssignKeyValue(FCols.ExAsSaCdAmt.ToString(), 0);
                        configData._headerData.AssignKeyValue(FCols.Balance.ToString(), 0);
                    }
                    else if (configData._headerData.GetBooleanTValue(FCols.AllowExcessAsLocalAccount.ToString()) == true)
                    {
                        configData._headerData.AssignKeyValue(FCols.ExAsAdClAmt.ToString(), 0);
                        configData._headerData.AssignKeyValue(FCols.ExAsAdWaAmt.ToString(), 0);
                        configData._headerData.AssignKeyValue(FCols.ExAsAdLaAmt.ToString(), 0);
                        configData._headerData.AssignKeyValue(FCols.ExAsSaCaAmt.ToString(), (_net - _matching));
                        configData._headerData.AssignKeyValue(FCols.ExAsSaCdAmt.ToString(), 0);
                        configData._headerData.AssignKeyValue(FCols.Balance.ToString(), 0);
                    }
                    else
                    {
                        configData._headerData.AssignKeyValue(FCols.ExAsAdClAmt.ToString(), (_net - _matching));
                        configData._headerData.AssignKeyValue(FCols.ExAsAdWaAmt.ToString(), 0);
                        configData._headerData.AssignKeyValue(FCols.ExAsAdLaAmt.ToString(), 0);
                        configData._headerData.AssignKeyValue(FCols.ExAsSaCaAmt.ToString(), 0);
                        configData._headerData.AssignKeyValue(FCols.ExAsSaCdAmt.ToString(), 0);
                        configData._headerData.AssignKeyValue(FCols.Balance.ToString(), 0);
                    }
                }
                else
                {
                    configData._headerData.AssignKeyValue(FCols.ExAsAdClAmt.ToString(), 0);
                    configData._headerData.AssignKeyValue(FCols.ExAsAdWaAmt.ToString(), 0);
                    configData._headerData.AssignKeyValue(FCols.ExAsAdLaAmt.ToString(), 0);
                    configData._headerData.AssignKeyValue(FCols.ExAsSaCaAmt.ToString(), 0);
                    configData._headerData.AssignKeyValue(FCols.ExAsSaCdAmt.ToString(), 0);
                    configData._headerData.AssignKeyValue(FCols.Balance.ToString(), 0);
                }
            }
        }

        /// <summary>
        /// Adds the CD amount and takes off the header's current BillDisc; net 1000, CD 20 and
        /// BillDisc 50 give 970. Nothing is rounded.
        /// </summary>
        public decimal CalculateNetWithCD(decimal net, FTransFeaturesData configData)
        {

            //bill discount
            decimal _bDisc = configData._headerData.GetDecimalTValue(FCols.BillDisc.ToString());
            decimal _totalCDAmt = configData._headerData.GetDecimalTValue(FCols.CDAmount.ToString());

            return net + _totalCDAmt - _bDisc;
        }

        /// <summary>
        /// Skipped for credit bills. The refund is what the buckets exceed the unpaid amount by.
        /// For example, with BillValue 500, paid 300 and buckets of 250, the refund is 50 and
        /// Balance is 0. When BillValue is negative, all bucket totals are refunded.
        /// </summary>
        public void CalculateRefund(FTransDynamicData headerData)
        {
            // Credit bills keep their Balance and refund bucket as they are.
            if (headerData.GetBooleanTValue(FCols.CreditTransaction.ToString()) != true)
            {
                decimal _net = headerData.GetDecimalTValue(FCols.BillValue.ToString());
                decimal _matchingAmt = headerData.GetDecimalTValue(FCols.Cash.ToString());
                decimal _matchingCard = headerData.GetDecimalTValue(FCols.Card.ToString());

                decimal _matching = _matchingAmt + _matchingCard;

                // These four are the buckets written by AssignCashCardValues; the fifth,
                // ExAsSaCdAmt, receives the refund.
                decimal cashAmt = headerData.GetDecimalTValue(FCols.ExAsAdClAmt.ToString());
                decimal cardAmt = headerData.GetDecimalTValue(FCols.ExAsAdWaAmt.ToString());
                decimal adAmt = headerData.GetDecimalTValue(FCols.ExAsAdLaAmt.ToString());
                decimal laAmt = headerData.GetDecimalTValue(FCols.ExAsSaCaAmt.ToString());


                if (_net >= 0)
                {
                    // Compares the bucket total with what is still unpaid. When payments already
                    // exceed the bill, the unpaid figure is negative, so the overpayment becomes
                    // refund too: BillValue 300, paid 400 and empty buckets give a refund of 100.
                    if ((cashAmt + cardAmt + adAmt + laAmt) >= (_net - _matching))
                    {
                        headerData.AssignKeyValue(FCols.ExAsSaCdAmt.ToString(), (cashAmt + cardAmt + adAmt + laAmt) - (_net - _matching));
                        headerData.AssignKeyValue(FCols.Balance.ToString(), 0);
                    }
                    else if ((cashAmt + cardAmt + adAmt + laAmt) < _net)
                    {
                        headerData.AssignKeyValue(FCols.ExAsSaCdAmt.ToString(), 0);
                        headerData.AssignKeyValue(FCols.Balance.ToString(), _net - _matching - (cashAmt + cardAmt + adAmt + laAmt));
                    }
                }
                else
                {
                    headerData.AssignKeyValue(FCols.ExAsSaCdAmt.ToString(), (cashAmt + cardAmt + adAmt + laAmt));
                    headerData.AssignKeyValue(FCols.Balance.ToString(), 0);
                }
            }
        }
        
        /// <summary>
        /// Splits the gap between the entered Qty and SystemQty into an add side and a less side.
        /// Qty 12 against 10 gives DiffQty 2, DiffAdd 2, stock-in 2 and the less side 0; Qty 7
        /// against 10 gives DiffLess 3 and stock-out 3. A zero gap takes the add branch with all
        /// values 0.
        /// </summary>
        public void CalculateDifFIQty(FTransDynamicData rowdata)
        {
            decimal _fiQty = rowdata.GetDecimalTValue(FCols.Qty.ToString());
            decimal _systemQty = rowdata.GetDecimalTValue(AccERPColNames.SystemQty.ToString());

            decimal _difQty = _fiQty - _systemQty;

            rowdata.AssignKeyValue(AccERPColNames.DiffQty.ToString(), _fiQty - _systemQty);

            if(_difQty >= 0)
            {
                rowdata.AssignKeyValue(AccERPColNames.DiffAdd.ToString(), _difQty);
                rowdata.AddMemberToDict(AccERPColNames.DiffQtyInForStockPosting.ToString(), FDataTypes.Dbl.ToString(), _difQty);
                rowdata.AssignKeyValue(AccERPColNames.DiffLess.ToString(), 0);
                rowdata.AssignKeyValue(AccERPColNames.DiffQtyOutForStockPosting.ToString(), 0);
            }
            else
            {
                rowdata.AssignKeyValue(AccERPColNames.DiffLess.ToString(), Math.Abs(_difQty));
                rowdata.AddMemberToDict(AccERPColNames.DiffQtyOutForStockPosting.ToString(), FDataTypes.Dbl.ToString(), Math.Abs(_difQty));
                rowdata.AssignKeyValue(AccERPColNames.DiffAdd.ToString(), 0);
                rowdata.AssignKeyValue(AccERPColNames.DiffQtyInForStockPosting.ToString(), 0);
            }
        }

        /// <summary>
        /// Uses the first structure master entry for the header's structure to choose between
        /// value-based and quantity-based slabs. When no entry is found, DiscRate, Disc and
        /// AddlDiscRate are cleared.
        /// </summary>
        public void CalucateDiscStrutrureByRowData(FTransDynamicData rowdata, FTransDynamicData headerData)
        {
            // Scheme rows and rows linked to a scheme row are left to their scheme; for linked
            // rows the check has already cleared DiscRate and Disc.
            if (CheckIsSchemeMainRowForDiscStructure(rowdata, FCols.DiscRate.ToString(), FCols.Disc.ToString()))
            {
                long discStrucId = headerData.GetCMDTValue(AccERPColNames.DiscStructure.ToString()).Id;

                // Entries come from the session-wide structure list and are matched on the
                // header's structure Id.
                var filterList = FI_SessionLib.Constants.LoginUserSession._discStructureMstDataList.Where(x => x.MstId.Equals(discStrucId)).ToList();
                if (filterList != null && filterList.Count > 0)
                {
                    // Only the first matching entry's QtyBase sets the mode: 0 means value-based,
                    // any other value means quantity slabs.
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
                    rowdata.AssignKeyValue(FCols.DiscRate.ToString(), 0);
                    rowdata.AssignKeyValue(FCols.Disc.ToString(), 0);
                    rowdata.AssignKeyValue(AccERPColNames.AddlDiscRate.ToString(), 0);
                }
            }
        }

        /// <summary>
        /// Picks the quantity slab in force on the document date for the row's product or its
        /// parent. Rows with no product Id or a quantity of 0 or less are not touched.
        /// </summary>
        private void CalucateDiscStructurebyQtyBase(FTransDynamicData rowdata, List<DiscStructureMstData> filterList, FTransDynamicData headerData)
        {
            CommonMstData _pid = rowdata.GetCMDTValue(FCols.Product.ToString());
            decimal qty = rowdata.GetDecimalTValue(FCols.Qty.ToString());

            if (_pid.Id > 0 && qty > 0)
            {
                // The second OrderByDescending replaces the first as the main order; Enumerable
                // sorting is stable, so entries with equal Qty stay newest EffectiveFrom first.
                // After the filters, the first entry is the largest slab not above the row
                // quantity: with slabs at 10 and 20 and Qty 15, the 10 slab wins.
                var Itemrows = filterList.OrderByDescending(rd => rd.EffectiveFrom).OrderByDescending(rd => rd.Qty).Where(rd => rd.EffectiveFrom.Date <= headerData.GetDateTimeTValue(FCols.Date.ToString())).Where(rd => rd.Qty <= qty).Where(rd => rd.ItemId.Equals(_pid.Id) || rd.ItemId.Equals(_pid.ParentId));
                if (Itemrows != null)
                {
                    var discStruc = Itemrows.ToList();
                    if (discStruc != null && discStruc.Count > 0)
                    {
                        if (discStruc[0].DiscPerQty > 0 || discStruc[0].DiscRate > 0)
                        {
                            if (discStruc[0].DiscRate > 0)
                            {
                                rowdata.AssignKeyValue(FCols.DiscRate.ToString(), discStruc[0].DiscRate);
                            }

                            // The per-quantity discount runs after the rate, so it wins when both
                            // are set. DiscPerQty 2 and Qty 15 give Disc 30, DiscRate is then
                            // derived from Disc and Gross through DiscRateCalculation, and
                            // GetDiscValue later rebuilds Disc from that rate.
                            if (discStruc[0].DiscPerQty > 0)
                            {
                                rowdata.AssignKeyValue(FCols.DiscRate.ToString(), 0);
                                rowdata.AssignKeyValue(FCols.Disc.ToString(), discStruc[0].DiscPerQty * rowdata.GetDecimalTValue(FCols.Qty.ToString()));
                                AccERPTransHelper _atran = new AccERPTransHelper();
                                decimal _disRate = _atran.DiscRateCalculation(rowdata.GetDecimalTValue(FCols.Disc.ToString()), rowdata.GetDecimalTValue(FCols.Gross.ToString()));
                                rowdata.AssignKeyValue(FCols.DiscRate.ToString(), _disRate);
                            }
                        }
                        // AddlDiscRate is set only when positive; a zero on the slab leaves the
                        // row's earlier value.
                        if (discStruc[0].AddlDiscRate > 0)
                        {
                            rowdata.AssignKeyValue(AccERPColNames.AddlDiscRate.ToString(), discStruc[0].AddlDiscRate);
                        }
                    }
                    else
                    {
                        // No slab applies, so rate, amount and additional rate are cleared and a
                        // discount from an earlier quantity does not linger.
                        rowdata.AssignKeyValue(FCols.DiscRate.ToString(), 0);
                        rowdata.AssignKeyValue(FCols.Disc.ToString(), 0);
                        rowdata.AssignKeyValue(AccERPColNames.AddlDiscRate.ToString(), 0);
                    }
                }
            }
        }

        /// <summary>
        /// Value-based mode: takes the newest entry in force on the document date for the product
        /// or its parent, with no quantity test. As in the quantity mode, rows without a product Id
        /// or with quantity 0 or less are unchanged.
        /// </summary>
        private void CalucateDiscStructure(FTransDynamicData rowdata, List<DiscStructureMstData> filterList, FTransDynamicData headerData)
        {
            CommonMstData _pid = rowdata.GetCMDTValue(FCols.Product.ToString());
            decimal qty = rowdata.GetDecimalTValue(FCols.Qty.ToString());

            if (_pid.Id > 0 && qty > 0)
            {
                var Itemrows = filterList.OrderByDescending(rd => rd.EffectiveFrom).Where(rd => rd.EffectiveFrom.Date <= headerData.GetDateTimeTValue(FCols.Date.ToString())).Where(rd => rd.ItemId.Equals(_pid.Id) || rd.ItemId.Equals(_pid.ParentId));
                if (Itemrows != null)
                {
                    var discStruc = Itemrows.ToList();
                    if (discStruc != null && discStruc.Count > 0)
                    {
                        // A zero rate on the entry leaves the row's current DiscRate in place.
                        if (discStruc[0].DiscRate > 0)
                        {
                            rowdata.AssignKeyValue(FCols.DiscRate.ToString(), discStruc[0].DiscRate);
                        }
                        if (discStruc[0].AddlDiscRate > 0)
                        {
                            rowdata.AssignKeyValue(AccERPColNames.AddlDiscRate.ToString(), discStruc[0].AddlDiscRate);
                        }
                    }
                    else
                    {
                        rowdata.AssignKeyValue(FCols.DiscRate.ToString(), 0);
                        rowdata.AssignKeyValue(FCols.Disc.ToString(), 0);
                        rowdata.AssignKeyValue(AccERPColNames.AddlDiscRate.ToString(), 0);
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds BillValue from the stored BvBfrRoundoff and Roundoff without working out the
        /// round-off again. Balance always becomes BillValue minus payments, whatever the credit
        /// flag says.
        /// </summary>
        public void BillValueAndBalanceCalculationInEditMode(FTransFeaturesData configData)
        {
            if(configData._headerData.GetDecimalTValue(FCols.Roundoff.ToString())<0)
            {
                configData._headerData.AssignKeyValue(FCols.BillValue.ToString(), (configData._headerData.GetDecimalTValue(FCols.BvBfrRoundoff.ToString()) - Math.Abs(configData._headerData.GetDecimalTValue(FCols.Roundoff.ToString()))));
            }
            else
            {
                configData._headerData.AssignKeyValue(FCols.BillValue.ToString(), (configData._headerData.GetDecimalTValue(FCols.BvBfrRoundoff.ToString()) + configData._headerData.GetDecimalTValue(FCols.Roundoff.ToString())));
            }

            decimal _cashAmount = configData._headerData.GetDecimalTValue(FCols.Cash.ToString());
            decimal _cardAmount = configData._headerData.GetDecimalTValue(FCols.Card.ToString());
            // For example BvBfrRoundoff 499.6 and Roundoff 0.4 give BillValue 500; with Cash 300
            // and Card 100, Balance is 100.
            configData._headerData.AssignKeyValue(FCols.Balance.ToString(), configData._headerData.GetDecimalTValue(FCols.BillValue.ToString()) - (_cashAmount + _cardAmount));
        }
        /// <summary>
        /// Same BillValue rebuild. Balance is kept only for credit bills and is 0 otherwise.
        /// </summary>
        public void CalculateBalanceForSIInEditMode(FTransFeaturesData configData)
        {
            if (configData._headerData.GetDecimalTValue(FCols.Roundoff.ToString()) < 0)
            {
                configData._headerData.AssignKeyValue(FCols.BillValue.ToString(), (configData._headerData.GetDecimalTValue(FCols.BvBfrRoundoff.ToString()) - Math.Abs(configData._headerData.GetDecimalTValue(FCols.Roundoff.ToString()))));
            }
            else
            {
                configData._headerData.AssignKeyValue(FCols.BillValue.ToString(), (configData._headerData.GetDecimalTValue(FCols.BvBfrRoundoff.ToString()) + configData._headerData.GetDecimalTValue(FCols.Roundoff.ToString())));
            }

            decimal _bv = configData._headerData.GetDecimalTValue(FCols.BillValue.ToString());
            decimal _cashAmount = configData._headerData.GetDecimalTValue(FCols.Cash.ToString());
            decimal _cardAmount = configData._headerData.GetDecimalTValue(FCols.Card.ToString());
            decimal _matching = _cashAmount + _cardAmount;
            // For example BvBfrRoundoff 1000.3 and Roundoff -0.3 give BillValue 1000; a credit
            // bill with 600 paid keeps Balance 400.
            if (configData._headerData.GetBooleanTValue(FCols.CreditTransaction.ToString()) == true)
            {
                configData._headerData.AssignKeyValue(FCols.Balance.ToString(), (_bv - _matching));
            }
            else
            {
                configData._headerData.AssignKeyValue(FCols.Balance.ToString(), 0);
            }
        }
    }
}
