using System;
using System.Collections.Generic;
using global::FI_URALib.Constants;
using global::FI_URALib.DataModel;
using global::SyvoDex.Transactions;
using Newtonsoft.Json;
using Xunit;

namespace Tests.PelbeRio
{
    /// <summary>
    /// The goods upload request of the EFRIS goods verification screen (EFRIS_Common_JSONHelper): one
    /// product goes as a list of one, sold by the piece at its unit's price, with no excise.
    /// </summary>
    public class EFRISGoodsUploadRequestTests
    {
        [Fact]
        public void A_product_goes_up_as_a_list_of_one_with_the_piece_priced_as_its_unit()
        {
            string json = new EFRIS_Common_JSONHelper().PrepareGoodsUploadDataJSON("Brake pad", "BP-100", "50101500",
                "Front brake pad", "PCE", "UGX", "45000", "5");

            var goods = Assert.Single(JsonConvert.DeserializeObject<List<GoodsUploadData>>(json));
            Assert.Equal(Convert.ToInt32(goodsoperationType.Add).ToString(), goods.operationType);
            Assert.Equal("BP-100", goods.goodsCode);
            Assert.Equal("50101500", goods.commodityCategoryId);
            Assert.Equal("PCE", goods.measureUnit);
            Assert.Equal("45000", goods.unitPrice);
            Assert.Equal("45000", goods.pieceUnitPrice);
            Assert.Equal(Convert.ToInt32(havePieceUnit.Yes).ToString(), goods.havePieceUnit);
            Assert.Equal(Convert.ToInt32(haveExciseTax.No).ToString(), goods.haveExciseTax);
            Assert.Equal("", goods.exciseDutyCode);
            Assert.Equal("5", goods.stockPrewarning);
        }
    }
}
