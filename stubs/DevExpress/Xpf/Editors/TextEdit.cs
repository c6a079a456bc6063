// Stand-in for DevExpress (no maker source): text editors over the WPF TextBox, with EditValue kept in step with Text.
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

namespace DevExpress.Xpf.Editors
{
    public enum MaskType { None, Simple, Regular, RegEx, Numeric, DateTime, DateTimeAdvancingCaret, TimeSpan }

    public class EditValueChangedEventArgs : RoutedEventArgs
    {
        public EditValueChangedEventArgs(object oldValue, object newValue) { OldValue = oldValue; NewValue = newValue; }
        public object OldValue { get; }
        public object NewValue { get; }
    }

    public delegate void EditValueChangedEventHandler(object sender, EditValueChangedEventArgs e);

    public class TextEditBase : TextBox { }

    public class TextEdit : TextEditBase
    {
        public static readonly DependencyProperty EditValueProperty = DependencyProperty.Register(nameof(EditValue), typeof(object), typeof(TextEdit),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (d, e) => ((TextEdit)d).OnEditValueChanged(e.OldValue, e.NewValue)));
        public static readonly DependencyProperty MaskProperty = DependencyProperty.Register(nameof(Mask), typeof(string), typeof(TextEdit), new PropertyMetadata(null, (d, e) => ((TextEdit)d).ShowEditValue()));
        public static readonly DependencyProperty MaskTypeProperty = DependencyProperty.Register(nameof(MaskType), typeof(MaskType), typeof(TextEdit), new PropertyMetadata(MaskType.None, (d, e) => ((TextEdit)d).ShowEditValue()));
        public static readonly DependencyProperty NullTextProperty = DependencyProperty.Register(nameof(NullText), typeof(string), typeof(TextEdit), new PropertyMetadata(null));

        private bool _syncing;

        public TextEdit()
        {
            TextChanged += (s, e) => OnTextChanged();
            GotKeyboardFocus += (s, e) => { if (SelectAllOnGotFocus) SelectAll(); };
        }

        public object EditValue { get => GetValue(EditValueProperty); set => SetValue(EditValueProperty, value); }
        public string Mask { get => (string)GetValue(MaskProperty); set => SetValue(MaskProperty, value); }
        public MaskType MaskType { get => (MaskType)GetValue(MaskTypeProperty); set => SetValue(MaskTypeProperty, value); }
        /// <summary>
        /// NullText is stored but never shown when the value is null, unlike DevExpress, which
        /// displays it in the empty editor.
        /// </summary>
        public string NullText { get => (string)GetValue(NullTextProperty); set => SetValue(NullTextProperty, value); }
        /// <summary>
        /// Kept but never read: FormatValue uses a Numeric or DateTime mask as the display format
        /// either way, while DevExpress does so only when this is true.
        /// </summary>
        public bool MaskUseAsDisplayFormat { get; set; }
        public CultureInfo MaskCulture { get; set; }
        public string DisplayFormatString { get; set; }
        /// <summary>
        /// Stored only; the mouse wheel never spins values here.
        /// </summary>
        public bool AllowSpinOnMouseWheel { get; set; } = true;
        public bool AllowNullInput { get; set; }
        public bool SelectAllOnGotFocus { get; set; } = true;
        public bool ShowBorder { get; set; } = true;
        public IValueConverter DisplayTextConverter { get; set; }
        public string DisplayText => Text;

        public event EditValueChangedEventHandler EditValueChanged;

        protected virtual void OnEditValueChanged(object oldValue, object newValue)
        {
            if (!_syncing) ShowEditValue();
            EditValueChanged?.Invoke(this, new EditValueChangedEventArgs(oldValue, newValue));
        }

        // Text shown for the current EditValue: the mask is the display format for numbers and dates.
        private void ShowEditValue()
        {
            _syncing = true;
            try { Text = FormatValue(EditValue); }
            finally { _syncing = false; }
        }

