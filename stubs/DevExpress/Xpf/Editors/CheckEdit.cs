// Stand-in for DevExpress (no maker source): check editor over the WPF CheckBox, EditValue kept in step with IsChecked.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace DevExpress.Xpf.Editors
{
    public class CheckEdit : CheckBox
    {
        public static readonly DependencyProperty EditValueProperty = DependencyProperty.Register(nameof(EditValue), typeof(object), typeof(CheckEdit),
            new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (d, e) => ((CheckEdit)d).OnEditValueChanged(e.OldValue, e.NewValue)));
        public static readonly DependencyProperty IsReadOnlyProperty = DependencyProperty.Register(nameof(IsReadOnly), typeof(bool), typeof(CheckEdit));
        public static readonly DependencyProperty CheckedGlyphProperty = DependencyProperty.Register(nameof(CheckedGlyph), typeof(ImageSource), typeof(CheckEdit));

        public object EditValue { get => GetValue(EditValueProperty); set => SetValue(EditValueProperty, value); }
        public bool IsReadOnly { get => (bool)GetValue(IsReadOnlyProperty); set => SetValue(IsReadOnlyProperty, value); }
        public ImageSource CheckedGlyph { get => (ImageSource)GetValue(CheckedGlyphProperty); set => SetValue(CheckedGlyphProperty, value); }

        public event EditValueChangedEventHandler EditValueChanged;

        protected override void OnToggle()
        {
            if (!IsReadOnly) base.OnToggle();
        }

        protected override void OnChecked(RoutedEventArgs e) { base.OnChecked(e); EditValue = true; }
        protected override void OnUnchecked(RoutedEventArgs e) { base.OnUnchecked(e); EditValue = false; }
        protected override void OnIndeterminate(RoutedEventArgs e) { base.OnIndeterminate(e); EditValue = null; }

        private void OnEditValueChanged(object oldValue, object newValue)
        {
            bool? value = newValue == null ? (bool?)null : newValue is bool b ? b : System.Convert.ToBoolean(newValue);
            if (IsChecked != value) IsChecked = value;
            EditValueChanged?.Invoke(this, new EditValueChangedEventArgs(oldValue, newValue));
        }
    }
}
