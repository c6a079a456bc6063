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
    /// <summary>
    /// All members are plain storage that reads back as set, with C# defaults before that: Height,
    /// Width and MaxHeight 0, and Tag, DataContext, Name and Style null. SetBinding attaches
    /// nothing and returns null, and Loaded is never raised, so handlers attached to it do not run.
    /// </summary>
    public class FrameworkElement : UIElement
    {
        public double Height { get; set; }
        public double Width { get; set; }
        public object Tag { get; set; }
        public object DataContext { get; set; }
        public Thickness Margin { get; set; }
        public double MaxHeight { get; set; }
        public string Name { get; set; }
        public Style Style { get; set; }
        public HorizontalAlignment HorizontalAlignment { get; set; }
        public VerticalAlignment VerticalAlignment { get; set; }
        public System.Windows.Data.BindingExpressionBase SetBinding(DependencyProperty dp, System.Windows.Data.BindingBase binding) { return null; }
        public event RoutedEventHandler Loaded;
    }
    public class FrameworkPropertyMetadata : UIPropertyMetadata
    {
        /// <summary>
        /// The options flags are dropped; only the default value and the callback reach the base
        /// metadata.
        /// </summary>
        public FrameworkPropertyMetadata(object defaultValue, FrameworkPropertyMetadataOptions flags, PropertyChangedCallback propertyChangedCallback) : base(defaultValue, propertyChangedCallback) { }
    }
    /// <summary>
    /// Only the two members in use are declared, and with Flags, None | BindsTwoWayByDefault is
    /// just BindsTwoWayByDefault.
    /// </summary>
    [Flags]
    public enum FrameworkPropertyMetadataOptions { None = 0, BindsTwoWayByDefault = 256 }
    public enum HorizontalAlignment { Left, Center, Right, Stretch }
    public enum VerticalAlignment { Top, Center, Bottom, Stretch }
    public struct CornerRadius
    {
        /// <summary>
        /// Ignores the radius; the struct holds nothing.
        /// </summary>
        public CornerRadius(double uniformRadius) { }
    }
    public sealed class Style { }
    public class ResourceDictionary
    {
        // WPF registers the pack: URI scheme as it loads, before a dictionary's Source is given; Mono's WindowsBase
        // registers it on PackUriHelper's first use.
        static ResourceDictionary() { string scheme = IO.Packaging.PackUriHelper.UriSchemePack; }
        /// <summary>
        /// Source is kept, but nothing is loaded from it. The indexer returns null for every key
        /// and discards assignments, so a resource lookup always yields null.
        /// </summary>
        public Uri Source { get; set; }
        public object this[object key] { get { return null; } set { } }
    }
    public sealed class PropertyPath
    {
        /// <summary>
        /// Keeps the path text and ignores pathParameters.
        /// </summary>
        public PropertyPath(string path, params object[] pathParameters) { Path = path; }
        public string Path { get; set; }
    }
    public class FrameworkContentElement : ContentElement { }
    public abstract class FrameworkTemplate : DispatcherObject { }
    public class DataTemplate : FrameworkTemplate { }
    public class Window : ContentControl
    {
        /// <summary>
        /// Shows nothing and returns null at once, so a test never blocks on a dialog, and a check
        /// for == true takes its false branch.
        /// </summary>
        public bool? ShowDialog() { return null; }
        public void Close() { }
        /// <summary>
        /// Always null, whatever element is passed.
        /// </summary>
        public static Window GetWindow(DependencyObject dependencyObject) { return null; }
    }
    public static class SystemParameters
    {
        /// <summary>
        /// Never assigned, so both screen sizes read 0.
        /// </summary>
        public static double PrimaryScreenHeight { get; }
        public static double PrimaryScreenWidth { get; }
    }
    public enum MessageBoxResult { None }
    public sealed class MessageBox
    {
        /// <summary>
        /// Returns None at once without showing anything, so code that shows a message keeps
        /// running under test.
        /// </summary>
        public static MessageBoxResult Show(string messageBoxText) { return MessageBoxResult.None; }
    }
    public struct Thickness
    {
        /// <summary>
        /// Sets all four sides to one value: new Thickness(5) gives Left, Top, Right and Bottom of
        /// 5.
        /// </summary>
        public Thickness(double uniformLength) { Left = Top = Right = Bottom = uniformLength; }
        public Thickness(double left, double top, double right, double bottom) { Left = left; Top = top; Right = right; Bottom = bottom; }
        public double Left { get; set; }
        public double Top { get; set; }
        public double Right { get; set; }
        public double Bottom { get; set; }
    }
}

