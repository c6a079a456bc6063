/*
 * A scroll viewer that cannot take keyboard focus itself.
 */
using System.Windows.Controls;

namespace FI_TransDesigner.CustomControls
{
    public class CustomScrollViewer : ScrollViewer
    {
        public CustomScrollViewer()
        {
            Focusable = false;
        }
    }
}
