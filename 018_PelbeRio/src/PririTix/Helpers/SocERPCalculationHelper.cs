using BelveLin.Helpers;
using CalroVio.Enums;
using CalveRel.Constants;
using FI_MessageLib.Helper;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using PririTix.Masters;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using static PririTix.Helpers.SocERPQueryHelper;

namespace PririTix.Helpers
{
    /// <summary>
    /// Calculation rules of the society loan, share and opening screens: loan sanction and
    /// charges, due dates, loan receipt interest, penal interest and final balances, interest by
    /// receipts, share values, the opening imports' series checks and the member look-ups.
    /// Interest is simple interest on a 365-day year; amounts are rounded with
    /// SocERPQueryHelper.SetRounoff.
    /// </summary>
    public struct SocERPCalculationHelper
    {
        private static readonly SocERPQueryHelper _qh = new SocERPQueryHelper();
        private static readonly CommonMstData _nearestRupee = new CommonMstData(Convert.ToInt64(MstIdsEnum.SocNearestRupee), "Nearest Rupee");

        /// <summary>
        /// Simple interest for days on amount at rate % a year (365 days), not rounded.
        /// </summary>
        private decimal SimpleInterest(decimal amount, decimal rate, int days)
        {
            if (amount <= 0 || rate <= 0 || days <= 0)
            {
                return 0;
            }
            return amount * rate / 100 * days / 365;
        }

        #region Loans

        /// <summary>
        /// Gold loans: the sanctionable amount is the rate per gram times the net weight.
        /// </summary>
        public decimal GetLoanSanctioner(decimal ratePerGram, decimal netWeight)
        {
            return ratePerGram * netWeight;
        }

        /// <summary>
        /// One-time loans fall due Tenure months after the loan date.
        /// </summary>
        public void CalculateDueDate(FTransDynamicData headerData)
        {
            DateTime loanDate = headerData.GetDateTimeTValue(SocERPCols.LoanDate.ToString());
            int tenure = headerData.GetIntTValue(SocERPCols.Tenure.ToString());
            headerData.AssignKeyValue(SocERPCols.DueDate.ToString(), loanDate.AddMonths(tenure));
        }

        /// <summary>
        /// The amount paid out: loan amount less the charges of the charges grid.
        /// </summary>
        public void CalculateLoanAmountAfterCharges(FTransDynamicData headerData, BFD chargesBfd)
        {
            decimal charges = 0;
            var rows = new FIDevExpHelper().GetBodyDataSource(chargesBfd);
            if (rows != null)
            {
                charges = rows.Sum(x => x.GetDecimalTValue(SocERPCols.ChargesAmount.ToString()));
            }
            headerData.AssignKeyValue(SocERPCols.LoanAmountAfterCharges.ToString(), headerData.GetDecimalTValue(SocERPCols.LoanAmount.ToString()) - charges);
        }

        /// <summary>
        /// The member's name, number and mobile number onto the header, with the photo.
        /// </summary>
        public void GetMemberData(FTransDynamicData headerData)
        {
            long memberId = headerData.GetCMDTValue(SocERPCols.MemberId.ToString()).Id;
            if (memberId > 0)
            {
                DataTable dt = Read("select dbo.MstCode(@MemberId) as MemberName, dbo.MstName(@MemberId) as MemberNo, dbo.MstDescription(@MemberId) as MobileNo",
                    Param("@MemberId", SqlDbType.BigInt, memberId));
                if (dt.Rows.Count > 0)
                {
                    foreach (DataColumn column in dt.Columns)
                    {
                        headerData.AssignKeyValue(column.ColumnName, Convert.ToString(dt.Rows[0][column]));
                    }
                }
                AssignMemberPhoto(memberId, headerData);
            }
        }

        private void AssignMemberPhoto(long memberId, FTransDynamicData headerData)
        {
            DataTable dt = Read("select top(1) p.Photo as Photo, p.Signature as Signature from dbo.Mst_Soc_MemberPhoto p where p.MstId = @MemberId",
                Param("@MemberId", SqlDbType.BigInt, memberId));
            // With no photo row the previous image stays on the header.
            if (dt.Rows.Count > 0)
            {
                headerData.AssignKeyValue(SocERPCols.DMemberImage.ToString(), dt.Rows[0]["Photo"] == DBNull.Value ? null : dt.Rows[0]["Photo"]);
                headerData.AssignKeyValue(SocERPCols.DSignature.ToString(), dt.Rows[0]["Signature"] == DBNull.Value ? null : dt.Rows[0]["Signature"]);
            }
        }