namespace System.Windows.Controls
{
    /// <summary>
    /// Brush, FontFamily and Style properties start null and numeric ones start at 0;
    /// MouseDoubleClick is never raised.
    /// </summary>
    public class Control : FrameworkElement
    {
        public double FontSize { get; set; }
        public FontFamily FontFamily { get; set; }
        public FontWeight FontWeight { get; set; }
        public Thickness Padding { get; set; }
        public Brush Foreground { get; set; }
        public Brush Background { get; set; }
        public Thickness BorderThickness { get; set; }
        public Brush BorderBrush { get; set; }
        public HorizontalAlignment HorizontalContentAlignment { get; set; }
        public VerticalAlignment VerticalContentAlignment { get; set; }
        public event System.Windows.Input.MouseButtonEventHandler MouseDoubleClick;
    }
    public class ContentControl : Control
    {
        /// <summary>
        /// Content holds any object and returns it as set; nothing is rendered.
        /// </summary>
        public object Content { get; set; }
    }
    public class HeaderedContentControl : ContentControl
    {
        public object Header { get; set; }
    }
    public class UserControl : ContentControl { }
    public class TabItem : HeaderedContentControl { }
    public class GroupBox : HeaderedContentControl { }
    public class ItemsControl : Control
    {
        public System.Collections.IEnumerable ItemsSource { get; set; }
        public string DisplayMemberPath { get; set; }
        /// <summary>
        /// Has no setter and stays false, even after Items.Add, because ItemCollection keeps
        /// nothing.
        /// </summary>
        public bool HasItems { get; }
        /// <summary>
        /// Created with the control, so Items.Add never meets null.
        /// </summary>
        public ItemCollection Items { get; } = new ItemCollection();
    }
    public sealed class ItemCollection
    {
        /// <summary>
        /// Discards the item and always reports index 0.
        /// </summary>
        public int Add(object newItem) { return 0; }
    }
    public class HeaderedItemsControl : ItemsControl
    {
        public object Header { get; set; }
    }
    public class MenuItem : HeaderedItemsControl
    {
        /// <summary>
        /// One shared instance for every MenuItem; the Click event below is never raised.
        /// </summary>
        public static readonly RoutedEvent ClickEvent = new RoutedEvent();
        public event RoutedEventHandler Click;
    }
    public class ContextMenu : MenuBase { }
    public class ComboBox : Selector
    {
        public string Text { get; set; }
        public bool IsEditable { get; set; }
        public bool IsDropDownOpen { get; set; }
        /// <summary>
        /// Virtual so that overrides in derived combos compile. Setting IsDropDownOpen only stores
        /// the flag, so neither method is ever called.
        /// </summary>
        protected virtual void OnDropDownOpened(EventArgs e) { }
        protected virtual void OnDropDownClosed(EventArgs e) { }
    }
    public class DatePicker : Control
    {
        /// <summary>
        /// Registered with Mono's WindowsBase, but SelectedDate below is a plain auto-property, so
        /// SetValue on SelectedDateProperty and the CLR property hold separate values.
        /// </summary>
        public static readonly DependencyProperty SelectedDateProperty = DependencyProperty.Register("SelectedDate", typeof(DateTime?), typeof(DatePicker));
        public DateTime? SelectedDate { get; set; }
        public event EventHandler<SelectionChangedEventArgs> SelectedDateChanged;
    }
    public class CheckBox : ToggleButton { }
    public class SelectionChangedEventArgs : RoutedEventArgs { }
    public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);
    public enum ScrollBarVisibility { Disabled, Auto, Hidden, Visible }
    public class TabControl : Selector { }
    /// <summary>
    /// The settings are only stored. The three events are never raised, so handlers for generated
    /// columns, cell changes or sorting do not run.
    /// </summary>
    public class DataGrid : MultiSelector
    {
        public bool AutoGenerateColumns { get; set; }
        public bool CanUserAddRows { get; set; }
        public bool CanUserSortColumns { get; set; }
        public bool CanUserResizeRows { get; set; }
        public bool IsReadOnly { get; set; }
        public DataGridHeadersVisibility HeadersVisibility { get; set; }
        public double RowHeaderWidth { get; set; }
        public double RowHeight { get; set; }
        public Brush RowBackground { get; set; }
        public DataGridSelectionUnit SelectionUnit { get; set; }
        public DataGridSelectionMode SelectionMode { get; set; }
        public event EventHandler<DataGridAutoGeneratingColumnEventArgs> AutoGeneratingColumn;
        public event EventHandler<EventArgs> CurrentCellChanged;
        public event DataGridSortingEventHandler Sorting;
    }
    public enum DataGridSelectionUnit { Cell, FullRow, CellOrRowHeader }
    public enum DataGridSelectionMode { Single, Extended }
    /// <summary>
    /// All is Column | Row, that is 1 | 2 = 3.
    /// </summary>
    [Flags]
    public enum DataGridHeadersVisibility { None = 0, Column = 1, Row = 2, All = 3 }
    public class DataGridAutoGeneratingColumnEventArgs : EventArgs { }
    public class DataGridSortingEventArgs : EventArgs { }
    public delegate void DataGridSortingEventHandler(object sender, DataGridSortingEventArgs e);
    public enum Dock { Left, Top, Right, Bottom }
    public class DockPanel : Panel
    {
        /// <summary>
        /// Does nothing, so the element's dock side is not recorded anywhere.
        /// </summary>
        public static void SetDock(UIElement element, Dock dock) { }
    }
    public abstract class DataGridColumn : DependencyObject { }
    public class DataGridCell : ContentControl { }
    public abstract class DataGridBoundColumn : DataGridColumn { }
    public class DataGridTextColumn : DataGridBoundColumn { }
    public class DataGridTemplateColumn : DataGridColumn { }
    public class DataTemplateSelector { }
    public class ControlTemplate : FrameworkTemplate { }
    public class TextBlock : FrameworkElement
    {
        public string Text { get; set; }
        public Thickness Padding { get; set; }
        public double FontSize { get; set; }
        public FontFamily FontFamily { get; set; }
        public FontWeight FontWeight { get; set; }
    }
    public abstract class Panel : FrameworkElement
    {
        /// <summary>
        /// Created with the panel, so Children.Add works at once.
        /// </summary>
        public UIElementCollection Children { get; } = new UIElementCollection();
    }
    // Keeps the elements added, in order.
    public class UIElementCollection : Collections.IEnumerable
    {
        private readonly Collections.Generic.List<UIElement> _items = new Collections.Generic.List<UIElement>();
        /// <summary>
        /// Returns the new element's position: 0 for the first element added, 1 for the second.
        /// </summary>
        public int Add(UIElement element) { _items.Add(element); return _items.Count - 1; }
        /// <summary>
        /// Hands out the List's enumerator, so adding to the collection while a foreach runs over
        /// it throws InvalidOperationException.
        /// </summary>
        public Collections.IEnumerator GetEnumerator() { return _items.GetEnumerator(); }
    }
    public class Grid : Panel { }
    public class StackPanel : Panel
    {
        public Orientation Orientation { get; set; }
    }
    public class WrapPanel : Panel
    {
        public Orientation Orientation { get; set; }
    }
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
    public class TextBox : TextBoxBase
    {
        /// <summary>
        /// Same split as DatePicker: TextProperty lives in the dependency property store, and Text
        /// below is an ordinary auto-property.
        /// </summary>
        public static readonly DependencyProperty TextProperty = DependencyProperty.Register("Text", typeof(string), typeof(TextBox));
        public string Text { get; set; }
        public TextWrapping TextWrapping { get; set; }
        public int SelectionStart { get; set; }
        public string SelectedText { get; set; }
        /// <summary>
        /// Does nothing, so SelectionStart and SelectedText keep whatever was set on them.
        /// </summary>
        public void Select(int start, int length) { }
    }
    public enum Orientation { Horizontal, Vertical }
}

