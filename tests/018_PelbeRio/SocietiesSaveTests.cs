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
    }
}
