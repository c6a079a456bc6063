/*
 * Describes a hidden payments button linked to the other tab given by the integer value of
 * FOtherTabs.Payments, with a Payments tooltip and a Bisque background.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using System;
using System.Windows.Media;

namespace TellaDex.Helpers
{
    public struct FIPay
    {
        public TransColumnPropertiesData colData;

        public FIPay(int position, string address)
        {
            // It is the only column in this set whose EditCatogery is OnlyNew rather than
            // EditAlways.
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.Pay.ToString(),
                DataType = FDataTypes.Button.ToString(),
                OtherTabId = Convert.ToInt32(FOtherTabs.Payments),
                Position = position,
                Address = address,

                ToolTip = "Payments",
                IsHidden = true,
                EditCatogery = EditCatogery.OnlyNew.ToString(),
                Background = Colors.Bisque.ToString()

            };
        }
    }
}
