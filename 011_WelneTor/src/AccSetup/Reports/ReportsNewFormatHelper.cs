/*
 * Builds the XML text that defines a sales invoice report: its stored procedure, two date options,
 * and an ordered list of display columns. Column positions come from a running counter that is
 * bumped as the string is concatenated. Two helpers each run one database check to decide whether
 * optional columns are spliced in: the unit and conversion-factor pair, and a free-quantity
 * column. A helper returns an empty string when its check fails, and its columns then drop out of
 * the text. The counter is not advanced for these optional columns, so the positions of the fixed
 * columns stay the same either way.
 */
using System;
using System.Linq;
using WelneTor.Helpers;

namespace WelneTor.AccSetup.Reports
{
    /// <summary>
    /// Holds no fields, so the methods share no state; each helper creates a new
    /// DataConnectionHelper and makes one database round-trip per call.
    /// </summary>
    public struct ReportsNewFormatHelper
    {
        /// <summary>
        /// Adds the UnitId and CF column elements only when the menu item has the UnitId tool
        /// column configured; otherwise returns an empty string so the caller's concatenation
        /// simply omits them.
        /// </summary>
        string GetUnitCols(int menuitemid, int pos)
        {
            // The T-SQL batch always selects a single value, 1 when a matching ColumnId row exists
            // for this MenuItemId and 0 otherwise. The enum is cast to int and menuitemid is an
            // int, so only numbers are embedded in the text.
            string columnChkQry = "if exists(select ColumnId from dbo.LandevelUserDataStructure where ColumnId IN(" + (int)CalroVio.Enums.TToolColIds.UnitId + ") \r\n" +
                "and MenuItemId in(" + menuitemid + "))\r\n" +
                "select 1 else select 0";
            // GetResult hands back the single value as a string, which is why the check below
            // compares against the text "1" rather than a number.
            string res = new DataConnectionHelper().GetResult(columnChkQry);
            string cols = string.Empty;
            // Null, empty, "0" or any other text all fall through to the empty string, so a failed
            // or odd lookup hides the columns rather than adding them.
            if (!string.IsNullOrEmpty(res) && res.Equals("1"))
            {
                // Both elements are given the same Position, the value passed in, and neither
                // advances the caller's counter. The two elements are separated by a line break
                // but carry none of the tab indentation used by the caller's fixed lines.
                cols = "<ReportColumnsData ColumnName=\"UnitId\" Caption=\"Unit\" DataType=\"String\" TypeId=\"0\" Position=\"" + pos + "\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />\r\n" +
                    "<ReportColumnsData ColumnName=\"CF\" Caption=\"CF\" DataType=\"Qty\" TypeId=\"0\" Position=\"" + pos + "\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />";
            }
            // Empty when the column is not configured; the caller's next literal starts with its
            // own line break, so the output stays one element per line in both cases.
            return cols;
        }
        /// <summary>
        /// Same pattern as GetUnitCols, keyed on the FreeQty tool column id, and yields at most one
        /// FreeQty element.
        /// </summary>
        string GetFreeQtyCols(int menuitemid, int pos)
        {
            // Like the unit check, this batch returns a single 1 or 0 for the given menu item.
            string columnChkQry = "if exists(select ColumnId from dbo.LandevelUserDataStructure where ColumnId IN(" + (int)CalroVio.Enums.TToolColIds.FreeQty + ") \r\n" +
                "and MenuItemId in(" + menuitemid + "))\r\n" +
                "select 1 else select 0";
            string res = new DataConnectionHelper().GetResult(columnChkQry);
            string cols = string.Empty;
            // Only the exact text "1" adds the column; a null, empty or any other result leaves
            // cols empty.
            if (!string.IsNullOrEmpty(res) && res.Equals("1"))
            {
                // The Position is whatever the caller passes. In GetSalesInvoicesReport that is
                // the value just used by the Qty column, so FreeQty shares Qty's position.
                cols = "<ReportColumnsData ColumnName=\"FreeQty\" Caption=\"Free Qty\" DataType=\"Qty\" TypeId=\"0\" Position=\"" + pos + "\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />";
            }
            // Returns an empty string when the free-quantity column is not configured for the menu
            // item.
            return cols;
        }

