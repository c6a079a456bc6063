/*
 * Declares the option switches as one enum. Each member carries a DescriptionAttribute naming its
 * group, such as General, CYRAREL or FMCG. No member sets a number, so each value is its position
 * in the list, from ValidateTransactionSavingForAccountingPeriod at 0 to EnableFMCGSchems at 71.
 * The group text is attribute metadata only and does not affect the numbers. Adding a member
 * anywhere but the end renumbers every later option, so any number already stored would then name
 * a different option.
 */
using System.ComponentModel;

namespace CalroVio.Enums
{
    /// <summary>
    /// Labels are free text. Matching strings are the only link between members of one group, and
    /// nothing in the enum stops a member from getting a new or slightly different label.
    /// </summary>
    public enum OptionNames
    {
        /// <summary>
        /// The General block holds 34 options, numbered 0 through 33.
        /// </summary>
        [Description("General")]
        ValidateTransactionSavingForAccountingPeriod,
        [Description("General")]
        GenerateContinuesVoucherNoForSameVoucherSeries,
        [Description("General")]
        SendSMSFromFile, 
        [Description("General")]
        AdvMasterFiltering,
        [Description("General")]
        ValidateTransactionSaveandEditforDaysLock,
        [Description("General")]
        SetServerDateAsDate, 
        [Description("General")]
        EnableCompanyWiseStockValuation,
        [Description("General")]
        ShowNegativeBalancesInBS,
        [Description("General")]
        EnableItemWiseRateInSM,
        [Description("General")]
        ValidateAccountingPeriodForReports,
        [Description("General")]
        EnableAuthorization,
        [Description("General")]
        EnableLoyalityPoints,
        [Description("General")]
        UseMobileNumberAsLCardNumber, 
        [Description("General")]
        EnableLCardType,
        [Description("General")]
        EnableIntegratedInventory, 
        [Description("General")]
        EnableDAImageStoreInDataBase,
        [Description("General")]
        EnableLookupForPartyAndHProduct, 
        [Description("General")]
        EnableProductAlias, 
        [Description("General")]
        EnableBranchWiseMultiCompanyEInvoiceandEWayBill, 
        [Description("General")]
        TestSandBoxEInvoiceandEWayBill,
        [Description("General")]
        EnableLeftRightArrowsToMoveNextOrPreviousColumns,
        [Description("General")]
        EnableProductWiseTaxesInsteadOfHSN,
        [Description("General")]
        EnableCustomerCodeAutoGeneration,
        [Description("General")]
        EnableSupplierCodeAutoGeneration,
        [Description("General")]
        EnableProductCodeAutoGeneration,
        [Description("General")]
        DisableTransCustomComboBox,
        [Description("General")]
        EnableReportComboBox,
        [Description("General")]
        OTPWhileDeleting,
        [Description("General")]
        OTPWhileEditing,
        [Description("General")]
        DisableNewSyncProcess,
        [Description("General")]
        EnableDiscStructures,
        [Description("General")]
        DonotShowBroughtForwardDebitorCreditInAllLedgersAndBooks,
        [Description("General")]
        SuperUserAuthenticationWhileEditing,
        [Description("General")]
        SuperUserAuthenticationWhileDelete,

        /// <summary>
        /// FI Accounting options take 34 to 36. AccEnableSchemes is a separate member from
        /// EnableSchemes in the CYRAREL group, and EnableRowAdding is separate from
        /// EnableRowAddingInPV_OS_MRN.
        /// </summary>
        [Description("FI Accounting")]
        AccEnableSchemes,
        [Description("FI Accounting")]
        EnableRowAdding,
        [Description("FI Accounting")]
        EnableReportingDB,

        /// <summary>
        /// The single FI Finance option is 37.
        /// </summary>
        [Description("FI Finance")]
        EnableInstrumentNoValidation,




        /// <summary>
        /// Options in the CYRAREL group. The group label must match exactly, because grouping by
        /// Description is a plain string comparison.
        /// </summary>
        [Description("CYRAREL")]
        EnableSchemes,
        /// <summary>
        /// The CYRAREL group has 20 options, from EnableSchemes at 38 through
        /// EnableBranchWiseBarcodeRates at 57.
        /// </summary>
        [Description("CYRAREL")]
        EnableFootwear,
        [Description("CYRAREL")]
        EnableProductWiseSchemes, 
        [Description("CYRAREL")]
        EnablePricelistWiseRatesForBatchAndSerialNoBarcodes, 
        [Description("CYRAREL")]
        EnableRowAddingInPV_OS_MRN,
        [Description("CYRAREL")]
        EnableProductMasterAttributies,
        [Description("CYRAREL")]
        EnableWeighingMachine,
        [Description("CYRAREL")]
        EnableSaveVoidSalesInPOS, 
        [Description("CYRAREL")]
        AddLastestBarcodeRatesWhileBarcodeScanInPV_OS,
        [Description("CYRAREL")]
        EnableBarcodeAgeCalculation,
        [Description("CYRAREL")]
        DisableBarcodeCreation,
        [Description("CYRAREL")]
        AgentOTPValidationInPOS,
        [Description("CYRAREL")]
        AllowNegativeStock,
        [Description("CYRAREL")]
        EnableVendorWiseBarcode,
        [Description("CYRAREL")]
        AllowBarcodeMultipleRates,
        [Description("CYRAREL")]
        AllowBarcodeMultipleInputs,
        [Description("CYRAREL")]
        AllowExcessDiscRateThenProductDiscRateByOTPValidation,
        [Description("CYRAREL")]
        EnableSingaporeShortcutsInRetailPOS,
        [Description("CYRAREL")]
        DonotAllowExpiredBarcodesInSales,
        [Description("CYRAREL")]
        EnableBranchWiseBarcodeRates,

        /// <summary>
        /// Retail takes 58, the two Purchase options take 59 and 60, and the Sales option takes 61.
        /// </summary>
        [Description("Retail")]
        DonotPromptWhilePrintingInRetail,

        [Description("Purchase")]
        ShowOnlySuppliersInPurchase,
        [Description("Purchase")]
        DoNotAllowDuplicateRefBillNoForSamePartyInPurchase,

        [Description("Sales")]
        ShowOnlyCustomersInSales,

        /// <summary>
        /// The six Societies ERP options take 62 through 67.
        /// </summary>
        [Description("Societies ERP")]
        EnablePendingsOnLoanAmountMinusCharges,
        [Description("Societies ERP")]
        CheckLoanBalanceInLoanReceipts, 
        [Description("Societies ERP")]
        DisablePaidPrincipleAndPaidInterestCalculationInLoanOpenings,
        [Description("Societies ERP")]
        DisableMaturityAmountInterestAmountCalculationInDepositOpenings,
        [Description("Societies ERP")]
        DoNotAllowDepositClosingIfDepositUnderLoan,
        [Description("Societies ERP")]
        DoNotAllowExcessAmountForDepositLoans,


        /// <summary>
        /// The four FMCG options close the list at 68 to 71.
        /// </summary>
        [Description("FMCG")]
        EnableMultiBranchInFMCG,
        [Description("FMCG")]
        DisableCaseRateToPieceRateCaluclationsAndViceversa,
        [Description("FMCG")]
        EnablePricelistWiseRatesForBatch,
        /// <summary>
        /// EnableFMCGSchems is the last member, at 71. A new option appended after it keeps every
        /// existing number as it is.
        /// </summary>
        [Description("FMCG")]
        EnableFMCGSchems
    
    
    }
}
