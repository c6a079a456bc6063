/*
 * Turns a list of module descriptions into SQL script text, one private method per numbered step
 * from 2230 to 2240 (there is no 2235, 2237 or 2238). Each method walks the list in order, maps
 * each entry to a GALBEVIKModule value through _eth, and appends that module's statements to a
 * StringBuilder. Entries that match no case add nothing, and the text is returned without being
 * run. Many statements depend on the ones appended before them, such as temp tables or rows that
 * an update must renumber first, so the returned text has to run in the order it was built. Every
 * method reads _eth, and the Godown case in AlterProcedures2230 also reads the session connection
 * string.
 */
using System.Collections.Generic;
using System.Text;
using CalroVio.Enums;

namespace ReleaseUpdateLib.Helpers
{
    public partial struct ModuleWiseProceduresHelper
    {
        #region Methods

        /// <summary>
        /// Emits the 2232 statements. IndHD sets Inactive to 0 on one Mst row, and RubberInd adds
        /// one LandevelTransExtViewData row for menu 8012.
        /// </summary>
        private string AlterProcedures2232(List<string> moduleList)
        {
            // Each AppendLine ends its text with Environment.NewLine, so statements from different
            // cases stay on separate lines in the script.
            var str = new StringBuilder();

            // The list is read in order and duplicates are not removed, so a description that
            // appears twice has its statements appended twice. An empty list returns an empty
            // string.
            for (var x = 0; x < moduleList.Count; x++)
            {
                // Only the listed enum values have a case. Any other module falls out of the
                // switch and adds nothing.
                switch (_eth.GetFIModuleEnumByDescription(moduleList[x]))
                {
                    case GALBEVIKModule.IndHD:
                    {
                        // The braces only format a constant into the text, so {10009100000386}
                        // appears in the SQL as the same digits.
                        str.AppendLine($"update dbo.Mst set Inactive = 0 where MstId = {10009100000386}");
                    }

                        break;

                    case GALBEVIKModule.RubberInd:

                    {
                        // The row uses TabName 'H0', OtherTabId 0 and an empty Query, and points
                        // at FSP_RCMDataAtExtView by SPName.
                        str.AppendLine($"Insert into dbo.LandevelTransExtViewData(MenuItemId,OtherTabId,TabName,Query,SPName) Values (8012,0,'H0','','FSP_RCMDataAtExtView')");
                    }

                        break;
                }
            }

            // If no entry matched a case, the builder is still empty and the caller gets an empty
            // string.
            return str.ToString();
        }

