/*
 * Describes the fit column, drawn from the Fits master-type group and 100 wide; the caller's
 * read-only and hidden flags default to false, and it has no position-advancing overload.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using System;

namespace TellaDex.Helpers
{
    public struct FIFit
    {
        public TransColumnPropertiesData colData;

        public FIFit(int position, string address, bool isReadOnly = false, bool isHidden = false)
        {
            this.colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.FFit.ToString(),
                Caption = "Fit",
                MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeGroups.Fits) },
                Position = position,
                Address = address,
                IsHidden = isHidden,
                Width = 100,
                IsReadOnly = isReadOnly
            };

            // DataType depends only on isReadOnly: GeneralList when read-only, Popup_MasterType
            // otherwise.
            if (isReadOnly)
                colData.DataType = FDataTypes.GeneralList.ToString();
            else
                colData.DataType = FDataTypes.Popup_MasterType.ToString();
        }
    }
}