        /// <summary>
        /// The photo and signature of member memberId onto the screen's header.
        /// </summary>
        public void GetMemberPhotoByMemberName(long memberId, FTransFeaturesData configData)
        {
            if (memberId > 0)
            {
                AssignMemberPhoto(memberId, configData._headerData);
            }
        }

        /// <summary>
        /// A loan or deposit voucher can be edited or deleted only while no other voucher has
        /// posted against it (receipts, interest, transfers); otherwise the user is told so.
        /// </summary>
        public bool CheckEditTransaction(long transId)
        {
            DataTable dt = Read(@"select (select count(*) from dbo.FI_Trans_Soc_LoanOutStandings where LoanNo = @TransId and TransId <> @TransId)
+ (select count(*) from dbo.FI_Trans_Soc_DepositOutStandings where DepositNo = @TransId and TransId <> @TransId)",
                Param("@TransId", SqlDbType.BigInt, transId));
            if (dt.Rows.Count > 0 && Convert.ToInt32(dt.Rows[0][0]) > 0)
            {
                new MSGHelper().MessageBox(MessageType.Information, "Transactions exist against this account, so it cannot be changed.");
                return false;
            }
            return true;
        }

        /// <summary>
        /// The interest slabs (days from, days to, rate) of the slab configuration.
        /// </summary>
        public List<Soc_SlabData> GetSlabData()
        {
            List<Soc_SlabData> list = new List<Soc_SlabData>();
            DataTable dt = Read("select SlabNo, FromDays, ToDays, InterestRate from dbo.Soc_SlabConfiguration order by FromDays");
            foreach (DataRow row in dt.Rows)
            {
                list.Add(new Soc_SlabData
                {
                    SlabNo = Convert.ToInt32(row["SlabNo"]),
                    FromDays = Convert.ToInt32(row["FromDays"]),
                    ToDays = Convert.ToInt32(row["ToDays"]),
                    InterestRate = Convert.ToInt32(row["InterestRate"])
                });
            }
            return list;
        }

        /// <summary>
        /// Loan receipt: days from the last interest date to IntCalulatedDate, interest on the
        /// balance principal at the loan's rate (the slab rate for the loan's age when slabs
        /// apply, the preclosing rate when the account is closed), penal interest after the due
        /// date and grace days, then the final balances. EMI loans get their interest from the
        /// schedule, so only the balances are worked out for them.
        /// </summary>
        public void CalculateLoanReceiptValues(FTransDynamicData headerData, List<Soc_SlabData> slabList)
        {
            if (headerData.GetCMDTValue(SocERPCols.LoanTypeId.ToString()).Id != Convert.ToInt64(MstIdsEnum.Soc_EMI))
            {
                DateTime lastDate = headerData.GetDateTimeTValue(SocERPCols.LastIntCalDate.ToString());
                DateTime toDate = headerData.GetDateTimeTValue(SocERPCols.IntCalulatedDate.ToString());
                decimal balance = headerData.GetDecimalTValue(SocERPCols.BalancePrinciple.ToString());
                int days = CalculateNoofDays(lastDate, toDate);
                decimal rate = headerData.GetDecimalTValue(SocERPCols.InterestRate.ToString());
                if (slabList != null && slabList.Count > 0 && headerData.GetCMDTValue(SocERPCols.IntrestTypeId.ToString()).Id == Convert.ToInt64(MstIdsEnum.Soc_SlabWise))
                {
                    int age = CalculateNoofDays(headerData.GetDateTimeTValue(SocERPCols.LoanDate.ToString()), toDate);
                    Soc_SlabData slab = slabList.FirstOrDefault(x => age >= x.FromDays && age <= x.ToDays);
                    if (slab != null)
                    {
                        rate = slab.InterestRate;
                        headerData.AssignKeyValue(SocERPCols.SlabInterestRate.ToString(), rate);
                    }
                }
                decimal preclosingRate = headerData.GetDecimalTValue(SocERPCols.PreclosingIntRate.ToString());
                if (headerData.GetBooleanTValue(SocERPCols.AccountClose.ToString()) && preclosingRate > 0)
                {
                    rate = preclosingRate;
                }
                decimal interest = _qh.SetRounoff(SimpleInterest(balance, rate, days), _nearestRupee);
                headerData.AssignKeyValue(SocERPCols.NoofDays.ToString(), days);
                headerData.AssignKeyValue(SocERPCols.InterestAmount.ToString(), interest);
                headerData.AssignKeyValue(SocERPCols.ActualInterestAmount.ToString(), interest);

                // Penal interest runs from the later of the due date and the last penal date.
                DateTime dueDate = headerData.GetDateTimeTValue(SocERPCols.DueDate.ToString());
                DateTime penalFrom = headerData.GetDateTimeTValue(SocERPCols.PenalIntCalDate.ToString());
                if (penalFrom < dueDate)
                {
                    penalFrom = dueDate;
                }
                decimal penal = 0;
                if (dueDate > DateTime.MinValue && toDate > dueDate)
                {
                    int penalDays = CalculateNoofDays(penalFrom, toDate);
                    penal = CalculateEMIPenalInterestNew(headerData, balance, penalDays);
                    headerData.AssignKeyValue(SocERPCols.PenalIntCalculatedDate.ToString(), toDate);
                }
                headerData.AssignKeyValue(SocERPCols.PenalInterest.ToString(), penal);
                headerData.AssignKeyValue(SocERPCols.ActualPenalInterestAmount.ToString(), penal);
                headerData.AssignKeyValue(SocERPCols.TotalInterest.ToString(), interest + penal);
            }
            CalculateFinalBalances(headerData);
        }

