/*
 * Describes a hidden, read-only double column for available points, tagged with the Loyalty
 * version and flagged as a popup column.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using System;
using System.Windows.Media;

namespace TellaDex.Helpers
{
    public struct FIAvailablePoints
    {
        public TransColumnPropertiesData colData;

        public FIAvailablePoints(int position, string address)
        {
            // Colors.LightCoral.ToString() gives the color as hex text, so Background holds a
            // string rather than a brush; font size and weight are likewise plain values.
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.AvailPoints.ToString(),
                DataType = FDataTypes.Numeric_Double.ToString(),
                Position = position,
                Address = address,
                Caption = "Available Points",
                IsHidden = true,
                IsReadOnly = true,
                Version = Convert.ToInt32(FVersion.Loyalty),
                IsPopupColumn = true,
                Background = Colors.LightCoral.ToString(),
                FontSize = 14,
                FontWeight = "Bold"
            };
        }
    }
}
