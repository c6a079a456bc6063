/*
 * Computes the amounts for each row and for the header of a transaction grid, working from the
 * rows' dictionaries of named columns. FinCalculations takes a row through an optional HSN lookup,
 * rate lookup (AssignTaxes), GetAfterAVCalculation, SetInclFields and currency conversion.
 * CalculateBillValue then sums the rows' Net values into the header bill value, round-off and
 * balance. Each step reads columns that an earlier step wrote, so the order of calls matters.
 * Other members fill party details and account type ids from database queries, clear bill
 * adjustments after a contra account change, and check for duplicate contra accounts and
 * over-adjusted bills, showing a warning when a check fails.
 */
using System;
using System.Collections.Generic;
using CalroVio.Enums;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using System.Collections.ObjectModel;
using System.Linq;
using System.Data;
using CalveRel.Constants;
using FI_TransDesigner;
using BelveLin.Helpers;
using FI_MessageLib.Helper;

namespace GalveFen.Transactions
{
    /// <summary>
    /// Holds no data of its own beyond the two helpers; every result is written back into the
    /// FTransDynamicData dictionaries passed in.
    /// </summary>
    public struct FinCalculationHelper
    {
        /// <summary>
        /// Used here for the product tax rate lookup and for SetRounoff, which writes rounded
        /// header totals.
        /// </summary>
        FusilTransHelper _fth;
        /// <summary>
        /// Used here to reach grid bodies: it gets the body rows of a BFD, resolves a BFD for a
        /// tab, and clears a body.
        /// </summary>
        FIDevExpHelper _dexph;

        #region calculate taxes

        /// <summary>
        /// Each tax is AssesAmt times its rate over 100, rounded to six decimals. With AssesAmt 100
        /// and rates 9, 9 and 0, this gives CGST 9, SGST 9 and IGST 0. It reads AssesAmt, so
        /// CalculateLocalAV must run first or the taxes come from an old value.
        /// </summary>
        private void CalculateTaxes(FTransDynamicData rowData)
        {
            var amt = rowData.GetDecimalTValue(FCols.AssesAmt.ToString());

            rowData.AssignKeyValue(FCols.CGST.ToString(), Math.Round(amt * rowData.GetDecimalTValue(FCols.CGSTRate.ToString()) / 100, 6));
            rowData.AssignKeyValue(FCols.SGST.ToString(), Math.Round(amt * rowData.GetDecimalTValue(FCols.SGSTRate.ToString()) / 100, 6));
            rowData.AssignKeyValue(FCols.IGST.ToString(), Math.Round(amt * rowData.GetDecimalTValue(FCols.IGSTRate.ToString()) / 100, 6));
        }

        #endregion calculate taxes

        #region Calculate AssesssableValue

        /// <summary>
        /// Writes AssesAmt, the pre-tax base. For inclusive prices the base is taken out of the
        /// entered amount; for exclusive prices it is the amount itself.
        /// </summary>
        internal void CalculateLocalAV(FTransDynamicData rowData, bool inclusive)
        {
            decimal igst, cgst, sgst;

            // These three locals are set to zero here and never reassigned, so in the formula
            // below the terms that use them add nothing.
            igst = cgst = sgst = default(decimal);
            var amt = rowData.GetDecimalTValue(FinColNames.Amount.ToString());
            var cgstp = rowData.GetDecimalTValue(FCols.CGSTRate.ToString());
            var sgstp = rowData.GetDecimalTValue(FCols.SGSTRate.ToString());
            var igstp = rowData.GetDecimalTValue(FCols.IGSTRate.ToString());

            decimal AV = 0;
            if (inclusive)
            {
                // With igst, cgst and sgst at zero, this reduces to amt * 100 / (100 + cgstp +
                // sgstp + igstp). For example, 118 with rates 9, 9 and 0 gives 118 * 100 / 118 =
                // 100.
                AV = amt * 100 / (100 + cgstp + cgstp * (igst + cgst) / 100 + sgstp + igstp + sgst);
            }
            else
            {
                AV = amt;
            }
            // AddMemberToDict is used here rather than AssignKeyValue, and the Decimal type name
            // is passed with the value.
            rowData.AddMemberToDict(FCols.AssesAmt.ToString(), FDataTypes.Decimal.ToString(), AV);
        }


