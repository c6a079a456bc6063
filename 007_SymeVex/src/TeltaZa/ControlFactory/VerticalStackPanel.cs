/*
 * A StackPanel that always starts with vertical orientation and adds nothing else.
 */
using System.Windows.Controls;

namespace TeltaZa.ControlFactory
{
    public class VerticalStackPanel: StackPanel
    {
        #region Constructor
        public VerticalStackPanel()
        {
            Orientation = Orientation.Vertical;
        }
        #endregion
    }
}
