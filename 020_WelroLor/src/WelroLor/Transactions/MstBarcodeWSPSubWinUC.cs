/*
 * Shows a modal 250 by 250 window that lists the WSP value of each rate row joined to the barcode
 * held in a given DataRow. In the constructor, BarcodeWSPWinDesignUC adds a "WSP" tab to a fresh
 * configuration when WSP is enabled for the login, and the designer builds a grid tab control from
 * it. A CustomWindow wraps that control, rows are read from FBRates, and ShowDialog blocks. The
 * configuration button and restore overrides rebuild the same layout and size.
 */
using CalroVio.Enums;
using FI_TransDesigner.Helpers;
using FI_MessageLib.Default;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Data;
using FI_SessionLib.Constants;
using BelveLin.Helpers;
using FenlaTra;

namespace WelroLor.Transactions
{
    public class MstBarcodeWSPSubWinUC : LandevelBaseTrans, IFSubWindowConfig
    {
        #region privates
        private FIDevExpHelper _dexph;

        LandevelTransDesigner _dh;

        #endregion privates

        public FI_MessageLib.Default.CustomWindow cwin;
        private DataRow _rowData = null;
        /// <summary>
        /// Everything runs in the constructor, and because it ends with ShowDialog, the object is
        /// not returned until the window closes.
        /// </summary>
        public MstBarcodeWSPSubWinUC(DataRow rowData)
        {
            if (rowData != null)
            {
                _rowData = rowData;
            }
            _dh = new LandevelTransDesigner(this);
            _configData = new FTransFeaturesData(0);
            var designUC = new BarcodeWSPWinDesignUC(this);
            // Adds the WSP tab only when LoginUserFeatures.EnableWSP is set. It must run before
            // GetHeaderDesignProcess, which builds controls from BfdList.
            _configData = designUC.GetSystemDefinedColumns(_configData);
            _configData.screenFunctionalityList = designUC.Functionality(_configData);

            var gridTabControl = _dh.GetHeaderDesignProcess(_configData);
            cwin = new CustomWindow(gridTabControl, "", "", "Barcode WSP", false, this);
            _configData = SetWindowHeightWidth(_configData);
            cwin.Height = _configData.WindowHeight;
            cwin.Width = _configData.WindowWidth;
            cwin.Loaded += cwin_Loaded;
            // Rows are filled before ShowDialog so they are visible as soon as the window opens.
            GetBarcodeWSPbyBarcode();
            cwin._ButtonOkClickEvent += Cwin__ButtonOkClickEvent;
            cwin.ShowDialog();
        }
        private void cwin_Loaded(object sender, RoutedEventArgs e)
        {
            FControlsFocusHelper fch = new FControlsFocusHelper();
            fch.ScreenOpenFirstControlGotFocus(_configData);

        }

        private void Cwin__ButtonOkClickEvent(object sender, RoutedEventArgs e)
        {

        }

        private FTransFeaturesData SetWindowHeightWidth(FTransFeaturesData configdata)
        {
            configdata.WindowHeight = 250;
            configdata.WindowWidth = 250;

            return configdata;
        }

        public override FTransFeaturesData GetTransConfigBtnClick(object sender)
        {
            // Uses the live _configData, so the WSP tab definition is appended to the tabs it
            // already holds, then the fixed size is applied.
            FTransFeaturesData configdata = new BarcodeWSPWinDesignUC().GetSystemDefinedColumns(_configData);
            configdata = SetWindowHeightWidth(configdata);
            return configdata;
        }

        public override FTransFeaturesData GetTransConfigRestoreClick(object sender)
        {
            // An empty starting configuration leaves only the system-defined WSP tab (when
            // enabled) plus the 250 by 250 size.
            FTransFeaturesData configdata = new BarcodeWSPWinDesignUC().GetSystemDefinedColumns(new FTransFeaturesData(0));

            configdata = SetWindowHeightWidth(configdata);

            return configdata;
        }

        private void GetBarcodeWSPbyBarcode()
        {
            // FTabs.ProductBarcodeToken is the address GetSystemDefinedColumns in this file gives
            // the WSP tab, so the lookup matches it.
            BFD bfd = _dexph.GetBFD(FTabs.ProductBarcodeToken.ToString(), _configData);

            var barcode = _rowData[BarcodesMstEnum.Barcode.ToString()].ToString();
            if (barcode != null)
            {
                // Quotes are doubled before the barcode is embedded, so AB'1 becomes 'AB''1'
                // inside the literal. Each matching FBRates row yields one result row.
                var balsql = @"  select 
m.BarcodeId as BarcodeId,
m.Barcode as Barcode,
b.WSP as WSP 
from dbo.FBarcodeMst m
join dbo.FBRates b on b.BarcodeId =m.BarcodeId
where m.Barcode ='" + barcode.Replace("'","''") + "'";

                GetDataBaseResultHelper _dbrh = new GetDataBaseResultHelper();
                DataTable dt = _dbrh.GetDataTableByQuery(balsql);
                if (dt != null && dt.Rows.Count > 0)
                {
                    for (int k = 0; k < dt.Rows.Count; k++)
                    {
                        // Each row begins with the defaults of the tab's body columns, then
                        // BarcodeId, Barcode and WSP are assigned by column name and the row is
                        // appended in query order.
                        FTransDynamicData row = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfd)));

                        for (int j = 0; j < dt.Columns.Count; j++)
                        {
                            string columnName = dt.Columns[j].ColumnName;

                            row.AssignKeyValue(columnName, dt.Rows[k][columnName]);
                        }

                        #region Add row to item source
                        _dexph.AddItemsToSource(bfd, row);
                        #endregion
                    }
                }
            }
        }
        public void GetConfigData(object sender)
        {
           
        }
    }

    public struct BarcodeWSPWinDesignUC
    {
        private IFContextMenu _iContextMenu;

        /// <summary>
        /// The as cast leaves _iContextMenu null when the argument is not an IFContextMenu, and
        /// also when the parameterless default is used.
        /// </summary>
        public BarcodeWSPWinDesignUC(object iContextMenu)
        {
            _iContextMenu = iContextMenu as IFContextMenu;
        }

        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            if (LoginUserFeatures.EnableWSP)
            {
                BFD bfd = new BFD(1);
                bfd.address = FTabs.ProductBarcodeToken.ToString();
                bfd.TabName = "WSP";
                bfd.RowDefinitions = 1;
                bfd.TOrientation = Orientation.Vertical;
                // Pre-increment gives the single WSP column position 1.
                var pos = 0;

                bfd.bodyColsList.Add(new MstWSP(++pos, bfd.address,true).colData);
                configData.BfdList.Add(bfd);
            }
            return configData;
        }

        public List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            return new List<ScreenLevelFunctionalityData>();
        }
    }

}