        /// <summary>
        /// computes and assigns assesable value for row
        /// </summary>
        /// <param name="rowData"></param>
        /// <param name="inclusive"></param>
        public void GetAssasbleValue(FTransDynamicData rowData, bool inclusive)
        {
            // Reads AssesAmt from CalculateLocalAV and the tax amounts from CalculateTaxes.
            // Calling it before those two would build AvAmount and Net from old values.
            var amt = rowData.GetDecimalTValue(FinColNames.Amount.ToString());
            var cgstp = rowData.GetDecimalTValue(FCols.CGSTRate.ToString());
            var cgstValue = rowData.GetDecimalTValue(FCols.CGST.ToString());
            var sgstp = rowData.GetDecimalTValue(FCols.SGSTRate.ToString());
            var sgstValue = rowData.GetDecimalTValue(FCols.SGST.ToString());
            var igstp = rowData.GetDecimalTValue(FCols.IGSTRate.ToString());
            var igstValue = rowData.GetDecimalTValue(FCols.IGST.ToString());
            var localAV = rowData.GetDecimalTValue(FCols.AssesAmt.ToString());

            if (inclusive)
            {
                // temp is whatever is left after the six-decimal tax rounding. For example, with
                // 118, AV 100 and taxes 9 + 9, temp is 0. Any rounding drift goes into AvAmount.
                decimal temp = (amt - (localAV + sgstValue + cgstValue + igstValue));
                // localAV + temp equals amt minus all tax amounts, so in the inclusive case
                // Net below comes back to the entered amount.
                rowData.AssignKeyValue(FCols.AvAmount.ToString(), Math.Round((localAV + temp), 6));
                // Net is read back from the AvAmount just stored, so it uses the rounded figure.
                rowData.AssignKeyValue(FCols.Net.ToString(), Math.Round((rowData.GetDecimalTValue(FCols.AvAmount.ToString()) + sgstValue + cgstValue + igstValue), 6));
            }
            else
            {
                // For exclusive prices, tax is added on top: 100 with 18 tax gives a Net of
                // 118.
                rowData.AssignKeyValue(FCols.AvAmount.ToString(), Math.Round(localAV, 6));
                // Here AvAmount equals AssesAmt, rounded. Net is that base plus all three tax
                // amounts.
                rowData.AssignKeyValue(FCols.Net.ToString(), Math.Round((localAV + sgstValue + cgstValue + igstValue), 6));
            }
        }

        #endregion Calculate AssesssableValue

        #region Assign SgstPercent and CgstPercent ,Igstpercent

