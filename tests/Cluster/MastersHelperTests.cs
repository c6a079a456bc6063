/*
 * Checks which master type ids MastersHelper hands an account combo, and which group ids it reads
 * as defaults from a master design's XML. The first test flips a static option and restores it in
 * a finally block, since this class has no Dispose. The collection attribute keeps it from running
 * alongside the other classes that touch the same session state.
 */
using System;
using System.Xml.Linq;
using global::CalveRel.Constants;
using global::FI_SessionLib.Constants;
using global::SyveNix.Helpers;
using Xunit;

namespace Tests.Cluster
{
    /// <summary>
    /// What the masters screens (MastersHelper) ask for: the master types an account combo lists,
    /// and the default groups of a master design.
    /// </summary>
    [Collection("Cluster session")]
    public class MastersHelperTests
    {
        [Fact]
        public void Sales_party_combo_lists_customers_or_all_parties_as_the_option_says()
        {
            bool onlyCustomers = LoginUserOptions.ShowOnlyCustomersInSales;
            try
            {
                var helper = new MastersHelper();
                LoginUserOptions.ShowOnlyCustomersInSales = true;
                // For type id 31 the list follows ShowOnlyCustomersInSales: the customer list when
                // the option is set, the parties list when it is cleared.
                Assert.Equal(new MstTypeGroup().CustomerAccountsWithCashBankODAccounts, helper.GetTypeIdList(31));
                LoginUserOptions.ShowOnlyCustomersInSales = false;
                Assert.Equal(new MstTypeGroup().PartiesGroupWithCashBankODAccounts, helper.GetTypeIdList(31));
            }
            finally
            {
                LoginUserOptions.ShowOnlyCustomersInSales = onlyCustomers;
            }
        }

        [Fact]
        public void A_type_id_that_is_no_group_stands_for_itself_and_none_gives_an_empty_list()
        {
            var helper = new MastersHelper();

            // An id that names no group comes back as a one-element list of itself, and 0 gives an
            // empty list.
            Assert.Equal(new[] { 500 }, helper.GetTypeIdList(500));
            Assert.Empty(helper.GetTypeIdList(0));
        }

        [Fact]
        public void Default_groups_come_from_the_header_Group_column_skipping_empty_entries()
        {
            var design = XElement.Parse(
                "<Mst>" +
                "<Body><Col ColumnName='Group' GroupValue='9' /></Body>" +
                "<Header><Col ColumnName='Name' GroupValue='8' /><Col ColumnName='Group' GroupValue='3,,7' /></Header>" +
                "</Mst>");

            // Only the Header Col named Group counts, so the Body's 9 and the Name column's 8 are
            // ignored. '3,,7' splits into 3, an empty entry that is dropped, and 7.
            Assert.Equal(new long[] { 3, 7 }, new MastersHelper().GetGroupDefaultValue(design));
        }
    }
}
