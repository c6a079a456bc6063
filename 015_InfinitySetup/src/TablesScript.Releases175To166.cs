/*
 * Builds SQL Server schema-upgrade text, with one private method per release that takes the script
 * built so far and returns it with a newline and its own T-SQL statements appended. None of the
 * methods touches a database; they only concatenate strings, so whatever runs the result decides
 * how it is batched and executed. Later methods alter tables that earlier ones create:
 * AccountingBarcodes from the 16.9 method is extended by the 17.0 and 17.5 methods, and
 * AutoChassisNoInfo and UniqueAutoChassisNos from the 16.6 method are extended by the 17.1 method,
 * so their text must run in ascending release order. The 17.5 and 16.6 methods look up and drop
 * the default constraint bound to a column before changing that column's type.
 */
using System;
using System.Data.Common;

namespace InfinitySetup
{
    public partial class TablesScript
    {
        #region 17.5System.Version
        /// <summary>
        /// Appends the 17.5 changes: SendingMailInfo.TransId and UserId become bigint NOT NULL,
        /// four rate and ratio columns go onto AccountingBarcodes and UniqueAccountingBarcodes, and
        /// two int columns go onto OtherCosts. The barcode tables only exist after the 16.9 text
        /// has run, so this text depends on it having been applied earlier.
        /// </summary>
        private string Get175VersionTableScript(string script)
        {
            // SQL Server rejects ALTER COLUMN while a default constraint depends on the column,
            // and the constraint's name is not fixed in this text. So the name is read through
            // OBJECT_NAME of sys.columns.default_object_id and dropped with EXEC, because ALTER
            // TABLE does not accept a variable as a constraint name. The two lookups use different
            // variables because T-SQL rejects declaring one name twice in a batch. Once both
            // columns are bigint, default(0) is added back. decimal(12,6) keeps six digits on each
            // side of the point (up to 999999.999999), while decimal(18,6) allows twelve before
            // it.
            string tableScript = " DECLARE @SMIObjectName NVARCHAR(100) " + Environment.NewLine +
                " SELECT @SMIObjectName = OBJECT_NAME([default_object_id]) FROM SYS.COLUMNS " + Environment.NewLine +
                " WHERE [object_id] = OBJECT_ID('[dbo].[SendingMailInfo]') AND [name] = 'TransId'; " + Environment.NewLine +
                " EXEC('ALTER TABLE [dbo].[SendingMailInfo] DROP CONSTRAINT ' + @SMIObjectName) " + Environment.NewLine +

                " DECLARE @SMIObjectName1 NVARCHAR(100) " + Environment.NewLine +
                " SELECT @SMIObjectName1 = OBJECT_NAME([default_object_id]) FROM SYS.COLUMNS " + Environment.NewLine +
                " WHERE [object_id] = OBJECT_ID('[dbo].[SendingMailInfo]') AND [name] = 'UserId'; " + Environment.NewLine +
                " EXEC('ALTER TABLE [dbo].[SendingMailInfo] DROP CONSTRAINT ' + @SMIObjectName1) " + Environment.NewLine +

                " Alter table dbo.SendingMailInfo Alter Column TransId bigint Not Null " + Environment.NewLine +
                " Alter table dbo.SendingMailInfo Alter Column UserId bigint Not Null " + Environment.NewLine +
                " Alter table dbo.SendingMailInfo Add default(0) for TransId  " + Environment.NewLine +
                " Alter table dbo.SendingMailInfo Add default(0) for UserId  " + Environment.NewLine +
                " Alter table dbo.AccountingBarcodes Add PRate decimal(18,6) default(0) Not Null, " + Environment.NewLine +
                " RatioWithVAT decimal(12,6) default(0) Not Null, " + Environment.NewLine +
                " RatioWithoutVAT decimal(12,6) default(0) Not Null, " + Environment.NewLine +
                " SalesRate decimal(18,6) default(0) Not Null " + Environment.NewLine +
                " Alter table dbo.UniqueAccountingBarcodes Add PRate decimal(18,6) default(0) Not Null," + Environment.NewLine +
                " RatioWithVAT decimal(12,6) default(0) Not Null," + Environment.NewLine +
                " RatioWithoutVAT decimal(12,6) default(0) Not Null, " + Environment.NewLine +
                " SalesRate decimal(18,6) default(0) Not Null  " + Environment.NewLine +
                " Alter table dbo.OtherCosts Add IsVAT int Default(0) NOT NULL,IsBasis int Default(0) NOT NULL";

            // The leading newline keeps this text's first statement from running into the last
            // token of the accumulated script. With a null or empty script, C# concatenation
            // treats null as empty, so the result just starts with a newline.
            script = script + Environment.NewLine + tableScript;

            // Only text is returned; nothing is executed here, and the result can be fed into the
            // next version's method as its script argument.
            return script;
        }
        #endregion

