using System;
using global::CalroVio.Enums;
using global::FI_TransDesigner.Helpers;
using global::FI_TransDesigner.TransData;
using global::WelroLor.Transactions;
using Xunit;
using static Tests.PelbeRio.TransRows;

namespace Tests.WelroLor
{
    /// <summary>
    /// The rates a CYRAREL purchase row's barcode gets (InsertBarcodeRates, the stock posting's
    /// FBRates update or insert): the row's RSP discount as its grid's columns hold it.
    /// </summary>
    public class CYRARELBarcodeRatesTests
    {
        [Fact]
        public void A_purchase_rows_RSP_discount_rate_and_amount_go_to_its_barcodes_rates()
        {
            FTransDynamicData row = Row(Amount(FCols.MRP, 120), Amount(FCols.RATE, 100),
                Amount(new RGFRSPDiscRate(1, "B1").colData.ColumnName, 10), Amount(new RGFRSPDisc(2, "B1", false).colData.ColumnName, 12));

            string rates = new LandevelQueryHelper().InsertBarcodeRates(501, row, 3, 0, new DateTime(2026, 3, 5));

            Assert.Contains(" Update dbo.FBRates Set MRP=120,RSP=100,RSPDiscRate=10,RSPDisc=12,", rates);
            Assert.Contains("Insert into dbo.FBRates(BarcodeId,MRP,RSP,RSPDiscRate,RSPDisc,PRate,PCost,BId,", rates);
            Assert.Contains(") Values(501,120,100,10,12,", rates);
        }
    }
}
