/*
 * Plain Canvas subclass with no added behavior; the image print code places the picture inside it
 * on the fixed page.
 */
using System.Windows.Controls;

namespace FI_TransDesigner.CustomControls
{
    public class ImageCanvas : System.Windows.Controls.Canvas
    {
        public ImageCanvas()
        {

        }
    }
}
