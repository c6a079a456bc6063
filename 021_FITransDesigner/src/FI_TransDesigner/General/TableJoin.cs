using BelveLin.Helpers;
using CalroVio;
using System.Windows;

namespace FI_TransDesigner.General
{
    public class TableJoin
    {
        /// <summary>
        /// Holds one table taking part in a join, together with the column the join uses.
        /// </summary>
        public string TableName { get; set; }                  // Name of the table
        public string TableAlias { get; set; }                 // Alias for the table
        public string JoinColumn { get; set; }      
    }
}
