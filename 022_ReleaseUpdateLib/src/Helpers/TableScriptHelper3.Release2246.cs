/*
 * Builds one long SQL Server script as a single string that reshapes an existing database. It
 * widens two columns to bigint NOT NULL, creates tables, adds NOT NULL columns with defaults,
 * declares table types and creates many nonclustered indexes. The one method appends each
 * statement to a StringBuilder in a fixed order. Most CREATE TABLE, ALTER ADD and CREATE INDEX
 * texts are first passed to helper methods on tsh, together with the target table and the column
 * or index name, and whatever those helpers return is what gets appended. Order matters wherever a
 * later index covers a column that an earlier statement adds or alters. Nothing is executed here;
 * the caller only receives the text.
 */
using System.Text;

namespace ReleaseUpdateLib.Helpers
{
    public partial class TableScriptHelper3
    {
        /// <summary>
        /// Returns the concatenated script. The versionNo argument does not feed into any statement
        /// text, so the result depends only on the literals below and on what the tsh helpers
        /// return for them. AppendLine puts a line break after each piece. This method adds no
        /// batch separators of its own, so pieces are divided only by those line breaks and by
        /// whatever the helpers emit.
        /// </summary>
        private string GetSubRelWise2246VersionTableScript0(int versionNo)
        {
            // sbx is the only state the method keeps. The order of the AppendLine calls is the
            // order in which the statements appear in the returned script, and that is the order
            // they run if the text is executed as given.
            StringBuilder sbx = new StringBuilder();
            // Looks up the default constraint bound to CYRARELHoldStock.CRNo through
            // sys.default_constraints, matching on the column's column_id. Because such names are
            // usually system-generated, the drop goes through EXEC with the name concatenated in.
            // If no default exists, the variable stays NULL and the drop is skipped. The ALTER
            // COLUMN needs the default gone first, and a new unnamed default of 0 is then added
            // back. Any existing NULL CRNo makes the NOT NULL change fail. The unusual variable
            // suffixes differ from the later FBarcodeMst block, so both DECLAREs can share one
            // batch.
            sbx.AppendLine(@"DECLARE @tableNamenvnFBMHnn VARCHAR(MAX) = 'CYRARELHoldStock'
            DECLARE @columnNamenvnFBMHnn VARCHAR(MAX) = 'CRNo'
            DECLARE @ConstraintNamenvnFBMHnn nvarchar(200) 
            SELECT @ConstraintNamenvnFBMHnn = Name  
            FROM SYS.DEFAULT_CONSTRAINTS 
            WHERE PARENT_OBJECT_ID = OBJECT_ID(@tableNamenvnFBMHnn)  
            AND PARENT_COLUMN_ID = ( 
            SELECT column_id FROM sys.columns 
            WHERE NAME = @columnNamenvnFBMHnn AND object_id = OBJECT_ID(@tableNamenvnFBMHnn)) 
            IF @ConstraintNamenvnFBMHnn IS NOT NULL 
                EXEC('ALTER TABLE '+@tableNamenvnFBMHnn+' DROP CONSTRAINT ' + @ConstraintNamenvnFBMHnn) 
            ALTER  TABLE dbo.CYRARELHoldStock
            Alter COLUMN CRNo bigint NOT NULL
            Alter table dbo.CYRARELHoldStock ADD DEFAULT((0)) for CRNo");
            // Every column is NOT NULL with a default. An INSERT that names only some columns
            // therefore gets '' or 0 for the rest, and EntityId counts up from 1 by 1. KeyValue
            // and TabName hold at most five characters, so longer text is rejected under default
            // ANSI_WARNINGS rather than stored.
            var scriptFISingShortcutkeys = @"CREATE TABLE [dbo].[FISingShortcutkeys](
 [EntityId] [int] IDENTITY(1,1) NOT NULL,
 [ColumnName] [nvarchar](50)DEFAULT ('') NOT NULL,
 [IsAltKeyDown] [int]DEFAULT ((0)) NOT NULL,
 [IsCtrlKeyDown] [int] DEFAULT ((0))NOT NULL,
 [KeyValue] [nvarchar](5) DEFAULT ('')NOT NULL,
 [TabName] [nvarchar](5)DEFAULT ('') NOT NULL)";
            // The helper receives the schema-qualified, bracketed table name alongside the full
            // CREATE text, and its return value is appended instead of the raw text. When copying
            // a block, change both the table name inside the CREATE and the first argument, so the
            // two stay in step.
            sbx.AppendLine(tsh.TableConstraintValidation("[dbo].[FISingShortcutkeys]", scriptFISingShortcutkeys));
            // EditedDate defaults to getdate() at insert time, while EditedTime is a separate
            // free-text column with no default beyond ''. Because both are NOT NULL, a row written
            // without either still gets the insert moment in EditedDate and an empty string in
            // EditedTime.
            var scriptFScreenSaveHistory = @"CREATE TABLE [dbo].[FScreenSaveHistory](
 [EntityId] [int] IDENTITY(1,1) NOT NULL,
 [MenuItemId] [int] DEFAULT ((0))NOT NULL, 
 [UserId] [bigint] DEFAULT ((0))NOT NULL,
 [EditedDate] [datetime] DEFAULT (getdate())NOT NULL,
 [EditedTime] [nvarchar](250) DEFAULT ('')NOT NULL,
 [EditedData] [xml] DEFAULT ('')NOT NULL,
 [MachineId] [nvarchar](250) DEFAULT ('')NOT NULL,
 [Remarks] [nvarchar](max) DEFAULT ('')NOT NULL)";
            sbx.AppendLine(tsh.TableConstraintValidation("[dbo].[FScreenSaveHistory]", scriptFScreenSaveHistory));
            // ClearDate is NOT NULL and defaults to getdate(), so it cannot hold NULL. A row
            // inserted without an explicit ClearDate carries its insert moment there. The two
            // TransId and RNo pairs (own and AgainestTransId/AgainestRNo) are plain columns with
            // default 0; no key or foreign key ties them together in this text.
            var scriptFBRSBody2 = @"CREATE TABLE [dbo].[FBRSBody2](
 [EntityId] [int] IDENTITY(1,1) NOT NULL,
 [TransId] [bigint] DEFAULT ((0))NOT NULL,
 [RNo] [int] DEFAULT ((0))NOT NULL,
 [AgainestTransId] [bigint] DEFAULT ((0))NOT NULL,
 [Status] [bigint]DEFAULT ((0)) NOT NULL,
 [ClearDate] [datetime] DEFAULT (getdate())  NOT NULL,
 [AgainestRNo] [int] DEFAULT ((0))NOT NULL,
 [LineInfo] [nvarchar](500)DEFAULT ('') NOT NULL)";
            sbx.AppendLine(tsh.TableConstraintValidation("[dbo].[FBRSBody2]", scriptFBRSBody2));
            // TableName is the primary key here, not EntityId, so each table name can appear only
            // once. Two inserts that both omit TableName would both default to '', and the second
            // would fail with a duplicate key. This script is held in the variable
            // scriptTableScript but creates Sync_MstDetails.
            var scriptTableScript = @"CREATE TABLE [dbo].[Sync_MstDetails](
 [EntityId] [int] IDENTITY(1,1) NOT NULL,
 [OrderId] [int] DEFAULT ((0))NOT NULL, 
 [TableName] [nvarchar](250) DEFAULT ('')primary key NOT NULL,
 [Status] [int] DEFAULT ((0))NOT NULL)";
            sbx.AppendLine(tsh.TableConstraintValidation("[dbo].[Sync_MstDetails]", scriptTableScript));
            // Same primary-key rule on TableName as Sync_MstDetails: one row per name, and a
            // second '' default collides. This table has no Status column, only OrderId.
            var scriptSync_TransDetails = @"CREATE TABLE [dbo].[Sync_TransDetails](
 [EntityId] [int] IDENTITY(1,1) NOT NULL,
 [OrderId] [int] DEFAULT ((0))NOT NULL, 
 [TableName] [nvarchar](250) DEFAULT ('') primary key NOT NULL)";
            sbx.AppendLine(tsh.TableConstraintValidation("[dbo].[Sync_TransDetails]", scriptSync_TransDetails));
            // CreatedDate uses doubled parentheses around getdate(), which SQL Server treats the
            // same as single ones. Both forms in this file produce the current date and time at
            // insert.
            var scriptSync_LastSyncDetails = @"CREATE TABLE [dbo].[Sync_LastSyncDetails](
 [EntityId] [int] IDENTITY(1,1) NOT NULL,
 [TaskName][nvarchar](250) DEFAULT ('')NOT NULL,
 [CreatedDate] datetime DEFAULT ((getdate()))NOT NULL, 
 [CreatedTime] [nvarchar](250) DEFAULT ('')NOT NULL)";
            sbx.AppendLine(tsh.TableConstraintValidation("[dbo].[Sync_LastSyncDetails]", scriptSync_LastSyncDetails));
            // The columns after EntityId are TransId, RNo and exactly the INCLUDE set that
            // NCI_FLedger_TransId puts on FLedger further down. Debit and Credit use
            // decimal(18,6), which gives twelve digits before the point and six after, for example
            // 123456789012.123456.
            var scriptFI_Trans_AuthLedger = @"CREATE TABLE [dbo].[FI_Trans_AuthLedger](
 [EntityId] [int] IDENTITY(1,1) NOT NULL,
 [TransId] [bigint] DEFAULT(0) NOT NULL,
 [RNo] [int] DEFAULT(0) NOT NULL,
 [AccountId] [bigint] DEFAULT(0) NOT NULL,
 [ContraAccountId] [bigint] DEFAULT(0) NOT NULL,
 [Debit] [decimal](18, 6) DEFAULT(0) NOT NULL,
 [Credit] [decimal](18, 6) DEFAULT(0) NOT NULL,
 [TabId] [int] DEFAULT(0) NOT NULL,
 [LIdentity] [nvarchar](150) DEFAULT('') NOT NULL,
 [PryContraAccId] [bigint] DEFAULT(0) NOT NULL)";
            sbx.AppendLine(tsh.TableConstraintValidation("[dbo].[FI_Trans_AuthLedger]", scriptFI_Trans_AuthLedger));
            // Adding a NOT NULL column to a populated table only works because of the default. SQL
            // Server fills every existing row with '' while adding the column. The helper is also
            // given the column name RefBillNo alongside the table.
            var scriptFI_Trans_ReceivablesSetOff1 = @"alter table FI_Trans_ReceivablesSetOff add [RefBillNo] [nvarchar](max) Default('') Not NULL";
            sbx.AppendLine(tsh.ColumnDefaultConstraintValidation("[dbo].[FI_Trans_ReceivablesSetOff]", "RefBillNo", scriptFI_Trans_ReceivablesSetOff1));
            // Existing rows receive the date and time at which this ALTER runs as their
            // RefBillDate, not any earlier bill date. New rows that omit the column get their own
            // insert moment.
            var scriptFI_Trans_ReceivablesSetOff2 = @"alter table FI_Trans_ReceivablesSetOff add [RefBillDate] [datetime] Default(GetDate()) NOT NULL";
            sbx.AppendLine(tsh.ColumnDefaultConstraintValidation("[dbo].[FI_Trans_ReceivablesSetOff]", "RefBillDate", scriptFI_Trans_ReceivablesSetOff2));
            // Same RefBillNo column and '' backfill as on FI_Trans_ReceivablesSetOff, applied to
            // FI_Trans_PayablesSetOff.
            var scriptFI_Trans_PayableSetOff1 = @"alter table FI_Trans_PayablesSetOff add [RefBillNo] [nvarchar](max) Default('') Not NULL";
            sbx.AppendLine(tsh.ColumnDefaultConstraintValidation("[dbo].[FI_Trans_PayablesSetOff]", "RefBillNo", scriptFI_Trans_PayableSetOff1));
            // Despite the Receivables name of the variable, this ALTER and the table argument both
            // target FI_Trans_PayablesSetOff. It mirrors the RefBillDate column there, with the
            // same backfill to the ALTER moment.
            var scriptFI_Trans_ReceivablesSetOff22 = @"alter table FI_Trans_PayablesSetOff add [RefBillDate] [datetime] Default(GetDate()) NOT NULL";
            sbx.AppendLine(tsh.ColumnDefaultConstraintValidation("[dbo].[FI_Trans_PayablesSetOff]", "RefBillDate", scriptFI_Trans_ReceivablesSetOff22));
            // The variable name mentions Sync_TransDetails, but the statement and the helper
            // arguments target Sync_AdminTasks. Existing rows get '' for LastUpdatedTime.
            var scriptSync_TransDetails22 = @"alter table dbo.Sync_AdminTasks add LastUpdatedTime nvarchar(250) default('') not null";
            sbx.AppendLine(tsh.ColumnDefaultConstraintValidation("[dbo].[Sync_AdminTasks]", "LastUpdatedTime", scriptSync_TransDetails22));
            // Existing FIBarcodeConfig rows get an empty Printer value; values up to 500
            // characters fit.
            var scriptBarcodePrinter = @"Alter Table dbo.FIBarcodeConfig Add Printer nvarchar(500) Default('') NOT NULL";
            sbx.AppendLine(tsh.ColumnDefaultConstraintValidation("[dbo].[FIBarcodeConfig]", "Printer", scriptBarcodePrinter));
            // Existing FBarcodeMst rows are backfilled with 0 for DNADisc. This column is not in
            // the INCLUDE list of NCI_FBarcodeMst_BarcodeId below, so reads of it still touch the
            // base table.
            var scriptFBarcodeMstDNA = @"Alter Table dbo.FBarcodeMst Add DNADisc int default(0) NOT NULL";
            sbx.AppendLine(tsh.ColumnDefaultConstraintValidation("[dbo].[FBarcodeMst]", "DNADisc", scriptFBarcodeMstDNA));
            // Existing sales rows get 0 for DiscSctrAccId. Later in this batch,
            // NCI_CYRARELSalesHeader_TransId includes this column, so this ALTER must come before that
            // index.
            var scriptScriptDiscRateAccount = @"Alter table dbo.CYRARELSalesHeader Add DiscSctrAccId bigint default(0) not null";
            sbx.AppendLine(tsh.ColumnDefaultConstraintValidation("[dbo].[CYRARELSalesHeader]", "DiscSctrAccId", scriptScriptDiscRateAccount));
            // Carries the same Sync_LastSyncDetails definition as the earlier block, apart from
            // spacing, and passes it to the helper again under the same table name. What ends up
            // in the script for this second copy is whatever the helper returns for it.
            var scriptSync_LastSyncDetails1 = @"CREATE TABLE [dbo].[Sync_LastSyncDetails](
 [EntityId] [int] IDENTITY(1,1) NOT NULL,
 [TaskName][nvarchar](250) DEFAULT ('') NOT NULL,
 [CreatedDate] datetime DEFAULT ((getdate()))NOT NULL, 
 [CreatedTime] [nvarchar](250) DEFAULT ('')NOT NULL)";
            sbx.AppendLine(tsh.TableConstraintValidation("[dbo].[Sync_LastSyncDetails]", scriptSync_LastSyncDetails1));
            // Has the same shape as FScreenSaveHistory but keyed by BarcodeId instead of
            // MenuItemId, with no Remarks column. EditedDate again defaults to the insert moment
            // and EditedData to an empty xml value.
            var scriptEditedBarcodeMst = @"CREATE TABLE [dbo].[EditedBarcodeMst](
 [EntityId] [int] IDENTITY(1,1) NOT NULL,
 [BarcodeId] [bigint] DEFAULT ((0)) NOT NULL,  
 [UserId] [bigint] DEFAULT ((0)) NOT NULL,
 [EditedDate] [datetime]  DEFAULT ((getdate())) NOT NULL,
 [EditedTime] [nvarchar](250) DEFAULT ((''))  NOT NULL,
 [EditedData] [xml]  DEFAULT (('')) NOT NULL,
 [MachineId] [nvarchar](250)  DEFAULT (('')) NOT NULL)";
            sbx.AppendLine(tsh.TableConstraintValidation("[dbo].[EditedBarcodeMst]", scriptEditedBarcodeMst));
            // All four quantity and money columns are decimal(18,6) with default 0, so a row
            // inserted with only BarcodeId and BId has zero Qty, Amount, DiscRate and Disc.
            var scriptFI_Trans_FBOffers = @"Create Table dbo.FI_Trans_FBOffers(
