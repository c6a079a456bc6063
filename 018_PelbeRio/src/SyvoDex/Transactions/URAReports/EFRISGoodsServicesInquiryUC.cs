/*
 * Screen that looks up one product's goods record from the EFRIS service for a chosen branch and
 * shows the returned values. The constructor fills _configData from GoodsServicesInquiryDesign and
 * builds the header panel from it. Pressing the Get button goes through ButtonProcess to
 * GetGoodsDataByGoodsIdProcess. That method checks the Product and Branch pickers, builds a
 * request JSON from the product Alias and branch Code, and calls the T127 helper. It then passes
 * the reply to ResultFillToBodyProcess, which deserializes it and replaces _configData._headerData
 * with the first record's values.
 */
using System;
using System.Collections.Generic;
using System.Windows;

using CalroVio.Enums;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.CustomControls;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;

using FI_MessageLib.Helper;

using Newtonsoft.Json;

namespace SyvoDex.Transactions.URAReports
{
    public class EFRISGoodsServicesInquiryUC : LandevelBaseTrans
    {
        public CustomGrid mainGrid;
        public CustomGrid mainGridPanel;
        public LandevelTransProcess _oth;
             
        LandevelTransDesigner _dh;

        internal FTransViewModel _viewModel;

        public MSGHelper _msgh;

        /// <summary>
        /// Order matters here: _configData must hold the design columns, and _dh must exist, before
        /// Design() runs, because Design reads both to build the header panel. _configData is first
        /// created empty. It is then passed through GetSystemDefinedColumns, which adds rows,
        /// groups and columns to that same object and returns it.
        /// </summary>
        public EFRISGoodsServicesInquiryUC(LandevelMenuItemData fmData) : base(fmData)
        {
            FMData = fmData;

            mainGridPanel = new CustomGrid();

            _viewModel = new FTransViewModel(FMData);

            mainGrid = new CustomGrid();

            _dh = new LandevelTransDesigner(this);

            _configData = new FTransFeaturesData(0);

            _configData = new GoodsServicesInquiryDesign(this).GetSystemDefinedColumns(_configData);

            Design();
        }

        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            // Do Not change the Sequence.
            _oth.ScreenLoadingProcess(_configData, _configData._editTransDetails._EditTransId, viewClicked, FMData, this);
            _oth.DisableTransWindowButtonsForEFRIS();
        }

        /// <summary>
        /// Replaces the empty mainGridPanel made in the constructor with the panel built from
        /// _configData, and makes that panel the control's content.
        /// </summary>
        void Design()
        {
            mainGridPanel = _dh.GetHeaderDesignProcess(_configData);
            this.Content = mainGridPanel;
        }

        public override bool ConfigureTransaction()
        {
            FConfigHelper configHelper = new FConfigHelper();

            configHelper.DevExpTransConfigProcess(FMData, _configData, this);

            return true;
        }

        /// <summary>
        /// Both header groups have addresses starting with "H" ("Header" and "H1"), so this test
        /// admits either one. Only the column named Get, which is in the Header group, starts the
        /// inquiry. The base ButtonProcess runs in every case, after the inquiry when Get was
        /// pressed, and its return value is passed on.
        /// </summary>
        public override int ButtonProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData.Address.StartsWith("H"))
            {
                if (columnData.ColumnName == STGIEnum.Get.ToString())
                {
                    GetGoodsDataByGoodsIdProcess();
                }
            }

            return base.ButtonProcess(sender, columnData, rowData);
        }

        /// <summary>
        /// Each check runs only if the one before it passed, and the first failure shows its own
        /// error and stops. The product Id must be above 0 and its Alias non-empty; then the branch
        /// Id must be above 0 and its Code non-empty; then the prepared JSON and the service reply
        /// must both be non-empty. A failed product test gives the same message whether the Id or
        /// the text was at fault, and the same holds for branch.
        /// </summary>
        void GetGoodsDataByGoodsIdProcess()
        {
            if (_configData._headerData.GetCMDTValue(STGIEnum.Product.ToString()).Id > 0)
            {
                if (string.IsNullOrEmpty(_configData._headerData.GetCMDTValue(STGIEnum.Product.ToString()).Alias) == false)
                {
                    if (_configData._headerData.GetCMDTValue(STGIEnum.Branch.ToString()).Id > 0)
                    {
                        if (string.IsNullOrEmpty(_configData._headerData.GetCMDTValue(STGIEnum.Branch.ToString()).Code) == false)
                        {

                            string str = JSONPreparationForGettingResult();

                            if (string.IsNullOrEmpty(str) == false)
                            {
                                string result = new EFRIS_Common_Helper().GetGoodsDataByGoodsIdProcess_T127(str);

                                if (result != null && string.IsNullOrEmpty(result) == false)
                                {
                                    ResultFillToBodyProcess(result);
                                }
                                else
                                {
                                    _msgh.MessageBox(MessageType.Error, "Data not founded.");
                                }
                            }
                            else
                            {
                                _msgh.MessageBox(MessageType.Error, "JSon data not prepared.");
                            }
                        }
                        else
                        {
                            _msgh.MessageBox(MessageType.Error, "Please Select Branch (or) Valid Branch.");
                        }
                    }
                    else
                    {
                        _msgh.MessageBox(MessageType.Error, "Please Select Branch (or) Valid Branch.");
                    }
                }
                else
                {
                    _msgh.MessageBox(MessageType.Error, "Please Select Product  (or) Valid Product.");
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Error, "Please Select Product  (or) Valid Product.");
            }
        }

        /// <summary>
        /// Sends two values, the product's Alias and the branch's Code; the caller has already
        /// checked both are non-empty before this runs.
        /// </summary>
        private string JSONPreparationForGettingResult()
        {
            return new EFRIS_Common_JSONHelper().PrepareGoodsInquiryDataJSON(_configData._headerData.GetCMDTValue(STGIEnum.Product.ToString()).Alias, _configData._headerData.GetCMDTValue(STGIEnum.Branch.ToString()).Code);
        }

        /// <summary>
        /// If the reply deserializes to null or has no records, nothing changes and no message is
        /// shown. When several records come back, only retList[0] is used. The property names of
        /// GoodsServicesInquiryData are the same strings as the H1 column names in
        /// GoodsServicesInquiryDesign.
        /// </summary>
        void ResultFillToBodyProcess(string result)
        {
            GoodsSer_InqData data = JsonConvert.DeserializeObject<GoodsSer_InqData>(result);

            if (data != null && data.records != null && data.records.Count > 0)
            {
                List<GoodsServicesInquiryData> retList = data.records;
                
                _configData._headerData = new EFRIS_SavingHelper().FillDataFromDataClassToDictinary(retList[0], _configData._headerData);
            }
        }
    }
}
