using System;
using global::CalroVio.Enums;
using global::CalveRel.Constants;
using global::FI_TransDesigner.TransData;
using global::PririTix.Helpers;
using Xunit;
using static Tests.PelbeRio.TransRows;

namespace Tests.PelbeRio
{
    /// <summary>
    /// The societies' loans (SocERPCalculationHelper): a gold loan's sanctionable amount, a
    /// one-time loan's due date, a loan receipt's interest and how the amount received is spread
    /// over charges, penal interest, interest and principal, and the penal interest of each penal
    /// type, none within the grace days.
    /// </summary>
    public class SocLoanCalculationTests
    {
        private static (string, string, object) Date(SocERPCols col, DateTime value) => (col.ToString(), "Date", value);

        private static (string, string, object) Master(SocERPCols col, long id) => (col.ToString(), "Combo", new CommonMstData { Id = id });

        [Fact]
        public void A_gold_loan_may_be_sanctioned_up_to_the_rate_per_gram_times_the_net_weight()
        {
            Assert.Equal(56250m, new SocERPCalculationHelper().GetLoanSanctioner(4500m, 12.5m));
        }

        [Fact]
        public void A_one_time_loan_falls_due_its_tenure_in_months_after_the_loan_date()
        {
            FTransDynamicData header = Row(Date(SocERPCols.LoanDate, new DateTime(2024, 1, 31)), (SocERPCols.Tenure.ToString(), "Int", 1),
                Date(SocERPCols.DueDate, DateTime.MinValue));

            new SocERPCalculationHelper().CalculateDueDate(header);

            Assert.Equal(new DateTime(2024, 2, 29), header.GetDateTimeTValue(SocERPCols.DueDate.ToString()));
        }

        [Fact]
        public void A_receipt_pays_the_interest_to_the_receipt_date_first_and_the_rest_goes_to_the_principal()
        {
            FTransDynamicData header = Row(Master(SocERPCols.LoanTypeId, Convert.ToInt64(MstIdsEnum.Soc_OneTimeDirect)),
                Master(SocERPCols.IntrestTypeId, 0), Date(SocERPCols.LoanDate, new DateTime(2023, 7, 1)),
                Date(SocERPCols.LastIntCalDate, new DateTime(2024, 1, 1)), Date(SocERPCols.IntCalulatedDate, new DateTime(2024, 3, 1)),
                Date(SocERPCols.DueDate, new DateTime(2024, 12, 31)), Date(SocERPCols.PenalIntCalDate, new DateTime(2024, 12, 31)),
                Date(SocERPCols.PenalIntCalculatedDate, DateTime.MinValue), Flag(SocERPCols.AccountClose, false),
                Amount(SocERPCols.BalancePrinciple, 100000), Amount(SocERPCols.InterestRate, 12), Amount(SocERPCols.PreclosingIntRate, 0),
                Amount(SocERPCols.AdjustedAmount, 5000), Amount(SocERPCols.ChargesAmount, 0), (SocERPCols.NoofDays.ToString(), "Int", 0),
                Amount(SocERPCols.SlabInterestRate, 0), Amount(SocERPCols.InterestAmount, 0), Amount(SocERPCols.ActualInterestAmount, 0),
                Amount(SocERPCols.PenalInterest, 0), Amount(SocERPCols.ActualPenalInterestAmount, 0), Amount(SocERPCols.TotalInterest, 0),
                Amount(SocERPCols.AdjustedCharges, 0), Amount(SocERPCols.AdjustedPenalInterest, 0), Amount(SocERPCols.AdjustedInterest, 0),
                Amount(SocERPCols.AdjustedPrinciple, 0), Amount(SocERPCols.FinalBalance, 0));

            new SocERPCalculationHelper().CalculateLoanReceiptValues(header, null);

            // 60 days (2024 is a leap year) of 12% a year on 100,000: 1,972.60, to the nearest rupee.
            Assert.Equal(60, header.GetIntTValue(SocERPCols.NoofDays.ToString()));
            Assert.Equal(1973m, header.GetDecimalTValue(SocERPCols.InterestAmount.ToString()));
            Assert.Equal(0m, header.GetDecimalTValue(SocERPCols.PenalInterest.ToString()));
            Assert.Equal(1973m, header.GetDecimalTValue(SocERPCols.AdjustedInterest.ToString()));
            Assert.Equal(3027m, header.GetDecimalTValue(SocERPCols.AdjustedPrinciple.ToString()));
            Assert.Equal(96973m, header.GetDecimalTValue(SocERPCols.FinalBalance.ToString()));
        }

