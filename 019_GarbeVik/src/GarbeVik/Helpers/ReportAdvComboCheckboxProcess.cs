/*
 * Builds a labeled text box for a multi-select report filter column, with the same input routing
 * as the single-select version: typing, Ctrl+V or the button opens a modal checkbox search dialog.
 * On OK, the dialog's selected list is saved on the column metadata (combocheckBoxList). When the
 * box's DataContext is a DynamicReportDataObject, the box text is set to the selected names.
 * Ctrl+V stores the clipboard text in a field before raising a text-input event that reads it.
 * Backspace or Delete that empties the box sets the column's key value on the row object to null.
 */
using TellaDex.Helpers;
using GarbeVik.Models;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

namespace GarbeVik.Helpers
{
    public class ReportAdvComboCheckboxProcess
    {
        /// <summary>
        /// Last clipboard text captured on Ctrl+V, shared by every box this instance wires up. It
        /// keeps its old value, or null, when the clipboard holds no text.
        /// </summary>
        private string clipboardtext;

        /// <summary>
        /// Adds a label showing Caption, or ColumnName if Caption is empty, and then the box to sp.
        /// Unlike the single-select builder, it does not set data.UIElement.
        /// </summary>
        public void GetAdvComboCheckboxColumnProcess(FusilReportColumnsData data, StackPanel sp, Dictionary<string, object> headerDict, FusilUserReportData reportData)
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
            // Adds an empty entry for the column only if the name is not already a key.
            if (!headerDict.ContainsKey(data.ColumnName))
            {
                headerDict.Add(data.ColumnName, string.Empty);
            }
            Binding binding = new Binding();
            // The box text binds TwoWay to the Name sub-property of the column on the DataContext,
            // and the handlers below also write tb.Text directly.
            binding.Path = new PropertyPath(data.ColumnName + ".Name");
            binding.Mode = BindingMode.TwoWay;
            binding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            txt.Tag = data;
            txt.SetBinding(TextBox.TextProperty, binding);
            // The closures capture this column's data and reportData, so the shared handler
            // methods know which column fired.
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
            sp.Children.Add(txt);
        }

        /// <summary>
        /// Opens the dialog with no initial text and blocks until it closes. On OK, the box is
        /// cleared and the selection is saved on data, whether or not a row object exists.
        /// </summary>
        private void Txt_ButtonClick(object sender, RoutedEventArgs e, TextBox tb, FusilReportColumnsData data, FusilUserReportData reportData)
        {
            DynamicReportDataObject obj = null;
            if (tb != null && tb.DataContext != null && tb.DataContext is DynamicReportDataObject)
            {
                obj = (tb.DataContext as DynamicReportDataObject);
            }
            ReportAdvComboCheckBoxSearchUC searchUC = new ReportAdvComboCheckBoxSearchUC(data, obj, string.Empty, reportData);
            ((Window)searchUC._cwin).ShowDialog();
            if (searchUC._cwin.OKClicked)
            {
                tb.Text = string.Empty;
                data.combocheckBoxList = searchUC.cmdList;
                if (obj != null)
                {
                    // Builds the display text from the Name of each selected entry using
                    // PrepareQueryHelper's list method; without a row object the box stays empty.
                    string namelist = default(PrepareQueryHelper).list(searchUC.cmdList.Select((ReportSelectionCMD x) => x.Name));
                    tb.Text = namelist;
                }
            }
        }

        private void advcomboTxt_PreviewTextInput(object sender, TextCompositionEventArgs e, FusilReportColumnsData data, FusilUserReportData reportData)
        {
            // Enter and Escape characters are let through; any other character opens the dialog
            // seeded with that character.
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
                // clipboard text seeds the dialog instead of the composition text.
                if ((Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control)
                {
                    selectText = clipboardtext;
                }
                ReportAdvComboCheckBoxSearchUC searchUC = new ReportAdvComboCheckBoxSearchUC(data, obj, selectText, reportData);
                ((Window)searchUC._cwin).ShowDialog();
                if (searchUC._cwin.OKClicked)
                {
                    tb.Text = string.Empty;
                    // Replaces the column's stored selection with the dialog's list, whether or
                    // not a row object exists.
                    data.combocheckBoxList = searchUC.cmdList;
                    if (obj != null)
                    {
                        string namelist = default(PrepareQueryHelper).list(searchUC.cmdList.Select((ReportSelectionCMD x) => x.Name));
                        tb.Text = namelist;
                    }
                    tb.SelectAll();
                    tb.Focus();
                }
                // Swallows the character after the dialog closes, whether it was confirmed or
                // cancelled, so typing never edits the box directly.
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
            // Redirects Ctrl+V into a raised PreviewTextInput event, so pasting opens the dialog
            // like typing does. The clipboard is captured first because the raised event reads
            // clipboardtext, and marking the key handled blocks the normal paste.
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
        /// Checks on key-up so the deletion has already been applied to Text.
        /// </summary>
        private void advcomboTxt_PreviewKeyUp(object sender, KeyEventArgs e, FusilReportColumnsData data)
        {
            if (e.Key == Key.Back || e.Key == Key.Delete)
            {
                TextBox tb = sender as TextBox;
                // Acts only when the box is empty; a partial deletion such as "A, B" becoming "A,"
                // changes nothing stored.
                if (tb != null && string.IsNullOrEmpty(tb.Text))
                {
                    DynamicReportDataObject obj = null;
                    if (tb != null && tb.DataContext != null && tb.DataContext is DynamicReportDataObject)
                    {
                        obj = (tb.DataContext as DynamicReportDataObject);
                    }
                    if (obj != null)
                    {
                        // Only the row object's key value is set to null here;
                        // data.combocheckBoxList is not touched.
                        obj.AssignKeyValue(data.ColumnName, null);
                    }
                }
            }
        }
    }
}
