/*
 * Assembles SQL Server DDL text for two schema releases and returns it as plain strings. Each
 * table or column step builds one CREATE TABLE or ALTER TABLE statement and passes it, with the
 * target name, to TableConstraintValidation or ColumnConstraintValidation. Whatever that call
 * returns is appended to a local result string, followed by a newline. Get264VersionTableScript
 * puts the release 2.64 pieces after script text the caller already holds.
 * Get266VersionSubTablesScript4 returns its four tables for the caller to place. Within each
 * method the order of the steps fixes the order of the emitted text.
 */
using System;

namespace InfinitySetup
{
    public partial class TableScriptHelper
    {



        /// <summary>
        /// Version 2.66 Table Script
        /// </summary>
        private string Get266VersionSubTablesScript4()
        {
            // result starts empty so each table below can append with +=. The four pieces come
            // back in the order written, each followed by a newline, so the returned text ends
            // with a trailing newline.
            string result = string.Empty;

            #region ECMSendingOtherProcesses

            // EntityId is IDENTITY(1,1), so SQL Server numbers rows 1, 2, 3 and the column needs
            // no default. Every other column is NOT NULL and has a default: zero for the numeric
            // columns, including Sent, an empty string for text, and getdate() for RefDate. An
            // insert that names only some columns therefore still succeeds. The ADD DEFAULT
            // statements give no constraint names, so SQL Server generates them, and a later
            // script that drops one must look its name up. There is no TEXTIMAGE_ON clause because
            // no column is max-length.
            string ECMSendingOtherProcesses = @"CREATE TABLE [dbo].[ECMSendingOtherProcesses]( " + Environment.NewLine +
                "	[EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
                "	[MenuItemId] [int] NOT NULL, " + Environment.NewLine +
                "	[TransId] [bigint] NOT NULL, " + Environment.NewLine +
                "	[RNo] [int] NOT NULL, " + Environment.NewLine +
                "	[ProcessName] [nvarchar](250) NOT NULL, " + Environment.NewLine +
                "	[MstId] [bigint] NOT NULL, " + Environment.NewLine +
                "	[EnquiryNo] [nvarchar](250) NOT NULL, " + Environment.NewLine +
                "	[AdmissionNo] [nvarchar](250) NOT NULL, " + Environment.NewLine +
                "	[MobileNo] [nvarchar](250) NOT NULL, " + Environment.NewLine +
                "	[Email] [nvarchar](250) NOT NULL, " + Environment.NewLine +
                "	[Sent] [int] NOT NULL, " + Environment.NewLine +
                "	[PassportNo] [nvarchar](250) NOT NULL, " + Environment.NewLine +
                "	[Ref] [nvarchar](250) NOT NULL, " + Environment.NewLine +
                "	[RefDate] [datetime] NOT NULL, " + Environment.NewLine +
                "	[Details] [nvarchar](250) NOT NULL, " + Environment.NewLine +
                "	[Remarks] [nvarchar](250) NOT NULL, " + Environment.NewLine +
                "	[JoiningYearId] [bigint] NOT NULL " + Environment.NewLine +
                ") ON [PRIMARY] " + Environment.NewLine +
                "ALTER TABLE [dbo].[ECMSendingOtherProcesses] ADD  DEFAULT ((0)) FOR [MenuItemId] " + Environment.NewLine +
                "ALTER TABLE [dbo].[ECMSendingOtherProcesses] ADD  DEFAULT ((0)) FOR [TransId] " + Environment.NewLine +
                "ALTER TABLE [dbo].[ECMSendingOtherProcesses] ADD  DEFAULT ((0)) FOR [RNo] " + Environment.NewLine +
                "ALTER TABLE [dbo].[ECMSendingOtherProcesses] ADD  DEFAULT ('') FOR [ProcessName] " + Environment.NewLine +
                "ALTER TABLE [dbo].[ECMSendingOtherProcesses] ADD  DEFAULT ((0)) FOR [MstId] " + Environment.NewLine +
                "ALTER TABLE [dbo].[ECMSendingOtherProcesses] ADD  DEFAULT ('') FOR [EnquiryNo] " + Environment.NewLine +
                "ALTER TABLE [dbo].[ECMSendingOtherProcesses] ADD  DEFAULT ('') FOR [AdmissionNo] " + Environment.NewLine +
                "ALTER TABLE [dbo].[ECMSendingOtherProcesses] ADD  DEFAULT ('') FOR [MobileNo] " + Environment.NewLine +
                "ALTER TABLE [dbo].[ECMSendingOtherProcesses] ADD  DEFAULT ('') FOR [Email] " + Environment.NewLine +
                "ALTER TABLE [dbo].[ECMSendingOtherProcesses] ADD  DEFAULT ((0)) FOR [Sent] " + Environment.NewLine +
                "ALTER TABLE [dbo].[ECMSendingOtherProcesses] ADD  DEFAULT ('') FOR [PassportNo] " + Environment.NewLine +
                "ALTER TABLE [dbo].[ECMSendingOtherProcesses] ADD  DEFAULT ('') FOR [Ref] " + Environment.NewLine +
                "ALTER TABLE [dbo].[ECMSendingOtherProcesses] ADD  DEFAULT (getdate()) FOR [RefDate] " + Environment.NewLine +
                "ALTER TABLE [dbo].[ECMSendingOtherProcesses] ADD  DEFAULT ('') FOR [Details] " + Environment.NewLine +
                "ALTER TABLE [dbo].[ECMSendingOtherProcesses] ADD  DEFAULT ('') FOR [Remarks] " + Environment.NewLine +
                "ALTER TABLE [dbo].[ECMSendingOtherProcesses] ADD  DEFAULT ((0)) FOR [JoiningYearId] ";


            // The output for this table is whatever TableConstraintValidation returns for the
            // bracketed name and statement, not the raw CREATE text.
            result += TableConstraintValidation("[dbo].[ECMSendingOtherProcesses]", ECMSendingOtherProcesses) + Environment.NewLine;

            #endregion ECMSendingOtherProcesses

            #region ECMStudentAddress

            // Address1 to Address3 are nvarchar(max), which is why this statement ends with
            // TEXTIMAGE_ON [PRIMARY]. SQL Server rejects TEXTIMAGE_ON on a table with no
            // large-value column, so if those columns are narrowed the clause has to go too. Caste
            // is a bigint defaulting to 0, while Religion and Nationality are text defaulting to
            // ''.
            string ECMStudentAddress = @"CREATE TABLE [dbo].[ECMStudentAddress]( " + Environment.NewLine +
                "	[EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
                "	[MenuItemId] [int] NOT NULL, " + Environment.NewLine +
                "	[TransId] [bigint] NOT NULL, " + Environment.NewLine +
                "	[MstId] [bigint] NOT NULL, " + Environment.NewLine +
                "	[Address1] [nvarchar](max) NOT NULL, " + Environment.NewLine +
                "	[Address2] [nvarchar](max) NOT NULL, " + Environment.NewLine +
                "	[Address3] [nvarchar](max) NOT NULL, " + Environment.NewLine +
                "	[City] [nvarchar](250) NOT NULL, " + Environment.NewLine +
                "	[PIN] [nvarchar](250) NOT NULL, " + Environment.NewLine +
                "	[MobileNo] [nvarchar](250) NOT NULL, " + Environment.NewLine +
                "	[OfficeNo] [nvarchar](250) NOT NULL, " + Environment.NewLine +
                "	[Phone] [nvarchar](250) NOT NULL, " + Environment.NewLine +
                "	[ContactPerson] [nvarchar](250) NOT NULL, " + Environment.NewLine +
                "	[Email] [nvarchar](250) NOT NULL, " + Environment.NewLine +
                "	[State] [nvarchar](250) NOT NULL, " + Environment.NewLine +
                "	[Country] [nvarchar](250) NOT NULL, " + Environment.NewLine +
                "	[Religion] [nvarchar](250) NOT NULL, " + Environment.NewLine +
                "	[Nationality] [nvarchar](250) NOT NULL, " + Environment.NewLine +
                "	[Caste] [bigint] NOT NULL " + Environment.NewLine +
                ") ON [PRIMARY] TEXTIMAGE_ON [PRIMARY] " + Environment.NewLine +
                "ALTER TABLE [dbo].[ECMStudentAddress] ADD  DEFAULT ((0)) FOR [MenuItemId] " + Environment.NewLine +
                "ALTER TABLE [dbo].[ECMStudentAddress] ADD  DEFAULT ((0)) FOR [TransId] " + Environment.NewLine +
                "ALTER TABLE [dbo].[ECMStudentAddress] ADD  DEFAULT ((0)) FOR [MstId] " + Environment.NewLine +
                "ALTER TABLE [dbo].[ECMStudentAddress] ADD  DEFAULT ('') FOR [Address1] " + Environment.NewLine +
                "ALTER TABLE [dbo].[ECMStudentAddress] ADD  DEFAULT ('') FOR [Address2] " + Environment.NewLine +
                "ALTER TABLE [dbo].[ECMStudentAddress] ADD  DEFAULT ('') FOR [Address3] " + Environment.NewLine +
                "ALTER TABLE [dbo].[ECMStudentAddress] ADD  DEFAULT ('') FOR [City] " + Environment.NewLine +
                "ALTER TABLE [dbo].[ECMStudentAddress] ADD  DEFAULT ('') FOR [PIN] " + Environment.NewLine +
                "ALTER TABLE [dbo].[ECMStudentAddress] ADD  DEFAULT ('') FOR [MobileNo] " + Environment.NewLine +
                "ALTER TABLE [dbo].[ECMStudentAddress] ADD  DEFAULT ('') FOR [OfficeNo] " + Environment.NewLine +
                "ALTER TABLE [dbo].[ECMStudentAddress] ADD  DEFAULT ('') FOR [Phone] " + Environment.NewLine +
                "ALTER TABLE [dbo].[ECMStudentAddress] ADD  DEFAULT ('') FOR [ContactPerson] " + Environment.NewLine +
                "ALTER TABLE [dbo].[ECMStudentAddress] ADD  DEFAULT ('') FOR [Email] " + Environment.NewLine +
                "ALTER TABLE [dbo].[ECMStudentAddress] ADD  DEFAULT ('') FOR [State] " + Environment.NewLine +
                "ALTER TABLE [dbo].[ECMStudentAddress] ADD  DEFAULT ('') FOR [Country] " + Environment.NewLine +
                "ALTER TABLE [dbo].[ECMStudentAddress] ADD  DEFAULT ('') FOR [Religion] " + Environment.NewLine +
                "ALTER TABLE [dbo].[ECMStudentAddress] ADD  DEFAULT ('') FOR [Nationality] " + Environment.NewLine +
                "ALTER TABLE [dbo].[ECMStudentAddress] ADD  DEFAULT ((0)) FOR [Caste] ";


            result += TableConstraintValidation("[dbo].[ECMStudentAddress]", ECMStudentAddress) + Environment.NewLine;

            #endregion ECMStudentAddress

            #region ECMStudentInfo

            // DOB defaults to getdate(), so a row inserted without a birth date gets the insert
            // time instead of failing the NOT NULL check. The table has no max-length column, so
            // it uses plain ON [PRIMARY].
            string ECMStudentInfo = @"CREATE TABLE [dbo].[ECMStudentInfo]( " + Environment.NewLine +
                "	[EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
                "	[MenuItemId] [int] NOT NULL, " + Environment.NewLine +
                "	[TransId] [bigint] NOT NULL, " + Environment.NewLine +
                "	[MstId] [bigint] NOT NULL, " + Environment.NewLine +
                "	[GenderId] [bigint] NOT NULL, " + Environment.NewLine +
                "	[DOB] [datetime] NOT NULL, " + Environment.NewLine +
                "	[StudentName] [nvarchar](250) NOT NULL, " + Environment.NewLine +
                "	[RefNo] [nvarchar](250) NOT NULL, " + Environment.NewLine +
                "	[PlaceofBirth] [nvarchar](250) NOT NULL, " + Environment.NewLine +
                "	[Nationality] [nvarchar](250) NOT NULL, " + Environment.NewLine +
                "	[Father] [nvarchar](250) NOT NULL, " + Environment.NewLine +
                "	[Occupation] [nvarchar](250) NOT NULL " + Environment.NewLine +
                ") ON [PRIMARY] " + Environment.NewLine +
                "ALTER TABLE [dbo].[ECMStudentInfo] ADD  DEFAULT ((0)) FOR [MenuItemId] " + Environment.NewLine +
                "ALTER TABLE [dbo].[ECMStudentInfo] ADD  DEFAULT ((0)) FOR [TransId] " + Environment.NewLine +
                "ALTER TABLE [dbo].[ECMStudentInfo] ADD  DEFAULT ((0)) FOR [MstId] " + Environment.NewLine +
                "ALTER TABLE [dbo].[ECMStudentInfo] ADD  DEFAULT ((0)) FOR [GenderId] " + Environment.NewLine +
                "ALTER TABLE [dbo].[ECMStudentInfo] ADD  DEFAULT (getdate()) FOR [DOB] " + Environment.NewLine +
                "ALTER TABLE [dbo].[ECMStudentInfo] ADD  DEFAULT ('') FOR [StudentName] " + Environment.NewLine +
                "ALTER TABLE [dbo].[ECMStudentInfo] ADD  DEFAULT ('') FOR [RefNo] " + Environment.NewLine +
                "ALTER TABLE [dbo].[ECMStudentInfo] ADD  DEFAULT ('') FOR [PlaceofBirth] " + Environment.NewLine +
                "ALTER TABLE [dbo].[ECMStudentInfo] ADD  DEFAULT ('') FOR [Nationality] " + Environment.NewLine +
                "ALTER TABLE [dbo].[ECMStudentInfo] ADD  DEFAULT ('') FOR [Father] " + Environment.NewLine +
                "ALTER TABLE [dbo].[ECMStudentInfo] ADD  DEFAULT ('') FOR [Occupation] ";

            result += TableConstraintValidation("[dbo].[ECMStudentInfo]", ECMStudentInfo) + Environment.NewLine;

            #endregion ECMStudentInfo

            #region ECMStudentMarksBody

            // Percentage is decimal(12,2): up to ten digits before the point and two after. For
            // example, 87.456 is stored rounded as 87.46, and the default ((0)) reads back as
            // 0.00. The table does not compute Total from IYear, IIYear and Practical, so those
            // values agree only if the code that writes them keeps them consistent.
            string ECMStudentMarksBody = @"CREATE TABLE [dbo].[ECMStudentMarksBody]( " + Environment.NewLine +
                "  [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
                "	[MenuItemId] [int] NOT NULL, " + Environment.NewLine +
                "	[TransId] [bigint] NOT NULL, " + Environment.NewLine +
                "	[MstId] [bigint] NOT NULL, " + Environment.NewLine +
                "	[RNo] [int] NOT NULL, " + Environment.NewLine +
                "	[Subjects] [nvarchar](250) NOT NULL, " + Environment.NewLine +
                "	[IYear] [int] NOT NULL, " + Environment.NewLine +
                "	[IIYear] [int] NOT NULL, " + Environment.NewLine +
                "	[Practical] [int] NOT NULL, " + Environment.NewLine +
                "	[Total] [int] NOT NULL, " + Environment.NewLine +
                "	[Percentage] [decimal](12, 2) NOT NULL, " + Environment.NewLine +
                "	[Grade] [nvarchar](250) NOT NULL " + Environment.NewLine +
                ") ON [PRIMARY] " + Environment.NewLine +
                "ALTER TABLE [dbo].[ECMStudentMarksBody] ADD  DEFAULT ((0)) FOR [MenuItemId] " + Environment.NewLine +
                "ALTER TABLE [dbo].[ECMStudentMarksBody] ADD  DEFAULT ((0)) FOR [TransId] " + Environment.NewLine +
                "ALTER TABLE [dbo].[ECMStudentMarksBody] ADD  DEFAULT ((0)) FOR [MstId] " + Environment.NewLine +
                "ALTER TABLE [dbo].[ECMStudentMarksBody] ADD  DEFAULT ((0)) FOR [RNo] " + Environment.NewLine +
                "ALTER TABLE [dbo].[ECMStudentMarksBody] ADD  DEFAULT ('') FOR [Subjects] " + Environment.NewLine +
                "ALTER TABLE [dbo].[ECMStudentMarksBody] ADD  DEFAULT ((0)) FOR [IYear] " + Environment.NewLine +
                "ALTER TABLE [dbo].[ECMStudentMarksBody] ADD  DEFAULT ((0)) FOR [IIYear] " + Environment.NewLine +
                "ALTER TABLE [dbo].[ECMStudentMarksBody] ADD  DEFAULT ((0)) FOR [Practical] " + Environment.NewLine +
                "ALTER TABLE [dbo].[ECMStudentMarksBody] ADD  DEFAULT ((0)) FOR [Total] " + Environment.NewLine +
                "ALTER TABLE [dbo].[ECMStudentMarksBody] ADD  DEFAULT ((0)) FOR [Percentage] " + Environment.NewLine +
                "ALTER TABLE [dbo].[ECMStudentMarksBody] ADD  DEFAULT ('') FOR [Grade] ";

            // This is the last table, and the newline appended here ends the returned text.
            result += TableConstraintValidation("[dbo].[ECMStudentMarksBody]", ECMStudentMarksBody) + Environment.NewLine;

            #endregion ECMStudentMarksBody




            return result;
        }

