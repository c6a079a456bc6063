/*
 * Shows a modal dialog that creates one barcode for a product in a branch and saves it either
 * through an offline helper or as one batch of SQL scripts. The constructor builds the screen
 * configuration, applies the overrides for the user's role, sizes and opens the window, and
 * attaches the load and keyboard handlers. Because ShowDialog blocks, all later work runs from
 * event handlers. Edits and checkbox changes keep the price, discount and token fields consistent
 * on the header data. Save (button or Ctrl+E) validates, reads the current maximum ids into
 * fields, increments them to form the new ids, and runs insert-or-update scripts for FBarcodeMst
 * and FBRates in a single call.
 */
using CalroVio.Enums;
using FI_MessageLib.Default;
using WelroLor.Transactions;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Threading.Tasks;
using BelveLin.Helpers;

namespace WelroLor.Transactions
{
    /// <summary>
    /// Implementing IFSubWindowConfig lets the configuration dialog call GetConfigData, which
    /// rebuilds this window with its new settings.
    /// </summary>
    public class CreateBarcodeWinUC : LandevelBaseTrans, IFSubWindowConfig
    {
        LandevelTransDesigner _dh;
        LandevelQueryHelper _fqh = new LandevelQueryHelper();
        public CustomWindow cwin;
        FI_MessageLib.Helper.MSGHelper _msgh = new FI_MessageLib.Helper.MSGHelper();
        TellaDex.Helpers.PrepareQueryHelper _pqh = new TellaDex.Helpers.PrepareQueryHelper();

        /// <summary>
        /// Constructor arguments, kept so that GetConfigData can open a replacement window with the
        /// same values.
        /// </summary>
        private long _branchId;
        private ObservableCollection<FTransDynamicData> _bodyDataSource;
        private int _type;
        private bool _requireSaveAdd;
        /// <summary>
        /// Set when either Ctrl key goes down and cleared on the next key up of any key, so a
        /// letter released while Ctrl is still held acts as a shortcut.
        /// </summary>
        bool IsCtrlKeyDown = false;
        /// <summary>
        /// Written by QueryPrepartion and read by BatchBarcodePreparation: the counters are
        /// incremented and appended as text to their combination prefix to form the new ids.
        /// </summary>
        private long barcodeMstId;
        private string barcodeMstIdCombin;
        private string bidCombination;
        private long bid;
        bool _isOffline = false;

        public CreateBarcodeWinUC(long branchId, ObservableCollection<FTransDynamicData> bodyDataSource, int type, bool requireSaveAdd, bool isOffline)
        {
            _isOffline = isOffline;

            _requireSaveAdd = requireSaveAdd;
            _branchId = branchId;
            _type = type;
            // A null or empty collection leaves _bodyDataSource null; it is only handed on to a
            // new instance in GetConfigData.
            if (bodyDataSource != null && bodyDataSource.Count > 0)
            {
                _bodyDataSource = bodyDataSource;
            }
            _dh = new LandevelTransDesigner(this);
            // Each following step replaces _configData in turn: system-defined columns first, then
            // the functionality list built from them, then the role-based configuration for this
            // screen.
            _configData = new FTransFeaturesData(0);

            var winDesign = new CreateBarcodeWinDesignUC(this);
            _configData = winDesign.GetSystemDefinedColumns(_configData, _type, requireSaveAdd);
            _configData.screenFunctionalityList = winDesign.Functionality(_configData);
            _configData = new FApplyScreenConfigHelper().ApplyConfiguration(Convert.ToInt32(FOtherTabs.CREATEBARCODEWINUC), FI_SessionLib.Constants.LoginUserSession._userConfigRoleId, _configData);

            // The header layout is built from the final configuration before the window exists;
            // the height and width are set on the window afterwards.
            var stp = _dh.GetHeaderDesignProcess(_configData);
            cwin = new CustomWindow(stp, "", "", "New Barcode Generation", false, this);
            _configData = SetWindowHeightWidth(_configData);
            cwin.Height = _configData.WindowHeight;
            cwin.Width = _configData.WindowWidth;
            cwin.Loaded += cwin_Loaded;
            cwin._ButtonOkClickEvent += Cwin__ButtonOkClickEvent;
            cwin.KeyDown += GenBatchWin_KeyDown;
            cwin.KeyUp += GenBathWin_KeyUp;
            // Every handler has to be attached before this call, because ShowDialog does not
            // return until the dialog closes, so the constructor ends only after the window is
            // gone.
            cwin.ShowDialog();
        }

