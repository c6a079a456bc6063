/*
 * Holds a table name, its alias and a join column as settable strings.
 */
namespace FI_TransDesigner.Helpers
{
  public class DRTransTableJoin
  {
    public string TableName { get; set; }
    public string TableAlias { get; set; }
    public string JoinColumn { get; set; }
  }
}
