/*
 * Builds a growing T-SQL upgrade script by appending one fixed block of schema changes per
 * release. Each Get…VersionTableScript method takes the script accumulated so far, adds a newline
 * and its own verbatim SQL string, and returns the longer string without touching a database. The
 * blocks create tables with identity keys and per-column default constraints, add or widen columns
 * and, in the 165 block, drop a list of tables and procedures. The blocks depend on one another:
 * the 164 block alters a table that only the 163 block creates, so that SQL succeeds only after
 * the 163 block has run.
 */
using System;

namespace InfinitySetup {
    public partial class TablesScript {
        /// <summary>
        /// Appends the 165 block to the incoming script and returns the result; a null script
        /// concatenates as empty in C#, so the result is then just a newline followed by this
        /// block.
        /// </summary>
        private string Get165VersionTableScript(string script) {
            // The statements carry no GO separators, so the whole block runs as one batch.
            // TEXTIMAGE_ON is allowed here only because InstrumentDetails is nvarchar(max); SQL
            // Server rejects it on a table with no large-value column. The unnamed ADD DEFAULT
            // clauses get system-generated constraint names. The drop statements have no existence
            // check, so each named table and procedure must exist when this block runs.
            string newScript = @" CREATE TABLE [dbo].[AutoFinanceReceiptsSettlements](
 [EntityId] [int] IDENTITY(1,1) NOT NULL,
 [MenuItemId] [int] NOT NULL,
 [TransId] [bigint] NOT NULL,
 [AgreementNo] [nvarchar](250) NOT NULL,
 [TotalBalance] [decimal](18, 6) NOT NULL,
 [PrincipalBalance] [decimal](18, 6) NOT NULL,
 [InterestBalance] [decimal](18, 6) NOT NULL,
 [PenaltyOrChargesBalance] [decimal](18, 6) NOT NULL,
 [SettlementAmount] [decimal](18, 6) NOT NULL,
 [PaymentAmount] [decimal](18, 6) NOT NULL,
 [Principal] [decimal](18, 6) NOT NULL,
 [Interest] [decimal](18, 6) NOT NULL,
 [PenaltyOrCharges] [decimal](18, 6) NOT NULL,
 [InstrumentNo] [nvarchar](250) NOT NULL,
 [InstrumentDate] [date] NOT NULL,
 [InstrumentDetails] [nvarchar](max) NOT NULL
 ) ON [PRIMARY] TEXTIMAGE_ON [PRIMARY]

 ALTER TABLE [dbo].[AutoFinanceReceiptsSettlements] ADD  DEFAULT ((0)) FOR [MenuItemId]
 ALTER TABLE [dbo].[AutoFinanceReceiptsSettlements] ADD  DEFAULT ((0)) FOR [TransId]
 ALTER TABLE [dbo].[AutoFinanceReceiptsSettlements] ADD  DEFAULT ('') FOR [AgreementNo]
 ALTER TABLE [dbo].[AutoFinanceReceiptsSettlements] ADD  DEFAULT ((0)) FOR [TotalBalance]
 ALTER TABLE [dbo].[AutoFinanceReceiptsSettlements] ADD  DEFAULT ((0)) FOR [PrincipalBalance]
 ALTER TABLE [dbo].[AutoFinanceReceiptsSettlements] ADD  DEFAULT ((0)) FOR [InterestBalance]
 ALTER TABLE [dbo].[AutoFinanceReceiptsSettlements] ADD  DEFAULT ((0)) FOR [PenaltyOrChargesBalance]
 ALTER TABLE [dbo].[AutoFinanceReceiptsSettlements] ADD  DEFAULT ((0)) FOR [SettlementAmount]
 ALTER TABLE [dbo].[AutoFinanceReceiptsSettlements] ADD  DEFAULT ((0)) FOR [PaymentAmount]
 ALTER TABLE [dbo].[AutoFinanceReceiptsSettlements] ADD  DEFAULT ((0)) FOR [Principal]
 ALTER TABLE [dbo].[AutoFinanceReceiptsSettlements] ADD  DEFAULT ((0)) FOR [Interest]
 ALTER TABLE [dbo].[AutoFinanceReceiptsSettlements] ADD  DEFAULT ((0)) FOR [PenaltyOrCharges]
 ALTER TABLE [dbo].[AutoFinanceReceiptsSettlements] ADD  DEFAULT ('') FOR [InstrumentNo]
 ALTER TABLE [dbo].[AutoFinanceReceiptsSettlements] ADD  DEFAULT (getdate()) FOR [InstrumentDate]
 ALTER TABLE [dbo].[AutoFinanceReceiptsSettlements] ADD  DEFAULT ('') FOR [InstrumentDetails]
 alter table dbo.AgreementsPenaltiesCharges Add InstallmentNo int default(0) not null 

