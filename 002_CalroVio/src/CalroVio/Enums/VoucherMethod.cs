/*
 * Fixed integer ids 0 to 29 for voucher methods. Members 0 to 14 carry a Description equal to
 * their own name, while members 15 onward carry none.
 */
using System.ComponentModel;

namespace CalroVio.Enums
{
    public enum VoucherMethod
    {
        /// <summary>
        /// Save is 0, so an unset VoucherMethod field reads as Save.
        /// </summary>
        [Description("Save")]
        Save = 0,
        [Description("Print")]
        Print = 1,
        [Description("MVS")]
        MVS = 2,
        [Description("MVP")]
        MVP = 3,
        [Description("Import")]
        Import = 4,
        [Description("TouchSave")]
        TouchSave = 5,
        [Description("TouchPrint")]
        TouchPrint = 6,
        [Description("DraftSave")]
        DraftSave = 7,
        [Description("DraftPrint")]
        DraftPrint = 8,
        [Description("Migration")]
        Migration = 9,

        [Description("AdhocDeletePlusShortage")]
        AdhocDeletePlusShortage = 10,
        [Description("RestoreDeletedVouchers")]
        RestoreDeletedVouchers = 11,
        [Description("MobileSave")]
        MobileSave = 12,
        [Description("MobilePrint")]
        MobilePrint = 13,
        [Description("WebSave")]
        WebSave = 14,

        // Named by callers in the other parts.
        Accounting = 15,
        Collections = 16,
        Create = 17,
        DeletedRestore = 18,
        Direct = 19,
        From_Manual_Print = 20,
        From_Manual_Save = 21,
        General = 22,
        Manual = 23,
        reprint = 24,
        ReverseSalesReturn = 25,
        Sales = 26,
        SHORTAGES = 27,
        voucher = 28,
        /// <summary>
        /// Auto ends the explicit run at 29. The alias below takes Import's value 4, so ExtraAmount
        /// == Import is true, ToString on 4 may return either name, and a switch cannot list both
        /// as cases.
        /// </summary>
        Auto = 29,
        // The societies' opening entries (saved with method 4) under their EMI reports' name.
        ExtraAmount = Import
    }
}
