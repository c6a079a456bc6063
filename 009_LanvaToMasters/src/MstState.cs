/*
 * Defines the main address State as a combo in MstAddress, grouped by MstTypeGroups.StateMaster.
 * It is hidden when the ZRAHelper check returns true.
 */
using System;
using CalroVio.Enums;
using ZenviRex.Enums;
using ZenviRex.MastersData;
using LanvaTo.Masters;
using TellaDex.Helpers;
using ZenviRex.Structs;

namespace LanvaTo.Masters
{
    public struct MstState
    {
        public FMstColumnPropertiesData colData;
        public MstState(int position, string address)
        {
            // Built the same way as MstDeState, apart from the table and the missing DL prefix on
            // ColumnName.
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColumns.MstColNames.State.ToString(),
                DataType = FDataTypes.fDataCombo.ToString(),
                MstTypeGroup = new CalveRel.Constants.MstType() { Id = Convert.ToInt64(MstTypeGroups.StateMaster) },
                TableName = MstColumns.MstTableNames.MstAddress.ToString(),
                TableColumnName = MstColumns.MstColNames.State.ToString(),
                Caption = "State",
                Position = position,
                Address = address,
                Width = SizeConstants.MstColumnWidth
            };
            ZRAHelper obj = new ZRAHelper();
            // The check runs on every construction through a new helper. A true result hides the
            // field; false leaves IsHidden as the initializer left it.
            if (obj.ZRAValidation())
            {
                // This must follow the colData assignment, which replaces the whole object and
                // would discard any flag set before it.
                colData.IsHidden = true;
            }
        }
    }
}
