/*
 * Shows a modal popup that lists one product's current stock per bin and barcode, and lets the
 * user choose a destination bin, unit and quantity on each row and post it as a stock
 * pre-requisition record. The constructor builds the default grid layout, overlays the saved
 * configuration for the user's role, builds the grid and wraps it in a window. When the window
 * loads, FindData queries the stock and adds one row per result to grid B1. The framework
 * callbacks respond to edits: leaving the Unit column recalculates the factor, and the Add button
 * validates the row and inserts a record. The restore and config-button handlers return the
 * default layout, and saving a configuration reopens the window so the new layout takes effect.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using FI_MessageLib.Default;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using FI_TransDesigner.CustomControls;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System.Windows;
using System;
using System.Collections.Generic;
using System.Linq;
using TellaDex.Helpers;
using FI_SessionLib.Constants;

namespace WelroLor.Transactions.Reports
{
    public class StockPreReqPopupUC : FusilBaseTrans, IFSubWindowConfig
    {
        FusilTransDesigner _dh;
        public CustomWindow cwin;
        public FusilTransProcess _oth;
        CustomGrid mainGrid;
        /// <summary>
        /// This is the product whose stock is listed. It is set once in the constructor, used in
        /// the stock query, and passed on when the window is reopened.
        /// </summary>
        private long _productId;
        FIDevExpHelper _dexph;
        MSGHelper _msgh;

        public StockPreReqPopupUC(long productId)
        {
            _productId = productId;
            _dh = new FusilTransDesigner(this);
            // The order matters. The default layout comes first, then the saved configuration for
            // this screen and the user's role replaces it, and only then is the grid built from
            // the result.
            _configData = new StockPreReqPopupDesignUC(this).GetSystemColsList();

            _configData = new FApplyScreenConfigHelper()
                .ApplyConfiguration(Convert.ToInt32(FOtherTabs.StockPreReqPopupUC),
                LoginUserSession._userConfigRoleId,_configData);

            mainGrid = _dh.GetHeaderDesignProcess(_configData);

            #region Wpf Properties

            cwin = new CustomWindow(mainGrid, "", "Close", "Stock Pre Req", false, this);
            cwin.SizeToContent = SizeToContent.WidthAndHeight;
            cwin.MinHeight = 300;
            cwin.MinWidth = 300;
            // The window grows to fit its content, but never below 300 by 300 and never within 200
            // pixels of the primary screen's height or width.
            cwin.MaxHeight = SystemParameters.PrimaryScreenHeight - 200;
            cwin.MaxWidth = SystemParameters.PrimaryScreenWidth - 200;
            cwin.Loaded += Cwin_Loaded;
            #endregion
        }

        /// <summary>
        /// The grid is filled only after the window has loaded, so the query runs each time a new
        /// window instance is shown.
        /// </summary>
        private void Cwin_Loaded(object sender, RoutedEventArgs e)
        {
            new FControlsFocusHelper().ScreenOpenFirstControlGotFocus(_configData);
            FindData();
        }
        public override int LostKeyboardFocus(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            // Header columns (addresses starting with H) are skipped. Only a change to the UnitId
            // column of grid B1 triggers a recalculation of the row's factor against the header
            // data. The base handler still runs in every case.
            if (columnData != null && !columnData.Address.StartsWith("H"))
            {
                if (columnData != null && columnData.Address.Equals(FTabs.B1.ToString()))
                {
                    BFD bfd = _fdh.GetBFD(columnData.Address, _configData);
                    if (rowData != null)
                    {
                        if (columnData.ColumnName == "UnitId")
                        {
                            new CYRARELCalculationHelper().CalAfterCFValuesByUnit(rowData, bfd, _configData._headerData);
                        }
                    }

                }
            }
            return base.LostKeyboardFocus(sender, columnData, rowData);
        }

        private void FindData()
        {
            // The query returns one row per current-stock record of the product, joined to its
            // barcode, bin storage properties and base unit. The unit defaults to the base unit
            // with a factor of 1, names come from dbo.mstname, and the expiry date comes back as
            // dd-mm-yyyy text.
            string cmdtQry = "select m.ProductId as ProductId, dbo.mstname(m.ProductId) as ProductIdName," +
                "mb.BaseUnitId as UnitId, dbo.mstname(mb.BaseUnitId) as UnitIdName,1 as CF," +
                "a.BinId as BinId,dbo.mstname(a.BinId) as BinIdName, a.Qty as AvlQty," +
                "m.Barcode as Barcodes,convert(varchar,m.ExpiryDate,105) as ExpiryDate,s.LocationId as LocationId," +
                "s.BranchId as BranchId,a.BarcodeId,a.BId " +
                "from FI_Trans_CYRAREL_CurrentStock a " +
                "join dbo.FBarcodeMst m on a.BarcodeId = m.BarcodeId " +
                "join dbo.MstStorageBinProperties s on a.BinId = s.MstId " +
                "join dbo.MstBaseUnit mb on m.ProductId = mb.MstId " +
                "where m.ProductId = " + _productId.ToString();
            var dtb = new GetDataBaseResultHelper().GetDataTableByQuery(cmdtQry);
            // When there is no result or no rows, the grid stays empty.
            if (dtb != null && dtb.Rows.Count > 0)
            {
                BFD bfdd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                FTransDynamicData fm;
                CommonMstData cmdtdata;
                long cmdtid;
                CommonMstData fbin;
                long binId;
                for (int i = 0; i < dtb.Rows.Count; i++)
                {

                    // Each row starts from the dictionary built from the B1 grid's columns, so
                    // columns not assigned below, such as Qty, To Bin and Select, keep whatever
                    // that dictionary gives them.
                    fm = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfdd)));
                    cmdtdata = new CommonMstData();
                    // If TryParse fails, the id is set to 0, so a missing or non-numeric value
                    // becomes an id of 0 with the name still filled.
                    Int64.TryParse(dtb.Rows[i]["ProductId"].ToString(), out cmdtid);
                    cmdtdata.Id = cmdtid;
                    cmdtdata.Name = dtb.Rows[i]["ProductIdName"].ToString();
                    fm.AssignKeyValue(FCols.ProductId.ToString(), cmdtdata);

                    cmdtdata = new CommonMstData();
                    Int64.TryParse(dtb.Rows[i]["UnitId"].ToString(), out cmdtid);
                    cmdtdata.Id = cmdtid;
                    cmdtdata.Name = dtb.Rows[i]["UnitIdName"].ToString();
                    fm.AssignKeyValue(CYRARELColNames.UnitId.ToString(), cmdtdata);

                    fbin = new CommonMstData();
                    Int64.TryParse(dtb.Rows[i]["BinId"].ToString(), out binId);
                    fbin.Id = binId;
                    fbin.Name = dtb.Rows[i]["BinIdName"].ToString();
                    fm.AssignKeyValue(CYRARELColNames.BinId.ToString(), fbin);

                    fm.AssignKeyValue(CYRARELColNames.CF.ToString(), dtb.Rows[i]["CF"]);


                    fm.AssignKeyValue(FCols.AvlQty.ToString(), dtb.Rows[i]["AvlQty"]);
                    fm.AssignKeyValue(FCols.Barcodes.ToString(), dtb.Rows[i]["Barcodes"]);
                    fm.AssignKeyValue(CYRARELColNames.ExpiryDate.ToString(), dtb.Rows[i]["ExpiryDate"]);
                    fm.AssignKeyValue(CYRARELColNames.LocationId.ToString(), dtb.Rows[i]["LocationId"]);
                    fm.AssignKeyValue(FCols.BranchId.ToString(), dtb.Rows[i]["BranchId"]);
                    fm.AssignKeyValue(FCols.BarcodeId.ToString(), dtb.Rows[i]["BarcodeId"]);
                    fm.AssignKeyValue(FCols.BId.ToString(), dtb.Rows[i]["BId"]);

                    // This is called after the unit and factor are assigned and before the row
                    // reaches the grid, so it works on the row's starting unit.
                    new CYRARELCalculationHelper().GetUnitsList(fm, bfdd);

                    _dexph.AddItemsToSource(bfdd, fm);
                }

            }

        }

        /// <summary>
        /// Only a click on the Add column of grid B1 posts a row. Every click still goes on to the
        /// base handler afterwards.
        /// </summary>
        public override int ButtonProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            BFD _bfdd;

            if (columnData != null)
            {
                _bfdd = new FusilDesignerHelper().GetBFD(FTabs.B1.ToString(), _configData);
                if (columnData.Address.Equals(FTabs.B1.ToString()))
                {
                    if (columnData.ColumnName == CYRARELColNames.Add.ToString())
                    {
                        Addbuttonprocess(rowData);
                    }
                }

            }
            return base.ButtonProcess(sender, columnData, rowData);
        }

        /// <summary>
        /// The checks run in a fixed order and stop at the first failure: a quantity above zero, a
        /// To Bin chosen, a To Bin different from the source bin, and a row not already posted.
        /// Each failure shows its own message and writes nothing.
        /// </summary>
        private void Addbuttonprocess(FTransDynamicData rowData)
        {
            long tobin = rowData.GetCMDTValue(CYRARELColNames.BBinId.ToString()).Id;
            decimal transferqty = rowData.GetDecimalTValue(FCols.Qty.ToString());
            if (transferqty > 0)
            {
                if (tobin > 0)
                {
                    long binId = (rowData.GetCMDTValue(CYRARELColNames.BinId.ToString())).Id;
                    if (binId != tobin)
                    {
                        if (!rowData.GetBooleanTValue(CYRARELColNames.Select.ToString()))
                        {
                            // The new ReqId is one more than the current maximum, and an empty
                            // table counts as 100. An empty table therefore gives 101, a maximum
                            // of 250 gives 251, and a result that cannot be parsed gives 0 and
                            // then 1.
                            string qry = "select ISNULL(Max(ReqId),100) as ReqId from FI_Trans_CYRAREL_StockPreReqData";
                            long transId;
                            Int64.TryParse(new GetDataBaseResultHelper().GetResultFromDB(qry), out transId);
                            PrepareQueryHelper pqh = new PrepareQueryHelper();
                            // The date and time come from the local clock, formatted as yyyy-MM-dd
                            // and HH:mm:ss, and pass through the posting helper before the insert.
                            string time = String.Format("{0:HH:mm:ss}", DateTime.Now);
                            string date = DateTime.Now.ToString("yyyy-MM-dd");
                            // The row is marked as posted before the insert runs, and this mark is
                            // what blocks a second click on the same row.
                            rowData.AssignKeyValue(CYRARELColNames.Select.ToString(), true);
                            string barcodeId = rowData.GetStringTValue(FCols.BarcodeId.ToString());
                            string Bid = rowData.GetStringTValue(FCols.BId.ToString());
                            long productId = rowData.GetCMDTValue(FCols.ProductId.ToString()).Id;
                            long unitId = rowData.GetCMDTValue(CYRARELColNames.UnitId.ToString()).Id;
                            int cf = rowData.GetIntTValue(CYRARELColNames.CF.ToString());

                            Dictionary<string, object> ipdata = new Dictionary<string, object>();
                            ipdata.Add(FCols.BarcodeId.ToString(), barcodeId);
                            ipdata.Add(FCols.BId.ToString(), Bid);
                            ipdata.Add(FCols.ProductId.ToString(), productId);
                            ipdata.Add(CYRARELColNames.UnitId.ToString(), unitId);
                            ipdata.Add(CYRARELColNames.CF.ToString(), cf);
                            ipdata.Add(CYRARELColNames.BinId.ToString(), binId);
                            ipdata.Add(FCols.Qty.ToString(), transferqty);
                            // The destination bin is read from the To Bin (BBinId) column but
                            // stored under ToBinId, while BinId holds the source bin.
                            ipdata.Add(CYRARELColNames.ToBinId.ToString(), tobin);
                            ipdata.Add(CYRARELColNames.ReqId.ToString(), (transId + 1));
                            ipdata.Add(CYRARELColNames.UserId.ToString(), LoginUserSessionForDataLib._userId);
                            ipdata.Add(CYRARELColNames.Date.ToString(), pqh.GetStringValueForPosting(date));
                            ipdata.Add(CYRARELColNames.Time.ToString(), pqh.GetStringValueForPosting(time));
                            string iquery = pqh.PrepareInsertQuery(CYRARELTables.FI_Trans_CYRAREL_StockPreReqData.ToString(), ipdata);
                            new GetDataBaseResultHelper().ExecuteQueryFromDB(iquery);
                            _msgh.ToastMessage(MessageType.Information, "Data added to stock pre requisition.");
                        }
                        else _msgh.MessageBox(MessageType.Information, "this data already added to stock requisition.");
                    }
                    else _msgh.MessageBox(MessageType.Information, "Bin and To Bin should not be same.");
                }
                else _msgh.MessageBox(MessageType.Information, "Please select To Bin.");
            }
            else _msgh.MessageBox(MessageType.Information, "Please enter Qty.");
        }

        #region IFSubWindowConfig
        /// <summary>
        /// This fills in a default size of 600 high and 640 wide only where the height or width is
        /// 0. Sizes that are already set are kept.
        /// </summary>
        FTransFeaturesData SetWindowHeightWidth(FTransFeaturesData configdata)
        {
            if (configdata.WindowHeight == 0)
            {
                configdata.WindowHeight = 600;
            }

            if (configdata.WindowWidth == 0)
            {
                configdata.WindowWidth = 640;
            }

            return configdata;
        }

        /// <summary>
        /// When the sub-window configuration is saved, this window closes and a new one for the
        /// same product opens modally. The configuration is applied only in the constructor, so a
        /// new window is needed to show it.
        /// </summary>
        public void GetConfigData(object sender)
        {
            if (new FConfigHelper().AssignSubWindowConfiguration(FOtherTabs.StockPreReqPopupUC, _configData, this))
            {
                cwin.Close();
                new StockPreReqPopupUC(_productId).cwin.ShowDialog();
            }
        }


        /// <summary>
        /// This returns a new default layout with no role configuration and no window size applied.
        /// </summary>
        public override FTransFeaturesData GetTransConfigBtnClick(object sender)
        {
            return new StockPreReqPopupDesignUC().GetSystemColsList();
        }

        /// <summary>
        /// This is the same default layout as the config button returns, but with the 600 by 640
        /// window size filled in.
        /// </summary>
        public override FTransFeaturesData GetTransConfigRestoreClick(object sender)
        {
            FTransFeaturesData tcfg = new StockPreReqPopupDesignUC().GetSystemColsList();

            tcfg = SetWindowHeightWidth(tcfg);
            return tcfg;
        }
        #endregion
    }
}
