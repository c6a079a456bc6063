/*
 * Builds the SQL text for two schema-update steps of this partial class: a large 2233 step and a
 * one-column 2232 step. Each statement is kept as a string literal and passed to a helper on the
 * tsh field. The call also carries the target table and, for column and index steps, the column or
 * index name. The string each helper returns is appended as its own line, so the output order is
 * exactly the call order. Inside the 2233 step, index statements whose INCLUDE lists name newly
 * added columns come after the ALTER statements that add those columns.
 */
using System.Text;

namespace ReleaseUpdateLib.Helpers
{
    public partial class TableScriptHelper3
    {
        /// <summary>
        /// Assembles the 2233 script in fixed groups. It first creates two metadata tables, then
        /// adds columns to sales, product, account and many Fusil configuration tables. It then
        /// creates the ZRA tables, the nonclustered indexes, and a final batch of tables and
        /// columns. Order matters wherever an index's INCLUDE list names a column added earlier in
        /// this method: moving that index above the ALTER puts the CREATE INDEX ahead of a column
        /// it needs.
        /// </summary>
        private string GetSubRelWise2233VersionTableScript0(int versionNo)
        {
            // One builder collects every helper result. AppendLine adds a newline after each, so
            // the returned text has one entry per call, and a null or empty helper result still
            // leaves a blank line.
            StringBuilder sb = new StringBuilder();
            // In MastersMetaData, EntityId numbers rows from 1 in steps of 1. Every other column
            // is NOT NULL with a default of 0 or an empty string, so an insert that names only
            // some columns still succeeds and the rest read as 0 or ''.
            string MastersMetaDataScript = @"CREATE TABLE [dbo].[MastersMetaData](
         [EntityId] [int] IDENTITY(1,1) NOT NULL,
         [TypeId] [int] DEFAULT ((0))NOT NULL,
         [Caption] [nvarchar](250) DEFAULT ('')NOT NULL,
         [TableName] [nvarchar](250) DEFAULT ('')NOT NULL,
         [TableColumnName] [nvarchar](250) DEFAULT ('')NOT NULL,
         [ColumnName] [nvarchar](250) DEFAULT ('')NOT NULL,
         [DataType] [nvarchar](250) DEFAULT ('')NOT NULL,
         [Position] [int] DEFAULT ((0))NOT NULL)";
            // The table-level helper takes only the bracketed table name and the full CREATE text,
            // unlike the column helper further down, which also takes the column name.
            sb.AppendLine(tsh.TableConstraintValidation("[dbo].[MastersMetaData]", MastersMetaDataScript));
            // TransMetaData has the same shape as MastersMetaData plus menu, address, master-type
            // and JoinClause columns. JoinClause is an int defaulting to 0, so rows inserted
            // without it carry 0.
            string TransMetaDataScript = @"CREATE TABLE [dbo].[TransMetaData](
         [EntityId] [int] IDENTITY(1,1) NOT NULL,
         [MenuItemId] [int]DEFAULT ((0)) NOT NULL,
         [ColumnName] [nvarchar](250)DEFAULT ('') NOT NULL,
         [Caption] [nvarchar](250)DEFAULT ('') NOT NULL,
         [Address] [nvarchar](250) DEFAULT ('')NOT NULL,
         [TableName] [nvarchar](250)DEFAULT ('') NOT NULL,
         [TableColumnName] [nvarchar](250)DEFAULT ('') NOT NULL,
         [MstTypeId] [int] DEFAULT ((0))NOT NULL,
         [DataType] [nvarchar](250)DEFAULT ('') NOT NULL,
         [Position] [int]DEFAULT ((0)) NOT NULL,
         [JoinClause] [int] default(0) NOT NULL)";
            sb.AppendLine(tsh.TableConstraintValidation("[dbo].[TransMetaData]", TransMetaDataScript));
            // SQL Server fills existing rows with the default when a NOT NULL column is added with
            // a DEFAULT, here 0. Without the DEFAULT, this ALTER would be rejected on any table
            // that already holds rows. Every later column add in this method uses the same pattern
            // except the FusilComponents identity column.
            string FRGFSalesHeaderScript0 = @"Alter Table dbo.CYRARELSalesHeader Add UPIAccId2 bigint default(0) not null";
            // The table name and bare column name are passed separately from the script text. When
            // editing, keep these two arguments in step with the table and column written inside
            // the ALTER string.
            sb.AppendLine(tsh.ColumnDefaultConstraintValidation("[dbo].[CYRARELSalesHeader]", "UPIAccId2", FRGFSalesHeaderScript0));
            // decimal(18,6) holds 18 digits with 6 after the point, which leaves 12 before it. The
            // largest value that fits is therefore 999,999,999,999.999999.
            string FRGFSalesHeaderScript1 = @"Alter Table dbo.CYRARELSalesHeader Add UPI2 decimal(18,6) default(0) not null";
            sb.AppendLine(tsh.ColumnDefaultConstraintValidation("[dbo].[CYRARELSalesHeader]", "UPI2", FRGFSalesHeaderScript1));
            // FProducts gains six amount columns: Gross, GMD, CGST, SGST, IGST and Net. All six
            // are named again in the INCLUDE list of NCI_FProducts_TransId further down, so these
            // adds must stay ahead of that index step.
            string FProductsScript0 = @"Alter Table dbo.FProducts add Gross decimal(18,6) default(0) not null";
            sb.AppendLine(tsh.ColumnDefaultConstraintValidation("[dbo].[FProducts]", "Gross", FProductsScript0));
            string FProductsScript1 = @"Alter Table dbo.FProducts add GMD decimal(18,6) default(0) not null";
            sb.AppendLine(tsh.ColumnDefaultConstraintValidation("[dbo].[FProducts]", "GMD", FProductsScript1));
            string FProductsScript2 = @"Alter Table dbo.FProducts add CGST decimal(18,6) default(0) not null";
            sb.AppendLine(tsh.ColumnDefaultConstraintValidation("[dbo].[FProducts]", "CGST", FProductsScript2));
            string FProductsScript3 = @"Alter Table dbo.FProducts add SGST decimal(18,6) default(0) not null";
            sb.AppendLine(tsh.ColumnDefaultConstraintValidation("[dbo].[FProducts]", "SGST", FProductsScript3));
            string FProductsScript4 = @"Alter Table dbo.FProducts add IGST decimal(18,6) default(0) not null";
            sb.AppendLine(tsh.ColumnDefaultConstraintValidation("[dbo].[FProducts]", "IGST", FProductsScript4));
            string FProductsScript5 = @"Alter Table dbo.FProducts add Net decimal(18,6) default(0) not null";
            sb.AppendLine(tsh.ColumnDefaultConstraintValidation("[dbo].[FProducts]", "Net", FProductsScript5));
            // From here on, the Fusil configuration tables each gain name columns such as
            // ComponentName, ColumnName and FunctionName. Each is nvarchar(max) with an
            // empty-string default, so existing rows read as '' rather than NULL.
            string FusilFunctionsScript0 = @"Alter table dbo.FusilFunctions add ComponentName nvarchar(max) Default('') NOT NULL";
            sb.AppendLine(tsh.ColumnDefaultConstraintValidation("[dbo].[FusilFunctions]", "ComponentName", FusilFunctionsScript0));
            string FusilColumnPropertiesScript0 = @"Alter table dbo.FusilColumnProperties add ComponentName nvarchar(max) DEFAULT('') NOT NULL";
            sb.AppendLine(tsh.ColumnDefaultConstraintValidation("[dbo].[FusilColumnProperties]", "ComponentName", FusilColumnPropertiesScript0));
            string FusilColumnPropertiesScript1 = @"Alter table dbo.FusilColumnProperties add ColumnName nvarchar(max) DEFAULT('') NOT NULL";
            sb.AppendLine(tsh.ColumnDefaultConstraintValidation("[dbo].[FusilColumnProperties]", "ColumnName", FusilColumnPropertiesScript1));
            string FusilColumnPropertiesScript2 = @"Alter table dbo.FusilColumnProperties add FunctionName nvarchar(max) DEFAULT('') NOT NULL";
            sb.AppendLine(tsh.ColumnDefaultConstraintValidation("[dbo].[FusilColumnProperties]", "FunctionName", FusilColumnPropertiesScript2));
            string FusilCustomPendingGenerationScript0 = @"Alter Table dbo.FusilCustomPendingGeneration add ComponentName nvarchar (max) DEFAULT('') NOT NULL";
            sb.AppendLine(tsh.ColumnDefaultConstraintValidation("[dbo].[FusilCustomPendingGeneration]", "ComponentName", FusilCustomPendingGenerationScript0));
            string FusilCustomFinancialPostingsScript0 = @"Alter Table dbo.FusilCustomFinancialPostings add ComponentName nvarchar (max) DEFAULT('') NOT NULL";
            sb.AppendLine(tsh.ColumnDefaultConstraintValidation("[dbo].[FusilCustomFinancialPostings]", "ComponentName", FusilCustomFinancialPostingsScript0));
            string FusilCustomInventoryPostingsScript0 = @"Alter Table dbo.FusilCustomInventoryPostings add ComponentName nvarchar (max) DEFAULT('') NOT NULL";
            sb.AppendLine(tsh.ColumnDefaultConstraintValidation("[dbo].[FusilCustomInventoryPostings]", "ComponentName", FusilCustomInventoryPostingsScript0));
            // Several literals from here on begin with a space or contain doubled spaces. SQL
            // Server ignores that whitespace, so only the statement body matters.
            string FusilPendingGettingQueryScript0 = @" Alter Table dbo.FusilPendingGettingQuery Add GettingQueryName nvarchar(max) DEFAULT('')  NOT NULL";
            sb.AppendLine(tsh.ColumnDefaultConstraintValidation("[dbo].[FusilPendingGettingQuery]", "GettingQueryName", FusilPendingGettingQueryScript0));
            string FusilPendingFillingQueryScript0 = @" Alter Table dbo.FusilPendingFillingQuery add FillingQueryName nvarchar(max) DEFAULT('') NOT NULL";
            sb.AppendLine(tsh.ColumnDefaultConstraintValidation("[dbo].[FusilPendingFillingQuery]", "FillingQueryName", FusilPendingFillingQueryScript0));
            string FusilPendingSetoffPostingsScript0 = @" Alter Table dbo.FusilPendingSetoffPostings add PendingSetOffName  nvarchar(max) DEFAULT('') NOT NULL";
            sb.AppendLine(tsh.ColumnDefaultConstraintValidation("[dbo].[FusilPendingSetoffPostings]", "PendingSetOffName", FusilPendingSetoffPostingsScript0));
            // FusilPendingsSetoff gets four columns in this method: three in a row here and
            // ComponentName later in the sequence. Each one is a separate call, so dropping or
            // moving one leaves the others' text unchanged.
            string FusilPendingsSetoffScript0 = @"Alter Table dbo.FusilPendingsSetoff add GettingQueryName nvarchar(max) DEFAULT('') NOT NULL";
            sb.AppendLine(tsh.ColumnDefaultConstraintValidation("[dbo].[FusilPendingsSetoff]", "GettingQueryName", FusilPendingsSetoffScript0));
            string FusilPendingsSetoffScript1 = @"Alter Table dbo.FusilPendingsSetoff add FillingQueryName nvarchar (max) DEFAULT ('') NOT NULL";
            sb.AppendLine(tsh.ColumnDefaultConstraintValidation("[dbo].[FusilPendingsSetoff]", "FillingQueryName", FusilPendingsSetoffScript1));
            string FusilPendingsSetoffScript2 = @"Alter Table dbo.FusilPendingsSetoff add PendingSetOffName nvarchar (max) DEFAULT ('') NOT NULL";
            sb.AppendLine(tsh.ColumnDefaultConstraintValidation("[dbo].[FusilPendingsSetoff]", "PendingSetOffName", FusilPendingsSetoffScript2));
            string FusilButtonActionPropertiesScript0 = @" Alter Table dbo.FusilButtonActionProperties add ComponentName nvarchar (max) DEFAULT('') NOT NULL";
            sb.AppendLine(tsh.ColumnDefaultConstraintValidation("[dbo].[FusilButtonActionProperties]", "ComponentName", FusilButtonActionPropertiesScript0));
            string FusilButtonActionPropertiesScript1 = @" Alter Table dbo.FusilButtonActionProperties add ButtonActionName nvarchar (max) DEFAULT('') NOT NULL";
            sb.AppendLine(tsh.ColumnDefaultConstraintValidation("[dbo].[FusilButtonActionProperties]", "ButtonActionName", FusilButtonActionPropertiesScript1));
            string FusilButtonFillingQueryScript0 = @"Alter table dbo.FusilButtonFillingQuery add ButtonFillName nvarchar (max) DEFAULT('') NOT NULL";
            sb.AppendLine(tsh.ColumnDefaultConstraintValidation("[dbo].[FusilButtonFillingQuery]", "ButtonFillName", FusilButtonFillingQueryScript0));
            string FusilButtonActionDataScript0 = @"Alter Table dbo.FusilButtonActionData add ButtonActionName nvarchar (max) DEFAULT ('') NOT NULL";
            sb.AppendLine(tsh.ColumnDefaultConstraintValidation("[dbo].[FusilButtonActionData]", "ButtonActionName", FusilButtonActionDataScript0));
            string FusilButtonActionDataScript1 = @"Alter Table dbo.FusilButtonActionData add ButtonFillingQueryName nvarchar (max) DEFAULT ('') NOT NULL";
            sb.AppendLine(tsh.ColumnDefaultConstraintValidation("[dbo].[FusilButtonActionData]", "ButtonFillingQueryName", FusilButtonActionDataScript1));
            // FusilAssignButtonActionData gets only ButtonActionName, the same column name just
            // added to FusilButtonActionData, with the same type and empty default.
            string FusilAssignButtonActionDataScript0 = @"Alter Table dbo.FusilAssignButtonActionData add ButtonActionName nvarchar (max) DEFAULT('') NOT NULL";
            sb.AppendLine(tsh.ColumnDefaultConstraintValidation("[dbo].[FusilAssignButtonActionData]", "ButtonActionName", FusilAssignButtonActionDataScript0));
            string FusilTransExtViewDataScript0 = @" Alter Table dbo.FusilTransExtViewData add ComponentName nvarchar (max) DEFAULT('') NOT NULL";
            sb.AppendLine(tsh.ColumnDefaultConstraintValidation("[dbo].[FusilTransExtViewData]", "ComponentName", FusilTransExtViewDataScript0));
            string FusilAssignInboundColumnsScript0 = @" Alter table dbo.FusilAssignInboundColumns add ComponentName nvarchar(max) DEFAULT('') NOT NULL";
            sb.AppendLine(tsh.ColumnDefaultConstraintValidation("[dbo].[FusilAssignInboundColumns]", "ComponentName", FusilAssignInboundColumnsScript0));
            string FusilAssignInboundColumnsScript1 = @" Alter table dbo.FusilAssignInboundColumns add ColumnName nvarchar(max) DEFAULT('') NOT NULL";
            sb.AppendLine(tsh.ColumnDefaultConstraintValidation("[dbo].[FusilAssignInboundColumns]", "ColumnName", FusilAssignInboundColumnsScript1));
            string FusilAssignInboundColumnsScript2 = @" Alter table dbo.FusilAssignInboundColumns add FunctionName nvarchar(max) DEFAULT('') NOT NULL";
            sb.AppendLine(tsh.ColumnDefaultConstraintValidation("[dbo].[FusilAssignInboundColumns]", "FunctionName", FusilAssignInboundColumnsScript2));
            string FusilDependencyColumnPropertiesScript0 = @" Alter table dbo.FusilDependencyColumnProperties add ColumnName nvarchar(max) DEFAULT('') NOT NULL";
            sb.AppendLine(tsh.ColumnDefaultConstraintValidation("[dbo].[FusilDependencyColumnProperties]", "ColumnName", FusilDependencyColumnPropertiesScript0));
            string FusilAssignDependencyColumnsScript0 = @" Alter table dbo.FusilAssignDependencyColumns add ComponentName nvarchar(max) DEFAULT('') NOT NULL";
            sb.AppendLine(tsh.ColumnDefaultConstraintValidation("[dbo].[FusilAssignDependencyColumns]", "ComponentName", FusilAssignDependencyColumnsScript0));
            string FusilAssignDependencyColumnsScript1 = @" Alter table dbo.FusilAssignDependencyColumns add ColumnName nvarchar(max) DEFAULT('') NOT NULL";
            sb.AppendLine(tsh.ColumnDefaultConstraintValidation("[dbo].[FusilAssignDependencyColumns]", "ColumnName", FusilAssignDependencyColumnsScript1));
            // FusilUserTransactions gains ComponentName here and ViewName further down. Both are
            // nvarchar(max) with an empty default.
            string FusilUserTransactionsScript0 = @" Alter Table dbo.FusilUserTransactions add ComponentName nvarchar(max) DEFAULT('') NOT NULL";
            sb.AppendLine(tsh.ColumnDefaultConstraintValidation("[dbo].[FusilUserTransactions]", "ComponentName", FusilUserTransactionsScript0));
            // The popup getting and filling query tables each get a ButtonName plus their own
            // query-name column, which adds four columns in total across the two tables.
            string FusilPopupGettingQueryScript0 = @" Alter table dbo.FusilPopupGettingQuery Add ButtonName nvarchar(max) DEFAULT('') NOT NULL";
            sb.AppendLine(tsh.ColumnDefaultConstraintValidation("[dbo].[FusilPopupGettingQuery]", "ButtonName", FusilPopupGettingQueryScript0));
            string FusilPopupGettingQueryScript1 = @" Alter table dbo.FusilPopupGettingQuery add GettingQueryName nvarchar(max) DEFAULT('') NOT NULL";
            sb.AppendLine(tsh.ColumnDefaultConstraintValidation("[dbo].[FusilPopupGettingQuery]", "GettingQueryName", FusilPopupGettingQueryScript1));
            string FusilPopupFillingQueryScript0 = @" Alter table dbo.FusilPopupFillingQuery Add ButtonName nvarchar(max) DEFAULT('') NOT NULL";
            sb.AppendLine(tsh.ColumnDefaultConstraintValidation("[dbo].[FusilPopupFillingQuery]", "ButtonName", FusilPopupFillingQueryScript0));
            string FusilPopupFillingQueryScript1 = @" Alter table dbo.FusilPopupFillingQuery Add  FillingQueryName nvarchar(max) DEFAULT('') NOT NULL";
            sb.AppendLine(tsh.ColumnDefaultConstraintValidation("[dbo].[FusilPopupFillingQuery]", "FillingQueryName", FusilPopupFillingQueryScript1));
            string FusilAssignPopupBADataScript0 = @" Alter Table dbo.FusilAssignPopupBAData add ButtonName nvarchar(max) DEFAULT('') NOT NULL";
            sb.AppendLine(tsh.ColumnDefaultConstraintValidation("[dbo].[FusilAssignPopupBAData]", "ButtonName", FusilAssignPopupBADataScript0));
            string FusilAssignTablePostingsScript0 = @" Alter table dbo.FusilAssignTablePostings add ComponentName nvarchar(max) DEFAULT('') NOT NULL";
            sb.AppendLine(tsh.ColumnDefaultConstraintValidation("[dbo].[FusilAssignTablePostings]", "ComponentName", FusilAssignTablePostingsScript0));
            string FusilUserTransactionsScript1 = @" Alter table dbo.FusilUserTransactions add ViewName nvarchar (max) DEFAULT ('') NOT NULL";
            sb.AppendLine(tsh.ColumnDefaultConstraintValidation("[dbo].[FusilUserTransactions]", "ViewName", FusilUserTransactionsScript1));
            string FusilLedgerTabIdsScript0 = @" Alter table dbo.FusilLedgerTabIds add ComponentName nvarchar(max) DEFAULT ('') NOT NULL";
            sb.AppendLine(tsh.ColumnDefaultConstraintValidation("[dbo].[FusilLedgerTabIds]", "ComponentName", FusilLedgerTabIdsScript0));
            string FusilStockLedgerTabIdsScript0 = @" Alter table dbo.FusilStockLedgerTabIds add ComponentName nvarchar(max) DEFAULT ('') NOT NULL";
            sb.AppendLine(tsh.ColumnDefaultConstraintValidation("[dbo].[FusilStockLedgerTabIds]", "ComponentName", FusilStockLedgerTabIdsScript0));
            string FusilPendingSetOfftabIdsScript0 = @" Alter table dbo.FusilPendingSetOfftabIds add ComponentName nvarchar(max) DEFAULT ('') NOT NULL";
            sb.AppendLine(tsh.ColumnDefaultConstraintValidation("[dbo].[FusilPendingSetOfftabIds]", "ComponentName", FusilPendingSetOfftabIdsScript0));
            string FusilReportButtonScript0 = @" Alter table dbo.FusilReportButton add ComponentName nvarchar (max) DEFAULT ('') NOT NULL";
            sb.AppendLine(tsh.ColumnDefaultConstraintValidation("[dbo].[FusilReportButton]", "ComponentName", FusilReportButtonScript0));
            string FusilAssignOtherTabIdsScript0 = @" Alter table dbo.FusilAssignOtherTabIds add ComponentName nvarchar (max) DEFAULT ('') NOT NULL";
            sb.AppendLine(tsh.ColumnDefaultConstraintValidation("[dbo].[FusilAssignOtherTabIds]", "ComponentName", FusilAssignOtherTabIdsScript0));
            // FI_Report_ButtonActionData receives three text columns in a row: ComponentName,
            // ButtonName and FunctionName. All start as '' on existing rows.
            string FI_Report_ButtonActionDataScript0 = @" Alter Table dbo.FI_Report_ButtonActionData add ComponentName nvarchar(max) DEFAULT('') NOT NULL";
            sb.AppendLine(tsh.ColumnDefaultConstraintValidation("[dbo].[FI_Report_ButtonActionData]", "ComponentName", FI_Report_ButtonActionDataScript0));
            string FI_Report_ButtonActionDataScript1 = @" Alter Table dbo.FI_Report_ButtonActionData add ButtonName nvarchar(max) DEFAULT('') NOT NULL";
            sb.AppendLine(tsh.ColumnDefaultConstraintValidation("[dbo].[FI_Report_ButtonActionData]", "ButtonName", FI_Report_ButtonActionDataScript1));
            string FI_Report_ButtonActionDataScript2 = @" Alter Table dbo.FI_Report_ButtonActionData add FunctionName nvarchar(max) DEFAULT('') NOT NULL";
            sb.AppendLine(tsh.ColumnDefaultConstraintValidation("[dbo].[FI_Report_ButtonActionData]", "FunctionName", FI_Report_ButtonActionDataScript2));
            string FusilPopupViewDataScript0 = @" Alter Table dbo.FusilPopupViewData add ButtonName nvarchar(max) DEFAULT('') NOT NULL";
            sb.AppendLine(tsh.ColumnDefaultConstraintValidation("[dbo].[FusilPopupViewData]", "ButtonName", FusilPopupViewDataScript0));
            // Unlike the surrounding adds, this column is an IDENTITY with no DEFAULT. SQL Server
            // numbers the existing rows itself when adding it. A table can hold only one identity
            // column, so this add succeeds only where FusilComponents has none yet.
            string FusilComponentsScript0 = @" Alter Table dbo.FusilComponents add EntityId [int] IDENTITY(1,1) NOT NULL";
            sb.AppendLine(tsh.ColumnDefaultConstraintValidation("[dbo].[FusilComponents]", "EntityId", FusilComponentsScript0));
            string FusilPendingsSetoffScript3 = @" Alter Table dbo.FusilPendingsSetoff add ComponentName nvarchar (max) DEFAULT('') NOT NULL";
            sb.AppendLine(tsh.ColumnDefaultConstraintValidation("[dbo].[FusilPendingsSetoff]", "ComponentName", FusilPendingsSetoffScript3));
            string FusilTransTablesScript0 = @" Alter table dbo.FusilTransTables add ComponentName nvarchar(max)  DEFAULT('') NOT NULL";
            sb.AppendLine(tsh.ColumnDefaultConstraintValidation("[dbo].[FusilTransTables]", "ComponentName", FusilTransTablesScript0));
            string FusilStoredProceduresScript0 = @" Alter Table dbo.FusilStoredProcedures add ComponentName nvarchar(max)  DEFAULT('') NOT NULL";
            sb.AppendLine(tsh.ColumnDefaultConstraintValidation("[dbo].[FusilStoredProcedures]", "ComponentName", FusilStoredProceduresScript0));
            // FusilPopupButtonName is a new table that pairs a ComponentName with a ButtonName,
            // both nvarchar(max). Its only numeric column is the identity EntityId.
            string FusilPopupButtonNameScript0 = @"CREATE Table [dbo].[FusilPopupButtonName](
            [EntityId] [int] IDENTITY(1,1) NOT NULL,
            [ComponentName] nvarchar (max) DEFAULT('') NOT NULL,
            [ButtonName] nvarchar(max) DEFAULT('') NOT NULL)";
            sb.AppendLine(tsh.TableConstraintValidation("[dbo].[FusilPopupButtonName]", FusilPopupButtonNameScript0));
            // ProductGroupIds is held as one nvarchar(max) string defaulting to '', not as
            // separate rows. Existing stock-planning rows start with an empty value.
            string FRGFStockPanningDataScript0 = @" alter table dbo.CYRARELStockPanningData add ProductGroupIds nvarchar(max) default('') not null";
            sb.AppendLine(tsh.ColumnDefaultConstraintValidation("[dbo].[CYRARELStockPanningData]", "ProductGroupIds", FRGFStockPanningDataScript0));
            // FAccounts gains CGST, SGST, IGST and Net, four of the six amount columns FProducts
            // received above; Gross and GMD are not added here. All four reappear in the INCLUDE
            // list of NCI_FAccounts_TransId, so they must be added before that index.
            string FAccountsScript0 = @" Alter Table dbo.FAccounts add CGST decimal(18,6) default(0) not null";
            sb.AppendLine(tsh.ColumnDefaultConstraintValidation("[dbo].[FAccounts]", "CGST", FAccountsScript0));
            string FAccountsScript1 = @" Alter Table dbo.FAccounts add SGST decimal(18,6) default(0) not null";
            sb.AppendLine(tsh.ColumnDefaultConstraintValidation("[dbo].[FAccounts]", "SGST", FAccountsScript1));
            string FAccountsScript2 = @" Alter Table dbo.FAccounts add IGST decimal(18,6) default(0) not null";
            sb.AppendLine(tsh.ColumnDefaultConstraintValidation("[dbo].[FAccounts]", "IGST", FAccountsScript2));
            string FAccountsScript3 = @" Alter Table dbo.FAccounts add Net decimal(18,6) default(0) not null";
            sb.AppendLine(tsh.ColumnDefaultConstraintValidation("[dbo].[FAccounts]", "Net", FAccountsScript3));
            // These FI_Trans_CYRAREL_Products columns are named in the INCLUDE list of
            // NCI_FI_Trans_CYRAREL_Products_TransId, so they must come before that index step.
            string FI_Trans_CYRAREL_ProductsScript0 = @" Alter Table dbo.FI_Trans_CYRAREL_Products add Gross decimal(18,6) default(0) not null";
            sb.AppendLine(tsh.ColumnDefaultConstraintValidation("[dbo].[FI_Trans_CYRAREL_Products]", "Gross", FI_Trans_CYRAREL_ProductsScript0));
            string FI_Trans_CYRAREL_ProductsScript1 = @" Alter Table dbo.FI_Trans_CYRAREL_Products add GMD decimal(18,6) default(0) not null";
            sb.AppendLine(tsh.ColumnDefaultConstraintValidation("[dbo].[FI_Trans_CYRAREL_Products]", "GMD", FI_Trans_CYRAREL_ProductsScript1));
            string FI_Trans_CYRAREL_ProductsScript2 = @" Alter Table dbo.FI_Trans_CYRAREL_Products add CGST decimal(18,6) default(0) not null";
            sb.AppendLine(tsh.ColumnDefaultConstraintValidation("[dbo].[FI_Trans_CYRAREL_Products]", "CGST", FI_Trans_CYRAREL_ProductsScript2));
            string FI_Trans_CYRAREL_ProductsScript3 = @" Alter Table dbo.FI_Trans_CYRAREL_Products add SGST decimal(18,6) default(0) not null";
            sb.AppendLine(tsh.ColumnDefaultConstraintValidation("[dbo].[FI_Trans_CYRAREL_Products]", "SGST", FI_Trans_CYRAREL_ProductsScript3));
            string FI_Trans_CYRAREL_ProductsScript4 = @" Alter Table dbo.FI_Trans_CYRAREL_Products add IGST decimal(18,6) default(0) not null";
            sb.AppendLine(tsh.ColumnDefaultConstraintValidation("[dbo].[FI_Trans_CYRAREL_Products]", "IGST", FI_Trans_CYRAREL_ProductsScript4));
            string FI_Trans_CYRAREL_ProductsScript5 = @" Alter Table dbo.FI_Trans_CYRAREL_Products add Net decimal(18,6) default(0) not null";
            sb.AppendLine(tsh.ColumnDefaultConstraintValidation("[dbo].[FI_Trans_CYRAREL_Products]", "Net", FI_Trans_CYRAREL_ProductsScript5));
            // Existing payslip body rows get NetSalary 0 through the default, with the same
            // decimal(18,6) range as the amount columns above.
            string FI_Trans_PayrollPayslipBodyDataScript0 = @" Alter Table dbo.FI_Trans_PayrollPayslipBodyData Add NetSalary decimal(18,6) Default(0) NOT NULL";
            sb.AppendLine(tsh.ColumnDefaultConstraintValidation("[dbo].[FI_Trans_PayrollPayslipBodyData]", "NetSalary", FI_Trans_PayrollPayslipBodyDataScript0));
            // FI_Trans_ZRA_MstMetaData and FI_Trans_ZRA_TransMetaData share one shape, keyed by
            // MstId and TransId respectively. Date defaults to getdate() when the row is inserted,
            // Type is a label of up to 250 characters, and MetaData is an nvarchar(max) payload.
            string FI_Trans_ZRA_MstMetaDataScript0 = @"create table [dbo].[FI_Trans_ZRA_MstMetaData](
            EntityId int identity(1,1) NOT NULL,
            MstId bigint default(0) NOT NULL,
            Date DateTime default(getdate()) NOT NULL,
            Type nvarchar(250) Default('') NOT NULL,
            MetaData nvarchar(max) Default('') NOT NULL)";
            sb.AppendLine(tsh.TableConstraintValidation("[dbo].[FI_Trans_ZRA_MstMetaData]", FI_Trans_ZRA_MstMetaDataScript0));
            // FI_Trans_ZRA_MstCodeGen holds only an identity and a CodeId bigint that defaults to
            // 0.
            string FI_Trans_ZRA_MstCodeGenScript0 = @"Create Table [dbo].[FI_Trans_ZRA_MstCodeGen](
            EntityId int Identity(1,1) Not Null,
            CodeId Bigint Default(0) Not Null)";
            sb.AppendLine(tsh.TableConstraintValidation("[dbo].[FI_Trans_ZRA_MstCodeGen]", FI_Trans_ZRA_MstCodeGenScript0));
            string FI_Trans_ZRA_TransMetaDataScript0 = @"create table dbo.FI_Trans_ZRA_TransMetaData(
            EntityId int Identity(1,1) NOT NULL,
            TransId Bigint Default(0) NOT NULL,
            Date DateTime Default(GetDate()) NOT NULL,
            Type nvarchar(250) Default('') NOT NULL,
            MetaData nvarchar(max) Default('') NOT NULL)";
            sb.AppendLine(tsh.TableConstraintValidation("[dbo].[FI_Trans_ZRA_TransMetaData]", FI_Trans_ZRA_TransMetaDataScript0));
            // Every field of FI_Trans_ZRA_TransResponse other than TransId is nvarchar(max) with
            // an empty default. That includes VsdcRcptPbctDate, which is stored as text rather
            // than a date type, so inserts do no date conversion.
            string FI_Trans_ZRA_TransResponseScript0 = @"Create Table [dbo].[FI_Trans_ZRA_TransResponse](
            EntityId int identity(1,1) NOT NULL,
            TransId bigint default(0) NOT NULL,
            RcptNo nvarchar(max) default('') NOT NULL,
            IntrlData nvarchar(max) default('') NOT NULL,
            RcptSign nvarchar(max) default('') NOT NULL,
            VsdcRcptPbctDate nvarchar(max) default('') NOT NULL,
            SdcId nvarchar(max) default('') NOT NULL,
            MRCNo nvarchar(max) default('') NOT NULL,
            QRCodeUrl nvarchar(max) default('') NOT NULL)";
            sb.AppendLine(tsh.TableConstraintValidation("[dbo].[FI_Trans_ZRA_TransResponse]", FI_Trans_ZRA_TransResponseScript0));
            // FI_Trans_ZRA_Header links a TransId to a PaymentMethodId, and both default to 0 when
            // not supplied.
            string FI_Trans_ZRA_HeaderScript0 = @"Create Table [dbo].[FI_Trans_ZRA_Header](
            EntityId int identity(1,1) NOT NULL,
            TransId bigint default(0) NOT NULL,
            PaymentMethodId bigint default(0) NOT NULL)";
            sb.AppendLine(tsh.TableConstraintValidation("[dbo].[FI_Trans_ZRA_Header]", FI_Trans_ZRA_HeaderScript0));
            // FI_Trans_ZRA_ProductMst attaches a package unit id and a country id to a master
            // MstId. All three are bigint with a default of 0.
            string FI_Trans_ZRA_ProductMstScript0 = @"Create Table [dbo].[FI_Trans_ZRA_ProductMst](
            EntityId int Identity(1,1) Not Null,
            MstId Bigint Default(0) Not Null,
            PackageUnitId Bigint Default(0) Not Null,
            CountryId Bigint Default(0) Not Null)";
            sb.AppendLine(tsh.TableConstraintValidation("[dbo].[FI_Trans_ZRA_ProductMst]", FI_Trans_ZRA_ProductMstScript0));
            // Every column of FI_Trans_ZRA_InitilizedData except the identity is text: short
            // identifiers and counters use nvarchar(250), and free text uses nvarchar(max).
            // Counters such as lastInvcNo therefore compare as strings, so '10' sorts before '9'.
            string FI_Trans_ZRA_InitilizedDataScript0 = @"Create Table [dbo].[FI_Trans_ZRA_InitilizedData](
            EntityId int Identity(1,1) NOT NULL,
            tin nvarchar(250) default('') NOT NULL,
            taxprNm nvarchar(max) default('') NOT NULL,
            bsnsActv nvarchar(max) default('') NOT NULL,
            bhfId nvarchar(250) default('') NOT NULL,
            bhfNm nvarchar(max) default('') NOT NULL,
            bhfOpenDt nvarchar(250) Default('') NOT NULL,
            prvncNm nvarchar(max) Default('') NOT NULL,
            dstrtNm nvarchar(max) Default('') NOT NULL,
            sctrNm nvarchar(max) Default('') NOT NULL,
            locDesc nvarchar(max) Default('') NOT NULL,
            hqYn nvarchar(250) Default('') NOT NULL,
            mgrNm nvarchar(max) Default('') NOT NULL,
            mgrTelNo nvarchar(250) Default('') NOT NULL,
            mgrEmail nvarchar(250) Default('') NOT NULL,
            sdcId nvarchar(250) Default('') NOT NULL,
            mrcNo nvarchar(250) Default('') NOT NULL,
            lastPchsInvcNo nvarchar(250) Default('') NOT NULL,
            lastSaleRcptNo nvarchar(250) Default('') NOT NULL,
            lastInvcNo nvarchar(250) Default('') NOT NULL,
            lastSaleInvcNo nvarchar(250) Default('') NOT NULL,
            lastTrainInvcNo nvarchar(250) Default('') NOT NULL,
            lastProfrmInvcNo nvarchar(250) Default('') NOT NULL,
            lastCopyInvcNo nvarchar(250) Default('') NOT NULL)";
            sb.AppendLine(tsh.TableConstraintValidation("[dbo].[FI_Trans_ZRA_InitilizedData]", FI_Trans_ZRA_InitilizedDataScript0));
            // The index section starts here. Each CREATE NONCLUSTERED INDEX lists key columns in
            // parentheses and extra columns in INCLUDE. Included columns are stored only at the
            // leaf level, so a query that filters on the keys and reads only keys and included
            // columns is answered without lookups into the base table.
            string FHeaderScript2 = @" CREATE NONCLUSTERED INDEX [NCI_FHeader_Date_BranchId] ON [dbo].[FHeader]