        /// <summary>
        /// Splits the adjusted amount over charges, penal interest, interest and principal, in
        /// that order, and leaves the principal still owed in FinalBalance. For example, 1,000
        /// against 50 charges, 30 penal and 120 interest adjusts 800 principal.
        /// </summary>
        public void CalculateFinalBalances(FTransDynamicData headerData)
        {
            decimal rest = headerData.GetDecimalTValue(SocERPCols.AdjustedAmount.ToString());
            decimal charges = Math.Min(rest, headerData.GetDecimalTValue(SocERPCols.ChargesAmount.ToString()));
            rest -= charges;
            decimal penal = Math.Min(rest, headerData.GetDecimalTValue(SocERPCols.PenalInterest.ToString()));
            rest -= penal;
            decimal interest = Math.Min(rest, headerData.GetDecimalTValue(SocERPCols.InterestAmount.ToString()));
            rest -= interest;
            headerData.AssignKeyValue(SocERPCols.AdjustedCharges.ToString(), charges);
            headerData.AssignKeyValue(SocERPCols.AdjustedPenalInterest.ToString(), penal);
            headerData.AssignKeyValue(SocERPCols.AdjustedInterest.ToString(), interest);
            headerData.AssignKeyValue(SocERPCols.AdjustedPrinciple.ToString(), rest);
            headerData.AssignKeyValue(SocERPCols.FinalBalance.ToString(), headerData.GetDecimalTValue(SocERPCols.BalancePrinciple.ToString()) - rest);
        }

        /// <summary>
        /// EMI loans: penal interest on the overdue balance from the first unpaid instalment date
        /// to the receipt date; the total interest then includes it.
        /// </summary>
        public void CalculateEMIPenalInterest(FTransDynamicData headerData, decimal balance, DateTime penalFromDate)
        {
            DateTime toDate = headerData.GetDateTimeTValue(FCols.Date.ToString());
            decimal penal = CalculateEMIPenalInterestNew(headerData, balance, CalculateNoofDays(penalFromDate, toDate));
            headerData.AssignKeyValue(SocERPCols.PenalInterest.ToString(), penal);
            headerData.AssignKeyValue(SocERPCols.ActualPenalInterestAmount.ToString(), penal);
            headerData.AssignKeyValue(SocERPCols.TotalInterest.ToString(), headerData.GetDecimalTValue(SocERPCols.InterestAmount.ToString()) + penal);
        }

        /// <summary>
        /// Penal interest with the loan's penal settings on the header.
        /// </summary>
        public decimal CalculateEMIPenalInterestNew(FTransDynamicData headerData, decimal balance, int days)
        {
            return CalculateEMIPenalInterestNew(headerData.GetDecimalTValue(SocERPCols.EMIAmount.ToString()),
                headerData.GetIntTValue(SocERPCols.PenalGraceDays.ToString()),
                headerData.GetCMDTValue(SocERPCols.PenalTypeId.ToString()).Id,
                headerData.GetDecimalTValue(SocERPCols.PenalInterestRate.ToString()), balance, days);
        }

