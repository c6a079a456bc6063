/*
 * Shows a modal dialog for editing barcode rates and writes the edited rates back for one grid row
 * or for many rows at once. Each constructor builds a fixed column layout, turns it into a header
 * grid, and loads rates from dbo.FBRates. The body lists every stored rate row. The header is
 * prefilled from the latest rate row. The OK handler validates the header, builds update SQL
 * through ERPBarcodeAttUpdateHelper and runs it. After a successful run it copies the new values
 * back into the caller's DataRow or DataTable and closes the window.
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
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows;

namespace BelveRel.ERPTransactions
{
    public class ERPBarcodesRatesUpdationUC : FusilBaseTrans, IFSubWindowConfig
    {
        /// <summary>
        /// Designer that turns the configuration in _configData into the header grid shown in the
        /// window.
        /// </summary>
        FusilTransDesigner _dh;
        CustomGrid mainGrid;
        public CustomWindow cwin;
        /// <summary>
        /// Grid row edited in single-row mode; only the DataRow constructor assigns it, and its
        /// rate columns are overwritten after a successful update.
        /// </summary>
        DataRow _rowData;

        /// <summary>
        /// Single-row mode: the generated layout is first passed through ApplyConfiguration for the
        /// logged-in user's role, and only then designed into a grid. Both queries and the dialog
        /// depend on that order, because they read _configData. ShowDialog blocks until the window
        /// closes, so the constructor returns only after the update or cancel.
        /// </summary>
        public ERPBarcodesRatesUpdationUC(DataRow rowData)
        {
            _rowData = rowData;
            _dh = new FusilTransDesigner(this);
            mainGrid = new CustomGrid();
            _configData = GetBarcodeRatesUpdationCols(false);
            _configData = new FApplyScreenConfigHelper().ApplyConfiguration(Convert.ToInt32(FOtherTabs.BARCODE_RATES_UPDATION),
               FI_SessionLib.Constants.LoginUserSession._userConfigRoleId, _configData);
            mainGrid = _dh.GetHeaderDesignProcess(_configData);
            // The row's BarcodeId is parsed as a long and passed on as text, so a non-numeric
            // value throws here before any query runs.
            long barcodeId = Convert.ToInt64(_rowData[FCols.BarcodeId.ToString()]);
            GetBodyDataSource(barcodeId.ToString());
            AssignBarcodeRatesToWindow(barcodeId.ToString());
            // Unlike the multi-row constructor, this window receives this instance, which appears
            // to tie it to the IFSubWindowConfig handlers such as GetConfigData.
            cwin = new CustomWindow(mainGrid, "Update", "Close", "Barcode Rates Updation", false, this);
            cwin.Height = 500;
            cwin.Width = 500;
            cwin._ButtonOkClickEvent += cwin__ButtonOkClickEvent;
            cwin.ShowDialog();
        }

        /// <summary>
        /// Fills in a 500 default only for a dimension that is still zero; any configured size is
        /// kept, and the same object is returned.
        /// </summary>
        private FTransFeaturesData SetWindowHeightWidth(FTransFeaturesData configdata)
        {
            if (configdata.WindowHeight == 0)
            {
                configdata.WindowHeight = 500;
            }
            if (configdata.WindowWidth == 0)
            {
                configdata.WindowWidth = 500;
            }
            return configdata;
        }

        /// <summary>
        /// Keeps only the comma-separated tokens that parse as long and rewrites each in canonical
        /// form before they go into an SQL IN list; for example " 12, abc,007," becomes "12,7".
        /// Null, empty or all-invalid input yields an empty string, which callers treat as nothing
        /// to query.
        /// </summary>
        private static string ToIdList(string ids)
        {
            List<string> validIds = new List<string>();
            if (!string.IsNullOrEmpty(ids))
            {
                foreach (string id in ids.Split(','))
                {
                    long value;
                    if (long.TryParse(id.Trim(), out value))
                    {
                        validIds.Add(value.ToString());
                    }
                }
            }
            return string.Join(",", validIds);
        }

        /// <summary>
        /// Loads every FBRates row for the given barcodes into the Barcodes body tab, one dynamic
        /// row per result row. Each row starts from the body's default dictionary, and then every
        /// result column is copied by name. Result column names must therefore match the body
        /// column names in the config.
        /// </summary>
        private void GetBodyDataSource(string barcodeId)
        {
            barcodeId = ToIdList(barcodeId);
            if (!string.IsNullOrEmpty(barcodeId))
            {
                // Style 105 makes EFD a dd-mm-yyyy string, which matches the text column ERPEFDStr
                // used in the body layout.
                string query = " select dbo.GetBarcodeName(BarcodeId) as Barcodes,BarcodeId, CONVERT(VARCHAR(10), EFD, 105) AS EFD, MRP, RSP,RSPDiscRate,RSPDisc,PRate,PDiscRate,PDisc,PDiscPerQty,PCost from dbo.FBRates where BarcodeId in(" + barcodeId + ")";
                DataTable resultDataSource = new GetDataBaseResultHelper().GetDataTableByQuery(query);
                if (resultDataSource != null && resultDataSource.Rows.Count > 0)
                {
                    BFD bodyconfigdata = new FusilDesignerHelper().GetBFD(FTabs.Barcodes.ToString(),
                        _configData);
                    for (int k = 0; k < resultDataSource.Rows.Count; k++)
                    {
                        FTransDynamicData singleRow = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bodyconfigdata)));
                        for (int j = 0; j < resultDataSource.Columns.Count; j++)
                        {
                            singleRow.AssignKeyValue(resultDataSource.Columns[j].ColumnName, resultDataSource.Rows[k][resultDataSource.Columns[j]]);
                        }
                        _dexph.AddItemsToSource(bodyconfigdata, singleRow);
                    }
                }
            }
        }

        /// <summary>
        /// Single-row OK: nothing is written unless header validation passes, and the window stays
        /// open on failure.
        /// </summary>
        private void cwin__ButtonOkClickEvent(object sender, RoutedEventArgs e)
        {
            if (new FusilTransValidationHelper().HeaderValidation(_configData, _configData._headerData))
            {
                BarcodeRatesUpdationProcess();
            }
        }

        /// <summary>
        /// Prefills the header with the rate row that has the latest EFD among the given barcodes.
        /// top(1) means at most one row, so the loops run once or not at all. With no rate rows,
        /// the header keeps its defaults.
        /// </summary>
        private void AssignBarcodeRatesToWindow(string barcodeId)
        {
            barcodeId = ToIdList(barcodeId);
            if (!string.IsNullOrEmpty(barcodeId))
            {
                string query = " select top(1) dbo.GetBarcodeName(BarcodeId) as Barcodes,BarcodeId, CONVERT(VARCHAR(10), EFD, 105) AS EFD, MRP, RSP,RSPDiscRate,RSPDisc,PRate,PDiscRate,PDisc,PDiscPerQty,PCost from dbo.FBRates a where BarcodeId in(" + barcodeId + ") order by a.EFD desc";
                DataTable resultDataSource = new GetDataBaseResultHelper().GetDataTableByQuery(query);
                if (resultDataSource != null && resultDataSource.Rows.Count > 0)
                {
                    for (int k = 0; k < resultDataSource.Rows.Count; k++)
                    {
                        for (int j = 0; j < resultDataSource.Columns.Count; j++)
                        {
                            _configData._headerData.AssignKeyValue(resultDataSource.Columns[j].ColumnName, resultDataSource.Rows[k][resultDataSource.Columns[j]]);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads the edited header values and builds the update for this row's barcode, passing
        /// zeros for two of the helper's arguments. An empty result from GetResultFromDB counts as
        /// success; any returned text leaves the window open and the row unchanged.
        /// </summary>
        private void BarcodeRatesUpdationProcess()
        {
            DateTime dateTime = _configData._headerData.GetDateTimeTValue(ERPTransCols.EFD.ToString());
            // The yyyy-MM-dd text is what is later written into the row's TokenEFD column.
            string efd = dateTime.ToString("yyyy-MM-dd");
            decimal mrp = _configData._headerData.GetDecimalTValue(FCols.MRP.ToString());
            decimal rsp = _configData._headerData.GetDecimalTValue(FCols.RSP.ToString());
            decimal rspDiscRate = _configData._headerData.GetDecimalTValue(ERPTransCols.RSPDiscRate.ToString());
            decimal rspDisc = _configData._headerData.GetDecimalTValue(ERPTransCols.RSPDisc.ToString());
            long accountId = _configData._headerData.GetCMDTValue(FCols.AccountId.ToString()).Id;
            DateTime tdate = _configData._headerData.GetDateTimeTValue(FCols.TDate.ToString());
            long barcodeId = Convert.ToInt64(_rowData[FCols.BarcodeId.ToString()]);
            // The grid row's _Id is passed to the helper as the transaction id.
            long _transId = Convert.ToInt64(_rowData[FCols._Id.ToString()]);

            decimal wsp = _configData._headerData.GetDecimalTValue(ERPTransCols.WSP.ToString());
            decimal tokenAmt = _configData._headerData.GetDecimalTValue(ERPTransCols.TokenAmt.ToString());
            decimal tokenRate = _configData._headerData.GetDecimalTValue(ERPTransCols.TokenRate.ToString());
            StringBuilder sqlUpdate = new StringBuilder();
            sqlUpdate.AppendLine(new ERPBarcodeAttUpdateHelper().FBRatesUpdationProcess(barcodeId.ToString(), mrp, rsp,
                rspDiscRate, rspDisc, 0, 0, _transId, accountId, dateTime, wsp, tokenAmt, tokenRate));
            if (string.IsNullOrEmpty(new GetDataBaseResultHelper().GetResultFromDB(sqlUpdate.ToString())))
            {
                _msgh.MessageBox(MessageType.Success, "Barcode Rates updated successfully.");
                // If the stored RSPEFD text does not parse, TryParse sets rspeffd to
                // DateTime.MinValue. The date check then always passes and the row is updated.
                DateTime rspeffd = DateTime.Now;
                if (_rowData.Table.Columns.Contains(ERPTransCols.RSPEFD.ToString()))
                {
                    DateTime.TryParse(_rowData[ERPTransCols.RSPEFD.ToString()].ToString(), out rspeffd);

                    // The row is refreshed only when the new effective date is on or after the
                    // row's current RSPEFD. An older dated rate is stored but not shown in the
                    // grid.
                    if (dateTime.Date >= rspeffd.Date)
                    {
                        _rowData[ERPTransCols.TokenEFD.ToString()] = efd;
                        // Only positive values are copied back, so a zero MRP, RSP or discount
                        // rate leaves the grid's existing value in place.
                        if (mrp > 0)
                        {
                            _rowData[FCols.MRP.ToString()] = mrp;
                        }
                        if (rsp > 0)
                        {
                            _rowData[FCols.RSP.ToString()] = rsp;
                        }
                        if (rspDiscRate > 0)
                        {
                            _rowData[ERPTransCols.RSPDiscRate.ToString()] = rspDiscRate;
                        }
                    }
                }
                cwin.Close();
            }
        }

        /// <summary>
        /// Table of rows selected for the multi-row update; only the DataTable constructor assigns
        /// it.
        /// </summary>
        DataTable _source;
        FIDevExpHelper _dexph;
        MSGHelper _msgh;
        /// <summary>
        /// Multi-row mode: uses the layout with the explanatory label instead of a barcode picker.
        /// It skips ApplyConfiguration and loads rates for every BarcodeId in the table.
        /// </summary>
        public ERPBarcodesRatesUpdationUC(DataTable source)
        {
            _source = source;
            _dh = new FusilTransDesigner(this);
            mainGrid = new CustomGrid();
            _configData = GetBarcodeRatesUpdationCols(true);
            mainGrid = _dh.GetHeaderDesignProcess(_configData);
            string barcodeId = string.Empty;
            // Joins the BarcodeIds with commas; the condition is true only on the last row, so no
            // trailing comma is added. Rows with ids 5, 9 and 11 give "5,9,11". An empty table
            // gives an empty string, and both queries are then skipped.
            for (int Row = 0; Row < _source.Rows.Count; Row++)
            {
                if (_source.Rows.Count <= Row + 1)
                {
                    barcodeId += _source.Rows[Row][FCols.BarcodeId.ToString()].ToString();
                }
                else
                {
                    barcodeId = barcodeId + _source.Rows[Row][FCols.BarcodeId.ToString()].ToString() + ",";
                }
            }
            GetBodyDataSource(barcodeId);
            AssignBarcodeRatesToWindow(barcodeId);
            cwin = new CustomWindow(mainGrid, "Update", "Close", "Barcode Rates Updation", false);
            cwin.Height = 500;
            cwin.Width = 500;
            cwin._ButtonOkClickEvent += cwin__ButtonOkClickEvent1;
            cwin.ShowDialog();



        }

        /// <summary>
        /// Multi-row OK: one set of header values is applied to every row in _source, with one
        /// update statement per row appended to a single batch. Write-back follows the same date
        /// and positive-value rules as the single-row path.
        /// </summary>
        private void cwin__ButtonOkClickEvent1(object sender, RoutedEventArgs e)
        {
            if (new FusilTransValidationHelper().HeaderValidation(_configData, _configData._headerData))
            {
                DateTime dateTime = _configData._headerData.GetDateTimeTValue(ERPTransCols.EFD.ToString());
                string efd = dateTime.ToString("yyyy-MM-dd");
                decimal mrp = _configData._headerData.GetDecimalTValue(FCols.MRP.ToString());
                decimal rsp = _configData._headerData.GetDecimalTValue(FCols.RSP.ToString());
                decimal rspDiscRate = _configData._headerData.GetDecimalTValue(ERPTransCols.RSPDiscRate.ToString());
                decimal rspDisc = _configData._headerData.GetDecimalTValue(ERPTransCols.RSPDisc.ToString());
                long accountId = _configData._headerData.GetCMDTValue("AccountId").Id;
                decimal wsp = _configData._headerData.GetDecimalTValue(ERPTransCols.WSP.ToString());
                decimal tokenAmt = _configData._headerData.GetDecimalTValue(ERPTransCols.TokenAmt.ToString());
                decimal tokenRate = _configData._headerData.GetDecimalTValue(ERPTransCols.TokenRate.ToString());
                DateTime tdate = _configData._headerData.GetDateTimeTValue(FCols.TDate.ToString());
                StringBuilder sqlUpdate = new StringBuilder();
                for (int Row = 0; Row < _source.Rows.Count; Row++)
                {
                    var barcodeId = _source.Rows[Row][FCols.BarcodeId.ToString()].ToString();
                    var transId = Convert.ToInt64(_source.Rows[Row][FCols._Id.ToString()].ToString()); ;
                    // A zero header account falls back to the row's AccountId column when present.
                    // Once a row supplies a non-zero value, accountId stays set, so later rows
                    // reuse it.
                    if (accountId == 0)
                    {
                        if (_source.Columns.Contains("AccountId"))
                        {
                            accountId = Convert.ToInt64(_source.Rows[Row]["AccountId"].ToString());
                        }
                    }
                    sqlUpdate.AppendLine(new ERPBarcodeAttUpdateHelper().FBRatesUpdationProcess(barcodeId, mrp, rsp
                        , rspDiscRate, rspDisc, 0, 0, transId, accountId, dateTime, wsp, tokenAmt, tokenRate));
                }
                sqlUpdate.AppendLine(sqlUpdate.ToString());
                // Success again means an empty result string; on any other result no row in
                // _source is changed and the window stays open.
                if (string.IsNullOrEmpty(new GetDataBaseResultHelper().GetResultFromDB(sqlUpdate.ToString())))
                {
                    _msgh.MessageBox(MessageType.Success, "Barcode Rates updated successfully.");
                    for (int Row = 0; Row < _source.Rows.Count; Row++)
                    {
                        DateTime rspeffd = DateTime.Now;
                        // Without an RSPEFD column no row is refreshed, even after a successful
                        // update.
                        if (_source.Columns.Contains(ERPTransCols.RSPEFD.ToString()))
                        {
                            DateTime.TryParse(_source.Rows[Row][ERPTransCols.RSPEFD.ToString()].ToString(), out rspeffd);

                            if (dateTime.Date >= rspeffd.Date)
                            {
                                _source.Rows[Row][ERPTransCols.TokenEFD.ToString()] = efd;
                                if (mrp > 0)
                                {
                                    _source.Rows[Row]["MRP"] = mrp;
                                }
                                if (rsp > 0)
                                {
                                    _source.Rows[Row]["RSP"] = rsp;
                                }
                                if (rspDiscRate > 0)
                                {
                                    _source.Rows[Row]["RSPDiscRate"] = rspDiscRate;
                                }
                            }
                        }
                    }

                    cwin.Close();
                }
            }
        }

        /// <summary>
        /// Builds the screen layout: two design rows of height 60 and 40, then a header group with
        /// eleven fields. The first field is a barcode column for a single row, or the fixed label
        /// when isMultipe is true. Header positions come from the list's running count, 0 through
        /// 10. The body's six read-only columns are numbered 1 through 6 by the pre-incremented
        /// sno.
        /// </summary>
        private FTransFeaturesData GetBarcodeRatesUpdationCols(bool isMultipe)
        {
            FTransFeaturesData _config = new FTransFeaturesData(0);
            _config.DesignList.Add(new TransConfigDesignData()
            {
                Row = 0,
                RowHeight = 60,
            });
            _config.DesignList.Add(new TransConfigDesignData()
            {
                Row = 1,
                RowHeight = 40,
            });

            HFD headerData = new HFD(0);
            headerData.GBName = "Barcode Rates Updation";
            headerData.address = FTabs.Header.ToString();
            headerData.RowDefinitions = 0;
            if (!isMultipe)
            {
                _config.HeaderColsList.Add(new ERPBarcodes(_config.HeaderColsList.Count(), headerData.address, true, true).colData);
            }
            else
            {
                _config.HeaderColsList.Add(GetLabel(_config.HeaderColsList.Count(), headerData.address));
            }
            _config.HeaderColsList.Add(new ERPEFD(_config.HeaderColsList.Count(), headerData.address, false).colData);
            _config.HeaderColsList.Add(new ERPMRP(_config.HeaderColsList.Count(), headerData.address, false).colData);
            _config.HeaderColsList.Add(new ERPRSP(_config.HeaderColsList.Count(), headerData.address, false).colData);
            _config.HeaderColsList.Add(new ERPRSPDiscRate(_config.HeaderColsList.Count(), headerData.address, false).colData);
            _config.HeaderColsList.Add(new ERPRSPDisc(_config.HeaderColsList.Count(), headerData.address, false).colData);
            _config.HeaderColsList.Add(new ERPPRate(_config.HeaderColsList.Count(), headerData.address, false, true).colData);
            _config.HeaderColsList.Add(new ERPPDiscRate(_config.HeaderColsList.Count(), headerData.address, false, true).colData);
            _config.HeaderColsList.Add(new ERPPDisc(_config.HeaderColsList.Count(), headerData.address, false, true).colData);
            _config.HeaderColsList.Add(new ERPPDiscPerQty(_config.HeaderColsList.Count(), headerData.address, false, true).colData);
            _config.HeaderColsList.Add(new ERPPCost(_config.HeaderColsList.Count(), headerData.address, false, true).colData);

            _config.HfdList.Add(headerData);

            BFD _bfd = new BFD(1);
            _bfd.TabName = "Barcode Rates";
            // The body address must be FTabs.Barcodes, because GetBodyDataSource finds this tab by
            // that name.
            _bfd.address = FTabs.Barcodes.ToString();
            _bfd.RowDefinitions = 1;

            int sno = 0;
            _bfd.bodyColsList.Add(new ERPBarcodes(++sno, _bfd.address, true, false).colData);
            _bfd.bodyColsList.Add(new ERPEFDStr(++sno, _bfd.address, true).colData);
            _bfd.bodyColsList.Add(new ERPMRP(++sno, _bfd.address, true).colData);
            _bfd.bodyColsList.Add(new ERPRSP(++sno, _bfd.address, true).colData);
            _bfd.bodyColsList.Add(new ERPRSPDiscRate(++sno, _bfd.address, true).colData);
            _bfd.bodyColsList.Add(new ERPRSPDisc(++sno, _bfd.address, true).colData);
            _config.BfdList.Add(_bfd);
            return _config;
        }

        /// <summary>
        /// Read-only label field, 350 by 50, used as the first header item in multi-row mode in
        /// place of the barcode column.
        /// </summary>
        public TransColumnPropertiesData GetLabel(int position, string address)
        {
            TransColumnPropertiesData _info = new TransColumnPropertiesData()
            {
                ColumnName = "Text",
                Caption = "Rates updation access on the given Source of Report.",
                DataType = FDataTypes.LabelType.ToString(),
                Position = position,
                Address = address,
                Width = 350,
                Height = 50,
            };
            return _info;
        }
        /// <summary>
        /// When AssignSubWindowConfiguration reports a change, the window closes and a new
        /// single-row instance opens on the same _rowData. That constructor reapplies the stored
        /// configuration.
        /// </summary>
        public void GetConfigData(object sender)
        {
            if (new FConfigHelper().AssignSubWindowConfiguration(Convert.ToInt32(FOtherTabs.BARCODE_RATES_UPDATION),
                FOtherTabs.BARCODE_RATES_UPDATION.ToString(), _configData, this))
            {
                cwin.Close();
                new ERPBarcodesRatesUpdationUC(_rowData);
            }
        }

        /// <summary>
        /// Both configuration buttons start from the multi-row layout; restore also puts the 500
        /// defaults into any window size left at zero.
        /// </summary>
        public override FTransFeaturesData GetTransConfigBtnClick(object sender)
        {
            return GetBarcodeRatesUpdationCols(true);
        }
        public override FTransFeaturesData GetTransConfigRestoreClick(object sender)
        {
            FTransFeaturesData config = GetBarcodeRatesUpdationCols(true);
            config = SetWindowHeightWidth(config);
            return config;
        }

    }
}
