/* GENERATION_INFO_START
TRANS_DESIGN_CS

TransGlobalAddress&&Configuration.TGlobalAddresses.cs
TransGlobalAddress&&Configuration.TGlobalAccount.cs
TransGlobalAddress&&Configuration.TGlobalInventory.cs
TransGlobalAddress&&Configuration.TGlobalHeader.cs
TransGlobalAddress&&Configuration.TGlobalBody.cs
TransGlobalAddress&&Configuration.TGlobalSummary.cs
TransGlobalAddress&&Configuration.TGlobalPending.cs
GENERATION_INFO_END */
using System.Collections.Generic;
using System.Linq;
using CalveRel.Constants;
using CalroVio.Enums;
using FI_TransDesigner.TransData;
using System;
//GENERATION_PART_START TransGlobalAddress
using FI_TransDesigner.Helpers;
using System.Windows.Controls;
using FI_TransDesigner.Rules;
//GENERATION_PART_END
namespace WelroLor.Transactions
{
    /// <summary>
    /// Builds the layout and the posting rules for the screen whose default view setting is
    /// "POSRT". It defines four header-level groups, one products grid, and pending, ledger and
    /// stock ledger rules. GetSystemDefinedColumns must fill configData before Functionality runs,
    /// because Functionality emits rules only when HfdList and BfdList already hold entries.
    /// </summary>
    public class RGFSRDesign
    {
        //GENERATION_PART_START TransGlobalAddress
        private IFContextMenu _icontextMenu;
        //GENERATION_PART_END
        private FI_SessionLib.Constants.LandevelMenuItemData _fmData;
        /// <summary>
        /// The as-casts return null rather than throwing, so any host object is accepted. If it is
        /// not a LandevelBaseTrans, the menu data falls back to a new instance. If it is not an
        /// IFContextMenu, _icontextMenu stays null.
        /// </summary>
        public RGFSRDesign(object obj)
        {
            //GENERATION_PART_START TransGlobalAddress
            FI_TransDesigner.Helpers.LandevelBaseTrans baseObj = obj as FI_TransDesigner.Helpers.LandevelBaseTrans; _icontextMenu = obj as FI_TransDesigner.Rules.IFContextMenu;
            //GENERATION_PART_END
            //LINE_REPLACE_START TransGlobalAddress&&Configuration&&TGlobalAddresses&1
            if (baseObj != null)
            {
                _fmData = baseObj.FMData;
            }
            else
            {
                // A fresh instance keeps _fmData non-null for the barcode type lookup in
                // Functionality when the host is not a LandevelBaseTrans.
                _fmData = new FI_SessionLib.Constants.LandevelMenuItemData();
            }
            //LINE_REPLACE_END
        }
        //GENERATION_PART_START TransGlobalAddress&&Configuration&&TGlobalAddresses
        /// <summary>
        /// Function is used to Design the Screen
        /// </summary>
        /// <param name="configData"></param>
        /// <returns></returns>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            //LINE_REPLACE_START TransGlobalAddress&&Configuration&&TGlobalAddresses&2
            configData.DefaultVS = "POSRT";
            // The row heights add up to 100 (35 + 65), and so do the three column widths (28 + 44
            // + 28). These three columns are what the grid's ColSpan of 3 covers.
            configData.DesignList.Add(new TransConfigDesignData { Row = 0, RowHeight = 35 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 1, RowHeight = 65 });
            configData.DesignList.Add(new TransConfigDesignData { Col = 0, ColWidth = 28 });
            configData.DesignList.Add(new TransConfigDesignData { Col = 1, ColWidth = 44 });
            configData.DesignList.Add(new TransConfigDesignData { Col = 2, ColWidth = 28 });
            //Header
            HFD hfdHeader = new HFD(0);
            // The top group at H0 has no GBName and is placed only by its address.
            hfdHeader.address = FTabs.H0.ToString(); //Header
            //GENERATION_PART_END
            {
                // Each group block declares its own counter inside braces, so every group restarts
                // at 1 through the pre-increment.
                int i = 0;
                //GENERATION_PART_START TransGlobalAddress&&Configuration&&TGlobalHeader
                configData.HeaderColsList.Add(new TellaDex.Helpers.FIPay(++i, hfdHeader.address).colData);
                configData.HeaderColsList.Add(new TellaDex.Helpers.FIBillsAdjustment(++i, hfdHeader.address).colData);
                configData.HeaderColsList.Add(new CYRARELSearchPanel(++i, hfdHeader.address).colData);
                configData.HeaderColsList.Add(new CYRARELAdhocStock(++i, hfdHeader.address).colData);
                configData.HeaderColsList.Add(new TellaDex.Helpers.FIInclusive(++i, hfdHeader.address).colData);
                configData.HeaderColsList.Add(new CYRARELDoNotAppendQty(++i, hfdHeader.address).colData);
                // FIPay through CYRARELDoNotAppendQty take 1 to 6. The attachment takes 7 only
                // when DocumentStatus is on, which moves FIsEInvoice from 7 to 8 and shifts
                // everything after it by one.
                if (FI_SessionLib.Constants.LoginUserSession.DocumentStatus)
                {
                    configData.HeaderColsList.Add(new FI_TransDesigner.Helpers.FIDocumentAttachment(++i, hfdHeader.address).colData);
                }
                configData.HeaderColsList.Add(new TellaDex.Helpers.FIsEInvoice(++i, hfdHeader.address).colData);
                configData.HeaderColsList.Add(new TellaDex.Helpers.FIsEWaybill(++i, hfdHeader.address).colData);
                configData.HeaderColsList.Add(new TellaDex.Helpers.FEWaybillDetails(++i, hfdHeader.address).colData);
                configData.HeaderColsList.Add(new CYRARELGetData(++i, hfdHeader.address).colData);
                configData.HeaderColsList.Add(new TellaDex.Helpers.SendWhatsappmsg(++i, hfdHeader.address).colData);
                //GENERATION_PART_END
                //LINE_REPLACE_START TransGlobalAddress&&Configuration&&TGlobalHeader&5
            }

