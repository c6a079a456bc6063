using System.Windows.Controls;

namespace FI_TransDesigner.CustomControls
{
    /// <summary>
    /// WrapPanel that stacks children top to bottom, wrapping into new columns.
    /// </summary>
    public class VerticalWrapPanel : WrapPanel
    {
        public VerticalWrapPanel()

        {

            this.Orientation = System.Windows.Controls.Orientation.Vertical;

        }
    }
}
