/*
 * Registers a saved product master with an external goods service. The public saving method checks
 * the header fields in a fixed order and looks up the unit description and currency code in the
 * database. It then serializes a one-item goods upload and sends it under interface code T130. On
 * success it queries the goods by code under T144 and stores the returned id against the master
 * id. Every request goes through one send method, which logs the raw response and the return code
 * and message to a status file. Each failing check or response ends in an information message box.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using ZenviRex.Enums;
using ZenviRex.Helpers;
using ZenviRex.MastersData;
using FI_MessageLib.Helper;
using LanvaTo.Masters.MstColumns;
using FI_URALib.Constants;
using FI_URALib.DataModel;
using FI_URALib.Helpers;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;

namespace LanvaTo.Masters
{
    public class EFRIS_MstSavingHelper
    {
        #region --Public Methods--
        /// <summary>
        /// Returns true as soon as the upload succeeds; the later goods-id save can still fail with
        /// its own message while the result stays true. The checks run in this order: alias, code,
        /// unit, currency, then PurchaseQty &gt; 0. The first failing check shows its message and
        /// returns false. For example, PurchaseQty 0 with every text field filled shows the
        /// stock-prewarning message. Both database lookups run before either of their results is
        /// checked.
        /// </summary>
        public bool MasterSavingProcessForURA(long mstId, FMstFeaturesData configData)
        {
            if (!string.IsNullOrEmpty(configData._headerData.GetStringTValue(MstColNames.ALias.ToString())))
            {
                if (!string.IsNullOrEmpty(configData._headerData.GetStringTValue(FMstCols.Code.ToString())))
                {
                    var measureUnit = UnitCodeGetting(configData._headerData);
                    var currency = CurrencyCodeGetting();
                    if (!string.IsNullOrEmpty(measureUnit))
                    {
                        if (!string.IsNullOrEmpty(currency))
                        {
                            if (configData._headerData.GetDecimalTValue(MstColNames.PurchaseQty.ToString()) > 0)
                            {
                                var goodsUploadData = GoodsUploadDataPreparation(configData, measureUnit, currency); ;
                                if (!string.IsNullOrEmpty(goodsUploadData))
                                {
                                    URAJSONCreateLogProcess(InterfaceCodes.T130.ToString(), " JSON File Prepared Sucessfully.");
                                    var goodsUploadResData = URAHittingProcessbyJSonData(mstId, goodsUploadData, InterfaceCodes.T130.ToString());
                                    // A null or empty response has already shown its message
                                    // inside the send method, so falling through to return false
                                    // needs no further message here.
                                    if (goodsUploadResData != null && !string.IsNullOrEmpty(goodsUploadResData))
                                    {
                                        GoodsIdSavingProcessAfterGoodsUpload(mstId, configData._headerData);
                                        return true;
                                    }
                                }
                                else
                                {
                                    MSGHelper messageBox = new MSGHelper();
                                    messageBox.MessageBox(MessageType.Information, "Goods Upload JSon data not prepared.");
                                }
                            }
                            else
                            {
                                MSGHelper messageBox = new MSGHelper();
                                messageBox.MessageBox(MessageType.Information, "stockPrewarning(PurchaseQty) should be greater than zero.");
                            }
                        }
                        else
                        {
                            MSGHelper messageBox = new MSGHelper();
                            messageBox.MessageBox(MessageType.Information, "Currency should not be empty.");
                        }
                    }
                    else
                    {
                        MSGHelper messageBox = new MSGHelper();
                        messageBox.MessageBox(MessageType.Information, "MeasureUnit(Unit Code) should not be empty.");
                    }
                }
                else
                {
                    MSGHelper messageBox = new MSGHelper();
                    messageBox.MessageBox(MessageType.Information, "Commodity CategoryId(Product Code) should not be empty.");
                }
            }
            else
            {
                FI_MessageLib.Helper.MSGHelper messageBox = new FI_MessageLib.Helper.MSGHelper();
                messageBox.MessageBox(CalroVio.Enums.MessageType.Information, "Goods Code(Product Alias) should not be empty.");
            }

            return false;
        }

        /// <summary>
        /// Sends jData through Int_Helper and counts the call as successful only when the parsed
        /// response has return code "00" and a return message equal to "success", ignoring case; it
        /// then returns the raw response text. Any other outcome shows the logged code and message,
        /// which is blank when no parsed response exists, and returns null. An exception shows its
        /// message and also returns null.
        /// </summary>
        public string URAHittingProcessbyJSonData(long transId, string jData, string int_Code)
        {
            string resultData = string.Empty;
            try
            {
                string msgRes = string.Empty;
                Int_Helper intHelper = new Int_Helper();
                resultData = intHelper.AllInterfaceCode(transId, jData, int_Code);
                // Logged before the response is inspected, so the raw reply is recorded even when
                // the call fails.
                URAJSONCreateLogProcess(int_Code, resultData);

                if (intHelper._resBaseData != null)
                {
                    msgRes = " Return Code : " + intHelper._resBaseData.returnStateInfo.returnCode +
                        Environment.NewLine + " Return Message : " + intHelper._resBaseData.returnStateInfo.returnMessage;
                    URAJSONCreateLogProcess(int_Code, msgRes);
                }
                if (intHelper._resBaseData != null &&
                    intHelper._resBaseData.returnStateInfo.returnCode == "00" &&
                    intHelper._resBaseData.returnStateInfo.returnMessage.ToLower() == "success")
                {
                    return resultData;
                }
                else
                {
                    MSGHelper messageBox = new MSGHelper();
                    messageBox.MessageBox(MessageType.Information, msgRes);
                    return null;
                }
            }
            catch (Exception ce)
            {
                System.Windows.MessageBox.Show(ce.Message.ToString());
                return null;
            }
        }

        /// <summary>
        /// Every request marker and response from this class is written through the status-file
        /// writer, keyed by the interface code passed in.
        /// </summary>
        public void URAJSONCreateLogProcess(string int_Code, string content)
        {
            FI_URALib.Helpers.PrintLogStatus.WriteStatusToFile(int_Code, content);
        }

        #endregion

        #region --Private Methods--
        /// <summary>
        /// Reads the Description of the master row that the header's BaseUnitId lookup points to.
        /// ISNULL turns a null description into an empty string, which the caller then rejects at
        /// the unit check.
        /// </summary>
        private string UnitCodeGetting(FMstDynamicData headerData)
        {
            string unitCodeQuery = "select ISNULL(Description,'') as Description from dbo.Mst where MstId = " + headerData.GetCMDTValue(MstColNames.BaseUnitId.ToString()).Id.ToString(); ;
            return new GetDataBaseResultHelper().GetResultFromDB(unitCodeQuery);
        }
        /// <summary>
        /// Maps the company currency name to the service's currency code. Only "UGX" gives "101";
        /// any other name, or no result at all, gives an empty string, and the save stops at the
        /// currency check.
        /// </summary>
        private string CurrencyCodeGetting()
        {
            var currency = string.Empty;
            string currencyQry = "select dbo.MstName(CompanyCurrencyId) as Currency from  CompanyDetails";
            string currenctRes = new GetDataBaseResultHelper().GetResultFromDB(currencyQry);
            if (!string.IsNullOrEmpty(currenctRes))
            {
                if (currenctRes == "UGX")
                {
                    currency = "101";
                }
            }
            return currency;
        }

        /// <summary>
        /// Takes the unit price from the Rate column of the first row in the Rates tab grid; with
        /// no rows, the rate stays empty and is sent that way. The single item is wrapped in a
        /// list, so the JSON is an array holding one object. The piece price repeats the main rate,
        /// both scale values are "1", and the excise, other-unit and piece-unit settings are fixed.
        /// </summary>
        private string GoodsUploadDataPreparation(FMstFeaturesData configData, string unitCode, string currency)
        {
            MstBFD bfd = new FIMstDevExpHelper().GetBFD(FTabs.Rates.ToString(), configData);
            DataTable dt = new FIMstDevExpHelper().GetBodyDataSource(bfd);
            string rate = string.Empty;
            if (dt != null && dt.Rows.Count > 0)
            {
                var row = dt.Rows[0];
                rate = row[MstColNames.Rate.ToString()].ToString();
            }
            List<GoodsUploadData> goodsUploadDList = new List<GoodsUploadData>();

            GoodsUploadData goodsUploadData = new GoodsUploadData();
            goodsUploadData.operationType = ((int)goodsoperationType.Save).ToString();
            goodsUploadData.goodsName = configData._headerData.GetStringTValue(FMstCols.Name.ToString());
            goodsUploadData.goodsCode = configData._headerData.GetStringTValue(MstColNames.ALias.ToString());
            goodsUploadData.measureUnit = unitCode;
            goodsUploadData.unitPrice = rate;
            goodsUploadData.currency = currency;
            goodsUploadData.commodityCategoryId = configData._headerData.GetStringTValue(FMstCols.Code.ToString());
            goodsUploadData.haveExciseTax = ((int)haveExciseTax.No).ToString();
            goodsUploadData.description = configData._headerData.GetStringTValue(FMstCols.Description.ToString());
            goodsUploadData.stockPrewarning = configData._headerData.GetDecimalTValue(MstColNames.PurchaseQty.ToString()).ToString();
            goodsUploadData.pieceMeasureUnit = "101";
            goodsUploadData.havePieceUnit = ((int)havePieceUnit.Yes).ToString();
            goodsUploadData.pieceUnitPrice = rate;
            goodsUploadData.packageScaledValue = "1";
            goodsUploadData.pieceScaledValue = "1";
            goodsUploadData.exciseDutyCode = "";
            goodsUploadData.haveOtherUnit = ((int)haveOtherUnit.No).ToString();
            goodsUploadDList.Add(goodsUploadData);
            return JsonConvert.SerializeObject(goodsUploadDList);
        }

        /// <summary>
        /// Looks up the just-uploaded goods, using the alias as the goods code, and saves the first
        /// id returned. An empty response shows nothing more here, because the send method already
        /// reported it. An empty result list reports that the goods id was not saved.
        /// </summary>
        private void GoodsIdSavingProcessAfterGoodsUpload(long mstId, FMstDynamicData headerData)
        {
            var goodsId = string.Empty;
            var goodsInqByGoodsCodeData = new GoodsInquiryByGoodsCodeData();
            goodsInqByGoodsCodeData.goodsCode = headerData.GetStringTValue(MstColNames.ALias.ToString());
            string goodsInqByGoodsCodeJData = JsonConvert.SerializeObject(goodsInqByGoodsCodeData);
            if (!string.IsNullOrEmpty(goodsInqByGoodsCodeJData))
            {
                URAJSONCreateLogProcess(InterfaceCodes.T144.ToString(), " JSON File Prepared Sucessfully.");
                var goodsInqByCodeResJData = URAHittingProcessbyJSonData(mstId, goodsInqByGoodsCodeJData, InterfaceCodes.T144.ToString());
                if (!string.IsNullOrEmpty(goodsInqByCodeResJData))
                {
                    var res = JsonConvert.DeserializeObject<List<EFRISCodeData>>(goodsInqByCodeResJData);
                    if (res != null && res.Count > 0)
                    {
                        goodsId = res[0].id;
                        // Single quotes in the id are doubled so the SQL string literal stays
                        // intact, and a null id is stored as an empty string.
                        string query = "Insert Into dbo.EFRIS_MstData Values ( " + mstId.ToString() + " , '" + (goodsId ?? string.Empty).Replace("'", "''") + "')";
                        new GetDataBaseResultHelper().ExecuteQueryFromDB(query);
                    }
                    else
                    {
                        MSGHelper messageBox = new MSGHelper();
                        messageBox.MessageBox(MessageType.Information, "Goods uploaded. GoodsId not saved.");
                    }
                }
            }
            else
            {
                MSGHelper messageBox = new MSGHelper();
                messageBox.MessageBox(MessageType.Information, "Goods uploaded. GoodsId not saved.");
            }
        }
        #endregion
    }
}
