/*
 * Builds SQL Server schema-change text by appending fixed T-SQL fragments to a growing script
 * string, with one method per release number from 241 down to 210. Each method takes the script
 * built so far, adds a line break and its own block of CREATE TABLE, ALTER TABLE or guarded DROP
 * TRIGGER statements, and returns the longer string without touching a database. Nothing is stored
 * on the instance, so the caller must pass each result into the next call, and the order of those
 * calls is the order in which the statements appear. Statements inside a fragment are separated
 * only by line breaks, with no semicolons or GO separators.
 */
using System;
using System.Windows;

namespace InfinitySetup
{
    public partial class TablesScript
    {
        #region Get's Version Script
        /// <summary>
        /// Appends the release 241 fragment. It changes Products.EdCessRate to decimal(18,6), which
        /// keeps six decimal places and allows up to twelve digits before the point (for example
        /// 123456789012.123456), and then creates ModifiedSalesRate.
        /// </summary>
        private string Get241VersionTableScript(string script)
        {
            // EntityId is IDENTITY(1,1), so SQL Server numbers rows 1, 2, 3 and inserts normally
            // leave it out. Every other column is NOT NULL and gets a default from the ALTER TABLE
            // lines that follow, so an insert may omit any of them. These defaults are unnamed
            // constraints, so SQL Server picks their names, and a later script that drops one has
            // to look the name up first. UpdatedDate defaults to getdate(), while UpdatedTime is
            // free text that defaults to an empty string.
            string Script241 = " Alter table dbo.Products Alter Column EdCessRate decimal(18,6) " + Environment.NewLine +
                                " CREATE TABLE [dbo].[ModifiedSalesRate]( " + Environment.NewLine +
                                " [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
                                " [MenuItemId] [int] NOT NULL, " + Environment.NewLine +
                                " [TransId] [bigint] NOT NULL, " + Environment.NewLine +
                                " [Barcode] [nvarchar](250) NOT NULL, " + Environment.NewLine +
                                " [ExchangeRate] [decimal](12, 6) NOT NULL, " + Environment.NewLine +
                                " [SalesRate] [decimal](12, 6) NOT NULL, " + Environment.NewLine +
                                " [UserId] [bigint] NOT NULL, " + Environment.NewLine +
                                " [UpdatedDate] [datetime] NOT NULL, " + Environment.NewLine +
                                " [UpdatedTime] [nvarchar](250) NOT NULL " + Environment.NewLine +
                                " ) ON [PRIMARY] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[ModifiedSalesRate] ADD  DEFAULT ((0)) FOR [MenuItemId] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[ModifiedSalesRate] ADD  DEFAULT ((0)) FOR [TransId] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[ModifiedSalesRate] ADD  DEFAULT ('') FOR [Barcode] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[ModifiedSalesRate] ADD  DEFAULT ((0)) FOR [ExchangeRate] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[ModifiedSalesRate] ADD  DEFAULT ((0)) FOR [SalesRate] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[ModifiedSalesRate] ADD  DEFAULT ((0)) FOR [UserId] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[ModifiedSalesRate] ADD  DEFAULT (getdate()) FOR [UpdatedDate] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[ModifiedSalesRate] ADD  DEFAULT ('') FOR [UpdatedTime]";

            // The line break keeps this fragment's first statement from running into the last
            // token of the incoming script. If script is null, C# concatenation treats it as
            // empty, and the result simply begins with a line break.
            script = script + Environment.NewLine + Script241;
            // Strings are immutable, so the argument is left unchanged and the caller must use
            // this returned value as the input to the next release method.
            return script;
        }

        /// <summary>
        /// Appends the release 237 fragment, which is a single column added to BillsAdjustment.
        /// </summary>
        private string Get237VersionTableScript(string script)
        {
            // Adding a NOT NULL column that has a default makes SQL Server fill every existing row
            // with 0, so the change succeeds on a table that already holds data. Running it a
            // second time fails because the column already exists, so the fragment can be applied
            // only once per database.
            string Script237 = " Alter table dbo.BillsAdjustment add TabId int default(0) Not Null";

            script = script + Environment.NewLine + Script237;
            // The caller gets back the previous script, a line break and the one ALTER statement.
            return script;
        }

