/*
 * Describes the Alias column of a masters grid as metadata held in colData, bound to the Code
 * column of the UniqueMstCode table. The caption starts as "Alias" and becomes "Goods Code" when
 * the ZRAHelper EFRIS check passes.
 */
using CalroVio.Enums;
using ZenviRex.Enums;
using ZenviRex.MastersData;
using LanvaTo.Masters.MstColumns;
using TellaDex.Helpers;

namespace LanvaTo.Masters
{
    public struct PAlias
    {
        #region Property
        /// <summary>
        /// Only the constructor below fills this field, so a default PAlias leaves it unset.
        /// </summary>
        public FMstColumnPropertiesData colData;
        #endregion

        #region Constructor
        public PAlias(int position,string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColNames.ALias.ToString(),
                DataType = FDataTypes.Text.ToString(),
                TableName = MstTableNames.UniqueMstCode.ToString(),
                TableColumnName = MstColNames.Code.ToString(),
                Caption = "Alias",
                Position = position,
                Address = address,
                Width = 200
            };
            // A fresh helper is created on every construction, so the EFRIS check runs once for
            // each PAlias built.
            ZRAHelper zraHelper = new ZRAHelper();
            if (zraHelper.EFRISValidation())
            {
                // This runs after the initializer and so replaces its caption: when
                // EFRISValidation returns true, the column shows "Goods Code" instead of "Alias".
                colData.Caption = "Goods Code";
            }
        }
        #endregion
    }
}
