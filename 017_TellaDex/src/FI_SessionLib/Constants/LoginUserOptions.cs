/*
 * Keeps a process-wide set of on/off switches, each stored in a private static bool field and
 * exposed through a static property. Each getter returns its own field and each setter stores the
 * assigned value unchanged. Every field starts as false through its initializer, so any switch
 * reads as off until some caller assigns it. There is no constructor, loading routine, persistence
 * or change notification, so values live only in memory for the life of the AppDomain. A caller
 * that wants a switch on must set it before the code that checks it runs. No property reads or
 * writes any field but its own, so switches on related themes stay independent of one another.
 */
using CalroVio.Enums;
using FI_SessionLib.Constants;


namespace FI_SessionLib.Constants
{
    /// <summary>
    /// Being static, the class cannot be instantiated or subclassed, so one copy of each switch is
    /// shared by every thread in the AppDomain. Reads and writes of a bool are atomic in .NET, so a
    /// reader on another thread sees either the old or the new value. The accessors use no lock or
    /// volatile, though, so nothing orders a write to one switch against a write to another.
    /// </summary>
    public static class LoginUserOptions
    {
        /// <summary>
        /// Backing fields: each is written only by its own property's setter and starts at false,
        /// so reading a property before anything has set it gives false rather than failing. The
        /// order of these declarations does not matter, because no initializer refers to another
        /// field.
        /// </summary>
        private static bool enableProductAlias = false;
        private static bool enableLookupForPartyAndHProduct = false;
        private static bool enableIntegratedInventory = false;
        private static bool enableDAImageStoreInDataBase = false;
        private static bool getProductsOnDemand = false;
        private static bool enableSchemes = false;
        private static bool accEnableSchemes = false;
        private static bool enableReportingDB = false;
        private static bool validateTransactionSavingForAccountingPeriod = false;
        private static bool generateContinuesVoucherNoForSameVoucherSeries = false;
        private static bool printBarcodeFromFile = false;
        private static bool sendSMSFromFile = false;
        private static bool advMasterFiltering = false;
        private static bool enableLeftRightArrowsToMoveNextOrPreviousColumns = false;
        private static bool validateTransactionSaveandEditforDaysLock = false;
        private static bool enableFootwear = false;
        private static bool setServerDateAsDate = false;
        private static bool enableCompanyWiseStockValuation = false;
        private static bool enableItemWiseRateInSM = false;
        private static bool enableWarningsForBackDatedEntries = false;
        private static bool validateAccountingPeriodForReports = false;
        private static bool enableProductWiseSchemes = false;
        private static bool showNegativeBalancesInBS = false;
        private static bool enableAuthorization = false;
        private static bool enableWSP = false;
        private static bool enableToken = false;
        private static bool enableExpiryDate = false;
        private static bool enablePricelistWiseRatesForBatchAndSerialNoBarcodes = false;
        private static bool useMobileNumberAsLCardNumber = false;
        private static bool enableLCardType = false;
        private static bool enableLoyalityPoints = false;
        private static bool enablebranchwisemulticompanyEInvoiceandEWayBill = false;
        private static bool testSandBoxEInvoiceandEWayBill = false;
        private static bool enableshowbackupmsgwhileLogout = false;       
        private static bool disableTransCustomComboBox = false;
        private static bool enableReportComboBox = false;
        private static bool enablePendingsOnLoanAmountMinusCharges = false;
        private static bool checkLoanBalanceInLoanReceipts = false;
        private static bool disablePaidPrincipleAndPaidInterestCalculationInLoanOpenings = false;
        private static bool disableMaturityAmountInterestAmountCalculationInDepositOpenings = false;
        private static bool doNotAllowDepositClosingIfDepositUnderLoan = false;
        private static bool doNotAllowExcessAmountForDepositLoans = false;
        private static bool enableRowAddingInPV_OS_MRN = false;
        private static bool enableProductMasterAttributies = false;
        private static bool enableMultiBranchInFMCG = false;
        private static bool disableCaseRateToPieceRateCaluclationsAndViceversa = false;
        private static bool enableProductWiseTaxesInsteadOfHSN = false;
        private static bool enableCustomerCodeAutoGeneration = false;
        private static bool enableSupplierCodeAutoGeneration = false;
        private static bool enableProductCodeAutoGeneration = false;
        private static bool showOnlySuppliersInPurchase = false;
        private static bool doNotAllowDuplicateRefBillNoForSamePartyInPurchase = false;
        private static bool showOnlyCustomersInSales = false;
        private static bool donotPromptWhilePrintingInRetail = false;
        private static bool enableDiscStructures = false;
        private static bool enableRowAdding = false;
        private static bool enableWeighingMachine = false;
        private static bool oTPWhileDeleting = false;
        private static bool oTPWhileEditing = false;
        private static bool disableNewSyncProcess = false;
        private static bool enableSaveVoidSalesInPOS = false;
        private static bool addLastestBarcodeRatesWhileBarcodeScanInPV_OS = false;
        private static bool enableBarcodeAgeCalculation = false;
        private static bool disableBarcodeCreation = false;
        private static bool agentOTPValidationInPOS = false;
        private static bool allowNegativeStock = false;
        private static bool enableVendorWiseBarcode = false;
        private static bool allowBarcodeMultipleRates = false;
        private static bool allowBarcodeMultipleInputs = false;
        private static bool enablePricelistWiseRatesForBatch = false;
        private static bool enableFMCGSchems = false;
        private static bool enableInstrumentNoValidation = false;
        private static bool allowExcessDiscRateThenProductDiscRateByOTPValidation = false;
        private static bool enableSingaporeShortcutsInRetailPOS = false;
        private static bool donotShowBroughtForwardDebitorCreditInAllLedgersAndBooks = false;
        private static bool superUserAuthenticationWhileEditing = false;
        private static bool superUserAuthenticationWhileDelete = false;
        private static bool donotAllowExpiredBarcodesInSales = false;
        private static bool enableBranchWiseBarcodeRates = false;

