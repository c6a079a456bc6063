/*
 * Opens a modal dialog that sets a token rate or token amount on one barcode or on a set of
 * barcodes, and saves the change together with an edit-history record. Each constructor builds a
 * column layout, loads the current rates of the chosen barcodes into a read-only body grid, sets
 * both header inputs to zero and then blocks in ShowDialog until the window closes. When Update is
 * pressed, the handler reads the two header values and builds, for every barcode, a token update,
 * an edited-master insert and a history insert. It sends them as one batch, and when the result is
 * empty it copies the new values back into the caller's rows and closes the window.
 * LostKeyboardFocus makes the two inputs exclusive, so a positive value in one resets the other to
 * zero. All of these methods share the inherited _configData header.
 */
using CalroVio.Enums;
using FI_MessageLib.Default;
using CalveRel.Constants;
using BelveLin.Helpers;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;

namespace WelroLor.Transactions
{
    public class CYRARELBarcodesTokenUpdationUC : LandevelBaseTrans, IFSubWindowConfig
    {
        private LandevelTransDesigner _dh;
        public CustomWindow cwin;
        private DataRow _rowData;
        private DataTable _source;
        FIDevExpHelper _dexph;
        FI_MessageLib.Helper.MSGHelper _msgh;

        /// <summary>
        /// Single-barcode entry point, fed one row that must carry BarcodeId, BId, HeaderId,
        /// TokenRate and TokenAmt columns.
        /// </summary>
        public CYRARELBarcodesTokenUpdationUC(DataRow rowData)
        {
            _rowData = rowData;
            _dh = new LandevelTransDesigner(this);
            // Passing false puts a barcode field into the header instead of the explanatory label;
            // the role-based screen configuration is then layered on top.
            _configData = GetBarcodeTokenUpdationCols(false);

            _configData = new FApplyScreenConfigHelper().ApplyConfiguration(Convert.ToInt32(FOtherTabs.BarcodeTokenUpdation),
                FI_SessionLib.Constants.LoginUserSession._userConfigRoleId, _configData);
            var gridHeader = _dh.GetHeaderDesignProcess(_configData);
            // Convert.ToInt64 throws if the cell is DBNull; the id goes back to text so the single
            // and multi-row paths share GetBodyDataSource.
            long BarcodeId = Convert.ToInt64(_rowData[FCols.BarcodeId.ToString()]);
            GetBodyDataSource(BarcodeId.ToString());

            // Runs after the body is loaded and before the window is shown, so the inputs always
            // start at zero.
            AssignBarcodeRatesToWindow();
            cwin = new CustomWindow(gridHeader, "Update", "Close", "Barcode Token Updation", false, this);
            cwin.Height = 400;
            cwin.Width = 450;
            cwin._ButtonOkClickEvent += cwin__ButtonOkClickEvent;
            // ShowDialog blocks, so this constructor returns only after the window has been
            // closed.
            cwin.ShowDialog();
        }