        #region 17.4System.Version        
        /// <summary>
        /// Appends the 17.4 changes: creates EducationManualAttendance, whose Attendance column is
        /// xml, and adds five NOT NULL insurance columns to MstCRMInfo. Each NOT NULL column added
        /// to an existing table carries a default, which lets SQL Server fill rows already in
        /// MstCRMInfo with that value instead of failing on them. The new table gets its defaults
        /// through separate ALTER statements after CREATE TABLE, and every column except the
        /// identity EntityId has one. An insert can therefore name only the columns it sets.
        /// </summary>
        private string Get174VersionTableScript(string script)
        {
            //************EducationManualAttendance 

            string tableScript = " CREATE TABLE [dbo].[EducationManualAttendance]( " + Environment.NewLine +
                                " [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
                                " [MenuItemId] [int] NOT NULL, " + Environment.NewLine +
                                " [TransId] [bigint] NOT NULL, " + Environment.NewLine +
                                " [MstId] [bigint] NOT NULL, " + Environment.NewLine +
                                " [Attendance] [xml] NOT NULL " + Environment.NewLine +
                                " ) ON [PRIMARY] TEXTIMAGE_ON [PRIMARY] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[EducationManualAttendance] ADD  DEFAULT ((0)) FOR [MenuItemId] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[EducationManualAttendance] ADD  DEFAULT ((0)) FOR [TransId] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[EducationManualAttendance] ADD  DEFAULT ((0)) FOR [MstId] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[EducationManualAttendance] ADD  DEFAULT ('') FOR [Attendance] " + Environment.NewLine +
                                " alter table dbo.MstCRMInfo add InsurancePolicyNo nvarchar(250) default('') not null, " + Environment.NewLine +
                                " InsuranceValue decimal(18,6) default(0) not null, " + Environment.NewLine +
                                " InsurancePremium decimal(18,6) default(0) not null, " + Environment.NewLine +
                                " InsuranceInfo1 nvarchar(max) default('') not null, " + Environment.NewLine +
                                " InsuranceInfo2 nvarchar(max) default('') not null";

            // Same accumulation step as the other versions: the 17.4 text lands after everything
            // already in script, preserving release order.
            script = script + Environment.NewLine + tableScript;

            // The caller receives the grown script; the argument string itself is not changed,
            // because strings are immutable.
            return script;
        }
        #endregion

        #region 17.3System.Version        
        /// <summary>
        /// Appends the 17.3 change, which adds two columns to ChargesDeductions in one
        /// comma-separated ADD clause. The rate column is decimal(12,6), holding up to
        /// 999999.999999, and the amount column is decimal(18,6), holding up to
        /// 999999999999.999999. Both are NOT NULL with default 0, so existing rows read 0 for them.
        /// </summary>
        private string Get173VersionTableScript(string script)
        {
            //************Alter TABLE [dbo].[ChargesDeductions] 

            string tableScript = " Alter table dbo.ChargesDeductions Add CSTRate decimal(12,6) Default(0) NOT NULL, CST decimal(18,6) Default(0) NOT NULL";

            // Even this single-statement version is separated by a newline, so it cannot fuse with
            // the preceding version's last statement.
            script = script + Environment.NewLine + tableScript;

            // Returns the accumulated text, now ending with the 17.3 statement.
            return script;
        }
        #endregion

