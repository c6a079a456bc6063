/*
 * Builds the layout description for a price-setting screen as a single configuration object. It
 * has an actions header group, a main header group of input fields and buttons, and a products
 * grid body. Each column helper gets a running column index and its group's address, and its
 * colData is appended to a shared list, so column order follows call order. The context menu given
 * to the constructor becomes a Delete item on the products grid. Functionality returns an empty
 * list.
 */
using CalroVio;
using CalroVio.Enums;
using CalveRel.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.SetPrices;
using FI_TransDesigner.TransData;
using System.Collections.Generic;
using System.Linq;

namespace FI_TransDesigner
{
    public class SetPricesDesignUC 
    {
        /// <summary>
        /// Null when the constructor argument is not a Rules.IFContextMenu, because the as cast
        /// yields null instead of throwing; it is then passed on to the Delete menu item as null.
        /// </summary>
        private Rules.IFContextMenu _iContextMenu;
        public SetPricesDesignUC(object iContextMenu)
        {
            _iContextMenu = iContextMenu as Rules.IFContextMenu;
        }
        /// <summary>
        /// Builds a fresh configuration on every call, with three layout rows of heights 15, 30 and
        /// 45. The groups' RowDefinitions values of 0, 1 and 2 line up with those Row entries.
        /// </summary>
        public FTransFeaturesData GetSetPricesDefinationCols()
        {
            FTransFeaturesData configData = new FTransFeaturesData(0);
            configData.DefaultVS = "SP";
            configData.DesignList.Add(new TransConfigDesignData { Row = 0, RowHeight = 15 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 1, RowHeight = 30 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 2, RowHeight = 45 });

            HFD hfdActions = new HFD(0)
            {
                GBName = "",
                address = FTabs.H0.ToString(),
                RowDefinitions = 0,
                ColSpan = 2,
            };
            // Post-increment numbers the action columns in call order: Save is 0, Configuration is
            // 1 and Refresh is 2.
            int actionsCols = 0;

            configData.HeaderColsList.Add(new SPSave(actionsCols++, hfdActions.address).colData);
            configData.HeaderColsList.Add(new SPConfiguration(actionsCols++, hfdActions.address).colData);
            configData.HeaderColsList.Add(new SPRefresh(actionsCols++, hfdActions.address).colData);

            configData.HfdList.Add(hfdActions);
            configData.DefaultVS = "SP";

            HFD hfdMain = new HFD(0)
            {
                GBName = "Set Prices",
                address = FTabs.H1.ToString(),
                RowDefinitions = 1,
                ColSpan = 2,
            };
            // A separate counter restarts at 0 for the H1 group, so Effective Date is 0, Product
            // Group is 4, Brand is 5, Category is 6 and the last button is 22.
            int MainCols = 0;

            configData.HeaderColsList.Add(new SPEffectiveDate(MainCols++, hfdMain.address).colData);
            configData.HeaderColsList.Add(new SPBranchId(MainCols++, hfdMain.address).colData);
            configData.HeaderColsList.Add(new SPOldPriceListId(MainCols++, hfdMain.address).colData);
            configData.HeaderColsList.Add(new SPNewPriceListId(MainCols++, hfdMain.address).colData);
            configData.HeaderColsList.Add(new SPProductGroup(MainCols++, hfdMain.address).colData);

            // Unlike the body grid's copies, which are built with (true, true), the header brand
            // and category columns use (false, true). They are widened to 150 and bound to the
            // header table's Brand_Code and Category_Code.
            TransColumnPropertiesData addBranch = new TellaDex.Helpers.FIBrand(MainCols++, hfdMain.address, false, true).colData;
            addBranch.Width = 150;
            addBranch.TableName = SetpriceTables.FI_Trans_SetPricesHeader.ToString();
            addBranch.TableColumnName = FCols.Brand_Code.ToString();
            configData.HeaderColsList.Add(addBranch);
            TransColumnPropertiesData addCategory = new TellaDex.Helpers.FICategory(MainCols++, hfdMain.address, false, true).colData;
            addCategory.Width = 150;
            addCategory.TableName = SetpriceTables.FI_Trans_SetPricesHeader.ToString();
            addCategory.TableColumnName = FCols.Category_Code.ToString(); ;
            configData.HeaderColsList.Add(addCategory);
            configData.HeaderColsList.Add(new SPUnitRateModifier(MainCols++, hfdMain.address).colData);
            configData.HeaderColsList.Add(new SPUnitRateValue(MainCols++, hfdMain.address).colData);
            configData.HeaderColsList.Add(new SPMRPModifier(MainCols++, hfdMain.address).colData);
            configData.HeaderColsList.Add(new SPMRPValue(MainCols++, hfdMain.address).colData);
            configData.HeaderColsList.Add(new SPDiscRateModifier(MainCols++, hfdMain.address).colData);
            configData.HeaderColsList.Add(new SPDiscRateValue(MainCols++, hfdMain.address).colData);
            configData.HeaderColsList.Add(new SPRoundOfNewUnitRate(MainCols++, hfdMain.address).colData);
            configData.HeaderColsList.Add(new SPRoundOfNewMRP(MainCols++, hfdMain.address).colData);            
            configData.HeaderColsList.Add(new SPExecutiveId(MainCols++, hfdMain.address).colData);
            configData.HeaderColsList.Add(new SPRefBillNo(MainCols++, hfdMain.address).colData);
            configData.HeaderColsList.Add(new SPRemarks(MainCols++, hfdMain.address).colData);

            configData.HeaderColsList.Add(new SPGetProducts(MainCols++, hfdMain.address).colData);
            configData.HeaderColsList.Add(new SetPricesButton(MainCols++, hfdMain.address).colData);
            configData.HeaderColsList.Add(new SetRoundOffBtn(MainCols++, hfdMain.address).colData);
            // Select is lazy, so ToList is what makes the lambda run. It sets LabelWidth to 128 on
            // every header column added so far, the three action columns included. Dropping ToList
            // would leave the widths unchanged.
            configData.HeaderColsList.Select(x => { x.LabelWidth = 128; return x; }).ToList();


            configData.HfdList.Add(hfdMain);

            BFD bfdProducts = new BFD(1)
            {
                TabName = "Products",
                RequiredFooter = 1,
                address = FTabs.BodyTVC.ToString(),
                RowDefinitions = 2,
            };
            bfdProducts.SetDonotShowFilterRow(1);
            // The Delete item takes the products grid address, which ties it to that body grid.
            var SPMenuItem = new CustomMenuItem(_iContextMenu, "Delete");
            SPMenuItem.address = bfdProducts.address;
            bfdProducts._menuItemsList = new CustomMenuItem[]
            {
              SPMenuItem
            };
            bfdProducts.ColSpan = 2;
            // Body columns are numbered from 0 in their own sequence: product 0, base unit 1,
            // brand 2, category 3, the current rates 4 to 6 and the new rates 7 to 9.
            int bodyProducts = 0;
            bfdProducts.bodyColsList.Add(new SPFIProduct(bodyProducts++, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new SPBaseUnit(bodyProducts++, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new TellaDex.Helpers.FIBrand(bodyProducts++, bfdProducts.address, true, true).colData);
            bfdProducts.bodyColsList.Add(new TellaDex.Helpers.FICategory(bodyProducts++, bfdProducts.address, true, true).colData);

            bfdProducts.bodyColsList.Add(new SPBCurrentUnitRate(bodyProducts++, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new SPBCurrentDiscRate(bodyProducts++, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new SPBCurrentMRP(bodyProducts++, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new SPBNewUnitRate(bodyProducts++, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new SPBNewDiscRate(bodyProducts++, bfdProducts.address).colData);
            bfdProducts.bodyColsList.Add(new SPBNewMRP(bodyProducts++, bfdProducts.address).colData);

            configData.BfdList.Add(bfdProducts);



            return configData;
        }
        /// <summary>
        /// Returns a new empty list every time and never reads configData.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            return new List<ScreenLevelFunctionalityData>();
        }
    }
}
