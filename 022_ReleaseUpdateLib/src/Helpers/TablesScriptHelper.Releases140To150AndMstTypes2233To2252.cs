/*
 * Builds T-SQL upgrade text as strings, one method per numbered release, and returns the text
 * without running it. Each GetNNNVersionTableScript method takes the script built so far, appends
 * Environment.NewLine and its own DDL, and returns the longer string. Strings are immutable, so a
 * caller must keep the returned value. GetMstTypesTypeGroupsScript picks one per-release method by
 * exact version number. Those methods pass each MstType or MstTypeGroups insert, with its key, to
 * MsttypeValidation or MStTypeGroupsValidation and append whatever text comes back. Within a
 * release the statements keep a fixed order, such as a CREATE TABLE before the ALTERs that add
 * defaults to it.
 */
using System;
using System.Linq;

namespace ReleaseUpdateLib.Helpers
{
    public partial class TablesScriptHelper
    {
        /// <summary>
        /// Release 150 creates CustomerInfo and MstBOM, adds AmountFormat to Preferences, and
        /// copies guest details from RoomCheckIn into CustomerInfo. The copy reads RoomCheckIn.RNo,
        /// a column the 141 script adds, so this text depends on the 141 text having been applied
        /// first. CustomerInfo may carry TEXTIMAGE_ON because it has nvarchar(max) columns, while
        /// MstBOM has none and omits the clause. MstBOM.Qty is decimal(12,6), so it holds at most
        /// 999999.999999.
        /// </summary>
        private String Get150VersionTableScript(String script)
        {
            // Statements are separated only by newlines, with no semicolons or GO. The leading
            // space on each fragment keeps words from running together when pieces are joined.
            // Each CREATE TABLE comes before the ALTER TABLE ... ADD DEFAULT statements that name
            // its columns, and CustomerInfo must exist before the closing INSERT fills it. That
            // INSERT has no column list: SQL Server skips the IDENTITY column EntityId, so the 19
            // selected columns map by position onto the 19 remaining columns, MenuItemId through
            // IdProofPath. Adding, removing or reordering a column in either list shifts every
            // value after it.
            String ScriptCompiled = " CREATE TABLE [dbo].[CustomerInfo]( " + Environment.NewLine
                        + " [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine
                        + " [MenuItemId] [int] NOT NULL, " + Environment.NewLine
                        + " [TransId] [bigint] NOT NULL, " + Environment.NewLine
                        + " [RNo] [int] NOT NULL, " + Environment.NewLine
                        + " [Mobile] [nvarchar](250) NOT NULL, " + Environment.NewLine
                        + " [Name] [nvarchar](250) NOT NULL, " + Environment.NewLine
                        + " [LastName] [nvarchar](250) NOT NULL, " + Environment.NewLine
                        + " [Age] [nvarchar](250) NOT NULL, " + Environment.NewLine
                        + " [GenderId] [bigint] NOT NULL, " + Environment.NewLine
                        + " [CompanyId] [bigint] NOT NULL, " + Environment.NewLine
                        + " [Address1] [nvarchar](max) NOT NULL, " + Environment.NewLine
                        + " [Address2] [nvarchar](max) NOT NULL, " + Environment.NewLine
                        + " [City] [nvarchar](250) NOT NULL, " + Environment.NewLine
                        + " [Pin] [nvarchar](250) NOT NULL, " + Environment.NewLine
                        + " [Phone] [nvarchar](250) NOT NULL, " + Environment.NewLine
                        + " [Email] [nvarchar](250) NOT NULL, " + Environment.NewLine
                        + " [ComingFrom] [nvarchar](250) NOT NULL, " + Environment.NewLine
                        + " [PurposeId] [bigint] NOT NULL, " + Environment.NewLine
                        + " [IdProofId] [bigint] NOT NULL, " + Environment.NewLine
                        + " [IdProofPath] [nvarchar](max) NOT NULL " + Environment.NewLine
                        + " ) ON [PRIMARY] TEXTIMAGE_ON [PRIMARY] " + Environment.NewLine

                        + " ALTER TABLE [dbo].[CustomerInfo] ADD  DEFAULT ((0)) FOR [MenuItemId] " + Environment.NewLine
                        + " ALTER TABLE [dbo].[CustomerInfo] ADD  DEFAULT ((0)) FOR [TransId] " + Environment.NewLine
                        + " ALTER TABLE [dbo].[CustomerInfo] ADD  DEFAULT ((0)) FOR [RNo] " + Environment.NewLine
                        + " ALTER TABLE [dbo].[CustomerInfo] ADD  DEFAULT ('') FOR [Mobile] " + Environment.NewLine
                        + " ALTER TABLE [dbo].[CustomerInfo] ADD  DEFAULT ('') FOR [Name] " + Environment.NewLine
                        + " ALTER TABLE [dbo].[CustomerInfo] ADD  DEFAULT ('') FOR [LastName] " + Environment.NewLine
                        + " ALTER TABLE [dbo].[CustomerInfo] ADD  DEFAULT ('') FOR [Age] " + Environment.NewLine
                        + " ALTER TABLE [dbo].[CustomerInfo] ADD  DEFAULT ((0)) FOR [GenderId] " + Environment.NewLine
                        + " ALTER TABLE [dbo].[CustomerInfo] ADD  DEFAULT ((0)) FOR [CompanyId] " + Environment.NewLine
                        + " ALTER TABLE [dbo].[CustomerInfo] ADD  DEFAULT ('') FOR [Address1] " + Environment.NewLine
                        + " ALTER TABLE [dbo].[CustomerInfo] ADD  DEFAULT ('') FOR [Address2] " + Environment.NewLine
                        + " ALTER TABLE [dbo].[CustomerInfo] ADD  DEFAULT ('') FOR [City] " + Environment.NewLine
                        + " ALTER TABLE [dbo].[CustomerInfo] ADD  DEFAULT ('') FOR [Pin] " + Environment.NewLine
                        + " ALTER TABLE [dbo].[CustomerInfo] ADD  DEFAULT ('') FOR [Phone] " + Environment.NewLine
                        + " ALTER TABLE [dbo].[CustomerInfo] ADD  DEFAULT ('') FOR [Email] " + Environment.NewLine
                        + " ALTER TABLE [dbo].[CustomerInfo] ADD  DEFAULT ('') FOR [ComingFrom] " + Environment.NewLine
                        + " ALTER TABLE [dbo].[CustomerInfo] ADD  DEFAULT ((0)) FOR [PurposeId] " + Environment.NewLine
                        + " ALTER TABLE [dbo].[CustomerInfo] ADD  DEFAULT ((0)) FOR [IdProofId] " + Environment.NewLine
                        + " ALTER TABLE [dbo].[CustomerInfo] ADD  DEFAULT ('') FOR [IdProofPath] " + Environment.NewLine + Environment.NewLine

                        + " Alter table dbo.Preferences add AmountFormat nvarchar(250) default('') NOT NULL " + Environment.NewLine + Environment.NewLine

                        + " CREATE TABLE [dbo].[MstBOM]( " + Environment.NewLine
                        + " [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine
                        + " [MenuItemId] [int] NOT NULL, " + Environment.NewLine
                        + " [TransId] [bigint] NOT NULL, " + Environment.NewLine
                        + " [RNo] [int] NOT NULL, " + Environment.NewLine
                        + " [MstId] [bigint] NOT NULL, " + Environment.NewLine
                        + " [RawMaterialId] [bigint] NOT NULL, " + Environment.NewLine
                        + " [Qty] [decimal](12, 6) NOT NULL " + Environment.NewLine
                        + " ) ON [PRIMARY] " + Environment.NewLine
                       
                       +" ALTER TABLE [dbo].[MstBOM] ADD  DEFAULT ((0)) FOR [MenuItemId] " + Environment.NewLine
                       + " ALTER TABLE [dbo].[MstBOM] ADD  DEFAULT ((0)) FOR [TransId] " + Environment.NewLine                        
                        + " ALTER TABLE [dbo].[MstBOM] ADD  DEFAULT ((0)) FOR [RNo] " + Environment.NewLine
                        + " ALTER TABLE [dbo].[MstBOM] ADD  DEFAULT ((0)) FOR [MstId] " + Environment.NewLine
                        + " ALTER TABLE [dbo].[MstBOM] ADD  DEFAULT ((0)) FOR [RawMaterialId] " + Environment.NewLine
                        + " ALTER TABLE [dbo].[MstBOM] ADD  DEFAULT ((0)) FOR [Qty]" + Environment.NewLine + Environment.NewLine+Environment.NewLine

                        + " Insert into dbo.CustomerInfo select MenuItemId ,TransId,RNo,Mobile,Name,LastName,Age,GenderId,CompanyId,Address1,Address2, "+Environment.NewLine
                        +" City,Pin,Phone,Email,ComingFrom,PurposeId,IdProofId,IdProofPath  from dbo.RoomCheckIn";

            // The newline keeps this release's text apart from the last statement already in
            // script. A null or empty script yields text that starts with that newline, because C#
            // concatenation treats null as empty.
            script = script + Environment.NewLine + ScriptCompiled;
            return script;
        }
        /// <summary>
        /// Release 149 adds one int flag column to MstBaseUnit.
        /// </summary>
        private String Get149VersionTableScript(String script)
        {
            // Pairing DEFAULT(0) with NOT NULL lets SQL Server add the column to a table that
            // already has rows, filling each existing row with 0. Without the default, this ALTER
            // would fail on a non-empty table.
            String ScriptCompiled = " Alter Table dbo.MstBaseUnit Add IsSerialNoProduct int DEFAULT(0) NOT NULL ";            
            script = script + Environment.NewLine + ScriptCompiled;
            return script;
        }
        /// <summary>
        /// Releases 148, 147 and 143 carry no DDL. Their methods still append Environment.NewLine
        /// plus an empty string, so the returned script grows by one line break and nothing else.
        /// </summary>
        private String Get148VersionTableScript(String script)
        {
            String ScriptCompiled = String.Empty;
            script = script + Environment.NewLine + ScriptCompiled;
            return script;
        }
        /// <summary>
        /// Like the 148 method, this adds only a line break to script.
        /// </summary>
        private String Get147VersionTableScript(String script)
        {
            String ScriptCompiled = String.Empty;
            script = script + Environment.NewLine + ScriptCompiled;
            return script;
        }
        /// <summary>
        /// Release 146 adds TransId to RoomRetrieval, which the 140 script creates, so the 140 text
        /// must come before this one. It also adds customs and additional duty rates and their
        /// purchase and sales account ids to MstTaxRates, duty rate and amount columns to Products,
        /// and an EffectiveDays count to roomcheckin.
        /// </summary>
        private String Get146VersionTableScript(String script)
        {
            // Each ALTER TABLE ... ADD lists several columns separated by commas, with no comma
            // after the last one. A column appended to a list therefore needs a comma added to the
            // line before it. Rate columns use decimal(12,6), capped at 999999.999999. Amount
            // columns such as CustomsDuty use decimal(18,6), which allows 12 digits before the
            // point, for example 123456789012.5. The blank lines only separate the four
            // statements.
            String ScriptCompiled =
            " Alter Table dbo.RoomRetrieval Add TransId bigint Default(0) NOT NULL " + Environment.NewLine

            + Environment.NewLine +
            " Alter Table [dbo].[MstTaxRates] ADD [CustomsDutyRate] decimal (12,6) Default(0) NOT NULL, "
            + Environment.NewLine +
            " [AddlDutyRate] decimal (12,6) Default(0) NOT NULL, "
            + Environment.NewLine +
            " [CustomsDutyAccountIdForPurchase] bigint Default(0) NOT NULL, "
            + Environment.NewLine +
            " [CustomsDutyAccountIdForSales] bigint Default(0) NOT NULL, "
            + Environment.NewLine +
            " [AddlDutyAccountIdForPurchase] bigint Default(0) NOT NULL, "
            + Environment.NewLine +
            " [AddlDutyAccountIdForSales] bigint Default(0) NOT NULL "

            + Environment.NewLine + Environment.NewLine +

            " Alter table dbo.Products Add CustomsDutyRate Decimal(12,6) Default(0) NOT NULL, "
            + Environment.NewLine +
            " CustomsDuty Decimal(18,6) Default(0) NOT NULL, "
            + Environment.NewLine +
            " AddlDutyRate Decimal(12,6) Default(0) NOT NULL, "
            + Environment.NewLine +
            " AddlDuty Decimal(18,6) Default(0) NOT NULL "

            + Environment.NewLine + Environment.NewLine +
            " Alter Table dbo.roomcheckin Add EffectiveDays int Default(0) NOT NULL ";
            
            // The four statements join the earlier script after one more newline, in the order
            // MstTaxRates is listed after RoomRetrieval.
            script = script + Environment.NewLine + ScriptCompiled;
            return script;
        }
        /// <summary>
        /// Release 145 adds tax and total columns to ChargesDeductions in a single ALTER statement.
        /// Each rate column (decimal(12,6)) is paired with an amount column (decimal(18,6)), ending
        /// with TotalCharges.
        /// </summary>
        private String Get145VersionTableScript(String script)
        {
            // Default(0.0) on every NOT NULL column means existing ChargesDeductions rows read 0
            // for each new rate and amount, and PreVAT reads 0. The last column, TotalCharges, has
            // no trailing comma, and any column added after it needs one.
            String ScriptCompiled = " Alter Table [dbo].[ChargesDeductions] ADD [PreVAT] int Default(0) NOT NULL, "
            + Environment.NewLine +
            " [ServiceTaxRate] [decimal](12, 6) Default(0.0) NOT NULL, "
            + Environment.NewLine +
            " [ServiceTax] [decimal](18, 6) Default(0.0) NOT NULL, "
            + Environment.NewLine +
            " [EdCessRate] [decimal](12, 6) Default(0.0) NOT NULL, "
            + Environment.NewLine +
            " [EdCess] [decimal](18, 6) Default(0.0) NOT NULL,  "
            + Environment.NewLine +
            " [SHEdCessRate] [decimal](12, 6) Default(0.0) NOT NULL,  "
            + Environment.NewLine +
            " [SHEdCess] [decimal](18, 6) Default(0.0) NOT NULL, "
            + Environment.NewLine +
            " [VATRate] [decimal](12, 6) Default(0.0) NOT NULL,  "
            + Environment.NewLine +
            " [VAT] [decimal](18, 6) Default(0.0) NOT NULL, "
            + Environment.NewLine +
            " [TotalCharges] [decimal](18, 6) Default(0.0) NOT NULL ";

            script = script + Environment.NewLine + ScriptCompiled;
            return script;
        }
        /// <summary>
        /// Release 144 adds two bigint columns, AgainstTransId1 and AgainstTransId2, to
        /// KotBillCollections. Both default to 0 for existing rows.
        /// </summary>
        private String Get144VersionTableScript(String script)
        {
            String ScriptCompiled = " Alter Table dbo.KotBillCollections Add AgainstTransId1 bigint Default(0) NOT NULL, "
                + Environment.NewLine +
                       " AgainstTransId2 bigint Default(0) NOT NULL ";


            script = script + Environment.NewLine + ScriptCompiled;
            return script;
        }
        /// <summary>
        /// Like the 148 and 147 methods, this contributes only a line break.
        /// </summary>
        private String Get143VersionTableScript(String script)
        {
            String ScriptCompiled = String.Empty;           
            script = script + Environment.NewLine + ScriptCompiled;
            return script;
        }
        /// <summary>
        /// Release 142 adds one int column to PrintSettings.
        /// </summary>
        private String Get142VersionTableScript(String script)
        {
            // default(0) NOT NULL gives every existing PrintSettings row ApplyToAllUsers = 0.
            String ScriptCompiled =" Alter table dbo.PrintSettings Add ApplyToAllUsers int default(0) NOT NULL ";
            script = script + Environment.NewLine + ScriptCompiled;
            return script;
        }
        /// <summary>
        /// Release 141 adds RNo and the luxury tax and final discount columns to RoomCheckIn. The
        /// 150 script later selects RoomCheckIn.RNo into CustomerInfo, so RNo must stay in place
        /// for that copy to work.
        /// </summary>
        private String Get141VersionTableScript(String script)
        {
            // Each rate is decimal(12,6), and its per-day and total amounts are decimal(18,6) with
            // the same six decimal places. For example, a total can reach 12 integer digits while
            // a rate stays below 1000000. Writing decimal(18,6)Default with no space still parses,
            // because the closing parenthesis already ends the type.
            String ScriptCompiled = " Alter Table dbo.RoomCheckIn Add RNo int Default(0) NOT NULL, "
                +Environment.NewLine+
                " LuxuryTaxRate decimal(12,6) Default(0.0) NOT NULL, "
                + Environment.NewLine +
                " LuxuryTaxPerDay decimal(18,6)Default(0.0) NOT NULL, "
                + Environment.NewLine +
                " LuxuryTax decimal(18,6)Default(0.0) NOT NULL, "
                + Environment.NewLine +
                " FinalDiscRate decimal(12,6)Default(0.0) NOT NULL, "
                + Environment.NewLine +
                " FinalDiscPerDay decimal(18,6)Default(0.0) NOT NULL, "
                + Environment.NewLine +
                " FinalDisc decimal(18,6)Default(0.0) NOT NULL ";
            
            script = script + Environment.NewLine + ScriptCompiled;
            return script;
        }
        /// <summary>
        /// Release 140 extends MstVehicleInfo and roomcheckin, creates AssignTaxRates,
        /// RoomOtherTaxes and RoomRetrieval with their column defaults, and adds ExtendedDays to
        /// RSRoomStatus. Because RoomRetrieval is created here, the 146 script, which alters
        /// RoomRetrieval, needs this text applied first.
        /// </summary>
        private String Get140VersionTableScript(String script)
        {
            // MstVehicleInfo.DateOfRegistration uses default(getdate()), which converts the
            // current datetime to a date, so existing rows get the run date. RoomRetrieval may
            // carry TEXTIMAGE_ON because its xml column is a large-value type; SQL Server rejects
            // that clause on tables with no such column, and AssignTaxRates and RoomOtherTaxes,
            // which have none, omit it. RetrievedTime and CheckOutTransactionValues get no
            // default, so an insert into RoomRetrieval must supply both. RoomOtherTaxes uses
            // decimal(12,6) even for LuxuryTax and FinalDisc, capping them at 999999.999999.
            String ScriptCompiled = 
            " Alter Table dbo.MstVehicleInfo Add "
            +Environment.NewLine+
            " SubName nvarchar(250) default('') NOT NULL, "
            +Environment.NewLine+
            " YearOfManufacture nvarchar(250) default('') NOT NULL, "
            +Environment.NewLine+
            " DateOfRegistration date default(getdate()) NOT NULL, "
            +Environment.NewLine+
            " LocationOfRTA nvarchar(250) default('') NOT NULL, "
            +Environment.NewLine+
            " ColorId bigint default(0) NOT NULL, "
            +Environment.NewLine+
            " VehicleKey nvarchar(250) default('') NOT NULL, "
            +Environment.NewLine+
            " Hypothecation nvarchar(250) default('') NOT NULL, "
            +Environment.NewLine+
            " CubicCapacity nvarchar(250) default('') NOT NULL, "
            +Environment.NewLine+
            " FuelUsed nvarchar(250) default('') NOT NULL "
            +Environment.NewLine+Environment.NewLine+

            " CREATE TABLE [dbo].[AssignTaxRates]( "
            +Environment.NewLine+
                   " [EntityId] [int] IDENTITY(1,1) NOT NULL, "+Environment.NewLine
                  +" [MenuItemId] [int] NOT NULL, "+Environment.NewLine
                  +" [TransId] [bigint] NOT NULL, "+Environment.NewLine
                  +" [DoesNotPostToIncomeAccount] [int] NOT NULL, "+Environment.NewLine
                  +" [TaxType] [nvarchar](250) NOT NULL, "+Environment.NewLine
                  +" [RNo] [int] NOT NULL, "+Environment.NewLine
                  +" [EffectiveFrom] [date] NOT NULL, "+Environment.NewLine
                  +" [TaxAccountId] [bigint] NOT NULL, "+Environment.NewLine
                  +" [FromValue] [decimal](12, 6) NOT NULL, "+Environment.NewLine
                  +" [TaxRate] [decimal](12, 6) NOT NULL "+Environment.NewLine
            +" ) ON [PRIMARY] "+Environment.NewLine+Environment.NewLine
            +" ALTER TABLE [dbo].[AssignTaxRates] ADD  DEFAULT ((0)) FOR [MenuItemId] "
            +Environment.NewLine+Environment.NewLine
            +" ALTER TABLE [dbo].[AssignTaxRates] ADD  DEFAULT ((0)) FOR [TransId] "
            +Environment.NewLine+Environment.NewLine
            +" ALTER TABLE [dbo].[AssignTaxRates] ADD  DEFAULT ((0)) FOR [DoesNotPostToIncomeAccount] "
            +Environment.NewLine+Environment.NewLine
            +" ALTER TABLE [dbo].[AssignTaxRates] ADD  DEFAULT ('') FOR [TaxType] "
            +Environment.NewLine+Environment.NewLine
            +" ALTER TABLE [dbo].[AssignTaxRates] ADD  DEFAULT ((0)) FOR [RNo] "
            +Environment.NewLine+Environment.NewLine
            +" ALTER TABLE [dbo].[AssignTaxRates] ADD  DEFAULT (getdate()) FOR [EffectiveFrom] "
            +Environment.NewLine+Environment.NewLine
            +" ALTER TABLE [dbo].[AssignTaxRates] ADD  DEFAULT ((0)) FOR [TaxAccountId] "
            +Environment.NewLine+Environment.NewLine
            +" ALTER TABLE [dbo].[AssignTaxRates] ADD  DEFAULT ((0)) FOR [FromValue] "
            +Environment.NewLine+Environment.NewLine
            +" ALTER TABLE [dbo].[AssignTaxRates] ADD  DEFAULT ((0)) FOR [TaxRate] "
            +Environment.NewLine+Environment.NewLine+

            " Alter Table dbo.roomcheckin Add RoomRentPerDay decimal(12,6) default(0) NOT NULL, "
            +Environment.NewLine+
            " DiscPerDay decimal(12,6) default(0) NOT NULL, "
            +Environment.NewLine+
            " VATPerDay decimal(12,6) default(0) NOT NULL, "
            +Environment.NewLine+
            " STPerDay decimal(12,6) default(0) NOT NULL, "
            +Environment.NewLine+
            " TotalAmountPerDay decimal(12,6) default(0) NOT NULL "
            +Environment.NewLine+Environment.NewLine+

            " CREATE TABLE [dbo].[RoomOtherTaxes]( "
            +Environment.NewLine+
            " [EntityId] [int] IDENTITY(1,1) NOT NULL, "
            +Environment.NewLine+
                  " [MenuItemId] [int] NOT NULL, "
            +Environment.NewLine+
                  " [TransId] [bigint] NOT NULL, "
            +Environment.NewLine+
                  " [RNo] [int] NOT NULL, "
            +Environment.NewLine+
                  " [RoomId] [bigint] NOT NULL, "
            +Environment.NewLine+
                  " [LuxuryTaxRate] [decimal](12, 6) NOT NULL, "
            +Environment.NewLine+
                  " [LuxuryTaxPerDay] [decimal](12, 6) NOT NULL, "
            +Environment.NewLine+
                  " [LuxuryTax] [decimal](12, 6) NOT NULL, "
            +Environment.NewLine+
                  " [FinalDiscRate] [decimal](12, 6) NOT NULL, "
            +Environment.NewLine+
                  " [FinalDiscPerDay] [decimal](12, 6) NOT NULL, "
            +Environment.NewLine+
                  " [FinalDisc] [decimal](12, 6) NOT NULL "
            +Environment.NewLine+
            " ) ON [PRIMARY] "
            +Environment.NewLine+Environment.NewLine+

            " ALTER TABLE [dbo].[RoomOtherTaxes] ADD  DEFAULT ((0)) FOR [MenuItemId] "
            +Environment.NewLine+Environment.NewLine+
            " ALTER TABLE [dbo].[RoomOtherTaxes] ADD  DEFAULT ((0)) FOR [TransId] "
            +Environment.NewLine+Environment.NewLine+
            " ALTER TABLE [dbo].[RoomOtherTaxes] ADD  DEFAULT ((0)) FOR [RNo] "
            +Environment.NewLine+Environment.NewLine+
            " ALTER TABLE [dbo].[RoomOtherTaxes] ADD  DEFAULT ((0)) FOR [RoomId] "
            +Environment.NewLine+Environment.NewLine+
            " ALTER TABLE [dbo].[RoomOtherTaxes] ADD  DEFAULT ((0)) FOR [LuxuryTaxRate] "
            +Environment.NewLine+Environment.NewLine+
            " ALTER TABLE [dbo].[RoomOtherTaxes] ADD  DEFAULT ((0)) FOR [LuxuryTaxPerDay] "
            +Environment.NewLine+Environment.NewLine+
            " ALTER TABLE [dbo].[RoomOtherTaxes] ADD  DEFAULT ((0)) FOR [LuxuryTax] "
            +Environment.NewLine+Environment.NewLine+
            " ALTER TABLE [dbo].[RoomOtherTaxes] ADD  DEFAULT ((0)) FOR [FinalDiscRate] "
            +Environment.NewLine+Environment.NewLine+
            " ALTER TABLE [dbo].[RoomOtherTaxes] ADD  DEFAULT ((0)) FOR [FinalDiscPerDay] "
            +Environment.NewLine+Environment.NewLine+
            " ALTER TABLE [dbo].[RoomOtherTaxes] ADD  DEFAULT ((0)) FOR [FinalDisc] "
            +Environment.NewLine+Environment.NewLine+

            " CREATE TABLE [dbo].[RoomRetrieval]( "+Environment.NewLine+
                  " [EntityId] [int] IDENTITY(1,1) NOT NULL, "
                  +Environment.NewLine+
                  " [MenuItemId] [int] NOT NULL, "+Environment.NewLine+
                  " [UserId] [bigint] NOT NULL, "+Environment.NewLine+
                  " [RetrievedDate] [date] NOT NULL, "+Environment.NewLine+
                  " [RetrievedTime] [nvarchar](250) NOT NULL, "+Environment.NewLine+
                  " [CheckOutTransId] [bigint] NOT NULL, "+Environment.NewLine+
                  " [CheckOutTransactionValues] [xml] NOT NULL "+Environment.NewLine+
            " ) ON [PRIMARY] TEXTIMAGE_ON [PRIMARY] "+Environment.NewLine+Environment.NewLine+
            " ALTER TABLE [dbo].[RoomRetrieval] ADD  DEFAULT ((0)) FOR [MenuItemId] "
            +Environment.NewLine+Environment.NewLine+
            " ALTER TABLE [dbo].[RoomRetrieval] ADD  DEFAULT ((0)) FOR [UserId] "
            +Environment.NewLine+Environment.NewLine+
            " ALTER TABLE [dbo].[RoomRetrieval] ADD  DEFAULT (getdate()) FOR [RetrievedDate] "
            +Environment.NewLine+Environment.NewLine+
            " ALTER TABLE [dbo].[RoomRetrieval] ADD  DEFAULT ((0)) FOR [CheckOutTransId] "
            +Environment.NewLine+Environment.NewLine+
            " Alter Table dbo.RSRoomStatus Add ExtendedDays int default(0) not null "
            +Environment.NewLine+Environment.NewLine+
            " Alter Table dbo.roomcheckin Add GuestChargePerDay decimal(12,6) default(0) NOT NULL ";

            
            // The single large string from this release goes after one newline, like every other
            // release.
            script = script + Environment.NewLine + ScriptCompiled;
            return script;
            }
             /// <summary>
             /// Maps a release number to its MstType method and returns the script that method
             /// builds. A number with no case, such as 2202 or 2253, falls through the switch and
             /// returns script unchanged, with no error. connectionString is passed unchanged to
             /// whichever method is chosen.
             /// </summary>
             public String GetMstTypesTypeGroupsScript(int versionNo, String script, String connectionString)
        {
            // Only exact matches are handled, with no ranges. To include a release's rows, the
            // caller must ask for that release's own number, one call per release.
            switch (versionNo)
            {
                case 2201:
                    script = Get2201VersionMstTypeScript(script, connectionString);
                    break;
                case 2204:
                    script = Get2204VersionMstTypeScript(script, connectionString);
                    break;
                case 2206:
                    script = Get2206VersionMstTypeScript(script, connectionString);
                    break;
                case 2207:
                    script = Get2207VersionMstTypeScript(script, connectionString);
                    break;
                case 2217:
                    script = Get2217VersionMstTypeScript(script, connectionString);
                    break;
                case 2218:
                    script = Get2218VersionMstTypeScript(script, connectionString);
                    break;
                case 2220:
                    script = Get2220VersionMstTypeScript(script, connectionString);
                    break;
                case 2222:
                    script = Get2222VersionMstTypeScript(script, connectionString);
                    break;
                case 2223:
                    script = Get2223VersionMstTypeScript(script, connectionString);
                    break;
                case 2225:
                    script = Get2225VersionMstTypeScript(script, connectionString);
                    break;
                case 2227:
                    script = Get2227VersionMstTypeScript(script, connectionString);
                    break;
                case 2229:
                    script = Get2229VersionMstTypeScript(script, connectionString);
                    break;
                case 2233:
                    script = Get2233VersionMstTypeScript(script, connectionString);
                    break;
                case 2234:
                    script = Get2234VersionMstTypeScript(script, connectionString);
                    break;
                case 2238:
                    script = Get2238VersionMstTypeScript(script, connectionString);
                    break;
                case 2241:
                    script = Get2241VersionMstTypeScript(script, connectionString);
                    break;
                case 2243:
                    script = Get2243VersionMstTypeScript(script, connectionString);
                    break;
                case 2252:
                    script = Get2252VersionMstTypeScript(script, connectionString);
                    break;

            }
            // The result is either the chosen method's return value or the script exactly as
            // passed in.
            return script;
        }