        /// <summary>
        /// This property comes first although its field sits near the end of the list above.
        /// Declaration order has no effect, since each property touches only its own field.
        /// </summary>
        public static bool EnableBarcodeAgeCalculation
        {
            get
            {
                return enableBarcodeAgeCalculation;
            }
            set
            {
                enableBarcodeAgeCalculation = value;
            }
        }

        /// <summary>
        /// This is the shape every property below follows: get returns the field, and set assigns
        /// value with no check. Assigning true twice, or false to a switch already false, leaves
        /// the state as it was and triggers nothing else.
        /// </summary>
        public static bool EnableIntegratedInventory
        {
            get
            {
                return enableIntegratedInventory;
            }
            set
            {
                enableIntegratedInventory = value;
            }
        }
        public static bool EnableProductAlias
        {
            get
            {
                return enableProductAlias;
            }
            set
            {
                enableProductAlias = value;
            }
        }
        public static bool EnableLookupForPartyAndHProduct
        {
            get
            {
                return enableLookupForPartyAndHProduct;
            }
            set
            {
                enableLookupForPartyAndHProduct = value;
            }
        }
        public static bool EnableDAImageStoreInDataBase
        {
            get
            {
                return enableDAImageStoreInDataBase;
            }
            set
            {
                enableDAImageStoreInDataBase = value;
            }
        }
        public static bool GetProductsOnDemand
        {
            get
            {
                return getProductsOnDemand;
            }
            set
            {
                getProductsOnDemand = value;
            }
        }
        /// <summary>
        /// EnableSchemes, AccEnableSchemes, EnableProductWiseSchemes and EnableFMCGSchems each have
        /// their own field. Turning this one on leaves the other three at whatever they already
        /// hold, which is false unless something set them.
        /// </summary>
        public static bool EnableSchemes
        {
            get
            {
                return enableSchemes;
            }
            set
            {
                enableSchemes = value;
            }
        }
        public static bool AccEnableSchemes
        {
            get
            {
                return accEnableSchemes;
            }
            set
            {
                accEnableSchemes = value;
            }
        }
        /// <summary>
        /// Holds only the flag and no connection details. Changing it does not touch
        /// _connectionString or ServerConnectionString in LoginUserSession.
        /// </summary>
        public static bool EnableReportingDB
        {
            get
            {
                return enableReportingDB;
            }
            set
            {
                enableReportingDB = value;
            }
        }
        /// <summary>
        /// This switch is independent of ValidateAccountingPeriodForReports and
        /// ValidateTransactionSaveandEditforDaysLock, because the three are separate fields.
        /// Enabling the check for saving therefore does not enable it for reports or for the days
        /// lock.
        /// </summary>
        public static bool ValidateTransactionSavingForAccountingPeriod
        {
            get
            {
                return validateTransactionSavingForAccountingPeriod;
            }
            set
            {
                validateTransactionSavingForAccountingPeriod = value;
            }
        }
        /// <summary>
        /// Holds no counter and no series text. The class only records the on/off choice and
        /// computes no voucher numbers itself. LoginUserSession.voucherSeries and voucherNo are
        /// separate fields that this setter leaves alone.
        /// </summary>
        public static bool GenerateContinuesVoucherNoForSameVoucherSeries
        {
            get
            {
                return generateContinuesVoucherNoForSameVoucherSeries;
            }
            set
            {
                generateContinuesVoucherNoForSameVoucherSeries = value;
            }
        }
        /// <summary>
        /// No file path or file contents are stored with this switch or with SendSMSFromFile below;
        /// each keeps only its bool.
        /// </summary>
        public static bool PrintBarcodeFromFile
        {
            get
            {
                return printBarcodeFromFile;
            }
            set
            {
                printBarcodeFromFile = value;
            }
        }
        public static bool SendSMSFromFile
        {
            get
            {
                return sendSMSFromFile;
            }
            set
            {
                sendSMSFromFile = value;
            }
        }
        public static bool AdvMasterFiltering
        {
            get
            {
                return advMasterFiltering;
            }
            set
            {
                advMasterFiltering = value;
            }
        }
        public static bool EnableLeftRightArrowsToMoveNextOrPreviousColumns
        {
            get
            {
                return enableLeftRightArrowsToMoveNextOrPreviousColumns;
            }
            set
            {
                enableLeftRightArrowsToMoveNextOrPreviousColumns = value;
            }
        }