        /// <summary>
        /// Appends the release 235 fragment: four ALTER TABLE statements that add the same set of
        /// id and rate columns to Products, AccountingBarcodes, UniqueAccountingBarcodes and
        /// BarcodeAttributes.
        /// </summary>
        private string Get235VersionTableScript(string script)
        {
            // Each ALTER TABLE lists several columns after a single Add, with commas inside the
            // literals. The last column of each list has no comma, which lets the next Alter Table
            // begin a new statement. The blank lines are only C# layout: every line ends in +, so
            // the expression runs on to the final semicolon. Products and both barcode tables get
            // all six columns, while BarcodeAttributes gets only TypeId, SubTypeId, StyleId and
            // VariantId. In MarginRate and SDiscRate, a value such as 12.5 is stored as 12.500000.
            string Script235 =  " Alter table dbo.Products " + Environment.NewLine +
                                " Add TypeId bigint default(0) NOT NULL, " + Environment.NewLine +
                                " SubTypeId bigint default(0) NOT NULL, " + Environment.NewLine +
                                " StyleId bigint default(0) NOT NULL, " + Environment.NewLine +
                                " VariantId bigint default(0) NOT NULL, " + Environment.NewLine +
                                " MarginRate decimal(18,6) default(0.0) NOT NULL, " + Environment.NewLine +
                                " SDiscRate decimal(18,6) default(0.0) NOT NULL " + Environment.NewLine +

                                " Alter Table dbo.AccountingBarcodes  " + Environment.NewLine +
                                " Add TypeId bigint default(0) NOT NULL, " + Environment.NewLine +
                                " SubTypeId bigint default(0) NOT NULL, " + Environment.NewLine +
                                " StyleId bigint default(0) NOT NULL, " + Environment.NewLine +
                                " VariantId bigint default(0) NOT NULL, " + Environment.NewLine +
                                " MarginRate decimal(18,6) default(0.0) NOT NULL, " + Environment.NewLine +
                                " SDiscRate decimal(18,6) default(0.0) NOT NULL " + Environment.NewLine +

                                " Alter Table dbo.UniqueAccountingBarcodes " + Environment.NewLine +
                                " Add TypeId bigint default(0) NOT NULL, " + Environment.NewLine +
                                " SubTypeId bigint default(0) NOT NULL, " + Environment.NewLine +
                                " StyleId bigint default(0) NOT NULL, " + Environment.NewLine +
                                " VariantId bigint default(0) NOT NULL, " + Environment.NewLine +
                                " MarginRate decimal(18,6) default(0.0) NOT NULL, " + Environment.NewLine +
                                " SDiscRate decimal(18,6) default(0.0) NOT NULL " + Environment.NewLine +

                                " Alter Table dbo.BarcodeAttributes  " + Environment.NewLine +
                                " Add TypeId bigint default(0) NOT NULL, " + Environment.NewLine +
                                " SubTypeId bigint default(0) NOT NULL, " + Environment.NewLine +
                                " StyleId bigint default(0) NOT NULL, " + Environment.NewLine +
                                " VariantId bigint default(0) NOT NULL";
            
            // The fragment is joined after a line break, as in every method here, so a change to
            // one fragment's text never affects how it joins its neighbours.
            script = script + Environment.NewLine + Script235;
            return script;
        }

