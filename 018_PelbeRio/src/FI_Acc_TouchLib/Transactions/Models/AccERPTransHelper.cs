/*
 * Supports the touch sales entry header with three jobs. It moves keyboard focus to the product
 * alias combo, or to the product combo when the alias cannot take it. It turns a typed product
 * code into a product selection through a database query. It also expresses a discount amount as a
 * percentage of a value. The focus methods read column settings through the shared designer helper
 * and reach the live controls through the header values, and they only ever call Focus on a
 * ComboBox.
 */
using BelveLin.Helpers;
using CalroVio;
using CalroVio.Enums;
using CalveRel.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Controls;

namespace FI_Acc_TouchLib.Transactions.Models
{
    /// <summary>
    /// Helps with ERP transaction specific functions.
    /// </summary>
    public struct AccERPTransHelper
    {
        /// <summary>
        /// Used by both focus methods to find a header column definition by name within the
        /// configured header column list.
        /// </summary>
        private LandevelDesignerHelper _fdh;
        /// <summary>
        /// Sets focus for Alias field if visible, otherwise sets for Product Name field in Header of Transaction Designer
        /// </summary>
        /// <param name="configData"></param>
        public void ProductOrAliasFocus(FTransFeaturesData configData)
        {
            // Every branch falls back to the product combo when the alias column is not
            // configured, is hidden, has no control, or has a control that is not a ComboBox.
            var alias = _fdh.GetColumnDataByNameAndList(configData.HeaderColsList, FCols.ProductAlias.ToString());
            if (alias != null)
            {
                if (alias.IsHidden)
                {
                    ProductComboFocus(configData);
                }
                else
                {
                    FTransValuesData fvalues = configData._headerData.GetValue(FCols.ProductAlias.ToString());
                    if (fvalues != null && fvalues.Element != null)
                    {
                        if (fvalues.Element is ComboBox)
                        {
                            ((ComboBox)fvalues.Element).Focus();
                        }
                        else
                        {
                            ProductComboFocus(configData);
                        }
                    }
                    else
                    {
                        ProductComboFocus(configData);
                    }
                }
            }
            else
            {
                ProductComboFocus(configData);
            }
        }
        /// <summary>
        /// Sets focus for Product Name in Transaction Designer Header.
        /// </summary>
        /// <param name="configData"></param>
        private void ProductComboFocus(FTransFeaturesData configData)
        {
            // Focus moves only when the product column exists, is visible and has a ComboBox
            // control; otherwise nothing is focused and no error is raised.
            var product = _fdh.GetColumnDataByNameAndList(configData.HeaderColsList, FCols.Product.ToString());
            if (product != null)
            {
                if (!product.IsHidden)
                {
                    FTransValuesData fvalues = configData._headerData.GetValue(FCols.Product.ToString());
                    if (fvalues != null && fvalues.Element != null && fvalues.Element is ComboBox)
                    {
                        ((ComboBox)fvalues.Element).Focus();
                    }
                }
            }
        }
        /// <summary>
        /// Validate product by 'Product Code' field also.
        /// </summary>
        /// <param name="columnData"></param>
        /// <param name="configData"></param>
        /// <returns></returns>
        public FTransFeaturesData CodeProductAddingProcess(TransColumnPropertiesData columnData, FTransFeaturesData configData)
        {
            // When the header product code is empty, no lookup runs and the features object is
            // returned unchanged.
            if (!string.IsNullOrEmpty(configData._headerData.GetStringTValue(FCols.ProductCode.ToString())))
            {
                string query = string.Empty;
                if (!string.IsNullOrEmpty(columnData.GroupValue))
                {
                    // The left join with top(1), ordered by EffectiveFrom descending, keeps the
                    // newest rate row for the header price list that is dated on or before the
                    // transaction date. A product with no such rate still comes back, and isnull
                    // turns its missing rates into zeros. GroupValue is placed inside IN( ), so it
                    // is read as a comma-separated id list that limits matches to those parents.
                    // Doubling single quotes keeps the code within its quoted literal.
                    query = " Select top(1)  m.MstId,m.Name,isnull(a.Rate,0) as Rate,isnull(a.MRP,0) as MRP,isnull(a.DiscRate,0) as DiscRate,isnull(a.Disc,0) as Disc" +
                        " from dbo.Mst m " +
                        " left join dbo.MstRates a on m.MstId=a.MstId And a.PriceListId IN(" + configData._headerData.GetCMDTValue(AccERPColNames.PriceListId.ToString()).Id + ") And a.EffectiveFrom <=('" + configData._headerData.GetDateyyyyMMddTValue(FCols.Date.ToString()) + "') " +
                        " Where m.Code = '" + configData._headerData.GetStringTValue(FCols.ProductCode.ToString()).Replace("'", "''") + "' And TypeId=" + Convert.ToInt32(MstTypeGroups.Product) + " and m.ParentId in (" + columnData.GroupValue + ") And GroupId = 0" +
                        " Order by a.EffectiveFrom desc";
                }
                else
                {
                    // Same lookup without the parent filter, so any product whose code matches is
                    // accepted.
                    query = " Select top(1)  m.MstId,m.Name,isnull(a.Rate,0) as Rate,isnull(a.MRP,0) as MRP,isnull(a.DiscRate,0) as DiscRate,isnull(a.Disc,0) as Disc" +
                        " from dbo.Mst m " +
                        " left join dbo.MstRates a on m.MstId=a.MstId And a.PriceListId IN(" + configData._headerData.GetCMDTValue(AccERPColNames.PriceListId.ToString()).Id + ") And a.EffectiveFrom <=('" + configData._headerData.GetDateyyyyMMddTValue(FCols.Date.ToString()) + "') " +
                        " Where m.Code = '" + configData._headerData.GetStringTValue(FCols.ProductCode.ToString()).Replace("'", "''") + "' And TypeId=" + Convert.ToInt32(MstTypeGroups.Product) + " And GroupId = 0 " +
                        " Order by a.EffectiveFrom desc";
                }
                DataTable data = new GetDataBaseResultHelper().GetDataTableByQuery(query);
                if (data != null && data.Rows.Count > 0)
                {
                    List<CommonMstData> sources = new List<CommonMstData>();
                    for (int i = 0; i < data.Rows.Count; i++)
                    {
                        // Only MstId and Name are read from each row, and each entry is tagged
                        // with the product type.
                        CommonMstData cmbData = new CommonMstData(Convert.ToInt64(data.Rows[i]["MstId"]), data.Rows[i]["Name"].ToString());
                        cmbData.TypeId = Convert.ToInt32(MstTypeGroups.Product);
                        sources.Add(cmbData);
                    }
                    if (sources != null && sources.Count() > 0)
                    {
                        // The query returns at most one row, so the first entry is the match. When
                        // nothing matches, the product already in the header stays as it was.
                        configData._headerData.AssignKeyValue(FCols.Product.ToString(), sources[0]);
                    }
                }
            }
            return configData;
        }
        /// <summary>
        /// Returns disc as a percentage of value, or 0 when value or disc is not positive or when
        /// disc exceeds value. Example: disc 25 and value 200 give 25 / 200 * 100 = 12.5, while
        /// disc 250 and value 200 give 0.
        /// </summary>
        public decimal DiscRateCalculation(decimal disc, decimal value)
        {
            if (value > 0m)
            {
                if (disc > 0m)
                {
                    if (value >= disc)
                    {
                        return ((disc / value) * 100);
                    }
                }
            }
            return 0m;
        }
    }
}
