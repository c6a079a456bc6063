/*
 * Describes values to post into another table: its name and a list of columns, each with a tab
 * name, a value kept as text and a data type name.
 */
using System.Collections.Generic;

using CalroVio.Enums;

namespace FI_TransDesigner.TransData
{
    public struct FOtherTablesPostingsData
    {
        public string TableName;
        public List<FOtherTablesColsList> TableColumnsList;
    }
    public struct FOtherTablesColsList
    {
        public string ColumnName;
        public string TabName;
        public string Value;
        public string DataType;
    }
}
