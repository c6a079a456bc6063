/*
 * Builds the description of the caption column of a master grid: a string column 250 wide, whose
 * position and address come from the caller.
 */
using System;
using CalroVio.Enums;
using ZenviRex.MastersData;
using ZenviRex.Enums;
using ZenviRex.Properties;


namespace ZenviRex.Views.MastersProperties
{
    public struct FIMstCaption
    {
        public FMstColumnPropertiesData colData;
        /// <summary>
        /// Position and address are copied into colData unchanged; nothing here checks them.
        /// </summary>
        public FIMstCaption(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = FTMstCols.Caption.ToString(),
                Caption = "Caption",
                DataType = FDataTypes.String.ToString(),
                Width = 250,
                Position = position,
                Address = address
            };
          
        }
    }
}
