/*
 * Contract for a settable record holding ids, name, type, parent, code, description and an int
 * Inactive.
 */
namespace CalveRel.Rules
{
    public interface IAutoComplete
    {
        long Id { get; set; }
        string Name { get; set; }
        int TypeId { get; set; }
        string TypeName { get; set; }
        long ParentId { get; set; } 
        string Code { get; set; }
        string Description { get; set; }
        int Inactive { get; set; }
    }
}