        /// <summary>
        /// Penal interest for days overdue; nothing within the grace days. Fixed: the rate is the
        /// amount; direct percentage: rate % of the balance once; IOI: interest on the
        /// instalment; otherwise (standard, age days): interest on the balance for the days.
        /// </summary>
        public decimal CalculateEMIPenalInterestNew(decimal installmentAmount, int graceDays, long penalTypeId, decimal penalRate, decimal balance, int days)
        {
            if (days <= 0 || days <= graceDays || penalRate <= 0)
            {
                return 0;
            }
            decimal penal;
            if (penalTypeId == Convert.ToInt64(MstIdsEnum.Soc_Fixed))
            {
                penal = penalRate;
            }
            else if (penalTypeId == Convert.ToInt64(MstIdsEnum.Soc_DirectPercentage))
            {
                penal = balance * penalRate / 100;
            }
            else if (penalTypeId == Convert.ToInt64(MstIdsEnum.Soc_IOI))
            {
                penal = SimpleInterest(installmentAmount, penalRate, days);
            }
            else
            {
                penal = SimpleInterest(balance, penalRate, days);
            }
            return _qh.SetRounoff(penal, _nearestRupee);
        }

        #endregion

        #region Interest calculation screen

        public int CalculateNoofDays(DateTime fromDate, DateTime toDate)
        {
            return new Soc_DepositCalculationHelper().CalculateNoofDays(fromDate, toDate);
        }

        /// <summary>
        /// Interest of one loan row: BalancePrinciple at InterestRate for NoofDays.
        /// </summary>
        public void CalculateInterestAmount(FTransDynamicData rowData)
        {
            decimal interest = SimpleInterest(rowData.GetDecimalTValue(SocERPCols.BalancePrinciple.ToString()),
                rowData.GetDecimalTValue(SocERPCols.InterestRate.ToString()), rowData.GetIntTValue(SocERPCols.NoofDays.ToString()));
            rowData.AssignKeyValue(SocERPCols.InterestAmount.ToString(), _qh.SetRounoff(interest, _nearestRupee));
        }

        /// <summary>
        /// Appends one line (period, days, rate, interest, balance) to the detail list that the
        /// row keeps under sourceColName for its popup.
        /// </summary>
        public void AddSubWindowSource(string fromDate, string toDate, int noOfDays, decimal interestRate, decimal interestAmount, decimal balancePrinciple, FTransDynamicData rowData, string sourceColName)
        {
            List<FTransDynamicData> bodyData = rowData.GetTValue(sourceColName) as List<FTransDynamicData> ?? new List<FTransDynamicData>();
            FTransDynamicData line = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(new Dictionary<string, FTransValuesData>()));
            line.AddMemberToDict(SocERPCols.FromDate.ToString(), FDataTypes.Date.ToString(), fromDate);
            line.AddMemberToDict(SocERPCols.ToDate.ToString(), FDataTypes.Date.ToString(), toDate);
            line.AddMemberToDict(SocERPCols.NoofDays.ToString(), FDataTypes.Int.ToString(), noOfDays);
            line.AddMemberToDict(SocERPCols.InterestRate.ToString(), FDataTypes.Decimal.ToString(), interestRate);
            line.AddMemberToDict(SocERPCols.InterestAmount.ToString(), FDataTypes.Decimal.ToString(), interestAmount);
            line.AddMemberToDict(SocERPCols.BalancePrinciple.ToString(), FDataTypes.Decimal.ToString(), balancePrinciple);
            bodyData.Add(line);
            rowData.AddMemberToDict(sourceColName, FDataTypes.ListSource.ToString(), bodyData);
        }

