// Stand-in for DevExpress (no maker source): grid look-up editor; its drop-down list is a ComboBox list and
// GetGridControl() hands out a grid over the same items.
using System.Windows;
using DevExpress.Xpf.Editors;

namespace DevExpress.Xpf.Grid.LookUp
{
    public class SearchLookUpEditStyleSettings : BaseEditStyleSettings
    {
        public bool IsTextEditable { get; set; } = true;
    }

    public class LookUpEdit : LookUpEditBase
    {
        private GridControl _grid;

        public GridControl GetGridControl()
        {
            if (_grid == null) _grid = new GridControl { AutoGenerateColumns = AutoGenerateColumnsMode.AddNew };
            _grid.ItemsSource = ItemsSource;
            _grid.CurrentItem = SelectedItem;
            return _grid;
        }

        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            if (e.Property == StyleSettingsProperty && e.NewValue is SearchLookUpEditStyleSettings s) IsEditable = s.IsTextEditable;
        }
    }
}
