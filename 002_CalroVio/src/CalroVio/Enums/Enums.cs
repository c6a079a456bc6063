/*
 * Declares the enumerations and WPF-facing interfaces shared across the program. The enumerations
 * cover field data types, column kinds, component and file-path keys, print and integration modes,
 * tax and invoice code lists, master-list selection kinds, ledger column positions and ledger tab
 * ids. The interfaces are contracts for report, master and screen classes. Display labels and
 * resource paths sit in System.ComponentModel Description attributes on many members, so that text
 * comes from reading the attribute rather than from the member name. Some enums number their
 * members by position and others pin explicit values, which decides whether moving a line changes
 * a stored number. Nothing here holds state or needs calls in a set order.
 */
using System;
using System.ComponentModel;

namespace CalroVio.Enums
{
    #region TransEnums
    /// <summary>
    /// No member has an explicit number, so each takes its position counted from zero: String is 0,
    /// Date 1, Checkbox 4, Combo 8, ComboGroup 9 and LookUpCombo 20. Inserting or removing a line
    /// anywhere shifts the value of every member below it, which changes meaning wherever the
    /// number rather than the name is stored or compared.
    /// </summary>
    public enum LandevelDataTypes
    {
        //FS_cmbString.ttSource, FS_txtString.ttSource
        String,
        //FS_cmbDateTime.ttSource, FS_txtDateTime.ttSource, FS_txtDateOnly.ttSource
        Date,
        //FS_txtInt.ttSource
        Int,
        //engg purpose only
        Long,
        //FS_chkbox.ttSource
        Checkbox,
        //FS_txtQty.ttSource, FS_txtSumQty.ttSource
        Qty,
        //FS_txtAmt.ttSource, FS_txtSumAmt.ttSource
        Amount,
        //FS_txtAmt.ttSource
        Rate,
        //Pseudo non keyboard controls
        //FS_cmbCombo.ttSource
        Combo,
        //FS_cmbCombo.ttSource
        ComboGroup,
        CustomReportOption,
        Cumulative,
        Button,
        /// <summary>
        /// DateTime (13) is a separate member from Date (1), so a switch or comparison on one does
        /// not catch the other.
        /// </summary>
        DateTime,
        DecimalWithDrCr,
        AmountFormula,
        QtyFormula,
        RateFormula,
        IntFormula,
        StringFormula,
        LookUpCombo,

        // Named by callers in the other parts.
        AdvancedMaster,
        AmountType,
        Amt,
        Auto,
        /// <summary>
        /// Spellings that differ only in case or form, such as Bool and Boolean, Int, INT, Integer
        /// and Int32, or Checkbox and CheckBox, are distinct members with distinct numbers. A
        /// comparison against one never matches another, and Enum.Parse without ignoreCase tells
        /// them apart only by exact spelling.
        /// </summary>
        Bool,
        Boolean,
        BtnText,
        ButtonEdit,
        ButtonGridControl,
        ByteInt,
        CheckBox,
        CheckComboBoxType,
        CmdAutoSearch,
        CmdGroupSearch,
        ComboBox,
        ComboString,
        COMMONMasterData,
        CommonMstData,
        CumulativeColumn,
        Currency,
        CustomCombo,
        DateType,
        Decimal,
        Decimal2,
        DecimalType,
        DevExpButton,
        DevExpDateEdit,
        DevExpDateRangeCtrl,
        DevExpReportLookUpEdit,
        Double,
        DoubleFormulaCol,
        EditableCheckBox,
        Float,
        FStringDT,
        FYear,
        Glcc,
        GridMemberDatas,
        GridMemberNames,
        GridMemberValues,
        Id,
        Image,
        ImageButton,
        INT,
        Integer,
        LandevelComboBox,
        LandevelImageButton,
        LandevelString,
        Link,
        LONG,
        Master,
        MasterCommon,
        MasterTaskSpecific,
        MasterType,
        Member,
        Money,
        MstDropDown,
        MstType,
        MstTypeGroup,
        Multioption,
        MultiSelectionCombobox,
        MultiSelectionList,
        Number,
        Numeric,
        NVarchar,
        Percentage,
        Popup,
        Quantity,
        Req_Qty,
        Select,
        Single,
        SmartCombobox,
        SmartLookUp,
        STRING,
        StringFormulaCol,
        StringType,
        /// <summary>
        /// The trailing underscore is needed because string is a C# keyword and cannot name a
        /// member on its own, so the text "string" is not this member's name.
        /// </summary>
        string_,
        Struct,
        TAmount,
        TDateEdit,
        TDateEditComboView,
        Text,
        TextBlock,
        TextBox,
        TextMultiline,
        TNumeric,
        TText,
        txtInteger,
        txtString,
        UDecimal,
        UserRates,
        VarChar,
        MULTISELECT,
        BUTTON,
        TEXT,
        DECIMAL,
        VD,
        varchar,
        bit,
        FDateTime,
        FString,
        FDecimal,
        FDouble,
        MasterCombo,
        IMAGE,
        None,
        CustomComboWithClear,
        MobileNo,
        Int32,
        Data,
        ExpSearch,
        VoucherAmount,
        VoucherInvValue,
        ComboSearch,
        Decimal5,
        date,
        commonMstData,
        BigInt,
        organisationData,
        chartOfAccountData,
        Lookup,
        EnumCB,
        IntegerType,
        Dropdown,
        DecimalCommaSeparated,
        IntCommaSeparatedEditable,
        StringData,
        DateData,
        IntegerData,
        OptionData,
        DecimalData,
        RateData,
        AmountData,
        ADVComboBox,
        Check,
        CMD,
        Buttons,
        /// <summary>
        /// A member added after MasterId gets the next number and leaves every earlier value
        /// unchanged; this is the only place where an addition keeps all existing numbers.
        /// </summary>
        MasterId
    }

