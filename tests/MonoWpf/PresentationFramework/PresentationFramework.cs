// Test-only stand-in of WPF's PresentationFramework for the xunit run under Mono, which has no WPF (tests/MonoWpf,
// README "Stand-ins"): only the types that loading the tested classes needs (base classes of the project's controls
// and of the DevExpress stand-ins, types of their fields), under WPF's namespaces, names and base classes.
// No members, no behaviour.
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;

namespace System.Windows
{
    public class FrameworkElement : UIElement { }
    public abstract class FrameworkTemplate : DispatcherObject { }
    public class DataTemplate : FrameworkTemplate { }
    public class Window : ContentControl { }
}

namespace System.Windows.Controls
{
    public class Control : FrameworkElement { }
    public class ContentControl : Control { }
    public class HeaderedContentControl : ContentControl { }
    public class UserControl : ContentControl { }
    public class TabItem : HeaderedContentControl { }
    public class ItemsControl : Control { }
    public class HeaderedItemsControl : ItemsControl { }
    public class MenuItem : HeaderedItemsControl { }
    public class ContextMenu : MenuBase { }
    public class ComboBox : Selector { }
    public class TabControl : Selector { }
    public class DataGrid : MultiSelector { }
    public abstract class DataGridColumn : DependencyObject { }
    public class DataTemplateSelector { }
    public class TextBlock : FrameworkElement { }
    public enum Orientation { }
}

namespace System.Windows.Controls.Primitives
{
    public abstract class MenuBase : ItemsControl { }
    public abstract class Selector : ItemsControl { }
    public abstract class MultiSelector : Selector { }
}
