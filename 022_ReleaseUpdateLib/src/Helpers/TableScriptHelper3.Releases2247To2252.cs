/*
 * Builds the SQL Server schema-change script for sub-releases 2247, 2249, 2250, 2251 and 2252,
 * with one private method per release that returns a single string. Every method follows the same
 * path. It fills a local StringBuilder with CREATE TABLE or ALTER TABLE text and passes each
 * statement, with its target table, to tsh.TableConstraintValidation. For added columns it uses
 * tsh.ColumnDefaultConstraintValidation and also passes the column name. Whatever string comes
 * back is appended. A few statements are appended as written without a helper: the primary-key
 * rebuild in 2251 and the guarded trigger drops in 2247. The methods share no state, and each
 * builds and returns its own text.
 */
using System;
using System.Text;

namespace ReleaseUpdateLib.Helpers
{
    public partial class TableScriptHelper3
    {
        #region SubRelWise2252VersionTableScript0
        /// <summary>
        /// This method is used for Getting SubRelWise2252 Version TableScript0
        /// </summary>
        /// <param name="versionNo"></param>
        /// <returns></returns>
        private string GetSubRelWise2252VersionTableScript0(int versionNo)
        {
            // Each AppendLine adds a line break after the text it is given. The statements
            // therefore come out on separate lines, in the same order they are appended below.
            var sbTableScript = new StringBuilder();

            // Verbatim string, so the tab-indented lines and their line breaks go into the SQL as
            // written. Each rate column is decimal(18,6), which holds up to 12 digits before the
            // point and 6 after, e.g. 123456789012.123456. Every id and rate defaults to 0.
            var tblFBBranchRates = @"CREATE TABLE [dbo].[FBBranchRates](
	[EntityId] [int] IDENTITY(1,1) NOT NULL,
	[BarcodeId] [bigint] DEFAULT ((0))NOT NULL,
	[BId] [bigint] DEFAULT ((0))NOT NULL, 
	[BranchId] [bigint] DEFAULT ((0)) NOT NULL,
	[BRSP1] decimal(18,6) DEFAULT ((0)) NOT NULL,
	[BRSP2] decimal(18,6) DEFAULT ((0)) NOT NULL)";
            // The bracketed, schema-qualified table name is passed separately from the CREATE
            // text. Keep it matching the table the statement creates.
            sbTableScript.AppendLine(tsh.TableConstraintValidation("[dbo].[FBBranchRates]", tblFBBranchRates));

            // Built by concatenation with explicit \r\n breaks instead of a verbatim string, which
            // gives the same kind of multi-line statement. EditedData holds xml. UserId,
            // EditedDate, EditedTime and MachineId have no default, so every insert has to supply
            // them.
            var tblEditedBarcodeMstHistory = "Create Table dbo.EditedBarcodeMstHistory(\r\n" +
            "EntityId int identity(1,1) not null,\r\n" +
            "BarcodeId bigint default(0) not null,\r\n" +
            "BId bigint default(0) not null,\r\n" +
            "TaskName nvarchar(250) default(0) Not Null,\r\n" +
            "EditedData xml Not Null,\r\n" +
            "UserId bigint NOT NULL,\r\n" +
            "EditedDate datetime NOT NULL,\r\n" +
            "EditedTime nvarchar(250) NOT NULL,\r\n" +
            "MachineId nvarchar(250) NOT NULL)";
            sbTableScript.AppendLine(tsh.TableConstraintValidation("[dbo].[EditedBarcodeMstHistory]", tblEditedBarcodeMstHistory));

            // Identity(1,1) numbers rows 1, 2, 3 in insert order. Date defaults to the server time
            // at insert through getdate(), while Time defaults to an empty string. An insert that
            // sets neither therefore gets a real date but a blank time.
            var tblFI_Trans_CYRAREL_StockPreReqData = "Create Table dbo.FI_Trans_CYRAREL_StockPreReqData(\r\n" +
            "EntityId int identity(1,1) not null,\r\n" +
            "ReqId bigint default(0) not null,\r\n" +
            "BarcodeId bigint default(0) not null,\r\n" +
            "BId bigint default(0) not null,\r\n" +
            "ProductId bigint default(0) not null,\r\n" +
            "UnitId bigint default(0) not null,\r\n" +
            "CF int default(0) not null,\r\n" +
            "BinId bigint default(0) not null,\r\n" +
            "Qty decimal(18,6) default(0) not null,\r\n" +
            "ToBinId bigint default(0) not null, \r\n" +
            "UserId bigint default(0) NOT NULL,\r\n" +
            "Date datetime default(getdate()) NOT NULL,\r\n" +
            "Time nvarchar(250) default('') NOT NULL)";
            sbTableScript.AppendLine(tsh.TableConstraintValidation("[dbo].[FI_Trans_CYRAREL_StockPreReqData]", tblFI_Trans_CYRAREL_StockPreReqData));

