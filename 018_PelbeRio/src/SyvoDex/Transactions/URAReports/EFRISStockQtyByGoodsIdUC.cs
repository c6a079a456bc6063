/*
 * Runs a screen where the user picks a branch and a product, then fetches that product's stock
 * quantity from EFRIS. The constructor builds the layout with StockQtyByGoodsIdDesign and hands it
 * to the designer. Pressing the header Get button goes through ButtonProcess to
 * GetGoodsDataByGoodsIdProcess. That method checks the selections and maps the product's master id
 * to its EFRISId in EFRIS_MstData. It then builds request JSON with the branch code, calls the
 * T128 helper and merges the deserialised reply into _configData._headerData, the state every step
 * reads or writes.
 */
using BelveLin.Helpers;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.CustomControls;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using FI_URALib.Helpers;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using CalroVio.Enums;
using ZenviRex.Helpers;
using Newtonsoft.Json;

namespace SyvoDex.Transactions.URAReports
{
    public class EFRISStockQtyByGoodsIdUC : LandevelBaseTrans
    {
        public CustomGrid mainGrid;
        public CustomGrid mainGridPanel;

        public LandevelTransProcess _oth;
        LandevelTransDesigner _dh;
        internal FTransViewModel _viewModel = null;
        public MSGHelper _msgh;
        /// <summary>
        /// Order matters here. _dh must exist, and _configData must already be filled by the design
        /// class, before Design lays the screen out. The blank FTransFeaturesData(0) is the object
        /// the design method fills and returns.
        /// </summary>
        public EFRISStockQtyByGoodsIdUC(LandevelMenuItemData fmData) : base(fmData)
        {
            FMData = fmData;
            mainGridPanel = new CustomGrid();
            _viewModel = new FTransViewModel(FMData);
            mainGrid = new CustomGrid();
            _dh = new LandevelTransDesigner(this);
            _configData = new FTransFeaturesData(0);
            _configData = new StockQtyByGoodsIdDesign(this).GetSystemDefinedColumns(_configData);
            Design();
        }
        /// <summary>
        /// Passes the already-built _configData and its edit transaction id to the shared screen
        /// loader. The design must therefore be complete before the screen loads.
        /// </summary>
        public override void BaseTransaction_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            _oth.ScreenLoadingProcess(_configData, _configData._editTransDetails._EditTransId, viewClicked, FMData, this);
            _oth.DisableTransWindowButtonsForEFRIS();
        }
        private void Design()
        {
            mainGridPanel = _dh.GetHeaderDesignProcess(_configData);
            this.Content = mainGridPanel;
        }
        public override bool ConfigureTransaction()
        {
            new FConfigHelper().DevExpTransConfigProcess(FMData, _configData, this);
            return true;
        }
        /// <summary>
        /// Any header address (H, H1 and so on) passes the StartsWith check, and only the column
        /// named STQGEnum.Get starts the fetch. Every call, whether or not it fetches, ends in the
        /// base handling and returns that result.
        /// </summary>
        public override int ButtonProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData.Address.StartsWith("H"))
            {
                if (columnData.ColumnName == STQGEnum.Get.ToString())
                {
                    GetGoodsDataByGoodsIdProcess();
                }
            }
            return base.ButtonProcess(sender, columnData, rowData);
        }

        #region "GetGoodsDataByGoodsIdProcess"
        
        /// <summary>
        /// Each check guards the next and stops with its own error message. The order is: product
        /// Id above 0, an EFRISId found, branch Id above 0 with a non-empty Code, non-empty JSON,
        /// then a non-empty reply. The header changes only when every check passes and the reply
        /// deserialises to an object.
        /// </summary>
        private void GetGoodsDataByGoodsIdProcess()
        {
            if(_configData._headerData.GetCMDTValue(STQGEnum.Product.ToString()).Id > 0)
            {
                string productId = ProductIdGettingProcess(_configData._headerData.GetCMDTValue(STQGEnum.Product.ToString()).Id);
                if (!string.IsNullOrEmpty(productId))
                {
                    if((_configData._headerData.GetCMDTValue(STQGEnum.Branch.ToString()).Id > 0) && (!String.IsNullOrEmpty(_configData._headerData.GetCMDTValue(STQGEnum.Branch.ToString()).Code)))
                    {
                        string inputForStockQtyGoodsId = JSONPreparationForGettingResult(productId);
                        if(!string.IsNullOrEmpty(inputForStockQtyGoodsId))
                        {
                            string res = new EFRIS_Common_Helper().GetStockQtyByGoodsIdProcess_T128(inputForStockQtyGoodsId);
                            if((res != null) && (!String.IsNullOrEmpty(res)))
                            {
                                ResultFillToBodyProcess(res);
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
                    _msgh.MessageBox(MessageType.Error, "Please Select Valid Product.");
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Error, "Please Select Product.");
            }
        }
        /// <summary>
        /// Returns string.Empty, never null, when the lookup yields nothing. For id 42 the query
        /// ends "where MstId = 42". Because id is a long, the appended text is just its decimal
        /// digits.
        /// </summary>
        private string ProductIdGettingProcess(long id)
        {
            string returnVal = string.Empty;
            string query = " Select EFRISId from EFRIS_MstData where MstId = " + id.ToString();
            string productId = new GetDataBaseResultHelper().GetResultFromDB(query);
            if(!string.IsNullOrEmpty(productId))
            {
                returnVal = productId;
            }
            return returnVal;
        }
        /// <summary>
        /// Reads the branch Code again here, so it must still be the value the caller just checked
        /// as non-empty.
        /// </summary>
        private string JSONPreparationForGettingResult(string productId)
        {
            string jsonData = string.Empty;

            jsonData = new EFRIS_Common_JSONHelper().PrepareStockQuantityDataJSON(productId, _configData._headerData.GetCMDTValue(STQGEnum.Branch.ToString()).Code);

            return jsonData;
        }
        /// <summary>
        /// Newtonsoft throws on malformed JSON and returns null for a literal null; in the null
        /// case the header is left unchanged. The helper's returned dictionary replaces
        /// _headerData. STQGEnum.stock and STQGEnum.stockPrewarning have the same names as this
        /// class's two properties.
        /// </summary>
        private void ResultFillToBodyProcess(string result)
        {
            StockQtyGoodsIdData dataOfResult = JsonConvert.DeserializeObject<StockQtyGoodsIdData>(result);

            if (dataOfResult != null)
            {
                _configData._headerData = new EFRIS_SavingHelper().FillDataFromDataClassToDictinary(dataOfResult, _configData._headerData);
            }
        }
        #endregion
    }
}