        /// <summary>
        /// Appends the release 234 fragment, which creates the VoucherRenumbering table and its two
        /// defaults.
        /// </summary>
        private string Get234VersionTableScript(string script)
        {
            // VoucherRenumberingData is an xml column that is NOT NULL and has no default, so each
            // insert must supply it. The xml column is also why the table carries TEXTIMAGE_ON
            // [PRIMARY]; SQL Server accepts that option only when a table has a large-value column
            // such as xml or nvarchar(max).
            string Script234 = " CREATE TABLE [dbo].[VoucherRenumbering]( " + Environment.NewLine +
                                " [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
                                " [MenuItemId] [int] NOT NULL," + Environment.NewLine +
                                " [TransId] [bigint] NOT NULL," + Environment.NewLine +
                                " [VoucherRenumberingData] [xml] NOT NULL" + Environment.NewLine +
                                " ) ON [PRIMARY] TEXTIMAGE_ON [PRIMARY]" + Environment.NewLine +
                                " ALTER TABLE [dbo].[VoucherRenumbering] ADD  DEFAULT ((0)) FOR [MenuItemId]" + Environment.NewLine +
                                " ALTER TABLE [dbo].[VoucherRenumbering] ADD  DEFAULT ((0)) FOR [TransId]";

            script = script + Environment.NewLine + Script234;
            // Returns the extended script. The table ends up with defaults only for MenuItemId and
            // TransId.
            return script;
        }

        /// <summary>
        /// Appends the release 230 fragment, which removes the two triggers named below if they
        /// exist.
        /// </summary>
        private string Get230VersionTableScript(string script)
        {
            // Each DROP TRIGGER is guarded by an IF EXISTS lookup in sys.triggers, so the fragment
            // does not fail when a trigger is already gone and can run more than once. An IF
            // without BEGIN...END governs only the single statement after it, so any statement
            // inserted between a check and its DROP would run unconditionally and leave the DROP
            // unguarded. The bare Environment.NewLine only puts a blank line between the two
            // guarded drops.
            string Script230 =  " IF  EXISTS (SELECT * FROM sys.triggers WHERE object_id = OBJECT_ID(N'[dbo].[TgrDeleteAccountingBarcodes]')) " + Environment.NewLine +
                                " DROP TRIGGER [dbo].[TgrDeleteAccountingBarcodes] " + Environment.NewLine +
                                Environment.NewLine +
                                " IF  EXISTS (SELECT * FROM sys.triggers WHERE object_id = OBJECT_ID(N'[dbo].[TgrInsertAccountingBarcodes]')) " + Environment.NewLine +
                                " DROP TRIGGER [dbo].[TgrInsertAccountingBarcodes]";

            // Appended after a line break like the others. Because this fragment starts with IF,
            // the break keeps it from joining the previous statement's last word.
            script = script + Environment.NewLine + Script230;
            return script;
        }

        /// <summary>
        /// Appends the release 228 fragment, which adds TreeParentTypeId to AccountsTree and sets
        /// it to 0 on existing rows.
        /// </summary>
        private string Get228VersionTableScript(string script)
        {
            string Script228 = " Alter table dbo.AccountsTree Add TreeParentTypeId int default(0) NOT NULL";

            script = script + Environment.NewLine + Script228;
            return script;
        }

        /// <summary>
        /// Appends the release 226 fragment, which adds LockDays to UserRights with 0 on every
        /// existing row.
        /// </summary>
        private string Get226VersionTableScript(string script)
        {
            string Script226 = " Alter Table dbo.UserRights Add LockDays int default(0) NOT NULL";

            // This and the release 224 method both alter UserRights but add different columns, so
            // neither depends on the other's column.
            script = script + Environment.NewLine + Script226;
            return script;
        }

        /// <summary>
        /// Appends the release 224 fragment, which adds CanCancel to UserRights as an int
        /// defaulting to 0.
        /// </summary>
        private string Get224VersionTableScript(string script)
        {
            string Script224 = " Alter Table dbo.UserRights Add CanCancel int default(0) NOT NULL";

            script = script + Environment.NewLine + Script224;
            return script;
        }

