/*
 * Builds SQL Server schema-change text for numbered release steps between 157 and 167, with one
 * private method per step. Each method takes the script built so far, appends a line break and its
 * own fixed T-SQL fragment, and returns the longer string. Nothing is executed here, and the
 * methods share no state. A caller that passes each result into the next call collects the
 * fragments in call order, so the call order sets the order in which the statements run. The
 * fragments create tables with per-column defaults, add or retype columns, and in step 165 drop
 * tables and procedures.
 */
using System;
using System.Net.NetworkInformation;

namespace ReleaseUpdateLib.Helpers
{
    public partial class TablesScriptHelper
    {
        #region 167 VersionUpdate

        /// <summary>
        /// Appends step 167: a PartNo2 column on three barcode tables and a new type for
        /// ProductMarginDetails.Margin. The fragment is plain DDL with no existence checks, so
        /// running it twice against one database fails at the first ADD, because PartNo2 would
        /// already exist.
        /// </summary>
        private string Get167VersionTableScript(string script)
        {
            // Each PartNo2 is NOT NULL with an empty-string default. SQL Server fills existing
            // rows with that default when the column is added, which is what allows a NOT NULL
            // column on a table that already has rows. As decimal(18,6), Margin holds up to 12
            // digits before the point and 6 after, e.g. 999999999999.999999. The ALTER fails if
            // any row holds NULL or a stored value does not fit that range.
            string versionUpdate167 = ""
                + " Alter table dbo.UniqueProductBarcodes Add PartNo2 nvarchar(250) Default('') NOT NULL" + Environment.NewLine
                + " Alter table dbo.ProductBarcodes Add PartNo2 nvarchar(250) Default('') NOT NULL" + Environment.NewLine
                + " Alter table dbo.ProductBarcodeSales Add PartNo2 nvarchar(250) Default('') NOT NULL" + Environment.NewLine
                + " Alter table dbo.ProductMarginDetails Alter Column Margin decimal(18,6) NOT NULL"
                ;

            // Every fragment in this file ends without a line break, so this leading break keeps
            // the new fragment off the last line of the incoming script. If script is null, C#
            // concatenation treats it as empty, and the result starts with a line break.
            script = script + Environment.NewLine + versionUpdate167;
            // Strings are immutable, so the caller's string is unchanged; only this return value
            // carries the appended fragment.
            return script;
        }

        #endregion



        #region 166 VersionUpdate