        /// <summary>
        /// Assign SgstPercent and CgstPercent ,Igstpercent for row
        /// </summary>
        /// <param name="rowData"></param>
        /// <param name="headerData"></param>
        private void AssignTaxes(FTransDynamicData rowData, FTransDynamicData headerData)
        {
            // The rate lookup is keyed by the row's contra account id, the header's party address
            // id and the document date in yyyyMMdd form.
            var productId = rowData.GetCMDTValue(FinColNames.ContraAccountId.ToString()).Id;
            var godownId = rowData.GetCMDTValue(FCols.WarehouseId.ToString()).Id;
            var deliveryLocId = headerData.GetCMDTValue(FCols.PartyAddId.ToString()).Id;
            string deliveryDate = headerData.GetDateyyyyMMddTValue(FCols.DocumentDate.ToString());
            Dictionary<string, object> taxesDict = new Dictionary<string, object>();
            // The dictionary built on the line above is replaced by the lookup result. If that
            // result were null, the Count check below would throw.
            taxesDict = _fth.GetProductTaxRatesForAccounts(deliveryLocId, deliveryDate, productId);
            if (taxesDict.Count > 0)
            {
                string igstp, cgstp, sgstp;
                // A rate missing from the lookup result is written as an empty string, not as
                // zero.
                igstp = cgstp = sgstp = string.Empty;

                if (taxesDict.ContainsKey(FCols.CGSTPercent.ToString()))
                    cgstp = taxesDict[FCols.CGSTPercent.ToString()].ToString();
                if (taxesDict.ContainsKey(FCols.SGSTPercent.ToString()))
                    sgstp = taxesDict[FCols.SGSTPercent.ToString()].ToString();
                if (taxesDict.ContainsKey(FCols.IGSTPercent.ToString()))
                    igstp = taxesDict[FCols.IGSTPercent.ToString()].ToString();

                // These rates are stored as the text form of the looked-up values, while the else
                // branch stores decimals.
                rowData.AssignKeyValue(FCols.CGSTRate.ToString(), cgstp);
                rowData.AssignKeyValue(FCols.SGSTRate.ToString(), sgstp);
                rowData.AssignKeyValue(FCols.IGSTRate.ToString(), igstp);
            }
            else
            {
                // With no rates found, all three rates are set to zero. CalculateTaxes then gives
                // zero tax, and an inclusive AV equals the amount.
                rowData.AssignKeyValue(FCols.CGSTRate.ToString(), 0.00m);
                rowData.AssignKeyValue(FCols.SGSTRate.ToString(), 0.00m);
                rowData.AssignKeyValue(FCols.IGSTRate.ToString(), 0.00m);
            }
        }

        #endregion Assign SgstPercent and CgstPercent ,Igstpercent

        #region get all fields calulations

        /// <summary>
        /// FinCalculationsForAllRows
        /// </summary>
        /// <param name="bfd"></param>
        /// <param name="headerData"></param>
        /// <param name="taxRates"></param>
        public void FinCalculationsForAllRows(BFD bfd, FTransDynamicData headerData, bool taxRates)
        {
            // This flag is read here but not used in the loop. Each row reads it again inside
            // FinCalculations.
            bool inclusive = headerData.GetBooleanTValue(FCols.Inclusive.ToString());
            ObservableCollection<FTransDynamicData> ItemRows = _dexph.GetBodyDataSource(bfd);

            // Every body row is recalculated with property set to true, so each row with a contra
            // account id also gets its HSN looked up again.
            for (int i = 0; i < ItemRows.Count(); i++)
            {
                // Only row fields are updated here; header totals still need CalculateBillValue.
                FinCalculations(bfd, ItemRows[i], headerData, taxRates, true);
            }
        }

        /// <summary>
        /// get row calculations for assasble value, taxes and assasle value , inclusive,exclusive,singular qty
        /// </summary>
        /// <param name="rowData"></param>
        /// <param name="headerData"></param>
        /// <param name="taxRates"></param>
        public void FinCalculations(BFD bfd, FTransDynamicData rowData, FTransDynamicData headerData, bool taxRates, bool property)
        {
            // Whether prices include tax comes from the header, so all rows of a document use the
            // same mode.
            bool inclusive = headerData.GetBooleanTValue(FCols.Inclusive.ToString());
            // When property is true and the row has a contra account column, the HSN of that
            // account is written straight into the row's dictionary.
            if (property) { if (rowData._MyDict.ContainsKey(FinColNames.ContraAccountId.ToString())) { GetContraAccHSN(rowData.GetCMDTValue(FinColNames.ContraAccountId.ToString()).Id, rowData._MyDict); } }

            if (taxRates)
            {
                // Rates are looked up again only when taxRates is set. Otherwise the rates already
                // on the row are used.
                AssignTaxes(rowData, headerData);
            }
            // Must come before SetInclFields, because InclRate reads the AvAmount this step
            // writes.
            GetAfterAVCalculation(rowData, inclusive);

            SetInclFields(rowData, inclusive);
            FusilDesignerHelper fdh = new FusilDesignerHelper();

            // Runs last, so the currency columns are derived, using the header exchange rate, from
            // the row values just computed.
            fdh.CalculateInCCColsByData(bfd, headerData.GetDecimalTValue(FCols.ExchangeRate.ToString()), rowData);
        }

