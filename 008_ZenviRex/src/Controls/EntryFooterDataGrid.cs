/*
 * A display-only DataGrid for footer rows. It is read-only, cannot take focus, has no tab stops,
 * shows only row headers and selects single cells. It does not generate columns, so its owner must
 * add them. Rows are drawn with a blue gradient, and the font comes from the login session.
 */
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows;

namespace ZenviRex.Controls
{
    #region EntryFooterDataGrid

    public class EntryFooterDataGrid : System.Windows.Controls.DataGrid
    {
        /// <summary>
        /// Kept as a field only so the constructor can build it before handing it to RowBackground.
        /// </summary>
        LinearGradientBrush myVerticalGradient;
        public EntryFooterDataGrid()
        {
            BorderThickness = new Thickness(1, 0, 1, 0);
            myVerticalGradient = new LinearGradientBrush();
            BorderBrush = new SolidColorBrush(Colors.SteelBlue);
            // With StartPoint at mid-height and EndPoint at the top, the gradient runs upward from
            // AliceBlue at the middle to SkyBlue at the top edge. Below the middle the start
            // colour is padded, so the lower half of each row is plain AliceBlue.
            myVerticalGradient.StartPoint = new Point(0, 0.5);
            myVerticalGradient.EndPoint = new Point(0, 0);
            myVerticalGradient.GradientStops.Add(new GradientStop(Colors.AliceBlue, 0.0));
            myVerticalGradient.GradientStops.Add(new GradientStop(Colors.SkyBlue, 1.0));

            RowBackground = myVerticalGradient;

            SnapsToDevicePixels = true;
            AutoGenerateColumns = false;
            CanUserAddRows = false;
            CanUserSortColumns = false;
            Focusable = false;
            CanUserResizeRows = false;
            IsReadOnly = true;
            HeadersVisibility = System.Windows.Controls.DataGridHeadersVisibility.Row;
            Margin = new Thickness(0);
            SelectionUnit = System.Windows.Controls.DataGridSelectionUnit.Cell;
            FontSize = 13;
            RowHeaderWidth = 45;
            RowHeight = 25;
            Background = new SolidColorBrush(Colors.AliceBlue);
            KeyboardNavigation.SetTabNavigation(this, System.Windows.Input.KeyboardNavigationMode.None);
            this.Padding = new Thickness(0, 0, 0, 0);

            string _fontType = CalroVio.Enums.LoginUserSessionForDataLib._appFontType;
            string _fontStyle = CalroVio.Enums.LoginUserSessionForDataLib._appFontStyle;
            int _fontSize = CalroVio.Enums.LoginUserSessionForDataLib._appFontSize;

            if (!string.IsNullOrEmpty(_fontType))
            {
                FontFamily = new System.Windows.Media.FontFamily(_fontType);
            }

            if (_fontStyle == "Bold")
            {
                FontWeight = System.Windows.FontWeights.Bold;
            }
            else if (_fontStyle == "UltraBold")
            {
                FontWeight = System.Windows.FontWeights.UltraBold;
            }
            else if (_fontStyle == "Regular")
            {
                FontWeight = System.Windows.FontWeights.Regular;
            }
            else
            {
                FontWeight = System.Windows.FontWeights.Normal;
            }

            // Unlike the 13-or-14 rule in the other controls, any positive session size is used as
            // is (16 gives 16). Zero or a negative value gives 12, which also replaces the 13 set
            // above.
            if (_fontSize > 0)
            {
                FontSize = _fontSize;
            }
            else
            {
                FontSize = 12;
            }
        }
    }
    #endregion
}
