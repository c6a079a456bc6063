/*
 * Shows a modal dialog for setting a wholesale price (WSP) with an effective date on either one
 * barcode row or every row of a table. Each constructor builds the layout from
 * GetBarcodeWSPUpdationCols, lists the current WSP history from dbo.FBRates in the body grid,
 * zeroes the header WSP field, and blocks in ShowDialog. On Update, header validation must pass
 * before any SQL is built through ERPBarcodeAttUpdateHelper and run. The table handler copies the
 * new WSP and date back into the source rows, but only when the entered date is not earlier than
 * the stored one; the single-row handler only saves and closes.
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
    public class ERPBarcodesWSPUpdationUC : LandevelBaseTrans, IFSubWindowConfig
    {
        LandevelTransDesigner _dh;

        /// <summary>
        /// Holds the header grid that the designer returns; it is the content passed to
        /// CustomWindow.
        /// </summary>
        CustomGrid mainGrid;        
        public CustomWindow cwin;
        /// <summary>
        /// Set only by the single-row constructor and null in the table mode.
        /// </summary>
        DataRow _rowData;
        DataTable _source;

        FIDevExpHelper _dexph;
        MSGHelper _msgh;

        /// <summary>
        /// Applies the role-specific screen configuration before the header grid is designed, so
        /// any saved layout changes show up in the built controls.
        /// </summary>
        public ERPBarcodesWSPUpdationUC(DataRow rowData)
        {
            _rowData = rowData;
            _dh = new LandevelTransDesigner(this);
            mainGrid = new CustomGrid();
            _configData = GetBarcodeWSPUpdationCols(false);
            _configData = new FApplyScreenConfigHelper().ApplyConfiguration(Convert.ToInt32(FOtherTabs.BarcodeWSPUpdation), LoginUserSession._userConfigRoleId ,_configData);
            mainGrid = _dh.GetHeaderDesignProcess(_configData);
            var barcodeId = Convert.ToInt64(_rowData[FCols.ID.ToString()]);
            GetBodyDataSource(barcodeId.ToString());
            AssignBarcodeWSPToWindow();
            cwin = new CustomWindow(mainGrid, "Update", "Close", "Barcode WSP Updation", false, this);
            // The single-row window opens at 300 by 500, the same size SetWindowHeightWidth uses
            // as its default.
            cwin.Height = 300;
            cwin.Width = 500;
            cwin._ButtonOkClickEvent += cwin__ButtonOkClickEvent;
            cwin.ShowDialog();
        }       

        FTransFeaturesData SetWindowHeightWidth(FTransFeaturesData configdata)
        {
            if (configdata.WindowHeight == 0)
            {
                configdata.WindowHeight = 300;
            }
            if (configdata.WindowWidth == 0)
            {
                configdata.WindowWidth = 500;
            }
            return configdata;
        }

        /// <summary>
        /// Keeps only the comma-separated pieces that parse as long. For example, "3, x, 08"
        /// becomes "3,8", and input with nothing numeric yields an empty string.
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
        /// Does nothing for an empty id list. Each fetched row overwrites a new default body
        /// dictionary by column name, with EFD as dd-mm-yyyy text from style 105, and is added to
        /// the grid source.
        /// </summary>
        void GetBodyDataSource(string barcodeId)
        {
            if (!string.IsNullOrEmpty(barcodeId))
            {
                var curbfd = new LandevelDesignerHelper().GetBFD(FTabs.BFDDetail.ToString(), _configData);
                string query = " select dbo.GetBarcodeName(BarcodeId) as Barcodes,BarcodeId, CONVERT(VARCHAR(10), EFD, 105) AS EFD, WSP from dbo.FBRates where BarcodeId in("
                    + GetSafeIdList(barcodeId) + ")";
                var _dataTable = new GetDataBaseResultHelper().GetDataTableByQuery(query);
                if (_dataTable != null && _dataTable.Rows.Count > 0)
                {
                    for (int rowIndex = 0; rowIndex < _dataTable.Rows.Count; rowIndex++)
                    {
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
            // The update runs only when HeaderValidation accepts the header data; otherwise the
            // dialog stays as it is.
            if (new LandevelTransValidationHelper().HeaderValidation(_configData, _configData._headerData))
            {
                BarcodeWSPUpdationProcess();
            }
        }

        void AssignBarcodeWSPToWindow()
        {
            if (_rowData != null)
            {
                _configData._headerData.AssignKeyValue(FCols.Barcode.ToString(), _rowData[FCols.Barcode.ToString()]);
            }
           
            // WSP starts at zero on each open. Unlike the token dialog, no positive-value check
            // follows, so acceptance relies on header validation.
            _configData._headerData.AssignKeyValue(ERPTransCols.WSP.ToString(), 0m);

        }

        /// <summary>
        /// Sends one update for this barcode and its division. On an empty database result it shows
        /// the success message and closes, without changing the caller's row.
        /// </summary>
        void BarcodeWSPUpdationProcess()
        {
            var effDate = _configData._headerData.GetDateTimeTValue(ERPTransCols.EFD.ToString());
            var efd = effDate.ToString("yyyy-MM-dd");
            var wsp = _configData._headerData.GetDecimalTValue(ERPTransCols.WSP.ToString());
            var barrcodeId = Convert.ToInt64(_rowData[FCols.ID.ToString()]);
            var divisonId = Convert.ToInt64(_rowData[FCols.DivisionId.ToString()]);
            var result = new ERPBarcodeAttUpdateHelper().FBWSPUpdationProcess(barrcodeId.ToString(), efd, wsp, divisonId);
            if (String.IsNullOrEmpty(new GetDataBaseResultHelper().GetResultFromDB(result)))
            {
                _msgh.MessageBox(MessageType.Success, "Barcode WSP updated successfully.");                
                cwin.Close();
            }
        }

        /// <summary>
        /// Table variant with no role screen configuration. It joins every row's ID with commas,
        /// with none after the last, so rows 4 and 10 give "4,10".
        /// </summary>
        public ERPBarcodesWSPUpdationUC(DataTable source)
        {
            _source = source;
            _dh = new LandevelTransDesigner(this);
            mainGrid = new CustomGrid();
            _configData = GetBarcodeWSPUpdationCols(true);
            mainGrid = _dh.GetHeaderDesignProcess(_configData);
            var id = string.Empty;
            for (int i = 0; i < _source.Rows.Count; i++)
            {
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
            AssignBarcodeWSPToWindow();
            cwin = new CustomWindow(mainGrid, "Update", "Close", "Barcode WSP Updation", false);
            cwin.Height = 400;
            cwin.Width = 400;
            cwin._ButtonOkClickEvent += cwin__ButtonOkClickEvent1;
            cwin.ShowDialog();
        }

        /// <summary>
        /// Builds one update statement per source row into a single batch and runs it in one call.
        /// Only after an empty result are the rows refreshed and the dialog closed.
        /// </summary>
        private void cwin__ButtonOkClickEvent1(object sender, RoutedEventArgs e)
        {
            if (new LandevelTransValidationHelper().HeaderValidation(_configData, _configData._headerData))
            {
                var effDate = _configData._headerData.GetDateTimeTValue(ERPTransCols.EFD.ToString());
                var efd = effDate.ToString("yyyy-MM-dd");
                var wsp = _configData._headerData.GetDecimalTValue(ERPTransCols.WSP.ToString());
                StringBuilder query = new StringBuilder();
                for (int i = 0; i < _source.Rows.Count; i++)
                {
                    var barcodeId = _source.Rows[i][FCols.ID.ToString()].ToString();
                    // The division cell goes through ToString before conversion, so a DBNull cell
                    // becomes an empty string and makes Convert.ToInt64 throw.
                    var divisonId = Convert.ToInt64(_source.Rows[i][FCols.DivisionId.ToString()].ToString());
                    query.AppendLine(new ERPBarcodeAttUpdateHelper().FBWSPUpdationProcess(barcodeId.ToString(), efd, wsp, divisonId));
                }
                if (string.IsNullOrEmpty(new GetDataBaseResultHelper().GetResultFromDB(query.ToString())))
                {
                    _msgh.MessageBox(MessageType.Success, "Barcode WSP updated successfully.");                    
                    for (int i = 0; i < _source.Rows.Count; i++)
                    {
                        // Reset per row. A failed TryParse sets MinValue, which makes the date
                        // check pass and the row take the new WSP.
                        DateTime setdate = DateTime.Now;
                        if (_source.Columns.Contains(ERPTransCols.WSPEFD.ToString()))
                        {
                            DateTime.TryParse(_source.Rows[i][ERPTransCols.WSPEFD.ToString()].ToString(), out setdate);
                            // An entered date earlier than the stored WSPEFD leaves that row
                            // showing its current values. A same or later date replaces both the
                            // date and the WSP.
                            if (effDate.Date >= setdate.Date)
                            {
                                _source.Rows[i][ERPTransCols.WSPEFD.ToString()] = efd;
                                _source.Rows[i][ERPTransCols.WSP.ToString()] = wsp;
                            }
                        }
                    }
                    cwin.Close();
                }
            }
        }

        /// <summary>
        /// isMultipe replaces the barcode header field with a static label. Header positions follow
        /// the list count (0 to 2) and body columns are numbered from 1.
        /// </summary>
        FTransFeaturesData GetBarcodeWSPUpdationCols(bool isMultipe)
        {
            var configDesignData = new FTransFeaturesData();
            configDesignData.DesignList.Add(new TransConfigDesignData() { Row = 0, RowHeight = 50 });
            configDesignData.DesignList.Add(new TransConfigDesignData() { Row = 1, RowHeight = 50 });
            var hfd = new HFD();
            hfd.GBName = "Barcode WSP Updation";
            hfd.address = FTabs.Header.ToString();
            hfd.RowDefinitions = 0;
            if (!isMultipe)
            {
                configDesignData.HeaderColsList.Add(new ERPBarcodes(configDesignData.HeaderColsList.Count(), hfd.address, true, false).colData);
            }
            else
            {
                configDesignData.HeaderColsList.Add(GetLabel(configDesignData.HeaderColsList.Count(), hfd.address));
            }

            configDesignData.HeaderColsList.Add(new ERPEFD(configDesignData.HeaderColsList.Count(), hfd.address, false).colData);
            configDesignData.HeaderColsList.Add(new ERPWSP(configDesignData.HeaderColsList.Count(), hfd.address, false).colData);
            
            configDesignData.HfdList.Add(hfd);


            var bfd = new BFD();
            bfd.TabName = "Barcode Token";
            bfd.address = FTabs.BFDDetail.ToString();
            bfd.RowDefinitions = 1;
            bfd.SetGCMinHeight(100);

            int i = 0;
            bfd.bodyColsList.Add(new ERPBarcodes(++i, bfd.address, true, false).colData);
            bfd.bodyColsList.Add(new ERPEFDStr(++i, bfd.address, true).colData);
            bfd.bodyColsList.Add(new ERPWSP(++i, bfd.address, true).colData);

            configDesignData.BfdList.Add(bfd);


            return configDesignData;
        }

        /// <summary>
        /// Text column shown in place of the barcode field when many barcodes are updated at once.
        /// </summary>
        public TransColumnPropertiesData GetLabel(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = "Text",
                Caption = "WSP updation access on the given Source of Report.",
                DataType = FDataTypes.String.ToString(),
                Position = position,
                Address = address,
                Width = 350,
                Height = 50
            };
        }

        /// <summary>
        /// When the saved sub-window configuration reports success, this closes the dialog and
        /// reopens it through the single-row constructor so the new layout applies.
        /// </summary>
        public void GetConfigData(object sender)
        {
            if (new FConfigHelper().AssignSubWindowConfiguration(Convert.ToInt32(FOtherTabs.BarcodeWSPUpdation), FOtherTabs.BarcodeWSPUpdation.ToString(), _configData, this))
            {
                cwin.Close();
                new ERPBarcodesWSPUpdationUC(_rowData);
            }
        }

        public override FTransFeaturesData GetTransConfigBtnClick(object sender)
        {
            return GetBarcodeWSPUpdationCols(true);
        }

        /// <summary>
        /// Returns the multi-barcode layout with any zero window dimension set to the 300 by 500
        /// default.
        /// </summary>
        public override FTransFeaturesData GetTransConfigRestoreClick(object sender)
        {
            var configdata = GetBarcodeWSPUpdationCols(true);
            configdata = SetWindowHeightWidth(configdata);
            return configdata;
        }
    }
}