        /// <summary>
        /// One switch covers both saving and editing here. OTPWhileEditing and OTPWhileDeleting,
        /// and the two SuperUserAuthentication switches, instead give each action its own field.
        /// </summary>
        public static bool ValidateTransactionSaveandEditforDaysLock
        {
            get
            {
                return validateTransactionSaveandEditforDaysLock;
            }
            set
            {
                validateTransactionSaveandEditforDaysLock = value;
            }
        }

        public static bool EnableFootwear
        {
            get
            {
                return enableFootwear;
            }
            set
            {
                enableFootwear = value;
            }
        }

        /// <summary>
        /// Holds only the flag. No date value is kept here, and setting it does not change
        /// _defaultDate, _companyFromDate or any other DateTime in LoginUserSession.
        /// </summary>
        public static bool SetServerDateAsDate
        {
            get
            {
                return setServerDateAsDate;
            }
            set
            {
                setServerDateAsDate = value;
            }
        }

        public static bool EnableCompanyWiseStockValuation 
        {
            get
            {
                return enableCompanyWiseStockValuation;
            }
            set
            {
                enableCompanyWiseStockValuation = value;
            }
        }
     
        public static bool EnableItemWiseRateInSM
        {
            get
            {
                return enableItemWiseRateInSM;
            }
            set
            {
                enableItemWiseRateInSM = value;
            }
        }

        public static bool EnableWarningsForBackDatedEntries
        {
            get
            {
                return enableWarningsForBackDatedEntries;
            }
            set
            {
                enableWarningsForBackDatedEntries = value;
            }
        }

        public static bool ValidateAccountingPeriodForReports
        {
            get
            {
                return validateAccountingPeriodForReports;
            }
            set
            {
                validateAccountingPeriodForReports = value;
            }
        }
        
