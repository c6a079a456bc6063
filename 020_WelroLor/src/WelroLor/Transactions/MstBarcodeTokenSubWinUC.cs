/*
 * Shows a modal 250 by 250 window that lists token rate and token amount rows for the barcode held
 * in a given DataRow. The constructor runs the steps in order: BarcodeTokenWinDesignUC adds a
 * "Token" tab to a fresh configuration when tokens are enabled for the login, and the designer
 * turns that configuration into a grid tab control. A CustomWindow then wraps the control, rows
 * are loaded from the database, and ShowDialog blocks. The configuration button and restore
 * overrides rebuild the same column layout and size.
 */
using CalroVio.Enums;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using CalveRel.Constants;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using BelveLin.Helpers;
using System.Data;
using FI_TransDesigner.CustomControls;
using FI_MessageLib.Default;
using FI_SessionLib.Constants;
using FenlaTra;


namespace WelroLor.Transactions
{
    public class MstBarcodeTokenSubWinUC : LandevelBaseTrans, IFSubWindowConfig
    {
        #region privates
        private FIDevExpHelper _dexph;

        LandevelTransDesigner _dh;

        #endregion privates

        public FI_MessageLib.Default.CustomWindow cwin;
        private DataRow _rowData = null;
        /// <summary>
        /// All work happens here, and since it ends with ShowDialog, creating this object does not
        /// return until the window is closed.
        /// </summary>
        public MstBarcodeTokenSubWinUC(DataRow rowData)
        {
            if (rowData != null)
            {
                _rowData = rowData;
            }

            _dh = new LandevelTransDesigner(this);
            // Starts from an empty configuration. The design struct appends the token tab to its
            // BfdList, and the list must be filled before GetHeaderDesignProcess builds the
            // controls.
            _configData = new FTransFeaturesData(0);
            var designUC = new BarcodeTokenWinDesignUC(this);
            _configData = designUC.GetSystemDefinedColumns(_configData);
            _configData.screenFunctionalityList = designUC.Functionality(_configData);
            var gridTabControl = _dh.GetHeaderDesignProcess(_configData);
            cwin = new CustomWindow(gridTabControl, "", "", "Barcode Tokens", false, this);
            _configData = SetWindowHeightWidth(_configData);
            cwin.Height = _configData.WindowHeight;
            cwin.Width = _configData.WindowWidth;
            cwin.Loaded += cwin_Loaded;
            // Rows are loaded into the tab before ShowDialog, so they are present when the window
            // first appears.
            GetBarcodeTokensbyBarcode();
            cwin._ButtonOkClickEvent += Cwin__ButtonOkClickEvent;
            cwin.ShowDialog();
        }

        private void cwin_Loaded(object sender, RoutedEventArgs e)
        {
            FControlsFocusHelper fch = new FControlsFocusHelper();
            // Runs once the window has loaded and moves focus to the first control described by
            // _configData.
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

        public void GetConfigData(object sender)
        {

        }
        public override FTransFeaturesData GetTransConfigBtnClick(object sender)
        {
            // Passes the live _configData, so the token tab definition is appended to the tabs it
            // already holds before the fixed size is applied.
            FTransFeaturesData configdata = new BarcodeTokenWinDesignUC().GetSystemDefinedColumns(_configData);
            configdata = SetWindowHeightWidth(configdata);
            return configdata;
        }

        public override FTransFeaturesData GetTransConfigRestoreClick(object sender)
        {
            // Starts from an empty configuration, so the result holds only the system-defined
            // token tab (when tokens are enabled) and the 250 by 250 size.
            FTransFeaturesData configdata = new BarcodeTokenWinDesignUC().GetSystemDefinedColumns(new FTransFeaturesData(0));

            configdata = SetWindowHeightWidth(configdata);

            return configdata;
        }

        private void GetBarcodeTokensbyBarcode()
        {
            // Finds the tab by FTabs.ProductBarcodeToken, the same address GetSystemDefinedColumns
            // gives it.
            BFD bfd = _dexph.GetBFD(FTabs.ProductBarcodeToken.ToString(), _configData);

            var barcode = _rowData[BarcodesMstEnum.Barcode.ToString()].ToString();
            if (barcode != null)
            {
                // Single quotes in the barcode are doubled before it goes into the SQL literal, so
                // AB'1 becomes 'AB''1' and the literal stays closed.
                var balsql = @" select 
m.BarcodeId as BarcodeId,
m.Barcode as Barcode,
b.TokenRate as TokenRate
,b.TokenAmt as TokenAmt
from dbo.FBarcodeMst m
join dbo.FBarcodeMst b on b.BarcodeId =m.BarcodeId
where m.Barcode ='" + barcode.Replace("'","''") + "'";

                GetDataBaseResultHelper _dbrh = new GetDataBaseResultHelper();
                DataTable dt = _dbrh.GetDataTableByQuery(balsql);
                if (dt != null && dt.Rows.Count > 0)
                {
                    for (int k = 0; k < dt.Rows.Count; k++)
                    {
                        // Each result row starts from the default values of the tab's body
                        // columns, then every result column (BarcodeId, Barcode, TokenRate,
                        // TokenAmt) is assigned by name.
                        FTransDynamicData row = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfd)));

                        for (int j = 0; j < dt.Columns.Count; j++)
                        {
                            string columnName = dt.Columns[j].ColumnName;

                            row.AssignKeyValue(columnName, dt.Rows[k][columnName]);
                        }

                        #region Add row to item source
                        // Rows are appended in query order. When the query returns no rows, the
                        // tab stays empty.
                        _dexph.AddItemsToSource(bfd, row);
                        #endregion
                    }
                }
            }
        }


    }
    /// <summary>
    /// The constructor casts with as, so _iContextMenu is null for a non-IFContextMenu argument and
    /// for the parameterless default used by the config overrides.
    /// </summary>
    public struct BarcodeTokenWinDesignUC
    {
        private IFContextMenu _iContextMenu;

        public BarcodeTokenWinDesignUC(object iContextMenu)
        {
            _iContextMenu = iContextMenu as IFContextMenu;
        }

        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            // When tokens are disabled for the login, the configuration comes back unchanged.
            if (LoginUserFeatures.EnableToken)
            {
                BFD bfd = new BFD(1);
                bfd.address = FTabs.ProductBarcodeToken.ToString();
                bfd.TabName = "Token";
                bfd.RowDefinitions = 1;
                bfd.TOrientation = Orientation.Vertical;
                // Pre-increment numbers the columns from 1: TokenRate gets position 1 and TokenAmt
                // gets position 2.
                var pos = 0;

                bfd.bodyColsList.Add(new MstTokenRate(++pos, bfd.address, true).colData);
                bfd.bodyColsList.Add(new MstTokenAmt(++pos, bfd.address,true ).colData);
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
