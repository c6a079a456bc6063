/*
 * Builds SQL Server schema text for numbered versions 155 down to 143, with one private method per
 * version. Each method takes the script built so far, appends a line break and that version's
 * statements, and returns the longer string. The caller threads one string through successive
 * calls, so the statements appear in the order the methods are called. The methods share no state
 * and run no SQL themselves. Their text creates tables with identity keys and default constraints,
 * adds NOT NULL columns with defaults to existing tables, and in version 150 copies rows from one
 * table into another.
 */
using System;
using System.Linq;

namespace InfinitySetup
{
    public partial class TablesScript
    {
        //---------------------------------------------------//
        //User To Add all Table Script of Version 155       ///
        //---------------------------------------------------//
        private string Get155VersionTableScript(string script)
        {
            // The text creates five tables. Each CREATE TABLE is followed by one ALTER TABLE ...
            // ADD DEFAULT for every column except EntityId. These default constraints are unnamed,
            // so SQL Server generates their names. An insert that leaves out any NOT NULL column
            // other than EntityId therefore stores 0 or '' instead of failing. EntityId is
            // IDENTITY(1,1), so the first row gets 1 and the next gets 2, and inserts must leave
            // that column out. A decimal(12,6) column holds six digits on each side of the point:
            // 999999.999999 fits, but 1000000 overflows. Gross, at decimal(18,6), allows twelve
            // integer digits.
            string ScriptText = " CREATE TABLE [dbo].[StockConversionHeader]( " + Environment.NewLine +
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
 " ALTER TABLE [dbo].[StockConversionHeader] ADD  DEFAULT ((0)) FOR [InputQty] " + Environment.NewLine +

 Environment.NewLine + Environment.NewLine +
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
 " ) ON [PRIMARY] TEXTIMAGE_ON [PRIMARY] " + Environment.NewLine +

 Environment.NewLine + 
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
 " ALTER TABLE [dbo].[StockConversionInput] ADD  DEFAULT ('') FOR [LineInfo] " + Environment.NewLine +

 Environment.NewLine + Environment.NewLine +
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
 " ) ON [PRIMARY] TEXTIMAGE_ON [PRIMARY] " + Environment.NewLine +

 Environment.NewLine + 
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
 " ALTER TABLE [dbo].[StockConversionOutput] ADD  DEFAULT ((0)) FOR [SizeSetId] " + Environment.NewLine +

 Environment.NewLine + Environment.NewLine +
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
 " ) ON [PRIMARY] " + Environment.NewLine +

 Environment.NewLine + 
 " ALTER TABLE [dbo].[InstitutePeriods] ADD  DEFAULT ((0)) FOR [MenuItemId] " + Environment.NewLine +
 " ALTER TABLE [dbo].[InstitutePeriods] ADD  DEFAULT ((0)) FOR [TransId] " + Environment.NewLine +
 " ALTER TABLE [dbo].[InstitutePeriods] ADD  DEFAULT ((0)) FOR [RNo] " + Environment.NewLine +
 " ALTER TABLE [dbo].[InstitutePeriods] ADD  DEFAULT ('') FOR [PeriodName] " + Environment.NewLine +
 " ALTER TABLE [dbo].[InstitutePeriods] ADD  DEFAULT ('') FOR [FromTime] " + Environment.NewLine +
 " ALTER TABLE [dbo].[InstitutePeriods] ADD  DEFAULT ('') FOR [ToTime] " + Environment.NewLine +
 " ALTER TABLE [dbo].[InstitutePeriods] ADD  DEFAULT ((0)) FOR [Sequence] " + Environment.NewLine +
 " ALTER TABLE [dbo].[InstitutePeriods] ADD  DEFAULT ((0)) FOR [BreakPeriod] " + Environment.NewLine +

 Environment.NewLine + Environment.NewLine +
 " CREATE TABLE [dbo].[EductaionSectionWiseTimeTable]( " + Environment.NewLine +
 " [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
 " [MenuItemId] [int] NOT NULL, " + Environment.NewLine +
 " [TransId] [bigint] NOT NULL, " + Environment.NewLine +
 " [ClassPeriodsData] [xml] NOT NULL " + Environment.NewLine +
 " ) ON [PRIMARY] TEXTIMAGE_ON [PRIMARY] " + Environment.NewLine +

 Environment.NewLine + 
 " ALTER TABLE [dbo].[EductaionSectionWiseTimeTable] ADD  DEFAULT ((0)) FOR [MenuItemId] " + Environment.NewLine +
 " ALTER TABLE [dbo].[EductaionSectionWiseTimeTable] ADD  DEFAULT ((0)) FOR [TransId] " + Environment.NewLine +
 " ALTER TABLE [dbo].[EductaionSectionWiseTimeTable] ADD  DEFAULT ('') FOR [ClassPeriodsData] ";
            // The line break goes in front of the new text, so the first statement starts on a
            // fresh line whatever the incoming script ended with. An empty incoming script gives a
            // result that starts with a line break. Inside ScriptText, statements are separated
            // only by spaces and line breaks, with no GO or semicolon between them.
            script = script + Environment.NewLine + ScriptText;

            // C# strings are immutable, so the caller must keep this return value. The string it
            // passed in is left unchanged.
            return script;
        }

