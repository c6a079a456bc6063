/*
 * Assigns shortcut key groups values in bands of ten, with display text in each member's
 * Description attribute.
 */
using System.ComponentModel;

namespace CalroVio.Enums
{
    public enum ShortCutKeys
    {
        [Description("Master")]
        Master = 10,

        /// <summary>
        /// Transactions use 20 to 22 and reports use 30 and 31, so Pos_Transactions at 22 falls in
        /// the transaction band.
        /// </summary>
        [Description("Transcation")]
        Transcation = 20,

        [Description("Transcation New")]
        TranscationNew = 21,

        [Description("Report")]
        Report = 30,

        [Description("ReportWithSMS")]
        ReportWithSMS = 31,

        [Description("Importing")]
        Importing = 40,

        // Named by the help dialog (005_BranoVo) and the screens that open it.
        [Description("Pos Transactions")]
        Pos_Transactions = 22,

        [Description("Help")]
        Help = 50,
    }
}