(
 [Date],[BranchId]
)
INCLUDE(AccountId, VoucherTypeId, ExecutiveId, RefBillNo, RefBillDate, Remarks) ";
            // The index helper takes the table, the index name and the script. Keep the name
            // passed here identical to the name inside the CREATE text.
            sb.AppendLine(tsh.TabbleColumnIndexValidation("[dbo].[FHeader]", "NCI_FHeader_Date_BranchId", FHeaderScript2));
            // Key order matters here. With MenuItemId first, a filter on MenuItemId alone, or on
            // MenuItemId and Status, can seek. A filter on Status alone cannot seek on this index.
            string VoucherScript0 = @" CREATE NONCLUSTERED INDEX [NCI_Voucher_MenuItemId_Status] ON [dbo].[Voucher]
(
[MenuItemId],[Status] 
)
INCLUDE(VS,VN,CreatedDate,CreatedTime)  ";
            sb.AppendLine(tsh.TabbleColumnIndexValidation("[dbo].[Voucher]", "NCI_Voucher_MenuItemId_Status", VoucherScript0));
            // A lookup by Barcode becomes an index seek that also returns BarcodeId and ProductId
            // straight from the index.
            string FBarcodeMstScript0 = @" CREATE NONCLUSTERED INDEX [NCI_FBarcodeMst_Barcode] ON [dbo].[FBarcodeMst]
