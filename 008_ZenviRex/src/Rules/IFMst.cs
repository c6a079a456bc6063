/*
 * Contract for a master-record screen: menu item, type and name properties, plus save, edit,
 * update, configuration, clearing and view-switching operations.
 */
namespace ZenviRex.Rules
{
    public interface IFMst
    {
        int MenuItemId { get; set; }
        int MasterTypeId { get; set; }
        string MasterName { get; set; }
        /// <summary>
        /// The save, edit and update operations return an int result; SaveConfiguration returns a
        /// bool.
        /// </summary>
        int SaveMaster();
        int EditMaster(long mstId);
        int UpdateMaster();
        bool SaveConfiguration();
        void Refresh();
        void ClearAllControls();
        void ShowInactiveMasters();
        void CreateGroup();
        void CreateMaster();
        void ModifyMaster();
        void ModifyGroup();
        void TreeViewMaster();
    }
}
