/*
 * Builds small modal popups that edit fields of one transaction body row, plus column definitions
 * for a price-setting screen. FIBodyShortcuts turns a list of row columns into a one-row header
 * form inside a CustomWindow and seeds the form from the row. FIBodyShortcutHelper's OK handler
 * then writes the edited values back to the row and refreshes body summaries and header totals.
 * QtyShortcutWin, RateShortcutWin and ExecutiveShortcutWin each build a one-column form from their
 * design struct, seed it from the row and show it modally inside their constructor, so
 * FIShortcutHelper can read OKClicked and copy the value back as soon as construction returns.
 * Each SetPrices struct wraps one TransColumnPropertiesData, built in its constructor and read
 * through colData.
 */
using CalroVio;
using TellaDex;
using FI_MessageLib.Default;
using CalveRel.Constants;
using LanvaTo;
using WelneTor;
using FI_TransDesigner.TransData;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Controls;
using Button = System.Windows.Controls.Button;
using Binding = System.Windows.Data.Binding;
using MessageBox = System.Windows.MessageBox;
using Grid = System.Windows.Controls.Grid;
using TextBox = System.Windows.Controls.TextBox;
using System.Windows.Input;
using System.Windows;
using System.ComponentModel;
using DevExpress.Xpf.Grid;

using FI_TransDesigner.CustomControls;
using System.Windows.Documents;
using Label = System.Windows.Controls.Label;
using DevExpress.Xpf.PdfViewer.Native;
using static CalveRel.Constants.FIConstants;
using EnumList = CalroVio.Enums;
using FCols = CalroVio.Enums.FCols;
using MstTypeGroups = CalroVio.Enums.MstTypeGroups;


namespace FI_TransDesigner.ShortcutsHelper
{
    /// <summary>
    /// Edit popup for chosen body-row columns. The constructor builds _cwin but never shows it, and
    /// nothing in this class sets _cwin.OKClicked, which
    /// FIBodyShortcutHelper.ShortcutOkClickProcess requires to be true.
    /// </summary>
    public class FIBodyShortcuts : FusilBaseTrans
    {
        /// <summary>
        /// Columns to edit. TransColumnPropertiesData must be a class, since its properties are set
        /// through the list indexer, so the changes GetConfigData makes (DisableEnterKey, data
        /// type, read-only state) also change the caller's column objects.
        /// </summary>
        List<TransColumnPropertiesData> _colsList;
        /// <summary>
        /// Row being edited; public because FIBodyShortcutHelper writes the popup values back into
        /// it through this field.
        /// </summary>
        public FTransDynamicData _rowData;
        public CustomWindow _cwin;
        FusilTransDesigner _dh;
        CustomGrid mainGrid;
        /// <summary>
        /// Body grid descriptor; SetFocus reads its DevExpGC to move the grid cursor.
        /// </summary>
        BFD _mainbfd;

        /// <summary>
        /// The order matters: GetConfigData must run first because both GetHeaderDesignProcess and
        /// ModifyWindowPreparation read _configData. colsList needs at least one column, because
        /// the first column's name becomes the window title. The read-only pass runs last, after
        /// the header data has been filled from the row.
        /// </summary>
        public FIBodyShortcuts(List<TransColumnPropertiesData> colsList, FTransDynamicData rowData, IFControls ifBaseControls,BFD mainBfd,string editcategory)
        {
            this._mainbfd = mainBfd;
            this._colsList = colsList;
            this._rowData = rowData;
            // The return value is discarded; the call is made for its assignment to _configData.
            GetConfigData();
            _dh = new FusilTransDesigner(ifBaseControls);
            mainGrid = _dh.GetHeaderDesignProcess(_configData);
           
            ModifyWindowPreparation(colsList[0].ColumnName);
            ReadonlyWindowColsByEditCatogery(editcategory);
        }

        public override void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
            base.BaseTransaction_Loaded(sender, e);            
        }

