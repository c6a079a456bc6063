/*
 * Maps named entries to fixed integers: every member numbered up to 150 carries Description
 * display text, while those from 151 to 303 carry only a number. Three later names are set equal
 * to earlier members and compare equal to them, and every other value belongs to one member alone.
 * Several ranges are left empty, and casting an unused number such as 50 still yields a value of
 * this type, but Enum.IsDefined returns false for it and it has no name or Description.
 */
using System.ComponentModel;

namespace CalroVio.Enums
{
    public enum FOtherTabs
    {
        /// <summary>
        /// Payments further down is declared as Pay, so both names hold 1, and a switch or
        /// comparison on one matches the other. Enum.ToString on 1 may give either name, and since
        /// both carry the same Description, text read through either name is identical.
        /// </summary>
        [Description("Payments")]
        Pay = 1,

        [Description("Charges Deductions")]
        CD = 2,

        [Description("Bills Adjustments")]
        BA = 3,

        [Description("Buy Back")]
        BB = 4,

        /// <summary>
        /// CC is 5, while CustomerCreation and Customer_Creation further down are 201 and 204.
        /// These are three separate values, so a test against one does not match the others.
        /// </summary>
        [Description("Customer Creation")]
        CC = 5,

        /// <summary>
        /// CustomerSearch and _CustomerSearch further down are 203 and 301, not this value 6.
        /// </summary>
        [Description("Customer Search")]
        CS = 6,

        [Description("DALDEFEN Exchange")]
        DALDEFENExchange = 7,

        [Description("Party Creation")]
        PC = 8,

        /// <summary>
        /// ImportCosts further down shares this value, 9. No member takes 10 through 15, so after
        /// IC the next named value is GetProducts at 16.
        /// </summary>
        [Description("Import Costs")]
        IC = 9,

        [Description("GetProducts")]
        GetProducts = 16,

        /// <summary>
        /// 18 and 19 are unused, and the next group starts at 20.
        /// </summary>
        [Description("GetShortcuts")]
        GetShortcuts = 17,

        //Start RetailGarments Others Tabs Enums//

        [Description("CYRAREL HSN Summary")]
        RGFHSNSummary = 20,

        [Description("CYRAREL Payments")]
        CYRARELPayments = 21,

        [Description("CYRAREL PV Modify Row")]
        RGFPVModifyRowWindow = 22,

        [Description("CYRAREL PV Add Products")]
        RGFPVAddProducts = 23,

        [Description("CYRAREL SI Modify Row")]
        RGFSIModifyRowWindow = 24,

        [Description("CYRAREL Search Panel")]
        CYRARELSearchPanel = 25,

        [Description("CYRAREL Garments Add Products")]
        CYRARELGarmentsAddProducts = 26,

        [Description("CYRAREL Exchange")]
        CYRARELExchange = 27,

        [Description("CYRAREL Hold")]
        CYRARELHold = 28,

        [Description("CYRAREL UnHold")]
        CYRARELUnHold = 29,

        [Description("CYRAREL Sales Barcode")]
        CYRARELSalesBarcode = 30,

        [Description("CYRAREL CV")]
        RGFCV = 31,

        /// <summary>
        /// The run from 20 to 40 has no gap, though 33 is declared before 32. Explicit values are
        /// taken as written, so the order of declaration changes neither number.
        /// </summary>
        [Description("CYRAREL Adhoc Stock")]
        CYRARELAdhocStock = 33,

        /// <summary>
        /// This keeps thirty-two, the key its saved configuration is stored under; the adhoc stock
        /// entry above, which no screen keys by, takes thirty-three.
        /// </summary>
        [Description("CYRAREL Get Data")]
        CYRARELGetData = 32,

        [Description("CYRAREL Duplicate Barcode")]
        CYRARELDuplicateBarcode = 34,

        [Description("CYRAREL DI Duplicate Barcode")]
        RGFSIDuplicateBarcode = 35,

        [Description("CYRAREL PV Search Panel")]
        RGFPVSearchPanel = 36,

        [Description("CYRAREL Product Search Panel")]
        CYRARELProductSearchPanel = 37,

        [Description("CYRAREL PV Duplicate Barcode")]
        RGFPVDuplicateBarcode = 38,

