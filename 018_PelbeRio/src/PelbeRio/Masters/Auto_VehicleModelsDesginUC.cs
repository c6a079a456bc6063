/*
 * Builds the system-defined layout for the vehicle models master by appending to the configuration
 * it is given: one General header tab and four grid tabs, for rates, taxes, colors and service
 * schedule. The context menu passed to the constructor is stored and handed to each grid's Delete
 * entry, so it should be supplied before GetSystemDefinedColumns runs. Each section creates its
 * layout object, fills columns whose positions count up from 1, and then adds the layout to the
 * matching list. The object passed in is also the return value.
 */
using CalroVio.Enums;
using ZenviRex.Controls;
using ZenviRex.Helpers;
using ZenviRex.MastersData;
using PelbeRio.ShowRoom.SRHelper;
using System.Windows;
using System.Windows.Controls;

namespace PelbeRio.Masters
{
    public struct Auto_VehicleModelsDesginUC
    {
        /// <summary>
        /// Shared by every grid's Delete entry; a default-constructed struct leaves it null.
        /// </summary>
        private IFContextMenu _icontextMenu;
        public Auto_VehicleModelsDesginUC(IFContextMenu contextMenu)
        {
            _icontextMenu = contextMenu;
        }

        /// <summary>
        /// Adds to the lists rather than replacing them, so calling this twice on the same
        /// configData duplicates every column and tab.
        /// </summary>
        public FMstFeaturesData GetSystemDefinedColumns(FMstFeaturesData configData, int masterTypeId)
        {
            #region Header Tab

            MstHFD tab0 = new MstHFD(0);
            tab0.RowDefinitions = 0;
            tab0.address = FTabs.Tab0.ToString();
            tab0.TabItemName = "General";
            tab0.SPMargin = new Thickness(5);
            tab0.WPOrientation = Orientation.Vertical;
            // Pre-increment makes the first position 1: the name is 1, the parent group 2 and the
            // tandem axle 13. Every header column takes tab0.address, which ties it to this tab.
            int position = 0;
            configData.HeaderColsList.Add(new FIMstName(++position, tab0.address).colData);
            // The parent-group column is the only one here that also receives the caller's
            // masterTypeId.
            configData.HeaderColsList.Add(new FIMstParentGroup(++position, tab0.address, masterTypeId).colData);
            configData.HeaderColsList.Add(new FIMstCode(++position, tab0.address).colData);
            configData.HeaderColsList.Add(new FIMstDescription(++position, tab0.address).colData);
            configData.HeaderColsList.Add(new AutoSR_HSN(++position, tab0.address).colData);
            configData.HeaderColsList.Add(new AutoMst_ChassisPrefix(++position, tab0.address).colData);
            configData.HeaderColsList.Add(new AutoMst_HPriceListId(++position, tab0.address).colData);
            configData.HeaderColsList.Add(new AutoMst_UnladenWeight(++position, tab0.address).colData);
            configData.HeaderColsList.Add(new AutoMst_BodyType(++position, tab0.address).colData);
            configData.HeaderColsList.Add(new AutoMst_FrontA(++position, tab0.address).colData);
            configData.HeaderColsList.Add(new AutoMst_RearA(++position, tab0.address).colData);
            configData.HeaderColsList.Add(new AutoMst_OtherAxle(++position, tab0.address).colData);
            configData.HeaderColsList.Add(new AutoMst_TandemAxle(++position, tab0.address).colData);

            // The tab is registered after its columns, and those columns live in the shared
            // HeaderColsList rather than in the tab object.
            configData.HfdList.Add(tab0);

            #endregion Header Tab

            #region Rates

            // Each grid gets one row and one column definition, a Delete context entry and
            // RequiredDefaultRow 1. Its columns go into its own bodyColsList, unlike header
            // columns.
            MstBFD bfd0 = new MstBFD(0);
            bfd0.RowDefinitions = 1;
            bfd0.ColumnDefinitions = 1;
            bfd0.TabName = "Rates";
            bfd0.address = FTabs.Tab16.ToString();
            bfd0._customMenuItemsList.Add(new CustomSettings()
            {
                Header = "Delete",
                _ifContextmenu = _icontextMenu
            });
            bfd0.RequiredDefaultRow = 1;
            // Position restarts at 0 for each grid, so the grid's columns are numbered from 1
            // within that grid.
            position = 0;
            bfd0.bodyColsList.Add(new AutoMst_EffectiveFrom(++position, bfd0.address).colData);
            bfd0.bodyColsList.Add(new AutoMst_BPriceListId(++position, bfd0.address).colData);
            bfd0.bodyColsList.Add(new AutoMst_Rate(++position, bfd0.address).colData);
            bfd0.bodyColsList.Add(new AutoMst_DiscountRate(++position, bfd0.address).colData);

            // Grids enter BfdList in the order Rates, Taxes, Colors and Service Schedule, with
            // addresses Tab16 to Tab19.
            configData.BfdList.Add(bfd0);

            #endregion Rates

            #region Taxes

            MstBFD bfd1 = new MstBFD(0);
            bfd1.RowDefinitions = 1;
            bfd1.ColumnDefinitions = 1;
            bfd1.TabName = "Taxes";
            bfd1.address = FTabs.Tab17.ToString();
            bfd1._customMenuItemsList.Add(new CustomSettings()
            {
                Header = "Delete",
                _ifContextmenu = _icontextMenu
            });
            bfd1.RequiredDefaultRow = 1;
            position = 0;
            bfd1.bodyColsList.Add(new AutoMst_TaxEffectiveFrom(++position, bfd1.address).colData);
            bfd1.bodyColsList.Add(new AutoMst_TaxClassId(++position, bfd1.address).colData);
            bfd1.bodyColsList.Add(new AutoMst_TaxRateId(++position, bfd1.address).colData);

            configData.BfdList.Add(bfd1);

            #endregion Taxes

            #region Colors

            MstBFD bfd2 = new MstBFD(0);
            bfd2.RowDefinitions = 1;
            bfd2.ColumnDefinitions = 1;
            bfd2.TabName = "Colors";
            bfd2.address = FTabs.Tab18.ToString();
            bfd2._customMenuItemsList.Add(new CustomSettings()
            {
                Header = "Delete",
                _ifContextmenu = _icontextMenu
            });
            bfd2.RequiredDefaultRow = 1;
            position = 0;
            bfd2.bodyColsList.Add(new AutoMst_ColorId(++position, bfd2.address).colData);

            configData.BfdList.Add(bfd2);

            #endregion Colors

            #region Service Schedule

            MstBFD bfd3 = new MstBFD(0);
            bfd3.RowDefinitions = 1;
            bfd3.ColumnDefinitions = 1;
            bfd3.TabName = "Service Schedule";
            bfd3.address = FTabs.Tab19.ToString();
            bfd3._customMenuItemsList.Add(new CustomSettings()
            {
                Header = "Delete",
                _ifContextmenu = _icontextMenu
            });
            bfd3.RequiredDefaultRow = 1;
            position = 0;
            // The service schedule grid has a single column, built by AutoMst_Servicename.
            bfd3.bodyColsList.Add(new AutoMst_Servicename(++position, bfd3.address).colData);

            configData.BfdList.Add(bfd3);

            #endregion Service Schedule

            // Returns the same instance that was passed in, now extended.
            return configData;
        }
    }
}
