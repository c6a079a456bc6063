/*
 * Describes the pattern column, picked from the Patterns master-type group and 100 wide, with
 * optional read-only and hidden flags that default to false.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using System;

namespace TellaDex.Helpers
{
    public struct FIPattern
    {
        public TransColumnPropertiesData colData;

        public FIPattern(int position, string address, bool isReadOnly = false, bool isHidden = false)
        {
            this.colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.FPattern.ToString(),
                Caption = "Pattern",
                MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeGroups.Patterns) },
                Position = position,
                Address = address,
                IsHidden = isHidden,
                Width = 100,
                IsReadOnly = isReadOnly

            };
            // DataType is left out of the initializer and chosen here: read-only columns get
            // GeneralList, editable ones a Popup_MasterType picker.
            if (isReadOnly)
                colData.DataType = FDataTypes.GeneralList.ToString();
            else
                colData.DataType = FDataTypes.Popup_MasterType.ToString();
        }
    }
}
