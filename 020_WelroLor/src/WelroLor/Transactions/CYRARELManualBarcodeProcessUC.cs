/*
 * Collects the barcodes for one transaction body row in a modal dialog. The user can type or scan
 * a barcode, or load a text file with one barcode per line. Each barcode is checked against the
 * barcode master table according to the login options, and accepted barcodes become rows in a
 * one-column grid. The constructor builds the layout, loads barcodes already stored on the row,
 * sets the item counter label and then shows the window, so it blocks until the window closes. The
 * row's barcode type and the IsSerialNoBarcode header flag decide how many rows are allowed: the
 * row quantity in serial mode, otherwise exactly one. On OK, after the count and expiry checks
 * pass, the grid is written back to the row.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using TellaDex.Helpers;
using FI_MessageLib.Default;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.CustomControls;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Input;

namespace WelroLor.Transactions
{
    /// <summary>
    /// The base class's hooks are overridden below to react to the Add and BBrowse buttons, the
    /// IsUnique checkbox, the Delete menu item and Enter in the barcode box.
    /// </summary>
    public class CYRARELManualBarcodeProcessUC : FusilBaseTrans
    {
        FusilTransDesigner _dh;
        /// <summary>
        /// Public, so the code that creates this object can read the window state, such as
        /// OKClicked, after the constructor returns.
        /// </summary>
        public CustomWindow cwin;
        /// <summary>
        /// The body row being edited. Its quantity, barcode type, product and stored barcodes are
        /// read here, and the results are written back to it on OK.
        /// </summary>
        FTransDynamicData _rowData;
        /// <summary>
        /// The control of the NoOfItems header column. It stays null if that column has no label,
        /// and SetSerialNoText then does nothing.
        /// </summary>
        FCustomLabel serialNolbl;
        FIDevExpHelper _dexph;
        /// <summary>
        /// Key of the quantity column inside _rowData; its value caps the row count in serial mode.
        /// </summary>
        string _qtyName;
        /// <summary>
        /// Filled only by AssignBarcodesToNarration and then stored on the row under ChildBody.
        /// </summary>
        List<CommonMstData> barcodesList;
        /// <summary>
        /// The caller's body rows, read only by CheckBarcodeInBodyDataSource to look for a barcode
        /// in other rows' comma-separated lists.
        /// </summary>
        ObservableCollection<FTransDynamicData> _bodyDataSource;
        /// <summary>
        /// The transaction header; its DcDate is the lower bound for the expiry date.
        /// </summary>
        FTransDynamicData _mainheaderData;
        MSGHelper _msgh;
        /// <summary>
        /// Order matters here: the layout must exist before it is designed, and existing barcodes
        /// must be loaded before the label is set so the count includes them. ShowDialog comes last
        /// and blocks.
        /// </summary>
        public CYRARELManualBarcodeProcessUC(FTransDynamicData rowData, string qtyName, ObservableCollection<FTransDynamicData> bodyDataSource,
            long isSerialNoProduct, FTransDynamicData mainheaderData)
        {
            _qtyName = qtyName;
            _rowData = rowData;
            _bodyDataSource = bodyDataSource;
            _mainheaderData = mainheaderData;
            barcodesList = new List<CommonMstData>();
            _dh = new FusilTransDesigner(this);
            // The parameter is a barcode type id; it only decides whether the ExpiryDate column is
            // added.
            _configData = GetManualBarcodeCols(isSerialNoProduct);
            var maingrid = _dh.GetHeaderDesignProcess(_configData);
            // Must run after GetHeaderDesignProcess, because it adds rows to the body grid that
            // the design step creates.
            GetExistingData();
            // Finds the NoOfItems column so its label control can show the running count.
            var count = _configData.HeaderColsList.Where(x => x.ColumnName.Equals(CYRARELColNames.NoOfItems.ToString())).ToList();
            if (count != null && count.Count > 0 && count[0].Element != null && count[0].Element is FCustomLabel)
            {
                serialNolbl = count[0].Element as FCustomLabel;
                if (serialNolbl != null)
                {
                    SetSerialNoText();
                }
            }
            FRGFHelper cyrarelH = new FRGFHelper();
            cyrarelH.BarcodeCommaAdding(_configData);
            cwin = new CustomWindow(maingrid, "OK", "Close", "MB");
            cwin.Height = 500.0;
            cwin.Width = 500;
            cwin.Loaded += new RoutedEventHandler(cwin_Loaded);
            cwin._ButtonOkClickEvent += cwin__ButtonOkClickEvent;
            // The ExpiryDate key exists only when the expiry column was added, so it is prefilled
            // from the row only for BatchBarcodeWithExpiry.
            if (_configData._headerData._MyDict.ContainsKey(CYRARELColNames.ExpiryDate.ToString()))
            {
                _configData._headerData.AssignKeyValue(CYRARELColNames.ExpiryDate.ToString(), _rowData.GetDateTimeTValue(CYRARELColNames.ExpiryDate.ToString()));
            }
            // Modal, so the constructor returns only after OK or Close has closed the window.
            cwin.ShowDialog();
        }

        /// <summary>
        /// Runs once the window has loaded, so the first control can actually take focus.
        /// </summary>
        private void cwin_Loaded(object sendeaaaaar, RoutedEventArgs e)
        {
            FControlsFocusHelper cf = new FControlsFocusHelper();
            cf.ScreenOpenFirstControlGotFocus(_configData);
        }
        /// <summary>
        /// Handles reopening a row. If the row already holds a barcode string, each parsed barcode
        /// becomes a grid row and the stored serial flag is restored. Otherwise the flag is preset
        /// to true only for SerialNoBarcodeProduct.
        /// </summary>
        private void GetExistingData()
        {
            if (!string.IsNullOrEmpty(_rowData.GetStringTValue(FCols.StrBarcodes.ToString())))
            {
                var barcodelist = new FIDevExpHelper().GetBarcodeList(_rowData);
                if (barcodelist != null && barcodelist.Count() > 0)
                {
                    // The flag is restored only when at least one barcode was parsed; otherwise
                    // the header keeps its default.
                    _configData._headerData.AssignKeyValue(FCols.IsSerialNoBarcode.ToString(), _rowData.GetBooleanTValue(FCols.IsSerialNoBarcode.ToString()));
                    var bfddata = new FusilDesignerHelper().GetBFD(FTabs.Body.ToString(), _configData);
                    for (int i = 0; i < barcodelist.Count(); i++)
                    {
                        // Each new row starts from the body's default dictionary, so it has every
                        // body column before the barcode is set.
                        FTransDynamicData bodyRow = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfddata)));
                        bodyRow.AssignKeyValue(FCols.StrBarcodes.ToString(), barcodelist[i]);
                        _dexph.AddItemsToSource(bfddata, bodyRow);
                    }
                }
            }
            else
            {
                if (_rowData.GetLongTValue(FCols.CmbBarcodeType.ToString()).Equals((long)MstIdsEnum.SerialNoBarcodeProduct))
                {
                    _configData._headerData.AssignKeyValue(FCols.IsSerialNoBarcode.ToString(), true);
                }
            }
        }
        /// <summary>
        /// Writes "No of Items : X of N", where N is the current grid row count and X is the
        /// target: the row quantity in serial mode, otherwise 1. Barcode types outside the two
        /// groups leave the label unchanged.
        /// </summary>
        private void SetSerialNoText()
        {
            if (serialNolbl != null)
            {
                var bfddata = new FusilDesignerHelper().GetBFD(FTabs.Body.ToString(), _configData);
                var ncb = _rowData.GetLongTValue(FCols.CmbBarcodeType.ToString());
                var itemscount = _dexph.GetBodyDataSource(bfddata).Count();
                // The quantity is shown as text; a value with two decimals such as 5.00 loses its
                // last three characters and shows as 5.
                var qtystring = _rowData.GetDecimalTValue(_qtyName).ToString();
                if (qtystring.EndsWith("00"))
                {
                    qtystring = qtystring.Remove(qtystring.Length - 3);
                }
                // For serial and splittable products the flag picks between the quantity and a
                // single item.
                if (ncb.Equals((long)MstIdsEnum.SerialNoBarcodeProduct) || ncb.Equals((long)MstIdsEnum.SplitableBarcodeProduct))
                {
                    if (_configData._headerData.GetBooleanTValue(FCols.IsSerialNoBarcode.ToString()))
                    {
                        serialNolbl.Text = "No of Items : " + qtystring + " of " + itemscount;
                        serialNolbl.FontWeight = FontWeights.Bold;
                    }
                    else
                    {
                        serialNolbl.Text = "No of Items : " + 1 + " of " + itemscount;
                        serialNolbl.FontWeight = FontWeights.Bold;
                    }
                    return;
                }
                else if (ncb.Equals((long)MstIdsEnum.BatchBarcodeProduct) || ncb.Equals((long)MstIdsEnum.BatchBarcodeWithPLU)
                    || ncb.Equals((long)MstIdsEnum.BatchBarcodeWithExpiry) || ncb.Equals((long)MstIdsEnum.BatchWithMultiUnits)
                    || ncb.Equals((long)MstIdsEnum.ThanBarcodeProduct))
                {
                    if (!_configData._headerData.GetBooleanTValue(FCols.IsSerialNoBarcode.ToString()))
                    {
                        serialNolbl.Text = "No of Items : " + 1 + " of " + itemscount;
                        serialNolbl.FontWeight = FontWeights.Bold;
                    }
                    else
                    {
                        serialNolbl.Text = "No of Items : " + qtystring + " of " + itemscount;
                        serialNolbl.FontWeight = FontWeights.Bold;
                    }
                }
            }
        }

        /// <summary>
        /// Only the item whose header is "Delete" is handled. The designer removes the selected
        /// row, then the label is refreshed so the count drops. The base handler always runs
        /// afterwards.
        /// </summary>
        public override FTransDynamicData MenuItemClick(object sender)
        {
            if (sender != null)
            {
                var cmi = sender as CustomMenuItem;
                if (cmi != null && cmi.Header.Equals("Delete"))
                {
                    _dh.RowDeleteProcess(cmi, _configData, this);
                    SetSerialNoText();
                }
            }
            return base.MenuItemClick(sender);
        }

        /// <summary>
        /// NB: IsSerialNoProductId = 10009100000830
        /// </summary>
        /// <param name="isSerialNoProduct"></param>
        /// <returns></returns>
        private FTransFeaturesData GetManualBarcodeCols(long isSerialNoProduct)
        {
            // Builds the dialog layout: two design rows 30 and 70 high, and header H1 holding the
            // barcode box, Add, the item counter, an optional expiry date, IsUnique and Browse.
            // The body tab has a single barcode column and a Delete menu. This local hides the
            // field of the same name; the constructor assigns the returned value to the field.
            FTransFeaturesData _configData = new FTransFeaturesData();
            _configData.DesignList.Add(new TransConfigDesignData { Row = 0, RowHeight = 30 });
            _configData.DesignList.Add(new TransConfigDesignData { Row = 1, RowHeight = 70 });


            HFD headerdesignObj = new HFD();
            headerdesignObj.address = "H1";
            headerdesignObj.RowDefinitions = 0;

            // Each column's index is the list count at the moment it is added, so the order of
            // these calls sets the on-screen order.
            _configData.HeaderColsList.Add(new CYRARELStrBarcodes(_configData.HeaderColsList.Count(), headerdesignObj.address).colData);
            _configData.HeaderColsList.Add(new CYRARELAdd(_configData.HeaderColsList.Count(), headerdesignObj.address, false).colData);
            _configData.HeaderColsList.Add(new CYRARELNoOfItems(_configData.HeaderColsList.Count(), headerdesignObj.address).colData);
            // Expiry entry is offered only for BatchBarcodeWithExpiry, which is what later creates
            // the ExpiryDate key that the other methods test for.
            if (isSerialNoProduct.Equals((long)MstIdsEnum.BatchBarcodeWithExpiry))
            {
                _configData.HeaderColsList.Add(new RGFMBExpiryDate(_configData.HeaderColsList.Count(), headerdesignObj.address).colData);
            }
            _configData.HeaderColsList.Add(new CYRARELIsUnique(_configData.HeaderColsList.Count(), headerdesignObj.address).colData);
            _configData.HeaderColsList.Add(new FIBBrowse((_configData.HeaderColsList.Count()), headerdesignObj.address, false, "Browse").colData);

            _configData.HfdList.Add(headerdesignObj);

            // The body address FTabs.Body is the key that every later GetBFD call uses to find
            // this grid.
            BFD trf = new BFD() { TabName = "General", address = FTabs.Body.ToString(), RowDefinitions = 1 };
            trf.SetGCMinHeight(200);

            // MenuItemClick matches this item by its header text, so the label and the comparison
            // there must stay the same.
            CustomMenuItem cmi = new CustomMenuItem(this, "Delete") { address = trf.address };
            trf._menuItemsList = new CustomMenuItem[1];
            trf._menuItemsList[0] = cmi;

            trf.bodyColsList.Add(new CYRARELStrBBarcode(trf.bodyColsList.Count(), trf.address).colData);
            _configData.BfdList.Add(trf);
            return _configData;

        }
        /// <summary>
        /// The &amp;&amp; operator short-circuits, so the expiry date is not checked when the count
        /// check fails. OKClicked is set before the row is written and the window closes.
        /// </summary>
        private void cwin__ButtonOkClickEvent(object sender, RoutedEventArgs e)
        {
            if (ButtonOkClickValidation() && ValidateExpiryDate())
            {
                cwin.OKClicked = true;
                AssignBarcodesToNarration();
                cwin.Close();
            }
        }
        /// <summary>
        /// The expiry date must be strictly after the transaction date; a date equal to DcDate is
        /// rejected. The check passes when the expiry column is absent.
        /// </summary>
        public bool ValidateExpiryDate()
        {
            if (_configData._headerData._MyDict.ContainsKey(CYRARELColNames.ExpiryDate.ToString()))
            {
                if (_configData._headerData.GetDateTimeTValue(CYRARELColNames.ExpiryDate.ToString()) > _mainheaderData.GetDateTimeTValue(FCols.DcDate.ToString()))
                {
                    return true;
                }
                else
                {
                    _msgh.MessageBox(MessageType.Information, "ExpiryDate must be greater then transaction date.");
                    return false;
                }
            }
            else
            {
                return true;
            }
        }
        /// <summary>
        /// An empty grid is rejected with a message. Otherwise the flag decides the rule: in serial
        /// mode the row count must reach the quantity, otherwise there must be exactly one row. For
        /// a barcode type outside both groups the method returns false without a message. Example:
        /// quantity 3, flag set, 2 rows gives "Add Remaining Serail No's of Qty."
        /// </summary>
        public bool ButtonOkClickValidation()
        {
            var bfddata = new FusilDesignerHelper().GetBFD(FTabs.Body.ToString(), _configData);
            var isserailnobarcodeflag = _configData._headerData.GetBooleanTValue(FCols.IsSerialNoBarcode.ToString());
            var itemscount = _dexph.GetBodyDataSource(bfddata).Count();
            if (itemscount > 0)
            {
                var ncb = _rowData.GetLongTValue(FCols.CmbBarcodeType.ToString());
                if (ncb.Equals((long)MstIdsEnum.SerialNoBarcodeProduct) || ncb.Equals((long)MstIdsEnum.SplitableBarcodeProduct))
                {
                    if (isserailnobarcodeflag)
                    {
                        return SerialNoBarcodeValidation(itemscount);
                    }
                    else
                    {
                        return BarchBarcodeValidation(itemscount);
                    }
                }
                else if (ncb.Equals((long)MstIdsEnum.BatchBarcodeProduct) || ncb.Equals((long)MstIdsEnum.BatchBarcodeWithPLU)
                   || ncb.Equals((long)MstIdsEnum.BatchBarcodeWithExpiry) || ncb.Equals((long)MstIdsEnum.BatchWithMultiUnits)
                    || ncb.Equals((long)MstIdsEnum.ThanBarcodeProduct))
                {
                    if (isserailnobarcodeflag)
                    {
                        return SerialNoBarcodeValidation(itemscount);
                    }
                    else
                    {
                        return BarchBarcodeValidation(itemscount);
                    }
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Information, "Add Serail No of Qty.");
                return false;
            }
            return false;
        }
        /// <summary>
        /// The count is compared as a decimal, so a quantity of 2.5 needs 3 rows. Having more rows
        /// than the quantity still passes.
        /// </summary>
        private bool SerialNoBarcodeValidation(int bodySourcecount)
        {
            if ((decimal)bodySourcecount < _rowData.GetDecimalTValue(_qtyName))
            {
                _msgh.MessageBox(MessageType.Information, "Add Remaining Serail No's of Qty.");
                return false;
            }
            return true;
        }
        /// <summary>
        /// Passes only with exactly one row; a failure shows no message.
        /// </summary>
        private bool BarchBarcodeValidation(int bodySourcecount)
        {
            if (bodySourcecount == 1)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Joins the Name of each grid barcode with a trailing comma, for example A and B become
        /// "A,B,". It also stores the CommonMstData list, which keeps each barcode's master id (0
        /// for barcodes not yet in the master), plus the serial flag and the expiry date when that
        /// column exists.
        /// </summary>
        public void AssignBarcodesToNarration()
        {
            string barcodelists = string.Empty;
            var bfddata = new FusilDesignerHelper().GetBFD(FTabs.Body.ToString(), _configData);
            var bodysource = _dexph.GetBodyDataSource(bfddata).ToList();
            for (int i = 0; i < bodysource.Count; i++)
            {
                var barcode = bodysource[i].GetCMDTValue(FCols.StrBarcodes.ToString());
                barcodelists = barcodelists + barcode.Name + ",";
                barcodesList.Add(barcode);
            }
            _rowData.AssignKeyValue(FCols.StrBarcodes.ToString(), barcodelists);
            _rowData.AddMemberToDict(FCols.ChildBody.ToString(), FDataTypes.ObservableCollectionCommonMstData.ToString(), barcodesList);
            _rowData.AddMemberToDict(FCols.IsSerialNoBarcode.ToString(), FDataTypes.Boolean.ToString(), _configData._headerData.GetBooleanTValue(FCols.IsSerialNoBarcode.ToString()));
            if (_configData._headerData._MyDict.ContainsKey(CYRARELColNames.ExpiryDate.ToString()))
            {
                _rowData.AssignKeyValue(CYRARELColNames.ExpiryDate.ToString(), _configData._headerData.GetDateTimeTValue(CYRARELColNames.ExpiryDate.ToString()));
            }
        }

        /// <summary>
        /// The column names are matched as literal strings. The base handler runs after the case is
        /// handled, whatever the outcome.
        /// </summary>
        public override int ButtonProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
            {
                switch (columnData.ColumnName)
                {
                    case "Add":
                        // Add takes the text currently in the header barcode box.
                        var barcode = _configData._headerData.GetStringTValue(FCols.StrBarcodes.ToString());
                        AddButtonClickProcess(barcode);
                        break;

                    case "BBrowse":
                        BrowseProcess();
                        break;
                }
            }
            return base.ButtonProcess(sender, columnData, rowData);
        }

        /// <summary>
        /// The label depends on the serial flag, so it is recomputed whenever the IsUnique checkbox
        /// changes.
        /// </summary>
        public override int CheckBoxProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null && columnData.ColumnName == "IsUnique")
            {
                SetSerialNoText();
            }
            return base.CheckBoxProcess(sender, columnData, rowData);
        }
        /// <summary>
        /// The login options choose the check. With DisableBarcodeCreation, the barcode must
        /// already exist in FBarcodeMst for the row's product, and its id is used. Without it,
        /// AllowBarcodeMultipleInputs accepts any barcode with id 0, and otherwise the barcode must
        /// not exist yet. The label is refreshed after every attempt.
        /// </summary>
        private void AddButtonClickProcess(string barcode)
        {
            if (Validation())
            {
                if (LoginUserOptions.AllowBarcodeMultipleInputs)
                {
                    if (LoginUserOptions.DisableBarcodeCreation)
                    {
                        // Single quotes are doubled so the barcode stays inside the SQL string
                        // literal; only the first matching row is used.
                        string query = "Select BarcodeId,ProductId,ISNULL(dbo.MstName(ProductId),'') as ProductName from dbo.FBarcodeMst where Barcode='" + barcode?.Replace("'", "''") + "'";
                        DataTable result = new GetDataBaseResultHelper().GetDataTableByQuery(query);
                        if (result != null && result.Rows.Count > 0)
                        {
                            long barcodeid;
                            // TryParse leaves 0 when a column does not parse.
                            long.TryParse(result.Rows[0]["BarcodeId"].ToString(), out barcodeid);
                            long prductid;
                            long.TryParse(result.Rows[0]["ProductId"].ToString(), out prductid);

                            // A barcode that belongs to another product is refused and that
                            // product's name is shown.
                            if (_rowData.GetCMDTValue(FCols.NcbCmbProductList.ToString()).Id.Equals(prductid))
                            {
                                BarcodeAddingProcess(_rowData.GetLongTValue(FCols.CmbBarcodeType.ToString()), barcode, barcodeid);
                            }
                            else
                            {
                                _msgh.MessageBox(MessageType.Information, "Barcode already exists to another product '" + result.Rows[0]["ProductName"]?.ToString() + "'.");
                            }
                        }
                        else
                        {
                            _msgh.MessageBox(MessageType.Information, "Barcode doesnot exists in database. Please create barcode.");
                        }
                    }
                    else
                    {
                        BarcodeAddingProcess(_rowData.GetLongTValue(FCols.CmbBarcodeType.ToString()), barcode, 0);
                    }
                }
                else
                {
                    if (LoginUserOptions.DisableBarcodeCreation)
                    {
                        string query = "Select BarcodeId,ProductId,ISNULL(dbo.MstName(ProductId),'') as ProductName from dbo.FBarcodeMst where Barcode='" + barcode?.Replace("'", "''") + "'";
                        DataTable result = new GetDataBaseResultHelper().GetDataTableByQuery(query);
                        if (result != null && result.Rows.Count > 0)
                        {
                            long barcodeid;
                            long.TryParse(result.Rows[0]["BarcodeId"].ToString(), out barcodeid);
                            long prductid;
                            long.TryParse(result.Rows[0]["ProductId"].ToString(), out prductid);

                            if (_rowData.GetCMDTValue(FCols.NcbCmbProductList.ToString()).Id.Equals(prductid))
                            {
                                BarcodeAddingProcess(_rowData.GetLongTValue(FCols.CmbBarcodeType.ToString()), barcode, barcodeid);
                            }
                            else
                            {
                                _msgh.MessageBox(MessageType.Information, "Barcode already exists to another product '" + result.Rows[0]["ProductName"]?.ToString() + "'.");
                            }
                        }
                        else
                        {
                            _msgh.MessageBox(MessageType.Information, "Barcode doesnot exists in database. Please create barcode.");
                        }
                    }
                    else
                    {
                        // With creation enabled and single input, an existing barcode is refused;
                        // an empty result means the barcode is new and is added with id 0.
                        string query = "Select BarcodeId from dbo.FBarcodeMst where Barcode='" + barcode?.Replace("'", "''") + "'";
                        var result = new GetDataBaseResultHelper().GetResultFromDB(query);
                        if (string.IsNullOrEmpty(result))
                        {
                            BarcodeAddingProcess(_rowData.GetLongTValue(FCols.CmbBarcodeType.ToString()), barcode, 0);
                        }
                        else
                        {
                            _msgh.MessageBox(MessageType.Information, "Barcode already exists in database.");
                        }
                    }
                }
                SetSerialNoText();
            }
        }

        /// <summary>
        /// If the grid already has rows, the user is asked whether to clear them first. Then every
        /// non-empty line of the chosen file goes through AddButtonClickProcess, so file entries
        /// get the same database checks and capacity limits as typed ones. The body summary is
        /// updated at the end.
        /// </summary>
        private void BrowseProcess()
        {
            string FileName = OpenDialogMethod();
            if (!string.IsNullOrEmpty(FileName))
            {
                var bfddata = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                var bodysource = _dexph.GetBodyDataSource(bfddata).ToList();
                FIDevExpHelper dexph = new FIDevExpHelper();
                if (bodysource != null && bodysource.Count > 0)
                {
                    if (_msgh.MessageBox(MessageType.Information, "Do you want to clear the body data?", "Yes", "No"))
                    {
                        dexph.ClearBodyDataSource(bfddata, _configData._editTransDetails._EditTransId);
                    }
                }
                GetIntegrationHelperData(FileName);
                dexph.UpdateBodySummaryData(bfddata);
            }
        }
        /// <summary>
        /// Accepts any file type and returns an empty string when the dialog is cancelled, which
        /// BrowseProcess treats as nothing to do.
        /// </summary>
        private string OpenDialogMethod()
        {
            var FileName = String.Empty;

            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            openFileDialog1.Filter = "All files (*.*)|*.*";
            if (openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                return openFileDialog1.FileName;


            }
            return string.Empty;
        }
        /// <summary>
        /// Reads the file line by line and feeds each non-empty line to AddButtonClickProcess. An
        /// exception is shown as a critical message and stops the lines that follow. The returned
        /// dictionary is never filled.
        /// </summary>
        private Dictionary<string, int> GetIntegrationHelperData(string fileName)
        {
            Dictionary<string, int> IntegrationBarcodeDictionary = new Dictionary<string, int>();
            try
            {
                if (!string.IsNullOrEmpty(fileName) && File.Exists(fileName))
                {
                    var OutputStringLines = string.Empty;
                    StreamReader sr = new StreamReader(fileName);
                    using (sr)
                    {
                        string fileline;
                        while ((fileline = sr.ReadLine()) != null)
                        {
                            if (!string.IsNullOrEmpty(fileline))
                            {
                                AddButtonClickProcess(fileline);
                            }
                        }

                    }


                    sr.Close();



                }
                else
                {
                    _msgh.MessageBox(MessageType.Critical, "file Not Exists.");
                }
            }
            catch (Exception ex)
            {
                _msgh.MessageBox(MessageType.Critical, ex.Message);
            }
            return IntegrationBarcodeDictionary;
        }
        /// <summary>
        /// Chooses the capacity rule from the row's barcode type and the serial flag, then adds the
        /// barcode if there is room. It returns false without a message for barcode types outside
        /// both groups.
        /// </summary>
        private bool BarcodeAddingProcess(long barcodeType, string barcode, long barcodeId)
        {
            var cbv = _rowData.GetLongTValue(FCols.CmbBarcodeType.ToString());
            var isserialnobarocdeflag = _configData._headerData.GetBooleanTValue(FCols.IsSerialNoBarcode.ToString());
            var bfddata = new FusilDesignerHelper().GetBFD(FTabs.Body.ToString(), _configData);
            var sourceCount = _dexph.GetBodyDataSource(bfddata).Count;
            if (cbv.Equals((long)MstIdsEnum.SerialNoBarcodeProduct) || cbv.Equals((long)MstIdsEnum.SplitableBarcodeProduct))
            {
                if (isserialnobarocdeflag)
                {
                    return SerialNoProductsAddProcess(sourceCount, bfddata, barcode, barcodeId);
                }
                else
                {
                    return BarchProductsAddProcess(sourceCount, bfddata, barcode, barcodeId);
                }
            }
            else if (cbv.Equals((long)MstIdsEnum.BatchBarcodeProduct) || cbv.Equals((long)MstIdsEnum.BatchBarcodeWithPLU)
                || cbv.Equals((long)MstIdsEnum.BatchBarcodeWithExpiry) || cbv.Equals((long)MstIdsEnum.BatchWithMultiUnits)
                    || cbv.Equals((long)MstIdsEnum.ThanBarcodeProduct))
            {
                if (isserialnobarocdeflag)
                {
                    return SerialNoProductsAddProcess(sourceCount, bfddata, barcode, barcodeId);
                }
                else
                {
                    return BarchProductsAddProcess(sourceCount, bfddata, barcode, barcodeId);
                }
            }
            return false;
        }
        /// <summary>
        /// The capacity is the row quantity. Example: with quantity 3, rows are accepted while the
        /// count is 0, 1 or 2; a fourth attempt shows "All Barcodes Added" and clears the barcode
        /// box.
        /// </summary>
        private bool SerialNoProductsAddProcess(int sourceCount, BFD bfd, string barcode, long barcodeId)
        {
            if (sourceCount < _rowData.GetDecimalTValue(_qtyName))
            {
                SerialNoAddedToDataGrid(bfd, barcode, barcodeId);
                return true;
            }
            else
            {
                _msgh.MessageBox(MessageType.Information, "All Barcodes Added");
                GetSerialNoFocus();
                _configData._headerData.AssignKeyValue(FCols.StrBarcodes.ToString(), string.Empty);
                return false;
            }
        }
        /// <summary>
        /// The capacity is a single row; once one exists, further barcodes are refused and the box
        /// is cleared.
        /// </summary>
        private bool BarchProductsAddProcess(int sourceCount,BFD bfd, string barcode, long barcodeId)
        {
            if (sourceCount < 1)
            {
                SerialNoAddedToDataGrid(bfd, barcode, barcodeId);
                return true;
            }
            else
            {
                _msgh.MessageBox(MessageType.Information, "All Barcodes Added");
                GetSerialNoFocus();
                _configData._headerData.AssignKeyValue(FCols.StrBarcodes.ToString(), string.Empty);
                return false;
            }
        }
        /// <summary>
        /// Refuses a barcode whose Name already appears in this grid. Otherwise it adds a row
        /// holding the master id and text, updates the label, clears the entry box and returns
        /// focus to it for the next entry.
        /// </summary>
        public void SerialNoAddedToDataGrid(BFD bfd, string barcode, long barcodeId)
        {
            var body = _dexph.GetBodyDataSource(bfd).ToList();
            if (body != null)
            {
                // Duplicates are matched by exact, case-sensitive text within this dialog's grid
                // only.
                FTransDynamicData[] itemlist = body.Where(x => x.GetCMDTValue(FCols.StrBarcodes.ToString()).Name.Equals(barcode)).ToArray();
                if (itemlist != null && itemlist.Count() == 0)
                {
                    FTransDynamicData bodyRow = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfd)));
                    bodyRow.AssignKeyValue(FCols.StrBarcodes.ToString(), new CommonMstData(barcodeId, barcode));
                    _dexph.AddItemsToSource(bfd, bodyRow);
                    SetSerialNoText();
                    _configData._headerData.AssignKeyValue(FCols.StrBarcodes.ToString(), string.Empty);
                    GetSerialNoFocus();
                }
                else
                {
                    _msgh.MessageBox(MessageType.Information, "Barcode Already Exists");
                    GetSerialNoFocus();
                }
            }
        }
        /// <summary>
        /// Focuses the barcode box only when its control is a WPF TextBox; otherwise nothing
        /// happens.
        /// </summary>
        private void GetSerialNoFocus()
        {
            var controlvalobj = _configData._headerData.GetValue(FCols.StrBarcodes.ToString());
            if (controlvalobj != null && controlvalobj.Element != null && controlvalobj.Element is System.Windows.Controls.TextBox)
            {
                var textbox = controlvalobj.Element as System.Windows.Controls.TextBox;
                if (textbox != null)
                {
                    textbox.Focus();
                }
            }
        }
        /// <summary>
        /// Returns true for every input, so AddButtonClickProcess never stops at this step.
        /// </summary>
        private bool Validation()
        {
            return true;
        }
        /// <summary>
        /// Returns false when the barcode appears in any comma-separated list of the caller's body
        /// rows; an empty barcode always returns true.
        /// </summary>
        private bool CheckBarcodeInBodyDataSource(string barcode)
        {
            if (!string.IsNullOrEmpty(barcode))
            {
                var valuelist = _bodyDataSource.Where(x => GetBarcodeArray(x.GetStringTValue(FCols.StrBarcodes.ToString())).Contains(barcode)).ToArray();
                if (valuelist != null && valuelist.Count() > 0)
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Splits on commas, so "A,B," gives "A", "B" and an empty entry; null or empty input gives
        /// a single empty entry.
        /// </summary>
        private string[] GetBarcodeArray(string barcode)
        {
            string[] BarcodeWithCommaSplitArray = null;
            if (!string.IsNullOrEmpty(barcode))
            {
                BarcodeWithCommaSplitArray = barcode.Split(',');
            }
            else
                BarcodeWithCommaSplitArray = new string[] { "" };
            return BarcodeWithCommaSplitArray;
        }
        /// <summary>
        /// Returns false when the barcode's master id is linked in FProductAttributesMst with a
        /// positive id. It returns true when no row is found or the value does not parse.
        /// </summary>
        private bool BarcodeValidation(string barcode)
        {
            string query = " Select top(1) BarcodeId from dbo." + FTables.FProductAttributesMst.ToString() + " Where BarcodeId in ( " + Environment.NewLine +
                           " Select BarcodeId as BarcodeId from dbo." + FTables.FBarcodeMst.ToString() + " Where Barcode ='" + barcode?.Replace("'", "''") + "')";
            var checkvalue = new GetDataBaseResultHelper().GetResultFromDB(query);
            if (!string.IsNullOrEmpty(checkvalue))
            {
                long checkdata = 0;
                long.TryParse(checkvalue, out checkdata);
                if (checkdata > 0)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            else
            {
                return true;
            }
        }
        /// <summary>
        /// Enter in the barcode box acts like Add, so each typed or scanned entry followed by Enter
        /// is added without clicking. The base handler still receives the key.
        /// </summary>
        public override int TextBoxPreviewKeyDown(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                if (columnData.ColumnName.Equals(FCols.StrBarcodes.ToString()))
                {
                    AddButtonClickProcess(_configData._headerData.GetStringTValue(FCols.StrBarcodes.ToString()));
                }
            }
            return base.TextBoxPreviewKeyDown(sender, columnData, rowData, e);
        }

    }
}