 drop table dbo.MstAcademicTermPeriods 
 drop table dbo.MstClassPeriodsHeader 
 drop table dbo.MstAcademicYearTerms 
 drop table dbo.MstExamsHeader 
 drop table dbo.MstExamsApplicableExamTypes 
 drop table dbo.MstFeeComponentRoutes 
 drop table dbo.MstClassPreviousClass 
 drop table dbo.AllocateRoomstoExamsBody 
 drop table dbo.AllocationofClasswisePeriodsBody 
 drop table dbo.AssignFeeStructureSection 
 drop table dbo.AssignSubjectstoClassBody 
 drop table dbo.AllocationofTeacherstoSubjectsButtonHeader 
 drop table dbo.AllocationofTeacherstoSubjectsButtonBody 
 drop table dbo.AssignHolidaysBody 
 drop table dbo.AssignRoomNosToClassesBody 
 drop table dbo.AssignWeeklyTimeTableBody 
 drop table dbo.ScheduleClassandBreakPeriodsHeader 
 drop table dbo.ScheduleBreakPeriodsBody 
 drop table dbo.ClassPeriodsBody 
 drop table dbo.SubwiseStudentAttendanceDailyBody 
 drop table dbo.TransportationBody 
 drop table dbo.StudentAdmissionFeeStructure 
 drop procedure dbo.USP_AcademicPeriodsMst 
 drop procedure dbo.USP_MstAcademicTerms 
 drop procedure dbo.USP_MstClassPeriods 
 drop procedure dbo.USP_MstLateFeeStructure 
 drop procedure dbo.USP_MstExams 
 drop procedure dbo.USP_AllocateRoomstoExams 
 drop procedure dbo.USP_AssignClasswiseSubjectPeriods 
 drop procedure dbo.USP_AssignClasswiseSubjects 
 drop procedure dbo.USP_AssignClasswiseSubjecttoTeachers 
 drop procedure dbo.USP_AssignHolidaysUC 
 drop procedure dbo.USP_AssignRoomNosToClasses 
 drop procedure dbo.USP_AssignTimeTableToTeachers 
 drop procedure dbo.USP_AssignWeeklyTimeTable 
 drop procedure dbo.USP_ScheduleClassandBreakPeriods 
 drop procedure dbo.USP_SubWiseStudentAtnceDaily 
 drop procedure dbo.USP_SubWiseStudentAtncePeriodic 
 drop procedure dbo.USP_TransportationFee 
 drop procedure dbo.USP_GenerateFeeReceivables";

            // The newline puts this block on its own line after the last statement of the previous
            // block, in addition to the leading space inside the string.
            script = script + Environment.NewLine + newScript;

            // Returns a new string; the caller's original script string is not modified, so the
            // caller must use this return value.
            return script;
        }

