/*
 * Builds a dues list of loans when the View header button is pressed. One SQL query fetches each
 * active loan voucher with its terms and an XML list of its repayments, and each row is then
 * filled in place. For each loan an EMI schedule is recalculated, and repayments are matched to
 * installments by date. Surplus payments are carried back to earlier installments, and penal
 * interest is charged on installments overdue as at the report's AsAt date. The computed counts
 * and totals overwrite the zero placeholder columns, and the table becomes the report body.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using FI_DataLib;
using System.Xml.Linq;
using FI_SessionLib;
using System.Windows.Controls;
using System.Data.SqlClient;
using BelveLin;
using GarbeVik;
using GarbeVik.Models;
using ZenviRex;
using BelveLin.Helpers;
using Microsoft.Win32;
using FI_SessionLib.Constants;
using CalroVio.Enums;
using DevExpress.Xpf.Grid;
using TellaDex;
using System.Windows.Automation;
using PririTix.Helpers;

namespace PririTix.Reprots
{
    public class DuesListReportUC : DynamicUserReports
    {
        #region Variables

        /// <summary>
        /// Report definition passed to the constructor, which also hands it to the base class.
        /// </summary>
        LandevelUserReportData _reportData;

        #endregion Variables

        #region Constructor

        public DuesListReportUC(int menuItemId, LandevelUserReportData reportData) : base(menuItemId, reportData)
        {
            _reportData = reportData;
            this._design.EnableQtyToPrintToEditMode();
        }

        #endregion Constructor

        #region Override Methods

        /// <summary>
        /// A null column is ignored entirely, so the base handler is not called either.
        /// </summary>
        public override void HeaderButtonProcess(object sender, RoutedEventArgs e, LandevelReportColumnsData columnData, DynamicReportDataObject rowData)
        {
            if (columnData != null)
            {
                // Only the View column is handled here: it rebuilds the whole table, and the
                // return skips base handling for that click.
                if (columnData.ColumnName == "View")
                {
                    ViewDuesListReport();
                    return;
                }
                base.HeaderButtonProcess(sender, e, columnData, rowData);
            }
        }

        private void ViewDuesListReport()
        {
            // Each loan row carries its terms plus zero placeholder columns that the loop below
            // overwrites; the 0.0 literals give decimal columns and the 0 literals integer ones,
            // matching the values assigned later. PaidEMIsList nests the loan's repayments as XML,
            // with one PaidEMIsData element per repayment and attributes named after the aliases,
            // or NULL when there are none. Only vouchers with Status 0 and the one loan type are
            // included, ordered by date and series.
            string qry = @"begin
select h.DATE AS OrderDate
,dbo.GetCreatedUserName(h.TransId) AS UserName
,v.CreatedTime AS Time
,CONVERT(VARCHAR(10), h.DATE, 105) AS Date
,v.VS AS VS
,v.VN AS VN
,dbo.GetMonthName(h.Date) as Month
,dbo.MenuItemName(v.MenuItemId) as TransactionName
,dbo.MstName(h.TaxClassId) as MemberNo
,dbo.MstCode(h.TaxClassId) as MemberName
,dbo.MstDescription(h.TaxClassId) as MobileNo
,sh.Tenure as Tenure
,dbo.VoucherSeriesNo(h.TransId) as VoucherNo, sh.LoanAmount,sh.InterestRate,sh.EMIRoundoffAmt,sh.EMIDate as ActualEMIDate, a.IntrestTypeId
,a.PenalGraceDays,a.PenalInterestRate,a.PenalTypeId
,0 as PaidEMIs,0 as OverDues,0 as Dues,0.0 as PaidPrinciple,0.0 as PaidInterest,0.0 as PaidPenalInterest,0.0 as PendingPrinciple, 0.0 as PendingInterest,
0.0 as PendingOverDuePrinciple, 0.0 as PendingOverDueInterest,0.0 as EMIAmount,0.0 as PendingOverDuePenalInterest, 0.0 as PendingPenalInterest,v.TransId as LoanNo,
 Cast((select lh.AdjustedPrinciple as PaidPrinciple, lh.AdditionalPrinciple as AdditionalPrinciple, AdjustedInterest  as PaidInterest,
lh.EMIDate as EMIDate,lh.AdjustedPenalInterest as PaidPenalInterest
from   dbo.FI_Trans_Soc_LRHeader h 
join dbo.FI_Trans_Soc_LRReadOnlyFields lh on h.TransId = lh.TransId 
Where h.LoanNo = v.TransId
 For XML RAW('PaidEMIsData'), Root('PaidEMIs')) as XML) as PaidEMIsList
from dbo.Soc_LoanConfiguration a
join dbo.FHeader h on a.LoanAccId = h.CopyVNoId
join dbo.FI_Trans_Soc_Header sh on h.TransId =sh.TransId
join dbo.Voucher v on h.TransId = v.TransId and v.Status = 0
where LoanTypeId = 10009100000150
ORDER BY OrderDate
,VS
,VN
end";
            GetDataBaseResultHelper getDataBaseResultHelper = new GetDataBaseResultHelper();
            DataTable dtable = getDataBaseResultHelper.GetDataTableByQuery(qry);

            // Rows are processed independently; a row whose schedule comes back empty keeps its
            // SQL placeholders.
            for (int i = 0; i < dtable.Rows.Count; i++)
            {
                decimal loanAmount;
                // TryParse leaves the default (0 or DateTime.MinValue) when a value is null or
                // unparseable, so a bad field does not throw here.
                decimal.TryParse(dtable.Rows[i][SocERPCols.LoanAmount.ToString()].ToString(), out loanAmount);
                int tenure;
                int.TryParse(dtable.Rows[i][SocERPCols.Tenure.ToString()].ToString(), out tenure);
                long intrestTypeId;
                long.TryParse(dtable.Rows[i][SocERPCols.IntrestTypeId.ToString()].ToString(), out intrestTypeId);
                long loanNo;
                long.TryParse(dtable.Rows[i][SocERPCols.LoanNo.ToString()].ToString(), out loanNo);

                decimal interestRate;
                decimal.TryParse(dtable.Rows[i][SocERPCols.InterestRate.ToString()].ToString(), out interestRate);


                decimal emiRoundoffAmt;
                decimal.TryParse(dtable.Rows[i][SocERPCols.EMIRoundoffAmt.ToString()].ToString(), out emiRoundoffAmt);

                DateTime emiDate;
                DateTime.TryParse(dtable.Rows[i][SocERPCols.ActualEMIDate.ToString()].ToString(), out emiDate);
                double emiAmount = 0;
                EMICalculationsHelper eMICalculationsHelper = new EMICalculationsHelper();
                // Recalculates the full installment schedule; the row uses the first item's
                // EMIAmount rather than the emiAmount out value.
                List<EMIData> emiList = eMICalculationsHelper.CalculateEMI((double)loanAmount, tenure, (double)interestRate, emiDate, intrestTypeId, loanNo, emiRoundoffAmt, out emiAmount);

                if (emiList.Count > 0)
                {
                    dtable.Rows[i]["EMIAmount"] = (decimal)emiList[0].EMIAmount;
                    // A loan with no repayments gets NULL from the subquery, and DBNull.ToString()
                    // is empty, so parsing is skipped and the paid list stays empty.
                    var consumptionXML = dtable.Rows[i]["PaidEMIsList"].ToString();

                    //Fetching LineData and creating List
                    List<PaidEMIList> piadEMIList = new List<PaidEMIList>();
                    if (!string.IsNullOrEmpty(consumptionXML))
                    {
                        XDocument xdoc = XDocument.Parse(consumptionXML);
                        // Each element is one repayment, carrying the aliased subquery columns as
                        // attributes.
                        foreach (var lineXml in xdoc.Root.Elements())
                        {
                            PaidEMIList paidlineData = new PaidEMIList();
                            decimal addPri;
                            decimal paidPri;
                            decimal paidInt;
                            decimal paidPenInt;
                            DateTime instDate;
                            decimal.TryParse(lineXml.Attribute("AdditionalPrinciple").Value, out addPri);
                            paidlineData.AdditionalPrinciple = addPri;
                            decimal.TryParse(lineXml.Attribute("PaidPrinciple").Value, out paidPri);
                            paidlineData.PaidPrinciple = paidPri;
                            decimal.TryParse(lineXml.Attribute("PaidInterest").Value, out paidInt);
                            paidlineData.PaidInterest = paidInt;
                            decimal.TryParse(lineXml.Attribute("PaidPenalInterest").Value, out paidPenInt);
                            paidlineData.PaidPenalInterest = paidPenInt;
                            DateTime.TryParse(lineXml.Attribute("EMIDate").Value, out instDate);
                            paidlineData.InstallmentDate = instDate;
                            piadEMIList.Add(paidlineData);
                        }
                    }
                    for (int j = 0; j < emiList.Count; j++)
                    {
                        // A repayment counts toward an installment only when its EMIDate equals
                        // the scheduled InstallmentDate exactly, time included. Several repayments
                        // on one date are summed, and additional principal counts as paid
                        // principal.
                        List<PaidEMIList> tempPaid = piadEMIList.Where(x => x.InstallmentDate.Equals(emiList[j].InstallmentDate)).ToList();
                        if (tempPaid.Count > 0)
                        {
                            emiList[j].PaidPrinciple = tempPaid.Sum(x => x.PaidPrinciple + x.AdditionalPrinciple);
                            emiList[j].PaidInterest = tempPaid.Sum(x => x.PaidInterest);
                        }
                    }

                    // This pass records any overpayment per installment; for example, principal
                    // 1000 with 1200 paid gives ExtraPrinciple 200.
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
                    // Runs from the last installment back, so each installment can absorb the
                    // surplus of the one after it. Example: installment 3 has ExtraPrinciple 200,
                    // and installment 2 is due 1000 with 500 paid, so red = 1000 - (500 + 200) =
                    // 300 becomes its PendingPrinciple. A negative result becomes the new extra
                    // that the previous installment uses in turn.
                    for (int j = emiList.Count - 1; j >= 0; j--)
                    {
                        decimal tempExtPri = 0;
                        decimal tempExtInt = 0;
                        if ((j + 1) < emiList.Count)
                        {
                            //first get extraPri, extraInt of next EMI
                            EMIData emiD = emiList[j + 1];

                            tempExtPri = emiD.ExtraPrinciple;
                            tempExtInt = emiD.ExtraInterest;
                        }

                        decimal red = ((decimal)emiList[j].Principle) - (emiList[j].PaidPrinciple + tempExtPri);
                        if (red > 0)
                        {
                            emiList[j].PendingPrinciple = red;
                        }
                        else if (red < 0)
                        {
                            emiList[j].ExtraPrinciple = Math.Abs(red);
                        }

                        // Interest follows the same carry-back rule as principal, using the next
                        // installment's ExtraInterest.
                        decimal renInt = ((decimal)emiList[j].IntrestAmount) - (emiList[j].PaidInterest + tempExtInt);
                        if (renInt > 0)
                        {
                            emiList[j].PendingInterest = renInt;

                        }
                        else if (renInt < 0)
                        {
                            emiList[j].ExtraInterest = Math.Abs(renInt);
                        }

                    }
                    // An installment is Paid only when both pending amounts are exactly zero, so
                    // future unpaid installments also count as Pending.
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
                    // The AsAt report option is the cut-off for overdue amounts and penal days.
                    DateTime Transdate = reportData._reportOptData.GetDateTimeResultOfMember("AsAt");
                    // Penal interest for every overdue installment is based on the first
                    // installment's EMI amount.
                    decimal installmentAmount = (decimal)emiList[0].EMIAmount;

                    int penalGracedays;
                    int.TryParse(dtable.Rows[i][SocERPCols.PenalGraceDays.ToString()].ToString(), out penalGracedays);

                    decimal penalInterestRate;
                    decimal.TryParse(dtable.Rows[i][SocERPCols.PenalInterestRate.ToString()].ToString(), out penalInterestRate);

                    long penalTypeId;
                    long.TryParse(dtable.Rows[i][SocERPCols.PenalTypeId.ToString()].ToString(), out penalTypeId);

                    #region Calculating PenalInterest
                    // EMIData items are reference objects, since their properties are assigned
                    // through the list indexer, so penal values set on this filtered list also
                    // appear in emiList.
                    List<EMIData> temEMIList = emiList.Where(x => x.InstallmentDate <= Transdate && (x.PendingPrinciple + x.PendingInterest) > 0).ToList();

                    for (int j = 0; j < temEMIList.Count; j++)
                    {
                        decimal balance = 0;
                        // Balance is the pending principal plus interest of this and all later
                        // overdue installments; for example, pending amounts of 100, 200 and 300
                        // give balances of 600, 500 and 300.
                        for (int k = j; k < temEMIList.Count; k++)
                        {
                            balance += temEMIList[k].PendingPrinciple + temEMIList[k].PendingInterest;
                        }
                        int differenceDays = (Transdate - temEMIList[j].InstallmentDate).Days;
                        // An installment falling due exactly on the AsAt date gets no penal
                        // interest; grace days are applied inside the helper.
                        if (differenceDays > 0)//Means Overdue
                        {
                            temEMIList[j].PenalDays = differenceDays;
                            decimal mtEPenalInterest = 0;
                            SocERPCalculationHelper mthelper = new SocERPCalculationHelper();
                            mtEPenalInterest = mthelper.CalculateEMIPenalInterestNew(installmentAmount, penalGracedays, penalTypeId, penalInterestRate, balance, differenceDays);
                            temEMIList[j].PenalInterest = mtEPenalInterest;
                        }
                    }

                    #endregion
                    // OverDues counts due installments with principal still pending, so
                    // interest-only shortfalls are not counted.
                    int overdues = emiList.Where(x => x.InstallmentDate <= Transdate).Where(x => x.PendingPrinciple>0).Count();
                    decimal opendPr = emiList.Where(x => x.InstallmentDate <= Transdate).Sum(x => x.PendingPrinciple);
                    decimal opndInt = emiList.Where(x => x.InstallmentDate <= Transdate).Sum(x => x.PendingInterest);
                    decimal opndpeInt = emiList.Where(x => x.InstallmentDate <= Transdate).Sum(x => x.PenalInterest);

                    dtable.Rows[i]["OverDues"] = overdues;
                    // Paid totals sum every repayment record, including ones whose date matched no
                    // installment, while pending totals come from the schedule; the overdue
                    // variants restrict the schedule to installments due by AsAt.
                    dtable.Rows[i]["PaidPrinciple"] = piadEMIList.Sum(x => x.PaidPrinciple + x.AdditionalPrinciple);
                    dtable.Rows[i]["PaidInterest"] = piadEMIList.Sum(x => x.PaidInterest);
                    dtable.Rows[i]["PaidPenalInterest"] = piadEMIList.Sum(x => x.PaidPenalInterest);
                    dtable.Rows[i]["PendingPrinciple"] = emiList.Sum(x => x.PendingPrinciple);
                    dtable.Rows[i]["PendingOverDuePrinciple"] = opendPr;
                    dtable.Rows[i]["PendingInterest"] = emiList.Sum(x => x.PendingInterest);
                    dtable.Rows[i]["PendingOverDueInterest"] = opndInt;
                    dtable.Rows[i]["PendingOverDuePenalInterest"] = opndpeInt;
                    dtable.Rows[i]["PendingPenalInterest"] = emiList.Sum(x => x.PenalInterest);
                    // PaidEMIs and Dues together count every installment in the schedule.
                    dtable.Rows[i]["PaidEMIs"] = emiList.Where(x => x.Status.Equals("Paid")).ToList().Count();
                    dtable.Rows[i]["Dues"] = emiList.Where(x => x.Status.Equals("Pending")).ToList().Count();
                }

            }
            // The table is bound to the report body only after every row has been filled.
            this._design.SetBodyDataSource(dtable);
        }
        public override object RestoreDefaultConfig()
        {
            // Builds a fresh default layout for this menu item from the dues list design control.
            return new DuesListReportDesignUC().ReportDesign(this._menuItemId);
        }

        #endregion Override Methods
    }
}
