/*
 * Rate modifiers numbered 1 to 12, each with display text. The first ten alternate between a
 * percentage (odd ids) and a value (even ids), applied over unit rate, MRP and new MRP.
 */
using System.ComponentModel;

namespace CalroVio.Enums
{
    public enum UnitRateTypeModifierList
    {
        [Description("Markup % on UnitRate")]
        MarkuponUnitRate = 1,
        [Description("Markup Value on UnitRate")]
        MarkupValueonUnitRate,
        [Description("Mark Down % on UnitRate")]
        MarkDownonUnitRate,
        [Description("Mark Down Value on UnitRate")]
        MarkDownValueonUnitRate,
        [Description("Markup % on MRP")]
        MarkuponMRP,
        [Description("Markup Value on MRP")]
        MarkupValueonMRP,
        [Description("Mark Down % on MRP")]
        MarkDownonMRP,
        [Description("Mark Down Value on MRP")]
        MarkDownValueonMRP,
        [Description("Mark Down % on New MRP")]
        MarkDownonNewMRP,
        [Description("Mark Down Value on New MRP")]
        MarkDownValueonNewMRP,
        [Description("Multiply With Unit Rate")]
        MultiplyWithUnitRate,
        /// <summary>
        /// None is 12, not 0, so default(UnitRateTypeModifierList) matches no member.
        /// </summary>
        [Description("None/Manual")]
        None
    }
}
