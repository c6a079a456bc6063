/*
 * Opens a window listing duplicate-barcode rows in a grid. The constructor designs a header from
 * an empty container and applies the saved screen configuration for the RGFSRDuplicateBarcodes tab
 * and the user's role. It then creates a CustomWindow, fills in default sizes, and rebuilds the
 * body grid from CYRARELDuplicateBarcodeDesign. The constructor does not show the window; callers
 * call cwin.ShowDialog, as GetConfigData does. That method reopens a fresh window with the same
 * arguments after a configuration change.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using FI_TransDesigner.Helpers;
using CalroVio.Enums;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using FI_TransDesigner.CustomControls;
using FI_MessageLib.Default;
using FI_SessionLib.Constants;
using CalveRel.Constants;
using FI_MessageLib.Helper;

namespace WelroLor.Transactions
{
    public class RGFSRDuplicateBarcodesUC : FusilBaseTrans, IFSubWindowConfig
    {
        #region private data

        private FusilTransDesigner _dh;
        public CustomWindow cwin;
        public FusilTransProcess _oth;
        private FIDevExpHelper _dexph;

        /// <summary>
        /// Branch, barcode and row are read only by GetConfigData, to build a replacement window
        /// with the same arguments.
        /// </summary>
        private long _branchId;
        private string _barcode;
        private CustomGrid mainGrid;
        private FTransDynamicData _rowData;
        #endregion


        /// <summary>
        /// Constructor for creating the Duplicate Barcodes Window
        /// </summary>
        /// <param name="branchId">Branch Id</param>
        /// <param name="barcode">Scanned Barcode</param>
        /// <param name="rowData">Row Data Object</param>
        public RGFSRDuplicateBarcodesUC(long branchId, string barcode, FTransDynamicData rowData)
        {
            _barcode = barcode;
            _branchId = branchId;
            _rowData = rowData;
            _dh = new FusilTransDesigner((object)this);
            _configData = new CYRARELDuplicateBarcodeDesign().GetCYRARELDuplicateBarcodeCols();
            mainGrid = _dh.GetHeaderDesignProcess(_configData);

            // The applied configuration replaces _configData. The window size and body grid below
            // are then derived from it.
            _configData = new FApplyScreenConfigHelper().ApplyConfiguration(Convert.ToInt32(FOtherTabs.RGFSRDuplicateBarcodes),
                LoginUserSession._userConfigRoleId, _configData);

            // Passing this as IFSubWindowConfig gives the window access to GetConfigData.
            cwin = new CustomWindow(mainGrid, "OK", "Close", 
                "Duplicate Barcodes Window", false, (IFSubWindowConfig)this);

            cwin.Loaded += cwin_Loaded;

            // Defaults are filled in before height and width are copied to the window, so neither
            // is ever set to 0.
            _configData = SetWindowHeightWidth(_configData);
            cwin.Height = _configData.WindowHeight;
            cwin.Width = _configData.WindowWidth;

            AssignDynamicBody(_configData);
        }
        private void cwin_Loaded(object sender, RoutedEventArgs e)
        {
            // On load, the BFD registered under FTabs.Exchange is looked up and row 0 of its grid
            // is focused.
            BFD _bfd = _fdh.GetBFD(FTabs.Exchange.ToString(), _configData);
            _dexph.AssignGridControlRowFocusByIndex(_bfd, 0);
        }

        /// <summary>
        /// To SET default Height and Width If it is 0
        /// </summary>
        /// <param name="configdata"></param>
        /// <returns></returns>
        private FTransFeaturesData SetWindowHeightWidth(FTransFeaturesData configdata)
        {
            // Each dimension is defaulted independently. For example, 0 by 0 becomes 400 by 1000,
            // and 0 by 800 becomes 400 by 800.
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
        private void AssignDynamicBody(FTransFeaturesData configData)
        {
            // The old Body grid must be found and removed from mainGrid before BfdList is cleared,
            // because clearing discards that BFD. Without the clear, the new design would append a
            // second BFD.
            BFD _bfd1 = _fdh.GetBFD(FTabs.Body.ToString(), configData);
            mainGrid = _dexph.RemoveDevBodyGrid(_bfd1.DevExpGC, mainGrid);
            configData.BfdList.Clear();
            var _dupBarcodes = new CYRARELDuplicateBarcodeDesign();
            _dupBarcodes.GetDuplicateBarcodesBFD(configData);
            configData = new FApplyScreenConfigHelper().ApplyConfiguration(Convert.ToInt32(FOtherTabs.RGFSRDuplicateBarcodes),
            LoginUserSession._userConfigRoleId, _configData);
            mainGrid = _dh.BodyDesignProcess(configData, mainGrid);
        }
        public void GetConfigData(object sender)
        {
            // When the configuration is saved, this window closes and a new one is built and
            // shown, so the layout is designed again from the new configuration.
            if (new FConfigHelper().
                       AssignSubWindowConfiguration(
                                      FOtherTabs.RGFSRDuplicateBarcodes,
                                      _configData,
                                      (IFConfig)this))
            {
                cwin.Close();                
                RGFSRDuplicateBarcodesUC uc = new RGFSRDuplicateBarcodesUC(_branchId, _barcode, _rowData);
                uc.cwin.ShowDialog();
            }
        }

        /// <summary>
        /// This local _configData hides the inherited field. Both config-button overrides return a
        /// freshly built body layout.
        /// </summary>
        public override FTransFeaturesData GetTransConfigBtnClick(object sender)
        {
            FTransFeaturesData _configData = new CYRARELDuplicateBarcodeDesign().GetCYRARELDuplicateBarcodeCols();
            AssignDynamicBody(_configData);

            return _configData;
        }

        /// <summary>
        /// Same rebuild as GetTransConfigBtnClick, on a new container.
        /// </summary>
        public override FTransFeaturesData GetTransConfigRestoreClick(object sender)
        {
            FTransFeaturesData _configData = new CYRARELDuplicateBarcodeDesign().GetCYRARELDuplicateBarcodeCols();
            AssignDynamicBody(_configData);

            return _configData;
        }
                
    }
}
