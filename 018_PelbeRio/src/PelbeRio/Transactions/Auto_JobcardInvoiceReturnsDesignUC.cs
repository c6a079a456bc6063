/*
 * Builds the screen layout and posting rules for the jobcard invoice returns transaction.
 * GetSystemDefinedColumns fills an FTransFeaturesData with grid sizing, four header groups
 * (Header, H0, H1, H2) and two body grids (Products on Body, Labour on Body2). It places each
 * field by a running position counter. Functionality then reads that same configData. If it has
 * header groups, it returns pending and ledger rules addressed to the first group, and if it has
 * body grids, it adds one stock-ledger rule on the Body tab. Functionality depends on
 * GetSystemDefinedColumns having run first, since it only checks HfdList and BfdList for entries
 * and then reads HfdList[0].
 */
using FI_TransDesigner.TransData;
using FI_TransDesigner.Rules;
using CalroVio.Enums;
using CalveRel.Constants;
using FI_TransDesigner.Helpers;
using System.Linq;
using TellaDex.Helpers;

namespace PelbeRio.Transactions
{
	
	/// <summary>
	/// Holds no layout state of its own. It keeps only the context-menu handler from its
	/// constructor, and both methods work on the configData the caller passes in.
	/// </summary>
	public class Auto_JobcardInvoiceReturnsDesignUC
    {

        /// <summary>
        /// Passed unchanged to every CustomMenuItem built in GetSystemDefinedColumns, so this one
        /// object backs the delete items of both the Products and Labour grids.
        /// </summary>
        private IFContextMenu _icontextMenu;

        /// <summary>
        /// The 'as' cast does not throw. It leaves _icontextMenu null when obj is null or does not
        /// implement IFContextMenu, and that null is then handed to every menu item.
        /// </summary>
        public Auto_JobcardInvoiceReturnsDesignUC(object obj)
        {
            _icontextMenu = obj as IFContextMenu;
        }

        /// <summary>
        /// Appends to configData in place and returns the same object. Nothing is cleared first, so
        /// calling it twice on one configData adds every design entry, header group, header column
        /// and body grid a second time.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {

            configData.DefaultVS = "JIR" ;
            // The three row heights (30, 10, 60) add up to 100, and so do the two column widths
            // (75, 25) added just below.
            configData.DesignList.Add(new TransConfigDesignData() { Row = 0, RowHeight = 30 });
            configData.DesignList.Add(new TransConfigDesignData() { Row = 1, RowHeight = 10 });
            configData.DesignList.Add(new TransConfigDesignData() { Row = 2, RowHeight = 60 });
            configData.DesignList.Add(new TransConfigDesignData() { Col = 0, ColWidth = 75 });
            configData.DesignList.Add(new TransConfigDesignData() { Col = 1, ColWidth = 25 });
            configData.HeaderLabelWidth = 90;

            HFD headerfirst = new HFD(0);
            headerfirst.GBName = "Header";
            headerfirst.RowDefinitions = 0;
            headerfirst.address = FTabs.Header.ToString();
            // p gives each field its position. Twenty-four ++p calls number the Header fields 1 to
            // 24, from Auto_Date to Auto_JBITransId. p is not reset, so it keeps counting into the
            // H0 and H2 groups below.
            int p = 0;
            configData.HeaderColsList.Add(new Auto_Date(++p, headerfirst.address).colData);
            configData.HeaderColsList.Add(new Auto_BranchId(++p, headerfirst.address, false).colData);
            configData.HeaderColsList.Add(new Auto_Location(++p, headerfirst.address, false).colData);