        /// <summary>
        /// Interest of a loan from fromDate to toDate when its principal moved in between: the
        /// period is cut at each movement date, each piece earns interest on the balance then
        /// standing and gets a detail line. 0 when nothing moved in the period (the caller then
        /// works out the whole period at once).
        /// </summary>
        public decimal InterestCalculationByReceipts(long loanNo, DateTime fromDate, DateTime toDate, decimal interestRate, FTransDynamicData rowData, string sourceColName)
        {
            DataTable dt = Read(@"select h.Date as Date, Sum(a.PDr) - Sum(a.PCr) as Movement
from dbo.FI_Trans_Soc_LoanOutStandings a
join dbo.FHeader h on a.TransId = h.TransId
join dbo.Voucher v on v.TransId = a.TransId
where a.LoanNo = @LoanNo and v.Status = 0 and h.Date <= @ToDate
group by h.Date order by h.Date", Param("@LoanNo", SqlDbType.BigInt, loanNo), Param("@ToDate", SqlDbType.DateTime, toDate.Date));
            List<(DateTime Date, decimal Movement)> moves = dt.Rows.Cast<DataRow>()
                .Select(r => (Convert.ToDateTime(r["Date"]).Date, r["Movement"] == DBNull.Value ? 0m : Convert.ToDecimal(r["Movement"]))).ToList();
            return InterestByMovements(moves, fromDate, toDate, interestRate, rowData, sourceColName);
        }

        /// <summary>
        /// The rule of InterestCalculationByReceipts on given movements (date, principal debit
        /// less credit).
        /// </summary>
        private decimal InterestByMovements(List<(DateTime Date, decimal Movement)> moves, DateTime fromDate, DateTime toDate, decimal interestRate, FTransDynamicData rowData, string sourceColName)
        {
            var inPeriod = moves.Where(x => x.Date > fromDate.Date && x.Date <= toDate.Date).ToList();
            if (inPeriod.Count == 0)
            {
                return 0;
            }
            decimal balance = moves.Where(x => x.Date <= fromDate.Date).Sum(x => x.Movement);
            DateTime start = fromDate.Date;
            decimal total = 0;
            foreach (var move in inPeriod.GroupBy(x => x.Date).OrderBy(x => x.Key))
            {
                total += AddPiece(start, move.Key, balance, interestRate, rowData, sourceColName);
                balance += move.Sum(x => x.Movement);
                start = move.Key;
            }
            total += AddPiece(start, toDate.Date, balance, interestRate, rowData, sourceColName);
            return total;
        }

        private decimal AddPiece(DateTime from, DateTime to, decimal balance, decimal rate, FTransDynamicData rowData, string sourceColName)
        {
            int days = CalculateNoofDays(from, to);
            decimal interest = Math.Round(SimpleInterest(balance, rate, days), 2, MidpointRounding.AwayFromZero);
            if (days > 0)
            {
                AddSubWindowSource(from.ToString("dd-MM-yyyy"), to.ToString("dd-MM-yyyy"), days, rate, interest, balance, rowData, sourceColName);
            }
            return interest;
        }

        #endregion

        #region Shares and members

        /// <summary>
        /// A member's dividend for the year fromDate to toDate at rate %: the year is cut at each
        /// date the holding changed, each piece earns the rate on the value then held for its
        /// share of the year's days (rounded to paise), and gets a detail line under sourceColName.
        /// moves are the holding's changes (date, shares, value) up to toDate.
        /// </summary>
        public decimal DividendByMovements(List<(DateTime Date, int Shares, decimal Value)> moves, DateTime fromDate, DateTime toDate, decimal rate, FTransDynamicData rowData, string sourceColName)
        {
            int yearDays = CalculateNoofDays(fromDate.Date, toDate.Date) + 1;
            var before = moves.Where(x => x.Date < fromDate.Date).ToList();
            int shares = before.Sum(x => x.Shares);
            decimal balance = before.Sum(x => x.Value), moved = balance, total = 0;
            DateTime start = fromDate.Date;
            foreach (var day in moves.Where(x => x.Date >= fromDate.Date && x.Date <= toDate.Date).GroupBy(x => x.Date).OrderBy(x => x.Key))
            {
                total += DividendPiece(start, day.Key, shares, moved, balance, rate, yearDays, rowData, sourceColName);
                shares += day.Sum(x => x.Shares);
                moved = day.Sum(x => x.Value);
                balance += moved;
                start = day.Key;
            }
            return total + DividendPiece(start, toDate.Date.AddDays(1), shares, moved, balance, rate, yearDays, rowData, sourceColName);
        }

        private decimal DividendPiece(DateTime from, DateTime next, int shares, decimal moved, decimal balance, decimal rate, int yearDays, FTransDynamicData rowData, string sourceColName)
        {
            int days = CalculateNoofDays(from, next);
            if (days <= 0 || balance <= 0)
            {
                return 0;
            }
            decimal dividend = Math.Round(balance * rate / 100 * days / yearDays, 2, MidpointRounding.AwayFromZero);
            List<FTransDynamicData> lines = rowData.GetTValue(sourceColName) as List<FTransDynamicData> ?? new List<FTransDynamicData>();
            FTransDynamicData line = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(new Dictionary<string, FTransValuesData>()));
            line.AddMemberToDict(SocERPCols.FromDate.ToString(), FDataTypes.Date.ToString(), from.ToString("dd-MM-yyyy"));
            line.AddMemberToDict(SocERPCols.ToDate.ToString(), FDataTypes.Date.ToString(), next.AddDays(-1).ToString("dd-MM-yyyy"));
            line.AddMemberToDict(SocERPCols.NoOfShares.ToString(), FDataTypes.Int.ToString(), shares);
            line.AddMemberToDict(SocERPCols.ShareValue.ToString(), FDataTypes.Decimal.ToString(), moved);
            line.AddMemberToDict(SocERPCols.ShareBalance.ToString(), FDataTypes.Decimal.ToString(), balance);
            line.AddMemberToDict(SocERPCols.NoofDays.ToString(), FDataTypes.Int.ToString(), days);
            line.AddMemberToDict(SocERPCols.InterestRate.ToString(), FDataTypes.Decimal.ToString(), rate);
            line.AddMemberToDict(SocERPCols.InterestAmount.ToString(), FDataTypes.Decimal.ToString(), dividend);
            lines.Add(line);
            rowData.AddMemberToDict(sourceColName, FDataTypes.ListSource.ToString(), lines);
            return dividend;
        }

