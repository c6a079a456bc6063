using System;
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
        public void An_automobile_master_row_reaches_its_master_screen_through_the_Auto_helpers()
        {
            string screenViewType = null;

            // Service Executives (1958, Module 'Auto'): AutoMenuHelper gives the masters' layout, then
            // builds the screen, which Mono's WPF stand-ins cannot.
            Exception error = Assert.ThrowsAny<Exception>(() => new MenuHelper().GetScreenUserControl(new LandevelMenuItemData { MenuItemId = 1958, Module = "Auto" }, out screenViewType));
            Assert.Equal("Mst", screenViewType);
            Assert.Contains("Auto_ServiceExecutivesMstUC..ctor", error.StackTrace);
        }
    }
}
