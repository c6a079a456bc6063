/*
 * Separator choices numbered 1 to 4, so a zero default names none of them.
 */
using System.ComponentModel;

namespace CalroVio.Enums
{
    public enum VoucherCharacter
    {
        [Description("Space<>")]
        Space = 1,
        [Description("_")]
        Underscore,
        [Description("-")]
        Hyphen,
        [Description("")]
        None
    }
}
