/*
 * Defines the warranty claims screen and its pending tracking. GetSystemDefinedColumns fills the
 * given FTransFeaturesData with DefaultVS, two row heights, and one header group. That group holds
 * date, branch, location, party, tax and round-off accounts, price list, discount and reference
 * fields, plus an Auto_GetWarrantyClaimsData column. It also adds a "Products" body grid keyed on
 * a Send column, with product, quantity, rate, discount, GST and net columns. Functionality, run
 * on that same configData, returns at most one entry: a pending that tracks quantity per branch,
 * contra account and product under the WarrantyClaims pending type. No ledger entry is built.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using CalroVio;
using CalroVio.Enums;
using CalveRel.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using TellaDex.Helpers;

namespace PelbeRio.Transactions
{
    public class Auto_WarrantyClaimsDesignUC
    {
        IFContextMenu _icontextMenu;
        public Auto_WarrantyClaimsDesignUC(object obj)
        {
            // The as cast leaves _icontextMenu null, without throwing, when obj does not implement
            // IFContextMenu.
            _icontextMenu = obj as IFContextMenu;
        }

        /// <summary>
        /// Calling by engine
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            // The caller's instance is changed and returned, so repeated calls on one object add
            // everything again.
            configData.DefaultVS = "WC";
            // Row 0 (height 40) and row 1 (height 60) match the RowDefinitions 0 of the header
            // group and 1 of the body grid.
            configData.DesignList.Add(new TransConfigDesignData { Row = 0, RowHeight = 40 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 1, RowHeight = 60 });


            
            configData.HeaderLabelWidth = 100;
            HFD group1 = new HFD(0) { GBName = "Header", RowDefinitions = 0, ColSpan=2, address = FTabs.Header.ToString() };
            // The header group gets 21 columns, numbered 1 to 21.
            int j = 0;
            configData.HeaderColsList.Add(new Auto_Date(++j, group1.address).colData);
            configData.HeaderColsList.Add(new Auto_BranchId(++j, group1.address, false).colData);
            configData.HeaderColsList.Add(new Auto_Location(++j, group1.address, false).colData);
            configData.HeaderColsList.Add(new Auto_StorageBin(++j, group1.address, false).colData);
            // Held in a local so Width can be set to 200 before adding; the same is done for the
            // three reference and remarks columns below.
            var taxClassCol = new TellaDex.Helpers.FITaxClass(++j, group1.address).colData;
            taxClassCol.Width = 200;
            configData.HeaderColsList.Add(taxClassCol);
            // The party selector is labelled "Party" and given the MstTypeGroups.Party value
            // converted to an int.
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIContraAccount(++j, group1.address,true, "Party", Convert.ToInt32(MstTypeGroups.Party)).colData);
            
            configData.HeaderColsList.Add(new TellaDex.Helpers.FICGSTInAccount(++j, group1.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FISGSTInAccount(++j, group1.address ).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIIGSTInAccount(++j, group1.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIRoundoffAccount(++j, group1.address).colData);
            configData.HeaderColsList.Add(new Auto_PriceList(++j, group1.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIVoucherType(++j, group1.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIExecutive(++j, group1.address).colData);
            // Each discount percentage column is followed directly by its matching fill column, so
            // their positions are consecutive.
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIDiscPercentage(++j, group1.address).colData);
            configData.HeaderColsList.Add(new FIDiscPersFill(++j, group1.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIAddlDiscPercentage(++j, group1.address).colData);
            configData.HeaderColsList.Add(new FIAddlDiscPersFill(++j, group1.address).colData);
            var refBillNoCol = new TellaDex.Helpers.FIRefBillNo(++j, group1.address).colData;
            refBillNoCol.Width = 200;
            configData.HeaderColsList.Add(refBillNoCol);
            var refBillDateCol = new TellaDex.Helpers.FIRefBillDate(++j, group1.address).colData;
            refBillDateCol.Width = 200;
            configData.HeaderColsList.Add(refBillDateCol);
            var remarksCol = new TellaDex.Helpers.FIRemarks(++j, group1.address).colData;
            remarksCol.Width = 200;
            configData.HeaderColsList.Add(remarksCol);

            // Added last in the header, so it takes position 21.
            configData.HeaderColsList.Add(new Auto_GetWarrantyClaimsData(++j, group1.address).colData);

            configData.HfdList.Add(group1);
           

            // The body grid at the BalAccounts address, which the pending in Functionality reads
            // quantity and product from.
            BFD group5 = new BFD(1) { 
                TabName = "Products",
                RequiredFooter=1,
                address=FTabs.BalAccounts.ToString() 
            };
            // Both menu items share the grid's address and the same, possibly null, context menu;
            // the array below holds exactly these two.
            var cm = new CustomMenuItem(_icontextMenu, "Delete") { address = group5.address };
            var cm1 = new CustomMenuItem(_icontextMenu, "DeleteInvalidRows") { address = group5.address, Header = "Delete Invalid Rows" };

            group5._menuItemsList = new CustomMenuItem[2];
            group5._menuItemsList[0] = cm;
            group5._menuItemsList[1] = cm1;
            // Key names the Send column, which is also the grid's first column.
            group5.Key = AutoTransCols.Send.ToString();
            group5.RowDefinitions = 1;
            group5.ColSpan = 2;
            // The body grid gets 26 columns, numbered 1 to 26.
            int i = 0;
            group5.bodyColsList.Add(new Auto_WCSend(++i, group5.address).colData);
            group5.bodyColsList.Add(new Auto_Product(++i, group5.address).colData);
            group5.bodyColsList.Add(new Auto_ProductBaseUnit(++i, group5.address).colData);
            group5.bodyColsList.Add(new Auto_ProductHSN(++i, group5.address).colData);
            group5.bodyColsList.Add(new Auto_JIRNo(++i, group5.address).colData);
            group5.bodyColsList.Add(new Auto_JBInvoiceNo(++i, group5.address).colData);
            group5.bodyColsList.Add(new Auto_BVehicleId(++i, group5.address).colData);
            group5.bodyColsList.Add(new Auto_ProductQty(++i, group5.address).colData);
            group5.bodyColsList.Add(new Auto_ProductsRate(++i, group5.address).colData);
            group5.bodyColsList.Add(new Auto_Gross(++i, group5.address).colData);

            // After Gross come the MRP, discount, GMD and AV columns, then rate and amount pairs
            // for CGST, SGST and IGST, and finally Net and Narration.
            group5.bodyColsList.Add(new Auto_ProductMRP(++i, group5.address).colData);
            group5.bodyColsList.Add(new TellaDex.Helpers.FIMRPAmount(++i, group5.address).colData);
            group5.bodyColsList.Add(new Auto_ProDiscRate(++i, group5.address).colData);
            group5.bodyColsList.Add(new Auto_ProductDisc(++i, group5.address).colData);
            group5.bodyColsList.Add(new Auto_AddlDiscRate(++i, group5.address).colData);
            group5.bodyColsList.Add(new Auto_AddlDisc(++i, group5.address).colData);
            group5.bodyColsList.Add(new Auto_GMD(++i, group5.address).colData);
            group5.bodyColsList.Add(new Auto_ProductAV(++i, group5.address).colData);
            group5.bodyColsList.Add(new Auto_CGSTRate(++i, group5.address).colData);

            group5.bodyColsList.Add(new Auto_CGST(++i, group5.address).colData);
            group5.bodyColsList.Add(new Auto_SGSTRate(++i, group5.address).colData);
            group5.bodyColsList.Add(new Auto_SGST(++i, group5.address).colData);
            group5.bodyColsList.Add(new Auto_IGSTRate(++i, group5.address).colData);
            group5.bodyColsList.Add(new Auto_IGST(++i, group5.address).colData);
            group5.bodyColsList.Add(new Auto_Net(++i, group5.address).colData);
            group5.bodyColsList.Add(new Auto_Narration(++i, group5.address).colData);




            configData.BfdList.Add(group5);


            return configData;
        }





        /// <summary>
        /// Calling by engine
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            List<ScreenLevelFunctionalityData> objslFun = new List<ScreenLevelFunctionalityData>();
            // The test uses LINQ Count() on HfdList, so the header group added by
            // GetSystemDefinedColumns is enough for the pending to be built; with no header groups
            // the list comes back empty.
            if (configData.HfdList.Count() > 0)
            {

                ScreenLevelFunctionalityData objPSLFdata = new ScreenLevelFunctionalityData { address = FTabs.BalAccounts.ToString() };
                // Pending quantity is tracked per branch, party and product, using the row's
                // quantity (Qty) read from the product grid.
                TransPendingsData pmplPending = new TransPendingsData
                {
                    PendingBranch = FCols.BranchId.ToString(),
                    PendingBase = FCols.ContraAccountId.ToString(),
                    PendingValue = FCols.Qty.ToString(),
                    PendingValueAddress = FTabs.BalAccounts.ToString(),
                    PendingItem = FCols.ProductId.ToString(),
                    PendingItemAddress = FTabs.BalAccounts.ToString(),
                    PendingType = Convert.ToInt32(PendingType.WarrantyClaims)
                };




                // This is the only pending on the screen, and no ledger list is filled.
                objPSLFdata._screenLevelPendingsList.Add(pmplPending);

                objslFun.Add(objPSLFdata);

            }


            // The list holds either one entry or none.
            return objslFun;
        }
    }
}
