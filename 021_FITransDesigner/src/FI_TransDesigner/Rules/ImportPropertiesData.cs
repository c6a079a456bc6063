namespace FI_TransDesigner.Rules
{
    /// <summary>
    /// One column of a transaction's import configuration (dbo.LandevelImporting): a header column
    /// read from the import file as a header value (IsHeader) and/or per body row (IsBody), or a
    /// selected body or voucher-criteria column.
    /// </summary>
    public class ImportPropertiesData
    {
        public string ColumnName { get; set; }

        public bool IsHeader { get; set; }

        public bool IsBody { get; set; }
    }
}
