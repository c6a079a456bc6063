/*
 * Drives a goods inquiry window: the constructor builds its layout from
 * GoodsserviceInquiryByGoodsCodeDesign and renders it, and clicking the header "Get" button runs
 * the lookup. The lookup reads the selected products and branch from the header, joins the
 * products' Alias values with commas, wraps them in JSON, sends that through EFRIS_Common_Helper,
 * then deserializes the reply into GoodsServiceInquiryByCodeData items and replaces the body rows
 * with them. Each failed check shows an information message and stops there, so later steps run
 * only after every earlier check passes.
 */
using CalroVio.Enums;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.CustomControls;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using static CalroVio.Enums.Enums;

namespace SyvoDex.Transactions.URAReports
{
    public class EFRISGoodsServiceInquiryByGoodsCodeUC : LandevelBaseTrans
    {
        public CustomGrid mainGrid;
        public CustomGrid mainGridPanel;
        public LandevelTransProcess _oth;
        private LandevelTransDesigner _dh;
        internal FTransViewModel _viewModel;
        internal FIDevExpHelper _dexph;
        public MSGHelper _msgh;

        /// <summary>
        /// Order matters: _configData must be filled by the design class before Design() renders
        /// it, and _dh needs this instance before rendering.
        /// </summary>
        public EFRISGoodsServiceInquiryByGoodsCodeUC(LandevelMenuItemData fmData) : base(fmData)
        {
            FMData = fmData;
            mainGridPanel = new CustomGrid();
            _viewModel = new FTransViewModel(FMData);
            mainGrid = new CustomGrid();
            _dh = new LandevelTransDesigner(this);
            _configData = new FTransFeaturesData((int)FV.Zero);
            // The design call returns the same object it was given, now holding the header and
            // body layout.
            _configData = new GoodsserviceInquiryByGoodsCodeDesign(this).GetSystemDefinedColumns(_configData);
            Design();//Design window by using _configData
        }
        /// <summary>
        /// On load, EFRIS-specific button disabling runs first, then the shared loading process
        /// gets the layout, the edit transaction id, viewClicked, the menu data and this window.
        /// </summary>
        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            _oth.DisableTransWindowButtonsForEFRIS();
            _oth.ScreenLoadingProcess(_configData, _configData._editTransDetails._EditTransId, viewClicked, FMData, this);
        }
        private void Design()
        {
            mainGridPanel = _dh.GetHeaderDesignProcess(_configData);//For Design Column and Rows
            Content = mainGridPanel;
        }

        /// <summary>
        /// Always reports true once the config helper has processed the menu data and layout.
        /// </summary>
        public override bool ConfigureTransaction()
        {
            default(FConfigHelper).DevExpTransConfigProcess(FMData, _configData, this);
            return true;
        }
        /// <summary>
        /// Only a header control, whose address begins with "H", named "Get" starts the inquiry;
        /// every click still reaches base.ButtonProcess, whose value is returned.
        /// </summary>
        public override int ButtonProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData.Address.StartsWith("H"))
            {
                if (columnData.ColumnName == "Get")
                {
                    GetGoodsDataByGoodsCodeProcess();                      
                }
            }
            return base.ButtonProcess(sender, columnData, rowData);
        }
        private void GetGoodsDataByGoodsCodeProcess()
        {
            // The Product lookup yields a list; a null or empty list ends with the "Please Select
            // Product." message.
            var productList = this._configData._headerData.GetTValue(GSIGCEnum.Product.ToString()) as List<CommonMstData>;
            if (productList != null && productList.Count > 0)
            {
                string productCodes = ProductsCodesGettingProcess(productList);
                // An empty joined string, for example one selected product with an empty Alias,
                // stops here.
                if (!string.IsNullOrEmpty(productCodes))
                {
                    // The branch must have both a positive Id and a non-empty Code.
                    if (this._configData._headerData.GetCMDTValue(GSIGCEnum.Branch.ToString()).Id > 0 &&
                        !string.IsNullOrEmpty(this._configData._headerData.GetCMDTValue(GSIGCEnum.Branch.ToString()).Code))
                    {
                        string preJSON = JSONPreparationForGettingResult(productCodes);
                        if (!string.IsNullOrEmpty(preJSON))
                        {
                            // The reply must be a non-empty string; null or "" leads to the
                            // not-found message and leaves the body untouched.
                            string result = new EFRIS_Common_Helper().GetGoodsInquiryByGoodsCodeProcess_T144(0L, preJSON);
                            if (result != null && !string.IsNullOrEmpty(result))
                            {
                                ResultFillToBodyProcess(result);
                            }
                            else
                            { _msgh.MessageBox(MessageType.Information, "Data not founded."); }
                        }
                        else { _msgh.MessageBox(MessageType.Information, "JSon data not prepared."); }
                    }
                    else
                    { _msgh.MessageBox(MessageType.Information, "Please Select Branch (or) Valid Branch."); }
                }
                else { _msgh.MessageBox(MessageType.Information, "Please Select Valid Product."); }
            }
            else { _msgh.MessageBox(MessageType.Information, "Please Select Product."); }
        }
        /// <summary>
        /// Joins each Alias with commas and no trailing comma: aliases A, B, C give "A,B,C"; a
        /// single alias A gives "A".
        /// </summary>
        private string ProductsCodesGettingProcess(List<CommonMstData> productList)
        {
            string productCodes = string.Empty;
            for (int i = 0; productList.Count > i; i++)
            {
                // True only on the last element (for three items, at i = 2), which is why that
                // element gets no comma.
                if (productList.Count <= i + 1)
                {
                    productCodes = productCodes + productList[i].Alias;
                }
                else
                {
                    productCodes = productCodes + productList[i].Alias + ",";
                }
            }
            return productCodes;
        }
        private string JSONPreparationForGettingResult(string productCodes)
        {
            // The JSON layout is fully decided by EFRIS_Common_JSONHelper; this window only hands
            // it the joined codes.
            return new EFRIS_Common_JSONHelper().PrepareGoodsInquiryByGoodsCodeDataJSON(productCodes);
        }
        private void ResultFillToBodyProcess(string result)
        {
            // The reply is read as a JSON array; an empty or null result leaves the existing rows
            // in place.
            List<GoodsServiceInquiryByCodeData> resultListData = JsonConvert.DeserializeObject<List<GoodsServiceInquiryByCodeData>>(result);
            if (resultListData != null && resultListData.Count > 0)
            {
                var bfd = _fdh.GetBFD(FTabs.B.ToString(), this._configData);
                var bodySource = _dexph.GetBodyDataSource(bfd);

                // Clearing first makes a repeated Get replace the rows instead of appending to
                // them.
                if (bodySource != null && bodySource.Count > 0)
                { bodySource.Clear(); }

                for (int i = 0; i < resultListData.Count; i++)
                {
                    // Each row starts from a default dictionary built from the body's columns,
                    // then takes its values from one deserialized item, whose property names match
                    // the body ColumnNames.
                    FTransDynamicData rowData = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfd)));
                    rowData = new EFRIS_SavingHelper().FillDataFromDataClassToDictinary(resultListData[i], rowData);
                    _dexph.AddItemsToSource(bfd, rowData);
                }
            }
        }
    }
}
