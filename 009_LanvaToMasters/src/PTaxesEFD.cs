/*
 * Defines the required Date column "Effective From" in the MstTaxes table, with duplicate
 * validation on.
 */
using CalroVio.Enums;
using ZenviRex.Enums;
using ZenviRex.MastersData;
using LanvaTo.Masters.MstColumns;

namespace LanvaTo.Masters
{
    public struct PTaxesEFD
    {
        #region Property
        public FMstColumnPropertiesData colData;
        #endregion

        #region Constructor
        public PTaxesEFD(int position,string address)
        {
            // It matches PBFDEffectiveFrom except for the table, MstTaxes instead of MstRates, and
            // a width of 150 instead of 110.
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColNames.EffectiveFrom.ToString(),
                DataType = FDataTypes.Date.ToString(),
                TableName = MstTableNames.MstTaxes.ToString(),
                TableColumnName = MstColNames.EffectiveFrom.ToString(),
                Caption = "Effective From",
                IsRequired = true,
                Position = position,
                Address = address,
                Width = 150,
                DuplicateValidation = true
            };
        }
        #endregion
    }
}
