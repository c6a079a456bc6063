/*
 * Shared helpers for transaction screens: loading a product's units into a grid combo, filling
 * header rate fields from a typed product code, turning a discount amount into a percentage, and
 * checking whether rows may be added. Each public method stands alone and reads either the
 * database, through GetDataBaseResultHelper, or the login session options. None of them writes
 * state into the struct between calls.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using System.Collections.Generic;
using System.Linq;

namespace SyvoDex.Transactions
{
    public struct AccERPTransHelper
    {
        LandevelDesignerHelper _fdh;

        #region GetProductWiseUnits
        /// <summary>
        /// Builds the UnitId combo list for one product. The base unit comes first, then
        /// alternative units not already listed, so a unit that is both base and alternative
        /// appears once. Each entry's Tag holds the product id as text. When the product has no
        /// units, an empty list is still assigned, so the combo ends up with no choices.
        /// </summary>
        public void GetProductWiseUnits(long productId, BFD bfd)
        {
            List<CommonMstData> CMDatas = new List<CommonMstData>();
            string query = "select BaseUnitId as Id, dbo.MstName(BaseUnitId) as Name into #tempUnits\r\nfrom dbo.MstBaseUnit\r\nWhere MstId = " + productId + "\r\nInsert into #tempUnits\r\nselect AlternativeUnitId as Id, dbo.MstName(AlternativeUnitId) as Name From dbo.MstAlternativeUnits\r\nwhere MstId = " + productId + " and AlternativeUnitId not in(select Id from dbo.#tempUnits)\r\nselect* from #tempUnits\r\ndrop table #tempUnits";
            var dt = new BelveLin.Helpers.GetDataBaseResultHelper().GetDataTableByQuery(query);
            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    CommonMstData data = new CommonMstData();
                    data.Name = dt.Rows[i]["Name"].ToString();
                    data.Id = System.Convert.ToInt64(dt.Rows[i]["Id"]);
                    data.Tag = productId.ToString();
                    CMDatas.Add(data);
                }
            }
            new FIDevExpHelper().AssignListToCombobox(bfd, "UnitId", CMDatas);
        }
        #endregion GetProductWiseUnits

        #region ProductOrAliasFocus
        /// <summary>
        /// Focuses the product strip, the group that holds the strip's product (ProductId,
        /// AccHeaderProduct); a screen without one (the sales return against invoice, the sales
        /// order cancellation) keeps its focus.
        /// </summary>
        public void ProductOrAliasFocus(FTransFeaturesData configData)
        {
            TransColumnPropertiesData product = configData.HeaderColsList.FirstOrDefault(x => x.ColumnName == FCols.ProductId.ToString());
            if (product != null)
            {
                new FControlsFocusHelper().ScreenOpenFirstControlGotFocus(configData, product.Address);
            }
        }
        private void ProductComboFocus(FTransFeaturesData configData)
        {
            TransColumnPropertiesData cData = _fdh.GetColumnDataByNameAndList(configData.HeaderColsList, FCols.ProductId.ToString());
            if (cData != null && !cData.IsHidden)
            {
                FTransValuesData item = configData._headerData.GetValue(FCols.ProductId.ToString());
                if (item != null && item.Element != null && item.Element is System.Windows.Controls.ComboBox)
                {
                    ((System.Windows.Controls.ComboBox)item.Element).Focus();
                }
            }
        }
        #endregion ProductOrAliasFocus

        #region CodeProductAddingProcess
        /// <summary>
        /// Does nothing unless ProductCode holds text, and returns the same configData either way.
        /// The lookup finds the product with that code, limited to the parent ids in
        /// columnData.GroupValue when that is set. It joins the product to its rate in the header's
        /// price list that is effective on or before the voucher date, and top(1) with
        /// EffectiveFrom descending picks the latest such rate.
        /// </summary>
        public FTransFeaturesData CodeProductAddingProcess(TransColumnPropertiesData columnData, FTransFeaturesData configData)
        {
            if (!string.IsNullOrEmpty(configData._headerData.GetStringTValue(FCols.ProductCode.ToString())))
            {
                string MasterPricing = string.Empty;
                if (!string.IsNullOrEmpty(columnData.GroupValue))
                {
                    // Single quotes in the typed code are doubled so the code stays one SQL string
                    // literal; the left join keeps a product with no rate, and isnull turns its
                    // pricing columns into 0.
                    MasterPricing = " Select top(1)  m.MstId,m.Name,isnull(a.Rate,0) as Rate,isnull(a.MRP,0) as MRP,isnull(a.DiscRate,0) as DiscRate,isnull(a.Disc,0) as Disc from dbo.Mst m  left join dbo.MstRates a on m.MstId=a.MstId And a.PriceListId IN(" + configData._headerData.GetCMDTValue(AccERPColNames.PriceListId.ToString()).Id.ToString() + ") And a.EffectiveFrom <=('" + configData._headerData.GetDateyyyyMMddTValue(FCols.VoucherDate.ToString()) + "') Where m.Code = '" + configData._headerData.GetStringTValue(FCols.ProductCode.ToString()).Replace("'", "''") + "' And TypeId=1119 and m.ParentId in (" + columnData.GroupValue + ") And GroupId = 0 Order by a.EffectiveFrom desc";
                }
                else
                {
                    MasterPricing = " Select top(1)  m.MstId,m.Name,isnull(a.Rate,0) as Rate,isnull(a.MRP,0) as MRP,isnull(a.DiscRate,0) as DiscRate,isnull(a.Disc,0) as Disc from dbo.Mst m  left join dbo.MstRates a on m.MstId=a.MstId And a.PriceListId IN(" + configData._headerData.GetCMDTValue(AccERPColNames.PriceListId.ToString()).Id.ToString() + ") And a.EffectiveFrom <=('" + configData._headerData.GetDateyyyyMMddTValue(FCols.VoucherDate.ToString()) + "') Where m.Code = '" + configData._headerData.GetStringTValue(FCols.ProductCode.ToString()).Replace("'", "''") + "' And TypeId=1119 And GroupId = 0 Order by a.EffectiveFrom desc";
                }
                var dt = new BelveLin.Helpers.GetDataBaseResultHelper().GetDataTableByQuery(MasterPricing);
                if (dt != null && dt.Rows.Count > 0)
                {
                    List<CommonMstData> cmData = new List<CommonMstData>();
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        CommonMstData stockdata = new CommonMstData(System.Convert.ToInt64(dt.Rows[i]["MstId"]), dt.Rows[i]["Name"].ToString());
                        stockdata.TypeId = System.Convert.ToInt32(MstTypeGroups.Product);
                        cmData.Add(stockdata);
                    }
                    // With top(1), at most one row comes back, so cmData[0] and row 0 are the same
                    // product: its id and name go to CodeProductId and its pricing goes to Rate,
                    // MRP, DiscRate and Disc.
                    if (cmData != null && cmData.Count() > 0)
                    {
                        configData._headerData.AssignKeyValue(FCols.CodeProductId.ToString(), cmData[0]);
                        configData._headerData.AssignKeyValue(FCols.Rate.ToString(), dt.Rows[0]["Rate"]);
                        configData._headerData.AssignKeyValue(FCols.MRP.ToString(), dt.Rows[0]["MRP"]);
                        configData._headerData.AssignKeyValue(FCols.DiscRate.ToString(), dt.Rows[0]["DiscRate"]);
                        configData._headerData.AssignKeyValue(FCols.Disc.ToString(), dt.Rows[0]["Disc"]);
                    }
                }
            }
            return configData;
        }
        #endregion CodeProductAddingProcess

        #region DiscRateCalculation
        /// <summary>
        /// Gives disc as a percentage of value; e.g. disc 25 on value 200 gives 25 / 200 × 100 =
        /// 12.5. It returns 0 when either input is zero or negative, or when the discount exceeds
        /// the value, so the result never goes above 100.
        /// </summary>
        public decimal DiscRateCalculation(decimal disc, decimal value)
        {
            if (value > 0 && disc > 0 && value >= disc)
            {
                return (disc / value) * 100;
            }
            return 0;
        }
        #endregion DiscRateCalculation

        #region ValidationForRowAdding
        /// <summary>
        /// Row adding is allowed only when the user's EnableRowAdding option is on and the
        /// session's first connection is not a cloud one.
        /// </summary>
        public bool ValidationForRowAdding()
        {
            if (FI_SessionLib.Constants.LoginUserOptions.EnableRowAdding && !FI_SessionLib.Constants.LoginUserSession.ConnStr1IsCloud)
            {
                return true;
            }
            return false;
        }
        #endregion ValidationForRowAdding
    }
}
