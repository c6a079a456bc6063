/*
 * Numbers screen view kinds contiguously from 0 to 33, with OldMasters at 0 as the value of
 * default(ScreenViewType).
 */
namespace CalroVio.Enums
{
    public enum ScreenViewType
    {
        OldMasters = 0,
        Masters = 1,
        Transactions = 2,
        Reports = 3,
        Tools = 4,

        // Named by callers in the other parts.
        CompleteScreen = 5,
        Designs = 6,
        Details_View = 7,
        FormView = 8,
        GridView = 9,
        Import = 10,
        ListView = 11,
        MasterFormView = 12,
        MasterScreen = 13,
        Mst = 14,
        /// <summary>
        /// Other (15) and Others (16) are separate values, as are Masters (1) and Master (33),
        /// Reports (3) and Report (18), and Tools (4) and TOOL (31).
        /// </summary>
        Other = 15,
        Others = 16,
        PrintOnly = 17,
        Report = 18,
        ReportWithPeriodView = 19,
        SearchView = 20,
        Search_Display = 21,
        Single = 22,
        SingleScreenView = 23,
        SingleWithSrNo = 24,
        TableEntryView = 25,
        TransactionScreen = 26,
        TransView = 27,
        UC = 28,
        UserMasterWithPeriodView = 29,
        FORM = 30,
        TOOL = 31,
        Transaction_Voucher = 32,
        Master = 33
    }
}