        /// <summary>
        /// Emits the 2230 statements for ASM, Godown, FMCG and IndHD. The Godown part is added only
        /// when the database check passes.
        /// </summary>
        private string AlterProcedures2230(List<string> moduleList)
        {
            var str = new StringBuilder();

            for (var x = 0; x < moduleList.Count; x++)
            {
                switch (_eth.GetFIModuleEnumByDescription(moduleList[x]))
                {
                    case GALBEVIKModule.ASM:
                    {
                        // Copies VehicleModelId from the ASM product row with the same TransId and
                        // RNo. Only GST rows whose ProductId is still 0 are touched, so a second
                        // run leaves rows that already have an id unchanged.
                        str.AppendLine($"UPDATE dbo.FI_Trans_GSTProducts \r\nSET ProductId = t1.VehicleModelId\r\nFROM dbo.FI_Trans_ASM_Products as t1\r\nWHERE FI_Trans_GSTProducts.TransId = t1.TransId \r\nand FI_Trans_GSTProducts.RNo = t1.RNo  and FI_Trans_GSTProducts.ProductId=0");
                    }
                        break;

                    case GALBEVIKModule.Godown:
                    {
                        // Runs a live check against the database named by the session's connection
                        // string while the script is being built, not when it is run.
                        bool _isInternetAvailable = new TablesScriptHelper(0, 0).CheckingDatabaseOnlineOrOffline(SetupDataLibProject.FISetupSession._ConnectionString);
                        // Inside a switch, continue applies to the enclosing for loop. A failed
                        // check therefore skips the rest of the Godown statements and moves on to
                        // the next module.
                        if (!_isInternetAvailable)
                            continue;

                        // The rename applies only where both MstId and TypeId 1685 match.
                        str.AppendLine($"update dbo.Mst set Name ='{"BP (Brand Wise 12 digits)"}' where MstId = {10009100000078} and TypeId = {1685}");
                        str.AppendLine($"update dbo.BarcodeIncrementalData set IncrementalDigits = 5,BarcodeLength=12 where MstId = {10009100000078}");
                        // Moves the BrandId detail to RNo 2 before the next insert takes RNo 1 for
                        // LCodeId. Afterwards LCodeId is first and BrandId second in this policy.
                        str.AppendLine($"update dbo.BarcodePolicyDetails set RNo = 2,Separator =2 where MstId = {10009100000078} and Options = 'BrandId'");
                        // The new detail row uses 1685 as both MenuItemId and TransId, with
                        // Sequence 1 and OptionLength 3. It has no existence check.
                        str.AppendLine($"Insert into dbo.BarcodePolicyDetails(MenuItemId,TransId,MstId,RNo,Options,Sequence,Separator,OptionLength)\r\nValues ({1685},{1685},{10009100000078},1,'LCodeId',1,'None',3)");
                    }
                        break;

                    case GALBEVIKModule.FMCG:
                    {
                        // Gives each batch the Weight of its product's base unit as CF. A product
                        // with no MstBaseUnit row leaves CF NULL. More than one row per product
                        // makes the subquery fail under SQL Server's scalar-subquery rule.
                        str.AppendLine($"update dbo.Mst_FMCG_BatchesMstRates set CF = (Select Weight from dbo.MstBaseUnit a where a.MstId =ProductId)");

                        // Adds free quantities to paid ones for each batch and bin. For example,
                        // InputCaseQty 3 plus InputCaseFreeQty 1 gives InCase 4.
                        str.AppendLine($"select BatchId,BinId,\r\nSUM(InputCaseQty) + SUM(InputCaseFreeQty) as InCase,\r\nSUM(OutputCaseQty) + SUM(OutputCaseFreeQty) as OutCase,\r\nSUM(InputPieceQty) + SUM(InputPieceFreeQty) as InPiece,\r\nSUM(OutputPieceQty) + SUM(OutputPieceFreeQty) OutPiece \r\ninto #tempCasePiece\r\nfrom dbo.FI_Trans_FMCG_StockLedger\r\nGroup by BatchId,BinId\r\n");

                        // Converts case counts to base units by multiplying by the CF set just
                        // above. With InCase 4 and CF 12, InCaseBU is 48. The inner join drops
                        // batches that have no rate row, and ISNULL turns a NULL CF product into
                        // 0.
                        str.AppendLine($"select a.BatchId,a.BinId,\r\nISNULL(a.InCase * b.CF,0) as  InCaseBU,\r\nISNULL(a.OutCase * b.CF,0) as OutCaseBU,\r\nInPiece,outPiece \r\ninto #tempCaseBU\r\nFrom dbo.#tempCasePiece a \r\njoin dbo.Mst_FMCG_BatchesMstRates b on a.BatchId = b.BatchId \r\n");

                        // Net stock is inward units minus outward units. With InCaseBU 48, InPiece
                        // 5, OutCaseBU 24 and OutPiece 2, Qty is (48+5)-(24+2) = 27.
                        str.AppendLine($"select BatchId,BinId,\r\n(InCaseBU+InPiece) - (OutCaseBU+OutPiece) as Qty\r\ninto #tempFMCurData\r\nFrom dbo.#tempCaseBU\r\n");

                        // SELECT INTO creates the backup table, so this statement fails if
                        // BackupCurrentStock2230 already exists. The delete and reload that follow
                        // run only after the old stock has been copied.
                        str.AppendLine($"select * into dbo.BackupCurrentStock2230 From dbo.FI_Trans_FMCG_CurrentStock");
                        str.AppendLine($"Delete from dbo.FI_Trans_FMCG_CurrentStock");
                        // Reads #tempFMCurData, which was made two statements earlier. The whole
                        // FMCG block works only when it runs in one session, in the order it was
                        // appended.
                        str.AppendLine($"Insert Into FI_Trans_FMCG_CurrentStock(BatchId,Qty,BinId) \r\nselect BatchId,Qty,BinId From dbo.#tempFMCurData \r\n");

                        // Dropping the three temp tables lets a later SELECT INTO with the same
                        // names succeed in the same session.
                        str.AppendLine($"drop table #tempCasePiece,#tempCaseBU,#tempFMCurData");
                    }
                        break;

                    case GALBEVIKModule.IndHD:
                    {
                        // Puts every distinct CRNo from the stock ledger into FBId as BId. The
                        // temp table is dropped in the same statement text.
                        str.AppendLine($"select distinct CRNo as BId into #tempBId  from dbo.FStockLedger \r\nInsert into dbo.FBId (BId)\r\nselect BId from #tempBId\r\ndrop table #tempBId");

                        // Each insert is guarded by MenuItemId 8506 plus SPName, so a rerun adds
                        // neither the 'H1' header row nor the 'B1' body row a second time.
                        str.AppendLine($"if not exists(select * From dbo.LandevelTransExtViewData where MenuItemId = 8506 and SPName = 'FSP_Production_HeaderExtenstionView')\r\n begin\r\n Insert Into dbo.LandevelTransExtViewData (MenuItemId,OtherTabId,TabName,Query,SPName) values (8506,0,'H1','','FSP_Production_HeaderExtenstionView')\r\n end\r\n\r\n if not exists(select * From dbo.LandevelTransExtViewData where MenuItemId = 8506 and SPName = 'FSP_Production_FGRBodyFillingExtView')\r\n begin\r\n Insert Into dbo.LandevelTransExtViewData (MenuItemId,OtherTabId,TabName,Query,SPName) values (8506,0,'B1','','FSP_Production_FGRBodyFillingExtView')\r\n end");

                        // Copies production indent barcodes with PRNo 0 and BarcodeQty as Qty. The
                        // NOT IN works per TransId, so a transaction that already has any detail
                        // row is skipped entirely.
                        str.AppendLine($"insert into dbo.FI_Trans_ERPProductBarcodeDetails (TransId,RNo,PRNo,BarcodeId,BId,Qty)\r\nSelect TransId, RNo, 0, BarcodeId, BId, BarcodeQty as Qty from FI_Trans_ProductionIndentBarcodes where TransId not in \r\n(Select TransId from FI_Trans_ERPProductBarcodeDetails)");
                    }
                        break;
                }
            }

            return str.ToString();
        }

