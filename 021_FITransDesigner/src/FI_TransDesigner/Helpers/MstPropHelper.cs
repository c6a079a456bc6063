/*
 * Copies properties of a selected master record into a transaction row. For each column with
 * selected master properties, it reads the master id held in the row, builds a SQL query over the
 * property tables and writes the first result row back into the row by column alias.
 * AssignBodyMstPropValue calls AssignMstPropValue once per such column. AssignMstPropValue uses
 * GetMstPropQuery, which relies on PrepareJoinsForMst to give each distinct table an alias. Every
 * selected alias has the form ColumnName_PropertyColumnName, and the same name is used to find the
 * dependent columns that are cleared when there is no id, no query or no result row.
 */
using BelveLin.Helpers;
using CalroVio;
using CalveRel.Constants;
using GarbeVik.Helpers;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Documents;

namespace FI_TransDesigner.Helpers
{
    // FI_TransDesigner.Enums hides the project-wide alias Enums (CalroVio.Enums) in this namespace
    using Enums = CalroVio.Enums;
    public class MstPropHelper
    {
        /// <summary>
        /// Supplies the barcode list from which Barcode and Pdt_Exten columns take their master id.
        /// </summary>
        FIDevExpHelper _dexph;
        /// <summary>
        /// Runs the property lookup, in list order, for every column that has a selected-properties
        /// list. The whole list is passed on so each lookup can find and clear its own dependent
        /// columns.
        /// </summary>
        public void AssignBodyMstPropValue(FTransDynamicData rowData, List<TransColumnPropertiesData> colsList)
        {

            List<TransColumnPropertiesData> cols = colsList.Where(x => x.selectedMstPropertiesList != null).ToList();
            if (cols != null && cols.Count > 0)
            {
                for (int i = 0; i < cols.Count; i++)
                {
                    AssignMstPropValue(cols[i], rowData, colsList);
                }
            }

        }


