/*
 * Builds a data-bound, type-ahead combo box, with an optional caption label, for one configured
 * column, and keeps its suggestion list in step with what the user types. GetCustomComboProcess
 * creates the control from the column settings and writes the effective style values back into
 * those settings. It also registers a values entry in the shared header dictionary and stores the
 * settings in the combo's Tag. The text and key handlers later read that Tag and rebuild the
 * search text from the inner TextBox and its caret. They then call GetMstListByName, which builds
 * a parent-group or type-group query; the results replace ItemsSource, the first match is selected
 * and the dropdown is opened.
 */
using DevExpress.Xpf.Grid;
using TellaDex.Helpers;
using ZenviRex.Controls;
using ZenviRex.MastersData;
using ZenviRex.Rules;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using TextBox = System.Windows.Controls.TextBox;

namespace ZenviRex.Helpers
{
    public class ComboWithGroupsHelper
    {
        #region " PUBLIC VARS "
        /// <summary>
        /// Settings passed, together with the header controls, to every FIMstControlEvents instance
        /// this class creates for event handling.
        /// </summary>
        private MastersData.FMstFeaturesData _mstconfigData;
        private IFBodyControls _ifBodyControls;
        private IFHeaderControls _ifheaderControls;
        public LandevelMstDesignerHelper _fdh;
        #endregion

        #region " CONSTRUCTORS "
        /// <summary>
        /// The constructor only stores its arguments; nothing is queried or built until
        /// GetCustomComboProcess runs.
        /// </summary>
        public ComboWithGroupsHelper(IFHeaderControls ifheaderControls, IFBodyControls ifBodyControls,
            MastersData.FMstFeaturesData configData)
        {
            this._ifheaderControls = ifheaderControls;
            this._ifBodyControls= ifBodyControls;
            this._mstconfigData = configData;
        }
        #endregion