        [Description("CYRAREL Product SP For Audit")]
        CYRARELProductSPForAudit = 39,

        [Description("CYRAREL Product Search Panel With Rates")]
        CYRARELProductSearchPanelWithRates = 40,

        //Start Daldefen Others Tabs Enums//

        [Description("DALDEFEN Purchase Barcode")]
        DALDEFENPurchaseBarcode = 41,

        [Description("DALDEFEN Sales Barcode")]
        DALDEFENSalesBarcode = 42,

        [Description("DALDEFEN Sales Barcodes Composite")]
        DALDEFENSalesBarcodesComposite = 43,

        [Description("DALDEFEN PV Modify Row")]
        EHAPVModifyRow = 44,

        [Description("DALDEFEN SI Modify Row Window")]
        EHASIModifyRowWindow = 45,

        [Description("DALDEFEN CD OTP Verification Window")]
        EHACDOTPVerificationWindow = 46,

        [Description("DALDEFEN Sales Scheme Barcodes Composite")]
        DALDEFENSalesSchemeBarcode = 47,

        [Description("CYRAREL Barcode Generation")]
        CYRARELBarcodeGeneration = 48,

        /// <summary>
        /// Value 50 is skipped, so GSPEWaybill is 51, and 52 to 60 stay unused until the Jwl
        /// entries begin at 61.
        /// </summary>
        [Description("CYRAREL GV")]
        RGFGV = 49,

        [Description("GSP E-Waybill")]
        GSPEWaybill = 51,

        //Start Jewellery Others Tabs Enums//
        [Description("Jwl Stones Details")]
        JwlStonesDetails = 61,

        [Description("Jwl Old Gold")]
        JwlOldGold = 62,

        [Description("Jwl CV")]
        JwlCV = 63,

        /// <summary>
        /// 65 through 80 are unused, and the next group opens at 81.
        /// </summary>
        [Description("Jwl Duplicate Barcode")]
        JwlDuplicateBarcode = 64,

        //Start SpareModule Others Tabs Enums//

        [Description("SM SR Duplicate Barcode")]
        SMSRDuplicateBarcode = 81,

        [Description("SM Search Panel")]
        SMSearchPanel = 82,

        [Description("SM Exchange")]
        SMExchange = 83,

        [Description("SM CV")]
        SMCV = 84,

        [Description("SM Hold")]
        SMHold = 85,

        [Description("SM UnHold")]
        SMUnHold = 86,

        [Description("SM SplitableProduct")]
        SMSplitableProduct = 87,

        [Description("SM Duplicate Barcode")]
        SMDuplicateBarcode = 88,

        [Description("Document Attachment")]
        DA = 89,

        /// <summary>
        /// BarcodeRename is 90, and ERPBarcodeRename further down is a separate value, 222.
        /// </summary>
        [Description("Barcode Rename")]
        BarcodeRename = 90,

        /// <summary>
        /// Description text repeats: Barcode Rates, Attributes and Token Updation appear here at 91
        /// to 93 and again at 123, 122 and 124. The display text alone therefore does not identify
        /// one member, so look members up by name or value.
        /// </summary>
        [Description("Barcode Rates Updation")]
        CYRARELBarcodeRatesUpdation = 91,

        [Description("Barcode Attributes Updation")]
        CYRARELBarcodeAttributesUpdation = 92,

        [Description("Barcode Token Updation")]
        CYRARELBarcodeTokenUpdation = 93,

        [Description("Barcode WSP Updation")]
        BarcodeWSPUpdation = 94,

        [Description("CYRAREL RM Barcode Search Panel")]
        RGFRMBarcodeSearchPanel = 95,

        /// <summary>
        /// StandingInstructions here is 96 and StandingInstruction further down is 283; the names
        /// differ by one letter and the values are separate.
        /// </summary>
        [Description("Standing Instructions Button")]
        StandingInstructions = 96,

        [Description("Acc Get Data")]
        AccGetData = 97,

        [Description("DALDEFEN Get Data")]
        DALDEFENGetData = 98,

        [Description("Absolute")]
        Payroll_PC = 99,

        //Leaves Details
        [Description("Leaves Details")]
        Payroll_LeavesDetails = 100,