        /// <summary>
        /// Appends step 166: tables AutoChassisNoInfo and UniqueAutoChassisNos, then a change of
        /// MarksObtained and MarksAfterGrace to decimal(12,6), which holds six digits on each side
        /// of the point, up to 999999.999999. Before the type change, the fragment drops each
        /// column's default constraint, because SQL Server will not change a column's data type
        /// while a default is bound to it. No default is added back, so inserts into that table
        /// must then supply both values.
        /// </summary>
        private string Get166VersionTableScript(string script)
        {
            // Each table is created first and then given one unnamed DEFAULT per column through
            // separate ALTER TABLE statements, which must follow the CREATE because they name the
            // new table. Numbers default to 0 and text to ''. ManufacturingDate defaults to
            // getdate() stored as a date, so it gets today's date with no time. EntityId is an
            // identity counting 1, 2, 3 upward and needs no default. TEXTIMAGE_ON [PRIMARY] is
            // used only for the first table, because SQL Server accepts it only when a large-value
            // column exists, here Narration nvarchar(max).
            string versionUpdate166 = ""
                + " CREATE TABLE [dbo].[AutoChassisNoInfo]( " + Environment.NewLine
                + " [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine
                + " [MenuItemId] [int] NOT NULL, " + Environment.NewLine
                + " [TransId] [bigint] NOT NULL, " + Environment.NewLine
                + " [RNo] [int] NOT NULL, " + Environment.NewLine
                + " [ModelId] [bigint] NOT NULL, " + Environment.NewLine
                + " [ChassisNo] [nvarchar](250) NOT NULL, " + Environment.NewLine
                + " [EngNo] [nvarchar](250) NOT NULL, " + Environment.NewLine
                + " [KeyNo] [nvarchar](250) NOT NULL, " + Environment.NewLine
                + " [ManufacturingDate] [date] NOT NULL, " + Environment.NewLine
                + " [BatteryNo] [nvarchar](250) NOT NULL, " + Environment.NewLine
                + " [WheelType] [nvarchar](250) NOT NULL, " + Environment.NewLine
                + " [Disc] [int] NOT NULL, " + Environment.NewLine
                + " [AutoStart] [int] NOT NULL, " + Environment.NewLine
                + " [ReceivedQty] [decimal](12, 6) NOT NULL, " + Environment.NewLine
                + " [IssuedQty] [decimal](12, 6) NOT NULL, " + Environment.NewLine
                + " [AgainstTransId] [bigint] NOT NULL, " + Environment.NewLine
                + " [RefRNo] [int] NOT NULL, " + Environment.NewLine
                + " [Narration] [nvarchar](max) NOT NULL " + Environment.NewLine
                + " ) ON [PRIMARY] TEXTIMAGE_ON [PRIMARY] " + Environment.NewLine

                + " ALTER TABLE [dbo].[AutoChassisNoInfo] ADD  DEFAULT ((0)) FOR [MenuItemId] " + Environment.NewLine
                + " ALTER TABLE [dbo].[AutoChassisNoInfo] ADD  DEFAULT ((0)) FOR [TransId] " + Environment.NewLine
                + " ALTER TABLE [dbo].[AutoChassisNoInfo] ADD  DEFAULT ((0)) FOR [RNo] " + Environment.NewLine
                + " ALTER TABLE [dbo].[AutoChassisNoInfo] ADD  DEFAULT ((0)) FOR [ModelId] " + Environment.NewLine
                + " ALTER TABLE [dbo].[AutoChassisNoInfo] ADD  DEFAULT ('') FOR [ChassisNo] " + Environment.NewLine
                + " ALTER TABLE [dbo].[AutoChassisNoInfo] ADD  DEFAULT ('') FOR [EngNo] " + Environment.NewLine
                + " ALTER TABLE [dbo].[AutoChassisNoInfo] ADD  DEFAULT ('') FOR [KeyNo] " + Environment.NewLine
                + " ALTER TABLE [dbo].[AutoChassisNoInfo] ADD  DEFAULT (getdate()) FOR [ManufacturingDate] " + Environment.NewLine
                + " ALTER TABLE [dbo].[AutoChassisNoInfo] ADD  DEFAULT ('') FOR [BatteryNo] " + Environment.NewLine
                + " ALTER TABLE [dbo].[AutoChassisNoInfo] ADD  DEFAULT ('') FOR [WheelType] " + Environment.NewLine
                + " ALTER TABLE [dbo].[AutoChassisNoInfo] ADD  DEFAULT ((0)) FOR [Disc] " + Environment.NewLine
                + " ALTER TABLE [dbo].[AutoChassisNoInfo] ADD  DEFAULT ((0)) FOR [AutoStart] " + Environment.NewLine
                + " ALTER TABLE [dbo].[AutoChassisNoInfo] ADD  DEFAULT ((0)) FOR [ReceivedQty] " + Environment.NewLine
                + " ALTER TABLE [dbo].[AutoChassisNoInfo] ADD  DEFAULT ((0)) FOR [IssuedQty] " + Environment.NewLine
                + " ALTER TABLE [dbo].[AutoChassisNoInfo] ADD  DEFAULT ((0)) FOR [AgainstTransId] " + Environment.NewLine
                + " ALTER TABLE [dbo].[AutoChassisNoInfo] ADD  DEFAULT ((0)) FOR [RefRNo] " + Environment.NewLine
                + " ALTER TABLE [dbo].[AutoChassisNoInfo] ADD  DEFAULT ('') FOR [Narration] " + Environment.NewLine

                + " CREATE TABLE [dbo].[UniqueAutoChassisNos]( " + Environment.NewLine
                + " [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine
                + " [ChassisNo] [nvarchar](250) NOT NULL, " + Environment.NewLine
                + " [ModelId] [bigint] NOT NULL, " + Environment.NewLine
                + " [ColorId] [bigint] NOT NULL, " + Environment.NewLine
                + " [SizeId] [bigint] NOT NULL, " + Environment.NewLine
                + " [VehicleTypeId] [bigint] NOT NULL, " + Environment.NewLine
                + " [MakeId] [bigint] NOT NULL, " + Environment.NewLine
                + " [EngNo] [nvarchar](250) NOT NULL, " + Environment.NewLine
                + " [KeyNo] [nvarchar](250) NOT NULL, " + Environment.NewLine
                + " [ManufacturingDate] [date] NOT NULL, " + Environment.NewLine
                + " [BatteryNo] [nvarchar](250) NOT NULL, " + Environment.NewLine
                + " [WheelType] [nvarchar](250) NOT NULL, " + Environment.NewLine
                + " [Disc] [int] NOT NULL, " + Environment.NewLine
                + " [AutoStart] [int] NOT NULL, " + Environment.NewLine
                + " [Qty] [decimal](12, 6) NOT NULL, " + Environment.NewLine
                + " [Rate] [decimal](18, 6) NOT NULL " + Environment.NewLine
                + " ) ON [PRIMARY] " + Environment.NewLine

                + " ALTER TABLE [dbo].[UniqueAutoChassisNos] ADD  DEFAULT ('') FOR [ChassisNo] " + Environment.NewLine
                + " ALTER TABLE [dbo].[UniqueAutoChassisNos] ADD  DEFAULT ((0)) FOR [ModelId] " + Environment.NewLine
                + " ALTER TABLE [dbo].[UniqueAutoChassisNos] ADD  DEFAULT ((0)) FOR [ColorId] " + Environment.NewLine
                + " ALTER TABLE [dbo].[UniqueAutoChassisNos] ADD  DEFAULT ((0)) FOR [SizeId] " + Environment.NewLine
                + " ALTER TABLE [dbo].[UniqueAutoChassisNos] ADD  DEFAULT ((0)) FOR [VehicleTypeId] " + Environment.NewLine
                + " ALTER TABLE [dbo].[UniqueAutoChassisNos] ADD  DEFAULT ((0)) FOR [MakeId] " + Environment.NewLine
                + " ALTER TABLE [dbo].[UniqueAutoChassisNos] ADD  DEFAULT ('') FOR [EngNo] " + Environment.NewLine
                + " ALTER TABLE [dbo].[UniqueAutoChassisNos] ADD  DEFAULT ('') FOR [KeyNo] " + Environment.NewLine
                + " ALTER TABLE [dbo].[UniqueAutoChassisNos] ADD  DEFAULT (getdate()) FOR [ManufacturingDate] " + Environment.NewLine
                + " ALTER TABLE [dbo].[UniqueAutoChassisNos] ADD  DEFAULT ('') FOR [BatteryNo] " + Environment.NewLine
                + " ALTER TABLE [dbo].[UniqueAutoChassisNos] ADD  DEFAULT ('') FOR [WheelType] " + Environment.NewLine
                + " ALTER TABLE [dbo].[UniqueAutoChassisNos] ADD  DEFAULT ((0)) FOR [Disc] " + Environment.NewLine
                + " ALTER TABLE [dbo].[UniqueAutoChassisNos] ADD  DEFAULT ((0)) FOR [AutoStart] " + Environment.NewLine
                + " ALTER TABLE [dbo].[UniqueAutoChassisNos] ADD  DEFAULT ((0)) FOR [Qty] " + Environment.NewLine
                + " ALTER TABLE [dbo].[UniqueAutoChassisNos] ADD  DEFAULT ((0)) FOR [Rate]" + Environment.NewLine

                + " DECLARE @ObjectName NVARCHAR(100) " + Environment.NewLine
                + " SELECT @ObjectName = OBJECT_NAME([default_object_id]) FROM SYS.COLUMNS " + Environment.NewLine
                + " WHERE [object_id] = OBJECT_ID('[dbo].[MarksEntrySubjectWiseBody]') AND [name] = 'MarksObtained'; " + Environment.NewLine
                + " EXEC('ALTER TABLE [dbo].[MarksEntrySubjectWiseBody] DROP CONSTRAINT ' + @ObjectName) " + Environment.NewLine

                + " DECLARE @ObjectName1 NVARCHAR(100) " + Environment.NewLine
                + " SELECT @ObjectName1 = OBJECT_NAME([default_object_id]) FROM SYS.COLUMNS " + Environment.NewLine
                + " WHERE [object_id] = OBJECT_ID('[dbo].[MarksEntrySubjectWiseBody]') AND [name] = 'MarksAfterGrace'; " + Environment.NewLine
                + " EXEC('ALTER TABLE [dbo].[MarksEntrySubjectWiseBody] DROP CONSTRAINT ' + @ObjectName1) " + Environment.NewLine

                + " Alter table dbo.MarksEntrySubjectWiseBody Alter Column MarksAfterGrace decimal(12,6) Not Null " + Environment.NewLine
                + " Alter table dbo.MarksEntrySubjectWiseBody Alter Column MarksObtained decimal(12,6) Not Null "

                ;

            // The fragment has no GO separators. If it runs as one batch, both DECLAREs share one
            // scope, so the second variable has to be @ObjectName1, since declaring @ObjectName
            // twice in one batch is an error. The constraint names are read from
            // sys.columns.default_object_id because unnamed defaults get system-generated names
            // that can differ between databases. If a column has no default, that lookup leaves
            // the variable NULL.
            script = script + Environment.NewLine + versionUpdate166;
            return script;
        }