        /// <summary>
        /// Appends the release 223 fragment, which creates three tables: VoucherCancel, SMBarcodes
        /// and UniqueSMBarcodes.
        /// </summary>
        private string Get223VersionTableScript(string script)
        {
            // VoucherCancel keeps VS, VN, UserId, a CancelledDate defaulting to getdate(), a text
            // CancelledTime and an xml CancelledData. CancelledData has no default, so it must be
            // given on insert, and it is why only this table of the three carries TEXTIMAGE_ON.
            // SMBarcodes has MenuItemId, TransId, RNo and RefRNo plus separate InputQty and
            // OutputQty. UniqueSMBarcodes has none of those and a single Qty. Quantities are
            // decimal(12,6), capping at 999999.999999, while MRP and SalesRate are decimal(18,6),
            // capping at 999999999999.999999.
            string Script223 = " CREATE TABLE [dbo].[VoucherCancel]( " + Environment.NewLine +
                                " [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
                                " [MenuItemId] [int] NOT NULL, " + Environment.NewLine +
                                " [TransId] [bigint] NOT NULL, " + Environment.NewLine +
                                " [VS] [nvarchar](250) NOT NULL, " + Environment.NewLine +
                                " [VN] [int] NOT NULL, " + Environment.NewLine +
                                " [UserId] [bigint] NOT NULL, " + Environment.NewLine +
                                " [CancelledDate] [datetime] NOT NULL, " + Environment.NewLine +
                                " [CancelledTime] [nvarchar](250) NOT NULL, " + Environment.NewLine +
                                " [CancelledData] [xml] NOT NULL " + Environment.NewLine +
                                " ) ON [PRIMARY] TEXTIMAGE_ON [PRIMARY] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[VoucherCancel] ADD  DEFAULT ((0)) FOR [MenuItemId] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[VoucherCancel] ADD  DEFAULT ((0)) FOR [TransId] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[VoucherCancel] ADD  DEFAULT ('') FOR [VS] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[VoucherCancel] ADD  DEFAULT ((0)) FOR [VN] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[VoucherCancel] ADD  DEFAULT ((0)) FOR [UserId] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[VoucherCancel] ADD  DEFAULT (getdate()) FOR [CancelledDate] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[VoucherCancel] ADD  DEFAULT ('') FOR [CancelledTime] " + Environment.NewLine +

                                " CREATE TABLE [dbo].[SMBarcodes]( " + Environment.NewLine +
                                " [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
                                " [MenuItemId] [int] NOT NULL, " + Environment.NewLine +
                                " [TransId] [bigint] NOT NULL, " + Environment.NewLine +
                                " [RNo] [int] NOT NULL, " + Environment.NewLine +
                                " [RefRNo] [int] NOT NULL, " + Environment.NewLine +
                                " [BinId] [bigint] NOT NULL, " + Environment.NewLine +
                                " [ProductId] [bigint] NOT NULL, " + Environment.NewLine +
                                " [Barcode] [nvarchar](250) NOT NULL, " + Environment.NewLine +
                                " [ENCode] [nvarchar](250) NOT NULL, " + Environment.NewLine +
                                " [InputQty] [decimal](12, 6) NOT NULL, " + Environment.NewLine +
                                " [OutputQty] [decimal](12, 6) NOT NULL, " + Environment.NewLine +
                                " [MRP] [decimal](18, 6) NOT NULL, " + Environment.NewLine +
                                " [SalesRate] [decimal](18, 6) NOT NULL, " + Environment.NewLine +
                                " [ExpiryDate] [datetime] NOT NULL " + Environment.NewLine +
                                " ) ON [PRIMARY] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[SMBarcodes] ADD  DEFAULT ((0)) FOR [MenuItemId] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[SMBarcodes] ADD  DEFAULT ((0)) FOR [TransId] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[SMBarcodes] ADD  DEFAULT ((0)) FOR [RNo] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[SMBarcodes] ADD  DEFAULT ((0)) FOR [RefRNo] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[SMBarcodes] ADD  DEFAULT ((0)) FOR [BinId] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[SMBarcodes] ADD  DEFAULT ((0)) FOR [ProductId] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[SMBarcodes] ADD  DEFAULT ('') FOR [Barcode] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[SMBarcodes] ADD  DEFAULT ('') FOR [ENCode] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[SMBarcodes] ADD  DEFAULT ((0)) FOR [InputQty] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[SMBarcodes] ADD  DEFAULT ((0)) FOR [OutputQty] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[SMBarcodes] ADD  DEFAULT ((0)) FOR [MRP] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[SMBarcodes] ADD  DEFAULT ((0)) FOR [SalesRate] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[SMBarcodes] ADD  DEFAULT (getdate()) FOR [ExpiryDate] " + Environment.NewLine +

                                " CREATE TABLE [dbo].[UniqueSMBarcodes]( " + Environment.NewLine +
                                " [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
                                " [BinId] [bigint] NOT NULL, " + Environment.NewLine +
                                " [ProductId] [bigint] NOT NULL, " + Environment.NewLine +
                                " [Barcode] [nvarchar](250) NOT NULL, " + Environment.NewLine +
                                " [ENCode] [nvarchar](250) NOT NULL, " + Environment.NewLine +
                                " [Qty] [decimal](12, 6) NOT NULL, " + Environment.NewLine +
                                " [MRP] [decimal](18, 6) NOT NULL, " + Environment.NewLine +
                                " [SalesRate] [decimal](18, 6) NOT NULL, " + Environment.NewLine +
                                " [ExpiryDate] [datetime] NOT NULL " + Environment.NewLine +
                                " ) ON [PRIMARY] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[UniqueSMBarcodes] ADD  DEFAULT ((0)) FOR [BinId] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[UniqueSMBarcodes] ADD  DEFAULT ((0)) FOR [ProductId] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[UniqueSMBarcodes] ADD  DEFAULT ('') FOR [Barcode] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[UniqueSMBarcodes] ADD  DEFAULT ('') FOR [ENCode] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[UniqueSMBarcodes] ADD  DEFAULT ((0)) FOR [Qty] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[UniqueSMBarcodes] ADD  DEFAULT ((0)) FOR [MRP] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[UniqueSMBarcodes] ADD  DEFAULT ((0)) FOR [SalesRate] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[UniqueSMBarcodes] ADD  DEFAULT (getdate()) FOR [ExpiryDate]";

            // The fragment ends without a trailing line break, so the next method's own leading
            // break is what separates it from whatever follows.
            script = script + Environment.NewLine + Script223;
            return script;
        }

