using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using CalroVio.Enums;
using EvnoVel.Transactions;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using Xunit;
using static Tests.PelbeRio.TransRows;

namespace Tests.PelbeRio
{
    /// <summary>
    /// The payroll's bulk payslip (menu 2727): its designs post no ledger or stock rules, so what
    /// the save needs is its payslip grid's totals, worked out by the payroll helpers on the grid
    /// the design and its screen name (Body). Mono can't build the design (its HFD and BFD build
    /// WPF tab items with XAML styles and DevExpress grids), so the screen holds the grid at that
    /// address.
    /// </summary>
    public class PayrollTabAddressTests
    {
        [Fact]
        public void The_bulk_payslip_works_out_each_employees_net_salary_on_its_payslip_grid()
        {
            BFD body = Grid(FTabs.Body.ToString(), null, Row(Amount(PRTansCols.EarningsAmt, 30000), Amount(PRTansCols.DeductionsAmt, 1800), Amount(PRTansCols.NetSalary, 0), Amount(PRTansCols.FinalSalary, 0)));
            FTransEntryDataGrid grid = body.dgBody;
            var screen = default(FTransFeaturesData) with { _headerData = Row(), HfdList = new List<HFD>(), BfdList = new List<BFD> { body } };

            new PayrollCalculationHelper().CalculateTotalNetSalary(screen);

            Assert.Equal(28200m, grid._bodyDataSource[0].GetDecimalTValue(PRTansCols.NetSalary.ToString()));
        }

        [Fact]
        public void Leaves_taken_beyond_the_monthly_ones_are_charged_to_the_opening_leaves_up_to_what_is_open()
        {
            var payslip = (GenerateBulkPaySlipUC)FormatterServices.GetUninitializedObject(typeof(GenerateBulkPaySlipUC));
            payslip._configData = default(FTransFeaturesData) with { _headerData = Row(Master(LAEnum.MonthId, 12), Master(LAEnum.YearId, 2026)) };
            MethodInfo leaveRow = typeof(GenerateBulkPaySlipUC).GetMethod("GetRowData", BindingFlags.NonPublic | BindingFlags.Instance);
            FTransDynamicData employee = Row(Master(PRTansCols.EmployeeId, 7));

            string[] charged = ((string)leaveRow.Invoke(payslip, new object[] { 1L, 1, Row(Master(LAEnum.LeaveTypeId, 3), Amount(PRTansCols.MonthlyLeaves, 2), Amount(PRTansCols.LeavesTaken, 5), Amount(PRTansCols.OpeningLeaves, 4)), employee })).Split('\n');
            string[] capped = ((string)leaveRow.Invoke(payslip, new object[] { 1L, 1, Row(Master(LAEnum.LeaveTypeId, 3), Amount(PRTansCols.MonthlyLeaves, 2), Amount(PRTansCols.LeavesTaken, 5), Amount(PRTansCols.OpeningLeaves, 2)), employee })).Split('\n');

            Assert.EndsWith("Values(1,1,7,3,0,0,0,3)", charged[0].Trim());
            Assert.EndsWith("Values(1,1,7,3,12,2026,0,2)", charged[1].Trim());
            Assert.EndsWith("Values(1,1,7,3,0,0,0,2)", capped[0].Trim());
        }
    }
}
