// Stand-in for DevExpress (no maker source): small types of the docking, ribbon, layout and expression-editor libraries.
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace DevExpress.Xpf.Docking.Base
{
    /// <summary>
    /// Minimal property and event holders for the docking, ribbon, layout and expression-editor
    /// types.
    /// </summary>
    public class ItemCancelEventArgs : CancelEventArgs
    {
        public ItemCancelEventArgs(object item) { Item = item; }
        public object Item { get; }
    }
}

namespace DevExpress.Xpf.Docking
{
    internal static class NamespaceAnchor { }
}

namespace DevExpress.Xpf.Ribbon
{
    public class RibbonControl : Control
    {
        public bool IsMinimized { get; set; }
    }
}

namespace DevExpress.Xpf.LayoutControl
{
    public class GroupBox : HeaderedContentControl { }
}

namespace DevExpress.Data.Controls.ExpressionEditor
{
    public class ColumnInfo
    {
        public ColumnInfo(string category) { Category = category; }
        public string Category { get; }
        public string Name { get; set; }
        public string Description { get; set; }
        public System.Type Type { get; set; }
    }
}

namespace DevExpress.Xpf.ExpressionEditor
{
    using DevExpress.Data.Controls.ExpressionEditor;

    public class ExpressionEditorContext
    {
        public ObservableCollection<ColumnInfo> Columns { get; } = new ObservableCollection<ColumnInfo>();
    }

    public static class ExpressionEditorContextHelper
    {
        /// <summary>
        /// Ignores every argument and returns an empty context, where DevExpress fills the context
        /// with the available columns and functions.
        /// </summary>
        public static ExpressionEditorContext GetContext(bool includeFunctions, bool includeOperators, bool includeConstants, object columnsProvider) => new ExpressionEditorContext();
    }

    // A plain expression text box; SaveCommand copies the typed text into EditValue.
    public class ExpressionEditorControl : ContentControl
    {
        private readonly TextBox _text = new TextBox { AcceptsReturn = true, TextWrapping = TextWrapping.Wrap };
        public ExpressionEditorControl() { Content = _text; SaveCommand = new RelayCommand(() => EditValue = _text.Text); }
        public ExpressionEditorContext Context { get; set; }
        public string EditValue { get => _editValue; set { _editValue = value; _text.Text = value ?? string.Empty; } }
        private string _editValue;
        public ICommand SaveCommand { get; }

        private sealed class RelayCommand : ICommand
        {
            private readonly System.Action _action;
            public RelayCommand(System.Action action) { _action = action; }
            public event System.EventHandler CanExecuteChanged { add { } remove { } }
            public bool CanExecute(object parameter) => true;
            public void Execute(object parameter) => _action();
        }
    }
}