        /// <summary>
        /// Appends the release 2.64 statements after the caller's script, separated by a newline.
        /// For example, script "A" gives "A" + NewLine + the sub-script. A null script counts as
        /// empty in string concatenation, so the result then begins with the newline. Reassigning
        /// script changes only the local parameter; the caller receives the new string as the
        /// return value.
        /// </summary>
        public string Get264VersionTableScript(string script)
        {
            string subscript = Get264VersionSubTablesScript();
            script = script + Environment.NewLine + subscript;
            return script;
        }


        /// <summary>
        /// Follows the same build, validate, append pattern as the 2.66 method: two column
        /// additions first, then one new table.
        /// </summary>
        public string Get264VersionSubTablesScript()
        {
            string result = string.Empty;
            #region SMBarcodes_SDiscRate_264


            // Because the new NOT NULL column has default(0), SQL Server fills existing rows with
            // 0, so the statement also works on a table that already holds rows. Without the
            // default, it would fail on any populated table. decimal(18,6) keeps six fractional
            // digits, so 2.5 is stored as 2.500000.
            string smbarcodes_SDiscRate_264 = " Alter table dbo.SMBarcodes add SDiscRate decimal(18,6) default(0) not null ";


            // This line assigns with = rather than +=. result is still empty here, so nothing is
            // lost, but any step moved ahead of this line would be overwritten. Column steps pass
            // the table and the column name as separate arguments, unlike table steps, which pass
            // one bracketed name.
            result = ColumnConstraintValidation("dbo.SMBarcodes", "SDiscRate", smbarcodes_SDiscRate_264) + Environment.NewLine;

            // Uses the same type and default as the SMBarcodes line, so SDiscRate has the same
            // precision and default value in both tables.
            string uniquesmbarcodes_SDiscRate_264 = " Alter table dbo.UniqueSMBarcodes add SDiscRate decimal(18,6) default(0) not null ";


            result += ColumnConstraintValidation("dbo.UniqueSMBarcodes", "SDiscRate", uniquesmbarcodes_SDiscRate_264) + Environment.NewLine;


            #endregion SMBarcodes_SDiscRate_264

            #region  SchemesAndOffers_264

            // SchemeData is xml, a large-value type, which is why this statement has TEXTIMAGE_ON.
            // It is the only column in this table without a default, so every insert must supply
            // it. FromDate and ToDate both default to getdate(), and nothing in the table enforces
            // FromDate not being later than ToDate. The later fragments start with a space instead
            // of a tab, which makes no difference to SQL Server.
            string schemesandoffers_264Script = @"CREATE TABLE [dbo].[SchemesAndOffers]( " + Environment.NewLine +
" [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
" [MenuItemId] [int] NOT NULL, " + Environment.NewLine +
" [TransId] [bigint] NOT NULL, " + Environment.NewLine +
" [FromDate] [datetime] NOT NULL, " + Environment.NewLine +
" [ToDate] [datetime] NOT NULL, " + Environment.NewLine +
" [SchemeType] [bigint] NOT NULL, " + Environment.NewLine +
" [SchemeData] [xml] NOT NULL " + Environment.NewLine +
" ) ON [PRIMARY] TEXTIMAGE_ON [PRIMARY] " + Environment.NewLine +
" ALTER TABLE [dbo].[SchemesAndOffers] ADD  DEFAULT ((0)) FOR [MenuItemId] " + Environment.NewLine +
" ALTER TABLE [dbo].[SchemesAndOffers] ADD  DEFAULT ((0)) FOR [TransId] " + Environment.NewLine +
" ALTER TABLE [dbo].[SchemesAndOffers] ADD  DEFAULT (getdate()) FOR [FromDate] " + Environment.NewLine +
" ALTER TABLE [dbo].[SchemesAndOffers] ADD  DEFAULT (getdate()) FOR [ToDate] " + Environment.NewLine +
" ALTER TABLE [dbo].[SchemesAndOffers] ADD  DEFAULT ((0)) FOR [SchemeType]";

            result += TableConstraintValidation("[dbo].[SchemesAndOffers]", schemesandoffers_264Script) + Environment.NewLine;


            #endregion SchemesAndOffers_264

            // Returns the two column steps and the table step, each ending in a newline, in the
            // order they were built.
            return result;
        }
    }
}