        /// <summary>
        /// With a null or empty editcategory nothing changes. Otherwise each header column is
        /// passed, together with the header data and the category, to
        /// MakeReadOnlyInventoryAndFinancialColumns, using a new FV2DesignerHelper for each column.
        /// </summary>
        private void ReadonlyWindowColsByEditCatogery(string editcategory)
        {
            if (!String.IsNullOrEmpty(editcategory))
            {
                for (int a = 0; a < _configData.HeaderColsList.Count(); a++)
                {
                    new FV2DesignerHelper().MakeReadOnlyInventoryAndFinancialColumns(_configData.HeaderColsList[a], _configData._headerData, editcategory);
                }
            }
        }


        /// <summary>
        /// Describes the form as one design row of height 100 and one HFD at the IPHeader address
        /// with zero row definitions, holding every column in _colsList. Each column gets
        /// DisableEnterKey. A JsonCMBText column becomes an editable DBComboBox whose master type
        /// Id is the TypeId of the row's current combo value for that column; for example, a row
        /// value with TypeId 7 gives MstType Id 7.
        /// </summary>
        private FTransFeaturesData GetConfigData()
        {
            _configData = new FTransFeaturesData();

            _configData.DesignList.Add(new TransConfigDesignData() { Row = 0, RowHeight = 100 });

            HFD hfd = new HFD();
            hfd.RowDefinitions = 0;
            hfd.address = EnumList.FTabs.IPHeader.ToString();

            for (int i = 0; i < _colsList.Count; i++)
            {
                _colsList[i].DisableEnterKey = true;

                if (_colsList[i].DataType == EnumList.FDataTypes.JsonCMBText.ToString())
                {
                    _colsList[i].DataType = EnumList.FDataTypes.DBComboBox.ToString();
                    _colsList[i].IsReadOnly = false;

                    _colsList[i].MstTypeGroup = new MstType() { Id = _rowData.GetCMDTValue(_colsList[i].ColumnName).TypeId };
                }
            }

            _configData.HeaderColsList.AddRange(_colsList);
            _configData.HfdList.Add(hfd);
            return _configData;
        }

        /// <summary>
        /// Creates the window titled "Update " followed by the first column's name, sizes it, and
        /// fills _configData._headerData from the row in two passes. The local valueDict is never
        /// read.
        /// </summary>
        private void ModifyWindowPreparation(string colName)
        {
            Dictionary<string, FTransValuesData> valueDict = new Dictionary<string, FTransValuesData>();

            _cwin = new CustomWindow(mainGrid, "Ok", "Close", $"Update {colName}", false, true);

            // Only sizes left at their default are replaced; see SetWindowHeightWidth.
            _configData = SetWindowHeightWidth(_configData);

            _cwin.Height = _configData.WindowHeight;
            _cwin.Width = _configData.WindowWidth;

            // The handler only reads the pressed key, so it has no effect on the window.
            _cwin.PreviewKeyDown += _cwin_PreviewKeyDown;

            // First pass: every key the designer placed in the header data takes the row's current
            // value for the same key, so the form opens showing the row as it stands.
            for (int i = 0; i < _configData._headerData._MyDict.Count; i++)
            {
                KeyValuePair<string, FTransValuesData> keyValuePair = _configData._headerData._MyDict.ElementAt(i);

                FTransValuesData ftd = _rowData.GetValue(keyValuePair.Key);

                _configData._headerData.AssignKeyValue(keyValuePair.Key, ftd.TValue);
            }

            // copy the row data to popup values
            for (int i = 0; i < _rowData._MyDict.Count; i++)
            {
                // Second pass: row keys the form does not already hold are added with their data
                // type and value, and null entries are skipped. Keys set in the first pass are
                // never overwritten. On OK, ShortcutOkClickProcess copies every header key back,
                // so these extra keys are also written back to the row.
                KeyValuePair<string, FTransValuesData> _rowKeyValuePair = _rowData._MyDict.ElementAt(i);

                FTransValuesData _rowFTD = _rowData.GetValue(_rowKeyValuePair.Key);

                if(_rowFTD != null)
                {
                    if (!_configData._headerData._MyDict.ContainsKey(_rowKeyValuePair.Key))
                    {
                        _configData._headerData.AddMemberToDict(_rowKeyValuePair.Key, _rowFTD.DataType, _rowFTD.TValue);
                    }
                }
            }

            // On load, focus moves to the first form control before the base loaded handler runs.
            _cwin.Loaded += cwin_Loaded;
        }