        public static bool EnableProductWiseSchemes
        {
            get
            {
                return enableProductWiseSchemes;
            }
            set
            {
                enableProductWiseSchemes = value;
            }
        }

        public static bool ShowNegativeBalancesInBS
        {
            get
            {
                return showNegativeBalancesInBS;
            }
            set
            {
                showNegativeBalancesInBS = value;
            }
        }

        /// <summary>
        /// Separate from the OTP and SuperUserAuthentication switches further down. No property
        /// here combines them or makes one depend on another.
        /// </summary>
        public static bool EnableAuthorization
        {
            get
            {
                return enableAuthorization;
            }
            set
            {
                enableAuthorization = value;
            }
        }
        public static bool EnableWSP
        {
            get
            {
                return enableWSP;
            }
            set
            {
                enableWSP = value;
            }
        }

        public static bool EnableToken
        {
            get
            {
                return enableToken;
            }
            set
            {
                enableToken = value;
            }
        }
        public static bool EnableExpiryDate
        {
            get
            {
                return enableExpiryDate;
            }
            set
            {
                enableExpiryDate = value;
            }
        }

        /// <summary>
        /// Distinct from EnablePricelistWiseRatesForBatch, which is declared later. Each has its
        /// own field, so both can be true at once, or either one alone.
        /// </summary>
        public static bool EnablePricelistWiseRatesForBatchAndSerialNoBarcodes
        {
            get
            {
                return enablePricelistWiseRatesForBatchAndSerialNoBarcodes;
            }
            set
            {
                enablePricelistWiseRatesForBatchAndSerialNoBarcodes = value;
            }
        }

        /// <summary>
        /// Independent of EnableLCardType and EnableLoyalityPoints. Setting this one true switches
        /// on neither of them, so code that needs them together has to check all three.
        /// </summary>
        public static bool UseMobileNumberAsLCardNumber
        {
            get
            {
                return useMobileNumberAsLCardNumber;
            }
            set
            {
                useMobileNumberAsLCardNumber = value;
            }
        }


        public static bool EnableLCardType
        {
            get
            {
                return enableLCardType;
            }
            set
            {
                enableLCardType = value;
            }
        }

        public static bool EnableLoyalityPoints
        {
            get
            {
                return enableLoyalityPoints;
            }
            set
            {
                enableLoyalityPoints = value;
            }
        }

        /// <summary>
        /// ShowOnlySuppliersInPurchase and ShowOnlyCustomersInSales are two separate fields.
        /// Setting one leaves the other unchanged.
        /// </summary>
        public static bool ShowOnlySuppliersInPurchase
        {
            get
            {
                return showOnlySuppliersInPurchase;
            }
            set
            {
                showOnlySuppliersInPurchase = value;
            }
        }

        /// <summary>
        /// The class keeps no bill numbers or parties to compare. It only stores whether this rule
        /// is on.
        /// </summary>
        public static bool DoNotAllowDuplicateRefBillNoForSamePartyInPurchase
        {
            get
            {
                return doNotAllowDuplicateRefBillNoForSamePartyInPurchase;
            }
            set
            {
                doNotAllowDuplicateRefBillNoForSamePartyInPurchase = value;
            }
        }

        public static bool ShowOnlyCustomersInSales
        {
            get
            {
                return showOnlyCustomersInSales;
            }
            set
            {
                showOnlyCustomersInSales = value;
            }
        }

        public static bool DonotPromptWhilePrintingInRetail
        {
            get
            {
                return donotPromptWhilePrintingInRetail;
            }
            set
            {
                donotPromptWhilePrintingInRetail = value;
            }
        }

        /// <summary>
        /// Not tied to LoginUserSession._discStructureMstDataList. That list keeps its own contents
        /// whether this switch reads true or false, and this setter neither fills nor clears it.
        /// </summary>
        public static bool EnableDiscStructures
        {
            get
            {
                return enableDiscStructures;
            }
            set
            {
                enableDiscStructures = value;
            }
        }


