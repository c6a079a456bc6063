/*
 * Builds and shows a modal window listing one loan's EMI schedule, with paid, extra and pending
 * principal and interest for each instalment. The constructor loads the screen configuration,
 * defaults the window size, builds the grid and window, fills the body rows through
 * EMICalculationMethod, and only then calls ShowDialog. EMICalculationMethod reads the loan terms
 * and computes a working schedule. It merges recorded recovery payments into that schedule and
 * carries ExtraAmount payments forward to later instalments. It then derives pending amounts and a
 * status for each instalment. The displayed rows come from a second schedule, matched to the
 * working one by instalment date.
 */
using PririTix.Helpers;
using FI_TransDesigner.CustomControls;
using FI_TransDesigner.TransData;
using FI_TransDesigner.Helpers;
using CalroVio.Enums;
using CalveRel.Constants;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows;
using System.Data;
using FI_SessionLib.Constants;
using System;
using BelveLin.Helpers;

namespace PririTix.Transactions
{
    /// <summary>
    /// All work runs inside the constructor, which does not return until the user closes the
    /// window.
    /// </summary>
    public class Soc_EMIPaymentDetailsReportUC : LandevelBaseTrans
    {
        /// <summary>
        /// Replaced by the grid that _dh builds from _configData, and then handed to cwin as the
        /// window content.
        /// </summary>
        CustomGrid mainGrid;
        private LandevelTransDesigner _dh;
        /// <summary>
        /// Public so a caller can read OKClicked on it after the constructor returns.
        /// </summary>
        public FI_MessageLib.Default.CustomWindow cwin = null;
        private FIDevExpHelper _dexph;
        /// <summary>
        /// The order matters: the configuration must be loaded and sized before the grid and window
        /// are built, and the rows must be added before the blocking ShowDialog call.
        /// </summary>
        public Soc_EMIPaymentDetailsReportUC(LandevelMenuItemData fmData, long loanNo, DateTime date, decimal balaPrinciple) : base(fmData)
        {
            FMData = fmData;
            _dh = new LandevelTransDesigner(this);
            mainGrid = new CustomGrid();
            Soc_EMIPaymentDetailsReportDesignUC designUC = new Soc_EMIPaymentDetailsReportDesignUC(this);
            _configData = designUC.GetSystemDefinedColumns();
            // Gives the following design steps a non-null list even when the design defines no
            // screen functionality.
            if (_configData.screenFunctionalityList == null)
            {
                _configData.screenFunctionalityList = new List<ScreenLevelFunctionalityData>();
            }
            _configData = SetWindowHeightWidth(_configData);
            mainGrid = _dh.GetHeaderDesignProcess(_configData);
            cwin = new FI_MessageLib.Default.CustomWindow(mainGrid, "OK", "Close", "EMI Payments Details", false);
            cwin.Loaded += Cwin_Loaded;
            cwin.Height = _configData.WindowHeight;
            cwin.Width = _configData.WindowWidth;
            cwin._ButtonOkClickEvent += btnOk_Click;
            // Rows are added here because ShowDialog on the next line does not return until the
            // window is closed.
            EMICalculationMethod(loanNo, date, balaPrinciple);
            cwin.ShowDialog();
        }

        /// <summary>
        /// A zero height or width counts as unset and is replaced with 600 or 900; any nonzero
        /// configured size is kept as it is.
        /// </summary>
        private FTransFeaturesData SetWindowHeightWidth(FTransFeaturesData configdata)
        {
            if (configdata.WindowHeight == 0)
            {
                configdata.WindowHeight = 600;
            }
            if (configdata.WindowWidth == 0)
            {
                configdata.WindowWidth = 900;
            }           
            return configdata;
        }

        /// <summary>
        /// When the window has loaded, focus moves to the body grid that EMICalculationMethod
        /// filled.
        /// </summary>
        private void Cwin_Loaded(object sender, RoutedEventArgs e)
        {
            BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
            _dexph.FocusToBody(bfd);
        }