        /// <summary>
        /// InclRate holds the pre-tax value for inclusive prices (AvAmount) and the entered
        /// amount for exclusive prices.
        /// </summary>
        public void SetInclFields(FTransDynamicData rowData, bool inclusive)
        {
            // Both values are read first; which one becomes InclRate depends on the mode.
            var assesValue = rowData.GetDecimalTValue(FCols.AvAmount.ToString());
            var amt = rowData.GetDecimalTValue(FinColNames.Amount.ToString());
            if (inclusive)
            {
                // The value is stored under the Double type name, but it is the decimal AvAmount.
                rowData.AddMemberToDict("InclRate", FDataTypes.Double.ToString(), assesValue);
            }
            else
            {
                rowData.AddMemberToDict("InclRate", FDataTypes.Double.ToString(), amt);
            }
        }

        /// <summary>
        /// Looks up the HSN of the contra account and writes it into dict, adding the key or
        /// replacing its entry. A non-positive id skips the query. The returned CommonMstData is
        /// created new and is not filled here.
        /// </summary>
        public CommonMstData GetContraAccHSN(long contraAccId, Dictionary<string, FTransValuesData> dict)
        {
            CommonMstData cmd = new CommonMstData();
            if (contraAccId > 0)
            {
                // The id is placed into the SQL text as a number, inside an IN list with one
                // element.
                string query = " Select dbo.MstName(HSN) as HSN from dbo.MstAccountGeneral where MstId IN ( " + contraAccId + ")";
                DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
                if (dt != null && dt.Rows.Count > 0)
                {
                    // If several rows come back, each one overwrites the HSN entry, so the last
                    // row's value stays.
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        if (dt.Columns.Contains(FCols.HSN.ToString()))
                        {
                            if (!dict.ContainsKey(FCols.HSN.ToString()))
                                dict.Add(FCols.HSN.ToString(), new FTransValuesData() { TValue = dt.Rows[i][FCols.HSN.ToString()].ToString() });
                            else
                                dict[FCols.HSN.ToString()] = new FTransValuesData() { TValue = dt.Rows[i][FCols.HSN.ToString()].ToString() };
                        }
                    }
                }
            }
            return cmd;
        }

        /// <summary>
        /// The balance is fetched only when the row has a ContraAccBal column and the id is
        /// positive; otherwise the row is left unchanged.
        /// </summary>
        public void GetContraAccBal(FTransDynamicData rowData, long contraAccId)
        {
            if (contraAccId > 0 && rowData._MyDict.ContainsKey(FinColNames.ContraAccBal.ToString()))
            {
                // The balance is total debit minus total credit in the ledger for this account,
                // and ISNULL turns it into 0 when nothing matches. For example, debits 500 and
                // credits 200 give 300.
                string query = "select ISNULL(SUM(Debit)-SUM(Credit),0) as ContraAccBal from dbo.FLedger where AccountId='" + contraAccId + "'";
                DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
                if (dt != null && dt.Rows.Count > 0 && dt.Columns.Contains("ContraAccBal") && dt.Rows[0]["ContraAccBal"] != null)
                {
                    // The balance is stored as text from the first result row.
                    rowData.AssignKeyValue(FinColNames.ContraAccBal.ToString(), dt.Rows[0]["ContraAccBal"].ToString());
                }
            }
        }