        /// <summary>
        /// Independent of EnableRowAddingInPV_OS_MRN. Neither setter touches the other's field, so
        /// both must be set when both are wanted.
        /// </summary>
        public static bool EnableRowAdding
        {
            get
            {
                return enableRowAdding;
            }
            set
            {
                enableRowAdding = value;
            }
        }



        /// <summary>
        /// The backing field is enablebranchwisemulticompanyEInvoiceandEWayBill, spelled in a
        /// different letter case from this property. A case-sensitive search by the property's
        /// spelling will not find it.
        /// </summary>
        public static bool EnableBranchWiseMultiCompanyEInvoiceandEWayBill
        {
            get
            {
                return enablebranchwisemulticompanyEInvoiceandEWayBill;
            }
            set
            {
                enablebranchwisemulticompanyEInvoiceandEWayBill = value;
            }
        }


        /// <summary>
        /// Independent of the branch-wise switch above, so either one can be on without the other.
        /// </summary>
        public static bool TestSandBoxEInvoiceandEWayBill
        {
            get
            {
                return testSandBoxEInvoiceandEWayBill;
            }
            set
            {
                testSandBoxEInvoiceandEWayBill = value;
            }
        }

        /// <summary>
        /// As with the branch-wise switch, the backing field enableshowbackupmsgwhileLogout differs
        /// in letter case from the property name.
        /// </summary>
        public static bool EnableShowBackupMsgwhileLogout
        {
            get
            {
                return enableshowbackupmsgwhileLogout;
            }
            set
            {
                enableshowbackupmsgwhileLogout = value;
            }
        }

        public static bool DisableTransCustomComboBox
        {
            get
            {
                return disableTransCustomComboBox;
            }
            set
            {
                disableTransCustomComboBox = value;
            }
        }

        public static bool EnableReportComboBox
        {
            get
            {
                return enableReportComboBox;
            }
            set
            {
                enableReportComboBox = value;
            }
        }

        public static bool EnableMultiBranchInFMCG
        {
            get
            {
                return enableMultiBranchInFMCG;
            }
            set
            {
                enableMultiBranchInFMCG = value;
            }
        }

        /// <summary>
        /// This switch and the four loan and deposit switches after it hold no amounts, balances or
        /// charges. Each is a lone bool, so code that needs several of them has to read each one
        /// itself.
        /// </summary>
        public static bool EnablePendingsOnLoanAmountMinusCharges
        {
            get
            {
                return enablePendingsOnLoanAmountMinusCharges;
            }
            set
            {
                enablePendingsOnLoanAmountMinusCharges = value;
            }
        }

        public static bool CheckLoanBalanceInLoanReceipts
        {
            get
            {
                return checkLoanBalanceInLoanReceipts;
            }
            set
            {
                checkLoanBalanceInLoanReceipts = value;
            }
        }

        public static bool DisablePaidPrincipleAndPaidInterestCalculationInLoanOpenings
        {
            get
            {
                return disablePaidPrincipleAndPaidInterestCalculationInLoanOpenings;
            }
            set
            {
                disablePaidPrincipleAndPaidInterestCalculationInLoanOpenings = value;
            }
        }

        public static bool DisableMaturityAmountInterestAmountCalculationInDepositOpenings
        {
            get
            {
                return disableMaturityAmountInterestAmountCalculationInDepositOpenings;
            }
            set
            {
                disableMaturityAmountInterestAmountCalculationInDepositOpenings = value;
            }
        }

        public static bool DoNotAllowDepositClosingIfDepositUnderLoan
        {
            get
            {
                return doNotAllowDepositClosingIfDepositUnderLoan;
            }
            set
            {
                doNotAllowDepositClosingIfDepositUnderLoan = value;
            }
        }

        public static bool DoNotAllowExcessAmountForDepositLoans
        {
            get
            {
                return doNotAllowExcessAmountForDepositLoans;
            }
            set
            {
                doNotAllowExcessAmountForDepositLoans = value;
            }
        }