        #endregion

        #region 165 VersionUpdate

        /// <summary>
        /// Appends step 165: a settlements table for finance receipts, an InstallmentNo column on
        /// AgreementsPenaltiesCharges, and the removal of a set of tables and stored procedures.
        /// Each DROP names its object with no existence check, so it raises an error when that
        /// object is not present in the target database.
        /// </summary>
        private string Get165VersionTableScript(string script)
        {
            // The settlements table stores every amount as decimal(18,6) with a 0 default.
            // InstrumentDate defaults to today's date, and InstrumentDetails is nvarchar(max),
            // which is what permits the TEXTIMAGE_ON clause. InstallmentNo is added NOT NULL with
            // default 0, so every existing agreement row receives 0 when the column appears.
            string versionUpdate165 = ""
                + " CREATE TABLE [dbo].[AutoFinanceReceiptsSettlements]( " + Environment.NewLine
                + " [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine
                + " [MenuItemId] [int] NOT NULL, " + Environment.NewLine
                + " [TransId] [bigint] NOT NULL, " + Environment.NewLine
                + " [AgreementNo] [nvarchar](250) NOT NULL, " + Environment.NewLine
                + " [TotalBalance] [decimal](18, 6) NOT NULL, " + Environment.NewLine
                + " [PrincipalBalance] [decimal](18, 6) NOT NULL, " + Environment.NewLine
                + " [InterestBalance] [decimal](18, 6) NOT NULL, " + Environment.NewLine
                + " [PenaltyOrChargesBalance] [decimal](18, 6) NOT NULL, " + Environment.NewLine
                + " [SettlementAmount] [decimal](18, 6) NOT NULL, " + Environment.NewLine
                + " [PaymentAmount] [decimal](18, 6) NOT NULL, " + Environment.NewLine
                + " [Principal] [decimal](18, 6) NOT NULL, " + Environment.NewLine
                + " [Interest] [decimal](18, 6) NOT NULL, " + Environment.NewLine
                + " [PenaltyOrCharges] [decimal](18, 6) NOT NULL, " + Environment.NewLine
                + " [InstrumentNo] [nvarchar](250) NOT NULL, " + Environment.NewLine
                + " [InstrumentDate] [date] NOT NULL, " + Environment.NewLine
                + " [InstrumentDetails] [nvarchar](max) NOT NULL " + Environment.NewLine
                + " ) ON [PRIMARY] TEXTIMAGE_ON [PRIMARY] " + Environment.NewLine + Environment.NewLine

                + " ALTER TABLE [dbo].[AutoFinanceReceiptsSettlements] ADD  DEFAULT ((0)) FOR [MenuItemId] " + Environment.NewLine
                + " ALTER TABLE [dbo].[AutoFinanceReceiptsSettlements] ADD  DEFAULT ((0)) FOR [TransId] " + Environment.NewLine
                + " ALTER TABLE [dbo].[AutoFinanceReceiptsSettlements] ADD  DEFAULT ('') FOR [AgreementNo] " + Environment.NewLine
                + " ALTER TABLE [dbo].[AutoFinanceReceiptsSettlements] ADD  DEFAULT ((0)) FOR [TotalBalance] " + Environment.NewLine
                + " ALTER TABLE [dbo].[AutoFinanceReceiptsSettlements] ADD  DEFAULT ((0)) FOR [PrincipalBalance] " + Environment.NewLine
                + " ALTER TABLE [dbo].[AutoFinanceReceiptsSettlements] ADD  DEFAULT ((0)) FOR [InterestBalance] " + Environment.NewLine
                + " ALTER TABLE [dbo].[AutoFinanceReceiptsSettlements] ADD  DEFAULT ((0)) FOR [PenaltyOrChargesBalance] " + Environment.NewLine
                + " ALTER TABLE [dbo].[AutoFinanceReceiptsSettlements] ADD  DEFAULT ((0)) FOR [SettlementAmount] " + Environment.NewLine
                + " ALTER TABLE [dbo].[AutoFinanceReceiptsSettlements] ADD  DEFAULT ((0)) FOR [PaymentAmount] " + Environment.NewLine
                + " ALTER TABLE [dbo].[AutoFinanceReceiptsSettlements] ADD  DEFAULT ((0)) FOR [Principal] " + Environment.NewLine
                + " ALTER TABLE [dbo].[AutoFinanceReceiptsSettlements] ADD  DEFAULT ((0)) FOR [Interest] " + Environment.NewLine
                + " ALTER TABLE [dbo].[AutoFinanceReceiptsSettlements] ADD  DEFAULT ((0)) FOR [PenaltyOrCharges] " + Environment.NewLine
                + " ALTER TABLE [dbo].[AutoFinanceReceiptsSettlements] ADD  DEFAULT ('') FOR [InstrumentNo] " + Environment.NewLine
                + " ALTER TABLE [dbo].[AutoFinanceReceiptsSettlements] ADD  DEFAULT (getdate()) FOR [InstrumentDate] " + Environment.NewLine
                + " ALTER TABLE [dbo].[AutoFinanceReceiptsSettlements] ADD  DEFAULT ('') FOR [InstrumentDetails] " + Environment.NewLine

                + " alter table dbo.AgreementsPenaltiesCharges Add InstallmentNo int default(0) not null " + Environment.NewLine + Environment.NewLine

                + " drop table dbo.MstAcademicTermPeriods " + Environment.NewLine

                + " drop table dbo.MstClassPeriodsHeader " + Environment.NewLine
                + " drop table dbo.MstAcademicYearTerms " + Environment.NewLine
                + " drop table dbo.MstExamsHeader " + Environment.NewLine
                + " drop table dbo.MstExamsApplicableExamTypes " + Environment.NewLine
                + " drop table dbo.MstFeeComponentRoutes " + Environment.NewLine
                + " drop table dbo.MstClassPreviousClass " + Environment.NewLine
                + " drop table dbo.AllocateRoomstoExamsBody " + Environment.NewLine
                + " drop table dbo.AllocationofClasswisePeriodsBody " + Environment.NewLine
                + " drop table dbo.AssignFeeStructureSection " + Environment.NewLine
                + " drop table dbo.AssignSubjectstoClassBody " + Environment.NewLine
                + " drop table dbo.AllocationofTeacherstoSubjectsButtonHeader " + Environment.NewLine
                + " drop table dbo.AllocationofTeacherstoSubjectsButtonBody " + Environment.NewLine
                + " drop table dbo.AssignHolidaysBody " + Environment.NewLine
                + " drop table dbo.AssignRoomNosToClassesBody " + Environment.NewLine
                + " drop table dbo.AssignWeeklyTimeTableBody " + Environment.NewLine
                + " drop table dbo.ScheduleClassandBreakPeriodsHeader " + Environment.NewLine
                + " drop table dbo.ScheduleBreakPeriodsBody " + Environment.NewLine
                + " drop table dbo.ClassPeriodsBody " + Environment.NewLine
                + " drop table dbo.SubwiseStudentAttendanceDailyBody " + Environment.NewLine
                + " drop table dbo.TransportationBody " + Environment.NewLine
                + " drop table dbo.StudentAdmissionFeeStructure " + Environment.NewLine

                + " drop procedure dbo.USP_AcademicPeriodsMst " + Environment.NewLine
                + " drop procedure dbo.USP_MstAcademicTerms " + Environment.NewLine
                + " drop procedure dbo.USP_MstClassPeriods " + Environment.NewLine
                + " drop procedure dbo.USP_MstLateFeeStructure " + Environment.NewLine
                + " drop procedure dbo.USP_MstExams " + Environment.NewLine
                + " drop procedure dbo.USP_AllocateRoomstoExams " + Environment.NewLine
                + " drop procedure dbo.USP_AssignClasswiseSubjectPeriods " + Environment.NewLine
                + " drop procedure dbo.USP_AssignClasswiseSubjects " + Environment.NewLine
                + " drop procedure dbo.USP_AssignClasswiseSubjecttoTeachers " + Environment.NewLine
                + " drop procedure dbo.USP_AssignHolidaysUC " + Environment.NewLine
                + " drop procedure dbo.USP_AssignRoomNosToClasses " + Environment.NewLine
                + " drop procedure dbo.USP_AssignTimeTableToTeachers " + Environment.NewLine
                + " drop procedure dbo.USP_AssignWeeklyTimeTable " + Environment.NewLine
                + " drop procedure dbo.USP_ScheduleClassandBreakPeriods " + Environment.NewLine
                + " drop procedure dbo.USP_SubWiseStudentAtnceDaily " + Environment.NewLine
                + " drop procedure dbo.USP_SubWiseStudentAtncePeriodic " + Environment.NewLine
                + " drop procedure dbo.USP_TransportationFee " + Environment.NewLine
                + " drop procedure dbo.USP_GenerateFeeReceivables"

                ;

            // Even this long fragment ends without a trailing line break, like the others, so
            // whatever is appended next depends on its own leading break.
            script = script + Environment.NewLine + versionUpdate165;
            return script;
        }
        #endregion