        #region 17.1cSystem.Version
        /// <summary>
        /// Appends the 17.1 changes. BinId and BatteryMake are added to the two chassis tables that
        /// the 16.6 text creates, so that text must already have run. StockLedger gains TabId, and
        /// AutoProducts is created as a line-item table: quantity and rate, gross, discount,
        /// assessable value, CST, VAT and net amounts, with rates as decimal(12,6) and amounts as
        /// decimal(18,6). Every AutoProducts column except the identity EntityId receives a default
        /// of 0 or '', so a row can be inserted with only the columns it needs. TEXTIMAGE_ON is
        /// valid here because Narration is nvarchar(max).
        /// </summary>
        private string Get171VersionTableScript(string script)
        {
            //***********BinId,BatteryMake column in AutoChassisNoInfo,UniqueAutoChassisNos table  ****************
            string tableScript = " alter table dbo.AutoChassisNoInfo add BinId bigint default(0) not null " + Environment.NewLine +
                                " alter table dbo.uniqueAutoChassisNos add BinId bigint default(0) not null " + Environment.NewLine +
                                " Alter Table dbo.AutoChassisNoInfo add BatteryMake nvarchar(250) default('') not null " + Environment.NewLine +
                                " Alter Table dbo.UniqueAutoChassisNos add BatteryMake nvarchar(250) default('') not null " + Environment.NewLine +
                                " alter table  dbo.StockLedger add TabId int default(0) not null " + Environment.NewLine +

            //*************Create Table For AutoProducts
                                " CREATE TABLE [dbo].[AutoProducts](  " + Environment.NewLine +
                                " [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
                                " [MenuItemId] [int] NOT NULL, " + Environment.NewLine +
                                " [TransId] [bigint] NOT NULL, " + Environment.NewLine +
                                " [RNo] [int] NOT NULL, " + Environment.NewLine +
                                " [ProductId] [bigint] NOT NULL, " + Environment.NewLine +
                                " [Qty] [decimal](12, 6) NOT NULL, " + Environment.NewLine +
                                " [Rate] [decimal](18, 6) NOT NULL, " + Environment.NewLine +
                                " [Gross] [decimal](18, 6) NOT NULL, " + Environment.NewLine +
                                " [DiscRate] [decimal](12, 6) NOT NULL, " + Environment.NewLine +
                                " [Disc] [decimal](18, 6) NOT NULL, " + Environment.NewLine +
                                " [AssVal] [decimal](18, 6) NOT NULL, " + Environment.NewLine +
                                " [CSTRate] [decimal](12, 6) NOT NULL, " + Environment.NewLine +
                                " [CST] [decimal](18, 6) NOT NULL, " + Environment.NewLine +
                                " [VATRate] [decimal](12, 6) NOT NULL, " + Environment.NewLine +
                                " [VAT] [decimal](18, 6) NOT NULL, " + Environment.NewLine +
                                " [Net] [decimal](18, 6) NOT NULL, " + Environment.NewLine +
                                " [Narration] [nvarchar](max) NOT NULL " + Environment.NewLine +
                                " ) ON [PRIMARY] TEXTIMAGE_ON [PRIMARY] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[AutoProducts] ADD  DEFAULT ((0)) FOR [MenuItemId] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[AutoProducts] ADD  DEFAULT ((0)) FOR [TransId] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[AutoProducts] ADD  DEFAULT ((0)) FOR [RNo] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[AutoProducts] ADD  DEFAULT ((0)) FOR [ProductId] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[AutoProducts] ADD  DEFAULT ((0)) FOR [Qty] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[AutoProducts] ADD  DEFAULT ((0)) FOR [Rate] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[AutoProducts] ADD  DEFAULT ((0)) FOR [Gross] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[AutoProducts] ADD  DEFAULT ((0)) FOR [DiscRate] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[AutoProducts] ADD  DEFAULT ((0)) FOR [Disc] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[AutoProducts] ADD  DEFAULT ((0)) FOR [AssVal] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[AutoProducts] ADD  DEFAULT ((0)) FOR [CSTRate] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[AutoProducts] ADD  DEFAULT ((0)) FOR [CST] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[AutoProducts] ADD  DEFAULT ((0)) FOR [VATRate] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[AutoProducts] ADD  DEFAULT ((0)) FOR [VAT] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[AutoProducts] ADD  DEFAULT ((0)) FOR [Net] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[AutoProducts] ADD  DEFAULT ('') FOR [Narration] ";
            // Appends the whole 17.1 block in one piece; the C# comments inside the literal chain
            // are not part of the SQL text.
            script = script + Environment.NewLine + tableScript;

            // Returns the script with the 17.1 statements at its end.
            return script;
        }
        #endregion

