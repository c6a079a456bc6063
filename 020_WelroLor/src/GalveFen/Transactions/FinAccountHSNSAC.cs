/*
 * Read-only String column captioned "HSN / SAC", whose visibility the caller chooses through
 * isHiden.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using ZenviRex.Helpers;
using System.Windows;

namespace GalveFen.Transactions
{
    public struct FinAccountHSNSAC
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// isHiden is copied straight into IsHidden; name, caption, width 150 and read-only state
        /// are fixed, and no table mapping is set.
        /// </summary>
        public FinAccountHSNSAC(int position, string address, bool isHiden)
        {
            colData = new TransColumnPropertiesData
            {

                ColumnName = FCols.SAC.ToString(),
                DataType = FDataTypes.String.ToString(),
                Caption = "HSN / SAC",
                Position = position,
                Address = address,
                Width = 150,
                IsReadOnly = true,
                IsHidden = isHiden
            };
        }
    }
}
