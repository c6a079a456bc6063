/*
 * Builds and shows a small modal import window: a vertical, centered WrapPanel with a "GSF" button
 * and a "Browse" button, placed in a CustomGrid and wrapped in a CustomWindow that is given the
 * strings "Validate", "Save" and "Clear". The window is shown from the constructor, so creating
 * the object does not return until the dialog closes.
 */
using ZenviRex.Controls;
using ZenviRex.Rules;
using FI_MessageLib.Default;
using System;
using System.Windows;
using System.Windows.Controls;

namespace ZenviRex.Views
{
    public class MstAdvImportWindowDesign:IDisposable
    {
        IFMstImport _iImport;
        CustomWindow win;
        /// <summary>
        /// The import handler is stored before the window is built.
        /// </summary>
        public  MstAdvImportWindowDesign(IFMstImport iimport)
        {
            _iImport = iimport;
            GetAdvImportButtonsWindow();
        }
        void GetAdvImportButtonsWindow( )
        {
            var cgr = new CustomGrid();
            WrapPanel wp;

            wp = new WrapPanel();
            wp.Orientation = Orientation.Vertical;
            wp.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            wp.VerticalAlignment = System.Windows.VerticalAlignment.Center;

            var btoggs = new CustomButton();
            btoggs.Content = "GSF";
            wp.Children.Add(btoggs);
            btoggs.Margin = new Thickness(5);
            btoggs.Height = 30;
            btoggs.Width = 200;
            var btxt = new CustomTextBox();
            btxt.Text = "FileName";
            btxt.IsReadOnly = true;
            btxt.Height = 30;
            btxt.Margin = new Thickness(5);
            btxt.Width = 200;
            var bbrowse = new CustomButton();
            bbrowse.Content = "Browse";
            wp.Children.Add(bbrowse);
            bbrowse.Height = 30;
            bbrowse.Margin = new Thickness(5);
            bbrowse.Width = 200;
           
            cgr.Children.Add(wp);

            // The window is capped at 250 by 250; the two 200-wide buttons, each with a margin of
            // 5, fit inside that width.
            win = new CustomWindow(cgr, "Validate", "Save", "Clear");
            win.MaxHeight = 250;
            win.MaxWidth = 250;
            win.ShowDialog();
        }
        public void Dispose()
        {
          
        }
    }
}