        #region 17.0System.Version
        /// <summary>
        /// Appends the 17.0 change: InputQty and OutputQty, both decimal(12,6) NOT NULL with
        /// default 0, on AccountingBarcodes. That table is created by the 16.9 text, so this
        /// statement fails unless that text ran first.
        /// </summary>
        private string Get170VersionTableScript(string script)
        {
            //************InputQty,OutputQty column in AccountingBarcodes ****************
            string tableScript = " Alter table dbo.AccountingBarcodes Add InputQty decimal(12,6) Default(0) NOT NULL,OutputQty decimal(12,6) Default(0) NOT NULL ";

            // The 17.0 text is placed after the existing script, ahead of anything a later version
            // appends.
            script = script + Environment.NewLine + tableScript;

            // Returns the accumulated text including the 17.0 statement.
            return script;
        }
        #endregion

        #region 16.9System.Version
        /// <summary>
        /// Appends the 16.9 changes. UniqueProductBarcodes gets BranchId, LocationId and BinId,
        /// MstRates gets MaxRate and NLC in separate ALTERs, and two barcode tables are created.
        /// UniqueAccountingBarcodes has the same columns as AccountingBarcodes except MenuItemId,
        /// TransId, RNo and RefRowNo. In both tables every non-identity column receives a default
        /// of 0 or ''. Barcode is nvarchar(max), which is why TEXTIMAGE_ON can be given. The 17.0
        /// and 17.5 methods add columns to these tables, so this text must run before theirs.
        /// </summary>
        private string Get169VersionTableScript(string script)
        {
            //***********BranchId,LocationId,BinId column in UniqueProductBarcodes & MaxRate,NLC column in MstRates table  ****************
            string tableScript = " ALTER TABLE dbo.UniqueProductBarcodes ADD BranchId bigint DEFAULT (0) NOT NULL, " + Environment.NewLine +
                                " LocationId bigint DEFAULT (0) NOT NULL, BinId bigint DEFAULT (0) NOT NULL " + Environment.NewLine +
                                " Alter Table dbo.MstRates Add MaxRate decimal(12,6) default(0) NOT NULL  " + Environment.NewLine +
                                " Alter Table dbo.MstRates Add NLC decimal(12,6) default(0) NOT NULL " + Environment.NewLine +
            //*************Create Table For AccountingBarcodes
                                " CREATE TABLE [dbo].[AccountingBarcodes]( " + Environment.NewLine +
                                " [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
                                " [MenuItemId] [int] NOT NULL, " + Environment.NewLine +
                                " [TransId] [bigint] NOT NULL, " + Environment.NewLine +
                                " [RNo] [int] NOT NULL, " + Environment.NewLine +
                                " [RefRowNo] [int] NOT NULL, " + Environment.NewLine +
                                " [BranchId] [bigint] NOT NULL, " + Environment.NewLine +
                                " [LocationId] [bigint] NOT NULL, " + Environment.NewLine +
                                " [BinId] [bigint] NOT NULL, " + Environment.NewLine +
                                " [Barcode] [nvarchar](max) NOT NULL, " + Environment.NewLine +
                                " [ProductId] [bigint] NOT NULL, " + Environment.NewLine +
                                " [ColorId] [bigint] NOT NULL, " + Environment.NewLine +
                                " [SizeId] [bigint] NOT NULL, " + Environment.NewLine +
                                " [BrandId] [bigint] NOT NULL, " + Environment.NewLine +
                                " [CategoryId] [bigint] NOT NULL, " + Environment.NewLine +
                                " [SubCategoryId] [bigint] NOT NULL, " + Environment.NewLine +
                                " [Qty] [decimal](12, 6) NOT NULL, " + Environment.NewLine +
                                " [Rate] [decimal](18, 6) NOT NULL, " + Environment.NewLine +
                                " [ConsignmentNo] [nvarchar](250) NOT NULL, " + Environment.NewLine +
                                " [PartNo2] [nvarchar](250) NOT NULL " + Environment.NewLine +
                                " ) ON [PRIMARY] TEXTIMAGE_ON [PRIMARY] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[AccountingBarcodes] ADD  DEFAULT ((0)) FOR [MenuItemId] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[AccountingBarcodes] ADD  DEFAULT ((0)) FOR [TransId] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[AccountingBarcodes] ADD  DEFAULT ((0)) FOR [RNo] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[AccountingBarcodes] ADD  DEFAULT ((0)) FOR [RefRowNo] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[AccountingBarcodes] ADD  DEFAULT ((0)) FOR [BranchId] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[AccountingBarcodes] ADD  DEFAULT ((0)) FOR [LocationId] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[AccountingBarcodes] ADD  DEFAULT ((0)) FOR [BinId] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[AccountingBarcodes] ADD  DEFAULT ('') FOR [Barcode] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[AccountingBarcodes] ADD  DEFAULT ((0)) FOR [ProductId] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[AccountingBarcodes] ADD  DEFAULT ((0)) FOR [ColorId] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[AccountingBarcodes] ADD  DEFAULT ((0)) FOR [SizeId] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[AccountingBarcodes] ADD  DEFAULT ((0)) FOR [BrandId] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[AccountingBarcodes] ADD  DEFAULT ((0)) FOR [CategoryId] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[AccountingBarcodes] ADD  DEFAULT ((0)) FOR [SubCategoryId] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[AccountingBarcodes] ADD  DEFAULT ((0)) FOR [Qty] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[AccountingBarcodes] ADD  DEFAULT ((0)) FOR [Rate] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[AccountingBarcodes] ADD  DEFAULT ('') FOR [ConsignmentNo] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[AccountingBarcodes] ADD  DEFAULT ('') FOR [PartNo2] " + Environment.NewLine +
            //*************Create Table For UniqueAccountingBarcodes
                                " CREATE TABLE [dbo].[UniqueAccountingBarcodes]( " + Environment.NewLine +
                                " [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
                                " [BranchId] [bigint] NOT NULL, " + Environment.NewLine +
                                " [LocationId] [bigint] NOT NULL, " + Environment.NewLine +
                                " [BinId] [bigint] NOT NULL, " + Environment.NewLine +
                                " [Barcode] [nvarchar](max) NOT NULL, " + Environment.NewLine +
                                " [ProductId] [bigint] NOT NULL, " + Environment.NewLine +
                                " [ColorId] [bigint] NOT NULL, " + Environment.NewLine +
                                " [SizeId] [bigint] NOT NULL, " + Environment.NewLine +
                                " [BrandId] [bigint] NOT NULL, " + Environment.NewLine +
                                " [CategoryId] [bigint] NOT NULL, " + Environment.NewLine +
                                " [SubCategoryId] [bigint] NOT NULL, " + Environment.NewLine +
                                " [Qty] [decimal](12, 6) NOT NULL, " + Environment.NewLine +
                                " [Rate] [decimal](18, 6) NOT NULL, " + Environment.NewLine +
                                " [ConsignmentNo] [nvarchar](250) NOT NULL, " + Environment.NewLine +
                                " [PartNo2] [nvarchar](250) NOT NULL " + Environment.NewLine +
                                " ) ON [PRIMARY] TEXTIMAGE_ON [PRIMARY] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[UniqueAccountingBarcodes] ADD  DEFAULT ((0)) FOR [BranchId] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[UniqueAccountingBarcodes] ADD  DEFAULT ((0)) FOR [LocationId] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[UniqueAccountingBarcodes] ADD  DEFAULT ((0)) FOR [BinId] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[UniqueAccountingBarcodes] ADD  DEFAULT ('') FOR [Barcode] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[UniqueAccountingBarcodes] ADD  DEFAULT ((0)) FOR [ProductId] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[UniqueAccountingBarcodes] ADD  DEFAULT ((0)) FOR [ColorId] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[UniqueAccountingBarcodes] ADD  DEFAULT ((0)) FOR [SizeId] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[UniqueAccountingBarcodes] ADD  DEFAULT ((0)) FOR [BrandId] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[UniqueAccountingBarcodes] ADD  DEFAULT ((0)) FOR [CategoryId] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[UniqueAccountingBarcodes] ADD  DEFAULT ((0)) FOR [SubCategoryId] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[UniqueAccountingBarcodes] ADD  DEFAULT ((0)) FOR [Qty] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[UniqueAccountingBarcodes] ADD  DEFAULT ((0)) FOR [Rate] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[UniqueAccountingBarcodes] ADD  DEFAULT ('') FOR [ConsignmentNo] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[UniqueAccountingBarcodes] ADD  DEFAULT ('') FOR [PartNo2] ";
            
            // Concatenates the 16.9 text, with both CREATE TABLE blocks and their defaults, after
            // the current script.
            script = script + Environment.NewLine + tableScript;

            // Returns the script now holding the 16.9 statements.
            return script;
        }
        #endregion

