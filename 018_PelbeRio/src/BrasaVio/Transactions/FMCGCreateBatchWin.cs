/*
 * Shows a modal dialog where the user enters a batch number, product, case and piece purchase and
 * sale rates, discounts, MRP and manufacturing and expiry dates, then saves them as a new batch
 * master row plus a rates row. FMCGCreateBatchWinDesign builds the column layout, and each small
 * struct builds the properties of one column. The window class wires key, button and focus events
 * to shared create, clear and recalculation steps. Every action reads and writes the same
 * _configData._headerData, so values flow from the form through focus-loss recalculations into
 * CreateBatchProcess. Creation checks the caller's body rows and the database first, then sends
 * one SQL script and writes the new batch back into the header's BatchId field.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using BelveLin.Helpers;
using CalroVio.Enums;
using BrasaVio.Transactions.Helpers;
using TellaDex.Helpers;
using FI_MessageLib.Default;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.CustomControls;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using FI_TransDesigner;
namespace BrasaVio.Transactions
{
    /// <summary>
    /// Controller for creating one batch. The constructor builds the layout and blocks in
    /// ShowDialog, so every other member runs as an event handler while the dialog is open.
    /// </summary>
    public class FMCGCreateBatchWin : LandevelBaseTrans, IFSubWindowConfig
    {
        LandevelTransDesigner _dh;
        public CustomWindow cwin;
        MSGHelper _msgh;
        PrepareQueryHelper _pqh;

        /// <summary>
        /// Branch, body rows, type and the SaveAdd flag are kept so GetConfigData can rebuild an
        /// identical window after a configuration change.
        /// </summary>
        long _branchId;
        /// <summary>
        /// Rows already in the calling transaction. This stays null when the caller passes null or
        /// an empty collection, and then CheckBatchExistInSource accepts any batch number.
        /// </summary>
        ObservableCollection<FTransDynamicData> _bodyDataSource;
        int _type;
        bool _requireSaveAdd;
        /// <summary>
        /// Set when a Ctrl key goes down and cleared on the next key release. A shortcut letter
        /// therefore acts only if it is released before Ctrl; releasing Ctrl first clears the flag
        /// with no action.
        /// </summary>
        bool IsCtrlKeyDown;
        FMCGTransHelper _fgh;
        /// <summary>
        /// requireSaveAdd decides whether the SaveAdd button is laid out. type is passed on to the
        /// design's GetSystemDefinedColumns.
        /// </summary>
        public FMCGCreateBatchWin(long branchId, ObservableCollection<FTransDynamicData> bodyDataSource, int type, bool requireSaveAdd)
        {
            _requireSaveAdd = requireSaveAdd;
            _branchId = branchId;
            _type = type;
            if (bodyDataSource != null && bodyDataSource.Count > 0)
            {
                _bodyDataSource = bodyDataSource;
            }

            _dh = new LandevelTransDesigner(this);
            _configData = new FTransFeaturesData();
            FMCGCreateBatchWinDesign _design = new FMCGCreateBatchWinDesign(this);
            // The layout is built in this order: system-defined columns, then the functionality
            // list, then the role's configuration for the create-batch sub window applied over
            // them. Only after that is the header grid generated from the result.
            _configData = _design.GetSystemDefinedColumns(_configData, _type, requireSaveAdd);
            _configData.screenFunctionalityList = _design.Functionality(_configData);
            this._configData = new FApplyScreenConfigHelper().ApplyConfiguration(Convert.ToInt32(FOtherTabs.SubWindow_CreateBatch), LoginUserSession._userConfigRoleId, this._configData);
            CustomGrid _FInputWin = _dh.GetHeaderDesignProcess(_configData);
            cwin = new CustomWindow(_FInputWin, "", "", "New Batch Generation", false, (IFSubWindowConfig)this);

            // The fixed size is applied after configuration, so it replaces any height or width
            // the stored configuration set.
            _configData = SetWindowHeightWidth(_configData);
            cwin.Height = _configData.WindowHeight;
            cwin.Width = _configData.WindowWidth;

            cwin.Loaded += cwin_Loaded;
            cwin._ButtonOkClickEvent += Cwin__ButtonOkClickEvent;


            // Both key handlers are attached to the window itself and together implement the
            // Ctrl+E, Ctrl+D and Ctrl+L shortcuts shown on the button captions.
            cwin.KeyDown += GenBatchWin_KeyDown;
            cwin.KeyUp += GenBathWin_KeyUp;
            // ShowDialog blocks until the window closes, so every handler must be attached before
            // this call and the constructor returns only when the user is done.
            cwin.ShowDialog();
        }

       
        /// <summary>
        /// Once the window has loaded, focuses the first input and seeds both date fields with 1
        /// January 1800, the same value every clear path writes back.
        /// </summary>
        private void cwin_Loaded(object sender, RoutedEventArgs e)
        {
            new FControlsFocusHelper().ScreenOpenFirstControlGotFocus(_configData);

            _configData._headerData.AssignKeyValue(FMCGCols.MFGDate.ToString(), new DateTime(1800, 1, 1));
            _configData._headerData.AssignKeyValue(FMCGCols.ExpiryDate.ToString(), new DateTime(1800, 1, 1));
        }

        private void GenBatchWin_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.LeftCtrl || e.Key == Key.RightCtrl)
            {
                IsCtrlKeyDown = true;
            }
        }

        /// <summary>
        /// While the Ctrl flag is set, E saves, D saves and adds, and L clears. The Ctrl+L clear
        /// does not refocus the first control, unlike the Clear button in ButtonProcess.
        /// </summary>
        private void GenBathWin_KeyUp(object sender, KeyEventArgs e)
        {
            if (IsCtrlKeyDown)
            {
                if (e.Key == Key.E)
                {
                    CreateOnlyProcess();
                }
                else if (e.Key == Key.D)
                {
                    CreateAndAddProcess();
                }
                else if (e.Key == Key.L)
                {
                    ClearProcess();
                }

                IsCtrlKeyDown = false;
            }
        }


        /// <summary>
        /// Recalculates dependent rates when a header field loses focus, then returns whatever the
        /// base implementation returns. Both the button bar address H0 and the field address Header
        /// start with "H", so every column in this window reaches the switch. Leaving a case rate
        /// recomputes the matching piece rate, and the reverse, for both purchase and sale.
        /// </summary>
        public override int LostKeyboardFocus(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
            {
                if (columnData != null && columnData.Address.StartsWith("H"))
                {
                    // This runs for the body tab on every header focus loss, before the switch and
                    // whatever the column is.
                    _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                    switch (columnData.ColumnName)
                    {
                        case "ProductId":
                            // ProductCF runs first so the CF for the newly chosen product is
                            // already in _configData when both piece-rate helpers read it. The CF
                            // case below recomputes the same two rates.
                            ProductCF();
                            _fgh.GetPiecePRate(_configData);
                            _fgh.GetPieceSRate(_configData);
                            break;

                        case "CF":

                            _fgh.GetPiecePRate(_configData);
                            _fgh.GetPieceSRate(_configData);
                            break;

                        case "CasePRate":
                            _fgh.GetPiecePRate(_configData);
                            break;

                        case "PiecePRate":
                            _fgh.GetCasePRate(_configData);
                            break;

                        case "CaseSRate":
                            _fgh.GetPieceSRate(_configData);
                            break;

                        case "PieceSRate":
                            _fgh.GetCaseSRate(_configData);
                            break;
                        // Each discount is either a rate or a per-piece amount, never both.
                        // Leaving one with a value above zero sets its partner in rowData to 0.
                        // For example, PDiscRate 5 zeroes PDiscPerPiece, while a PDiscRate of 0
                        // leaves PDiscPerPiece unchanged.
                        case "PDiscRate":
                            if (rowData.GetDecimalTValue(FMCGCols.PDiscRate.ToString()) > 0M)
                            {
                                rowData.AssignKeyValue(FMCGCols.PDiscPerPiece.ToString(), 0M);
                            }
                            break;
                        case "PDiscPerPiece":
                            if (rowData.GetDecimalTValue(FMCGCols.PDiscPerPiece.ToString()) > 0M)
                            {
                                rowData.AssignKeyValue(FMCGCols.PDiscRate.ToString(), 0M);
                            }
                            break;
                        case "SDiscRate":
                            if (rowData.GetDecimalTValue(FMCGCols.SDiscRate.ToString()) > 0M)
                            {
                                rowData.AssignKeyValue(FMCGCols.SDiscPerPiece.ToString(), 0M);
                            }
                            break;
                        case "SDiscPerPiece":
                            if (rowData.GetDecimalTValue(FMCGCols.SDiscPerPiece.ToString()) > 0M)
                            {
                                rowData.AssignKeyValue(FMCGCols.SDiscRate.ToString(), 0M);
                            }
                            break;

                    }
                }
            }
            return base.LostKeyboardFocus(sender, columnData, rowData);
        }

        /// <summary>
        /// Looks up CF for the header's ProductId through _fgh and writes it into the header CF
        /// field, overwriting any value typed there.
        /// </summary>
        private void ProductCF()
        {
            long productId = _configData._headerData.GetLongTValue(FCols.ProductId.ToString());

            int Cf = _fgh.GetProductCF(productId);
            _configData._headerData.AssignKeyValue(FMCGCols.CF.ToString(), Cf);
        }

        /// <summary>
        /// Handles the header buttons by column name. Save and SaveAdd both go through
        /// CreateBatchProcess, and Clear also returns focus to the first input.
        /// </summary>
        public override int ButtonProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {

            if (columnData != null)
            {
                if (columnData.Address.StartsWith("H"))
                {
                    switch (columnData.ColumnName)
                    {
                        case "Save":
                            CreateOnlyProcess();
                            break;
                        case "SaveAdd":
                            CreateAndAddProcess();
                            break;
                        case "Clear":
                            ClearProcess();
                            new FControlsFocusHelper().ScreenOpenFirstControlGotFocus(_configData);
                            break;
                    }
                }
            }
            // Returns 1 on every path, including when columnData is null or the column is not a
            // button.
            return 1;
        }

        /// <summary>
        /// Delegates to HeaderValidation over the header data. The design marks BatchNo, ProductId
        /// and the four case and piece rates IsRequired.
        /// </summary>
        private bool Validation()
        {
            if (new LandevelTransValidationHelper().HeaderValidation(_configData, _configData._headerData))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// OK button: on success, shows the saved message and clears the header. Unlike
        /// CreateOnlyProcess, it does not reseed the two dates.
        /// </summary>
        private void Cwin__ButtonOkClickEvent(object sender, RoutedEventArgs e)
        {

            if (CreateBatchProcess())
            {
                _msgh.MessageBox(MessageType.Information, "Batch saved sucessfully.");
                LandevelDesignerHelper _headerHelp = new LandevelDesignerHelper();
                _headerHelp.HeaderClearProcess(_configData);
            }
        }

        /// <summary>
        /// On success, closes the dialog with OKClicked set and leaves the new batch in the
        /// header's BatchId field. On failure the dialog stays open.
        /// </summary>
        private void CreateAndAddProcess()
        {

            if (CreateBatchProcess())
            {
                cwin.OKClicked = true;
                cwin.Close();
            }
        }

        /// <summary>
        /// On success, keeps the dialog open for another entry, clearing the header and reseeding
        /// the dates to match what cwin_Loaded sets.
        /// </summary>
        private void CreateOnlyProcess()
        {
            if (CreateBatchProcess())
            {
                _msgh.MessageBox(MessageType.Information, "Batch saved sucessfully.");
                LandevelDesignerHelper _headerHelp = new LandevelDesignerHelper();
                _headerHelp.HeaderClearProcess(_configData);
                _configData._headerData.AssignKeyValue(FMCGCols.MFGDate.ToString(), new DateTime(1800, 1, 1));
                _configData._headerData.AssignKeyValue(FMCGCols.ExpiryDate.ToString(), new DateTime(1800, 1, 1));
            }

        }

        /// <summary>
        /// Runs the checks in order and stops at the first failure: header validation, then a batch
        /// number absent from the caller's rows, then one absent from the database, then a
        /// batch-type product. Only when all pass does it allocate an id and insert. It returns
        /// true only when the insert script comes back with no error text.
        /// </summary>
        private bool CreateBatchProcess()
        {
            if (Validation())
            {
                // CheckBatchExistInSource returns true when the number is absent from the body
                // rows. False leads to the "already exists in current source" message below.
                if (CheckBatchExistInSource(_configData._headerData.GetStringTValue(FMCGCols.BatchNo.ToString())))
                {

                    if (ValidateBatchExists())
                    {

                        // A product whose serial setting is not the batch kind fails with the
                        // "Select Only Batch Product" message. A header with no product passes
                        // this check.
                        if (CheckProductSerialNo(_configData._headerData.GetLongTValue(FCols.ProductId.ToString())))
                        {
                            long maxNo = 0;
                            string combination = string.Empty;
                            // The new id is built from the current maximum for this master id kind
                            // and its combination prefix. When no row comes back, the prefix stays
                            // empty and maxNo stays 0.
                            DataTable dtMaxNo = _fgh.GetMaxBatchMstId((long)MstIdsEnum.BatchCombination01);
                            if (dtMaxNo != null && dtMaxNo.Rows.Count > 0)
                            {
                                maxNo = Convert.ToInt64(dtMaxNo.Rows[0]["MaxNo"]);
                                combination = dtMaxNo.Rows[0]["Combination"].ToString();
                            }
                            long batchMstId = 0;
                            // The prefix is followed by maxNo + 1 as text and the result is parsed
                            // as a long. Prefix "10" with maxNo 41 gives "1042", so 1042; with no
                            // row the id is 1. If the text does not parse, batchMstId stays 0 and
                            // nothing is inserted.
                            long.TryParse(combination + (++maxNo).ToString(), out batchMstId);

                            long productId = _configData._headerData.GetCMDTValue(FMCGCols.ProductId.ToString()).Id;

                            string expDate = _configData._headerData.GetDateyyyyMMddTValue(FMCGCols.ExpiryDate.ToString());
                            string mfgDate = _configData._headerData.GetDateyyyyMMddTValue(FMCGCols.MFGDate.ToString());
                            // A non-positive id skips the insert, and this method returns false
                            // without a message of its own.
                            if (batchMstId > 0)
                            {
                                StringBuilder sb = new StringBuilder();
                                // Both inserts go into one script sent in a single
                                // ExecuteQueryFromDB call. Single quotes in the batch number are
                                // doubled so it stays inside the SQL string literal.
                                sb.AppendLine("Insert Into dbo.Mst_FMCG_BatchesMst(BatchId,BatchNo) Values (" + batchMstId + ",'" + (_configData._headerData.GetStringTValue(FMCGCols.BatchNo.ToString()) ?? string.Empty).Replace("'", "''") + "')");
                                Dictionary<string, object> _dict = new Dictionary<string, object>();

                                // Values for the rates row. Rates, discounts and MRP are taken as
                                // the header's string values, CF as an int, and both dates via
                                // GetDateyyyyMMddTValue and then _pqh.GetStringValueForPosting.
                                _dict.Add("BatchId", batchMstId);
                                _dict.Add("ProductId", productId);
                                _dict.Add(FMCGCols.CF.ToString(), _configData._headerData.GetIntTValue(FMCGCols.CF.ToString()));
                                _dict.Add(FMCGCols.CasePRate.ToString(), _configData._headerData.GetStringTValue(FMCGCols.CasePRate.ToString()));
                                _dict.Add(FMCGCols.PiecePRate.ToString(), _configData._headerData.GetStringTValue(FMCGCols.PiecePRate.ToString()));
                                _dict.Add(FMCGCols.PDiscRate.ToString(), _configData._headerData.GetStringTValue(FMCGCols.PDiscRate.ToString()));
                                _dict.Add(FMCGCols.CaseSRate.ToString(), _configData._headerData.GetStringTValue(FMCGCols.CaseSRate.ToString()));
                                _dict.Add(FMCGCols.PieceSRate.ToString(), _configData._headerData.GetStringTValue(FMCGCols.PieceSRate.ToString()));
                                _dict.Add(FMCGCols.SDiscRate.ToString(), _configData._headerData.GetStringTValue(FMCGCols.SDiscRate.ToString()));
                                _dict.Add(FMCGCols.PieceMRP.ToString(), _configData._headerData.GetStringTValue(FMCGCols.PieceMRP.ToString()));
                                _dict.Add(FMCGCols.PDiscPerPiece.ToString(), _configData._headerData.GetStringTValue(FMCGCols.PDiscPerPiece.ToString()));
                                _dict.Add(FMCGCols.SDiscPerPiece.ToString(), _configData._headerData.GetStringTValue(FMCGCols.SDiscPerPiece.ToString()));
                                _dict.Add(FMCGCols.MFGDate.ToString(), _pqh.GetStringValueForPosting(mfgDate));
                                _dict.Add(FMCGCols.ExpiryDate.ToString(), _pqh.GetStringValueForPosting(expDate));

                                sb.AppendLine(_pqh.PrepareInsertQuery(FMCGTables.Mst_FMCG_BatchesMstRates.ToString(), _dict));

                                // A null or empty return is taken as success. Any other text means
                                // the script failed, and the method falls through to return false.
                                if (string.IsNullOrEmpty(new GetDataBaseResultHelper().ExecuteQueryFromDB(sb.ToString())))
                                {
                                    // The new batch is written into the header's BatchId as a
                                    // CommonMstData. Id is the new batch id, Tag the product id as
                                    // text, Name the batch number and Code the fixed text "0.00".
                                    CommonMstData _common = new CommonMstData();
                                    _common.Id = batchMstId;
                                    _common.Tag = productId.ToString();
                                    _common.Code = "0.00";
                                    _common.Name = _configData._headerData.GetStringTValue(FMCGCols.BatchNo.ToString());
                                    _configData._headerData.AssignKeyValue(FMCGCols.BatchId.ToString(), _common);
                                    return true;
                                }
                            }
                        }
                        else
                        {
                            _msgh.MessageBox(MessageType.Information, "Please Select Only Batch Product.");
                        }
                    }
                }
                else
                {
                    _msgh.MessageBox(MessageType.Information, "Batch No Already Exists In Current Souce. Please enter new Batch No.");
                }
            }
            return false;
        }

        /// <summary>
        /// Returns false when any body row's BatchNo, split on commas, has an element exactly equal
        /// to batchNo; otherwise, or with no body rows, returns true. A row holding "B1,B2" blocks
        /// "B2" but not "B", and since parts are not trimmed, "B1, B2" does not block "B2".
        /// </summary>
        private bool CheckBatchExistInSource(string batchNo)
        {
            if (_bodyDataSource != null && _bodyDataSource.Count > 0)
            {
                FTransDynamicData[] invalidData = _bodyDataSource.Where(x => GetBarcodeArray(x.GetStringTValue(FMCGCols.BatchNo.ToString())).Contains(batchNo)).ToArray();
                if (invalidData != null && invalidData.Count() > 0)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// The productId argument is replaced by the header's ProductId before use. No product (0
        /// or less) passes. Otherwise the product's properties are loaded into the header, and the
        /// check passes only when ProductSerial equals MstIdsEnum.SerialNoBatch; an unset serial
        /// fails.
        /// </summary>
        private bool CheckProductSerialNo(long productId)
        {
            productId = _configData._headerData.GetLongTValue(FCols.ProductId.ToString());
            if (productId > 0)
            {
                new FMCGCalculationHelper().SetProductProperties(_configData._headerData, FCols.ProductId.ToString());
                long productSerialId = _configData._headerData.GetLongTValue(FCols.ProductSerial.ToString());
                if (productSerialId > 0)
                {
                    if (productSerialId.Equals((long)MstIdsEnum.SerialNoBatch))
                    {
                        return true;
                    }
                    return false;
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// Splits a comma-separated BatchNo into parts without trimming. Null or empty gives a
        /// one-element array holding the empty string, so such a row blocks only an empty batchNo.
        /// </summary>
        private string[] GetBarcodeArray(string barcode)
        {
            string[] arr = null;
            if (!string.IsNullOrEmpty(barcode))
            {
                arr = barcode.Split(',');
            }
            else
            {
                arr = new string[] { ""  };
            }
            return arr;
        }

        /// <summary>
        /// Returns true only when the database reports the batch number as unused. Any other
        /// result, including an empty one, shows "already exists" and returns false.
        /// </summary>
        private bool ValidateBatchExists()
        {
            // The script selects 0 when a master row with this BatchNo exists and 1 otherwise,
            // with quotes doubled as in the insert.
            string query = "if exists(select BatchId From dbo.Mst_FMCG_BatchesMst where BatchNo = '" + (_configData._headerData.GetStringTValue(FMCGCols.BatchNo.ToString()) ?? string.Empty).Replace("'", "''") + "')" +
            @"
            Begin
            select 0
            end
            else
            begin
            select 1
            end";
            string result = new GetDataBaseResultHelper().GetResultFromDB(query);
            if (!string.IsNullOrEmpty(result) && result.Equals("1"))
            {
                return true;
            }
            else
            {
                _msgh.MessageBox(MessageType.Information, "Batch No already exists.");
                return false;
            }
        }

        /// <summary>
        /// Sets a fixed size of 480 high by 670 wide on the object passed in and returns that same
        /// object.
        /// </summary>
        FTransFeaturesData SetWindowHeightWidth(FTransFeaturesData configdata)
        {
            configdata.WindowHeight = 480;
            configdata.WindowWidth = 670;
            return configdata;
        }

        /// <summary>
        /// Ctrl+L clear: clears the header through _fdh and reseeds both dates to 1 January 1800,
        /// without moving focus.
        /// </summary>
        private void ClearProcess()
        {
            _fdh.HeaderClearProcess(_configData);
            _configData._headerData.AssignKeyValue(FMCGCols.MFGDate.ToString(), new DateTime(1800, 1, 1));
            _configData._headerData.AssignKeyValue(FMCGCols.ExpiryDate.ToString(), new DateTime(1800, 1, 1));
        }

        #region config
        /// <summary>
        /// When a configuration is assigned, closes this dialog and builds a new instance from the
        /// saved constructor arguments. That constructor shows its own modal dialog, so this call
        /// returns only after the new window closes.
        /// </summary>
        public void GetConfigData(Object sender)
        {
            if (new FConfigHelper().AssignSubWindowConfiguration(FOtherTabs.SubWindow_CreateBatch, _configData, this))
            {
                cwin.Close();


                new FMCGCreateBatchWin(_branchId, _bodyDataSource, _type, _requireSaveAdd);
            }
        }

        /// <summary>
        /// Passes the current _configData to GetSystemDefinedColumns, which adds to the lists
        /// already in it, then applies the fixed size.
        /// </summary>
        public override FTransFeaturesData GetTransConfigBtnClick(object sender)
        {
            var configData = new FMCGCreateBatchWinDesign(this).GetSystemDefinedColumns(_configData, _type, _requireSaveAdd);
            configData = SetWindowHeightWidth(configData);
            return configData;
        }

        /// <summary>
        /// Restore starts from a new FTransFeaturesData, so the result holds only the
        /// system-defined layout plus the fixed size.
        /// </summary>
        public override FTransFeaturesData GetTransConfigRestoreClick(object sender)
        {
            var configData = new FMCGCreateBatchWinDesign(this).GetSystemDefinedColumns(new FTransFeaturesData(), _type, _requireSaveAdd);
            configData = SetWindowHeightWidth(configData);
            return configData;
        }
        #endregion
    }

    /// <summary>
    /// Builds the create-batch layout: a button bar and a vertical "Create Batch" group of fifteen
    /// fields, with an empty functionality list.
    /// </summary>
    public struct FMCGCreateBatchWinDesign
    {
        IFContextMenu _iContextMenu;
        public FMCGCreateBatchWinDesign(object iContextMenu)
        {
            // The "as" cast leaves this null when the passed object does not implement
            // IFContextMenu.
            _iContextMenu = iContextMenu as IFContextMenu;
        }
        /// <summary>
        /// Appends to configData's existing lists instead of replacing them, and returns the same
        /// object. Design rows 0 (height 20) and 1 (height 80) line up with the RowDefinitions
        /// values 0 and 1 set on the two HFDs below.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData, int type, bool requireSaveAdd)
        {
            configData.DesignList.Add(new TransConfigDesignData()
            {
                Row = 0,
                RowHeight = 20,
            });
            configData.DesignList.Add(new TransConfigDesignData()
            {
                Row = 1,
                RowHeight = 80,
            });

     
            HFD _mainHFDHeader = new HFD();
            _mainHFDHeader.address = FTabs.H0.ToString();
            _mainHFDHeader.RowDefinitions = 0;
            int _headerCol = 0;
            // "_headerCol += 1" yields the incremented value, so positions start at 1. With
            // SaveAdd the order is SaveAdd 1, Save 2, Clear 3; without it, Save 1, Clear 2.
            if (requireSaveAdd)
            {
                configData.HeaderColsList.Add(new BtnSaveAdd(_headerCol += 1, _mainHFDHeader.address).colData);
            }
            configData.HeaderColsList.Add(new BtnSave(_headerCol += 1, _mainHFDHeader.address).colData);
            configData.HeaderColsList.Add(new BtnClear(_headerCol += 1, _mainHFDHeader.address).colData);
            configData.HfdList.Add(_mainHFDHeader);

            HFD _mainHFD = new HFD();
            _mainHFD.address = FTabs.Header.ToString();
            _mainHFD.RowDefinitions = 1;
            _mainHFD.ColumnDefinitions = 0;
            _mainHFD.GBName = "Create Batch";
            _mainHFD.TOrientation = Orientation.Vertical;

         
            int _headerCol1 = 0;
            // Header fields get positions 1 to 15 in this order. BatchId comes first but is
            // hidden, and CreateBatchProcess fills it after a successful insert.
            configData.HeaderColsList.Add(new FMCGPBatchId(_headerCol1 += 1, _mainHFD.address).colData);
            configData.HeaderColsList.Add(new FMCGPBatchNo(_headerCol1 += 1, _mainHFD.address).colData);
            configData.HeaderColsList.Add(new BFHeaderProduct(_headerCol1 += 1, _mainHFD.address).colData);
            configData.HeaderColsList.Add(new FMCGWinProductCF(_headerCol1 += 1, _mainHFD.address).colData);
            configData.HeaderColsList.Add(new FMCGPCPRate(_headerCol1 += 1, _mainHFD.address).colData);
            configData.HeaderColsList.Add(new FMCGPPPRate(_headerCol1 += 1, _mainHFD.address).colData);
            configData.HeaderColsList.Add(new FMCGPPDiscRate(_headerCol1 += 1, _mainHFD.address).colData);
            configData.HeaderColsList.Add(new FMCGPPDiscPerPiece(_headerCol1 += 1, _mainHFD.address).colData);
            configData.HeaderColsList.Add(new FMCGPCSRate(_headerCol1 += 1, _mainHFD.address).colData);
            configData.HeaderColsList.Add(new FMCGPPSRate(_headerCol1 += 1, _mainHFD.address).colData);
            configData.HeaderColsList.Add(new FMCGPSDiscRate(_headerCol1 += 1, _mainHFD.address).colData);
            configData.HeaderColsList.Add(new FMCGPSDiscPerPiece(_headerCol1 += 1, _mainHFD.address).colData);
            configData.HeaderColsList.Add(new FMCGPPMRP(_headerCol1 += 1, _mainHFD.address).colData);
            configData.HeaderColsList.Add(new FMCGMstBatchMFGDate(_headerCol1 += 1, _mainHFD.address, false).colData);
            configData.HeaderColsList.Add(new FMCGMstBatchExpiryDate(_headerCol1 += 1, _mainHFD.address, false).colData);
            configData.HfdList.Add(_mainHFD);

            return configData;
        }
        public List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            return new List<ScreenLevelFunctionalityData>();
        }
    }

    public struct FMCGPBatchId
    {
        public TransColumnPropertiesData colData;
        public FMCGPBatchId(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FMCGCols.BatchId.ToString(),
                DataType = FDataTypes.lng.ToString(),
                Caption = "BatchId",
                IsHidden = true,
                Position = position,
                Address = address,
                Width = 150,
            };
        }
    }
    /// <summary>
    /// Required text column, checked against the caller's rows and the batch master table before
    /// saving.
    /// </summary>
    public struct FMCGPBatchNo
    {
        public TransColumnPropertiesData colData;
        public FMCGPBatchNo(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FMCGCols.BatchNo.ToString(),
                DataType = FDataTypes.str.ToString(),
                Caption = "Batch No",
                Position = position,
                Address = address,
                IsRequired = true,
                Width = 150,
            };
        }
    }

    /// <summary>
    /// Required product selector of data type cmd, limited to the Product master group. Leaving it
    /// reloads CF and recomputes both piece rates.
    /// </summary>
    public struct BFHeaderProduct
    {
        public TransColumnPropertiesData colData;
        public BFHeaderProduct(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.ProductId.ToString(),
                DataType = FDataTypes.cmd.ToString(),
                MstTypeGroup = new MstType
                {
                    Id = Convert.ToInt64(MstTypeGroups.Product),
                },
                Caption = "Product",
                Position = position,
                Address = address,
                IsRequired = true,
                Width = 150,
            };
        }
    }
    /// <summary>
    /// The four case and piece purchase and sale rate columns are required doubles. Leaving one of
    /// them recomputes its case or piece counterpart.
    /// </summary>
    public struct FMCGPCPRate
    {
        public TransColumnPropertiesData colData;
        public FMCGPCPRate(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FMCGCols.CasePRate.ToString(),
                DataType = FDataTypes.dbl.ToString(),
                Caption = "Case PRate",
                IsRequired = true,
                Position = position,
                Address = address,
                Width = 150,
            };
        }
    }
    /// <summary>
    /// Optional column, filled by ProductCF when the product loses focus. Editing it recomputes
    /// both piece rates.
    /// </summary>
    public struct FMCGWinProductCF
    {
        public TransColumnPropertiesData colData;
        public FMCGWinProductCF(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FMCGCols.CF.ToString(),
                Caption = "CF",
                DataType = FDataTypes.dec.ToString(),
                Position = position,
                Address = address,
                Width = 150,
            };
        }
    }
    public struct FMCGPPPRate
    {
        public TransColumnPropertiesData colData;
        public FMCGPPPRate(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FMCGCols.PiecePRate.ToString(),
                DataType = FDataTypes.dbl.ToString(),
                Caption = "Piece PRate",
                IsRequired = true,
                Position = position,
                Address = address,
                Width = 150,
            };
        }
    }

    public struct FMCGPCSRate
    {
        public TransColumnPropertiesData colData;
        public FMCGPCSRate(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FMCGCols.CaseSRate.ToString(),
                DataType = FDataTypes.dbl.ToString(),
                Caption = "Case SRate",
                IsRequired = true,
                Position = position,
                Address = address,
                Width = 150,
            };
        }
    }

    public struct FMCGPPSRate
    {
        public TransColumnPropertiesData colData;
        public FMCGPPSRate(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FMCGCols.PieceSRate.ToString(),
                DataType = FDataTypes.dbl.ToString(),
                Caption = "Piece SRate",
                IsRequired = true,
                Position = position,
                Address = address,
                Width = 150,
            };
        }
    }

    /// <summary>
    /// Discount columns are optional. Each discount rate has a per-piece partner that is zeroed
    /// whenever this one is set above zero.
    /// </summary>
    public struct FMCGPPDiscRate
    {
        public TransColumnPropertiesData colData;
        public FMCGPPDiscRate(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FMCGCols.PDiscRate.ToString(),
                DataType = FDataTypes.dbl.ToString(),
                Caption = "PDisc Rate",
                Position = position,
                Address = address,
                Width = 150,
            };
        }
    }

    public struct FMCGPSDiscRate
    {
        public TransColumnPropertiesData colData;
        public FMCGPSDiscRate(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FMCGCols.SDiscRate.ToString(),
                DataType = FDataTypes.dbl.ToString(),
                Caption = "SDisc Rate",
                Position = position,
                Address = address,
                Width = 150,
            };
        }
    }

    /// <summary>
    /// Optional piece MRP. It is saved as-is into the rates row and has no focus-loss
    /// recalculation.
    /// </summary>
    public struct FMCGPPMRP
    {
        public TransColumnPropertiesData colData;
        public FMCGPPMRP(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FMCGCols.PieceMRP.ToString(),
                DataType = FDataTypes.dbl.ToString(),
                Caption = "Piece MRP",
                Position = position,
                Address = address,
                Width = 150,
            };
        }
    }
    public struct FMCGPPDiscPerPiece
    {
        public TransColumnPropertiesData colData;
        public FMCGPPDiscPerPiece(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FMCGCols.PDiscPerPiece.ToString(),
                DataType = FDataTypes.dbl.ToString(),
                Caption = "PDisc/Piece",
                Position = position,
                Address = address,
                Width = 150,
            };
        }
    }
    public struct FMCGPSDiscPerPiece
    {
        public TransColumnPropertiesData colData;
        public FMCGPSDiscPerPiece(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FMCGCols.SDiscPerPiece.ToString(),
                DataType = FDataTypes.dbl.ToString(),
                Caption = "SDisc/Piece",
                Position = position,
                Address = address,
                Width = 150,
            };
        }
    }

    #region

    /// <summary>
    /// ColumnName is what ButtonProcess switches on. The caption shows the Ctrl+E shortcut handled
    /// in GenBathWin_KeyUp.
    /// </summary>
    public struct BtnSave
    {
        public TransColumnPropertiesData colData;
        public BtnSave(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FMCGCols.Save.ToString(),
                DataType = FDataTypes.btn.ToString(),
                Caption = "Save\n(Ctrl+E)",
                Position = position,
                Address = address,
                Height = 50,
            };
        }
    }
    /// <summary>
    /// Laid out only when requireSaveAdd is true. The Ctrl+D shortcut calls the same action even
    /// when this button is not shown.
    /// </summary>
    public struct BtnSaveAdd
    {
        public TransColumnPropertiesData colData;
        public BtnSaveAdd(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FMCGCols.SaveAdd.ToString(),
                DataType = FDataTypes.btn.ToString(),
                Caption = "Save Add\n(Ctrl+D)",
                ToolTip = "Save and Add to Body.",
                Position = position,
                Address = address,
                Height = 50,
            };
        }
    }
    public struct BtnClear
    {
        public TransColumnPropertiesData colData;
        public BtnClear(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FMCGCols.Clear.ToString(),
                DataType = FDataTypes.btn.ToString(),
                Caption = "Clear\n(Ctrl+L)",
                Position = position,
                Address = address,
                Height = 50,
            };
        }
    }
    /// <summary>
    /// Date column whose read-only state comes from the caller; the design passes false. Its value
    /// is reset to 1 January 1800 on load and after each clear.
    /// </summary>
    public struct FMCGMstBatchMFGDate
    {
        public TransColumnPropertiesData colData;
        public FMCGMstBatchMFGDate(int position, string address, bool isReadOnly)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FMCGCols.MFGDate.ToString(),
                DataType = FDataTypes.dte.ToString(),
                Caption = "MFG Date",
                Position = position,
                Address = address,
                Width = 150,
                IsReadOnly = isReadOnly
            };
        }
    }
    #endregion
}
