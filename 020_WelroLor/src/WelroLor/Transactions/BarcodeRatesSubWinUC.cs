/*
 * Opens a fixed-size dialog that lists the stored rates for one barcode row passed in by the
 * caller. The constructor runs its steps in a set order. It builds the system-defined Rates
 * columns from BarcodeRatesWinDesignUC, applies the user's role configuration for the Barcodes tab
 * on top, and turns the result into a header grid inside a CustomWindow. It then fills the grid
 * from the database and shows the window last. _configData is shared by every step and by the
 * configuration callbacks. After a configuration is saved, those callbacks replace the open dialog
 * with a new instance for the same row.
 */
using CalroVio.Enums;
using FI_MessageLib.Default;
using FI_TransDesigner.CustomControls;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System;

using System.Windows;
using FI_SessionLib.Constants;
using System.Data;
using CalveRel.Constants;

namespace WelroLor.Transactions
{
    public class BarcodeRatesSubWinUC : LandevelBaseTrans, IFSubWindowConfig
    {
        private FIDevExpHelper _dexph;
        LandevelTransDesigner _dh;
        public CustomWindow cwin;
        /// <summary>
        /// Source row from the caller. The rate lookup reads its Barcode and ProductId columns, and
        /// the ProductId value is compared with the product's master name, not its numeric id.
        /// </summary>
        private DataRow _rowData;

        public BarcodeRatesSubWinUC(DataRow rowData)
        {
            if (rowData != null)
            {
                _rowData = rowData;
            }

            _dh = new LandevelTransDesigner(this);

            this._configData = new FTransFeaturesData(0);
            BarcodeRatesWinDesignUC w = new BarcodeRatesWinDesignUC(this);
            _configData = w.GetSystemDefinedColumns(_configData);
            _configData.screenFunctionalityList = w.Functionality(_configData);

            // Applied after the system columns are built, so the role's saved settings for the
            // Barcodes tab work on those columns.
            _configData = new FApplyScreenConfigHelper().ApplyConfiguration( (int)FOtherTabs.Barcodes, LoginUserSession._userConfigRoleId, this._configData);

            CustomGrid ucHeader = _dh.GetHeaderDesignProcess(_configData);



            cwin = new CustomWindow(ucHeader, "", "", "Barcode Rates", false, this);
            // Runs after ApplyConfiguration, so the window is 350 high and 550 wide whatever size
            // the stored configuration held.
            _configData = SetWindowHeightWidth(_configData);
            cwin.Height = _configData.WindowHeight;
            cwin.Width = _configData.WindowWidth;
            cwin.Loaded += cwin_Loaded;

            // Rows are loaded before ShowDialog, so the grid already holds data when the window
            // appears.
            GetBarcodeRatesbyBarcode();

            cwin._ButtonOkClickEvent += Cwin__ButtonOkClickEvent;
            cwin.ShowDialog();
        }

       

        private void cwin_Loaded(object sender, RoutedEventArgs e)
        {
            new FControlsFocusHelper().ScreenOpenFirstControlGotFocus(_configData);
        }

      
        private void Cwin__ButtonOkClickEvent(object sender, RoutedEventArgs e)
        {
            
        }

      

      

        private FTransFeaturesData SetWindowHeightWidth(FTransFeaturesData configdata)
        {
            configdata.WindowHeight = 350;
            configdata.WindowWidth = 550;
            return configdata;
        }

        public void GetConfigData(object sender)
        {
            FConfigHelper fConfigHelper = new FConfigHelper();

            // When a new configuration is stored, the dialog closes and a new instance is built
            // for the same row, so the constructor applies the new settings from the start.
            if (fConfigHelper.AssignSubWindowConfiguration(FOtherTabs.Barcodes, this._configData, this))
            {
                cwin.Close();
                BarcodeRatesSubWinUC pwin = new BarcodeRatesSubWinUC(_rowData);
            }
        }

        public override FTransFeaturesData GetTransConfigBtnClick(object sender)
        {
            var configData = new BarcodeRatesWinDesignUC().GetSystemDefinedColumns(this._configData);
            configData = SetWindowHeightWidth(configData);
            return configData;
        }

        public override FTransFeaturesData GetTransConfigRestoreClick(object sender)
        {
            // Starts from an empty FTransFeaturesData, so restore yields only the system-defined
            // Rates columns. GetTransConfigBtnClick, by contrast, builds on the current
            // configuration.
            var configData = new BarcodeRatesWinDesignUC().GetSystemDefinedColumns(new FTransFeaturesData(0));
            configData = SetWindowHeightWidth(configData);
            return configData;
        }

        private void GetBarcodeRatesbyBarcode()
        {
            BFD bodyData = _dexph.GetBFD(FTabs.Rates.ToString(), _configData);
            var barcode = _rowData["Barcode"].ToString();
            string productId = _rowData["ProductId"].ToString();

            if (barcode != null)
            {
                // The left join keeps a barcode that has no rate rows, and ISNULL turns its
                // missing rates into 0. Single quotes are doubled, so a barcode AB'1 is sent as
                // 'AB''1'. The product's master name from dbo.MstName is returned under the alias
                // ProductId, and the raw id under P.
                var MstSql = "select  a.BarcodeId, a.Barcode as Barcode,a.ProductId as P,dbo.MstName(a.ProductId) as ProductId,r.BId as BId, \r\n" +
                    "ISNULL(r.MRP,0)  as MRP,ISNULL(r.PCost,0) as PCost,ISNULL(r.PRate,0) as PRate,ISNULL(r.RSP,0) as RSP,ISNULL(r.RSPDisc,0) as RSPDisc,\r\n" +
                    "ISNULL(r.RSPDiscRate,0) as RSPDiscRate\t\r\nfrom dbo.FBarcodeMst a\r\n" +
                    "left join dbo.FBRates r on r.BarcodeId =a.BarcodeId\r\n"+
                     "where a.Barcode = '" + barcode.Replace("'", "''") + "' and dbo.MstName(a.ProductId) =  '"+productId.Replace("'", "''")+"' Order by a.Barcode  ";
                DataTable existingdt;

                existingdt = new BelveLin.Helpers.GetDataBaseResultHelper().GetDataTableByQuery(MstSql);
                if (existingdt != null && existingdt.Rows.Count > 0)
                {
                    for (int i = 0; i < existingdt.Rows.Count; i++)
                    {
                        // Each result row starts from the default values of the Rates body fields.
                        // Every query column, including BarcodeId and P, is then copied in under
                        // its alias before the row is added to the grid source.
                        FTransDynamicData bodyRow = new FTransDynamicData(
                            new FV2DesignerHelper().GetDefaultDictionary(
                            _dexph.GetBodyDict(bodyData)));

                        // Assign existing data
                        for (int j = 0; j < existingdt.Columns.Count; j++)
                        {
                            var colName = existingdt.Columns[j].ColumnName.ToString();
                            bodyRow.AssignKeyValue(colName, existingdt.Rows[i][colName]);
                        }
                        _dexph.AddItemsToSource(bodyData, bodyRow);
                    }
                }
            }
        }
    }
}