        #region 16.8System.Version
        /// <summary>
        /// Appends the 16.8 change: MinRate decimal(12,6) NOT NULL, default 0, on MstRates, so
        /// existing rows read 0. The 16.9 text later adds MaxRate and NLC with the same type and
        /// default.
        /// </summary>
        private string Get168VersionTableScript(string script)
        {
            //*************MinRate column in Mst.Rate table ****************
            string tableScript = " Alter Table dbo.MstRates add MinRate decimal (12,6) default(0) Not Null";

            // Appends after the prior text, keeping 16.8 ahead of 16.9 when the methods are
            // chained in release order.
            script = script + Environment.NewLine + tableScript;

            // Returns the accumulated script.
            return script;
        }
        #endregion

        #region 16.7System.Version
        /// <summary>
        /// Appends the 16.7 changes: PartNo2 nvarchar(250) NOT NULL with default '' on three
        /// barcode tables, and ProductMarginDetails.Margin changed to decimal(18,6) NOT NULL. That
        /// type holds up to twelve digits before the point, for example 123456789012.123456.
        /// </summary>
        private string Get167VersionTableScript(string script)
        {
            //*************PartNo2 column in UniqueProductBarcodes,ProductBarcodes,ProductBarcodeSales table and Margin column in ProductMarginDetails table ****************
            string tableScript = " Alter table dbo.UniqueProductBarcodes Add PartNo2 nvarchar(250) Default('') NOT NULL" + Environment.NewLine +
                                " Alter table dbo.ProductBarcodes Add PartNo2 nvarchar(250) Default('') NOT NULL" + Environment.NewLine +
                                " Alter table dbo.ProductBarcodeSales Add PartNo2 nvarchar(250) Default('') NOT NULL" + Environment.NewLine +
                                " Alter table dbo.ProductMarginDetails Alter Column Margin decimal(18,6) NOT NULL";

            // Each statement in the 16.7 text ends without a trailing space, so the newline
            // separators are what keep the statements apart.
            script = script + Environment.NewLine + tableScript;

            // Returns the script with the 16.7 statements appended.
            return script;
        }

