/*
 * Defines four landed cost figures and a pair of date columns. The four numeric columns share one
 * pattern: hidden, read-only and 100 wide. Only LWC and LWIC map to the FLandedCost table through
 * AccERPTables and AccERPTableColumns. The two dates map to different tables: From Date to
 * FTransHeader and To Date to FScheme.
 */
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;

namespace SyvoDex.Transactions
{
    public struct AccLWC
    {
        public TransColumnPropertiesData colData;
        public AccLWC(int position, string address)
        {
            // TableName and TableColumnName come from AccERPTables and AccERPTableColumns, not
            // from the FTables and FTableColumns used by most other columns.
            colData = new TransColumnPropertiesData
            {
                ColumnName = AccERPColNames.LWC.ToString(),
                DataType = FDataTypes.Numeric.ToString(),
                Caption = "LWC",
                Position = position,
                Address = address,
                Width = 100, 
                IsHidden = true,
                IsReadOnly = true,
                TableName = AccERPTables.FLandedCost.ToString(),
                TableColumnName = AccERPTableColumns.LWC.ToString(),
            };
        }
    }

    public struct AccLC
    {
        public TransColumnPropertiesData colData;
        public AccLC(int position, string address)
        {
            // Same settings as LWC, except that it sets no TableName or TableColumnName.
            colData = new TransColumnPropertiesData
            {
                ColumnName = AccERPColNames.LC.ToString(), 
                DataType = FDataTypes.Numeric.ToString(),
                Caption = "LC",
                Position = position,
                Address = address,
                Width = 100,
                IsHidden = true,
                IsReadOnly = true,
            };
        }
    }

    public struct AccLCPU
    {
        public TransColumnPropertiesData colData;
        public AccLCPU(int position, string address)
        {
            // Like LC, it is hidden, read-only and names no table.
            colData = new TransColumnPropertiesData
            {
                ColumnName = AccERPColNames.LCPU.ToString(),
                DataType = FDataTypes.Numeric.ToString(),
                Caption = "LCPU",
                Position = position,
                Address = address,
                Width = 100,
                IsHidden = true,
                IsReadOnly = true,
            };
        }
    }

    public struct AccLWIC
    {
        public TransColumnPropertiesData colData;
        public AccLWIC(int position, string address)
        {
            // Stored like LWC, in FLandedCost, under the AccERPTableColumns.LWIC column.
            colData = new TransColumnPropertiesData
            {
                ColumnName = AccERPColNames.LWIC.ToString(),
                DataType = FDataTypes.Numeric.ToString(),
                Caption = "LWIC",
                Position = position,
                Address = address,
                Width = 100,
                IsHidden = true,
                IsReadOnly = true,
                TableName = AccERPTables.FLandedCost.ToString(),
                TableColumnName = AccERPTableColumns.LWIC.ToString(),
            };
        }
    }

    public struct AccFromDate
    {
        public TransColumnPropertiesData colData;
        public AccFromDate(int position, string address)
        {
            // Stored under TableColumnName RefBillDate in FTransHeader. The reference bill date
            // column uses the same column name but targets FHeader instead.
            colData = new TransColumnPropertiesData
            {
                ColumnName = AccERPColNames.FromDate.ToString(),
                Caption = "From Date",
                DataType = FDataTypes.Date.ToString(),
                TableName = FTables.FTransHeader.ToString(),
                TableColumnName = FTableColumns.RefBillDate.ToString(),
                Position = position,
                Address = address
            };
        }
    }

    public struct AccToDate
    {
        public TransColumnPropertiesData colData;
        public AccToDate(int position, string address)
        {
            // Saved to FExpiryDate in FScheme. The date pair is therefore split across two tables,
            // with the start in FTransHeader and the end in FScheme.
            colData = new TransColumnPropertiesData
            {
                ColumnName = AccERPColNames.ToDate.ToString(),
                Caption = "To Date",
                DataType = FDataTypes.Date.ToString(),
                TableName = FTables.FScheme.ToString(),
                TableColumnName = FTableColumns.FExpiryDate.ToString(),
                Position = position,
                Address = address
            };
        }
    }
}