        /// <summary>
        /// Appends the fragment that creates StockValuation, the only table in these releases
        /// created with foreign keys.
        /// </summary>
        private string Get219VersionTableScript(string script)
        {
            // The two FOREIGN KEY constraints need dbo.Mst and dbo.Voucher to exist already, with
            // MstId and TransId as a primary or unique key, so the statements that build those
            // tables must come earlier in the script. WITH CHECK validates existing rows, which a
            // newly created table trivially passes. After that, every inserted ProductId and
            // TransId must match a row in Mst or Voucher. Date is a date column, so its getdate()
            // default keeps only the day part.
            string Script220 = " CREATE TABLE [dbo].[StockValuation]( " + Environment.NewLine +
                                " [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
                                " [MenuItemId] [int] NOT NULL, " + Environment.NewLine +
                                " [TransId] [bigint] NOT NULL, " + Environment.NewLine +
                                " [RNo] [int] NOT NULL, " + Environment.NewLine +
                                " [Date] [date] NOT NULL, " + Environment.NewLine +
                                " [BinId] [bigint] NOT NULL, " + Environment.NewLine +
                                " [ProductId] [bigint] NOT NULL, " + Environment.NewLine +
                                " [InputQty] [decimal](12, 6) NOT NULL, " + Environment.NewLine +
                                " [InputValue] [decimal](18, 6) NOT NULL, " + Environment.NewLine +
                                " [InputValueInCC] [decimal](18, 6) NOT NULL, " + Environment.NewLine +
                                " [OutputQty] [decimal](12, 6) NOT NULL, " + Environment.NewLine +
                                " [OutputValue] [decimal](18, 6) NOT NULL, " + Environment.NewLine +
                                " [OutputValueInCC] [decimal](18, 6) NOT NULL, " + Environment.NewLine +
                                " [CurrencyId] [bigint] NOT NULL, " + Environment.NewLine +
                                " [ExchangeRate] [decimal](18, 6) NOT NULL, " + Environment.NewLine +
                                " [TabId] [int] NOT NULL " + Environment.NewLine +
                                " ) ON [PRIMARY] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[StockValuation]  WITH CHECK ADD FOREIGN KEY([ProductId]) " + Environment.NewLine +
                                " REFERENCES [dbo].[Mst] ([MstId]) " + Environment.NewLine +
                                " ALTER TABLE [dbo].[StockValuation]  WITH CHECK ADD FOREIGN KEY([TransId]) " + Environment.NewLine +
                                " REFERENCES [dbo].[Voucher] ([TransId]) " + Environment.NewLine +
                                " ALTER TABLE [dbo].[StockValuation] ADD  DEFAULT ((0)) FOR [MenuItemId] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[StockValuation] ADD  DEFAULT ((0)) FOR [TransId] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[StockValuation] ADD  DEFAULT ((0)) FOR [RNo] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[StockValuation] ADD  DEFAULT (getdate()) FOR [Date] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[StockValuation] ADD  DEFAULT ((0)) FOR [BinId] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[StockValuation] ADD  DEFAULT ((0)) FOR [ProductId] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[StockValuation] ADD  DEFAULT ((0)) FOR [InputQty] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[StockValuation] ADD  DEFAULT ((0)) FOR [InputValue] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[StockValuation] ADD  DEFAULT ((0)) FOR [InputValueInCC] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[StockValuation] ADD  DEFAULT ((0)) FOR [OutputQty] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[StockValuation] ADD  DEFAULT ((0)) FOR [OutputValue] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[StockValuation] ADD  DEFAULT ((0)) FOR [OutputValueInCC] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[StockValuation] ADD  DEFAULT ((0)) FOR [TabId]";

            // Quantities here use decimal(12,6) and values decimal(18,6): InputValue can hold
            // 123456789012.5, but InputQty caps at 999999.999999.
            script = script + Environment.NewLine + Script220;
            return script;
        }

