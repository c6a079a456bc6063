using global::FI_SessionLib.Constants;
using global::GarbeVik.Helpers;
using Xunit;

namespace Tests.GarbeVik
{
    /// <summary>
    /// A click on a menu row (MenuHelper.GetScreenUserControl): the menu script's rows carry their
    /// screens' own ids, which no case of MenuHelper names, so a row goes to the helpers of its
    /// module.
    /// </summary>
    public class MenuScreenRoutingTests
    {
        [Fact]
        public void A_payroll_row_reaches_the_payroll_helpers_and_a_bare_control_of_one_without_its_id_opens_nothing()
        {
            string screenViewType;

            // Gratuity (2741): the masters helper answers with a bare control, the transactions
            // helper with no screen in its own layout.
            Assert.Null(new MenuHelper().GetScreenUserControl(new LandevelMenuItemData { MenuItemId = 2741, Module = "Payroll" }, out screenViewType));
            Assert.Equal("FORM", screenViewType);
        }
    }
}
