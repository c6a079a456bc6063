/*
 * A dialog lists duplicate barcodes in a body grid. The constructor builds the header from the
 * duplicate-barcode design, applies the role's screen configuration and wraps the grid in an
 * OK/Close window. It then sizes the window and rebuilds the body grid from the same design and
 * configuration. When the window loads, focus moves to the first body row. The configure and
 * restore buttons both return the default design.
 */
using System.Windows;

using CalroVio.Enums;
using FI_MessageLib.Default;
using FI_SessionLib.Constants;
using FI_TransDesigner.CustomControls;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;

namespace BelveRel.ERPTransactions
{
    public class ERPSRDuplicateBarcodesUC : LandevelBaseTrans, IFSubWindowConfig
    {
        private LandevelTransDesigner _dh;


        public CustomWindow cwin;

        public LandevelTransProcess _oth;
        private FIDevExpHelper _dexph;
        private CustomGrid mainGrid;

        public ERPSRDuplicateBarcodesUC()
        {
            _dh = new LandevelTransDesigner(this);
            // The design is built first and the role configuration is applied on top of it, so the
            // user's saved layout wins over the defaults.
            _configData = new ERPDuplicateBarcodeDesign().GetERPDuplicateBarcodeCols();

            mainGrid = _dh.GetHeaderDesignProcess(_configData);
            _configData = new FApplyScreenConfigHelper().ApplyConfiguration((int)FOtherTabs.DuplicateBarcodes,
                LoginUserSession._userConfigRoleId, _configData);
            cwin = new CustomWindow(mainGrid, "OK", "Close", @"Duplicate Barcodes Window", false, this);
            cwin.Loaded += cwin_Loaded;

            // Sizing runs after configuration, so a saved height or width is used. Only values
            // left at 0 fall back to 400 by 1000.
            _configData = SetWindowHeightWidth(_configData);
            cwin.Height = _configData.WindowHeight;
            cwin.Width = _configData.WindowWidth;
            AssignDynamicBody();
        }

        void cwin_Loaded(object sender, RoutedEventArgs e)
        {
            // Focus is set on Loaded because the grid only exists on screen once the window has
            // loaded.
            var bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
            _dexph.AssignGridControlRowFocusByIndex(bfd, 0);
        }

        FTransFeaturesData SetWindowHeightWidth(FTransFeaturesData configdata)
        {
            if (configdata.WindowHeight == 0)
            {
                configdata.WindowHeight = 400;
            }

            if (configdata.WindowWidth == 0)
            {
                configdata.WindowWidth = 1000;
            }

            return configdata;
        }

        private void AssignDynamicBody()
        {
            var bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
            // The existing body grid is removed and BfdList cleared before the body design is
            // rebuilt, so the grid is not added twice. The configuration is then applied again to
            // the new body columns.
            mainGrid = _dexph.RemoveDevBodyGrid(bfd.DevExpGC, mainGrid);
            _configData.BfdList.Clear();
            //Tabs Columns
            new ERPDuplicateBarcodeDesign().GetDuplicateBarcodesBFD(_configData);
            _configData = new FApplyScreenConfigHelper().ApplyConfiguration((int)FOtherTabs.DuplicateBarcodes,
                LoginUserSession._userConfigRoleId, _configData);
            mainGrid = _dh.BodyDesignProcess(_configData, mainGrid);
        }

        #region Configuration button Events

        public void GetConfigData(object sender)
        {
            // The saved configuration applies the next time the window opens. This window stays
            // open, since the calling screen fills it and takes the picked row from it.
            new FConfigHelper().AssignSubWindowConfiguration(FOtherTabs.DuplicateBarcodes, _configData, this);
        }

        /// <summary>
        /// Both the configure and restore buttons return a fresh default design, so restoring
        /// discards saved column settings.
        /// </summary>
        public override FTransFeaturesData GetTransConfigBtnClick(object sender)
        {
            return new ERPDuplicateBarcodeDesign().GetERPDuplicateBarcodeCols();
        }

        public override FTransFeaturesData GetTransConfigRestoreClick(object sender)
        {
            return new ERPDuplicateBarcodeDesign().GetERPDuplicateBarcodeCols();
        }

        #endregion
    }
}
