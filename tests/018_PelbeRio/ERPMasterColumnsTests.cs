using System.Collections.Generic;
using System.Linq;
using BelveRel.ERPTransactions;
using CalroVio.Enums;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using Xunit;

namespace Tests.PelbeRio
{
    /// <summary>
    /// The ERP screens' master columns (accounts, location, bin) as the designer reads them: their
    /// default is the branch's master, and the save posts its Id.
    /// </summary>
    public class ERPMasterColumnsTests
    {
        /// <summary>
        /// A screen's configuration with the lists a design fills (its constructor builds the WPF
        /// tab control, and the designs their WPF groups, which Mono can't: the columns are added
        /// here as the designs add them). The drawing switch can't run either: it draws the
        /// member that FDataTypeNames.Meant gives for the column's data type.
        /// </summary>
        private static FTransFeaturesData Screen()
        {
            return default(FTransFeaturesData) with
            {
                _headerData = new FTransDynamicData(new Dictionary<string, FTransValuesData>()),
                HeaderColsList = new List<TransColumnPropertiesData>(),
                HfdList = new List<HFD>(),
                BfdList = new List<BFD>(),
            };
        }

        [Fact]
        public void An_ERP_account_column_starts_with_the_branch_account_that_the_sales_invoice_posts_to()
        {
            LoginUserSession._userWiseBranchPreferences = new UserWiseBranchPreferences { CashAccId = 31, BillDiscAccId = 44 };
            var design = new ERPSIDesign(null, new LandevelMenuItemData());
            FTransFeaturesData configData = Screen();
            configData.HfdList.Add(default(HFD) with { address = "H1" });
            configData.HeaderColsList.Add(new ERPCashAccount(1, "H1").colData);
            configData.HeaderColsList.Add(new ERPBillDiscAccount(2, "H1").colData);
            new FConfigHelper().AddHeaderMembersToDictionary(configData);

            Assert.Equal(31, configData._headerData.GetCMDTValue(ERPTransCols.CashAccId.ToString()).Id);
            var ledgers = design.Functionality(configData).SelectMany(x => x._screenLevelLedgerList).ToList();
            var queries = new LandevelQueryHelper();
            Assert.Equal(31, queries.GetLedgerContraAccount(ledgers.First(x => x.Key == ERPTransCols.CashAmt.ToString()), configData._headerData, null));
            Assert.Equal(44, queries.GetLedgerContraAccount(ledgers.First(x => x.ContraAccountId == ERPTransCols.BillDiscAccId.ToString()), configData._headerData, null));
        }

        [Fact]
        public void A_Number_master_column_is_drawn_checked_and_saved_as_the_master_it_holds()
        {
            LoginUserSession._userWiseBranchPreferences = new UserWiseBranchPreferences { LocationId = 3, BinId = 4 };
            FTransFeaturesData configData = Screen();
            configData.HeaderColsList.Add(new ERPLocation(1, "H1").colData);
            configData.HeaderColsList.Add(new ERPStorageBin(2, "H1").colData);
            new FConfigHelper().AddHeaderMembersToDictionary(configData);

            Assert.All(configData.HeaderColsList, x => Assert.Equal(nameof(FDataTypes.Combo), FDataTypeNames.Meant(x.DataType)));
            Assert.True(new LandevelTransValidationHelper().HeaderValidation(configData.HeaderColsList, configData._headerData));
            Assert.Equal("Insert into dbo.FI_Trans_ERP_Header(TransId,LocationId,BinId) Values(15,3,4)", new LandevelQueryHelper().HeaderQueryPreparation(configData, 15));
        }
    }
}
