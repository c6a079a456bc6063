/*
 * Defines a hidden, read-only Text column captioned Time, named from FCols.Time.
 */
using CalveRel.Constants;
using fi = CalroVio.Enums;

namespace FI_Acc_TouchLib.Transactions
{
    public struct AccTime
    {
        public TransColumnPropertiesData colData;

        #region Constructor

        public AccTime(int position, string address)
        {
            // Time is kept as Text rather than as a Date column like AccDate, and no table binding
            // or width is given.
            colData = new TransColumnPropertiesData
            {
                ColumnName = fi.FCols.Time.ToString(),
                DataType = fi.FDataTypes.Text.ToString(),
                Caption = "Time",
                Position = position,
                Address = address,
                IsHidden = true,
                IsReadOnly = true,
            };
        }

        #endregion
    }
}
