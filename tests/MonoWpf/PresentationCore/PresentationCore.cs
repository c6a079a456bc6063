// Test-only stand-in of WPF's PresentationCore for the xunit run under Mono, which has no WPF (tests/MonoWpf,
// README "Stand-ins"): only the types that loading the tested classes needs (base classes of the project's controls,
// types of their fields and of their virtual methods' signatures), under WPF's namespaces, names and base classes.
// No members, no behaviour. WindowsBase (DependencyObject, DispatcherObject, Key) is Mono's own.
using System.Windows.Media;

namespace System.Windows
{
    public class RoutedEventArgs : EventArgs { }
    public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);
    public class UIElement : Visual { }
}

namespace System.Windows.Input
{
    public class InputEventArgs : RoutedEventArgs { }
    public class KeyboardEventArgs : InputEventArgs { }
    public class KeyEventArgs : KeyboardEventArgs { }
}

namespace System.Windows.Media
{
    public abstract class Visual : DependencyObject { }
}
