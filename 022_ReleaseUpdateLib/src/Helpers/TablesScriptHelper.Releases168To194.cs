/*
 * Builds database schema changes for a range of numbered releases as T-SQL text. Each private
 * method takes the script accumulated so far, appends a newline and one fixed block of statements,
 * and returns the longer string; nothing is executed, validated or read from the database here.
 * Passing each result into the next call yields one composed script whose statement order follows
 * the call order. Some blocks depend on objects that other blocks create: the 170 and 175 blocks
 * alter AccountingBarcodes, which the 169 block creates, so 169 must come first. The blocks
 * contain no GO separators, so a composed script sent as one command runs as a single batch.
 */
using System;

namespace ReleaseUpdateLib.Helpers
{
    public partial class TablesScriptHelper
    {
        #region 194
        /// <summary>
        /// Appends the release 194 block. It adds one flag column to MstTaxRates and creates the
        /// AuthorizationConfiguration table, whose ConfigurationValues column is xml.
        /// </summary>
        private string Get194VersionTableScript(string script)
        {
            // OnMRP is added as NOT NULL with default 0, and SQL Server fills existing MstTaxRates
            // rows with that default; without the default the ADD would fail on a table that
            // already has rows. TEXTIMAGE_ON is allowed here because the xml column is stored as
            // large-object data. The defaults added by the separate ALTER statements are unnamed,
            // so SQL Server generates their constraint names; the 175 and 180 blocks show the
            // lookup needed to drop such a default later.
            string sSql = " Alter table dbo.MstTaxRates Add OnMRP int default(0) NOT NULL "
                         + Environment.NewLine
                         + " CREATE TABLE [dbo].[AuthorizationConfiguration]( "
                         + Environment.NewLine
                         + " [EntityId] [int] IDENTITY(1,1) NOT NULL, "
                         + Environment.NewLine
                         + " [MenuItemId] [int] NOT NULL, "
                         + Environment.NewLine
                         + " [TransId] [bigint] NOT NULL, "
                         + Environment.NewLine
                         + " [UserId] [bigint] NOT NULL, "
                         + Environment.NewLine
                         + " [TransactionId] [int] NOT NULL, "
                         + Environment.NewLine
                         + " [ConfigurationValues] [xml] NOT NULL "
                         + Environment.NewLine
                         + " ) ON [PRIMARY] TEXTIMAGE_ON [PRIMARY] "
                         + Environment.NewLine
                         + " ALTER TABLE [dbo].[AuthorizationConfiguration] ADD  DEFAULT ((0)) FOR [MenuItemId] "
                         + Environment.NewLine
                         + " ALTER TABLE [dbo].[AuthorizationConfiguration] ADD  DEFAULT ((0)) FOR [TransId] "
                         + Environment.NewLine
                         + " ALTER TABLE [dbo].[AuthorizationConfiguration] ADD  DEFAULT ((0)) FOR [UserId] "
                         + Environment.NewLine
                         + " ALTER TABLE [dbo].[AuthorizationConfiguration] ADD  DEFAULT ((0)) FOR [TransactionId] "
                         + Environment.NewLine
                         + " ALTER TABLE [dbo].[AuthorizationConfiguration] ADD  DEFAULT ('') FOR [ConfigurationValues] "; ;

            // The newline keeps the new block apart from the last statement already in the script.
            // If script is empty, the result starts with a newline. If it is null, C#
            // concatenation treats it as empty, so the result is the newline followed by this
            // block.
            script = script + Environment.NewLine + sSql;

            // Returns the extended script rather than changing any shared state, so the caller
            // must keep the return value to retain this block.
            return script;
        }
        #endregion
        #region 192
        /// <summary>
        /// Appends the release 192 block, which removes the TgrInsertUniqueMstCode and
        /// TgrUpdateUniqueMstCode triggers if they are present.
        /// </summary>
        private string Get192VersionTableScript(string script)
        {
            // Each DROP is guarded by an existence check against sys.triggers, so the block runs
            // without error both when a trigger exists and when it does not, and can be run again.
            // Most other blocks in this class have no such guard, and their CREATE TABLE or ADD
            // statements fail if the object or column already exists.
            string sSql = " IF  EXISTS (SELECT * FROM sys.triggers WHERE object_id = OBJECT_ID(N'[dbo].[TgrInsertUniqueMstCode]')) "
                        + Environment.NewLine
                        + " DROP TRIGGER [dbo].[TgrInsertUniqueMstCode] "
                        + Environment.NewLine
                        + " IF  EXISTS (SELECT * FROM sys.triggers WHERE object_id = OBJECT_ID(N'[dbo].[TgrUpdateUniqueMstCode]')) "
                        + Environment.NewLine
                        + " DROP TRIGGER [dbo].[TgrUpdateUniqueMstCode]";

            script = script + Environment.NewLine + sSql;

            return script;
        }
        #endregion
        #region 191
        /// <summary>
        /// Appends the release 191 block, which creates UniqueMstCode with a clustered primary key,
        /// a composite unique constraint and two foreign keys.
        /// </summary>
        private string Get191VersionTableScript(string script)
        {
            // The primary key on MstId allows at most one row per MstId. The unique constraint on
            // (Code, RoleId) lets the same Code appear under different RoleId values but only once
            // per role. For example, rows with ('A1', 1) and ('A1', 2) are both accepted, and a
            // second ('A1', 1) is rejected. The foreign keys require dbo.Mst and dbo.MstType to
            // exist when this runs. WITH CHECK validates existing rows, and the new table has
            // none.
            string sSql = " CREATE TABLE [dbo].[UniqueMstCode]( "
                        + Environment.NewLine
                        + " [EntityId] [int] IDENTITY(1,1) NOT NULL, "
                        + Environment.NewLine
                        + " [MstId] [bigint] NOT NULL, "
                        + Environment.NewLine
                        + " [TypeId] [int] NOT NULL, "
                        + Environment.NewLine
                        + " [RoleId] [int] NOT NULL, "
                        + Environment.NewLine
                        + " [Code] [nvarchar](250) NOT NULL, "
                        + Environment.NewLine
                        + " PRIMARY KEY CLUSTERED  "
                        + Environment.NewLine
                        + " ( "
                        + Environment.NewLine
                        + " [MstId] ASC "
                        + Environment.NewLine
                        + " )WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY], "
                        + Environment.NewLine
                        + " UNIQUE NONCLUSTERED  "
                        + Environment.NewLine
                        + " ( "
                        + Environment.NewLine
                        + " [Code] ASC, "
                        + Environment.NewLine
                        + " [RoleId] ASC "
                        + Environment.NewLine
                        + " )WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY] "
                        + Environment.NewLine
                        + " ) ON [PRIMARY] "
                        + Environment.NewLine
                        + " ALTER TABLE [dbo].[UniqueMstCode]  WITH CHECK ADD FOREIGN KEY([MstId]) "
                        + Environment.NewLine
                        + " REFERENCES [dbo].[Mst] ([MstId]) "
                        + Environment.NewLine
                        + " ALTER TABLE [dbo].[UniqueMstCode]  WITH CHECK ADD FOREIGN KEY([TypeId]) "
                        + Environment.NewLine
                        + " REFERENCES [dbo].[MstType] ([TypeId]) "
                        + Environment.NewLine
                        + " ALTER TABLE [dbo].[UniqueMstCode] ADD  DEFAULT ((0)) FOR [MstId] "
                        + Environment.NewLine
                        + " ALTER TABLE [dbo].[UniqueMstCode] ADD  DEFAULT ((0)) FOR [TypeId] "
                        + Environment.NewLine
                        + " ALTER TABLE [dbo].[UniqueMstCode] ADD  DEFAULT ((0)) FOR [RoleId] "
                        + Environment.NewLine
                        + " ALTER TABLE [dbo].[UniqueMstCode] ADD  DEFAULT ('') FOR [Code]";

            script = script + Environment.NewLine + sSql;

            return script;
        }
        #endregion
        #region 190
        /// <summary>
        /// Appends the release 190 block, which creates AutoServiceJobCardInvoicesSettings with
        /// every column except the identity given a default.
        /// </summary>
        private string Get190VersionTableScript(string script)
        {
            // The defaults are declared inline in CREATE TABLE rather than through separate ALTER
            // statements. The effect is the same, and the constraint names are still generated by
            // SQL Server.
            string sSql = " CREATE TABLE [dbo].[AutoServiceJobCardInvoicesSettings]( "
                        + Environment.NewLine
                        + " [EntityId] [int] IDENTITY(1,1) NOT NULL, "
                        + Environment.NewLine
                        + " [MenuItemId] [int] DEFAULT ((0)) NOT NULL, "
                        + Environment.NewLine
                        + " [TransId] [bigint] DEFAULT ((0)) NOT NULL, "
                        + Environment.NewLine
                        + " [RNo] [int] DEFAULT ((0)) NOT NULL, "
                        + Environment.NewLine
                        + " [CategoryId] [bigint] DEFAULT ((0)) NOT NULL, "
                        + Environment.NewLine
                        + " [ServiceExecutiveComboName] [nvarchar](250) DEFAULT ('') NOT NULL "
                        + Environment.NewLine
                        + " ) ON [PRIMARY] ";

            script = script + Environment.NewLine + sSql;

            return script;
        }
        #endregion
        #region 188
        /// <summary>
        /// Appends the release 188 block, which adds four NOT NULL columns with default 0 across
        /// three tables.
        /// </summary>
        private string Get188VersionTableScript(string script)
        {
            // AgreementTransId is added to both AutoFinanceReceiptsInstallments and
            // AutoFinanceReceiptsSettlements with the same type. decimal(18,6) keeps 6 fractional
            // digits and up to 12 integer digits. Existing rows in each table receive 0 for each
            // new column.
            string sSql = " Alter table dbo.AutoFinanceReceiptsInstallments add AgreementTransId bigint default(0) not null "
                        + Environment.NewLine
                        + " Alter table dbo.AutoFinanceReceiptsSettlements add AgreementTransId bigint default(0) not null "
                        + Environment.NewLine
                        + " Alter table dbo.AutoFinanceReceiptsInstallments add PenaltiesAndCharges decimal(18,6) default(0) not null "
                        + Environment.NewLine
                        + " Alter Table dbo.ChargesDeductions add Abeitment bigint default(0) Not Null ";

            script = script + Environment.NewLine + sSql;

            return script;
        }
        #endregion
        #region 187
        /// <summary>
        /// Appends the release 187 block, which adds columns to four agreement, guarantor and
        /// discount tables.
        /// </summary>
        private string Get187VersionTableScript(string script)
        {
            // Occupation is added with the same definition to both guarantor info tables.
            // EffectiveFrom defaults to getdate(), converted to date, so existing
            // MstDiscStructureBody rows receive the date on which this statement runs, not a
            // historical date. AgreementDetails is xml with an empty-string default.
            string sSql = " Alter table dbo.AutoFinanceAgreementsHeader add HypothecatedCompanyId bigint default(0) not null "
                        + Environment.NewLine
                        + " Alter table dbo.AutoFinanceGuarantor1Info add Occupation nvarchar(250) default('') not null "
                        + Environment.NewLine
                        + " Alter table dbo.AutoFinanceGuarantor2Info add Occupation nvarchar(250) default('') not null "
                        + Environment.NewLine
                        + " Alter table dbo.AutoFinanceAgreementsHeader add AgreementDetails xml default('') not null "
                        + Environment.NewLine
                        + " Alter table dbo.MstDiscStructureBody add EffectiveFrom date default(getdate()) not null ";

            script = script + Environment.NewLine + sSql;

            return script;
        }
        #endregion
        #region 186
        /// <summary>
        /// Appends the release 186 block, which adds scheme columns to MstRSDHeader and creates the
        /// TransId and PendingId tables.
        /// </summary>
        private string Get186VersionTableScript(string script)
        {
            // The first ALTER adds six columns in one statement, separated by commas. The blank
            // line before CREATE TABLE is only whitespace and does not end a batch. Each new table
            // has a primary key on a bigint column with default 0, so every value, including the
            // default 0, can appear at most once; a second insert that relies on the default
            // fails. A table named TransId with a column also named TransId is valid T-SQL.
            string sSql = " Alter Table dbo.MstRSDHeader add QtyBased int default(0) Not Null, "
                        + Environment.NewLine
                        + " ValueBased int default(0) Not Null, "
                        + Environment.NewLine
                        + " BodyWiseScheme int default(0) Not Null, "
                        + Environment.NewLine
                        + " BillWiseScheme int default(0) Not Null, "
                        + Environment.NewLine
                        + " AllBranches int default(0) Not Null, "
                        + Environment.NewLine
                        + " ApplicableCriteria nvarchar(250) default('') not null "
                        + Environment.NewLine
                        + Environment.NewLine
                        + " CREATE TABLE [dbo].[TransId](  "
                        + Environment.NewLine
                        + " [EntityId] [int] IDENTITY(1,1) NOT NULL, "
                        + Environment.NewLine
                        + " [TransId] [bigint] Primary key DEFAULT (0) NOT NULL "
                        + Environment.NewLine
                        + " ) ON [PRIMARY] "
                        + Environment.NewLine
                        + Environment.NewLine
                        + " CREATE TABLE [dbo].[PendingId]( "
                        + Environment.NewLine
                        + " [EntityId] [int] IDENTITY(1,1) NOT NULL, "
                        + Environment.NewLine
                        + " [PendingId] [bigint] Primary Key Default(0) NOT NULL "
                        + Environment.NewLine
                        + " ) ON [PRIMARY]";

            script = script + Environment.NewLine + sSql;

            return script;
        }
        #endregion
        #region 185
        /// <summary>
        /// Appends the release 185 block, which adds TabId to OtherCosts and CurrencyId to
        /// MstPreferences.
        /// </summary>
        private string Get185VersionTableScript(string script)
        {
            // The first fragment ends without a trailing space, but the appended newline still
            // separates it from the next ALTER.
            string sSql = " Alter table dbo.OtherCosts  ADD [TabId] [Int] default(0) NOT NULL"
                        + Environment.NewLine
                        + " Alter Table dbo.MstPreferences add CurrencyId bigint default(0) Not Null";

            script = script + Environment.NewLine + sSql;

            return script;
        }
        #endregion
        #region 181
        /// <summary>
        /// Appends the release 181 block, which adds an ApplyAll flag column to
        /// ReportConfiguration.
        /// </summary>
        private string Get181VersionTableScript(string script)
        {
            // The single column is NOT NULL with default 0, so existing report configuration rows
            // read as 0.
            string sSql = " Alter table dbo.ReportConfiguration Add ApplyAll int default(0) NOT NULL";

            script = script + Environment.NewLine + sSql;

            return script;
        }
        #endregion
        #region 180
        /// <summary>
        /// Appends the release 180 block, which changes MstBaseUnit.IsSerialNoProduct to bigint and
        /// adds IsMasterBatch to MstBOM.
        /// </summary>
        private string Get180VersionTableScript(string script)
        {
            // SQL Server does not allow a column's type to be altered while a default constraint
            // is bound to it, so the existing default must be dropped first. Its generated name is
            // not known in advance. It is read from sys.columns.default_object_id through
            // OBJECT_NAME, and the drop runs through EXEC because DROP CONSTRAINT accepts only a
            // literal name. The column is then altered to bigint NOT NULL, which fails if any row
            // holds NULL, and the default of 0 is added back. The variable name differs from those
            // in the 175 block; declaring the same name twice in one batch is an error.
            string sSql = " DECLARE @MBUObjectName NVARCHAR(100) "
                        + Environment.NewLine
                        + " SELECT @MBUObjectName = OBJECT_NAME([default_object_id]) FROM SYS.COLUMNS "
                        + Environment.NewLine
                        + " WHERE [object_id] = OBJECT_ID('[dbo].[MstBaseUnit]') AND [name] = 'IsSerialNoProduct'; "
                        + Environment.NewLine
                        + " EXEC('ALTER TABLE [dbo].[MstBaseUnit] DROP CONSTRAINT ' + @MBUObjectName) "
                        + Environment.NewLine
                        + Environment.NewLine
                        + " Alter table dbo.MstBaseUnit Alter Column IsSerialNoProduct bigint Not Null  "
                        + Environment.NewLine
                        + " Alter table dbo.MstBaseUnit Add default(0) for IsSerialNoProduct  "
                        + Environment.NewLine
                        + " Alter Table dbo.MstBOM add IsMasterBatch int Not Null default(0)";

            script = script + Environment.NewLine + sSql;

            return script;
        }
        #endregion
        #region 178
        /// <summary>
        /// Appends the release 178 block, which adds three numbered sets of bank account columns to
        /// MstBankInfo.
        /// </summary>
        private string Get178VersionTableScript(string script)
        {
            // The one ALTER adds twelve nvarchar(250) columns: AccountName, BankBranch, IFSCCode
            // and MICRCode, each with suffix 1, 2 and 3. All are NOT NULL with an empty-string
            // default, so existing bank rows are filled without a separate update. The columns are
            // separated by commas, so a missing comma would turn the remaining lines into a syntax
            // error.
            string sSql = " Alter table dbo.MstBankInfo Add AccountName1 nvarchar(250) NOT NULL DEFAULT(''), "
                        + Environment.NewLine
                        + " BankBranch1 nvarchar(250) NOT NULL DEFAULT(''), "
                        + Environment.NewLine
                        + " IFSCCode1 nvarchar(250) NOT NULL DEFAULT(''), "
                        + Environment.NewLine
                        + " MICRCode1 nvarchar(250) NOT NULL DEFAULT(''), "
                        + Environment.NewLine
                        + " AccountName2 nvarchar(250) NOT NULL DEFAULT(''), "
                        + Environment.NewLine
                        + " BankBranch2 nvarchar(250) NOT NULL DEFAULT(''), "
                        + Environment.NewLine
                        + " IFSCCode2 nvarchar(250) NOT NULL DEFAULT(''), "
                        + Environment.NewLine
                        + " MICRCode2 nvarchar(250) NOT NULL DEFAULT(''), "
                        + Environment.NewLine
                        + " AccountName3 nvarchar(250) NOT NULL DEFAULT(''), "
                        + Environment.NewLine
                        + " BankBranch3 nvarchar(250) NOT NULL DEFAULT(''), "
                        + Environment.NewLine
                        + " IFSCCode3 nvarchar(250) NOT NULL DEFAULT(''), "
                        + Environment.NewLine
                        + " MICRCode3 nvarchar(250) NOT NULL DEFAULT('')";

            script = script + Environment.NewLine + sSql;

            return script;
        }
        #endregion
        #region 177
        /// <summary>
        /// Appends the release 177 block, which creates the ReleaseInfo table with release number,
        /// date and update-time columns.
        /// </summary>
        private string Get177VersionTableScript(string script)
        {
            // ReleaseUpdatedTime is stored as nvarchar(250), not as a time type, so any time value
            // is kept as text. Both datetime columns default to getdate(), so an insert that omits
            // them records the server's current date and time.
            string sSql = " CREATE TABLE [dbo].[ReleaseInfo]( "
                        + Environment.NewLine
                        + " [EntityId] [int] IDENTITY(1,1) NOT NULL, "
                        + Environment.NewLine
                        + " [ReleaseNo] [nvarchar](250) NOT NULL, "
                        + Environment.NewLine
                        + " [ReleaseDate] [datetime] NOT NULL, "
                        + Environment.NewLine
                        + " [ReleaseUpdatedDate] [datetime] NOT NULL, "
                        + Environment.NewLine
                        + " [ReleaseUpdatedTime] [nvarchar](250) NOT NULL "
                        + Environment.NewLine
                        + " ) ON [PRIMARY] "
                        + Environment.NewLine
                        + " ALTER TABLE [dbo].[ReleaseInfo] ADD  DEFAULT ('') FOR [ReleaseNo] "
                        + Environment.NewLine
                        + " ALTER TABLE [dbo].[ReleaseInfo] ADD  DEFAULT (getdate()) FOR [ReleaseDate] "
                        + Environment.NewLine
                        + " ALTER TABLE [dbo].[ReleaseInfo] ADD  DEFAULT (getdate()) FOR [ReleaseUpdatedDate] "
                        + Environment.NewLine
                        + " ALTER TABLE [dbo].[ReleaseInfo] ADD  DEFAULT ('') FOR [ReleaseUpdatedTime] ";

            script = script + Environment.NewLine + sSql;

            return script;
        }
        #endregion
        #region 176
        /// <summary>
        /// Appends the release 176 block, which adds three nominee columns to MstCRMInfo.
        /// </summary>
        private string Get176VersionTableScript(string script)
        {
            // NomineeAge is nvarchar like the other two columns, so ages are stored as text. All
            // three columns default to the empty string and are NOT NULL.
            string sSql = " Alter table dbo.MstCRMInfo add NomineeName nvarchar(250) default('') not null, "
                        + Environment.NewLine
                        + " NomineeAge nvarchar(250) default('') not null, "
                        + Environment.NewLine
                        + " NomineeRelation nvarchar(250) default('') not null " ;

            script = script + Environment.NewLine + sSql;

            return script;
        }
        #endregion
        #region 175
        /// <summary>
        /// Appends the release 175 block. It widens SendingMailInfo.TransId and UserId to bigint,
        /// adds rate columns to AccountingBarcodes and UniqueAccountingBarcodes, and adds two flags
        /// to OtherCosts.
        /// </summary>
        private string Get175VersionTableScript(string script)
        {
            // Each column's generated default constraint is found through sys.columns and dropped
            // by dynamic EXEC before ALTER COLUMN, because a bound default blocks the type change.
            // Both defaults are then added back as 0. The two lookups use distinct variables,
            // @SMIObjectName and @SMIObjectName1, so they can coexist in one batch. The barcode
            // tables receive the same four columns, with ratios as decimal(12,6), whose maximum
            // value is 999999.999999. These tables exist only after the 169 block has run. The
            // final OtherCosts line is joined without a newline or space, and the comma alone
            // separates the two columns.
            string sSql = " DECLARE @SMIObjectName NVARCHAR(100) "
                        + Environment.NewLine
                        + " SELECT @SMIObjectName = OBJECT_NAME([default_object_id]) FROM SYS.COLUMNS "
                        + Environment.NewLine
                        + " WHERE [object_id] = OBJECT_ID('[dbo].[SendingMailInfo]') AND [name] = 'TransId'; "
                        + Environment.NewLine
                        + " EXEC('ALTER TABLE [dbo].[SendingMailInfo] DROP CONSTRAINT ' + @SMIObjectName) "
                        + Environment.NewLine
                        + " DECLARE @SMIObjectName1 NVARCHAR(100) "
                        + Environment.NewLine
                        + " SELECT @SMIObjectName1 = OBJECT_NAME([default_object_id]) FROM SYS.COLUMNS "
                        + Environment.NewLine
                        + " WHERE [object_id] = OBJECT_ID('[dbo].[SendingMailInfo]') AND [name] = 'UserId'; "
                        + Environment.NewLine
                        + " EXEC('ALTER TABLE [dbo].[SendingMailInfo] DROP CONSTRAINT ' + @SMIObjectName1) "
                        + Environment.NewLine
                        + " Alter table dbo.SendingMailInfo Alter Column TransId bigint Not Null "
                        + Environment.NewLine
                        + " Alter table dbo.SendingMailInfo Alter Column UserId bigint Not Null "
                        + Environment.NewLine
                        + " Alter table dbo.SendingMailInfo Add default(0) for TransId  "
                        + Environment.NewLine
                        + " Alter table dbo.SendingMailInfo Add default(0) for UserId  "
                        + Environment.NewLine
                        + " Alter table dbo.AccountingBarcodes Add PRate decimal(18,6) default(0) Not Null, "
                        + Environment.NewLine
                        + " RatioWithVAT decimal(12,6) default(0) Not Null, "
                        + Environment.NewLine
                        + " RatioWithoutVAT decimal(12,6) default(0) Not Null, "
                        + Environment.NewLine
                        + " SalesRate decimal(18,6) default(0) Not Null "
                        + Environment.NewLine
                        + " Alter table dbo.UniqueAccountingBarcodes Add PRate decimal(18,6) default(0) Not Null,"
                        + Environment.NewLine
                        + " RatioWithVAT decimal(12,6) default(0) Not Null,"
                        + Environment.NewLine
                        + " RatioWithoutVAT decimal(12,6) default(0) Not Null, "
                        + Environment.NewLine
                        + " SalesRate decimal(18,6) default(0) Not Null  "
                        + Environment.NewLine
                        + " Alter table dbo.OtherCosts Add IsVAT int Default(0) NOT NULL,"
                        + "IsBasis int Default(0) NOT NULL";

            script = script + Environment.NewLine + sSql;

            return script;
        }
        #endregion
        #region 174
        /// <summary>
        /// Appends the release 174 block, which creates EducationManualAttendance with an xml
        /// Attendance column and adds insurance columns to MstCRMInfo.
        /// </summary>
        private string Get174VersionTableScript(string script)
        {
            // TEXTIMAGE_ON is allowed because Attendance is xml. In the MstCRMInfo ALTER,
            // InsuranceInfo1 and InsuranceInfo2 are nvarchar(max) and also default to the empty
            // string. Lower-case keywords such as alter are accepted because T-SQL keywords are
            // case-insensitive.
            string sSql = " CREATE TABLE [dbo].[EducationManualAttendance]( "
                        + Environment.NewLine
                        + " [EntityId] [int] IDENTITY(1,1) NOT NULL, "
                        + Environment.NewLine
                        + " [MenuItemId] [int] NOT NULL, "
                        + Environment.NewLine
                        + " [TransId] [bigint] NOT NULL, "
                        + Environment.NewLine
                        + " [MstId] [bigint] NOT NULL, "
                        + Environment.NewLine
                        + " [Attendance] [xml] NOT NULL "
                        + Environment.NewLine
                        + " ) ON [PRIMARY] TEXTIMAGE_ON [PRIMARY] "
                        + Environment.NewLine
                        + " ALTER TABLE [dbo].[EducationManualAttendance] ADD  DEFAULT ((0)) FOR [MenuItemId] "
                        + Environment.NewLine
                        + " ALTER TABLE [dbo].[EducationManualAttendance] ADD  DEFAULT ((0)) FOR [TransId] "
                        + Environment.NewLine
                        + " ALTER TABLE [dbo].[EducationManualAttendance] ADD  DEFAULT ((0)) FOR [MstId] "
                        + Environment.NewLine
                        + " ALTER TABLE [dbo].[EducationManualAttendance] ADD  DEFAULT ('') FOR [Attendance] "
                        + Environment.NewLine
                        + " alter table dbo.MstCRMInfo add InsurancePolicyNo nvarchar(250) default('') not null, "
                        + Environment.NewLine
                        + " InsuranceValue decimal(18,6) default(0) not null, "
                        + Environment.NewLine
                        + " InsurancePremium decimal(18,6) default(0) not null, "
                        + Environment.NewLine
                        + " InsuranceInfo1 nvarchar(max) default('') not null, "
                        + Environment.NewLine
                        + " InsuranceInfo2 nvarchar(max) default('') not null";

            script = script + Environment.NewLine + sSql;

            return script;
        }
        #endregion
        #region 173
        /// <summary>
        /// Appends the release 173 block, which adds CSTRate and CST amount columns to
        /// ChargesDeductions.
        /// </summary>
        private string Get173VersionTableScript(string script)
        {
            // The rate uses decimal(12,6) and the amount decimal(18,6), the same pair of
            // precisions used for rate and amount columns in AutoProducts. The 188 block also
            // alters ChargesDeductions, adding Abeitment.
            string sSql = " Alter table dbo.ChargesDeductions Add CSTRate decimal(12,6) Default(0) NOT NULL, "
                        + "CST decimal(18,6) Default(0) NOT NULL";

            script = script + Environment.NewLine + sSql;

            return script;
        }
        #endregion
        #region 171
        /// <summary>
        /// Appends the release 171 block. It adds BinId and BatteryMake to both chassis tables and
        /// TabId to StockLedger, and creates AutoProducts.
        /// </summary>
        private string Get171VersionTableScript(string script)
        {
            // uniqueAutoChassisNos is written in lower case on one line and in upper case on
            // another. Both resolve to the same table only under a case-insensitive database
            // collation. In AutoProducts, every column except EntityId gets a default of 0 or the
            // empty string through the ALTER statements that follow, so an insert can supply only
            // the columns it needs. Narration is nvarchar(max), which is why TEXTIMAGE_ON is
            // accepted.
            string sSql = " alter table dbo.AutoChassisNoInfo add BinId bigint default(0) not null "
                        + Environment.NewLine
                        + " alter table dbo.uniqueAutoChassisNos add BinId bigint default(0) not null " 
                        + Environment.NewLine
                        + " Alter Table dbo.AutoChassisNoInfo add BatteryMake nvarchar(250) default('') not null " 
                        + Environment.NewLine
                        + " Alter Table dbo.UniqueAutoChassisNos add BatteryMake nvarchar(250) default('') not null "
                        + Environment.NewLine
                        + " alter table  dbo.StockLedger add TabId int default(0) not null "
                        + Environment.NewLine
                        + " CREATE TABLE [dbo].[AutoProducts](  "
                        + Environment.NewLine
                        + " [EntityId] [int] IDENTITY(1,1) NOT NULL, "
                        + Environment.NewLine
                        + " [MenuItemId] [int] NOT NULL, "
                        + Environment.NewLine
                        + " [TransId] [bigint] NOT NULL, "
                        + Environment.NewLine
                        + " [RNo] [int] NOT NULL, "
                        + Environment.NewLine
                        + " [ProductId] [bigint] NOT NULL, "
                        + Environment.NewLine
                        + " [Qty] [decimal](12, 6) NOT NULL, "
                        + Environment.NewLine
                        + " [Rate] [decimal](18, 6) NOT NULL, "
                        + Environment.NewLine
                        + " [Gross] [decimal](18, 6) NOT NULL, "
                        + Environment.NewLine
                        + " [DiscRate] [decimal](12, 6) NOT NULL, "
                        + Environment.NewLine
                        + " [Disc] [decimal](18, 6) NOT NULL, "
                        + Environment.NewLine
                        + " [AssVal] [decimal](18, 6) NOT NULL, "
                        + Environment.NewLine
                        + " [CSTRate] [decimal](12, 6) NOT NULL, "
                        + Environment.NewLine
                        + " [CST] [decimal](18, 6) NOT NULL, "
                        + Environment.NewLine
                        + " [VATRate] [decimal](12, 6) NOT NULL, "
                        + Environment.NewLine
                        + " [VAT] [decimal](18, 6) NOT NULL, "
                        + Environment.NewLine
                        + " [Net] [decimal](18, 6) NOT NULL, "
                        + Environment.NewLine
                        + " [Narration] [nvarchar](max) NOT NULL "
                        + Environment.NewLine
                        + " ) ON [PRIMARY] TEXTIMAGE_ON [PRIMARY] "
                        + Environment.NewLine
                        + " ALTER TABLE [dbo].[AutoProducts] ADD  DEFAULT ((0)) FOR [MenuItemId] "
                        + Environment.NewLine
                        + " ALTER TABLE [dbo].[AutoProducts] ADD  DEFAULT ((0)) FOR [TransId] "
                        + Environment.NewLine
                        + " ALTER TABLE [dbo].[AutoProducts] ADD  DEFAULT ((0)) FOR [RNo] "
                        + Environment.NewLine
                        + " ALTER TABLE [dbo].[AutoProducts] ADD  DEFAULT ((0)) FOR [ProductId] "
                        + Environment.NewLine
                        + " ALTER TABLE [dbo].[AutoProducts] ADD  DEFAULT ((0)) FOR [Qty] "
                        + Environment.NewLine
                        + " ALTER TABLE [dbo].[AutoProducts] ADD  DEFAULT ((0)) FOR [Rate] "
                        + Environment.NewLine
                        + " ALTER TABLE [dbo].[AutoProducts] ADD  DEFAULT ((0)) FOR [Gross] "
                        + Environment.NewLine
                        + " ALTER TABLE [dbo].[AutoProducts] ADD  DEFAULT ((0)) FOR [DiscRate] "
                        + Environment.NewLine
                        + " ALTER TABLE [dbo].[AutoProducts] ADD  DEFAULT ((0)) FOR [Disc] "
                        + Environment.NewLine
                        + " ALTER TABLE [dbo].[AutoProducts] ADD  DEFAULT ((0)) FOR [AssVal] "
                        + Environment.NewLine
                        + " ALTER TABLE [dbo].[AutoProducts] ADD  DEFAULT ((0)) FOR [CSTRate] "
                        + Environment.NewLine
                        + " ALTER TABLE [dbo].[AutoProducts] ADD  DEFAULT ((0)) FOR [CST] "
                        + Environment.NewLine
                        + " ALTER TABLE [dbo].[AutoProducts] ADD  DEFAULT ((0)) FOR [VATRate] "
                        + Environment.NewLine
                        + " ALTER TABLE [dbo].[AutoProducts] ADD  DEFAULT ((0)) FOR [VAT] "
                        + Environment.NewLine
                        + " ALTER TABLE [dbo].[AutoProducts] ADD  DEFAULT ((0)) FOR [Net] "
                        + Environment.NewLine
                        + " ALTER TABLE [dbo].[AutoProducts] ADD  DEFAULT ('') FOR [Narration] ";

            script = script + Environment.NewLine + sSql;

            return script;
        }
        #endregion
        #region 170
        /// <summary>
        /// Appends the release 170 block, which adds InputQty and OutputQty to AccountingBarcodes.
        /// </summary>
        private string Get170VersionTableScript(string script)
        {
            // This requires the AccountingBarcodes table created in the 169 block. The two
            // fragments are joined without a space, and the comma separates the column
            // definitions.
            string sSql = " Alter table dbo.AccountingBarcodes Add InputQty decimal(12,6) Default(0) NOT NULL,"
                        + "OutputQty decimal(12,6) Default(0) NOT NULL ";

            script = script + Environment.NewLine + sSql;

            return script;
        }
        #endregion
        #region 169
        /// <summary>
        /// Appends the release 169 block. It adds location columns to UniqueProductBarcodes, adds
        /// MaxRate and NLC to MstRates, and creates AccountingBarcodes and
        /// UniqueAccountingBarcodes.
        /// </summary>
        private string Get169VersionTableScript(string script)
        {
            // UniqueAccountingBarcodes has the same columns as AccountingBarcodes minus
            // MenuItemId, TransId, RNo and RefRowNo, so it holds barcodes by branch, location and
            // bin without tying them to a transaction row. It is created without any key or unique
            // constraint. Barcode is nvarchar(max), and such a column cannot be an index key
            // column. Every non-identity column in both tables gets a default of 0 or the empty
            // string. The 170 and 175 blocks later add columns to these tables, so this block must
            // run before them.
            string sSql = " ALTER TABLE dbo.UniqueProductBarcodes ADD BranchId bigint DEFAULT (0) NOT NULL, "
                        + Environment.NewLine
                        + " LocationId bigint DEFAULT (0) NOT NULL, BinId bigint DEFAULT (0) NOT NULL "
                        + Environment.NewLine
                        + " Alter Table dbo.MstRates Add MaxRate decimal(12,6) default(0) NOT NULL  "
                        + Environment.NewLine
                        + " Alter Table dbo.MstRates Add NLC decimal(12,6) default(0) NOT NULL "
                        + Environment.NewLine
                        + " CREATE TABLE [dbo].[AccountingBarcodes]( "
                        + Environment.NewLine
                        + " [EntityId] [int] IDENTITY(1,1) NOT NULL, "
                        + Environment.NewLine
                        + " [MenuItemId] [int] NOT NULL, "
                        + Environment.NewLine
                        + " [TransId] [bigint] NOT NULL, "
                        + Environment.NewLine
                        + " [RNo] [int] NOT NULL, "
                        + Environment.NewLine
                        + " [RefRowNo] [int] NOT NULL, "
                        + Environment.NewLine
                        + " [BranchId] [bigint] NOT NULL, "
                        + Environment.NewLine
                        + " [LocationId] [bigint] NOT NULL, "
                        + Environment.NewLine
                        + " [BinId] [bigint] NOT NULL, "
                        + Environment.NewLine
                        + " [Barcode] [nvarchar](max) NOT NULL, "
                        + Environment.NewLine
                        + " [ProductId] [bigint] NOT NULL, "
                        + Environment.NewLine
                        + " [ColorId] [bigint] NOT NULL, "
                        + Environment.NewLine
                        + " [SizeId] [bigint] NOT NULL, "
                        + Environment.NewLine
                        + " [BrandId] [bigint] NOT NULL, "
                        + Environment.NewLine
                        + " [CategoryId] [bigint] NOT NULL, "
                        + Environment.NewLine
                        + " [SubCategoryId] [bigint] NOT NULL, "
                        + Environment.NewLine
                        + " [Qty] [decimal](12, 6) NOT NULL, "
                        + Environment.NewLine
                        + " [Rate] [decimal](18, 6) NOT NULL, "
                        + Environment.NewLine
                        + " [ConsignmentNo] [nvarchar](250) NOT NULL, "
                        + Environment.NewLine
                        + " [PartNo2] [nvarchar](250) NOT NULL "
                        + Environment.NewLine
                        + " ) ON [PRIMARY] TEXTIMAGE_ON [PRIMARY] "
                        + Environment.NewLine
                        + " ALTER TABLE [dbo].[AccountingBarcodes] ADD  DEFAULT ((0)) FOR [MenuItemId] "
                        + Environment.NewLine
                        + " ALTER TABLE [dbo].[AccountingBarcodes] ADD  DEFAULT ((0)) FOR [TransId] "
                        + Environment.NewLine
                        + " ALTER TABLE [dbo].[AccountingBarcodes] ADD  DEFAULT ((0)) FOR [RNo] "
                        + Environment.NewLine
                        + " ALTER TABLE [dbo].[AccountingBarcodes] ADD  DEFAULT ((0)) FOR [RefRowNo] "
                        + Environment.NewLine
                        + " ALTER TABLE [dbo].[AccountingBarcodes] ADD  DEFAULT ((0)) FOR [BranchId] "
                        + Environment.NewLine
                        + " ALTER TABLE [dbo].[AccountingBarcodes] ADD  DEFAULT ((0)) FOR [LocationId] "
                        + Environment.NewLine
                        + " ALTER TABLE [dbo].[AccountingBarcodes] ADD  DEFAULT ((0)) FOR [BinId] "
                        + Environment.NewLine
                        + " ALTER TABLE [dbo].[AccountingBarcodes] ADD  DEFAULT ('') FOR [Barcode] "
                        + Environment.NewLine
                        + " ALTER TABLE [dbo].[AccountingBarcodes] ADD  DEFAULT ((0)) FOR [ProductId] "
                        + Environment.NewLine
                        + " ALTER TABLE [dbo].[AccountingBarcodes] ADD  DEFAULT ((0)) FOR [ColorId] "
                        + Environment.NewLine
                        + " ALTER TABLE [dbo].[AccountingBarcodes] ADD  DEFAULT ((0)) FOR [SizeId] "
                        + Environment.NewLine
                        + " ALTER TABLE [dbo].[AccountingBarcodes] ADD  DEFAULT ((0)) FOR [BrandId] "
                        + Environment.NewLine
                        + " ALTER TABLE [dbo].[AccountingBarcodes] ADD  DEFAULT ((0)) FOR [CategoryId] "
                        + Environment.NewLine
                        + " ALTER TABLE [dbo].[AccountingBarcodes] ADD  DEFAULT ((0)) FOR [SubCategoryId] "
                        + Environment.NewLine
                        + " ALTER TABLE [dbo].[AccountingBarcodes] ADD  DEFAULT ((0)) FOR [Qty] "
                        + Environment.NewLine
                        + " ALTER TABLE [dbo].[AccountingBarcodes] ADD  DEFAULT ((0)) FOR [Rate] "
                        + Environment.NewLine
                        + " ALTER TABLE [dbo].[AccountingBarcodes] ADD  DEFAULT ('') FOR [ConsignmentNo] "
                        + Environment.NewLine
                        + " ALTER TABLE [dbo].[AccountingBarcodes] ADD  DEFAULT ('') FOR [PartNo2] "
                        + Environment.NewLine
                        + " CREATE TABLE [dbo].[UniqueAccountingBarcodes]( "
                        + Environment.NewLine
                        + " [EntityId] [int] IDENTITY(1,1) NOT NULL, "
                        + Environment.NewLine
                        + " [BranchId] [bigint] NOT NULL, "
                        + Environment.NewLine
                        + " [LocationId] [bigint] NOT NULL, "
                        + Environment.NewLine
                        + " [BinId] [bigint] NOT NULL, "
                        + Environment.NewLine
                        + " [Barcode] [nvarchar](max) NOT NULL, "
                        + Environment.NewLine
                        + " [ProductId] [bigint] NOT NULL, "
                        + Environment.NewLine
                        + " [ColorId] [bigint] NOT NULL, "
                        + Environment.NewLine
                        + " [SizeId] [bigint] NOT NULL, "
                        + Environment.NewLine
                        + " [BrandId] [bigint] NOT NULL, "
                        + Environment.NewLine
                        + " [CategoryId] [bigint] NOT NULL, "
                        + Environment.NewLine
                        + " [SubCategoryId] [bigint] NOT NULL, "
                        + Environment.NewLine
                        + " [Qty] [decimal](12, 6) NOT NULL, "
                        + Environment.NewLine
                        + " [Rate] [decimal](18, 6) NOT NULL, "
                        + Environment.NewLine
                        + " [ConsignmentNo] [nvarchar](250) NOT NULL, "
                        + Environment.NewLine
                        + " [PartNo2] [nvarchar](250) NOT NULL "
                        + Environment.NewLine
                        + " ) ON [PRIMARY] TEXTIMAGE_ON [PRIMARY] "
                        + Environment.NewLine
                        + " ALTER TABLE [dbo].[UniqueAccountingBarcodes] ADD  DEFAULT ((0)) FOR [BranchId] "
                        + Environment.NewLine
                        + " ALTER TABLE [dbo].[UniqueAccountingBarcodes] ADD  DEFAULT ((0)) FOR [LocationId] "
                        + Environment.NewLine
                        + " ALTER TABLE [dbo].[UniqueAccountingBarcodes] ADD  DEFAULT ((0)) FOR [BinId] "
                        + Environment.NewLine
                        + " ALTER TABLE [dbo].[UniqueAccountingBarcodes] ADD  DEFAULT ('') FOR [Barcode] "
                        + Environment.NewLine
                        + " ALTER TABLE [dbo].[UniqueAccountingBarcodes] ADD  DEFAULT ((0)) FOR [ProductId] "
                        + Environment.NewLine
                        + " ALTER TABLE [dbo].[UniqueAccountingBarcodes] ADD  DEFAULT ((0)) FOR [ColorId] "
                        + Environment.NewLine
                        + " ALTER TABLE [dbo].[UniqueAccountingBarcodes] ADD  DEFAULT ((0)) FOR [SizeId] "
                        + Environment.NewLine
                        + " ALTER TABLE [dbo].[UniqueAccountingBarcodes] ADD  DEFAULT ((0)) FOR [BrandId] "
                        + Environment.NewLine
                        + " ALTER TABLE [dbo].[UniqueAccountingBarcodes] ADD  DEFAULT ((0)) FOR [CategoryId] "
                        + Environment.NewLine
                        + " ALTER TABLE [dbo].[UniqueAccountingBarcodes] ADD  DEFAULT ((0)) FOR [SubCategoryId] "
                        + Environment.NewLine
                        + " ALTER TABLE [dbo].[UniqueAccountingBarcodes] ADD  DEFAULT ((0)) FOR [Qty] "
                        + Environment.NewLine
                        + " ALTER TABLE [dbo].[UniqueAccountingBarcodes] ADD  DEFAULT ((0)) FOR [Rate] "
                        + Environment.NewLine
                        + " ALTER TABLE [dbo].[UniqueAccountingBarcodes] ADD  DEFAULT ('') FOR [ConsignmentNo] "
                        + Environment.NewLine
                        + " ALTER TABLE [dbo].[UniqueAccountingBarcodes] ADD  DEFAULT ('') FOR [PartNo2] ";

            script = script + Environment.NewLine + sSql;

            return script;
        }
        #endregion
        #region 168
        /// <summary>
        /// Appends the release 168 block, which adds a MinRate column to MstRates.
        /// </summary>
        private string Get168VersionTableScript(string script)
        {
            // decimal (12,6) with a space before the parenthesis is valid T-SQL. MaxRate, added to
            // the same table in the 169 block, uses the same precision, so the minimum and maximum
            // rates share a range of up to 999999.999999.
            string sSql = " Alter Table dbo.MstRates add MinRate decimal (12,6) default(0) Not Null";

            // Same append step as every other method: a newline and then the block, so a caller
            // that chains this method with 169 gets the MinRate column before MaxRate only if it
            // calls this method first.
            script = script + Environment.NewLine + sSql;

            return script;
        }
       #endregion
    }
}
