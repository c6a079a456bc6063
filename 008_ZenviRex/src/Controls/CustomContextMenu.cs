/*
 * Context menu that differs from the base only by a Cornsilk background set at construction.
 */
using System.Windows.Controls;
using System.Windows.Media;

namespace ZenviRex.Controls
{
    public class CustomContextMenu : ContextMenu
    {
        public CustomContextMenu()
            : base()
        {
            this.Background =new SolidColorBrush(Colors.Cornsilk);
        }
    }
}