        /// <summary>
        /// The order matters: AV, then taxes from AV, then AvAmount and Net from the taxes,
        /// then the balance.
        /// </summary>
        public void GetAfterAVCalculation(FTransDynamicData rowData, bool inclusive)
        {
            // Each call reads what the one before it wrote, so they cannot be reordered.
            CalculateLocalAV(rowData, inclusive);
            CalculateTaxes(rowData);
            GetAssasbleValue(rowData, inclusive);
            CalculateBodyBalance(rowData);
        }

        public void CalculateBodyBalance(FTransDynamicData rowData)
        {
            // BBalance is the amount not yet adjusted. For example, 118 with 18 adjusted leaves
            // 100; with nothing adjusted it equals the amount.
            var amt = rowData.GetDecimalTValue(FinColNames.Amount.ToString());
            var adjAmt = rowData.GetDecimalTValue(FCols.Adjusted.ToString());
            rowData.AssignKeyValue(FinColNames.BBalance.ToString(), amt - adjAmt);
        }

        #endregion get all fields calulations

        #region calculate Bill Amount

        /// <summary>
        /// Builds header totals from the body rows of bfd. If the row source is null, nothing in
        /// the header changes.
        /// </summary>
        public void CalculateBillValue(BFD bfd, FTransFeaturesData configData)
        {
            ObservableCollection<FTransDynamicData> ItemRows = _dexph.GetBodyDataSource(bfd);
            if (ItemRows != null)
            {
                // Sums each row's Net. For example, rows with Net 118 and 59 give 177.
                decimal netAmt = ItemRows.Sum(x => x.GetDecimalTValue(FCols.Net.ToString()));
                // If the body has an Adjusted column, the adjusted amount is summed from the
                // rows; otherwise the header value is used.
                var BAfiled = bfd.bodyColsList.Where(x => x.ColumnName.Equals(FCols.Adjusted.ToString())).FirstOrDefault();
                // Despite its name, this holds the total adjusted amount that is subtracted to get
                // the header balance.
                decimal balanceAmt = 0;
                if (BAfiled != null)
                {
                    balanceAmt = ItemRows.Sum(x => x.GetDecimalTValue(FCols.Adjusted.ToString()));
                }
                else { balanceAmt = configData._headerData.GetDecimalTValue(FCols.Adjusted.ToString()); }

                // BvBfrRoundoff is the sum of row Nets, before any round-off or discount.
                configData._headerData.AssignKeyValue(FCols.BvBfrRoundoff.ToString(), netAmt);
                // The header's columns decide the path: with a Roundoff column the bill value is
                // rounded; without one, CalculateBV sets Amount and the balance is based on Amount
                // or on the RCM sum.
                if (configData._headerData._MyDict.ContainsKey(FCols.Roundoff.ToString()))
                {

                    // Round-off is not recomputed for a zero total, so the earlier BillValue
                    // stays in use. SetRounoff writes the rounded total to BillValue and the
                    // amount rounded off to Roundoff.
                    if (netAmt != 0)
                    {
                        // Only BillValue is passed as the target here. The Amount column is left
                        // to the other branch.
                        _fth.SetRounoff(FCols.BillValue.ToString(), netAmt, configData._headerData);
                    }



                    // With a Roundoff column, the balance is the bill value minus the adjusted
                    // total.
                    configData._headerData.AssignKeyValue(FCols.Balance.ToString(), configData._headerData.GetDecimalTValue(FCols.BillValue.ToString()) - balanceAmt);
                }
                else
                {
                    // Sets header Amount from BvBfrRoundoff plus the cash discount. The balances
                    // below read that Amount.
                    CalculateBV(configData);
                    if (configData._headerData._MyDict.ContainsKey(FinColNames.RCM.ToString()))
                    {
                        if (configData._headerData.GetBooleanTValue(FinColNames.RCM.ToString()))
                        {
                            // Under RCM the balance is built from the pre-tax AvAmount sum, so
                            // row taxes are left out.
                            decimal rcmSum = ItemRows.Sum(x => x.GetDecimalTValue(FCols.AvAmount.ToString()));
                            // For example, AvAmount values 100 and 50 with 30 adjusted give a
                            // balance of 120.
                            configData._headerData.AssignKeyValue(FCols.Balance.ToString(), rcmSum - balanceAmt);
                        }
                        else
                        {
                            // When RCM is present but off, the balance matches the branch with no
                            // RCM column: Amount minus the adjusted total.
                            configData._headerData.AssignKeyValue(FCols.Balance.ToString(), configData._headerData.GetDecimalTValue(FCols.Amount.ToString()) - balanceAmt);
                        }
                    }
                    else
                    {
                        configData._headerData.AssignKeyValue(FCols.Balance.ToString(), configData._headerData.GetDecimalTValue(FCols.Amount.ToString()) - balanceAmt);
                    }

                }

            }
        }

