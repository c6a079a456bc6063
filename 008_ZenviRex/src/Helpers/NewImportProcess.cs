/*
 * Imports a user-chosen Excel workbook into SQL Server one worksheet at a time. For each sheet it
 * builds a map from destination table to columns, starting with five core columns for the Mst
 * table. It then adds any tables named by header layouts whose tab name or address equals the
 * sheet name. The sheet is read into a DataTable, every row gets a new master id, and the same
 * rows are bulk-copied into each mapped table over one connection. Errors anywhere in the import
 * are shown as an error message.
 */
using CalroVio.Enums;
using TellaDex.Helpers;
using ZenviRex.MastersData;
using ZenviRex.OtherViews;
using FI_MessageLib.Helper;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace ZenviRex.Helpers
{
    public struct NewImportProcess
    {
        SqlConnection con;
        private MSGHelper _msgh;
        /// <summary>
        /// Public entry point; it asks for a file and skips the import when the returned path is
        /// null or empty.
        /// </summary>
        public void ImportExcelToDataBase(FMstFeaturesData configData)
        {
            FMstBrowseAndImportProcessHelper fMstBrowseAndImport = new FMstBrowseAndImportProcessHelper();
            string filepath = fMstBrowseAndImport.OpenDialogBox();
            if (!string.IsNullOrEmpty(filepath))
            {
                ImportFromExcelProcess(filepath, configData);
            }
        }
        /// <summary>
        /// Builds a new, unopened connection from the session connection string; it is called once
        /// per sheet, and the caller opens and closes it.
        /// </summary>
        private void connection()
        {
            con = new SqlConnection(LoginUserSessionForDataLib._connectionString);
        }
        private void ImportFromExcelProcess(string fileName, FMstFeaturesData configData)
        {
            FMstBrowseAndImportProcessHelper fMstBrowseAndImport = new FMstBrowseAndImportProcessHelper();
            try
            {
                if (!string.IsNullOrEmpty(fileName))
                {
                    // Excel is started here only to list the sheets; each sheet's data is read
                    // separately by ReadExcelFile using the sheet name and path.
                    Microsoft.Office.Interop.Excel.Application excelApp = new Microsoft.Office.Interop.Excel.Application();
                    Microsoft.Office.Interop.Excel.Workbook workBook = null;
                    try
                    {
                    workBook = excelApp.Workbooks.Open(fileName);
                    foreach (Microsoft.Office.Interop.Excel.Worksheet worksheet in workBook.Worksheets)
                    {
                        string tabItemName = worksheet.Name;
                        Dictionary<string, List<FMstColumnPropertiesData>> dict = new Dictionary<string, List<FMstColumnPropertiesData>>();

                        List<FMstColumnPropertiesData> list = new List<FMstColumnPropertiesData>();
                        // ToList()[0] throws if a column is missing, so Name, ParentId, Code,
                        // Description and TypeId must all be in HeaderColsList, or the import
                        // stops at the outer catch.
                        list.Add(configData.HeaderColsList.Where(x => x.ColumnName.Equals("Name")).ToList()[0]);
                        list.Add(configData.HeaderColsList.Where(x => x.ColumnName.Equals("ParentId")).ToList()[0]);
                        list.Add(configData.HeaderColsList.Where(x => x.ColumnName.Equals("Code")).ToList()[0]);
                        list.Add(configData.HeaderColsList.Where(x => x.ColumnName.Equals("Description")).ToList()[0]);
                        list.Add(configData.HeaderColsList.Where(x => x.ColumnName.Equals("TypeId")).ToList()[0]);
                        dict.Add("Mst", list);

                        Dictionary<string, List<string>> tableDict = new Dictionary<string, List<string>>();


                        // A sheet named General matches the layout from FIBaseMstUCDesign by
                        // either field, since both its caption and its address are General.
                        List<MstHFD> hfdlist = configData.HfdList.Where(x => x.TabItemName.Equals(tabItemName)||x.address.Equals(tabItemName)).ToList();
                        if (hfdlist.Count > 0)
                        {
                            for (int i = 0; i < hfdlist.Count; i++)
                            {
                                // For each matched layout, takes its header columns that name a
                                // table, then the distinct table names among them.
                                var template = configData.HeaderColsList.Where(x => x.Address.Equals(hfdlist[i].address) && !string.IsNullOrEmpty(x.TableName)).ToList();
                                var list1 = template.Where(x => (!string.IsNullOrEmpty(x.TableName))).Select(y => y.TableName).Distinct().ToList();
                                if (list1 != null && list1.Count > 0)
                                {
                                    for (int j = 0; j < list1.Count; j++)
                                    {
                                        // This filters all header columns by table name, not only
                                        // those of the matched layout; two layouts sharing a table
                                        // yield the same list, which is added only once.
                                        List<FMstColumnPropertiesData> list2 = configData.HeaderColsList.Where(x => list1[j].Equals(x.TableName) && !(string.IsNullOrEmpty(x.TableColumnName))).ToList();
                                        // The key check keeps the first list for a table and stops
                                        // a layout table called Mst from replacing the core
                                        // columns.
                                        if (list2.Count > 0 && !dict.ContainsKey(list1[j]))
                                        {
                                            dict.Add(list1[j], list2);
                                        }
                                    }
                                }
                            }
                        }
                        // Builds, per table, the distinct database column names from matching body
                        // layouts; Dictionary.Add throws if two such layouts name the same table,
                        // which ends the import.
                        List<MstBFD> bfdlist = configData.BfdList.Where(x => x.TabName.Equals(tabItemName)||x.address.Equals(tabItemName)).ToList();

                        if (bfdlist.Count > 0)
                        {
                            for (int i = 0; i < bfdlist.Count; i++)
                            {
                                var list1 = bfdlist[i].bodyColsList.Where(x => (!string.IsNullOrEmpty(x.TableName))).Select(y => y.TableName).Distinct().ToList();
                                if (list1 != null && list1.Count > 0)
                                {
                                    for (int j = 0; j < list1.Count; j++)
                                    {
                                        List<string> list2 = bfdlist[i].bodyColsList.Where(x => list1[j].Equals(x.TableName) && !(string.IsNullOrEmpty(x.TableColumnName))).Select(y => y.TableColumnName).Distinct().ToList();
                                        if (list2.Count > 0)
                                        {
                                            tableDict.Add(list1[j], list2);
                                        }
                                    }
                                }
                            }
                        }
                        

                        DataTable dtb = fMstBrowseAndImport.ReadExcelFile(tabItemName, fileName);
                        // MstId must exist as a source column because every bulk copy maps it.
                        if (!dtb.Columns.Contains("MstId"))
                        {
                            dtb.Columns.Add("MstId");
                        }
                        // The Select runs only because ToList forces it; it overwrites MstId on
                        // every row, including any value from the sheet, and the same id is later
                        // written to every table, tying the rows together.
                        dtb.AsEnumerable().Select(x => { x["MstId"] = new MstListHelper().GetMasterId(); return x; }).ToList();
                        connection();

                        con.Open();
                        for (int i = 0; i < dict.Count; i++)
                        {
                            var item = dict.ElementAt(i);
                            // Each table gets its own SqlBulkCopy with fresh mappings, and all
                            // rows of dtb are written to it.
                            SqlBulkCopy bulkCopy = new SqlBulkCopy(con);
                            bulkCopy.DestinationTableName = item.Key;
                            int i1 = 0;
                            foreach (FMstColumnPropertiesData colData in item.Value)
                            {
                                // Adds the MstId mapping once, before the first column; lists in
                                // dict are never empty (Mst has five, others pass Count > 0), so
                                // every table gets it.
                                if (i1 == 0)
                                {
                                    bulkCopy.ColumnMappings.Add("MstId", "MstId");
                                }
                                // Columns the sheet lacks get no mapping and are not copied.
                                if (dtb.Columns.Contains(colData.ColumnName))
                                {
                                    // The rewrite below changes dtb itself, so tables copied after
                                    // this one receive the rewritten combo values.
                                    if (FDataTypeNames.Meant(colData.DataType).Equals("Combo") || FDataTypeNames.Meant(colData.DataType).Equals("CustomCombo")||colData.DataType.Equals("ComboGroup"))
                                    {
                                        dtb.AsEnumerable().Select(x => { x[colData.ColumnName] = " ISNULL((Select MstId from dbo.Mst Where Name ='" + x[colData.ColumnName]?.ToString() + "' and TypeId = " + 1003.ToString() + "),0)"; return x; }).ToList();
                                    }
                                    // Source is the sheet column; the destination is ColumnName
                                    // for Mst and TableColumnName for other tables, so for a
                                    // layout table a Code column goes to whatever TableColumnName
                                    // it carries.
                                    bulkCopy.ColumnMappings.Add(colData.ColumnName, item.Key.Equals("Mst") ? colData.ColumnName : colData.TableColumnName);
                                }
                                i1++;
                            }
                            bulkCopy.WriteToServer(dtb);
                        }
                        con.Close();
                    }
                    }
                    finally
                    {
                        // Runs on success and on failure, so the workbook is closed and Excel quits.
                        if (workBook != null)
                        {
                            workBook.Close(true);
                        }
                        excelApp.Quit();
                    }
                }
            }
            catch (Exception ex)
            {
                _msgh.MessageBox(MessageType.Error, ex.Message);
            }

        }
    }
}