            //Body
            HFD hfdProducts = new HFD(0);
            {
                ///Table Name or GroupBox Name .B For Body, T For Txn Footer	
                //Products
                hfdProducts.GBName = "Products";
                // This group at H1 holds product entry fields in HeaderColsList, separate from the
                // B1 grid, and its validation is turned off.
                hfdProducts.address = FTabs.H1.ToString();
                hfdProducts.RequiredValidation = false;
                //GENERATION_PART_START TransGlobalAddress&&Configuration&&TGlobalBody
                /////Minimum Row which should get displayed
                hfdProducts.RowDefinitions = 0;
                /////Minimum Col which should get displayed
                hfdProducts.ColumnDefinitions = 0;
                //Header                
                /////No.Of Columns should display in body
                int i = 0;
                // The helper may return null, but the counter was already incremented. In that
                // case CYRARELExecutive still gets 2 and index 1 goes unused in this group.
                var prdSpec = new CYRARELTransHelper().AddProductAliasColumn(++i, hfdProducts.address);
                if (prdSpec != null)
                {
                    configData.HeaderColsList.Add(prdSpec);
                }

                // The remaining product entry fields run from CYRARELExecutive at 2 to
                // CYRARELOutAdd at 11.
                configData.HeaderColsList.Add(new CYRARELExecutive(++i, hfdProducts.address).colData);
                configData.HeaderColsList.Add(new CYRARELProductOutBarcode(++i, hfdProducts.address).colData);
                configData.HeaderColsList.Add(new RGFNSBarcode(++i, hfdProducts.address).colData);
                configData.HeaderColsList.Add(new TellaDex.Helpers.FHeaderProduct(++i, hfdProducts.address).colData);
                configData.HeaderColsList.Add(new TellaDex.Helpers.FHQty(++i, hfdProducts.address).colData);
                configData.HeaderColsList.Add(new TellaDex.Helpers.FIWOPRate(++i, hfdProducts.address).colData);
                configData.HeaderColsList.Add(new TellaDex.Helpers.FIWOPGross(++i, hfdProducts.address).colData);
                configData.HeaderColsList.Add(new TellaDex.Helpers.FIWOPDiscRate(++i, hfdProducts.address).colData);
                configData.HeaderColsList.Add(new TellaDex.Helpers.FIWOPDisc(++i, hfdProducts.address).colData);
                configData.HeaderColsList.Add(new CYRARELOutAdd(++i, hfdProducts.address).colData);
                //GENERATION_PART_END
            }

