/*
 * Builds the fixed layout and posting rules for a point-of-sale sales invoice screen.
 * GetSystemDefinedColumns fills the given FTransFeaturesData with row heights and column widths,
 * five header groups (buttons, products, collection, billing and the main header) and one body
 * grid of product columns. It adds ZRA columns only when the ZRA helper checks pass, and a
 * product-creation column only when the session is not offline. Functionality then reads the same
 * configData and, for each group list that is not empty, produces screen-level rules: account
 * balance pop-ups and header ledger postings for the header, and a stock deduction for the body.
 * Call GetSystemDefinedColumns first, because Functionality takes its header address from
 * HfdList[0].
 */
using SyvoDex.Transactions;
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.Enums;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace FI_Acc_TouchLib.Transactions
{
    /// <summary>
    /// Keeps no state besides the context-menu target and the ZRA helper, and only
    /// GetSystemDefinedColumns reads either of them.
    /// </summary>
    public class SIDesign
    {
        #region Private Fields
        /// <summary>
        /// Its ZRASmartInvoiceValidation result gates the tax-rate body column and the
        /// smart-invoice, party TIN, payment-method and receipt header columns. Its
        /// IntegrationTypeValidation result gates the exchange-rate columns.
        /// </summary>
        private ZRAHelper _zraHelp;
        /// <summary>
        /// Receiver handed to both body context-menu items. It can be null; see the constructor.
        /// </summary>
        IFContextMenu _icontextMenu;
        #endregion
        public SIDesign(object obj)
        {
            // The as cast gives null instead of throwing when obj does not implement
            // IFContextMenu, and that null is then passed to both body menu items.
            _icontextMenu = obj as IFContextMenu;
        }
        /// <summary>
        /// Adds to the lists already in configData rather than replacing them, and returns the same
        /// object. Header columns get positions that restart at 1 in each group, because the +=
        /// expression yields the new counter value. Body columns take the current list count, so
        /// they start at 0. Header groups go into HfdList only at the end, in the order Buttons,
        /// Products, Collection, Billing, Header.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            // Overwrites any view setting configData already carried with "POS".
            configData.DefaultVS = "POS";
            #region HFD
            // Each design entry sets either a row height or a column width, never both. Rows 0 to
            // 2 get heights of 25, 45 and 30.
            configData.DesignList.Add(new TransConfigDesignData { Row = (int)Value.Row0, RowHeight = 25 }); //Header design
            configData.DesignList.Add(new TransConfigDesignData { Row = (int)Value.Row1, RowHeight = 45 }); //Products design
            configData.DesignList.Add(new TransConfigDesignData { Row = (int)Value.Row2, RowHeight = 30 }); //Buttons design
            // The three column widths, 29 + 31 + 40, add up to 100.
            configData.DesignList.Add(new TransConfigDesignData { Col = (int)Value.Col0, ColWidth = 29 }); //POS Product design (for POS)
            configData.DesignList.Add(new TransConfigDesignData { Col = (int)Value.Col1, ColWidth = 31 }); //Column1 design (for POS)
            configData.DesignList.Add(new TransConfigDesignData { Col = (int)Value.Col2, ColWidth = 40 }); //Column2 design (for POS)
            //HEADER TAB
            HFD hFooterDesignData = new HFD(0);
            // The Products group sits at tab address H1 and spans two columns, with RowDefinitions
            // and ColumnDefinitions both 0. Popup, validation and group box are all turned off for
            // it.
            hFooterDesignData.GBName = "Products";
            hFooterDesignData.address = FTabs.H1.ToString();
            hFooterDesignData.RequiredPopup = false;
            hFooterDesignData.RequiredValidation = false;
            hFooterDesignData.GBRequired = false;
            hFooterDesignData.RowDefinitions = 0;
            hFooterDesignData.ColumnDefinitions = 0;
            hFooterDesignData.ColSpan = 2;
            // One counter serves the four Products columns. Each hColCont1 += 1 yields the new
            // value, so the columns get positions 1, 2, 3 and 4 in the order they are added.
            int hColCont1 = 0;
            configData.HeaderColsList.Add(new AccProductCode(hColCont1 += 1, hFooterDesignData.address).colData);
            configData.HeaderColsList.Add(new AccERPCodeAdd(hColCont1 += 1, hFooterDesignData.address).colData);
            // The column data is held in a variable so that Enter-key handling can be turned off
            // before it is added at position 3.
            var headerProductData = new FHeaderProduct(hColCont1 += 1, hFooterDesignData.address).colData;  //For POS Products
            headerProductData.DisableEnterKey = true; //For POS
            configData.HeaderColsList.Add(headerProductData);
            configData.HeaderColsList.Add(new AccERPAdd(hColCont1 += 1, hFooterDesignData.address).colData);//For POS
            //BUTTONS TAB
            HFD hButtonsDesignData = new HFD(0);
            // The Buttons group lives at H0. It is the first group added to HfdList at the end, so
            // it becomes HfdList[0] when the list started empty, and Functionality uses its
            // address for the header rules.
            hButtonsDesignData.address = FTabs.H0.ToString(); 
            hButtonsDesignData.RowDefinitions = 0; 
            hButtonsDesignData.ColumnDefinitions = 2;
            hButtonsDesignData.GBName = "Buttons";
            hButtonsDesignData.GBRequired = false;
            hButtonsDesignData.RequiredPopup = false;
            // The seven button columns take positions 1 to 7 in the order listed. Inserting a
            // column in the middle shifts every later position.
            int hColCont3 = 0;
            configData.HeaderColsList.Add(new AccERPItems(hColCont3 += 1, hButtonsDesignData.address).colData);
            configData.HeaderColsList.Add(new AccERPTender(hColCont3 += 1, hButtonsDesignData.address).colData);           
            configData.HeaderColsList.Add(new AccCustomerCreation(hColCont3 += 1, hButtonsDesignData.address).colData);
            //Adding DelRows BUTTON FOR POS in header footer..
            configData.HeaderColsList.Add(new AccERPDelRows(hColCont3 += 1, hButtonsDesignData.address).colData);
            //Adding Card Payment BUTTON FOR POS in header footer..
            configData.HeaderColsList.Add(new AccERPCardbtn(hColCont3 += 1, hButtonsDesignData.address).colData);
            configData.HeaderColsList.Add(new AccERPCombo(hColCont3 += 1, hButtonsDesignData.address).colData);            
            configData.HeaderColsList.Add(new FI_PartyCreation(hColCont3 += 1, hButtonsDesignData.address).colData);//party creation
            #endregion
            #region BFD
            // The single body grid has one row definition, a RequiredFooter value of 1, and the
            // Body tab address, which Functionality also uses for its stock rule.
            BFD bFooterDesignData = new BFD(1); //Bottom Fragment Designing part            
            bFooterDesignData.TabName = "Products";
            bFooterDesignData.RequiredFooter = 1;
            bFooterDesignData.address = FTabs.Body.ToString();

            // Both menu items receive the same context-menu target, which may be null, and the
            // same body address. Only the second item gets an explicit Header text.
            CustomMenuItem deleteMenuItem = new CustomMenuItem(_icontextMenu, "Delete");
            deleteMenuItem.address = bFooterDesignData.address;
            CustomMenuItem deleteInvalidRowsMenuItem = new CustomMenuItem(_icontextMenu, "DeleteInvalidRows");
            deleteInvalidRowsMenuItem.address = bFooterDesignData.address;
            deleteInvalidRowsMenuItem.Header = "Delete Invalid Rows";
            // The array fixes the menu order: Delete first, then Delete Invalid Rows.
            bFooterDesignData._menuItemsList = new CustomMenuItem[]
            {
                deleteMenuItem,
                deleteInvalidRowsMenuItem
            };
            bFooterDesignData.RowDefinitions = 1;
            bFooterDesignData.ColumnDefinitions = 0;
            bFooterDesignData.ColSpan = 2;            
            // Body columns use bodyColsList.Count() as their index, so the product column is 0
            // when the list started empty. If the ZRA check passes, the tax-rate column becomes 1
            // and Qty becomes 2. If it fails, Qty is 1 and every later column moves down by one.
            bFooterDesignData.bodyColsList.Add(new AccERPProduct(bFooterDesignData.bodyColsList.Count(), bFooterDesignData.address).colData);//For POS
            #region ZRA Sales
            // The same check runs again in four later places, and each call decides one group of
            // ZRA columns on its own.
            if (_zraHelp.ZRASmartInvoiceValidation())
            {
                bFooterDesignData.bodyColsList.Add(new AccTaxRateCode(bFooterDesignData.bodyColsList.Count(), bFooterDesignData.address).colData);//For POS
            }
            #endregion
            // From here, the order of the adds is the column order of the grid: quantity, rate,
            // gross, MRP, discount rate and discount, GMD and AV, the CGST, SGST and IGST rate and
            // value pairs, net, narration, and the Delt column last.
            bFooterDesignData.bodyColsList.Add(new AccERPQty(bFooterDesignData.bodyColsList.Count(), bFooterDesignData.address).colData);//For POS
            bFooterDesignData.bodyColsList.Add(new AccERPRate(bFooterDesignData.bodyColsList.Count(), bFooterDesignData.address).colData);//For POS
            bFooterDesignData.bodyColsList.Add(new AccERPGross(bFooterDesignData.bodyColsList.Count(), bFooterDesignData.address).colData);//For POS
            bFooterDesignData.bodyColsList.Add(new AccERPMRP(bFooterDesignData.bodyColsList.Count(), bFooterDesignData.address).colData);//For POS
            bFooterDesignData.bodyColsList.Add(new AccERPDiscRate(bFooterDesignData.bodyColsList.Count(), bFooterDesignData.address).colData);//For POS
            bFooterDesignData.bodyColsList.Add(new AccERPDisc(bFooterDesignData.bodyColsList.Count(), bFooterDesignData.address).colData);//For POS
            bFooterDesignData.bodyColsList.Add(new AccERPGMD(bFooterDesignData.bodyColsList.Count(), bFooterDesignData.address).colData);//For POS
            bFooterDesignData.bodyColsList.Add(new AccERPAV(bFooterDesignData.bodyColsList.Count(), bFooterDesignData.address).colData);//For POS
            bFooterDesignData.bodyColsList.Add(new AccERPCGSTRate(bFooterDesignData.bodyColsList.Count(), bFooterDesignData.address).colData);//For POS
            bFooterDesignData.bodyColsList.Add(new AccERPCGST(bFooterDesignData.bodyColsList.Count(), bFooterDesignData.address).colData);//For POS
            bFooterDesignData.bodyColsList.Add(new AccERPSGSTRate(bFooterDesignData.bodyColsList.Count(), bFooterDesignData.address).colData);//For POS
            bFooterDesignData.bodyColsList.Add(new AccERPSGST(bFooterDesignData.bodyColsList.Count(), bFooterDesignData.address).colData);//For POS
            bFooterDesignData.bodyColsList.Add(new AccERPIGSTRate(bFooterDesignData.bodyColsList.Count(), bFooterDesignData.address).colData);//For POS
            bFooterDesignData.bodyColsList.Add(new AccERPIGST(bFooterDesignData.bodyColsList.Count(), bFooterDesignData.address).colData);//For POS
            bFooterDesignData.bodyColsList.Add(new AccERPNet(bFooterDesignData.bodyColsList.Count(), bFooterDesignData.address).colData);//For POS
            bFooterDesignData.bodyColsList.Add(new AccERPNarration(bFooterDesignData.bodyColsList.Count(), bFooterDesignData.address).colData);//For POS
            bFooterDesignData.bodyColsList.Add(new AccERPDelt(bFooterDesignData.bodyColsList.Count(), bFooterDesignData.address).colData);//For POS
            // The body group is registered in BfdList immediately, unlike the header groups, which
            // wait until all their columns exist.
            configData.BfdList.Add(bFooterDesignData);
            // The Collection group at H2 has two row definitions and holds the payment columns.
            // Its counter places eight fixed columns at positions 1 to 8, then the optional ZRA
            // and product-creation columns after them.
            HFD hPosTransCollectionDesignData = new HFD(0);
            hPosTransCollectionDesignData.RowDefinitions = 2; //No of Rows
            hPosTransCollectionDesignData.ColumnDefinitions = 0;
            hPosTransCollectionDesignData.RequiredPopup = false;
            hPosTransCollectionDesignData.GBRequired = false;
            hPosTransCollectionDesignData.GBName = "Collection";
            hPosTransCollectionDesignData.address = FTabs.H2.ToString();
            // Worked example: with the ZRA check passing and the session online, the ZRA columns
            // take positions 9, 10 and 11 and product creation takes 12. With ZRA off and the
            // session online, product creation takes 9.
            int hColCont2 = 0;
            configData.HeaderColsList.Add(new AccInclusive(hColCont2 += 1, hPosTransCollectionDesignData.address).colData);//For POS
            configData.HeaderColsList.Add(new AccByCard(hColCont2 += 1, hPosTransCollectionDesignData.address).colData);//For POS
            configData.HeaderColsList.Add(new AccByUPI(hColCont2 += 1, hPosTransCollectionDesignData.address).colData);//For POS
            configData.HeaderColsList.Add(new AccByUPI2(hColCont2 += 1, hPosTransCollectionDesignData.address).colData);//For POS
            configData.HeaderColsList.Add(new AccERPCash(hColCont2 += 1, hPosTransCollectionDesignData.address).colData);//For POS
            configData.HeaderColsList.Add(new AccERPCard(hColCont2 += 1, hPosTransCollectionDesignData.address).colData);//For POS
            configData.HeaderColsList.Add(new AccERPUPI(hColCont2 += 1, hPosTransCollectionDesignData.address).colData);//For POS
            configData.HeaderColsList.Add(new AccERPUPI2(hColCont2 += 1, hPosTransCollectionDesignData.address).colData);//For POS
            #region ZRA Smart Invoice
            if (_zraHelp.ZRASmartInvoiceValidation())
            {
                configData.HeaderColsList.Add(new AccERPIsZRASmartInvoice(hColCont2 += 1, hPosTransCollectionDesignData.address).colData);//For POS
                var headerUploadDirectSmartInvoice = new AccERPUploadDirectSmartInvoice(hColCont2 += 1, hPosTransCollectionDesignData.address).colData;
                // Both ZRA option columns start with CommonMst Name "1". The flag column added
                // just before them gets no preset.
                headerUploadDirectSmartInvoice.CommonMst = new CommonMstData { Name = "1" };
                configData.HeaderColsList.Add(headerUploadDirectSmartInvoice);//For POS
                var headerColDisableSmartInvoicePrompt = new AccERPDisableSmartInvoicePrompt(hColCont2 += 1, hPosTransCollectionDesignData.address).colData;
                headerColDisableSmartInvoicePrompt.CommonMst = new CommonMstData { Name = "1" };
                configData.HeaderColsList.Add(headerColDisableSmartInvoicePrompt);//For POS
            }
            #endregion
            // String == compares ordinally and is case-sensitive, so only the exact value
            // "Offline" leaves out the product-creation column. "offline" or null would still add
            // it.
            if (LoginUserSession._dataBaseMode != "Offline")
            {
                configData.HeaderColsList.Add(new FI_ProductCreation(hColCont2 += 1, hPosTransCollectionDesignData.address).colData); // Product create                 
            }
            // The Billing group at H3 sets no GBName and places twelve columns at positions 1 to
            // 12, with no conditional entries.
            HFD hPosTransBillingDesignData = new HFD(0);
            hPosTransBillingDesignData.RowDefinitions = 2; //No of Rows
            hPosTransBillingDesignData.ColumnDefinitions = 1;
            hPosTransBillingDesignData.RequiredPopup = false;
            hPosTransBillingDesignData.GBRequired = false;
            hPosTransBillingDesignData.address = FTabs.H3.ToString();
            int hColCont4 = 0;
            // Bill discount rate comes before bill discount, and the value before round-off comes
            // before round-off type and round-off. Bill value, refund and balance follow, then the
            // four FINP columns.
            configData.HeaderColsList.Add(new AccERPBillDiscRate(hColCont4 += 1, hPosTransBillingDesignData.address).colData);//For POS
            configData.HeaderColsList.Add(new AccERPBillDisc(hColCont4 += 1, hPosTransBillingDesignData.address).colData);//For POS
            configData.HeaderColsList.Add(new FIBVBfrRoundoff(hColCont4 += 1, hPosTransBillingDesignData.address).colData);//For POS
            configData.HeaderColsList.Add(new FIRoundoffType(hColCont4 += 1, hPosTransBillingDesignData.address).colData);//For POS
            configData.HeaderColsList.Add(new FIRoundoff(hColCont4 += 1, hPosTransBillingDesignData.address).colData);//For POS
            configData.HeaderColsList.Add(new FIBillValue(hColCont4 += 1, hPosTransBillingDesignData.address).colData);//For POS
            configData.HeaderColsList.Add(new AccERPRefund(hColCont4 += 1, hPosTransBillingDesignData.address).colData);//For POS
            configData.HeaderColsList.Add(new AccERPBalance(hColCont4 += 1, hPosTransBillingDesignData.address).colData);//For POS
            configData.HeaderColsList.Add(new FINPAV(hColCont4 += 1, hPosTransBillingDesignData.address).colData);//For POS
            configData.HeaderColsList.Add(new FINPCGST(hColCont4 += 1, hPosTransBillingDesignData.address).colData);//For POS
            configData.HeaderColsList.Add(new FINPSGST(hColCont4 += 1, hPosTransBillingDesignData.address).colData);//For POS
            configData.HeaderColsList.Add(new FINPIGST(hColCont4 += 1, hPosTransBillingDesignData.address).colData);//For POS
            // The main Header group has the most conditional entries, so the positions of its
            // later columns depend on the ZRA checks.
            HFD hHeaderDesignData = new HFD(0);
            hHeaderDesignData.GBName = "Header";
            hHeaderDesignData.RequiredPopup = false;
            hHeaderDesignData.GBRequired = false;
            hHeaderDesignData.RowDefinitions = 2;  //No of Rows
            hHeaderDesignData.ColumnDefinitions = 2;
            hHeaderDesignData.address = FTabs.Header.ToString();
            // Date, time and branch take positions 1 to 3 in every case.
            int hColCount = 0;
            configData.HeaderColsList.Add(new FIDate(hColCount += 1, hHeaderDesignData.address).colData);
            configData.HeaderColsList.Add(new FITime(hColCount += 1, hHeaderDesignData.address).colData);
            configData.HeaderColsList.Add(new AccBranch(hColCount += 1, hHeaderDesignData.address).colData);
            #region ZRA ExchangeRate
            if (_zraHelp.IntegrationTypeValidation())
            {
                // The helper receives the Header address and the current counter value, which is 3
                // here, and returns finished columns that are appended as a block.
                configData.HeaderColsList.AddRange(_zraHelp.AddExchangeRateMultiCurColumns(hHeaderDesignData.address,
                    hColCount));
            }
            #endregion
            // Location and storage bin come next, then the party account, which is built with the
            // LedgerItems group and two true flags.
            configData.HeaderColsList.Add(new AccLocation(hColCount += 1, hHeaderDesignData.address).colData);//For POS
            configData.HeaderColsList.Add(new AccStorageBin(hColCount += 1, hHeaderDesignData.address).colData);//For POS
            configData.HeaderColsList.Add(new AccAccount(hColCount += 1, hHeaderDesignData.address, true, Convert.ToInt32(MstTypeGroups.LedgerItems), true).colData);//For POS
            // The party address, mobile, email and GST columns follow the party account, ending at
            // position 11.
            configData.HeaderColsList.Add(new FI_PartyAdd1(hColCount += 1, hHeaderDesignData.address).colData);
            configData.HeaderColsList.Add(new FI_PartyAdd2(hColCount += 1, hHeaderDesignData.address).colData);
            configData.HeaderColsList.Add(new FI_PartyMobile(hColCount += 1, hHeaderDesignData.address).colData);
            configData.HeaderColsList.Add(new FI_PartyEmail(hColCount += 1, hHeaderDesignData.address).colData);
            configData.HeaderColsList.Add(new FI_PartyGST(hColCount += 1, hHeaderDesignData.address).colData);
            #region ZRA Smart Invoice
            if (_zraHelp.ZRASmartInvoiceValidation())
            {
                // Party TIN and branch id are added only when the smart-invoice check passes,
                // taking positions 12 and 13.
                var headerColPartyTin = new FI_PartyTIN(hColCount += 1, hHeaderDesignData.address).colData;
                configData.HeaderColsList.Add(headerColPartyTin);
                configData.HeaderColsList.Add(new FI_PartyBranchId(hColCount += 1, hHeaderDesignData.address).colData);
            }
            #endregion
            // The contra account is labelled "Sales A/C" and limited to the Income group. It takes
            // position 14 with the TIN and branch columns present and 12 without them.
            configData.HeaderColsList.Add(new FIContraAccount(hColCount += 1, hHeaderDesignData.address, true, "Sales A/C", Convert.ToInt32(MstTypeGroups.Income)).colData);//For POS
            // The three tax output accounts, the bill discount account and the round-off account
            // follow in a fixed order.
            configData.HeaderColsList.Add(new FICGSTOutAccount(hColCount += 1, hHeaderDesignData.address).colData);//For POS
            configData.HeaderColsList.Add(new FISGSTOutAccount(hColCount += 1, hHeaderDesignData.address).colData);//For POS
            configData.HeaderColsList.Add(new FIIGSTOutAccount(hColCount += 1, hHeaderDesignData.address).colData);//For POS
            configData.HeaderColsList.Add(new AccBillDiscAccount(hColCount += 1, hHeaderDesignData.address).colData);//For POS
            configData.HeaderColsList.Add(new FIRoundoffAccount(hColCount += 1, hHeaderDesignData.address).colData);//For POS
            // Cash, card and both UPI account columns come in the same order as their payment
            // columns in the Collection group.
            configData.HeaderColsList.Add(new AccERPCashAccount(hColCount += 1, hHeaderDesignData.address).colData);//For POS
            configData.HeaderColsList.Add(new AccERPCardAccount(hColCount += 1, hHeaderDesignData.address).colData);//For POS
            configData.HeaderColsList.Add(new AccERPUPIAccount(hColCount += 1, hHeaderDesignData.address).colData);//For POS
            configData.HeaderColsList.Add(new AccERPUPIAccount2(hColCount += 1, hHeaderDesignData.address).colData);//For POS
            configData.HeaderColsList.Add(new AccTaxClass(hColCount += 1, hHeaderDesignData.address).colData);//For POS
            configData.HeaderColsList.Add(new AccPriceList(hColCount += 1, hHeaderDesignData.address).colData);//For POS
            #region ZRA Smart Invoice
            if (_zraHelp.ZRASmartInvoiceValidation())
            {
                // The payment method column, when added, sits between the price list and the
                // discount structure.
                configData.HeaderColsList.Add(new AccPaymentMethod(hColCount += 1, hHeaderDesignData.address).colData);
            }
            #endregion
            // Discount structure and the customer columns come after the optional payment method.
            configData.HeaderColsList.Add(new AccERPDiscStructure(hColCount += 1, hHeaderDesignData.address).colData);//For POS
            configData.HeaderColsList.Add(new AccERPCustomerId(hColCount += 1, hHeaderDesignData.address).colData);//For POS
            configData.HeaderColsList.Add(new AccERPCustName(hColCount += 1, hHeaderDesignData.address).colData);//For POS
            configData.HeaderColsList.Add(new AccERPCustMobileNo(hColCount += 1, hHeaderDesignData.address).colData);//For POS
            #region ZRA Smart Invoice datas
            if (_zraHelp.ZRASmartInvoiceValidation())
            {
                // The eight ZRA receipt columns are appended last, so turning them on leaves every
                // earlier position in this group unchanged.
                configData.HeaderColsList.Add(new ZRARcptNo(hColCount += 1, hHeaderDesignData.address).colData);
                configData.HeaderColsList.Add(new ZRAInvoiceNo(hColCount += 1, hHeaderDesignData.address).colData);
                configData.HeaderColsList.Add(new ZRAIntrlData(hColCount += 1, hHeaderDesignData.address).colData);
                configData.HeaderColsList.Add(new ZRARcptSign(hColCount += 1, hHeaderDesignData.address).colData);
                configData.HeaderColsList.Add(new ZRAVsdcRcptPbctDate(hColCount += 1, hHeaderDesignData.address).colData);
                configData.HeaderColsList.Add(new ZRASdcId(hColCount += 1, hHeaderDesignData.address).colData);
                configData.HeaderColsList.Add(new ZRAMRCNo(hColCount += 1, hHeaderDesignData.address).colData);
                configData.HeaderColsList.Add(new ZRAQRCodeUrl(hColCount += 1, hHeaderDesignData.address).colData);
            }
            #endregion
            #endregion
            // Header groups are registered only now, after all their columns exist, and in this
            // order. Functionality relies on index 0 of HfdList.
            configData.HfdList.Add(hButtonsDesignData);
            configData.HfdList.Add(hFooterDesignData);
            configData.HfdList.Add(hPosTransCollectionDesignData);//For POS
            configData.HfdList.Add(hPosTransBillingDesignData);//For POS
            configData.HfdList.Add(hHeaderDesignData);//For POS            
            // Returns the same instance that was passed in, now carrying the added rows, columns
            // and groups.
            return configData;
        }

        //To define particular table search(Eg:Account Pending Table- when selecting account particular account exists or not)
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            // Returns at most two entries: one for the header rules when HfdList has any groups,
            // and one for the body stock rule when BfdList has any. If both lists are empty, the
            // result is an empty list.
            List<ScreenLevelFunctionalityData> screenLevelFunctionalityDataList = new List<ScreenLevelFunctionalityData>();

            #region HFD functionality and BFD functionality
            // Only the count is tested. The entries themselves are not read, apart from the
            // address of the first one.
            if (configData.HfdList.Count() > 0)
            {
                #region HFD             
                // All header pendings and ledger postings go into this single entry, whose address
                // is taken from HfdList[0].
                ScreenLevelFunctionalityData sFunData = new ScreenLevelFunctionalityData(0);
                // The two pending rules share branch, base account, key and shown value. They
                // differ only in the condition on CB: equal to "0" gives a GenericInfo type, and
                // not equal to "0" gives a GenericWarning, so the two conditions are complementary
                // for any CB.
                TransPendingsData sLevelPendingData52 = new TransPendingsData(0);
                sLevelPendingData52.PendingBranch = FCols.BranchId.ToString();
                sLevelPendingData52.PendingBase = FCols.AccountId.ToString();
                sLevelPendingData52.Key = FCols.CB.ToString();
                sLevelPendingData52.Condition = FConditions._0_Equal_To.ToString();
                sLevelPendingData52.ConditionValue = "0";
                sLevelPendingData52.PendingValue = FCols.Balance.ToString();
                // The enum value is stored as an int, not as its name, unlike the column fields
                // above it.
                sLevelPendingData52.PendingType = Convert.ToInt32(PendingType.GenericInfo);
                sFunData.address = configData.HfdList[0].address;
                sFunData._screenLevelPendingsList.Add(sLevelPendingData52); //single account pending pop up
                TransPendingsData sLevelPendingData53 = new TransPendingsData(0);
                sLevelPendingData53.PendingBranch = FCols.BranchId.ToString();
                sLevelPendingData53.PendingBase = FCols.AccountId.ToString();
                sLevelPendingData53.Key = FCols.CB.ToString();
                sLevelPendingData53.Condition = FConditions._1_Not_Equal_To.ToString();
                sLevelPendingData53.ConditionValue = "0";
                sLevelPendingData53.PendingValue = FCols.Balance.ToString();
                sLevelPendingData53.PendingType = Convert.ToInt32(PendingType.GenericWarning);
                sFunData.address = configData.HfdList[0].address;
                sFunData._screenLevelPendingsList.Add(sLevelPendingData53); //single account pending pop up
                //Add related tab ledgers
                FTransLedgerData sLevelLedgerData23_1 = new FTransLedgerData(0);
                // Every field here holds a column name as text, not an amount. In each ledger
                // entry, the Key column and the amount column are the same column.
                sLevelLedgerData23_1.Key = FCols.Cash.ToString();
                sLevelLedgerData23_1.Date = FCols.Date.ToString();
                sLevelLedgerData23_1.BranchId = FCols.BranchId.ToString();
                sLevelLedgerData23_1.AccountId = FCols.AccountId.ToString();
                sLevelLedgerData23_1.ContraAccountId = AccERPColNames.CashAccId.ToString();
                sLevelLedgerData23_1.PryContraAccId = FCols.CashAccId.ToString();
                // The four payment entries set Credit. Refund, round-off, AV and the three tax
                // entries set Debit, and bill discount sets Credit.
                sLevelLedgerData23_1.Credit = FCols.Cash.ToString();
                sLevelLedgerData23_1.TabId = LedgerTabIds.AccERPHPCash.ToString(); //For header cash                                      
                
                sFunData._screenLevelLedgerList.Add(sLevelLedgerData23_1); //Ledger functionality
                
                // Card uses the card account column for both the contra and the primary contra.
                FTransLedgerData sLevelLedgerData23_2 = new FTransLedgerData(0);
                sLevelLedgerData23_2.Key = FCols.Card.ToString();
                sLevelLedgerData23_2.Date = FCols.Date.ToString();
                sLevelLedgerData23_2.BranchId = FCols.BranchId.ToString();
                sLevelLedgerData23_2.AccountId = FCols.AccountId.ToString();
                sLevelLedgerData23_2.ContraAccountId = FCols.CardAccId.ToString();
                sLevelLedgerData23_2.PryContraAccId = FCols.CardAccId.ToString();
                sLevelLedgerData23_2.Credit = FCols.Card.ToString();
                sLevelLedgerData23_2.TabId = LedgerTabIds.AccERPHPCard.ToString(); //For header Card
                sFunData._screenLevelLedgerList.Add(sLevelLedgerData23_2); //Ledger functionality

                // The two UPI entries differ only in key, amount column, account column and tab
                // id, so each UPI payment column produces its own posting.
                FTransLedgerData sLevelLedgerData24_1 = new FTransLedgerData(0);
                sLevelLedgerData24_1.Key = FCols.UPI.ToString();
                sLevelLedgerData24_1.Date = FCols.Date.ToString();
                sLevelLedgerData24_1.BranchId = FCols.BranchId.ToString();
                sLevelLedgerData24_1.AccountId = FCols.AccountId.ToString();
                sLevelLedgerData24_1.ContraAccountId = AccERPColNames.UPIAccId.ToString();
                sLevelLedgerData24_1.PryContraAccId= AccERPColNames.UPIAccId.ToString();
                sLevelLedgerData24_1.Credit = FCols.UPI.ToString();
                sLevelLedgerData24_1.TabId = LedgerTabIds.AccERPHPCard1.ToString(); //For header UPI
                sFunData._screenLevelLedgerList.Add(sLevelLedgerData24_1); 

                FTransLedgerData sLevelLedgerData24_2 = new FTransLedgerData(0);
                sLevelLedgerData24_2.Key = FCols.UPI2.ToString();
                sLevelLedgerData24_2.Date = FCols.Date.ToString();
                sLevelLedgerData24_2.BranchId = FCols.BranchId.ToString();
                sLevelLedgerData24_2.AccountId = FCols.AccountId.ToString();
                sLevelLedgerData24_2.ContraAccountId = AccERPColNames.UPIAccId2.ToString();
                sLevelLedgerData24_2.PryContraAccId = AccERPColNames.UPIAccId2.ToString();
                sLevelLedgerData24_2.Credit = FCols.UPI2.ToString();
                sLevelLedgerData24_2.TabId = LedgerTabIds.AccERPHPNewUPI.ToString(); //For header UPI
                sFunData._screenLevelLedgerList.Add(sLevelLedgerData24_2);

                // Refund is the only payment-side entry that sets Debit, and it uses the cash
                // account column for both contra fields.
                FTransLedgerData sLevelLedgerData26_3 = new FTransLedgerData(0);
                sLevelLedgerData26_3.Key = FCols.Refund.ToString();
                sLevelLedgerData26_3.Date = FCols.Date.ToString();
                sLevelLedgerData26_3.BranchId = FCols.BranchId.ToString();
                sLevelLedgerData26_3.AccountId = FCols.AccountId.ToString();
                sLevelLedgerData26_3.ContraAccountId = AccERPColNames.CashAccId.ToString();
                sLevelLedgerData26_3.PryContraAccId = AccERPColNames.CashAccId.ToString();
                sLevelLedgerData26_3.Debit = FCols.Refund.ToString();
                sLevelLedgerData26_3.TabId = LedgerTabIds.AccERPHPRoundOff.ToString(); //For header round off
                sFunData._screenLevelLedgerList.Add(sLevelLedgerData26_3);

                // Round-off posts against the round-off account column, while its primary contra
                // is the sales contra column.
                FTransLedgerData sLevelLedgerData27 = new FTransLedgerData(0);
                sLevelLedgerData27.Key = FCols.Roundoff.ToString();
                sLevelLedgerData27.Date = FCols.Date.ToString();
                sLevelLedgerData27.BranchId = FCols.BranchId.ToString();
                sLevelLedgerData27.AccountId = FCols.AccountId.ToString();
                sLevelLedgerData27.ContraAccountId = FCols.RoundOffAcCaption.ToString();
                // The tax entries record the contra account (ContraAccountId) as the primary contra, while the
                // actual contra is the tax output account. The CGST entry on ContraAccountId is the exception.
                sLevelLedgerData27.PryContraAccId = FCols.ContraAccountId.ToString();
                sLevelLedgerData27.Debit = FCols.Roundoff.ToString();
                sLevelLedgerData27.TabId = LedgerTabIds.TaxHContra.ToString(); //For tax value
                sFunData._screenLevelLedgerList.Add(sLevelLedgerData27); //Ledger functionality

                // Bill discount and AV both use ContraAccountId for the contra and the primary
                // contra. Bill discount sets Credit and AV sets Debit.
                FTransLedgerData sLevelLedgerData28 = new FTransLedgerData(0);
                sLevelLedgerData28.Key = AccERPColNames.BillDisc.ToString();
                sLevelLedgerData28.Date = FCols.Date.ToString();
                sLevelLedgerData28.BranchId = FCols.BranchId.ToString();
                sLevelLedgerData28.AccountId = FCols.AccountId.ToString();
                sLevelLedgerData28.ContraAccountId = FCols.ContraAccountId.ToString();
                sLevelLedgerData28.PryContraAccId = FCols.ContraAccountId.ToString();
                sLevelLedgerData28.Credit = AccERPColNames.BillDisc.ToString();
                sLevelLedgerData28.TabId = LedgerTabIds.AccERPHPBillDisc.ToString(); //For header BillDisc value
                sFunData._screenLevelLedgerList.Add(sLevelLedgerData28);

                FTransLedgerData sLevelLedgerData29 = new FTransLedgerData(0);
                sLevelLedgerData29.Key = FCols.AV.ToString();
                sLevelLedgerData29.Date = FCols.Date.ToString();
                sLevelLedgerData29.BranchId = FCols.BranchId.ToString();
                sLevelLedgerData29.AccountId = FCols.AccountId.ToString();
                sLevelLedgerData29.ContraAccountId = FCols.ContraAccountId.ToString(); 
                sLevelLedgerData29.PryContraAccId = FCols.ContraAccountId.ToString(); 
                sLevelLedgerData29.Debit = FCols.AV.ToString();
                sLevelLedgerData29.TabId = LedgerTabIds.AccERPHPCGST.ToString(); //For header CGST value
                sFunData._screenLevelLedgerList.Add(sLevelLedgerData29);

                // Each tax value posts to its own tax account column, with the sales contra as
                // primary contra. Adding another tax type means adding one more entry of this
                // shape with its own key, account column and tab id.
                FTransLedgerData sLevelLedgerData30 = new FTransLedgerData(0);
                sLevelLedgerData30.Key = FCols.CGST.ToString();
                sLevelLedgerData30.Date = FCols.Date.ToString();
                sLevelLedgerData30.BranchId = FCols.BranchId.ToString();
                sLevelLedgerData30.AccountId = FCols.AccountId.ToString();
                sLevelLedgerData30.ContraAccountId = FCols.CGST_IN_ACCOUNT.ToString();
                sLevelLedgerData30.PryContraAccId = FCols.ContraAccountId.ToString();
                sLevelLedgerData30.Debit = FCols.CGST.ToString();
                sLevelLedgerData30.TabId = LedgerTabIds.AccERPHPCGSTValue.ToString(); //For header CGST value
                sFunData._screenLevelLedgerList.Add(sLevelLedgerData30);

                FTransLedgerData sLevelLedgerData31 = new FTransLedgerData(0);
                sLevelLedgerData31.Key = FCols.SGST.ToString();
                sLevelLedgerData31.Date = FCols.Date.ToString();
                sLevelLedgerData31.BranchId = FCols.BranchId.ToString();
                sLevelLedgerData31.AccountId = FCols.AccountId.ToString();
                sLevelLedgerData31.ContraAccountId = FCols.SGST_IN_ACCOUNT.ToString();
                sLevelLedgerData31.PryContraAccId = FCols.ContraAccountId.ToString();
                sLevelLedgerData31.Debit = FCols.SGST.ToString();
                sLevelLedgerData31.TabId = LedgerTabIds.AccERPHPSGSTValue.ToString(); //For header SGST value
                sFunData._screenLevelLedgerList.Add(sLevelLedgerData31);

                FTransLedgerData sLevelLedgerData32 = new FTransLedgerData(0);
                sLevelLedgerData32.Key = FCols.IGST.ToString();
                sLevelLedgerData32.Date = FCols.Date.ToString();
                sLevelLedgerData32.BranchId = FCols.BranchId.ToString();
                sLevelLedgerData32.AccountId = FCols.AccountId.ToString();
                sLevelLedgerData32.ContraAccountId = FCols.IGST_IN_ACCOUNT.ToString();
                sLevelLedgerData32.PryContraAccId = FCols.ContraAccountId.ToString();
                sLevelLedgerData32.Debit = FCols.IGST.ToString();
                sLevelLedgerData32.TabId = LedgerTabIds.AccERPHPIGSTValue.ToString(); //For header IGST value
                sFunData._screenLevelLedgerList.Add(sLevelLedgerData32);

                // The entry is added only after both pendings and all eleven ledger entries have
                // been attached.
                screenLevelFunctionalityDataList.Add(sFunData);
                #endregion                
            }

            // Only the count is checked here. The address comes directly from FTabs.Body rather
            // than from the list, which matches the body group built earlier.
            if (configData.BfdList.Count() > 0)
            {
                #region BFD
                ScreenLevelFunctionalityData sFunDataStock = new ScreenLevelFunctionalityData(0);
                sFunDataStock.address = FTabs.Body.ToString();
                #region Stock Ledger functionality
                // A single stock ledger rule for the body grid.
                FTransStockLedgerData hFLedgerData1 = new FTransStockLedgerData(0);
                // Stock is only deducted for rows whose pending type id contains the sales invoice
                // pending type, compared as text. Because the check is "contains", any pending type
                // id that includes that number as a substring also matches.
                hFLedgerData1.ConditionName = FCols.PendingTypeId.ToString();
                hFLedgerData1.Condition = FConditions._3_Contains_.ToString();
                // The value compared is the numeric value of PendingType.SalesInvoice written as
                // text.
                hFLedgerData1.ConditionValue = Convert.ToInt32(PendingType.SalesInvoice).ToString();
                // Qty is both the key and the output quantity, so the sold quantity
                // is deducted by product and bin at the row rate.
                hFLedgerData1.Key = FCols.Qty.ToString();
                // Product, quantity and rate are all read from the Body tab. A column moved to
                // another tab would need its TabName changed here as well.
                hFLedgerData1.BarcodeId = FCols.Product.ToString();
                hFLedgerData1.BarcodeIdTabName = FTabs.Body.ToString();
                hFLedgerData1.OutputQty = FCols.Qty.ToString();
                hFLedgerData1.OutputQtyTabName = FTabs.Body.ToString();
                hFLedgerData1.TabId = StockLedgerTabIds.AccERPBillDC.ToString();
                hFLedgerData1.Rate = FCols.Rate.ToString();
                hFLedgerData1.RateTabName = FTabs.Body.ToString();
                sFunDataStock.address = FTabs.Body.ToString();
                // BinId names the StorageBin column but sets no tab name, unlike the three columns
                // above it.
                hFLedgerData1.BinId = FCols.StorageBin.ToString();
                sFunDataStock._screenLevelStockLedgerList.Add(hFLedgerData1);
                #endregion

                // The stock entry is the second item when the header entry exists, and the only
                // item otherwise.
                screenLevelFunctionalityDataList.Add(sFunDataStock);
                #endregion                
            }
            #endregion
            return screenLevelFunctionalityDataList;
        }
    }    
}
