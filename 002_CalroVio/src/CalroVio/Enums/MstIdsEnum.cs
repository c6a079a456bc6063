/*
 * Gives named, fixed long values to a large set of identifiers, most of them with a display text
 * attached through System.ComponentModel.DescriptionAttribute. Values come from two series, one
 * opening at 10010100000001 and one at 10009100000001. A member with no initializer takes the
 * value of the member written just before it plus one, and #region lines do not change that, so
 * declaration order is part of the data. Many members are aliases whose initializer names another
 * member, so one value can carry several names and several texts. Nothing in the type reads the
 * attributes or checks the values.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace CalroVio.Enums
{
    /// <summary>
    /// The underlying type is long because every value sits near 10^13, far past int's 2147483647.
    /// Casting a member to int keeps only the low 32 bits in an unchecked context and throws
    /// OverflowException in a checked one. The default value, 0, matches no member, so
    /// default(MstIdsEnum) prints as "0" and Enum.IsDefined reports false for it.
    /// </summary>
    public enum MstIdsEnum : long
    {

        #region Work Center
        /// <summary>
        /// AllCustomerAccounts fixes the start of the 10010100 series at 10010100000001. The 32
        /// members after it have no initializer and count up by one, so AllTaxClasses is ...012,
        /// AllProductSizes is ...025 and AllTransporters is ...033. Adding or removing a line in
        /// that stretch shifts every later member of the stretch. The literal _10010100000012,
        /// _10010100000025 and _10010100000027 near the end would keep their numbers and stop
        /// matching.
        /// </summary>
        [Description("All Customer Accounts")]
        AllCustomerAccounts = 10010100000001,
        [Description("All Supplier Accounts")]
        AllSupplierAccounts,
        [Description("All Cash Accounts")]
        AllCashAccounts,
        [Description("All Bank Accounts")]
        AllBankAccounts,
        [Description("All Sales Accounts")]
        AllSalesAccounts,
        [Description("All Purchase Accounts")]
        AllPurchaseAccounts,
        [Description("All Branches")]
        AllBranches,
        [Description("All Locations")]
        AllLocations,
        [Description("All Price Lists")]
        AllPriceLists,
        [Description("All Voucher Types")]
        AllVoucherTypes,
        [Description("All Executives")]
        AllExecutives,
        [Description("All Tax Classes")]
        AllTaxClasses,
        [Description("All Tax Rates")]
        AllTaxRates,
        [Description("All Reasons")]
        AllReasons,
        [Description("All Products")]
        AllProducts,
        [Description("All Units")]
        AllUnits,
        [Description("All Product Brands")]
        AllProductBrands,
        [Description("All Product Categories")]
        AllProductCategories,
        [Description("All Product Sub Categories")]
        AllProductSubCategories,
        [Description("All Product Types")]
        AllProductTypes,
        [Description("All Product Sub Types")]
        AllProductSubTypes,
        [Description("All Product Styles")]
        AllProductStyles,
        [Description("All Product Variants")]
        AllProductVariants,
        [Description("All Product Colors")]
        AllProductColors,
        [Description("All Product Sizes")]
        AllProductSizes,
        [Description("All Other Incomes")]
        AllOtherIncomes,
        [Description("All User Roles")]
        AllUserRoles,
        [Description("All Currencies")]
        AllCurrencies,
        [Description("All Exchange Rate Types")]
        AllExchangeRateTypes,
        [Description("All Branch Zones")]
        AllBranchZones,
        [Description("All Storage Bins")]
        AllStorageBins,
        [Description("All Agents")]
        AllAgents,
        [Description("All Transporters")]
        AllTransporters,
        /// <summary>
        /// The explicit 10010100000078 places this member after DefaultProduct (...077) in value,
        /// not after AllTransporters. Without it the member would count to 10010100000034, which
        /// OpeningBalancesControlAccount sets explicitly, and the two names would share one value.
        /// </summary>
        [Description("All PDC Accounts")]
        AllPDCAccounts = 10010100000078,

        #endregion

        #region Common

        /// <summary>
        /// This member is written first in the region but is valued 10010100000082. That puts it
        /// between InterBranchAccount (...081) and ControlAccount (...083), both declared further
        /// down, so sorting by value moves it to near the end of this region.
        /// </summary>
        [Description("All Suspense Accounts")]
        AllSuspenseAccounts = 10010100000082,
        /// <summary>
        /// The explicit ...034 resumes right after AllTransporters (...033), and VAT, Male and
        /// Female then count to ...035, ...036 and ...037. No member takes 10010100000038 to
        /// 10010100000041, the gap before DefaultCustomerAccount.
        /// </summary>
        [Description("Opening Balances Control Account")]
        OpeningBalancesControlAccount = 10010100000034,
        [Description("VAT")]
        VAT,
        [Description("Male")]
        Male,
        [Description("Female")]
        Female,

        /// <summary>
        /// Counting restarts at 10010100000042 and runs without initializers to DefaultProduct at
        /// ...077. On the way, DefaultReason is ...051, Nos is ...052, DefaultBranch is ...070
        /// (repeated by _10010100000070 at the end) and DefaultStorageBinNormal is ...072. One
        /// member added anywhere in this run would push DefaultProduct onto ...078, the value of
        /// AllPDCAccounts.
        /// </summary>
        [Description("Default Customer Account")]
        DefaultCustomerAccount = 10010100000042,
        [Description("Default Supplier Account")]
        DefaultSupplierAccount,
        [Description("Default Cash Account")]
        DefaultCashAccount,
        [Description("Default Bank Account")]
        DefaultBankAccount,
        [Description("Default Sales Account")]
        DefaultSalesAccount,
        [Description("Default Purchase Account")]
        DefaultPurchaseAccount,
        [Description("Default Price List")]
        DefaultPriceList,
        [Description("Default Voucher Type")]
        DefaultVoucherType,
        [Description("Default Executive")]
        DefaultExecutive,

        [Description("Default Reason")]
        DefaultReason,

        /// <summary>
        /// Nos is 10010100000052 only because of its position. NOS further down is a separate
        /// member in the 10009100 series; C# names are case-sensitive, so both can exist.
        /// Enum.Parse with ignoreCase set, however, has two candidates for "nos" with different
        /// values.
        /// </summary>
        [Description("NOS-NUMBERS")]
        Nos,

        [Description("Default Product Brand")]
        DefaultProductBrand,
        [Description("Default Product Category")]
        DefaultProductCategory,
        [Description("Default Product Sub Category")]
        DefaultProductSubCategory,
        [Description("Default Product Type")]
        DefaultProductType,
        [Description("Default Product Sub Type")]
        DefaultProductSubType,
        [Description("Default Product Style")]
        DefaultProductStyle,
        [Description("Default Product Variant")]
        DefaultProductVariant,
        [Description("Default Product Color")]
        DefaultProductColor,
        [Description("Default Product Size")]
        DefaultProductSize,

        /// <summary>
        /// Normal, Damaged and TransitBin count to ...062, ...063 and ...064. Refund_Damaged
        /// carries the same "Damaged" text at 10009100000740, so a search by text for "Damaged"
        /// matches at least two members with different values.
        /// </summary>
        [Description("Normal")]
        Normal,
        [Description("Damaged")]
        Damaged,
        [Description("Transit Bin")]
        TransitBin,

        /// <summary>
        /// ProfitandLossAccount is ...065 by position. Profit_Loss_Account further down is a
        /// separate counted value in the 10009100 series, not an alias of this member.
        /// </summary>
        [Description("Profit and Loss Account")]
        ProfitandLossAccount,

        [Description("Default User Role")]
        DefaultUserRole,

        /// <summary>
        /// INR is 10010100000067, in this series. USD, ZAR, ZMW and the other currency members live
        /// in the 10009100 series, so the currency members do not sort together by value.
        /// </summary>
        [Description("INR")]
        INR,
        [Description("Default Exchange Rate Type")]
        DefaultExchangeRateType,
        [Description("Default Branch Zone")]
        DefaultBranchZone,
        [Description("Default Branch")]
        DefaultBranch,
        [Description("Default Location")]
        DefaultLocation,

        /// <summary>
        /// The three storage-bin defaults count to ...072, ...073 and ...074.
        /// Default_StorageBin_Normal, Default_StorageBin_Damaged and Default_StorageBin_Transit
        /// further down look parallel but are separate 10009100 values.
        /// </summary>
        [Description("Default Storage Bin Normal")]
        DefaultStorageBinNormal,
        [Description("Default Storage Bin Damaged")]
        DefaultStorageBinDamaged,
        [Description("Default Storage Bin Transit Bin")]
        DefaultStorageBinTransitBin,
        [Description("Default Agent")]
        DefaultAgent,
        [Description("Default Transporter")]
        DefaultTransporter,
        [Description("Default Product")]
        DefaultProduct,
        /// <summary>
        /// The explicit ...079 skips ...078, which AllPDCAccounts holds, and StockAccount and
        /// InterBranchAccount then count to ...080 and ...081. Without this initializer PDCAccount
        /// would count to ...078 and share AllPDCAccounts' value.
        /// </summary>
        [Description("PDC Account")]
        PDCAccount = 10010100000079,
        [Description("Stock Account")]
        StockAccount,
        [Description("Inter Branch Account")]
        InterBranchAccount,

        /// <summary>
        /// The explicit ...083 steps over ...082, which AllSuspenseAccounts holds. After this
        /// member the 10010100 series has no value again until AccesoriesCost at 10010100000167.
        /// IsControlAc further down is an unrelated 10009100 value.
        /// </summary>
        [Description("ControlAccount")]
        ControlAccount = 10010100000083,
        #endregion

        #region StateLocations
        /// <summary>
        /// JammuKashmir opens the 10009100 series at 10009100000001. The 36 state members after it
        /// have no initializer and end with OtherTerritory at ...037. The two-digit prefix inside
        /// each text is fixed text and is not computed from the value.
        /// </summary>
        [Description("01-Jammu & Kashmir")]
        JammuKashmir = 10009100000001,
        [Description("02-Himachal Pradesh")]
        HimachalPradesh,
        [Description("03-Punjab")]
        Punjab,
        [Description("04-Chandigarh")]
        Chandigarh,
        [Description("05-Uttarakhand")]
        Uttarakhand,
        [Description("06-Haryana")]
        Haryana,
        [Description("07-Delhi")]
        Delhi,
        [Description("08-Rajasthan")]
        Rajasthan,
        [Description("09-Uttar Pradesh")]
        UttarPradesh,
        [Description("10-Bihar")]
        Bihar,
        [Description("11-Sikkim")]
        Sikkim,
        [Description("12-Arunachal Pradesh")]
        ArunachalPradesh,
        [Description("13-Nagaland")]
        Nagaland,
        [Description("14-Manipur")]
        Manipur,
        [Description("15-Mizoram")]
        Mizoram,
        [Description("16-Tripura")]
        Tripura,
        [Description("17-Meghalaya")]
        Meghalaya,
        [Description("18-Assam")]
        Assam,
        [Description("19-West Bengal")]
        WestBengal,
        [Description("20-Jharkhand")]
        Jharkhand,
        [Description("21-Odisha")]
        Odisha,
        [Description("22-Chhattisgarh")]
        Chhattisgarh,
        [Description("23-Madhya Pradesh")]
        MadhyaPradesh,
        [Description("24-Gujarat")]
        Gujarat,
        [Description("25-Daman & Diu")]
        DamanDiu,
        [Description("26-Dadra & Nagar Haveli")]
        DadraNagarHaveli,
        [Description("27-Maharashtra")]
        Maharashtra,
        /// <summary>
        /// From here on, the text prefix and the last two digits of the value differ. Karnataka is
        /// 10009100000028 while its text starts with 29, Goa is ...029 with 30, and OtherTerritory
        /// is ...037 with 97. Up to Maharashtra (...027, text 27) the two happen to agree, so
        /// neither can be derived from the other in general.
        /// </summary>
        [Description("29-Karnataka")]
        Karnataka,
        [Description("30-Goa")]
        Goa,
        [Description("31-Lakshdweep")]
        Lakshdweep,
        [Description("32-Kerala")]
        Kerala,
        [Description("33-Tamil Nadu")]
        TamilNadu,
        [Description("34-Pondicherry")]
        Pondicherry,
        [Description("35-Andaman & Nicobar Islands")]
        AndamanNicobarIslands,
        [Description("36-Telangana")]
        Telangana,
        [Description("37-Andhra Pradesh")]
        AndhraPradesh,
        [Description("97-Other Territory")]
        OtherTerritory,

        #endregion

        #region ProductColor
        /// <summary>
        /// Red restarts at 10009100000039, leaving ...038 free after OtherTerritory, and Blue,
        /// Green and Orange count to ...040, ...041 and ...042. The default and all-color members
        /// are in the 10010100 series instead.
        /// </summary>
        [Description("Red")]
        Red = 10009100000039,
        [Description("Blue")]
        Blue,
        [Description("Green")]
        Green,
        [Description("Orange")]
        Orange,
        #endregion

        #region ProductSizes

        /// <summary>
        /// XS pins ...043, directly after Orange, and the six sizes after it count to XXXL at
        /// ...049. Each of these values has a second name at the end (_10009100000043 to
        /// _10009100000049) with the same text. So for 10009100000045, Enum.GetName may return M or
        /// _10009100000045.
        /// </summary>
        [Description("XS")]
        XS = 10009100000043,
        [Description("S")]
        S,
        [Description("M")]
        M,
        [Description("L")]
        L,
        [Description("XL")]
        XL,
        [Description("XXL")]
        XXL,
        [Description("XXXL")]
        XXXL,
        #region companysizes

        /// <summary>
        /// The initializer ...050 equals what counting after XXXL would give, so it changes no
        /// value today. Its effect is that a size inserted above it would also count to ...050 and
        /// share the value with s26, instead of pushing s26 along. s28 to s44 count on to ...059,
        /// and each has an underscore-numbered twin at the end.
        /// </summary>
        [Description("26")]
        s26 = 10009100000050,
        [Description("28")]
        s28,
        [Description("30")]
        s30,
        [Description("32")]
        s32,
        [Description("34")]
        s34,
        [Description("36")]
        s36,
        [Description("38")]
        s38,
        [Description("40")]
        s40,
        [Description("42")]
        s42,
        [Description("44")]
        s44,

        #endregion companysizes
        #endregion

        #region TaxClasses
        /// <summary>
        /// GSTTAXCLASS continues the series at ...060, right after s44, and the seven members after
        /// it count to IGSTOutputAC at ...067. These input and output accounts are distinct values
        /// from the RCM and Cess account members further down.
        /// </summary>
        [Description("GST TAX CLASS")]
        GSTTAXCLASS = 10009100000060,
        [Description("IGST TAX CLASS")]
        IGSTTAXCLASS,
        [Description("CGST Input A/C")]
        CGSTInputAC,
        [Description("SGST Input A/C")]
        SGSTInputAC,
        [Description("IGST Input A/C")]
        IGSTInputAC,
        [Description("CGST Output A/C")]
        CGSTOutputAC,
        [Description("SGST Output A/C")]
        SGSTOutputAC,
        [Description("IGST Output A/C")]
        IGSTOutputAC,
        #endregion

        #region TaxRates
        /// <summary>
        /// GSTat5Per starts the rate members at ...068, and counting gives IGSTat18per ...073,
        /// RGST1 ...074 and IRGST2 ...075. The percentages and slab limits exist only inside the
        /// texts; nothing in the type stores a rate or applies the thresholds. GSTAt28Per and
        /// IGSTAt28Per sit in a separate region at ...206 and ...207.
        /// </summary>
        [Description("GST@5%")]
        GSTat5Per = 10009100000068,
        [Description("GST@12%")]
        GSTat12Per,
        [Description("GST@18%")]
        GSTat18Per,
        [Description("IGST@5%")]
        IGSTat5Per,
        [Description("IGST@12%")]
        IGSTat12Per,
        [Description("IGST@18%")]
        IGSTat18per,
        [Description("Slab GST(<1000=12%,>1000=18%)")]
        RGST1,
        [Description("Slab IGST(<1000=12%,>1000=18%)")]
        IRGST2,

        #endregion

        #region ProductVariants
        #endregion

        #region BarCodePolicy


        /// <summary>
        /// AllBarcodePolicy is ...076, and the two policies count to ...077 and ...078. The
        /// explicit start equals the count after IRGST2 (...075). It therefore only matters if a
        /// member is added above it, which would then share ...076.
        /// </summary>
        [Description("All Barcode Policy")]
        AllBarcodePolicy = 10009100000076,

        [Description("BP (Basic 10 digits)")]
        BPBasic10digits,

        [Description("BP (Brand Wise 12 digits)")]
        BPBrandWise12digits,




        #endregion

        #region UserRole_Default
        /// <summary>
        /// BillingUserRole pins ...079, one past BPBrandWise12digits, and the next two count to
        /// ...080 and ...081. All three values are repeated by _10009100000079 to _10009100000081
        /// at the end, with identical texts.
        /// </summary>
        [Description("Billing User Role")]
        BillingUserRole = 10009100000079,

        [Description("Stock Entry User Role")]
        StockEntryUserRole,

        [Description("Admin User Role")]
        AdminRole,

        #endregion

        #region UserRole_Custom

        /// <summary>
        /// stock, pos and admin count from the explicit ...082 to ...084. These lower-case names
        /// are distinct from Admin (10010100000169) and Administrator. Enum.Parse with ignoreCase
        /// true still has two matches for "admin" with different values, and it returns one of
        /// them.
        /// </summary>
        [Description("stock")]
        stock = 10009100000082,
        [Description("pos")]
        pos,
        [Description("admin")]
        admin,
        #endregion

        #region Instrument

        /// <summary>
        /// Instrument_UPI is declared in its own region yet valued ...385, which puts it in value
        /// between AllCoupons (...384) and StaticBatchBarcodeProduct (...386). Three explicit
        /// initializers in three separate regions together fill ...385 to ...387, just before CASH
        /// at ...388.
        /// </summary>
        [Description("UPI")]
        Instrument_UPI = 10009100000385,

        #endregion

        #region GST_InvoicingMode

        /// <summary>
        /// NormalInvoicingMode returns the count to ...085, one past admin, and
        /// PrivilegedPersonMode and ExportMode follow at ...086 and ...087. All three are mirrored
        /// by underscore-numbered names at the end.
        /// </summary>
        [Description("Normal Invoicing Mode")]
        NormalInvoicingMode = 10009100000085,
        [Description("Privileged Person Mode")]
        PrivilegedPersonMode,
        [Description("Export Mode")]
        ExportMode,

        #endregion

        #region GST_TaxTypes
        /// <summary>
        /// StandardRate (...088) starts six counted members that end with Exempt at ...093. They
        /// are separate from Standard (...135), ZeroRated and Exempted in the VAT types region, and
        /// from Soc_Standard, even where the texts look alike.
        /// </summary>
        [Description("Standard Rate")]
        StandardRate = 10009100000088,
        [Description("Minimum Taxable Value")]
        MinimumTaxableValue,
        [Description("Export")]
        Export,
        [Description("Privileged Person")]
        PrivilegedPerson,
        [Description("Zero Rate")]
        ZeroRate,
        [Description("Exempt")]
        Exempt,
        #endregion


        #region Currency
        /// <summary>
        /// USD, ZAR and ZMW count from ...094 to ...096, and then the currencies jump:
        /// UgangaCurrency to ...208, GBP to ...794, with CNY and EUR counting on to ...795 and
        /// ...796. Each jump lands on a value no other member uses. ...208 falls between
        /// IGSTAt28Per (...207) and RoleType_AllRoleTypes (...209), and ...794 comes directly after
        /// ZRAUnits_Yard (...793). The MST_CURRENCY_ members and USDollar further down are other
        /// values, not aliases.
        /// </summary>
        [Description("USD")]
        USD = 10009100000094,
        [Description("ZAR")]
        ZAR,
        [Description("ZMW")]
        ZMW,
        [Description("UGX")]
        UgangaCurrency = 10009100000208,
        [Description("GBP")]
        GBP = 10009100000794,
        [Description("CNY")]
        CNY,
        [Description("EUR")]
        EUR,
        #endregion

        #region TallyAndConfig
        /// <summary>
        /// VATReceivable pins ...097, the next value after ZMW (...096), because the currencies
        /// that jumped hold their values elsewhere. OtherCurrentLiabilities, VATPayable,
        /// BillDiscAccId and RoundoffAccId then count to ...098 through ...101.
        /// </summary>
        [Description("VAT Input A/C")]
        VATReceivable = 10009100000097,
        [Description("Other Current Liabilities")]
        OtherCurrentLiabilities,
        [Description("VAT Output A/C")]
        VATPayable,
        [Description("Bill Disc A/C")]
        BillDiscAccId,
        [Description("Roundoff A/C")]
        RoundoffAccId,
        /// <summary>
        /// The explicit ...102 equals the count after RoundoffAccId, so it only matters if a member
        /// is added above it. UPIAccId2, UPIAccId3 and UPIAccId4 are far from this value (...194,
        /// ...806 and ...807), so the UPI account members do not form a range.
        /// </summary>
        [Description("UPI A/C")]
        UPIAccId = 10009100000102,

        #endregion


        #region HSNs

        /// <summary>
        /// AllHSNs is ...103, the next value after UPIAccId, pinned in a one-member region like
        /// several below.
        /// </summary>
        [Description("All HSNs")]
        AllHSNs = 10009100000103,

        #endregion

        #region B2B Sales Types
        /// <summary>
        /// B2C pins ...104, and B2Foreigner counts to ...105. B2CWithTinNo and
        /// B2FB2CWithoutTinNoD07C further down are other values in the long counted run.
        /// </summary>
        [Description("B2C")]
        B2C = 10009100000104,
        [Description("B2Foreigner")]
        B2Foreigner,
        #endregion

        #region Card Type
        /// <summary>
        /// The three card members run from ...106 to ...108. LoyaltyCardType and CommonLCardType in
        /// the 10010100 series are separate values.
        /// </summary>
        [Description("Diamond Card")]
        DiamondCard = 10009100000106,
        [Description("Platinum Card")]
        PlatinumCard,
        [Description("GoldCard")]
        GoldCard,
        #endregion

        #region Bill Rounsoff
        /// <summary>
        /// NearestRupee pins ...109, and the four members after it count to Nearest5Rupee at
        /// ...113. NearestUp, NearestDown, NearestWhole, RoundUpWhole and RoundDownWhole further
        /// down are separate counted values, and SocNearestRupee sits in the 10010100 series.
        /// </summary>
        [Description("Nearest Rupee")]
        NearestRupee = 10009100000109,
        [Description("Nearest Next Rupee")]
        NearestNextRupee,
        [Description("Lowest Rupee")]
        LowestRupee,
        /// <summary>
        /// None here is 10009100000112, not zero. F10009100000112 near the end carries these digits
        /// in its name but is valued 10010100000213, so it is not an alias of None.
        /// </summary>
        [Description("None")]
        None,
        [Description("Nearest 5 Rupee")]
        Nearest5Rupee,
        #endregion

        #region PaymentTypes
        /// <summary>
        /// Cash pins ...114, and five more members count to NEFT at ...119. Cash and CASH (...388)
        /// are different members because names are case-sensitive, but a case-insensitive parse of
        /// "cash" has both as candidates.
        /// </summary>
        [Description("Cash")]
        Cash = 10009100000114,
        [Description("Cheque")]
        Cheque,
        [Description("RTGS")]
        RTGS,
        [Description("Debit Card")]
        DebitCard,
        [Description("Credit Card")]
        CreditCard,
        [Description("NEFT")]
        NEFT,
        #endregion

        #region BarcodeProductTypes

        /// <summary>
        /// SerialNoBarcodeProduct pins ...120, and the next twelve members count to
        /// ThanBarcodeProduct at ...132. The last two members of this region break the count with
        /// ...386 and ...387. A member added after ThanBarcodeProduct without an initializer would
        /// take ...133, the value of Cleared.
        /// </summary>
        [Description("Serial Number Barcode Product")]
        SerialNoBarcodeProduct = 10009100000120,
        [Description("Static Barcode Product")]
        StaticBarcodeProduct,
        [Description("AlternativeUnit Barcode Product")]
        AlternativeUnitBarcodeProduct,
        [Description("Splitable Barcode Product")]
        SplitableBarcodeProduct,
        [Description("Manual Barcode Product")]
        ManualBarcodeProduct,
        [Description("Batch Barcode Product")]
        BatchBarcodeProduct,
        [Description("MTV Product")]
        MTVProduct,
        [Description("Raw Material")]
        RawMaterial,
        [Description("Batch Barcode With PLU")]
        BatchBarcodeWithPLU,
        [Description("Liquor")]
        Liquor,
        [Description("Food")]
        Food,
        [Description("Beverages")]
        Beverages,
        [Description("Than Barcode Product")]
        ThanBarcodeProduct,
        /// <summary>
        /// StaticBatchBarcodeProduct's ...386 follows Instrument_UPI (...385) in value, although
        /// the two are declared far apart. Service is then pinned to ...387, which is also what
        /// counting would give, so removing Service's initializer changes nothing.
        /// </summary>
        [Description("Static Batch Barcode Product")]
        StaticBatchBarcodeProduct = 10009100000386,
        [Description("Service")]
        Service = 10009100000387,

        #endregion

        #region ChequeStatus
        /// <summary>
        /// Cleared pins ...133, and Bounce counts to ...134. CLEARED, in the 10010100 series at
        /// ...190, is a different member.
        /// </summary>
        [Description("Cleared")]
        Cleared = 10009100000133,
        [Description("Bounce")]
        Bounce,
        #endregion

        #region VatTypes
        /// <summary>
        /// Standard, ZeroRated and Exempted count from ...135 to ...137. They are not aliases of
        /// StandardRate, ZeroRate or Exempt in the tax types region.
        /// </summary>
        [Description("Standard")]
        Standard = 10009100000135,
        [Description("ZeroRated")]
        ZeroRated,
        [Description("Exempted")]
        Exempted,
        #endregion

        #region ProductClass
        /// <summary>
        /// AllProductClass pins ...138, and the three classes count to FinishedGoods at ...141.
        /// RawMaterial (...127), SemiFinished and FinishedProduct elsewhere are separate values.
        /// </summary>
        [Description("All Product Class")]
        AllProductClass = 10009100000138,
        [Description("Raw Materials")]
        RawMaterials,
        [Description("Semi Finished Goods")]
        SemiFinshedGoods,
        [Description("Finished Goods")]
        FinishedGoods,
        #endregion

        #region RackTypes
        /// <summary>
        /// NormalRackType is ...142 and WIPRackType is ...143. The Racks region further down uses
        /// ...166 and ...167, and NormalRack and ColdRack are further counted values; none of these
        /// rack names share a value.
        /// </summary>
        [Description("Normal Rack Type")]
        NormalRackType = 10009100000142,
        [Description("WIP Rack Type")]
        WIPRackType,
        #endregion

        #region Society_Loans
        /// <summary>
        /// Soc_AllLoanTypes pins ...144, and 21 counted members follow, ending with Soc_AgeDays at
        /// ...165. The names T10009100000148 to T10009100000163 near the end echo some of these
        /// numbers, but only in their names; their values are in the 10010100 series.
        /// </summary>
        [Description("All Loan Types")]
        Soc_AllLoanTypes = 10009100000144,
        [Description("All Loan Sub Types")]
        Soc_AllLoanSubTypes,
        [Description("All Interest Types")]
        Soc_AllInterestTypes,
        [Description("All Penal Types")]
        Soc_AllPenalTypes,
        [Description("One Time Acural")]
        Soc_OneTimeAcural,
        [Description("One Time Direct")]
        Soc_OneTimeDirect,
        [Description("EMI")]
        Soc_EMI,
        [Description("Gold")]
        Soc_Gold,
        [Description("Deposit")]
        Soc_Deposit,
        [Description("Mortigage")]
        Soc_Mortigage,
        [Description("Vehicle")]
        Soc_Vehicle,
        [Description("Cash Credit Loan")]
        Soc_CashCreditLoan,
        [Description("Monthly")]
        Soc_Monthly,
        [Description("Quarterly")]
        Soc_Quarterly,
        [Description("Half Yearly")]
        Soc_HalfYearly,
        [Description("Yearly")]
        Soc_Yearly,
        [Description("Standard")]
        Soc_Standard,
        [Description("Fixed")]
        Soc_Fixed,
        [Description("Slab Wise")]
        Soc_SlabWise,
        [Description("IOI")]
        Soc_IOI,
        [Description("Direct Percentage")]
        Soc_DirectPercentage,
        [Description("Age Days")]
        Soc_AgeDays,
        #endregion

        #region Racks
        /// <summary>
        /// AllRacks pins ...166, the next value after Soc_AgeDays, and WIPRack counts to ...167.
        /// WIPRack and WIPRackType (...143) are distinct members with distinct values.
        /// </summary>
        [Description("All  Racks")]
        AllRacks = 10009100000166,
        [Description("WIP Rack")]
        WIPRack,
        #endregion

        #region Society_Deposits
        /// <summary>
        /// Soc_AllMembers pins ...168, and the 25 members after it count to Soc_AllOrnaments at
        /// ...193. The salutations Soc_Mr, Soc_Ms and Soc_Mrs are ...189 to ...191, separate from
        /// Salutation in the 10010100 series.
        /// </summary>
        [Description("All Members")]
        Soc_AllMembers = 10009100000168,
        [Description("All Deposit Types")]
        Soc_AllDepositTypes,
        [Description("All Interest Methods")]
        Soc_AllInterestMethods,
        [Description("Fixed Deposit-Simple")]
        Soc_FixedDepositSimple,
        [Description("Fixed Deposit-Compound")]
        Soc_FixedDepositCompound,
        [Description("Double Deposit")]
        Soc_DoubleDeposit,
        [Description("Recurring Deposit")]
        Soc_RecurringDeposit,
        [Description("Savings Deposit")]
        Soc_SavingsDeposit,
        [Description("Pigmy Deposit")]
        Soc_PigmyDeposit,
        [Description("30Days")]
        Soc_30Days,
        [Description("Monthwise")]
        Soc_Monthwise,
        [Description("Low Balance")]
        Soc_LowBalance,
        [Description("Average Balance")]
        Soc_AverageBalance,
        [Description("All Operative Types")]
        Soc_AllOperativeTypes,
        [Description("Solo")]
        Soc_Solo,
        [Description("Either or Survial")]
        Soc_EitherorSurvial,
        [Description("Joint")]
        Soc_Joint,
        [Description("All Account Types")]
        Soc_AllAccountTypes,
        [Description("New")]
        Soc_New,
        [Description("Renewal")]
        Soc_Renewal,
        [Description("All Salutations")]
        Soc_AllSalutations,
        [Description("Mr")]
        Soc_Mr,
        [Description("Ms")]
        Soc_Ms,
        [Description("Mrs")]
        Soc_Mrs,
        /// <summary>
        /// AllFinancialYears lacks the Soc_ prefix, but it is ...192 only because it sits in this
        /// counted run. Moving it to another region would change its value and shift
        /// Soc_AllOrnaments down to ...192. mstFinancialYears and CurrentFiYear are separate
        /// members.
        /// </summary>
        [Description("All Financial Years")]
        AllFinancialYears,
        [Description("All Ornaments")]
        Soc_AllOrnaments,
        #endregion

        #region GSTRegistrationTypes
        /// <summary>
        /// Composition pins ...195 and skips ...194. That value is taken by UPIAccId2, declared
        /// much further down, so the 10009100 series has no hole here only when both regions are
        /// counted.
        /// </summary>
        [Description("Composition")]
        Composition = 10009100000195,
        [Description("Consumer")]
        Consumer,
        /// <summary>
        /// Regular is ...197, while EWBRegular carries the same text "Regular" at ...204. A C# enum
        /// cannot declare one name twice, which is why equal texts appear under different names.
        /// </summary>
        [Description("Regular")]
        Regular,
        [Description("Unregistered")]
        Unregistered,
        #endregion

        #region EWayBill
        /// <summary>
        /// Road pins ...199, and counting runs to EWBRegular at ...204. Soc_AllNoticeTypes is then
        /// pinned to ...205, the same number counting would give.
        /// </summary>
        [Description("Road")]
        Road = 10009100000199,
        [Description("Rail")]
        Rail,
        [Description("Air")]
        Air,
        [Description("Ship")]
        Ship,
        [Description("ODC")]
        ODC,
        [Description("Regular")]
        EWBRegular,
        #endregion

        #region Society_Notices
        [Description("All Notice Types")]
        Soc_AllNoticeTypes = 10009100000205,
        #endregion

        #region TaxRates_28
        /// <summary>
        /// GSTAt28Per (...206) and IGSTAt28Per (...207) extend the earlier tax-rate members from a
        /// separate region. mstGstRate_28_0_0 further down is a different value.
        /// </summary>
        [Description("GST@28%")]
        GSTAt28Per = 10009100000206,
        [Description("IGST@28%")]
        IGSTAt28Per,
        #endregion

        #region RoleTypes
        /// <summary>
        /// RoleType_AllRoleTypes pins ...209, one past UgangaCurrency, and counting runs to
        /// SuperUserRole at ...213. Each of these five values has an underscore-numbered twin at
        /// the end. RoleType_Admin and MSTID10009100000210 to MSTID10009100000212 are not among
        /// them, because they hold 10010100 values.
        /// </summary>
        [Description("All Role Types")]
        RoleType_AllRoleTypes = 10009100000209,
        [Description("Normal Users")]
        RoleType_NormalUsers,
        [Description("Admin Users")]
        RoleType_AdminUsers,
        [Description("Super Users")]
        RoleType_SuperUsers,
        [Description("Super User Role")]
        SuperUserRole,
        #endregion

        #region Payroll
        /// <summary>
        /// The first three payroll members count from ...214 to ...216. Payroll_MonetaryYes then
        /// jumps to ...221, so no member takes ...217 to ...220. From there, 28 more members count
        /// on to Payroll_SickLeave at ...249.
        /// </summary>
        [Description("All Component Types")]
        Payroll_AllComponentTypes = 10009100000214,
        [Description("All Basis")]
        Payroll_AllBasis,
        [Description("All Components")]
        Payroll_AllComponents,
        /// <summary>
        /// Because January is pinned at ...250, removing this jump would not move the months. Every
        /// payroll member from here to Payroll_SickLeave would instead slide down by four, to end
        /// at ...245, and leave ...246 to ...249 unused.
        /// </summary>
        [Description("Yes")]
        Payroll_MonetaryYes = 10009100000221,
        [Description("No")]
        Payroll_MonetaryNo,
        [Description("Absolute Amount")]
        Payroll_BasisAbsoluteAmount,
        [Description("Computed Amount")]
        Payroll_BasisComputedAmount,
        [Description("Conditional Amount")]
        Payroll_BasisConditionalAmount,
        [Description("Actual Salary")]
        Payroll_BasisTypeActualSalary,
        [Description("Gross Salary")]
        Payroll_BasisTypeGrossSalary,
        [Description("Basic Pay")]
        Payroll_ComponentBasicPay,
        [Description("ESI")]
        Payroll_ComponentESI,
        [Description("PF")]
        Payroll_ComponentPF,
        [Description("PT")]
        Payroll_ComponentPT,
        [Description("Adhoc")]
        Payroll_ComponentAdhoc,
        [Description("OT")]
        Payroll_ComponentOT,
        [Description("TDS")]
        Payroll_ComponentTDS,
        [Description("Payroll All Component Types")]
        Payroll_ComponentTypes,
        /// <summary>
        /// Payroll_ComponentEarnings is ...236 by count. Earnings_10009100000236 at the end repeats
        /// that number in its name but is valued 10010100000208. Earning, EARNINGS, Earnings and
        /// earnings are further separate values.
        /// </summary>
        [Description("Earnings")]
        Payroll_ComponentEarnings,
        [Description("Deductions")]
        Payroll_Component_Deductions,
        [Description("All Monetary Values")]
        Payroll_AllMonetaryValues,
        [Description("All Employee Types")]
        Payroll_AllEmployeeTypes,
        [Description("Permanent Employee")]
        Payroll_PermanentEmployee,
        [Description("Temporary Employee")]
        Payroll_TemporaryEmployee,
        [Description("Martial Status")]
        MartialStatus,
        [Description("Married")]
        Married,
        [Description("UnMarried")]
        UnMarried,
        [Description("All Basis Type")]
        Payroll_BasisType,
        [Description("Basic Pay")]
        Payroll_BasisTypeBasicPay,
        [Description("All Leave Types")]
        Payroll_AllLeaveTypes,
        [Description("Casual Leave")]
        Payroll_CasualLeave,
        [Description("Sick Leave")]
        Payroll_SickLeave,
        #endregion

        #region Months
        /// <summary>
        /// January pins ...250, and December counts to ...261. The two-digit text prefixes follow
        /// month order, but the values do not start at 1: a month number is the value minus
        /// 10009100000249, so January gives 1 and December gives 12.
        /// </summary>
        [Description("01-January")]
        January = 10009100000250,
        [Description("02-February")]
        February,
        [Description("03-March")]
        March,
        [Description("04-April")]
        April,
        [Description("05-May")]
        May,
        [Description("06-June")]
        June,
        [Description("07-July")]
        July,
        [Description("08-August")]
        August,
        [Description("09-September")]
        September,
        [Description("10-October")]
        October,
        [Description("11-November")]
        November,
        [Description("12-December")]
        December,
        #endregion

        #region Years
        /// <summary>
        /// The eleven Year_ members run one per line from the pinned ...262 to ...272. Year and
        /// CurrentFiYear elsewhere are unrelated values.
        /// </summary>
        [Description("2020")]
        Year_2020 = 10009100000262,
        [Description("2021")]
        Year_2021,
        [Description("2022")]
        Year_2022,
        [Description("2023")]
        Year_2023,
        [Description("2024")]
        Year_2024,
        [Description("2025")]
        Year_2025,
        [Description("2026")]
        Year_2026,
        [Description("2027")]
        Year_2027,
        [Description("2028")]
        Year_2028,
        [Description("2029")]
        Year_2029,
        [Description("2030")]
        Year_2030,
        #endregion

        #region Automobile
        /// <summary>
        /// AutoService_Free pins ...273, and eleven members count to Auto_ServicePaid at ...284.
        /// Two members here carry the text "Paid": AutoService_Paid at ...274 and Auto_ServicePaid
        /// at ...284.
        /// </summary>
        [Description("Free")]
        AutoService_Free = 10009100000273,
        [Description("Paid")]
        AutoService_Paid,
        [Description("Accidental")]
        AutoService_Accidental,
        [Description("All SalesMan")]
        AllSalesMan,
        [Description("Defalut SalesMan")]
        DefaultSalesMan,
        [Description("Full")]
        Auto_FuelFull,
        [Description("Half")]
        Auto_FuelHalf,
        [Description("One/Fourth")]
        Auto_FuelOneFourth,
        [Description("Three/Fourth")]
        Auto_FuelThreeFourth,
        [Description("Empty")]
        Auto_FuelEmpty,
        [Description("Warranty")]
        Auto_ServiceWarranty,
        [Description("Paid")]
        Auto_ServicePaid,
        #endregion

        #region DateFilters
        /// <summary>
        /// FI_Today pins ...285, and ten more members count to FI_CompanyFinancialYear at ...295.
        /// DateFilter and TimeFilter further down are separate counted values.
        /// </summary>
        [Description("Today")]
        FI_Today = 10009100000285,
        [Description("This Week")]
        FI_ThisWeek,
        [Description("This Month")]
        FI_ThisMonth,
        [Description("This Year")]
        FI_ThisYear,
        [Description("Financial Year")]
        FI_FinancialYr,
        [Description("Previous Month")]
        FI_PrvMonth,
        [Description("Yesterday")]
        FI_Yesterday,
        [Description("Previous Quarter")]
        FI_PreviousQuater,
        [Description("This Quarter")]
        FI_ThisQuater,
        [Description("Custom")]
        FI_Custom,
        [Description("Company Financial Year")]
        FI_CompanyFinancialYear,
        #endregion

        #region UnitQuantityCodes
        /// <summary>
        /// FI_BAGBAGS pins ...296, and the 43 codes after it count to FI_YDSYARDS at ...339. The
        /// bare three-letter members further down (BAG, BAL and the rest through YDS) repeat these
        /// codes as names but are new values in the long counted run, not aliases.
        /// </summary>
        [Description("BAG-BAGS")]
        FI_BAGBAGS = 10009100000296,
        [Description("BAL-BALE")]
        FI_BALBALE,
        [Description("BDL-BUNDLES")]
        FI_BDLBUNDLES,
        [Description("BKL-BUCKLES")]
        FI_BKLBUCKLES,
        [Description("BOU-BILLION OF UNITS")]
        FI_BOUBILLIONOFUNITS,
        [Description("BOX-BOX")]
        FI_BOXBOX,
        [Description("BTL-BOTTLES")]
        FI_BTLBOTTLES,
        [Description("BUN-BUNCHES")]
        FI_BUNBUNCHES,
        [Description("CAN-CANS")]
        FI_CANCANS,
        [Description("CBM-CUBIC METERS")]
        FI_CBMCUBICMETERS,
        [Description("CCM-CUBIC CENTIMETERS")]
        FI_CCMCUBICCENTIMETERS,
        [Description("CMS-CENTI METERS")]
        FI_CMSCENTIMETERS,
        [Description("CTN-CARTONS")]
        FI_CTNCARTONS,
        [Description("DOZ-DOZENS")]
        FI_DOZDOZENS,
        [Description("DRM-DRUMS")]
        FI_DRMDRUMS,
        [Description("GGK-GREAT GROSS")]
        FI_GGKGREATGROSS,
        [Description("GMS-GRAMMES")]
        FI_GMSGRAMMES,
        [Description("GRS-GROSS")]
        FI_GRSGROSS,
        [Description("GYD-GROSS YARDS")]
        FI_GYDGROSSYARDS,
        [Description("KGS-KILOGRAMS")]
        FI_KGSKILOGRAMS,
        [Description("KLR-KILOLITRE")]
        FI_KLRKILOLITRE,
        [Description("KME-KILOMETRE")]
        FI_KMEKILOMETRE,
        [Description("LTR-LITRES")]
        FI_LTRLITRES,
        [Description("MTR-METERS")]
        FI_MTRMETERS,
        [Description("MLT-MILILITRE")]
        FI_MLTMILILITRE,
        [Description("MTS-METRIC TON")]
        FI_MTSMETRICTON,
        [Description("OTH-OTHERS")]
        FI_OTHOTHERS,
        [Description("PAC-PACKS")]
        FI_PACPACKS,
        [Description("PCS-PIECES")]
        FI_PCSPIECES,
        [Description("PRS-PAIRS")]
        FI_PRSPAIRS,
        [Description("QTL-QUINTAL")]
        FI_QTLQUINTAL,
        [Description("ROL-ROLLS")]
        FI_ROLROLLS,
        [Description("SET-SETS")]
        FI_SETSETS,
        [Description("SQF-SQUARE FEET")]
        FI_SQFSQUAREFEET,
        [Description("SQM-SQUARE METERS")]
        FI_SQMSQUAREMETERS,
        [Description("SQY-SQUARE YARDS")]
        FI_SQYSQUAREYARDS,
        [Description("TBS-TABLETS")]
        FI_TBSTABLETS,
        [Description("TGM-TEN GROSS")]
        FI_TGMTENGROSS,
        [Description("THD-THOUSANDS")]
        FI_THDTHOUSANDS,
        [Description("TON-TONNES")]
        FI_TONTONNES,
        [Description("TUB-TUBES")]
        FI_TUBTUBES,
        [Description("UGS-US GALLONS")]
        FI_UGSUSGALLONS,
        [Description("UNT-UNITS")]
        FI_UNTUNITS,
        [Description("YDS-YARDS")]
        FI_YDSYARDS,
        #endregion

        #region Automobile_Masters
        /// <summary>
        /// Auto_AllVehicles pins ...340, equal to the count after FI_YDSYARDS, and seven more
        /// members count to Auto_AllAppoinmentTypes at ...347.
        /// </summary>
        [Description("All Vehicles")]
        Auto_AllVehicles = 10009100000340,
        [Description("All Vehicle Models")]
        Auto_AllVehicleModels,
        [Description("All Service Executives")]
        Auto_AllServiceExecutives,
        [Description("All Vehicle Types")]
        Auto_AllVehicleTypes,
        [Description("All Enquriy Levels")]
        Auto_AllEnquriyLevels,
        [Description("All Complaints")]
        Auto_AllComplaints,
        [Description("All Claims")]
        Auto_AllClaims,
        [Description("All Appointment Types")]
        Auto_AllAppoinmentTypes,
        #endregion

        #region ReturnAccounts
        /// <summary>
        /// The two return accounts take ...348 and ...349, pinned right after the automobile
        /// masters. DevCompany_Default_SalesReturn_Account and
        /// DevCompany_Default_PurchaseReturn_Account further down are other values.
        /// </summary>
        [Description("Default SalesReurn Account")]
        DefaultSalesReturnAccount = 10009100000348,
        [Description("Default PurchaseReturn Account")]
        DefaultPurchaseReturnAccount,
        #endregion

        #region Society_Ledgers
        /// <summary>
        /// Soc_SHARECAPITAL pins ...350, and thirty more members count to Soc_INTONSVDDEPOSITS at
        /// ...380. CessInputAC is then pinned to ...381, which matches the count.
        /// </summary>
        [Description("SHARE CAPITAL")]
        Soc_SHARECAPITAL = 10009100000350,
        [Description("ADMISSION FEE")]
        Soc_ADMISSIONFEE,
        [Description("DEPOSIT LOAN")]
        Soc_DEPOSITLOAN,
        [Description("INCOME FROM OPERATIONS")]
        Soc_INCOMEFROMOPERATIONS,
        [Description("INT ON DEPOSIT LOANS")]
        Soc_INTONDEPOSITLOANS,
        [Description("GOLD LOAN REGULAR(1YR)")]
        Soc_GOLDLOANREGULAR1YR,
        [Description("INT ON GOLD LOANS(1YR)")]
        Soc_INTONGOLDLOANS1YR,
        [Description("GOLD LOAN SPECIAL SS6(6MONTHS)")]
        Soc_GOLDLOANSPECIALSS6MONTHS,
        [Description("INT ON GOLD LOAN 6MONTHS SCHEME")]
        Soc_INTONGOLDLOAN6MONTHSSCHEME,
        [Description("GOLD PURCHASE SCHEME")]
        Soc_GOLDPURCHASESCHEME,
        [Description("INT ON GOLD PURCHASE SCHEME")]
        Soc_INTONGOLDPURCHASESCHEME,
        [Description("MORTGAZE LOAN")]
        Soc_MORTGAZELOAN,
        [Description("INTEREST ON MORTGAZE LOAN")]
        Soc_INTERESTONMORTGAZELOAN,
        [Description("PENALTY ON SL")]
        Soc_PENALTYONSL,
        [Description("PERSONAL LOANS")]
        Soc_PERSONALLOANS,
        [Description("INT ON PERSONAL LOANS")]
        Soc_INTONPERSONALLOANS,
        [Description("SECURED LOAN")]
        Soc_SECUREDLOAN,
        [Description("INT ON SECURED LOANS")]
        Soc_INTONSECUREDLOANS,
        [Description("SECURITY LOAN AGAINST DEPOSITS")]
        Soc_SECURITYLOANAGAINSTDEPOSITS,
        [Description("INT ON SECURITY LOAN AGAINST DEPOSITS")]
        Soc_INTONSECURITYLOANAGAINSTDEPOSITS,
        [Description("DEPOSITS")]
        Soc_DEPOSITS,
        [Description("CURRENT ACCOUNT")]
        Soc_CURRENTACCOUNT,
        [Description("OPERATIONAL EXPENCES")]
        Soc_OPERATIONALEXPENCES,
        [Description("INT ON SAVINGS BANK A/C")]
        Soc_INTONSAVINGSBANKAC,
        [Description("FIXED DEPOSITS")]
        Soc_FIXEDDEPOSITS,
        [Description("INT ON FDS")]
        Soc_INTONFDS,
        [Description("RECURRING DEPOSITS")]
        Soc_RECURRINGDEPOSITS,
        [Description("INT ON RDS")]
        Soc_INTONRDS,
        [Description("SAVINGS ACCOUNT")]
        Soc_SAVINGSACCOUNT,
        [Description("SVD DEPOSITS")]
        Soc_SVDDEPOSITS,
        [Description("INT ON SVD DEPOSITS")]
        Soc_INTONSVDDEPOSITS,
        #endregion

        #region Cess
        /// <summary>
        /// CessInputAC is ...381 and CessOutputAC is ...382. B2BAccID_Cess_INPUT and
        /// B2BAccID_Cess_OUTPUT further down are separate values.
        /// </summary>
        [Description("Cess Input A/C")]
        CessInputAC = 10009100000381,
        [Description("Cess Output A/C")]
        CessOutputAC,
        #endregion

        #region Others
        /// <summary>
        /// Soc_CurrentDeposit pins ...383, and AllCoupons counts to ...384. The next value, ...385,
        /// is held by Instrument_UPI from an earlier region.
        /// </summary>
        [Description("Current Deposit")]
        Soc_CurrentDeposit = 10009100000383,
        [Description("All Coupons")]
        AllCoupons,
        #endregion

        #region Ledger_Payment_Receipt_Method_Types

        /// <summary>
        /// CASH pins ...388, and seven more members count to Banktransfer at ...395. Three of these
        /// values get a second name near the end: METHODOFPAYMENT_CASH, METHODOFPAYMENT_CASHCREDIT
        /// and METHODOFPAYMENT_CREDIT. BANKCHECK, DEBITCREDITCARD, MOBILEMONEY and OTHER get none,
        /// and the METHODOFPAYMENT_ members with similar texts in the long counted run are other
        /// values.
        /// </summary>
        [Description("CASH")]
        CASH = 10009100000388,
        [Description("CREDIT")]
        CREDIT,
        [Description("CASH/CREDIT")]
        CASHCREDIT,
        [Description("BANK CHECK")]
        BANKCHECK,
        [Description("DEBIT&CREDIT CARD")]
        DEBITCREDITCARD,
        [Description("MOBILE MONEY")]
        MOBILEMONEY,
        [Description("OTHER")]
        OTHER,
        [Description("Bank transfer")]
        Banktransfer,
      
        #endregion

        #region Countries

        /// <summary>
        /// Country_ASCENSIONISLAND pins ...396, and the 251 countries after it count without
        /// initializers to Country_ZIMBABWE at ...647. The two-letter aliases near the end refer to
        /// these members by name, so they follow any shift. Inserting or removing a country shifts
        /// every later Country_ value.
        /// </summary>
        [Description("ASCENSION ISLAND")]
        Country_ASCENSIONISLAND = 10009100000396,
        [Description("ANDOZRA")]
        Country_ANDOZRA,
        [Description("UNITED ARAB EMIRATES")]
        Country_UNITEDARABEMIRATES,
        [Description("ANTIGUA AND BARBUDA")]
        Country_ANTIGUAANDBARBUDA,
        [Description("ANGUILLA")]
        Country_ANGUILLA,
        [Description("ALBANIA")]
        Country_ALBANIA,
        [Description("ARMENIA")]
        Country_ARMENIA,
        [Description("NETHERLANDS ANTILLES")]
        Country_NETHERLANDSANTILLES,
        [Description("ANGOLA")]
        Country_ANGOLA,
        [Description("ANTARCTICA")]
        Country_ANTARCTICA,
        [Description("ARGENTINA")]
        Country_ARGENTINA,
        [Description("AMERICAN SAMOA")]
        Country_AMERICANSAMOA,
        [Description("AUSTRIA")]
        Country_AUSTRIA,
        [Description("AUSTRALIA")]
        Country_AUSTRALIA,
        [Description("ARUBA")]
        Country_ARUBA,
        [Description("ALAND ISLANDS")]
        Country_ALANDISLANDS,
        [Description("AZERBAIJAN")]
        Country_AZERBAIJAN,
        [Description("BOSNIA AND HERZEGOVINA")]
        Country_BOSNIAANDHERZEGOVINA,
        [Description("BARBADOS")]
        Country_BARBADOS,
        [Description("BANGLADESH")]
        Country_BANGLADESH,
        [Description("BELGIUM")]
        Country_BELGIUM,
        [Description("BURKINA FASO")]
        Country_BURKINAFASO,
        [Description("BULGARIA")]
        Country_BULGARIA,
        [Description("BAHRAIN")]
        Country_BAHRAIN,
        [Description("BURUNDI")]
        Country_BURUNDI,
        [Description("BENIN")]
        Country_BENIN,
        [Description("BERMUDA")]
        Country_BERMUDA,
        [Description("BRUNEI DARUSSALAM")]
        Country_BRUNEIDARUSSALAM,
        [Description("BOLIVIA")]
        Country_BOLIVIA,
        [Description("BRAZIL")]
        Country_BRAZIL,
        [Description("BAHAMAS")]
        Country_BAHAMAS,
        [Description("BHUTAN")]
        Country_BHUTAN,
        [Description("BOUVET ISLAND")]
        Country_BOUVETISLAND,
        [Description("BOTSWANA")]
        Country_BOTSWANA,
        [Description("BELARUS")]
        Country_BELARUS,
        [Description("BELIZE")]
        Country_BELIZE,
        [Description("CANADA")]
        Country_CANADA,
        [Description("COCOS (KEELING) ISLANDS")]
        Country_COCOSKEELINGISLANDS,
        [Description("CONGO, DEMOCRATIC REPUBLIC")]
        Country_CONGODEMOCRATICREPUBLIC,
        [Description("CENTRAL AFRICAN REPUBLIC")]
        Country_CENTRALAFRICANREPUBLIC,
        [Description("CONGO")]
        Country_CONGO,
        [Description("SWITZERLAND")]
        Country_SWITZERLAND,
        [Description("COTE DIVOIRE (IVORY COAST)")]
        Country_COTEDIVOIREIVORYCOAST,
        [Description("COOK ISLANDS")]
        Country_COOKISLANDS,
        [Description("CHILE")]
        Country_CHILE,
        [Description("CAMEROON")]
        Country_CAMEROON,
        [Description("CHINA")]
        Country_CHINA,
        [Description("COLOMBIA")]
        Country_COLOMBIA,
        /// <summary>
        /// Country_COSTARICA is ...444 by count. CR near the end carries a Costa Rica text but has
        /// no initializer, so it is a different value, and the two names are not aliases.
        /// </summary>
        [Description("COSTA RICAC")]
        Country_COSTARICA,
        [Description("CZECHOSLOVAKIA (FORMER)")]
        Country_CZECHOSLOVAKIAFORMER,
        [Description("CUBA")]
        Country_CUBA,
        [Description("CAPE VERDE")]
        Country_CAPEVERDE,
        [Description("CHRISTMAS ISLAND")]
        Country_CHRISTMASISLAND,
        [Description("CYPRUS")]
        Country_CYPRUS,
        [Description("CZECH REPUBLIC")]
        Country_CZECHREPUBLIC,
        [Description("GERMANY")]
        Country_GERMANY,
        [Description("DJIBOUTI")]
        Country_DJIBOUTI,
        [Description("DENMARK")]
        Country_DENMARK,
        [Description("DOMINICA")]
        Country_DOMINICA,
        [Description("DOMINICAN REPUBLIC")]
        Country_DOMINICANREPUBLIC,
        [Description("ALGERIA")]
        Country_ALGERIA,
        [Description("ECUADOR")]
        Country_ECUADOR,
        [Description("ESTONIA")]
        Country_ESTONIA,
        [Description("EGYPT")]
        Country_EGYPT,
        [Description("WESTERN SAHARA")]
        Country_WESTERNSAHARA,
        [Description("ERITREA")]
        Country_ERITREA,
        [Description("SPAIN")]
        Country_SPAIN,
        [Description("ETHIOPIA")]
        Country_ETHIOPIA,
        [Description("EUROPEAN UNION")]
        Country_EUROPEANUNION,
        [Description("FINLAND")]
        Country_FINLAND,
        [Description("FIJI")]
        Country_FIJI,
        [Description("FALKLAND ISLANDS (MALVINAS)")]
        Country_FALKLANDISLANDSMALVINAS,
        [Description("MICRONESIA")]
        Country_MICRONESIA,
        [Description("FAROE ISLANDS")]
        Country_FAROEISLANDS,
        [Description("FRANCE")]
        Country_FRANCE,
        /// <summary>
        /// Country_FRANCEMETROPOLITAN (...471) has no two-letter alias; FX in the long counted run
        /// carries a similar text as a separate value. The same holds for Country_MARSHALLISLANDS
        /// and MH, Country_PAPUANEWGUINEA and PG, Country_UGANDA and UG, and Country_UNITEDSTATES
        /// and US.
        /// </summary>
        [Description("FRANCE, METROPOLITAN ")]
        Country_FRANCEMETROPOLITAN,
        [Description("GABON")]
        Country_GABON,
        [Description("GREAT BRITAIN (UK)")]
        Country_GREATBRITAINUK,
        [Description("GRENADA")]
        Country_GRENADA,
        [Description("GEORGIA")]
        Country_GEORGIA,
        [Description("FRENCH GUIANA")]
        Country_FRENCHGUIANA,
        [Description("GUERNSEY")]
        Country_GUERNSEY,
        [Description("GHANA")]
        Country_GHANA,
        [Description("GIBRALTAR")]
        Country_GIBRALTAR,
        [Description("GREENLAND")]
        Country_GREENLAND,
        [Description("GAMBIA")]
        Country_GAMBIA,
        [Description("GUINEA")]
        Country_GUINEA,
        [Description("GUADELOUPE")]
        Country_GUADELOUPE,
        [Description("EQUATORIAL GUINEA")]
        Country_EQUATORIALGUINEA,
        [Description("GREECE")]
        Country_GREECE,
        [Description("S. GEORGIA AND S. SANDWICH ISLS.")]
        Country_SGEORGIAANDSSANDWICHISLS,
        /// <summary>
        /// No two-letter alias near the end refers to Country_GUATEMALA, so this is its only name.
        /// </summary>
        [Description("GUATEMALA")]
        Country_GUATEMALA,
        [Description("GUAM")]
        Country_GUAM,
        [Description("GUINEA BISSAU")]
        Country_GUINEABISSAU,
        [Description("GUYANA")]
        Country_GUYANA,
        [Description("HONG KONG")]
        Country_HONGKONG,
        [Description("HEARD AND MCDONALD ISLANDS")]
        Country_HEARDANDMCDONALDISLANDS,
        [Description("HONDURAS")]
        Country_HONDURAS,
        [Description("CROATIA (HRVATSKA)")]
        Country_CROATIAHRVATSKA,
        [Description("HAITI")]
        Country_HAITI,
        [Description("HUNGARY")]
        Country_HUNGARY,
        [Description("INDONESIA")]
        Country_INDONESIA,
        [Description("IRELAND")]
        Country_IRELAND,
        [Description("ISRAEL")]
        Country_ISRAEL,
        [Description("ISLE OF MAN")]
        Country_ISLEOFMAN,
        [Description("INDIA")]
        Country_INDIA,
        [Description("BRITISH INDIAN OCEAN TERRITORY")]
        Country_BRITISHINDIANOCEANTERRITORY,
        [Description("IRAQ")]
        Country_IRAQ,
        [Description("IRAN")]
        Country_IRAN,
        [Description("ICELAND")]
        Country_ICELAND,
        [Description("ITALY")]
        Country_ITALY,
        [Description("JERSEY")]
        Country_JERSEY,
        [Description("JAMAICA")]
        Country_JAMAICA,
        [Description("JORDAN")]
        Country_JORDAN,
        [Description("JAPAN")]
        Country_JAPAN,
        [Description("KENYA")]
        Country_KENYA,
        [Description("KYRGYZSTAN")]
        Country_KYRGYZSTAN,
        [Description("CAMBODIA")]
        Country_CAMBODIA,
        [Description("KIRIBATI")]
        Country_KIRIBATI,
        [Description("COMOROS")]
        Country_COMOROS,
        [Description("SAINT KITTS AND NEVIS")]
        Country_SAINTKITTSANDNEVIS,
        [Description("NORTH KOREA")]
        Country_NORTHKOREA,
        [Description("SOUTH KOREA")]
        Country_SOUTHKOREA,
        [Description("KUWAIT")]
        Country_KUWAIT,
        [Description("CAYMAN ISLANDS")]
        Country_CAYMANISLANDS,
        [Description("KAZAKHSTAN")]
        Country_KAZAKHSTAN,
        [Description("LAOS")]
        Country_LAOS,
        [Description("LEBANON")]
        Country_LEBANON,
        [Description("SAINT LUCIA")]
        Country_SAINTLUCIA,
        [Description("LIECHTENSTEIN")]
        Country_LIECHTENSTEIN,
        [Description("SRI LANKA")]
        Country_SRILANKA,
        [Description("LIBERIA")]
        Country_LIBERIA,
        [Description("LESOTHO")]
        Country_LESOTHO,
        [Description("LITHUANIA")]
        Country_LITHUANIA,
        [Description("LUXEMBOURG")]
        Country_LUXEMBOURG,
        [Description("LATVIA")]
        Country_LATVIA,
        [Description("LIBYA")]
        Country_LIBYA,
        [Description("MOROCCO")]
        Country_MOROCCO,
        [Description("MONACO")]
        Country_MONACO,
        [Description("MOLDOVA")]
        Country_MOLDOVA,
        [Description("MONTENEGRO")]
        Country_MONTENEGRO,
        [Description("MADAGASCAR")]
        Country_MADAGASCAR,
        [Description("MARSHALL ISLANDS ")]
        Country_MARSHALLISLANDS,
        [Description("F.Y.R.O.M. (MACEDONIA)")]
        Country_FYROMMACEDONIA,
        [Description("MALI")]
        Country_MALI,
        [Description("MYANMAR")]
        Country_MYANMAR,
        [Description("MONGOLIA")]
        Country_MONGOLIA,
        [Description("MACAU")]
        Country_MACAU,
        [Description("NORTHERN MARIANA ISLANDS")]
        Country_NORTHERNMARIANAISLANDS,
        [Description("MARTINIQUE")]
        Country_MARTINIQUE,
        [Description("MAURITANIA")]
        Country_MAURITANIA,
        [Description("MONTSEZRAT")]
        Country_MONTSEZRAT,
        [Description("MALTA")]
        Country_MALTA,
        [Description("MAURITIUS")]
        Country_MAURITIUS,
        [Description("MALDIVES")]
        Country_MALDIVES,
        [Description("MALAWI")]
        Country_MALAWI,
        [Description("MEXICO")]
        Country_MEXICO,
        [Description("MALAYSIA")]
        Country_MALAYSIA,
        [Description("MOZAMBIQUE")]
        Country_MOZAMBIQUE,
        [Description("NAMIBIA")]
        Country_NAMIBIA,
        [Description("NEW CALEDONIA")]
        Country_NEWCALEDONIA,
        [Description("NIGER")]
        Country_NIGER,
        [Description("NORFOLK ISLAND")]
        Country_NORFOLKISLAND,
        [Description("NIGERIA")]
        Country_NIGERIA,
        [Description("NICARAGUA")]
        Country_NICARAGUA,
        [Description("NETHERLANDS")]
        Country_NETHERLANDS,
        [Description("NORWAY")]
        Country_NORWAY,
        [Description("NEPAL")]
        Country_NEPAL,
        [Description("NAURU")]
        Country_NAURU,
        [Description("NEUTRAL ZONE")]
        Country_NEUTRALZONE,
        [Description("NIUE")]
        Country_NIUE,
        [Description("NEW ZEALAND (AOTEAROA)")]
        Country_NEWZEALANDAOTEAROA,
        [Description("OMAN")]
        Country_OMAN,
        [Description("PANAMA")]
        Country_PANAMA,
        [Description("PERU")]
        Country_PERU,
        [Description("FRENCH POLYNESIA")]
        Country_FRENCHPOLYNESIA,
        [Description("PAPUA NEW GUINEA ")]
        Country_PAPUANEWGUINEA,
        [Description("PHILIPPINES")]
        Country_PHILIPPINES,
        [Description("PAKISTAN")]
        Country_PAKISTAN,
        [Description("POLAND")]
        Country_POLAND,
        [Description("ST. PIERRE AND MIQUELON")]
        Country_STPIERREANDMIQUELON,
        [Description("PITCAIRN")]
        Country_PITCAIRN,
        [Description("PUERTO RICO")]
        Country_PUERTORICO,
        [Description("PALESTINIAN TERRITORY, OCCUPIED")]
        Country_PALESTINIANTERRITORYOCCUPIED,
        [Description("PORTUGAL")]
        Country_PORTUGAL,
        [Description("PALAU")]
        Country_PALAU,
        [Description("PARAGUAY")]
        Country_PARAGUAY,
        [Description("QATAR")]
        Country_QATAR,
        [Description("REUNION")]
        Country_REUNION,
        [Description("ROMANIA")]
        Country_ROMANIA,
        [Description("SERBIA")]
        Country_SERBIA,
        [Description("RUSSIAN FEDERATION")]
        Country_RUSSIANFEDERATION,
        [Description("RWANDA")]
        Country_RWANDA,
        [Description("SAUDI ARABIA")]
        Country_SAUDIARABIA,
        [Description("SOLOMON ISLANDS")]
        Country_SOLOMONISLANDS,
        [Description("SEYCHELLES")]
        Country_SEYCHELLES,
        [Description("SUDAN")]
        Country_SUDAN,
        [Description("SWEDEN")]
        Country_SWEDEN,
        [Description("SINGAPORE")]
        Country_SINGAPORE,
        [Description("ST. HELENA")]
        Country_STHELENA,
        [Description("SLOVENIA")]
        Country_SLOVENIA,
        [Description("SVALBARD & JAN MAYEN ISLANDS")]
        Country_SVALBARDJANMAYENISLANDS,
        [Description("SLOVAK REPUBLIC")]
        Country_SLOVAKREPUBLIC,
        [Description("SIEZRA LEONE")]
        Country_SIEZRALEONE,
        [Description("SAN MARINO")]
        Country_SANMARINO,
        [Description("SENEGAL")]
        Country_SENEGAL,
        [Description("SOMALIA")]
        Country_SOMALIA,
        [Description("SURINAME")]
        Country_SURINAME,
        [Description("SAO TOME AND PRINCIPE")]
        Country_SAOTOMEANDPRINCIPE,
        [Description("USSR (FORMER)")]
        Country_USSRFORMER,
        [Description("EL SALVADOR")]
        Country_ELSALVADOR,
        [Description("SYRIA")]
        Country_SYRIA,
        [Description("SWAZILAND")]
        Country_SWAZILAND,
        [Description("TURKS AND CAICOS ISLANDS")]
        Country_TURKSANDCAICOSISLANDS,
        [Description("CHAD")]
        Country_CHAD,
        [Description("FRENCH SOUTHERN TERRITORIES")]
        Country_FRENCHSOUTHERNTERRITORIES,
        [Description("TOGO")]
        Country_TOGO,
        [Description("THAILAND")]
        Country_THAILAND,
        [Description("TAJIKISTAN")]
        Country_TAJIKISTAN,
        [Description("TOKELAU")]
        Country_TOKELAU,
        [Description("TURKMENISTAN")]
        Country_TURKMENISTAN,
        [Description("TUNISIA")]
        Country_TUNISIA,
        [Description("TONGA")]
        Country_TONGA,
        [Description("EAST TIMOR")]
        Country_EASTTIMOR,
        [Description("TURKEY")]
        Country_TURKEY,
        [Description("TRINIDAD AND TOBAGO")]
        Country_TRINIDADANDTOBAGO,
        [Description("TUVALU")]
        Country_TUVALU,
        [Description("TAIWAN")]
        Country_TAIWAN,
        [Description("TANZANIA")]
        Country_TANZANIA,
        [Description("UKRAINE")]
        Country_UKRAINE,
        [Description("UGANDAR")]
        Country_UGANDA,
        /// <summary>
        /// Country_UNITEDKINGDOM and Country_GREATBRITAINUK are two members with two values. UK
        /// aliases this one and GB aliases the other.
        /// </summary>
        [Description("UNITED KINGDOM")]
        Country_UNITEDKINGDOM,
        [Description("US MINOR OUTLYING ISLANDS")]
        Country_USMINOROUTLYINGISLANDS,
        [Description("UNITED STATES ")]
        Country_UNITEDSTATES,
        [Description("URUGUAY")]
        Country_URUGUAY,
        [Description("UZBEKISTAN")]
        Country_UZBEKISTAN,
        [Description("VATICAN CITY STATE (HOLY SEE)")]
        Country_VATICANCITYSTATEHOLYSEE,
        [Description("SAINT VINCENT & THE GRENADINES")]
        Country_SAINTVINCENTTHEGRENADINES,
        [Description("VENEZUELA")]
        Country_VENEZUELA,
        [Description("BRITISH VIRGIN ISLANDS")]
        Country_BRITISHVIRGINISLANDS,
        [Description("VIRGIN ISLANDS (U.S.)")]
        Country_VIRGINISLANDSUS,
        [Description("VIET NAM")]
        Country_VIETNAM,
        [Description("VANUATU")]
        Country_VANUATU,
        [Description("WALLIS AND FUTUNA ISLANDS")]
        Country_WALLISANDFUTUNAISLANDS,
        [Description("SAMOA")]
        Country_SAMOA,
        [Description("YEMEN")]
        Country_YEMEN,
        [Description("MAYOTTE")]
        Country_MAYOTTE,
        [Description("SERBIA AND MONTENEGRO (FORMER)")]
        Country_SERBIAANDMONTENEGROFORMER,
        [Description("SOUTH AFRICA")]
        Country_SOUTHAFRICA,
        [Description("ZAMBIA")]
        Country_ZAMBIA,
        [Description("(ZAIRE) SEE CD CONGO, DEMOCRATIC REPUBLIC")]
        Country_ZAIRESEECDCONGODEMOCRATICREPUBLIC,
        /// <summary>
        /// Country_ZIMBABWE closes the count at ...647. PackUnit_Ampoule below is pinned to ...648,
        /// so a country added anywhere above without renumbering would make the last country and
        /// PackUnit_Ampoule share a value.
        /// </summary>
        [Description("ZIMBABWE")]
        Country_ZIMBABWE,


        #endregion

        #region ZambiaPackUnits

        #region EfrisPackUnits
        /// <summary>
        /// PackUnit_Ampoule pins ...648, and the 51 pack units after it count to PackUnit_TAN at
        /// ...699. The nested region lines around this block and the next one have no effect on
        /// values; counting runs straight on across them.
        /// </summary>
        [Description("Ampoule")]
        PackUnit_Ampoule = 10009100000648,
        [Description("Barrel")]
        PackUnit_Barrel,
        [Description("Bottle crate")]
        PackUnit_Bottlecrate,
        [Description("Bundle_BE")]
        PackUnit_Bundle_BE,
        [Description("Balloon, non-protected")]
        PackUnit_Balloonnonprotected,
        [Description("Bag_BG")]
        PackUnit_Bag_BG,
        [Description("Bucket")]
        PackUnit_Bucket,
        [Description("Basket")]
        PackUnit_Basket,
        [Description("Bale")]
        PackUnit_Bale,
        [Description("Bottle, protected cylindrical")]
        PackUnit_Bottleprotectedcylindrical,
        [Description("Bar")]
        PackUnit_Bar,
        [Description("Bottle, bulbous")]
        PackUnit_Bottlebulbous,
        [Description("Bag_BZ")]
        PackUnit_Bag_BZ,
        [Description("Can")]
        PackUnit_Can,
        [Description("Chest")]
        PackUnit_Chest,
        [Description("Coffin")]
        PackUnit_Coffin,
        [Description("Coil")]
        PackUnit_Coil,
        [Description("Wooden Box, Wooden Case")]
        PackUnit_WoodenBoxWoodenCase,
        [Description("Cassette")]
        PackUnit_Cassette,
        [Description("Carton")]
        PackUnit_Carton,
        [Description("Container")]
        PackUnit_Container,
        [Description("Cylinder")]
        PackUnit_Cylinder,
        [Description("Drum")]
        PackUnit_Drum,
        [Description("Extra Countable Item")]
        PackUnit_ExtraCountableItem,
        [Description("Hand Baggage")]
        PackUnit_HandBaggage,
        [Description("Ingots")]
        PackUnit_Ingots,
        [Description("Jar")]
        PackUnit_Jar,
        [Description("Jug")]
        PackUnit_Jug,
        [Description("Jerry CAN Cylindrical")]
        PackUnit_JerryCANCylindrical,
        [Description("Canester")]
        PackUnit_Canester,
        [Description("Logs, in bundle/bunch/truss")]
        PackUnit_Logsinbundlebunchtruss,
        /// <summary>
        /// PackUnit_Net is ...679. PACKAGINGUNIT_NET and PACKAGINGUNIT_NETTING near the end are
        /// both set to it, so three names share this value, while PackUnit_Netlon keeps its own
        /// ...719.
        /// </summary>
        [Description("Net")]
        PackUnit_Net,
        [Description("Non-Exterior Packaging Unit ")]
        PackUnit_NonExteriorPackagingUnit,
        [Description("Poddon")]
        PackUnit_Poddon,
        [Description("Plate")]
        PackUnit_Plate,
        [Description("Pipe")]
        PackUnit_Pipe,
        [Description("Pilot")]
        PackUnit_Pilot,
        [Description("Traypack")]
        PackUnit_Traypack,
        [Description("Reel")]
        PackUnit_Reel,
        [Description("Roll")]
        PackUnit_Roll,
        [Description("Rods, in bundle/bunch/truss")]
        PackUnit_Rodsinbundlebunchtruss,
        [Description("Skeletoncase")]
        PackUnit_Skeletoncase,
        [Description("Tank, cylindrical")]
        PackUnit_Tankcylindrical,
        [Description("Bulk,gas(at 1031 mbar 15 oC)")]
        PackUnit_Bulkgasat1031mbar15oC,
        [Description("Bulk,liquid(at normal temperature/pressure)")]
        PackUnit_Bulkliquidatnormaltemperaturepressure,
        [Description("Bulk, solid, large particles(nodules) ")]
        PackUnit_Bulksolidlargeparticlesnodules,
        [Description("Bulk, gas (liquefied at abnormal temperature/pressure)")]
        PackUnit_Bulkgasliquefiedatabnormaltemperaturepressure,
        [Description("Bulk, solid, granular nparticles(grains)")]
        PackUnit_Bulksolidgranularparticlesgrains,
        [Description("Extra Bulk Item")]
        PackUnit_ExtraBulkItem,
        [Description("Bulk, fine particles(powder)")]
        PackUnit_Bulkfineparticlespowder,
        [Description("Mills")]
        PackUnit_Mills,
        /// <summary>
        /// PackUnit_TAN is ...699. PACKAGINGUNIT_TAN repeats the value with a different text.
        /// </summary>
        [Description("TAN")]
        PackUnit_TAN,
        #endregion

        #region ZambiaPACK_UNITS
        /// <summary>
        /// PackUnit_BlackLug has no initializer and is ...700 only because PackUnit_TAN precedes
        /// it. The 37 members after it count to PackUnit_Wraped at ...737, directly below
        /// Refund_MissingQuantity's pinned ...738. Adding a pack unit in either block without
        /// changing that pin would make PackUnit_Wraped and Refund_MissingQuantity share a value.
        /// </summary>
        [Description("Black Lug")]
        PackUnit_BlackLug,
        [Description("Bin")]
        PackUnit_Bin,
        [Description("Bottle")]
        PackUnit_Bottle,
        [Description("Bouquet")]
        PackUnit_Bouquet,
        [Description("Bowl")]
        PackUnit_Bowl,
        [Description("Box")]
        PackUnit_Box,
        [Description("Budget Bag")]
        PackUnit_BudgetBag,
        [Description("Bulk Pack")]
        PackUnit_BulkPack,
        [Description("Bunch")]
        PackUnit_Bunch,
        [Description("Bundle_CLEA")]
        PackUnit_Bundle_CLEA,
        [Description("Clear Lid")]
        PackUnit_ClearLid,
        /// <summary>
        /// PackUnit_Each_EA (...711) and PackUnit_Each_EACH (...712) are separate values with
        /// near-identical texts. PACKAGINGUNIT_EA and PACKAGINGUNIT_EACH in the long counted run
        /// are two more values, not aliases of these.
        /// </summary>
        [Description("Each_EA")]
        PackUnit_Each_EA,
        [Description("Each_EACH")]
        PackUnit_Each_EACH,
        [Description("Economy Bag")]
        PackUnit_EconomyBag,
        [Description("Econo Poc Sell")]
        PackUnit_EconoPocSell,
        [Description("Green Lugs")]
        PackUnit_GreenLugs,
        [Description("Karripoc")]
        PackUnit_Karripoc,
        [Description("Labels")]
        PackUnit_Labels,
        [Description("Mesh")]
        PackUnit_Mesh,
        [Description("Netlon")]
        PackUnit_Netlon,
        [Description("Per Kilogram")]
        PackUnit_PerKilogram,
        [Description("PACK")]
        PackUnit_PACK,
        [Description("PCRT")]
        PackUnit_PCRT,
        [Description("Pilpac")]
        PackUnit_Pilpac,
        [Description("Pocket")]
        PackUnit_Pocket,
        [Description("Poc Sell")]
        PackUnit_PocSell,
        [Description("Poly Bags")]
        PackUnit_PolyBags,
        [Description("Pots")]
        PackUnit_Pots,
        [Description("Prepack")]
        PackUnit_Prepack,
        [Description("Pun DTray")]
        PackUnit_PunDTray,
        [Description("Punnet - Packaging")]
        PackUnit_PunnetPackaging,
        [Description("Sleeve")]
        PackUnit_Sleeve,
        [Description("Sock")]
        PackUnit_Sock,
        [Description("Tray")]
        PackUnit_Tray,
        [Description("Tray Sell")]
        PackUnit_TraySell,
        [Description("TUB")]
        PackUnit_TUB,
        [Description("Unwrap")]
        PackUnit_Unwrap,
        [Description("Wraped")]
        PackUnit_Wraped,
        #endregion

        #endregion
        #region Credit Notes  Reasons
        /// <summary>
        /// Refund_MissingQuantity pins ...738, and twelve more members count to Refund_OtherReason
        /// at ...750. Every Refund_ member has a REFUND_REASON_ alias near the end with the same
        /// text. REFUND_REASON on its own is a separate counted value.
        /// </summary>
        [Description("Missing Quantity")]
        Refund_MissingQuantity = 10009100000738,
        [Description("Missing Item")]
        Refund_MissingItem,
        [Description("Damaged")]
        Refund_Damaged,
        [Description("Wasted")]
        Refund_Wasted,
        [Description("Raw Material Shortage")]
        Refund_RawMaterialShortage,
        [Description("Refund")]
        Refund_Refund,
        [Description("Wrong Customer TPIN")]
        Refund_WrongCustomerTPIN,
        [Description("Wrong Customer name")]
        Refund_WrongCustomername,
        [Description("Wrong Amount/price")]
        Refund_WrongAmountprice,
        [Description("Wrong Quantity")]
        Refund_WrongQuantity,
        [Description("Wrong Item(s)")]
        Refund_WrongItems,
        [Description("Wrong tax type")]
        Refund_Wrongtaxtype,
        [Description("Other Reason")]
        Refund_OtherReason,
        #endregion

        #region ZambiaZRAUnits

        /// <summary>
        /// ZRAUnits_Pair_4B pins ...751, and 42 units count to ZRAUnits_Yard at ...793, one below
        /// GBP's pinned ...794. The unprefixed Pair_4B, Barrel, Block, Yard and similar members
        /// further down are separate counted values.
        /// </summary>
        [Description("Pair_4B")]
        ZRAUnits_Pair_4B = 10009100000751,
        [Description("Cap")]
        ZRAUnits_Cap,
        [Description("Barrel")]
        ZRAUnits_Barrel,
        /// <summary>
        /// ZRAUnits_Bundle is ...754, the value PACKAGINGUNIT_BUNDLE aliases. PackUnit_Bundle_BE
        /// (...651) and PackUnit_Bundle_CLEA (...709) are not tied to that alias.
        /// </summary>
        [Description("Bundle")]
        ZRAUnits_Bundle,
        /// <summary>
        /// ZRAUnits_Bag_BG is ...755 and PackUnit_Bag_BG is ...653, while the bare Bag_BG opens the
        /// long counted run at ...831. That makes three members with similar names and three
        /// values.
        /// </summary>
        [Description("Bag_BG")]
        ZRAUnits_Bag_BG,
        [Description("Block")]
        ZRAUnits_Block,
        [Description("BLL Barrel")]
        ZRAUnits_BLLBarrel,
        [Description("Box_BX")]
        ZRAUnits_Box_BX,
        [Description("Can_CA")]
        ZRAUnits_Can_CA,
        [Description("Cell")]
        ZRAUnits_Cell,
        [Description("Centimetre")]
        ZRAUnits_Centimetre,
        [Description("CARAT")]
        ZRAUnits_CARAT,
        [Description("Drum")]
        ZRAUnits_Drum,
        [Description("Dozen")]
        ZRAUnits_Dozen,
        [Description("Gallon")]
        ZRAUnits_Gallon,
        [Description("Gram")]
        ZRAUnits_Gram,
        [Description("Gross")]
        ZRAUnits_Gross,
        [Description("Kilo-Gramme")]
        ZRAUnits_KiloGramme,
        [Description("kilometre")]
        ZRAUnits_kilometre,
        [Description("kilowatt")]
        ZRAUnits_kilowatt,
        [Description("Litre_L")]
        ZRAUnits_Litre_L,
        [Description("Pound")]
        ZRAUnits_Pound,
        [Description("link")]
        ZRAUnits_link,
        [Description("Litre_LTR")]
        ZRAUnits_Litre_LTR,
        [Description("Metre_M")]
        ZRAUnits_Metre_M,
        [Description("Square Metre")]
        ZRAUnits_SquareMetre,
        [Description("Cubic Metre")]
        ZRAUnits_CubicMetre,
        [Description("Milligram")]
        ZRAUnits_Milligram,
        [Description("Metre_MTR")]
        ZRAUnits_Metre_MTR,
        [Description("Megawatt hour (1000 kW.h)")]
        ZRAUnits_Megawatthour1000kWh,
        [Description("Number")]
        ZRAUnits_Number,
        [Description("Part Per Thousand")]
        ZRAUnits_PartPerThousand,
        [Description("Packet")]
        ZRAUnits_Packet,
        [Description("Plate")]
        ZRAUnits_Plate,
        [Description("Pair_PR")]
        ZRAUnits_Pair_PR,
        [Description("Reel")]
        ZRAUnits_Reel,
        [Description("Roll")]
        ZRAUnits_Roll,
        [Description("Set_SET")]
        ZRAUnits_Set,
        [Description("Sheet")]
        ZRAUnits_Sheet,
        [Description("Tonne (metric ton)")]
        ZRAUnits_Tonnemetricton,
        [Description("Tube")]
        ZRAUnits_Tube,
        [Description("Pieces/item [Number]")]
        ZRAUnits_PiecesitemNumber,
        [Description("Yard")]
        ZRAUnits_Yard,
        #endregion

     #region RCM Tax

        /// <summary>
        /// RCMCGSTAC pins ...797, equal to the count after EUR (...796), and the SGST and IGST
        /// accounts count to ...798 and ...799. CGSTRCMPAYABLE, SGSTRCMPAYABLE and IGSTRCMPAYABLE
        /// in the 10010100 series are separate values.
        /// </summary>
        [Description("RCM CGST A/C")]
        RCMCGSTAC = 10009100000797,
        [Description("RCM SGST A/C")]
        RCMSGSTAC,
        [Description("RCM IGST A/C")]
        RCMIGSTAC,

        #endregion

     



        #region VatRefundReasonss
        /// <summary>
        /// ZRAWrongquantityinvoiced pins ...800, and three more members count to ZRAOtherspecify at
        /// ...803. They are separate from the Refund_ reasons even where the wording overlaps.
        /// </summary>
        [Description("Wrong quantity invoiced")]
        ZRAWrongquantityinvoiced = 10009100000800,
        [Description("Wrong invoice amount")]
        ZRAWronginvoiceamount,
        [Description("Omitted item")]
        ZRAOmitteditem,
        [Description("Other [specify]")]
        ZRAOtherspecify,
        #endregion

        #region ValueAdded_Tax_Refund_Status

        /// <summary>
        /// ZRAApproved is ...804 and ZRACancelled is ...805. UPIAccId3 follows them in value at
        /// ...806.
        /// </summary>
        [Description("Approved")]
        ZRAApproved = 10009100000804,
        [Description("Cancelled")]
        ZRACancelled,

        #endregion

        #region UPI Tally
        /// <summary>
        /// UPIAccId2 is pinned to ...194, far below its neighbours, and fills the one value between
        /// Soc_AllOrnaments (...193) and Composition (...195). UPIAccId3 then jumps to ...806, and
        /// UPIAccId4 counts to ...807. CurrentFiYear is 10010100000194: it ends in the same digits,
        /// but it is in the other series, so the two are not equal.
        /// </summary>
        [Description("UPI A/C2")]
        UPIAccId2 = 10009100000194,
        [Description("UPI A/C3")]
        UPIAccId3 = 10009100000806,
        [Description("UPI A/C4")]
        UPIAccId4,
        #endregion

        #region RoleTypes_Custom

        /// <summary>
        /// UserConfigRole is ...808, repeated by _10009100000808 at the end with the same text.
        /// </summary>
        [Description("User Config Role")]
        UserConfigRole = 10009100000808,

        #endregion

        #region BarcodePriceTypes_Custom

        /// <summary>
        /// AllBarcodePriceTypes pins ...809, and RSP, WSP and MRP count to ...810 through ...812.
        /// BarcodePriceTypes_OSP is declared in the next region and valued ...814, so the
        /// price-type members do not form one contiguous range.
        /// </summary>
        [Description("All Barcode Price Types")]
        AllBarcodePriceTypes = 10009100000809,

        [Description("RSP")]
        BarcodePriceTypes_RSP,

        [Description("WSP")]
        BarcodePriceTypes_WSP,

        [Description("MRP")]
        BarcodePriceTypes_MRP,

        #endregion

        #region SubLedgers
        /// <summary>
        /// AllSubLedgers pins ...813, and BarcodePriceTypes_OSP (...814) and AllHamalis (...815)
        /// count on from it. OSP's value therefore depends on this region's order, not on the
        /// price-type region's.
        /// </summary>
        [Description("All SubLedgers")]
        AllSubLedgers = 10009100000813,
        [Description("OSP")]
        BarcodePriceTypes_OSP,
        [Description("All Hamalis")]
        AllHamalis,
        #endregion

        #region FollowUpMode_FollowUp
        /// <summary>
        /// The six follow-up members run from the pinned ...816 to ...821, with an All member and a
        /// Default member for each kind in turn.
        /// </summary>
        [Description("All Followup Modes")]
        AllFollowupModes = 10009100000816,
        [Description("Default Followup Mode")]
        DefaultFollowupMode,
        [Description("All Followup Results")]
        AllFollowupResults,
        [Description("Default Followup Result")]
        DefaultFollowupResult,
        [Description("All Followup Types")]
        AllFollowupTypes,
        [Description("Default Followup Type")]
        DefaultFollowupType,
        #endregion

        #region ProductDiscSchemeTypes

        /// <summary>
        /// The four discount-scheme members run from the pinned ...822 to FreeQtyByQty at ...825.
        /// AmtWiseDiscount, QtyWiseDiscount and AmtWiseFreeProduct in the 10010100 series are
        /// separate values.
        /// </summary>
        [Description("Disc Rate By Qty Based")]
        DiscRateByQtyBased = 10009100000822,

        [Description("Disc Amount Per Qty Based")]
        DiscAmountPerQtyBased,

        [Description("Disc Rate By Line Product Gross Value")]
        DiscRateByLineProductGrossValue,

        [Description("Free Qty By Qty")]
        FreeQtyByQty,



        #endregion

        #region CustomerType

        /// <summary>
        /// AllCustomerCategory is ...826 and DefaultCustomerCategory is ...827.
        /// Default_Customer_Category, Group_Customer_Category and mstCustomerCategory further down
        /// are separate counted values.
        /// </summary>
        [Description("All Customer Category")]
        AllCustomerCategory = 10009100000826,
        [Description("Default Customer Category")]
        DefaultCustomerCategory,


        #endregion

        #region ReportFilters_Custom
        /// <summary>
        /// AllStockAccounts is ...828, a one-member region. The value is pinned, though counting
        /// after DefaultCustomerCategory gives the same.
        /// </summary>
        [Description("All Stock Accounts")]
        AllStockAccounts = 10009100000828,
        #endregion

        /// <summary>
        /// BatchWithMultiUnits (...829) and BatchBarcodeWithExpiry (...830) sit outside any region.
        /// BatchBarcodeWithExpiry is the last member before the long counted run, so its value is
        /// the base that run counts from.
        /// </summary>
        [Description("Batch With Multi Units")]
        BatchWithMultiUnits = 10009100000829,
        [Description("Batch Barcode With Expiry")]
        BatchBarcodeWithExpiry,

        // Named by the setup and release-update parts.
        Bag_BG,
        /// <summary>
        /// Bag_BG, just above, is ...831 by counting from BatchBarcodeWithExpiry. Every member from
        /// there to YDS has no initializer, so BankCustomer is ...832 and each later line adds one,
        /// with or without a description. No member outside this run uses ...831 or higher in the
        /// 10009100 series, so none of these values repeats elsewhere. Most of these members carry
        /// no DescriptionAttribute, so reading that attribute from them finds none. Inserting or
        /// removing a line here changes every value below it, up to YDS.
        /// </summary>
        BankCustomer,
        BarcodePriceA,
        BarcodePriceB,
        BarcodePriceC,
        Barrel,
        BenefitEmployee,
        BenefitEmployee_Employer,
        BenefitEmployer,
        BenefitTypeMedical,
        BenefitTypeRegular,
        BenefitTypeSpecial,
        BenefitTypeTransport,
        BLL_Barrel,
        Block,
        Box_BX,
        Brand,
        Bundle,
        ByProduct,
        Can_CA,
        CAP,
        CARAT,
        Cell,
        Centimetre,
        /// <summary>
        /// CnG_Accounts_Receivable_Control_Account is ...855, the 25th member of the run, and the
        /// CnG_ names through CnG_Standard_Rate_Zero_Rated follow one by one. Their values have no
        /// relation to the Standard, Exempt and ZeroRate members earlier, despite the overlapping
        /// wording.
        /// </summary>
        CnG_Accounts_Receivable_Control_Account,
        CnG_Asset_Buildings,
        CnG_Asset_Fixed_Asset,
        CnG_Asset_Investment_Property,
        CnG_Asset_Land,
        CnG_Asset_Other_Assets,
        CnG_Cash_Control_Account,
        CnG_Contra_Accounts_Payable,
        CnG_Contra_Accounts_Receivable,
        CnG_Contra_Asset_Depreciation_Account,
        CnG_Contra_Expense_Depreciation_Account,
        CnG_CONTRA_LEASES_DISPOSALS_ACCOUNT,
        CnG_CONTRA_LEASES_GRANTED_ACCOUNT,
        CnG_CONTRA_OTHER_ASSETS_REVENUE_ACCOUNT,
        CnG_Contra_Other_Revenue,
        CnG_Contra_Stock_Issued_Not_Invoiced_Account,
        CnG_Contra_Stock_Issued_Not_Invoiced_Control_Account_Sales_Returns,
        CnG_Contra_Stock_Received_Not_Invoiced_Account,
        CnG_Contra_Stock_Received_Not_Invoiced_Control_Account_Purchase_Returns,
        CnG_CONTRA_ZRA_REFUNDS_CONTROL_ACCOUNT,
        CnG_Standard_Rate_16_5,
        CnG_Standard_Rate_17_5,
        CnG_Standard_Rate_Exempt_by_other_Government_Act,
        CnG_Standard_Rate_Municipal_Service_Exempt,
        CnG_Standard_Rate_Out_of_Scope,
        CnG_Standard_Rate_Zero_Rated,
        ColdRack,
        /// <summary>
        /// CR is ...882 by count, not Country_COSTARICA's ...444, because it has a country text but
        /// no initializer, unlike AC and the other two-letter aliases further down. FX, MH, PG, UG
        /// and US below are built the same way.
        /// </summary>
        [Description("COSTA RICA")]
        CR,
        CubicMetre,
        Currencies,
        Customer,
        DateFilter,
        Day,
        DbtNotMthdMngrAprvl,
        DbtNotMthdNoNeedMngrAprvl,
        DbtNotMthdProdMngrAprvl,
        DbtNotMthdProdNoNeedMngrAprvl,
        DeductionSalaryRelated,
        Department,
        Dozen,
        Drum,
        EarningNotPaid,
        EarningPaid,
        EntitlementBasisAtAnyTime,
        EntitlementBasisInAdvance,
        EntitlementBasisProRata,
        FinishedProduct,
        FuelStatusInHouse,
        FuelStatusInTransit,
        FuelStatusIssued,
        FuelStatusManualReceipt,
        [Description("FRANCE, METROPOLITAN")]
        FX,
        Gallon,
        Gram,
        Gross,
        GroupBenefitCategory,
        GroupCostCenter,
        GroupDepartment,
        GroupDesignation,
        GroupEntitlementBasis,
        GroupFuelStatus,
        GroupLocalNationality,
        GroupMedicalProvider,
        GroupOvertimeType,
        GroupPayrollType,
        GroupResignationType,
        GroupRole,
        GroupScheduleSlot,
        GroupTeam,
        Hourly,
        ImportStatusNotFound,
        ImportStatusUpdated,
        KeyCustomer,
        KiloGramme,
        kilometre,
        kilowatt,
        LeaveTypeDays,
        LeaveTypeHours,
        LeaveTypesGroupAccrual,
        link,
        Litre_L,
        Litre_LTR,
        MasterServiceTypeMajor,
        MasterServiceTypeMinor,
        MasterServiceTypeSchedule,
        Megawatthour,
        /// <summary>
        /// These five METHODOFPAYMENT_ members get counted values in this run. Only
        /// METHODOFPAYMENT_CASH, METHODOFPAYMENT_CASHCREDIT and METHODOFPAYMENT_CREDIT, declared
        /// later, alias existing members. So METHODOFPAYMENT_BANKCHECKPAYMENT is not BANKCHECK
        /// (...391), and METHODOFPAYMENT_MOBILEMONEY is not MOBILEMONEY (...393).
        /// </summary>
        [Description("BANK CHECK PAYMENT")]
        METHODOFPAYMENT_BANKCHECKPAYMENT,
        [Description("PAYMENT USING CARD")]
        METHODOFPAYMENT_CREDITCARD,
        [Description("ANY TRANSACTION USING MOBILE MONEY SYSTEM")]
        METHODOFPAYMENT_MOBILEMONEY,
        [Description("OTHER MEANS OF PAYMENT")]
        METHODOFPAYMENT_OTHERS,
        [Description(" ")]
        METHODOFPAYMENT_RESERVED,
        Metre_M,
        Metre_MTR,
        [Description("MARSHALL ISLANDS")]
        MH,
        Milligram,
        MilliSeconds,
        Minutes,
        Month,
        /// <summary>
        /// The mst-prefixed names continue the count and have no initializers, so each is simply
        /// the previous value plus one. mstAgents is not tied to AllAgents or DefaultAgent, nor
        /// mstBranches to AllBranches.
        /// </summary>
        mstAgents,
        mstBankAccounts,
        mstBranches,
        mstBranchZones,
        mstBrand,
        mstCapital,
        mstCashFlowExchangeRateType,
        mstCashInHand,
        mstCentralSalesTaxAt0Percent,
        mstCentralSalesTaxAt15Percent,
        mstCentralSalesTaxAt2Percent,
        mstCentralSalesTaxAt3Percent,
        mstColor,
        mstCoupons,
        mstCurrancy,
        mstCustomerCategory,
        mstEmployees,
        mstFinancialYears,
        mstGstRate_28_0_0,
        mstGstRate_5_0_0,
        mstHsn,
        mstInventoryGroup,
        mstInventoryItems,
        mstInventorySubGroup,
        mstInventorySubType,
        mstInventoryType,
        mstLocations,
        mstMaterialCentre,
        mstOtherIncome,
        mstPdcs,
        mstPriceLists,
        mstPurchase,
        mstReasons,
        mstSales,
        mstSize,
        mstStock,
        mstStorageBins,
        mstStyle,
        mstSundryCreditors,
        mstSuspense,
        mstTaxClasses,
        mstTaxRates,
        mstTransporters,
        mstUnit,
        mstVariant,
        mstvat12Percent,
        mstvat20Percent,
        mstvat40Percent,
        mstvat5Percent,
        mstVoucherTypes,
        /// <summary>
        /// The MST_CURRENCY_ members count on like the rest and are not aliases of USD (...094),
        /// ZAR, ZMW, GBP (...794), CNY or EUR. MST_CURRENCY_EURO and EUR, for example, are
        /// different values.
        /// </summary>
        MST_CURRENCY_CNY,
        MST_CURRENCY_EURO,
        MST_CURRENCY_GBP,
        MST_CURRENCY_USD,
        MST_CURRENCY_ZAR,
        MST_CURRENCY_ZMW,
        NonCashBenefit,
        NonStandardRates,
        NormalRack,
        Number,
        OTTypeDouble,
        OTTypeNone,
        OTTypeRegular,
        /// <summary>
        /// These eleven PACKAGINGUNIT_ members get counted values here, while the later
        /// PACKAGINGUNIT_ members alias PackUnit_ values. So PACKAGINGUNIT_BAG and
        /// PACKAGINGUNIT_BAGBZ share the text "Bag" but not the value: BAG is counted here, and
        /// BAGBZ is PackUnit_Bag_BZ (...660).
        /// </summary>
        [Description("Bag")]
        PACKAGINGUNIT_BAG,
        [Description("Bulk, gas (at 1031 mbar 15°C)")]
        PACKAGINGUNIT_BULKGAS,
        [Description("A group of items bound or packaged together.")]
        PACKAGINGUNIT_BUND,
        [Description("cigarette Mills")]
        PACKAGINGUNIT_CIGARETTEMILLS,
        /// <summary>
        /// PACKAGINGUNIT_EA and PACKAGINGUNIT_EACH are counted here. They are not aliases of
        /// PackUnit_Each_EA (...711) or PackUnit_Each_EACH (...712).
        /// </summary>
        [Description("Indicates individual units or items.")]
        PACKAGINGUNIT_EA,
        [Description("Similar to EA, denotes individual units or items.")]
        PACKAGINGUNIT_EACH,
        [Description("Refers to an economical or budget-friendly pocket for selling items.")]
        PACKAGINGUNIT_ECONOMYPOCKET,
        [Description("Indicates pricing or packaging based on weight in kilograms.")]
        PACKAGINGUNIT_PERKG,
        [Description("A small container or compartment.")]
        PACKAGINGUNIT_POC,
        [Description("Refers to a tray or container specifically designed for selling items.")]
        PACKAGINGUNIT_TRAYSELLING,
        [Description("Indicates items that are wrapped or packaged.")]
        PACKAGINGUNIT_WRAPPED,
        Packet,
        Pair_4B,
        Pair_PR,
        PartPerThousand,
        PayComponentGroupAddition,
        PayComponentGroupBusinessUsage,
        Payment,
        [Description("PAPUA NEW GUINEA")]
        PG,
        Pieces_item_Number,
        Plate,
        Pound,
        PriceA1,
        PriceB1,
        PriceBand,
        PriceC1,
        ProductClassGroup,
        ProductClassParent,
        Reel,
        REFUND_REASON,
        ResignationTypeResignation,
        ResignationTypeTermination,
        RetailCustomer,
        Roll,
        ScheduleSlotAll,
        Seconds,
        ServiceWithoutStock,
        Set_SET,
        Sheet,
        SquareMetre,
        StandardRates,
        Supplier,
        TaxClasses,
        TaxTypes,
        TimeFilter,
        TonneMetricTon,
        TransportUndertaking,
        Tube,
        /// <summary>
        /// UG is counted like CR, because Country_UGANDA has no two-letter alias. UgangaCurrency
        /// (...208) and UgShilling are further, separate values.
        /// </summary>
        [Description("UGANDA")]
        UG,
        Uom,
        [Description("UNITED STATES")]
        US,
        Week,
        Yard,
        Year,
        ZRA_Units,
        /// <summary>
        /// The B2BAccID_ members count on here with no initializers. They are not aliases of
        /// CGSTInputAC, RoundoffAccId, UPIAccId and the similar members whose names they echo.
        /// </summary>
        B2BAccID_CGST_INPUT,
        B2BAccID_CGST_OUTPUT,
        B2BAccID_Card,
        B2BAccID_Cash,
        B2BAccID_Cess_INPUT,
        B2BAccID_Cess_OUTPUT,
        B2BAccID_Disc,
        B2BAccID_IGST_INPUT,
        B2BAccID_IGST_OUTPUT,
        B2BAccID_Purchase,
        B2BAccID_Round,
        B2BAccID_SGST_INPUT,
        B2BAccID_SGST_OUTPUT,
        B2BAccID_Sales,
        B2BAccID_UPI1,
        B2BAccID_UPI2,
        B2BAccID_UPI3,
        B2BAccID_UPI4,
        B2BAgent,
        B2BBin01,
        B2BBin02,
        B2BBin03,
        B2BCatId01,
        B2BDefaultExecutiveId,
        B2BDefaultLoginExecutiveId,
        B2BDefaultTaxClassId,
        B2BDefaultVoucherTypeId,
        B2BLocationId,
        B2BPriceListId,
        B2BStoreId,
        B2BUnitId1,
        B2BUnitId2,
        B2BUserType,
        B2BZoneId,
        B2CWithTinNo,
        B2FB2CWithoutTinNoD07C,
        /// <summary>
        /// The bare unit codes BAG through YDS, interleaved with other names, count on in this run
        /// and do not alias the FI_ codes; BAG is not FI_BAGBAGS (...296).
        /// </summary>
        BAG,
        BAL,
        BDL,
        BKL,
        BOU,
        BOX,
        BTL,
        BUN,
        /// <summary>
        /// The BarCode_ symbology names are plain counted values. Nothing in the type relates them
        /// to the barcode policy or barcode product-type members.
        /// </summary>
        BarCode_CODE39,
        BarCode_Code128b,
        BarCode_EAN13_EAN8,
        BarCode_EAN_13,
        BarCode_EAN_8,
        BarCode_ITF,
        BarCode_ITF_UPCA_EAN13_EAN8,
        BarCode_ITF_UPCA_UPCE,
        BarCode_ITF_UPCA_UPCE_EAN13_EAN8,
        BarCode_ITF_UPCE_EAN13_EAN8,
        BarCode_Interleaved2of5,
        BarCode_MSI_Pair,
        BarCode_Standard2of5,
        BarCode_UPCA,
        BarCode_UPCA_UPCE,
        BarCode_UPCE,
        CAN,
        CBM,
        CCM,
        CMS,
        CTN,
        DD,
        DOZ,
        DRM,
        /// <summary>
        /// The underscored Default_ names count on here and are separate from the Default members
        /// in the 10010100 series. Default_Branch is a 10009100 value, while DefaultBranch is
        /// 10010100000070.
        /// </summary>
        Default_Account_For_Stock,
        Default_Bank_Account,
        Default_Branch,
        Default_Branch_Zone,
        Default_Cash_Account,
        Default_Customer_Account,
        Default_Customer_Category,
        Default_ExchangeRate_Type,
        Default_Executive,
        Default_Location,
        Default_Price_List,
        Default_Product,
        Default_Product_Brand,
        Default_Product_Category,
        Default_Product_Color,
        Default_Product_Size,
        Default_Product_Style,
        Default_Product_SubCategory,
        Default_Product_SubType,
        Default_Product_Type,
        Default_Product_Variant,
        Default_Purchase_Account,
        Default_Reason,
        Default_Sales_Account,
        Default_Sales_Agent,
        Default_StorageBin_Damaged,
        Default_StorageBin_Normal,
        Default_StorageBin_Transit,
        Default_Supplier_Account,
        Default_UserRole,
        Default_VoucherType,
        Default_transporter,
        DevCompany_Default_PurchaseReturn_Account,
        DevCompany_Default_SalesReturn_Account,
        ECS,
        GGK,
        GMS,
        GRS,
        GYD,
        Group_Customer_Category,
        Inter_Branch_Account,
        IsControlAc,
        KGS,
        KLR,
        KME,
        LTR,
        LoyaltiCardScheme1,
        LoyaltiCardScheme2,
        LoyaltiCardScheme3,
        MLT,
        MTR,
        MTS,
        /// <summary>
        /// NOS differs from Nos (10010100000052) only in case, so both names can exist. Enum.Parse
        /// with ignoreCase true has two matches for "nos" with different values and returns one of
        /// them.
        /// </summary>
        NOS,
        NearestDown,
        NearestUp,
        NearestWhole,
        OTH,
        OnHand,
        Opening_Balances_Control_Account,
        OwnedStockTransit,
        PAC,
        PCS,
        PDChq,
        PRS,
        Profit_Loss_Account,
        QTL,
        ROL,
        RackCategoryBox01,
        RackCategoryBox02,
        RackCategoryBox03,
        Restricted_StockTransfer_DBGodown_Damaged,
        Restricted_StockTransfer_DBGodown_Normal,
        Restricted_StockTransfer_DBGodown_Transit,
        RoundDownWhole,
        RoundUpWhole,
        SET,
        SQF,
        SQMS,
        SQYS,
        Stock_In_Hand,
        TBS,
        TGM,
        THD,
        TON,
        TUB,
        ThirdPartyTransit,
        UGS,
        UNT,
        USDollar,
        UgShilling,
        UnderClearance,
        Unit,
        YDS,
        /// <summary>
        /// From AC to the end, every member has an initializer, so declaration order no longer sets
        /// values. AC is Country_ASCENSIONISLAND (...396) with the same text. A member added below
        /// without an initializer would take the previous value plus one; placed right after AC it
        /// would be ...397, which Country_ANDOZRA and AD already hold.
        /// </summary>
        [Description("ASCENSION ISLAND")]
        AC = Country_ASCENSIONISLAND,
        [Description("ANDOZRA")]
        AD = Country_ANDOZRA,
        [Description("UNITED ARAB EMIRATES")]
        AE = Country_UNITEDARABEMIRATES,
        [Description("ANTIGUA AND BARBUDA")]
        AG = Country_ANTIGUAANDBARBUDA,
        [Description("ANGUILLA")]
        AI = Country_ANGUILLA,
        [Description("ALBANIA")]
        AL = Country_ALBANIA,
        [Description("ARMENIA")]
        AM = Country_ARMENIA,
        [Description("NETHERLANDS ANTILLES")]
        AN = Country_NETHERLANDSANTILLES,
        [Description("ANGOLA")]
        AO = Country_ANGOLA,
        [Description("ANTARCTICA")]
        AQ = Country_ANTARCTICA,
        [Description("ARGENTINA")]
        AR = Country_ARGENTINA,
        [Description("AMERICAN SAMOA")]
        AS = Country_AMERICANSAMOA,
        [Description("AUSTRIA")]
        AT = Country_AUSTRIA,
        [Description("AUSTRALIA")]
        AU = Country_AUSTRALIA,
        [Description("ARUBA")]
        AW = Country_ARUBA,
        [Description("ALAND ISLANDS")]
        AX = Country_ALANDISLANDS,
        [Description("AZERBAIJAN")]
        AZ = Country_AZERBAIJAN,
        [Description("BOSNIA AND HERZEGOVINA")]
        BA = Country_BOSNIAANDHERZEGOVINA,
        [Description("BARBADOS")]
        BB = Country_BARBADOS,
        [Description("BANGLADESH")]
        BD = Country_BANGLADESH,
        [Description("BELGIUM")]
        BE = Country_BELGIUM,
        [Description("BURKINA FASO")]
        BF = Country_BURKINAFASO,
        [Description("BULGARIA")]
        BG = Country_BULGARIA,
        [Description("BAHRAIN")]
        BH = Country_BAHRAIN,
        [Description("BURUNDI")]
        BI = Country_BURUNDI,
        [Description("BENIN")]
        BJ = Country_BENIN,
        [Description("BERMUDA")]
        BM = Country_BERMUDA,
        [Description("BRUNEI DARUSSALAM")]
        BN = Country_BRUNEIDARUSSALAM,
        [Description("BOLIVIA")]
        BO = Country_BOLIVIA,
        [Description("BRAZIL")]
        BR = Country_BRAZIL,
        [Description("BAHAMAS")]
        BS = Country_BAHAMAS,
        [Description("BHUTAN")]
        BT = Country_BHUTAN,
        [Description("BOUVET ISLAND")]
        BV = Country_BOUVETISLAND,
        [Description("BOTSWANA")]
        BW = Country_BOTSWANA,
        [Description("BELARUS")]
        BY = Country_BELARUS,
        [Description("BELIZE")]
        BZ = Country_BELIZE,
        [Description("CANADA")]
        CA = Country_CANADA,
        [Description("COCOS (KEELING) ISLANDS")]
        CC = Country_COCOSKEELINGISLANDS,
        [Description("CONGO, DEMOCRATIC REPUBLIC")]
        CD = Country_CONGODEMOCRATICREPUBLIC,
        [Description("CENTRAL AFRICAN REPUBLIC")]
        CF = Country_CENTRALAFRICANREPUBLIC,
        [Description("CONGO")]
        CG = Country_CONGO,
        [Description("SWITZERLAND")]
        CH = Country_SWITZERLAND,
        [Description("COTE DIVOIRE (IVORY COAST)")]
        CI = Country_COTEDIVOIREIVORYCOAST,
        [Description("COOK ISLANDS")]
        CK = Country_COOKISLANDS,
        [Description("CHILE")]
        CL = Country_CHILE,
        [Description("CAMEROON")]
        CM = Country_CAMEROON,
        [Description("CHINA")]
        CN = Country_CHINA,
        [Description("COLOMBIA")]
        CO = Country_COLOMBIA,
        [Description("CZECHOSLOVAKIA (FORMER)")]
        CS = Country_CZECHOSLOVAKIAFORMER,
        [Description("CUBA")]
        CU = Country_CUBA,
        [Description("CAPE VERDE")]
        CV = Country_CAPEVERDE,
        [Description("CHRISTMAS ISLAND")]
        CX = Country_CHRISTMASISLAND,
        [Description("CYPRUS")]
        CY = Country_CYPRUS,
        [Description("CZECH REPUBLIC")]
        CZ = Country_CZECHREPUBLIC,
        [Description("GERMANY")]
        DE = Country_GERMANY,
        [Description("DJIBOUTI")]
        DJ = Country_DJIBOUTI,
        [Description("DENMARK")]
        DK = Country_DENMARK,
        [Description("DOMINICA")]
        DM = Country_DOMINICA,
        [Description("DOMINICAN REPUBLIC")]
        DO = Country_DOMINICANREPUBLIC,
        [Description("ALGERIA")]
        DZ = Country_ALGERIA,
        [Description("ECUADOR")]
        EC = Country_ECUADOR,
        [Description("ESTONIA")]
        EE = Country_ESTONIA,
        [Description("EGYPT")]
        EG = Country_EGYPT,
        [Description("WESTERN SAHARA")]
        EH = Country_WESTERNSAHARA,
        [Description("ERITREA")]
        ER = Country_ERITREA,
        [Description("SPAIN")]
        ES = Country_SPAIN,
        [Description("ETHIOPIA")]
        ET = Country_ETHIOPIA,
        [Description("EUROPEAN UNION")]
        EU = Country_EUROPEANUNION,
        [Description("FINLAND")]
        FI = Country_FINLAND,
        [Description("FIJI")]
        FJ = Country_FIJI,
        [Description("FALKLAND ISLANDS (MALVINAS)")]
        FK = Country_FALKLANDISLANDSMALVINAS,
        [Description("MICRONESIA")]
        FM = Country_MICRONESIA,
        [Description("FAROE ISLANDS")]
        FO = Country_FAROEISLANDS,
        [Description("FRANCE")]
        FR = Country_FRANCE,
        [Description("GABON")]
        GA = Country_GABON,
        [Description("GREAT BRITAIN (UK)")]
        GB = Country_GREATBRITAINUK,
        [Description("GRENADA")]
        GD = Country_GRENADA,
        [Description("GEORGIA")]
        GE = Country_GEORGIA,
        [Description("FRENCH GUIANA")]
        GF = Country_FRENCHGUIANA,
        [Description("GUERNSEY")]
        GG = Country_GUERNSEY,
        [Description("GHANA")]
        GH = Country_GHANA,
        [Description("GIBRALTAR")]
        GI = Country_GIBRALTAR,
        [Description("GREENLAND")]
        GL = Country_GREENLAND,
        [Description("GAMBIA")]
        GM = Country_GAMBIA,
        [Description("GUINEA")]
        GN = Country_GUINEA,
        [Description("GUADELOUPE")]
        GP = Country_GUADELOUPE,
        [Description("EQUATORIAL GUINEA")]
        GQ = Country_EQUATORIALGUINEA,
        [Description("GREECE")]
        GR = Country_GREECE,
        [Description("S. GEORGIA AND S. SANDWICH ISLS.")]
        GS = Country_SGEORGIAANDSSANDWICHISLS,
        [Description("GUAM")]
        GU = Country_GUAM,
        [Description("GUINEA BISSAU")]
        GW = Country_GUINEABISSAU,
        [Description("GUYANA")]
        GY = Country_GUYANA,
        [Description("HONG KONG")]
        HK = Country_HONGKONG,
        [Description("HEARD AND MCDONALD ISLANDS")]
        HM = Country_HEARDANDMCDONALDISLANDS,
        [Description("HONDURAS")]
        HN = Country_HONDURAS,
        [Description("CROATIA (HRVATSKA)")]
        HR = Country_CROATIAHRVATSKA,
        [Description("HAITI")]
        HT = Country_HAITI,
        [Description("HUNGARY")]
        HU = Country_HUNGARY,
        [Description("INDONESIA")]
        ID = Country_INDONESIA,
        [Description("IRELAND")]
        IE = Country_IRELAND,
        [Description("ISRAEL")]
        IL = Country_ISRAEL,
        [Description("ISLE OF MAN")]
        IM = Country_ISLEOFMAN,
        [Description("INDIA")]
        IN = Country_INDIA,
        [Description("BRITISH INDIAN OCEAN TERRITORY")]
        IO = Country_BRITISHINDIANOCEANTERRITORY,
        [Description("IRAQ")]
        IQ = Country_IRAQ,
        [Description("IRAN")]
        IR = Country_IRAN,
        [Description("ICELAND")]
        IS = Country_ICELAND,
        [Description("ITALY")]
        IT = Country_ITALY,
        [Description("JERSEY")]
        JE = Country_JERSEY,
        [Description("JAMAICA")]
        JM = Country_JAMAICA,
        [Description("JORDAN")]
        JO = Country_JORDAN,
        [Description("JAPAN")]
        JP = Country_JAPAN,
        [Description("KENYA")]
        KE = Country_KENYA,
        [Description("KYRGYZSTAN")]
        KG = Country_KYRGYZSTAN,
        [Description("CAMBODIA")]
        KH = Country_CAMBODIA,
        [Description("KIRIBATI")]
        KI = Country_KIRIBATI,
        [Description("COMOROS")]
        KM = Country_COMOROS,
        [Description("SAINT KITTS AND NEVIS")]
        KN = Country_SAINTKITTSANDNEVIS,
        [Description("NORTH KOREA")]
        KP = Country_NORTHKOREA,
        [Description("SOUTH KOREA")]
        KR = Country_SOUTHKOREA,
        [Description("KUWAIT")]
        KW = Country_KUWAIT,
        [Description("CAYMAN ISLANDS")]
        KY = Country_CAYMANISLANDS,
        [Description("KAZAKHSTAN")]
        KZ = Country_KAZAKHSTAN,
        [Description("LAOS")]
        LA = Country_LAOS,
        [Description("LEBANON")]
        LB = Country_LEBANON,
        [Description("SAINT LUCIA")]
        LC = Country_SAINTLUCIA,
        [Description("LIECHTENSTEIN")]
        LI = Country_LIECHTENSTEIN,
        [Description("SRI LANKA")]
        LK = Country_SRILANKA,
        [Description("LIBERIA")]
        LR = Country_LIBERIA,
        [Description("LESOTHO")]
        LS = Country_LESOTHO,
        [Description("LITHUANIA")]
        LT = Country_LITHUANIA,
        [Description("LUXEMBOURG")]
        LU = Country_LUXEMBOURG,
        [Description("LATVIA")]
        LV = Country_LATVIA,
        [Description("LIBYA")]
        LY = Country_LIBYA,
        [Description("MOROCCO")]
        MA = Country_MOROCCO,
        [Description("MONACO")]
        MC = Country_MONACO,
        [Description("MOLDOVA")]
        MD = Country_MOLDOVA,
        [Description("MONTENEGRO")]
        ME = Country_MONTENEGRO,
        /// <summary>
        /// METHODOFPAYMENT_CASH is CASH (...388), placed among the country aliases; its position
        /// has no effect because the value is explicit. The two members after it alias CASHCREDIT
        /// (...390) and CREDIT (...389).
        /// </summary>
        [Description("CASH")]
        METHODOFPAYMENT_CASH = CASH,
        [Description("CASH/CREDIT")]
        METHODOFPAYMENT_CASHCREDIT = CASHCREDIT,
        [Description("CREDIT")]
        METHODOFPAYMENT_CREDIT = CREDIT,
        [Description("MADAGASCAR")]
        MG = Country_MADAGASCAR,
        [Description("F.Y.R.O.M. (MACEDONIA)")]
        MK = Country_FYROMMACEDONIA,
        [Description("MALI")]
        ML = Country_MALI,
        [Description("MYANMAR")]
        MM = Country_MYANMAR,
        [Description("MONGOLIA")]
        MN = Country_MONGOLIA,
        [Description("MACAU")]
        MO = Country_MACAU,
        [Description("NORTHERN MARIANA ISLANDS")]
        MP = Country_NORTHERNMARIANAISLANDS,
        [Description("MARTINIQUE")]
        MQ = Country_MARTINIQUE,
        [Description("MAURITANIA")]
        MR = Country_MAURITANIA,
        [Description("MONTSEZRAT")]
        MS = Country_MONTSEZRAT,
        [Description("MALTA")]
        MT = Country_MALTA,
        [Description("MAURITIUS")]
        MU = Country_MAURITIUS,
        [Description("MALDIVES")]
        MV = Country_MALDIVES,
        [Description("MALAWI")]
        MW = Country_MALAWI,
        [Description("MEXICO")]
        MX = Country_MEXICO,
        [Description("MALAYSIA")]
        MY = Country_MALAYSIA,
        [Description("MOZAMBIQUE")]
        MZ = Country_MOZAMBIQUE,
        [Description("NAMIBIA")]
        NA = Country_NAMIBIA,
        [Description("NEW CALEDONIA")]
        NC = Country_NEWCALEDONIA,
        [Description("NIGER")]
        NE = Country_NIGER,
        [Description("NORFOLK ISLAND")]
        NF = Country_NORFOLKISLAND,
        [Description("NIGERIA")]
        NG = Country_NIGERIA,
        [Description("NICARAGUA")]
        NI = Country_NICARAGUA,
        [Description("NETHERLANDS")]
        NL = Country_NETHERLANDS,
        [Description("NORWAY")]
        NO = Country_NORWAY,
        [Description("NEPAL")]
        NP = Country_NEPAL,
        [Description("NAURU")]
        NR = Country_NAURU,
        [Description("NEUTRAL ZONE")]
        NT = Country_NEUTRALZONE,
        [Description("NIUE")]
        NU = Country_NIUE,
        [Description("NEW ZEALAND (AOTEAROA)")]
        NZ = Country_NEWZEALANDAOTEAROA,
        [Description("OMAN")]
        OM = Country_OMAN,
        [Description("PANAMA")]
        PA = Country_PANAMA,
        /// <summary>
        /// The PACKAGINGUNIT_ aliases start here and take PackUnit_ values, such as ...648 for
        /// AMPOULE. Their texts sometimes differ from the aliased member's: PACKAGINGUNIT_BIN has a
        /// sentence where PackUnit_Bin has "Bin". Enum.GetName and ToString return one of the names
        /// for a shared value without a fixed rule, so a text read through the name of ...701 can
        /// come out either way.
        /// </summary>
        [Description("Ampoule")]
        PACKAGINGUNIT_AMPOULE = PackUnit_Ampoule,
        [Description("Bag")]
        PACKAGINGUNIT_BAGBZ = PackUnit_Bag_BZ,
        [Description("Bale")]
        PACKAGINGUNIT_BALE = PackUnit_Bale,
        [Description("Balloon, non-protected")]
        PACKAGINGUNIT_BALLOONNONPROTECTED = PackUnit_Balloonnonprotected,
        [Description("Bar")]
        PACKAGINGUNIT_BAR = PackUnit_Bar,
        [Description("Barrel")]
        PACKAGINGUNIT_BARREL = PackUnit_Barrel,
        [Description("Basket")]
        PACKAGINGUNIT_BASKET = PackUnit_Basket,
        [Description("A container for storing or transporting goods")]
        PACKAGINGUNIT_BIN = PackUnit_Bin,
        [Description("Refers to a lug or container that is black in color.")]
        PACKAGINGUNIT_BLACKLUG = PackUnit_BlackLug,
        [Description("A container typically used for liquids")]
        PACKAGINGUNIT_BOTTLE = PackUnit_Bottle,
        [Description("Bottle, bulbous")]
        PACKAGINGUNIT_BOTTLEBULBOUS = PackUnit_Bottlebulbous,
        [Description("Bottle crate")]
        PACKAGINGUNIT_BOTTLECRATE = PackUnit_Bottlecrate,
        [Description("Bottle, protected cylindrical")]
        PACKAGINGUNIT_BOTTLEPROTECTEDCYLINDRICAL = PackUnit_Bottleprotectedcylindrical,
        [Description("A collection of flowers or other items bundled together")]
        PACKAGINGUNIT_BOUQUET = PackUnit_Bouquet,
        [Description("A round or oval container used for holding food or other items.")]
        PACKAGINGUNIT_BOWL = PackUnit_Bowl,
        [Description("A rectangular container typically used for packaging and storage.")]
        PACKAGINGUNIT_BOX = PackUnit_Box,
        [Description("Bucket")]
        PACKAGINGUNIT_BUCKET = PackUnit_Bucket,
        [Description("A bag designed for economical or budget-conscious purposes.")]
        PACKAGINGUNIT_BUDGETBAG = PackUnit_BudgetBag,
        [Description("Bulk, fine particles (powder)")]
        PACKAGINGUNIT_BULKFINEPARTICLES = PackUnit_Bulkfineparticlespowder,
        [Description("Bulk, gas (liquefied at abnormal temperature/pressure)")]
        PACKAGINGUNIT_BULKGASLIQUEFIED = PackUnit_Bulkgasliquefiedatabnormaltemperaturepressure,
        [Description("Bulk, liquid (at normal temperature/pressure)")]
        PACKAGINGUNIT_BULKLIQUID = PackUnit_Bulkliquidatnormaltemperaturepressure,
        [Description("Packaging designed for large quantities of items.")]
        PACKAGINGUNIT_BULKPACK = PackUnit_BulkPack,
        [Description("Bulk, solid, granular particles (grains)")]
        PACKAGINGUNIT_BULKSOLIDGRANULARPARTICLES = PackUnit_Bulksolidgranularparticlesgrains,
        [Description("Bulk, solid, large particles (nodules)")]
        PACKAGINGUNIT_BULKSOLIDLARGEPARTICLES = PackUnit_Bulksolidlargeparticlesnodules,
        [Description("A grouping or collection of items, often tied together.")]
        PACKAGINGUNIT_BUNCH = PackUnit_Bunch,
        /// <summary>
        /// Unlike its neighbours, PACKAGINGUNIT_BUNDLE aliases ZRAUnits_Bundle (...754), not a
        /// PackUnit_ member.
        /// </summary>
        [Description("Bundle")]
        PACKAGINGUNIT_BUNDLE = ZRAUnits_Bundle,
        [Description("Can")]
        PACKAGINGUNIT_CAN = PackUnit_Can,
        [Description("Canester")]
        PACKAGINGUNIT_CANESTER = PackUnit_Canester,
        [Description("Carton")]
        PACKAGINGUNIT_CARTON = PackUnit_Carton,
        [Description("Cassette")]
        PACKAGINGUNIT_CASSETTE = PackUnit_Cassette,
        [Description("Chest")]
        PACKAGINGUNIT_CHEST = PackUnit_Chest,
        [Description("A lid or covering that is transparent or see-through.")]
        PACKAGINGUNIT_CLEARLID = PackUnit_ClearLid,
        [Description("Coffin")]
        PACKAGINGUNIT_COFFIN = PackUnit_Coffin,
        [Description("Coil")]
        PACKAGINGUNIT_COIL = PackUnit_Coil,
        [Description("Container")]
        PACKAGINGUNIT_CONTAINER = PackUnit_Container,
        [Description("Cylinder")]
        PACKAGINGUNIT_CYLINDER = PackUnit_Cylinder,
        [Description("Drum")]
        PACKAGINGUNIT_DRUM = PackUnit_Drum,
        [Description("A bag designed for cost-effective or budget-friendly use.")]
        PACKAGINGUNIT_ECONOMYBAG = PackUnit_EconomyBag,
        [Description("Extra Bulk Item")]
        PACKAGINGUNIT_EXTRABULKITEM = PackUnit_ExtraBulkItem,
        [Description("Extra Countable Item")]
        PACKAGINGUNIT_EXTRACOUNTABLEITEM = PackUnit_ExtraCountableItem,
        [Description("Lugs or containers that are green in color.")]
        PACKAGINGUNIT_GREENLUG = PackUnit_GreenLugs,
        [Description("Hand Baggage")]
        PACKAGINGUNIT_HANDBAGGAGE = PackUnit_HandBaggage,
        [Description("Ingots")]
        PACKAGINGUNIT_INGOTS = PackUnit_Ingots,
        [Description("Jar")]
        PACKAGINGUNIT_JAR = PackUnit_Jar,
        [Description("Jerry CAN Cylindrical")]
        PACKAGINGUNIT_JERRYCANCYLINDRICAL = PackUnit_JerryCANCylindrical,
        [Description("Jug")]
        PACKAGINGUNIT_JUG = PackUnit_Jug,
        [Description("Specific packaging or container type.")]
        PACKAGINGUNIT_KARR = PackUnit_Karripoc,
        [Description("Refers to adhesive labels used for marking or identifying items.")]
        PACKAGINGUNIT_LABEL = PackUnit_Labels,
        [Description("Logs, in bundle/bunch/truss")]
        PACKAGINGUNIT_LOGSINBUNDLE = PackUnit_Logsinbundlebunchtruss,
        [Description("Packaging material made of interconnected strands or fibers.")]
        PACKAGINGUNIT_MESH = PackUnit_Mesh,
        [Description("Net")]
        PACKAGINGUNIT_NET = PackUnit_Net,
        /// <summary>
        /// PACKAGINGUNIT_NETTING aliases PackUnit_Net, the same target as PACKAGINGUNIT_NET just
        /// above, so both names and PackUnit_Net denote ...679.
        /// </summary>
        [Description("Refers to a type of net or netting used in packaging.")]
        PACKAGINGUNIT_NETTING = PackUnit_Net,
        [Description("Non-Exterior Packaging Unit")]
        PACKAGINGUNIT_NONEXTERIORPACKAGINGUNIT = PackUnit_NonExteriorPackagingUnit,
        [Description("General term for packaging or packaging units.")]
        PACKAGINGUNIT_PACK = PackUnit_PACK,
        [Description("Specific type of packaging or container.")]
        PACKAGINGUNIT_PCRT = PackUnit_PCRT,
        [Description("Pilot")]
        PACKAGINGUNIT_PILOT = PackUnit_Pilot,
        [Description("Specific type of packaging or container.")]
        PACKAGINGUNIT_PILP = PackUnit_Pilpac,
        [Description("Pipe")]
        PACKAGINGUNIT_PIPE = PackUnit_Pipe,
        [Description("Plate")]
        PACKAGINGUNIT_PLATE = PackUnit_Plate,
        [Description("Refers to a pocket or small container used for selling items.")]
        PACKAGINGUNIT_POCKETSELLING = PackUnit_Pocket,
        [Description("Poddon")]
        PACKAGINGUNIT_PODDON = PackUnit_Poddon,
        [Description("Bags made of polyethylene or similar materials.")]
        PACKAGINGUNIT_POLYBAG = PackUnit_PolyBags,
        [Description("Containers typically used for planting or holding plants.")]
        PACKAGINGUNIT_POT = PackUnit_Pots,
        [Description("Items or units that are prepackaged or prepared.")]
        PACKAGINGUNIT_PREPACKED = PackUnit_Prepack,
        [Description("Refers to a tray or container for specific items.")]
        PACKAGINGUNIT_PUND = PackUnit_PunDTray,
        [Description("A specific type of packaging often used for fruits or vegetables.")]
        PACKAGINGUNIT_PUNNET = PackUnit_PunnetPackaging,
        [Description("Reel")]
        PACKAGINGUNIT_REEL = PackUnit_Reel,
        [Description("Rods, in bundle/bunch/truss")]
        PACKAGINGUNIT_RODSINBUNDLE = PackUnit_Rodsinbundlebunchtruss,
        [Description("Roll")]
        PACKAGINGUNIT_ROLL = PackUnit_Roll,
        [Description("Skeletoncase")]
        PACKAGINGUNIT_SKELETONCASE = PackUnit_Skeletoncase,
        [Description("A covering or protective layer.")]
        PACKAGINGUNIT_SLEEVE = PackUnit_Sleeve,
        [Description("A fabric covering often used for protection or packaging.")]
        PACKAGINGUNIT_SOCK = PackUnit_Sock,
        /// <summary>
        /// PACKAGINGUNIT_TAN aliases PackUnit_TAN (...699) under a different text.
        /// </summary>
        [Description("1TAN REFER TO 20BAGS")]
        PACKAGINGUNIT_TAN = PackUnit_TAN,
        [Description("Tank, cylindrical")]
        PACKAGINGUNIT_TANKCYLINDRICAL = PackUnit_Tankcylindrical,
        [Description("A flat, shallow container used for holding or displaying items.")]
        PACKAGINGUNIT_TRAY = PackUnit_Tray,
        [Description("Traypack")]
        PACKAGINGUNIT_TRAYPACK = PackUnit_Traypack,
        [Description("A container typically with a round shape and open top.")]
        PACKAGINGUNIT_TUB = PackUnit_TUB,
        [Description("Indicates items that are not wrapped or packaged.")]
        PACKAGINGUNIT_UNWRAPPED = PackUnit_Unwrap,
        [Description("Wooden Box, Wooden Case")]
        PACKAGINGUNIT_WOODENBOX = PackUnit_WoodenBoxWoodenCase,
        [Description("PERU")]
        PE = Country_PERU,
        [Description("FRENCH POLYNESIA")]
        PF = Country_FRENCHPOLYNESIA,
        [Description("PHILIPPINES")]
        PH = Country_PHILIPPINES,
        [Description("PAKISTAN")]
        PK = Country_PAKISTAN,
        [Description("POLAND")]
        PL = Country_POLAND,
        [Description("ST. PIERRE AND MIQUELON")]
        PM = Country_STPIERREANDMIQUELON,
        [Description("PITCAIRN")]
        PN = Country_PITCAIRN,
        [Description("PUERTO RICO")]
        PR = Country_PUERTORICO,
        [Description("PALESTINIAN TERRITORY, OCCUPIED")]
        PS = Country_PALESTINIANTERRITORYOCCUPIED,
        [Description("PORTUGAL")]
        PT = Country_PORTUGAL,
        [Description("PALAU")]
        PW = Country_PALAU,
        [Description("PARAGUAY")]
        PY = Country_PARAGUAY,
        [Description("QATAR")]
        QA = Country_QATAR,
        [Description("REUNION")]
        RE = Country_REUNION,
        /// <summary>
        /// The REFUND_REASON_ aliases cover all thirteen Refund_ members (...738 to ...750), listed
        /// alphabetically rather than in value order. The order here does not matter, because each
        /// value is explicit.
        /// </summary>
        [Description("Damaged")]
        REFUND_REASON_DAMAGED = Refund_Damaged,
        [Description("Missing Item")]
        REFUND_REASON_MISSINGITEM = Refund_MissingItem,
        [Description("Missing Quantity")]
        REFUND_REASON_MISSINGQUANTITY = Refund_MissingQuantity,
        [Description("Other Reason")]
        REFUND_REASON_OTHERREASON = Refund_OtherReason,
        [Description("Raw Material Shortage")]
        REFUND_REASON_RAWMATERIALSHORTAGE = Refund_RawMaterialShortage,
        [Description("Refund")]
        REFUND_REASON_REFUND = Refund_Refund,
        [Description("Wasted")]
        REFUND_REASON_WASTED = Refund_Wasted,
        [Description("Wrong Amount/price")]
        REFUND_REASON_WRONGAMOUNTPRICE = Refund_WrongAmountprice,
        [Description("Wrong Customer name")]
        REFUND_REASON_WRONGCUSTOMERNAME = Refund_WrongCustomername,
        [Description("Wrong Customer TPIN")]
        REFUND_REASON_WRONGCUSTOMERTPIN = Refund_WrongCustomerTPIN,
        [Description("Wrong Item(s)")]
        REFUND_REASON_WRONGITEM = Refund_WrongItems,
        [Description("Wrong Quantity")]
        REFUND_REASON_WRONGQUANTITY = Refund_WrongQuantity,
        [Description("Wrong tax type")]
        REFUND_REASON_WRONGTAXTYPE = Refund_Wrongtaxtype,
        [Description("ROMANIA")]
        RO = Country_ROMANIA,
        [Description("SERBIA")]
        RS = Country_SERBIA,
        [Description("RUSSIAN FEDERATION")]
        RU = Country_RUSSIANFEDERATION,
        [Description("RWANDA")]
        RW = Country_RWANDA,
        [Description("SAUDI ARABIA")]
        SA = Country_SAUDIARABIA,
        [Description("SOLOMON ISLANDS")]
        SB = Country_SOLOMONISLANDS,
        [Description("SEYCHELLES")]
        SC = Country_SEYCHELLES,
        [Description("SUDAN")]
        SD = Country_SUDAN,
        [Description("SWEDEN")]
        SE = Country_SWEDEN,
        [Description("SINGAPORE")]
        SG = Country_SINGAPORE,
        [Description("ST. HELENA")]
        SH = Country_STHELENA,
        [Description("SLOVENIA")]
        SI = Country_SLOVENIA,
        [Description("SVALBARD & JAN MAYEN ISLANDS")]
        SJ = Country_SVALBARDJANMAYENISLANDS,
        [Description("SLOVAK REPUBLIC")]
        SK = Country_SLOVAKREPUBLIC,
        [Description("SIEZRA LEONE")]
        SL = Country_SIEZRALEONE,
        [Description("SAN MARINO")]
        SM = Country_SANMARINO,
        [Description("SENEGAL")]
        SN = Country_SENEGAL,
        [Description("SOMALIA")]
        SO = Country_SOMALIA,
        [Description("SURINAME")]
        SR = Country_SURINAME,
        [Description("SAO TOME AND PRINCIPE")]
        ST = Country_SAOTOMEANDPRINCIPE,
        [Description("USSR (FORMER)")]
        SU = Country_USSRFORMER,
        [Description("EL SALVADOR")]
        SV = Country_ELSALVADOR,
        [Description("SYRIA")]
        SY = Country_SYRIA,
        [Description("SWAZILAND")]
        SZ = Country_SWAZILAND,
        [Description("TURKS AND CAICOS ISLANDS")]
        TC = Country_TURKSANDCAICOSISLANDS,
        [Description("CHAD")]
        TD = Country_CHAD,
        [Description("FRENCH SOUTHERN TERRITORIES")]
        TF = Country_FRENCHSOUTHERNTERRITORIES,
        [Description("TOGO")]
        TG = Country_TOGO,
        [Description("THAILAND")]
        TH = Country_THAILAND,
        [Description("TAJIKISTAN")]
        TJ = Country_TAJIKISTAN,
        [Description("TOKELAU")]
        TK = Country_TOKELAU,
        [Description("TURKMENISTAN")]
        TM = Country_TURKMENISTAN,
        [Description("TUNISIA")]
        TN = Country_TUNISIA,
        [Description("TONGA")]
        TO = Country_TONGA,
        [Description("EAST TIMOR")]
        TP = Country_EASTTIMOR,
        [Description("TURKEY")]
        TR = Country_TURKEY,
        [Description("TRINIDAD AND TOBAGO")]
        TT = Country_TRINIDADANDTOBAGO,
        [Description("TUVALU")]
        TV = Country_TUVALU,
        [Description("TAIWAN")]
        TW = Country_TAIWAN,
        [Description("TANZANIA")]
        TZ = Country_TANZANIA,
        [Description("UKRAINE")]
        UA = Country_UKRAINE,
        /// <summary>
        /// UK aliases Country_UNITEDKINGDOM, while GB above aliases Country_GREATBRITAINUK, so the
        /// two codes denote two different values.
        /// </summary>
        [Description("UNITED KINGDOM")]
        UK = Country_UNITEDKINGDOM,
        [Description("US MINOR OUTLYING ISLANDS")]
        UM = Country_USMINOROUTLYINGISLANDS,
        [Description("URUGUAY")]
        UY = Country_URUGUAY,
        [Description("UZBEKISTAN")]
        UZ = Country_UZBEKISTAN,
        [Description("VATICAN CITY STATE (HOLY SEE)")]
        VA = Country_VATICANCITYSTATEHOLYSEE,
        [Description("SAINT VINCENT & THE GRENADINES")]
        VC = Country_SAINTVINCENTTHEGRENADINES,
        [Description("VENEZUELA")]
        VE = Country_VENEZUELA,
        [Description("BRITISH VIRGIN ISLANDS")]
        VG = Country_BRITISHVIRGINISLANDS,
        [Description("VIRGIN ISLANDS (U.S.)")]
        VI = Country_VIRGINISLANDSUS,
        [Description("VIET NAM")]
        VN = Country_VIETNAM,
        [Description("VANUATU")]
        VU = Country_VANUATU,
        [Description("WALLIS AND FUTUNA ISLANDS")]
        WF = Country_WALLISANDFUTUNAISLANDS,
        [Description("SAMOA")]
        WS = Country_SAMOA,
        [Description("YEMEN")]
        YE = Country_YEMEN,
        [Description("MAYOTTE")]
        YT = Country_MAYOTTE,
        [Description("SERBIA AND MONTENEGRO (FORMER)")]
        YU = Country_SERBIAANDMONTENEGROFORMER,
        [Description("SOUTH AFRICA")]
        ZA = Country_SOUTHAFRICA,
        [Description("ZAMBIA")]
        ZM = Country_ZAMBIA,
        [Description("(ZAIRE) SEE CD CONGO, DEMOCRATIC REPUBLIC")]
        ZR = Country_ZAIRESEECDCONGODEMOCRATICREPUBLIC,
        [Description("ZIMBABWE")]
        ZW = Country_ZIMBABWE,
        /// <summary>
        /// The underscore-numbered names spell their own values; the underscore is there because a
        /// C# identifier cannot begin with a digit. Each equals an earlier member with the same
        /// text, from _10009100000043 (XS) to _10009100000059 (s44). Enum.Parse gives the same
        /// value for "XS", "_10009100000043" and the digit string "10009100000043".
        /// </summary>
        [Description("XS")]
        _10009100000043 = 10009100000043,
        [Description("S")]
        _10009100000044 = 10009100000044,
        [Description("M")]
        _10009100000045 = 10009100000045,
        [Description("L")]
        _10009100000046 = 10009100000046,
        [Description("XL")]
        _10009100000047 = 10009100000047,
        [Description("XXL")]
        _10009100000048 = 10009100000048,
        [Description("XXXL")]
        _10009100000049 = 10009100000049,
        [Description("26")]
        _10009100000050 = 10009100000050,
        [Description("28")]
        _10009100000051 = 10009100000051,
        [Description("30")]
        _10009100000052 = 10009100000052,
        [Description("32")]
        _10009100000053 = 10009100000053,
        [Description("34")]
        _10009100000054 = 10009100000054,
        [Description("36")]
        _10009100000055 = 10009100000055,
        [Description("38")]
        _10009100000056 = 10009100000056,
        [Description("40")]
        _10009100000057 = 10009100000057,
        [Description("42")]
        _10009100000058 = 10009100000058,
        [Description("44")]
        _10009100000059 = 10009100000059,
        /// <summary>
        /// These three repeat the barcode-policy values ...076 to ...078, with the same texts as
        /// AllBarcodePolicy, BPBasic10digits and BPBrandWise12digits.
        /// </summary>
        [Description("All Barcode Policy")]
        _10009100000076 = 10009100000076,
        [Description("BP (Basic 10 digits)")]
        _10009100000077 = 10009100000077,
        [Description("BP (Brand Wise 12 digits)")]
        _10009100000078 = 10009100000078,
        /// <summary>
        /// The values ...079 to ...087 repeat the user roles and invoicing modes. _10009100000082
        /// is stock, _10009100000084 is admin, and _10009100000085 is NormalInvoicingMode.
        /// </summary>
        [Description("Billing User Role")]
        _10009100000079 = 10009100000079,
        [Description("Stock Entry User Role")]
        _10009100000080 = 10009100000080,
        [Description("Admin User Role")]
        _10009100000081 = 10009100000081,
        [Description("stock")]
        _10009100000082 = 10009100000082,
        [Description("pos")]
        _10009100000083 = 10009100000083,
        [Description("admin")]
        _10009100000084 = 10009100000084,
        [Description("Normal Invoicing Mode")]
        _10009100000085 = 10009100000085,
        [Description("Privileged Person Mode")]
        _10009100000086 = 10009100000086,
        [Description("Export Mode")]
        _10009100000087 = 10009100000087,
        /// <summary>
        /// These five repeat the RoleTypes region's ...209 to ...213, ending with SuperUserRole.
        /// </summary>
        [Description("All Role Types")]
        _10009100000209 = 10009100000209,
        [Description("Normal Users")]
        _10009100000210 = 10009100000210,
        [Description("Admin Users")]
        _10009100000211 = 10009100000211,
        [Description("Super Users")]
        _10009100000212 = 10009100000212,
        [Description("Super User Role")]
        _10009100000213 = 10009100000213,
        [Description("User Config Role")]
        _10009100000808 = 10009100000808,
        /// <summary>
        /// These four repeat 10010100 values: AllTaxClasses (...012), AllProductSizes (...025),
        /// AllUserRoles (...027) and DefaultBranch (...070). Those four are counted, not pinned, so
        /// a shift in their runs would leave these literals behind.
        /// </summary>
        [Description("All Tax Classes")]
        _10010100000012 = 10010100000012,
        [Description("All Product Sizes")]
        _10010100000025 = 10010100000025,
        [Description("All User Roles")]
        _10010100000027 = 10010100000027,
        [Description("Default Branch")]
        _10010100000070 = 10010100000070,
        // Named by callers in the other parts.
        AccesoriesCost = 10010100000167,
        /// <summary>
        /// AccesoriesCost, just above, and every member down to Sundry carry explicit consecutive
        /// values, one per line, from 10010100000167 to 10010100000377 (211 members). Reordering
        /// lines here changes no value. A member inserted mid-list without an initializer would
        /// take its predecessor's value plus one, which the next line already holds.
        /// </summary>
        Actual360Days = 10010100000168,
        /// <summary>
        /// Admin (...169), Administrator (...170) and the later SuperAdmin, SystemAdmin, StoreAdmin
        /// and UserRole_Admin are all separate values. None of them aliases AdminRole or admin from
        /// the 10009100 series.
        /// </summary>
        Admin = 10010100000169,
        Administrator = 10010100000170,
        AllJobcardinvoice = 10010100000171,
        ALSalesBranchId = 10010100000172,
        AltSerialNoProduct = 10010100000173,
        AmtWiseDiscount = 10010100000174,
        AmtWiseFreeProduct = 10010100000175,
        ArticleCodeSizeWise = 10010100000176,
        Assorted = 10010100000177,
        Auto = 10010100000178,
        AutoGenerated = 10010100000179,
        Barcode = 10010100000180,
        BarcodeIdSerialNo = 10010100000181,
        BASICPAY = 10010100000182,
        Batch = 10010100000183,
        BatchCombination01 = 10010100000184,
        BonoIdSerialNo = 10010100000185,
        BoxNo = 10010100000186,
        CB = 10010100000187,
        CentralSalesTaxClass = 10010100000188,
        CGSTRCMPAYABLE = 10010100000189,
        CLEARED = 10010100000190,
        CommonLCardType = 10010100000191,
        Continuous = 10010100000192,
        CumilativeFixedDeposit = 10010100000193,
        CurrentFiYear = 10010100000194,
        CydeNoMst = 10010100000195,
        DayWiseInterest = 10010100000196,
        /// <summary>
        /// DEDUCTIONS (...197) and Deductions (...198) differ only in case, and each is its own
        /// value. A case-insensitive parse of "deductions" matches both.
        /// </summary>
        DEDUCTIONS = 10010100000197,
        Deductions = 10010100000198,
        DefaultLocationGroupId = 10010100000199,
        DepositTypeGroupDepositId = 10010100000200,
        Deposit_Transfer = 10010100000201,
        /// <summary>
        /// DMBIN_1001010000007300, EXCESS_BIN_1001010000007400 and WIPBIN_1001010000007400 hold
        /// ...202, ...212 and ...362. The long digit runs in their names are not their values.
        /// </summary>
        DMBIN_1001010000007300 = 10010100000202,
        DynamicGTIN = 10010100000203,
        /// <summary>
        /// Earning (...204), EARNINGS (...205), Earnings (...206) and earnings (...207) are four
        /// distinct values with no aliases or descriptions linking them.
        /// </summary>
        Earning = 10010100000204,
        EARNINGS = 10010100000205,
        Earnings = 10010100000206,
        earnings = 10010100000207,
        /// <summary>
        /// Earnings_10009100000236 is 10010100000208. The digits in its name match
        /// Payroll_ComponentEarnings' value, but the member does not alias it.
        /// </summary>
        Earnings_10009100000236 = 10010100000208,
        ElectronicsDecorations = 10010100000209,
        ErrorTypeNearest = 10010100000210,
        ErrorTypeWithRPU = 10010100000211,
        EXCESS_BIN_1001010000007400 = 10010100000212,
        /// <summary>
        /// F10009100000112, F10009100000172 and F10009100000175 hold ...213 to ...215 in the
        /// 10010100 series. The digits in their names are not their values.
        /// </summary>
        F10009100000112 = 10010100000213,
        F10009100000172 = 10010100000214,
        F10009100000175 = 10010100000215,
        FBN0DBN0VMA00000102IgiDamagedB = 10010100000216,
        FBN0NBNRMMA00000101IgiNormalB = 10010100000217,
        FBN0TBNIOM000000103IgiTransitB = 10010100000218,
        FiServiceItems = 10010100000219,
        FixedAmt = 10010100000220,
        FL0CReO000010101IgiRoot = 10010100000221,
        FL2BNOLT0000000007Root = 10010100000222,
        FootWear = 10010100000223,
        Garments = 10010100000224,
        Generic = 10010100000225,
        Gold = 10010100000226,
        HalfYearly = 10010100000227,
        HasBatchScanOptions = 10010100000228,
        HasMultiUnitOption = 10010100000229,
        HasSerialNoScanOption = 10010100000230,
        IGSTRCMPAYABLE = 10010100000231,
        IMEI = 10010100000232,
        ISFixedDeposit = 10010100000233,
        /// <summary>
        /// IsSerialNoProduct (...234), IsSerialNumberProduct (...235) and SerialNoProduct (...319)
        /// are three separate values. None aliases SerialNoBarcodeProduct (10009100000120).
        /// </summary>
        IsSerialNoProduct = 10010100000234,
        IsSerialNumberProduct = 10010100000235,
        IssueType = 10010100000236,
        itembarcodetype_ID = 10010100000237,
        ItemWise = 10010100000238,
        Jewellery14K = 10010100000239,
        Jewellery22K = 10010100000240,
        ListOfAccountsHistoryId = 10010100000241,
        ListOfAccountsLedgerId = 10010100000242,
        LoanSubTypeId_DepositLoan = 10010100000243,
        LoanSubTypeId_GoldLoan = 10010100000244,
        LoanSubTypeId_Mortgage = 10010100000245,
        LoanSubTypeId_VehicleLoan = 10010100000246,
        /// <summary>
        /// LoanType_EMI is 10010100000247, separate from Soc_EMI (10009100000150).
        /// </summary>
        LoanType_EMI = 10010100000247,
        LoanType_OneTime = 10010100000248,
        LoanType_OneTimeWithGratis = 10010100000249,
        LocalSalesTaxClass = 10010100000250,
        LorbezaMst = 10010100000251,
        LoyaltyCardType = 10010100000252,
        LPO = 10010100000253,
        LTPersonalLoanId = 10010100000254,
        MI_SOC_INT_TYP_FLATRATE = 10010100000255,
        MI_SOC_INT_TYP_REDUCINGBALANCE = 10010100000256,
        /// <summary>
        /// Monthly is 10010100000257, separate from Soc_Monthly (10009100000156) and from the Month
        /// member in the counted run.
        /// </summary>
        Monthly = 10010100000257,
        /// <summary>
        /// MSTID10009100000210 to MSTID10009100000212 are ...258 to ...260 in this series. The
        /// numbers in their names equal the values of RoleType_NormalUsers through
        /// RoleType_SuperUsers, but these are separate members.
        /// </summary>
        MSTID10009100000210 = 10010100000258,
        MSTID10009100000211 = 10010100000259,
        MSTID10009100000212 = 10010100000260,
        MstId_ProductClassId_PressPart = 10010100000261,
        MstId_ProductClassId_StandardPart = 10010100000262,
        MstNoTId = 10010100000263,
        MstUserRoleClients = 10010100000264,
        MstUserRoleExecutive = 10010100000265,
        Mst_DealBased = 10010100000266,
        Mst_FreeProducts = 10010100000267,
        Mst_GiftProducts = 10010100000268,
        Mst_MultiPriceAtBilling = 10010100000269,
        Mst_NonInventory = 10010100000270,
        Mst_SetProductsBill = 10010100000271,
        NewRef = 10010100000272,
        NonChargeable = 10010100000273,
        nonrawbarcodetype_ID = 10010100000274,
        NotApplicable = 10010100000275,
        NSpecialDeposit = 10010100000276,
        OB = 10010100000277,
        OnlyForOneMonth = 10010100000278,
        OnlyForTwoMonths = 10010100000279,
        OperationMst = 10010100000280,
        OS = 10010100000281,
        OSDebtors = 10010100000282,
        OS_MSR = 10010100000283,
        OS_PUR_Credit = 10010100000284,
        PackageUnitNA = 10010100000285,
        PackBarcode = 10010100000286,
        PackBarcodeNewPLM = 10010100000287,
        Positions = 10010100000288,
        ProdKit = 10010100000289,
        Product = 10010100000290,
        ProductWOBarCodeAutoId = 10010100000291,
        ProductWOBarCodeMyId = 10010100000292,
        /// <summary>
        /// Despite MINUS_ONE and PLUS_ONE in their names, these two are 10010100000293 and
        /// 10010100000294, not -1 or 1.
        /// </summary>
        PRODUCT_IS_SERIAL_NO_GROUP_ID_MINUS_ONE = 10010100000293,
        PRODUCT_IS_SERIAL_NO_GROUP_ID_PLUS_ONE = 10010100000294,
        PromotionProduct = 10010100000295,
        Purchase = 10010100000296,
        PV = 10010100000297,
        PV_N = 10010100000298,
        QtyWiseDiscount = 10010100000299,
        Quaterly = 10010100000300,
        RalmezaMst = 10010100000301,
        rawbarcodetype_ID = 10010100000302,
        RECONSILE = 10010100000303,
        Recurring = 10010100000304,
        RecurringDeposit = 10010100000305,
        Registered = 10010100000306,
        Repair = 10010100000307,
        RoleType_Admin = 10010100000308,
        Sales = 10010100000309,
        SalesTax = 10010100000310,
        Salutation = 10010100000311,
        SavingsDeposit = 10010100000312,
        SavingsMonthly = 10010100000313,
        SemiFinished = 10010100000314,
        Serial = 10010100000315,
        SerialNo = 10010100000316,
        SerialNoBatch = 10010100000317,
        SerialNoPdtWithVariations = 10010100000318,
        SerialNoProduct = 10010100000319,
        SerialWithManfDate = 10010100000320,
        SGSTRCMPAYABLE = 10010100000321,
        SingleBarcodeWithMultipleSerialNopdt = 10010100000322,
        skubarcodetype_ID = 10010100000323,
        SocMDS = 10010100000324,
        SocNearestRupee = 10010100000325,
        Solveno920Mst = 10010100000326,
        SP = 10010100000327,
        Static = 10010100000328,
        StockGroup = 10010100000329,
        StockItem = 10010100000330,
        Store = 10010100000331,
        StoreAdmin = 10010100000332,
        SuperAdmin = 10010100000333,
        SystemAdmin = 10010100000334,
        SystemBarcode = 10010100000335,
        /// <summary>
        /// T10009100000148 through T10009100000163 take ...336 to ...346. These are eleven names
        /// whose digits match Soc_ loan values, but they are not aliases of them.
        /// </summary>
        T10009100000148 = 10010100000336,
        T10009100000149 = 10010100000337,
        T10009100000150 = 10010100000338,
        T10009100000156 = 10010100000339,
        T10009100000157 = 10010100000340,
        T10009100000158 = 10010100000341,
        T10009100000159 = 10010100000342,
        T10009100000160 = 10010100000343,
        T10009100000161 = 10010100000344,
        T10009100000162 = 10010100000345,
        T10009100000163 = 10010100000346,
        TradingProduct = 10010100000347,
        Transfer = 10010100000348,
        TransferIn = 10010100000349,
        UnRegistered = 10010100000350,
        Updated = 10010100000351,
        UserRole_Admin = 10010100000352,
        UserRole_SuperAdmin = 10010100000353,
        Vehicle = 10010100000354,
        Wages = 10010100000355,
        WC = 10010100000356,
        WCBilling = 10010100000357,
        Weighing = 10010100000358,
        whlocationbarcodetype_ID = 10010100000359,
        whskubarcodetype_ID = 10010100000360,
        whtrackbarcodetype_ID = 10010100000361,
        WIPBIN_1001010000007400 = 10010100000362,
        YEARLY = 10010100000363,
        /// <summary>
        /// _30_360Days, _MainStack and _Production begin with an underscore. _30_360Days needs it
        /// because an identifier cannot start with a digit.
        /// </summary>
        _30_360Days = 10010100000364,
        _MainStack = 10010100000365,
        _Production = 10010100000366,
        /// <summary>
        /// JammuAndKashmir, DamanAndDiu, DadraAndNagarHaveli and AndamanAndNicobarIslands (...367
        /// to ...370) are separate from JammuKashmir, DamanDiu, DadraNagarHaveli and
        /// AndamanNicobarIslands in the state region, which hold 10009100 values.
        /// </summary>
        JammuAndKashmir = 10010100000367,
        DamanAndDiu = 10010100000368,
        DadraAndNagarHaveli = 10010100000369,
        AndamanAndNicobarIslands = 10010100000370,
        CM_Mst = 10010100000371,
        StoreCounterBin = 10010100000372,
        AbsoluteFormula = 10010100000373,
        BaseFormula = 10010100000374,
        SlabFormula = 10010100000375,
        IssueTypeInit = 10010100000376,
        /// <summary>
        /// Sundry, at 10010100000377, is the highest value in the 10010100 series. It has no
        /// trailing comma, so a member added after it needs one on this line first.
        /// </summary>
        Sundry = 10010100000377
    }
}
