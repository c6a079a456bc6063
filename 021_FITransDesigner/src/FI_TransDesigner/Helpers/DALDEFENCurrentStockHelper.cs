/*
 * Builds T-SQL batch text that keeps dbo.FCurrentStock, which holds a quantity per barcode and
 * bin, in step with the dbo.FStockLedger rows of one transaction. Each method only returns a
 * string, and running it is left to the caller. The update scripts walk ledger rows one at a time
 * through a ROW_NUMBER index. For each row they change the matching stock row by a signed quantity
 * or insert one, then remove stock rows left at zero. For an edit, the backup text must run before
 * the ledger is rewritten and the edit text after it, in the same batch, because the edit text
 * reads @EditTransid and #tempStockLedger.
 */
namespace FI_TransDesigner.Helpers
{
    /// <summary>
    /// Has no fields and keeps no state between calls. Each string it returns stands on its own,
    /// except the edit text, which relies on the variable and temp table declared by the backup
    /// text.
    /// </summary>
    public class DALDEFENCurrentStockHelper
    {
        public string DALDEFENStockLedgerBackupBeforeEdit(long transId)
        {
            // transId is written into the text as a literal, so no parameter binding is needed.
            // The copy keeps every ledger column, including EntityId, RNo, PRNo and BinId, which
            // the edit text matches on.
            return " declare @EditTransid bigint set @EditTransid= " + transId.ToString() + System.Environment.NewLine + " select * into #tempStockLedger from dbo.FStockLedger where TransId =@EditTransid ";
        }

