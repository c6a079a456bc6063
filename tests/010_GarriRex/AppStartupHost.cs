using System;

// Mono has no WPF, so GarriRex.App (an Application) cannot be loaded from GarriRex.exe here.
// Tests.csproj compiles App.xaml.cs's own source into the tests instead, and these three types,
// found in the App's namespace before System.Windows, let that source build and raise its
// Startup handler without WPF.
namespace GarriRex
{
    public delegate void StartupEventHandler(object sender, StartupEventArgs e);

    public class StartupEventArgs : EventArgs
    {
        public StartupEventArgs(string[] args)
        {
            Args = args;
        }

        public string[] Args { get; private set; }
    }

    public class Application
    {
        public event StartupEventHandler Startup;

        /// <summary>Raises Startup as WPF does when the program starts with these args.</summary>
        public void Start(params string[] args)
        {
            Startup?.Invoke(this, new StartupEventArgs(args));
        }
    }
}
