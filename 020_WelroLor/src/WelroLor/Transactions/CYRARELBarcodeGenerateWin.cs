/*
 * Runs a modal dialog that creates one barcode for a product in a branch. The constructor builds
 * the column design, applies role configuration, sizes the window, blocks commas in the barcode
 * box and shows the dialog, so it returns only after the window closes. The Save, SaveAdd and OK
 * actions all go through CreateBarcodeProcess. That method checks the barcode against the caller's
 * body rows and the database, derives new IDs and runs one batch of inserts. Save and OK then
 * clear the header; SaveAdd closes the window instead, leaving the barcode with a trailing comma
 * and its ID entries in the header data.
 */
using CalroVio.Enums;
using TellaDex.Helpers;
using FI_MessageLib.Default;
using FI_MessageLib.Helper;
using FI_SessionLib.Constants;
using BelveLin.Helpers;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using CalveRel.Constants;

namespace WelroLor.Transactions
{
    public class CYRARELBarcodeGenerateWin : FusilBaseTrans, IFSubWindowConfig
    {
        /// <summary>
        /// Designer for this window; besides rendering the header, it looks up the barcode TextBox
        /// by column name.
        /// </summary>
        FusilTransDesigner _dh = null;
        public CustomWindow cwin;
        MSGHelper _msgh = new MSGHelper();
        PrepareQueryHelper _pqh = new PrepareQueryHelper();

        /// <summary>
        /// Branch whose maximum IDs are read when new IDs are derived.
        /// </summary>
        long _branchId = 0;
        /// <summary>
        /// Stays null when the caller passes a null or empty collection, and then the duplicate
        /// check against body rows always passes.
        /// </summary>
        ObservableCollection<FTransDynamicData> _bodyDataSource = null;
        /// <summary>
        /// Only the value 2 is tested, so any other value writes no rate row.
        /// </summary>
        int _type = 0; // 1 ==> Without Cost Amount, 2 ==> With Cost Amount

        public CYRARELBarcodeGenerateWin(long branchId, ObservableCollection<FTransDynamicData> bodyDataSource, int type)
        {
            _branchId = branchId;
            _type = type;
            if (bodyDataSource != null && bodyDataSource.Count > 0)
            { _bodyDataSource = bodyDataSource; }

            _dh = new FusilTransDesigner(this);
            _configData = new FTransFeaturesData();
            // Columns are designed first, the functionality list is derived from those columns,
            // and role configuration is applied last, before the header is rendered.
            CYRARELBarcodeGenerationWindowDesign DHMDesign = new CYRARELBarcodeGenerationWindowDesign(this);
            _configData = DHMDesign.GetSystemDefinedColumns(_configData,_type);
            _configData.screenFunctionalityList = DHMDesign.Functionality(_configData);
            _configData = new FApplyScreenConfigHelper().ApplyConfiguration(Convert.ToInt32(FOtherTabs.BarocdeGenerator), FI_SessionLib.Constants.LoginUserSession._userConfigRoleId, _configData);
            var cDTRRDHM = _dh.GetHeaderDesignProcess(_configData);
            cwin = new CustomWindow(cDTRRDHM, "", "Close", "Barcode Generation", false, this);
            _configData = SetWindowHeightWidth(_configData);
            cwin.Height = _configData.WindowHeight;
            cwin.Width = _configData.WindowWidth;

            // Must follow GetHeaderDesignProcess, because the barcode TextBox is looked up among
            // the controls it created.
            BarcodeCommaAdding();

            // Handlers are attached before ShowDialog, which blocks; attaching them afterwards
            // would only take effect once the window had closed.
            cwin.Loaded += cwin_Loaded;
            cwin._ButtonOkClickEvent += Cwin__ButtonOkClickEvent;
            cwin.ShowDialog();
        }

        private void cwin_Loaded(object sender, RoutedEventArgs e)
        {
            new FControlsFocusHelper().ScreenOpenFirstControlGotFocus(_configData);
        }

