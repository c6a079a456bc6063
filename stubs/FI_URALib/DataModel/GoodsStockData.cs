// Stand-in (FI_URALib): the requests of the EFRIS stock interfaces (T128 stock quantity, T131 goods stock maintain,
// T139 stock transfer) and the branch goods inquiry, serialized as JSON.
using System.Collections.Generic;

namespace FI_URALib.DataModel
{
    /// <summary>
    /// These request shapes hold only properties, with no checks or logic. Every value is a string,
    /// numbers and dates included. Nested objects and item lists start null. Maintain and transfer
    /// each pair one header with a list of items.
    /// </summary>
    public class StockQuantityData
    {
        public string id { get; set; }
        public string branchId { get; set; }
    }

    public class GoodsInquiryData
    {
        public string goodsCode { get; set; }
        public string branchId { get; set; }
    }

    public class GoodsStockMaintainData
    {
        public GoodsStockInData goodsStockIn { get; set; }
        public List<GoodsStockInItemData> goodsStockInItem { get; set; }
    }

    public class GoodsStockInData
    {
        public string operationType { get; set; }
        public string supplierTin { get; set; }
        public string supplierName { get; set; }
        public string adjustType { get; set; }
        public string remarks { get; set; }
        public string stockInDate { get; set; }
        public string stockInType { get; set; }
        public string productionBatchNo { get; set; }
        public string productionDate { get; set; }
        public string branchId { get; set; }
        public string invoiceNo { get; set; }
        public string isCheckBatchNo { get; set; }
    }

    public class GoodsStockInItemData
    {
        public string commodityGoodsId { get; set; }
        public string goodsCode { get; set; }
        public string measureUnit { get; set; }
        public string quantity { get; set; }
        public string unitPrice { get; set; }
    }

    public class GoodsStockTransferData
    {
        public GoodsStockTransferDetailsData goodsStockTransfer { get; set; }
        public List<GoodsStockTransferItemData> goodsStockTransferItem { get; set; }
    }

    public class GoodsStockTransferDetailsData
    {
        public string sourceBranchId { get; set; }
        public string destinationBranchId { get; set; }
        public string transferTypeCode { get; set; }
        public string remarks { get; set; }
    }

    public class GoodsStockTransferItemData
    {
        public string commodityGoodsId { get; set; }
        public string goodsCode { get; set; }
        public string measureunit { get; set; }
        public string quantity { get; set; }
        public string remarks { get; set; }
    }
}
