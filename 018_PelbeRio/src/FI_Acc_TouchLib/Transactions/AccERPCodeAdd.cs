/*
 * Builds a hidden 80-wide button column captioned Add. The constructor builds colData from
 * position and address.
 */
using CalroVio.Enums;


namespace FI_Acc_TouchLib.Transactions
{
    public struct AccERPCodeAdd
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public AccERPCodeAdd(int position, string address)
        {
            // Unlike AccERPAdd, this button is hidden, has a caption and leaves DisableEnterKey
            // unset.
            colData = new CalveRel.Constants.TransColumnPropertiesData
            {
                ColumnName = AccERPColNames.CodeAdd.ToString(),
                Caption = "Add",
                IsHidden = true,
                DataType = FDataTypes.Button.ToString(),
                Position = position,
                Address = address,
                Width=80
            };
        }

    }
}
