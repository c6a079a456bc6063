/*
 * Describes the fashion column, chosen from the Fashions master-type group and 100 wide, with
 * read-only and hidden flags defaulting to false; it has no position-advancing ref overload.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using System;

namespace TellaDex.Helpers
{
    public struct FIFashion
    {
        public TransColumnPropertiesData colData;

        public FIFashion(int position, string address, bool isReadOnly = false, bool isHidden = false)
        {
            this.colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.FashionName.ToString(),
                Caption = "Fashion",
                MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeGroups.Fashions) },
                Position = position,
                Address = address,
                IsHidden = isHidden,
                Width = 100,
                IsReadOnly = isReadOnly

            };
            // The editor type is set after the initializer from isReadOnly: true gives
            // GeneralList, false gives a Popup_MasterType picker.
            if (isReadOnly)
                colData.DataType = FDataTypes.GeneralList.ToString();
            else
                colData.DataType = FDataTypes.Popup_MasterType.ToString();
        }
    }
}
