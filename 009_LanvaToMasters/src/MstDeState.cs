/*
 * Defines the delivery state field as a combo, named DLState on the form and stored as State in
 * MstDeliveryAddress. It is grouped by MstTypeGroups.StateMaster and hidden when a ZRAHelper check
 * passes.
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
    public struct MstDeState
    {
        public FMstColumnPropertiesData colData;
        public MstDeState(int position, string address)
        {
            // The trailing comma after Width is allowed in an object initializer and adds nothing.
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColumns.MstColNames.DLState.ToString(),
                DataType = FDataTypes.fDataCombo.ToString(),
                MstTypeGroup = new CalveRel.Constants.MstType() { Id = Convert.ToInt64(MstTypeGroups.StateMaster) },
                TableName = MstColumns.MstTableNames.MstDeliveryAddress.ToString(),
                TableColumnName = MstColumns.MstColNames.State.ToString(),
                Caption = "State",
                Position = position,
                Address = address,
                Width = SizeConstants.MstColumnWidth,
                
            };
            // A new helper is created on each construction, so the check runs once per field
            // instance.
            var obj = new ZRAHelper();
            if (obj.ZRAValidation())
            {
                // This has to run after colData is assigned, because that assignment replaces the
                // whole object and would drop an earlier flag. When the check returns false, the
                // field stays visible.
                colData.IsHidden = true;
            }
        }
    }
}
