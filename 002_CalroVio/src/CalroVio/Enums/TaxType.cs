/*
 * Tax kinds as integer codes with display text; None is 0 and so is the default.
 */
using System.ComponentModel;

namespace CalroVio.Enums
{
    public enum TaxType
    {
        [Description("None")]
        None,
        [Description("VAT")]
        VAT,
        [Description("CST")]
        CST,
        /// <summary>
        /// GST is pinned at 12, so IGST through Exempted take 13 to 16, and no member holds 3 to
        /// 11.
        /// </summary>
        [Description("GST")]
        GST = 12,
        [Description("IGST")]
        IGST,
        [Description("VAT + WHT")]
        VATAndWHT,
        [Description("Levy + VAT")]
        LevyAndVAT,
        [Description("Exempted")]
        Exempted,
    }
}
