/*
 * Defines MstColNames, a flat list of column identifiers whose ToString() text gives the column
 * name string. Each member takes an implicit integer value, counting up from 0 in the order
 * written.
 */
using System;

namespace LanvaTo.Masters.MstColumns
{
    /// <summary>
    /// Because the values are implicit, inserting a member anywhere but the end shifts the number
    /// of every later member. Appending after the last member leaves all existing numbers
    /// unchanged.
    /// </summary>
    public enum MstColNames
    {
        VoucherSeriesText, TypeId, DOB, AccountNo1, AccountNo2, AccountNo3, AccountId, BankName1,
        BankName2, BankName3, BranchDetails1, BranchDetails2, BranchDetails3, ItemId, PayModeId,
        BranchZoneId, PurchaseUnitId, ConsiderforMRP, Type, PriceListId, SubTypeId, ModelId,
        DueDays, CreditLimit, LeadDays, ALias, Executive, Currency, CurrencyId, ExecutiveId,
        /// <summary>
        /// Several names come in pairs with a DL prefix, such as City and DLCity or Email and
        /// DLEmail; each pair gives two distinct members with different text.
        /// </summary>
        City, DLCity, State, Date, DLState, Email, DLEmail, AltMobileNo, DLAltMobileNo, MobileNo,
        DLMobileNo, OfficeNo, DLOfficeNo, ResidenceNo, DLResidenceNo, Country, DLCountry, PIN,
        DLPIN, Address1, DLAddress1, Address2, DLAddress2, Address3, DLAddress3, ContactPerson,
        DLContactPerson, AltEmail, DLAltEmail, PAN, MarriageAnniversary, TIN, GST, CST, LicenceNo,
        CENo, CEDivision, EffectiveFrom, TaxClass, TaxRate, Branch, BranchId, MenuItemId,
        SalesAccountId, PurchaseAccountId, SalesUnitId,
        InterestRate, CommissionPercentage, LoginName, LoginPassword, LocationId, BinTypeId, DocumentTypeId, MartialStatus, 
/// <summary>
/// ColorId here and ColourId further down are two separate members with different text, so code
/// matching one does not match the other.
/// </summary>
Child1DOB, Child2DOB, AgentId, TransporterId, Details, SalesQty, SalesRate, PurchaseRate, WifeOrHusband, WifeOrHusbandDOB, ColorId,
VehicleTypeId, FeeComponentId, DisableTCS, VariantId, CurrencySymbol, CurrencyCountry, QtyBase, DiscRate, AddlDiscRate, Code,
Sequence, SizeId, Weight, BaseUnitId, EDMRate, IsNonInventory, IsSerialNoProduct, BarCodeType, ProductType, Description, EAN, PLU, HSN, CnsgmtNo,
StyleNo, ReservationDate, MRP, SRate, PRate, NLC, MinRate, MaxRate, Rate, PurchaseQty, StdSalesRate, StdPurchaseRate, StyleId, SubCategoryId,
CategoryId, BrandId, AlternativeUnitId, ConversionFactor, Barcode, ReorderLevel, MinLevel, MaxLevel, Qty, ComponentId, WeightLoss, StackHeight,
Cost, CalcOnUnit, Percentage, IsMasterBatch, UnitId, FromTime, ToTime, CGSTInputAccId, SGSTInputAccId, IGSTInputAccId, CessInputAccId, CGSTOutputAccId, CessOutputAccId, SGSTOutputAccId, IGSTOutputAccId, BillDiscAccId, CashAccId, CardAccId, UPIAccId, DiscStructure, VoucherTypeId,
RoundoffTypeId, RoundoffAccId, SalesAccId, SalesReturnAccId, PurchaseAccId, PurchaseReturnAccId, DiscStructureId, TaxClassId, ReferedById, CreditDays, BillDiscRate, NonInventoryDisc, InventoryDisc, DiscPerQty, Validation, Raised, SameAsAddress, Edit, UPIAccId2, UPIAccId3, UPIAccId4, FromDate, ToDate, OpeningStockValue, ClosingStockValue, 
/// <summary>
/// TaxpayerType differs only in case from TPEnum.taxpayerType, so their ToString() results are not
/// equal strings. TIN, by contrast, has the same text in both enums.
/// </summary>
VoucherSeries, EnableFYVSWithDefaultVSForAllTransactions, GSTValidate, LegalNameofBusiness, TradeName, ConstitutionofBusiness, GSTINStatus, TaxpayerType, GSTRegTypeId, TransportModeId, 
TransportName, Distance, GSTValid, GSTReValidate, SectionId, BOMId, ProductClassId, RackTypeId, MstRSPMargin, MstRSPMarkUp, MstRSPDiscRate, MstMRPMargin, MstWSPMargin, ColourId, PartNo, DesignNo, DoNotCalculateTCS, CaseRate, PieceRate, PackageUnitId, CountryId, 
PurchasePartyId, SalesPartyGroupId, ExecutiveGroupId, PartyForDMSLedgerId, PaymentMethodId, BarcodePriceTypeId, EInvStatus,
Name, MstId, EFRISSearch, FinishedGoodId, FinishedGoodCode, FinishedGoodDesc, RawMaterialId, RawMaterialCode, RawMaterialDesc
    }
}