        private void _cwin_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            Key keyData = e.Key;
        }

        private void cwin_Loaded(object sender, RoutedEventArgs e)
        {
            new FControlsFocusHelper().ScreenOpenFirstControlGotFocus(_configData);
            base.BaseTransaction_Loaded(sender, e);
        }

        /// <summary>
        /// Moves the body grid to the next editable column to the right of the current one and
        /// opens its editor. Nothing happens if DevExpGC is not a TransDevExpGridControl or if no
        /// editable column follows.
        /// </summary>
        public void SetFocus()
        {
            TransDevExpGridControl devexpGC=this._mainbfd.DevExpGC as TransDevExpGridControl;
            if (devexpGC != null)
            {
                TableView tableview = (devexpGC.View as TableView);
                GridColumn gridColumn = GetRightClickEditableColumns(tableview,devexpGC.CurrentColumn.VisibleIndex);
                if (gridColumn != null)
                {
                    devexpGC.CurrentColumn = gridColumn;
                    tableview.ShowEditor();
                    devexpGC.Focus();
                }
            }
        }
        /// <summary>
        /// Recursively returns the first non-read-only column at a visible index above
        /// visibleIndex, or null once the end is passed. Passing -1 starts the search at the first
        /// column; values below -1 return null at once. Example: for columns [Code(read-only),
        /// Name(read-only), Qty] and visibleIndex 0, it checks Name, recurses with 1 and returns
        /// Qty at index 2. With visibleIndex 2 the count check fails and it returns null.
        /// </summary>
        public GridColumn GetRightClickEditableColumns(TableView view, int visibleIndex)
        {
            if (visibleIndex >= -1 && view.VisibleColumns.Count > visibleIndex + 1)
            {
                GridColumn column = view.VisibleColumns[visibleIndex + 1];
                if (column.ReadOnly == false)
                {
                    return column;
                }
                int nextVisibleIndex = visibleIndex + 1;
                return GetRightClickEditableColumns(view, nextVisibleIndex);
            }
            return null;
        }


        /// <summary>
        /// Fills only sizes left at their default: height becomes 150 and width becomes 300, and
        /// sizes already set are kept. The caller stores the returned object back in _configData.
        /// </summary>
        private FTransFeaturesData SetWindowHeightWidth(FTransFeaturesData configdata)
        {
            if (configdata.WindowHeight == default)
            {
                configdata.WindowHeight = 150;
            }

            if (configdata.WindowWidth == default)
            {
                configdata.WindowWidth = 300;
            }

            return configdata;
        }
    }

    /// <summary>
    /// Each method runs one single-value shortcut popup and copies the edited value into the row
    /// only when OKClicked is true; otherwise the row is left as it was.
    /// </summary>
    public struct FIShortcutHelper
    {
        /// <summary>
        /// Copies two values, DiscParam and DiscParamValue, both read as decimals from the popup's
        /// header data.
        /// </summary>
        public void DiscShortcutProcess(FTransDynamicData rowData)
        {
            using (DiscShortcutWin discWin = new DiscShortcutWin(rowData))
            {
                if (discWin.cwin.OKClicked == true)
                {
                    rowData.AssignKeyValue(FCols.DiscParam.ToString(), discWin._configData._headerData.GetDecimalTValue(FCols.DiscParam.ToString()));
                    rowData.AssignKeyValue(FCols.DiscParamValue.ToString(), discWin._configData._headerData.GetDecimalTValue(FCols.DiscParamValue.ToString()));
                }
            }
        }

        /// <summary>
        /// QtyShortcutWin shows its dialog inside its constructor, so OKClicked is already settled
        /// when the using body runs.
        /// </summary>
        public void QtyShortcutProcess(FTransDynamicData rowData)
        {
            using (QtyShortcutWin discWin = new QtyShortcutWin(rowData))
            {
                if (discWin.cwin.OKClicked == true)
                {
                    rowData.AssignKeyValue(FCols.Qty.ToString(), discWin._configData._headerData.GetDecimalTValue(FCols.Qty.ToString()));
                }
            }
        }

        /// <summary>
        /// Same flow as the quantity shortcut, for the LRate column.
        /// </summary>
        public void RateShortcutProcess(FTransDynamicData rowData)
        {
            using (RateShortcutWin discWin = new RateShortcutWin(rowData))
            {
                if (discWin.cwin.OKClicked == true)
                {
                    rowData.AssignKeyValue(FCols.LRate.ToString(), discWin._configData._headerData.GetDecimalTValue(FCols.LRate.ToString()));
                }
            }
        }

        /// <summary>
        /// The executive is seeded and copied back with GetCMDTValue rather than GetDecimalTValue,
        /// so the combo value object moves between row and form unchanged.
        /// </summary>
        public void ExecutiveShortcutProcess(FTransDynamicData rowData)
        {
            using (ExecutiveShortcutWin execWin = new ExecutiveShortcutWin(rowData))
            {
                if (execWin.cwin.OKClicked == true)
                {
                    rowData.AssignKeyValue(FCols.ExecutiveMasterId.ToString(), execWin._configData._headerData.GetCMDTValue(FCols.ExecutiveMasterId.ToString()));
                }
            }
        }
    }

    /// <summary>
    /// OK handler for FIBodyShortcuts. It holds two configurations: the shortcut window's own form
    /// data, which it copies from, and the configData passed in, whose body totals are carried
    /// forward to the header.
    /// </summary>
    public class FIBodyShortcutHelper
    {
        private FIBodyShortcuts _shortcutwin;
        private FTransFeaturesData _configData;
        private BFD _bfd;
        private FusilBaseTrans _fbs;
        public FIBodyShortcutHelper(FIBodyShortcuts shortcutwin, FTransFeaturesData configData, BFD bfd,FusilBaseTrans fbs)
        {
            this._shortcutwin = shortcutwin;
            this._configData = configData;
            this._bfd = bfd;
            this._fbs = fbs;
        }

        /// <summary>
        /// Does nothing unless OKClicked is already true on the shortcut window. The steps run in
        /// this order: recalculate through _fbs, copy every form key into the row, add IPSelectFlag
        /// as Int16 with value 1, refresh _bfd's body summary, carry body totals to the header of
        /// _configData, then close the window.
        /// </summary>
        public void ShortcutOkClickProcess(object sender, RoutedEventArgs e)
        {
            if (_shortcutwin != null && _shortcutwin._cwin.OKClicked == true)
            {
                // The calculation runs before any form value reaches the row.
                _fbs.AllCalculationProcessBeforeSave(); 

                for (int i = 0; i < _shortcutwin._configData._headerData._MyDict.Count; i++)
                {
                    KeyValuePair<string, FTransValuesData> keyValuePair = _shortcutwin._configData._headerData._MyDict.ElementAt(i);

                    FTransValuesData ftd = _shortcutwin._configData._headerData.GetValue(keyValuePair.Key);

                    _shortcutwin._rowData.AssignKeyValue(keyValuePair.Key, ftd.TValue);
                }

                _shortcutwin._rowData.AddMemberToDict(FCols.IPSelectFlag.ToString(), EnumList.FDataTypes.Int16.ToString(), 1);

                FIDevExpHelper dh = new FIDevExpHelper();
                // The summary is refreshed after the row holds the new values, so the totals
                // carried to the header on the next line include them.
                dh.UpdateBodySummaryData(_bfd);

                #region function execuion popup
                new FusilFormulaAndFunctionProcess().CarryForwardBodyTotalsToHeader(_configData);

                _shortcutwin._cwin.Close();

                #endregion
            }
        }
    }

    /// <summary>
    /// Single-field popup for the row quantity. All the work happens in the constructor, which
    /// blocks in ShowDialog until the window closes; callers read cwin.OKClicked and _configData
    /// afterwards.
    /// </summary>
    public class QtyShortcutWin : FBaseIFControls, IDisposable
    {
        FusilTransDesigner _dh;

        
        System.Windows.Controls.Grid mainGrid;
        
        public FTransFeaturesData _configData;
        public CustomWindow cwin;
        FTransDynamicData _rowData;

        public QtyShortcutWin(FTransDynamicData rowData)
        {
            _rowData = rowData;

            _dh = new FusilTransDesigner(this);
            // The form description comes from ShortcutQtyDesign, and the grid is built from it on
            // the next step.
            _configData = new ShortcutQtyDesign().GetShortcutQtyCols();

            mainGrid = _dh.GetHeaderDesignProcess(_configData);

            // Seeds the form with the row's current Qty so the field opens showing it.
            _configData._headerData.AssignKeyValue(FCols.Qty.ToString(), rowData.GetDecimalTValue(FCols.Qty.ToString()));

            cwin = new CustomWindow(mainGrid, "OK", "Close", $"Qty Updation", false);
            cwin.Loaded += cwin_Loaded;
            // The OK button sets OKClicked to true before closing, which is what FIShortcutHelper
            // checks to decide whether to copy the value back.
            cwin._ButtonOkClickEvent += Cwin__ButtonOkClickEvent;
            cwin.Height = 150;
            cwin.Width = 300;

            // Blocks here until the window closes, so constructing this object both shows and
            // finishes the popup.
            cwin.ShowDialog();
        }
        private void Cwin__ButtonOkClickEvent(object sender, RoutedEventArgs e)
        {
            cwin.OKClicked = true;
            cwin.Close();
        }

        private void cwin_Loaded(object sender, RoutedEventArgs e)
        {
            new FControlsFocusHelper().ScreenOpenFirstControlGotFocus(_configData);
        }

        /// <summary>
        /// Releases nothing; it lets FIShortcutHelper hold the window in a using block.
        /// </summary>
        public void Dispose()
        {
        }
        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            cwin.OKClicked = true;
            cwin.Close();
        }
    }

    /// <summary>
    /// Describes the quantity popup: DefaultVS "TH", one HFD at the Popup address with zero row and
    /// column definitions, and one Qty column. The constructor argument is ignored; QtyShortcutWin
    /// uses the parameterless default.
    /// </summary>
    public struct ShortcutQtyDesign
    {
        public ShortcutQtyDesign(object iContextMenu)
        {
        }

        public FTransFeaturesData GetShortcutQtyCols()
        {
            FTransFeaturesData _configData = new FTransFeaturesData();
            _configData.DefaultVS = "TH";

            HFD hfd1 = new HFD();
            hfd1.address = EnumList.FTabs.Popup.ToString();
            hfd1.RowDefinitions = 0;
            hfd1.ColumnDefinitions = 0;

            // The position is the list count before the add, so the Qty column gets position 0.
            _configData.HeaderColsList.Add(Qty(_configData.HeaderColsList.Count, hfd1.address));
         
            _configData.HfdList.Add(hfd1);
            return _configData;
        }

        /// <summary>
        /// Builds the Qty column with the Decimal2 data type at the given position and address.
        /// </summary>
        private TransColumnPropertiesData Qty(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = EnumList.FCols.Qty.ToString(),
                DataType = EnumList.FDataTypes.Decimal2.ToString(),
                Position = position,
                Address = address
            };
        }     
    }

    /// <summary>
    /// Popup for the row rate (LRate), with the same modal constructor flow, OK handling and 150 by
    /// 300 size as QtyShortcutWin.
    /// </summary>
    public class RateShortcutWin : FBaseIFControls, IDisposable
    {
        FusilTransDesigner _dh;

        
        System.Windows.Controls.Grid mainGrid;
        
        public FTransFeaturesData _configData;
        public CustomWindow cwin;
        FTransDynamicData _rowData;

        public RateShortcutWin(FTransDynamicData rowData)
        {
            _rowData = rowData;

            _dh = new FusilTransDesigner(this);
            _configData = new ShortcutRateDesign().GetShortcutRateCols();

            mainGrid = _dh.GetHeaderDesignProcess(_configData);

            // Seeds the form with the row's current LRate as a decimal.
            _configData._headerData.AssignKeyValue(FCols.LRate.ToString(), rowData.GetDecimalTValue(FCols.LRate.ToString()));

            cwin = new CustomWindow(mainGrid, "OK", "Close", $"Rate Updation", false);
            cwin.Loaded += cwin_Loaded;
            cwin._ButtonOkClickEvent += Cwin__ButtonOkClickEvent;
            cwin.Height = 150;
            cwin.Width = 300;

            cwin.ShowDialog();
        }

        private void Cwin__ButtonOkClickEvent(object sender, RoutedEventArgs e)
        {
            cwin.OKClicked = true;
            cwin.Close();
        }

        private void cwin_Loaded(object sender, RoutedEventArgs e)
        {
            new FControlsFocusHelper().ScreenOpenFirstControlGotFocus(_configData);
        }

        public void Dispose()
        {
        }
        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            cwin.OKClicked = true;
            cwin.Close();
        }
    }

    /// <summary>
    /// Describes the rate popup; its layout is the same as ShortcutQtyDesign, with LRate at
    /// position 0. The constructor argument is ignored.
    /// </summary>
    public struct ShortcutRateDesign
    {
        public ShortcutRateDesign(object iContextMenu)
        {
        }

        public FTransFeaturesData GetShortcutRateCols()
        {
            FTransFeaturesData _configData = new FTransFeaturesData();
            _configData.DefaultVS = "TH";

            HFD hfd1 = new HFD();
            hfd1.address = EnumList.FTabs.Popup.ToString();
            hfd1.RowDefinitions = 0;
            hfd1.ColumnDefinitions = 0;

            _configData.HeaderColsList.Add(Rate(_configData.HeaderColsList.Count, hfd1.address));

            _configData.HfdList.Add(hfd1);
            return _configData;
        }

        /// <summary>
        /// The rate column uses Decimal2Dot1, whereas Qty uses Decimal2.
        /// </summary>
        private TransColumnPropertiesData Rate(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = EnumList.FCols.LRate.ToString(),
                DataType = EnumList.FDataTypes.Decimal2Dot1.ToString(),
                Position = position,
                Address = address
            };

        }
    }

    /// <summary>
    /// Popup for choosing the row's executive, with the same modal constructor flow as
    /// QtyShortcutWin, but the value is a combo value rather than a decimal.
    /// </summary>
    public class ExecutiveShortcutWin : FBaseIFControls, IDisposable
    {
        FusilTransDesigner _dh;


        System.Windows.Controls.Grid mainGrid;

        public FTransFeaturesData _configData;
        public CustomWindow cwin;
        FTransDynamicData _rowData;

        public ExecutiveShortcutWin(FTransDynamicData rowData)
        {
            _rowData = rowData;

            _dh = new FusilTransDesigner(this);
            _configData = new ShortcutExecutiveDesign().GetShortcutExecutiveCols();

            mainGrid = _dh.GetHeaderDesignProcess(_configData);

            // The value is seeded with GetCMDTValue, and FIShortcutHelper reads it back the same
            // way.
            _configData._headerData.AssignKeyValue(FCols.ExecutiveMasterId.ToString(), rowData.GetCMDTValue(FCols.ExecutiveMasterId.ToString()));

            cwin = new CustomWindow(mainGrid, "OK", "Close", $"Executive Updation", false);
            cwin.Loaded += cwin_Loaded;
            cwin._ButtonOkClickEvent += Cwin__ButtonOkClickEvent;
            cwin.Height = 150;
            cwin.Width = 300;

            cwin.ShowDialog();
        }

        private void Cwin__ButtonOkClickEvent(object sender, RoutedEventArgs e)
        {
            cwin.OKClicked = true;
            cwin.Close();
        }

        private void cwin_Loaded(object sender, RoutedEventArgs e)
        {
            new FControlsFocusHelper().ScreenOpenFirstControlGotFocus(_configData);
        }

        public void Dispose()
        {
        }
        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            cwin.OKClicked = true;
            cwin.Close();
        }
    }

    public struct ShortcutExecutiveDesign
    {
        public ShortcutExecutiveDesign(object iContextMenu)
        {
        }

        /// <summary>
        /// Describes the executive popup: one Popup-address HFD and one ExecutiveMasterId column at
        /// position 0.
        /// </summary>
        public FTransFeaturesData GetShortcutExecutiveCols()
        {
            FTransFeaturesData _configData = new FTransFeaturesData();
            _configData.DefaultVS = "TH";

            HFD hfd1 = new HFD();
            hfd1.address = EnumList.FTabs.Popup.ToString();
            hfd1.RowDefinitions = 0;
            hfd1.ColumnDefinitions = 0;

            _configData.HeaderColsList.Add(ExecutiveId(_configData.HeaderColsList.Count, hfd1.address));

            _configData.HfdList.Add(hfd1);
            return _configData;
        }

        /// <summary>
        /// A DBComboBox captioned "Executive", limited to the Executives master type group, whose
        /// enum value is converted to a long Id.
        /// </summary>
        private TransColumnPropertiesData ExecutiveId(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = FCols.ExecutiveMasterId.ToString(),
                Caption = "Executive",
                DataType = EnumList.FDataTypes.DBComboBox.ToString(),
                MstTypeGroup = new MstType() { Id = Convert.ToInt64( MstTypeGroups.Executives)},
                Position = position,
                Address = address
            };
        }
    }

}