        /// <summary>
        /// Appends the release 218 fragment, which creates MstPayModes with a composite primary
        /// key.
        /// </summary>
        private string Get218VersionTableScript(string script)
        {
            // The clustered primary key on (MstId, PayModeId) allows each pair once: inserting (5,
            // 2) twice fails, while (5, 2) and (5, 3) can coexist. IGNORE_DUP_KEY = OFF makes a
            // duplicate raise an error that fails the whole insert statement instead of silently
            // skipping the row. EntityId is still an identity column but is not part of the key.
            // Because MstId and PayModeId both default to 0, two inserts that omit both collide on
            // (0, 0).
            string Script218 = " CREATE TABLE [dbo].[MstPayModes]( " + Environment.NewLine +
                                " [EntityId] [int] IDENTITY(1,1) NOT NULL,  " + Environment.NewLine +
                                " [MenuItemId] [int] NOT NULL, " + Environment.NewLine +
                                " [TransId] [bigint] NOT NULL, " + Environment.NewLine +
                                " [RNo] [int] NOT NULL, " + Environment.NewLine +
                                " [MstId] [bigint] NOT NULL, " + Environment.NewLine +
                                " [PayModeId] [bigint] NOT NULL, " + Environment.NewLine +
                                " [AccountId] [bigint] NOT NULL, " + Environment.NewLine +
                                " PRIMARY KEY CLUSTERED  " + Environment.NewLine +
                                " ( " + Environment.NewLine +
                                " [MstId] ASC, " + Environment.NewLine +
                                " [PayModeId] ASC " + Environment.NewLine +
                                " )WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY] " + Environment.NewLine +
                                " ) ON [PRIMARY] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[MstPayModes] ADD  DEFAULT ((0)) FOR [MenuItemId] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[MstPayModes] ADD  DEFAULT ((0)) FOR [TransId] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[MstPayModes] ADD  DEFAULT ((0)) FOR [RNo] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[MstPayModes] ADD  DEFAULT ((0)) FOR [MstId] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[MstPayModes] ADD  DEFAULT ((0)) FOR [PayModeId] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[MstPayModes] ADD  DEFAULT ((0)) FOR [AccountId] ";

            script = script + Environment.NewLine + Script218;
            return script;
        }

