/*
 * Updates the expiry date of barcodes in a modal window, either for a single data row or for every
 * row of a report table. Each constructor builds its header layout, fills it from FBarcodeMst with
 * the current barcode and formatted expiry date, and shows the dialog with its own load and OK
 * handlers. On Update, validated input becomes one SQL batch holding, per barcode, an FBarcodeMst
 * update, the helper's edited-barcode query and a history insert, all sent in one database call.
 * On success the new date, as yyyy-MM-dd text, is written back into the source row or rows;
 * otherwise the returned message is shown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows;
using System.Xml.Linq;
using TellaDex.Helpers;
using CalveRel.Constants;
using BelveLin.Helpers;
using FI_SessionLib.Constants;
using CalroVio.Enums;
using FI_TransDesigner.TransData;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.CustomControls;
using FI_MessageLib.Default;
using FI_TransDesigner.Rules;

namespace WelroLor.Transactions
{
    public class CYRARELBarcodesExpDateUpdationUC : FusilBaseTrans, IFSubWindowConfig
    {
        FusilTransDesigner _dh;
        public CustomWindow cwin;
        CustomGrid mainGrid;
        /// <summary>
        /// Only the single-row constructor sets _rowData and only the table constructor sets
        /// _source; each pair of handlers reads just its own field.
        /// </summary>
        DataRow _rowData;
        DataTable _source;
        PrepareQueryHelper _pqh;

        FI_MessageLib.Helper.MSGHelper _msgh;

        /// <summary>
        /// ShowDialog blocks until the window closes, so both handlers are attached before it. The
        /// role's saved settings are applied over the default single-row columns before the grid is
        /// built.
        /// </summary>
        public CYRARELBarcodesExpDateUpdationUC(DataRow rowData)
        {
            _rowData = rowData;
            _dh = new FusilTransDesigner(this);
            mainGrid = new CustomGrid();
            _configData = GetBarcodesExpDateCol(false);
            _configData = new FApplyScreenConfigHelper().ApplyConfiguration(Convert.ToInt32(FOtherTabs.BarcodeExpDateUpdation), LoginUserSession._userConfigRoleId, _configData);
            mainGrid = _dh.GetHeaderDesignProcess(_configData);
            long BarcodeId = Convert.ToInt64(_rowData[FCols.BarcodeId.ToString()]);
            // Fills the header with the barcode name and current expiry date for this one
            // BarcodeId.
            AssignbarcodeExpDateToWindow(BarcodeId.ToString());
            cwin = new CustomWindow(mainGrid, "Update", "Close", "Barcode ExpiryDate Updation", false, this);
            cwin.Height = 500;
            cwin.Width = 450;
            cwin._ButtonOkClickEvent += new CustomWindow.ButtonOkRoutedEventHandler(cwin__ButtonOkClickEvent);
            cwin.Loaded += Cwin_Loaded;
            cwin.ShowDialog();
        }

        /// <summary>
        /// Once the window has loaded, an ExpiryDate header entry is reset to 1 January 1800. The
        /// key is checked first, so a layout without that entry is left alone.
        /// </summary>
        private void Cwin_Loaded(object sender, RoutedEventArgs e)
        {
            if (_configData._headerData._MyDict.ContainsKey(CYRARELColNames.ExpiryDate.ToString()))
            {
                _configData._headerData.AssignKeyValue(CYRARELColNames.ExpiryDate.ToString(), new DateTime(1800, 1, 1));
            }
        }

        private void cwin__ButtonOkClickEvent(object sender, RoutedEventArgs e)
        {
            FusilTransValidationHelper _validation = new FusilTransValidationHelper();
            if (_validation.HeaderValidation(_configData, _configData._headerData))
            {
                BarcodeExpDateUpdationProcess();
            }
        }

        /// <summary>
        /// Builds one batch: the FBarcodeMst update for this BarcodeId, the helper's edited-barcode
        /// query and the history insert, then runs it in a single call. The old date for history is
        /// the row's ExpiryDate cell as text. The new date is the entered date formatted
        /// yyyy-MM-dd, so 5 March 2025 gives 2025-03-05.
        /// </summary>
        void BarcodeExpDateUpdationProcess()
        {
            DateTime expDate = _configData._headerData.GetDateTimeTValue(CYRARELColNames.ExpiryDate.ToString());
            string ExpDate = expDate.ToString("yyyy-MM-dd");
            long BarcodeId = Convert.ToInt64(_rowData[FCols.BarcodeId.ToString()]);
            long bId = Convert.ToInt64(_rowData[FCols.BId.ToString()]);
            string OldExpdate = _rowData[CYRARELColNames.ExpiryDate.ToString()].ToString();
            Dictionary<string, object> updateData = new Dictionary<string, object>();
            if (!string.IsNullOrEmpty(ExpDate)) updateData.Add("ExpiryDate", _pqh.GetStringValueForPosting(ExpDate));
            StringBuilder qry = new StringBuilder();
            qry.AppendLine(_pqh.PrepareUpdateQuery(FTables.FBarcodeMst.ToString(), updateData, "where BarcodeId = " + BarcodeId));
            qry.AppendLine(new CYRARELTransHelper().InsertEditedBarcodeMstQuery(BarcodeId.ToString()));
            qry.AppendLine(BarcodeOSPUpdateHistory(Convert.ToInt64(BarcodeId.ToString()), Convert.ToInt64(bId.ToString()), OldExpdate, ExpDate));
            string msg = new GetDataBaseResultHelper().GetResultFromDB(qry.ToString());
            // An empty result means success: the row takes the new date text so the caller sees
            // it, and the window closes. Any other result is shown to the user and the window
            // stays open.
            if (string.IsNullOrEmpty(msg))
            {
                _msgh.MessageBox(CalroVio.Enums.MessageType.Information, "Expiry Date updated successfully.");
                _rowData[CYRARELColNames.ExpiryDate.ToString()] = ExpDate;
                cwin.Close();
            }
            else
            {
                _msgh.MessageBox(CalroVio.Enums.MessageType.Information, msg);
            }
        }
        /// <summary>
        /// AssignbarcodeExpDateToWindow
        /// </summary>
        /// <param name="barcodeId"></param>
        void AssignbarcodeExpDateToWindow(string barcodeId)
        {
            // An empty id list skips the query and leaves the header unchanged. The ids go
            // straight into an IN list, and top(1) keeps a single row even when several ids are
            // given. CONVERT style 105 renders the date as dd-mm-yyyy, so 2025-03-05 becomes
            // 05-03-2025.
            if (!string.IsNullOrEmpty(barcodeId))
            {
                string barcodes = " select top(1) dbo.GetBarcodeName(barcodeId) as Barcodes,BarcodeId,CONVERT(NVARCHAR(250), ExpiryDate, 105) as HExpiryDate  from dbo.FBarcodeMst where BarcodeId in (" + barcodeId + ") ";
                DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(barcodes);
                if (dt != null && dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        for (int j = 0; j < dt.Columns.Count; j++)
                        {
                            // Every column is copied into the header under its own name;
                            // HExpiryDate is also stored under the CYRARELColNames.HExpiryDate
                            // key.
                            if (dt.Columns[j].ColumnName.Equals("HExpiryDate"))
                            {
                                _configData._headerData.AssignKeyValue(CYRARELColNames.HExpiryDate.ToString(), dt.Rows[i]["HExpiryDate"].ToString());
                            }
                            _configData._headerData.AssignKeyValue(dt.Columns[j].ColumnName, dt.Rows[i][dt.Columns[j]]);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Supplies a default height of 500 and width of 400 whenever that dimension is left at
        /// zero; only the restore action calls it.
        /// </summary>
        FTransFeaturesData SetWindowHeightWidth(FTransFeaturesData configdata)
        {
            if (configdata.WindowHeight == 0)
            {
                configdata.WindowHeight = 500;
            }
            if (configdata.WindowWidth == 0)
            {
                configdata.WindowWidth = 400;
            }
            return configdata;
        }

        /// <summary>
        /// Table constructor: uses the layout without the barcode column and applies no role
        /// settings. It joins every row's BarcodeId into a comma list with no trailing comma. Ids
        /// 5, 7 and 9 give "5,7,9", one row gives "5", and an empty table gives an empty string, so
        /// no lookup runs.
        /// </summary>
        public CYRARELBarcodesExpDateUpdationUC(DataTable source)
        {
            _source = source;
            _dh = new FusilTransDesigner(this);
            _configData = GetBarcodesExpDateCol(true);
            mainGrid = _dh.GetHeaderDesignProcess(_configData);
            string barcodeIds = string.Empty;
            for (int i = 0; i < _source.Rows.Count; i++)
            {
                if (_source.Rows.Count <= i + 1)
                {
                    barcodeIds += _source.Rows[i][FCols.BarcodeId.ToString()];
                }
                else
                {
                    barcodeIds += _source.Rows[i][FCols.BarcodeId.ToString()] + ",";
                }
            }
            AssignbarcodeExpDateToWindow(barcodeIds);
            cwin = new CustomWindow(mainGrid, "Update", "Close", "Barcode ExpiryDate Updation", false);
            cwin.Height = 350;
            cwin.Width = 250;
            cwin._ButtonOkClickEvent += new CustomWindow.ButtonOkRoutedEventHandler(cwin__ButtonOkClickEvent1);
            cwin.Loaded += Cwin_Loaded1;
            cwin.ShowDialog();
        }

        /// <summary>
        /// Applies the same ExpiryDate reset as the single-row load handler, for the table window.
        /// </summary>
        private void Cwin_Loaded1(object sender, RoutedEventArgs e)
        {
            if (_configData._headerData._MyDict.ContainsKey(CYRARELColNames.ExpiryDate.ToString()))
            {
                _configData._headerData.AssignKeyValue(CYRARELColNames.ExpiryDate.ToString(), new DateTime(1800, 1, 1));
            }
        }

        /// <summary>
        /// Validation must pass and the source table must hold at least one row; otherwise a
        /// message is shown and nothing is written.
        /// </summary>
        private void cwin__ButtonOkClickEvent1(object sender, RoutedEventArgs e)
        {
            FusilTransValidationHelper _validation = new FusilTransValidationHelper();
            if (_validation.HeaderValidation(_configData, _configData._headerData))
            {
                if (_source != null && _source.Rows.Count > 0)
                {
                    MultipleBarcodeExpDateUpdationProcess();
                }
                else
                {
                    _msgh.MessageBox(CalroVio.Enums.MessageType.Information, "Report should be have atleast one row.");
                }
            }
        }

        /// <summary>
        /// Appends three statements per source row (FBarcodeMst update, edited-barcode query,
        /// history insert), all with the same new date, so three rows give nine statements sent in
        /// one call. Each row supplies its own BarcodeId, BId and old ExpiryDate text. A
        /// non-numeric BarcodeId or BId cell makes Convert.ToInt64 throw before anything is sent.
        /// </summary>
        void MultipleBarcodeExpDateUpdationProcess()
        {
            DateTime expDate = _configData._headerData.GetDateTimeTValue(CYRARELColNames.ExpiryDate.ToString());
            string ExpDate = expDate.ToString("yyyy-MM-dd");
            StringBuilder qry = new StringBuilder();
            for (int i = 0; i < _source.Rows.Count; i++)
            {
                Dictionary<string, object> updateData = new Dictionary<string, object>();
                if (!string.IsNullOrEmpty(ExpDate)) updateData.Add("ExpiryDate", _pqh.GetStringValueForPosting(ExpDate));
                string BarcodeId = _source.Rows[i][FCols.BarcodeId.ToString()].ToString();
                string bId = _source.Rows[i][FCols.BId.ToString()].ToString();
                string OldExpdate = _source.Rows[i][CYRARELColNames.ExpiryDate.ToString()].ToString();
                qry.AppendLine(_pqh.PrepareUpdateQuery(FTables.FBarcodeMst.ToString(), updateData, "where BarcodeId = " + BarcodeId));
                qry.AppendLine(new CYRARELTransHelper().InsertEditedBarcodeMstQuery(BarcodeId.ToString()));
                qry.AppendLine(BarcodeOSPUpdateHistory(Convert.ToInt64(BarcodeId.ToString()), Convert.ToInt64(bId.ToString()), OldExpdate, ExpDate));
            }

            string msg = new GetDataBaseResultHelper().GetResultFromDB(qry.ToString());
            // Every source row's ExpiryDate is set to the new text only after the single call
            // succeeds; on failure the rows stay untouched and the message is shown.
            if (string.IsNullOrEmpty(msg))
            {
                _msgh.MessageBox(CalroVio.Enums.MessageType.Information, "ExpiryDate updated successfully.");
                for (int i = 0; i < _source.Rows.Count; i++)
                {
                    _source.Rows[i][CYRARELColNames.ExpiryDate.ToString()] = ExpDate;
                }
                cwin.Close();
            }
            else
            {
                _msgh.MessageBox(CalroVio.Enums.MessageType.Information, msg);
            }
        }

        /// <summary>
        /// Builds an ExpirtyDateUpdate element holding one old/new pair and returns the helper's
        /// history insert query as text. Callers append it to their batch; it is not run here.
        /// </summary>
        string BarcodeOSPUpdateHistory(long barcodeId, long bId, string oldExpDate, string newExpDate)
        {
            XElement xml_Data = new XElement("ExpirtyDateUpdate");
            xml_Data.Add(new CYRARELTransHelper().PrepareEditMstXelement("ExpirtyDate", oldExpDate.ToString(), newExpDate));
            return new CYRARELTransHelper().InsertEditBarcodeHistoryQuery(barcodeId, bId, xml_Data.ToString(), "Expirty Date Update");
        }

        /// <summary>
        /// Both layouts hold the HExpDate and BExpDate columns under one Header group. Only the
        /// single-row layout places FIBarcodes first, so positions run 0 to 2 there and 0 to 1 in
        /// the table layout.
        /// </summary>
        FTransFeaturesData GetBarcodesExpDateCol(bool isMultiple)
        {
            FTransFeaturesData configData = new FTransFeaturesData(0);
            HFD hfd = new HFD(0);
            hfd.GBName = "Barcode Expiry Date";
            hfd.address = FTabs.Header.ToString();
            hfd.RowDefinitions = 0;
            hfd.ColumnDefinitions = 0;
            if (!isMultiple)
            {
                configData.HeaderColsList.Add(new FIBarcodes(configData.HeaderColsList.Count, hfd.address).colData);
                configData.HeaderColsList.Add(new RGFHExpDate(configData.HeaderColsList.Count, hfd.address).colData);
                configData.HeaderColsList.Add(new RGFBExpDate(configData.HeaderColsList.Count, hfd.address).colData);
            }
            else
            {
              configData.HeaderColsList.Add(new RGFHExpDate(configData.HeaderColsList.Count, hfd.address).colData);
              configData.HeaderColsList.Add(new RGFBExpDate(configData.HeaderColsList.Count, hfd.address).colData);
            }

            configData.HfdList.Add(hfd);
            // Select is lazy, so ToList is what forces the lambda to run and set LabelWidth to 100
            // on every header column.
            configData.HeaderColsList.Select(x => { x.LabelWidth = 100; return x; }).ToList();
            return configData;
        }

        /// <summary>
        /// Builds a 350 by 50 TextBlock column named Text, carrying a fixed caption at the given
        /// position and address.
        /// </summary>
        public TransColumnPropertiesData GetLabel(int position, string address)
        {
            TransColumnPropertiesData data = new TransColumnPropertiesData();
            data.ColumnName = "Text";
            data.Caption = "Attributes updation access on the given Source of Report.";
            data.DataType = FDataTypes.TextBlock.ToString();
            data.Position = position;
            data.Address = address;
            data.Width = 350;
            data.Height = 50;
            return data;
        }
        /// <summary>
        /// After the sub-window configuration is saved, the window closes and the single-row
        /// constructor reopens it with _rowData, so the new settings apply there.
        /// </summary>
        public void GetConfigData(object sender)
        {
            if (new FConfigHelper().AssignSubWindowConfiguration(Convert.ToInt32(FOtherTabs.BarcodeExpDateUpdation), FOtherTabs.BarcodeExpDateUpdation.ToString(), _configData, this))
            {
                cwin.Close();
                new CYRARELBarcodesExpDateUpdationUC(_rowData);
            }
        }

        /// <summary>
        /// Configuration starts from the table layout, which has no barcode column.
        /// </summary>
        public override FTransFeaturesData GetTransConfigBtnClick(object sender)
        {
            return GetBarcodesExpDateCol(true);
        }

        /// <summary>
        /// Restore also uses the table layout and fills in the 500 by 400 default size.
        /// </summary>
        public override FTransFeaturesData GetTransConfigRestoreClick(object sender)
        {
            FTransFeaturesData xml = GetBarcodesExpDateCol(true);
            xml = SetWindowHeightWidth(xml);
            return xml;
        }
    }
}
