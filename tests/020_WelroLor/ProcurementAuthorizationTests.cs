/*
 * Checks which grid each procurement authorization design settles and which pending type and
 * columns it uses for that. Each design is built without running its constructor, and
 * Functionality is called on a screen made only of grid addresses. When the design's grid is
 * missing it must return nothing; otherwise it returns one rule at B1.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using global::CalroVio.Enums;
using global::FI_TransDesigner.TransData;
using global::WelroLor.Transactions;
using Xunit;

namespace Tests.WelroLor
{
    /// <summary>
    /// What each procurement authorization settles: the grid that carries its lines, the pending
    /// documents those lines are taken from and the columns a pending row is matched by. The
    /// designs are made without their constructors, which only read the host screen (a WPF
    /// control) for its menu data.
    /// </summary>
    public class ProcurementAuthorizationTests
    {
        /// <summary>
        /// GetUninitializedObject creates the instance without running any constructor, so all of
        /// its fields are left at their default values.
        /// </summary>
        private static T Design<T>() => (T)FormatterServices.GetUninitializedObject(typeof(T));

        /// <summary>
        /// Lists one grid entry for each address passed in, in order, with no header list.
        /// </summary>
        private static FTransFeaturesData Screen(params FTabs[] grids)
        {
            return default(FTransFeaturesData) with { BfdList = grids.Select(g => default(BFD) with { address = g.ToString() }).ToList() };
        }

        /// <summary>
        /// Asserts that there is exactly one rule, that it sits at the given grid, and that it has
        /// exactly one pending entry, then returns that entry for further checks.
        /// </summary>
        private static TransPendingsData OnlyPending(List<ScreenLevelFunctionalityData> rules, FTabs grid)
        {
            ScreenLevelFunctionalityData rule = Assert.Single(rules);
            Assert.Equal(grid.ToString(), rule.address);
            return Assert.Single(rule._screenLevelPendingsList);
        }

        [Fact]
        public void Enquiry_authorization_takes_its_product_lines_from_pending_purchase_authorizations()
        {
            // The Header entry is present as well, but only B1 yields a rule.
            var rules = Design<CYRAREL_Procur_PurchaseEnquiryAuthDesign>().Functionality(Screen(FTabs.Header, FTabs.B1));

            TransPendingsData pending = OnlyPending(rules, FTabs.B1);
            Assert.Equal(Convert.ToInt32(PendingType.PurchaseAuthorization), pending.PendingType);
            // The columns are compared in a fixed order: branch, base, item, value.
            Assert.Equal(new[] { "BranchId", "AccountId", "Product", "Qty" },
                new[] { pending.PendingBranch, pending.PendingBase, pending.PendingItem, pending.PendingValue });
        }

        [Fact]
        public void Indent_authorization_close_settles_the_indent_part_product_lines()
        {
            var rules = Design<CYRAREL_Procur_PurchaseIndentAuthCloseDesign>().Functionality(Screen(FTabs.B1));

            TransPendingsData pending = OnlyPending(rules, FTabs.B1);
            Assert.Equal(Convert.ToInt32(PendingType.PartProduct), pending.PendingType);
            // The close design matches pendings by index columns and takes TransId as the pending
            // value, unlike the enquiry design's quantity.
            Assert.Equal(new[] { "BrIndex", "Index", "PId", "TransId" },
                new[] { pending.PendingBranch, pending.PendingBase, pending.PendingItem, pending.PendingValue });
        }

        [Fact]
        public void Quotation_authorization_links_its_lines_to_open_orders()
        {
            var rules = Design<CYRAREL_Procur_PurchaseQuotationAuthDesign>().Functionality(Screen(FTabs.B1));

            TransPendingsData pending = OnlyPending(rules, FTabs.B1);
            // Only the pending type is asserted for the quotation design; its columns are not
            // checked.
            Assert.Equal((int)PendingType.Orders, pending.PendingType);
        }

        [Fact]
        public void Indent_authorization_marks_its_products_grid_without_settling_pendings()
        {
            // The indent design still yields a rule at B1, but that rule has no pending entries.
            var rules = Design<CYRAREL_Procur_PurchaseIndentAuthDesign>().Functionality(Screen(FTabs.B1));

            ScreenLevelFunctionalityData rule = Assert.Single(rules);
            Assert.Equal(FTabs.B1.ToString(), rule.address);
            Assert.Empty(rule._screenLevelPendingsList);
        }

        [Fact]
        public void An_authorization_without_its_grid_settles_nothing()
        {
            // The screen has Header and Body but no B1, so none of the four designs finds the grid
            // it needs.
            FTransFeaturesData screen = Screen(FTabs.Header, FTabs.Body);

            Assert.Empty(Design<CYRAREL_Procur_PurchaseEnquiryAuthDesign>().Functionality(screen));
            Assert.Empty(Design<CYRAREL_Procur_PurchaseIndentAuthCloseDesign>().Functionality(screen));
            Assert.Empty(Design<CYRAREL_Procur_PurchaseQuotationAuthDesign>().Functionality(screen));
            Assert.Empty(Design<CYRAREL_Procur_PurchaseIndentAuthDesign>().Functionality(screen));
        }
    }
}