        /// <summary>
        /// Sets the header Amount from BvBfrRoundoff plus the cash discount.
        /// </summary>
        public void CalculateBV(FTransFeaturesData configData)
        {
            // Reads the value CalculateBillValue stored just before this call.
            var billAmount = configData._headerData.GetDecimalTValue(FCols.BvBfrRoundoff.ToString());

            // Whatever SetRounoff writes to Amount is replaced by the assignment below.
            _fth.SetRounoff(FCols.Amount.ToString(), billAmount, configData._headerData);


            var val = configData._headerData.GetDecimalTValue(FCols.CashDiscount.ToString());
            // Both branches work out to billAmount plus val. For example, 177 with a discount of
            // -2 gives 175, and with 3 gives 180.
            if (val < 0)
            {
                configData._headerData.AssignKeyValue(FCols.Amount.ToString(), billAmount - Math.Abs(val));
            }
            else
            {
                configData._headerData.AssignKeyValue(FCols.Amount.ToString(), billAmount + val);
            }
        }
        /// <summary>
        /// Fills each account type column that exists on the row: AccTypeId from the contra
        /// account, BAccTypeId from BAccountId.
        /// </summary>
        public void SetAccTypeIdByDataBase(FTransDynamicData rowData)
        {
            if (rowData._MyDict.ContainsKey(FinColNames.AccTypeId.ToString()))
            {
                CommonMstData Value = rowData.GetCMDTValue(FinColNames.ContraAccountId.ToString());
                AssignValueOfAccTypeId(Value, FinColNames.AccTypeId.ToString(), rowData);
            }
            if (rowData._MyDict.ContainsKey(FinColNames.BAccTypeId.ToString()))
            {
                CommonMstData Value = rowData.GetCMDTValue(FinColNames.BAccountId.ToString());
                AssignValueOfAccTypeId(Value, FinColNames.BAccTypeId.ToString(), rowData);
            }
        }
        /// <summary>
        /// Clearing the adjustment rows and then zeroing Adjusted keeps the row balance equal to
        /// its full amount after the contra account changes.
        /// </summary>
        public void ClearBodyBAValuesInContraChange(FTransDynamicData rowData, long editTransId)
        {
            FTransFeaturesData bAconfigData;
            // BBA holds a nested set of feature data for the bill adjustments tab. Its body is
            // cleared only when that object is present.
            if (rowData.GetTValue(FinColNames.BBA.ToString()) != null && rowData.GetTValue(FinColNames.BBA.ToString()) is FTransFeaturesData)
            {
                bAconfigData = (FTransFeaturesData)rowData.GetTValue(FinColNames.BBA.ToString());
                // Resolves the bill adjustments grid inside the nested data, then clears its rows,
                // passing the transaction id being edited.
                BFD bfdBA = _dexph.GetBFD(FTabs.BillsAdjustments.ToString(), bAconfigData);
                _dexph.ClearBodyDataSource(bfdBA, editTransId);
            }

            // Zeroing Adjusted before recalculating makes BBalance equal Amount.
            rowData.AssignKeyValue(FCols.Adjusted.ToString(), 0.0m);
            CalculateBodyBalance(rowData);
        }