            //Header
            //Header
            HFD hfdFooter = new HFD(0);
            {
                // This group is named "Header" but sits at H2, and it has one column definition.
                hfdFooter.GBName = @"Header";
                hfdFooter.RowDefinitions = 0;
                hfdFooter.ColumnDefinitions = 1;
                hfdFooter.address = FTabs.H2.ToString(); //Header
                //GENERATION_PART_START TransGlobalAddress&&Configuration&&TGlobalHeader
                //Header                
                int i = 0;

                configData.HeaderColsList.Add(new TellaDex.Helpers.FIDate(++i, hfdFooter.address).colData);
                configData.HeaderColsList.Add(new TellaDex.Helpers.FITime(++i, hfdFooter.address).colData);
                configData.HeaderColsList.Add(new TellaDex.Helpers.FIBranch(++i, hfdFooter.address).colData);
                configData.HeaderColsList.Add(new CYRARELLocation(++i, hfdFooter.address).colData);
                configData.HeaderColsList.Add(new CYRARELStorageBin(++i, hfdFooter.address).colData);
                // The account group ids are enum values converted to int: Sundry_Creditors for the
                // account and Sales for the contra account, whose caption is "Sales A/C".
                configData.HeaderColsList.Add(new TellaDex.Helpers.FIAccount(++i, hfdFooter.address, true, Convert.ToInt32(MstTypeGroups.Sundry_Creditors)).colData);
                configData.HeaderColsList.Add(new TellaDex.Helpers.FIContraAccount(++i, hfdFooter.address, true, "Sales A/C", Convert.ToInt32(MstTypeGroups.Sales)).colData);
                configData.HeaderColsList.Add(new TellaDex.Helpers.FICGSTInAccount(++i, hfdFooter.address).colData);
                configData.HeaderColsList.Add(new TellaDex.Helpers.FISGSTInAccount(++i, hfdFooter.address).colData);
                configData.HeaderColsList.Add(new TellaDex.Helpers.FIIGSTInAccount(++i, hfdFooter.address).colData);
                configData.HeaderColsList.Add(new TellaDex.Helpers.FIRoundoffAccount(++i, hfdFooter.address).colData);
                configData.HeaderColsList.Add(new CYRARELCashAccount(++i, hfdFooter.address).colData);
                // FIDate through CYRARELCashAccount take 1 to 12. The loyalty account takes 13
                // only when loyalty points are enabled, so FITaxClass gets 13 or 14.
                if (FI_SessionLib.Constants.LoginUserOptions.EnableLoyalityPoints)
                {
                    configData.HeaderColsList.Add(new CYRARELLoyalityAccount(++i, hfdFooter.address).colData);
                }
                configData.HeaderColsList.Add(new TellaDex.Helpers.FITaxClass(++i, hfdFooter.address).colData);
                configData.HeaderColsList.Add(new CYRARELPriceList(++i, hfdFooter.address).colData);
                configData.HeaderColsList.Add(new TellaDex.Helpers.FIDiscPercentage(++i, hfdFooter.address).colData);
                configData.HeaderColsList.Add(new TellaDex.Helpers.FIDiscPersFill(++i, hfdFooter.address).colData);
                configData.HeaderColsList.Add(new TellaDex.Helpers.FIDiscAmount(++i, hfdFooter.address).colData);
                configData.HeaderColsList.Add(new TellaDex.Helpers.FIDiscAmountFill(++i, hfdFooter.address).colData);
                configData.HeaderColsList.Add(new TellaDex.Helpers.FIAddlDiscPercentage(++i, hfdFooter.address).colData);
                configData.HeaderColsList.Add(new TellaDex.Helpers.FIAddlDiscPersFill(++i, hfdFooter.address).colData);
                configData.HeaderColsList.Add(new TellaDex.Helpers.FIAddlDiscAmount(++i, hfdFooter.address).colData);
                configData.HeaderColsList.Add(new TellaDex.Helpers.FIAddlDiscAmountFill(++i, hfdFooter.address).colData);
                configData.HeaderColsList.Add(new TellaDex.Helpers.FIVoucherType(++i, hfdFooter.address).colData);
                configData.HeaderColsList.Add(new TellaDex.Helpers.FIExecutive(++i, hfdFooter.address).colData); //SalesMan
                configData.HeaderColsList.Add(new TellaDex.Helpers.FIRefBillNo(++i, hfdFooter.address).colData);
                configData.HeaderColsList.Add(new TellaDex.Helpers.FIRefBillDate(++i, hfdFooter.address).colData);
                configData.HeaderColsList.Add(new CYRARELCustomerId(++i, hfdFooter.address).colData);
                configData.HeaderColsList.Add(new CYRARELCustName(++i, hfdFooter.address).colData);
                configData.HeaderColsList.Add(new CYRARELCustMobileNo(++i, hfdFooter.address).colData);
                configData.HeaderColsList.Add(new CYRARELCustAddress1(++i, hfdFooter.address).colData);
                configData.HeaderColsList.Add(new CYRARELCustAddress2(++i, hfdFooter.address).colData);
                configData.HeaderColsList.Add(new CYRARELCustAddress3(++i, hfdFooter.address).colData);
                configData.HeaderColsList.Add(new CYRARELCustGSTN(++i, hfdFooter.address).colData);
                // Three more loyalty fields are added under the same option. With the option off
                // FIRemarks gets 34, and with it on it gets 38, since both loyalty blocks add four
                // indexes in total.
                if (FI_SessionLib.Constants.LoginUserOptions.EnableLoyalityPoints)
                {
                    configData.HeaderColsList.Add(new TellaDex.Helpers.FILCustomerId(++i, hfdFooter.address).colData);
                    configData.HeaderColsList.Add(new TellaDex.Helpers.FILCardNo(++i, hfdFooter.address).colData);
                    configData.HeaderColsList.Add(new TellaDex.Helpers.FILCardType(++i, hfdFooter.address).colData);
                }
                configData.HeaderColsList.Add(new TellaDex.Helpers.FIRemarks(++i, hfdFooter.address).colData);
                configData.HeaderColsList.Add(new CYRARELReason(++i, hfdFooter.address).colData);
                configData.HeaderColsList.Add(new CYRARELComments(++i, hfdFooter.address).colData);
                // These two are numbered on this group's counter (37 and 38, or 41 and 42 with
                // loyalty) but are placed under the H1 products group address, not H2. The H1
                // group's own indexes stop at 11, so the numbers do not collide there.
                configData.HeaderColsList.Add(new TellaDex.Helpers.FCopyVNo(++i, hfdProducts.address).colData);
                configData.HeaderColsList.Add(new TellaDex.Helpers.FCopyVNoFill(++i, hfdProducts.address).colData);
                //GENERATION_PART_END
                //LINE_REPLACE_START TransGlobalAddress&&Configuration&&TGlobalHeader&5
            }