        //---------------------------------------------------//
        //User To Add all Table Script of Version 154       ///
        //---------------------------------------------------//
        private string Get154VersionTableScript(string script)
        {
            // MstConversionProcessToProducts and MstConversionProcessFromProducts get identical
            // column lists, types and defaults. Nothing in the text links the two tables, so a
            // change written for one does not reach the other. Qty, BaseQty and CF are all
            // decimal(12,6), which limits each to six integer and six fractional digits. Every
            // column except EntityId gets its own DEFAULT ((0)) through a separate ALTER. As a
            // result, a row inserted with only some columns still passes the NOT NULL checks.
            string ScriptText = " CREATE TABLE [dbo].[MstConversionProcessToProducts]( " + Environment.NewLine +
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
                                " ) ON [PRIMARY] " + Environment.NewLine +

                                Environment.NewLine +
                                " ALTER TABLE [dbo].[MstConversionProcessToProducts] ADD  DEFAULT ((0)) FOR [MenuItemId] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[MstConversionProcessToProducts] ADD  DEFAULT ((0)) FOR [TransId] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[MstConversionProcessToProducts] ADD  DEFAULT ((0)) FOR [RNo] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[MstConversionProcessToProducts] ADD  DEFAULT ((0)) FOR [MstId] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[MstConversionProcessToProducts] ADD  DEFAULT ((0)) FOR [ProductId] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[MstConversionProcessToProducts] ADD  DEFAULT ((0)) FOR [Qty] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[MstConversionProcessToProducts] ADD  DEFAULT ((0)) FOR [UnitId] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[MstConversionProcessToProducts] ADD  DEFAULT ((0)) FOR [BaseQty] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[MstConversionProcessToProducts] ADD  DEFAULT ((0)) FOR [CF] " + Environment.NewLine +

                                Environment.NewLine +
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
                                " ) ON [PRIMARY] " + Environment.NewLine +

                                Environment.NewLine +
                                " ALTER TABLE [dbo].[MstConversionProcessFromProducts] ADD  DEFAULT ((0)) FOR [MenuItemId] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[MstConversionProcessFromProducts] ADD  DEFAULT ((0)) FOR [TransId] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[MstConversionProcessFromProducts] ADD  DEFAULT ((0)) FOR [RNo] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[MstConversionProcessFromProducts] ADD  DEFAULT ((0)) FOR [MstId] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[MstConversionProcessFromProducts] ADD  DEFAULT ((0)) FOR [ProductId] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[MstConversionProcessFromProducts] ADD  DEFAULT ((0)) FOR [Qty] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[MstConversionProcessFromProducts] ADD  DEFAULT ((0)) FOR [UnitId] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[MstConversionProcessFromProducts] ADD  DEFAULT ((0)) FOR [BaseQty] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[MstConversionProcessFromProducts] ADD  DEFAULT ((0)) FOR [CF] ";
            // The new statements go after everything already in script. Their place in the final
            // text therefore depends only on the order in which the caller invokes these
            // per-version methods.
            script = script + Environment.NewLine + ScriptText;

            // Returns the accumulated script. A caller that drops this value loses both the tables
            // added here and everything appended before it.
            return script;
        }

