/*
 * Three small element types with fixed defaults: a GroupBox and a ScrollViewer that cannot take
 * keyboard focus themselves, so focus moves on to their children, and a text Run that always shows
 * a red, ultra-bold asterisk.
 */
namespace ZenviRex.Controls
{
    #region CustomGroupBox

    public class CustomGroupBox : System.Windows.Controls.GroupBox
    {
        public CustomGroupBox()
        {
            this.Focusable = false;
        }
    }
    #endregion

    #region CustomScrollViewer

    public class CustomScrollViewer : System.Windows.Controls.ScrollViewer
    {
        public CustomScrollViewer()
        {
            this.Focusable = false;
        }
    }
    #endregion


    #region CustomRun

    public class CustomRun : System.Windows.Documents.Run
    {
        public CustomRun()
        {
            this.Text = "*";
            this.Foreground = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Red);
            this.FontWeight = System.Windows.FontWeights.UltraBold;
        }
    }
    #endregion
}
