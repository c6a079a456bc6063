/*
 * Loads, for each loyalty card type, the latest point definition that took effect on or before a
 * given date, and returns each one as a LoyalityCardsDefinationData. The SQL ranks the rows of
 * each card type by effective date in a temp table and keeps only the top row. Each kept row's
 * numeric columns are converted. An optional JSON column is also unpacked into sale-value ranges
 * with discount rates.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using BelveLin.Helpers;

namespace FI_TransDesigner.Loyalti
{
   public  class AssignLoyalityDefination
    {
        //Gets Loyalty points. 
        public ObservableCollection<LoyalityCardsDefinationData> LoyaltiPointsValueProcess(string date)
        {
            var loyalityCardsDefinationDatasList = new ObservableCollection<LoyalityCardsDefinationData>();


            // Single quotes in the date are doubled so the value stays inside the SQL literal, and
            // a null date becomes an empty string. The ranking keeps the newest row per card type;
            // for example, with rows dated 01-01 and 01-06 and a date of 15-06, only the 01-06 row
            // has RNo 1.
            var LcardloyalityPointDefId = " select  TransId,Convert(nvarchar,EffectiveDate,105) as EffectiveDate,LCardType,ForSaleValue," +
              "Points,PointValue,MinRedimPoints,MaxRedimPoints,ByDiscRate,SaleValuesByDiscRate," +
              " ROW_NUMBER() over(partition by LCardType  order by EffectiveDate desc) as RNo  into #temp \r\n from  dbo.FLoyalityPointDef" +
              " Where EffectiveDate <= '" + (date ?? string.Empty).Replace("'", "''") + "' " +
              " order by EffectiveDate desc " +
              " select * from #temp where RNo = 1\r\ndrop table #temp";
            var dataTable = (new BelveLin.Helpers.GetDataBaseResultHelper()).GetDataTableByQuery(LcardloyalityPointDefId);

            if (dataTable != null && dataTable.Rows.Count > 0)
            {
                for (var i = 0; i < dataTable.Rows.Count; i++)
                {
                    var loyalityCardsDefinationData = new LoyalityCardsDefinationData();
                    // Style 105 returns the date as dd-mm-yyyy text, so it is parsed with that
                    // exact format and the invariant culture.
                    loyalityCardsDefinationData.EffectiveDate = DateTime.ParseExact(dataTable.Rows[i]["EffectiveDate"].ToString(), "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    // Each cell goes through ToString before conversion, so these columns must
                    // hold parseable numbers; a null cell gives an empty string, which Convert
                    // rejects.
                    loyalityCardsDefinationData.LCardType = Convert.ToInt64(dataTable.Rows[i]["LCardType"].ToString());
                    loyalityCardsDefinationData.ForSaleValue = Convert.ToDecimal(dataTable.Rows[i]["ForSaleValue"].ToString());
                    loyalityCardsDefinationData.Points = Convert.ToDecimal(dataTable.Rows[i]["Points"].ToString());
                    loyalityCardsDefinationData.PointValue = Convert.ToDecimal(dataTable.Rows[i]["PointValue"].ToString());
                    loyalityCardsDefinationData.MinRedimPoints = Convert.ToDecimal(dataTable.Rows[i]["MinRedimPoints"].ToString());
                    loyalityCardsDefinationData.MaxRedimPoints = Convert.ToDecimal(dataTable.Rows[i]["MaxRedimPoints"].ToString());
                    if (dataTable.Columns.Contains("ByDiscRate"))
                    {
                        
                        // ByDiscRate must hold integer text when the column is present.
                        loyalityCardsDefinationData.LByDiscRate = Convert.ToInt32(dataTable.Rows[i]["ByDiscRate"].ToString());
                    }

                    // The JSON is expected to be an object with a SaleValues property whose value
                    // is text. That text is parsed again to reach a SaleValuesData array. An empty
                    // column leaves SaleValuesByDiscRateList untouched.
                    if (dataTable.Columns.Contains("SaleValuesByDiscRate") &&  !(string.IsNullOrEmpty(dataTable.Rows[i]["SaleValuesByDiscRate"].ToString())))
                    {
                        foreach (var jProperty in Newtonsoft.Json.Linq.JObject.Parse(dataTable.Rows[i]["SaleValuesByDiscRate"].ToString()).Properties())
                        {
                            if (jProperty.Name.Equals("SaleValues"))
                            {
                                var saleValuesListObj = (new BelveLin.Helpers.JSONHelper()).GetJObjectByString(jProperty.Value.ToString())["SaleValuesData"];
                                if ((object)saleValuesListObj != null)
                                {
                                    // The list is created only when SaleValuesData exists, so
                                    // without it the property keeps whatever
                                    // LoyalityCardsDefinationData starts with.
                                    loyalityCardsDefinationData.SaleValuesByDiscRateList = new List<LoyalitySaleValuesByDiscRate>();
                                    // Every element must be an object with FromSaleValue,
                                    // ToSaleValue and DiscRate; the JSON key DiscRate is stored as
                                    // LDiscRate.
                                    foreach (Newtonsoft.Json.Linq.JObject values in saleValuesListObj.Children())
                                    {
                                        var loyalitySaleValuesByDiscRate = new LoyalitySaleValuesByDiscRate();
                                        loyalitySaleValuesByDiscRate.FromSaleValue = (decimal)values["FromSaleValue"];
                                        loyalitySaleValuesByDiscRate.ToSaleValue = (decimal)values["ToSaleValue"];
                                        loyalitySaleValuesByDiscRate.LDiscRate = (decimal)values["DiscRate"];
                                        loyalityCardsDefinationData.SaleValuesByDiscRateList.Add(loyalitySaleValuesByDiscRate);
                                    }
                                }
                            }
                        }
                    }
                    // Entries keep the order in which the query returned the rows.
                    loyalityCardsDefinationDatasList.Add(loyalityCardsDefinationData);
                }
            }

            return loyalityCardsDefinationDatasList;
        }
    }
}