        /// <summary>
        /// OKClicked is set before Close, so a caller that reads cwin after the constructor returns
        /// sees that OK was used.
        /// </summary>
        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            cwin.OKClicked = true;
            cwin.Close();
        }


        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            base.BaseTransaction_Loaded(sender, e);
        }

        /// <summary>
        /// The loan terms come only from the first row of the loan lookup. If that lookup returns
        /// no rows, or the working schedule is empty, no body rows are added and the grid stays
        /// empty.
        /// </summary>
        private void EMICalculationMethod(long loanNo, DateTime date1, decimal balaPrinciple)
        {
            BFD bfd = _dexph.GetBFD(FTabs.Body.ToString(), _configData);
            DataTable dt = new SocERPQueryHelper().GetLoanDetailsByLoanAcc(loanNo);
            if (dt.Rows.Count > 0)
            {
                decimal loanAmount = Convert.ToDecimal(dt.Rows[0][SocERPCols.LoanAmount.ToString()]);
                int tenure = Convert.ToInt32(dt.Rows[0][SocERPCols.Tenure.ToString()]);
                long interestType = Convert.ToInt64(dt.Rows[0][SocERPCols.IntrestTypeId.ToString()]);
                decimal interestRate = Convert.ToDecimal(dt.Rows[0][SocERPCols.InterestRate.ToString()]);
                DateTime date = Convert.ToDateTime(dt.Rows[0][SocERPCols.ActualEMIDate.ToString()]);
                // Filled by both schedule calculations; the second call overwrites the value from
                // the first, and neither value is read afterwards.
                double tintrestAmount = 0;
                EMICalculationsHelper eMIHelper = new EMICalculationsHelper();
                // This schedule is the working copy. Its paid, extra and pending figures are
                // changed below.
                List<EMIData> emiList = eMIHelper.CalculateEMI1((double)loanAmount, tenure, (double)interestRate, date, interestType, loanNo, 0, out tintrestAmount);
                if (emiList.Count > 0)
                {
                    // Returns one row per recovery transaction for the loan, with its adjusted and
                    // additional principal, its interest, its EMI date and the voucher method
                    // saved for that transaction. loanNo is a long, so only its digits go into the
                    // query text.
                    string qry = $@"select lh.AdjustedPrinciple as PaidPrinciple, lh.AdditionalPrinciple as AdditionalPrinciple, AdjustedInterest  as PaidInterest,lh.EMIDate,
(select VoucherMethod from FI_Trans_VoucherSaveHistory sh where sh.TransId = lh.TransId) as VoucherMethod
from   dbo.FI_Trans_Soc_LRHeader h 
join dbo.FI_Trans_Soc_LRReadOnlyFields lh on h.TransId = lh.TransId 
Where h.LoanNo = {loanNo.ToString()}";

                    List<PaidEMIList> paidList = new List<PaidEMIList>();
                    DataTable dt2 = new GetDataBaseResultHelper().GetDataTableByQuery(qry);
                    // A null or empty result leaves paidList empty, so no instalment gets paid
                    // amounts from history.
                    if (dt2 != null && dt2.Rows.Count > 0)
                    {
                        for (int i = 0; i < dt2.Rows.Count; i++)
                        {
                            PaidEMIList paidEMIList = new PaidEMIList();
                            decimal parsedAmount;
                            // A value that fails to parse, including a DBNull whose text is empty,
                            // becomes 0. An unparsable date becomes DateTime.MinValue, and a
                            // missing voucher method becomes 0.
                            decimal.TryParse(dt2.Rows[i]["AdditionalPrinciple"].ToString(), out parsedAmount);
                            paidEMIList.AdditionalPrinciple = parsedAmount;
                            decimal.TryParse(dt2.Rows[i]["PaidPrinciple"].ToString(), out parsedAmount);
                            paidEMIList.PaidPrinciple = parsedAmount;
                            decimal.TryParse(dt2.Rows[i]["PaidInterest"].ToString(), out parsedAmount);
                            paidEMIList.PaidInterest = parsedAmount;
                            DateTime.TryParse(dt2.Rows[i]["EMIDate"].ToString(), out DateTime emiDate);
                            paidEMIList.InstallmentDate = emiDate;
                            int.TryParse(dt2.Rows[i]["VoucherMethod"].ToString(), out int voucherMethod);
                            paidEMIList.VoucherMethod = voucherMethod;
                            paidList.Add(paidEMIList);
                        }
                    }
                    // Regular payments, meaning every method except ExtraAmount, are summed onto
                    // the instalment whose date equals theirs exactly, time included. Additional
                    // principal counts as paid principal. An instalment with no matching payment
                    // keeps the paid values the schedule helper gave it.
                    for (int i = 0; i < emiList.Count; i++)
                    {
                        List<PaidEMIList> emiOfDateList = paidList.Where(x => x.InstallmentDate.Equals(emiList[i].InstallmentDate) && x.VoucherMethod != (int)EnumSocVoucherMethod.ExtraAmount).ToList();
                        if (emiOfDateList.Count > 0)
                        {
                            emiList[i].PaidPrinciple = emiOfDateList.Sum(x => x.PaidPrinciple + x.AdditionalPrinciple);
                            emiList[i].PaidInterest = emiOfDateList.Sum(x => x.PaidInterest);
                        }
                    }
                    // A payment above the amount due is recorded as extra. For example, principal
                    // due 1000 and paid 1200 gives ExtraPrinciple 200; an amount paid at or below
                    // the due amount leaves the extra unchanged here.
                    for (int j = 0; j < emiList.Count; j++)
                    {
                        if (((decimal)emiList[j].Principle - emiList[j].PaidPrinciple) < 0)
                        {
                            emiList[j].ExtraPrinciple = emiList[j].PaidPrinciple - (decimal)emiList[j].Principle;
                        }
                        if (((decimal)emiList[j].IntrestAmount - emiList[j].PaidInterest) < 0)
                        {
                            emiList[j].ExtraInterest = emiList[j].PaidInterest - (decimal)emiList[j].IntrestAmount;
                        }
                    }

                    decimal xtraPrincipal = 0, xtraInterest = 0;

                    // Carries extra payments forward one instalment at a time. For instalment i,
                    // the carry is the ExtraAmount payments dated on it. If those sum to zero, the
                    // carry is the leftover written onto it by the previous step. Whatever the
                    // next instalment cannot absorb is stored on that instalment's OP fields, so
                    // the chain continues when the loop reaches it.
                    for (int i = 0; i < emiList.Count; i++)
                    {
                        xtraPrincipal = 0;
                        xtraInterest = 0;
                        var emiOfDateList = paidList.Where(x => x.InstallmentDate.Equals(emiList[i].InstallmentDate) && x.VoucherMethod == (int)EnumSocVoucherMethod.ExtraAmount).ToList();
                        if (emiOfDateList.Count > 0)
                        {
                            xtraPrincipal = emiOfDateList.Sum(x => x.PaidPrinciple + x.AdditionalPrinciple);
                            xtraInterest = emiOfDateList.Sum(x => x.PaidInterest);
                        }
                        if (xtraPrincipal == 0)
                        {
                            xtraPrincipal = emiList[i].OPPaidExtraPrinciple;
                        }
                        if (xtraInterest == 0)
                        {
                            xtraInterest = emiList[i].OPPaidExtraInterest;
                        }
                        if (xtraPrincipal > 0 || xtraInterest > 0)
                        {
                            // On the last instalment there is no next entry, so any carry left at
                            // that point is not applied anywhere.
                            if (emiList.Count > i + 1)
                            {
                                var lt = emiList[i + 1];
                                if (xtraInterest > 0)
                                {
                                    // If the next instalment has 300 interest due and 500 is
                                    // carried, 300 is added to its PaidInterest and 200 moves on
                                    // through OPPaidExtraInterest.
                                    decimal diff = (decimal)lt.IntrestAmount - xtraInterest;
                                    if (diff > 0)
                                    {
                                        lt.PaidInterest += xtraInterest;
                                        xtraInterest = 0;
                                    }
                                    else
                                    {
                                        xtraInterest = xtraInterest - (decimal)lt.IntrestAmount;
                                        lt.PaidInterest += (decimal)lt.IntrestAmount;
                                    }

                                }
                                // This is written whenever either amount is carried. When only
                                // principal is carried, the next instalment's OPPaidExtraInterest
                                // is therefore set to zero.
                                lt.OPPaidExtraInterest = xtraInterest;

                                // For example, if the next principal due is 800 and 1000 is
                                // carried, the difference is -200. The next instalment gets 800
                                // more paid principal, and 200 moves on through
                                // OPPaidExtraPrinciple. An exact match also takes the else branch
                                // and leaves 0.
                                if (xtraPrincipal > 0)
                                {
                                    decimal diff = (decimal)lt.Principle - xtraPrincipal;
                                    if (diff > 0)
                                    {
                                        lt.PaidPrinciple += xtraPrincipal;
                                        xtraPrincipal = 0;
                                    }
                                    else
                                    {
                                        xtraPrincipal = xtraPrincipal - (decimal)lt.Principle;
                                        lt.PaidPrinciple += (decimal)lt.Principle;
                                    }
                                    lt.OPPaidExtraPrinciple = xtraPrincipal;
                                }
                            }
                        }
                    }

                    // Runs from last to first, so the next instalment's ExtraPrinciple and
                    // ExtraInterest are already final when the current one is processed. A surplus
                    // on a later instalment is offset against a shortfall on an earlier one. For
                    // example, principal 1000, paid 600 and next extra 300 gives PendingPrinciple
                    // 100. A result of exactly zero sets neither the pending nor the extra value.
                    for (int i = emiList.Count - 1; i >= 0; i--)
                    {
                        decimal xtraPinciple = 0;
                        decimal xtraIntrest = 0;
                        if ((i + 1) < emiList.Count)
                        {
                            var lp = emiList[i + 1];
                            xtraPinciple = lp.ExtraPrinciple;
                            xtraIntrest = lp.ExtraInterest;
                        }

                        decimal pndngPri = (decimal)emiList[i].Principle - (emiList[i].PaidPrinciple + xtraPinciple);
                        if (pndngPri > 0)
                        {
                            emiList[i].PendingPrinciple = pndngPri;
                        }
                        else if (pndngPri < 0)
                        {
                            emiList[i].ExtraPrinciple = Math.Abs(pndngPri);
                        }
                        decimal pndngIntrst = (decimal)emiList[i].IntrestAmount - (emiList[i].PaidInterest + xtraIntrest);
                        if (pndngIntrst > 0)
                        {
                            emiList[i].PendingInterest = pndngIntrst;
                        }
                        else if (pndngIntrst < 0)
                        {
                            emiList[i].ExtraInterest = Math.Abs(pndngIntrst);
                        }

                    }

                    // Paid only when both pending values are exactly zero; any remaining principal
                    // or interest, however small, shows as Pending.
                    for (int j = 0; j < emiList.Count; j++)
                    {
                        if (emiList[j].PendingPrinciple == 0 && emiList[j].PendingInterest == 0)
                        {
                            emiList[j].Status = "Paid";
                        }
                        else
                        {
                            emiList[j].Status = "Pending";
                        }
                    }


                    // The figures shown in the grid (period, amounts, balances, extra amount) come
                    // from this second calculation. The working schedule above supplies only
                    // status and the paid, extra and pending columns.
                    eMIHelper = new EMICalculationsHelper();
                    List<EMIData> eMIs2 = eMIHelper.CalculateEMI((double)loanAmount, tenure, (double)interestRate, date, interestType, loanNo, 0, out tintrestAmount);

                    if (eMIs2.Count > 0)
                    {
                        for (int i = 0; i < eMIs2.Count; i++)
                        {
                            if (i == 0)
                            {
                                // The header EMI amount is taken from the first period of the
                                // displayed schedule.
                                _configData._headerData.AssignKeyValue(SocERPCols.EMIHAmount.ToString(), eMIs2[i].EMIAmount);
                            }
                            // Each row starts from the body's default dictionary, so every column
                            // key exists before specific values are assigned.
                            FTransDynamicData trd = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfd)));
                            trd.AssignKeyValue(SocERPCols.Period.ToString(), eMIs2[i].Period);
                            trd.AssignKeyValue(SocERPCols.InstrumentDate.ToString(), eMIs2[i].InstallmentDate);
                            trd.AssignKeyValue(SocERPCols.EMIAmount.ToString(), eMIs2[i].EMIAmount);
                            trd.AssignKeyValue(SocERPCols.ClosingPrinciple.ToString(), eMIs2[i].EndingBalance);
                            trd.AssignKeyValue(SocERPCols.Interest.ToString(), eMIs2[i].IntrestAmount);
                            trd.AssignKeyValue(SocERPCols.Principle.ToString(), eMIs2[i].Principle);
                            trd.AssignKeyValue(SocERPCols.OpeningPrinciple.ToString(), eMIs2[i].BeginingBalance);
                            // Matched by exact date. If several working entries share a date, the
                            // first one is used. A displayed row with no match keeps the status
                            // from the second calculation and no paid or pending values.
                            var EmiDate = emiList.Where(x => x.InstallmentDate.Equals(eMIs2[i].InstallmentDate)).FirstOrDefault();
                            if (EmiDate != null)
                            {
                                trd.AssignKeyValue(SocERPCols.Status.ToString(), EmiDate.Status);
                                trd.AssignKeyValue("PaidPrinciple", EmiDate.PaidPrinciple);
                                trd.AssignKeyValue("PaidInterest", EmiDate.PaidInterest);
                                trd.AssignKeyValue("ExtraPrinciple", EmiDate.ExtraPrinciple);
                                trd.AssignKeyValue("ExtraInterest", EmiDate.ExtraInterest);
                                trd.AssignKeyValue("PendingPrinciple", EmiDate.PendingPrinciple);
                                trd.AssignKeyValue("PendingInterest", EmiDate.PendingInterest);
                            }
                            else
                            {
                                trd.AssignKeyValue(SocERPCols.Status.ToString(), eMIs2[i].Status);
                            }
                            trd.AssignKeyValue(SocERPCols.ExtraAmount.ToString(), eMIs2[i].ExtraAmount);
                            // The total payment for a period is its EMI amount plus that period's
                            // extra amount from the displayed schedule.
                            trd.AssignKeyValue(SocERPCols.TotalPayment.ToString(), eMIs2[i].EMIAmount + eMIs2[i].ExtraAmount);
                            _dexph.AddItemsToSource(bfd, trd);
                        }
                    }
                }
            }
        }

    }
}
