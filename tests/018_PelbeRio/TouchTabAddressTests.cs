using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using CalroVio.Enums;
using CalroVio.Helpers;
using CalveRel.Constants;
using FI_Acc_TouchLib.Transactions;
using FI_Acc_TouchLib.Transactions.Models;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using Xunit;
using static Tests.PelbeRio.TransRows;

namespace Tests.PelbeRio
{
    /// <summary>
    /// What the touch sales return and invoice post on save: their designs' rules as the save's
    /// builders take them (stock by a body rule's address and the grid there, ledgers by a header rule's
    /// address), from the grid the touch return screen reads (GetBFD Body). Mono can't build the
    /// design's groups (see FMCGTabAddressTests), so the screen holds the grid there; the header
    /// rules name their own address. The touch invoice's stock rule takes only the rows whose pending
    /// type holds the sales invoice's (a Contains condition), the type its product adding gives a row.
    /// </summary>
    public class TouchTabAddressTests
    {
        [Fact]
        public void A_touch_return_row_comes_back_into_the_header_bin_and_its_round_off_and_GST_post_to_the_customer()
        {
            FTransDynamicData header = Row(Master(FCols.StorageBin, 4), Master(FCols.AccountId, 31), Master(FCols.RoundOffAcCaption, 44), Master(FCols.ContraAccountId, 55), Amount(new global::TellaDex.Helpers.FIRoundoff(1, "H2").colData.ColumnName, 1),
                Master(new global::TellaDex.Helpers.FICGSTInAccount(2, "H3").colData.ColumnName, 21), Amount(new global::TellaDex.Helpers.FINPCGST(3, "H2").colData.ColumnName, 6));
            var screen = default(FTransFeaturesData) with { _headerData = header, HfdList = new List<HFD> { default(HFD) }, BfdList = new List<BFD> { Grid(FTabs.Body.ToString(), null, Row((FCols.RNo.ToString(), "Number", 1), Master(FCols.Product, 12), Amount(FCols.Qty, 5))) }, _editTransDetails = new EditTransDetails() };
            var fmData = new LandevelMenuItemData { Module = new EnumsDescHelper().GetEnumDescription(GALBEVIKModule.FIAccounting) };

            List<ScreenLevelFunctionalityData> rules = new SRDesign(null).Functionality(screen);
            var queries = new LandevelQueryHelper();
            string stock = queries.StockLedgerQueryPreparation(7, screen, header, fmData, rules);
            string ledgers = queries.LedgerQueryPreparation(7, screen, header, fmData, rules);

            Assert.Contains($"Insert into dbo.FStockLedger(TransId,RNo,PRNo,CRNo,BarcodeId,InputQty,OutputQty,TabId,BinId,Rate) Values(7,1,1,0,12,5,0,{(int)StockLedgerTabIds.IN},4,0)", stock);
            int roundOff = (int)LedgerTabIds.RoundoffAmt;
            Assert.Contains($"Values(7,0,31,44,55,0,1,{roundOff},'PRY'),(7,0,44,31,31,1,0,{roundOff},'REV')", ledgers);
            Assert.Contains($"Values(7,0,31,21,55,0,6,{(int)LedgerTabIds.CGST},'PRY')", ledgers);
        }

        [Fact]
        public void A_touch_invoice_credits_the_customer_its_cash_and_card_collections()
        {
            FTransDynamicData header = Row(Master(FCols.AccountId, 31), Master(new AccERPCashAccount(1, "Header").colData.ColumnName, 41), Master(new AccERPCardAccount(2, "Header").colData.ColumnName, 42),
                Amount(new AccERPCash(1, "H2").colData.ColumnName, 100), Amount(new AccERPCard(2, "H2").colData.ColumnName, 50));
            var screen = default(FTransFeaturesData) with { _headerData = header, HfdList = new List<HFD> { default(HFD) with { address = FTabs.H0.ToString() } }, BfdList = new List<BFD>(), _editTransDetails = new EditTransDetails() };

            string ledgers = new LandevelQueryHelper().LedgerQueryPreparation(7, screen, header, new LandevelMenuItemData(), new SIDesign(null).Functionality(screen));

            Assert.Contains($"Values(7,0,31,41,41,0,100,{(int)LedgerTabIds.AccERPHPCash},'PRY')", ledgers);
            Assert.Contains($"Values(7,0,31,42,42,0,50,{(int)LedgerTabIds.AccERPHPCard},'PRY')", ledgers);
        }

