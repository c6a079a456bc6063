/*
 * An inline text run that starts as one red, ultra-bold asterisk; callers can still change any of
 * these afterwards.
 */
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;

namespace FI_TransDesigner.CustomControls
{
    public class CustomRun : Run
    {
        public CustomRun()
        {
            this.Text = "*";
            this.Foreground = new SolidColorBrush(Colors.Red);
            this.FontWeight = FontWeights.UltraBold;
        }
    }
}