        /// <summary>
        /// Emits the 2231 statements. Godown gets the GST backfill and FMCG gets the CF copy and a
        /// base-unit flag update.
        /// </summary>
        private string AlterProcedures2231(List<string> moduleList)
        {
            var str = new StringBuilder();

            for (var x = 0; x < moduleList.Count; x++)
            {
                switch (_eth.GetFIModuleEnumByDescription(moduleList[x]))
                {

                    // The 8289/8290 charge-line check looks only at IsCDTab = 1 rows. Their charge
                    // lines are therefore still added after the product lines for the same TransId
                    // were inserted one statement before. The 8296 check looks at all GST product
                    // rows.
                    case GALBEVIKModule.Godown:
                    {
                        // This backfills tax header and product rows for active vouchers
                        // (Status=0) of the CYRAREL menus. The 8289 and 8290 vouchers get TransType 1,
                        // and their product lines and charge lines are both added. The 8296
                        // vouchers get TransType 4 and only their charge lines. Charge rows use
                        // AccountId as ProductId, Qty 0 and IsCDTab 1. The NOT IN checks skip
                        // transactions that are already present.
                        str.AppendLine($"\r\nselect MenuItemId into #tempRGFPVMenu From dbo.GetMultiMenuItemIds('8289,8290')\r\n\r\nInsert into dbo.FI_Trans_GSTHeader(TransId,Date,BranchId,AccountId,VS,VN,RefBillNo,RefBillDate,BVBfrRoundoff,RoundoffAmt,TransType,TaxClassId)\r\nselect a.TransId,b.Date,b.BranchId,b.AccountId,a.VS,a.VN,b.RefBillNo,b.RefBillDate,c.BVBfrRoundoff,c.RoundoffAmt,1 as TransType,b.TaxClassId\r\nfrom dbo.Voucher a\r\njoin dbo.FHeader b on a.TransId = b.TransId\r\njoin dbo.FSecHeader c on a.TransId = c.TransId\r\nwhere a.MenuItemId in (select MenuItemId from #tempRGFPVMenu)\r\nand a.TransId not in (select TransId From dbo.FI_Trans_GSTHeader) and a.Status=0\r\n\r\nInsert into dbo.FI_Trans_GSTProducts(TransId,RNo,ProductId,Qty,Amount,AV,CGSTRate,SGSTRate,IGSTRate,IsCDTab)\r\nselect a.TransId,a.RNo,a.ProductId,a.Qty,a.Rate as Amount,a.AV,a.CGSTRate,a.SGSTRate,a.IGSTRate,0 as IsCDTab \r\nfrom dbo.FI_Trans_CYRAREL_Products a \r\njoin dbo.Voucher v on a.TransId =v.TransId\r\nwhere v.MenuItemId in (select MenuItemId from #tempRGFPVMenu)\r\nand a.TransId not in (select TransId From dbo.FI_Trans_GSTProducts) and v.Status=0\r\n\r\nInsert into dbo.FI_Trans_GSTProducts(TransId,RNo,ProductId,Qty,Amount,AV,CGSTRate,SGSTRate,IGSTRate,IsCDTab)\r\nselect a.TransId,a.RNo,a.AccountId as ProductId,0 as Qty,a.Charges as Amount,a.AV,a.CGSTRate,a.SGSTRate,a.IGSTRate,1 as IsCDTab \r\nfrom dbo.FChargesDeductions a \r\njoin dbo.Voucher v on a.TransId =v.TransId\r\nwhere v.MenuItemId in (select MenuItemId from #tempRGFPVMenu)\r\nand a.TransId not in (select TransId From dbo.FI_Trans_GSTProducts where IsCDTab=1) and v.Status=0\r\n\r\nselect MenuItemId into #tempRGFPRMenu From dbo.GetMultiMenuItemIds('8296')\r\n\r\n Insert into dbo.FI_Trans_GSTHeader(TransId,Date,BranchId,AccountId,VS,VN,RefBillNo,RefBillDate,BVBfrRoundoff,RoundoffAmt,TransType,TaxClassId)\r\n select a.TransId,b.Date,b.BranchId,b.AccountId,a.VS,a.VN,b.RefBillNo,b.RefBillDate,c.BVBfrRoundoff,c.RoundoffAmt,4 as TransType,b.TaxClassId\r\n from dbo.Voucher a\r\n join dbo.FHeader b on a.TransId = b.TransId\r\n join dbo.FSecHeader c on a.TransId = c.TransId\r\n where a.MenuItemId in (select MenuItemId from #tempRGFPRMenu)\r\n  and a.TransId not in (select TransId From dbo.FI_Trans_GSTHeader) and a.Status=0\r\n\r\n Insert into dbo.FI_Trans_GSTProducts(TransId,RNo,ProductId,Qty,Amount,AV,CGSTRate,SGSTRate,IGSTRate,IsCDTab)\r\n select a.TransId,a.RNo,a.AccountId as ProductId,0 as Qty,a.Charges as Amount,a.AV,a.CGSTRate,a.SGSTRate,a.IGSTRate,1 as IsCDTab \r\n from dbo.FChargesDeductions a \r\n join dbo.Voucher v on a.TransId =v.TransId\r\n where v.MenuItemId in (select MenuItemId from #tempRGFPRMenu)\r\n and a.TransId not in (select TransId From dbo.FI_Trans_GSTProducts) and v.Status=0\r\n\r\n\r\n drop table #tempRGFPVMenu,#tempRGFPRMenu");
                    }
                        break;

                    case GALBEVIKModule.FMCG:
                    {
                        // Copies each batch's CF onto the FMCG product lines with the same
                        // BatchId. Lines whose batch has no rate row keep their old CF.
                        str.AppendLine($"Update dbo.FI_Trans_FMCG_Products \r\nset CF = t2.CF\r\nfrom dbo.Mst_FMCG_BatchesMstRates t2\r\nwhere FI_Trans_FMCG_Products.BatchId = t2.BatchId");

                        // There is no WHERE clause, so every MstBaseUnit row gets the same
                        // IsSerialNoProduct value.
                        str.AppendLine($"update dbo.MstBaseUnit set IsSerialNoProduct = {10009100000125}");
                    }
                        break;

                }
            }
            return str.ToString();

        }

