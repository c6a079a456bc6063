/*
 * Defines the grid column for a read-only decimal field captioned "Rate", 100 wide. The
 * constructor fills colData once from the caller's position and section address, and callers copy
 * colData into a section's column list.
 */
using CalroVio.Enums;
using CalveRel.Constants;

namespace WelroLor.Transactions
{
   public struct CYRARELBarRate
    {
        public TransColumnPropertiesData colData;
        public CYRARELBarRate(int position, string address)
        {
            this.colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.BarRate.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                Position = position,
                Address = address,
                Caption = "Rate",
                Width = 100,
                IsReadOnly=true,


            };
        }
    }
}