(
[Barcode]
)
INCLUDE(BarcodeId,ProductId)  ";
            sb.AppendLine(tsh.TabbleColumnIndexValidation("[dbo].[FBarcodeMst]", "NCI_FBarcodeMst_Barcode", FBarcodeMstScript0));
            // Qty is the only included column, so reading stock quantity for a given BarcodeId,
            // BId and BinId stays inside this index.
            string FI_Trans_CYRAREL_CurrentStockScript0 = @" CREATE NONCLUSTERED INDEX [NCI_FI_Trans_CYRAREL_CurrentStock_BarcodeIdBIdBinId] ON [dbo].[FI_Trans_CYRAREL_CurrentStock]
(
[BarcodeId],[BId],[BinId]
)
INCLUDE(Qty)  ";
            sb.AppendLine(tsh.TabbleColumnIndexValidation("[dbo].[FI_Trans_CYRAREL_CurrentStock]", "NCI_FI_Trans_CYRAREL_CurrentStock_BarcodeIdBIdBinId", FI_Trans_CYRAREL_CurrentStockScript0));
            // Stock ledger reads by BarcodeId get input and output quantities, Rate and RackId
            // without touching the base table.
            string FStockLedgerScript0 = @" CREATE NONCLUSTERED INDEX [NCI_FStockLedger_BarcodeId] ON [dbo].[FStockLedger]