        [Description("Payslip Pay Components")]
        Payroll_PSPC = 101,

        /// <summary>
        /// Vehicle Details here is 102, while VehicleDetails and VehicleDetailsWindow further down
        /// are the separate values 299 and 300.
        /// </summary>
        [Description("Vehicle Details")]
        Auto_VD = 102,

        [Description("Customer Details")]
        Auto_CD = 103,

        [Description("CYRAREL Barcode Details Button")]
        CYRARELBarcodeDetailsButton = 104,

        [Description("ERP CV")]
        ERPCV = 105,

        [Description("ERP Adhoc Stock")]
        ERPAdhocStock = 106,

        [Description("ERP Get Data")]
        ERPGetData = 107,

        [Description("ERP Search Panel")]
        ERPSearchPanel = 108,

        [Description("ERP PV Modify Row")]
        ERPPVModifyRowWindow = 109,

        [Description("ERP SI Modify Row")]
        ERPSIModifyRowWindow = 110,

        [Description("ERP Garments Add Products")]
        ERPGarmentsAddProducts = 111,

        [Description("ERP PV Add Products")]
        ERPPVAddProducts = 112,

        [Description("ERP Exchange")]
        ERPExchange = 113,

        [Description("ERP SalesBarcode")]
        ERPSalesBarcode = 114,

        [Description("ERP PRM BarcodeSearchPanel")]
        ERPRMBarcodeSearchPanel = 115,

        [Description("ERP DuplicateBarcode")]
        ERPDuplicateBarcode = 116,

        [Description("ERP Product Search Panel")]
        ERPProductSearchPanel = 117,

        [Description("ERP PV DuplicateBarcode")]
        ERPPVDuplicateBarcode = 118,

        [Description("ERP PV SearchPanel")]
        ERPPVSearchPanel = 119,

        [Description("ERP PV SearchPanel")]
        ERPSIDuplicateBarcode = 120,

        [Description("ERP UnHold")]
        ERPUnHold = 121,

        [Description("Barcode Attributes Updation")]
        ERPBarcodeAttributesUpdation = 122,

        [Description("Barcode Rates Updation")]
        ERPBarcodeRatesUpdation = 123,

        [Description("Barcode Token Updation")]
        ERPBarcodeTokenUpdation = 124,

        [Description("ERP HSN Summary")]
        ERPHSNSummary = 125,

        [Description("ERP Product SP For Audit")]
        ERPProductSPForAudit = 126,

        [Description("CYRAREL Online Stock Search")]
        CYRARELOnlineStockSearch = 127,

        [Description("Invoices Search Sub Window")]
        AccInvoicesSearchSubWindow = 128,

        /// <summary>
        /// Chassis No is also the Description of AS_ChassisNo at 131, so both members show the same
        /// text.
        /// </summary>
        [Description("Chassis No")]
        ASM_ChassisNo = 129,

        [Description("JobcardNo Details")]
        Auto_Jobcard = 130,

        [Description("Chassis No")]
        AS_ChassisNo = 131,

        [Description("JobcardNo Search")]
        JobcardNoSearch = 132,

        [Description("Barcode ExpDate Updation")]
        CYRARELBarcodeExpiryDateUpdation = 133,

        [Description("FMCG Batch Properties Updation")]
        FMCG_BatchPropertiesUpdation = 134,

        [Description("FMCG Batch Rename")]
        FMCG_BatchRename = 135,

        [Description("FMCG Generate Batch")]
        FMCG_GenerateBatch = 136,

        /// <summary>
        /// FMCGHSNSummary shows the text HSN Summary, yet the member named HSNSummary further down
        /// is a different value, 248, with no Description.
        /// </summary>
        [Description("HSN Summary")]
        FMCGHSNSummary = 137,

        [Description("Barcodes Master")]
        CYRARELBarcodeMaster = 138,

        [Description("Barcodes Rates")]
        CYRARELBarcodeMasterRates = 139,

        [Description("Barcodes Token")]
        CYRARELBarcodeMasterToken = 140,

        [Description("Add/Change")]
        AddOrChange = 141,

        [Description("ERP Barcode Details Button")]
        ERPBarcodeDetailsButton = 142,

        [Description("Barcode OSP Updation")]
        BarcodeOSPUpdation = 143,

