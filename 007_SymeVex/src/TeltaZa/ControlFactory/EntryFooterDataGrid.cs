/*
 * Configures a display-only data grid: it cannot be edited, sorted, focused, tabbed into or
 * extended with new rows, and it selects by cell and shows only row headers, 45 wide. Rows are
 * painted with a blue gradient, and the font comes from the login session, with fallbacks when the
 * session values are empty or zero.
 */
using CalroVio.Enums;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace TeltaZa.ControlFactory
{
    public class EntryFooterDataGrid : DataGrid
    {
        #region Class Variables

        LinearGradientBrush myVerticalGradient;
        #endregion
        public EntryFooterDataGrid()
        {
            BorderThickness = new Thickness(1, 0, 1, 0);
            myVerticalGradient = new LinearGradientBrush();
            BorderBrush = new SolidColorBrush(Colors.SteelBlue);
            // The gradient runs from the row's vertical middle up to its top: AliceBlue at the
            // middle and below, turning to SkyBlue at the top edge.
            myVerticalGradient.StartPoint = new Point(0, 0.5);
            myVerticalGradient.EndPoint = new Point(0, 0);
            myVerticalGradient.GradientStops.Add(new GradientStop(Colors.AliceBlue, 0));
            myVerticalGradient.GradientStops.Add(new GradientStop(Colors.SkyBlue, 1));
            RowBackground = myVerticalGradient;
            SnapsToDevicePixels = true;
            AutoGenerateColumns = false;
            CanUserAddRows = false;
            CanUserSortColumns = false;
            Focusable = false;
            CanUserResizeRows = false;
            IsReadOnly = true;
            HeadersVisibility = DataGridHeadersVisibility.Row;
            Margin = new Thickness(0);
            SelectionUnit = DataGridSelectionUnit.Cell;
            // This 13 is always replaced further down, either by the session size or by 12.
            FontSize= 13d;
            RowHeaderWidth = 45;
            RowHeight = 25;
            Background = new SolidColorBrush(Colors.AliceBlue);
            KeyboardNavigation.SetTabNavigation(this, KeyboardNavigationMode.None);
            Padding = new Thickness(0, 0, 0, 0);

            string strAppFontType = LoginUserSessionForDataLib._appFontType;
            string strAppFontSize = LoginUserSessionForDataLib._appFontStyle;
            var appFontSize = LoginUserSessionForDataLib._appFontSize;
            if (!string.IsNullOrEmpty(strAppFontType))
            {
                this.FontFamily = new FontFamily(strAppFontType);
            }
            // The style names Bold, UltraBold and Regular map to their weights; any other value,
            // empty included, gives Normal.
            if (strAppFontSize == "Bold")
            {
                this.FontWeight = FontWeights.Bold;
            }
            else if (strAppFontSize == "UltraBold")
            {
                this.FontWeight = FontWeights.UltraBold;
            }
            else if (strAppFontSize == "Regular")
            {
                this.FontWeight = FontWeights.Regular;
            }
            else
            {
                this.FontWeight = FontWeights.Normal;
            }
            // A session size of 0 or less falls back to 12.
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
