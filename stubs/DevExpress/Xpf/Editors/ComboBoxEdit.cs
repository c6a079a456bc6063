// Stand-in for DevExpress (no maker source): look-up editors over the WPF ComboBox (DisplayMember/ValueMember/EditValue),
// with a checked (multi-select) style kept in SelectedItems.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using DevExpress.Data.Filtering;

namespace DevExpress.Xpf.Editors
{
    public enum PopupCloseMode { Normal, Cancel }
    public enum FindMode { Always, FindClick }
    public enum EditorPlacement { None, EditBox, Popup }

    public class ClosePopupEventArgs : RoutedEventArgs
    {
        public ClosePopupEventArgs(PopupCloseMode mode, object editValue) { CloseMode = mode; EditValue = editValue; }
        public PopupCloseMode CloseMode { get; }
        public object EditValue { get; set; }
    }
    public delegate void ClosePopupEventHandler(object sender, ClosePopupEventArgs e);

    public class OpenPopupEventArgs : CancelEventArgs { }
    public delegate void OpenPopupEventHandler(object sender, OpenPopupEventArgs e);

    public class BaseEditStyleSettings : DependencyObject { }
    public class CheckedComboBoxStyleSettings : BaseEditStyleSettings { }

    public class LookUpEditBase : ComboBox
    {
        public static readonly DependencyProperty EditValueProperty = DependencyProperty.Register(nameof(EditValue), typeof(object), typeof(LookUpEditBase),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (d, e) => ((LookUpEditBase)d).OnEditValueChanged(e.OldValue, e.NewValue)));
        public static readonly DependencyProperty StyleSettingsProperty = DependencyProperty.Register(nameof(StyleSettings), typeof(BaseEditStyleSettings), typeof(LookUpEditBase),
            new PropertyMetadata(null, (d, e) => ((LookUpEditBase)d).ApplyStyleSettings()));

        private bool _syncing;

        public LookUpEditBase()
        {
            IsEditable = true;
            SelectedItems = new ObservableCollection<object>();
            ((ObservableCollection<object>)SelectedItems).CollectionChanged += (s, e) => OnCheckedItemsChanged();
            SelectionChanged += (s, e) => OnSelectionChanged();
        }

        public object EditValue { get => GetValue(EditValueProperty); set => SetValue(EditValueProperty, value); }
        public BaseEditStyleSettings StyleSettings { get => (BaseEditStyleSettings)GetValue(StyleSettingsProperty); set => SetValue(StyleSettingsProperty, value); }
        public string DisplayMember { get => DisplayMemberPath; set => DisplayMemberPath = value; }
        public string ValueMember { get => SelectedValuePath; set => SelectedValuePath = value; }
        public string SeparatorString { get; set; } = ", ";
        public bool IsPopupOpen { get => IsDropDownOpen; set => IsDropDownOpen = value; }
        public IList SelectedItems { get; }
        public string AutoSearchText => Text;
        public string NullText { get; set; }
        public bool IsTextEditable { get => IsEditable; set => IsEditable = value; }
        /// <summary>
        /// AutoComplete through PopupContentTemplate are only stored and nothing in this stub reads
        /// them, whereas in DevExpress these options change text completion, filtering, search,
        /// focus and selection behavior, and popup layout.
        /// </summary>
        public bool AutoComplete { get; set; }
        public bool AllowSpinOnMouseWheel { get; set; } = true;
        public bool ImmediatePopup { get; set; }
        public bool IncrementalFiltering { get; set; }
        public bool ValidateOnTextInput { get; set; }
        public bool AssignNullValueOnClearingEditText { get; set; }
        public bool ClearSelectionOnBackspace { get; set; }
        public bool AllowNullInput { get; set; }
        public bool AllowCollectionView { get; set; }
        public bool AllowRecreatePopupContent { get; set; }
        public bool SelectAllOnGotFocus { get; set; }
        public bool SelectAllOnMouseUp { get; set; }
        public bool SelectAllOnAcceptPopup { get; set; }
        public bool FocusPopupOnOpen { get; set; }
        public bool AutoPopulateColumns { get; set; }
        public FilterCondition FilterCondition { get; set; } = FilterCondition.StartsWith;
        public FindMode FindMode { get; set; }
        public EditorPlacement FindButtonPlacement { get; set; }
        public double PopupWidth { get; set; } = double.NaN;
        public ControlTemplate PopupContentTemplate { get; set; }

        public event EditValueChangedEventHandler EditValueChanged;
        public event RoutedEventHandler SelectedIndexChanged;
        public event ClosePopupEventHandler PopupClosed;
        public event OpenPopupEventHandler PopupOpening;
        public event RoutedEventHandler PopupOpened;

        private bool IsChecked => StyleSettings is CheckedComboBoxStyleSettings;

        public static readonly RoutedEvent DefaultButtonClickEvent = EventManager.RegisterRoutedEvent(nameof(DefaultButtonClick), RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(LookUpEditBase));
        public event RoutedEventHandler DefaultButtonClick { add => AddHandler(DefaultButtonClickEvent, value); remove => RemoveHandler(DefaultButtonClickEvent, value); }