        //---------------------------------------------------//
        //User To Add all Table Script of Version 153       ///
        //---------------------------------------------------//
        private string Get153VersionTableScript(string script)
        {
            // Three single-column ALTER TABLE ... ADD statements come first. Each new column is
            // NOT NULL with a default, so SQL Server fills existing rows with that default instead
            // of rejecting the change. AddlCommissionRate and Advance become 0, and Barcode
            // becomes ''. MstCustomerCRMInfo then stores its date-like fields, such as DOB,
            // MarriageAnniversary and Child1DOB, as nvarchar(250). The database therefore does no
            // date checking on them, and a value left out of an insert is stored as ''. The
            // table's ALTER statements follow its closing parenthesis directly, because only
            // whitespace separates statements in this text.
            string ScriptText = " Alter Table dbo.UniqueProductBarcodes Add AddlCommissionRate decimal(12,6) default(0) NOT NULL " + Environment.NewLine +
                                Environment.NewLine +
                                " Alter Table dbo.MstAlternativeUnits Add Barcode nvarchar(max) default('') NOT NULL " + Environment.NewLine +
                                Environment.NewLine +
                                " Alter Table dbo.ServiceHeader Add Advance decimal(18,6) Default(0) NOT NULL " + Environment.NewLine +
                                Environment.NewLine +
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
            // Joins this version's text onto the script with a leading line break. This keeps the
            // first ALTER here off the last line of the text already in script.
            script = script + Environment.NewLine + ScriptText;

            // Returns the grown script for the next call in the caller's chain.
            return script;
        }
        //---------------------------------------------------//
        //User To Add all Table Script of Version 152       ///
        //---------------------------------------------------//
        private string Get152VersionTableScript(string script)
        {
            // WebLogin is built differently from the other tables here. ID is a plain int NOT NULL
            // with no IDENTITY and no default, so every insert must supply it. Every other column
            // allows NULL, has no default, and stays NULL when omitted. Text columns are varchar
            // rather than nvarchar, and most are capped at 50 characters, with Address at 250.
            // Mobile and Mobile2 are bigint, so a leading zero or a plus sign in a phone number is
            // not kept.
            string ScriptText = " CREATE TABLE [dbo].[WebLogin]( " + Environment.NewLine +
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
            // Appends the WebLogin definition after a line break. Unlike most versions here, this
            // text adds no ALTER statements after the table.
            script = script + Environment.NewLine + ScriptText;
            // Returns the script with the WebLogin table added.
            return script;
        }
        //---------------------------------------------------//
        //User To Add all Table Script of Version 151       ///
        //---------------------------------------------------//
        private string Get151VersionTableScript(string script)
        {
            // One ALTER TABLE adds four comma-separated columns to dbo.Mst. Each is NOT NULL with
            // a default, so existing rows are filled in: RoleId and UserId with 0, and CreatedTime
            // with ''. For CreatedDate, getdate() is evaluated once when the ALTER runs, so all
            // older rows share that single timestamp. Later inserts that omit CreatedDate get
            // their own insert time.
            string ScriptText = " Alter Table dbo.Mst Add [RoleId] [int] Default(0) NOT NULL, " + Environment.NewLine +
                               " [UserId] [bigint] Default(0) NOT NULL, " + Environment.NewLine +
                               " [CreatedDate] [datetime] DEFAULT (getdate()) NOT NULL, " + Environment.NewLine +
                               " [CreatedTime] [nvarchar](250) Default('') NOT NULL  ";
            // Adds the dbo.Mst change after a line break. Any later version that reads RoleId,
            // UserId, CreatedDate or CreatedTime needs this text to run earlier in the combined
            // script.
            script = script + Environment.NewLine + ScriptText;
            // Returns the script with the four new dbo.Mst columns appended.
            return script;
        }
        //---------------------------------------------------//
        //User To Add all Table Script of Version 150       ///
        //---------------------------------------------------//
        private string Get150VersionTableScript(string script)
        {
            // CustomerInfo must be created before the INSERT at the end of this text, so that
            // order within the string has to stay. Mobile, Age, Pin and Phone are nvarchar(250),
            // while GenderId, CompanyId, PurposeId and IdProofId are bigint. The CREATE names
            // TEXTIMAGE_ON [PRIMARY] because Address1, Address2 and IdProofPath are nvarchar(max).
            // Between the two tables, a single ALTER adds AmountFormat to dbo.Preferences with ''
            // for existing rows. MstBOM then ties a RawMaterialId and a decimal(12,6) Qty to
            // MstId, and every column except EntityId defaults to 0.
            string ScriptText = " CREATE TABLE [dbo].[CustomerInfo]( " + Environment.NewLine +
                                " [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
                                " [MenuItemId] [int] NOT NULL, " + Environment.NewLine +
                                " [TransId] [bigint] NOT NULL, " + Environment.NewLine +
                                " [RNo] [int] NOT NULL, " + Environment.NewLine +
                                " [Mobile] [nvarchar](250) NOT NULL, " + Environment.NewLine +
                                " [Name] [nvarchar](250) NOT NULL, " + Environment.NewLine +
                                " [LastName] [nvarchar](250) NOT NULL, " + Environment.NewLine +
                                " [Age] [nvarchar](250) NOT NULL, " + Environment.NewLine +
                                " [GenderId] [bigint] NOT NULL, " + Environment.NewLine +
                                " [CompanyId] [bigint] NOT NULL, " + Environment.NewLine +
                                " [Address1] [nvarchar](max) NOT NULL, " + Environment.NewLine +
                                " [Address2] [nvarchar](max) NOT NULL, " + Environment.NewLine +
                                " [City] [nvarchar](250) NOT NULL, " + Environment.NewLine +
                                " [Pin] [nvarchar](250) NOT NULL, " + Environment.NewLine +
                                " [Phone] [nvarchar](250) NOT NULL, " + Environment.NewLine +
                                " [Email] [nvarchar](250) NOT NULL, " + Environment.NewLine +
                                " [ComingFrom] [nvarchar](250) NOT NULL, " + Environment.NewLine +
                                " [PurposeId] [bigint] NOT NULL, " + Environment.NewLine +
                                " [IdProofId] [bigint] NOT NULL, " + Environment.NewLine +
                                " [IdProofPath] [nvarchar](max) NOT NULL " + Environment.NewLine +
                                " ) ON [PRIMARY] TEXTIMAGE_ON [PRIMARY] " + Environment.NewLine +

                                " ALTER TABLE [dbo].[CustomerInfo] ADD  DEFAULT ((0)) FOR [MenuItemId] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[CustomerInfo] ADD  DEFAULT ((0)) FOR [TransId] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[CustomerInfo] ADD  DEFAULT ((0)) FOR [RNo] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[CustomerInfo] ADD  DEFAULT ('') FOR [Mobile] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[CustomerInfo] ADD  DEFAULT ('') FOR [Name] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[CustomerInfo] ADD  DEFAULT ('') FOR [LastName] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[CustomerInfo] ADD  DEFAULT ('') FOR [Age] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[CustomerInfo] ADD  DEFAULT ((0)) FOR [GenderId] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[CustomerInfo] ADD  DEFAULT ((0)) FOR [CompanyId] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[CustomerInfo] ADD  DEFAULT ('') FOR [Address1] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[CustomerInfo] ADD  DEFAULT ('') FOR [Address2] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[CustomerInfo] ADD  DEFAULT ('') FOR [City] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[CustomerInfo] ADD  DEFAULT ('') FOR [Pin] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[CustomerInfo] ADD  DEFAULT ('') FOR [Phone] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[CustomerInfo] ADD  DEFAULT ('') FOR [Email] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[CustomerInfo] ADD  DEFAULT ('') FOR [ComingFrom] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[CustomerInfo] ADD  DEFAULT ((0)) FOR [PurposeId] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[CustomerInfo] ADD  DEFAULT ((0)) FOR [IdProofId] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[CustomerInfo] ADD  DEFAULT ('') FOR [IdProofPath] " + Environment.NewLine +

                                Environment.NewLine +

                                " Alter table dbo.Preferences add AmountFormat nvarchar(250) default('') NOT NULL " + Environment.NewLine +

                                Environment.NewLine +

                                " CREATE TABLE [dbo].[MstBOM]( " + Environment.NewLine +
                                " [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
                                " [MenuItemId] [int] NOT NULL, " + Environment.NewLine +
                                " [TransId] [bigint] NOT NULL, " + Environment.NewLine +
                                " [RNo] [int] NOT NULL, " + Environment.NewLine +
                                " [MstId] [bigint] NOT NULL, " + Environment.NewLine +
                                " [RawMaterialId] [bigint] NOT NULL, " + Environment.NewLine +
                                " [Qty] [decimal](12, 6) NOT NULL " + Environment.NewLine +
                                " ) ON [PRIMARY] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[MstBOM] ADD  DEFAULT ((0)) FOR [MenuItemId] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[MstBOM] ADD  DEFAULT ((0)) FOR [TransId] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[MstBOM] ADD  DEFAULT ((0)) FOR [RNo] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[MstBOM] ADD  DEFAULT ((0)) FOR [MstId] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[MstBOM] ADD  DEFAULT ((0)) FOR [RawMaterialId] " + Environment.NewLine +
                                " ALTER TABLE [dbo].[MstBOM] ADD  DEFAULT ((0)) FOR [Qty]" + Environment.NewLine +

                                Environment.NewLine + Environment.NewLine +

                                " Insert into dbo.CustomerInfo select MenuItemId ,TransId,RNo,Mobile,Name,LastName,Age,GenderId,CompanyId,Address1,Address2, " + Environment.NewLine +
                                " City,Pin,Phone,Email,ComingFrom,PurposeId,IdProofId,IdProofPath  from dbo.RoomCheckIn";
            // The closing INSERT has no column list. Its 19 selected columns fill CustomerInfo's
            // 19 non-identity columns purely by position, MenuItemId through IdProofPath, and
            // IDENTITY numbers EntityId. Reordering either list would shift values into the wrong
            // columns, and adding a column to CustomerInfo would break the match. The INSERT
            // copies only the RoomCheckIn rows present when the statement runs.
            script = script + Environment.NewLine + ScriptText;

            // Returns the script with CustomerInfo, the Preferences column, MstBOM and the copied
            // rows appended.
            return script;
        }

