/*
 * Shows a dialog for renaming one barcode: a read-only box holds the current barcode, and an
 * editable barcode field starts with the same value. On Update the header is validated, then
 * ERPTransHelper checks the new name against the row's BarcodeId, and only if that check passes
 * does an UPDATE on FBarcodeMst write the new text. When the database call returns an empty
 * string, the DataRow gets the new barcode and the window closes. The configuration must be built
 * and the header grid designed before the two values are assigned.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using TellaDex.Helpers;
using FI_MessageLib.Default;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner;
using FI_TransDesigner.CustomControls;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace BelveRel.ERPTransactions
{
    /// <summary>
    /// Dialog screen built on the transaction designer; implements IFSubWindowConfig so its layout
    /// can be reconfigured.
    /// </summary>
    public class ERPBarcodeRenameUC : FusilBaseTrans, IFSubWindowConfig
    {
    #region Variable Declaration
        FusilTransDesigner _dh;

        public CustomWindow cwin;

        /// <summary>
        /// Source row: supplies Barcode and BarcodeId, and gets the new barcode written back into
        /// it.
        /// </summary>
        DataRow _rowData;

        MSGHelper _msgh = new MSGHelper();

    #endregion

    #region Constructor

        public ERPBarcodeRenameUC(DataRow rowData)
        {
            _rowData = rowData;

            _dh = new FusilTransDesigner(this); ;

            _configData = GetBarcodeRenameCols();

            // Saved layout changes for the current config role are applied before the grid is
            // built.
            _configData = new FApplyScreenConfigHelper().ApplyConfiguration(Convert.ToInt32(FOtherTabs.ERPBarcodeRename), LoginUserSession._userConfigRoleId, _configData);

            CustomGrid headerScreen = _dh.GetHeaderDesignProcess(_configData);
            // Both fields start with the current barcode; only the second one is editable, so the
            // first one keeps the old value visible.
            _configData._headerData.AssignKeyValue("BarcodeReadOnly", _rowData[FCols.Barcode.ToString()]);
            _configData._headerData.AssignKeyValue(FCols.Barcode.ToString(), _rowData[FCols.Barcode.ToString()]);

            cwin = new CustomWindow(headerScreen, "Update", "Close", "Barcode Rename", false, this);
            cwin.Height = 300;
            cwin.Width = 300;
            // The handler is attached before ShowDialog so that Update clicks reach it.
            cwin._ButtonOkClickEvent += new CustomWindow.ButtonOkRoutedEventHandler(cwin__ButtonOkClickEvent);
            cwin.ShowDialog();
        }
        /// <summary>
        /// A height or width of 0 becomes 300; any non-zero value is kept.
        /// </summary>
        private FTransFeaturesData SetWindowHeightWidth(FTransFeaturesData configdata)
        {
            if (configdata.WindowHeight == 0)
            {
                configdata.WindowHeight = 300;
            }
            if (configdata.WindowWidth == 0)
            {
                configdata.WindowWidth = 300;
            }
            return configdata;
        }

        /// <summary>
        /// Runs in this order: header validation, then the name check for this BarcodeId, then the
        /// rename. If the name check fails, an "already exists" warning is shown and nothing is
        /// written.
        /// </summary>
        private void cwin__ButtonOkClickEvent(object sender, RoutedEventArgs e)
        {
            if (new FusilTransValidationHelper().HeaderValidation(_configData, _configData._headerData))
            {
                string barcodeName = _configData._headerData.GetStringTValue(FCols.Barcode.ToString());

                long barcodeId = Convert.ToInt64(_rowData[FCols.BarcodeId.ToString()]);

                if (new ERPTransHelper().BarcodeNameValidation(barcodeName, barcodeId))
                {
                    RenameBarcodeProcess();
                }
                else
                {
                    _msgh.MessageBox(MessageType.WarningResourceMsg, "Barcode already exists give another barcode.");
                }
            }
        }

        /// <summary>
        /// Writes the new barcode text for the row's BarcodeId.
        /// </summary>
        private void RenameBarcodeProcess()
        {
            string barcode = _configData._headerData.GetStringTValue(FCols.Barcode.ToString());
            long barcodeId = Convert.ToInt64(_rowData[FCols.BarcodeId.ToString()]);
            long barcodeNameId = Convert.ToInt64(_rowData[FCols.BarcodeNameId.ToString()]);

            // Single quotes in the barcode are doubled for the SQL literal, so O'Neil is sent as
            // O''Neil; a null barcode concatenates as an empty string.
            string query = "update dbo.FBarcodeMst set Barcode ='" + barcode?.Replace("'", "''") + "' where BarcodeId = '" + barcodeId.ToString() + "'";
            string result = new GetDataBaseResultHelper().GetResultFromDB(query);

            // Only an empty result updates the row and closes the window.
            if (string.IsNullOrEmpty(result))
            {
                _msgh.MessageBox(MessageType.WarningResourceMsg, "Barcode renames successfully.");
                _rowData[FCols.Barcode.ToString()] = barcode;
                cwin.Close();
            }
        }

        /// <summary>
        /// Layout with two columns: the read-only box at position 0 and the editable barcode field
        /// at position 1, taken from HeaderColsList.Count().
        /// </summary>
        private FTransFeaturesData GetBarcodeRenameCols()
        {
            FTransFeaturesData configData = new FTransFeaturesData(0);

            HFD hfData = new HFD(0);
            hfData.GBName = "Barcode Rename";
            hfData.address = FTabs.Header.ToString();
            hfData.RowDefinitions = 0;
            hfData.ColumnDefinitions = 0;

            #region Header Cols

            configData.HeaderColsList.Add(ReadOnlyBarcode(configData.HeaderColsList.Count(), hfData.address));
            configData.HeaderColsList.Add(new FIBarcodes(configData.HeaderColsList.Count(), hfData.address, false, true).colData);

            #endregion

            configData.HfdList.Add(hfData);
            return configData;
        }
        
        /// <summary>
        /// Text box with the column name BarcodeReadOnly; the constructor assigns its value under
        /// that key.
        /// </summary>
        public TransColumnPropertiesData ReadOnlyBarcode(int position, string address)
        {
            TransColumnPropertiesData colData = new TransColumnPropertiesData()
            {
                ColumnName = "BarcodeReadOnly",
                DataType = FDataTypes.TextBox.ToString(),
                Caption = "Barcode",
                Position = position,
                Address = address,
                Width = 150,
                IsReadOnly = true,
                IsRequired = false
            };
            return colData;
        }

        public void GetConfigData(object sender)
        {
            FConfigHelper _config = new FConfigHelper();

            // On a successful save, the dialog closes and a new one opens for the same row with
            // the new layout.
            if (_config.AssignSubWindowConfiguration(Convert.ToInt32(FOtherTabs.ERPBarcodeRename), FOtherTabs.ERPBarcodeRename.ToString(), _configData, this))
            {
                cwin.Close();
                ERPBarcodeRenameUC boardsbin = new ERPBarcodeRenameUC(_rowData);
            }
        }

        //used to assign empty grid structure to design screen
        public override FTransFeaturesData GetTransConfigBtnClick(object sender)
        {
            return GetBarcodeRenameCols();
        }
        //assign single grid screen props to empty grid structure
        public override FTransFeaturesData GetTransConfigRestoreClick(object sender)
        {
            // The default layout with the window size filled in by SetWindowHeightWidth.
            FTransFeaturesData configdata = GetBarcodeRenameCols();
            configdata = SetWindowHeightWidth(configdata);
            return configdata;
        }

        #endregion
    }
} 
