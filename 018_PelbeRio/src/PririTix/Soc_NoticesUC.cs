/*
 * A loan-notice screen that lists loans with outstanding principal for a chosen loan account or
 * loan number, then saves, updates, prints or deletes the resulting transaction. Header edits and
 * button clicks route to loaders. Leaving the loan account, loan type or auction date field
 * reloads the account's loan configuration into the header. View fills the body by account, and
 * Add fills it by loan number. Personal loans take an EMI path that counts pending installments,
 * while other loans take a one-time path based on due dates and age days. The loaders share the
 * header data by copying query results into it, and the save and update paths share one validation
 * chain.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using PririTix.Helpers;
using PririTix.Transactions;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.OtherWindows;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace PririTix
{
    /// <summary>
    /// The focus, button and combo overrides act only when the column address starts with "H", so
    /// only header fields trigger the loaders, and each of them finishes by calling the base
    /// implementation and returning its value.
    /// </summary>
    public class Soc_NoticesUC : LoansMasterTransactionUC
    {
        /// <summary>
        /// Functionality entries for this screen, passed to the validators, the save query builder,
        /// the update query builder, deletion and the edit-time pending-id filling.
        /// </summary>
        List<ScreenLevelFunctionalityData> screenFunctionalityList;
        /// <summary>
        /// Replaced with a new empty list before each body row is built in the fill methods.
        /// </summary>
        List<FTransDynamicData> _subWinSource;

        public Soc_NoticesUC(FusilMenuItemData fmData)
            : base(fmData)
        {
            // Kept in FMData for the save, update, print and pending-balance validation calls.
            FMData = fmData;
            // The design class supplies the screen's own functionality entries first; any entries
            // already on _configData are appended after them when that list exists.
            screenFunctionalityList = new Soc_NoticesDesignUC(this, fmData).Functionality(_configData);
            if (_configData.screenFunctionalityList != null)
            {
                screenFunctionalityList.AddRange(_configData.screenFunctionalityList);
            }

            // Turns off Tab-key navigation inside the tab control.
            KeyboardNavigation.SetTabNavigation(_configData.tabControl, KeyboardNavigationMode.None);
            _subWinSource = new List<FTransDynamicData>();
        }

        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            base.BaseTransaction_Loaded(sender, e);
        }

        /// <summary>
        /// Leaving the loan account, loan type or auction date header field reloads the account's
        /// loan configuration into the header, or empties the body when no account is chosen.
        /// </summary>
        public override int LostKeyboardFocus(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null && columnData.Address.StartsWith("H"))
            {
                switch (columnData.ColumnName)
                {

                    case "LoanAccId":
                    case "LoanTypeId":
                    case "AuctionDate":
                        GetLoanDetailsByLoanAccount();
                        break;
                    default:
                        break;
                }
            }
            return base.LostKeyboardFocus(sender, columnData, rowData);
        }
        /// <summary>
        /// View loads pending loans for the header loan account and Add loads them for the header
        /// loan number; any other button only reaches the base handler.
        /// </summary>
        public override int ButtonProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null && columnData.Address.StartsWith("H"))
            {
                switch (columnData.ColumnName)
                {

                    case "View":
                        GetBodyData();
                        break;
                    case "Add":
                        GetLoanNoDetails();
                        break;
                }
            }
            return base.ButtonProcess(sender, columnData, rowData);
        }
        /// <summary>
        /// Does nothing unless a loan number is chosen. The cut-off is the auction date plus the
        /// header age days: with 30 age days it falls 30 days after the auction date, and the same
        /// cut-off feeds both loaders.
        /// </summary>
        private void GetLoanNoDetails()
        {
            long loanNo = _configData._headerData.GetCMDTValue(SocERPCols.HLoanNo.ToString()).Id;
            if (loanNo > 0)
            {
                int ageDays = _configData._headerData.GetIntTValue(SocERPCols.AgeDays.ToString());
                DateTime date = _configData._headerData.GetDateTimeTValue(SocERPCols.AuctionDate.ToString()).AddDays(ageDays);
                // The EMI loader runs first and, when its query returns rows, copies the loan's
                // LoanTypeId and IntrestTypeId into the header, so the type check below sees this
                // loan's type.
                GetEMIsPendingsData(date, loanNo);
                long LoanTypeId = _configData._headerData.GetCMDTValue(SocERPCols.LoanTypeId.ToString()).Id;
                if (LoanTypeId != Convert.ToInt64(MstIdsEnum.LTPersonalLoanId) )
                {
                
                    // For non-personal loans the one-time loader clears the body again and refills
                    // it, replacing any EMI rows just added.
                    AddByLoanNoData(loanNo, date);
                }
            }
        }
        /// <summary>
        /// Builds the body for the outstanding loans under the header loan account, using auction
        /// date plus age days as the cut-off; with no account selected it empties the body instead.
        /// </summary>
        private void GetBodyData()
        {
            long loanAccId = _configData._headerData.GetCMDTValue(SocERPCols.LoanAccId.ToString()).Id;
            if (loanAccId > 0)
            {
                int ageDays = _configData._headerData.GetIntTValue(SocERPCols.AgeDays.ToString());
                DateTime date = _configData._headerData.GetDateTimeTValue(SocERPCols.AuctionDate.ToString()).AddDays(ageDays);
                // This compares the header loan type with the personal-loan id, so the EMI path
                // runs for personal loans.
                if (_configData._headerData.GetCMDTValue(SocERPCols.LoanTypeId.ToString()).Id == Convert.ToInt64(MstIdsEnum.LTPersonalLoanId))
                {

                    // The EMI path reads the interest type from the header, which
                    // FillLoanAccDetals fills from the account's configuration when the account
                    // field loses focus or bill values are recalculated.
                    GetEMIsPendingsData(loanAccId, date);
                }
                else
                {

                    // Non-personal loans use the due-date-based one-time loader with the same
                    // cut-off.
                    GetOneTimePendingsData(loanAccId, date);
                }
                
            }
            else
            {
                BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                _dexph.ClearBodyDataSource(bfd, _configData._editTransDetails._EditTransId);
            }
        }
        /// <summary>
        /// Copies every column of the first configuration row for the account (loan type, series,
        /// start number, sub type, interest type and interest account) into the header under the
        /// same names. With no matching row the header keeps its current values.
        /// </summary>
        private void FillLoanAccDetals(long loanaccId)
        {
            string query = @"select LoanTypeId as LoanTypeId,Series as Series,StartNo as StartNo, LoanSubTypeId as LoanSubTypeId,
IntrestTypeId as IntrestTypeId,InterestAccId as InterestAccId from dbo." + SocTables.Soc_LoanConfiguration.ToString() + " Where LoanAccId = " + loanaccId.ToString();
            DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    string column = dt.Columns[i].ColumnName;
                    _configData._headerData.AssignKeyValue(column, dt.Rows[0][column]);
                }
            }
        }
        /// <summary>
        /// A zero or negative account id empties the body rather than touching the header.
        /// </summary>
        private void GetLoanDetailsByLoanAccount()
        {
            long loanaccId = _configData._headerData.GetCMDTValue(SocERPCols.LoanAccId.ToString()).Id;
            if (loanaccId > 0)
            {
                FillLoanAccDetals(loanaccId);
            }
            else
            {
                BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                _dexph.ClearBodyDataSource(bfd, _configData._editTransDetails._EditTransId);
            }
        }
        /// <summary>
        /// Fills the body with EMI rows for the loans under a loan account. The query groups
        /// outstandings per loan, keeps only loans whose debits minus credits stay above zero, and
        /// returns the latest transaction date, member and loan terms.
        /// </summary>
        private void GetEMIsPendingsData(long loanAccId, DateTime date)
        {
            string query = @"select Max(fh.Date) as Date,a.LoanNo as LoanSeriesNo,
h.TaxClassId as MemberId, dbo.MstCode(h.TaxClassId)as MemberName,sh.LoanAmount,sh.InterestRate as InterestRate,
sh.Tenure as Tenure,SUM(a.PDr)-SUM(a.PCr) as BalancePrinciple,sh.EMIDate as ActualEMIDate 
from FI_Trans_Soc_LoanOutStandings a
join FHeader fh on a.TransId = fh.TransId
join dbo.FHeader h on a.LoanNo = h.TransId 
join dbo.FI_Trans_Soc_Header sh on h.TransId = sh.TransId
join dbo.Soc_LoanConfiguration b on b.LoanAccId = h.CopyVNoId
where b.LoanAccId = " + loanAccId.ToString() + @"
 group by a.LoanNo,h.TaxClassId,sh.LoanAmount,sh.InterestRate,sh.Tenure,sh.EMIDate
 Having SUM(a.PDr)-SUM(a.PCr) > 0 ";

            // Clears the body and switches it to the EMI view: the due date column is hidden and
            // the pending-EMI count is shown.
            BFD body = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
            _dexph.ClearBodyDataSource(body, _configData._editTransDetails._EditTransId);
            _dexph.SetVisibilityCollapseToColumns(body, new string[] { SocERPCols.DueDate.ToString() });
            _dexph.SetVisibilityVisibleToColumns(body, new string[] { SocERPCols.EMIsPendingCount.ToString() });
            DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    _subWinSource = new List<FTransDynamicData>();
                    // Each row starts from the body's default values, so columns the query does
                    // not return keep their defaults.
                    FTransDynamicData rwd = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(body)));
                    for (int j = 0; j < dt.Columns.Count; j++)
                    {
                        string columnName = dt.Columns[j].ColumnName;
                        rwd.AssignKeyValue(columnName, dt.Rows[i][columnName]);
                    }
                    long LoanSeriesNo = rwd.GetCMDTValue(SocERPCols.LoanSeriesNo.ToString()).Id;
                    decimal interestRate = rwd.GetDecimalTValue(SocERPCols.InterestRate.ToString());
                    decimal loanAmount = rwd.GetDecimalTValue(SocERPCols.LoanAmount.ToString());
                    int tenure = rwd.GetIntTValue(SocERPCols.Tenure.ToString());
                    DateTime actualEmiDate = rwd.GetDateTimeTValue(SocERPCols.ActualEMIDate.ToString());
                    DateTime LastPaidDate = DateTime.Now;
                    // The row's own series number drives the installment schedule, while the
                    // interest type comes from the header.
                    int eMICount = EMICalculationMethod(LoanSeriesNo, date, loanAmount, tenure, interestRate, actualEmiDate, out LastPaidDate);
                    // A loan is listed only when at least one installment is pending and the last
                    // paid date is not after the cut-off; for example, 3 pending installments with
                    // a last EMI on or before the cut-off give a row with EMIsPendingCount 3.
                    if (eMICount > 0 && LastPaidDate.Date <= date.Date)
                    {
                        rwd.AssignKeyValue(SocERPCols.EMIsPendingCount.ToString(), eMICount);
                        rwd.AssignKeyValue(SocERPCols.LastPaidDate.ToString(), LastPaidDate);
                        _dexph.AddItemsToSource(body, rwd);
                    }

                }
            }
        }
        /// <summary>
        /// Overload for a single loan number, chosen by putting the date first. Its query also
        /// returns the loan's account, type and interest type.
        /// </summary>
        private void GetEMIsPendingsData(DateTime date, long loanNo)
        {
            string query = @"select Max(fh.Date) as Date,a.LoanNo as LoanSeriesNo,b.LoanAccId as LoanAccId,b.LoanTypeId as LoanTypeId, b.IntrestTypeId as IntrestTypeId,
h.TaxClassId as MemberId, dbo.MstCode(h.TaxClassId)as MemberName,sh.LoanAmount,sh.InterestRate as InterestRate,
sh.Tenure as Tenure,SUM(a.PDr)-SUM(a.PCr) as BalancePrinciple,sh.EMIDate as ActualEMIDate 
from FI_Trans_Soc_LoanOutStandings a
join FHeader fh on a.TransId = fh.TransId
join dbo.FHeader h on a.LoanNo = h.TransId 
join dbo.FI_Trans_Soc_Header sh on h.TransId = sh.TransId
join dbo.Soc_LoanConfiguration b on b.LoanAccId = h.CopyVNoId
where a.LoanNo in(" + loanNo.ToString() + @") 
 group by a.LoanNo,h.TaxClassId,sh.LoanAmount,sh.InterestRate,sh.Tenure,sh.EMIDate,b.IntrestTypeId,b.LoanTypeId,b.LoanAccId
 Having SUM(a.PDr)-SUM(a.PCr) > 0 ";

            BFD body = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
            _dexph.ClearBodyDataSource(body, _configData._editTransDetails._EditTransId);
            _dexph.SetVisibilityCollapseToColumns(body, new string[] { SocERPCols.DueDate.ToString() });
            _dexph.SetVisibilityVisibleToColumns(body, new string[] { SocERPCols.EMIsPendingCount.ToString() });
            DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    _subWinSource = new List<FTransDynamicData>();
                    FTransDynamicData rwd = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(body)));
                    for (int j = 0; j < dt.Columns.Count; j++)
                    {
                        string columnName = dt.Columns[j].ColumnName;
                        rwd.AssignKeyValue(columnName, dt.Rows[i][columnName]);
                        // Each column of the first result row is also copied into the header, so
                        // the header carries this loan's LoanAccId, LoanTypeId and IntrestTypeId
                        // before EMICalculationMethod reads the interest type.
                        _configData._headerData.AssignKeyValue(columnName, dt.Rows[0][columnName]);
                    }
                    decimal interestRate = rwd.GetDecimalTValue(SocERPCols.InterestRate.ToString());
                    decimal loanAmount = rwd.GetDecimalTValue(SocERPCols.LoanAmount.ToString());
                    int tenure = rwd.GetIntTValue(SocERPCols.Tenure.ToString());
                    DateTime actualEmiDate = rwd.GetDateTimeTValue(SocERPCols.ActualEMIDate.ToString());
                    DateTime lastPaidDate = DateTime.Now;
                    // Passes the requested loan number; the query filters to that loan, so it
                    // equals the row's series number.
                    int eMICount = EMICalculationMethod(loanNo, date, loanAmount, tenure, interestRate, actualEmiDate, out lastPaidDate);
                    if (eMICount > 0 && lastPaidDate.Date <= date.Date)
                    {
                        rwd.AssignKeyValue(SocERPCols.EMIsPendingCount.ToString(), eMICount);
                        rwd.AssignKeyValue(SocERPCols.LastPaidDate.ToString(), lastPaidDate);
                        _dexph.AddItemsToSource(body, rwd);
                    }

                }
            }
        }
        /// <summary>
        /// Returns how many installments due on or before the date remain unpaid, and reports
        /// through lastPaidDate the date the count is based on. If the loan-details lookup returns
        /// no rows or no installment falls by the date, the count is 0 and lastPaidDate stays at
        /// the current time, so callers skip the loan.
        /// </summary>
        private int EMICalculationMethod(long loanNo, DateTime date, decimal loanAmount, int tenure, decimal interestRate, DateTime actualEmiDate, out DateTime lastPaidDate)
        {
            lastPaidDate = DateTime.Now;
            int EMICount = 0;

            SocERPQueryHelper sh = new SocERPQueryHelper();
            DataTable dttable = sh.GetLoanDetailsByLoanAcc(loanNo);
            if (dttable.Rows.Count > 0)
            {
                long intrestType = _configData._headerData.GetCMDTValue(SocERPCols.IntrestTypeId.ToString()).Id;
                double result = 0;
                // The schedule starts at actualEmiDate and is computed from amount, tenure, rate
                // and the header interest type.
                var installments = new EMICalculationsHelper().CalculateEMI((double)loanAmount, tenure, (double)interestRate, actualEmiDate, intrestType, loanNo, 0, out result);
                if (installments.Count > 0)
                {
                    // Only installments dated on or before the cut-off are considered, in date
                    // order.
                    var installment = installments.Where(e => e.InstallmentDate <= date).OrderBy(e => e.InstallmentDate).ToList();
                    if (installment.Count > 0)
                    {
                        // The newest recorded last-EMI date for the loan decides which
                        // installments are already paid.
                        string queryy = @"select top(1) LastEMIDate as Date from dbo.FI_Trans_Soc_LastEMIDate  
where LoanNo = " + loanNo.ToString() + @"
order by LastEMIDate desc";
                        string result1 = new GetDataBaseResultHelper().GetResultFromDB(queryy);
                        DateTime Date = actualEmiDate;
                        if (!string.IsNullOrEmpty(result1))
                        {
                            // If the stored text cannot be parsed, TryParse leaves Date at
                            // DateTime.MinValue, so no installment counts as paid.
                            DateTime.TryParse(result1, out Date);
                            lastPaidDate = Date;
                            for (int i = 0; i < installment.Count(); i++)
                            {

                                // Paid status is decided by year and month only, ignoring the day.
                                // With a last EMI date in March, installments in March or any
                                // earlier month are Paid, while those from April on are Pending
                                // and counted.
                                if (installment[i].InstallmentDate.Year < Date.Year ||
                                    (installment[i].InstallmentDate.Year == Date.Year && installment[i].InstallmentDate.Month <= Date.Month))
                                {
                                    installment[i].Status = "Paid";
                                    continue;
                                }
                                installment[i].Status = "Pending";
                                EMICount++;
                            }

                        }
                        else
                        {
                            // With no recorded payment, lastPaidDate is the first EMI date and
                            // every installment due by the cut-off is pending; for example, five
                            // due installments give a count of 5.
                            lastPaidDate = actualEmiDate;
                            for (int i = 0; i < installment.Count(); i++)
                            {

                                EMICount++;

                            }
                        }


                    }


                }

            }
            return EMICount;


        }
        /// <summary>
        /// Lists one-time loans under an account that still have outstanding principal and whose
        /// due date is on or before the cut-off. The temporary table gathers, per loan, the
        /// interest-calculated dates from the LR header rows, or the loan's own header date when it
        /// has none there. The latest of these dates becomes LastPaidDate, and the table is dropped
        /// at the end of the same batch.
        /// </summary>
        private void GetOneTimePendingsData(long loanAccId, DateTime date)
        {


            string query = @"SELECT t1.LoanNo as TransId, t1.IntCalulatedDate  as IntCalulatedDate
into #loanDetails
FROM dbo.FI_Trans_Soc_LRHeader t1 
Union all
SELECT t1.TransId as  TransId, h.Date  as IntCalulatedDate
FROM dbo.FI_Trans_Soc_Header t1 
join dbo.FHeader h on t1.TransId =h.TransId
Where t1.TransId not in(Select LoanNo from dbo.FI_Trans_Soc_LRHeader)

select Max(ot.IntCalulatedDate) as LastPaidDate,a.LoanNo as LoanSeriesNo,
h.TaxClassId as MemberId, dbo.MstCode(h.TaxClassId)as MemberName,sh.LoanAmount,sh.InterestRate as InterestRate,
sh.Tenure as Tenure,SUM(a.PDr)-SUM(a.PCr) as BalancePrinciple ,sh.DueDate as DueDate
from FI_Trans_Soc_LoanOutStandings a
join FHeader fh on a.TransId = fh.TransId
join dbo.FHeader h on a.LoanNo = h.TransId 
join dbo.FI_Trans_Soc_Header sh on h.TransId = sh.TransId
join dbo.Soc_LoanConfiguration b on b.LoanAccId = h.CopyVNoId
join #loanDetails ot on a.LoanNo = ot.TransId
where b.LoanAccId = " + loanAccId.ToString() + @"
and sh.DueDate <='" + date.ToString("yyyy-MM-dd") + @"'
 group by a.LoanNo,h.TaxClassId,sh.LoanAmount,sh.InterestRate,sh.Tenure ,sh.DueDate
 Having SUM(a.PDr)-SUM(a.PCr) > 0 
 drop table #loanDetails";

            FillBodyData(query);
        }
        /// <summary>
        /// Same query as the account-based one-time loader but for one loan number, also returning
        /// LoanTypeId and IntrestTypeId so FillBodyData copies them into the header.
        /// </summary>
        private void AddByLoanNoData(long loanNo, DateTime date)
        {
            string query = @"  SELECT t1.LoanNo as TransId, t1.IntCalulatedDate  as IntCalulatedDate
into #loanDetails
FROM dbo.FI_Trans_Soc_LRHeader t1 
Union all
SELECT t1.TransId as  TransId, h.Date  as IntCalulatedDate
FROM dbo.FI_Trans_Soc_Header t1 
join dbo.FHeader h on t1.TransId =h.TransId
Where t1.TransId not in(Select LoanNo from dbo.FI_Trans_Soc_LRHeader)

select Max(ot.IntCalulatedDate) as LastPaidDate,a.LoanNo as LoanSeriesNo,
h.TaxClassId as MemberId,  b.LoanTypeId  as LoanTypeId,
b.IntrestTypeId as IntrestTypeId,
dbo.MstCode(h.TaxClassId)as MemberName,sh.LoanAmount,sh.InterestRate as InterestRate,
sh.Tenure as Tenure,SUM(a.PDr)-SUM(a.PCr) as BalancePrinciple ,sh.DueDate as DueDate
from FI_Trans_Soc_LoanOutStandings a
join FHeader fh on a.TransId = fh.TransId
join dbo.FHeader h on a.LoanNo = h.TransId 
join dbo.FI_Trans_Soc_Header sh on h.TransId = sh.TransId
join dbo.Soc_LoanConfiguration b on b.LoanAccId = h.CopyVNoId
join #loanDetails ot on a.LoanNo = ot.TransId
where a.LoanNo in(" + loanNo.ToString() + @")
and sh.DueDate <='" + date.ToString("yyyy-MM-dd") + @"'
 group by a.LoanNo,h.TaxClassId,sh.LoanAmount,sh.InterestRate,sh.Tenure ,sh.DueDate,b.LoanTypeId,b.IntrestTypeId
 Having SUM(a.PDr)-SUM(a.PCr) > 0 
 drop table #loanDetails";

            FillBodyData(query);
        }
        /// <summary>
        /// Runs a one-time pending query and rebuilds the body: it clears the body, hides the EMI
        /// count column, shows the due date and adds every returned row.
        /// </summary>
        private void FillBodyData(string  query)
        {
            BFD body = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
            _dexph.ClearBodyDataSource(body, _configData._editTransDetails._EditTransId);
            _dexph.SetVisibilityCollapseToColumns(body, new string[] { SocERPCols.EMIsPendingCount.ToString() });
            _dexph.SetVisibilityVisibleToColumns(body, new string[] { SocERPCols.DueDate.ToString() });
            // The auction date is used here without the age days added, unlike the cut-off passed
            // to the queries.
            DateTime auctionDate = _configData._headerData.GetDateTimeTValue(SocERPCols.AuctionDate.ToString());
            int ageDays = _configData._headerData.GetIntTValue(SocERPCols.AgeDays.ToString());
            DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    _subWinSource = new List<FTransDynamicData>();
                    FTransDynamicData rwd = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(body)));
                    for (int j = 0; j < dt.Columns.Count; j++)
                    {
                        string columnName = dt.Columns[j].ColumnName;
                        // The first result row's values are copied into the header on every row,
                        // so the header ends up holding the first loan's values.
                        _configData._headerData.AssignKeyValue(columnName, dt.Rows[0][columnName]);
                        rwd.AssignKeyValue(columnName, dt.Rows[i][columnName]);
                    }

                    DateTime dueDate = rwd.GetDateTimeTValue(SocERPCols.DueDate.ToString());
                    // BAgeDays is set only when the days from due date to auction date exceed the
                    // age days. A due date 100 days before the auction with 30 age days gives 70;
                    // a gap of 20 days sets nothing, and the row keeps its default.
                    int balanceAgeDays = (auctionDate.Date - dueDate.Date).Days;
                    if ((balanceAgeDays - ageDays) > 0)
                    {
                        rwd.AssignKeyValue(SocERPCols.BAgeDays.ToString(), balanceAgeDays- ageDays);
                    }
                    _dexph.AddItemsToSource(body, rwd);
                }
            }
        }
        /// <summary>
        /// For header columns, the loan number combo gets top-up loans and the loan account combo
        /// gets its list from SocERPQueryHelper.
        /// </summary>
        public override int ComboBoxLoadedProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
            {
                if (columnData.Address.StartsWith("H"))
                {
                    switch (columnData.ColumnName)
                    {
                        case "HLoanNo":
                            LoaNoComboProcess(sender);
                            break;
                        case "LoanAccId":
                            SocERPQueryHelper sh = new SocERPQueryHelper();
                            sh.GetLoanAcocuntsList(sender);
                            break;
                        default:
                            break;
                    }
                }

            }
            return base.ComboBoxLoadedProcess(sender, columnData, rowData);
        }
        /// <summary>
        /// Loads the loan-number list only when the combo has no items yet, so later loads reuse
        /// the existing list.
        /// </summary>
        private void LoaNoComboProcess(object sender)
        {
            if (sender != null && sender is ComboBox )
            {
                ComboBox cb = sender as ComboBox;
                List<CommonMstData> Loansmstdatalist = new List<CommonMstData>();
                if (cb.ItemsSource != null)
                {
                    Loansmstdatalist = cb.ItemsSource as List<CommonMstData>;
                }
                if (Loansmstdatalist.Count == 0)
                {
                    // Lists top-up loan entries with outstanding principal whose pending entries
                    // are fully set off, or that have no pending entries. It then keeps only loans
                    // whose configuration sub type is day-wise interest, one month or two months.
                    string query = @"select distinct  p.TransId as Id, dbo.VoucherSeriesNo(p.TransId) as Name into #topuptemp from dbo.Pending p 
where PendingId IN(select PendingId from dbo.pending
where TransId IN(select a.TransId  from dbo.Voucher a
join dbo." + SocTables.FI_Trans_Soc_LoanOutStandings.ToString() + @" b on a.TransId = b.LoanNo
where MenuItemId = " + Convert.ToInt32(Enums.MenuItemId.TopUp_Loan_Entry).ToString() + @"
group by a.TransId
Having SUM(PDr) - SUM(PCr) > 0))
and p.PendingValue = ISNULL((Select Sum(ps.PendingSetoffValue) From dbo.PendingSetoff ps      
Where p.PendingId = ps.PendingId), 0)
union all
select a.TransId as Id, dbo.VoucherSeriesNo(a.TransId) as Name   from dbo.Voucher a
join dbo.FI_Trans_Soc_LoanOutStandings b on a.TransId = b.LoanNo
where MenuItemId = " + Convert.ToInt32(Enums.MenuItemId.TopUp_Loan_Entry).ToString() + @"
and a.TransId not in(select TransId from dbo.pending)
group by a.TransId
Having SUM(PDr) - SUM(PCr) > 0 

select a.Id as Id ,a.Name as Name from #topuptemp a
join dbo.FHeader h on a.Id = h.TransId
join dbo.Soc_LoanConfiguration b on h.CopyVNoId = b.LoanAccId
where b.LoanSubTypeId IN(" + Convert.ToInt64(MstIdsEnum.DayWiseInterest).ToString() + "," + Convert.ToInt64(MstIdsEnum.OnlyForOneMonth).ToString() + "," + Convert.ToInt64(MstIdsEnum.OnlyForTwoMonths).ToString() + @")
drop table #topuptemp
";
                    DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            CommonMstData data = new CommonMstData();
                            data.Name = dt.Rows[i]["Name"].ToString();
                            data.Id = Convert.ToInt64(dt.Rows[i]["Id"]);
                            Loansmstdatalist.Add(data);
                        }
                    }
                    // The list is assigned even when the query returns no rows.
                    cb.ItemsSource = Loansmstdatalist;


                }
            }
        }
        /// <summary>
        /// Checks run in a fixed order after the base check and stop at the first failure:
        /// financial accounts, inventory postings, pending balance against the pending bill entry
        /// menu on the Amount column, pending set-off postings, BA values and amount adjustment.
        /// </summary>
        public override bool ValidTransaction()
        {
            if (base.ValidTransaction())
            {
                if (_valHel.FinancialAccountsValidation(_configData, screenFunctionalityList))
                {
                    if (_valHel.InventoryPostingsValidation(_configData, screenFunctionalityList))
                    {
                        if (_valHel.PendingBalanceQtyValidation(FMData, _configData, Convert.ToInt32(Enums.MenuItemId.PendingBillEntry), SocERPCols.Amount.ToString()))
                        {
                            if (_valHel.PendingSetoffPostingsValidation(_configData, screenFunctionalityList))
                            {
                                if (_valHel.BAValuesValidation(_configData))
                                {

                                    if (_valHel.AmountAdjustValidation(_configData))
                                    {

                                        return true;
                                    }
                                }
                            }
                        }
                    }
                }

            }
            return false;
        }

        /// <summary>
        /// Clears the screen only after a successful save; always returns 1.
        /// </summary>
        public override int SaveTransaction(int voucherMethod)
        {
            if (SaveProcess(voucherMethod))
            {
                TransClearProcess();
            }
            return 1;
        }
        /// <summary>
        /// Returns null when the view model's transaction id fails the check, otherwise the text
        /// returned by the save helper.
        /// </summary>
        public override string SavingTransaction(int voucherMethod)
        {
            string query = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);
            if (_fdh.CheckTransId(_viewModel._transId))
            {
                StringBuilder queryS = new StringBuilder();
                queryS.AppendLine(query);
                return new GetDataBaseResultHelper().TransactionSaveProcess(queryS.ToString(), _viewModel._transId, FMData.MenuItemId, voucherMethod);
            }
             
            return null;
        }
        /// <summary>
        /// Validates, sets the authorised value on the body from the header Amount, then saves.
        /// </summary>
        private bool SaveProcess(int voucherMethod)
        {
            if (ValidTransaction())
            {

             
                BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);

                _socCalHelper.SetAuthValueForDirectScreens(bfd, _configData._headerData, SocERPCols.Amount.ToString());
                string result = string.Empty;

                result = SavingTransaction(voucherMethod);
                // Only an empty, non-null result counts as success; null from a failed id check
                // and any non-empty text both show the error message.
                if (result != null && string.IsNullOrEmpty(result))
                {
                    _viewModel.GetMsgAfterSaveForSoc_ERP(_configData, FMData, voucherMethod);
                    return true;
                }
                else
                {
                    _msgh.MessageBox(MessageType.Critical, "Please check the entered values.");
                }

            }
            return false;
              
           
             
        }
          

        /// <summary>
        /// Prints only when saving succeeds and the saved id, series and number pass the pre-print
        /// check, and clears the screen after printing; returns true either way.
        /// </summary>
        public override bool PrintTransaction(int voucherMethod)
        {
            if (SaveProcess(voucherMethod))
            {
                if (_viewModel.CheckTransIdBeforePrint(_viewModel._transId, _viewModel._voucherSeries, _viewModel.voucherNo))
                {
                    FusilTransPrintProcess fpp = new FusilTransPrintProcess();
                    fpp.PrintTransactionProcess(FMData, _configData, 1);
                    TransClearProcess();
                }
            }
            return true;
        }

        /// <summary>
        /// Refreshes after a successful update; always returns 0.
        /// </summary>
        public override int UpdateTransaction()
        {
            if (UpdateProcess())
            {
                RefreshTransaction();
            }
            return 0;
        }
        /// <summary>
        /// An update needs an edited transaction id above zero, a valid transaction, a passing
        /// pre-update check, and a reason above zero with non-empty comments from the reason
        /// prompt. Any failed step returns false without saving.
        /// </summary>
        private bool UpdateProcess()
        {
            if (_configData._editTransDetails._EditTransId > 0)
            {

                if (ValidTransaction())
                {
                    if (new FusilTransEditProcess().CheckTransactionBeforeUpdate(_configData._editTransDetails._EditTransId,
                    _configData._editTransDetails.EditCatogery))
                    {
                        long reason = 0;
                        string comments = string.Empty;
                        var result = new FTransUpdateHelper().UpdateTransactionReasonProcess();
                        reason = result.Reason;
                        comments = result.Comments;
                        if (reason > 0 && !string.IsNullOrEmpty(comments))
                        {

                            BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                            _socCalHelper.SetAuthValueForDirectScreens(bfd, _configData._headerData, SocERPCols.Amount.ToString());
                            StringBuilder queryS = new StringBuilder();
                            // The update batch is the rebuilt transaction query followed by the
                            // query from DeleteOutstansdingsQuery for the same id, and both go to
                            // the update helper together.
                            string query = new FusilTransEditProcess().FPrepareUpdateQuery(_configData,  _configData._editTransDetails._EditTransId, screenFunctionalityList, FMData,result);
                            queryS.AppendLine(query);
                            queryS.AppendLine(_qh.DeleteOutstansdingsQuery(_configData._editTransDetails._EditTransId));
                            // An empty result means the update succeeded.
                            if (string.IsNullOrEmpty(new GetDataBaseResultHelper().TransactionUpdateProcess(queryS.ToString(), _configData._editTransDetails._EditTransId, FMData.MenuItemId)))
                            {
                                _viewModel.GetMsgAfterUpdateForSoc_ERP(_configData, FMData);
                                return true;

                            }
                            else
                            {
                                _msgh.MessageBox(MessageType.Critical, "Please check the entered values.");
                            }
                        }
                    }

                }
            }
            return false;

        }
        /// <summary>
        /// Prints and refreshes only after a successful update; always returns 0.
        /// </summary>
        public override int UpdatePrintTransaction()
        {

            if (UpdateProcess())
            {
                FusilTransPrintProcess fpp = new FusilTransPrintProcess();
                fpp.PrintTransactionProcess(FMData, _configData, 1);
                RefreshTransaction();
            }
            return 0;
        }
         

        public override int DeleteTransaction(bool showWindow)
        {

            // Deletion is handed to the base process with this screen's functionality list; always
            // returns 0.
            DeleteTransactionProcess(screenFunctionalityList, showWindow);
            return 0;
        }
        public override void EditTransaction(bool showWindow)
        {
            // After the base edit runs, pending ids are filled for header and body when an edited
            // transaction id is set.
            base.EditTransaction(showWindow);
            if (_configData._editTransDetails._EditTransId > 0)
            {
                _fdh.FillPendingIdForHeaderAndBody(_configData, screenFunctionalityList, _configData._editTransDetails._EditTransId);
                
            }
        }

        /// <summary>
        /// The header loan account id is passed to the configuration lookup, which is matched on
        /// LoanAccId.
        /// </summary>
        public override void BillValueCalculation(BFD bfd, string typeOfInterface)
        {
            base.BillValueCalculation(bfd, typeOfInterface);
            long loanAccId = _configData._headerData.GetCMDTValue(SocERPCols.LoanAccId.ToString()).Id;
            // Runs after the base calculation; when no configuration row matches, the header keeps
            // its values.
            FillLoanAccDetals(loanAccId);
             
        }


    }
}