        /// <summary>
        /// Adds a column to MstDiscStructureBody and creates MstGradeHeader, appending both to the
        /// incoming script.
        /// </summary>
        private string Get164VersionTableScript(string script) {
            // MstDiscStructureBody is created in the 163 block, so this ALTER fails unless that
            // block ran first. Because DiscPerQty is NOT NULL with a default, existing rows are
            // filled with 0 instead of the ALTER failing on a non-empty table.
            string newScript = @" Alter Table dbo.MstDiscStructureBody Add DiscPerQty decimal(12,6) default(0) Not Null
 CREATE TABLE [dbo].[MstGradeHeader](
 [EntityId] [int] IDENTITY(1,1) NOT NULL,
 [MenuItemId] [int] NOT NULL,
 [TransId] [bigint] NOT NULL,
 [MstId] [bigint] NOT NULL,
 [ProductId] [bigint] NOT NULL
 ) ON [PRIMARY]

 ALTER TABLE [dbo].[MstGradeHeader] ADD  DEFAULT ((0)) FOR [MenuItemId]
 ALTER TABLE [dbo].[MstGradeHeader] ADD  DEFAULT ((0)) FOR [TransId]
 ALTER TABLE [dbo].[MstGradeHeader] ADD  DEFAULT ((0)) FOR [MstId]
 ALTER TABLE [dbo].[MstGradeHeader] ADD  DEFAULT ((0)) FOR [ProductId]";

            // Same joining step as the other methods: previous script, newline, then this block.
            script = script + Environment.NewLine + newScript;

            return script;
        }

        /// <summary>
        /// Creates the header and body tables MstDiscStructureHeader and MstDiscStructureBody, with
        /// defaults of 0 on every column except the identity.
        /// </summary>
        private string Get163VersionTableScript(string script) {
            // MstDiscStructureBody must exist before the 164 block adds DiscPerQty to it. DiscRate
            // is decimal(12,6), which allows 6 digits before the point and 6 after, so
            // 123456.123456 fits and 1234567 overflows.
            string newScript = @" CREATE TABLE [dbo].[MstDiscStructureHeader](
 [EntityId] [int] IDENTITY(1,1) NOT NULL, 
 [MenuItemId] [int] NOT NULL,
 [TransId] [bigint] NOT NULL, 
 [MstId] [bigint] NOT NULL,
 [QtyBase] [int] NOT NULL
 ) ON [PRIMARY]

 ALTER TABLE [dbo].[MstDiscStructureHeader] ADD  DEFAULT ((0)) FOR [MenuItemId]
 ALTER TABLE [dbo].[MstDiscStructureHeader] ADD  DEFAULT ((0)) FOR [TransId]
 ALTER TABLE [dbo].[MstDiscStructureHeader] ADD  DEFAULT ((0)) FOR [MstId]
 ALTER TABLE [dbo].[MstDiscStructureHeader] ADD  DEFAULT ((0)) FOR [QtyBase]

 CREATE TABLE [dbo].[MstDiscStructureBody](
 [EntityId] [int] IDENTITY(1,1) NOT NULL,
 [MenuItemId] [int] NOT NULL,
 [TransId] [bigint] NOT NULL,
 [RNo] [int] NOT NULL,
 [MstId] [bigint] NOT NULL,
 [ItemId] [bigint] NOT NULL,
 [Qty] [int] NOT NULL,
 [DiscRate] [decimal](12, 6) NOT NULL
 ) ON [PRIMARY]

 ALTER TABLE [dbo].[MstDiscStructureBody] ADD  DEFAULT ((0)) FOR [MenuItemId]
 ALTER TABLE [dbo].[MstDiscStructureBody] ADD  DEFAULT ((0)) FOR [TransId]
 ALTER TABLE [dbo].[MstDiscStructureBody] ADD  DEFAULT ((0)) FOR [RNo]
 ALTER TABLE [dbo].[MstDiscStructureBody] ADD  DEFAULT ((0)) FOR [MstId]
 ALTER TABLE [dbo].[MstDiscStructureBody] ADD  DEFAULT ((0)) FOR [ItemId]
 ALTER TABLE [dbo].[MstDiscStructureBody] ADD  DEFAULT ((0)) FOR [Qty]
 ALTER TABLE [dbo].[MstDiscStructureBody] ADD  DEFAULT ((0)) FOR [DiscRate]";

            // Appends the block with a newline, leaving the earlier text unchanged at the front.
            script = script + Environment.NewLine + newScript;