            configData.HeaderColsList.Add(new Auto_StorageBin(++p, headerfirst.address, false).colData);
            configData.HeaderColsList.Add(new Auto_InvNo(++p, headerfirst.address).colData);
            configData.HeaderColsList.Add(new Auto_InvNoFill(++p, headerfirst.address).colData);
            // Both sales-account fields take true, a label and the Income chart-of-accounts group
            // converted to int, so the product and labour account pickers draw from the same
            // account group.
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIContraAccount(++p, headerfirst.address, true, "Product Sales A/C", System.Convert.ToInt32(MstTypeGroups.ChartOfAccounts_Income)).colData);
            configData.HeaderColsList.Add(new AutoLabourAccount(++p, headerfirst.address, true, "Labour Sales A/C", System.Convert.ToInt32(MstTypeGroups.ChartOfAccounts_Income)).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FICGSTOutAccount(++p, headerfirst.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FISGSTOutAccount(++p, headerfirst.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIIGSTOutAccount(++p, headerfirst.address).colData);
            
            configData.HeaderColsList.Add(new AutoBillDiscAccount(++p, headerfirst.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIRoundoffAccount(++p, headerfirst.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIVoucherType(++p, headerfirst.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIExecutive(++p, headerfirst.address).colData);
            configData.HeaderColsList.Add(new AutoSr_VehicleId(++p, headerfirst.address, true).colData);
            configData.HeaderColsList.Add(new AutoSr_VehicleCustomerId(++p, headerfirst.address).colData);
            // TaxClass, RefBillNo, RefBillDate and Remarks are held in locals so their Width can
            // be set to 200 before they are added. The other header fields keep whatever width
            // their helper gives them.
            TransColumnPropertiesData taxClass = new TellaDex.Helpers.FITaxClass(++p, headerfirst.address).colData;
            taxClass.Width = 200;
            configData.HeaderColsList.Add(taxClass);
            configData.HeaderColsList.Add(new Auto_PriceList(++p, headerfirst.address).colData);
            configData.HeaderColsList.Add(new AutoSr_ServiceExId(++p, headerfirst.address).colData);
            TransColumnPropertiesData refBillNo = new TellaDex.Helpers.FIRefBillNo(++p, headerfirst.address).colData;
            refBillNo.Width = 200;
            configData.HeaderColsList.Add(refBillNo);
            TransColumnPropertiesData refBillDate = new TellaDex.Helpers.FIRefBillDate(++p, headerfirst.address).colData;
            refBillDate.Width = 200;
            configData.HeaderColsList.Add(refBillDate);
            TransColumnPropertiesData remarks = new TellaDex.Helpers.FIRemarks(++p, headerfirst.address).colData;
            remarks.Width = 200;
            configData.HeaderColsList.Add(remarks);
            configData.HeaderColsList.Add(new Auto_JBITransId(++p, headerfirst.address).colData);
            configData.HfdList.Add(headerfirst);

            // H0 positions come from two counters. Its first seven fields continue p, taking 25 to
            // 31. Then cd starts at 1, so FIBVBfrRoundoff through AutoSr_Balance are numbered 1 to
            // 8.
            HFD headerthird = new HFD(0)
            {

                RowDefinitions = 0,//there is only single row for Balance and making cash paid
                ColumnDefinitions = 1,
                GBName = "Collection",
                address = FTabs.H0.ToString()
            };
            int cd = 0;
            configData.HeaderColsList.Add(new Auto_CDCharges(++p, headerthird.address).colData);
            configData.HeaderColsList.Add(new Auto_CDDeductions(++p, headerthird.address).colData);
            configData.HeaderColsList.Add(new Auto_CDTotalCharges(++p, headerthird.address).colData);
            configData.HeaderColsList.Add(new Auto_Adjusted(++p, headerthird.address).colData);
            configData.HeaderColsList.Add(new Auto_Payments(++p, headerthird.address).colData);
            configData.HeaderColsList.Add(new Auto_BillDiscRate(++p, headerthird.address).colData);
            configData.HeaderColsList.Add(new Auto_BillDisc(++p, headerthird.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIBVBfrRoundoff(++cd, headerthird.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIRoundoffType(++cd, headerthird.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIRoundoff(++cd, headerthird.address).colData);
            configData.HeaderColsList.Add(new Auto_ProductNet(++cd, headerthird.address).colData);
            configData.HeaderColsList.Add(new Auto_labourCharges(++cd, headerthird.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIBillValue(++cd, headerthird.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FITotalValue(++cd, headerthird.address).colData);
            // Balance is the only H0 field whose width is set here. It is widened to 150 before
            // being added.
            TransColumnPropertiesData balance = new AutoSr_Balance(++cd, headerthird.address).colData;
            balance.Width = 150;
            configData.HeaderColsList.Add(balance);
            configData.HfdList.Add(headerthird);

            // H1 is registered with RequiredValidation off and ColSpan 2, but no columns are added
            // to it here. Being third in HfdList, after Header and H0, it is never the HfdList[0]
            // that Functionality reads.
            HFD headerFifth = new HFD(0);
            headerFifth.GBName = "Jobcard Details";
            headerFifth.address = FTabs.H1.ToString();
            headerFifth.RequiredValidation = false;
            headerFifth.RowDefinitions = 1;
            headerFifth.ColSpan = 2;
            configData.HfdList.Add(headerFifth);

            // H2 has no group name; its first four fields number from e, while the e-invoice
            // and e-waybill fields carry on from p.
            HFD headerfourth = new HFD(0);
            headerfourth.address = FTabs.H2.ToString();
            int e = 0;
            configData.HeaderColsList.Add(new AutoSr_VehicleDetails(++e, headerfourth.address).colData);
            configData.HeaderColsList.Add(new AutoSr_CustomerDetails(++e, headerfourth.address).colData);
            configData.HeaderColsList.Add(new FIPay(++e, headerfourth.address).colData);
            configData.HeaderColsList.Add(new FIInclusive(++e, headerfourth.address).colData);
            // Trace: after H0, p stands at 31, so FIsEInvoice, FIsEWaybill and
            // Auto_EWaybillDetails take positions 32, 33 and 34, while the four fields above it
            // were numbered 1 to 4 by e.
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIsEInvoice(++p, headerfourth.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIsEWaybill(++p, headerfourth.address).colData);
            configData.HeaderColsList.Add(new Auto_EWaybillDetails(++p, headerfourth.address).colData);

            configData.HfdList.Add(headerfourth);


            // Products grid on the Body tab. Functionality's stock-ledger rule reads the product,
            // quantity and rate columns from this same tab.
            BFD bodyFirst = new BFD(1);
            bodyFirst.TabName = "Products";
            bodyFirst.RequiredFooter = 1;
            bodyFirst.address = FTabs.Body.ToString();

            // Both menu items carry bodyFirst.address, which ties them to the Products grid. Only
            // the second one sets a display Header.
            CustomMenuItem menudelete = new CustomMenuItem(_icontextMenu, "Delete");
            menudelete.address = bodyFirst.address;

            CustomMenuItem deleteinvalidrows = new CustomMenuItem(_icontextMenu, "DeleteInvalidRows")
            {
                address = bodyFirst.address,
                Header = "Delete Invalid Rows",
            };



            // Assigns a new array, so the grid ends up with exactly these two items, whatever
            // _menuItemsList held before.
            bodyFirst._menuItemsList = new CustomMenuItem[]
            {
                menudelete,
                deleteinvalidrows
            };
            bodyFirst.RowDefinitions = 2;
            bodyFirst.ColSpan = 2;
            int r = 0;
            // r numbers the Products columns 1 to 31 in order, from Auto_Product to
            // Auto_Narration. The pending, rate, discount and GST columns sit between
            // Auto_ProductQty at 5 and Auto_Net at 30.
            bodyFirst.bodyColsList.Add(new Auto_Product(++r, bodyFirst.address).colData);
            bodyFirst.bodyColsList.Add(new Auto_ProductBaseUnit(++r, bodyFirst.address).colData);
            bodyFirst.bodyColsList.Add(new TellaDex.Helpers.FIProductCode(++r, bodyFirst.address).colData);
            bodyFirst.bodyColsList.Add(new Auto_ProductHSN(++r, bodyFirst.address).colData);
            bodyFirst.bodyColsList.Add(new Auto_ProductQty(++r, bodyFirst.address).colData);
            bodyFirst.bodyColsList.Add(new TellaDex.Helpers.FPendingVNo(++r, bodyFirst.address).colData);
            bodyFirst.bodyColsList.Add(new TellaDex.Helpers.FPendingVNoDate(++r, bodyFirst.address).colData);
            bodyFirst.bodyColsList.Add(new TellaDex.Helpers.FPendingRefBillNo(++r, bodyFirst.address).colData);
            bodyFirst.bodyColsList.Add(new TellaDex.Helpers.FPendingRefBillDate(++r, bodyFirst.address).colData);
            bodyFirst.bodyColsList.Add(new TellaDex.Helpers.FPendingQty(++r, bodyFirst.address).colData);
            bodyFirst.bodyColsList.Add(new TellaDex.Helpers.FPendingBalanceQty(++r, bodyFirst.address).colData);
            bodyFirst.bodyColsList.Add(new Auto_IssueTypeId(++r, bodyFirst.address).colData);
            bodyFirst.bodyColsList.Add(new Auto_ClaimId(++r, bodyFirst.address).colData);
            bodyFirst.bodyColsList.Add(new Auto_ProductsRate(++r, bodyFirst.address).colData);
            bodyFirst.bodyColsList.Add(new Auto_Gross(++r, bodyFirst.address).colData);
            bodyFirst.bodyColsList.Add(new Auto_ProductMRP(++r, bodyFirst.address).colData);
            bodyFirst.bodyColsList.Add(new TellaDex.Helpers.FIMRPAmount(++r, bodyFirst.address).colData);
            bodyFirst.bodyColsList.Add(new Auto_ProDiscRate(++r, bodyFirst.address).colData);
            bodyFirst.bodyColsList.Add(new Auto_ProductDisc(++r, bodyFirst.address).colData);
            bodyFirst.bodyColsList.Add(new Auto_AddlDiscRate(++r, bodyFirst.address).colData);
            bodyFirst.bodyColsList.Add(new Auto_AddlDisc(++r, bodyFirst.address).colData);
            bodyFirst.bodyColsList.Add(new Auto_GMD(++r, bodyFirst.address).colData);
            bodyFirst.bodyColsList.Add(new Auto_ProductAV(++r, bodyFirst.address).colData);
            bodyFirst.bodyColsList.Add(new Auto_CGSTRate(++r, bodyFirst.address).colData);
            bodyFirst.bodyColsList.Add(new Auto_CGST(++r, bodyFirst.address).colData);
            bodyFirst.bodyColsList.Add(new Auto_SGSTRate(++r, bodyFirst.address).colData);
            bodyFirst.bodyColsList.Add(new Auto_SGST(++r, bodyFirst.address).colData);
            bodyFirst.bodyColsList.Add(new Auto_IGSTRate(++r, bodyFirst.address).colData);
            bodyFirst.bodyColsList.Add(new Auto_IGST(++r, bodyFirst.address).colData);
            bodyFirst.bodyColsList.Add(new Auto_Net(++r, bodyFirst.address).colData);
            bodyFirst.bodyColsList.Add(new Auto_Narration(++r, bodyFirst.address).colData);
            configData.BfdList.Add(bodyFirst);


            // Labour grid on Body2. Unlike Products, it sets RequiredDefaultRow to 1 and has only
            // a Delete item. No stock-ledger rule in Functionality refers to Body2.
            BFD bodySecond = new BFD(1);
            bodySecond.TabName = "Labour";
            bodySecond.RequiredFooter = 1;
            bodySecond.RequiredDefaultRow = 1;
            bodySecond.address = FTabs.Body2.ToString();


            CustomMenuItem deletelabour = new CustomMenuItem(_icontextMenu, "Delete");
            // This delete item takes the Labour grid address, bodySecond.address.
            deletelabour.address = bodySecond.address;

            bodySecond._menuItemsList = new CustomMenuItem[]
            {
                deletelabour
            };




            bodySecond.RowDefinitions = 2;
            bodySecond.ColSpan = 2;
            // m starts again at 1 for this grid, so the Labour columns are numbered 1 to 12
            // independently of the Products grid's 1 to 31.
            int m = 0;
            bodySecond.bodyColsList.Add(new Auto_LabourProductId(++m, bodySecond.address).colData);
            bodySecond.bodyColsList.Add(new Auto_LabourIssueTypeId(++m, bodySecond.address).colData);
            bodySecond.bodyColsList.Add(new Auto_LabourAmount(++m, bodySecond.address).colData);
            bodySecond.bodyColsList.Add(new Auto_LproductsAV(++m, bodySecond.address).colData);
            bodySecond.bodyColsList.Add(new Auto_LabourCGSTRate(++m, bodySecond.address).colData);
            bodySecond.bodyColsList.Add(new Auto_LabourCGST(++m, bodySecond.address).colData);
            bodySecond.bodyColsList.Add(new Auto_LabourSGSTRate(++m, bodySecond.address).colData);
            bodySecond.bodyColsList.Add(new Auto_LabourSGST(++m, bodySecond.address).colData);
            bodySecond.bodyColsList.Add(new AutoLabour_IGSTRate(++m, bodySecond.address).colData);
            bodySecond.bodyColsList.Add(new Auto_labourIGST(++m, bodySecond.address).colData);
            bodySecond.bodyColsList.Add(new Auto_LabourNet(++m, bodySecond.address).colData);
            bodySecond.bodyColsList.Add(new Auto_LabourNarration(++m, bodySecond.address).colData);
            configData.BfdList.Add(bodySecond);


            // Runs after the last header column has been added, so the lambda reaches every entry
            // in HeaderColsList and sets LabelWidth to 100. Select is lazy: the ToList call is
            // what makes the lambda run, and the list it returns is discarded. Moving this line
            // above any of the Add calls would leave the columns added later untouched.
            configData.HeaderColsList.Select(x => { x.LabelWidth = 100; return x; }).ToList();


            return configData;

        }

        /// <summary>
        /// Returns zero, one or two ScreenLevelFunctionalityData entries: a header entry when
        /// HfdList has any group, and a body entry when BfdList has any grid. With both lists empty
        /// it returns an empty list, never null.
        /// </summary>
        internal System.Collections.Generic.List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            System.Collections.Generic.List<ScreenLevelFunctionalityData> sldata = new System.Collections.Generic.List<ScreenLevelFunctionalityData>();

            if (configData.HfdList.Count() > 0)
            {

                #region Header Level

                ScreenLevelFunctionalityData headerLevelFunctionalityData = new ScreenLevelFunctionalityData(0);
                // The two pendings split on the sign of Balance, both per BranchId and AccountId.
                // For example, Balance 500 meets only the Greater_Than rule (CashDrV), -500 meets
                // only the Less_Than rule (CashCrV), and 0 meets neither, so a settled bill raises
                // no pending.
                TransPendingsData cash = new TransPendingsData(0);
                cash.PendingBranch = FCols.BranchId.ToString();
                cash.PendingBase = AutoTransCols.AccountId.ToString();
                cash.Key = AutoTransCols.Balance.ToString();
                cash.Condition = FConditions.Greater_Than.ToString();
                cash.ConditionValue = "0";
                cash.PendingValue = AutoTransCols.Balance.ToString();
                cash.PendingType = System.Convert.ToInt32(PendingType.CashDrV);
                // HfdList[0] is the Header group when configData was filled by
                // GetSystemDefinedColumns from an empty HfdList. The same address is assigned
                // again before the second pending is added.
                headerLevelFunctionalityData.address = configData.HfdList[0].address;
                headerLevelFunctionalityData._screenLevelPendingsList.Add(cash);

                TransPendingsData bank = new TransPendingsData(0);
                bank.PendingBranch = FCols.BranchId.ToString();
                bank.PendingBase = AutoTransCols.AccountId.ToString();
                bank.Key = AutoTransCols.Balance.ToString();
                bank.Condition = FConditions.Less_Than.ToString();
                bank.ConditionValue = "0";
                bank.PendingValue = AutoTransCols.Balance.ToString();
                bank.PendingType = System.Convert.ToInt32(PendingType.CashCrV);
                headerLevelFunctionalityData.address = configData.HfdList[0].address;
                headerLevelFunctionalityData._screenLevelPendingsList.Add(bank);




                // Each ledger entry names columns, not values. Key and Debit pick the amount
                // column, and AccountId and ContraAccountId pick the account columns. Product
                // sales post ProductNet against the ContraAccountId and AccountId columns under
                // TabId Sales.
                FTransLedgerData product = new FTransLedgerData(0);
                product.Key = AutoTransCols.ProductNet.ToString();
                product.Date = FCols.VDate.ToString();
                product.BranchId = FCols.BranchId.ToString();
                product.AccountId = FCols.ContraAccountId.ToString();
                product.ContraAccountId = AutoTransCols.AccountId.ToString();
                product.Debit = AutoTransCols.ProductNet.ToString();
                product.TabId = LedgerTabIds.Sales.ToString();
                headerLevelFunctionalityData._screenLevelLedgerList.Add(product);

                // Labour differs from the product entry only in its amount column (LabourCharges),
                // its account column (LabourContraAccId) and its TabId, JobcardRepairSales.
                FTransLedgerData labour = new FTransLedgerData(0);
                labour.Key = AutoTransCols.LabourCharges.ToString();
                labour.Date = FCols.VDate.ToString();
                labour.BranchId = FCols.BranchId.ToString();
                labour.AccountId = AutoTransCols.LabourContraAccId.ToString();
                labour.ContraAccountId = AutoTransCols.AccountId.ToString();
                labour.Debit = AutoTransCols.LabourCharges.ToString();
                labour.TabId = LedgerTabIds.JobcardRepairSales.ToString();
                headerLevelFunctionalityData._screenLevelLedgerList.Add(labour);



                // Bill discount takes BillDisc as both Key and Debit and names the ContraAccountId
                // column on both account sides.
                FTransLedgerData bdisc = new FTransLedgerData(0);
                bdisc.Key = AutoTransCols.BillDisc.ToString();
                bdisc.Date = FCols.VDate.ToString();
                bdisc.BranchId = FCols.BranchId.ToString();
                bdisc.AccountId = FCols.ContraAccountId.ToString();
                bdisc.ContraAccountId = FCols.ContraAccountId.ToString();
                bdisc.Debit = AutoTransCols.BillDisc.ToString();
                bdisc.TabId = LedgerTabIds.BillDisc.ToString();
                headerLevelFunctionalityData._screenLevelLedgerList.Add(bdisc);

                // The inclusive-tax entry likewise uses the Inclusive column as both Key and
                // Debit, with ContraAccountId on both sides and TabId INCLUSIVETAXES.
                FTransLedgerData istaxes = new FTransLedgerData(0);
                istaxes.Key = FCols.Inclusive.ToString();
                istaxes.Date = FCols.VDate.ToString();
                istaxes.BranchId = FCols.BranchId.ToString();
                istaxes.AccountId = FCols.ContraAccountId.ToString();
                istaxes.ContraAccountId = FCols.ContraAccountId.ToString();
                istaxes.Debit = FCols.Inclusive.ToString();
                istaxes.TabId = LedgerTabIds.INCLUSIVETAXES.ToString();
                headerLevelFunctionalityData._screenLevelLedgerList.Add(istaxes);




                // The tax entry is the only one here with a third account column. ContraAccountId
                // is the account, TaxAccountId the contra and AccountId the PryContraAccId, under
                // TabId TaxCal.
                FTransLedgerData Taxes = new FTransLedgerData(0);
                Taxes.Key = FCols.TaxAmount.ToString();
                Taxes.Date = FCols.VDate.ToString();
                Taxes.BranchId = FCols.BranchId.ToString();
                Taxes.AccountId = FCols.ContraAccountId.ToString();
                Taxes.ContraAccountId = FCols.TaxAccountId.ToString();
                Taxes.PryContraAccId = FCols.AccountId.ToString();
                Taxes.Debit = FCols.TaxAmount.ToString();
                Taxes.TabId = LedgerTabIds.TaxCal.ToString();
                headerLevelFunctionalityData._screenLevelLedgerList.Add(Taxes);

                sldata.Add(headerLevelFunctionalityData);

                #endregion

            }


            // Uses the List Count property, while the header check above used LINQ Count(). Both
            // only test for at least one entry.
            if (configData.BfdList.Count > 0)
            {

                #region Body Level

                ScreenLevelFunctionalityData bodyLevelFunctionalityData = new ScreenLevelFunctionalityData(0);
                // One stock-ledger rule covers the Products grid. The product comes from ProductId
                // and the quantity from Qty, both named with the Body tab.
                FTransStockLedgerData stockLedgerdata = new FTransStockLedgerData(0);
                stockLedgerdata.ConditionName = FCols.Qty.ToString();
                // The condition compares the Qty column, Not_Equal, with the integer value of
                // PendingType.RetailSales written as a string.
                stockLedgerdata.Condition = FConditions.Not_Equal.ToString();
                stockLedgerdata.ConditionValue = System.Convert.ToInt32(PendingType.RetailSales).ToString();
                // The quantity type is computed from the same configData by a new
                // AutoScreenConfigData instance, so this rule depends on what
                // GetSystemDefinedColumns put into configData.
                stockLedgerdata.Key = new AutoScreenConfigData().GetTransactionQtyType(configData);
                stockLedgerdata.BarcodeId = FCols.ProductId.ToString();
                stockLedgerdata.BarcodeIdTabName = FTabs.Body.ToString();
                stockLedgerdata.InputQty = FCols.Qty.ToString();
                stockLedgerdata.InputQtyTabName = FTabs.Body.ToString();
                bodyLevelFunctionalityData.address = FTabs.Body.ToString();

                // BinId is set without a tab name, unlike the product, quantity and rate columns,
                // which each name FTabs.Body.
                stockLedgerdata.BinId = FCols.BinId.ToString();                
                stockLedgerdata.TabId = StockLedgerTabIds.JCRInvoice.ToString();
                // Stock moves at the rate of the Products grid (ProductRate) and is tagged as
                // jobcard invoice returns.
                stockLedgerdata.Rate = FCols.ProductRate.ToString();
                stockLedgerdata.RateTabName = FTabs.Body.ToString();

                bodyLevelFunctionalityData._screenLevelStockLedgerList.Add(stockLedgerdata);
                sldata.Add(bodyLevelFunctionalityData);

                #endregion
            }

            // When both entries exist, the header entry comes before the body entry in the
            // returned list.
            return sldata;
        }
    }
}
