/*
 * Builds the layout and the screen-level behaviour for a vehicle transaction form.
 * GetSystemDefinedColumns fills a caller-supplied FTransFeaturesData with grid sizes, header
 * fields grouped by FTabs address (HFirst, HSecond, HThird) and one body grid of vehicle-model
 * lines, then returns that same object. Functionality must run afterwards on the filled data: it
 * checks HfdList before adding anything and takes the pending address from its first entry. The
 * context-menu object given to the constructor is shared by the body grid's menu items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TellaDex.Helpers;
using FI_TransDesigner.TransData;
using CalveRel.Constants;
using FI_TransDesigner.Rules;
using PelbeRio.ShowRoom.SRHelper;
using PelbeRio.Transactions;
using System.Windows.Controls;
using FI_TransDesigner.Helpers;
using CalroVio.Enums;
using FI_SessionLib.Constants;


namespace PelbeRio.ShowRoom
{
    public class AutoSR_VDRDesignUC
    {
        /// <summary>
        /// Context menu handler cast from the constructor argument; it is null when that argument
        /// does not implement IFContextMenu, and it is handed to every CustomMenuItem of the body
        /// grid.
        /// </summary>
        IFContextMenu _icontextMenu;

        public AutoSR_VDRDesignUC(object obj, FI_SessionLib.Constants.LandevelMenuItemData fmData)
        {
            _icontextMenu = obj as IFContextMenu;
        }
        #region System defind columns
        /// <summary>
        /// Adds to the lists already in configData rather than replacing them, so calling it twice
        /// on the same object duplicates every row, column and group; the returned value is the
        /// same instance that was passed in. menuItemId only affects whether the account field is
        /// mandatory.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData, int menuItemId)
        {
            //For AutoAdd
            configData.DefaultVS = "VAC";
            // Three grid rows at heights 35, 15 and 50 and two columns at widths 70 and 30 set the
            // overall form split.
            configData.DesignList.Add(new TransConfigDesignData { Row = 0, RowHeight = 35 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 1, RowHeight = 15 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 2, RowHeight = 50 });
            configData.DesignList.Add(new TransConfigDesignData { Col = 0, ColWidth = 70 });
            configData.DesignList.Add(new TransConfigDesignData { Col = 1, ColWidth = 30 });

            //Headers
            //GB-Row-Col
            HFD hfdHeader = new HFD(0) { GBName = "Header", RowDefinitions = 0, ColumnDefinitions = 0, address = FTabs.HFirst.ToString() };

            // i is one running sequence across header, summary and misc fields, so each header
            // column gets the next number: Date gets 1, Account 5, Remarks 22, and the summary
            // fields continue from 23 to 29.
            int i = 0;
            configData.HeaderColsList.Add(new AutoSR_Date(++i, hfdHeader.address).colData);
            configData.HeaderColsList.Add(new AutoSR_BranchId(++i, hfdHeader.address, true).colData);
            configData.HeaderColsList.Add(new AutoSR_LocationId(++i, hfdHeader.address).colData);
            configData.HeaderColsList.Add(new AutoSR_BinId(++i, hfdHeader.address).colData);
            // The account column is built separately so its width can be set to 410 and its
            // required flag changed before it is added; it still takes position 5 in the sequence.
            var account = new FIAccount(++i, hfdHeader.address, true, Convert.ToInt32(MstTypeGroups.CustomersAndOthers)).colData;
            account.Width = 410;
            // Only the sample-note menu lets the account be left empty; every other menu keeps the
            // value the FIAccount constructor set.
            if (menuItemId.Equals(Convert.ToInt32(MenuItemId.SampleNote)))
            {
                account.IsRequired = false;
            }

            configData.HeaderColsList.Add(account);
            configData.HeaderColsList.Add(new FIContraAccount(++i, hfdHeader.address, true, "Sales A/C", Convert.ToInt32(MstTypeGroups.SalesAccounts)).colData);
            configData.HeaderColsList.Add(new FICGSTOutAccount(++i, hfdHeader.address).colData);
            configData.HeaderColsList.Add(new FISGSTOutAccount(++i, hfdHeader.address).colData);
            configData.HeaderColsList.Add(new FIIGSTOutAccount(++i, hfdHeader.address).colData);
            configData.HeaderColsList.Add(new FICessOutAccount(++i, hfdHeader.address).colData);
            configData.HeaderColsList.Add(new FIRoundoffAccount(++i, hfdHeader.address).colData);
            configData.HeaderColsList.Add(new FITaxClass(++i, hfdHeader.address).colData);
            configData.HeaderColsList.Add(new AutoSR_PriceListId(++i, hfdHeader.address).colData);
            configData.HeaderColsList.Add(new FIVoucherType(++i, hfdHeader.address).colData);
            configData.HeaderColsList.Add(new FIExecutive(++i, hfdHeader.address).colData);
            configData.HeaderColsList.Add(new FIRefBillNo(++i, hfdHeader.address).colData);
            configData.HeaderColsList.Add(new FIRefBillDate(++i, hfdHeader.address).colData);
            configData.HeaderColsList.Add(new FCopyVNo(++i, hfdHeader.address).colData);
            configData.HeaderColsList.Add(new FCopyVNoFill(++i, hfdHeader.address).colData);
            configData.HeaderColsList.Add(new AutoSR_Reason(++i, hfdHeader.address).colData);
            configData.HeaderColsList.Add(new AutoSR_Comments(++i, hfdHeader.address).colData);
            configData.HeaderColsList.Add(new FIRemarks(++i, hfdHeader.address).colData);

            hfdHeader.RowDefinitions = 0;
            // Summary fields go to the HThird address and share the i counter, so adding or
            // removing a header field above shifts all of their numbers.
            HFD hfdSummary = new HFD(0) { ColumnDefinitions = 1, GBName = "Summary", address = FTabs.HThird.ToString() };
            //HfdList[2]
            configData.HeaderColsList.Add(new FICDCharges(++i, hfdSummary.address).colData);
            configData.HeaderColsList.Add(new FICDDeductions(++i, hfdSummary.address).colData);
            configData.HeaderColsList.Add(new FICDTotalCharges(++i, hfdSummary.address).colData);
            configData.HeaderColsList.Add(new FIBVBfrRoundoff(++i, hfdSummary.address).colData);
            configData.HeaderColsList.Add(new FIRoundoffType(++i, hfdSummary.address).colData);
            configData.HeaderColsList.Add(new FIRoundoff(++i, hfdSummary.address).colData);
            configData.HeaderColsList.Add(new FIBillValue(++i, hfdSummary.address).colData);

            HFD hfdCollection = new HFD(0) { RowDefinitions = 0, ColumnDefinitions = 1, GBName = "Collection", address = FTabs.HFourth.ToString() };

            // Misc fields sit under HSecond and continue the same sequence: charges/deductions get
            // 30 and inclusive 31.
            HFD hfdMisc = new HFD(0) { address = FTabs.HSecond.ToString() };
            configData.HeaderColsList.Add(new FIChargesDeductions(++i, hfdMisc.address).colData);
            configData.HeaderColsList.Add(new FIInclusive(++i, hfdMisc.address).colData);

            if (LoginUserSession.DocumentStatus)
            {
                //address = hfdMisc.address becauase this field must be placed second group box under Misc.
                configData.HeaderColsList.Add(new FIDocumentAttachment(++i, hfdMisc.address).colData);
            }
            // The WhatsApp field follows any attachment field, so its number is 33 when document
            // status is on and 32 when it is off.
            configData.HeaderColsList.Add(new SendWhatsappmsg(++i, hfdMisc.address).colData);

            // The order of these adds makes HfdList[0] the misc group, and Functionality takes its
            // pending address from HfdList[0], so reordering them changes where pendings attach.
            configData.HfdList.Add(hfdMisc);
            configData.HfdList.Add(hfdHeader);
            configData.HfdList.Add(hfdSummary);



            //Body
            BFD bfdProductTax = new BFD(1) { TabName = "Vehicle Models", RequiredFooter = 1, address = FTabs.Body.ToString() };
            #region _ProductTaxMenuItemsList
            // Both menu items share the body address and the constructor's context menu; the
            // second is shown as "Delete Invalid Rows" through its Header.
            CustomMenuItem _miProductConditionalDelete = new CustomMenuItem(_icontextMenu, "Delete") { address = bfdProductTax.address };
            CustomMenuItem _miDeleteInvalidRows = new CustomMenuItem(_icontextMenu, "DeleteInvalidRows") { Header = "Delete Invalid Rows", address = bfdProductTax.address };
            bfdProductTax._menuItemsList = new CustomMenuItem[2] { _miProductConditionalDelete, _miDeleteInvalidRows };
            #endregion
            bfdProductTax.RowDefinitions = 3;
            bfdProductTax.ColSpan = 2;

            // j numbers body columns from 1 and is separate from the header counter i.
            int j = 0;
            bfdProductTax.bodyColsList.Add(new AutoSR_VehicleModelId(++j, bfdProductTax.address, true).colData);
            bfdProductTax.bodyColsList.Add(new AutoSR_ColorId(++j, bfdProductTax.address, true).colData);
            bfdProductTax.bodyColsList.Add(new AutoSR_VehicleTypeId(++j, bfdProductTax.address, true, false).colData);
            bfdProductTax.bodyColsList.Add(new FPendingVNo(++j, bfdProductTax.address).colData);
            bfdProductTax.bodyColsList.Add(new FPendingQty(++j, bfdProductTax.address).colData);
            // These three take the list's current Count instead of ++j, so they do not advance j;
            // the first receives 5 because five columns were already added, and FPendingBalanceQty
            // afterwards continues from j.
            bfdProductTax.bodyColsList.Add(new FPendingVNoDate(bfdProductTax.bodyColsList.Count, bfdProductTax.address).colData);
            bfdProductTax.bodyColsList.Add(new FPendingRefBillNo(bfdProductTax.bodyColsList.Count, bfdProductTax.address).colData);
            bfdProductTax.bodyColsList.Add(new FPendingRefBillDate(bfdProductTax.bodyColsList.Count, bfdProductTax.address).colData);
            bfdProductTax.bodyColsList.Add(new FPendingBalanceQty(++j, bfdProductTax.address).colData);
            bfdProductTax.bodyColsList.Add(new FIProductHSN(++j, bfdProductTax.address, true).colData);
            bfdProductTax.bodyColsList.Add(new AutoSR_BQty(++j, bfdProductTax.address, false).colData);
            bfdProductTax.bodyColsList.Add(new AutoSR_PChassisNo(++j, bfdProductTax.address, false).colData);
            bfdProductTax.bodyColsList.Add(new AutoSR_Rate(++j, bfdProductTax.address, false).colData);
            bfdProductTax.bodyColsList.Add(new AutoSR_Gross(++j, bfdProductTax.address).colData);
            bfdProductTax.bodyColsList.Add(new AutoSR_DiscRate(++j, bfdProductTax.address).colData);
            bfdProductTax.bodyColsList.Add(new AutoSR_Disc(++j, bfdProductTax.address).colData);
            bfdProductTax.bodyColsList.Add(new AutoSR_GMD(++j, bfdProductTax.address).colData);
            bfdProductTax.bodyColsList.Add(new AutoSR_Av(++j, bfdProductTax.address).colData);
            bfdProductTax.bodyColsList.Add(new AutoSR_CGSTRate(++j, bfdProductTax.address).colData);
            bfdProductTax.bodyColsList.Add(new AutoSR_CGST(++j, bfdProductTax.address).colData);
            bfdProductTax.bodyColsList.Add(new AutoSR_SGSTRate(++j, bfdProductTax.address).colData);
            bfdProductTax.bodyColsList.Add(new AutoSR_SGST(++j, bfdProductTax.address).colData);
            bfdProductTax.bodyColsList.Add(new AutoSR_IGSTRate(++j, bfdProductTax.address).colData);
            bfdProductTax.bodyColsList.Add(new AutoSR_IGST(++j, bfdProductTax.address).colData);
            bfdProductTax.bodyColsList.Add(new AutoSR_CessRate(++j, bfdProductTax.address).colData);
            bfdProductTax.bodyColsList.Add(new AutoSR_Cess(++j, bfdProductTax.address).colData);
            bfdProductTax.bodyColsList.Add(new AutoSR_Net(++j, bfdProductTax.address).colData);
            bfdProductTax.bodyColsList.Add(new AutoSR_Narration(++j, bfdProductTax.address).colData);
            bfdProductTax.bodyColsList.Add(new AutoSR_ChassisNos(++j, bfdProductTax.address).colData);
            bfdProductTax.bodyColsList.Add(new AutoSR_EngineNos(++j, bfdProductTax.address).colData);
            configData.BfdList.Add(bfdProductTax);


            // The lambda sets LabelWidth to 100 on each header column; Select is lazy, so the
            // trailing ToList is what actually runs it. It sits after every header add so no
            // column is missed.
            configData.HeaderColsList.ToList().Select(x => { x.LabelWidth = 100; return x; }).ToList();

            return configData;
        }
        #endregion
        #region Functionlity
        /// <summary>
        /// Reads configData as filled by GetSystemDefinedColumns; with no header groups it returns
        /// an empty list, otherwise exactly two entries: one pendings entry and one stock-ledger
        /// entry.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            List<ScreenLevelFunctionalityData> screenLevelFunctionality = new List<ScreenLevelFunctionalityData>();

            if (configData.HfdList.Count() > 0)
            {
                ScreenLevelFunctionalityData pendingApplyData = new ScreenLevelFunctionalityData();
                // Pending definition for the SalesOrder type: applies when the Balance key equals
                // "0", is keyed by branch and account, and uses BillValue as the pending value.
                TransPendingsData pendData = new TransPendingsData
                {
                    PendingBranch = FCols.BranchId.ToString(),
                    PendingBase = FCols.AccountId.ToString(),
                    Key = AutoTransCols.Balance.ToString(),
                    Condition = FConditions.IsEqual.ToString(),
                    ConditionValue = "0",
                    PendingValue = FCols.BillValue.ToString(),
                    PendingType = Convert.ToInt32(PendingType.SalesOrder)
                };
                // With GetSystemDefinedColumns' group order, HfdList[0] is the misc group at
                // HSecond.
                pendingApplyData.address = configData.HfdList[0].address;
                pendingApplyData._screenLevelPendingsList.Add(pendData);

                // A second definition on the same entry covers the OSOrder type for the opposite
                // case, Balance not equal to "0", and takes Balance itself as the pending value.
                TransPendingsData pendData1 = new TransPendingsData
                {
                    PendingBranch = FCols.BranchId.ToString(),
                    PendingBase = FCols.AccountId.ToString(),
                    Key = AutoTransCols.Balance.ToString(),
                    Condition = FConditions.IsNotEqual.ToString(),
                    ConditionValue = "0",
                    PendingValue = AutoTransCols.Balance.ToString(),
                    PendingType = Convert.ToInt32(PendingType.OSOrder)
                };
                // Assigns the same address already set above; both definitions end up in one
                // entry's pendings list.
                pendingApplyData.address = configData.HfdList[0].address;
                pendingApplyData._screenLevelPendingsList.Add(pendData1);
                screenLevelFunctionality.Add(pendingApplyData);

                ScreenLevelFunctionalityData qtyApplyData = new ScreenLevelFunctionalityData();


                // Stock ledger mapping for the body grid: quantity comes from the Qty column, the
                // barcode and rack slots are filled by the vehicle model and vehicle color
                // columns, and BinId is the only mapped column given no tab name.
                FTransStockLedgerData stockLedgerData = new FTransStockLedgerData
                {
                    BinId = AutoSR_TransCols.BinId.ToString(),
                    Key = AutoSR_TransCols.Qty.ToString(),
                    BarcodeId = AutoSR_TransCols.VehicleModelId.ToString(),
                    BarcodeIdTabName = FTabs.Body.ToString(),
                    RackId = AutoSR_TransCols.VehicleColorId.ToString(),
                    RackIdTabName = FTabs.Body.ToString(),
                    InputQty = AutoSR_TransCols.Qty.ToString(),
                    InputQtyTabName = FTabs.Body.ToString(),
                    TabId = AutoSR_TransCols.Qty.ToString()
                };

                qtyApplyData.address = FTabs.Body.ToString();
                // Rate is mapped from the body Rate column after construction, and valuation
                // postings are switched on for this entry.
                stockLedgerData.Rate = AutoSR_TransCols.Rate.ToString();
                stockLedgerData.RateTabName = FTabs.Body.ToString();
                stockLedgerData.RequiredStockValuationPostings = true;
                qtyApplyData._screenLevelStockLedgerList.Add(stockLedgerData);
                screenLevelFunctionality.Add(qtyApplyData);
            }
            return screenLevelFunctionality;
        }
#endregion
    }
}
