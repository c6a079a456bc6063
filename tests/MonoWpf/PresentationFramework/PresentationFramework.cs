// Test-only stand-in of WPF's PresentationFramework for the xunit run under Mono, which has no WPF (tests/MonoWpf,
// README "Stand-ins"): only the types that loading the tested classes needs (base classes of the project's controls
// and of the DevExpress stand-ins, types of their fields), under WPF's namespaces, names and base classes, and the
// members that a tested path touches or a source compiled into the tests names, in their plainest form:
// auto-properties, constructors that store their arguments, methods that do nothing or return a default. No behaviour.
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Threading;

namespace System.Windows
{
    public class FrameworkElement : UIElement
    {
        public double Height { get; set; }
        public double Width { get; set; }
        public object Tag { get; set; }
        public object DataContext { get; set; }
        public Thickness Margin { get; set; }
        public double MaxHeight { get; set; }
    }
    public class FrameworkContentElement : ContentElement { }
    public abstract class FrameworkTemplate : DispatcherObject { }
    public class DataTemplate : FrameworkTemplate { }
    public class Window : ContentControl
    {
        public bool? ShowDialog() { return null; }
        public void Close() { }
        public static Window GetWindow(DependencyObject dependencyObject) { return null; }
    }
    public static class SystemParameters
    {
        public static double PrimaryScreenHeight { get; }
        public static double PrimaryScreenWidth { get; }
    }
    public enum MessageBoxResult { None }
    public sealed class MessageBox
    {
        public static MessageBoxResult Show(string messageBoxText) { return MessageBoxResult.None; }
    }
    public struct Thickness
    {
        public Thickness(double uniformLength) { Left = Top = Right = Bottom = uniformLength; }
        public double Left { get; set; }
        public double Top { get; set; }
        public double Right { get; set; }
        public double Bottom { get; set; }
    }
}

namespace System.Windows.Controls
{
    public class Control : FrameworkElement
    {
        public double FontSize { get; set; }
        public FontFamily FontFamily { get; set; }
        public FontWeight FontWeight { get; set; }
    }
    public class ContentControl : Control
    {
        public object Content { get; set; }
    }
    public class HeaderedContentControl : ContentControl { }
    public class UserControl : ContentControl { }
    public class TabItem : HeaderedContentControl { }
    public class GroupBox : HeaderedContentControl { }
    public class ItemsControl : Control
    {
        public System.Collections.IEnumerable ItemsSource { get; set; }
    }
    public class HeaderedItemsControl : ItemsControl
    {
        public object Header { get; set; }
    }
    public class MenuItem : HeaderedItemsControl { }
    public class ContextMenu : MenuBase { }
    public class ComboBox : Selector { }
    public class TabControl : Selector { }
    public class DataGrid : MultiSelector { }
    public abstract class DataGridColumn : DependencyObject { }
    public class DataGridCell : ContentControl { }
    public abstract class DataGridBoundColumn : DataGridColumn { }
    public class DataGridTextColumn : DataGridBoundColumn { }
    public class DataGridTemplateColumn : DataGridColumn { }
    public class DataTemplateSelector { }
    public class ControlTemplate : FrameworkTemplate { }
    public class TextBlock : FrameworkElement { }
    public abstract class Panel : FrameworkElement
    {
        public UIElementCollection Children { get; } = new UIElementCollection();
    }
    public class UIElementCollection
    {
        public int Add(UIElement element) { return 0; }
    }
    public class Grid : Panel { }
    public class StackPanel : Panel
    {
        public Orientation Orientation { get; set; }
    }
    public class WrapPanel : Panel { }
    public abstract class DefinitionBase : FrameworkContentElement { }
    public class ColumnDefinition : DefinitionBase { }
    public class RowDefinition : DefinitionBase { }
    public class Decorator : FrameworkElement { }
    public class Border : Decorator { }
    public class Menu : MenuBase { }
    public class ScrollViewer : ContentControl { }
    public class Label : ContentControl { }
    public class Button : ButtonBase { }
    public class Image : FrameworkElement { }
    public class TextBox : TextBoxBase { }
    public enum Orientation { Horizontal, Vertical }
}

namespace System.Windows.Controls.Primitives
{
    public abstract class MenuBase : ItemsControl { }
    public abstract class Selector : ItemsControl { }
    public abstract class MultiSelector : Selector { }
    public abstract class ButtonBase : ContentControl { }
    public class RepeatButton : ButtonBase { }
    public abstract class RangeBase : Control { }
    public class ScrollBar : RangeBase { }
    public abstract class TextBoxBase : Control { }
}

// Named by 021's SetPricesUC, which is compiled into the tests.
namespace System.Windows.Input
{
    public enum KeyboardNavigationMode { None }
    public static class KeyboardNavigation
    {
        public static void SetTabNavigation(DependencyObject element, KeyboardNavigationMode mode) { }
    }
}

namespace System.Windows.Data
{
    public abstract class BindingBase { }
}

// Named by a using of 020's CYRARELCalculationHelper, which is compiled into the tests.
namespace System.Windows.Documents
{
    public class TextElement : FrameworkContentElement { }
}

namespace System.Windows.Markup
{
    public interface IStyleConnector
    {
        void Connect(int connectionId, object target);
    }
}
