using System.Windows;

namespace InfinitySetup
{
    /// <summary>
    /// The setup program; it opens the main window.
    /// </summary>
    public partial class App : Application
    {
    }
}
