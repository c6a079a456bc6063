/*
 * Defines the delivery contact person field, DLContactPerson on the form. Its table and column
 * names come from FMstTables and FMstTableColumns rather than the MstColumns enums the other
 * fields use.
 */
using CalroVio.Enums;
using ZenviRex.Enums;
using ZenviRex.MastersData;
using LanvaTo.Masters;
using ZenviRex.Structs;

namespace LanvaTo.Masters
{
    public struct MstDeContactPerson
    {
        public FMstColumnPropertiesData colData;
        /// <summary>
        /// IsSecondaryTable is set, and the value goes to ContactPerson in MstDeliveryAddress.
        /// </summary>
        public MstDeContactPerson(int position, string address)
        {
            // This is the only field here that sets IsSecondaryTable. Each property in the
            // initializer is set on its own, so listing Caption before DataType does not change
            // the result.
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColumns.MstColNames.DLContactPerson.ToString(),
                Caption = "Contact Person",
                DataType = FDataTypes.fDataString.ToString(),
                TableName = FMstTables.MstDeliveryAddress.ToString(),
                TableColumnName = FMstTableColumns.ContactPerson.ToString(),
                IsSecondaryTable = true,
                Position = position,
                Address = address,
                Width = SizeConstants.MstColumnWidth
            };
        }
    }
}