namespace FI_TransDesigner.SetPrices
{
    /// <summary>
    /// Product group column edited as a DBMultiSelect, 150 wide; it sets no TableName or
    /// TableColumnName.
    /// </summary>
    public struct SPProductGroup
    {
        public TransColumnPropertiesData colData;
        public SPProductGroup(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SetPricesCols.ProductGroup.ToString(),
                Caption = "Product Group",

                DataType = EnumList.FDataTypes.DBMultiSelect.ToString(),
                Position = position,
                Address = address,
                Width = 150
            };
        }
    }

    /// <summary>
    /// Save button column without a caption or width; SPConfiguration and SPRefresh have the same
    /// shape with their own column names.
    /// </summary>
    public struct SPSave
    {
        public TransColumnPropertiesData colData;
        public SPSave(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SetPricesCols.Save.ToString(),
                DataType = EnumList.FDataTypes.Button.ToString(),
                Position = position,
                Address = address,
            };
        }
    }

    public struct SPConfiguration
    {
        public TransColumnPropertiesData colData;
        public SPConfiguration(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SetPricesCols.Configuration.ToString(),
                DataType = EnumList.FDataTypes.Button.ToString(),
                Position = position,
                Address = address,
            };
        }
    }

    public struct SPRefresh
    {
        public TransColumnPropertiesData colData;
        public SPRefresh(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SetPricesCols.Refresh.ToString(),
                DataType = EnumList.FDataTypes.Button.ToString(),
                Position = position,
                Address = address,
            };
        }
    }

    /// <summary>
    /// Branch combo drawn from the Branches master group, read-only and hidden, mapped to column T1
    /// of FI_Trans_SetPricesHeader. EnumList.FTables and SetpriceTables members with the same name
    /// give the same table name string from ToString.
    /// </summary>
    public struct SPBranchId
    {
        public TransColumnPropertiesData colData;

        public SPBranchId(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = EnumList.FCols.BranchMasterId.ToString(),
                Caption = "Branch",

                DataType = EnumList.FDataTypes.DBComboBox.ToString(),
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeGroups.Branches) },
                Position = position,
                Address = address,
                IsReadOnly = true,
                IsHidden = true,

                TableName = EnumList.FTables.FI_Trans_SetPricesHeader.ToString(),
                TableColumnName = EnumList.FCols.T1.ToString(),

                Width = 150
            };
        }
    }

    /// <summary>
    /// Date column captioned "With Effective", mapped to column T1 of the set-prices header table.
    /// </summary>
    public struct SPEffectiveDate
    {
        public TransColumnPropertiesData colData;

        public SPEffectiveDate(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SetPricesCols.EffectiveDate.ToString(),
                Caption = "With Effective",
                DataType = EnumList.FDataTypes.Date.ToString(),
                Position = position,
                Address = address,

                TableName = EnumList.FTables.FI_Trans_SetPricesHeader.ToString(),
                TableColumnName = EnumList.FCols.T1.ToString(),
                Width = 150
            };
        }
    }

    /// <summary>
    /// Required price list combo whose screen key is PriceListId, while its stored column is
    /// OldPriceListId.
    /// </summary>
    public struct SPOldPriceListId
    {
        public TransColumnPropertiesData colData;
        public SPOldPriceListId(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SetPricesCols.PriceListId.ToString(),
                Caption = "Old PriceList",

                DataType = EnumList.FDataTypes.DBComboBox.ToString(),
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeGroups.PriceLists) },
                Position = position,
                Address = address,
                IsRequired = true,
                Width = 150,

                TableName = SetpriceTables.FI_Trans_SetPricesHeader.ToString(),
                TableColumnName = SetPricesCols.OldPriceListId.ToString(),
            };
        }
    }

    /// <summary>
    /// Required price list combo like SPOldPriceListId, but here the screen key and the stored
    /// column are both NewPriceListId.
    /// </summary>
    public struct SPNewPriceListId
    {
        public TransColumnPropertiesData colData;
        public SPNewPriceListId(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SetPricesCols.NewPriceListId.ToString(),
                Caption = "New PriceList",

                DataType = EnumList.FDataTypes.DBComboBox.ToString(),
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeGroups.PriceLists) },
                Position = position,
                Address = address,
                IsRequired = true,
                Width = 150,

                TableName = SetpriceTables.FI_Trans_SetPricesHeader.ToString(),
                TableColumnName = SetPricesCols.NewPriceListId.ToString(),
            };
        }
    }

    /// <summary>
    /// Button column captioned "Get Products", 150 wide.
    /// </summary>
    public struct SPGetProducts
    {
        public TransColumnPropertiesData colData;
        public SPGetProducts(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SetPricesCols.SPGetProducts.ToString(),
                Caption = "Get Products",
                DataType = EnumList.FDataTypes.Button.ToString(),
                Position = position,
                Address = address,
                Width = 150
            };
        }
    }

    /// <summary>
    /// Hidden MasterComboBox for the voucher series; it sets no table mapping.
    /// </summary>
    public struct SPVoucherSeries
    {
        public TransColumnPropertiesData colData;
        public SPVoucherSeries(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.VoucherSeries.ToString(),
                Caption = "Voucher Series",
                DataType = EnumList.FDataTypes.MasterComboBox.ToString(),
                Position = position,
                Address = address,
                Width = 150,
                IsHidden = true
            };
        }
    }

    /// <summary>
    /// Hidden Int16 column for the voucher series number, with no table mapping.
    /// </summary>
    public struct SPVoucherSeriesNo
    {
        public TransColumnPropertiesData colData;
        public SPVoucherSeriesNo(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.VoucherSeriesNo.ToString(),
                Caption = "Voucher SeriesNo",
                DataType = EnumList.FDataTypes.Int16.ToString(),
                Position = position,
                Address = address,
                Width = 150,
                IsHidden = true
            };
        }


    }

    /// <summary>
    /// One modifier of the screen's list, whose Id the Set Prices button reads. The screen key
    /// UnitRateModifierId is stored in the UnitRateModifier column.
    /// </summary>
    public struct SPUnitRateModifier
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Uses the plain Combo data type instead of DBComboBox and sets no MstTypeGroup.
        /// </summary>
        public SPUnitRateModifier(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SetPricesCols.UnitRateModifierId.ToString(),
                Caption = "Unit Rate Modifier",

                DataType = EnumList.FDataTypes.Combo.ToString(),
                Position = position,
                Address = address,
                Width = 150,

                TableName = SetpriceTables.FI_Trans_SetPricesHeader.ToString(),
                TableColumnName = SetPricesCols.UnitRateModifier.ToString(),
            };


        }

    }

    /// <summary>
    /// Decimal column stored in the UnitRateValue column of the set-prices header table; the screen
    /// key and the stored column share that name.
    /// </summary>
    public struct SPUnitRateValue
    {
        public TransColumnPropertiesData colData;
        public SPUnitRateValue(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = SetPricesCols.UnitRateValue.ToString(),
                Caption = "Unit Rate Value",

                DataType = EnumList.FDataTypes.Decimal.ToString(),
                Position = position,
                Address = address,
                Width = 150,

                TableName = SetpriceTables.FI_Trans_SetPricesHeader.ToString(),
                TableColumnName = SetPricesCols.UnitRateValue.ToString(),
            };
        }

    }
}
