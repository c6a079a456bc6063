/*
 * Builds a labeled text box for one report filter column and routes all input through a modal
 * search dialog instead of free typing. Typed characters, Ctrl+V and the box's button each open
 * the dialog. On OK, the chosen item is stored under the column name on the
 * DynamicReportDataObject found in the box's DataContext. Backspace or Delete that leaves the box
 * empty clears that stored value. Ctrl+V works in two steps: the key-down handler saves the
 * clipboard text in a field, then raises a text-input event that reads the field, so the field
 * must be set before that event is raised.
 */
using GarbeVik.Models;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

namespace GarbeVik.Helpers
{
    public class ReportAdvComboBoxProcess
    {
        /// <summary>
        /// Holds the last clipboard text captured on Ctrl+V. It is shared by every box this
        /// instance wires up. It is only overwritten when the clipboard holds text, so otherwise
        /// the previous value, or null, is what gets read.
        /// </summary>
        private string clipboardtext;

        /// <summary>
        /// Adds the label and then the text box to sp. Both are named after the column, and the
        /// label shows Caption, or ColumnName when Caption is empty.
        /// </summary>
        public void GetAdvComboColumnProcess(FusilReportColumnsData data, StackPanel sp, Dictionary<string, object> headerDict, FusilUserReportData reportData)
        {
            ReportLabel label = new ReportLabel();
            if (!string.IsNullOrEmpty(data.Caption))
            {
                label.Text = data.Caption;
            }
            else
            {
                label.Text = data.ColumnName;
            }
            label.Name = data.ColumnName;
            label.Width = 80.0;
            sp.Children.Add(label);
            CustomComboReportTextBox txt = new CustomComboReportTextBox();
            // A zero or negative configured width falls back to 150.
            txt.Width = ((data.Width > 0.0) ? data.Width : 150.0);
            txt.Name = data.ColumnName;
            // Registers the column once with an empty value; a column name that is already present
            // is left unchanged.
            if (!headerDict.ContainsKey(data.ColumnName))
            {
                headerDict.Add(data.ColumnName, string.Empty);
            }
            Binding binding = new Binding();
            // The path resolves against the box's DataContext; for example, a column "Customer"
            // binds to "Customer.Name".
            binding.Path = new PropertyPath(data.ColumnName + ".Name");
            binding.Mode = BindingMode.TwoWay;
            binding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            txt.Tag = data;
            txt.SetBinding(TextBox.TextProperty, binding);
            // Each handler captures this column's data, and reportData where needed, so one
            // handler method serves every column.
            txt.PreviewKeyDown += delegate(object s, KeyEventArgs e)
            {
                advcomboTxt_PreviewKeyDown(s, e, data);
            };
            txt.PreviewKeyUp += delegate(object s, KeyEventArgs e)
            {
                advcomboTxt_PreviewKeyUp(s, e, data);
            };
            txt.PreviewTextInput += delegate(object s, TextCompositionEventArgs e)
            {
                advcomboTxt_PreviewTextInput(s, e, data, reportData);
            };
            txt.ButtonClick += delegate(object s, RoutedEventArgs e)
            {
                Txt_ButtonClick(s, e, txt, data, reportData);
            };
            // Links the column's metadata to the editor created for it.
            data.UIElement = txt;
            sp.Children.Add(txt);
        }

        /// <summary>
        /// Opens the search dialog with no initial text and blocks until it closes. If the
        /// DataContext is not a DynamicReportDataObject, the dialog still opens but nothing is
        /// stored on OK.
        /// </summary>
        private void Txt_ButtonClick(object sender, RoutedEventArgs e, TextBox tb, FusilReportColumnsData data, FusilUserReportData reportData)
        {
            DynamicReportDataObject obj = null;
            if (tb != null && tb.DataContext != null && tb.DataContext is DynamicReportDataObject)
            {
                obj = (tb.DataContext as DynamicReportDataObject);
            }
            ReportAdvComboSearchUC searchUC = new ReportAdvComboSearchUC(data, obj, string.Empty, reportData);
            ((Window)searchUC._cwin).ShowDialog();
            if (searchUC._cwin.OKClicked)
            {
                tb.Text = string.Empty;
                if (obj != null)
                {
                    obj.AssignKeyValue(data.ColumnName, searchUC.cmd);
                }
                tb.SelectAll();
            }
        }