        protected string FormatValue(object value)
        {
            if (value == null) return string.Empty;
            var culture = MaskCulture ?? CultureInfo.CurrentCulture;
            if (DisplayTextConverter != null) return Convert.ToString(DisplayTextConverter.Convert(value, typeof(string), null, culture), culture);
            string format = !string.IsNullOrEmpty(DisplayFormatString) ? DisplayFormatString : (MaskType == MaskType.Numeric || MaskType == MaskType.DateTime) ? Mask : null;
            if (!string.IsNullOrEmpty(format) && value is IFormattable f)
            {
                try { return f.ToString(format, culture); } catch (FormatException) { }
            }
            return Convert.ToString(value, culture);
        }

        private void OnTextChanged()
        {
            if (_syncing) return;
            _syncing = true;
            try { EditValue = ParseText(Text); }
            finally { _syncing = false; }
        }

        /// <summary>
        /// No mask limits typing here: Simple, Regular and RegEx masks are ignored and the text is
        /// taken as typed, while DevExpress accepts only input that fits the mask.
        /// </summary>
        protected virtual object ParseText(string text)
        {
            var culture = MaskCulture ?? CultureInfo.CurrentCulture;
            if (string.IsNullOrEmpty(text)) return MaskType == MaskType.Numeric || AllowNullInput ? null : text;
            if (MaskType == MaskType.Numeric)
                return decimal.TryParse(text, NumberStyles.Any, culture, out var d) ? (object)d : EditValue;
            if (MaskType == MaskType.DateTime || MaskType == MaskType.DateTimeAdvancingCaret)
                return DateTime.TryParse(text, culture, DateTimeStyles.None, out var t) ? (object)t : EditValue;
            return text;
        }
    }

    public class ButtonEdit : TextEdit
    {
        public static readonly RoutedEvent DefaultButtonClickEvent = EventManager.RegisterRoutedEvent(nameof(DefaultButtonClick), RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ButtonEdit));
        public event RoutedEventHandler DefaultButtonClick { add => AddHandler(DefaultButtonClickEvent, value); remove => RemoveHandler(DefaultButtonClickEvent, value); }
        public bool AllowDefaultButton { get; set; } = true;
        /// <summary>
        /// Stored but with no effect here; in DevExpress false hides the text area and leaves only
        /// the buttons.
        /// </summary>
        public bool ShowText { get; set; } = true;

        // The default button is reached from the keyboard (F4 / Alt+Down), as there is no drawn button.
        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            base.OnPreviewKeyDown(e);
            if (!e.Handled && AllowDefaultButton && (e.Key == Key.F4 || (e.SystemKey == Key.Down && Keyboard.Modifiers == ModifierKeys.Alt)))
            {
                RaiseEvent(new RoutedEventArgs(DefaultButtonClickEvent, this));
                e.Handled = true;
            }
        }
    }

    public class DateEdit : ButtonEdit
    {
        public static readonly DependencyProperty DateTimeProperty = DependencyProperty.Register(nameof(DateTime), typeof(DateTime), typeof(DateEdit),
            new FrameworkPropertyMetadata(System.DateTime.Today, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (d, e) => ((DateEdit)d).OnDateTimeChanged((DateTime)e.OldValue, (DateTime)e.NewValue)));

        public DateEdit() { MaskType = MaskType.DateTime; }

        public DateTime DateTime { get => (DateTime)GetValue(DateTimeProperty); set => SetValue(DateTimeProperty, value); }

        protected virtual void OnDateTimeChanged(DateTime oldDateTime, DateTime dateTime)
        {
            if (!(EditValue is DateTime d) || d != dateTime) EditValue = dateTime;
        }

        protected override void OnEditValueChanged(object oldValue, object newValue)
        {
            base.OnEditValueChanged(oldValue, newValue);
            if (newValue is DateTime d && d != DateTime) DateTime = d;
        }
    }

    public class InplaceBaseEdit : Control
    {
        public static readonly DependencyProperty DisplayTextProperty = DependencyProperty.Register(nameof(DisplayText), typeof(string), typeof(InplaceBaseEdit));
        public string DisplayText { get => (string)GetValue(DisplayTextProperty); set => SetValue(DisplayTextProperty, value); }
    }

    public class SearchControl : TextBox { }
}
