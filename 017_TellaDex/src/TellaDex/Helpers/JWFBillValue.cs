/*
 * Defines the read-only Bill Value column with height 30 and bold 14-point text. It shares its
 * column name with FIBillValue, which differs by a 16-point font, a pink background and a ref
 * overload.
 */
using CalroVio.Enums;
using CalveRel.Constants;
namespace TellaDex.Helpers
{
    public struct JWFBillValue
    {
        public TransColumnPropertiesData colData;
        public JWFBillValue(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.BillValue.ToString(),
                Caption = "Bill Value",
                DataType = FDataTypes.NUM_UP_DOWN_SEQ_NO.ToString(),
                Position = position,
                Address = address,
                IsReadOnly = true,
                Height = 30,
                FontSize=14,
                FontWeight="Bold",
                EditCatogery = EditCatogery.Name.ToString(),
            };
        }
    }
}
