/*
 * Names the two stock valuation methods, weighted average (1) and FIFO (2).
 */
using System.ComponentModel;

namespace CalroVio.Enums
{
    public enum StkValuationMethod
    {
        [Description("Wt Avg Method")]
        WtAvgMethod = 1,

        [Description("FIFO Method")]
        FIFOMethod = 2,
    }
}