            //Summary
            HFD hfdSummary = new HFD(0);
            {
                // The summary group at H3 has two column definitions.
                hfdSummary.RowDefinitions = 0;
                hfdSummary.ColumnDefinitions = 2;
                hfdSummary.GBName = "Summary"; //Same in All PlugIns
                hfdSummary.address = FTabs.H3.ToString();
                //GENERATION_PART_START TransGlobalAddress&&Configuration&&TGlobalSummary
                int i = 0;
                // CYRARELAmountReturn takes 1. With loyalty the points and redeem fields take 2 to
                // 5, so FIAdjusted gets 2 without loyalty and 6 with it.
                configData.HeaderColsList.Add(new CYRARELAmountReturn(++i, hfdSummary.address).colData);
                if (FI_SessionLib.Constants.LoginUserOptions.EnableLoyalityPoints)
                {
                    configData.HeaderColsList.Add(new TellaDex.Helpers.FIAvailablePoints(++i, hfdSummary.address).colData);
                    configData.HeaderColsList.Add(new TellaDex.Helpers.FIReturnRedeemPoints(++i, hfdSummary.address).colData);
                    configData.HeaderColsList.Add(new TellaDex.Helpers.FIReturnLoyalityPoints(++i, hfdSummary.address).colData);
                    // The redeem value field receives its caption text, "Ret Redeem Value",
                    // directly.
                    configData.HeaderColsList.Add(new CYRARELRedeemValue(++i, hfdSummary.address, "Ret Redeem Value").colData);
                }

                configData.HeaderColsList.Add(new TellaDex.Helpers.FIAdjusted(++i, hfdSummary.address).colData);
                configData.HeaderColsList.Add(new TellaDex.Helpers.FIBVBfrRoundoff(++i, hfdSummary.address).colData);
                configData.HeaderColsList.Add(new TellaDex.Helpers.FIRoundoffType(++i, hfdSummary.address).colData);
                configData.HeaderColsList.Add(new TellaDex.Helpers.FIRoundoff(++i, hfdSummary.address).colData);
                configData.HeaderColsList.Add(new TellaDex.Helpers.FIBillValue(++i, hfdSummary.address).colData);
                configData.HeaderColsList.Add(new TellaDex.Helpers.FBillPayments(++i, hfdSummary.address).colData);
                configData.HeaderColsList.Add(new TellaDex.Helpers.FIBalance(++i, hfdSummary.address).colData);

                // Non Payment Controls 
                configData.HeaderColsList.Add(new TellaDex.Helpers.FINPAV(++i, hfdSummary.address).colData);
                configData.HeaderColsList.Add(new TellaDex.Helpers.FINPCGST(++i, hfdSummary.address).colData);
                configData.HeaderColsList.Add(new TellaDex.Helpers.FINPSGST(++i, hfdSummary.address).colData);
                configData.HeaderColsList.Add(new TellaDex.Helpers.FINPIGST(++i, hfdSummary.address).colData);
                //GENERATION_PART_END
            }

