/*
 * Builds a popup window for modifying one row: a header made of the caller's columns, filled with
 * the row's current values, plus a barcode body tab. The constructor fixes the order of steps:
 * build the config, apply the screen configuration for the tab and the login user's role, build
 * the header grid, create and size the window, copy the row values in, then lock columns. The
 * configuration handlers rebuild the config and construct a fresh instance with the same
 * arguments.
 */
using CalroVio.Enums;
using TellaDex.Helpers;
using FI_MessageLib.Default;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.CustomControls;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;

namespace WelroLor.Transactions
{
    public class CYRARELModifyRowWindow : FusilBaseTrans, IFSubWindowConfig
    {
        /// <summary>
        /// Columns shown in the header. The configuration button handlers replace them with
        /// _mainbfd.bodyColsList before building the new window.
        /// </summary>
        List<TransColumnPropertiesData> _colsList;
        public FTransDynamicData _rowData;
        IFControls _ifBaseControls;
        public CustomWindow _cwin;
        string _currentCellValue;
        FOtherTabs _otEnum;
        FusilTransDesigner _dh;
        CustomGrid mainGrid;
        private EditTransDetails _editcategory;
        BFD _mainbfd;
        public CYRARELModifyRowWindow(FOtherTabs otEnum, List<TransColumnPropertiesData> colsList, FTransDynamicData rowData, IFControls ifBaseControls, string currentCellValue, BFD mainBfd, EditTransDetails editcategory)
        {
            _mainbfd = mainBfd;
            _otEnum = otEnum;
            _colsList = colsList;
            _rowData = rowData;
            _editcategory = editcategory;
            _ifBaseControls = ifBaseControls;
            _currentCellValue = currentCellValue;
            // Must run first, because it creates the _configData that ApplyConfiguration and the
            // header grid read.
            GetConfigData();
            _dh = new FusilTransDesigner(ifBaseControls);
            _configData = new FApplyScreenConfigHelper().ApplyConfiguration((int)otEnum, LoginUserSession._userConfigRoleId, _configData);
            mainGrid = _dh.GetHeaderDesignProcess(_configData);
            // Fills the header from _rowData first, so the read-only pass that follows acts on
            // controls that already hold their values.
            ModifyWindowPreparation();
            ReadonlyWindowColsByEditCatogery();
        }
        void ReadonlyWindowColsByEditCatogery()
        {

            // A scheme row locks every header control. Otherwise a non-empty edit category lets
            // the helper lock columns per category. The TaskId check below runs in either case.
            if (_rowData.GetBooleanTValue("IsScheme"))
            {
                for (int i = 0; i < _configData.HeaderColsList.Count(); i++)
                {
                    var data = _configData._headerData.GetValue(_configData.HeaderColsList[i].ColumnName);
                    if (data != null && data.Element != null)
                    {
                        new FV2DesignerHelper().GetUIElementAndSetReadOnly(data.Element);
                    }
                }
            }
            else if(!string.IsNullOrEmpty(_editcategory.EditCatogery))
            {
                for (int i = 0; i < _configData.HeaderColsList.Count(); i++)
                {
                new FV2DesignerHelper().MakeReadOnlyInventoryAndFinancialColumns(_configData.HeaderColsList[i], _configData._headerData, _editcategory.EditCatogery);
                }
            }

            // TaskId is disabled when editing an existing transaction (positive edit id) in the
            // Sales add-method details view.
            if (_editcategory._EditTransId > 0 && System.Convert.ToInt32(_otEnum) == (int)FOtherTabs.Sales_ADD_Method_Details_View)
            {
                _fdh.MakeControlDisable(_configData.HeaderColsList.ToArray(), FCols.TaskId.ToString());
            }
        }
        public override FTransDynamicData MenuItemClick(object sender)
        {
            return base.MenuItemClick(sender);
        }
        FTransFeaturesData GetConfigData()
        {
            _configData = new FTransFeaturesData(0);
            // Two layout rows, 70 and 30 high, for the header group and the barcode body.
            _configData.DesignList.Add(new TransConfigDesignData() { Row = 0, RowHeight = 70 });
            _configData.DesignList.Add(new TransConfigDesignData() { Row = 1, RowHeight = 30 });
            HFD hfdd = new HFD(0);
            hfdd.GBName = "Modify Row " + _currentCellValue;
            hfdd.RowDefinitions = 0;
            hfdd.address = FTabs.BarcodesConifg.ToString();
            _configData.HeaderColsList.AddRange(_colsList);
            _configData.HfdList.Add(hfdd);
            BFD bfdd = new BFD(1);
            bfdd.TabName = "Barcodes";
            bfdd.address = FTabs.BarcodesConifg.ToString();
            bfdd.RequiredFooter = 1;
            bfdd.RowDefinitions = 1;
            // Each barcode column takes the current body column count as its index, giving 0, 1
            // and 2.
            bfdd.bodyColsList.Add(new FIBarcodeModify(bfdd.bodyColsList.Count(), bfdd.address).colData);
            bfdd.bodyColsList.Add(new FIBarcodeAvlQty(bfdd.bodyColsList.Count(), bfdd.address).colData);
            bfdd.bodyColsList.Add(new FIBarcodesStatus(bfdd.bodyColsList.Count(), bfdd.address).colData);
            _configData.BfdList.Add(bfdd);
            return _configData;
        }
        void ModifyWindowPreparation()
        {
            var scrollViewr = new CustomScrollViewer(); 
            scrollViewr.Content = mainGrid;
            _cwin = new CustomWindow(scrollViewr, "Ok", "Close", "Modify", false, this);
            _configData = SetWindowHeightWidth(_configData);
            _cwin.Height = _configData.WindowHeight;
            _cwin.Width = _configData.WindowWidth;
            // Copies only keys present in both the header and _rowData. Header keys missing from
            // the row keep their default values.
            for (int i = 0; i < _configData._headerData._MyDict.Count; i++)
            {
                var headerEntry = _configData._headerData._MyDict.ElementAt(i);
                var fvDto = _rowData.GetValue(headerEntry.Key);
                if (fvDto != null)
                {
                    _configData._headerData.AssignKeyValue(headerEntry.Key, fvDto.TValue);
                }
            }
        }
        /// <summary>
        /// Replaces a zero height or width with 600; other values pass through. For example, 0 by
        /// 800 becomes 600 by 800.
        /// </summary>
        FTransFeaturesData SetWindowHeightWidth(FTransFeaturesData configdata)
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
        public void GetConfigData(object sender)
        {
            FConfigHelper cnh = new FConfigHelper();
            // On success the current window closes and a new instance is built with the same
            // arguments, so the updated configuration is applied from scratch.
            if (cnh.AssignSubWindowConfiguration(_otEnum, _configData, this))
            {
                _cwin.Close();
                new CYRARELModifyRowWindow(_otEnum, _colsList, _rowData, _ifBaseControls, _currentCellValue, _mainbfd, _editcategory);
            }
        }

        public override FTransFeaturesData GetTransConfigBtnClick(object sender)
        {
            FTransFeaturesData _ftransFeaturesData;
            // GetConfigData runs before _colsList is reassigned. The returned config therefore
            // holds the previous columns, while the new window uses the main body's columns.
            _ftransFeaturesData = GetConfigData();
            _colsList = _mainbfd.bodyColsList;
            new CYRARELModifyRowWindow(_otEnum, _colsList, _rowData, _ifBaseControls, _currentCellValue, _mainbfd, _editcategory);
            return _ftransFeaturesData;
        }
        public override FTransFeaturesData GetTransConfigRestoreClick(object sender)
        {
            FTransFeaturesData _ftransFeaturesData;
            _ftransFeaturesData = GetConfigData();
            _colsList = _mainbfd.bodyColsList;
            new CYRARELModifyRowWindow(_otEnum, _colsList, _rowData, _ifBaseControls, _currentCellValue, _mainbfd, _editcategory);
            // Works like the config button handler, but the returned config also gets the 600 size
            // defaults.
            _ftransFeaturesData = SetWindowHeightWidth(_ftransFeaturesData);
            return _ftransFeaturesData;
        }

    }
}