        /// <summary>
        /// Writes the account's type id only when it is a customer or supplier. Any other type, or
        /// a non-positive id, gets an empty string.
        /// </summary>
        private void AssignValueOfAccTypeId(CommonMstData cmd, string assigncolName, FTransDynamicData rowData)
        {
            // An id of zero or less means no account is selected.
            if (cmd.Id > 0)
            {
                int typeId = cmd.TypeId;
                // A TypeId of zero means it was not loaded with the value, so it is read from the
                // master table by id.
                if (cmd.TypeId == 0)
                {
                    string query = " Select TypeId from dbo.Mst Where MstId = " + cmd.Id;
                    string result = new GetDataBaseResultHelper().GetResultFromDB(query);
                    // If the text does not parse, TryParse sets typeId to 0, and that falls
                    // through to the empty-string branch.
                    if (!string.IsNullOrEmpty(result))
                        int.TryParse(result, out typeId);
                }
                // Only these two master types count as party accounts here.
                if (typeId.Equals(Convert.ToInt32(CalroVio.Enums.MstTypeId.CustomerMst)) || typeId.Equals(Convert.ToInt32(CalroVio.Enums.MstTypeId.SupplierMst)))
                {
                    rowData.AssignKeyValue(assigncolName, typeId);
                }
                else
                {
                    rowData.AssignKeyValue(assigncolName, "");
                }
            }
            else
            {
                rowData.AssignKeyValue(assigncolName, "");
            }
        }

        #endregion calculate Bill Amount

        #region party address details
        /// <summary>
        /// Runs the query only when the header has at least one of the five party columns.
        /// </summary>
        public void GetHeaderPartyDetails(FTransDynamicData headerData, long accId)
        {
            if (headerData._MyDict.ContainsKey(FinColNames.PartyAdd1.ToString()) || headerData._MyDict.ContainsKey(FinColNames.PartyAdd2.ToString()) || headerData._MyDict.ContainsKey(FinColNames.PartyMobile.ToString())
                || headerData._MyDict.ContainsKey(FinColNames.PartyGST.ToString()) || headerData._MyDict.ContainsKey(FinColNames.PartyEmail.ToString()))
            {
                // ISNULL turns missing address, mobile, email and GST into empty text. The left
                // join keeps accounts without registration info, and those get an empty GST.
                string query = "select ISNULL(a.Address1,'') as PartyAdd1,ISNULL(a.Address2,'') as PartyAdd2,ISNULL(a.MobileNo, '') as PartyMobile, ISNULL(a.Email,'') as PartyEmail, ISNULL(mr.GST, '') as PartyGST from dbo.Mst m join dbo.MstAddress a on m.MstId = a.MstId left join dbo.MstRegistrationInfo mr on m.MstId = mr.MstId  where a.MstId =" + accId + "";
                DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
                if (dt != null && dt.Rows.Count > 0)
                {
                    try
                    {
                        // Only the first result row is used, even if the account has several
                        // addresses.
                        if (dt.Columns.Contains(FinColNames.PartyAdd1.ToString()) && dt.Rows[0][FinColNames.PartyAdd1.ToString()] != null)
                            headerData.AssignKeyValue(FinColNames.PartyAdd1.ToString(), dt.Rows[0][FinColNames.PartyAdd1.ToString()].ToString());

                        if (dt.Columns.Contains(FinColNames.PartyAdd2.ToString()) && dt.Rows[0][FinColNames.PartyAdd2.ToString()] != null)
                            headerData.AssignKeyValue(FinColNames.PartyAdd2.ToString(), dt.Rows[0][FinColNames.PartyAdd2.ToString()].ToString());

                        if (dt.Columns.Contains(FinColNames.PartyEmail.ToString()) && dt.Rows[0][FinColNames.PartyEmail.ToString()] != null)
                            headerData.AssignKeyValue(FinColNames.PartyEmail.ToString(), dt.Rows[0][FinColNames.PartyEmail.ToString()].ToString());

                        if (dt.Columns.Contains(FinColNames.PartyGST.ToString()) && dt.Rows[0][FinColNames.PartyGST.ToString()] != null)
                            headerData.AssignKeyValue(FinColNames.PartyGST.ToString(), dt.Rows[0][FinColNames.PartyGST.ToString()].ToString());

                        if (dt.Columns.Contains(FinColNames.PartyMobile.ToString()) && dt.Rows[0][FinColNames.PartyMobile.ToString()] != null)
                            headerData.AssignKeyValue(FinColNames.PartyMobile.ToString(), dt.Rows[0][FinColNames.PartyMobile.ToString()].ToString());

                    }
                    catch (Exception)
                    {

                    }
                }
                else
                {
                    // When no address row is found, all five party fields are cleared so values
                    // from an earlier party do not remain.
                    headerData.AssignKeyValue(FinColNames.PartyAdd1.ToString(), string.Empty);
                    headerData.AssignKeyValue(FinColNames.PartyAdd2.ToString(), string.Empty);
                    headerData.AssignKeyValue(FinColNames.PartyEmail.ToString(), string.Empty);
                    headerData.AssignKeyValue(FinColNames.PartyGST.ToString(), string.Empty);
                    headerData.AssignKeyValue(FinColNames.PartyMobile.ToString(), string.Empty);
                }
            }

        }