            // The groups are registered after their fields, in the order H0, H1, H2, H3.
            configData.HfdList.Add(hfdHeader);
            configData.HfdList.Add(hfdProducts);
            configData.HfdList.Add(hfdFooter);
            configData.HfdList.Add(hfdSummary);
            //Entire Body
            BFD bfdProducts = new BFD(1);
            {
                ///for instance "THeader0" for header, "TBody1" for body, "TFooter2" for footer
                bfdProducts.TabName = "Products"; //Product Specifications
                // RequiredFooter 1 asks for footer binding, and 0 would mean none.
                bfdProducts.RequiredFooter = 1; //0 for No Footer binding
                //ContextMenu
                //Products - This can also be handled at section level
                bfdProducts.address = FTabs.B1.ToString();

                // All three items get the host handler, which may be null, and the B1 address, so
                // they act on the products grid. Only the third has a display Header.
                CustomMenuItem item1 = new CustomMenuItem(_icontextMenu, "Modify");
                item1.address = bfdProducts.address;

                CustomMenuItem item2 = new CustomMenuItem(_icontextMenu, "Delete");
                item2.address = bfdProducts.address;

                CustomMenuItem item3 = new CustomMenuItem(_icontextMenu, "DeleteInvalidRows") { Header = "Delete Invalid Rows" };
                item3.address = bfdProducts.address;

                // The three items are placed in the array in menu order: Modify, Delete, then
                // Delete Invalid Rows.
                bfdProducts._menuItemsList = new CustomMenuItem[] { item1, item2, item3 };

                //GENERATION_PART_END
                //LINE_REPLACE_START TransGlobalAddress&&Configuration&&TGlobalBody&1
                bfdProducts.RowDefinitions = 1;
                // ColSpan 3 covers all three columns from the design list.
                bfdProducts.ColSpan = 3;
                //Body
                //GENERATION_PART_START TransGlobalAddress&&Configuration&&TGlobalBody
                int i = 0;
                // The grid has 37 unconditional columns, numbered from FIProduct at 1 to
                // FINarration at 37. FIQty gets 17, RGFPRateForAS gets 18 and FIRate gets 19.
                bfdProducts.bodyColsList.Add(new TellaDex.Helpers.FIProduct(++i, bfdProducts.address).colData);
                bfdProducts.bodyColsList.Add(new FIBaseUnit(++i, bfdProducts.address).colData);
                bfdProducts.bodyColsList.Add(new TellaDex.Helpers.FIProductHSN(++i, bfdProducts.address, false).colData);
                bfdProducts.bodyColsList.Add(new CYRARELRackReadOnly(++i, bfdProducts.address, true, false).colData);
                bfdProducts.bodyColsList.Add(new TellaDex.Helpers.FIBrand(++i, bfdProducts.address, true, true).colData);
                bfdProducts.bodyColsList.Add(new TellaDex.Helpers.FICategory(++i, bfdProducts.address, true, true).colData);
                bfdProducts.bodyColsList.Add(new TellaDex.Helpers.FISubCategory(++i, bfdProducts.address, true, true).colData);
                bfdProducts.bodyColsList.Add(new TellaDex.Helpers.FIType(++i, bfdProducts.address, true, true).colData);
                bfdProducts.bodyColsList.Add(new TellaDex.Helpers.FIColour(++i, bfdProducts.address, true, true).colData);
                bfdProducts.bodyColsList.Add(new TellaDex.Helpers.FISize(++i, bfdProducts.address, true, true).colData);
                bfdProducts.bodyColsList.Add(new TellaDex.Helpers.FIPartNo(++i, bfdProducts.address, true, true).colData);
                bfdProducts.bodyColsList.Add(new TellaDex.Helpers.FIStyleNo(++i, bfdProducts.address, false, true).colData);
                bfdProducts.bodyColsList.Add(new TellaDex.Helpers.FIDesignNo(++i, bfdProducts.address, false, true).colData);
                bfdProducts.bodyColsList.Add(new TellaDex.Helpers.FPendingVNo(++i, bfdProducts.address).colData);
                bfdProducts.bodyColsList.Add(new TellaDex.Helpers.FPendingVNoDate(++i, bfdProducts.address).colData);
                bfdProducts.bodyColsList.Add(new TellaDex.Helpers.FInvQty(++i, bfdProducts.address).colData);
                bfdProducts.bodyColsList.Add(new TellaDex.Helpers.FIQty(++i, bfdProducts.address).colData);
                bfdProducts.bodyColsList.Add(new RGFPRateForAS(++i, bfdProducts.address).colData);
                bfdProducts.bodyColsList.Add(new TellaDex.Helpers.FIRate(++i, bfdProducts.address).colData);
                bfdProducts.bodyColsList.Add(new TellaDex.Helpers.FIGross(++i, bfdProducts.address).colData);
                bfdProducts.bodyColsList.Add(new TellaDex.Helpers.FIMRP(++i, bfdProducts.address).colData);
                bfdProducts.bodyColsList.Add(new TellaDex.Helpers.FIMRPAmount(++i, bfdProducts.address).colData);
                bfdProducts.bodyColsList.Add(new TellaDex.Helpers.FIDiscRate(++i, bfdProducts.address).colData);
                bfdProducts.bodyColsList.Add(new TellaDex.Helpers.FIDisc(++i, bfdProducts.address).colData);
                bfdProducts.bodyColsList.Add(new TellaDex.Helpers.FIAddlDiscRate(++i, bfdProducts.address).colData);
                bfdProducts.bodyColsList.Add(new TellaDex.Helpers.FIAddlDisc(++i, bfdProducts.address).colData);
                bfdProducts.bodyColsList.Add(new TellaDex.Helpers.FIGMD(++i, bfdProducts.address).colData);
                bfdProducts.bodyColsList.Add(new TellaDex.Helpers.FIAV(++i, bfdProducts.address).colData);
                bfdProducts.bodyColsList.Add(new TellaDex.Helpers.FICGSTRate(++i, bfdProducts.address).colData);
                bfdProducts.bodyColsList.Add(new TellaDex.Helpers.FICGST(++i, bfdProducts.address).colData);
                bfdProducts.bodyColsList.Add(new TellaDex.Helpers.FISGSTRate(++i, bfdProducts.address).colData);
                bfdProducts.bodyColsList.Add(new TellaDex.Helpers.FISGST(++i, bfdProducts.address).colData);
                bfdProducts.bodyColsList.Add(new TellaDex.Helpers.FIIGSTRate(++i, bfdProducts.address).colData);
                bfdProducts.bodyColsList.Add(new TellaDex.Helpers.FIIGST(++i, bfdProducts.address).colData);
                bfdProducts.bodyColsList.Add(new TellaDex.Helpers.FINet(++i, bfdProducts.address).colData);
                bfdProducts.bodyColsList.Add(new TellaDex.Helpers.FIBarcodes(++i, bfdProducts.address).colData);
                bfdProducts.bodyColsList.Add(new TellaDex.Helpers.FINarration(++i, bfdProducts.address).colData);
                //GENERATION_PART_END
            }
            // The grid is added to BfdList after its columns, and the same configData is returned.
            configData.BfdList.Add(bfdProducts);
            //LINE_REPLACE_END
            return configData;
        }