        #region 164 VersionUpdate

        /// <summary>
        /// Appends step 164: a DiscPerQty column on MstDiscStructureBody and a new MstGradeHeader
        /// table. The ALTER needs MstDiscStructureBody to exist, and the step 163 fragment is what
        /// creates it. When both run against one database, step 163's fragment must therefore come
        /// earlier in the combined script.
        /// </summary>
        private string Get164VersionTableScript(string script)
        {
            // DiscPerQty is decimal(12,6), so it allows at most six integer digits, e.g. 123456.5,
            // and its 0 default fills rows already in the table. MstGradeHeader has the same
            // opening columns as MstDiscStructureHeader: identity EntityId, then MenuItemId,
            // TransId and MstId. Each non-identity column gets a 0 default in a separate statement
            // after creation.
            string versionUpdate164 = ""
                + " Alter Table dbo.MstDiscStructureBody Add DiscPerQty decimal(12,6) default(0) Not Null" + Environment.NewLine

                + " CREATE TABLE [dbo].[MstGradeHeader]( " + Environment.NewLine
                + " [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine
                + " [MenuItemId] [int] NOT NULL, " + Environment.NewLine
                + " [TransId] [bigint] NOT NULL, " + Environment.NewLine
                + " [MstId] [bigint] NOT NULL, " + Environment.NewLine
                + " [ProductId] [bigint] NOT NULL " + Environment.NewLine
                + " ) ON [PRIMARY] " + Environment.NewLine + Environment.NewLine

                + " ALTER TABLE [dbo].[MstGradeHeader] ADD  DEFAULT ((0)) FOR [MenuItemId] " + Environment.NewLine
                + " ALTER TABLE [dbo].[MstGradeHeader] ADD  DEFAULT ((0)) FOR [TransId] " + Environment.NewLine
                + " ALTER TABLE [dbo].[MstGradeHeader] ADD  DEFAULT ((0)) FOR [MstId] " + Environment.NewLine
                + " ALTER TABLE [dbo].[MstGradeHeader] ADD  DEFAULT ((0)) FOR [ProductId]"

                ;

            // The doubled line breaks inside the fragment only separate groups of statements for
            // reading; SQL Server treats them as whitespace.
            script = script + Environment.NewLine + versionUpdate164;
            return script;
        }