        #region " PUBLIC METHODS "
        /// <summary>
        /// Appends the optional label and then the combo to sp, in that order, so the label sits
        /// before the control in the panel. The method changes data: afterwards data holds the
        /// effective width, font size, family and weight, data.Element points at the new combo, and
        /// cbx.Tag points back at data.
        /// </summary>
        public void GetCustomComboProcess(FMstColumnPropertiesData data, StackPanel sp, Dictionary<string, FMstValuesData> headerDict, bool isDevExpDesign)
        {
            var label = this.GetCustomLabel(data);
            if (label != null)
            {
                sp.Children.Add(label);
            }

            FCustomComboBox cbx = new FCustomComboBox();

            // Zero or negative sizes fall back to the control's own defaults rather than being
            // applied.
            cbx.Width = data.Width > 0 ? data.Width : cbx.Width;
            cbx.Height = data.Height > 0 ? data.Height : cbx.Height;
            cbx.FontSize = data.FontSize > 0 ? data.FontSize : cbx.FontSize;
            // Writes the effective size back as an int, truncating any fraction, so data never
            // keeps a zero font size after this call.
            data.FontSize = Convert.ToInt32(cbx.FontSize);

            if (!string.IsNullOrEmpty(data.FontFamily))
            {
                cbx.FontFamily = new FontFamily(data.FontFamily);
            }
            data.FontFamily = Convert.ToString(cbx.FontFamily);


            // A zero width is replaced by the combo's default width, so data always carries a
            // usable width afterwards.
            if (data.Width == 0)
            {
                data.Width = cbx.Width;
            }

            if (!string.IsNullOrEmpty(data.FontWeight))
            {
                // Only the three names below change the weight; any other string leaves the
                // default, and the weight actually in effect is written back into data.
                switch (data.FontWeight)
                {
                    case "Bold":
                        cbx.FontWeight = FontWeights.Bold;
                        break;

                    case "ExtraBold":
                        cbx.FontWeight = FontWeights.ExtraBold;
                        break;

                    case "Normal":
                        cbx.FontWeight = FontWeights.Normal;
                        break;
                }
            }
            data.FontWeight = Convert.ToString(cbx.FontWeight);

            if (!string.IsNullOrEmpty(data.Foreground))
            {
                // The colour string goes through WPF's BrushConverter, so names and hex forms it
                // accepts are valid; anything that converts to a non-solid brush ends up as null.
                cbx.Foreground = new BrushConverter().ConvertFromString(data.Foreground) as SolidColorBrush;
            }
            if (!string.IsNullOrEmpty(data.Background))
            {
                cbx.Background = new BrushConverter().ConvertFromString(data.Background) as SolidColorBrush;
            }

            cbx.IsEnabled = data.IsReadOnly ? false : true;

            if (!string.IsNullOrEmpty(data.ToolTip))
            {
                cbx.ToolTip = data.ToolTip;
            }


            // The selection binds to BindingMember when it is given and otherwise to a property
            // named after the column, two-way and updated at once.
            string bindingField = data.ColumnName;
            if (!string.IsNullOrEmpty(data.BindingMember))
            {
                bindingField = data.BindingMember;
            }
            var binding = new Binding(bindingField);
            binding.Mode = BindingMode.TwoWay;
            binding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;

            // Without an explicit DisplayMemberPath the items show their Name; the key-up handler
            // uses the same rule when it restores text after Enter.
            if (!string.IsNullOrEmpty(data.DisplayMemberPath))
            {
                cbx.DisplayMemberPath = data.DisplayMemberPath;
            }
            else
            {
                cbx.DisplayMemberPath = "Name";
            }

            cbx.SetBinding(ComboBox.SelectedItemProperty, binding);


            List<CommonMstData> commonMstData = new List<CommonMstData>();
            // Element is set before the values helper runs, so data already references the new
            // combo when it is passed in.
            data.Element = cbx;
            var fMstValuesData = new FIMstDevExpHelper().GetFTValuesData(data, cbx, this._ifheaderControls);

            // A CommonMst with a positive Id becomes the initial value; otherwise the entry starts
            // with an empty CommonMstData rather than null.
            if ((data.CommonMst != null) && data.CommonMst.Id > 0)
            {
                List<CommonMstData> existsingList = commonMstData.Where(x => x.Id.Equals(data.CommonMst.Id)).ToList();
                if ((existsingList != null) && existsingList.Count > 0)
                {
                    fMstValuesData.TValue = existsingList[0];
                }
                else
                {
                    commonMstData.Add(data.CommonMst);
                    fMstValuesData.TValue = data.CommonMst;
                }
            }
            else
            {
                fMstValuesData.TValue = new CommonMstData();
            }

            // The first registration for a column name wins; a later combo with the same
            // ColumnName is not added to headerDict.
            if (!headerDict.ContainsKey(data.ColumnName))
            {
                headerDict.Add(data.ColumnName, fMstValuesData);
            }


            cbx.PreviewTextInput += this.CustomCombo_PreviewTextInput;
            // The shared Enter-key handler is attached only when Enter is not disabled for this
            // column; the loaded and focus-loss handlers are always attached.
            if (!data.DisableEnterKey)
            {
                cbx.KeyDown += new FIMstControlEvents(this._ifheaderControls, this._mstconfigData).txt_KeyDown;
            }
            cbx.Loaded += new FIMstControlEvents(this._ifheaderControls, this._mstconfigData).dgtc_CustomComboLoadedEvent;
            cbx.LostKeyboardFocus += new FIMstControlEvents(this._ifheaderControls, this._mstconfigData).dgtc_LostKeyboardFocusEvent;
            cbx.PreviewKeyDown += this.CustomCombo_PreviewKeyDown;
            cbx.PreviewKeyUp += this.Customcombo_PreviewKeyUp;
            // The handlers below read this Tag to get the column settings, so it must hold the
            // FMstColumnPropertiesData.
            cbx.Tag = data;

            sp.Children.Add(cbx);
        }

