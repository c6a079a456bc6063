/*
 * Builds a modal dialog with four stacked buttons and routes each button's click to a matching
 * method on the IFImport object passed to the constructor. The constructor shows the dialog
 * itself, so creating an instance blocks until the user closes the window. Each handler does
 * nothing when the import object is null. Only the Browse action also receives the dialog window.
 */
using CalveRel.Rules;
using FI_MessageLib.Default;
using FI_TransDesigner.CustomControls;
using System;
using System.Windows;
using System.Windows.Controls;

namespace FI_TransDesigner.Helpers
{
    public class LandevelTransImportWindowUC : IDisposable
    {
        /// <summary>
        /// Target of every button; when it is null, clicks are ignored rather than throwing.
        /// </summary>
        IFImport _iImport;
        /// <summary>
        /// Assigned just before ShowDialog, so it is already set by the time any click handler can
        /// run.
        /// </summary>
        CustomWindow win;
        public LandevelTransImportWindowUC(CalveRel.Rules.IFImport iimport)
        {
            _iImport = iimport;
            // Returns only after the dialog has been closed, because the window is shown modally
            // inside this call.
            GetImportButtonsWindow();
        }
        private void GetImportButtonsWindow()
        {
            CustomGrid cg = new CustomGrid();
            VerticalStackPanel stk = new VerticalStackPanel();
            // Centers the fixed 180-pixel-wide buttons within the window's width.
            stk.HorizontalAlignment = HorizontalAlignment.Center;

            TransButton btnImportColumns = new TransButton() { Content = "Import Configuration" };
            btnImportColumns.Click += btnImportColumns_Click;
            stk.Children.Add(btnImportColumns);
            stk.Margin = new Thickness(5, 10, 5, 5);
            btnImportColumns.Margin = new Thickness(5);
            btnImportColumns.Height = 30;
            btnImportColumns.Width = 180;


            TransButton btnGSF = new TransButton() { Content = "GSF" };
            btnGSF.Click += btnGSF_Click;
            stk.Children.Add(btnGSF);
            btnGSF.Margin = new Thickness(5);
            btnGSF.Height = 30;
            btnGSF.Width = 180;

            TransButton btnBrowse = new TransButton() { Content = "Browse" };
            btnBrowse.Click += btnBrowse_Click;
            stk.Children.Add(btnBrowse);
            btnBrowse.Height = 30;
            btnBrowse.Margin = new Thickness(5);
            btnBrowse.Width = 180;

            TransButton btnRestoreConfig = new TransButton() { Content = "Restore Configuration" };
            btnRestoreConfig.Click += BtnRestoreConfig_Click;
            stk.Children.Add(btnRestoreConfig);
            btnRestoreConfig.Height = 30;
            btnRestoreConfig.Margin = new Thickness(5);
            btnRestoreConfig.Width = 180;
            cg.Children.Add(stk);
            win = new CustomWindow(cg, "", "Close", "Import Configuration");
            // The button stack needs 175 pixels of height: four buttons of 30 with 5 above and
            // below each make 160, plus the panel's 10 top and 5 bottom margin.
            win.MaxHeight = 270;
            win.MaxWidth = 350;
            // Click handlers run while this call is still waiting for the window to close.
            win.ShowDialog();
        }

        private void BtnRestoreConfig_Click(object sender, RoutedEventArgs e)
        {
            if (_iImport != null)
            {
                _iImport.ImportRestoreColumns();
            }
        }

        private void btnBrowse_Click(object sender, RoutedEventArgs e)
        {
            if (_iImport != null)
            {
                // Passes the open dialog window along with the request, which the other three
                // actions do not receive.
                _iImport.BrowseAndImport(win);
            }
        }

        private void btnGSF_Click(object sender, RoutedEventArgs e)
        {
            if (_iImport != null)
            {
                _iImport.GSF();
            }
            
        }
        private void btnImportColumns_Click(object sender, RoutedEventArgs e)
        {
            if (_iImport != null)
            {
                _iImport.ImportColumns();
            }
        }

        public void Dispose()
        {
        }
    }
}