EntityId int Identity(1,1) Not Null,
BarcodeId bigint Default(0) Not Null,
BId bigint Default(0) Not Null,
Qty Decimal(18,6) Default(0) Not Null,
Amount Decimal(18,6) Default(0) Not Null,
DiscRate Decimal(18,6) Default(0) Not Null,
Disc Decimal(18,6) Default(0) Not Null)";
            sbx.AppendLine(tsh.TableConstraintValidation("[dbo].[FI_Trans_FBOffers]", scriptFI_Trans_FBOffers));
            // Appended as raw text, without a helper call around it, so the CREATE TYPE statement
            // itself goes into the script unconditionally. A user-defined table type like this can
            // be passed as a table-valued parameter; both of its columns accept NULL.
            sbx.AppendLine(@"CREATE TYPE [dbo].[MstIdType] AS TABLE(
 [MstId] [bigint] NULL,
 [TypeId] [int] NULL)");
            // FBarcodeMst gets a text CreatedTime column; existing rows are backfilled with ''.
            var scriptFBarcodeMst_C = @"alter table dbo.FBarcodeMst add CreatedTime nvarchar(250) default('') not null";
            sbx.AppendLine(tsh.ColumnDefaultConstraintValidation("[dbo].[FBarcodeMst]", "CreatedTime", scriptFBarcodeMst_C));
            // Nonclustered index keyed on MstId. The INCLUDE columns are stored only at the leaf
            // level, so a query that filters on MstId and reads only these columns is answered
            // from the index without a key lookup. Every listed column must already exist on
            // MstAddress or the CREATE INDEX fails.
            var scriptNCI_MstAddress_MstId = @"CREATE NONCLUSTERED INDEX [NCI_MstAddress_MstId] ON [dbo].[MstAddress]
( 
 [MstId] ASC
)
INCLUDE(MenuItemId,TransId,Address1,Address2,City,PIN,MobileNo,OfficeNo,ResidenceNo,ContactPerson,Email,Address3,State,Country,AltMobileNo,AltEmail) ";
            // The index helper receives the table, the index name and the CREATE text. The name
            // argument must match the name inside the CREATE statement; otherwise the helper is
            // working from a different name than the index actually created.
            sbx.AppendLine(tsh.TabbleColumnIndexValidation("[dbo].[MstAddress]", "NCI_MstAddress_MstId", scriptNCI_MstAddress_MstId));
            var scriptNCI_MstDeliveryAddress_MstId = @"CREATE NONCLUSTERED INDEX [NCI_MstDeliveryAddress_MstId] ON [dbo].[MstDeliveryAddress]
( 
 [MstId] ASC
)
INCLUDE(MenuItemId,TransId,Address1,Address2,City,PIN,MobileNo,OfficeNo,ResidenceNo,ContactPerson,Email,Address3,State,Country,AltMobileNo,AltEmail) ";
            sbx.AppendLine(tsh.TabbleColumnIndexValidation("[dbo].[MstDeliveryAddress]", "NCI_MstDeliveryAddress_MstId", scriptNCI_MstDeliveryAddress_MstId));
            // The INCLUDE list wraps across two lines inside the verbatim string. The line break
            // is plain whitespace to SQL, so it does not split the column list.
            var scriptNCI_MstPreferences_MstId = @"CREATE NONCLUSTERED INDEX [NCI_MstPreferences_MstId] ON [dbo].[MstPreferences]
( 
 [MstId] ASC
)
INCLUDE(MenuItemId,TransId,PriceListId,AgentId,TransporterId,ExecutiveId,CreditLimit,DueDays,SalesAccountId,PurchaseAccountId,SalesUnitId,
PurchaseUnitId,SalesQty,PurchaseQty,SalesRate,PurchaseRate,MRP,LeadDays,CurrencyId) ";
            sbx.AppendLine(tsh.TabbleColumnIndexValidation("[dbo].[MstPreferences]", "NCI_MstPreferences_MstId", scriptNCI_MstPreferences_MstId));
            // This INCLUDE list has over thirty columns, all of them account, tax and policy ids
            // read alongside MstId. Adding a column here requires that column to exist on
            // MstBranchPreferences at the time this statement runs.
            var scriptNCI_MstBranchPreferences_MstId = @"CREATE NONCLUSTERED INDEX [NCI_MstBranchPreferences_MstId] ON [dbo].[MstBranchPreferences]
( 
 [MstId] ASC
)
INCLUDE(SalesAccId,PurchaseAccId,AccountId,CGSTInputAccId,SGSTInputAccId,IGSTInputAccId,CGSTOutputAccId,SGSTOutputAccId,IGSTOutputAccId,BillDiscAccId,
RoundoffAccId,RoundoffTypeId,CashAccId,CardAccId,UPIAccId,PriceListId,TaxClassId,DiscStructureId,VoucherTypeId,ExecutiveId,UPIAccId2,SalesReturnAccId,
PurchaseReturnAccId,CessInputAccId,CessOutputAccId,PurchasePartyId,SalesPartyGroupId,ExecutiveGroupId,UPIAccId3,UPIAccId4,PartyForDMSLedgerId,PaymentMethodId)";
            sbx.AppendLine(tsh.TabbleColumnIndexValidation("[dbo].[MstBranchPreferences]", "NCI_MstBranchPreferences_MstId", scriptNCI_MstBranchPreferences_MstId));
            // The table name is spelled MstProductPrefernces, and the same spelling appears in the
            // index name and both helper arguments, so all three stay consistent with each other.
            var scriptNCI_MstProductPrefernces_MstId = @"CREATE NONCLUSTERED INDEX [NCI_MstProductPrefernces_MstId] ON [dbo].[MstProductPrefernces]
