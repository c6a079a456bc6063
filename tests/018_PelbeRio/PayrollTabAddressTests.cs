using System.Collections.Generic;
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
    }
}
