/*
 * Produces, but does not run, a release-update SQL script as one string, driven by a list of
 * module descriptions. Each description is turned into a module enum value, and a switch appends
 * fixed T-SQL literals to a shared StringBuilder for the two modules it knows. The goods-receipt
 * module adds a lot: barcode metadata and a barcode/stock backfill, ext-view rows, five
 * pending-collection setups, screen metadata for four menu items, and report links. Production
 * adds a single ext-view row. Output order follows list order, and the builder is the only state
 * the steps share.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using CalroVio.Enums;

namespace ReleaseUpdateLib.Helpers
{
    public partial struct ModuleWiseProceduresHelper
    {
        /// <summary>
        /// Builds one SQL script for the modules named in moduleList and returns it as text. Only
        /// the goods-receipt (CYRAREL) and Production modules add anything. Any other module adds
        /// nothing, and an empty list gives an empty string. Everything is appended into a single
        /// script with no batch separators, so all the variables and temp tables below share one
        /// batch.
        /// </summary>
        private string AlterProcedures2241(List<string> moduleList)
        {
            // All appended SQL gathers here in the order modules appear in moduleList. For
            // example, ["Production", "CYRAREL"] yields the Production ext-view insert first,
            // followed by the whole goods-receipt block.
            var builder = new StringBuilder();
            // This is a plain index loop over the list. Entries are processed one at a time and
            // independently, so a repeated description appends its block again rather than being
            // merged or skipped.
            for (var i = 0; i < moduleList.Count; i++)
            {
                // Each entry is resolved through the description-to-enum lookup before branching.
                // Only the enum value decides which SQL is added; the raw string is not used
                // again.
                var module = _eth.GetFIModuleEnumByDescription(moduleList[i]);
                // The switch has no default branch, so any value other than the two cases below
                // leaves the builder untouched for that entry and the loop moves on.
                switch (module)
                {
                    // Within this case the SQL is appended in a fixed order: barcode column
                    // metadata, barcode backfill and stock rebuild, ext-view rows,
                    // pending-collection setups, screen metadata, then report links. The blocks
                    // declare T-SQL variables with distinct prefixes (RGFPVWI, RGFLR, RGFLRR,
                    // RGFDLR, RGFDLRPV) because they all run in one batch. Declaring the same
                    // variable name twice in a batch is a T-SQL error, so any new block needs its
                    // own names.
                    case GALBEVIKModule.CYRAREL:
                        {
                            // These two inserts use no column list, so the values must match the
                            // physical column order of TransMetaData. They add a 'Barcodes' body
                            // column (tab B1, MstTypeId 122) for menu items 8286 and 8326, at
                            // positions 42 and 43. There is no existence check, so running the
                            // script again adds the same rows again.
                            builder.AppendLine(@"insert Into dbo.TransMetaData Values (8286,'Barcodes','','B1','FI_Trans_CYRAREL_Products','Barcodes',122,'String',42,0)
                        insert Into dbo.TransMetaData Values (8326,'Barcodes','','B1','FI_Trans_CYRAREL_Products','Barcodes',122,'String',43,0)");

                            // This backfills barcodes for base-unit products that have none yet,
                            // using the product id as both barcode id and BId and the MstName of
                            // that id as the barcode text. The temp table must be filled before
                            // the FBarcodeMst insert, because its NOT IN filter reads FBarcodeMst;
                            // run afterwards, it would find nothing. Ledger, barcode-detail and
                            // valuation rows for those barcodes with BId = 0 then get BId =
                            // BarcodeId. Current stock is rebuilt per barcode and bin as total
                            // input minus total output. For example, ledger rows for barcode 500
                            // in bin 7 with inputs 10 and 5 and output 3 give InputQty 15,
                            // OutputQty 3 and Qty 12. ISNULL turns all-null sums into 0, and both
                            // temp tables are dropped at the end.
                            builder.AppendLine(@"select MstId as BarcodeId, dbo.MstName(MstId) as BarcodeName,MstId as ProductId into #defproductstemp 
from dbo.MstBaseUnit where IsSerialNoProduct in(0,10009100000121,10009100000123) and IsNonInventory = 0
and MstId not in(select ProductId from dbo.FBarcodeMst)

Insert into dbo.FBarcodeMst (BarcodeId,Barcode,ProductId)
select BarcodeId,BarcodeName,ProductId from #defproductstemp

Insert into dbo.FBRates(BarcodeId,BId)
select BarcodeId,BarcodeId from #defproductstemp

update dbo.FI_Trans_CYRAREL_StockLedger set BId = BarcodeId
where BarcodeId in(select BarcodeId from dbo.FI_Trans_CYRAREL_StockLedger where BarcodeId in(select BarcodeId from #defproductstemp)
and BId = 0)

update dbo.CYRARELProductBarcodeDetails set BId = BarcodeId
where BarcodeId in(select BarcodeId from dbo.CYRARELProductBarcodeDetails where BarcodeId in(select BarcodeId from #defproductstemp)
and BId = 0)

update dbo.FI_Trans_CYRAREL_StockValuation set BId = BarcodeId
where BarcodeId in(select BarcodeId from dbo.FI_Trans_CYRAREL_StockValuation where BarcodeId in(select BarcodeId from #defproductstemp)
and BId = 0)

select  ISNULL(Sum(InputQty),0) as InputQty ,ISNULL(SUM(OutputQty),0) as OutputQty,BarcodeId,BinId
into #dpstock
from dbo.FI_Trans_CYRAREL_StockLedger 
where BarcodeId in(select BarcodeId from #defproductstemp)
group by BarcodeId,BinId 

insert into dbo.FI_Trans_CYRAREL_CurrentStock (BarcodeId,BId,Qty,BinId)
select BarcodeId,BarcodeId,InputQty-OutputQty,BinId from #dpstock

drop table #defproductstemp,#dpstock");

                            // These are positional inserts with no existence check. Each
                            // pending-enabled CYRAREL menu item gets one row pointing at the same
                            // filling procedure. The rows would be duplicated if CYRAREL appeared
                            // twice in moduleList.
                            builder.AppendLine(@" Insert into dbo.FusilTransExtViewData Values    
 (8272,0,'H3','','FSP_CYRAREL_PVWIPendingIdFillingAtExtView','CYRAREL ExtView Component'),
 (8273,0,'H3','','FSP_CYRAREL_PVWIPendingIdFillingAtExtView','CYRAREL ExtView Component'),
 (8275,0,'H3','','FSP_CYRAREL_PVWIPendingIdFillingAtExtView','CYRAREL ExtView Component'),
 (8276,0,'H3','','FSP_CYRAREL_PVWIPendingIdFillingAtExtView','CYRAREL ExtView Component')");

                            #region Pendings Colleaction
                            // This is the first of five pending-collection setups, each with the
                            // same four guarded steps. It registers a getting query, a filling
                            // query and a setoff posting by name, each pointing at a stored
                            // procedure or setoff rule; the Query text itself is left empty. It
                            // then links them to a menu item. The name checks make reruns add
                            // nothing new. This block attaches the PVWI pending to menu item 8273
                            // under tab H1 with button 'Get Pending PV WI', setting off against
                            // TotalLots on tab H3, with PendingTypeId 1988272.
                            builder.AppendLine(@"declare @RGFPVWIGettingQueryId nvarchar(max) set @RGFPVWIGettingQueryId=('CYRAREL PVWI Getting Query')
declare @RGFPVWIFillingQueryId nvarchar(max) set @RGFPVWIFillingQueryId =('CYRAREL PVWI Filling Query')
declare @RGFPVWIQtySetoffId nvarchar(max) set @RGFPVWIQtySetoffId =('CYRAREL PVWI Setoff')

if not exists(select  GettingQueryName from  FusilPendingGettingQuery where GettingQueryName = @RGFPVWIGettingQueryId)
Insert into dbo.FusilPendingGettingQuery(GettingQueryName,Query,SPName) Values(@RGFPVWIGettingQueryId,'','FSP_CYRAREL_PVWIGettingQuery')

if not exists(select  FillingQueryName from  FusilPendingFillingQuery where FillingQueryName = @RGFPVWIFillingQueryId)
Insert into dbo.FusilPendingFillingQuery(FillingQueryName,Query,SPName) Values(@RGFPVWIFillingQueryId,'','FSP_CYRAREL_PVWIFillingQuery')

if not exists(select  PendingSetOffName from  FusilPendingSetoffPostings where PendingSetOffName = @RGFPVWIQtySetoffId)
Insert into dbo.FusilPendingSetoffPostings(PendingSetOffName,SetoffValue,SetoffValueTabName) Values(@RGFPVWIQtySetoffId,'TotalLots','H3')

if not exists(select  MenuItemId from  FusilPendingsSetoff where MenuItemId IN(8273) and GettingQueryName = @RGFPVWIGettingQueryId)
Insert into dbo.FusilPendingsSetoff(MenuItemId,PendingTypeId,TabName,GettingQueryName,FillingQueryName,ButtonName,PendingSetOffName,SetoffTabId,ComponentName,RequiredSingleSelection,DoNotFillBody) 
Values(8273,1988272,'H1',@RGFPVWIGettingQueryId,@RGFPVWIFillingQueryId,'Get Pending PV WI',@RGFPVWIQtySetoffId,1,'CYRAREL Pendings Component',1,1)");

                            // Same four-step pattern for the TR pending on menu item 8275,
                            // PendingTypeId 1988273, button 'Get Pending TR'. The pendings-row
                            // guard matches on menu item plus getting-query name, not menu item
                            // alone. That lets one menu item hold several pending sources as long
                            // as their getting queries differ.
                            builder.AppendLine(@"declare @RGFLRGettingQueryId nvarchar(max) set @RGFLRGettingQueryId=('CYRAREL TR Getting Query')
declare @RGFLRFillingQueryId nvarchar(max) set @RGFLRFillingQueryId =('CYRAREL TR Filling Query')
declare @RGFLRQtySetoffId nvarchar(max) set @RGFLRQtySetoffId =('CYRAREL TR Setoff')

if not exists(select  GettingQueryName from  FusilPendingGettingQuery where GettingQueryName = @RGFLRGettingQueryId)
Insert into dbo.FusilPendingGettingQuery(GettingQueryName,Query,SPName) Values(@RGFLRGettingQueryId,'','FSP_CYRAREL_LRGettingQuery')

if not exists(select  FillingQueryName from  FusilPendingFillingQuery where FillingQueryName = @RGFLRFillingQueryId)
Insert into dbo.FusilPendingFillingQuery(FillingQueryName,Query,SPName) Values(@RGFLRFillingQueryId,'','FSP_CYRAREL_LRFillingQuery')

if not exists(select  PendingSetOffName from  FusilPendingSetoffPostings where PendingSetOffName = @RGFLRQtySetoffId)
Insert into dbo.FusilPendingSetoffPostings(PendingSetOffName,SetoffValue,SetoffValueTabName) Values(@RGFLRQtySetoffId,'TotalLots','H3')

if not exists(select  MenuItemId from  FusilPendingsSetoff where MenuItemId IN(8275) and GettingQueryName = @RGFLRGettingQueryId)
Insert into dbo.FusilPendingsSetoff(MenuItemId,PendingTypeId,TabName,GettingQueryName,FillingQueryName,ButtonName,PendingSetOffName,SetoffTabId,ComponentName,RequiredSingleSelection,DoNotFillBody) 
Values(8275,1988273,'H1',@RGFLRGettingQueryId,@RGFLRFillingQueryId,'Get Pending TR',@RGFLRQtySetoffId,1,'CYRAREL Pendings Component',1,1)
");

                            // Same pattern for the TPR pending on menu item 8276, PendingTypeId
                            // 1988275, button 'Get Pending TPR'. Menu item 8276 gets a second
                            // pending row in the next block. Both rows can coexist because each
                            // guard checks a different getting-query name.
                            builder.AppendLine(@"declare @RGFLRRGettingQueryId nvarchar(max) set @RGFLRRGettingQueryId=('CYRAREL TPR Getting Query')
declare @RGFLRRFillingQueryId nvarchar(max) set @RGFLRRFillingQueryId =('CYRAREL TPR Filling Query')
declare @RGFLRRQtySetoffId nvarchar(max) set @RGFLRRQtySetoffId =('CYRAREL TPR Setoff')

if not exists(select  GettingQueryName from  FusilPendingGettingQuery where GettingQueryName = @RGFLRRGettingQueryId)
Insert into dbo.FusilPendingGettingQuery(GettingQueryName,Query,SPName) Values(@RGFLRRGettingQueryId,'','FSP_CYRAREL_LRRGettingQuery')

if not exists(select  FillingQueryName from  FusilPendingFillingQuery where FillingQueryName = @RGFLRRFillingQueryId)
Insert into dbo.FusilPendingFillingQuery(FillingQueryName,Query,SPName) Values(@RGFLRRFillingQueryId,'','FSP_CYRAREL_LRRFillingQuery')

if not exists(select  PendingSetOffName from  FusilPendingSetoffPostings where PendingSetOffName = @RGFLRRQtySetoffId)
Insert into dbo.FusilPendingSetoffPostings(PendingSetOffName,SetoffValue,SetoffValueTabName) Values(@RGFLRRQtySetoffId,'TotalLots','H3')

if not exists(select  MenuItemId from  FusilPendingsSetoff where MenuItemId IN(8276) and GettingQueryName = @RGFLRRGettingQueryId)
Insert into dbo.FusilPendingsSetoff(MenuItemId,PendingTypeId,TabName,GettingQueryName,FillingQueryName,ButtonName,PendingSetOffName,SetoffTabId,ComponentName,RequiredSingleSelection,DoNotFillBody) 
Values(8276,1988275,'H1',@RGFLRRGettingQueryId,@RGFLRRFillingQueryId,'Get Pending TPR',@RGFLRRQtySetoffId,1,'CYRAREL Pendings Component',1,1)");

                            // This block adds the DTR pending to menu item 8276 as well, with
                            // PendingTypeId 1988270 and button 'Get Pending DTR'. Its query names
                            // end in 'In MR', and its procedures are the ...InMR variants. After
                            // this block and the previous one, a fresh database has two
                            // FusilPendingsSetoff rows for 8276, one per getting query.
                            builder.AppendLine(@"declare @RGFDLRGettingQueryId nvarchar(max) set @RGFDLRGettingQueryId=('CYRAREL DTR Getting Query In MR')
declare @RGFDLRFillingQueryId nvarchar(max) set @RGFDLRFillingQueryId =('CYRAREL DTR Filling Query In MR')
declare @RGFDLRQtySetoffId nvarchar(max) set @RGFDLRQtySetoffId =('CYRAREL DTR Setoff')

if not exists(select  GettingQueryName from  FusilPendingGettingQuery where GettingQueryName = @RGFDLRGettingQueryId)
Insert into dbo.FusilPendingGettingQuery(GettingQueryName,Query,SPName) Values(@RGFDLRGettingQueryId,'','FSP_CYRAREL_DLRGettingQueryInMR')

if not exists(select  FillingQueryName from  FusilPendingFillingQuery where FillingQueryName = @RGFDLRFillingQueryId)
Insert into dbo.FusilPendingFillingQuery(FillingQueryName,Query,SPName) Values(@RGFDLRFillingQueryId,'','FSP_CYRAREL_DLRFillingQueryInMR')

if not exists(select  PendingSetOffName from  FusilPendingSetoffPostings where PendingSetOffName = @RGFDLRQtySetoffId)
Insert into dbo.FusilPendingSetoffPostings(PendingSetOffName,SetoffValue,SetoffValueTabName) Values(@RGFDLRQtySetoffId,'TotalLots','H3')

if not exists(select  MenuItemId from  FusilPendingsSetoff where MenuItemId IN(8276) and GettingQueryName = @RGFDLRGettingQueryId)
Insert into dbo.FusilPendingsSetoff(MenuItemId,PendingTypeId,TabName,GettingQueryName,FillingQueryName,ButtonName,PendingSetOffName,SetoffTabId,ComponentName,RequiredSingleSelection,DoNotFillBody) 
Values(8276,1988270,'H1',@RGFDLRGettingQueryId,@RGFDLRFillingQueryId,'Get Pending DTR',@RGFDLRQtySetoffId,1,'CYRAREL Pendings Component',1,1)");

                            // This setoff name ends in "In PVWI" so it does not collide with the
                            // 'CYRAREL DTR Setoff' row above. That matters because setoff postings are
                            // looked up by name alone.
                            builder.AppendLine(@"declare @RGFDLRPVGettingQueryId nvarchar(max) set @RGFDLRPVGettingQueryId=('CYRAREL DTR Getting Query In PVWI')
declare @RGFDLRPVFillingQueryId nvarchar(max) set @RGFDLRPVFillingQueryId =('CYRAREL DTR Filling Query In PVWI')
declare @RGFDLRPVQtySetoffId nvarchar(max) set @RGFDLRPVQtySetoffId =('CYRAREL DTR Setoff In PVWI')

if not exists(select  GettingQueryName from  FusilPendingGettingQuery where GettingQueryName = @RGFDLRPVGettingQueryId)
Insert into dbo.FusilPendingGettingQuery(GettingQueryName,Query,SPName) Values(@RGFDLRPVGettingQueryId,'','FSP_CYRAREL_DLRGettingQueryInPVWI')

if not exists(select  FillingQueryName from  FusilPendingFillingQuery where FillingQueryName = @RGFDLRPVFillingQueryId)
Insert into dbo.FusilPendingFillingQuery(FillingQueryName,Query,SPName) Values(@RGFDLRPVFillingQueryId,'','FSP_CYRAREL_DLRFillingQueryInPVWI')

if not exists(select  PendingSetOffName from  FusilPendingSetoffPostings where PendingSetOffName = @RGFDLRPVQtySetoffId)
Insert into dbo.FusilPendingSetoffPostings(PendingSetOffName,SetoffValue,SetoffValueTabName) Values(@RGFDLRPVQtySetoffId,'TotalLots','H3')

if not exists(select  MenuItemId from  FusilPendingsSetoff where MenuItemId IN(8272) and GettingQueryName = @RGFDLRPVGettingQueryId)
Insert into dbo.FusilPendingsSetoff(MenuItemId,PendingTypeId,TabName,GettingQueryName,FillingQueryName,ButtonName,PendingSetOffName,SetoffTabId,ComponentName,RequiredSingleSelection,DoNotFillBody) 
Values(8272,1988271,'H1',@RGFDLRPVGettingQueryId,@RGFDLRPVFillingQueryId,'Get Pending DTR For PV',@RGFDLRPVQtySetoffId,1,'CYRAREL Pendings Component',1,1)");

                            #endregion

                            #region Metadata colleaction
                            // This block holds screen field metadata for menu items 8271, 8273,
                            // 8275 and 8276, with an explicit column list, so column order in the
                            // table does not matter here. Position numbering starts at 1 for each
                            // menu item and has no gaps: 8271 runs 1–18, 8273 runs 1–19
                            // (PVWITransId at 16), 8275 runs 1–21 (three linked-transaction ids at
                            // 16–18), and 8276 runs 1–50. Adding a field mid-list means
                            // renumbering every later position for that menu item. Address 'H'
                            // marks header fields and 'B1' marks body fields; only 8276 has body
                            // fields. JoinClause is 1 only on 8276's currency, exchange rate,
                            // agent and transporter rows. No row is guarded, so reruns duplicate
                            // the whole set.
                            builder.AppendLine(@"Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8271,'Date','','FHeader','Date','H',0,'Date',1,0)
Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8271,'BranchId','Branch','FHeader','BranchId','H',1101,'String',2,0)
Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8271,'LocationId','Location','CYRARELHeader','LocationId','H',1102,'String',3,0)
Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8271,'BinId','Storage Bin','CYRARELHeader','BinId','H',1147,'String',4,0)
Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8271,'AccountId','Party','FHeader','AccountId','H',1004,'String',5,0)
Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8271,'AgentId','Agent','FI_Trans_AgentTransporter','AgentId','H',1181,'String',6,0)
Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8271,'TransporterId','Transporter','FI_Trans_AgentTransporter','TransporterId','H',1182,'String',7,0)
Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8271,'HamaliId','Hamali','FI_Trans_CYRAREL_TRHeader','HamaliId','H',1161,'String',8,0)
Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8271,'VehicleNo','','FI_Trans_CYRAREL_TRHeader','VehicleNo','H',0,'String',9,0)
Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8271,'Driver','','FI_Trans_CYRAREL_TRHeader','Driver','H',0,'String',10,0)
Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8271,'VoucherTypeId','Voucher Type','FHeader','VoucherTypeId','H',1105,'String',11,0)
Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8271,'ExecutiveId','Executive','FHeader','ExecutiveId','H',1106,'String',12,0)
Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8271,'RefBillNo','Ref Bill No','FHeader','RefBillNo','H',0,'String',13,0)
Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8271,'RefBillDate','Ref Bill Date','FHeader','RefBillDate','H',0,'Date',14,0)
Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8271,'Remarks','Remarks','FHeader','Remarks','H',0,'String',15,0)
Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8271,'LRNo','LR No','FI_Trans_CYRAREL_TRHeader','LRNo','H',0,'String',16,0)
Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8271,'TotalLots','Total Lots','FI_Trans_CYRAREL_TRHeader','TotalLots','H',0,'Int',17,0)
Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8271,'TotalQty','Total Qty','FI_Trans_CYRAREL_TRHeader','TotalQty','H',0,'Qty',18,0)
Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8273,'Date','','FHeader','Date','H',0,'Date',1,0)
Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8273,'BranchId','Branch','FHeader','BranchId','H',1101,'String',2,0)
Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8273,'LocationId','Location','CYRARELHeader','LocationId','H',1102,'String',3,0)
Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8273,'BinId','Storage Bin','CYRARELHeader','BinId','H',1147,'String',4,0)
Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8273,'AccountId','Party','FHeader','AccountId','H',1004,'String',5,0)
Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8273,'AgentId','Agent','FI_Trans_AgentTransporter','AgentId','H',1181,'String',6,0)
Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8273,'TransporterId','Transporter','FI_Trans_AgentTransporter','TransporterId','H',1182,'String',7,0)
Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8273,'HamaliId','Hamali','FI_Trans_CYRAREL_TRHeader','HamaliId','H',1161,'String',8,0)
Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8273,'VehicleNo','','FI_Trans_CYRAREL_TRHeader','VehicleNo','H',0,'String',9,0)
Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8273,'Driver','','FI_Trans_CYRAREL_TRHeader','Driver','H',0,'String',10,0)
Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8273,'VoucherTypeId','Voucher Type','FHeader','VoucherTypeId','H',1105,'String',11,0)
Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8273,'ExecutiveId','Executive','FHeader','ExecutiveId','H',1106,'String',12,0)
Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8273,'RefBillNo','Ref Bill No','FHeader','RefBillNo','H',0,'String',13,0)
Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8273,'RefBillDate','Ref Bill Date','FHeader','RefBillDate','H',0,'Date',14,0)
Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8273,'Remarks','Remarks','FHeader','Remarks','H',0,'String',15,0)
Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8273,'PVWITransId','','FI_Trans_CYRAREL_TRLinkedData','PVWITransId','H',0,'String',16,0)
Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8273,'LRNo','LR No','FI_Trans_CYRAREL_TRHeader','LRNo','H',0,'String',17,0)
Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8273,'TotalLots','Total Lots','FI_Trans_CYRAREL_TRHeader','TotalLots','H',0,'Int',18,0)
Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8273,'TotalQty','Total Qty','FI_Trans_CYRAREL_TRHeader','TotalQty','H',0,'Qty',19,0)
Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8275,'Date','','FHeader','Date','H',0,'Date',1,0)
Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8275,'BranchId','Branch','FHeader','BranchId','H',1101,'String',2,0)
Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8275,'LocationId','Location','CYRARELHeader','LocationId','H',1102,'String',3,0)
Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8275,'BinId','Storage Bin','CYRARELHeader','BinId','H',1147,'String',4,0)
Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8275,'AccountId','Party','FHeader','AccountId','H',1004,'String',5,0)
Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8275,'AgentId','Agent','FI_Trans_AgentTransporter','AgentId','H',1181,'String',6,0)
Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8275,'TransporterId','Transporter','FI_Trans_AgentTransporter','TransporterId','H',1182,'String',7,0)
Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8275,'HamaliId','Hamali','FI_Trans_CYRAREL_TRHeader','HamaliId','H',1161,'String',8,0)
Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8275,'VehicleNo','','FI_Trans_CYRAREL_TRHeader','VehicleNo','H',0,'String',9,0)
Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8275,'Driver','','FI_Trans_CYRAREL_TRHeader','Driver','H',0,'String',10,0)
Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8275,'VoucherTypeId','Voucher Type','FHeader','VoucherTypeId','H',1105,'String',11,0)
Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8275,'ExecutiveId','Executive','FHeader','ExecutiveId','H',1106,'String',12,0)
Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8275,'RefBillNo','Ref Bill No','FHeader','RefBillNo','H',0,'String',13,0)
Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8275,'RefBillDate','Ref Bill Date','FHeader','RefBillDate','H',0,'Date',14,0)
Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8275,'Remarks','Remarks','FHeader','Remarks','H',0,'String',15,0)
Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8275,'PVWITransId','','FI_Trans_CYRAREL_TRLinkedData','PVWITransId','H',0,'String',16,0)
Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8275,'LRTransId','','FI_Trans_CYRAREL_TRLinkedData','LRTransId','H',0,'String',17,0)
Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8275,'LRATransId','','FI_Trans_CYRAREL_TRLinkedData','LRATransId','H',0,'String',18,0)
Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8275,'LRNo','LR No','FI_Trans_CYRAREL_TRHeader','LRNo','H',0,'String',19,0)
Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8275,'TotalLots','Total Lots','FI_Trans_CYRAREL_TRHeader','TotalLots','H',0,'Int',20,0)
Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8275,'TotalQty','Total Qty','FI_Trans_CYRAREL_TRHeader','TotalQty','H',0,'Qty',21,0)
Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8276,'Date','','FHeader','Date','H',0,'Date',1,0)
Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8276,'BranchId','Branch','FHeader','BranchId','H',1101,'String',2,0)
Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8276,'LocationId','Location','CYRARELHeader','LocationId','H',1102,'String',3,0)
Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8276,'BinId','Storage Bin','CYRARELHeader','BinId','H',1147,'String',4,0)
Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8276,'AccountId','Party','FHeader','AccountId','H',1004,'String',5,0)
Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8276,'CurrencyId','Currency','FMultiCurrency','CurrencyId','H',1187,'String',6,1)
Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8276,'ExchangeRate','Exchange Rate','FMultiCurrency','ExchangeRate','H',0,'Rate',7,1)
Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8276,'ContraAccId','Purchase A/C','FHeader','ContraAccId','H',1008,'String',8,0)
Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8276,'CGSTAccId','CGST A/C','FSecHeader','CGSTAccId','H',113,'String',9,0)
Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8276,'SGSTAccId','SGST A/C','FSecHeader','SGSTAccId','H',113,'String',10,0)
Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8276,'IGSTAccId','IGST A/C','FSecHeader','IGSTAccId','H',113,'String',11,0)
Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8276,'RoundoffAccId','Roundoff A/C','FSecHeader','RoundoffAccId','H',112,'String',12,0)
Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8276,'AgentId','Agent','FI_Trans_AgentTransporter','AgentId','H',1181,'String',13,1)
Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8276,'TransporterId','Transporter','FI_Trans_AgentTransporter','TransporterId','H',1182,'String',14,1)
Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8276,'TaxClassId','Tax Class','FHeader','TaxClassId','H',1107,'String',15,0)
Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8276,'PriceListId','Price List','CYRARELHeader','PriceListId','H',1104,'String',16,0)
Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8276,'BarcodePolicyId','Barcode Policy','CYRARELHeader','BarcodePolicyId','H',1685,'String',17,0)
Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8276,'VoucherTypeId','Voucher Type','FHeader','VoucherTypeId','H',1105,'String',18,0)
Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8276,'ExecutiveId','Executive','FHeader','ExecutiveId','H',1106,'String',19,0)
Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8276,'RefBillNo','Ref Bill No','FHeader','RefBillNo','H',0,'String',20,0)
Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8276,'RefBillDate','Ref Bill Date','FHeader','RefBillDate','H',0,'Date',21,0)
Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8276,'Remarks','Remarks','FHeader','Remarks','H',0,'String',22,0)
Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8276,'BVBfrRoundoff','BV Bfr Roundoff','FSecHeader','BVBfrRoundoff','H',0,'Amount',23,0)
Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8276,'RoundoffTypeId','Roundoff Type','FSecHeader','RoundoffTypeId','H',1960,'String',24,0)
Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8276,'RoundoffAmt','Roundoff','FSecHeader','RoundoffAmt','H',0,'Amount',25,0)
Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8276,'Inclusive','','FSecHeader','Inclusive','H',0,'bool',26,0)
Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8276,'ProductId','Product','FI_Trans_CYRAREL_Products','ProductId','B1',1119,'String',27,0)
Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8276,'Qty','','FI_Trans_CYRAREL_Products','Qty','B1',0,'Qty',28,0)
Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8276,'Rate','','FI_Trans_CYRAREL_Products','Rate','B1',0,'Rate',29,0)
Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8276,'Gross','Gross','FI_Trans_CYRAREL_Products','Gross','B1',0,'Amount',30,0)
Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8276,'DiscRate','Disc Rate','FI_Trans_CYRAREL_Products','DiscRate','B1',0,'Rate',31,0)
Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8276,'Disc','','FI_Trans_CYRAREL_Products','Disc','B1',0,'Amount',32,0)
Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8276,'AddlDiscRate','Addl DiscRate','FI_Trans_CYRAREL_Products','AddlDiscRate','B1',0,'Rate',33,0)
Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8276,'AddlDisc','','FI_Trans_CYRAREL_Products','AddlDisc','B1',0,'Amount',34,0)
Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8276,'MRP','','FI_Trans_CYRAREL_Products','MRP','B1',0,'Amount',35,0)
Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8276,'GMD','','FI_Trans_CYRAREL_Products','GMD','B1',0,'Amount',36,0)
Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8276,'AV','','FI_Trans_CYRAREL_Products','AV','B1',0,'Amount',37,0)
Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8276,'CGSTRate','','FI_Trans_CYRAREL_Products','CGSTRate','B1',0,'Rate',38,0)
Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8276,'CGST','','FI_Trans_CYRAREL_Products','CGST','B1',0,'Amount',39,0)
Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8276,'SGSTRate','','FI_Trans_CYRAREL_Products','SGSTRate','B1',0,'Rate',40,0)
Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8276,'SGST','','FI_Trans_CYRAREL_Products','SGST','B1',0,'Amount',41,0)
Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8276,'IGSTRate','','FI_Trans_CYRAREL_Products','IGSTRate','B1',0,'Rate',42,0)
Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8276,'IGST','','FI_Trans_CYRAREL_Products','IGST','B1',0,'Amount',43,0)
Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8276,'Net','','FI_Trans_CYRAREL_Products','Net','B1',0,'Amount',44,0)
Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8276,'Barcodes','','FI_Trans_CYRAREL_Products','Barcodes','B1',122,'String',45,0)
Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8276,'DetailedBarcodes','','FI_Trans_CYRAREL_Products','Barcodes','B1',123,'String',46,0)
Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8276,'Narration','','FI_Trans_CYRAREL_Products','Narration','B1',0,'String',47,0)
Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8276,'LRNo','LR No','FI_Trans_CYRAREL_TRHeader','LRNo','H',0,'String',48,0)
Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8276,'TotalLots','Total Lots','FI_Trans_CYRAREL_TRHeader','TotalLots','H',0,'Int',49,0)
Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8276,'TotalQty','Total Qty','FI_Trans_CYRAREL_TRHeader','TotalQty','H',0,'Qty',50,0)");
                            #endregion

                            // Each pair links one CYRAREL menu item to a report id, by position in the
                            // value list. There is no existence check.
                            builder.AppendLine(@"Insert into dbo.FusilTransactionToReport Values (8271,14682),(8272,14683),(8273,14684),(8275,14685),(8276,14686)");
                        }
                        // The break ends the CYRAREL case so that it never runs into Production.
                        break;
                    // The Production case appends only one statement and does not depend on
                    // anything the goods-receipt block declares or creates. It works the same
                    // whether that block appears before it, after it, or not at all.
                    case GALBEVIKModule.Production:
                        {
                            // This is a positional insert, so the values follow the table's column
                            // order, matching the goods-receipt ext-view rows. It registers menu
                            // item 8507 under tab H2 with the Production close-pending filling
                            // procedure. There is no existence check, so each run of the script
                            // adds another row.
                            builder.AppendLine(@" Insert into dbo.FusilTransExtViewData Values
 (8507,0,'H2','','FSP_Production_ClosePendingIdFillingAtExtView','ERP Production Pendings Component')");
                        }
                        // C# does not allow one case to fall into the next, so this break is
                        // needed to close the Production case.
                        break;
                }
            }

            // The result is only text; nothing runs against a database here. AppendLine ends each
            // literal with a line break, so the last statement of one block and the first of the
            // next are never joined on the same line. The caller receives every selected module's
            // SQL as a single batch.
            return builder.ToString();
        }
    }
}