        /// <summary>
        /// Functionality.
        /// </summary>
        /// <param name="configData"></param>
        /// <returns></returns>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            // This list ends up with at most two entries: the header-level rules first, then the
            // grid's stock ledger rule.
            List<ScreenLevelFunctionalityData> rLines = new List<ScreenLevelFunctionalityData>();
            // HfdList is empty unless GetSystemDefinedColumns ran on this configData, and in that
            // case no pending or ledger rules are produced.
            if (configData.HfdList.Count() > 0)
            {
                ScreenLevelFunctionalityData obj = new ScreenLevelFunctionalityData(0);
                // All pending and ledger rules built below hang off the H3 summary address.
                obj.address = FTabs.H3.ToString();
                //LINE_REPLACE_START TransGlobalPending&&Configuration&&TGlobalPending&1
                //PendingHere
                #region Pending

                TransPendingsData pObj = new TransPendingsData(0);
                // Bills are matched by branch and account. This rule takes rows whose Balance is
                // not equal to "0" as AgainSRBills pendings.
                pObj.PendingBranch = FCols.BranchId.ToString();
                pObj.PendingBase = FCols.AccountId.ToString();
                pObj.Key = FCols.Balance.ToString();
                pObj.Condition = FConditions.NEQ.ToString();
                pObj.ConditionValue = "0";
                pObj.PendingValue = FCols.Balance.ToString();
                pObj.PendingType = Convert.ToInt32(PendingType.AgainSRBills);
                obj._screenLevelPendingsList.Add(pObj);

                // This rule uses the same key, Balance, with EQUAL instead of NEQ, so the two
                // rules split the rows between them. A balance of 250 falls under AgainSRBills,
                // and a balance of 0 falls under AgainstCancelledSR.
                TransPendingsData p1Obj = new TransPendingsData(0);
                p1Obj.PendingBranch = FCols.BranchId.ToString();
                p1Obj.PendingBase = FCols.AccountId.ToString();
                p1Obj.Key = FCols.Balance.ToString();
                p1Obj.Condition = FConditions.EQUAL.ToString();
                p1Obj.ConditionValue = "0";
                p1Obj.PendingValue = FCols.Balance.ToString();
                p1Obj.PendingType = Convert.ToInt32(PendingType.AgainstCancelledSR);
                obj._screenLevelPendingsList.Add(p1Obj);

                #endregion
                //LINE_REPLACE_END

                //GENERATION_PART_START TransGlobalLedger&&Configuration&TGlobalLedger
                //Ledger
                #region Ledger

                FTransLedgerData pObj2 = new FTransLedgerData(0);
                // The round-off amount is credited, with the contra account taken from the
                // round-off account column. Tab5 keeps this entry apart from the others.
                pObj2.Key = FCols.Roundoff.ToString();
                pObj2.Date = FCols.Date.ToString();
                pObj2.BranchId = FCols.BranchId.ToString();
                pObj2.AccountId = FCols.AccountId.ToString();
                pObj2.ContraAccountId = FCols.RoundOffAcCaption.ToString();
                pObj2.PryContraAccId = FCols.ContraAccountId.ToString();
                pObj2.Credit = FCols.Roundoff.ToString();
                //For Any Other Code's other transaction code and Tab id should be Different
                pObj2.TabId = LedgerTabIds.Tab5.ToString();
                obj._screenLevelLedgerList.Add(pObj2);

                FTransLedgerData pObj3 = new FTransLedgerData(0);
                // The bill value is debited against the cash account, and the entry is checked
                // against the AmountReturn column through KeyValidate. The contra account comes
                // from CYRARELColNames while the primary contra account comes from FCols, and it
                // is posted under Tab12.
                pObj3.Key = FCols.BillValue.ToString();
                pObj3.KeyValidate = CYRARELColNames.AmountReturn.ToString();
                pObj3.Date = FCols.Date.ToString();
                pObj3.BranchId = FCols.BranchId.ToString();
                pObj3.AccountId = FCols.AccountId.ToString();
                pObj3.ContraAccountId = CYRARELColNames.CashAccId.ToString();
                pObj3.PryContraAccId = FCols.CashAccId.ToString();
                pObj3.Debit = FCols.BillValue.ToString();
                //For Any Other Code's other transaction code and Tab id should be Different
                pObj3.TabId = LedgerTabIds.Tab12.ToString();
                obj._screenLevelLedgerList.Add(pObj3);

                // This checks the same loyalty option as the layout. When it is off, neither the
                // redeem fields nor this Tab11 debit exist. The option is read again on each call.
                if (FI_SessionLib.Constants.LoginUserOptions.EnableLoyalityPoints)
                {
                    FTransLedgerData pObj4 = new FTransLedgerData(0);
                    pObj4.Key = FCols.RedeemValue.ToString();
                    pObj4.Date = FCols.Date.ToString();
                    pObj4.BranchId = FCols.BranchId.ToString();
                    pObj4.AccountId = FCols.AccountId.ToString();
                    pObj4.ContraAccountId = FCols.AccountId4.ToString();
                    pObj4.PryContraAccId = FCols.ContraAccountId.ToString();
                    pObj4.Debit = FCols.RedeemValue.ToString();
                    //For Any Other Code's other transaction code and Tab id should be Different
                    pObj4.TabId = LedgerTabIds.Tab11.ToString();
                    obj._screenLevelLedgerList.Add(pObj4);
                }

                // The assessable value is credited to the contra (sales) account under Tab14.
                FTransLedgerData ppObj2 = new FTransLedgerData(0);
                ppObj2.Key = FCols.AV.ToString();
                ppObj2.Date = FCols.Date.ToString();
                ppObj2.BranchId = FCols.BranchId.ToString();
                ppObj2.AccountId = FCols.AccountId.ToString();
                ppObj2.ContraAccountId = FCols.ContraAccountId.ToString();
                ppObj2.PryContraAccId = FCols.ContraAccountId.ToString();
                ppObj2.Credit = FCols.AV.ToString();
                //For Any Other Code's other transaction code and Tab id should be Different
                ppObj2.TabId = LedgerTabIds.Tab14.ToString();
                obj._screenLevelLedgerList.Add(ppObj2);

                FTransLedgerData ppObj3 = new FTransLedgerData(0);
                // CGST, SGST and IGST are each credited to their own input account column under
                // Tab15, Tab16 and Tab17. Together with Tab5, Tab11, Tab12 and Tab14, every ledger
                // entry here has a distinct tab id.
                ppObj3.Key = FCols.CGST.ToString();
                ppObj3.Date = FCols.Date.ToString();
                ppObj3.BranchId = FCols.BranchId.ToString();
                ppObj3.AccountId = FCols.AccountId.ToString();
                ppObj3.ContraAccountId = FCols.CGST_IN_ACCOUNT.ToString();
                ppObj3.PryContraAccId = FCols.ContraAccountId.ToString();
                ppObj3.Credit = FCols.CGST.ToString();
                //For Any Other Code's other transaction code and Tab id should be Different
                ppObj3.TabId = LedgerTabIds.Tab15.ToString();
                obj._screenLevelLedgerList.Add(ppObj3);

                FTransLedgerData ppObj4 = new FTransLedgerData(0);
                ppObj4.Key = FCols.SGST.ToString();
                ppObj4.Date = FCols.Date.ToString();
                ppObj4.BranchId = FCols.BranchId.ToString();
                ppObj4.AccountId = FCols.AccountId.ToString();
                ppObj4.ContraAccountId = FCols.SGST_IN_ACCOUNT.ToString();
                ppObj4.PryContraAccId = FCols.ContraAccountId.ToString();
                ppObj4.Credit = FCols.SGST.ToString();
                //For Any Other Code's other transaction code and Tab id should be Different
                ppObj4.TabId = LedgerTabIds.Tab16.ToString();
                obj._screenLevelLedgerList.Add(ppObj4);

                FTransLedgerData ppObj5 = new FTransLedgerData(0);
                ppObj5.Key = FCols.IGST.ToString();
                ppObj5.Date = FCols.Date.ToString();
                ppObj5.BranchId = FCols.BranchId.ToString();
                ppObj5.AccountId = FCols.AccountId.ToString();
                ppObj5.ContraAccountId = FCols.IGST_IN_ACCOUNT.ToString();
                ppObj5.PryContraAccId = FCols.ContraAccountId.ToString();
                ppObj5.Credit = FCols.IGST.ToString();
                //For Any Other Code's other transaction code and Tab id should be Different
                ppObj5.TabId = LedgerTabIds.Tab17.ToString();
                obj._screenLevelLedgerList.Add(ppObj5);
                // The header-level entry is added only after all its pending and ledger rules are
                // attached.
                rLines.Add(obj);

                #endregion
            }

