/*
 * Builds and shows a "Products" grid window with one row per active product. Each row starts with
 * Qty 0. The window's configuration is the designer defaults overlaid with the user's saved setup
 * for the GetProducts tab. The product list is cached on LoginUserSession and queried only while
 * that cache is empty. Body button presses named ShowBalQty fill a row's balance quantity from the
 * stock ledger for the parent row's bin. Saving a new configuration closes the window and reopens
 * a fresh instance.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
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

namespace ZendaVan.LandevelDesigner
{
    public class AccERPSIGetProductsUC : LandevelBaseTrans, IFSubWindowConfig
    {
        #region Globals
        readonly LandevelTransDesigner _dh;
        public CustomWindow cwin;

        readonly FTransDynamicData _rowData;
        CustomGrid mainGrid;

        FIDevExpHelper _dexph;
        #endregion

        readonly List<ReportSelectionCommonMstData> _defaultgroupvaluesList;
        /// <summary>
        /// The order matters: the configuration is built, then the layout, then the data, then the
        /// size, and only then is the window shown. Showing it is the constructor's last step.
        /// </summary>
        public AccERPSIGetProductsUC(FTransDynamicData rowData, List<ReportSelectionCommonMstData> defaultgroupvaluesList)
        {
            _rowData = rowData;
            _defaultgroupvaluesList = defaultgroupvaluesList;
            _dh = new LandevelTransDesigner(this);

            var userConfig = new SIGetProductsDesign(this);
            _configData = userConfig.GetProductsColumns();
            // A null list is replaced with an empty one, so ApplyConfiguration and later code
            // never receive null.
            if (_configData.screenFunctionalityList == null)
            {
                _configData.screenFunctionalityList = new List<ScreenLevelFunctionalityData>();
            }
            _configData = new FApplyScreenConfigHelper().ApplyConfiguration(Convert.ToInt32(FOtherTabs.GetProducts), LoginUserSession._userConfigRoleId, _configData); //apply config

            Design();
            // Runs after Design and after ApplyConfiguration, so a size of 0 left by either step
            // is replaced before the window is sized.
            _configData = SetWindowHeightWidth(_configData);
            GetAllProductsData(defaultgroupvaluesList);

            cwin = new CustomWindow(mainGrid,"OK","Close", "Products", false, this);
            cwin.Height = _configData.WindowHeight;
            cwin.Width = _configData.WindowWidth;
            cwin._ButtonOkClickEvent += btnOk_Click;
            cwin.ShowDialog();
        }

        private FTransFeaturesData SetWindowHeightWidth(FTransFeaturesData configdata)
        {
            // 0 means no size was set. For example, height 0 and width 800 become 500 by 800.
            if (configdata.WindowHeight == 0)
            {
                configdata.WindowHeight = (double)500;
            }
            if (configdata.WindowWidth == 0)
            {
                configdata.WindowWidth = (double)600;
            }
            return configdata;
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            cwin.OKClicked = true;
            cwin.Close();
        }

        private void GetAllProductsData(List<ReportSelectionCommonMstData> defaultgroupvaluesList)
        {
            // The cache is filled only while it is empty. The group filter therefore applies only
            // on the first fill in a session; later windows reuse that list whatever groups they
            // are given. If the query returns no rows, an empty list is cached and the query runs
            // again next time.
            if (LoginUserSession.LoginProductsList.Count == 0)
            {
                List<CommonMstData> commonmstData = new List<CommonMstData>();
                  string grp_condition = string.Empty;
                if (defaultgroupvaluesList != null && defaultgroupvaluesList.Count() > 0)
                {
                    List<int> mstTypeids = new List<int>();
                    mstTypeids.Add(Convert.ToInt32(MstTypeId.Product));
                  
                    List<long> MstGroupIds = new List<long>();
                    MstGroupIds = defaultgroupvaluesList.Select(x => x.Id).ToList();
                    string condition = new PrepareQueryHelper().list(MstGroupIds);

                    grp_condition = " and ParentId in(" + condition + ")";

                }
                 // Selects active, top-level products (GroupId = 0). When groups are given, it
                 // keeps only products whose ParentId is one of the selected group ids.
                 string query = "select MstId,Name from dbo.Mst where TypeId IN("+Convert.ToInt32(MstTypeId.Product)+ ") and Inactive = 0 and GroupId = 0 "+ grp_condition +"";
                 DataTable dt =  new GetDataBaseResultHelper().GetDataTableByQuery(query);
                if (dt != null && dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        CommonMstData mstdata = new CommonMstData();
                        mstdata.Id = Convert.ToInt64(dt.Rows[i]["MstId"]);
                        mstdata.Name = dt.Rows[i]["Name"].ToString();
                        commonmstData.Add(mstdata);
                    }
                }

                LoginUserSession.LoginProductsList = commonmstData;
            }

            
            BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);

           
            // Each body row starts from the body's default values, then gets its product and a
            // quantity of 0.
            for (int i = 0; i < LoginUserSession.LoginProductsList.Count; i++)
            {
                FTransDynamicData temprowData = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfd)));
                temprowData.AssignKeyValue(nameof(FCols.Product), LoginUserSession.LoginProductsList[i]);
                temprowData.AssignKeyValue(nameof(FCols.Qty), 0);

                _dexph.AddItemsToSource(bfd, temprowData);
            }
        }        

        private void cwin_Loaded(object sender, RoutedEventArgs e)
        {
            new FControlsFocusHelper().ScreenOpenFirstControlGotFocus(_configData);
        }

        private void Design()
        {
            mainGrid = _dh.GetHeaderDesignProcess(_configData);
        }

        private bool OKCLickValidation()
        {
            return true;
        }

        public override FTransDynamicData DataGridRowEditEnding(BFD bfd)
        {
            FTransDynamicData rowData = _dh.NewRowData(bfd);
            if (rowData != null)
            {
                // A row edited in this window is stamped with the parent row's FID under the OTA
                // key.
                rowData.AssignKeyValue(nameof(FCols.OTA), _rowData.GetCMDTValue(nameof(FCols.FID)));
            }
            return rowData;
        }

        public override FTransDynamicData MenuItemClick(object sender)
        {
            if (sender != null)
            {
                CustomMenuItem item = sender as CustomMenuItem;
                // Only the "Delete" menu item is handled; any other item returns null.
                if (item != null && item.Header.Equals("Delete"))
                {
                    return _dh.RowDeleteProcess((CustomMenuItem)sender, _configData, this, false);
                }
            }
            return null;
        }       

        public void GetConfigData(object sender)
        {
            if(new FConfigHelper().AssignSubWindowConfiguration(FOtherTabs.GetProducts, _configData, this))
            {
                cwin.Close();
                // The new instance re-runs the whole constructor with the same parent row and
                // groups, so the saved configuration is applied.
                new AccERPSIGetProductsUC(_rowData, _defaultgroupvaluesList); 
            }
            

        }
        public override FTransFeaturesData GetTransConfigBtnClick(object sender)
        {
            SIGetProductsDesign setConfig = new SIGetProductsDesign();
            return setConfig.GetProductsColumns();
        }

        public override FTransFeaturesData GetTransConfigRestoreClick(object sender)
        {
            SIGetProductsDesign setConfig = new SIGetProductsDesign();
            FTransFeaturesData configdata = setConfig.GetProductsColumns();
            // Restoring also applies the 500 by 600 defaults where the designer leaves the size at
            // 0. GetTransConfigBtnClick does not.
            configdata = SetWindowHeightWidth(configdata);
            return configdata;
        }

        public override int ButtonProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
            {
                BFD bfd = new LandevelDesignerHelper().GetBFD(FTabs.Body.ToString(), _configData);
                // Only body columns, whose address starts with "B", named "ShowBalQty" are
                // handled. The method returns 0 in every case.
                if (columnData.Address.StartsWith("B"))
                {
                    if (columnData.ColumnName == "ShowBalQty")
                    {
                        BalanceQtyFillProcess(rowData);
                    }
                }
            }
            return 0;
        }

        private void BalanceQtyFillProcess(FTransDynamicData rowData)
        {
            // The parent row must have a bin id above 0; otherwise the user sees an error and
            // nothing is queried.
            if(_rowData.GetCMDTValue(nameof(FCols.BID)).Id > 0)
            {
                if(rowData != null)
                {
                    // The balance is total input minus total output for this bin and product. For
                    // example, inputs of 10 and 5 and an output of 3 give 12.
                    string query = " select SUM(sl.InputQty) - SUM(sl.OutputQty) as BalQty from dbo.FStockLedger sl " +Environment.NewLine +
                        " join dbo.AccHeader ah on sl.TransId = ah.TransId " + Environment.NewLine +
                        " where ah.BinId = " + _rowData.GetCMDTValue(nameof(FCols.BID)).Id.ToString()+Environment.NewLine+
                        " and sl.BarcodeId = "+ rowData.GetCMDTValue(nameof(FCols.Product)).Id.ToString()+Environment.NewLine+
                        " group by ah.BinId,sl.BarcodeId ";

                    string res = new GetDataBaseResultHelper().GetResultFromDB(query);

                    // With no ledger rows the result is empty, and BalQty is left unchanged.
                    if(!string.IsNullOrEmpty(res))
                    {
                        rowData.AssignKeyValue(nameof(FCols.BalQty), Convert.ToDecimal( res));                      
                    }
                }
            }
            else
            {
                new MSGHelper().MessageBox(MessageType.Error, "BinId Should not be empty.");
            }
        }
    }
}
