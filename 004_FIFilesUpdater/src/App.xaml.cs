using System.Windows;

namespace FI_FilesUpdater
{
    /// <summary>
    /// Starts the updater by opening MainWindow (StartupUri in App.xaml).
    /// </summary>
    public partial class App : Application
    {
    }
}
