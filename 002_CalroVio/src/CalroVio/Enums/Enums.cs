using System;
using System.ComponentModel;

namespace CalroVio.Enums
{
    #region TransEnums
    /// <summary>
    /// Members take their position as their value, so inserting a member in the middle renumbers
    /// every kind after it. The inline comments name the input controls each kind maps to.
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
        DateTime,
        DecimalWithDrCr,
        AmountFormula,
        QtyFormula,
        RateFormula,
        IntFormula,
        StringFormula,
        LookUpCombo
    }

    /// <summary>
    /// Members take their position as their value (Standared 0, Function 1, Formula 2), so
    /// reordering them changes any stored column type.
    /// </summary>
    public enum LandevelColumnTypes
    {
        Standared,
        Function,
        Formula
    }

    /// <summary>
    /// The Description text is the display name for each optional component. Its values follow
    /// member order.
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
        ERPBalQtyFunComponents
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
        CustomCombo,
        ComboString,
        //FS_chkbox.ttSource
        Button,
        CheckBox,
        ValidationColumn,
        WarningColumn
    }
    #endregion

    #region Other Enums
    //Enum To select Ml file name path name
    public enum FileNamePathName
    {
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
        CYRAREL_ProcurementReportsProcedures
    }

    /// <summary>
    /// Values follow member order: OnlineMode 0, OfflineMode 1, SemiOfflineMode 2.
    /// </summary>
    public enum IntegrationMode
    {
        OnlineMode,
        OfflineMode,
        SemiOfflineMode
    }

    /// <summary>
    /// RollPrint is 0, so an unset print mode reads as RollPrint.
    /// </summary>
    public enum LandevelPrintMode
    {
        RollPrint,
        LaserPrint,
        DraftPrint1
    }

    /// <summary>
    /// Values start at 1, so zero is not a defined vehicle type. The Description, not the
    /// one-letter member name, carries the readable text.
    /// </summary>
    public enum GSPVehicleType
    {
        [Description("ODC")]
        O = 1,
        [Description("Regular")]
        R = 2
    }

    /// <summary>
    /// Values run 1 to 4 with no zero member, so an unset value is not any mode.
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
    /// Values run 1 to 3. Zero is not a defined invoicing mode.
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
    /// MarkuponUnitRate is fixed at 1 and the rest count up from it, so MarkDownValueonMRP is 8 and
    /// None is 12. None is therefore not the zero default, and a zero-initialised field of this
    /// type matches no member.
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
        [Description("None/Manual")]
        None
    }

    // Order By This Default Order ID
    public enum MasterType
    {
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
        /// Explicit value 29 makes this member and every member after it (30, 31, ...) independent
        /// of how many members sit above it. The values above it run 0 to 28 by position only.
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
        /// <summary>
        /// Its value follows from ProductsByIsNonInventoryWithParentId and the explicit 29 above
        /// it, so it is 33.
        /// </summary>
        [Description("Enable Party Wise Products")]
        EnablePartyWiseProducts,//Only for behaviour dependency ---> Can’t order each and every options
    }

    /// <summary>
    /// Values start at 1, so an unset field of this type holds no valid account kind.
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
    /// Values start at 1, so zero means the status is not set.
    /// </summary>
    public enum MaritalStatus
    {
        [Description("Married")]
        Married = 1,
        [Description("UnMarried")]
        UnMarried = 2
    }

    /// <summary>
    /// Each value is fixed to a column position, 0 to 14, so the order and numbers must stay in
    /// step with the columns they index. Renumbering or inserting a member moves every column read
    /// through it.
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
        PRYContraAccountId = 14
    }

    /// <summary>
    /// Values are explicit and dense from 1 to 48 with no zero member, so default(LedgerTabIds)
    /// matches no tab. New tabs should take the next free number rather than reuse one.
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
        /// The same Description text appears on Auto_JB_Adv below.
        /// </summary>
        [Description("Auto_JobcardBookingAdv")]
        Auto_JB_Advance = 33,
        [Description("Auto_JobcardInvoiceBillDisc")]
        Auto_JI_BillDisc = 34,
        [Description("Auto_JobcardInvoiceLabourNet")]
        Auto_JI_LabourNet = 35,
        /// <summary>
        /// This shares its Description text with Auto_JB_Advance, so a lookup by Description cannot
        /// tell the two apart.
        /// </summary>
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
        BRSBounce = 48
    }

    /// <summary>
    /// The sender parameter is passed as a plain object, so an implementation has to check its type
    /// before use.
    /// </summary>
    public interface IFSubWindowConfig
    {
        void GetConfigData(object sender);
    }
    #endregion

    #region UI Specific enums
    /// <summary>
    /// For report screens that show progress and allow cancelling. The button is typed as object,
    /// so any control or value may be assigned to it.
    /// </summary>
    public interface IReportWithPrograssbar
    {
        System.Windows.Controls.ProgressBar ProgressBarCtrl { get; set; }
        System.Windows.Controls.TextBlock ProgressBarTextCtrl { get; set; }
        object CancelTokenBtnCtrl { get; set; } //using var for ree referancing
        void CancelToken();
        void AddQuickAccessPanelChildren(System.Windows.Controls.Grid gdquickaccess);
    }

    /// <summary>
    /// Contract for report screens. Boolean results tell the caller whether the action went ahead.
    /// ExportReport returns a string instead.
    /// </summary>
    public interface IReportWithSMS
    {
        int ReportID { get; set; }
        /// <summary>
        /// Returns a count or code for the selected report options. A zero result can be treated as
        /// nothing selected.
        /// </summary>
        int ReportOptions(); //To check whether any report options selected
        bool ViewReport();
        void PrintDesign();
        bool PrintReport();
        bool AdvPrintReport();
        string ExportReport();
        /// <summary>
        /// The email details come in as an XElement, so its shape is set by the caller.
        /// </summary>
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

    /// <summary>
    /// The view type is given back through the out parameter together with the control, so the
    /// caller learns how to host it without a second call.
    /// </summary>
    public interface IScreenView
    {
        System.Windows.Controls.UserControl GetUI(out string screenViewType);
    }

    /// <summary>
    /// Returns the default configuration as a plain object, so callers must cast it to the type
    /// they expect.
    /// </summary>
    public interface IReportConfig
    {
        object RestoreDefaultConfig();
    }

    /// <summary>
    /// Contract for master screens. MasterTypeId is a plain int, so it is not checked against the
    /// MasterType enum.
    /// </summary>
    public interface IMaster
    {
        int MasterTypeId { get; set; }
        /// <summary>
        /// Returns an int, not a bool, so the result can carry more than pass or fail.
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
