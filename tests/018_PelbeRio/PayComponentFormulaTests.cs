/*
 * Checks PayrollCalculationHelper's formula handling on payroll rows that each hold a component id
 * and an amount. RecursiveString replaces each "$$id@@" token with the amount of that component's
 * row. FormulaCalculationProcess is expected to throw when a formula names a component that has no
 * row, and to leave that formula row's amount as it was.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using global::CalroVio.Enums;
using global::CalveRel.Constants;
using global::EvnoVel.Transactions;
using global::FI_TransDesigner.TransData;
using Xunit;
using static Tests.PelbeRio.TransRows;

namespace Tests.PelbeRio
{
    /// <summary>
    /// A pay component defined by formula (the pay components master stores it as text with each
    /// component written "$$id@@"): the payroll puts each component's amount in its place before
    /// the formula is worked out (PayrollCalculationHelper.RecursiveString).
    /// </summary>
    public class PayComponentFormulaTests
    {
        /// <summary>
        /// A payroll row holding the component id as a master value, alongside its amount.
        /// </summary>
        private static FTransDynamicData Component(long id, decimal amount)
        {
            return Row((PRTansCols.PayComponentId.ToString(), "Combo", new CommonMstData { Id = id }), Amount(PRTansCols.Amount, amount));
        }

        [Fact]
        public void Each_component_of_a_formula_stands_for_the_amount_of_its_row()
        {
            var rows = new ObservableCollection<FTransDynamicData> { Component(5, 10000m), Component(7, 500m) };

            // Component 5 gives 10000 and component 7 gives 500. Component 7 appears twice, and
            // both of its places are filled.
            Assert.Equal("10000*0.4+500-500", new PayrollCalculationHelper().RecursiveString("$$5@@*0.4+$$7@@-$$7@@", rows));
        }

        [Fact]
        public void A_component_that_the_employee_does_not_have_leaves_an_empty_place()
        {
            var rows = new ObservableCollection<FTransDynamicData> { Component(5, 10000m) };

            // Component 9 has no row, so its token is replaced by nothing and a trailing plus sign
            // is left.
            Assert.Equal("10000+", new PayrollCalculationHelper().RecursiveString("$$5@@+$$9@@", rows));
        }

        [Fact]
        public void A_formula_with_a_component_that_the_employee_does_not_have_is_reported_and_not_worked_out_as_nought()
        {
            FTransDynamicData formulaRow = Row((PRTansCols.PayComponentId.ToString(), "Combo", new CommonMstData { Id = 8 }), Amount(PRTansCols.Amount, 4000m), (PRTansCols.FormulaVariant.ToString(), "TextBoxW", "$$5@@+$$9@@"));
            BFD body = Grid(FTabs.Body.ToString(), null, Component(5, 10000m), formulaRow);
            var screen = default(FTransFeaturesData) with { _headerData = Row(), HfdList = new List<HFD>(), BfdList = new List<BFD> { body } };

            // The formula row (component 8) refers to the missing component 9. The process throws,
            // and the row's earlier amount of 4000 is unchanged.
            Assert.Throws<InvalidOperationException>(() => new PayrollCalculationHelper().FormulaCalculationProcess(screen));
            Assert.Equal(4000m, formulaRow.GetDecimalTValue(PRTansCols.Amount.ToString()));
        }
    }
}
