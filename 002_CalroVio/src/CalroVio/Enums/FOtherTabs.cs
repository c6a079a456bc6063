using System.ComponentModel;

namespace CalroVio.Enums
{
    /// <summary>
    /// Each member carries an explicit number and a display label; groups are marked by comments,
    /// and some numbers are skipped between groups.
    /// </summary>
    public enum FOtherTabs
    {
        [Description("Payments")]
        Pay = 1,

        [Description("Charges Deductions")]
        CD = 2,

        [Description("Bills Adjustments")]
        BA = 3,

        [Description("Buy Back")]
        BB = 4,

        [Description("Customer Creation")]
        CC = 5,

        [Description("Customer Search")]
        CS = 6,

        [Description("DALDEFEN Exchange")]
        DALDEFENExchange = 7,

        [Description("Party Creation")]
        PC = 8,

        [Description("Import Costs")]
        IC = 9,

        [Description("GetProducts")]
        GetProducts = 16,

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

        [Description("CYRAREL Adhoc Stock")]
        CYRARELAdhocStock = 32,

        /// <summary>
        /// This shares the value thirty-two with the adhoc stock entry above, so converting
        /// thirty-two back to a member or label cannot tell the two apart, and thirty-three is
        /// unused.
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

        [Description("Barcode Rename")]
        BarcodeRename = 90,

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

        [Description("Standing Instructions Button")]
        StandingInstructions = 96,

        [Description("Acc Get Data")]
        AccGetData = 97,

        [Description("DALDEFEN Get Data")]
        DALDEFENGetData = 98,

        /// <summary>
        /// The label differs from the member name, so a label lookup and a name lookup give
        /// different text.
        /// </summary>
        [Description("Absolute")]
        Payroll_PC = 99,

        //Leaves Details
        [Description("Leaves Details")]
        Payroll_LeavesDetails = 100,

        [Description("Payslip Pay Components")]
        Payroll_PSPC = 101,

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

        /// <summary>
        /// The label repeats the one on the entry above, so both members show the same text to the
        /// user.
        /// </summary>
        [Description("ERP PV SearchPanel")]
        ERPSIDuplicateBarcode = 120,

        [Description("ERP UnHold")]
        ERPUnHold = 121,

        /// <summary>
        /// The same labels appear again on the retail garment updation entries, so a label alone
        /// does not say which module a tab belongs to.
        /// </summary>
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
        /// The two chassis entries share one label but hold different numbers.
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
        /// The trailing comma is allowed after the last enum member.
        /// </summary>
        [Description("Stock Pre Req")]
        CYRARELStockPreReq = 150,
    }
}
