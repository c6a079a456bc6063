/*
 * A context menu whose constructor gives it a solid Cornsilk background.
 */
using System.Windows.Controls;
using System.Windows.Media;

namespace FI_TransDesigner.CustomControls
{
    public class CustomContextMenu : ContextMenu
    {
        public CustomContextMenu()
        {
            this.Background = new SolidColorBrush(Colors.Cornsilk);
        }
    }
}
