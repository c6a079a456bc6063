using System.Data;

namespace CalroVio.Helpers
{
    /// <summary>
    /// One master table taken part in a sync: its name, the procedure that reads it, the column
    /// lists used to build the statements, and the rows read.
    /// </summary>
    public class MstTableDetailsData
    {
        public string tableName { get; set; }

        public string spName { get; set; }

        public string columnsnames { get; set; }

        public string columnsNameWithExtT { get; set; }

        public string columnsDatawithDatatype { get; set; }

        public string updatecolumns { get; set; }

        public DataTable tableResult { get; set; }
    }
}