    /// <summary>
    /// Standared is 0, Function 1 and Formula 2, so Standared is what an unassigned or zero-filled
    /// value of this type reads as.
    /// </summary>
    public enum LandevelColumnTypes
    {
        Standared,
        Function,
        Formula
    }

    /// <summary>
    /// Each member's display text is in its Description attribute, read through
    /// System.ComponentModel or reflection. The text does not always follow the member name:
    /// RefBillNoValComponent shows as RefBillNo Component, and TCSAmtFunctionsComponents as TCSAmt
    /// Component. Going from label to member therefore needs the attribute. Values run 0 to 9 in
    /// declaration order.
    /// </summary>
    public enum LandevelComponents
    {
        [Description("PartyBal And CreditLimit Component")]
        PartyBalAndCreditLimitComponent,
        [Description("RefBillNo Component")]
        RefBillNoValComponent,
        [Description("TCSAmt Component")]
        TCSAmtFunctionsComponents,
        [Description("EInvoice Component")]
        EInvoiceComponent,
        [Description("MultiUnits Component")]
        MultiUnitsComponents,
        [Description("Acc BalQty Component")]
        AccBalQtyFunComponents,
        [Description("CYRAREL BalQty Component")]
        CYRARELBalQtyFunComponents,
        [Description("CYRAREL GiftVoucher Component")]
        RGFGVComponents,
        [Description("ERP BalQty Component")]
        ERPBalQtyFunComponents,
        [Description("CreditLimit Component")]
        CreditLimitComponent
    }

    /// <summary>
    /// This list is shorter than LandevelDataTypes and numbered separately, so a value cannot be
    /// cast between the two by number.
    /// </summary>
    public enum LandevelTransDataTypes
    {
        //FS_cmbString.ttSource, FS_txtString.ttSource
        String,
        //FS_cmbDateTime.ttSource, FS_txtDateTime.ttSource, FS_txtDateOnly.ttSource
        Date,
        //FS_txtInt.ttSource
        Int,
        //FS_txtAmt.ttSource, FS_txtSumAmt.ttSource
        Decimal,
        //FS_cmbCombo.ttSource
        Combo,
        /// <summary>
        /// Values run on from Combo at 4: CustomCombo is 5, ComboString 6, Button 7 and CheckBox 8.
        /// CheckBox here and Combo in LandevelDataTypes share the number 8 while naming different
        /// things.
        /// </summary>
        CustomCombo,
        ComboString,
        //FS_chkbox.ttSource
        Button,
        CheckBox,
        /// <summary>
        /// ValidationColumn is 9 and WarningColumn 10, and the members below continue to MasterList
        /// at 14. A member inserted above any of them renumbers everything after it.
        /// </summary>
        ValidationColumn,
        WarningColumn,

        // Named by callers in the other parts.
        Label,
        Currency,
        Master,
        MasterList
    }
    #endregion

