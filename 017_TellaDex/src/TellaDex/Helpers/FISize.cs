/*
 * Describes the size column, chosen from the Sizes master-type group and 100 wide, whose editor
 * type tracks the read-only flag.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using System;

namespace TellaDex.Helpers
{
    public struct FISize
    {
        public TransColumnPropertiesData colData;

        /// <summary>
        /// Both flags must be passed here; the column takes the caller's position and the counter
        /// advances, so 2 becomes 3.
        /// </summary>
        public FISize(ref int position, string address, bool isReadOnly, bool isHidden) : this(position++, address, isReadOnly, isHidden)
        {
        }

        public FISize(int position, string address, bool isReadOnly = false, bool isHidden = false)
        {
            this.colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.FgSize.ToString(),
                Caption = "Size",
                MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeGroups.Sizes) },
                Position = position,
                Address = address,
                IsHidden = isHidden,
                Width = 100,
                IsReadOnly = isReadOnly
            };

            // True gives a GeneralList column, false a Popup_MasterType picker.
            if (isReadOnly)
                colData.DataType = FDataTypes.GeneralList.ToString();
            else
                colData.DataType = FDataTypes.Popup_MasterType.ToString();
        }
    }
}
