/*
 * Builds the layout of a job card invoice transaction screen and the accounting rules that go with
 * it. GetSystemDefinedColumns fills the FTransFeaturesData it is given: grid row heights and
 * column widths, five header groups bound to the FTabs addresses H0 to H4, and two body grids
 * (Products on Body, Labour on Body2) with their context menu items. It appends to the lists it
 * receives and returns that same object. Functionality then reads the filled lists and returns one
 * account-level entry, holding balance pendings and ledger postings, and one stock-level entry
 * tied to the Products grid. If HfdList and BfdList are both empty, Functionality returns an empty
 * list.
 */
using System;
using System.Collections.Generic;
using FI_SessionLib.Constants;
using System.Linq;
using FI_TransDesigner.Rules;
using TellaDex.Helpers;
using FI_TransDesigner.TransData;
using CalroVio.Enums;
using FI_TransDesigner.Helpers;
using CalveRel.Constants;
using FI_TransDesigner.Enums;

namespace PelbeRio.Transactions
{
    /// <summary>
    /// Keeps the two objects passed to the constructor. The context menu handler goes into every
    /// grid menu item, and the menu item data decides which menu id Functionality checks.
    /// </summary>
    public class Auto_JobCardInvoiceDesignUC
    {
        /// <summary>
        /// Null when the constructor's obj does not implement IFContextMenu, because of the as
        /// cast. It is handed unchanged to each CustomMenuItem built for the body grids.
        /// </summary>
        private IFContextMenu _icontextMenu;
        /// <summary>
        /// Read only in Functionality, where MenuItemId or BaseMenuItemId picks the menu whose
        /// postings are built.
        /// </summary>
        LandevelMenuItemData _fmData;
        /// <summary>
        /// Stores both arguments and does no other work. A null fmData is accepted here, but
        /// Functionality reads _fmData's properties later.
        /// </summary>
        public Auto_JobCardInvoiceDesignUC(Object obj, LandevelMenuItemData fmData)
        {
            _icontextMenu = obj as IFContextMenu;
            _fmData = fmData;
        }
        /// <summary>
        /// Every step appends to configData's lists and sets its properties, and then the same
        /// instance is returned. Calling it twice on one object therefore adds the design rows,
        /// groups and columns a second time. Headers and grids go in the order H0, H2, H3, H1, H4,
        /// then Body and Body2, so HfdList[0] is the H0 group only when HfdList started empty.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData, int menuItemId)//for nlayer settings
        {

            //Header
            configData.DefaultVS = "JI";
            // Four design rows with heights 30, 10, 10 and 60, for rows 0 to 3. Two columns
            // follow, with widths 75 and 25, which add up to 100.
            configData.DesignList.Add(new CalveRel.Constants.TransConfigDesignData()
            {
                Row = 0,
                RowHeight = 30
            });
            configData.DesignList.Add(new CalveRel.Constants.TransConfigDesignData()
            {
                Row = 1,
                RowHeight = 10
            });
            configData.DesignList.Add(new CalveRel.Constants.TransConfigDesignData()
            {
                Row = 2,
                RowHeight = 10
            });
            configData.DesignList.Add(new CalveRel.Constants.TransConfigDesignData()
            {
                Row = 3,
                RowHeight = 60

            });
            configData.DesignList.Add(new CalveRel.Constants.TransConfigDesignData()
            {
                Col = 0,
                ColWidth = 75

            });
            configData.DesignList.Add(new CalveRel.Constants.TransConfigDesignData()
            {
                Col = 1,
                ColWidth = 25

            });
            // Sets the label width for the whole header. The loop near the end of this method also
            // sets LabelWidth to 100 on each header column.
            configData.HeaderLabelWidth = 90;
            // The main header group is bound to the H0 tab address. Every column added with
            // headerData.address is placed in this group.
            HFD headerData = new HFD(0) { GBName = "Header", RowDefinitions = 0, address = FTabs.H0.ToString() };
            // Each ++headerCols gives the next column its position, starting at 1 for Auto_Date.
            // The counter reaches 31 at Auto_JBITransId, and later groups keep using it.
            int headerCols = 0;
            //binding HeaderColumns
            configData.HeaderColsList.Add(new Auto_Date(++headerCols,headerData.address).colData);
            configData.HeaderColsList.Add(new Auto_BranchId(++headerCols,headerData.address,false).colData);
            configData.HeaderColsList.Add(new Auto_Location(++headerCols,headerData.address,false).colData);
            configData.HeaderColsList.Add(new Auto_StorageBin(++headerCols,headerData.address,false).colData);
            // The sales and labour accounts are restricted to the Income type group. Their ids are
            // used as ContraAccountId and LabourContraAccId in the postings.
            configData.HeaderColsList.Add(new FIContraAccount(++headerCols,headerData.address,true, "Product Sales A/C",Convert.ToInt32(MstTypeGroups.Income)).colData);
            configData.HeaderColsList.Add(new AutoLabourAccount(++headerCols, headerData.address, true, "Labour Sales A/C", Convert.ToInt32(MstTypeGroups.Income)).colData);
            configData.HeaderColsList.Add(new FICGSTOutAccount(++headerCols,headerData.address).colData);
            configData.HeaderColsList.Add(new FISGSTOutAccount(++headerCols,headerData.address).colData);
            configData.HeaderColsList.Add(new FIIGSTOutAccount(++headerCols,headerData.address).colData);
            configData.HeaderColsList.Add(new AutoBillDiscAccount(++headerCols,headerData.address).colData);
            configData.HeaderColsList.Add(new FIRoundoffAccount(++headerCols,headerData.address).colData);
            // The colData is taken out first so that its Width can be set before it is added. The
            // same pattern sets widths of 70, 200 and 150 on the other columns sized this way.
            TransColumnPropertiesData copyVNoCol = new FCopyVNo(++headerCols, headerData.address).colData;
            copyVNoCol.Width = 120;
            configData.HeaderColsList.Add(copyVNoCol);
            TransColumnPropertiesData copyVNoFillCol = new FCopyVNoFill(++headerCols, headerData.address).colData;
            copyVNoFillCol.Width = 70;
            configData.HeaderColsList.Add(copyVNoFillCol);
            configData.HeaderColsList.Add(new FIVoucherType(++headerCols,headerData.address).colData);

            configData.HeaderColsList.Add(new FIExecutive(++headerCols,headerData.address).colData);

            configData.HeaderColsList.Add(new AutoSr_VehicleId(++headerCols,headerData.address,false).colData);
            configData.HeaderColsList.Add(new AutoSr_VehiclemodelId(++headerCols,headerData.address).colData);
            configData.HeaderColsList.Add(new AutoSr_VehicleCustomerId(++headerCols,headerData.address).colData);
            configData.HeaderColsList.Add(new AutoSr_MobileNo(++headerCols,headerData.address).colData);
            configData.HeaderColsList.Add(new FI_PartyAdd1(++headerCols,headerData.address).colData);
            configData.HeaderColsList.Add(new FI_PartyAdd2(++headerCols,headerData.address).colData);
            configData.HeaderColsList.Add(new FI_PartyMobile(++headerCols,headerData.address).colData);
            configData.HeaderColsList.Add(new FI_PartyEmail(++headerCols,headerData.address).colData);
            configData.HeaderColsList.Add(new FI_PartyGST(++headerCols,headerData.address).colData);
            TransColumnPropertiesData taxClassCol = new FITaxClass(++headerCols, headerData.address).colData;
            taxClassCol.Width = 200;
            configData.HeaderColsList.Add(taxClassCol);
            configData.HeaderColsList.Add(new Auto_PriceList(++headerCols, headerData.address).colData);
            configData.HeaderColsList.Add(new AutoSr_ServiceExId(++headerCols, headerData.address).colData);
            TransColumnPropertiesData refBillNoCol = new FIRefBillNo(++headerCols, headerData.address).colData;
            refBillNoCol.Width = 200;
            configData.HeaderColsList.Add(refBillNoCol);
            TransColumnPropertiesData refBillDateCol = new FIRefBillDate(++headerCols, headerData.address).colData;
            refBillDateCol.Width = 200;
            configData.HeaderColsList.Add(refBillDateCol);
            TransColumnPropertiesData remarksCol = new FIRemarks(++headerCols, headerData.address).colData;
            remarksCol.Width = 200;
            configData.HeaderColsList.Add(remarksCol);
            configData.HeaderColsList.Add(new Auto_JBITransId(++headerCols, headerData.address).colData);
            configData.HfdList.Add(headerData);

            //collection
            HFD headerIncomeData = new HFD(0) { RowDefinitions = 0, ColumnDefinitions = 1, GBName = "Collection", address = FTabs.H2.ToString() };
            int headerIncomeCols = 0;
            //binding HeaderColumns
            configData.HeaderColsList.Add(new Auto_CDCharges(++headerCols, headerIncomeData.address).colData);
            configData.HeaderColsList.Add(new Auto_CDDeductions(++headerCols, headerIncomeData.address).colData);
            configData.HeaderColsList.Add(new Auto_CDTotalCharges(++headerCols, headerIncomeData.address).colData);
            configData.HeaderColsList.Add(new Auto_Adjusted(++headerCols, headerIncomeData.address).colData);

            configData.HeaderColsList.Add(new Auto_Payments(++headerCols, headerIncomeData.address).colData);
            configData.HeaderColsList.Add(new Auto_BillDiscRate(++headerCols, headerIncomeData.address).colData);
            configData.HeaderColsList.Add(new Auto_BillDisc(++headerCols, headerIncomeData.address).colData);
            configData.HeaderColsList.Add(new FIBVBfrRoundoff(++headerIncomeCols, headerIncomeData.address).colData);
            configData.HeaderColsList.Add(new FIRoundoffType(++headerIncomeCols, headerIncomeData.address).colData);
            configData.HeaderColsList.Add(new FIRoundoff(++headerIncomeCols, headerIncomeData.address).colData);
            configData.HeaderColsList.Add(new Auto_ProductNet(++headerIncomeCols, headerIncomeData.address).colData);
            configData.HeaderColsList.Add(new Auto_labourCharges(++headerIncomeCols, headerIncomeData.address).colData);
            configData.HeaderColsList.Add(new FIBillValue(++headerIncomeCols, headerIncomeData.address).colData);
            configData.HeaderColsList.Add(new FITotalValue(++headerIncomeCols, headerIncomeData.address).colData);
            TransColumnPropertiesData balanceCol = new AutoSr_Balance(++headerIncomeCols, headerIncomeData.address).colData;
            balanceCol.Width = 150;
            configData.HeaderColsList.Add(balanceCol);
            configData.HfdList.Add(headerIncomeData);

            //training
            HFD headerTrainingData = new HFD(0) { GBName = "Jobcard Details", address = FTabs.H3.ToString() };
            headerTrainingData.RequiredValidation = false;
            headerTrainingData.RowDefinitions = 1;
            headerTrainingData.ColSpan = 2;
            int headerTrainingCols = 0;
            //binding HeaderColumns
            configData.HeaderColsList.Add(new Auto_JobCardNo(++headerTrainingCols, headerTrainingData.address, false).colData);
            configData.HeaderColsList.Add(new AutoSr_JobcardData(++headerTrainingCols, headerTrainingData.address).colData);
            configData.HfdList.Add(headerTrainingData);

            //Free
            HFD headerFreeData = new HFD(0) { GBName = "Products", address = FTabs.H1.ToString() };
            headerFreeData.RequiredValidation = false;
            headerFreeData.RowDefinitions = 2;
            headerFreeData.ColSpan = 2;
            int headerFreeCols = 0;
            //binding HeaderColumns
            configData.HeaderColsList.Add(new Auto_HeaderProduct(++headerFreeCols, headerFreeData.address).colData);
            configData.HeaderColsList.Add(new FHQty(++headerFreeCols, headerFreeData.address).colData);
            configData.HeaderColsList.Add(new FHeaderRate(++headerFreeCols, headerFreeData.address).colData);
            configData.HeaderColsList.Add(new AutoHWOPDiscRate(++headerFreeCols, headerFreeData.address).colData);
            configData.HeaderColsList.Add(new AutoHWOPDisc(++headerFreeCols, headerFreeData.address).colData);
            configData.HeaderColsList.Add(new AutoHGross(++headerFreeCols, headerFreeData.address).colData);
            configData.HeaderColsList.Add(new Auto_ProductAdd(++headerFreeCols, headerFreeData.address).colData);
            configData.HfdList.Add(headerFreeData);

            // This group has no GBName and is bound to the H4 tab. It holds the vehicle,
            // customer and job card search fields and the flags.
            HFD HfdVehcleDetails = new HFD(0) { address = FTabs.H4.ToString() };
            int headerVehcleDetails = 0;
            //binding HeaderColumns
            configData.HeaderColsList.Add(new AutoSr_VehicleDetails(++headerVehcleDetails, HfdVehcleDetails.address).colData);
            configData.HeaderColsList.Add(new Auto_VehicleCreation(++headerVehcleDetails, HfdVehcleDetails.address).colData);
            configData.HeaderColsList.Add(new AutoSr_CustomerDetails(++headerVehcleDetails, HfdVehcleDetails.address).colData);
            configData.HeaderColsList.Add(new AutoSr_JobcardNoSearch(++headerVehcleDetails, HfdVehcleDetails.address).colData);
            configData.HeaderColsList.Add(new FIPay(++headerVehcleDetails, HfdVehcleDetails.address).colData);
            configData.HeaderColsList.Add(new FIInclusive(++headerVehcleDetails, HfdVehcleDetails.address).colData);
            configData.HeaderColsList.Add(new FIsEInvoice(++headerCols, HfdVehcleDetails.address).colData);
            configData.HeaderColsList.Add(new FIsEWaybill(++headerCols, HfdVehcleDetails.address).colData);
            configData.HeaderColsList.Add(new Auto_EWaybillDetails(++headerCols, HfdVehcleDetails.address).colData);
            configData.HeaderColsList.Add(new SendWhatsappmsg(++headerCols, HfdVehcleDetails.address).colData);
            configData.HfdList.Add(HfdVehcleDetails);

            //Body Details
            BFD bodyAssetData = new BFD(1);
            bodyAssetData.TabName = "Products";
            bodyAssetData.RequiredFooter = 1;
            bodyAssetData.address = FTabs.Body.ToString();
            //footer
            CustomMenuItem deleteMenu = new CustomMenuItem(_icontextMenu, "Delete") { address = bodyAssetData.address };
            CustomMenuItem deleteInvalidRowsMenu = new CustomMenuItem(_icontextMenu, "DeleteInvalidRows") { address = bodyAssetData.address, Header = "Delete Invalid Rows" };
            bodyAssetData._menuItemsList = new CustomMenuItem[2] { deleteMenu, deleteInvalidRowsMenu };

            // Three row definitions and a column span of 2, the same values the Labour grid uses.
            bodyAssetData.RowDefinitions = 3;
            bodyAssetData.ColSpan = 2;
            int bodyAssetCols = 0;
            //binding BodyColumns
            bodyAssetData.bodyColsList.Add(new Auto_Product(++bodyAssetCols,bodyAssetData.address).colData);
            bodyAssetData.bodyColsList.Add(new Auto_ProductBaseUnit(++bodyAssetCols, bodyAssetData.address).colData);
            bodyAssetData.bodyColsList.Add(new FIProductCode(++bodyAssetCols, bodyAssetData.address).colData);
            bodyAssetData.bodyColsList.Add(new Auto_ProductHSN(++bodyAssetCols, bodyAssetData.address).colData);
            bodyAssetData.bodyColsList.Add(new Auto_ProductQty(++bodyAssetCols, bodyAssetData.address).colData);
            bodyAssetData.bodyColsList.Add(new FPendingVNo(++bodyAssetCols, bodyAssetData.address).colData);
            bodyAssetData.bodyColsList.Add(new FPendingVNoDate(++bodyAssetCols, bodyAssetData.address).colData);
            bodyAssetData.bodyColsList.Add(new FPendingRefBillNo(++bodyAssetCols, bodyAssetData.address).colData);
            bodyAssetData.bodyColsList.Add(new FPendingRefBillDate(++bodyAssetCols, bodyAssetData.address).colData);
            bodyAssetData.bodyColsList.Add(new FPendingQty(++bodyAssetCols, bodyAssetData.address).colData);
            bodyAssetData.bodyColsList.Add(new FPendingBalanceQty(++bodyAssetCols, bodyAssetData.address).colData);
            bodyAssetData.bodyColsList.Add(new Auto_IssueTypeId(++bodyAssetCols, bodyAssetData.address).colData);
            bodyAssetData.bodyColsList.Add(new Auto_ClaimId(++bodyAssetCols, bodyAssetData.address).colData);
            bodyAssetData.bodyColsList.Add(new Auto_ProductsRate(++bodyAssetCols, bodyAssetData.address).colData);
            bodyAssetData.bodyColsList.Add(new Auto_Gross(++bodyAssetCols, bodyAssetData.address).colData);
            bodyAssetData.bodyColsList.Add(new Auto_ProductMRP(++bodyAssetCols, bodyAssetData.address).colData);
            bodyAssetData.bodyColsList.Add(new FIMRPAmount(++bodyAssetCols, bodyAssetData.address).colData);
            bodyAssetData.bodyColsList.Add(new Auto_ProDiscRate(++bodyAssetCols, bodyAssetData.address).colData);
            bodyAssetData.bodyColsList.Add(new Auto_ProductDisc(++bodyAssetCols, bodyAssetData.address).colData);
            bodyAssetData.bodyColsList.Add(new Auto_AddlDiscRate(++bodyAssetCols, bodyAssetData.address).colData);
            bodyAssetData.bodyColsList.Add(new Auto_AddlDisc(++bodyAssetCols, bodyAssetData.address).colData);
            bodyAssetData.bodyColsList.Add(new Auto_GMD(++bodyAssetCols, bodyAssetData.address).colData);
            bodyAssetData.bodyColsList.Add(new Auto_ProductAV(++bodyAssetCols, bodyAssetData.address).colData);
            bodyAssetData.bodyColsList.Add(new Auto_CGSTRate(++bodyAssetCols, bodyAssetData.address).colData);
            bodyAssetData.bodyColsList.Add(new Auto_CGST(++bodyAssetCols, bodyAssetData.address).colData);
            bodyAssetData.bodyColsList.Add(new Auto_SGSTRate(++bodyAssetCols, bodyAssetData.address).colData);
            bodyAssetData.bodyColsList.Add(new Auto_SGST(++bodyAssetCols, bodyAssetData.address).colData);
            bodyAssetData.bodyColsList.Add(new Auto_IGSTRate(++bodyAssetCols, bodyAssetData.address).colData);
            bodyAssetData.bodyColsList.Add(new Auto_IGST(++bodyAssetCols, bodyAssetData.address).colData);
            bodyAssetData.bodyColsList.Add(new Auto_Net(++bodyAssetCols, bodyAssetData.address).colData);
            bodyAssetData.bodyColsList.Add(new Auto_Narration(++bodyAssetCols, bodyAssetData.address).colData);
            configData.BfdList.Add(bodyAssetData);




            //Body labour
            BFD bodylabourData = new BFD(1);
            bodylabourData.TabName = "Labour";
            bodylabourData.RequiredFooter = 1;
            bodylabourData.RequiredDefaultRow = 1;
            // The labour grid is bound to the Body2 tab, and the Products grid to Body. The
            // postings in Functionality depend on those addresses.
            bodylabourData.address = FTabs.Body2.ToString();
            //footer
            CustomMenuItem deleteMenulabourTable = new CustomMenuItem(_icontextMenu, "Delete") { address = bodylabourData.address };
            // The Labour grid gets only a Delete item, with no "Delete Invalid Rows" entry.
            bodylabourData._menuItemsList = new CustomMenuItem[1] { deleteMenulabourTable };

            bodylabourData.RowDefinitions = 3;
            bodylabourData.ColSpan = 2;
            int bodylabourCols = 0;
            //binding BodyColumns
            bodylabourData.bodyColsList.Add(new Auto_LabourProductId(++bodylabourCols, bodylabourData.address).colData);
            bodylabourData.bodyColsList.Add(new Auto_LabourIssueTypeId(++bodylabourCols, bodylabourData.address).colData);
            
            bodylabourData.bodyColsList.Add(new Auto_LabourAmount(++bodylabourCols, bodylabourData.address).colData);

            
            bodylabourData.bodyColsList.Add(new Auto_LproductsAV(++bodylabourCols, bodylabourData.address).colData);
            bodylabourData.bodyColsList.Add(new Auto_LabourCGSTRate(++bodylabourCols, bodylabourData.address).colData);
            bodylabourData.bodyColsList.Add(new Auto_LabourCGST(++bodylabourCols, bodylabourData.address).colData);
            bodylabourData.bodyColsList.Add(new Auto_LabourSGSTRate(++bodylabourCols, bodylabourData.address).colData);
            bodylabourData.bodyColsList.Add(new Auto_LabourSGST(++bodylabourCols, bodylabourData.address).colData);
            bodylabourData.bodyColsList.Add(new AutoLabour_IGSTRate(++bodylabourCols, bodylabourData.address).colData);
            bodylabourData.bodyColsList.Add(new Auto_labourIGST(++bodylabourCols, bodylabourData.address).colData);
            bodylabourData.bodyColsList.Add(new Auto_LabourNet(++bodylabourCols, bodylabourData.address).colData);
            bodylabourData.bodyColsList.Add(new Auto_LabourNarration(++bodylabourCols, bodylabourData.address).colData);
            configData.BfdList.Add(bodylabourData);


            #region label Changes
            // The trailing ToList is what makes the Select lambda run, because LINQ projections
            // are deferred, so without it no LabelWidth would be assigned. It runs after every
            // header group has been added, so columns from H0 to H4 all pass through it.
            configData.HeaderColsList.ToList().Select(x => { x.LabelWidth = 100; return x; }).ToList();
            #endregion

            // Returns the instance that was passed in, now holding the additions, and not a new
            // object.
            return configData;


        }

