/*
 * Builds JSON request bodies by filling a data-model object and serializing it with Newtonsoft
 * JsonConvert. Each method is independent, keeps no state and returns the JSON string.
 */
using FI_URALib.Constants;
using FI_URALib.DataModel;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace SyvoDex.Transactions
{
    public class EFRIS_Common_JSONHelper
    {
        public string PrepareStockQuantityDataJSON(string productId, string branchId)
        {
            StockQuantityData jsonstockQuantity = new StockQuantityData();
            jsonstockQuantity.id = productId;
            jsonstockQuantity.branchId = branchId;

            return JsonConvert.SerializeObject(jsonstockQuantity);
        }

        public string PrepareGoodsInquiryDataJSON(string goodsCode, string branchId)
        {
            GoodsInquiryData jsonGoodsInquiry = new GoodsInquiryData();
            jsonGoodsInquiry.goodsCode = goodsCode;
            jsonGoodsInquiry.branchId = branchId;

            return JsonConvert.SerializeObject(jsonGoodsInquiry);
        }

        /// <summary>
        /// The productCodes argument is stored unchanged in the single goodsCode field, and no
        /// splitting or joining happens here.
        /// </summary>
        public string PrepareGoodsInquiryByGoodsCodeDataJSON(string productCodes)
        {
            GoodsInquiryByGoodsCodeData jsonGoodsInquiryByGoodsCode = new GoodsInquiryByGoodsCodeData();
            jsonGoodsInquiryByGoodsCode.goodsCode = productCodes;

            return JsonConvert.SerializeObject(jsonGoodsInquiryByGoodsCode);
        }


        /// <summary>
        /// Wraps one good in a list, so the output is a JSON array with a single element, as in
        /// [{...}]. Enum flags are written as the string of their numeric value. The piece unit
        /// mirrors the package: pieceUnitPrice equals rate, and both scaled values are "1".
        /// </summary>
        public string PrepareGoodsUploadDataJSON(string goodsName, string goodsCode, string commodityCategoryId, string description, string unitCode, string currency, string rate, string stockprewarning)
        {
            List<GoodsUploadData> goodsList = new List<GoodsUploadData>();
            GoodsUploadData jsonGood = new GoodsUploadData();

            jsonGood.operationType = Convert.ToInt32(goodsoperationType.Add).ToString();
            jsonGood.goodsName = goodsName;
            jsonGood.goodsCode = goodsCode;
            jsonGood.measureUnit = unitCode;
            jsonGood.unitPrice = rate;
            jsonGood.currency = currency;
            jsonGood.commodityCategoryId = commodityCategoryId;
            jsonGood.haveExciseTax = Convert.ToInt32(haveExciseTax.No).ToString();
            jsonGood.description = description;
            jsonGood.stockPrewarning = stockprewarning;
            jsonGood.pieceMeasureUnit = "101";
            jsonGood.havePieceUnit = Convert.ToInt32(havePieceUnit.Yes).ToString();
            jsonGood.pieceUnitPrice = rate;
            jsonGood.packageScaledValue = "1";
            jsonGood.pieceScaledValue = "1";
            // This is set to an empty string, consistent with haveExciseTax being set to No above.
            jsonGood.exciseDutyCode = "";
            jsonGood.haveOtherUnit = Convert.ToInt32(haveOtherUnit.No).ToString();

            goodsList.Add(jsonGood);

            return JsonConvert.SerializeObject(goodsList);
        }
    }
}
