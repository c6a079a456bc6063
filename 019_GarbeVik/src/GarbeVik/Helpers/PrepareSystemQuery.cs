/*
 * Builds the text of one T-SQL batch for a user-defined report from the report's column
 * definitions. GetQuery keeps the visible columns that map to a table column, adds columns
 * referenced by formulas, and passes them to PrepareReportQuery. PrepareReportQuery splits them by
 * Address prefix into header ("H") and body ("B") columns. The header part is a SELECT INTO #tempH
 * over Voucher v and its joined tables, with OUTER APPLY blocks for master properties and a
 * WHERE/ORDER BY. The body part selects from #tempH joined to the body tables, and the batch ends
 * by dropping the temp tables. Tokens such as @@#FromDate@@# are left unreplaced in the returned
 * text.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using GarbeVik.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace GarbeVik.Helpers
{
    public class PrepareSystemQuery
    {
        public PrepareSystemQuery()
        {
            
        }
        /// <summary>
        /// Returns the complete batch. It returns an empty string when no visible column maps to a
        /// table column, when there is no header column, or when anything throws while building,
        /// because the empty catch leaves query untouched.
        /// </summary>
        public string GetQuery(LandevelUserReportData reportData)
        {
            string query = string.Empty;
            try
            {
                // The starting set holds columns that are not hidden and name both a source table
                // and a source column. Columns without table details never reach the SQL.
                List<LandevelReportColumnsData> filterList = reportData.reportColumnsList.Where(x => !x.IsHidden && !string.IsNullOrEmpty(x.TableName) && !string.IsNullOrEmpty(x.TableColumnName)).ToList();

                if (filterList != null && filterList.Count > 0)
                {
                    // Formulas are read from every column, hidden ones included, so a hidden
                    // column that is used only inside a formula can still be fetched.
                    List<string> conditionFormulasList = reportData.reportColumnsList.Where(x => !string.IsNullOrEmpty(x.Formula)).Select(y => y.Formula).ToList();
                    if (conditionFormulasList != null && conditionFormulasList.Count > 0)
                    {
                        ReportListHelper lh= new ReportListHelper();
                        List<String> extractFields = lh.ExtractFieldNames(conditionFormulasList);
                        if (extractFields != null && extractFields.Count>0)
                        {
                            for (int i = 0; i < extractFields.Count; i++)
                            {
                                // Each extracted name is matched against ColumnName without regard
                                // to case; for example, "rate" in a formula finds a column called
                                // "Rate". Only the first match is used.
                                var coldataexists = reportData.reportColumnsList.Where(x => x.ColumnName.ToLower().Equals(extractFields[i].ToLower())).FirstOrDefault();
                                // A match is added only if filterList has no column with the exact
                                // same ColumnName and the match has table details. A field
                                // referenced by several formulas is therefore added once, and a
                                // hidden column used in a formula is pulled back in even though
                                // the first filter dropped it.
                                if (coldataexists != null && filterList.Where(x=>x.ColumnName.Equals(coldataexists.ColumnName)).FirstOrDefault()==null &&!string.IsNullOrEmpty(coldataexists.TableName) && !string.IsNullOrEmpty(coldataexists.TableColumnName))
                                {
                                    filterList.Add(coldataexists);
                                }
                            }
                        }
                    }
                    // Columns added for formulas get no special handling later; their Address
                    // decides whether they land in the header or the body, like any other column.
                    query = PrepareReportQuery(filterList, reportData);
                }
            }
            catch (Exception exc)
            {

            }
            return query;
           
           
        }
        /// <summary>
        /// Header columns are required: with none, the result is an empty string even if body
        /// columns exist. The header statement always comes first because the body statement and
        /// the final SELECT read #tempH.
        /// </summary>
        private string PrepareReportQuery(List<LandevelReportColumnsData> filterList, LandevelUserReportData reportData) 
        {
            string query = string.Empty;
            // Header columns are those whose Address starts with "H", ordered by Position. That
            // order fixes both the SELECT order and the alias numbering in PrepareJoins: T0 is the
            // table of the lowest-positioned header column.
            List<LandevelReportColumnsData> headercolumns =(filterList.ToList().Where(x => x.Address.StartsWith("H") && !string.IsNullOrEmpty(x.TableName) && !string.IsNullOrEmpty(x.TableColumnName)).OrderBy(x=>x.Position).ToList());

            if (headercolumns.Count > 0)
            { 
                // Every header table is joined on TransId.
                List<DRTableJoin> headerjoins = PrepareJoins(headercolumns, "TransId");
                // A column counts as a master reference when TypeId > 0. The list holds
                // TableColumnName values, which CreateDynamicHeaderQuery matches against each
                // column's TableColumnName.
                List<string> headermasterColumns = headercolumns.ToList().Where(x => x.TypeId > 0).Select(x => x.TableColumnName).ToList();

                // Opens the batch. It declares and fills @VoucherChar, which the header SELECT
                // uses to compose VoucherNo. It also creates #tempBranches from the login-user
                // token; the branch filter reads that table and every ending of the batch drops
                // it.
                string vSeriesParams = "Declare @VoucherChar nvarchar(10) set @VoucherChar=IsNull((Select (case when DoctorId=1 then SPACE(1) else MedicineDetails end) \r\n" +
                                       "from dbo.HospDoctorPrescribedMedicines where MenuItemId = 9900),SPACE(1))\r\n" +
                                       "select BranchId into #tempBranches from dbo.GetApplicableBranches(@@#LoginUser@@#)";

                string headerquery = string.Empty;
                headerquery += vSeriesParams;
                // The order of the appended parts matters. SELECT ... INTO #tempH FROM ... joins
                // comes first, then the OUTER APPLY blocks, which must follow the joins whose
                // aliases they use, and then the WHERE/ORDER BY text.
                headerquery += Environment.NewLine + CreateDynamicHeaderQuery(headercolumns, headerjoins, headermasterColumns, reportData);

                // Builds one OUTER APPLY per header column that has selected master properties;
                // the header SELECT list refers to each one as [ColumnName_props].*.
                var transMstcolms = CreateMstPropertiesQuery(headercolumns, headerjoins);
                headerquery += Environment.NewLine + transMstcolms;

               var additionalConditionQuery = GetReportCondition(headerjoins, reportData);
                headerquery += Environment.NewLine + additionalConditionQuery;

                // Body columns have an Address starting with "B". They get their own T0, T1, ...
                // aliases, which cannot clash with the header aliases because they belong to a
                // separate statement.
                List<LandevelReportColumnsData> columns = filterList.ToList().Where(x => x.Address.StartsWith("B") && !string.IsNullOrEmpty(x.TableName) && !string.IsNullOrEmpty(x.TableColumnName)).OrderBy(x => x.Position).ToList();
                string detailquery = string.Empty;
                if (columns.Count>0)
                {
                    // Body tables also join on TransId; CreateDynamicBodyQuery adds a match on RNo
                    // between them.
                    List<DRTableJoin> joins = PrepareJoins(columns, "TransId");
                    List<string> bodyMasterColumns = columns.ToList().Where(x => x.TypeId > 0).Select(x => x.TableColumnName).ToList();

                    // The body SELECT reads #tempH as h, so each body row carries all header
                    // fields through h.*.
                    detailquery = CreateDynamicBodyQuery(columns, joins, bodyMasterColumns);
                    var bodyMstcolms = CreateMstPropertiesQuery(columns, joins);
                    detailquery += Environment.NewLine + bodyMstcolms;
                    query = headerquery+ Environment.NewLine + detailquery;
                    // The final ordering uses the OrderbyDate column of #tempH. That column exists
                    // only when an FHeader table is among the header joins.
                    query = query + Environment.NewLine + " order by h.OrderbyDate,h.VS,h.VN" + Environment.NewLine + " drop table #tempH, #tempBranches";
                }
                else
                {
                    // Without body columns the report is just the header rows, read back from
                    // #tempH in the same order the detail case uses.
                    query = headerquery + Environment.NewLine + detailquery;
                    query = query + Environment.NewLine + " Select * from #tempH h order by h.OrderbyDate,h.VS,h.VN" + Environment.NewLine + " drop table #tempH, #tempBranches";
                }

               
            }
            return query;
        }

        /// <summary>
        /// Builds the WHERE and ORDER BY for the header SELECT. Status = 0 and the transaction
        /// filter always apply. The date, branch and party filters apply only when an FHeader
        /// table is joined, because they use that table's alias.
        /// </summary>
        private string GetReportCondition(List<DRTableJoin> joins, LandevelUserReportData reportData)
        {
            StringBuilder whereClause = new StringBuilder();
            // TransactionId is turned into text with every single quote doubled, so the value
            // stays inside the quoted argument to dbo.GetMultiMenuItemIds; a value containing ' is
            // written as ''.
            whereClause.AppendLine(" Where v.Status = 0 and v.MenuItemId in(select MenuItemId from dbo.GetMultiMenuItemIds('"+ (Convert.ToString(reportData.TransactionId) ?? string.Empty).Replace("'", "''") + "')) ");
            // The FHeader alias is found by comparing TableName with the enum name
            // FTables.FHeader, so the join's TableName must equal that name exactly.
            string dateAlias = joins.Where(x => x.TableName.Equals(FTables.FHeader.ToString())).Select(x => x.TableAlias).FirstOrDefault();
            if (dateAlias != null && !string.IsNullOrEmpty(dateAlias))
            {
                if (reportData.DateRange == 1)
                {
                    whereClause.AppendLine(" and " + dateAlias + ".Date between '@@#FromDate@@#' and '@@#ToDate@@#' ");
                }
                // User-wise branches apply only when Branch is 0. Branch == 1 uses the
                // @@#BranchId@@# list instead. With both flags at 0, no branch filter is added.
                if (reportData.UserWiseBranches == 1 && reportData.Branch == 0)
                {
                    whereClause.AppendLine(" and " + dateAlias + ".BranchId in(select BranchId from #tempBranches) ");
                }
                else if (reportData.Branch ==1)
                {
                    whereClause.AppendLine(" and " + dateAlias + ".BranchId in(@@#BranchId@@#) ");
                }
                if (reportData.Party == 1)
                {
                    whereClause.AppendLine(" and " + dateAlias + ".AccountId in(@@#AccountId@@#) ");
                }
                // This ORDER BY belongs to the SELECT INTO. The order of the rows the report
                // returns is set separately in PrepareReportQuery.
                whereClause.AppendLine(" order by v.VS,v.VN, " + dateAlias + ".Date");
            }
            else
            {
                whereClause.AppendLine(" order by v.VS,v.VN ");
            }
            return whereClause.ToString();
        }

        /// <summary>
        /// Produces "SELECT &lt;columns&gt;, &lt;fixed voucher columns&gt; INTO #tempH FROM Voucher
        /// v &lt;joins&gt;" with no WHERE; PrepareReportQuery appends the OUTER APPLY blocks and
        /// the conditions after it. The first join's alias is the anchor that every other header
        /// table joins through.
        /// </summary>
        public string CreateDynamicHeaderQuery(List<LandevelReportColumnsData> columns, List<DRTableJoin> joins, List<string> masterColumns, LandevelUserReportData reportData)
        {
            StringBuilder selectClause = new StringBuilder();
            StringBuilder joinClause = new StringBuilder();
            // joins must not be empty, or First() throws. PrepareReportQuery calls this only with
            // at least one header column, so joins has at least one entry.
            string headPrimaryTableAlias = joins.First().TableAlias;

            HashSet<string> selectedColumns = new HashSet<string>();
            foreach (var column in columns)
            {
                // A join always exists for each column, because the joins were grouped from these
                // same columns by TableName.
                var tableAlias = joins.First(j => j.TableName == column.TableName).TableAlias;

               

                string selectExpression = string.Empty;
                // Table column names are quoted with brackets, and ColumnName becomes the output
                // alias.
                string columnRef = tableAlias + "." + QuoteIdentifier(column.TableColumnName);
                string columnAlias = QuoteIdentifier(column.ColumnName);
                // The first matching case wins: master reference, VoucherString, Date, bool, the
                // ExchangeRate column, otherwise the raw value. A master reference is resolved
                // through dbo.MstName, except for the two medicine-list types, whose raw value is
                // kept; CreateMstPropertiesQuery links those by BarcodeId.
                if (masterColumns.Contains(column.TableColumnName))
                {
                    if (column.TypeId.Equals(Convert.ToInt32(MstTypeGroups.ApplicableMedList)) || column.TypeId.Equals(Convert.ToInt32(MstTypeGroups.ReceipeMedList)))
                    {
                        selectExpression = (columnRef + " AS " + columnAlias);
                    }
                    else
                    {
                        selectExpression = ("dbo.MstName(" + columnRef + ") AS " + columnAlias);
                    }

                    
                }
                else if (column.DataType.Equals("VoucherString"))
                {
                    selectExpression = ("dbo.VoucherSeriesNo(" + columnRef + ") AS " + columnAlias);
                }
                else if (column.DataType.Equals("Date"))
                {
                    // Style 105 turns the date into dd-mm-yyyy text.
                    selectExpression = "convert(varchar," + columnRef + ",105) AS " + columnAlias;
                }
                else if (column.DataType.Equals("bool"))
                {
                    // Produces the strings 'true' and 'false'. Any value other than 1, NULL
                    // included, becomes 'false'.
                    selectExpression = " case when " + columnRef + " = 1 then 'true' else 'false' end as " + columnAlias + " ";
                }else if (column.TableColumnName.Equals("ExchangeRate"))
                {
                    // A NULL ExchangeRate becomes 1. Only the header query has this case.
                    selectExpression = ("Isnull(" + columnRef + ",1) AS " + columnAlias);
                }
                else
                {
                    selectExpression = columnRef + " AS " + columnAlias;
                }
                // Identical expression text is written once, so two report columns with the same
                // source and the same alias collapse into one output column.
                if (!selectedColumns.Contains(selectExpression))
                {
                    selectClause.AppendLine(selectExpression + ",");
                    selectedColumns.Add(selectExpression);
                }
    
                // [ColumnName_props].* pulls every column of the OUTER APPLY that
                // CreateMstPropertiesQuery names the same way. Both places must therefore build
                // the alias from the same ColumnName.
                if (column.selectedMstPropertiesList != null)
                {
                    if (column.selectedMstPropertiesList.Where(x => x.Selected == 1).ToList().Count > 0)
                    {
                        selectClause.AppendLine(QuoteIdentifier(column.ColumnName + "_props") + ".*,");
                    }
                }
            }

            if (selectClause.Length > 0)
            {
                // Removes the trailing ",\r\n" of the last entry (three characters when
                // Environment.NewLine is "\r\n"), so the list ends without a comma. The fixed
                // columns appended below start with their own comma.
                selectClause.Length -= 3;
            }

            joinClause.AppendLine("FROM Voucher v ");
            for (int i = 0; i < joins.Count; i++)
            {
                var joinType = "JOIN ";
                // A table becomes a LEFT JOIN if any of its columns has JoinClause 1. Otherwise it
                // is an inner JOIN, which drops vouchers that have no row in that table.
                if (columns.Where(x => x.TableName.Equals(joins[i].TableName) && x.JoinClause.Equals(1)).Select(x => x.JoinClause).FirstOrDefault() == 1)
                {
                    joinType = "LEFT JOIN ";
                }
                // The first table joins to the voucher on T0.TransId = v.TransId. Later tables
                // join to T0, not to v; for example, T1 joins ON T0.TransId = T1.TransId.
                if (i == 0)
                {
                    joinClause.AppendLine(joinType+" " + QuoteObjectName(joins[i].TableName)+ " " + joins[i].TableAlias + " ON " + headPrimaryTableAlias + "." + joins[i].JoinColumn + " = v." + joins[i].JoinColumn + " ");
                }
                else
                {
                    joinClause.AppendLine(joinType + " " + QuoteObjectName(joins[i].TableName) + " " + joins[i].TableAlias + " ON " + headPrimaryTableAlias + "." + joins[i].JoinColumn + " = " + joins[i].TableAlias + "." + joins[i].JoinColumn + " ");
                }
            }
            StringBuilder finalQuery = new StringBuilder();
            finalQuery.AppendLine("SELECT ");
            finalQuery.AppendLine(selectClause.ToString());

            var datealiasvar = string.Empty;
            // The FHeader date is carried into #tempH as OrderbyDate only when an FHeader table is
            // among the joins.
            var dateAlias = joins.Where(x => x.TableName.Equals(FTables.FHeader.ToString())).Select(x => x.TableAlias).FirstOrDefault();
            if (dateAlias != null && !string.IsNullOrEmpty(dateAlias))
            {
                datealiasvar = "," + dateAlias + ".Date as OrderbyDate";
            }
            // The fixed columns are TransId, VoucherNo, VS, VN and MenuItemId. VoucherNo is the
            // trimmed VS, then @VoucherChar, then VN; for example, VS "INV" and VN 12 give "INV" +
            // @VoucherChar + "12".
            finalQuery.AppendLine(",v.TransId as TransId,(rtrim(VS)+@VoucherChar+ltrim(str(VN))) as VoucherNo,v.VS,v.VN,v.MenuItemId" + datealiasvar);
            // Each optional voucher column is added only when the report lists a visible column
            // with exactly that ColumnName. This match is case-sensitive, unlike the formula
            // lookup in GetQuery.
            if (reportData.reportColumnsList.Where(x => x.ColumnName.Equals("VS") && !x.IsHidden).FirstOrDefault() != null)
            {
                finalQuery.AppendLine(",v.VS as VS");
            }
            if (reportData.reportColumnsList.Where(x => x.ColumnName.Equals("VN") && !x.IsHidden).FirstOrDefault() != null)
            {
                finalQuery.AppendLine(",v.VN as VN");
            }
            if (reportData.reportColumnsList.Where(x => x.ColumnName.Equals("UserName") && !x.IsHidden).FirstOrDefault() != null)
            {
                finalQuery.AppendLine(",dbo.MstName(v.UserId) as UserName");
            }
            if (reportData.reportColumnsList.Where(x => x.ColumnName.Equals("CreatedDate") && !x.IsHidden).FirstOrDefault() != null)
            {
                finalQuery.AppendLine(",convert(varchar,v.CreatedDate,105) as CreatedDate");
            }
            if (reportData.reportColumnsList.Where(x => x.ColumnName.Equals("CreatedTime") && !x.IsHidden).FirstOrDefault() != null)
            {
                finalQuery.AppendLine(",v.CreatedTime as CreatedTime");
            }
            var monthCol = reportData.reportColumnsList.Where(x => x.ColumnName.Equals("Month") && !x.IsHidden).FirstOrDefault();
            if (monthCol != null)
            {
                var monthalias = joins.Where(x => x.TableName.Equals(FTables.FHeader.ToString())).Select(x => x.TableAlias).FirstOrDefault();
                if (monthalias!=null && !string.IsNullOrEmpty(monthalias))
                {
                    // Formats the month as the two-digit month number, the month name and the year
                    // joined by '-'; a March date gives "03-March-<year>", with DATENAME's text
                    // following the server language. Without an FHeader join the column is left
                    // out without notice.
                    finalQuery.AppendLine(", RIGHT('0' + CAST(MONTH(" + monthalias + ".Date) AS VARCHAR(2)), 2) + '-' + DATENAME(MONTH, "+ monthalias + ".Date)+ '-' + CAST(YEAR("+ monthalias + ".Date) AS VARCHAR) as Month");
                }
            }
            if (reportData.reportColumnsList.Where(x => x.ColumnName.Equals("Quarter") && !x.IsHidden).FirstOrDefault() != null)
            {
                var quteralias = joins.Where(x => x.TableName.Equals(FTables.FHeader.ToString())).Select(x => x.TableAlias).FirstOrDefault();
                if (quteralias != null && !string.IsNullOrEmpty(quteralias))
                {
                    // Quarter is likewise added only when an FHeader table is joined.
                    finalQuery.AppendLine(", dbo.GetQuarterOfMonth(" + quteralias + ".Date) as Quarter");
                }
            }
            var tranNameCol = reportData.reportColumnsList.Where(x => x.ColumnName.Equals("MenuItemName") && !x.IsHidden).FirstOrDefault();
            if (tranNameCol != null)
            {
                // The output alias is TransactionName, not the report's ColumnName MenuItemName.
                finalQuery.AppendLine(",dbo.MenuItemName(v.MenuItemId) as TransactionName");
            }
            // INTO #tempH has to sit between the select list and FROM. The rest of the batch reads
            // this temp table as h.
            finalQuery.AppendLine(" into #tempH ");
            finalQuery.AppendLine(joinClause.ToString());

            return finalQuery.ToString();
        }
        /// <summary>
        /// Applies the same expression rules as the header, without the ExchangeRate case, but
        /// reads from #tempH h instead of Voucher. The first table joins on T0.TransId = h.TransId.
        /// Each later table must also match T0 on RNo, so body tables line up row by row within a
        /// transaction instead of pairing every row with every other row.
        /// </summary>
        public string CreateDynamicBodyQuery(List<LandevelReportColumnsData> columns, List<DRTableJoin> joins, List<string> masterColumns)
        {
            StringBuilder selectClause = new StringBuilder();
            StringBuilder joinClause = new StringBuilder();
            string primaryTableAlias = joins.First().TableAlias;

            HashSet<string> selectedColumns = new HashSet<string>();
            foreach (var column in columns)
            {
                var tableAlias = joins.First(j => j.TableName == column.TableName).TableAlias;

                

                string selectExpression = string.Empty;
                string columnRef = tableAlias + "." + QuoteIdentifier(column.TableColumnName);
                string columnAlias = QuoteIdentifier(column.ColumnName);
                if (masterColumns.Contains(column.TableColumnName))
                {
                    if (column.TypeId.Equals(Convert.ToInt32(MstTypeGroups.ApplicableMedList)) || column.TypeId.Equals(Convert.ToInt32(MstTypeGroups.ReceipeMedList)))
                    {
                        selectExpression = (columnRef + " AS " + columnAlias);
                    }
                    else
                    {
                        selectExpression = ("dbo.MstName(" + columnRef + ") AS " + columnAlias);
                    }

                  
                }
                else if (column.DataType.Equals("VoucherString"))
                {
                    selectExpression = ("dbo.VoucherSeriesNo(" + columnRef + ") AS " + columnAlias);
                }
                else if (column.DataType.Equals("Date"))
                {
                    selectExpression = "convert(varchar," + columnRef + ",105) AS " + columnAlias;
                }
                else if (column.DataType.Equals("bool"))
                {
                    selectExpression = " case when " + columnRef + " = 1 then 'true' else 'false' end as " + columnAlias + " ";
                }
                else
                {
                    selectExpression = (columnRef + " AS " + columnAlias);
                }
                if (!selectedColumns.Contains(selectExpression))
                {
                    selectClause.AppendLine(selectExpression+",");
                    selectedColumns.Add(selectExpression);
                }

                if (column.selectedMstPropertiesList != null)
                {
                    if(column.selectedMstPropertiesList.Where(x=>x.Selected==1).ToList().Count > 0)
                    {
                        selectClause.AppendLine(QuoteIdentifier(column.ColumnName+"_props")+".*,");
                    }
                }
            }

            if (selectClause.Length > 0)
            {
                selectClause.Length -= 3;
            }

            // The leading comma follows the trimmed select list and appends all #tempH columns to
            // every body row.
            joinClause.AppendLine(",h.* FROM #tempH h ");
            for (int i = 0; i < joins.Count; i++)
            {
                var joinType = "JOIN ";
                if (columns.Where(x => x.TableName.Equals(joins[i].TableName) && x.JoinClause.Equals(1)).Select(x => x.JoinClause).FirstOrDefault() == 1)
                {
                    joinType = "LEFT JOIN ";
                }
                // The first body table is tied to the header rows through h.TransId; the later
                // tables are tied to T0.
                if (i == 0)
                {
                    joinClause.AppendLine(joinType + " " + QuoteObjectName(joins[i].TableName)+ " " + joins[i].TableAlias + " ON " + primaryTableAlias + "." + joins[i].JoinColumn + " = h." + joins[i].JoinColumn + " ");
                }
                else
                {
                    joinClause.AppendLine(joinType + " " + QuoteObjectName(joins[i].TableName) + " " + joins[i].TableAlias + " ON " + primaryTableAlias + "." + joins[i].JoinColumn + " = " + joins[i].TableAlias + "." + joins[i].JoinColumn + " and " + primaryTableAlias + ".RNo = "+ joins[i].TableAlias + ".RNo");
                }
            }

            StringBuilder finalQuery = new StringBuilder();
            finalQuery.AppendLine("SELECT ");
            finalQuery.AppendLine(selectClause.ToString());
            finalQuery.AppendLine(joinClause.ToString());

            return finalQuery.ToString();
        }

        /// <summary>
        /// Adds parent-chain lookups for nested master properties. parent is a SQL expression that
        /// yields a master id. Each property named ParentId, Code or Description selects the name,
        /// code or description of that id, aliased by the property's parentname.
        /// </summary>
        private void PrepareSubChildrenQuery(List<DRMastersMetaDataClass> selectedMstPropList, string selectExpression, string alias, string parent, StringBuilder selectClause, HashSet<string> selectedColumns)
        {
            if (selectedMstPropList != null)
            {
                foreach (var prop in selectedMstPropList)
                {
                    if (prop.ColumnName.Equals("ParentId"))
                    {
                        selectExpression = ("dbo.MstName(" + parent + ") AS "+ QuoteIdentifier(prop.parentname));
                    }
                    else if (prop.ColumnName.Equals("Code"))
                    {
                        selectExpression = ("dbo.MstCode(" + parent + ") AS " + QuoteIdentifier(prop.parentname));
                    }
                    else if (prop.ColumnName.Equals("Description"))
                    {
                        selectExpression = ("dbo.MstDescription(" + parent + ") AS " + QuoteIdentifier(prop.parentname));
                    }
                    // For any other ColumnName, selectExpression keeps the value that was passed
                    // in. The caller has already added that value to selectedColumns, so nothing
                    // new is written.
                    if (!selectedColumns.Contains(selectExpression))
                    {
                        selectClause.AppendLine(selectExpression + ",");
                        selectedColumns.Add(selectExpression);
                    }
                    // Nested properties recurse with one more dbo.GetMstParentId wrapped around
                    // the parent expression, moving one level up per depth. Called from
                    // CreateMstPropertiesQuery, the first level uses
                    // dbo.GetMstParentId(M0.ParentId) and the next uses
                    // dbo.GetMstParentId(dbo.GetMstParentId(M0.ParentId)).
                    if (prop.selectedMstPropertiesList != null && prop.selectedMstPropertiesList.Count > 0)
                    {
                        PrepareSubChildrenQuery(prop.selectedMstPropertiesList,selectExpression,alias, "dbo.GetMstParentId(" + parent + ")", selectClause, selectedColumns);
                    }
                }
            }
        }
        /// <summary>
        /// Emits one OUTER APPLY, named [ColumnName_props], for each column with at least one
        /// selected property. Each block fetches those properties from master tables and ties them
        /// to the transaction row. The blocks are joined into one string, and the caller places it
        /// after the joins listed in transjoins, whose aliases the blocks use.
        /// </summary>
        public string CreateMstPropertiesQuery(List<LandevelReportColumnsData> repColsList,List<DRTableJoin> transjoins)
        {
            List<LandevelReportColumnsData> headerMstList = repColsList.Where(x => x.selectedMstPropertiesList!=null && x.selectedMstPropertiesList.Where(y=>y.Selected==1).ToList().Count > 0).ToList();
            String finalMstQuery = string.Empty;
            foreach (var coldata in headerMstList)
            {
               StringBuilder mstselectClause = new StringBuilder();
                StringBuilder mstjoinClause = new StringBuilder();
                // This is the column that links the master tables to each other and, in the
                // default case, to the transaction value. It is CustomerId for customers,
                // BarcodeId for the two medicine-list types, and MstId otherwise.
                string mstjoincolumn = "MstId";
                if (coldata.TypeId.Equals(Convert.ToInt32(MstTypeGroups.Customer)))
                { 
                    mstjoincolumn = "CustomerId";
                }
                if (coldata.TypeId.Equals(Convert.ToInt32(MstTypeGroups.ApplicableMedList)))
                {
                    mstjoincolumn = "BarcodeId";

                    // At least one selected property with table details is needed. With none,
                    // joins is empty and joins.First() throws, which GetQuery turns into an empty
                    // result.
                    List<DRMastersMetaDataClass> properties = coldata.selectedMstPropertiesList.Where(x => x.Selected == 1 && !string.IsNullOrEmpty(x.TableName) && !string.IsNullOrEmpty(x.TableColumnName)).ToList();
                    List<DRTableJoin> joins = PrepareJoinsForMst(properties, mstjoincolumn);
                    string primaryTableAlias = joins.First().TableAlias;

                    HashSet<string> selectedColumns = new HashSet<string>();
                    foreach (var column in properties)
                    {
                        var tableAlias = joins.First(j => j.TableName == column.TableName).TableAlias;

                      
                        string selectExpression = string.Empty;
                        string columnRef = tableAlias + "." + QuoteIdentifier(column.TableColumnName);
                        // The alias combines report column and property; for example, "Item" and
                        // "Code" give [Item_Code], which keeps names distinct across several
                        // _props blocks.
                        string columnAlias = QuoteIdentifier(coldata.ColumnName + "_" + column.ColumnName);
                        if (column.DataType.Equals("MstString"))
                        {
                            selectExpression = "dbo.MstName(" + columnRef + ") AS " + columnAlias;
                        }
                        else if (column.DataType.Equals("MstChbxString"))
                        {
                            // Handles a list stored in one field. The value is split with
                            // dbo.SplitString, each item is looked up with dbo.MstName, and the
                            // names are joined with ", " through FOR XML PATH; STUFF then removes
                            // the leading ", ". Items A and B give "A, B".
                            string chbxmsttext = "(SELECT STUFF((SELECT ', ' + dbo.MstName(Name)" +
                                   "FROM dbo.SplitString(" + columnRef + ")" +
                                   "FOR XML PATH(''), TYPE).value('.', 'NVARCHAR(MAX)'), 1, 2, ''))";
                            selectExpression = chbxmsttext + " AS " + columnAlias;
                        }
                        else if (column.DataType.Equals("Date"))
                        {
                            selectExpression = "convert(varchar," + columnRef + ",105) AS " + columnAlias;
                        }
                        else if (column.DataType.Equals("bool"))
                        {
                            selectExpression = " case when " + columnRef + " = 1 then 'true' else 'false' end as " + columnAlias;
                        }
                        else
                        {
                            selectExpression = columnRef + " AS " + columnAlias;
                        }

                        if (!selectedColumns.Contains(selectExpression))
                        {
                            mstselectClause.AppendLine(selectExpression + ",");
                            selectedColumns.Add(selectExpression);
                        }
                    }

                    if (mstselectClause.Length > 0)
                    {
                        mstselectClause.Length -= 3;
                    }
                    // M0 is the base table. Every other master table is LEFT JOINed on the same
                    // join column, so a missing property row yields NULLs instead of removing the
                    // match.
                    mstjoinClause.AppendLine("FROM " + QuoteObjectName(joins[0].TableName) + " " + joins[0].TableAlias + " ");
                    for (int i = 1; i < joins.Count; i++)
                    {
                        mstjoinClause.AppendLine("LEFT JOIN " + QuoteObjectName(joins[i].TableName) + " " + joins[i].TableAlias + " ON " + primaryTableAlias + "." + joins[i].JoinColumn + " = " + joins[i].TableAlias + "." + joins[i].JoinColumn + " ");
                    }
                    StringBuilder combinedQuery = new StringBuilder();
                    combinedQuery.AppendLine(" OUTER APPLY( ");
                    combinedQuery.AppendLine("SELECT top(1) * FROM(Select ");
                    combinedQuery.AppendLine(mstselectClause.ToString());
                    // Numbers the matching barcode-detail rows per transaction by RNo. Together
                    // with top(1) and row_num = 1, only the match with the lowest RNo is returned.
                    combinedQuery.AppendLine(",ROW_NUMBER() OVER (PARTITION BY b.transid ORDER BY b.RNo) as row_num");
                    combinedQuery.AppendLine(mstjoinClause.ToString());
                    // The transaction table is found by the report column's TableName among
                    // transjoins, and the correlation below is written only if it is found.
                    var trnjoin = transjoins.Where(x => x.TableName.Equals(coldata.TableName)).FirstOrDefault();
                    if (trnjoin != null)
                    {
                        // Correlates with the outer query. Barcode details are reached through the
                        // master table's BarcodeId and must belong to the same TransId and RNo as
                        // the transaction table's row.
                        combinedQuery.AppendLine("join dbo.CYRARELProductBarcodeDetails b on " + joins[0].TableAlias + ".BarcodeId = b.BarcodeId\r\n" +
                        "Where " + trnjoin.TableAlias + ".TransId = b.TransId and  " + trnjoin.TableAlias + ".RNo = b.RNo\r\n" +
                        ") subquery\r\n" +
                        "WHERE row_num = 1");
                    }
                    // This alias must match the [ColumnName_props].* entry that the header or body
                    // SELECT list writes for the same column.
                    combinedQuery.AppendLine(") AS " + QuoteIdentifier(coldata.ColumnName + "_props"));
                    finalMstQuery = finalMstQuery + Environment.NewLine + combinedQuery;
                }
                else if (coldata.TypeId.Equals(Convert.ToInt32(MstTypeGroups.ReceipeMedList)))
                {
                    mstjoincolumn = "BarcodeId";

                    List<DRMastersMetaDataClass> properties = coldata.selectedMstPropertiesList.Where(x => x.Selected == 1 && !string.IsNullOrEmpty(x.TableName) && !string.IsNullOrEmpty(x.TableColumnName)).ToList();
                    List<DRTableJoin> joins = PrepareJoinsForMst(properties, mstjoincolumn);
                    string primaryTableAlias = joins.First().TableAlias;

                    HashSet<string> selectedColumns = new HashSet<string>();
                    foreach (var column in properties)
                    {
                        var tableAlias = joins.First(j => j.TableName == column.TableName).TableAlias;

                 

                        string selectExpression = string.Empty;
                        string columnRef = tableAlias + "." + QuoteIdentifier(column.TableColumnName);
                        string columnAlias = QuoteIdentifier(coldata.ColumnName + "_" + column.ColumnName);
                        if (column.DataType.Equals("MstString"))
                        {
                            selectExpression = "dbo.MstName(" + columnRef + ") AS " + columnAlias;
                        }
                        else if (column.DataType.Equals("MstChbxString"))
                        {
                            string chbxmsttext = "(SELECT STUFF((SELECT ', ' + dbo.MstName(Name)" +
                                   "FROM dbo.SplitString(" + columnRef + ")" +
                                   "FOR XML PATH(''), TYPE).value('.', 'NVARCHAR(MAX)'), 1, 2, ''))";
                            selectExpression = chbxmsttext + " AS " + columnAlias;
                        }
                        else if (column.DataType.Equals("Date"))
                        {
                            selectExpression = "convert(varchar," + columnRef + ",105) AS " + columnAlias;
                        }
                        else if (column.DataType.Equals("bool"))
                        {
                            selectExpression = " case when " + columnRef + " = 1 then 'true' else 'false' end as " + columnAlias;
                        }
                        else
                        {
                            selectExpression = columnRef + " AS " + columnAlias;
                        }

                        if (!selectedColumns.Contains(selectExpression))
                        {
                            mstselectClause.AppendLine(selectExpression + ",");
                            selectedColumns.Add(selectExpression);
                        }
                    }

                    if (mstselectClause.Length > 0)
                    {
                        mstselectClause.Length -= 3;
                    }
                    mstjoinClause.AppendLine("FROM " + QuoteObjectName(joins[0].TableName) + " " + joins[0].TableAlias + " ");
                    for (int i = 1; i < joins.Count; i++)
                    {
                        mstjoinClause.AppendLine("LEFT JOIN " + QuoteObjectName(joins[i].TableName) + " " + joins[i].TableAlias + " ON " + primaryTableAlias + "." + joins[i].JoinColumn + " = " + joins[i].TableAlias + "." + joins[i].JoinColumn + " ");
                    }
                    StringBuilder combinedQuery = new StringBuilder();
                    combinedQuery.AppendLine(" OUTER APPLY( ");
                    // Unlike the ApplicableMedList block there is no top(1). Each matching
                    // barcode-detail row yields its own row with its Qty, so one transaction row
                    // repeats once per match.
                    combinedQuery.AppendLine("Select b.Qty as Qty,");
                    combinedQuery.AppendLine(mstselectClause.ToString());
                    combinedQuery.AppendLine(mstjoinClause.ToString());
                    var trnjoin = transjoins.Where(x => x.TableName.Equals(coldata.TableName)).FirstOrDefault();
                    if(trnjoin!=null)
                    {
                        combinedQuery.AppendLine("join dbo.CYRARELProductBarcodeDetails b on " + joins[0].TableAlias+ ".BarcodeId = b.BarcodeId\r\n" +
                        "Where " + trnjoin.TableAlias + ".TransId = b.TransId and  " + trnjoin.TableAlias + ".RNo = b.RNo ");
                    }
                    combinedQuery.AppendLine(") AS " + QuoteIdentifier(coldata.ColumnName + "_props"));
                    finalMstQuery = finalMstQuery + Environment.NewLine + combinedQuery;
                }
                else
                {
                    // The default branch covers every other master type, Customer included. Only
                    // this branch adds the parent-chain lookups through PrepareSubChildrenQuery.
                    List<DRMastersMetaDataClass> properties = coldata.selectedMstPropertiesList.Where(x => x.Selected == 1 && !string.IsNullOrEmpty(x.TableName) && !string.IsNullOrEmpty(x.TableColumnName)).ToList();
                    List<DRTableJoin> joins = PrepareJoinsForMst(properties, mstjoincolumn);
                    string primaryTableAlias = joins.First().TableAlias;

                    HashSet<string> selectedColumns = new HashSet<string>();
                    foreach (var column in properties)
                    {
                        var tableAlias = joins.First(j => j.TableName == column.TableName).TableAlias;



                        string selectExpression = string.Empty;
                        string columnRef = tableAlias + "." + QuoteIdentifier(column.TableColumnName);
                        string columnAlias = QuoteIdentifier(coldata.ColumnName + "_" + column.ColumnName);
                        if (column.DataType.Equals("MstString"))
                        {
                            selectExpression = "dbo.MstName(" + columnRef + ") AS " + columnAlias;
                        }
                        else if (column.DataType.Equals("MstChbxString"))
                        {
                            string chbxmsttext = "(SELECT STUFF((SELECT ', ' + dbo.MstName(Name)" +
                                   "FROM dbo.SplitString(" + columnRef + ")" +
                                   "FOR XML PATH(''), TYPE).value('.', 'NVARCHAR(MAX)'), 1, 2, ''))";
                            selectExpression = chbxmsttext + " AS " + columnAlias;
                        }
                        else if (column.DataType.Equals("Date"))
                        {
                            selectExpression = "convert(varchar," + columnRef + ",105) AS " + columnAlias;
                        }
                        else if (column.DataType.Equals("bool"))
                        {
                            selectExpression = " case when " + columnRef + " = 1 then 'true' else 'false' end as " + columnAlias;
                        }
                        else
                        {
                            selectExpression = columnRef + " AS " + columnAlias;
                        }
                        if (!selectedColumns.Contains(selectExpression))
                        {
                            mstselectClause.AppendLine(selectExpression + ",");
                            selectedColumns.Add(selectExpression);
                        }
                        if (column.selectedMstPropertiesList !=null && column.selectedMstPropertiesList.Count > 0)
                        {
                            // The parent chain starts from the ParentId of the property's own
                            // table.
                            PrepareSubChildrenQuery(column.selectedMstPropertiesList,selectExpression,tableAlias, "dbo.GetMstParentId("+tableAlias+".ParentId)",mstselectClause, selectedColumns);
                        }
                    }

                    if (mstselectClause.Length > 0)
                    {
                        mstselectClause.Length -= 3;
                    }
                    mstjoinClause.AppendLine("FROM " + QuoteObjectName(joins[0].TableName) + " " + joins[0].TableAlias + " ");
                    for (int i = 1; i < joins.Count; i++)
                    {
                        mstjoinClause.AppendLine("LEFT JOIN " + QuoteObjectName(joins[i].TableName) + " " + joins[i].TableAlias + " ON " + primaryTableAlias + "." + joins[i].JoinColumn + " = " + joins[i].TableAlias + "." + joins[i].JoinColumn + " ");
                    }
                    StringBuilder combinedQuery = new StringBuilder();
                    combinedQuery.AppendLine(" OUTER APPLY( ");
                    // top(1) keeps at most one master row for each transaction row.
                    combinedQuery.AppendLine("SELECT top(1) ");
                    combinedQuery.AppendLine(mstselectClause.ToString());
                    combinedQuery.AppendLine(mstjoinClause.ToString());
                    var trnjoin = transjoins.Where(x => x.TableName.Equals(coldata.TableName)).FirstOrDefault();
                    if (trnjoin != null)
                    {
                        // Picks the master row whose join column equals the id stored in the
                        // transaction column; for a customer column this reads M0.CustomerId =
                        // T0.[<TableColumnName>].
                        combinedQuery.AppendLine(" Where " + joins[0].TableAlias + "."+ mstjoincolumn + " = "+ trnjoin.TableAlias + "." + QuoteIdentifier(coldata.TableColumnName));
                       
                    }
                    combinedQuery.AppendLine(") AS " + QuoteIdentifier(coldata.ColumnName + "_props"));
                    finalMstQuery = finalMstQuery + Environment.NewLine + combinedQuery;
                }

            }
            return finalMstQuery.ToString();
        }
        /// <summary>
        /// Wraps a name in square brackets and doubles any ']' inside it, so "a]b" becomes
        /// "[a]]b]". A name that is already bracketed is unwrapped first, so "[x]" stays "[x]"
        /// instead of becoming "[[x]]]". Null becomes "[]".
        /// </summary>
        private static string QuoteIdentifier(string name)
        {
            string part = name ?? string.Empty;
            if (part.Length > 1 && part.StartsWith("[") && part.EndsWith("]"))
            {
                part = part.Substring(1, part.Length - 2).Replace("]]", "]");
            }
            return "[" + part.Replace("]", "]]") + "]";
        }
        /// <summary>
        /// Quotes each dot-separated part on its own, so "dbo.Voucher" becomes "[dbo].[Voucher]".
        /// </summary>
        private static string QuoteObjectName(string name)
        {
            return string.Join(".", (name ?? string.Empty).Split('.').Select(QuoteIdentifier));
        }
        /// <summary>
        /// Creates one join per distinct TableName, in order of first appearance, with aliases T0,
        /// T1, and so on; columns from A, B, A give A as T0 and B as T1. All joins share
        /// joinColumnName, and the first entry is the anchor for the other joins.
        /// </summary>
        public List<DRTableJoin> PrepareJoins(List<LandevelReportColumnsData> columns, string joinColumnName)
        {
            return columns.GroupBy(c => c.TableName).Select((g, index) => new DRTableJoin { TableName = g.Key, TableAlias = string.Format("T{0}", index), JoinColumn= joinColumnName}).ToList();
        }
        /// <summary>
        /// Uses the same grouping for master properties, with aliases M0, M1, and so on, which stay
        /// distinct from the T aliases of the enclosing query.
        /// </summary>
        public List<DRTableJoin> PrepareJoinsForMst(List<DRMastersMetaDataClass> columns, string joinColumnName)
        {
            return columns.GroupBy(c => c.TableName).Select((g, index) => new DRTableJoin { TableName = g.Key, TableAlias = string.Format("M{0}", index), JoinColumn = joinColumnName }).ToList();
        }
    }
}
