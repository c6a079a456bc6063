/*
 * Describes the colour column, picked from the Colours master-type group and 100 wide, whose
 * editor type follows the read-only flag.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using System;

namespace TellaDex.Helpers
{
    public struct FIColour
    {
        public TransColumnPropertiesData colData;

        /// <summary>
        /// The ref overload needs both flags passed explicitly; it builds at the current position
        /// and advances the caller's counter by one.
        /// </summary>
        public FIColour(ref int position, string address, bool isReadOnly, bool isHidden) : this(position++, address, isReadOnly, isHidden)
        {
        }

        public FIColour(int position, string address, bool isReadOnly = false, bool isHidden = false)
        {
            this.colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.FgColour.ToString(),
                Caption = "Colour",
                MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeGroups.Colours) },
                Position = position,
                Address = address,
                IsHidden = isHidden,
                Width = 100,
                IsReadOnly = isReadOnly
            };

            // Read-only gives a GeneralList column, editable gives a master-type popup; for
            // example isReadOnly false yields Popup_MasterType.
            if (isReadOnly)
                colData.DataType = FDataTypes.GeneralList.ToString();
            else
                colData.DataType = FDataTypes.Popup_MasterType.ToString();
        }
    }
}
