/*
 * Lets a user attach up to five files to an existing voucher, view them, and save the attachment
 * names back to the database. A search turns the typed voucher number into a TransId and loads the
 * five stored names into _headerData. The XAML panels are bound to _headerData and show its
 * values. Browse buttons fill a slot's stored name and source path, and Clear buttons empty it.
 * Update writes the names to dbo.FVoucherDocuments, records a history entry, passes the files on
 * through SaveDocumentAttachmentInDocumnetLocation and resets the form. A date-range grid lists
 * vouchers with their attachment status, and its Fill column loads a row's voucher into the
 * search.
 */
using TeltaZa.ControlFactory;
using BelveLin.Helpers;
using CalroVio.Enums;
using TellaDex.Helpers;
using FI_MessageLib.Helper;
using GarbeVik.Models;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Xml.Linq;

namespace SymeVex.Views
{
    /// <summary>
    /// Interaction logic for DAUpdation.xaml
    /// </summary>
    public partial class DAUpdation : UserControl, IReportBtnClick
    {
        /// <summary>
        /// Single state object shared by every panel binding and every handler; each slot N has
        /// DocumentN (stored file name) and DocumentNFilePath (full path used to open or copy the
        /// file).
        /// </summary>
        DocumentAttachmentUpdationData _headerData;
        MSGHelper _msgh;
        CommonHelper ch;
        /// <summary>
        /// Voucher number of the last search that returned rows; SaveProcess compares it with the
        /// current VoucherNo so a save only happens for the voucher whose TransId was actually
        /// loaded.
        /// </summary>
        string _searchedVoucherNo;
        /// <summary>
        /// Grid builder created once in SetReportGrid; btnView_Click later pushes its query results
        /// into it.
        /// </summary>
        private GarbeVik.GetDynamicUserReportDesign design;
        /// <summary>
        /// Binds the header, date and attachment panels to the same _headerData instance, so a
        /// change made by any handler appears in all three. It fills DocumentLocation, falling back
        /// to the application base directory plus "Documents\\" when the helper returns null or
        /// empty. It then builds the report grid and reads _documentLocation separately from the
        /// database. DocumentLocation feeds search and save, while _documentLocation feeds the view
        /// buttons.
        /// </summary>
        public DAUpdation()
        {
            InitializeComponent();
            _headerData = new DocumentAttachmentUpdationData();
            spDAHeader.DataContext = _headerData;
            spFromDate.DataContext = _headerData;
            spDocAttachment.DataContext = _headerData;
            _headerData.DocumentLocation = ch.GetDocumentLocation();
            if (string.IsNullOrEmpty(_headerData.DocumentLocation))
            {
                _headerData.DocumentLocation = AppDomain.CurrentDomain.BaseDirectory + "Documents\\";
            }
            // The grid is built before any data exists; it stays empty until btnView_Click
            // supplies a DataTable.
            SetReportGrid();
            _headerData._documentLocation = GetDocumentLocation();
        }

