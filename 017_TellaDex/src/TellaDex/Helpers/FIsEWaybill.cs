using CalroVio.Enums;
using CalveRel.Constants;

namespace TellaDex.Helpers
{
    /// <summary>
    /// Header checkbox stored as IsEWaybill: ticked, the screen adds the e-way bill columns to the
    /// header and fills their defaults (its CheckBoxProcess switches on this column name).
    /// </summary>
    public struct FIsEWaybill
    {
        public TransColumnPropertiesData colData;

        public FIsEWaybill(int position, string address)
        {
            this.colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.IsEWaybill.ToString(),
                DataType = FDataTypes.CheckBox.ToString(),
                Caption = "E-Waybill",
                ToolTip = "Generate E-Waybill",
                Position = position,
                Address = address,
                Width = 100
            };
        }
    }
}