        //---------------------------------------------------//
        //User To Add all Table Script of Version 149       ///
        //---------------------------------------------------//
        private string Get149VersionTableScript(string script)
        {
            // Adds one int column, IsSerialNoProduct, to dbo.MstBaseUnit. Because it is NOT NULL
            // with DEFAULT(0), every existing row reads 0 right after the change.
            string ScriptText = " Alter Table dbo.MstBaseUnit Add IsSerialNoProduct int DEFAULT(0) NOT NULL ";
            // Adds the single ALTER after a line break, so it stays on its own line in the
            // combined script.
            script = script + Environment.NewLine + ScriptText;
            // Returns the script with the MstBaseUnit change appended.
            return script;
        }

        //---------------------------------------------------//
        //User To Add all Table Script of Version 148       ///
        //---------------------------------------------------//
        private string Get148VersionTableScript(string script)
        {
            // Version 148 contributes no SQL, because ScriptText is string.Empty.
            string ScriptText = string.Empty;
            // The line break is still appended. This version's call therefore grows the script by
            // exactly one Environment.NewLine: "\r\n" on Windows, "\n" on Unix-like systems.
            script = script + Environment.NewLine + ScriptText;
            // Returns the incoming script plus that single line break.
            return script;
        }

        //---------------------------------------------------//
        //User To Add all Table Script of Version 147       ///
        //---------------------------------------------------//
        private string Get147VersionTableScript(string script)
        {
            // Version 147 has no statements either and follows the same shape as version 148.
            string ScriptText = string.Empty;
            // Keeping the same concatenation lets the caller invoke this method like any other
            // version. Each call adds one line break and nothing else.
            script = script + Environment.NewLine + ScriptText;

            // Returns the script with only the extra line break.
            return script;
        }