namespace System.Windows.Controls.Primitives
{
    public abstract class MenuBase : ItemsControl { }
    public abstract class Selector : ItemsControl
    {
        /// <summary>
        /// SelectedItem below is a plain auto-property, separate from this registered property's
        /// value.
        /// </summary>
        public static readonly DependencyProperty SelectedItemProperty = DependencyProperty.Register("SelectedItem", typeof(object), typeof(Selector));
        /// <summary>
        /// SelectedItem, SelectedIndex and SelectedValue are independent, so setting one leaves the
        /// others unchanged, and SelectionChanged is never raised.
        /// </summary>
        public object SelectedItem { get; set; }
        public int SelectedIndex { get; set; }
        public object SelectedValue { get; set; }
        public event SelectionChangedEventHandler SelectionChanged;
    }
    public abstract class MultiSelector : Selector { }
    public abstract class ButtonBase : ContentControl
    {
        public event RoutedEventHandler Click;
        /// <summary>
        /// The one member in this file with behaviour: it runs the Click handlers with this button
        /// as sender and fresh arguments. With no handler attached, the ?. skips the call.
        /// </summary>
        protected virtual void OnClick() { Click?.Invoke(this, new RoutedEventArgs()); }
    }
    public class ToggleButton : ButtonBase
    {
        /// <summary>
        /// Registered apart from IsChecked, which is an auto-property that starts null, the default
        /// of bool?.
        /// </summary>
        public static readonly DependencyProperty IsCheckedProperty = DependencyProperty.Register("IsChecked", typeof(bool?), typeof(ToggleButton));
        public bool? IsChecked { get; set; }
    }
    public class RepeatButton : ButtonBase { }
    public abstract class RangeBase : Control { }
    public class ScrollBar : RangeBase { }
    public abstract class TextBoxBase : Control
    {
        public bool IsReadOnly { get; set; }
        public bool AcceptsReturn { get; set; }
        public ScrollBarVisibility VerticalScrollBarVisibility { get; set; }
        /// <summary>
        /// Selects nothing; the text is unchanged.
        /// </summary>
        public void SelectAll() { }
    }
    public enum PlacementMode { Bottom = 2, Right = 4, Left = 9, Top = 10 }
    /// <summary>
    /// IsOpen and StaysOpen are plain flags; opening shows nothing, and Opened is never raised.
    /// </summary>
    public class Popup : FrameworkElement
    {
        public bool StaysOpen { get; set; }
        public UIElement Child { get; set; }
        public UIElement PlacementTarget { get; set; }
        public PlacementMode Placement { get; set; }
        public bool IsOpen { get; set; }
        public event EventHandler Opened;
    }
}

