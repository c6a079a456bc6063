/*
 * Shows a modal window that sets the WSP rate of one barcode or of several barcodes at once. A
 * DataRow constructor handles the single case and a DataTable constructor the multiple case. Each
 * builds a header layout with an editable HWSP field, loads the current barcode and WSP rows from
 * dbo.FBRates into the body grid, pre-fills HWSP from the first matching rate, and then blocks in
 * ShowDialog. On Update, the header is validated and three SQL statements per barcode (rate
 * update, edited-master insert, history insert) are joined and sent in a single call. An empty
 * result counts as success, and the new rate is then written back into the caller's row or table
 * before the window closes.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using TellaDex.Helpers;
using FI_MessageLib.Default;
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
using System.Xml.Linq;

namespace WelroLor.Transactions
{
    public class CYRARELBarcodesWSPUpdationUC : LandevelBaseTrans, IFSubWindowConfig
    {
        LandevelTransDesigner _dh;
        CustomGrid mainGrid;
        public CustomWindow cwin;
        DataRow _rowData;
        DataTable _source;
        private FIDevExpHelper _dexph;
        private FI_MessageLib.Helper.MSGHelper _msgh;
        /// <summary>
        /// In single mode, the role's saved screen configuration is applied before the header grid
        /// is built. The window has a fixed size of 300 by 500 and is passed this, unlike the
        /// multiple-mode window.
        /// </summary>
        public CYRARELBarcodesWSPUpdationUC(DataRow rowData)
        {
            _rowData = rowData;
            _dh = new LandevelTransDesigner(this);
            mainGrid = new CustomGrid();
            _configData = GetBarcodeWSPUpdationCols(false);

            _configData = new FApplyScreenConfigHelper()
                .ApplyConfiguration(Convert.ToInt32(FOtherTabs.BarcodeWSPUpdation),
                LoginUserSession._userConfigRoleId, _configData);
            mainGrid = _dh.GetHeaderDesignProcess(_configData);
            // The id is converted to Int64 and back to text, so only digits reach IsIdList and the
            // queries.
            var barcodeId = Convert.ToInt64(_rowData[FCols.BarcodeId.ToString()]);
            GetBodyDataSource(barcodeId.ToString());
            AssignBarcodeWSPToWindow(barcodeId.ToString());
            cwin = new CustomWindow(mainGrid, "Update", "Close", "Barcode WSP Updation", false, this);
            cwin.Height = 300;
            cwin.Width = 500;
            cwin._ButtonOkClickEvent += cwin__ButtonOkClickEvent;
            cwin.ShowDialog();
        }
        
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
        /// <summary>
        /// Returns true only when every comma-separated part, once trimmed, parses as a long. For
        /// example, "12, 40" passes, while "12,,40" and "12,x" fail because an empty or non-numeric
        /// part does not parse.
        /// </summary>
        private static bool IsIdList(String ids)
        {
            return ids.Split(',').All(part =>
            {
                long id;
                return long.TryParse(part.Trim(), out id);
            });
        }
        /// <summary>
        /// The query runs only for a non-empty, valid id list. Each result row becomes one body
        /// item, and each value is copied under its column name, so the aliases Barcodes, BarcodeId
        /// and WSP must match the body column names.
        /// </summary>
        private void GetBodyDataSource(String barcodeId)
        {
            if (!string.IsNullOrEmpty(barcodeId) && IsIdList(barcodeId))
            {
                var bfd = new LandevelDesignerHelper().GetBFD(FTabs.AddProducts.ToString(), _configData);
                // Every matching FBRates row is loaded, so a barcode with several rate rows
                // appears several times in the grid.
                var lcodeQuery = " select dbo.GetBarcodeName(BarcodeId) as Barcodes,BarcodeId, WSP from dbo.FBRates where BarcodeId in(" + barcodeId + ")";
                var dt = new GetDataBaseResultHelper().GetDataTableByQuery(lcodeQuery);
                if (dt != null && dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        var itemData = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfd)));
                        for (int j = 0; j < dt.Columns.Count; j++)
                        {
                            itemData.AssignKeyValue(dt.Columns[j].ColumnName, dt.Rows[i][dt.Columns[j]]);
                        }
                        _dexph.AddItemsToSource(bfd, itemData);
                    }
                }
            }
        }
        /// <summary>
        /// Handles Update in single mode. Nothing is saved unless header validation passes.
        /// </summary>
        void cwin__ButtonOkClickEvent(object sender, RoutedEventArgs e)
        {
            if (new LandevelTransValidationHelper().HeaderValidation(_configData, _configData._headerData))
            {
                BarcodeWSPUpdationProcess();
            }

        }
        /// <summary>
        /// top(1) fetches at most one row, and aliasing WSP as HWSP makes the current rate fill the
        /// editable header field. With several ids and no ORDER BY, the database chooses which
        /// barcode's rate is shown.
        /// </summary>
        private void AssignBarcodeWSPToWindow(String barcodeId)
        {
            if (!string.IsNullOrEmpty(barcodeId) && IsIdList(barcodeId))
            {
                var lcodeQuery = " select top(1) dbo.GetBarcodeName(BarcodeId) as Barcodes,BarcodeId,WSP as HWSP from dbo.FBRates a where BarcodeId in (" + barcodeId + ") ";
                var dt = new GetDataBaseResultHelper().GetDataTableByQuery(lcodeQuery);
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
        /// Reads the new rate from the header and the ids and old WSP from the source row. The
        /// three statements are appended line by line and sent in one database call.
        /// </summary>
        private void BarcodeWSPUpdationProcess()
        {
            var HWSP = _configData._headerData.GetDecimalTValue(CYRARELColNames.HWSP.ToString());
            var BarcodeId = Convert.ToInt64(_rowData[FCols.BarcodeId.ToString()]);
            var bId = Convert.ToInt64(_rowData[FCols.BId.ToString()]);
            var oldOSP = Convert.ToDecimal(_rowData[CYRARELColNames.WSP.ToString()]);
            StringBuilder sbuilder = new StringBuilder();
            sbuilder.AppendLine(new CYRARELBarcodeAttUpdateHelper().FBWSPUpdationProcess(BarcodeId.ToString(), HWSP, bId));
            sbuilder.AppendLine(new CYRARELTransHelper().InsertEditedBarcodeMstQuery(BarcodeId.ToString()));
            sbuilder.AppendLine(BarcodeWSPUpdateHistory(BarcodeId, bId, oldOSP));
            // An empty result string is treated as success. Any other result leaves the window
            // open and the row unchanged.
            if (string.IsNullOrEmpty(new GetDataBaseResultHelper().GetResultFromDB(sbuilder.ToString())))
            {
                _msgh.MessageBox(CalroVio.Enums.MessageType.Saved, "Barcode WSP updated successfully.");
                // Only a positive HWSP is copied back into the caller's row, even though the
                // update statement was sent whatever the value.
                if (HWSP > 0)
                {
                    _rowData[CYRARELColNames.WSP.ToString()] = HWSP;
                }
                cwin.Close();
            }
        }
       
       /// <summary>
       /// Builds a WSPUpdate XML element holding the old and new values and wraps it in a history
       /// insert labelled "WSP Update". The new value is read again from the header, so it matches
       /// what was saved.
       /// </summary>
       private String BarcodeWSPUpdateHistory(Int64 barcodeId, Int64 bId, decimal oldOSP)
        {
            var editElements = new XElement("WSPUpdate");
            editElements.Add(new CYRARELTransHelper().PrepareEditMstXelement("WSP", oldOSP.ToString(),
                            _configData._headerData.GetDecimalTValue(CYRARELColNames.HWSP.ToString()).ToString()));
            return new CYRARELTransHelper().InsertEditBarcodeHistoryQuery(barcodeId, bId, editElements.ToString(), "WSP Update");
        }
        #region Multiple Items
        /// <summary>
        /// In multiple mode, no saved screen configuration is applied. The window is 400 by 400 and
        /// uses its own Update handler.
        /// </summary>
        public CYRARELBarcodesWSPUpdationUC(DataTable source)
        {
            _source = source;
            _dh = new LandevelTransDesigner(this);
            mainGrid = new CustomGrid();
            _configData = GetBarcodeWSPUpdationCols(true);
            mainGrid = _dh.GetHeaderDesignProcess(_configData);
            String barcodeIds = string.Empty;
            // A comma follows every id except the last: rows with ids 5, 9 and 12 give "5,9,12".
            // An empty table gives an empty string, so both loaders skip their queries.
            for (int i = 0; i < _source.Rows.Count; i++)
            {
                if (_source.Rows.Count <= i + 1)
                {
                    barcodeIds += _source.Rows[i][FCols.BarcodeId.ToString()].ToString();
                }
                else
                {
                    barcodeIds += _source.Rows[i][FCols.BarcodeId.ToString()].ToString() + ",";
                }
            }
            GetBodyDataSource(barcodeIds);
            AssignBarcodeWSPToWindow(barcodeIds);
            cwin = new CustomWindow(mainGrid, "Update", "Close", "Barcode WSP Updation", false);
            cwin.Height = 400;
            cwin.Width = 400;
            cwin._ButtonOkClickEvent += cwin__ButtonOkClickEvent1;
            cwin.ShowDialog();
        }

        /// <summary>
        /// The single HWSP value is applied to every row of the source table, and all rows go into
        /// one batch, so the database receives all rows' statements in a single call.
        /// </summary>
        void cwin__ButtonOkClickEvent1(object sender, RoutedEventArgs e)
        {
            if (new LandevelTransValidationHelper().HeaderValidation(_configData, _configData._headerData))
            {
                var HWSP = _configData._headerData.GetDecimalTValue(CYRARELColNames.HWSP.ToString());
                StringBuilder sbuilder = new StringBuilder();
                for (int i = 0; i < _source.Rows.Count; i++)
                {
                    var BarcodeId = _source.Rows[i][FCols.BarcodeId.ToString()].ToString();
                    // bId is parsed with Convert.ToInt64, so a null or non-numeric value throws
                    // before anything is sent.
                    var bId = Convert.ToInt64(_source.Rows[i][FCols.BId.ToString()].ToString());
                    decimal oldOSP;
                    // TryParse turns a null or unparsable old WSP into 0, so the history records 0
                    // as the old value.
                    decimal.TryParse(Convert.ToString(_source.Rows[i][CYRARELColNames.WSP.ToString()]), out oldOSP);
                    sbuilder.AppendLine(new CYRARELBarcodeAttUpdateHelper().FBWSPUpdationProcess(BarcodeId.ToString(), HWSP, bId));
                    sbuilder.AppendLine(new CYRARELTransHelper().InsertEditedBarcodeMstQuery(BarcodeId.ToString()));
                    sbuilder.AppendLine(BarcodeWSPUpdateHistory(Convert.ToInt64(BarcodeId.ToString()), bId, oldOSP));
                   
                }
                if (string.IsNullOrEmpty(new GetDataBaseResultHelper().GetResultFromDB(sbuilder.ToString())))
                {
                    _msgh.MessageBox(CalroVio.Enums.MessageType.Saved, "Barcode WSP updated successfully.");
                    for (int i = 0; i < _source.Rows.Count; i++)
                    {
                         if (HWSP > 0)
                        {
                            _source.Rows[i]["WSP"] = HWSP;
                            // AcceptChanges marks the row as unchanged, so the written WSP does
                            // not appear as a pending edit in the DataTable.
                            _source.Rows[i].AcceptChanges();
                        }
                    }
                    cwin.Close();

                }
            }
        }
        #endregion
       


        /// <summary>
        /// Adds two header design rows of height 50. Single mode gets a read-only barcode column
        /// and multiple mode gets an explanatory label, and the editable HWSP field then takes the
        /// next position.
        /// </summary>
        private FTransFeaturesData GetBarcodeWSPUpdationCols(Boolean isMultipe)
        {
            var configdata = new FTransFeaturesData(0);

            configdata.DesignList.Add(new TransConfigDesignData() { Row = 0, RowHeight = 50 });
            configdata.DesignList.Add(new TransConfigDesignData() { Row = 1, RowHeight = 50 });
            var hfdDesignData = new HFD(0);
            hfdDesignData.GBName ="Barcode WSP Updation";
            hfdDesignData.address = FTabs.Header.ToString();
            hfdDesignData.RowDefinitions = 0;
            if (!isMultipe)
            {
                configdata.HeaderColsList.Add(new CYRARELBarcodes(configdata.HeaderColsList.Count(),
              hfdDesignData.address, true, false).colData);
            }
            else
            {
                configdata.HeaderColsList.Add(GetLabel(configdata.HeaderColsList.Count(), hfdDesignData.address));
            }

            configdata.HeaderColsList.Add(new RGFHWSP(configdata.HeaderColsList.Count(),
                                hfdDesignData.address, false).colData);
           
            configdata.HfdList.Add(hfdDesignData);
            var bfd = new BFD(1);
            bfd.TabName = "Barcode Token";
            bfd.address = FTabs.AddProducts.ToString();
            bfd.RowDefinitions = 1;
            bfd.SetGCMinHeight(100);
            int pos = 0;

            // Pre-increment with += numbers the body columns from 1: barcodes is 1 and WSP is 2.
            bfd.bodyColsList.Add(new CYRARELBarcodes(pos+= 1, bfd.address, true, false).colData);
            bfd.bodyColsList.Add(new RGFWSP(pos += 1, bfd.address, true).colData);
            configdata.BfdList.Add(bfd);

            return configdata;
        }
        public TransColumnPropertiesData GetLabel(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = "Text",
                Caption = "WSP updation access on the given Source of Report.",
                DataType = FDataTypes.String.ToString(),
                Position = position,
                Address = address,
                Width=350,
                Height=50
            };
        }
        /// <summary>
        /// When the sub-window configuration is saved, the window closes and reopens through the
        /// single-row constructor with _rowData, which picks up the new settings.
        /// </summary>
        public void GetConfigData(object sender)
        {
            if (new FConfigHelper().AssignSubWindowConfiguration(Convert.ToInt32(FOtherTabs.BarcodeWSPUpdation),
                FOtherTabs.BarcodeWSPUpdation.ToString(), _configData, this))
            {
                cwin.Close();
                new CYRARELBarcodesWSPUpdationUC( _rowData);
            }
        }
        /// <summary>
        /// The configure and restore handlers always build the multiple-mode layout, whichever
        /// constructor opened the window.
        /// </summary>
        public override FTransFeaturesData GetTransConfigBtnClick(object sender)
        {
            return GetBarcodeWSPUpdationCols(true);
        }
        public override FTransFeaturesData GetTransConfigRestoreClick(object sender)
        {
            // Restore also fills zero window dimensions with 300 by 500, while the configure
            // handler returns the layout without them.
            var configData = GetBarcodeWSPUpdationCols(true);
            configData = SetWindowHeightWidth(configData);
            return configData;
        }
    }
}
