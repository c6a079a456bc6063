/*
 * Shows a modal dialog that changes the OSP value of one barcode (DataRow constructor) or of a
 * list of barcodes (DataTable constructor). Each constructor builds the layout with
 * GetBarcodeOSPUpdationCols, designs the header grid, fills the body grid and header fields from
 * dbo.FBRates, then calls ShowDialog and waits there until the window closes. On Update, header
 * validation runs; for each barcode an OSP update, an edited-master insert and a history insert
 * are queued and sent as one batch. _configData links the steps, because its header HOSP value
 * feeds both the update and the history record.
 */
using CalroVio.Enums;
using BelveLin.Helpers;
using FI_MessageLib.Default;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.CustomControls;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows;

namespace WelroLor.Transactions
{
    /// <summary>
    /// GetConfigData, from IFSubWindowConfig, reopens the single-edit dialog once a new sub-window
    /// configuration is saved.
    /// </summary>
    public class CYRARELBarcodesOSPUpdationUC : LandevelBaseTrans,IFSubWindowConfig
    {
        //Used to declare LandevelTransDesigner
        LandevelTransDesigner _dh;

        //Used to design mainGrid
        CustomGrid mainGrid;

        //Used to show the given sub window's notification.
        public FI_MessageLib.Default.CustomWindow cwin;

        //Used to get Barcode id if the user doing single level edit.
        private DataRow _rowData;

        //Used to get data table if the user doing code level bulk edit.
        private DataTable _source;

        //Used to get row level data
        private FIDevExpHelper _dexph;

        //Used to show alert messages
        MSGHelper _msgh;

