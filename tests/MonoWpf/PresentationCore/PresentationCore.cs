// Test-only stand-in of WPF's PresentationCore for the xunit run under Mono, which has no WPF (tests/MonoWpf,
// README "Stand-ins"): only the types that loading the tested classes needs (base classes of the project's controls,
// types of their fields and of their virtual methods' signatures), under WPF's namespaces, names and base classes,
// and the members that a tested path touches or a source compiled into the tests names, in their plainest form:
// auto-properties, constructors that store their arguments, static values, methods that do nothing. No behaviour. WindowsBase (DependencyObject, DispatcherObject, Key) is Mono's own.
using System.Windows.Media;

namespace System.Windows
{
    /// <summary>
    /// Carries only the Handled flag; the constructor that takes an event keeps nothing of it.
    /// </summary>
    public class RoutedEventArgs : EventArgs
    {
        public RoutedEventArgs() { }
        public RoutedEventArgs(RoutedEvent routedEvent) { }
        public bool Handled { get; set; }
    }
    public sealed class RoutedEvent { }
    public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);
    public enum RoutingStrategy { Tunnel, Bubble, Direct }
    public static class EventManager
    {
        /// <summary>
        /// The arguments are ignored and each call returns a new instance, so two registrations
        /// under one name are never the same object.
        /// </summary>
        public static RoutedEvent RegisterRoutedEvent(string name, RoutingStrategy routingStrategy, Type handlerType, Type ownerType) { return new RoutedEvent(); }
    }
    public enum Visibility { Visible, Hidden, Collapsed }
    public enum TextWrapping { WrapWithOverflow, NoWrap, Wrap }
    /// <summary>
    /// Hands the default value and the callback on to PropertyMetadata from Mono's WindowsBase,
    /// which keeps them.
    /// </summary>
    public class UIPropertyMetadata : PropertyMetadata
    {
        public UIPropertyMetadata(object defaultValue, PropertyChangedCallback propertyChangedCallback) : base(defaultValue, propertyChangedCallback) { }
    }
    /// <summary>
    /// Properties are plain storage with C# defaults: IsEnabled and Focusable start false, and
    /// Visibility starts Visible, the enum's zero member. Focus and MoveFocus always report false,
    /// and RaiseEvent and AddHandler do nothing, so this type never raises any of the events it
    /// declares.
    /// </summary>
    public class UIElement : Visual
    {
        public bool IsEnabled { get; set; }
        public bool Focusable { get; set; }
        public bool SnapsToDevicePixels { get; set; }
        public Visibility Visibility { get; set; }
        public bool Focus() { return false; }
        public virtual bool MoveFocus(System.Windows.Input.TraversalRequest request) { return false; }
        public void RaiseEvent(RoutedEventArgs e) { }
        public void AddHandler(RoutedEvent routedEvent, Delegate handler) { }
        /// <summary>
        /// Virtual so that an override in a derived control compiles; nothing here calls it.
        /// </summary>
        protected virtual void OnPreviewKeyDown(System.Windows.Input.KeyEventArgs e) { }
        public event System.Windows.Input.KeyEventHandler KeyDown;
        public event System.Windows.Input.KeyEventHandler PreviewKeyDown;
        public event System.Windows.Input.KeyEventHandler PreviewKeyUp;
        public event System.Windows.Input.TextCompositionEventHandler PreviewTextInput;
        public event RoutedEventHandler LostFocus;
        public event RoutedEventHandler GotFocus;
        public event System.Windows.Input.MouseButtonEventHandler PreviewMouseLeftButtonDown;
        public event System.Windows.Input.MouseButtonEventHandler PreviewMouseRightButtonDown;
        public event System.Windows.Input.KeyboardFocusChangedEventHandler LostKeyboardFocus;
    }
    /// <summary>
    /// Builds on Mono's DependencyObject, so GetValue and SetValue work as WindowsBase provides
    /// them.
    /// </summary>
    public class ContentElement : DependencyObject { }
    public struct FontWeight { }
    public static class Clipboard
    {
        /// <summary>
        /// Drops the text, so no system clipboard is touched during a test run.
        /// </summary>
        public static void SetText(string text) { }
    }
    /// <summary>
    /// All four return the default FontWeight of an empty struct, so they compare equal to each
    /// other.
    /// </summary>
    public static class FontWeights
    {
        public static FontWeight Normal { get; }
        public static FontWeight Bold { get; }
        public static FontWeight UltraBold { get; }
        public static FontWeight Regular { get; }
    }
}

