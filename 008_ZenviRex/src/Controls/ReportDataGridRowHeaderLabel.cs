/*
 * A centred, 45-wide TextBlock for report row headers, matching the row header width of
 * EntryFooterDataGrid. Releasing the right mouse button makes it focusable and moves keyboard
 * focus to it, which a TextBlock does not take by default.
 */
namespace ZenviRex.Controls
{
    #region ReportDataGridRowHeaderLabel

    public class ReportDataGridRowHeaderLabel : System.Windows.Controls.TextBlock
    {
        public ReportDataGridRowHeaderLabel()
        {
            Width = 45;
            TextAlignment = System.Windows.TextAlignment.Center;
            FontSize = 12;
            this.MouseRightButtonUp += ReportDataGridRowHeaderLabel_MouseRightButtonUp;
        }

        private void ReportDataGridRowHeaderLabel_MouseRightButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            var txtbox = sender as System.Windows.Controls.TextBlock;
            txtbox.Focusable = true;
            txtbox.Focus();
        }
    }
    #endregion
}