        /// <summary>
        /// Finds the header control bound to the Barcode column and attaches the comma filter to
        /// it; when no control is found or it is not a TextBox, nothing is attached. It runs from
        /// the Loaded handler.
        /// </summary>
        private void BarcodeCommaAdding()
        {
            var barcodeObj = _dh.GetControlByColumnName(_configData.HeaderColsList.ToArray(), BarcodesMstEnum.Barcode.ToString());
            if (barcodeObj != null && barcodeObj is TextBox)
            {
                (barcodeObj as TextBox).PreviewTextInput += Barcode_PreviewTextInput;
            }
        }

        private void Barcode_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Setting Handled to true swallows the typed text, so any keystroke text that contains
            // a comma never reaches the barcode box.
            e.Handled = !AreAllValidNumericChars(e.Text);
        }

        /// <summary>
        /// Returns false only when str contains a comma; digits, letters and every other character
        /// pass, and an empty string returns true.
        /// </summary>
        private bool AreAllValidNumericChars(string str)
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
        /// Loads the highest barcode master id and the highest BId for the branch, each with its
        /// combination prefix, into fields. Nothing is appended to the builder, so the returned
        /// text is empty and the effect is the field update. When a lookup returns no rows, the
        /// earlier field values stay as they were.
        /// </summary>
        private string QueryPrepartion()
        {
            StringBuilder sbQuery = new StringBuilder();
            var dtBarcodeMstId = _fqh.GetMaxBarcodeMstId(_branchId);
            if (dtBarcodeMstId != null && dtBarcodeMstId.Rows.Count > 0)
            {
                barcodeMstId = Convert.ToInt64(dtBarcodeMstId.Rows[0]["MaxNo"]);
                barcodeMstIdCombin = dtBarcodeMstId.Rows[0]["Combination"].ToString();
            }

            var dtBId = _fqh.GetMaxBId(_branchId);
            if (dtBId != null && dtBId.Rows.Count > 0)
            {
                bid = Convert.ToInt64(dtBId.Rows[0]["MaxNo"]);
                bidCombination = dtBId.Rows[0]["Combination"].ToString();
            }
            return sbQuery.ToString();
        }
        /// <summary>
        /// Puts focus on the first control of the screen once the window has loaded, then attaches
        /// the barcode comma filter.
        /// </summary>
        void cwin_Loaded(object sender, RoutedEventArgs e)
        {
            FControlsFocusHelper focusHelper = new FControlsFocusHelper();
            focusHelper.ScreenOpenFirstControlGotFocus(_configData);
            BarcodeCommaAdding();
        }
        void GenBatchWin_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == Key.LeftCtrl || e.Key == Key.RightCtrl)
            {
                IsCtrlKeyDown = true;
            }
        }
        void GenBathWin_KeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Ctrl+E saves, and Ctrl+L clears and refocuses the first control, matching the Save
            // and Clear buttons. Any key released while the flag is set clears it, including Ctrl
            // itself.
            if (IsCtrlKeyDown)
            {
                if (e.Key == Key.E)
                {
                    SaveProcess();
                }
                else if (e.Key == Key.L)
                {
                    ClearProcess();
                    FControlsFocusHelper focusHelper = new FControlsFocusHelper();
                    focusHelper.ScreenOpenFirstControlGotFocus(_configData);
                }
                IsCtrlKeyDown = false;
            }
        }
        /// <summary>
        /// Runs when a field loses focus. Only header columns, whose Address starts with "H", are
        /// handled here, and the base handler runs afterwards in every case.
        /// </summary>
        public override int LostKeyboardFocus(object sender, CalveRel.Constants.TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
            {
                if (columnData != null && columnData.Address.StartsWith("H"))
                {
                    switch (columnData.ColumnName)
                    {
                        case ("MstMRP"):
                            // When rowData's MRP is positive and the header RSP is above the
                            // header MRP, RSP is reset to zero. For example, MRP 100 with RSP 120
                            // sets RSP to 0, while MRP 100 with RSP 90 stays unchanged.
                            if (rowData.GetDecimalTValue(BarcodesMstEnum.MstMRP.ToString()) > 0)
                            {
                                if (_configData._headerData.GetDecimalTValue(BarcodesMstEnum.MstRSP.ToString()) > _configData._headerData.GetDecimalTValue(BarcodesMstEnum.MstMRP.ToString()))
                                {
                                    _configData._headerData.AssignKeyValue(BarcodesMstEnum.MstRSP.ToString(), 0m);
                                }
                            }
                            break;
                        case ("MstRSP"):
                            if (rowData.GetDecimalTValue(BarcodesMstEnum.MstMRP.ToString()) > 0)
                            {
                                if (_configData._headerData.GetDecimalTValue(BarcodesMstEnum.MstRSP.ToString()) > _configData._headerData.GetDecimalTValue(BarcodesMstEnum.MstMRP.ToString()))
                                {
                                    _configData._headerData.AssignKeyValue(BarcodesMstEnum.MstRSP.ToString(), 0m);
                                }
                            }
                            // After the same RSP check as the MRP case, the discount amount is
                            // recomputed from the RSP and the discount rate.
                            var disc = new CYRARELTransHelper().RSPDiscCalculation(rowData.GetDecimalTValue(BarcodesMstEnum.MstRSP.ToString()), rowData.GetDecimalTValue(BarcodesMstEnum.MstRSPDiscRate.ToString()));
                            rowData.AssignKeyValue(BarcodesMstEnum.MstRSPDisc.ToString(), disc);
                            break;
                        case ("MstRSPDiscRate"):
                            var RSPDisc = new CYRARELTransHelper().RSPDiscCalculation(rowData.GetDecimalTValue(BarcodesMstEnum.MstRSP.ToString()), rowData.GetDecimalTValue(BarcodesMstEnum.MstRSPDiscRate.ToString()));
                            rowData.AssignKeyValue(BarcodesMstEnum.MstRSPDisc.ToString(), RSPDisc);
                            break;
                        case ("MstRSPDisc"):
                            // Works in the opposite direction: the rate is derived from the
                            // discount amount and the RSP. When the derived rate is zero, the
                            // amount is also cleared so that the pair does not disagree.
                            var RSPDiscRate = new CYRARELTransHelper().RSPDiscRateCalculation(rowData.GetDecimalTValue(BarcodesMstEnum.MstRSPDisc.ToString()), rowData.GetDecimalTValue(BarcodesMstEnum.MstRSP.ToString()));
                            rowData.AssignKeyValue(BarcodesMstEnum.MstRSPDiscRate.ToString(), RSPDiscRate);
                            if(RSPDiscRate == 0)
                            {
                                rowData.AssignKeyValue(BarcodesMstEnum.MstRSPDisc.ToString(), 0m);
                            }
                            break;
                        // The token amount and token rate exclude each other: entering a positive
                        // value in one sets the other to zero. For example, TokenAmt 50 sets
                        // TokenRate to 0, and TokenAmt 0 leaves TokenRate unchanged.
                        case ("TokenAmt"):
                            if (_configData._headerData.GetDecimalTValue(BarcodesMstEnum.TokenAmt.ToString()) > 0)
                            {
                                _configData._headerData.AssignKeyValue(BarcodesMstEnum.TokenRate.ToString(), 0m);
                            }
                            break;
                        case ("TokenRate"):
                            if (_configData._headerData.GetDecimalTValue(BarcodesMstEnum.TokenRate.ToString()) > 0)
                            {
                                _configData._headerData.AssignKeyValue(BarcodesMstEnum.TokenAmt.ToString(), 0m);
                            }
                            break;
                        default:
                            break;
                    }

                }
            }
            return base.LostKeyboardFocus(sender, columnData, rowData);
        }

        public override int CheckBoxProcess(object sender, CalveRel.Constants.TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
            {
                if (columnData != null && columnData.Address.StartsWith("H"))
                {
                    switch (columnData.ColumnName)
                    {
                        case ("DNADisc"):
                            // Checking DNADisc clears both the RSP discount rate and the discount
                            // amount; unchecking it leaves them as they are.
                            if(rowData.GetBooleanTValue(BarcodesMstEnum.DNADisc.ToString()))
                            {
                                rowData.AssignKeyValue(BarcodesMstEnum.MstRSPDiscRate.ToString(), 0m);
                                rowData.AssignKeyValue(BarcodesMstEnum.MstRSPDisc.ToString(), 0m);
                            }
                            break;
                        default:
                            break;
                    }

                }
            }
            return base.CheckBoxProcess(sender, columnData, rowData);
        }


        /// <summary>
        /// Handles the Save and Clear header buttons. It returns 1 for every button and does not
        /// call the base handler.
        /// </summary>
        public override int ButtonProcess(object sender, CalveRel.Constants.TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
            {
                if (columnData.Address.StartsWith("H"))
                {
                    switch (columnData.ColumnName)
                    {
                        case ("Save"):
                            SaveProcess();
                            break;
                        case ("Clear"):
                            ClearProcess();
                            FControlsFocusHelper focusHelper = new FControlsFocusHelper();
                            focusHelper.ScreenOpenFirstControlGotFocus(_configData);
                            break;
                        default:
                            break;
                    }
                }
            }
            return 1;
        }

        private bool Validation()
        {
            // The checks run in order and stop at the first failure, so the duplicate query and
            // the product query each run only after the checks before them pass. Each failing
            // check shows its own message.
            if (new LandevelTransValidationHelper().HeaderValidation(_configData, _configData._headerData))
            {
                if (ValidateBarcodeExists())
                {
                    if (ValidateIsSerialNoProduct())
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        private bool ValidateBarcodeExists()
        {
            // The script selects 0 when a row with this barcode and product already exists and 1
            // otherwise; single quotes in the barcode are doubled. A product must be selected,
            // because its Id is read directly.
            var cmd = "if exists(select BarcodeId from dbo.FBarcodeMst where Barcode = '" + _configData._headerData.GetStringTValue(BarcodeEnums.Barcode.ToString()).Replace("'","''") + "' and ProductId = " + _configData._headerData.GetCMDTValue(FCols.PRODUCTS.ToString()).Id.ToString() + ")\r\n            Begin\r\n            select 0\r\n            end\r\n            else\r\n            begin\r\n            select 1\r\n            end";
            var result = new GetDataBaseResultHelper().GetResultFromDB(cmd);
            // Only the exact result "1" counts as valid; an empty result or any other result is
            // treated as a duplicate.
            if (!string.IsNullOrEmpty(result) && result.Equals("1"))
            {
                return true;
            }
            _msgh.MessageBox(MessageType.Information, "Barcode already exists.");
            return false;
        }
        private bool ValidateIsSerialNoProduct()
        {
            CalveRel.Constants.CommonMstData productObj = _configData._headerData.GetCMDTValue(FCols.PRODUCTS.ToString());

            // IsSerialNoProduct holds an id for the product. An empty result, "0", text that does
            // not parse, or a value of zero or less means the product is not a barcode type.
            string query = "select IsSerialNoProduct from dbo.MstBaseUnit where MstId = " + productObj.Id.ToString() + "";
            string resultQueryBrokerage = new BelveLin.Helpers.GetDataBaseResultHelper().GetResultFromDB(query);
            if (!string.IsNullOrEmpty(resultQueryBrokerage) && resultQueryBrokerage != "0")
            {
                long productYesNoId = 0;
                long.TryParse(resultQueryBrokerage, out productYesNoId);
                if (productYesNoId > 0)
                {
                    // Products of the BatchBarcodeWithExpiry kind also need an expiry date later
                    // than the current moment; any other positive id passes without a date check.
                    if (productYesNoId.Equals((long)MstIdsEnum.BatchBarcodeWithExpiry))
                    {
                        // The comparison includes the time of day, so an expiry of today with no
                        // time part is earlier than now and fails.
                        if(_configData._headerData.GetDateTimeTValue(BarcodesMstEnum.ExpiryDate.ToString()) > DateTime.Now)
                        {
                            return true;
                        }
                        else
                        {
                            _msgh.MessageBox(MessageType.Information, "ExpiryDate must be greater then current date.");
                            return false;
                        }
                    }
                    else
                    {
                        return true;
                    }
                }
                else
                {
                    _msgh.MessageBox(MessageType.Information,
                   "Product '" + productObj.Name + "' is not a barcode type product.\nPlease select valid product.");
                    return false;
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Information,
                    "Product '" + productObj.Name + "' is not a barcode type product.\nPlease select valid product.");
                return false;
            }
        }

        private void Cwin__ButtonOkClickEvent(object sender, RoutedEventArgs e)
        {
        }
        /// <summary>
        /// The offline path uses OfflineBatchHelper for both validation and saving; the online path
        /// uses Validation and CreateBarcodeProcess. On success either path shows a message, clears
        /// the screen and returns true. A failed offline validation returns false without any
        /// message from this method.
        /// </summary>
        async Task<bool> SaveProcess()
        {
            if (_isOffline)
            {
                OfflineBatchHelper offlineBarcodeHelper = new OfflineBatchHelper();
                if(offlineBarcodeHelper.Validation(_configData))
                {
                    var status = await offlineBarcodeHelper.CreateBarcodeProcess(_branchId, _configData);
                    if (status)
                    {
                        _msgh.MessageBox(MessageType.Information, "Barcode saved sucessfully.");
                        ClearProcess();
                        return true;
                    }
                    else
                    {
                        _msgh.MessageBox(MessageType.Error, "Please check the entered values.");
                    }
                }
            }
            else
            {
                if (Validation())
                {
                    var result = CreateBarcodeProcess();
                    // Success means the executor returned an empty, non-null string; null or any
                    // returned text counts as failure.
                    if (result != null && string.IsNullOrEmpty(result))
                    {
                        _msgh.MessageBox(MessageType.Information, "Barcode saved sucessfully.");
                        ClearProcess();
                        return true;
                    }
                    else
                    {
                        _msgh.MessageBox(MessageType.Error, "Please check the entered values.");
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// QueryPrepartion must run before BatchBarcodePreparation, because it loads the counters
        /// and prefixes that the second call increments. Both scripts are sent to the database in
        /// one execution, and the executor's result is returned unchanged.
        /// </summary>
        private string CreateBarcodeProcess()
        {
            var sbQueries = new StringBuilder();
            sbQueries.AppendLine(QueryPrepartion());
            sbQueries.AppendLine(BatchBarcodePreparation());
            var results = new GetDataBaseResultHelper().ExecuteQueryFromDB(sbQueries.ToString());
            if (!string.IsNullOrEmpty(results))
            {
                return results;
            }
            return results;
        }

        private string BatchBarcodePreparation()
        {
            var sbQuery = new StringBuilder();
            var productId = _configData._headerData.GetLongTValue(BarcodesMstEnum.ProductId.ToString());
            var barcode = _configData._headerData.GetStringTValue(BarcodesMstEnum.Barcode.ToString());
            long barcodeId = 0;
            long bId = 0;

            // The counters are incremented before the ids are built, so the new id is one past the
            // current maximum. For example, prefix "12" with max 40 gives "1241", which parses to
            // 1241. If the text does not parse as a long (for example, on overflow), the id stays
            // 0.
            barcodeMstId++;
            bid++;

            long.TryParse(barcodeMstIdCombin + barcodeMstId.ToString(), out barcodeId);
            long.TryParse(bidCombination + bid.ToString(), out bId);

            sbQuery.AppendLine(InsertLandevelBarcodeMst(barcodeId, barcode, productId, bId));
            sbQuery.AppendLine(PrepareFBRatesQuery(barcodeId, bId));
            return sbQuery.ToString();
        }



        /// <summary>
        /// Returns one T-SQL block. When the barcode and product pair already exists, it runs an
        /// update keyed on barcodeId followed by the edited-barcode query; otherwise it runs the
        /// insert followed by the sync insert.
        /// </summary>
        private string InsertLandevelBarcodeMst(long barcodeId, string barcode, long productId, long bid)
        {
            // The creation date and time are stored as separate strings in the yyyy-MM-dd and
            // HH:mm:ss formats.
            var lmt = DateTime.Now.ToString("yyyy-MM-dd");
            var lmtt = String.Format("{0:HH:mm:ss}", DateTime.Now);
            var barcodeMstDictInsert = new Dictionary<string, object>();

            barcodeMstDictInsert.Add(FTableColumns.BarcodeId.ToString(), barcodeId);
            barcodeMstDictInsert.Add(FTableColumns.Barcode.ToString(), _pqh.GetStringValueForPostingNew(barcode));
            barcodeMstDictInsert.Add(FTableColumns.ProductId.ToString(), productId);
            barcodeMstDictInsert.Add("CreatedDateTime", _pqh.GetStringValueForPostingNew(lmt));
            barcodeMstDictInsert.Add("CreatedTime", _pqh.GetStringValueForPostingNew(lmtt));
            barcodeMstDictInsert.Add("CreatedUserId", LoginUserSessionForDataLib._userId);

            barcodeMstDictInsert.Add(FTableColumns.BrandId.ToString(), _configData._headerData.GetCMDTValue(BarcodesMstEnum.BrandId.ToString()).Id);
            barcodeMstDictInsert.Add(FTableColumns.CategoryId.ToString(), _configData._headerData.GetCMDTValue(BarcodesMstEnum.CategoryId.ToString()).Id);
            barcodeMstDictInsert.Add(FTableColumns.SubCategoryId.ToString(), _configData._headerData.GetCMDTValue(BarcodesMstEnum.SubCategoryId.ToString()).Id);
            barcodeMstDictInsert.Add(FTableColumns.TypeId.ToString(), _configData._headerData.GetCMDTValue(BarcodesMstEnum.TypeId.ToString()).Id);
            barcodeMstDictInsert.Add(FTableColumns.ColourId.ToString(), _configData._headerData.GetCMDTValue(BarcodesMstEnum.ColourId.ToString()).Id);
            barcodeMstDictInsert.Add(FTableColumns.SizeId.ToString(), _configData._headerData.GetCMDTValue(BarcodesMstEnum.SizeId.ToString()).Id);
            barcodeMstDictInsert.Add(FTableColumns.PartNo.ToString(), _pqh.GetStringValueForPostingNew(_configData._headerData.GetStringTValue(BarcodesMstEnum.PartNo.ToString())));
            barcodeMstDictInsert.Add(FTableColumns.StyleNo.ToString(), _pqh.GetStringValueForPostingNew(_configData._headerData.GetStringTValue(BarcodesMstEnum.StyleNo.ToString())));
            barcodeMstDictInsert.Add(FTableColumns.DesignNo.ToString(), _pqh.GetStringValueForPostingNew(_configData._headerData.GetStringTValue(BarcodesMstEnum.DesignNo.ToString())));
            barcodeMstDictInsert.Add(BarcodesMstEnum.SubTypeId.ToString(), _configData._headerData.GetCMDTValue(BarcodesMstEnum.SubTypeId.ToString()).Id);
            barcodeMstDictInsert.Add(BarcodesMstEnum.FitId.ToString(), _configData._headerData.GetCMDTValue(BarcodesMstEnum.FitId.ToString()).Id);
            barcodeMstDictInsert.Add(BarcodesMstEnum.FashionId.ToString(), _configData._headerData.GetCMDTValue(BarcodesMstEnum.FashionId.ToString()).Id);
            barcodeMstDictInsert.Add(BarcodesMstEnum.PatternId.ToString(), _configData._headerData.GetCMDTValue(BarcodesMstEnum.PatternId.ToString()).Id);
            barcodeMstDictInsert.Add(BarcodesMstEnum.DNADisc.ToString(), Convert.ToInt32(_configData._headerData.GetBooleanTValue(BarcodesMstEnum.DNADisc.ToString())));
            // When the header has no ExpiryDate entry at all, the fixed date 1800-01-01 is written
            // instead.
            if(_configData._headerData._MyDict.ContainsKey(BarcodesMstEnum.ExpiryDate.ToString()))
            {
                barcodeMstDictInsert.Add(BarcodesMstEnum.ExpiryDate.ToString(), _pqh.GetStringValueForPostingNew(_configData._headerData.GetDateyyyyMMddTValue(BarcodesMstEnum.ExpiryDate.ToString())));
            }
            else
            {
                barcodeMstDictInsert.Add(BarcodesMstEnum.ExpiryDate.ToString(), _pqh.GetStringValueForPostingNew(new DateTime(1800, 01, 01).ToString("yyyy-MM-dd")));
            }

            string insertBarcodeMst = _pqh.PrepareInsertQuery(FTables.FBarcodeMst.ToString(), barcodeMstDictInsert);

            var insertQuerySync = new LandevelQueryHelper().InsertQuerySync_FBarcodeMstData(barcodeId.ToString());

            // The update map repeats the insert columns but leaves out BarcodeId and the creation
            // date, time and user, so an update keeps those values from the original row.
            var m = new Dictionary<string, object>();
            m.Add(FTableColumns.Barcode.ToString(), _pqh.GetStringValueForPostingNew(barcode));
            m.Add(FTableColumns.ProductId.ToString(), productId);

            m.Add(FTableColumns.BrandId.ToString(), _configData._headerData.GetCMDTValue(BarcodesMstEnum.BrandId.ToString()).Id);
            m.Add(FTableColumns.CategoryId.ToString(), _configData._headerData.GetCMDTValue(BarcodesMstEnum.CategoryId.ToString()).Id);
            m.Add(FTableColumns.SubCategoryId.ToString(), _configData._headerData.GetCMDTValue(BarcodesMstEnum.SubCategoryId.ToString()).Id);
            m.Add(FTableColumns.TypeId.ToString(), _configData._headerData.GetCMDTValue(BarcodesMstEnum.TypeId.ToString()).Id);
            m.Add(FTableColumns.ColourId.ToString(), _configData._headerData.GetCMDTValue(BarcodesMstEnum.ColourId.ToString()).Id);
            m.Add(FTableColumns.SizeId.ToString(), _configData._headerData.GetCMDTValue(BarcodesMstEnum.SizeId.ToString()).Id);
            m.Add(FTableColumns.PartNo.ToString(), _pqh.GetStringValueForPostingNew(_configData._headerData.GetStringTValue(BarcodesMstEnum.PartNo.ToString())));
            m.Add(FTableColumns.StyleNo.ToString(), _pqh.GetStringValueForPostingNew(_configData._headerData.GetStringTValue(BarcodesMstEnum.StyleNo.ToString())));
            m.Add(FTableColumns.DesignNo.ToString(), _pqh.GetStringValueForPostingNew(_configData._headerData.GetStringTValue(BarcodesMstEnum.DesignNo.ToString())));
            m.Add(BarcodesMstEnum.SubTypeId.ToString(), _configData._headerData.GetCMDTValue(BarcodesMstEnum.SubTypeId.ToString()).Id);
            m.Add(BarcodesMstEnum.FitId.ToString(), _configData._headerData.GetCMDTValue(BarcodesMstEnum.FitId.ToString()).Id);
            m.Add(BarcodesMstEnum.FashionId.ToString(), _configData._headerData.GetCMDTValue(BarcodesMstEnum.FashionId.ToString()).Id);
            m.Add(BarcodesMstEnum.PatternId.ToString(), _configData._headerData.GetCMDTValue(BarcodesMstEnum.PatternId.ToString()).Id);
            m.Add(BarcodesMstEnum.DNADisc.ToString(), Convert.ToInt32(_configData._headerData.GetBooleanTValue(BarcodesMstEnum.DNADisc.ToString())));
            if (_configData._headerData._MyDict.ContainsKey(BarcodesMstEnum.ExpiryDate.ToString()))
            {
                m.Add(BarcodesMstEnum.ExpiryDate.ToString(), _pqh.GetStringValueForPostingNew(_configData._headerData.GetDateyyyyMMddTValue(BarcodesMstEnum.ExpiryDate.ToString())));
            }
            else
            {
                m.Add(BarcodesMstEnum.ExpiryDate.ToString(), _pqh.GetStringValueForPostingNew(new DateTime(1800, 01, 01).ToString("yyyy-MM-dd")));
            }

            var h = _pqh.PrepareUpdateQuery(FTables.FBarcodeMst.ToString(), m, " Where BarcodeId =" + barcodeId.ToString());
            return "if exists( select top(1) BarcodeId from dbo.FBarcodeMst Where Barcode =" + _pqh.GetStringValueForPostingNew(barcode) + " And ProductId = " + productId.ToString() + ")\r\nbegin \r\n" + h + "\r\n" + new CYRARELTransHelper().InsertEditedBarcodeMstQuery(barcodeId.ToString()) + "\r\nend\r\nelse\r\nBegin\r\n" + insertBarcodeMst + "\r\n" + insertQuerySync + "\r\nEnd";

        }
        /// <summary>
        /// Returns one block that updates the FBRates row for this BarcodeId and BId pair when it
        /// exists and inserts it otherwise. In the insert, both Rate and PCost take PRate, and
        /// VendorId and BId are written as well.
        /// </summary>
        public string PrepareFBRatesQuery(long barcodeId, long bId)
        {
            var m = new Dictionary<string, object>();

            m.Add(FTableColumns.BarcodeId.ToString(), barcodeId);
            m.Add(FTableColumns.MRP.ToString(), _configData._headerData.GetDecimalTValue(BarcodesMstEnum.MstMRP.ToString()));
            m.Add(FTableColumns.RSP.ToString(), _configData._headerData.GetDecimalTValue(BarcodesMstEnum.MstRSP.ToString()));
            m.Add(FTableColumns.RSPDiscRate.ToString(), _configData._headerData.GetDecimalTValue(BarcodesMstEnum.MstRSPDiscRate.ToString()));
            m.Add(FTableColumns.RSPDisc.ToString(), _configData._headerData.GetDecimalTValue(BarcodesMstEnum.MstRSPDisc.ToString()));
            m.Add(FTableColumns.Rate.ToString(), _configData._headerData.GetDecimalTValue(BarcodesMstEnum.PRate.ToString()));
            m.Add(FTableColumns.PCost.ToString(), _configData._headerData.GetDecimalTValue(BarcodesMstEnum.PRate.ToString()));
            m.Add("VendorId", _configData._headerData.GetCMDTValue(BarcodesMstEnum.VendorId.ToString()).Id);
            m.Add(FTableColumns.TokenRate.ToString(), _configData._headerData.GetDecimalTValue(BarcodesMstEnum.TokenRate.ToString()));
            m.Add(FTableColumns.TokenAmt.ToString(), _configData._headerData.GetDecimalTValue(BarcodesMstEnum.TokenAmt.ToString()));
            m.Add(FTableColumns.WSP.ToString(), _configData._headerData.GetDecimalTValue(BarcodesMstEnum.WSP.ToString()));
            m.Add(CYRARELColNames.OSP.ToString(), _configData._headerData.GetDecimalTValue(BarcodesMstEnum.OSP.ToString()));
            m.Add(FTableColumns.BId.ToString(), bId);

            string insertQuerydeta = _pqh.PrepareInsertQuery(FTables.FBRates.ToString(), m);
            string query = PrepareFBRatesUpdateQuery(barcodeId, bId);
            return "if exists( select top(1) BarcodeId from dbo.FBRates Where BarcodeId =" + barcodeId.ToString() + " And BId = " + bId.ToString() + ")\r\nbegin \r\n" + query + "\r\nend\r\nelse\r\nBegin\r\n" + insertQuerydeta + "\r\nEnd";
        }

        /// <summary>
        /// Unlike the insert, the update takes PCost from MstPCost and does not set VendorId,
        /// BarcodeId or BId; those last two only appear in the WHERE clause.
        /// </summary>
        private string PrepareFBRatesUpdateQuery(long barcodeId, long bId)
        {
            var m = new Dictionary<string, object>();

            m.Add(FTableColumns.MRP.ToString(), _configData._headerData.GetDecimalTValue(BarcodesMstEnum.MstMRP.ToString()));
            m.Add(FTableColumns.RSP.ToString(), _configData._headerData.GetDecimalTValue(BarcodesMstEnum.MstRSP.ToString()));
            m.Add(FTableColumns.RSPDiscRate.ToString(), _configData._headerData.GetDecimalTValue(BarcodesMstEnum.MstRSPDiscRate.ToString()));
            m.Add(FTableColumns.RSPDisc.ToString(), _configData._headerData.GetDecimalTValue(BarcodesMstEnum.MstRSPDisc.ToString()));
            m.Add(FTableColumns.Rate.ToString(), _configData._headerData.GetDecimalTValue(BarcodesMstEnum.PRate.ToString()));
            m.Add(FTableColumns.PCost.ToString(), _configData._headerData.GetDecimalTValue(BarcodesMstEnum.MstPCost.ToString()));
            m.Add(FTableColumns.TokenRate.ToString(), _configData._headerData.GetDecimalTValue(BarcodesMstEnum.TokenRate.ToString()));
            m.Add(FTableColumns.TokenAmt.ToString(), _configData._headerData.GetDecimalTValue(BarcodesMstEnum.TokenAmt.ToString()));
            m.Add(FTableColumns.WSP.ToString(), _configData._headerData.GetDecimalTValue(BarcodesMstEnum.WSP.ToString()));
            m.Add(CYRARELColNames.OSP.ToString(), _configData._headerData.GetDecimalTValue(BarcodesMstEnum.OSP.ToString()));

            return _pqh.PrepareUpdateQuery(FTables.FBRates.ToString(), m, " Where BarcodeId =" + barcodeId.ToString() + " and BId =" + bId.ToString() + "");
        }

        /// <summary>
        /// The window size is fixed at 550 by 850. The constructor and both configuration handlers
        /// apply it, so a saved configuration always gets this size.
        /// </summary>
        private FTransFeaturesData SetWindowHeightWidth(FTransFeaturesData configdata)
        {
            configdata.WindowHeight = 550;
            configdata.WindowWidth = 850;
            return configdata;
        }

        /// <summary>
        /// Clears the header and then the body of the screen; the save paths and the Clear button
        /// and shortcut all call it.
        /// </summary>
        private void ClearProcess()
        {
            _fdh.HeaderClearProcess(_configData);
            _fdh.BodyClearProcess(_configData);
        }

        /// <summary>
        /// When the configuration dialog reports that it applied new settings, the current window
        /// closes and a new instance is built with the same arguments, which reloads the
        /// configuration and opens a fresh dialog.
        /// </summary>
        public void GetConfigData(object sender)
        {
            if (new FConfigHelper().AssignSubWindowConfiguration(FOtherTabs.CREATEBARCODEWINUC, _configData, this))
            {
                cwin.Close();
                new CreateBarcodeWinUC(_branchId, _bodyDataSource, _type, _requireSaveAdd, _isOffline);
            }
        }

        public override FTransFeaturesData GetTransConfigBtnClick(object sender)
        {
            var windConfig = new CreateBarcodeWinDesignUC();
            // Builds the system-defined columns on top of the current _configData, so the current
            // settings are kept as the starting point.
            FTransFeaturesData configdata = windConfig.GetSystemDefinedColumns(_configData, _type, _requireSaveAdd);
            configdata = SetWindowHeightWidth(configdata);
            return configdata;
        }
        public override FTransFeaturesData GetTransConfigRestoreClick(object sender)
        {
            var windConfig = new CreateBarcodeWinDesignUC();
            // Starts from a new FTransFeaturesData(0) rather than _configData, so restoring drops
            // the current settings and returns to the system-defined layout.
            FTransFeaturesData configdata = windConfig.GetSystemDefinedColumns(new FTransFeaturesData(0), _type, _requireSaveAdd);
            configdata = SetWindowHeightWidth(configdata);
            return configdata;
        }
    }
}
