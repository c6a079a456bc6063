/*
 * Defines the Roundoff Type master combo over the ROUNDOFF_TYPE group, bound to RoundoffTypeId in
 * FSecHeader, shown on light pink and tagged Rev_17_3. JWFHRoundoffType binds the same table
 * column but names its column RoundoffTypeId, whereas this one uses RoundoffType.
 */
using System.Windows.Media;
using CalroVio.Enums;
using CalveRel.Constants;

namespace TellaDex.Helpers
{
    public struct FIRoundoffType
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// The current position goes to the column, and the caller's counter advances by one.
        /// </summary>
        public FIRoundoffType(ref int position, string address) : this(position++, address)
        {
        }

        public FIRoundoffType(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.RoundoffType.ToString(),
                Caption = "Roundoff Type",
                DataType = FDataTypes.MST_CMB.ToString(),
                TableName = FTables.FSecHeader.ToString(),
                TableColumnName = FTableColumns.RoundoffTypeId.ToString(),
                MstTypeGroup = new MstType { Id = System.Convert.ToInt64(MstTypeGroups.ROUNDOFF_TYPE) },
                Position = position,
                Address = address,
                EditCatogery = EditCatogery.Name.ToString(),
                Version = System.Convert.ToInt32(FVersion.Rev_17_3),
                IsPopupColumn = true,
                Background = Colors.LightPink.ToString()
            };
        }
    }
}
