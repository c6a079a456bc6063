/*
 * Shows a modal dialog for editing a barcode's MRP and RSP, either for one data row (one barcode
 * and BId) or for every row of a table. Each constructor builds its layout with
 * GetBarcodeRatesUpdationCols, fills the body grid from dbo.FBRates, copies one matching rate row
 * into the H-prefixed header fields, then opens the window. On Update, once the header passes
 * validation, three SQL statements are built per barcode: a rate update, an edited-barcode master
 * insert from the helper, and a history insert with old and new values as XML. All of them go to
 * the database in one call, and an empty result counts as success, after which the in-memory rows
 * take the new values and the window closes. LostKeyboardFocus keeps RSP, discount rate and
 * discount amount in step while the user edits the header.
 */
using CalroVio.Enums;
using TellaDex.Helpers;
using FI_MessageLib.Default;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using FI_TransDesigner.CustomControls;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using FenlaTra;
using Newtonsoft.Json.Linq;
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows;
using System.Xml.Linq;
using static FI_TransDesigner.TransData.BFD;
using static FI_TransDesigner.TransData.HFD;

namespace WelroLor.Transactions
{
    /// <summary>
    /// Implements IFSubWindowConfig so that GetConfigData can rebuild the dialog after its screen
    /// configuration changes.
    /// </summary>
    public class CYRARELBarcodesRatesUpdationUC : FusilBaseTrans, IFSubWindowConfig
    {
        /// <summary>
        /// Turns the configuration's header columns into the grid shown in the window.
        /// </summary>
        FusilTransDesigner _dh;
        CustomGrid mainGrid;
        /// <summary>
        /// Supplies the discount calculations and the master and history query text used when
        /// saving.
        /// </summary>
        CYRARELTransHelper _cyrarelHelper;
        public CustomWindow cwin;
        /// <summary>
        /// Set only by the single-row constructor; its BarcodeId, BId, RSP and MRP are read on save
        /// and its MRP and RSP are overwritten after a successful save.
        /// </summary>
        DataRow _rowData;
        /// <summary>
        /// Set only by the table constructor; every row is updated with the same new rates.
        /// </summary>
        DataTable _source;
        /// <summary>
        /// Builds the default body dictionary and adds rows to the body grid's source.
        /// </summary>
        FIDevExpHelper _dexph;
        MSGHelper _msgh;


        /// <summary>
        /// The row must hold BarcodeId and BId values that convert to Int64, or Convert throws
        /// before the window is built.
        /// </summary>
        public CYRARELBarcodesRatesUpdationUC(DataRow rowData)
        {
            _rowData = rowData;
            _dh = new FusilTransDesigner(this);
            mainGrid = new CustomGrid();
            _configData = GetBarcodeRatesUpdationCols(false);
            // The stored screen configuration for the user's role is laid over the default layout,
            // so it must run before the header grid is built from _configData.
            _configData = new FApplyScreenConfigHelper().ApplyConfiguration(Convert.ToInt32(FOtherTabs.BarcodeRatesUpdation), FI_SessionLib.Constants.LoginUserSession._userConfigRoleId, _configData);
            // Replaces the empty grid created just above with the grid built from the configured
            // header columns.
            mainGrid = _dh.GetHeaderDesignProcess(_configData);
            var barcodeId = Convert.ToInt64(_rowData[FCols.BarcodeId.ToString()]);
            var bId = Convert.ToInt64(_rowData[FCols.BId.ToString()]);
            //Grid DataBinding
            GetBodyDataSource(barcodeId.ToString(),bId.ToString());
            // Fills the header from the same barcode and BId pair as the body, giving the user the
            // current rates as starting values.
            AssignBarcodeRatesToWindow (barcodeId.ToString(),bId.ToString());
            cwin = new CustomWindow(mainGrid, "Update", "Close", "Barcode Rates Updation", false, this);
            cwin.Height = 500d;
            cwin.Width = 500d;
            cwin._ButtonOkClickEvent += cwin__ButtonOkClickEvent;
            // ShowDialog blocks, so the constructor returns only after the window closes and the
            // whole edit happens inside construction.
            cwin.ShowDialog();
        }