(
[BarcodeId]
)
INCLUDE(InputQty,OutputQty,Rate,RackId) ";
            sb.AppendLine(tsh.TabbleColumnIndexValidation("[dbo].[FStockLedger]", "NCI_FStockLedger_BarcodeId", FStockLedgerScript0));
            // With MstId leading and TypeId second, lookups by MstId alone or by both columns can
            // seek. The name, code, description, inactive flag and group come from the included
            // columns.
            string MstScript0 = @" CREATE NONCLUSTERED INDEX [NCI_Mst_MstId_TypeId] ON [dbo].[Mst]
(
[MstId],[TypeId]
)
INCLUDE(Name,ParentId,Code,Description,Inactive,GroupId)  ";
            sb.AppendLine(tsh.TabbleColumnIndexValidation("[dbo].[Mst]", "NCI_Mst_MstId_TypeId", MstScript0));
            // This index relies on the six amount columns added near the top of this method. The
            // rest of its INCLUDE list, such as NLC, CGSTRate and AddlDisc, is not added in this
            // method, so those columns must already exist on FProducts.
            string FProductsScript6 = @" CREATE NONCLUSTERED INDEX [NCI_FProducts_TransId] ON [dbo].[FProducts]
(
[TransId]
)
INCLUDE(RNo,ProductId,Qty,Rate,MRP,NLC,DiscRate,Disc,AV,CGSTRate,SGSTRate,IGSTRate,Narration,AddlDiscRate,AddlDisc,Gross,GMD,CGST,SGST,IGST,Net) ";
            sb.AppendLine(tsh.TabbleColumnIndexValidation("[dbo].[FProducts]", "NCI_FProducts_TransId", FProductsScript6));
            // Relies on the FI_Trans_CYRAREL_Products columns added earlier in this script. SalesmanId
            // and Barcodes are not added here, so they must already be on the table.
            string FI_Trans_CYRAREL_ProductsScript6 = @"  CREATE NONCLUSTERED INDEX [NCI_FI_Trans_CYRAREL_Products_TransId] ON [dbo].[FI_Trans_CYRAREL_Products]
