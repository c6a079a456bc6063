/*
 * Builds the layout description for a proforma-invoice style screen by filling a caller-supplied
 * FTransFeaturesData and handing back that same object. GetSystemDefinedColumns runs in a fixed
 * order. It sets the default VS code and the grid rows and columns. It then adds four header
 * groups (HFD), whose columns all go into the shared HeaderColsList, each built with its group's
 * tab address. Next come two body tabs (BFD), which keep their own column lists and context-menu
 * items. A final pass overrides the label width of every header column. Functionality hands back
 * an empty list, so this screen defines no ledger entries.
 */
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
namespace PelbeRio.Transactions
{
    /// <summary>
    /// Its only state is the context-menu reference captured at construction, which is reused for
    /// every menu item the body tabs create.
    /// </summary>
    public class Auto_JobcardProformaInvoiceDesignUC
    {
        /// <summary>
        /// Every CustomMenuItem built in GetSystemDefinedColumns is given this same reference, so
        /// all body-tab commands share one handler.
        /// </summary>
        private IFContextMenu _icontextMenu;

        public Auto_JobcardProformaInvoiceDesignUC(object obj)
        {
            // An as cast never throws: null, or an object of another type, leaves the field null
            // instead of failing construction.
            _icontextMenu = obj as IFContextMenu;
        }

        /// <summary>
        /// Appends to configData's existing lists rather than replacing them, so calling this twice
        /// on the same object adds every design row, group and column a second time; the object
        /// passed in is the one returned.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            //Don't write any code before this
            configData.DefaultVS = "JPI";
            #region Set Designs 
            // Four row entries (heights 30, 10, 10, 60) and two column entries (widths 75 and 25)
            // are added; the Products groups below set ColSpan 2, matching these two column
            // entries.
            configData.DesignList.Add(new TransConfigDesignData() { Row = 0, RowHeight = 30 }); //GridLength(30)  
            configData.DesignList.Add(new TransConfigDesignData() { Row = 1, RowHeight = 10 });
            configData.DesignList.Add(new TransConfigDesignData() { Row = 2, RowHeight = 10 }); //GridLength(10)
            configData.DesignList.Add(new TransConfigDesignData() { Row = 3, RowHeight = 60 }); //GridLength(60, GridUnitType.Star)
            configData.DesignList.Add(new TransConfigDesignData() { Col = 0, ColWidth = 75 });
            configData.DesignList.Add(new TransConfigDesignData() { Col = 1, ColWidth = 25 });
            // This is the screen-wide label width, but the pass at the end of the method sets each
            // header column's own LabelWidth to 100.
            configData.HeaderLabelWidth = 90;
            #endregion

            #region Header Column Js

            #region Header
            // The counter i is pre-incremented, so the Header group's sixteen columns are numbered
            // 1 to 16; each column is built with hfd0.address, the same string the group holds.
            var hfd0 = new HFD(0);
            hfd0.GBName = "Header";
            hfd0.RowDefinitions = 0;
            hfd0.address = FTabs.Header.ToString();

            int i = 0;
            configData.HeaderColsList.Add(new Auto_Date(++i, hfd0.address).colData);
            configData.HeaderColsList.Add(new Auto_BranchId(++i, hfd0.address, false).colData);
            configData.HeaderColsList.Add(new Auto_Location(++i, hfd0.address, false).colData);
            configData.HeaderColsList.Add(new Auto_StorageBin(++i, hfd0.address, false).colData);

            configData.HeaderColsList.Add(new FIRoundoffAccount(++i, hfd0.address).colData);
            configData.HeaderColsList.Add(new FIVoucherType(++i, hfd0.address).colData);
            configData.HeaderColsList.Add(new FIExecutive(++i, hfd0.address).colData);