        /// <summary>
        /// Because every field defaults to false, the switches whose names begin with Disable,
        /// DoNotAllow or Donot start out in their non-disabling, non-forbidding state. A caller has
        /// to set one true for it to take effect.
        /// </summary>
        public static bool DisableCaseRateToPieceRateCaluclationsAndViceversa
        {
            get
            {
                return disableCaseRateToPieceRateCaluclationsAndViceversa;
            }
            set
            {
                disableCaseRateToPieceRateCaluclationsAndViceversa = value;
            }
        }

        public static bool EnableRowAddingInPV_OS_MRN
        {
            get
            {
                return enableRowAddingInPV_OS_MRN;
            }
            set
            {
                enableRowAddingInPV_OS_MRN = value;
            }
        }
        public static bool EnableProductMasterAttributies
        {
            get
            {
                return enableProductMasterAttributies;
            }
            set
            {
                enableProductMasterAttributies = value;
            }
        }

        /// <summary>
        /// Holds no tax data. LoginUserSession.GetTaxRatesDataList does not read this switch, and
        /// _taxRatesDataList is filled the same way whichever value it has.
        /// </summary>
        public static bool EnableProductWiseTaxesInsteadOfHSN
        {
            get
            {
                return enableProductWiseTaxesInsteadOfHSN;
            }
            set
            {
                enableProductWiseTaxesInsteadOfHSN = value;
            }
        }

        /// <summary>
        /// Customer, supplier and product code generation are three separate switches, declared
        /// here and in the next two properties. The class generates no codes itself.
        /// </summary>
        public static bool EnableCustomerCodeAutoGeneration
        {
            get
            {
                return enableCustomerCodeAutoGeneration;
            }
            set
            {
                enableCustomerCodeAutoGeneration = value;
            }
        }

        public static bool EnableSupplierCodeAutoGeneration
        {
            get
            {
                return enableSupplierCodeAutoGeneration;
            }
            set
            {
                enableSupplierCodeAutoGeneration = value;
            }
        }

        public static bool EnableProductCodeAutoGeneration
        {
            get
            {
                return enableProductCodeAutoGeneration;
            }
            set
            {
                enableProductCodeAutoGeneration = value;
            }
        }

        public static bool EnableWeighingMachine
        {
            get
            {
                return enableWeighingMachine;
            }
            set
            {
                enableWeighingMachine = value;
            }
        }

        /// <summary>
        /// Separate from SuperUserAuthenticationWhileDelete, so both can be on at once. Nothing
        /// here decides which check applies first.
        /// </summary>
        public static bool OTPWhileDeleting
        {
            get
            {
                return oTPWhileDeleting;
            }
            set
            {
                oTPWhileDeleting = value;
            }
        }

        public static bool OTPWhileEditing
        {
            get
            {
                return oTPWhileEditing;
            }
            set
            {
                oTPWhileEditing = value;
            }
        }

        /// <summary>
        /// Setting this does not read or change LoginUserSession._syncExeFilePath.
        /// </summary>
        public static bool DisableNewSyncProcess
        {
            get
            {
                return disableNewSyncProcess;
            }
            set
            {
                disableNewSyncProcess = value;
            }
        }

        public static bool EnableSaveVoidSalesInPOS
        {
            get
            {
                return enableSaveVoidSalesInPOS;
            }
            set
            {
                enableSaveVoidSalesInPOS = value;
            }
        }

        public static bool AddLastestBarcodeRatesWhileBarcodeScanInPV_OS
        {
            get
            {
                return addLastestBarcodeRatesWhileBarcodeScanInPV_OS;
            }
            set
            {
                addLastestBarcodeRatesWhileBarcodeScanInPV_OS = value;
            }
        }
       
        public static bool DisableBarcodeCreation
        {
            get
            {
                return disableBarcodeCreation;
            }
            set
            {
                disableBarcodeCreation = value;
            }
        }

        public static bool AgentOTPValidationInPOS
        {
            get
            {
                return agentOTPValidationInPOS;
            }
            set
            {
                agentOTPValidationInPOS = value;
            }
        }

        /// <summary>
        /// The class keeps no stock quantities, so nothing here checks stock against this flag.
        /// </summary>
        public static bool AllowNegativeStock
        {
            get
            {
                return allowNegativeStock;
            }
            set
            {
                allowNegativeStock = value;
            }
        }

