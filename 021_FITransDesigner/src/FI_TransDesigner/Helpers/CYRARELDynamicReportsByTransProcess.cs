/*
 * Builds the SQL query text for a report over one transaction type from the header and body
 * columns in its configuration, then wraps that text and the matching column metadata in a report
 * control. The public method turns the header tables into aliases a0, a1 and so on, with joins to
 * dbo.Voucher and a select list. It then calls the body builder, which handles every body
 * definition, numbers its tables b0 upward across all of them, and adds derived amount, tax and
 * barcode columns through the two calculation helpers. The class holds no fields, but the column
 * objects in the passed configuration are changed in place: body positions are set and Bool types
 * are rewritten.
 */
using DevExpress.Spreadsheet;
using DevExpress.Xpf.Printing;
using ExcelDataReader;
using CalroVio;
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using GarbeVik;
using FI_SessionLib.Constants;
using FI_SessionLib.Helpers;
using FI_TransDesigner.Configuration;
using FI_TransDesigner.TransData;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
namespace FI_TransDesigner.Helpers
{
    // FI_TransDesigner.Enums hides the project-wide alias Enums (CalroVio.Enums) in this namespace
    using Enums = CalroVio.Enums;
    /// <summary>
    /// Each call starts from new lists and string builders, so one instance can build several
    /// reports in turn.
    /// </summary>
    public class CYRARELDynamicReportsByTransProcess
    {
        /// <summary>
        /// Returns a pivot control when the report menu is flagged as a pivot, otherwise a dynamic
        /// report control. Returns null when no loaded header column names both a table and a
        /// column. query is cleared first so every path leaves it assigned. Only the non-pivot path
        /// fills it in.
        /// </summary>
        public System.Windows.Controls.UserControl GetCYRARELReportByTransMenuId(string existingTransactionId, FTransFeaturesData configData,
           FusilMenuItemData reportmenuData, FusilMenuItemData transFmData, out string query)
        {
            query = string.Empty;
            List<TransColumnPropertiesData> reportColsList = new List<TransColumnPropertiesData>();
            // Table names come from loaded header columns that name both a table and a column,
            // without repeats, in the order they first appear. A table's position in this list
            // becomes its alias number.
            List<string> tableNamesList = configData.HeaderColsList.Where(x => !x.Unload && !string.IsNullOrEmpty(x.TableName)
                 && !string.IsNullOrEmpty(x.TableColumnName)).Select(x => x.TableName).Distinct().ToList();
            if (tableNamesList != null && tableNamesList.Count > 0)
            {
                string headerColsStr = string.Empty;
                string bodyTableName = string.Empty, cyrarelHeaderTableName = string.Empty;
                StringBuilder joinQry = new StringBuilder();
                // The alias of each table is "a" plus its index in tableNamesList. For example,
                // the list [FHeader, CYRARELHeader] gives FHeader a0 and CYRARELHeader a1. The
                // join text and the column text both use this index, so the two stay in step.
                for (int tableNameIndex = 0; tableNameIndex < tableNamesList.Count; tableNameIndex++)
                {
                    // bodyTableName is the alias used for the date and branch filters and the
                    // ordering. It stays empty if FHeader carries no usable header column.
                    if (tableNamesList[tableNameIndex].Equals(Enums.FTables.FHeader.ToString()))
                    {
                        bodyTableName = "a" + tableNameIndex;
                    }
                    if (tableNamesList[tableNameIndex].Equals("CYRARELHeader"))
                    {
                        cyrarelHeaderTableName = "a" + tableNameIndex;
                    }
                    // FI_Trans_ERP_Header and CYRARELHeader share one alias slot. If both are present,
                    // whichever comes later in the list wins. The barcode expression reads BinId
                    // through this alias.
                    if (tableNamesList[tableNameIndex].Equals("FI_Trans_ERP_Header"))
                    {
                        cyrarelHeaderTableName = "a" + tableNameIndex;
                    }
                   // Uses the same filter as tableNamesList, so every table in the list has at
                   // least one column here. Because of that, each table gets exactly one join and
                   // at least one select expression.
                   List<TransColumnPropertiesData> headerColsList = configData.HeaderColsList.Where(x => !x.Unload && x.TableName.Equals(tableNamesList[tableNameIndex])
                        && !string.IsNullOrEmpty(x.TableColumnName)).ToList();
                    for (int headerColsIndex = 0; headerColsIndex < headerColsList.Count; headerColsIndex++)
                    {
                        reportColsList.Add(headerColsList[headerColsIndex]);
                        // The join is written once for each table, on its first column. Every
                        // header table joins dbo.Voucher on TransId alone.
                        if (headerColsIndex == 0)
                        {
                            joinQry.AppendLine("Left Join dbo." + tableNamesList[tableNameIndex] + " a" + tableNameIndex + " On v.TransId = a" + tableNameIndex + ".TransId");
                        }
                        // Every type branch below has two forms. The first column is written
                        // without a leading comma and later columns get one, so the text builds up
                        // as "x as A, y as B". The column text is qualified with the table alias,
                        // and each expression is aliased with the configured ColumnName.
                        if (headerColsList[headerColsIndex].DataType.Equals(Enums.FDataTypes.Account.ToString())
                           || headerColsList[headerColsIndex].DataType.Equals(Enums.FDataTypes.Product.ToString()) ||
                           headerColsList[headerColsIndex].DataType.Equals(Enums.FDataTypes.Narration.ToString()))
                        {
                            if (!string.IsNullOrEmpty(headerColsStr))
                            {
                                headerColsStr = headerColsStr + ", dbo.MstName( a" + tableNameIndex + "." + headerColsList[headerColsIndex].TableColumnName + ") as " + headerColsList[headerColsIndex].ColumnName;
                            }
                            else
                            {
                                headerColsStr = " dbo.MstName( a" + tableNameIndex + "." + headerColsList[headerColsIndex].TableColumnName + " ) as " + headerColsList[headerColsIndex].ColumnName;
                            }
                        }
                        else if (headerColsList[headerColsIndex].DataType.Equals(Enums.FDataTypes.VoucherNoSeries.ToString())
                            || headerColsList[headerColsIndex].DataType.Equals(Enums.FDataTypes.ParchaQty.ToString()))
                        {
                            // For these two types, the value shown is dbo.MstName of the stored
                            // value, or dbo.VoucherSeriesNo of it when the first result is NULL.
                            if (!string.IsNullOrEmpty(headerColsStr))
                            {
                                headerColsStr = headerColsStr + ", ISNULL(dbo.MstName( a" + tableNameIndex + "." + headerColsList[headerColsIndex].TableColumnName + "), dbo.VoucherSeriesNo( a" + tableNameIndex + "." + headerColsList[headerColsIndex].TableColumnName + ")) as " + headerColsList[headerColsIndex].ColumnName;
                            }
                            else
                            {
                                headerColsStr = " ISNULL(dbo.MstName( a" + tableNameIndex + "." + headerColsList[headerColsIndex].TableColumnName + "), dbo.VoucherSeriesNo( a" + tableNameIndex + "." + headerColsList[headerColsIndex].TableColumnName + ")) as " + headerColsList[headerColsIndex].ColumnName;
                            }

                        }
                        else if (headerColsList[headerColsIndex].DataType.Equals(Enums.FDataTypes.Date.ToString()))
                        {
                            // SQL Server style 105 formats the date as dd-mm-yyyy text, so the
                            // report gets a string and not a date value.
                            if (!string.IsNullOrEmpty(headerColsStr))
                            {
                                headerColsStr = headerColsStr + ", convert(varchar, a" + tableNameIndex + "." + headerColsList[headerColsIndex].TableColumnName + " , 105) as " + headerColsList[headerColsIndex].ColumnName;
                            }
                            else
                            {
                                headerColsStr = " convert(varchar, a" + tableNameIndex + "." + headerColsList[headerColsIndex].TableColumnName + " , 105) as " + headerColsList[headerColsIndex].ColumnName;
                            }
                        }
                        else if (headerColsList[headerColsIndex].DataType.Equals(Enums.FDataTypes.Bool.ToString()))
                        {
                            // NULL is counted as 0, so a missing flag shows as 'false'. Any
                            // non-zero value shows as 'true'.
                            if (!string.IsNullOrEmpty(headerColsStr))
                            {
                                headerColsStr = headerColsStr + ", case when ISNULL(a" + tableNameIndex + "." + headerColsList[headerColsIndex].TableColumnName + ",0) = 0 then 'false' else 'true' end as " + headerColsList[headerColsIndex].ColumnName;
                            }
                            else
                            {
                                headerColsStr = " case when ISNULL(a" + tableNameIndex + "." + headerColsList[headerColsIndex].TableColumnName + ",0) = 0 then 'false' else 'true' end  as " + headerColsList[headerColsIndex].ColumnName;
                            }
                        }
                        else
                        {
                            // Any other data type is selected as stored, under its configured
                            // column name.
                            if (!string.IsNullOrEmpty(headerColsStr))
                            {
                                headerColsStr = headerColsStr + ", a" + tableNameIndex + "." + headerColsList[headerColsIndex].TableColumnName + " as " + headerColsList[headerColsIndex].ColumnName;
                            }
                            else
                            {
                                headerColsStr = " a" + tableNameIndex + "." + headerColsList[headerColsIndex].TableColumnName + " as " + headerColsList[headerColsIndex].ColumnName;
                            }
                        }
                    }
                }
                string tableJoinQry = string.Empty;
                List<TransColumnPropertiesData> bodyColsList = new List<TransColumnPropertiesData>();
                // The alias of CYRARELHeader or FI_Trans_ERP_Header is passed on so the body
                // builder can read BinId from it. bodyColsStr is empty when no body definition has
                // usable columns.
                string bodyColsStr = GetCYRARELBodyQuery(configData, out tableJoinQry, out bodyColsList, cyrarelHeaderTableName, transFmData);
                // The Select is run only for its side effect and forced by ToList. Every body
                // column gets the same Position, one past the header column count: five header
                // columns give each body column Position 6.
                bodyColsList.Select(x => {
                    x.Position = reportColsList.Count + 1;
                    return x;
                }).ToList();
                reportColsList.AddRange(bodyColsList);
                StringBuilder reportQry = new StringBuilder();
                // Fixed voucher columns go first in every report. keyStr ends with a comma, which
                // the header column text completes. That text cannot be empty here, because each
                // listed table adds at least one expression.
                string keyStr = "dbo.VoucherSeriesNo(v.TransId) as VoucherNo, dbo.MenuItemName(v.MenuItemId) as MenuItemName,v.TransId,v.VS,v.VN,v.MenuItemId,convert(varchar,v.CreatedDate,105)as CreatedDate, V.CreatedTime as  CreatedTime," + Environment.NewLine +
                    "dbo.GetCreatedUserName(v.TransId) as UserName,";
                // Single quotes in the transaction id are doubled so the id stays inside the SQL
                // string literal. A null id becomes an empty string. The date bounds are left as
                // the placeholder tokens '@@#FromDate@@#' and '@@#ToDate@@#'; this method does not
                // replace them.
                string whereStr = " WHERE v.MenuItemId IN (select MenuItemId from dbo.GetMultiMenuItemIds('" + (existingTransactionId ?? string.Empty).Replace("'", "''") + "')) " + Environment.NewLine +
                 "and " + bodyTableName + ".Date between '@@#FromDate@@#' and '@@#ToDate@@#'";
                // The branch filter is added only when the session user id is not 1 and the
                // session lists at least one required branch. The filter is also skipped when the
                // helper returns empty text.
                if (CalroVio.Enums.LoginUserSessionForDataLib._userId != 1 && LoginUserSession._userRequiredBranchesList != null
                    && LoginUserSession._userRequiredBranchesList.Count > 0)
                {
                    string smIds = new PrepareQueryHelper().list(LoginUserSession._userRequiredBranchesList.Select(x => x.BranchId.ToString()).ToList());
                    if (!string.IsNullOrEmpty(smIds))
                    {
                        whereStr = whereStr + " and  " + bodyTableName + ".BranchId in (" + smIds + ")";
                    }
                }
                // dbo.Voucher v is the base row source. Every header join keys on v.TransId.
                string voucherTableQry = " from dbo.Voucher v  " + Environment.NewLine + joinQry.ToString();
                reportQry.AppendLine(" Select " + keyStr + headerColsStr);
                // With no body columns, the comma, the body select text and the body joins are all
                // left out, so the query is only the key columns plus the header columns.
                if (!string.IsNullOrEmpty(bodyColsStr))
                {
                    reportQry.AppendLine(",");
                    reportQry.AppendLine(bodyColsStr);
                    reportQry.AppendLine(voucherTableQry);
                    reportQry.AppendLine(tableJoinQry);
                    reportQry.AppendLine(whereStr);
                    // The order-by clause is added to joinQry, not to reportQry. So the report
                    // query carries no ORDER BY, and the text returned through query is the header
                    // joins followed by this clause.
                    joinQry.AppendLine("order by " + bodyTableName + ".Date");
                }
                else {
                    reportQry.AppendLine(voucherTableQry); reportQry.AppendLine(whereStr);
                    joinQry.AppendLine("order by " + bodyTableName + ".Date");
                }
                // Bool columns already come out of the SQL as 'true'/'false' text. Their metadata
                // is switched to QtyAmount only after the query is built, so the type branches
                // above still saw Bool.
                for (int def = 0; def < reportColsList.Count; def++)
                {
                    if (reportColsList[def].DataType.Equals(Enums.FDataTypes.Bool.ToString()))
                    {
                        reportColsList[def].DataType = Enums.FDataTypes.QtyAmount.ToString();
                    }
                }
                // On the pivot path, query stays empty and the column list is passed only to the
                // pivot design.
                if (reportmenuData.IsPivotReport == 1)
                {
                    return new PivotUserReportUC(reportmenuData.MenuItemId, new DummyReportDesign().ReportDesign(reportmenuData.MenuItemId,
                                    reportQry.ToString(), reportColsList));
                }
                else
                {
                    // transFmData.BaseMenuItemId goes to both the design and the control. In the
                    // body builder, a value of 0 is also what adds the Barcodes column.
                    CYRARELDynamicReportUC reportUCNew = new CYRARELDynamicReportUC(reportmenuData.MenuItemId, new CYRARELDynamicReportDesign().ReportDesign(reportmenuData.MenuItemId,
                                 reportQry.ToString(), reportColsList, transFmData.BaseMenuItemId), transFmData.BaseMenuItemId);
                    reportUCNew._reportColsList = reportColsList;
                    query = joinQry.ToString();
                    return reportUCNew;
                }
            }
            else
            {
                // No header table has usable columns, so no query is built. query stays empty.
                return null;
            }
        }