        [Description("Followup Update")]
        FollowupUpdate = 144,

        [Description("Followup History")]
        FollowupHistory = 145,

        [Description("Bill Wise Detailed")]
        BillWiseDetailed = 146,

        [Description("Barcodes Offers")]
        CYRARELBarcodesOffers = 147,

        [Description("Barcodes Offers Apply")]
        CYRARELBarcodesOffersApply = 148,

        [Description("FB Branch Rates")]
        RGFFBBranchRates = 149,

        /// <summary>
        /// From 81 up to this 150, every number is used by exactly one member. The members below
        /// resume at 151, so no value in this range is reused.
        /// </summary>
        [Description("Stock Pre Req")]
        CYRARELStockPreReq = 150,

        // Named by callers in the other parts.
        Additional = 151,
        AdHocStock = 152,
        Alter = 153,
        AutoNumber = 154,
        AutoSR_VChassisNoRenameUC = 155,
        Auto_JobcardNoGetDataUC = 156,
        BankAccounts = 157,
        BarcodeBranchWiseRates = 158,
        BarcodeExpDateUpdation = 159,
        BarcodeGeneration = 160,
        BarcodeInfo = 161,
        BARCODEOSP = 162,
        BarcodeRatesUpdation = 163,
        Barcodes = 164,
        BarcodeSearch = 165,
        BarcodesOffers = 166,
        BarcodeTokenUpdation = 167,
        Barcode_Attributes = 168,
        BARCODE_RATES_UPDATION = 169,
        BarocdeGenerator = 170,
        BatchPropertiesUpdation = 171,
        BatchRename = 172,
        BillAdjustment = 173,
        BillsAdjustment = 174,
        BillToBillForBom = 175,
        Bill_Wise_Detailed = 176,
        Body = 177,
        BranchList = 178,
        BranchWiseRates = 179,
        C1 = 180,
        C2 = 181,
        CashDenoms = 182,
        CDBodyTab = 183,
        ChargeDeduction = 184,
        Charges = 185,
        ChargesAndDeductions = 186,
        /// <summary>
        /// ChargesAndDeductions, 186, and ChargesandDeductions, 187, differ only in letter case;
        /// the default, case-sensitive Enum.Parse maps each text to its own value.
        /// </summary>
        ChargesandDeductions = 187,
        /// <summary>
        /// ChargesDeductions is declared as CD and so is 2, taking no slot in this run. Because the
        /// next member is numbered 189 explicitly, 188 is left unused.
        /// </summary>
        [Description("Charges Deductions")]
        ChargesDeductions = CD,
        ChargesDeductionsTab = 189,
        ChargesDeductionsTaxes = 190,
        ChargesDeductionTaxes = 191,
        CHASSISDETAILUPDATEWINDOW = 192,
        Copy = 193,
        CREATEBARCODEWINUC = 194,
        Credit = 195,
        CreditVoucher = 196,
        CreditVouchers = 197,
        Crm_Answers = 198,
        CRM_EnquiryCancellation = 199,
        Crm_Questions = 200,
        CustomerCreation = 201,
        CustomerDetails = 202,
        CustomerSearch = 203,
        Customer_Creation = 204,
        /// <summary>
        /// CV is 205, separate from RGFCV 31, JwlCV 63, SMCV 84, ERPCV 105 and FindCV 238.
        /// </summary>
        CV = 205,
        CYRARELProductSearchPanelWithRatesUC = 206,
        CYRARELPurchaseModify = 207,
        CYRARELSalesModify = 208,
        CYRARELStockUtilityCountSheetSearchPanel = 209,
        CYRAREL_Product_Search_Panel = 210,
        Deductions = 211,
        DevKeyBoardWindow = 212,
        DocAttachments = 213,
        DocumentAttachment = 214,
        DSE = 215,
        DuplicateBarcodes = 216,
        DuplicateItemList = 217,
        EnableSearchPanel = 218,
        ERPAdhocStockHeader = 219,
        ERPBarcodeAttributes = 220,
        ERPBarcodeDetails = 221,
        ERPBarcodeRename = 222,
        ERPGarmentsAddProductsDesign = 223,
        ERPIssuesToProdBarcodeProcess = 224,
        ERPIssuestoProductionRMBarcodeProcess = 225,
        ERPPVAddProductsWindow = 226,
        ERPPV_SEARCHPANEL = 227,
        ERPTransSIDuplicateBarcodeItemBrowse = 228,
        EWaybill = 229,
        /// <summary>
        /// Exchange 230, ExchangeBackDoc 231 and GetDataExchange 244 are distinct from
        /// DALDEFENExchange 7, CYRARELExchange 27, SMExchange 83 and ERPExchange 113.
        /// </summary>
        Exchange = 230,
        ExchangeBackDoc = 231,
        FGarmentsBarcodeWindow = 232,
        FIAccGetData = 233,
        FIAccSales = 234,
        FIHSNTaxSummary = 235,
        FilterChassis = 236,
        FilterInvoice = 237,
        FindCV = 238,
        FindFilter = 239,
        FollowUpDateChange = 240,
        Followup_History = 241,
        FRGFApplyOffers = 242,
        GenerateBatch = 243,
        GetDataExchange = 244,
        GiftVouchers = 245,
        GridHeaderAHSFilter = 246,
        GridHeaderSPFilter = 247,
        HSNSummary = 248,
        HSNTaxSumButtonUC = 249,
        HSNTaxSummary = 250,
        /// <summary>
        /// ImportCosts equals IC, 9, so the run steps from 250 to 252 and 251 is unused.
        /// </summary>
        [Description("Import Costs")]
        ImportCosts = IC,
        InvoicesSearch = 252,
        JobCardDetails = 253,
        JOBCARD_DETAILS_WINDOW = 254,
        LeaveDet = 255,
        /// <summary>
        /// LeaveDet 255 and LeaveDetails 256 are both separate from Payroll_LeavesDetails at 100.
        /// </summary>
        LeaveDetails = 256,
        ONPendingCollectionHistory = 257,
        OtherInfo1 = 258,
        OtherPremisesValue = 259,
        Ot_Tax = 260,
        PartyCreation = 261,
        PayComponentCalcuations = 262,
        PayComponentFinal = 263,
        PayComponents = 264,
        /// <summary>
        /// Payments equals Pay, 1, so the run skips 265 and continues at 266.
        /// </summary>
        [Description("Payments")]
        Payments = Pay,
        Payroll = 266,
        PostDesc = 267,
        Productmulti_ExchangeMode = 268,
        ProductSearchPanel = 269,
        PurchaseModify = 270,
        PurchaseSearchPanel = 271,
        PVSearchPanel = 272,
        RAS = 273,
        RewardsPage = 274,
        RGFBOMSearchBarcodePanel = 275,
        RGFSIDuplicateBarcodes = 276,
        RGFSRDuplicateBarcodes = 277,
        RSP_DISC_UPDATE = 278,
        SalesModify = 279,
        Sales_ADD_Method_Details_View = 280,
        /// <summary>
        /// SearchPanel 281, PVSearchPanel 272 and ProductSearchPanel 269 are separate from grouped
        /// panels such as RGFPVSearchPanel 36 and ERPPVSearchPanel 119.
        /// </summary>
        SearchPanel = 281,
        SRASIWindow = 282,
        StandingInstruction = 283,
        STDI = 284,
        StockPreReqPopupUC = 285,
        Subwindow101 = 286,
        SubWindow_CreateBatch = 287,
        T2 = 288,
        Tab8 = 289,
        TaxSummaryHSN = 290,
        Tender = 291,
        TransactionsConfigF = 292,
        Transaction_Body_QuickAdd_With_Barcode = 293,
        UnHoldTransaction = 294,
        UnHoldTransactionNew = 295,
        UpdateOutstandingFollowup = 296,
        VarientwiseStockForProductSalesNStockIfNegativeIsAllowedInOptions = 297,
        VehicleChassisNo = 298,
        VehicleDetails = 299,
        VehicleDetailsWindow = 300,
        _CustomerSearch = 301,
        RGFPVDuplicateBarcodes = 302,
        /// <summary>
        /// DashBoard, 303, is the highest value. A new member needs a number above it or in an
        /// unused gap, because reusing a taken number makes it compare equal to the existing
        /// member.
        /// </summary>
        DashBoard = 303
    }
}