(
[TransId]
)
INCLUDE(RNo,ProductId,Qty,Rate,MRP,DiscRate,Disc,AV,CGSTRate,SGSTRate,IGSTRate,Narration,AddlDiscRate,AddlDisc,Gross,GMD,CGST,SGST,IGST,Net,SalesmanId,Barcodes) ";
            sb.AppendLine(tsh.TabbleColumnIndexValidation("[dbo].[FI_Trans_CYRAREL_Products]", "NCI_FI_Trans_CYRAREL_Products_TransId", FI_Trans_CYRAREL_ProductsScript6));
            // The key order BarcodeId, BinId, BId differs from the FI_Trans_CYRAREL_CurrentStock index
            // above. Only queries that filter on the leading BarcodeId can seek on it.
            string FCurrentStockScript0 = @"  CREATE NONCLUSTERED INDEX [NCI_FCurrentStock_BarcodeId_BinId_BId] ON [dbo].[FCurrentStock]
(
[BarcodeId],[BinId],[BId]
)
INCLUDE(Qty) ";
            sb.AppendLine(tsh.TabbleColumnIndexValidation("[dbo].[FCurrentStock]", "NCI_FCurrentStock_BarcodeId_BinId_BId", FCurrentStockScript0));
            string FI_Trans_CYRAREL_StockLedgerScript0 = @" CREATE NONCLUSTERED INDEX [NCI_FI_Trans_CYRAREL_StockLedger_BarcodeId] ON [dbo].[FI_Trans_CYRAREL_StockLedger]