        /// <summary>
        /// Release 2252 adds only a MstTypeGroups row: group 125, named 'All Bins', pointing at
        /// TypeId 1147. No MstType row is inserted by this method.
        /// </summary>
        private String Get2252VersionMstTypeScript(String script, String connectionString)
        {
           // The second argument repeats the MstTypeGroupId from the insert text (125 here), so
           // the two must be changed together.
           String ScriptCompiled= MStTypeGroupsValidation("Insert into dbo.MstTypeGroups (MstTypeGroupId,MstTypeGroupName,TypeId) Values (125,'All Bins',1147)", 125);
            script = script + Environment.NewLine + ScriptCompiled;
            return script;
        }
        /// <summary>
        /// Release 2243 adds MstType and MstTypeGroups pairs for 1165 and 1166, with each type
        /// inserted before the group that refers to it. It then adds rows for group 124.
        /// </summary>
        private String Get2243VersionMstTypeScript(String script, String connectionString)
        {
           // Each pair uses one number as TypeId, MstTypeGroupId and key argument. For example,
           // 1165 appears in both insert texts and in both calls' key arguments.
           String ScriptCompiled = MsttypeValidation("Insert Into dbo.MstType(TypeId,TypeName) Values (1165,'FMCG Schemes')", 1165);
            script = script + Environment.NewLine + ScriptCompiled;

            // This group row is appended after its MstType row, so in the final script the type's
            // statement comes first.
            String ScriptCompiled1 = MStTypeGroupsValidation("Insert into dbo.MstTypeGroups (MstTypeGroupId,MstTypeGroupName,TypeId) Values (1165, 'FMCG Schemes', 1165)", 1165);
            script = script + Environment.NewLine + ScriptCompiled1;

            String ScriptCompiled2 = MsttypeValidation("Insert into dbo.MstType(TypeId,TypeName) values (1166,'Customer Category')", 1166);
            script = script + Environment.NewLine + ScriptCompiled2;

            String ScriptCompiled3 = MStTypeGroupsValidation("Insert into dbo.MstTypeGroups (MstTypeGroupId,MstTypeGroupName,TypeId) Values (1166,'Customer Category', 1166)", 1166);
            script = script + Environment.NewLine + ScriptCompiled3;

            String ScriptCompiled4 = MStTypeGroupsValidation("Insert into dbo.MstTypeGroups (MstTypeGroupId,MstTypeGroupName,TypeId) Values (124,'DateRangeWithFY',1968)", 124);
            script = script + Environment.NewLine + ScriptCompiled4;

            String ScriptCompiled5 = "Insert into dbo.MstTypeGroups (MstTypeGroupId,MstTypeGroupName,TypeId) Values (124,'DateRangeWithFY',1148)";
            script = script + Environment.NewLine + ScriptCompiled5;

            return script;
        }
        /// <summary>
        /// Release 2241 adds six type/group pairs, 1159 through 1164. It alternates
        /// MsttypeValidation and MStTypeGroupsValidation so that each MstType statement comes
        /// before its group statement in the script.
        /// </summary>
        private String Get2241VersionMstTypeScript(String script, String connectionString)
        {
            // The numeric suffix on each ScriptCompiled variable only names the fragment. The
            // order of the appends, not the suffix, decides the order of the statements.
            String ScriptCompiled = MsttypeValidation("Insert Into dbo.MstType(TypeId,TypeName) Values(1159,'Barcode Price Types')", 1159);
            script = script + Environment.NewLine + ScriptCompiled;

            String ScriptCompiled1 = MStTypeGroupsValidation("Insert into dbo.MstTypeGroups (MstTypeGroupId,MstTypeGroupName,TypeId) Values(1159, 'Barcode Price Types', 1159)", 1159);
            script = script + Environment.NewLine + ScriptCompiled1;

            String ScriptCompiled2 = MsttypeValidation("Insert into dbo.MstType(TypeId,TypeName) values (1160,'SubLedger')", 1160);
            script = script + Environment.NewLine + ScriptCompiled2;

            String ScriptCompiled3 = MStTypeGroupsValidation("Insert into dbo.MstTypeGroups (MstTypeGroupId,MstTypeGroupName,TypeId) Values(1160, 'SubLedger', 1160)", 1160);
            script = script + Environment.NewLine + ScriptCompiled3;

            String ScriptCompiled4 = MsttypeValidation("Insert into dbo.MstType(TypeId,TypeName) values (1161,'Hamali')",1161);
            script = script + Environment.NewLine + ScriptCompiled4;

            String ScriptCompiled5 = MStTypeGroupsValidation("Insert into dbo.MstTypeGroups (MstTypeGroupId,MstTypeGroupName,TypeId) Values(1161, 'Hamali', 1161)",1161);
            script = script + Environment.NewLine + ScriptCompiled5;

            String ScriptCompiled6 = MsttypeValidation("Insert Into dbo.MstType(TypeId,TypeName) Values(1162,'Followup Mode')", 1162);
            script = script + Environment.NewLine + ScriptCompiled6;

            String ScriptCompiled7 = MStTypeGroupsValidation("Insert into dbo.MstTypeGroups (MstTypeGroupId,MstTypeGroupName,TypeId) Values(1162, 'Followup Mode', 1162)", 1162);
            script = script + Environment.NewLine + ScriptCompiled7;

            String ScriptCompiled8 = MsttypeValidation("Insert Into dbo.MstType(TypeId,TypeName) Values(1163,'Followup Result')", 1163);
            script = script + Environment.NewLine + ScriptCompiled8;

            String ScriptCompiled9 = MStTypeGroupsValidation("Insert into dbo.MstTypeGroups (MstTypeGroupId,MstTypeGroupName,TypeId) Values(1163, 'Followup Result', 1163)", 1163);
            script = script + Environment.NewLine + ScriptCompiled9;

            String ScriptCompiled10 = MsttypeValidation("Insert Into dbo.MstType(TypeId,TypeName) Values(1164,'Followup Type')", 1164);
            script = script + Environment.NewLine + ScriptCompiled10;

            String ScriptCompiled11 = MStTypeGroupsValidation("Insert into dbo.MstTypeGroups (MstTypeGroupId,MstTypeGroupName,TypeId) Values(1164, 'Followup Type', 1164)", 1164);
            script = script + Environment.NewLine + ScriptCompiled11;
            return script;
        }
        /// <summary>
        /// Release 2238 adds type/group pairs for 1149, 1150 and 1151, each MstType statement
        /// followed by its MstTypeGroups statement.
        /// </summary>
        private String Get2238VersionMstTypeScript(String script, String connectionString)
        {
            // The id 1149 appears in the VALUES list and as the key argument in both calls, and
            // all four must agree.
            String ScriptCompiled1 = MsttypeValidation("Insert Into dbo.MstType(TypeId,TypeName) Values(1149,'Product Fits')", 1149);
            script = script + Environment.NewLine + ScriptCompiled1;
            String ScriptCompiled2 = MStTypeGroupsValidation("Insert into dbo.MstTypeGroups (MstTypeGroupId,MstTypeGroupName,TypeId) Values(1149, 'Product Fits', 1149)", 1149);
            script = script + Environment.NewLine + ScriptCompiled2;

            String ScriptCompiled3 = MsttypeValidation("Insert into dbo.MstType(TypeId,TypeName) values (1150,'Product Fashions')", 1150);
            script = script + Environment.NewLine + ScriptCompiled3;
            String ScriptCompiled4 = MStTypeGroupsValidation("Insert into dbo.MstTypeGroups (MstTypeGroupId,MstTypeGroupName,TypeId) Values(1150, 'Product Fashions', 1150)", 1150);
            script = script + Environment.NewLine + ScriptCompiled4;

            String ScriptCompiled5 = MsttypeValidation("Insert into dbo.MstType(TypeId,TypeName) values (1151,'Product Patterns')", 1151);
            script = script + Environment.NewLine + ScriptCompiled5;
            String ScriptCompiled6 = MStTypeGroupsValidation("Insert into dbo.MstTypeGroups (MstTypeGroupId,MstTypeGroupName,TypeId) Values(1151, 'Product Patterns', 1151)", 1151);
            script = script + Environment.NewLine + ScriptCompiled6;
            return script;
        }
        /// <summary>
        /// Release 2234 adds type/group pairs for 1972 and 1973, in that order.
        /// </summary>
        private String Get2234VersionMstTypeScript(String script, String connectionString)
        {
            // The key argument 1972 repeats the TypeId in the insert text. Changing one without
            // the other makes the SQL and its key disagree.
            String ScriptCompiled1 = MsttypeValidation("Insert Into dbo.MstType(TypeId,TypeName) Values(1972,'Debit Note Reason')", 1972);
            script = script + Environment.NewLine + ScriptCompiled1;
            String ScriptCompiled2 = MStTypeGroupsValidation("Insert into dbo.MstTypeGroups (MstTypeGroupId,MstTypeGroupName,TypeId) Values(1972, 'Debit Note Reason', 1972)",1972);
            script = script + Environment.NewLine + ScriptCompiled2;

            String ScriptCompiled3 = MsttypeValidation("Insert into dbo.MstType(TypeId,TypeName) values (1973,'Import Status')", 1973);
            script = script + Environment.NewLine + ScriptCompiled3;
            String ScriptCompiled4 = MStTypeGroupsValidation("Insert into dbo.MstTypeGroups (MstTypeGroupId,MstTypeGroupName,TypeId) Values(1973, 'Import Status', 1973)",1973);
            script = script + Environment.NewLine + ScriptCompiled4;
            return script;
        }
        /// <summary>
        /// Release 2233 adds six type/group pairs: 701, 122, 123, 1970, 1971 and 1969. Statement
        /// order follows the code rather than the ids, so 1969 is emitted last.
        /// </summary>
        private String Get2233VersionMstTypeScript(String script, String connectionString)
        {
            // Every pair here reuses one id for TypeId, MstTypeGroupId and both key arguments. For
            // example, 701 appears four times across these two calls.
            String ScriptCompiled1 = MsttypeValidation("Insert into dbo.MstType (TypeId,TypeName) Values(701, 'Customer Mst')", 701);
            script = script + Environment.NewLine + ScriptCompiled1;
            String ScriptCompiled2 = MStTypeGroupsValidation("Insert into dbo.MstTypeGroups (MstTypeGroupId,MstTypeGroupName,TypeId) Values(701, 'Customer Mst', 701)", 701);
            script = script + Environment.NewLine + ScriptCompiled2;

            // Names such as 'CYRARELBarcodeMst' are stored exactly as written in both the type row
            // and the group row.
            String ScriptCompiled3 = MsttypeValidation("Insert into dbo.MstType (TypeId,TypeName) Values(122, 'CYRARELBarcodeMst')", 122);
            script = script + Environment.NewLine + ScriptCompiled3;
            String ScriptCompiled4 = MStTypeGroupsValidation("Insert into dbo.MstTypeGroups (MstTypeGroupId,MstTypeGroupName,TypeId) Values(122, 'CYRARELBarcodeMst', 122)", 122);
            script = script + Environment.NewLine + ScriptCompiled4;

            String ScriptCompiled5 = MsttypeValidation("Insert into dbo.MstType (TypeId,TypeName) Values(123, 'CYRARELBarcodeMstDetailed')", 123);
            script = script + Environment.NewLine + ScriptCompiled5;
            String ScriptCompiled6 = MStTypeGroupsValidation("Insert into dbo.MstTypeGroups (MstTypeGroupId,MstTypeGroupName,TypeId) Values(123, 'CYRARELBarcodeMstDetailed', 123)", 123);
            script = script + Environment.NewLine + ScriptCompiled6;

            String ScriptCompiled7 = MsttypeValidation("Insert into dbo.MstType (TypeId,TypeName) Values(1970, 'Country Code')", 1970);
            script = script + Environment.NewLine + ScriptCompiled7;
            String ScriptCompiled8 = MStTypeGroupsValidation("Insert into dbo.MstTypeGroups (MstTypeGroupId,MstTypeGroupName,TypeId) Values(1970, 'Country Code', 1970)", 1970);
            script = script + Environment.NewLine + ScriptCompiled8;

            String ScriptCompiled9 = MsttypeValidation("Insert into dbo.MstType (TypeId,TypeName) Values(1971, 'Packaging Unit')", 1971);
            script = script + Environment.NewLine + ScriptCompiled9;
            String ScriptCompiled10 = MStTypeGroupsValidation("Insert into dbo.MstTypeGroups (MstTypeGroupId,MstTypeGroupName,TypeId) Values(1971, 'Packaging Unit', 1971)", 1971);
            script = script + Environment.NewLine + ScriptCompiled10;

            String ScriptCompiled11 = MsttypeValidation("Insert into dbo.MstType (TypeId,TypeName) Values(1969, 'Payment Method')", 1969);
            script = script + Environment.NewLine + ScriptCompiled11;
            String ScriptCompiled12 = MStTypeGroupsValidation("Insert into dbo.MstTypeGroups (MstTypeGroupId,MstTypeGroupName,TypeId) Values(1969, 'Payment Method', 1969)", 1969);
            script = script + Environment.NewLine + ScriptCompiled12;
            return script;
        }
    }
}
