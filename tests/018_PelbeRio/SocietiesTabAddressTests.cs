using System;
using System.Collections.Generic;
using CalroVio.Enums;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using PririTix.Helpers;
using PririTix.Transactions;
using Xunit;
using static Tests.PelbeRio.TransRows;

namespace Tests.PelbeRio
{
    /// <summary>
    /// What the societies' cash receipt (menus 6109, 6110) posts, from its design's ledger rules,
    /// read the way the save's ledger builder reads them: body rules by an address starting with
    /// "B", their grid by that address. Mono can't build the design's WPF groups and grid, so the
    /// screen holds the grid at the address its design gives it (Body, which the receipts screen
    /// reads).
    /// </summary>
    public class SocietiesTabAddressTests
    {
        [Fact]
        public void A_cash_receipt_row_is_posted_as_a_debit_of_its_amount_against_its_contra_account()
        {
            FTransDynamicData header = Row(Master(new FinAcc(1, FTabs.H_Row1.ToString(), 0, "Cash A/C").colData.ColumnName, 12));
            var screen = default(FTransFeaturesData) with { _headerData = header, HfdList = new List<HFD>(), BfdList = new List<BFD> { Grid(FTabs.Body.ToString(), null, Row(Amount(SocERPCols.Amount, 500), Master(SocERPCols.ContraAccountId, 71))) } };
            var menu = new LandevelMenuItemData();

            List<ScreenLevelFunctionalityData> rules = new Soc_CashReceiptsDesignUC(null, menu).Functionality(screen);
            string query = new LandevelQueryHelper().LedgerQueryPreparation(15, screen, header, menu, rules);

            Assert.Equal(LedgerInsert +
                "(15,0,12,71,71,500,0,159,'PRY'),(15,0,71,12,12,0,500,159,'REV')", query.Trim());
        }

        /// <summary>
        /// The EMI loan receipt (Soc_EMILoanReceiptsDesignUC): its instalment rows' principal and
        /// interest are set off against their own pendings, read the way the save's set-off builder
        /// reads them (body rules by an address starting with "B", their grid by that address). The
        /// rules had no address, so no set-off was written.
        /// </summary>
        [Fact]
        public void An_EMI_loan_receipt_row_sets_off_its_principal_and_interest_against_their_pendings()
        {
            string b = FTabs.B.ToString();
            TransColumnPropertiesData principlePendingId = new SocEMIPrinciplePendingId(0, b).colData;
            TransColumnPropertiesData interestPendingId = new SocEMIInterestPendingId(1, b).colData;
            FTransDynamicData row = Row((FCols.FRNo.ToString(), "Int", 1), (principlePendingId.ColumnName, principlePendingId.DataType, "41"), (interestPendingId.ColumnName, interestPendingId.DataType, "42"),
                Amount(new SocEMIPrinciple(2, b).colData.ColumnName, 500m), Amount(new SocEMIIntAmount(3, b).colData.ColumnName, 50m));
            var screen = default(FTransFeaturesData) with { _headerData = Row(), HfdList = new List<HFD>(), BfdList = new List<BFD> { Grid(b, null, row) } };

            List<ScreenLevelFunctionalityData> rules = new Soc_EMILoanReceiptsDesignUC(null, new LandevelMenuItemData()).Functionality(screen);
            string query = new LandevelQueryHelper().PendingSetoffQueryPreparation(15, screen, 0, rules);

            Assert.Equal("Insert into dbo.PendingSetoff(TransId,RNo,MenuItemId,PendingId,PendingSetoffValue,TabId) Values(15,1,0,41,500,0)" + Environment.NewLine +
                "Insert into dbo.PendingSetoff(TransId,RNo,MenuItemId,PendingId,PendingSetoffValue,TabId) Values(15,1,0,42,50,0)", query.Trim());
        }
    }
}
