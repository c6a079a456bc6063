/*
 * Builds T-SQL upgrade text by adding statements to a script string; it never runs any SQL. Three
 * methods add schema changes for releases 140 to 142. These changes are new columns with defaults,
 * and new tables with a default constraint on each column. GetTableValuesUpdationScript takes a
 * version number and sends it to one per-version method, which adds data changes: inserts, updates
 * and deletes. Every method takes the script built so far and returns it extended. One string can
 * therefore be passed through successive calls, and the order of those calls fixes the order in
 * which the statements later run.
 */
using System;
using System.Linq;
using System.Windows;

namespace InfinitySetup
{
    public partial class TablesScript
    {
        /// <summary>
        /// Adds one ALTER TABLE to the script. In SQL Server, adding a NOT NULL column with a
        /// default fills every existing row with that default. Here every existing PrintSettings
        /// row gets ApplyToAllUsers = 0. Without the default, the ALTER would fail on a table that
        /// already has rows.
        /// </summary>
        string Get142VersionTableScript(string script)
        {
            string apply = $" Alter table dbo.PrintSettings Add ApplyToAllUsers int default(0) NOT NULL ";
            script += Environment.NewLine + apply;
            return script;
        }

        /// <summary>
        /// Adds a single ALTER TABLE ... ADD statement that creates seven comma-separated
        /// RoomCheckIn columns. Each column is NOT NULL with a zero default, so existing rows stay
        /// valid. The statement expects none of these columns to exist yet; if any already exists,
        /// the whole ALTER fails.
        /// </summary>
        string Get141VersionTableScript(string script)
        {
            // Each verbatim piece begins with its own line break and tabs, and Environment.NewLine
            // adds another. SQL treats all of these as whitespace, so only the commas separate the
            // columns.
            string v = @" Alter Table dbo.RoomCheckIn Add RNo int Default(0) NOT NULL, " + Environment.NewLine + @"
							 LuxuryTaxRate decimal(12,6) Default(0.0) NOT NULL, " + Environment.NewLine + @"
							 LuxuryTaxPerDay decimal(18,6)Default(0.0) NOT NULL, " + Environment.NewLine + @"
							 LuxuryTax decimal(18,6)Default(0.0) NOT NULL, " + Environment.NewLine + @"
							 FinalDiscRate decimal(12,6)Default(0.0) NOT NULL, " + Environment.NewLine + @"
							 FinalDiscPerDay decimal(18,6)Default(0.0) NOT NULL, " + Environment.NewLine + @"
							 FinalDisc decimal(18,6)Default(0.0) NOT NULL ";
            // The new text is added after a line break, so it never runs on from the last
            // statement already in the script. If script is null, C# concatenation treats it as
            // empty and the result starts with the line break.
            script += Environment.NewLine + v;
            return script;
        }

