/*
 * Routes WPF and DevExpress editor events from dynamically built master-data forms and grids to an
 * IFHeaderControls handler. The supported events are check box clicks, combo loads and selection
 * changes, key input, focus loss and button clicks. Each call passes the column metadata from the
 * control's Tag, the row from its DataContext (or from a grid cell's row) and the shared
 * FMstFeaturesData. The combo handlers also fill drop-downs with CommonMstData lists and, as the
 * user types, rewrite the editor's inner text box, its selection and the drop-down. The lists come
 * either from GetMstListHelper or from SQL built here out of the typed text. The struct holds only
 * the two references given to its constructor, so every copy forwards to the same handler and
 * configuration objects.
 */
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Grid.LookUp;
using TellaDex.Helpers;
using ZenviRex.MastersData;
using ZenviRex.MstByDataTables;
using ZenviRex.Rules;
using ZenviRex.ToolHelper;
using CalveRel.Constants;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace ZenviRex.Helpers
{
    /// <summary>
    /// Being a struct, copies are made whenever it is passed or assigned, but every copy holds the
    /// same two references, which nothing here reassigns after construction.
    /// </summary>
    public struct FIMstControlEvents
    {
        /// <summary>
        /// Receiver of the forwarded events. When it is null, the forwarding handlers do nothing.
        /// The DevExpCustom*, Body* and txt_KeyDown handlers and CheckColumnValueWithOldValue never
        /// consult it.
        /// </summary>
        private IFHeaderControls _iTransConftrols;
        /// <summary>
        /// Passed unchanged as the last argument of every IFHeaderControls call; nothing here reads
        /// or changes it otherwise.
        /// </summary>
        private FMstFeaturesData _mstConfigData;

        /// <summary>
        /// Either argument may be null. A null ifControls turns the forwarding handlers into no-ops
        /// rather than making them fail.
        /// </summary>
        public FIMstControlEvents(IFHeaderControls ifControls, FMstFeaturesData configData)
        {
            this._iTransConftrols = ifControls;
            this._mstConfigData = configData;
        }

        /// <summary>
        /// Handles a check box click. The column metadata comes from the check box's Tag and the
        /// row from its DataContext. When the check box lives inside a DevExpress grid cell, the
        /// row comes from that cell instead, and the new IsChecked value is written into that row
        /// before the handler is called.
        /// </summary>
        public void cb_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // A sender that is not a CheckBox, or a missing handler, makes the click a no-op.
                CheckBox cb = sender as CheckBox;
                if (cb != null && this._iTransConftrols != null)
                {
                    FMstColumnPropertiesData colData = cb.Tag as FMstColumnPropertiesData;
                    FMstDynamicData rowData = cb.DataContext as FMstDynamicData;
                    // A DataContext that is not an FMstDynamicData is the case of a grid cell
                    // template, whose DataContext is EditGridCellData wrapping the real row.
                    if (rowData == null)
                    {
                        var gridCell = cb.DataContext as EditGridCellData;
                        if (gridCell != null && gridCell.RowData != null && gridCell.RowData.Row != null)
                        {
                            // The column's own Tag fills in the metadata only when the check box's
                            // Tag supplied none, so a Tag on the check box always wins.
                            if (gridCell.Column.Tag != null && gridCell.Column.Tag is FMstColumnPropertiesData && colData == null)
                                colData = gridCell.Column.Tag as FMstColumnPropertiesData;
                            rowData = gridCell.RowData.Row as FMstDynamicData;
                            // Writes cb.IsChecked, which can be null for a three-state box, under
                            // the grid column's FieldName through WithoutOldTValueAssignKeyValue,
                            // so the handler below already sees the new state in the row.
                            rowData.WithoutOldTValueAssignKeyValue(gridCell.Column.FieldName, cb.IsChecked);
                        }
                    }
                    // Called even if colData or rowData could not be found; the handler receives
                    // whatever was resolved, including nulls.
                    this._iTransConftrols.HCheckBoxProcess(cb, colData, rowData, this._mstConfigData);
                }
            }
            catch (Exception ex)
            {
                // Any exception from the lookups or the handler is reported by its message alone.
                // The click itself has already toggled the box and is not undone.
                MessageBox.Show(ex.Message.ToString());
            }
        }

        #region Common For ComboBox Events (Common for DevExpress/WPF ComboBoxes)

        /// <summary>
        /// Builds the drop-down search list for a typed text. GetMstTypeIds turns the column's type
        /// group id into a comma-separated id string, and an empty string yields an empty list
        /// without querying. A non-empty GroupValue searches by parent ids; otherwise the id string
        /// is expanded to type ids through MstTypeGroups.
        /// </summary>
        public List<CommonMstData> GetMstListByName(FMstColumnPropertiesData colData, string text)
        {
            List<CommonMstData> mstcmdList = new List<CommonMstData>();
            // colData and its MstTypeGroup must be non-null here, or this line throws; the combo
            // handlers that call this catch and ignore such exceptions.
            var mstTypeIds = new GetMstListHelper().GetMstTypeIds(Convert.ToInt32(colData.MstTypeGroup.Id));
            if (!string.IsNullOrEmpty(mstTypeIds))
            {
                if (!string.IsNullOrEmpty(colData.GroupValue))
                {
                    mstcmdList = GetAllCommonMstDataByConfigGroupValue(colData.GroupValue, mstTypeIds, text, colData.DisplayMemberPath);
                }
                else
                {
                    mstcmdList = GetAllCommonMstDataByTypeId(mstTypeIds, text, colData.DisplayMemberPath);
                }
            }
            return mstcmdList;
        }

        /// <summary>
        /// Queries masters whose ParentId is in configGroupValue and whose Name, or alias code,
        /// starts with the text. The row limit is added from what GetMstListCountByTypeId returns
        /// for the type ids. configGroupValue is inserted into the IN list verbatim, so it must
        /// already be a comma-separated list of values that SQL Server accepts there.
        /// </summary>
        public List<CommonMstData> GetAllCommonMstDataByConfigGroupValue(string configGroupValue, string mstType, string text, string displayMemPath)
        {
            GetMstListHelper mstHelper = new GetMstListHelper();
            // The comma-separated type ids are split only to size the result; the query itself
            // filters on configGroupValue, not on these ids.
            string[] mstTypes = mstType.Split(',');
            // Whatever this returns is placed between select and the column list, so it has to be
            // valid SQL in that position, such as an empty string or a TOP clause.
            string top = mstHelper.GetMstListCountByTypeId(mstTypes);
            // Doubling single quotes keeps the text inside its SQL string literal: O'Brien becomes
            // O''Brien, which the server reads back as O'Brien.
            if (text.Contains("'"))
            {
                text = text.Replace("'", "''");
            }
            // With advanced master filtering on, a leading % turns the prefix match into a
            // contains match. Typing ab then yields like '%ab%' instead of like 'ab%'.
            if (FI_SessionLib.Constants.LoginUserOptions.AdvMasterFiltering)
            {
                text = "%" + text;
            }
            string query = string.Empty;
            if (!string.IsNullOrEmpty(displayMemPath))
            {
                // Equals is ordinal and case-sensitive, so only the exact display path Alias
                // switches the match to UniqueMstCode.Code.
                if (displayMemPath.Equals("Alias"))
                {
                    // Rows with no UniqueMstCode entry have a null Code after the left join, so
                    // they never satisfy this LIKE and cannot be found by alias. GroupId =0 and
                    // Inactive =0 keep only rows with both columns at zero, and the results are
                    // ordered by Name.
                    query = " select  " + top + "  a.MstId as MstId, a.Name as Name,a.TypeId as TypeId, b.Code as Alias,a.ParentId as ParentId,a.Code as Code from dbo.Mst a left join dbo.UniqueMstCode b on a.MstId = b.MstId where a.ParentId in ( " + configGroupValue + " )  and b.Code like '" + text + "%' and GroupId =0 and Inactive =0 order by Name ";
                }
                else
                {
                    // Every other display path matches on Name; the else branch below builds the
                    // identical query for an empty or null display path.
                    query = " select  " + top + "  a.MstId as MstId, a.Name as Name,a.TypeId as TypeId, b.Code as Alias,a.ParentId as ParentId,a.Code as Code from dbo.Mst a left join dbo.UniqueMstCode b on a.MstId = b.MstId where a.ParentId in ( " + configGroupValue + " )  and Name like '" + text + "%' and GroupId =0 and Inactive =0 order by Name ";
                }
            }
            else
            {
                query = " select  " + top + "  a.MstId as MstId, a.Name as Name,a.TypeId as TypeId, b.Code as Alias,a.ParentId as ParentId,a.Code as Code from dbo.Mst a left join dbo.UniqueMstCode b on a.MstId = b.MstId where a.ParentId in ( " + configGroupValue + " )  and Name like '" + text + "%' and GroupId =0 and Inactive =0 order by Name ";
            }
            // Runs the finished text as one command and returns whatever list GetMstListByQuery
            // builds from the MstId, Name, TypeId, Alias, ParentId and Code columns.
            return mstHelper.GetMstListByQuery(query);
        }

        /// <summary>
        /// Same search as GetAllCommonMstDataByConfigGroupValue, but it selects masters by type
        /// instead of by parent. The MstTypeGroupId list in mstType is first expanded into TypeIds
        /// in a #temp table, the main select filters on those, and the table is dropped at the end
        /// of the same batch.
        /// </summary>
        public List<CommonMstData> GetAllCommonMstDataByTypeId(string mstType, string text, string displaymemPath)
        {
            GetMstListHelper mstHelper = new GetMstListHelper();
            string query = string.Empty;
            string[] mstTypes = mstType.Split(',');
            // Same row-limit clause as in the group-value search, computed from the same split
            // ids.
            string top = mstHelper.GetMstListCountByTypeId(mstTypes);
            if (text.Contains("'"))
            {
                text = text.Replace("'", "''");
            }
            if (FI_SessionLib.Constants.LoginUserOptions.AdvMasterFiltering)
            {
                text = "%" + text;
            }
            if (!string.IsNullOrEmpty(displaymemPath))
            {
                if (displaymemPath.Equals("Alias"))
                {
                    // The batch runs three statements in order: fill #temp, select, drop #temp.
                    // SELECT INTO fails if #temp already exists on the connection, so the drop at
                    // the end is what lets the same session run this search again.
                    query = " select TypeId as TypeId into #temp from dbo.MstTypeGroups where MstTypeGroupId IN( " + mstType + " )  select  " + top + " a.MstId as MstId, a.Name as Name,a.TypeId as TypeId, b.Code as Alias,a.ParentId as ParentId,a.Code as Code from dbo.Mst a left join dbo.UniqueMstCode b on a.MstId = b.MstId where a.TypeId in (select TypeId from dbo.#temp) and b.Code like '" + text + "%' and GroupId =0 and Inactive =0 order by Name drop table #temp ";
                }
                else
                {
                    // Name-based variant of the same three-statement batch, used for any display
                    // path other than Alias.
                    query = " select TypeId as TypeId into #temp from dbo.MstTypeGroups where MstTypeGroupId IN( " + mstType + " )  select " + top + " a.MstId as MstId, a.Name as Name,a.TypeId as TypeId, b.Code as Alias,a.ParentId as ParentId,a.Code as Code from dbo.Mst a left join dbo.UniqueMstCode b on a.MstId = b.MstId where a.TypeId in (select TypeId from dbo.#temp) and Name like '" + text + "%' and GroupId =0 and Inactive =0 order by Name drop table #temp ";
                }
            }
            else
            {
                query = " select TypeId as TypeId into #temp from dbo.MstTypeGroups where MstTypeGroupId IN( " + mstType + " )  select " + top + " a.MstId as MstId, a.Name as Name,a.TypeId as TypeId, b.Code as Alias,a.ParentId as ParentId,a.Code as Code from dbo.Mst a left join dbo.UniqueMstCode b on a.MstId = b.MstId where a.TypeId in (select TypeId from dbo.#temp) and Name like '" + text + "%' and GroupId =0 and Inactive =0 order by Name drop table #temp ";
            }
            // The result is the select's rows only; the SELECT INTO and DROP produce no result
            // sets.
            return mstHelper.GetMstListByQuery(query);
        }

        /// <summary>
        /// Text-input handler that only refreshes the drop-down. It queries with the editor's
        /// current text plus the typed text and replaces ItemsSource, leaving the text, caret,
        /// popup and event untouched, so the editor still inserts the character itself.
        /// </summary>
        public void DevExpCustomComboPreviewTextInput1(object sender, TextCompositionEventArgs e)
        {
            // Any failure, such as a database error during the search, is swallowed and typing
            // continues normally.
            try
            {
                ComboBoxEdit combo = sender as ComboBoxEdit;
                if (combo != null)
                {
                    // Starts from an empty metadata object so that a missing Tag still reaches
                    // GetMstListByName, where the empty object's MstTypeGroup decides whether the
                    // lookup throws or returns nothing.
                    FMstColumnPropertiesData colData = new FMstColumnPropertiesData();
                    if (combo.Tag != null && combo.Tag is FMstColumnPropertiesData)
                    {
                        colData = combo.Tag as FMstColumnPropertiesData;
                    }
                    // Enter arrives as \r in text input and must not trigger a search.
                    if (e.Text != "\r")
                    {
                        string textTyped = string.Empty;
                        textTyped += e.Text;
                        // The editable part of a DevExpress ComboBoxEdit is an inner TextBox found
                        // in its visual tree; when none is found, nothing happens.
                        TextBox textBox = DataGridHelper.GetVisualChild<TextBox>(combo);
                        if (textBox != null && !string.IsNullOrEmpty(e.Text))
                        {
                            string text = textBox.Text;
                            string s = textTyped.Remove(textTyped.Length - 1).ToString();
                            int selstart = textBox.SelectionStart;
                            // PreviewTextInput fires before the character is inserted, so the
                            // search text is the old text plus the new character. Example: the box
                            // shows Ka and the user types r, so the search is for Kar.
                            List<CommonMstData> mstcmdList = GetMstListByName(colData, textBox.Text + textTyped);
                            combo.ItemsSource = mstcmdList;
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Key-event twin of the TextCompositionEventArgs overload below. It converts the key to
        /// text with GetKeyText and then follows the same branches, so the two overloads must be
        /// changed together. Keys GetKeyText cannot map, such as arrows, punctuation and Back, give
        /// an empty string and are left to the editor's default handling.
        /// </summary>
        public void DevExpCustomComboPreviewTextInput(object sender, KeyEventArgs e)
        {
            try
            {
                ComboBoxEdit combo = sender as ComboBoxEdit;
                if (combo != null)
                {
                    // Empty metadata default, replaced by the Tag when the Tag holds
                    // FMstColumnPropertiesData.
                    FMstColumnPropertiesData colData = new FMstColumnPropertiesData();
                    if (combo.Tag != null && combo.Tag is FMstColumnPropertiesData)
                    {
                        colData = combo.Tag as FMstColumnPropertiesData;
                    }
                    // Enter maps to \r so that the check below can skip it.
                    string keyText = GetKeyText(e.Key);
                    if (keyText != "\r")
                    {
                        // Set only where the search text became exactly one character and
                        // something matched. It triggers the final re-highlight from index 1 after
                        // the popup opens.
                        bool isBackSpaceEvent = false;
                        string textTyped = string.Empty;
                        textTyped += keyText;
                        TextBox textBox = DataGridHelper.GetVisualChild<TextBox>(combo);
                        if (textBox != null)
                        {
                            if (!string.IsNullOrEmpty(keyText))
                            {
                                string text = textBox.Text;
                                // textTyped holds exactly one character here, so s is always
                                // empty, and the s == text test below really asks whether the text
                                // box is empty.
                                string s = textTyped.Remove(textTyped.Length - 1).ToString();
                                int selstart = textBox.SelectionStart;
                                // Empty box: search by the single typed character. Example: typing
                                // k into an empty box queries k (or %k with advanced filtering)
                                // and selects the first match.
                                if (s == text)
                                {
                                    List<CommonMstData> mstcmdList = GetMstListByName(colData, textTyped);
                                    combo.ItemsSource = mstcmdList;
                                    if (mstcmdList.Count > 0)
                                    {
                                        combo.SelectedIndex = 0;
                                        if (FI_SessionLib.Constants.LoginUserOptions.AdvMasterFiltering)
                                        {
                                            // With advanced filtering the typed text stays in the
                                            // box; otherwise the box takes the selected item's
                                            // text, completing the entry to the first match.
                                            textBox.Text = textTyped.Trim();
                                        }
                                        else
                                        {
                                            textBox.Text = combo.Text.Trim();
                                        }
                                        // Highlights from index 1 to the end and then places the
                                        // caret one past where the key was typed, which is index 1
                                        // for an empty box.
                                        textBox.SelectAll();
                                        textBox.Select(1, textBox.Text.Length);

                                        textBox.SelectionStart = selstart + 1;
                                        // Handled stops the editor from inserting the key's
                                        // character, because the text has already been written
                                        // above.
                                        e.Handled = true;
                                        isBackSpaceEvent = true;
                                    }
                                }
                                else
                                {
                                    // Non-empty box: the caret position decides the search text.
                                    // The three cases are caret inside the text, caret at the end
                                    // (else branch below), and the no-match refinements inside the
                                    // first case.
                                    textTyped = string.Empty;
                                    if (selstart < text.Length)
                                    {

                                        // Everything from the caret on is dropped and the key
                                        // appended. Example: Kart with the caret at 2 and key x
                                        // searches Kax.
                                        string text1 = text.Remove(selstart);
                                        List<CommonMstData> mstcmdList = GetMstListByName(colData, text1 + keyText);
                                        combo.ItemsSource = mstcmdList;
                                        if (mstcmdList.Count > 0)
                                        {
                                            // The first match is preselected, so without advanced
                                            // filtering the box below shows that item's text.
                                            combo.SelectedIndex = 0;
                                            if (FI_SessionLib.Constants.LoginUserOptions.AdvMasterFiltering)
                                            {
                                                textBox.Text = text1 + keyText.Trim();
                                            }
                                            else
                                            {
                                                textBox.Text = combo.Text.Trim();
                                            }
                                            textBox.SelectAll();
                                            // The highlight starts right after the newly typed
                                            // character and runs to the end, so the completed tail
                                            // can be overtyped.
                                            textBox.Select(selstart + 1, textBox.Text.Length);

                                            textBox.SelectionStart = selstart + 1;
                                            e.Handled = true;
                                            // A one-character search happens only when the caret
                                            // was at 0 and text1 is empty; only then is the final
                                            // index-1 re-highlight requested.
                                            if ((text1 + keyText).Length == 1)
                                            {
                                                isBackSpaceEvent = true;
                                            }
                                        }
                                        else
                                        {
                                            // No match with the caret one before the end: the box
                                            // is rewritten only when the key differs from the last
                                            // character. Example: in Kart with the caret at 3, key
                                            // t leaves the default input alone, while key x gives
                                            // Karx under advanced filtering.
                                            if (selstart + 1 == text.Length)
                                            {
                                                string lstChar = text[text.Length - 1].ToString();
                                                if (keyText != lstChar)
                                                {
                                                    if (FI_SessionLib.Constants.LoginUserOptions.AdvMasterFiltering)
                                                    {
                                                        textBox.Text = text1 + keyText;
                                                    }
                                                    else
                                                    {
                                                        // Without advanced filtering the box is reset to the
                                                        // editor's own text and the key is marked handled,
                                                        // so a key that matches nothing is effectively
                                                        // dropped.
                                                        textBox.Text = combo.Text.Trim();
                                                    }
                                                    textBox.SelectionStart = selstart + 1;
                                                    e.Handled = true;
                                                }
                                            }
                                            else
                                            {
                                                // Caret further inside: Remove(selstart + 1) keeps
                                                // the text up to and including the character at the
                                                // caret, and the key is compared with that
                                                // character. Example: in Kart with the caret at 1,
                                                // key a matches and nothing is rewritten, while key
                                                // o gives Ko under advanced filtering.
                                                string txt = text.Remove(selstart + 1);
                                                if (txt[txt.Length - 1].ToString() != keyText)
                                                {
                                                    if (FI_SessionLib.Constants.LoginUserOptions.AdvMasterFiltering)
                                                    {
                                                        textBox.Text = text1 + keyText;
                                                    }
                                                    else
                                                    {
                                                        textBox.Text = combo.Text.Trim();
                                                    }
                                                    textBox.SelectionStart = selstart + 1;
                                                    e.Handled = true;
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Caret at the end: a plain append. Example: Ka plus r
                                        // searches Kar.
                                        List<CommonMstData> mstcmdList = GetMstListByName(colData, text + keyText);
                                        combo.ItemsSource = mstcmdList;
                                        if (mstcmdList.Count > 0)
                                        {
                                            // Resetting to -1 first means the assignment of 0 is
                                            // always a change of value, even when index 0 was
                                            // already selected before ItemsSource was replaced.
                                            combo.SelectedIndex = -1;
                                            combo.SelectedIndex = 0;

                                            if (FI_SessionLib.Constants.LoginUserOptions.AdvMasterFiltering)
                                            {
                                                textBox.Text = text + keyText.Trim();
                                            }
                                            else
                                            {
                                                textBox.Text = combo.Text.Trim();
                                            }
                                            textBox.SelectAll();
                                            textBox.Select(selstart + 1, textBox.Text.Length);

                                            textBox.SelectionStart = selstart + 1;
                                            e.Handled = true;
                                        }
                                        else
                                        {
                                            // No match at the end: advanced filtering keeps the
                                            // typed text, while otherwise the box reverts to the
                                            // editor's current text and the key is dropped.
                                            if (FI_SessionLib.Constants.LoginUserOptions.AdvMasterFiltering)
                                            {
                                                textBox.Text = text + keyText.Trim();
                                            }
                                            else
                                            {
                                                textBox.Text = combo.Text.Trim();
                                            }
                                            textBox.SelectionStart = selstart + 1;
                                            e.Handled = true;
                                        }
                                    }
                                }
                                // The popup opens after every processed key, whether or not
                                // anything matched, so an empty list also shows as an open popup.
                                combo.IsPopupOpen = true;
                                if (isBackSpaceEvent)
                                {
                                    // Re-highlights from index 1 and puts the caret at 1, right
                                    // after the single character that was searched.
                                    textBox.Select(1, textBox.Text.Length);
                                    textBox.SelectionStart = 1;
                                    isBackSpaceEvent = false;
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
        /// Autocomplete on text input, with the same branch structure as the key-event overload
        /// above but using e.Text directly. Characters GetKeyText cannot map, such as symbols and
        /// shifted digits, still arrive here as typed.
        /// </summary>
        public void DevExpCustomComboPreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            try
            {
                ComboBoxEdit combo = sender as ComboBoxEdit;
                if (combo != null)
                {
                    FMstColumnPropertiesData colData = new FMstColumnPropertiesData();
                    if (combo.Tag != null && combo.Tag is FMstColumnPropertiesData)
                    {
                        colData = combo.Tag as FMstColumnPropertiesData;
                    }
                    if (e.Text != "\r")
                    {
                        bool isBackSpaceEvent = false;
                        string textTyped = string.Empty;
                        textTyped += e.Text;
                        TextBox textBox = DataGridHelper.GetVisualChild<TextBox>(combo);
                        // e.Text may hold more than one character, for example from composed
                        // input. s is then everything except the last character, and the first
                        // branch fires only when the box already holds exactly that prefix.
                        if (textBox != null && !string.IsNullOrEmpty(e.Text))
                        {
                            string text = textBox.Text;
                            string s = textTyped.Remove(textTyped.Length - 1).ToString();
                            int selstart = textBox.SelectionStart;
                            // With the usual single-character e.Text, this is again the empty-box
                            // case, searching by the typed text alone.
                            if (s == text)
                            {
                                List<CommonMstData> mstcmdList = GetMstListByName(colData, textTyped);
                                combo.ItemsSource = mstcmdList;
                                if (mstcmdList.Count > 0)
                                {
                                    combo.SelectedIndex = 0;
                                    if (FI_SessionLib.Constants.LoginUserOptions.AdvMasterFiltering)
                                    {
                                        textBox.Text = textTyped.Trim();
                                    }
                                    else
                                    {
                                        textBox.Text = combo.Text.Trim();
                                    }
                                    textBox.SelectAll();
                                    // Same highlight as the key overload: from index 1 to the end,
                                    // with the caret one past the typed position.
                                    textBox.Select(1, textBox.Text.Length);

                                    textBox.SelectionStart = selstart + 1;
                                    e.Handled = true;
                                    isBackSpaceEvent = true;
                                }
                            }
                            else
                            {
                                textTyped = string.Empty;
                                // A caret before the end means the search text is the part before
                                // the caret plus the new input, discarding the rest of the box.
                                if (selstart < text.Length)
                                {

                                    string text1 = text.Remove(selstart);
                                    // Example: Kart with the caret at 2 and input x searches Kax;
                                    // with advanced filtering Kax stays in the box if anything
                                    // matches.
                                    List<CommonMstData> mstcmdList = GetMstListByName(colData, text1 + e.Text);
                                    combo.ItemsSource = mstcmdList;
                                    if (mstcmdList.Count > 0)
                                    {
                                        combo.SelectedIndex = 0;
                                        if (FI_SessionLib.Constants.LoginUserOptions.AdvMasterFiltering)
                                        {
                                            textBox.Text = text1 + e.Text.Trim();
                                        }
                                        else
                                        {
                                            textBox.Text = combo.Text.Trim();
                                        }
                                        textBox.SelectAll();
                                        textBox.Select(selstart + 1, textBox.Text.Length);

                                        textBox.SelectionStart = selstart + 1;
                                        e.Handled = true;
                                        if ((text1 + e.Text).Length == 1)
                                        {
                                            isBackSpaceEvent = true;
                                        }
                                    }
                                    else
                                    {
                                        // No match: the comparisons with the character at or
                                        // before the caret decide whether the input is rewritten
                                        // and handled or left to the editor, exactly as in the key
                                        // overload.
                                        if (selstart + 1 == text.Length)
                                        {
                                            string lstChar = text[text.Length - 1].ToString();
                                            if (e.Text != lstChar)
                                            {
                                                if (FI_SessionLib.Constants.LoginUserOptions.AdvMasterFiltering)
                                                {
                                                    textBox.Text = text1 + e.Text;
                                                }
                                                else
                                                {
                                                    textBox.Text = combo.Text.Trim();
                                                }
                                                textBox.SelectionStart = selstart + 1;
                                                e.Handled = true;
                                            }
                                        }
                                        else
                                        {
                                            // text.Remove(selstart + 1) keeps the characters up to
                                            // and including the one at the caret, and the last of
                                            // these is compared with e.Text.
                                            string txt = text.Remove(selstart + 1);
                                            if (txt[txt.Length - 1].ToString() != e.Text)
                                            {
                                                if (FI_SessionLib.Constants.LoginUserOptions.AdvMasterFiltering)
                                                {
                                                    textBox.Text = text1 + e.Text;
                                                }
                                                else
                                                {
                                                    textBox.Text = combo.Text.Trim();
                                                }
                                                textBox.SelectionStart = selstart + 1;
                                                e.Handled = true;
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // Caret at the end: the search is the whole current text plus
                                    // the input.
                                    List<CommonMstData> mstcmdList = GetMstListByName(colData, text + e.Text);
                                    combo.ItemsSource = mstcmdList;
                                    if (mstcmdList.Count > 0)
                                    {
                                        // Forces a real change to index 0 after the new
                                        // ItemsSource, as in the key overload.
                                        combo.SelectedIndex = -1;
                                        combo.SelectedIndex = 0;

                                        if (FI_SessionLib.Constants.LoginUserOptions.AdvMasterFiltering)
                                        {
                                            textBox.Text = text + e.Text.Trim();
                                        }
                                        else
                                        {
                                            textBox.Text = combo.Text.Trim();
                                        }
                                        textBox.SelectAll();
                                        textBox.Select(selstart + 1, textBox.Text.Length);

                                        textBox.SelectionStart = selstart+1;
                                        e.Handled = true;
                                    }
                                    else
                                    {
                                        // Advanced filtering keeps the unmatched text in the box;
                                        // otherwise the editor's text is restored and the input
                                        // discarded.
                                        if (FI_SessionLib.Constants.LoginUserOptions.AdvMasterFiltering)
                                        {
                                            textBox.Text = text + e.Text.Trim();
                                        }
                                        else
                                        {
                                            textBox.Text = combo.Text.Trim();
                                        }
                                        textBox.SelectionStart = selstart + 1;
                                        e.Handled = true;
                                    }
                                }
                            }
                            // The popup opens after any processed input, matched or not.
                            combo.IsPopupOpen = true;
                            if (isBackSpaceEvent)
                            {
                                textBox.Select(1, textBox.Text.Length);
                                textBox.SelectionStart = 1;
                                isBackSpaceEvent = false;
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
        /// Handles only Back. It computes the text that will remain after the deletion, searches
        /// with it, and writes the result itself, marking the key handled so the editor does not
        /// delete a second time. With a selection, everything from the selection start on is
        /// dropped, not just the selected part; otherwise the character before the caret is
        /// removed.
        /// </summary>
        public void DevExpCustomComboPreviewKeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Comparing the keys' integer values gives the same result as e.Key == Key.Back.
                if (Convert.ToInt32(e.Key).Equals(Convert.ToInt32(Key.Back)))
                {
                    ComboBoxEdit combo = sender as ComboBoxEdit;
                    if (combo != null)
                    {
                        FMstColumnPropertiesData colData = new FMstColumnPropertiesData();
                        if (combo.Tag != null && combo.Tag is FMstColumnPropertiesData)
                        {
                            colData = combo.Tag as FMstColumnPropertiesData;
                        }
                        TextBox textBox = DataGridHelper.GetVisualChild<TextBox>(combo);
                        string text = textBox.Text;
                        int selstart = textBox.SelectionStart;
                        if (textBox != null)
                        {
                            // A selection starting at 0 clears the whole search text, so the
                            // search runs with an empty string (or % under advanced filtering).
                            if (!string.IsNullOrEmpty(textBox.SelectedText))
                            {
                                if (selstart > 0)
                                {
                                    text = text.Remove(selstart).ToString();
                                }
                                else
                                {
                                    text = string.Empty;
                                }
                            }
                            else
                            {
                                // Removes the single character before the caret. Example: Kart
                                // with the caret at 4 gives Kar.
                                text = text.Remove(selstart - 1, 1).ToString();
                                // Subtracting 2 lets the shared selstart + 1 below land right
                                // after the remaining text. In the Kart example the caret ends at
                                // 3.
                                selstart -= 2;
                            } 
                            List<CommonMstData> mstcmdList = GetMstListByName(colData, text);
                            if (mstcmdList != null)
                            {
                                // The drop-down is replaced by the matches for the shortened text.
                                combo.ItemsSource = mstcmdList;
                            }
                            if (mstcmdList.Count > 0)
                            {
                                // The selection is cleared before the shortened text is written,
                                // so no match is preselected after Back.
                                combo.SelectedIndex = -1;
                                textBox.Text = text;
                                textBox.SelectAll();
                                textBox.Select(selstart + 1, textBox.Text.Length);

                                textBox.SelectionStart = selstart + 1;
                                e.Handled = true;
                            }
                            else
                            {
                                // With no match, the shortened text goes to the editor's own Text
                                // rather than to its inner TextBox.
                                combo.Text = text;
                                textBox.SelectionStart = selstart + 1;
                                e.Handled = true;
                            } 
                            // As with typing, the popup is opened after every Back the handler
                            // processes.
                            combo.IsPopupOpen = true;
                        }
                    }
                }
            }
            catch
            {
            }
        }

        #endregion

        /// <summary>
        /// This combo box method will call when combo box Loaded
        /// </summary>
        /// <param name="sender"> Instance of ComboBox</param>
        /// <param name="e">instance of RoutedEventArgs</param>
        public void dgtc_CustomComboLoadedEvent(object sender, RoutedEventArgs e)
        {
            // Thin wrapper so that the Loaded handler and any other caller share
            // ComboLoadedProcess.
            ComboLoadedProcess(sender);
        }

        /// <summary>
        /// This method will call combobox list for IConfigControls
        /// </summary>
        /// <param name="sender">combobox instance</param>
        private void ComboLoadedProcess(object sender)
        {
            // For each supported editor, the metadata comes from the Tag or, for DevExpress
            // editors in a grid cell, from the cell's column Tag. LoadComboMstList fills the list
            // before the handler is told, so the handler sees the filled ItemsSource. A plain
            // ComboBox without metadata in its Tag is skipped.
            if (sender is ComboBox)
            {
                ComboBox cbo = sender as ComboBox;
                if (cbo != null && this._iTransConftrols != null)
                {
                    FMstColumnPropertiesData colData = cbo.Tag as FMstColumnPropertiesData;
                    if (colData != null)
                    {
                        LoadComboMstList(cbo, colData);
                        // The row is the ComboBox DataContext cast to FMstDynamicData, which is
                        // null when the DataContext is something else.
                        this._iTransConftrols.HComboBoxLoadedProcess(sender, colData, cbo.DataContext as FMstDynamicData, this._mstConfigData);
                    }
                }
            }
            else if (sender is ComboBoxEdit)
            {
                ComboBoxEdit comboEdit = sender as ComboBoxEdit;
                if (comboEdit != null && this._iTransConftrols != null)
                {
                    FMstColumnPropertiesData colData = comboEdit.Tag as FMstColumnPropertiesData;
                    if (colData != null)
                    {
                        LoadComboMstList(comboEdit, colData);
                        this._iTransConftrols.HComboBoxLoadedProcess(sender, colData, comboEdit.DataContext as FMstDynamicData, this._mstConfigData);
                    }
                    else if (comboEdit.DataContext != null)
                    {
                        // A DevExpress editor used as a grid cell template has EditGridCellData as
                        // its DataContext, and the column metadata lives on the grid column's Tag.
                        EditGridCellData gridCell = comboEdit.DataContext as EditGridCellData;
                        if (gridCell != null && gridCell.Column != null && gridCell.Column.Tag != null
                            && gridCell.Column.Tag is FMstColumnPropertiesData)
                        {
                            colData = gridCell.Column.Tag as FMstColumnPropertiesData;
                            if (colData != null)
                            {
                                LoadComboMstList(comboEdit, colData);
                                // Here the DataContext is the grid cell, so the row cast yields
                                // null. Both LoadComboMstList and the handler therefore work
                                // without a row and select no value.
                                this._iTransConftrols.HComboBoxLoadedProcess(sender, colData, comboEdit.DataContext as FMstDynamicData, this._mstConfigData);
                            }
                        }
                    }
                }
            }
            else if (sender is LookUpEdit)
            {
                LookUpEdit lookup = sender as LookUpEdit;
                if (lookup != null && this._iTransConftrols != null)
                {
                    FMstColumnPropertiesData colData = lookup.Tag as FMstColumnPropertiesData;
                    if (colData != null)
                    {
                        LoadComboMstList(lookup, colData);
                        this._iTransConftrols.HComboBoxLoadedProcess(sender, colData, lookup.DataContext as FMstDynamicData, this._mstConfigData);
                    }
                    else if (lookup.DataContext != null)
                    {
                        // LookUpEdit in a grid cell: the metadata is resolved from the grid
                        // column's Tag in the same way as for ComboBoxEdit.
                        EditGridCellData gridCell = lookup.DataContext as EditGridCellData;
                        if (gridCell != null && gridCell.Column != null && gridCell.Column.Tag != null
                            && gridCell.Column.Tag is FMstColumnPropertiesData)
                        {
                            colData = gridCell.Column.Tag as FMstColumnPropertiesData;
                            if (colData != null)
                            {
                                LoadComboMstList(lookup, colData);
                                this._iTransConftrols.HComboBoxLoadedProcess(sender, colData, lookup.DataContext as FMstDynamicData, this._mstConfigData);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills the editor with master entries for the column and skips the column named Unit
        /// entirely. An existing ItemsSource is reused only when it is a List&lt;CommonMstData&gt;;
        /// any other non-null source yields null and leaves the editor unchanged. The row's current
        /// value is matched by Id. A match stores the list's instance back in the row; no match
        /// appends the row's value so that it still appears.
        /// </summary>
        private void LoadComboMstList(object sender, FMstColumnPropertiesData columnData)
        {
            // Equals here is ordinal and case-sensitive, and ColumnName must be non-null.
            if (!columnData.ColumnName.Equals("Unit"))
            {
                if (sender is ComboBox)
                {
                    ComboBox cbo = sender as ComboBox;
                    FMstDynamicData rowData = cbo.DataContext as FMstDynamicData;
                    List<CommonMstData> listData = new List<CommonMstData>();
                    // A null ItemsSource means the first load, so the list is fetched using the
                    // type group id, which is passed as both the first and the third argument.
                    if (cbo.ItemsSource == null)
                        listData = new GetMstListHelper().GetComboBoxesListForMst(columnData.MstTypeGroup.Id, columnData.GroupValue, columnData.MstTypeGroup.Id);
                    else
                        listData = cbo.ItemsSource as List<CommonMstData>;
                    if (listData != null)
                    {
                        if (rowData != null)
                        {
                            CommonMstData Pdata = rowData.GetCMDTValue(columnData.ColumnName);
                            // An Id of 0 or below counts as no value, and the list is used as it
                            // is.
                            if (Pdata.Id > 0)
                            {
                                List<CommonMstData> mathingList = listData.Where(x => x.Id.Equals(Pdata.Id)).ToList();
                                if (mathingList != null && mathingList.Count() > 0)
                                {
                                    // Replacing the row's value with the list's own instance lets
                                    // the row and the editor refer to the same object.
                                    rowData.WithoutOldTValueAssignKeyValue(columnData.ColumnName, mathingList[0]);
                                    // Only this plain ComboBox branch also sets SelectedItem; the
                                    // DevExpress branches below only update the row and the list.
                                    cbo.SelectedItem = mathingList[0];
                                }
                                else
                                {
                                    // An entry whose Id is absent from the masters, for example
                                    // one no longer returned by the lookup, is appended so the
                                    // saved value can still be shown.
                                    listData.Add(Pdata);
                                    cbo.SelectedItem = Pdata;
                                }
                            }
                        }
                        // The list is assigned back even when it was taken from ItemsSource
                        // itself.
                        cbo.ItemsSource = listData;
                    }
                }
                else if (sender is ComboBoxEdit)
                {
                    ComboBoxEdit comboEdit = sender as ComboBoxEdit;
                    FMstDynamicData rowData = comboEdit.DataContext as FMstDynamicData;
                    List<CommonMstData> listData = new List<CommonMstData>();
                    if (comboEdit.ItemsSource == null)
                        listData = new GetMstListHelper().GetComboBoxesListForMst(columnData.MstTypeGroup.Id, columnData.GroupValue, columnData.MstTypeGroup.Id);
                    else
                        listData = comboEdit.ItemsSource as List<CommonMstData>;
                    if (listData != null)
                    {
                        if (rowData != null)
                        {
                            // Same Id matching as for the plain ComboBox, without touching the
                            // editor's selection.
                            CommonMstData Pdata = rowData.GetCMDTValue(columnData.ColumnName);
                            if (Pdata.Id > 0)
                            {
                                List<CommonMstData> mathingList = listData.Where(x => x.Id.Equals(Pdata.Id)).ToList();
                                if (mathingList != null && mathingList.Count() > 0)
                                {
                                    rowData.WithoutOldTValueAssignKeyValue(columnData.ColumnName, mathingList[0]);
                                }
                                else
                                {
                                    listData.Add(Pdata);
                                }
                            }
                        }
                        comboEdit.ItemsSource = listData;
                    }
                }
                else if (sender is LookUpEdit)
                {
                    LookUpEdit lookupEdit = sender as LookUpEdit;
                    FMstDynamicData rowData = lookupEdit.DataContext as FMstDynamicData;
                    List<CommonMstData> listData = new List<CommonMstData>();
                    if (lookupEdit.ItemsSource == null)
                        listData = new GetMstListHelper().GetComboBoxesListForMst(columnData.MstTypeGroup.Id, columnData.GroupValue, columnData.MstTypeGroup.Id);
                    else
                        listData = lookupEdit.ItemsSource as List<CommonMstData>;
                    if (listData != null)
                    {
                        if (rowData != null)
                        {
                            // LookUpEdit follows the same rules as ComboBoxEdit: match by Id,
                            // store the instance in the row, or append the missing value.
                            CommonMstData Pdata = rowData.GetCMDTValue(columnData.ColumnName);
                            if (Pdata.Id > 0)
                            {
                                List<CommonMstData> mathingList = listData.Where(x => x.Id.Equals(Pdata.Id)).ToList();
                                if (mathingList != null && mathingList.Count() > 0)
                                {
                                    rowData.WithoutOldTValueAssignKeyValue(columnData.ColumnName, mathingList[0]);
                                }
                                else
                                {
                                    listData.Add(Pdata);
                                }
                            }
                        }
                        lookupEdit.ItemsSource = listData;
                    }
                }
            }
        }

        /// <summary>
        /// This method will call when an editor loses keyboard focus
        /// </summary>
        /// <param name="sender"> Instance of the editor</param>
        /// <param name="e">instance of KeyboardFocusChangedEventArgs</param>
        public void dgtc_LostKeyboardFocusEvent(object sender, KeyboardFocusChangedEventArgs e)
        {
            if (sender is TextBox)
            {
                TextBox txt = sender as TextBox;
                if (txt != null && this._iTransConftrols != null)
                {
                    FMstDynamicData rowData = txt.DataContext as FMstDynamicData;
                    FMstColumnPropertiesData colData = txt.Tag as FMstColumnPropertiesData;
                    // A missing row or metadata counts as changed, so the handler is still called,
                    // with nulls.
                    if (CheckColumnValueWithOldValue(colData, rowData))
                    {
                        this._iTransConftrols.HLostKeyboardFocus(txt, colData, rowData, this._mstConfigData);
                    }
                }
            }
            else if (sender is ComboBox)
            {
                ComboBox cbo = sender as ComboBox;
                if (cbo != null && this._iTransConftrols != null)
                {
                    FMstDynamicData rowData = cbo.DataContext as FMstDynamicData;
                    FMstColumnPropertiesData colData = cbo.Tag as FMstColumnPropertiesData;
                    if (CheckColumnValueWithOldValue(colData, rowData))
                    {
                        // Before forwarding, a plain ComboBox's Text is set to the selected item's
                        // Name, so the handler reads the display name rather than any partially
                        // typed text.
                        if (cbo.SelectedItem != null && cbo.SelectedItem is CalveRel.Constants.CommonMstData)
                        {
                            cbo.Text = (cbo.SelectedItem as CalveRel.Constants.CommonMstData).Name;
                            this._iTransConftrols.HLostKeyboardFocus(cbo, colData, rowData, this._mstConfigData);
                        }
                        else this._iTransConftrols.HLostKeyboardFocus(cbo, colData, rowData, this._mstConfigData);
                    }
                }
            }
            else if (sender is DatePicker)
            {
                DatePicker dp = sender as DatePicker;
                if (dp != null && this._iTransConftrols != null)
                {
                    FMstDynamicData rowData = dp.DataContext as FMstDynamicData;
                    FMstColumnPropertiesData colData = dp.Tag as FMstColumnPropertiesData;
                    if (CheckColumnValueWithOldValue(colData, rowData))
                    {
                        // DatePicker values go through the same changed-value test before the
                        // handler sees them.
                        this._iTransConftrols.HLostKeyboardFocus(dp, colData, rowData, this._mstConfigData);
                    }
                }
            }
            else if (sender is TextEdit)
            {
                TextEdit txt = sender as TextEdit;
                if (txt != null && this._iTransConftrols != null)
                {
                    FMstDynamicData rowData = txt.DataContext as FMstDynamicData;
                    FMstColumnPropertiesData colData = txt.Tag as FMstColumnPropertiesData;
                    if (CheckColumnValueWithOldValue(colData, rowData))
                    {
                        this._iTransConftrols.HLostKeyboardFocus(txt, colData, rowData, this._mstConfigData);
                    }
                }
            }
            else if (sender is ComboBoxEdit)
            {
                ComboBoxEdit cbo = sender as ComboBoxEdit;
                if (cbo != null && this._iTransConftrols != null)
                {
                    FMstDynamicData rowData = cbo.DataContext as FMstDynamicData;
                    FMstColumnPropertiesData colData = cbo.Tag as FMstColumnPropertiesData;
                    if (CheckColumnValueWithOldValue(colData, rowData))
                    {
                        // DevExpress ComboBoxEdit focus loss is forwarded with the Tag metadata
                        // only; grid-cell metadata is not looked up here.
                        this._iTransConftrols.HLostKeyboardFocus(cbo, colData, rowData, this._mstConfigData);
                    }
                }
            }
            else if (sender is LookUpEdit)
            {
                LookUpEdit cbo = sender as LookUpEdit;
                if (cbo != null && this._iTransConftrols != null)
                {
                    FMstDynamicData rowData = cbo.DataContext as FMstDynamicData;
                    FMstColumnPropertiesData colData = cbo.Tag as FMstColumnPropertiesData;
                    if (CheckColumnValueWithOldValue(colData, rowData))
                    {
                        this._iTransConftrols.HLostKeyboardFocus(cbo, colData, rowData, this._mstConfigData);
                    }
                }
            }
        }

        /// <summary>
        /// This method will call when combo box selection is done.
        /// </summary>
        /// <param name="sender">Instance of ComboBox</param>
        /// <param name="e">Instance of SelectionChangedEventArgs</param>
        public void Combo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (sender is ComboBox)
            {
                ComboBox cbo = sender as ComboBox;
                if (this._iTransConftrols != null && cbo != null)
                {
                    FMstColumnPropertiesData colData = cbo.Tag as FMstColumnPropertiesData;
                    if (colData != null)
                    {
                        // The row may be null when the DataContext is not an FMstDynamicData; it
                        // is passed on as it is.
                        this._iTransConftrols.HComboBoxSelectionChangedProcess(sender, colData, cbo.DataContext as FMstDynamicData, this._mstConfigData);
                    }
                }
            }
        }

        /// <summary>
        /// This combo_Loaded event will trigger when combobox loaded.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void combo_Loaded(object sender, RoutedEventArgs e)
        {
            if (sender is ComboBox)
            {
                ComboBox cbo = sender as ComboBox;
                if (this._iTransConftrols != null && cbo != null)
                {
                    FMstColumnPropertiesData colData = cbo.Tag as FMstColumnPropertiesData;
                    if (colData != null)
                    {
                        // Starts empty so that a null ItemsSource still leads to a freshly built
                        // list; an ItemsSource of any other type makes comboList null and skips
                        // the rest.
                        List<CommonMstData> comboList = new List<CommonMstData>();
                        // Called before the list is read, so anything the handler assigns to
                        // ItemsSource becomes the base that GetComboBoxList extends.
                        this._iTransConftrols.HComboBoxLoadedProcess(sender, colData, cbo.DataContext as FMstDynamicData, this._mstConfigData);
                        if (cbo.ItemsSource != null)
                        {
                            comboList = cbo.ItemsSource as List<CommonMstData>;
                        }
                        if (comboList != null)
                        {
                            var rowData = cbo.DataContext as FMstDynamicData;
                            comboList = GetComboBoxList(rowData, comboList, colData);
                            cbo.ItemsSource = comboList;
                            if (rowData != null)
                            {
                                // GetTValue returns the raw stored value, which is either a list
                                // for multi-select columns or a single CommonMstData.
                                object rowSelctionOBJ = rowData.GetTValue(colData.ColumnName);
                                if (rowSelctionOBJ != null)
                                {
                                    if (rowSelctionOBJ is List<CommonMstData>)
                                    {
                                        List<CommonMstData> multiValies = rowSelctionOBJ as List<CommonMstData>;
                                        // Only the row's entries with Selected set are considered;
                                        // list entries already marked stay marked, because nothing
                                        // here clears them.
                                        foreach (var rowcmd in multiValies.Where(x => x.Selected).ToList())
                                        {
                                            CommonMstData tempCmd = comboList.Where(x => x.Id.Equals(rowcmd.Id)).FirstOrDefault();
                                            if (tempCmd != null)
                                            {
                                                tempCmd.Selected = true;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        CommonMstData Pdata = rowSelctionOBJ as CommonMstData;
                                        // A null value or an Id of 0 or below leaves the ComboBox
                                        // without a selection.
                                        if (Pdata != null && Pdata.Id > 0)
                                        {
                                            List<CommonMstData> mathingList = comboList.Where(x => x.Id.Equals(Pdata.Id)).ToList();
                                            if (mathingList != null && mathingList.Count() > 0)
                                            {
                                                cbo.SelectedItem = mathingList[0];
                                            }
                                            else
                                            {
                                                // When no list entry has the Id, the row's own
                                                // object is selected.
                                                cbo.SelectedItem = Pdata;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else if (sender is ComboBoxEdit)
            {
                var comboEdit = sender as ComboBoxEdit;
                if (this._iTransConftrols != null && comboEdit != null)
                {
                    FMstColumnPropertiesData colData = comboEdit.Tag as FMstColumnPropertiesData;
                    // DevExpress editors additionally require a positive type group id, so
                    // unconfigured columns get no list at all.
                    if (colData != null && colData.MstTypeGroup.Id > 0)
                    {
                        List<CommonMstData> comboList = new List<CommonMstData>();
                        this._iTransConftrols.HComboBoxLoadedProcess(sender, colData, comboEdit.DataContext as FMstDynamicData, this._mstConfigData);
                        if (comboEdit.ItemsSource != null)
                        {
                            comboList = comboEdit.ItemsSource as List<CommonMstData>;
                        }
                        if (comboList != null)
                        {
                            var rowData = comboEdit.DataContext as FMstDynamicData;
                            comboList = GetComboBoxList(rowData, comboList, colData);
                            comboEdit.ItemsSource = comboList;
                            if (rowData != null)
                            {
                                // GetCMDTValue returns the row's value as a single CommonMstData;
                                // multi-select values are handled only for the plain ComboBox.
                                CommonMstData Pdata = rowData.GetCMDTValue(colData.ColumnName);
                                if (Pdata.Id > 0)
                                {
                                    List<CommonMstData> mathingList = comboList.Where(x => x.Id.Equals(Pdata.Id)).ToList();
                                    if (mathingList != null && mathingList.Count() > 0)
                                    {
                                        comboEdit.SelectedItem = mathingList[0];
                                    }
                                    else
                                    {
                                        // A value missing from the list is selected as the row's
                                        // own object.
                                        comboEdit.SelectedItem = Pdata;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else if (sender is LookUpEdit)
            {
                LookUpEdit comboEdit = sender as LookUpEdit;
                if (this._iTransConftrols != null && comboEdit != null)
                {
                    FMstColumnPropertiesData colData = comboEdit.Tag as FMstColumnPropertiesData;
                    // LookUpEdit follows the ComboBoxEdit path: the handler runs first, then the
                    // list is completed, then the row value is selected by Id.
                    if (colData != null && colData.MstTypeGroup.Id > 0)
                    {
                        List<CommonMstData> comboList = new List<CommonMstData>();
                        this._iTransConftrols.HComboBoxLoadedProcess(sender, colData, comboEdit.DataContext as FMstDynamicData, this._mstConfigData);
                        if (comboEdit.ItemsSource != null)
                        {
                            comboList = comboEdit.ItemsSource as List<CommonMstData>;
                        }
                        if (comboList != null)
                        {
                            var rowData = comboEdit.DataContext as FMstDynamicData;
                            comboList = GetComboBoxList(rowData, comboList, colData);
                            comboEdit.ItemsSource = comboList;
                            if (rowData != null)
                            {
                                CommonMstData Pdata = rowData.GetCMDTValue(colData.ColumnName);
                                if (Pdata.Id > 0)
                                {
                                    List<CommonMstData> mathingList = comboList.Where(x => x.Id.Equals(Pdata.Id)).ToList();
                                    if (mathingList != null && mathingList.Count() > 0)
                                    {
                                        comboEdit.SelectedItem = mathingList[0];
                                    }
                                    else
                                    {
                                        comboEdit.SelectedItem = Pdata;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Merges the freshly built master list into comboList, adding only entries whose Id is not
        /// already present, then reconciles the row's value. If a list entry has its Id, that entry
        /// is stored back in the row; otherwise a value with a positive Id is appended. With no
        /// row, comboList is returned unchanged. Example: comboList holds Ids 3 and 5, GetComboList
        /// yields 3, 5 and 8, and the row holds 9, so the result is 3, 5, 8, 9.
        /// </summary>
        private List<CommonMstData> GetComboBoxList(FMstDynamicData rowData,
            List<CommonMstData> comboList, FMstColumnPropertiesData columnData)
        {
            if (rowData != null)
            {
                // An empty list is replaced by a new one from GetComboList; a non-empty list is
                // extended in place, so the caller's ItemsSource object itself grows.
                if (comboList.Count == 0)
                {
                    comboList = GetComboList(rowData, columnData);
                }
                else
                {
                    //It checks any extra text has saved to db before add to the list
                    List<CommonMstData> cmdList = GetComboList(rowData, columnData);
                    for (int i = 0; i < cmdList.Count; i++)
                    {
                        // Each added entry joins comboList, so a duplicate Id inside cmdList is
                        // also added only once.
                        List<CommonMstData> mathingList = comboList.Where(x => x.Id.Equals(cmdList[i].Id)).ToList();
                        if (mathingList != null && mathingList.Count == 0)
                        {
                            comboList.Add(cmdList[i]);
                        }
                    }
                }
                CommonMstData Pdata = rowData.GetCMDTValue(columnData.ColumnName);
                // GetCMDTValue must return a non-null value here, because its Id is read directly.
                List<CommonMstData> mathingList1 = comboList.Where(x => x.Id.Equals(Pdata.Id)).ToList();
                if (mathingList1 != null && mathingList1.Count() > 0)
                {
                    // The row now holds the list's instance, so the row and the editor refer to
                    // the same object.
                    rowData.WithoutOldTValueAssignKeyValue(columnData.ColumnName, mathingList1[0]);
                }
                else if (mathingList1 != null && mathingList1.Count() == 0 && Pdata.Id > 0)
                {
                    comboList.Add(Pdata);
                }
            }
            return comboList;
        }

        /// <summary>
        /// Picks the source by the column's data type name from FDataTypeNames.Meant. Any type not
        /// listed, or a type group id of 0 or less, gives an empty list.
        /// </summary>
        private List<CommonMstData> GetComboList(FMstDynamicData rowData, FMstColumnPropertiesData columnData)
        {
            List<CommonMstData> comboList = new List<CommonMstData>();
            if (columnData.MstTypeGroup.Id > 0)
            {
                switch (CalroVio.Enums.FDataTypeNames.Meant(columnData.DataType))
                {
                    case "LookUpCombo":
                    // Plain and lookup combos share the same master lookup by type group and group
                    // value.
                    case "Combo":
                        {
                            comboList = new GetMstListHelper().GetComboBoxesListForMst(columnData.MstTypeGroup.Id,
                                columnData.GroupValue, columnData.MstTypeGroup.Id);
                            break;
                        }
                    case "ComboCheckBox":
                        {
                            // ComboCheckBox lists always start with an entry with Id 1 named All.
                            // The rest comes from the group masters when ShowGroups is set,
                            // otherwise from the ordinary master lookup.
                            if (columnData.ShowGroups)
                            {
                                CommonMstData allCMD = new CommonMstData(1, "All");
                                comboList.Add(allCMD);
                                comboList.AddRange(new GetMstListHelper().GetGroupMastersByTypeIds(columnData.GroupValue, columnData.MstTypeGroup.Id));
                            }
                            else
                            {
                                CommonMstData allCMD = new CommonMstData(1, "All");
                                comboList.Add(allCMD);
                                comboList.AddRange(new GetMstListHelper().GetComboBoxesListForMst(columnData.MstTypeGroup.Id,
                                    columnData.GroupValue, columnData.MstTypeGroup.Id));
                            }
                            break;
                        }
                    case "ComboGroup":
                        {
                            // ComboGroup lists contain only the group masters for the group value
                            // and type group.
                            comboList = new GetMstListHelper().GetGroupMastersByTypeIds(columnData.GroupValue, columnData.MstTypeGroup.Id);
                            break;
                        }
                    case "ComboWithGroup":
                        {
                            // ComboWithGroup ignores GroupValue and fetches masters together with
                            // groups by the type group id alone.
                            comboList = new GetMstListHelper().GetAllCommonMstDataWithGroupsByTypeId(columnData.MstTypeGroup.Id);
                            break;
                        }
                }
            }
            return comboList;
        }

        /// <summary>
        /// Returns false only when the stored value has a non-null TValue equal to OldTValue.
        /// Missing metadata, row or value, and a null TValue all count as changed. A null TValue is
        /// also replaced by FIMstDevExpHelper's default before returning true, so this check can
        /// modify the row.
        /// </summary>
        public bool CheckColumnValueWithOldValue(FMstColumnPropertiesData colData, FMstDynamicData rowData)
        {
            if (colData != null && rowData != null)
            {
                FMstValuesData mstVal = rowData.GetValue(colData.ColumnName);
                if (mstVal != null)
                {
                    if (mstVal.TValue != null)
                    {
                        // Equals is the runtime type's own, so boxed numbers compare by value and
                        // type: an int 5 and a decimal 5 are unequal and therefore count as
                        // changed.
                        if (mstVal.TValue.Equals(mstVal.OldTValue))
                        {
                            return false;
                        }
                        else return true;
                    }
                    else
                    {
                        // The default is written into the row as a side effect, so the handler
                        // called next sees a filled value instead of null.
                        mstVal.TValue = new FIMstDevExpHelper().SetDefaultValue(mstVal);
                    }
                }
                return true;
            }
            return true;
        }

        /// <summary>
        /// This txt_PreviewKeyDown event gets triggered when key down happened on textbox
        /// </summary>
        /// <param name="sender">instance of textbox</param>
        /// <param name="e">instance of KeyEventArgs</param>
        public void txt_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (sender is TextBox)
                {
                    TextBox txt = sender as TextBox;
                    if (txt != null && txt.Tag != null && this._iTransConftrols != null)
                    {
                        var rowData = txt.DataContext as FMstDynamicData;
                        // The Tag is passed through a safe cast, so a Tag of another type reaches
                        // the handler as null metadata.
                        this._iTransConftrols.HTextBoxPreviewKeyDown(txt, txt.Tag as FMstColumnPropertiesData, rowData, e, this._mstConfigData);
                    }
                }
                else if (sender is ComboBox)
                {
                    ComboBox cbo = sender as ComboBox;
                    if (cbo != null && cbo.Tag != null && this._iTransConftrols != null)
                    {
                        var rowData = cbo.DataContext as FMstDynamicData;
                        this._iTransConftrols.HTextBoxPreviewKeyDown(cbo, cbo.Tag as FMstColumnPropertiesData, rowData, e, this._mstConfigData);
                    }
                }
                else if (sender is TextEdit)
                {
                    TextEdit txt = sender as TextEdit;
                    if (txt != null && txt.Tag != null && this._iTransConftrols != null)
                    {
                        var rowData = txt.DataContext as FMstDynamicData;
                        this._iTransConftrols.HTextBoxPreviewKeyDown(txt, txt.Tag as FMstColumnPropertiesData, rowData, e, this._mstConfigData);
                    }
                }
                else if (sender is GridControl)
                {
                    GridControl gridControl = sender as GridControl;
                    if (gridControl != null && gridControl.CurrentColumn != null && gridControl.CurrentColumn.Tag != null
                        && this._iTransConftrols != null)
                    {
                        // The grid's current item is the row; it is null when the current item is
                        // not an FMstDynamicData.
                        var rowData = gridControl.CurrentItem as FMstDynamicData;
                        this._iTransConftrols.HTextBoxPreviewKeyDown(gridControl, gridControl.CurrentColumn.Tag as FMstColumnPropertiesData, rowData, e, this._mstConfigData);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// This txt_KeyDown event gets triggered when key down happened on textbox
        /// </summary>
        /// <param name="sender">instance of textbox</param>
        /// <param name="e">instance of KeyEventArgs</param>
        public void txt_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Enter is handled here; KeyDownEventsHelper moves focus to the next element, and
            // any other key is left alone.
            if (e.Key.Equals(Key.Return))
            {
                new KeyDownEventsHelper().MoveToNextUIElement(e);
            }
        }

        /// <summary>
        /// This btn_Click event gets triggered when comtrol get mouse clicked
        /// </summary>
        /// <param name="sender">instance of button</param>
        /// <param name="e">instance of RoutedEventArgs e</param>
        public void btn_Click(object sender, RoutedEventArgs e)
        {
            if (sender is Button)
            {
                Button btn = sender as Button;
                if (btn != null && this._iTransConftrols != null)
                {
                    var rowData = btn.DataContext as FMstDynamicData;
                    if (rowData == null)
                    {
                        // The fallback lets buttons inside DevExpress grid cells, whose
                        // DataContext wraps the row, still pass the real row.
                        rowData = new FIMstDevExpHelper().GetDevExpRowDataInButtonClick(btn.DataContext);
                    }
                    this._iTransConftrols.HButtonProcess(sender, btn.Tag as FMstColumnPropertiesData, rowData, this._mstConfigData);
                }
            }
            else if (sender is DevExpress.Xpf.Core.SimpleButton)
            {
                Button btn = sender as Button;
                if (btn != null && this._iTransConftrols != null)
                {
                    var rowData = btn.DataContext as FMstDynamicData;
                    if (rowData == null)
                    {
                        rowData = new FIMstDevExpHelper().GetDevExpRowDataInButtonClick(btn.DataContext);
                    }
                    this._iTransConftrols.HButtonProcess(sender, btn.Tag as FMstColumnPropertiesData, rowData, this._mstConfigData);
                }
            }
            else
            {
                // Any other sender is treated as a ButtonEdit; a sender that is not one makes the
                // click a no-op. Its DataContext is used without the fallback row lookup.
                ButtonEdit btn = sender as ButtonEdit;
                if (btn != null && this._iTransConftrols != null)
                {
                    var rowData = btn.DataContext as FMstDynamicData;
                    this._iTransConftrols.HButtonProcess(sender, btn.Tag as FMstColumnPropertiesData, rowData, this._mstConfigData);
                }
            }
        }

        /// <summary>
        /// On release of Back, adds search results for the editor's AutoSearchText to the shared
        /// ObservableCollection for the column. That collection is taken from
        /// MstDataTableViewModel.ComboItemsList and only when the Tag is that view model. Entries
        /// missing by Id are added as new CommonMstData with both Id and MstId set to the source
        /// Id.
        /// </summary>
        public void BodyCustomComboPreviewKeyUP(object sender, KeyEventArgs e)
        {
            try
            {
                ComboBoxEdit combo = sender as ComboBoxEdit;
                if (combo != null)
                {
                    // The Tag holds either metadata or the view model. In the view-model case the
                    // metadata comes from the grid cell's column through GetColData.
                    FMstColumnPropertiesData colData = null;
                    if (combo.Tag != null && combo.Tag is FMstColumnPropertiesData)
                    {
                        colData = combo.Tag as FMstColumnPropertiesData;
                    }
                    if (colData == null)
                    {
                        colData = this.GetColData(combo);
                    }
                    switch (e.Key)
                    {
                        case Key.Back:
                            {
                                ObservableCollection<CommonMstData> comboList = null;
                                if (combo.Tag != null && combo.Tag is MstDataTableViewModel)
                                {
                                    var mstDataTable = combo.Tag as MstDataTableViewModel;
                                    // The shared collection is used only if the dictionary already
                                    // has a non-empty entry under the column name. A null colData
                                    // makes ContainsKey's argument throw, and the empty catch ends
                                    // the handler.
                                    if (mstDataTable != null && mstDataTable.ComboItemsList != null
                                        && mstDataTable.ComboItemsList.Count > 0 && mstDataTable.ComboItemsList.ContainsKey(colData.ColumnName))
                                    {
                                        comboList = mstDataTable.ComboItemsList[colData.ColumnName];
                                    }
                                }
                                // The search runs even when there is no shared list, but its
                                // results are then discarded.
                                foreach (CommonMstData rowdata in new FMstComboBoxEvents().GetComboboxListByTypeId(colData, combo.AutoSearchText))
                                {
                                    // An empty shared collection is never filled, because
                                    // additions happen only when it already has items.
                                    if (comboList != null && comboList.Count > 0)
                                    {
                                        List<CommonMstData> mathingList = comboList.Where(x => x.Id.Equals(rowdata.Id)).ToList();
                                        if (mathingList != null && mathingList.Count == 0)
                                        {
                                            comboList.Add(new CommonMstData() { Id = rowdata.Id, MstId = rowdata.Id, Name = rowdata.Name });
                                        }
                                    }
                                }
                                break;
                            }
                        case Key.Return:
                            {
                                string textTyped = string.Empty;
                                int indexCount = combo.SelectedIndex;
                                break;
                            }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Uses the same search-text rules as DevExpCustomComboPreviewTextInput (empty box, caret
        /// inside, caret at end). Instead of replacing ItemsSource and rewriting the text, it only
        /// appends new matches to the shared collection. e.Handled is never set, so the editor
        /// inserts the character itself.
        /// </summary>
        public void BodyCustomComboPreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            try
            {
                ComboBoxEdit combo = sender as ComboBoxEdit;
                if (combo != null)
                {
                    FMstColumnPropertiesData colData = null;
                    if (combo.Tag != null && combo.Tag is FMstColumnPropertiesData)
                    {
                        colData = combo.Tag as FMstColumnPropertiesData;
                    }
                    if (colData == null)
                    {
                        colData = this.GetColData(combo);
                    }
                    // Enter is skipped so that confirming a value does not add search results.
                    if (e.Text != "\r")
                    {
                        ObservableCollection<CommonMstData> comboList = null;
                        if (combo.Tag != null && combo.Tag is MstDataTableViewModel)
                        {
                            var mstDataTable = combo.Tag as MstDataTableViewModel;
                            if (mstDataTable != null && mstDataTable.ComboItemsList != null
                                && mstDataTable.ComboItemsList.Count > 0 && mstDataTable.ComboItemsList.ContainsKey(colData.ColumnName))
                            {
                                comboList = mstDataTable.ComboItemsList[colData.ColumnName];
                            }
                        }
                        string textTyped = string.Empty;
                        textTyped += e.Text;
                        TextBox textBox = DataGridHelper.GetVisualChild<TextBox>(combo);
                        if (textBox != null && !string.IsNullOrEmpty(e.Text))
                        {
                            string text = textBox.Text;
                            string s = textTyped.Remove(textTyped.Length - 1).ToString();
                            int selstart = textBox.SelectionStart;
                            // As in the other text-input handler, with single-character input this
                            // means the box is empty and the search uses the typed text alone.
                            if (s == text)
                            {
                                foreach (CommonMstData rowdata in new FMstComboBoxEvents().GetComboboxListByTypeId(colData, textTyped))
                                {
                                    if (comboList != null && comboList.Count > 0)
                                    {
                                        List<CommonMstData> mathingList = comboList.Where(x => x.Id.Equals(rowdata.Id)).ToList();
                                        if (mathingList != null && mathingList.Count == 0)
                                        {
                                            comboList.Add(new CommonMstData() { Id = rowdata.Id, MstId = rowdata.Id, Name = rowdata.Name });
                                        }
                                    }
                                }
                            }
                            else
                            {
                                textTyped = string.Empty;
                                if (selstart < text.Length)
                                {
                                    // Caret inside the text: the part from the caret on is dropped
                                    // before appending the input. Example: Kart with the caret at
                                    // 2 plus x searches Kax.
                                    string text1 = text.Remove(selstart);
                                    foreach (CommonMstData rowdata in new FMstComboBoxEvents().GetComboboxListByTypeId(colData, text1 + e.Text))
                                    {
                                        if (comboList != null && comboList.Count > 0)
                                        {
                                            List<CommonMstData> mathingList = comboList.Where(x => x.Id.Equals(rowdata.Id)).ToList();
                                            if (mathingList != null && mathingList.Count == 0)
                                            {
                                                comboList.Add(new CommonMstData() { Id = rowdata.Id, MstId = rowdata.Id, Name = rowdata.Name });
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // Caret at the end: the whole text plus the input is searched.
                                    foreach (CommonMstData rowdata in new FMstComboBoxEvents().GetComboboxListByTypeId(colData, text + e.Text))
                                    {
                                        if (comboList != null && comboList.Count > 0)
                                        {
                                            List<CommonMstData> mathingList = comboList.Where(x => x.Id.Equals(rowdata.Id)).ToList();
                                            if (mathingList != null && mathingList.Count == 0)
                                            {
                                                comboList.Add(new CommonMstData() { Id = rowdata.Id, MstId = rowdata.Id, Name = rowdata.Name });
                                            }
                                        }
                                    }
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
        /// On Back press, searches the shared collection's source with the text that will remain
        /// and appends new matches by Id. With a selection, the text before the selection start is
        /// used, or an empty text when the selection starts at 0. Without a selection the full
        /// current text is searched. The key is not marked handled, so the editor still deletes.
        /// </summary>
        public void BodyCustomComboPreviewKeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (Convert.ToInt32(e.Key).Equals(Convert.ToInt32(Key.Back)))
                {
                    ComboBoxEdit combo = sender as ComboBoxEdit;
                    if (combo != null)
                    {
                        FMstColumnPropertiesData colData = null;
                        if (combo.Tag != null && combo.Tag is FMstColumnPropertiesData)
                        {
                            colData = combo.Tag as FMstColumnPropertiesData;
                        }
                        if (colData == null)
                        {
                            colData = this.GetColData(combo);
                        }
                        // Without resolvable metadata nothing is searched, since both the search
                        // and the dictionary key need it.
                        if (colData != null)
                        {
                            TextBox textBox = DataGridHelper.GetVisualChild<TextBox>(combo);
                            string text = textBox.Text;
                            int selstart = textBox.SelectionStart;
                            if (textBox != null)
                            {
                                if (!string.IsNullOrEmpty(textBox.SelectedText))
                                {
                                    if (selstart > 0)
                                    {
                                        text = text.Remove(selstart).ToString();
                                    }
                                    else
                                    {
                                        text = string.Empty;
                                    }
                                }
                                ObservableCollection<CommonMstData> comboList = null;
                                if (combo.Tag != null && combo.Tag is MstDataTableViewModel)
                                {
                                    var mstDataTable = combo.Tag as MstDataTableViewModel;
                                    if (mstDataTable != null && mstDataTable.ComboItemsList != null
                                        && mstDataTable.ComboItemsList.Count > 0 && mstDataTable.ComboItemsList.ContainsKey(colData.ColumnName))
                                    {
                                        comboList = mstDataTable.ComboItemsList[colData.ColumnName];
                                    }
                                }
                                // Results are added only to a shared collection that already has
                                // items, matching the key-up and text-input handlers.
                                foreach (CommonMstData rowdata in new FMstComboBoxEvents().GetComboboxListByTypeId(colData, text))
                                {
                                    if (comboList != null && comboList.Count > 0)
                                    {
                                        List<CommonMstData> mathingList = comboList.Where(x => x.Id.Equals(rowdata.Id)).ToList();
                                        if (mathingList != null && mathingList.Count == 0)
                                        {
                                            comboList.Add(new CommonMstData() { Id = rowdata.Id, MstId = rowdata.Id, Name = rowdata.Name });
                                        }
                                    }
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
        /// Maps a key to the character it would type: Enter to \r, Space to a space, top-row and
        /// numpad digits to digits, and letters with their case set by Caps Lock XOR Shift. Shift
        /// with a digit still gives the digit, and every other key gives an empty string. Example:
        /// Key.D7 gives 7 because D7 minus D0 is 7, and Key.C with Shift and no Caps Lock gives C.
        /// </summary>
        private static string GetKeyText(Key key)
        {
            if (key == Key.Return) return "\r";
            if (key == Key.Space) return " ";
            // The arithmetic relies on D0 to D9 and NumPad0 to NumPad9 being consecutive values of
            // the Key enumeration.
            if (key >= Key.D0 && key <= Key.D9) return ((char)('0' + (key - Key.D0))).ToString();
            if (key >= Key.NumPad0 && key <= Key.NumPad9) return ((char)('0' + (key - Key.NumPad0))).ToString();
            if (key >= Key.A && key <= Key.Z)
            {
                // XOR makes Shift invert the Caps Lock state: Caps Lock on with Shift held gives
                // lower case.
                bool upper = Keyboard.IsKeyToggled(Key.CapsLock) ^ ((Keyboard.Modifiers & ModifierKeys.Shift) != 0);
                return ((char)((upper ? 'A' : 'a') + (key - Key.A))).ToString();
            }
            return string.Empty;
        }

        /// <summary>
        /// Returns the grid column's Tag as metadata when the editor sits in a grid cell. Otherwise
        /// it returns null, including when the column's Tag is of another type.
        /// </summary>
        private FMstColumnPropertiesData GetColData(ComboBoxEdit cb)
        {
            if (cb.DataContext != null)
            {
                var gridCell = cb.DataContext as EditGridCellData;
                if (gridCell != null && gridCell.Column != null && gridCell.Column.Tag != null)
                {
                    return gridCell.Column.Tag as FMstColumnPropertiesData;
                }
            }
            return null;
        }
    }
}