        //---------------------------------------------------//
        //User To Add all Table Script of Version 146       ///
        //---------------------------------------------------//
        private string Get146VersionTableScript(string script)
        {
            // Four ALTER TABLE statements each add NOT NULL columns with defaults, so existing
            // rows in all four tables receive 0 in every new column. MstTaxRates gains two rates
            // at decimal(12,6) and four bigint account ids, split into purchase and sales.
            // Products gains rate columns at decimal(12,6) and amount columns at decimal(18,6), so
            // a rate tops out at 999999.999999 while an amount may reach twelve integer digits.
            // Version 150's text reads this table as dbo.RoomCheckIn, so matching dbo.roomcheckin
            // to it depends on a case-insensitive database collation.
            string ScriptText = " Alter Table dbo.RoomRetrieval Add TransId bigint Default(0) NOT NULL " + Environment.NewLine +

                                Environment.NewLine +

                                " Alter Table [dbo].[MstTaxRates] ADD [CustomsDutyRate] decimal (12,6) Default(0) NOT NULL, " + Environment.NewLine +
                                " [AddlDutyRate] decimal (12,6) Default(0) NOT NULL, " + Environment.NewLine +
                                " [CustomsDutyAccountIdForPurchase] bigint Default(0) NOT NULL, " + Environment.NewLine +
                                " [CustomsDutyAccountIdForSales] bigint Default(0) NOT NULL, " + Environment.NewLine +
                                " [AddlDutyAccountIdForPurchase] bigint Default(0) NOT NULL, " + Environment.NewLine +
                                " [AddlDutyAccountIdForSales] bigint Default(0) NOT NULL " + Environment.NewLine +

                                Environment.NewLine +

                                " Alter table dbo.Products Add CustomsDutyRate Decimal(12,6) Default(0) NOT NULL, " + Environment.NewLine +
                                " CustomsDuty Decimal(18,6) Default(0) NOT NULL, " + Environment.NewLine +
                                " AddlDutyRate Decimal(12,6) Default(0) NOT NULL, " + Environment.NewLine +
                                " AddlDuty Decimal(18,6) Default(0) NOT NULL " + Environment.NewLine +

                                Environment.NewLine +

                                " Alter Table dbo.roomcheckin Add EffectiveDays int Default(0) NOT NULL ";
            // Appends the four ALTERs after a line break. They are separated from each other only
            // by blank lines, with no GO.
            script = script + Environment.NewLine + ScriptText;

            // Returns the script with the duty and RoomRetrieval columns appended.
            return script;
        }
        //---------------------------------------------------//
        //User To Add all Table Script of Version 145       ///
        //---------------------------------------------------//
        private string Get145VersionTableScript(string script)
        {
            // A single ALTER adds ten columns to ChargesDeductions. PreVAT is int, each rate is
            // decimal(12,6), and each tax amount and TotalCharges is decimal(18,6). The 0.0
            // defaults are converted to each column's type. Existing rows therefore read 0.000000
            // in every decimal column and 0 in PreVAT.
            string ScriptText = " Alter Table [dbo].[ChargesDeductions] ADD [PreVAT] int Default(0) NOT NULL, " + Environment.NewLine +
                                " [ServiceTaxRate] [decimal](12, 6) Default(0.0) NOT NULL, " + Environment.NewLine +
                                " [ServiceTax] [decimal](18, 6) Default(0.0) NOT NULL, " + Environment.NewLine +
                                " [EdCessRate] [decimal](12, 6) Default(0.0) NOT NULL, " + Environment.NewLine +
                                " [EdCess] [decimal](18, 6) Default(0.0) NOT NULL,  " + Environment.NewLine +
                                " [SHEdCessRate] [decimal](12, 6) Default(0.0) NOT NULL,  " + Environment.NewLine +
                                " [SHEdCess] [decimal](18, 6) Default(0.0) NOT NULL, " + Environment.NewLine +
                                " [VATRate] [decimal](12, 6) Default(0.0) NOT NULL,  " + Environment.NewLine +
                                " [VAT] [decimal](18, 6) Default(0.0) NOT NULL, " + Environment.NewLine +
                                " [TotalCharges] [decimal](18, 6) Default(0.0) NOT NULL ";
            // Adds the ChargesDeductions change after a line break so it starts on its own line.
            script = script + Environment.NewLine + ScriptText;

            // Returns the script with the ten new ChargesDeductions columns.
            return script;
        }
        //---------------------------------------------------//
        //User To Add all Table Script of Version 144       ///
        //---------------------------------------------------//
        private string Get144VersionTableScript(string script)
        {
            // Adds AgainstTransId1 and AgainstTransId2 in one ALTER. Both are bigint, matching the
            // TransId columns of most tables created in this text. Existing KotBillCollections
            // rows get 0 in both columns.
            string ScriptText = " Alter Table dbo.KotBillCollections Add AgainstTransId1 bigint Default(0) NOT NULL, " + Environment.NewLine +
                                " AgainstTransId2 bigint Default(0) NOT NULL ";
            // Appends the KotBillCollections change after a line break, like every other version
            // here.
            script = script + Environment.NewLine + ScriptText;

            // Returns the script with the two new columns appended.
            return script;
        }
        //---------------------------------------------------//
        //User To Add all Table Script of Version 143       ///
        //---------------------------------------------------//
        private string Get143VersionTableScript(string script)
        {
            // Version 143 has no statements. Like versions 147 and 148, it still adds a line
            // break. Once the next version's text follows, that break shows up as an empty line
            // between the neighbouring texts.
            string ScriptText = string.Empty;
            // Concatenates the incoming script, a line break and the empty ScriptText.
            script = script + Environment.NewLine + ScriptText;
            // Returns the script, one line break longer than it came in.
            return script;
        }
    }
}
