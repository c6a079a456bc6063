using CalroVio.Enums;
using CalveRel.Constants;

namespace TellaDex.Helpers
{
    /// <summary>
    /// Header button that opens the e-way bill details; the screens' button process matches the
    /// literal column name "EWaybillDetails".
    /// </summary>
    public struct FEWaybillDetails
    {
        public TransColumnPropertiesData colData;

        public FEWaybillDetails(int position, string address)
        {
            this.colData = new TransColumnPropertiesData
            {
                ColumnName = "EWaybillDetails",
                DataType = FDataTypes.Button.ToString(),
                Caption = "E-Waybill Details",
                Position = position,
                Address = address,
                Width = 120
            };
        }
    }
}
