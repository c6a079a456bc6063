/*
 * Shows a modal dialog for editing the RSP discount rate and discount amount of one or more
 * barcodes, then saves them to the FBRates table. One constructor takes a single grid row and the
 * other takes a table of rows. Each builds the header and body column layout, loads body rows and
 * header values from the database for the barcode ids, and shows a window whose Update button runs
 * the matching save method. While the dialog is open, leaving a header field recomputes its
 * partner, and the Fill and DiscFill buttons push header values into editable body rows. On save,
 * three SQL statements are built per body row and run as one batch; on success the caller's rows
 * receive the first body row's values and the window closes.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.CustomControls;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;

namespace WelroLor.Transactions
{
    /// <summary>
    /// Implements IFSubWindowConfig so the configuration framework can call GetConfigData back on
    /// this dialog.
    /// </summary>
    public class CYRARELBarcodesRSPDicRatesUpdationUC : FI_TransDesigner.Helpers.LandevelBaseTrans, CalroVio.Enums.IFSubWindowConfig
    {
        /// <summary>
        /// Turns _configData into the header grid; it is created before the layout is built because
        /// GetHeaderDesignProcess needs it.
        /// </summary>
        private LandevelTransDesigner _dh;
        public FI_MessageLib.Default.CustomWindow cwin;
        private CYRARELTransHelper _cyrarelHelper;
        private CustomGrid mainGrid;
        /// <summary>
        /// Set only by the single-row constructor; the multi-row constructor sets _source instead.
        /// </summary>
        private DataRow _rowData;
        private DataTable _source;
        private PrepareQueryHelper _pqh;
        private FI_MessageLib.Helper.MSGHelper _msgh;
        private FIDevExpHelper _dexph;

        /// <summary>
        /// The steps run in a fixed order: build the layout, build the grid from it, load the body
        /// and header data, then show the window. ShowDialog blocks, so the constructor does not
        /// return until the window is closed.
        /// </summary>
        public CYRARELBarcodesRSPDicRatesUpdationUC(DataRow rowData)
        {
            _rowData = rowData;
            _dh = new LandevelTransDesigner(this);
            mainGrid = new CustomGrid();
            // Passing false for the multiple flag puts a barcode field, not a text label, at the
            // start of the header. The read-only flag is taken from the caller's row.
            _configData = GetBarcodesRSPDicRatesCols(false, Convert.ToBoolean(_rowData[FCols.IS_READONLY.ToString()]));          
            // Overlays the saved screen configuration for the current user's role onto the default
            // layout, so it must run before the grid is built from _configData.
            this._configData = new FApplyScreenConfigHelper().ApplyConfiguration(Convert.ToInt32(FOtherTabs.RSP_DISC_UPDATE), LoginUserSession._userConfigRoleId, this._configData);
            this.mainGrid = this._dh.GetHeaderDesignProcess(_configData);
            // The single id is passed on as a string and becomes a one-item IN list in both load
            // queries.
            long barcodeId = Convert.ToInt64(_rowData[FCols.BARCODE_ID.ToString()]);
            //GetBodyDataSource 
            GetBodyDataSource(barcodeId.ToString());
            // Header values are loaded after the body, into _configData._headerData, which the
            // header grid built above displays.
            AssignbarcodeDiscRatesToWindow(barcodeId.ToString());
            // Unlike the multi-row constructor, this one passes itself to the window.
            this.cwin = new FI_MessageLib.Default.CustomWindow(this.mainGrid, "Update", "Close", "Barcode RSP DiscRates Updation", false, this);
            this.cwin.Height = 500;
            this.cwin.Width = 450;
            // The handler must be attached before ShowDialog, because ShowDialog does not return
            // until the window closes.
            this.cwin._ButtonOkClickEvent += new FI_MessageLib.Default.CustomWindow.ButtonOkRoutedEventHandler(cwin__ButtonOkClickEvent);
            this.cwin.ShowDialog();
        }

        /// <summary>
        /// Replaces only a zero height or width with the 500 by 450 default and keeps any other
        /// value. For example, height 0 and width 600 become 500 and 600.
        /// </summary>
        private FTransFeaturesData SetWindowHeightWidth(FTransFeaturesData configdata)
        {
            if (configdata.WindowHeight == 0)
            {
                configdata.WindowHeight = 500;
            }
            if (configdata.WindowWidth == 0)
            {
                configdata.WindowWidth = 450;
            }
            return configdata;
        }

        /// <summary>
        /// barcodeId may be one id or a comma-separated list. An empty string skips loading, which
        /// leaves the body empty.
        /// </summary>
        private void GetBodyDataSource(string barcodeId)
        {
            if (!string.IsNullOrEmpty(barcodeId))
            {
                // source of table  is not bfd table. so create some sort of bfd table  from select query and construct simple datatable
                BFD _bfd = new LandevelDesignerHelper().GetBFD(FTabs.B1.ToString(), this._configData);
                // Joins the rates rows to the barcode master to get the barcode text. Every
                // FBRates row of a listed barcode becomes its own body row, so a barcode with two
                // rate rows shows twice.
                string query = " select b.Barcode as Barcodes,a.BarcodeId,BId,RSP, RSPDiscRate,RSPDisc,\r\n" +
                               "PRate,PCost,b.DNADisc from dbo.FBRates a\r\n" +
                               " join dbo.FBarcodeMst b on a.BarcodeId = b.BarcodeId where a.BarcodeId in (" + barcodeId + ")";
                DataTable source = new GetDataBaseResultHelper().GetDataTableByQuery(query);
                // A null or empty result adds no rows.
                if (source != null && source.Rows.Count > 0)
                {
                    for (int index = 0; index < source.Rows.Count; index++)
                    {
                        // Each result row starts from a fresh dictionary holding default values
                        // for every body column of the B1 tab.
                        FTransDynamicData transdata = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(this._dexph.GetBodyDict(_bfd)));
                        for (int cIndex = 0; cIndex < source.Columns.Count; cIndex++)
                        {
                            // Column names from the query are used as keys directly, so the query
                            // aliases must match the body column names.
                            transdata.AssignKeyValue(source.Columns[cIndex].ColumnName, source.Rows[index][source.Columns[cIndex]]);
                            // The save methods later read GetEditTValue for the rate and amount as
                            // the old values written to history, so this records the loaded values
                            // as that baseline.
                            transdata.AssignEditTValue(source.Columns[cIndex].ColumnName);
                        }
                       this._dexph.AddItemsToSource(_bfd, transdata);
                    }
                }
            }
        }

        /// <summary>
        /// Acts only on header controls, whose address starts with H, and always hands control on
        /// to the base class afterwards.
        /// </summary>
        public override int ButtonProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null && columnData.Address.StartsWith("H"))
            {
                BFD _bfd = this._fdh.GetBFD(FTabs.B1.ToString(), this._configData);
                // The Fill button spreads the header rate and DiscFill spreads the header amount.
                // Any other header button does nothing here.
                switch (columnData.ColumnName)
                {
                    case "Fill":
                        {
                            this.BarcodeRSPDiscFillProcess(_bfd);
                        }
                        break;
                    case "DiscFill":
                        {
                            this.BarcodeRSPDiscRateFillProcess(_bfd);
                        }
                        break;
                    default:
                        break;
                }
            }
            return base.ButtonProcess(sender, columnData, rowData);

        }

        /// <summary>
        /// Fill button: copies the header rate to every editable body row and works out each row's
        /// amount from its RSP.
        /// </summary>
        private void BarcodeRSPDiscFillProcess(BFD bfd)
        {
            // Rows flagged IS_READONLY are filtered out and keep their values. Every other row
            // gets this rate, and then its amount is calculated from its own RSP.
            decimal salesDiscRate = this._configData._headerData.GetDecimalTValue(CYRARELColNames.HRSPDiscRate.ToString());
            List<FTransDynamicData> list = new List<FTransDynamicData>(from x in _dexph.GetBodyDataSource(bfd)
                                                                                                   where !x.
                                                                                                   GetBooleanTValue(FCols.
                                                                                                   IS_READONLY.ToString())
                                                                                                       select x);
            for (int index = 0; index < list.Count; index++)
            {
                list[index].AssignKeyValue(CYRARELColNames.RSPDiscRate.ToString(), salesDiscRate);
                decimal discrate = this._cyrarelHelper.RSPDiscCalculation(list[index].GetDecimalTValue(FCols.RSP.ToString()),
                                                          list[index].GetDecimalTValue(CYRARELColNames.RSPDiscRate.ToString()));                
                list[index].AssignKeyValue(CYRARELColNames.RSPDisc.ToString(), discrate);
                // A zero header rate always leaves a zero amount, whatever RSPDiscCalculation
                // returned.
                if (salesDiscRate == decimal.Zero)
                {
                    list[index].AssignKeyValue(CYRARELColNames.RSPDisc.ToString(), decimal.Zero);
                }
            }
        }

        /// <summary>
        /// DiscFill button: copies the header amount to every editable body row and works out each
        /// row's rate from its RSP.
        /// </summary>
        private void BarcodeRSPDiscRateFillProcess(BFD bfd)
        {
            // Mirrors the Fill process the other way round: the same amount goes to every editable
            // row, and each row's rate then depends on that row's RSP.
            decimal salesdisc = this._configData._headerData.GetDecimalTValue(CYRARELColNames.HRSPDisc.ToString());
            List<FTransDynamicData> list = new List<FTransDynamicData>(from x in _dexph.GetBodyDataSource(bfd)
                                                                                                   where !x.
                                                                                                   GetBooleanTValue(FCols.
                                                                                                   IS_READONLY.ToString())
                                                                                                       select x);
            for (int index = 0; index < list.Count; index++)
            {
                // The amount is written first, and the row's rate is then worked out from that
                // amount and the row's RSP.
                list[index].AssignKeyValue(CYRARELColNames.RSPDisc.ToString(), salesdisc);
                decimal discRate = this._cyrarelHelper.RSPDiscRateCalculation(list[index].GetDecimalTValue(CYRARELColNames.RSPDisc.ToString()),
                                                         list[index].GetDecimalTValue(FCols.RSP.ToString()));
                list[index].AssignKeyValue(CYRARELColNames.RSPDiscRate.ToString(), discRate);
            }
        }

        /// <summary>
        /// Keeps the header rate and amount in step with the header RSP when focus leaves either
        /// field. The base handler always runs afterwards.
        /// </summary>
        public override int LostKeyboardFocus(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null && columnData.Address.StartsWith("H"))
            {
                BFD _bfd = this._fdh.GetBFD(FTabs.B1.ToString(), this._configData);
                switch (columnData.ColumnName)
                {
                    case "HRSPDiscRate":
                        // A rate under 100 recalculates the amount. A rate of 100 or more is reset
                        // to zero and the amount is left as it was; for example, typing 120 turns
                        // the rate back to 0.
                        if (_configData._headerData.GetDecimalTValue(CYRARELColNames.HRSPDiscRate.ToString()) < 100)
                        {
                            decimal disc = this._cyrarelHelper.RSPDiscCalculation(this._configData._headerData.GetDecimalTValue(CYRARELColNames.HRSP.ToString()),
                                                                this._configData._headerData.GetDecimalTValue(CYRARELColNames.HRSPDiscRate.ToString()));
                            this._configData._headerData.AssignKeyValue(CYRARELColNames.HRSPDisc.ToString(), disc);
                        }
                        else
                        {
                            this._configData._headerData.AssignKeyValue(CYRARELColNames.HRSPDiscRate.ToString(), decimal.Zero);
                        }
                        break;
                    case "HRSPDisc":
                        // The amount has no upper bound check; the rate is always recomputed from
                        // it and HRSP.
                        decimal salesDiscRate = this._cyrarelHelper.RSPDiscRateCalculation(this._configData._headerData.GetDecimalTValue(CYRARELColNames.HRSPDisc.ToString()),
                            this._configData._headerData.GetDecimalTValue(CYRARELColNames.HRSP.ToString()));
                        this._configData._headerData.AssignKeyValue(CYRARELColNames.HRSPDiscRate.ToString(), salesDiscRate);
                        break;
                    default:
                        break;
                }
            }
            return base.LostKeyboardFocus(sender, columnData, rowData);
        }

        /// <summary>
        /// Update handler for the single-row dialog. It saves only when header validation passes;
        /// otherwise the window stays open.
        /// </summary>
        private void cwin__ButtonOkClickEvent(object sender, RoutedEventArgs e)
        {
            LandevelTransValidationHelper val = new LandevelTransValidationHelper();
            if (val.HeaderValidation(this._configData, _configData._headerData))
            {
                this.BarcodeRatesUpdationProcessForOneRow();
            }
        }

        /// <summary>
        /// top(1) reads at most one row, so the loop below runs at most once. With several ids, the
        /// header shows whichever matching row the database returns first.
        /// </summary>
        private void AssignbarcodeDiscRatesToWindow(string barcodeId)
        {
            if (!String.IsNullOrEmpty(barcodeId))
            {
                // The columns are aliased with an H prefix so they land on the matching header
                // field names.
                string query = " select top(1) b.Barcode as Barcodes,a.BarcodeId,RSPDiscRate as HRSPDiscRate,\r\n" +
                               "RSPDisc as HRSPDisc,RSP as HRSP,PRate as HPRate,PCost,b.DNADisc\r\n" +
                               "from dbo.FBRates a \r\n" +
                               "join dbo.FBarcodeMst b on a.BarcodeId = b.BarcodeId where a.BarcodeId in (" + barcodeId + ") ";
                DataTable source = new GetDataBaseResultHelper().GetDataTableByQuery(query);
                if (source != null && source.Rows.Count > 0)
                {
                    for (int index = 0; index < source.Rows.Count; index++)
                    {
                        for (int cIndex = 0; cIndex < source.Columns.Count; cIndex++)
                        {
                            // Every column of the row is copied into the header data by its column
                            // name.
                            this._configData._headerData.AssignKeyValue(source.Columns[cIndex].ColumnName, source.Rows[index][source.Columns[cIndex]]);
                        }
                        // The header has no RSP field, so the RSP its rate and amount are worked
                        // from is added to the header data here.
                        this._configData._headerData.AddMemberToDict(CYRARELColNames.HRSP.ToString(), FDataTypes.Decimal.ToString(), source.Rows[index]["HRSP"]);
                    }
                }
            }
        }

        /// <summary>
        /// Builds one batch of statements for all body rows and runs them in a single call.
        /// BarcodeId and Bid come from the caller's row, not from the body row, so each statement
        /// names the same barcode.
        /// </summary>
        private void BarcodeRatesUpdationProcessForOneRow()
        {
            BFD bfd = this._fdh.GetBFD(FTabs.B1.ToString(), this._configData);
            List<FTransDynamicData> dataSource = new List<FTransDynamicData>(_dexph.GetBodyDataSource(bfd));
            StringBuilder query = new StringBuilder();
            // The list is never null here, but an empty body skips the database call and leaves
            // the window open.
            if (dataSource != null && dataSource.Count > 0)
            {
                for (int index = 0; index < dataSource.Count; index++)
                {
                    decimal RSPDiscRate = dataSource[index].GetDecimalTValue(CYRARELColNames.RSPDiscRate.ToString());
                    decimal RSPDisc = dataSource[index].
                                      GetDecimalTValue(CYRARELColNames.RSPDisc.ToString());
                    string OldRSPDiscRate = dataSource[index].GetEditTValue(CYRARELColNames.RSPDiscRate.ToString()).ToString();
                    string OldRSPDisc = dataSource[index].GetEditTValue(CYRARELColNames.RSPDisc.ToString()).ToString();
                    Dictionary<string, object> changeValueDict = new Dictionary<string, object>();
                    long BarcodeId = Convert.ToInt64(_rowData[FCols.BARCODE_ID.ToString()]);
                    long Bid = Convert.ToInt64(_rowData[FCols.BID.ToString()]);
                    // update  query
                    changeValueDict.Add(CYRARELColNames.RSPDiscRate.ToString(), RSPDiscRate);
                    changeValueDict.Add(CYRARELColNames.RSPDisc.ToString(), RSPDisc);
                    // The WHERE clause filters only on BarcodeId, so the new values apply to every
                    // FBRates row of that barcode.
                    query.AppendLine(this._pqh.PrepareUpdateQuery(FTables.FBRates.ToString(), changeValueDict,
                                     "where BarcodeId = "+ BarcodeId));
                    // Each body row adds three statements in this order: the rates update, the
                    // edited-barcode master insert, and the history insert.
                    query.AppendLine(this._cyrarelHelper.InsertEditedBarcodeMstQuery(BarcodeId.ToString()));
                    query.AppendLine(this.BarcodeDiscRateUpdateHistory(BarcodeId, Bid, OldRSPDiscRate, OldRSPDisc, RSPDiscRate, RSPDisc));
                }
                // An empty result counts as success. Any other result leaves the window open with
                // no message.
                string result = new GetDataBaseResultHelper().GetResultFromDB(query.ToString());
                if (string.IsNullOrEmpty(result))
                {
                    this._msgh.MessageBox(MessageType.INFORMATION, "Barcode RSP Disc Rates updated successfully.");
                    // Copies the first body row's rate and amount back into the caller's row, so
                    // the calling grid shows the new values without reloading.
                    this._rowData[CYRARELColNames.TokenAmt.ToString()] = dataSource[0].GetDecimalTValue(CYRARELColNames.RSPDiscRate.ToString());
                    this._rowData[CYRARELColNames.TokenRate.ToString()] = dataSource[0].GetDecimalTValue(CYRARELColNames.RSPDisc.ToString());
                    this.cwin.Close();
                }
            }
        }

        /// <summary>
        /// Wraps old and new values for both the rate and the amount in a single RSPDiscRateUpdate
        /// element. The history insert query receives that element as a string, tagged with the
        /// "RSP Disc Rate Update" label.
        /// </summary>
        private string BarcodeDiscRateUpdateHistory(long barcodeId, long bId, string oldRSPDiscRate, string oldRSPDisc,
                                                    decimal newRSPDiscRate, decimal newRSPDisc)
        {
            XElement editIds = new XElement("RSPDiscRateUpdate");
            editIds.Add(this._cyrarelHelper.PrepareEditMstXelement(CYRARELColNames.RSPDiscRate.ToString(),
                        oldRSPDiscRate, newRSPDiscRate.ToString()));
            editIds.Add(this._cyrarelHelper.PrepareEditMstXelement(CYRARELColNames.RSPDisc.ToString(),
                        oldRSPDisc, newRSPDisc.ToString()));
           return this._cyrarelHelper.InsertEditBarcodeHistoryQuery(barcodeId, bId, editIds.ToString(), "RSP Disc Rate Update");
        }

        /// <summary>
        /// Multi-row constructor. The header shows a text label instead of a barcode field and is
        /// never read-only. The saved role configuration is not applied, so the default layout is
        /// used as built.
        /// </summary>
        public CYRARELBarcodesRSPDicRatesUpdationUC(DataTable source)
        {
            this._source = source;
            _dh = new LandevelTransDesigner(this);
            mainGrid = new CustomGrid();
            _configData = GetBarcodesRSPDicRatesCols(true, false);
            this.mainGrid = this._dh.GetHeaderDesignProcess(_configData);
            string barcodeId = string.Empty;
            // Joins the barcode ids into a comma list with no trailing comma. For example, rows
            // with ids 5, 7 and 9 give "5,7,9". An empty table gives an empty string, and then
            // nothing is loaded.
            for (int index = 0; index < this._source.Rows.Count; index++)
            {
                // True only for the last row, because index + 1 then equals the row count.
                if (this._source.Rows.Count <= index + 1)
                {
                    barcodeId = barcodeId + this._source.Rows[index][FCols.BARCODE_ID.ToString()];
                }
                else
                {
                    barcodeId = barcodeId + this._source.Rows[index][FCols.BARCODE_ID.ToString()] + ",";
                }
            }
            //GetBodyDataSource 
            GetBodyDataSource(barcodeId);
            AssignbarcodeDiscRatesToWindow(barcodeId);
            // No owner is passed here, and the window is wider than the single-row one.
            this.cwin = new FI_MessageLib.Default.CustomWindow(this.mainGrid, "Update", "Close", "Barcode RSP DiscRates Updation", false);
            this.cwin.Height = 500;
            this.cwin.Width = 550;
            this.cwin._ButtonOkClickEvent += new FI_MessageLib.Default.CustomWindow.ButtonOkRoutedEventHandler(cwin__ButtonOkClickEvent1);
            this.cwin.ShowDialog();
        }

        /// <summary>
        /// Validation is done inside BarcodeRatesUpdationProcessForMultipleRows, not in this
        /// handler.
        /// </summary>
        private void cwin__ButtonOkClickEvent1(object sender, RoutedEventArgs e)
        {           
            this.BarcodeRatesUpdationProcessForMultipleRows();
        }

        /// <summary>
        /// Unlike the single-row save, each statement takes its BarcodeId and BID from its own body
        /// row, so each rates row is updated separately.
        /// </summary>
        private void BarcodeRatesUpdationProcessForMultipleRows()
        {
            LandevelTransValidationHelper val = new LandevelTransValidationHelper();
            if (val.HeaderValidation(this._configData, _configData._headerData))
            {
                BFD bfd = this._fdh.GetBFD(FTabs.B1.ToString(), this._configData);
                List<FTransDynamicData> dataSource = new List<FTransDynamicData>(_dexph.GetBodyDataSource(bfd));
                StringBuilder query = new StringBuilder();
                if (dataSource != null && dataSource.Count > 0)
                {
                    for (int index = 0; index < dataSource.Count; index++)
                    {
                        decimal RSPDiscRate = dataSource[index].GetDecimalTValue(CYRARELColNames.RSPDiscRate.ToString());
                        decimal RSPDisc = dataSource[index].
                                          GetDecimalTValue(CYRARELColNames.RSPDisc.ToString());
                        string OldRSPDiscRate = dataSource[index].GetEditTValue(CYRARELColNames.RSPDiscRate.ToString()).ToString();
                        string OldRSPDisc = dataSource[index].GetEditTValue(CYRARELColNames.RSPDisc.ToString()).ToString();
                        Dictionary<string, object> changeValueDict = new Dictionary<string, object>();
                        long BarcodeId = dataSource[index].GetLongTValue(FCols.BARCODE_ID.ToString());
                        // update  query
                        changeValueDict.Add(CYRARELColNames.RSPDiscRate.ToString(), RSPDiscRate);
                        changeValueDict.Add(CYRARELColNames.RSPDisc.ToString(), RSPDisc);
                        // The extra RSP > 0 condition means rates rows with no RSP are not
                        // changed. The history statement for that row is still added.
                        query.AppendLine(this._pqh.PrepareUpdateQuery(FTables.FBRates.ToString(), changeValueDict,
                                         "where BarcodeId = " + BarcodeId + " and BID = " + 
                                         dataSource[index].GetLongTValue(FCols.BID.ToString()) + " and RSP > 0"));
                        query.AppendLine(this._cyrarelHelper.InsertEditedBarcodeMstQuery(BarcodeId.ToString()));
                        query.AppendLine(this.BarcodeDiscRateUpdateHistory(BarcodeId, dataSource[index].GetLongTValue(FCols.BID.ToString()), OldRSPDiscRate, OldRSPDisc, RSPDiscRate, RSPDisc));
                    }
                    // An empty result counts as success. Otherwise the window stays open and
                    // _source is left unchanged.
                    string result = new GetDataBaseResultHelper().GetResultFromDB(query.ToString());
                    if (string.IsNullOrEmpty(result))
                    {
                        this._msgh.MessageBox(MessageType.INFORMATION, "Barcode RSP Disc Rates updated successfully.");
                        // Every row of the caller's table gets the first body row's values, not
                        // the values of its own barcode.
                        for (int index = 0; index < this._source.Rows.Count; index++)
                        {
                            this._source.Rows[index][CYRARELColNames.TokenAmt.ToString()] = dataSource[0].GetDecimalTValue(CYRARELColNames.RSPDiscRate.ToString());
                            this._source.Rows[index][CYRARELColNames.TokenRate.ToString()] = dataSource[0].GetDecimalTValue(CYRARELColNames.RSPDisc.ToString());
                        }
                        this.cwin.Close();
                    }
                }
            }
        }
        /// <summary>
        /// Builds the default layout: one header group and one body tab. The multiple flag picks a
        /// barcode field or a text label for the first header slot, and the read-only flag applies
        /// to the four rate and amount controls.
        /// </summary>
        private FTransFeaturesData GetBarcodesRSPDicRatesCols(bool isMultipe, bool isReadonly)
        {
            FTransFeaturesData CYRARELBarDiscCols = new FTransFeaturesData(0);
            CYRARELBarDiscCols.DesignList.Add(new TransConfigDesignData { Row = 0, RowHeight = 60 });
            CYRARELBarDiscCols.DesignList.Add(new TransConfigDesignData { Row = 1, RowHeight = 40 });
            //BFD source must be same as Hfd datasource order.
            HFD hfd = new HFD(0);
            hfd.GBName = "Barcode Rates Updation";
            hfd.address = FTabs.H0.ToString();
            hfd.RowDefinitions = 0;
            if (!isMultipe)
            {
                // Each header column takes the current list count as its position, so header
                // positions follow the order in which the columns are added.
                CYRARELBarDiscCols.HeaderColsList.Add(new CYRARELBarcodes(CYRARELBarDiscCols.HeaderColsList.Count(), hfd.address, true,
                                                                           true).colData);
            }
            else
            {
                CYRARELBarDiscCols.HeaderColsList.Add(this.GetLabel(CYRARELBarDiscCols.HeaderColsList.Count(), hfd.address));
            }
            CYRARELBarDiscCols.HeaderColsList.Add(new RGFHRGFRSPDiscRate(CYRARELBarDiscCols.HeaderColsList.Count(), hfd.address,
                                                                     isReadonly).colData);
            CYRARELBarDiscCols.HeaderColsList.Add(new RGFRSPDiscRateFill(CYRARELBarDiscCols.HeaderColsList.Count(), hfd.address,
                                                                     isReadonly).colData);
            CYRARELBarDiscCols.HeaderColsList.Add(new RGFHRSPDisc(CYRARELBarDiscCols.HeaderColsList.Count(), hfd.address,
                                                              isReadonly).colData);
            CYRARELBarDiscCols.HeaderColsList.Add(new RGFRSPDiscFill(CYRARELBarDiscCols.HeaderColsList.Count(), hfd.address,
                                                                 isReadonly).colData);
            CYRARELBarDiscCols.HfdList.Add(hfd);
            BFD Basebfd = new BFD(1);
            Basebfd.TabName = "Barcode Rates";
            Basebfd.address = FTabs.B1.ToString();
            Basebfd.RowDefinitions = 1;

            //We have to follow the hfd datasource order.
            int index = 0;
            // index += 1 evaluates to the new value, so body positions run from 1 for the barcode
            // column to 7 for DNADisc.
            Basebfd.bodyColsList.Add(new CYRARELBarcodes(index += 1, Basebfd.address, true, false).colData);
            Basebfd.bodyColsList.Add(new RGFRSP(index += 1, Basebfd.address, true, false).colData);
            Basebfd.bodyColsList.Add(new RGFRSPDiscRate(index += 1, Basebfd.address, true).colData);
            Basebfd.bodyColsList.Add(new RGFRSPDisc(index += 1, Basebfd.address, true).colData);
            Basebfd.bodyColsList.Add(new CYRARELBarcodeId(index += 1, Basebfd.address, true).colData);
            Basebfd.bodyColsList.Add(new FIBId(index += 1, Basebfd.address).colData);
            Basebfd.bodyColsList.Add(new RGFRGFDNADisc(index += 1, Basebfd.address).colData);
            CYRARELBarDiscCols.BfdList.Add(Basebfd);
            return CYRARELBarDiscCols;
        }

        /// <summary>
        /// Static text shown in the multi-row header in place of the barcode field. Its width and
        /// height are fixed here rather than taken from the configuration.
        /// </summary>
        public TransColumnPropertiesData GetLabel(int position, string address)
        {
            TransColumnPropertiesData objFCommonEmpty = new TransColumnPropertiesData
            {
                ColumnName = "Text",
                Caption = "Attributes updation access on the given Source of Report.",
                DataType = FDataTypes.STRING.ToString(),
                Position = position,
                Address = address,
                Width = 350,
                Height = 50,

            };
            return objFCommonEmpty;
        }

        /// <summary>
        /// Called through IFSubWindowConfig. When the configuration is saved, the window is closed
        /// and a new single-row dialog is opened for the same row, so the new configuration is
        /// applied by its constructor.
        /// </summary>
        public void GetConfigData(object sender)
        {
            FConfigHelper configh = new FConfigHelper();
            if (configh.AssignSubWindowConfiguration(Convert.ToInt32(FOtherTabs.RSP_DISC_UPDATE),
                                                    FOtherTabs.RSP_DISC_UPDATE.ToString(), this._configData, this))
            {
                this.cwin.Close();
                // This constructor also blocks in ShowDialog until the new window is closed.
                new CYRARELBarcodesRSPDicRatesUpdationUC(this._rowData);
            }
        }
        public override FTransFeaturesData GetTransConfigBtnClick(object sender)
        {
            // Gives the configuration screen the layout built with the multiple flag set, so the
            // header starts with the label, not the barcode field.
            return GetBarcodesRSPDicRatesCols(true, Convert.ToBoolean(_rowData[FCols.IS_READONLY.ToString()]));
        }

        public override FTransFeaturesData GetTransConfigRestoreClick(object sender)
        {
            // Same layout as the configuration button, with the default window size filled in for
            // a restore.
            FTransFeaturesData configdata = GetBarcodesRSPDicRatesCols(true, Convert.ToBoolean(_rowData[FCols.IS_READONLY.ToString()]));
            configdata = SetWindowHeightWidth(configdata);
            return configdata;
        }
    }
}