        public string DALDEFENCurrentStockUpdationQueryInEdit(long transId)
        {
            // Each section picks a sign per row before touching stock. Bin section: qty = In+Out,
            // negated when Out>0; it is subtracted from the old bin (found by EntityId in the
            // snapshot) and added to the new bin. For example, Out 5 gives -5, so the old bin
            // gains 5 and the new bin loses 5. Removed rows and removed PRNo negate when In>0, so
            // In 4 adds -4 back. New rows and new PRNo negate when Out>0, so Out 2 takes off 2.
            string sqlText = " ------- Bin updation in fcurrentstock table-----------" + System.Environment.NewLine +
                             " select * into #tempBinRowData from dbo.FStockLedger where TransId = @EditTransid " + System.Environment.NewLine +
                             " and BinId not IN(select BinId from #tempStockLedger)" + System.Environment.NewLine +
                           " if exists(select * from #tempBinRowData)" + System.Environment.NewLine +
                           " begin" + System.Environment.NewLine +
                            " select ROW_NUMBER() over(order by EntityId) as TempRNo, EntityId as EntityId, dbo.VoucherSeriesNo(TransId) as VSNO, " + System.Environment.NewLine +
                            " TransId as TransId, RNo as RNo, PRNo as PRNo, BarcodeId,InputQty,OutputQty,BinId  " + System.Environment.NewLine +
                            " Into #Bintemp from #tempBinRowData  " + System.Environment.NewLine +
                            " declare @BindeleteRowNo int  " + System.Environment.NewLine +
                            " set @BindeleteRowNo = 1;  " + System.Environment.NewLine +
                            " declare @BindeleteMaxRowNo int  " + System.Environment.NewLine +
                            " set @BindeleteMaxRowNo = (select top(1) TempRNo from #Bintemp order by TempRNo desc)" + System.Environment.NewLine +
                            " while(@BindeleteRowNo <= @BindeleteMaxRowNo)  " + System.Environment.NewLine +
                            " begin " + System.Environment.NewLine +
                            " declare @BinEntityId bigint set @BinEntityId = (select EntityId from #Bintemp where TempRNo = @BindeleteRowNo)  " + System.Environment.NewLine +
                            " declare @BinRNo bigint set @BinRNo = (select RNo from #Bintemp where TempRNo = @BindeleteRowNo)  " + System.Environment.NewLine +
                            " declare @BinPRNo bigint set @BinPRNo = (select PRNo from #Bintemp where TempRNo = @BindeleteRowNo)  " + System.Environment.NewLine +
                            " declare @BinBarcodeId bigint set @BinBarcodeId = (select BarcodeId from #Bintemp where TempRNo = @BindeleteRowNo)  " + System.Environment.NewLine +
                            " declare @BintransId bigint set @BintransId = (select TransId from #Bintemp where TempRNo = @BindeleteRowNo)  " + System.Environment.NewLine +
                            " declare @BinBinId bigint set @BinBinId = (select BinId from #Bintemp where TempRNo = @BindeleteRowNo)  " + System.Environment.NewLine +
                            " declare @BinoldBinId bigint set @BinoldBinId = (select BinId from #tempStockLedger where EntityId = @BinEntityId) " + System.Environment.NewLine +
                            " declare @BinfinalQty decimal(12,6) set @BinfinalQty = (select InputQty + OutputQty from #Bintemp where TempRNo = @BindeleteRowNo)  " + System.Environment.NewLine +
                            " if((select OutputQty from #Bintemp where TempRNo = @BindeleteRowNo) > 0)  " + System.Environment.NewLine +
                            " Begin  " + System.Environment.NewLine +
                            " set @BinfinalQty = -@BinfinalQty;   " + System.Environment.NewLine +
                            " End  " + System.Environment.NewLine +
                            " SElect Qty into #tempBinCurrentStock from dbo.FCurrentStock Where BarcodeId =@BinBarcodeId and BinId = @BinoldBinId  " + System.Environment.NewLine +
                            " if exists(select * from #tempBinCurrentStock)  " + System.Environment.NewLine +
                            " begin    " + System.Environment.NewLine +
                            " update dbo.FCurrentStock set Qty = Qty - @BinfinalQty " + System.Environment.NewLine +
                            " Where BarcodeId =@BinBarcodeId and BinId = @BinoldBinId  " + System.Environment.NewLine +
                            " if exists(select * from dbo.FCurrentStock Where BarcodeId =@BinBarcodeId and BinId = @BinBinId)  " + System.Environment.NewLine +
                            " update dbo.FCurrentStock set Qty = Qty + @BinfinalQty Where BarcodeId =@BinBarcodeId and BinId = @BinBinId  " + System.Environment.NewLine +
                            " else  " + System.Environment.NewLine +
                            " Insert into dbo.FCurrentStock (BarcodeId, Qty,BinId ) values (@BinBarcodeId,@BinfinalQty,@BinBinId)  " + System.Environment.NewLine +
                            " Delete From FCurrentStock Where Qty = 0 and BarcodeId =@BinBarcodeId and BinId in (@BinoldBinId, @BinBinId)  " + System.Environment.NewLine +
                            " end  " + System.Environment.NewLine +
                            " set @BindeleteRowNo =@BindeleteRowNo+1;  " + System.Environment.NewLine +
                            " drop table #tempBinCurrentStock  " + System.Environment.NewLine +
                            " end " + System.Environment.NewLine +
                            " end " + System.Environment.NewLine +
                            " else " + System.Environment.NewLine +
                            " begin " + System.Environment.NewLine +
                            " drop table #tempBinRowData " + System.Environment.NewLine +
                            " end " + System.Environment.NewLine +

                             " -----Stock Updation in current stock table for Deleted Rows -------- " + System.Environment.NewLine +
                            " select * into #tempDeleteRowData from #tempStockLedger where RNo not in (select RNo from dbo.FStockLedger where TransId = @EditTransid)  " + System.Environment.NewLine +
                            " if exists(select * from dbo.#tempDeleteRowData) " + System.Environment.NewLine +
                            " begin " + System.Environment.NewLine +
                            " select ROW_NUMBER() over(order by EntityId) as TempRNo, dbo.VoucherSeriesNo(TransId) as VSNO,  " + System.Environment.NewLine +
                            " TransId as TransId, RNo as RNo, PRNo as PRNo, BarcodeId,InputQty,OutputQty,BinId   " + System.Environment.NewLine +
                            " Into #temp from #tempDeleteRowData   " + System.Environment.NewLine +
                            " declare @deleteRowNo int   " + System.Environment.NewLine +
                            " set @deleteRowNo = 1;   " + System.Environment.NewLine +
                            " declare @deleteMaxRowNo int   " + System.Environment.NewLine +
                            " set @deleteMaxRowNo = (select top(1) TempRNo from #temp order by TempRNo desc)   " + System.Environment.NewLine +
                            " while(@deleteRowNo <= @deleteMaxRowNo)   " + System.Environment.NewLine +
                            " begin  " + System.Environment.NewLine +
                            " declare @RNo bigint set @RNo = (select RNo from #temp where TempRNo = @deleteRowNo)  " + System.Environment.NewLine +
                            " declare @PRNo bigint set @PRNo = (select PRNo from #temp where TempRNo = @deleteRowNo)  " + System.Environment.NewLine +
                            " declare @BarcodeId bigint set @BarcodeId = (select BarcodeId from #temp where TempRNo = @deleteRowNo)  " + System.Environment.NewLine +
                            " declare @transId bigint set @transId = (select TransId from #temp where TempRNo = @deleteRowNo)  " + System.Environment.NewLine +
                            " declare @BinId bigint set @BinId = (select BinId from #temp where TempRNo = @deleteRowNo)  " + System.Environment.NewLine +
                            " declare @inputQty decimal(12,6) set @inputQty = (select InputQty from #temp where TempRNo = @deleteRowNo)  " + System.Environment.NewLine +
                            " declare @outputQty decimal(12,6) set @outputQty = (select OutputQty from #temp where TempRNo = @deleteRowNo)    " + System.Environment.NewLine +
                            " declare @finalQty decimal(12,6) set @finalQty = @inputQty + @outputQty;  " + System.Environment.NewLine +
                            " if(@inputQty > 0)  " + System.Environment.NewLine +
                            " Begin  " + System.Environment.NewLine +
                            " set @finalQty = -@finalQty;   " + System.Environment.NewLine +
                            " End  " + System.Environment.NewLine +
                            " SElect Qty into #tempCurrentStock from dbo.FCurrentStock Where BarcodeId =@BarcodeId and BinId = @BinId  " + System.Environment.NewLine +
                            " if exists(select * from #tempCurrentStock)  " + System.Environment.NewLine +
                            " begin  " + System.Environment.NewLine +
                            " declare @currentStockQty decimal(12,6)  " + System.Environment.NewLine +
                            " set @currentStockQty = (SElect  Qty from #tempCurrentStock)    " + System.Environment.NewLine +
                            " update dbo.FCurrentStock set Qty = @currentStockQty +  @finalQty  " + System.Environment.NewLine +
                            " Where BarcodeId =@BarcodeId and BinId = @BinId  " + System.Environment.NewLine +
                            " set @deleteRowNo =@deleteRowNo+1;  " + System.Environment.NewLine +
                            " drop table #tempCurrentStock  " + System.Environment.NewLine +
                            " end  " + System.Environment.NewLine +
                            " else " + System.Environment.NewLine +
                            " begin   " + System.Environment.NewLine +
                            " Insert into dbo.FCurrentStock (BarcodeId, Qty,BinId ) values (@BarcodeId,@finalQty,@BinId)    " + System.Environment.NewLine +
                            " set @deleteRowNo =@deleteRowNo+1;  " + System.Environment.NewLine +
                            " drop table #tempCurrentStock  " + System.Environment.NewLine +
                            " end     " + System.Environment.NewLine +
                            " Begin   " + System.Environment.NewLine +
                            " Delete From FCurrentStock  " + System.Environment.NewLine +
                            " Where Qty = 0 and BinId = @BinId and BarcodeId =@BarcodeId  " + System.Environment.NewLine +
                            " End   " + System.Environment.NewLine +
                            " end  " + System.Environment.NewLine +
                            " end " + System.Environment.NewLine +
                            " else " + System.Environment.NewLine +
                            " begin " + System.Environment.NewLine +
                            " drop table #tempDeleteRowData  " + System.Environment.NewLine +
                            " end " + System.Environment.NewLine +

                           " -------Stock Updation in current stock table for newly Inserted Rows -------- " + System.Environment.NewLine +
                           " select * into #tempInsertRowData from dbo.FStockLedger where TransId =@EditTransid and  RNo not in (select RNo from #tempStockLedger)    " + System.Environment.NewLine +
                           " if exists(select * from dbo.#tempInsertRowData) " + System.Environment.NewLine +
                           " begin " + System.Environment.NewLine +
                           " select ROW_NUMBER() over(order by EntityId) as TempRNo, dbo.VoucherSeriesNo(TransId) as VSNO,  " + System.Environment.NewLine +
                           " TransId as TransId, RNo as RNo, PRNo as PRNo, BarcodeId,InputQty,OutputQty,BinId   " + System.Environment.NewLine +
                           " Into #tempInsert from #tempInsertRowData   " + System.Environment.NewLine +
                           " declare @InsertRowNo int   " + System.Environment.NewLine +
                           " set @InsertRowNo = 1;   " + System.Environment.NewLine +
                           " declare @InsertMaxRowNo int   " + System.Environment.NewLine +
                           " set @InsertMaxRowNo = (select top(1) TempRNo from #tempInsert order by TempRNo desc)   " + System.Environment.NewLine +
                           " while(@InsertRowNo <= @InsertMaxRowNo)   " + System.Environment.NewLine +
                           " begin  " + System.Environment.NewLine +
                           " declare @InsertRNo bigint set @InsertRNo = (select RNo from #tempInsert where TempRNo = @InsertRowNo)  " + System.Environment.NewLine +
                           " declare @InsertPRNo bigint set @InsertPRNo = (select PRNo from #tempInsert where TempRNo = @InsertRowNo)  " + System.Environment.NewLine +
                           " declare @InsertBarcodeId bigint set @InsertBarcodeId = (select BarcodeId from #tempInsert where TempRNo = @InsertRowNo)  " + System.Environment.NewLine +
                           " declare @InserttransId bigint set @InserttransId = (select TransId from #tempInsert where TempRNo = @InsertRowNo)  " + System.Environment.NewLine +
                           " declare @InsertBinId bigint set @InsertBinId = (select BinId from #tempInsert where TempRNo = @InsertRowNo)   " + System.Environment.NewLine +
                           " declare @InsertinputQty decimal(12,6) set @InsertinputQty = (select InputQty from #tempInsert where TempRNo = @InsertRowNo)  " + System.Environment.NewLine +
                           " declare @InsertoutputQty decimal(12,6) set @InsertoutputQty = (select OutputQty from #tempInsert where TempRNo = @InsertRowNo)    " + System.Environment.NewLine +
                           " declare @InsertfinalQty decimal(12,6) set @InsertfinalQty = @InsertinputQty + @InsertoutputQty;  " + System.Environment.NewLine +
                           " if(@InsertoutputQty > 0)  " + System.Environment.NewLine +
                           " Begin  " + System.Environment.NewLine +
                           " set @InsertfinalQty = -@InsertfinalQty;   " + System.Environment.NewLine +
                           " End  " + System.Environment.NewLine +
                           " SElect Qty into #tempInsertCurrentStock from dbo.FCurrentStock Where BarcodeId =@InsertBarcodeId and BinId = @InsertBinId  " + System.Environment.NewLine +
                           " if exists(select * from #tempInsertCurrentStock)  " + System.Environment.NewLine +
                           " begin  " + System.Environment.NewLine +
                           " declare @InsertcurrentStockQty decimal(12,6)  " + System.Environment.NewLine +
                           " set @InsertcurrentStockQty = (SElect  Qty from #tempInsertCurrentStock)    " + System.Environment.NewLine +
                           " update dbo.FCurrentStock set Qty = @InsertcurrentStockQty +  @InsertfinalQty  " + System.Environment.NewLine +
                           " Where BarcodeId =@InsertBarcodeId and BinId = @InsertBinId  " + System.Environment.NewLine +
                           " set @InsertRowNo =@InsertRowNo+1;  " + System.Environment.NewLine +
                           " drop table #tempInsertCurrentStock  " + System.Environment.NewLine +
                           " end  " + System.Environment.NewLine +
                           " else  " + System.Environment.NewLine +
                           " begin   " + System.Environment.NewLine +
                           " Insert into dbo.FCurrentStock (BarcodeId, Qty,BinId ) values (@InsertBarcodeId,@InsertfinalQty,@InsertBinId)    " + System.Environment.NewLine +
                           " set @InsertRowNo =@InsertRowNo+1;  " + System.Environment.NewLine +
                           " drop table #tempInsertCurrentStock  " + System.Environment.NewLine +
                           " end     " + System.Environment.NewLine +
                           " Begin   " + System.Environment.NewLine +
                           " Delete From FCurrentStock  " + System.Environment.NewLine +
                           " Where Qty = 0 and BinId = @InsertBinId and BarcodeId =@InsertBarcodeId  " + System.Environment.NewLine +
                           " End   " + System.Environment.NewLine +
                           " end  " + System.Environment.NewLine +
                           " end " + System.Environment.NewLine +
                           " else " + System.Environment.NewLine +
                           " begin " + System.Environment.NewLine +
                           " drop table #tempInsertRowData " + System.Environment.NewLine +
                           " end " + System.Environment.NewLine +


                               " ----- insert new barcode in existed row  " + System.Environment.NewLine +
                               " select * into #tempUpdateBarcodesData from dbo.FStockLedger a where a.TransId =@EditTransid and  a.RNo in (select RNo from #tempStockLedger)    " + System.Environment.NewLine +
                               " and a.PRNo not in (select PRNo from #tempStockLedger b where a.RNo = b.RNo)    " + System.Environment.NewLine +
                               " -- select * from #tempUpdateBarcodesData " + System.Environment.NewLine +
                               " if exists(select * from dbo.#tempUpdateBarcodesData)    " + System.Environment.NewLine +
                               " begin " + System.Environment.NewLine +
                               " select ROW_NUMBER() over(order by EntityId) as TempRNo, dbo.VoucherSeriesNo(TransId) as VSNO,  " + System.Environment.NewLine +
                               " TransId as TransId, RNo as RNo, PRNo as PRNo, BarcodeId,InputQty,OutputQty,BinId   " + System.Environment.NewLine +
                               " Into #tempUpdateInsert from #tempUpdateBarcodesData   " + System.Environment.NewLine +
                               " declare @UInsertRowNo int   " + System.Environment.NewLine +
                               " set @UInsertRowNo = 1;   " + System.Environment.NewLine +
                               " declare @UInsertMaxRowNo int   " + System.Environment.NewLine +
                               " set @UInsertMaxRowNo = (select top(1) TempRNo from #tempUpdateInsert order by TempRNo desc) " + System.Environment.NewLine +
                               " while(@UInsertRowNo <= @UInsertMaxRowNo)   " + System.Environment.NewLine +
                               " begin  " + System.Environment.NewLine +
                               " declare @UInsertRNo bigint set @UInsertRNo = (select RNo from #tempUpdateInsert where TempRNo = @UInsertRowNo)  " + System.Environment.NewLine +
                               " declare @UInsertPRNo bigint set @UInsertPRNo = (select PRNo from #tempUpdateInsert where TempRNo = @UInsertRowNo)   " + System.Environment.NewLine +
                               " declare @UInsertBarcodeId bigint set @UInsertBarcodeId = (select BarcodeId from #tempUpdateInsert where TempRNo = @UInsertRowNo)  " + System.Environment.NewLine +
                               " declare @UInserttransId bigint set @UInserttransId = (select TransId from #tempUpdateInsert where TempRNo = @UInsertRowNo)  " + System.Environment.NewLine +
                               " declare @UInsertBinId bigint set @UInsertBinId = (select BinId from #tempUpdateInsert where TempRNo = @UInsertRowNo)  " + System.Environment.NewLine +
                               " declare @UInsertinputQty decimal(12,6) set @UInsertinputQty = (select InputQty from #tempUpdateInsert where TempRNo = @UInsertRowNo)  " + System.Environment.NewLine +
                               " declare @UInsertoutputQty decimal(12,6) set @UInsertoutputQty = (select OutputQty from #tempUpdateInsert where TempRNo = @UInsertRowNo)    " + System.Environment.NewLine +
                               " declare @UInsertfinalQty decimal(12,6) set @UInsertfinalQty = @UInsertinputQty + @UInsertoutputQty;  " + System.Environment.NewLine +
                               " if(@UInsertoutputQty > 0)  " + System.Environment.NewLine +
                               " Begin  " + System.Environment.NewLine +
                               " set @UInsertfinalQty = -@UInsertfinalQty;   " + System.Environment.NewLine +
                               " End  " + System.Environment.NewLine +
                               " SElect Qty into #tempUInsertCurrentStock from dbo.FCurrentStock Where BarcodeId =@UInsertBarcodeId and BinId = @UInsertBinId  " + System.Environment.NewLine +
                               " if exists(select * from #tempUInsertCurrentStock)  " + System.Environment.NewLine +
                               " begin  " + System.Environment.NewLine +
                               " declare @UInsertcurrentStockQty decimal(12,6)  " + System.Environment.NewLine +
                               " set @InsertcurrentStockQty = (SElect  Qty from #tempUInsertCurrentStock)    " + System.Environment.NewLine +
                               " update dbo.FCurrentStock set Qty = @InsertcurrentStockQty +  @UInsertfinalQty  " + System.Environment.NewLine +
                               " Where BarcodeId =@UInsertBarcodeId and BinId = @UInsertBinId  " + System.Environment.NewLine +
                               " set @UInsertRowNo =@UInsertRowNo+1;  " + System.Environment.NewLine +
                               " drop table #tempUInsertCurrentStock  " + System.Environment.NewLine +
                               " end  " + System.Environment.NewLine +
                               " else  " + System.Environment.NewLine +
                               " begin   " + System.Environment.NewLine +
                               " Insert into dbo.FCurrentStock (BarcodeId, Qty,BinId ) values (@UInsertBarcodeId,@UInsertfinalQty,@UInsertBinId)    " + System.Environment.NewLine +
                               " set @UInsertRowNo =@UInsertRowNo+1;  " + System.Environment.NewLine +
                               " drop table #tempUInsertCurrentStock  " + System.Environment.NewLine +
                               " end     " + System.Environment.NewLine +
                               " Begin   " + System.Environment.NewLine +
                               " Delete From FCurrentStock  " + System.Environment.NewLine +
                               " Where Qty = 0 and BinId = @UInsertBinId and BarcodeId =@UInsertBarcodeId  " + System.Environment.NewLine +
                               " End   " + System.Environment.NewLine +
                               " end  " + System.Environment.NewLine +
                               " end " + System.Environment.NewLine +
                               " else " + System.Environment.NewLine +
                               " begin " + System.Environment.NewLine +
                               " drop table #tempUpdateBarcodesData " + System.Environment.NewLine +
                               " end  " + System.Environment.NewLine +
                               " -------Stock Updation in current stock table for Delete barcodes in existed rows-------- " + System.Environment.NewLine +
                               " select * into #tempDelBarcodesInRowData from #tempStockLedger a where TransId = @EditTransid  " + System.Environment.NewLine +
                               " and RNo in (select RNo from dbo.FStockLedger b where a.TransId = b.TransId)   " + System.Environment.NewLine +
                               " and a.PRNo not in (select PRNo from dbo.FStockLedger c where a.RNo = c.RNo and a.TransId = c.TransId)  " + System.Environment.NewLine +
                               " if exists(select * from dbo.#tempDelBarcodesInRowData) " + System.Environment.NewLine +
                               " begin " + System.Environment.NewLine +
                               " select ROW_NUMBER() over(order by EntityId) as TempRNo, dbo.VoucherSeriesNo(TransId) as VSNO,  " + System.Environment.NewLine +
                               " TransId as TransId, RNo as RNo, PRNo as PRNo, BarcodeId,InputQty,OutputQty,BinId   " + System.Environment.NewLine +
                               " Into #DBtemp from #tempDelBarcodesInRowData   " + System.Environment.NewLine +
                               " declare @deleteBarRowNo int   " + System.Environment.NewLine +
                               " set @deleteBarRowNo = 1;   " + System.Environment.NewLine +
                               " declare @deleteBarMaxRowNo int   " + System.Environment.NewLine +
                               " set @deleteBarMaxRowNo = (select top(1) TempRNo from #DBtemp order by TempRNo desc)   " + System.Environment.NewLine +
                               " while(@deleteBarRowNo <= @deleteBarMaxRowNo)   " + System.Environment.NewLine +
                               " begin  " + System.Environment.NewLine +
                               " declare @DBRNo bigint set @DBRNo = (select RNo from #DBtemp where TempRNo = @deleteBarRowNo)  " + System.Environment.NewLine +
                               " declare @DBPRNo bigint set @DBPRNo = (select PRNo from #DBtemp where TempRNo = @deleteBarRowNo)  " + System.Environment.NewLine +
                               " declare @DBBarcodeId bigint set @DBBarcodeId = (select BarcodeId from #DBtemp where TempRNo = @deleteBarRowNo)  " + System.Environment.NewLine +
                               " declare @DBtransId bigint set @DBtransId = (select TransId from #DBtemp where TempRNo = @deleteBarRowNo)  " + System.Environment.NewLine +
                               " declare @DBBinId bigint set @DBBinId = (select BinId from #DBtemp where TempRNo = @deleteBarRowNo)  " + System.Environment.NewLine +
                               " declare @DBinputQty decimal(12,6) set @DBinputQty = (select InputQty from #DBtemp where TempRNo = @deleteBarRowNo)  " + System.Environment.NewLine +
                               " declare @DBoutputQty decimal(12,6) set @DBoutputQty = (select OutputQty from #DBtemp where TempRNo = @deleteBarRowNo)    " + System.Environment.NewLine +
                               " declare @DBfinalQty decimal(12,6) set @DBfinalQty = @DBinputQty + @DBoutputQty;  " + System.Environment.NewLine +
                               " if(@DBinputQty > 0)  " + System.Environment.NewLine +
                               " Begin  " + System.Environment.NewLine +
                               " set @DBfinalQty = -@DBfinalQty;   " + System.Environment.NewLine +
                               " End  " + System.Environment.NewLine +
                               " SElect Qty into #DBtempCurrentStock from dbo.FCurrentStock Where BarcodeId =@DBBarcodeId and BinId = @DBBinId  " + System.Environment.NewLine +
                               " if exists(select * from #DBtempCurrentStock)  " + System.Environment.NewLine +
                               " begin  " + System.Environment.NewLine +
                               " declare @DBcurrentStockQty decimal(12,6)  " + System.Environment.NewLine +
                               " set @DBcurrentStockQty = (SElect  Qty from #DBtempCurrentStock)    " + System.Environment.NewLine +
                               " update dbo.FCurrentStock set Qty = @DBcurrentStockQty +  @DBfinalQty  " + System.Environment.NewLine +
                               " Where BarcodeId =@DBBarcodeId and BinId = @DBBinId  " + System.Environment.NewLine +
                               " set @deleteBarRowNo =@deleteBarRowNo +1;  " + System.Environment.NewLine +
                               " drop table #DBtempCurrentStock  " + System.Environment.NewLine +
                               " end  " + System.Environment.NewLine +
                               " else  " + System.Environment.NewLine +
                               " begin   " + System.Environment.NewLine +
                               " Insert into dbo.FCurrentStock (BarcodeId, Qty,BinId ) values (@DBBarcodeId,@DBfinalQty,@DBBinId)    " + System.Environment.NewLine +
                               " set @deleteBarRowNo =@deleteBarRowNo + 1;  " + System.Environment.NewLine +
                               " drop table #DBtempCurrentStock  " + System.Environment.NewLine +
                               " end     " + System.Environment.NewLine +
                               " Begin   " + System.Environment.NewLine +
                               " Delete From FCurrentStock  " + System.Environment.NewLine +
                               " Where Qty = 0 and BinId = @DBBinId and BarcodeId =@DBBarcodeId  " + System.Environment.NewLine +
                               " End   " + System.Environment.NewLine +
                               " end  " + System.Environment.NewLine +
                               " end " + System.Environment.NewLine +
                               " else " + System.Environment.NewLine +
                               " begin " + System.Environment.NewLine +
                               " drop table #tempDelBarcodesInRowData  " + System.Environment.NewLine +
                               " end " + System.Environment.NewLine +

                                      " -------- Existed rows normal product update qty in fcurrentstock------------- " + System.Environment.NewLine +
                                      " select * into #tempUpdateDPRowData from #tempStockLedger a where RNo in (select RNo from dbo.FStockLedger where TransId = @EditTransid)  " + System.Environment.NewLine +
                                      " and a.PRNo in (select PRNo from dbo.FStockLedger c where a.RNo = c.RNo and c.TransId = @EditTransid)  " + System.Environment.NewLine +
                                      " if exists(select * from #tempUpdateDPRowData) " + System.Environment.NewLine +
                                      " begin " + System.Environment.NewLine +
                                      " select ROW_NUMBER() over(order by EntityId) as TempRNo, dbo.VoucherSeriesNo(TransId) as VSNO,  " + System.Environment.NewLine +
                                      " TransId as TransId, RNo as RNo, PRNo as PRNo, BarcodeId,InputQty,OutputQty,BinId   " + System.Environment.NewLine +
                                      " Into #UDPtemp from #tempUpdateDPRowData   " + System.Environment.NewLine +
                                      "  " + System.Environment.NewLine +
                                      " declare @UDPdeleteRowNo int   " + System.Environment.NewLine +
                                      " set @UDPdeleteRowNo = 1;   " + System.Environment.NewLine +
                                      " declare @UDPdeleteMaxRowNo int   " + System.Environment.NewLine +
                                      " set @UDPdeleteMaxRowNo = (select top(1) TempRNo from #UDPtemp order by TempRNo desc)   " + System.Environment.NewLine +
                                      " while(@UDPdeleteRowNo <= @UDPdeleteMaxRowNo)   " + System.Environment.NewLine +
                                      " begin  " + System.Environment.NewLine +
                                      " declare @UDRNo bigint set @UDRNo = (select RNo from #UDPtemp where TempRNo = @UDPdeleteRowNo)  " + System.Environment.NewLine +
                                      " declare @UDPPRNo bigint set @UDPPRNo = (select PRNo from #UDPtemp where TempRNo = @UDPdeleteRowNo)  " + System.Environment.NewLine +
                                      " declare @UDPBarcodeId bigint set @UDPBarcodeId = (select BarcodeId from #UDPtemp where TempRNo = @UDPdeleteRowNo)  " + System.Environment.NewLine +
                                      " declare @UDPtransId bigint set @UDPtransId = (select TransId from #UDPtemp where TempRNo = @UDPdeleteRowNo)  " + System.Environment.NewLine +
                                      " declare @UDPBinId bigint set @UDPBinId = (select BinId from #UDPtemp where TempRNo = @UDPdeleteRowNo)   " + System.Environment.NewLine +
                                      " declare @UDPinputQty decimal(12,6) set @UDPinputQty = (select InputQty from #UDPtemp where TempRNo = @UDPdeleteRowNo)  " + System.Environment.NewLine +
                                      " declare @UDPoutputQty decimal(12,6) set @UDPoutputQty = (select OutputQty from #UDPtemp where TempRNo = @UDPdeleteRowNo)   " + System.Environment.NewLine +
                                      " declare @UDPNewinputQty decimal(12,6) set @UDPNewinputQty = (select InputQty from dbo.FStockLedger where TransId = @EditTransid  " + System.Environment.NewLine +
                                      " and BarcodeId = @UDPBarcodeId and RNo = @UDRNo and PRNo = @UDPPRNo)  " + System.Environment.NewLine +
                                      " declare @UDPNewoutputQty decimal(12,6) set @UDPNewoutputQty = (select OutputQty from dbo.FStockLedger where TransId = @EditTransid " + System.Environment.NewLine +
                                      " and BarcodeId = @UDPBarcodeId and RNo = @UDRNo and PRNo = @UDPPRNo)  " + System.Environment.NewLine +
                                      " SElect Qty into #tempUDPCurrentStock from dbo.FCurrentStock Where BarcodeId =@UDPBarcodeId and BinId = @UDPBinId  " + System.Environment.NewLine +
                                      " if exists(select * from #tempUDPCurrentStock)  " + System.Environment.NewLine +
                                      " begin    " + System.Environment.NewLine +
                                      " Declare @isSerialNoProduct bigint  " + System.Environment.NewLine +
                                      " set @isSerialNoProduct = ISNULL((select  IsSerialNoProduct from dbo.FBarcodeMst a " + System.Environment.NewLine +
                                      " join dbo.MstBaseUnit b on a.ProductId = b.MstId " + System.Environment.NewLine +
                                      " where BarcodeId = @UDPBarcodeId and IsNonInventory = 0),0) " + System.Environment.NewLine +
                                      " declare @UDPfinalQty decimal(12,6) set @UDPfinalQty = (@UDPNewinputQty + @UDPNewoutputQty) -(@UDPinputQty + @UDPoutputQty);  " + System.Environment.NewLine +
                                      " if(@UDPoutputQty > 0)  " + System.Environment.NewLine +
                                      " Begin  " + System.Environment.NewLine +
                                      " set @UDPfinalQty = -@UDPfinalQty;   " + System.Environment.NewLine +
                                      " End  " + System.Environment.NewLine +
                                      " if exists(select * from #tempUDPCurrentStock)  " + System.Environment.NewLine +
                                      " begin  " + System.Environment.NewLine +
                                      " declare @UDPcurrentStockQty decimal(12,6)  " + System.Environment.NewLine +
                                      " set @UDPcurrentStockQty = (SElect  Qty from #tempUDPCurrentStock)    " + System.Environment.NewLine +
                                      " if(@isSerialNoProduct=0) " + System.Environment.NewLine +
                                      " begin " + System.Environment.NewLine +
                                      " update dbo.FCurrentStock set Qty  = @UDPcurrentStockQty+ @UDPfinalQty  " + System.Environment.NewLine +
                                      " Where BarcodeId =@UDPBarcodeId and BinId =  @UDPBinId  " + System.Environment.NewLine +
                                      " end " + System.Environment.NewLine +
                                      " Begin   " + System.Environment.NewLine +
                                      " Delete From FCurrentStock  " + System.Environment.NewLine +
                                      " Where Qty = 0 and BinId = @UDPBinId and BarcodeId =@UDPBarcodeId  " + System.Environment.NewLine +
                                      " End   " + System.Environment.NewLine +
                                      " end " + System.Environment.NewLine +
                                      " end  " + System.Environment.NewLine +
                                      " else " + System.Environment.NewLine +
                                      " begin  " + System.Environment.NewLine +
                                        "  declare @UDPfinalQty5 decimal(12,6) set @UDPfinalQty5 = (@UDPNewinputQty + @UDPNewoutputQty) -(@UDPinputQty + @UDPoutputQty);  " + System.Environment.NewLine +
                                        "  if(@UDPoutputQty > 0)  " + System.Environment.NewLine +
                                        "  Begin  " + System.Environment.NewLine +
                                        "  set @UDPfinalQty5 = -@UDPfinalQty5;  " + System.Environment.NewLine +
                                        "  End  " + System.Environment.NewLine +
                                        "  if(@UDPfinalQty5 != 0)  " + System.Environment.NewLine +
                                        "  Begin  " + System.Environment.NewLine +
                                        "  insert into dbo.FCurrentStock (BarcodeId,BinId,Qty) values (@UDPBarcodeId,@UDPBinId,@UDPfinalQty5)  " + System.Environment.NewLine +
                                        "  end " + System.Environment.NewLine +
                                        "  End" + System.Environment.NewLine +
                                      " set @UDPdeleteRowNo =@UDPdeleteRowNo+1;  " + System.Environment.NewLine +
                                      " drop table #tempUDPCurrentStock  " + System.Environment.NewLine +
                                      " end " + System.Environment.NewLine +
                                      " end " + System.Environment.NewLine +
                                      " else " + System.Environment.NewLine +
                                      " begin\t " + System.Environment.NewLine +
                                      " drop table #tempUpdateDPRowData " + System.Environment.NewLine +
                                      " end  " + System.Environment.NewLine +

                                      " drop table #tempStockLedger ";
            // If a row's EntityId is missing from the snapshot, @BinoldBinId is NULL, no stock row
            // matches, and that row changes nothing. In the last section the difference is (new
            // In+Out)-(old In+Out), negated when the old Out>0; for example, old Out 5 and new Out
            // 8 give -3. An existing stock row is updated only when IsSerialNoProduct resolves to
            // 0, and ISNULL supplies 0 when no master row with IsNonInventory = 0 is found. When
            // no stock row exists, a non-zero difference is inserted without that flag check.
            return sqlText;
        }