( 
 [MstId] ASC
)
INCLUDE(SalesAccId,PurchaseAccId,SalesUnitId,PurchaseUnitId,TransporterId,ExecutiveId,LeadDays,SalesQty,PurchaseQty,StdSalesRate,StdPurchaseRate,MRP) ";
            sbx.AppendLine(tsh.TabbleColumnIndexValidation("[dbo].[MstProductPrefernces]", "NCI_MstProductPrefernces_MstId", scriptNCI_MstProductPrefernces_MstId));
            var scriptNCI_MstPartyPreferences_MstId = @"CREATE NONCLUSTERED INDEX [NCI_MstPartyPreferences_MstId] ON [dbo].[MstPartyPreferences]
( 
 [MstId] ASC
)
INCLUDE(ReferedById,PriceListId,ExecutiveId,AgentId,TransporterId,DiscStructureId,CurrencyId,TaxClassId,CreditLimit,CreditDays,LeadDays,BillDiscRate,
NonInventoryDisc,InventoryDisc,DoNotCalculateTCS,BarcodePriceTypeId,CategoryId) ";
            sbx.AppendLine(tsh.TabbleColumnIndexValidation("[dbo].[MstPartyPreferences]", "NCI_MstPartyPreferences_MstId", scriptNCI_MstPartyPreferences_MstId));
            // Same MstId-keyed, covering pattern, this time over the registration and transport
            // fields of MstRegistrationInfo.
            var scriptNCI_MstRegistrationInfo_MstId = @"CREATE NONCLUSTERED INDEX [NCI_MstRegistrationInfo_MstId] ON [dbo].[MstRegistrationInfo]
( 
 [MstId] ASC
)
INCLUDE(MenuItemId,TransId,PAN,TIN,GST,CST,LicenceNo,CENo,CEDivision,Aadhaar,DisableTCS,GSTRegTypeId,TransportModeId,TransportName,VehicleTypeId,Distance,GSTValid)";
            sbx.AppendLine(tsh.TabbleColumnIndexValidation("[dbo].[MstRegistrationInfo]", "NCI_MstRegistrationInfo_MstId", scriptNCI_MstRegistrationInfo_MstId));
            // The INCLUDE list wraps over four lines. It carries each tax rate together with its
            // purchase and sales account id, so reading a master's full tax setup by MstId needs
            // no base-table access.
            var scriptNCI_MstTaxRates_MstId = @"CREATE NONCLUSTERED INDEX [NCI_MstTaxRates_MstId] ON [dbo].[MstTaxRates]
( 
 [MstId] ASC
)
INCLUDE(MenuItemId,TransId,TaxTypeId,BEDRate,ServiceTaxRate,EdCessRate,SHEdCessRate,VATRate,CSTRate,DoesNotPostToPurchaseAccount,DoesNotPostToSalesAccount,
BEDAccountIdForPurchase,ServiceTaxAccountIdForPurchase,EdCessAccountIdForPurchase,SHEdCessAccountIdForPurchase,VATAccountIdForPurchase,CSTAccountIdForPurchase,
BEDAccountIdForSales,ServiceTaxAccountIdForSales,EdCessAccountIdForSales,SHEdCessAccountIdForSales,VATAccountIdForSales,CSTAccountIdForSales,CustomsDutyRate,
AddlDutyRate,CustomsDutyAccountIdForPurchase,CustomsDutyAccountIdForSales,AddlDutyAccountIdForPurchase,AddlDutyAccountIdForSales,OnMRP,CessPer1KQty) ";
            sbx.AppendLine(tsh.TabbleColumnIndexValidation("[dbo].[MstTaxRates]", "NCI_MstTaxRates_MstId", scriptNCI_MstTaxRates_MstId));
            var scriptNCI_MstBaseUnit_MstId = @"CREATE NONCLUSTERED INDEX [NCI_MstBaseUnit_MstId] ON [dbo].[MstBaseUnit]
( 
 [MstId] ASC
)
INCLUDE(MenuItemId,TransId,BaseUnitId,IsNonInventory,Weight,IsSerialNoProduct,EDMRate,HSN,ProductClassId) ";
            sbx.AppendLine(tsh.TabbleColumnIndexValidation("[dbo].[MstBaseUnit]", "NCI_MstBaseUnit_MstId", scriptNCI_MstBaseUnit_MstId));
            // For child tables such as MstTaxes, where several rows share one MstId, the key on
            // MstId returns all of them together. RNo is only included, so their order comes from
            // whatever ORDER BY the query uses, not from the index key.
            var scriptNCI_MstTaxes_MstId = @"CREATE NONCLUSTERED INDEX [NCI_MstTaxes_MstId] ON [dbo].[MstTaxes]
( 
 [MstId] ASC
)
INCLUDE(MenuItemId,TransId,RNo,EffectiveFrom,TaxClassId,TaxRateId) ";
            sbx.AppendLine(tsh.TabbleColumnIndexValidation("[dbo].[MstTaxes]", "NCI_MstTaxes_MstId", scriptNCI_MstTaxes_MstId));
            var scriptNCI_MstAlternativeUnits_MstId = @"CREATE NONCLUSTERED INDEX [NCI_MstAlternativeUnits_MstId] ON [dbo].[MstAlternativeUnits]
( 
 [MstId] ASC
)
INCLUDE(MenuItemId,TransId,RNo,AlternativeUnitId,ConversionFactor,Barcode) ";
            sbx.AppendLine(tsh.TabbleColumnIndexValidation("[dbo].[MstAlternativeUnits]", "NCI_MstAlternativeUnits_MstId", scriptNCI_MstAlternativeUnits_MstId));
            // Reorder rows for a master, for each branch and location, are read from this index by
            // MstId. BranchId and LocationId are not key columns, so filtering on them alone
            // cannot seek here.
            var scriptNCI_MstReorder_MstId = @"CREATE NONCLUSTERED INDEX [NCI_MstReorder_MstId] ON [dbo].[MstReorder]
( 
 [MstId] ASC
)
INCLUDE(MenuItemId,TransId,RNo,BranchId,LocationId,ReorderLevel,MinLevel,MaxLevel) ";
            sbx.AppendLine(tsh.TabbleColumnIndexValidation("[dbo].[MstReorder]", "NCI_MstReorder_MstId", scriptNCI_MstReorder_MstId));
            var scriptNCI_MstAttributes_MstId = @"CREATE NONCLUSTERED INDEX [NCI_MstAttributes_MstId] ON [dbo].[MstAttributes]
( 
 [MstId] ASC
)
INCLUDE(MenuItemId,TransId,BrandId,CategoryId,SubCategoryId,TypeId,SubTypeId,StyleId,VariantId,ColourId,SizeId,PartNo,StyleNo,DesignNo) ";
            sbx.AppendLine(tsh.TabbleColumnIndexValidation("[dbo].[MstAttributes]", "NCI_MstAttributes_MstId", scriptNCI_MstAttributes_MstId));
            var scriptNCI_MstBOM_MstId = @"CREATE NONCLUSTERED INDEX [NCI_MstBOM_MstId] ON [dbo].[MstBOM]
( 
 [MstId] ASC
)
INCLUDE(MenuItemId,TransId,RNo,RawMaterialId,Qty,Percentage,IsMasterBatch,CategoryId,StageId) ";
            sbx.AppendLine(tsh.TabbleColumnIndexValidation("[dbo].[MstBOM]", "NCI_MstBOM_MstId", scriptNCI_MstBOM_MstId));
            var scriptNCI_MstAdhocCost_MstId = @"CREATE NONCLUSTERED INDEX [NCI_MstAdhocCost_MstId] ON [dbo].[MstAdhocCost]
( 
 [MstId] ASC
)
INCLUDE(MenuItemId,TransId,RNo,ComponentId,WeightLoss,StackHeight,Cost,CalcOnUnit)";
            sbx.AppendLine(tsh.TabbleColumnIndexValidation("[dbo].[MstAdhocCost]", "NCI_MstAdhocCost_MstId", scriptNCI_MstAdhocCost_MstId));
            // Same pattern applied to MstBranchZones, with EffectiveFrom carried as an included
            // column rather than a key.
            var scriptNCI_MstBranchZones_MstId = @"CREATE NONCLUSTERED INDEX [NCI_MstBranchZones_MstId] ON [dbo].[MstBranchZones]
( 
 [MstId] ASC
)
INCLUDE(MenuItemId,TransId,BranchZoneId,EffectiveFrom,RNo) ";
            sbx.AppendLine(tsh.TabbleColumnIndexValidation("[dbo].[MstBranchZones]", "NCI_MstBranchZones_MstId", scriptNCI_MstBranchZones_MstId));
            var scriptNCI_MstConsiderforMRP_MstId = @"CREATE NONCLUSTERED INDEX [NCI_MstConsiderforMRP_MstId] ON [dbo].[MstConsiderforMRP]
( 
 [MstId] ASC
)
INCLUDE(MenuItemId,TransId,ConsiderforMRP) ";
            sbx.AppendLine(tsh.TabbleColumnIndexValidation("[dbo].[MstConsiderforMRP]", "NCI_MstConsiderforMRP_MstId", scriptNCI_MstConsiderforMRP_MstId));
            var scriptNCI_MstLocationBranches_MstId = @"CREATE NONCLUSTERED INDEX [NCI_MstLocationBranches_MstId] ON [dbo].[MstLocationBranches]
( 
 [MstId] ASC
)
INCLUDE(MenuItemId,TransId,BranchId) ";
            sbx.AppendLine(tsh.TabbleColumnIndexValidation("[dbo].[MstLocationBranches]", "NCI_MstLocationBranches_MstId", scriptNCI_MstLocationBranches_MstId));
            var scriptNCI_MstStorageBinProperties_MstId = @"CREATE NONCLUSTERED INDEX [NCI_MstStorageBinProperties_MstId] ON [dbo].[MstStorageBinProperties]
( 
 [MstId] ASC
)
INCLUDE(MenuItemId,TransId,LocationId,BinTypeId,BranchId)";
            sbx.AppendLine(tsh.TabbleColumnIndexValidation("[dbo].[MstStorageBinProperties]", "NCI_MstStorageBinProperties_MstId", scriptNCI_MstStorageBinProperties_MstId));
            var scriptNCI_MstCurrency_MstId = @"CREATE NONCLUSTERED INDEX [NCI_MstCurrency_MstId] ON [dbo].[MstCurrency]
( 
 [MstId] ASC
)
INCLUDE(MenuItemId,TransId,CurrencySymbol,CurrencyCountry) ";
            sbx.AppendLine(tsh.TabbleColumnIndexValidation("[dbo].[MstCurrency]", "NCI_MstCurrency_MstId", scriptNCI_MstCurrency_MstId));
            // This index covers MstBranchId with only three included columns, so each leaf row
            // holds the key plus BranchId, MenuItemId and TransId.
            var scriptNCI_MstBranchId_MstId = @"CREATE NONCLUSTERED INDEX [NCI_MstBranchId_MstId] ON [dbo].[MstBranchId]
