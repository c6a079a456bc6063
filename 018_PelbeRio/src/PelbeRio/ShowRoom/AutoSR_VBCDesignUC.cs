/*
 * Builds the layout for a vehicle transaction screen. GetSystemDefinedColumns takes a features
 * object from the caller, sets its default voucher series and grid sizing, and appends header
 * groups, a body tab and their column definitions before returning the same object. Columns from
 * all three header groups go into one HeaderColsList and differ by the address each column is
 * created with. Body columns are kept on the body tab object itself. Each column gets a running
 * position number that restarts for each group, and Functionality returns an empty list.
 */
using PelbeRio.ShowRoom.SRHelper;
using PelbeRio.Transactions;
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System.Collections.Generic;
using System.Linq;

namespace PelbeRio.ShowRoom
{
    public class AutoSR_VBCDesignUC
    {
        /// <summary>
        /// Context-menu target given to the body tab's Delete and Delete Invalid Rows items; set
        /// once in the constructor.
        /// </summary>
        private IFContextMenu _icontextMenu;
        public AutoSR_VBCDesignUC(object obj, LandevelMenuItemData fmData)
        {
            // The as cast leaves the field null when obj does not implement IFContextMenu, and
            // that null is then what both menu items receive.
            this._icontextMenu = obj as IFContextMenu;
        }

        #region Header and Body Columns

