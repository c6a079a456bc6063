/*
 * Shows a small quantity dialog for one product and fills its Qty field from a serial-port
 * weighing machine, both when the window loads and when the header GetWeight button is pressed.
 * The constructor builds the header grid from SplitQtyDesign, sets the product name, wires the
 * key, load and OK handlers, and then shows the window. OK or Enter sets OKClicked and closes the
 * window. Each reading is trimmed by the configured prefix and suffix lengths and parsed as a
 * decimal, giving 0 on any failure.
 */
using CalroVio;
using FI_MessageLib.Default;
using CalveRel.Constants;
using FI_TransDesigner;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace WelroLor.Transactions
{
    public class SplitableQtyWin : LandevelBaseTrans
    {
        private LandevelTransDesigner _dh;
        public CustomWindow cwin;
        SerialPortWeightMachineHelper sph;
        public SplitableQtyWin(string productName)
        {
            _dh = new LandevelTransDesigner(this);
            var design = new SplitQtyDesign(this);
            _configData = design.GetSplitQtyCols();
            Grid grid = _dh.GetHeaderDesignProcess(_configData);
            // The product name is written into the HProduct field after the header grid has been
            // built from _configData.
            _configData._headerData.AssignKeyValue(Enums.FCols.HProduct.ToString(), productName);
            cwin = new CustomWindow(grid, "OK", "Close", "Qty", false, true);
            // Defaults of 650 and 1000 are written into _configData only where the values are
            // zero. The dialog itself is then fixed at 200 by 400 on the next lines.
            _configData = SetWindowHeightWidth(_configData);
            cwin.Height = 200;
            cwin.Width = 400;
            // All handlers are attached before ShowDialog, which is the constructor's last step.
            cwin.PreviewKeyDown += _cwin_PreviewKeyDown;
            cwin.Loaded += cwin_Loaded;
            cwin._ButtonOkClickEvent += btnOk_Click;
            cwin.ShowDialog();
        }

        private void _cwin_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Pressing Return anywhere in the window acts the same as clicking OK.
            if (e.Key == Key.Return)
            {
                btnOk_Click(sender, e);
            }
        }


        private FTransFeaturesData SetWindowHeightWidth(FTransFeaturesData configdata)
        {
            if (configdata.WindowHeight == 0)
            {
                configdata.WindowHeight = 650;
            }
            if (configdata.WindowWidth == 0)
            {
                configdata.WindowWidth = 1000;
            }
            return configdata;
        }

        private void cwin_Loaded(object sender, RoutedEventArgs e)
        {
            GetProductWeight();
            new FControlsFocusHelper().ScreenOpenFirstControlGotFocus(_configData);
        }
        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            cwin.OKClicked = true;
            cwin.Close();
        }
        /// <summary>
        /// Every button press first calls GetBFD for B16. Only an H-prefixed GetWeight button reads
        /// the scale again and refocuses the first control, and base handling runs in every case.
        /// </summary>
        public override int ButtonProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
            {
                new LandevelDesignerHelper().GetBFD(Enums.FTabs.B16.ToString(), _configData);
                if (columnData.Address.StartsWith("H"))
                    if (columnData.ColumnName == "GetWeight")
                    {
                        GetProductWeight();
                        new FControlsFocusHelper().ScreenOpenFirstControlGotFocus(_configData);
                    }
            }
            return base.ButtonProcess(sender, columnData, rowData);
        }
        private void GetProductWeight()
        {
            QtyGetting();
            // A zero reading gets exactly one retry; if the second reading is also zero, Qty stays
            // 0.
            if (_configData._headerData.GetDecimalTValue(Enums.FCols.Qty.ToString()) == 0)
            {
                QtyGetting();
            }
            decimal IntProdWeight = _configData._headerData.GetDecimalTValue(Enums.FCols.Qty.ToString());
            _configData._headerData.AssignKeyValue(Enums.FCols.Qty.ToString(), IntProdWeight);
        }
        private void QtyGetting()
        {
            string QtyString = string.Empty;
            // A new helper is created for each reading, and the prefix and suffix lengths come
            // from its portdata.
            sph = new SerialPortWeightMachineHelper();
            QtyString = sph.qtyStr;
            decimal IntProdWeight = ConvertStringToQty(QtyString, sph.portdata.PrefixRemoveLength, sph.portdata.SuffixRemoveLength);
            _configData._headerData.AssignKeyValue(Enums.FCols.Qty.ToString(), IntProdWeight);
        }
        private decimal ConvertStringToQty(string qtyStr, int prifix, int sufix)
        {
            decimal qtyValue = 0;
            try
            {
                if (!string.IsNullOrEmpty(qtyStr))
                {
                    qtyStr = qtyStr.ToLower();
                    try
                    {
                        // Example: "ab12.5kg" with prefix 2 and suffix 2 becomes "12.5kg" and then
                        // "12.5". A part is trimmed only if the string is at least that long.
                        if (prifix > 0)
                            if (qtyStr.Length >= prifix)
                                qtyStr = qtyStr.Substring(prifix);
                        if (sufix > 0)
                            if (qtyStr.Length >= sufix)
                                qtyStr = qtyStr.Remove(qtyStr.Length - sufix);

                    }
                    catch
                    {
                    }
                }
                // TryParse leaves 0 for null, empty or non-numeric text, so a failed reading looks
                // like a zero weight and triggers the retry.
                decimal.TryParse(qtyStr, out qtyValue);
            }
            catch
            {
            }
            return qtyValue;
        }
    }
}