namespace System.Windows.Input
{
    public class InputEventArgs : RoutedEventArgs { }
    public class KeyboardEventArgs : InputEventArgs { }
    public class KeyEventArgs : KeyboardEventArgs
    {
        /// <summary>
        /// Get-only and never assigned, so Key is always the enum's default value.
        /// </summary>
        public Key Key { get; }
    }
    public delegate void KeyEventHandler(object sender, KeyEventArgs e);
    public class KeyboardFocusChangedEventArgs : KeyboardEventArgs { }
    public delegate void KeyboardFocusChangedEventHandler(object sender, KeyboardFocusChangedEventArgs e);
    public class MouseEventArgs : InputEventArgs { }
    public class MouseButtonEventArgs : MouseEventArgs { }
    public delegate void MouseButtonEventHandler(object sender, MouseButtonEventArgs e);
    public class TextCompositionEventArgs : InputEventArgs
    {
        /// <summary>
        /// Never assigned, so it is always null.
        /// </summary>
        public string Text { get; }
    }
    public delegate void TextCompositionEventHandler(object sender, TextCompositionEventArgs e);
    public interface IInputElement { }
    public static class Keyboard
    {
        /// <summary>
        /// Always null, since no element here ever takes keyboard focus.
        /// </summary>
        public static IInputElement FocusedElement { get; }
    }
}

namespace System.Windows.Media
{
    /// <summary>
    /// Visual, Brush and ImageSource derive from Mono's DependencyObject, so every element and
    /// brush built on them gets the WindowsBase property store.
    /// </summary>
    public abstract class Visual : DependencyObject { }
    public abstract class Brush : DependencyObject { }
    public sealed class SolidColorBrush : Brush
    {
        public SolidColorBrush() { }
        /// <summary>
        /// Ignores the colour; a brush holds no state.
        /// </summary>
        public SolidColorBrush(Color color) { }
    }
    public sealed class BrushConverter : ComponentModel.TypeConverter { }
    public abstract class ImageSource : DependencyObject { }
    public abstract class GradientBrush : Brush
    {
        /// <summary>
        /// Starts with an empty collection, so GradientStops.Add can be called without creating one
        /// first; Add then discards each stop.
        /// </summary>
        public GradientStopCollection GradientStops { get; set; } = new GradientStopCollection();
    }
    public sealed class LinearGradientBrush : GradientBrush
    {
        public Point StartPoint { get; set; }
        public Point EndPoint { get; set; }
    }
    public sealed class GradientStop : DependencyObject
    {
        public GradientStop(Color color, double offset) { }
    }
    public sealed class GradientStopCollection
    {
        public void Add(GradientStop value) { }
    }
    public struct Color { }
    /// <summary>
    /// Every colour is the default Color of an empty struct, so all of them compare equal.
    /// </summary>
    public sealed class Colors
    {
        public static Color AliceBlue { get; }
        public static Color Bisque { get; }
        public static Color Cornsilk { get; }
        public static Color DarkBlue { get; }
        public static Color DarkGreen { get; }
        public static Color DarkRed { get; }
        public static Color LightCoral { get; }
        public static Color LightGoldenrodYellow { get; }
        public static Color LightGreen { get; }
        public static Color LightPink { get; }
        public static Color LightYellow { get; }
        public static Color Magenta { get; }
        public static Color OrangeRed { get; }
        public static Color PaleGreen { get; }
        public static Color PeachPuff { get; }
        public static Color SkyBlue { get; }
        public static Color SteelBlue { get; }
    }
    public class FontFamily
    {
        /// <summary>
        /// The one type in this file that keeps its argument: Source returns the family name given.
        /// </summary>
        public FontFamily(string familyName) { Source = familyName; }
        public string Source { get; }
    }
}
