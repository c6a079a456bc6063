/*
 * Defines a CHECKBOX grid column named from FinColNames.MulitBranch: the constructor fills the
 * public colData with width 100 and the caller's position and address, and binds it to no table.
 */
using CalroVio;
using FDataTypes = CalroVio.Enums.FDataTypes;

namespace GalveFen.Transactions
{
    //Multi Branch 
    public struct MultiBranch
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;

        public MultiBranch(int position, string address)
        {
            colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = FinColNames.MulitBranch.ToString(),
                DataType = FDataTypes.CHECKBOX.ToString(),
                Position = position,
                Address = address,
                Caption = "Mulit Branch",
                Width = 100
            };
        }
    }
}
