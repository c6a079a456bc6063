/*
 * Assembles a T-SQL script as text, with one block per module name in the input list, and returns
 * it without touching a database. Each module block fills FI_Trans_GSTHeader and
 * FI_Trans_GSTProducts from existing voucher, header and line tables. It does this once for a
 * purchase menu set (TransType 1) and once for a return menu set (TransType 4). The CYRAREL block
 * also registers extension views, pending-setoff tools, a settlement button and a vendor backfill
 * in the Landevel configuration tables. One TaxClassId update goes after all module blocks, so it
 * sees every header row inserted earlier in the script.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Data.SqlClient;

using WelneTor;

using CalroVio.Helpers;
using CalroVio.Enums;

using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System.Xaml;

namespace ReleaseUpdateLib.Helpers
{
    public partial struct ModuleWiseProceduresHelper
    {
        /// <summary>
        /// Turns each entry of moduleList into an enum value through _eth and appends that module's
        /// SQL. The result is only text, so the caller decides how and when it runs. An empty list
        /// yields a script holding just the final TaxClassId update. A name that maps to none of
        /// the five handled modules adds nothing. Listing the same module twice appends its block
        /// twice, which repeats its temp-table names within one script.
        /// </summary>
        private string AlterProcedures2229(List<string> moduleList)
        {
            // AppendLine ends every block with a line break, so the last statement of one block
            // and the first statement of the next never share a line.
            StringBuilder cmdString = new StringBuilder();

            // Blocks appear in the script in the same order as the module names. Each module uses
            // its own temp-table names (#tempAccPVMenu, #tempFMCGPVMenu and so on), so blocks for
            // different modules can sit in one script without two select-into statements naming
            // the same table.
            for (int x = 0; x < moduleList.Count; x++)
            {

                // The switch has no default branch, so a description that maps to any other enum
                // value is skipped without a message.
                switch (_eth.GetFIModuleEnumByDescription(moduleList[x]))
                {
                    // Acc takes product lines from FProducts for both the purchase menu set and
                    // the return menu set.
                    case GALBEVIKModule.Acc:   

                        // Every module block follows this pattern. dbo.GetMultiMenuItemIds expands
                        // the comma-separated id list into a temp table. Header rows are then
                        // copied from Voucher inner-joined to FHeader and FSecHeader, so a voucher
                        // lacking either header row gets no GST header. Product lines go in with
                        // IsCDTab 0. Charge and deduction lines go in with IsCDTab 1, with
                        // AccountId stored as ProductId, Qty forced to 0 and Charges used as
                        // Amount. The second half repeats all of this for the return list, writing
                        // TransType 4 instead of 1.
                        cmdString.AppendLine(@"select MenuItemId into #tempAccPVMenu From dbo.GetMultiMenuItemIds('8089,8090') 

Insert into dbo.FI_Trans_GSTHeader(TransId,Date,BranchId,AccountId,VS,VN,RefBillNo,RefBillDate,BVBfrRoundoff,RoundoffAmt,TransType)
select a.TransId,b.Date,b.BranchId,b.AccountId,a.VS,a.VN,b.RefBillNo,b.RefBillDate,c.BVBfrRoundoff,c.RoundoffAmt,1 as TransType
from dbo.Voucher a
join dbo.FHeader b on a.TransId = b.TransId
join dbo.FSecHeader c on a.TransId = c.TransId
where a.MenuItemId in (select MenuItemId from #tempAccPVMenu)

Insert into dbo.FI_Trans_GSTProducts(TransId,RNo,ProductId,Qty,Amount,AV,CGSTRate,SGSTRate,IGSTRate,IsCDTab)
select a.TransId,a.RNo,a.ProductId,a.Qty,a.Rate as Amount,a.AV,a.CGSTRate,a.SGSTRate,a.IGSTRate,0 as IsCDTab 
from dbo.FProducts a 
join dbo.Voucher v on a.TransId =v.TransId
where v.MenuItemId in (select MenuItemId from #tempAccPVMenu)

Insert into dbo.FI_Trans_GSTProducts(TransId,RNo,ProductId,Qty,Amount,AV,CGSTRate,SGSTRate,IGSTRate,IsCDTab)
select a.TransId,a.RNo,a.AccountId as ProductId,0 as Qty,a.Charges as Amount,a.AV,a.CGSTRate,a.SGSTRate,a.IGSTRate,1 as IsCDTab 
from dbo.FChargesDeductions a 
join dbo.Voucher v on a.TransId =v.TransId
where v.MenuItemId in (select MenuItemId from #tempAccPVMenu)

select MenuItemId into #tempAccPRMenu From dbo.GetMultiMenuItemIds('8096')

 Insert into dbo.FI_Trans_GSTHeader(TransId,Date,BranchId,AccountId,VS,VN,RefBillNo,RefBillDate,BVBfrRoundoff,RoundoffAmt,TransType)
 select a.TransId,b.Date,b.BranchId,b.AccountId,a.VS,a.VN,b.RefBillNo,b.RefBillDate,c.BVBfrRoundoff,c.RoundoffAmt,4 as TransType
 from dbo.Voucher a
 join dbo.FHeader b on a.TransId = b.TransId
 join dbo.FSecHeader c on a.TransId = c.TransId
 where a.MenuItemId in (select MenuItemId from #tempAccPRMenu)

 Insert into dbo.FI_Trans_GSTProducts(TransId,RNo,ProductId,Qty,Amount,AV,CGSTRate,SGSTRate,IGSTRate,IsCDTab)
 select a.TransId,a.RNo,a.ProductId,a.Qty,a.Rate as Amount,a.AV,a.CGSTRate,a.SGSTRate,a.IGSTRate,0 as IsCDTab 
 from dbo.FProducts a 
 join dbo.Voucher v on a.TransId =v.TransId
 where v.MenuItemId in (select MenuItemId from #tempAccPRMenu)

 Insert into dbo.FI_Trans_GSTProducts(TransId,RNo,ProductId,Qty,Amount,AV,CGSTRate,SGSTRate,IGSTRate,IsCDTab)
 select a.TransId,a.RNo,a.AccountId as ProductId,0 as Qty,a.Charges as Amount,a.AV,a.CGSTRate,a.SGSTRate,a.IGSTRate,1 as IsCDTab 
 from dbo.FChargesDeductions a 
 join dbo.Voucher v on a.TransId =v.TransId
 where v.MenuItemId in (select MenuItemId from #tempAccPRMenu)");

                        break;
                    // Auto follows the Acc pattern; only the product-line source and the cess
                    // column differ.
                    case GALBEVIKModule.Aut:
                       
                        // Product lines come from FI_Trans_ASM_Products, with VehicleModelId
                        // written into the ProductId column and CessRate carried into the extra
                        // CessRate column. The charge-line inserts list no cess column, so those
                        // rows get whatever the table gives an omitted column.
                        cmdString.AppendLine(@"select MenuItemId into #tempAutoPVMenu From dbo.GetMultiMenuItemIds('2909,2910')

Insert into dbo.FI_Trans_GSTHeader(TransId,Date,BranchId,AccountId,VS,VN,RefBillNo,RefBillDate,BVBfrRoundoff,RoundoffAmt,TransType)
select a.TransId,b.Date,b.BranchId,b.AccountId,a.VS,a.VN,b.RefBillNo,b.RefBillDate,c.BVBfrRoundoff,c.RoundoffAmt,1 as TransType
from dbo.Voucher a
join dbo.FHeader b on a.TransId = b.TransId
join dbo.FSecHeader c on a.TransId = c.TransId
where a.MenuItemId in (select MenuItemId from #tempAutoPVMenu)

Insert into dbo.FI_Trans_GSTProducts(TransId,RNo,ProductId,Qty,Amount,AV,CGSTRate,SGSTRate,IGSTRate,IsCDTab,CessRate)
select a.TransId,a.RNo,a.VehicleModelId as ProductId,a.Qty as Qty,a.Rate as Amount,a.AV,a.CGSTRate,a.SGSTRate,a.IGSTRate,0 as IsCDTab,a.CessRate as CessRate
from dbo.FI_Trans_ASM_Products a 
join dbo.Voucher v on a.TransId =v.TransId
where v.MenuItemId in (select MenuItemId from #tempAutoPVMenu)

Insert into dbo.FI_Trans_GSTProducts(TransId,RNo,ProductId,Qty,Amount,AV,CGSTRate,SGSTRate,IGSTRate,IsCDTab)
select a.TransId,a.RNo,a.AccountId as ProductId,0 as Qty,a.Charges as Amount,a.AV,a.CGSTRate,a.SGSTRate,a.IGSTRate,1 as IsCDTab 
from dbo.FChargesDeductions a 
join dbo.Voucher v on a.TransId =v.TransId
where v.MenuItemId in (select MenuItemId from #tempAutoPVMenu)

select MenuItemId into #tempAutoPRMenu From dbo.GetMultiMenuItemIds('2916')

 Insert into dbo.FI_Trans_GSTHeader(TransId,Date,BranchId,AccountId,VS,VN,RefBillNo,RefBillDate,BVBfrRoundoff,RoundoffAmt,TransType)
 select a.TransId,b.Date,b.BranchId,b.AccountId,a.VS,a.VN,b.RefBillNo,b.RefBillDate,c.BVBfrRoundoff,c.RoundoffAmt,4 as TransType
 from dbo.Voucher a
 join dbo.FHeader b on a.TransId = b.TransId
 join dbo.FSecHeader c on a.TransId = c.TransId
 where a.MenuItemId in (select MenuItemId from #tempAutoPRMenu)

 Insert into dbo.FI_Trans_GSTProducts(TransId,RNo,ProductId,Qty,Amount,AV,CGSTRate,SGSTRate,IGSTRate,IsCDTab,CessRate)
 select a.TransId,a.RNo,a.VehicleModelId as ProductId,a.Qty as Qty,a.Rate as Amount,a.AV,a.CGSTRate,a.SGSTRate,a.IGSTRate,0 as IsCDTab,a.CessRate as CessRate
 from dbo.FI_Trans_ASM_Products a 
 join dbo.Voucher v on a.TransId =v.TransId
 where v.MenuItemId in (select MenuItemId from #tempAutoPRMenu)

 Insert into dbo.FI_Trans_GSTProducts(TransId,RNo,ProductId,Qty,Amount,AV,CGSTRate,SGSTRate,IGSTRate,IsCDTab)
 select a.TransId,a.RNo,a.AccountId as ProductId,0 as Qty,a.Charges as Amount,a.AV,a.CGSTRate,a.SGSTRate,a.IGSTRate,1 as IsCDTab 
 from dbo.FChargesDeductions a 
 join dbo.Voucher v on a.TransId =v.TransId
 where v.MenuItemId in (select MenuItemId from #tempAutoPRMenu)");

                        break;
                    // CYRAREL appends, in order: the GST copy, five extension-view rows, the
                    // proforma setoff setup, the card and UPI settlement button with its two
                    // extension views, the vendor backfill, and the pending-deliveries setoff.
                    case GALBEVIKModule.CYRAREL:

                        // The purchase part reads lines from FI_Trans_CYRAREL_Products, but the return
                        // part reads lines from FProducts, so return lines come from a different
                        // source table than purchase lines in this module.
                        cmdString.AppendLine(@"select MenuItemId into #tempRGFPVMenu1 From dbo.GetMultiMenuItemIds('8289,8290') 

Insert into dbo.FI_Trans_GSTHeader(TransId,Date,BranchId,AccountId,VS,VN,RefBillNo,RefBillDate,BVBfrRoundoff,RoundoffAmt,TransType)
select a.TransId,b.Date,b.BranchId,b.AccountId,a.VS,a.VN,b.RefBillNo,b.RefBillDate,c.BVBfrRoundoff,c.RoundoffAmt,1 as TransType
from dbo.Voucher a
join dbo.FHeader b on a.TransId = b.TransId
join dbo.FSecHeader c on a.TransId = c.TransId
where a.MenuItemId in (select MenuItemId from #tempRGFPVMenu1)

Insert into dbo.FI_Trans_GSTProducts(TransId,RNo,ProductId,Qty,Amount,AV,CGSTRate,SGSTRate,IGSTRate,IsCDTab)
select a.TransId,a.RNo,a.ProductId,a.Qty,a.Rate as Amount,a.AV,a.CGSTRate,a.SGSTRate,a.IGSTRate,0 as IsCDTab 
from dbo.FI_Trans_CYRAREL_Products a 
join dbo.Voucher v on a.TransId =v.TransId
where v.MenuItemId in (select MenuItemId from #tempRGFPVMenu1)

Insert into dbo.FI_Trans_GSTProducts(TransId,RNo,ProductId,Qty,Amount,AV,CGSTRate,SGSTRate,IGSTRate,IsCDTab)
select a.TransId,a.RNo,a.AccountId as ProductId,0 as Qty,a.Charges as Amount,a.AV,a.CGSTRate,a.SGSTRate,a.IGSTRate,1 as IsCDTab 
from dbo.FChargesDeductions a 
join dbo.Voucher v on a.TransId =v.TransId
where v.MenuItemId in (select MenuItemId from #tempRGFPVMenu1)

select MenuItemId into #tempRGFPRMenu1 From dbo.GetMultiMenuItemIds('8296')

 Insert into dbo.FI_Trans_GSTHeader(TransId,Date,BranchId,AccountId,VS,VN,RefBillNo,RefBillDate,BVBfrRoundoff,RoundoffAmt,TransType)
 select a.TransId,b.Date,b.BranchId,b.AccountId,a.VS,a.VN,b.RefBillNo,b.RefBillDate,c.BVBfrRoundoff,c.RoundoffAmt,4 as TransType
 from dbo.Voucher a
 join dbo.FHeader b on a.TransId = b.TransId
 join dbo.FSecHeader c on a.TransId = c.TransId
 where a.MenuItemId in (select MenuItemId from #tempRGFPRMenu1)

 Insert into dbo.FI_Trans_GSTProducts(TransId,RNo,ProductId,Qty,Amount,AV,CGSTRate,SGSTRate,IGSTRate,IsCDTab)
 select a.TransId,a.RNo,a.ProductId,a.Qty,a.Rate as Amount,a.AV,a.CGSTRate,a.SGSTRate,a.IGSTRate,0 as IsCDTab 
 from dbo.FProducts a 
 join dbo.Voucher v on a.TransId =v.TransId
 where v.MenuItemId in (select MenuItemId from #tempRGFPRMenu1)

 Insert into dbo.FI_Trans_GSTProducts(TransId,RNo,ProductId,Qty,Amount,AV,CGSTRate,SGSTRate,IGSTRate,IsCDTab)
 select a.TransId,a.RNo,a.AccountId as ProductId,0 as Qty,a.Charges as Amount,a.AV,a.CGSTRate,a.SGSTRate,a.IGSTRate,1 as IsCDTab 
 from dbo.FChargesDeductions a 
 join dbo.Voucher v on a.TransId =v.TransId
 where v.MenuItemId in (select MenuItemId from #tempRGFPRMenu1)");

                        // Each row binds a menu item's B1 tab to a stored procedure by name and
                        // leaves Query empty. Menu items 8329, 8330, 8336 and 8296 share the
                        // exchange-quantity procedure. 8296 is also the return list used in the
                        // GST copy above.
                        cmdString.AppendLine(@"Insert into dbo.LandevelTransExtViewData (MenuItemId,OtherTabId,TabName,Query,SPName) Values (8329,0,'B1','','FSP_CYRAREL_ExchangeQtyFillingAtExtView')");
                        cmdString.AppendLine(@"Insert into dbo.LandevelTransExtViewData (MenuItemId,OtherTabId,TabName,Query,SPName) Values (8330,0,'B1','','FSP_CYRAREL_ExchangeQtyFillingAtExtView')");
                        cmdString.AppendLine(@"Insert into dbo.LandevelTransExtViewData (MenuItemId,OtherTabId,TabName,Query,SPName) Values (8336,0,'B1','','FSP_CYRAREL_ExchangeQtyFillingAtExtView')");
                        cmdString.AppendLine(@"Insert into dbo.LandevelTransExtViewData (MenuItemId,OtherTabId,TabName,Query,SPName) Values (8296,0,'B1','','FSP_CYRAREL_ExchangeQtyFillingAtExtView')");
                        // Menu item 8331 gets a different procedure. The same menu item is the
                        // target of the pending-deliveries setoff appended at the end of this
                        // block.
                        cmdString.AppendLine(@"Insert into dbo.LandevelTransExtViewData (MenuItemId,OtherTabId,TabName,Query,SPName) Values (8331,0,'B1','','FSP_CYRAREL_PendingIdFillingAtExtView')");
                        // Each pending-setoff row is guarded by "if not exists", so re-running
                        // this block does not duplicate the getting, filling, posting or setoff
                        // rows; the three LandevelToolMst inserts above have no such guard and
                        // will fail or duplicate on a second run. The tool ids 689, 690 and 700
                        // must match the ids declared below, because the setoff row links to them.
                        cmdString.AppendLine(@"Insert into dbo.LandevelToolMst(Id,Name,TypeId) Values(689,'CYRAREL PS Getting Query',202)
Insert into dbo.LandevelToolMst(Id,Name,TypeId) Values(690,'CYRAREL PS Filling Query',203)
Insert into dbo.LandevelToolMst(Id,Name,TypeId) Values(700,'CYRAREL PS Qty Setoff',204)

declare @cyrarelPSGettingQueryId int set @cyrarelPSGettingQueryId=(689)
declare @cyrarelPSFillingQueryId int set @cyrarelPSFillingQueryId =(690)
declare @cyrarelPSQtySetoffId int set @cyrarelPSQtySetoffId =(700)

if not exists(select  GettingQueryId from  LandevelPendingGettingQuery where GettingQueryId = @cyrarelPSGettingQueryId)
Insert into dbo.LandevelPendingGettingQuery(GettingQueryId,Query,SPName) 
Values(@cyrarelPSGettingQueryId,'','FSP_CYRAREL_ProformaSalesGettingQuery')

if not exists(select  FillingQueryId from  LandevelPendingFillingQuery where FillingQueryId = @cyrarelPSFillingQueryId)
Insert into dbo.LandevelPendingFillingQuery(FillingQueryId,Query,SPName) 
Values(@cyrarelPSFillingQueryId,'','FSP_CYRAREL_ProformaSalesFillingQuery')

if not exists(select  PendingSetoffId from  LandevelPendingSetoffPostings where PendingSetoffId = @cyrarelPSQtySetoffId)
Insert into dbo.LandevelPendingSetoffPostings(PendingSetoffId,SetoffValue,SetoffValueTabName) Values(@cyrarelPSQtySetoffId,'Qty','B1')

if not exists(select  MenuItemId from  LandevelPendingsSetoff where MenuItemId IN(8330) and GettingQueryId = @cyrarelPSGettingQueryId)
Insert into dbo.LandevelPendingsSetoff(MenuItemId,PendingTypeId,TabName,GettingQueryId,FillingQueryId,ButtonName,SetoffPostingId,SetoffTabId) 
Values  (8330,2048323,'H1',@cyrarelPSGettingQueryId,@cyrarelPSFillingQueryId,'Get Pending Proforma',@cyrarelPSQtySetoffId,1)");
                        // The ids chain across these six rows. Tool 687 is the button action and
                        // tool 688 is its filling query. LandevelButtonActionData joins action 687
                        // to filling query 688 and fills tab B1. LandevelAssignButtonActionData
                        // places action 687 on tab H1 of menu item 8338 at position 20, width 300.
                        // Changing one id means changing every row that repeats it.
                        cmdString.AppendLine(@"Insert Into dbo.LandevelToolMst(Id,Name,TypeId) values (687,'Get Pending Settlements',206)
Insert Into dbo.LandevelToolMst(Id,Name,TypeId) values (688,'CardAndUPISettlementFillingQuery',205)
Insert Into dbo.LandevelButtonActionProperties(ButtonActionId,TabName,ButtonValidation) values (687,'H1',0)
Insert Into dbo.LandevelButtonFillingQuery(FillingQueryId,Query,SPName) Values (688,'','FSP_CYRAREL_CardAndUPISettlementFillingQuery')
Insert Into dbo.LandevelButtonActionData(ButtonActionId,TabName,FillingQueryId,FillingTabName) values (687,'',688,'B1')
Insert Into dbo.LandevelAssignButtonActionData(MenuItemId,ButtonActionId,TabName,Position,Width) values (8338,687,'H1',20,300)");
                        // Menu item 8338, which carries the button above, gets two extension
                        // views: one on tab B1 and one on tab H1, each naming its own procedure.
                        cmdString.AppendLine(@"Insert Into dbo.LandevelTransExtViewData(MenuItemId,OtherTabId,TabName,Query,SPName) Values (8338,0,'B1','','FSP_CYRAREL_CardAndUPISettlementBodyExtView')
Insert Into dbo.LandevelTransExtViewData(MenuItemId,OtherTabId,TabName,Query,SPName) Values(8338,0,'H1','','FSP_CYRAREL_CardAndUPIHeaderBalExtView')");
                        // Backfills FBAttributes.VendorId from stock-ledger rows. ROW_NUMBER
                        // numbers each barcode's rows by the voucher's menu item id in descending
                        // order, and only RNo 1 is kept, so the row with the highest menu item id
                        // decides the vendor. For example, a barcode with ledger rows under 8241
                        // (account A) and 8290 (account B) gets VendorId B. Among rows sharing the
                        // top menu item id, the ordering does not fix which one wins. Barcodes
                        // with no matching row keep their VendorId. The temp table is dropped so
                        // its name is free afterwards.
                        cmdString.AppendLine(@"select a.BarcodeId ,h.AccountId as AccountId ,
ROW_NUMBER() over(partition by barcodeid  order by v.menuItemId desc) as RNo 
into #vendortempp
from FI_Trans_CYRAREL_StockLedger a
join dbo.FHeader h on a.TransId = h.TransId
join dbo.Voucher v on a.TransId = v.TransId
where BarcodeId in(select BarcodeId from FBAttributes) 
and v.MenuItemId in (select MenuItemId from dbo.GetMultiMenuItemIds('8290,8288,8241') )

UPDATE dbo.FBAttributes 
SET VendorId = t1.AccountId
FROM #vendortempp as t1
WHERE FBAttributes.BarcodeId = t1.BarcodeId and t1.RNo = 1

drop table #vendortempp");
                        // Same structure as the proforma setup, using tools 704 to 706 and menu
                        // item 8331. The setoff row adds RequiredSingleSelection set to 1. It is
                        // skipped when menu 8331 already has a row with getting query 704,
                        // whatever that row's other values are.
                        cmdString.AppendLine(@"Insert into dbo.LandevelToolMst(Id,Name,TypeId) Values(704,'CYRAREL DL Agnst POS Getting',202)
Insert into dbo.LandevelToolMst(Id,Name,TypeId) Values(705,'CYRAREL DL Agnst POS Filling',203)
Insert into dbo.LandevelToolMst(Id,Name,TypeId) Values(706,'CYRAREL DL AG POS Qty Setoff',204)

declare @cyrarelDLAgnstGettingQueryId int set @cyrarelDLAgnstGettingQueryId=(704)
declare @cyrarelDLAgnstFillingQueryId int set @cyrarelDLAgnstFillingQueryId =(705)
declare @cyrarelDDLAgnstQtySetoffId int set @cyrarelDDLAgnstQtySetoffId =(706)

if not exists(select  GettingQueryId from  LandevelPendingGettingQuery where GettingQueryId = @cyrarelDLAgnstGettingQueryId)
Insert into dbo.LandevelPendingGettingQuery(GettingQueryId,Query,SPName) 
Values(@cyrarelDLAgnstGettingQueryId,'','FSP_CYRAREL_DLAgPOSGettingQuery')

if not exists(select  FillingQueryId from  LandevelPendingFillingQuery where FillingQueryId = @cyrarelDLAgnstFillingQueryId)
Insert into dbo.LandevelPendingFillingQuery(FillingQueryId,Query,SPName) 
Values(@cyrarelDLAgnstFillingQueryId,'','FSP_CYRAREL_DLAgPOSFillingQuery')

if not exists(select  PendingSetoffId from  LandevelPendingSetoffPostings where PendingSetoffId = @cyrarelDDLAgnstQtySetoffId)
Insert into dbo.LandevelPendingSetoffPostings(PendingSetoffId,SetoffValue,SetoffValueTabName) Values(@cyrarelDDLAgnstQtySetoffId,'Qty','B1')

if not exists(select  MenuItemId from  LandevelPendingsSetoff where MenuItemId IN(8331) and GettingQueryId = @cyrarelDLAgnstGettingQueryId)
Insert into dbo.LandevelPendingsSetoff(MenuItemId,PendingTypeId,TabName,GettingQueryId,FillingQueryId,ButtonName,SetoffPostingId,SetoffTabId,RequiredSingleSelection) 
Values(8331,2049386,'H1',@cyrarelDLAgnstGettingQueryId,@cyrarelDLAgnstFillingQueryId,'All Branches Pending Deliveries',@cyrarelDDLAgnstQtySetoffId,1,1)");


                        break;
                    // ERP repeats the CYRAREL GST copy with its own menu lists ('8613,8614' for
                    // purchase, '8617' for return) and its own temp tables. It adds no Landevel
                    // configuration.
                    case GALBEVIKModule.ERP:

                        // As in the CYRAREL block, purchase lines come from FI_Trans_CYRAREL_Products and
                        // return lines from FProducts.
                        cmdString.AppendLine(@"select MenuItemId into #tempERPPVMenu From dbo.GetMultiMenuItemIds('8613,8614')

Insert into dbo.FI_Trans_GSTHeader(TransId,Date,BranchId,AccountId,VS,VN,RefBillNo,RefBillDate,BVBfrRoundoff,RoundoffAmt,TransType)
select a.TransId,b.Date,b.BranchId,b.AccountId,a.VS,a.VN,b.RefBillNo,b.RefBillDate,c.BVBfrRoundoff,c.RoundoffAmt,1 as TransType
from dbo.Voucher a
join dbo.FHeader b on a.TransId = b.TransId
join dbo.FSecHeader c on a.TransId = c.TransId
where a.MenuItemId in (select MenuItemId from #tempERPPVMenu)

Insert into dbo.FI_Trans_GSTProducts(TransId,RNo,ProductId,Qty,Amount,AV,CGSTRate,SGSTRate,IGSTRate,IsCDTab)
select a.TransId,a.RNo,a.ProductId,a.Qty,a.Rate as Amount,a.AV,a.CGSTRate,a.SGSTRate,a.IGSTRate,0 as IsCDTab 
from dbo.FI_Trans_CYRAREL_Products a 
join dbo.Voucher v on a.TransId =v.TransId
where v.MenuItemId in (select MenuItemId from #tempERPPVMenu)

Insert into dbo.FI_Trans_GSTProducts(TransId,RNo,ProductId,Qty,Amount,AV,CGSTRate,SGSTRate,IGSTRate,IsCDTab)
select a.TransId,a.RNo,a.AccountId as ProductId,0 as Qty,a.Charges as Amount,a.AV,a.CGSTRate,a.SGSTRate,a.IGSTRate,1 as IsCDTab 
from dbo.FChargesDeductions a 
join dbo.Voucher v on a.TransId =v.TransId
where v.MenuItemId in (select MenuItemId from #tempERPPVMenu)

select MenuItemId into #tempERPPRMenu From dbo.GetMultiMenuItemIds('8617')

 Insert into dbo.FI_Trans_GSTHeader(TransId,Date,BranchId,AccountId,VS,VN,RefBillNo,RefBillDate,BVBfrRoundoff,RoundoffAmt,TransType)
 select a.TransId,b.Date,b.BranchId,b.AccountId,a.VS,a.VN,b.RefBillNo,b.RefBillDate,c.BVBfrRoundoff,c.RoundoffAmt,4 as TransType
 from dbo.Voucher a
 join dbo.FHeader b on a.TransId = b.TransId
 join dbo.FSecHeader c on a.TransId = c.TransId
 where a.MenuItemId in (select MenuItemId from #tempERPPRMenu)
        
 Insert into dbo.FI_Trans_GSTProducts(TransId,RNo,ProductId,Qty,Amount,AV,CGSTRate,SGSTRate,IGSTRate,IsCDTab)
 select a.TransId,a.RNo,a.ProductId,a.Qty,a.Rate as Amount,a.AV,a.CGSTRate,a.SGSTRate,a.IGSTRate,0 as IsCDTab 
 from dbo.FProducts a 
 join dbo.Voucher v on a.TransId =v.TransId
 where v.MenuItemId in (select MenuItemId from #tempERPPRMenu)

 Insert into dbo.FI_Trans_GSTProducts(TransId,RNo,ProductId,Qty,Amount,AV,CGSTRate,SGSTRate,IGSTRate,IsCDTab)
 select a.TransId,a.RNo,a.AccountId as ProductId,0 as Qty,a.Charges as Amount,a.AV,a.CGSTRate,a.SGSTRate,a.IGSTRate,1 as IsCDTab 
 from dbo.FChargesDeductions a 
 join dbo.Voucher v on a.TransId =v.TransId
 where v.MenuItemId in (select MenuItemId from #tempERPPRMenu)");

                        break;
                    // FMCG uses a single menu id on each side: 6216 for purchase and 6220 for
                    // return.
                    case GALBEVIKModule.FMCG:

                        // Product lines are written with Qty and Amount set to 0. AV, the three
                        // rates, CessRate and CessPer1KQty (stored as CessPerThousand) are copied
                        // as they are. Charge lines still carry Charges as Amount, so only their
                        // amounts are filled in for this module.
                        cmdString.AppendLine(@"select MenuItemId into #tempFMCGPVMenu From dbo.GetMultiMenuItemIds('6216')

Insert into dbo.FI_Trans_GSTHeader(TransId,Date,BranchId,AccountId,VS,VN,RefBillNo,RefBillDate,BVBfrRoundoff,RoundoffAmt,TransType)
select a.TransId,b.Date,b.BranchId,b.AccountId,a.VS,a.VN,b.RefBillNo,b.RefBillDate,c.BVBfrRoundoff,c.RoundoffAmt,1 as TransType
from dbo.Voucher a
join dbo.FHeader b on a.TransId = b.TransId
join dbo.FSecHeader c on a.TransId = c.TransId
where a.MenuItemId in (select MenuItemId from #tempFMCGPVMenu)

Insert into dbo.FI_Trans_GSTProducts(TransId,RNo,ProductId,Qty,Amount,AV,CGSTRate,SGSTRate,IGSTRate,IsCDTab,CessRate,CessPerThousand)
select a.TransId,a.RNo,a.ProductId,0 as Qty,0 as Amount,a.AV,a.CGSTRate,a.SGSTRate,a.IGSTRate,0 as IsCDTab,a.CessRate as CessRate,a.CessPer1KQty as CessPerThousand
from dbo.FI_Trans_FMCG_Products a 
join dbo.Voucher v on a.TransId =v.TransId
where v.MenuItemId in (select MenuItemId from #tempFMCGPVMenu)

Insert into dbo.FI_Trans_GSTProducts(TransId,RNo,ProductId,Qty,Amount,AV,CGSTRate,SGSTRate,IGSTRate,IsCDTab)
select a.TransId,a.RNo,a.AccountId as ProductId,0 as Qty,a.Charges as Amount,a.AV,a.CGSTRate,a.SGSTRate,a.IGSTRate,1 as IsCDTab 
from dbo.FChargesDeductions a 
join dbo.Voucher v on a.TransId =v.TransId
where v.MenuItemId in (select MenuItemId from #tempFMCGPVMenu)

select MenuItemId into #tempFMCGPRMenu From dbo.GetMultiMenuItemIds('6220')

 Insert into dbo.FI_Trans_GSTHeader(TransId,Date,BranchId,AccountId,VS,VN,RefBillNo,RefBillDate,BVBfrRoundoff,RoundoffAmt,TransType)
 select a.TransId,b.Date,b.BranchId,b.AccountId,a.VS,a.VN,b.RefBillNo,b.RefBillDate,c.BVBfrRoundoff,c.RoundoffAmt,4 as TransType
 from dbo.Voucher a
 join dbo.FHeader b on a.TransId = b.TransId
 join dbo.FSecHeader c on a.TransId = c.TransId
 where a.MenuItemId in (select MenuItemId from #tempFMCGPRMenu)

 Insert into dbo.FI_Trans_GSTProducts(TransId,RNo,ProductId,Qty,Amount,AV,CGSTRate,SGSTRate,IGSTRate,IsCDTab,CessRate,CessPerThousand)
 select a.TransId,a.RNo,a.ProductId,0 as Qty,0 as Amount,a.AV,a.CGSTRate,a.SGSTRate,a.IGSTRate,0 as IsCDTab,a.CessRate as CessRate,a.CessPer1KQty as CessPerThousand
 from dbo.FI_Trans_FMCG_Products a 
 join dbo.Voucher v on a.TransId =v.TransId
 where v.MenuItemId in (select MenuItemId from #tempFMCGPRMenu)

 Insert into dbo.FI_Trans_GSTProducts(TransId,RNo,ProductId,Qty,Amount,AV,CGSTRate,SGSTRate,IGSTRate,IsCDTab)
 select a.TransId,a.RNo,a.AccountId as ProductId,0 as Qty,a.Charges as Amount,a.AV,a.CGSTRate,a.SGSTRate,a.IGSTRate,1 as IsCDTab 
 from dbo.FChargesDeductions a 
 join dbo.Voucher v on a.TransId =v.TransId
 where v.MenuItemId in (select MenuItemId from #tempFMCGPRMenu)");

                        break;
                }
            }

            // Runs once after every module block and copies FHeader's TaxClassId onto every
            // FI_Trans_GSTHeader row with a matching TransId. This includes header rows that
            // existed before the script, not only the ones inserted here. It must follow the
            // inserts so the new headers are covered. Header rows without a matching FHeader keep
            // their current TaxClassId.
            cmdString.AppendLine(@"UPDATE dbo.FI_Trans_GSTHeader 
SET TaxClassId = t1.TaxClassId
FROM dbo.FHeader as t1
WHERE FI_Trans_GSTHeader.TransId = t1.TransId");

            // The returned text ends with the line break added by the last AppendLine, after the
            // TaxClassId update.
            return cmdString.ToString();
        }
        
    }
}