( 
 [MstId] ASC
)
INCLUDE(BranchId,MenuItemId,TransId) ";
            sbx.AppendLine(tsh.TabbleColumnIndexValidation("[dbo].[MstBranchId]", "NCI_MstBranchId_MstId", scriptNCI_MstBranchId_MstId));
            var scriptNCI_MstUserId_MstId = @"CREATE NONCLUSTERED INDEX [NCI_MstUserId_MstId] ON [dbo].[MstUserId]
( 
 [MstId] ASC
)
INCLUDE(UserCodeId,MenuItemId,TransId) ";
            sbx.AppendLine(tsh.TabbleColumnIndexValidation("[dbo].[MstUserId]", "NCI_MstUserId_MstId", scriptNCI_MstUserId_MstId));
            var scriptNCI_MstUserRoleType_MstId = @"CREATE NONCLUSTERED INDEX [NCI_MstUserRoleType_MstId] ON [dbo].[MstUserRoleType]
( 
 [MstId] ASC
)
INCLUDE(MenuItemId,UserRoleTypeId) ";
            sbx.AppendLine(tsh.TabbleColumnIndexValidation("[dbo].[MstUserRoleType]", "NCI_MstUserRoleType_MstId", scriptNCI_MstUserRoleType_MstId));
            // Unlike most of the Mst indexes here, this one includes neither MenuItemId nor
            // TransId, only TypeId and Sequence.
            var scriptNCI_MstSizeSequence_MstId = @"CREATE NONCLUSTERED INDEX [NCI_MstSizeSequence_MstId] ON [dbo].[MstSizeSequence]
( 
 [MstId] ASC
)
INCLUDE(TypeId,Sequence) ";
            sbx.AppendLine(tsh.TabbleColumnIndexValidation("[dbo].[MstSizeSequence]", "NCI_MstSizeSequence_MstId", scriptNCI_MstSizeSequence_MstId));
            var scriptNCI_MstSizeSet_MstId = @"CREATE NONCLUSTERED INDEX [NCI_MstSizeSet_MstId] ON [dbo].[MstSizeSet]
( 
 [MstId] ASC
)
INCLUDE(MenuItemId,TransId,RNo,SizeId,Sequence) ";
            sbx.AppendLine(tsh.TabbleColumnIndexValidation("[dbo].[MstSizeSet]", "NCI_MstSizeSet_MstId", scriptNCI_MstSizeSet_MstId));
            var scriptNCI_BarcodeIncrementalData_MstId = @"CREATE NONCLUSTERED INDEX [NCI_BarcodeIncrementalData_MstId] ON [dbo].[BarcodeIncrementalData]
( 
 [MstId] ASC
)
INCLUDE(MenuItemId,TransId,IncrementalDigits,StartsWith,IsUnique,BarcodeLength,DoubleDesignPanel) ";
            sbx.AppendLine(tsh.TabbleColumnIndexValidation("[dbo].[BarcodeIncrementalData]", "NCI_BarcodeIncrementalData_MstId", scriptNCI_BarcodeIncrementalData_MstId));
            var scriptNCI_BarcodePolicyDetails_MstId = @"CREATE NONCLUSTERED INDEX [NCI_BarcodePolicyDetails_MstId] ON [dbo].[BarcodePolicyDetails]
( 
 [MstId] ASC
)
INCLUDE(MenuItemId,TransId,RNo,Options,Sequence,Separator,OptionLength) ";
            sbx.AppendLine(tsh.TabbleColumnIndexValidation("[dbo].[BarcodePolicyDetails]", "NCI_BarcodePolicyDetails_MstId", scriptNCI_BarcodePolicyDetails_MstId));
            var scriptNCI_MstRSDApplicableBranches_MstId = @"CREATE NONCLUSTERED INDEX [NCI_MstRSDApplicableBranches_MstId] ON [dbo].[MstRSDApplicableBranches]
( 
 [MstId] ASC
)
INCLUDE(MenuItemId,TransId,RNo,BranchId) ";
            sbx.AppendLine(tsh.TabbleColumnIndexValidation("[dbo].[MstRSDApplicableBranches]", "NCI_MstRSDApplicableBranches_MstId", scriptNCI_MstRSDApplicableBranches_MstId));
            // Although its name ends in _MstId, this index is keyed on UserId. The same name is
            // handed to the helper, so the helper and the statement refer to the same index.
            var scriptNCI_UserBranches_MstId = @"CREATE NONCLUSTERED INDEX [NCI_UserBranches_MstId] ON [dbo].[UserBranches]
( 
 [UserId] ASC
)
INCLUDE(MenuItemId,TransId,RNo,UserRoleId,BranchId)";
            sbx.AppendLine(tsh.TabbleColumnIndexValidation("[dbo].[UserBranches]", "NCI_UserBranches_MstId", scriptNCI_UserBranches_MstId));
            var scriptNCI_MstExecutivesCommissions_MstId = @"CREATE NONCLUSTERED INDEX [NCI_MstExecutivesCommissions_MstId] ON [dbo].[MstExecutivesCommissions]
( 
 [MstId] ASC
)
INCLUDE(MenuItemId,TransId,CommissionPercentage) ";
            sbx.AppendLine(tsh.TabbleColumnIndexValidation("[dbo].[MstExecutivesCommissions]", "NCI_MstExecutivesCommissions_MstId", scriptNCI_MstExecutivesCommissions_MstId));
            // Bank details for up to three accounts live as separate numbered columns, and all of
            // them are included, so one seek by MstId returns every bank field.
            var scriptNCI_MstBankInfo_MstId = @"CREATE NONCLUSTERED INDEX [NCI_MstBankInfo_MstId] ON [dbo].[MstBankInfo]
( 
 [MstId] ASC
)
INCLUDE(MenuItemId,TransId,AccountNo1,BankName1,BranchDetails1,AccountNo2,BankName2,BranchDetails2,AccountNo3,BankName3,BranchDetails3,AccountName1,
BankBranch1,IFSCCode1,MICRCode1,AccountName2,BankBranch2,IFSCCode2,MICRCode2,AccountName3,BankBranch3,IFSCCode3,MICRCode3) ";
            sbx.AppendLine(tsh.TabbleColumnIndexValidation("[dbo].[MstBankInfo]", "NCI_MstBankInfo_MstId", scriptNCI_MstBankInfo_MstId));
            var scriptNCI_MstDiscStructureHeader_MstId = @"CREATE NONCLUSTERED INDEX [NCI_MstDiscStructureHeader_MstId] ON [dbo].[MstDiscStructureHeader]
( 
 [MstId] ASC
)
INCLUDE(MenuItemId,TransId,QtyBase) ";
            sbx.AppendLine(tsh.TabbleColumnIndexValidation("[dbo].[MstDiscStructureHeader]", "NCI_MstDiscStructureHeader_MstId", scriptNCI_MstDiscStructureHeader_MstId));
            var scriptNCI_MstDiscStructureBody_MstId = @"CREATE NONCLUSTERED INDEX [NCI_MstDiscStructureBody_MstId] ON [dbo].[MstDiscStructureBody]
( 
 [MstId] ASC
)
INCLUDE(MenuItemId,TransId,RNo,ItemId,Qty,DiscRate,DiscPerQty,EffectiveFrom,AddlDiscRate) ";
            sbx.AppendLine(tsh.TabbleColumnIndexValidation("[dbo].[MstDiscStructureBody]", "NCI_MstDiscStructureBody_MstId", scriptNCI_MstDiscStructureBody_MstId));
            var scriptNCI_MstGstRates_MstId = @"CREATE NONCLUSTERED INDEX [NCI_MstGstRates_MstId] ON [dbo].[MstGstRates]
( 
 [MstId] ASC
)
INCLUDE(MenuItemId,TransId,RNo,FromValue,GSTRate,CGSTRate,IGSTRate) ";
            sbx.AppendLine(tsh.TabbleColumnIndexValidation("[dbo].[MstGstRates]", "NCI_MstGstRates_MstId", scriptNCI_MstGstRates_MstId));
            var scriptNCI_MstFinancialYearData_MstId = @"CREATE NONCLUSTERED INDEX [NCI_MstFinancialYearData_MstId] ON [dbo].[MstFinancialYearData]
( 
 [MstId] ASC
)
INCLUDE(FromDate,ToDate,OpeningStockValue,ClosingStockValue,EnableFYVSWithDefaultVSForAllTransactions) ";
            sbx.AppendLine(tsh.TabbleColumnIndexValidation("[dbo].[MstFinancialYearData]", "NCI_MstFinancialYearData_MstId", scriptNCI_MstFinancialYearData_MstId));
            // Select is bracketed because SELECT is a reserved word in T-SQL; unbracketed, the
            // INCLUDE list would not parse.
            var scriptNCI_MstShiftTimings_MstId = @"CREATE NONCLUSTERED INDEX [NCI_MstShiftTimings_MstId] ON [dbo].[MstShiftTimings]
( 
 [MstId] ASC
)
INCLUDE(MenuItemId,TransId,FromTime,GraceInTime,ToTime,GraceOutTime,ShiftDuration,[Select],Comments) ";
            sbx.AppendLine(tsh.TabbleColumnIndexValidation("[dbo].[MstShiftTimings]", "NCI_MstShiftTimings_MstId", scriptNCI_MstShiftTimings_MstId));
            var scriptNCI_AccComboSchemeHeader_MstId = @"CREATE NONCLUSTERED INDEX [NCI_AccComboSchemeHeader_MstId] ON [dbo].[AccComboSchemeHeader]
( 
 [MstId] ASC
)
INCLUDE(FromDate,ToDate,DiscAmount) ";
            sbx.AppendLine(tsh.TabbleColumnIndexValidation("[dbo].[AccComboSchemeHeader]", "NCI_AccComboSchemeHeader_MstId", scriptNCI_AccComboSchemeHeader_MstId));
            var scriptNCI_AccComboSchemeBody_MstId = @"CREATE NONCLUSTERED INDEX [NCI_AccComboSchemeBody_MstId] ON [dbo].[AccComboSchemeBody]
( 
 [MstId] ASC
)
INCLUDE(RNo,ProductId) ";
            sbx.AppendLine(tsh.TabbleColumnIndexValidation("[dbo].[AccComboSchemeBody]", "NCI_AccComboSchemeBody_MstId", scriptNCI_AccComboSchemeBody_MstId));
            // The FI_Trans_ZRA tables get the same MstId-keyed indexes, each with only the few
            // columns those tables list.
            var scriptNCI_FI_Trans_ZRA_ProductMst_MstId = @"CREATE NONCLUSTERED INDEX [NCI_FI_Trans_ZRA_ProductMst_MstId] ON [dbo].[FI_Trans_ZRA_ProductMst]
