/*
 * Describes a hidden HSN text column, 150 wide. Unlike FIProductHSN, it sets no caption or
 * read-only flag and cannot be made visible through its constructor.
 */
using CalroVio.Enums;
using CalveRel.Constants;

namespace TellaDex.Helpers
{
    public struct FHSN
    {
        public TransColumnPropertiesData colData;

        public FHSN(System.Int32 position, System.String address)
        {
            this.colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.ProductHSN.ToString(),
                DataType = FDataTypes.VarChar.ToString(),
                Position = position,
                Address = address,
                Width = 150.0,                
                IsHidden = true
            };
        }
    }
}