        #endregion

        #region 163 VersionUpdate

        /// <summary>
        /// Appends step 163: a header table and a body table for discount structures, with a 0
        /// default on every non-identity column. Each table is created with no existence check, so
        /// the same fragment appearing twice in one script makes the second CREATE fail.
        /// </summary>
        private string Get163VersionTableScript(string script)
        {
            // The body's Qty is int, while the quantity columns in steps 165 and 166 are decimal.
            // A value such as 2.5 written into Qty through implicit conversion is therefore
            // truncated to 2. DiscRate is decimal(12,6), so it allows up to six integer digits.
            string versionUpdate163 = ""
                + " CREATE TABLE [dbo].[MstDiscStructureHeader]( " + Environment.NewLine
                + " [EntityId] [int] IDENTITY(1,1) NOT NULL,  " + Environment.NewLine
                + " [MenuItemId] [int] NOT NULL, " + Environment.NewLine
                + " [TransId] [bigint] NOT NULL,  " + Environment.NewLine
                + " [MstId] [bigint] NOT NULL, " + Environment.NewLine
                + " [QtyBase] [int] NOT NULL " + Environment.NewLine
                + " ) ON [PRIMARY] " + Environment.NewLine + Environment.NewLine

                + " ALTER TABLE [dbo].[MstDiscStructureHeader] ADD  DEFAULT ((0)) FOR [MenuItemId] " + Environment.NewLine
                + " ALTER TABLE [dbo].[MstDiscStructureHeader] ADD  DEFAULT ((0)) FOR [TransId] " + Environment.NewLine
                + " ALTER TABLE [dbo].[MstDiscStructureHeader] ADD  DEFAULT ((0)) FOR [MstId] " + Environment.NewLine
                + " ALTER TABLE [dbo].[MstDiscStructureHeader] ADD  DEFAULT ((0)) FOR [QtyBase] " + Environment.NewLine + Environment.NewLine

                + " CREATE TABLE [dbo].[MstDiscStructureBody]( " + Environment.NewLine
                + " [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine
                + " [MenuItemId] [int] NOT NULL, " + Environment.NewLine
                + " [TransId] [bigint] NOT NULL, " + Environment.NewLine
                + " [RNo] [int] NOT NULL, " + Environment.NewLine
                + " [MstId] [bigint] NOT NULL, " + Environment.NewLine
                + " [ItemId] [bigint] NOT NULL, " + Environment.NewLine
                + " [Qty] [int] NOT NULL, " + Environment.NewLine
                + " [DiscRate] [decimal](12, 6) NOT NULL " + Environment.NewLine
                + " ) ON [PRIMARY] " + Environment.NewLine + Environment.NewLine

                + " ALTER TABLE [dbo].[MstDiscStructureBody] ADD  DEFAULT ((0)) FOR [MenuItemId] " + Environment.NewLine
                + " ALTER TABLE [dbo].[MstDiscStructureBody] ADD  DEFAULT ((0)) FOR [TransId] " + Environment.NewLine
                + " ALTER TABLE [dbo].[MstDiscStructureBody] ADD  DEFAULT ((0)) FOR [RNo] " + Environment.NewLine
                + " ALTER TABLE [dbo].[MstDiscStructureBody] ADD  DEFAULT ((0)) FOR [MstId] " + Environment.NewLine
                + " ALTER TABLE [dbo].[MstDiscStructureBody] ADD  DEFAULT ((0)) FOR [ItemId] " + Environment.NewLine
                + " ALTER TABLE [dbo].[MstDiscStructureBody] ADD  DEFAULT ((0)) FOR [Qty] " + Environment.NewLine
                + " ALTER TABLE [dbo].[MstDiscStructureBody] ADD  DEFAULT ((0)) FOR [DiscRate]"

                ;

            // Neither table declares a foreign key or otherwise refers to the other in this SQL.
            // Their relative order inside the fragment therefore does not matter, but each DEFAULT
            // statement must stay after the CREATE for its own table.
            script = script + Environment.NewLine + versionUpdate163;
            return script;
        }