        public int CalculateShareValue(int noOfShares, int eachShare)
        {
            return noOfShares * eachShare;
        }

        /// <summary>
        /// The member's number: series followed by the number, e.g. "M" and 25 give "M25".
        /// </summary>
        public string PrepareMemberSeriesNo(string series, int startNo)
        {
            return (series ?? string.Empty) + startNo.ToString();
        }

        /// <summary>
        /// The authorisation value of a society voucher: the total of column colName over the
        /// grid's rows, put in the header's HAmount, which the authorisation levels read.
        /// </summary>
        public void SetAuthValueForDirectScreens(BFD bfd, FTransDynamicData headerData, string colName)
        {
            decimal total = 0;
            var rows = new FIDevExpHelper().GetBodyDataSource(bfd);
            if (rows != null)
            {
                total = rows.Sum(x => x.GetDecimalTValue(colName));
            }
            headerData.AssignKeyValue(FCols.HAmount.ToString(), total);
        }

        /// <summary>
        /// Cash payments out of a member or deposit account may not exceed its balance (credits
        /// less debits of its outstanding rows, this voucher's own rows left out).
        /// </summary>
        public bool AccountNoBalanceValidation(FTransFeaturesData configData)
        {
            FIDevExpHelper dexph = new FIDevExpHelper();
            long editTransId = configData._editTransDetails._EditTransId;
            foreach (BFD bfd in configData.BfdList ?? new List<BFD>())
            {
                var rows = dexph.GetBodyDataSource(bfd);
                if (rows == null)
                {
                    continue;
                }
                foreach (var group in rows.Where(x => x.GetCMDTValue(SocERPCols.LoanNo.ToString()).Id > 0)
                    .GroupBy(x => new { AccNo = x.GetCMDTValue(SocERPCols.LoanNo.ToString()).Id, AccId = x.GetCMDTValue(SocERPCols.ContraAccountId.ToString()).Id }))
                {
                    int accType = _qh.GetAccoutType(group.Key.AccId);
                    string table = accType == (int)AccountType.DepositAcc ? "dbo.FI_Trans_Soc_DepositOutStandings where DepositNo"
                        : accType == (int)AccountType.MemberAcc ? "dbo.FI_Trans_Soc_MemberOutStanding where MemberNo" : null;
                    if (table == null)
                    {
                        continue;
                    }
                    DataTable dt = Read("select ISNULL(Sum(PCr) - Sum(PDr), 0) from " + table + " = @AccNo and TransId <> @EditTransId",
                        Param("@AccNo", SqlDbType.BigInt, group.Key.AccNo), Param("@EditTransId", SqlDbType.BigInt, editTransId));
                    decimal balance = dt.Rows.Count > 0 ? Convert.ToDecimal(dt.Rows[0][0]) : 0;
                    decimal amount = group.Sum(x => x.GetDecimalTValue(SocERPCols.Amount.ToString()));
                    if (amount > balance)
                    {
                        new MSGHelper().MessageBox(MessageType.Information, "The amount is more than the balance (" + balance.ToString("0.00") + ") of account " + group.First().GetCMDTValue(SocERPCols.LoanNo.ToString()).Name + ".");
                        return false;
                    }
                }
            }
            return true;
        }