            configData.HeaderColsList.Add(new AutoSr_VehicleId(++i, hfd0.address, false).colData);
            configData.HeaderColsList.Add(new AutoSr_VehiclemodelId(++i, hfd0.address).colData);
            configData.HeaderColsList.Add(new AutoSr_VehicleCustomerId(++i, hfd0.address).colData);
            // Width is changed on the returned column object before it is added, which is why the
            // tax class and the three reference/remarks fields are built into locals instead of
            // being added inline.
            var col = new FITaxClass(++i, hfd0.address).colData;
            col.Width = 200;
            configData.HeaderColsList.Add(col);
            configData.HeaderColsList.Add(new Auto_PriceList(++i, hfd0.address).colData);
            configData.HeaderColsList.Add(new AutoSr_ServiceExId(++i, hfd0.address).colData);
            var col2 = new FIRefBillNo(++i, hfd0.address).colData;
            col2.Width = 200;
            configData.HeaderColsList.Add(col2);
            var col3 = new FIRefBillDate(++i, hfd0.address).colData;
            col3.Width = 200;
            configData.HeaderColsList.Add(col3);
            var col4 = new FIRemarks(++i, hfd0.address).colData;
            col4.Width = 200;
            configData.HeaderColsList.Add(col4);
            // Each group is added to HfdList after its columns, so HfdList ends up in the order
            // Header, Collection, Products, Additional Info.
            configData.HfdList.Add(hfd0);
            #endregion Header 

            #region Collection
            // Collection is the one group here that sets ColumnDefinitions, and it uses the H0 tab
            // address.
            var hfd1 = new HFD(0);
            hfd1.RowDefinitions = 0;
            hfd1.ColumnDefinitions = 1;
            hfd1.GBName = "Collection";
            hfd1.address = FTabs.H0.ToString();

            // The eight columns from FIBVBfrRoundoff to AutoSr_Balance take their numbers from p,
            // so they are numbered 1 to 8.
            int p = 0;
            configData.HeaderColsList.Add(new Auto_CDCharges(++i, hfd1.address).colData);
            configData.HeaderColsList.Add(new Auto_CDDeductions(++i, hfd1.address).colData);
            configData.HeaderColsList.Add(new Auto_CDTotalCharges(++i, hfd1.address).colData);
            configData.HeaderColsList.Add(new FIBVBfrRoundoff(++p, hfd1.address).colData);
            configData.HeaderColsList.Add(new FIRoundoffType(++p, hfd1.address).colData);
            configData.HeaderColsList.Add(new FIRoundoff(++p, hfd1.address).colData);
            configData.HeaderColsList.Add(new Auto_ProductNet(++p, hfd1.address).colData);
            configData.HeaderColsList.Add(new Auto_labourCharges(++p, hfd1.address).colData);
            configData.HeaderColsList.Add(new FIBillValue(++p, hfd1.address).colData);
            configData.HeaderColsList.Add(new FITotalValue(++p, hfd1.address).colData);

            // Balance is widened to 150 instead of the 200 used for the header text fields.
            var col13 = new AutoSr_Balance(++p, hfd1.address).colData;
            col13.Width = 150;
            configData.HeaderColsList.Add(col13);
            configData.HfdList.Add(hfd1);
            #endregion Collection

            #region Products
            // Validation is switched off for this group only; Header, Collection and Additional
            // Info leave RequiredValidation at whatever HFD(0) sets. q numbers its four
            // product-entry columns 1 to 4.
            var hfd2 = new HFD(0);
            hfd2.GBName = "Products";
            hfd2.address = FTabs.H1.ToString();
            hfd2.RequiredValidation = false;
            hfd2.RowDefinitions = 2;
            hfd2.ColSpan = 2;

            int q = 0;
            configData.HeaderColsList.Add(new Auto_HeaderProduct(++q, hfd2.address).colData);
            configData.HeaderColsList.Add(new FHQty(++q, hfd2.address).colData);
            configData.HeaderColsList.Add(new FHeaderRate(++q, hfd2.address).colData);
            configData.HeaderColsList.Add(new Auto_ProductAdd(++q, hfd2.address).colData);
            configData.HfdList.Add(hfd2);
            #endregion Products