        /// <summary>
        /// Emits the 2233 statements. Only HCM adds anything: net salary is recalculated on payslip
        /// rows from their pay components.
        /// </summary>
        private string AlterProcedures2233(List<string> moduleList)
        {
            var str = new StringBuilder();

            for (var x = 0; x < moduleList.Count; x++)
            {
                switch (_eth.GetFIModuleEnumByDescription(moduleList[x]))
                {

                    case GALBEVIKModule.HCM:
                    {
                        // Amounts of component type 10009100000236 go to Earnings and those of
                        // 10009100000237 go to Deductions. Any other type counts as 0 in both. For
                        // example, 5000 and 1000 in Earnings and 700 in Deductions give NetSal
                        // 6000-700 = 5300. Payslip rows with no components keep their old
                        // NetSalary.
                        str.AppendLine($"select b.ComponentTypeId,a.TransId,a.EmployeeId,\r\ncase when b.ComponentTypeId = 10009100000236 then SUM(Amount) else 0 end as Earnings ,\r\ncase when b.ComponentTypeId = 10009100000237 then SUM(Amount) else 0 end as Deductions  \r\ninto #tempEarDed \r\nfrom dbo.FI_Trans_PayrollPayslipPayComponents a\r\njoin Payroll_MstPayComponents b on a.PayComponentId = b.MstId \r\nGroup by b.ComponentTypeId,a.TransId,a.EmployeeId\r\n\r\nselect TransId,EmployeeId,SUM(Earnings)-SUM(Deductions) as NetSal\r\ninto #tempNetSal\r\nFrom #tempEarDed\r\ngroup by TransId,EmployeeId\r\n\r\nUPDATE dbo.FI_Trans_PayrollPayslipBodyData \r\nSET NetSalary = t1.NetSal\r\nFROM #tempNetSal as t1\r\nWHERE FI_Trans_PayrollPayslipBodyData.TransId = t1.TransId AND FI_Trans_PayrollPayslipBodyData.EmployeeId = t1.EmployeeId\r\n\r\nDrop table #tempEarDed,#tempNetSal");
                    }
                        break;
                }
            }
            return str.ToString();

        }

