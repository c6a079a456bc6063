using FI_TransDesigner;
using Xunit;

namespace Tests.FITransDesigner
{
    /// <summary>
    /// The branch preferences' balance pickers (BranchPreferncesUC) read the groups their captions
    /// name: the Roundoff A/C the accounts group, the BillDisc A/C the expenses, the Roundoff Type
    /// the round-off types.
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
    }
}
