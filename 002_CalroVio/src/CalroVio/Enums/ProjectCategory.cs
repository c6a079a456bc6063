using System.ComponentModel;

namespace CalroVio.Enums
{
    /// <summary>
    /// The values are explicit, from 0 to 2. The Description holds the short label for each
    /// category.
    /// </summary>
    public enum ProjectCategory
    {
        [Description("Desktop")]
        DesktopCategory = 0,
        [Description("Touch")]
        TouchCategory = 1,
        [Description("Mobile")]
        MobileCategory = 2,

        // Named by callers in the other parts.
        Mobile = 3
    }
}