        /// <summary>
        /// Reads the master id of coldata from headerData and writes the looked-up property values
        /// into that same row. The body path passes a body row here. colsList is only used to find
        /// dependent columns to clear, so passing null skips clearing.
        /// </summary>
        public void AssignMstPropValue(TransColumnPropertiesData coldata, FTransDynamicData headerData, List<TransColumnPropertiesData> colsList)
        {

            if (coldata != null)
            {

                if (coldata.selectedMstPropertiesList != null)
                {
                    // Zero means no master is selected, and any id that is not positive ends in
                    // the clearing branch at the bottom.
                    long colvalue = 0;
                    // Barcode and Pdt_Exten columns take their id from the first entry of the
                    // barcode list built from the row, not from the column's own value.
                    if ((coldata.MstTypeGroup.Id.Equals(Convert.ToInt64(Enums.MstTypeGroups.Barcode)) || coldata.MstTypeGroup.Id.Equals(Convert.ToInt64(Enums.MstTypeGroups.Pdt_Exten)) ))
                    {
                        List<CommonMstData> barcodelist = _dexph.GetBarcodeList(headerData);
                        if (barcodelist != null && barcodelist.Count > 0)
                        {
                            colvalue = barcodelist[0].Id;
                        }
                    }
                    else
                    {
                        // Other columns first read the id of the master object stored under the
                        // column name. When that is 0 they fall back to the column read as a plain
                        // long, so the column may hold either form.
                        colvalue = headerData.GetCMDTValue(coldata.ColumnName).Id;
                        if (colvalue == 0) colvalue = headerData.GetLongTValue(coldata.ColumnName);
                    }
                    if (colvalue > 0)
                    {
                        if (coldata.selectedMstPropertiesList.Count > 0)
                        {
                            string sqlscript = GetMstPropQuery(coldata, colvalue);
                            if (!string.IsNullOrEmpty(sqlscript))
                            {
                                // Runs the query built for this column and id.
                                DataTable data = new GetDataBaseResultHelper().GetDataTableByQuery(sqlscript);
                                if (data != null && data.Rows.Count > 0)
                                {
                                    // Only the first row is used. Each result column name is an
                                    // alias such as Item_Rate, so its value lands on the row key
                                    // of that same name.
                                    for (int i = 0; i < data.Columns.Count; i++)
                                    {
                                        string key = data.Columns[i].ColumnName.ToString();
                                        headerData.AssignKeyValue(key, data.Rows[0][data.Columns[i].ColumnName]);
                                    }
                                }
                                else
                                {
                                    // No matching record: for each selected property, the
                                    // dependent column named ColumnName + '_' + property column
                                    // name is looked up and cleared, so values from an earlier
                                    // selection do not remain. For example, Item and Rate give
                                    // Item_Rate. Properties with no such column are skipped.
                                    if (colsList != null)
                                    {
                                        for (int i = 0; i < coldata.selectedMstPropertiesList.Count; i++)
                                        {
                                            var propData = coldata.selectedMstPropertiesList[i];
                                            TransColumnPropertiesData _data = colsList.Where(x => x.ColumnName.Equals(coldata.ColumnName + '_' + propData.ColumnName)).FirstOrDefault();
                                            if (_data != null)
                                                new LandevelDesignerHelper().ClearProcess(_data, headerData);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Same clearing when no query could be built, for instance when no
                                // selected property has both a table name and a table column name.
                                if (colsList != null)
                                {
                                    for (int i = 0; i < coldata.selectedMstPropertiesList.Count; i++)
                                    {
                                        var data = coldata.selectedMstPropertiesList[i];
                                        TransColumnPropertiesData _data = colsList.Where(x => x.ColumnName.Equals(coldata.ColumnName + '_' + data.ColumnName)).FirstOrDefault();
                                        if (_data != null)
                                             new LandevelDesignerHelper().ClearProcess(_data, headerData);
                                    }
                                }
                            }
                        }
                        else
                        {
                            if (colsList != null)
                            {
                                for (int i = 0; i < coldata.selectedMstPropertiesList.Count; i++)
                                {
                                    var data = coldata.selectedMstPropertiesList[i];
                                    TransColumnPropertiesData _data = colsList.Where(x => x.ColumnName.Equals(coldata.ColumnName + '_' + data.ColumnName)).FirstOrDefault();
                                    if (_data != null)
                                        new LandevelDesignerHelper().ClearProcess(_data, headerData);
                                }
                            }
                        }
                    }
                    else
                    {

                        // Same clearing when the column holds no positive master id, such as after
                        // the selection is removed.
                        if (colsList != null)
                        {
                            for (int i = 0; i < coldata.selectedMstPropertiesList.Count; i++)
                            {
                                var data = coldata.selectedMstPropertiesList[i];
                                TransColumnPropertiesData _data = colsList.Where(x => x.ColumnName.Equals(coldata.ColumnName + '_' + data.ColumnName)).FirstOrDefault();
                                if (_data != null)
                                     new LandevelDesignerHelper().ClearProcess(_data, headerData);
                            }
                        }

                    }
                }
            }
        }

        /// <summary>
        /// Builds a query that selects each property column from its table, joining all tables on
        /// the join column and filtering on mstId. Returns an empty string when mstId is not
        /// positive or when no property has both a table and a column
        /// name.
        /// </summary>
        private string GetMstPropQuery(TransColumnPropertiesData coldata, long mstId)
        {
            if (mstId > 0)
            {
                StringBuilder SelectQuery = new StringBuilder();
                StringBuilder FormQuery = new StringBuilder();
                // Defaults to MstId. Customer masters use CustomerId, and barcode-type masters use
                // BarcodeId. Every table in the query is joined on this one column name.
                string joinColumnName = "MstId";
                if (coldata.MstTypeGroup.Id.Equals(Convert.ToInt64(Enums.MstTypeGroups.CustomerMst)))
                {
                    joinColumnName = "CustomerId";
                }
                //Added For Barcode
                if (coldata.MstTypeGroup.Id.Equals(Convert.ToInt64(Enums.MstTypeGroups.Barcode)) || coldata.MstTypeGroup.Id.Equals(Convert.ToInt32(Enums.MstTypeGroups.Pdt_Exten)) )
                {
                    joinColumnName = "BarcodeId";
                    // Properties lacking a table or table column are dropped here, so they add
                    // neither a table to the joins nor an expression to the select list.
                    var proplist = coldata.selectedMstPropertiesList
            .Where(x => !string.IsNullOrEmpty(x.TableName) && !string.IsNullOrEmpty(x.TableColumnName))
            .ToList();
                    List<DRTableJoin> dRTableJoins = PrepareJoinsForMst(proplist, joinColumnName);
                    // With no usable property there is nothing to select, and the caller then
                    // clears the dependent columns.
                    if (dRTableJoins.Count == 0) return string.Empty;

                    // Alias for the first table (join source)
                    string firstAlias = dRTableJoins.First().TableAlias;

                    // Create a HashSet to track distinct dynamic column expressions
                    var selectColumns = new HashSet<string>();
                    foreach (var column in proplist)
                    {
                        // Each property's table is always in the join list because both come from
                        // the same filtered list, so First always finds an alias.
                        string tableName = dRTableJoins.First(j => j.TableName == column.TableName).TableAlias;
                        string dynamicColumn;
                        // The expression depends on DataType, and every branch aliases the result
                        // as ColumnName_PropertyColumnName.
                        if (column.DataType.Equals("MstString"))
                        {
                            dynamicColumn = tableName + "." + column.TableColumnName + " AS " + coldata.ColumnName + "_" + column.ColumnName;
                        }
                        else
                        if (column.DataType.Equals("MstChbxString"))
                        {
                            // Builds a scalar subquery that concatenates the dbo.MstName values
                            // over the rows dbo.SplitString returns for the column. FOR XML
                            // PATH('') joins those rows into one string, and STUFF(...,1,2,'')
                            // removes the leading ', '.
                            string join = @"(SELECT STUFF((SELECT ', ' + dbo.MstName(Name)" +
                             "FROM dbo.SplitString(" + tableName + "." + column.TableColumnName + ")" +
                             "FOR XML PATH(''), TYPE).value('.', 'NVARCHAR(MAX)'), 1, 2, ''))";
                            dynamicColumn = join + " AS " + coldata.ColumnName + "_" + column.ColumnName;
                        }
                        else
                        if (column.DataType.Equals("Date"))
                        {
                            // Style 105 renders the date as dd-mm-yyyy text.
                            dynamicColumn = "convert(varchar," + tableName + "." + column.TableColumnName + ",105) AS " + coldata.ColumnName + "_" + column.ColumnName;
                        }
                        else
                        if (column.DataType.Equals("bool"))
                        {
                            // Bit values come back as the strings 'true' or 'false'.
                            dynamicColumn = " case when " + tableName + "." + column.TableColumnName + " = 1 then 'true' else 'false' end as " + coldata.ColumnName + "_" + column.ColumnName;
                        }
                        else
                        {
                            dynamicColumn = (tableName + "." + column.TableColumnName + " AS " + coldata.ColumnName + "_" + column.ColumnName);         
                        }
                        // The HashSet keeps an expression out of the select list when two
                        // properties produce identical text.
                        if (!selectColumns.Contains(dynamicColumn))
                        {
                            SelectQuery.AppendLine(dynamicColumn + ",");
                            selectColumns.Add(dynamicColumn);
                        }
                    }

                    if (SelectQuery.Length > 0)
                    {
                        // Each AppendLine above ends an expression with a comma and the newline,
                        // which is \r\n on Windows, so removing 3 characters strips the trailing
                        // ',\r\n'. For example, 'M0.A AS X_A,\r\n' becomes 'M0.A AS X_A'.
                        SelectQuery.Length -= 3;
                    }

                    FormQuery.AppendLine("FROM " + dRTableJoins[0].TableName + " " + dRTableJoins[0].TableAlias + " ");

                    // Generate JOIN clauses for subsequent tables
                    for (int i = 1; i < dRTableJoins.Count; i++)
                    {
                        // Inner joins mean a barcode missing from any property table returns no
                        // row, which sends the caller into clearing.
                        FormQuery.AppendLine("JOIN " + dRTableJoins[i].TableName + " " + dRTableJoins[i].TableAlias + " " +
                            "ON " + firstAlias + "." + dRTableJoins[i].JoinColumn + " = " + dRTableJoins[i].TableAlias + "." + dRTableJoins[i].JoinColumn + " ");
                    }


                    StringBuilder RetQuery = new StringBuilder();

                    RetQuery.AppendLine("Select ");
                    RetQuery.AppendLine(SelectQuery.ToString());
                    RetQuery.AppendLine(FormQuery.ToString());



                    // Filters directly on BarcodeId, which equals joinColumnName in this branch.
                    // No TOP is applied, but the caller reads only the first row.
                    RetQuery.AppendLine("Where " + dRTableJoins[0].TableAlias + ".BarcodeId = " + mstId.ToString());

                    return (RetQuery.ToString());
                }
                else
                {
                    // Non-barcode masters follow the same select-building steps as the barcode
                    // branch, differing only in the join type, the row limit and the filter
                    // column.
                    var proplist = coldata.selectedMstPropertiesList
.Where(x => !string.IsNullOrEmpty(x.TableName) && !string.IsNullOrEmpty(x.TableColumnName))
.ToList();
                    List<DRTableJoin> dRTableJoins = PrepareJoinsForMst(proplist, joinColumnName);
                    if (dRTableJoins.Count > 0)
                    {
                        // Alias for the first table (join source)
                        string firstAlias = dRTableJoins.First().TableAlias;

                        // Create a HashSet to track distinct dynamic column expressions
                        var selectColumns = new HashSet<string>();
                        foreach (var column in proplist)
                        {
                            string tableName = dRTableJoins.First(j => j.TableName == column.TableName).TableAlias;
                            string dynamicColumn;
                            if (column.DataType.Equals("MstString"))
                            {
                                dynamicColumn = tableName + "." + column.TableColumnName + " AS " + coldata.ColumnName + "_" + column.ColumnName;
                            }
                            else
                            if (column.DataType.Equals("MstChbxString"))
                            {
                                string join = @"(SELECT STUFF((SELECT ', ' + dbo.MstName(Name)" +
                                 "FROM dbo.SplitString(" + tableName + "." + column.TableColumnName + ")" +
                                 "FOR XML PATH(''), TYPE).value('.', 'NVARCHAR(MAX)'), 1, 2, ''))";
                                dynamicColumn = join + " AS " + coldata.ColumnName + "_" + column.ColumnName;
                            }
                            else
                            if (column.DataType.Equals("Date"))
                            {
                                dynamicColumn = "convert(varchar," + tableName + "." + column.TableColumnName + ",105) AS " + coldata.ColumnName + "_" + column.ColumnName;
                            }
                            else
                            if (column.DataType.Equals("bool"))
                            {
                                dynamicColumn = " case when " + tableName + "." + column.TableColumnName + " = 1 then 'true' else 'false' end as " + coldata.ColumnName + "_" + column.ColumnName;
                            }
                            else
                            {
                                dynamicColumn = (tableName + "." + column.TableColumnName + " AS " + coldata.ColumnName + "_" + column.ColumnName);
                            }
                            if (!selectColumns.Contains(dynamicColumn))
                            {
                                SelectQuery.AppendLine(dynamicColumn + ",");
                                selectColumns.Add(dynamicColumn);
                            }
                        }

                        if (SelectQuery.Length > 0)
                        {
                            SelectQuery.Length -= 3;
                        }

                        FormQuery.AppendLine("FROM " + dRTableJoins[0].TableName + " " + dRTableJoins[0].TableAlias + " ");

                        // Generate JOIN clauses for subsequent tables
                        for (int i = 1; i < dRTableJoins.Count; i++)
                        {

                            // LEFT JOIN keeps the master row when a property table has no matching
                            // row. Properties from that table then come back as DBNull.
                            FormQuery.AppendLine("LEFT JOIN " + dRTableJoins[i].TableName + " " + dRTableJoins[i].TableAlias + " " +
                                "ON " + firstAlias + "." + dRTableJoins[i].JoinColumn + " = " + dRTableJoins[i].TableAlias + "." + dRTableJoins[i].JoinColumn + " ");
                        }


                        StringBuilder RetQuery = new StringBuilder();

                        RetQuery.AppendLine("SELECT top(1) ");
                        RetQuery.AppendLine(SelectQuery.ToString());
                        RetQuery.AppendLine(FormQuery.ToString());
                        // Example: with joinColumnName MstId, mstId 42 and first alias M0, this
                        // appends ' Where M0.MstId = 42'.
                        RetQuery.AppendLine(string.Format(" Where {0}.{1} = {2}", dRTableJoins[0].TableAlias, joinColumnName, mstId));
                        return (RetQuery.ToString());
                    }

                }
            }
            return string.Empty;
        }
        /// <summary>
        /// Groups the properties by table name in first-seen order and numbers the groups, all
        /// joined on joinColumnName. For example, tables T1, T2, T1 give T1 as M0 and T2 as M1. An
        /// empty list yields no joins, which makes GetMstPropQuery return an empty string.
        /// </summary>
        public List<DRTableJoin> PrepareJoinsForMst(List<DRMastersMetaDataClassTrans> columns, string joinColumnName)
        {
            var Tables = columns
           .GroupBy(index => index.TableName)
           .Select((g, index) => new DRTableJoin
           {
               TableName = g.Key,
               TableAlias = $"M{index}",
               JoinColumn = joinColumnName
           })
           .ToList();

            return Tables;
        }
    }
}