// Named by 021's SetPricesUC, which is compiled into the tests.
namespace System.Windows.Input
{
    public enum KeyboardNavigationMode { None }
    public static class KeyboardNavigation
    {
        /// <summary>
        /// Does nothing, so the element's tab navigation is not changed.
        /// </summary>
        public static void SetTabNavigation(DependencyObject element, KeyboardNavigationMode mode) { }
    }
}

namespace System.Windows.Data
{
    public abstract class BindingBase { }
    public enum BindingMode { TwoWay, OneWay, OneTime, OneWayToSource, Default }
    public enum UpdateSourceTrigger { Default, PropertyChanged, LostFocus, Explicit }
    /// <summary>
    /// Declared with WPF's signatures so that a class can implement it under the same members.
    /// </summary>
    public interface IValueConverter
    {
        object Convert(object value, Type targetType, object parameter, Globalization.CultureInfo culture);
        object ConvertBack(object value, Type targetType, object parameter, Globalization.CultureInfo culture);
    }
    public class Binding : BindingBase
    {
        public Binding() { }
        /// <summary>
        /// Wraps the text in a PropertyPath; the parameterless constructor leaves Path null.
        /// </summary>
        public Binding(string path) { Path = new PropertyPath(path); }
        public PropertyPath Path { get; set; }
        /// <summary>
        /// Starts as TwoWay, the enum's zero member, not Default, while UpdateSourceTrigger starts
        /// as Default.
        /// </summary>
        public BindingMode Mode { get; set; }
        public UpdateSourceTrigger UpdateSourceTrigger { get; set; }
        public IValueConverter Converter { get; set; }
    }
    public abstract class BindingExpressionBase { }
}

// Named by a using of 020's CYRARELCalculationHelper, which is compiled into the tests.
namespace System.Windows.Documents
{
    public class TextElement : FrameworkContentElement { }
}

namespace System.Windows.Markup
{
    public class XmlnsDictionary
    {
        public void Add(string prefix, string xmlNamespace) { }
    }
    public class ParserContext
    {
        /// <summary>
        /// Created with the context; Add discards each prefix mapping.
        /// </summary>
        public XmlnsDictionary XmlnsDictionary { get; } = new XmlnsDictionary();
    }
    public class XamlReader
    {
        /// <summary>
        /// Parses nothing and returns null for any text, so a caller that casts the result gets
        /// null.
        /// </summary>
        public static object Parse(string xamlText, ParserContext parserContext) { return null; }
    }
    public interface IStyleConnector
    {
        void Connect(int connectionId, object target);
    }
}
