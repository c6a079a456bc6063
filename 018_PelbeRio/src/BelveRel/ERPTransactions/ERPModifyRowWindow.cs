/*
 * Opens a dialog for editing one row of a transaction grid. The grid's columns become header
 * fields, the row's current values are copied into them, and a fixed barcode tab is added below.
 * The constructor keeps a strict order: it stores the inputs, builds the default layout from them,
 * applies the saved configuration for the tab and the user's role, and renders the header grid. It
 * then wraps the grid in a window, fills in the values and locks columns for the edit category.
 * The configuration callbacks reopen the dialog by constructing a new instance with the same
 * inputs.
 */
using System.Collections.Generic;
using FI_TransDesigner.Helpers;
using System.Windows;
using System.Linq;
using FI_SessionLib.Constants;
using FI_TransDesigner.Rules;
using CalroVio.Enums;

using CalveRel.Constants;
using TellaDex.Helpers;
using FI_TransDesigner.TransData;
using System;
using FI_MessageLib.Default;
using FI_TransDesigner.CustomControls;

namespace BelveRel.ERPTransactions
{
    /// <summary>
    /// Passes itself to the window and to the configuration helper, which call back into its
    /// configuration methods.
    /// </summary>
    public class ERPModifyRowWindow  : FI_TransDesigner.Helpers.LandevelBaseTrans, CalroVio.Enums.IFSubWindowConfig
    {
         private List<TransColumnPropertiesData> _colsList;
        /// <summary>
        /// Source row. This class only reads it, to seed matching header fields.
        /// </summary>
        public FTransDynamicData _rowData;
        IFControls _ifBaseControls;
        public FI_MessageLib.Default.CustomWindow _cwin;
        string _currentCellValue;
        CalroVio.Enums.FOtherTabs _otEnum;
        FI_TransDesigner.Helpers.LandevelTransDesigner _dh; 
        FI_TransDesigner.CustomControls.CustomGrid mainGrid;
        /// <summary>
        /// Body definition of the originating grid. The configuration callbacks take their column
        /// list from it.
        /// </summary>
        FI_TransDesigner.TransData.BFD _mainbfd;
        public ERPModifyRowWindow( CalroVio.Enums.FOtherTabs otEnum,  List<TransColumnPropertiesData> colsList, FTransDynamicData rowData, IFControls ifBaseControls, string currentCellValue, BFD mainBfd, string editcategory)
        {
            _mainbfd = mainBfd;
            _otEnum = otEnum;
            _colsList = colsList;

            _rowData = rowData;
            _ifBaseControls = ifBaseControls;
            _currentCellValue = currentCellValue;

            // Must run after _colsList and _currentCellValue are set, because the default layout
            // is built from them. It also assigns _configData as a side effect.
            GetConfigData();
             
            _dh = new FI_TransDesigner.Helpers.LandevelTransDesigner(ifBaseControls);
            
            // The saved configuration for this tab and the user's role is laid over the default
            // layout, keyed by the tab enum's integer value.
            _configData = new FI_TransDesigner.Helpers.FApplyScreenConfigHelper().ApplyConfiguration(Convert.ToInt32(otEnum), LoginUserSession._userConfigRoleId, _configData);

            mainGrid = _dh.GetHeaderDesignProcess(_configData);

            ModifyWindowPreparation();
            // Runs last, so the read-only rules apply to columns that are already built and
            // filled.
            ReadonlyWindowColsByEditCatogery(editcategory);
        }
        void ReadonlyWindowColsByEditCatogery(string editcategory)
        {
            // A null or empty category leaves every column editable.
            if(!string.IsNullOrEmpty(editcategory))
            {
                for(int i =0; i < _configData.HeaderColsList.Count(); i++)
                {
                    new FV2DesignerHelper().MakeReadOnlyInventoryAndFinancialColumns(_configData.HeaderColsList[i], _configData._headerData , editcategory);
                }

            }
        }
        public override FTransDynamicData MenuItemClick(object sender)
        {
            return base.MenuItemClick(sender);
        }