        public void ShowPopup() => IsDropDownOpen = true;
        public void ClosePopup() => ClosePopup(PopupCloseMode.Normal);
        /// <summary>
        /// The mode argument is ignored: Cancel closes the drop-down just as Normal does, and
        /// PopupClosed always reports Normal, unlike DevExpress, where Cancel closes the popup
        /// without accepting its value.
        /// </summary>
        public void ClosePopup(PopupCloseMode mode) => IsDropDownOpen = false;
        public void RefreshData() => Items.Refresh();

        protected virtual bool ProcessPopupPreviewKeyDown(KeyEventArgs e) => false;
        protected virtual void ClosePopupOnClick() => ClosePopup(PopupCloseMode.Normal);

        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            if (IsDropDownOpen && ProcessPopupPreviewKeyDown(e)) { e.Handled = true; return; }
            if (e.Key == Key.F4 || (e.SystemKey == Key.Down && Keyboard.Modifiers == ModifierKeys.Alt)) RaiseEvent(new RoutedEventArgs(DefaultButtonClickEvent, this));
            base.OnPreviewKeyDown(e);
        }

        protected override void OnDropDownOpened(EventArgs e)
        {
            var args = new OpenPopupEventArgs();
            // WPF has already opened the drop-down when this runs, so a handler that sets Cancel
            // closes it again rather than keeping it shut as in DevExpress.
            PopupOpening?.Invoke(this, args);
            if (args.Cancel) { IsDropDownOpen = false; return; }
            base.OnDropDownOpened(e);
            PopupOpened?.Invoke(this, new RoutedEventArgs());
        }

        protected override void OnDropDownClosed(EventArgs e)
        {
            base.OnDropDownClosed(e);
            PopupClosed?.Invoke(this, new ClosePopupEventArgs(PopupCloseMode.Normal, EditValue));
        }

        // The checked style draws a check box per item, bound to the item's membership in SelectedItems.
        private void ApplyStyleSettings()
        {
            if (!IsChecked) return;
            var template = new DataTemplate();
            var check = new FrameworkElementFactory(typeof(CheckBox));
            check.AddHandler(CheckBox.LoadedEvent, new RoutedEventHandler((s, e) =>
            {
                var cb = (CheckBox)s;
                cb.IsChecked = SelectedItems.Contains(cb.DataContext);
                cb.Content = ItemText(cb.DataContext);
            }));
            check.AddHandler(CheckBox.ClickEvent, new RoutedEventHandler((s, e) =>
            {
                var cb = (CheckBox)s;
                if (cb.IsChecked == true) { if (!SelectedItems.Contains(cb.DataContext)) SelectedItems.Add(cb.DataContext); }
                else SelectedItems.Remove(cb.DataContext);
                ClosePopupOnClick();
            }));
            template.VisualTree = check;
            DisplayMemberPath = null;
            ItemTemplate = template;
        }

        private string _displayMember;
        private string ItemText(object item)
        {
            string member = _displayMember ?? DisplayMemberPath;
            if (item == null || string.IsNullOrEmpty(member)) return Convert.ToString(item);
            return Convert.ToString(TypeDescriptor.GetProperties(item)[member]?.GetValue(item));
        }

        private object ItemValue(object item)
        {
            if (item == null || string.IsNullOrEmpty(SelectedValuePath)) return item;
            return TypeDescriptor.GetProperties(item)[SelectedValuePath]?.GetValue(item);
        }

        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            if (e.Property == DisplayMemberPathProperty && e.NewValue != null) _displayMember = (string)e.NewValue;
        }

        private void OnCheckedItemsChanged()
        {
            if (!IsChecked || _syncing) return;
            _syncing = true;
            try
            {
                EditValue = SelectedItems.Count == 0 ? null : new List<object>(SelectedItems.Cast<object>().Select(ItemValue));
                Text = string.Join(SeparatorString, SelectedItems.Cast<object>().Select(ItemText));
            }
            finally { _syncing = false; }
        }

        private void OnSelectionChanged()
        {
            if (!_syncing && !IsChecked)
            {
                _syncing = true;
                try { EditValue = SelectedItem == null ? null : ItemValue(SelectedItem); }
                finally { _syncing = false; }
            }
            SelectedIndexChanged?.Invoke(this, new RoutedEventArgs());
        }

        protected virtual void OnEditValueChanged(object oldValue, object newValue)
        {
            if (!_syncing)
            {
                _syncing = true;
                try
                {
                    if (IsChecked)
                    {
                        SelectedItems.Clear();
                        var values = newValue as IEnumerable;
                        if (values != null && !(newValue is string) && ItemsSource != null)
                            foreach (var item in ItemsSource) if (values.Cast<object>().Any(v => Equals(v, ItemValue(item)))) SelectedItems.Add(item);
                        Text = string.Join(SeparatorString, SelectedItems.Cast<object>().Select(ItemText));
                    }
                    else if (string.IsNullOrEmpty(SelectedValuePath)) SelectedItem = newValue;
                    else SelectedValue = newValue;
                }
                finally { _syncing = false; }
            }
            EditValueChanged?.Invoke(this, new EditValueChangedEventArgs(oldValue, newValue));
        }
    }

    public class ComboBoxEdit : LookUpEditBase { }
}
