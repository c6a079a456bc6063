/*
 * Describes the layout of the loyalty points definition screen as one FTransFeaturesData object.
 * It sets a three-row, two-column grid, a top action bar with four buttons, and a header group of
 * eight entry fields. It then adds two body tabs: a sales value range grid with a Delete menu
 * item, and a points definition list with a Modify menu item. The only state kept between calls is
 * the context menu handler given to the constructor, which is attached to both menu items.
 */
using System.Linq;
using CalroVio.Enums;
using CalveRel.Constants;
using FI_TransDesigner.TransData;
using FI_TransDesigner.Rules;
using FI_TransDesigner.OtherWindows;
using FI_TransDesigner.Helpers;

namespace FI_TransDesigner.Loyalti
{
    public class LoyaltiPointsDefinitionDesign
    {
        /// <summary>
        /// This is null when the constructor argument does not implement IFContextMenu, because
        /// "as" yields null instead of throwing. Both menu items then receive null.
        /// </summary>
        IFContextMenu _iContextMenu=null;
        public LoyaltiPointsDefinitionDesign(object iContextMenu)
        {
            _iContextMenu = iContextMenu as IFContextMenu;
        }

        public FTransFeaturesData GetLoyaltiDefinationCols()
        {
           // The design entries set rows 0 to 2 to heights 15, 30 and 45, and columns 0 and 1 to
           // widths 60 and 40.
           FTransFeaturesData featuresData = new FTransFeaturesData(0);
            featuresData.DesignList.Add(new TransConfigDesignData { Row = 0, RowHeight = 15 });
            featuresData.DesignList.Add(new TransConfigDesignData { Row = 1, RowHeight = 30 });
            featuresData.DesignList.Add(new TransConfigDesignData { Row = 2, RowHeight = 45 });
            featuresData.DesignList.Add(new TransConfigDesignData { Col = 0, ColWidth = 60 });
            featuresData.DesignList.Add(new TransConfigDesignData { Col = 1, ColWidth = 40 });
            HFD tandCAction = new HFD(0);
            tandCAction.GBName = "";
            tandCAction.address = FTabs.H0.ToString();
            tandCAction.RowDefinitions = 0;
            // A ColSpan of 2 stretches the action bar across both grid columns.
            tandCAction.ColSpan = 2;
            // Buttons are numbered 0 to 3 in the order they are added.
            int i = 0;
            featuresData.HeaderColsList.Add(new LCSave(i++, tandCAction.address).colData);
            featuresData.HeaderColsList.Add(new LCBUpdate(i++, tandCAction.address).colData);
            featuresData.HeaderColsList.Add(new LCConfiguration(i++, tandCAction.address).colData);
            featuresData.HeaderColsList.Add(new LCRefresh(i++, tandCAction.address).colData);
            featuresData.HfdList.Add(tandCAction);

            featuresData.DefaultVS = "LPD";
            // Define tab1: Header Data

            HFD hfdObj = new HFD(0);
            hfdObj.GBName = "Loyalti Points Defination";
            hfdObj.address = FTabs.H1.ToString();
            hfdObj.RowDefinitions = 1;
            hfdObj.ColumnDefinitions = 0;

            // The index restarts at 0 for the H1 group, so these eight fields are numbered 0 to 7
            // within their own address.
            int j = 0;
            featuresData.HeaderColsList.Add(new LCEffectiveDate(j++, hfdObj.address).colData);
            featuresData.HeaderColsList.Add(new LCDCardType(j++, hfdObj.address).colData);
            featuresData.HeaderColsList.Add(new LCByDiscRate(j++, hfdObj.address).colData);
            featuresData.HeaderColsList.Add(new LCForSaleValue(j++, hfdObj.address).colData);
            featuresData.HeaderColsList.Add(new LCEligibilityPoints(j++, hfdObj.address).colData);
            featuresData.HeaderColsList.Add(new LCEachPointValue(j++, hfdObj.address).colData);
            featuresData.HeaderColsList.Add(new LCRedimEligibilityPoints(j++, hfdObj.address).colData);
            featuresData.HeaderColsList.Add(new LCMaxRedimPoints(j++, hfdObj.address).colData);
            // Select is lazy, and only the ToList call forces it to run; without ToList no width
            // would be set. It sets label width 160 on every header column so far, including the
            // four action bar buttons, and the list it returns is discarded.
            featuresData.HeaderColsList.Select(x => { x.LabelWidth = 160; return x; }).ToList<TransColumnPropertiesData>();

            featuresData.HfdList.Add(hfdObj);

            // Define tab2 Body data            
            BFD sales = new BFD(1)
            {
                TabName = "Sales Values",
                address = FTabs.Body_Loyality_By_Disc_Rate.ToString(),
                RowDefinitions = 1,
                ColumnDefinitions = 1,
                RequiredDefaultRow = 1,                
            };

            // Delete is bound to the sales tab's address, so it acts only on the sales range grid.
            CustomMenuItem menuItem1 = new CustomMenuItem(_iContextMenu, "Delete")
            {
                address = sales.address
            };
            sales._menuItemsList = new CustomMenuItem[] { menuItem1 };
            // Taking Count() before each Add gives these columns indexes 0, 1 and 2 in the order
            // shown.
            sales.bodyColsList.Add(new LCFromSaleValue(sales.bodyColsList.Count(), sales.address).colData);
            sales.bodyColsList.Add(new LCToSaleValue(sales.bodyColsList.Count(), sales.address).colData);
            sales.bodyColsList.Add(new LCDiscRate(sales.bodyColsList.Count(), sales.address).colData);
            featuresData.BfdList.Add(sales);

            // A list tab spanning both grid columns.
            BFD tab2 = new BFD(1)
            {
                TabName = "Points Defination",
                address = FTabs.Body_Loyality_Points_Defination.ToString(),
                RowDefinitions = 2,
                ColSpan = 2
            };

            tab2.SetDonotShowFilterRow(1);

            CustomMenuItem menuItem = new CustomMenuItem(_iContextMenu, "Modify")
            {
                address = tab2.address
            };
            // Modify is bound to the points tab's address only.
            tab2._menuItemsList = new CustomMenuItem[] { menuItem };

            // The eight body columns mirror the header fields in the same order, with indexes 0 to
            // 7 taken from the list count.
            tab2.bodyColsList.Add(new LCBEffectiveDate(tab2.bodyColsList.Count(), tab2.address).colData);
            tab2.bodyColsList.Add(new LCDBCardType((tab2.bodyColsList.Count()), tab2.address).colData);
            tab2.bodyColsList.Add(new LCBByDiscRate(tab2.bodyColsList.Count(), tab2.address).colData);
            tab2.bodyColsList.Add(new LCBForSaleValue(tab2.bodyColsList.Count(), tab2.address).colData);
            tab2.bodyColsList.Add(new LCBEligibilityPoints(tab2.bodyColsList.Count(), tab2.address).colData);
            tab2.bodyColsList.Add(new LCBEachPointValue(tab2.bodyColsList.Count(), tab2.address).colData);
            tab2.bodyColsList.Add(new LCBRedimEligibilityPoints(tab2.bodyColsList.Count(), tab2.address).colData);
            tab2.bodyColsList.Add(new LCBMaxRedimPoints(tab2.bodyColsList.Count(), tab2.address).colData);            
            featuresData.BfdList.Add(tab2);

            return featuresData;
        }

    }

}