        /// <summary>
        /// Fills in 500 only for a dimension left at zero; a height of 0 and width of 620 become
        /// 500 and 620.
        /// </summary>
        private FTransFeaturesData SetWindowHeightWidth(FTransFeaturesData configdata)
        {
            if (configdata.WindowHeight == 0) { configdata.WindowHeight = 500; }
            if (configdata.WindowWidth == 0) { configdata.WindowWidth = 500; }
            return configdata;
        }
        /// <summary>
        /// Takes a comma-separated list of barcode ids built by the table constructor and places it
        /// in IN (...), so every branch row of each barcode is listed. Each result row becomes one
        /// body row that starts from the default body dictionary, then has each query column copied
        /// in by name.
        /// </summary>
        private void GetBodyDataSourceByBarcodeId(string barcodeId)
        {
            if (!string.IsNullOrEmpty(barcodeId))
            {
                var bfd = new FusilDesignerHelper().GetBFD(FTabs.B1.ToString(), _configData);
                string query = "select dbo.GetBarcodeName(BarcodeId) as Barcodes,BarcodeId,MRP,RSP,RSPDiscRate,RSPDisc,PRate,PCost from dbo.FBRates where BarcodeId in (" + barcodeId + ")";
                var dt = new BelveLin.Helpers.GetDataBaseResultHelper().GetDataTableByQuery(query);
                if (dt != null && dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        FTransDynamicData fsd = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfd)));
                        for (int j = 0; j < dt.Columns.Count; j++)
                        {
                            fsd.AssignKeyValue(dt.Columns[j].ColumnName, dt.Rows[i][dt.Columns[j]]);

                        }

