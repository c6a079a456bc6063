/*
 * Keeps a lookup editor's drop-down list in step with what the user types into its embedded search
 * box, replacing the list contents with master records queried for that text. The public handlers
 * take the search control, the LookUpEdit hosting it, and the args of a key-down, key-up or
 * text-input event. Key-down and text-input work out what the text will become and refill the
 * lookup's List<ReportCMD> ItemsSource in place through _rlh. Key-up on Return copies the chosen
 * item's name into the box. Each query pattern is the text plus a trailing "%", and exceptions
 * inside the public handlers are caught and discarded.
 */
using TellaDex.Helpers;
using GarbeVik.Models;
using GarbeVik.ReportByDataTable;
using FI_SessionLib.Constants;
using System;
using System.Collections.Generic;
using System.Linq;

namespace GarbeVik.Helpers
{
    public struct ReportLookupComboHelper
    {
        /// <summary>
        /// Source of the master records for the drop-down; the struct holds no other state between
        /// calls.
        /// </summary>
        private ReportListHelper _rlh;

        /// <summary>
        /// Runs before the key changes the text, so for Backspace the resulting text is worked out
        /// from the current text and caret rather than read back from the box.
        /// </summary>
        public void LookupSearchControlPreviewKeyDown(object searchControlsender, object sender, System.Windows.Input.KeyEventArgs e)
        {
            try
            {
                var searchControlData = searchControlsender as DevExpress.Xpf.Editors.SearchControl;
                if (searchControlData != null)
                {
                    // Escape is marked handled so the event goes no further along its route.
                    if (System.Windows.Input.Key.Escape == e.Key)
                    {
                        e.Handled = true;
                    }
                    else if (System.Windows.Input.Key.Back == e.Key)
                    {
                        // Backspace refreshing needs the LookUpEdit sender, whose Tag supplies the
                        // master type and sort order for the query.
                        var data = sender as DevExpress.Xpf.Grid.LookUp.LookUpEdit;
                        if (data != null)
                        {
                            LandevelReportColumnsData bindingData = new LandevelReportColumnsData();
                            if (data.Tag != null && data.Tag is LandevelReportColumnsData)
                            {
                                bindingData = data.Tag as LandevelReportColumnsData;
                            }
                            DynamicReportDataObject rowDataObj = null;
                            if (data.DataContext != null && data.DataContext is DynamicReportDataObject)
                            {
                                rowDataObj = data.DataContext as DynamicReportDataObject;
                            }

                            // Requerying happens only when the editor's DataContext is a report
                            // row and its Tag carries column settings with a master type Id above
                            // 0; otherwise the key changes nothing here.
                            if (rowDataObj != null && bindingData != null && bindingData.MstType.Id > 0)
                            {
                                List<ReportCMD> lstFilter = null;
                                if (data.ItemsSource != null)
                                {
                                    var lst = data.ItemsSource as List<ReportCMD>;
                                    if (lst != null)
                                    {
                                        lstFilter = lst;
                                    }
                                }

                                // The search box's inner TextBox supplies the current text and the
                                // caret position used below.
                                var tb = DataGridHelper.GetVisualChild<System.Windows.Controls.TextBox>(searchControlData);
                                string textSource = tb.Text;
                                int selectionStart = tb.SelectionStart;

                                if (tb != null)
                                {
                                    // With a selection, everything from the selection start is
                                    // dropped. Otherwise the character before the caret goes,
                                    // if there is one.
                                    if (!string.IsNullOrEmpty(tb.SelectedText))
                                    {
                                        // For "ABCD" with "BC" selected (start 1) the text becomes
                                        // "A". A selection starting at 0 empties it, so the
                                        // pattern has no text before the wildcard.
                                        if (selectionStart > 0)
                                        {
                                            textSource = textSource.Remove(selectionStart).ToString();
                                        }
                                        else
                                        {
                                            textSource = string.Empty;
                                        }
                                    }
                                    else
                                    {
                                        // Removes only the character before the caret.
                                        if (selectionStart > 0)
                                        {
                                            // For "ABCD" with the caret at the end this gives
                                            // "ABC" and the pattern "ABC%". With the caret at 0
                                            // the text stays as it is.
                                            textSource = textSource.Remove(selectionStart - 1, 1).ToString();
                                        }
                                    }

                                    // The list is the editor's own ItemsSource, cleared and
                                    // refilled in place, so the drop-down shows only the new
                                    // query's records. The Id check below therefore only drops
                                    // repeats within a single result.
                                    lstFilter.Clear();
                                    string filter = textSource + "%";
                                    // AdvMasterFiltering adds a leading "%", turning "ABC%" into
                                    // "%ABC%".
                                    if (LoginUserOptions.AdvMasterFiltering)
                                    {
                                        filter = "%" + filter;
                                    }

                                    // Queried with the column's master type, the pattern and its
                                    // Orderby value; records are appended in the order returned.
                                    foreach (var cmdData in _rlh.GetAllMastersByTypeIdsForCombo(bindingData.MstType, filter, bindingData.Orderby))
                                    {
                                        if (lstFilter != null)
                                        {
                                            var f = lstFilter.Where(x => x.Id.Equals(cmdData.Id)).ToList();
                                            if (f != null && f.Count == 0)
                                            {
                                                // The record's Id is copied into both Id and MstId.
                                                lstFilter.Add(new ReportCMD()
                                                {
                                                    Id = cmdData.Id,
                                                    MstId = cmdData.Id,
                                                    Name = cmdData.Name,
                                                    Code = cmdData.Code,
                                                    Description = cmdData.Description
                                                });
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else if (System.Windows.Input.Key.Space == e.Key)
                    {
                        // Space goes through the same path as typed text, with " " as that text.
                        PrievewTextInputProcess(searchControlsender, sender, " ");
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// On Return, puts the selected item's trimmed Name in the search box and selects it all,
        /// so the next typed character replaces the whole text.
        /// </summary>
        public void LookupSearchControlPreviewKeyUP(object searchControlsender, object sender, System.Windows.Input.KeyEventArgs e)
        {
            try
            {                
                var search = searchControlsender as DevExpress.Xpf.Editors.SearchControl;
                if (search != null)
                {                                        
                    var data = sender as DevExpress.Xpf.Grid.LookUp.LookUpEdit;
                    if (data != null)
                    {
                        if (e.Key == System.Windows.Input.Key.Return)
                        {
                            int sidx = 0;
                            string dispText = string.Empty;
                            // The index read here is set back on the editor before the box text is
                            // replaced.
                            sidx = data.SelectedIndex;

                            LandevelReportColumnsData bindingData = new LandevelReportColumnsData();
                            if (data.Tag != null && data.Tag is LandevelReportColumnsData)
                            {
                                bindingData = data.Tag as LandevelReportColumnsData;
                            }
                            if (bindingData != null && bindingData.MstType.Id > 0 && data.SelectedItem != null)
                            {
                                // When the selected item is not a ReportCMD the name stays empty,
                                // so the box is cleared.
                                var reportCmd = data.SelectedItem as ReportCMD;
                                if(reportCmd != null)
                                {
                                    dispText = reportCmd.Name;
                                }
                                
                                var tb = DataGridHelper.GetVisualChild<System.Windows.Controls.TextBox>(search);

                                if (tb != null)
                                {
                                    data.SelectedIndex = sidx;
                                    tb.Text = dispText.Trim();
                                    tb.SelectAll();                                    
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Forwards typed text except a carriage return, leaving Enter to the key-up handler.
        /// </summary>
        public void LookupSearchControlPreviewTextInput(object searchControlsender, object sender, System.Windows.Input.TextCompositionEventArgs e)
        {
            try
            {
                if (e.Text != "\r")
                {
                    PrievewTextInputProcess(searchControlsender, sender, e.Text);
                }
            }
            catch
            {
            }            
        }
        
        /// <summary>
        /// Works out the text the box will hold once eText is inserted and refills the list from
        /// it. The preview typing event runs before the box changes, so textSource does not yet
        /// contain eText.
        /// </summary>
        private void PrievewTextInputProcess(object searchControlsender, object sender, string eText)
        {
            var searchControlData = searchControlsender as DevExpress.Xpf.Editors.SearchControl;
            if (searchControlData != null)
            {
                var data = sender as DevExpress.Xpf.Grid.LookUp.LookUpEdit;
                if (data != null)
                {
                    LandevelReportColumnsData bindingData = null;
                    if (data.Tag != null && data.Tag is LandevelReportColumnsData)
                    {
                        bindingData = data.Tag as LandevelReportColumnsData;
                    }

                    DynamicReportDataObject rowDataObj = null;
                    if (data.DataContext != null && data.DataContext is DynamicReportDataObject)
                    {
                        rowDataObj = data.DataContext as DynamicReportDataObject;
                    }

                    if (rowDataObj != null && bindingData != null && bindingData.MstType.Id > 0)
                    {
                        List<ReportCMD> lstFilter = null;
                        if (data.ItemsSource != null)
                        {
                            var lst = data.ItemsSource as List<ReportCMD>;
                            if (lst != null)
                            {
                                lstFilter = lst;
                            }
                        }
                        
                        // newKeyPress holds only eText, so previewPressKey is eText without its
                        // last character; for a single typed character that is an empty string.
                        string newKeyPress = string.Empty;
                        newKeyPress += eText;

                        var textboxProperty = DataGridHelper.GetVisualChild<System.Windows.Controls.TextBox>(searchControlData);

                        if (textboxProperty != null && !string.IsNullOrEmpty(eText))
                        {
                            string textSource = textboxProperty.Text;
                            string previewPressKey = newKeyPress.Remove(newKeyPress.Length - 1).ToString();
                            int selectionStart = textboxProperty.SelectionStart;

                            // Taken only when the box text equals previewPressKey, so for a single
                            // character only when the box is empty: typing "A" there queries "A%".
                            if (previewPressKey == textSource)
                            {
                                lstFilter.Clear();

                                string filter = newKeyPress + "%";
                                if (LoginUserOptions.AdvMasterFiltering)
                                {
                                    filter = "%" + filter;
                                }
                                foreach (var cmdData in _rlh.GetAllMastersByTypeIdsForCombo(bindingData.MstType, filter, bindingData.Orderby))
                                {
                                    if (lstFilter != null)
                                    {
                                        var f = lstFilter.Where(x => x.Id.Equals(cmdData.Id)).ToList();
                                        if (f != null && f.Count == 0)
                                        {
                                            lstFilter.Add(new ReportCMD()
                                            {
                                                Id = cmdData.Id,
                                                MstId = cmdData.Id,
                                                Name = cmdData.Name,
                                                Code = cmdData.Code,
                                                Description = cmdData.Description
                                            });
                                        }
                                    }
                                }
                            }
                            else
                            {
                                newKeyPress = string.Empty;

                                // With the caret before the end, everything from the caret on is
                                // dropped before the new text is added: "ABCD" with the caret at 2
                                // and "X" typed gives "ABX%". With the caret at the end the text
                                // is appended, so "ABCD" plus "E" gives "ABCDE%".
                                if (selectionStart < textSource.Length)
                                {
                                    string prevData = textSource.Remove(selectionStart);

                                    lstFilter.Clear();

                                    string filter = prevData + eText + "%";
                                    if (LoginUserOptions.AdvMasterFiltering)
                                    {
                                        filter = "%" + filter;
                                    }
                                    foreach (var cmdData in _rlh.GetAllMastersByTypeIdsForCombo(bindingData.MstType, filter, bindingData.Orderby))
                                    {
                                        if (lstFilter != null)
                                        {
                                            var f = lstFilter.Where(x => x.Id.Equals(cmdData.Id)).ToList();
                                            if (f != null && f.Count == 0)
                                            {
                                                lstFilter.Add(new ReportCMD()
                                                {
                                                    Id = cmdData.Id,
                                                    MstId = cmdData.Id,
                                                    Name = cmdData.Name,
                                                    Code = cmdData.Code,
                                                    Description = cmdData.Description
                                                });
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    lstFilter.Clear();

                                    string filter = textSource + eText + "%";
                                    if (LoginUserOptions.AdvMasterFiltering)
                                    {
                                        filter = "%" + filter;
                                    }
                                    List<ReportCMD> cmdData = _rlh.GetAllMastersByTypeIdsForCombo(bindingData.MstType, filter, bindingData.Orderby);
                                    // When the query returns no records nothing is added and the
                                    // list stays empty.
                                    if (cmdData.Count > 0)
                                    {
                                        foreach (var cmd in cmdData)
                                        {
                                            if (lstFilter != null)
                                            {
                                                var f = lstFilter.Where(x => x.Id.Equals(cmd.Id)).ToList();
                                                if (f != null && f.Count == 0)
                                                {
                                                    lstFilter.Add(new ReportCMD()
                                                    {
                                                        Id = cmd.Id,
                                                        MstId = cmd.Id,
                                                        Name = cmd.Name,
                                                        Code = cmd.Code,
                                                        Description = cmd.Description
                                                    });
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
       
    }
}
