/*
 * Computes deposit interest for simple and cumulative fixed deposits, recurring deposits and
 * savings accounts. It writes both the totals and a per-period schedule onto FTransDynamicData
 * records. Each public entry point reads dates, amounts, rates and master ids from a record, picks
 * a formula by deposit type, and stores InterestAmount, maturity and net or total fields back.
 * Formulas append schedule rows through AssignValuesToSubWindowBody to a list kept on the record
 * under the caller's column name, and several totals are then re-read from that list. Callers
 * therefore clear the list with ClearSubWindowSource first, so older rows are not summed again.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using TellaDex.Helpers;
using FI_MessageLib.Default;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using PririTix.Transactions;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;

namespace PririTix.Helpers
{
    /// <summary>
    /// The only fields are the query helper and the rounding mode below. Results are written into
    /// the records passed in rather than kept on the instance.
    /// </summary>
    public class Soc_DepositCalculationHelper
    {
        /// <summary>
        /// Used here only for SetRounoff, which rounds the returned totals.
        /// </summary>
        SocERPQueryHelper _qh = new SocERPQueryHelper();
        /// <summary>
        /// Rounding mode built once in the constructor. Most totals are rounded with it rather than
        /// with the roundOffTypeId argument callers pass in. That argument is applied only by the
        /// savings monthly formula, and CalculateNetInterest reads its own rounding mode from the
        /// header.
        /// </summary>
        CommonMstData nearestrupeeCmd;
        public Soc_DepositCalculationHelper()
        {
            nearestrupeeCmd = new CommonMstData(Convert.ToInt64(MstIdsEnum.SocNearestRupee), "Nearest Rupee");
        }
        /// <summary>
        /// True only when the date is the month's final day, leap years included: 29 Feb 2024 gives
        /// true and 28 Feb 2024 gives false.
        /// </summary>
        bool IsLastDayOfMonth(DateTime enddate)
        {
            int daysInMonth =
            DateTime.DaysInMonth(enddate.Year, enddate.Month);
            return enddate.Day == daysInMonth;
        }
        /// <summary>
        /// Splits fromDate to toDate into calendar-month slices and gives each slice a day count
        /// used as its interest days. The first slice starts at fromDate and the last ends at
        /// toDate; an empty list comes back when fromDate is after toDate. Only the two 360-day
        /// methods adjust the counts, as traced below; any other method id always keeps the actual
        /// counts.
        /// </summary>
        public List<DateRange> GetDateRanges(DateTime fromDate, DateTime toDate, long intmethodId)
        {
            List<DateRange> dateRanges = new List<DateRange>();
            DateTime currentStartDate = fromDate;
            // sno counts slices, so the partial-month adjustments for a first slice apply only
            // when it is 0.
            int sno = 0;
            while (currentStartDate <= toDate)
            {
                // The last day of the slice's month, at midnight.
                DateTime currentEndDate = new DateTime(currentStartDate.Year, currentStartDate.Month, DateTime.DaysInMonth(currentStartDate.Year, currentStartDate.Month));
                // The final slice is cut at toDate, so it may be shorter than its month.
                if (currentEndDate > toDate)
                {
                    currentEndDate = toDate;
                }
                var fromdate = currentStartDate.Date;
                // Adding a day to the end makes the count inclusive: 1 May to 31 May gives 31, and
                // 15 Jan to 31 Jan gives 17.
                var todatee = currentEndDate.Date.AddDays(1);
                int fdays = (todatee - fromdate).Days;
                // Counts of 30 or more come from full or nearly full months.
                if (fdays >= 30)
                {
                    // Under either 360-day method such a month counts as 30. A 31-day month
                    // yielding exactly 30 counted days, such as 2 May to 31 May, counts 29
                    // instead, one less than a full month.
                    if (intmethodId.Equals(Convert.ToInt64(MstIdsEnum.Actual360Days)) || intmethodId.Equals(Convert.ToInt64(MstIdsEnum._30_360Days)))
                    {
                        if (DateTime.DaysInMonth(currentStartDate.Year, currentStartDate.Month) == 31 && fdays == 30)
                        {
                            fdays = 29;
                        }
                        else
                        {
                            fdays = 30;
                        }
                    }
                }
                else
                {
                    // Shorter slices in February are handled apart, since February is the only
                    // month that can be complete and still under 30 days.
                    if (currentStartDate.Date.Month == 2)
                    {
                        if (intmethodId.Equals(Convert.ToInt64(MstIdsEnum.Actual360Days)) || intmethodId.Equals(Convert.ToInt64(MstIdsEnum._30_360Days)))
                        {
                            if (currentStartDate.Month.Equals(2))
                            {
                                // A first slice starting in February is raised by the days
                                // February lacks against 30. For example, 10 Feb to 28 Feb 2023
                                // counts 19 and becomes 21, while a first slice in a 29-day
                                // February gains 1.
                                if (sno.Equals(0))
                                {
                                    int daysInMonth = DateTime.DaysInMonth(currentStartDate.Year, currentStartDate.Month);
                                    if (daysInMonth == 28)
                                    {
                                        fdays += 2;
                                    }
                                    else if (daysInMonth == 29)
                                    {
                                        fdays += 1;
                                    }
                                }
                                else
                                {
                                    // A later February slice counting 28 or 29 days becomes 30;
                                    // any other count is kept as it is.
                                    if (fdays.Equals(28) || fdays.Equals(29))
                                    {
                                        fdays = 30;
                                    }
                                }
                            }
                            else
                            {
                                fdays = 30;
                            }
                        }
                    }
                    else
                    {
                        // In other months, a short first slice under a 360-day method loses one
                        // day when its month has 31 days, so 15 Jan to 31 Jan counts 17 and
                        // becomes 16. A later short slice, the last one cut at toDate, keeps its
                        // actual count.
                        if (sno.Equals(0))
                        {
                            if (intmethodId.Equals(Convert.ToInt64(MstIdsEnum.Actual360Days)) || intmethodId.Equals(Convert.ToInt64(MstIdsEnum._30_360Days)))
                            {
                                int daysInMonth = DateTime.DaysInMonth(currentStartDate.Year, currentStartDate.Month);
                                if (daysInMonth > 30)
                                {
                                    fdays -= 1;
                                }
                            }
                        }
                    }
                }
                // Traced for 15 Jan to 10 Mar 2024 under a 360-day method, this yields slices of
                // 16, 30 and 10 days.
                dateRanges.Add(new DateRange
                {
                    StartDate = currentStartDate,
                    EndDate = currentEndDate,
                    Days = Convert.ToInt32(fdays)
                });
                // The following slice always starts on the first of the next month, so only the
                // first slice can begin mid-month.
                currentStartDate = currentEndDate.Date.AddDays(1); // Set the next start date to the day after the current end date
                sno++;
            }

            return dateRanges;
        }
        /// <summary>
        /// Simple interest for a fixed deposit. Each slice with a positive day count earns amount ×
        /// rate × days / 36000, which is a 360-day year with the rate as a percentage. The slice
        /// sums are rounded with the nearest-rupee mode. Example: 10000 at 8% over a 30-day slice
        /// gives 2400000 / 36000 = 66.67. A zero or negative amount or rate returns 0 and leaves
        /// the schedule untouched.
        /// </summary>
        public decimal GetFixedDepositSimpleInterestAmountByDays(DateTime fromDate, DateTime toDate, decimal amount, decimal intRate, FTransDynamicData hdata, string buttonSourceColName, CommonMstData roundOffTypeId, long intmethodId, long intTypeId)
        {
            if (amount > 0 && intRate > 0)
            {
                List<DateRange> dateRanges = GetDateRanges(fromDate, toDate, intmethodId);
                decimal interestAmount = 0;
                for (int i = 0; i < dateRanges.Count; i++)
                {
                    int currentMonthDays = dateRanges[i].Days;
                    DateTime currStartDate = dateRanges[i].StartDate;
                    DateTime currEndDate = dateRanges[i].EndDate;
                    if (currentMonthDays > 0)
                    {
                        long depositNo = 0;
                        // Interest from the deposit's receipts is tried first for each slice. Only
                        // a zero result falls back to the slice formula below; a non-zero result
                        // is added here without a schedule row of its own.
                        var intAmtByReceipts = DepositInterestCalculationByReceipts(depositNo, fromDate, toDate, intRate, hdata, buttonSourceColName, Convert.ToInt64(MstIdsEnum.ISFixedDeposit));
                        if (intAmtByReceipts == 0)
                        {
                            decimal currIntAmount = ((Convert.ToDecimal(amount) * Convert.ToDecimal(intRate) * Convert.ToDecimal(currentMonthDays)) / (360 * 100));
                            // The row's date is fromDate moved i months, which
                            // AssignValuesToSubWindowBody turns into that month's last day.
                            // Principle stays the original amount because simple interest does not
                            // compound.
                            AssignValuesToSubWindowBody(fromDate.AddMonths(i), currStartDate, currEndDate, amount, intRate, currentMonthDays, currIntAmount, amount, hdata, buttonSourceColName);
                            interestAmount += currIntAmount;
                        }
                        else
                        {
                            decimal currIntAmount = intAmtByReceipts;
                            interestAmount += currIntAmount;
                        }
                    }
                }
                // The total is rounded once, after the unrounded slice amounts are summed, so
                // per-slice rounding differences do not accumulate.
                return _qh.SetRounoff(interestAmount, nearestrupeeCmd);
            }
            return 0;
        }
        /// <summary>
        /// Interest for a span of days by deposit type. Simple fixed deposits use a 360-day year
        /// and cumulative ones a 365-day year, so 10000 at 8% over 30 days gives 66.67 and 65.75
        /// respectively. Any other type yields 0.
        /// </summary>
        decimal CalIntAmount(decimal amount, decimal intRate, int currentMonthDays, long depositTypeId)
        {
            if (depositTypeId == Convert.ToInt64(MstIdsEnum.ISFixedDeposit))
            {
                return ((amount * intRate * currentMonthDays) / (360 * 100));
            }
            else if (depositTypeId == Convert.ToInt64(MstIdsEnum.CumilativeFixedDeposit))
            {
                return ((amount * intRate * currentMonthDays) / (365 * 100));
            }
            return 0;
        }
        /// <summary>
        /// Walks the deposit's posted entries with voucher status 0 up to toDate, grouped by date,
        /// and accrues interest on the balance held before each date, taken as credit minus debit.
        /// Returns 0 when depositNo is not positive or no rows come back.
        /// </summary>
        decimal DepositInterestCalculationByReceipts(long depositNo, DateTime lastIntCalDate, DateTime toDate, decimal interestRate, FTransDynamicData hData, string buttonSourceColName, long depositTypeId)
        {
            if (depositNo > 0)
            {
                // The query concatenates the deposit number and toDate formatted as yyyy-MM-dd. It
                // returns per-date debit and credit sums ordered by date.
                string query = "select h.Date as Date, SUM(PDr) as Debit,SUM(PCr) as Credit from dbo.FI_Trans_Soc_DepositOutStandings a\r\njoin dbo.Voucher v on a.TransId = v.TransId \r\njoin dbo.FHeader h on a.TransId = h.TransId\r\nwhere DepositNo = " +
                    depositNo.ToString() + " and v.Status = 0 \r\nand h.Date <= '" + toDate.ToString("yyyy-MM-dd") + "'\r\n" +
                    "group by h.Date\r\norder by h.Date";
                DataTable result = new GetDataBaseResultHelper().GetDataTableByQuery(query);
                if (result != null && result.Rows.Count > 0)
                {
                    decimal debit = 0;
                    decimal credit = 0;
                    decimal intAmt = 0;
                    DateTime prevDate = lastIntCalDate;
                    for (int i = 0; i < result.Rows.Count; i++)
                    {
                        // DateTime.TryParse overwrites its out value, so an unparsable date
                        // becomes DateTime.MinValue rather than now, and the day count below then
                        // clamps to 0.
                        DateTime currentDate = DateTime.Now;
                        DateTime.TryParse(result.Rows[i]["Date"].ToString(), out currentDate);
                        // Days are counted from prevDate, which starts at lastIntCalDate. A row
                        // dated on or before it gives 0 days and so no interest.
                        int currDays = CalculateNoofDays(prevDate, currentDate);
                        if (currDays >= 0)
                        {
                            // This span's interest uses the balance before this date's entries,
                            // which are added only afterwards, so the first row accrues on a zero
                            // balance. AssignValuesToSubWindowBody ignores non-positive interest,
                            // so zero spans leave no schedule row.
                            decimal currIntAmount = CalIntAmount(credit - debit, interestRate, currDays, depositTypeId);
                            AssignValuesToSubWindowBody(prevDate, prevDate, currentDate, credit - debit, interestRate, currDays, currIntAmount, credit - debit, hData, buttonSourceColName);
                            intAmt += currIntAmount;

                        }
                        decimal drAmt = 0;
                        // A null sum arrives as DBNull, whose text is empty, so the parse fails
                        // and the amount counts as 0.
                        decimal.TryParse(result.Rows[i]["Debit"].ToString(), out drAmt);
                        debit += drAmt;
                        decimal crAmt = 0;
                        decimal.TryParse(result.Rows[i]["Credit"].ToString(), out crAmt);
                        credit += crAmt;
                    }
                    // After the last entry, the remaining span up to toDate accrues on the final
                    // balance.
                    int lastdays = CalculateNoofDays(prevDate, toDate);
                    if (lastdays > 0)
                    {
                        decimal currIntAmount = CalIntAmount(credit - debit, interestRate, lastdays, depositTypeId);
                        AssignValuesToSubWindowBody(prevDate, prevDate, toDate, credit - debit, interestRate, lastdays, currIntAmount, credit - debit, hData, buttonSourceColName);
                        intAmt += currIntAmount;
                    }
                    return intAmt;
                }
            }
            return 0;
        }
        /// <summary>
        /// Cumulative interest on a 365-day year, split by calendar month through GetDateRanges.
        /// intTypeId decides how often accrued interest joins the principal: every month; at the
        /// end of March, June, September and December; at the end of March and September; or at the
        /// end of March. An unknown interest type, a start after the end, or a non-positive amount
        /// or rate returns 0.
        /// </summary>
        public decimal GetFixedDepositCompoundInterestAmount(DateTime fromDate, DateTime toDate, decimal amount, decimal intRate, long intTypeId, long loanno, FTransDynamicData hdata, string buttonSourceColName, CommonMstData roundOffTypeId)
        {

            if (fromDate <= toDate && amount > 0 && intRate > 0)
            {
                if (intTypeId.Equals(Convert.ToInt64(MstIdsEnum.Monthly)))
                {
                    // The method id given to GetDateRanges is the literal 1, not the caller's
                    // interest method.
                    List<DateRange> dateRanges = GetDateRanges(fromDate, toDate, 1);
                    decimal interestAmount = 0;
                    decimal currAmount = amount;
                    for (int i = 0; i < dateRanges.Count; i++)
                    {
                        int currentMonthDays = dateRanges[i].Days;
                        DateTime currStartDate = dateRanges[i].StartDate;
                        DateTime currEndDate = dateRanges[i].EndDate;
                        if (currentMonthDays > 0)
                        {
                            // Monthly compounding adds each slice's interest to the principal at
                            // once. For example, 10000 at 12% over a 30-day slice earns 98.63, and
                            // the next slice starts from 10098.63.
                            decimal currIntAmount = (Convert.ToDecimal(currAmount) * Convert.ToDecimal(intRate) * Convert.ToDecimal(currentMonthDays)) / (365 * 100);
                            interestAmount += currIntAmount;
                            currAmount += currIntAmount;

                            // The row records the grown principal. Its Amount column is taken from
                            // the previous row's Principle inside AssignValuesToSubWindowBody.
                            AssignValuesToSubWindowBody(fromDate.AddMonths(i), currStartDate, currEndDate, amount, intRate, currentMonthDays, currIntAmount, currAmount, hdata, buttonSourceColName);
                        }
                    }
                    // This option returns its local accumulator. The other compounding options
                    // re-sum the schedule instead.
                    return _qh.SetRounoff(interestAmount, nearestrupeeCmd);
                }
                else if (intTypeId.Equals(Convert.ToInt64(MstIdsEnum.Quaterly)))
                {
                    List<DateRange> dateRanges = GetDateRanges(fromDate, toDate, 1);
                    decimal interestAmount = 0;
                    decimal currAmount = amount;
                    for (int i = 0; i < dateRanges.Count; i++)
                    {
                        int currentMonthDays = dateRanges[i].Days;
                        DateTime currStartDate = dateRanges[i].StartDate;
                        DateTime currEndDate = dateRanges[i].EndDate;

                        // Interest accrues on the principal as of the last capitalization, and
                        // interestAmount collects it until a quarter-end month.
                        decimal currIntAmount = (Convert.ToDecimal(currAmount) * Convert.ToDecimal(intRate) * Convert.ToDecimal(currentMonthDays)) / (365 * 100);
                        interestAmount += currIntAmount;

                        // Every slice after the first starts on the first of a month, so fromDate
                        // moved i months falls in the same month as slice i and identifies the
                        // slice's calendar month.
                        DateTime currdate = fromDate.AddMonths(i);
                        // In March, June, September and December the quarter's accrued interest
                        // joins the principal. For example, slices earning 98.63, 101.92 and 98.63
                        // on 10000 stay outside the principal until the June slice adds their
                        // 299.18.
                        if (currdate.Month == 3 || currdate.Month == 6 || currdate.Month == 9 || currdate.Month == 12)
                        {
                            currAmount += interestAmount;
                            interestAmount = 0;
                        }
                        else
                        {
                            // If the range ends outside a quarter-end month, the final row's
                            // principal includes only that slice's interest. The returned total
                            // still counts every slice, because it is read from the schedule.
                            if (dateRanges.Count == (i + 1))
                            {
                                currAmount += currIntAmount;
                                interestAmount = 0;
                            }
                        }
                        // Every slice with positive interest gets a row, and the figure returned
                        // below is the sum of those rows' InterestAmount.
                        AssignValuesToSubWindowBody(currdate, currStartDate, currEndDate, amount, intRate, currentMonthDays, currIntAmount, currAmount, hdata, buttonSourceColName);
                    }
                    // GetIntAmount sums the whole list, so rows left from an earlier calculation
                    // would be counted too; callers clear the list first.
                    return _qh.SetRounoff(GetIntAmount(hdata, buttonSourceColName), nearestrupeeCmd);
                }
                else if (intTypeId.Equals(Convert.ToInt64(MstIdsEnum.HalfYearly)))
                {
                    List<DateRange> dateRanges = GetDateRanges(fromDate, toDate, 1);
                    decimal interestAmount = 0;
                    decimal currAmount = amount;
                    for (int i = 0; i < dateRanges.Count; i++)
                    {
                        int currentMonthDays = dateRanges[i].Days;
                        DateTime currStartDate = dateRanges[i].StartDate;
                        DateTime currEndDate = dateRanges[i].EndDate;

                        decimal currIntAmount = (Convert.ToDecimal(currAmount) * Convert.ToDecimal(intRate) * Convert.ToDecimal(currentMonthDays)) / (365 * 100);
                        interestAmount += currIntAmount;
                        DateTime currdate = fromDate.AddMonths(i);
                        // For the half-yearly option, only March and September slices capitalize.
                        if (currdate.Month == 3 || currdate.Month == 9)
                        {
                            currAmount += interestAmount;
                            interestAmount = 0;
                        }
                        else
                        {
                            if (dateRanges.Count == (i + 1))
                            {
                                currAmount += currIntAmount;
                                interestAmount = 0;
                            }
                        }
                        AssignValuesToSubWindowBody(currdate, currStartDate, currEndDate, amount, intRate, currentMonthDays, currIntAmount, currAmount, hdata, buttonSourceColName);
                    }
                    return _qh.SetRounoff(GetIntAmount(hdata, buttonSourceColName), nearestrupeeCmd);
                }
                else if (intTypeId.Equals(Convert.ToInt64(MstIdsEnum.YEARLY)))
                {
                    List<DateRange> dateRanges = GetDateRanges(fromDate, toDate, 1);
                    decimal interestAmount = 0;
                    decimal currAmount = amount;
                    for (int i = 0; i < dateRanges.Count; i++)
                    {
                        int currentMonthDays = dateRanges[i].Days;
                        DateTime currStartDate = dateRanges[i].StartDate;
                        DateTime currEndDate = dateRanges[i].EndDate;

                        decimal currIntAmount = (Convert.ToDecimal(currAmount) * Convert.ToDecimal(intRate) * Convert.ToDecimal(currentMonthDays)) / (365 * 100);
                        interestAmount += currIntAmount;
                        DateTime currdate = fromDate.AddMonths(i);
                        // For the yearly option, only the March slice capitalizes.
                        if (currdate.Month == 3)
                        {
                            currAmount += interestAmount;
                            interestAmount = 0;
                        }
                        else
                        {
                            if (dateRanges.Count == (i + 1))
                            {
                                currAmount += currIntAmount;
                                interestAmount = 0;
                            }
                        }
                        AssignValuesToSubWindowBody(currdate, currStartDate, currEndDate, amount, intRate, currentMonthDays, currIntAmount, currAmount, hdata, buttonSourceColName);
                    }

                    return _qh.SetRounoff(GetIntAmount(hdata, buttonSourceColName), nearestrupeeCmd);
                }
            }
            return 0;
        }
        /// <summary>
        /// Builds a running-balance history of the deposit from its posted entries with voucher
        /// status 0, one item per date in date order. Each item's Balance is the previous Balance
        /// plus that date's credit minus debit. Its FromDate is the previous item's date, while the
        /// first item starts and ends on its own date. Example: credits of 5000 and 3000 on two
        /// dates give balances of 5000 and 8000.
        /// </summary>
        List<IntCalculationData> GetPrinicipleAmountWithRecipts(long loanNo)
        {
            List<IntCalculationData> result = new List<IntCalculationData>();
            string query = "select h.Date as Date, SUM(PDr) as Debit,SUM(PCr) as Credit from dbo.FI_Trans_Soc_DepositOutStandings a\r\njoin dbo.Voucher v on a.TransId = v.TransId \r\njoin dbo.FHeader h on a.TransId = h.TransId\r\nwhere DepositNo = " +
                loanNo.ToString() + " and v.Status = 0 \r\n" +
                "group by h.Date\r\norder by h.Date";
            DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    IntCalculationData data = new IntCalculationData();
                    DateTime date = DateTime.Now;
                    // As in the receipts walk, an unparsable date becomes DateTime.MinValue, and
                    // null sums parse as 0.
                    DateTime.TryParse(dt.Rows[i]["Date"].ToString(), out date);
                    decimal debit = 0;
                    decimal.TryParse(dt.Rows[i]["Debit"].ToString(), out debit);
                    decimal credit = 0;
                    decimal.TryParse(dt.Rows[i]["Credit"].ToString(), out credit);
                    data.ToDate = date;
                    data.Debit = debit;
                    data.Credit = credit;
                    data.Date = date;
                    if (result.Count == 0)
                    {
                        data.FromDate = date;
                        data.Balance = data.Credit - data.Debit;
                    }
                    else
                    {
                        data.FromDate = result[result.Count - 1].ToDate;
                        data.Balance = result[result.Count - 1].Balance + (data.Credit - data.Debit);
                    }

                    result.Add(data);
                }
            }

            return result;
        }
        /// <summary>
        /// Whole days from fromDate to toDate, never negative: 1 Mar to 31 Mar gives 30, and 10 Mar
        /// to 5 Mar gives 0. TimeSpan.Days drops any partial day.
        /// </summary>
        public int CalculateNoofDays(DateTime fromDate, DateTime toDate)
        {
            TimeSpan difference = toDate - fromDate;
            if (difference.Days > 0)
            {
                return difference.Days;
            }
            return 0;
        }
        /// <summary>
        /// Replaces the schedule under the column with a new empty list.
        /// AssignValuesToSubWindowBody appends to whatever list is stored and GetIntAmount sums it,
        /// so this must run before a calculation.
        /// </summary>
        public void ClearSubWindowSource(FTransDynamicData hdata, string buttonSourceColName)
        {
            List<FTransDynamicData> bodyData = new List<FTransDynamicData>();
            hdata.AddMemberToDict(buttonSourceColName, FDataTypes.ListSource.ToString(), bodyData);
        }
        /// <summary>
        /// Returns the sum of InterestAmount over the schedule rows, or 0 when the column holds no
        /// list or an empty one. Rows carry unrounded amounts, and callers round the sum.
        /// </summary>
        decimal GetIntAmount(FTransDynamicData hdata, string buttonSourceColName)
        {
            List<FTransDynamicData> bodyData = new List<FTransDynamicData>();
            var nk = hdata.GetTValue(buttonSourceColName);
            if (nk != null && nk is List<FTransDynamicData>)
            {
                bodyData = nk as List<FTransDynamicData>;
            }
            if (bodyData.Count > 0)
            {
                return bodyData.Sum(x => x.GetDecimalTValue(SocERPCols.InterestAmount.ToString()));
            }
            return 0;
        }
        /// <summary>
        /// Appends a schedule row like AssignValuesToSubWindowBody does, except that Amount is
        /// always the amount passed and no MonthlyInstallments value is stored. Zero or negative
        /// interest adds nothing.
        /// </summary>
        public void AssignValuesToSubWindowBodyForRD(DateTime date, DateTime fromDate, DateTime toDate, decimal amount, decimal intRate, int currentMonthDays, decimal currIntAmount, decimal amountPlusIntAmt, FTransDynamicData hdata, string buttonSourceColName)
        {

            if (currIntAmount > 0)
            {
                FTransDynamicData subWinData = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(new Dictionary<string, FTransValuesData>()));
                // The row's Date is the last day of date's month: 15 Feb 2024 becomes 1 Feb, then
                // 1 Mar, then 29 Feb.
                var tempdate = new DateTime(date.Year, date.Month, 1);
                tempdate = tempdate.AddMonths(1);
                var enddate = tempdate.AddDays(-1);
                // Dates are stored as dd-MM-yyyy text rather than as DateTime values.
                subWinData.AddMemberToDict(SocERPCols.Date.ToString(), FDataTypes.Date.ToString(), enddate.ToString("dd-MM-yyyy"));
                subWinData.AddMemberToDict(SocERPCols.FromDate.ToString(), FDataTypes.Date.ToString(), fromDate.ToString("dd-MM-yyyy"));
                subWinData.AddMemberToDict(SocERPCols.ToDate.ToString(), FDataTypes.Date.ToString(), toDate.ToString("dd-MM-yyyy"));
                subWinData.AddMemberToDict(SocERPCols.NoofDays.ToString(), FDataTypes.Int.ToString(), currentMonthDays);
                List<FTransDynamicData> bodyData = new List<FTransDynamicData>();
                // A value under the column that is not a list is replaced by a new list when the
                // list is stored back below.
                var nk = hdata.GetTValue(buttonSourceColName);
                if (nk != null && nk is List<FTransDynamicData>)
                {
                    bodyData = nk as List<FTransDynamicData>;
                }

                subWinData.AddMemberToDict(SocERPCols.Amount.ToString(), FDataTypes.Decimal.ToString(), amount);
                subWinData.AddMemberToDict(SocERPCols.InterestRate.ToString(), FDataTypes.Decimal.ToString(), intRate);
                subWinData.AddMemberToDict(SocERPCols.InterestAmount.ToString(), FDataTypes.Decimal.ToString(), currIntAmount);
                subWinData.AddMemberToDict(SocERPCols.Principle.ToString(), FDataTypes.Decimal.ToString(), amountPlusIntAmt);
                bodyData.Add(subWinData);
                // Storing the list back means the first call creates it and later calls extend it.
                hdata.AddMemberToDict(buttonSourceColName, FDataTypes.ListSource.ToString(), bodyData);
            }
        }
        /// <summary>
        /// Appends one schedule row describing a period's interest. Rows with zero or negative
        /// interest are skipped entirely, so they also leave the Amount chain below untouched.
        /// </summary>
        public void AssignValuesToSubWindowBody(DateTime date, DateTime fromDate, DateTime toDate, decimal amount, decimal intRate, int currentMonthDays, decimal currIntAmount, decimal amountPlusIntAmt, FTransDynamicData hdata, string buttonSourceColName)
        {

            if (currIntAmount > 0)
            {
                FTransDynamicData subWinData = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(new Dictionary<string, FTransValuesData>()));
                var tempdate = new DateTime(date.Year, date.Month, 1);
                tempdate = tempdate.AddMonths(1);
                var enddate = tempdate.AddDays(-1);
                subWinData.AddMemberToDict(SocERPCols.Date.ToString(), FDataTypes.Date.ToString(), enddate.ToString("dd-MM-yyyy"));
                subWinData.AddMemberToDict(SocERPCols.FromDate.ToString(), FDataTypes.Date.ToString(), fromDate.ToString("dd-MM-yyyy"));
                subWinData.AddMemberToDict(SocERPCols.ToDate.ToString(), FDataTypes.Date.ToString(), toDate.ToString("dd-MM-yyyy"));
                subWinData.AddMemberToDict(SocERPCols.NoofDays.ToString(), FDataTypes.Int.ToString(), currentMonthDays);
                List<FTransDynamicData> bodyData = new List<FTransDynamicData>();
                var nk = hdata.GetTValue(buttonSourceColName);
                if (nk != null && nk is List<FTransDynamicData>)
                {
                    bodyData = nk as List<FTransDynamicData>;
                }
                // After the first row, Amount repeats the previous row's Principle, so in a
                // compounding run each row shows the balance it started from. Only the first row
                // shows the amount argument.
                if (bodyData.Count > 0)
                {
                    decimal prMinusAmt = bodyData[bodyData.Count - 1].GetDecimalTValue(SocERPCols.Principle.ToString());
                    subWinData.AddMemberToDict(SocERPCols.Amount.ToString(), FDataTypes.Decimal.ToString(), prMinusAmt);
                }
                else
                {
                    subWinData.AddMemberToDict(SocERPCols.Amount.ToString(), FDataTypes.Decimal.ToString(), amount);
                }

                // MonthlyInstallments always gets the amount argument, which the recurring
                // formulas pass as the installment.
                subWinData.AddMemberToDict(SocERPCols.MonthlyInstallments.ToString(), FDataTypes.Decimal.ToString(), amount);
                subWinData.AddMemberToDict(SocERPCols.InterestRate.ToString(), FDataTypes.Decimal.ToString(), intRate);
                subWinData.AddMemberToDict(SocERPCols.InterestAmount.ToString(), FDataTypes.Decimal.ToString(), currIntAmount);
                // Principle holds the caller's running total after this period, and the next row
                // reads it as its Amount.
                subWinData.AddMemberToDict(SocERPCols.Principle.ToString(), FDataTypes.Decimal.ToString(), amountPlusIntAmt);
                bodyData.Add(subWinData);
                hdata.AddMemberToDict(buttonSourceColName, FDataTypes.ListSource.ToString(), bodyData);
            }
        }
        /// <summary>
        /// Recurring-deposit interest over noOfInstallmetns monthly installments of amount. Each
        /// month earns the running balance × rate / 1200, a twelfth of the yearly percentage, and
        /// then the next installment is added. intTypeId sets how often accrued interest joins the
        /// balance. Each month's day count goes only into its schedule row and does not change the
        /// interest. The result is the rounded sum of the schedule, so the list must be cleared
        /// beforehand.
        /// </summary>
        public decimal GetRecurringDepositInterestAmount(DateTime fromDate, DateTime toDate, decimal amount, decimal intRate, long intTypeId, out decimal principleAmt, string buttonSourceColName, FTransDynamicData hdata, int noOfInstallmetns, CommonMstData roundOffTypeId)
        {
            // principleAmt gets 0 before any branch, since an out parameter must be assigned on
            // every return path, and no branch changes it afterwards.
            decimal principleAmount = amount;
            principleAmt = 0;
            if (amount > 0 && intRate > 0)
            {
                if (intTypeId.Equals(Convert.ToInt64(MstIdsEnum.Monthly)))
                {
                    int installments = noOfInstallmetns;
                    decimal currIntAmount = 0;
                    decimal currAmount = amount;
                    // Zero or negative installments skip the loop, and the total is then whatever
                    // the schedule already held.
                    for (int i = 0; i < installments; i++)
                    {
                        int currentMonthDays = 0;
                        DateTime currStartDate = DateTime.Now;
                        DateTime currEndDate = DateTime.Now;
                        if (i == 0)
                        {
                            // A single installment spans the actual days from fromDate to toDate.
                            if (installments == 1)
                            {
                                currentMonthDays = (toDate - fromDate).Days;
                                currStartDate = fromDate;
                                currEndDate = toDate;
                            }
                            else
                            {
                                // The first of several months counts the days left after
                                // fromDate's day: from 10 Jan, 31 − 10 = 21, ending on 31 Jan.
                                currentMonthDays = DateTime.DaysInMonth(fromDate.AddMonths(i).Year, fromDate.AddMonths(i).Month) - fromDate.Day;
                                currStartDate = fromDate.AddMonths(i);
                                currEndDate = currStartDate.AddDays(currentMonthDays);
                            }
                        }
                        else if (i == (installments - 1))
                        {
                            // The last month counts toDate's day number from the first of its
                            // month, so a toDate on the 9th gives 9 days ending on the 10th.
                            currentMonthDays = toDate.Day;
                            currStartDate = new DateTime(fromDate.AddMonths(i).Year, fromDate.AddMonths(i).Month, 1);
                            currEndDate = currStartDate.AddDays(currentMonthDays);
                        }
                        else
                        {
                            // Months in between count in full, from their first day to their last.
                            currentMonthDays = DateTime.DaysInMonth(fromDate.AddMonths(i).Year, fromDate.AddMonths(i).Month);
                            currStartDate = new DateTime(fromDate.AddMonths(i).Year, fromDate.AddMonths(i).Month, 1);
                            var tempdate = new DateTime(currStartDate.Year, currStartDate.Month, 1);
                            tempdate = tempdate.AddMonths(1);
                            currEndDate = tempdate.AddDays(-1);
                        }
                        // Example with 1000 a month at 12%: month one earns 10 and the balance
                        // becomes 1010, then 2010 after the next installment. Month two earns
                        // 20.10, making 2030.10 and then 3030.10.
                        currIntAmount = currAmount * intRate / (1200);
                        currAmount += currIntAmount;

                        // The row shows the grown balance before the next installment is added.
                        AssignValuesToSubWindowBody(fromDate.AddMonths(i), currStartDate, currEndDate, principleAmount, intRate, currentMonthDays, currIntAmount, currAmount, hdata, buttonSourceColName);
                        currAmount = currAmount + amount;
                    }
                    return _qh.SetRounoff(GetIntAmount(hdata, buttonSourceColName), nearestrupeeCmd);
                }
                else if (intTypeId.Equals(Convert.ToInt64(MstIdsEnum.Quaterly)))
                {
                    // In the quarterly option, monthly interest is accrued in currIntAmount. The
                    // balance grows by installments but not by interest until every third
                    // installment counted from the start, or the last one, when the accrued sum is
                    // added. Quarters therefore follow the deposit's own months rather than
                    // calendar quarters.
                    int installments = noOfInstallmetns;
                    decimal currIntAmount = 0;
                    decimal currAmount = amount;
                    for (int i = 0; i < installments; i++)
                    {
                        int currentMonthDays = 0;
                        DateTime currStartDate = DateTime.Now;
                        DateTime currEndDate = DateTime.Now;
                        if (i == 0)
                        {
                            currentMonthDays = DateTime.DaysInMonth(fromDate.AddMonths(i).Year, fromDate.AddMonths(i).Month) - fromDate.Day;
                            currStartDate = fromDate.AddMonths(i);
                            currEndDate = currStartDate.AddDays(currentMonthDays);
                        }
                        else if (i == (installments - 1))
                        {
                            currentMonthDays = toDate.Day;
                            currStartDate = new DateTime(fromDate.AddMonths(i).Year, fromDate.AddMonths(i).Month, 1);
                            currEndDate = currStartDate.AddDays(currentMonthDays);
                        }
                        else
                        {
                            currentMonthDays = DateTime.DaysInMonth(fromDate.AddMonths(i).Year, fromDate.AddMonths(i).Month);
                            currStartDate = new DateTime(fromDate.AddMonths(i).Year, fromDate.AddMonths(i).Month, 1);
                            var tempdate = new DateTime(currStartDate.Year, currStartDate.Month, 1);
                            tempdate = tempdate.AddMonths(1);
                            currEndDate = tempdate.AddDays(-1);
                        }
                        decimal currIntAmounts = 0;
                        // Example with 1000 a month at 12%: the first three months earn 10, 20 and
                        // 30 on balances of 1000, 2000 and 3000. At the third, the 60 accrued
                        // joins the balance, giving 3060 and then 4060 after the next installment,
                        // so month four earns 40.60.
                        if ((i + 1) % 3 == 0)
                        {
                            currIntAmounts = currAmount * intRate / (1200);
                            currIntAmount += currIntAmounts;
                            currAmount += currIntAmount;
                            currIntAmount = 0;
                        }
                        else
                        {
                            if (installments == (i + 1))
                            {
                                currIntAmounts = currAmount * intRate / (1200);
                                currIntAmount += currIntAmounts;
                                currAmount += currIntAmount;
                                currIntAmount = 0;
                            }
                            else
                            {
                                currIntAmounts = currAmount * intRate / (1200);
                                currIntAmount += currIntAmounts;
                            }
                        }

                        // Each row shows only that month's interest, not the accrued sum, so the
                        // schedule total still equals all months' interest.
                        AssignValuesToSubWindowBody(fromDate.AddMonths(i), currStartDate, currEndDate, principleAmount, intRate, currentMonthDays, currIntAmounts, currAmount, hdata, buttonSourceColName);
                        currAmount = currAmount + amount;
                    }
                    return _qh.SetRounoff(GetIntAmount(hdata, buttonSourceColName), nearestrupeeCmd);

                }
                else if (intTypeId.Equals(Convert.ToInt64(MstIdsEnum.HalfYearly)))
                {
                    // The half-yearly option follows the same pattern, adding accrued interest at
                    // every sixth installment or the last.
                    int installments = noOfInstallmetns;
                    decimal currIntAmount = 0;
                    decimal currAmount = amount;
                    for (int i = 0; i < installments; i++)
                    {
                        int currentMonthDays = 0;
                        DateTime currStartDate = DateTime.Now;
                        DateTime currEndDate = DateTime.Now;
                        if (i == 0)
                        {
                            currentMonthDays = DateTime.DaysInMonth(fromDate.AddMonths(i).Year, fromDate.AddMonths(i).Month) - fromDate.Day;
                            // Only this option shows a 31-day count as 30, and that count does not
                            // affect the interest.
                            if (currentMonthDays == 31)
                            {
                                currentMonthDays = 30;
                            }
                            currStartDate = fromDate.AddMonths(i);
                            currEndDate = currStartDate.AddDays(currentMonthDays);
                        }
                        else if (i == (installments - 1))
                        {
                            currentMonthDays = toDate.Day;
                            if (currentMonthDays == 31)
                            {
                                currentMonthDays = 30;
                            }
                            currStartDate = new DateTime(fromDate.AddMonths(i).Year, fromDate.AddMonths(i).Month, 1);
                            currEndDate = currStartDate.AddDays(currentMonthDays);
                        }
                        else
                        {
                            currentMonthDays = DateTime.DaysInMonth(fromDate.AddMonths(i).Year, fromDate.AddMonths(i).Month);
                            if (currentMonthDays == 31)
                            {
                                currentMonthDays = 30;
                            }
                            currStartDate = new DateTime(fromDate.AddMonths(i).Year, fromDate.AddMonths(i).Month, 1);
                            var tempdate = new DateTime(currStartDate.Year, currStartDate.Month, 1);
                            tempdate = tempdate.AddMonths(1);
                            currEndDate = tempdate.AddDays(-1);
                        }
                        decimal currIntAmounts = 0;
                        if ((i + 1) % 6 == 0)
                        {
                            currIntAmounts = currAmount * intRate / (1200);
                            currIntAmount += currIntAmounts;
                            currAmount += currIntAmount;
                            currIntAmount = 0;
                        }
                        else
                        {
                            if (installments == (i + 1))
                            {
                                currIntAmounts = currAmount * intRate / (1200);
                                currIntAmount += currIntAmounts;
                                currAmount += currIntAmount;
                                currIntAmount = 0;
                            }
                            else
                            {
                                currIntAmounts = currAmount * intRate / (1200);
                                currIntAmount += currIntAmounts;
                            }
                        }
                        AssignValuesToSubWindowBody(fromDate.AddMonths(i), currStartDate, currEndDate, principleAmount, intRate, currentMonthDays, currIntAmounts, currAmount, hdata, buttonSourceColName);
                        currAmount = currAmount + amount;
                    }
                    return _qh.SetRounoff(GetIntAmount(hdata, buttonSourceColName), nearestrupeeCmd);
                }
                else if (intTypeId.Equals(Convert.ToInt64(MstIdsEnum.YEARLY)))
                {
                    // The yearly option adds accrued interest at every twelfth installment or the
                    // last.
                    int installments = noOfInstallmetns;
                    decimal currIntAmount = 0;
                    decimal currAmount = amount;
                    for (int i = 0; i < installments; i++)
                    {
                        int currentMonthDays = 0;
                        DateTime currStartDate = DateTime.Now;
                        DateTime currEndDate = DateTime.Now;
                        if (i == 0)
                        {
                            currentMonthDays = DateTime.DaysInMonth(fromDate.AddMonths(i).Year, fromDate.AddMonths(i).Month) - fromDate.Day;
                            currStartDate = fromDate.AddMonths(i);
                            currEndDate = currStartDate.AddDays(currentMonthDays);
                        }
                        else if (i == (installments - 1))
                        {
                            currentMonthDays = toDate.Day;
                            currStartDate = new DateTime(fromDate.AddMonths(i).Year, fromDate.AddMonths(i).Month, 1);
                            currEndDate = currStartDate.AddDays(currentMonthDays);
                        }
                        else
                        {
                            currentMonthDays = DateTime.DaysInMonth(fromDate.AddMonths(i).Year, fromDate.AddMonths(i).Month);
                            currStartDate = new DateTime(fromDate.AddMonths(i).Year, fromDate.AddMonths(i).Month, 1);
                            var tempdate = new DateTime(currStartDate.Year, currStartDate.Month, 1);
                            tempdate = tempdate.AddMonths(1);
                            currEndDate = tempdate.AddDays(-1);
                        }
                        decimal currIntAmounts = 0;
                        if ((i + 1) % 12 == 0)
                        {
                            currIntAmounts = currAmount * intRate / (1200);
                            currIntAmount += currIntAmounts;
                            currAmount += currIntAmount;
                            currIntAmount = 0;
                        }
                        else
                        {
                            if (installments == (i + 1))
                            {
                                currIntAmounts = currAmount * intRate / (1200);
                                currIntAmount += currIntAmounts;
                                currAmount += currIntAmount;
                                currIntAmount = 0;
                            }
                            else
                            {
                                currIntAmounts = currAmount * intRate / (1200);
                                currIntAmount += currIntAmounts;
                            }
                        }
                        AssignValuesToSubWindowBody(fromDate.AddMonths(i), currStartDate, currEndDate, principleAmount, intRate, currentMonthDays, currIntAmounts, currAmount, hdata, buttonSourceColName);
                        currAmount = currAmount + amount;
                    }
                    return _qh.SetRounoff(GetIntAmount(hdata, buttonSourceColName), nearestrupeeCmd);
                }
            }
            return 0;
        }
        /// <summary>
        /// Full recalculation for a deposit header. It clears the schedule, sets LastIntCalDate to
        /// the day before the header Date, derives MaturityDate, and then computes interest. The
        /// order matters, because the formulas read MaturityDate and append to the schedule.
        /// </summary>
        public void DepositCalculations(FTransDynamicData headerData, string buttonSourceColName)
        {
            ClearSubWindowSource(headerData, buttonSourceColName);
            headerData.AssignKeyValue(SocERPCols.LastIntCalDate.ToString(), headerData.GetDateTimeTValue(FCols.Date.ToString()).AddDays(-1));
            CalculateMaturityDate(headerData);
            DepositIntAmountCalculation(headerData, buttonSourceColName);
        }
        /// <summary>
        /// MaturityAmount is Amount plus InterestAmount, so this must run after the interest has
        /// been stored.
        /// </summary>
        void MeturityAmountCalculation(FTransDynamicData headerData)
        {
            decimal amount = headerData.GetDecimalTValue(SocERPCols.Amount.ToString());
            decimal intAmount = headerData.GetDecimalTValue(SocERPCols.InterestAmount.ToString());
            headerData.AssignKeyValue(SocERPCols.MaturityAmount.ToString(), amount + intAmount);
        }
        /// <summary>
        /// MaturityDate is Date moved by Years, then Months, then Days; for example, 15 Jan 2024
        /// plus 1 year, 2 months and 10 days gives 25 Mar 2025. The order matters near month ends:
        /// from 30 Jan 2024 with one month and one day, months first give 29 Feb then 1 Mar,
        /// whereas days first would give 29 Feb.
        /// </summary>
        public void CalculateMaturityDate(FTransDynamicData headerData)
        {
            int years = headerData.GetIntTValue(SocERPCols.Years.ToString());
            int months = headerData.GetIntTValue(SocERPCols.Months.ToString());
            int days = headerData.GetIntTValue(SocERPCols.Days.ToString());
            DateTime transDate = headerData.GetDateTimeTValue(SocERPCols.Date.ToString());
            headerData.AssignKeyValue(SocERPCols.MaturityDate.ToString(), transDate.AddYears(years).AddMonths(months).AddDays(days));
        }
        /// <summary>
        /// Chooses the formula from DepositTypeId, using when guards because the compared values
        /// come from Convert calls rather than constants. Fixed deposits then get MaturityAmount
        /// here. The recurring formula sets its own, and savings accounts get at most
        /// InterestAmount. Unknown types change nothing.
        /// </summary>
        public void DepositIntAmountCalculation(FTransDynamicData headerData, string buttonSourceColName)
        {
            long depositTypeId = headerData.GetCMDTValue(SocERPCols.DepositTypeId.ToString()).Id;
            CommonMstData roundOffTypeId = headerData.GetCMDTValue(FCols.RoundoffType.ToString());
            switch (depositTypeId)
            {
                case var expression when depositTypeId == Convert.ToInt64(MstIdsEnum.ISFixedDeposit):
                    InDepositsFixedDepositSimpleFormula(headerData, buttonSourceColName, roundOffTypeId);
                    MeturityAmountCalculation(headerData);
                    break;
                case var expression when depositTypeId == Convert.ToInt64(MstIdsEnum.CumilativeFixedDeposit):
                    InDepositsFixedDepositCompoundFormula(headerData, buttonSourceColName, roundOffTypeId);
                    MeturityAmountCalculation(headerData);
                    break;
                case var expression when depositTypeId == Convert.ToInt64(MstIdsEnum.RecurringDeposit):
                    InDepositsRecurringDepositFormula(headerData, buttonSourceColName, roundOffTypeId);
                    break;
                case var expression when depositTypeId == Convert.ToInt64(MstIdsEnum.SavingsDeposit) || depositTypeId == Convert.ToInt64(MstIdsEnum.SavingsMonthly):
                    InDepositsRSavingsDepositFormula(headerData, buttonSourceColName, roundOffTypeId);
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Savings interest on the header's Amount, applied only when the interest type is Monthly.
        /// Any other or missing type leaves InterestAmount as it was.
        /// </summary>
        void InDepositsRSavingsDepositFormula(FTransDynamicData headerData, string buttonSourceColName, CommonMstData roundOffTypeId)
        {
            long intTypeId = headerData.GetCMDTValue(SocERPCols.IntrestTypeId.ToString()).Id;
            if (intTypeId > 0)
            {
                long intMethodId = headerData.GetCMDTValue(SocERPCols.InterestMethodId.ToString()).Id;
                decimal amount = headerData.GetDecimalTValue(SocERPCols.Amount.ToString());
                decimal intRate = headerData.GetDecimalTValue(SocERPCols.InterestRate.ToString());
                if (intTypeId == Convert.ToInt64(MstIdsEnum.Monthly))
                {
                    decimal intAmt = CalculateSavingDepositMonthly(intMethodId, amount, intRate, roundOffTypeId);
                    headerData.AssignKeyValue(SocERPCols.InterestAmount.ToString(), intAmt);
                }
            }
        }
        /// <summary>
        /// One month's savings interest at a twelfth of the yearly rate, rounded by roundOffTypeId.
        /// The lowest-balance method applies it to the whole amount, while the
        /// min-amount-on-max-day method first divides the amount by 30. At 6% on 30000 the monthly
        /// rate is 0.5, giving 150 and 5 respectively. A non-positive or other method id returns 0,
        /// which GetSavingAccountAmountByDays treats as the cue for its day-count formula.
        /// </summary>
        public decimal CalculateSavingDepositMonthly(long intMethodId, decimal amount, decimal intRate, CommonMstData roundOffTypeId)
        {
            if (intMethodId > 0)
            {
                decimal monthlyIntRate = intRate / 12;
                if (intMethodId == HelperData.SavingMinAmountOnMaxDayId)
                {
                    decimal dayAmount = amount / 30;

                    return _qh.SetRounoff(dayAmount * monthlyIntRate / 100, roundOffTypeId);
                }
                else if (intMethodId == HelperData.SavingLowestBalanceId)
                {
                    return _qh.SetRounoff((amount) * monthlyIntRate / 100, roundOffTypeId);
                }
            }
            return 0;
        }
        /// <summary>
        /// Recurring deposit at entry. The installment count is the number of calendar months
        /// between Date and MaturityDate, ignoring days, so 15 Jan 2024 to 15 Jan 2025 gives 12 and
        /// Amount becomes twelve installments. Interest runs to the day before maturity, and
        /// MaturityAmount is that interest plus Amount.
        /// </summary>
        void InDepositsRecurringDepositFormula(FTransDynamicData headerData, string buttonSourceColName, CommonMstData roundOffTypeId)
        {
            ClearSubWindowSource(headerData, buttonSourceColName);
            long intTypeId = headerData.GetCMDTValue(SocERPCols.IntrestTypeId.ToString()).Id;
            decimal monthlyInstallments = headerData.GetDecimalTValue(SocERPCols.MonthlyInstallments.ToString());
            decimal intRate = headerData.GetDecimalTValue(SocERPCols.InterestRate.ToString());
            DateTime fromDate = headerData.GetDateTimeTValue(SocERPCols.Date.ToString());
            DateTime toDate = headerData.GetDateTimeTValue(SocERPCols.MaturityDate.ToString());
            DateTime toDateMinus = toDate.AddDays(-1);
            int noOfInstallments = ((toDate.Year - fromDate.Year) * 12) + (toDate.Month - fromDate.Month);
            decimal amount = monthlyInstallments * noOfInstallments;
            // A maturity month before the start month gives a negative count. The amount is
            // floored at 0, and the negative count makes the installment loop run no times.
            if (amount < 0)
            {
                amount = 0;
            }
            headerData.AssignKeyValue(SocERPCols.Amount.ToString(), amount);
            decimal principleAmt = 0;
            decimal intAmount = GetRecurringDepositInterestAmount(fromDate, toDateMinus, monthlyInstallments, intRate, intTypeId, out principleAmt, buttonSourceColName, headerData, noOfInstallments, roundOffTypeId);
            headerData.AssignKeyValue(SocERPCols.InterestAmount.ToString(), intAmount);
            headerData.AssignKeyValue(SocERPCols.MaturityAmount.ToString(), intAmount + amount);
        }
        /// <summary>
        /// Compound interest from Date to the day before MaturityDate. A non-positive amount or
        /// rate skips the calculation and leaves InterestAmount unchanged.
        /// </summary>
        void InDepositsFixedDepositCompoundFormula(FTransDynamicData headerData, string buttonSourceColName, CommonMstData roundOffTypeId)
        {
            decimal amount = headerData.GetDecimalTValue(SocERPCols.Amount.ToString());
            decimal intRate = headerData.GetDecimalTValue(SocERPCols.InterestRate.ToString());
            if (amount > 0 && intRate > 0)
            {
                DateTime fromDate = headerData.GetDateTimeTValue(SocERPCols.Date.ToString());
                DateTime toDate = headerData.GetDateTimeTValue(SocERPCols.MaturityDate.ToString()).AddDays(-1);
                long intTypeId = headerData.GetCMDTValue(SocERPCols.IntrestTypeId.ToString()).Id;
                decimal intAmount = GetFixedDepositCompoundInterestAmount(fromDate, toDate, amount, intRate, intTypeId, 0, headerData, buttonSourceColName, roundOffTypeId);
                headerData.AssignKeyValue(SocERPCols.InterestAmount.ToString(), intAmount);
            }
        }
        /// <summary>
        /// Simple interest from Date to the day before MaturityDate. Unlike the compound path, it
        /// always assigns InterestAmount, which is 0 for a non-positive amount or rate.
        /// </summary>
        private void InDepositsFixedDepositSimpleFormula(FTransDynamicData headerData, string buttonSourceColName, CommonMstData roundOffTypeId)
        {
            decimal amount = headerData.GetDecimalTValue(SocERPCols.Amount.ToString());
            DateTime fromDate = headerData.GetDateTimeTValue(SocERPCols.Date.ToString());
            DateTime todate = headerData.GetDateTimeTValue(SocERPCols.MaturityDate.ToString()).AddDays(-1);
            decimal intAmount = 0;
            decimal intRate = headerData.GetDecimalTValue(SocERPCols.InterestRate.ToString());
            long intMethodId = headerData.GetCMDTValue(SocERPCols.InterestMethodId.ToString()).Id;
            long intTypeId = headerData.GetCMDTValue(SocERPCols.IntrestTypeId.ToString()).Id;
            intAmount = GetFixedDepositSimpleInterestAmountByDays(fromDate, todate, amount, intRate, headerData, buttonSourceColName, roundOffTypeId, intMethodId, intTypeId);
            headerData.AssignKeyValue(SocERPCols.InterestAmount.ToString(), intAmount);
        }
        /// <summary>
        /// Sets ToDate to the end of the interest period containing FromDate. Monthly gives the
        /// month end. Quarterly gives the next of 31 Mar, 30 Jun, 30 Sep or 31 Dec, so 10 Apr gives
        /// 30 Jun. HalfYearly gives 30 Jun or 31 Dec. Yearly gives one year from the first of
        /// FromDate's month less a day, so 10 Apr 2024 gives 31 Mar 2025. A non-positive or unknown
        /// type leaves ToDate unchanged.
        /// </summary>
        public void ToDateCalculationByIntTypeId(FTransDynamicData headerData)
        {
            long intTypeId = headerData.GetCMDTValue(SocERPCols.IntrestTypeId.ToString()).Id;
            DateTime fromDate = headerData.GetDateTimeTValue(SocERPCols.FromDate.ToString());
            if (intTypeId > 0)
            {
                switch (intTypeId)
                {
                    case var expression1 when intTypeId == Convert.ToInt64(MstIdsEnum.Monthly):
                        var tempdate = new DateTime(fromDate.Year, fromDate.Month, 1);
                        tempdate = tempdate.AddMonths(1);
                        DateTime enddate = tempdate.AddDays(-1);
                        headerData.AssignKeyValue(SocERPCols.ToDate.ToString(), enddate);
                        break;
                    case var expression1 when intTypeId == Convert.ToInt64(MstIdsEnum.Quaterly):
                        // A quarter-end month ends in the same month. The chain below handles the
                        // other months, with December already caught here.
                        if (fromDate.Month == 3 || fromDate.Month == 6 || fromDate.Month == 9 || fromDate.Month == 12)
                        {
                            var tempdate1 = new DateTime(fromDate.Year, fromDate.Month, 1);
                            tempdate1 = tempdate1.AddMonths(1);
                            var enddate1 = tempdate1.AddDays(-1);
                            headerData.AssignKeyValue(SocERPCols.ToDate.ToString(), enddate1);
                        }
                        else if (fromDate.Month < 3)
                        {
                            DateTime enddate1 = new DateTime(fromDate.Year, 3, DateTime.DaysInMonth(fromDate.Year, 3));
                            headerData.AssignKeyValue(SocERPCols.ToDate.ToString(), enddate1);
                        }
                        else if (fromDate.Month < 6)
                        {
                            DateTime enddate1 = new DateTime(fromDate.Year, 6, DateTime.DaysInMonth(fromDate.Year, 6));
                            headerData.AssignKeyValue(SocERPCols.ToDate.ToString(), enddate1);
                        }
                        else if (fromDate.Month < 9)
                        {
                            DateTime enddate1 = new DateTime(fromDate.Year, 9, DateTime.DaysInMonth(fromDate.Year, 9));
                            headerData.AssignKeyValue(SocERPCols.ToDate.ToString(), enddate1);
                        }
                        else if (fromDate.Month < 12)
                        {
                            DateTime enddate1 = new DateTime(fromDate.Year, 12, DateTime.DaysInMonth(fromDate.Year, 12));
                            headerData.AssignKeyValue(SocERPCols.ToDate.ToString(), enddate1);
                        }
                        break;
                    case var expression1 when intTypeId == Convert.ToInt64(MstIdsEnum.HalfYearly):
                        if (fromDate.Month == 6 || fromDate.Month == 12)
                        {
                            var tempdate2 = new DateTime(fromDate.Year, fromDate.Month, 1);
                            tempdate2 = tempdate2.AddMonths(1);
                            var enddate2 = tempdate2.AddDays(-1);
                            headerData.AssignKeyValue(SocERPCols.ToDate.ToString(), enddate2);
                        }
                        else if (fromDate.Month < 6)
                        {
                            DateTime enddate2 = new DateTime(fromDate.Year, 6, DateTime.DaysInMonth(fromDate.Year, 6));
                            headerData.AssignKeyValue(SocERPCols.ToDate.ToString(), enddate2);
                        }
                        else if (fromDate.Month < 12)
                        {
                            DateTime enddate2 = new DateTime(fromDate.Year, 12, DateTime.DaysInMonth(fromDate.Year, 12));
                            headerData.AssignKeyValue(SocERPCols.ToDate.ToString(), enddate2);
                        }
                        break;
                    case var expression1 when intTypeId == Convert.ToInt64(MstIdsEnum.YEARLY):
                        var tempdate3 = new DateTime(fromDate.Year, fromDate.Month, 1);
                        tempdate3 = tempdate3.AddYears(1);
                        var enddate3 = tempdate3.AddDays(-1);
                        headerData.AssignKeyValue(SocERPCols.ToDate.ToString(), enddate3);
                        break;


                    default:
                        break;
                }
            }
        }
        /// <summary>
        /// Interest for one row of the interest-calculation screen. It clears that row's schedule
        /// and dispatches on the header's DepositTypeId. Amounts, rates and the last calculation
        /// date come from the row, while interest type and method come from the header. A savings
        /// account can use a preloaded balance table; otherwise its balances are queried.
        /// </summary>
        public void CalulateInterestAmountInICScreen(FTransDynamicData headerData, FTransDynamicData rowData, string buttonSourceColName, CommonMstData roundOffTypeId, DataTable savingAccBalanceDt)
        {
            ClearSubWindowSource(rowData, buttonSourceColName);
            long depositTypeId = headerData.GetCMDTValue(SocERPCols.DepositTypeId.ToString()).Id;
            if (depositTypeId == Convert.ToInt64(MstIdsEnum.ISFixedDeposit))
            {
                FixedDepositSimpleFormula(headerData, rowData, buttonSourceColName, roundOffTypeId);
            }

            else if (depositTypeId == Convert.ToInt64(MstIdsEnum.CumilativeFixedDeposit))
            {
                FixedDepositCompoundFormula(headerData, rowData, buttonSourceColName, roundOffTypeId);
            }
            else if (depositTypeId == Convert.ToInt64(MstIdsEnum.RecurringDeposit))
            {

                RecurringDepositFormula(headerData, rowData, buttonSourceColName, roundOffTypeId);



            }
            else if (depositTypeId == Convert.ToInt64(MstIdsEnum.SavingsDeposit) || depositTypeId == Convert.ToInt64(MstIdsEnum.SavingsMonthly))
            {
                InDepositsRSavingsDepositFormula1(headerData, rowData, buttonSourceColName, roundOffTypeId, savingAccBalanceDt);
            }
        }
        /// <summary>
        /// Returns every posted entry of the deposit with voucher status 0, together with a running
        /// Balance. Balance is the sum of PDr − PCr over that entry and all earlier ones in the row
        /// numbering. IntCalDate is the recorded interest-calculation date for that transaction, or
        /// else the voucher date. The final rows are ordered by IntCalDate, and Date is text in SQL
        /// Server style 105, day-month-year.
        /// </summary>
        DataTable GetBalanceDataOfSavingAccount(long loanNo)
        {
            string query = "Begin\r\nselect ROW_NUMBER() OVER (ORDER BY (SELECT NULL)) as TempRNo,\r\nconvert(varchar,b.Date,105)as Date,\r\ndbo.VoucherSeriesNo(a.TransId) as VoucherNo,\r\ndbo.MstCode(h.TaxClassId) as MemberName,\r\ndbo.VoucherSeriesNo(a.DepositNo) as AccountNo,\r\ndbo.mstname(a.AccountId) as Account,\r\ndbo.mstname(a.ContraAccId) as ContraAccountId,\r\na.PDr as Debit ,\r\na.PCr as Credit,\r\na.Payable as Payable, \r\na.Interest as Interest, \r\na.PDr  - a.PCr as Amount,\r\nISNULL((select IntCalulatedDate from dbo.FI_Trans_Soc_DepositIntCalculations dc " +
                 "where dc.DepositNo = a.DepositNo and dc.TransId = v.TransId),b.Date) as IntCalDate\r\n" +
                 "into #lltemp\r\nfrom dbo.FI_Trans_Soc_DepositOutStandings a\r\njoin Voucher v on a.TransId = v.TransId\r\njoin dbo.FHeader b on a.TransId = b.TransId \r\njoin dbo.FHeader h on a.DepositNo = h.TransId    \r\nwhere a.DepositNo = " + loanNo.ToString() + " and v.Status = 0\r\norder by b.Date,v.CreatedTime, a.EntityId\r\n\r\nselect  a.Date as Date, \r\na.MemberName as MemberName,\r\na.AccountNo as AccountNo,\r\na.VoucherNo as VoucherNo,\r\na.ContraAccountId as ContraAccountId,\r\na.Debit as Debit ,\r\na.Credit as Credit,\r\na.Payable as Payable, \r\na.Interest as Interest, \r\na.IntCalDate as IntCalDate,\r\nSUM(t2.Amount) as Balance,\r\na.Account as Account\r\ninto #finalData\r\nfrom #lltemp a\r\ninner join #lltemp t2 on a.TempRNo >= t2.TempRNo \r\n" +
                 "group by a.TempRNo, a.MemberName,a.AccountNo,a.ContraAccountId,a.Debit,a.Credit,a.Payable,a.Interest,a.IntCalDate,\r\na.Date,a.VoucherNo,a.Account\r\n" +
                 "order by a.TempRNo\r\n\r\nselect * from #finalData\r\norder by IntCalDate \r\n\r\ndrop table #lltemp,#finalData\r\nEnd";
            return new GetDataBaseResultHelper().GetDataTableByQuery(query);
        }
        /// <summary>
        /// Picks the balance used for one period's interest. If rows have IntCalDate within
        /// fromData to toDate, both methods take the smallest absolute balance among them.
        /// Otherwise the lowest-balance method takes the last earlier row in table order, and the
        /// min-amount method takes the one with the latest earlier IntCalDate. No usable row, or
        /// another method id, gives 0.
        /// </summary>
        public decimal GetLowestBalanceForMonthOrPrevious(DateTime fromData, DateTime toDate, DataTable dt, long intMethodId)
        {
            var rocFilter = dt.AsEnumerable().Where(d => Convert.ToDateTime(d["IntCalDate"]) >= fromData && Convert.ToDateTime(d["IntCalDate"]) <= toDate).ToList();
            if (rocFilter.Any())
            {
                if (intMethodId.Equals(HelperData.SavingLowestBalanceId))
                {
                    // Balance is debit minus credit, so a balance built from credits is negative;
                    // Math.Abs lets it compare as an amount.
                    return rocFilter.Min(d => Math.Abs(Convert.ToDecimal(d["Balance"])));
                }
                else if (intMethodId.Equals(HelperData.SavingMinAmountOnMaxDayId))
                {
                    return rocFilter.Min(d => Math.Abs(Convert.ToDecimal(d["Balance"])));
                }
            }
            else
            {
                if (intMethodId.Equals(HelperData.SavingLowestBalanceId))
                {
                    var lastRow = dt.AsEnumerable().Where(d => Convert.ToDateTime(d["IntCalDate"]) < fromData).LastOrDefault();
                    if (lastRow != null)
                    {
                        return Math.Abs(Convert.ToDecimal(lastRow["Balance"]));
                    }
                }
                else if (intMethodId.Equals(HelperData.SavingMinAmountOnMaxDayId))
                {
                    var dates = dt.AsEnumerable().Where(d => Convert.ToDateTime(d["IntCalDate"]) < fromData).OrderByDescending(d => Convert.ToDateTime(d["IntCalDate"])).FirstOrDefault();
                    if (dates != null)
                    {
                        return Math.Abs(Convert.ToDecimal(dates["Balance"]));
                    }
                }
            }
            return 0;
        }
        /// <summary>
        /// Savings interest per calendar-month slice from fromDate to toDate. Each slice with days
        /// and a positive balance earns the monthly formula, or, when that gives 0, balance × rate
        /// × days / 36000. The slice amounts are summed and rounded to the nearest rupee. A
        /// non-positive rate or an empty range returns 0.
        /// </summary>
        public decimal GetSavingAccountAmountByDays(DateTime fromDate, DateTime toDate, decimal intRate, FTransDynamicData hdata, string buttonSourceColName, CommonMstData roundOffTypeId, long intmethodId, long intTypeId, DataTable savingAccBalanceDt)
        {

            if (intRate > 0)
            {
                // The method for the monthly formula comes from hdata, the record being
                // calculated. The intmethodId argument drives slicing and balance selection
                // instead, and the two can differ.
                long intMethodiAccountingId = hdata.GetCMDTValue(SocERPCols.InterestMethodId.ToString()).Id;
                List<DateRange> dateRanges = GetDateRanges(fromDate, toDate, intmethodId);
                decimal interestAmount = 0;
                if (dateRanges.Count > 0)
                {
                    long depositNo = hdata.GetCMDTValue(SocERPCols.DepositNo.ToString()).Id;
                    DataTable dt1 = savingAccBalanceDt;
                    // A null table means the balance history is queried for this deposit. A
                    // supplied table is narrowed to rows whose DepositNo text matches. With no
                    // match, an empty copy of its columns is used, so every balance is 0 and no
                    // interest accrues.
                    if (savingAccBalanceDt == null)
                    {
                        dt1 = GetBalanceDataOfSavingAccount(depositNo);
                    }
                    else
                    {
                        var sData = savingAccBalanceDt.AsEnumerable().Where(x => x["DepositNo"].ToString().Equals(depositNo.ToString()));
                        if (sData.Any())
                        {
                            dt1 = sData.CopyToDataTable();
                        }
                        else
                        {
                            dt1 = savingAccBalanceDt.Clone();
                        }
                    }
                    for (int i = 0; i < dateRanges.Count; i++)
                    {
                        int currentMonthDays = dateRanges[i].Days;
                        DateTime currStartDate = dateRanges[i].StartDate;
                        DateTime currEndDate = dateRanges[i].EndDate;
                        if (currentMonthDays > 0)
                        {

                            decimal balance = GetLowestBalanceForMonthOrPrevious(currStartDate, currEndDate, dt1, intmethodId);
                            // A zero balance skips the slice and adds no row.
                            if (balance > 0)
                            {
                                // Example at 4% on a balance of 20000 under the lowest-balance
                                // method: 20000 × (4/12) / 100 = 66.67 before rounding. The
                                // fallback for a 30-day slice gives 20000 × 4 × 30 / 36000, also
                                // 66.67.
                                var monthlyInt = CalculateSavingDepositMonthly(intMethodiAccountingId, balance, intRate, roundOffTypeId);

                                if (monthlyInt == 0)
                                {
                                    decimal currIntAmount = ((balance * Convert.ToDecimal(intRate) * Convert.ToDecimal(currentMonthDays)) / (360 * 100));
                                    // Both branches record the balance as Amount and Principle,
                                    // since savings interest does not compound here.
                                    AssignValuesToSubWindowBody(fromDate.AddMonths(i), currStartDate, currEndDate, balance, intRate, currentMonthDays, currIntAmount, balance, hdata, buttonSourceColName);
                                    interestAmount += currIntAmount;
                                }
                                else
                                {
                                    decimal currIntAmount = monthlyInt;
                                    AssignValuesToSubWindowBody(fromDate.AddMonths(i), currStartDate, currEndDate, balance, intRate, currentMonthDays, currIntAmount, balance, hdata, buttonSourceColName);
                                    interestAmount += currIntAmount;
                                }

                            }

                        }
                    }
                    return _qh.SetRounoff(interestAmount, nearestrupeeCmd);
                }
            }
            return 0;
        }
        /// <summary>
        /// Savings row in the interest-calculation screen. Interest runs from the day after the
        /// row's LastIntCalDate to the header's ToDate, which is also stored as the row's LICD,
        /// without the maturity cap the other deposit types apply. Both InterestAmount and
        /// ActualInterestAmount receive the rounded total before CalculateNetInterest derives the
        /// net figure.
        /// </summary>
        void InDepositsRSavingsDepositFormula1(FTransDynamicData headerData, FTransDynamicData rowData, string buttonSourceColName, CommonMstData roundOffTypeId, DataTable savingAccBalanceDt)
        {
            DateTime date = rowData.GetDateTimeTValue(SocERPCols.LastIntCalDate.ToString()).AddDays(1);
            DateTime nextDate = headerData.GetDateTimeTValue(SocERPCols.ToDate.ToString());
            rowData.AssignKeyValue(SocERPCols.LICD.ToString(), nextDate);
            decimal intRate = rowData.GetDecimalTValue(SocERPCols.InterestRate.ToString());
            long intMethodId = headerData.GetCMDTValue(SocERPCols.InterestMethodId.ToString()).Id;
            long intTypeId = headerData.GetCMDTValue(SocERPCols.IntrestTypeId.ToString()).Id;
            decimal intAmount = GetSavingAccountAmountByDays(date, nextDate, intRate, rowData, buttonSourceColName, roundOffTypeId, intMethodId, intTypeId, savingAccBalanceDt);


            rowData.AssignKeyValue(SocERPCols.InterestAmount.ToString(), intAmount);
            rowData.AssignKeyValue(SocERPCols.ActualInterestAmount.ToString(), intAmount);
            CalculateNetInterest(rowData, headerData);
        }
        /// <summary>
        /// Recurring row. The installment count is BalanceAmount / MonthlyInstallments, truncated
        /// by the int cast, so 5500 / 1000 gives 5. Unlike the fixed-deposit rows, the period
        /// starts at LastIntCalDate itself rather than the day after, and no LICD is stored. A
        /// non-positive installment skips everything, leaving the row's interest fields as they
        /// were.
        /// </summary>
        void RecurringDepositFormula(FTransDynamicData headerData, FTransDynamicData rowData, string buttonSourceColName, CommonMstData roundOffTypeId)
        {
            long intTypeId = headerData.GetCMDTValue(SocERPCols.IntrestTypeId.ToString()).Id;
            decimal monthlyAmount = rowData.GetDecimalTValue(SocERPCols.MonthlyInstallments.ToString());
            decimal amount = rowData.GetDecimalTValue(SocERPCols.BalanceAmount.ToString());
            if (monthlyAmount > 0)
            {
                decimal noOfInstall = amount / monthlyAmount;
                decimal intRate = rowData.GetDecimalTValue(SocERPCols.InterestRate.ToString());
                DateTime fromDate = rowData.GetDateTimeTValue(SocERPCols.LastIntCalDate.ToString());
                DateTime toDate = headerData.GetDateTimeTValue(SocERPCols.ToDate.ToString());
                // AssignLICDInIC caps toDate at the day before the row's MaturityDate unless
                // AfterMaturity is set.
                toDate = AssignLICDInIC(rowData, toDate);
                decimal principleAmt = 0;
                decimal intAmount = GetRecurringDepositInterestAmount(fromDate, toDate, monthlyAmount, intRate, intTypeId, out principleAmt, buttonSourceColName, rowData, (int)noOfInstall, roundOffTypeId);
                rowData.AssignKeyValue(SocERPCols.InterestAmount.ToString(), intAmount);
                rowData.AssignKeyValue(SocERPCols.ActualInterestAmount.ToString(), intAmount);
                CalculateNetInterest(rowData, headerData);
            }
        }
        /// <summary>
        /// Compound-interest row from the day after LastIntCalDate to the header ToDate, capped at
        /// the day before maturity. The capped date is also saved as the row's LICD.
        /// </summary>
        void FixedDepositCompoundFormula(FTransDynamicData headerData, FTransDynamicData rowData, string buttonSourceColName, CommonMstData roundOffTypeId)
        {
            decimal amount = rowData.GetDecimalTValue(SocERPCols.Amount.ToString());
            decimal intRate = rowData.GetDecimalTValue(SocERPCols.InterestRate.ToString());
            DateTime fromDate = rowData.GetDateTimeTValue(SocERPCols.LastIntCalDate.ToString()).AddDays(1);
            DateTime toDate = headerData.GetDateTimeTValue(SocERPCols.ToDate.ToString());
            toDate = AssignLICDInIC(rowData, toDate);
            rowData.AssignKeyValue(SocERPCols.LICD.ToString(), toDate);
            long intTypeId = headerData.GetCMDTValue(SocERPCols.IntrestTypeId.ToString()).Id;
            long loanno = rowData.GetCMDTValue(SocERPCols.DepositNo.ToString()).Id;
            decimal intAmount = GetFixedDepositCompoundInterestAmount(fromDate, toDate, amount, intRate, intTypeId, loanno, rowData, buttonSourceColName, roundOffTypeId);
            rowData.AssignKeyValue(SocERPCols.InterestAmount.ToString(), intAmount);
            rowData.AssignKeyValue(SocERPCols.ActualInterestAmount.ToString(), intAmount);
            CalculateNetInterest(rowData, headerData);
        }
        /// <summary>
        /// Simple-interest row over the same capped period, storing LICD the same way. Interest
        /// method and type come from the header.
        /// </summary>
        void FixedDepositSimpleFormula(FTransDynamicData headerData, FTransDynamicData rowData, string buttonSourceColName, CommonMstData roundOffTypeId)
        {
            DateTime fromDate = rowData.GetDateTimeTValue(SocERPCols.LastIntCalDate.ToString()).AddDays(1);
            DateTime toDate = headerData.GetDateTimeTValue(SocERPCols.ToDate.ToString());
            toDate = AssignLICDInIC(rowData, toDate);
            rowData.AssignKeyValue(SocERPCols.LICD.ToString(), toDate);
            decimal amount = rowData.GetDecimalTValue(SocERPCols.Amount.ToString());
            decimal intRate = rowData.GetDecimalTValue(SocERPCols.InterestRate.ToString());
            long intMethodId = headerData.GetCMDTValue(SocERPCols.InterestMethodId.ToString()).Id;
            long intTypeId = headerData.GetCMDTValue(SocERPCols.IntrestTypeId.ToString()).Id;
            decimal intAmount = GetFixedDepositSimpleInterestAmountByDays(fromDate, toDate, amount, intRate, rowData, buttonSourceColName, roundOffTypeId, intMethodId, intTypeId);
            rowData.AssignKeyValue(SocERPCols.InterestAmount.ToString(), intAmount);
            rowData.AssignKeyValue(SocERPCols.ActualInterestAmount.ToString(), intAmount);
            CalculateNetInterest(rowData, headerData);
        }
        /// <summary>
        /// Rounds the row's InterestAmount with the header's RoundOffTypeId, storing the result as
        /// NetInterest and the difference as RoundoffAmt. If rounding turns 66.67 into 67,
        /// RoundoffAmt is 0.33, and rounding down gives a negative adjustment. A null row changes
        /// nothing.
        /// </summary>
        public void CalculateNetInterest(FTransDynamicData rowData, FTransDynamicData headerData)
        {
            CommonMstData roundOffTypeId = headerData.GetCMDTValue(FCols.RoundOffTypeId.ToString());
            if (rowData != null)
            {
                decimal intAmount = rowData.GetDecimalTValue(SocERPCols.InterestAmount.ToString());
                decimal roundoffvalue = _qh.SetRounoff(intAmount, roundOffTypeId);
                decimal roundoffAmt = roundoffvalue - intAmount;
                rowData.AssignKeyValue(SocERPCols.RoundoffAmt.ToString(), roundoffAmt);
                rowData.AssignKeyValue(SocERPCols.NetInterest.ToString(), roundoffvalue);
            }
        }
        /// <summary>
        /// TotalAmount on the header becomes BalanceAmount plus InterestAmount.
        /// </summary>
        public void CalculateTotalAmount(FTransDynamicData headerData)
        {
            decimal amount = headerData.GetDecimalTValue(SocERPCols.BalanceAmount.ToString());
            decimal intAmount = headerData.GetDecimalTValue(SocERPCols.InterestAmount.ToString());
            headerData.AssignKeyValue(SocERPCols.TotalAmount.ToString(), amount + intAmount);
        }
        /// <summary>
        /// Header-level interest. It clears the header's schedule, runs the formula for
        /// DepositTypeId, and then sets TotalAmount to BalanceAmount plus the new InterestAmount.
        /// For recurring deposits this last step overwrites the TotalAmount the formula set from
        /// its principal. Other types leave everything except the cleared schedule unchanged.
        /// </summary>
        public void CalulateInterestAmountInAC(FTransDynamicData headerData, string buttonSourceColName, CommonMstData roundOffTypeId)
        {
            ClearSubWindowSource(headerData, buttonSourceColName);
            long depositTypeId = headerData.GetCMDTValue(SocERPCols.DepositTypeId.ToString()).Id;
            if (depositTypeId == Convert.ToInt64(MstIdsEnum.ISFixedDeposit))
            {
                FixedDepositSimpleFormulaInAC(headerData, buttonSourceColName, roundOffTypeId);
                CalculateTotalAmount(headerData);
            }
            else if (depositTypeId == Convert.ToInt64(MstIdsEnum.CumilativeFixedDeposit))
            {
                FixedDepositCompoundFormulaInAC(headerData, buttonSourceColName, roundOffTypeId);
                CalculateTotalAmount(headerData);
            }
            else if (depositTypeId == Convert.ToInt64(MstIdsEnum.RecurringDeposit))
            {
                RecurringDepositFormulaInAC(headerData, buttonSourceColName, roundOffTypeId);
                CalculateTotalAmount(headerData);
            }
            else if (depositTypeId == Convert.ToInt64(MstIdsEnum.SavingsDeposit) || depositTypeId == Convert.ToInt64(MstIdsEnum.SavingsMonthly))
            {
                SavingsAccountFormulaInAC(headerData, buttonSourceColName, roundOffTypeId);
                CalculateTotalAmount(headerData);
            }
        }
        /// <summary>
        /// With a positive PreclosingIntAmount, NetInterest and ActualInterestAmount become that
        /// amount less TotalPaidIntAmount, which can go negative: 500 preclosing against 800 paid
        /// gives −300. Otherwise they equal InterestAmount and TotalPaidIntAmount is reset to 0.
        /// InterestAmount1 mirrors InterestAmount in both cases.
        /// </summary>
        public void CalculateNetInterestInAC(FTransDynamicData headerData)
        {
            decimal preClosingIntAmt = headerData.GetDecimalTValue(SocERPCols.PreclosingIntAmount.ToString());
            decimal intAmount = headerData.GetDecimalTValue(SocERPCols.InterestAmount.ToString());
            if (preClosingIntAmt > 0)
            {
                decimal paidAmount = headerData.GetDecimalTValue(SocERPCols.TotalPaidIntAmount.ToString());
                headerData.AssignKeyValue(SocERPCols.InterestAmount1.ToString(), intAmount);
                decimal netAmount = preClosingIntAmt - paidAmount;
                headerData.AssignKeyValue(SocERPCols.NetInterest.ToString(), netAmount);
                headerData.AssignKeyValue(SocERPCols.ActualInterestAmount.ToString(), netAmount);
            }
            else
            {
                headerData.AssignKeyValue(SocERPCols.InterestAmount1.ToString(), intAmount);
                headerData.AssignKeyValue(SocERPCols.NetInterest.ToString(), intAmount);
                headerData.AssignKeyValue(SocERPCols.TotalPaidIntAmount.ToString(), 0m);
                headerData.AssignKeyValue(SocERPCols.ActualInterestAmount.ToString(), intAmount);
            }
        }
        /// <summary>
        /// Copies NetInterest into InterestAmount1 and sets TotalAmount and BalanceMinuNetIntAmount
        /// to BalanceAmount plus NetInterest. A negative net lowers both, so 10000 with −300 gives
        /// 9700.
        /// </summary>
        public void CaluculateFinalBalance(FTransDynamicData headerData)
        {
            decimal netInt = headerData.GetDecimalTValue(SocERPCols.NetInterest.ToString());
            headerData.AssignKeyValue(SocERPCols.InterestAmount1.ToString(), netInt);
            long depositTypeId = headerData.GetCMDTValue(SocERPCols.DepositTypeId.ToString()).Id;
            decimal balAmt = headerData.GetDecimalTValue(SocERPCols.BalanceAmount.ToString());

            headerData.AssignKeyValue(SocERPCols.TotalAmount.ToString(), balAmt + netInt);
            if (netInt < 0)
            {
                headerData.AssignKeyValue(SocERPCols.BalanceMinuNetIntAmount.ToString(), balAmt + netInt);
            }
            else
            {
                headerData.AssignKeyValue(SocERPCols.BalanceMinuNetIntAmount.ToString(), balAmt + netInt);
            }
        }
        /// <summary>
        /// Sets LICD on the header to the day before the transaction Date when Date is before the
        /// day before MaturityDate, or whenever AfterMaturity is set. Otherwise LICD is the day
        /// before MaturityDate. With maturity on 15 Jan 2025, Date 10 Jan 2025 gives 9 Jan 2025,
        /// and Date 20 Jan 2025 without AfterMaturity gives 14 Jan 2025.
        /// </summary>
        public void AssignLICD(FTransDynamicData headerData)
        {
            DateTime lastIntPostingDate = headerData.GetDateTimeTValue(SocERPCols.LastIntCalDate.ToString());
            bool afterMaturityAmount = headerData.GetBooleanTValue(SocERPCols.AfterMaturity.ToString());
            DateTime matuirityAmount = headerData.GetDateTimeTValue(SocERPCols.MaturityDate.ToString()).AddDays(-1);
            DateTime fromDate = headerData.GetDateTimeTValue(SocERPCols.Date.ToString());
            if (fromDate < matuirityAmount)
            {
                headerData.AssignKeyValue(SocERPCols.LICD.ToString(), fromDate.AddDays(-1));
            }
            else if (afterMaturityAmount)
            {
                headerData.AssignKeyValue(SocERPCols.LICD.ToString(), fromDate.AddDays(-1));
            }
            else
            {
                headerData.AssignKeyValue(SocERPCols.LICD.ToString(), matuirityAmount);
            }
        }
        /// <summary>
        /// Applies the same cap to a given date and returns it instead of storing it. Dates before
        /// the day before MaturityDate pass through, as does any date when AfterMaturity is set;
        /// later dates become the day before MaturityDate. A date equal to that day returns the
        /// same value either way.
        /// </summary>
        public DateTime AssignLICDInIC(FTransDynamicData headerData, DateTime todate)
        {
            bool afterMaturityAmount = headerData.GetBooleanTValue(SocERPCols.AfterMaturity.ToString());
            DateTime matuirityAmount = headerData.GetDateTimeTValue(SocERPCols.MaturityDate.ToString()).AddDays(-1);
            DateTime toDate = todate;
            if (toDate < matuirityAmount)
            {
                return toDate;
            }
            else if (afterMaturityAmount)
            {
                return toDate;
            }
            else
            {
                return matuirityAmount;
            }
        }
        /// <summary>
        /// Preclosing interest for the header at PreclosingIntRate up to LICD, stored in
        /// PreclosingIntAmount. The schedule is cleared first and then filled by the chosen
        /// formula. Savings deposits have no branch here, so their PreclosingIntAmount is left as
        /// it is.
        /// </summary>
        public void CalulatePreclosingInterestAmountInAC(FTransDynamicData headerData, string buttonSourceColName, CommonMstData roundOffTypeId)
        {
            ClearSubWindowSource(headerData, buttonSourceColName);
            long depositTypeId = headerData.GetCMDTValue(SocERPCols.DepositTypeId.ToString()).Id;
            if (depositTypeId == Convert.ToInt64(MstIdsEnum.ISFixedDeposit))
            {
                CalculatePreclosingIntAmountFixedDepositSimpleFormulaInAC(headerData, buttonSourceColName, roundOffTypeId);
            }
            else if (depositTypeId == Convert.ToInt64(MstIdsEnum.CumilativeFixedDeposit))
            {
                CalculatePreclosingIntAmountFixedDepositCompoundFormulaInAC(headerData, buttonSourceColName, roundOffTypeId);
            }
            else if (depositTypeId == Convert.ToInt64(MstIdsEnum.RecurringDeposit))
            {
                CalculatePreclosingIntAmountRecurringDepositFormulaInAC(headerData, buttonSourceColName, headerData, roundOffTypeId);
            }
        }

        /// <summary>
        /// The header arrives twice, as headerData and hdata, so the schedule lands on the same
        /// record. Installments are BalanceAmount / MonthlyInstallments truncated, and the period
        /// starts the day before DepositDate.
        /// </summary>
        void CalculatePreclosingIntAmountRecurringDepositFormulaInAC(FTransDynamicData headerData, string buttonSourceColName, FTransDynamicData hdata, CommonMstData roundOffTypeId)
        {
            long intTypeId = headerData.GetCMDTValue(SocERPCols.IntrestTypeId.ToString()).Id;
            decimal monthlyAmount = headerData.GetDecimalTValue(SocERPCols.MonthlyInstallments.ToString());
            decimal amount = headerData.GetDecimalTValue(SocERPCols.BalanceAmount.ToString());
            if (monthlyAmount > 0)
            {
                decimal noOfInstall = amount / monthlyAmount;
                decimal intRate = headerData.GetDecimalTValue(SocERPCols.PreclosingIntRate.ToString());
                DateTime fromDate = headerData.GetDateTimeTValue(SocERPCols.DepositDate.ToString()).AddDays(-1);
                DateTime toDate = headerData.GetDateTimeTValue(SocERPCols.LICD.ToString());
                decimal principleAmt = 0;
                decimal intAmount = GetRecurringDepositInterestAmount(fromDate, toDate, monthlyAmount, intRate, intTypeId, out principleAmt, buttonSourceColName, hdata, (int)noOfInstall, roundOffTypeId);
                headerData.AssignKeyValue(SocERPCols.PreclosingIntAmount.ToString(), intAmount);
            }
        }
        /// <summary>
        /// Runs from DepositDate itself to LICD on the original Amount, whereas the simple
        /// preclosing variant below uses BalanceAmount.
        /// </summary>
        void CalculatePreclosingIntAmountFixedDepositCompoundFormulaInAC(FTransDynamicData headerData, string buttonSourceColName, CommonMstData roundOffTypeId)
        {
            decimal amount = headerData.GetDecimalTValue(SocERPCols.Amount.ToString());
            decimal intRate = headerData.GetDecimalTValue(SocERPCols.PreclosingIntRate.ToString());
            DateTime fromDate = headerData.GetDateTimeTValue(SocERPCols.DepositDate.ToString());
            DateTime toDate = headerData.GetDateTimeTValue(SocERPCols.LICD.ToString());

            long intTypeId = headerData.GetCMDTValue(SocERPCols.IntrestTypeId.ToString()).Id;
            long loanno = headerData.GetCMDTValue(SocERPCols.DepositNo.ToString()).Id;
            decimal intAmount = GetFixedDepositCompoundInterestAmount(fromDate, toDate, amount, intRate, intTypeId, loanno, headerData, buttonSourceColName, roundOffTypeId);
            headerData.AssignKeyValue(SocERPCols.PreclosingIntAmount.ToString(), intAmount);
        }
        /// <summary>
        /// Simple preclosing interest from DepositDate to LICD on BalanceAmount at the preclosing
        /// rate.
        /// </summary>
        void CalculatePreclosingIntAmountFixedDepositSimpleFormulaInAC(FTransDynamicData headerData, string buttonSourceColName, CommonMstData roundOffTypeId)
        {
            DateTime fromDate = headerData.GetDateTimeTValue(SocERPCols.DepositDate.ToString());
            DateTime toDate = headerData.GetDateTimeTValue(SocERPCols.LICD.ToString());
            decimal amount = headerData.GetDecimalTValue(SocERPCols.BalanceAmount.ToString());
            decimal intRate = headerData.GetDecimalTValue(SocERPCols.PreclosingIntRate.ToString());
            long intMethodId = headerData.GetCMDTValue(SocERPCols.InterestMethodId.ToString()).Id;
            long intTypeId = headerData.GetCMDTValue(SocERPCols.IntrestTypeId.ToString()).Id;
            decimal intAmount = GetFixedDepositSimpleInterestAmountByDays(fromDate, toDate, amount, intRate, headerData, buttonSourceColName, roundOffTypeId, intMethodId, intTypeId);
            headerData.AssignKeyValue(SocERPCols.PreclosingIntAmount.ToString(), intAmount);
        }
        /// <summary>
        /// Recurring interest from DepositDate to the header Date at the normal rate. It is
        /// followed by a TotalAmount computed from the out principal, which
        /// GetRecurringDepositInterestAmount sets to 0, and CalulateInterestAmountInAC later
        /// replaces that total.
        /// </summary>
        void RecurringDepositFormulaInAC(FTransDynamicData headerData, string buttonSourceColName, CommonMstData roundOffTypeId)
        {
            long intTypeId = headerData.GetCMDTValue(SocERPCols.IntrestTypeId.ToString()).Id;
            decimal monthlyAmount = headerData.GetDecimalTValue(SocERPCols.MonthlyInstallments.ToString());
            decimal amount = headerData.GetDecimalTValue(SocERPCols.BalanceAmount.ToString());
            if (monthlyAmount > 0)
            {
                decimal noOfInstall = amount / monthlyAmount;
                decimal intRate = headerData.GetDecimalTValue(SocERPCols.InterestRate.ToString());
                DateTime fromDate = headerData.GetDateTimeTValue(SocERPCols.DepositDate.ToString());
                DateTime toDate = headerData.GetDateTimeTValue(SocERPCols.Date.ToString());

                decimal principleAmt = 0;

                decimal intAmount = GetRecurringDepositInterestAmount(fromDate, toDate, monthlyAmount, intRate, intTypeId, out principleAmt, buttonSourceColName, headerData, (int)noOfInstall, roundOffTypeId);
                headerData.AssignKeyValue(SocERPCols.InterestAmount.ToString(), intAmount);
                CalculateTotalAmount(headerData, principleAmt);
            }
        }
        /// <summary>
        /// TotalAmount is the given principal plus the stored InterestAmount. This differs from the
        /// one-argument overload, which uses BalanceAmount.
        /// </summary>
        void CalculateTotalAmount(FTransDynamicData headerData, decimal principleAmt)
        {
            decimal intAmount = headerData.GetDecimalTValue(SocERPCols.InterestAmount.ToString());
            headerData.AssignKeyValue(SocERPCols.TotalAmount.ToString(), principleAmt + intAmount);
        }
        /// <summary>
        /// Compound interest on BalanceAmount from the day after LastIntCalDate to LICD.
        /// </summary>
        void FixedDepositCompoundFormulaInAC(FTransDynamicData headerData, string buttonSourceColName, CommonMstData roundOffTypeId)
        {
            decimal amount = headerData.GetDecimalTValue(SocERPCols.BalanceAmount.ToString());
            decimal intRate = headerData.GetDecimalTValue(SocERPCols.InterestRate.ToString());
            DateTime fromDate = headerData.GetDateTimeTValue(SocERPCols.LastIntCalDate.ToString()).AddDays(1);
            DateTime toDate = headerData.GetDateTimeTValue(SocERPCols.LICD.ToString());

            long intTypeId = headerData.GetCMDTValue(SocERPCols.IntrestTypeId.ToString()).Id;
            long loanno = headerData.GetCMDTValue(SocERPCols.DepositNo.ToString()).Id;
            decimal intAmount = GetFixedDepositCompoundInterestAmount(fromDate, toDate, amount, intRate, intTypeId, loanno, headerData, buttonSourceColName, roundOffTypeId);
            headerData.AssignKeyValue(SocERPCols.InterestAmount.ToString(), intAmount);
        }
        /// <summary>
        /// Simple interest over the same period and on the same BalanceAmount.
        /// </summary>
        void FixedDepositSimpleFormulaInAC(FTransDynamicData headerData, string buttonSourceColName, CommonMstData roundOffTypeId)
        {
            DateTime fromDate = headerData.GetDateTimeTValue(SocERPCols.LastIntCalDate.ToString()).AddDays(1);
            DateTime toDate = headerData.GetDateTimeTValue(SocERPCols.LICD.ToString());
            decimal amount = headerData.GetDecimalTValue(SocERPCols.BalanceAmount.ToString());
            decimal intRate = headerData.GetDecimalTValue(SocERPCols.InterestRate.ToString());
            long intMethodId = headerData.GetCMDTValue(SocERPCols.InterestMethodId.ToString()).Id;
            long intTypeId = headerData.GetCMDTValue(SocERPCols.IntrestTypeId.ToString()).Id;
            decimal intAmount = GetFixedDepositSimpleInterestAmountByDays(fromDate, toDate, amount, intRate, headerData, buttonSourceColName, roundOffTypeId, intMethodId, intTypeId);
            headerData.AssignKeyValue(SocERPCols.InterestAmount.ToString(), intAmount);
        }
        /// <summary>
        /// Savings interest over the same period. Passing null makes GetSavingAccountAmountByDays
        /// query the balance history itself.
        /// </summary>
        void SavingsAccountFormulaInAC(FTransDynamicData headerData, string buttonSourceColName, CommonMstData roundOffTypeId)
        {
            DateTime fromDate = headerData.GetDateTimeTValue(SocERPCols.LastIntCalDate.ToString()).AddDays(1);
            DateTime toDate = headerData.GetDateTimeTValue(SocERPCols.LICD.ToString());
            decimal intRate = headerData.GetDecimalTValue(SocERPCols.InterestRate.ToString());
            long intMethodId = headerData.GetCMDTValue(SocERPCols.InterestMethodId.ToString()).Id;
            long intTypeId = headerData.GetCMDTValue(SocERPCols.IntrestTypeId.ToString()).Id;
            decimal intAmount = GetSavingAccountAmountByDays(fromDate, toDate, intRate, headerData, buttonSourceColName, roundOffTypeId, intMethodId, intTypeId, null);
            headerData.AssignKeyValue(SocERPCols.InterestAmount.ToString(), intAmount);
        }
        /// <summary>
        /// Shows the schedule stored under the column in a modal window. With no rows yet, it first
        /// runs CalulateInterestAmountInAC, which also rewrites InterestAmount and TotalAmount on
        /// the header as a side effect. If there are still no rows, nothing is shown.
        /// </summary>
        public void ShowInterestCalculationsPopup(LandevelMenuItemData FMData, FTransDynamicData hdata, string buttonSourceColName)
        {
            List<FTransDynamicData> bodyData = new List<FTransDynamicData>();
            var nk = hdata.GetTValue(buttonSourceColName);
            if (nk != null && nk is List<FTransDynamicData>)
            {
                bodyData = nk as List<FTransDynamicData>;
            }
            if (bodyData.Count == 0)
            {
                CommonMstData roundOffTypeId = hdata.GetCMDTValue(FCols.RoundOffTypeId.ToString());
                CalulateInterestAmountInAC(hdata, buttonSourceColName, roundOffTypeId);
                nk = hdata.GetTValue(buttonSourceColName);
                if (nk is List<FTransDynamicData>)
                {
                    bodyData = nk as List<FTransDynamicData>;
                }
            }
            if (bodyData.Count > 0)
            {
                long depositTypeId = hdata.GetCMDTValue(SocERPCols.DepositTypeId.ToString()).Id;
                // The window is limited to the primary screen size less 200 units each way and
                // sizes itself to its content.
                CustomWindow custDialog = new CustomWindow(new Soc_DepositICSubWinUC(FMData, bodyData, depositTypeId), "", "Close", "Interest Calculations", true)
                {
                    MaxHeight = SystemParameters.PrimaryScreenHeight - 200,
                    MaxWidth = SystemParameters.PrimaryScreenWidth - 200,
                    SizeToContent = System.Windows.SizeToContent.WidthAndHeight,
                };
                // ShowDialog blocks until the window is closed.
                custDialog.ShowDialog();
            }
        }
    }
}
