using System.Collections.Generic;
using System.Linq;
using CalveRel.Constants;
using FI_TransDesigner;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using Xunit;

namespace Tests.FITransDesigner
{
    /// <summary>
    /// The branch preferences' balance pickers (BranchPreferncesUC) read the groups their captions
    /// name: the Roundoff A/C the accounts group, the BillDisc A/C the expenses, the Roundoff Type
    /// the round-off types; the Save's required check (HeaderValidation) reads the accounts picked.
    /// </summary>
    public class BranchPreferenceAccountPickersTests
    {
        [Fact]
        public void The_roundoff_and_bill_discount_pickers_read_their_account_groups_and_the_roundoff_type_its_list()
        {
            Assert.Equal(110, new BrRoundoffAcc(1, "H").colData.MstTypeGroup.Id);
            Assert.Equal(1014, new BrAccBillDiscAcc(2, "H").colData.MstTypeGroup.Id);
            Assert.Equal(1960, new BrRoundoffType(3, "H").colData.MstTypeGroup.Id);
        }

        [Fact]
        public void The_save_check_passes_once_the_sales_and_purchase_accounts_are_picked()
        {
            var columns = new List<TransColumnPropertiesData>
            {
                new BrSalesAcc(1, "Tab1Header").colData, new BrSalesReturnAcc(2, "Tab1Header").colData,
                new BrPurchaseAcc(3, "Tab1Header").colData, new BrPurchaseReturnAcc(4, "Tab1Header").colData,
            };
            FTransDynamicData header = TransRows.Data(columns.Select((c, i) => (c.ColumnName, c.DataType, (object)new CommonMstData { Id = 20 + i })).ToArray());

            Assert.True(new LandevelTransValidationHelper().HeaderValidation(columns, header));
        }
    }
}