            // Link table in which each row pairs a TransId and RNo with a ReqId, all defaulting to
            // 0.
            var tblFI_Trans_CYRAREL_ReqLinkedData = "Create Table dbo.FI_Trans_CYRAREL_ReqLinkedData(\r\n" +
            "EntityId int identity(1,1) not null,\r\n" +
            "TransId bigint default(0) not null,\r\n" +
            "RNo int default(0) not null,\r\n" +
            "ReqId bigint default(0) not null)";
            sbTableScript.AppendLine(tsh.TableConstraintValidation("[dbo].[FI_Trans_CYRAREL_ReqLinkedData]", tblFI_Trans_CYRAREL_ReqLinkedData));

            // LandevelDBBlockMenu below repeats BlockName as text instead of referring to this
            // table's EntityId, and no foreign key ties the two tables.
            var tblLandevelDBBlocks = "Create Table dbo.LandevelDBBlocks(\r\n" +
            "EntityId int identity(1,1) not null,\r\n" +
            "BlockName nvarchar(250) default('') not null)";
            sbTableScript.AppendLine(tsh.TableConstraintValidation("[dbo].[LandevelDBBlocks]", tblLandevelDBBlocks));

            var tblLandevelDBBlockMenu = "Create Table dbo.LandevelDBBlockMenu(\r\n" +
            "EntityId int identity(1,1) not null,\r\n" +
            "BlockName nvarchar(250) default('') not null,\r\n" +
            "MenuItemId int default(0) not null)";
            sbTableScript.AppendLine(tsh.TableConstraintValidation("[dbo].[LandevelDBBlockMenu]", tblLandevelDBBlockMenu));

