/*
 * Defines the Executive field as a combo column saved to ExecutiveId in MstPartyPreferences. Its
 * group Id comes from MstTypeId.Executive, not from MstTypeGroups as the State and Roundoff fields
 * do.
 */
using System;
using CalroVio.Enums;
using ZenviRex.MastersData;
using ZenviRex.Structs;
using LanvaTo.Masters;

namespace LanvaTo.Masters
{
    public struct MSTExecutive
    {
        public FMstColumnPropertiesData colData;
        public MSTExecutive(int position, string address)
        {
            // Position, address and the standard width are the only inputs. Every other value is
            // fixed for each instance.
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColumns.MstColNames.ExecutiveId.ToString(),
                DataType = FDataTypes.fDataCombo.ToString(),
                Caption = "Executive",
                MstTypeGroup = new CalveRel.Constants.MstType() { Id = Convert.ToInt64(MstTypeId.Executive) },
                TableName = MstColumns.MstTableNames.MstPartyPreferences.ToString(),
                TableColumnName = MstColumns.MstColNames.ExecutiveId.ToString(),
                Position = position,
                Address = address,
                Width = SizeConstants.MstColumnWidth
            };

        }
    }
}
