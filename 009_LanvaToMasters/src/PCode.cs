/*
 * Describes the Code column, whose caption becomes "Commodity CategoryId" when the ZRAHelper EFRIS
 * check passes.
 */
using CalroVio.Enums;
using ZenviRex.Enums;
using ZenviRex.MastersData;
using TellaDex.Helpers;


namespace LanvaTo.Masters
{
    public struct PCode
    {
        #region Property
        public FMstColumnPropertiesData colData;
        #endregion

        #region Constructor
        public PCode(int position, string address)
        {
            // ColumnName comes from FMstCols rather than MstColNames, and no table is set.
            colData = new FMstColumnPropertiesData
            {
                ColumnName = FMstCols.Code.ToString(),
                Caption = "Code",
                DataType = FDataTypes.Text.ToString(),
                Width = 200,
                Position = position,
                Address = address
            };
            // The helper is created per construction, and its result overwrites the caption set
            // just above.
            ZRAHelper zraHelper = new ZRAHelper();
            if (zraHelper.EFRISValidation())
            {
                colData.Caption = "Commodity CategoryId";
            }
        }
        #endregion
    }
}