        /// <summary>
        /// Appends the release 215 fragment, which adds ReleaseLocation to CompanyDetails and fills
        /// existing rows with an empty string.
        /// </summary>
        private string Get215VersionTableScript(string script)
        {
            string Script215 = " Alter table dbo.CompanyDetails Add ReleaseLocation nvarchar(250) Default('') NOT NULL";

            script = script + Environment.NewLine + Script215;
            return script;
        }

        /// <summary>
        /// Appends the release 212 fragment: the Coupons table plus new columns on collection,
        /// AccountingBarcodes, UniqueAccountingBarcodes and CompanyDetails.
        /// </summary>
        private string Get212VersionTableScript(string script)
        {
            // Coupons stores Qty and Denomination as decimal(12,6) but Total as decimal(18,6), so
            // Total has six more integer digits. For example, 499999500.000000 fits in Total but
            // exceeds the 999999.999999 cap of the other two. Narration is nvarchar(max), which is
            // why TEXTIMAGE_ON appears. The collection ALTER adds CouponsAmount and CouponAccId in
            // one statement separated by a comma. The remaining ALTERs add one column each, all
            // defaulting to 0 on existing rows.
            string Script212 =  " CREATE TABLE [dbo].[Coupons]( " + Environment.NewLine +
                                " [EntityId] [int] IDENTITY(1,1) NOT NULL," + Environment.NewLine +
                                " [MenuItemId] [int] NOT NULL," + Environment.NewLine +
                                " [TransId] [bigint] NOT NULL," + Environment.NewLine +
                                " [RNo] [int] NOT NULL," + Environment.NewLine +
                                " [CouponId] [bigint] NOT NULL," + Environment.NewLine +
                                " [Qty] [decimal](12, 6) NOT NULL," + Environment.NewLine +
                                " [Denomination] [decimal](12, 6) NOT NULL," + Environment.NewLine +
                                " [Total] [decimal](18, 6) NOT NULL," + Environment.NewLine +
                                " [Narration] [nvarchar](max) NOT NULL" + Environment.NewLine +
                                " ) ON [PRIMARY] TEXTIMAGE_ON [PRIMARY]" + Environment.NewLine +
                                " ALTER TABLE [dbo].[Coupons] ADD  DEFAULT ((0)) FOR [MenuItemId]" + Environment.NewLine +
                                " ALTER TABLE [dbo].[Coupons] ADD  DEFAULT ((0)) FOR [TransId]" + Environment.NewLine +
                                " ALTER TABLE [dbo].[Coupons] ADD  DEFAULT ((0)) FOR [RNo]" + Environment.NewLine +
                                " ALTER TABLE [dbo].[Coupons] ADD  DEFAULT ((0)) FOR [CouponId]" + Environment.NewLine +
                                " ALTER TABLE [dbo].[Coupons] ADD  DEFAULT ((0)) FOR [Qty]" + Environment.NewLine +
                                " ALTER TABLE [dbo].[Coupons] ADD  DEFAULT ((0)) FOR [Denomination]" + Environment.NewLine +
                                " ALTER TABLE [dbo].[Coupons] ADD  DEFAULT ((0)) FOR [Total]" + Environment.NewLine +
                                " ALTER TABLE [dbo].[Coupons] ADD  DEFAULT ('') FOR [Narration]" + Environment.NewLine +

                                " Alter table dbo.collection add CouponsAmount decimal(18,6) default(0) not null,CouponAccId bigint default(0) not null" + Environment.NewLine +

                                " Alter Table dbo.AccountingBarcodes Add MRP decimal(18,6) default(0) NOT NULL" + Environment.NewLine +

                                " Alter Table dbo.UniqueAccountingBarcodes Add MRP decimal(18,6) default(0) NOT NULL" + Environment.NewLine +

                                " Alter Table dbo.CompanyDetails Add StkValuation int default(0) NOT NULL";

            // Returns the script with all five statements of this release appended in the order
            // written above.
            script = script + Environment.NewLine + Script212;
            return script;
        }