    #region Other Enums
    //Enum To select Ml file name path name
    public enum FileNamePathName
    {
        /// <summary>
        /// Each Description holds a WPF pack URI of the form /assembly;component/path. The part
        /// before ;component names the assembly that embeds the XML file, so the value resolves as
        /// a resource, not as a path on disk.
        /// </summary>
        [Description(@"/WelneTor;component/CYRARELSetup/CYRARELProcedures.xml")]
        CYRARELTransProcedures,
        [Description(@"/WelneTor;component/CYRARELSetup/CYRARELReportsSPs.xml")]
        CYRARELReportProcedures,
        [Description(@"/WelneTor;component/AccSetup/AccProcedures.xml")]
        AccTransProcedures,
        [Description(@"/WelneTor;component/AccSetup/Reports/Acc_InventoryProcedures.xml")]
        AccInventoryReportProcedures,
        [Description(@"/WelneTor;component/AccSetup/Reports/Acc_PurchaseProcedures.xml")]
        AccPurchaseReportProcedures,
        [Description(@"/WelneTor;component/AccSetup/Reports/Acc_SalesProcedures.xml")]
        AccSalesReportProcedures,
        [Description(@"/WelneTor;component/EFRISSetup/Procedures/EFRISProcedures.xml")]
        EFRISProcedures,
        [Description(@"/WelneTor;component/AccSetup/Reports/AllMastersReportsProcedures.xml")]
        AllMasterReportsProcedures,
        [Description(@"/WelneTor;component/Dashboard/General/GeneralDashboard.xml")]
        DashboardProcedures,
        [Description(@"/WelneTor;component/FinanceSetup/FinanceProcedures.xml")]
        FinanceProcedures,
        [Description(@"/WelneTor;component/ProductionSetup/Pendings/ProductionProcedures.xml")]
        ProductionProcedures,
        [Description(@"/WelneTor;component/ProductionSetup/Reports/ProductionReportsSPs.xml")]
        ProductionReportsProcedures,
        [Description(@"/WelneTor;component/Soc_ERP_Setup/Soc_TransProcedures.xml")]
        Soc_TransProcedures,
        [Description(@"/WelneTor;component/Soc_ERP_Setup/Soc_ReportProcedures.xml")]
        Soc_ReportProcedures,
        [Description(@"/WelneTor;component/PayrollSetup/Payroll_TransProcedures.xml")]
        Payroll_TransProcedures,
        [Description(@"/WelneTor;component/PayrollSetup/Payroll_ReportProcedures.xml")]
        Payroll_ReportProcedures,
        [Description(@"/WelneTor;component/AutoSetup/Auto_TransProcedures.xml")]
        Auto_TransProcedures,
        [Description(@"/WelneTor;component/AutoSetup/Auto_ReportProcedures.xml")]
        Auto_ReportProcedures,
        [Description(@"/WelneTor;component/ERPSetup/ERPProcedures.xml")]
        ERPTransProcedures,
        [Description(@"/WelneTor;component/ERPSetup/ERPReportsSPs.xml")]
        ERPReportProcedures,
        [Description(@"/WelneTor;component/ASMSetup/ASM_TransProcedures.xml")]
        ASM_TransProcedures,
        [Description(@"/WelneTor;component/ASMSetup/Reports/ASM_InventoryProcedures.xml")]
        ASMInventoryReportProcedures,
        [Description(@"/WelneTor;component/ASMSetup/Reports/ASM_PurchaseProcedures.xml")]
        ASMPurchaseReportProcedures,
        [Description(@"/WelneTor;component/ASMSetup/Reports/ASM_SalesProcedures.xml")]
        ASMSalesReportProcedures,
        [Description(@"/WelneTor;component/ASMSetup/Reports/ASM_PDIProcedures.xml")]
        ASMPDIReportProcedures,
        [Description(@"/WelneTor;component/ASMSetup/Reports/ASM_CRMProcedures.xml")]
        ASMCRMReportProcedures,
        [Description(@"/WelneTor;component/FMCGSetup/FMCG_TransProcedures.xml")]
        FMCG_TransProcedures,
        [Description(@"/WelneTor;component/FMCGSetup/Reports/FMCG_InventoryProcedures.xml")]
        FMCG_InventoryReportProcedures,
        [Description(@"/WelneTor;component/FMCGSetup/Reports/FMCG_PurchaseProcedures.xml")]
        FMCG_PurchaseReportProcedures,
        [Description(@"/WelneTor;component/FMCGSetup/Reports/FMCG_SalesProcedures.xml")]
        FMCG_SalesReportProcedures,
        [Description(@"/WelneTor;component/CYRAREL_ProductionSetup/Pendings/CYRAREL_ProductionProcedures.xml")]
        CYRAREL_ProductionProcedures,
        [Description(@"/WelneTor;component/CYRAREL_ProductionSetup/Reports/CYRAREL_ProductionReportsSPs.xml")]
        CYRAREL_ProductionReportsProcedures,
        [Description(@"/WelneTor;component/CYRAREL_ProcurementSetup/CYRAREL_ProcurementProcedures.xml")]
        CYRAREL_ProcurementProcedures,
        [Description(@"/WelneTor;component/CYRAREL_ProcurementSetup/Reports/CYRAREL_ProcurementReportsSPs.xml")]
        CYRAREL_ProcurementReportsProcedures,

        // Named by the setup and release-update parts.
        AccountingProceduresPath,
        /// <summary>
        /// From AccountingProceduresPath (34) onward no member has a Description, so reading the
        /// attribute on these finds none; only the member name and its number are available.
        /// </summary>
        ASMReport1099Sql,
        ASMReportAnnexSql,
        ASMReportDailyLogSql,
        ASMReportExpDetailsSql,
        ASMReportGoodsRecordSql,
        ASMTransactionSql,
        CYRAREL_BarcodePath,
        CYRAREL_TransactionProceduresPath,
        DashboardProceduresSql,
        FinalGoodsInventoryProceduresPath,
        FIProceduresPath_WelneTor,
        FMCGListingReports,
        FMCGLogReports,
        FMCGStatementReports,
        FMCGTransactionScript,
        FusionReportProcs,
        FusionTransProcs,
        INVStoreProceduresPath,
        Series,
        SpFileForFinancialStatement02,
        SpFileForFinancialStatement03,
        SpFileForFinancialStatement04,
        SpFileForFinancialStatement05,
        SpFileForFinancialStatement07,
        SPFinanceReports,
        CYRAREL_ProcurementReportStoredProceduresFile,
        CYRAREL_ProcurementReportStoredProceduresFile1,
        CYRAREL_ProductionHelperFunctions,
        CYRAREL_Production_StoredProcedures,
        Payroll_ReportSPScript,
        Payroll_TransSPScript,
        ReportProcs,
        Report_DailyProduction,
        Report_Ply_Zipper_Stock,
        Soc_ERP_StoreProceduresFilePathName,
        Soc_ProcTransactionFilePathName,
        Strd_Procs,
        // Named by callers in the other parts.
        FSP_CGP_UserWiseItemWiseQtyDataFilling,
        /// <summary>
        /// These continue the implicit numbering, so each name's number depends on every member
        /// above it, including the pack-URI members at 0 to 33.
        /// </summary>
        FSP_CGP_UserWiseItemWiseQtyHeadFilling,
        FSP_CPMS_StockReportBodyFilling,
        FSP_CPMS_StockReportDetailFilling,
        FSP_CYRAREL_GetCombinedStockOverall,
        FSP_FI_GetUserWiseItemMasterCodeRuleProperties,
        FSP_IMP_ImportAllIssuesQuery,
        FSP_IMP_ImportAllReceiptsQuery,
        FSP_INV_GetAccountsAsPerBranch,
        FSP_INV_GetBatchWiseOpeningStockLedger,
        FSP_INV_GetOverallBranches,
        FSP_INV_GetTransStockHistory,
        FSP_PRD_PendingBodyFillingQuery,
        FSP_PRD_PendingHeadFillingQuery,
        FSP_PRD_StockBodyFillingQuery,
        FSP_PRD_StockDetailFillingQuery,
        FSP_REV_PendingActivityBodyFillingQuery,
        FSP_REV_PendingActivityHeadFillingQuery,
        FSP_Sys_ValidateOutstandingInRunningTrans,
        FSP_TD_PhySmryBodyFillingQuery,
        FSP_TD_PhySmryDetailFillingQuery,
        FSP_TD_PhySmryFillingQuery,
        FSP_TD_PhySmryIdsFillingQuery,
        FSP_WFL_FinalStageCommonFillingQuery,
        FSP_WFL_FormDuplicationCommonFillingQuery,
        FSP_WFL_InitiatedStageCommonFillingQuery,
        FSP_WFL_StoreAtFormDuplicationFillingQuery
    }