         FTransFeaturesData GetConfigData()
        {
            _configData = new FTransFeaturesData(0);
            // Two layout rows are defined, with heights 70 and 30.
            _configData.DesignList.Add(new TransConfigDesignData { Row = 0, RowHeight = 70 });
            _configData.DesignList.Add(new TransConfigDesignData { Row = 1, RowHeight = 30 });

            HFD head1 = new HFD(0);
            // The group title carries the current cell value, so a value of 12 gives "Modify Row
            // 12".
            head1.GBName = "Modify Row " + _currentCellValue;
            head1.RowDefinitions = 0;
            head1.address = CalroVio.Enums.FTabs.GatePass.ToString();

            // The grid's columns are reused directly as header fields, so their keys line up with
            // the row's keys when values are copied later.
            _configData.HeaderColsList.AddRange(_colsList);
            _configData.HfdList.Add(head1);

            BFD bfd = new BFD(1);
            bfd.TabName = "Barcodes";
            bfd.address = CalroVio.Enums.FTabs.GatePass.ToString();
            bfd.RequiredFooter = 1;
            bfd.RowDefinitions = 1;
            // Each column takes its index from the current count, so the three barcode columns get
            // 0, 1 and 2 in this order.
            bfd.bodyColsList.Add(new TellaDex.Helpers.FIBarcodeModify(bfd.bodyColsList.Count(), bfd.address).colData);
            bfd.bodyColsList.Add(new TellaDex.Helpers.FIBarcodeAvlQty(bfd.bodyColsList.Count(), bfd.address).colData);
            bfd.bodyColsList.Add(new TellaDex.Helpers.FIBarcodesStatus(bfd.bodyColsList.Count(), bfd.address).colData);
            _configData.BfdList.Add(bfd);

            return _configData;
        }

        void ModifyWindowPreparation()
        {
            CustomScrollViewer sv = new CustomScrollViewer();
            sv.Content = mainGrid;
   
            _cwin = new FI_MessageLib.Default.CustomWindow(sv, "Ok", "Close", "Modify", false, this);

            // A saved size of 0 in either dimension falls back to 600.
            _configData = SetWindowHeightWidth(_configData);
            _cwin.Height = _configData.WindowHeight;
            _cwin.Width = _configData.WindowWidth;

            for (int i = 0; i < _configData._headerData._MyDict.Count; i++)
            {
                KeyValuePair<string, FTransValuesData> item = _configData._headerData._MyDict.ElementAt(i);

                // Only keys present in both the header and the row are filled. Header fields
                // missing from the row keep their defaults.
                FTransValuesData _tvdfrmOldRow = _rowData.GetValue(item.Key);
                if (_tvdfrmOldRow != null)
                {
                    _configData._headerData.AssignKeyValue(item.Key, _tvdfrmOldRow.TValue);
                }               
            }
        }

       

        /// <summary>
        /// Fills in only missing sizes, so a height of 450 with width 0 becomes 450 by 600. Changes
        /// and returns the same object.
        /// </summary>
        FI_TransDesigner.TransData.FTransFeaturesData SetWindowHeightWidth(FI_TransDesigner.TransData.FTransFeaturesData configdata)
        {
            if (configdata.WindowHeight == 0)
            {
                configdata.WindowHeight = 600;
            }

            if (configdata.WindowWidth == 0)
            {
                configdata.WindowWidth = 600;
            }
            return configdata;
        }

        /// <summary>
        /// When the helper reports a saved change, the open dialog is closed and replaced by a
        /// fresh instance with the same row and inputs, so the constructor applies the new layout.
        /// </summary>
        public void GetConfigData(object sender)
        {
            if (new FConfigHelper().AssignSubWindowConfiguration(_otEnum, _configData, this))
            {
                _cwin.Close();
                new ERPModifyRowWindow(_otEnum, _colsList, _rowData, _ifBaseControls, _currentCellValue, _mainbfd, _configData._editTransDetails.EditCatogery);
            }
        }

        public override FTransFeaturesData GetTransConfigBtnClick(object sender)
        {
            // Rebuilding the default layout also resets _configData for this instance.
            FTransFeaturesData configData = GetConfigData();
            // From here on, rebuilds use the main grid's body columns instead of the columns first
            // passed in.
            _colsList = _mainbfd.bodyColsList;
            new ERPModifyRowWindow(_otEnum, _colsList, _rowData, _ifBaseControls, _currentCellValue, _mainbfd, _configData._editTransDetails.EditCatogery);

            return configData;
        }

        public override FTransFeaturesData GetTransConfigRestoreClick(object sender)
        {
            FTransFeaturesData configData = GetConfigData();
            _colsList = _mainbfd.bodyColsList;
            new ERPModifyRowWindow(_otEnum, _colsList, _rowData, _ifBaseControls, _currentCellValue, _mainbfd, _configData._editTransDetails.EditCatogery);

            // Restore differs from the config button only by filling default sizes into the
            // returned configuration.
            configData = SetWindowHeightWidth(configData);

            return configData;
        }

    }
}
