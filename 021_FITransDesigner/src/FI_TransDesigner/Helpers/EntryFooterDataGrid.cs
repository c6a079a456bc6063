/*
 * Read-only data grid used as the base for footer rows. The constructor fixes its look: SteelBlue
 * side borders, gradient rows, row headers only and 25-pixel rows. It turns off adding, sorting,
 * row resizing, focus and Tab navigation, then applies the session font settings. Single cells can
 * still be selected.
 */
using CalroVio.Enums;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace FI_TransDesigner.Helpers
{
    public class EntryFooterDataGrid : DataGrid
    {
        LinearGradientBrush myVerticalGradient;
        public EntryFooterDataGrid()
        {
            // Left and right borders only; the top and bottom are 0.
            this.BorderThickness = new Thickness(1, 0, 1, 0);
            myVerticalGradient = new LinearGradientBrush();
            this.BorderBrush = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.SteelBlue);
            // The gradient runs from the vertical middle of each row (AliceBlue) up to its top
            // edge (SkyBlue). Below the middle, the start colour AliceBlue is padded out.
            myVerticalGradient.StartPoint = new Point(0, 0.5);
            myVerticalGradient.EndPoint = new Point(0, 0);
            myVerticalGradient.GradientStops.Add(new GradientStop(Colors.AliceBlue, 0.0));
            myVerticalGradient.GradientStops.Add(new GradientStop(Colors.SkyBlue, 1.0));
            this.RowBackground = myVerticalGradient;
            this.SnapsToDevicePixels = true;
            this.AutoGenerateColumns = false;
            this.CanUserAddRows = false;
            this.CanUserSortColumns = false;
            this.Focusable = false;
            this.CanUserResizeRows = false;
            this.IsReadOnly = true;
            this.HeadersVisibility = DataGridHeadersVisibility.Row;
            this.Margin = new Thickness(0);
            this.SelectionUnit = DataGridSelectionUnit.Cell;
            this.FontSize = 13;
            this.RowHeaderWidth = 45;
            this.RowHeight = 25;
            this.Background = new SolidColorBrush(Colors.AliceBlue);
            // Tab does not move between cells inside the grid.
            KeyboardNavigation.SetTabNavigation(this, KeyboardNavigationMode.None);
            this.Padding = new Thickness(0, 0, 0, 0);
            string appFontType = LoginUserSessionForDataLib._appFontType;
            string appFontStyle = LoginUserSessionForDataLib._appFontStyle;
            int appFontSize = LoginUserSessionForDataLib._appFontSize;
            if (!string.IsNullOrEmpty(appFontType))
            {
                this.FontFamily = new FontFamily(appFontType);
            }
            if (appFontStyle == "Bold")
            {
                this.FontWeight = FontWeights.Bold;
            }
            else if (appFontStyle == "UltraBold")
            {
                this.FontWeight = FontWeights.UltraBold;
            }
            else if (appFontStyle == "Regular")
            {
                this.FontWeight = FontWeights.Regular;
            }
            else
            {
                this.FontWeight = FontWeights.Normal;
            }
            // Unlike the tab control, any positive size is accepted here; 0 or a negative value
            // gives 12. Either way this replaces the 13 set above.
            if (appFontSize > 0)
            {
                this.FontSize = appFontSize;
            }
            else
            {
                this.FontSize = 12;
            }
        }
    }
}