        /// <summary>
        /// Changes and returns the configData passed in, so calling it twice on one object appends
        /// every group and column a second time. menuItemId only decides whether the financial
        /// account column stays required.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData, int menuItemId)
        {
            configData.DefaultVS = AutoSR_VoucherSeries.VBC.ToString();

            // Rows 0 to 3 and columns 0 and 1 of the screen grid get fixed heights and widths; the
            // body tab later spans both columns through ColSpan = 2.
            configData.DesignList.Add(new TransConfigDesignData() { Row = 0, RowHeight = 30 });
            configData.DesignList.Add(new TransConfigDesignData() { Row = 1, RowHeight = 10 });
            configData.DesignList.Add(new TransConfigDesignData() { Row = 2, RowHeight = 10 });
            configData.DesignList.Add(new TransConfigDesignData() { Row = 3, RowHeight = 60 });
            configData.DesignList.Add(new TransConfigDesignData() { Col = 0, ColWidth = 75 });
            configData.DesignList.Add(new TransConfigDesignData() { Col = 1, ColWidth = 25 });

            configData.HeaderLabelWidth = 90;
            //Header
            HFD _hfd = new HFD(0); _hfd.GBName = "Header"; _hfd.RowDefinitions = 0; _hfd.address = FTabs.Header.ToString();
            // Pre-incremented, so the first header column gets position 1 and each later one the
            // next number; inserting a column here shifts the position of every column after it.
            int i = 0;
            configData.HeaderColsList.Add(new AutoSR_Date(++i, _hfd.address).colData);
            configData.HeaderColsList.Add(new AutoSR_BranchId(++i, _hfd.address).colData);
            configData.HeaderColsList.Add(new AutoSR_LocationId(++i, _hfd.address).colData);
            configData.HeaderColsList.Add(new AutoSR_BinId(++i, _hfd.address).colData);

            var colData = new FIAccount(++i, _hfd.address, true, (int)MstTypeGroups.Financial).colData;
            colData.Width = 410;
            // For the VehicleOB menu item the account column stays on screen but is no longer
            // required; for any other menu item it keeps the required setting it was created with.
            if (menuItemId.Equals((int)MenuItemId.VehicleOB))
            {
                colData.IsRequired = false;
            }
            configData.HeaderColsList.Add(colData);

            configData.HeaderColsList.Add(new FIContraAccount(++i, _hfd.address, true, "Vehicle Sales A/C", (int)MstTypeGroups.Income).colData);
            configData.HeaderColsList.Add(new FICGSTOutAccount(++i, _hfd.address).colData);
            configData.HeaderColsList.Add(new FISGSTOutAccount(++i, _hfd.address).colData);
            configData.HeaderColsList.Add(new FIIGSTOutAccount(++i, _hfd.address).colData);
            configData.HeaderColsList.Add(new FICessOutAccount(++i, _hfd.address).colData);
            configData.HeaderColsList.Add(new AutoBillDiscAccount(++i, _hfd.address).colData);
            configData.HeaderColsList.Add(new FIRoundoffAccount(++i, _hfd.address).colData);

            configData.HeaderColsList.Add(new FIVoucherType(++i, _hfd.address).colData);
            var TaxClassData = new FITaxClass(++i, _hfd.address).colData;
            configData.HeaderColsList.Add(TaxClassData);

            configData.HeaderColsList.Add(new AutoSR_PriceListId(++i, _hfd.address).colData);
            configData.HeaderColsList.Add(new FIExecutive(++i, _hfd.address).colData);
            configData.HeaderColsList.Add(new FCopyVNo(++i, _hfd.address).colData);
            configData.HeaderColsList.Add(new FCopyVNoFill(++i, _hfd.address).colData);
            configData.HeaderColsList.Add(new AutoSR_Reason(++i, _hfd.address).colData);
            configData.HeaderColsList.Add(new AutoSR_Comments(++i, _hfd.address).colData);
            var refBillNoData = new FIRefBillNo(++i, _hfd.address).colData;
            configData.HeaderColsList.Add(refBillNoData);
            var refBillDateData = new FIRefBillDate(++i, _hfd.address).colData;
            configData.HeaderColsList.Add(refBillDateData);
            var RemrksData = new FIRemarks(++i, _hfd.address).colData;
            configData.HeaderColsList.Add(RemrksData);
            // The Header group is registered after all its columns are added; those columns carry
            // the Header address passed to each constructor.
            configData.HfdList.Add(_hfd);

            //Collection
            HFD _hfd1 = new HFD(0);
            _hfd1.RowDefinitions = 0;
            _hfd1.ColumnDefinitions = 1;
            _hfd1.GBName = "Collection";
            _hfd1.address = FTabs.H0.ToString();
            // Numbering restarts at 1 for the Collection group, so its columns are numbered apart
            // from the Header group even though both sit in HeaderColsList.
            i = 0;
            configData.HeaderColsList.Add(new FIBVBfrRoundoff(++i, _hfd1.address).colData);
            configData.HeaderColsList.Add(new FIRoundoffType(++i, _hfd1.address).colData);
            configData.HeaderColsList.Add(new FIRoundoff(++i, _hfd1.address).colData);
            configData.HeaderColsList.Add(new FIBillValue(++i, _hfd1.address).colData);
            var balanceData = new AutoSr_Balance(++i, _hfd1.address).colData;
            balanceData.Width = 150;
            configData.HeaderColsList.Add(balanceData);
            configData.HfdList.Add(_hfd1);

            //Product
            HFD _hfd2 = new HFD(0);
            // The Product group gets only an address and no columns here.
            _hfd2.address = FTabs.H1.ToString();
            configData.HfdList.Add(_hfd2);

            //Vehicle Model
            BFD _bfd = new BFD(1);
            _bfd.TabName = "Vehicle Models";
            _bfd.RequiredFooter = 1;
            _bfd.address = FTabs.Body.ToString();
            // Both context-menu items are tagged with the body address and become the tab's only
            // menu items; the second one also gets a visible header text.
            var deleteMenuItem = new CustomMenuItem(_icontextMenu, FContextMenuCommands.Delete.ToString());
            deleteMenuItem.address = _bfd.address;
            var deleteInvalidRowsItem = new CustomMenuItem(_icontextMenu, FContextMenuCommands.DeleteInvalidRows.ToString()) { Header = "Delete Invalid Rows" };
            deleteInvalidRowsItem.address = _bfd.address;
            _bfd._menuItemsList = new CustomMenuItem[] { deleteMenuItem, deleteInvalidRowsItem };
            _bfd.RowDefinitions = 3;
            _bfd.ColSpan = 2;
            // Body columns use their own counter, starting at 1.
            int j = 0;
            _bfd.bodyColsList.Add(new AutoSR_VehicleModelId(++j, _bfd.address).colData);
            _bfd.bodyColsList.Add(new AutoSR_ColorId(++j, _bfd.address).colData);
            _bfd.bodyColsList.Add(new AutoSR_VehicleTypeId(++j, _bfd.address).colData);
            _bfd.bodyColsList.Add(new FPendingVNo(++j, _bfd.address).colData);
            _bfd.bodyColsList.Add(new FPendingQty(++j, _bfd.address).colData);
            _bfd.bodyColsList.Add(new FPendingVNoDate(_bfd.bodyColsList.Count(), _bfd.address).colData);
            _bfd.bodyColsList.Add(new FPendingRefBillNo(_bfd.bodyColsList.Count(), _bfd.address).colData);
            _bfd.bodyColsList.Add(new FPendingRefBillDate(_bfd.bodyColsList.Count(), _bfd.address).colData);
            _bfd.bodyColsList.Add(new FPendingBalanceQty(++j, _bfd.address).colData);
            _bfd.bodyColsList.Add(new FIProductHSN(++j, _bfd.address, false).colData);
            _bfd.bodyColsList.Add(new AutoSR_BQty(++j, _bfd.address).colData);
            _bfd.bodyColsList.Add(new AutoSR_Rate(++j, _bfd.address).colData);
            _bfd.bodyColsList.Add(new AutoSR_Gross(++j, _bfd.address).colData);
            _bfd.bodyColsList.Add(new AutoSR_DiscRate(++j, _bfd.address).colData);
            _bfd.bodyColsList.Add(new AutoSR_Disc(++j, _bfd.address).colData);
            _bfd.bodyColsList.Add(new AutoSR_GMD(++j, _bfd.address).colData);
            _bfd.bodyColsList.Add(new AutoSR_Av(++j, _bfd.address).colData);
            _bfd.bodyColsList.Add(new AutoSR_CGSTRate(++j, _bfd.address).colData);
            _bfd.bodyColsList.Add(new AutoSR_CGST(++j, _bfd.address).colData);
            _bfd.bodyColsList.Add(new AutoSR_SGSTRate(++j, _bfd.address).colData);
            _bfd.bodyColsList.Add(new AutoSR_SGST(++j, _bfd.address).colData);
            _bfd.bodyColsList.Add(new AutoSR_IGSTRate(++j, _bfd.address).colData);
            _bfd.bodyColsList.Add(new AutoSR_IGST(++j, _bfd.address).colData);
            _bfd.bodyColsList.Add(new AutoSR_CessRate(++j, _bfd.address).colData);
            _bfd.bodyColsList.Add(new AutoSR_Cess(++j, _bfd.address).colData);
            _bfd.bodyColsList.Add(new AutoSR_Net(++j, _bfd.address).colData);
            _bfd.bodyColsList.Add(new AutoSR_Narration(++j, _bfd.address).colData);
            configData.BfdList.Add(_bfd);

            (configData.HeaderColsList.Select((CalveRel.Constants.TransColumnPropertiesData x) => { x.LabelWidth = 100; return x; })).ToList();
            return configData;
        }
        #endregion
        /// <summary>
        /// Returns a new empty list; configData is not read.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            return new List<ScreenLevelFunctionalityData>();
        }
    }
}
