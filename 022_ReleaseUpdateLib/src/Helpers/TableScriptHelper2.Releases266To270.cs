/*
 * Builds T-SQL text that creates tables for releases 266 and 270 but does not run it; the text is
 * only returned. Each table block is a CREATE TABLE followed by ALTER TABLE ... ADD DEFAULT
 * statements joined with Environment.NewLine. That block is passed with the bracketed table name
 * to TableConstraintValidation, and the result plus a newline is appended to a running script. The
 * public version methods take a caller's script and append a newline and the release's sub-table
 * script. The order of concatenation is the order in which the statements appear in the final
 * text.
 */
using System;
using System.Data.SqlClient;
using System.Windows;

namespace ReleaseUpdateLib.Helpers
{
    public partial class TableScriptHelper2
    {

        /// <summary>
        /// Appends seven table blocks in a fixed order: HospDoctorPrescribedInvestigations,
        /// HospDoctorPrescribedMedicines, HospMstDoctors, MstDoctorFees, MstQualification,
        /// IRHeader, IRBody. Every block gets the same treatment: its raw text goes through
        /// TableConstraintValidation, and a newline follows. So the result is seven processed
        /// blocks, each ending in Environment.NewLine. The bracketed name passed in must match the
        /// name inside the CREATE TABLE text.
        /// </summary>
        private string Get270VersionSubTablesScript2()
        {
            // Starts empty so the first append yields just the first processed block, with no
            // leading separator.
            string script = string.Empty;
            #region HospDoctorPrescribedInvestigations Table

            // Every fragment begins with a space and ends with a space plus a newline, so tokens
            // never run together when the pieces are joined. The ALTER statements follow the
            // CREATE with only newlines between them, not semicolons, which T-SQL accepts within
            // one batch. EntityId is IDENTITY(1,1), so the server fills it from 1 upward. Every
            // other column is NOT NULL and has a default, so an INSERT that omits one gets 0 or an
            // empty string instead of failing.
            string hospDoctorPrescribedInvestigationsScript1 = " CREATE TABLE [dbo].[HospDoctorPrescribedInvestigations]( " + System.Environment.NewLine +
" 	[EntityId] [int] IDENTITY(1,1) NOT NULL, " + System.Environment.NewLine +
" 	[MenuItemId] [int] NOT NULL, " + System.Environment.NewLine +
" 	[TransId] [bigint] NOT NULL, " + System.Environment.NewLine +
" 	[RNo] [int] NOT NULL, " + System.Environment.NewLine +
" 	[DoctorId] [bigint] NOT NULL, " + System.Environment.NewLine +
" 	[PatientId] [bigint] NOT NULL, " + System.Environment.NewLine +
" 	[InvestigationId] [bigint] NOT NULL, " + System.Environment.NewLine +
" 	[InvestigationDetails] [nvarchar](250) NOT NULL " + System.Environment.NewLine +
" ) ON [PRIMARY] " + System.Environment.NewLine +
" ALTER TABLE [dbo].[HospDoctorPrescribedInvestigations] ADD  DEFAULT ((0)) FOR [MenuItemId] " + System.Environment.NewLine +
" ALTER TABLE [dbo].[HospDoctorPrescribedInvestigations] ADD  DEFAULT ((0)) FOR [TransId] " + System.Environment.NewLine +
" ALTER TABLE [dbo].[HospDoctorPrescribedInvestigations] ADD  DEFAULT ((0)) FOR [RNo] " + System.Environment.NewLine +
" ALTER TABLE [dbo].[HospDoctorPrescribedInvestigations] ADD  DEFAULT ((0)) FOR [DoctorId] " + System.Environment.NewLine +
" ALTER TABLE [dbo].[HospDoctorPrescribedInvestigations] ADD  DEFAULT ((0)) FOR [PatientId] " + System.Environment.NewLine +
" ALTER TABLE [dbo].[HospDoctorPrescribedInvestigations] ADD  DEFAULT ((0)) FOR [InvestigationId] " + System.Environment.NewLine +
" ALTER TABLE [dbo].[HospDoctorPrescribedInvestigations] ADD  DEFAULT ('') FOR [InvestigationDetails] ";

            // The table name is passed in the same [dbo].[...] bracketed form used inside the
            // CREATE text.
            script = script + TableConstraintValidation("[dbo].[HospDoctorPrescribedInvestigations]", hospDoctorPrescribedInvestigationsScript1)+Environment.NewLine;
            #endregion

            #region HospDoctorPrescribedMedicines Table

            // Qty is decimal(12,2): ten digits before the point and two after, so 1234567890.99
            // fits but 12345678901 overflows. Its default is 0.0 rather than 0, though both store
            // 0.00 in this type.
            string hospDoctorPrescribedMedicinesScript1 = " CREATE TABLE [dbo].[HospDoctorPrescribedMedicines]( " + System.Environment.NewLine +
" [EntityId] [int] IDENTITY(1,1) NOT NULL, " + System.Environment.NewLine +
" [MenuItemId] [int] NOT NULL, " + System.Environment.NewLine +
" [TransId] [bigint] NOT NULL, " + System.Environment.NewLine +
" [RNo] [int] NOT NULL, " + System.Environment.NewLine +
" 	[DoctorId] [bigint] NOT NULL, " + System.Environment.NewLine +
" 	[PatientId] [bigint] NOT NULL, " + System.Environment.NewLine +
" 	[MedicineId] [bigint] NOT NULL, " + System.Environment.NewLine +
" 	[Qty] [decimal](12, 2) NOT NULL, " + System.Environment.NewLine +
" 	[MedicineDetails] [nvarchar](250) NOT NULL " + System.Environment.NewLine +
" ) ON [PRIMARY] " + System.Environment.NewLine +
" ALTER TABLE [dbo].[HospDoctorPrescribedMedicines] ADD  DEFAULT ((0)) FOR [MenuItemId] " + System.Environment.NewLine +
" ALTER TABLE [dbo].[HospDoctorPrescribedMedicines] ADD  DEFAULT ((0)) FOR [TransId] " + System.Environment.NewLine +
" ALTER TABLE [dbo].[HospDoctorPrescribedMedicines] ADD  DEFAULT ((0)) FOR [RNo] " + System.Environment.NewLine +
" ALTER TABLE [dbo].[HospDoctorPrescribedMedicines] ADD  DEFAULT ((0)) FOR [DoctorId] " + System.Environment.NewLine +
" ALTER TABLE [dbo].[HospDoctorPrescribedMedicines] ADD  DEFAULT ((0)) FOR [PatientId] " + System.Environment.NewLine +
" ALTER TABLE [dbo].[HospDoctorPrescribedMedicines] ADD  DEFAULT ((0)) FOR [MedicineId] " + System.Environment.NewLine +
" ALTER TABLE [dbo].[HospDoctorPrescribedMedicines] ADD  DEFAULT ((0.0)) FOR [Qty] " + System.Environment.NewLine +
" ALTER TABLE [dbo].[HospDoctorPrescribedMedicines] ADD  DEFAULT ('') FOR [MedicineDetails] ";

            // Second block; its text lands right after the first block's trailing newline.
            script = script + TableConstraintValidation("[dbo].[HospDoctorPrescribedMedicines]", hospDoctorPrescribedMedicinesScript1)+Environment.NewLine;

            #endregion

            #region HospMstDoctors Table

            // ImagePath is nvarchar(max), which SQL Server stores as large-value data. That is why
            // the CREATE names TEXTIMAGE_ON [PRIMARY]. SQL Server rejects TEXTIMAGE_ON on a table
            // with no such column, so changing ImagePath to a bounded length requires dropping
            // that clause too.
            string hospMstDoctorsScript1 = " CREATE TABLE [dbo].[HospMstDoctors]( " + System.Environment.NewLine +
" 	[EntityId] [int] IDENTITY(1,1) NOT NULL, " + System.Environment.NewLine +
" 	[MenuItemId] [int] NOT NULL, " + System.Environment.NewLine +
" 	[TransId] [bigint] NOT NULL, " + System.Environment.NewLine +
" 	[MstId] [bigint] NOT NULL, " + System.Environment.NewLine +
" 	[EmployeeTypeId] [bigint] NOT NULL, " + System.Environment.NewLine +
" [DepartmentId] [bigint] NOT NULL, " + System.Environment.NewLine +
" 	[DesignationId] [bigint] NOT NULL, " + System.Environment.NewLine +
" 	[SpecializationId] [bigint] NOT NULL, " + System.Environment.NewLine +
" 	[ShiftId] [bigint] NOT NULL, " + System.Environment.NewLine +
" 	[ImagePath] [nvarchar](max) NOT NULL " + System.Environment.NewLine +
" ) ON [PRIMARY] TEXTIMAGE_ON [PRIMARY] " + System.Environment.NewLine +
" ALTER TABLE [dbo].[HospMstDoctors] ADD  DEFAULT ((0)) FOR [MenuItemId] " + System.Environment.NewLine +
" ALTER TABLE [dbo].[HospMstDoctors] ADD  DEFAULT ((0)) FOR [TransId] " + System.Environment.NewLine +
" ALTER TABLE [dbo].[HospMstDoctors] ADD  DEFAULT ((0)) FOR [MstId] " + System.Environment.NewLine +
" ALTER TABLE [dbo].[HospMstDoctors] ADD  DEFAULT ((0)) FOR [EmployeeTypeId] " + System.Environment.NewLine +
" ALTER TABLE [dbo].[HospMstDoctors] ADD  DEFAULT ((0)) FOR [DepartmentId] " + System.Environment.NewLine +
" ALTER TABLE [dbo].[HospMstDoctors] ADD  DEFAULT ((0)) FOR [DesignationId] " + System.Environment.NewLine +
" ALTER TABLE [dbo].[HospMstDoctors] ADD  DEFAULT ((0)) FOR [SpecializationId] " + System.Environment.NewLine +
" ALTER TABLE [dbo].[HospMstDoctors] ADD  DEFAULT ((0)) FOR [ShiftId] " + System.Environment.NewLine +
" ALTER TABLE [dbo].[HospMstDoctors] ADD  DEFAULT ('') FOR [ImagePath] ";

            // Third block, appended with the same helper call and newline as the others.
            script = script + TableConstraintValidation("[dbo].[HospMstDoctors]", hospMstDoctorsScript1)+Environment.NewLine;

            #endregion

            #region MstDoctorFees Table

            // EffectiveFrom is a date column defaulting to getdate(). An insert that omits it
            // stores the server's current date, with the time part dropped by the date type.
            string mstDoctorFeesScript1 = " CREATE TABLE [dbo].[MstDoctorFees]( " + System.Environment.NewLine +
" 	[EntityId] [int] IDENTITY(1,1) NOT NULL, " + System.Environment.NewLine +
" 	[MenuItemId] [int] NOT NULL, " + System.Environment.NewLine +
" 	[TransId] [bigint] NOT NULL, " + System.Environment.NewLine +
" 	[MstId] [bigint] NOT NULL, " + System.Environment.NewLine +
" 	[RNo] [int] NOT NULL, " + System.Environment.NewLine +
" 	[EffectiveFrom] [date] NOT NULL, " + System.Environment.NewLine +
" 	[Amount] [decimal](12, 2) NOT NULL " + System.Environment.NewLine +
" ) ON [PRIMARY] " + System.Environment.NewLine +
" ALTER TABLE [dbo].[MstDoctorFees] ADD  DEFAULT ((0)) FOR [MenuItemId] " + System.Environment.NewLine +
" ALTER TABLE [dbo].[MstDoctorFees] ADD  DEFAULT ((0)) FOR [TransId] " + System.Environment.NewLine +
" ALTER TABLE [dbo].[MstDoctorFees] ADD  DEFAULT ((0)) FOR [MstId] " + System.Environment.NewLine +
" ALTER TABLE [dbo].[MstDoctorFees] ADD  DEFAULT ((0)) FOR [RNo] " + System.Environment.NewLine +
" ALTER TABLE [dbo].[MstDoctorFees] ADD  DEFAULT (getdate()) FOR [EffectiveFrom] " + System.Environment.NewLine +
" ALTER TABLE [dbo].[MstDoctorFees] ADD  DEFAULT ((0.0)) FOR [Amount] ";

            // Fourth block.
            script = script + TableConstraintValidation("[dbo].[MstDoctorFees]", mstDoctorFeesScript1)+Environment.NewLine;

            #endregion

            #region MstQualification Table

            // Year is a plain int with default 0, so an omitted year reads back as 0 rather than
            // NULL.
            string mstQualificationScript1 = " CREATE TABLE [dbo].[MstQualification]( " + System.Environment.NewLine +
" 	[EntityId] [int] IDENTITY(1,1) NOT NULL, " + System.Environment.NewLine +
" 	[MenuItemId] [int] NOT NULL, " + System.Environment.NewLine +
" 	[TransId] [bigint] NOT NULL, " + System.Environment.NewLine +
" [MstId] [bigint] NOT NULL, " + System.Environment.NewLine +
" 	[RNo] [int] NOT NULL, " + System.Environment.NewLine +
" 	[Qualification] [nvarchar](250) NOT NULL, " + System.Environment.NewLine +
" 	[University] [nvarchar](250) NOT NULL, " + System.Environment.NewLine +
" 	[Year] [int] NOT NULL " + System.Environment.NewLine +
" ) ON [PRIMARY] " + System.Environment.NewLine +
" ALTER TABLE [dbo].[MstQualification] ADD  DEFAULT ((0)) FOR [MenuItemId] " + System.Environment.NewLine +
" ALTER TABLE [dbo].[MstQualification] ADD  DEFAULT ((0)) FOR [TransId] " + System.Environment.NewLine +
" ALTER TABLE [dbo].[MstQualification] ADD  DEFAULT ((0)) FOR [MstId] " + System.Environment.NewLine +
" ALTER TABLE [dbo].[MstQualification] ADD  DEFAULT ((0)) FOR [RNo] " + System.Environment.NewLine +
" ALTER TABLE [dbo].[MstQualification] ADD  DEFAULT ('') FOR [Qualification] " + System.Environment.NewLine +
" ALTER TABLE [dbo].[MstQualification] ADD  DEFAULT ('') FOR [University] " + System.Environment.NewLine +
" ALTER TABLE [dbo].[MstQualification] ADD  DEFAULT ((0)) FOR [Year] ";

            // Fifth block.
            script = script + TableConstraintValidation("[dbo].[MstQualification]", mstQualificationScript1)+Environment.NewLine;

            #endregion

            #region IRHeader

            // Total, Cash, Card and Balance are decimal(12,6): six digits before the point and six
            // after, so the largest value is 999999.999999. Date and DeliveryDate both default to
            // getdate(), while DeliveryTime is text defaulting to an empty string. Nothing here
            // ties Balance to the other amounts; the table only stores what it is given.
            string irHeaderScript1 = " CREATE TABLE [dbo].[IRHeader]( " + System.Environment.NewLine +
" 	[EntityId] [int] IDENTITY(1,1) NOT NULL, " + System.Environment.NewLine +
" 	[MenuItemId] [int] NOT NULL, " + System.Environment.NewLine +
" 	[TransId] [bigint] NOT NULL, " + System.Environment.NewLine +
" 	[Date] [date] NOT NULL, " + System.Environment.NewLine +
" [BranchId] [bigint] NOT NULL, " + System.Environment.NewLine +
" [PriceListId] [bigint] NOT NULL, " + System.Environment.NewLine +
" [RegistrationNo] [nvarchar](250) NOT NULL, " + System.Environment.NewLine +
" 	[PatientName] [nvarchar](250) NOT NULL, " + System.Environment.NewLine +
" 	[MobileNo] [nvarchar](250) NOT NULL, " + System.Environment.NewLine +
" 	[GenderId] [bigint] NOT NULL, " + System.Environment.NewLine +
" [Age] [int] NOT NULL, " + System.Environment.NewLine +
" 	[Address1] [nvarchar](250) NOT NULL, " + System.Environment.NewLine +
" [Address2] [nvarchar](250) NOT NULL, " + System.Environment.NewLine +
" 	[ReferedById] [bigint] NOT NULL, " + System.Environment.NewLine +
" 	[DeliveryDate] [date] NOT NULL, " + System.Environment.NewLine +
" 	[DeliveryTime] [nvarchar](250) NOT NULL, " + System.Environment.NewLine +
" 	[TechnicianId] [bigint] NOT NULL, " + System.Environment.NewLine +
" 	[Remarks] [nvarchar](250) NOT NULL, " + System.Environment.NewLine +
" 	[Total] [decimal](12, 6) NOT NULL, " + System.Environment.NewLine +
" 	[Cash] [decimal](12, 6) NOT NULL, " + System.Environment.NewLine +
" 	[Card] [decimal](12, 6) NOT NULL, " + System.Environment.NewLine +
" 	[Balance] [decimal](12, 6) NOT NULL " + System.Environment.NewLine +
" ) ON [PRIMARY] " + System.Environment.NewLine +
" ALTER TABLE [dbo].[IRHeader] ADD  DEFAULT ((0)) FOR [MenuItemId] " + System.Environment.NewLine +
" ALTER TABLE [dbo].[IRHeader] ADD  DEFAULT ((0)) FOR [TransId] " + System.Environment.NewLine +
" ALTER TABLE [dbo].[IRHeader] ADD  DEFAULT (getdate()) FOR [Date] " + System.Environment.NewLine +
" ALTER TABLE [dbo].[IRHeader] ADD  DEFAULT ((0)) FOR [BranchId] " + System.Environment.NewLine +
" ALTER TABLE [dbo].[IRHeader] ADD  DEFAULT ((0)) FOR [PriceListId] " + System.Environment.NewLine +
" ALTER TABLE [dbo].[IRHeader] ADD  DEFAULT ('') FOR [RegistrationNo] " + System.Environment.NewLine +
" ALTER TABLE [dbo].[IRHeader] ADD  DEFAULT ('') FOR [PatientName] " + System.Environment.NewLine +
" ALTER TABLE [dbo].[IRHeader] ADD  DEFAULT ('') FOR [MobileNo] " + System.Environment.NewLine +
" ALTER TABLE [dbo].[IRHeader] ADD  DEFAULT ((0)) FOR [GenderId] " + System.Environment.NewLine +
" ALTER TABLE [dbo].[IRHeader] ADD  DEFAULT ((0)) FOR [Age] " + System.Environment.NewLine +
" ALTER TABLE [dbo].[IRHeader] ADD  DEFAULT ('') FOR [Address1] " + System.Environment.NewLine +
" ALTER TABLE [dbo].[IRHeader] ADD  DEFAULT ('') FOR [Address2] " + System.Environment.NewLine +
" ALTER TABLE [dbo].[IRHeader] ADD  DEFAULT ((0)) FOR [ReferedById] " + System.Environment.NewLine +
" ALTER TABLE [dbo].[IRHeader] ADD  DEFAULT (getdate()) FOR [DeliveryDate] " + System.Environment.NewLine +
" ALTER TABLE [dbo].[IRHeader] ADD  DEFAULT ('') FOR [DeliveryTime] " + System.Environment.NewLine +
" ALTER TABLE [dbo].[IRHeader] ADD  DEFAULT ((0)) FOR [TechnicianId] " + System.Environment.NewLine +
" ALTER TABLE [dbo].[IRHeader] ADD  DEFAULT ('') FOR [Remarks] " + System.Environment.NewLine +
" ALTER TABLE [dbo].[IRHeader] ADD  DEFAULT ((0.0)) FOR [Total] " + System.Environment.NewLine +
" ALTER TABLE [dbo].[IRHeader] ADD  DEFAULT ((0.0)) FOR [Cash] " + System.Environment.NewLine +
" ALTER TABLE [dbo].[IRHeader] ADD  DEFAULT ((0.0)) FOR [Card] " + System.Environment.NewLine +
" ALTER TABLE [dbo].[IRHeader] ADD  DEFAULT ((0.0)) FOR [Balance] ";

            // Sixth block; it is the largest, with twenty-one defaults after the CREATE.
            script = script + TableConstraintValidation("[dbo].[IRHeader]", irHeaderScript1)+Environment.NewLine;

            #endregion

            #region IRBody

            // Its last fragment ends with no trailing space or newline. The separation from the
            // next block comes only from the Environment.NewLine appended after the helper call.
            string irBodyScript = " CREATE TABLE [dbo].[IRBody]( " + System.Environment.NewLine +
" [EntityId] [int] IDENTITY(1,1) NOT NULL, " + System.Environment.NewLine +
" 	[MenuItemId] [int] NOT NULL, " + System.Environment.NewLine +
" 	[TransId] [bigint] NOT NULL, " + System.Environment.NewLine +
" [RNo] [int] NOT NULL, " + System.Environment.NewLine +
" 	[InvestigationId] [bigint] NOT NULL, " + System.Environment.NewLine +
" 	[Amount] [decimal](12, 6) NOT NULL, " + System.Environment.NewLine +
" 	[RegistrationNo] [nvarchar](250) NOT NULL, " + System.Environment.NewLine +
" 	[LineInfo] [nvarchar](250) NOT NULL " + System.Environment.NewLine +
" ) ON [PRIMARY] " + System.Environment.NewLine +
" ALTER TABLE [dbo].[IRBody] ADD  DEFAULT ((0)) FOR [MenuItemId] " + System.Environment.NewLine +
" ALTER TABLE [dbo].[IRBody] ADD  DEFAULT ((0)) FOR [TransId] " + System.Environment.NewLine +
" ALTER TABLE [dbo].[IRBody] ADD  DEFAULT ((0)) FOR [RNo] " + System.Environment.NewLine +
" ALTER TABLE [dbo].[IRBody] ADD  DEFAULT ((0)) FOR [InvestigationId] " + System.Environment.NewLine +
" ALTER TABLE [dbo].[IRBody] ADD  DEFAULT ((0.0)) FOR [Amount] " + System.Environment.NewLine +
" ALTER TABLE [dbo].[IRBody] ADD  DEFAULT ('') FOR [RegistrationNo] " + System.Environment.NewLine +
" ALTER TABLE [dbo].[IRBody] ADD  DEFAULT ('') FOR [LineInfo]";


            // Final block; after this append the script ends in a newline.
            script = script + TableConstraintValidation("[dbo].[IRBody]", irBodyScript)+Environment.NewLine;

            #endregion

            // Returns the concatenation of all seven processed blocks.
            return script;

        }

