/*
 * Shows and fills a grid of barcodes for one transaction row, checks that their quantities add up
 * to the row quantity, and writes the kept barcodes back to the row. The constructor builds the
 * layout from CYRARELBarcodeDetailsWindowDesign and applies role configuration. It then either
 * shows a modal CustomWindow, whose Loaded handler fills the grid, or fills the grid at once
 * without showing it. Header buttons reach ButtonProcess to tick surplus rows or delete ticked
 * ones, and Ok validates and commits. _configData is shared by all of these and is stored on the
 * main row under BarcodeDetails.
 */
using System.Collections.Generic;
using FI_MessageLib.Default;
using CalveRel.Constants;
using CalroVio.Enums;
using System;
using FI_TransDesigner.TransData;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.CustomControls;
using System.Windows;
using System.Linq;
using System.Collections.ObjectModel;
using TellaDex.Helpers;
using FI_SessionLib.Constants;
using FI_MessageLib.Helper;

namespace WelroLor.Transactions
{
    public class CYRARELBarcodeDetailsWindow : LandevelBaseTrans
    {
        LandevelTransDesigner _dh;
        public CustomWindow cwin;
        FIDevExpHelper _dexph;
        MSGHelper _msgh;
        /// <summary>
        /// _qty is the row quantity that the grid totals must match. _barList seeds one grid row
        /// per barcode, while _barcodeId, _bid and _barcodes seed a single row when that list is
        /// empty.
        /// </summary>
        decimal _qty;
        List<CommonMstData> _barList;
        FTransDynamicData _mainrowData;
        bool _openPopup;
        string _barcodeId;
        string _bid;
        string _barcodes;
        /// <summary>
        /// Steps run in order: system-defined columns, then role configuration, then the header
        /// grid, and only then is TotalQty written into header data. Handlers are attached before
        /// ShowDialog because ShowDialog blocks until the window closes, so with openPopup true the
        /// constructor returns only after Ok or Close.
        /// </summary>
        public CYRARELBarcodeDetailsWindow(decimal qty,List<CommonMstData> barList,bool openPopup,string barcodeId,string bid,string barcodes,FTransDynamicData mainrowData)
        {
            _barcodeId = barcodeId;
            _bid = bid;
            _barcodes = barcodes;
            _openPopup = openPopup;
            _mainrowData = mainrowData;
            _qty = qty;
            _dh = new LandevelTransDesigner(this);
            _barList = barList;
            CYRARELBarcodeDetailsWindowDesign des = new CYRARELBarcodeDetailsWindowDesign(this);
            _configData = des.GetSystemDefinedColumns();
            _configData.screenFunctionalityList = des.Functionality(_configData);
            // Role settings for the Barcodes tab are applied over the system-defined layout, so
            // any window size they carry survives SetWindowHeightWidth, which only fills zero
            // values.
            _configData = new FApplyScreenConfigHelper().ApplyConfiguration(Convert.ToInt32(FOtherTabs.Barcodes), LoginUserSession._userConfigRoleId, _configData);
            CustomGrid ctrl = _dh.GetHeaderDesignProcess(_configData);
            _configData._headerData.AssignKeyValue("TotalQty", qty);
            cwin = new CustomWindow(ctrl, "Ok", "Close", "Barcode Details");
            _configData = SetWindowHeightWidth(_configData);
            cwin.Height = _configData.WindowHeight;
            cwin.Width = _configData.WindowWidth;
            cwin.Loaded += cwin_Loaded;
            cwin._ButtonOkClickEvent += Cwin__ButtonOkClickEvent;
            if (openPopup)
            {
                cwin.ShowDialog();
            }
            else
            {
                GetPopupData();
            }
        }
        /// <summary>
        /// The barcode list is read fresh from the main row, not from _barList. Example: row Qty 5
        /// with grid BarcodeQty 2, 2 and 1 sums to 5 and commits. Values 2 and 2 show the mismatch
        /// error, and the window stays open.
        /// </summary>
        private void Cwin__ButtonOkClickEvent(object sender, RoutedEventArgs e)
        {
            List<CommonMstData> barList = _dexph.GetBarcodeList(_mainrowData);
            if (barList != null)
            {
                BFD bfd = _dexph.GetBFD(FTabs.Barcodes.ToString(), _configData);
                List<FTransDynamicData> obList = _dexph.GetBodyDataSource(bfd).ToList();
                decimal totalQty = obList.Sum(x => x.GetDecimalTValue(CYRARELColNames.BarcodeQty.ToString()));
                if (totalQty == _qty)
                {
                    // Runs backwards so RemoveAt does not shift entries not yet checked. Any
                    // barcode whose Id matches no grid row's BarcodeId, such as one removed with
                    // DeleteRows, is dropped.
                    for (int i = barList.Count - 1; i >= 0; i--)
                    {
                        if (obList.Where(x => x.GetStringTValue(FCols.BarcodeId.ToString()).Equals(barList[i].Id.ToString())).FirstOrDefault() == null)
                            barList.RemoveAt(i);
                    }
                    _mainrowData.AssignKeyValue(FCols.RefObject.ToString(), barList);
                    // Barcodes becomes the kept names, each with surrounding commas trimmed,
                    // passed through PrepareQueryHelper.list and followed by one trailing comma.
                    _mainrowData.AssignKeyValue(FCols.Barcodes.ToString(), new PrepareQueryHelper().list<string>(barList.Select(x => x.Name.Trim(','))) + ",");
                    // Storing the configuration under BarcodeDetails is what lets
                    // BarcodeVersion2Helper rebuild these details later, since its methods check
                    // for this key.
                    _mainrowData.AssignKeyValue(CYRARELColNames.BarcodeDetails.ToString(), _configData);
                    cwin.Close();
                }
                else
                {
                    _msgh.MessageBox(MessageType.Error, "Row Qty : " + _qty.ToString("0.00") + " Source Qty : " + totalQty.ToString("0.00") + " Qty miss match.");
                }
            }
        }
        /// <summary>
        /// Header button clicks arrive here by column name. Other names get no local action, and
        /// every click then reaches the base handler.
        /// </summary>
        public override int ButtonProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
            {
                switch (columnData.ColumnName)
                {
                    case "Fill":
                        AutoFillProcess();
                        break;
                    case "DeleteRows":
                        RowsDeleteProcess();
                        break;
                }
            }
            return base.ButtonProcess(sender, columnData, rowData);
        }
        /// <summary>
        /// Removes every grid row whose Select box is ticked, walking from the end so indexes of
        /// unvisited rows stay valid. Does nothing on a null or empty grid.
        /// </summary>
        void RowsDeleteProcess()
        {
            BFD bfd = new LandevelDesignerHelper().GetBFD(FTabs.Barcodes.ToString(), _configData);
            FIDevExpHelper dh = new FIDevExpHelper();
            ObservableCollection<FTransDynamicData> obList1 = dh.GetBodyDataSource(bfd);
            if (obList1 != null && obList1.Count > 0)
            {
                for (int i = obList1.Count - 1; i >= 0; i--)
                {
                    if (obList1[i].GetBooleanTValue(FCols.Select.ToString()))
                    {
                        obList1.RemoveAt(i);
                    }
                }
            }
        }
        /// <summary>
        /// Ticks Select on every row after the first _qty rows so DeleteRows can trim the surplus.
        /// Example: _qty 3 with 5 rows ticks indexes 3 and 4, and a fractional _qty 2.5 ticks
        /// indexes 2 to 4. When _qty is at least the row count, a warning is shown and nothing is
        /// ticked.
        /// </summary>
        void AutoFillProcess()
        {
            BFD bfd = new LandevelDesignerHelper().GetBFD(FTabs.Barcodes.ToString(), _configData);
            FIDevExpHelper dh = new FIDevExpHelper();
            ObservableCollection<FTransDynamicData> obList1 = dh.GetBodyDataSource(bfd);
            if(obList1!=null && obList1.Count > 0)
            {
                decimal _fillyQty=_qty;
                if(_fillyQty<obList1.Count)
                {
                    for (int i = 0; i < obList1.Count; i++)
                    {
                        if((decimal)i>_fillyQty-1)
                        {
                            obList1[i].AssignKeyValue(FCols.Select.ToString(), true);
                        }
                        
                    }
                }
                else
                { 
                    _msgh.MessageBox(MessageType.Warning, "Barcodes shuld be greater then Row Qty.");
                }
            }
        }
        void cwin_Loaded(object sender, RoutedEventArgs e)
        {
            GetPopupData();
        }
        /// <summary>
        /// Seeds the grid with one row per barcode in _barList, or with a single row from the
        /// scalar barcode fields when the list is null or empty. Runs from Loaded when the window
        /// is shown, or straight from the constructor otherwise.
        /// </summary>
        void GetPopupData()
        {
            new FControlsFocusHelper().ScreenOpenFirstControlGotFocus(_configData);
            BFD bfd = _fdh.GetBFD(FTabs.Barcodes.ToString(), _configData);
            if (_barList != null && _barList.Count > 0)
            {
                for (int i = 0; i < _barList.Count; i++)
                {
                    FTransDynamicData rowData = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfd)));
                    rowData.AssignKeyValue(FCols.BarcodeId.ToString(), _barList[i].Id);
                    rowData.AssignKeyValue(FCols.RefLId2.ToString(), _barList[i].ParentId);
                    rowData.AssignKeyValue(CYRARELColNames.BarcodeName.ToString(), _barList[i].Name);
                    decimal val = new decimal();
                    // With several barcodes, each starts at quantity 1, while a single barcode
                    // takes the whole row quantity. Example: _qty 4 with three barcodes gives 1,
                    // 1, 1, which Ok rejects until the values are edited to total 4.
                    if (_barList.Count > 1)
                    {
                        val = 1;
                    }
                    else
                    {
                        val = _qty;
                    }
                    rowData.AssignKeyValue(CYRARELColNames.BarcodeQty.ToString(), val);
                    _dexph.AddItemsToSource(bfd, rowData);
                }
            }
            else
            {
                FTransDynamicData rowData = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfd)));
                rowData.AssignKeyValue(FCols.BarcodeId.ToString(), _barcodeId);
                rowData.AssignKeyValue(FCols.RefLId2.ToString(), _bid);
                rowData.AssignKeyValue(CYRARELColNames.BarcodeName.ToString(), _barcodes);
                rowData.AssignKeyValue(CYRARELColNames.BarcodeQty.ToString(), _qty);
                _dexph.AddItemsToSource(bfd, rowData);
            }
            // When the window is shown, the configuration reaches the main row only through a
            // successful Ok. Without a window, this is where it is stored.
            if (!_openPopup)
            {
                _mainrowData.AssignKeyValue(CYRARELColNames.BarcodeDetails.ToString(), _configData);
            }
        }
        /// <summary>
        /// Zero stands for an unset size and falls back to 500 high by 600 wide. Non-zero
        /// configured sizes are kept.
        /// </summary>
        FTransFeaturesData SetWindowHeightWidth(FTransFeaturesData configdata)
        {
            if (configdata.WindowHeight == 0)
            {
                configdata.WindowHeight = 500;
            }
            if (configdata.WindowWidth == 0)
            {
                configdata.WindowWidth = 600;
            }
            return configdata;
        }
    }
    /// <summary>
    /// Builds the layout: a caption tab holding TotalQty, auto-select and delete-selected header
    /// columns, and a Barcodes body grid, with an empty screen-functionality list.
    /// </summary>
    public struct CYRARELBarcodeDetailsWindowDesign
    {
        FI_TransDesigner.Rules.IFContextMenu _iContextMenu;
        public CYRARELBarcodeDetailsWindowDesign(object iContextMenu)
        {
            // Kept only if the argument implements IFContextMenu; otherwise the field is null.
            _iContextMenu = iContextMenu as FI_TransDesigner.Rules.IFContextMenu;

        }
        public FTransFeaturesData GetSystemDefinedColumns()
        {
            FTransFeaturesData configData = new FTransFeaturesData(0);
            // Two layout rows with heights 20 and 80.
            TransConfigDesignData row1 = new TransConfigDesignData() { Row = 0, RowHeight = 20 };
            TransConfigDesignData row2 = new TransConfigDesignData() { Row = 1, RowHeight = 80 };
            configData.DesignList.Add(row1);
            configData.DesignList.Add(row2);
            configData.DefaultVS = VoucherSource.SO.ToString();
            HFD hfd = new HFD(0);
            hfd.GBName = "Barcode Details";
            hfd.address = FTabs.CaptionTab.ToString();
            hfd.RowDefinitions = 0;
            hfd.RequiredPopup = false;
            hfd.ColumnDefinitions = 0;
            hfd.RequiredValidation = false;
            hfd.GBRequired = false;

            // Each header column takes the current list count as its position, so the three get 0,
            // 1 and 2 in the order added.
            configData.HeaderColsList.Add(new SWTotalQty(configData.HeaderColsList.Count, hfd.address).colData);
            configData.HeaderColsList.Add(new SWAutoSelect(configData.HeaderColsList.Count, hfd.address).colData);
            configData.HeaderColsList.Add(new SWDeleteSelected(configData.HeaderColsList.Count, hfd.address).colData);

            configData.HfdList.Add(hfd);

            BFD bfd = new BFD(1);
            bfd.TabName = "Barcodes";
            bfd.address = FTabs.Barcodes.ToString();
            bfd.SetDonotShowFilterRow(1);
            // position++ numbers the five body columns 0 to 4 in the order listed.
            int position = 0;
            bfd.RowDefinitions = 1;
            bfd.bodyColsList.Add(new SWSelect(position++, bfd.address).colData);
            bfd.bodyColsList.Add(new SWBarcodeNo(position++, bfd.address).colData);
            bfd.bodyColsList.Add(new SWBarcodeId(position++, bfd.address).colData);
            bfd.bodyColsList.Add(new SWBId(position++, bfd.address).colData);
            bfd.bodyColsList.Add(new SWBalQty(position++, bfd.address).colData);
            configData.BfdList.Add(bfd);
            return configData;
        }
        public List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            return new List<ScreenLevelFunctionalityData>();
        }
    }
    /// <summary>
    /// Read-only grid column 200 wide, bound to the BarcodeName key that GetPopupData fills with
    /// each barcode's name.
    /// </summary>
    public struct SWBarcodeNo
    {
        public TransColumnPropertiesData colData;
        public SWBarcodeNo(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.BarcodeName.ToString(),
                DataType = FDataTypes.Int64.ToString(),
                Caption = "Barcode",
                Position = position,
                Address = address,
                IsReadOnly = true,
                Width = 200,
            };
        }
    }
}
