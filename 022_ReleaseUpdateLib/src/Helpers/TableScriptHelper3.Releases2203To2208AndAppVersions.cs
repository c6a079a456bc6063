/*
 * Builds the SQL text of the schema changes for releases 2203 to 2208 and the statements that
 * record the current release number. Each per-release method fills its own StringBuilder. It
 * passes every CREATE TABLE through tsh.TableConstraintValidation and every added column through
 * tsh.ColumnDefaultConstraintValidation, and it appends raw SQL for default-constraint swaps and
 * table types. The methods only build and return text; the Get…VersionTableScript wrappers of this
 * class join it onto the running script. The order of AppendLine calls is the order in which the
 * statements appear, and 2203 must come first because it creates the AppVersions table that the
 * release-number rows at the end of 2203 to 2207 clear and refill.
 */
using System;
using System.Text;
namespace ReleaseUpdateLib.Helpers
{
    public partial class TableScriptHelper3
    {
        #region GetSubRelWise2208VersionTableScript
      
        /// <summary>
        /// This builds the 2208 script: two new tables, the change of FHeader.Remarks to
        /// nvarchar(max), the removal of the listed tables, and FApplicationSettings. The parts run
        /// in the order they are appended.
        /// </summary>
        private string GetSubRelWise2208VersionTableScript0(int versionNo)
        {
            // AppendLine ends each part with Environment.NewLine, so the parts stay on separate
            // lines in the order they are appended, and the finished text ends with a line break.
            StringBuilder sb = new StringBuilder();
            // Every column except the IDENTITY key is NOT NULL with a default of 0. Inserts that
            // name only some columns therefore still succeed.
            String tableScript1 = @"CREATE TABLE [dbo].[FLinkedDataSetoff](
                                         [EntityId] [int] IDENTITY(1,1) NOT NULL,
                                         [TransId] [bigint]DEFAULT ((0)) NOT NULL,
                                         [RNo] [int] DEFAULT ((0))NOT NULL,
                                         [LinkedTransId] [bigint]DEFAULT ((0)) NOT NULL,
                                         [LinkedRNo] [int] DEFAULT ((0))NOT NULL, 
                                         [PendingSetoffValue] [decimal](18, 6) DEFAULT ((0))NOT NULL,
                                         [TabId] [int] DEFAULT ((0))NOT NULL
                                        )";
            // The CREATE TABLE text is passed with its table name to
            // tsh.TableConstraintValidation, and the returned text is what enters the script. The
            // other new tables in this file go through the same call.
            sb.AppendLine(this.tsh.TableConstraintValidation("[dbo].[FLinkedDataSetoff]", tableScript1));
            //New
            String tableScript2 = @"Create Table dbo.GSP_GSPType(
                                         MenuItemId Int Default(0) NOT NULL,
                                         IsSandBox Int Default(0) NOT NULL)";
            // GSP_GSPType has no IDENTITY key, unlike the other new tables here. Its name is
            // passed as dbo.GSP_GSPType, the same spelling as in its CREATE text, while the other
            // calls pass the bracketed [dbo].[Name] form.
            sb.AppendLine(this.tsh.TableConstraintValidation("dbo.GSP_GSPType", tableScript2));
            /////Remarks Column Newly modified to nvarchar(max)///////////
            sb.AppendLine(@"DECLARE @tableNamenn VARCHAR(MAX) = 'FHeader'
                            DECLARE @columnNamenn VARCHAR(MAX) = 'Remarks'
                            DECLARE @ConstraintNamenn nvarchar(200) 
                            SELECT @ConstraintNamenn = Name  
                            FROM SYS.DEFAULT_CONSTRAINTS 
                            WHERE PARENT_OBJECT_ID = OBJECT_ID(@tableNamenn)  
                            AND PARENT_COLUMN_ID = ( 
                            SELECT column_id FROM sys.columns 
                            WHERE NAME = @columnNamenn   AND object_id = OBJECT_ID(@tableNamenn)) 
                            IF @ConstraintNamenn IS NOT NULL 
                                EXEC('ALTER TABLE '+@tableNamenn+' DROP CONSTRAINT ' + @ConstraintNamenn) 
                            Alter table dbo.FHeader 
                            alter column Remarks nvarchar(max)
                            ALTER TABLE [dbo].[FHeader ] ADD  DEFAULT (('')) FOR [Remarks]");

            //NEWLY ADDED STORPROC
            sb.AppendLine(this.tsh.TableDropValidation(new string[]{ "[dbo].[AddMasterProperties]", "[dbo].[AssignExamTimeTableBody]","[dbo].[AssignAggregateGradeStructureToClassesBody]","[dbo].[AssignFeeStructureBody]", 
            "[dbo].[AssignMarksStructureBody]","[dbo].[AutoFinanceReceiptsHeader]","[dbo].[DeleteTransData]","[dbo].[ECMFeeReceivables]",
            "[dbo].[ECMGADSendingAndReceivingProcess]","[dbo].[ECMMstUniversitiesCountries]","[dbo].[ECMPassportInfo]",
            "[dbo].[ECMQualifyingExamDetails]","[dbo].[ECMReceivingOtherProcesses]","[dbo].[ECMRequiredDocumentsInfo]","[dbo].[ECMSendingOtherProcesses]","[dbo].[ECMStudentAddress]",
            "[dbo].[ECMStudentInfo]","[dbo].[ECMStudentMarksBody]","[dbo].[EditedTransIdData]","[dbo].[EduMgmtFeeComponentsBody]","[dbo].[EduMgmtRequiredDocuments]",
            "[dbo].[EduStudentSectionTransfer]","[dbo].[DALDEFENExComProducts]","[dbo].[DALDEFENExProducts]","[dbo].[FinanceClosing]","[dbo].[FinancePending]",
           "[dbo].[FinancePendingSetoff]","[dbo].[GenerateFeeReceivablesLateFeeStructure]","[dbo].[HospDoctorPrescribedInvestigations]","[dbo].[IRBody]","[dbo].[IRHeader]",
           "[dbo].[IssueHallTicketNoBody]","[dbo].[ModifiedSalesRate]","[dbo].[MstEmpPaymentInfo]","[dbo].[MstInstituteProfile]","[dbo].[MstMarksGradeStructureBody]",
           "[dbo].[MstOptionalHolidaysData]","[dbo].[MstPayComponentTypeFinanceInfo]","[dbo].[MstTeachersQualification]","[dbo].[ProductMarginDetails]","[dbo].[StudentAdmissionRequiredDocumentsInfo]",
           "[dbo].[StudentClassTransferHeader]","[dbo].[StudentClassTransferStudentsBody]","[dbo].[TransactionSystemInfo]","[dbo].[VehicleChassis]","[dbo].[AutoChassisNoInfo]"}));

            //New Table
            string Script1 = "CREATE TABLE [dbo].[FApplicationSettings](\r\n"
                          + "                         [EntityId] [int] IDENTITY(1,1) NOT NULL,\r\n"
                          + "                         [MenuItemId] [int] default(0) NOT NULL,\r\n"
                          + "                         [TransId] [bigint] default(0)NOT NULL,\r\n"
                          + "                         [UserId] [bigint] default(0)NOT NULL,\r\n"
                          + "                         [AppFontType] [nvarchar](50)default('') NOT NULL,\r\n"
                          + "                         [AppFontStyle] [nvarchar](50)default('')  NOT NULL,\r\n"
                          + "                         [AppFontSize] [nvarchar](50) default('') NOT NULL,\r\n"
                          + "                         [AppScreenSize] [nvarchar](50)default('')  NOT NULL, \r\n"
                          + "                         [DateFormat] [nvarchar](50)default('')  NOT NULL,\r\n"
                          + "                         [QtyDecimalPlaces] [nvarchar](5)default('')  NOT NULL,\r\n"
                          + "                         [RateDecimalPlaces] [nvarchar](5)default('')  NOT NULL,\r\n"
                          + "                         [AmountDecimalPlaces] [nvarchar](5)default('')  NOT NULL,\r\n"
                          + "                         [IntegrationMode] [nvarchar](50)default('')  NOT NULL,\r\n"
                          + "                         [AmountFormat] [nvarchar](250)default('')  NOT NULL)";
            // FApplicationSettings keeps QtyDecimalPlaces, RateDecimalPlaces and
            // AmountDecimalPlaces as nvarchar(5) text, defaulting to '', and not as numbers.
            sb.AppendLine(this.tsh.TableConstraintValidation("[dbo].[FApplicationSettings]", Script1));
            // In the FHeader.Remarks part above, the current default constraint is looked up by
            // table id and column id in sys.default_constraints and dropped through dynamic SQL,
            // because SQL Server refuses ALTER COLUMN on a column that a default is bound to. The
            // IF covers only the EXEC, so the ALTER COLUMN and the ADD DEFAULT run either way.
            // With no default present, the variable stays NULL and the drop is skipped. The new
            // default is again added without a name, so a second run finds it, drops it and adds
            // it again.
            return sb.ToString();
        }
        /// <summary>
        /// Builds the 2207 script in this order: six new tables, NOT NULL columns with defaults on
        /// CompanyDetails, FusilPendingsSetoff and PendingSetoff, the change of
        /// FSecHeader.RoundoffTypeId to bigint, columns on FLedger and FStockLedger, and then the
        /// release-number rows. The RoundoffTypeId part follows the same find, drop, alter and
        /// re-add sequence on its default constraint as FHeader.Remarks in 2208, and its IF again
        /// guards only the EXEC. In that part the EXEC and the next Alter share one text line,
        /// which T-SQL accepts because statements need no terminator.
        /// </summary>
        private string GetSubRelWise2207VersionTableScript0(int versionNo)
        {
            // A new builder is created on every call, so nothing accumulates across calls or
            // across releases.
            StringBuilder sb = new StringBuilder();
            //NEW
            String tableScript1 = @" CREATE TABLE [dbo].[FStockValuation]( " + Environment.NewLine +
                                    " [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
                                    "  [TransId] [bigint] DEFAULT ((0))NOT NULL, " + Environment.NewLine +
                                    "  [RNo] [int] DEFAULT ((0))NOT NULL, " + Environment.NewLine +
                                    "  [PRNo] [int] DEFAULT ((0))NOT NULL, " + Environment.NewLine +
                                    "  [CRNo] [int] DEFAULT ((0))NOT NULL, " + Environment.NewLine +
                                    "  [BarcodeId] [bigint]DEFAULT ((0)) NOT NULL, " + Environment.NewLine +
                                    "  [InputQty] [decimal](12, 6)DEFAULT ((0)) NOT NULL, " + Environment.NewLine +
                                    "  [OutputQty] [decimal](12, 6) DEFAULT ((0))NOT NULL, " + Environment.NewLine +
                                    "  [Rate] [decimal](18, 6) DEFAULT ((0))NOT NULL, " + Environment.NewLine +
                                    "  [TabId] [int] DEFAULT ((0))NOT NULL, " + Environment.NewLine +
                                    "  [BinId] [bigint] DEFAULT ((0))NOT NULL)";
            // InputQty and OutputQty are decimal(12, 6), which leaves at most six digits before
            // the decimal point, while Rate is decimal(18, 6).
            sb.AppendLine(this.tsh.TableConstraintValidation("[dbo].[FStockValuation]", tableScript1));
            //STOCK LEDGER NEW
            String tableScript2 = @" CREATE TABLE [dbo].[FusilStockLedgerTabIds]( " + Environment.NewLine +
                                    "     [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
                                    "     [TabId] [int] DEFAULT (0) NOT NULL, " + Environment.NewLine +
                                    "     [TabName] [nvarchar](250) DEFAULT ('') NOT NULL)";
            // FusilStockLedgerTabIds and FusilPendingSetoffTabIds below share one layout: an
            // identity key, a TabId defaulting to 0, and a TabName of up to 250 characters
            // defaulting to ''.
            sb.AppendLine(this.tsh.TableConstraintValidation("[dbo].[FusilStockLedgerTabIds]", tableScript2));
            //PENDING SETOFF NEW
            String tableScript3 = @"   CREATE TABLE [dbo].[FusilPendingSetoffTabIds]( " + Environment.NewLine +
                                     "      [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
                                     "      [TabId] [int] DEFAULT ((0))NOT NULL, " + Environment.NewLine +
                                     "      [TabName] [nvarchar](250)DEFAULT ('') NOT NULL)";
            sb.AppendLine(this.tsh.TableConstraintValidation("[dbo].[FusilPendingSetoffTabIds]", tableScript3));
            //NEW
            //1.FVoucherDocuments
            String tableScript4 = @"  CREATE TABLE [dbo].[FVoucherDocuments]( " + Environment.NewLine +
                                   "       [EntityId][int] IDENTITY(1, 1) NOT NULL, " + Environment.NewLine +
                                   "       [TransId] [bigint] default(0) NOT NULL, " + Environment.NewLine +
                                   "       [DocumentPath1] [nvarchar](max)default('') NOT NULL, " + Environment.NewLine +
                                   "       [DocumentPath2] [nvarchar](max)default('') NOT NULL, " + Environment.NewLine +
                                   "       [DocumentPath3] [nvarchar](max)default('') NOT NULL, " + Environment.NewLine +
                                   "       [DocumentPath4] [nvarchar](max)default('') NOT NULL, " + Environment.NewLine +
                                   "       [DocumentPath5] [nvarchar](max)default('') NOT NULL) ";
            // Each of the five DocumentPath columns is nvarchar(max) with '' as its default. A
            // voucher row can therefore hold up to five paths, and a slot left unset reads as an
            // empty string, not NULL.
            sb.AppendLine(this.tsh.TableConstraintValidation("[dbo].[FVoucherDocuments]", tableScript4));
            //NEW
            //2.FBRSBody
            string Script2 = " Create Table [dbo].[FBRSBody]( " + Environment.NewLine +
                             "       [EntityId][Int] IDENTITY(1, 1) NOT NULL, " + Environment.NewLine +
                             "       [TransId][BigInt] DEFAULT(0) NOT NULL, " + Environment.NewLine +
                             "       [RNo][Int] DEFAULT(0) NOT NULL, " + Environment.NewLine +
                             "       [AgainestTransId][BigInt] DEFAULT(0) NOT NULL, " + Environment.NewLine +
                             "       [Status][BigInt] DEFAULT(0) NOT NULL, " + Environment.NewLine +
                             "       [ClearDate][DateTime] DEFAULT(GetDate()) NOT NULL, " + Environment.NewLine +
                             "       [AgainestRNo][Int] DEFAULT(0) NOT NULL, " + Environment.NewLine +
                             "       [LineInfo][nvarchar](500) DEFAULT('') NOT NULL)";
            // In FBRSBody, ClearDate defaults to GetDate(), the server's date and time at insert,
            // and Status is a bigint defaulting to 0, like the id columns.
            sb.AppendLine(this.tsh.TableConstraintValidation("[dbo].[FBRSBody]", Script2));
            //NEW
            String tableScript5 = @" CREATE TABLE [dbo].[FLandedCost]( " + Environment.NewLine +
                                   "        [EntityId][int] IDENTITY(1, 1) NOT NULL, " + Environment.NewLine +
                                   "        [TransId] [bigint] NOT NULL DEFAULT(0), " + Environment.NewLine +
                                   "        [RNo] [int] NOT NULL DEFAULT(0), " + Environment.NewLine +
                                   "        [LWIC] [decimal](18, 6) NOT NULL DEFAULT(0), " + Environment.NewLine +
                                   "       [LWC] [decimal](18, 6) NOT NULL DEFAULT(0))";
            // FLandedCost writes NOT NULL before DEFAULT, the reverse of the other tables; SQL
            // Server accepts both orders. LWIC and LWC are both decimal(18, 6).
            sb.AppendLine(this.tsh.TableConstraintValidation("[dbo].[FLandedCost]", tableScript5));
            //NEW
            String tableScript6 = @" Alter table dbo.CompanyDetails Add DocumentLocation nvarchar(max) default('') not null";
            // A NOT NULL column added to a table that already has rows needs a default. SQL Server
            // fills the existing rows with that default, here ''. Without it the ALTER would fail
            // on a non-empty table. The table name, the column name and the ALTER text are all
            // handed to tsh.ColumnDefaultConstraintValidation.
            sb.AppendLine(this.tsh.ColumnDefaultConstraintValidation("[dbo].[CompanyDetails]", "DocumentLocation", tableScript6));
            //NEW
            String tableScript7 = @" Alter table dbo.FusilPendingsSetoff Add SetoffTabId int Default(0) Not null";
            // Existing pending-setoff rows get SetoffTabId 0 through the default.
            sb.AppendLine(this.tsh.ColumnDefaultConstraintValidation("[dbo].[FusilPendingsSetoff]", "SetoffTabId",tableScript7));
            //NEW
            String tableScript8 = @"  Alter table dbo.PendingSetoff add TabId int default(0) not null";
            // Existing PendingSetoff rows get TabId 0 through the default.
            sb.AppendLine(this.tsh.ColumnDefaultConstraintValidation("[dbo].[PendingSetoff]", "TabId", tableScript8));
            //new 2205
            sb.AppendLine(@"DECLARE @tableNamef VARCHAR(MAX) = 'FSecHeader' " + Environment.NewLine +
                            " DECLARE @columnNamef VARCHAR(MAX) = 'RoundoffTypeId' " + Environment.NewLine +
                            " DECLARE @ConstraintNamef nvarchar(200) " + Environment.NewLine +
                            " SELECT @ConstraintNamef = Name " + Environment.NewLine +
                            " FROM SYS.DEFAULT_CONSTRAINTS " + Environment.NewLine +
                            " WHERE PARENT_OBJECT_ID = OBJECT_ID(@tableNamef) " + Environment.NewLine +
                            " AND PARENT_COLUMN_ID = ( " + Environment.NewLine +
                            " SELECT column_id FROM sys.columns " + Environment.NewLine +
                            " WHERE NAME = @columnNamef AND object_id = OBJECT_ID(@tableNamef))  " + Environment.NewLine +
                            " IF @ConstraintNamef IS NOT NULL " + Environment.NewLine +
                            "     EXEC('ALTER TABLE ' + @tableNamef + ' DROP CONSTRAINT ' + @ConstraintNamef)    Alter table dbo.FSecHeader " + Environment.NewLine +
                            "     alter column RoundoffTypeId bigint " + Environment.NewLine +
                            "     ALTER TABLE[dbo].FSecHeader ADD DEFAULT((0)) FOR [RoundoffTypeId]");
            // Existing ledgers get an empty LIdentity through the default.
            String tableScript9 = @"  Alter table dbo.FLedger add LIdentity nvarchar(150) default('') not null";
            // Each of the FLedger and FStockLedger columns from here on gets its own
            // ColumnDefaultConstraintValidation call, even when two columns go to the same table.
            // The table name is bracketed and the column name bare.
            sb.AppendLine(this.tsh.ColumnDefaultConstraintValidation("[dbo].[FLedger]","LIdentity", tableScript9));         
            // Every posting save writes PryContraAccId to FLedger and Rate and RackId to
            // FStockLedger; existing rows get 0 through the default.
            String tableScript10 = @"  Alter table dbo.FLedger add PryContraAccId bigint default(0) not null";
            sb.AppendLine(this.tsh.ColumnDefaultConstraintValidation("[dbo].[FLedger]", "PryContraAccId", tableScript10));
            String tableScript11 = @"  Alter table dbo.FStockLedger add Rate decimal(18,6) default(0) not null";
            // Rate on FStockLedger is decimal(18, 6), the same type as the Rate column of
            // FStockValuation created earlier in this script.
            sb.AppendLine(this.tsh.ColumnDefaultConstraintValidation("[dbo].[FStockLedger]", "Rate", tableScript11));
            String tableScript12 = @"  Alter table dbo.FStockLedger add RackId bigint default(0) not null";
            sb.AppendLine(this.tsh.ColumnDefaultConstraintValidation("[dbo].[FStockLedger]", "RackId", tableScript12));
            // The release number is recorded as the last step of the 2207 script.
            sb.AppendLine(AppVersionscript(versionNo));
           
            // The returned text ends with the AppVersions statements followed by an empty line.
            // AppVersionscript's own text already ends with a line break, and AppendLine adds
            // another.
            return sb.ToString();
        }
        /// <summary>
        /// This builds the 2206 script: the loyalty tables, the loyalty and discount columns, and
        /// then the release-number rows.
        /// </summary>
        private string GetSubRelWise2206VersionTableScript0(int versionNo)
        {
            // The 2206 text adds ten columns in all: three on FCustomerMst, one on CYRARELHeader,
            // two each on AccSalesHeader and CYRARELSalesHeader, and two on FProducts.
            StringBuilder sb = new StringBuilder();
            //NEW
            String tableScript1 = @" CREATE TABLE [dbo].[FLoyalityPointDef]( " + Environment.NewLine +
                                  "  [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
                                  "  [TransId] [bigint] DEFAULT ((0)) NOT NULL, " + Environment.NewLine +
                                  "  [EffectiveDate] [datetime] DEFAULT (getdate()) NOT NULL, " + Environment.NewLine +
                                  "  [LCardType] [bigint] default(0) NOT NULL, " + Environment.NewLine +
                                  "  [ForSaleValue] [decimal](18, 6) DEFAULT ((0)) NOT NULL, " + Environment.NewLine +
                                  "  [Points] [decimal](12, 6) DEFAULT ((0)) NOT NULL, " + Environment.NewLine +
                                  "  [PointValue] [decimal](12, 6) DEFAULT ((0)) NOT NULL, " + Environment.NewLine +
                                  "  [MinRedimPoints] [decimal](12, 6) DEFAULT ((0)) NOT NULL,  " + Environment.NewLine +
                                  "  [MaxRedimPoints] [decimal](18, 6) DEFAULT ((0)) NOT NULL)";
            // In FLoyalityPointDef, ForSaleValue and MaxRedimPoints are decimal(18, 6). Points,
            // PointValue and MinRedimPoints are decimal(12, 6), so those three accept only values
            // whose whole part is below one million, such as 999999.999999. EffectiveDate defaults
            // to getdate().
            sb.AppendLine(this.tsh.TableConstraintValidation("[dbo].[FLoyalityPointDef]", tableScript1));
            //NEW
            string Script2 = " Create Table [dbo].[FLoyalityLedger]( " + Environment.NewLine +
                             "   [EntityId][int] IDENTITY(1, 1) NOT NULL, " + Environment.NewLine +
                             "   [TransId][bigint] DEFAULT(0) NOT NULL, " + Environment.NewLine +
                             "   [CustomerId][int] DEFAULT(0) NOT NULL, " + Environment.NewLine +
                             "   [AddPoints][decimal](18, 06) DEFAULT(0) NOT NULL, " + Environment.NewLine +
                             "   [LessPoints][decimal](18, 06) DEFAULT(0) NOT NULL)";
            // decimal(18, 06) is the same type as decimal(18, 6); the leading zero in the scale
            // changes nothing.
            sb.AppendLine(this.tsh.TableConstraintValidation("[dbo].[FLoyalityLedger]", Script2));
            //NEW
            string Script3 = @"  Alter Table dbo.FCustomerMst Add State bigint default(0) not null";
            // Each added column goes through its own call. The bracketed table name and the bare
            // column name match the table and column named in the ALTER text.
            sb.AppendLine(this.tsh.ColumnDefaultConstraintValidation("[dbo].[FCustomerMst]", "State", Script3));
            //NEW
            string Script4 = @"  Alter Table dbo.FCustomerMst Add LCardNo nvarchar(250) default('') not null";
            // LCardNo is text of up to 250 characters with a default of ''. LCardType below is a
            // bigint defaulting to 0, the same type as LCardType in FLoyalityPointDef.
            sb.AppendLine(this.tsh.ColumnDefaultConstraintValidation("[dbo].[FCustomerMst]", "LCardNo", Script4));
            //NEW
            string Script5 = @"  Alter Table dbo.FCustomerMst Add LCardType bigint default(0) not null";
            sb.AppendLine(this.tsh.ColumnDefaultConstraintValidation("[dbo].[FCustomerMst]", "LCardType", Script5));
            //NEW
            string Script6 = @"  Alter Table dbo.CYRARELHeader Add BarcodePolicyId bigint default(0) not null";
            sb.AppendLine(this.tsh.ColumnDefaultConstraintValidation("[dbo].[CYRARELHeader]", "BarcodePolicyId", Script6));
            //NEW
            string Script7 = @"  alter table dbo.AccSalesHeader add LoyalityAccId bigint default(0) not null";
            // AccSalesHeader and CYRARELSalesHeader receive the same pair of columns:
            // LoyalityAccId as bigint and RedeemValue as decimal(18, 6), both defaulting to 0.
            // Every existing sales header in either table therefore reads 0 in both columns once
            // the adds run.
            sb.AppendLine(this.tsh.ColumnDefaultConstraintValidation("[dbo].[AccSalesHeader]", "LoyalityAccId", Script7));
            //NEW
            string Script8 = @"  alter table dbo.AccSalesHeader add RedeemValue decimal(18,06) default(0) not null";
            sb.AppendLine(this.tsh.ColumnDefaultConstraintValidation("[dbo].[AccSalesHeader]", "RedeemValue", Script8));
            //NEW
            string Script9 = @"  alter table dbo.CYRARELSalesHeader add LoyalityAccId bigint default(0) not null";
            sb.AppendLine(this.tsh.ColumnDefaultConstraintValidation("[dbo].[CYRARELSalesHeader]", "LoyalityAccId", Script9));

            //NEWLY ADDED 
            string Script10 = @"  alter table dbo.CYRARELSalesHeader add RedeemValue decimal(18,06) default(0) not null";
            sb.AppendLine(this.tsh.ColumnDefaultConstraintValidation("[dbo].[CYRARELSalesHeader]", "RedeemValue", Script10));
            //NEW
            string Script11 = @"  Alter Table dbo.FProducts add AddlDiscRate decimal(18,06) default(0) Not Null";
            // AddlDiscRate and AddlDisc on FProducts are both decimal(18, 6) defaulting to 0, so
            // existing products start with 0 in both.
            sb.AppendLine(this.tsh.ColumnDefaultConstraintValidation("[dbo].[FProducts]", "AddlDiscRate", Script11));
            //NEW
            string Script12 = @"  Alter Table dbo.FProducts add AddlDisc decimal(18,06) default(0) Not Null";
            sb.AppendLine(this.tsh.ColumnDefaultConstraintValidation("[dbo].[FProducts]", "AddlDisc", Script12));
            // versionNo is passed straight through, so the rows written carry whatever number the
            // caller gave, not a fixed 2206.
            sb.AppendLine(AppVersionscript(versionNo));
            return sb.ToString();
        }
        /// <summary>
        /// This builds the 2205 script: one new table, two UserRights columns, and then the
        /// release-number rows.
        /// </summary>
        private string GetSubRelWise2205VersionTableScript0(int versionNo)
        {
            // Each release method has its own builder and never shares it with another, so the
            // per-release texts are combined only by the Append wrappers.
            StringBuilder sb = new StringBuilder();
            //NEW
            string Script1 = @" CREATE TABLE [dbo].[FI_FusilStaticFilesDownload]( " + Environment.NewLine +
                             "  [EntityId][int] IDENTITY(1, 1) NOT NULL, " + Environment.NewLine +
                             "  [FileName] nvarchar(250) default('') NOT NULL)";
            // FI_FusilStaticFilesDownload has only the identity key and FileName, which holds up
            // to 250 characters and defaults to ''.
            sb.AppendLine(this.tsh.TableConstraintValidation("[dbo].[FI_FusilStaticFilesDownload]", Script1));
            //NEW
            string Script2 = @"  Alter Table dbo.UserRights Add Import int DEFAULT(0) NOT NULL";
            // Import and EditDays are both int with a default of 0, so every existing UserRights
            // row gets 0 in each when the columns are added.
            sb.AppendLine(this.tsh.ColumnDefaultConstraintValidation("[dbo].[UserRights]", "Import", Script2));
            //NEW
            string Script3 = @"  Alter Table dbo.UserRights Add  EditDays int DEFAULT(0) NOT NULL";
            sb.AppendLine(this.tsh.ColumnDefaultConstraintValidation("[dbo].[UserRights]", "EditDays", Script3));
            sb.AppendLine(AppVersionscript(versionNo));
            return sb.ToString();
        }
        /// <summary>
        /// This builds the 2204 script: the scheme tables, the shortcut-key table, the display
        /// columns on FusilUserDataStructure, one table type, and then the release-number rows.
        /// </summary>
        private string GetSubRelWise2204VersionTableScript0(int versionNo)
        {
            StringBuilder sb = new StringBuilder();
            //NEW
            String tableScript1 = @" Create Table [dbo].[DALDEFENSchemesHeader]( " + Environment.NewLine +
                                  " EntityId[Int] IDENTITY(1, 1) NOT NULL, " + Environment.NewLine +
                                  " [TransId] [bigint] Default(0) NOT NULL, " + Environment.NewLine +
                                  " [FromDate] [DateTime] Default(GetDate()) NOT NULL, " + Environment.NewLine +
                                  " [ToDate] [DateTime] Default(GetDate()) NOT NULL, " + Environment.NewLine +
                                  " [SchemePropertyType] [Int] Default(0) NOT NULL, " + Environment.NewLine +
                                  " [SchemeType] [Int] Default(0) NOT NULL)";
            // FromDate and ToDate both default to GetDate(), so a header inserted without dates
            // gets the insert time in both.
            sb.AppendLine(this.tsh.TableConstraintValidation("[dbo].[DALDEFENSchemesHeader]", tableScript1));
            //NEW
            string Script2 = @" Create Table [dbo].[DALDEFENSchemesBranch]( " + Environment.NewLine +
                             " EntityId[Int] IDENTITY(1, 1) NOT NULL, " + Environment.NewLine +
                             " [TransId] [bigint] Default(0) NOT NULL, " + Environment.NewLine +
                             " [RNo] [int] Default(0) NOT NULL, " + Environment.NewLine +
                             " [BranchId] [bigint] Default(0) NOT NULL)";
            // The Branch, FreeProducts and DiscProducts tables each carry TransId (bigint) and RNo
            // (int), both defaulting to 0; the header table has TransId without RNo.
            sb.AppendLine(this.tsh.TableConstraintValidation("[dbo].[DALDEFENSchemesBranch]", Script2));
            //NEW
            string Script3 = @" Create Table [dbo].[DALDEFENSchemesFreeProducts]( " + Environment.NewLine +
                              " EntityId[Int] IDENTITY(1, 1) NOT NULL, " + Environment.NewLine +
                              " [TransId] [bigint] Default(0) NOT NULL, " + Environment.NewLine +
                              " [RNo] [int] Default(0) NOT NULL, " + Environment.NewLine +
                              " [ProductId] [bigint] Default(0) NOT NULL, " + Environment.NewLine +
                              " [Qty] [Decimal](18, 6) Default(0) NOT NULL, " + Environment.NewLine +
                              "  [FreeProductId] [bigint] Default(0) NOT NULL, " + Environment.NewLine +
                              "  [FreeQty] [Decimal](18, 6) Default(0) NOT NULL)";
            // Each FreeProducts row holds ProductId and Qty alongside FreeProductId and FreeQty,
            // and both quantities are decimal(18, 6).
            sb.AppendLine(this.tsh.TableConstraintValidation("[dbo].[DALDEFENSchemesFreeProducts]", Script3));
            //NEW
            String tableScript4 = @"Create Table [dbo].[DALDEFENSchemesDiscProducts]( " + Environment.NewLine +
                                  "  EntityId[Int] IDENTITY(1, 1) NOT NULL, " + Environment.NewLine +
                                  "  [TransId] [bigint] Default(0) NOT NULL, " + Environment.NewLine +
                                  "  [RNo] [int] Default(0) NOT NULL, " + Environment.NewLine +
                                  "  [ProductId] [bigint] Default(0) NOT NULL, " + Environment.NewLine +
                                  "  [Qty] [Decimal](18, 6) Default(0) NOT NULL, " + Environment.NewLine +
                                  "  [DiscRate] [Decimal](18, 6) Default(0) NOT NULL, " + Environment.NewLine +
                                  "  [Disc] [Decimal](18, 6) Default(0) NOT NULL)";
            sb.AppendLine(this.tsh.TableConstraintValidation("[dbo].[DALDEFENSchemesDiscProducts]", tableScript4));
            //NEW
            string Script5 = @" CREATE TABLE [dbo].[DALDEFENProducts]( " + Environment.NewLine +
                             "    [EntityId][int] IDENTITY(1, 1) NOT NULL, " + Environment.NewLine +
                             "    [TransId] [bigint] Default(0) NOT NULL, " + Environment.NewLine +
                             "    [RNo] [int] Default(0) NOT NULL, " + Environment.NewLine +
                             "    [SchemeType] [int] Default(0) NOT NULL)";
            sb.AppendLine(this.tsh.TableConstraintValidation("[dbo].[DALDEFENProducts]", Script5));
            //NEW
            string Script6 = @" CREATE TABLE [dbo].[FIShortcutkeys]( " + Environment.NewLine +
                             "   [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
                             "   [ColumnName] [nvarchar](50) DEFAULT ('') NOT NULL, " + Environment.NewLine +
                             "   [IsAltKeyDown] [int] DEFAULT (0) NOT NULL, " + Environment.NewLine +
                             "   [IsCtrlKeyDown] [int] DEFAULT (0) NOT NULL, " + Environment.NewLine +
                             "   [KeyValue] [nvarchar](5) DEFAULT ('') NOT NULL, " + Environment.NewLine +
                             "   [TabName] [nvarchar](5) DEFAULT ('') NOT NULL) ";
            // In FIShortcutkeys, KeyValue and TabName are nvarchar(5) and hold at most five
            // characters. ColumnName allows 50 characters, and IsAltKeyDown and IsCtrlKeyDown are
            // int defaulting to 0.
            sb.AppendLine(this.tsh.TableConstraintValidation("[dbo].[FIShortcutkeys]", Script6));
            //NEW
            string Script7 = @"  Alter Table dbo.FusilUserDataStructure Add Caption nvarchar(250) DEFAULT('') NOT NULL";
            // Caption defaults to '', and IsHide, IsReadOnly and IsRequired default to 0, so
            // existing FusilUserDataStructure rows get 0 in each of the three int columns.
            sb.AppendLine(this.tsh.ColumnDefaultConstraintValidation("[dbo].[FusilUserDataStructure]", "Caption", Script7));
            //NEW
            string Script8 = @"  Alter Table dbo.FusilUserDataStructure Add IsHide int DEFAULT(0) NOT NULL";
            sb.AppendLine(this.tsh.ColumnDefaultConstraintValidation("[dbo].[FusilUserDataStructure]", "IsHide", Script8));
            //NEW
            string Script9 = @"  Alter Table dbo.FusilUserDataStructure Add  IsReadOnly Int DEFAULT(0) NOT NULL";
            sb.AppendLine(this.tsh.ColumnDefaultConstraintValidation("[dbo].[FusilUserDataStructure]", "IsReadOnly", Script9));
            //NEW
            string Script10 = @"  Alter Table dbo.FusilUserDataStructure Add IsRequired int Default(0) NOT NULL";
            sb.AppendLine(this.tsh.ColumnDefaultConstraintValidation("[dbo].[FusilUserDataStructure]", "IsRequired", Script10));
            //NEW
            //Table Types
            string Script11 = @"CREATE TYPE [dbo].[MstBaseUnitAndAliasType] AS TABLE( " + Environment.NewLine +
                              "  [EntityId][int] NULL, " + Environment.NewLine +
                              "  [Name][nvarchar](250) NULL, " + Environment.NewLine +
                              "  [Code][nvarchar](250) NULL, " + Environment.NewLine +
                              "  [MstId][bigint] NULL, " + Environment.NewLine +
                              "  [BaseUnitName][nvarchar](250) NULL, " + Environment.NewLine +
                              "  [IsNonInventory][int] NULL, " + Environment.NewLine +
                              "  [Weight][decimal](18, 6) NULL, " + Environment.NewLine +
                              "  [IsSerialNoProduct][bigint] NULL, " + Environment.NewLine +
                              "  [EDMRate][decimal](18, 6) NULL, " + Environment.NewLine +
                              "  [HSN][nvarchar](250) NULL, " + Environment.NewLine +
                              "  [Alias][nvarchar](250) NULL)";
            // Table types are appended as raw CREATE TYPE text and not through a tsh call, unlike
            // the tables and columns in this file.
            sb.AppendLine(Script11);
            // The table type above allows NULL in every column and sets no defaults, unlike the
            // NOT NULL tables in this file, so a value of this type may leave any field NULL.
            sb.AppendLine(AppVersionscript(versionNo));
            return sb.ToString();
        }
        /// <summary>
        /// This builds the 2203 script. It creates AppVersions, the table that AppVersionscript
        /// clears and refills, so every later release script depends on this table existing.
        /// </summary>
        private string GetSubRelWise2203VersionTableScript0(int versionNo)
        {
            // AppVersions is created first because the Delete and Insert that end this same script
            // write to it.
            StringBuilder sb = new StringBuilder();
            // AppVersions stores every release field as nvarchar(250) with an empty-string
            // default. AppVersionscript writes numbers into these columns, and SQL Server converts
            // them to text.
            string script1 = " CREATE TABLE [dbo].[AppVersions]( " + Environment.NewLine +
                             " [EntityId] [int] IDENTITY(1,1) NOT NULL, " + Environment.NewLine +
                             " [AppId] [int]DEFAULT (0)  NOT NULL, " + Environment.NewLine +
                             " [LibName] [nvarchar](250) DEFAULT ('') NOT NULL, " + Environment.NewLine +
                             " [ReleaseNo][nvarchar](250)DEFAULT ('')  NOT NULL, " + Environment.NewLine +
                             " [MinorReleaseNo] [nvarchar](250)DEFAULT ('')  NOT NULL, " + Environment.NewLine +
                             " DBRelNo  [nvarchar](250)DEFAULT ('')  NOT NULL)";
            // EntityId is the identity key. AppId is an int defaulting to 0, and the inserts in
            // GetAppVersionsScriptFrom2207 always write 0 there.
            sb.AppendLine(this.tsh.TableConstraintValidation("[dbo].[AppVersions]", script1));
            // CommonMstType, MstRatesType and MstTaxesType are appended as raw CREATE TYPE text,
            // just like the table type in 2204.
            string script2 = "CREATE TYPE [dbo].[CommonMstType] AS TABLE( " + Environment.NewLine +
                             " [MstId][bigint] NULL, " + Environment.NewLine +
                             " [Name][nvarchar](250) NULL, " + Environment.NewLine +
                             " [Code][nvarchar](250) NULL, " + Environment.NewLine +
                             " [Description][nvarchar](250) NULL, " + Environment.NewLine +
                             " [ParentName][nvarchar](250) NULL, " + Environment.NewLine +
                             " [TypeId][int] null " + Environment.NewLine +
                             " )";
            // None of the three table types in 2203 has a NOT NULL column or a default.
            sb.AppendLine(script2);
            // In MstRatesType, Rate and MRP are decimal(18, 6), while DiscRate, Disc, MinRate,
            // MaxRate and NLC are decimal(12, 6) and take at most six whole digits.
            string script3 = "CREATE TYPE [dbo].[MstRatesType] AS TABLE( " + Environment.NewLine +
                             " [EntityId][int]  NULL, " + Environment.NewLine +
                             " [Name][nvarchar](250) NULL," + Environment.NewLine +
                             " [RNo][int] NULL," + Environment.NewLine +
                             " [MstId][bigint] NULL, " + Environment.NewLine +
                             " [PriceListName][nvarchar](250) NULL, " + Environment.NewLine +
                             " [EffectiveFrom][date] NULL," + Environment.NewLine +
                             " [Rate][decimal](18, 6) NULL, " + Environment.NewLine +
                             " [MRP][decimal](18, 6) NULL, " + Environment.NewLine +
                             " [DiscRate][decimal](12, 6) NULL," + Environment.NewLine +
                             " [Disc][decimal](12, 6) NULL," + Environment.NewLine +
                             " [UnitName][nvarchar](250) NULL, " + Environment.NewLine +
                             " [MinRate][decimal](12, 6) NULL, " + Environment.NewLine +
                             " [MaxRate][decimal](12, 6) NULL, " + Environment.NewLine +
                             " [NLC][decimal](12, 6) NULL " + Environment.NewLine +
                             " )";
            sb.AppendLine(script3);
            // MstTaxesType has EntityId, RNo and MstId like MstRatesType, but it names the tax
            // class and the tax rate in nvarchar(250) columns.
            string script4 = "CREATE TYPE [dbo].[MstTaxesType] AS TABLE( " + Environment.NewLine +
                            " [EntityId][int] NULL," + Environment.NewLine +
                            "[Name][nvarchar](250) NULL," + Environment.NewLine +
                            "[RNo][int] NULL," + Environment.NewLine +
                            "[MstId][bigint] NULL," + Environment.NewLine +
                            "[TaxClassName][nvarchar](250) NULL," + Environment.NewLine +
                            "[EffectiveFrom][date] NULL," + Environment.NewLine +
                            "[TaxRateName][nvarchar](250) NULL" + Environment.NewLine +
                            ")";
            sb.AppendLine(script4);
            // The release number is recorded after the 2203 tables and types, as the last step of
            // this script.
            sb.AppendLine(AppVersionscript(versionNo));
            return sb.ToString();
        }
        #endregion

