using System.Reflection;
using CalroVio.Enums;
using FI_TransDesigner.Helpers;
using Xunit;

namespace Tests.FITransDesigner
{
    /// <summary>
    /// The edit of a voucher whose pendings are already set off reads the category of the pending's
    /// type from its name's Description (GetPendingNatureByPendingTypeId); the receivable and
    /// payable bills' type ids each have several names, and the value's name may be any of them.
    /// </summary>
    public class EditPendingCategoryTests
    {
        [Fact]
        public void Receivable_and_payable_bills_keep_their_category_under_any_of_their_names()
        {
            MethodInfo category = typeof(LandevelTransEditProcess).GetMethod("GetPendingNatureByPendingTypeId", BindingFlags.NonPublic | BindingFlags.Instance);

            Assert.All(new[] { PendingType.Receivable, PendingType.Payable },
                x => Assert.Equal(EditCatogery.Inventory.ToString(), category.Invoke(new LandevelTransEditProcess(), new object[] { (int)x, 0 })));
        }
    }
}