( 
 [MstId] ASC
)
INCLUDE(PackageUnitId,CountryId) ";
            sbx.AppendLine(tsh.TabbleColumnIndexValidation("[dbo].[FI_Trans_ZRA_ProductMst]", "NCI_FI_Trans_ZRA_ProductMst_MstId", scriptNCI_FI_Trans_ZRA_ProductMst_MstId));
            var scriptNCI_FI_Trans_ZRA_MstMetaData_MstId = @"CREATE NONCLUSTERED INDEX [NCI_FI_Trans_ZRA_MstMetaData_MstId] ON [dbo].[FI_Trans_ZRA_MstMetaData]
( 
 [MstId] ASC
)
INCLUDE(Date,Type,MetaData) ";
            sbx.AppendLine(tsh.TabbleColumnIndexValidation("[dbo].[FI_Trans_ZRA_MstMetaData]", "NCI_FI_Trans_ZRA_MstMetaData_MstId", scriptNCI_FI_Trans_ZRA_MstMetaData_MstId));
            var scriptNCI_FI_Trans_ZRA_MstUpload_MstId = @"CREATE NONCLUSTERED INDEX [NCI_FI_Trans_ZRA_MstUpload_MstId] ON [dbo].[FI_Trans_ZRA_MstUpload]
( 
 [MstId] ASC
)
INCLUDE(IsUploaded)";
            sbx.AppendLine(tsh.TabbleColumnIndexValidation("[dbo].[FI_Trans_ZRA_MstUpload]", "NCI_FI_Trans_ZRA_MstUpload_MstId", scriptNCI_FI_Trans_ZRA_MstUpload_MstId));
            // script11, script13 and script14 follow the same MstId index pattern as the named
            // variables above; only the variable names differ.
            var script11 = @"CREATE NONCLUSTERED INDEX [NCI_MstMaxDiscountRate_MstId] ON [dbo].[MstMaxDiscountRate]
( 
 [MstId] ASC
)
INCLUDE(MenuItemId,TransId,MaxDiscountRate)";
            sbx.AppendLine(tsh.TabbleColumnIndexValidation("[dbo].[MstMaxDiscountRate]", "NCI_MstMaxDiscountRate_MstId", script11));
            var script13 = @"CREATE NONCLUSTERED INDEX [NCI_MstPhoto_MstId] ON [dbo].[MstPhoto]
( 
 [MstId] ASC
)
INCLUDE(MenuItemId,TransId,PhotoPath)";
            sbx.AppendLine(tsh.TabbleColumnIndexValidation("[dbo].[MstPhoto]", "NCI_MstPhoto_MstId", script13));
            // This is the first of two indexes on MstRates. It keys on MstId, while
            // NCI_MstRates_PLId further down keys on PriceListId and EffectiveFrom. A lookup by
            // price list can seek only on the second one.
            var script14 = @"CREATE NONCLUSTERED INDEX [NCI_MstRates_MstId] ON [dbo].[MstRates]