        #region App Versions
        /// <summary>
        /// Public entry point for the release-number rows. Each per-release script below calls it
        /// last, so the release number is written after all of that release's schema changes in the
        /// same script text.
        /// </summary>
        public string AppVersionscript(int relNo)
        {
            // relNo is handed on unchanged, so it reaches the inserts as given; a negative number
            // is written with its minus sign.
            return GetAppVersionsScriptFrom2207(relNo);
        }
        /// <summary>
        /// The text holds two statements: a DELETE of every AppVersions row and one INSERT with two
        /// value rows.
        /// </summary>
        private string GetAppVersionsScriptFrom2207(int version)
        {
            StringBuilder sb = new StringBuilder();
            // All existing rows are cleared first. Afterwards the table holds exactly the two rows
            // inserted next, one per setup package, and readers never see an older release next to
            // the current one.
            sb.AppendLine("Delete from dbo.AppVersions");
            // ReleaseNo, MinorReleaseNo and DBRelNo are nvarchar columns, but the numbers go in
            // unquoted, so SQL Server converts them implicitly. For version 2207 this produces
            // (0,'setup.exe',2207,0,2207) and (0,'FUSILINFINITYSETUP.msi',2207,0,2207), and
            // MinorReleaseNo is stored as '0'. The value comes from an int, so only digits and a
            // minus sign can appear in the SQL text.
            sb.AppendLine("Insert into dbo.AppVersions(AppId,LibName,ReleaseNo,MinorReleaseNo,DBRelNo) Values " + Environment.NewLine +
                          " (0,'setup.exe'," + version.ToString() + ",0," + version.ToString() + "),(0,'FUSILINFINITYSETUP.msi'," + version.ToString() + ",0," + version.ToString() + ")");
            // The INSERT breaks after Values, so the returned text has three lines, each ending in
            // a line break: the DELETE, the INSERT column list ending in Values, and the line with
            // both value rows.
            return sb.ToString();
        }
        #endregion
    }
}