        #endregion

        #region 161 VersionUpdate

        /// <summary>
        /// Appends step 161, a single statement that adds EDMRate to MstBaseUnit.
        /// </summary>
        private string Get161VersionTableScript(string script)
        {
            // EDMRate is decimal(18,6), the same range used for the step 159 rate columns. Because
            // it is NOT NULL with default 0, existing rows get 0 when the column is added.
            string versionUpdate161 = ""
                + " Alter table dbo.MstBaseUnit Add EDMRate decimal(18,6) Default(0) NOT NULL";

            // A one-statement fragment still gets the leading break, which keeps one statement per
            // line in the combined script.
            script = script + Environment.NewLine + versionUpdate161;
            return script;
        }

        #endregion

        #region 159 VersionUpdate

        /// <summary>
        /// Appends step 159: retyping of rate, price and amount columns to decimal(18,6), a
        /// Percentage column on MstBOM, and a new MstAdhocCost table. Each Alter Column repeats NOT
        /// NULL because ALTER COLUMN applies the nullability written in the statement. Leaving it
        /// out would normally make the column nullable.
        /// </summary>
        private string Get159VersionTableScript(string script)
        {
            // Any of these ALTERs fails if a row holds NULL or a stored value has more than 12
            // digits before the point, for example 1234567890123.5. Percentage is added as
            // decimal(12,6) with default 0, so existing BOM rows read 0. In MstAdhocCost,
            // WeightLoss, StackHeight and Cost are decimal(18,6), CalcOnUnit is int, and every
            // column except the identity EntityId gets a 0 default.
            string versionUpdate159 = ""
                + " Alter table dbo.MstRates Alter Column Rate decimal(18,6) NOT NULL " + Environment.NewLine
                + " Alter table dbo.MstRates Alter Column MRP decimal(18,6) NOT NULL " + Environment.NewLine
                + " Alter table dbo.Collection Alter Column CreditVoucherAmount decimal(18,6) NOT NULL " + Environment.NewLine
                + " Alter table dbo.Header Alter Column ExchangeRate decimal(18,6) NOT NULL " + Environment.NewLine
                + " Alter table dbo.MstPreferences Alter Column CreditLimit decimal(18,6) NOT NULL " + Environment.NewLine
                + " Alter table dbo.ProductBarcodes Alter Column Rate decimal(18,6) NOT NULL " + Environment.NewLine
                + " Alter table dbo.ProductBarcodeSales Alter Column Rate decimal(18,6) NOT NULL " + Environment.NewLine
                + " Alter table dbo.Products Alter Column Rate decimal(18,6) NOT NULL " + Environment.NewLine
                + " Alter table dbo.Products Alter  Column MRP decimal(18,6) NOT NULL " + Environment.NewLine + Environment.NewLine

                + " ALTER TABLE [dbo].[MstBOM] ADD Percentage [decimal](12,6)  DEFAULT (0) NOT NULL " + Environment.NewLine + Environment.NewLine

                + " CREATE TABLE [dbo].[MstAdhocCost]( " + Environment.NewLine
                + " [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine
                + " [MenuItemId] [int] NOT NULL, " + Environment.NewLine
                + " [TransId] [bigint] NOT NULL, " + Environment.NewLine
                + " [RNo] [int] NOT NULL, " + Environment.NewLine
                + " [MstId] [bigint] NOT NULL, " + Environment.NewLine
                + " [ComponentId] [bigint] NOT NULL, " + Environment.NewLine
                + " [WeightLoss] [decimal](18, 6) NOT NULL, " + Environment.NewLine
                + " [StackHeight] [decimal](18, 6) NOT NULL, " + Environment.NewLine
                + " [Cost] [decimal](18, 6) NOT NULL, " + Environment.NewLine
                + " [CalcOnUnit] [int] NOT NULL " + Environment.NewLine
                + " ) ON [PRIMARY] " + Environment.NewLine
                + " ALTER TABLE [dbo].[MstAdhocCost] ADD  DEFAULT ((0)) FOR [MenuItemId] " + Environment.NewLine
                + " ALTER TABLE [dbo].[MstAdhocCost] ADD  DEFAULT ((0)) FOR [TransId] " + Environment.NewLine
                + " ALTER TABLE [dbo].[MstAdhocCost] ADD  DEFAULT ((0)) FOR [RNo] " + Environment.NewLine
                + " ALTER TABLE [dbo].[MstAdhocCost] ADD  DEFAULT ((0)) FOR [MstId] " + Environment.NewLine
                + " ALTER TABLE [dbo].[MstAdhocCost] ADD  DEFAULT ((0)) FOR [ComponentId] " + Environment.NewLine
                + " ALTER TABLE [dbo].[MstAdhocCost] ADD  DEFAULT ((0)) FOR [WeightLoss] " + Environment.NewLine
                + " ALTER TABLE [dbo].[MstAdhocCost] ADD  DEFAULT ((0)) FOR [StackHeight] " + Environment.NewLine
                + " ALTER TABLE [dbo].[MstAdhocCost] ADD  DEFAULT ((0)) FOR [Cost] " + Environment.NewLine
                + " ALTER TABLE [dbo].[MstAdhocCost] ADD  DEFAULT ((0)) FOR [CalcOnUnit] "

                ;

            // The MstBOM change and the MstAdhocCost statements touch different tables, so their
            // relative order does not matter. Only the MstAdhocCost defaults depend on its CREATE
            // having run first.
            script = script + Environment.NewLine + versionUpdate159;
            return script;
        }

