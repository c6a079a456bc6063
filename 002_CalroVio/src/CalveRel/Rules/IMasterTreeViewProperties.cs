/*
 * Declares master tree-view actions along with handlers for mouse button releases; every member
 * takes no parameters and returns an int.
 */
namespace CalveRel.Rules
{
    public interface IMasterTreeViewProperties
    {
        int NewGroup();
        int NewMaster();
        int EditMaster();
        int MasterDoubleClick();
        int InactiveMaster();
        int MoveMaster();
        int RefreshMaster();
        int RenameMaster();
        int SearchMaster();
        int MouseLeftButtonUp();
        int MouseRightButtonUp();
    }
}
