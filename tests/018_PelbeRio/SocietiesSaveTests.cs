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
    /// runs through BodyValidation) and the row insert (BodyQueryPreparation, which
    /// GetFTransCommonQuery calls). Mono can't build the designs' WPF grids, so the columns are
    /// added as the designs add them, in a grid at their design's address.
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
        /// The deposit (Soc_DepositsDesignUC, menu 6120): its grid's required member (Soc_MemberNo)
        /// and its header's account number (Soc_AccountNumber), which the screen writes as masters,
        /// were of the kind Customer: the check refused the member whatever it held, and the header
        /// posted the account number empty.
        /// </summary>
        [Fact]
        public void A_deposits_member_row_passes_the_required_check_and_its_header_posts_the_account_number()
        {
            BFD grid = GridOf(new Soc_MemberNo(0, FTabs.BodyTab.ToString()).colData, new CommonMstData { Id = 9, Name = "M-9" });
            var deposit = default(FTransFeaturesData) with
            {
                _headerData = new FTransDynamicData(new Dictionary<string, FTransValuesData>()),
                HeaderColsList = new List<TransColumnPropertiesData> { new Soc_AccountNumber(1, FTabs.H3.ToString()).colData },
                BfdList = new List<BFD> { grid },
            };
            new FConfigHelper().AddHeaderMembersToDictionary(deposit);

            deposit._headerData.AssignKeyValue(SocERPCols.AccountNo.ToString(), new CommonMstData { Id = 41, Name = "D-41" });

            Assert.True(new LandevelTransValidationHelper().BodyFieldsValidationForSave(grid, deposit));
            Assert.Equal("Insert into dbo.FI_Trans_Soc_DepositHeader(TransId,AccountNo) Values(15,41)", new LandevelQueryHelper().HeaderQueryPreparation(deposit, 15));
        }
    }
}
