/*
 * A group box that cannot take keyboard focus itself.
 */
using System.Windows.Controls;

namespace FI_TransDesigner.CustomControls
{
    public class CustomGroupBox : GroupBox
    {
        public CustomGroupBox()
        {
            Focusable = false;
        }
    }
}
