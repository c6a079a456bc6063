/*
 * Opens a modal window that renames one barcode taken from a data row. It shows the current value
 * read-only beside an editable field that refuses typed commas. On Update, header validation and
 * the helper's uniqueness check run first. Then one SQL batch changes the barcode in FBarcodeMst
 * and swaps the old value for the new one in the matching product's comma-separated barcode list.
 * On success the edit and a history XML are recorded and the row's Barcodes cell takes the new
 * value, while reconfiguring closes the window and reopens it for the same row.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using TellaDex.Helpers;
using FI_MessageLib.Default;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.CustomControls;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System;
using System.Data;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Xml.Linq;

namespace WelroLor.Transactions
{
    public class CYRARELBarcodeRenameUC : FusilBaseTrans, IFSubWindowConfig
    {
        FusilTransDesigner _dh;
        public CustomWindow cwin;
        /// <summary>
        /// The caller's row: read for BarcodeId, BId, Product and the old barcode, and written back
        /// with the new barcode after a successful rename.
        /// </summary>
        DataRow _rowData;

        FI_MessageLib.Helper.MSGHelper _msgh;
        /// <summary>
        /// All work happens in the constructor, and ShowDialog blocks until the window closes, so
        /// the OK handler must be attached before it. The role's saved screen settings are laid
        /// over the default columns before the grid is built from them.
        /// </summary>
        public CYRARELBarcodeRenameUC(DataRow rowData)
        {
            _rowData = rowData;
            _dh = new FusilTransDesigner(this);
            _configData = GetBarcodeRenameCols();
            _configData = new FApplyScreenConfigHelper().ApplyConfiguration(Convert.ToInt32(FOtherTabs.BarcodeRename), LoginUserSession._userConfigRoleId, _configData);
            CustomGrid grid = _dh.GetHeaderDesignProcess(_configData);
            // Both the read-only field and the editable field start with the row's current
            // barcode; BarcodeReadOnly keeps it as the old value that the SQL replace later
            // searches for.
            _configData._headerData.AssignKeyValue("BarcodeReadOnly", _rowData[FCols.Barcodes.ToString()]);
            _configData._headerData.AssignKeyValue(FCols.Barcodes.ToString(), _rowData[FCols.Barcodes.ToString()]);
            // RenameBarcodeHistory later reads GetEditTValue on this column as the history
            // OldValue.
            _configData._headerData.AssignEditTValue(FCols.Barcodes.ToString());
            cwin = new CustomWindow(grid, "Update", "Close", "Barcode Rename", false, this);
            cwin.Height = 300;
            cwin.Width = 300;
            // Runs after the grid is built, since it looks up the Barcodes text box among the
            // header controls the grid created.
            BarcodeCommaAdding();
            cwin._ButtonOkClickEvent += new CustomWindow.ButtonOkRoutedEventHandler(cwin__ButtonOkClickEvent);
            cwin.ShowDialog();
        }

        /// <summary>
        /// Supplies a default of 300 for height and for width whenever that dimension is left at
        /// zero; only the restore action calls it.
        /// </summary>
        FTransFeaturesData SetWindowHeightWidth(FTransFeaturesData configdata)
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

        private void BarcodeCommaAdding()
        {
            var barcode = _dh.GetControlByColumnName(_configData.HeaderColsList.ToArray(), FCols.Barcodes.ToString());
            if (barcode != null && barcode is TextBox)
            {
                var bar = barcode as TextBox;
                bar.PreviewTextInput += Barcode_PreviewTextInput;
            }
        }

        /// <summary>
        /// Setting Handled to true discards the typed text, so a comma never reaches the box while
        /// letters and digits pass through.
        /// </summary>
        private void Barcode_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            e.Handled = !AreAllValidNumericChars(e.Text);
        }

        /// <summary>
        /// Returns false as soon as a comma is found and true otherwise, including for an empty
        /// string.
        /// </summary>
        bool AreAllValidNumericChars(string str)
        {
            foreach (char c in str)
            {
                if (c.ToString() == ",")
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// The rename runs only when the header passes validation and BarcodeNameValidation accepts
        /// the new text for this BarcodeId; otherwise the user is told the barcode already exists.
        /// </summary>
        private void cwin__ButtonOkClickEvent(object sender, RoutedEventArgs e)
        {
            FusilTransValidationHelper _validation = new FusilTransValidationHelper();
            if (_validation.HeaderValidation(_configData, _configData._headerData))
            {
                string BARCODE = _configData._headerData.GetStringTValue(FCols.Barcodes.ToString());
                long BarcodeId = Convert.ToInt64(_rowData[FCols.BarcodeId.ToString()]);
                if (new CYRARELTransHelper().BarcodeNameValidation(BARCODE, BarcodeId))
                    RenameBarcodeProcess();
                else
                    _msgh.MessageBox(CalroVio.Enums.MessageType.Information, "Barcode already exists give another barcode.");
            }
        }

        void RenameBarcodeProcess()
        {
            string oldValue = _configData._headerData.GetStringTValue("BarcodeReadOnly");
            string NewValue = _configData._headerData.GetStringTValue(FCols.Barcodes.ToString());
            long BarcodeId = Convert.ToInt64(_rowData[FCols.BarcodeId.ToString()]);
            string Product = _rowData[FCols.Product.ToString()].ToString();
            long bId = Convert.ToInt64(_rowData[FCols.BId.ToString()]);
            StringBuilder qry = new StringBuilder();
            // EscapeSqlText doubles any single quote in the new value so it stays inside the
            // quoted literal.
            string barcodeupdate = "update dbo.FBarcodeMst set Barcode ='" + EscapeSqlText(NewValue) + "' where BarcodeId = " + BarcodeId;
            // The product id is looked up by name and falls back to 0 when no Mst row matches. A
            // comma is prepended so the first entry can match, the old entry is swapped, and STUFF
            // drops the leading comma: with BARCodes 'A1,B2,', old B2 and new C3, ',A1,B2,'
            // becomes ',A1,C3,' and then 'A1,C3,'. An entry matches only when a comma follows it.
            string physicalBarcodeUpdation = "declare @productId bigint set @productId =Isnull((select MstId from dbo.Mst where Name = '" + EscapeSqlText(Product) + "' and TypeId = 1119),0)\r\n" +
                "UPDATE dbo.FI_Trans_CYRAREL_Products SET BARCodes = STUFF(REPLACE(',' + Barcodes, '," + EscapeSqlText(oldValue) + ",', '," + EscapeSqlText(NewValue) + ","
                + "'), 1, 1, '') WHERE ',' + BARCodes LIKE '%," + EscapeSqlText(oldValue) + ",%'  and ProductId = @productId";
            qry.AppendLine(barcodeupdate);
            qry.AppendLine(physicalBarcodeUpdation);
            // Both statements go to the database in one call; an empty result counts as success,
            // and any other result leaves the window open and the row unchanged.
            string msg = new GetDataBaseResultHelper().GetResultFromDB(qry.ToString());
            if (string.IsNullOrEmpty(msg))
            {
                // After success the helper records the edited barcode and history is written. The
                // row's Barcodes cell is then updated so the caller sees the new name.
                new CYRARELTransHelper().InsertEditedBarcodeMst(BarcodeId.ToString());
                RenameBarcodeHistory(BarcodeId, bId);
                _msgh.MessageBox(CalroVio.Enums.MessageType.Information, "Barcode renames successfully.");
                _rowData[FCols.Barcodes.ToString()] = NewValue;
                cwin.Close();
            }
        }

        /// <summary>
        /// Doubles every single quote, so O'K becomes O''K; null is returned unchanged.
        /// </summary>
        static string EscapeSqlText(string value)
        {
            return value == null ? value : value.Replace("'", "''");
        }

        /// <summary>
        /// Builds a BarcodeRename element with one Columns entry holding the old and new values,
        /// and executes the helper's history insert labelled Barcode Rename in its own database
        /// call, apart from the rename batch.
        /// </summary>
        void RenameBarcodeHistory(long bacodeId, long bId)
        {
            XElement xml_Data = new XElement("BarcodeRename");
            XElement columns = new XElement("Columns",
                new XAttribute("ColumnName", "Barcode"),
                new XAttribute("OldValue", _configData._headerData.GetEditTValue(FCols.Barcodes.ToString())),
                new XAttribute("NewValue", _configData._headerData.GetTValue(FCols.Barcodes.ToString())));
            xml_Data.Add(columns);
            var hquery = new CYRARELTransHelper().InsertEditBarcodeHistoryQuery(bacodeId, bId, xml_Data.ToString(), "Barcode Rename");
            new GetDataBaseResultHelper().ExecuteQueryFromDB(hquery);
        }

        /// <summary>
        /// Default layout: one Header group with the read-only Barcode box at position 0 followed
        /// by the editable barcodes column at position 1, positions taken from the list count.
        /// </summary>
        FTransFeaturesData GetBarcodeRenameCols()
        {
            FTransFeaturesData configData = new FTransFeaturesData(0);
            HFD hfd = new HFD(0);
            hfd.GBName = "Barcode Rename";
            hfd.address = FTabs.Header.ToString();
            hfd.RowDefinitions = 0;
            hfd.ColumnDefinitions = 0;
            configData.HeaderColsList.Add(ReadOnlyBarcode(configData.HeaderColsList.Count, hfd.address));
            TransColumnPropertiesData barcodes = new FIBarcodes(configData.HeaderColsList.Count, hfd.address, false, false).colData;
            // The screen fills, reads and saves the new barcodes under the Barcodes column.
            barcodes.ColumnName = FCols.Barcodes.ToString();
            configData.HeaderColsList.Add(barcodes);
            configData.HfdList.Add(hfd);
            return configData;
        }

        /// <summary>
        /// A read-only text box 150 wide, captioned Barcode and keyed BarcodeReadOnly, so the old
        /// value stays apart from the editable column.
        /// </summary>
        public TransColumnPropertiesData ReadOnlyBarcode(int position, string address)
        {
            TransColumnPropertiesData data = new TransColumnPropertiesData();
            data.ColumnName = "BarcodeReadOnly";
            data.DataType = FDataTypes.TextBox.ToString();
            data.Caption = "Barcode";
            data.Position = position;
            data.Address = address;
            data.Width = 150;
            data.IsReadOnly = true;
            data.IsRequired = false;
            return data;
        }

        /// <summary>
        /// When the sub-window configuration is saved, this window closes and a new instance is
        /// built for the same row so the new settings apply; that constructor shows its own dialog.
        /// </summary>
        public void GetConfigData(object sender)
        {
            if (new FConfigHelper().AssignSubWindowConfiguration(Convert.ToInt32(FOtherTabs.BarcodeRename), FOtherTabs.BarcodeRename.ToString(), _configData, this))
            {
                cwin.Close();
                new CYRARELBarcodeRenameUC(_rowData);
            }
        }

        public override FTransFeaturesData GetTransConfigBtnClick(object sender)
        {
            return GetBarcodeRenameCols();
        }

        /// <summary>
        /// Restore returns the default columns with the 300 by 300 default size filled in.
        /// </summary>
        public override FTransFeaturesData GetTransConfigRestoreClick(object sender)
        {
            FTransFeaturesData xml = GetBarcodeRenameCols();
            xml = SetWindowHeightWidth(xml);
            return xml;
        }
    }
}
