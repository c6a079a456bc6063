// Stand-in for DevExpress (no maker source): column editor settings; GridColumn builds its cell editors from them.
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace DevExpress.Xpf.Editors.Settings
{
    public enum EditSettingsHorizontalAlignment { Default, Left, Right, Center, Stretch }

    public class BaseEditSettings : FrameworkContentElement
    {
        public static readonly DependencyProperty NullValueProperty = DependencyProperty.Register(nameof(NullValue), typeof(object), typeof(BaseEditSettings));
        public object NullValue { get => GetValue(NullValueProperty); set => SetValue(NullValueProperty, value); }
        public string DisplayFormat { get; set; }
        public EditSettingsHorizontalAlignment HorizontalContentAlignment { get; set; }
        /// <summary>
        /// IsTextEditable is kept but never passed to the editor, so typing stays allowed; in
        /// DevExpress false stops the user from typing into the editor.
        /// </summary>
        public bool IsTextEditable { get; set; } = true;

        // The in-cell editor these settings describe.
        public virtual FrameworkElement CreateEditor()
        {
            var edit = new TextEdit();
            ApplyTo(edit);
            return edit;
        }

        protected void ApplyTo(TextEdit edit)
        {
            edit.DisplayFormatString = DisplayFormat;
            if (HorizontalContentAlignment != EditSettingsHorizontalAlignment.Default)
                edit.HorizontalContentAlignment = (HorizontalAlignment)System.Enum.Parse(typeof(HorizontalAlignment), HorizontalContentAlignment.ToString());
            if (this is TextEditSettings t)
            {
                edit.Mask = t.Mask; edit.MaskType = t.MaskType; edit.MaskUseAsDisplayFormat = t.MaskUseAsDisplayFormat;
                edit.MaskCulture = t.MaskCulture; edit.TextWrapping = t.TextWrapping; edit.DisplayTextConverter = t.DisplayTextConverter;
                edit.AllowSpinOnMouseWheel = t.AllowSpinOnMouseWheel;
            }
        }
    }

    public class TextEditSettings : BaseEditSettings
    {
        public string Mask { get; set; }
        public MaskType MaskType { get; set; }
        public bool MaskUseAsDisplayFormat { get; set; }
        public CultureInfo MaskCulture { get; set; }
        public TextWrapping TextWrapping { get; set; }
        public IValueConverter DisplayTextConverter { get; set; }
        public bool AllowSpinOnMouseWheel { get; set; } = true;
    }

    public class ButtonEditSettings : TextEditSettings
    {
        public bool ShowText { get; set; } = true;
        public event RoutedEventHandler DefaultButtonClick;

        public override FrameworkElement CreateEditor()
        {
            var edit = new ButtonEdit { ShowText = ShowText };
            ApplyTo(edit);
            edit.DefaultButtonClick += (s, e) => DefaultButtonClick?.Invoke(s, e);
            return edit;
        }
    }
}

namespace DevExpress.Xpf.Editors
{
    /// <summary>
    /// CheckEditSettings is declared in DevExpress.Xpf.Editors here, while DevExpress declares it
    /// in DevExpress.Xpf.Editors.Settings.
    /// </summary>
    public class CheckEditSettings : Settings.BaseEditSettings
    {
        public override FrameworkElement CreateEditor() => new CheckEdit { HorizontalAlignment = HorizontalAlignment.Center };
    }
}
