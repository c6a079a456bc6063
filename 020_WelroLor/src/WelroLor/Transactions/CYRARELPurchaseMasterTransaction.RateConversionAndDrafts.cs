/*
 * Builds a character-to-text lookup from a database table and uses it to encode each body row's
 * RSP as a string. It also works out each row's net RSP, imports lines from a chosen file into the
 * body, and saves or prints drafts. RateConversionList is shared state: RateConversionListGetting
 * must fill it before RateConversionProcess runs, or no row is encoded. Every body operation
 * reaches its rows through the B1 tab header taken from the config data. Draft save and draft
 * print both run through DraftSaveProcess and go on only when it returns an empty string.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_MessageLib.Helper;
using FI_TransDesigner.Helpers;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using FI_TransDesigner.TransData;

namespace WelroLor.Transactions
{
    public partial class CYRARELPurchaseMasterTransaction : LandevelBaseTrans
    {
        #region Methods

        #region >>>>>>>>>>>>>>>GetRateConversionList>>>>>>>>>>>>>>>>>>>
        /// <summary>
        /// The dictionary is rebuilt only when the query returns rows, so a null or empty result
        /// leaves any earlier list in place; a repeated Keys value makes Add throw.
        /// </summary>
        public void RateConversionListGetting()
        {
            string sqlQuery = "Select * From dbo." + CYRARELTables.CYRARELRateConversion;
            DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(sqlQuery);
            if(dt != null && dt.Rows.Count > 0)
            {
                RateConversionList = new Dictionary<string, string>();
                for(int i = 0; i < dt.Rows.Count; i++)
                {
                    // Keys entries are compared against single characters of the formatted RSP, so
                    // each useful key is one character long.
                    RateConversionList.Add(dt.Rows[i]["Keys"].ToString(), dt.Rows[i]["Value"].ToString());
                }
            }
        }
        #endregion

        #region >>>>>>>>>>>>>>>RateConversionProcess>>>>>>>>>>>>>>>>>>>>
        /// <summary>
        /// Only rows whose dictionary already contains a RateConversion entry are changed; every
        /// other row is skipped.
        /// </summary>
        private void RateConversionProcess(FTransFeaturesData configData)
        {
            if (RateConversionList != null)
            {
                if(RateConversionList != null && RateConversionList.Count() > 0)
                {
                    LandevelDesignerHelper _fdh = new LandevelDesignerHelper();
                    BFD _header = _fdh.GetBFD(FTabs.B1.ToString(), configData);
                    ObservableCollection<FTransDynamicData> dSource = _dexph.GetBodyDataSource(_header);
                    for (int i = 0; i < dSource.Count(); i++)
                    {
                        if (dSource[i]._MyDict.ContainsKey("RateConversion"))
                        {
                            if (dSource[i].GetDecimalTValue(FCols.RSP.ToString()) > 0)
                            {
                                decimal RSP = dSource[i].GetDecimalTValue(FCols.RSP.ToString());
                                // With two decimals, an RSP of 12.5 becomes "12.50", and each of
                                // its five characters, the separator included, is looked up in
                                // turn; characters with no entry are silently dropped, and the
                                // separator follows the current culture.
                                string tempRSP = RSP.ToString("0.00");
                                StringBuilder sb = new StringBuilder();
                                string tempValue = string.Empty;
                                foreach (char ch in tempRSP)
                                {
                                    string tempCh = ch.ToString();
                                    if (RateConversionList.ContainsKey(tempCh))
                                    {
                                        sb.Append(RateConversionList[tempCh]);
                                    }
                                }
                                dSource[i].AssignKeyValue(CYRARELColNames.RateConversion.ToString(), sb.ToString());
                            }
                            else
                            {
                                // Rows with a zero or negative RSP are set to an empty string, so
                                // no earlier code is left behind on them.
                                dSource[i].AssignKeyValue(CYRARELColNames.RateConversion.ToString(), string.Empty);
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #region >>>>>>>>>>>>NetRSPCalculation>>>>>>>>>>>>>>>>>
        /// <summary>
        /// For every row, NetRSP is BaseRSP minus RSPDisc, for example 100 - 15 = 85, whether or
        /// not the row already holds a NetRSP entry.
        /// </summary>
        private void NetRSPCalculation(FTransFeaturesData configData)
        {
            LandevelDesignerHelper _fdh = new LandevelDesignerHelper();
            BFD _header = _fdh.GetBFD(FTabs.B1.ToString(), configData);
            ObservableCollection<FTransDynamicData> dSource = _dexph.GetBodyDataSource(_header);
            if (dSource != null && dSource.Count() > 0)
            {
                for (int i = 0; i < dSource.Count(); i++)
                {
                    dSource[i].AssignKeyValue(CYRARELColNames.NetRSP.ToString(), dSource[i].GetDecimalTValue(FCols.BaseRSP.ToString()) - dSource[i].GetDecimalTValue(CYRARELColNames.RSPDisc.ToString()));
                }
            }
        }
        #endregion

        #region BBrowseProcess
        private void BBrowseProcess()
        {

            // A bin must be chosen (Id above zero) before any file is read; otherwise only an
            // error message is shown.
            if(_configData._headerData.GetCMDTValue(CYRARELColNames.BinId.ToString()).Id > 0)
            {
                string fileName = OpenDialogMethod();
                if (!string.IsNullOrEmpty(fileName))
                {
                    BFD _header = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                    List<FTransDynamicData> listBodyData = _dexph.GetBodyDataSource(_header).ToList();
                    FIDevExpHelper _fdx = new FIDevExpHelper();
                    if (listBodyData != null && listBodyData.Count > 0)
                    {
                        // The body is cleared only when the user answers Yes; with No, the
                        // existing rows stay and the file's lines are processed on top of them.
                        if (_msgh.MessageBox(MessageType.Information, "Do you want to clear the body data?", "Yes", "No"))
                        {
                            _fdx.ClearBodyDataSource(_header, _configData._editTransDetails._EditTransId);
                        }
                    }
                    GetIntegrationHelperData(fileName);
                    // The summary is refreshed after the import so that its totals include the
                    // rows the file added.
                    _fdx.UpdateBodySummaryData(_header);
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Error, "Please select Bin.");
            }
        }
        /// <summary>
        /// Returns the chosen path, or an empty string when the dialog is cancelled, which makes
        /// BBrowseProcess do nothing.
        /// </summary>
        private string OpenDialogMethod()
        {
            string fileName = string.Empty;
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "All files (*.*)|*.*";
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                return openFileDialog.FileName;
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Each non-empty line of the file goes to the helper together with the current config and
        /// FMData, in file order. A missing file or any exception is reported in a message box
        /// rather than thrown.
        /// </summary>
        public Dictionary<string, int> GetIntegrationHelperData(string fileName)
        {
            Dictionary<string, int> ItemListWithBarcode = new Dictionary<string, int>();
            try
            {
                if (!string.IsNullOrEmpty(fileName) && System.IO.File.Exists(fileName))
                {
                    StreamReader objReader = new StreamReader(fileName);
                    string sLine = string.Empty;
                    using (objReader)
                    {
                        while ((sLine = objReader.ReadLine()) != null)
                        {
                            if (!string.IsNullOrEmpty(sLine))
                            {
                                CYRARELHelper _RH = new CYRARELHelper();
                                _RH.ProductBarcodeAddingToBodyProcess(sLine, _configData, FMData);
                            }
                        }
                    }
                    objReader.Close();
                }
                else
                {
                    _msgh.MessageBox(MessageType.Error, "file Not Exists.");
                }
            }
            catch (Exception ex)
            {
                _msgh.MessageBox(MessageType.Error, ex.Message);
            }
            return ItemListWithBarcode;
        }
        #endregion

        /// <summary>
        /// Returns 1 whatever happens; the saved message, built from the draft name, and the
        /// refresh happen only when DraftSaveProcess returns an empty string.
        /// </summary>
        public override int DraftSaveTransaction(int voucherMethod)
        {
            string dname = string.Empty;
            if(string.IsNullOrEmpty(DraftSaveProcess(voucherMethod,out dname)))
            {
                _viewModel.GetDraftSaveMessage(dname, _configData);
                RefreshTransaction();
            }
            return 1;
        }

        /// <summary>
        /// Printing happens only after a successful draft save, and the transaction is then
        /// refreshed; the method returns true in either case.
        /// </summary>
        public override bool DraftPrintTransaction(int voucherMethod)
        {
            string dname = string.Empty;
            if (string.IsNullOrEmpty(DraftSaveProcess(voucherMethod, out dname)))
            {
                LandevelTransPrintProcess _ftprintP = new LandevelTransPrintProcess();
                _ftprintP.PrintTransactionProcess(FMData,_configData,voucherMethod);
                RefreshTransaction();
            }
            return true;
        }

        /// <summary>
        /// dvs receives the draft name from the view model, and callers treat an empty return value
        /// as a successful save.
        /// </summary>
        public string DraftSaveProcess(int voucherMethod,out string dvs)
        {
            dvs = string.Empty;
            return _viewModel.TransDraftSaveProcess(_configData, FMData, voucherMethod,out dvs);
        }
        #endregion
    }
}
