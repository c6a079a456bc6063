/*
 * Describes the required Combo column "Price List", bound to PriceListId in MstRates, with choices
 * from the PriceListType master type and duplicate validation on.
 */
using ZenviRex.Enums;
using ZenviRex.MastersData;
using LanvaTo.Masters.MstColumns;

namespace LanvaTo.Masters
{
    public struct PBFDPriceList
    {
        #region Property
        public FMstColumnPropertiesData colData;
        #endregion

        #region Constructor
        public PBFDPriceList(int position,string address)
        {
            // FDataTypes and MstTypeId carry their CalroVio.Enums prefix because this file does
            // not import that namespace. At 300, the width is the largest among these columns.
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColNames.PriceListId.ToString(),
                DataType = CalroVio.Enums.FDataTypes.Combo.ToString(),
                TableName = MstTableNames.MstRates.ToString(),
                TableColumnName = MstColNames.PriceListId.ToString(),
                MstTypeGroup = new CalveRel.Constants.MstType { Id = System.Convert.ToInt64(CalroVio.Enums.MstTypeId.PriceListType) },
                Caption = "Price List",
                IsRequired = true,
                Position = position,
                Address = address,
                Width = 300,
                DuplicateValidation = true
            };
        }
        #endregion
    }
}
