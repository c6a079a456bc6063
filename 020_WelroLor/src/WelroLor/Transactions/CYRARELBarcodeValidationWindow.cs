/*
 * Shows a modal message dialog saying a transaction could not be saved because products have
 * negative stock, with a one-row grid holding the product and barcode of the row passed in. The
 * constructor builds the layout from CYRARELBarcodeValidationWindowDesign, sizes the window, fills
 * the body grid from that row, and then blocks in ShowDialog. The design struct defines two header
 * caption labels and a body tab with product and barcode columns, and CYRARELProductId supplies
 * the product column. The configuration button handlers rebuild the same default design.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using TellaDex.Helpers;
using FI_MessageLib.Default;
using CalveRel.Constants;
using FI_TransDesigner.CustomControls;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace WelroLor.Transactions
{
    public class CYRARELBarcodeValidationWindow : LandevelBaseTrans, IFSubWindowConfig
    {
        LandevelTransDesigner _dh;
        public CustomWindow cwin;
        FTransDynamicData _rowData;
        private FIDevExpHelper _dexph;
        /// <summary>
        /// The order of steps matters: the screen functionality list must be set on _configData
        /// before the header grid is built from it. Because ShowDialog is the last call, the
        /// constructor does not return until the user closes the dialog.
        /// </summary>
        public CYRARELBarcodeValidationWindow(FTransDynamicData rowData)
        {
            _rowData = rowData;
            _dh = new LandevelTransDesigner(this);
            var designer = new CYRARELBarcodeValidationWindowDesign(this);
            _configData = designer.GetSystemDefinedColumns();
            _configData.screenFunctionalityList = designer.Functionality(_configData);
            cwin = new CustomWindow(_dh.GetHeaderDesignProcess(_configData), "OK", "", "Message", true);
            // Sizing runs after the window is created but before Height and Width are read from
            // the config, so zero dimensions in the design become 400 by 450.
            _configData = SetWindowHeightWidth(_configData);
            cwin.Height = _configData.WindowHeight;
            cwin.Width = _configData.WindowWidth;
            AssignBodyDataSource();
            cwin.ShowDialog();
        }
        /// <summary>
        /// Finds the body tab B1 in the config, builds a default value dictionary for its columns,
        /// then copies ProductId and Barcode from the source row so that exactly one item is added
        /// to the grid.
        /// </summary>
        private void AssignBodyDataSource()
        {
            var bfd = new LandevelDesignerHelper().GetBFD(FTabs.B1.ToString(), _configData);
            var itemData = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfd)));
            itemData.AssignKeyValue(FCols.ProductId.ToString(), _rowData.GetCMDTValue(FCols.ProductId.ToString()));
            itemData.AssignKeyValue(FCols.Barcode.ToString(), _rowData.GetStringTValue(FCols.Barcode.ToString()));
            _dexph.AddItemsToSource(bfd, itemData);
        }
        /// <summary>
        /// Only dimensions that are zero are replaced, so a height of 0 with a width of 600 gives
        /// 400 by 600. The caller uses the returned value.
        /// </summary>
        private FTransFeaturesData SetWindowHeightWidth(FTransFeaturesData configdata)
        {
            if (configdata.WindowHeight == 0)
            {
                configdata.WindowHeight = 400;
            }
            if (configdata.WindowWidth == 0)
            {
                configdata.WindowWidth = 450;
            }

            return configdata;
        }
        /// <summary>
        /// Required by IFSubWindowConfig and does nothing for this dialog.
        /// </summary>
        public void GetConfigData(object sender)
        {

        }
        /// <summary>
        /// Returns the default design without the window-size defaults, unlike the restore handler
        /// below.
        /// </summary>
        public override FTransFeaturesData GetTransConfigBtnClick(object sender)
        {
            return new CYRARELBarcodeValidationWindowDesign().GetSystemDefinedColumns();
        }
        public override FTransFeaturesData GetTransConfigRestoreClick(object sender)
        {
            var configData = new CYRARELBarcodeValidationWindowDesign().GetSystemDefinedColumns();
            configData = SetWindowHeightWidth(configData);
            return configData;
        }
    }
    /// <summary>
    /// When the struct is built without arguments, as the config handlers do, _iContextMenu stays
    /// null. The constructor casts with 'as', so an argument that is not an IFContextMenu also
    /// leaves it null.
    /// </summary>
    public struct CYRARELBarcodeValidationWindowDesign
    {
        IFContextMenu _iContextMenu;
        public CYRARELBarcodeValidationWindowDesign(Object iContextMenu) { _iContextMenu = iContextMenu as IFContextMenu; }
        public FTransFeaturesData GetSystemDefinedColumns()
        {
            var configdata = new FTransFeaturesData(0);

            var hfdDesignData = new HFD(0);
            hfdDesignData.address = FTabs.Header.ToString();
            hfdDesignData.RowDefinitions = 0;
            hfdDesignData.ColumnDefinitions = 0;

            // Each label's position is the current list count, so the first caption gets 0 and the
            // second gets 1.
            configdata.HeaderColsList.Add(GetMsgLabel(configdata.HeaderColsList.Count(), hfdDesignData.address));
            configdata.HeaderColsList.Add(GetMsgLabel2(configdata.HeaderColsList.Count(), hfdDesignData.address));
      
            
            configdata.HfdList.Add(hfdDesignData);

            var bfd = new BFD(1);
            bfd.TabName = "Add Products";
            bfd.address = FTabs.B1.ToString();
            bfd.RequiredFooter = 1;
            // Post-increment numbers the body columns from 0: product is 0 and barcode is 1. The
            // product column is read-only, visible and 150 wide.
            int pos = 0;

            bfd.bodyColsList.Add(new CYRARELProductId(pos++, bfd.address, true, false,150).colData);
            bfd.bodyColsList.Add(new FIBarcodes(pos++, bfd.address).colData);
            configdata.BfdList.Add(bfd);
            return configdata;
        }
        public TransColumnPropertiesData GetMsgLabel(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = "Text",
                Caption = "Transaction could not be saved.",
                DataType = FDataTypes.String.ToString(),
                Position = position,
                Address = address,
                Width =350
            };
        }
        public TransColumnPropertiesData GetMsgLabel2(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = "Text",
                Caption = "The below products have negative stock.",
                DataType = FDataTypes.String.ToString(),
                Position = position,
                Address = address,
                Width=350
            };
        }
        /// <summary>
        /// No screen-level functionality is defined, so an empty list is returned.
        /// </summary>
        public List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            return new List<ScreenLevelFunctionalityData>();
        }
    }

    /// <summary>
    /// Wraps a single column definition that shows the product as a custom combo box under the
    /// caption "Product".
    /// </summary>
    public struct CYRARELProductId
    {
        public TransColumnPropertiesData colData;

        public CYRARELProductId(int position, string address, bool isReadonly, bool isHidden, Double width)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.ProductId.ToString(),
                DataType = FDataTypes.CustomComboBox.ToString(),
                IsHidden = isHidden,
                Caption = "Product",
                Position = position,
                Address = address,
                IsReadOnly = isReadonly,
               Width = width
            };
        }
    }
}