            return (sbTableScript.ToString());
        }
        #endregion
        #region SubRelWise2251VersionTableScript0
        /// <summary>
        /// This method is used for Getting SubRelWise2251 Version TableScript0
        /// </summary>
        /// <param name="versionNo"></param>
        /// <returns></returns>
        private string GetSubRelWise2251VersionTableScript0(int versionNo)
        {
            // Order matters here. The old PK_FBarcodeMst is dropped before a key of the same name
            // is added, because SQL Server rejects a second primary key on one table and a
            // duplicate constraint name.
            var sbTableScript = new StringBuilder();

            var tblFBarcodeMst = "ALTER TABLE [dbo].[FBarcodeMst] DROP CONSTRAINT[PK_FBarcodeMst]";
            // This helper receives the constraint name as well as the table, both separately from
            // the DROP text.
            sbTableScript.AppendLine(tsh.TableColumnConstraintValidation("[dbo].[FBarcodeMst]", "PK_FBarcodeMst", tblFBarcodeMst));

            // Appended directly, without a helper. It starts with Go, the batch separator that SQL
            // Server tools recognise, and then rebuilds the key as clustered on ProductId then
            // Barcode. Rows are then ordered by product, and each pair has to be unique: a second
            // row with ProductId 5 and Barcode 'A1' is rejected. The add fails if existing data
            // already holds such a duplicate pair or a NULL in either column.
            sbTableScript.AppendLine(" Go\r\nALTER TABLE [dbo].[FBarcodeMst]\r\n" +
            "ADD CONSTRAINT [PK_FBarcodeMst]\r\n" +
            "PRIMARY KEY CLUSTERED \r\n" +
            "(\r\n" +
            "    [ProductId] ASC,\r\n" +
            "    [Barcode] ASC\r\n" +
            ")");

            // Same shape as Notify_AssignPendings from release 2249: a MenuItemId and a Generate
            // int, both defaulting to 0.
            var tblNotify_AssignMobApp = "CREATE TABLE [dbo].[Notify_AssignMobApp](\r\n" +
            "	[EntityId] [int] IDENTITY(1,1) NOT NULL,\r\n" +
            "	[MenuItemId] [int] DEFAULT ((0))NOT NULL,\r\n" +
            "	[Generate] [int]DEFAULT ((0)) NOT NULL)";
            sbTableScript.AppendLine(tsh.TableConstraintValidation("[dbo].[Notify_AssignMobApp]", tblNotify_AssignMobApp));

            // An ALTER ADD of a NOT NULL column with a default fills every existing row with that
            // default, so rows already in FI_Trans_CYRAREL_Products get BinId 0.
            var tblAlterFI_Trans_CYRAREL_ProductsAddBinId = "Alter Table dbo.FI_Trans_CYRAREL_Products Add BinId bigint default(0) not null";
            // The table and column are passed apart from the statement, so keep them matching the
            // column the ALTER adds.
            sbTableScript.AppendLine(tsh.ColumnDefaultConstraintValidation("[dbo].[FI_Trans_CYRAREL_Products]", "BinId", tblAlterFI_Trans_CYRAREL_ProductsAddBinId));

            return (sbTableScript.ToString());
        }
        #endregion
        #region GetSubRelWise2250VersionTableScript0
        /// <summary>
        /// This method is used for Getting SubRelWise2250 Version TableScript0
        /// </summary>
        /// <param name="versionNo"></param>
        /// <returns></returns>
        private string GetSubRelWise2250VersionTableScript0(int versionNo)
        {
            var sbTableScript = new StringBuilder();

            // FEdit_Authentication and FDelete_Authentication, which is created below, share one
            // layout: an identity EntityId and a MenuItemId defaulting to 0.
            var tblFEdit_Authentication = "Create Table dbo.FEdit_Authentication(\r\n" +
            "EntityId Int Identity(1,1) not null,\r\n" +
            "MenuItemId Int Default(0) not null)";
            sbTableScript.AppendLine(tsh.TableConstraintValidation("[dbo].[FEdit_Authentication]", tblFEdit_Authentication));

            // One int per voucher action, each defaulting to 0. The FVoucherEdit and
            // FVoucherDelete tables named by two of these columns get AuthUserId at the end of
            // this method.
            var tblSync_ByEntityId = "CREATE TABLE [dbo].[Sync_ByEntityId](\r\n" +
            "	[EntityId] [int] IDENTITY(1,1) NOT NULL,\r\n" +
            "	[FVoucherEdit] [int] DEFAULT ((0))NOT NULL,\r\n" +
            "	[FVoucherDelete] [int] DEFAULT ((0))NOT NULL,\r\n" +
            "	[FVoucherCancel] [int] DEFAULT ((0))NOT NULL)";
            sbTableScript.AppendLine(tsh.TableConstraintValidation("[dbo].[Sync_ByEntityId]", tblSync_ByEntityId));

            // ScheduleTime is stored as nvarchar text rather than a time type, and defaults to an
            // empty string.
            var tblVelleVo = @"CREATE TABLE [dbo].[VelleVo](
	[EntityId] [int] IDENTITY(1,1) NOT NULL,
	[TaskName] [nvarchar](250)DEFAULT ('') NOT NULL,
	[ScheduleTime] [nvarchar](250)DEFAULT ('') NOT NULL ) ";
            sbTableScript.AppendLine(tsh.TableConstraintValidation("[dbo].[VelleVo]", tblVelleVo));