            // This uses the List Count property; it is zero unless the products grid was
            // registered.
            if (configData.BfdList.Count > 0)
            {
                ScreenLevelFunctionalityData obj3 = new ScreenLevelFunctionalityData(0);

                #region Stock Ledger
                FTransStockLedgerData pObjst = new FTransStockLedgerData(0);
                // The barcode type comes from the menu data kept by the constructor, which is an
                // empty instance when the host supplied none.
                pObjst.TransBarcodeType = new TellaDex.Helpers.TransConfigHelper().GetERPTransBarcodeTypes(_fmData);
                pObjst.BinId = FCols.BinId.ToString();
                // Quantity is read from MainUnitQty, and the barcode id from the ProductId column.
                // Every source column, including RackId and RATE, is looked up in the B1 grid.
                pObjst.Key = FCols.MainUnitQty.ToString();
                pObjst.BarcodeId = FCols.ProductId.ToString();
                pObjst.BarcodeIdTabName = FTabs.B1.ToString();
                pObjst.InputQty = FCols.MainUnitQty.ToString();
                pObjst.InputQtyTabName = FTabs.B1.ToString();
                pObjst.TabId = StockLedgerTabIds.Tab4.ToString();
                pObjst.RackId = CYRARELColNames.RackId.ToString();
                pObjst.RackIdTabName = FTabs.B1.ToString();
                pObjst.Rate = FCols.RATE.ToString();
                pObjst.RateTabName = FTabs.B1.ToString();
                // The stock rule is addressed to the B1 grid, unlike the header rules, which sit
                // on H3.
                obj3.address = FTabs.B1.ToString();
                obj3._screenLevelStockLedgerList.Add(pObjst);
                rLines.Add(obj3);
                #endregion
            }
            //GENERATION_PART_END
            return rLines;
        }
    }
}