        /// <summary>
        /// Nothing is hooked when no control is found for HBarcode or it is not a TextBox, and then
        /// commas can be typed.
        /// </summary>
        private void BarcodeCommaAdding()
        {
            var control = _dh.GetControlByColumnName(_configData.HeaderColsList.ToArray(), FCols.HBarcode.ToString());
            if (control != null && control is TextBox)
            {
                ((TextBox)control).PreviewTextInput += Barcode_PreviewTextInput;
            }
        }

        /// <summary>
        /// Setting Handled to true drops the typed text, so a comma keystroke never reaches the box
        /// while digits and letters do.
        /// </summary>
        private void Barcode_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            e.Handled = !AreAllValidNumericChars(e.Text);
        }

        /// <summary>
        /// Despite its name, it rejects only commas; every other character passes. Commas are kept
        /// out because stored barcode values use them as separators, as GetBarcodeArray and the
        /// trailing comma added after saving show.
        /// </summary>
        private bool AreAllValidNumericChars(string str)
        {
            foreach (Char c in str)
            {
                if (c.ToString() == ",")
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Handles only header buttons; an unknown button name does nothing, and the result is 1 on
        /// every path.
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
                            {
                                CreateOnlyProcess();
                                break;
                            }
                        case "SaveAdd":
                            {
                                CreateAndAddProcess();
                                break;
                            }
                        case "Clear":
                            {
                                ClearProcess();
                                // Focus returns to the first control so the next barcode can be
                                // typed at once.
                                new FControlsFocusHelper().ScreenOpenFirstControlGotFocus(_configData);
                                break;
                            }
                    }
                    return 1;
                }
            }
            return 1;
        }

        /// <summary>
        /// The OK button has an empty caption, but its event behaves like Save: create, confirm and
        /// clear.
        /// </summary>
        private void Cwin__ButtonOkClickEvent(object sender, RoutedEventArgs e)
        {
            if (CreateBarcodeProcess())
            {
                _msgh.MessageBox(MessageType.Information, "Barcode saved sucessfully.");
                new FusilDesignerHelper().HeaderClearProcess(_configData);
            }
        }

        private void CreateAndAddProcess()
        {
            if (CreateBarcodeProcess())
            {
                // OKClicked is set before Close, marking the dialog as accepted while the header
                // still holds the new barcode entries.
                cwin.OKClicked = true;
                cwin.Close();
            }
        }

        private void CreateOnlyProcess()
        {
            if (CreateBarcodeProcess())
            {
                _msgh.MessageBox(MessageType.Information, "Barcode saved sucessfully.");

                new FusilDesignerHelper().HeaderClearProcess(_configData);
            }
        }

        /// <summary>
        /// Checks run in a fixed order and stop at the first failure: barcode not empty, not in any
        /// body row, product selected, not in FBarcodeMst, then product marked as serial-number in
        /// MstBaseUnit. The first three show their messages here, the last two inside their own
        /// methods. If the batch returns an error text, the result is false with no message from
        /// this method.
        /// </summary>
        private bool CreateBarcodeProcess()
        {
            if (!string.IsNullOrEmpty(_configData._headerData.GetStringTValue(FCols.HBarcode.ToString())))
            {
                if (CheckBarcodeExistInSource(_configData._headerData.GetStringTValue(FCols.HBarcode.ToString())) == true)
                {
                    if (_configData._headerData.GetCMDTValue(FCols.HProduct.ToString()).Id > 0)
                    {
                        if (ValidateBarcodeExists() && ValidateIsSerialNoProduct())
                        {
                            FusilQueryHelper _qh = new FusilQueryHelper();
                            long barcodeId = 0;
                            long bid = 0;
                            long maxbarcodeMstId = 0;
                            string combinationbarcodeMstId = string.Empty;
                            long maxBId = 0;
                            string combinationBId = string.Empty;
                            var fBarocedMstIdData = _qh.GetMaxBarcodeMstId(_branchId);
                            if (fBarocedMstIdData != null && fBarocedMstIdData.Rows.Count > 0)
                            {
                                maxbarcodeMstId = Convert.ToInt64(fBarocedMstIdData.Rows[0]["MaxNo"]);
                                combinationbarcodeMstId = fBarocedMstIdData.Rows[0]["Combination"].ToString();
                            }
                            var fBIdData = _qh.GetMaxBId(_branchId);
                            if (fBIdData != null && fBIdData.Rows.Count > 0)
                            {
                                maxBId = Convert.ToInt64(fBIdData.Rows[0]["MaxNo"]);
                                combinationBId = fBIdData.Rows[0]["Combination"].ToString();
                            }
                            // Each ID is the branch's MaxNo plus one, written after its
                            // Combination prefix and parsed as a long: Combination "12" with MaxNo
                            // 345 gives 12346. With no rows the prefix is empty and the ID is 1;
                            // if the text cannot be parsed, TryParse leaves the ID at 0.
                            maxbarcodeMstId++;
                            maxBId++;
                            long.TryParse(combinationbarcodeMstId + maxbarcodeMstId.ToString(), out barcodeId);
                            long.TryParse(combinationBId + maxBId.ToString(), out bid);
                            // All inserts are collected into one text and run in a single call at
                            // the end, so nothing is written unless every check above passed.
                            StringBuilder queryBuilder = new StringBuilder();
                            queryBuilder.AppendLine(PrepareFBarcodeMstQuery(barcodeId, bid));
                            if (_type == 2)
                            {
                                queryBuilder.AppendLine(PrepareRatesQuery(barcodeId, bid));
                            }
                            // Attribute rows are written only when product master attributes are
                            // disabled in the user options.
                            if (!LoginUserOptions.EnableProductMasterAttributies)
                            {
                                queryBuilder.AppendLine(PrepareFBAttributiesQuery(barcodeId));
                            }
                            // Returns an empty string when expiry dates are off, which adds only a
                            // blank line to the batch.
                            queryBuilder.AppendLine(PrepareExpiryDateQuery(barcodeId));

                            List<CommonMstData> barcodeDetails = new List<CommonMstData>();
                            // One entry ties the new BarcodeId (Id) to the barcode text (Name) and
                            // the Mst ID (ParentId); the same values are copied into HBarcodeMstId
                            // and HBarcodeMstIdBId below.
                            barcodeDetails.Add(new CommonMstData { Id = barcodeId, Name = _configData._headerData.GetStringTValue(FCols.HBarcode.ToString()), ParentId = bid });

                            // The comma is appended after the queries were built, so the inserted
                            // Barcode value has no comma while the header keeps one; this happens
                            // before the batch runs, whatever its outcome.
                            _configData._headerData.AssignKeyValue(FCols.HBarcode.ToString(), _configData._headerData.GetStringTValue(FCols.HBarcode.ToString()) + ",");
                            _configData._headerData.AddMemberToDict(FCols.HBarcodes.ToString(), FDataTypes.CmbExtSelectMulti.ToString(), barcodeDetails);
                            _configData._headerData.AddMemberToDict(FCols.HBarcodeMstId.ToString(), FDataTypes.Long.ToString(), barcodeDetails[0].Id);
                            _configData._headerData.AddMemberToDict(FCols.HBarcodeMstIdBId.ToString(), FDataTypes.Long.ToString(), barcodeDetails[0].ParentId);

                            // An empty error message means the batch succeeded; that is the only
                            // path that returns true.
                            var errMsg = new GetDataBaseResultHelper().ExecuteQueryFromDB(queryBuilder.ToString());
                            if (string.IsNullOrEmpty(errMsg))
                            {
                                return true;
                            }
                        }
                    }
                    else
                    {
                        _msgh.MessageBox(MessageType.Information, "Product should not be empty.");
                    }
                }
                else
                {
                    _msgh.MessageBox(MessageType.Information, "Barcode Already Exists In Current Souce. Please enter new barcode.");
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Information, "Barcode should not be empty.");
            }
            return false;
        }

        /// <summary>
        /// Returns false when any body row's HBarcode, split on commas, contains exactly the
        /// entered text. For a row holding "A1,B2," the parts are A1, B2 and an empty string, so B2
        /// is rejected while B or a1 is accepted.
        /// </summary>
        private bool CheckBarcodeExistInSource(string barcode)
        {
            if (_bodyDataSource != null && _bodyDataSource.Count > 0)
            {
                var bodyDataSource = _bodyDataSource.Where((x => GetBarcodeArray(x.GetStringTValue(FCols.HBarcode.ToString())).Contains(barcode))).ToArray();
                if (bodyDataSource != null && bodyDataSource.Count() > 0)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Null or empty input yields one empty string, so rows without barcodes never match a
        /// non-empty entry and Contains never sees null.
        /// </summary>
        private string[] GetBarcodeArray(string barcode)
        {
            string[] barcodearray = null;
            if (!string.IsNullOrEmpty(barcode))
            {
                barcodearray = barcode.Split(',');
            }
            else
            {
                barcodearray = new string[] { "" };
            }
            return barcodearray;
        }

        /// <summary>
        /// The query selects 0 when the product's MstBaseUnit row has IsSerialNoProduct nonzero and
        /// 1 otherwise, and only 0 is accepted; a missing row or an empty result fails with the
        /// message.
        /// </summary>
        private bool ValidateIsSerialNoProduct()
        {
            string isSerialNoQuery = @"if exists(select MstId from dbo.MstBaseUnit where MstId = " + _configData._headerData.GetCMDTValue(FCols.HProduct.ToString()).Id.ToString() + @" and IsSerialNoProduct != 0)
                        Begin
                        select 0
                        end
                        else
                        begin
                        select 1
                        end";
            string barcodeSerialNoProduct = new GetDataBaseResultHelper().GetResultFromDB(isSerialNoQuery);
            if (!string.IsNullOrEmpty(barcodeSerialNoProduct) && barcodeSerialNoProduct.Equals("0"))
            {
                return true;
            }
            _msgh.MessageBox(MessageType.Information, "Product not a barcode type product.\n Please select valid product.");
            return false;
        }

        /// <summary>
        /// Null is treated as empty, and single quotes are doubled before the text is placed in the
        /// query; the query selects 1 when no FBarcodeMst row has this barcode, and only 1 passes.
        /// </summary>
        private bool ValidateBarcodeExists()
        {
            string barcode = _configData._headerData.GetStringTValue(FCols.HBarcode.ToString()) ?? string.Empty;
            string isExistQuery = "if exists(select BarcodeId from dbo." + FTables.FBarcodeMst.ToString() + " where Barcode = '" + barcode.Replace("'", "''") + @"')
            Begin
            select 0
            end
            else
            begin
            select 1
            end";
            string isTrue = new GetDataBaseResultHelper().GetResultFromDB(isExistQuery);
            if (!string.IsNullOrEmpty(isTrue) && isTrue.Equals("1"))
            {
                return true;
            }
            _msgh.MessageBox(MessageType.Information, "Barcode already exists.");
            return false;
        }

        /// <summary>
        /// Creation date and time are stored in separate columns, formatted as yyyy-MM-dd and
        /// HH:mm:ss; the barcode text goes through GetStringValueForPosting, while the date strings
        /// use GetStringValueForPostingNew.
        /// </summary>
        private string PrepareFBarcodeMstQuery(long barcodeId, long bid)
        {
            string createdDate = DateTime.Now.ToString("yyyy-MM-dd");
            Dictionary<string, object> dict = new Dictionary<string, object>();
            dict.Add(FTableColumns.BarcodeId.ToString(), barcodeId);
            dict.Add(FTableColumns.Barcode.ToString(), _pqh.GetStringValueForPosting(_configData._headerData.GetStringTValue(FCols.HBarcode.ToString())));
            dict.Add(FTableColumns.ProductId.ToString(), _configData._headerData.GetCMDTValue(FCols.HProduct.ToString()).Id);
            string createdTime = string.Format("{0:HH:mm:ss}", DateTime.Now);
            dict.Add("CreatedDateTime", _pqh.GetStringValueForPostingNew(createdDate));
            dict.Add("CreatedTime", _pqh.GetStringValueForPostingNew(createdTime));
            dict.Add("CreatedUserId", LoginUserSessionForDataLib._userId);
            return _pqh.PrepareInsertQuery(FTables.FBarcodeMst.ToString(), dict);
        }

        /// <summary>
        /// Every ID is read from the selected combo values; colour through type use FCols keys,
        /// while sub type, fit, fashion and pattern are read under their BarcodesMstEnum names.
        /// </summary>
        private string PrepareFBAttributiesQuery(long barcodeMstId)
        {
            Dictionary<string, object> dict = new Dictionary<string, object>();
            dict.Add(FTableColumns.BarcodeId.ToString(), barcodeMstId);
            dict.Add(FTableColumns.ColourId.ToString(), _configData._headerData.GetCMDTValue(FCols.HColour.ToString()).Id);
            dict.Add(FTableColumns.SizeId.ToString(), _configData._headerData.GetCMDTValue(FCols.HSize.ToString()).Id);
            dict.Add(FTableColumns.BrandId.ToString(), _configData._headerData.GetCMDTValue(FCols.HBrand.ToString()).Id);
            dict.Add(FTableColumns.CategoryId.ToString(), _configData._headerData.GetCMDTValue(FCols.HCategory.ToString()).Id);
            dict.Add(FTableColumns.SubCategoryId.ToString(), _configData._headerData.GetCMDTValue(FCols.HSubCategory.ToString()).Id);
            dict.Add(FTableColumns.TypeId.ToString(), _configData._headerData.GetCMDTValue(FCols.HType.ToString()).Id);
            dict.Add(FTableColumns.PartNo.ToString(), _pqh.GetStringValueForPosting(_configData._headerData.GetStringTValue(FCols.HPartNo.ToString())));
            dict.Add(FTableColumns.StyleNo.ToString(), _pqh.GetStringValueForPosting(_configData._headerData.GetStringTValue(FCols.HStyleNo.ToString())));
            dict.Add(FTableColumns.DesignNo.ToString(), _pqh.GetStringValueForPosting(_configData._headerData.GetStringTValue(FCols.HDesignNo.ToString())));
            dict.Add(BarcodesMstEnum.SubTypeId.ToString(), _configData._headerData.GetCMDTValue(BarcodesMstEnum.SubTypeId.ToString()).Id);
            dict.Add(BarcodesMstEnum.FitId.ToString(), _configData._headerData.GetCMDTValue(BarcodesMstEnum.FitId.ToString()).Id);
            dict.Add(BarcodesMstEnum.FashionId.ToString(), _configData._headerData.GetCMDTValue(BarcodesMstEnum.FashionId.ToString()).Id);
            dict.Add(BarcodesMstEnum.PatternId.ToString(), _configData._headerData.GetCMDTValue(BarcodesMstEnum.PatternId.ToString()).Id);
            // The attributes go to FBarcodeMst under the same BarcodeId as the master row.
            return _pqh.PrepareInsertQuery(FTables.FBarcodeMst.ToString(), dict);
        }

        private string PrepareExpiryDateQuery(long barcodeMstId)
        {
            if (LoginUserFeatures.EnableExpiryDate)
            {
                Dictionary<string, object> dict = new Dictionary<string, object>();
                dict.Add(FTableColumns.BarcodeId.ToString(), barcodeMstId);
                // The expiry value comes from GetDateyyyyMMddTValue under the ExpiryDate column
                // name and is linked by BarcodeId.
                dict.Add(FTableColumns.ExpiryDate.ToString(), _pqh.GetStringValueForPosting(_configData._headerData.GetDateyyyyMMddTValue(FTableColumns.ExpiryDate.ToString())));
                return _pqh.PrepareInsertQuery(FTables.FBarcodeMst.ToString(), dict);
            }
            return String.Empty;
        }

        /// <summary>
        /// The rate row links to the barcode through BarcodeMstId and to the Mst ID through Mstid;
        /// HQPrice and HPRate are read under FCols keys, the other rates under table column names.
        /// </summary>
        private string PrepareRatesQuery(long barcodeId, long bid)
        {
            Dictionary<string, object> dict = new Dictionary<string, object>();
            dict.Add(FTableColumns.BarcodeMstId.ToString(), barcodeId);
            dict.Add(FTableColumns.QuotationPrice.ToString(), _configData._headerData.GetDecimalTValue(FCols.HQPrice.ToString()));
            dict.Add(FTableColumns.AvgPRate.ToString(), _configData._headerData.GetDecimalTValue(FCols.HPRate.ToString()));
            dict.Add(FTableColumns.FundRate.ToString(), _configData._headerData.GetDecimalTValue(FTableColumns.FundRate.ToString()));
            dict.Add(FTableColumns.BRate.ToString(), _configData._headerData.GetDecimalTValue(FTableColumns.BRate.ToString()));
            dict.Add(FTableColumns.MRP.ToString(), _configData._headerData.GetDecimalTValue(FTableColumns.MRP.ToString()));
            dict.Add(FTableColumns.CostAmt.ToString(), _configData._headerData.GetDecimalTValue(FTableColumns.CostAmt.ToString()));
            dict.Add(FTableColumns.Mstid.ToString(), bid);
            return _pqh.PrepareInsertQuery(FTables.FBarcodesMstRates.ToString(), dict);
        }

        /// <summary>
        /// Fills only dimensions left at zero, defaulting to 500 high by 400 wide, and returns the
        /// same object.
        /// </summary>
        private FTransFeaturesData SetWindowHeightWidth(FTransFeaturesData configdata)
        {
            if (configdata.WindowHeight == 0)
            {
                configdata.WindowHeight = 500;
            }
            if (configdata.WindowWidth == 0)
            {
                configdata.WindowWidth = 400;
            }
            return configdata;
        }

        /// <summary>
        /// Uses the base class designer helper, whereas Save and OK create a new
        /// FusilDesignerHelper for the same clear.
        /// </summary>
        private void ClearProcess()
        {
            _fdh.HeaderClearProcess(_configData);
        }

        /// <summary>
        /// Saving the layout closes this window and opens a new dialog with the same branch, body
        /// rows and type; because that constructor calls ShowDialog, this call returns only after
        /// the new window closes.
        /// </summary>
        public void GetConfigData(object sender)
        {
            var isSetConfig = new FConfigHelper().AssignSubWindowConfiguration(FOtherTabs.BarocdeGenerator, _configData, (IFConfig)this);
            if (isSetConfig)
            {
                cwin.Close();
                var obj = new CYRARELBarcodeGenerateWin(_branchId, _bodyDataSource, _type);
            }
        }

        /// <summary>
        /// Config and restore both rebuild the system columns on the current _configData with the
        /// same _type; no size defaults are applied here.
        /// </summary>
        public override FTransFeaturesData GetTransConfigBtnClick(object sender)
        {
            return new CYRARELBarcodeGenerationWindowDesign().GetSystemDefinedColumns(_configData, _type);
        }

        public override FTransFeaturesData GetTransConfigRestoreClick(object sender)
        {
            return new CYRARELBarcodeGenerationWindowDesign().GetSystemDefinedColumns(_configData, _type);
        }
    }
}
