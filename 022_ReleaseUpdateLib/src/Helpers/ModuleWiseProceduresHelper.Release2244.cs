/*
 * Builds a SQL script that brings a database up to one release by turning a list of module
 * descriptions into text that callers get back as a single string. For each entry, the description
 * is resolved to a GALBEVIKModule value through _eth, and the matching case appends fixed T-SQL
 * batches to one StringBuilder. Each batch guards its inserts with NOT IN or IF NOT EXISTS checks,
 * so a repeated run skips rows that are already there. Modules with no case here add nothing.
 */
using CalroVio.Enums;
using CalroVio.Helpers;
using System.Collections.Generic;
using System.Text;

namespace ReleaseUpdateLib.Helpers
{
    public partial struct ModuleWiseProceduresHelper
    {
        /// <summary>
        /// Walks moduleList in order and appends each module's script in that same order. An empty
        /// list, or one whose descriptions all resolve to modules without a case, returns an empty
        /// string. A module listed twice has its block appended twice.
        /// </summary>
        private string AlterProcedures2244(List<string> moduleList)
        {
            // One buffer gathers every module's statements. Each AppendLine ends with a line
            // break, so consecutive blocks never run into each other.
            var sqlCmd = new StringBuilder();

            for (int x = 0; x < moduleList.Count; x++)
            {
                // The switch uses only the enum value returned for the description string. Any
                // value other than Sales or Production falls through without appending.
                switch (_eth.GetFIModuleEnumByDescription(moduleList[x]))
                {
                    #region SalesModule
                    // Sales fills the GST header and product tables for vouchers under the menu
                    // items from GetMultiMenuItemIds('2961'), tagged TransType 3. Only vouchers
                    // with Status=0 are taken. The header insert has no column list, so its
                    // fourteen selected values, ending in 0,0, must match the table's column
                    // order.
                    case GALBEVIKModule.Sales:
                        // Product lines are inserted before charge lines, and the order matters.
                        // Qty is CaseQty*CF+PieceQty, so 2 cases of 12 plus 5 pieces gives 29. The
                        // charge insert skips only transactions that already have IsCDTab=1 rows.
                        // That lets a transaction get its charge rows even though its product rows
                        // were just added by the previous statement.
                        sqlCmd.AppendLine
                        (@"select MenuItemId into #tempSIMenu23 From dbo.GetMultiMenuItemIds('2961')

            Insert into dbo.FI_Trans_GSTHeader
            select a.TransId,b.Date,b.BranchId,b.AccountId,a.VS,a.VN,b.RefBillNo,b.RefBillDate,c.BVBfrRoundoff,c.RoundoffAmt,3 as TransType,b.TaxClassId,0,0
            from dbo.Voucher a
            join dbo.FHeader b on a.TransId = b.TransId
            join dbo.FSecHeader c on a.TransId = c.TransId
            where a.MenuItemId in (select MenuItemId from #tempSIMenu23)
			and a.TransId not in (select TransId From dbo.FI_Trans_GSTHeader) and a.Status=0

            Insert into dbo.FI_Trans_GSTProducts 
            select a.TransId,a.RNo,a.ProductId,((CaseQty*CF)+PieceQty) as Qty,a.PieceRate as Amount,a.AV,a.CGSTRate,a.SGSTRate,a.IGSTRate,0 as IsCDTab,CessRate,CessPer1KQty 
            from dbo.FI_Trans_FMCG_Products a 
            join dbo.Voucher v on a.TransId =v.TransId
            where v.MenuItemId in (select MenuItemId from #tempSIMenu23)
			and a.TransId not in (select TransId From dbo.FI_Trans_GSTProducts) and v.Status=0

            Insert into dbo.FI_Trans_GSTProducts 
            select a.TransId,a.RNo,a.AccountId as ProductId,0 as Qty,a.Charges as Amount,a.AV,a.CGSTRate,a.SGSTRate,a.IGSTRate,1 as IsCDTab,0,0 
            from dbo.FChargesDeductions a 
            join dbo.Voucher v on a.TransId =v.TransId
            where v.MenuItemId in (select MenuItemId from #tempSIMenu23)
			and a.TransId not in (select TransId From dbo.FI_Trans_GSTProducts where IsCDTab=1) and v.Status=0
            drop table #tempSIMenu23");
                        break;
                    #endregion
                    #region ProductionModule
                    // Production first rewrites the pending-order setoff configuration for menu
                    // items 6226, 6230 and 6232. It then backfills GST data for four menu groups.
                    case GALBEVIKModule.Production:
                        // Removes the old 'Get Pending Orders' rows tied to 'SO Getting Query' for
                        // the three menu items, which clears the way for the insert in Str3.
                        var Str =
@"delete from dbo.FusilPendingsSetoff where ButtonName = 'Get Pending Orders' and GettingQueryName = 'SO Getting Query' and MenuItemId in (6226,6230,6232)";
                        sqlCmd.AppendLine(Str);
                        // Deletes the 'FMCG SO Qty Setoff' posting that uses PieceQty. This must
                        // run before Str3, whose IF NOT EXISTS check on the same name would
                        // otherwise find this row and skip adding the QtyInBU posting.
                        var Str1 =
@"Delete From dbo.FusilPendingSetoffPostings  where PendingSetOffName='FMCG SO Qty Setoff' and SetoffValue = 'PieceQty'";
                        sqlCmd.AppendLine(Str1);
                        // Adds the report mapping for transaction menu 6232 only when that menu
                        // has no mapping yet, so reruns do not duplicate it.
                        var Str2 =
@"If not exists(select * from dbo.FusilTransactionToReport where TransMenuItemId =  6232)
Begin
Insert Into dbo.FusilTransactionToReport Values (6232,14625)
End";
                        sqlCmd.AppendLine(Str2);
                        // Registers the FMCG SO getting query, filling query and quantity setoff
                        // by name, each only if absent, then links them to the three menu items.
                        // The last check looks for any of the three menus with this getting query.
                        // If even one is present, none of the three rows is inserted.
                        var Str3 =
@"declare @fiFMCGSOGettingQueryId nvarchar(max) set @fiFMCGSOGettingQueryId=('FMCG SO Getting Query')
declare @fiFMCGSOFillingQueryId nvarchar(max) set @fiFMCGSOFillingQueryId =('FMCG SO Filling Query')
declare @fiFMCGSOQtySetoffId nvarchar(max) set @fiFMCGSOQtySetoffId =('FMCG SO Qty Setoff')

if not exists(select  GettingQueryName from  FusilPendingGettingQuery where GettingQueryName = @fiFMCGSOGettingQueryId)
Insert into dbo.FusilPendingGettingQuery(GettingQueryName,Query,SPName) 
Values(@fiFMCGSOGettingQueryId,'','FSP_FMCG_SOGettingQuery')

if not exists(select  FillingQueryName from  FusilPendingFillingQuery where FillingQueryName = @fiFMCGSOFillingQueryId)
Insert into dbo.FusilPendingFillingQuery(FillingQueryName,Query,SPName) 
Values(@fiFMCGSOFillingQueryId,'','FSP_FMCG_SOFillingQuery')

if not exists(select  PendingSetOffName from  FusilPendingSetoffPostings where PendingSetOffName = @fiFMCGSOQtySetoffId)
Insert into dbo.FusilPendingSetoffPostings(PendingSetOffName,SetoffValue,SetoffValueTabName) Values(@fiFMCGSOQtySetoffId,'QtyInBU','B1')

if not exists(select  MenuItemId from  FusilPendingsSetoff where MenuItemId IN(6226,6230,6232) and GettingQueryName =@fiFMCGSOGettingQueryId)
Insert into dbo.FusilPendingsSetoff(MenuItemId,PendingTypeId,TabName,GettingQueryName,FillingQueryName,ButtonName,PendingSetOffName,SetoffTabId,ComponentName) 
Values(6226,2036225,'H1',@fiFMCGSOGettingQueryId,@fiFMCGSOFillingQueryId,'Get Pending Orders',@fiFMCGSOQtySetoffId,1,'FMCG Pendings Component'),
      (6230,2036225,'H1',@fiFMCGSOGettingQueryId,@fiFMCGSOFillingQueryId,'Get Pending Orders',@fiFMCGSOQtySetoffId,1,'FMCG Pendings Component'),
      (6232,2036225,'H1',@fiFMCGSOGettingQueryId,@fiFMCGSOFillingQueryId,'Get Pending Orders',@fiFMCGSOQtySetoffId,1,'FMCG Pendings Component') ";
                        sqlCmd.AppendLine(Str3);

                        // Backfills GST data with explicit column lists for two menu groups. Menu
                        // 6216 vouchers get TransType 1 with both product and charge lines. Menu
                        // 6220 vouchers get TransType 2 with charge lines only. That charge insert
                        // skips any transaction already in FI_Trans_GSTProducts, not just those
                        // with IsCDTab=1 rows. Both temp tables are dropped together at the end.
                        sqlCmd.AppendLine
                        (@"
select MenuItemId into #tempRGFPVMenu From dbo.GetMultiMenuItemIds('6216')

Insert into dbo.FI_Trans_GSTHeader(TransId,Date,BranchId,AccountId,VS,VN,RefBillNo,RefBillDate,BVBfrRoundoff,RoundoffAmt,TransType,TaxClassId)
select a.TransId,b.Date,b.BranchId,b.AccountId,a.VS,a.VN,b.RefBillNo,b.RefBillDate,c.BVBfrRoundoff,c.RoundoffAmt,1 as TransType,b.TaxClassId
from dbo.Voucher a
join dbo.FHeader b on a.TransId = b.TransId
join dbo.FSecHeader c on a.TransId = c.TransId
where a.MenuItemId in (select MenuItemId from #tempRGFPVMenu)
and a.TransId not in (select TransId From dbo.FI_Trans_GSTHeader) and a.Status=0

Insert into dbo.FI_Trans_GSTProducts(TransId,RNo,ProductId,Qty,Amount,AV,CGSTRate,SGSTRate,IGSTRate,IsCDTab,CessRate,CessPerThousand)
select a.TransId,a.RNo,a.ProductId,((CaseQty*CF)+PieceQty) as Qty,a.PieceRate as Amount,a.AV,a.CGSTRate,a.SGSTRate,a.IGSTRate,0 as IsCDTab,CessRate,CessPer1KQty
from dbo.FI_Trans_FMCG_Products a
join dbo.Voucher v on a.TransId =v.TransId
where v.MenuItemId in (select MenuItemId from #tempRGFPVMenu)
and a.TransId not in (select TransId From dbo.FI_Trans_GSTProducts) and v.Status=0

Insert into dbo.FI_Trans_GSTProducts(TransId,RNo,ProductId,Qty,Amount,AV,CGSTRate,SGSTRate,IGSTRate,IsCDTab)
select a.TransId,a.RNo,a.AccountId as ProductId,0 as Qty,a.Charges as Amount,a.AV,a.CGSTRate,a.SGSTRate,a.IGSTRate,1 as IsCDTab 
from dbo.FChargesDeductions a
join dbo.Voucher v on a.TransId =v.TransId
where v.MenuItemId in (select MenuItemId from #tempRGFPVMenu)
and a.TransId not in (select TransId From dbo.FI_Trans_GSTProducts where IsCDTab=1) and v.Status=0

select MenuItemId into #tempRGFPRMenu From dbo.GetMultiMenuItemIds('6220')

 Insert into dbo.FI_Trans_GSTHeader(TransId,Date,BranchId,AccountId,VS,VN,RefBillNo,RefBillDate,BVBfrRoundoff,RoundoffAmt,TransType,TaxClassId)
 select a.TransId,b.Date,b.BranchId,b.AccountId,a.VS,a.VN,b.RefBillNo,b.RefBillDate,c.BVBfrRoundoff,c.RoundoffAmt,2 as TransType,b.TaxClassId
 from dbo.Voucher a
 join dbo.FHeader b on a.TransId = b.TransId
 join dbo.FSecHeader c on a.TransId = c.TransId
 where a.MenuItemId in (select MenuItemId from #tempRGFPRMenu)
  and a.TransId not in (select TransId From dbo.FI_Trans_GSTHeader) and a.Status=0

 Insert into dbo.FI_Trans_GSTProducts(TransId,RNo,ProductId,Qty,Amount,AV,CGSTRate,SGSTRate,IGSTRate,IsCDTab)
 select a.TransId,a.RNo,a.AccountId as ProductId,0 as Qty,a.Charges as Amount,a.AV,a.CGSTRate,a.SGSTRate,a.IGSTRate,1 as IsCDTab 
 from dbo.FChargesDeductions a 
 join dbo.Voucher v on a.TransId =v.TransId
 where v.MenuItemId in (select MenuItemId from #tempRGFPRMenu)
 and a.TransId not in (select TransId From dbo.FI_Trans_GSTProducts) and v.Status=0
 drop table #tempRGFPVMenu,#tempRGFPRMenu");

                        // Repeats the Sales pattern for menu 6230 as TransType 3 and menu 6235 as
                        // TransType 4, with product lines before charge lines in each group. The
                        // inserts have no column lists, so the trailing 0,0 values fill the
                        // header's last two columns and the charges' cess columns. Both temp
                        // tables are kept until the final drop.
                        sqlCmd.AppendLine
                        (@"select MenuItemId into #tempSIMenu From dbo.GetMultiMenuItemIds('6230')

            Insert into dbo.FI_Trans_GSTHeader
            select a.TransId,b.Date,b.BranchId,b.AccountId,a.VS,a.VN,b.RefBillNo,b.RefBillDate,c.BVBfrRoundoff,c.RoundoffAmt,3 as TransType,b.TaxClassId,0,0
            from dbo.Voucher a
            join dbo.FHeader b on a.TransId = b.TransId
            join dbo.FSecHeader c on a.TransId = c.TransId
            where a.MenuItemId in (select MenuItemId from #tempSIMenu)
			and a.TransId not in (select TransId From dbo.FI_Trans_GSTHeader) and a.Status=0

            Insert into dbo.FI_Trans_GSTProducts 
            select a.TransId,a.RNo,a.ProductId,((CaseQty*CF)+PieceQty) as Qty,a.PieceRate as Amount,a.AV,a.CGSTRate,a.SGSTRate,a.IGSTRate,0 as IsCDTab,CessRate,CessPer1KQty 
            from dbo.FI_Trans_FMCG_Products a 
            join dbo.Voucher v on a.TransId =v.TransId
            where v.MenuItemId in (select MenuItemId from #tempSIMenu)
			and a.TransId not in (select TransId From dbo.FI_Trans_GSTProducts) and v.Status=0

            Insert into dbo.FI_Trans_GSTProducts 
            select a.TransId,a.RNo,a.AccountId as ProductId,0 as Qty,a.Charges as Amount,a.AV,a.CGSTRate,a.SGSTRate,a.IGSTRate,1 as IsCDTab,0,0 
            from dbo.FChargesDeductions a 
            join dbo.Voucher v on a.TransId =v.TransId
            where v.MenuItemId in (select MenuItemId from #tempSIMenu)
			and a.TransId not in (select TransId From dbo.FI_Trans_GSTProducts where IsCDTab=1) and v.Status=0


            select MenuItemId into #tempSRMenu From dbo.GetMultiMenuItemIds('6235')

            Insert into dbo.FI_Trans_GSTHeader
            select a.TransId,b.Date,b.BranchId,b.AccountId,a.VS,a.VN,b.RefBillNo,b.RefBillDate,c.BVBfrRoundoff,c.RoundoffAmt,4 as TransType,b.TaxClassId,0,0
            from dbo.Voucher a
            join dbo.FHeader b on a.TransId = b.TransId
            join dbo.FSecHeader c on a.TransId = c.TransId
            where a.MenuItemId in (select MenuItemId from #tempSRMenu)
			and a.TransId not in (select TransId From dbo.FI_Trans_GSTHeader) and a.Status=0

            Insert into dbo.FI_Trans_GSTProducts 
            select a.TransId,a.RNo,a.ProductId,((CaseQty*CF)+PieceQty) as Qty,a.PieceRate as Amount,a.AV,a.CGSTRate,a.SGSTRate,a.IGSTRate,0 as IsCDTab,CessRate,CessPer1KQty
            from dbo.FI_Trans_FMCG_Products a 
            join dbo.Voucher v on a.TransId =v.TransId
            where v.MenuItemId in (select MenuItemId from #tempSRMenu)
			and a.TransId not in (select TransId From dbo.FI_Trans_GSTProducts) and v.Status=0

            Insert into dbo.FI_Trans_GSTProducts 
            select a.TransId,a.RNo,a.AccountId as ProductId,0 as Qty,a.Charges as Amount,a.AV,a.CGSTRate,a.SGSTRate,a.IGSTRate,1 as IsCDTab,0,0
            from dbo.FChargesDeductions a 
            join dbo.Voucher v on a.TransId =v.TransId
            where v.MenuItemId in (select MenuItemId from #tempSRMenu)		
			and a.TransId not in (select TransId From dbo.FI_Trans_GSTProducts where IsCDTab=1) and v.Status=0

            drop table #tempSIMenu,#tempSRMenu");
                        break;
                    #endregion
                }
            }

            // Returns the joined script. It is not run here.
            return sqlCmd.ToString();
        }
    }
}
