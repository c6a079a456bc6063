/*
 * Builds the screen layout for a service estimate voucher by filling a caller-supplied
 * FTransFeaturesData with row heights, three header groups of columns and one body grid with a
 * two-item context menu. GetSystemDefinedColumns changes the object it is given and returns that
 * same instance. The context-menu target is captured once in the constructor and handed to each
 * body menu item. Functionality adds nothing to the screen; it returns a new empty list.
 */
namespace PelbeRio.Transactions
{
    using CalroVio.Enums;
    using TellaDex.Helpers;
    using FI_TransDesigner.Helpers;
    using FI_TransDesigner.Rules;
    using FI_TransDesigner.TransData;
    using System.Collections.Generic;
    using System.Windows.Controls;

    public class Auto_ServiceEstimationsDesignUC
    {
        /// <summary>
        /// Set from the constructor argument through an as-cast, so it is null when that argument
        /// is not an IFContextMenu; it is passed unchanged to both body menu items.
        /// </summary>
        private IFContextMenu _icontextMenu;

        public Auto_ServiceEstimationsDesignUC(object obj)
        {
            this._icontextMenu = obj as IFContextMenu;
        }

        /// <summary>
        /// Appends to the lists already inside configData rather than replacing them, so calling
        /// this twice on the same object adds every design row, column and group a second time;
        /// DefaultVS and HeaderLabelWidth are simply overwritten.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            configData.DefaultVS = "SE";
            // The three RowHeight values 40, 10 and 50 add up to 100. Rows 0, 1 and 2 match the
            // RowDefinitions values later given to the header group, the products group and the
            // body grid.
            configData.DesignList.Add(new CalveRel.Constants.TransConfigDesignData() { Row = 0, RowHeight = 40 });
            configData.DesignList.Add(new CalveRel.Constants.TransConfigDesignData() { Row = 1, RowHeight = 10 });
            configData.DesignList.Add(new CalveRel.Constants.TransConfigDesignData() { Row = 2, RowHeight = 50 });
            configData.HeaderLabelWidth = 100;

