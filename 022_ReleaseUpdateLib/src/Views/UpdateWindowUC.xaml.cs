using System.Windows.Controls;

namespace ReleaseUpdateLib.Views
{
    /// <summary>
    /// Content of the release update prompt; the caller fills the labels.
    /// </summary>
    public partial class UpdateWindowUC : UserControl
    {
        public UpdateWindowUC()
        {
            InitializeComponent();
        }
    }
}
