/*
 * Builds SQL data-change text for database version upgrades. A caller passes a version number and
 * the script gathered so far, and GetTableValuesUpdationScript picks the builder whose case equals
 * that exact number. Each builder copies the incoming script into a StringBuilder and appends its
 * own insert, update and delete statements. The result is the old script followed by that
 * version's statements, each ending in a newline. Calls share no state, and the code shown only
 * produces the text without running it.
 */
using System;
using System.Text;

namespace ReleaseUpdateLib.Helpers
{
	public partial class TableValuesUpdationScriptProcess
	{
		public TableValuesUpdationScriptProcess()
		{
		}

		/// <summary>
		/// Returns the script extended for exactly one version. Calling it with 2249 adds only the
		/// 2249 statements and none from earlier or later versions. oldVersionNoForLocal is passed
		/// on only in the 395 case and is ignored for every other version.
		/// </summary>
		public string GetTableValuesUpdationScript(int versionNo, string script, int oldVersionNoForLocal)
		{
			switch (versionNo)
			{
				case 151:
					script = Get151VersionTableValuesUpdationScript(script);
					break;
				case 173:
					script = Get173VersionTableValuesUpdationScript(script);
					break;
				case 185:
					script = Get185VersionTableValuesUpdationScript(script);
					break;
				case 186:
					script = Get186VersionTableValuesUpdationScript(script);
					break;
				case 209:
					script = Get209VersionTableValuesUpdationScript(script);
					break;
				case 212:
					script = Get212VersionTableValuesUpdationScript(script);
					break;
				case 216:
					script = Get216VersionTableValuesUpdationScript(script);
					break;
				case 219:
					script = Get219VersionTableValuesUpdationScript(script);
					break;
				case 227:
					script = Get227VersionTableValuesUpdationScript(script);
					break;
				case 228:
					script = Get228VersionTableValuesUpdationScript(script);
					break;
				case 229:
					script = Get229VersionTableValuesUpdationScript(script);
					break;
				case 232:
					script = Get232VersionTableValuesUpdationScript(script);
					break;
				case 249:
					script = Get249VersionTableValuesUpdationScript(script);
					break;
				case 250:
					script = Get250VersionTableValuesUpdationScript(script);
					break;
				case 251:
					script = Get251VersionTableValuesUpdationScript(script);
					break;
				case 329:
					script = Get329VersionTableValuesUpdationScript(script);
					break;
				case 395:
					script = Get395VersionTableValuesUpdationScript(script, oldVersionNoForLocal);
					break;
				case 413:
					script = Get413VersionTableValuesUpdationScript(script);
					break;
				case 436:
					script = Get436VersionTableValuesUpdationScript(script);
					break;
				case 439:
					script = Get439VersionTableValuesUpdationScript(script);
					break;
				case 440:
					script = Get440VersionTableValuesUpdationScript(script);
					break;
				case 441:
					script = Get441VersionTableValuesUpdationScript(script);
					break;
				case 443:
					script = Get443VersionTableValuesUpdationScript(script);
					break;
				case 447:
					script = Get447VersionTableValuesUpdationScript(script);
					break;
				case 450:
					script = Get450VersionTableValuesUpdationScript(script);
					break;
				case 452:
					script = Get452VersionTableValuesUpdationScript(script);
					break;
				case 2201:
					script = Get2201VersionTableValuesUpdationScript(script);
					break;
				case 2204:
					script = Get2204VersionTableValuesUpdationScript(script);
					break;
				case 2205:
					script = Get2205VersionTableValuesUpdationScript(script);
					break;
				case 2206:
					script = Get2206VersionTableValuesUpdationScript(script);
					break;
				case 2207:
					script = Get2207VersionTableValuesUpdationScript(script);
					break;
				case 2208:
					script = Get2208VersionTableValuesUpdationScript(script);
					break;
				case 2209:
					script = Get2209VersionTableValuesUpdationScript(script);
					break;
				case 2212:
					script = Get2212VersionTableValuesUpdationScript(script);
					break;
				case 2213:
					script = Get2213VersionTableValuesUpdationScript(script);
					break;
				case 2215:
					script = Get2215VersionTableValuesUpdationScript(script);
					break;
				case 2216:
					script = Get2216VersionTableValuesUpdationScript(script);
					break;
				case 2218:
					script = Get2218VersionTableValuesUpdationScript(script);
					break;
				case 2220:
					script = Get2220VersionTableValuesUpdationScript(script);
					break;
				case 2221:
					script = Get2221VersionTableValuesUpdationScript(script);
					break;
				case 2222:
					script = Get2222VersionTableValuesUpdationScript(script);
					break;
				case 2223:
					script = Get2223VersionTableValuesUpdationScript(script);
					break;
				case 2224:
					script = Get2224VersionTableValuesUpdationScript(script);
					break;
				case 2225:
					script = Get2225VersionTableValuesUpdationScript(script);
					break;
				case 2226:
					script = Get2226VersionTableValuesUpdationScript(script);
					break;
				case 2227:
					script = Get2227VersionTableValuesUpdationScript(script);
					break;
				case 2229:
					script = Get2229VersionTableValuesUpdationScript(script);
					break;
				case 2230:
					script = Get2230VersionTableValuesUpdationScript(script);
					break;
				case 2231:
					script = Get2231VersionTableValuesUpdationScript(script);
					break;
				case 2232:
					script = Get2232VersionTableValuesUpdationScript(script);
					break;
				case 2233:
					script = Get2233VersionTableValuesUpdationScript(script);
					break;
				case 2234:
					script = Get2234VersionTableValuesUpdationScript(script);
					break;
				case 2235:
					script = Get2235VersionTableValuesUpdationScript(script);
					break;
				case 2237:
					script = Get2237VersionTableValuesUpdationScript(script);
					break;
				case 2238:
					script = Get2238VersionTableValuesUpdationScript(script);
					break;
				case 2239:
					script = Get2239VersionTableValuesUpdationScript(script);
					break;
				case 2241:
					script = Get2241VersionTableValuesUpdationScript(script);
					break;
				case 2242:
					script = Get2242VersionTableValuesUpdationScript(script);
					break;
				case 2243:
					script = Get2243VersionTableValuesUpdationScript(script);
					break;
				case 2245:
					script = Get2245VersionTableValuesUpdationScript(script);
					break;
				case 2246:
					script = Get2246VersionTableValuesUpdationScript(script);
					break;
				case 2247:
					script = Get2247VersionTableValuesUpdationScript(script);
					break;
				case 2249:
					script = Get2249VersionTableValuesUpdationScript(script);
					break;
				case 2250:
					script = Get2250VersionTableValuesUpdationScript(script);
					break;
				case 2252:
					script = Get2252VersionTableValuesUpdationScript(script);
					break;
				// A version with no case, such as 2251, falls through here and gets the incoming
				// script back unchanged rather than an error.
				default:
					break;
			}

			return script;
		}
		/// <summary>
		/// Appends one unguarded shortcut-key row after the incoming script. Because AppendLine
		/// adds a newline after each part, the new statement always starts on its own line.
		/// </summary>
		private string Get2252VersionTableValuesUpdationScript(string script)
		{
			StringBuilder execScript = new StringBuilder();
			execScript.AppendLine(script);
			execScript.AppendLine("Insert Into dbo.FIShortcutkeys Values ('Tender',0,1,'D','H')");
			return execScript.ToString();
		}
		/// <summary>
		/// Each AppendLine below carries a delete and an insert joined by a newline, so both run in
		/// the same batch. Deleting the Id first lets the insert succeed even if a row with Id 406
		/// or 407 already exists, which keeps these pairs repeatable.
		/// </summary>
		private string Get2250VersionTableValuesUpdationScript(string script)
		{
			StringBuilder execScript = new StringBuilder();
			execScript.AppendLine(script);
			execScript.AppendLine("Delete from dbo.FusilTransTool where Id = 406\r\nInsert Into dbo.FusilTransTool Values (406,'FEdit Authentication','',0)");
			execScript.AppendLine("Delete from dbo.FusilTransToolProperties where Id = 406\r\nInsert Into dbo.FusilTransToolProperties Values(406,1,'FEdit_Authentication',0)");

			execScript.AppendLine("Delete from dbo.FusilTransTool where Id = 407\r\nInsert Into dbo.FusilTransTool Values (407,'FDelete Authentication','',0)");
			execScript.AppendLine("Delete from dbo.FusilTransToolProperties where Id = 407\r\nInsert Into dbo.FusilTransToolProperties Values(407,1,'FDelete_Authentication',0)");
			// Takes the highest entityid of each of three tables and inserts the three values as
			// one Sync_ByEntityId row. MAX over an empty table yields NULL, and ISNULL turns that
			// into 0. For example, an empty FVoucherCancel contributes 0 while the other two keep
			// their maxima.
			execScript.AppendLine(" declare @FVoucherEditentityId int set @FVoucherEditentityId = ISNULL((select max(entityid) from FVoucherEdit),0)\r\ndeclare @FVoucherDeleteentityId int set @FVoucherDeleteentityId =ISNULL((select max(entityid) from FVoucherDelete),0)\r\ndeclare @FVoucherCancelentityId int set @FVoucherCancelentityId =ISNULL((select max(entityid) from FVoucherCancel),0)\r\n\r\nInsert into dbo.Sync_ByEntityId values(@FVoucherEditentityId,@FVoucherDeleteentityId,@FVoucherCancelentityId)");
			// Removes the FVoucherCancel row that the 2246 builder inserts into Sync_TransDetails.
			// This only has an effect when that earlier row is already present in the script or
			// the database.
			execScript.AppendLine("delete From dbo.Sync_TransDetails where TableName like ('FVoucherCancel')");

			return execScript.ToString();
		}
		/// <summary>
		/// Normalises stored time text and backfills voucher sync rows. Both statements are written
		/// so that running them again changes nothing further.
		/// </summary>
		private string Get2249VersionTableValuesUpdationScript(string script)
		{
			StringBuilder execScript = new StringBuilder();
			execScript.AppendLine(script);
			// TRY_CAST gives NULL for text that is not a time, so the WHERE clause leaves such
			// rows untouched. A value like 14:05:09.1234567 is cut to TIME(3) as 14:05:09.123.
			// Style 114 then renders it as 14:05:09:123, which fits exactly into VARCHAR(12).
			execScript.AppendLine("UPDATE dbo.Sync_AdminTasks\r\nSET LastUpdatedTime =\r\n    CONVERT(VARCHAR(12), TRY_CAST(LastUpdatedTime AS TIME(3)), 114)\r\nWHERE TRY_CAST(LastUpdatedTime AS TIME) IS NOT NULL");
			// Copies only the vouchers whose TransId is not yet in Sync_VoucherData, so existing
			// sync rows are kept and a repeat run inserts nothing new.
			string insertStatement = " Insert into dbo.Sync_VoucherData(TransId,CreatedDate,CreatedTime)\r\nSelect TransId,CreatedDate,CreatedTime From dbo.Voucher\r\nwhere TransId not in (select TransId From dbo.Sync_VoucherData)";
			execScript.AppendLine(insertStatement);

			return execScript.ToString();
		}
		/// <summary>
		/// Registers eight table names in FSystemTransTables in a single multi-row insert. There is
		/// no existence check, so each run of this text inserts the rows again.
		/// </summary>
		private string Get2247VersionTableValuesUpdationScript(string script)
		{
			StringBuilder execScript = new StringBuilder();
			execScript.AppendLine(script);
			execScript.AppendLine("Insert into dbo.FSystemTransTables values('Sync_FVoucherEditData'),('Sync_VoucherData'),('Sync_FCustomerMstData'),\r\n('Sync_FVoucherDeleteData'),('Sync_LastSyncDetails'),('Sync_FBarcodeMstData'),('EditedBarcodeMst'),('FCustomerMstEdit')");
			return execScript.ToString();
		}
		/// <summary>
		/// Adds shortcut keys, report links, metadata, sync ordering tables, menu extensions and
		/// initial sync timestamps. Some inserts are wrapped in IF NOT EXISTS checks, while the
		/// shortcut, report-link and sync-table inserts run unconditionally.
		/// </summary>
		private string Get2246VersionTableValuesUpdationScript(string script)
		{
			StringBuilder execScript = new StringBuilder();
			execScript.AppendLine(script);
			// Inserts twenty shortcut rows in one statement. Some key letters appear more than
			// once, such as F2 and F5, but with different flag columns, so each row differs in its
			// full set of values.
			execScript.AppendLine("Insert into dbo.FISingShortcutkeys values\r\n('BtnByCash',0,0,'F1','H'),\r\n('BtnByUPI',0,0,'F2','H'),\r\n('BtnByUPI3',0,0,'F3','H'),\r\n('BtnByUPI2',0,0,'F4','H'),\r\n('Report',0,0,'F5','H'),\r\n('Hold',0,0,'F6','H'),\r\n('UnHold',0,0,'F7','H'),\r\n('BtnByUPI4',0,0,'F8','H'),\r\n('Disc',0,0,'F9','B'),\r\n('Qty',0,0,'F10','B'),\r\n('BillValue',0,0,'F11','H'),\r\n('Reprint',0,0,'F12','H'), \r\n('BtnByCard',1,0,'F2','H'), \r\n('Refresh',0,1,'F5','H'),\r\n('SplTender',0,1,'T','H'),\r\n('ProductBarcode',0,1,'F','H'),\r\n('HProduct',1,0,'F','H'),\r\n('CC',1,0,'S','H'),\r\n('SP',1,0,'L','H'),\r\n('PrintLB',1,0,'P','H')");
			execScript.AppendLine("Insert into dbo.FusilTransactionToReport values(8335, 14145)");
			// The guard tests TabName rather than TabId. TabId 48 is inserted only when no tab is
			// already named BRSBounce, whatever Id that existing tab has.
			execScript.AppendLine("if not exists(select TabId From dbo.FusilLedgerTabIds where TabName = 'BRSBounce')\r\nBegin\r\ninsert into dbo.FUSILLEDGERTABIDS values(48,'BRSBounce','')\r\nEnd");
			// This check and the next differ only in TypeId 1003 versus 1004. Each guard matches
			// all four identifying columns, so the same column metadata can exist once for each
			// type.
			execScript.AppendLine("if not exists(select * from dbo.MastersMetaData where ColumnName ='CategoryId' and TableName = 'dbo.MstPartyPreferences' and TableColumnName ='CategoryId' and TypeId = 1003)\r\nBegin\r\nInsert Into dbo.MastersMetaData(TypeId,ColumnName,Caption,TableName,TableColumnName,DataType,Position) Values (1003,'CategoryId','Category','dbo.MstPartyPreferences','CategoryId','MstString',64)\r\nend");
			execScript.AppendLine("if not exists(select * from dbo.MastersMetaData where ColumnName ='CategoryId' and TableName = 'dbo.MstPartyPreferences' and TableColumnName ='CategoryId' and TypeId = 1004)\r\nBegin\r\nInsert Into dbo.MastersMetaData(TypeId,ColumnName,Caption,TableName,TableColumnName,DataType,Position) Values (1004,'CategoryId','Category','dbo.MstPartyPreferences','CategoryId','MstString',64)\r\nend");
			// The leading semicolon ends the statement before it, which is required because a WITH
			// clause cannot follow an unterminated statement. Each row is joined to itself by
			// MenuItemId, and its datetime is split into parts. For example, a time portion of
			// 10:15:30 goes to LastUpdatedTime and the date portion replaces LastUpdatedDate.
			execScript.AppendLine(";WITH CTE AS (\r\n  SELECT MenuItemId, LastUpdatedDate\r\n  FROM Sync_AdminTasks\r\n)\r\nUPDATE Sync_AdminTasks\r\nSET \r\n    LastUpdatedTime = CAST(CTE.LastUpdatedDate AS TIME),\r\n    LastUpdatedDate = CAST(CTE.LastUpdatedDate AS DATE)\r\nFROM Sync_AdminTasks\r\nJOIN CTE ON Sync_AdminTasks.menuitemid = CTE.menuitemid;");
			// Assigns each master table an OrderId that sets its sync sequence. The numbers run
			// from 2 to 50 with 1, 12, 17, 39 and 40 left unused, so sorting by OrderId rather
			// than by insert order gives the sequence.
			execScript.AppendLine(" Insert into dbo.Sync_MstDetails (OrderId,TableName) values\r\n(2,'MstVoucherSeriesText'),\r\n(3,'MstAddress'),\r\n(4,'MstDeliveryAddress'),\r\n(5,'MstPreferences'),\r\n(6,'MstBranchPreferences'),\r\n(7,'MstProductPrefernces'),\r\n(8,'MstPartyPreferences'),\r\n(9,'MstRegistrationInfo'),\r\n(10,'MstTaxRates'),\r\n(11,'MstBaseUnit'),\r\n(13,'MstTaxes'),\r\n(14,'MstAlternativeUnits'),\r\n(15,'MstReorder'),\r\n(16,'MstAttributes'),\r\n(18,'MstBOM'),\r\n(19,'MstAdhocCost'),\r\n(20,'MstBranchZones'),\r\n(21,'MstConsiderforMRP'),\r\n(22,'MstLocationBranches'),      \r\n(23,'MstStorageBinProperties'),      \r\n(24,'MstCurrency'),      \r\n(25,'MstBranchId'),   \r\n(26,'MstUserId'),   \r\n(27,'MstUserRoleType'),   \r\n(28,'MstSizeSequence'),   \r\n(29,'MstSizeSet'),   \r\n(30,'BarcodeIncrementalData'),\r\n(31,'BarcodePolicyDetails'),   \r\n(32,'MstRSDApplicableBranches'),   \r\n(33,'UserBranches'),  \r\n(34,'MstExecutivesCommissions'),  \r\n(35,'MstBankInfo'),  \r\n(36,'MstDiscStructureHeader'),  \r\n(37,'MstDiscStructureBody'),\r\n(38,'MstGstRates'),\r\n(41,'MstFinancialYearData'), \r\n(42,'MstShiftTimings'), \r\n(43,'AccComboSchemeHeader'),\r\n(44,'AccComboSchemeBody'),\r\n(45,'FI_Trans_ZRA_ProductMst'),\r\n(46,'FI_Trans_ZRA_MstMetaData'),\r\n(47,'FI_Trans_ZRA_MstUpload'),\r\n(48,'MstMaxDiscountRate'),\r\n(49,'MstPhoto'),\r\n(50,'MstRates')");
			// Lists the transaction tables with OrderId 1 to 35 and no gaps, starting with Voucher
			// and the header tables. Product, ledger, stock and setoff tables come later in the
			// numbering.
			execScript.AppendLine("Insert into dbo.Sync_TransDetails (OrderId,TableName) values\r\n(1,'Voucher'),\r\n(2,'FHeader'),\r\n(3,'FSecHeader'),\r\n(4,'AccHeader'),\r\n(5,'AccSalesHeader'),\r\n(6,'FMultiCurrency'),\r\n(7,'FEInvoice'),\r\n(8,'FI_Trans_GSTHeader'),\r\n(9,'CYRARELHeader'),\r\n(10,'CYRARELSalesHeader'),\r\n(11,'FI_Trans_ZRA_Header'),\r\n(12,'FI_Trans_ZRA_ImportsUpdated'),\r\n(13,'FI_Trans_ZRA_TransResponse'),\r\n(14,'FI_Trans_ZRASmartInvoice'),\r\n(15,'FI_Trans_ZRA_TransMetaData'),\r\n(16,'FI_Trans_ZRA_TransUpload'),\r\n(17,'FAccounts'),\r\n(18,'FI_Trans_GSTProducts'),\r\n(19,'CYRARELProducts'),\r\n(20,'FI_Trans_CYRAREL_Products'),\r\n(21,'CYRARELProductBarcodeDetails'),\r\n(22,'FI_Trans_CYRAREL_StockLedger'),\r\n(23,'FI_Trans_CYRAREL_StockValuation'),\r\n(24,'FProducts'),\r\n(25,'FLedger'),\r\n(26,'FStockLedger'),\r\n(27,'FLinkedData'),\r\n(28,'FChargesDeductions'),\r\n(29,'FBillsAdj'),\r\n(30,'Pending'),\r\n(31,'PendingSetoff'),\r\n(32,'FusilTransAuth'),\r\n(33,'FVoucherCancel'),\r\n(34,'FLinkedDataSetoff'),\r\n(35,'FStockValuation')");
			// Adds the DNADisc column metadata as a bool at position 25 for TypeId 123, and the
			// next statement does the same for TypeId 122. Each insert is skipped when its exact
			// four-column match already exists.
			execScript.AppendLine("if not exists(select * from dbo.MastersMetaData where ColumnName ='DNADisc' and TableName = 'dbo.FBarcodeMst' and TableColumnName ='DNADisc' and TypeId = 123)\r\nBegin\r\nInsert Into dbo.MastersMetaData(TypeId,ColumnName,Caption,TableName,TableColumnName,DataType,Position) \r\nValues (123,'DNADisc','DNA Disc','dbo.FBarcodeMst','DNADisc','bool',25)\r\nEnd");
			execScript.AppendLine("if not exists(select * from dbo.MastersMetaData where ColumnName ='DNADisc' and TableName = 'dbo.FBarcodeMst' and TableColumnName ='DNADisc' and TypeId = 122)\r\nBegin\r\nInsert Into dbo.MastersMetaData(TypeId,ColumnName,Caption,TableName,TableColumnName,DataType,Position) \r\nValues (122,'DNADisc','DNA Disc','dbo.FBarcodeMst','DNADisc','bool',25)\r\nEnd");
			// The menu-level rows for MenuItemId 8335 below are each guarded. A rerun skips any
			// row already present, judged by MenuItemId alone here and by MenuItemId plus
			// ButtonName in the next statement.
			execScript.AppendLine("if not exists (Select MenuItemId From dbo.FusilGSTMenu where MenuItemId = 8335)\r\nBegin\r\nInsert Into dbo.FusilGSTMenu(MenuItemId, TransType) Values(8335, 3)\r\nEnd");
			execScript.AppendLine("If Not Exists (Select MenuItemId from dbo.FusilPendingsSetoff where MenuItemId = 8335 and ButtonName ='Get Pending Orders')\r\n                Begin\r\n                Insert into dbo.FusilPendingsSetoff(MenuItemId,PendingTypeId,TabName,GettingQueryName,FillingQueryName,ButtonName,PendingSetOffName,SetoffTabId,ComponentName,IsHidden) \r\n                Values(8335,2042041,'H1','CYRAREL SO Getting Query','CYRAREL SO Filling Query','Get Pending Orders','CYRAREL SO Qty Setoff',1,'CYRAREL Pendings Component',1) \r\n                End");
			// Each extended-view row is keyed by MenuItemId plus SPName. One menu item can
			// therefore hold several stored-procedure entries, but each procedure name is
			// registered only once for it.
			execScript.AppendLine(" If Not Exists (select MenuItemId From dbo.FusilTransExtViewData where MenuItemId = 8335 and SPName = 'FSP_CYRAREL_GVFillAtExtView')\r\n                Begin\r\n                Insert into dbo.FusilTransExtViewData Values \r\n                (8335, 49, 'B1', '', 'FSP_CYRAREL_GVFillAtExtView','CYRARELGiftVoucherData')\r\n                End");
			execScript.AppendLine("If Not Exists (select MenuItemId From dbo.FusilTransExtViewData where MenuItemId = 8335 and SPName = 'FSP_CYRAREL_PendingIdFillingAtExtView')\r\n                Begin\r\n                Insert into dbo.FusilTransExtViewData Values \r\n                (8335,0,'B1','','FSP_CYRAREL_PendingIdFillingAtExtView','CYRAREL ExtView Component')\r\n                End");
			execScript.AppendLine(" if not exists(select MenuItemId from dbo.FusilTransExtViewData where MenuItemId =8335 and SPName = 'FSP_CYRAREL_CVExtView')\r\n                begin\r\n                Insert into dbo.FusilTransExtViewData Values \r\n                (8335,31,'B1','','FSP_CYRAREL_CVExtView','CYRAREL ExtView Component')\r\n                End");
			execScript.AppendLine("If Not Exists (select MenuItemId From dbo.FusilTransExtViewData where MenuItemId = 8335 and SPName = 'FSP_CYRAREL_SalesCustomer_ExtView')\r\n                Begin\r\n                Insert into dbo.FusilTransExtViewData Values \r\n                (8335,0,'H1','','FSP_CYRAREL_SalesCustomer_ExtView','CYRAREL ExtView Component')\r\n                End");
			execScript.AppendLine("If Not Exists (select MenuItemId From dbo.FusilTransExtViewData where MenuItemId = 8335 and SPName = 'FSP_CYRAREL_BAValuesFillingAtEXtView')\r\n                Begin\r\n                Insert into dbo.FusilTransExtViewData Values \r\n                (8335,3,'B1','','FSP_CYRAREL_BAValuesFillingAtEXtView','CYRAREL ExtView Component')\r\n                End");
			execScript.AppendLine(" if not exists(select MenuItemId from dbo.FusilTransExtViewData where MenuItemId = 8335 and SPName = 'FSP_CYRAREL_ExchangeQtyFillingAtExtView')\r\n                begin\r\n                Insert into dbo.FusilTransExtViewData Values(8335, 0, 'B1', '', 'FSP_CYRAREL_ExchangeQtyFillingAtExtView', 'CYRAREL ExtView Component')\r\n                End");
			// The timestamp comes from the local clock of the machine building the script, not
			// from the database server when the script runs. The date and time are read by two
			// separate DateTime.Now calls.
			DateTime dateTime = DateTime.Now;
			string date = dateTime.ToString("yyyy-MM-dd");
			// HH gives a 24-hour clock and fff adds milliseconds, so a moment at 2:05 pm renders
			// as 14:05:09.123.
			string time = string.Format("{0:HH:mm:ss.fff}", DateTime.Now);
			// Seeds nine sync-category rows that all share the same date and time strings. The
			// values are spliced into the SQL as quoted literals, so their format must stay one
			// the database can read back.
			string insertStatement = " Insert into dbo.Sync_LastSyncDetails values\r\n('MstDownload','" + date + "','" + time + "'),\r\n('MstEditDownload','" + date + "','" + time + "'),\r\n('TransDownloadAndUpload','" + date + "','" + time + "'),\r\n('EditTransDownloadAndUpload','" + date + "','" + time + "'),\r\n('DeleteTransDownloadAndUpload','" + date + "','" + time + "'),\r\n('CustomerMstDownloadAndUpload','" + date + "','" + time + "'),\r\n('CustomerMstEditDownloadAndUpload','" + date + "','" + time + "'),\r\n('BatchMstDownload','" + date + "','" + time + "'),\r\n('BatchMstEditDownload','" + date + "','" + time + "')";
			execScript.AppendLine(insertStatement);

			return execScript.ToString();
		}
		/// <summary>
		/// Adds four report links and reassigns one master record's group. The links carry no
		/// existence check, so each run of this text inserts them again.
		/// </summary>
		private string Get2245VersionTableValuesUpdationScript(string script)
		{
			StringBuilder execScript = new StringBuilder();
			execScript.AppendLine(script);
			execScript.AppendLine("Insert into dbo.FusilTransactionToReport values(6126,14720)");
			execScript.AppendLine("Insert into dbo.FusilTransactionToReport values(6119,14595)");
			execScript.AppendLine("Insert into dbo.FusilTransactionToReport values(6106,14594)");
			execScript.AppendLine("Insert into dbo.FusilTransactionToReport values(6118,14748)");
			// Changes exactly one row, matched by its MstId. If no row has that Id, the update
			// affects nothing and raises no error.
			execScript.AppendLine("update dbo.mst set GroupId = 1 where MstId = 10009100000098");
			return execScript.ToString();
		}
	}
}
