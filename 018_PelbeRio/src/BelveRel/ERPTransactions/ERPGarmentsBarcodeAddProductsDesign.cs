/*
 * Builds the layout for a barcode screen that adds products, and returns it as one
 * FTransFeaturesData object. GetBCAddProductsColumns sets grid row heights and column widths, then
 * fills a set of header groups and one body grid with column definitions. Each column is linked to
 * its group only by an address string taken from FTabs. The LoginUserFeatures.EnableWSP flag is
 * read several times during one build, and each read decides a matching part of the layout: one
 * group's column span, the extra header group and its columns, and two body columns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CalveRel.Constants;
using CalroVio.Enums;
using FI_SessionLib.Constants;
using FI_TransDesigner;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using FI_TransDesigner.OtherWindows;
using TellaDex.Helpers;
using FI_TransDesigner.Helpers;

namespace BelveRel.ERPTransactions
{
    /// <summary>
    /// The struct keeps only the context menu reference, which GetBCAddProductsColumns passes to
    /// the body's Delete menu item.
    /// </summary>
    public struct ERPGarmentsBarcodeAddProductsDesign
    {
        #region Intialization
        /// <summary>
        /// This is null when the constructor's argument does not implement IFContextMenu, because
        /// the `as` cast yields null instead of throwing. It is also null on a default-constructed
        /// struct. Either way it is handed on to CustomMenuItem unchanged.
        /// </summary>
        IFContextMenu _iContextMenu;

        public ERPGarmentsBarcodeAddProductsDesign(object iContextMenu)
        {
            this._iContextMenu = iContextMenu as IFContextMenu;
        }
        #endregion Intialization


        #region Design_Cols_Details
        /// <summary>
        /// A new configuration object is built on each call. Header columns go into
        /// configData.HeaderColsList and their groups into HfdList, and the body grid goes into
        /// BfdList, so callers get all three lists from the one returned object.
        /// </summary>
        public FTransFeaturesData GetBCAddProductsColumns()
        {
            FTransFeaturesData configData = new FTransFeaturesData(0);

            // Rows 0 to 3 get heights 35, 25, 9 and 31. Only columns 0, 1, 3 and 4 are given
            // widths here.
            configData.DesignList.Add(new TransConfigDesignData { Row = 0, RowHeight =35 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 1, RowHeight = 25 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 2, RowHeight = 9 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 3, RowHeight = 31 });

            configData.DesignList.Add(new TransConfigDesignData { Col = 0, ColWidth = 25 });
            configData.DesignList.Add(new TransConfigDesignData { Col = 1, ColWidth = 25 });
            configData.DesignList.Add(new TransConfigDesignData { Col = 3, ColWidth = 25 });
            configData.DesignList.Add(new TransConfigDesignData { Col = 4, ColWidth = 25 });

            // The default view source is stored as the enum member's name string, not as the enum
            // value.
            configData.DefaultVS = FTableViewSourceAlias.PV.ToString();

            #region Header_TabPage_One
            // Each header group is an HFD whose RowDefinitions and ColumnDefinitions set its grid
            // cell. Every column added after it is given the same address string. This first group
            // sits at row 0, column 0.
            HFD hfdApp7 = new HFD(0);
            hfdApp7.address = FTabs.H0.ToString();
            hfdApp7.RowDefinitions = 0;
            hfdApp7.ColumnDefinitions = 0;
            hfdApp7.GBName = "Attributes";
            // The counter is pre-incremented, so positions start at 1: brand is 1 and
            // ERPCopyBodyLastRow is 10. Each group below has its own counter that restarts at 1.
            int i = 0;
            // Brand, category, subcategory, type and the part, style and design numbers are added
            // here with both flags false. The body grid adds the same column types with the first
            // flag true.
            configData.HeaderColsList.Add(new FIBrand((++i), hfdApp7.address, false, false).colData);
            configData.HeaderColsList.Add(new FICategory((++i), hfdApp7.address, false, false).colData);
            configData.HeaderColsList.Add(new FISubCategory((++i), hfdApp7.address, false, false).colData);
            configData.HeaderColsList.Add(new FIType((++i), hfdApp7.address, false, false).colData);
            configData.HeaderColsList.Add(new FIPartNo((++i), hfdApp7.address, false, false).colData);
            configData.HeaderColsList.Add(new FIStyleNo((++i), hfdApp7.address, false, false).colData);
            configData.HeaderColsList.Add(new FIDesignNo((++i), hfdApp7.address, false, false).colData);
            configData.HeaderColsList.Add(new ERPRoundoffBarcodeRates((++i), hfdApp7.address).colData);
            configData.HeaderColsList.Add(new ERPCopyMRPToRSP((++i), hfdApp7.address).colData);
            configData.HeaderColsList.Add(new ERPCopyBodyLastRow((++i), hfdApp7.address).colData);

            #endregion

            #region Header_TabPage_Two
            // This group sits at row 0, column 1 and holds six columns, ending with BCGenerate at
            // position 6.
            HFD hfdApp8 = new HFD(0);
            hfdApp8.address = FTabs.Header.ToString();
            hfdApp8.RowDefinitions = 0;
            hfdApp8.ColumnDefinitions = 1;
            hfdApp8.GBName = "Header";

            int ii = 0;

            configData.HeaderColsList.Add(new ERPColour((++ii), hfdApp8.address).colData);
            configData.HeaderColsList.Add(new ERPFromSize((++ii), hfdApp8.address).colData);
            configData.HeaderColsList.Add(new ERPToSize((++ii), hfdApp8.address).colData);
            configData.HeaderColsList.Add(new ERPTotalQty((++ii), hfdApp8.address).colData);
            configData.HeaderColsList.Add(new ERPQtyToFill((++ii), hfdApp8.address).colData);
            configData.HeaderColsList.Add(new BCGenerate((++ii), hfdApp8.address).colData);



            #endregion

            #region Header_TabPage_Three
            // This group sits at row 0, column 2. ERPPRate and ERPPCost are built with different
            // flags here than in the body grid: here they get false,false and true,true, while the
            // body gets true,false for both.
            HFD hfdApp9 = new HFD(0);
            hfdApp9.address = FTabs.H1.ToString();
            hfdApp9.RowDefinitions = 0;
            hfdApp9.ColumnDefinitions = 2;
            hfdApp9.GBName = "P Rate";

            int iii = 0;
            configData.HeaderColsList.Add(new ERPBaseSize((++iii),hfdApp9.address).colData);
            configData.HeaderColsList.Add(new ERPPRate((++iii), hfdApp9.address, false, false).colData);
            configData.HeaderColsList.Add(new FIDiscRate((++iii), hfdApp9.address).colData);
            configData.HeaderColsList.Add(new FIDisc((++iii), hfdApp9.address).colData);
            configData.HeaderColsList.Add(new ERPPCost((++iii), hfdApp9.address, true,true).colData);
            configData.HeaderColsList.Add(new ERPPRateIncBy((++iii), hfdApp9.address).colData);
            configData.HeaderColsList.Add(new ERPPRateDecBy((++iii), hfdApp9.address).colData);
            configData.HeaderColsList.Add(new ERPPRateCalculate((++iii), hfdApp9.address).colData);

            #endregion

            #region Header_TabPage_Four
            // This group sits at row 0, column 3, so together with the three groups before it, row
            // 0 fills columns 0 to 3.
            HFD hfdApp10 = new HFD(0);
            hfdApp10.address = FTabs.H2.ToString();
            hfdApp10.RowDefinitions = 0;
            hfdApp10.ColumnDefinitions = 3;
            hfdApp10.GBName = "MRP";

            int iv = 0;
            configData.HeaderColsList.Add(new ERPMRPMargin((++iv), hfdApp10.address, false).colData);
            configData.HeaderColsList.Add(new ERPMRP((++iv), hfdApp10.address, false, 100).colData);

            configData.HeaderColsList.Add(new ERPMRPIncBy((++iv), hfdApp10.address).colData);
            configData.HeaderColsList.Add(new ERPMRPDecBy((++iv), hfdApp10.address).colData);
            configData.HeaderColsList.Add(new ERPMRPCalculate((++iv), hfdApp10.address).colData);

            #endregion

            #region Header_TabPage_Five
            // This group sits at row 1, column 0 and spans two columns, so the next group starts
            // at column 2.
            HFD hfdApp11 = new HFD(0);
            hfdApp11.address = FTabs.H3.ToString();
            hfdApp11.RowDefinitions = 1;
            hfdApp11.ColumnDefinitions = 0;
            hfdApp11.ColSpan = 2;
            hfdApp11.GBName = "RSP";

            int v = 0;
            configData.HeaderColsList.Add(new ERPRSPMarkup((++v), hfdApp11.address, false).colData);
            configData.HeaderColsList.Add(new ERPRSPMargin((++v), hfdApp11.address, false).colData);
            configData.HeaderColsList.Add(new ERPRSP((++v), hfdApp11.address, false, 100).colData);

            configData.HeaderColsList.Add(new ERPRSPDiscRate((++v), hfdApp11.address, false,100).colData);
            configData.HeaderColsList.Add(new ERPRSPDisc((++v), hfdApp11.address, false).colData);
            configData.HeaderColsList.Add(new ERPNetRSP((++v), hfdApp11.address).colData);

            configData.HeaderColsList.Add(new ERPSRateIncBy((++v), hfdApp11.address).colData);
            configData.HeaderColsList.Add(new ERPSRateDecBy((++v), hfdApp11.address).colData);
            configData.HeaderColsList.Add(new ERPSRateCalculate((++v), hfdApp11.address).colData);

            #endregion

            #region Header_TabPage_Six
            // This group sits at row 1, column 2. With EnableWSP on, it spans one column and
            // leaves column 3 for the group built next. With the flag off, it spans columns 2 and
            // 3.
            HFD HfdApp12 = new HFD(0);
            HfdApp12.address = FTabs.H4.ToString();
            HfdApp12.RowDefinitions = 1;
            HfdApp12.ColumnDefinitions = 2;
            if (LoginUserFeatures.EnableWSP)
                HfdApp12.ColSpan = 1;
            else
                HfdApp12.ColSpan = 2;

            HfdApp12.GBName = "Token";

            int vi = 0;
            configData.HeaderColsList.Add(new ERPTokenRate((++vi), HfdApp12.address, false,100).colData);
            configData.HeaderColsList.Add(new ERPTokenAmt((++vi), HfdApp12.address,false,100).colData);
            configData.HeaderColsList.Add(new ERPTokenCalculate((++vi), HfdApp12.address).colData);

            #endregion


            #region header_page seven

            HFD HfdApp21 = new HFD(0);
            HfdApp21.address = FTabs.H6.ToString();

            // The group and its five columns are created only under the flag, so with the flag off
            // no column carries this group's address.
            if (LoginUserFeatures.EnableWSP)
            {
                HfdApp21.RowDefinitions = 1;
                HfdApp21.ColumnDefinitions = 3;
                HfdApp12.ColSpan = 1;
                HfdApp21.GBName = "WSP";

                int p = 0;
                configData.HeaderColsList.Add(new ERPWSPMargin((++p), HfdApp21.address, false).colData);
                configData.HeaderColsList.Add(new ERPWSP((++p), HfdApp21.address, false).colData);
                configData.HeaderColsList.Add(new ERPWSPIncBy((++p), HfdApp21.address).colData);
                configData.HeaderColsList.Add(new ERPWSPDecBy((++p), HfdApp21.address).colData);
                configData.HeaderColsList.Add(new ERPWSPCalculate((++p), HfdApp21.address).colData);
            }

            #endregion

            // This group sits at row 2 and spans all four columns with no group box. Its single
            // column, ERPAllCalculate, gets position 1.
            HFD HfdApp13 = new HFD(0);
            HfdApp13.address = FTabs.H5.ToString();
            HfdApp13.RowDefinitions = 2;
            HfdApp13.ColSpan = 4;
            HfdApp13.GBRequired = false;

            int vii = 0;
            configData.HeaderColsList.Add(new ERPAllCalculate((++vii), HfdApp13.address).colData);


            #region Add Header_TabPages

            // The groups are added only after all header columns are created. A column finds its
            // group only through a matching address string, so a group's address and its columns'
            // addresses must be changed together.
            configData.HfdList.Add(hfdApp7);
            configData.HfdList.Add(hfdApp8);
            configData.HfdList.Add(hfdApp9);
            configData.HfdList.Add(hfdApp10);
            configData.HfdList.Add(hfdApp11);
            configData.HfdList.Add(HfdApp12);
            configData.HfdList.Add(HfdApp13);

            // This must use the same flag as the WSP header fields above. Otherwise those fields
            // would name the H6 address with no tab added for it, or the tab would be added
            // empty.
            if (LoginUserFeatures.EnableWSP)
            {
                configData.HfdList.Add(HfdApp21);
            }

            #endregion            

            #region Body_TabPage
            // The body grid is labelled "Products" and is bound to its own address. Its context
            // menu and columns use that same address.
            BFD bfdApp8 = new BFD(1);

            bfdApp8.TabName = "Products";
            bfdApp8.RequiredFooter = 1;
            bfdApp8.address = FTabs.B1.ToString();

            //menu items goes here
            CustomMenuItem menu_Check = new CustomMenuItem(_iContextMenu, "Delete");
            menu_Check.address = bfdApp8.address;

            // The array is sized for exactly one entry, so adding another menu item means
            // enlarging it.
            bfdApp8._menuItemsList = new CustomMenuItem[1];
            bfdApp8._menuItemsList[0] = menu_Check;

            // The body sits at row 3, below the header rows 0 to 2, and spans the same four
            // columns as the full-width header group.
            bfdApp8.RowDefinitions = 3;
            bfdApp8.ColSpan = 4;

            // Body positions also start at 1. Colour is 1, size is 2, and the token amount is 25.
            int iBody1 = 0;
            bfdApp8.bodyColsList.Add(new FIColour((++iBody1),bfdApp8.address, true, false).colData);
            bfdApp8.bodyColsList.Add(new FISize((++iBody1), bfdApp8.address, true, false).colData);
            bfdApp8.bodyColsList.Add(new FIBrand((++iBody1), bfdApp8.address, true, true).colData);
            bfdApp8.bodyColsList.Add(new FICategory((++iBody1), bfdApp8.address, true, true).colData);
            bfdApp8.bodyColsList.Add(new FISubCategory((++iBody1), bfdApp8.address, true, true).colData);
            bfdApp8.bodyColsList.Add(new FIType((++iBody1), bfdApp8.address, true, true).colData);

            bfdApp8.bodyColsList.Add(new FIPartNo((++iBody1), bfdApp8.address, true, true).colData);
            bfdApp8.bodyColsList.Add(new FIStyleNo((++iBody1), bfdApp8.address, true, true).colData);
            bfdApp8.bodyColsList.Add(new FIDesignNo((++iBody1), bfdApp8.address, true, true).colData);
            bfdApp8.bodyColsList.Add(new FIMBAdd((++iBody1), bfdApp8.address, true).colData);
            bfdApp8.bodyColsList.Add(new ERPGPQty((++iBody1), bfdApp8.address).colData);
            bfdApp8.bodyColsList.Add(new ERPPRate((++iBody1), bfdApp8.address, true, false).colData);
            bfdApp8.bodyColsList.Add(new FIDiscRate((++iBody1), bfdApp8.address, true).colData);
            bfdApp8.bodyColsList.Add(new FIDisc((++iBody1), bfdApp8.address, true).colData);
            bfdApp8.bodyColsList.Add(new ERPPCost((++iBody1), bfdApp8.address, true,false).colData);

            bfdApp8.bodyColsList.Add(new ERPMRPMargin((++iBody1), bfdApp8.address, true).colData);
            bfdApp8.bodyColsList.Add(new ERPMRP((++iBody1), bfdApp8.address, true).colData);

            bfdApp8.bodyColsList.Add(new ERPRSPMarkup((++iBody1), bfdApp8.address, true).colData);
            bfdApp8.bodyColsList.Add(new ERPRSPMargin((++iBody1), bfdApp8.address, true).colData);
            
            bfdApp8.bodyColsList.Add(new ERPRSP((++iBody1), bfdApp8.address, true).colData);

            bfdApp8.bodyColsList.Add(new ERPRSPDiscRate((++iBody1), bfdApp8.address, true).colData);
            bfdApp8.bodyColsList.Add(new ERPRSPDisc((++iBody1), bfdApp8.address, true).colData);

            bfdApp8.bodyColsList.Add(new ERPNetRSP((++iBody1), bfdApp8.address).colData);

            bfdApp8.bodyColsList.Add(new ERPTokenRate((++iBody1), bfdApp8.address, true).colData);
            bfdApp8.bodyColsList.Add(new ERPTokenAmt((++iBody1), bfdApp8.address, true).colData);

            // The same flag that adds the header group also adds these two columns, at positions
            // 26 and 27.
            if (LoginUserFeatures.EnableWSP)
            {
                bfdApp8.bodyColsList.Add(new ERPWSPMargin((++iBody1), bfdApp8.address, true).colData);
                bfdApp8.bodyColsList.Add(new ERPWSP((++iBody1), bfdApp8.address, true).colData);
            }
            // Barcodes is always the last column. Its position is 26 with the flag off and 28 with
            // it on, so code that relies on its position must allow for both.
            bfdApp8.bodyColsList.Add(new FIBarcodes((++iBody1), bfdApp8.address).colData);
            // Only this one body grid is added, so BfdList holds a single entry.
            configData.BfdList.Add(bfdApp8);
            #endregion

            return configData;
        }

        #endregion

        #region Functionality
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            List<ScreenLevelFunctionalityData> functionList = new List<ScreenLevelFunctionalityData>();

            int hfdCount = configData.HfdList.Count();
            int bfdCount = configData.BfdList.Count;

            return functionList;
        }
        #endregion

        /// <summary>
        /// ERPGPQty is a column type declared inside this struct and used only by the body grid. It
        /// is an integer column that must be filled in, 60 wide and captioned "Qty". Unlike the
        /// other column types used here, its constructor takes no flags, only a position and an
        /// address.
        /// </summary>
        public struct ERPGPQty
        {
            public TransColumnPropertiesData colData;
            public ERPGPQty(int position, string address)
            {
                this.colData = new TransColumnPropertiesData()
                {
                    ColumnName = FCols.GPQty.ToString(),
                    DataType = FDataTypes.Int.ToString(),
                    Position = position,
                    Address = address,
                    IsRequired = true,
                    Width = 60,
                    Caption = "Qty",
                    CommonMst = new CommonMstData { Name = "1" }
                };
            }
        }
    }


}
