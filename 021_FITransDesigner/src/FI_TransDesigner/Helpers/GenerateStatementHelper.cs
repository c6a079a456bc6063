/*
 * Builds and opens accounting reports for transaction screens by composing SQL text from a
 * transaction's column configuration. GetTransactionToReportData finds the report menu item mapped
 * to a transaction, or to its base transaction, and opens it; when neither has a mapping it opens
 * the mapping screen instead. GetAccountingReportByTransMenuId builds a select over dbo.Voucher
 * joined to each header table. It appends the body columns, joins and computed tax and amount
 * columns produced by GetBodyQuery and its two calculation helpers, then wraps the text in a pivot
 * or plain report control. GetReportColsList turns collected column definitions into report column
 * descriptors with sequential positions.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using GarbeVik;
using GarbeVik.Helpers;
using GarbeVik.Models;
using FI_SessionLib.Constants;
using FI_TransDesigner.OtherWindows;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Controls;

namespace FI_TransDesigner.Helpers
{
    /// <summary>
    /// Holds no fields, so any instance, including a default one, behaves the same; every helper it
    /// needs is created fresh inside each call.
    /// </summary>
    public struct GenerateStatementHelper
    {
        /// <summary>
        /// Resolves which report belongs to a transaction menu item and opens it. The item's own
        /// mapping is tried first. The base item's mapping is tried only when that lookup returns
        /// nothing and BaseMenuItemId is positive. The assignment screen opens only when the first
        /// lookup is empty and there is no base item. A mapped report missing from the session menu
        /// list, or an empty base lookup, ends with nothing opened.
        /// </summary>
        public void GetTransactionToReportData(LandevelMenuItemData fmData)
        {
            // TOP(1) takes a single row, so when a transaction is mapped to several reports,
            // whichever row the database returns first is used.
            string query = " select TOP(1) ReportMenuItemId from dbo." + FTables.LandevelTransactionToReport + " Where TransMenuItemId = " + fmData.MenuItemId;
            string reportmenuid = new GetDataBaseResultHelper().GetResultFromDB(query);
            if(!string.IsNullOrEmpty(reportmenuid))
            {
                // The lookup result is a string, so menu ids are compared as text against the
                // session's already loaded menu list; the first match is opened.
                var reportFMList = LoginUserSession._LandevelMenuItemDataList.Where(x => x.MenuItemId.ToString().Equals(reportmenuid)).ToArray();
                if (reportFMList != null && reportFMList.Count() > 0)
                    GenerateStatementOfRequiredTransaction(fmData, reportFMList[0]);
            }
            else if(fmData.BaseMenuItemId > 0)
            {
                // Same lookup keyed on the base item; the report that opens still receives the
                // derived transaction's own item data, including its Tag.
                string q = " select TOP(1) ReportMenuItemId from dbo." + FTables.LandevelTransactionToReport + " Where TransMenuItemId = " + fmData.BaseMenuItemId;
                string repmid = new GetDataBaseResultHelper().GetResultFromDB(q);
                if (!string.IsNullOrEmpty(repmid))
                {
                    var reportFMList = LoginUserSession._LandevelMenuItemDataList.Where(x => x.MenuItemId.ToString().Equals(repmid)).ToArray();
                    if (reportFMList != null && reportFMList.Count() > 0)
                        GenerateStatementOfRequiredTransaction(fmData, reportFMList[0]);
                }
            }
            else
            {
                AsignReportToTransaction(fmData);
            }
        }

        /// <summary>
        /// Opens the screen for linking a report to this transaction by constructing it with the
        /// menu item id; any exception from that constructor is discarded, so the caller gets no
        /// signal either way.
        /// </summary>
        private void AsignReportToTransaction(LandevelMenuItemData fmData)
        {
            try
            {
                new TransToReportUC(fmData.MenuItemId);
            }
            catch (Exception){}
        }


        /// <summary>
        /// Builds the report query for a transaction and returns a control that shows it, or null
        /// when no loaded header column has both a table and a column name. Header tables get
        /// aliases a0, a1, … and body tables b0, b1, …, in order of first appearance, and each
        /// column's SQL expression is chosen by its DataType. Column objects from configData are
        /// added by reference and modified here (Position, DataType).
        /// </summary>
        public UserControl GetAccountingReportByTransMenuId(string existingTransactionId, FTransFeaturesData configData, LandevelMenuItemData reportmenuData,out string query)
        {
            query = string.Empty;
            List<TransColumnPropertiesData> reportColsList = new List<TransColumnPropertiesData>();

            // Distinct table names in first-appearance order, taken from loaded header columns
            // that map to a real table column; each name's index becomes its alias suffix.
            List<string> tableNamesList = configData.HeaderColsList.Where(x => !x.Unload &&
            !string.IsNullOrEmpty(x.TableName) && !string.IsNullOrEmpty(x.TableColumnName)).Select(x => x.TableName).Distinct().ToList();
            if (tableNamesList != null && tableNamesList.Count > 0)
            {
                string headercolstr = string.Empty;
                string headerRef = string.Empty;
                StringBuilder headerjoinqry = new StringBuilder();
                for (int i = 0; i < tableNamesList.Count; i++)
                {
                    // Remembers the alias of the main header table, which the date range and
                    // branch filter below are written against. Example: tables [FHeader, Extra]
                    // give headerRef "a0".
                    if (tableNamesList[i].Equals(FTables.FHeader.ToString()))
                    {
                        headerRef = "a" + i;
                    }
                    // Every table in the list has at least one column passing this same filter, so
                    // the j == 0 branch emits exactly one join per table.
                    List<TransColumnPropertiesData> tableTransColsList = configData.HeaderColsList.Where(x => !x.Unload && x.TableName.Equals(tableNamesList[i]) &&
                    !string.IsNullOrEmpty(x.TableColumnName)).ToList();
                    for (int j = 0; j < tableTransColsList.Count; j++)
                    {
                        reportColsList.Add(tableTransColsList[j]);
                        if (j == 0)
                        {
                            // Added once per table on its first column, tying the table to the
                            // voucher row by TransId; a left join keeps vouchers with no row in
                            // that table.
                            headerjoinqry.AppendLine(" left Join dbo." + tableNamesList[i] + " a" + i + " On v.TransId = a" + i + ".TransId");
                        }
                        // Lookup columns store ids, so they are rendered through dbo.MstName; when
                        // the master type group Id is 0, VoucherSeriesNo is the fallback whenever
                        // MstName yields null.
                        if (tableTransColsList[j].DataType.Equals(FDataTypes.MasterLookup.ToString()) ||
                            tableTransColsList[j].DataType.Equals(FDataTypes.AccountLookup.ToString()) ||
                            tableTransColsList[j].DataType.Equals(FDataTypes.MasterGroupLookup.ToString()))
                        {
                            if (tableTransColsList[j].MstTypeGroup.Id == 0)
                            {
                                // Every branch repeats this empty check so the first expression
                                // gets no leading comma and later ones are joined with ", ".
                                if (!string.IsNullOrEmpty(headercolstr))
                                {
                                    headercolstr = headercolstr + ", ISNULL(dbo.MstName( a" + i + "." + tableTransColsList[j].TableColumnName + "), " +
                                        "dbo.VoucherSeriesNo( a" + i + "." + tableTransColsList[j].TableColumnName + ")) as " + tableTransColsList[j].ColumnName + "";
                                }
                                else
                                {
                                    headercolstr = "ISNULL(dbo.MstName( a" + i + "." + tableTransColsList[j].TableColumnName + "), " +
                                        "dbo.VoucherSeriesNo( a" + i + "." + tableTransColsList[j].TableColumnName + ")) as " + tableTransColsList[j].ColumnName + "";
                                }
                            }
                            else
                            {
                                if (!string.IsNullOrEmpty(headercolstr))
                                {
                                    headercolstr = headercolstr + ", dbo.MstName( a" + i + "." + tableTransColsList[j].TableColumnName + ") as " + tableTransColsList[j].ColumnName + "";
                                }
                                else
                                {
                                    headercolstr = " dbo.MstName( a" + i + "." + tableTransColsList[j].TableColumnName + " ) as " + tableTransColsList[j].ColumnName + "";
                                }
                            }
                        }
                        else if (tableTransColsList[j].DataType.Equals(FDataTypes.MultiMasterLookup.ToString()))
                        {
                            // Multi-master lookups always get the name-or-voucher-number fallback,
                            // whatever their master type group.
                            if (!string.IsNullOrEmpty(headercolstr))
                            {
                                headercolstr = headercolstr + ", ISNULL(dbo.MstName( a" + i + "." + tableTransColsList[j].TableColumnName + "), " +
                                        "dbo.VoucherSeriesNo( a" + i + "." + tableTransColsList[j].TableColumnName + ")) as " + tableTransColsList[j].ColumnName + "";
                            }
                            else
                            {
                                headercolstr = "ISNULL(dbo.MstName( a" + i + "." + tableTransColsList[j].TableColumnName + "), " +
                                        "dbo.VoucherSeriesNo( a" + i + "." + tableTransColsList[j].TableColumnName + ")) as " + tableTransColsList[j].ColumnName + "";
                            }
                        }
                        else if (tableTransColsList[j].DataType.Equals(FDataTypes.VoucherLookup.ToString()))
                        {
                            // Voucher lookups are rendered as a voucher series number.
                            if (!string.IsNullOrEmpty(headercolstr))
                            {
                                headercolstr = headercolstr + ", ISNULL(dbo.voucherseriesno( a" + i + "." + tableTransColsList[j].TableColumnName + "), " +
                                        "dbo.VoucherSeriesNo( a" + i + "." + tableTransColsList[j].TableColumnName + ")) as " + tableTransColsList[j].ColumnName + "";
                            }
                            else
                            {
                                headercolstr = "ISNULL(dbo.voucherseriesno( a" + i + "." + tableTransColsList[j].TableColumnName + "), " +
                                        "dbo.VoucherSeriesNo( a" + i + "." + tableTransColsList[j].TableColumnName + ")) as " + tableTransColsList[j].ColumnName + "";
                            }
                        }
                        else if (FDataTypeNames.Meant(tableTransColsList[j].DataType).Equals(FDataTypes.Date.ToString()))
                        {
                            // The type goes through FDataTypeNames.Meant before comparing; dates
                            // become text with SQL Server style 105 (dd-mm-yyyy), which is why
                            // GetReportColsList types Date columns as strings.
                            if (!string.IsNullOrEmpty(headercolstr))
                            {
                                headercolstr = headercolstr + ", convert(varchar, a" + i + "." + tableTransColsList[j].TableColumnName + " , 105) as " + tableTransColsList[j].ColumnName + "";
                            }
                            else
                            {
                                headercolstr = " convert(varchar, a" + i + "." + tableTransColsList[j].TableColumnName + " , 105) as " + tableTransColsList[j].ColumnName + "";
                            }
                        }
                        else if (tableTransColsList[j].DataType.Equals(FDataTypes.Checkbox.ToString()))
                        {
                            // Checkboxes become the text 'false' when null or 0 and 'true'
                            // otherwise; the loop near the end relabels these columns as Text to
                            // match.
                            if (!string.IsNullOrEmpty(headercolstr))
                            {
                                headercolstr = headercolstr + ", " +
                                    "case when ISNULL(a" + i + "." + tableTransColsList[j].TableColumnName + ",0) = 0 then 'false' else 'true' end as "
                                    + tableTransColsList[j].ColumnName + "";
                            }
                            else
                            {
                                headercolstr = " case when ISNULL(a" + i + "." + tableTransColsList[j].TableColumnName + ",0) = 0 then 'false' else 'true' end " +
                                    " as "+ tableTransColsList[j].ColumnName + "";
                            }
                        }
                        else
                        {
                            // Any other type is selected as stored, aliased to the configured
                            // ColumnName.
                            if (!string.IsNullOrEmpty(headercolstr))
                            {
                                headercolstr = headercolstr + ", a" + i + "." + tableTransColsList[j].TableColumnName + " as " + tableTransColsList[j].ColumnName + "";
                            }
                            else
                            {
                                headercolstr =" a" + i + "." + tableTransColsList[j].TableColumnName + " as " + tableTransColsList[j].ColumnName + "";
                            }
                        }
                    }
                }

                string tablejoinQuery = string.Empty;
                List<TransColumnPropertiesData> bodyColsList = new List<TransColumnPropertiesData>();
                // tablejoinQuery comes back empty when no body table qualifies, and that emptiness
                // decides below whether the body select list and joins are added at all.
                string bodycolstr= GetBodyQuery(configData, out tablejoinQuery, out bodyColsList);

                // ToList forces the Select, so the lambda runs for every body column and gives
                // each the same Position: header column count plus one. For example, 5 header
                // columns give Position 6 to every body column. The returned list is not used
                // afterwards.
                List<TransColumnPropertiesData> cols = bodyColsList.Select(x => { x.Position = reportColsList.Count + 1; return x; }).ToList();
                reportColsList.AddRange(bodyColsList);

                StringBuilder querybuilder = new StringBuilder();
                // Fixed leading columns come from the voucher row v, with CreatedDate also in
                // style 105. The string ends with a comma because headercolstr follows directly,
                // and headercolstr is non-empty whenever this block runs.
                string selreportcolstr = "dbo.VoucherSeriesNo(v.TransId) as VoucherNo, " +
                    "dbo.MenuItemName(v.MenuItemId) as MenuItemName,v.TransId,v.VS,v.VN,v.MenuItemId,convert(varchar,v.CreatedDate,105)as CreatedDate, V.CreatedTime as  CreatedTime,\r\n" +
                    "dbo.GetCreatedUserName(v.TransId) as UserName,";
                // Doubling single quotes keeps the id inside the quoted literal passed to
                // dbo.GetMultiMenuItemIds.
                string safeTransactionId = (existingTransactionId ?? string.Empty).Replace("'", "''");
                // The from and to dates stay as literal placeholder tokens in the query text; this
                // method does not substitute them.
                string wherequery = " WHERE MenuItemId IN (select MenuItemId from dbo.GetMultiMenuItemIds('" + safeTransactionId + "')) \r\n" +
                    "and "+  headerRef + ".Date between '@@#FromDate@@#' and '@@#ToDate@@#'";
                // User id 1 skips the branch filter, as does a null or empty required-branch list;
                // otherwise rows are limited to those branches through the header table's
                // BranchId.
                if (LoginUserSessionForDataLib._userId != 1 && LoginUserSession._userRequiredBranchesList != null && LoginUserSession._userRequiredBranchesList.Count > 0)
                {
                    // Formatting of the branch id list is left to PrepareQueryHelper; an empty
                    // result adds no filter.
                    string branches = new PrepareQueryHelper().list<string>(LoginUserSession._userRequiredBranchesList.Select(x => x.BranchId.ToString()).ToList());
                    if (!string.IsNullOrEmpty(branches))
                    {
                        wherequery = wherequery + " and  " + headerRef + ".BranchId in (" + branches + ")";
                    }
                }

                    // Voucher v drives the query, and every header table is left-joined to it.
                    string joinquery = " from dbo.Voucher v  " + Environment.NewLine + headerjoinqry.ToString();
                // Final order: select list, optional body list after a comma, from clause with
                // header joins, body joins, where clause; the body part is added only when body
                // joins exist.
                querybuilder.AppendLine(" Select " + selreportcolstr + headercolstr);
                if (!string.IsNullOrEmpty(tablejoinQuery))
                {
                    querybuilder.AppendLine(",");
                    querybuilder.AppendLine(bodycolstr);
                    querybuilder.AppendLine(joinquery);
                    querybuilder.AppendLine(tablejoinQuery);
                    querybuilder.AppendLine(wherequery);
                    headerjoinqry.AppendLine("order by "+ headerRef + ".Date");

                }
                else
                {
                    querybuilder.AppendLine(joinquery);
                    querybuilder.AppendLine(wherequery);
                    headerjoinqry.AppendLine("order by " + headerRef + ".Date");
                }

                // Checkbox expressions yield 'true'/'false' text, so their definitions are
                // switched to Text; this changes the configuration objects passed in.
                for (int i = 0; i < reportColsList.Count; i++)
                {
                    if(reportColsList[i].DataType.Equals(FDataTypes.Checkbox.ToString()))
                    {
                        reportColsList[i].DataType = FDataTypes.Text.ToString();
                    }
                }
               
                // IsPivotReport 1 selects the pivot control. Any other value gives the plain
                // control, which also receives the column list and is the only path that fills the
                // out query.
                if (reportmenuData.IsPivotReport == 1)
                {
                    return new PivotUserReportUC(reportmenuData.MenuItemId, new DummyReportDesign().ReportDesign(reportmenuData.MenuItemId, querybuilder.ToString(), reportColsList));
                }
                else
                {
                    var dummy=  new DummyReportUC(reportmenuData.MenuItemId, new DummyReportDesign().ReportDesign(reportmenuData.MenuItemId, querybuilder.ToString(), reportColsList));
                    dummy._reportColsList = reportColsList;
                    query = querybuilder.ToString();
                    return dummy;
                }
            }
            return null;
        }
        /// <summary>
        /// Builds the body select list and returns it, passing the join text and column definitions
        /// out through the parameters. Columns come from the Body tab via FIDevExpHelper.GetBFD and
        /// are filtered like the header columns. With no qualifying body table, both strings are
        /// empty and the list is empty.
        /// </summary>
        private string GetBodyQuery(FTransFeaturesData configData,out string tablejoinQuery, out List<TransColumnPropertiesData> reportbodyColsList)
        {
            reportbodyColsList = new List<TransColumnPropertiesData>();
            string bodycolstr = string.Empty;
            string bodyRef = string.Empty;
            string faccountRef = string.Empty;
            StringBuilder tablejoinqry = new StringBuilder();

            BFD bfd = new FIDevExpHelper().GetBFD(FTabs.Body.ToString(), configData);
            List<string> tableNamesList = bfd.bodyColsList.Where(x => !x.Unload && 
            !string.IsNullOrEmpty(x.TableName) && !string.IsNullOrEmpty(x.TableColumnName)).Select(x => x.TableName).Distinct().ToList();
            if (tableNamesList != null && tableNamesList.Count > 0)
            {
                for (int i = 0; i < tableNamesList.Count; i++)
                {
                    // These aliases carry a leading space (" b0"); they are only used as prefixes
                    // inside expressions, where the space does not change the SQL.
                    if (tableNamesList[i].Equals(FTables.FProducts.ToString()))
                    {
                        bodyRef = " b" + i;
                    }
                    else if (tableNamesList[i].Equals(FTables.FAccounts.ToString()))
                    {
                        faccountRef = " b" + i;
                    }
                    List<TransColumnPropertiesData> tableTransColsList = bfd.bodyColsList.Where(x => !x.Unload && x.TableName.Equals(tableNamesList[i]) && 
                    !string.IsNullOrEmpty(x.TableColumnName)).ToList();
                    for (int j = 0; j < tableTransColsList.Count; j++)
                    {
                        reportbodyColsList.Add(tableTransColsList[j]);
                        if (j == 0)
                        {
                            // The first body table joins on TransId alone. Each later table also
                            // matches RNo with the table just before it, so rows of different body
                            // tables line up by row number. Example: for tables [FProducts,
                            // Extra], the second join adds "b0.RNo = b1.RNo".
                            if (i == 0)
                            {
                                tablejoinqry.AppendLine("Left Join dbo." + tableNamesList[i] + " b"+i + " On v.TransId = b" + i + ".TransId");
                            }
                            else
                            {
                                tablejoinqry.AppendLine("Left Join dbo." + tableNamesList[i] + " b" + i + " On v.TransId = b" + i + ".TransId and b"
                                    + (i-1) + ".RNo = b" + i + ".RNo");
                            }
                        }
                        // Body lookups use dbo.MstName directly, without the MstTypeGroup check
                        // the header part makes.
                        if (tableTransColsList[j].DataType.Equals(FDataTypes.MasterLookup.ToString()) ||
                            tableTransColsList[j].DataType.Equals(FDataTypes.AccountLookup.ToString()) ||
                            tableTransColsList[j].DataType.Equals(FDataTypes.MasterGroupLookup.ToString()))
                        {
                            if (!string.IsNullOrEmpty(bodycolstr))
                            {
                                bodycolstr = bodycolstr + ", dbo.MstName( b" + i + "." + tableTransColsList[j].TableColumnName + ") as " + tableTransColsList[j].ColumnName + "";
                            }
                            else
                            {
                                bodycolstr = " dbo.MstName( b" + i + "." + tableTransColsList[j].TableColumnName + " ) as " + tableTransColsList[j].ColumnName + "";
                            }
                        }
                        else if (tableTransColsList[j].DataType.Equals(FDataTypes.MultiMasterLookup.ToString()) ||
                            tableTransColsList[j].DataType.Equals(FDataTypes.VoucherLookup.ToString()))
                        {
                            // Multi-master and voucher lookups share the
                            // MstName-else-VoucherSeriesNo expression in the body.
                            if (!string.IsNullOrEmpty(bodycolstr))
                            {
                                bodycolstr = bodycolstr + ",ISNULL(dbo.MstName( b" + i + "." + tableTransColsList[j].TableColumnName + "), " +
                                    "dbo.VoucherSeriesNo( b" + i + "." + tableTransColsList[j].TableColumnName + ")) as " + tableTransColsList[j].ColumnName + "";
                            }
                            else
                            {
                                bodycolstr = " ISNULL(dbo.MstName( b" + i + "." + tableTransColsList[j].TableColumnName + "), " +
                                    "dbo.VoucherSeriesNo( b" + i + "." + tableTransColsList[j].TableColumnName + ")) as " + tableTransColsList[j].ColumnName + "";
                            }
                        }
                        else if (FDataTypeNames.Meant(tableTransColsList[j].DataType).Equals(FDataTypes.Date.ToString()))
                        {
                            // Same style-105 date text and 'true'/'false' checkbox text as in the
                            // header part.
                            if (!string.IsNullOrEmpty(bodycolstr))
                            {
                                bodycolstr = bodycolstr + ", convert(varchar, b" + i + "." + tableTransColsList[j].TableColumnName + " , 105) as " + tableTransColsList[j].ColumnName + "";
                            }
                            else
                            {
                                bodycolstr = " convert(varchar, b" + i + "." + tableTransColsList[j].TableColumnName + " , 105) as " + tableTransColsList[j].ColumnName + "";
                            }
                        }
                        else if (tableTransColsList[j].DataType.Equals(FDataTypes.Checkbox.ToString()))
                        {
                            if (!string.IsNullOrEmpty(bodycolstr))
                            {
                                bodycolstr = bodycolstr + ", " +
                                    "case when ISNULL(b" + i + "." + tableTransColsList[j].TableColumnName + ",0) = 0 then 'false' else 'true' end as "
                                    + tableTransColsList[j].ColumnName + "";
                            }
                            else
                            {
                                bodycolstr = " case when ISNULL(b" + i + "." + tableTransColsList[j].TableColumnName + ",0) = 0 then 'false' else 'true' end " +
                                    "as " + tableTransColsList[j].ColumnName + "";
                            }
                        }
                        else
                        {
                            if (!string.IsNullOrEmpty(bodycolstr))
                            {
                                bodycolstr = bodycolstr + ", b" + i + "." + tableTransColsList[j].TableColumnName + " as " + tableTransColsList[j].ColumnName + "";
                            }
                            else
                            {
                                bodycolstr = " b" + i + "." + tableTransColsList[j].TableColumnName + " as " + tableTransColsList[j].ColumnName + "";
                            }
                        }
                    }
                }
                // Computed product columns are appended only when an FProducts table is present,
                // and accounts columns only when an FAccounts table is present; if both are, both
                // sets are appended in that order.
                if(!string.IsNullOrEmpty(bodyRef))
                {
                    bodycolstr = GetCaluclationColumns(bodycolstr, bfd.bodyColsList, bodyRef);
                }
                if (!string.IsNullOrEmpty(faccountRef))
                {
                    bodycolstr = GetFAccountsCaluclationColumns(bodycolstr, bfd.bodyColsList, faccountRef);
                }

            }
            tablejoinQuery = tablejoinqry.ToString();
            return bodycolstr;
        }

        /// <summary>
        /// Appends computed columns using the products alias. Each check counts the configured
        /// columns whose name is in a given set and requires the count to equal the set size. The
        /// expressions read physical columns (Qty, Rate, AV, the GST rates, Disc, AddlDisc, MRP)
        /// straight from the alias.
        /// </summary>
        private string GetCaluclationColumns(string colsstr, List<TransColumnPropertiesData> bodyColsList,string productTableName)
        {
            var qtycol = bodyColsList.Where(x => x.ColumnName.Equals(FCols.Qty.ToString()) || x.ColumnName.Equals(FCols.LooseQty.ToString())).ToList();
            if(qtycol!=null && qtycol.Count==2 && !string.IsNullOrEmpty(colsstr))
            {
                // Example: Qty 3 and Rate 50 give Gross 150. Gross and Net also require a
                // non-empty list; the later columns do not check it.
                colsstr = colsstr+ "," + productTableName + ".Qty * "+ productTableName +".Rate as Gross";
            }
            var netcol = bodyColsList.Where(x => x.ColumnName.Equals(FCols.Amount.ToString()) || x.ColumnName.Equals(FCols.CGST.ToString()) ||
            x.ColumnName.Equals(FCols.SGST.ToString()) || x.ColumnName.Equals(FCols.IGST.ToString())).ToList();
            if (netcol != null && netcol.Count == 4 && !string.IsNullOrEmpty(colsstr))
            {
                // Net is AV plus AV times each GST rate over 100. Example: AV 1000 with CGSTRate
                // 9, SGSTRate 9 and IGSTRate 0 gives 1000 + 90 + 90 + 0 = 1180.
                colsstr = colsstr + ",(" + productTableName + ".AV) + (" + productTableName +".AV * " + productTableName + ".CGSTRate) / 100 + (" + productTableName 
                    + ".AV * " + productTableName + ".SGSTRate) / 100 + (" + productTableName + ".AV * " + productTableName + ".IGSTRate) / 100 as Net";
            }

            var sgstcol = bodyColsList.Where(x => x.ColumnName.Equals(FCols.Amount.ToString()) || x.ColumnName.Equals(FCols.SGST.ToString())).ToList();
            if (sgstcol != null && sgstcol.Count == 2)
            {
                // Each tax amount is AV times its rate over 100; for example, AV 1000 with
                // SGSTRate 9 gives 90.
                colsstr = colsstr + ",(" + productTableName + ".AV * " + productTableName + ".SGSTRate) / 100 as SGST";
            }
            var cgstcol = bodyColsList.Where(x => x.ColumnName.Equals(FCols.Amount.ToString()) || x.ColumnName.Equals(FCols.CGST.ToString())).ToList();
            if (cgstcol != null && cgstcol.Count == 2)
            {
                colsstr = colsstr + ",(" + productTableName + ".AV * " + productTableName + ".CGSTRate) / 100 as CGST";
            }
            var igstcol = bodyColsList.Where(x => x.ColumnName.Equals(FCols.Amount.ToString()) || x.ColumnName.Equals(FCols.IGST.ToString())).ToList();
            if (igstcol != null && igstcol.Count == 2)
            {
                colsstr = colsstr + ",(" + productTableName + ".AV * " + productTableName + ".IGSTRate) / 100 as IGST";
            }

            var gmdcol = bodyColsList.Where(x => x.ColumnName.Equals(FCols.Qty.ToString()) || x.ColumnName.Equals(FCols.LooseQty.ToString()) ||
            x.ColumnName.Equals(FCols.Rate.ToString()) || x.ColumnName.Equals(FCols.Discount.ToString())).ToList();
            if (gmdcol != null && gmdcol.Count == 4)
            {
                // GMD is Qty times Rate, minus Disc, minus AddlDisc; for example, 3 × 50 − 10 − 5
                // = 135. It is gated on the Qty, LooseQty, Rate and Discount columns all being
                // configured.
                colsstr = colsstr + ",((" + productTableName + ".Qty * " + productTableName + ".Rate) - " + productTableName + ".Disc) - " + productTableName + ".AddlDisc as GMD";
            }

            var mrpcol = bodyColsList.Where(x => x.ColumnName.Equals(FCols.Qty.ToString()) || x.ColumnName.Equals(FCols.ProdMRP.ToString())).ToList();
            if (mrpcol != null && mrpcol.Count == 2)
            {
                // MRPAmount is Qty times MRP, gated on the Qty and ProdMRP columns; for example, 3
                // × 40 = 120.
                colsstr = colsstr + "," + productTableName + ".Qty*" +productTableName +".MRP as MRPAmount";
            }

            return colsstr;
        }

        /// <summary>
        /// Appends tax and net columns for the accounts alias; the taxes here are computed from
        /// Amount rather than AV.
        /// </summary>
        private string GetFAccountsCaluclationColumns(string colsstr, List<TransColumnPropertiesData> bodyColsList, string productTableName)
        {
            var sgstcol = bodyColsList.Where(x => x.ColumnName.Equals(FCols.Amount.ToString()) || x.ColumnName.Equals(FCols.SGST.ToString())).ToList();
            if (sgstcol != null && sgstcol.Count == 2)
            {
                // Example: Amount 500 with SGSTRate 9 gives 45.
                colsstr = colsstr + ",(" + productTableName + ".Amount * " + productTableName + ".SGSTRate) / 100 as SGST";
            }
            var cgstcol = bodyColsList.Where(x => x.ColumnName.Equals(FCols.Amount.ToString()) || x.ColumnName.Equals(FCols.CGST.ToString())).ToList();
            if (cgstcol != null && cgstcol.Count == 2)
            {
                colsstr = colsstr + ",(" + productTableName + ".Amount * " + productTableName + ".CGSTRate) / 100 as CGST";
            }
            var igstcol = bodyColsList.Where(x => x.ColumnName.Equals(FCols.Amount.ToString()) || x.ColumnName.Equals(FCols.IGST.ToString())).ToList();
            if (igstcol != null && igstcol.Count == 2)
            {
                colsstr = colsstr + ",(" + productTableName + ".Amount * " + productTableName + ".IGSTRate) / 100 as IGST";
            }
            var netcol = bodyColsList.Where(x => x.ColumnName.Equals(FCols.Amount.ToString()) || x.ColumnName.Equals(FCols.CGST.ToString()) ||
            x.ColumnName.Equals(FCols.SGST.ToString()) || x.ColumnName.Equals(FCols.IGST.ToString())).ToList();
            // With Amount and all three GST columns configured, Net is built from AV as in the
            // products helper, and only when the list is non-empty; otherwise Net is simply the
            // Amount column.
            if (netcol != null && netcol.Count == 4)
            {
                if (!string.IsNullOrEmpty(colsstr))
                {
                    colsstr = colsstr + ",(" + productTableName + ".AV) + (" + productTableName + ".AV * " + productTableName + ".CGSTRate) / 100 + (" + productTableName
                        + ".AV * " + productTableName + ".SGSTRate) / 100 + (" + productTableName + ".AV * " + productTableName + ".IGSTRate) / 100 as Net";
                }
            }
            else
            {
                colsstr = colsstr + "," + productTableName + ".Amount " + " as Net";
            }


            return colsstr;
        }
        /// <summary>
        /// Opens the report screen for a transaction. Tag is copied first so the report item
        /// already carries it when its screen is assigned. A null Tag leaves the report item's
        /// existing Tag unchanged.
        /// </summary>
        public void GenerateStatementOfRequiredTransaction(LandevelMenuItemData transFMData, LandevelMenuItemData reportFMData)
        {
           
            if (transFMData.Tag != null)
                reportFMData.Tag = transFMData.Tag;
            new MainWinPanelHelper().AssignScreenToContentPanel(reportFMData.MenuItemId);

        }

        /// <summary>
        /// Converts column definitions into report column descriptors. count is the number of
        /// positions already taken: with count 9, the first kept column gets Position 10 and each
        /// next one one more. Unloaded columns are skipped and take no position. count is a value
        /// parameter, so the caller's variable is unchanged.
        /// </summary>
        public List<LandevelReportColumnsData> GetReportColsList(List<TransColumnPropertiesData> reportColsList, int count)
        {
            List<LandevelReportColumnsData> reportCols = new List<LandevelReportColumnsData>();
            for (int j = 0; j < reportColsList.Count; j++)
            {
                if (!reportColsList[j].Unload)
                {
                    // Lookup values arrive as names or series numbers, so these columns are typed
                    // as strings and hidden when the source column is hidden or is a popup column;
                    // Width is not copied on this path.
                    if (reportColsList[j].DataType.Equals(FDataTypes.MasterLookup.ToString()) || reportColsList[j].DataType.Equals(FDataTypes.VoucherLookup.ToString()) || 
                        reportColsList[j].DataType.Equals(FDataTypes.AccountLookup.ToString()) || reportColsList[j].DataType.Equals(FDataTypes.MasterGroupLookup.ToString()) || 
                        reportColsList[j].DataType.Equals(FDataTypes.MultiMasterLookup.ToString()))
                    {
                        reportCols.Add(new LandevelReportColumnsData() { ColumnName = reportColsList[j].ColumnName, Caption = reportColsList[j].Caption, DataType = LandevelDataTypes.FStringDT.ToString(), 
                            Position = ++count, IsHidden = reportColsList[j].IsHidden || reportColsList[j].IsPopupColumn, PivotTypeCMD = new LandevelUserReportsHelper().SetReportsDefaultPivotType(reportColsList[j].ColumnName)
                        });
                    }
                    else
                    {
                        LandevelReportColumnsData fobj = new LandevelReportColumnsData()
                        {
                            ColumnName = reportColsList[j].ColumnName,
                            Caption = reportColsList[j].Caption,
                            DataType = reportColsList[j].DataType,
                            Position = ++count,
                            IsHidden = reportColsList[j].IsHidden,
                            Width = reportColsList[j].Width
                        };
                        // Dates were converted to text in the query, so they are typed as strings
                        // here.
                        if (FDataTypeNames.Meant(reportColsList[j].DataType).Equals(FDataTypes.Date.ToString()))
                        {
                            fobj.DataType = LandevelDataTypes.FStringDT.ToString();
                        }
                        // Decimal columns (after mapping through Meant) and Number columns get a
                        // total. The check runs on the possibly changed type, so a date column
                        // never gets one.
                        if (FDataTypeNames.Meant(fobj.DataType).Equals(FDataTypes.Decimal.ToString()) ||
                            fobj.DataType.Equals(FDataTypes.Number.ToString()))
                        {
                            fobj.TotalSum = true;
                        }
                        if (reportColsList[j].IsPopupColumn)
                        {
                            fobj.IsHidden = true;
                        }
                        // The default pivot type is chosen from the column name alone.
                        fobj.PivotTypeCMD = new LandevelUserReportsHelper().SetReportsDefaultPivotType(fobj.ColumnName);
                        reportCols.Add(fobj);
                    }
                }
            }
            return reportCols;

        }


    }
}
