/*
 * Builds the column settings for a transaction's price list: a master-part field captioned Price
 * List, edited as a Normal field.
 */
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using fi = CalroVio.Enums;

namespace FI_Acc_TouchLib.Transactions
{
    /// <summary>
    /// Hidden price-list lookup from the PriceList master group, stored as PriceListId in the
    /// header table AccHeader.
    /// </summary>
    public struct AccPriceList
    {
        /// <summary>
        /// colData is a reference type, so copies of this struct share the one settings object
        /// built in the constructor.
        /// </summary>
        public TransColumnPropertiesData colData;

        #region Constructor

        public AccPriceList(int position, string address)
        {
            // The column name comes from AccERPColNames, while the table and storage column come
            // from the fi enums; the group id is the numeric value of MstTypeGroups.PriceList,
            // converted to long.
            colData = new TransColumnPropertiesData
            {
                ColumnName = Transactions.AccERPColNames.PriceListId.ToString(),
                DataType = fi.FDataTypes.MasterPart.ToString(),
                Caption = "Price List",
                MstTypeGroup = new MstType { Id = System.Convert.ToInt64(fi.MstTypeGroups.PriceList) },
                TableName =fi.FTables.AccHeader.ToString(),
                TableColumnName = fi.FTableColumns.PriceListId.ToString(),
                Position = position,
                Address = address,
                IsHidden = true,
                EditCatogery=fi.EditCatogery.Normal.ToString(),
            };

            if (new FVersionHelper().CheckVersion()) { colData.IsHidden = true; }
        }

        #endregion
    }
}
