using CalroVio.Enums;
using CalveRel.Constants;

namespace TellaDex.Helpers
{
    /// <summary>
    /// Header checkbox stored as IsEInvoice: ticked, the screen fills the party and tax class
    /// details for the e-invoice (its CheckBoxProcess switches on this column name).
    /// </summary>
    public struct FIsEInvoice
    {
        public TransColumnPropertiesData colData;

        public FIsEInvoice(int position, string address)
        {
            this.colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.IsEInvoice.ToString(),
                DataType = FDataTypes.CheckBox.ToString(),
                Caption = "E-Invoice",
                ToolTip = "Generate E-Invoice (IRN)",
                Position = position,
                Address = address,
                Width = 100
            };
        }
    }
}
