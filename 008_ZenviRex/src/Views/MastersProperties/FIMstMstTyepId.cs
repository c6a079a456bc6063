/*
 * Describes the type id column of a master grid as a hidden column typed as string, with the
 * caption "Mst Type" and the caller's position and address.
 */
using System;
using CalroVio.Enums;
using ZenviRex.MastersData;
using ZenviRex.Enums;
using ZenviRex.Properties;


namespace ZenviRex.Views.MastersProperties
{
    public struct FIMstMstTyepId
    {
        public FMstColumnPropertiesData colData;
       
        public FIMstMstTyepId(int position, string address)
        {
            // Width is not set, so it keeps the initial value of FMstColumnPropertiesData.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = FTMstCols.TypeId.ToString(),
                Caption = "Mst Type",
                DataType = FDataTypes.String.ToString(),
                Position = position,
                Address = address,
                IsHidden = true
            };
            
        }
    }
}
