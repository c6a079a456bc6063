using System.Collections.Generic;
using CalroVio.Enums;
using CalveRel.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using PririTix.Helpers;
using Xunit;
using static Tests.PelbeRio.TransRows;

namespace Tests.PelbeRio
{
    /// <summary>
    /// The societies' saves of their designs' columns with the values the screens write: the
    /// save's required check of a grid (BodyFieldsValidationForSave, which the screens' ValidTransaction
    /// runs through BodyValidation) and the inserts (HeaderQueryPreparation, BodyQueryPreparation,
    /// which GetFTransCommonQuery calls). Mono can't build the designs' WPF groups and grids, so the
    /// columns are added as the designs add them, the header's with the designer's defaults
    /// (AddHeaderMembersToDictionary), the grid's in a grid at their design's address.
    /// </summary>
    public class SocietiesSaveTests
    {
        private static BFD GridOf(TransColumnPropertiesData column, object value)
        {
            FTransDynamicData row = Row((column.ColumnName, column.DataType, string.Empty), (FCols.LTRNo.ToString(), "Int", 1));
            row.AssignKeyValue(column.ColumnName, value);
            return Grid(column.Address, new List<TransColumnPropertiesData> { column }, row);
        }

        /// <summary>
        /// The cash payment's (Soc_CashPaymentsDesign, menus 6103, 6104) required, hidden cash
        /// account (FinBAccount, kind AutoCompleteExists), which each new row takes from the
        /// header's account (LoansMasterTransactionUC.DataGridRowEditEnding): the check refused it
        /// whatever it held, and the insert posted an empty value.
        /// </summary>
        [Fact]
        public void A_cash_payment_row_holding_the_headers_account_passes_the_required_check_and_posts_its_id()
        {
            BFD grid = GridOf(new FinBAccount(1, FTabs.BodyTab.ToString(), true, "Cash A/C", (int)MstTypeGroups.Cash_Account).colData, new CommonMstData { Id = 12, Name = "Cash" });
            var screen = default(FTransFeaturesData) with { BfdList = new List<BFD> { grid } };

            Assert.True(new LandevelTransValidationHelper().BodyFieldsValidationForSave(grid, screen));
            Assert.Equal("Insert into dbo.FAccounts(TransId,RNo,AccountId) Values(15,1,12)", new LandevelQueryHelper().BodyQueryPreparation(15, screen).Trim());
        }

        /// <summary>
        /// The share dividend's (Soc_ShareDividendDesignUC, menu 6126) required, hidden member
        /// (Soc_LICSDMemberId, kind INTID), which the View writes as the member master
        /// (Soc_ShareDividendUC.GetBodyData): the check refused it whatever it held, and the insert
        /// posted an empty value.
        /// </summary>
        [Fact]
        public void A_share_dividend_row_of_a_member_passes_the_required_check_and_posts_the_members_id()
        {
            BFD grid = GridOf(new Soc_LICSDMemberId(1, FTabs.Body.ToString()).colData, new CommonMstData { Id = 5, Name = "M-5" });
            var screen = default(FTransFeaturesData) with { BfdList = new List<BFD> { grid } };

            Assert.True(new LandevelTransValidationHelper().BodyFieldsValidationForSave(grid, screen));
            Assert.Equal("Insert into dbo.FI_Trans_Soc_ShareDividendBody(TransId,RNo,MemberId) Values(15,1,5)", new LandevelQueryHelper().BodyQueryPreparation(15, screen).Trim());
        }

        /// <summary>
        /// The loan's (Soc_LoansDesignUC, menu 6101) tenure (Soc_LoanTenure, kind SerialNo) and
        /// adjustment account (Soc_AdjAccountNo, kind Master), saved on FI_Trans_Soc_Header: a loan of
        /// 12 months and no adjustment account posted an empty value for each.
        /// </summary>
        [Fact]
        public void A_loans_header_posts_its_tenure_and_no_adjustment_account()
        {
            var loan = default(FTransFeaturesData) with
            {
                _headerData = new FTransDynamicData(new Dictionary<string, FTransValuesData>()),
                HeaderColsList = new List<TransColumnPropertiesData> { new Soc_LoanTenure(1, FTabs.Header.ToString()).colData, new Soc_AdjAccountNo(2, FTabs.Header.ToString()).colData },
            };
            new FConfigHelper().AddHeaderMembersToDictionary(loan);

            loan._headerData.AssignKeyValue(SocERPCols.Tenure.ToString(), 12);

            Assert.Equal("Insert into dbo.FI_Trans_Soc_Header(TransId,Tenure,AdjAccountNo) Values(15,12,0)", new LandevelQueryHelper().HeaderQueryPreparation(loan, 15));
        }

        /// <summary>
        /// The accounts ledger import (Soc_AccountsLedgerImportUC, menu 6028): its
        /// required account number and contra account (Soc_AccNo, Soc_ALIContraAccount, kind CString),
        /// which the Browse copies from the file's cells and the import's batch reads as text
        /// (GetStringTValue), were refused by the required check whatever they held.
        /// </summary>
        [Fact]
        public void An_accounts_ledger_import_row_with_its_account_and_contra_account_passes_the_required_check()
        {
            TransColumnPropertiesData account = new PririTix.Masters.Soc_AccountsLedgerImportDesignUC.Soc_AccNo(1, FTabs.BodyTab1.ToString()).colData;
            TransColumnPropertiesData contra = new PririTix.Masters.Soc_AccountsLedgerImportDesignUC.Soc_ALIContraAccount(2, FTabs.BodyTab1.ToString()).colData;
            FTransDynamicData row = Row((account.ColumnName, account.DataType, string.Empty), (contra.ColumnName, contra.DataType, string.Empty));
            row.AssignKeyValue(account.ColumnName, "SB-101");
            row.AssignKeyValue(contra.ColumnName, "2044");
            BFD grid = Grid(account.Address, new List<TransColumnPropertiesData> { account, contra }, row);

            Assert.True(new LandevelTransValidationHelper().BodyFieldsValidationForSave(grid, default(FTransFeaturesData) with { BfdList = new List<BFD> { grid } }));
        }

        /// <summary>
        /// The ornament details import (Soc_OrnamentDetailsImportUC, menu 6024):
        /// its required loan account (ODIAccNo, kind AccountsList), which the screen's combo fills with
        /// the open loans (ComboBoxLoadedProcess) and the import's batch reads as a master's Id
        /// (GetCMDTValue), was refused by the required check whatever it held.
        /// </summary>
        [Fact]
        public void An_ornament_details_import_row_of_a_loan_passes_the_required_check()
        {
            BFD grid = GridOf(new PririTix.Masters.ODIAccNo(1, FTabs.BLKGrid.ToString()).colData, new CommonMstData { Id = 21, Name = "GL/21" });

            Assert.True(new LandevelTransValidationHelper().BodyFieldsValidationForSave(grid, default(FTransFeaturesData) with { BfdList = new List<BFD> { grid } }));
        }
    }
}
