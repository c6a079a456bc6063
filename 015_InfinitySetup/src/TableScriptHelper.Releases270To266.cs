/*
 * Builds SQL Server table-creation scripts for setup releases as plain strings; nothing here opens
 * a connection or runs SQL. For each of seven tables, the private builder writes a CREATE TABLE
 * statement and then one unnamed ALTER TABLE ... ADD DEFAULT for every non-identity column. It
 * passes the table name and that text to TableConstraintValidation and joins the results with
 * newlines. Get270VersionTableScript and Get266VersionTableScript append a version's table text to
 * a script the caller passes in. Get266VersionSubTablesScript builds its version's text by joining
 * four part builders in a fixed order, and the methods here keep no fields.
 */
using System;
using System.Data.SqlClient;
using System.Security.Cryptography;
using System.Windows;


namespace InfinitySetup
{
    public partial class TableScriptHelper
    {

        /// <summary>
        /// Returns the batch for seven tables in a fixed order: two prescription tables, the doctor
        /// master, doctor fees, qualifications, then IRHeader and IRBody. Each table's script goes
        /// through TableConstraintValidation together with its bracketed name, and the returned
        /// text gets a trailing newline so the next table starts on its own line.
        /// </summary>
        private string Get270VersionSubTablesScript2()
        {
            // Starts empty so each region below can append with += and the method returns an empty
            // string only if every wrapped piece is empty.
            string sqlCommandText = string.Empty;

            #region [dbo].[HospDoctorPrescribedInvestigations]        

            // The ALTER statements follow the CREATE in the same string with only newlines between
            // them, so the defaults must stay after the CREATE. A default on a table that does not
            // exist yet fails. EntityId is IDENTITY(1,1), so the first row gets 1 and each insert
            // adds 1; it gets no default. Because the defaults are unnamed, SQL Server generates
            // constraint names, so later scripts cannot refer to them by a fixed name.
            string HospDoctorPrescribedInvestigations = " CREATE TABLE [dbo].[HospDoctorPrescribedInvestigations]( " + Environment.NewLine +          
                  " 	[EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
                  " 	[MenuItemId] [int] NOT NULL, " + Environment.NewLine +
                  " 	[TransId] [bigint] NOT NULL, " + Environment.NewLine +
                  " 	[RNo] [int] NOT NULL, " + Environment.NewLine +
                  " 	[DoctorId] [bigint] NOT NULL, " + Environment.NewLine +
                  " 	[PatientId] [bigint] NOT NULL, " + Environment.NewLine +
                  " 	[InvestigationId] [bigint] NOT NULL, " + Environment.NewLine +
                  " 	[InvestigationDetails] [nvarchar](250) NOT NULL " + Environment.NewLine +
                  " ) ON [PRIMARY] " + Environment.NewLine +
                  " ALTER TABLE [dbo].[HospDoctorPrescribedInvestigations] ADD  DEFAULT ((0)) FOR [MenuItemId] " + Environment.NewLine +
                  " ALTER TABLE [dbo].[HospDoctorPrescribedInvestigations] ADD  DEFAULT ((0)) FOR [TransId] " + Environment.NewLine +
                  " ALTER TABLE [dbo].[HospDoctorPrescribedInvestigations] ADD  DEFAULT ((0)) FOR [RNo] " + Environment.NewLine +
                  " ALTER TABLE [dbo].[HospDoctorPrescribedInvestigations] ADD  DEFAULT ((0)) FOR [DoctorId] " + Environment.NewLine +
                  " ALTER TABLE [dbo].[HospDoctorPrescribedInvestigations] ADD  DEFAULT ((0)) FOR [PatientId] " + Environment.NewLine +
                  " ALTER TABLE [dbo].[HospDoctorPrescribedInvestigations] ADD  DEFAULT ((0)) FOR [InvestigationId] " + Environment.NewLine +
                  " ALTER TABLE [dbo].[HospDoctorPrescribedInvestigations] ADD  DEFAULT ('') FOR [InvestigationDetails] ";
            // The first argument must match the table named inside the script text, written with
            // schema and brackets, for each table handled the same way.
            sqlCommandText += TableConstraintValidation("[dbo].[HospDoctorPrescribedInvestigations]", HospDoctorPrescribedInvestigations) + Environment.NewLine;

            #endregion


            #region [dbo].[HospDoctorPrescribedMedicines]           

            // Qty is decimal(12, 2): 12 digits in total with 2 after the point, so the largest
            // value it holds is 9999999999.99. Its default is written as 0.0 and is stored as
            // 0.00.
            string HospDoctorPrescribedMedicines = " CREATE TABLE [dbo].[HospDoctorPrescribedMedicines]( " + Environment.NewLine +
                  " [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
                  " [MenuItemId] [int] NOT NULL, " + Environment.NewLine +
                  " [TransId] [bigint] NOT NULL, " + Environment.NewLine +
                  " [RNo] [int] NOT NULL, " + Environment.NewLine +
                  " 	[DoctorId] [bigint] NOT NULL, " + Environment.NewLine +
                  " 	[PatientId] [bigint] NOT NULL, " + Environment.NewLine +
                  " 	[MedicineId] [bigint] NOT NULL, " + Environment.NewLine +
                  " 	[Qty] [decimal](12, 2) NOT NULL, " + Environment.NewLine +
                  " 	[MedicineDetails] [nvarchar](250) NOT NULL " + Environment.NewLine +
                  " ) ON [PRIMARY] " + Environment.NewLine +
                  " ALTER TABLE [dbo].[HospDoctorPrescribedMedicines] ADD  DEFAULT ((0)) FOR [MenuItemId] " + Environment.NewLine +
                  " ALTER TABLE [dbo].[HospDoctorPrescribedMedicines] ADD  DEFAULT ((0)) FOR [TransId] " + Environment.NewLine +
                  " ALTER TABLE [dbo].[HospDoctorPrescribedMedicines] ADD  DEFAULT ((0)) FOR [RNo] " + Environment.NewLine +
                  " ALTER TABLE [dbo].[HospDoctorPrescribedMedicines] ADD  DEFAULT ((0)) FOR [DoctorId] " + Environment.NewLine +
                  " ALTER TABLE [dbo].[HospDoctorPrescribedMedicines] ADD  DEFAULT ((0)) FOR [PatientId] " + Environment.NewLine +
                  " ALTER TABLE [dbo].[HospDoctorPrescribedMedicines] ADD  DEFAULT ((0)) FOR [MedicineId] " + Environment.NewLine +
                  " ALTER TABLE [dbo].[HospDoctorPrescribedMedicines] ADD  DEFAULT ((0.0)) FOR [Qty] " + Environment.NewLine +
                  " ALTER TABLE [dbo].[HospDoctorPrescribedMedicines] ADD  DEFAULT ('') FOR [MedicineDetails] ";
            // Appends the wrapped medicines script. The Environment.NewLine keeps its last ALTER
            // line apart from the next CREATE TABLE.
            sqlCommandText += TableConstraintValidation("[dbo].[HospDoctorPrescribedMedicines]", HospDoctorPrescribedMedicines) + Environment.NewLine;

            #endregion


            #region [dbo].[HospMstDoctors]                    

            // ImagePath is nvarchar(max), a large-value column, which is why this CREATE alone
            // ends with TEXTIMAGE_ON [PRIMARY]. That clause puts such data on the PRIMARY
            // filegroup along with the rows. If the column became a sized nvarchar, the clause
            // would no longer apply to it.
            string HospMstDoctors = " CREATE TABLE [dbo].[HospMstDoctors]( " + Environment.NewLine +
                  " 	[EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
                  " 	[MenuItemId] [int] NOT NULL, " + Environment.NewLine +
                  " 	[TransId] [bigint] NOT NULL, " + Environment.NewLine +
                  " 	[MstId] [bigint] NOT NULL, " + Environment.NewLine +
                  " 	[EmployeeTypeId] [bigint] NOT NULL, " + Environment.NewLine +
                  " [DepartmentId] [bigint] NOT NULL, " + Environment.NewLine +
                  " 	[DesignationId] [bigint] NOT NULL, " + Environment.NewLine +
                  " 	[SpecializationId] [bigint] NOT NULL, " + Environment.NewLine +
                  " 	[ShiftId] [bigint] NOT NULL, " + Environment.NewLine +
                  " 	[ImagePath] [nvarchar](max) NOT NULL " + Environment.NewLine +
                  " ) ON [PRIMARY] TEXTIMAGE_ON [PRIMARY] " + Environment.NewLine +
                  " ALTER TABLE [dbo].[HospMstDoctors] ADD  DEFAULT ((0)) FOR [MenuItemId] " + Environment.NewLine +
                  " ALTER TABLE [dbo].[HospMstDoctors] ADD  DEFAULT ((0)) FOR [TransId] " + Environment.NewLine +
                  " ALTER TABLE [dbo].[HospMstDoctors] ADD  DEFAULT ((0)) FOR [MstId] " + Environment.NewLine +
                  " ALTER TABLE [dbo].[HospMstDoctors] ADD  DEFAULT ((0)) FOR [EmployeeTypeId] " + Environment.NewLine +
                  " ALTER TABLE [dbo].[HospMstDoctors] ADD  DEFAULT ((0)) FOR [DepartmentId] " + Environment.NewLine +
                  " ALTER TABLE [dbo].[HospMstDoctors] ADD  DEFAULT ((0)) FOR [DesignationId] " + Environment.NewLine +
                  " ALTER TABLE [dbo].[HospMstDoctors] ADD  DEFAULT ((0)) FOR [SpecializationId] " + Environment.NewLine +
                  " ALTER TABLE [dbo].[HospMstDoctors] ADD  DEFAULT ((0)) FOR [ShiftId] " + Environment.NewLine +
                  " ALTER TABLE [dbo].[HospMstDoctors] ADD  DEFAULT ('') FOR [ImagePath] ";
            // Adds the doctor master script, built the same way as the tables above.
            sqlCommandText += TableConstraintValidation("[dbo].[HospMstDoctors]", HospMstDoctors) + Environment.NewLine;

            #endregion


            #region [dbo].[MstDoctorFees]        

            // EffectiveFrom is a date column whose default is getdate(). A row inserted without it
            // stores the server's current date, and the time part is dropped by the conversion to
            // date. Amount is decimal(12, 2) with a maximum of 9999999999.99.
            string MstDoctorFees = " CREATE TABLE [dbo].[MstDoctorFees]( " + Environment.NewLine +
                  " 	[EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
                  " 	[MenuItemId] [int] NOT NULL, " + Environment.NewLine +
                  " 	[TransId] [bigint] NOT NULL, " + Environment.NewLine +
                  " 	[MstId] [bigint] NOT NULL, " + Environment.NewLine +
                  " 	[RNo] [int] NOT NULL, " + Environment.NewLine +
                  " 	[EffectiveFrom] [date] NOT NULL, " + Environment.NewLine +
                  " 	[Amount] [decimal](12, 2) NOT NULL " + Environment.NewLine +
                  " ) ON [PRIMARY] " + Environment.NewLine +
                  " ALTER TABLE [dbo].[MstDoctorFees] ADD  DEFAULT ((0)) FOR [MenuItemId] " + Environment.NewLine +
                  " ALTER TABLE [dbo].[MstDoctorFees] ADD  DEFAULT ((0)) FOR [TransId] " + Environment.NewLine +
                  " ALTER TABLE [dbo].[MstDoctorFees] ADD  DEFAULT ((0)) FOR [MstId] " + Environment.NewLine +
                  " ALTER TABLE [dbo].[MstDoctorFees] ADD  DEFAULT ((0)) FOR [RNo] " + Environment.NewLine +
                  " ALTER TABLE [dbo].[MstDoctorFees] ADD  DEFAULT (getdate()) FOR [EffectiveFrom] " + Environment.NewLine +
                  " ALTER TABLE [dbo].[MstDoctorFees] ADD  DEFAULT ((0.0)) FOR [Amount] ";
            // Appends the wrapped fee script after the doctor master script, keeping the fixed
            // table order.
            sqlCommandText += TableConstraintValidation("[dbo].[MstDoctorFees]", MstDoctorFees) + Environment.NewLine;

            #endregion


            #region [dbo].[MstQualification]       

            // Year is a plain int defaulting to 0, so a row inserted without a year holds 0 rather
            // than NULL. Every column here is NOT NULL with a default, so an INSERT that lists
            // none of them still succeeds.
            string MstQualification = " CREATE TABLE [dbo].[MstQualification]( " + Environment.NewLine +
                  " 	[EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
                  " 	[MenuItemId] [int] NOT NULL, " + Environment.NewLine +
                  " 	[TransId] [bigint] NOT NULL, " + Environment.NewLine +
                  " [MstId] [bigint] NOT NULL, " + Environment.NewLine +
                  " 	[RNo] [int] NOT NULL, " + Environment.NewLine +
                  " 	[Qualification] [nvarchar](250) NOT NULL, " + Environment.NewLine +
                  " 	[University] [nvarchar](250) NOT NULL, " + Environment.NewLine +
                  " 	[Year] [int] NOT NULL " + Environment.NewLine +
                  " ) ON [PRIMARY] " + Environment.NewLine +
                  " ALTER TABLE [dbo].[MstQualification] ADD  DEFAULT ((0)) FOR [MenuItemId] " + Environment.NewLine +
                  " ALTER TABLE [dbo].[MstQualification] ADD  DEFAULT ((0)) FOR [TransId] " + Environment.NewLine +
                  " ALTER TABLE [dbo].[MstQualification] ADD  DEFAULT ((0)) FOR [MstId] " + Environment.NewLine +
                  " ALTER TABLE [dbo].[MstQualification] ADD  DEFAULT ((0)) FOR [RNo] " + Environment.NewLine +
                  " ALTER TABLE [dbo].[MstQualification] ADD  DEFAULT ('') FOR [Qualification] " + Environment.NewLine +
                  " ALTER TABLE [dbo].[MstQualification] ADD  DEFAULT ('') FOR [University] " + Environment.NewLine +
                  " ALTER TABLE [dbo].[MstQualification] ADD  DEFAULT ((0)) FOR [Year] ";
            // Appends the wrapped qualification script.
            sqlCommandText += TableConstraintValidation("[dbo].[MstQualification]", MstQualification) + Environment.NewLine;

            #endregion


            #region [dbo].[IRHeader]     

            // The money columns Total, Cash, Card and Balance use decimal(12, 6): 6 of the 12
            // digits sit after the point, leaving 6 before it, so the largest value is
            // 999999.999999. A value of 1000000 would overflow. The script stores each of them
            // separately and does not check any relation between them. Date and DeliveryDate both
            // default to the current date through getdate(). DeliveryTime is kept as text, not as
            // a time type.
            string IRHeader = " CREATE TABLE [dbo].[IRHeader]( " + Environment.NewLine +
                  " 	[EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
                  " 	[MenuItemId] [int] NOT NULL, " + Environment.NewLine +
                  " 	[TransId] [bigint] NOT NULL, " + Environment.NewLine +
                  " 	[Date] [date] NOT NULL, " + Environment.NewLine +
                  " [BranchId] [bigint] NOT NULL, " + Environment.NewLine +
                  " [PriceListId] [bigint] NOT NULL, " + Environment.NewLine +
                  " [RegistrationNo] [nvarchar](250) NOT NULL, " + Environment.NewLine +
                  " 	[PatientName] [nvarchar](250) NOT NULL, " + Environment.NewLine +
                  " 	[MobileNo] [nvarchar](250) NOT NULL, " + Environment.NewLine +
                  " 	[GenderId] [bigint] NOT NULL, " + Environment.NewLine +
                  " [Age] [int] NOT NULL, " + Environment.NewLine +
                  " 	[Address1] [nvarchar](250) NOT NULL, " + Environment.NewLine +
                  " [Address2] [nvarchar](250) NOT NULL, " + Environment.NewLine +
                  " 	[ReferedById] [bigint] NOT NULL, " + Environment.NewLine +
                  " 	[DeliveryDate] [date] NOT NULL, " + Environment.NewLine +
                  " 	[DeliveryTime] [nvarchar](250) NOT NULL, " + Environment.NewLine +
                  " 	[TechnicianId] [bigint] NOT NULL, " + Environment.NewLine +
                  " 	[Remarks] [nvarchar](250) NOT NULL, " + Environment.NewLine +
                  " 	[Total] [decimal](12, 6) NOT NULL, " + Environment.NewLine +
                  " 	[Cash] [decimal](12, 6) NOT NULL, " + Environment.NewLine +
                  " 	[Card] [decimal](12, 6) NOT NULL, " + Environment.NewLine +
                  " 	[Balance] [decimal](12, 6) NOT NULL " + Environment.NewLine +
                  " ) ON [PRIMARY] " + Environment.NewLine +
                  " ALTER TABLE [dbo].[IRHeader] ADD  DEFAULT ((0)) FOR [MenuItemId] " + Environment.NewLine +
                  " ALTER TABLE [dbo].[IRHeader] ADD  DEFAULT ((0)) FOR [TransId] " + Environment.NewLine +
                  " ALTER TABLE [dbo].[IRHeader] ADD  DEFAULT (getdate()) FOR [Date] " + Environment.NewLine +
                  " ALTER TABLE [dbo].[IRHeader] ADD  DEFAULT ((0)) FOR [BranchId] " + Environment.NewLine +
                  " ALTER TABLE [dbo].[IRHeader] ADD  DEFAULT ((0)) FOR [PriceListId] " + Environment.NewLine +
                  " ALTER TABLE [dbo].[IRHeader] ADD  DEFAULT ('') FOR [RegistrationNo] " + Environment.NewLine +
                  " ALTER TABLE [dbo].[IRHeader] ADD  DEFAULT ('') FOR [PatientName] " + Environment.NewLine +
                  " ALTER TABLE [dbo].[IRHeader] ADD  DEFAULT ('') FOR [MobileNo] " + Environment.NewLine +
                  " ALTER TABLE [dbo].[IRHeader] ADD  DEFAULT ((0)) FOR [GenderId] " + Environment.NewLine +
                  " ALTER TABLE [dbo].[IRHeader] ADD  DEFAULT ((0)) FOR [Age] " + Environment.NewLine +
                  " ALTER TABLE [dbo].[IRHeader] ADD  DEFAULT ('') FOR [Address1] " + Environment.NewLine +
                  " ALTER TABLE [dbo].[IRHeader] ADD  DEFAULT ('') FOR [Address2] " + Environment.NewLine +
                  " ALTER TABLE [dbo].[IRHeader] ADD  DEFAULT ((0)) FOR [ReferedById] " + Environment.NewLine +
                  " ALTER TABLE [dbo].[IRHeader] ADD  DEFAULT (getdate()) FOR [DeliveryDate] " + Environment.NewLine +
                  " ALTER TABLE [dbo].[IRHeader] ADD  DEFAULT ('') FOR [DeliveryTime] " + Environment.NewLine +
                  " ALTER TABLE [dbo].[IRHeader] ADD  DEFAULT ((0)) FOR [TechnicianId] " + Environment.NewLine +
                  " ALTER TABLE [dbo].[IRHeader] ADD  DEFAULT ('') FOR [Remarks] " + Environment.NewLine +
                  " ALTER TABLE [dbo].[IRHeader] ADD  DEFAULT ((0.0)) FOR [Total] " + Environment.NewLine +
                  " ALTER TABLE [dbo].[IRHeader] ADD  DEFAULT ((0.0)) FOR [Cash] " + Environment.NewLine +
                  " ALTER TABLE [dbo].[IRHeader] ADD  DEFAULT ((0.0)) FOR [Card] " + Environment.NewLine +
                  " ALTER TABLE [dbo].[IRHeader] ADD  DEFAULT ((0.0)) FOR [Balance] ";
            // Appends the wrapped IRHeader script before IRBody, so the header table's statements
            // come first in the batch.
            sqlCommandText += TableConstraintValidation("[dbo].[IRHeader]", IRHeader) + Environment.NewLine;

            #endregion


            #region [dbo].[IRBody]         

            // Like IRHeader, IRBody has TransId and RegistrationNo columns, plus RNo for a row
            // number within a transaction. No foreign key ties it to IRHeader, so the script
            // enforces no link between the two tables. Amount uses the same decimal(12, 6) range
            // as the header totals.
            string IRBody = " CREATE TABLE [dbo].[IRBody]( " + Environment.NewLine +
                  " [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
                  " 	[MenuItemId] [int] NOT NULL, " + Environment.NewLine +
                  " 	[TransId] [bigint] NOT NULL, " + Environment.NewLine +
                  " [RNo] [int] NOT NULL, " + Environment.NewLine +
                  " 	[InvestigationId] [bigint] NOT NULL, " + Environment.NewLine +
                  " 	[Amount] [decimal](12, 6) NOT NULL, " + Environment.NewLine +
                  " 	[RegistrationNo] [nvarchar](250) NOT NULL, " + Environment.NewLine +
                  " 	[LineInfo] [nvarchar](250) NOT NULL " + Environment.NewLine +
                  " ) ON [PRIMARY] " + Environment.NewLine +
                  " ALTER TABLE [dbo].[IRBody] ADD  DEFAULT ((0)) FOR [MenuItemId] " + Environment.NewLine +
                  " ALTER TABLE [dbo].[IRBody] ADD  DEFAULT ((0)) FOR [TransId] " + Environment.NewLine +
                  " ALTER TABLE [dbo].[IRBody] ADD  DEFAULT ((0)) FOR [RNo] " + Environment.NewLine +
                  " ALTER TABLE [dbo].[IRBody] ADD  DEFAULT ((0)) FOR [InvestigationId] " + Environment.NewLine +
                  " ALTER TABLE [dbo].[IRBody] ADD  DEFAULT ((0.0)) FOR [Amount] " + Environment.NewLine +
                  " ALTER TABLE [dbo].[IRBody] ADD  DEFAULT ('') FOR [RegistrationNo] " + Environment.NewLine +
                  " ALTER TABLE [dbo].[IRBody] ADD  DEFAULT ('') FOR [LineInfo]";
            // The IRBody text ends without a trailing space, but this appended newline still ends
            // the whole batch with a line break.
            sqlCommandText += TableConstraintValidation("[dbo].[IRBody]", IRBody) + Environment.NewLine;

            #endregion

            // The result holds the seven wrapped table scripts in creation order, each followed by
            // one newline.
            return sqlCommandText;
        }
        /// <summary>
        /// Returns the given script, then a newline, then Get270VersionSubTablesScript's text. The
        /// input comes first, so anything the new tables rely on must already be in it. A null
        /// script is treated as empty by string concatenation, so the result then starts with a
        /// bare newline.
        /// </summary>
        public string Get270VersionTableScript(string script)
        {
            // The version text is computed before joining so the caller's script stays unchanged
            // until the single concatenation below.
            string sqlCommandText = Get270VersionSubTablesScript();
            // The newline keeps the last statement of the incoming script from running into the
            // first statement of the appended text.
            script = script + Environment.NewLine + sqlCommandText;
            // Returns a new string; the caller's string object is not modified, since strings are
            // immutable.
            return script;
        }
        /// <summary>
        /// Works the same way as the 270 method but appends Get266VersionSubTablesScript's text.
        /// Callers that run several versions in a row pass each returned script into the next call,
        /// which keeps the earlier versions' statements first.
        /// </summary>
        public string Get266VersionTableScript(string script)
        {
            // Gathers all four 266 parts in one call, in the order set by
            // Get266VersionSubTablesScript.
            string sqlCommandText = Get266VersionSubTablesScript();
            // Same join as the 270 method: the caller's text, a newline, then the 266 text.
            script = script + Environment.NewLine + sqlCommandText;
            // Returns the combined script for the next version call or for execution elsewhere.
            return script;
        }

        #region 266 Version

        /// <summary>
        /// Joins the four 266 part builders in the order 1, 2, 3, 4. Tables created by a later part
        /// can only depend on tables from earlier parts.
        /// </summary>
        public string Get266VersionSubTablesScript()
        {
            // This empty value is overwritten on the next line, so it never reaches the result.
            string sqlCommandText = string.Empty;

            // No separator is inserted between the parts, so whether part 1's last statement and
            // part 2's first one end up on separate lines depends on the text each part returns.
            sqlCommandText = Get266VersionSubTablesScript1() + Get266VersionSubTablesScript2() + Get266VersionSubTablesScript3() + Get266VersionSubTablesScript4();
            // Returns the four parts as one string, which Get266VersionTableScript appends after
            // its own newline.
            return sqlCommandText;
        }
        #endregion
    }
}