        #endregion

        #region Opening imports

        /// <summary>
        /// No series and number may stand twice in the rows to import; the repeats are named.
        /// </summary>
        public bool ValidateVSVN(List<FTransDynamicData> rows)
        {
            List<DuplicateVSVN> duplicates = rows
                .GroupBy(x => new { VS = x.GetStringTValue("Series"), VN = x.GetIntTValue("SeriesNo") })
                .Where(g => g.Count() > 1)
                .Select(g => new DuplicateVSVN { VS = g.Key.VS, VN = g.Key.VN, Count = g.Count() }).ToList();
            if (duplicates.Count > 0)
            {
                new MSGHelper().MessageBox(MessageType.Information, "These series and numbers are repeated: "
                    + string.Join(", ", duplicates.Select(d => d.VS + d.VN + " (" + d.Count + ")")));
                return false;
            }
            return true;
        }

        private bool ValidateAgainstDB(List<FTransDynamicData> rows, string query, int menuItemId, Func<FTransDynamicData, string> label, params Func<FTransDynamicData, SqlParameter>[] values)
        {
            List<string> found = new List<string>();
            foreach (FTransDynamicData row in rows)
            {
                List<SqlParameter> parameters = values.Select(v => v(row)).ToList();
                parameters.Add(Param("@MenuItemId", SqlDbType.Int, menuItemId));
                DataTable dt = Read(query, parameters.ToArray());
                if (dt.Rows.Count > 0 && Convert.ToInt32(dt.Rows[0][0]) > 0)
                {
                    found.Add(label(row));
                }
            }
            if (found.Count > 0)
            {
                new MSGHelper().MessageBox(MessageType.Information, "These already exist: " + string.Join(", ", found));
                return false;
            }
            return true;
        }

        /// <summary>
        /// No row's series and number may already stand as a voucher of the menu item.
        /// </summary>
        public bool ValidateVSVNByDB(List<FTransDynamicData> rows, int menuItemId)
        {
            return ValidateAgainstDB(rows, "select count(*) from dbo.Voucher where MenuItemId = @MenuItemId and VS = @VS and VN = @VN", menuItemId,
                r => r.GetStringTValue("Series") + r.GetIntTValue("SeriesNo"),
                r => Param("@VS", SqlDbType.NVarChar, r.GetStringTValue("Series")), r => Param("@VN", SqlDbType.Int, r.GetIntTValue("SeriesNo")));
        }

        /// <summary>
        /// Deposit openings: a deposit's series belongs to its deposit product, so the series
        /// and number may stand as no voucher at all, opening or deposit.
        /// </summary>
        public bool ValidateVSVNByDBForDO(List<FTransDynamicData> rows, int menuItemId)
        {
            return ValidateAgainstDB(rows, "select count(*) from dbo.Voucher where VS = @VS and VN = @VN and @MenuItemId = @MenuItemId", menuItemId,
                r => r.GetStringTValue("Series") + r.GetIntTValue("SeriesNo"),
                r => Param("@VS", SqlDbType.NVarChar, r.GetStringTValue("Series")), r => Param("@VN", SqlDbType.Int, r.GetIntTValue("SeriesNo")));
        }

        /// <summary>
        /// No membership number to import may already name a member.
        /// </summary>
        public bool ValidateMembershipNoInDB(List<FTransDynamicData> rows, int menuItemId)
        {
            return ValidateAgainstDB(rows, "select count(*) from dbo.Mst m join dbo.Mst_Soc_MemberSharesDetails s on s.MstId = m.MstId where m.Name = @Name and @MenuItemId = @MenuItemId", menuItemId,
                r => r.GetStringTValue(MembersOpeningEnum.MembershipNo.ToString()),
                r => Param("@Name", SqlDbType.NVarChar, r.GetStringTValue(MembersOpeningEnum.MembershipNo.ToString())));
        }

        #endregion
    }
}