            return script;
        }

        /// <summary>
        /// Appends a single statement that adds EDMRate to MstBaseUnit.
        /// </summary>
        private string Get161VersionTableScript(string script) {
            // With Default(0) and NOT NULL on an existing table, every row already present gets
            // EDMRate = 0.
            string newScript = @" Alter table dbo.MstBaseUnit Add EDMRate decimal(18,6) Default(0) NOT NULL";

            // Same newline join as the other methods.
            script = script + Environment.NewLine + newScript;

            return script;
        }

        /// <summary>
        /// Widens several rate and amount columns to decimal(18,6), adds a percentage column to
        /// MstBOM and creates MstAdhocCost.
        /// </summary>
        private string Get159VersionTableScript(string script) {
            // Alter Column to decimal(18,6) NOT NULL fails if any existing row holds NULL in that
            // column or a value with more than 12 integer digits; for example, 1234567890123.5
            // cannot be stored. Percentage uses decimal(12,6), so it holds at most 999999.999999.
            // Each MstAdhocCost column except the identity gets a default of 0.
            string newScript = @" Alter table dbo.MstRates Alter Column Rate decimal(18,6) NOT NULL 
 Alter table dbo.MstRates Alter Column MRP decimal(18,6) NOT NULL 
 Alter table dbo.Collection Alter Column CreditVoucherAmount decimal(18,6) NOT NULL 
 Alter table dbo.Header Alter Column ExchangeRate decimal(18,6) NOT NULL 
 Alter table dbo.MstPreferences Alter Column CreditLimit decimal(18,6) NOT NULL 
 Alter table dbo.ProductBarcodes Alter Column Rate decimal(18,6) NOT NULL 
 Alter table dbo.ProductBarcodeSales Alter Column Rate decimal(18,6) NOT NULL 
 Alter table dbo.Products Alter Column Rate decimal(18,6) NOT NULL 
 Alter table dbo.Products Alter  Column MRP decimal(18,6) NOT NULL 

 ALTER TABLE [dbo].[MstBOM] ADD Percentage [decimal](12,6)  DEFAULT (0) NOT NULL 

 CREATE TABLE [dbo].[MstAdhocCost](
 [EntityId] [int] IDENTITY(1,1) NOT NULL,
 [MenuItemId] [int] NOT NULL,
 [TransId] [bigint] NOT NULL,
 [RNo] [int] NOT NULL, 
 [MstId] [bigint] NOT NULL,
 [ComponentId] [bigint] NOT NULL,
 [WeightLoss] [decimal](18, 6) NOT NULL,
 [StackHeight] [decimal](18, 6) NOT NULL,
 [Cost] [decimal](18, 6) NOT NULL,
 [CalcOnUnit] [int] NOT NULL
 ) ON [PRIMARY]
 ALTER TABLE [dbo].[MstAdhocCost] ADD  DEFAULT ((0)) FOR [MenuItemId]
 ALTER TABLE [dbo].[MstAdhocCost] ADD  DEFAULT ((0)) FOR [TransId]
 ALTER TABLE [dbo].[MstAdhocCost] ADD  DEFAULT ((0)) FOR [RNo]
 ALTER TABLE [dbo].[MstAdhocCost] ADD  DEFAULT ((0)) FOR [MstId]
 ALTER TABLE [dbo].[MstAdhocCost] ADD  DEFAULT ((0)) FOR [ComponentId]
 ALTER TABLE [dbo].[MstAdhocCost] ADD  DEFAULT ((0)) FOR [WeightLoss]
 ALTER TABLE [dbo].[MstAdhocCost] ADD  DEFAULT ((0)) FOR [StackHeight]
 ALTER TABLE [dbo].[MstAdhocCost] ADD  DEFAULT ((0)) FOR [Cost]
 ALTER TABLE [dbo].[MstAdhocCost] ADD  DEFAULT ((0)) FOR [CalcOnUnit] ";

            // Joins the incoming script and this block with a newline.
            script = script + Environment.NewLine + newScript;

            return script;
        }

        /// <summary>
        /// Creates EduStudentSectionTransfer, giving every column except the identity a default of
        /// 0.
        /// </summary>
        private string Get158VersionTableScript(string script) {
            // IDENTITY(1,1) numbers EntityId from 1 upward in steps of 1. The table has no
            // large-value column, so it is placed ON [PRIMARY] without TEXTIMAGE_ON.
            string newScript = @" CREATE TABLE [dbo].[EduStudentSectionTransfer](
 [EntityId] [int] IDENTITY(1,1) NOT NULL,
 [MenuItemId] [int] NOT NULL,
 [TransId] [bigint] NOT NULL,
 [AcademicYearId] [bigint] NOT NULL,
 [StudentId] [bigint] NOT NULL,
 [ClassId] [bigint] NOT NULL,
 [SectionId] [bigint] NOT NULL,
 [ToSectionId] [bigint] NOT NULL
 ) ON [PRIMARY]

 ALTER TABLE [dbo].[EduStudentSectionTransfer] ADD  DEFAULT ((0)) FOR [MenuItemId]
 ALTER TABLE [dbo].[EduStudentSectionTransfer] ADD  DEFAULT ((0)) FOR [TransId]
 ALTER TABLE [dbo].[EduStudentSectionTransfer] ADD  DEFAULT ((0)) FOR [AcademicYearId]
 ALTER TABLE [dbo].[EduStudentSectionTransfer] ADD  DEFAULT ((0)) FOR [StudentId]
 ALTER TABLE [dbo].[EduStudentSectionTransfer] ADD  DEFAULT ((0)) FOR [ClassId]
 ALTER TABLE [dbo].[EduStudentSectionTransfer] ADD  DEFAULT ((0)) FOR [SectionId]
 ALTER TABLE [dbo].[EduStudentSectionTransfer] ADD  DEFAULT ((0)) FOR [ToSectionId] ";

            // Appends after a newline and returns the combined text below.
            script = script + Environment.NewLine + newScript;

            return script;
        }

        /// <summary>
        /// Appends one statement that adds a DOJ date-time column to MstCurrentAcademicInfo.
        /// </summary>
        private string Get157VersionTableScript(string script) {
            // getdate() is evaluated once when the ALTER runs, so every existing row receives the
            // date and time of the upgrade rather than a real value.
            string newScript = @" Alter Table dbo.MstCurrentAcademicInfo Add [DOJ] [datetime] DEFAULT (getdate()) NOT NULL ";

            // Same newline join as the other methods.
            script = script + Environment.NewLine + newScript;

            return script;
        }

        /// <summary>
        /// Creates AutoCustomerData, MstClassApplicableSubjects, MstClassHolidayList and
        /// EducationTeacherWiseTimeTable, each with defaults on all non-identity columns.
        /// </summary>
        private string Get156VersionTableScript(string script) {
            // AutoCustomerData and EducationTeacherWiseTimeTable use TEXTIMAGE_ON because they
            // hold nvarchar(max) and xml columns; the other two tables have none and omit it.
            // getdate() defaults on the date columns keep only the date part, because date drops
            // the time. TeacherPeriodsData defaults to an empty string, which SQL Server accepts
            // as an empty xml value.
            string newScript = @" CREATE TABLE [dbo].[AutoCustomerData](
 [EntityId] [int] IDENTITY(1,1) NOT NULL,
 [MenuItemId] [int] NOT NULL,
 [TransId] [bigint] NOT NULL,
 [Name] [nvarchar](250) NOT NULL,
 [Address] [nvarchar](max) NOT NULL,
 [MobileNo] [nvarchar](250) NOT NULL,
 [MakeOfTheCar] [nvarchar](250) NOT NULL,
 [YearOfManufacture] [int] NOT NULL,
 [DateOfPurchase] [date] NOT NULL,
 [VehicleNo] [nvarchar](250) NOT NULL,
 [InsuranceCompanyName] [nvarchar](250) NOT NULL,
 [InsurancePolicyDate] [date] NOT NULL,
 [InsuranceExpiryDate] [date] NOT NULL
 ) ON [PRIMARY] TEXTIMAGE_ON [PRIMARY]

 ALTER TABLE [dbo].[AutoCustomerData] ADD  DEFAULT ((0)) FOR [MenuItemId]
 ALTER TABLE [dbo].[AutoCustomerData] ADD  DEFAULT ((0)) FOR [TransId]
 ALTER TABLE [dbo].[AutoCustomerData] ADD  DEFAULT ('') FOR [Name]
 ALTER TABLE [dbo].[AutoCustomerData] ADD  DEFAULT ('') FOR [Address]
 ALTER TABLE [dbo].[AutoCustomerData] ADD  DEFAULT ('') FOR [MobileNo]
 ALTER TABLE [dbo].[AutoCustomerData] ADD  DEFAULT ('') FOR [MakeOfTheCar]
 ALTER TABLE [dbo].[AutoCustomerData] ADD  DEFAULT ((0)) FOR [YearOfManufacture]
 ALTER TABLE [dbo].[AutoCustomerData] ADD  DEFAULT (getdate()) FOR [DateOfPurchase]
 ALTER TABLE [dbo].[AutoCustomerData] ADD  DEFAULT ('') FOR [VehicleNo]
 ALTER TABLE [dbo].[AutoCustomerData] ADD  DEFAULT ('') FOR [InsuranceCompanyName]
 ALTER TABLE [dbo].[AutoCustomerData] ADD  DEFAULT (getdate()) FOR [InsurancePolicyDate]
 ALTER TABLE [dbo].[AutoCustomerData] ADD  DEFAULT (getdate()) FOR [InsuranceExpiryDate]

 CREATE TABLE [dbo].[MstClassApplicableSubjects](
 [EntityId] [int] IDENTITY(1,1) NOT NULL,
 [MenuItemId] [int] NOT NULL,
 [TransId] [bigint] NOT NULL,
 [MstId] [bigint] NOT NULL,
 [RNo] [int] NOT NULL,
 [SubjectId] [bigint] NOT NULL,
 [Description] [nvarchar](250) NOT NULL
 ) ON [PRIMARY]

 ALTER TABLE [dbo].[MstClassApplicableSubjects] ADD  DEFAULT ((0)) FOR [MenuItemId]
 ALTER TABLE [dbo].[MstClassApplicableSubjects] ADD  DEFAULT ((0)) FOR [TransId]
 ALTER TABLE [dbo].[MstClassApplicableSubjects] ADD  DEFAULT ((0)) FOR [MstId]
 ALTER TABLE [dbo].[MstClassApplicableSubjects] ADD  DEFAULT ((0)) FOR [RNo]
 ALTER TABLE [dbo].[MstClassApplicableSubjects] ADD  DEFAULT ((0)) FOR [SubjectId]
 ALTER TABLE [dbo].[MstClassApplicableSubjects] ADD  DEFAULT ('') FOR [Description]

 CREATE TABLE [dbo].[MstClassHolidayList](
 [EntityId] [int] IDENTITY(1,1) NOT NULL,
 [MenuItemId] [int] NOT NULL,
 [TransId] [bigint] NOT NULL,
 [MstId] [bigint] NOT NULL,
 [HolidayListId] [bigint] NOT NULL
 ) ON [PRIMARY]

 ALTER TABLE [dbo].[MstClassHolidayList] ADD  DEFAULT ((0)) FOR [MenuItemId]
 ALTER TABLE [dbo].[MstClassHolidayList] ADD  DEFAULT ((0)) FOR [TransId]
 ALTER TABLE [dbo].[MstClassHolidayList] ADD  DEFAULT ((0)) FOR [MstId]
 ALTER TABLE [dbo].[MstClassHolidayList] ADD  DEFAULT ((0)) FOR [HolidayListId]

 CREATE TABLE [dbo].[EducationTeacherWiseTimeTable](
 [EntityId] [int] IDENTITY(1,1) NOT NULL,
 [MenuItemId] [int] NOT NULL,
 [TransId] [bigint] NOT NULL,
 [TeacherPeriodsData] [xml] NOT NULL
 ) ON [PRIMARY] TEXTIMAGE_ON [PRIMARY]

 ALTER TABLE [dbo].[EducationTeacherWiseTimeTable] ADD  DEFAULT ((0)) FOR [MenuItemId]
 ALTER TABLE [dbo].[EducationTeacherWiseTimeTable] ADD  DEFAULT ((0)) FOR [TransId]
 ALTER TABLE [dbo].[EducationTeacherWiseTimeTable] ADD  DEFAULT ('') FOR [TeacherPeriodsData] ";

            // Joins the previous script and this block with a newline.
            script = script + Environment.NewLine + newScript;

            // Returns the full accumulated script, ending with this block.
            return script;
        }
    }
}
