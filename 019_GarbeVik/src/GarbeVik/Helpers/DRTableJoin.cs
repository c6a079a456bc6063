/*
 * A plain holder for a table name, its alias and a join column, with no behavior of its own.
 */
namespace GarbeVik.Helpers
{
    public class DRTableJoin
    {
        public string TableName { get; set; }
        public string TableAlias { get; set; }
        public string JoinColumn { get; set; }
    }
}
