/*
 * Supplies the default column layout for a master screen and checks which application modules are
 * enabled. The layout method resolves the menu id, picks the matching design struct and lets it
 * append its columns to the config object passed in. Ids without a case leave that object as it
 * was passed. The module check reads the session's list of enabled modules.
 */
using CalroVio.Enums;
using ZenviRex.Controls;
using ZenviRex.MastersData;
using LanvaTo.Masters.MstDesigns;
using FI_SessionLib.Constants;
using System;
using System.Linq;

namespace LanvaTo.Masters
{
    public struct MstScreenConfigData
    {
        #region --Public Methods--

        /// <summary>
        /// Uses BaseMenuItemId when it is above zero, and MenuItemId otherwise. For example,
        /// MenuItemId 500 with BaseMenuItemId set to the Coupons id gets the coupon layout. Each
        /// design receives uc cast with "as", so a control that does not implement IFContextMenu
        /// passes null rather than throwing. Ids with no case, such as Customers or Import, return
        /// configData unchanged; that is the empty instance the callers create.
        /// </summary>
        public FMstFeaturesData GetMastersColumns(LandevelMenuItemData fmData, FMstFeaturesData configData, object uc, int masterTypeId)
        {
            int stepperMenuItemId = fmData.MenuItemId;
            if (fmData.BaseMenuItemId > 0)
            {
                stepperMenuItemId = fmData.BaseMenuItemId;
            }
            switch (stepperMenuItemId)
            {
                case (int)MstMenuItemIds.CreateBranches:
                    configData = new BranchesMstDesign(uc as IFContextMenu).GetSystemDefinedColumns(configData, masterTypeId);
                    break;

                case (int)MstMenuItemIds.CreateLocations:
                    configData = new LocationsMstDesign(uc as IFContextMenu).GetSystemDefinedColumns(configData, masterTypeId);
                    break;

                case (int)MstMenuItemIds.VoucherType:
                    configData = new VoucherTypesMstDesign(uc as IFContextMenu).GetSystemDefinedColumns(configData, masterTypeId);
                    break;

                case (int)MstMenuItemIds.ListStorageBins:
                    configData = new StorageBinsMstDesign(uc as IFContextMenu).GetSystemDefinedColumns(configData, masterTypeId);
                    break;

                case (int)MstMenuItemIds.DocumentStructure:
                    configData = new DocumentStructuresMstDesign(uc as IFContextMenu).GetSystemDefinedColumns(configData, masterTypeId);
                    break;

                case (int)MstMenuItemIds.Agents:
                    configData = new AgentsMstDesign(uc as IFContextMenu).GetSystemDefinedColumns(configData, masterTypeId);
                    break;

                case (int)MstMenuItemIds.Currency:
                    configData = new CurrenciesMstDesign(uc as IFContextMenu).GetSystemDefinedColumns(configData, masterTypeId);
                    break;

                case (int)MstMenuItemIds.DiscStructure:
                    configData = new DiscStructuresMstDesign(uc as IFContextMenu).GetSystemDefinedColumns(configData, masterTypeId);
                    break;

                // Agents, Agent and Manufacturers share AgentsMstDesign, matching the shared
                // AgentsMstUC in the menu helper.
                case (int)MstMenuItemIds.Agent:
                    configData = new AgentsMstDesign(uc as IFContextMenu).GetSystemDefinedColumns(configData, masterTypeId);
                    break;

                case (int)MstMenuItemIds.Manufacturers:
                    configData = new AgentsMstDesign(uc as IFContextMenu).GetSystemDefinedColumns(configData, masterTypeId);
                    break;

                // SuppliersInner, AreaManager, FieldSales and Vendors all share
                // CashAccountsMstDesign.
                case (int)MstMenuItemIds.SuppliersInner:
                    configData = new CashAccountsMstDesign(uc as IFContextMenu).GetSystemDefinedColumns(configData, masterTypeId);
                    break;

                case (int)MstMenuItemIds.AreaManager:
                    configData = new CashAccountsMstDesign(uc as IFContextMenu).GetSystemDefinedColumns(configData, masterTypeId);
                    break;

                case (int)MstMenuItemIds.FieldSales:
                    configData = new CashAccountsMstDesign(uc as IFContextMenu).GetSystemDefinedColumns(configData, masterTypeId);
                    break;

                case (int)MstMenuItemIds.Vendors:
                    configData = new CashAccountsMstDesign(uc as IFContextMenu).GetSystemDefinedColumns(configData, masterTypeId);
                    break;

                case (int)MstMenuItemIds.Executives:
                    configData = new ExecutivesMstDesign(uc as IFContextMenu).GetSystemDefinedColumns(configData, masterTypeId);
                    break;

                case (int)MstMenuItemIds.Salesman1:
                    configData = new SalesManMstDesign(uc as IFContextMenu).GetSystemDefinedColumns(configData, masterTypeId);
                    break;

                case (int)MstMenuItemIds.ListProductSizes:
                    // ListProductSizes gets ProductSizesMstDesign here, though the menu helper
                    // opens ProductMstUC for it.
                    configData = new ProductSizesMstDesign(uc as IFContextMenu).GetSystemDefinedColumns(configData, masterTypeId);
                    break;

                case (int)MstMenuItemIds.ListProductSizeSets:
                    configData = new ProductSizeSetsMstDesign(uc as IFContextMenu).GetSystemDefinedColumns(configData, masterTypeId);
                    break;

                case (int)MstMenuItemIds.HSN:
                    configData = new ProductHSNMstDesign(uc as IFContextMenu).GetSystemDefinedColumns(configData, masterTypeId);
                    break;

                case (int)MstMenuItemIds.Items:
                    configData = new ProductsMstDesign(uc as IFContextMenu).GetSystemDefinedColumns(configData, masterTypeId);
                    break;

                case (int)MstMenuItemIds.Shifts:
                    configData = new ShiftsDesign(uc as IFContextMenu).GetSystemDefinedColumns(configData, masterTypeId);
                    break;

                case (int)MstMenuItemIds.GiftVouchers:
                    configData = new GiftVouchersMstDesign(uc as IFContextMenu).GetSystemDefinedColumns(configData, masterTypeId);
                    break;

                case (int)MstMenuItemIds.ListFinancialYear:
                    configData = new FinancialYearMstDesign(uc as IFContextMenu).GetSystemDefinedColumns(configData, masterTypeId);
                    break;

                case (int)MstMenuItemIds.ListRacks:
                    configData = new RackMstDesign(uc as IFContextMenu).GetSystemDefinedColumns(configData, masterTypeId);
                    break;

                case (int)MstMenuItemIds.ProductBrands:
                    configData = new ProductBrandsMstDesign(uc as IFContextMenu).GetSystemDefinedColumns(configData, masterTypeId);
                    break;

                // CouponsMstDesign adds its columns to the instance it receives and returns that
                // same instance, so this reassignment keeps the caller's object. A design that
                // returned a new object would replace it, which is why callers use the return
                // value.
                case (int)MstMenuItemIds.Coupons:
                    configData = new CouponsMstDesign(uc as IFContextMenu).GetSystemDefinedColumns(configData, masterTypeId);
                    break;

                case (int)MstMenuItemIds.Transporters_List:
                    configData = new TransportersMstDesign(uc as IFContextMenu).GetSystemDefinedColumns(configData, masterTypeId);
                    break;

                case (int)MstMenuItemIds.BillOfMaterialList:
                    configData = new BOMMstDesign(uc as IFContextMenu).GetSystemDefinedColumns(configData, masterTypeId);
                    break;
            }
            return configData;
        }

        #endregion

        #region --FMCG Validation--

        /// <summary>
        /// Returns true only when none of the five module descriptions (FMCGWISE, VANSALES,
        /// TRADING, Account_Manager, E_Commerce) appears in the session's enabled list. For
        /// example, a list holding only the TRADING description gives false, while an empty list
        /// gives true. Matching uses the list's Contains on each description string.
        /// </summary>
        public bool FMCGModuleValidation()
        {
            if (!LoginUserSession._AppConfigModulesList.Contains(LoginUserSession.GetEnumDescription(GALBEVIKModule.FMCGWISE)) &&
 !LoginUserSession._AppConfigModulesList.Contains(LoginUserSession.GetEnumDescription(GALBEVIKModule.VANSALES)) &&
 !LoginUserSession._AppConfigModulesList.Contains(LoginUserSession.GetEnumDescription(GALBEVIKModule.TRADING)) &&
 !LoginUserSession._AppConfigModulesList.Contains(LoginUserSession.GetEnumDescription(GALBEVIKModule.Account_Manager)) &&
 !LoginUserSession._AppConfigModulesList.Contains(LoginUserSession.GetEnumDescription(GALBEVIKModule.E_Commerce)))
                return true;
            return false;
        }
        #endregion
    }
}
