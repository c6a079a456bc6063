/*
 * Picks the master-screen control for a menu item. The menu item id selects one control class,
 * each built with the menu data and a true flag. The out parameter tells the caller whether to
 * show the control as a list or as an import screen. The column layouts these controls use are
 * chosen separately, by the screen-config switch, which maps the same ids to design structs.
 */
using CalroVio.Enums;
using ZenviRex.Controls;
using ZenviRex.OtherViews;
using ZenviRex.Views;
using LanvaTo.Masters;
using LanvaTo.Masters.MstDesigns;
using FI_SessionLib.Constants;
using System.Windows.Controls;

namespace LanvaTo.Masters
{
    public struct MstMenuHelper
    {
        #region --Public Methods--
        /// <summary>
        /// Switches on MenuItemId alone, whereas the screen-config switch prefers BaseMenuItemId
        /// when it is positive. A menu item with a base id therefore opens the control for its own
        /// id but gets the layout for its base id. screenViewType is set to ListView before the
        /// switch, so every path, including the default, assigns it.
        /// </summary>
        public UserControl GetUCData(LandevelMenuItemData userMenuItemData, out string screenViewType)
        {
            int menuItemId = userMenuItemData.MenuItemId;
            screenViewType = ScreenViewType.ListView.ToString();

            switch (menuItemId)
            {

                // Customers is one of the ids with no case in the screen-config switch; a
                // GetMastersColumns call with it returns the config it was given unchanged.
                case (int)MstMenuItemIds.Customers:
                    using (var ucObj = new AccountsMstUC(userMenuItemData, true))
                    {
                        return ucObj;
                    }

                case (int)MstMenuItemIds.CreateBranches:
                    using (var ucObj = new BranchesMstUC(userMenuItemData, true))
                    {
                        return ucObj;
                    }
                case (int)MstMenuItemIds.CreateLocations:
                    using (var ucObj = new LocaitonsMstUC(userMenuItemData, true))
                    {
                        return ucObj;
                    }
                case (int)MstMenuItemIds.VoucherType:
                    using (var ucObj = new VoucherTypeMstUC(userMenuItemData, true))
                    {
                        return ucObj;
                    }
                case (int)MstMenuItemIds.ListStorageBins:
                    using (var ucObj = new StorageBinsMstUC(userMenuItemData, true))
                    {
                        return ucObj;
                    }
                case (int)MstMenuItemIds.DocumentStructure:
                    using (var ucObj = new DocumentStructuresMstUC(userMenuItemData, true))
                    {
                        return ucObj;
                    }
                case (int)MstMenuItemIds.Agents:
                    using (var ucObj = new AgentsMstUC(userMenuItemData, true))
                    {
                        return ucObj;
                    }
                case (int)MstMenuItemIds.Currency:
                    using (var ucObj = new CurrenciesMstUC(userMenuItemData, true))
                    {
                        return ucObj;
                    }
                case (int)MstMenuItemIds.DiscStructure:
                    using (var ucObj = new DiscStructuresMstUC(userMenuItemData, true))
                    {
                        return ucObj;
                    }
                // Agents, Agent and Manufacturers all open AgentsMstUC, and the screen-config
                // switch likewise gives all three AgentsMstDesign.
                case (int)MstMenuItemIds.Agent:
                    using (var ucObj = new AgentsMstUC(userMenuItemData, true))
                    {
                        return ucObj;
                    }
                case (int)MstMenuItemIds.Manufacturers:
                    using (var ucObj = new AgentsMstUC(userMenuItemData, true))
                    {
                        return ucObj;
                    }
                // SuppliersInner, AreaManager, FieldSales and Vendors all open CashAccountsMstUC,
                // matching the CashAccountsMstDesign layout those four ids share.
                case (int)MstMenuItemIds.SuppliersInner:
                    using (var ucObj = new CashAccountsMstUC(userMenuItemData, true))
                    {
                        return ucObj;
                    }
                case (int)MstMenuItemIds.AreaManager:
                    using (var ucObj = new CashAccountsMstUC(userMenuItemData, true))
                    {
                        return ucObj;
                    }
                case (int)MstMenuItemIds.FieldSales:
                    using (var ucObj = new CashAccountsMstUC(userMenuItemData, true))
                    {
                        return ucObj;
                    }
                case (int)MstMenuItemIds.Vendors:
                    using (var ucObj = new CashAccountsMstUC(userMenuItemData, true))
                    {
                        return ucObj;
                    }
                case (int)MstMenuItemIds.Executives:
                    using (var ucObj = new ExecutivesMstUC(userMenuItemData, true))
                    {
                        return ucObj;
                    }
                case (int)MstMenuItemIds.Salesman1:
                    using (var ucObj = new SalesManMstUC(userMenuItemData, true))
                    {
                        return ucObj;
                    }
                // ListProductSizes opens ProductMstUC, a different class from the ProductsMstUC
                // used for Items, while the layout switch gives it ProductSizesMstDesign.
                case (int)MstMenuItemIds.ListProductSizes:
                    using (var ucObj = new ProductMstUC(userMenuItemData, true))
                    {
                        return ucObj;
                    }
                case (int)MstMenuItemIds.ListProductSizeSets:
                    using (var ucObj = new ProductSizeSetsMstUC(userMenuItemData, true))
                    {
                        return ucObj;
                    }
                case (int)MstMenuItemIds.HSN:
                    using (var ucObj = new ProductHSNMstUC(userMenuItemData, true))
                    {
                        return ucObj;
                    }
                case (int)MstMenuItemIds.Items:
                    using (var ucObj = new ProductsMstUC(userMenuItemData, true))
                    {
                        return ucObj;
                    }
                case (int)MstMenuItemIds.Shifts:
                    using (var ucObj = new ShiftsUC(userMenuItemData, true))
                    {
                        return ucObj;
                    }
                case (int)MstMenuItemIds.GiftVouchers:
                    using (var ucObj = new GiftVouchersMstUC(userMenuItemData, true))
                    {
                        return ucObj;
                    }
                case (int)MstMenuItemIds.ListFinancialYear:
                    using (var ucObj = new FinancialYearMstUC(userMenuItemData, true))
                    {
                        return ucObj;
                    }
                case (int)MstMenuItemIds.ListRacks:
                    using (var ucObj = new MstRacksUC(userMenuItemData, true))
                    {
                        return ucObj;
                    }
                case (int)MstMenuItemIds.ProductBrands:
                    using (var ucObj = new ProductBrandsMstUC(userMenuItemData, true))
                    {
                        return ucObj;
                    }
                // CouponsMstUC fetches its columns from CouponsMstDesign through the screen-config
                // switch inside its constructor.
                case (int)MstMenuItemIds.Coupons:
                    using (var ucObj = new CouponsMstUC(userMenuItemData, true))
                    {
                        return ucObj;
                    }
                case (int)MstMenuItemIds.Transporters_List:
                    using (var ucObj = new TransportersMstUC(userMenuItemData, true))
                    {
                        return ucObj;
                    }
                case (int)MstMenuItemIds.BillOfMaterialList:
                    screenViewType = ScreenViewType.ListView.ToString();
                    using (var ucObj = new BOMMstUC(userMenuItemData, true))
                    {
                        return ucObj;
                    }
                // Import is the only case that changes the view type, and the only one whose
                // control is built without the menu data.
                case (int)MstMenuItemIds.Import:
                    screenViewType = ScreenViewType.Import.ToString();
                    return new MastersImportUC();

                // Any other id gets a blank control and keeps the ListView default.
                default:
                    return new UserControl();
            }
        }
        #endregion
    }
}
