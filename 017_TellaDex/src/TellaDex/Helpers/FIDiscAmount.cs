/*
 * Describes the hidden discount columns of a transaction grid as four pairs, each made of a double
 * value column 85 wide and a "Fill" AddButton 55 wide. The pairs cover the discount amount, the
 * discount rate, the additional discount rate and the additional discount amount. Every struct
 * keeps one TransColumnPropertiesData in colData, filled from the caller's position and address.
 * The four additional-discount columns also set IsPopupColumn, and the plain discount columns do
 * not. No column here sets a table mapping or an edit category. Since all four Fill buttons share
 * the caption "Fill", only their ColumnName values tell them apart.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using FI_SessionLib.Constants;

namespace TellaDex.Helpers
{
    /// <summary>
    /// Describes the discount amount, captioned "Disc". It is a hidden Double column 85 wide with
    /// no table mapping.
    /// </summary>
    public struct FIDiscAmount
    {
        public TransColumnPropertiesData colData;
        public FIDiscAmount(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.DiscAmount.ToString(),
                DataType = FDataTypes.Double.ToString(),
                Caption = "Disc",
                IsHidden = true,
                Position = position,
                Address = address,
                Width = 85
            };
        }
    }
    /// <summary>
    /// Describes the Fill button that sits beside the discount amount. It is a hidden AddButton 55
    /// wide.
    /// </summary>
    public struct FIDiscAmountFill
    {
        public TransColumnPropertiesData colData;
        public FIDiscAmountFill(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.DiscAmountFill.ToString(),
                DataType = FDataTypes.AddButton.ToString(),
                Caption = "Fill",
                IsHidden = true,
                Position = position,
                Address = address,
                Width = 55
            };
        }
    }
    /// <summary>
    /// Describes the discount rate, captioned "Disc Rate". It has the same type, width and hidden
    /// state as the discount amount.
    /// </summary>
    public struct FIDiscPercentage
    {
        public TransColumnPropertiesData colData;
        public FIDiscPercentage(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.DiscPercentage.ToString(),
                DataType = FDataTypes.Double.ToString(),
                Caption = "Disc Rate",
                Position = position,
                Address = address,
                IsHidden = true,
                Width = 85
            };
        }
    }
    /// <summary>
    /// Describes the Fill button for the discount rate. Its column name is DiscPersFill, and it is
    /// hidden and 55 wide like the other Fill buttons.
    /// </summary>
    public struct FIDiscPersFill
    {
        public TransColumnPropertiesData colData;
        public FIDiscPersFill(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.DiscPersFill.ToString(),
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
    /// Describes the additional discount rate, captioned "Addl DiscRate". It matches the plain rate
    /// column but is also marked as a popup column.
    /// </summary>
    public struct FIAddlDiscPercentage
    {
        public TransColumnPropertiesData colData;
        public FIAddlDiscPercentage(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.AddlDiscPercentage.ToString(),
                DataType = FDataTypes.Double.ToString(),
                Caption = "Addl DiscRate",
                Position = position,
                Address = address,
                IsHidden = true,
                Width = 85,
                IsPopupColumn = true
            }; 
        }
    }
    /// <summary>
    /// Describes the Fill button for the additional discount rate. It is hidden, 55 wide and a
    /// popup column.
    /// </summary>
    public struct FIAddlDiscPersFill
    {
        public TransColumnPropertiesData colData;
        public FIAddlDiscPersFill(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.AddlDiscPersFill.ToString(),
                DataType = FDataTypes.AddButton.ToString(),
                Caption = "Fill",
                Position = position,
                Address = address,
                IsHidden = true,
                Width = 55,
                IsPopupColumn = true
            };
        }
    }
    /// <summary>
    /// Describes the additional discount amount, captioned "Addl Disc". It is hidden, 85 wide and a
    /// popup column.
    /// </summary>
    public struct FIAddlDiscAmount
    {
        public TransColumnPropertiesData colData;
        public FIAddlDiscAmount(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.AddlDiscAmount.ToString(),
                DataType = FDataTypes.Double.ToString(),
                Caption = "Addl Disc",
                IsHidden = true,
                Position = position,
                Address = address,
                Width = 85,
                IsPopupColumn = true
            };
        }
    }
    /// <summary>
    /// Describes the Fill button for the additional discount amount. It is hidden, 55 wide and a
    /// popup column, which completes the fourth pair.
    /// </summary>
    public struct FIAddlDiscAmountFill
    {
        public TransColumnPropertiesData colData;
        public FIAddlDiscAmountFill(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.AddlDiscAmountFill.ToString(),
                DataType = FDataTypes.AddButton.ToString(),
                Caption = "Fill",
                IsHidden = true,
                Position = position,
                Address = address,
                Width = 55,
                IsPopupColumn = true
            };
        }
    }




}
