using System.ComponentModel;

namespace CalroVio.Enums
{
    /// <summary>
    /// Only odd values are used: one, three and five; no member maps to zero or to the even
    /// numbers.
    /// </summary>
    public enum FVersion
    {
        /// <summary>
        /// Member and label share this spelling, so text matching either must use it exactly.
        /// </summary>
        [Description("Standared")]
        Standared = 1,

        [Description("Ultimate")]
        Ultimate = 3,

        [Description("InfinityERP")]
        InfinityERP = 5
    }
}
