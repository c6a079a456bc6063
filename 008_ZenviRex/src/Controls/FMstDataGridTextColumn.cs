/*
 * Configures a WPF DataGrid text column from column properties: the header comes from the caption
 * or the name, the width is set when one is given, and a TextBlock element style adds padding.
 * Read-only columns also get a vertical gradient background, black text and a cell style that
 * keeps their cells from taking focus.
 */
using DevExpress.Xpf.Core;
using ZenviRex.MastersData;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace ZenviRex.Controls
{
    public class FMstDataGridTextColumn : DataGridTextColumn
    {
        public FMstDataGridTextColumn(FMstColumnPropertiesData columnData)
        {
            Header = columnData.Caption == string.Empty ? columnData.ColumnName : columnData.Caption;
            // A zero or negative width leaves the column's default width in place. A positive
            // value becomes a fixed pixel width.
            if (columnData.Width > 0)
            {
                Width = (DataGridLength)columnData.Width;
            }

            // The gradient runs from top to bottom: LightGray at both ends and AliceBlue in the
            // middle.
            var clearBlackBRush = new LinearGradientBrush();
            clearBlackBRush.StartPoint = new Point(0.0, 0.0);
            clearBlackBRush.EndPoint = new Point(0.0, 1.0);
            clearBlackBRush.GradientStops.Add(new GradientStop(Colors.LightGray, 1.0));
            clearBlackBRush.GradientStops.Add(new GradientStop(Colors.AliceBlue, 0.5));
            clearBlackBRush.GradientStops.Add(new GradientStop(Colors.LightGray, 0.0));

            Setter pFGSetter = new Setter();
            pFGSetter.Property = TextBlock.ForegroundProperty;
            pFGSetter.Value = Brushes.Black;

            Setter pBGSetter = new Setter();
            pBGSetter.Property = TextBlock.BackgroundProperty;
            pBGSetter.Value = clearBlackBRush;

                Setter pSetter = new Setter();
            pSetter.Property = TextBlock.PaddingProperty;
            pSetter.Value = new Thickness(0, 2, 2, 0);
            Style normalStyleFT = new Style(typeof(TextBlock));
            normalStyleFT.Setters.Add(pSetter);

            // The background and foreground setters are added only for read-only columns, so
            // editable columns get just the padding.
            if (columnData.IsReadOnly)
            {
                normalStyleFT.Setters.Add(pBGSetter);
                normalStyleFT.Setters.Add(pFGSetter);
                IsReadOnly = true;
            }
            ElementStyle = normalStyleFT;
            // Unfocusable cells can't receive focus by click or keyboard, so focus does not stop
            // on read-only cells.
            if(columnData.IsReadOnly)
            {
                Style normalStyleFT2 = new Style(typeof(DataGridCell));
                normalStyleFT2.Setters.Add(new Setter(DataGridCell.FocusableProperty, false));
                CellStyle= normalStyleFT2;
            }
        }
    }
}
