/*
 * Builds the PDICS voucher screen and the save-time rules that go with it. A caller first passes
 * an FTransFeaturesData to GetSystemDefinedColumns. That method fills in the design rows, one
 * header group with its columns, and one product body grid with its columns and two context menu
 * items, then returns the same object. Functionality then reads the filled object. When at least
 * one body grid exists, it returns screen-level entries, the first of which records a warranty
 * claim pending keyed on branch, account, product and quantity. The handler given to the
 * constructor is kept in a field and handed to both body menu items.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using PelbeRio.ShowRoom.SRHelper;
using PelbeRio.Transactions;
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;

namespace PelbeRio.ShowRoom.SRDesigns
{
    public class AutoSR_PDICSDesignUC
    {
        /// <summary>
        /// Context menu handler shared by the Delete and Delete Invalid Rows items of the body
        /// grid; it can be null, see the constructor.
        /// </summary>
        private IFContextMenu _icontextMenu;
        public AutoSR_PDICSDesignUC(object obj)
        {
            // The as cast gives null instead of throwing when obj does not implement
            // IFContextMenu, so an object of another type leaves this field null and that null is
            // what the body menu items receive.
            _icontextMenu = obj as IFContextMenu;
        }
        /*  INDEX
            #DECLARATIONS
             *HEADER 
                >BODY
            #Functionality    
         */
        #region GENERAL INFORMATION

        /// <summary> System defined cols </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData, int menuItemId)
        {
            #region PROPERTIES
            // Two design rows are declared, and they line up with the two groups built below: the
            // header group uses RowDefinitions 0 and the body grid uses RowDefinitions 1.
            configData.DefaultVS = VSTypes.PDICS;
            configData.DesignList.Add(new TransConfigDesignData { Row = 0, RowHeight = 40 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 1, RowHeight = 60 });
            configData.HeaderLabelWidth = 100;
            #endregion

            #region HEADER

            //General Header details
            var hGbDet = new HFD(0);
            // The address string of this group is passed to every header column below, and that
            // shared address is what ties those columns to this group.
            hGbDet.GBName = "Header";
            hGbDet.RowDefinitions = 0;
            hGbDet.ColSpan = 2;
            hGbDet.address = FTabs.HeaderTab.ToString();

            // position numbers header columns in the order they are added; ++position makes Date
            // 1, BranchId 2, LocationId 3 and BinId 4.
            int position = 0;
            configData.HeaderColsList.Add(new AutoSR_Date(++position, hGbDet.address).colData);
            configData.HeaderColsList.Add(new AutoSR_BranchId(++position, hGbDet.address).colData);
            configData.HeaderColsList.Add(new AutoSR_LocationId(++position, hGbDet.address).colData);
            configData.HeaderColsList.Add(new AutoSR_BinId(++position, hGbDet.address).colData);
            // The account column consumes position 5 whether or not it is added, so TaxClass is 6
            // either way, and on other menu items the header numbering goes from 4 straight to 6.
            TransColumnPropertiesData accountIdData = new FIAccount(++position, hGbDet.address, true, (int)MstTypeGroups.SundryCreditors).colData;
            // Only the AutoWarrantyClaimSend menu item gets the account column, which is built
            // with the SundryCreditors group id.
            if (menuItemId.Equals((int)MenuItemId.AutoWarrantyClaimSend))
            {
                configData.HeaderColsList.Add(accountIdData);
            }
            // These values are set on the column object after the conditional add; when the menu
            // item is not AutoWarrantyClaimSend, the object is not in HeaderColsList.
            accountIdData.IsRequired = true;
            accountIdData.Width = 410;
            TransColumnPropertiesData taxClassData = new FITaxClass(++position, hGbDet.address).colData;
            configData.HeaderColsList.Add(taxClassData);
            configData.HeaderColsList.Add(new AutoSR_PriceListId(++position, hGbDet.address).colData);
            configData.HeaderColsList.Add(new FIVoucherType(++position, hGbDet.address).colData);
            configData.HeaderColsList.Add(new FIExecutive(++position, hGbDet.address).colData);
            TransColumnPropertiesData refBillNoData = new FIRefBillNo(++position, hGbDet.address).colData;
            configData.HeaderColsList.Add(refBillNoData);

            TransColumnPropertiesData refBillDateData = new FIRefBillDate(++position, hGbDet.address).colData;
            configData.HeaderColsList.Add(refBillDateData);
            TransColumnPropertiesData remarksData = new FIRemarks(++position, hGbDet.address).colData;
            configData.HeaderColsList.Add(remarksData);
            // Last header column, at position 13 counting the account slot; it is added for every
            // menu item.
            configData.HeaderColsList.Add(new Auto_GetWarrantyClaimsData(++position, hGbDet.address).colData);






            // The group is registered separately from its columns, which sit in the flat
            // HeaderColsList and belong to the group only through the shared address.
            configData.HfdList.Add(hGbDet);

            #endregion

            #region BODY
            // Product grid; its address is FTabs.Body, the same tab name Functionality gives for
            // the pending value, the pending item and the entry address.
            var body1 = new BFD(1);
            body1.TabName = "Products";
            body1.RequiredFooter = 1;
            body1.address = FTabs.Body.ToString();
            // Both menu items get the shared handler and the body address; only the second is
            // given an explicit Header text here.
            CustomMenuItem deleteMenu = new CustomMenuItem(_icontextMenu, LanguageKeyTags.Delete.ToString()) { address = body1.address };
            CustomMenuItem deleteInvalidRowsMenu = new CustomMenuItem(_icontextMenu, LanguageKeyTags.DeleteInvalidRows.ToString()) { address = body1.address, Header = "Delete Invalid Rows" };
            body1._menuItemsList = new CustomMenuItem[] { deleteMenu, deleteInvalidRowsMenu };
            body1.Key = AutoTransCols.Send.ToString();
            body1.RowDefinitions = 1;
            body1.ColSpan = 2;

            {
                //General Body Details
                position = 0;
                body1.bodyColsList.Add(new AutoSR_WCSend(++position, body1.address).colData);
                body1.bodyColsList.Add(new AutoSR_SIProduct(++position, body1.address, true).colData);
                body1.bodyColsList.Add(new FIProductHSN(++position, body1.address, true).colData);
                body1.bodyColsList.Add(new AutoSR_JIRNo(++position, body1.address).colData);
                body1.bodyColsList.Add(new AutoSR_JBInvoiceNo(++position, body1.address).colData);
                body1.bodyColsList.Add(new AutoSR_SIQty(++position, body1.address, false, true).colData);
                body1.bodyColsList.Add(new AutoSR_SIRate(++position, body1.address).colData);
                body1.bodyColsList.Add(new AutoSR_Gross(++position, body1.address).colData);
                body1.bodyColsList.Add(new AutoSR_SIDiscRate(++position, body1.address).colData);
                body1.bodyColsList.Add(new AutoSR_SIDisc(++position, body1.address).colData);
                body1.bodyColsList.Add(new AutoSR_GMD(++position, body1.address).colData);
                body1.bodyColsList.Add(new AutoSR_SIAV(++position, body1.address).colData);
                body1.bodyColsList.Add(new AutoSR_SICGSTRate(++position, body1.address).colData);
                body1.bodyColsList.Add(new AutoSR_CGST(++position, body1.address).colData);
                body1.bodyColsList.Add(new AutoSR_SISGSTRate(++position, body1.address).colData);
                body1.bodyColsList.Add(new AutoSR_SGST(++position, body1.address).colData);
                body1.bodyColsList.Add(new AutoSR_SIIGSTRate(++position, body1.address).colData);
                body1.bodyColsList.Add(new AutoSR_IGST(++position, body1.address).colData);
                body1.bodyColsList.Add(new AutoSR_Net(++position, body1.address).colData);
                body1.bodyColsList.Add(new AutoSR_SINarration(++position, body1.address).colData);
            }

            // The body is registered only after all its columns are in bodyColsList.
            configData.BfdList.Add(body1);
            #endregion

            // Returns the same object it was given, now filled, so the caller's reference and the
            // return value are one and the same.
            return configData;
        }


        #endregion

        #region FUNCTIONALITY

        /// <summary> Function call on save button of design screen </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            // Starts empty; when configData has no body grid, this empty list is returned and no
            // save rules are registered.
            List<ScreenLevelFunctionalityData> configFinalList = new List<ScreenLevelFunctionalityData>();
            if (configData.BfdList.Count() > 0)
            {
                // For: Pending Update
                ScreenLevelFunctionalityData config = new ScreenLevelFunctionalityData(0);
                // Warranty claim send pending: balances are kept per branch and account, with Qty
                // on the Body tab as the value and ProductId on the Body tab as the item.
                TransPendingsData pendingsConfig = new TransPendingsData(0);
                pendingsConfig.PendingBranch = FCols.BranchId.ToString();
                pendingsConfig.PendingBase = FCols.AccountId.ToString();
                pendingsConfig.PendingValue = FCols.Qty.ToString();
                pendingsConfig.PendingValueAddress = FTabs.Body.ToString();
                pendingsConfig.PendingItem = FCols.ProductId.ToString();
                pendingsConfig.PendingItemAddress = FTabs.Body.ToString();
                pendingsConfig.PendingType = (int)PendingType.WarrantyClaimSend;
                config.address = FTabs.Body.ToString();
                config._screenLevelPendingsList.Add(pendingsConfig);
                configFinalList.Add(config);

                // A second screen-level entry is appended after the pending entry, so a
                // configuration with a body yields a list of two.
                config = new ScreenLevelFunctionalityData(0);
                FTransStockLedgerData QuantityConfig = new FTransStockLedgerData(0);
                configFinalList.Add(config);
            }

            return configFinalList;

        }
        #endregion
    }
}