        /// <summary>
        /// Emits the 2234 statements for Godown. Nearly every insert is guarded, so rerunning the
        /// script adds no duplicates.
        /// </summary>
        private string AlterProcedures2234(List<string> moduleList)
        {
            var str = new StringBuilder();

            for (var x = 0; x < moduleList.Count; x++)
            {
                switch (_eth.GetFIModuleEnumByDescription(moduleList[x]))
                {
                    case GALBEVIKModule.Godown:
                    {
                        // The guard checks only Port and BaudRate. The insert has no column list,
                        // so its seven values follow the table's column order.
                        str.AppendLine($"if not exists(select * from dbo.WeighingMachineConfig where Port='COM1' and BaudRate = '9600')\r\n                begin\r\n                Insert into dbo.WeighingMachineConfig Values ('COM1',9600,'Even',7,'One',0,0)\r\n                end");
                        // Guarded by MenuItemId 8339 and ButtonName. If the row already exists, it
                        // is not changed.
                        str.AppendLine($"If Not Exists (Select MenuItemId from dbo.LandevelPendingsSetoff where MenuItemId = 8339 and ButtonName ='Get Pending Orders')\r\n                Begin\r\n                Insert into dbo.LandevelPendingsSetoff(MenuItemId,PendingTypeId,TabName,GettingQueryName,FillingQueryName,ButtonName,PendingSetOffName,SetoffTabId,ComponentName) \r\n                Values(8339,2042041,'H1','CYRAREL SO Getting Query','CYRAREL SO Filling Query','Get Pending Orders','CYRAREL SO Qty Setoff',1,'CYRAREL Pendings Component') \r\n                End");
                        // These inserts give no column list, so the six values must match the
                        // column order of LandevelTransExtViewData. This differs from the
                        // five-column inserts elsewhere in this file, which name their columns.
                        str.AppendLine($"If Not Exists (select MenuItemId From dbo.LandevelTransExtViewData where MenuItemId = 8339 and SPName = 'FSP_CYRAREL_GVFillAtExtView')\r\n                Begin\r\n                Insert into dbo.LandevelTransExtViewData Values \r\n                (8339, 49, 'B1', '', 'FSP_CYRAREL_GVFillAtExtView','CYRARELGiftVoucherData')\r\n                End");
                        // Like the other ext-view inserts for 8339, this guard checks MenuItemId
                        // plus SPName only. An existing row with that SP name keeps its old
                        // OtherTabId and TabName.
                        str.AppendLine($"If Not Exists (select MenuItemId From dbo.LandevelTransExtViewData where MenuItemId = 8339 and SPName = 'FSP_CYRAREL_PendingIdFillingAtExtView')\r\n                Begin\r\n                Insert into dbo.LandevelTransExtViewData Values \r\n                (8339,0,'B1','','FSP_CYRAREL_PendingIdFillingAtExtView','CYRAREL ExtView Component')\r\n                End");
                        str.AppendLine($"if not exists(select MenuItemId from dbo.LandevelTransExtViewData where MenuItemId =8339 and SPName = 'FSP_CYRAREL_CVExtView')\r\n                begin\r\n                Insert into dbo.LandevelTransExtViewData Values \r\n                (8339,31,'B1','','FSP_CYRAREL_CVExtView','CYRAREL ExtView Component')\r\n                End");
                        str.AppendLine($"If Not Exists (select MenuItemId From dbo.LandevelTransExtViewData where MenuItemId = 8339 and SPName = 'FSP_CYRAREL_SalesCustomer_ExtView')\r\n                Begin\r\n                Insert into dbo.LandevelTransExtViewData Values \r\n                (8339,0,'H1','','FSP_CYRAREL_SalesCustomer_ExtView','CYRAREL ExtView Component')\r\n                End");
                        str.AppendLine($"If Not Exists (select MenuItemId From dbo.LandevelTransExtViewData where MenuItemId = 8339 and SPName = 'FSP_CYRAREL_BAValuesFillingAtEXtView')\r\n                Begin\r\n                Insert into dbo.LandevelTransExtViewData Values \r\n                (8339,3,'B1','','FSP_CYRAREL_BAValuesFillingAtEXtView','CYRAREL ExtView Component')\r\n                End");
                        str.AppendLine($"if not exists(select MenuItemId from dbo.LandevelTransExtViewData where MenuItemId = 8339 and SPName = 'FSP_CYRAREL_ExchangeQtyFillingAtExtView')\r\n                begin\r\n                Insert into dbo.LandevelTransExtViewData Values (8339,0,'B1','','FSP_CYRAREL_ExchangeQtyFillingAtExtView','CYRAREL ExtView Component')\r\n                End");
                        // Sets Inactive to 0 on both listed Mst rows in one update.
                        str.AppendLine($"update dbo.Mst set Inactive = 0 where MstId in ({10009100000123},{10009100000128})");
                    }
                        break;
                }
            }
            return str.ToString();

        }