            #region Additional Info
            // Only the address is set, so GBName, row and span settings stay at HFD(0)'s values; r
            // numbers the first six columns 1 to 6.
            var hfd3 = new HFD(0);
            hfd3.address = FTabs.H2.ToString();
            int r = 0;
            configData.HeaderColsList.Add(new AutoSr_VehicleDetails(++r, hfd3.address).colData);
            configData.HeaderColsList.Add(new Auto_VehicleCreation(++r, hfd3.address).colData);
            configData.HeaderColsList.Add(new AutoSr_CustomerDetails(++r, hfd3.address).colData);
            configData.HeaderColsList.Add(new AutoSr_JobcardNoSearch(++r, hfd3.address).colData);
            configData.HeaderColsList.Add(new FIPay(++r, hfd3.address).colData);
            configData.HeaderColsList.Add(new FIInclusive(++r, hfd3.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIsEInvoice(++i, hfd3.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIsEWaybill(++i, hfd3.address).colData);
            configData.HeaderColsList.Add(new Auto_EWaybillDetails(++i, hfd3.address).colData);
            configData.HfdList.Add(hfd3);
            #endregion Additional Info

            #endregion Header Column Js

            #region Body column Js


            #region Products
            // The Products body tab uses FTabs.Body. Both of its menu items are stamped with
            // bfd0.address after construction. Only the second gets a custom Header, so Delete
            // keeps whatever caption CustomMenuItem gives it.
            var bfd0 = new BFD(1);
            bfd0.TabName = "Products";
            bfd0.RequiredFooter = 1;
            bfd0.address = FTabs.Body.ToString();
            var delete = new CustomMenuItem(_icontextMenu, "Delete");
            delete.address = bfd0.address;           
            var deleteInvalidRows = new CustomMenuItem(_icontextMenu, "DeleteInvalidRows");
            deleteInvalidRows.address = bfd0.address;
            deleteInvalidRows.Header = "Delete Invalid Rows";
            // The list is replaced with a new array, so whatever BFD(1) placed in _menuItemsList
            // is discarded.
            bfd0._menuItemsList = new CustomMenuItem[] { delete, deleteInvalidRows };
            bfd0.RowDefinitions = 3;
            bfd0.ColSpan = 2;
            // j numbers the 25 product columns 1 to 25, from Auto_Product to Auto_Narration,
            // because each ++j follows the previous one. Inserting a column mid-list shifts the
            // number of every column after it.
            int j = 0;
            bfd0.bodyColsList.Add(new Auto_Product(++j, bfd0.address).colData);            
            bfd0.bodyColsList.Add(new Auto_ProductBaseUnit(++j, bfd0.address).colData);
            bfd0.bodyColsList.Add(new FIProductCode(++j, bfd0.address).colData);
            bfd0.bodyColsList.Add(new Auto_ProductHSN(++j, bfd0.address).colData);
            bfd0.bodyColsList.Add(new Auto_ProductQty(++j, bfd0.address).colData);
            bfd0.bodyColsList.Add(new Auto_IssueTypeId(++j, bfd0.address).colData);
            bfd0.bodyColsList.Add(new Auto_ClaimId(++j, bfd0.address).colData);
            bfd0.bodyColsList.Add(new Auto_ProductsRate(++j, bfd0.address).colData);
            bfd0.bodyColsList.Add(new Auto_Gross(++j, bfd0.address).colData);
            bfd0.bodyColsList.Add(new Auto_ProductMRP(++j, bfd0.address).colData);
            bfd0.bodyColsList.Add(new FIMRPAmount(++j, bfd0.address).colData);
            bfd0.bodyColsList.Add(new Auto_ProDiscRate(++j, bfd0.address).colData);
            bfd0.bodyColsList.Add(new Auto_ProductDisc(++j, bfd0.address).colData);
            bfd0.bodyColsList.Add(new Auto_AddlDiscRate(++j, bfd0.address).colData);
            bfd0.bodyColsList.Add(new Auto_AddlDisc(++j, bfd0.address).colData);
            bfd0.bodyColsList.Add(new Auto_GMD(++j, bfd0.address).colData);
            bfd0.bodyColsList.Add(new Auto_ProductAV(++j, bfd0.address).colData);
            bfd0.bodyColsList.Add(new Auto_CGSTRate(++j, bfd0.address).colData);
            bfd0.bodyColsList.Add(new Auto_CGST(++j, bfd0.address).colData);
            bfd0.bodyColsList.Add(new Auto_SGSTRate(++j, bfd0.address).colData);
            bfd0.bodyColsList.Add(new Auto_SGST(++j, bfd0.address).colData);
            bfd0.bodyColsList.Add(new Auto_IGSTRate(++j, bfd0.address).colData);
            bfd0.bodyColsList.Add(new Auto_IGST(++j, bfd0.address).colData);
            bfd0.bodyColsList.Add(new Auto_Net(++j, bfd0.address).colData);
            bfd0.bodyColsList.Add(new Auto_Narration(++j, bfd0.address).colData);
            configData.BfdList.Add(bfd0);
            #endregion Products

            #region Labour
            // Labour uses FTabs.Body2. Unlike the Products tab, it sets RequiredDefaultRow = 1 and
            // offers only Delete in its menu.
            var bfd1 = new BFD(1);
            bfd1.TabName = "Labour";
            bfd1.RequiredFooter = 1;
            bfd1.RequiredDefaultRow = 1;
            bfd1.address = FTabs.Body2.ToString();
            var delete1 = new CustomMenuItem(_icontextMenu, "Delete");
            delete1.address = bfd1.address;
            bfd1._menuItemsList = new CustomMenuItem[] { delete1 };
            bfd1.RowDefinitions = 3;
            bfd1.ColSpan = 2;
            // k numbers the twelve labour columns 1 to 12.
            int k = 0;
            bfd1.bodyColsList.Add(new Auto_LabourProductId(++k, bfd1.address).colData);
            bfd1.bodyColsList.Add(new Auto_LabourIssueTypeId(++k, bfd1.address).colData);
            bfd1.bodyColsList.Add(new Auto_LabourAmount(++k, bfd1.address).colData);
            bfd1.bodyColsList.Add(new Auto_LproductsAV(++k, bfd1.address).colData);
            bfd1.bodyColsList.Add(new Auto_LabourCGSTRate(++k, bfd1.address).colData);
            bfd1.bodyColsList.Add(new Auto_LabourCGST(++k, bfd1.address).colData);
            bfd1.bodyColsList.Add(new Auto_LabourSGSTRate(++k, bfd1.address).colData);
            bfd1.bodyColsList.Add(new Auto_LabourSGST(++k, bfd1.address).colData);
            bfd1.bodyColsList.Add(new AutoLabour_IGSTRate(++k, bfd1.address).colData);
            bfd1.bodyColsList.Add(new Auto_labourIGST(++k, bfd1.address).colData);
            bfd1.bodyColsList.Add(new Auto_LabourNet(++k, bfd1.address).colData);
            bfd1.bodyColsList.Add(new Auto_LabourNarration(++k, bfd1.address).colData);
            configData.BfdList.Add(bfd1);
            #endregion Labour

            #endregion Body column Js


            // Select runs its lambda only when enumerated, so ToList is what applies LabelWidth =
            // 100 to every header column. The pass must stay after the last HeaderColsList.Add, or
            // columns added later keep their own width. Body columns are not touched.
            configData.HeaderColsList.Select(x => { x.LabelWidth = 100; return x; }).ToList();
            return configData;
        }

        /// <summary>
        /// Returns a new empty list on every call, because nothing is ever added to it whatever
        /// configData holds.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            List<ScreenLevelFunctionalityData> fTransLedgerList = new List<ScreenLevelFunctionalityData>();
            int hlcnt = configData.HfdList.Count();

            return fTransLedgerList;
        }
    }
}