        #region Constructor
        /// <summary>
        /// Used to update OSP for single barcode
        /// </summary>
        public CYRARELBarcodesOSPUpdationUC(DataRow rowData)
        {
            // Stored first because BarcodeOSPUpdationProcess and GetConfigData read this row after
            // the dialog opens.
            _rowData = rowData;
            _dh = new LandevelTransDesigner(this);
            mainGrid = new CustomGrid();
            _configData = GetBarcodeOSPUpdationCols(false);
            // Only the single-edit path applies the saved screen configuration for the user's role
            // to the default layout.
            _configData = new FApplyScreenConfigHelper().ApplyConfiguration(Convert.ToInt32(FOtherTabs.BARCODEOSP), LoginUserSession._userConfigRoleId, _configData);
            mainGrid = _dh.GetHeaderDesignProcess(_configData);
            // Convert.ToInt64 throws if the BARCODEID cell holds DBNull.
            Int64 barcodeId = Convert.ToInt64(_rowData[FCols.BARCODEID.ToString()]);
            GetBodyDataSource(barcodeId.ToString());
            AssignBarcodeOSPToWindow(barcodeId.ToString());
            cwin = new FI_MessageLib.Default.CustomWindow(mainGrid, "Update", "Close", "Barcode OSP Updation", false, this);
            cwin.Height = 300;
            cwin.Width = 500;
            // Subscribed before ShowDialog, because ShowDialog blocks until the window is closed.
            cwin._ButtonOkClickEvent += new CustomWindow.ButtonOkRoutedEventHandler(cwin__ButtonOkClickEvent);
            cwin.ShowDialog();
        }
        /// <summary>
        /// Replaces only a zero height or width with the defaults. For example, height 0 and width
        /// 600 become 300 and 600.
        /// </summary>
        private FTransFeaturesData SetWindowHeightWidth(FTransFeaturesData configdata)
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
        private string ToSafeIdList(string ids)
        {
            // Splits on commas, trims each entry and keeps only entries that long.TryParse
            // accepts. For example, "12, 7,abc," becomes "12,7", and the result is empty when
            // nothing parses.
            return string.Join(",", ids.Split(',').Select(s => s.Trim()).Where(s => { long v; return long.TryParse(s, out v); }));
        }
        private void GetBodyDataSource(string barcodeId)
        {
            if (!string.IsNullOrEmpty(barcodeId))
            {
                BFD bfd = new LandevelDesignerHelper().GetBFD(FTabs.RGFBARCODESOSP.ToString(), _configData);
                // Returns the display name, id and current OSP of every listed barcode, one row
                // each.
                string q = " select dbo.GetBarcodeName(BarcodeId) as Barcodes,BarcodeId, OSP from dbo.FBRates where BarcodeId in(" + ToSafeIdList(barcodeId) + ")";
                DataTable dt1 = new GetDataBaseResultHelper().GetDataTableByQuery(q);
                if (dt1 != null && dt1.Rows.Count > 0)
                {
                    for (int i = 0; i < dt1.Rows.Count; i++)
                    {
                        // A new FTransDynamicData is built for each result row from the body's
                        // default dictionary.
                        FTransDynamicData bData = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfd)));
                        for (int j = 0; j < dt1.Columns.Count; j++)
                        {
                            // Keys are the query's column aliases (Barcodes, BarcodeId, OSP), so
                            // the body cells are filled by name.
                            bData.AssignKeyValue(dt1.Columns[j].ColumnName, dt1.Rows[i][dt1.Columns[j]]);
                        }
                        _dexph.AddItemsToSource(bfd, bData);
                    }
                }
            }
        }

        void cwin__ButtonOkClickEvent(object sender, RoutedEventArgs e)
        {
            // The update runs only when header validation passes. Otherwise the dialog stays open
            // for correction.
            if (new LandevelTransValidationHelper().HeaderValidation(_configData, _configData._headerData))
            {
                BarcodeOSPUpdationProcess();
            }
        }
        private void AssignBarcodeOSPToWindow(string barcodeId)
        {
            if (!string.IsNullOrEmpty(barcodeId))
            {
                // top(1) means the header shows a single row. OSP is aliased HOSP so that it fills
                // the editable header field, and in bulk edit that field starts from one barcode's
                // current OSP.
                string q = " select top(1) dbo.GetBarcodeName(BarcodeId) as Barcodes,BarcodeId,OSP as HOSP from dbo.FBRates a where BarcodeId in (" + ToSafeIdList(barcodeId) + ") ";
                DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(q);
                if (dt != null && dt.Rows.Count > 0)
                {
                    // The outer loop runs at most once because of top(1).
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
        private void BarcodeOSPUpdationProcess()
        {
            // The new value comes from the edited HOSP header field, and the old value at 132
            // comes from the caller's row.
            decimal OSP = _configData._headerData.GetDecimalTValue(CYRARELColNames.HOSP.ToString());
            Int64 barcodeid = Convert.ToInt64(_rowData[FCols.BARCODEID.ToString()]);
            Int64 bId = Convert.ToInt64(_rowData[FCols.BARCODEBID.ToString()]);
            decimal oldOSP = Convert.ToDecimal(_rowData[CYRARELColNames.OSP.ToString()]);

            StringBuilder BarcodeUpdationQuery = new StringBuilder();
            
            // The update, the edited-master insert and the history insert are appended in this
            // order and sent as one batch at 139.
            BarcodeUpdationQuery.AppendLine(new CYRARELBarcodeAttUpdateHelper().FBOSPUpdationProcess(barcodeid.ToString(), OSP, bId));
            BarcodeUpdationQuery.AppendLine(new CYRARELTransHelper().InsertEditedBarcodeMstQuery(barcodeid.ToString()));
            BarcodeUpdationQuery.AppendLine(BarcodeOSPUpdateHistory(Convert.ToInt64(barcodeid), bId, oldOSP));
            // An empty result counts as success. A non-empty result leaves the window open with no
            // message.
            if (string.IsNullOrEmpty(new GetDataBaseResultHelper().GetResultFromDB(BarcodeUpdationQuery.ToString())))
            {
                _msgh.MessageBox(MessageType.Report, "Barcode OSP updated successfully.");
                // The caller's row is refreshed only for a positive OSP. With a zero value the
                // batch still runs, but the row keeps its old OSP.
                if (OSP > 0)
                {
                    _rowData[CYRARELColNames.OSP.ToString()] = OSP;
                }
                cwin.Close();
            }
        }
        #endregion

        #region Constructor for multiple levels edit 
        /// <summary>
        /// Used to update OSP for code level barcode list
        /// </summary>
        public CYRARELBarcodesOSPUpdationUC(DataTable source)
        {
            _source = source;
            _dh = new LandevelTransDesigner(this);
            mainGrid = new CustomGrid();
            // Passing true puts a text label in the header instead of a single barcode column.
            _configData = GetBarcodeOSPUpdationCols(true);
            mainGrid = _dh.GetHeaderDesignProcess(_configData);
            string barcodeIds = string.Empty;
            // Joins the ids with commas and no trailing comma. The check is true only at the last
            // index, so rows with ids 5, 9 and 12 give "5,9,12".
            for (int i = 0; i < _source.Rows.Count; i++)
            {
                if (_source.Rows.Count <= i + 1)
                {
                    barcodeIds += _source.Rows[i][FCols.BARCODEID.ToString()].ToString();
                }
                else
                {
                    barcodeIds += _source.Rows[i][FCols.BARCODEID.ToString()].ToString() + ",";
                }
            }
            GetBodyDataSource(barcodeIds);
            AssignBarcodeOSPToWindow(barcodeIds);
            // This window gets no owner argument, unlike the single-edit window.
            cwin = new FI_MessageLib.Default.CustomWindow(mainGrid, "Update", "Close", "Barcode OSP Updation", false);
            cwin.Height = 400;
            cwin.Width = 400;
            cwin._ButtonOkClickEvent += new CustomWindow.ButtonOkRoutedEventHandler(cwin__ButtonOkClickEvent1);
            cwin.ShowDialog();
        }

        void cwin__ButtonOkClickEvent1(object sender, RoutedEventArgs e)
        {
            if (new LandevelTransValidationHelper().HeaderValidation(_configData, _configData._headerData))
            {
                // The same header OSP is applied to every row in the source table.
                decimal OSP = _configData._headerData.GetDecimalTValue(CYRARELColNames.HOSP.ToString());
                StringBuilder BarcodeUpdationQuery = new StringBuilder();
                for (int i = 0; i < _source.Rows.Count; i++)
                {
                    string barcodeid = _source.Rows[i][FCols.BARCODEID.ToString()].ToString();
                    Int64 bId = Convert.ToInt64(_source.Rows[i][FCols.BARCODEBID.ToString()].ToString());
                    decimal oldOSP = Convert.ToDecimal(_source.Rows[i][CYRARELColNames.OSP.ToString()].ToString());
                    BarcodeUpdationQuery.AppendLine(new CYRARELBarcodeAttUpdateHelper().FBOSPUpdationProcess(barcodeid.ToString(), OSP, bId));
                    BarcodeUpdationQuery.AppendLine(new CYRARELTransHelper().InsertEditedBarcodeMstQuery(barcodeid.ToString()));
                    BarcodeUpdationQuery.AppendLine(BarcodeOSPUpdateHistory(Convert.ToInt64(barcodeid), bId, oldOSP));
                }
                // As in single edit, an empty result from the combined batch means success.
                if (string.IsNullOrEmpty(new GetDataBaseResultHelper().GetResultFromDB(BarcodeUpdationQuery.ToString())))
                {
                    _msgh.MessageBox(MessageType.Report, "Barcode OSP updated successfully.");
                    for (int i = 0; i < _source.Rows.Count; i++)
                    {
                        if (OSP > 0)
                        {
                            // The column is addressed by the literal "OSP". AcceptChanges sets
                            // each row back to Unchanged, so the new value is not reported as a
                            // pending modification.
                            _source.Rows[i]["OSP"] = OSP;
                            _source.Rows[i].AcceptChanges();
                        }
                    }
                    cwin.Close();
                }
            }
        }

        #region Event History
        /// <summary>
        /// Wraps one edit entry (column OSP, old value, current HOSP value) in an OSPUpdate element
        /// and passes its XML text to the history insert labelled "OSP Update". It reads HOSP from
        /// the header, so it records the value that the batch is saving.
        /// </summary>
        private string BarcodeOSPUpdateHistory(Int64 barcodeId, Int64 bId, decimal oldOSP)
        {
            //History
            System.Xml.Linq.XElement PMainXelement = new System.Xml.Linq.XElement("OSPUpdate");
            PMainXelement.Add(new CYRARELTransHelper().PrepareEditMstXelement(CYRARELColNames.OSP.ToString(), oldOSP.ToString(), _configData._headerData.GetDecimalTValue(CYRARELColNames.HOSP.ToString()).ToString()));
            return new CYRARELTransHelper().InsertEditBarcodeHistoryQuery(barcodeId, bId, PMainXelement.ToString(), "OSP Update");
        }
        #endregion
        #endregion
        #region Rules
        /// <summary>
        /// Used to get Barcode config data.
        /// </summary>
        /// <param name="isMultipe">Used to check whether the process is single or bulk</param>
        /// <returns>Barcode config</returns>
        FTransFeaturesData GetBarcodeOSPUpdationCols(bool isMultipe)
        {
            FTransFeaturesData configdata = new FTransFeaturesData(0);
            // Two design rows of height 50 each, one for the header group and one for the body
            // tab.
            configdata.DesignList.Add(new TransConfigDesignData { Row = 0, RowHeight = 50 });
            configdata.DesignList.Add(new TransConfigDesignData { Row = 1, RowHeight = 50 });
            //Header
            HFD hfd = new HFD(0);
            hfd.GBName = "Barcode OSP Updation";
            hfd.address = FTabs.MASTERCONTROLS.ToString();
            hfd.RowDefinitions = 0;
            // Single edit shows the barcode column at header position 0, and bulk edit shows the
            // label there. HOSP follows at position 1 either way.
            if (!isMultipe)
            {
                configdata.HeaderColsList.Add(new CYRARELBarcodes(configdata.HeaderColsList.Count(), hfd.address, true, false).colData);
            }
            else
            {
                configdata.HeaderColsList.Add(GetLabel(configdata.HeaderColsList.Count(), hfd.address));
            }
            configdata.HeaderColsList.Add(new RGFHOSP(configdata.HeaderColsList.Count(), hfd.address, false).colData);
            configdata.HfdList.Add(hfd);
            //BarcodeOSP
            BFD bfd = new BFD(1);
            bfd.TabName = "Barcode OSP";
            bfd.address = FTabs.RGFBARCODESOSP.ToString();
            bfd.RowDefinitions = 1;
            bfd.SetGCMinHeight(100);
            // Pre-increment gives the body columns positions 1 and 2.
            int i = 0;
            bfd.bodyColsList.Add(new CYRARELBarcodes(++i, bfd.address, true, false).colData);
            bfd.bodyColsList.Add(new RGFOSP(++i, bfd.address, true).colData);
            configdata.BfdList.Add(bfd);
            return configdata;
        }
        /// <summary>
        /// Builds a read-only LABEL column, 350 by 50, that stands in for the barcode field in bulk
        /// mode.
        /// </summary>
        public TransColumnPropertiesData GetLabel(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = "Text",
                Caption = "OSP updation access on the given Source of Report.",
                DataType = FDataTypes.LABEL.ToString(),
                Position = position,
                Address = address,
                Width = 350,
                Height = 50

            };
        }

        public void GetConfigData(object sender)
        {
            // When a configuration is assigned, the current dialog closes and a new single-edit
            // instance opens for the same row, rebuilding the layout with the new settings.
            if (new FConfigHelper().AssignSubWindowConfiguration(Convert.ToInt32(FOtherTabs.BARCODEOSP), FOtherTabs.BARCODEOSP.ToString(), _configData, this))
            {
                cwin.Close();
                new CYRARELBarcodesOSPUpdationUC(_rowData);
            }
        }

        //Used to get multiple barcode OSP default configurations
        public override FTransFeaturesData GetTransConfigBtnClick(object sender)
        {
            // The configuration button always starts from the bulk-mode layout.
            return GetBarcodeOSPUpdationCols(true);
        }

        //Used to restore default configurations with the default window size
        public override FTransFeaturesData GetTransConfigRestoreClick(object sender)
        {
            // Restores the bulk-mode layout and fills any zero window size with the 300 by 500
            // defaults.
            FTransFeaturesData configdata = GetBarcodeOSPUpdationCols(true);
            configdata = SetWindowHeightWidth(configdata);
            return configdata;
        }
        #endregion
    }
}
