/*
 * Opens a modal window that shows barcode details in grids. The grids can be refilled from a
 * feature-data object stored on the caller's header row. The constructor builds the layout from
 * ERPBarcodeDetailsWindowDesign, applies the role-specific screen configuration over it, renders
 * the header grid into a CustomWindow and sizes the window. The Loaded handler then focuses the
 * first control and copies rows from the stored object into this window's grids. Because
 * ShowDialog blocks, everything the Loaded handler reads must be set before ShowDialog is called.
 */
using CalroVio.Enums;
using TellaDex.Helpers;
using FI_MessageLib.Default;
using FI_SessionLib.Constants;
using FI_TransDesigner.CustomControls;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace BelveRel.ERPTransactions.ERPModels
{
    public class ERPBarcodeDetailsWindow : FusilBaseTrans
    {
        private FusilTransDesigner _dh;
        public CustomWindow cwin;
        /// <summary>
        /// Caller's row; its BarcodeDetails value supplies the rows shown here when that value
        /// holds feature data.
        /// </summary>
        private FTransDynamicData _headerData;
        private FIDevExpHelper _dexph;
        public ERPBarcodeDetailsWindow(FTransDynamicData headerData,bool openPopup)
        {
            _headerData = headerData;
            _dh = new FusilTransDesigner(this);
            ERPBarcodeDetailsWindowDesign d;
            d = new ERPBarcodeDetailsWindowDesign(this);
            // The design output comes first, the functionality list is derived from it, and the
            // role-based configuration is then applied over the combined result.
            _configData = d.GetSystemDefinedColumns();
            _configData.screenFunctionalityList = d.Functionality(_configData);
            _configData = new FApplyScreenConfigHelper().ApplyConfiguration(
                                Convert.ToInt32(FOtherTabs.ERPBarcodeDetails), LoginUserSession._userConfigRoleId, _configData);
            CustomGrid headerDesigner = _dh.GetHeaderDesignProcess(_configData);
            cwin = new CustomWindow(headerDesigner, "", "Close", "Barcode Details", false);
            // Sizing runs after configuration, so a configured size is kept and only zero
            // dimensions fall back to 400.
            _configData = setwindowhightwidth(_configData);
            cwin.Height = _configData.WindowHeight;
            cwin.Width = _configData.WindowWidth;
            // Subscribed before ShowDialog, because the dialog's Loaded event fires while
            // ShowDialog is still blocking.
            cwin.Loaded += new RoutedEventHandler(this.cwin_Loaded);
            // When openPopup is false the window is built but not shown, and the caller can show
            // it through cwin.
            if (openPopup) {
                cwin.ShowDialog();
            }
        }
        /// <summary>
        /// Takes each grid definition in the stored data that has rows. For each, it finds this
        /// window's grid with the same address, sets each row's barcode name and binds the rows to
        /// that grid. Grids with no rows are left untouched.
        /// </summary>
        private void GetExistingData(FTransFeaturesData existConfigData)
        {
            if (existConfigData.BfdList.Count() > 0)
            {
                for (int i = 0; i < existConfigData.BfdList.Count(); i++)
                {
                    var bodyData = _dexph.GetBodyDataSource(existConfigData.BfdList[i]);
                    if (bodyData.Count() > 0)
                    {
                        // The target grid comes from this window's own configuration, matched by
                        // the stored grid's address.
                        BFD bfd = _fdh.GetBFD(existConfigData.BfdList[i].address, _configData);
                        for (int j = 0; j < bodyData.Count(); j++)
                        {
                            new FusilTransHelper().SetBarcodeName(bodyData[j]);
                        }
                        _dexph.AssignItemSourceToDataGrid(bfd, bodyData);
                    }
                }
            }
        }
        /// <summary>Window Loaded passing output screen configuration data</summary> .
        /// <param name="sender"></param> .
        /// <param name="e"></param> .
        private void cwin_Loaded(object sender, RoutedEventArgs e)
        {
            new FControlsFocusHelper().ScreenOpenFirstControlGotFocus(_configData);
            // Only a value of type FTransFeaturesData is loaded; null or any other type leaves the
            // grids as designed.
            if (_headerData.GetTValue(ERPTransCols.BarcodeDetails.ToString()) != null)
            {
                if (_headerData.GetTValue(ERPTransCols.BarcodeDetails.ToString()) is FTransFeaturesData)
                {
                    GetExistingData((FTransFeaturesData)_headerData.GetTValue(ERPTransCols.BarcodeDetails.ToString()));
                }
            }
        }
        /// <summary>
        /// Adds nothing to the base behaviour; rows are filled exactly as the base class fills
        /// them.
        /// </summary>
        public override void BodyValuesFilling(BFD bfd, FTransDynamicData rowData, long transId, int tabId, string transactionType, FTransFeaturesData btnConfigData)
        {
            base.BodyValuesFilling(bfd, rowData, transId, tabId, transactionType, btnConfigData);
        }
        /// <summary>Manage Window Height and Width</summary> .
        /// <param name="configData"></param> .
        /// <returns></returns> .
        private FTransFeaturesData setwindowhightwidth(FTransFeaturesData configData)
        {
            // Zero means no size was configured, so for example a stored 0 by 600 becomes 400 by
            // 600.
            if (configData.WindowHeight == 0.00)
            {
                configData.WindowHeight = 400.00;
            }
            if (configData.WindowWidth == 0.00)
            {
                configData.WindowWidth = 400.00;
            }
            return configData;
        }
    }
}