(
[BarcodeId]
)
INCLUDE(InputQty,OutputQty,BinId) ";
            sb.AppendLine(tsh.TabbleColumnIndexValidation("[dbo].[FI_Trans_CYRAREL_StockLedger]", "NCI_FI_Trans_CYRAREL_StockLedger_BarcodeId", FI_Trans_CYRAREL_StockLedgerScript0));
            // MstTypeGroups is keyed on MstTypeGroupId and covers TypeId and MstTypeGroupName. The
            // MstType index below covers TypeName by TypeId in the same way.
            string MstTypeGroupsScript0 = @" CREATE NONCLUSTERED INDEX [NCI_MstTypeGroups_MstTypeGroupId] ON [dbo].[MstTypeGroups]
(
[MstTypeGroupId]
)
INCLUDE(TypeId,MstTypeGroupName)  ";
            sb.AppendLine(tsh.TabbleColumnIndexValidation("[dbo].[MstTypeGroups]", "NCI_MstTypeGroups_MstTypeGroupId", MstTypeGroupsScript0));
            string MstTypeScript0 = @" CREATE NONCLUSTERED INDEX [NCI_MstType_TypeId] ON [dbo].[MstType]
(
[TypeId]
)
INCLUDE(TypeName)  ";
            sb.AppendLine(tsh.TabbleColumnIndexValidation("[dbo].[MstType]", "NCI_MstType_TypeId", MstTypeScript0));
            // Reads of ledger entries by AccountId get TransId, both contra-account columns, Debit
            // and Credit from the index.
            string FLedgerScript0 = @"CREATE NONCLUSTERED INDEX [NCI_FLedger_TypeId] ON [dbo].[FLedger]