        #endregion



        #region 158 VersionUpdate

        /// <summary>
        /// Appends step 158: an EduStudentSectionTransfer table in which every column apart from
        /// the identity EntityId is a NOT NULL id with a 0 default. An insert that names only some
        /// of these columns stores 0 in the rest.
        /// </summary>
        private string Get158VersionTableScript(string script)
        {
            // The seven ALTER statements add unnamed defaults with system-generated names.
            // Changing the type of any of these columns later requires looking up and dropping
            // that default first, as the step 166 fragment does for its mark columns.
            string versionUpdate158 = ""
                + " CREATE TABLE [dbo].[EduStudentSectionTransfer]( " + Environment.NewLine
                + " [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine
                + " [MenuItemId] [int] NOT NULL, " + Environment.NewLine
                + " [TransId] [bigint] NOT NULL, " + Environment.NewLine
                + " [AcademicYearId] [bigint] NOT NULL, " + Environment.NewLine
                + " [StudentId] [bigint] NOT NULL, " + Environment.NewLine
                + " [ClassId] [bigint] NOT NULL, " + Environment.NewLine
                + " [SectionId] [bigint] NOT NULL, " + Environment.NewLine
                + " [ToSectionId] [bigint] NOT NULL " + Environment.NewLine
                + " ) ON [PRIMARY] " + Environment.NewLine + Environment.NewLine

                + " ALTER TABLE [dbo].[EduStudentSectionTransfer] ADD  DEFAULT ((0)) FOR [MenuItemId] " + Environment.NewLine
                + " ALTER TABLE [dbo].[EduStudentSectionTransfer] ADD  DEFAULT ((0)) FOR [TransId] " + Environment.NewLine
                + " ALTER TABLE [dbo].[EduStudentSectionTransfer] ADD  DEFAULT ((0)) FOR [AcademicYearId] " + Environment.NewLine
                + " ALTER TABLE [dbo].[EduStudentSectionTransfer] ADD  DEFAULT ((0)) FOR [StudentId] " + Environment.NewLine
                + " ALTER TABLE [dbo].[EduStudentSectionTransfer] ADD  DEFAULT ((0)) FOR [ClassId] " + Environment.NewLine
                + " ALTER TABLE [dbo].[EduStudentSectionTransfer] ADD  DEFAULT ((0)) FOR [SectionId] " + Environment.NewLine
                + " ALTER TABLE [dbo].[EduStudentSectionTransfer] ADD  DEFAULT ((0)) FOR [ToSectionId] "

                ;

            script = script + Environment.NewLine + versionUpdate158;
            return script;
        }

        #endregion

        #region 157 VersionUpdate

        /// <summary>
        /// Appends step 157, a single statement that adds a DOJ column to MstCurrentAcademicInfo.
        /// </summary>
        private string Get157VersionTableScript(string script)
        {
            // DOJ is datetime with default getdate(). Rows already present when the column is
            // added therefore all get the server's current date and time at that moment, and later
            // rows inserted without a DOJ get their own insert time.
            string versionUpdate157 = ""
                + " Alter Table dbo.MstCurrentAcademicInfo Add [DOJ] [datetime] DEFAULT (getdate()) NOT NULL "
                ;

            // As with the other steps, the fragment is placed on its own line after the incoming
            // script, and the input string itself is left unchanged.
            script = script + Environment.NewLine + versionUpdate157;
            return script;
        }

        #endregion
    }
}
