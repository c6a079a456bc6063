namespace CalroVio.Enums
{
    // Added for the setup parts (011_WelneTor, 022_ReleaseUpdateLib): only the members they name.

    /// <summary>The module, security module and user mode that a FI_Mst_UserMasters row is filed under.</summary>
    public enum Module
    {
        CYRAREL_Production
    }

    public enum SecurityModules
    {
        CYRAREL
    }

    public enum UserModes
    {
        SuperVisor
    }

    /// <summary>Approval state of the session; 0 is "none".</summary>
    public enum EnumApprovalStatus
    {
        Running = 1
    }

    /// <summary>Entry mode of the session; 0 is "none".</summary>
    public enum EtryMode
    {
        Delete = 1,
        ViewOny = 2
    }
}
