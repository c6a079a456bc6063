/*
 * Identifies product modules and module bundles by numeric code. The first two runs carry a
 * Description that spells a bundle as a plus-joined list of module names. Codes in those runs are
 * scattered rather than in declaration order. They are followed by an implicit block from 166, an
 * explicit block from 117 to 165 without Descriptions, and alias names that reuse earlier codes.
 * Because aliases share values, Enum.GetName or ToString for such a code may return either name.
 */
using System.ComponentModel;

namespace CalroVio.Enums
{
    /// <summary>
    /// Declaration order is not value order. Enum.GetValues returns members sorted by value, so
    /// FIAccounting (10) comes first and SocietiesERP (95) comes before FIJewellery (96).
    /// </summary>
    public enum GALBEVIKModule
    {
        [Description("FI Accounting")]
        FIAccounting = 10,
        [Description("CYRAREL")]
        CYRAREL = 19,
        [Description("CYRAREL + FI Finance")]
        FENLATROFinance = 20,
        [Description("FI Jewellery")]
        FIJewellery = 96,
        [Description("FI Jewellery + FI Accounting")]
        FIJewelleryFIAccounting = 97,
        [Description("FI Finance")]
        FIFinance = 99,
        /// <summary>
        /// SocietiesERP is 95 and Payroll is 82, both lower than the jewellery and finance codes
        /// declared before them.
        /// </summary>
        [Description("Societies ERP")]
        SocietiesERP = 95,
        [Description("Societies ERP + FI Finance")]
        SocietiesERPFIFinance = 98,
        [Description("Payroll")]
        Payroll = 82,
        /// <summary>
        /// Codes 21 to 31 cover Auto Showroom and Auto Service, alone and combined with FI
        /// Accounting and FI Finance.
        /// </summary>
        [Description("Auto Showroom + FI Accounting")]
        AutoShowroomAccounting = 21,
        [Description("Auto Showroom")]
        AutoShowroom = 22,
        [Description("Auto Showroom + FI Finance")]
        AutoShowroomFinance = 23,
        [Description("Auto Service")]
        AutoService = 24,
        [Description("Auto Service + FI Accounting")]
        AutoServiceAccounting = 25,
        [Description("Auto Service + FI Finance")]
        AutoServiceFinance = 26,
        [Description("Auto Service + FI Accounting + FI Finance")]
        AutoServiceAccountingFinance = 27,
        [Description("Auto Showroom + Auto Service")]
        AutoShowroomAutoService = 28,
        [Description("Auto Showroom + Auto Service + FI Accounting")]
        AutoShowroomAutoServiceAccounting = 29,
        [Description("Auto Showroom + Auto Service + FI Finance")]
        AutoShowroomAutoServiceFinance = 30,
        [Description("Auto Showroom + Auto Service + FI Accounting + FI Finance")]
        AutoShowroomAutoServiceAccountingFinance = 31,
        /// <summary>
        /// Codes 68 to 78 form a second run, with combinations of CYRAREL, Production and Procurement
        /// from 74 upward.
        /// </summary>
        [Description("ERP")]
        ERP = 68,
        [Description("ERP + FI Finance")]
        ERPFIFinance = 69,
        [Description("FMCG")]
        FMCG = 70,
        [Description("FMCG + FI Finance")]
        FMCGFIFinance = 71,
        [Description("Production")]
        Production = 72,
        [Description("Procurement")]
        Procurement = 73,
        [Description("CYRAREL + FI Finance + Production")]
        FENLATROFinanceProduction = 74,
        [Description("CYRAREL + FI Finance + Production + Procurement")]
        FENLATROFinanceProductionProcurement = 75,
        [Description("CYRAREL + Production")]
        CYRARELProduction = 76,
        [Description("CYRAREL + Production + Procurement")]
        CYRARELProductionProcurement = 77,
        [Description("CYRAREL + Procurement")]
        CYRARELProcurement = 78,

