/*
 * Shows a modal dialog for attaching up to five documents to one transaction row. The constructor
 * takes the columns from AccDocAttachmentDesign, applies the user's role configuration and a
 * default size, builds the grid, merges back any values saved earlier in the row under SubDT, adds
 * the document location read from the database, and then blocks in ShowDialog. Header button
 * clicks reach ButtonProcess, which dispatches to browse, view and clear handlers that read and
 * write _configData._headerData. OK validates and stores the whole _configData in the row under
 * SubDT, which is where the next opening restores from.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using TellaDex.Helpers;
using FI_MessageLib.Default;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.CustomControls;
using FI_TransDesigner.Enums;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Input;
using System.Xml.Linq;

namespace FI_TransDesigner
{
    public class AccDocAttachmentUC : LandevelBaseTrans, IFSubWindowConfig
    {
        LandevelTransDesigner _dh;
        CustomGrid mainGrid;
        public CustomWindow cwin;
        FTransDynamicData _rowData;
        MSGHelper _msgh;
        /// <summary>
        /// Supplies the edit and view transaction ids that decide how ImageClickProcess locates a
        /// document.
        /// </summary>
        EditTransDetails _editTransDetails;
        /// <summary>
        /// The steps run in a fixed order: the configuration is complete before
        /// GetHeaderDesignProcess builds the grid from it, saved values are merged only after that,
        /// and ShowDialog comes last. The constructor therefore returns only once the dialog has
        /// closed.
        /// </summary>
        public AccDocAttachmentUC(FTransDynamicData rowData, EditTransDetails editTransDetails)
        {
            _rowData = rowData;
            _editTransDetails = editTransDetails;
            _dh = new LandevelTransDesigner(this);
            mainGrid = new CustomGrid();
            AccDocAttachmentDesign design = new AccDocAttachmentDesign(this);
            _configData = design.GetDACols();
            // Makes sure the list is non-null before it is passed to ApplyConfiguration and later
            // to FinancialAccountsValidation in btnOk_Click.
            if (_configData.screenFunctionalityList == null)
            {
                _configData.screenFunctionalityList = new List<ScreenLevelFunctionalityData>();
            }
            _configData = new FApplyScreenConfigHelper().ApplyConfiguration(Convert.ToInt32(FOtherTabs.DA), LoginUserSession._userConfigRoleId, _configData);
            _configData = SetWindowHeightWidth(_configData);
            mainGrid = _dh.GetHeaderDesignProcess(_configData);
            // Only a saved value of type FTransFeaturesData is restored; a null or any other value
            // leaves the freshly built configuration unchanged.
            if (_rowData.GetTValue(FCols.SubDT.ToString()) != null)
            {
                if (_rowData.GetTValue(FCols.SubDT.ToString()) is FTransFeaturesData)
                {
                    GetExistingData((FTransFeaturesData)(_rowData.GetTValue(FCols.SubDT.ToString())));
                }
            }
            // The document location is looked up every time the dialog opens, and
            // ImageClickProcess builds viewing paths from it.
            _configData._headerData.AddMemberToDict(FTransCols.DocumentLocation.ToString(), FDataTypes.STRING.ToString(), GetDocumentLocation());
            cwin = new CustomWindow(mainGrid, "OK", "Close", "Doucment Attachment", false, this);
            cwin.Height = _configData.WindowHeight;
            cwin.Width = _configData.WindowWidth;
            cwin._ButtonOkClickEvent += btnOk_Click;
            cwin.ShowDialog();
        }
        /// <summary>
        /// A size of 0 counts as unset, and non-zero values pass through. For example, a configured
        /// height of 0 and width of 600 gives a 300 by 600 window.
        /// </summary>
        FTransFeaturesData SetWindowHeightWidth(FTransFeaturesData configdata)
        {
            if (configdata.WindowHeight == 0)
            {
                configdata.WindowHeight = 300;
            }
            if (configdata.WindowWidth == 0)
            {
                configdata.WindowWidth = 750;
            }
            return configdata;
        }
        public string GetDocumentLocation()
        {
            // The stored procedure is called with an empty Data element, and a null or empty
            // result is returned as string.Empty.
            XElement data = new XElement("Data");
            string resultStr = new DataConnHelper().GetResultFromDataBase(SPName.sp_get_document_location.ToString(), data, TransType.tt_Common.ToString());
            if (!string.IsNullOrEmpty(resultStr))
            {
                return resultStr;
            }
            return string.Empty;
        }
        /// <summary>
        /// Both validations must pass, header first; on any failure nothing is saved and the dialog
        /// stays open. On success the row receives the whole configuration under SubDT, and
        /// OKClicked is set before Close.
        /// </summary>
        void btnOk_Click(object sender, RoutedEventArgs e)
        {
            if (new LandevelTransValidationHelper().HeaderValidation(_configData, _configData._headerData))
            {
                if (new LandevelTransValidationHelper().FinancialAccountsValidation(_configData, _configData.screenFunctionalityList))
                {
                    cwin.OKClicked = true;
                    _rowData.AssignKeyValue(FCols.SubDT.ToString(), _configData);
                    cwin.Close();
                }
            }
        }

        /// <summary>
        /// Merges a configuration saved in the row into the new one, but only when the saved one
        /// has at least one header section. Each non-null saved entry overwrites the value of a key
        /// the new configuration already has, or is appended with its saved data type if the key is
        /// new. Null entries are skipped, so the fresh default stays in place.
        /// </summary>
        void GetExistingData(FTransFeaturesData existConfigData)
        {
            if (existConfigData.HfdList.Count() >0 )
            {
                for (int i = 0; i < existConfigData._headerData._MyDict.Count(); i++)
                {
                    var data = existConfigData._headerData._MyDict.ElementAt(i);
                    var featureValue = data.Value;
                    if(featureValue != null)
                    {
                        if (_configData._headerData._MyDict.ContainsKey(data.Key))
                        {
                            _configData._headerData.AssignKeyValue(data.Key, featureValue.TValue);
                            continue;
                        }
                        _configData._headerData.AddMemberToDict(data.Key, featureValue.DataType, featureValue.TValue);

                    }
                }
            }
        }
        /// <summary>
        /// Returns only the last path segment, so a path ending in \docs\scan.pdf gives scan.pdf;
        /// null or empty input gives string.Empty.
        /// </summary>
        private string GetFileName(string filePath)
        {
            if (!string.IsNullOrEmpty(filePath))
            {
                return System.IO.Path.GetFileName(filePath);
            }
            return string.Empty;
        }
        /// <summary>
        /// Handles only header columns, whose address starts with H, and maps each button name to
        /// its document slot 1 to 5. Every column, handled or not, then goes to the base
        /// ButtonProcess, and that result is returned.
        /// </summary>
        public override int ButtonProcess(object sender, TransColumnPropertiesData columnData, TransData.FTransDynamicData rowData)
        {
            if (columnData != null)
            {
                if (columnData.Address.StartsWith("H"))
                {
                    switch (columnData.ColumnName)
                    {
                        case "Browse1":
                            // Browse writes the time-stamped name into DocumentNWithDateTime and
                            // the full chosen path into DocumentNFilePath. The image cases read
                            // the same two keys, and the clear cases blank them.
                            BrowseButtonProcess(FTransCols.Document1WithDateTime.ToString(), FTransCols.Document1FilePath.ToString());
                            break;
                        case "Browse2":
                            BrowseButtonProcess(FTransCols.Document2WithDateTime.ToString(), FTransCols.Document2FilePath.ToString());
                            break;
                        case "Browse3":
                            BrowseButtonProcess(FTransCols.Document3WithDateTime.ToString(), FTransCols.Document3FilePath.ToString());
                            break;
                        case "Browse4":
                            BrowseButtonProcess(FTransCols.Document4WithDateTime.ToString(), FTransCols.Document4FilePath.ToString());
                            break;
                        case "Browse5":
                            BrowseButtonProcess(FTransCols.Document5WithDateTime.ToString(), FTransCols.Document5FilePath.ToString());
                            break;
                        case "Image1":
                            ImageClickProcess(FTransCols.Document1FilePath.ToString(), FTransCols.Document1WithDateTime.ToString(), columnData.ColumnName);
                            break;
                        case "Image2":
                            ImageClickProcess(FTransCols.Document2FilePath.ToString(), FTransCols.Document2WithDateTime.ToString(), columnData.ColumnName);
                            break;
                        case "Image3":
                            ImageClickProcess(FTransCols.Document3FilePath.ToString(), FTransCols.Document3WithDateTime.ToString(), columnData.ColumnName);
                            break;
                        case "Image4":
                           
                            ImageClickProcess(FTransCols.Document4FilePath.ToString(), FTransCols.Document4WithDateTime.ToString(), columnData.ColumnName);
                            break;
                        case "Image5":
                            ImageClickProcess(FTransCols.Document5FilePath.ToString(), FTransCols.Document5WithDateTime.ToString(), columnData.ColumnName);
                            break;
                        case "Clear1":

                            ClearProcess(FTransCols.Document1FilePath.ToString(), FTransCols.Document1WithDateTime.ToString());
                            break;
                        case "Clear2":
                            ClearProcess(FTransCols.Document2FilePath.ToString(), FTransCols.Document2WithDateTime.ToString());
                            break;
                        case "Clear3":
                            ClearProcess(FTransCols.Document3FilePath.ToString(), FTransCols.Document3WithDateTime.ToString());
                            break;
                        case "Clear4":
                            ClearProcess(FTransCols.Document4FilePath.ToString(), FTransCols.Document4WithDateTime.ToString());
                            break;
                        case "Clear5":
                            ClearProcess(FTransCols.Document5FilePath.ToString(), FTransCols.Document5WithDateTime.ToString());
                            break;
                    }
                }
            }
            return base.ButtonProcess(sender, columnData, rowData);
        }
        /// <summary>
        /// Opens the viewer for one document slot. When there is an edit or view transaction id
        /// (the edit id is preferred), a path in documentFilePath is opened as it stands; otherwise
        /// the stored time-stamped name is joined to the document folder. With neither id, only
        /// documentFilePath is used and 0 is passed as the id. Exceptions anywhere in the method
        /// are caught and discarded.
        /// </summary>
        void ImageClickProcess(string documentFilePath, string docPathwithDateTime, string tableColName)
        {
            try
            {
                if (_editTransDetails._EditTransId > 0 || _editTransDetails._ViewTransId > 0)
                {
                    long transId = 0;
                    if (_editTransDetails._EditTransId > 0)
                    {
                        transId = _editTransDetails._EditTransId;
                    }
                    else if (_editTransDetails._ViewTransId > 0)
                    {
                        transId = _editTransDetails._ViewTransId;
                    }
                    // Normalizes the configured location so that it ends in a Documents folder
                    // followed by a backslash. For example, D:\Share\ and D:\Share both become
                    // D:\Share\Documents\, while D:\Share\Documents gains only the backslash.
                    // Contains matches Documents anywhere in the string.
                    string docPath = _configData._headerData.GetStringTValue(FTransCols.DocumentLocation.ToString());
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
                                docPath = docPath + "\\" + "Documents\\";
                            }
                            else
                            {
                                docPath = docPath + "\\";
                            }
                        }
                        // A non-empty file path means a file was chosen with Browse and not
                        // cleared since, so that full path is viewed instead of the time-stamped
                        // name.
                        string fileName = _configData._headerData.GetStringTValue(documentFilePath);
                        if (string.IsNullOrEmpty(fileName))
                        {
                            fileName = _configData._headerData.GetStringTValue(docPathwithDateTime);
                            var path = docPath + fileName;
                            if (!string.IsNullOrEmpty(path))
                            {

                                PDGViewerWindow win = new PDGViewerWindow(path, tableColName, transId);
                                if (win.cwin != null)
                                {
                                    win.cwin.ShowDialog();
                                }
                            }
                        }
                        else
                        {
                            if (!string.IsNullOrEmpty(fileName))
                            {
                                PDGViewerWindow win = new PDGViewerWindow(fileName, tableColName, transId);
                                if (win.cwin != null)
                                {
                                    win.cwin.ShowDialog();
                                }
                            }
                        }
                    }
                    else
                    {
                        // With no configured location, the Documents folder under the
                        // application's base directory is used.
                        string fileName = _configData._headerData.GetStringTValue(documentFilePath);
                        if (string.IsNullOrEmpty(fileName))
                        {
                            fileName = _configData._headerData.GetStringTValue(docPathwithDateTime);
                            var path = AppDomain.CurrentDomain.BaseDirectory + "Documents\\" + fileName;
                            if (!string.IsNullOrEmpty(path))
                            {

                                PDGViewerWindow win = new PDGViewerWindow(path, tableColName, transId);
                                if (win.cwin != null)
                                {
                                    win.cwin.ShowDialog();
                                }
                            }
                        }
                        else
                        {
                            if (!string.IsNullOrEmpty(fileName))
                            {
                                PDGViewerWindow win = new PDGViewerWindow(fileName, tableColName, transId);
                                if (win.cwin != null)
                                {
                                    win.cwin.ShowDialog();
                                }
                            }
                        }
                    }
                }
                else
                {
                    // When the transaction is neither edited nor viewed, only the browsed file
                    // path is shown, and the time-stamped name is not consulted.
                    string fileName = _configData._headerData.GetStringTValue(documentFilePath);
                    if (!string.IsNullOrEmpty(fileName))
                    {
                        PDGViewerWindow win = new PDGViewerWindow(fileName, tableColName, 0);
                        if (win.cwin != null)
                        {
                            win.cwin.ShowDialog();
                        }
                    }
                }
            }
            catch (Exception)
            {

            }
        }
        /// <summary>
        /// Does nothing when the dialog was cancelled, because SafeFileName is then empty. If
        /// CommonHelper.ImageValidation accepts the file, the date-time key gets the file name with
        /// the current time inserted before the extension in dd-MM-yyyy(HH.mm.ss) form; for
        /// example, scan.pdf becomes scan, then that stamp, then .pdf. The file path key gets the
        /// full chosen path.
        /// </summary>
        void BrowseButtonProcess(string colName, string doclocPath)
        {
            OpenFileDialog openfile = OpenDialogBox();
            if (!string.IsNullOrEmpty(openfile.SafeFileName))
            {
                if (new CommonHelper().ImageValidation(openfile.FileName))
                {
                    string sysDate = System.DateTime.Now.ToString("dd-MM-yyyy(HH.mm.ss)");
                    string fileName = System.IO.Path.GetFileNameWithoutExtension(openfile.SafeFileName) + sysDate + System.IO.Path.GetExtension(openfile.SafeFileName);
                    _configData._headerData.AssignKeyValue(colName, fileName);
                    _configData._headerData.AddMemberToDict(doclocPath, FDataTypes.STRING.ToString(), openfile.FileName);
                }
                else
                {
                    // On rejection a stop message is shown and neither key changes.
                    _msgh.MessageBox(MessageType.STOP, "Image should be less than or equal to 3MB.");
                    return;
                }
            }
        }
        /// <summary>
        /// Blanks both keys of one document slot; ButtonProcess passes the file path key as colName
        /// and the date-time key as fileName.
        /// </summary>
        void ClearProcess(string colName, string fileName)
        {
            _configData._headerData.AssignKeyValue(colName, string.Empty);
            _configData._headerData.AssignKeyValue(fileName, string.Empty);

        }
        /// <summary>
        /// Once the sub-window configuration is assigned, the current dialog closes and a new
        /// instance is built with the same row and edit details. Its constructor rebuilds
        /// everything from the new configuration and shows itself.
        /// </summary>
        public void GetConfigData(object sender)
        {
            if (new FConfigHelper().AssignSubWindowConfiguration(FOtherTabs.DA, _configData, this))
            {
                cwin.Close();
                AccDocAttachmentUC UC = new AccDocAttachmentUC(_rowData, _editTransDetails);
            }
        }
        /// <summary>
        /// Returns the design layout without role configuration or size defaults; the parameterless
        /// struct leaves its context menu field null.
        /// </summary>
        public override FTransFeaturesData GetTransConfigBtnClick(object sender)
        {
            AccDocAttachmentDesign Design = new AccDocAttachmentDesign();
            return Design.GetDACols();
        }
        /// <summary>
        /// Returns the design layout plus the default window size, which serves as the restore
        /// configuration.
        /// </summary>
        public override FTransFeaturesData GetTransConfigRestoreClick(object sender)
        {
            FTransFeaturesData configData = new FTransFeaturesData(0);
            AccDocAttachmentDesign Design = new AccDocAttachmentDesign();
            configData = Design.GetDACols();
            configData = SetWindowHeightWidth(configData);
            return configData;
        }

        /// <summary>
        /// Starts in the application's base directory with an all-files filter and returns the
        /// dialog in every case: a file picked, the dialog cancelled, or an exception caught.
        /// Callers check SafeFileName to tell these cases apart.
        /// </summary>
        public OpenFileDialog OpenDialogBox()
        {
            OpenFileDialog openfile = new OpenFileDialog();
            try
            {
                string initialPath = AppDomain.CurrentDomain.BaseDirectory;
                openfile.InitialDirectory = initialPath;
                openfile.Filter = "All Files (*.*)|*.*";
                openfile.ShowDialog();
                if (!string.IsNullOrEmpty(openfile.FileName))
                {
                    if (!string.IsNullOrEmpty(openfile.SafeFileName))
                    {
                        return openfile;
                    }
                    else
                    {
                        _msgh.MessageBox(MessageType.STOP, "Please Select Proper File.");
                        return openfile;
                    }
                }
            }
            catch
            {

            }
            return openfile;
        }
    }
}