        /// <summary>
        /// Returns null when the column asks for no label, so the caller adds nothing; required
        /// columns get an extra CustomRun appended to the label's inlines.
        /// </summary>
        private FCustomLabel GetCustomLabel(FMstColumnPropertiesData data)
        {
            if (data.DoestRequiredLable)
            {
                return null;
            }

            FCustomLabel lbl = new FCustomLabel(data);


            if (data.IsRequired)
            {
                CustomRun run = new CustomRun();
                lbl.Inlines.Add(run);
            }


            return lbl;
        }
        #endregion

        #region " PRIVATE METHODS "
        private void CustomCombo_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            CustomComboPreviewTextInput(sender, e);
        }

        /// <summary>
        /// Drives type-ahead. Instead of letting the keystroke go into the text box, it builds the
        /// search text itself from the typed character and the caret position, re-queries the list
        /// and rewrites the text and selection. Enter is skipped here because the key-up handler
        /// deals with it. Any exception is swallowed and the keystroke then proceeds normally.
        /// </summary>
        private void CustomComboPreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            try
            {
                ComboBox cbx = sender as ComboBox;
                if (cbx != null)
                {
                    // Falls back to empty settings when Tag does not hold column settings.
                    FMstColumnPropertiesData columnPropData = new FMstColumnPropertiesData();
                    if ((cbx.Tag != null) && (cbx.Tag is FMstColumnPropertiesData))
                    {
                        columnPropData = cbx.Tag as FMstColumnPropertiesData;
                    }

                    if (e.Text != "\r")
                    {
                        bool executeSelectAllFlag = false;
                        string text = string.Empty;
                        text += e.Text;
                        TextBox txt = DataGridHelper.GetVisualChild<TextBox>(cbx);
                        if ((txt != null) && (!string.IsNullOrEmpty(e.Text)))
                        {
                            string fullText = txt.Text;
                            // text holds only the typed input, so for a single character strText
                            // is the input minus that character. The first branch therefore runs
                            // when the box is still empty.
                            string strText = text.Remove(text.Length - 1).ToString();
                            int startSelection = txt.SelectionStart;
                            if (strText == fullText)
                            {
                                // Empty-box case, e.g. typing "d": the list is searched for "d",
                                // the first match is selected, and selection and caret are placed
                                // after the first character.
                                List<CommonMstData> mstCommonData = GetComboboxListByTypeId(columnPropData, text);
                                cbx.ItemsSource = mstCommonData;
                                if (cbx.HasItems)
                                {
                                    cbx.SelectedIndex = 0;
                                    // With advanced filtering the box keeps exactly what was
                                    // typed; otherwise it shows the selected item's text.
                                    if (LoginUserOptions.AdvMasterFiltering)
                                    {
                                        txt.Text = text.Trim();
                                    }
                                    else
                                    {
                                        txt.Text = cbx.Text.Trim();
                                    }
                                    txt.SelectAll();
                                    txt.Select(1, txt.Text.Length);
                                    txt.SelectionStart = startSelection + 1;
                                    e.Handled = true;
                                    executeSelectAllFlag = true;
                                }
                            }
                            else
                            {
                                // Non-empty box: the search text depends on whether the caret is
                                // inside the text or at its end.
                                text = string.Empty;
                                if (startSelection < fullText.Length)
                                {
                                    // Caret inside the text: everything after the caret is
                                    // discarded. For example "Delhi" with the caret at 2 and "x"
                                    // typed gives the search "Dex".
                                    string addtextTo = fullText.Remove(startSelection);
                                    List<CommonMstData> mstCommonData = GetComboboxListByTypeId(columnPropData, addtextTo + e.Text);
                                    cbx.ItemsSource = mstCommonData;
                                    if (cbx.HasItems)
                                    {
                                        cbx.SelectedIndex = 0;
                                        if (LoginUserOptions.AdvMasterFiltering)
                                        {
                                            txt.Text = addtextTo + e.Text.Trim();
                                        }
                                        else
                                        {
                                            txt.Text = cbx.Text.Trim();
                                        }
                                        txt.SelectAll();
                                        txt.Select(startSelection + 1, txt.Text.Length);
                                        txt.SelectionStart = startSelection + 1;
                                        e.Handled = true;
                                        // The select-all step at the end runs only when the search
                                        // is a single character, i.e. the caret was at the start.
                                        if ((addtextTo + e.Text).Length == 1)
                                        {
                                            executeSelectAllFlag = true;
                                        }
                                    }
                                    else if (startSelection + 1 == fullText.Length)
                                    {
                                        string txtToBeAppend = fullText[fullText.Length - 1].ToString();
                                        if (e.Text != txtToBeAppend)
                                        {
                                            if (LoginUserOptions.AdvMasterFiltering)
                                            {
                                                txt.Text = addtextTo + e.Text;
                                            }
                                            else
                                            {
                                                txt.Text = cbx.Text.Trim();
                                            }
                                            txt.SelectionStart = startSelection + 1;
                                            e.Handled = true;
                                        }
                                    }
                                    else
                                    {
                                        // No match with the caret further left: fullText up to and
                                        // including the character after the caret; its last
                                        // character is compared with the input, as in the branch
                                        // above.
                                        string txtToBeAppend = fullText.Remove(startSelection + 1);
                                        if (txtToBeAppend[txtToBeAppend.Length - 1].ToString() != e.Text)
                                        {
                                            if (LoginUserOptions.AdvMasterFiltering)
                                            {
                                                txt.Text = addtextTo + e.Text;
                                            }
                                            else
                                            {
                                                txt.Text = cbx.Text.Trim();
                                            }
                                            txt.SelectionStart = startSelection + 1;
                                            e.Handled = true;
                                        }
                                    }
                                }
                                else
                                {
                                    // Caret at the end: the typed character is appended to the
                                    // full text for the search.
                                    List<CommonMstData> mstCommonData = GetComboboxListByTypeId(columnPropData, fullText + e.Text);
                                    cbx.ItemsSource = mstCommonData;
                                    if (cbx.HasItems)
                                    {
                                        // Resetting to -1 first makes the move to index 0 a real
                                        // selection change even when the first item was already
                                        // selected.
                                        cbx.SelectedIndex = -1;
                                        cbx.SelectedIndex = 0;
                                        if (LoginUserOptions.AdvMasterFiltering)
                                        {
                                            txt.Text = fullText + e.Text.Trim();
                                        }
                                        else
                                        {
                                            txt.Text = cbx.Text.Trim();
                                        }
                                        txt.SelectAll();
                                        txt.Select(startSelection + 1, txt.Text.Length);
                                        txt.SelectionStart = startSelection + 1;
                                        e.Handled = true;
                                    }
                                    else
                                    {
                                        // Even with no matches the keystroke is consumed, and the
                                        // text and caret are set by hand.
                                        if (LoginUserOptions.AdvMasterFiltering)
                                        {
                                            txt.Text = fullText + e.Text.Trim();
                                        }
                                        else
                                        {
                                            txt.Text = cbx.Text.Trim();
                                        }
                                        txt.SelectionStart = startSelection + 1;
                                        e.Handled = true;
                                    }
                                }
                            }
                            // The dropdown is opened after every processed keystroke, whether or
                            // not anything matched.
                            cbx.IsDropDownOpen = true;
                            if (executeSelectAllFlag == true)
                            {
                                // Leaves the first character unselected, highlights the rest and
                                // puts the caret at 1.
                                txt.Select(1, txt.Text.Length);
                                txt.SelectionStart = 1;
                                executeSelectAllFlag = false;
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
        /// Runs the shared preview-key handler first, then the local Backspace handling, on every
        /// preview key-down.
        /// </summary>
        private void CustomCombo_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            new FIMstControlEvents(this._ifheaderControls, this._mstconfigData).txt_PreviewKeyDown(sender, e);
            CustomComboPreviewKeyDown(sender, e);
        }

        /// <summary>
        /// Handles Backspace only: it computes the text as it will be after the deletion,
        /// re-queries the list for that text and applies the result itself, marking the key
        /// handled.
        /// </summary>
        private void CustomComboPreviewKeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (Convert.ToInt32(e.Key).Equals((int)Key.Back)) //Backspace
                {
                    ComboBox cbx = sender as ComboBox;
                    if (cbx != null)
                    {
                        FMstColumnPropertiesData columnPropData = new FMstColumnPropertiesData();
                        if ((cbx.Tag != null) && (cbx.Tag is FMstColumnPropertiesData))
                        {
                            columnPropData = cbx.Tag as FMstColumnPropertiesData;
                        }

                        TextBox txt = DataGridHelper.GetVisualChild<TextBox>(cbx);
                        string fullText = txt.Text;
                        int startSelection = txt.SelectionStart;
                        if (txt != null)
                        {
                            // With a selection, everything from the caret on is dropped, or the
                            // whole text when the caret is at 0. Without one, only the character
                            // before the caret is removed.
                            if (!string.IsNullOrEmpty(txt.SelectedText))
                            {
                                if (startSelection > 0)
                                {
                                    fullText = fullText.Remove(startSelection).ToString();
                                }
                                else
                                {
                                    fullText = string.Empty;
                                }
                            }
                            else
                            {
                                // Example: "Delhi" with the caret at 3 becomes "Dehi";
                                // startSelection drops by two to 1 so that the +1 below puts the
                                // caret at 2. With the caret at 0 Remove throws, the empty catch
                                // swallows it and the key is not marked handled.
                                fullText = fullText.Remove(startSelection - 1, 1).ToString();
                                startSelection -= 2;
                            }
                            List<CommonMstData> mstCommonData = GetComboboxListByTypeId(columnPropData, fullText);
                            // A null result leaves the previous ItemsSource in place.
                            if (mstCommonData != null)
                            {
                                cbx.ItemsSource = mstCommonData;
                            }
                            if (cbx.HasItems)
                            {
                                cbx.SelectedIndex = -1;
                                cbx.SelectedIndex = 0;
                                txt.Text = fullText;
                                txt.SelectAll();
                                txt.Select(startSelection + 1, txt.Text.Length);
                                txt.SelectionStart = startSelection + 1;
                                e.Handled = true;
                            }
                            else
                            {
                                // No matches: the shortened text is still written and the caret
                                // placed, so the deletion takes effect without the default
                                // handling.
                                cbx.Text = fullText;
                                txt.SelectionStart = startSelection + 1;
                                e.Handled = true;
                            }
                            cbx.IsDropDownOpen = true;
                        }
                    }
                }
            }
            catch
            {

            }
        }

        private void Customcombo_PreviewKeyUp(object sender, KeyEventArgs e)
        {
            CustomComboPreviewKeyUP(sender, e);
        }

        /// <summary>
        /// On Enter, rewrites the text box with the chosen item's display text, Alias or Name by
        /// the same rule as DisplayMemberPath, trimmed and fully selected. The selected index is
        /// captured first and set again before the text is written.
        /// </summary>
        private void CustomComboPreviewKeyUP(object sender, KeyEventArgs e)
        {
            try
            {
                ComboBox cbx = sender as ComboBox;
                if ((cbx != null) && (e.Key == Key.Return))
                {
                    int selectedIndex = 0;
                    string displayText = string.Empty;
                    selectedIndex = cbx.SelectedIndex;
                    FMstColumnPropertiesData columnPropData = new FMstColumnPropertiesData();
                    if ((cbx.Tag != null) && (cbx.Tag is FMstColumnPropertiesData))
                    {
                        columnPropData = cbx.Tag as FMstColumnPropertiesData;
                    }
                    // With no SelectedValuePath, SelectedValue is the selected item. If it is not
                    // a CommonMstData, displayText stays empty and the box is cleared.
                    CommonMstData data = cbx.SelectedValue as CommonMstData;
                    if (data != null)
                    {
                        if (!string.IsNullOrEmpty(columnPropData.DisplayMemberPath))
                        {
                            if (columnPropData.DisplayMemberPath.Equals("Alias"))
                            {
                                displayText = data.Alias;
                            }
                            else
                            {
                                displayText = data.Name;
                            }
                        }
                        else
                        {
                            displayText = data.Name;
                        }
                    }
                    TextBox txt = DataGridHelper.GetVisualChild<TextBox>(cbx);
                    if (txt != null)
                    {
                        cbx.SelectedIndex = selectedIndex;
                        txt.Text = displayText.Trim();
                        txt.SelectAll();
                    }
                }
            }
            catch
            {
            }
        }

        private List<CommonMstData> GetComboboxListByTypeId(FMstColumnPropertiesData colData, string text)
        {
            return GetMstListByName(colData, text);
        }

        /// <summary>
        /// Always returns a list, never null. It is empty when GetMstTypeIds yields nothing for the
        /// column's MstTypeGroup Id. A non-empty GroupValue selects the parent-based query;
        /// otherwise the type-group query is used.
        /// </summary>
        private List<CommonMstData> GetMstListByName(FMstColumnPropertiesData colData, string text)
        {

            List<CommonMstData> list = new List<CommonMstData>();
            string mstTypeIds = new GetMstListHelper().GetMstTypeIds(Convert.ToInt32(colData.MstTypeGroup.Id));
            if (!string.IsNullOrEmpty(mstTypeIds))
            {
                if (!string.IsNullOrEmpty(colData.GroupValue))
                {
                    list = GetAllCommonMstDataByConfigGroupValue(colData.GroupValue, mstTypeIds, text, colData.DisplayMemberPath);
                }
                else
                {
                    list = GetAllCommonMstDataByTypeId(mstTypeIds, text, colData.DisplayMemberPath);
                }
            }
            return list;
        }

        /// <summary>
        /// Finds active rows whose ParentId is in configGroupValue. configGroupValue goes straight
        /// into the SQL IN list, so it must be a comma-separated list of values.
        /// </summary>
        private List<CommonMstData> GetAllCommonMstDataByConfigGroupValue(string configGroupValue, string mstType, string text, string displayMemPath)
        {
            GetMstListHelper helper = new GetMstListHelper();
            // The ids are split on commas for GetMstListCountByTypeId, and its result is placed
            // right after "select" as the leading part of the column list.
            string[] arr = mstType.Split(',');
            string mstTypes = helper.GetMstListCountByTypeId(arr);
            // Doubling single quotes keeps a name such as O'Neil inside the quoted LIKE literal.
            if (text.Contains("'"))
            {
                text = text.Replace("'", "''");
            }
            // The trailing % already makes the search a prefix match; advanced filtering adds a
            // leading % as well, so "del" becomes "%del%" and matches anywhere in the value.
            if (LoginUserOptions.AdvMasterFiltering)
            {
                text = "%" + text;
            }
            string query = string.Empty;
            if (!string.IsNullOrEmpty(displayMemPath))
            {
                // Alias mode filters on the unique code from the left-joined table; rows without a
                // code fail the LIKE and drop out. Every variant returns rows sorted by Name.
                if (displayMemPath.Equals("Alias"))
                {
                    query = " select  " + mstTypes + "  a.MstId as MstId, a.Name as Name,a.TypeId as TypeId, b.Code as Alias,a.ParentId as ParentId,a.Code as Code from dbo.Mst a left join dbo.UniqueMstCode b on a.MstId = b.MstId where a.ParentId in ( " + configGroupValue + " )  and b.Code like '" + text + "%' and Inactive =0 order by Name ";
                }
                else
                {
                    query = " select  " + mstTypes + "  a.MstId as MstId, a.Name as Name,a.TypeId as TypeId, b.Code as Alias,a.ParentId as ParentId,a.Code as Code from dbo.Mst a left join dbo.UniqueMstCode b on a.MstId = b.MstId where a.ParentId in ( " + configGroupValue + " )  and Name like '" + text + "%' and Inactive =0 order by Name ";
                }
            }
            else
            {
                query = " select  " + mstTypes + "  a.MstId as MstId, a.Name as Name,a.TypeId as TypeId, b.Code as Alias,a.ParentId as ParentId,a.Code as Code from dbo.Mst a left join dbo.UniqueMstCode b on a.MstId = b.MstId where a.ParentId in ( " + configGroupValue + " )  and Name like '" + text + "%'  and Inactive =0 order by Name ";
            }
            return helper.GetMstListByQuery(query);
        }

        /// <summary>
        /// Same search as the parent-based version, but it first copies the TypeIds of the given
        /// type groups into a temporary table, filters Mst rows by those types and drops the table
        /// in the same batch.
        /// </summary>
        private List<CommonMstData> GetAllCommonMstDataByTypeId(string mstType, string text, string displaymemPath)
        {
            GetMstListHelper helper = new GetMstListHelper();
            string query = string.Empty;
            // mstType is used twice: split on commas for the helper, and inserted unchanged into
            // the MstTypeGroupId IN list.
            string[] arr = mstType.Split(',');
            string mstTypes = helper.GetMstListCountByTypeId(arr);
            if (text.Contains("'"))
            {
                text = text.Replace("'", "''");
            }
            if (LoginUserOptions.AdvMasterFiltering)
            {
                text = "%" + text;
            }
            if (!string.IsNullOrEmpty(displaymemPath))
            {
                if (displaymemPath.Equals("Alias"))
                {
                    query = " select TypeId as TypeId into #temp from dbo.MstTypeGroups where MstTypeGroupId IN( " + mstType + " )  select  " + mstTypes + " a.MstId as MstId, a.Name as Name,a.TypeId as TypeId, b.Code as Alias,a.ParentId as ParentId,a.Code as Code from dbo.Mst a left join dbo.UniqueMstCode b on a.MstId = b.MstId where a.TypeId in (select TypeId from dbo.#temp) and b.Code like '" + text + "%' and Inactive =0 order by Name drop table #temp ";
                }
                else
                {
                    query = " select TypeId as TypeId into #temp from dbo.MstTypeGroups where MstTypeGroupId IN( " + mstType + " )  select " + mstTypes + " a.MstId as MstId, a.Name as Name,a.TypeId as TypeId, b.Code as Alias,a.ParentId as ParentId,a.Code as Code from dbo.Mst a left join dbo.UniqueMstCode b on a.MstId = b.MstId where a.TypeId in (select TypeId from dbo.#temp) and Name like '" + text + "%' and Inactive =0 order by Name drop table #temp ";
                }
            }
            else
            {
                query = " select TypeId as TypeId into #temp from dbo.MstTypeGroups where MstTypeGroupId IN( " + mstType + " )  select " + mstTypes + " a.MstId as MstId, a.Name as Name,a.TypeId as TypeId, b.Code as Alias,a.ParentId as ParentId,a.Code as Code from dbo.Mst a left join dbo.UniqueMstCode b on a.MstId = b.MstId where a.TypeId in (select TypeId from dbo.#temp) and Name like '" + text + "%' and Inactive =0 order by Name drop table #temp ";
            }
            return helper.GetMstListByQuery(query);
        }


        #endregion
    }
}
