/*
 * Shows a modal dialog for setting a token amount or a token rate, with an effective date, on
 * either one barcode row or every row of a table. Each constructor builds the layout from
 * GetBarcodeTokenUpdationCols and fills the body grid with the existing rates read from
 * dbo.FBRates for the barcode ids. It then zeroes the header token fields and blocks in ShowDialog
 * until the window closes. The Update button runs the single-row or multi-row handler. That
 * handler builds update SQL through ERPBarcodeAttUpdateHelper, runs it, and on an empty result
 * copies the new values back into the caller's row or table. LostKeyboardFocus keeps the two token
 * fields from both holding positive values.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Grid;
using BelveLin.Helpers;
using CalroVio.Enums;
using FI_MessageLib.Default;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.CustomControls;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;

namespace BelveRel.ERPTransactions
{
    public class ERPBarcodesTokenUpdationUC : LandevelBaseTrans, IFSubWindowConfig
    {
        LandevelTransDesigner _dh;

        public CustomWindow cwin;
        /// <summary>
        /// Set only by the single-row constructor, so it stays null when the dialog is opened for a
        /// whole table.
        /// </summary>
        DataRow _rowData;
        /// <summary>
        /// Set only by the table constructor; the single-row path leaves it null.
        /// </summary>
        DataTable _source;

        FIDevExpHelper _dexph;
        MSGHelper _msgh;

        /// <summary>
        /// The order of steps matters. The layout is built first, the role-specific screen
        /// configuration is applied, and only then is the header grid designed from the result. The
        /// body rows and header values are filled before the window is shown.
        /// </summary>
        public ERPBarcodesTokenUpdationUC(DataRow rowData)
        {
            _rowData = rowData;
            _dh = new LandevelTransDesigner(this);
            _configData = GetBarcodeTokenUpdationCols(false);
            _configData = new FApplyScreenConfigHelper().ApplyConfiguration(Convert.ToInt32(FOtherTabs.BarcodeTokenUpdation),LoginUserSession._userConfigRoleId, _configData);
            Grid _headerGrid;
            _headerGrid = _dh.GetHeaderDesignProcess(_configData);
            // The ID cell must convert to Int64; a DBNull value makes Convert.ToInt64 throw before
            // any window is created.
            var barcodeId = Convert.ToInt64(_rowData[FCols.ID.ToString()]);
            GetBodyDataSource(barcodeId.ToString());
            AssignBarcodeRatesToWindow();
            cwin = new CustomWindow(_headerGrid, "Update", "Close", "Barcode Token Updation", false, this);
            cwin.Height = 400;
            cwin.Width = 400;
            cwin._ButtonOkClickEvent += cwin__ButtonOkClickEvent;
            // ShowDialog blocks, so this constructor returns only after the dialog has been
            // closed.
            cwin.ShowDialog();
        }

       

        /// <summary>
        /// Fills in only the dimensions that are zero, using the 400 by 400 default; non-zero sizes
        /// pass through unchanged.
        /// </summary>
        FTransFeaturesData SetWindowHeightWidth(FTransFeaturesData configdata)
        {
            if (configdata.WindowHeight == 0)
            {
                configdata.WindowHeight = 400;
            }
            if (configdata.WindowWidth == 0)
            {
                configdata.WindowWidth = 400;
            }
            return configdata;
        }

        /// <summary>
        /// Keeps only the pieces that parse as long and re-emits them in canonical form. For
        /// example, " 12, abc,007" becomes "12,7". Input with no numeric piece yields an empty
        /// string.
        /// </summary>
        static string GetSafeIdList(string ids)
        {
            var safeIds = new List<string>();
            foreach (var id in ids.Split(','))
            {
                long value;
                if (long.TryParse(id.Trim(), out value))
                {
                    safeIds.Add(value.ToString());
                }
            }
            return string.Join(",", safeIds);
        }

        /// <summary>
        /// An empty id list skips the query entirely. Each result row is written over a fresh
        /// default body dictionary, keyed by column name, and added to the grid's source.
        /// </summary>
        void GetBodyDataSource(string barcodeId)
        {
            if (!string.IsNullOrEmpty(barcodeId))
            {
                var curbfd = new LandevelDesignerHelper().GetBFD(FTabs.BFDDetail.ToString(), _configData);
                // CONVERT style 105 returns the date as dd-mm-yyyy text, which the string-typed
                // EFD body column shows as is.
                string query = " select dbo.GetBarcodeName(BarcodeId) as Barcodes,BarcodeId, CONVERT(VARCHAR(10), EFD, 105) AS EFD, TokenRate,TokenAmt from dbo.FBRates where BarcodeId in("
                    + GetSafeIdList(barcodeId) + ")";
                var _dataTable = new GetDataBaseResultHelper().GetDataTableByQuery(query);
                if (_dataTable != null && _dataTable.Rows.Count > 0)
                {
                    for (int rowIndex = 0; rowIndex < _dataTable.Rows.Count; rowIndex++)
                    {
                        // A new dictionary is built per row so that grid rows never share one
                        // instance.
                        var dict = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(curbfd)));
                        for (int colIndex = 0; colIndex < _dataTable.Columns.Count; colIndex++)
                        {
                            dict.AssignKeyValue(_dataTable.Columns[colIndex].ColumnName, _dataTable.Rows[rowIndex][_dataTable.Columns[colIndex]]);
                        }
                        _dexph.AddItemsToSource(curbfd, dict);
                    }
                }
            }
        }

        private void cwin__ButtonOkClickEvent(object sender, RoutedEventArgs e)
        {
            BarcodeTokenUpdationProcess();
        }

        /// <summary>
        /// The barcode caption is copied only when a single row was supplied. Both token fields
        /// restart at zero on every open, so Update needs a fresh positive entry.
        /// </summary>
        void AssignBarcodeRatesToWindow()
        {
            if (_rowData != null)
            {
                _configData._headerData.AssignKeyValue(FCols.Barcode.ToString(), _rowData[FCols.Barcode.ToString()]);
            }
            _configData._headerData.AssignKeyValue(ERPTransCols.TokenAmt.ToString(), 0m);
            _configData._headerData.AssignKeyValue(ERPTransCols.TokenRate.ToString(), 0m);
        }

        /// <summary>
        /// Single-row update. It reads the header values, sends one statement for this barcode and
        /// its division, and on success refreshes the caller's row and closes the dialog.
        /// </summary>
        void BarcodeTokenUpdationProcess()
        {
            var effDate = _configData._headerData.GetDateTimeTValue(ERPTransCols.EFD.ToString());
            // The date is passed on as yyyy-MM-dd text, independent of the current culture's
            // format.
            var efd = effDate.ToString("yyyy-MM-dd");
            var tokenAmt = _configData._headerData.GetDecimalTValue(ERPTransCols.TokenAmt.ToString());
            var tokenRate = _configData._headerData.GetDecimalTValue(ERPTransCols.TokenRate.ToString());
            // At least one of the two values must be above zero; zero or negative in both shows
            // the prompt and keeps the dialog open.
            if (tokenAmt > 0 || tokenRate >0)
            {
                var barrcodeId = Convert.ToInt64(_rowData[FCols.ID.ToString()]);
                var divisonId = Convert.ToInt64(_rowData[FCols.DivisionId.ToString()]);
                var result = new ERPBarcodeAttUpdateHelper().FBTokenUpdationProcess(barrcodeId.ToString(), efd, tokenAmt, tokenRate, divisonId);
                // Success is an empty result from GetResultFromDB. Any other result leaves the
                // window open without a message here.
                if (String.IsNullOrEmpty(new GetDataBaseResultHelper().GetResultFromDB(result)))
                {
                    _msgh.MessageBox(MessageType.Success, "Barcode Token updated successfully.");
                    // When TryParse fails, setdate becomes DateTime.MinValue, so an empty or
                    // unreadable stored date always lets the new values be written.
                    DateTime setdate = DateTime.Now;
                    if (_rowData.Table.Columns.Contains(ERPTransCols.TokenEFD.ToString()))
                    {
                        DateTime.TryParse(_rowData[ERPTransCols.TokenEFD.ToString()].ToString(), out setdate);
                        // The row is refreshed only if the entered date is the same as or later
                        // than the stored token date. An earlier date is saved in the database but
                        // not shown in the row.
                        if (effDate.Date >= setdate.Date)
                        {
                            _rowData[ERPTransCols.TokenEFD.ToString()] = efd;
                            _rowData[ERPTransCols.TokenAmt.ToString()] = tokenAmt;
                            _rowData[ERPTransCols.TokenRate.ToString()] = tokenRate;
                        }
                    }
                    cwin.Close();
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Success, "Please enter Token Amt or Token Rate.");
            }
        }

        /// <summary>
        /// Table variant. No role screen configuration is applied here. The ID column of every row
        /// is joined into one comma-separated list for the body query.
        /// </summary>
        public ERPBarcodesTokenUpdationUC(DataTable source)
        {
            _source = source;
            _dh = new LandevelTransDesigner(this);
            _configData = GetBarcodeTokenUpdationCols(true);
            Grid _headerGrid;
            _headerGrid = _dh.GetHeaderDesignProcess(_configData);
            var id = string.Empty;
            for (int i = 0; i < _source.Rows.Count; i++)
            {
                // True only for the last index, so no comma is added after the last id. For ids 5,
                // 9 and 12 the loop builds "5,9,12". An empty table leaves the list empty and
                // GetBodyDataSource does nothing.
                if (_source.Rows.Count <= i + 1)
                {
                    id += _source.Rows[i][FCols.ID.ToString()].ToString();
                }
                else
                {
                    id += _source.Rows[i][FCols.ID.ToString()].ToString() + ",";
                }
            }
            GetBodyDataSource(id);
            AssignBarcodeRatesToWindow();
            cwin = new CustomWindow(_headerGrid, "Update", "Close", "Barcode Token Updation", false);
            cwin.Height = 400;
            cwin.Width = 400;
            cwin._ButtonOkClickEvent += cwin__ButtonOkClickEvent1;
            cwin.ShowDialog();
        }

        /// <summary>
        /// Table update. It appends one statement per source row, each with that row's own division
        /// id, and runs them together in one call. On success each row is refreshed under the same
        /// date rule as the single-row path.
        /// </summary>
        private void cwin__ButtonOkClickEvent1(object sender, RoutedEventArgs e)
        {
            var tokenAmt = _configData._headerData.GetDecimalTValue(ERPTransCols.TokenAmt.ToString());
            var tokenRate = _configData._headerData.GetDecimalTValue(ERPTransCols.TokenRate.ToString());
            if (tokenAmt > 0 || tokenRate > 0)
            {
                var effDate = _configData._headerData.GetDateTimeTValue(ERPTransCols.EFD.ToString());
                var efd = effDate.ToString("yyyy-MM-dd");
                StringBuilder query = new StringBuilder();
                for (int i = 0; i < _source.Rows.Count; i++)
                {
                    var barcodeId = _source.Rows[i][FCols.ID.ToString()].ToString();
                    var divisonId = Convert.ToInt64(_source.Rows[i][FCols.DivisionId.ToString()]);
                    query.AppendLine(new ERPBarcodeAttUpdateHelper().FBTokenUpdationProcess(barcodeId.ToString(), efd, tokenAmt, tokenRate, divisonId));
                }
                if (String.IsNullOrEmpty(new GetDataBaseResultHelper().GetResultFromDB(query.ToString())))
                {
                    _msgh.MessageBox(MessageType.Success, "Barcode Token updated successfully.");                    
                    for (int i = 0; i < _source.Rows.Count; i++)
                    {
                        // Reset for every row, because a failed parse on an earlier row would
                        // otherwise carry MinValue forward.
                        DateTime setdate = DateTime.Now;
                        if (_source.Columns.Contains(ERPTransCols.TokenEFD.ToString()))
                        {
                            DateTime.TryParse(_source.Rows[i][ERPTransCols.TokenEFD.ToString()].ToString(), out setdate);
                            if (effDate.Date >= setdate.Date)
                            {
                                _source.Rows[i][ERPTransCols.TokenEFD.ToString()] = efd;
                                _source.Rows[i][ERPTransCols.TokenAmt.ToString()] = tokenAmt;
                                _source.Rows[i][ERPTransCols.TokenRate.ToString()] = tokenRate;
                            }
                        }
                    }
                    cwin.Close();
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Success, "Please enter Token Amt or Token Rate.");
            }
        }

        /// <summary>
        /// Acts only on header fields, whose address starts with "H". A positive rate clears the
        /// amount, and a positive amount clears the rate. Zero or negative entries leave the other
        /// field alone. Always returns 0.
        /// </summary>
        public override int LostKeyboardFocus(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null && columnData.Address.StartsWith("H") && rowData != null)
            {
                decimal qty = _configData._headerData.GetDecimalTValue(FCols.Qty.ToString());

                if (columnData.ColumnName == ERPTransCols.TokenRate.ToString())
                {
                    if (_configData._headerData.GetDecimalTValue(ERPTransCols.TokenRate.ToString()) > 0)
                    {
                        _configData._headerData.AssignKeyValue(ERPTransCols.TokenAmt.ToString(), 0m);
                    }
                }
                else if (columnData.ColumnName == ERPTransCols.TokenAmt.ToString())
                {
                    if (_configData._headerData.GetDecimalTValue(ERPTransCols.TokenAmt.ToString()) > 0)
                    {
                        _configData._headerData.AssignKeyValue(ERPTransCols.TokenRate.ToString(), 0m);
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// isMultipe swaps the single-barcode header field for a static label, because many
        /// barcodes are being updated. Header positions come from the running list count (0 to 3).
        /// Body columns are numbered from 1 through ++i.
        /// </summary>
        FTransFeaturesData GetBarcodeTokenUpdationCols(bool isMultipe)
        {
            var configDesignData = new FTransFeaturesData();
            configDesignData.DesignList.Add(new TransConfigDesignData() { Row = 0, RowHeight = 50 });
            configDesignData.DesignList.Add(new TransConfigDesignData() { Row = 1, RowHeight = 50 });
            var hfd = new HFD();
            hfd.GBName = "Barcode Token Updation";
            hfd.address = FTabs.Header.ToString();
            hfd.RowDefinitions = 0;


            if (!isMultipe)
            {
                configDesignData.HeaderColsList.Add(new ERPBarcodes(configDesignData.HeaderColsList.Count(), hfd.address, true, false).colData);
            }
            else
            {                
                configDesignData.HeaderColsList.Add(GetLabel( configDesignData.HeaderColsList.Count(), hfd.address));
            }

            configDesignData.HeaderColsList.Add(new ERPEFD(configDesignData.HeaderColsList.Count(), hfd.address, false).colData);
            configDesignData.HeaderColsList.Add(new ERPTokenRate(configDesignData.HeaderColsList.Count(), hfd.address, false).colData);
            configDesignData.HeaderColsList.Add(new ERPTokenAmt(configDesignData.HeaderColsList.Count(), hfd.address, false).colData);
            
            configDesignData.HfdList.Add(hfd);
           
            var bfd = new BFD();
            bfd.TabName = "Barcode Token";
            bfd.address = FTabs.BFDDetail.ToString();
            bfd.SetGCMinHeight(100);
            bfd.RowDefinitions = 1;

            int i = 0;
            bfd.bodyColsList.Add(new ERPBarcodes(++i, bfd.address, true, false).colData);
            bfd.bodyColsList.Add(new ERPEFDStr(++i, bfd.address, true).colData);
            bfd.bodyColsList.Add(new ERPTokenRate(++i, bfd.address, true).colData);
            bfd.bodyColsList.Add(new ERPTokenAmt(++i, bfd.address, true).colData);

            configDesignData.BfdList.Add(bfd);


            return configDesignData;
        }

        /// <summary>
        /// A read-only text column used as the header caption in the multi-barcode layout; the
        /// caller supplies its position and address.
        /// </summary>
        public TransColumnPropertiesData GetLabel(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = "Text",
                Caption = "Token updation access on the given Source of Report.",
                DataType = FDataTypes.String.ToString(),
                Position = position,
                Address = address,
                Width = 350,
                Height = 50
            };
        }

        /// <summary>
        /// When the sub-window configuration is saved, this closes the dialog and reopens it
        /// through the single-row constructor so that the new configuration is picked up.
        /// </summary>
        public void GetConfigData(object sender)
        {
            if (new FConfigHelper().AssignSubWindowConfiguration(Convert.ToInt32(FOtherTabs.BarcodeTokenUpdation),FOtherTabs.BarcodeTokenUpdation.ToString(), _configData, this))
            {
                cwin.Close();
               new ERPBarcodesTokenUpdationUC(_rowData);
            }
        }

        public override FTransFeaturesData GetTransConfigBtnClick(object sender)
        {
            return GetBarcodeTokenUpdationCols(true);
        }

        /// <summary>
        /// Returns the multi-barcode layout with any zero window size set to the 400 by 400
        /// default.
        /// </summary>
        public override FTransFeaturesData GetTransConfigRestoreClick(object sender)
        {
            var configdata = GetBarcodeTokenUpdationCols(true);
            configdata = SetWindowHeightWidth(configdata);
            return configdata;
        }
    }
}