        #endregion
        /// <summary>
        /// Returns false and shows a warning when a customer or supplier contra account appears in
        /// more than one row of body B1.
        /// </summary>
        public bool ContraAccValidation(FTransFeaturesData configData)
        {
            BFD bfd = _dexph.GetBFD(FTabs.B1.ToString(), configData);
            // Rows whose contra account is any other type are left out, so those accounts may
            // repeat.
            List<FTransDynamicData> customerSupplierRowData = _dexph.GetBodyDataSource(bfd).ToList().Where(x => x.GetCMDTValue(FinColNames.ContraAccountId.ToString()).TypeId.Equals(Convert.ToInt32(CalroVio.Enums.MstTypeId.CustomerMst)) || x.GetCMDTValue(FinColNames.ContraAccountId.ToString()).TypeId.Equals(Convert.ToInt32(CalroVio.Enums.MstTypeId.SupplierMst))).ToList();
            if (customerSupplierRowData != null && customerSupplierRowData.Count > 0)
            {
                
                List<long> contraIdList=customerSupplierRowData.Select(x => x.GetCMDTValue(FinColNames.ContraAccountId.ToString()).Id).Distinct().ToList();
                // Compares the number of distinct ids with the number of rows. For example, ids 5,
                // 5 and 7 give 2 distinct against 3 rows, so the check fails.
                if(contraIdList.Count!= customerSupplierRowData.Count)
                {
                    MSGHelper msgHelper = new MSGHelper();
                    msgHelper.MessageBox(CalroVio.Enums.MessageType.Warning, "Same Contra Account dose not exists in body multiple times.");
                    return false;
                }
                    
            }
            return true;
        }

        /// <summary>
        /// Fails only when the header BillValue is below Adjusted. Equal values pass, so an exactly
        /// settled bill is accepted.
        /// </summary>
        public bool AdjustmentAmountValidation(FTransFeaturesData configData)
        {
            // Uses header values only, so BillValue must already hold the current total, as
            // CalculateBillValue leaves it.
            if (configData._headerData.GetDecimalTValue(FCols.BillValue.ToString()) < configData._headerData.GetDecimalTValue(FCols.Adjusted.ToString()))
            {
                MSGHelper msgHelper = new MSGHelper();
                msgHelper.MessageBox(CalroVio.Enums.MessageType.Warning, "Bill Value should be greater than or equal to adjusted amount.");
                return false;
            }
            return true;
        }
    }
}