( 
 [MstId] ASC
)
INCLUDE(MenuItemId,TransId,RNo,PriceListId,EffectiveFrom,Rate,MRP,DiscRate,Disc,UnitId,MinRate,MaxRate,NLC)";
            sbx.AppendLine(tsh.TabbleColumnIndexValidation("[dbo].[MstRates]", "NCI_MstRates_MstId", script14));
            // VoucherTransIdType is appended directly through scriptStr7, with no helper call, so
            // the statement enters the script as written. Its TransId and Status columns both
            // accept NULL.
            var scriptStr7 = @"CREATE TYPE [dbo].[VoucherTransIdType] AS TABLE(
 [TransId] [bigint] NULL,
 [Status] [int] NULL
) ";
            sbx.AppendLine(scriptStr7);
            // Same drop, alter and re-add sequence as for CYRARELHoldStock.CRNo, applied to
            // FBarcodeMst.BarcodeId. It comes before NCI_FBarcodeMst_BarcodeId because ALTER
            // COLUMN is blocked on a column that an index uses. Any NULL BarcodeId row makes the
            // NOT NULL change fail.
            sbx.AppendLine(@"DECLARE @tableNamenvnFBMHbb VARCHAR(MAX) = 'FBarcodeMst'
DECLARE @columnNamenvnFBMHbb VARCHAR(MAX) = 'BarcodeId'
DECLARE @ConstraintNamenvnFBMHbb nvarchar(200) 
SELECT @ConstraintNamenvnFBMHbb = Name  
FROM SYS.DEFAULT_CONSTRAINTS 
WHERE PARENT_OBJECT_ID = OBJECT_ID(@tableNamenvnFBMHbb)  
AND PARENT_COLUMN_ID = ( 
SELECT column_id FROM sys.columns 
WHERE NAME = @columnNamenvnFBMHbb AND object_id = OBJECT_ID(@tableNamenvnFBMHbb)) 
IF @ConstraintNamenvnFBMHbb IS NOT NULL 
EXEC('ALTER TABLE '+@tableNamenvnFBMHbb+' DROP CONSTRAINT ' + @ConstraintNamenvnFBMHbb) 
ALTER  TABLE dbo.FBarcodeMst
Alter COLUMN BarcodeId bigint NOT NULL
Alter table dbo.FBarcodeMst ADD DEFAULT((0)) for BarcodeId");
            // BarcodeMstType is a single nullable bigint column, also appended as raw text with no
            // helper around it.
            sbx.AppendLine(@"CREATE TYPE [dbo].[BarcodeMstType] AS TABLE(
 [BarcodeId] [bigint] NULL)");
            // The key leads with TransId, then Date, then BranchId. A query on TransId, or on
            // TransId and Date, can seek. One filtering only on Date or BranchId cannot seek,
            // despite the index name, because neither is the leading column.
            var scriptNCI_FHeader_Date_BranchId = @"CREATE NONCLUSTERED INDEX [NCI_FHeader_Date_BranchId] ON [dbo].[FHeader]
(
 [TransId],[Date],[BranchId]
)
INCLUDE(AccountId,TaxClassId,VoucherTypeId,ExecutiveId,RefBillNo,RefBillDate,CopyVNoId,Remarks,ContraAccId) ";
            sbx.AppendLine(tsh.TabbleColumnIndexValidation("[dbo].[FHeader]", "NCI_FHeader_Date_BranchId", scriptNCI_FHeader_Date_BranchId));
            // From here on, the transaction-side tables get indexes keyed on TransId, each
            // including the columns read together with a transaction's header row.
            var scriptNCI_FSecHeader_TransId = @"CREATE NONCLUSTERED INDEX [NCI_FSecHeader_TransId] ON [dbo].[FSecHeader]
( 
 [TransId]
)
INCLUDE(RoundoffAccId,RoundoffTypeId,RoundoffAmt,CGSTAccId,SGSTAccId,IGSTAccId,Inclusive,BVBfrRoundoff,CessAccId)";
            sbx.AppendLine(tsh.TabbleColumnIndexValidation("[dbo].[FSecHeader]", "NCI_FSecHeader_TransId", scriptNCI_FSecHeader_TransId));
            var scriptNCI_AccHeader_TransId = @"CREATE NONCLUSTERED INDEX [NCI_AccHeader_TransId] ON [dbo].[AccHeader]
( 
 [TransId]
)
INCLUDE(LocationId,BinId,DueDate,PriceListId)";
            sbx.AppendLine(tsh.TabbleColumnIndexValidation("[dbo].[AccHeader]", "NCI_AccHeader_TransId", scriptNCI_AccHeader_TransId));
            // DiscSctrAccId is included here on AccSalesHeader. This method adds that column only
            // to CYRARELSalesHeader, so on AccSalesHeader it has to exist before this statement
            // runs.
            var scriptNCI_AccSalesHeader_TransId = @"CREATE NONCLUSTERED INDEX [NCI_AccSalesHeader_TransId] ON [dbo].[AccSalesHeader]
( 
 [TransId]
)
INCLUDE(DiscSctrAccId,BillDiscAccId,BillDiscRate,BillDisc,CashAccId,CashAmt,CardAccId,CardAmt,
Refund,CustomerId,CB,UPIAccId,UPI,LoyalityAccId,RedeemValue,UPIAccId2,UPI2)";
            sbx.AppendLine(tsh.TabbleColumnIndexValidation("[dbo].[AccSalesHeader]", "NCI_AccSalesHeader_TransId", scriptNCI_AccSalesHeader_TransId));
            var scriptNCI_FMultiCurrency_TransId = @"CREATE NONCLUSTERED INDEX [NCI_FMultiCurrency_TransId] ON [dbo].[FMultiCurrency]
( 
 [TransId]
)
INCLUDE(CurrencyId,ExchangeRate)";
            sbx.AppendLine(tsh.TabbleColumnIndexValidation("[dbo].[FMultiCurrency]", "NCI_FMultiCurrency_TransId", scriptNCI_FMultiCurrency_TransId));
            // There is no INCLUDE clause. Both TransId and IsEInvoice are key columns, so a query
            // that reads only these two is still fully covered.
            var scriptNCI_FEInvoice_TransId = @"CREATE NONCLUSTERED INDEX [NCI_FEInvoice_TransId] ON [dbo].[FEInvoice]
( 
 [TransId],[IsEInvoice]
)";
            sbx.AppendLine(tsh.TabbleColumnIndexValidation("[dbo].[FEInvoice]", "NCI_FEInvoice_TransId", scriptNCI_FEInvoice_TransId));
            // Has the same three-column key order as NCI_FHeader_Date_BranchId. A second index on
            // FI_Trans_GSTHeader, keyed on TransType, appears near the end of the method.
            var scriptNCI_FI_Trans_GSTHeader_TransId = @"CREATE NONCLUSTERED INDEX [NCI_FI_Trans_GSTHeader_TransId] ON [dbo].[FI_Trans_GSTHeader]
( 
 [TransId],[Date],[BranchId]
)
INCLUDE(AccountId,VS,VN,RefBillNo,RefBillDate,BVBfrRoundoff,RoundoffAmt,TransType,TaxClassId,IneligibleITC,RCM)";
            sbx.AppendLine(tsh.TabbleColumnIndexValidation("[dbo].[FI_Trans_GSTHeader]", "NCI_FI_Trans_GSTHeader_TransId", scriptNCI_FI_Trans_GSTHeader_TransId));
            var scriptNCI_CYRARELHeader_TransId = @"CREATE NONCLUSTERED INDEX [NCI_CYRARELHeader_TransId] ON [dbo].[CYRARELHeader]
( 
 [TransId]
)
INCLUDE(LocationId,BinId,DueDate,PriceListId,BarcodePolicyId,AllowNegativeStock,BarcodePriceTypeId)";
            sbx.AppendLine(tsh.TabbleColumnIndexValidation("[dbo].[CYRARELHeader]", "NCI_CYRARELHeader_TransId", scriptNCI_CYRARELHeader_TransId));
            // The INCLUDE list runs over three lines and ends with DiscSctrAccId, the column added
            // to CYRARELSalesHeader earlier in this method.
            var scriptNCI_CYRARELSalesHeader_TransId = @"CREATE NONCLUSTERED INDEX [NCI_CYRARELSalesHeader_TransId] ON [dbo].[CYRARELSalesHeader]
( 
 [TransId]
)
INCLUDE(BillDiscAccId,BillDiscRate,BillDisc,CashAccId,CashAmt,CardAccId,CardAmt,ExchangeAccId,ExchangeAmt,CVAccId,CVAmt,Payment,Refund,
Balance,CustomerId,CB,UPIAccId,UPI,RF,LoyalityAccId,RedeemValue,GiftVoucher,IsFinance,FinancierId,AuthCode,WOI,UPIAccId2,UPI2,UPIAccId3,
UPIAccId4,UPI3,UPI4,DiscSctrAccId)";
            sbx.AppendLine(tsh.TabbleColumnIndexValidation("[dbo].[CYRARELSalesHeader]", "NCI_CYRARELSalesHeader_TransId", scriptNCI_CYRARELSalesHeader_TransId));
            var scriptNCI_FI_Trans_ZRA_Header_TransId = @"CREATE NONCLUSTERED INDEX [NCI_FI_Trans_ZRA_Header_TransId] ON [dbo].[FI_Trans_ZRA_Header]
( 
 [TransId]
)
INCLUDE(PaymentMethodId,CountryId,LPONumber,OrgInvcNo,OrgSdcId)";
            sbx.AppendLine(tsh.TabbleColumnIndexValidation("[dbo].[FI_Trans_ZRA_Header]", "NCI_FI_Trans_ZRA_Header_TransId", scriptNCI_FI_Trans_ZRA_Header_TransId));
            var scriptNCI_FI_Trans_GSTProducts_TransId = @"CREATE NONCLUSTERED INDEX [NCI_FI_Trans_GSTProducts_TransId] ON [dbo].[FI_Trans_GSTProducts]
( 
 [TransId],[IsCDTab]
)
INCLUDE(RNo,ProductId,Qty,Amount,AV,CGSTRate,SGSTRate,IGSTRate,CessRate,CessPerThousand)";
            sbx.AppendLine(tsh.TabbleColumnIndexValidation("[dbo].[FI_Trans_GSTProducts]", "NCI_FI_Trans_GSTProducts_TransId", scriptNCI_FI_Trans_GSTProducts_TransId));
            // The key (TransId, RNo) sorts product lines within a transaction. The bracketed
            // INCLUDE names behave exactly like the unbracketed ones elsewhere.
            var scriptNCI_FI_Trans_CYRAREL_Products_TransId = @"CREATE NONCLUSTERED INDEX [NCI_FI_Trans_CYRAREL_Products_TransId] ON [dbo].[FI_Trans_CYRAREL_Products]
(
 [TransId],[RNo]
)
INCLUDE([ProductId],[Qty],[Rate],[MRP],[DiscRate],[Disc],[AV],[CGSTRate],[SGSTRate],[IGSTRate],[Narration],[AddlDiscRate],[AddlDisc],[Gross],[GMD],[CGST],[SGST],[IGST],[Net],[SalesmanId],[Barcodes])  ";
            sbx.AppendLine(tsh.TabbleColumnIndexValidation("[dbo].[FI_Trans_CYRAREL_Products]", "NCI_FI_Trans_CYRAREL_Products_TransId", scriptNCI_FI_Trans_CYRAREL_Products_TransId));
            // Three indexes on CYRARELProductBarcodeDetails each lead with a different column: TransId
            // plus RNo, BarcodeId, and BId. That way lookups by any one of these can seek.
            var scriptNCI_CYRARELProductBarcodeDetails_TransId_RNo = @"CREATE NONCLUSTERED INDEX [NCI_CYRARELProductBarcodeDetails_TransId_RNo] ON [dbo].[CYRARELProductBarcodeDetails]
(TransId, RNo)
INCLUDE (PRNo, Qty)";
            sbx.AppendLine(tsh.TabbleColumnIndexValidation("[dbo].[CYRARELProductBarcodeDetails]", "NCI_CYRARELProductBarcodeDetails_TransId_RNo", scriptNCI_CYRARELProductBarcodeDetails_TransId_RNo));
            // Written on a single line rather than in the multi-line layout, but passed to the
            // helper the same way. It includes TransId and RNo, so a barcode lookup returns the
            // owning transaction lines without touching the table.
            var scriptNCI_CYRARELProductBarcodeDetails_BarcodeId = @"CREATE NONCLUSTERED INDEX [NCI_CYRARELProductBarcodeDetails_BarcodeId] ON dbo.CYRARELProductBarcodeDetails (BarcodeId)
INCLUDE (TransId, RNo, PRNo, Qty,BId)";
            sbx.AppendLine(tsh.TabbleColumnIndexValidation("[dbo].[CYRARELProductBarcodeDetails]", "NCI_CYRARELProductBarcodeDetails_BarcodeId", scriptNCI_CYRARELProductBarcodeDetails_BarcodeId));
            var scriptNCI_CYRARELProductBarcodeDetails_BId = @"CREATE NONCLUSTERED INDEX [NCI_CYRARELProductBarcodeDetails_BId]
ON dbo.CYRARELProductBarcodeDetails (BId)
INCLUDE (PRNo, Qty) ";
            sbx.AppendLine(tsh.TabbleColumnIndexValidation("[dbo].[CYRARELProductBarcodeDetails]", "NCI_CYRARELProductBarcodeDetails_BId", scriptNCI_CYRARELProductBarcodeDetails_BId));
            // A query filtering on BarcodeId, optionally narrowed by BId and then BinId, can sum
            // InputQty and OutputQty from this index alone. One filtering only on BinId cannot
            // seek, because BinId is the third key column.
            var scriptNCI_FI_Trans_CYRAREL_StockLedger_BarcodeId = @"CREATE NONCLUSTERED INDEX [NCI_FI_Trans_CYRAREL_StockLedger_BarcodeId] ON [dbo].[FI_Trans_CYRAREL_StockLedger]
(
 [BarcodeId],[BId],[BinId]
)
INCLUDE([InputQty],[OutputQty]) ";
            sbx.AppendLine(tsh.TabbleColumnIndexValidation("[dbo].[FI_Trans_CYRAREL_StockLedger]", "NCI_FI_Trans_CYRAREL_StockLedger_BarcodeId", scriptNCI_FI_Trans_CYRAREL_StockLedger_BarcodeId));
            // This second index on the same stock ledger keys on TransId and includes the barcode,
            // bin and quantity columns, so all stock rows of one transaction come from a single
            // seek.
            var scriptNCI_FI_Trans_CYRAREL_StockLedger_TransId = @"CREATE NONCLUSTERED INDEX [NCI_FI_Trans_CYRAREL_StockLedger_TransId] ON [dbo].[FI_Trans_CYRAREL_StockLedger]
( 
 [TransId]
)
INCLUDE(BarcodeId,BId,InputQty,OutputQty,BinId)";
            sbx.AppendLine(tsh.TabbleColumnIndexValidation("[dbo].[FI_Trans_CYRAREL_StockLedger]", "NCI_FI_Trans_CYRAREL_StockLedger_TransId", scriptNCI_FI_Trans_CYRAREL_StockLedger_TransId));
            var scriptNCI_FLedger_TransId = @"CREATE NONCLUSTERED INDEX [NCI_FLedger_TransId] ON [dbo].[FLedger]
( 
 [TransId]
)
INCLUDE(AccountId,ContraAccountId,Debit,Credit,TabId,LIdentity,PryContraAccId)";
            sbx.AppendLine(tsh.TabbleColumnIndexValidation("[dbo].[FLedger]", "NCI_FLedger_TransId", scriptNCI_FLedger_TransId));
            var scriptNCI_FStockLedger_TransId = @"CREATE NONCLUSTERED INDEX [NCI_FStockLedger_TransId] ON [dbo].[FStockLedger]
( 
 [TransId]
)
INCLUDE(BarcodeId,InputQty,OutputQty,BinId,Rate)";
            sbx.AppendLine(tsh.TabbleColumnIndexValidation("[dbo].[FStockLedger]", "NCI_FStockLedger_TransId", scriptNCI_FStockLedger_TransId));
            // FStockLedger gets two indexes, one by TransId and this one by BarcodeId then BinId.
            // That lets reads per barcode and bin, such as summing InputQty and OutputQty, avoid
            // the base table.
            var scriptNCI_FStockLedger_BarcodeIdBinId = @"CREATE NONCLUSTERED INDEX [NCI_FStockLedger_BarcodeIdBinId] ON [dbo].[FStockLedger]
( 
 BarcodeId,BinId
)
INCLUDE(InputQty,OutputQty)";
            sbx.AppendLine(tsh.TabbleColumnIndexValidation("[dbo].[FStockLedger]", "NCI_FStockLedger_BarcodeIdBinId", scriptNCI_FStockLedger_BarcodeIdBinId));
            var scriptNCI_FLinkedData_TransId = @"CREATE NONCLUSTERED INDEX [NCI_FLinkedData_TransId] ON [dbo].[FLinkedData]
( 
TransId
)
INCLUDE(LinkedId)";
            sbx.AppendLine(tsh.TabbleColumnIndexValidation("[dbo].[FLinkedData]", "NCI_FLinkedData_TransId", scriptNCI_FLinkedData_TransId));
            var scriptNCI_FChargesDeductions_TransId = @"CREATE NONCLUSTERED INDEX [NCI_FChargesDeductions_TransId] ON [dbo].[FChargesDeductions]
( 
TransId,RNo
)
INCLUDE(AccountId,Charges,Deductions,AV,CGSTRate,SGSTRate,IGSTRate,Narration,ContraAccId)";
            sbx.AppendLine(tsh.TabbleColumnIndexValidation("[dbo].[FChargesDeductions]", "NCI_FChargesDeductions_TransId", scriptNCI_FChargesDeductions_TransId));
            // Pending receives four indexes with different leading keys: PendingTypeId alone,
            // PendingTypeId plus branch and base, TransId alone, and TransId plus PendingTypeId.
            // Only a query whose filter starts at one of these leading columns can seek.
            var scriptNCI_Pending_PendingTypeId = @"CREATE NONCLUSTERED INDEX [NCI_Pending_PendingTypeId] ON [dbo].[Pending]
( 
PendingTypeId
)
INCLUDE([RNo], [MenuItemId], [TransId], [PendingValue])";
            sbx.AppendLine(tsh.TabbleColumnIndexValidation("[dbo].[Pending]", "NCI_Pending_PendingTypeId", scriptNCI_Pending_PendingTypeId));
            // Example: WHERE PendingTypeId = 1 AND PendingBranchId = 2 AND PendingBaseId = 3 seeks
            // on all three key columns. WHERE PendingBranchId = 2 alone cannot seek here, because
            // PendingTypeId leads the key.
            var scriptNCI_Pending_PTPB = @"CREATE NONCLUSTERED INDEX [NCI_Pending_PTPB] ON [dbo].[Pending]
( 
[PendingTypeId], [PendingBranchId], [PendingBaseId]
) 
Include([TransId], [PendingValue])";
            sbx.AppendLine(tsh.TabbleColumnIndexValidation("[dbo].[Pending]", "NCI_Pending_PTPB", scriptNCI_Pending_PTPB));
            var scriptNCI_Pending_TransId = @"CREATE NONCLUSTERED INDEX [NCI_Pending_TransId] ON [dbo].[Pending]
( 
[TransId]
) 
Include(PendingTypeId)";
            sbx.AppendLine(tsh.TabbleColumnIndexValidation("[dbo].[Pending]", "NCI_Pending_TransId", scriptNCI_Pending_TransId));
            // PendingId is included here, and NCI_PendingSetoff_PendingId below keys on PendingId.
            // A transaction's pending rows found here therefore lead straight into an index seek
            // on PendingSetoff.
            var scriptNCI_Pending_TransIdPTId = @"CREATE NONCLUSTERED INDEX [NCI_Pending_TransIdPTId] ON [dbo].[Pending]
( 
[TransId],PendingTypeId
) 
Include(PendingValue,PendingId)";
            sbx.AppendLine(tsh.TabbleColumnIndexValidation("[dbo].[Pending]", "NCI_Pending_TransIdPTId", scriptNCI_Pending_TransIdPTId));
            var scriptNCI_PendingSetoff_PendingId = @"CREATE NONCLUSTERED INDEX [NCI_PendingSetoff_PendingId] ON [dbo].[PendingSetoff]
( 
[PendingId]
) 
Include(PendingSetoffValue)";
            sbx.AppendLine(tsh.TabbleColumnIndexValidation("[dbo].[PendingSetoff]", "NCI_PendingSetoff_PendingId", scriptNCI_PendingSetoff_PendingId));
            // Keyed on TransId then TabId and including PendingId, so the setoff rows of a given
            // transaction and tab are read from the index alone.
            var scriptNCI_PendingSetoff_TransIdTabId = @"CREATE NONCLUSTERED INDEX [NCI_PendingSetoff_TransIdTabId] ON [dbo].[PendingSetoff]
( 
[TransId], [TabId]
) 
Include(PendingId,PendingSetoffValue)";
            sbx.AppendLine(tsh.TabbleColumnIndexValidation("[dbo].[PendingSetoff]", "NCI_PendingSetoff_TransIdTabId", scriptNCI_PendingSetoff_TransIdTabId));
            // FLinkedDataSetoff is indexed in both directions: by its own TransId and RNo here,
            // and by LinkedTransId and LinkedRNo next. That way, following a link from either end
            // can seek.
            var scriptNCI_FLinkedDataSetoff_TransId = @"CREATE NONCLUSTERED INDEX [NCI_FLinkedDataSetoff_TransId] ON [dbo].[FLinkedDataSetoff]
( 
[TransId], [RNo]
) 
Include([LinkedTransId], [LinkedRNo])";
            sbx.AppendLine(tsh.TabbleColumnIndexValidation("[dbo].[FLinkedDataSetoff]", "NCI_FLinkedDataSetoff_TransId", scriptNCI_FLinkedDataSetoff_TransId));
            var scriptNCI_FLinkedDataSetoff_LinkedTransId = @"CREATE NONCLUSTERED INDEX [NCI_FLinkedDataSetoff_LinkedTransId] ON [dbo].[FLinkedDataSetoff]
( 
[LinkedTransId], [LinkedRNo]
) 
Include([PendingSetoffValue])";
            sbx.AppendLine(tsh.TabbleColumnIndexValidation("[dbo].[FLinkedDataSetoff]", "NCI_FLinkedDataSetoff_LinkedTransId", scriptNCI_FLinkedDataSetoff_LinkedTransId));
            // This third index keys on TransId alone with no INCLUDE, so it holds only the key and
            // the row locator.
            var scriptNCI_FLinkedDataSetoff_TId = @"CREATE NONCLUSTERED INDEX [NCI_FLinkedDataSetoff_TId] ON [dbo].[FLinkedDataSetoff]
( 
[TransId]
) ";
            sbx.AppendLine(tsh.TabbleColumnIndexValidation("[dbo].[FLinkedDataSetoff]", "NCI_FLinkedDataSetoff_TId", scriptNCI_FLinkedDataSetoff_TId));
            // Both Mst indexes lead with TypeId and include the same four columns. This one adds
            // Inactive and GroupId to the key, so filters on all three of those can seek further
            // into it.
            var scriptNCI_Mst_TIG = @"CREATE NONCLUSTERED INDEX [NCI_Mst_TIG] ON [dbo].[Mst]
( 
[TypeId], [Inactive], [GroupId]
) 
include([Name], [ParentId], [Code], [Description])";
            sbx.AppendLine(tsh.TabbleColumnIndexValidation("[dbo].[Mst]", "NCI_Mst_TIG", scriptNCI_Mst_TIG));
            var scriptNCI_Mst_OnlyTypeId = @"CREATE NONCLUSTERED INDEX [NCI_Mst_OnlyTypeId] ON [dbo].[Mst]
( 
[TypeId]
) 
include([Name], [ParentId], [Code], [Description])";
            sbx.AppendLine(tsh.TabbleColumnIndexValidation("[dbo].[Mst]", "NCI_Mst_OnlyTypeId", scriptNCI_Mst_OnlyTypeId));
            // The included columns cover the barcode attributes. CreatedTime and DNADisc, added to
            // FBarcodeMst above, are not among them.
            var scriptNCI_FBarcodeMst_BarcodeId = @"CREATE NONCLUSTERED INDEX [NCI_FBarcodeMst_BarcodeId] ON [dbo].[FBarcodeMst]
( 
[BarcodeId]
) 
include([ProductId], [BrandId], [CategoryId], [SubCategoryId], [ColourId], [SizeId], [TypeId], [PartNo], [StyleNo], 
[DesignNo], [SubTypeId], [FitId], [FashionId], [PatternId], [ExpiryDate])";
            sbx.AppendLine(tsh.TabbleColumnIndexValidation("[dbo].[FBarcodeMst]", "NCI_FBarcodeMst_BarcodeId", scriptNCI_FBarcodeMst_BarcodeId));
            // One seek by BarcodeId returns all of a barcode's rate and cost columns listed here
            // from FBRates.
            var scriptNCI_FBRates_BarcodeId = @"CREATE NONCLUSTERED INDEX [NCI_FBRates_BarcodeId] ON [dbo].[FBRates]
( 
[BarcodeId]
) 
include( MRP,RSP,RSPDiscRate,RSPDisc,PRate,PCost,VendorId,CreatedDate,WSP,TokenRate,TokenAmt,OSP)";
            sbx.AppendLine(tsh.TabbleColumnIndexValidation("[dbo].[FBRates]", "NCI_FBRates_BarcodeId", scriptNCI_FBRates_BarcodeId));
            var scriptNCI_FBarcodeSeries_BS = @"CREATE NONCLUSTERED INDEX [NCI_FBarcodeSeries_BS] ON [dbo].[FBarcodeSeries]
( 
[BS]
) 
include([BN])";
            sbx.AppendLine(tsh.TabbleColumnIndexValidation("[dbo].[FBarcodeSeries]", "NCI_FBarcodeSeries_BS", scriptNCI_FBarcodeSeries_BS));
            var scriptNCI_GSP_SignedQRCode_TransId = @"CREATE NONCLUSTERED INDEX [NCI_GSP_SignedQRCode_TransId] ON [dbo].[GSP_SignedQRCode]
( 
[TransId]
) 
include([SignedQRCode])";
            sbx.AppendLine(tsh.TabbleColumnIndexValidation("[dbo].[GSP_SignedQRCode]", "NCI_GSP_SignedQRCode_TransId", scriptNCI_GSP_SignedQRCode_TransId));
            // Although its name ends in _TransId, this index is keyed on UserId and includes only
            // MenuItemId. The helper receives the same name as the statement.
            var scriptNCI_LandevelFavourites_TransId = @"CREATE NONCLUSTERED INDEX [NCI_LandevelFavourites_TransId] ON [dbo].[LandevelFavourites]
( 
[UserId]
) 
include([MenuItemId])";
            sbx.AppendLine(tsh.TabbleColumnIndexValidation("[dbo].[LandevelFavourites]", "NCI_LandevelFavourites_TransId", scriptNCI_LandevelFavourites_TransId));
            // Example: WHERE PriceListId = 5 AND EffectiveFrom <= some date seeks to price list 5
            // and scans its rows in EffectiveFrom order, reading the included rate columns without
            // a lookup.
            var scriptNCI_MstRates_PLId = @"CREATE NONCLUSTERED INDEX [NCI_MstRates_PLId] ON [dbo].[MstRates]
( 
PriceListId,EffectiveFrom
) 
include(Rate,MRP,DiscRate,Disc,UnitId,MinRate,MaxRate,NLC)";
            sbx.AppendLine(tsh.TabbleColumnIndexValidation("[dbo].[MstRates]", "NCI_MstRates_PLId", scriptNCI_MstRates_PLId));
            // Three key columns and no INCLUDE. A query on MenuItemId, or MenuItemId with
            // Category, can seek; one on ApplyAll alone cannot.
            var scriptNCI_TransConfiguration_MenuItemId = @"CREATE NONCLUSTERED INDEX [NCI_TransConfiguration_MenuItemId] ON [dbo].[TransConfiguration]
( 
[MenuItemId], [Category], [ApplyAll]
) ";
            sbx.AppendLine(tsh.TabbleColumnIndexValidation("[dbo].[TransConfiguration]", "NCI_TransConfiguration_MenuItemId", scriptNCI_TransConfiguration_MenuItemId));
            var scriptNCI_UserReports_MenuItemId = @"CREATE NONCLUSTERED INDEX [NCI_UserReports_MenuItemId] ON [dbo].[UserReports]
( 
[MenuItemId]
) 
include(MenuItemName,SubModule,Query,ReportOptions,ReportColumns,Position,ExistingReportMenuItemId,ExistingTransactionId,IsHidden)";
            sbx.AppendLine(tsh.TabbleColumnIndexValidation("[dbo].[UserReports]", "NCI_UserReports_MenuItemId", scriptNCI_UserReports_MenuItemId));
            // Keyed on TransType and including TransId, Date and BranchId. Listing the rows of one
            // transaction type reads only this index.
            var scriptNCI_FI_Trans_GSTHeader_TransType = @"CREATE NONCLUSTERED INDEX [NCI_FI_Trans_GSTHeader_TransType] ON [dbo].[FI_Trans_GSTHeader]
( 
[TransType]
) 
include([TransId], [Date], [BranchId])";
            sbx.AppendLine(tsh.TabbleColumnIndexValidation("[dbo].[FI_Trans_GSTHeader]", "NCI_FI_Trans_GSTHeader_TransType", scriptNCI_FI_Trans_GSTHeader_TransType));
            var scriptNCI_FI_Trans_ASM_Header_TransId = @"CREATE NONCLUSTERED INDEX [NCI_FI_Trans_ASM_Header_TransId] ON [dbo].[FI_Trans_ASM_Header]
( 
[TransId]
) 
include(LocationId,BinId,DueDate,PriceListId)";
            sbx.AppendLine(tsh.TabbleColumnIndexValidation("[dbo].[FI_Trans_ASM_Header]", "NCI_FI_Trans_ASM_Header_TransId", scriptNCI_FI_Trans_ASM_Header_TransId));
            // The INCLUDE list wraps to a second line. A query on TransId alone seeks here; RNo is
            // not in this index at all.
            var scriptNCI_FI_Trans_ASM_Products_TransId = @"CREATE NONCLUSTERED INDEX [NCI_FI_Trans_ASM_Products_TransId] ON [dbo].[FI_Trans_ASM_Products]
( 
[TransId]
) 
include(VehicleModelId,VehicleTypeId,Qty,Rate,DiscRate,Disc,AV,CGSTRate,SGSTRate,IGSTRate,Narration,
CessRate,Cess,Gross,GMD,CGST,SGST,IGST,Net)";
            sbx.AppendLine(tsh.TabbleColumnIndexValidation("[dbo].[FI_Trans_ASM_Products]", "NCI_FI_Trans_ASM_Products_TransId", scriptNCI_FI_Trans_ASM_Products_TransId));
            var scriptNCI_FI_Trans_Auto_Products_TransId = @"CREATE NONCLUSTERED INDEX [NCI_FI_Trans_Auto_Products_TransId] ON [dbo].[FI_Trans_Auto_Products]
( 
[TransId],[RNo]
) 
include(IssueTypeId)";
            sbx.AppendLine(tsh.TabbleColumnIndexValidation("[dbo].[FI_Trans_Auto_Products]", "NCI_FI_Trans_Auto_Products_TransId", scriptNCI_FI_Trans_Auto_Products_TransId));
            var scriptNCI_FI_Trans_ASM_StockLedger_ChassisNoId = @"CREATE NONCLUSTERED INDEX [NCI_FI_Trans_ASM_StockLedger_ChassisNoId] ON [dbo].[FI_Trans_ASM_StockLedger]
( 
[ChassisNoId]
) 
include([TransId], [RNo], [InputQty], [OutputQty])";
            sbx.AppendLine(tsh.TabbleColumnIndexValidation("[dbo].[FI_Trans_ASM_StockLedger]", "NCI_FI_Trans_ASM_StockLedger_ChassisNoId", scriptNCI_FI_Trans_ASM_StockLedger_ChassisNoId));
            var scriptNCI_MstVehicleInfo_MstId = @"CREATE NONCLUSTERED INDEX [NCI_MstVehicleInfo_MstId] ON [dbo].[MstVehicleInfo]
( 
[MstId]
) 
include(VehicleTypeId,EngNo,ChassisNo,ManufacturerId,ModelId,CustomerId,SubName,YearOfManufacture,DateOfRegistration,LocationOfRTA,
ColorId,VehicleKey,Hypothecation,CubicCapacity,FuelUsed)";
            sbx.AppendLine(tsh.TabbleColumnIndexValidation("[dbo].[MstVehicleInfo]", "NCI_MstVehicleInfo_MstId", scriptNCI_MstVehicleInfo_MstId));
            var scriptNCI_MstVoucherSeriesText_MstId = @"CREATE NONCLUSTERED INDEX [NCI_MstVoucherSeriesText_MstId] ON [dbo].[MstVoucherSeriesText]
( 
[MstId]
) 
include(VoucherSeriesText)";
            sbx.AppendLine(tsh.TabbleColumnIndexValidation("[dbo].[MstVoucherSeriesText]", "NCI_MstVoucherSeriesText_MstId", scriptNCI_MstVoucherSeriesText_MstId));
            // The two FCustomerMst indexes mirror each other. This one is keyed on MobileNo and
            // includes Name, and the next is keyed on Name and includes MobileNo. A customer
            // search by either field is covered.
            var scriptNCI_FCustomerMst_MobileNo = @"CREATE NONCLUSTERED INDEX [NCI_FCustomerMst_MobileNo] ON [dbo].[FCustomerMst]
( 
MobileNo
) 
include(CustomerId,Name,Email,Address1,Address2,Address3,GSTN,State,LCardNo,LCardType,UserId,CreatedDate,CreatedTime,MachineId,DOB,DOA)";
            sbx.AppendLine(tsh.TabbleColumnIndexValidation("[dbo].[FCustomerMst]", "NCI_FCustomerMst_MobileNo", scriptNCI_FCustomerMst_MobileNo));
            var scriptNCI_FCustomerMst_Name = @"CREATE NONCLUSTERED INDEX [NCI_FCustomerMst_Name] ON [dbo].[FCustomerMst]
( 
Name
) 
include(CustomerId,MobileNo,Email,Address1,Address2,Address3,GSTN,State,LCardNo,LCardType,UserId,CreatedDate,CreatedTime,MachineId,DOB,DOA)";
            sbx.AppendLine(tsh.TabbleColumnIndexValidation("[dbo].[FCustomerMst]", "NCI_FCustomerMst_Name", scriptNCI_FCustomerMst_Name));
            var scriptNCI_FI_Trans_ASM_ChassisNoProperties_ChassisNoId = @"CREATE NONCLUSTERED INDEX [NCI_FI_Trans_ASM_ChassisNoProperties_ChassisNoId] ON [dbo].[FI_Trans_ASM_ChassisNoProperties]
( 
ChassisNoId
) 
include(EngineNo,KeyNo,BatteryNo,BatteryMake,WheelType,MFGDate,Disk,AutoStart,Narration,BatteryNo2,ChargerNo,ControllerNo)";
            sbx.AppendLine(tsh.TabbleColumnIndexValidation("[dbo].[FI_Trans_ASM_ChassisNoProperties]", "NCI_FI_Trans_ASM_ChassisNoProperties_ChassisNoId", scriptNCI_FI_Trans_ASM_ChassisNoProperties_ChassisNoId));
            var scriptNCI_FI_Trans_Auto_ServiceHeader_TransId = @"CREATE NONCLUSTERED INDEX [NCI_FI_Trans_Auto_ServiceHeader_TransId] ON [dbo].[FI_Trans_Auto_ServiceHeader]
( 
TransId
) 
include(LocationId,BinId,PriceListId,VehicleId,JobcardId,ServiceExecutiveId)";
            sbx.AppendLine(tsh.TabbleColumnIndexValidation("[dbo].[FI_Trans_Auto_ServiceHeader]", "NCI_FI_Trans_Auto_ServiceHeader_TransId", scriptNCI_FI_Trans_Auto_ServiceHeader_TransId));
            var scriptNCI_FMultiUnits_TransId = @"CREATE NONCLUSTERED INDEX [NCI_FMultiUnits_TransId] ON [dbo].[FMultiUnits]
( 
[TransId], [RNo]
) 
include([UnitId], [CF])";
            sbx.AppendLine(tsh.TabbleColumnIndexValidation("[dbo].[FMultiUnits]", "NCI_FMultiUnits_TransId", scriptNCI_FMultiUnits_TransId));
            var scriptNCI_GSP_TransDispDetails_TransId = @"CREATE NONCLUSTERED INDEX [NCI_GSP_TransDispDetails_TransId] ON [dbo].[GSP_TransDispDetails]
( 
[TransId]
) 
include(Name,Address1,Address2,Location,PIN,SateCode)";
            sbx.AppendLine(tsh.TabbleColumnIndexValidation("[dbo].[GSP_TransDispDetails]", "NCI_GSP_TransDispDetails_TransId", scriptNCI_GSP_TransDispDetails_TransId));
            // Voucher gets four indexes: Status, VS with VN as keys, VS with VN included, and
            // MenuItemId with UserId. A filter on VS can seek in either of the two VS-led ones.
            var scriptNCI_Voucher_Status = @"CREATE NONCLUSTERED INDEX [NCI_Voucher_Status] ON [dbo].[Voucher]
( 
Status
) ";
            sbx.AppendLine(tsh.TabbleColumnIndexValidation("[dbo].[Voucher]", "NCI_Voucher_Status", scriptNCI_Voucher_Status));
            var scriptNCI_Voucher_VSVN = @"CREATE NONCLUSTERED INDEX [NCI_Voucher_VSVN] ON [dbo].[Voucher]
( 
VS, VN
) ";
            sbx.AppendLine(tsh.TabbleColumnIndexValidation("[dbo].[Voucher]", "NCI_Voucher_VSVN", scriptNCI_Voucher_VSVN));
            var scriptNCI_Voucher_VS = @"CREATE NONCLUSTERED INDEX [NCI_Voucher_VS] ON [dbo].[Voucher]
( 
VS
) 
include(VN)";
            sbx.AppendLine(tsh.TabbleColumnIndexValidation("[dbo].[Voucher]", "NCI_Voucher_VS", scriptNCI_Voucher_VS));
            // Keyed on MenuItemId then UserId, including VS and VN, so the voucher series and
            // numbers for one menu item and user come from the index alone.
            var scriptNCI_Voucher_MenuItemId = @"CREATE NONCLUSTERED INDEX [NCI_Voucher_MenuItemId] ON [dbo].[Voucher]
( 
[MenuItemId], [UserId]
) 
include([VS], [VN])";
            sbx.AppendLine(tsh.TabbleColumnIndexValidation("[dbo].[Voucher]", "NCI_Voucher_MenuItemId", scriptNCI_Voucher_MenuItemId));
            var scriptNCI_FI_Trans_VoucherSaveHistory_TransId = @"CREATE NONCLUSTERED INDEX [NCI_FI_Trans_VoucherSaveHistory_TransId] ON [dbo].[FI_Trans_VoucherSaveHistory]
( 
[TransId]
)  ";
            sbx.AppendLine(tsh.TabbleColumnIndexValidation("[dbo].[FI_Trans_VoucherSaveHistory]", "NCI_FI_Trans_VoucherSaveHistory_TransId", scriptNCI_FI_Trans_VoucherSaveHistory_TransId));
            // Keyed on CopyVNoId and including TransId, so finding which transactions carry a
            // given CopyVNoId needs no FHeader lookup.
            var scriptNCI_FHeader_CopyVNoId = @"CREATE NONCLUSTERED INDEX [NCI_FHeader_CopyVNoId] ON [dbo].[FHeader]
( 
[CopyVNoId]
) 
include(TransId)";
            sbx.AppendLine(tsh.TabbleColumnIndexValidation("[dbo].[FHeader]", "NCI_FHeader_CopyVNoId", scriptNCI_FHeader_CopyVNoId));
            // The returned text holds every piece in append order. Any statement that depends on
            // an earlier one, such as an index over an altered or added column, relies on that
            // order being kept.
            return sbx.ToString();
        }
    }
}