        /// <summary>
        /// Applies every ledger row of the transaction to FCurrentStock with the new-row sign:
        /// In+Out, negated when Out&gt;0. So In 6 adds 6 and Out 6 removes 6. It reads the ledger
        /// as it currently stands, so it belongs after the rows are written. With no ledger rows
        /// the if-block is skipped, and only the empty result set is returned. Inside the loop, the
        /// counter advances in both branches of the stock-row test, and the zero-quantity delete
        /// runs after either branch.
        /// </summary>
        public string EHAFCurrentStockUpdationQuery(long transId)
        {
            // This creates its own #tempStockLedger and never drops it. It therefore cannot share
            // a session with DALDEFENStockLedgerBackupBeforeEdit unless one of the two tables is
            // dropped in between. The bare SELECT returns the ledger rows as a result set before
            // any update, so a reader of this batch sees that set first.
            string sqlText = " declare @transid bigint set @transid= " + transId.ToString() + System.Environment.NewLine +
                             " select * into #tempStockLedger from dbo.FStockLedger where TransId =@transid " + System.Environment.NewLine +
                             " select * from dbo.#tempStockLedger" + System.Environment.NewLine +
                             " if exists(select * from dbo.#tempStockLedger)" + System.Environment.NewLine +
                             " begin" + System.Environment.NewLine +
                             " select ROW_NUMBER() over(order by EntityId) as TempRNo, dbo.VoucherSeriesNo(TransId) as VSNO, " + System.Environment.NewLine +
                             " TransId as TransId, RNo as RNo, PRNo as PRNo, BarcodeId,InputQty,OutputQty,BinId  " + System.Environment.NewLine +
                             " Into #tempInsert from #tempStockLedger  " + System.Environment.NewLine +
                             " declare @InsertRowNo int  " + System.Environment.NewLine +
                             " set @InsertRowNo = 1;  " + System.Environment.NewLine +
                             " declare @InsertMaxRowNo int  " + System.Environment.NewLine +
                             " set @InsertMaxRowNo = (select top(1) TempRNo from #tempInsert order by TempRNo desc)  " + System.Environment.NewLine +
                             " while(@InsertRowNo <= @InsertMaxRowNo)  " + System.Environment.NewLine +
                             " begin " + System.Environment.NewLine +
                             " declare @InsertRNo bigint set @InsertRNo = (select RNo from #tempInsert where TempRNo = @InsertRowNo) " + System.Environment.NewLine +
                             " declare @InsertBarcodeId bigint set @InsertBarcodeId = (select BarcodeId from #tempInsert where TempRNo = @InsertRowNo) " + System.Environment.NewLine +
                             " declare @InserttransId bigint set @InserttransId = (select TransId from #tempInsert where TempRNo = @InsertRowNo) " + System.Environment.NewLine +
                             " declare @InsertBinId bigint set @InsertBinId = (select BinId from #tempInsert where TempRNo = @InsertRowNo) " + System.Environment.NewLine +
                             " declare @InsertinputQty decimal(12,6) set @InsertinputQty = (select InputQty from #tempInsert where TempRNo = @InsertRowNo) " + System.Environment.NewLine +
                             " declare @InsertoutputQty decimal(12,6) set @InsertoutputQty = (select OutputQty from #tempInsert where TempRNo = @InsertRowNo)   " + System.Environment.NewLine +
                             " declare @InsertfinalQty decimal(12,6) set @InsertfinalQty = @InsertinputQty + @InsertoutputQty; " + System.Environment.NewLine +
                             " if(@InsertoutputQty > 0) " + System.Environment.NewLine +
                             " Begin " + System.Environment.NewLine +
                             " set @InsertfinalQty = -@InsertfinalQty;  " + System.Environment.NewLine +
                             " End " + System.Environment.NewLine +
                             " SElect Qty into #tempInsertCurrentStock from dbo.FCurrentStock Where BarcodeId =@InsertBarcodeId and BinId = @InsertBinId " + System.Environment.NewLine +
                             " if exists(select * from #tempInsertCurrentStock) " + System.Environment.NewLine +
                             " begin " + System.Environment.NewLine +
                             " declare @InsertcurrentStockQty decimal(12,6) " + System.Environment.NewLine +
                             " set @InsertcurrentStockQty = (SElect  Qty from #tempInsertCurrentStock)   " + System.Environment.NewLine +
                             " update dbo.FCurrentStock set Qty = @InsertcurrentStockQty +  @InsertfinalQty " + System.Environment.NewLine +
                             " Where BarcodeId =@InsertBarcodeId and BinId = @InsertBinId " + System.Environment.NewLine +
                             " set @InsertRowNo =@InsertRowNo+1; " + System.Environment.NewLine +
                             " drop table #tempInsertCurrentStock " + System.Environment.NewLine +
                             " end " + System.Environment.NewLine +
                             " else " + System.Environment.NewLine +
                             " begin  " + System.Environment.NewLine +
                             " Insert into dbo.FCurrentStock (BarcodeId, Qty,BinId ) values (@InsertBarcodeId,@InsertfinalQty,@InsertBinId)   " + System.Environment.NewLine +
                             " set @InsertRowNo =@InsertRowNo+1; " + System.Environment.NewLine +
                             " drop table #tempInsertCurrentStock " + System.Environment.NewLine +
                             " end    " + System.Environment.NewLine +
                             " Begin  " + System.Environment.NewLine +
                             " Delete From FCurrentStock " + System.Environment.NewLine +
                             " Where Qty = 0 and BinId = @InsertBinId and BarcodeId =@InsertBarcodeId " + System.Environment.NewLine +
                             " End  " + System.Environment.NewLine +
                             " end " + System.Environment.NewLine +
                             " end";
            // #tempInsert is left in place as well. This text also declares @InsertRowNo and other
            // names that the edit text declares, and T-SQL rejects declaring one name twice in a
            // batch, so the two must go in separate batches.
            return sqlText;
        }

