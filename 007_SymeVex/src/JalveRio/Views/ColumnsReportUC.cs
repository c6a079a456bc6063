/*
 * Shows a report of column properties joined with function data. ColumnsReportUC passes its report
 * definition to the DynamicUserReports base and runs ViewReportProcess when it is constructed.
 * ColumnsReportUCDesign builds the default definition from a SQL query and a fixed list of grid
 * columns, and RestoreDefaultConfig rebuilds that default, so the query aliases and the column
 * list must stay in step. The options list it builds is always empty.
 */
using System.Collections.Generic;
using CalroVio.Enums;
using GarbeVik;
using GarbeVik.Models;
using FI_SessionLib.Constants;
using FI_SessionLib.Helpers;
using SPN = CalroVio.Enums.SPName;
using TeltaZa.ControlFactory;
using FI_MessageLib.Default;

namespace JalveRio.Views
{
    public class ColumnsReportUC : DynamicUserReports
    {
        /// <summary>
        /// Holds the same report data object that the constructor also passes to the base.
        /// </summary>
        private LandevelUserReportData _reportData;
        private CustomContextMenu _contextMenu;

        /// <summary>
        /// Passes false to the base as its last argument, and calls ViewReportProcess only after
        /// both fields are assigned.
        /// </summary>
        public ColumnsReportUC(int menuItemId, LandevelUserReportData reportData, bool isPivotButton) : base(menuItemId, reportData, false)
        {
            _reportData = reportData;
            _contextMenu = new CustomContextMenu();
            ViewReportProcess();
        }

        /// <summary>
        /// Builds a new definition from ColumnsReportUCDesign on every call, so the result never
        /// shares state with the data given to the constructor.
        /// </summary>
        public override object RestoreDefaultConfig()
        {
            ColumnsReportUCDesign _report = new ColumnsReportUCDesign();
            return _report.ReportDesign();

        }
        
    }

    /// <summary>
    /// Holds no fields, so every ReportDesign call returns freshly built lists and query text.
    /// </summary>
    public struct ColumnsReportUCDesign
    {
        /// <summary>
        /// Combines the options list, the column list and the query into one definition object,
        /// which the report base uses to fetch and lay out rows.
        /// </summary>
        public LandevelUserReportData ReportDesign()
        {
            return new LandevelUserReportData()
            {
                reportOptionsList = GetReportOptionsList(),
                reportColumnsList = GetReportColumnsList(),
                Query = GetQuery()
            };
        }
        /// <summary>
        /// Each alias in this query must match a ColumnName in GetReportColumnsList for that grid
        /// column to get its values. ISNULL turns missing component and function data into '' or 0,
        /// so rows whose FunctionName has no match in LandevelFunctions still appear through the
        /// left join. NonPostingColumn is turned into readable text: 1 is 'Non Posting Column', 0
        /// is 'Posting Column', and any other value, including NULL, gives NULL.
        /// </summary>
        private string GetQuery()
        {
            // dbo.MstTypeGroupName is called for each row, and ISNULL turns a NULL result into an
            // empty string so the MstType column never shows NULL.
            return @" select ISNULL(b.ComponentName,'') as ComponentName, b.ColumnName  as ColumnName, ISNULL(c.FunctionName, '') as FunctionName,  ISNULL(c.FunctionParameter, '') 
as FunctionParameter,  ISNULL(c.FunctionId, 0) as FunctionId, b.DataType as DataType,  b.ColumnType as ColumnType , 
CASE  WHEN b.NonPostingColumn = 1  
THEN 'Non Posting Column' WHEN b.NonPostingColumn = 0 THEN 'Posting Column' END as NonPostingColumn,  b.FunctionId as FunctionId,b.MstTypeId as MstTypeId,
ISNULL(dbo.MstTypeGroupName(b.MstTypeId), '') as MstTypeName, 
b.Formula as Formula,  b.TableName as TableName, b.TableColumnName as TableColumnName, b.EventType as EventType  
from dbo.LandevelColumnProperties b 
left  join dbo.LandevelFunctions c on b.FunctionName = c.FunctionName ";
        }
        /// <summary>
        /// Returns a new empty list, so this report offers no options.
        /// </summary>
        public List<LandevelReportColumnsData> GetReportOptionsList()
        {
            return new List<LandevelReportColumnsData>();
        }
        /// <summary>
        /// Each Position is read from _list.Count before the Add, so positions run 0 to 12 in the
        /// order of the Add calls (ComponentName gets 0, ColumnName 1, EventType 12). Moving a line
        /// therefore reorders the grid, and every column is declared as a string whatever its SQL
        /// type.
        /// </summary>
        public List<LandevelReportColumnsData> GetReportColumnsList()
        {
            List<LandevelReportColumnsData> _list = new List<LandevelReportColumnsData>();

            _list.Add(new LandevelReportColumnsData() { ColumnName = "ComponentName", Caption = "Component Name", Width = 130, DataType = LandevelDataTypes.string_.ToString(), Position = _list.Count });

            _list.Add(new LandevelReportColumnsData() { ColumnName = "ColumnName", Caption = "Columns", Width = 100, DataType = LandevelDataTypes.string_.ToString(), Position = _list.Count });

            _list.Add(new LandevelReportColumnsData() { ColumnName = "Caption", Caption = "Caption", Width = 100, DataType = LandevelDataTypes.string_.ToString(), Position = _list.Count });

            _list.Add(new LandevelReportColumnsData() { ColumnName = "DataType", Caption = "DataType", Width = 100, DataType = LandevelDataTypes.string_.ToString(), Position = _list.Count });

            _list.Add(new LandevelReportColumnsData() { ColumnName = "MstTypeName", Caption = "MstType", Width = 150, DataType = LandevelDataTypes.string_.ToString(), Position = _list.Count });

            _list.Add(new LandevelReportColumnsData() { ColumnName = "ColumnType", Caption = "Column Type", Width = 100, DataType = LandevelDataTypes.string_.ToString(), Position = _list.Count });

            _list.Add(new LandevelReportColumnsData() { ColumnName = "NonPostingColumn", Caption = "Non Posting Column", Width = 150, DataType = LandevelDataTypes.string_.ToString(), Position = _list.Count });

            _list.Add(new LandevelReportColumnsData() { ColumnName = "Formula", Caption = "Formula", Width = 200, DataType = LandevelDataTypes.string_.ToString(), Position = _list.Count });

            _list.Add(new LandevelReportColumnsData() { ColumnName = "FunctionName", Caption = "Function Name", Width = 150, DataType = LandevelDataTypes.string_.ToString(), Position = _list.Count });

            _list.Add(new LandevelReportColumnsData() { ColumnName = "FunctionParameter", Caption = "Function Parameter", Width = 200, DataType = LandevelDataTypes.string_.ToString(), Position = _list.Count });

            _list.Add(new LandevelReportColumnsData() { ColumnName = "TableName", Caption = "Table Name", Width = 150, DataType = LandevelDataTypes.string_.ToString(), Position = _list.Count });

            _list.Add(new LandevelReportColumnsData() { ColumnName = "TableColumnName", Caption = "Table Column Name", Width = 150, DataType = LandevelDataTypes.string_.ToString(), Position = _list.Count });

            _list.Add(new LandevelReportColumnsData() { ColumnName = "EventType", Caption = "Event Type", Width = 100, DataType = LandevelDataTypes.string_.ToString(), Position = _list.Count });

            return _list;
        }
    }
}