        /// <summary>
        /// The menuItemId argument only drives the two optional-column lookups. The MenuItemId
        /// attribute written into the XML is the fixed literal in the string below, whatever value
        /// is passed.
        /// </summary>
        private string GetSalesInvoicesReport(int menuItemId)
        {
            #region Report7
            // Starts at 0 and every fixed column uses pre-increment, so the first column, Date,
            // gets Position 1.
            int pos = 0;
            // C# evaluates the concatenation left to right, so each ++pos and each helper call
            // sees the counter as it stands at that point in the text. Trace: Date is 1 and
            // ProductHSN is 30, so GetUnitCols receives 30 and Unit and CF both get 30. Qty then
            // becomes 31 and GetFreeQtyCols receives 31. Rate is 32, and so on up to CreatedTime
            // at 51. Moving a line or a helper call shifts every later position. Columns with
            // Hide="1" are still defined but start hidden.
            string salesInvoiceReport = "<ReportData MenuItemId = \"14118\" MenuItemName=\"Sales Invoice Report\" SubModule=\"343\" Position=\"5\" ExistingReportMenuItemId=\"0\" ExistingTransactionId=\"0\" IsHidden=\"0\" Version=\"1\">\r\n" +
                "\t\t<Query>\r\n" +
                "\t\t\t<ReportQuery Query = \"\" UseSP=\"1\" SPName=\"FSP_AccSalesInvoiceReport\" />\r\n" +
                "\t\t</Query>\r\n" +
                "\t\t<ReportOptions>\r\n" +
                "\t\t\t<ReportOptions>\r\n" +
                "\t\t\t\t<ReportOptionsData ColumnName = \"FromDate\" Caption=\"From Date\" DataType=\"Date\" TypeId=\"0\" MultiSelection=\"0\" OrderBy=\"\" Position=\"1\" Width=\"120\" />\r\n" +
                "\t\t\t\t<ReportOptionsData ColumnName = \"ToDate\" Caption=\"To Date\" DataType=\"Date\" TypeId=\"0\" MultiSelection=\"0\" OrderBy=\"\" Position=\"2\" Width=\"120\" />\r\n" +
                "\t\t\t</ReportOptions>\r\n" +
                "\t\t</ReportOptions>\r\n" +
                "\t\t<ReportColumns>\r\n" +
                "\t\t\t<ReportColumns>\r\n" +
                "\t\t\t\t<ReportColumnsData ColumnName=\"Date\" Caption=\"Date\" DataType=\"String\" TypeId=\"0\" Position=\"" + ++pos + "\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />\r\n" +
                "\t\t\t\t<ReportColumnsData ColumnName=\"Month\" Caption=\"Month\" DataType=\"String\" TypeId=\"0\" Position=\"" + ++pos + "\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />\r\n" +
                "\t\t\t\t<ReportColumnsData ColumnName=\"VoucherNo\" Caption=\"Voucher No\" DataType=\"String\" TypeId=\"0\" Position=\"" + ++pos + "\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />\r\n" +
                "\t\t\t\t<ReportColumnsData ColumnName=\"BranchId\" Caption=\"Branch\" DataType=\"String\" TypeId=\"0\" Position=\"" + ++pos + "\" Width=\"150\" Hide=\"0\" PivotType=\"2\" />\r\n" +
                "\t\t\t\t<ReportColumnsData ColumnName=\"LocationId\" Caption=\"Location\" DataType=\"String\" TypeId=\"0\" Position=\"" + ++pos + "\" Width=\"150\" Hide=\"0\" PivotType=\"2\" />\r\n" +
                "\t\t\t\t<ReportColumnsData ColumnName=\"BinId\" Caption=\"Bin\" DataType=\"String\" TypeId=\"0\" Position=\"" + ++pos + "\" Width=\"150\" Hide=\"0\" PivotType=\"2\" />\r\n" +
                "\t\t\t\t<ReportColumnsData ColumnName=\"AccountId\" Caption=\"Party\" DataType=\"String\" TypeId=\"0\" Position=\"" + ++pos + "\" Width=\"150\" Hide=\"0\" PivotType=\"2\" />\r\n" +
                "\t\t\t\t<ReportColumnsData ColumnName=\"PartyGroup\" Caption=\"Party Group\" DataType=\"String\" TypeId=\"0\" Position=\"" + ++pos + "\" Width=\"150\" Hide=\"0\" PivotType=\"2\" />\r\n" +
                "\t\t\t\t<ReportColumnsData ColumnName=\"PartyCode\" Caption=\"Party Code\" DataType=\"String\" TypeId=\"0\" Position=\"" + ++pos + "\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />\r\n" +
                "\t\t\t\t<ReportColumnsData ColumnName=\"PartyDesc\" Caption=\"Party Desc\" DataType=\"String\" TypeId=\"0\" Position=\"" + ++pos + "\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />\r\n" +
                "\t\t\t\t<ReportColumnsData ColumnName=\"PartyGSTN\" Caption=\"Party GSTN\" DataType=\"String\" TypeId=\"0\" Position=\"" + ++pos + "\" Width=\"150\" Hide=\"0\" PivotType=\"2\" />\r\n" +
                "\t\t\t\t<ReportColumnsData ColumnName=\"PartyAddress1\" Caption=\"Party Address\" DataType=\"String\" TypeId=\"0\" Position=\"" + ++pos + "\" Width=\"150\" Hide=\"0\" PivotType=\"2\" />\r\n" +
                "\t\t\t\t<ReportColumnsData ColumnName=\"PartyAddress2\" Caption=\"Party Address2\" DataType=\"String\" TypeId=\"0\" Position=\"" + ++pos + "\" Width=\"150\" Hide=\"1\" PivotType=\"2\" />\r\n" +
                "\t\t\t\t<ReportColumnsData ColumnName=\"City\" Caption=\"Party City\" DataType=\"String\" TypeId=\"0\" Position=\"" + ++pos + "\" Width=\"120\" Hide=\"1\" PivotType=\"2\" />\r\n" +
                "\t\t\t\t<ReportColumnsData ColumnName=\"PartyState\" Caption=\"Party State\" DataType=\"String\" TypeId=\"0\" Position=\"" + ++pos + "\" Width=\"150\" Hide=\"1\" PivotType=\"2\" />\r\n" +
                "\t\t\t\t<ReportColumnsData ColumnName=\"ContactPerson\" Caption=\"Contact Person\" DataType=\"String\" TypeId=\"0\" Position=\"" + ++pos + "\" Width=\"150\" Hide=\"1\" PivotType=\"2\" />\r\n" +
                "\t\t\t\t<ReportColumnsData ColumnName=\"PartyMobile\" Caption=\"Party Mobile\" DataType=\"String\" TypeId=\"0\" Position=\"" + ++pos + "\" Width=\"120\" Hide=\"0\" PivotType=\"2\" />\r\n" +
                "\t\t\t\t<ReportColumnsData ColumnName=\"PartyEmail\" Caption=\"Party Email\" DataType=\"String\" TypeId=\"0\" Position=\"" + ++pos + "\" Width=\"150\" Hide=\"1\" PivotType=\"2\" />\r\n" +
                "\t\t\t\t<ReportColumnsData ColumnName=\"VoucherTypeId\" Caption=\"Voucher Type\" DataType=\"String\" TypeId=\"0\" Position=\"" + ++pos + "\" Width=\"150\" Hide=\"1\" PivotType=\"2\" />\r\n" +
                "\t\t\t\t<ReportColumnsData ColumnName=\"ExecutiveId\" Caption=\"Executive\" DataType=\"String\" TypeId=\"0\" Position=\"" + ++pos + "\" Width=\"150\" Hide=\"1\" PivotType=\"2\" />\r\n" +
                "\t\t\t\t<ReportColumnsData ColumnName=\"Customer\" Caption=\"Customer\" DataType=\"String\" TypeId=\"0\" Position=\"" + ++pos + "\" Width=\"150\" Hide=\"1\" PivotType=\"2\" />\r\n" +
                "\t\t\t\t<ReportColumnsData ColumnName=\"CustMobileNo\" Caption=\"Customer MobileNo\" DataType=\"String\" TypeId=\"0\" Position=\"" + ++pos + "\" Width=\"150\" Hide=\"1\" PivotType=\"2\" />\r\n" +
                "\t\t\t\t<ReportColumnsData ColumnName=\"RefBillNo\" Caption=\"Ref BillNo\" DataType=\"String\" TypeId=\"0\" Position=\"" + ++pos + "\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />\r\n" +
                "\t\t\t\t<ReportColumnsData ColumnName=\"RefBillDate\" Caption=\"Ref BillDate\" DataType=\"String\" TypeId=\"0\" Position=\"" + ++pos + "\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />\r\n" +
                "\t\t\t\t<ReportColumnsData ColumnName=\"Remarks\" Caption=\"Remarks\" DataType=\"String\" TypeId=\"0\" Position=\"" + ++pos + "\" Width=\"150\" Hide=\"0\" PivotType=\"2\" />\r\n" +
                "\t\t\t\t<ReportColumnsData ColumnName=\"ProductId\" Caption=\"Product\" DataType=\"String\" TypeId=\"0\" Position=\"" + ++pos + "\" Width=\"300\" Hide=\"0\" PivotType=\"2\" />\r\n" +
                "\t\t\t\t<ReportColumnsData ColumnName=\"ProductGroup\" Caption=\"Product Group\" DataType=\"String\" TypeId=\"0\" Position=\"" + ++pos + "\" Width=\"150\" Hide=\"0\" PivotType=\"2\" />\r\n" +
                "\t\t\t\t<ReportColumnsData ColumnName=\"ProductCode\" Caption=\"Product Code\" DataType=\"String\" TypeId=\"0\" Position=\"" + ++pos + "\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />\r\n" +
                "\t\t\t\t<ReportColumnsData ColumnName=\"ProductDesc\" Caption=\"Product Description\" DataType=\"String\" TypeId=\"0\" Position=\"" + ++pos + "\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />\r\n" +
                "\t\t\t\t<ReportColumnsData ColumnName=\"ProductHSN\" Caption=\"Product HSN\" DataType=\"String\" TypeId=\"0\" Position=\"" + ++pos + "\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />\r\n" +
                GetUnitCols(menuItemId, pos) +
                "\r\n\t\t\t\t<ReportColumnsData ColumnName=\"Qty\" Caption=\"Qty\" DataType=\"Qty\" TypeId=\"0\" Position=\"" + ++pos + "\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />\r\n" +
                GetFreeQtyCols(menuItemId, pos) +
                "\r\n\t\t\t\t<ReportColumnsData ColumnName=\"Rate\" Caption=\"Rate\" DataType=\"Rate\" TypeId=\"0\" Position=\"" + ++pos + "\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />\r\n" +
                "\t\t\t\t<ReportColumnsData ColumnName=\"Gross\" Caption=\"Gross\" DataType=\"Amount\" TypeId=\"0\" Position=\"" + ++pos + "\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />\r\n" +
                "\t\t\t\t<ReportColumnsData ColumnName=\"DiscRate\" Caption=\"Disc Rate\" DataType=\"Rate\" TypeId=\"0\" Position=\"" + ++pos + "\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />\r\n" +
                "\t\t\t\t<ReportColumnsData ColumnName=\"Disc\" Caption=\"Disc\" DataType=\"Amount\" TypeId=\"0\" Position=\"" + ++pos + "\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />\r\n" +
                "\t\t\t\t<ReportColumnsData ColumnName=\"AddlDiscRate\" Caption=\"Addl DiscRate\" DataType=\"Rate\" TypeId=\"0\" Position=\"" + ++pos + "\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />\r\n" +
                "\t\t\t\t<ReportColumnsData ColumnName=\"AddlDisc\" Caption=\"Addl Disc\" DataType=\"Amount\" TypeId=\"0\" Position=\"" + ++pos + "\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />\r\n" +
                "\t\t\t\t<ReportColumnsData ColumnName=\"MRP\" Caption=\"MRP\" DataType=\"Amount\" TypeId=\"0\" Position=\"" + ++pos + "\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />\r\n" +
                "\t\t\t\t<ReportColumnsData ColumnName=\"GMD\" Caption=\"GMD\" DataType=\"Amount\" TypeId=\"0\" Position=\"" + ++pos + "\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />\r\n" +
                "\t\t\t\t<ReportColumnsData ColumnName=\"AV\" Caption=\"AV\" DataType=\"Amount\" TypeId=\"0\" Position=\"" + ++pos + "\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />\r\n" +
                "\t\t\t\t<ReportColumnsData ColumnName=\"CGSTRate\" Caption=\"CGST Rate\" DataType=\"Rate\" TypeId=\"0\" Position=\"" + ++pos + "\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />\r\n" +
                "\t\t\t\t<ReportColumnsData ColumnName=\"CGST\" Caption=\"CGST\" DataType=\"Amount\" TypeId=\"0\" Position=\"" + ++pos + "\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />\r\n" +
                "\t\t\t\t<ReportColumnsData ColumnName=\"SGSTRate\" Caption=\"SGST Rate\" DataType=\"Rate\" TypeId=\"0\" Position=\"" + ++pos + "\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />\r\n" +
                "\t\t\t\t<ReportColumnsData ColumnName=\"SGST\" Caption=\"SGST\" DataType=\"Amount\" TypeId=\"0\" Position=\"" + ++pos + "\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />\r\n" +
                "\t\t\t\t<ReportColumnsData ColumnName=\"IGSTRate\" Caption=\"IGSTRate\" DataType=\"Rate\" TypeId=\"0\" Position=\"" + ++pos + "\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />\r\n" +
                "\t\t\t\t<ReportColumnsData ColumnName=\"IGST\" Caption=\"IGST\" DataType=\"Amount\" TypeId=\"0\" Position=\"" + ++pos + "\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />\r\n" +
                "\t\t\t\t<ReportColumnsData ColumnName=\"Net\" Caption=\"Net\" DataType=\"Amount\" TypeId=\"0\" Position=\"" + ++pos + "\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />\r\n" +
                "\t\t\t\t<ReportColumnsData ColumnName=\"Narration\" Caption=\"Narration\" DataType=\"String\" TypeId=\"0\" Position=\"" + ++pos + "\" Width=\"100\" Hide=\"0\" PivotType=\"2\" />\r\n" +
                "\t\t\t\t<ReportColumnsData ColumnName=\"UserName\" Caption=\"User Name\" DataType=\"String\" TypeId=\"0\" Position=\"" + ++pos + "\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />\r\n" +
                "\t\t\t\t<ReportColumnsData ColumnName=\"CreatedDate\" Caption=\"Created Date\" DataType=\"String\" TypeId=\"0\" Position=\"" + ++pos + "\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />\r\n" +
                "\t\t\t\t<ReportColumnsData ColumnName=\"CreatedTime\" Caption=\"Created Time\" DataType=\"String\" TypeId=\"0\" Position=\"" + ++pos + "\" Width=\"100\" Hide=\"1\" PivotType=\"2\" />\r\n" +
                "\t\t\t</ReportColumns>\r\n" +
                "\t\t</ReportColumns>\r\n" +
                "\t</ReportData>";
            #endregion
            // Returns the single ReportData element as text, indented with tabs and CRLF line
            // breaks, with the optional columns already decided by the two database checks.
            return salesInvoiceReport;
        }
    }
}