        /// <summary>
        /// Reverses the stock effect of every ledger row of the transaction. It reads
        /// dbo.FStockLedger, so it must run while those rows still exist, before they are deleted.
        /// The sign rule is In+Out, negated when In&gt;0, which is the opposite of the new-row
        /// rule. A row with In 4 gives -4, and one with Out 3 gives +3, so stock returns to where
        /// it was before the transaction.
        /// </summary>
        public string DALDEFENUpdateFcurrentStockQueryInDelete(long transId)
        {
            // Rows are numbered by EntityId, so TempRNo runs from 1 to n with no gaps and the loop
            // can fetch row k by equality. With no ledger rows, #temp is empty and @deleteMaxRowNo
            // is NULL, so the while test is never true and only the creation and drop of #temp
            // happen. Each iteration drops #tempCurrentStock in both branches, because the next
            // iteration's SELECT INTO fails if that table still exists.
            string sqlText = " select ROW_NUMBER() over(order by EntityId) as TempRNo, dbo.VoucherSeriesNo(TransId) as VSNO, " + System.Environment.NewLine +
                             " TransId as TransId, RNo as RNo, PRNo as PRNo, BarcodeId,InputQty,OutputQty,BinId  " + System.Environment.NewLine +
                             " Into #temp from dbo.FStockLedger " + System.Environment.NewLine +
                             " where  TransId =" + transId.ToString() + "  " + System.Environment.NewLine +
                             " declare @deleteRowNo int  " + System.Environment.NewLine +
                             " set @deleteRowNo = 1;  " + System.Environment.NewLine +
                             " declare @deleteMaxRowNo int  " + System.Environment.NewLine +
                             " set @deleteMaxRowNo = (select top(1) TempRNo from #temp order by TempRNo desc)  " + System.Environment.NewLine +
                             " while(@deleteRowNo <= @deleteMaxRowNo)  " + System.Environment.NewLine +
                             " begin " + System.Environment.NewLine +
                             " declare @BarcodeId bigint set @BarcodeId = (select BarcodeId from #temp where TempRNo = @deleteRowNo) " + System.Environment.NewLine +
                             " declare @transId bigint set @transId = (select TransId from #temp where TempRNo = @deleteRowNo) " + System.Environment.NewLine +
                             " declare @BinId bigint set @BinId = (select BinId from #temp where TempRNo = @deleteRowNo) " + System.Environment.NewLine +
                             " declare @inputQty decimal(12,6) set @inputQty = (select InputQty from #temp where TempRNo = @deleteRowNo) " + System.Environment.NewLine +
                             " declare @outputQty decimal(12,6) set @outputQty = (select OutputQty from #temp where TempRNo = @deleteRowNo) " + System.Environment.NewLine +
                             " declare @finalQty decimal(12,6) set @finalQty = @inputQty + @outputQty; " + System.Environment.NewLine +
                             " if(@inputQty > 0) " + System.Environment.NewLine +
                             " Begin " + System.Environment.NewLine +
                             " set @finalQty = -@finalQty;  " + System.Environment.NewLine +
                             " End " + System.Environment.NewLine +
                             " SElect Qty into #tempCurrentStock from dbo.FCurrentStock Where BarcodeId =@BarcodeId and BinId = @BinId " + System.Environment.NewLine +
                             " if exists(select * from #tempCurrentStock) " + System.Environment.NewLine +
                             " begin " + System.Environment.NewLine +
                             " declare @currentStockQty decimal(12,6) " + System.Environment.NewLine +
                             " set @currentStockQty = (SElect  Qty from #tempCurrentStock)   " + System.Environment.NewLine +
                             " update dbo.FCurrentStock set Qty = @currentStockQty +  @finalQty " + System.Environment.NewLine +
                             " Where BarcodeId =@BarcodeId and BinId = @BinId " + System.Environment.NewLine +
                             " set @deleteRowNo =@deleteRowNo+1; " + System.Environment.NewLine +
                             " drop table #tempCurrentStock " + System.Environment.NewLine +
                             " end " + System.Environment.NewLine +
                             " else " + System.Environment.NewLine +
                             " begin  " + System.Environment.NewLine +
                             " Insert into dbo.FCurrentStock (BarcodeId, Qty,BinId ) values (@BarcodeId,@finalQty,@BinId)   " + System.Environment.NewLine +
                             " set @deleteRowNo =@deleteRowNo+1; " + System.Environment.NewLine +
                             " drop table #tempCurrentStock  " + System.Environment.NewLine +
                             " end    " + System.Environment.NewLine +
                             " Begin  " + System.Environment.NewLine +
                             " Delete From FCurrentStock " + System.Environment.NewLine +
                             " Where Qty = 0 and BinId = @BinId and BarcodeId =@BarcodeId " + System.Environment.NewLine +
                             " End  " + System.Environment.NewLine +
                             " end " + System.Environment.NewLine +
                             " drop table #temp";

            // #temp is dropped at the end, so this text can run again on the same connection. It
            // declares @deleteRowNo, @BarcodeId and @BinId, as the edit text and the RNo variant
            // do. T-SQL rejects a second declaration of a name in one batch, so these texts must
            // be sent as separate batches.
            return sqlText;
        }

