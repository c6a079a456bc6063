/*
 * Defines product editions, each tagged with a Description attribute for display text.
 */
using System.ComponentModel;

namespace ReleaseUpdateLib.SetupDataLibProject
{
    public enum ModuleVersion
    {
        [Description("Standard")] Standard = 1,
        [Description("Ultimate")] Ultimate = 3,
        [Description("InfinityERP")] InfinityERP = 5
    };
}
