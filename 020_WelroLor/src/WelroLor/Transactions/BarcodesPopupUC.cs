/*
 * Builds the popup window titled "Vouchers with Barcodes". The column design comes from
 * CYRARELGetDataDesign and is stored in the inherited _configData. The designer turns that design
 * into a grid, and the grid becomes the body of an OK/Close CustomWindow. The window sizes itself
 * to its content within fixed minimum and screen-relative maximum bounds. Once the window has
 * loaded, focus moves to the first control of the same configuration.
 */
using FI_MessageLib.Default;
using FI_TransDesigner.CustomControls;
using FI_TransDesigner.Helpers;
using System.Windows;
using System.Windows.Controls;
using FI_TransDesigner.TransData;
using CalroVio.Enums;

namespace WelroLor.Transactions
{
    public class BarcodesPopupUC: FusilBaseTrans
    {
        FusilTransDesigner _dh;
        public CustomWindow cwin;
        public FusilTransProcess _oth;
        private CustomGrid mainGrid;
        public BarcodesPopupUC() : base()
        {
            _dh = new FusilTransDesigner(this);
            
            _configData = new CYRARELGetDataDesign().GetBarcodePopupDataCols();
            // The grid is built from _configData, so the design must be assigned on the line above
            // first.
            mainGrid = _dh.GetHeaderDesignProcess(_configData);
            
            cwin = new CustomWindow(mainGrid, "OK", "Close", "Vouchers with Barcodes", false);
            cwin.SizeToContent = SizeToContent.WidthAndHeight;
            cwin.MinHeight = 600;
            cwin.MinWidth = 400;
            // The maximum leaves a 200-pixel margin on the primary screen. On a 1080-pixel-high
            // screen, for example, MaxHeight is 880.
            cwin.MaxHeight = SystemParameters.PrimaryScreenHeight - 200;
            cwin.MaxWidth = SystemParameters.PrimaryScreenWidth - 200;
            cwin.Loaded += Cwin_Loaded;
        }

        private void Cwin_Loaded(object sender, RoutedEventArgs e)
        {
            FControlsFocusHelper focus = new FControlsFocusHelper();
            focus.ScreenOpenFirstControlGotFocus(_configData);
        }
        /// <summary>
        /// Replaces only zero dimensions, with a height of 600 and a width of 640, and keeps any
        /// non-zero value. It changes the passed object and returns that same object.
        /// </summary>
        FTransFeaturesData SetWindowHeightWidth(FTransFeaturesData configdata)
        {
            if (configdata.WindowHeight == 0)
            {
                configdata.WindowHeight = 600;
            }

            if (configdata.WindowWidth == 0)
            {
                configdata.WindowWidth = 640;
            }
            return (configdata);
        }

    }
}
