// Stand-in (FI_URALib): the request of the EFRIS goods inquiry by goods code (T144), serialized as JSON.
namespace FI_URALib.DataModel
{
    public class GoodsInquiryByGoodsCodeData
    {
        public string goodsCode { get; set; }
    }
}
