/*
 * Describes the hidden RSP columns of a transaction grid as two pairs, each made of a Double value
 * column 85 wide and a "Fill" AddButton 55 wide. The first pair holds the RSP margin and the
 * second the RSP discount rate. Each struct wraps a single TransColumnPropertiesData in colData,
 * set from the caller's position and address. None of these columns sets a popup flag, an edit
 * category or a table mapping. Both buttons are captioned "Fill", so only their column names,
 * RSPMarginFill and RSPDiscRateFill, tell them apart.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using FI_SessionLib.Constants;

namespace TellaDex.Helpers
{
    public struct FIRSPMargin
    {
        public TransColumnPropertiesData colData;

        public FIRSPMargin(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.RSPMargin.ToString(),
                DataType = FDataTypes.Double.ToString(),
                Caption = "RSP Margin",
                Position = position,
                Address = address,
                IsHidden = true,
                Width = 85
            };
        }
    }
    /// <summary>
    /// Describes the Fill button paired with the RSP margin. It is hidden and 55 wide.
    /// </summary>
    public struct FIRSPMarginFill
    {
        public TransColumnPropertiesData colData;

        public FIRSPMarginFill(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.RSPMarginFill.ToString(),
                DataType = FDataTypes.AddButton.ToString(),
                Caption = "Fill",
                Position = position,
                Address = address,
                IsHidden = true,
                Width = 55
            };
        }
    }
    /// <summary>
    /// Describes the RSP discount rate, captioned "RSP DiscRate". It is a hidden Double 85 wide.
    /// </summary>
    public struct FIRSPDiscPercentage
    {
        public TransColumnPropertiesData colData;

        public FIRSPDiscPercentage(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.RSPDiscPercentage.ToString(),
                DataType = FDataTypes.Double.ToString(),
                Caption = "RSP DiscRate",
                Position = position,
                Address = address,
                IsHidden = true,
                Width = 85
            };
        }
    }
    /// <summary>
    /// Describes the Fill button paired with the RSP discount rate. Its column name is
    /// RSPDiscRateFill.
    /// </summary>
    public struct FIRSPDiscRateFill
    {
        public TransColumnPropertiesData colData;

        public FIRSPDiscRateFill(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.RSPDiscRateFill.ToString(),
                DataType = FDataTypes.AddButton.ToString(),
                Caption = "Fill",
                Position = position,
                Address = address,
                IsHidden = true,
                Width = 55
            };
        }
    }
}
