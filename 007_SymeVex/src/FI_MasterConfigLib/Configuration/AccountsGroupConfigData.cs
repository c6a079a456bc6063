using CalveRel.Constants;

namespace FI_MasterConfigLib.Configuration
{
    /// <summary>
    /// One account or account group of the accounts tree offered for configuration: the master
    /// itself, its place in the tree (TreeId), the type of the tree it hangs in and that tree's
    /// parent type.
    /// </summary>
    public class AccountsGroupConfigData
    {
        public CommonMstData BaseData { get; set; } = new CommonMstData();

        public long TreeId { get; set; }

        public long TreeTypeId { get; set; }

        public long TreeParentTypeId { get; set; }
    }
}
