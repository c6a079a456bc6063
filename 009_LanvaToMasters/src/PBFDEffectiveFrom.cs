/*
 * Defines the "Effective From" Date column of the MstRates table as required and flagged for
 * duplicate validation.
 */
using CalroVio.Enums;
using ZenviRex.Enums;
using ZenviRex.MastersData;
using LanvaTo.Masters.MstColumns;

namespace LanvaTo.Masters
{
    public struct PBFDEffectiveFrom
    {
        #region Property
        public FMstColumnPropertiesData colData;
        #endregion

        #region Constructor
        public PBFDEffectiveFrom(int position,string address)
        {
            // IsRequired and DuplicateValidation are only set here; enforcing them is left to
            // whatever reads colData. The same settings appear in PTaxesEFD for MstTaxes, with a
            // width of 150 instead of 110.
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColNames.EffectiveFrom.ToString(),
                DataType = FDataTypes.Date.ToString(),
                TableName = MstTableNames.MstRates.ToString(),
                TableColumnName = MstColNames.EffectiveFrom.ToString(),
                Caption = "Effective From",
                IsRequired = true,
                Position = position,
                Address = address,
                Width = 110,
                DuplicateValidation = true
            };
        }
        #endregion
    }
}
