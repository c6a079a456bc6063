using System.Linq;
using global::CalroVio.Enums;
using global::CalveRel.Constants;
using global::TellaDex.Helpers;
using Xunit;

namespace Tests.TellaDex
{
    /// <summary>
    /// The transaction designer's combo lists (GetComboBoxesList, which GetValuesOfDict fills an
    /// empty combo from) give a fixed-list group (FMstTypeId) its list, without a database.
    /// </summary>
    public class FixedListGroupsTests
    {
        private static string[] Names(FMstTypeId group) =>
            new GetMstListHelper().GetComboBoxesList((long)group, new TransColumnPropertiesData { MstTypeGroup = new MstType { Id = (long)group } }, 0, 0).Select(x => x.Name).ToArray();

        [Fact]
        public void The_invoice_mode_and_payment_mode_groups_give_their_fixed_lists()
        {
            Assert.Equal(new[] { "Normal Invoicing Mode", "Privileged Persons Mode", "Export Mode" }, Names(FMstTypeId.InvoiceMode));
            Assert.Contains("Cash", Names(FMstTypeId.ZRAPaymentMode));
        }
    }
}
