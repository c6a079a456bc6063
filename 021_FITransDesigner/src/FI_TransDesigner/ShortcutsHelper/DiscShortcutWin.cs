using CalveRel.Constants;
using FI_MessageLib.Default;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using System;
using System.Windows;
using EnumList = CalroVio.Enums;
using FCols = CalroVio.Enums.FCols;

namespace FI_TransDesigner.ShortcutsHelper
{
    /// <summary>
    /// A modal popup for the line's discount parameter and its value. It works the same way as
    /// QtyShortcutWin: the constructor blocks until the window closes, and the caller then reads
    /// cwin.OKClicked and _configData.
    /// </summary>
    public class DiscShortcutWin : FBaseIFControls, IDisposable
    {
        FusilTransDesigner _dh;

        System.Windows.Controls.Grid mainGrid;

        public FTransFeaturesData _configData;
        public CustomWindow cwin;
        FTransDynamicData _rowData;

        public DiscShortcutWin(FTransDynamicData rowData)
        {
            _rowData = rowData;

            _dh = new FusilTransDesigner(this);
            _configData = new ShortcutDiscDesign().GetShortcutDiscCols();

            mainGrid = _dh.GetHeaderDesignProcess(_configData);

            // Seeds both fields with the row's current discount, so OK without any change keeps it.
            _configData._headerData.AssignKeyValue(FCols.DiscParam.ToString(), rowData.GetDecimalTValue(FCols.DiscParam.ToString()));
            _configData._headerData.AssignKeyValue(FCols.DiscParamValue.ToString(), rowData.GetDecimalTValue(FCols.DiscParamValue.ToString()));

            cwin = new CustomWindow(mainGrid, "OK", "Close", $"Discount Updation", false);
            cwin.Loaded += cwin_Loaded;
            cwin._ButtonOkClickEvent += Cwin__ButtonOkClickEvent;
            cwin.Height = 180;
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
    }

    /// <summary>
    /// Layout for the discount popup: the discount parameter and its value in the Popup tab.
    /// </summary>
    public struct ShortcutDiscDesign
    {
        public FTransFeaturesData GetShortcutDiscCols()
        {
            FTransFeaturesData _configData = new FTransFeaturesData();
            _configData.DefaultVS = "TH";

            HFD hfd1 = new HFD();
            hfd1.address = EnumList.FTabs.Popup.ToString();
            hfd1.RowDefinitions = 0;
            hfd1.ColumnDefinitions = 0;

            _configData.HeaderColsList.Add(DecimalColumn(FCols.DiscParam.ToString(), _configData.HeaderColsList.Count, hfd1.address));
            _configData.HeaderColsList.Add(DecimalColumn(FCols.DiscParamValue.ToString(), _configData.HeaderColsList.Count, hfd1.address));

            _configData.HfdList.Add(hfd1);
            return _configData;
        }

        private TransColumnPropertiesData DecimalColumn(string columnName, int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = columnName,
                DataType = EnumList.FDataTypes.Decimal.ToString(),
                Position = position,
                Address = address
            };
        }
    }
}