        /// <summary>
        /// Builds screen-level rules from a configData that GetSystemDefinedColumns has filled. The
        /// account-level entry is added only when HfdList has items, and the stock-level entry only
        /// when BfdList has items. The result is empty when neither list has items or when the
        /// resolved menu id is PF_AssetEntryWOPurchase.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            List<ScreenLevelFunctionalityData> ivmFuncList = new List<ScreenLevelFunctionalityData>();
            // BaseMenuItemId takes precedence whenever it is positive. For example, MenuItemId 50
            // with BaseMenuItemId 12 gives 12, and BaseMenuItemId 0 keeps 50.
            var menuid = _fmData.MenuItemId;
            if (_fmData.BaseMenuItemId > 0)
            {
                menuid = _fmData.BaseMenuItemId;
            }
            if (menuid != Convert.ToInt32(MenuItemId.PF_AssetEntryWOPurchase))
            {
                // Everything in this branch goes into the single accountLevel entry, which is
                // added to the result after its last ledger line.
                if (configData.HfdList.Count() > 0)
                {
                    var accountLevel = new ScreenLevelFunctionalityData(0);

                    // The two pendings split the customer's Balance by sign, per BranchId and
                    // AccountId. A Balance above 0 is listed under TPendingTabOwnSale, and one
                    // below 0 under TPendingTabOwnPaymentReceipt. A Balance of exactly 0 matches
                    // neither condition.
                    TransPendingsData tPending = new TransPendingsData(0);
                    tPending.PendingBranch = FCols.BranchId.ToString();
                    tPending.PendingBase = AutoTransCols.AccountId.ToString();
                    tPending.Key = AutoTransCols.Balance.ToString();
                    tPending.Condition = FConditions.GreaterThan.ToString();
                    tPending.ConditionValue = "0";
                    tPending.PendingValue = AutoTransCols.Balance.ToString();
                    tPending.PendingType = Convert.ToInt32(PendingType.TPendingTabOwnSale);
                    // The entry is bound to the address of the first header group, which is H0
                    // when configData came from GetSystemDefinedColumns on an empty HfdList. The
                    // same assignment is repeated for the second pending.
                    accountLevel.address = configData.HfdList[0].address;
                    accountLevel._screenLevelPendingsList.Add(tPending);

                    TransPendingsData tPending1 = new TransPendingsData(0);
                    tPending1.PendingBranch = FCols.BranchId.ToString();
                    tPending1.PendingBase = AutoTransCols.AccountId.ToString();
                    tPending1.Key = AutoTransCols.Balance.ToString();
                    tPending1.Condition = FConditions.LessThan.ToString();
                    tPending1.ConditionValue = "0";
                    tPending1.PendingValue = AutoTransCols.Balance.ToString();
                    tPending1.PendingType = Convert.ToInt32(PendingType.TPendingTabOwnPaymentReceipt);
                    accountLevel.address = configData.HfdList[0].address;
                    accountLevel._screenLevelPendingsList.Add(tPending1);

                    // Product sales line. It credits ProductNet to ContraAccountId, the header
                    // "Product Sales A/C" column, with the customer AccountId as contra.
                    FTransLedgerData accountData = new FTransLedgerData(0);
                    accountData.Key = AutoTransCols.ProductNet.ToString();
                    accountData.Date = FCols.Date.ToString();
                    accountData.BranchId = FCols.HeaderLocationId.ToString();
                    accountData.AccountId = FCols.ContraAccountId.ToString();
                    accountData.ContraAccountId = AutoTransCols.AccountId.ToString();
                    accountData.PryContraAccId = AutoTransCols.AccountId.ToString();
                    accountData.Credit = AutoTransCols.ProductNet.ToString();
                    accountData.TabId = LedgerTabIds.Sale.ToString();
                    accountLevel._screenLevelLedgerList.Add(accountData);

                    // Labour sales line. It credits LabourCharges to LabourContraAccId, the header
                    // "Labour Sales A/C" column, with the customer AccountId as contra, under the
                    // FreeLabour tab id.
                    FTransLedgerData accountDataLabour = new FTransLedgerData(0);
                    accountDataLabour.Key = AutoTransCols.LabourCharges.ToString();
                    accountDataLabour.Date = FCols.Date.ToString();
                    accountDataLabour.BranchId = FCols.HeaderLocationId.ToString();
                    accountDataLabour.AccountId = AutoTransCols.LabourContraAccId.ToString();
                    accountDataLabour.ContraAccountId = AutoTransCols.AccountId.ToString();
                    accountDataLabour.PryContraAccId = AutoTransCols.AccountId.ToString();
                    accountDataLabour.Credit = AutoTransCols.LabourCharges.ToString();
                    accountDataLabour.TabId = LedgerTabIds.FreeLabour.ToString();
                    accountLevel._screenLevelLedgerList.Add(accountDataLabour);

                    // Bill discount line. It credits BillDisc to the header discount account
                    // (BillDiscAccId), with the product sales account as contra instead of the
                    // customer.
                    FTransLedgerData accountDatad = new FTransLedgerData(0);
                    accountDatad.Key = AutoTransCols.BillDisc.ToString();
                    accountDatad.Date = FCols.Date.ToString();
                    accountDatad.BranchId = FCols.HeaderLocationId.ToString();
                    accountDatad.AccountId = AutoTransCols.BillDiscAccId.ToString();
                    accountDatad.ContraAccountId = FCols.ContraAccountId.ToString();
                    accountDatad.PryContraAccId = FCols.ContraAccountId.ToString();
                    accountDatad.Credit = AutoTransCols.BillDisc.ToString();
                    accountDatad.TabId = LedgerTabIds.BillDisc.ToString();
                    accountLevel._screenLevelLedgerList.Add(accountDatad);


                    // Keyed on and debiting FCols.R3. The account is BillDiscAccId and the contra
                    // is the product sales account, under the Discount tab id. It is the
                    // debit-side counterpart in form to the BillDisc credit line above.
                    FTransLedgerData accountDataLedger = new FTransLedgerData(0);
                    accountDataLedger.Key = FCols.R3.ToString();
                    accountDataLedger.Date = FCols.Date.ToString();
                    accountDataLedger.BranchId = FCols.HeaderLocationId.ToString();
                    accountDataLedger.AccountId = AutoTransCols.BillDiscAccId.ToString();
                    accountDataLedger.ContraAccountId = FCols.ContraAccountId.ToString();
                    accountDataLedger.PryContraAccId = FCols.ContraAccountId.ToString();
                    accountDataLedger.Debit = FCols.R3.ToString();
                    accountDataLedger.TabId = LedgerTabIds.Discount.ToString();
                    accountLevel._screenLevelLedgerList.Add(accountDataLedger);


                    // Keyed on and debiting FCols.E2 under the CGSTAmt tab id. Its account is also
                    // BillDiscAccId, but its contra comes from FCols.AccountId and its primary
                    // contra from FCols.HfContraAccId, unlike the other lines here.
                    FTransLedgerData accountDataCGST = new FTransLedgerData(0);
                    accountDataCGST.Key = FCols.E2.ToString();
                    accountDataCGST.Date = FCols.Date.ToString();
                    accountDataCGST.BranchId = FCols.HeaderLocationId.ToString();
                    accountDataCGST.AccountId = AutoTransCols.BillDiscAccId.ToString();
                    accountDataCGST.ContraAccountId = FCols.AccountId.ToString();
                    accountDataCGST.PryContraAccId = FCols.HfContraAccId.ToString();
                    accountDataCGST.Debit = FCols.E2.ToString();
                    accountDataCGST.TabId = LedgerTabIds.CGSTAmt.ToString();
                    accountLevel._screenLevelLedgerList.Add(accountDataCGST);
                    // Added only once all five ledger lines and both pendings are attached, so the
                    // result holds a single account-level entry.
                    ivmFuncList.Add(accountLevel);


                }
                // One stock entry is made however many grids exist. All of its columns point at
                // the Body tab, so rows in the Labour grid on Body2 create no stock movement.
                if (configData.BfdList.Count > 0)
                {
                    var stockLevel = new ScreenLevelFunctionalityData(0);

                    #region Stocks
                    // Stock is posted only for rows whose TypeGroupId is not equal to the integer
                    // value of PendingType.TStockFooterStockValue, compared as a string.
                    var ledgerDataStocks = new FTransStockLedgerData(0);
                    ledgerDataStocks.ConditionName = FCols.TypeGroupId.ToString();
                    ledgerDataStocks.Condition = FConditions.NotEqualTo.ToString();
                    ledgerDataStocks.ConditionValue = Convert.ToInt32(PendingType.TStockFooterStockValue).ToString();

                    #region AutoScreenConfigData
                    // The quantity key is not fixed here; it comes from
                    // AutoScreenConfigData.GetTransactionQtyType, which is given the same
                    // configData.
                    AutoScreenConfigData AutoScreenConfigData = new AutoScreenConfigData();
                    ledgerDataStocks.Key = AutoScreenConfigData.GetTransactionQtyType(configData);

                    #endregion
                    // Product, output quantity, bin and rate are each read from the Body tab, and
                    // the movement is filed under the Sale stock tab id.
                    ledgerDataStocks.BarcodeId = FCols.ProductId.ToString();
                    ledgerDataStocks.BarcodeIdTabName = FTabs.Body.ToString();
                    ledgerDataStocks.OutputQty = FCols.Qty.ToString();
                    ledgerDataStocks.OutputQtyTabName = FTabs.Body.ToString();
                    stockLevel.address = FTabs.Body.ToString();
                    ledgerDataStocks.BinId = FCols.BinId.ToString();
                    ledgerDataStocks.TabId = StockLedgerTabIds.Sale.ToString();
                    // ProductRate is the rate posted with each stock movement, and it is read from the
                    // Products grid.
                    ledgerDataStocks.Rate = FCols.ProductRate.ToString();
                    ledgerDataStocks.RateTabName = FTabs.Body.ToString();
                    stockLevel._screenLevelStockLedgerList.Add(ledgerDataStocks);
                    #endregion
                    // The stock entry carries the Body address set above and is added after the
                    // account-level entry when both exist.
                    ivmFuncList.Add(stockLevel);

                }


            }


            return ivmFuncList;


        }
    }
}