        /// <summary>
        /// Builds the select text and join text for every body definition. The joins go out through
        /// tablejoinQuery and the column metadata through reportbodyColsList. colsStr is shared by
        /// all definitions, so their expressions end up in one comma-separated list.
        /// </summary>
        private string GetCYRARELBodyQuery(FTransFeaturesData configData, out string tablejoinQuery,
            out List<TransColumnPropertiesData> reportbodyColsList, string rgfheaderTableName, FusilMenuItemData transFmData)
        {
            reportbodyColsList = new List<TransColumnPropertiesData>();
            string colsStr = string.Empty;
            string productTableName = string.Empty, faccountTableName = string.Empty;
            StringBuilder bodyJoinqry = new StringBuilder();
            // Alias numbers keep counting across definitions. For example, if the first definition
            // uses three tables (b0 to b2), the second starts at b3. A definition with no usable
            // columns takes no numbers.
            int aliasOffset = 0;
            // Alias numbers continue across body definitions, and productTableName and
            // faccountTableName are reset for each definition.
            for (int bfdListIndex = 0; bfdListIndex < configData.BfdList.Count; bfdListIndex++)
            {
                productTableName = string.Empty;
                faccountTableName = string.Empty;
                List<string> tableNamesList = configData.BfdList[bfdListIndex].bodyColsList.Where(x => !x.Unload && !string.IsNullOrEmpty(x.TableName)
                    && !string.IsNullOrEmpty(x.TableColumnName)).Select(x => x.TableName).Distinct().ToList();
                if (tableNamesList != null && tableNamesList.Count > 0)
                {
                    for (int tableNameIndex = 0; tableNameIndex < tableNamesList.Count; tableNameIndex++)
                    {
                        // alias is unique across all definitions, so the same table can be joined
                        // again for a later definition without a clash.
                        int alias = aliasOffset + tableNameIndex;
                        if (tableNamesList[tableNameIndex].Equals(Enums.FTables.FProducts.ToString()))
                        {
                            // The stored alias starts with a space, " b0", which is kept when the
                            // calculation helpers build text such as "," + " b0.Qty".
                            productTableName = " b" + alias;
                        }
                        if (tableNamesList[tableNameIndex].Equals(Enums.FTables.FAccounts.ToString()))
                        {
                            faccountTableName = " b" + alias;
                        }
                        List<TransColumnPropertiesData> bodyColsList = configData.BfdList[bfdListIndex].bodyColsList.Where(x => !x.Unload && x.TableName.Equals(tableNamesList[tableNameIndex])
                             && !string.IsNullOrEmpty(x.TableColumnName)).ToList();
                        for (int bodyColsIndex = 0; bodyColsIndex < bodyColsList.Count; bodyColsIndex++)
                        {
                            reportbodyColsList.Add(bodyColsList[bodyColsIndex]);
                            if (bodyColsIndex == 0)
                            {
                                // The first table of a definition joins dbo.Voucher on TransId
                                // alone. Each later table also has to match RNo with the table one
                                // alias before it, so rows of one definition line up row by row.
                                if (tableNameIndex == 0)
                                {
                                    bodyJoinqry.AppendLine("Left Join dbo." + tableNamesList[tableNameIndex] + " b" + alias
                                        + " On v.TransId = b" + alias + ".TransId");
                                }
                                else
                                {
                                    bodyJoinqry.AppendLine("Left Join dbo." + tableNamesList[tableNameIndex] + " b" + alias
                                        + " On v.TransId = b" + alias + ".TransId and b" + (alias - 1) + ".RNo = " + "b" + alias + ".RNo");
                                }
                            }
                            // Uses the same type-to-expression rules as the header columns, but
                            // with b aliases. The comma handling checks colsStr, so the first
                            // expression of a later definition still gets its leading comma.
                            if (bodyColsList[bodyColsIndex].DataType.Equals(Enums.FDataTypes.Account.ToString())
                              || bodyColsList[bodyColsIndex].DataType.Equals(Enums.FDataTypes.Product.ToString()) ||
                              bodyColsList[bodyColsIndex].DataType.Equals(Enums.FDataTypes.Narration.ToString()))
                            {
                                if (!string.IsNullOrEmpty(colsStr))
                                {
                                    colsStr = colsStr + ", dbo.MstName( b" + alias + "." + bodyColsList[bodyColsIndex].TableColumnName + ") as " + bodyColsList[bodyColsIndex].ColumnName;
                                }
                                else
                                {
                                    colsStr = " dbo.MstName( b" + alias + "." + bodyColsList[bodyColsIndex].TableColumnName + " ) as " + bodyColsList[bodyColsIndex].ColumnName;
                                }
                            }
                            else if (bodyColsList[bodyColsIndex].DataType.Equals(Enums.FDataTypes.VoucherNoSeries.ToString())
                                || bodyColsList[bodyColsIndex].DataType.Equals(Enums.FDataTypes.ParchaQty.ToString()))
                            {
                                if (!string.IsNullOrEmpty(colsStr))
                                {
                                    colsStr = colsStr + ", ISNULL(dbo.MstName( b" + alias + "." + bodyColsList[bodyColsIndex].TableColumnName + "), dbo.VoucherSeriesNo( b" + alias + "." + bodyColsList[bodyColsIndex].TableColumnName + ")) as " + bodyColsList[bodyColsIndex].ColumnName;
                                }
                                else
                                {
                                    colsStr = " ISNULL(dbo.MstName( b" + alias + "." + bodyColsList[bodyColsIndex].TableColumnName + "), dbo.VoucherSeriesNo( b" + alias + "." + bodyColsList[bodyColsIndex].TableColumnName + ")) as " + bodyColsList[bodyColsIndex].ColumnName;
                                }

                            }
                            else if (bodyColsList[bodyColsIndex].DataType.Equals(Enums.FDataTypes.Date.ToString()))
                            {
                                if (!string.IsNullOrEmpty(colsStr))
                                {
                                    colsStr = colsStr + ", convert(varchar, b" + alias + "." + bodyColsList[bodyColsIndex].TableColumnName + " , 105) as " + bodyColsList[bodyColsIndex].ColumnName;
                                }
                                else
                                {
                                    colsStr = " convert(varchar, b" + alias + "." + bodyColsList[bodyColsIndex].TableColumnName + " , 105) as " + bodyColsList[bodyColsIndex].ColumnName;
                                }
                            }
                            else if (bodyColsList[bodyColsIndex].DataType.Equals(Enums.FDataTypes.Bool.ToString()))
                            {
                                if (!string.IsNullOrEmpty(colsStr))
                                {
                                    colsStr = colsStr + ", case when ISNULL(b" + alias + "." + bodyColsList[bodyColsIndex].TableColumnName + ",0) = 0 then 'false' else 'true' end as " + bodyColsList[bodyColsIndex].ColumnName;
                                }
                                else
                                {
                                    colsStr = " case when ISNULL(b" + alias + "." + bodyColsList[bodyColsIndex].TableColumnName + ",0) = 0 then 'false' else 'true' end as " + bodyColsList[bodyColsIndex].ColumnName;
                                }
                            }
                            else
                            {
                                if (!string.IsNullOrEmpty(colsStr))
                                {
                                    colsStr = colsStr + ", b" + alias + "." + bodyColsList[bodyColsIndex].TableColumnName + " as " + bodyColsList[bodyColsIndex].ColumnName;
                                }
                                else
                                {
                                    colsStr = " b" + alias + "." + bodyColsList[bodyColsIndex].TableColumnName + " as " + bodyColsList[bodyColsIndex].ColumnName;
                                }
                            }
                        }
                    }
                    // Calculated columns are added only when FProducts is among the tables and some
                    // column text already exists, because the helper prefixes each expression with
                    // a comma.
                    if (!string.IsNullOrEmpty(productTableName) && !string.IsNullOrEmpty(colsStr))
                    {
                        colsStr = GetCaluclationColumns(colsStr, configData.BfdList[bfdListIndex].bodyColsList, productTableName);
                        // The Barcodes column and the PendingSetoff join are added only when
                        // BaseMenuItemId is 0. The ps alias uses the definition index, so each
                        // definition gets its own join, for example ps0 and ps1.
                        if (transFmData.BaseMenuItemId == 0)
                        {
                            string pendingSetoffTableName = "ps" + bfdListIndex;
                            string barcodesStr = "ISNULL(dbo.CYRARELBarcodesString( " + productTableName + ".TransId,  " + productTableName + ".RNo, 0, 4, " + pendingSetoffTableName + ".PendingId," + rgfheaderTableName + ".BinId), '') AS Barcodes";
                            if (!string.IsNullOrEmpty(barcodesStr) && !string.IsNullOrEmpty(colsStr))
                            {
                                colsStr = colsStr + "," + barcodesStr;
                            }
                            // PendingSetoff is matched on both TransId and the product table's
                            // RNo, so the barcode expression reads the pending row for the same
                            // body row.
                            bodyJoinqry.AppendLine("Left Join dbo.PendingSetoff " + pendingSetoffTableName + " On v.TransId = " + pendingSetoffTableName + ".TransId and " + productTableName + ".RNo = " + pendingSetoffTableName + ".RNo");
                        }
                    }
                    // FAccounts columns are added whenever that table appears, even if colsStr is
                    // empty. In that case the helper's text starts with a comma.
                    if (!string.IsNullOrEmpty(faccountTableName))
                    {
                        colsStr = GetFAccountsCaluclationColumns(colsStr, configData.BfdList[bfdListIndex].bodyColsList, faccountTableName);
                    }
                    // The offset moves forward by the number of tables this definition used, which
                    // keeps the next definition's aliases after these.
                    aliasOffset += tableNamesList.Count;
                }
            }
            // Joins from all definitions come back as one text block, in the order the definitions
            // appear.
            tablejoinQuery = bodyJoinqry.ToString();
            return colsStr;
        }
        /// <summary>
        /// Appends derived product columns by checking which column names are present in the
        /// definition. Each test counts matching columns and needs an exact count. For example, Qty
        /// and Rate present gives a count of 2, so "b0.Qty * b0.Rate as Gross" is added. Each
        /// result is appended with a leading comma.
        /// </summary>
        private string GetCaluclationColumns(string colsstr, List<TransColumnPropertiesData> bodyColsList, string productTableName)
        {
            List<TransColumnPropertiesData> grossCols = bodyColsList.Where(x => x.ColumnName.Equals(Enums.FCols.Qty.ToString())
                || x.ColumnName.Equals(Enums.FCols.Rate.ToString())).ToList();
            if (grossCols != null && grossCols.Count == 2 && !string.IsNullOrEmpty(colsstr))
            {
                colsstr = colsstr + "," + productTableName + ".Qty * " + productTableName + ".Rate as Gross";
            }
            List<TransColumnPropertiesData> netCols = bodyColsList.Where(x => x.ColumnName.Equals(Enums.FCols.QtyAmount.ToString())
            || x.ColumnName.Equals(Enums.FCols.CGSTRate.ToString()) || x.ColumnName.Equals(Enums.FCols.SGSTRate.ToString()) || x.ColumnName.Equals(Enums.FCols.IGSTRate.ToString())).ToList();
            // Net needs QtyAmount and all three GST rate columns. It is computed from the AV
            // column: AV plus AV times each rate over 100. With AV 100, CGSTRate 9, SGSTRate 9 and
            // IGSTRate 0, Net is 118.
            if (netCols != null && netCols.Count == 4 && !string.IsNullOrEmpty(colsstr))
            {
                colsstr = colsstr + ",(" + productTableName + ".AV) + (" + productTableName + ".AV * " + productTableName + ".CGSTRate) / 100 + (" + productTableName + ".AV * " + productTableName + ".SGSTRate) / 100 + (" + productTableName + ".AV * " + productTableName + ".IGSTRate) / 100 as Net";
            }
            List<TransColumnPropertiesData> sgstCols = bodyColsList.Where(x => x.ColumnName.Equals(Enums.FCols.QtyAmount.ToString())
           || x.ColumnName.Equals(Enums.FCols.SGSTRate.ToString())).ToList();
            // Each single-tax column needs QtyAmount plus that one rate, and is AV times the rate
            // over 100. These checks do not test colsstr, but the caller only gets here with
            // non-empty text.
            if (sgstCols != null && sgstCols.Count == 2)
            {
                colsstr = colsstr + ",(" + productTableName + ".AV * " + productTableName + ".SGSTRate) / 100 as SGST";
            }

            List<TransColumnPropertiesData> cgstCols = bodyColsList.Where(x => x.ColumnName.Equals(Enums.FCols.QtyAmount.ToString())
            || x.ColumnName.Equals(Enums.FCols.CGSTRate.ToString())).ToList();
            if (cgstCols != null && cgstCols.Count == 2)
            {
                colsstr = colsstr + ",(" + productTableName + ".AV * " + productTableName + ".CGSTRate) / 100 as CGST";
            }

            List<TransColumnPropertiesData> igstCols = bodyColsList.Where(x => x.ColumnName.Equals(Enums.FCols.QtyAmount.ToString())
            || x.ColumnName.Equals(Enums.FCols.IGSTRate.ToString())).ToList();
            if (igstCols != null && igstCols.Count == 2)
            {
                colsstr = colsstr + ",(" + productTableName + ".AV * " + productTableName + ".IGSTRate) / 100 as IGST";
            }

            List<TransColumnPropertiesData> gmdCols = bodyColsList.Where(x => x.ColumnName.Equals(Enums.FCols.Qty.ToString())
            || x.ColumnName.Equals(Enums.FCols.Rate.ToString()) || x.ColumnName.Equals(Enums.FCols.Disc.ToString())
            || x.ColumnName.Equals(Enums.FCols.AddlDisc.ToString())).ToList();
            // GMD is Qty times Rate, minus Disc, minus AddlDisc, and needs all four columns. For
            // example, 10 × 5 − 3 − 2 = 45.
            if (gmdCols != null && gmdCols.Count == 4)
            {
                colsstr = colsstr + ",((" + productTableName + ".Qty * " + productTableName + ".Rate) - " + productTableName + ".Disc) - " + productTableName + ".AddlDisc as GMD";
            }
            List<TransColumnPropertiesData> mrpCols = bodyColsList.Where(x => x.ColumnName.Equals(Enums.FCols.Qty.ToString())
            || x.ColumnName.Equals(Enums.FCols.MRP.ToString())).ToList();
            // MRPAmount is Qty times MRP and needs both columns.
            if (mrpCols != null && mrpCols.Count == 2)
            {
                colsstr = colsstr + "," + productTableName + ".Qty*" + productTableName + ".MRP as MRPAmount";
            }
            return colsstr;
        }
        /// <summary>
        /// The same tax pattern as the product helper, but based on the Amount column of the alias
        /// passed in. The caller passes the FAccounts alias here, even though the parameter is
        /// named productTableName.
        /// </summary>
        private string GetFAccountsCaluclationColumns(string colsstr, List<TransColumnPropertiesData> bodyColsList, string productTableName)
        {
            List<TransColumnPropertiesData> sgstCols = bodyColsList.Where(x => x.ColumnName.Equals(Enums.FCols.QtyAmount.ToString())
           || x.ColumnName.Equals(Enums.FCols.SGSTRate.ToString())).ToList();
            if (sgstCols != null && sgstCols.Count == 2)
            {
                colsstr = colsstr + ",(" + productTableName + ".Amount * " + productTableName + ".SGSTRate) / 100 as SGST";
            }
            List<TransColumnPropertiesData> cgstCols = bodyColsList.Where(x => x.ColumnName.Equals(Enums.FCols.QtyAmount.ToString())
            || x.ColumnName.Equals(Enums.FCols.CGSTRate.ToString())).ToList();
            if (cgstCols != null && cgstCols.Count == 2)
            {
                colsstr = colsstr + ",(" + productTableName + ".Amount * " + productTableName + ".CGSTRate) / 100 as CGST";
            }
            List<TransColumnPropertiesData> igstCols = bodyColsList.Where(x => x.ColumnName.Equals(Enums.FCols.QtyAmount.ToString())
            || x.ColumnName.Equals(Enums.FCols.IGSTRate.ToString())).ToList();
            if (igstCols != null && igstCols.Count == 2)
            {
                colsstr = colsstr + ",(" + productTableName + ".Amount * " + productTableName + ".IGSTRate) / 100 as IGST";

            }
                // Net is appended on every call, with no column check, as the plain Amount value.
                colsstr = colsstr + "," + productTableName + ".Amount  as Net";
            List<TransColumnPropertiesData> barCodesCols = bodyColsList.Where(x => x.ColumnName.Equals(Enums.FCols.FAccCode.ToString())
             || x.ColumnName.Equals("TransId")).ToList();
            // The Barcodes expression is added only when both FAccCode and a column named TransId
            // are present. It passes the alias's TransId and RNo with three zero arguments.
            if (barCodesCols != null && barCodesCols.Count == 2)
            {
                colsstr = colsstr + ",ISNULL(dbo.FBarcodesString(" + productTableName + ".TransId, " + productTableName + ".RNo, 0, 0, 0), '') AS Barcodes";
            }

            return colsstr;
        }
    }

}