        [Fact]
        public void A_touch_bill_tendered_100_cash_and_18_by_card_posts_the_card_windows_line_beside_the_cash_line()
        {
            // The card window as the tender's OK leaves it in the bill's Cardbtn: its ledger rule as
            // the window adds it for its first card account (42), 18 entered against it, the party.
            var card = (CardWindowUC)FormatterServices.GetUninitializedObject(typeof(CardWindowUC));
            FieldInfo rule = typeof(CardWindowUC).GetField("f1", BindingFlags.NonPublic | BindingFlags.Instance);
            rule.SetValue(card, new ScreenLevelFunctionalityData(0) { address = FTabs.Header.ToString() });
            typeof(CardWindowUC).GetMethod("Functionality", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(card, new object[] { "CardValue0", "CardAcc0" });
            var window = default(FTransFeaturesData) with { _headerData = Row(Master(FCols.AccountId, 31), Master("CardAcc0", 42), Amount("CardValue0", 18)), HeaderColsList = new List<TransColumnPropertiesData>(), HfdList = new List<HFD>(), BfdList = new List<BFD>(), screenFunctionalityList = new List<ScreenLevelFunctionalityData> { (ScreenLevelFunctionalityData)rule.GetValue(card) }, _editTransDetails = new EditTransDetails() };
            TransColumnPropertiesData cardbtn = new AccERPCardbtn(5, "H0").colData;
            FTransDynamicData header = Row(Master(FCols.AccountId, 31), Master(new AccERPCashAccount(1, "Header").colData.ColumnName, 41), Amount(new AccERPCash(1, "H2").colData.ColumnName, 100), (cardbtn.ColumnName, cardbtn.DataType, window));
            var screen = default(FTransFeaturesData) with { _headerData = header, HeaderColsList = new List<TransColumnPropertiesData> { cardbtn }, HfdList = new List<HFD> { default(HFD) with { address = FTabs.H0.ToString() } }, BfdList = new List<BFD>(), _editTransDetails = new EditTransDetails() };

            var queries = new LandevelQueryHelper();
            string ledgers = queries.LedgerQueryPreparation(7, screen, header, new LandevelMenuItemData(), new SIDesign(null).Functionality(screen))
                + queries.ButtonsQueryPreparation(screen, 7, header, new LandevelMenuItemData(), false);

            Assert.Contains($"Values(7,0,31,41,41,0,100,{(int)LedgerTabIds.AccERPHPCash},'PRY')", ledgers);
            // The party credited 18 against the card account, which is debited 18.
            Assert.Contains("Values(7,0,31,42,42,0,18,0,'PRY'),(7,0,42,31,31,18,0,0,'REV')", ledgers);
        }

        [Fact]
        public void A_row_the_touch_invoice_adds_holds_a_quantity_of_one_and_meets_its_stock_rules_condition()
        {
            // The new row as the grid seeds it: its pending type at 0, its quantity (AccERPQty's Qty)
            // empty; its product column is left out: with a product the row's calculation reads the
            // product's properties from the database, which is not here.
            TransColumnPropertiesData qty = new AccERPQty(1, "Body").colData;
            FTransDynamicData row = Row((FCols.PendingTypeId.ToString(), "Number", 0), (qty.ColumnName, qty.DataType, 0));
            var screen = default(FTransFeaturesData) with { _headerData = Row(Master(FCols.Product, 12)), HfdList = new List<HFD>(), BfdList = new List<BFD> { default(BFD) with { address = FTabs.Body.ToString() } }, _editTransDetails = new EditTransDetails() };

            typeof(AccSIAddProcess).GetMethod("AddProducts", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(new AccSIAddProcess(), new object[] { screen._headerData, 1, row, screen });
            FTransStockLedgerData stock = new SIDesign(null).Functionality(screen).Single()._screenLevelStockLedgerList.Single();

            Assert.Equal(1m, row.GetDecimalTValue(qty.ColumnName));
            Assert.True(new LandevelQueryHelper().ConditionCheckProcess(stock, row));
        }

        [Fact]
        public void A_touch_invoice_takes_out_of_stock_only_the_rows_whose_pending_type_holds_the_sales_invoice()
        {
            BFD body = Grid(FTabs.Body.ToString(), null,
                Row((FCols.RNo.ToString(), "Number", 1), (FCols.PendingTypeId.ToString(), "Number", (int)PendingType.SalesInvoice), Master(FCols.Product, 12), Amount(FCols.Qty, 2)),
                Row((FCols.RNo.ToString(), "Number", 2), (FCols.PendingTypeId.ToString(), "Number", 0), Master(FCols.Product, 13), Amount(FCols.Qty, 3)));
            FTransDynamicData header = Row(Master(FCols.StorageBin, 4));
            var screen = default(FTransFeaturesData) with { _headerData = header, HfdList = new List<HFD>(), BfdList = new List<BFD> { body }, _editTransDetails = new EditTransDetails() };
            var fmData = new LandevelMenuItemData { Module = new EnumsDescHelper().GetEnumDescription(GALBEVIKModule.FIAccounting) };

            string stock = new LandevelQueryHelper().StockLedgerQueryPreparation(7, screen, header, fmData, new SIDesign(null).Functionality(screen));

            Assert.Contains($"Values(7,1,1,0,12,0,2,{(int)StockLedgerTabIds.AccERPBillDC},4,0)", stock);
            Assert.DoesNotContain("Values(7,2,", stock);
        }
    }
}
