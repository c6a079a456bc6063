using System;
using CalroVio.Enums;

namespace FI_Acc_TouchLib.Transactions
{
    /// <summary>
    /// Hidden Boolean inclusive flag, stored in the Inclusive column of FSecHeader. Its
    /// common-master entry carries the name "1", and it is drawn bold in dark green.
    /// </summary>
    public struct AccInclusive
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public AccInclusive(int position, string address)
        {
            colData = new CalveRel.Constants.TransColumnPropertiesData
            {
                ColumnName = FCols.Inclusive.ToString(),
                DataType = FDataTypes.Boolean.ToString(),
                TableName = FTables.FSecHeader.ToString(),
                TableColumnName = FTableColumns.Inclusive.ToString(),
                CommonMst = new CalveRel.Constants.CommonMstData { Name = "1" },
                Position = position,
                Address = address,
                IsHidden = true,
                ToolTip = "Inclusive",
                EditCatogery=EditCatogery.AccClosed.ToString(),
                Foreground=System.Windows.Media.Colors.DarkGreen.ToString(),
                FontWeight="Bold"
            };
        }
    }
}