        /// <summary>
        /// Runs the stored procedure named by SPName.FFillDocumentLocation with an empty
        /// &lt;Data/&gt; element under the VoucherDocuments transaction type. A null result and an
        /// empty result both come back as string.Empty, so callers only need one emptiness check.
        /// </summary>
        public string GetDocumentLocation()
        {
            var xElement = new XElement("Data");
            var result = new DataConnHelper().GetResultFromDataBase(SPName.FFillDocumentLocation.ToString(), xElement, TransType.VoucherDocuments.ToString());
            if (!string.IsNullOrEmpty(result))
            {
                return result;
            }
            return string.Empty;
        }
        /// <summary>
        /// Builds the report grid from the column list in GetReportColumns and adds it to
        /// gdReportGrid. This control is passed to the builder, and it implements IReportBtnClick,
        /// whose handlers sit at the end of this class.
        /// </summary>
        private void SetReportGrid()
        {
            design = new GarbeVik.GetDynamicUserReportDesign(this, GetReportColumns(), 0, string.Empty, string.Empty, null);
            design.SetGridControlPropertiesForEditedVouchers(design);
            gdReportGrid.Children.Add(design.GetGridControlForStaticReports(design));
        }
        /// <summary>
        /// Column definitions for the voucher list. The ColumnName values VoucherNo, TransId,
        /// MenuItemName and DVStatus line up with the aliases selected in btnView_Click. TransId is
        /// hidden. Fill is the column name BodyButtonProcess reacts to.
        /// </summary>
        public List<FusilReportColumnsData> GetReportColumns()
        {
            var list = new List<FusilReportColumnsData>()
            {
                new FusilReportColumnsData { ColumnName = "VoucherNo", DataType = FDataTypes.String.ToString() , Caption = "Voucher No", Width = 150},
                new FusilReportColumnsData { ColumnName = "TransId", DataType = FDataTypes.String.ToString() , Caption = "TransId", IsHidden = true, Width = 150},
                new FusilReportColumnsData { ColumnName = "MenuItemName", DataType = FDataTypes.String.ToString() , Caption = "Trans Name", Width = 300},
                new FusilReportColumnsData { ColumnName = "DVStatus", DataType = FDataTypes.String.ToString(), Caption ="Status"},
                new FusilReportColumnsData { ColumnName = "Fill", DataType = FDataTypes.BOOLEAN.ToString()},
            };
            return list;
        }
        /// <summary>
        /// Doubles every single quote so a value can sit inside a quoted SQL literal; for example
        /// it's becomes it''s. A null input returns null.
        /// </summary>
        private static string SqlEscape(string value)
        {
            return value?.Replace("'", "''");
        }
        private void btnSearch_Click(object sender, RoutedEventArgs e)
        {
            DASearchProcess();
        }
        /// <summary>
        /// Passes when VoucherNo has any characters. A value made only of spaces still passes. On
        /// failure it shows an error and returns false, so both Search and Update stop before
        /// touching the database.
        /// </summary>
        private bool ValidationProcess()
        {
            if (!string.IsNullOrEmpty(_headerData.VoucherNo))
            {
                return true;
            }
            _msgh.MessageBox(MessageType.Error, "Please Enter Voucher No.");
            return false;
        }
        /// <summary>
        /// Looks up the voucher by matching dbo.VoucherSeriesNo(TransId) against the typed number.
        /// The left join keeps the voucher row even when it has no attachment row, in which case
        /// the five DocumentPath columns come back as DBNull, and ToString turns them into empty
        /// strings. When nothing matches, an error is shown and the loaded state is left unchanged.
        /// </summary>
        private void DASearchProcess()
        {
            if (ValidationProcess())
            {
                var query = @"Select a.TransId,v.DocumentPath1,v.DocumentPath2,v.DocumentPath3,v.DocumentPath4,v.DocumentPath5
                            from dbo.Voucher a
                            left  join dbo.FVoucherDocuments v on v.TransId=a.TransId
                                where dbo.VoucherSeriesNo(a.TransId)='" + SqlEscape(_headerData.VoucherNo) + "'";
                DataTable dtbl = new GetDataBaseResultHelper().GetDataTableByQuery(query);
                if (dtbl != null && dtbl.Rows.Count > 0)
                {
                    // Recorded only on a hit, so a failed search cannot make SaveProcess accept
                    // the new number with the old TransId.
                    _searchedVoucherNo = _headerData.VoucherNo;
                    // Every row overwrites the same fields; if the query returns more than one
                    // row, the last row's values are what remain loaded.
                    for (int i = 0; i < dtbl.Rows.Count; i++)
                    {
                        _headerData._transId = Convert.ToInt64(dtbl.Rows[i]["TransId"].ToString());
                        _headerData.Document1 = dtbl.Rows[i]["DocumentPath1"].ToString();
                        // The second argument is empty here because no local file has been picked
                        // yet; the helper's result with the configured DocumentLocation becomes
                        // the slot's path for viewing.
                        _headerData.Document1FilePath = ch.ReplaceFileInDocumentLocation(_headerData.Document1, string.Empty, _headerData.DocumentLocation);
                        _headerData.Document2 = dtbl.Rows[i]["DocumentPath2"].ToString();
                        _headerData.Document2FilePath = ch.ReplaceFileInDocumentLocation(_headerData.Document2, string.Empty, _headerData.DocumentLocation);
                        _headerData.Document3 = dtbl.Rows[i]["DocumentPath3"].ToString();
                        _headerData.Document3FilePath = ch.ReplaceFileInDocumentLocation(_headerData.Document3, string.Empty, _headerData.DocumentLocation);
                        _headerData.Document4 = dtbl.Rows[i]["DocumentPath4"].ToString();
                        _headerData.Document4FilePath = ch.ReplaceFileInDocumentLocation(_headerData.Document4, string.Empty, _headerData.DocumentLocation);
                        _headerData.Document5 = dtbl.Rows[i]["DocumentPath5"].ToString();
                        _headerData.Document5FilePath = ch.ReplaceFileInDocumentLocation(_headerData.Document5, string.Empty, _headerData.DocumentLocation);
                    }
                    // Returning here skips the invalid-voucher message that follows for the no-row
                    // case.
                    return;
                }
                _msgh.MessageBox(MessageType.Error, "Please Enter Valid Voucher.");
            }
        }
        /// <summary>
        /// Validation only checks that a voucher number was typed; SaveProcess then checks that
        /// this number was actually searched.
        /// </summary>
        private void btnUpdate_Click(object sender, RoutedEventArgs e)
        {
            if (ValidationProcess())
            {
                SaveProcess();
            }
        }
        /// <summary>
        /// Saves only when a TransId is loaded and VoucherNo still equals _searchedVoucherNo. If
        /// the user edits the number after searching, the save is refused instead of writing to the
        /// old TransId. The SQL is an upsert: it updates the attachment row when one exists for the
        /// TransId, and otherwise inserts it. Each name is quoted through SqlEscape.
        /// </summary>
        private void SaveProcess()
        {
            if (_headerData._transId > 0 && _headerData.VoucherNo == _searchedVoucherNo)
            {
                string qry = @" if exists(select TransId from dbo.FVoucherDocuments where TransId = " + _headerData._transId.ToString() + @")
                            begin
                            update dbo.FVoucherDocuments set DocumentPath1 = '" + SqlEscape(_headerData.Document1) + "', DocumentPath2 ='" + SqlEscape(_headerData.Document2) + "', DocumentPath3='" + SqlEscape(_headerData.Document3) + "',DocumentPath4 ='" + SqlEscape(_headerData.Document4) + "',DocumentPath5 ='" + SqlEscape(_headerData.Document5) + "' Where TransId =" + _headerData._transId.ToString() + @"
                            end
                            else
                            begin
                            Insert into dbo.FVoucherDocuments (TransId,DocumentPath1,DocumentPath2,DocumentPath3,DocumentPath4,DocumentPath5) values
                            (" + _headerData._transId.ToString() + ",'" + SqlEscape(_headerData.Document1) + "','" + SqlEscape(_headerData.Document2) + "','" + SqlEscape(_headerData.Document3) + "','" + SqlEscape(_headerData.Document4) + "','" + SqlEscape(_headerData.Document5) + @"')
                            end ";
                var res = new GetDataBaseResultHelper().GetResultFromDB(qry);
                // An empty result from GetResultFromDB is treated as success; any non-empty result
                // skips history, file handling and clearing without a message.
                if (string.IsNullOrEmpty(res))
                {
                    TellaDex.Helpers.MstListHelper mlhelper;
                    mlhelper = new TellaDex.Helpers.MstListHelper();
                    // History payload: one DAUpdationData element under a DAUpdation root,
                    // carrying the menu item id and the five saved names as attributes.
                    XElement _llservicesdata = new XElement("DAUpdation");
                    _llservicesdata.Add(
                        new XElement("DAUpdationData",
                        new XAttribute("MenuItemId", Convert.ToInt32(MenuItemId.DAUpdation)),
                         new XAttribute("DocumentPath1", _headerData.Document1),
                         new XAttribute("DocumentPath2", _headerData.Document2),
                         new XAttribute("DocumentPath3", _headerData.Document3),
                         new XAttribute("DocumentPath4", _headerData.Document4),
                         new XAttribute("DocumentPath5", _headerData.Document5)));
                    mlhelper.SaveFScreenSaveHistory(Convert.ToInt32(MenuItemId.DAUpdation), _llservicesdata, string.Empty);

                    // Must run before ClearProcess, because it reads the DocumentN and
                    // DocumentNFilePath values that ClearProcess empties.
                    SaveDocumentAttachmentInDocumnetLocation(_headerData._transId);
                    // Clearing sets _transId to 0, so a second Update click is refused until
                    // another search.
                    ClearProcess();
                    _msgh.MessageBox(MessageType.Error, "Document Attachment Updated Successfully.");
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Error, "Please Enter Voucher.");
            }
        }
        /// <summary>
        /// Fills one slot from a file the user picks. colName is matched against
        /// nameof(_headerData.DocumentN), which is the literal "DocumentN". The stored name gets a
        /// timestamp between the base name and the extension, for example report.pdf becomes report
        /// followed by the stamp and then .pdf, so picking the same file again later gives a
        /// different name. DocumentN receives that name and DocumentNFilePath receives the full
        /// source path. A cancelled dialog leaves SafeFileName empty, so nothing changes.
        /// </summary>
        private void BrowseButtonProcess(string colName, string doclocPath)
        {
            var fileDailog = OpenDialogBox();
            if (!string.IsNullOrEmpty(fileDailog.SafeFileName))
            {
                string docPathwithDateTime = String.Empty;
                var isImage = ch.ImageValidation(fileDailog.FileName);
                // When ImageValidation rejects the file, the slot keeps its previous values.
                if (!isImage)
                {
                    _msgh.MessageBox(MessageType.Error, "Image should be less than or equal to 3MB.");
                    return;
                }
                else
                {
                    // The stamp uses dots instead of colons in the time because a colon cannot
                    // appear in a Windows file name.
                    var datetime = DateTime.Now.ToString("dd-MM-yyyy(HH.mm.ss)");
                    var _cnt = fileDailog.SafeFileName.Split(new[] { '.' });
                    // A name with no dot gives a single split part, so docPathwithDateTime stays
                    // empty and the slot's stored name is cleared while its path is still set.
                    if (_cnt.Count() > 1)
                        docPathwithDateTime = Path.GetFileNameWithoutExtension(fileDailog.SafeFileName) + datetime + Path.GetExtension(fileDailog.SafeFileName);
                }
                switch (colName)
                {
                    case nameof(_headerData.Document1):
                        _headerData.Document1 = docPathwithDateTime;
                        _headerData.Document1FilePath = fileDailog.FileName;
                        break;
                    case nameof(_headerData.Document2):
                        _headerData.Document2 = docPathwithDateTime;
                        _headerData.Document2FilePath = fileDailog.FileName;
                        break;
                    case nameof(_headerData.Document3):
                        _headerData.Document3 = docPathwithDateTime;
                        _headerData.Document3FilePath = fileDailog.FileName;
                        break;
                    case nameof(_headerData.Document4):
                        _headerData.Document4 = docPathwithDateTime;
                        _headerData.Document4FilePath = fileDailog.FileName;
                        break;
                    case nameof(_headerData.Document5):
                        _headerData.Document5 = docPathwithDateTime;
                        _headerData.Document5FilePath = fileDailog.FileName;
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Shows an open-file dialog starting in the application base directory and returns the
        /// dialog in every case, even after a cancel or an exception. Callers must check
        /// SafeFileName before using it.
        /// </summary>
        public OpenFileDialog OpenDialogBox()
        {
            OpenFileDialog fileDailog = new OpenFileDialog();
            try
            {
                string selectedPath = AppDomain.CurrentDomain.BaseDirectory;
                fileDailog.InitialDirectory = selectedPath;
                fileDailog.Filter = "All Files (*.*)|*.*";
                // The ShowDialog return value is not read; a cancel is detected afterwards by
                // FileName being empty.
                fileDailog.ShowDialog();
                if (!string.IsNullOrEmpty(fileDailog.FileName))
                {
                    if (!string.IsNullOrEmpty(fileDailog.SafeFileName))
                    {
                        return fileDailog;
                    }
                    _msgh.MessageBox(MessageType.Error, "Please Select Proper File.");
                }
            }
            catch
            {

            }
            return fileDailog;
        }
        /// <summary>
        /// The second argument of BrowseButtonProcess is not read by it; only the first argument
        /// selects the slot.
        /// </summary>
        private void btnDoc1Browse_Click(object sender, RoutedEventArgs e)
        {
            BrowseButtonProcess("Document1", "Document1FilePath");
        }

        private void btnDoc2Browse_Click(object sender, RoutedEventArgs e)
        {
             BrowseButtonProcess("Document2", "Document2FilePath");
        }

        private void btnDoc3Browse_Click(object sender, RoutedEventArgs e)
        {
             BrowseButtonProcess("Document3", "Document3FilePath");
        }

        private void btnDoc4Browse_Click(object sender, RoutedEventArgs e)
        {
             BrowseButtonProcess("Document4", "Document4FilePath");
        }

        private void btnDoc5Browse_Click(object sender, RoutedEventArgs e)
        {
             BrowseButtonProcess("Document5", "Document5FilePath");
        }

        /// <summary>
        /// Opens the full path already stored in DocumentNFilePath for the named slot. It only does
        /// so when a voucher is loaded and the path is non-empty. An unknown docName leaves docPath
        /// empty, so nothing opens.
        /// </summary>
        private void ImageClickProcessNew(string docName, string documentFilePath)
        {
            if (_headerData._transId > 0)
            {
                string docPath = string.Empty;
                switch (docName)
                {
                    case "Document1":
                        docPath = _headerData.Document1FilePath;
                        break;
                    case "Document2":
                        docPath = _headerData.Document2FilePath;
                        break;
                    case "Document3":
                        docPath = _headerData.Document3FilePath;
                        break;
                    case "Document4":
                        docPath = _headerData.Document4FilePath;
                        break;
                    case "Document5":
                        docPath = _headerData.Document5FilePath;
                        break;
                    default:
                        break;
                }
                if (!string.IsNullOrEmpty(docPath))
                {
                    // The viewer's cwin can be null, so it is only shown when present.
                    var viewWin = new PDGViewerWindow(docPath);
                    if (viewWin.cwin != null)
                    {
                        viewWin.cwin.ShowDialog();
                    }
                }
            }
        }
        /// <summary>
        /// Called by the view buttons with the stored name as the first argument and the
        /// DocumentNFilePath value as the second. A non-empty second value is opened directly.
        /// Otherwise the stored name is joined to a normalized document folder. The column name and
        /// TransId go to the viewer so it knows which slot of which voucher it shows. Any exception
        /// is swallowed, so a failed open shows nothing.
        /// </summary>
        private void ImageClickProcess(string documentFilePath, string docPathwithDateTime, string tableColName)
        {
            try
            {
                // With no voucher loaded, the first argument is handed to the viewer as it is,
                // with TransId 0 (see the else branch below).
                if (_headerData._transId > 0)
                {
                    long transid = _headerData._transId;
                    string documentLocation = _headerData._documentLocation;
                    if (!string.IsNullOrEmpty(documentLocation))
                    {
                        // Normalizes the folder so it ends in a backslash, adding a Documents
                        // subfolder only when "Documents" appears nowhere in the path. Examples:
                        // X\\Data\\ becomes X\\Data\\Documents\\, X\\Data becomes
                        // X\\Data\\Documents\\, and X\\Documents becomes X\\Documents\\.
                        if (documentLocation.EndsWith("\\"))
                        {
                            if (!documentLocation.Contains("Documents"))
                            {
                                documentLocation = documentLocation + "Documents\\";
                            }
                        }
                        else
                        {
                            if (!documentLocation.Contains("Documents"))
                            {
                                documentLocation = documentLocation + "\\Documents\\";
                            }
                            else
                            {
                                documentLocation = documentLocation + "\\";
                            }
                        }
                        // A full path from a browse or a search takes precedence over rebuilding
                        // the path from the stored name.
                        var result = docPathwithDateTime;
                        if (string.IsNullOrEmpty(result))
                        {
                            result = documentFilePath;
                            var fulldocPath = documentLocation + result;
                            if (!string.IsNullOrEmpty(fulldocPath))
                            {
                                var viewWin = new PDGViewerWindow(fulldocPath, tableColName, transid);

                                if (viewWin.cwin != null)
                                {
                                    viewWin.cwin.ShowDialog();
                                }
                            }
                        }
                        else
                        {
                            if (!string.IsNullOrEmpty(result))
                            {
                                var viewWin = new PDGViewerWindow(result, tableColName, transid);

                                if (viewWin.cwin != null)
                                {
                                    viewWin.cwin.ShowDialog();
                                }
                            }
                        }
                    }
                    else
                    {
                        // With no location configured in the database, the same rule applies using
                        // the application base directory plus Documents\\ as the folder.
                        var result = docPathwithDateTime;
                        if (string.IsNullOrEmpty(result))
                        {
                            result = documentFilePath;
                            var fulldocPath = AppDomain.CurrentDomain.BaseDirectory + "Documents\\" + result;
                            if (!string.IsNullOrEmpty(fulldocPath))
                            {
                                var viewWin = new PDGViewerWindow(fulldocPath, tableColName, transid);

                                if (viewWin.cwin != null)
                                {
                                    viewWin.cwin.ShowDialog();
                                }
                            }
                        }
                        else
                        {
                            if (!string.IsNullOrEmpty(result))
                            {
                                var viewWin = new PDGViewerWindow(result, tableColName, transid);

                                if (viewWin.cwin != null)
                                {
                                    viewWin.cwin.ShowDialog();
                                }
                            }
                        }
                    }
                }
                else
                {
                    var result = documentFilePath;
                    if (!string.IsNullOrEmpty(result))
                    {
                        var viewWin = new PDGViewerWindow(result, tableColName, 0);

                        if (viewWin.cwin != null)
                        {
                            viewWin.cwin.ShowDialog();
                        }
                    }
                }

            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Two-argument view routine that opens files through the viewer without a column name or
        /// TransId. With a voucher loaded and DocumentLocation set, it normalizes the folder the
        /// same way the three-argument overload does.
        /// </summary>
        private void ImageClickProcess(string documentFilePath, string docPathwithDateTime)
        {
            if (_headerData._transId > 0)
            {
                // Reads DocumentLocation, the value filled in the constructor with its
                // base-directory fallback, not _documentLocation.
                var docPath = _headerData.DocumentLocation.ToString();
                if (!string.IsNullOrEmpty(docPath))
                {
                    if (docPath.EndsWith("\\"))
                    {
                        if (!docPath.Contains("Documents"))
                        {
                            docPath = docPath + "Documents\\";
                        }
                    }
                    else
                    {
                        if (!docPath.Contains("Documents"))
                        {
                            docPath = docPath + "\\Documents\\";
                        }
                        else
                        {
                            docPath = docPath + "\\";
                        }
                    }

                    var result = _headerData.Document1FilePath;
                    if (string.IsNullOrEmpty(result))
                    {
                        result = _headerData.Document1;
                        var fulldocPath = docPath + result;
                        if (!string.IsNullOrEmpty(fulldocPath))
                        {
                            var viewWin = new PDGViewerWindow(fulldocPath);

                            if (viewWin.cwin != null)
                            {
                                viewWin.cwin.ShowDialog();
                                return;
                            }
                        }
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(result))
                        {
                            var viewWin = new PDGViewerWindow(result);

                            if (viewWin.cwin != null)
                            {
                                viewWin.cwin.ShowDialog();
                                return;
                            }
                        }
                    }
                }
                else
                {
                    // In this branch the slot's path field is emptied and the stored name is
                    // joined to the application base Documents folder.
                    var result = string.Empty;
                    if (string.IsNullOrEmpty(result))
                    {
                        switch (documentFilePath)
                        {
                            case "Document1FilePath":
                                _headerData.Document1FilePath = result;
                                result = _headerData.Document1;
                                break;
                            case "Document2FilePath":
                                _headerData.Document2FilePath = result;
                                result = _headerData.Document2;
                                break;
                            case "Document3FilePath":
                                _headerData.Document3FilePath = result;
                                result = _headerData.Document3;
                                break;
                            case "Document4FilePath":
                                _headerData.Document4FilePath = result;
                                result = _headerData.Document4;
                                break;
                            case "Document5FilePath":
                                _headerData.Document5FilePath = result;
                                result = _headerData.Document5;
                                break;
                        }
                        var fulldocPath = AppDomain.CurrentDomain.BaseDirectory + "Documents\\" + result;
                        if (!string.IsNullOrEmpty(fulldocPath))
                        {
                            var viewWin = new PDGViewerWindow(fulldocPath);

                            if (viewWin.cwin != null)
                            {
                                viewWin.cwin.ShowDialog();
                                return;
                            }
                        }
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(result))
                        {
                            var viewWin = new PDGViewerWindow(result);

                            if (viewWin.cwin != null)
                            {
                                viewWin.cwin.ShowDialog();
                                return;
                            }
                        }

                    }


                }
            }
            else
            {
                // With no voucher loaded, the documentFilePath argument names which
                // DocumentNFilePath field to open; an unknown name leaves result empty and nothing
                // opens.
                var result = string.Empty;
                switch (documentFilePath)
                {
                    case "Document1FilePath":
                        result = _headerData.Document1FilePath;
                        break;
                    case "Document2FilePath":
                        result = _headerData.Document2FilePath;
                        break;
                    case "Document3FilePath":
                        result = _headerData.Document3FilePath;
                        break;
                    case "Document4FilePath":
                        result = _headerData.Document4FilePath;
                        break;
                    case "Document5FilePath":
                        result = _headerData.Document5FilePath;
                        break;
                }
                if (!string.IsNullOrEmpty(result))
                {
                    var viewWin = new PDGViewerWindow(result);

                    if (viewWin.cwin != null)
                    {
                        viewWin.cwin.ShowDialog();
                    }
                }
            }
        }

        /// <summary>
        /// Image1 to Image5 are the column labels handed to the viewer together with the TransId.
        /// </summary>
        private void btnDoc1View_Click(object sender, RoutedEventArgs e)
        {
            ImageClickProcess(_headerData.Document1, _headerData.Document1FilePath, "Image1");
        }

        private void btnDoc2View_Click(object sender, RoutedEventArgs e)
        {
             ImageClickProcess(_headerData.Document2, _headerData.Document2FilePath, "Image2");
        }

        private void btnDoc3View_Click(object sender, RoutedEventArgs e)
        {
             ImageClickProcess(_headerData.Document3, _headerData.Document3FilePath, "Image3");
        }

        private void btnDoc4View_Click(object sender, RoutedEventArgs e)
        {
             ImageClickProcess(_headerData.Document4, _headerData.Document4FilePath, "Image4");
        }

        private void btnDoc5View_Click(object sender, RoutedEventArgs e)
        {
             ImageClickProcess(_headerData.Document5, _headerData.Document5FilePath, "Image5");
        }
        /// <summary>
        /// Resets the TransId and every slot, then focuses the voucher box for the next search.
        /// _searchedVoucherNo is kept, but the zero TransId alone blocks SaveProcess.
        /// </summary>
        private void ClearProcess()
        {
            _headerData._transId = 0;
            _headerData.VoucherNo = string.Empty;
            _headerData.Document1 = string.Empty;
            _headerData.Document1FilePath = string.Empty;
            _headerData.Document2 = string.Empty;
            _headerData.Document2FilePath = string.Empty;
            _headerData.Document3 = string.Empty;
            _headerData.Document3FilePath = string.Empty;
            _headerData.Document4 = string.Empty;
            _headerData.Document4FilePath = string.Empty;
            _headerData.Document5 = string.Empty;
            _headerData.Document5FilePath = string.Empty;
            txtVoucherNo.Focus();
        }
        /// <summary>
        /// Empties one slot in memory only; the database row changes only when Update saves the
        /// empty name.
        /// </summary>
        private void btnDoc1Clear_Click(object sender, RoutedEventArgs e)
        {
            _headerData.Document1 = string.Empty;
            _headerData.Document1FilePath = string.Empty;
        }

        private void btnDoc2Clear_Click(object sender, RoutedEventArgs e)
        {
            _headerData.Document2 = string.Empty;
            _headerData.Document2FilePath = string.Empty;
        }

        private void btnDoc3Clear_Click(object sender, RoutedEventArgs e)
        {
            _headerData.Document3 = string.Empty;
            _headerData.Document3FilePath = string.Empty;
        }

        private void btnDoc4Clear_Click(object sender, RoutedEventArgs e)
        {
            _headerData.Document4 = string.Empty;
            _headerData.Document4FilePath = string.Empty;
        }

        private void btnDoc5Clear_Click(object sender, RoutedEventArgs e)
        {
            _headerData.Document5 = string.Empty;
            _headerData.Document5FilePath = string.Empty;
        }

        /// <summary>
        /// Same reset that runs after a successful save.
        /// </summary>
        private void btnClrAll_Click(object sender, RoutedEventArgs e)
        {
            ClearProcess();
        }

        /// <summary>
        /// Passes each slot's stored name, local path and DocumentLocation to
        /// ReplaceFileInDocumentLocation and keeps the five results. Those results go to
        /// ExecuteDocumentImagesQuery only when a TransId is given and the login option for storing
        /// attachment images in the database is on. Otherwise only the helper calls run.
        /// </summary>
        public void SaveDocumentAttachmentInDocumnetLocation(long transid)
        {
            string rdocument1PathLocal = ch.ReplaceFileInDocumentLocation(_headerData.Document1.ToString(), _headerData.Document1FilePath.ToString(), _headerData.DocumentLocation);
            string rdocument2PathLocal = ch.ReplaceFileInDocumentLocation(_headerData.Document2.ToString(), _headerData.Document2FilePath.ToString(), _headerData.DocumentLocation);
            string rdocument3PathLocal = ch.ReplaceFileInDocumentLocation(_headerData.Document3.ToString(), _headerData.Document3FilePath.ToString(), _headerData.DocumentLocation);
            string rdocument4PathLocal = ch.ReplaceFileInDocumentLocation(_headerData.Document4.ToString(), _headerData.Document4FilePath.ToString(), _headerData.DocumentLocation);
            string rdocument5PathLocal = ch.ReplaceFileInDocumentLocation(_headerData.Document5.ToString(), _headerData.Document5FilePath.ToString(), _headerData.DocumentLocation);
            if (transid > 0 && FI_SessionLib.Constants.LoginUserOptions.EnableDAImageStoreInDataBase)
            {
                new GetDataBaseResultHelper().ExecuteDocumentImagesQuery(transid, rdocument1PathLocal, rdocument2PathLocal, rdocument3PathLocal, rdocument4PathLocal, rdocument5PathLocal);
            }
        }

        /// <summary>
        /// Enter in the voucher box runs the same search as the Search button.
        /// </summary>
        private void VoucherNo_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                DASearchProcess();
            }
        }

        /// <summary>
        /// Lists vouchers whose header date falls between FromDate and ToDate. BETWEEN includes
        /// both ends. Dates are sent as yyyy-MM-dd, and the shown Date uses SQL Server style 105.
        /// DVStatus is Yes when an attachment row exists for the TransId and No when the left join
        /// finds none. The grid source is only replaced when the query returns a table and the grid
        /// exists.
        /// </summary>
        private void btnView_Click(object sender, RoutedEventArgs e)
        {
            var query = @"select v.TransId, dbo.VoucherSeriesNo(v.TransId) as VoucherNo,
Convert(varchar,h.Date,105) as Date, dbo.MenuItemName(v.MenuItemId) as MenuItemName,
case when d.TransId is null then 'No' else 'Yes' end as DVStatus
from dbo.Voucher v 
join dbo.FHeader h on v.TransId = h.TransId
left join dbo.FVoucherDocuments d on h.TransId = d.TransId
where  h.Date between '" + _headerData.FromDate.ToString("yyyy-MM-dd") + "' and '" + _headerData.ToDate.ToString("yyyy-MM-dd") + "'";
            var dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
            if (dt != null)
                if(design != null)
                    design.SetBodyDataSource(dt);
        }

        /// <summary>
        /// Header buttons have no action on this screen.
        /// </summary>
        public void HeaderButtonProcess(object sender, RoutedEventArgs e, FusilReportColumnsData columnData, DynamicReportDataObject rowData)
        {
        }

        /// <summary>
        /// A click in the Fill column copies that row's VoucherNo into the search box and runs the
        /// normal search, so the row's attachments load as if typed. Clicks in other columns do
        /// nothing.
        /// </summary>
        public void BodyButtonProcess(object sender, RoutedEventArgs e, FusilReportColumnsData columnData, DataRow rowData)
        {
            if (columnData != null)
                if (columnData.ColumnName == "Fill")
                {
                    _headerData.VoucherNo = rowData["VoucherNo"].ToString();
                    DASearchProcess();
                }
        }

        /// <summary>
        /// Header check boxes have no action on this screen.
        /// </summary>
        public void HeaderCheckBoxProcess(object sender, RoutedEventArgs e, FusilReportColumnsData columnData, DynamicReportDataObject rowData)
        {
        }
    }
}
