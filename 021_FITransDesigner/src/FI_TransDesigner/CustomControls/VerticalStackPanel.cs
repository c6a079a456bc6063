using System.Windows.Controls;

namespace FI_TransDesigner.CustomControls
{
    /// <summary>
    /// StackPanel preset to vertical orientation, so users need not set it in markup or code.
    /// </summary>
    public class VerticalStackPanel : System.Windows.Controls.StackPanel

    {

        public VerticalStackPanel()

        {

            this.Orientation = System.Windows.Controls.Orientation.Vertical;

        }

    }
}
