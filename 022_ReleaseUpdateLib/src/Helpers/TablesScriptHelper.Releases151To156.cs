/*
 * Builds SQL Server schema changes for releases 151 to 156 as T-SQL text, one private method per
 * release. Each method takes the script gathered so far and returns it with that release's
 * statements appended after a line break. Nothing is executed here, so the result depends only on
 * the incoming text and the literals below. Most releases create tables with an int IDENTITY
 * EntityId column, then attach unnamed DEFAULT constraints with ALTER TABLE. Releases 151 and 153
 * instead add columns to existing tables. Passing one method's output into the next builds up the
 * releases in the order the calls are made.
 */
using System;
using System.Windows;


namespace ReleaseUpdateLib.Helpers
{
    public partial class TablesScriptHelper
    {
        /// <summary>
        /// Appends release 156: four CREATE TABLE blocks, each followed by one ALTER TABLE ... ADD
        /// DEFAULT per column other than EntityId. The CREATE statements have no existence check,
        /// so the text runs cleanly only where these tables do not exist yet; a second run raises
        /// an error at the first CREATE TABLE. AutoCustomerData has an nvarchar(max) column and
        /// EducationTeacherWiseTimeTable an xml column, so only those two carry TEXTIMAGE_ON. SQL
        /// Server rejects TEXTIMAGE_ON on a table with no large-value column, so adding or removing
        /// such a column means adding or removing that clause as well.
        /// </summary>
        private string Get156VersionTableScript(string script)
        {
            #region Variables
            // Every literal begins and ends with a space, so the last token of one piece never
            // runs into the first token of the next. The Environment.NewLine pieces only place
            // statements on their own lines, and doubled ones add blank lines between table
            // blocks. There are no GO separators, so the statements reach the server as one text
            // in the order written, and each ALTER TABLE must stay after the CREATE TABLE of its
            // table. The getdate() defaults on the date columns fill in the current date when an
            // insert omits them, and the date type drops the time part.
            var newscript =
               " CREATE TABLE [dbo].[AutoCustomerData]( " + Environment.NewLine +
               " [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
               " [MenuItemId] [int] NOT NULL, " + Environment.NewLine +
               " [TransId] [bigint] NOT NULL, " + Environment.NewLine +
               " [Name] [nvarchar](250) NOT NULL, " + Environment.NewLine +
               " [Address] [nvarchar](max) NOT NULL, " + Environment.NewLine +
               " [MobileNo] [nvarchar](250) NOT NULL, " + Environment.NewLine +
               " [MakeOfTheCar] [nvarchar](250) NOT NULL, " + Environment.NewLine +
               " [YearOfManufacture] [int] NOT NULL, " + Environment.NewLine +
               " [DateOfPurchase] [date] NOT NULL, " + Environment.NewLine +
               " [VehicleNo] [nvarchar](250) NOT NULL, " + Environment.NewLine +
               " [InsuranceCompanyName] [nvarchar](250) NOT NULL, " + Environment.NewLine +
               " [InsurancePolicyDate] [date] NOT NULL, " + Environment.NewLine +
               " [InsuranceExpiryDate] [date] NOT NULL " + Environment.NewLine +
               " ) ON [PRIMARY] TEXTIMAGE_ON [PRIMARY] " + Environment.NewLine + Environment.NewLine +

               " ALTER TABLE [dbo].[AutoCustomerData] ADD  DEFAULT ((0)) FOR [MenuItemId] " + Environment.NewLine +
               " ALTER TABLE [dbo].[AutoCustomerData] ADD  DEFAULT ((0)) FOR [TransId] " + Environment.NewLine +
               " ALTER TABLE [dbo].[AutoCustomerData] ADD  DEFAULT ('') FOR [Name] " + Environment.NewLine +
               " ALTER TABLE [dbo].[AutoCustomerData] ADD  DEFAULT ('') FOR [Address] " + Environment.NewLine +
               " ALTER TABLE [dbo].[AutoCustomerData] ADD  DEFAULT ('') FOR [MobileNo] " + Environment.NewLine +
               " ALTER TABLE [dbo].[AutoCustomerData] ADD  DEFAULT ('') FOR [MakeOfTheCar] " + Environment.NewLine +
               " ALTER TABLE [dbo].[AutoCustomerData] ADD  DEFAULT ((0)) FOR [YearOfManufacture] " + Environment.NewLine +
               " ALTER TABLE [dbo].[AutoCustomerData] ADD  DEFAULT (getdate()) FOR [DateOfPurchase] " + Environment.NewLine +
               " ALTER TABLE [dbo].[AutoCustomerData] ADD  DEFAULT ('') FOR [VehicleNo] " + Environment.NewLine +
               " ALTER TABLE [dbo].[AutoCustomerData] ADD  DEFAULT ('') FOR [InsuranceCompanyName] " + Environment.NewLine +
               " ALTER TABLE [dbo].[AutoCustomerData] ADD  DEFAULT (getdate()) FOR [InsurancePolicyDate] " + Environment.NewLine +
               " ALTER TABLE [dbo].[AutoCustomerData] ADD  DEFAULT (getdate()) FOR [InsuranceExpiryDate] " + Environment.NewLine + Environment.NewLine +


               " CREATE TABLE [dbo].[MstClassApplicableSubjects]( " + Environment.NewLine +
              " [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
              " [MenuItemId] [int] NOT NULL, " + Environment.NewLine +
              " [TransId] [bigint] NOT NULL, " + Environment.NewLine +
              " [MstId] [bigint] NOT NULL, " + Environment.NewLine +
              " [RNo] [int] NOT NULL, " + Environment.NewLine +
              " [SubjectId] [bigint] NOT NULL, " + Environment.NewLine +
              " [Description] [nvarchar](250) NOT NULL " + Environment.NewLine +
              " ) ON [PRIMARY] " + Environment.NewLine + Environment.NewLine +

              " ALTER TABLE [dbo].[MstClassApplicableSubjects] ADD  DEFAULT ((0)) FOR [MenuItemId] " + Environment.NewLine +
              " ALTER TABLE [dbo].[MstClassApplicableSubjects] ADD  DEFAULT ((0)) FOR [TransId] " + Environment.NewLine +
              " ALTER TABLE [dbo].[MstClassApplicableSubjects] ADD  DEFAULT ((0)) FOR [MstId] " + Environment.NewLine +
              " ALTER TABLE [dbo].[MstClassApplicableSubjects] ADD  DEFAULT ((0)) FOR [RNo] " + Environment.NewLine +
              " ALTER TABLE [dbo].[MstClassApplicableSubjects] ADD  DEFAULT ((0)) FOR [SubjectId] " + Environment.NewLine +
              " ALTER TABLE [dbo].[MstClassApplicableSubjects] ADD  DEFAULT ('') FOR [Description] " + Environment.NewLine + Environment.NewLine +


              " CREATE TABLE [dbo].[MstClassHolidayList]( " + Environment.NewLine +
              " [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
              " [MenuItemId] [int] NOT NULL, " + Environment.NewLine +
              " [TransId] [bigint] NOT NULL, " + Environment.NewLine +
              " [MstId] [bigint] NOT NULL, " + Environment.NewLine +
              " [HolidayListId] [bigint] NOT NULL " + Environment.NewLine +
              " ) ON [PRIMARY] " + Environment.NewLine + Environment.NewLine +

              " ALTER TABLE [dbo].[MstClassHolidayList] ADD  DEFAULT ((0)) FOR [MenuItemId] " + Environment.NewLine +
              " ALTER TABLE [dbo].[MstClassHolidayList] ADD  DEFAULT ((0)) FOR [TransId] " + Environment.NewLine +
              " ALTER TABLE [dbo].[MstClassHolidayList] ADD  DEFAULT ((0)) FOR [MstId] " + Environment.NewLine +
              " ALTER TABLE [dbo].[MstClassHolidayList] ADD  DEFAULT ((0)) FOR [HolidayListId] " + Environment.NewLine + Environment.NewLine +


              " CREATE TABLE [dbo].[EducationTeacherWiseTimeTable]( " + Environment.NewLine +
              " [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
              " [MenuItemId] [int] NOT NULL, " + Environment.NewLine +
              " [TransId] [bigint] NOT NULL, " + Environment.NewLine +
              " [TeacherPeriodsData] [xml] NOT NULL " + Environment.NewLine +
              " ) ON [PRIMARY] TEXTIMAGE_ON [PRIMARY] " + Environment.NewLine + Environment.NewLine +

              " ALTER TABLE [dbo].[EducationTeacherWiseTimeTable] ADD  DEFAULT ((0)) FOR [MenuItemId] " + Environment.NewLine +
              " ALTER TABLE [dbo].[EducationTeacherWiseTimeTable] ADD  DEFAULT ((0)) FOR [TransId] " + Environment.NewLine +
              " ALTER TABLE [dbo].[EducationTeacherWiseTimeTable] ADD  DEFAULT ('') FOR [TeacherPeriodsData] ";
            #endregion
            // The single line break keeps the incoming text apart from the first statement added
            // here. C# concatenation treats a null script as empty, so a null or empty script
            // gives a result that simply starts with a newline followed by this release's text.
            script = script + Environment.NewLine + newscript;
            // Strings are immutable in .NET, so the caller's original string is left unchanged and
            // only the returned value holds the added release.
            return script;
        }
        /// <summary>
        /// Appends release 155: tables named StockConversionHeader, StockConversionInput,
        /// StockConversionOutput, InstitutePeriods and EductaionSectionWiseTimeTable, each created
        /// and then given defaults. The quantity-like columns are decimal(12,6), which hold at most
        /// six digits before the point, up to 999999.999999. Gross is decimal(18,6) and allows
        /// twelve digits before the point, so a value such as 5,000,000 fits in Gross but overflows
        /// any of the (12,6) columns. StockConversionOutput has the same columns as
        /// StockConversionInput plus SizeSetId.
        /// </summary>
        private string Get155VersionTableScript(string script)
        {
            #region Variables
            // The // lines between the + operands are C# comments, so they never reach the SQL
            // text. The StockConversionHeader block ends with one newline before its ALTER
            // statements instead of two; the statements still stay apart because every literal
            // carries its own spaces. In InstitutePeriods, TransId is int rather than bigint, so
            // it holds at most 2,147,483,647. FromTime and ToTime are stored as nvarchar text, so
            // the column type does not check a time format.
            var newscript =

              //StockConversionHeader
              " CREATE TABLE [dbo].[StockConversionHeader]( " + Environment.NewLine +
              " [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
              " [MenuItemId] [int] NOT NULL, " + Environment.NewLine +
              " [TransId] [bigint] NOT NULL, " + Environment.NewLine +
              " [ProductionManagerId] [bigint] NOT NULL, " + Environment.NewLine +
              " [InputBaseProductId] [bigint] NOT NULL, " + Environment.NewLine +
              " [InputQty] [decimal](12, 6) NOT NULL " + Environment.NewLine +
              " ) ON [PRIMARY] " + Environment.NewLine +

              " ALTER TABLE [dbo].[StockConversionHeader] ADD  DEFAULT ((0)) FOR [MenuItemId] " + Environment.NewLine +
              " ALTER TABLE [dbo].[StockConversionHeader] ADD  DEFAULT ((0)) FOR [TransId] " + Environment.NewLine +
              " ALTER TABLE [dbo].[StockConversionHeader] ADD  DEFAULT ((0)) FOR [ProductionManagerId] " + Environment.NewLine +
              " ALTER TABLE [dbo].[StockConversionHeader] ADD  DEFAULT ((0)) FOR [InputBaseProductId] " + Environment.NewLine +
              " ALTER TABLE [dbo].[StockConversionHeader] ADD  DEFAULT ((0)) FOR [InputQty] " + Environment.NewLine + Environment.NewLine + Environment.NewLine +


              //StockConversionInput
              " CREATE TABLE [dbo].[StockConversionInput]( " + Environment.NewLine +
              " [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
              " [MenuItemId] [int] NOT NULL, " + Environment.NewLine +
              " [TransId] [bigint] NOT NULL, " + Environment.NewLine +
              " [RNo] [int] NOT NULL, " + Environment.NewLine +
              " [ProductId] [bigint] NOT NULL, " + Environment.NewLine +
              " [ColorId] [bigint] NOT NULL, " + Environment.NewLine +
              " [UnitId] [bigint] NOT NULL, " + Environment.NewLine +
              " [CF] [decimal](12, 6) NOT NULL, " + Environment.NewLine +
              " [Qty] [decimal](12, 6) NOT NULL, " + Environment.NewLine +
              " [QtyInBase] [decimal](12, 6) NOT NULL, " + Environment.NewLine +
              " [Rate] [decimal](12, 6) NOT NULL, " + Environment.NewLine +
              " [Gross] [decimal](18, 6) NOT NULL, " + Environment.NewLine +
              " [LineInfo] [nvarchar](max) NOT NULL " + Environment.NewLine +
              " ) ON [PRIMARY] TEXTIMAGE_ON [PRIMARY] " + Environment.NewLine + Environment.NewLine +

              " ALTER TABLE [dbo].[StockConversionInput] ADD  DEFAULT ((0)) FOR [MenuItemId] " + Environment.NewLine +
              " ALTER TABLE [dbo].[StockConversionInput] ADD  DEFAULT ((0)) FOR [TransId] " + Environment.NewLine +
              " ALTER TABLE [dbo].[StockConversionInput] ADD  DEFAULT ((0)) FOR [RNo] " + Environment.NewLine +
              " ALTER TABLE [dbo].[StockConversionInput] ADD  DEFAULT ((0)) FOR [ProductId] " + Environment.NewLine +
              " ALTER TABLE [dbo].[StockConversionInput] ADD  DEFAULT ((0)) FOR [ColorId] " + Environment.NewLine +
              " ALTER TABLE [dbo].[StockConversionInput] ADD  DEFAULT ((0)) FOR [UnitId] " + Environment.NewLine +
              " ALTER TABLE [dbo].[StockConversionInput] ADD  DEFAULT ((0)) FOR [CF] " + Environment.NewLine +
              " ALTER TABLE [dbo].[StockConversionInput] ADD  DEFAULT ((0)) FOR [Qty] " + Environment.NewLine +
              " ALTER TABLE [dbo].[StockConversionInput] ADD  DEFAULT ((0)) FOR [QtyInBase] " + Environment.NewLine +
              " ALTER TABLE [dbo].[StockConversionInput] ADD  DEFAULT ((0)) FOR [Rate] " + Environment.NewLine +
              " ALTER TABLE [dbo].[StockConversionInput] ADD  DEFAULT ((0)) FOR [Gross] " + Environment.NewLine +
              " ALTER TABLE [dbo].[StockConversionInput] ADD  DEFAULT ('') FOR [LineInfo] " + Environment.NewLine + Environment.NewLine + Environment.NewLine +


              //StockConversionOutput
              " CREATE TABLE [dbo].[StockConversionOutput]( " + Environment.NewLine +
              " [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
              " [MenuItemId] [int] NOT NULL, " + Environment.NewLine +
              " [TransId] [bigint] NOT NULL, " + Environment.NewLine +
              " [RNo] [int] NOT NULL, " + Environment.NewLine +
              " [ProductId] [bigint] NOT NULL, " + Environment.NewLine +
              " [ColorId] [bigint] NOT NULL, " + Environment.NewLine +
              " [UnitId] [bigint] NOT NULL, " + Environment.NewLine +
              " [CF] [decimal](12, 6) NOT NULL, " + Environment.NewLine +
              " [Qty] [decimal](12, 6) NOT NULL, " + Environment.NewLine +
              " [QtyInBase] [decimal](12, 6) NOT NULL, " + Environment.NewLine +
              " [Rate] [decimal](12, 6) NOT NULL, " + Environment.NewLine +
              " [Gross] [decimal](18, 6) NOT NULL, " + Environment.NewLine +
              " [LineInfo] [nvarchar](max) NOT NULL, " + Environment.NewLine +
              " [SizeSetId] [bigint] NOT NULL " + Environment.NewLine +
              " ) ON [PRIMARY] TEXTIMAGE_ON [PRIMARY] " + Environment.NewLine + Environment.NewLine +

              " ALTER TABLE [dbo].[StockConversionOutput] ADD  DEFAULT ((0)) FOR [MenuItemId] " + Environment.NewLine +
              " ALTER TABLE [dbo].[StockConversionOutput] ADD  DEFAULT ((0)) FOR [TransId] " + Environment.NewLine +
              " ALTER TABLE [dbo].[StockConversionOutput] ADD  DEFAULT ((0)) FOR [RNo] " + Environment.NewLine +
              " ALTER TABLE [dbo].[StockConversionOutput] ADD  DEFAULT ((0)) FOR [ProductId] " + Environment.NewLine +
              " ALTER TABLE [dbo].[StockConversionOutput] ADD  DEFAULT ((0)) FOR [ColorId] " + Environment.NewLine +
              " ALTER TABLE [dbo].[StockConversionOutput] ADD  DEFAULT ((0)) FOR [UnitId] " + Environment.NewLine +
              " ALTER TABLE [dbo].[StockConversionOutput] ADD  DEFAULT ((0)) FOR [CF] " + Environment.NewLine +
              " ALTER TABLE [dbo].[StockConversionOutput] ADD  DEFAULT ((0)) FOR [Qty] " + Environment.NewLine +
              " ALTER TABLE [dbo].[StockConversionOutput] ADD  DEFAULT ((0)) FOR [QtyInBase] " + Environment.NewLine +
              " ALTER TABLE [dbo].[StockConversionOutput] ADD  DEFAULT ((0)) FOR [Rate] " + Environment.NewLine +
              " ALTER TABLE [dbo].[StockConversionOutput] ADD  DEFAULT ((0)) FOR [Gross] " + Environment.NewLine +
              " ALTER TABLE [dbo].[StockConversionOutput] ADD  DEFAULT ('') FOR [LineInfo] " + Environment.NewLine +
              " ALTER TABLE [dbo].[StockConversionOutput] ADD  DEFAULT ((0)) FOR [SizeSetId] " + Environment.NewLine + Environment.NewLine + Environment.NewLine +


              //InstitutePeriods
              " CREATE TABLE [dbo].[InstitutePeriods]( " + Environment.NewLine +
              " [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
              " [MenuItemId] [int] NOT NULL, " + Environment.NewLine +
              " [TransId] [int] NOT NULL, " + Environment.NewLine +
              " [RNo] [int] NOT NULL, " + Environment.NewLine +
              " [PeriodName] [nvarchar](250) NOT NULL, " + Environment.NewLine +
              " [FromTime] [nvarchar](250) NOT NULL, " + Environment.NewLine +
              " [ToTime] [nvarchar](250) NOT NULL, " + Environment.NewLine +
              " [Sequence] [int] NOT NULL, " + Environment.NewLine +
              " [BreakPeriod] [int] NOT NULL " + Environment.NewLine +
              " ) ON [PRIMARY] " + Environment.NewLine + Environment.NewLine +

              " ALTER TABLE [dbo].[InstitutePeriods] ADD  DEFAULT ((0)) FOR [MenuItemId] " + Environment.NewLine +
              " ALTER TABLE [dbo].[InstitutePeriods] ADD  DEFAULT ((0)) FOR [TransId] " + Environment.NewLine +
              " ALTER TABLE [dbo].[InstitutePeriods] ADD  DEFAULT ((0)) FOR [RNo] " + Environment.NewLine +
              " ALTER TABLE [dbo].[InstitutePeriods] ADD  DEFAULT ('') FOR [PeriodName] " + Environment.NewLine +
              " ALTER TABLE [dbo].[InstitutePeriods] ADD  DEFAULT ('') FOR [FromTime] " + Environment.NewLine +
              " ALTER TABLE [dbo].[InstitutePeriods] ADD  DEFAULT ('') FOR [ToTime] " + Environment.NewLine +
              " ALTER TABLE [dbo].[InstitutePeriods] ADD  DEFAULT ((0)) FOR [Sequence] " + Environment.NewLine +
              " ALTER TABLE [dbo].[InstitutePeriods] ADD  DEFAULT ((0)) FOR [BreakPeriod] " + Environment.NewLine + Environment.NewLine + Environment.NewLine +


              //EductaionSectionWiseTimeTable
              " CREATE TABLE [dbo].[EductaionSectionWiseTimeTable]( " + Environment.NewLine +
              " [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
              " [MenuItemId] [int] NOT NULL, " + Environment.NewLine +
              " [TransId] [bigint] NOT NULL, " + Environment.NewLine +
              " [ClassPeriodsData] [xml] NOT NULL " + Environment.NewLine +
              " ) ON [PRIMARY] TEXTIMAGE_ON [PRIMARY] " + Environment.NewLine + Environment.NewLine +

              " ALTER TABLE [dbo].[EductaionSectionWiseTimeTable] ADD  DEFAULT ((0)) FOR [MenuItemId] " + Environment.NewLine +
              " ALTER TABLE [dbo].[EductaionSectionWiseTimeTable] ADD  DEFAULT ((0)) FOR [TransId] " + Environment.NewLine +
              " ALTER TABLE [dbo].[EductaionSectionWiseTimeTable] ADD  DEFAULT ('') FOR [ClassPeriodsData] ";
            #endregion
            // This is the same join as in the 156 method. Where this release lands in the combined
            // script depends only on when the caller invokes this method relative to the others.
            script = script + Environment.NewLine + newscript;
            // The returned string is the only place the release 155 text is kept, so a caller that
            // ignores it loses these statements.
            return script;
        }
        /// <summary>
        /// Appends release 154: MstConversionProcessToProducts and
        /// MstConversionProcessFromProducts. The two have the same ten columns and the same nine
        /// zero defaults, one for every column except EntityId. Changing one table's layout here
        /// leaves the two out of step unless the other block is edited too.
        /// </summary>
        private string Get154VersionTableScript(string script)
        {
            #region Variables
            // Neither table has an nvarchar(max) or xml column, so neither CREATE uses
            // TEXTIMAGE_ON. The last literal ends with a space and no newline; the next method's
            // join adds the line break that separates this text from whatever follows.
            var newscript =

               //MstConversionProcessToProducts
              " CREATE TABLE [dbo].[MstConversionProcessToProducts]( " + Environment.NewLine +
              " [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
              " [MenuItemId] [int] NOT NULL, " + Environment.NewLine +
              " [TransId] [bigint] NOT NULL, " + Environment.NewLine +
              " [RNo] [int] NOT NULL, " + Environment.NewLine +
              " [MstId] [bigint] NOT NULL, " + Environment.NewLine +
              " [ProductId] [bigint] NOT NULL, " + Environment.NewLine +
              " [Qty] [decimal](12, 6) NOT NULL, " + Environment.NewLine +
              " [UnitId] [bigint] NOT NULL, " + Environment.NewLine +
              " [BaseQty] [decimal](12, 6) NOT NULL, " + Environment.NewLine +
              " [CF] [decimal](12, 6) NOT NULL " + Environment.NewLine +
              " ) ON [PRIMARY] " + Environment.NewLine + Environment.NewLine +

              " ALTER TABLE [dbo].[MstConversionProcessToProducts] ADD  DEFAULT ((0)) FOR [MenuItemId] " + Environment.NewLine +
              " ALTER TABLE [dbo].[MstConversionProcessToProducts] ADD  DEFAULT ((0)) FOR [TransId] " + Environment.NewLine +
              " ALTER TABLE [dbo].[MstConversionProcessToProducts] ADD  DEFAULT ((0)) FOR [RNo] " + Environment.NewLine +
              " ALTER TABLE [dbo].[MstConversionProcessToProducts] ADD  DEFAULT ((0)) FOR [MstId] " + Environment.NewLine +
              " ALTER TABLE [dbo].[MstConversionProcessToProducts] ADD  DEFAULT ((0)) FOR [ProductId] " + Environment.NewLine +
              " ALTER TABLE [dbo].[MstConversionProcessToProducts] ADD  DEFAULT ((0)) FOR [Qty] " + Environment.NewLine +
              " ALTER TABLE [dbo].[MstConversionProcessToProducts] ADD  DEFAULT ((0)) FOR [UnitId] " + Environment.NewLine +
              " ALTER TABLE [dbo].[MstConversionProcessToProducts] ADD  DEFAULT ((0)) FOR [BaseQty] " + Environment.NewLine +
              " ALTER TABLE [dbo].[MstConversionProcessToProducts] ADD  DEFAULT ((0)) FOR [CF] " + Environment.NewLine + Environment.NewLine +



              //MstConversionProcessFromProducts
              " CREATE TABLE [dbo].[MstConversionProcessFromProducts]( " + Environment.NewLine +
              " [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
              " [MenuItemId] [int] NOT NULL, " + Environment.NewLine +
              " [TransId] [bigint] NOT NULL, " + Environment.NewLine +
              " [RNo] [int] NOT NULL, " + Environment.NewLine +
              " [MstId] [bigint] NOT NULL, " + Environment.NewLine +
              " [ProductId] [bigint] NOT NULL, " + Environment.NewLine +
              " [Qty] [decimal](12, 6) NOT NULL, " + Environment.NewLine +
              " [UnitId] [bigint] NOT NULL, " + Environment.NewLine +
              " [BaseQty] [decimal](12, 6) NOT NULL, " + Environment.NewLine +
              " [CF] [decimal](12, 6) NOT NULL " + Environment.NewLine +
              " ) ON [PRIMARY] " + Environment.NewLine + Environment.NewLine +

              " ALTER TABLE [dbo].[MstConversionProcessFromProducts] ADD  DEFAULT ((0)) FOR [MenuItemId] " + Environment.NewLine +
              " ALTER TABLE [dbo].[MstConversionProcessFromProducts] ADD  DEFAULT ((0)) FOR [TransId] " + Environment.NewLine +
              " ALTER TABLE [dbo].[MstConversionProcessFromProducts] ADD  DEFAULT ((0)) FOR [RNo] " + Environment.NewLine +
              " ALTER TABLE [dbo].[MstConversionProcessFromProducts] ADD  DEFAULT ((0)) FOR [MstId] " + Environment.NewLine +
              " ALTER TABLE [dbo].[MstConversionProcessFromProducts] ADD  DEFAULT ((0)) FOR [ProductId] " + Environment.NewLine +
              " ALTER TABLE [dbo].[MstConversionProcessFromProducts] ADD  DEFAULT ((0)) FOR [Qty] " + Environment.NewLine +
              " ALTER TABLE [dbo].[MstConversionProcessFromProducts] ADD  DEFAULT ((0)) FOR [UnitId] " + Environment.NewLine +
              " ALTER TABLE [dbo].[MstConversionProcessFromProducts] ADD  DEFAULT ((0)) FOR [BaseQty] " + Environment.NewLine +
              " ALTER TABLE [dbo].[MstConversionProcessFromProducts] ADD  DEFAULT ((0)) FOR [CF] ";
            #endregion
            // The incoming script comes first, so statements from earlier calls always precede
            // these CREATE TABLE statements in the result.
            script = script + Environment.NewLine + newscript;
            // A null or empty script gives a result that is a newline followed by the two CREATE
            // blocks.
            return script;
        }
        /// <summary>
        /// Appends release 153: three single-column ALTER TABLE ... ADD statements on existing
        /// tables, then the MstCustomerCRMInfo table and its defaults. Each added column is NOT
        /// NULL with an inline default, and SQL Server uses that default to fill the column for
        /// rows already in the table. For example, every existing ServiceHeader row gets Advance =
        /// 0. Without the default, a NOT NULL column could not be added to a non-empty table.
        /// </summary>
        private string Get153VersionTableScript(string script)
        {
            #region Variables
            // The ALTER statements need their tables to exist and the new columns to be absent, so
            // a repeat run raises a duplicate-column error before the CREATE TABLE is reached. DOB
            // and the other date-like CRM columns are nvarchar(250) with '' as the default. An
            // unknown value is therefore empty text rather than NULL, and the column type enforces
            // no date format.
            var newscript =
            " Alter Table dbo.UniqueProductBarcodes Add AddlCommissionRate decimal(12,6) default(0) NOT NULL " + Environment.NewLine + Environment.NewLine +
            " Alter Table dbo.MstAlternativeUnits Add Barcode nvarchar(max) default('') NOT NULL " + Environment.NewLine + Environment.NewLine +
            " Alter Table dbo.ServiceHeader Add Advance decimal(18,6) Default(0) NOT NULL " + Environment.NewLine + Environment.NewLine +
            " CREATE TABLE [dbo].[MstCustomerCRMInfo]( " + Environment.NewLine +
            " [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
            " [MenuItemId] [int] NOT NULL, " + Environment.NewLine +
            " [TransId] [bigint] NOT NULL, " + Environment.NewLine +
            " [MstId] [bigint] NOT NULL, " + Environment.NewLine +
            " [DOB] [nvarchar](250) NOT NULL, " + Environment.NewLine +
            " [MartialStatus] [nvarchar](250) NOT NULL, " + Environment.NewLine +
            " [MarriageAnniversary] [nvarchar](250) NOT NULL, " + Environment.NewLine +
            " [WifeOrHusband] [nvarchar](250) NOT NULL, " + Environment.NewLine +
            " [WifeOrHusbandDOB] [nvarchar](250) NOT NULL, " + Environment.NewLine +
            " [Child1DOB] [nvarchar](250) NOT NULL, " + Environment.NewLine +
            " [Child2DOB] [nvarchar](250) NOT NULL " + Environment.NewLine +
            " ) ON [PRIMARY] " + Environment.NewLine +

            " ALTER TABLE [dbo].[MstCustomerCRMInfo] ADD  DEFAULT ((0)) FOR [MenuItemId] " + Environment.NewLine +
            " ALTER TABLE [dbo].[MstCustomerCRMInfo] ADD  DEFAULT ((0)) FOR [TransId] " + Environment.NewLine +
            " ALTER TABLE [dbo].[MstCustomerCRMInfo] ADD  DEFAULT ((0)) FOR [MstId] " + Environment.NewLine +
            " ALTER TABLE [dbo].[MstCustomerCRMInfo] ADD  DEFAULT ('') FOR [DOB] " + Environment.NewLine +
            " ALTER TABLE [dbo].[MstCustomerCRMInfo] ADD  DEFAULT ('') FOR [MartialStatus] " + Environment.NewLine +
            " ALTER TABLE [dbo].[MstCustomerCRMInfo] ADD  DEFAULT ('') FOR [MarriageAnniversary] " + Environment.NewLine +
            " ALTER TABLE [dbo].[MstCustomerCRMInfo] ADD  DEFAULT ('') FOR [WifeOrHusband] " + Environment.NewLine +
            " ALTER TABLE [dbo].[MstCustomerCRMInfo] ADD  DEFAULT ('') FOR [WifeOrHusbandDOB] " + Environment.NewLine +
            " ALTER TABLE [dbo].[MstCustomerCRMInfo] ADD  DEFAULT ('') FOR [Child1DOB] " + Environment.NewLine +
            " ALTER TABLE [dbo].[MstCustomerCRMInfo] ADD  DEFAULT ('') FOR [Child2DOB] ";
            #endregion
            // The join step adds only a newline, so the separation between the previous release
            // and this one rests on that newline and the leading space of the first literal.
            script = script + Environment.NewLine + newscript;
            // The returned text ends with the last default for Child2DOB.
            return script;
        }
        /// <summary>
        /// Appends release 152: the WebLogin table only, with no ALTER statements. Unlike the other
        /// tables here, it has no IDENTITY column and no defaults. ID is NOT NULL with no default,
        /// so every insert must supply it, while every other column accepts NULL and stays NULL
        /// when omitted.
        /// </summary>
        private string Get152VersionTableScript(string script)
        {
            #region Variables
            // The text columns are varchar, so they store non-Unicode text, capped at 50
            // characters and at 250 for Address. Mobile and Mobile2 are bigint, so a number stored
            // there keeps no leading zero: 0123 is stored as 123. The expression is a single
            // CREATE TABLE that ends on ") ON [PRIMARY] " without a newline.
            var newscript =
                //WebLogin
                  " CREATE TABLE [dbo].[WebLogin]( " + Environment.NewLine +
                " [ID] [int] NOT NULL, " + Environment.NewLine +
                " [UserName] [varchar](50) NULL, " + Environment.NewLine +
                " [FirstName] [varchar](50) NULL, " + Environment.NewLine +
                " [LastName] [varchar](50) NULL, " + Environment.NewLine +
                " [Email] [varchar](50) NULL, " + Environment.NewLine +
                " [Password] [varchar](50) NULL, " + Environment.NewLine +
                " [Mobile] [bigint] NULL, " + Environment.NewLine +
                " [Designation] [varchar](50) NULL, " + Environment.NewLine +
                " [Branch] [varchar](50) NULL, " + Environment.NewLine +
                " [Picture] [varchar](50) NULL, " + Environment.NewLine +
                " [Role] [varchar](50) NULL, " + Environment.NewLine +
                " [Address] [varchar](250) NULL, " + Environment.NewLine +
                " [City] [varchar](50) NULL, " + Environment.NewLine +
                " [State] [varchar](50) NULL, " + Environment.NewLine +
                " [Pincode] [varchar](50) NULL, " + Environment.NewLine +
                " [Mobile2] [bigint] NULL " + Environment.NewLine +
                " ) ON [PRIMARY] ";
            #endregion
            // This join is what separates WebLogin's CREATE from whatever the incoming script
            // ended with, because the literal itself starts only with a space.
            script = script + Environment.NewLine + newscript;
            // The result grows by exactly one statement for this release.
            return script;
        }
        /// <summary>
        /// Appends release 151: one ALTER TABLE on dbo.Mst that adds four columns in a single ADD
        /// list. Each column is NOT NULL with a default. Existing rows of Mst get RoleId 0, UserId
        /// 0, CreatedTime '' and a CreatedDate from getdate() when the statement runs. Later
        /// inserts that omit these columns get the same kinds of values.
        /// </summary>
        private string Get151VersionTableScript(string script)
        {
            #region Variables
            // The four definitions share one ADD clause and are joined by the commas after RoleId,
            // UserId and CreatedDate; the last has no trailing comma. Removing or reordering a
            // column therefore also means fixing the commas. The inline Default(...) constraints
            // get system-generated names, like every unnamed default in this file, so dropping one
            // later means looking up its name in the catalog first.
            var newscript =
                  " Alter Table dbo.Mst Add [RoleId] [int] Default(0) NOT NULL, " + Environment.NewLine +
                " [UserId] [bigint] Default(0) NOT NULL, " + Environment.NewLine +
                " [CreatedDate] [datetime] DEFAULT (getdate()) NOT NULL, " + Environment.NewLine +
                " [CreatedTime] [nvarchar](250) Default('') NOT NULL  ";


            #endregion
            // Unlike the other releases, this text adds no tables, so it needs dbo.Mst to exist
            // already and none of the four columns to be present.
            script = script + Environment.NewLine + newscript;
            // The returned text ends on CreatedTime's definition followed by two spaces.
            return script;
        }
    }
}