    /// <summary>
    /// OnlineMode is 0 and None is 3, so a field of this type that was never assigned reads as
    /// OnlineMode, not None; an unset state has to be set to None explicitly.
    /// </summary>
    public enum IntegrationMode
    {
        OnlineMode,
        OfflineMode,
        SemiOfflineMode,

        // Named by callers in the other parts.
        None
    }

    /// <summary>
    /// All numbers are implicit. RollPrint is 0, so an unassigned field reads as RollPrint, while
    /// the member named Default is 33 and NormalReprint 34. Original and VoucherPrint follow at 35
    /// and 36, so moving any line changes these.
    /// </summary>
    public enum LandevelPrintMode
    {
        RollPrint,
        LaserPrint,
        DraftPrint1,

        // Named by callers in the other parts.
        A4PrintMode,
        Design,
        Detail,
        EditView,
        FDesign,
        Machine,
        NewDesigns,
        Portrait,
        Print,
        PrintDesign,
        PrintOrSave,
        PrintTemplate,
        ReportFI,
        Reprint,
        ReprintDesign,
        SLD00,
        Transaction,
        View,
        WithPreview,
        DesignPrint,
        Normal,
        AddNew,
        BragFastReport,
        BragToCrystal,
        PrintAfterSave,
        ReprintMode,
        Save,
        POSPrintTemp,
        ThermalPrint,
        ReprintCopy,
        Default,
        NormalReprint,
        // Named by 020's finance and stock audit screens (first print or reprint of a voucher).
        Original,
        VoucherPrint
    }

    /// <summary>
    /// Numbering starts at 1, so no member is 0: an unassigned field holds 0, which Enum.IsDefined
    /// reports as undefined and ToString prints as "0". The single-letter member names carry their
    /// display text only in the Description attribute.
    /// </summary>
    public enum GSPVehicleType
    {
        [Description("ODC")]
        O = 1,
        [Description("Regular")]
        R = 2
    }

    /// <summary>
    /// Road through Ship are pinned to 1 through 4, so their numbers stay fixed whatever order the
    /// lines are in; 0 is again not a member.
    /// </summary>
    public enum GSPModeOfTransportation
    {
        [Description("Road")]
        Road = 1,
        [Description("Rail")]
        Rail = 2,
        [Description("Air")]
        Air = 3,
        [Description("Ship")]
        Ship = 4
    }

    /// <summary>
    /// The explicit values 1 to 3 leave no zero member. The Description gives a longer label than
    /// the name; for example, ExportMode (3) shows as Export Mode.
    /// </summary>
    public enum InvoiceModes
    {
        [Description("Normal Invoicing Mode")]
        NormalInvoicingMode = 1,
        [Description("Privileged Persons Mode")]
        PrivilegedPersonsMode = 2,
        [Description("Export Mode")]
        ExportMode = 3
    }

