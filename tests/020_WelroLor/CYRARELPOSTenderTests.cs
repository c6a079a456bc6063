using System.Reflection;
using System.Runtime.Serialization;
using global::CalroVio.Enums;
using global::FI_MessageLib.Default;
using global::FI_TransDesigner.TransData;
using global::WelroLor.Transactions;
using Xunit;
using static Tests.PelbeRio.TransRows;

namespace Tests.WelroLor
{
    /// <summary>
    /// The CYRAREL POS's tender window (SplTender): its OK writes the amounts the cashier entered
    /// into the bill's header, from which the refund is worked out, and its load
    /// (AssignValuesToTenderWindow) shows the bill's UPI2 amount. Mono can't build the screen or the
    /// window, so only their fields are set.
    /// </summary>
    public class CYRARELPOSTenderTests
    {
        [Fact]
        public void The_tenders_cash_and_card_reach_the_bills_cash_and_card_amounts_and_its_refund()
        {
            var screen = (RGFSPOSConfigUC)FormatterServices.GetUninitializedObject(typeof(RGFSPOSConfigUC));
            screen._configData = default(FTransFeaturesData) with
            {
                // As the bill's cash/card split leaves it: the whole bill in cash.
                _headerData = Row(Amount(FCols.BillValue, 1000), Amount(FCols.CashAmt, 1000), Amount(FCols.CardAmt, 0), Amount(FCols.Refund, 0)),
            };
            var tender = (SplTenderUC)FormatterServices.GetUninitializedObject(typeof(SplTenderUC));
            tender._tenderData = new RetailPOSTenderWindowData { BillValue = 1000, Cash = 600, Card = 500 };
            var window = (CustomWindow)FormatterServices.GetUninitializedObject(typeof(CustomWindow));

            typeof(RGFSPOSConfigUC).GetMethod("TenderCwin__OkClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(screen, new object[] { null, null, tender, window });

            Assert.Equal(600m, screen._configData._headerData.GetDecimalTValue(FCols.CashAmt.ToString()));
            Assert.Equal(500m, screen._configData._headerData.GetDecimalTValue(FCols.CardAmt.ToString()));
            Assert.Equal(100m, screen._configData._headerData.GetDecimalTValue(FCols.Refund.ToString()));
        }

        [Fact]
        public void The_tender_window_shows_the_bills_UPI2_amount()
        {
            var screen = (RGFSPOSConfigUC)FormatterServices.GetUninitializedObject(typeof(RGFSPOSConfigUC));
            screen._configData = default(FTransFeaturesData) with
            {
                _headerData = Row(Amount(FCols.BillValue, 1000), Amount(FCols.UPI2, 1000), Flag(FCols.ByUPI2, true)),
            };
            var shown = new RetailPOSTenderWindowData();

            typeof(RGFSPOSConfigUC).GetMethod("Uc_Loaded", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(screen, new object[] { null, null, shown });

            Assert.Equal(1000m, shown.UPI2);
        }
    }
}