        /// <summary>
        /// Fills in a 400 by 400 default only where a dimension is zero and keeps any size already
        /// set.
        /// </summary>
        private FTransFeaturesData SetWindowHeightWidth(FTransFeaturesData configdata)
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
        /// Accepts a comma-separated id list and keeps only the pieces that parse as long, so "12,
        /// abc,34" becomes "12,34". If nothing survives, it returns without touching the grid. Each
        /// result row is copied column by column into a fresh dynamic row built from the body's
        /// default dictionary and appended to the grid source.
        /// </summary>
        private void GetBodyDataSource(string barcodeId)
        {
            if (!string.IsNullOrEmpty(barcodeId))
            {
                long parsedId;
                string safeIds = string.Join(",", barcodeId.Split(',')
                    .Select(x => x.Trim())
                    .Where(x => long.TryParse(x, out parsedId)));
                if (string.IsNullOrEmpty(safeIds))
                {
                    return;
                }

                var d = new LandevelDesignerHelper().GetBFD(FTabs.BarcodeTokenUpdation.ToString(), _configData);

                // The query returns barcode name, id and current token values, one row per id
                // found in FBRates.
                string _query = " select dbo.GetBarcodeName(BarcodeId) as Barcodes,BarcodeId, TokenRate,TokenAmt from dbo.FBRates where BarcodeId in(" + safeIds + ")";
                DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(_query);

                // A null or empty result leaves the grid empty.
                if (dt != null && dt.Rows.Count > 0)
                {
                    for (int j = 0; j < dt.Rows.Count; j++)
                    {
                        // This local _rowData shadows the field, so the caller's row is not
                        // changed here.
                        var _rowData = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(d)));
                        for (int i = 0; i < dt.Columns.Count; i++)
                        {
                            _rowData.AssignKeyValue(dt.Columns[i].ColumnName, dt.Rows[j][dt.Columns[i]]);
                        }
                        _dexph.AddItemsToSource(d, _rowData);
                    }
                }
            }
        }

        private void cwin__ButtonOkClickEvent(object sender, RoutedEventArgs e)
        {
            BarcodeTokenUpdationProcess(); 
        }

        /// <summary>
        /// HeaderId is copied only when a single row was given; in the multi-row path _rowData is
        /// null and only the two zero values are set.
        /// </summary>
        private void AssignBarcodeRatesToWindow()
        {
            if (_rowData != null)
            {
                _configData._headerData.AssignKeyValue(FCols.HeaderId.ToString(), _rowData[FCols.HeaderId.ToString()]);
            }
            _configData._headerData.AssignKeyValue(CYRARELColNames.TokenAmt.ToString(), Decimal.Zero);
            _configData._headerData.AssignKeyValue(CYRARELColNames.TokenRate.ToString(), Decimal.Zero);
        }

        /// <summary>
        /// Proceeds when either value is positive; both at zero shows a prompt instead. The old
        /// values come from the caller's row before it is overwritten, so the history keeps the
        /// before state. A non-empty result string counts as failure, and the dialog then stays
        /// open with nothing changed locally.
        /// </summary>
        private void BarcodeTokenUpdationProcess()
        {
            decimal tokenAmt = _configData._headerData.GetDecimalTValue(CYRARELColNames.TokenAmt.ToString());
            decimal tokenRate = _configData._headerData.GetDecimalTValue(CYRARELColNames.TokenRate.ToString());
            if(tokenAmt > 0 || tokenRate > 0)
            {
                long barcodeId = Convert.ToInt64(_rowData[FCols.BarcodeId.ToString()]);
                long bId = Convert.ToInt64(_rowData[FCols.BId.ToString()]);

                // An empty or DBNull cell gives an empty string here, which makes
                // Convert.ToDecimal throw.
                decimal oldTokenRate = Convert.ToDecimal(_rowData[CYRARELColNames.TokenRate.ToString()].ToString());
                decimal oldTokenAmount = Convert.ToDecimal(_rowData[CYRARELColNames.TokenAmt.ToString()].ToString());
                var _query = new StringBuilder();
                _query.AppendLine(new CYRARELBarcodeAttUpdateHelper().FBTokenUpdationProcess(barcodeId.ToString(), tokenAmt, tokenRate, bId));
                _query.AppendLine(new CYRARELTransHelper().InsertEditedBarcodeMstQuery(barcodeId.ToString()));
                _query.AppendLine(BarcodeTokenUpdateHistory(Convert.ToInt64(barcodeId.ToString()),bId,oldTokenRate,oldTokenAmount));
                var result = new GetDataBaseResultHelper().GetResultFromDB(_query.ToString());
                if (string.IsNullOrEmpty(result))
                {
                    _msgh.MessageBox(MessageType.Information, "Barcode Token updated successfully.");
                    // Writing into _rowData updates the caller's DataRow itself, because the
                    // reference was stored unchanged.
                    _rowData[CYRARELColNames.TokenAmt.ToString()] = tokenAmt;
                    _rowData[CYRARELColNames.TokenRate.ToString()] = tokenRate;
                    cwin.Close();
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Information, "Please enter Token Amt or Token Rate.");
            }
        }

        /// <summary>
        /// Multi-barcode entry point. The header shows a label instead of a barcode field, and no
        /// role-based screen configuration is applied.
        /// </summary>
        public CYRARELBarcodesTokenUpdationUC(DataTable source)
        {
            _source = source;
            _dh = new LandevelTransDesigner(this);
            _configData = GetBarcodeTokenUpdationCols(true);
            var gridHeader = _dh.GetHeaderDesignProcess(_configData);

            string ids = string.Empty;
            // Joins the ids with a comma after every row but the last, so rows 5, 7 and 9 give
            // "5,7,9"; an empty table gives "", which loads nothing.
            for (int i = 0; i < _source.Rows.Count; i++)
            {
                if(_source.Rows.Count <= (i + 1))
                {
                    ids += _source.Rows[i][FCols.BarcodeId.ToString()].ToString();
                }
                else
                {
                    ids = ids + _source.Rows[i][FCols.BarcodeId.ToString()].ToString() + ",";
                }
            }
            GetBodyDataSource(ids);
            AssignBarcodeRatesToWindow();

            cwin = new CustomWindow(gridHeader, "Update", "Close", "Barcode Token Updation", false);
            cwin.Height = 400;
            cwin.Width = 400;
            cwin._ButtonOkClickEvent += cwin__ButtonOkClickEvent1;
            cwin.ShowDialog();
        }

        /// <summary>
        /// Same rules as the single-row update, but every source row gets the same new values in
        /// one batch. Each history entry records that row's own old values, and on success every
        /// source row is overwritten.
        /// </summary>
        private void cwin__ButtonOkClickEvent1(object sender, RoutedEventArgs e)
        {
            decimal tokenAmt = _configData._headerData.GetDecimalTValue(CYRARELColNames.TokenAmt.ToString());
            decimal tokenRate = _configData._headerData.GetDecimalTValue(CYRARELColNames.TokenRate.ToString());
            if (tokenAmt > 0 || tokenRate > 0)
            {
                var _query = new StringBuilder();
                for (int i = 0; i < _source.Rows.Count; i++)
                {
                    long barcodeId = Convert.ToInt64(_source.Rows[i][FCols.BarcodeId.ToString()].ToString());
                    long bId = Convert.ToInt64(_source.Rows[i][FCols.BId.ToString()].ToString());

                    decimal oldTokenRate = Convert.ToDecimal(_source.Rows[i][CYRARELColNames.TokenRate.ToString()].ToString());
                    decimal oldTokenAmount = Convert.ToDecimal(_source.Rows[i][CYRARELColNames.TokenAmt.ToString()].ToString());
                    _query.AppendLine(new CYRARELBarcodeAttUpdateHelper().FBTokenUpdationProcess(barcodeId.ToString(), tokenAmt, tokenRate, bId));
                    _query.AppendLine(new CYRARELTransHelper().InsertEditedBarcodeMstQuery(barcodeId.ToString()));
                    _query.AppendLine(BarcodeTokenUpdateHistory(Convert.ToInt64(barcodeId.ToString()), bId, oldTokenRate, oldTokenAmount));
                }
                var result = new GetDataBaseResultHelper().GetResultFromDB(_query.ToString());
                if (string.IsNullOrEmpty(result))
                {
                    _msgh.MessageBox(MessageType.Information, "Barcode Token updated successfully.");
                    for (int i = 0; i < _source.Rows.Count; i++)
                    {
                        _source.Rows[i][CYRARELColNames.TokenAmt.ToString()] = tokenAmt;
                        _source.Rows[i][CYRARELColNames.TokenRate.ToString()] = tokenRate;
                    }
                    cwin.Close();
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Information, "Please enter Token Amt or Token Rate.");
            }
        }

        /// <summary>
        /// Builds a TokenUpdate XML element with one old-versus-new child for the rate and one for
        /// the amount, and returns the history insert text. The new values are read from the header
        /// at call time instead of being passed in, so history matches what was sent only while the
        /// header stays unchanged. Example: old rate 0, header rate 2.5 gives a TokenRate entry
        /// from "0" to "2.5".
        /// </summary>
        private string BarcodeTokenUpdateHistory(long barcodeId, long bId,
           decimal oldTokenRate, decimal oldTokenAmount)
        {
            var bodyElement = new XElement("TokenUpdate");
            var tokenRate=   _configData._headerData.GetDecimalTValue(CYRARELColNames.TokenRate.ToString()); 
             bodyElement.Add(new CYRARELTransHelper().PrepareEditMstXelement("TokenRate", 
                 oldTokenRate.ToString(),
                 (tokenRate).ToString()));
          var   tokenAmt= _configData._headerData.GetDecimalTValue(CYRARELColNames.TokenAmt.ToString());
            bodyElement.Add(new CYRARELTransHelper().PrepareEditMstXelement("TokenAmount",
                oldTokenAmount.ToString(),
                  (tokenAmt).ToString()));
            return new CYRARELTransHelper().InsertEditBarcodeHistoryQuery(barcodeId, bId, bodyElement.ToString(),"Token Update");
        }

        public override int LostKeyboardFocus(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            // Acts only on header columns, whose Address starts with "H" as set from FTabs.H in
            // the layout.
            if (columnData != null && columnData.Address.StartsWith("H") && rowData != null)
            {
                var hvalue = _configData._headerData.GetDecimalTValue(CalroVio.Enums.FCols.AmountInFC.ToString());
                switch (columnData.ColumnName)
                {
                    // Leaving TokenRate with a value such as 3 resets TokenAmt to zero, and the
                    // TokenAmt case does the reverse, so at most one stays positive after focus
                    // moves.
                    case "TokenRate":
                        var y = _configData._headerData.GetDecimalTValue(CYRARELColNames.TokenRate.ToString());
                        if (y > 0)
                        {
                            _configData._headerData.AssignKeyValue(CYRARELColNames.TokenAmt.ToString(), Decimal.Zero);
                        }
                        break;
                    case "TokenAmt":
                        var t = _configData._headerData.GetDecimalTValue(CYRARELColNames.TokenAmt.ToString());
                        if(t > 0)
                        {
                            _configData._headerData.AssignKeyValue(CYRARELColNames.TokenRate.ToString(), Decimal.Zero);
                        }
                        break;
                }
            }
            // Always returns 0, whatever the column.
            return 0;
        }

        /// <summary>
        /// Builds two 50-high rows: a header group holding either the barcode field or a label,
        /// followed by rate and amount inputs, and a body tab with barcode, rate and amount
        /// columns. Header positions start at 0 from the list count. The body uses index = index +
        /// 1, so its positions run 1 to 3.
        /// </summary>
        private FTransFeaturesData GetBarcodeTokenUpdationCols(bool isMultipe)
        {
            var configData = new FTransFeaturesData(0);
            configData.DesignList.Add(new TransConfigDesignData
            {
                Row = 0,
                RowHeight = 50
            });
            configData.DesignList.Add(new TransConfigDesignData
            {
                Row = 1,
                RowHeight = 50
            });
            var hfd = new HFD(0);
            hfd.GBName = "Barcode Token Updation";
            hfd.address = FTabs.H.ToString();
            hfd.RowDefinitions = 0;
            if (!isMultipe)
            {
                // The trailing flags differ from the rate and amount inputs below, which pass only
                // false, and from the body grid columns, which pass true.
                configData.HeaderColsList.Add(new CYRARELBarcodes(configData.HeaderColsList.Count(),hfd.address, true, false).colData);
            }
            else
            {
                configData.HeaderColsList.Add(GetLabel(configData.HeaderColsList.Count(), hfd.address));
            }
            configData.HeaderColsList.Add(new CYRARELTokenRate(configData.HeaderColsList.Count(), hfd.address, false).colData);
            configData.HeaderColsList.Add(new CYRARELTokenAmt(configData.HeaderColsList.Count(), hfd.address, false).colData);
            configData.HfdList.Add(hfd);

            var bfd = new BFD(1);
            bfd.TabName = "Barcode Token";
            bfd.address = FTabs.BarcodeTokenUpdation.ToString();
            bfd.SetGCMinHeight(100);
            bfd.RowDefinitions = 1;
            int index = 0;
            bfd.bodyColsList.Add(new CYRARELBarcodes(index = index + 1, bfd.address, true, false).colData);
            bfd.bodyColsList.Add(new CYRARELTokenRate(index = index + 1, bfd.address, true).colData);
            bfd.bodyColsList.Add(new CYRARELTokenAmt(index = index + 1, bfd.address, true).colData);
            configData.BfdList.Add(bfd);
            return configData;
        }

        /// <summary>
        /// A fixed-text label column, 350 by 50, shown in the multi-barcode header in place of a
        /// barcode selector.
        /// </summary>
        public TransColumnPropertiesData GetLabel(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = "Text",
                Caption = "Token updation access on the given Source of Report.",
                DataType = FDataTypes.Label.ToString(),
                Position = position,
                Address = address,
                Width = 350,
                Height = 50,
            };
        }

        public void GetConfigData(object sender)
        {
            // When the sub-window configuration is saved, the current window closes and a new
            // single-row instance reopens with the same _rowData, so the new layout takes effect.
            if (new FConfigHelper().AssignSubWindowConfiguration(Convert.ToInt32(FOtherTabs.BarcodeTokenUpdation),
                             FOtherTabs.BarcodeTokenUpdation.ToString(),
                             _configData, this))
            {
                cwin.Close();
                new CYRARELBarcodesTokenUpdationUC(_rowData);
            }
        }

        public override FTransFeaturesData GetTransConfigBtnClick(object sender)
        {
            // The configuration button always gets the multi-barcode layout, whichever constructor
            // was used.
            return GetBarcodeTokenUpdationCols(true);
        }

        public override FTransFeaturesData GetTransConfigRestoreClick(object sender)
        {
            // Restore returns the same multi-barcode layout, with any zero height or width reset
            // to 400.
            var configDatas = GetBarcodeTokenUpdationCols(true);
            configDatas = SetWindowHeightWidth(configDatas);
            return configDatas;
        }
    }
}
