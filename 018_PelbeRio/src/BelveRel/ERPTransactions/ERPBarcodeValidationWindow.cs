/*
 * Builds and shows a dialog saying a transaction could not be saved because products have negative
 * stock, with one body row holding a product and its barcodes copied from a passed row. The window
 * class gets a fixed layout from the design struct: a header with two message labels and a body
 * tab with product and barcode columns. That layout feeds the header design given to CustomWindow.
 * Sizes are then defaulted and the body row is added before ShowDialog is called. The two override
 * methods rebuild the same layout from a fresh design struct.
 */
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using FI_MessageLib.Default;
using System;
using System.Collections.Generic;
using System.Linq;


namespace BelveRel.ERPTransactions
{
    public class ERPBarcodeValidationWindow : LandevelBaseTrans, IFSubWindowConfig 
    {
        LandevelTransDesigner _dh;
        public CustomWindow cwin;
        /// <summary>
        /// Row supplied by the caller; only its ProductId and Barcodes values are read.
        /// </summary>
        FTransDynamicData _rowData;
        FIDevExpHelper _dexph;

        /// <summary>
        /// The steps run in a set order: _configData must hold the layout and functionality list
        /// before the header design is requested, and the window must exist before its size and
        /// body rows are set. ShowDialog comes last, so the row is in place when the dialog opens.
        /// </summary>
        public ERPBarcodeValidationWindow(FTransDynamicData rowData)
        {
            _rowData = rowData;
            _dh = new LandevelTransDesigner(this);
            ERPBarcodeValidationWindowDesign trnsDsgn = new ERPBarcodeValidationWindowDesign(this);
            _configData = trnsDsgn.GetSystemDefinedColumns();
            _configData.screenFunctionalityList = trnsDsgn.Functionality(_configData);
            cwin = new CustomWindow(_dh.GetHeaderDesignProcess(_configData), "OK", "",  "Message",true);
            _configData = SetWindowHeightWidth(_configData);
            cwin.Height = _configData.WindowHeight;
            cwin.Width = _configData.WindowWidth;
            AssignBodyDataSource();
            cwin.ShowDialog();
        }

        private void AssignBodyDataSource()
        {
            // Looks up the body tab by the B1 address, which must match the address given to the
            // body in GetSystemDefinedColumns.
            BFD bfd = new LandevelDesignerHelper().GetBFD(FTabs.B1.ToString(), _configData);
            // The new row starts from the default dictionary for the tab's columns, and then only
            // ProductId and Barcodes are overwritten with the caller's values.
            var newRow = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfd)));
            newRow.AssignKeyValue(FCols.ProductId.ToString(), _rowData.GetCMDTValue(FCols.ProductId.ToString()));
            newRow.AssignKeyValue(FCols.Barcodes.ToString(), _rowData.GetStringTValue(FCols.Barcodes.ToString()));
            _dexph.AddItemsToSource(bfd, newRow);
        }
        /// <summary>
        /// A zero height or width counts as unset and is replaced with 400 or 450, while nonzero
        /// values pass through; height 0 and width 600 become 400 and 600. The result is returned,
        /// so callers reassign it.
        /// </summary>
        private FTransFeaturesData SetWindowHeightWidth(FTransFeaturesData configdata)
        {
            if (configdata.WindowHeight == 0)
                configdata.WindowHeight = 400;
            if (configdata.WindowWidth == 0)
                configdata.WindowWidth = 450;
            return configdata;
        }

        public void GetConfigData(object sender)
        {
        }
        /// <summary>
        /// Returns the layout without size defaults, unlike the restore handler, so both sizes stay
        /// as GetSystemDefinedColumns left them.
        /// </summary>
        public override FTransFeaturesData GetTransConfigBtnClick(object sender)
        {
            ERPBarcodeValidationWindowDesign trnsDsgn = new ERPBarcodeValidationWindowDesign();
            return trnsDsgn.GetSystemDefinedColumns();
        }
        /// <summary>
        /// Rebuilds the built-in layout and applies the size defaults, so a restore gives 400 by
        /// 450 when the layout leaves both sizes at zero.
        /// </summary>
        public override FTransFeaturesData GetTransConfigRestoreClick(object sender)
        {
            FTransFeaturesData configdata;
            ERPBarcodeValidationWindowDesign trnsDsgn = new ERPBarcodeValidationWindowDesign();
            configdata = trnsDsgn.GetSystemDefinedColumns();
            configdata = SetWindowHeightWidth(configdata);
            return configdata;
        }
    }
    public struct ERPBarcodeValidationWindowDesign
    {
        IFContextMenu _iContextMenu;
        public ERPBarcodeValidationWindowDesign(object iContextMenu)
        {
            // The as cast leaves the field null when the argument is not an IFContextMenu, and the
            // parameterless construction used by the override methods also leaves it null.
            _iContextMenu = iContextMenu as IFContextMenu;
        }
        public FTransFeaturesData GetSystemDefinedColumns()
        {
            FTransFeaturesData configData = new FTransFeaturesData(0);
            HFD hfd = new HFD(0);
            hfd.address = FTabs.H0.ToString();
            hfd.RowDefinitions = 0;
            hfd.ColumnDefinitions = 0;
            // Each label's position is the header's current count, so the first label gets 0 and
            // the second gets 1. Both use the H0 address of the header definition added after
            // them.
            configData.HeaderColsList.Add(GetMsgLabel(configData.HeaderColsList.Count(), hfd.address));
            configData.HeaderColsList.Add(GetMsgLabel2(configData.HeaderColsList.Count(), hfd.address));
            configData.HfdList.Add(hfd);
            BFD bfd = new BFD(1);
            bfd.TabName = "Add Products";
            bfd.address = FTabs.B1.ToString();
            bfd.RequiredFooter = 1;
            // position++ gives 0 to the product column and 1 to the barcode column, in the order
            // they are added.
            int position = 0;
            bfd.bodyColsList.Add(new ERPProductId(position++, bfd.address, true, false, 150).colData);
            bfd.bodyColsList.Add(new FIBarcodes(position++, bfd.address).colData);
            configData.BfdList.Add(bfd);
            return configData;

        }
        public TransColumnPropertiesData GetMsgLabel(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = "Text",
                Caption = "Transaction could not be saved.",
                DataType = FDataTypes.CHAR.ToString(),
                Position = position,
                Address = address,
                Width = 350
            };
        }
        public TransColumnPropertiesData GetMsgLabel2(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = "Text",
                Caption = "The below products have negative stock.",
                DataType = FDataTypes.CHAR.ToString(),
                Position = position,
                Address = address,
                Width = 350
            };
        }
        /// <summary>
        /// Returns an empty list, so the window gets no screen-level functionality entries.
        /// </summary>
        public List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            return new List<ScreenLevelFunctionalityData>();
        }
    }

    public struct ERPProductId
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Callers take colData and discard the struct. The name, lookup type and caption are
        /// fixed, while position, address, read-only, hidden and width come from the arguments.
        /// </summary>
        public ERPProductId(int position, string address, bool isReadonly, bool isHidden, double width)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = ERPTransCols.ProductId.ToString(),
                DataType = FDataTypes.LOOKUP.ToString(),
                IsHidden = isHidden,
                Caption = "Product",
                Position = position,
                Address = address,
                IsReadOnly = isReadonly,
                Width = width,
            };
        }
    }
}