(
[AccountId]
)
INCLUDE(TransId,ContraAccountId,Debit,Credit,PryContraAccId) ";
            sb.AppendLine(tsh.TabbleColumnIndexValidation("[dbo].[FLedger]", "NCI_FLedger_TypeId", FLedgerScript0));
            // This index needs CGST, SGST, IGST and Net from the FAccounts adds above. The other
            // included columns, such as the instrument fields and Charges, are not added here and
            // must already be on FAccounts.
            string FAccountsScript4 = @"CREATE NONCLUSTERED INDEX [NCI_FAccounts_TransId] ON [dbo].[FAccounts]
(
[TransId]
)
INCLUDE(AccountId,ContraAccountId,Amount,AV,CGSTRate,SGSTRate,IGSTRate,InstrumentType,InstrumentNo,InstrumentDate,InstrumentDetails,ChargesAccountId,Charges,Narration,CGST,SGST,IGST,Net)  ";
            sb.AppendLine(tsh.TabbleColumnIndexValidation("[dbo].[FAccounts]", "NCI_FAccounts_TransId", FAccountsScript4));
            // FI_Trans_RCMHeader stores three account ids against a TransId, one for each of CGST,
            // SGST and IGST. Each is a bigint defaulting to 0, so 0 stands for no account set.
            string FI_Trans_RCMHeaderScript0 = @"Create Table [dbo].[FI_Trans_RCMHeader](
            [EntityId] [int] IDENTITY(1,1) NOT NULL ,
            [TransId] [bigint] default (0) NOT NULL,
            [RCMCGSTAccId] [bigint] default (0) NOT NULL,
            [RCMSGSTAccId] [bigint] default (0) NOT NULL,
            [RCMIGSTAccId] [bigint] default (0) NOT NULL)";
            sb.AppendLine(tsh.TableConstraintValidation("[dbo].[FI_Trans_RCMHeader]", FI_Trans_RCMHeaderScript0));
            // FusilUserDataStructure gets the same ColumnName text column already given to the
            // Fusil column-property tables above.
            string FusilUserDataStructureScript0 = @"Alter table dbo.FusilUserDataStructure add ColumnName nvarchar(max) DEFAULT('') NOT NULL";
            sb.AppendLine(tsh.ColumnDefaultConstraintValidation("[dbo].[FusilUserDataStructure]", "ColumnName", FusilUserDataStructureScript0));
            // OrnamentId is a bigint reference, while NetWeight in the next step is decimal(18,6).
            // Both default to 0 on existing gold detail rows.
            string FI_Trans_Soc_GoldDetailsScript0 = @"alter table dbo.FI_Trans_Soc_GoldDetails add [OrnamentId] bigint default(0) NOT NULL";
            sb.AppendLine(tsh.ColumnDefaultConstraintValidation("[dbo].[FI_Trans_Soc_GoldDetails]", "OrnamentId", FI_Trans_Soc_GoldDetailsScript0));
            string FI_Trans_Soc_GoldDetailsScript1 = @"alter table dbo.FI_Trans_Soc_GoldDetails add [NetWeight] [decimal](18, 6)  DEFAULT ((0))NOT NULL";
            sb.AppendLine(tsh.ColumnDefaultConstraintValidation("[dbo].[FI_Trans_Soc_GoldDetails]", "NetWeight", FI_Trans_Soc_GoldDetailsScript1));
            // RNo is an int defaulting to 0 on existing LRHeader rows, and the literal's trailing
            // space has no effect.
            string FI_Trans_Soc_LRHeaderScript0 = @"alter table dbo.FI_Trans_Soc_LRHeader add [RNo] [int] DEFAULT ((0)) NOT NULL ";
            sb.AppendLine(tsh.ColumnDefaultConstraintValidation("[dbo].[FI_Trans_Soc_LRHeader]", "RNo", FI_Trans_Soc_LRHeaderScript0));
            // The caller receives one string holding every helper result in the order of the calls
            // above, each ending in a newline.
            return sb.ToString();
        }

        /// <summary>
        /// The 2232 values step and the finance exchange fluctuation save write PryContraAccId to
        /// FI_Trans_CCLedger, which the 2215.1 create lacks; existing rows get 0.
        /// </summary>
        private string GetSubRelWise2232VersionTableScript0(int versionNo)
        {
            // A separate builder is used even for one step, so the 2232 output has the same
            // one-line-per-call form as the 2233 output.
            StringBuilder sb = new StringBuilder();
            // Without default(0), SQL Server would reject this NOT NULL add on a FI_Trans_CCLedger
            // table that already has rows.
            string FI_Trans_CCLedgerScript0 = @"  Alter table dbo.FI_Trans_CCLedger add PryContraAccId bigint default(0) not null";
            sb.AppendLine(tsh.ColumnDefaultConstraintValidation("[dbo].[FI_Trans_CCLedger]", "PryContraAccId", FI_Trans_CCLedgerScript0));
            // The result is the single helper output followed by a newline from AppendLine.
            return sb.ToString();
        }
    }
}
