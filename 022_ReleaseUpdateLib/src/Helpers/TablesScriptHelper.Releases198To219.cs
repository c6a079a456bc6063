/*
 * Builds SQL Server schema-upgrade text for a run of release numbers, with one private method per
 * release. Each method takes the script built so far and returns it with that release's DDL added
 * at the end. Every method joins its statements with Environment.NewLine in a local string, then
 * puts one more NewLine in front of the whole block before attaching it, so two blocks never run
 * into each other. The methods read no shared fields and run no SQL themselves; whoever gets the
 * returned string runs it. Some blocks alter tables that another method here creates or extends,
 * so the order in which the caller chains them decides whether those statements find their
 * targets.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace ReleaseUpdateLib.Helpers
{
    public partial class TablesScriptHelper
    {
        /// <summary>
        /// Adds a block that creates StockValuation, adds two foreign keys and puts zero or
        /// current-date defaults on every column except EntityId. For example, with script "X" the
        /// result is "X", a newline, then the CREATE TABLE text. A null script counts as empty in
        /// C# string concatenation, so the result then starts with the newline. Like every block
        /// here, it cannot be applied twice: a second CREATE TABLE or ADD of an existing column
        /// raises an error.
        /// </summary>
        private string Get219VersionTableScript(string script)
        {
            // Quantity columns are decimal(12,6), which allows at most 6 whole digits
            // (999999.999999). The value and rate columns are decimal(18,6), which allows up to 12
            // whole digits.
            string tablesScript = " CREATE TABLE [dbo].[StockValuation]( " + Environment.NewLine;
            // EntityId is filled by the identity, starting at 1 and stepping by 1, so inserts
            // leave it out.
            tablesScript += " [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine;
            tablesScript += " [MenuItemId] [int] NOT NULL, " + Environment.NewLine;
            tablesScript += " [TransId] [bigint] NOT NULL, " + Environment.NewLine;
            tablesScript += " [RNo] [int] NOT NULL, " + Environment.NewLine;
            tablesScript += " [Date] [date] NOT NULL, " + Environment.NewLine;
            tablesScript += " [BinId] [bigint] NOT NULL, " + Environment.NewLine;
            tablesScript += " [ProductId] [bigint] NOT NULL, " + Environment.NewLine;
            tablesScript += " [InputQty] [decimal](12, 6) NOT NULL, " + Environment.NewLine;
            tablesScript += " [InputValue] [decimal](18, 6) NOT NULL, " + Environment.NewLine;
            tablesScript += " [InputValueInCC] [decimal](18, 6) NOT NULL, " + Environment.NewLine;
            tablesScript += " [OutputQty] [decimal](12, 6) NOT NULL, " + Environment.NewLine;
            tablesScript += " [OutputValue] [decimal](18, 6) NOT NULL, " + Environment.NewLine;
            tablesScript += " [OutputValueInCC] [decimal](18, 6) NOT NULL, " + Environment.NewLine;
            tablesScript += " [CurrencyId] [bigint] NOT NULL, " + Environment.NewLine;
            tablesScript += " [ExchangeRate] [decimal](18, 6) NOT NULL, " + Environment.NewLine;
            // TabId is the last column, so it has no trailing comma before the closing
            // parenthesis. Adding a column after it means adding a comma here as well.
            tablesScript += " [TabId] [int] NOT NULL " + Environment.NewLine;
            tablesScript += " ) ON [PRIMARY] " + Environment.NewLine;
            // WITH CHECK makes SQL Server check existing rows against the key. The table was
            // created just above and is empty, so the check passes. These constraints have no
            // names in the text, so the server makes them up, and any later script that drops them
            // must look the name up, the way the Get198 block does for defaults.
            tablesScript += " ALTER TABLE [dbo].[StockValuation]  WITH CHECK ADD FOREIGN KEY([ProductId]) " + Environment.NewLine;
            tablesScript += " REFERENCES [dbo].[Mst] ([MstId]) " + Environment.NewLine;
            tablesScript += " ALTER TABLE [dbo].[StockValuation]  WITH CHECK ADD FOREIGN KEY([TransId]) " + Environment.NewLine;
            tablesScript += " REFERENCES [dbo].[Voucher] ([TransId]) " + Environment.NewLine;
            tablesScript += " ALTER TABLE [dbo].[StockValuation] ADD  DEFAULT ((0)) FOR [MenuItemId] " + Environment.NewLine;
            tablesScript += " ALTER TABLE [dbo].[StockValuation] ADD  DEFAULT ((0)) FOR [TransId] " + Environment.NewLine;
            tablesScript += " ALTER TABLE [dbo].[StockValuation] ADD  DEFAULT ((0)) FOR [RNo] " + Environment.NewLine;
            // getdate() returns a datetime, but the column type is date, so only the date part is
            // stored.
            tablesScript += " ALTER TABLE [dbo].[StockValuation] ADD  DEFAULT (getdate()) FOR [Date] " + Environment.NewLine;
            tablesScript += " ALTER TABLE [dbo].[StockValuation] ADD  DEFAULT ((0)) FOR [BinId] " + Environment.NewLine;
            tablesScript += " ALTER TABLE [dbo].[StockValuation] ADD  DEFAULT ((0)) FOR [ProductId] " + Environment.NewLine;
            tablesScript += " ALTER TABLE [dbo].[StockValuation] ADD  DEFAULT ((0)) FOR [InputQty] " + Environment.NewLine;
            tablesScript += " ALTER TABLE [dbo].[StockValuation] ADD  DEFAULT ((0)) FOR [InputValue] " + Environment.NewLine;
            tablesScript += " ALTER TABLE [dbo].[StockValuation] ADD  DEFAULT ((0)) FOR [InputValueInCC] " + Environment.NewLine;
            tablesScript += " ALTER TABLE [dbo].[StockValuation] ADD  DEFAULT ((0)) FOR [OutputQty] " + Environment.NewLine;
            tablesScript += " ALTER TABLE [dbo].[StockValuation] ADD  DEFAULT ((0)) FOR [OutputValue] " + Environment.NewLine;
            tablesScript += " ALTER TABLE [dbo].[StockValuation] ADD  DEFAULT ((0)) FOR [OutputValueInCC] " + Environment.NewLine;
            // The last statement has no trailing NewLine; the next block's leading NewLine
            // separates them.
            tablesScript += " ALTER TABLE [dbo].[StockValuation] ADD  DEFAULT ((0)) FOR [TabId]";

            // The leading NewLine keeps this block from joining the final statement of the text
            // passed in, which also has no trailing newline.
            script += Environment.NewLine + tablesScript;

            return script;
        }

        /// <summary>
        /// Adds a block that creates MstPayModes with a composite primary key, then gives every
        /// column except EntityId a zero default.
        /// </summary>
        private string Get218VersionTableScript(string script)
        {
            string tablesScript = " CREATE TABLE [dbo].[MstPayModes]( " + Environment.NewLine;
            tablesScript += " [EntityId] [int] IDENTITY(1,1) NOT NULL,  " + Environment.NewLine;
            tablesScript += " [MenuItemId] [int] NOT NULL, " + Environment.NewLine;
            tablesScript += " [TransId] [bigint] NOT NULL, " + Environment.NewLine;
            tablesScript += " [RNo] [int] NOT NULL, " + Environment.NewLine;
            tablesScript += " [MstId] [bigint] NOT NULL, " + Environment.NewLine;
            tablesScript += " [PayModeId] [bigint] NOT NULL, " + Environment.NewLine;
            tablesScript += " [AccountId] [bigint] NOT NULL, " + Environment.NewLine;
            // The clustered primary key on (MstId, PayModeId) allows one row per pair.
            // IGNORE_DUP_KEY = OFF makes a duplicate insert fail with an error instead of being
            // skipped. For example, inserting (5, 2) a second time is rejected, while (5, 3) is
            // accepted.
            tablesScript += " PRIMARY KEY CLUSTERED  " + Environment.NewLine;
            tablesScript += " ( " + Environment.NewLine;
            tablesScript += " [MstId] ASC, " + Environment.NewLine;
            tablesScript += " [PayModeId] ASC " + Environment.NewLine;
            tablesScript += " )WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY] " + Environment.NewLine;
            // The first closing parenthesis ends the key's column list and WITH options; this one
            // ends the CREATE TABLE column list.
            tablesScript += " ) ON [PRIMARY] " + Environment.NewLine;
            tablesScript += " ALTER TABLE [dbo].[MstPayModes] ADD  DEFAULT ((0)) FOR [MenuItemId] " + Environment.NewLine;
            tablesScript += " ALTER TABLE [dbo].[MstPayModes] ADD  DEFAULT ((0)) FOR [TransId] " + Environment.NewLine;
            tablesScript += " ALTER TABLE [dbo].[MstPayModes] ADD  DEFAULT ((0)) FOR [RNo] " + Environment.NewLine;
            // Because MstId and PayModeId both default to 0, an insert that leaves out both gets
            // the key (0, 0). A second such insert breaks the primary key.
            tablesScript += " ALTER TABLE [dbo].[MstPayModes] ADD  DEFAULT ((0)) FOR [MstId] " + Environment.NewLine;
            tablesScript += " ALTER TABLE [dbo].[MstPayModes] ADD  DEFAULT ((0)) FOR [PayModeId] " + Environment.NewLine;
            tablesScript += " ALTER TABLE [dbo].[MstPayModes] ADD  DEFAULT ((0)) FOR [AccountId] ";

            script += Environment.NewLine + tablesScript;

            return script;
        }

        /// <summary>
        /// Adds one statement that gives CompanyDetails a ReleaseLocation column. Adding a NOT NULL
        /// column together with a default fills existing rows with '', so the statement also works
        /// on a table that already has data.
        /// </summary>
        private string Get215VersionTableScript(string script)
        {
            string tablesScript = " Alter table dbo.CompanyDetails Add ReleaseLocation nvarchar(250) Default('') NOT NULL";

            script += Environment.NewLine + tablesScript;

            return script;
        }

        /// <summary>
        /// Adds a block that creates Coupons with zero or empty defaults. In the same block it adds
        /// money or setting columns to collection, AccountingBarcodes, UniqueAccountingBarcodes and
        /// CompanyDetails.
        /// </summary>
        private string Get212VersionTableScript(string script)
        {
            string tablesScript = " CREATE TABLE [dbo].[Coupons]( " + Environment.NewLine;
            tablesScript += " [EntityId] [int] IDENTITY(1,1) NOT NULL," + Environment.NewLine;
            tablesScript += " [MenuItemId] [int] NOT NULL," + Environment.NewLine;
            tablesScript += " [TransId] [bigint] NOT NULL," + Environment.NewLine;
            tablesScript += " [RNo] [int] NOT NULL," + Environment.NewLine;
            tablesScript += " [CouponId] [bigint] NOT NULL," + Environment.NewLine;
            // Qty and Denomination are decimal(12,6), while Total is decimal(18,6). Total's 12
            // whole digits can hold even 999999 × 999999 = 999998000001.
            tablesScript += " [Qty] [decimal](12, 6) NOT NULL," + Environment.NewLine;
            tablesScript += " [Denomination] [decimal](12, 6) NOT NULL," + Environment.NewLine;
            tablesScript += " [Total] [decimal](18, 6) NOT NULL," + Environment.NewLine;
            tablesScript += " [Narration] [nvarchar](max) NOT NULL" + Environment.NewLine;
            // TEXTIMAGE_ON is given because Narration is nvarchar(max), a large-value column.
            tablesScript += " ) ON [PRIMARY] TEXTIMAGE_ON [PRIMARY]" + Environment.NewLine;
            tablesScript += " ALTER TABLE [dbo].[Coupons] ADD  DEFAULT ((0)) FOR [MenuItemId]" + Environment.NewLine;
            tablesScript += " ALTER TABLE [dbo].[Coupons] ADD  DEFAULT ((0)) FOR [TransId]" + Environment.NewLine;
            tablesScript += " ALTER TABLE [dbo].[Coupons] ADD  DEFAULT ((0)) FOR [RNo]" + Environment.NewLine;
            tablesScript += " ALTER TABLE [dbo].[Coupons] ADD  DEFAULT ((0)) FOR [CouponId]" + Environment.NewLine;
            tablesScript += " ALTER TABLE [dbo].[Coupons] ADD  DEFAULT ((0)) FOR [Qty]" + Environment.NewLine;
            tablesScript += " ALTER TABLE [dbo].[Coupons] ADD  DEFAULT ((0)) FOR [Denomination]" + Environment.NewLine;
            tablesScript += " ALTER TABLE [dbo].[Coupons] ADD  DEFAULT ((0)) FOR [Total]" + Environment.NewLine;
            tablesScript += " ALTER TABLE [dbo].[Coupons] ADD  DEFAULT ('') FOR [Narration]" + Environment.NewLine;
            // One ALTER adds two columns, separated by a comma. Each has default 0 with NOT NULL,
            // so rows already in collection are filled with 0.
            tablesScript += " Alter table dbo.collection add CouponsAmount decimal(18,6) default(0) not null,CouponAccId bigint default(0) not null" + Environment.NewLine;
            // AccountingBarcodes also gets columns in the Get202 and Get205 blocks. This statement
            // only adds MRP, so it does not clash with those names.
            tablesScript += " Alter Table dbo.AccountingBarcodes Add MRP decimal(18,6) default(0) NOT NULL" + Environment.NewLine;
            tablesScript += " Alter Table dbo.UniqueAccountingBarcodes Add MRP decimal(18,6) default(0) NOT NULL" + Environment.NewLine;
            // The last statement in the block, so no trailing newline.
            tablesScript += " Alter Table dbo.CompanyDetails Add StkValuation int default(0) NOT NULL";

            script += Environment.NewLine + tablesScript;

            return script;
        }

        /// <summary>
        /// Adds one statement that puts an MRP column on BarcodeAttributes. That table is created
        /// by the Get209 block, so this text must run after that one, or the ALTER finds no table.
        /// </summary>
        private string Get211VersionTableScript(string script)
        {
            string tablesScript = " Alter table dbo.BarcodeAttributes Add MRP decimal(18,6) default(0) NOT NULL";

            script += Environment.NewLine + tablesScript;

            return script;
        }

        /// <summary>
        /// Adds a block that creates three tables, BarcodeConfiguration, MstSMSURI and
        /// SMSConfiguration, with their defaults, then adds MinorReleaseNo to ReleaseInfo.
        /// </summary>
        private string Get210VersionTableScript(string script)
        {
            string tablesScript = " CREATE TABLE [dbo].[BarcodeConfiguration]( " + Environment.NewLine;
            tablesScript += " [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine;
            tablesScript += " [MenuItemId] [int] NOT NULL, " + Environment.NewLine;
            tablesScript += " [Name] [nvarchar](250) NOT NULL, " + Environment.NewLine;
            tablesScript += " [QtyMode] [nvarchar](250) NOT NULL, " + Environment.NewLine;
            // PRN is nvarchar(max), which is why TEXTIMAGE_ON follows.
            tablesScript += " [PRN] [nvarchar](max) NOT NULL " + Environment.NewLine;
            tablesScript += " ) ON [PRIMARY] TEXTIMAGE_ON [PRIMARY] " + Environment.NewLine;
            tablesScript += " ALTER TABLE [dbo].[BarcodeConfiguration] ADD  DEFAULT ((0)) FOR [MenuItemId] " + Environment.NewLine;
            tablesScript += " ALTER TABLE [dbo].[BarcodeConfiguration] ADD  DEFAULT ('') FOR [Name] " + Environment.NewLine;
            tablesScript += " ALTER TABLE [dbo].[BarcodeConfiguration] ADD  DEFAULT ('') FOR [QtyMode] " + Environment.NewLine;
            tablesScript += " ALTER TABLE [dbo].[BarcodeConfiguration] ADD  DEFAULT ('') FOR [PRN] " + Environment.NewLine;
            // A second CREATE TABLE follows directly in the same text. Several CREATE TABLE
            // statements can share a batch, so only a newline separates them.
            tablesScript += " CREATE TABLE [dbo].[MstSMSURI]( " + Environment.NewLine;
            tablesScript += " [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine;
            tablesScript += " [MenuItemId] [int] NOT NULL, " + Environment.NewLine;
            tablesScript += " [TransId] [bigint] NOT NULL, " + Environment.NewLine;
            tablesScript += " [MstId] [bigint] NOT NULL, " + Environment.NewLine;
            tablesScript += " [SMSURI] [nvarchar](max) NOT NULL " + Environment.NewLine;
            tablesScript += " ) ON [PRIMARY] TEXTIMAGE_ON [PRIMARY] " + Environment.NewLine;
            tablesScript += " ALTER TABLE [dbo].[MstSMSURI] ADD  DEFAULT ((0)) FOR [MenuItemId] " + Environment.NewLine;
            tablesScript += " ALTER TABLE [dbo].[MstSMSURI] ADD  DEFAULT ((0)) FOR [TransId] " + Environment.NewLine;
            tablesScript += " ALTER TABLE [dbo].[MstSMSURI] ADD  DEFAULT ((0)) FOR [MstId] " + Environment.NewLine;
            tablesScript += " ALTER TABLE [dbo].[MstSMSURI] ADD  DEFAULT ('') FOR [SMSURI] " + Environment.NewLine;
            tablesScript += " CREATE TABLE [dbo].[SMSConfiguration]( " + Environment.NewLine;
            tablesScript += " [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine;
            tablesScript += " [MenuItemId] [int] NOT NULL, " + Environment.NewLine;
            tablesScript += " [Name] [nvarchar](250) NOT NULL, " + Environment.NewLine;
            tablesScript += " [SMSURI] [bigint] NOT NULL, " + Environment.NewLine;
            // ConfigurationValues is xml with no default, so every insert into SMSConfiguration
            // must supply it. The same holds for PivotConfiguration in the Get208 block.
            tablesScript += " [ConfigurationValues] [xml] NOT NULL " + Environment.NewLine;
            tablesScript += " ) ON [PRIMARY] TEXTIMAGE_ON [PRIMARY] " + Environment.NewLine;
            tablesScript += " ALTER TABLE [dbo].[SMSConfiguration] ADD  DEFAULT ((0)) FOR [MenuItemId] " + Environment.NewLine;
            tablesScript += " ALTER TABLE [dbo].[SMSConfiguration] ADD  DEFAULT ('') FOR [Name] " + Environment.NewLine;
            tablesScript += " ALTER TABLE [dbo].[SMSConfiguration] ADD  DEFAULT ((0)) FOR [SMSURI] " + Environment.NewLine;
            // Existing ReleaseInfo rows get '' for the new NOT NULL column through its default.
            tablesScript += " Alter table [dbo].[ReleaseInfo] Add MinorReleaseNo [nvarchar](250) Default('') NOT NULL";

            script += Environment.NewLine + tablesScript;

            return script;
        }

        /// <summary>
        /// Changes the Rate and MarginAmt columns of ProductMarginDetails to decimal(18,6) NOT
        /// NULL. It then adds two columns to Accounts and creates BarcodeAttributes. The steps for
        /// each changed column must stay in this order: drop its default, change the type, then add
        /// the default back.
        /// </summary>
        private string Get209VersionTableScript(string script)
        {
            // SQL Server will not alter a column while a default constraint is bound to it, so the
            // name of that default is read first from sys.columns.default_object_id. If the column
            // has no default, that id is 0 and OBJECT_NAME gives NULL. NULL != '' is not true, so
            // the EXEC is skipped. EXEC with a built string is used because the constraint name is
            // known only at run time.
            string tablesScript = " DECLARE @pMRateObject NVARCHAR(100) " + Environment.NewLine;
            tablesScript += " SELECT @pMRateObject = OBJECT_NAME([default_object_id]) FROM SYS.COLUMNS " + Environment.NewLine;
            tablesScript += " WHERE [object_id] = OBJECT_ID('[dbo].[ProductMarginDetails]') AND [name] = 'Rate'; " + Environment.NewLine;
            tablesScript += " if(@pMRateObject !='') " + Environment.NewLine;
            tablesScript += " EXEC('ALTER TABLE [dbo].[ProductMarginDetails] DROP CONSTRAINT ' + @pMRateObject) " + Environment.NewLine;
            // A separate variable name is used because T-SQL rejects a second DECLARE of the same
            // name within one batch.
            tablesScript += " DECLARE @pMMAObject NVARCHAR(100) " + Environment.NewLine;
            tablesScript += " SELECT @pMMAObject = OBJECT_NAME([default_object_id]) FROM SYS.COLUMNS " + Environment.NewLine;
            tablesScript += " WHERE [object_id] = OBJECT_ID('[dbo].[ProductMarginDetails]') AND [name] = 'MarginAmt'; " + Environment.NewLine;
            tablesScript += " if(@pMMAObject !='') " + Environment.NewLine;
            tablesScript += " EXEC('ALTER TABLE [dbo].[ProductMarginDetails] DROP CONSTRAINT ' + @pMMAObject) " + Environment.NewLine;
            // Changing the type fails if any existing row holds NULL, or a value with more than 12
            // whole digits.
            tablesScript += " Alter table dbo.ProductMarginDetails Alter Column Rate decimal(18,6) Not Null " + Environment.NewLine;
            tablesScript += " Alter table dbo.ProductMarginDetails Alter Column MarginAmt decimal(18,6) Not Null " + Environment.NewLine;
            // The defaults are added back after the type change. Their new names are again made up
            // by the server.
            tablesScript += " ALTER TABLE [dbo].[ProductMarginDetails] ADD  DEFAULT ((0)) FOR [Rate] " + Environment.NewLine;
            tablesScript += " ALTER TABLE [dbo].[ProductMarginDetails] ADD  DEFAULT ((0)) FOR [MarginAmt] " + Environment.NewLine;
            // One ALTER adds two columns to Accounts. Existing rows get 0 in both through the
            // defaults.
            tablesScript += " Alter table dbo.Accounts add ChargesAccountId bigint default(0) Not Null,Charges decimal(18,6) default(0) Not Null " + Environment.NewLine;
            tablesScript += " CREATE TABLE [dbo].[BarcodeAttributes]( " + Environment.NewLine;
            tablesScript += " [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine;
            tablesScript += " [Barcode] [nvarchar](250) NOT NULL, " + Environment.NewLine;
            tablesScript += " [SupplierId] [bigint] NOT NULL, " + Environment.NewLine;
            tablesScript += " [BrandId] [bigint] NOT NULL, " + Environment.NewLine;
            tablesScript += " [CategoryId] [bigint] NOT NULL, " + Environment.NewLine;
            tablesScript += " [SubCategoryId] [bigint] NOT NULL, " + Environment.NewLine;
            tablesScript += " [ConsignmentNo] [nvarchar](250) NOT NULL, " + Environment.NewLine;
            tablesScript += " [PartNo2] [nvarchar](250) NOT NULL, " + Environment.NewLine;
            tablesScript += " [RatioWithVAT] [decimal](12, 6) NOT NULL, " + Environment.NewLine;
            tablesScript += " [RatioWithoutVAT] [decimal](12, 6) NOT NULL, " + Environment.NewLine;
            tablesScript += " [CurrencyId] [bigint] NOT NULL, " + Environment.NewLine;
            tablesScript += " [ExchangeRate] [decimal](18, 6) NOT NULL, " + Environment.NewLine;
            tablesScript += " [ExpiryDate] [datetime] NOT NULL, " + Environment.NewLine;
            // Barcode is the clustered primary key. At nvarchar(250) it takes at most 500 bytes,
            // which is within SQL Server's 900-byte key limit. It has no default, so every insert
            // must give a barcode, and the same barcode cannot appear twice.
            tablesScript += " PRIMARY KEY CLUSTERED  " + Environment.NewLine;
            tablesScript += " ( " + Environment.NewLine;
            tablesScript += "  [Barcode] ASC " + Environment.NewLine;
            tablesScript += " )WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY] " + Environment.NewLine;
            tablesScript += " ) ON [PRIMARY] " + Environment.NewLine;
            tablesScript += " ALTER TABLE [dbo].[BarcodeAttributes] ADD  DEFAULT ((0)) FOR [SupplierId] " + Environment.NewLine;
            tablesScript += " ALTER TABLE [dbo].[BarcodeAttributes] ADD  DEFAULT ((0)) FOR [BrandId] " + Environment.NewLine;
            tablesScript += " ALTER TABLE [dbo].[BarcodeAttributes] ADD  DEFAULT ((0)) FOR [CategoryId] " + Environment.NewLine;
            tablesScript += " ALTER TABLE [dbo].[BarcodeAttributes] ADD  DEFAULT ((0)) FOR [SubCategoryId] " + Environment.NewLine;
            tablesScript += " ALTER TABLE [dbo].[BarcodeAttributes] ADD  DEFAULT ('') FOR [ConsignmentNo] " + Environment.NewLine;
            tablesScript += " ALTER TABLE [dbo].[BarcodeAttributes] ADD  DEFAULT ('') FOR [PartNo2] " + Environment.NewLine;
            tablesScript += " ALTER TABLE [dbo].[BarcodeAttributes] ADD  DEFAULT ((0)) FOR [RatioWithVAT] " + Environment.NewLine;
            tablesScript += " ALTER TABLE [dbo].[BarcodeAttributes] ADD  DEFAULT ((0)) FOR [RatioWithoutVAT] " + Environment.NewLine;
            tablesScript += " ALTER TABLE [dbo].[BarcodeAttributes] ADD  DEFAULT ((0)) FOR [CurrencyId] " + Environment.NewLine;
            tablesScript += " ALTER TABLE [dbo].[BarcodeAttributes] ADD  DEFAULT ((0)) FOR [ExchangeRate] " + Environment.NewLine;
            // ExpiryDate is datetime, so the getdate() default keeps the time of day as well as
            // the date.
            tablesScript += " ALTER TABLE [dbo].[BarcodeAttributes] ADD  DEFAULT (getdate()) FOR [ExpiryDate]";

            script += Environment.NewLine + tablesScript;

            return script;
        }

        /// <summary>
        /// Adds a block that creates PivotConfiguration, with zero or empty defaults on every
        /// column except EntityId and ConfigurationValues.
        /// </summary>
        private string Get208VersionTableScript(string script)
        {
            string tablesScript = " CREATE TABLE [dbo].[PivotConfiguration]( " + Environment.NewLine;
            tablesScript += " [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine;
            tablesScript += " [MenuItemId] [int] NOT NULL, " + Environment.NewLine;
            tablesScript += " [PivotName] [nvarchar](250) NOT NULL, " + Environment.NewLine;
            tablesScript += " [UserRoleId] [bigint] NOT NULL, " + Environment.NewLine;
            tablesScript += " [ConfigurationValues] [xml] NOT NULL, " + Environment.NewLine;
            tablesScript += " [ApplyAll] [int] NOT NULL " + Environment.NewLine;
            // ConfigurationValues is xml, a large-value type, which is why TEXTIMAGE_ON is given.
            tablesScript += " ) ON [PRIMARY] TEXTIMAGE_ON [PRIMARY] " + Environment.NewLine;
            tablesScript += " ALTER TABLE [dbo].[PivotConfiguration] ADD  DEFAULT ((0)) FOR [MenuItemId] " + Environment.NewLine;
            tablesScript += " ALTER TABLE [dbo].[PivotConfiguration] ADD  DEFAULT ('') FOR [PivotName] " + Environment.NewLine;
            tablesScript += " ALTER TABLE [dbo].[PivotConfiguration] ADD  DEFAULT ((0)) FOR [UserRoleId] " + Environment.NewLine;
            tablesScript += " ALTER TABLE [dbo].[PivotConfiguration] ADD  DEFAULT ((0)) FOR [ApplyAll]";

            script += Environment.NewLine + tablesScript;

            return script;
        }

        /// <summary>
        /// Adds an ExpiryDate column to AccountingBarcodes and UniqueAccountingBarcodes. Because
        /// the column is NOT NULL with a getDate() default, existing rows get the date and time at
        /// which the statement runs.
        /// </summary>
        private string Get205VersionTableScript(string script)
        {
            string tablesScript = " Alter Table dbo.AccountingBarcodes Add ExpiryDate datetime Default (getDate()) NOT NULL" + Environment.NewLine;
            tablesScript += " Alter Table dbo.UniqueAccountingBarcodes Add ExpiryDate datetime Default (getDate()) NOT NULL";

            script += Environment.NewLine + tablesScript;

            return script;
        }

        /// <summary>
        /// Adds a block that creates UserShortcuts, with zero or empty defaults on every column
        /// except EntityId.
        /// </summary>
        private string Get204VersionTableScript(string script)
        {
            string tablesScript = " CREATE TABLE [dbo].[UserShortcuts]( " + Environment.NewLine;
            tablesScript += " [EntityId] [int] IDENTITY(1,1) NOT NULL,  " + Environment.NewLine;
            tablesScript += " [MenuItemId] [int] NOT NULL, " + Environment.NewLine;
            tablesScript += " [TransId] [bigint] NOT NULL, " + Environment.NewLine;
            tablesScript += " [RNo] [int] NOT NULL, " + Environment.NewLine;
            tablesScript += " [UserId] [bigint] NOT NULL, " + Environment.NewLine;
            tablesScript += " [ApplyAll] [int] NOT NULL, " + Environment.NewLine;
            // ShortcutKey is nvarchar(50), so an insert of a longer value fails instead of being
            // stored.
            tablesScript += " [ShortcutKey] [nvarchar](50) NOT NULL " + Environment.NewLine;
            tablesScript += " ) ON [PRIMARY] " + Environment.NewLine;
            tablesScript += " ALTER TABLE [dbo].[UserShortcuts] ADD  DEFAULT ((0)) FOR [MenuItemId] " + Environment.NewLine;
            tablesScript += " ALTER TABLE [dbo].[UserShortcuts] ADD  DEFAULT ((0)) FOR [TransId] " + Environment.NewLine;
            tablesScript += " ALTER TABLE [dbo].[UserShortcuts] ADD  DEFAULT ((0)) FOR [RNo] " + Environment.NewLine;
            tablesScript += " ALTER TABLE [dbo].[UserShortcuts] ADD  DEFAULT ((0)) FOR [UserId] " + Environment.NewLine;
            tablesScript += " ALTER TABLE [dbo].[UserShortcuts] ADD  DEFAULT ((0)) FOR [ApplyAll] " + Environment.NewLine;
            tablesScript += " ALTER TABLE [dbo].[UserShortcuts] ADD  DEFAULT ('') FOR [ShortcutKey] ";

            script += Environment.NewLine + tablesScript;

            return script;
        }

        /// <summary>
        /// Adds a block that creates StagesExecution with defaults on every column except EntityId,
        /// then adds CategoryId and StageId to MstBom.
        /// </summary>
        private string Get203VersionTableScript(string script)
        {
            string tablesScript = " CREATE TABLE [dbo].[StagesExecution]( " + Environment.NewLine;
            tablesScript += " [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine;
            tablesScript += " [MenuItemId] [int] NOT NULL, " + Environment.NewLine;
            tablesScript += " [TransId] [bigint] NOT NULL, " + Environment.NewLine;
            tablesScript += " [RNo] [int] NOT NULL, " + Environment.NewLine;
            tablesScript += " [PendingId] [bigint] NOT NULL, " + Environment.NewLine;
            tablesScript += " [StageId] [bigint] NOT NULL, " + Environment.NewLine;
            tablesScript += " [Sequence] [int] NOT NULL, " + Environment.NewLine;
            // Index is written in brackets because INDEX is a reserved word in T-SQL. The same
            // applies to the Index column in MstStages.
            tablesScript += " [Index] [nvarchar](250) NOT NULL, " + Environment.NewLine;
            tablesScript += " [Status] [int] NOT NULL, " + Environment.NewLine;
            tablesScript += " [Issued] [int] NOT NULL, " + Environment.NewLine;
            tablesScript += " [Started] [int] NOT NULL " + Environment.NewLine;
            tablesScript += " ) ON [PRIMARY] " + Environment.NewLine;
            tablesScript += " ALTER TABLE [dbo].[StagesExecution] ADD  DEFAULT ((0)) FOR [MenuItemId] " + Environment.NewLine;
            tablesScript += " ALTER TABLE [dbo].[StagesExecution] ADD  DEFAULT ((0)) FOR [TransId] " + Environment.NewLine;
            tablesScript += " ALTER TABLE [dbo].[StagesExecution] ADD  DEFAULT ((0)) FOR [RNo] " + Environment.NewLine;
            tablesScript += " ALTER TABLE [dbo].[StagesExecution] ADD  DEFAULT ((0)) FOR [PendingId] " + Environment.NewLine;
            tablesScript += " ALTER TABLE [dbo].[StagesExecution] ADD  DEFAULT ((0)) FOR [StageId] " + Environment.NewLine;
            tablesScript += " ALTER TABLE [dbo].[StagesExecution] ADD  DEFAULT ((0)) FOR [Sequence] " + Environment.NewLine;
            tablesScript += " ALTER TABLE [dbo].[StagesExecution] ADD  DEFAULT ('') FOR [Index] " + Environment.NewLine;
            tablesScript += " ALTER TABLE [dbo].[StagesExecution] ADD  DEFAULT ((0)) FOR [Status] " + Environment.NewLine;
            tablesScript += " ALTER TABLE [dbo].[StagesExecution] ADD  DEFAULT ((0)) FOR [Issued] " + Environment.NewLine;
            tablesScript += " ALTER TABLE [dbo].[StagesExecution] ADD  DEFAULT ((0)) FOR [Started] " + Environment.NewLine;
            // Both MstBom columns are NOT NULL with default 0, so existing rows get 0.
            tablesScript += " Alter table dbo.MstBom Add CategoryId bigint default(0) Not Null,StageId bigint default(0) Not Null";

            script += Environment.NewLine + tablesScript;

            return script;
        }

        /// <summary>
        /// Adds a block that creates MstStages with defaults on every column except EntityId, then
        /// adds CurrencyId and ExchangeRate to AccountingBarcodes and UniqueAccountingBarcodes.
        /// </summary>
        private string Get202VersionTableScript(string script)
        {
            string tablesScript = " CREATE TABLE [dbo].[MstStages]( " + Environment.NewLine;
            tablesScript += " [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine;
            tablesScript += " [MenuItemId] [int] NOT NULL, " + Environment.NewLine;
            tablesScript += " [TransId] [bigint] NOT NULL, " + Environment.NewLine;
            tablesScript += " [RNo] [int] NOT NULL, " + Environment.NewLine;
            tablesScript += " [MstId] [bigint] NOT NULL, " + Environment.NewLine;
            tablesScript += " [StageId] [bigint] NOT NULL, " + Environment.NewLine;
            tablesScript += " [Sequence] [int] NOT NULL, " + Environment.NewLine;
            tablesScript += " [Index] [nvarchar](250) NOT NULL " + Environment.NewLine;
            tablesScript += " ) ON [PRIMARY] " + Environment.NewLine;
            tablesScript += " ALTER TABLE [dbo].[MstStages] ADD  DEFAULT ((0)) FOR [MenuItemId] " + Environment.NewLine;
            tablesScript += " ALTER TABLE [dbo].[MstStages] ADD  DEFAULT ((0)) FOR [TransId] " + Environment.NewLine;
            tablesScript += " ALTER TABLE [dbo].[MstStages] ADD  DEFAULT ((0)) FOR [RNo] " + Environment.NewLine;
            tablesScript += " ALTER TABLE [dbo].[MstStages] ADD  DEFAULT ((0)) FOR [MstId] " + Environment.NewLine;
            tablesScript += " ALTER TABLE [dbo].[MstStages] ADD  DEFAULT ((0)) FOR [StageId] " + Environment.NewLine;
            tablesScript += " ALTER TABLE [dbo].[MstStages] ADD  DEFAULT ((0)) FOR [Sequence] " + Environment.NewLine;
            tablesScript += " ALTER TABLE [dbo].[MstStages] ADD  DEFAULT ((0)) FOR [Index]  " + Environment.NewLine;
            // The two accounting barcode tables get the same pair of columns with the same
            // defaults. ExchangeRate uses the file's wider decimal(18,6).
            tablesScript += " Alter Table dbo.AccountingBarcodes Add CurrencyId bigint Default(0) NOT NULL, ExchangeRate decimal(18,6) Default(0) NOT NULL " + Environment.NewLine;
            tablesScript += " Alter Table dbo.UniqueAccountingBarcodes Add CurrencyId bigint Default(0) NOT NULL, ExchangeRate decimal(18,6) Default(0) NOT NULL ";
            // Same append step as the other blocks, with a leading NewLine in front of this block.
            script += Environment.NewLine + tablesScript;

            return script;
        }

        /// <summary>
        /// Adds an MRP column of type decimal(18,6) with default 0 to three barcode tables.
        /// Existing rows get 0.
        /// </summary>
        private string Get200VersionTableScript(string script)
        {
            string tablesScript = " Alter table dbo.UniqueProductBarcodes Add MRP decimal(18,6) Default(0) NOT NULL " + Environment.NewLine;
            tablesScript += " Alter table dbo.ProductBarcodes Add MRP decimal(18,6) Default(0) NOT NULL " + Environment.NewLine;
            tablesScript += " Alter table dbo.ProductBarcodeSales Add MRP decimal(18,6) Default(0) NOT NULL";

            script += Environment.NewLine + tablesScript;

            return script;
        }

        /// <summary>
        /// Adds a block that creates BarcodeWiseImage. Image is the only column in this file
        /// declared NULL. Barcode is nvarchar(max) here, unlike the nvarchar(250) key in
        /// BarcodeAttributes.
        /// </summary>
        private string Get199VersionTableScript(string script)
        {
            string tablesScript = " CREATE TABLE [dbo].[BarcodeWiseImage]( " + Environment.NewLine;
            tablesScript += " [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine;
            tablesScript += " [Barcode] [nvarchar](max) NOT NULL, " + Environment.NewLine;
            tablesScript += " [ImagePath] [nvarchar](max) NOT NULL, " + Environment.NewLine;
            // Image uses the image type and, with the nvarchar(max) columns, makes TEXTIMAGE_ON
            // below apply.
            tablesScript += " [Image] [image] NULL " + Environment.NewLine;
            tablesScript += " ) ON [PRIMARY] TEXTIMAGE_ON [PRIMARY] " + Environment.NewLine;
            tablesScript += " ALTER TABLE [dbo].[BarcodeWiseImage] ADD  DEFAULT ('') FOR [Barcode] " + Environment.NewLine;
            tablesScript += " ALTER TABLE [dbo].[BarcodeWiseImage] ADD  DEFAULT ('') FOR [ImagePath] " + Environment.NewLine;
            tablesScript += " ALTER TABLE [dbo].[BarcodeWiseImage] ADD  DEFAULT ('') FOR [Image]";

            script += Environment.NewLine + tablesScript;

            return script;
        }

        /// <summary>
        /// Changes ForSaleValue, Points and PointValue of LoyalityPointDef to fixed decimal types.
        /// It uses the same three steps as the Get209 block: find and drop each column's default,
        /// change the type, then add a zero default back.
        /// </summary>
        private string Get198VersionTableScript(string script)
        {
            // Each of the three lookup-and-drop groups has its own variable, so all three DECLAREs
            // can live in one batch.
            string tablesScript = " DECLARE @ObjectSV NVARCHAR(100) " + Environment.NewLine;
            tablesScript += " SELECT @ObjectSV = OBJECT_NAME([default_object_id]) FROM SYS.COLUMNS " + Environment.NewLine;
            tablesScript += " WHERE [object_id] = OBJECT_ID('[dbo].[LoyalityPointDef]') AND [name] = 'ForSaleValue'; " + Environment.NewLine;
            tablesScript += " if(@ObjectSV !='') " + Environment.NewLine;
            tablesScript += " EXEC('ALTER TABLE [dbo].[LoyalityPointDef] DROP CONSTRAINT ' + @ObjectSV) " + Environment.NewLine;
            tablesScript += " DECLARE @ObjectPoints NVARCHAR(100) " + Environment.NewLine;
            tablesScript += " SELECT @ObjectPoints = OBJECT_NAME([default_object_id]) FROM SYS.COLUMNS " + Environment.NewLine;
            tablesScript += " WHERE [object_id] = OBJECT_ID('[dbo].[LoyalityPointDef]') AND [name] = 'Points'; " + Environment.NewLine;
            tablesScript += " if(@ObjectPoints !='') " + Environment.NewLine;
            tablesScript += " EXEC('ALTER TABLE [dbo].[LoyalityPointDef] DROP CONSTRAINT ' + @ObjectPoints) " + Environment.NewLine;
            tablesScript += " DECLARE @ObjectPV NVARCHAR(100) " + Environment.NewLine;
            tablesScript += " SELECT @ObjectPV = OBJECT_NAME([default_object_id]) FROM SYS.COLUMNS " + Environment.NewLine;
            tablesScript += " WHERE [object_id] = OBJECT_ID('[dbo].[LoyalityPointDef]') AND [name] = 'PointValue'; " + Environment.NewLine;
            tablesScript += " if(@ObjectPV !='') " + Environment.NewLine;
            // When a column has no default, its variable stays NULL, and this EXEC is skipped as
            // in the two groups above.
            tablesScript += "  EXEC('ALTER TABLE [dbo].[LoyalityPointDef] DROP CONSTRAINT ' + @ObjectPV) " + Environment.NewLine;
            // ForSaleValue gets 12 whole digits. Points and PointValue get decimal(12,6), so any
            // existing value above 999999.999999 makes their ALTER COLUMN fail with an overflow
            // error.
            tablesScript += " Alter table dbo.LoyalityPointDef Alter Column ForSaleValue decimal(18,6) Not Null  " + Environment.NewLine;
            tablesScript += " Alter table dbo.LoyalityPointDef Alter Column Points decimal(12,6) Not Null " + Environment.NewLine;
            tablesScript += " Alter table dbo.LoyalityPointDef Alter Column PointValue decimal(12,6) not null " + Environment.NewLine;
            // The defaults are added back only after all three columns are changed, because a
            // default bound earlier would block the next ALTER COLUMN on that column.
            tablesScript += " ALTER TABLE [dbo].[LoyalityPointDef] ADD  DEFAULT ((0)) FOR [ForSaleValue] " + Environment.NewLine;
            tablesScript += " ALTER TABLE [dbo].[LoyalityPointDef] ADD  DEFAULT ((0)) FOR [Points] " + Environment.NewLine;
            tablesScript += " ALTER TABLE [dbo].[LoyalityPointDef] ADD  DEFAULT ((0)) FOR [PointValue] ";

            script += Environment.NewLine + tablesScript;

            return script;
        }
    }

}