        /// <summary>
        /// Appends the release 211 fragment, which adds MRP to BarcodeAttributes as decimal(18,6).
        /// This is the same type release 212 uses for MRP on the two accounting barcode tables.
        /// </summary>
        private string Get211VersionTableScript(string script)
        {
            string Script211 = " Alter table dbo.BarcodeAttributes Add MRP decimal(18,6) default(0) NOT NULL";

            script = script + Environment.NewLine + Script211;
            return script;
        }

        /// <summary>
        /// Appends the release 210 fragment: three configuration tables and a MinorReleaseNo column
        /// on ReleaseInfo.
        /// </summary>
        private string Get210VersionTableScript(string script)
        {
            // BarcodeConfiguration and MstSMSURI each hold an nvarchar(max) column and
            // SMSConfiguration an xml column, which is why all three use TEXTIMAGE_ON.
            // SMSConfiguration.SMSURI is bigint while MstSMSURI.SMSURI is nvarchar(max), so the
            // shared name does not mean a shared type. ConfigurationValues is NOT NULL with no
            // default, so every insert must supply it. The final ALTER gives existing ReleaseInfo
            // rows an empty MinorReleaseNo.
            string Script210 =  " CREATE TABLE [dbo].[BarcodeConfiguration]( " + Environment.NewLine +
                                " [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
                                " [MenuItemId] [int] NOT NULL, " + Environment.NewLine +
                                " [Name] [nvarchar](250) NOT NULL, " + Environment.NewLine +
                                " [QtyMode] [nvarchar](250) NOT NULL, " + Environment.NewLine +
                                " [PRN] [nvarchar](max) NOT NULL " + Environment.NewLine +
                                " ) ON [PRIMARY] TEXTIMAGE_ON [PRIMARY] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[BarcodeConfiguration] ADD  DEFAULT ((0)) FOR [MenuItemId] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[BarcodeConfiguration] ADD  DEFAULT ('') FOR [Name] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[BarcodeConfiguration] ADD  DEFAULT ('') FOR [QtyMode] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[BarcodeConfiguration] ADD  DEFAULT ('') FOR [PRN] " + Environment.NewLine +

                                " CREATE TABLE [dbo].[MstSMSURI]( " + Environment.NewLine +
                                " [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
                                " [MenuItemId] [int] NOT NULL, " + Environment.NewLine +
                                " [TransId] [bigint] NOT NULL, " + Environment.NewLine +
                                " [MstId] [bigint] NOT NULL, " + Environment.NewLine +
                                " [SMSURI] [nvarchar](max) NOT NULL " + Environment.NewLine +
                                " ) ON [PRIMARY] TEXTIMAGE_ON [PRIMARY] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[MstSMSURI] ADD  DEFAULT ((0)) FOR [MenuItemId] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[MstSMSURI] ADD  DEFAULT ((0)) FOR [TransId] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[MstSMSURI] ADD  DEFAULT ((0)) FOR [MstId] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[MstSMSURI] ADD  DEFAULT ('') FOR [SMSURI] " + Environment.NewLine +

                                " CREATE TABLE [dbo].[SMSConfiguration]( " + Environment.NewLine +
                                " [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
                                " [MenuItemId] [int] NOT NULL, " + Environment.NewLine +
                                " [Name] [nvarchar](250) NOT NULL, " + Environment.NewLine +
                                " [SMSURI] [bigint] NOT NULL, " + Environment.NewLine +
                                " [ConfigurationValues] [xml] NOT NULL " + Environment.NewLine +
                                " ) ON [PRIMARY] TEXTIMAGE_ON [PRIMARY] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[SMSConfiguration] ADD  DEFAULT ((0)) FOR [MenuItemId] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[SMSConfiguration] ADD  DEFAULT ('') FOR [Name] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[SMSConfiguration] ADD  DEFAULT ((0)) FOR [SMSURI] " + Environment.NewLine +
                                " Alter table [dbo].[ReleaseInfo] Add MinorReleaseNo [nvarchar](250) Default('') NOT NULL";


            // This is the lowest release method here. Its fragment is appended after a line break
            // and returned like the rest.
            script = script + Environment.NewLine + Script210;
            return script;
        }
        #endregion

    }
}
