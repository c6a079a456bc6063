/*
 * Module editions with display labels, numbered 1, 3 and 5 rather than consecutively.
 */
using System.ComponentModel;

namespace InfinitySetup
{
    public enum ModuleVersion
    {
        [Description("Standard")]
        Standard = 1,
        [Description("Ultimate")]
        Ultimate = 3,
        [Description("InfinityERP")]
        InfinityERP = 5
    }
}
