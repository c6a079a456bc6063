/*
 * Shows a modal window with three fixed-size buttons, each of which forwards to the supplied
 * import handler. The constructor stores the handler and then builds and opens the window, so
 * construction does not return until the dialog closes. The handlers do nothing when the import
 * handler is null.
 */
using ZenviRex.Controls;
using ZenviRex.MastersData;
using ZenviRex.Rules;
using FI_MessageLib.Default;
using System;
using System.Windows;
using System.Windows.Controls;

namespace ZenviRex.OtherViews {
    public class LandevelMstImportWindowUC : IDisposable {
        private IFMstImport _iImport = null;
        CustomWindow win = null;

        /// <summary>
        /// The order matters: _iImport must be set before GetImportButtonsWindow runs, because the
        /// button handlers read it while the dialog is open.
        /// </summary>
        public LandevelMstImportWindowUC(IFMstImport iimport) {
            _iImport = iimport;
            GetImportButtonsWindow();
        }

        private void GetImportButtonsWindow() {
            CustomGrid _gridCont = new CustomGrid();
            WrapPanel _outerObjWP = new WrapPanel();
            _outerObjWP.Orientation = Orientation.Vertical;
            _outerObjWP.HorizontalAlignment = HorizontalAlignment.Center;
            _outerObjWP.VerticalAlignment = VerticalAlignment.Center;

            CustomButton btnSFM = new CustomButton();
            btnSFM.Content = "GSF";
            btnSFM.Click += btnGSF_Click;
            _outerObjWP.Children.Add(btnSFM);
            btnSFM.Margin = new Thickness(5);
            btnSFM.Height = 30;
            btnSFM.Width = 200;


            CustomButton btnadvBrowse = new CustomButton();
            btnadvBrowse.Content = "Masters Import";
            btnadvBrowse.Click += BtnadvBrowse_Click;
            _outerObjWP.Children.Add(btnadvBrowse);
            btnadvBrowse.Height = 30;
            btnadvBrowse.Margin = new Thickness(5);
            btnadvBrowse.Width = 200;

            CustomButton btnGroups = new CustomButton();
            btnGroups.Content = "Browse(Groups Import)";
            btnGroups.Click += BtngroupsBrowse_Click;
            _outerObjWP.Children.Add(btnGroups);
            btnGroups.Height = 30;
            btnGroups.Margin = new Thickness(5);
            btnGroups.Width = 200;

            _gridCont.Children.Add(_outerObjWP);
            // win is assigned before ShowDialog so that the click handlers, which run while the
            // dialog is open, can hand it to the import handler.
            win = new CustomWindow(_gridCont, "", "Close", "Import Buttons");
            // Each 30-high button with a margin of 5 on every side takes 40, so the three stacked
            // buttons need 120 of the 250 height, and each 200-wide button needs 210 of the 250
            // width.
            win.MaxHeight = 250;
            win.MaxWidth = 250;
            win.ShowDialog();
        }

        /// <summary>
        /// Passes the open window to the masters import routine. Nothing happens when no handler
        /// was supplied.
        /// </summary>
        private void BtnadvBrowse_Click(object sender, RoutedEventArgs e) {
            if (_iImport != null) {
                _iImport.AdvMastersImportProcess(win);
            }
        }

        private void BtngroupsBrowse_Click(object sender, RoutedEventArgs e) {
            if (_iImport != null) {
                _iImport.BrowseAndGroupsImport(win);
            }
        }

        private void btnBrowse_Click(object sender, RoutedEventArgs e) {
            if (_iImport != null) {
                _iImport.BrowseAndImport(win);
            }
        }



        /// <summary>
        /// GSF is the only handler that does not pass the window on.
        /// </summary>
        private void btnGSF_Click(object sender, RoutedEventArgs e) {
            if (_iImport != null)
                _iImport.GSF();

        }

        /// <summary>
        /// Dispose has an empty body, so the window is neither closed nor released here.
        /// </summary>
        public void Dispose() {
        }
    }
}