    /// <summary>
    /// Only the first member is pinned, at 1, and the rest count up from it. MarkDownValueonMRP is
    /// 8, MultiplyWithMRP 11 and None 12, so None is not the zero value, and an unassigned field
    /// holds 0, which no member names.
    /// </summary>
    public enum MRPTypeModifierList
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
        [Description("Markup % on New UnitRate")]
        MarkuponNewUnitRate,
        [Description("Markup Value on New UnitRate")]
        MarkupValueonNewUnitRate,
        [Description("Multiply With MRP")]
        MultiplyWithMRP,
        /// <summary>
        /// The label None/Manual contains a slash and is not a valid member name, so mapping that
        /// label back to this member needs the Description attribute; Enum.Parse cannot do it.
        /// </summary>
        [Description("None/Manual")]
        None
    }

    // Order By This Default Order ID
    public enum MasterType
    {
        /// <summary>
        /// The first 28 members are numbered by position, 0 to 27, so moving or inserting one here
        /// shifts the numbers of all that follow up to the first pinned value.
        /// </summary>
        [Description("Master Groups")]
        MasterGroups,
        [Description("Masters")]
        Masters,
        [Description("Both Master Groups And Masters")]
        BothMasterGroupsAndMasters,
        [Description("Masters By ParentId")]
        MastersByParentId,
        [Description("Products By SerializedNo")]
        ProductsBySerializedNo,
        [Description("Products By Is Inventory")]
        ProductsByIsInventory,
        [Description("Products By Is Non Inventory")]
        ProductsByIsNonInventory,
        [Description("Masters With PDC Account")]
        MastersWithPDCAccount,
        [Description("User Wise Branches")]
        UserWiseBranchMasters,
        [Description("All Masters")]
        AllMasters,
        [Description("All Masters Groups")]
        AllMasterGroups,
        [Description("Both All Masters Groups And Masters")]
        BothAllMasterGroupsAndMasters,
        [Description("Master Alias")]
        MasterAlias,
        [Description("Products By Static And AU Barcodes")]
        ProductsByStaticAndAUBarcodes,
        [Description("Products By Is Finished Products")]
        ProductsByIsFinishedProducts,
        [Description("Products By Is Raw Materials")]
        ProductsByIsRawMaterials,
        [Description("Products And Location Wise RawMaterials")]
        ProductsAndLocationWiseRawMaterials,
        [Description("Masters By Code")]
        MastersByCode,
        [Description("Account Tree Members")]
        AccountTreeMembers,
        [Description("Masters By ProductTypeId")]
        MastersByProductTypeId,
        [Description("Products By Is Non Inventory without RawMaterials")]
        ProductsByIsNonInventoryWithoutRawMaterials,
        [Description("Products By SectionId")]
        ProductsBySectionId,
        [Description("Products By Is Non Raw Materials")]
        ProductsByIsNonRawMaterials,
        [Description("Products By Code with SectionId")]
        ProductsByCodewithSectionId,
        [Description("Products By Code with Non Raw Materials and SectionId")]
        ProductsByCodewithNonRawMaterialsandSectionId,
        [Description("Products By Is Inventory With ParentId")]
        ProductsByIsInventoryWithParentId,
        [Description("Products By Code with ParentId")]
        ProductsByCodewithParentId,
        [Description("Transportation Fee Components By Name")]
        TransportationFeeComponentsByName,
        /// <summary>
        /// Pinned at 29, so the number 28 belongs to no member and casting 28 gives an unnamed
        /// value. ProductsByPriceList through EnablePartyWiseProducts then take 30 to 34 by
        /// position, which meets Accounts, pinned at 35, without overlap.
        /// </summary>
        [Description("Products By Non SerializedNo With ParentId")]
        ProductsByNonSerializedNoWithParentId = 29,
        [Description("Products By PriceList")]
        ProductsByPriceList,
        [Description("Products By Non SerializedNo PriceList")]
        ProductsByNonSerializeNoWithPriceList,
        [Description("Products By Is Non Inventory With ParentId")]
        ProductsByIsNonInventoryWithParentId,
        [Description("Products By Unique Barcodes")]
        ProductsByUniqueBarcodes,
        [Description("Enable Party Wise Products")]
        EnablePartyWiseProducts,//Only for behaviour dependency ---> Can’t order each and every options

        // Named by callers in the other parts.
        Accounts = 35,
        /// <summary>
        /// From Accounts on, every member has an explicit number, from 35 to 73 without gaps, so
        /// these values hold regardless of line order; a new member here takes the next free
        /// number, 74.
        /// </summary>
        BarcodeUnique_And_Services = 36,
        Barcode_And_Services = 37,
        Bom = 38,
        Both_ProductsAndServices = 39,
        Branch = 40,
        Branches = 41,
        Categories = 42,
        Customer = 43,
        Default = 44,
        DirectMstDress_Parameters = 45,
        Dress_Types = 46,
        Employee = 47,
        FabricBatch = 48,
        Group = 49,
        InventoryItem = 50,
        NetPayableProducts = 51,
        Only_Services = 52,
        Parties = 53,
        Party = 54,
        PartyAccount = 55,
        Processes = 56,
        Product = 57,
        Products = 58,
        Products_And_Services = 59,
        Products_Barcode = 60,
        Product_Barcode = 61,
        RawMatrial_Barcode = 62,
        RawMatrial_SKU = 63,
        Service = 64,
        ServiceItem = 65,
        SizeMst = 66,
        Voucher = 67,
        VoucherCode = 68,
        Vouchers = 69,
        VoucherSeries_Master = 70,
        InvPayment = 71,
        VoucherSeries = 72,
        ER = 73
    }

    /// <summary>
    /// Values 1 and 2 with no zero member, so an unassigned field holds 0, which is neither account
    /// kind.
    /// </summary>
    public enum InsuranceType
    {
        [Description("Patient Account")]
        PatientAccount = 1,
        [Description("Insurance Account")]
        InsuranceAccount = 2
    }
    #endregion

    #region Tax Enums
    /// <summary>
    /// As with InsuranceType, the numbering starts at 1, so 0 names no member.
    /// </summary>
    public enum MaritalStatus
    {
        [Description("Married")]
        Married = 1,
        [Description("UnMarried")]
        UnMarried = 2
    }

    /// <summary>
    /// Numbers are explicit and run 0 to 14 without gaps, so each member can stand for a fixed
    /// position. Amount is 17, which leaves 15 and 16 with no member; casting those numbers gives
    /// unnamed values.
    /// </summary>
    public enum LedgerTableColumns
    {
        MenuItemId = 0,
        TransId = 1,
        RNo = 2,
        Date = 3,
        BranchId = 4,
        AccountId = 5,
        ContraAccountId = 6,
        Debit = 7,
        Credit = 8,
        Narration = 9,
        TabId = 10,
        LIdentity = 11,
        DebitInCC = 12,
        CreditInCC = 13,
        PRYContraAccountId = 14,

        // Named by callers in the other parts.
        Amount = 17
    }

    /// <summary>
    /// Every member is pinned to a number starting at 1, so stored ids keep their meaning when
    /// lines move. Some later members are aliases that reuse an earlier number, and some numbers
    /// have no member at all.
    /// </summary>
    public enum LedgerTabIds
    {
        [Description("Charges Deductions")]
        ChargesDeductions = 1,
        [Description("Payments")]
        Payments = 2,
        [Description("Exchange")]
        Exchange = 3,
        [Description("Import Costs")]
        ImportCosts = 4,
        [Description("Roundoff Amt")]
        RoundoffAmt = 5,
        [Description("CashAmt")]
        CashAmt = 6,
        [Description("Card Amt")]
        CardAmt = 7,
        [Description("UPI")]
        UPI = 8,
        [Description("Refund")]
        Refund = 9,
        [Description("BillDisc")]
        BillDisc = 10,
        [Description("RedeemValue")]
        RedeemValue = 11,
        [Description("Bill Value")]
        BillValue = 12,
        [Description("FinBodyCharges")]
        FinBodyCharges = 13,
        [Description("AV")]
        AV = 14,
        [Description("CGST")]
        CGST = 15,
        [Description("SGST")]
        SGST = 16,
        [Description("IGST")]
        IGST = 17,
        [Description("FinBodyAmount")]
        FinBodyAmount = 18,
        [Description("CDSGST")]
        CDSGST = 19,
        [Description("CDCGST")]
        CDCGST = 20,
        [Description("CDIGST")]
        CDIGST = 21,
        [Description("CharDedSum")]
        CharDedSum = 22,
        [Description("CVAmount")]
        CVAmount = 23,
        [Description("BuyBackAmt")]
        BuyBackAmt = 24,
        [Description("FinancierBalance")]
        FinancierBalance = 25,
        [Description("CSBalanceTotal")]
        CSBalanceTotal = 26,
        [Description("ExchangeFlucAmount")]
        ExchangeFlucAmount = 27,
        [Description("UPI2")]
        UPI2 = 28,
        [Description("Soc_ShareValue")]
        Soc_ShareValue = 29,
        [Description("Soc_DividendPayable")]
        Soc_DividendPayable = 30,
        [Description("Soc_LoanOpeningBalance")]
        Soc_LoanOpeningBalance = 31,

        //Auto
        [Description("Auto_JobcardInvoiceNet")]
        Auto_JI_Net = 32,
        /// <summary>
        /// Auto_JB_Advance (33) and Auto_JB_Adv (36) carry the same Description text. Going from
        /// that text to a member cannot tell them apart by the attribute alone; only their numbers
        /// differ.
        /// </summary>
        [Description("Auto_JobcardBookingAdv")]
        Auto_JB_Advance = 33,
        [Description("Auto_JobcardInvoiceBillDisc")]
        Auto_JI_BillDisc = 34,
        [Description("Auto_JobcardInvoiceLabourNet")]
        Auto_JI_LabourNet = 35,
        [Description("Auto_JobcardBookingAdv")]
        Auto_JB_Adv = 36,
        [Description("Auto_Amount")]
        Auto_BodyAmount = 37,
        [Description("PAV")]
        ASMSIPAV = 38,
        [Description("PCGST")]
        ASMSIPCGST = 39,
        [Description("PSGST")]
        ASMSIPSGST = 40,
        [Description("PIGST")]
        ASMSIPIGST = 41,
        [Description("Hypothecation")]
        Hypothecation = 42,

        //Uganda EFRIS
        [Description("Cess")]
        Cess = 43,
        [Description("CessPer1K")]
        CessPer1K = 44,

        //India TCS
        [Description("TCSAmount")]
        TCSAmount = 45,

        [Description("UPI3")]
        UPI3 = 46,

        [Description("UPI4")]
        UPI4 = 47,
        [Description("BRSBounce")]
        BRSBounce = 48,

        // Named by callers in the other parts.
        AccERPHPBillDisc = 49,
        /// <summary>
        /// Only members 1 to 48 have Description text; from AccERPHPBillDisc at 49 onward, reading
        /// the attribute finds none.
        /// </summary>
        AccERPHPCard = 50,
        AccERPHPCard1 = 51,
        AccERPHPCash = 52,
        AccERPHPCGST = 53,
        AccERPHPCGSTValue = 54,
        AccERPHPIGSTValue = 55,
        AccERPHPNewUPI = 56,
        AccERPHPRoundOff = 57,
        AccERPHPSGSTValue = 58,
        AccountLedger = 59,
        AccountPayment = 60,
        AccountSide = 61,
        AditionalDisctAmnt = 62,
        AdvanceReceived = 63,
        AVAmount = 64,
        BalancesVehicleServiceLedgerView = 65,
        BankEntryDetails = 66,
        Bank_ToCharges = 67,
        BCGST = 68,
        BCHAccounts = 69,
        BChargesAccount = 70,
        BCHRCMCGSTAmount = 71,
        BCHRCMIGSTAmount = 72,
        BCHRCMSGSTAmount = 73,
        BContraAccount = 74,
        BIGST = 75,
        BillBasic = 76,
        BillDiscAccount = 77,
        BKPayment = 78,
        Body = 79,
        BodyAccountTab = 80,
        BodyAdjustmentTab = 81,
        BodyCGSTTab = 82,
        BodyIGSTTab = 83,
        BodyLedger1 = 84,
        BodySGSTTab = 85,
        BRS = 86,
        BSGST = 87,
        CashAccount = 88,
        CashSettlement = 89,
        CashTaxableAmount = 90,
        CessCreditor = 91,
        CGSTAmt = 92,
        CgstCreditor = 93,
        CGSTDebit = 94,
        CGSTIn = 95,
        CGSTInAccount = 96,
        ChargesDeductionsCGSTTaxId = 97,
        ChargesDeductionsIGSTTaxId = 98,
        ChargesDeductionsSGSTTaxId = 99,
        ChargesDeductionsTabId = 100,
        ChargesInPaymentBody = 101,
        CO = 102,
        ContraAccount = 103,
        ContraAmount = 104,
        Cr = 105,
        CustomerAdvanceRefunds = 106,
        DaybookLedger = 107,
        DBPurchases = 108,
        Debit = 109,
        DebitNotes = 110,
        DebitNotesCGST = 111,
        DebitNotesContra = 112,
        DebitNotesHeader = 113,
        DebitNotesIGST = 114,
        DebitNotesSGST = 115,
        DepositOpenings = 116,
        Discount = 117,
        DiscountAmnt = 118,
        DividendLedger = 119,
        ExactCgstInput = 120,
        ExactSgstInput = 121,
        ExPriceCharges = 122,
        Financer = 123,
        FinancierPayments = 124,
        FreeLabour = 125,
        FreightCGST = 126,
        FreightIGST = 127,
        FreightSGST = 128,
        FreightTaxableAmount = 129,
        FromPP = 130,
        FYE = 131,
        HCess = 132,
        Header = 133,
        HPointsReturn = 134,
        IgstCreditor = 135,
        IGSTDebit = 136,
        IGSTInAccount = 137,
        INCLUSIVETAXES = 138,
        InputCentralGST = 139,
        InputIntegratedGST = 140,
        InputStateGST = 141,
        InterestNotPosting = 142,
        JobcardRepairSales = 143,
        LedgerCGSTAccountLocal = 144,
        LedgerChargeAccountLocal = 145,
        LedgerChargeColumnLocal = 146,
        LedgerGeneral = 147,
        LedgerIGSTAccountLocal = 148,
        LedgerSGSTAccountLocal = 149,
        LoanDisbursement = 150,
        LoanO = 151,
        Loyality = 152,
        LoyalityAccount = 153,
        MonthlySales = 154,
        NPAV = 155,
        NPCGST = 156,
        NPIGST = 157,
        NPSGST = 158,
        OperationalLedger = 159,
        OtherAcc = 160,
        PartyCreditor = 161,
        PartySundryDebtors = 162,
        PayCCGST = 163,
        PayCharges = 164,
        PayIGST = 165,
        PaymentBills = 166,
        PaymentBody = 167,
        PaySGST = 168,
        PCPayment = 169,
        POSChequePayments = 170,
        POSCreditVouchers = 171,
        POSGiftVouchers = 172,
        POSRefundPayments = 173,
        Purchase = 174,
        PurchaseBill = 175,
        RedeemedPoints = 176,
        RefBillNoOutputCess = 177,
        RefBillNoOutputGst = 178,
        RefBillNoOutputIgst = 179,
        RefBillNoOutputSgst = 180,
        RefBillNoParty = 181,
        RefBillNoPurchases = 182,
        RefBillNoRoundoff = 183,
        RegularSalesAccount = 184,
        ResidulaAmount = 185,
        /// <summary>
        /// RoundOff (186) and Roundoff (187) differ only in case and are distinct ids, apart from
        /// RoundoffAmt (5). Enum.Parse with ignoreCase set could return either of the first two, so
        /// only exact spelling picks one reliably.
        /// </summary>
        RoundOff = 186,
        Roundoff = 187,
        RoundOffLedger = 188,
        Sale = 189,
        SaleLedger = 190,
        Sales = 191,
        SalesAccount = 192,
        ScreenLevelFirstTab = 193,
        SettlementCharges = 194,
        SGSTDebit = 195,
        SGSTInAccount = 196,
        ShareLedger = 197,
        SRCashOverRAmount = 198,
        SRCessInTaxAccount = 199,
        SRCessPer1KInTaxAccount = 200,
        SRCGSTInTaxAccount = 201,
        SRESBank = 202,
        SRESCard = 203,
        SRESCash = 204,
        SRESCharges = 205,
        SRESCoupon = 206,
        SRESLaptotal = 207,
        SRESLoyality = 208,
        SRIGSTInTaxAccount = 209,
        SRLoyalityPoints = 210,
        SRPayments = 211,
        SRSales = 212,
        SRSGSTInTaxAccount = 213,
        Summary = 214,
        /// <summary>
        /// Each alias takes the number of the member it names. T12 and Tab12 are both 12, and T15,
        /// Tab15 and Tab_15 are all 15. Because several names share one value, ToString and
        /// Enum.GetName on such a value may return any of them, so compare values, not names.
        /// </summary>
        T12 = BillValue,
        T14 = AV,
        T15 = CGST,
        T16 = SGST,
        T17 = IGST,
        T5 = RoundoffAmt,
        /// <summary>
        /// Tab1 is pinned at 221 rather than aliasing another member. The numbers 215 to 220 and
        /// 222 to 233 have no member, and TaxCal resumes at 234.
        /// </summary>
        Tab1 = 221,
        Tab11 = RedeemValue,
        Tab12 = BillValue,
        Tab14 = AV,
        Tab15 = CGST,
        Tab16 = SGST,
        Tab17 = IGST,
        Tab5 = RoundoffAmt,
        Tab_14 = AV,
        Tab_15 = CGST,
        Tab_16 = SGST,
        Tab_17 = IGST,
        Tab_5 = RoundoffAmt,
        TaxCal = 234,
        TaxHContra = 235,
        TenderReturn = 236,
        TotalAmount = 237,
        TotalNetValue = 238,
        TotalQty = 239,
        TransactionalLedger = 240,
        VoucherAccountAC = 241,
        VoucherCGSTAC = 242,
        VoucherCreditAC = 243,
        VoucherIGSTAC = 244,
        VoucherSGSTAC = 245,
        /// <summary>
        /// 247 follows VoucherSGSTAC at 245, so no member uses 246.
        /// </summary>
        _APCGSTRegister = 247,
        _APControlA_C = 248,
        _APIGSTRegister = 249,
        _APSGSTRegister = 250,
        _APVATRegister = 251,
        SIPaymentInCash = 252,
        SIPaymentInCard = 253,
        SIPaymentInUPI = 254,
        SIPaymentInRefund = 255,
        TradingArc = 256,
        SIBillDiscAgstSalesAccountTabId = 257,
        SILoyalityRedeem = 258,
        TaxLedger = 259,
        CGSTLedger = 260,
        SGSTLedger = 261,
        IGSTLedger = 262,
        Cash = 263,
        Card = 264,
        LoyalityReedim = 265,
        NPCess = 266,
        NPCessPer1KAmount = 267,
        Header1 = 268,
        Body1 = 269,
        Body2 = 270,
        Body3 = 271,
        /// <summary>
        /// LTId6 is 272 and the other LTId members run 273 to 277. The digits in these names are
        /// not their numbers: LTId15 is 273, while the member numbered 15 is CGST.
        /// </summary>
        LTId6 = 272,
        LTId15 = 273,
        LTId16 = 274,
        LTId17 = 275,
        LTId18 = 276,
        LTId44 = 277,
        CashReceiptsHeader = 278,
        BodyAccountDebitCreditVariations = 279,
        BodyContraAccountDebitCreditVariations = 280,
        BodyContraAccountBAccountDebitCreditVariations = 281,
        BodyContraAccountBroughtForwardDebitCreditVariations = 282,
        BodyContraAccountBillsAdjustmentDebitCreditVariations = 283,
        CashTab = 284,
        CardTab = 285,
        UPITab = 286,
        UPITab2 = 287,
        CashRefund = 288,
        Net = 289,
        LoyalitCredit = 290,
        LedgerSegregation_1 = 291,
        LedgerSegregation_2 = 292,
        LedgerSegregation_3 = 293,
        LedgerSegregation_4 = 294,
        // The supplier credit note's ledger tabs (020).
        VoucherAmount = 295,
        /// <summary>
        /// The ids run up from VoucherAmount at 295 to IGSTContra at 300, the highest number in the
        /// enum.
        /// </summary>
        CreditContra = 296,
        GrossCreditContra = 297,
        CGSTContra = 298,
        SGSTContra = 299,
        IGSTContra = 300
    }

    /// <summary>
    /// Implementers supply a single callback that receives the sender as a plain object, so each
    /// implementation must test or cast it before use.
    /// </summary>
    public interface IFSubWindowConfig
    {
        void GetConfigData(object sender);
    }
    #endregion

    #region UI Specific enums
    /// <summary>
    /// The progress bar, its text block and the cancel control are settable properties, so whoever
    /// holds a report through this interface can read or replace them. CancelToken and
    /// AddQuickAccessPanelChildren give that holder two actions without knowing the concrete type.
    /// </summary>
    public interface IReportWithPrograssbar
    {
        System.Windows.Controls.ProgressBar ProgressBarCtrl { get; set; }
        System.Windows.Controls.TextBlock ProgressBarTextCtrl { get; set; }
        /// <summary>
        /// Typed as object, so any use of it as a control needs a cast to the actual type first.
        /// </summary>
        object CancelTokenBtnCtrl { get; set; } //using var for ree referancing
        void CancelToken();
        void AddQuickAccessPanelChildren(System.Windows.Controls.Grid gdquickaccess);
    }

    /// <summary>
    /// Gathers the report actions behind one contract. Five of them return a bool, ExportReport
    /// returns a string and ReportOptions an int, while EmailReport receives its input as an
    /// XElement.
    /// </summary>
    public interface IReportWithSMS
    {
        int ReportID { get; set; }
        int ReportOptions(); //To check whether any report options selected
        bool ViewReport();
        void PrintDesign();
        bool PrintReport();
        bool AdvPrintReport();
        string ExportReport();
        bool EmailReport(System.Xml.Linq.XElement xele);
        bool SaveConfigSettings();
        void RefreshReport();
        void ClearReport();
        void SMSReport(); //Using ctrl+j Function
        void BulkEmailReport(); //Using ctrl+g Function
        void BestFitGridColumns();
        void CopyQueryToClipboard();
        void WhatsAppReport(); //Using f3 Function
    }

    public interface IScreenView
    {
        /// <summary>
        /// Returns the control and, through the out parameter, a string naming its view type; as C#
        /// requires, every implementation must assign that out value before returning.
        /// </summary>
        System.Windows.Controls.UserControl GetUI(out string screenViewType);
    }

    public interface IReportConfig
    {
        /// <summary>
        /// Returns object, so the caller has to cast the result to the concrete configuration type
        /// it expects.
        /// </summary>
        object RestoreDefaultConfig();
    }

    /// <summary>
    /// MasterTypeId is an int, not the MasterType enum, so comparing it with a MasterType member
    /// needs a cast and relies on that enum's numbers staying as they are.
    /// </summary>
    public interface IMaster
    {
        int MasterTypeId { get; set; }
        /// <summary>
        /// Returns an int, unlike SaveConfiguration, which returns a bool; the meaning of the
        /// returned number is left to each implementation.
        /// </summary>
        int SaveMaster();
        bool SaveConfiguration();
        void Refresh();
        void ClearAllControls();
        void ShowInactiveMasters();
        void CreateGroup();
        void CreateMaster();
    }
    #endregion
}
