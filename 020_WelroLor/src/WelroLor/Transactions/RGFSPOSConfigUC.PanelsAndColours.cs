/*
 * Builds the screen layout for a retail point-of-sale sales invoice and renders it into the panels
 * of a RichPOSUC. SPOSDesign fills _configData with header panels (barcode scan, action buttons,
 * last bill, round-off and tender buttons) and a product body grid. It then passes that
 * configuration through role-based configuration and screen functionality, loads keyboard
 * shortcuts, and turns each panel description into a styled group box placed in a named area of
 * the control. The shortcut list is cached in the login session so the database is read once. The
 * colour helpers look up an already rendered header column and restyle the TextBlocks and
 * TextBoxes in its parent StackPanel.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.CustomControls;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
namespace WelroLor.Transactions
{
    public partial class RGFSPOSConfigUC : RGFSGSalesInvoicesUC
    {
        /// <summary>
        /// Order matters here: every column and panel description must be added to _configData
        /// before ApplyConfiguration and GetHeaderDesignNew run. The rendering calls read the
        /// descriptions back by their HFD objects, and each visual ends up inside the area of uc
        /// that matches its panel.
        /// </summary>
        private void SPOSDesign(RichPOSUC uc)
        {
            // This is the default label width for header columns. Columns below that set
            // LabelWidth to 100 or 150 use their own value instead.
            _configData.HeaderLabelWidth = 250;
            _configData.DefaultVS = FTabs.SPOS.ToString();


            #region HEADER TAB

            #region BarcodePanel

            // RequiredValidation is turned off for the scan panel, unlike the later panels, which
            // keep the HFD default.
            var H1 = new HFD { address = FTabs.H0.ToString(), GBName = "Scan", RequiredValidation = false };

            /// Required
            int r = 0;
            // The counter r sets each column's position inside the scan panel. Pre-incrementing
            // gives 1 for the storage bin, 2 for the salesman and so on, up to 6 for
            // CYRARELOutAdd.
            var strin12g = new RGFHStorageBin(++r, H1.address).colData;
            strin12g.LabelWidth = 100;
            // Hidden columns are still added, so they keep their position and stay part of the
            // header data, but they are not shown.
            strin12g.IsHidden = true;
            _configData.HeaderColsList.Add(strin12g);
            var strin1g = new RGFHSalesManId(++r, H1.address).colData;
            strin1g.LabelWidth = 100;
            strin1g.IsHidden = true;
            _configData.HeaderColsList.Add(strin1g);
            // The barcode and header product columns are the only visible inputs in the scan
            // panel, at positions 3 and 4.
            var foglg = new FProductBarcode(++r, H1.address).colData;
            foglg.LabelWidth = 100;
            _configData.HeaderColsList.Add(foglg);
            var faglg = new FHeaderProduct(++r, H1.address).colData;
            faglg.LabelWidth = 100;
            _configData.HeaderColsList.Add(faglg);
            var strin1g1 = new FIWOPQty(++r, H1.address).colData;
            strin1g1.IsHidden = true;
            strin1g1.LabelWidth = 100;
            _configData.HeaderColsList.Add(strin1g1);

            _configData.HeaderColsList.Add(new CYRARELOutAdd(++r, H1.address).colData);
            // The panel is registered after its columns. Its address is the key that ties those
            // columns to it when GetHeaderDesignNew builds the group box.
            _configData.HfdList.Add(H1);
            #endregion
            #region  H1Heading

            // These helpers return further panel descriptions that are rendered near the end of
            // this method. The names cross over: H7 (from H1Cols) goes into headerGrid, H8 (from
            // H7Cols) into headerHideGrid, H3 into summaryHideGrid, and BodyDetaileViews into
            // billvaluegrid.
            var H7 = H1Cols(uc);
            var H8 = H7Cols(uc);
            var H3 = H3Cols(uc);
            var BodyDetaileViews = BodyDetailsViewH8(uc);
            #endregion IH4
            #region InterfacePanel
            // Action-button panel. Its title is empty, so the group box shows no heading.
            var H4 = new HFD { address = FTabs.H2.ToString(), GBName = "" };
            // j gives positions 1 to 15 in this panel. The nine buttons take 1 to 9, FIEX 10,
            // charges and deductions 11, the search panel 12, then CC, Discounts and More take 13
            // to 15.
            int j = 0;

            // Tender and Discounts pass true as the third argument of GetInterfaceButton; every
            // other button passes false. SplTender reuses the caption "Tender" under a different
            // column name.
            _configData.HeaderColsList.Add(GetInterfaceButton(CYRARELColNames.Tender.ToString(), "Tender", true, ++j, H4.address));
            _configData.HeaderColsList.Add(GetInterfaceButton(CYRARELColNames.SplTender.ToString(), "Tender", false, ++j, H4.address));
            _configData.HeaderColsList.Add(GetInterfaceButton(CYRARELColNames.Save.ToString(), "Save", false, ++j, H4.address));
            _configData.HeaderColsList.Add(GetInterfaceButton(CYRARELColNames.Print.ToString(), "Print", false, ++j, H4.address));
            _configData.HeaderColsList.Add(GetInterfaceButton(CYRARELColNames.Reprint.ToString(), "Reprint", false, ++j, H4.address));
            _configData.HeaderColsList.Add(GetInterfaceButton(FCols.Hold.ToString(), "Hold", false, ++j, H4.address));
            _configData.HeaderColsList.Add(GetInterfaceButton(FCols.Unhold.ToString(), "UnHold", false, ++j, H4.address));
            _configData.HeaderColsList.Add(GetInterfaceButton(CYRARELColNames.Refresh.ToString(), "Refresh", false, ++j, H4.address));
            _configData.HeaderColsList.Add(GetInterfaceButton(CYRARELColNames.Report.ToString(), "Report", false, ++j, H4.address));
            // FIEX, the charges column and the search panel are not buttons from
            // GetInterfaceButton, so they are given their 130 by 50 size directly.
            var fex2 = new FIEX(++j, H4.address).colData;
            fex2.Width = 130; fex2.Height = 50;
            _configData.HeaderColsList.Add(fex2);
            var fex3 = new FIChargesDeductions(++j, H4.address).colData;
            // The charges and deductions column is flagged as a formula column, unlike the other
            // entries in this panel.
            fex3.Width = 130; fex3.Height = 50; fex3.isFormulaCol = true;
            _configData.HeaderColsList.Add(fex3);
            var searchPanel = new CYRARELSearchPanel(++j, H4.address).colData;
            // IsHidden is set to false explicitly, so the search panel shows even if its column
            // class hides it by default.
            searchPanel.Width = 130; searchPanel.Height = 50; searchPanel.IsHidden = false;
            _configData.HeaderColsList.Add(searchPanel);

            _configData.HeaderColsList.Add(GetInterfaceButton(FCols.CC.ToString(), "CC", false, ++j, H4.address));
            _configData.HeaderColsList.Add(GetInterfaceButton(CYRARELColNames.Discounts.ToString(), "Discounts", true, ++j, H4.address));
            _configData.HeaderColsList.Add(GetInterfaceButton(CYRARELColNames.More.ToString(), "More", false, ++j, H4.address));

            _configData.HfdList.Add(H4);
            #endregion
            #region LastBillPanel
            var H5 = new HFD { address = FTabs.H4.ToString(), GBName = "Last Bill Details" };

            /// Required
            j = 0;
            // j is reset to 0 so the last-bill panel numbers its columns from 1 again: bill number
            // 1, quantity 2, value 3, refund 4, print 5.
            _configData.HeaderColsList.Add(GetLastBillNo(++j, H5.address));
            _configData.HeaderColsList.Add(GetLastBillQty(++j, H5.address));
            _configData.HeaderColsList.Add(GetLastBillValue(++j, H5.address));
            _configData.HeaderColsList.Add(GetLastBillRefund(++j, H5.address));
            _configData.HeaderColsList.Add(GetLastBillPrint(++j, H5.address));
            // The schemes column is added only when schemes are enabled. When it is skipped, the
            // customer name takes position 6 and the mobile number 7, instead of 7 and 8.
            if (LoginUserOptions.EnableSchemes)
                _configData.HeaderColsList.Add(new ApplySchemes(++j, H5.address, 35).colData);
            // Customer name and mobile number share one styling: bold, size 18, 200 by 30,
            // word-wrapped. Both start hidden.
            var custName = new CYRARELCustName(++j, H5.address).colData;
            custName.FontWeight = "Bold";
            custName.Height = 30; custName.Width = 200; custName.FontSize = 18;
            custName.IsHidden = true;
            custName.WordWrap = true;
            _configData.HeaderColsList.Add(custName);
            var custMobileNo = new CYRARELCustMobileNo(++j, H5.address).colData;
            custMobileNo.FontWeight = "Bold";
            custMobileNo.Height = 30; custMobileNo.Width = 200; custMobileNo.FontSize = 18;
            custMobileNo.WordWrap = true;
            custMobileNo.IsHidden = true;
            _configData.HeaderColsList.Add(custMobileNo);

            _configData.HfdList.Add(H5);
            #endregion
            #region RoundOffPanel
            // This panel is laid out horizontally, so the position order is the left-to-right order
            // of the bill values and tender buttons.
            var H13 = new HFD { address = FTabs.H5.ToString(), GBName = "", TOrientation = Orientation.Horizontal };
            // Round-off panel counter. With every item present it runs as product name 1, rate 2,
            // round-off 3, refund 4, the six tender buttons 5 to 10, and the sync column 11.
            int position = 0;

            /// Required
            _configData.HeaderColsList.Add(GetProductName(++position, H13.address));
            _configData.HeaderColsList.Add(GetProductRate(++position, H13.address));

            // The round-off value is styled for display but hidden. IsPopupColumn is false, as it
            // is for refund. Foreground takes the text form of the DarkGreen brush, because
            // colData stores colours as strings.
            var roundoff = new FIRoundoff(++position, H13.address).colData;
            roundoff.IsHidden = true;
            roundoff.IsPopupColumn = false;
            roundoff.FontSize = 18; roundoff.FontWeight = "Bold";
            roundoff.Height = 30; roundoff.Width = 150; roundoff.Foreground = Brushes.DarkGreen.ToString();
            _configData.HeaderColsList.Add(roundoff);

            // Refund is the only bill value in this panel forced visible. It has a 150-wide label
            // inside a 200-wide column.
            var refund = new CYRARELRefund(++position, H13.address).colData;
            refund.IsHidden = false;
            refund.IsPopupColumn = false;
            refund.FontSize = 18; refund.FontWeight = "Bold";
            refund.Height = 30; refund.Width = 200; refund.LabelWidth = 150; refund.Foreground = Brushes.DarkGreen.ToString();
            _configData.HeaderColsList.Add(refund);
            #region Last row with Tender Btns
            // The tender buttons are added in this order: cash, UPI, UPI3, card, UPI2, UPI4. The
            // position index places them in that sequence.
            _configData.HeaderColsList.Add(BtnByCash(++position, H13.address));
            _configData.HeaderColsList.Add(BtnByUPI(++position, H13.address));
            _configData.HeaderColsList.Add(BtnByUPI3(++position, H13.address));
            _configData.HeaderColsList.Add(BtnByCard(++position, H13.address));
            _configData.HeaderColsList.Add(BtnByUPI2(++position, H13.address));
            _configData.HeaderColsList.Add(BtnByUPI4(++position, H13.address));

            // The barcode-sync column is added only when the session database mode is "Offline" or
            // the login type is "Client". The string comparisons are exact and case-sensitive.
            // When present, it is always the last item in the panel.
            if (FI_SessionLib.Constants.LoginUserSession._dataBaseMode.Equals("Offline") || FI_SessionLib.Constants.LoginUserSession._LType.Equals("Client"))
            {
                _configData.HeaderColsList.Add(SyncBarcodesDataWhileSave(++position, H13.address));
            }

            #endregion
            // The round-off panel is registered last among the header panels built in this method.
            _configData.HfdList.Add(H13);
            #endregion


            #endregion PanelH2
            #region Body
            // The body is the single products grid. Its address, B1, is shared by the delete menu
            // item and every body column below.
            var BFD = new BFD(1);
            BFD.TabName = "Products";
            BFD.address = FTabs.B1.ToString();
            // RequiredFooter is set to 1 for this grid.
            BFD.RequiredFooter = 1;
            // The row context menu has one item, Delete. It gets the body's address so it acts on
            // this grid.
            var menuItem = new CustomMenuItem(this, FGrdMCols.Delete.ToString()) { address = BFD.address };
            BFD._menuItemsList = new CustomMenuItem[] { menuItem };
            /// Required

            int b = 0;
            // b numbers the body columns in order. Delete is 1, product 2, article formula 3 and
            // base unit 4. HSN and the product attributes from brand to part number follow as 5 to
            // 18.
            BFD.bodyColsList.Add(new FENLATRODelete(++b, BFD.address).colData);
            BFD.bodyColsList.Add(new FENLATROProduct(++b, BFD.address).colData);
            BFD.bodyColsList.Add(new VELTERELArticleFormulaColumn(++b, BFD.address).colData);
            BFD.bodyColsList.Add(new FIBaseUnit(++b, BFD.address).colData);
            // HSN and the attribute columns pass extra true flags to their constructors. Their
            // meaning is defined by those column classes.
            BFD.bodyColsList.Add(new FIProductHSN(++b,BFD.address,true).colData);
            BFD.bodyColsList.Add(new FIBrand(++b, BFD.address, true, true).colData);
            BFD.bodyColsList.Add(new FICategory(++b, BFD.address, true, true).colData);
            BFD.bodyColsList.Add(new FISubCategory(++b, BFD.address, true, true).colData);
            BFD.bodyColsList.Add(new FIType(++b, BFD.address, true, true).colData);
            BFD.bodyColsList.Add(new FIColour(++b, BFD.address, true, true).colData);
            BFD.bodyColsList.Add(new FISize(++b, BFD.address, true, true).colData);
            BFD.bodyColsList.Add(new FISubType(++b, BFD.address, true, true).colData);
            BFD.bodyColsList.Add(new FIFit(++b, BFD.address, true, true).colData);
            BFD.bodyColsList.Add(new FIFashion(++b, BFD.address, true, true).colData);
            BFD.bodyColsList.Add(new FIPattern(++b, BFD.address, true, true).colData);
            BFD.bodyColsList.Add(new FIStyleNo(++b, BFD.address, true, true).colData);
            BFD.bodyColsList.Add(new FIDesignNo(++b, BFD.address, true, true).colData);
            BFD.bodyColsList.Add(new FIPartNo(++b, BFD.address, true, true).colData);
            // The expiry column is added only when the feature is enabled. Without it, FPendingVNo
            // takes position 19 instead of 20, and every later body column moves down by one.
            if (LoginUserFeatures.EnableExpiryDate)
                BFD.bodyColsList.Add(new CYRARELExpiryDate(++b, BFD.address, true).colData);

            // The pending-voucher group carries the voucher number and date, the reference bill
            // number and date, the pending quantity and the balance quantity of a linked pending
            // document.
            BFD.bodyColsList.Add(new FPendingVNo(++b, BFD.address).colData);

            BFD.bodyColsList.Add(new FPendingVNoDate(++b, BFD.address).colData);
            BFD.bodyColsList.Add(new FPendingRefBillNo(++b, BFD.address).colData);
            BFD.bodyColsList.Add(new FPendingRefBillDate(++b, BFD.address).colData);
            BFD.bodyColsList.Add(new FPendingQty(++b, BFD.address).colData);
            BFD.bodyColsList.Add(new FPendingBalanceQty(++b, BFD.address).colData);


            // The unit and RGFCF columns come just before quantity and quantity in base unit. Rate
            // in base unit and rate follow the barcode column.
            BFD.bodyColsList.Add(new CYRARELUnitId(++b, BFD.address).colData);
            BFD.bodyColsList.Add(new RGFCF(++b, BFD.address).colData);

            BFD.bodyColsList.Add(new FENLATROQty(++b, BFD.address).colData);
            BFD.bodyColsList.Add(new CYRARELQtyInBU(++b, BFD.address).colData);
            BFD.bodyColsList.Add(new CYRARELBarcodesAdd(++b, BFD.address, true).colData);
            BFD.bodyColsList.Add(new FENLATRORateInBU(++b, BFD.address).colData);
            BFD.bodyColsList.Add(new FENLATRORate(++b, BFD.address).colData);
            // Gross, MRP, MRP amount and the three discount pairs (rate then amount) run in
            // sequence, so each discount amount sits next to its rate.
            BFD.bodyColsList.Add(new CYRARELGross(++b, BFD.address).colData);
            BFD.bodyColsList.Add(new RGFFIMRP(++b, BFD.address).colData);
            BFD.bodyColsList.Add(new FIMRPAmount(++b, BFD.address).colData);
            BFD.bodyColsList.Add(new FENLATRODiscRate(++b, BFD.address).colData);
            BFD.bodyColsList.Add(new FENLATRODisc(++b, BFD.address).colData);
            BFD.bodyColsList.Add(new FENLATROAddlDiscRate(++b, BFD.address).colData);
            BFD.bodyColsList.Add(new FENLATROAddlDisc(++b, BFD.address).colData);
            BFD.bodyColsList.Add(new CYRARELSplDiscRate(++b, BFD.address,false).colData);
            BFD.bodyColsList.Add(new CYRARELSplDisc(++b, BFD.address,false).colData);
            BFD.bodyColsList.Add(new RGFGMD(++b, BFD.address).colData);
            BFD.bodyColsList.Add(new RGFFIAV(++b, BFD.address).colData);
            BFD.bodyColsList.Add(new CYRARELWinPRate(++b, BFD.address, true,true).colData);
            BFD.bodyColsList.Add(new RGFPCost(++b, BFD.address, true, true).colData);
            BFD.bodyColsList.Add(new RGFRSP(++b, BFD.address, true, true).colData);
            // The WSP and OSP columns depend on their own feature flags. Like expiry, each one
            // that is missing shifts the tax and later columns left by one.
            if (LoginUserFeatures.EnableWSP)
                BFD.bodyColsList.Add(new RGFWSP(++b, BFD.address, true).colData);
            if (LoginUserFeatures.EnableOSP)
                BFD.bodyColsList.Add(new RGFOSP(++b, BFD.address, true).colData);
            // GST columns come as rate and amount pairs for CGST, SGST and IGST, followed by the
            // net amount.
            BFD.bodyColsList.Add(new RGFFICGSTRate(++b, BFD.address).colData);
            BFD.bodyColsList.Add(new RGFCGST(++b, BFD.address).colData);
            BFD.bodyColsList.Add(new RGFFISGSTRate(++b, BFD.address).colData);
            BFD.bodyColsList.Add(new RGFSGST(++b, BFD.address).colData);
            BFD.bodyColsList.Add(new RGFFIIGSTRate(++b, BFD.address).colData);
            BFD.bodyColsList.Add(new RGFIGST(++b, BFD.address).colData);
            BFD.bodyColsList.Add(new CYRARELNet(++b, BFD.address).colData);

            BFD.bodyColsList.Add(new FENLATROBarcodes(++b, BFD.address).colData);
            BFD.bodyColsList.Add(new FENLATROSalesManId(++b, BFD.address, false).colData);

            BFD.bodyColsList.Add(new CYRARELLinkedVoucherNo(++b, BFD.address).colData);
            BFD.bodyColsList.Add(new CYRARELLinkedRNo(++b, BFD.address).colData);
            BFD.bodyColsList.Add(new CYRARELLinkedQty(++b, BFD.address).colData);
            // The storage bin is shown as a combo column, going by the data type string passed in.
            BFD.bodyColsList.Add(new RGFBStorageBin(++b, BFD.address, FDataTypes.Combo.ToString(),true).colData);
            BFD.bodyColsList.Add(new FENLATRONarration(++b, BFD.address).colData);
            // GetExQty is always the last body column, so its position is one more than whatever b
            // reached after the optional columns.
            BFD.bodyColsList.Add(GetExQty(++b, BFD.address));
            // The grid is registered only after all its columns are in bodyColsList.
            _configData.BfdList.Add(BFD);
            #endregion

            // ApplyConfiguration returns the configuration that is kept, for the current role ID.
            // Everything rendered below uses this returned object, so the lists built above must
            // be complete before this call.
            _configData = new FApplyScreenConfigHelper().ApplyConfiguration(this.FMData, FI_SessionLib.Constants.LoginUserSession._userConfigRoleId, _configData);
            // The design's screen functionality is rebuilt only for non-user transactions.
            // Otherwise screenFunctionalityList keeps its earlier contents, and any list carried
            // in _configData is appended to it either way.
            if(!FMData.UserTransaction)
            {
                screenFunctionalityList = new RGFSIDesign(this,FMData).Functionality(_configData);
            }
            if(_configData.screenFunctionalityList!=null)
            {
                screenFunctionalityList.AddRange(_configData.screenFunctionalityList);
            }
             // The shortcut list is loaded before any panel is built, so it is already in the
             // session when the panels and grid are created.
             AssignSingaporeShortCutsList();
            // Each header panel is turned into a visual only when GetHeaderDesignNew returns one.
            // If it returns null, that area of uc stays empty and gets no DataContext.
            var barcodeGrid = _dh.GetHeaderDesignNew(H1, _configData);
            if (barcodeGrid != null)
            {
                uc.barcodePanel.Children.Add(barcodeGrid);
                // All header areas bind to the same _configData._headerData, so a value changed in
                // one panel is seen by every other panel bound to that column.
                uc.barcodePanel.DataContext = _configData._headerData;
                barcodeGrid.Style = GroupBoxStyle("Moccasin");
            }
            var interfaceGrid = _dh.GetHeaderDesignNew(H4, _configData);
            if (interfaceGrid != null)
            {
                uc.interfacegrid.Children.Add(interfaceGrid);
                uc.interfacegrid.DataContext = _configData._headerData;
                interfaceGrid.Style = GroupBoxStyle("LightGreen");
            }
            var lastbillgrid = _dh.GetHeaderDesignNew(H5, _configData);
            if (lastbillgrid != null)
            {
                uc.lastbillgrid.Children.Add(lastbillgrid);
                uc.lastbillgrid.DataContext = _configData._headerData;
                lastbillgrid.Style = GroupBoxStyle("Khaki");
            }
            var roundoffgrid = _dh.GetHeaderDesignNew(H13, _configData);

            if (roundoffgrid != null)
            {
                // The style is set here before the grid is added to its parent, while the other
                // panels set it after. Either way the group box is styled with the named colour.
                roundoffgrid.Style = GroupBoxStyle("Khaki");
                uc.roundoffgrid.Children.Add(roundoffgrid);
                uc.roundoffgrid.DataContext = _configData._headerData;
            }
            // The description returned by H1Cols is rendered into headerGrid.
            var gridVisibilityHeader = _dh.GetHeaderDesignNew(H7, _configData);
            if (gridVisibilityHeader != null)
            {
                uc.headerGrid.Children.Add(gridVisibilityHeader);
                uc.headerGrid.DataContext = _configData._headerData;
                gridVisibilityHeader.Style = GroupBoxStyle("Moccasin");
            }
            // The description returned by H7Cols is rendered into headerHideGrid.
            var headerHideHeader = _dh.GetHeaderDesignNew(H8, _configData);
            if (headerHideHeader != null)
            {
                uc.headerHideGrid.Children.Add(headerHideHeader);
                uc.headerHideGrid.DataContext = _configData._headerData;
                headerHideHeader.Style = GroupBoxStyle("Moccasin");
            }
            // H3 is rendered into summaryHideGrid.
            var gridVisibilitySummary = _dh.GetHeaderDesignNew(H3, _configData);

            if (gridVisibilitySummary != null)
            {
                uc.summaryHideGrid.Children.Add(gridVisibilitySummary);
                uc.summaryHideGrid.DataContext = _configData._headerData;
                gridVisibilitySummary.Style = GroupBoxStyle("Moccasin");
            }
            // The view returned by BodyDetailsViewH8 is rendered into billvaluegrid.
            var headerHideViewSummary = _dh.GetHeaderDesignNew(BodyDetaileViews, _configData);

            if (headerHideViewSummary != null)
            {
                uc.billvaluegrid.Children.Add(headerHideViewSummary);
                uc.billvaluegrid.DataContext = _configData._headerData;
                headerHideViewSummary.Style = GroupBoxStyle("Moccasin");
            }
            // The body grid is built from BFD with the configured _configData. It is added without
            // a null check, unlike the header panels.
            var body = new FIAdvGridControl(this).GetDXGC(BFD, this, _configData);
            uc.bodyGrid.Children.Add(body);
        }
        
       

        /// <summary>
        /// Loads the Singapore shortcut keys for the retail POS into a session-wide list. This
        /// happens only when the option is enabled and the list has not already been loaded.
        /// </summary>
        public  void AssignSingaporeShortCutsList()
        {
            // A non-null session list means the shortcuts were already loaded, so the query runs
            // at most once per session while results exist.
            if (LoginUserSession.fiSIngaporeShortcutsList == null && LoginUserOptions.EnableSingaporeShortcutsInRetailPOS)
            {
                // Rows are read in ColumnName order, so the session list keeps that order.
                var query = @"Select ColumnName,IsAltKeyDown,IsCtrlKeyDown,KeyValue,TabName From dbo.FISingShortcutkeys order by ColumnName";
                var dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
                List<LandevelShortcutsData> list = new List<LandevelShortcutsData>();
                foreach(DataRow dr in dt.Rows)
                {
                    LandevelShortcutsData landevel = new LandevelShortcutsData();
                    landevel.ColumnName= dr["ColumnName"].ToString();
                    // The key flags must be stored as integer text. A value of "1" gives true and
                    // "0" gives false. Text that is not a number, including an empty value, makes
                    // Convert.ToInt32 throw a FormatException.
                    landevel.IsAltKeyDown = Convert.ToBoolean(Convert.ToInt32(dr["IsAltKeyDown"].ToString()));
                    landevel.IsCtrlKeyDown = Convert.ToBoolean(Convert.ToInt32(dr["IsCtrlKeyDown"].ToString()));
                    landevel.KeyValue = dr["KeyValue"].ToString();
                    landevel.TabName = dr["TabName"].ToString();
                    list.Add(landevel);
                }
                // The built list replaces the session value whole.
                LoginUserSession.fiSIngaporeShortcutsList = list;
                // An empty table leaves the session value null rather than an empty list. The null
                // check above then passes again, so the table is queried again on the next call.
                if(LoginUserSession.fiSIngaporeShortcutsList.Count==0)
                {
                    LoginUserSession.fiSIngaporeShortcutsList = null;
                }
            }
        }

        /// <summary>
        /// Restyles the label and value controls of a rendered header column, using the bill-value
        /// width of 130. Nothing happens if the column is not found, has no parent element yet, or
        /// its parent is not a StackPanel.
        /// </summary>
        private void AssignBillValueLabelColor(string columnName,string color)
        {
            // The column name must match exactly and is case-sensitive. If several columns share a
            // name, only the first one in the list is styled.
            var column = _configData.HeaderColsList.Where(x => x.ColumnName.Equals(columnName)).FirstOrDefault();
            if (column != null)
            {
                // ParentElement is null until the column has been placed in a visual. Calling this
                // earlier has no effect.
                if (column.ParentElement != null)
                {
                    StackPanel sp = column.ParentElement as StackPanel;
                    if(sp!=null)
                    {
                        SetBillValueSpColor(sp, color);
                    }
                }
            }
        }

        /// <summary>
        /// Styles the direct children of a column's StackPanel. Nested elements and controls that
        /// are neither TextBlock nor TextBox are left as they are.
        /// </summary>
        private void SetBillValueSpColor(StackPanel sp,string color)
        {
            if (sp.Children != null && sp.Children.Count > 0)
            {
                foreach (UIElement uiElement in sp.Children)
                {
                    TextBlock textBlock = uiElement as TextBlock;
                    if (textBlock != null)
                    {
                        // Labels always get the same bold 18-point dark green look at 130 by 30.
                        // The colour argument does not affect them.
                        textBlock.FontSize = 18;
                        textBlock.FontWeight = FontWeights.Bold;
                        textBlock.Width = 130;
                        textBlock.Height = 30;
                        textBlock.Foreground = (Brush)Brushes.DarkGreen;
                    }
                    else
                    {
                        TextBox textBox = uiElement as TextBox;
                        if (textBox != null)
                        {
                            // Only text boxes use the colour argument, through TextBoxStyle.
                            textBox.Style = this.TextBoxStyle(color);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same styling as SetBillValueSpColor, but labels get a width of 150. That matches the 150
        /// label width given to the refund column in the round-off panel.
        /// </summary>
        private void SetSplTenderSpColor(StackPanel sp, string color)
        {
            if (sp.Children != null && sp.Children.Count > 0)
            {
                foreach (UIElement uiElement in sp.Children)
                {
                    TextBlock textBlock = uiElement as TextBlock;
                    if (textBlock != null)
                    {
                        textBlock.FontSize = 18;
                        textBlock.FontWeight = FontWeights.Bold;
                        // The wider label is the only difference from the other two panel stylers.
                        textBlock.Width = 150;
                        textBlock.Height = 30;
                        textBlock.Foreground = (Brush)Brushes.DarkGreen;
                    }
                    else
                    {
                        TextBox textBox = uiElement as TextBox;
                        if (textBox != null)
                        {
                            textBox.Style = this.TextBoxStyle(color);
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Same lookup as AssignBillValueLabelColor, but it hands the panel to SetSpColor. That
        /// method gives labels a width of 100, matching the 100-wide labels in the scan panel.
        /// </summary>
        private void AssignLabelColor(string columnName, string color)
        {
            var column = _configData.HeaderColsList.Where(x => x.ColumnName.Equals(columnName)).FirstOrDefault();
            if(column!=null)
            {
                if (column.ParentElement != null)
                {
                    StackPanel sp = column.ParentElement as StackPanel;
                    if(sp!=null)
                    {
                        SetSpColor(sp, color);
                    }
                }
            }
        }

        /// <summary>
        /// Styles a column's StackPanel in the same way as the other two stylers. Labels get a
        /// fixed width of 100, and text boxes get the style for the colour given.
        /// </summary>
        private void SetSpColor(StackPanel sp,string color)
        {
            if(sp.Children!=null && sp.Children.Count>0)
            {
                foreach(UIElement uiElement in sp.Children)
                {
                    TextBlock textBlock = uiElement as TextBlock;
                    if(textBlock!=null)
                    {
                        textBlock.FontSize = 18;
                        textBlock.FontWeight = FontWeights.Bold;
                        // This 100 width is what sets this method apart from the 130 and 150
                        // versions above.
                        textBlock.Width = 100;
                        textBlock.Height = 30;
                        textBlock.Foreground = (Brush)Brushes.DarkGreen;
                    }
                    else
                    {
                        TextBox textBox = uiElement as TextBox;
                        if(textBox!=null)
                        {
                            textBox.Style = this.TextBoxStyle(color);
                        }
                    }
                }
            }
        }


    }
}