        private void advcomboTxt_PreviewTextInput(object sender, TextCompositionEventArgs e, FusilReportColumnsData data, FusilUserReportData reportData)
        {
            // Enter and Escape characters pass through untouched; any other character opens the
            // dialog seeded with that character.
            if (e.Text != "\n" && e.Text != "\r" && e.Text != "\u001b")
            {
                TextBox tb = sender as TextBox;
                DynamicReportDataObject obj = null;
                if (tb != null && tb.DataContext != null && tb.DataContext is DynamicReportDataObject)
                {
                    obj = (tb.DataContext as DynamicReportDataObject);
                }
                string selectText = e.Text;
                // With Control held, the input comes from the synthetic Ctrl+V event, so the saved
                // clipboard text replaces the composition text. For example, a clipboard holding
                // "AB" seeds the dialog with "AB".
                if ((Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control)
                {
                    selectText = clipboardtext;
                }
                ReportAdvComboSearchUC searchUC = new ReportAdvComboSearchUC(data, obj, selectText, reportData);
                ((Window)searchUC._cwin).ShowDialog();
                if (searchUC._cwin.OKClicked)
                {
                    tb.Text = string.Empty;
                    if (obj != null)
                    {
                        obj.AssignKeyValue(data.ColumnName, searchUC.cmd);
                    }
                    tb.SelectAll();
                    tb.Focus();
                }
                // The character is swallowed whether the dialog was confirmed or cancelled, so the
                // box never receives typed text directly.
                e.Handled = true;
            }
        }

        private void advcomboTxt_PreviewKeyDown(object sender, KeyEventArgs e, FusilReportColumnsData data)
        {
            // Space is marked handled before the box processes it.
            if (e.Key == Key.Space)
            {
                e.Handled = true;
            }
            // Replaces the normal paste with a raised PreviewTextInput event, so pasting goes
            // through the same dialog path as typing. The clipboard is read before RaiseEvent
            // because the text-input handler reads clipboardtext, and marking the key handled
            // stops the box's own paste.
            if ((Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control && e.Key == Key.V)
            {
                TextBox txt = sender as TextBox;
                TextComposition composition = new TextComposition(InputManager.Current, txt, txt.Text);
                TextCompositionEventArgs args = new TextCompositionEventArgs(InputManager.Current.PrimaryKeyboardDevice, composition);
                args.RoutedEvent = TextCompositionManager.PreviewTextInputEvent;
                if (Clipboard.ContainsText())
                {
                    clipboardtext = Clipboard.GetText();
                }
                txt.RaiseEvent(args);
                e.Handled = true;
            }
        }

        /// <summary>
        /// Runs on key-up so Text already reflects the deletion. For example, selecting "Smith" and
        /// pressing Delete leaves Text empty, which sets the column's key value to null.
        /// </summary>
        private void advcomboTxt_PreviewKeyUp(object sender, KeyEventArgs e, FusilReportColumnsData data)
        {
            if (e.Key == Key.Back || e.Key == Key.Delete)
            {
                TextBox tb = sender as TextBox;
                if (tb != null && string.IsNullOrEmpty(tb.Text))
                {
                    DynamicReportDataObject obj = null;
                    if (tb != null && tb.DataContext != null && tb.DataContext is DynamicReportDataObject)
                    {
                        obj = (tb.DataContext as DynamicReportDataObject);
                    }
                    if (obj != null)
                    {
                        obj.AssignKeyValue(data.ColumnName, null);
                    }
                }
            }
        }
    }
}