                        _dexph.AddItemsToSource(bfd, fsd);
                    }
                }
            }
        }
        /// <summary>
        /// Same as the list loader but also filtered by BId, so only the rates of that barcode at
        /// that branch are shown.
        /// </summary>
        private void GetBodyDataSource(string barcodeId,string bId)
        {
            if (!string.IsNullOrEmpty(barcodeId))
            {
                var bfd = new FusilDesignerHelper().GetBFD(FTabs.B1.ToString(), _configData);
                string query = "select dbo.GetBarcodeName(BarcodeId) as Barcodes,BarcodeId,MRP,RSP,RSPDiscRate,RSPDisc,PRate,PCost from dbo.FBRates where BarcodeId in (" + barcodeId +") and BId in ("+bId+") ";
                var dt = new BelveLin.Helpers.GetDataBaseResultHelper().GetDataTableByQuery(query);
                if (dt != null && dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        FTransDynamicData fsd = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfd)));
                        for (int j = 0; j < dt.Columns.Count; j++)
                        {
                            fsd.AssignKeyValue(dt.Columns[j].ColumnName, dt.Rows[i][dt.Columns[j]]);

                        }

                        _dexph.AddItemsToSource(bfd, fsd);
                    }
                }
            }
        }
        /// <summary>
        /// Update handler for the single-row dialog; if header validation fails nothing is saved
        /// and the window stays open.
        /// </summary>
        private void cwin__ButtonOkClickEvent(object sender, RoutedEventArgs e)
        {
            if (new FusilTransValidationHelper().HeaderValidation(_configData, _configData._headerData))
            {
                BarcodeRatesUpdationProcess();

            }
        }
        /// <summary>
        /// top(1) returns at most one row, so the loops run once at most. The aliases rename MRP,
        /// RSP and the discount and rate columns to their H-prefixed header names, so each value
        /// lands in the matching header field; Barcodes, BarcodeId and PCost keep their names.
        /// </summary>
        private void AssignBarcodeRatesToWindow(string barcodeId, string bid)
        {
            if (!string.IsNullOrEmpty(barcodeId))
            {
                string query = "select top(1) dbo.GetBarcodeName(BarcodeId) as Barcodes,BarcodeId,MRP as HMRP, RSP as HRSP,RSPDiscRate as HRSPDiscRate,RSPDisc as HRSPDisc,PRate as HPRate,PCost from dbo.FBRates a where BarcodeId in (" + barcodeId + ")  and BId In ("+ bid+")";

                var dt = new BelveLin.Helpers.GetDataBaseResultHelper().GetDataTableByQuery(query);

                if (dt != null && dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {

                        for (int j = 0; j < dt.Columns.Count; j++)
                        {
                            _configData._headerData.AssignKeyValue(dt.Columns[j].ColumnName, dt.Rows[i][dt.Columns[j]]);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Same as the single-row header loader without the BId filter. When the list holds several
        /// barcodes, top(1) without ORDER BY returns whichever row the database picks, so one
        /// barcode's rates become the starting values for all of them.
        /// </summary>
        private void AssignBarcodeRatesToBarcodIdWindow(string barcodeId)
        {
            if (!string.IsNullOrEmpty(barcodeId))
            {
                string query = "select top(1) dbo.GetBarcodeName(BarcodeId) as Barcodes,BarcodeId,MRP as HMRP, RSP as HRSP,RSPDiscRate as HRSPDiscRate,RSPDisc as HRSPDisc,PRate as HPRate,PCost from dbo.FBRates a where BarcodeId in (" + barcodeId + ")";

                var dt = new BelveLin.Helpers.GetDataBaseResultHelper().GetDataTableByQuery(query);
                if (dt != null && dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {

                        for (int j = 0; j < dt.Columns.Count; j++)
                        {
                            _configData._headerData.AssignKeyValue(dt.Columns[j].ColumnName, dt.Rows[i][dt.Columns[j]]);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Old values come from _rowData and new values from the header, so the history records the
        /// row's rates from before this save.
        /// </summary>
        private void BarcodeRatesUpdationProcess()
        {
            decimal mrp = _configData._headerData.GetDecimalTValue(FCols.MRP.ToString());
            decimal rsp = _configData._headerData.GetDecimalTValue(CYRARELColNames.HRSP.ToString());
            var barcodeId = Convert.ToInt64(_rowData[FCols.BarcodeId.ToString()]);
            var bId = Convert.ToInt64(_rowData[FCols.BId.ToString()]);
            var oldRSP = Convert.ToDecimal(_rowData[FCols.RSP.ToString()]);
            var oldMRP = Convert.ToDecimal(_rowData[FCols.MRP.ToString()]);

            StringBuilder sb = new StringBuilder();
            // The statements run in this order inside one batch: the rate update, the
            // edited-barcode master insert, then the history insert.
            sb.AppendLine(BarcodeRatesUpdation(barcodeId.ToString(), bId, mrp, rsp));
            sb.AppendLine(_cyrarelHelper.InsertEditedBarcodeMstQuery(barcodeId.ToString()));
            sb.AppendLine(BarcodeRatesUpdateHistory(barcodeId, bId, oldRSP,oldMRP));

            var res = new BelveLin.Helpers.GetDataBaseResultHelper().GetResultFromDB(sb.ToString());
            // An empty result is taken as success; any other result leaves the row unchanged in
            // memory and the window open.
            if (string.IsNullOrEmpty(res))
            {
                _msgh.MessageBox(MessageType.Okay, "Barcode Rates updated successfully.");
                // Update _rowData with the new MRP and RSP values
                if (mrp > 0)
                {
                    // The new MRP goes into the row's MRP column and the new RSP into its RSP
                    // column. The reads above take the old values from these same columns, so
                    // the next edit of this row records these values as its old ones.
                    _rowData[FCols.MRP.ToString()] = mrp;
                }
                // A new value of zero or less is still written by the update statement but leaves
                // the row's in-memory value as it was.
                if (rsp > 0)
                {
                    _rowData[FCols.RSP.ToString()] = rsp;
                }

                cwin.Close();
            }

        }


        /// <summary>
        /// Multi-row constructor: each row of the table must hold BarcodeId, BId, RSP and MRP
        /// columns.
        /// </summary>
        public CYRARELBarcodesRatesUpdationUC(DataTable source)
        {
            _source = source;
            _dh = new FusilTransDesigner(this);
            mainGrid = new CustomGrid();
            // true puts a text label in the first header slot instead of the barcode field, since
            // several barcodes are edited at once.
            _configData = GetBarcodeRatesUpdationCols(true);
            mainGrid = _dh.GetHeaderDesignProcess(_configData);

            string barcodeId =  string.Empty;
            // Builds the id list for the IN clause; rows with BarcodeId 12, 15 and 20 give
            // "12,15,20", and a value that fails to parse adds 0.
            for (int i = 0;i<_source.Rows.Count;i++)
            {
                long rowBarcodeId = 0L;
                long.TryParse(_source.Rows[i][FCols.BarcodeId.ToString()].ToString(), out rowBarcodeId);
                // True only for the last row, so no comma follows the final id.
                if(_source.Rows.Count <= i + 1)
                {
                    barcodeId += rowBarcodeId.ToString();
                }
                else
                {
                    barcodeId += rowBarcodeId.ToString() + ",";
                }    
            }    
            //Grid DataBinding
            GetBodyDataSourceByBarcodeId(barcodeId);
            AssignBarcodeRatesToBarcodIdWindow(barcodeId);
            cwin = new CustomWindow(mainGrid, "Update", "Close", "Barcode Rates Updation", false);
            cwin.Height = 500d;
            cwin.Width = 500d;
            cwin._ButtonOkClickEvent += cwin__ButtonOkClickEvent1; ;
            cwin.ShowDialog();
        }

        /// <summary>
        /// Update handler for the multi-row dialog: the one MRP and RSP in the header are applied
        /// to every row, each with its own BarcodeId and BId, and all statements are sent in a
        /// single call.
        /// </summary>
        private void cwin__ButtonOkClickEvent1(object sender, RoutedEventArgs e)
        {
            if (new FusilTransValidationHelper().HeaderValidation(_configData, _configData._headerData))
            {
                decimal mrp = _configData._headerData.GetDecimalTValue(FCols.MRP.ToString());
                decimal rsp = _configData._headerData.GetDecimalTValue(CYRARELColNames.HRSP.ToString());
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < _source.Rows.Count; i++)
                {
                    var barcodeId = _source.Rows[i][FCols.BarcodeId.ToString()].ToString();
                    var bId = _source.Rows[i][FCols.BId.ToString()].ToString();
                    // Every row must carry RSP and MRP values that convert to decimal. Otherwise
                    // Convert throws before anything is saved.
                    var oldRSP = Convert.ToDecimal(_source.Rows[i][FCols.RSP.ToString()].ToString());
                    var oldMRP = Convert.ToDecimal(_source.Rows[i][FCols.MRP.ToString()].ToString());
                    // id holds the parsed BId and bid the parsed BarcodeId; text that fails to
                    // parse gives 0.
                    var id = 0L; long.TryParse(bId, out id);
                    var bid = 0L; long.TryParse(barcodeId, out bid);
                    sb.AppendLine(BarcodeRatesUpdation(bid.ToString(), id, mrp, rsp));
                    sb.AppendLine(_cyrarelHelper.InsertEditedBarcodeMstQuery(bid.ToString()));
                    sb.AppendLine(BarcodeRatesUpdateHistory(bid, id, oldRSP, oldMRP));
                }
                var res = new BelveLin.Helpers.GetDataBaseResultHelper().GetResultFromDB(sb.ToString());
                if (string.IsNullOrEmpty(res))
                {
                    _msgh.MessageBox(MessageType.Okay, "Barcode Rates updated successfully.");
                    for (int i = 0; i < _source.Rows.Count; i++)
                    {
                        if (_rowData != null)
                        {
                            if (mrp > 0)
                            {
                                // Writes back into the caller's table by literal column name, so
                                // the caller sees the new rates once the dialog closes.
                                _source.Rows[i]["MRP"] = mrp;
                            }
                            if (rsp > 0)
                            {
                                _source.Rows[i]["RSP"] = rsp;
                            }
                        }
                    }
                    cwin.Close();
                }
            }


        }

        /// <summary>
        /// Updates the one FBRates row for this barcode at this branch; ("101", 3, 120.00m, 99.50m)
        /// gives "Update dbo.FBRates set MRP =120.00, RSP =99.50 where BarcodeId =101 and BID =3".
        /// </summary>
        private string BarcodeRatesUpdation(string barcodeId, long bId, decimal mrp, decimal rsp)
        {
            //Query
            return $"Update dbo.FBRates set MRP ={mrp}, RSP ={rsp} where BarcodeId ={barcodeId} and BID ={bId}";
        }
        /// <summary>
        /// Builds an MRPorRSPUpdate element with one RSP entry and one MRP entry, each holding the
        /// old value passed in and the new value read again from the header. The header has not
        /// changed since the update statement read it, so both statements carry the same new
        /// values.
        /// </summary>
        private string BarcodeRatesUpdateHistory(long barcodeId, long bId, decimal oldRSP, decimal oldMRP)
        {
            var xele = new XElement("MRPorRSPUpdate");

            xele.Add(new CYRARELTransHelper().PrepareEditMstXelement("RSP", oldRSP.ToString(), _configData._headerData.GetDecimalTValue(CYRARELColNames.HRSP.ToString()).ToString()));
            xele.Add(new CYRARELTransHelper().PrepareEditMstXelement("MRP", oldMRP.ToString(), _configData._headerData.GetDecimalTValue(FCols.MRP.ToString()).ToString()));

            return new CYRARELTransHelper().InsertEditBarcodeHistoryQuery(barcodeId, bId, xele.ToString(), "MRP or RSPUpdate");
        }

        /// <summary>
        /// Only header columns, whose address starts with H, are handled here; body edits go
        /// straight to the base class.
        /// </summary>
        public override int LostKeyboardFocus(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null && columnData.Address.StartsWith("H"))
            {
                var bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                switch (columnData.ColumnName)
                {
                    // The discount rate changed, so the discount amount is recomputed from the
                    // current RSP and the new rate.
                    case "HRSPDiscRate":
                        var discValue = _cyrarelHelper.RSPDiscCalculation(_configData._headerData.GetDecimalTValue(CYRARELColNames.HRSP.ToString()), _configData._headerData.GetDecimalTValue(CYRARELColNames.HRSPDiscRate.ToString()));
                        _configData._headerData.AssignKeyValue(CYRARELColNames.HRSPDisc.ToString(), discValue);
                        break;
                    // An RSP above a positive MRP is reset to zero, after which the discount is
                    // recomputed from it; MRP 100 with RSP 120 gives RSP 0. An MRP of zero turns
                    // the check off.
                    case "HRSP":
                        if (_configData._headerData.GetDecimalTValue(FCols.MRP.ToString()) > decimal.Zero)
                        {
                            if (_configData._headerData.GetDecimalTValue(CYRARELColNames.HRSP.ToString()) > _configData._headerData.GetDecimalTValue(FCols.MRP.ToString()))
                            {
                                _configData._headerData.AssignKeyValue(CYRARELColNames.HRSP.ToString(), decimal.Zero);
                            }
                        }
                        var value = _cyrarelHelper.RSPDiscCalculation(_configData._headerData.GetDecimalTValue(CYRARELColNames.HRSP.ToString()), _configData._headerData.GetDecimalTValue(CYRARELColNames.HRSPDiscRate.ToString()));
                        _configData._headerData.AssignKeyValue(CYRARELColNames.HRSPDisc.ToString(), value);
                        break;
                    // The discount amount changed, so the rate is derived from the amount and RSP;
                    // when the rate comes back zero the amount is cleared too, so the pair never
                    // holds an amount without a rate.
                    case "HRSPDisc":
                        var discRateValue = _cyrarelHelper.RSPDiscRateCalculation(_configData._headerData.GetDecimalTValue(CYRARELColNames.HRSPDisc.ToString()), _configData._headerData.GetDecimalTValue(CYRARELColNames.HRSP.ToString()));
                        _configData._headerData.AssignKeyValue(CYRARELColNames.HRSPDiscRate.ToString(), discRateValue);
                        if (discRateValue == decimal.Zero) { _configData._headerData.AssignKeyValue(CYRARELColNames.HRSPDisc.ToString(), decimal.Zero); }
                        break;
                }
            }
            // The base handler runs after the header fields are adjusted, for header and body
            // columns alike.
            return base.LostKeyboardFocus(sender, columnData, rowData);
        }

        /// <summary>
        /// Header positions come from the count of columns already added, giving 0 to 3, while body
        /// positions start at 1 through ++value. isMultipe puts the barcode field first for a
        /// single row and a text label first for a table.
        /// </summary>
        private FTransFeaturesData GetBarcodeRatesUpdationCols(bool isMultipe)
        {
            FTransFeaturesData _config = new FTransFeaturesData();

            _config.DesignList.Add(new TransConfigDesignData { Row = 0, RowHeight = 60 });
            _config.DesignList.Add(new TransConfigDesignData { Row = 1, RowHeight = 40 });

            //Header Columns
            HFD hfd = new HFD();
            hfd.GBName = "Barcode Rates Updation";
            hfd.address = FTabs.H0.ToString();
            hfd.RowDefinitions = 0;
            if (!isMultipe)
            {
                _config.HeaderColsList.Add(new CYRARELBarcodes(_config.HeaderColsList.Count(), hfd.address, true, true).colData);
            }
            else
            {
                _config.HeaderColsList.Add(GetLabel(_config.HeaderColsList.Count(), hfd.address));
            }
            _config.HeaderColsList.Add(new RGFHMRP(_config.HeaderColsList.Count(), hfd.address).colData);
            _config.HeaderColsList.Add(new RGFHRSP(_config.HeaderColsList.Count(), hfd.address).colData);
            _config.HeaderColsList.Add(new RGFPCost(_config.HeaderColsList.Count(), hfd.address, false, true).colData);

            _config.HfdList.Add(hfd);


            //Body Columns
            BFD bfd = new BFD(1);
            bfd.TabName = "Barcode Rates";
            bfd.address = FTabs.B1.ToString();
            bfd.RowDefinitions = 1;
            int value = 0;
            bfd.bodyColsList.Add(new CYRARELBarcodes(++value, bfd.address, true, false).colData);
            bfd.bodyColsList.Add(new RGFMRP(++value, bfd.address, true).colData); ;
            bfd.bodyColsList.Add(new RGFRSP(++value, bfd.address, true, false).colData); ;
            _config.BfdList.Add(bfd);

            return _config;
        }
        /// <summary>
        /// A read-only text entry of Text data type, 350 by 50, shown in place of the barcode field
        /// when several rows are edited.
        /// </summary>
        public TransColumnPropertiesData GetLabel(int position, string address)
        {
            TransColumnPropertiesData _colData = new TransColumnPropertiesData
            {
                ColumnName = "Text",
                Caption = "Rates updation access on the given Source of Report.",
                DataType = FDataTypes.Text.ToString(),
                Position = position,
                Address = address,
                Width = 350,
                Height = 50
            };
            return _colData;
        }
        /// <summary>
        /// When the new sub-window configuration is accepted, the window closes and a fresh
        /// single-row dialog opens on the same _rowData so the new layout takes effect; its
        /// constructor blocks until that dialog closes.
        /// </summary>
        public void GetConfigData(object sender)
        {
            if (new FConfigHelper().AssignSubWindowConfiguration(Convert.ToInt32(FOtherTabs.BarcodeRatesUpdation), FOtherTabs.BarcodeRatesUpdation.ToString(), _configData, this))
            {
                cwin.Close();
                new CYRARELBarcodesRatesUpdationUC(_rowData);
            }
        }

        public override FTransFeaturesData GetTransConfigBtnClick(object sender)
        {
            // Both the configuration button and restore start from the single-row layout.
            return GetBarcodeRatesUpdationCols(false);
        }
        /// <summary>
        /// Unlike the configuration button, restore also fills any zero window height or width with
        /// 500.
        /// </summary>
        public override FTransFeaturesData GetTransConfigRestoreClick(object sender)
        {
            var configData = GetBarcodeRatesUpdationCols(false);
            configData = SetWindowHeightWidth(configData);
            return configData;
        }
    }
}