        public static bool EnableVendorWiseBarcode
        {
            get
            {
                return enableVendorWiseBarcode;
            }
            set
            {
                enableVendorWiseBarcode = value;
            }
        }

        /// <summary>
        /// AllowBarcodeMultipleRates and AllowBarcodeMultipleInputs, the next property, are
        /// separate fields. Enabling one leaves the other false unless it is set too.
        /// </summary>
        public static bool AllowBarcodeMultipleRates
        {
            get
            {
                return allowBarcodeMultipleRates;
            }
            set
            {
                allowBarcodeMultipleRates = value;
            }
        }

        public static bool AllowBarcodeMultipleInputs
        {
            get
            {
                return allowBarcodeMultipleInputs;
            }
            set
            {
                allowBarcodeMultipleInputs = value;
            }
        }

        public static bool EnablePricelistWiseRatesForBatch
        {
            get
            {
                return enablePricelistWiseRatesForBatch;
            }
            set
            {
                enablePricelistWiseRatesForBatch = value;
            }
        }



        public static bool EnableFMCGSchems
        {
            get
            {
                return enableFMCGSchems;
            }
            set
            {
                enableFMCGSchems = value;
            }
        }


        public static bool EnableInstrumentNoValidation
        {
            get
            {
                return enableInstrumentNoValidation;
            }
            set
            {
                enableInstrumentNoValidation = value;
            }
        }


        /// <summary>
        /// Holds no discount limit of its own. The per-user maximum discount rate is
        /// LoginUserSession._userMaxDiscRate, which this setter does not touch.
        /// </summary>
        public static bool AllowExcessDiscRateThenProductDiscRateByOTPValidation
        {
            get
            {
                return allowExcessDiscRateThenProductDiscRateByOTPValidation;
            }
            set
            {
                allowExcessDiscRateThenProductDiscRateByOTPValidation = value;
            }
        }


        /// <summary>
        /// Only the flag is kept here. The shortcut lists themselves are
        /// LoginUserSession.fiShortcutsList and fiSIngaporeShortcutsList, which stay null until
        /// assigned and are not filled by this setter.
        /// </summary>
        public static bool EnableSingaporeShortcutsInRetailPOS
        {
            get
            {
                return enableSingaporeShortcutsInRetailPOS;
            }
            set
            {
                enableSingaporeShortcutsInRetailPOS = value;
            }
        }


        public static bool DonotShowBroughtForwardDebitorCreditInAllLedgersAndBooks
        {
            get
            {
                return donotShowBroughtForwardDebitorCreditInAllLedgersAndBooks;
            }
            set
            {
                donotShowBroughtForwardDebitorCreditInAllLedgersAndBooks = value;
            }
        }

        /// <summary>
        /// Editing and deleting each have their own super-user switch, so turning on one leaves the
        /// other at its own value.
        /// </summary>
        public static bool SuperUserAuthenticationWhileEditing
        {
            get
            {
                return superUserAuthenticationWhileEditing;
            }
            set
            {
                superUserAuthenticationWhileEditing = value;
            }
        }

        public static bool SuperUserAuthenticationWhileDelete
        {
            get
            {
                return superUserAuthenticationWhileDelete;
            }
            set
            {
                superUserAuthenticationWhileDelete = value;
            }
        }

        /// <summary>
        /// Independent of EnableExpiryDate. Turning this switch on does not also turn that one on.
        /// </summary>
        public static bool DonotAllowExpiredBarcodesInSales
        {
            get
            {
                return donotAllowExpiredBarcodesInSales;
            }
            set
            {
                donotAllowExpiredBarcodesInSales = value;
            }
        }


        /// <summary>
        /// To add a switch, declare a private static bool field defaulting to false and a property
        /// with the same get/set shape. There is no list or registry of switches in the class that
        /// would also need updating.
        /// </summary>
        public static bool EnableBranchWiseBarcodeRates
        {
            get
            {
                return enableBranchWiseBarcodeRates;
            }
            set
            {
                enableBranchWiseBarcodeRates = value;
            }
        }
    }
}
