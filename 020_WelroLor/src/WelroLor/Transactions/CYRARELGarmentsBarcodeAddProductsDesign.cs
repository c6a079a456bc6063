/*
 * Builds the screen layout for a garment barcode product-entry transaction as one
 * FTransFeaturesData. The layout holds grid row heights and column widths, eight header groups of
 * fields, and one body grid of product rows. GetBCAddProductsColumns creates each group and its
 * columns in order. It numbers the columns with a separate counter for each group, and it adds or
 * drops columns, changes group spans and skips one group according to the logged-in user's feature
 * flags and login type. Each nested struct wraps one TransColumnPropertiesData in colData, filled
 * from the position and address the caller passes. The context menu given to the constructor is
 * handed to the body's Delete menu item.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CalroVio.Enums;
using CalveRel.Constants;
using TellaDex.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using FI_TransDesigner.OtherWindows;
using FI_TransDesigner.Helpers;

namespace WelroLor.Transactions
{
    /// <summary>
    /// Holds only the context menu passed to the constructor. GetBCAddProductsColumns builds a new
    /// FTransFeaturesData on every call, so no layout state is kept between calls.
    /// </summary>
    public struct CYRARELGarmentsBarcodeAddProductsDesign
    {
        /// <summary>
        /// May be null: the constructor's 'as' cast gives null when the argument is null or is not
        /// an IFContextMenu, and that value reaches the body's Delete menu item unchanged.
        /// </summary>
        private IFContextMenu _iContextMenu;
        public CYRARELGarmentsBarcodeAddProductsDesign(object iContextMenu)
        {
            // The 'as' operator is used instead of a cast, so an argument of the wrong type yields
            // null rather than throwing InvalidCastException.
            this._iContextMenu = iContextMenu as IFContextMenu;
        }
        /// <summary>
        /// Assembles the layout in a fixed order: DesignList sizes first, then each header group's
        /// columns into HeaderColsList, then the groups into HfdList, and last the body group into
        /// BfdList. The LoginUserFeatures flags and the login type are read at call time, so users
        /// with different features get different layouts from the same code.
        /// </summary>
        public FTransFeaturesData GetBCAddProductsColumns()
        {
            FTransFeaturesData transData = new FTransFeaturesData(0);
            // Rows 0 to 3 get heights here. They are the same row indexes the groups use in
            // RowDefinitions: Attributes to MRP in row 0, RSP/OSP/WSP in row 1, the calculate
            // group in row 2 and the body in row 3.
            transData.DesignList.Add(new TransConfigDesignData { Row = 0, RowHeight = 35 });
            transData.DesignList.Add(new TransConfigDesignData { Row = 1, RowHeight = 25 });
            transData.DesignList.Add(new TransConfigDesignData { Row = 2, RowHeight = 9 });
            transData.DesignList.Add(new TransConfigDesignData { Row = 3, RowHeight = 31 });
            transData.DesignList.Add(new TransConfigDesignData { Col = 0, ColWidth = 25 });
            transData.DesignList.Add(new TransConfigDesignData { Col = 1, ColWidth = 25 });
            transData.DesignList.Add(new TransConfigDesignData { Col = 3, ColWidth = 25 });
            transData.DesignList.Add(new TransConfigDesignData { Col = 4, ColWidth = 25 });
            transData.DefaultVS = "PV";

            // Each header group follows one pattern. It gets a new HFD with its tab address, grid
            // position and group-box caption, and then its columns go into the shared
            // HeaderColsList using a counter that starts at 0. Columns from all groups share that
            // one list, and each column carries its own group's address.
            HFD hfd1 = new HFD(0);
            int ord1 = 0;
            hfd1.address = FTabs.H0.ToString();
            hfd1.RowDefinitions = 0;
            hfd1.ColumnDefinitions = 0;
            hfd1.GBName = "Attributes";
            // Pre-increment makes positions 1-based within the group: Brand gets 1, Category 2,
            // and so on up to DesignNo at 11.
            transData.HeaderColsList.Add(new FIBrand(++ord1, hfd1.address, false, false).colData);
            transData.HeaderColsList.Add(new FICategory(++ord1, hfd1.address, false, false).colData);
            transData.HeaderColsList.Add(new FISubCategory(++ord1, hfd1.address, false, false).colData);
            transData.HeaderColsList.Add(new FIType(++ord1, hfd1.address, false, false).colData);
            transData.HeaderColsList.Add(new FISubType(++ord1, hfd1.address, false, false).colData);
            transData.HeaderColsList.Add(new FIFit(++ord1, hfd1.address, false, false).colData);
            transData.HeaderColsList.Add(new FIFashion(++ord1, hfd1.address, false, false).colData);
            transData.HeaderColsList.Add(new FIPattern(++ord1, hfd1.address, false, false).colData);
            transData.HeaderColsList.Add(new FIPartNo(++ord1, hfd1.address, false, false).colData);
            transData.HeaderColsList.Add(new FIStyleNo(++ord1, hfd1.address, false, false).colData);
            transData.HeaderColsList.Add(new FIDesignNo(++ord1, hfd1.address, false, false).colData);
            // The expiry column is optional, so every later column in this group shifts. With it,
            // DNADisc is 13, CopyMRPToRSP 14 and CopyBodyLastRow 15; without it, they are 12, 13
            // and 14.
            if (FI_SessionLib.Constants.LoginUserFeatures.EnableExpiryDate)
            {
                transData.HeaderColsList.Add(new CYRARELExpiryDate(++ord1, hfd1.address, false).colData);
            }        
            transData.HeaderColsList.Add(new FIDNADisc(++ord1, hfd1.address, false, true).colData);
            transData.HeaderColsList.Add(new CYRARELCopyMRPToRSP(++ord1, hfd1.address).colData);
            transData.HeaderColsList.Add(new CYRARELCopyBodyLastRow(++ord1, hfd1.address).colData);

            // The Header group restarts its counter at 0, so Colour is 1 and BCGenerate is 6 no
            // matter how many columns the Attributes group received. It sits in row 0 with
            // ColumnDefinitions 1.
            HFD hfd2 = new HFD(0);
            int ord2 = 0;
            hfd2.address = FTabs.H2.ToString();
            hfd2.RowDefinitions = 0;
            hfd2.ColumnDefinitions = 1;
            hfd2.GBName = "Header";
            transData.HeaderColsList.Add(new CYRARELColour(++ord2, hfd2.address).colData);
            transData.HeaderColsList.Add(new CYRARELFromSize(++ord2, hfd2.address).colData);
            transData.HeaderColsList.Add(new CYRARELToSize(++ord2, hfd2.address).colData);
            transData.HeaderColsList.Add(new CYRARELTotalQty(++ord2, hfd2.address).colData);
            transData.HeaderColsList.Add(new CYRARELQtyToFill(++ord2, hfd2.address).colData);
            transData.HeaderColsList.Add(new BCGenerate(++ord2, hfd2.address).colData);

            // The P Rate group is in row 0 with ColumnDefinitions 2. Its RGFGPRate is passed false
            // for both flags, so it is neither read-only nor hidden.
            HFD hfd3 = new HFD(0);
            int ord3 = 0;
            hfd3.address = FTabs.H3.ToString();
            hfd3.RowDefinitions = 0;
            hfd3.ColumnDefinitions = 2;
            hfd3.GBName = "P Rate";
            transData.HeaderColsList.Add(new CYRARELBaseSize(++ord3, hfd3.address).colData);
            transData.HeaderColsList.Add(new RGFGPRate(++ord3, hfd3.address, false, false).colData);
            // The two-argument constructors are used for both discount columns, so IsReadOnly is
            // left at whatever default TransColumnPropertiesData has.
            transData.HeaderColsList.Add(new FIGDiscRate(++ord3, hfd3.address).colData);
            transData.HeaderColsList.Add(new FIGDisc(++ord3, hfd3.address).colData);
            // RGFGPCost stores its second flag as IsHidden, so passing true twice makes P Cost
            // both read-only and hidden in this group.
            transData.HeaderColsList.Add(new RGFGPCost(++ord3, hfd3.address, true, true).colData);
            transData.HeaderColsList.Add(new RGFPRateIncBy(++ord3, hfd3.address).colData);
            transData.HeaderColsList.Add(new RGFPRateDecBy(++ord3, hfd3.address).colData);
            transData.HeaderColsList.Add(new RGFPRateCalculate(++ord3, hfd3.address).colData);

            // The MRP group is in row 0 with ColumnDefinitions 3, the last of the four row-0
            // groups.
            HFD hfd4 = new HFD(0);
            int ord4 = 0;
            hfd4.address = FTabs.H4.ToString();
            hfd4.RowDefinitions = 0;
            hfd4.ColumnDefinitions = 3;
            hfd4.GBName = "MRP";
            transData.HeaderColsList.Add(new RGFGMRPMargin(++ord4, hfd4.address, false).colData);
            // This is the width overload: MRP in the header is 100 wide instead of the 120 that
            // the three-argument constructor would give.
            transData.HeaderColsList.Add(new RGFGMRP(++ord4, hfd4.address, false, 100).colData);
            transData.HeaderColsList.Add(new RGFMRPIncBy(++ord4, hfd4.address).colData);
            transData.HeaderColsList.Add(new RGFMRPDecBy(++ord4, hfd4.address).colData);
            transData.HeaderColsList.Add(new RGFMRPCalculate(++ord4, hfd4.address).colData);
            

            // The RSP group opens row 1 with ColumnDefinitions 0. Its span depends on which other
            // price groups share the row.
            HFD hfd5 = new HFD(0);
            int ord5 = 0;
            hfd5.address = FTabs.H5.ToString();
            hfd5.RowDefinitions = 1;
            hfd5.ColumnDefinitions = 0;
            // OSP is checked first. OSP on gives span 2 whether or not WSP is on; WSP alone gives
            // 3; neither gives 4. Worked case with both on: RSP spans columns 0–1, OSP sits at
            // column 2 with span 1, and WSP sits at column 3, filling the four columns sized in
            // DesignList.
            if (FI_SessionLib.Constants.LoginUserFeatures.EnableOSP)
            {
                hfd5.ColSpan = 2;
            }
            else if (FI_SessionLib.Constants.LoginUserFeatures.EnableWSP)
            {
                hfd5.ColSpan = 3;
            }
            else
            {
                hfd5.ColSpan = 4;
            }
            hfd5.GBName = "RSP";
            transData.HeaderColsList.Add(new RGFGRSPMarkup(++ord5, hfd5.address, false).colData);
            transData.HeaderColsList.Add(new RGFGRSPMargin(++ord5, hfd5.address, false).colData);
            // RGFGRSP and RGFGRSPDiscRate use their width overloads with 100. That RGFGRSP
            // overload types the column as DecimalLine, not Money.
            transData.HeaderColsList.Add(new RGFGRSP(++ord5, hfd5.address, false, 100).colData);
            transData.HeaderColsList.Add(new RGFGRSPDiscRate(++ord5, hfd5.address, false, 100).colData);
            transData.HeaderColsList.Add(new RGFGRSPDisc(++ord5, hfd5.address, false).colData);
            transData.HeaderColsList.Add(new RGFGNetRSP(++ord5, hfd5.address).colData);
            transData.HeaderColsList.Add(new RGFSRateIncBy(++ord5, hfd5.address).colData);
            transData.HeaderColsList.Add(new RGFSRateDecBy(++ord5, hfd5.address).colData);
            // Token columns are optional. With them, TokenRate is 9, TokenAmt 10 and
            // SRateCalculate 11; without them, SRateCalculate is 9.
            if (FI_SessionLib.Constants.LoginUserFeatures.EnableToken)
            {
                transData.HeaderColsList.Add(new RGFGTokenRate(++ord5, hfd5.address, false, 100).colData);
                transData.HeaderColsList.Add(new RGFGTokenAmt(++ord5, hfd5.address, false, 100).colData);
            }
            transData.HeaderColsList.Add(new RGFSRateCalculate(++ord5, hfd5.address).colData);

            // hfd6 is the OSP group, at tab H7, row 1, ColumnDefinitions 2. It is always added to
            // HfdList below, but it receives columns only when EnableOSP is set. With OSP off, it
            // is registered with no columns.
            HFD hfd6 = new HFD(0);
            int ord6 = 0;
            hfd6.address = FTabs.H7.ToString();
            hfd6.RowDefinitions = 1;
            hfd6.ColumnDefinitions = 2;
            // Span 1 leaves column 3 free for the WSP group. Without WSP, the OSP group takes
            // columns 2 and 3.
            if (FI_SessionLib.Constants.LoginUserFeatures.EnableWSP)
            {
                hfd6.ColSpan = 1;
            }
            else
            {
                hfd6.ColSpan = 2;
            }
            hfd6.GBName = "OSP";
            if (FI_SessionLib.Constants.LoginUserFeatures.EnableOSP)
            {
                transData.HeaderColsList.Add(new RGFGOSPMargin(++ord6, hfd6.address, false).colData);
                transData.HeaderColsList.Add(new RGFGOSP(++ord6, hfd6.address, false).colData);
                transData.HeaderColsList.Add(new RGFOSPIncBy(++ord6, hfd6.address).colData);
                transData.HeaderColsList.Add(new RGFOSPDecBy(++ord6, hfd6.address).colData);
                transData.HeaderColsList.Add(new RGFOSPCalculate(++ord6, hfd6.address).colData);
            }

            // hfd7 is created on every call, but it is configured and added to HfdList only when
            // EnableWSP is set. It uses tab H8, while the later calculate group uses H6, so tab
            // names do not follow the order in which groups are built.
            HFD hfd7 = new HFD(0);
            int ord7 = 0;
            hfd7.address = FTabs.H8.ToString();
            if (FI_SessionLib.Constants.LoginUserFeatures.EnableWSP)
            {
                hfd7.RowDefinitions = 1;
                hfd7.ColumnDefinitions = 3;
                hfd6.ColSpan = 1;
                hfd7.GBName = "WSP";
                transData.HeaderColsList.Add(new RGFGWSPMargin(++ord7, hfd7.address, false).colData);
                transData.HeaderColsList.Add(new RGFGWSP(++ord7, hfd7.address, false).colData);
                transData.HeaderColsList.Add(new RGFWSPIncBy(++ord7, hfd7.address).colData);
                transData.HeaderColsList.Add(new RGFWSPDecBy(++ord7, hfd7.address).colData);
                transData.HeaderColsList.Add(new RGFWSPCalculate(++ord7, hfd7.address).colData);
            }

            // This single-column group holds CYRARELAllCalculate in row 2 and spans all four
            // columns. It is the only group that sets GBRequired, here to false.
            HFD hfd8 = new HFD(0);
            int ord8 = 0;
            hfd8.address = FTabs.H6.ToString();
            hfd8.RowDefinitions = 2;
            hfd8.ColSpan = 4;
            hfd8.GBRequired = false;
            transData.HeaderColsList.Add(new CYRARELAllCalculate(++ord8, hfd8.address).colData);

            // Groups are added in the order H0, H2, H3, H4, H5, H6, H7, then H8 when WSP is on.
            // The calculate group (hfd8) goes in before the OSP group (hfd6) even though it was
            // built after it. Anything that reads HfdList by index depends on this order. The list
            // holds 7 groups without WSP and 8 with it.
            transData.HfdList.Add(hfd1);
            transData.HfdList.Add(hfd2);
            transData.HfdList.Add(hfd3);
            transData.HfdList.Add(hfd4);
            transData.HfdList.Add(hfd5);
            transData.HfdList.Add(hfd8);
            transData.HfdList.Add(hfd6);
            if (FI_SessionLib.Constants.LoginUserFeatures.EnableWSP)
            {
                transData.HfdList.Add(hfd7);
            }

            // The body is one BFD tab named Products, in row 3 and spanning four columns. Its
            // context menu holds a single Delete item.
            BFD bfd = new BFD(1);
            bfd.TabName = "Products";
            bfd.RequiredFooter = 1;
            bfd.address = FTabs.B1.ToString();
            // bfd.address is assigned above so the menu item can copy it. The item also receives
            // _iContextMenu, which may be null.
            CustomMenuItem menuItem1 = new CustomMenuItem(_iContextMenu, "Delete");
            menuItem1.address = bfd.address;
            bfd._menuItemsList = new List<CustomMenuItem> { menuItem1 }.ToArray();
            bfd.RowDefinitions = 3;
            bfd.ColSpan = 4;
            // Body columns use one counter through every conditional block, so each optional
            // column shifts all positions after it. Example with expiry off, a Client login, and
            // WSP, OSP and token off: Colour 1, Size 2, Brand 3 to DesignNo 13, DNADisc 14, Qty
            // 15, PRate 16, DiscRate 17, Disc 18, PCost 19, MRPMargin 20, MRP 21, RSPMarkup 22,
            // RSPMargin 23, RSP 24, RSPDiscRate 25, RSPDisc 26, NetRSP 27, Barcodes 28.
            int ord = 0;
            bfd.bodyColsList.Add(new FIColour(++ord, bfd.address, true, false).colData);
            bfd.bodyColsList.Add(new FISize(++ord, bfd.address, true, false).colData);
            bfd.bodyColsList.Add(new FIBrand(++ord, bfd.address, true, true).colData);
            bfd.bodyColsList.Add(new FICategory(++ord, bfd.address, true, true).colData);
            bfd.bodyColsList.Add(new FISubCategory(++ord, bfd.address, true, true).colData);
            bfd.bodyColsList.Add(new FIType(++ord, bfd.address, true, true).colData);
            bfd.bodyColsList.Add(new FISubType(++ord, bfd.address, true, true).colData);
            bfd.bodyColsList.Add(new FIFit(++ord, bfd.address, true, true).colData);
            bfd.bodyColsList.Add(new FIFashion(++ord, bfd.address, true, true).colData);
            bfd.bodyColsList.Add(new FIPattern(++ord, bfd.address, true, true).colData);
            bfd.bodyColsList.Add(new FIPartNo(++ord, bfd.address, true, true).colData);
            bfd.bodyColsList.Add(new FIStyleNo(++ord, bfd.address, true, true).colData);
            bfd.bodyColsList.Add(new FIDesignNo(++ord, bfd.address, true, true).colData);
            if (FI_SessionLib.Constants.LoginUserFeatures.EnableExpiryDate)
            {
                bfd.bodyColsList.Add(new CYRARELExpiryDate(++ord, bfd.address, true).colData);
            }           
            bfd.bodyColsList.Add(new FIDNADisc(++ord, bfd.address, true, true).colData);
            // FIMBAdd is added for every login type except exactly "Client". C# string inequality
            // is ordinal and case-sensitive, so "client" or a null _LType still adds the column.
            if (FI_SessionLib.Constants.LoginUserSession._LType != "Client")
            {
                bfd.bodyColsList.Add(new FIMBAdd(++ord, bfd.address, true).colData);
            }
            // Quantity comes from the nested RGFGPQty, the one required column in this layout.
            bfd.bodyColsList.Add(new RGFGPQty(++ord, bfd.address).colData);
            bfd.bodyColsList.Add(new RGFPRate(++ord, bfd.address, true, false).colData);
            bfd.bodyColsList.Add(new FIDiscRate(++ord, bfd.address, true).colData);
            bfd.bodyColsList.Add(new FIDisc(++ord, bfd.address, true).colData);
            bfd.bodyColsList.Add(new RGFPCost(++ord, bfd.address, true, false).colData);
            bfd.bodyColsList.Add(new RGFMRPMargin(++ord, bfd.address, true).colData);
            bfd.bodyColsList.Add(new RGFMRP(++ord, bfd.address, true).colData);
            // In the body, WSP columns come before OSP columns, while in row 1 of the header the
            // OSP group comes before the WSP group.
            if (FI_SessionLib.Constants.LoginUserFeatures.EnableWSP)
            {
                bfd.bodyColsList.Add(new RGFWSPMargin(++ord, bfd.address, true).colData);
                bfd.bodyColsList.Add(new RGFWSP(++ord, bfd.address, true).colData);
            }
            if(FI_SessionLib.Constants.LoginUserFeatures.EnableOSP)
            {
                bfd.bodyColsList.Add(new RGFOSPMargin(++ord, bfd.address, true).colData);
                bfd.bodyColsList.Add(new RGFOSP(++ord, bfd.address, true).colData);
            }
            bfd.bodyColsList.Add(new RGFRSPMarkup(++ord, bfd.address, true).colData);
            bfd.bodyColsList.Add(new RGFRSPMargin(++ord, bfd.address, true).colData);
            bfd.bodyColsList.Add(new RGFRSP(++ord, bfd.address, true, false).colData);
            bfd.bodyColsList.Add(new RGFRSPDiscRate(++ord, bfd.address, true).colData);
            bfd.bodyColsList.Add(new RGFRSPDisc(++ord, bfd.address, true).colData);
            bfd.bodyColsList.Add(new CYRARELNetRSP(++ord, bfd.address).colData);
            if (FI_SessionLib.Constants.LoginUserFeatures.EnableToken)
            {
                bfd.bodyColsList.Add(new CYRARELTokenRate(++ord, bfd.address, true).colData);
                bfd.bodyColsList.Add(new CYRARELTokenAmt(++ord, bfd.address, true).colData);
            }
            // Barcodes is always added last, so its position equals the total number of body
            // columns for the current flags, such as 28 in the example above.
            bfd.bodyColsList.Add(new FIBarcodes(++ord, bfd.address).colData);          
            transData.BfdList.Add(bfd);
            return transData;

        }
        /// <summary>
        /// Returns a new empty list whatever configData holds. It reads the group counts with LINQ
        /// Count() but adds no entries.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            List<ScreenLevelFunctionalityData> listfunc = new List<ScreenLevelFunctionalityData>();
            var recsHfd = configData.HfdList.Count();
            var recsBfd = configData.BfdList.Count();
            return listfunc;
        }
        /// <summary>
        /// Typed Integer, required and 60 wide. That makes it narrower than the 100–120 used by the
        /// price columns. CommonMst is set with Name "1".
        /// </summary>
        public struct RGFGPQty
        {
            public TransColumnPropertiesData colData;
            public RGFGPQty(int position, string address)
            {
                colData = new TransColumnPropertiesData
                {
                    ColumnName = FCols.ODQty.ToString(),
                    DataType = FDataTypes.Integer.ToString(),
                    Position = position,
                    Address = address,
                    IsRequired = true,
                    Width = 60,
                    Caption = "Qty",
                    CommonMst = new CommonMstData { Name = "1" }
                };
            }
        }
        /// <summary>
        /// Both flags map directly, isReadonly to IsReadOnly and isHidden to IsHidden. The P Rate
        /// header group passes false for both.
        /// </summary>
        public struct RGFGPRate
        {
            public TransColumnPropertiesData colData;
            public RGFGPRate(int position, string address, bool isReadonly, bool isHidden)
            {
                colData = new TransColumnPropertiesData
                {
                    ColumnName = FCols.PRate.ToString(),
                    DataType = FDataTypes.DecimalLine.ToString(),
                    Position = position,
                    Address = address,
                    Caption = "P Rate",
                    Width = 100,
                    IsHidden = isHidden,
                    IsReadOnly = isReadonly
                };
            }
        }
        /// <summary>
        /// The fourth parameter, isEnable, is stored in IsHidden, so passing true hides the column
        /// rather than showing it. Caption "P Cost" and DecimalLine at width 100.
        /// </summary>
        public struct RGFGPCost
        {
            public TransColumnPropertiesData colData;
            public RGFGPCost(int position, string address, bool isReadonly, bool isEnable)
            {
                colData = new TransColumnPropertiesData
                {
                    ColumnName = CYRARELColNames.HPCost.ToString(),
                    DataType = FDataTypes.DecimalLine.ToString(),
                    Position = position,
                    Address = address,
                    Caption = "P Cost",
                    Width = 100,
                    IsReadOnly = isReadonly,
                    IsHidden = isEnable
                };
            }
        }
        /// <summary>
        /// The two overloads differ only in IsReadOnly, which the two-argument form leaves at its
        /// default. Both mark the column with EditCatogery ManualCalculate.
        /// </summary>
        public struct FIGDiscRate
        {
            public TransColumnPropertiesData colData;
            public FIGDiscRate(int position, string address)
            {
                colData = new TransColumnPropertiesData
                {
                    ColumnName = FCols.DiscRate.ToString(),
                    Caption = "Disc Rate",
                    DataType = FDataTypes.DecimalLine.ToString(),
                    Position = position,
                    Address = address,
                    Width = 100,
                    EditCatogery = EditCatogery.ManualCalculate.ToString()
                };
            }
            public FIGDiscRate(int position, string address, bool isReadonly)
            {
                colData = new TransColumnPropertiesData
                {
                    ColumnName = FCols.DiscRate.ToString(),
                    Caption = "Disc Rate",
                    DataType = FDataTypes.DecimalLine.ToString(),
                    Position = position,
                    Address = address,
                    Width = 100,
                    EditCatogery = EditCatogery.ManualCalculate.ToString(),
                    IsReadOnly = isReadonly
                };
            }
        }
        /// <summary>
        /// A Money column with no Caption set in either overload. As with FIGDiscRate, only the
        /// three-argument overload sets IsReadOnly, and both use ManualCalculate.
        /// </summary>
        public struct FIGDisc
        {
            public TransColumnPropertiesData colData;
            public FIGDisc(int position, string address)
            {
                colData = new TransColumnPropertiesData
                {
                    ColumnName = FCols.Disc.ToString(),
                    DataType = FDataTypes.Money.ToString(),
                    Position = position,
                    Address = address,
                    Width = 100,
                    EditCatogery = EditCatogery.ManualCalculate.ToString()
                };
            }
            public FIGDisc(int position, string address, bool isReadOnly)
            {
                colData = new TransColumnPropertiesData
                {
                    ColumnName = FCols.Disc.ToString(),
                    DataType = FDataTypes.Money.ToString(),
                    Position = position,
                    Address = address,
                    Width = 100,
                    IsReadOnly = isReadOnly,
                    EditCatogery = EditCatogery.ManualCalculate.ToString()
                };
            }
        }
        /// <summary>
        /// The header MRP margin column: DecimalLine at width 100, never hidden, read-only only
        /// when the caller asks.
        /// </summary>
        public struct RGFGMRPMargin
        {
            public TransColumnPropertiesData colData;
            public RGFGMRPMargin(int position, string address, bool isReadonly)
            {
                colData = new TransColumnPropertiesData
                {
                    ColumnName = CYRARELColNames.HMRPMargin.ToString(),
                    DataType = FDataTypes.DecimalLine.ToString(),
                    Position = position,
                    Address = address,
                    Caption = "MRP Margin",
                    Width = 100,
                    IsReadOnly = isReadonly
                };
            }
        }
        /// <summary>
        /// The two overloads differ only in Width: 120 by default, or the caller's value, which is
        /// 100 from the MRP header group.
        /// </summary>
        public struct RGFGMRP
        {
            public TransColumnPropertiesData colData;
            public RGFGMRP(int position, string address, bool isReadonly)
            {
                colData = new TransColumnPropertiesData
                {
                    ColumnName = FCols.MRP.ToString(),
                    DataType = FDataTypes.Money.ToString(),
                    Position = position,
                    Address = address,
                    Caption = "MRP",
                    Width = 120,
                    IsReadOnly = isReadonly
                };
            }
            public RGFGMRP(int position, string address, bool isReadonly, double width)
            {
                colData = new TransColumnPropertiesData
                {
                    ColumnName = FCols.MRP.ToString(),
                    DataType = FDataTypes.Money.ToString(),
                    Position = position,
                    Address = address,
                    Caption = "MRP",
                    Width = width,
                    IsReadOnly = isReadonly
                };
            }
        }
        /// <summary>
        /// The overloads differ in Width and in DataType. The three-argument form is Money at width
        /// 120; the width form is DecimalLine at the given width. The RSP header group uses the
        /// width form.
        /// </summary>
        public struct RGFGRSP
        {
            public TransColumnPropertiesData colData;
            public RGFGRSP(int position, string address, bool isreadonly)
            {
                colData = new TransColumnPropertiesData
                {
                    ColumnName = CYRARELColNames.HRSP.ToString(),
                    DataType = FDataTypes.Money.ToString(),
                    Position = position,
                    Address = address,
                    Caption = "RSP",
                    Width = 120,
                    IsReadOnly = isreadonly,
                };
            }
            public RGFGRSP(int position, string address, bool isreadonly, double width)
            {
                colData = new TransColumnPropertiesData
                {
                    ColumnName = CYRARELColNames.HRSP.ToString(),
                    DataType = FDataTypes.DecimalLine.ToString(),
                    Position = position,
                    Address = address,
                    Caption = "RSP",
                    Width = width,
                    IsReadOnly = isreadonly
                };
            }
        }
        /// <summary>
        /// The overloads differ only in Width, 120 by default. The RSP header group passes 100.
        /// </summary>
        public struct RGFGRSPDiscRate
        {
            public TransColumnPropertiesData colData;
            public RGFGRSPDiscRate(int position, string address, bool isreadonly)
            {
                colData = new TransColumnPropertiesData
                {
                    ColumnName = CYRARELColNames.HRSPDiscRate.ToString(),
                    DataType = FDataTypes.DecimalLine.ToString(),
                    Position = position,
                    Address = address,
                    Caption = "RSP Disc Rate",
                    Width = 120,
                    IsReadOnly = isreadonly,

                };
            }
            public RGFGRSPDiscRate(int position, string address, bool isreadonly, double width)
            {
                colData = new TransColumnPropertiesData
                {
                    ColumnName = CYRARELColNames.HRSPDiscRate.ToString(),
                    DataType = FDataTypes.DecimalLine.ToString(),
                    Position = position,
                    Address = address,
                    Caption = "RSP Disc Rate",
                    Width = width,
                    IsReadOnly = isreadonly,

                };
            }
        }
        /// <summary>
        /// A single constructor: DecimalLine at width 100, with only IsReadOnly left to the caller.
        /// </summary>
        public struct RGFGRSPDisc
        {
            public TransColumnPropertiesData colData;
            public RGFGRSPDisc(int position, string address, bool isreadonly)
            {
                colData = new TransColumnPropertiesData
                {
                    ColumnName = CYRARELColNames.HRSPDisc.ToString(),
                    DataType = FDataTypes.DecimalLine.ToString(),
                    Position = position,
                    Address = address,
                    Caption = "RSP Disc",
                    Width = 100,
                    IsReadOnly = isreadonly,
                };
            }
        }
        /// <summary>
        /// Always read-only and hidden whatever the caller wants, so Net RSP is in the RSP group
        /// but can be neither seen nor edited there.
        /// </summary>
        public struct RGFGNetRSP
        {
            public TransColumnPropertiesData colData;
            public RGFGNetRSP(int position, string address)
            {
                colData = new TransColumnPropertiesData
                {
                    ColumnName = CYRARELColNames.HNetRSP.ToString(),
                    DataType = FDataTypes.Money.ToString(),
                    Position = position,
                    Address = address,
                    Caption = "Net RSP",
                    Width = 100,
                    IsReadOnly = true,
                    IsHidden = true
                };
            }
        }
        /// <summary>
        /// IsHidden is fixed to true and only isReadonly is left to the caller, so RSP Markup is
        /// present in the RSP group but not shown.
        /// </summary>
        public struct RGFGRSPMarkup
        {
            public TransColumnPropertiesData colData;
            public RGFGRSPMarkup(int position, string address, bool isReadonly)
            {
                colData = new TransColumnPropertiesData
                {
                    ColumnName = CYRARELColNames.HRSPMarkup.ToString(),
                    DataType = FDataTypes.DecimalLine.ToString(),
                    Position = position,
                    Address = address,
                    Caption = "RSP Markup",
                    IsHidden = true,
                    Width = 100,
                    IsReadOnly = isReadonly
                };
            }
        }
        /// <summary>
        /// RSP Margin stays visible: DecimalLine at width 100, with read-only set by the caller.
        /// </summary>
        public struct RGFGRSPMargin
        {
            public TransColumnPropertiesData colData;
            public RGFGRSPMargin(int position, string address, bool isReadonly)
            {
                colData = new TransColumnPropertiesData
                {
                    ColumnName = CYRARELColNames.HRSPMargin.ToString(),
                    DataType = FDataTypes.DecimalLine.ToString(),
                    Position = position,
                    Address = address,
                    Caption = "RSP Margin",
                    Width = 100,
                    IsReadOnly = isReadonly
                };
            }
        }
        /// <summary>
        /// The overloads differ only in Width, 120 by default. The RSP group passes 100 and adds
        /// this column only when EnableToken is set.
        /// </summary>
        public struct RGFGTokenRate
        {
            public TransColumnPropertiesData colData;
            public RGFGTokenRate(int position, string address, bool isReadonly)
            {
                colData = new TransColumnPropertiesData
                {
                    ColumnName = CYRARELColNames.HTokenRate.ToString(),
                    DataType = FDataTypes.DecimalLine.ToString(),
                    Position = position,
                    Address = address,
                    Caption = "Token Rate",
                    Width = 120,
                    IsReadOnly = isReadonly
                };
            }
            public RGFGTokenRate(int position, string address, bool isReadonly, double width)
            {
                colData = new TransColumnPropertiesData
                {
                    ColumnName = CYRARELColNames.HTokenRate.ToString(),
                    DataType = FDataTypes.DecimalLine.ToString(),
                    Position = position,
                    Address = address,
                    Caption = "Token Rate",
                    Width = width,
                    IsReadOnly = isReadonly
                };
            }
        }
        /// <summary>
        /// Added to the OSP group only when EnableOSP is set. DecimalLine at width 100.
        /// </summary>
        public struct RGFGOSPMargin
        {
            public TransColumnPropertiesData colData;
            public RGFGOSPMargin(int position, string address, bool isReadonly)
            {
                colData = new TransColumnPropertiesData
                {
                    ColumnName = CYRARELColNames.HOSPMargin.ToString(),
                    DataType = FDataTypes.DecimalLine.ToString(),
                    Position = position,
                    Address = address,
                    Caption = "OSP Margin",
                    Width = 100,
                    IsReadOnly = isReadonly
                };
            }
        }
        /// <summary>
        /// The OSP price itself uses DecimalLine, not Money, at width 100, with read-only set by
        /// the caller.
        /// </summary>
        public struct RGFGOSP
        {
            public TransColumnPropertiesData colData;
            public RGFGOSP(int position, string address, bool isReadonly)
            {
                colData = new TransColumnPropertiesData
                {
                    ColumnName = CYRARELColNames.HOSP.ToString(),
                    DataType = FDataTypes.DecimalLine.ToString(),
                    Position = position,
                    Address = address,
                    Caption = "OSP",
                    Width = 100,
                    IsReadOnly = isReadonly
                };
            }
        }
        /// <summary>
        /// A Money column whose overloads differ only in Width, 120 by default. The RSP group
        /// passes 100 when EnableToken is set.
        /// </summary>
        public struct RGFGTokenAmt
        {
            public TransColumnPropertiesData colData;
            public RGFGTokenAmt(int position, string address, bool isReadOnly)
            {
                colData = new TransColumnPropertiesData
                {
                    ColumnName = CYRARELColNames.HTokenAmt.ToString(),
                    DataType = FDataTypes.Money.ToString(),
                    Position = position,
                    Address = address,
                    Caption = "Token Amt",
                    Width = 120,
                    IsReadOnly = isReadOnly
                };
            }
            public RGFGTokenAmt(int position, string address, bool isReadOnly, double width)
            {
                colData = new TransColumnPropertiesData
                {
                    ColumnName = CYRARELColNames.HTokenAmt.ToString(),
                    DataType = FDataTypes.Money.ToString(),
                    Position = position,
                    Address = address,
                    Caption = "Token Amt",
                    Width = width,
                    IsReadOnly = isReadOnly
                };
            }
        }
        /// <summary>
        /// Added to the WSP group only when EnableWSP is set. DecimalLine at width 100.
        /// </summary>
        public struct RGFGWSPMargin
        {
            public TransColumnPropertiesData colData;
            public RGFGWSPMargin(int position, string address, bool isReadonly)
            {
                colData = new TransColumnPropertiesData
                {
                    ColumnName = CYRARELColNames.HWSPMargin.ToString(),
                    DataType = FDataTypes.DecimalLine.ToString(),
                    Position = position,
                    Address = address,
                    Caption = "WSP Margin",
                    Width = 100,
                    IsReadOnly = isReadonly
                };
            }
        }
        /// <summary>
        /// The WSP price uses DecimalLine at width 100, like the OSP price, with read-only set by
        /// the caller.
        /// </summary>
        public struct RGFGWSP
        {
            public TransColumnPropertiesData colData;
            public RGFGWSP(int position, string address, bool isReadonly)
            {
                colData = new TransColumnPropertiesData
                {
                    ColumnName = CYRARELColNames.HWSP.ToString(),
                    DataType = FDataTypes.DecimalLine.ToString(),
                    Position = position,
                    Address = address,
                    Caption = "WSP",
                    Width = 100,
                    IsReadOnly = isReadonly
                };
            }
        }
    }
}
