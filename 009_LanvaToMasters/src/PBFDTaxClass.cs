/*
 * Describes the required Combo column "Tax Class" in the MstTaxes table, with choices from the
 * TaxClassId master type and duplicate validation on.
 */
using CalroVio.Enums;
using ZenviRex.Enums;
using ZenviRex.MastersData;
using LanvaTo.Masters.MstColumns;

namespace LanvaTo.Masters
{
    public struct PBFDTaxClass
    {
        #region Property
        public FMstColumnPropertiesData colData;
        #endregion

        #region Constructor
        public PBFDTaxClass(int position,string address)
        {
            // TableColumnName comes from MstTableColumnNames.TaxClassId, not MstColNames, so the
            // stored column name can differ from ColumnName, which is TaxClass.
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColNames.TaxClass.ToString(),
                DataType = FDataTypes.Combo.ToString(),
                TableName = MstTableNames.MstTaxes.ToString(),
                TableColumnName = MstTableColumnNames.TaxClassId.ToString(),
                MstTypeGroup = new CalveRel.Constants.MstType { Id = System.Convert.ToInt64(MstTypeId.TaxClassId) },
                Caption = "Tax Class",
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
