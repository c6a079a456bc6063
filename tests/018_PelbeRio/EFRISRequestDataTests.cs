/*
 * Each test builds a transaction holding only header values and has EFRIS_JSONHelper turn it into
 * a JSON request string. It then deserializes that string with Newtonsoft.Json into the FI_URALib
 * request models and checks them field by field. Voucher supplies the shared header: branch,
 * supplier, footer notes and transaction date.
 */
using System;
using System.Collections.Generic;
using global::CalroVio.Enums;
using global::CalveRel.Constants;
using global::FI_TransDesigner.TransData;
using global::FI_URALib.Constants;
using global::FI_URALib.DataModel;
using global::SyvoDex.Transactions;
using Newtonsoft.Json;
using Xunit;

namespace Tests.PelbeRio
{
    /// <summary>
    /// The EFRIS requests the accounting screens build from a saved transaction (EFRIS_JSONHelper):
    /// the stock-in or adjustment of a voucher and the transfer between branches. The service they go
    /// to is the FI_URALib stand-in, which refuses every call, so only the request is checked.
    /// </summary>
    public class EFRISRequestDataTests
    {
        /// <summary>
        /// Every value is stored with the String data type whatever its object is, yet the master
        /// values and the date come back out in the request. The one grid is addressed as
        /// FTabs.Transaction and holds no rows, and the request lists no items.
        /// </summary>
        private static FTransFeaturesData Transaction(params (string name, object value)[] header)
        {
            var headerData = new FTransDynamicData(new Dictionary<string, FTransValuesData>());
            foreach (var (name, value) in header)
            {
                headerData.AddMemberToDict(name, FDataTypes.String.ToString(), value);
            }
            // Built field by field: the designer's constructors create the screen's WPF controls.
            return default(FTransFeaturesData) with
            {
                _headerData = headerData,
                BfdList = new List<BFD> { default(BFD) with { address = FTabs.Transaction.ToString() } }
            };
        }

        private static FTransFeaturesData Voucher()
        {
            return Transaction(
                (FCols.Branch.ToString(), new CommonMstData { Id = 3, Code = "KLA01", Name = "Kampala" }),
                (FCols.MstName.ToString(), new CommonMstData { Id = 41, Name = "Nile Motors" }),
                (FCols.FooterNotes.ToString(), "First lot"),
                (FCols.TranDate.ToString(), new DateTime(2024, 3, 5)));
        }

        /// <summary>
        /// The request fields hold enum codes as the integer's text, so the expected values are
        /// converted the same way.
        /// </summary>
        private static string Code(Enum value) => Convert.ToInt32(value).ToString();

        [Fact]
        public void A_purchase_goes_as_a_stock_in_from_its_supplier_and_a_shortage_as_an_adjustment()
        {
            var purchase = JsonConvert.DeserializeObject<GoodsStockMaintainData>(new EFRIS_JSONHelper().GoodsStockMaintainProcess(Voucher(), "PV"));
            var shortage = JsonConvert.DeserializeObject<GoodsStockMaintainData>(new EFRIS_JSONHelper().GoodsStockMaintainProcess(Voucher(), "SH")).goodsStockIn;

            Assert.Equal(Code(stockoperationType.Increase), purchase.goodsStockIn.operationType);
            Assert.Equal(Code(stockInType.Purchase), purchase.goodsStockIn.stockInType);
            Assert.Equal("Nile Motors", purchase.goodsStockIn.supplierName);
            Assert.Equal("", purchase.goodsStockIn.adjustType);
            // Branches go out by their code, not by id or name, and the date as year, month and
            // day joined by dashes.
            Assert.Equal("KLA01", purchase.goodsStockIn.branchId);
            Assert.Equal("First lot", purchase.goodsStockIn.remarks);
            Assert.Equal("2024-03-05", purchase.goodsStockIn.stockInDate);
            Assert.Empty(purchase.goodsStockInItem);

            // Fields that don't apply to a request type come back as empty strings, not null. The
            // purchase has no adjust type, and the adjustment has no supplier or stock-in type.
            Assert.Equal(Code(stockoperationType.Adjustment), shortage.operationType);
            Assert.Equal(Code(stockadjustType.Manual), shortage.adjustType);
            Assert.Equal("", shortage.supplierName);
            Assert.Equal("", shortage.stockInType);
        }

        [Fact]
        public void A_transfer_names_both_branches_by_code()
        {
            var voucher = Voucher();
            // The destination branch is added under AccERPColNames.ToBranchId and, like the source
            // branch, is sent by its code. The remarks again come from the footer notes.
            voucher._headerData.AddMemberToDict(AccERPColNames.ToBranchId.ToString(), FDataTypes.String.ToString(),
                new CommonMstData { Id = 4, Code = "GUL02", Name = "Gulu" });

            var request = JsonConvert.DeserializeObject<GoodsStockTransferData>(new EFRIS_JSONHelper().GoodsStockTransfersProcess(voucher));

            Assert.Equal("KLA01", request.goodsStockTransfer.sourceBranchId);
            Assert.Equal("GUL02", request.goodsStockTransfer.destinationBranchId);
            Assert.Equal(Code(transferTypeCode.Physical), request.goodsStockTransfer.transferTypeCode);
            Assert.Equal("First lot", request.goodsStockTransfer.remarks);
        }
    }
}