        /// <summary>
        /// Same reversal as DALDEFENUpdateFcurrentStockQueryInDelete, but limited to the ledger rows
        /// whose RNo is listed in rno.
        /// </summary>
        public string EHAFCurrentStockUpdationQueryWithRNo(long transId, string rno)
        {
            // Only parts that parse as whole numbers reach the SQL. Each is re-rendered by
            // long.ToString with the invariant culture, so the IN list holds plain digits,
            // optionally with a leading minus, whatever the raw text contained.
            System.Collections.Generic.List<string> rowNumbers = new System.Collections.Generic.List<string>();
            // A null rno is treated as empty. Splitting on commas gives the candidate row numbers;
            // for example, "'3', 7,x" yields 3 and 7, and x is dropped.
            foreach (string part in (rno ?? string.Empty).Split(','))
            {
                long rowNumber;
                // Whitespace is trimmed first and single quotes second, so a quoted entry such as
                // '12' still parses to 12.
                if (long.TryParse(part.Trim().Trim('\''), out rowNumber))
                    rowNumbers.Add(rowNumber.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }

            // When no part parsed, the text contains RNo IN( ) with nothing inside, which SQL
            // Server does not accept at execution, so callers must pass at least one valid row
            // number. Otherwise the loop and sign rule match the whole-transaction reversal
            // (In+Out, negated when In>0). Only the listed rows' stock effect is undone, and
            // ledger rows of the transaction with other RNo values are left out of #temp.
            string sqlText = " select ROW_NUMBER() over(order by EntityId) as TempRNo, dbo.VoucherSeriesNo(TransId) as VSNO, " + System.Environment.NewLine +
                             " TransId as TransId, RNo as RNo, PRNo as PRNo, BarcodeId,InputQty,OutputQty,BinId  " + System.Environment.NewLine +
                             " Into #temp from dbo.FStockLedger " + System.Environment.NewLine +
                             " where  TransId =" + transId.ToString() + " and RNo IN( " + string.Join(",", rowNumbers) + " ) " + System.Environment.NewLine +
                             " declare @deleteRowNo int  " + System.Environment.NewLine +
                             " set @deleteRowNo = 1;  " + System.Environment.NewLine +
                             " declare @deleteMaxRowNo int  " + System.Environment.NewLine +
                             " set @deleteMaxRowNo = (select top(1) TempRNo from #temp order by TempRNo desc)  " + System.Environment.NewLine +
                             " while(@deleteRowNo <= @deleteMaxRowNo)  " + System.Environment.NewLine +
                             " begin " + System.Environment.NewLine +
                             " declare @BarcodeId bigint set @BarcodeId = (select BarcodeId from #temp where TempRNo = @deleteRowNo) " + System.Environment.NewLine +
                             " declare @transId bigint set @transId = (select TransId from #temp where TempRNo = @deleteRowNo) " + System.Environment.NewLine +
                             " declare @BinId bigint set @BinId = (select BinId from #temp where TempRNo = @deleteRowNo) " + System.Environment.NewLine +
                             " declare @inputQty decimal(12,6) set @inputQty = (select InputQty from #temp where TempRNo = @deleteRowNo) " + System.Environment.NewLine +
                             " declare @outputQty decimal(12,6) set @outputQty = (select OutputQty from #temp where TempRNo = @deleteRowNo) " + System.Environment.NewLine +
                             " declare @finalQty decimal(12,6) set @finalQty = @inputQty + @outputQty; " + System.Environment.NewLine +
                             " if(@inputQty > 0) " + System.Environment.NewLine +
                             " Begin " + System.Environment.NewLine +
                             " set @finalQty = -@finalQty;  " + System.Environment.NewLine +
                             " End " + System.Environment.NewLine +
                             " SElect Qty into #tempCurrentStock from dbo.FCurrentStock Where BarcodeId =@BarcodeId and BinId = @BinId " + System.Environment.NewLine +
                             " if exists(select * from #tempCurrentStock) " + System.Environment.NewLine +
                             " begin " + System.Environment.NewLine +
                             " declare @currentStockQty decimal(12,6) " + System.Environment.NewLine +
                             " set @currentStockQty = (SElect  Qty from #tempCurrentStock)   " + System.Environment.NewLine +
                             " update dbo.FCurrentStock set Qty = @currentStockQty +  @finalQty " + System.Environment.NewLine +
                             " Where BarcodeId =@BarcodeId and BinId = @BinId " + System.Environment.NewLine +
                             " set @deleteRowNo =@deleteRowNo+1; " + System.Environment.NewLine +
                             " drop table #tempCurrentStock " + System.Environment.NewLine +
                             " end " + System.Environment.NewLine +
                             " else " + System.Environment.NewLine +
                             " begin  " + System.Environment.NewLine +
                             " Insert into dbo.FCurrentStock (BarcodeId, Qty,BinId ) values (@BarcodeId,@finalQty,@BinId)   " + System.Environment.NewLine +
                             " set @deleteRowNo =@deleteRowNo+1; " + System.Environment.NewLine +
                             " drop table #tempCurrentStock  " + System.Environment.NewLine +
                             " end    " + System.Environment.NewLine +
                             " Begin  " + System.Environment.NewLine +
                             " Delete From FCurrentStock " + System.Environment.NewLine +
                             " Where Qty = 0 and BinId = @BinId and BarcodeId =@BarcodeId " + System.Environment.NewLine +
                             " End  " + System.Environment.NewLine +
                             " end " + System.Environment.NewLine +
                             " drop table #temp";

            // As in the whole-transaction reversal, #temp is dropped at the end and
            // #tempCurrentStock in every iteration, so the text can be run again on one
            // connection.
            return sqlText;
        }
    }
}