        /// <summary>
        /// Emits the 2236 statements for Godown. Companion tables get default rows for barcodes
        /// that have none yet.
        /// </summary>
        private string AlterProcedures2236(List<string> moduleList)
        {
            var str = new StringBuilder();

            for (var x = 0; x < moduleList.Count; x++)
            {
                switch (_eth.GetFIModuleEnumByDescription(moduleList[x]))
                {
                    case GALBEVIKModule.Godown:
                    {
                        // Adds zero token rate and amount for each rate row whose BId is not yet
                        // in FBToken. Under SQL's NOT IN rules, a NULL BId in FBToken would stop
                        // any row from being added.
                        str.AppendLine($"Insert into dbo.FBToken (BarcodeId,TokenRate,TokenAmt,BId)\r\nselect BarcodeId,0,0,BId from dbo.FBRates where BId not in (select BId from FBToken)");
                        // Works like the token fill above, but with WSP 0 and checks against
                        // FBwsp.
                        str.AppendLine($"Insert into dbo.FBwsp (BarcodeId,WSP,BId)\r\nselect BarcodeId,0,BId from dbo.FBRates where BId not in (select BId from FBwsp)");
                        // Each barcode without an expiry row gets the fixed date '1800-01-01'. The
                        // check is by BarcodeId, not BId.
                        str.AppendLine($"Insert into dbo.FI_Trans_FBExp (BarcodeId,ExpiryDate)\r\nselect BarcodeId,'1800-01-01' from dbo.FBarcodeMst where BarcodeId not in (select BarcodeId from FI_Trans_FBExp)");
                        // Copies attributes from the barcode's product in MstAttributes. Because
                        // the join is inner, barcodes whose product has no attribute row get
                        // nothing.
                        str.AppendLine($"Insert into dbo.FBAttributes(BarcodeId,BrandId,CategoryId,SubCategoryId,ColourId,SizeId,TypeId,PartNo,StyleNo,DesignNo)\r\nselect BarcodeId,b.BrandId,b.CategoryId,b.SubCategoryId,b.ColourId,b.SizeId,b.TypeId,b.PartNo,b.StyleNo,b.DesignNo from dbo.FBarcodeMst a\r\njoin dbo.MstAttributes b on a.ProductId = b.MstId\r\nwhere BarcodeId not in (select BarcodeId from FBAttributes)");
                    }
                        break;
                }
            }
            return str.ToString();

        }

