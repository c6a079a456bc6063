/*
 * Describes a checkbox column named RenewalHistory, 80 wide, with a short caption and a longer
 * tooltip.
 */
using CalroVio.Enums;
using TransDataModel = CalveRel.Constants.TransColumnPropertiesData;

namespace PririTix.Helpers
{
    public struct Soc_DepRenewalHistory
    {
        public TransDataModel colData;

        /// <summary>
        /// The caption is only DRH, and the fuller wording is in ToolTip. No TableName is set, so
        /// the column has no table mapping.
        /// </summary>
        public Soc_DepRenewalHistory(int position, string address)
        {
            colData = new TransDataModel
            {
                ColumnName = SocERPCols.RenewalHistory.ToString(),
                DataType = FDataTypes.FCheckBox.ToString(),
                Caption = "DRH",
                Position = position,
                Address = address,
                ToolTip = "Deposit Renewal history",
                Width = 80
            };
        }
    }
}