        /// <summary>
        /// Adds one large block with no GO separators, so SQL Server receives it as one batch. It
        /// adds columns to MstVehicleInfo, creates AssignTaxRates, adds per-day columns to
        /// roomcheckin, creates RoomOtherTaxes and RoomRetrieval, and adds columns to RSRoomStatus
        /// and roomcheckin again. The block expects none of these tables or columns to exist yet.
        /// The first CREATE or ALTER that finds its target already present raises an error.
        /// </summary>
        string Get140VersionTableScript(string script)
        {
            // Within each new table, the CREATE TABLE must come before its ALTER TABLE ... ADD
            // DEFAULT FOR lines, because those lines need the table to exist. The defaults have no
            // names, so SQL Server generates constraint names. The defaults apply only to later
            // inserts; the tables start empty, so no rows need filling. RoomRetrieval gets no
            // default for RetrievedTime or CheckOutTransactionValues, so inserts must supply both.
            // TEXTIMAGE_ON places the xml column's data in the PRIMARY filegroup.
            string k1 = @" Alter Table dbo.MstVehicleInfo Add " + Environment.NewLine + @" 
							SubName nvarchar(250) default('') NOT NULL, " + Environment.NewLine + @"
							YearOfManufacture nvarchar(250) default('') NOT NULL, " + Environment.NewLine + @"
							DateOfRegistration date default(getdate()) NOT NULL, " + Environment.NewLine + @"
							LocationOfRTA nvarchar(250) default('') NOT NULL, " + Environment.NewLine + @"
							ColorId bigint default(0) NOT NULL, " + Environment.NewLine + @"
							VehicleKey nvarchar(250) default('') NOT NULL, " + Environment.NewLine + @"
							Hypothecation nvarchar(250) default('') NOT NULL, " + Environment.NewLine + @"
							CubicCapacity nvarchar(250) default('') NOT NULL, " + Environment.NewLine + @"
							FuelUsed nvarchar(250) default('') NOT NULL " + Environment.NewLine + Environment.NewLine + @"
							CREATE TABLE [dbo].[AssignTaxRates]( " + Environment.NewLine + @"
							[EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine + @"
							[MenuItemId] [int] NOT NULL, " + Environment.NewLine + @"
							[TransId] [bigint] NOT NULL, " + Environment.NewLine + @"
							[DoesNotPostToIncomeAccount] [int] NOT NULL, " + Environment.NewLine + @"
							[TaxType] [nvarchar](250) NOT NULL, " + Environment.NewLine + @"
							[RNo] [int] NOT NULL, " + Environment.NewLine + @"
							[EffectiveFrom] [date] NOT NULL, " + Environment.NewLine + @"
							[TaxAccountId] [bigint] NOT NULL, " + Environment.NewLine + @"
							[FromValue] [decimal](12, 6) NOT NULL, " + Environment.NewLine + @"
							[TaxRate] [decimal](12, 6) NOT NULL " + Environment.NewLine + @"
							) ON [PRIMARY] " + Environment.NewLine + Environment.NewLine + @"
							ALTER TABLE [dbo].[AssignTaxRates] ADD  DEFAULT ((0)) FOR [MenuItemId] " + Environment.NewLine + Environment.NewLine + @"
							ALTER TABLE [dbo].[AssignTaxRates] ADD  DEFAULT ((0)) FOR [TransId] " + Environment.NewLine + Environment.NewLine + @"
							ALTER TABLE [dbo].[AssignTaxRates] ADD  DEFAULT ((0)) FOR [DoesNotPostToIncomeAccount] " + Environment.NewLine + Environment.NewLine + @"
							ALTER TABLE [dbo].[AssignTaxRates] ADD  DEFAULT ('') FOR [TaxType] " + Environment.NewLine + Environment.NewLine + @"
							ALTER TABLE [dbo].[AssignTaxRates] ADD  DEFAULT ((0)) FOR [RNo] " + Environment.NewLine + Environment.NewLine + @"
							ALTER TABLE [dbo].[AssignTaxRates] ADD  DEFAULT (getdate()) FOR [EffectiveFrom] " + Environment.NewLine + Environment.NewLine + @"
							ALTER TABLE [dbo].[AssignTaxRates] ADD  DEFAULT ((0)) FOR [TaxAccountId] " + Environment.NewLine + Environment.NewLine + @"
							ALTER TABLE [dbo].[AssignTaxRates] ADD  DEFAULT ((0)) FOR [FromValue] " + Environment.NewLine + Environment.NewLine + @"
							ALTER TABLE [dbo].[AssignTaxRates] ADD  DEFAULT ((0)) FOR [TaxRate] " + Environment.NewLine + Environment.NewLine + @"
							Alter Table dbo.roomcheckin Add RoomRentPerDay decimal(12,6) default(0) NOT NULL, " + Environment.NewLine + @"
							DiscPerDay decimal(12,6) default(0) NOT NULL, " + Environment.NewLine + @"
							VATPerDay decimal(12,6) default(0) NOT NULL, " + Environment.NewLine + @"
							STPerDay decimal(12,6) default(0) NOT NULL, " + Environment.NewLine + @"
							TotalAmountPerDay decimal(12,6) default(0) NOT NULL " + Environment.NewLine + Environment.NewLine + @"
							CREATE TABLE [dbo].[RoomOtherTaxes]( " + Environment.NewLine + @"
							[EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine + @"
							[MenuItemId] [int] NOT NULL, " + Environment.NewLine + @"
							[TransId] [bigint] NOT NULL, " + Environment.NewLine + @"
							[RNo] [int] NOT NULL, " + Environment.NewLine + @"
							[RoomId] [bigint] NOT NULL, " + Environment.NewLine + @"
							[LuxuryTaxRate] [decimal](12, 6) NOT NULL, " + Environment.NewLine + @"
							[LuxuryTaxPerDay] [decimal](12, 6) NOT NULL, " + Environment.NewLine + @"
							[LuxuryTax] [decimal](12, 6) NOT NULL, " + Environment.NewLine + @"
							[FinalDiscRate] [decimal](12, 6) NOT NULL, " + Environment.NewLine + @"
							[FinalDiscPerDay] [decimal](12, 6) NOT NULL, " + Environment.NewLine + @"
							[FinalDisc] [decimal](12, 6) NOT NULL " + Environment.NewLine + @"
							) ON [PRIMARY] " + Environment.NewLine + Environment.NewLine + @"
							ALTER TABLE [dbo].[RoomOtherTaxes] ADD  DEFAULT ((0)) FOR [MenuItemId] " + Environment.NewLine + Environment.NewLine + @"
							ALTER TABLE [dbo].[RoomOtherTaxes] ADD  DEFAULT ((0)) FOR [TransId] " + Environment.NewLine + Environment.NewLine + @"
							ALTER TABLE [dbo].[RoomOtherTaxes] ADD  DEFAULT ((0)) FOR [RNo] " + Environment.NewLine + Environment.NewLine + @"
							ALTER TABLE [dbo].[RoomOtherTaxes] ADD  DEFAULT ((0)) FOR [RoomId] " + Environment.NewLine + Environment.NewLine + @"
							ALTER TABLE [dbo].[RoomOtherTaxes] ADD  DEFAULT ((0)) FOR [LuxuryTaxRate] " + Environment.NewLine + Environment.NewLine + @"
							ALTER TABLE [dbo].[RoomOtherTaxes] ADD  DEFAULT ((0)) FOR [LuxuryTaxPerDay] " + Environment.NewLine + Environment.NewLine + @"
							ALTER TABLE [dbo].[RoomOtherTaxes] ADD  DEFAULT ((0)) FOR [LuxuryTax] " + Environment.NewLine + Environment.NewLine + @"
							ALTER TABLE [dbo].[RoomOtherTaxes] ADD  DEFAULT ((0)) FOR [FinalDiscRate] " + Environment.NewLine + Environment.NewLine + @"
							ALTER TABLE [dbo].[RoomOtherTaxes] ADD  DEFAULT ((0)) FOR [FinalDiscPerDay] " + Environment.NewLine + Environment.NewLine + @"
							ALTER TABLE [dbo].[RoomOtherTaxes] ADD  DEFAULT ((0)) FOR [FinalDisc] " + Environment.NewLine + Environment.NewLine + @"
							CREATE TABLE [dbo].[RoomRetrieval]( " + Environment.NewLine + @"
							[EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine + @"
							[MenuItemId] [int] NOT NULL, " + Environment.NewLine + @"
							[UserId] [bigint] NOT NULL, " + Environment.NewLine + @"
							[RetrievedDate] [date] NOT NULL, " + Environment.NewLine + @"
							[RetrievedTime] [nvarchar](250) NOT NULL, " + Environment.NewLine + @"
							[CheckOutTransId] [bigint] NOT NULL, " + Environment.NewLine + @"
							[CheckOutTransactionValues] [xml] NOT NULL " + Environment.NewLine + @"
							) ON [PRIMARY] TEXTIMAGE_ON [PRIMARY] " + Environment.NewLine + Environment.NewLine + @"
							ALTER TABLE [dbo].[RoomRetrieval] ADD  DEFAULT ((0)) FOR [MenuItemId] " + Environment.NewLine + Environment.NewLine + @"
							ALTER TABLE [dbo].[RoomRetrieval] ADD  DEFAULT ((0)) FOR [UserId] " + Environment.NewLine + Environment.NewLine + @"
							ALTER TABLE [dbo].[RoomRetrieval] ADD  DEFAULT (getdate()) FOR [RetrievedDate] " + Environment.NewLine + Environment.NewLine + @"
							ALTER TABLE [dbo].[RoomRetrieval] ADD  DEFAULT ((0)) FOR [CheckOutTransId] " + Environment.NewLine + Environment.NewLine + @"
							Alter Table dbo.RSRoomStatus Add ExtendedDays int default(0) not null " + Environment.NewLine + Environment.NewLine + @"
							Alter Table dbo.roomcheckin Add GuestChargePerDay decimal(12,6) default(0) NOT NULL ";
            // The statements are added after the existing script, separated by one line break.
            script += Environment.NewLine + k1;
            return script;
        }

        /// <summary>
        /// Chooses at most one per-version data script from versionNo. A version with no case
        /// returns script unchanged; for example, 152 adds nothing. Each call handles a single
        /// version, so covering several versions takes one call per version, in the order the
        /// statements should run. oldVersionNoForLocal is read only for version 395.
        /// </summary>
        public string GetTableValuesUpdationScript(int versionNo, string script, int oldVersionNoForLocal)
        {
            switch (versionNo)
            {
                case 151:
                    script = Get151VersionTableValuesUpdationScript(script);
                    break;

                case 173:
                    script = Get173VersionTableValuesUpdationScript(script);
                    break;

                case 185:
                    script = Get185VersionTableValuesUpdationScript(script);
                    break;

                case 186:
                    script = Get186VersionTableValuesUpdationScript(script);
                    break;

                case 209:
                    script = Get209VersionTableValuesUpdationScript(script);
                    break;

                case 212:
                    script = Get212VersionTableValuesUpdationScript(script);
                    break;

                case 216:
                    script = Get216VersionTableValuesUpdationScript(script);
                    break;

                case 219:
                    script = Get219VersionTableValuesUpdationScript(script);
                    break;

                case 227:
                    script = Get227VersionTableValuesUpdationScript(script);
                    break;

                case 228:
                    script = Get228VersionTableValuesUpdationScript(script);
                    break;

                case 229:
                    script = Get229VersionTableValuesUpdationScript(script);
                    break;

                case 232:
                    script = Get232VersionTableValuesUpdationScript(script);
                    break;

                case 249:
                    script = Get249VersionTableValuesUpdationScript(script);
                    break;

                case 250:
                    script = Get250VersionTableValuesUpdationScript(script);
                    break;

                case 251:
                    script = Get251VersionTableValuesUpdationScript(script);
                    break;

                case 329:
                    script = Get329VersionTableValuesUpdationScript(script);
                    break;

                case 395:
                    // Only version 395 depends on the version being upgraded from, so
                    // oldVersionNoForLocal is passed only here.
                    script = Get395VersionTableValuesUpdationScript(script, oldVersionNoForLocal);
                    break;

                case 413:
                    script = Get413VersionTableValuesUpdationScript(script);
                    break;

                case 436:
                    script = Get436VersionTableValuesUpdationScript(script);
                    break;

                case 439:
                    script = Get439VersionTableValuesUpdationScript(script);
                    break;

                case 440:
                    script = Get440VersionTableValuesUpdationScript(script);
                    break;

                case 441:
                    script = Get441VersionTableValuesUpdationScript(script);
                    break;

                case 443:
                    script = Get443VersionTableValuesUpdationScript(script);
                    break;

                case 447:
                    script = Get447VersionTableValuesUpdationScript(script);
                    break;
                case 450:
                    script = Get450VersionTableValuesUpdationScript(script);
                    break;

                case 452:
                    script = Get452VersionTableValuesUpdationScript(script);
                    break;

                case 2201:
                    script = Get2201VersionTableValuesUpdationScript(script);
                    break;
            }
            // For an unmatched version this is the input itself, including null when null was
            // passed in.
            return script;
        }

        /// <summary>
        /// Unlike the other builders, this one uses a StringBuilder with AppendLine. The existing
        /// script comes first and is followed by a line break, and every added statement also ends
        /// with a line break. The result therefore ends with a newline. A null script adds just an
        /// empty line. The first three inserts copy MstPreferences rows into three preference
        /// tables, split by the matching Mst row's TypeId: 1101, 1119, or any other value.
        /// </summary>
        string Get2201VersionTableValuesUpdationScript(string script)
        {
            System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
            stringBuilder.AppendLine(script);
            // Copies MstPreferences rows whose Mst.TypeId is 1101. Columns match by position, so
            // PurchaseUnitId fills AccountId. MstPreferences rows with no matching Mst row are
            // dropped by the inner join.
            stringBuilder.AppendLine(@"Insert into dbo.MstBranchPreferences (MstId, SalesAccId,PurchaseAccId,AccountId) " + Environment.NewLine + @"
											(select a.MstId, a.SalesAccountId, a.PurchaseAccountId, a.PurchaseUnitId from dbo.MstPreferences a " + Environment.NewLine + @"
											join dbo.Mst b on a.MstId = b.MstId where b.TypeId = 1101) ");

            // Copies rows whose Mst.TypeId is 1119, matching columns by position. SalesRate goes
            // to StdSalesRate and PurchaseRate to StdPurchaseRate; the other columns keep their
            // names.
            stringBuilder.AppendLine(@" Insert into dbo.MstProductPrefernces(MstId, SalesAccId,PurchaseAccId,SalesUnitId,PurchaseUnitId,TransporterId,ExecutiveId,LeadDays,SalesQty,PurchaseQty,StdSalesRate,StdPurchaseRate,MRP) " + Environment.NewLine + @"
											(select a.MstId, a.SalesAccountId, a.PurchaseAccountId, a.SalesUnitId, a.PurchaseUnitId, a.TransporterId, a.ExecutiveId, a.LeadDays, a.SalesQty, a.PurchaseQty, a.SalesRate, a.PurchaseRate, a.MRP from dbo.MstPreferences a " + Environment.NewLine + @"
											join dbo.Mst b on a.MstId = b.MstId where b.TypeId = 1119) ");

            // Copies the remaining rows, matching columns by position. For example, SalesUnitId
            // fills ReferedById, PurchaseUnitId fills DiscStructureId, PurchaseAccountId fills
            // TaxClassId, and DueDays fills CreditDays. SalesQty, SalesRate and PurchaseRate fill
            // BillDiscRate, NonInventoryDisc and InventoryDisc. NOT IN is never true for a null
            // TypeId, so such rows land in none of the three tables.
            stringBuilder.AppendLine(@"Insert into dbo.MstPartyPreferences(MstId, ReferedById,PriceListId,ExecutiveId,AgentId,TransporterId,DiscStructureId,CurrencyId,
                                    TaxClassId,CreditLimit,CreditDays,LeadDays,BillDiscRate,NonInventoryDisc,InventoryDisc) " + Environment.NewLine + @"
											(select a.MstId ,a.SalesUnitId,a.PriceListId,a.ExecutiveId,a.AgentId,a.TransporterId,a.PurchaseUnitId,a.CurrencyId,
											a.PurchaseAccountId,a.CreditLimit,a.DueDays,a.LeadDays,a.SalesQty,a.SalesRate,a.PurchaseRate from dbo.MstPreferences a " + Environment.NewLine +
                                    @"  join dbo.Mst b on a.MstId = b.MstId where TypeId not in (1119, 1101))");

            // Positional VALUES depend on the column order of LandevelTransTool.
            stringBuilder.AppendLine(@" Insert into dbo.LandevelTransTool Values " + Environment.NewLine + @"
							(401, 'Assign Touch Menu', '', 0)");

            // The first value, 401, matches the tool id inserted just above, so the property row
            // links to that tool.
            stringBuilder.AppendLine(@" Insert into dbo.LandevelTransToolProperties Values " + Environment.NewLine + @"
								( 401, 1, 'LandevelAssignTouchMenu', 0)");
            return stringBuilder.ToString();
        }

        /// <summary>
        /// Sets RoleId and UserId on every Mst row with TypeId 1610. It has no other condition, so
        /// running it again gives the same result.
        /// </summary>
        string Get452VersionTableValuesUpdationScript(string script)
        {
            string script2 = @"update dbo.Mst set RoleId = 1610,UserId = 1 where TypeId = 1610";
            script += Environment.NewLine + script2;
            return script;
        }

        /// <summary>
        /// Adds five inserts, each a multi-row VALUES list except the single-row MstTypeGroups
        /// insert. The first value of each LandevelToolMstProperties row repeats an id from the
        /// LandevelToolMstTypes list. The first value of each LandevelTransToolProperties row
        /// repeats an id from the LandevelTransTool list. Some ids have no property rows: 200 among
        /// the type ids, and 300, 307 and 311 among the tool ids. Nothing checks for existing rows,
        /// so running it twice inserts duplicates or fails on a key.
        /// </summary>
        string Get450VersionTableValuesUpdationScript(string script)
        {
            string script2 = @"insert into dbo.MstTypeGroups values(0,899,'Roundoff Barcode Rates',899)" + Environment.NewLine + @"
							Insert into dbo.LandevelToolMstTypes Values" + Environment.NewLine + @"
							(100,'Functions')," + Environment.NewLine + @"
							(102, 'Columns')," + Environment.NewLine + @" 
							(103, 'InboundColumns')," + Environment.NewLine + @"
							(200, 'PendingTypes')," + Environment.NewLine + @"
							(201, 'DependencyColumns')," + Environment.NewLine + @"
							(202, 'PendingsGettingQuery')," + Environment.NewLine + @"
							(203, 'PendingsFillingQuery')," + Environment.NewLine + @"
							(204, 'PendingSetoffPostings')," + Environment.NewLine + @"
							(205, 'ButtonFillingQuery')," + Environment.NewLine + @"
							(206, 'ButtonActionNames')" + Environment.NewLine + @" 
							Insert into dbo.LandevelTransTool Values " + Environment.NewLine + @"
							(300,'Tool Masters','',0)," + Environment.NewLine + @"
							(301, 'New Trans Generation', '', 0)," + Environment.NewLine + @"
							(302, 'Bills Adjustments', '', 0)," + Environment.NewLine + @" 
							(303, 'Pending Generation', '', 0), " + Environment.NewLine + @"
							(304, 'PendingSetoff', '', 0)," + Environment.NewLine + @"
							(305, 'Generate Financial Postings', '', 0)," + Environment.NewLine + @"
							(306, 'Generate Inventory Postings', '', 0), " + Environment.NewLine + @"
							(307, 'Landevel Button Action', '', 0), " + Environment.NewLine + @"
							(308, 'Assing Table Postings', '', 0)," + Environment.NewLine + @"
							(309, 'Extention View', '', 0)," + Environment.NewLine + @"
							(310, 'Transactions To Report', '', 0)," + Environment.NewLine + @"
							(311, 'CYRAREL Queries', '', 0)," + Environment.NewLine + @"
							(400, 'User Reports', '', 0)" + Environment.NewLine + @" 
							Insert into dbo.LandevelToolMstProperties Values" + Environment.NewLine + @"
							(100,1,'LandevelToolMst',0), " + Environment.NewLine + @"
							(100, 2, 'LandevelFunctions', 0), " + Environment.NewLine + @"
							(102, 1, 'LandevelColumnProperties', 0)," + Environment.NewLine + @"
							(102, 2, 'LandevelTransTables', 0)," + Environment.NewLine + @"
							(102, 3, 'LandevelUserDataStructure', 0), " + Environment.NewLine + @"
							(103, 1, 'LandevelInboundColumnProperties', 0)," + Environment.NewLine + @"
							(103, 2, 'LandevelAssignInboundColumns', 0), " + Environment.NewLine + @"
							(201, 1, 'LandevelDependencyColumnProperties', 0)," + Environment.NewLine + @"
							(201, 2, 'LandevelAssignDependencyColumns', 0), " + Environment.NewLine + @"
							(202, 1, 'LandevelPendingGettingQuery', 0), " + Environment.NewLine + @"
							(203, 1, 'LandevelPendingFillingQuery', 0), " + Environment.NewLine + @"
							(204, 1, 'LandevelPendingSetoffPostings', 0), " + Environment.NewLine + @"
							(205, 1, 'LandevelButtonFillingQuery', 0), " + Environment.NewLine + @"
							(206, 1, 'LandevelButtonActionData', 0)," + Environment.NewLine + @"
							(206, 2, 'LandevelButtonActionProperties', 0)," + Environment.NewLine + @"
							(206, 3, 'LandevelAssignButtonActionData', 0)" + Environment.NewLine + @" 
							Insert into dbo.LandevelTransToolProperties Values" + Environment.NewLine + @"
							(301,1,'LandevelUserTransactions',0), " + Environment.NewLine + @"
							(302, 1, 'LandevelBA', 0), " + Environment.NewLine + @"
							(303, 1, 'LandevelCustomPendingGeneration', 0), " + Environment.NewLine + @"
							(304, 1, 'LandevelPendingsSetoff', 0), " + Environment.NewLine + @"
							(305, 1, 'LandevelCustomFinancialPostings', 0)," + Environment.NewLine + @"
							(306, 1, 'LandevelCustomInventoryPostings', 0), " + Environment.NewLine + @"
							(308, 1, 'LandevelAssignTablePostings', 0), " + Environment.NewLine + @"
							(309, 1, 'LandevelTransExtViewData', 0), " + Environment.NewLine + @"
							(310, 1, 'LandevelTransactionToReport', 0), " + Environment.NewLine + @"	
							(400, 1, 'UserReports', 0)";
            script += Environment.NewLine + script2;
            return script;
        }

        /// <summary>
        /// Adds two single-row positional inserts, one into MstMaxDiscountRate and one into
        /// MstTypeGroups.
        /// </summary>
        string Get447VersionTableValuesUpdationScript(string script)
        {
            string script2 = @" Insert Into dbo.MstMaxDiscountRate values(9901,9901,2,99) " + Environment.NewLine + @"
									Insert into dbo.MstTypeGroups values(0,891,'ESDPaymentMode',891)";
            script += Environment.NewLine + script2;
            return script;
        }

        /// <summary>
        /// Inserts 18 LandevelAuthData rows, all with 0 as the second value. The rows are listed in
        /// no numeric order; the order has no effect because they form one multi-row insert.
        /// </summary>
        string Get443VersionTableValuesUpdationScript(string script)
        {
            string script2 = @" Insert into dbo.LandevelAuthData Values(8205,0), " + Environment.NewLine + @"
(8203,0), " + Environment.NewLine + @"
(8136,0), " + Environment.NewLine + @"
(8134,0)," + Environment.NewLine + @"
(8132,0)," + Environment.NewLine + @"
(8128,0)," + Environment.NewLine + @"
(8126,0)," + Environment.NewLine + @"
(8061,0)," + Environment.NewLine + @"
(8086,0)," + Environment.NewLine + @"
(8088,0)," + Environment.NewLine + @"
(8090,0)," + Environment.NewLine + @"
(8092,0)," + Environment.NewLine + @"
(8094,0)," + Environment.NewLine + @"
(8096,0)," + Environment.NewLine + @"
(8041,0)," + Environment.NewLine + @"
(8043,0)," + Environment.NewLine + @"
(8046,0)," + Environment.NewLine + @"
(8048,0)";
            script += Environment.NewLine + script2;
            return script;
        }

        /// <summary>
        /// Inserts 15 LandevelAuthData rows whose second value is 0, 1 or 2. For example, 2002 gets
        /// 1, 2003 gets 2 and 2042 gets 0. The dispatcher picks methods by case, so their order in
        /// the source has no effect.
        /// </summary>
        string Get440VersionTableValuesUpdationScript(string script)
        {
            string script2 = @" insert into dbo.LandevelAuthData values (2002,1), " + Environment.NewLine + @"
									(2003,2), " + Environment.NewLine + @"
									(2004,2), " + Environment.NewLine + @"
									(2005,1), " + Environment.NewLine + @"
									(2008,2), " + Environment.NewLine + @"
									(2009,1), " + Environment.NewLine + @"
									(2012,1), " + Environment.NewLine + @"
									 (2014,2), " + Environment.NewLine + @"
									(2022,2), " + Environment.NewLine + @"
									(2024,1), " + Environment.NewLine + @"
									(2042,0), " + Environment.NewLine + @"
									(2043,0), " + Environment.NewLine + @"
									(2096,2), " + Environment.NewLine + @"
									(2137,1), " + Environment.NewLine + @"
									(2090,1)";
            script += Environment.NewLine + script2;
            return script;
        }

        /// <summary>
        /// Adds one more LandevelAuthData row, for 2056 with value 1.
        /// </summary>
        string Get441VersionTableValuesUpdationScript(string script)
        {
            string script2 = @" insert into dbo.LandevelAuthData values (2056,1)";
            script += Environment.NewLine + script2;
            return script;
        }

        /// <summary>
        /// Three statements run in order. The first adds two explicit positional MstTypeGroups
        /// rows. The second adds one group per MstType row, reusing TypeId as both MstTypeGroupId
        /// and TypeId and TypeName as the group name. The third copies RouteId into MRVNoId on
        /// Header rows with MenuItemId 2137, skipping rows whose RouteId is 0.
        /// </summary>
        string Get439VersionTableValuesUpdationScript(string script)
        {
            string script2 = @" Insert into dbo.MstTypeGroups Values (0,117, 'AllBranches',1101), " + Environment.NewLine + @"
								                            (0,101,'BankAccountsGroup',1011)" + Environment.NewLine + @" Insert into dbo.MstTypeGroups (MstTypeGroupId, MstTypeGroupName,TypeId) " + Environment.NewLine + @"
								 (select TypeId, TypeName,TypeId from dbo.MstType )" + Environment.NewLine + @" update dbo.Header set MRVNoId=RouteId where MenuItemId=2137 and RouteId !=0";
            script += Environment.NewLine + script2;
            return script;
        }

        /// <summary>
        /// DefaultValuesInsertion produces the MstTypeGroup insert text when this string is built,
        /// not when the SQL runs. That text is followed by one UserCredentials insert.
        /// </summary>
        string Get436VersionTableValuesUpdationScript(string script)
        {
            var defaultValues = new DefaultValuesInsertion();
            string script2 = $@"{defaultValues.GetMstTypeGroupDefaultValuesInsertionScript()}" + Environment.NewLine + @"INSERT INTO dbo.UserCredentials Values ('2','FA','<password>','1')";
            script += Environment.NewLine + script2;
            return script;
        }

        string Get413VersionTableValuesUpdationScript(string script)
        {
            var defaultValues = new DefaultValuesInsertion();
            string script2 = $@" declare @totalRowNo1  as int " + Environment.NewLine + @"
								 set @totalRowNo1 =ISNULL((Select COUNT(*) as TotalRowCount from dbo.AccountsTree),0) " + Environment.NewLine + @"
								 if(@totalRowNo1 = 0)  " + Environment.NewLine + @"
								 Begin " + Environment.NewLine +
                $"{defaultValues.GetAccountsTreeDefaultValuesInsertionScript()}" + Environment.NewLine + @"
								 End ";
            script += Environment.NewLine + script2;
            return script;
        }

        /// <summary>
        /// Moves EdCess into SHEdCess and sets EdCess to 0, but only on ChargesDeductions rows
        /// whose TransId has a Header with WarehouseId 1. That TransId must also have a Voucher for
        /// menu item 2090, 2130, or a user-defined menu whose BaseMenuItemId is one of those two.
        /// Both assignments read the values from before the update. For example, EdCess 5 and
        /// SHEdCess 2 become SHEdCess 5 and EdCess 0. Running it a second time would copy the new
        /// zero into SHEdCess.
        /// </summary>
        string Get329VersionTableValuesUpdationScript(string script)
        {
            string script2 = @"update dbo.ChargesDeductions" + Environment.NewLine + @"
set SHEdCess = EdCess , EdCess=0" + Environment.NewLine + @"
where TransId In (Select Distinct v.TransId" + Environment.NewLine + @"
from dbo.Voucher v" + Environment.NewLine + @"
JOIN dbo.Header h ON v.TransId = h.TransId and h.WarehouseId=1" + Environment.NewLine + @"
JOIN dbo.ChargesDeductions c On  c.TransId=h.TransId" + Environment.NewLine + @"
Where v.MenuItemId In (Select 2090 " + Environment.NewLine + @"
union all" + Environment.NewLine + @"
select 2130" + Environment.NewLine + @"
Union All" + Environment.NewLine + @"
Select udm.UserMenuItemId as MenuItemId from dbo.UserDefinedMenu udm " + Environment.NewLine + @"
Where udm.BaseMenuItemId IN(2090,2130)))";
            script += Environment.NewLine + script2;
            return script;
        }

        /// <summary>
        /// Adds the statement only when the database being upgraded is at version 317 or later. For
        /// example, 317 gets the update, while 316 is returned unchanged. The UPDATE has no WHERE
        /// clause, so it sets Status to 9 on every SecurityAuthorization row.
        /// </summary>
        string Get395VersionTableValuesUpdationScript(string script, int oldVersionNoForLocal)
        {
            if (oldVersionNoForLocal >= 317)
            {
                string script2 = $@"update dbo.SecurityAuthorization set Status=9";
                script += Environment.NewLine + script2;
            }
            return script;
        }

        /// <summary>
        /// Repeats the last two updates of version 250. After those updates, matched rows already
        /// have ParentId 0. The repeat therefore changes only rows that still have ParentId 31 or
        /// 32 and one of the listed TypeIds.
        /// </summary>
        string Get251VersionTableValuesUpdationScript(string script)
        {
            string script2 = @" Update dbo.Mst Set TypeId=1025,ParentId=0 Where ParentId=31 and TypeId In (1021,1024,1025,1027,1030) " + Environment.NewLine + @"
                                        Update dbo.Mst Set TypeId=1025, ParentId=0 Where ParentId=32 and TypeId In (1021,1024,1025,1027,1030)";
            script += Environment.NewLine + script2;
            return script;
        }

        string Get250VersionTableValuesUpdationScript(string script)
        {
            // Moves the AccountsTree row named 'Stock Accounts' under ParentId 32 and sets all
            // three of its tree ids to 1025. It then moves Mst rows with the listed TypeIds from
            // ParentId 31 or 32 to TypeId 1025 and ParentId 0.
            string script2 = @" Update dbo.AccountsTree Set TreeId=1025 ,TreeTypeId=1025 , TreeParentTypeId=1025, ParentId=32 Where Name ='Stock Accounts' " + Environment.NewLine + @"
                        Update dbo.Mst Set TypeId=1025,ParentId=0 Where ParentId=31 and TypeId In (1021,1024,1025,1027,1030) " + Environment.NewLine + @"
                        Update dbo.Mst Set TypeId=1025, ParentId=0 Where ParentId=32 and TypeId In (1021,1024,1025,1027,1030)";
            script += Environment.NewLine + script2;
            return script;
        }

        /// <summary>
        /// The NOT EXISTS check on TreeId 36 prevents a second row when the script runs again. The
        /// six positional values depend on the column order of AccountsTree.
        /// </summary>
        string Get249VersionTableValuesUpdationScript(string script)
        {
            string script2 = @" if Not Exists(select 1 from dbo.AccountsTree where TreeId = 36) " + Environment.NewLine + @"
                     Begin " + Environment.NewLine + @"
                     insert Into dbo.AccountsTree Values('Bank Overdraft',-1,36,21,1040,1010) " + Environment.NewLine + @"
                     End ";
            script += Environment.NewLine + script2;
            return script;
        }

        /// <summary>
        /// Deletes the UserRights rows for eight menu item ids. A repeat run finds nothing left to
        /// delete.
        /// </summary>
        string Get232VersionTableValuesUpdationScript(string script)
        {
            string script2 = @" delete from dbo.UserRights Where MenuItemId in (9906,9907,9908,9950,9965,9946,9948,9952)";
            script += Environment.NewLine + script2;
            return script;
        }

        /// <summary>
        /// Moves every AccountsTree row with TreeTypeId 1009 under ParentId 12.
        /// </summary>
        string Get229VersionTableValuesUpdationScript(string script)
        {
            string script2 = @" update dbo.AccountsTree set ParentId=12 where TreeTypeId=1009";
            script += Environment.NewLine + script2;
            return script;
        }

        /// <summary>
        /// The order matters. Every row first copies its TreeTypeId into TreeParentTypeId, and only
        /// then does TreeId 23 get TreeTypeId 1040. TreeId 23 therefore keeps its old type as its
        /// parent type. Swapping the two statements would give it 1040 in both columns.
        /// </summary>
        string Get228VersionTableValuesUpdationScript(string script)
        {
            string script2 = @" Update dbo.AccountsTree Set TreeParentTypeId = TreeTypeId " + Environment.NewLine + @"
                                                            Update dbo.AccountsTree Set TreeTypeId =1040 Where TreeId=23";
            script += Environment.NewLine + script2;
            return script;
        }

        /// <summary>
        /// The check uses TOP(1) without ORDER BY, so with several Lconfig rows the row it reads is
        /// not fixed. An empty table gives null, the comparison is not true, and the block is
        /// skipped. Each insert computes MAX(MstId)+1 when it runs, so the second insert gets the
        /// next id after the first. Its ParentId subquery finds the row just added by name and
        /// TypeId 1009. If more than one row has that name and TypeId, the subquery returns several
        /// values and the insert fails.
        /// </summary>
        string Get227VersionTableValuesUpdationScript(string script)
        {
            string script2 = @" If (Select top(1) LType from dbo.Lconfig)='Server' " + Environment.NewLine + @"
                    Begin " + Environment.NewLine + @"
                    Insert into dbo.Mst Values((Select MAX(MstId) + 1 from dbo.Mst), 'All Suspense Accounts',1009,0,'','',0,1, 101, 1, GETDATE(),GETDATE()) " + Environment.NewLine + @"
                    Insert into dbo.Mst Values((Select MAX(MstId) + 1 from dbo.Mst), 'Control Account',1009,(Select MstId from dbo.Mst Where TypeId=1009 and Name ='All Suspense Accounts'),'','',0,0, 101, 1, GETDATE(),GETDATE()) " + Environment.NewLine + @"
                    End ";
            script += Environment.NewLine + script2;
            return script;
        }

        /// <summary>
        /// Fills StockValuation from StockLedger, joined to Header on both TransId and MenuItemId.
        /// Values are also converted with the header's ExchangeRate; for example, InputValue 100 at
        /// rate 1.5 gives InputValueInCC 150. The insert lists no columns, so the SELECT order must
        /// match StockValuation's column order. Ledger rows with no matching Header are left out.
        /// </summary>
        string Get219VersionTableValuesUpdationScript(string script)
        {
            string script2 = @" Insert Into dbo.StockValuation " + Environment.NewLine + @"
                            Select s.MenuItemId,s.TransId,s.RNo,s.Date,s.BinId,s.ProductId,s.InputQty,s.InputValue,s.InputValue*h.ExchangeRate as InputValueInCC, " + Environment.NewLine + @"
                            s.OutputQty,s.OutputValue,s.OutputValue * h.ExchangeRate as OutputValueInCC,h.CurrencyId,h.ExchangeRate,s.TabId from dbo.StockLedger s " + Environment.NewLine + @"
                            JOIN dbo.Header h ON h.TransId=s.TransId and h.MenuItemId=s.MenuItemId";
            script += Environment.NewLine + script2;
            return script;
        }

        /// <summary>
        /// Runs two separate updates that set StockLedger values from Products.AssVal, matched on
        /// TransId and RNo. The first sets OutputValue only where it is above 0, and the second
        /// does the same for InputValue. A row with both values positive gets AssVal in both. Rows
        /// whose value is 0 or less keep that value.
        /// </summary>
        string Get216VersionTableValuesUpdationScript(string script)
        {
            string script2 = @" update u " + Environment.NewLine + @"
                    set u.OutputValue = s.AssVal " + Environment.NewLine + @"
                    from dbo.StockLedger u " + Environment.NewLine + @"
                    inner join dbo.Products s on u.TransId = s.TransId and u.RNo=s.RNo " + Environment.NewLine + @"
                    Where OutputValue > 0 " + Environment.NewLine + @" 
                    update u " + Environment.NewLine + @"
                    set u.InputValue = s.AssVal " + Environment.NewLine + @"
                    from dbo.StockLedger u " + Environment.NewLine + @"
                    inner join dbo.Products s on u.TransId = s.TransId and u.RNo=s.RNo " + Environment.NewLine + @"
                    Where InputValue > 0";
            script += Environment.NewLine + script2;
            return script;
        }

        /// <summary>
        /// On a database whose first Lconfig row says 'Server', adds an 'Inter Branch Account' Mst
        /// row under ParentId 34, with the next MstId computed at run time. It then runs two
        /// unconditional statements. The rename matches the old name exactly as written, so names
        /// spelled any other way stay as they are. The last statement copies MRP from
        /// BarcodeAttributes to UniqueAccountingBarcodes rows with the same Barcode.
        /// </summary>
        string Get212VersionTableValuesUpdationScript(string script)
        {
            string script2 = @" If (Select top(1) LType from dbo.Lconfig)='Server' " + Environment.NewLine + @" 
                            Begin  " + Environment.NewLine + @"
                            Insert into dbo.Mst Values((Select MAX(MstId)+1 from dbo.Mst),'Inter Branch Account',1010,34,'','',0,0,101,1,GETDATE(),GETDATE()) " + Environment.NewLine + @"
                            End " + Environment.NewLine + @"
                            Update dbo.Mst Set Name= 'Profit and Loss Account' Where Name='Profit and Loss Appropriation  Account' and TypeId=1035" + Environment.NewLine + @"
                            update u set u.MRP = s.MRP " + Environment.NewLine + @"
                            from UniqueAccountingBarcodes u " + Environment.NewLine + @"
                            inner join BarcodeAttributes s on u.Barcode = s.Barcode";
            script += Environment.NewLine + script2;
            return script;
        }
    }
}