        /// <summary>
        /// Extends a caller-built script with the release 270 sub-table text. For example, "X"
        /// becomes "X" + NewLine + sub-table text. An empty or null input yields a result that
        /// starts with a bare newline, because C# string concatenation treats null as empty.
        /// </summary>
        public string Get270VersionTableScript(string script)
        {
            // The sub-table script is built fresh on each call, so repeated calls on the same
            // input return the same text twice rather than reusing anything.
            string subTablesScript = Get270VersionSubTablesScript();
            // The newline keeps the caller's last statement from running into the first new one
            // when the caller's text does not end with a line break.
            script = script + Environment.NewLine + subTablesScript;
            return script;
        }

        /// <summary>
        /// Same shape as the 270 method but for release 266. The result is input + NewLine + the
        /// 266 sub-table text, and a null or empty input yields a leading newline.
        /// </summary>
        public string Get266VersionTableScript(string script)
        {
            // Built on demand from the four 266 parts concatenated below.
            string subTablesScript = Get266VersionSubTablesScript();
            script = script + Environment.NewLine + subTablesScript;
            return script;
        }

        /// <summary>
        /// Public, so callers can get the 266 sub-table text alone without a prefix script.
        /// </summary>
        public string Get266VersionSubTablesScript()
        {
            // The four parts are joined with no separator between them, in the order 1, 2, 3, 4.
            // Any line break between parts must come from the parts' own text, and reordering the
            // calls reorders the statements in the output.
            return Get266VersionSubTablesScript1() + Get266VersionSubTablesScript2() + Get266VersionSubTablesScript3() + Get266VersionSubTablesScript4();
        }

    }
}
