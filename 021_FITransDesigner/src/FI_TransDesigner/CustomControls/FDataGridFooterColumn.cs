/*
 * Read-only footer column built from TransColumnPropertiesData. It takes its header and width from
 * the data and always shows right-aligned black text on a gray-to-AliceBlue gradient, whatever the
 * data's IsReadOnly flag says.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace FI_TransDesigner.CustomControls
{
    public class FDataGridFooterColumn : DataGridTextColumn
    {
        /// <summary>
        /// Per-instance brush; its gradient stops are added in the constructor.
        /// </summary>
        LinearGradientBrush myBrush = new LinearGradientBrush();
        public FDataGridFooterColumn(CalveRel.Constants.TransColumnPropertiesData columnData)
        {
            // Only an exactly empty caption falls back to the column name; a null caption is not
            // equal to string.Empty, so the header becomes null.
            this.Header = columnData.Caption == string.Empty ? columnData.ColumnName : columnData.Caption;
            // A zero or negative width leaves the column's default width.
            if (columnData.Width > 0)
                this.Width = columnData.Width;
            myBrush.StartPoint = new Point(0, 0);
            myBrush.EndPoint = new Point(0, 1);
            myBrush.GradientStops.Add(new GradientStop(Colors.LightGray, 1.0));
            myBrush.GradientStops.Add(new GradientStop(Colors.AliceBlue, 0.5));
            myBrush.GradientStops.Add(new GradientStop(Colors.LightGray, 0.0));

            // Set unconditionally, so footer cells are never edited.
            this.IsReadOnly = true;
            #region TextBlock Style Properties

            Setter sAlignment = new Setter();
            sAlignment.Property = System.Windows.Controls.TextBlock.TextAlignmentProperty;
            sAlignment.Value = System.Windows.TextAlignment.Right;

            Setter sVerticalAlignment = new Setter();
            Setter sPadding = new Setter();
            sPadding.Property = System.Windows.Controls.TextBlock.PaddingProperty;
            // The bottom padding of 1 differs from the 0 used by the other column types.
            sPadding.Value = new System.Windows.Thickness(0, 2, 2, 1);

            Setter sBackColor = new Setter();
            sBackColor.Property = System.Windows.Controls.TextBlock.BackgroundProperty;
            sBackColor.Value = myBrush;

            Setter sForeColor = new Setter();
            sForeColor.Property = System.Windows.Controls.TextBlock.ForegroundProperty;
            sForeColor.Value = System.Windows.Media.Brushes.Black;            

            Style txtBlockStyle = new Style();
            txtBlockStyle.TargetType = typeof(System.Windows.Controls.TextBlock);
            txtBlockStyle.Setters.Add(sAlignment);
            txtBlockStyle.Setters.Add(sPadding);
            txtBlockStyle.Setters.Add(sBackColor);
            txtBlockStyle.Setters.Add(sForeColor);
            this.ElementStyle = txtBlockStyle;
            #endregion
        }
    }

}
