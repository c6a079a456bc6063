/*
 * Describes the MB column as a two-decimal value, 60 wide, whose visibility the caller chooses.
 */
using CalroVio.Enums;
using CalveRel.Constants;

namespace TellaDex.Helpers
{
    public struct FIMBAdd
    {
        public TransColumnPropertiesData colData;

        /// <summary>
        /// isHiden has no default here, so every call must state whether the column is hidden.
        /// </summary>
        public FIMBAdd(
          int position,
          string address,
          bool isHiden) => this.colData = new TransColumnPropertiesData()
          {
              ColumnName = FCols.MBAdd.ToString(),
              Caption = "MB",
              DataType = FDataTypes.DecimalPointTwo.ToString(),
              Position = position,
              Address = address,
              Width = 60.0,
              IsHidden = isHiden
          };
    }
}
