using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using JalveRio.Models;
using JalveRio.Views;
using Xunit;

namespace Tests.SymeVex
{
    /// <summary>
    /// The financial postings designer (GenerateFinancialPostingsUC): the keys of its ledger rows,
    /// filled and saved as the screen's generation data, as the transactions' UserTransHelper reads
    /// them (Mono can't build the screen, so only its fields are set).
    /// </summary>
    public class FinancialPostingsDesignerTests
    {
        [Fact]
        public void A_designed_ledger_rule_gives_its_reader_the_debit_credit_and_primary_contra_it_was_given()
        {
            var screen = (GenerateFinancialPostingsUC)FormatterServices.GetUninitializedObject(typeof(GenerateFinancialPostingsUC));
            var rows = new ObservableCollection<ToolColumnsData>();
            typeof(GenerateFinancialPostingsUC).GetField("_bodySource", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(screen, rows);
            typeof(GenerateFinancialPostingsUC).GetField("_headerData", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(screen, new UserAssigningColumnsData());
            typeof(GenerateFinancialPostingsUC).GetMethod("AssignBodySource", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(screen, null);
            // The user fills the party against the cash account, debits the bill value and leaves
            // the credit and the primary contra empty.
            rows.Single(x => x.ColumnName == "AccountId").Value = "AccountId";
            rows.Single(x => x.ColumnName == "ContraAccountId").Value = "CashAccId";
            rows.ElementAt(4).Value = "BillValue";
            string saved = (string)typeof(GenerateFinancialPostingsUC).GetMethod("PrepareQuery", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(screen, null);

            FTransLedgerData rule = new UserTransHelper().GetCustomFiancialGenerationData(saved, default(FTransLedgerData));

            Assert.Equal(("BillValue", "CashAccId", "BillValue"), (rule.Debit, rule.PryContraAccId, rule.Key));
            Assert.True(string.IsNullOrEmpty(rule.Credit));
        }
    }
}