            // Repeats the VelleVo columns and adds SyncDate, which defaults to the insert time,
            // and SyncStatus text, which defaults to ''.
            var tblVelleVoStatus = @"CREATE TABLE [dbo].[VelleVoStatus](
	[EntityId] [int] IDENTITY(1,1) NOT NULL,
	[TaskName] [nvarchar](250)  DEFAULT ('')NOT NULL,
	[ScheduleTime] [nvarchar](250) DEFAULT ('') NOT NULL,
	[SyncDate] [datetime]  DEFAULT (getdate())NOT NULL,
	[SyncStatus] [nvarchar](250) DEFAULT ('') NOT NULL)  ";
            sbTableScript.AppendLine(tsh.TableConstraintValidation("[dbo].[VelleVoStatus]", tblVelleVoStatus));

            var tblFDelete_Authentication = "Create Table dbo.FDelete_Authentication(\r\n" +
            "EntityId Int Identity(1,1) Not Null,\r\n" +
            "MenuItemId Int Default(0) Not Null)";
            sbTableScript.AppendLine(tsh.TableConstraintValidation("[dbo].[FDelete_Authentication]", tblFDelete_Authentication));

            // The NOT NULL column with a GetDate() default gives every existing header row the
            // date and time at which the ALTER runs. Later inserts get their own insert time.
            var tblAlterFI_Trans_Soc_HeaderAddOpenDate = "Alter Table dbo.FI_Trans_Soc_Header add OpenDate datetime default(GetDate()) not null";
            sbTableScript.AppendLine(tsh.ColumnDefaultConstraintValidation("[dbo].[FI_Trans_Soc_Header]", "OpenDate", tblAlterFI_Trans_Soc_HeaderAddOpenDate));

            // Same OpenDate change, applied to the deposit header table.
            var tblAlterFI_Trans_Soc_DepositHeaderAddOpenDate = "Alter Table dbo.FI_Trans_Soc_DepositHeader add OpenDate datetime default(GetDate()) not null";
            sbTableScript.AppendLine(tsh.ColumnDefaultConstraintValidation("[dbo].[FI_Trans_Soc_DepositHeader]", "OpenDate", tblAlterFI_Trans_Soc_DepositHeaderAddOpenDate));

            // Existing FVoucherEdit rows get AuthUserId 0, and the next statement adds the same
            // column to FVoucherDelete.
            var tblAlterFVoucherEditAddAddAuthUserId = "Alter Table dbo.FVoucherEdit Add AuthUserId bigint default(0) not null";
            sbTableScript.AppendLine(tsh.ColumnDefaultConstraintValidation("[dbo].[FVoucherEdit]", "AuthUserId", tblAlterFVoucherEditAddAddAuthUserId));

            var tblAlterFVoucherDeleteAddAuthUserId = "Alter Table dbo.FVoucherDelete Add AuthUserId bigint default(0) not null ";
            sbTableScript.AppendLine(tsh.ColumnDefaultConstraintValidation("[dbo].[FVoucherDelete]", "AuthUserId", tblAlterFVoucherDeleteAddAuthUserId));

            return (sbTableScript.ToString());
        }
        #endregion
        #region SubRelWise2249VersionTableScript0
        /// <summary>
        /// This method is used for Getting SubRelWise2249 Version TableScript0
        /// </summary>
        /// <param name="versionNo"></param>
        /// <returns></returns>
        private string GetSubRelWise2249VersionTableScript0(int versionNo)
        {
            var sbTableScript = new StringBuilder();


            // Pairs a MenuItemId with a UserId. Notify_PendingsCheck below adds a TransId and an
            // IsNotified int to that pair.
            var tblNotify_PendingsConfig = "Create Table dbo.Notify_PendingsConfig(\r\n" +
            "EntityId int Identity(1,1) not null,\r\n" +
            "MenuItemId int Default(0) not null,\r\n" +
            "UserId bigint Default(0) not null)";
            sbTableScript.AppendLine(tsh.TableConstraintValidation("[dbo].[Notify_PendingsConfig]", tblNotify_PendingsConfig));

            var tblNotify_AssignPendings = "Create Table dbo.Notify_AssignPendings(\r\n" +
            "EntityId int identity(1,1) not null,\r\n" +
            "MenuItemId int default(0) not null,\r\n" +
            "Generate int default(0) not null)";
            sbTableScript.AppendLine(tsh.TableConstraintValidation("[dbo].[Notify_AssignPendings]", tblNotify_AssignPendings));

            // IsNotified is an int defaulting to 0, not a bit column.
            var tblNotify_PendingsCheck = "create TABLE [dbo].[Notify_PendingsCheck](\r\n" +
            "	[EntityId] [int] IDENTITY(1,1) NOT NULL,\r\n" +
            "	[MenuItemId] [int] default(0) NOT NULL,\r\n" +
            "	[TransId] [bigint] default(0) NOT NULL,\r\n" +
            "	[UserId] [bigint] default(0) NOT NULL,\r\n" +
            "	[IsNotified] [int]default(0) NOT NULL)";
            sbTableScript.AppendLine(tsh.TableConstraintValidation("[dbo].[Notify_PendingsCheck]", tblNotify_PendingsCheck));

            // Existing discount-rate rows get SysCode as an empty string.
            var tblAlterMstMaxDiscountRate = "alter table dbo.MstMaxDiscountRate add SysCode nvarchar(250) default('') not null";
            sbTableScript.AppendLine(tsh.ColumnDefaultConstraintValidation("[dbo].[MstMaxDiscountRate]", "SysCode", tblAlterMstMaxDiscountRate));

            // Adds UserId to FIBarcodeConfig, and existing rows receive 0.
            var tblUserIdbigint = "Alter Table Dbo.FIBarcodeConfig Add UserId bigint default(0) not null";
            sbTableScript.AppendLine(tsh.ColumnDefaultConstraintValidation("[dbo].[FIBarcodeConfig]", "UserId", tblUserIdbigint));

            return (sbTableScript.ToString());
        }
        #endregion
        #region SubRelWise2247VersionTableScript0
        /// <summary>
        /// This method is used for Getting SubRelWise2247 Version TableScript0
        /// </summary>
        /// <param name="versionNo"></param>
        /// <returns></returns>
        private string GetSubRelWise2247VersionTableScript0(int versionNo)
        {
            // Creates the landed-cost table and the Sync_* tracking tables, adds unit and
            // base-unit columns to FI_Trans_CYRAREL_Products, and ends by dropping the Tgr* triggers.
            var sbTableScript = new StringBuilder();

            // LWC, LC, LCPU and LCPBU are decimal(18,6) amounts keyed by TransId and RNo, the same
            // pair that FI_Trans_CYRAREL_ReqLinkedData uses in release 2252.
            var tblFI_Trans_CYRAREL_LandedCost = @"CREATE TABLE [dbo].[FI_Trans_CYRAREL_LandedCost](
	[EntityId] [int] IDENTITY(1,1) NOT NULL,
	[TransId] [bigint] DEFAULT ((0)) NOT NULL,
	[RNo] [int] DEFAULT ((0)) NOT NULL,
	[LWC] [decimal](18, 6)DEFAULT ((0))  NOT NULL,
	[LC] [decimal](18, 6) DEFAULT ((0)) NOT NULL,
	[LCPU] [decimal](18, 6) DEFAULT ((0)) NOT NULL,
	[LCPBU] [decimal](18, 6)DEFAULT ((0))  NOT NULL)";
            sbTableScript.AppendLine(tsh.TableConstraintValidation("[dbo].[FI_Trans_CYRAREL_LandedCost]", tblFI_Trans_CYRAREL_LandedCost));

            // The five Sync_* tables share one layout: an identity EntityId, the id of the tracked
            // row, a datetime defaulting to getdate(), and an nvarchar time defaulting to ''. Only
            // the id column and the date and time column names differ.
            var tblSync_VoucherData = "Create Table dbo.Sync_VoucherData (\r\n" +
            "EntityId int identity(1,1) not null,\r\n" +
            "TransId bigint default(0) not null,\r\n" +
            "CreatedDate datetime DEFAULT (getdate()) Not null,\r\n" +
            "CreatedTime nvarchar(250) DEFAULT ('') Not null)";
            sbTableScript.AppendLine(tsh.TableConstraintValidation("[dbo].[Sync_VoucherData]", tblSync_VoucherData));

            var tblSync_FVoucherEditData = "Create Table dbo.Sync_FVoucherEditData (\r\n" +
            "EntityId int identity(1,1) not null,\r\n" +
            "TransId bigint default(0) not null,\r\n" +
            "EditedDate datetime DEFAULT (getdate()) Not null,\r\n" +
            "EditedTime nvarchar(250) DEFAULT ('') Not null)";
            sbTableScript.AppendLine(tsh.TableConstraintValidation("[dbo].[Sync_FVoucherEditData]", tblSync_FVoucherEditData));

            var tblSync_FVoucherDeleteData = " Create Table dbo.Sync_FVoucherDeleteData (\r\n" +
            "EntityId int identity(1,1) not null,\r\n" +
            "TransId bigint default(0) not null,\r\n" +
            "DeletedDate datetime DEFAULT (getdate()) Not null,\r\n" +
            "DeletedTime nvarchar(250) DEFAULT ('') Not null)";
            sbTableScript.AppendLine(tsh.TableConstraintValidation("[dbo].[Sync_FVoucherDeleteData]", tblSync_FVoucherDeleteData));

            var tblSync_FBarcodeMstData = "Create Table dbo.Sync_FBarcodeMstData (\r\n" +
            "EntityId int identity(1,1) not null,\r\n" +
            "BarcodeId bigint default(0) not null,\r\n" +
            "CreatedDate datetime DEFAULT (getdate()) Not null,\r\n" +
            "CreatedTime nvarchar(250) DEFAULT ('') Not null)";
            sbTableScript.AppendLine(tsh.TableConstraintValidation("[dbo].[Sync_FBarcodeMstData]", tblSync_FBarcodeMstData));

            var tblSync_FCustomerMstData = "Create Table dbo.Sync_FCustomerMstData (\r\n" +
            "EntityId int identity(1,1) not null,\r\n" +
            "CustomerId bigint default(0) not null,\r\n" +
            "CreatedDate datetime DEFAULT (getdate()) Not null,\r\n" +
            "CreatedTime nvarchar(250) DEFAULT ('') Not null)";
            sbTableScript.AppendLine(tsh.TableConstraintValidation("[dbo].[Sync_FCustomerMstData]", tblSync_FCustomerMstData));

            // UnitId, CF, QtyInBU and RateInBU are added with one ALTER each, and every one is NOT
            // NULL with default 0. Existing product rows therefore read 0 in all four columns.
            var tblAlterFI_Trans_CYRAREL_ProductsAddUnitId = "alter table dbo.FI_Trans_CYRAREL_Products add UnitId bigint default(0) not null";
            sbTableScript.AppendLine(tsh.ColumnDefaultConstraintValidation("[dbo].[FI_Trans_CYRAREL_Products]", "UnitId", tblAlterFI_Trans_CYRAREL_ProductsAddUnitId));

            // CF is decimal(18,6) here. In FI_Trans_CYRAREL_StockPreReqData, CF is declared as int.
            var tblAlterFI_Trans_CYRAREL_ProductsAddCF = "alter table dbo.FI_Trans_CYRAREL_Products add CF decimal(18,6) default(0) not null";
            sbTableScript.AppendLine(tsh.ColumnDefaultConstraintValidation("[dbo].[FI_Trans_CYRAREL_Products]", "CF", tblAlterFI_Trans_CYRAREL_ProductsAddCF));

            var tblAlterFI_Trans_CYRAREL_ProductsAddQtyInBU = "alter table dbo.FI_Trans_CYRAREL_Products add QtyInBU decimal(18,6) default(0) not null";
            sbTableScript.AppendLine(tsh.ColumnDefaultConstraintValidation("[dbo].[FI_Trans_CYRAREL_Products]", "QtyInBU", tblAlterFI_Trans_CYRAREL_ProductsAddQtyInBU));

            var tblAlterFI_Trans_CYRAREL_ProductsAddRateInBU = "alter table dbo.FI_Trans_CYRAREL_Products add RateInBU decimal(18,6) default(0) not null";
            sbTableScript.AppendLine(tsh.ColumnDefaultConstraintValidation("[dbo].[FI_Trans_CYRAREL_Products]", "RateInBU", tblAlterFI_Trans_CYRAREL_ProductsAddRateInBU));


            // The trigger drops come last and bypass the helpers. Each IF EXISTS check on
            // sys.triggers turns its drop into a no-op when the trigger is absent, so rerunning
            // the script does not fail at this point. OBJECT_ID returns NULL for a missing name,
            // and NULL matches no row.
            sbTableScript.AppendLine("IF EXISTS (SELECT * FROM sys.triggers WHERE object_id = OBJECT_ID(N'[dbo].[TgrInsertVoucherData]'))\r\n" +
            "Begin\r\n" +
            " DROP TRIGGER[dbo].[TgrInsertVoucherData]\r\n" +
            "End");
            sbTableScript.AppendLine("IF EXISTS (SELECT * FROM sys.triggers WHERE object_id = OBJECT_ID(N'[dbo].[TgrInsertFVoucherEditData]')) \r\n" +
            "Begin\r\n" +
            " DROP TRIGGER [dbo].[TgrInsertFVoucherEditData]\r\n" +
            "End");
            sbTableScript.AppendLine("IF EXISTS (SELECT * FROM sys.triggers WHERE object_id = OBJECT_ID(N'[dbo].[TgrFVoucherDeleteData]')) \r\n" +
            "Begin\r\n" +
            " DROP TRIGGER [dbo].[TgrFVoucherDeleteData]\r\n" +
            "End");
            sbTableScript.AppendLine("IF EXISTS (SELECT * FROM sys.triggers WHERE object_id = OBJECT_ID(N'[dbo].[TgrInsertFBarcodeMstData]')) \r\n" +
            "Begin\r\n" +
            " DROP TRIGGER [dbo].[TgrInsertFBarcodeMstData]\r\n" +
            "End");
            sbTableScript.AppendLine("IF EXISTS (SELECT * FROM sys.triggers WHERE object_id = OBJECT_ID(N'[dbo].[TgrInsertFCustomerMstData]')) \r\n" +
            "Begin\r\n" +
            " DROP TRIGGER [dbo].[TgrInsertFCustomerMstData]\r\n" +
            "End");
            return (sbTableScript.ToString());
        }
        #endregion
    }
}