        /// <summary>
        /// Emits the 2239 statements for Godown. UPI3/UPI4 amount fields and UPIAccId3/UPIAccId4
        /// account fields are added for menus 8329 and 8330. None of these inserts is guarded.
        /// </summary>
        private string AlterProcedures2239(List<string> moduleList)
        {
            var str = new StringBuilder();

            for (var x = 0; x < moduleList.Count; x++)
            {
                switch (_eth.GetFIModuleEnumByDescription(moduleList[x]))
                {
                    case GALBEVIKModule.Godown:
                    {
                        // Each AppendLine joins two inserts with "\r\n". The leading line breaks
                        // on the later calls only add blank lines between batches.
                        str.AppendLine($"Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values ({8329},'UPI3','','CYRARELSalesHeader','UPI3','H',0,'Amount',35,0)" + "\r\n" +
                                             $"Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values ({8329},'UPI4','','CYRARELSalesHeader','UPI4','H',0,'Amount',35,0)");
                        str.AppendLine($"\r\nInsert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values ({8330},'UPI3','','CYRARELSalesHeader','UPI3','H',0,'Amount',35,0)" + "\r\n" +
                                        $"Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values ({8330},'UPI4','','CYRARELSalesHeader','UPI4','H',0,'Amount',35,0)");
                        // These account fields use MstTypeId 101, DataType 'String' and Position
                        // 20, while the amount fields above use 0, 'Amount' and 35.
                        str.AppendLine($"\r\n\r\nInsert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values ({8329},'UPIAccId3','UPI A/C3','CYRARELSalesHeader','UPIAccId3','H',101,'String',20,0)" + "\r\n" +
                                             $"Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values ({8329},'UPIAccId4','UPI A/C4','CYRARELSalesHeader','UPIAccId4','H',101,'String',20,0)");
                        str.AppendLine($"\r\nInsert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values ({8330},'UPIAccId3','UPI A/C3','CYRARELSalesHeader','UPIAccId3','H',101,'String',20,0)" + "\r\n" +
                                        $"Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values ({8330},'UPIAccId4','UPI A/C4','CYRARELSalesHeader','UPIAccId4','H',101,'String',20,0)");
                    }
                        break;
                }
            }
            return str.ToString();

        }