        #endregion

        #region 16.6System.Version
        private string Get166VersionTableScript(string script)
        {
            //*************Create Table For  AutoChassisNoInfo****************

            string tableScript = " CREATE TABLE [dbo].[AutoChassisNoInfo]( " + Environment.NewLine +
                " [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
                " [MenuItemId] [int] NOT NULL, " + Environment.NewLine +
                " [TransId] [bigint] NOT NULL, " + Environment.NewLine +
                " [RNo] [int] NOT NULL, " + Environment.NewLine +
                " [ModelId] [bigint] NOT NULL, " + Environment.NewLine +
                " [ChassisNo] [nvarchar](250) NOT NULL, " + Environment.NewLine +
                " [EngNo] [nvarchar](250) NOT NULL, " + Environment.NewLine +
                " [KeyNo] [nvarchar](250) NOT NULL, " + Environment.NewLine +
                " [ManufacturingDate] [date] NOT NULL, " + Environment.NewLine +
                " [BatteryNo] [nvarchar](250) NOT NULL, " + Environment.NewLine +
                " [WheelType] [nvarchar](250) NOT NULL, " + Environment.NewLine +
                " [Disc] [int] NOT NULL, " + Environment.NewLine +
                " [AutoStart] [int] NOT NULL, " + Environment.NewLine +
                " [ReceivedQty] [decimal](12, 6) NOT NULL, " + Environment.NewLine +
                " [IssuedQty] [decimal](12, 6) NOT NULL, " + Environment.NewLine +
                " [AgainstTransId] [bigint] NOT NULL, " + Environment.NewLine +
                " [RefRNo] [int] NOT NULL, " + Environment.NewLine +
                " [Narration] [nvarchar](max) NOT NULL " + Environment.NewLine +
                " ) ON [PRIMARY] TEXTIMAGE_ON [PRIMARY] " + Environment.NewLine +
                " ALTER TABLE [dbo].[AutoChassisNoInfo] ADD  DEFAULT ((0)) FOR [MenuItemId] " + Environment.NewLine +
                " ALTER TABLE [dbo].[AutoChassisNoInfo] ADD  DEFAULT ((0)) FOR [TransId] " + Environment.NewLine +
                " ALTER TABLE [dbo].[AutoChassisNoInfo] ADD  DEFAULT ((0)) FOR [RNo] " + Environment.NewLine +
                " ALTER TABLE [dbo].[AutoChassisNoInfo] ADD  DEFAULT ((0)) FOR [ModelId] " + Environment.NewLine +
                " ALTER TABLE [dbo].[AutoChassisNoInfo] ADD  DEFAULT ('') FOR [ChassisNo] " + Environment.NewLine +
                " ALTER TABLE [dbo].[AutoChassisNoInfo] ADD  DEFAULT ('') FOR [EngNo] " + Environment.NewLine +
                " ALTER TABLE [dbo].[AutoChassisNoInfo] ADD  DEFAULT ('') FOR [KeyNo] " + Environment.NewLine +
                " ALTER TABLE [dbo].[AutoChassisNoInfo] ADD  DEFAULT (getdate()) FOR [ManufacturingDate] " + Environment.NewLine +
                " ALTER TABLE [dbo].[AutoChassisNoInfo] ADD  DEFAULT ('') FOR [BatteryNo] " + Environment.NewLine +
                " ALTER TABLE [dbo].[AutoChassisNoInfo] ADD  DEFAULT ('') FOR [WheelType] " + Environment.NewLine +
                " ALTER TABLE [dbo].[AutoChassisNoInfo] ADD  DEFAULT ((0)) FOR [Disc] " + Environment.NewLine +
                " ALTER TABLE [dbo].[AutoChassisNoInfo] ADD  DEFAULT ((0)) FOR [AutoStart] " + Environment.NewLine +
                " ALTER TABLE [dbo].[AutoChassisNoInfo] ADD  DEFAULT ((0)) FOR [ReceivedQty] " + Environment.NewLine +
                " ALTER TABLE [dbo].[AutoChassisNoInfo] ADD  DEFAULT ((0)) FOR [IssuedQty] " + Environment.NewLine +
                " ALTER TABLE [dbo].[AutoChassisNoInfo] ADD  DEFAULT ((0)) FOR [AgainstTransId] " + Environment.NewLine +
                " ALTER TABLE [dbo].[AutoChassisNoInfo] ADD  DEFAULT ((0)) FOR [RefRNo] " + Environment.NewLine +
                " ALTER TABLE [dbo].[AutoChassisNoInfo] ADD  DEFAULT ('') FOR [Narration] " + Environment.NewLine +
            //*************Create Table For  UniqueAutoChassisNos****************
                " CREATE TABLE [dbo].[UniqueAutoChassisNos]( " + Environment.NewLine +
                " [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
                " [ChassisNo] [nvarchar](250) NOT NULL, " + Environment.NewLine +
                " [ModelId] [bigint] NOT NULL, " + Environment.NewLine +
                " [ColorId] [bigint] NOT NULL, " + Environment.NewLine +
                " [SizeId] [bigint] NOT NULL, " + Environment.NewLine +
                " [VehicleTypeId] [bigint] NOT NULL, " + Environment.NewLine +
                " [MakeId] [bigint] NOT NULL, " + Environment.NewLine +
                " [EngNo] [nvarchar](250) NOT NULL, " + Environment.NewLine +
                " [KeyNo] [nvarchar](250) NOT NULL, " + Environment.NewLine +
                " [ManufacturingDate] [date] NOT NULL, " + Environment.NewLine +
                " [BatteryNo] [nvarchar](250) NOT NULL, " + Environment.NewLine +
                " [WheelType] [nvarchar](250) NOT NULL, " + Environment.NewLine +
                " [Disc] [int] NOT NULL, " + Environment.NewLine +
                " [AutoStart] [int] NOT NULL, " + Environment.NewLine +
                " [Qty] [decimal](12, 6) NOT NULL, " + Environment.NewLine +
                " [Rate] [decimal](18, 6) NOT NULL " + Environment.NewLine +
                " ) ON [PRIMARY] " + Environment.NewLine +
                " ALTER TABLE [dbo].[UniqueAutoChassisNos] ADD  DEFAULT ('') FOR [ChassisNo] " + Environment.NewLine +
                " ALTER TABLE [dbo].[UniqueAutoChassisNos] ADD  DEFAULT ((0)) FOR [ModelId] " + Environment.NewLine +
                " ALTER TABLE [dbo].[UniqueAutoChassisNos] ADD  DEFAULT ((0)) FOR [ColorId] " + Environment.NewLine +
                " ALTER TABLE [dbo].[UniqueAutoChassisNos] ADD  DEFAULT ((0)) FOR [SizeId] " + Environment.NewLine +
                " ALTER TABLE [dbo].[UniqueAutoChassisNos] ADD  DEFAULT ((0)) FOR [VehicleTypeId] " + Environment.NewLine +
                " ALTER TABLE [dbo].[UniqueAutoChassisNos] ADD  DEFAULT ((0)) FOR [MakeId] " + Environment.NewLine +
                " ALTER TABLE [dbo].[UniqueAutoChassisNos] ADD  DEFAULT ('') FOR [EngNo] " + Environment.NewLine +
                " ALTER TABLE [dbo].[UniqueAutoChassisNos] ADD  DEFAULT ('') FOR [KeyNo] " + Environment.NewLine +
                " ALTER TABLE [dbo].[UniqueAutoChassisNos] ADD  DEFAULT (getdate()) FOR [ManufacturingDate] " + Environment.NewLine +
                " ALTER TABLE [dbo].[UniqueAutoChassisNos] ADD  DEFAULT ('') FOR [BatteryNo] " + Environment.NewLine +
                " ALTER TABLE [dbo].[UniqueAutoChassisNos] ADD  DEFAULT ('') FOR [WheelType] " + Environment.NewLine +
                " ALTER TABLE [dbo].[UniqueAutoChassisNos] ADD  DEFAULT ((0)) FOR [Disc] " + Environment.NewLine +
                " ALTER TABLE [dbo].[UniqueAutoChassisNos] ADD  DEFAULT ((0)) FOR [AutoStart] " + Environment.NewLine +
                " ALTER TABLE [dbo].[UniqueAutoChassisNos] ADD  DEFAULT ((0)) FOR [Qty] " + Environment.NewLine +
                " ALTER TABLE [dbo].[UniqueAutoChassisNos] ADD  DEFAULT ((0)) FOR [Rate]" + Environment.NewLine +
                //********* drop and alter MarksEntrySubjectWiseBody table column MarksObtained,MarksAfterGrace ****************
                " DECLARE @ObjectName NVARCHAR(100) " + Environment.NewLine +
                " SELECT @ObjectName = OBJECT_NAME([default_object_id]) FROM SYS.COLUMNS " + Environment.NewLine +
                " WHERE [object_id] = OBJECT_ID('[dbo].[MarksEntrySubjectWiseBody]') AND [name] = 'MarksObtained'; " + Environment.NewLine +
                " EXEC('ALTER TABLE [dbo].[MarksEntrySubjectWiseBody] DROP CONSTRAINT ' + @ObjectName) " + Environment.NewLine +

                " DECLARE @ObjectName1 NVARCHAR(100) " + Environment.NewLine +
                " SELECT @ObjectName1 = OBJECT_NAME([default_object_id]) FROM SYS.COLUMNS " + Environment.NewLine +
                " WHERE [object_id] = OBJECT_ID('[dbo].[MarksEntrySubjectWiseBody]') AND [name] = 'MarksAfterGrace'; " + Environment.NewLine +
                " EXEC('ALTER TABLE [dbo].[MarksEntrySubjectWiseBody] DROP CONSTRAINT ' + @ObjectName1) " + Environment.NewLine +

                " Alter table dbo.MarksEntrySubjectWiseBody Alter Column MarksAfterGrace decimal(12,6) Not Null " + Environment.NewLine +
                " Alter table dbo.MarksEntrySubjectWiseBody Alter Column MarksObtained decimal(12,6) Not Null ";

            // Adds the 16.6 text, the oldest version here, after whatever the caller passed in.
            script = script + Environment.NewLine + tableScript;

            // Returns the script ending with the 16.6 statements.
            return script;
        }
        #endregion
    }
}