        [Fact]
        public void Penal_interest_follows_the_penal_type_once_the_grace_days_are_over()
        {
            var helper = new SocERPCalculationHelper();
            Func<MstIdsEnum, decimal, decimal> penal = (type, rate) => helper.CalculateEMIPenalInterestNew(5000m, 5, Convert.ToInt64(type), rate, 20000m, 30);

            Assert.Equal(250m, penal(MstIdsEnum.Soc_Fixed, 250));
            Assert.Equal(400m, penal(MstIdsEnum.Soc_DirectPercentage, 2));
            // Interest on the instalment (5,000 at 24% for 30 days) and on the balance (20,000).
            Assert.Equal(99m, penal(MstIdsEnum.Soc_IOI, 24));
            Assert.Equal(395m, helper.CalculateEMIPenalInterestNew(5000m, 5, 0, 24, 20000m, 30));
        }

        [Fact]
        public void No_penal_interest_is_charged_within_the_grace_days_or_without_a_rate()
        {
            var helper = new SocERPCalculationHelper();

            Assert.Equal(0m, helper.CalculateEMIPenalInterestNew(5000m, 5, Convert.ToInt64(MstIdsEnum.Soc_Fixed), 250, 20000m, 5));
            Assert.Equal(0m, helper.CalculateEMIPenalInterestNew(5000m, 5, Convert.ToInt64(MstIdsEnum.Soc_Fixed), 0, 20000m, 30));
        }
    }

    /// <summary>
    /// A reducing-balance loan's EMI schedule (EMICalculationsHelper.CalculateEMI), compiled into
    /// the tests against ERPSalesInvoiceAddTests' BelveLin GetDataBaseResultHelper, which gives the
    /// loan's additional principal payments.
    /// </summary>
    [Collection("Cluster session")]
    public class SocEMIScheduleTests : IDisposable
    {
        public void Dispose()
        {
            global::BelveLin.Helpers.GetDataBaseResultHelper.Answer = null;
        }

        [Fact]
        public void An_additional_principal_that_clears_the_balance_closes_the_schedule_at_0_with_the_balance_as_principal()
        {
            // 10,000 over 12 months at 12%; 9,500 more principal is paid in March, the third month.
            var charges = new System.Data.DataTable();
            charges.Columns.Add("ChargesCr", typeof(decimal));
            charges.Columns.Add("Date", typeof(DateTime));
            charges.Rows.Add(9500m, new DateTime(2024, 3, 1));
            global::BelveLin.Helpers.GetDataBaseResultHelper.Answer = query => query.Contains("AdditionalPrinciple") ? charges : null;

            var schedule = new EMICalculationsHelper().CalculateEMI(10000, 12, 12, new DateTime(2024, 1, 1),
                Convert.ToInt64(MstIdsEnum.MI_SOC_INT_TYP_REDUCINGBALANCE), 1, 0, out double emiAmount);

            Assert.Equal(3, schedule.Count);
            Assert.Equal(schedule[2].BeginingBalance, schedule[2].Principle, 2);
            Assert.Equal(0, schedule[2].EndingBalance);
        }
    }

    /// <summary>
    /// A member's share dividend (SocERPCalculationHelper.DividendByMovements, which the share
    /// dividend screen runs for each member): the year is cut where the holding changed and each
    /// piece earns the rate on the value then held for its share of the year's days.
    /// </summary>
    public class SocShareDividendTests
    {
        [Fact]
        public void Shares_bought_during_the_year_earn_only_from_the_day_they_are_held()
        {
            FTransDynamicData row = Row();
            var moves = new System.Collections.Generic.List<(DateTime, int, decimal)>
            {
                (new DateTime(2022, 5, 1), 10, 1000m),
                (new DateTime(2023, 10, 1), 10, 1000m),
            };

            decimal dividend = new SocERPCalculationHelper().DividendByMovements(moves, new DateTime(2023, 4, 1), new DateTime(2024, 3, 31), 10, row, SocERPCols.SubWinSource.ToString());

            // 183 of the year's 366 days on 1,000, then 183 days on 2,000.
            Assert.Equal(150m, dividend);
            var lines = (System.Collections.Generic.List<FTransDynamicData>)row.GetTValue(SocERPCols.SubWinSource.ToString());
            Assert.Equal(2, lines.Count);
            Assert.Equal(20, lines[1].GetIntTValue(SocERPCols.NoOfShares.ToString()));
            Assert.Equal(2000m, lines[1].GetDecimalTValue(SocERPCols.ShareBalance.ToString()));
            Assert.Equal(100m, lines[1].GetDecimalTValue(SocERPCols.InterestAmount.ToString()));
        }
    }
}