        /// <summary>
        /// Emits the 2240 statements for ZRA. Three response fields are added for each of menus
        /// 8090, 8096, 8130 and 8136, which makes 12 unguarded rows.
        /// </summary>
        private string AlterProcedures2240(List<string> moduleList)
        {
            var str = new StringBuilder();

            for (var x = 0; x < moduleList.Count; x++)
            {
                switch (_eth.GetFIModuleEnumByDescription(moduleList[x]))
                {
                    case GALBEVIKModule.ZRA:
                    {
                        // These inserts give no column list, so the ten values fill TransMetaData
                        // in the table's own column order.
                        str.AppendLine($"Insert Into dbo.TransMetaData values ({8090},'RcptNo','ZRARcptNo','H','FI_Trans_ZRA_TransResponse','RcptNo',0,'String',59,1)\r\nInsert Into dbo.TransMetaData values ({8090},'SdcId','ZRASdcId','H','FI_Trans_ZRA_TransResponse','SdcId',0,'String',59,1)\r\nInsert Into dbo.TransMetaData values ({8090},'MRCNo','ZRAMRCNo','H','FI_Trans_ZRA_TransResponse','MRCNo',0,'String',59,1)\r\n\r\nInsert Into dbo.TransMetaData values ({8096},'RcptNo','ZRARcptNo','H','FI_Trans_ZRA_TransResponse','RcptNo',0,'String',59,1)\r\nInsert Into dbo.TransMetaData values ({8096},'SdcId','ZRASdcId','H','FI_Trans_ZRA_TransResponse','SdcId',0,'String',59,1)\r\nInsert Into dbo.TransMetaData values ({8096},'MRCNo','ZRAMRCNo','H','FI_Trans_ZRA_TransResponse','MRCNo',0,'String',59,1)\r\n\r\nInsert Into dbo.TransMetaData values ({8130},'RcptNo','ZRARcptNo','H','FI_Trans_ZRA_TransResponse','RcptNo',0,'String',59,1)\r\nInsert Into dbo.TransMetaData values ({8130},'SdcId','ZRASdcId','H','FI_Trans_ZRA_TransResponse','SdcId',0,'String',59,1)\r\nInsert Into dbo.TransMetaData values ({8130},'MRCNo','ZRAMRCNo','H','FI_Trans_ZRA_TransResponse','MRCNo',0,'String',59,1)\r\n\r\nInsert Into dbo.TransMetaData values ({8136},'RcptNo','ZRARcptNo','H','FI_Trans_ZRA_TransResponse','RcptNo',0,'String',59,1)\r\nInsert Into dbo.TransMetaData values ({8136},'SdcId','ZRASdcId','H','FI_Trans_ZRA_TransResponse','SdcId',0,'String',59,1)\r\nInsert Into dbo.TransMetaData values ({8136},'MRCNo','ZRAMRCNo','H','FI_Trans_ZRA_TransResponse','MRCNo',0,'String',59,1)");
                    }
                        break;
                }
            }
            return str.ToString();

        }
        #endregion Methods
    }
}
