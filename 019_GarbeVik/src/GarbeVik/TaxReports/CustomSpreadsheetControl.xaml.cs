/*
 * A DevExpress spreadsheet control that collapses its built-in ribbon once loaded: the Loaded
 * handler looks up the element named PART_RibbonControl inside the control and sets it minimized.
 */
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Printing;
using System.Windows;
using System.Windows.Controls;

namespace GarbeVik.TaxReports
{
    /// <summary>
    /// Interaction logic for CustomSpreadsheetControl.xaml
    /// </summary>
    public partial class CustomSpreadsheetControl : DevExpress.Xpf.Spreadsheet.SpreadsheetControl
    {
        public CustomSpreadsheetControl()
        {
            InitializeComponent();
            this.Loaded += CustomSpreadsheetControl_Loaded;
        }
        private void CustomSpreadsheetControl_Loaded(object sender, RoutedEventArgs e)
        {
            var currentTynSpreadEditor = sender as DevExpress.Xpf.Spreadsheet.SpreadsheetControl;
            if (currentTynSpreadEditor != null)
            {
                // Done in Loaded, when the template parts can be found; if no ribbon is found
                // nothing changes.
                var ribbon = DevExpress.Xpf.Core.Native.LayoutHelper.FindElementByName(currentTynSpreadEditor, "PART_RibbonControl") as DevExpress.Xpf.Ribbon.RibbonControl;
                if (ribbon != null)
                {
                    ribbon.IsMinimized = true;
                }
            }
        }
    }
}