        // Named by the setup and release-update parts.
        Acc = 166,
        /// <summary>
        /// Acc is fixed at 166 and each following member adds one, so Accounting is 167, Accounts
        /// is 168 and ZRA, the last of the run, is 195.
        /// </summary>
        Accounting,
        Accounts,
        Assembly,
        Aut,
        BusinessIntelligence,
        CoreAdvanced,
        CreditCash,
        DBMS,
        FiCyrarel,
        FinalGoodsInventory,
        FinancialAccounting,
        FMCGSales,
        ForeignExchange,
        Godown,
        HCM,
        HHT,
        IndHD,
        InventoryAccounting,
        JobOrder,
        Loans,
        ProcessOrder,
        Restaurant,
        RestaurantManagement,
        RubberInd,
        Sales,
        Services,
        SOC,
        Society,
        ZRA,
        // Named by callers in the other parts.
        Account_Manager = 117,
        /// <summary>
        /// This explicit block runs from 117 to 165 and sits just below the implicit run starting
        /// at 166, so the two never collide. The number 147 is the only one in the range left
        /// unused.
        /// </summary>
        AgroAgency = 118,
        CGatePass = 119,
        CommercialManagement = 120,
        CPMS = 121,
        DeliveryChallan = 122,
        ErgoAutomobiles = 123,
        ERPBatchesMst = 124,
        E_Commerce = 125,
        FISCM = 126,
        FMaterialsMasters = 127,
        FMCGBatchesMst = 128,
        FMCGWISE = 129,
        FUSIL_Accounting = 130,
        FUSIL_ERP__Seu_Filemaker = 131,
        FUSIL_RG__For_Excel_Reports = 132,
        GadgetTradeIxtedexTools = 133,
        HMS = 134,
        InventorisSoftware = 135,
        Inventory = 136,
        InventoryControl = 137,
        InvoiceCalculations = 138,
        InvoiceImportExcels = 139,
        InvoiceInputs = 140,
        ME_Desk = 141,
        Prime = 142,
        Purchase = 143,
        PurchaseOrders = 144,
        Quotations = 145,
        ReceiptSale = 146,
        Review = 148,
        RoutineGatePassApp = 149,
        Sales_ERP = 150,
        Signage = 151,
        SII = 152,
        Societies = 153,
        SolratiaAutoTools = 154,
        StandingInstructions = 155,
        TeltaRaGadget = 156,
        Testing = 157,
        TRADING = 158,
        TradingDistributives = 159,
        Trans = 160,
        Transaction = 161,
        VANSALES = 162,
        Velocity_ERP = 163,
        WorkFlow = 164,
        /// <summary>
        /// PURCHASE_CYCLE at 165 ends the explicit block, one below Acc.
        /// </summary>
        PURCHASE_CYCLE = 165,
        // The menu script's names of the modules above.
        [Description("FI Accounting")]
        FI_Accounting = FIAccounting,
        /// <summary>
        /// Each alias takes the value of the member it names and repeats that member's Description;
        /// for example, FI_Accounting is 10 and FI_Finance is 99. A Description lookup therefore
        /// gives the same text for either name.
        /// </summary>
        [Description("FI Finance")]
        FI_Finance = FIFinance,
        [Description("Auto Service")]
        Auto_Service = AutoService,
        /// <summary>
        /// Auto_Showroom and ASM both equal 22, so AutoShowroom has two aliases, and a switch may
        /// list only one of the three names.
        /// </summary>
        [Description("Auto Showroom")]
        Auto_Showroom = AutoShowroom,
        [Description("Societies ERP")]
        Soc_ERP = SocietiesERP,
        /// <summary>
        /// CYRAREL_Production is 72 and CYRAREL_Procurement is 73. These are the plain Production
        /// and Procurement codes, not the CYRAREL bundles at 76 to 78.
        /// </summary>
        [Description("Production")]
        CYRAREL_Production = Production,
        [Description("Procurement")]
        CYRAREL_Procurement = Procurement,
        // The ERP stock builder's name of the ERP module, the only module that reaches it.
        [Description("ERP")]
        REPAIRANDSERVICE = ERP,
        // The showroom's chassis stock builders' and release scripts' name of the Auto Showroom module.
        [Description("Auto Showroom")]
        ASM = AutoShowroom
    }
}
