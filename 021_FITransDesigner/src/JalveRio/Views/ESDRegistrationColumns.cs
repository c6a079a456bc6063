/*
 * Column definitions for the ESD registration screen: an Add button and the grid columns for
 * registered devices. Every grid column is built by ESDGridColumn.Get, which fixes the width at
 * 120 and binds the column to a column of the ESDRegistrationInfo table. Each one-line struct then
 * supplies only its screen name, table column and caption, plus a check-box type for Status.
 */
using CalroVio.Enums;
using CalveRel.Constants;

namespace JalveRio.Views
{
    /// <summary>
    /// The columns of ESDRegistrationDesign that no part held: the Add button of the registration
    /// group and the grid of registered devices. The grid columns carry the names ESDRegistrationUC
    /// reads and writes, and are bound to the dbo.ESDRegistrationInfo columns it loads them from.
    /// </summary>
    public struct ESDAdd
    {
        public TransColumnPropertiesData colData;
        public ESDAdd(int position, string address)
        {
            // The button sets no width, so it takes whatever default TransColumnPropertiesData
            // has.
            colData = new TransColumnPropertiesData { ColumnName = FCols.Add.ToString(), DataType = FDataTypes.Button.ToString(), Position = position, Address = address, Caption = "Add" };
        }
    }

    internal static class ESDGridColumn
    {
        /// <summary>
        /// dataType defaults to the literal "TextBox" string. Callers can pass an FDataTypes name
        /// instead, as Status does with CheckBox.
        /// </summary>
        internal static TransColumnPropertiesData Get(FCols column, string tableColumn, string caption, int position, string address, string dataType = "TextBox")
        {
            return new TransColumnPropertiesData
            {
                ColumnName = column.ToString(), DataType = dataType, Caption = caption, Position = position, Address = address, Width = 120,
                TableName = FTables.ESDRegistrationInfo.ToString(), TableColumnName = tableColumn
            };
        }
    }

    /// <summary>
    /// The id is made read-only after Get returns, so it can be shown but not typed over.
    /// </summary>
    public struct ESDId { public TransColumnPropertiesData colData; public ESDId(int position, string address) { colData = ESDGridColumn.Get(FCols.ESDRegNo, "ESDId", "ESD Id", position, address); colData.IsReadOnly = true; } }
    public struct ESDName { public TransColumnPropertiesData colData; public ESDName(int position, string address) { colData = ESDGridColumn.Get(FCols.ESDName, "ESDName", "Name", position, address); } }
    /// <summary>
    /// The table column string is used exactly as written here, so it must match the spelling of
    /// the table's column.
    /// </summary>
    public struct ESDIPAddress { public TransColumnPropertiesData colData; public ESDIPAddress(int position, string address) { colData = ESDGridColumn.Get(FCols.InnoSalesIPAddress, "IPAdress", "IP Address", position, address); } }
    public struct ESDPortNo { public TransColumnPropertiesData colData; public ESDPortNo(int position, string address) { colData = ESDGridColumn.Get(FCols.InnoSalesPortNo, "PortNo", "Port No", position, address); } }
    public struct ESDTerminalId { public TransColumnPropertiesData colData; public ESDTerminalId(int position, string address) { colData = ESDGridColumn.Get(FCols.InnoSalesTerminalID, "TerminalId", "Terminal Id", position, address); } }
    public struct ESDPOSSerialNo { public TransColumnPropertiesData colData; public ESDPOSSerialNo(int position, string address) { colData = ESDGridColumn.Get(FCols.InnoSalesPOSSerialNo, "POSSerialNo", "POS Serial No", position, address); } }
    public struct ESDPOSVender { public TransColumnPropertiesData colData; public ESDPOSVender(int position, string address) { colData = ESDGridColumn.Get(FCols.PosVendor, "POSVender", "POS Vendor", position, address); } }
    public struct ESDPOSModel { public TransColumnPropertiesData colData; public ESDPOSModel(int position, string address) { colData = ESDGridColumn.Get(FCols.PosModel, "POSModel", "POS Model", position, address); } }
    /// <summary>
    /// The version column uses the general FCols.Version as its screen name, not an ESD-specific
    /// one.
    /// </summary>
    public struct ESDPOSSoftVersion { public TransColumnPropertiesData colData; public ESDPOSSoftVersion(int position, string address) { colData = ESDGridColumn.Get(FCols.Version, "POSSoftVersion", "POS Soft Version", position, address); } }
    public struct ESDStatus { public TransColumnPropertiesData colData; public ESDStatus(int position, string address) { colData = ESDGridColumn.Get(FCols.ESDStatus, "Status", "Status", position, address, FDataTypes.CheckBox.ToString()); } }
}
