/*
 * Hidden, read-only decimal column captioned "Contra A/C Bal", 150 wide, with Unload set and no
 * table mapping.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using System.Windows;
using System.Windows.Controls;

namespace GalveFen.Transactions
{
    public struct FinContraACBal
    {
        public TransColumnPropertiesData colData;
        public FinContraACBal(int position, string address)
        {
            // Unlike the party detail columns, it is not marked as a popup column; otherwise its
            // flags match theirs.
            colData = new TransColumnPropertiesData
            {

                ColumnName = FinColNames.ContraAccBal.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                Caption = "Contra A/C Bal",
                Position = position,
                Address = address,
                Width = 150,
                IsHidden = true,
                IsReadOnly = true,
                Unload = true,
            };
        }
    }
}