            //Header Info
            HFD hFD = new HFD(0)
            {
                GBName = "Header",
                RowDefinitions = 0,
                address = FTabs.HeaderTab.ToString()
            };
            // headeridx numbers the header group's columns 1 to 15, from Auto_Date up to
            // FIRemarks. It is not reset for the products group further down, so that group's
            // columns continue from 16.
            var headeridx = 0;
            configData.HeaderColsList.Add(new Auto_Date(++headeridx, hFD.address).colData);
            configData.HeaderColsList.Add(new Auto_BranchId(++headeridx, hFD.address, false).colData);
            configData.HeaderColsList.Add(new Auto_Location(++headeridx, hFD.address, false).colData);
            configData.HeaderColsList.Add(new Auto_StorageBin(++headeridx, hFD.address, false).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIVoucherType(++headeridx, hFD.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIExecutive(++headeridx, hFD.address).colData);
            // The column is taken into a local so its Width can be set to 200 before it is added.
            // The ref bill number, ref bill date and remarks columns below follow the same
            // pattern.
            var taxClassCol = new TellaDex.Helpers.FITaxClass(++headeridx, hFD.address).colData;
            taxClassCol.Width = 200;
            configData.HeaderColsList.Add(taxClassCol);
            configData.HeaderColsList.Add(new Auto_PriceList(++headeridx, hFD.address).colData);
            configData.HeaderColsList.Add(new AutoSr_VehicleId(++headeridx, hFD.address, false).colData);
            configData.HeaderColsList.Add(new AutoSr_VehicleCustomerId(++headeridx, hFD.address).colData);
            configData.HeaderColsList.Add(new AutoSr_MobileNo(++headeridx, hFD.address).colData);
            configData.HeaderColsList.Add(new AutoSr_ServiceExId(++headeridx, hFD.address).colData);
            var refBillNoCol = new TellaDex.Helpers.FIRefBillNo(++headeridx, hFD.address).colData;
            refBillNoCol.Width = 200;
            configData.HeaderColsList.Add(refBillNoCol);
            var refBillDateCol = new TellaDex.Helpers.FIRefBillDate(++headeridx, hFD.address).colData;
            refBillDateCol.Width = 200;
            configData.HeaderColsList.Add(refBillDateCol);
            var remarksCol = new TellaDex.Helpers.FIRemarks(++headeridx, hFD.address).colData;
            remarksCol.Width = 200;
            configData.HeaderColsList.Add(remarksCol);
            configData.HfdList.Add(hFD);

            //VehicleDetails Info
            HFD vhFD = new HFD(0) { address = FTabs.H0.ToString() };
            // This group keeps its own counter, so its five columns are numbered 1 to 5 and repeat
            // indexes the header group already placed in the shared HeaderColsList. The two sets
            // differ in the address they were built with, H0 here against HeaderTab.
            var vidx = 0;
            configData.HeaderColsList.Add(new Auto_VehicleCreation(++vidx, vhFD.address).colData);
            configData.HeaderColsList.Add(new AutoSr_VehicleDetails(++vidx, vhFD.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIInclusive(++vidx, vhFD.address).colData);
            configData.HeaderColsList.Add(new AutoSr_CustomerDetails(++vidx, vhFD.address).colData);
            configData.HeaderColsList.Add(new SendWhatsappmsg(++vidx, vhFD.address).colData);
            configData.HfdList.Add(vhFD);

            // This products group has validation switched off and spans two columns. The
            // continuing headeridx numbers its columns 16 to 20, so Auto_ProductCode gets 16 and
            // Auto_ProductAdd gets 20.
            HFD hFD1 = new HFD(0)
            {
                GBName = "Products",
                address = FTabs.H1.ToString(),
                RequiredValidation = false,
                RowDefinitions = 1,
                ColSpan = 2
            };

            configData.HeaderColsList.Add(new Auto_ProductCode(++headeridx, hFD1.address).colData);
            configData.HeaderColsList.Add(new Auto_HeaderProduct(++headeridx, hFD1.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FHQty(++headeridx, hFD1.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FHeaderRate(++headeridx, hFD1.address).colData);
            configData.HeaderColsList.Add(new Auto_ProductAdd(++headeridx, hFD1.address).colData);
            configData.HfdList.Add(hFD1);

            //Voucher Body Info
            BFD bFD = new BFD(1)
            {
                TabName = "Products",
                RequiredFooter = 1,
                address = CalroVio.Enums.FTabs.Body.ToString()
            };

            // Context Menu of the Body Grid
            var deleteContextItem = new CustomMenuItem(this._icontextMenu, "Delete")
            {
                address = bFD.address
            };
            // Both items are bound to the body's address, but only this one is given explicit
            // Header text.
            var deleteInvalidRowsItem = new CustomMenuItem(this._icontextMenu, "DeleteInvalidRows")
            {
                address = bFD.address,
                Header = "Delete Invalid Rows"
            };
            bFD._menuItemsList = new CustomMenuItem[]
            {
                deleteContextItem,
                deleteInvalidRowsItem
            };

            //Body Grid Info
            bFD.RowDefinitions = 2;
            bFD.ColSpan = 2;
            // colIdx starts again at 1 for the body grid and runs to 25, from Auto_Product (1) to
            // Auto_Narration (25). Inserting a column shifts the index of every column after it.
            var colIdx = 0;
            bFD.bodyColsList.Add(new Auto_Product(++colIdx, bFD.address).colData);
            bFD.bodyColsList.Add(new Auto_ProductBaseUnit(++colIdx, bFD.address).colData);
            bFD.bodyColsList.Add(new Auto_ProductCode(++colIdx, bFD.address).colData);
            bFD.bodyColsList.Add(new Auto_ProductHSN(++colIdx, bFD.address).colData);
            bFD.bodyColsList.Add(new Auto_ProductQty(++colIdx, bFD.address).colData);
            bFD.bodyColsList.Add(new Auto_IssueTypeId(++colIdx, bFD.address).colData);
            bFD.bodyColsList.Add(new Auto_ClaimId(++colIdx, bFD.address).colData);
            bFD.bodyColsList.Add(new Auto_ProductsRate(++colIdx, bFD.address).colData);
            bFD.bodyColsList.Add(new Auto_Gross(++colIdx, bFD.address).colData);
            bFD.bodyColsList.Add(new Auto_ProductMRP(++colIdx, bFD.address).colData);
            bFD.bodyColsList.Add(new TellaDex.Helpers.FIMRPAmount(++colIdx, bFD.address).colData);
            bFD.bodyColsList.Add(new Auto_ProDiscRate(++colIdx, bFD.address).colData);
            bFD.bodyColsList.Add(new Auto_ProductDisc(++colIdx, bFD.address).colData);
            bFD.bodyColsList.Add(new Auto_AddlDiscRate(++colIdx, bFD.address).colData);
            bFD.bodyColsList.Add(new Auto_AddlDisc(++colIdx, bFD.address).colData);
            bFD.bodyColsList.Add(new Auto_GMD(++colIdx, bFD.address).colData);
            bFD.bodyColsList.Add(new Auto_ProductAV(++colIdx, bFD.address).colData);
            bFD.bodyColsList.Add(new Auto_CGSTRate(++colIdx, bFD.address).colData);
            bFD.bodyColsList.Add(new Auto_CGST(++colIdx, bFD.address).colData);
            bFD.bodyColsList.Add(new Auto_SGSTRate(++colIdx, bFD.address).colData);
            bFD.bodyColsList.Add(new Auto_SGST(++colIdx, bFD.address).colData);
            bFD.bodyColsList.Add(new Auto_IGSTRate(++colIdx, bFD.address).colData);
            bFD.bodyColsList.Add(new Auto_IGST(++colIdx, bFD.address).colData);
            bFD.bodyColsList.Add(new Auto_Net(++colIdx, bFD.address).colData);
            bFD.bodyColsList.Add(new Auto_Narration(++colIdx, bFD.address).colData);
            configData.BfdList.Add(bFD);
            return configData;
        }

        /// <summary>
        /// Returns a new empty list whatever configData holds. The spares issue screen's version
        /// adds pending and stock ledger entries instead.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            return new List<ScreenLevelFunctionalityData>();
        }
    }
}
