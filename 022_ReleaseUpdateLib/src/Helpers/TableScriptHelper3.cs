/*
 * Builds one SQL Server script string for a single release step. It creates a reporting-connection
 * table and two adjustment tables, adds a column to a deposit header table, drops one stored
 * procedure and one table type, and then creates a long run of user-defined table types, each
 * behind a TYPE_ID existence check. The table and column statements go through two helper calls,
 * and only the text those calls return is appended. The procedure drop and the type definitions
 * are appended as raw T-SQL. Every piece lands in one StringBuilder in call order, and the
 * combined text is returned to the caller.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows;
namespace ReleaseUpdateLib.Helpers
{
    public partial class TableScriptHelper3
    {
        #region ReleaseVersion2253
        /// <summary>
        /// Builds one script text for the 2253 release. The blocks go in a fixed order: the
        /// reporting-connection table, the bills adjustment window's two tables, the deposit number
        /// column, the removal of the old voucher sync procedure and type, and then every sync
        /// table type. The order matters in one place.
        /// The procedure must be dropped before VoucherSyncType, and VoucherSyncType must be
        /// dropped before it is created again near the end. Any new block that depends on one of
        /// these objects has to be appended after the block that creates it.
        /// </summary>
        private string GetSubRelWise2253VersionTableScript0(int versionNo)
        {
            //Self VS/Vch; Voucher details(Sync data; insert; delete) 
            StringBuilder inputScript = new StringBuilder();
            #region SmartSales
            #region 2253
            //FusilReportingDB for each instance need to be created 
            string reportingDB1 = "Create Table dbo.FusilReportingDB(" + "\r\n" +
            "EntityId int identity(1,1) not null," + "\r\n" +
            "InstanceName nvarchar(250) default('') not null," + "\r\n" +
            "DataBaseName nvarchar(250) default('') not null," + "\r\n" +
            "UserName nvarchar(250) default('') not null," + "\r\n" +
            "UserPassword nvarchar(250) default('') not null" +
            ")";
            // The CREATE text is built by concatenation, with "\r\n" between column lines. The
            // last column has no trailing comma and the closing parenthesis follows it directly,
            // so a new column needs a comma added to the line before it. The bracketed name passed
            // to the helper and the unbracketed dbo.FusilReportingDB inside the statement have to
            // be renamed together. Only the helper's return value reaches the script. EntityId
            // identity(1,1) numbers rows 1, 2, 3 and so on. With default SQL Server settings, an
            // insert of more than 250 characters into any nvarchar(250) column fails with a
            // truncation error.
            inputScript.AppendLine(tsh.TableConstraintValidation("[dbo].[FusilReportingDB]", reportingDB1));

            // The bills adjustment window's grid names these tables: its Adjusted is stored in
            // TAdjustTransMaster's Adjustments and the pending's BAPendingId in AccBillAdjustments'.
            // The body button save deletes a row window's rows from them by TransId, RNo and PRNo,
            // and an edit reads them back by TransId and RNo.
            string adjustTransMaster = "Create Table dbo.TAdjustTransMaster(" + "\r\n" +
            "EntityId int identity(1,1) not null," + "\r\n" +
            "TransId bigint default(0) not null," + "\r\n" +
            "RNo int default(0) not null," + "\r\n" +
            "PRNo int default(0) not null," + "\r\n" +
            "Adjustments decimal(18,6) default(0) not null" +
            ")";
            // Adjustments is decimal(18,6), which leaves 12 digits before the point. The largest
            // value it holds is 999999999999.999999, and an adjustment of 1234.5 is stored as
            // 1234.500000. TransId is bigint, while RNo and PRNo are int. Every key column
            // defaults to 0, so a row inserted with only TransId gets RNo 0 and PRNo 0. A stored 0
            // therefore cannot be told apart from a value that was never supplied. The statement
            // declares no primary key, unique constraint or index, so EntityId is the only column
            // that must differ between rows.
            inputScript.AppendLine(tsh.TableConstraintValidation("[dbo].[TAdjustTransMaster]", adjustTransMaster));
            // The table repeats TAdjustTransMaster's TransId, RNo and PRNo columns with the same
            // types and defaults. Both tables are keyed on that triple, so a type change to any of
            // the three should be made in both CREATE texts. Otherwise the two tables would
            // disagree on the range of values they can share. BAPendingId is bigint with a default
            // of 0, so a row inserted without it records 0 rather than NULL.
            string accBillAdjustments = "Create Table dbo.AccBillAdjustments(" + "\r\n" +
            "EntityId int identity(1,1) not null," + "\r\n" +
            "TransId bigint default(0) not null," + "\r\n" +
            "RNo int default(0) not null," + "\r\n" +
            "PRNo int default(0) not null," + "\r\n" +
            "BAPendingId bigint default(0) not null" +
            ")";
            // As with the other tables, the helper receives the bracketed, schema-qualified name
            // together with the full CREATE text, and the script gets only what the helper
            // returns. Nothing in this statement stops two rows with the same TransId, RNo and
            // PRNo from being inserted. If only one row per triple is wanted, that has to be
            // enforced by whatever writes the rows, or by a constraint added here.
            inputScript.AppendLine(tsh.TableConstraintValidation("[dbo].[AccBillAdjustments]", accBillAdjustments));

            //High Volume: Pharmacy
            string depositNoAlterQry = "Alter table dbo.FI_Trans_Soc_DepositHeader add DepositNo bigint default(0) not null";
            // Adding a NOT NULL column to a table that already has rows only succeeds in SQL
            // Server because a default is supplied. Existing deposit rows are filled with 0, so
            // after the upgrade every older header reads DepositNo = 0. Without default(0), the
            // ALTER would fail on any non-empty table. Because the DEFAULT is given no CONSTRAINT
            // name, SQL Server generates a system name for it, and that name can differ between
            // databases. The helper is given the table name and the bare column name separately
            // from the ALTER text, and only its returned text is appended.
            inputScript.AppendLine(tsh.TableColumnConstraintValidation("[dbo].[FI_Trans_Soc_DepositHeader]", "DepositNo", depositNoAlterQry));
            //Self VS/Vch; Voucher details(Sync data; insert; delete)
            inputScript.AppendLine(@"If Exists(select Name from sys.procedures Where Name = 'InsertSyncVoucher')
begin
drop procedure InsertSyncVoucher
End
GO
IF TYPE_ID(N'VoucherSyncType') IS NOT NULL
    DROP TYPE VoucherSyncType");
            // The preceding raw block drops InsertSyncVoucher before VoucherSyncType because SQL
            // Server refuses DROP TYPE while a procedure parameter still uses the type. That block
            // ends at "DROP TYPE VoucherSyncType" with no line break or GO. AppendLine's line
            // break is what keeps it apart from this block's first IF, so the drop and the
            // MstSyncType creation share one batch. GO and Go are batch separators that client
            // tools recognise, not T-SQL statements. The text therefore has to be split on them
            // before SQL Server runs it.
            inputScript.AppendLine(@"IF TYPE_ID(N'MstSyncType') IS NULL 
begin
CREATE TYPE dbo.MstSyncType AS TABLE
(
   [MstId] bigint,[Name] nvarchar(max),[TypeId] Int,[ParentId] bigint,[Code] nvarchar(max),[Description] nvarchar(max),[Inactive] Int,[GroupId] Int,[RoleId] Int,[UserId] bigint,[CreatedDate] datetime,[CreatedTime] nvarchar(max),[MachineId] nvarchar(max)
);
End
Go
IF TYPE_ID(N'MstVoucherSeriesTextSyncType') IS NULL 
begin
CREATE TYPE dbo.MstVoucherSeriesTextSyncType AS TABLE
(
   [MenuItemId] Int,[TransId] bigint,[MstId] bigint,[VoucherSeriesText] nvarchar(max)
);
End
Go
IF TYPE_ID(N'MstAddressSyncType') IS NULL 
begin
CREATE TYPE dbo.MstAddressSyncType AS TABLE
(
   [MenuItemId] Int,[TransId] bigint,[MstId] bigint,[Address1] nvarchar(max),[Address2] nvarchar(max),[City] nvarchar(max),[PIN] nvarchar(max),[MobileNo] nvarchar(max),[OfficeNo] nvarchar(max),[ResidenceNo] nvarchar(max),[ContactPerson] nvarchar(max),[Email] nvarchar(max),[Address3] nvarchar(max),[State] bigint,[Country] nvarchar(max),[AltMobileNo] nvarchar(max),[AltEmail] nvarchar(max)
);
End
Go
IF TYPE_ID(N'MstDeliveryAddressSyncType') IS NULL 
begin
CREATE TYPE dbo.MstDeliveryAddressSyncType AS TABLE
(
   [MenuItemId] Int,[TransId] bigint,[MstId] bigint,[Address1] nvarchar(max),[Address2] nvarchar(max),[City] nvarchar(max),[PIN] nvarchar(max),[MobileNo] nvarchar(max),[OfficeNo] nvarchar(max),[ResidenceNo] nvarchar(max),[ContactPerson] nvarchar(max),[Email] nvarchar(max),[Address3] nvarchar(max),[State] nvarchar(max),[Country] nvarchar(max),[AltMobileNo] nvarchar(max),[AltEmail] nvarchar(max)
);
End
Go
IF TYPE_ID(N'MstPreferencesSyncType') IS NULL 
begin
CREATE TYPE dbo.MstPreferencesSyncType AS TABLE
(
   [MenuItemId] Int,[TransId] bigint,[MstId] bigint,[PriceListId] bigint,[AgentId] bigint,[TransporterId] bigint,[ExecutiveId] bigint,[CreditLimit] decimal(18,6),[DueDays] Int,[SalesAccountId] bigint,[PurchaseAccountId] bigint,[SalesUnitId] bigint,[PurchaseUnitId] bigint,[SalesQty] decimal(18,6),[PurchaseQty] decimal(18,6),[SalesRate] decimal(18,6),[PurchaseRate] decimal(18,6),[MRP] decimal(18,6),[LeadDays] Int,[CurrencyId] bigint
);
End
Go
IF TYPE_ID(N'MstBranchPreferencesSyncType') IS NULL 
begin
CREATE TYPE dbo.MstBranchPreferencesSyncType AS TABLE
(
   [MstId] bigint,[SalesAccId] bigint,[PurchaseAccId] bigint,[AccountId] bigint,[CGSTInputAccId] bigint,[SGSTInputAccId] bigint,[IGSTInputAccId] bigint,[CGSTOutputAccId] bigint,[SGSTOutputAccId] bigint,[IGSTOutputAccId] bigint,[BillDiscAccId] bigint,[RoundoffAccId] bigint,[RoundoffTypeId] bigint,[CashAccId] bigint,[CardAccId] bigint,[UPIAccId] bigint,[PriceListId] bigint,[TaxClassId] bigint,[DiscStructureId] bigint,[VoucherTypeId] bigint,[ExecutiveId] bigint,[UPIAccId2] bigint,[SalesReturnAccId] bigint,[PurchaseReturnAccId] bigint,[CessInputAccId] bigint,[CessOutputAccId] bigint,[PurchasePartyId] bigint,[SalesPartyGroupId] nvarchar(max),[ExecutiveGroupId] nvarchar(max),[UPIAccId3] bigint,[UPIAccId4] bigint,[PartyForDMSLedgerId] bigint,[PaymentMethodId] bigint
);
End
Go
IF TYPE_ID(N'MstProductPreferncesSyncType') IS NULL 
begin
CREATE TYPE dbo.MstProductPreferncesSyncType AS TABLE
(
   [MstId] bigint,[SalesAccId] bigint,[PurchaseAccId] bigint,[SalesUnitId] bigint,[PurchaseUnitId] bigint,[TransporterId] bigint,[ExecutiveId] bigint,[LeadDays] Int,[SalesQty] decimal(18,6),[PurchaseQty] decimal(18,6),[StdSalesRate] decimal(18,6),[StdPurchaseRate] decimal(18,6),[MRP] decimal(18,6)
);
End
Go
IF TYPE_ID(N'MstPartyPreferencesSyncType') IS NULL 
begin
CREATE TYPE dbo.MstPartyPreferencesSyncType AS TABLE
(
   [MstId] bigint,[ReferedById] bigint,[PriceListId] bigint,[ExecutiveId] bigint,[AgentId] bigint,[TransporterId] bigint,[DiscStructureId] bigint,[CurrencyId] bigint,[TaxClassId] bigint,[CreditLimit] decimal(18,6),[CreditDays] Int,[LeadDays] Int,[BillDiscRate] decimal(18,6),[NonInventoryDisc] decimal(18,6),[InventoryDisc] decimal(18,6),[DoNotCalculateTCS] Int,[BarcodePriceTypeId] bigint,[CategoryId] bigint
);
End
Go
IF TYPE_ID(N'MstRegistrationInfoSyncType') IS NULL 
begin
CREATE TYPE dbo.MstRegistrationInfoSyncType AS TABLE
(
   [MenuItemId] Int,[TransId] bigint,[MstId] bigint,[PAN] nvarchar(max),[TIN] nvarchar(max),[GST] nvarchar(max),[CST] nvarchar(max),[LicenceNo] nvarchar(max),[CENo] nvarchar(max),[CEDivision] nvarchar(max),[Aadhaar] nvarchar(max),[DisableTCS] Int,[GSTRegTypeId] bigint,[TransportModeId] bigint,[TransportName] nvarchar(max),[VehicleTypeId] bigint,[Distance] Int,[GSTValid] Int
);
End
Go
IF TYPE_ID(N'MstTaxRatesSyncType') IS NULL 
begin
CREATE TYPE dbo.MstTaxRatesSyncType AS TABLE
(
   [MenuItemId] Int,[TransId] bigint,[MstId] bigint,[TaxTypeId] bigint,[BEDRate] decimal(18,6),[ServiceTaxRate] decimal(18,6),[EdCessRate] decimal(18,6),[SHEdCessRate] decimal(18,6),[VATRate] decimal(18,6),[CSTRate] decimal(18,6),[DoesNotPostToPurchaseAccount] Int,[DoesNotPostToSalesAccount] Int,[BEDAccountIdForPurchase] bigint,[ServiceTaxAccountIdForPurchase] bigint,[EdCessAccountIdForPurchase] bigint,[SHEdCessAccountIdForPurchase] bigint,[VATAccountIdForPurchase] bigint,[CSTAccountIdForPurchase] bigint,[BEDAccountIdForSales] bigint,[ServiceTaxAccountIdForSales] bigint,[EdCessAccountIdForSales] bigint,[SHEdCessAccountIdForSales] bigint,[VATAccountIdForSales] bigint,[CSTAccountIdForSales] bigint,[CustomsDutyRate] decimal(18,6),[AddlDutyRate] decimal(18,6),[CustomsDutyAccountIdForPurchase] bigint,[CustomsDutyAccountIdForSales] bigint,[AddlDutyAccountIdForPurchase] bigint,[AddlDutyAccountIdForSales] bigint,[OnMRP] Int,[CessPer1KQty] decimal(18,6)
);
End
Go
IF TYPE_ID(N'MstBaseUnitSyncType') IS NULL 
begin
CREATE TYPE dbo.MstBaseUnitSyncType AS TABLE
(
   [MenuItemId] Int,[TransId] bigint,[MstId] bigint,[BaseUnitId] bigint,[IsNonInventory] Int,[Weight] decimal(18,6),[IsSerialNoProduct] bigint,[EDMRate] decimal(18,6),[HSN] bigint,[ProductClassId] bigint
);
End
Go
IF TYPE_ID(N'MstTaxesSyncType') IS NULL 
begin
CREATE TYPE dbo.MstTaxesSyncType AS TABLE
(
   [MenuItemId] Int,[TransId] bigint,[RNo] Int,[MstId] bigint,[EffectiveFrom] nvarchar(max),[TaxClassId] bigint,[TaxRateId] bigint
);
End
Go
IF TYPE_ID(N'MstAlternativeUnitsSyncType') IS NULL 
begin
CREATE TYPE dbo.MstAlternativeUnitsSyncType AS TABLE
(
   [MenuItemId] Int,[TransId] bigint,[RNo] Int,[MstId] bigint,[AlternativeUnitId] bigint,[ConversionFactor] decimal(18,6),[Barcode] nvarchar(max)
);
End
Go
IF TYPE_ID(N'MstReorderSyncType') IS NULL 
begin
CREATE TYPE dbo.MstReorderSyncType AS TABLE
(
   [MenuItemId] Int,[TransId] bigint,[RNo] Int,[MstId] bigint,[BranchId] bigint,[LocationId] bigint,[ReorderLevel] decimal(18,6),[MinLevel] decimal(18,6),[MaxLevel] decimal(18,6)
);
End
Go
IF TYPE_ID(N'MstAttributesSyncType') IS NULL 
begin
CREATE TYPE dbo.MstAttributesSyncType AS TABLE
(
   [MenuItemId] Int,[TransId] bigint,[MstId] bigint,[BrandId] bigint,[CategoryId] bigint,[SubCategoryId] bigint,[TypeId] bigint,[SubTypeId] bigint,[StyleId] bigint,[VariantId] bigint,[ColourId] bigint,[SizeId] bigint,[PartNo] nvarchar(max),[StyleNo] nvarchar(max),[DesignNo] nvarchar(max)
);
End
Go
IF TYPE_ID(N'MstBOMSyncType') IS NULL 
begin
CREATE TYPE dbo.MstBOMSyncType AS TABLE
(
   [MenuItemId] Int,[TransId] bigint,[RNo] Int,[MstId] bigint,[RawMaterialId] bigint,[Qty] decimal(18,6),[Percentage] decimal(18,6),[IsMasterBatch] Int,[CategoryId] bigint,[StageId] bigint
);
End
Go
IF TYPE_ID(N'MstAdhocCostSyncType') IS NULL 
begin
CREATE TYPE dbo.MstAdhocCostSyncType AS TABLE
(
   [MenuItemId] Int,[TransId] bigint,[RNo] Int,[MstId] bigint,[ComponentId] bigint,[WeightLoss] decimal(18,6),[StackHeight] decimal(18,6),[Cost] decimal(18,6),[CalcOnUnit] Int
);
End
Go
IF TYPE_ID(N'MstBranchZonesSyncType') IS NULL 
begin
CREATE TYPE dbo.MstBranchZonesSyncType AS TABLE
(
   [MenuItemId] Int,[TransId] bigint,[MstId] bigint,[BranchZoneId] bigint,[EffectiveFrom] datetime,[RNo] Int
);
End
Go
IF TYPE_ID(N'MstConsiderforMRPSyncType') IS NULL 
begin
CREATE TYPE dbo.MstConsiderforMRPSyncType AS TABLE
(
   [MenuItemId] Int,[TransId] bigint,[MstId] bigint,[ConsiderforMRP] Int
);
End
Go
IF TYPE_ID(N'MstLocationBranchesSyncType') IS NULL 
begin
CREATE TYPE dbo.MstLocationBranchesSyncType AS TABLE
(
   [MenuItemId] Int,[TransId] bigint,[MstId] bigint,[BranchId] bigint
);
End
Go
IF TYPE_ID(N'MstStorageBinPropertiesSyncType') IS NULL 
begin
CREATE TYPE dbo.MstStorageBinPropertiesSyncType AS TABLE
(
   [MenuItemId] Int,[TransId] bigint,[MstId] bigint,[LocationId] bigint,[BinTypeId] bigint,[BranchId] bigint
);
End
Go
IF TYPE_ID(N'MstCurrencySyncType') IS NULL 
begin
CREATE TYPE dbo.MstCurrencySyncType AS TABLE
(
   [MenuItemId] Int,[TransId] bigint,[MstId] bigint,[CurrencySymbol] nvarchar(max),[CurrencyCountry] nvarchar(max)
);
End
Go
IF TYPE_ID(N'MstBranchIdSyncType') IS NULL 
begin
CREATE TYPE dbo.MstBranchIdSyncType AS TABLE
(
   [BranchId] Int,[MenuItemId] Int,[TransId] bigint,[MstId] bigint
);
End
Go
IF TYPE_ID(N'MstUserIdSyncType') IS NULL 
begin
CREATE TYPE dbo.MstUserIdSyncType AS TABLE
(
   [UserCodeId] Int,[MenuItemId] Int,[TransId] bigint,[MstId] bigint
);
End
Go
IF TYPE_ID(N'MstUserRoleTypeSyncType') IS NULL 
begin
CREATE TYPE dbo.MstUserRoleTypeSyncType AS TABLE
(
   [MenuItemId] Int,[MstId] bigint,[UserRoleTypeId] bigint
);
End
Go
IF TYPE_ID(N'MstSizeSequenceSyncType') IS NULL 
begin
CREATE TYPE dbo.MstSizeSequenceSyncType AS TABLE
(
   [TypeId] Int,[MstId] bigint,[Sequence] Int
);
End
Go
IF TYPE_ID(N'MstSizeSetSyncType') IS NULL 
begin
CREATE TYPE dbo.MstSizeSetSyncType AS TABLE
(
   [MenuItemId] Int,[TransId] bigint,[MstId] bigint,[RNo] Int,[SizeId] bigint,[Sequence] Int
);
End
Go
IF TYPE_ID(N'BarcodeIncrementalDataSyncType') IS NULL 
begin
CREATE TYPE dbo.BarcodeIncrementalDataSyncType AS TABLE
(
   [MenuItemId] Int,[TransId] bigint,[MstId] bigint,[IncrementalDigits] Int,[StartsWith] Int,[IsUnique] Int,[BarcodeLength] Int,[DoubleDesignPanel] Int
);
End
Go
IF TYPE_ID(N'BarcodePolicyDetailsSyncType') IS NULL 
begin
CREATE TYPE dbo.BarcodePolicyDetailsSyncType AS TABLE
(
   [MenuItemId] Int,[TransId] bigint,[MstId] bigint,[RNo] Int,[Options] nvarchar(max),[Sequence] Int,[Separator] nvarchar(max),[OptionLength] Int
);
End
Go
IF TYPE_ID(N'MstRSDApplicableBranchesSyncType') IS NULL 
begin
CREATE TYPE dbo.MstRSDApplicableBranchesSyncType AS TABLE
(
   [MenuItemId] Int,[TransId] bigint,[MstId] bigint,[RNo] Int,[BranchId] bigint
);
End
Go
IF TYPE_ID(N'UserBranchesSyncType') IS NULL 
begin
CREATE TYPE dbo.UserBranchesSyncType AS TABLE
(
   [MenuItemId] Int,[TransId] bigint,[RNo] Int,[UserId] bigint,[UserRoleId] bigint,[BranchId] bigint
);
End
Go
IF TYPE_ID(N'MstExecutivesCommissionsSyncType') IS NULL 
begin
CREATE TYPE dbo.MstExecutivesCommissionsSyncType AS TABLE
(
   [MenuItemId] Int,[TransId] bigint,[MstId] bigint,[CommissionPercentage] decimal(18,6)
);
End
Go
IF TYPE_ID(N'MstBankInfoSyncType') IS NULL 
begin
CREATE TYPE dbo.MstBankInfoSyncType AS TABLE
(
   [MenuItemId] Int,[TransId] bigint,[MstId] bigint,[AccountNo1] nvarchar(max),[BankName1] nvarchar(max),[BranchDetails1] nvarchar(max),[AccountNo2] nvarchar(max),[BankName2] nvarchar(max),[BranchDetails2] nvarchar(max),[AccountNo3] nvarchar(max),[BankName3] nvarchar(max),[BranchDetails3] nvarchar(max),[AccountName1] nvarchar(max),[BankBranch1] nvarchar(max),[IFSCCode1] nvarchar(max),[MICRCode1] nvarchar(max),[AccountName2] nvarchar(max),[BankBranch2] nvarchar(max),[IFSCCode2] nvarchar(max),[MICRCode2] nvarchar(max),[AccountName3] nvarchar(max),[BankBranch3] nvarchar(max),[IFSCCode3] nvarchar(max),[MICRCode3] nvarchar(max)
);
End
Go
IF TYPE_ID(N'MstDiscStructureHeaderSyncType') IS NULL 
begin
CREATE TYPE dbo.MstDiscStructureHeaderSyncType AS TABLE
(
   [MenuItemId] Int,[TransId] bigint,[MstId] bigint,[QtyBase] Int
);
End
Go
IF TYPE_ID(N'MstDiscStructureBodySyncType') IS NULL 
begin
CREATE TYPE dbo.MstDiscStructureBodySyncType AS TABLE
(
   [MenuItemId] Int,[TransId] bigint,[RNo] Int,[MstId] bigint,[ItemId] bigint,[Qty] Int,[DiscRate] decimal(18,6),[DiscPerQty] decimal(18,6),[EffectiveFrom] nvarchar(max),[AddlDiscRate] decimal(18,6)
);
End
Go
IF TYPE_ID(N'MstGstRatesSyncType') IS NULL 
begin
CREATE TYPE dbo.MstGstRatesSyncType AS TABLE
(
   [MenuItemId] Int,[TransId] bigint,[MstId] bigint,[RNo] Int,[FromValue] decimal(18,6),[GSTRate] decimal(18,6),[IGSTRate] decimal(18,6),[CGSTRate] decimal(18,6)
);
End
Go
IF TYPE_ID(N'MstFinancialYearDataSyncType') IS NULL 
begin
CREATE TYPE dbo.MstFinancialYearDataSyncType AS TABLE
(
   [MstId] bigint,[FromDate] datetime,[ToDate] datetime,[OpeningStockValue] decimal(18,6),[ClosingStockValue] decimal(18,6),[EnableFYVSWithDefaultVSForAllTransactions] Int
);
End
Go
IF TYPE_ID(N'MstShiftTimingsSyncType') IS NULL 
begin
CREATE TYPE dbo.MstShiftTimingsSyncType AS TABLE
(
   [MenuItemId] Int,[TransId] bigint,[MstId] bigint,[FromTime] nvarchar(max),[GraceInTime] nvarchar(max),[ToTime] nvarchar(max),[GraceOutTime] nvarchar(max),[ShiftDuration] decimal(18,6),[Select] Int,[Comments] nvarchar(max)
);
End
Go
IF TYPE_ID(N'AccComboSchemeHeaderSyncType') IS NULL 
begin
CREATE TYPE dbo.AccComboSchemeHeaderSyncType AS TABLE
(
   [MstId] bigint,[FromDate] datetime,[ToDate] datetime,[DiscAmount] decimal(18,6)
);
End
Go
IF TYPE_ID(N'AccComboSchemeBodySyncType') IS NULL 
begin
CREATE TYPE dbo.AccComboSchemeBodySyncType AS TABLE
(
   [MstId] bigint,[RNo] Int,[ProductId] bigint
);
End
Go
IF TYPE_ID(N'FI_Trans_ZRA_ProductMstSyncType') IS NULL 
begin
CREATE TYPE dbo.FI_Trans_ZRA_ProductMstSyncType AS TABLE
(
   [MstId] bigint,[PackageUnitId] bigint,[CountryId] bigint
);
End
Go
IF TYPE_ID(N'FI_Trans_ZRA_MstMetaDataSyncType') IS NULL 
begin
CREATE TYPE dbo.FI_Trans_ZRA_MstMetaDataSyncType AS TABLE
(
   [MstId] bigint,[Date] datetime,[Type] nvarchar(max),[MetaData] nvarchar(max)
);
End
Go
IF TYPE_ID(N'FI_Trans_ZRA_MstUploadSyncType') IS NULL 
begin
CREATE TYPE dbo.FI_Trans_ZRA_MstUploadSyncType AS TABLE
(
   [MstId] bigint,[IsUploaded] Int
);
End
Go
IF TYPE_ID(N'MstMaxDiscountRateSyncType') IS NULL 
begin
CREATE TYPE dbo.MstMaxDiscountRateSyncType AS TABLE
(
   [MenuItemId] Int,[TransId] bigint,[MstId] bigint,[MaxDiscountRate] decimal(18,6),[SysCode] nvarchar(max)
);
End
Go
IF TYPE_ID(N'MstPhotoSyncType') IS NULL 
begin
CREATE TYPE dbo.MstPhotoSyncType AS TABLE
(
   [MenuItemId] Int,[TransId] bigint,[MstId] bigint,[PhotoPath] nvarchar(max)
);
End
Go
IF TYPE_ID(N'MstRatesSyncType') IS NULL 
begin
CREATE TYPE dbo.MstRatesSyncType AS TABLE
(
   [MenuItemId] Int,[TransId] bigint,[RNo] Int,[MstId] bigint,[PriceListId] bigint,[EffectiveFrom] nvarchar(max),[Rate] decimal(18,6),[MRP] decimal(18,6),[DiscRate] decimal(18,6),[Disc] decimal(18,6),[UnitId] bigint,[MinRate] decimal(18,6),[MaxRate] decimal(18,6),[NLC] decimal(18,6)
);
End
Go
IF TYPE_ID(N'VoucherSyncType') IS NULL 
begin
CREATE TYPE [dbo].[VoucherSyncType] AS TABLE(
	[TransId] [bigint] NULL,
	[MenuItemId] [int] NULL,
	[VS] [nvarchar](max) NULL,
	[VN] [int] NULL,
	[UserId] [bigint] NULL,
	[Status] [int] NULL,
	[CreatedDate] [datetime] NULL,
	[CreatedTime] [nvarchar](max) NULL,
	[MachineId] [nvarchar](max) NULL,
	[SysDate][datetime] NULL,
	[SysTime] [nvarchar](max)null
);
End
Go
IF TYPE_ID(N'FHeaderSyncType') IS NULL 
begin
CREATE TYPE dbo.FHeaderSyncType AS TABLE
(
   [TransId] bigint,[Date] datetime,[BranchId] bigint,[AccountId] bigint,[TaxClassId] bigint,[VoucherTypeId] bigint,[ExecutiveId] bigint,[RefBillNo] nvarchar(max),[RefBillDate] datetime,[CopyVNoId] bigint,[Remarks] nvarchar(max),[ContraAccId] bigint
);
End
Go
IF TYPE_ID(N'FSecHeaderSyncType') IS NULL 
begin
CREATE TYPE dbo.FSecHeaderSyncType AS TABLE
(
   [TransId] bigint,[RoundoffAccId] bigint,[RoundoffTypeId] bigint,[RoundoffAmt] decimal(18,6),[CGSTAccId] bigint,[SGSTAccId] bigint,[IGSTAccId] bigint,[Inclusive] Int,[BVBfrRoundoff] decimal(18,6),[CessAccId] bigint
);
End
Go
IF TYPE_ID(N'AccHeaderSyncType') IS NULL 
begin
CREATE TYPE dbo.AccHeaderSyncType AS TABLE
(
   [TransId] bigint,[LocationId] bigint,[BinId] bigint,[DueDate] datetime,[PriceListId] bigint
);
End
Go
IF TYPE_ID(N'AccSalesHeaderSyncType') IS NULL 
begin
CREATE TYPE dbo.AccSalesHeaderSyncType AS TABLE
(
   [TransId] bigint,[DiscSctrAccId] bigint,[BillDiscAccId] bigint,[BillDiscRate] decimal(18,6),[BillDisc] decimal(18,6),[CashAccId] bigint,[CashAmt] decimal(18,6),[CardAccId] bigint,[CardAmt] decimal(18,6),[Refund] decimal(18,6),[CustomerId] bigint,[CB] Int,[UPIAccId] bigint,[UPI] decimal(18,6),[LoyalityAccId] bigint,[RedeemValue] decimal(18,6),[UPIAccId2] bigint,[UPI2] decimal(18,6)
);
End
Go
IF TYPE_ID(N'FMultiCurrencySyncType') IS NULL 
begin
CREATE TYPE dbo.FMultiCurrencySyncType AS TABLE
(
   [TransId] bigint,[CurrencyId] bigint,[ExchangeRate] decimal(18,6)
);
End
Go
IF TYPE_ID(N'FEInvoiceSyncType') IS NULL 
begin
CREATE TYPE dbo.FEInvoiceSyncType AS TABLE
(
   [TransId] bigint,[IsEInvoice] Int,[IsEWayBill] Int
);
End
Go
IF TYPE_ID(N'FI_Trans_GSTHeaderSyncType') IS NULL 
begin
CREATE TYPE dbo.FI_Trans_GSTHeaderSyncType AS TABLE
(
   [TransId] bigint,[Date] datetime,[BranchId] bigint,[AccountId] bigint,[VS] nvarchar(max),[VN] Int,[RefBillNo] nvarchar(max),[RefBillDate] datetime,[BVBfrRoundoff] decimal(18,6),[RoundoffAmt] decimal(18,6),[TransType] Int,[TaxClassId] bigint,[IneligibleITC] Int,[RCM] Int
);
End
Go
IF TYPE_ID(N'CYRARELHeaderSyncType') IS NULL 
begin
CREATE TYPE dbo.CYRARELHeaderSyncType AS TABLE
(
   [TransId] bigint,[LocationId] bigint,[BinId] bigint,[DueDate] datetime,[PriceListId] bigint,[BarcodePolicyId] bigint,[AllowNegativeStock] Int,[BarcodePriceTypeId] bigint
);
End
Go
IF TYPE_ID(N'CYRARELSalesHeaderSyncType') IS NULL 
begin
CREATE TYPE dbo.CYRARELSalesHeaderSyncType AS TABLE
(
   [TransId] bigint,[BillDiscAccId] bigint,[BillDiscRate] decimal(18,6),[BillDisc] decimal(18,6),[CashAccId] bigint,[CashAmt] decimal(18,6),[CardAccId] bigint,[CardAmt] decimal(18,6),[ExchangeAccId] bigint,[ExchangeAmt] decimal(18,6),[CVAccId] bigint,[CVAmt] decimal(18,6),[Payment] decimal(18,6),[Refund] decimal(18,6),[Balance] decimal(18,6),[CustomerId] bigint,[CB] Int,[UPIAccId] bigint,[UPI] decimal(18,6),[RF] Int,[LoyalityAccId] bigint,[RedeemValue] decimal(18,6),[GiftVoucher] decimal(18,6),[IsFinance] Int,[FinancierId] bigint,[AuthCode] nvarchar(max),[WOI] Int,[UPIAccId2] bigint,[UPI2] decimal(18,6),[UPIAccId3] bigint,[UPIAccId4] bigint,[UPI3] decimal(18,6),[UPI4] decimal(18,6),[DiscSctrAccId] bigint
);
End
Go
IF TYPE_ID(N'FI_Trans_ZRA_HeaderSyncType') IS NULL 
begin
CREATE TYPE dbo.FI_Trans_ZRA_HeaderSyncType AS TABLE
(
   [TransId] bigint,[PaymentMethodId] bigint,[CountryId] bigint,[LPONumber] nvarchar(max),[OrgInvcNo] nvarchar(max),[OrgSdcId] nvarchar(max)
);
End
Go
IF TYPE_ID(N'FI_Trans_ZRA_ImportsUpdatedSyncType') IS NULL 
begin
CREATE TYPE dbo.FI_Trans_ZRA_ImportsUpdatedSyncType AS TABLE
(
   [TransId] bigint,[RNo] Int,[TaskCode] nvarchar(max),[DeclarationDate] datetime,[DeclarationNo] nvarchar(max),[ItemSequence] Int,[HSCode] nvarchar(max),[ItemName] nvarchar(max),[ImptItemSttsCd] nvarchar(max),[OriginNationCode] nvarchar(max),[ExportNationCode] nvarchar(max),[Package] decimal(18,6),[PkgUnitCode] nvarchar(max),[Qty] decimal(18,6),[QtyUnitCode] nvarchar(max),[GrossWeight] decimal(18,6),[NetWeight] decimal(18,6),[SupplierName] nvarchar(max),[AgentName] nvarchar(max),[InvcFcurAmt] decimal(18,6),[InvcFcurCd] nvarchar(max),[InvcFcurExcrt] decimal(18,6),[DeclarationRefNum] nvarchar(max),[ClassificationCode] bigint,[ImportsStatus] bigint
);
End
Go
IF TYPE_ID(N'FI_Trans_ZRA_TransResponseSyncType') IS NULL 
begin
CREATE TYPE dbo.FI_Trans_ZRA_TransResponseSyncType AS TABLE
(
   [TransId] bigint,[RcptNo] nvarchar(max),[IntrlData] nvarchar(max),[RcptSign] nvarchar(max),[VsdcRcptPbctDate] nvarchar(max),[SdcId] nvarchar(max),[MRCNo] nvarchar(max),[QRCodeUrl] nvarchar(max),[InvoiceNo] nvarchar(max)
);
End
Go
IF TYPE_ID(N'FI_Trans_ZRASmartInvoiceSyncType') IS NULL 
begin
CREATE TYPE dbo.FI_Trans_ZRASmartInvoiceSyncType AS TABLE
(
   [TransId] bigint,[IsZRASmartInvoice] Int
);
End
Go
IF TYPE_ID(N'FI_Trans_ZRA_TransMetaDataSyncType') IS NULL 
begin
CREATE TYPE dbo.FI_Trans_ZRA_TransMetaDataSyncType AS TABLE
(
   [TransId] bigint,[Date] datetime,[Type] nvarchar(max),[MetaData] nvarchar(max)
);
End
Go
IF TYPE_ID(N'FI_Trans_ZRA_TransUploadSyncType') IS NULL 
begin
CREATE TYPE dbo.FI_Trans_ZRA_TransUploadSyncType AS TABLE
(
   [TransId] bigint,[Invoice] Int,[StockItem] Int,[StockMaster] Int
);
End
Go
IF TYPE_ID(N'FAccountsSyncType') IS NULL 
begin
CREATE TYPE dbo.FAccountsSyncType AS TABLE
(
   [TransId] bigint,[RNo] Int,[AccountId] bigint,[ContraAccountId] bigint,[Amount] decimal(18,6),[AV] decimal(18,6),[CGSTRate] decimal(18,6),[SGSTRate] decimal(18,6),[IGSTRate] decimal(18,6),[InstrumentType] bigint,[InstrumentNo] varchar(max),[InstrumentDate] nvarchar(max),[InstrumentDetails] varchar(max),[ChargesAccountId] bigint,[Charges] decimal(18,6),[Narration] nvarchar(max),[CGST] decimal(18,6),[SGST] decimal(18,6),[IGST] decimal(18,6),[Net] decimal(18,6),[SubLedgerId] bigint
);
End
Go
IF TYPE_ID(N'FI_Trans_GSTProductsSyncType') IS NULL 
begin
CREATE TYPE dbo.FI_Trans_GSTProductsSyncType AS TABLE
(
   [TransId] bigint,[RNo] Int,[ProductId] bigint,[Qty] decimal(18,6),[Amount] decimal(18,6),[AV] decimal(18,6),[CGSTRate] decimal(18,6),[SGSTRate] decimal(18,6),[IGSTRate] decimal(18,6),[IsCDTab] Int,[CessRate] decimal(18,6),[CessPerThousand] decimal(18,6)
);
End
Go
IF TYPE_ID(N'CYRARELProductsSyncType') IS NULL 
begin
CREATE TYPE dbo.CYRARELProductsSyncType AS TABLE
(
   [TransId] bigint,[RNo] Int,[MB] Int
);
End
Go
IF TYPE_ID(N'FI_Trans_CYRAREL_ProductsSyncType') IS NULL 
begin
CREATE TYPE dbo.FI_Trans_CYRAREL_ProductsSyncType AS TABLE
(
   [TransId] bigint,[RNo] Int,[ProductId] bigint,[Qty] decimal(18,6),[Rate] decimal(18,6),[MRP] decimal(18,6),[DiscRate] decimal(18,6),[Disc] decimal(18,6),[AddlDiscRate] decimal(18,6),[AddlDisc] decimal(18,6),[AV] decimal(18,6),[CGSTRate] decimal(18,6),[SGSTRate] decimal(18,6),[IGSTRate] decimal(18,6),[SalesmanId] bigint,[Narration] nvarchar(max),[Barcodes] nvarchar(max),[SplDiscRate] decimal(18,6),[SplDisc] decimal(18,6),[Gross] decimal(18,6),[GMD] decimal(18,6),[CGST] decimal(18,6),[SGST] decimal(18,6),[IGST] decimal(18,6),[Net] decimal(18,6),[UnitId] bigint,[CF] decimal(18,6),[QtyInBU] decimal(18,6),[RateInBU] decimal(18,6),[BinId] bigint
);
End
Go
IF TYPE_ID(N'CYRARELProductBarcodeDetailsSyncType') IS NULL 
begin
CREATE TYPE dbo.CYRARELProductBarcodeDetailsSyncType AS TABLE
(
   [TransId] bigint,[RNo] Int,[PRNo] Int,[BarcodeId] bigint,[BId] bigint,[Qty] decimal(18,6)
);
End
Go
IF TYPE_ID(N'FI_Trans_CYRAREL_StockLedgerSyncType') IS NULL 
begin
CREATE TYPE dbo.FI_Trans_CYRAREL_StockLedgerSyncType AS TABLE
(
   [TransId] bigint,[RNo] Int,[PRNo] Int,[BarcodeId] bigint,[BId] bigint,[InputQty] decimal(18,6),[OutputQty] decimal(18,6),[TabId] Int,[BinId] bigint
);
End
Go
IF TYPE_ID(N'FI_Trans_CYRAREL_StockValuationSyncType') IS NULL 
begin
CREATE TYPE dbo.FI_Trans_CYRAREL_StockValuationSyncType AS TABLE
(
   [TransId] bigint,[RNo] Int,[PRNo] Int,[BarcodeId] bigint,[BId] bigint,[Qty] decimal(18,6),[Rate] decimal(18,6),[Cost] decimal(18,6),[TabId] Int,[BinId] bigint
);
End
Go
IF TYPE_ID(N'FProductsSyncType') IS NULL 
begin
CREATE TYPE dbo.FProductsSyncType AS TABLE
(
   [TransId] bigint,[RNo] Int,[ProductId] bigint,[Qty] decimal(18,6),[Rate] decimal(18,6),[MRP] decimal(18,6),[NLC] decimal(18,6),[DiscRate] decimal(18,6),[Disc] decimal(18,6),[AV] decimal(18,6),[CGSTRate] decimal(18,6),[SGSTRate] decimal(18,6),[IGSTRate] decimal(18,6),[Narration] nvarchar(max),[ExecutiveId] bigint,[AddlDiscRate] decimal(18,6),[AddlDisc] decimal(18,6),[RackId] bigint,[Gross] decimal(18,6),[GMD] decimal(18,6),[CGST] decimal(18,6),[SGST] decimal(18,6),[IGST] decimal(18,6),[Net] decimal(18,6)
);
End
Go
IF TYPE_ID(N'FLedgerSyncType') IS NULL 
begin
CREATE TYPE dbo.FLedgerSyncType AS TABLE
(
   [TransId] bigint,[RNo] Int,[AccountId] bigint,[ContraAccountId] bigint,[Debit] decimal(18,6),[Credit] decimal(18,6),[TabId] Int,[LIdentity] nvarchar(max),[PryContraAccId] bigint
);
End
Go
IF TYPE_ID(N'FStockLedgerSyncType') IS NULL 
begin
CREATE TYPE dbo.FStockLedgerSyncType AS TABLE
(
   [TransId] bigint,[RNo] Int,[PRNo] Int,[CRNo] bigint,[BarcodeId] bigint,[InputQty] decimal(18,6),[OutputQty] decimal(18,6),[TabId] Int,[BinId] bigint,[Rate] decimal(18,6),[RackId] bigint
);
End
Go
IF TYPE_ID(N'FLinkedDataSyncType') IS NULL 
begin
CREATE TYPE dbo.FLinkedDataSyncType AS TABLE
(
   [TransId] bigint,[LinkedId] bigint
);
End
Go
IF TYPE_ID(N'FChargesDeductionsSyncType') IS NULL 
begin
CREATE TYPE dbo.FChargesDeductionsSyncType AS TABLE
(
   [TransId] bigint,[RNo] Int,[AccountId] bigint,[Charges] decimal(18,6),[Deductions] decimal(18,6),[AV] decimal(18,6),[CGSTRate] decimal(18,6),[SGSTRate] decimal(18,6),[IGSTRate] decimal(18,6),[Narration] nvarchar(max),[ContraAccId] bigint
);
End
Go
IF TYPE_ID(N'FBillsAdjSyncType') IS NULL 
begin
CREATE TYPE dbo.FBillsAdjSyncType AS TABLE
(
   [TransId] bigint,[RNo] Int,[PendingId] bigint,[AmountAdjust] decimal(18,6),[PRNo] Int
);
End
Go
IF TYPE_ID(N'PendingSyncType') IS NULL 
begin
CREATE TYPE dbo.PendingSyncType AS TABLE
(
   [PendingId] bigint,[RNo] Int,[MenuItemId] Int,[TransId] bigint,[PendingTypeId] Int,[PendingBranchId] bigint,[PendingBaseId] bigint,[PendingItemId] bigint,[PendingValue] decimal(18,6),[PendingToBranchId] bigint
);
End
Go
IF TYPE_ID(N'PendingSetoffSyncType') IS NULL 
begin
CREATE TYPE dbo.PendingSetoffSyncType AS TABLE
(
   [PendingId] bigint,[MenuItemId] Int,[TransId] bigint,[RNo] Int,[PendingSetoffValue] decimal(18,6),[TabId] Int
);
End
Go
IF TYPE_ID(N'FusilTransAuthSyncType') IS NULL 
begin
CREATE TYPE dbo.FusilTransAuthSyncType AS TABLE
(
   [TransId] bigint,[ValueOrQty] decimal(18,6)
);
End
Go
IF TYPE_ID(N'FLinkedDataSetoffSyncType') IS NULL 
begin
CREATE TYPE dbo.FLinkedDataSetoffSyncType AS TABLE
(
   [TransId] bigint,[RNo] Int,[LinkedTransId] bigint,[LinkedRNo] Int,[PendingSetoffValue] decimal(18,6),[TabId] Int
);
End
Go
IF TYPE_ID(N'FStockValuationSyncType') IS NULL 
begin
CREATE TYPE dbo.FStockValuationSyncType AS TABLE
(
   [TransId] bigint,[RNo] Int,[PRNo] Int,[CRNo] bigint,[BarcodeId] bigint,[InputQty] decimal(18,6),[OutputQty] decimal(18,6),[Rate] decimal(18,6),[TabId] Int,[BinId] bigint
);
End
Go
IF TYPE_ID(N'FBarcodeMstSyncType') IS NULL 
begin
CREATE TYPE dbo.FBarcodeMstSyncType AS TABLE
(
   [BarcodeId] bigint,[Barcode] nvarchar(max),[ProductId] bigint,[CreatedDateTime] datetime,[CreatedUserId] bigint,[BrandId] bigint,[CategoryId] bigint,[SubCategoryId] bigint,[ColourId] bigint,[SizeId] bigint,[TypeId] bigint,[PartNo] nvarchar(max),[StyleNo] nvarchar(max),[DesignNo] nvarchar(max),[SubTypeId] bigint,[FitId] bigint,[FashionId] bigint,[PatternId] bigint,[ExpiryDate] datetime,[DNADisc] Int,[CreatedTime] nvarchar(max)
);
End
Go
IF TYPE_ID(N'FBRatesSyncType') IS NULL 
begin
CREATE TYPE dbo.FBRatesSyncType AS TABLE
(
   [BarcodeId] bigint,[MRP] decimal(18,6),[RSP] decimal(18,6),[RSPDiscRate] decimal(18,6),[RSPDisc] decimal(18,6),[PRate] decimal(18,6),[PCost] decimal(18,6),[BId] bigint,[VendorId] bigint,[CreatedDate] datetime,[WSP] decimal(18,6),[TokenRate] decimal(18,6),[TokenAmt] decimal(18,6),[OSP] decimal(18,6)
);
End
Go
IF TYPE_ID(N'FBarcodeSeriesSyncType') IS NULL 
begin
CREATE TYPE dbo.FBarcodeSeriesSyncType AS TABLE
(
   [BarcodeId] bigint,[BS] varchar(max),[BN] Int
);
End
Go
IF TYPE_ID(N'FI_Trans_FBOffersSyncType') IS NULL 
begin
CREATE TYPE dbo.FI_Trans_FBOffersSyncType AS TABLE
(
   [BarcodeId] bigint,[BId] bigint,[Qty] decimal(18,6),[Amount] decimal(18,6),[DiscRate] decimal(18,6),[Disc] decimal(18,6)
);
End
Go
IF TYPE_ID(N'BarcodeMstSyncType') IS NULL 
begin
CREATE TYPE dbo.BarcodeMstSyncType AS TABLE
(
   [BarcodeId] bigint,[Date] datetime,[Time] nvarchar(max)
)
end 
GO
IF TYPE_ID(N'FVoucherEditSyncType') IS NULL 
begin
CREATE TYPE dbo.FVoucherEditSyncType AS TABLE
(
   [MenuItemId] Int,[TransId] bigint,[VS] nvarchar(max),[VN] Int,[UserId] bigint,[EditedDate] datetime,[EditedTime] nvarchar(max),[EditedData] xml,[MachineId] nvarchar(max),[Reason] bigint,[Comments] nvarchar(max),[AuthUserId] bigint
);
End
Go
IF TYPE_ID(N'FVoucherDeleteSyncType') IS NULL 
begin
CREATE TYPE dbo.FVoucherDeleteSyncType AS TABLE
(
   [MenuItemId] Int,[TransId] bigint,[VS] nvarchar(max),[VN] Int,[UserId] bigint,[DeletedDate] datetime,[DeletedTime] nvarchar(max),[DeletedData] nvarchar(max),[CreatedUserId] bigint,[CreatedDate] datetime,[CreatedTime] nvarchar(max),[MachineId] nvarchar(max),[Reason] bigint,[Comments] nvarchar(max),[AuthUserId] bigint
);
End
Go
IF TYPE_ID(N'FVoucherCancelSyncType') IS NULL 
begin
CREATE TYPE dbo.FVoucherCancelSyncType AS TABLE
(
   [MenuItemId] Int,[TransId] bigint,[VS] nvarchar(max),[VN] Int,[UserId] bigint,[CancelledDate] datetime,[CancelledTime] nvarchar(max),[CancelledData] nvarchar(max),[Reason] bigint,[Details] nvarchar(max),[CreatedUserId] bigint,[CreatedDate] datetime,[CreatedTime] nvarchar(max),[MachineId] nvarchar(max)
);
End
Go");
            #endregion
            #endregion
            // AppendLine adds Environment.NewLine after every piece, so the returned text ends
            // with the final Go followed by a line break. No batch is left without its separator.
            // A new block appended before this return becomes the last batch. Any block that uses
            // one of the types must come after the block that creates it, because types are
            // created in this order. New type definitions should keep the same IF TYPE_ID(...) IS
            // NULL guard if the script has to stay rerunnable.
            return inputScript.ToString();
        }
        #endregion
    }
}
