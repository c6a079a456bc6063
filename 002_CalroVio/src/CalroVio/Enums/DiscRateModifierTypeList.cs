/*
 * Chooses how a new discount rate is derived from an existing one: percent or value markup,
 * percent or value markdown, a straight copy, or manual entry.
 */
using System.ComponentModel;

namespace CalroVio.Enums
{
    public enum DiscRateModifierTypeList
    {
        [Description("Markup % on DiscRate")]
        MarkuponDiscRate = 1,
        [Description("Markup Value on DiscRate")]
        MarkupValueonDiscRate = 2,
        [Description("Mark Down % on DiscRate")]
        MarkDownonDiscRate = 3,
        [Description("Mark Down Value on DiscRate")]
        MarkDownValueonDiscRate = 4,
        [Description("Copy DiscRate as New DiscRate")]
        CopyDiscRateasNewDiscRate = 5,
        /// <summary>
        /// None is 6, not 0, so a default-initialized value names no member.
        /// </summary>
        [Description("None/Manual")]
        None = 6
    }
}
