/*
 * Lets the user pick groups and a default value for one MasterConfigurationData record inside a
 * dialog. The constructor binds the record, fills the default-value combo according to its column
 * and type, and wraps the control in a CustomWindow. When the group combo loads, it refills the
 * record's group list from the database, re-marks the groups saved earlier and rebuilds the
 * comma-joined GVSelected text. Checkbox events then keep currentCheckedGroupList and GVSelected
 * in step and refresh the default-value list from the ticked groups. For ordinary master types,
 * typing or Backspace in the default-value combo re-queries masters within the ticked groups by
 * the typed prefix and auto-completes with the first match.
 */
using TeltaZa.ControlFactory;
using CalroVio.Enums;
using TellaDex.Helpers;
using RalsaZa.DataModels;
using SyveNix.Helpers;
using FI_MessageLib.Default;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;

namespace SyveNix.Configuration
{
    /// <summary>
    /// Interaction logic for GroupAndDefValueConfigWindowUC.xaml
    /// </summary>
    public partial class GroupAndDefValueConfigWindowUC : UserControl
    {
        /// <summary>
        /// Dialog that hosts this control with Ok and Cancel buttons; it is created at the end of
        /// the constructor.
        /// </summary>
        public CustomWindow _cwin;
        private MSGHelper msh;
        private string defaultString = string.Empty;
        private readonly object _obj;
        private ConfigurationHelper ch;
        private MastersHelper mh;
        public ObservableCollection<MasterConfigurationData> screenConfigHeaderDataSource;
        /// <summary>
        /// The record being edited. It is the same object passed to the constructor, so changes to
        /// GVSelected, HeaderAccountGroupsList and CommonMst land directly on the caller's
        /// instance.
        /// </summary>
        public MasterConfigurationData data;
        /// <summary>
        /// Groups currently ticked in the group combo. It is rebuilt on load, grown by Checked and
        /// filtered by Unchecked, and it is the group filter for every default-value query.
        /// </summary>
        public List<SectionSelectionCommonMstData> currentCheckedGroupList = new List<SectionSelectionCommonMstData>();

        public GroupAndDefValueConfigWindowUC(object obj)
        {
            InitializeComponent();
            _obj = obj;
            msh = new MSGHelper();
            ch = new ConfigurationHelper();
            mh = new MastersHelper();

            // obj must be a MasterConfigurationData; otherwise data is null and the following
            // lines throw NullReferenceException.
            data = (_obj as MasterConfigurationData);
            wpgroupvalue.DataContext = data;
            txtGV.Padding = new Thickness(0);
            comboGroupValue.Loaded += new RoutedEventHandler(comboGroupValue_Loaded);

            var defaultvaluelist = new List<CommonMstData>();
            // The "Group" column offers the groups themselves as defaults, three enum-backed types
            // get a fixed list from ch, and all other types get masters within the saved groups.
            if (data.ColumnName.Equals("Group"))
            {
                defaultvaluelist = PrepareGroupDefaultvalueList(data.HeaderSelectedAccountGroupsList);
            }
            else if(data.TypeId.Equals((int)MasterType.Dress_Types) || data.TypeId.Equals((int)MasterType.Processes) 
                || data.TypeId.Equals((int)MasterType.DirectMstDress_Parameters)) 
            {
                defaultvaluelist = ch.GetTotalEnumList(data.TypeId);
            }
            else
            {
                defaultvaluelist = PrepareMstDefaultvalueList(data.HeaderSelectedAccountGroupsList);
                // Only the master-list case gets type-ahead; the group and enum lists are plain
                // drop-downs.
                comboDefaultValue.PreviewTextInput += new TextCompositionEventHandler(comboDefaultValue_PreviewTextInput);
                comboDefaultValue.PreviewKeyDown += new KeyEventHandler(comboDefaultValue_PreviewKeyDown);
            }
            comboDefaultValue.ItemsSource = defaultvaluelist;
            // A saved default with a positive Id is looked up again in the freshly built list, and
            // the result is stored back on the record.
            if (data.CommonMst != null && data.CommonMst.Id > 0)
            {
                data.CommonMst = mh.GetCommonMstDataByGivenList(data.CommonMst.Id, defaultvaluelist);
            }
            _cwin = new CustomWindow(this, "Ok", "Cancel", "GroupValue And DefaultValue") { Width = 380, Height =400 };
        }

        private void comboGroupValue_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                var senderCB = sender as ComboBox;
                if (senderCB != null && data != null)
                {
                    var comblist = new List<CommonMstData>();
                    // Parties groups are fetched under the PartiesGroup type id rather than the
                    // record's own TypeId.
                    if (data.TypeId.Equals((int)MasterType.Parties))
                    {
                        comblist = mh.GetTop50MastersFromDataBase(new MstTypeGroup().PartiesGroup, MasterType.Group);
                    }
                    else
                    {
                        comblist = mh.GetTop50MastersFromDataBase(data.TypeId, MasterType.Group);
                    }
            
                    // The list is refilled with new objects on each load, so an item's Selected
                    // flag comes only from SetCurrentSelectedList below.
                    data.HeaderAccountGroupsList.Clear();
                    foreach (var item in comblist)
                    {
                        SectionSelectionCommonMstData sscmd = new SectionSelectionCommonMstData(item.Id, item.Name);
                        data.HeaderAccountGroupsList.Add(sscmd);
                    }
                    // Order matters: SetCurrentSelectedList rebuilds currentCheckedGroupList and
                    // marks items before the string is built from that list and before the items
                    // are handed to the combo.
                    SetCurrentSelectedList(data.HeaderAccountGroupsList);
                    PrepareSelectedString(currentCheckedGroupList);
                    senderCB.ItemsSource = data.HeaderAccountGroupsList;

                    // For these configuration types the saved groups are shown but cannot be
                    // changed; MastersGridConfiguration is locked for every type except
                    // Categories.
                    if (data.ConfigTypeId.Equals((int)ConfigGroupType.FilterHeaderConfiguration) ||
                        (data.ConfigTypeId.Equals((int)ConfigGroupType.MastersGridConfiguration) && !data.TypeId.Equals((int)MasterType.Categories)) ||
                        data.ConfigTypeId.Equals((int)ConfigGroupType.QuickGridInputs) ||
                        data.ConfigTypeId.Equals((int)ConfigGroupType.QuickGridInputsV1))
                    {
                        senderCB.IsEnabled = false; 
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure while loading groups is reported to the user instead of propagating.
                msh.MessageBox(MessageType.Error, ex.Message);
            }
        }

        private void chbxDefaultGroupValue_Checked(object sender, RoutedEventArgs e)
        {
            CheckBox chb = sender as CheckBox;
            if (chb != null)
            {
                SectionSelectionCommonMstData item = chb.DataContext as SectionSelectionCommonMstData;
                if (item != null)
                {
                    // No duplicate check is done here, and the name is prepended rather than
                    // rebuilt: with "A" already shown, ticking B gives "B,A".
                    currentCheckedGroupList.Add(item);
                    AssignGivenStringvalue(item.Name);
                    if (data.ColumnName.Equals("Group"))
                    {
                        // The default-value list is rebuilt from the ticked groups after every
                        // tick.
                        comboDefaultValue.ItemsSource = PrepareGroupDefaultvalueList(currentCheckedGroupList);
                    }
                    else
                    {
                        comboDefaultValue.ItemsSource = PrepareMstDefaultvalueList(currentCheckedGroupList);
                    }
                }
            }
        }

        private void chbxDefaultGroupValue_Unchecked(object sender, RoutedEventArgs e)
        {
            CheckBox chb = sender as CheckBox;
            if (chb != null)
            {
                SectionSelectionCommonMstData item = chb.DataContext as SectionSelectionCommonMstData;
                if (item != null)
                {
                    // Entries are removed by Name rather than Id, so every entry with that name
                    // goes; GVSelected is then rebuilt from scratch.
                    currentCheckedGroupList = currentCheckedGroupList.Where(x => x.Name != item.Name).ToList();
                    PrepareSelectedString(currentCheckedGroupList);
                    if (data.ColumnName.Equals("Group"))
                    {
                        comboDefaultValue.ItemsSource = PrepareGroupDefaultvalueList(currentCheckedGroupList);
                    }
                    else
                    {
                        comboDefaultValue.ItemsSource = PrepareMstDefaultvalueList(currentCheckedGroupList);
                    }
                }
            }
        }

        private void chbxDefaultGroupValue_MouseLeave(object sender, MouseEventArgs e)
        {
            var cb = sender as CheckBox;
            if (cb != null)
            {
                // Restores the colours set in MouseEnter.
                cb.Background = Brushes.White;
                cb.Foreground = Brushes.Black;
            }
        }

        private void chbxDefaultGroupValue_MouseEnter(object sender, MouseEventArgs e)
        {
            var cb = sender as CheckBox;
            if (cb != null)
            {
                cb.Background = Brushes.LightSkyBlue;
                cb.Foreground = Brushes.Yellow;
            }
        }

        private void PrepareSelectedString(List<SectionSelectionCommonMstData> selectedList)
        {
            // Each name is prepended, so [A, B, C] yields "C,B,A"; a null or empty list leaves the
            // text empty.
            data.GVSelected = string.Empty;
            if (selectedList != null && selectedList.Count() > 0)
            {
                foreach (var item in selectedList)
                {
                    AssignGivenStringvalue(item.Name);
                }
            }
        }

        private void AssignGivenStringvalue(string str)
        {
            if (string.IsNullOrEmpty(data.GVSelected))
            {
                data.GVSelected = str;
            }
            else
            {
                // The new name goes in front of the existing text, separated by a comma.
                data.GVSelected = str + "," + data.GVSelected;
            }
        }

        private void SetCurrentSelectedList(List<SectionSelectionCommonMstData> totalList)
        {
            currentCheckedGroupList = new List<SectionSelectionCommonMstData>();
            // When the record has no saved groups, the list stays empty and no item is marked.
            if (data.HeaderSelectedAccountGroupsList.Count > 0)
            {
                foreach (var item in totalList)
                {
                    // An item counts as saved when any saved group has the same Id.
                    var selectedlist = data.HeaderSelectedAccountGroupsList.Where(x => x.Id.Equals(item.Id)).ToList();
                    if (selectedlist != null && selectedlist.Count > 0)
                    {
                        item.Selected = true;
                        currentCheckedGroupList.Add(item);
                    }
                }
            }
        }

        private List<CommonMstData> PrepareGroupDefaultvalueList(List<SectionSelectionCommonMstData> selectedList)
        {
            var defaultvaluelist = new List<CommonMstData>();
            // Ticked groups are offered as CommonMstData copies of their Id and Name; with none
            // ticked, all groups for the record's TypeId come from ch.
            if (selectedList != null && selectedList.Count > 0)
            {
                foreach (var item in selectedList)
                {
                    CommonMstData cmstdata = new CommonMstData();
                    cmstdata.Id = item.Id;
                    cmstdata.Name = item.Name;
                    defaultvaluelist.Add(cmstdata);
                }
            }
            else
            {
                defaultvaluelist = ch.GetMstGroupsListByGivenTypeId(data.TypeId);

            }
            return defaultvaluelist;
        }

        private List<CommonMstData> PrepareMstDefaultvalueList(List<SectionSelectionCommonMstData> selectedList)
        {
            var defaultvaluelist = new List<CommonMstData>();
            // "%" is passed as the search pattern; the type-ahead handlers call the same helper
            // with the typed prefix followed by "%".
            string searchstr = "%";
            defaultvaluelist = ch.GetMstListByGivenGroups(selectedList, searchstr,data.TypeId);
            return defaultvaluelist;
        }

        private void comboDefaultValue_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            var senderCB = sender as ComboBox;
            if (senderCB != null)
            {
                PartyComboBoxPreviewTextInputNew(data.TypeId, senderCB, e);
            }
        }

        private void comboDefaultValue_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            var senderCB = sender as ComboBox;
            if (senderCB != null)
            {
                ComboMastersPreviewKeyDown(data.TypeId, senderCB, e);
            }
        }

        #region Default Value related functions

        /// <summary>
        /// Auto-completes the editable combo: it queries masters in the ticked groups whose names
        /// match the text up to the caret plus the typed character, puts the first match in the box
        /// and highlights the part after the caret.
        /// </summary>
        private void PartyComboBoxPreviewTextInputNew(int typeid, ComboBox senderCB, TextCompositionEventArgs e)
        {
            try
            {
                // Enter is left to normal handling.
                if (e.Text != "\r")
                {
                    bool needTosetSelectionAfterModify = false;
                    string searchStr = string.Empty;
                    searchStr += e.Text;
                    TextBox tb = DataGridHelper.GetVisualChild<TextBox>(senderCB as Visual);

                    if (tb != null && !string.IsNullOrEmpty(e.Text))
                    {
                        string txtBoxText = tb.Text;
                        // searchStr holds only e.Text, so for one-character input tempsearchstr is
                        // empty, and this first branch runs only when the box is empty.
                        string tempsearchstr = searchStr.Remove(searchStr.Length - 1).ToString();

                        int objSelectStart = tb.SelectionStart;

                        if (tempsearchstr == txtBoxText)
                        {
                            // Example: the box is empty and "a" is typed. The query is "a%"; if
                            // "Apple" comes first, the box shows "Apple" with "pple" highlighted,
                            // so the next keystroke replaces the suggested tail.
                            senderCB.ItemsSource = ch.GetMstListByGivenGroups(this.currentCheckedGroupList, searchStr + "%",data.TypeId);
                            if (senderCB.HasItems)
                            {
                                senderCB.SelectedIndex = 0;
                                tb.Text = senderCB.Text.Trim();
                                tb.SelectAll();
                                tb.Select(1, tb.Text.Length);
                                tb.SelectionStart = objSelectStart + 1;
                                e.Handled = true;
                                needTosetSelectionAfterModify = true;

                            }
                        }
                        else
                        {
                            searchStr = string.Empty;
                            // The caret is inside the text, usually in front of a highlighted
                            // suggestion.
                            if (objSelectStart < txtBoxText.Length)
                            {
                                // Example: the box shows "Apple" with the caret at 1 and "p" is
                                // typed. tempSearch is "A", so the query is "Ap%".
                                string tempSearch = txtBoxText.Remove(objSelectStart);
                                senderCB.ItemsSource = ch.GetMstListByGivenGroups(this.currentCheckedGroupList, tempSearch + e.Text + "%",data.TypeId);
                                if (senderCB.HasItems)
                                {
                                    senderCB.SelectedIndex = 0;
                                    tb.Text = senderCB.Text.Trim();
                                    tb.SelectAll();
                                    tb.Select(objSelectStart + 1, tb.Text.Length);
                                    tb.SelectionStart = objSelectStart + 1;
                                    e.Handled = true;
                                    // The later re-selection is requested only when the caret was
                                    // at 0, so the combined text is one character.
                                    if ((tempSearch + e.Text).Length == 1)
                                    {
                                        needTosetSelectionAfterModify = true;
                                    }
                                }
                                else
                                {
                                    // With no match, both branches compare the typed character
                                    // with the one at the caret. If it differs, the box is cut to
                                    // prefix plus typed character; if it is the same, the event
                                    // stays unhandled and normal input proceeds.
                                    if (objSelectStart + 1 == txtBoxText.Length)
                                    {
                                        string tempendtext = txtBoxText[txtBoxText.Length - 1].ToString();
                                        if (e.Text != tempendtext)
                                        {
                                            senderCB.Text = tempSearch + e.Text;
                                            tb.SelectionStart = objSelectStart + 1;
                                            e.Handled = true;
                                        }
                                    }
                                    else
                                    {
                                        string tempsubstr = txtBoxText.Remove(objSelectStart + 1);
                                        string lastchar = tempsubstr[tempsubstr.Length - 1].ToString();
                                        if (lastchar != e.Text)
                                        {
                                            senderCB.Text = tempSearch + e.Text;
                                            tb.SelectionStart = objSelectStart + 1;
                                            e.Handled = true;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // The caret is at the end, so the whole text plus the typed
                                // character is the prefix. With no match, the typed text is kept
                                // as it is.
                                senderCB.ItemsSource = ch.GetMstListByGivenGroups(this.currentCheckedGroupList, txtBoxText + e.Text + "%",data.TypeId);
                                if (senderCB.HasItems)
                                {
                                    senderCB.SelectedIndex = 0;
                                    tb.Text = senderCB.Text.Trim();
                                    tb.SelectAll();
                                    tb.Select(objSelectStart + 1, tb.Text.Length);
                                    tb.SelectionStart = objSelectStart + 1;
                                    e.Handled = true;
                                }
                                else
                                {
                                    senderCB.Text = txtBoxText + e.Text;
                                    tb.SelectionStart = objSelectStart + 1;
                                    e.Handled = true;
                                }
                            }
                        }
                        // The drop-down is opened after every handled or unhandled keystroke that
                        // reaches here, showing the refreshed list.
                        senderCB.IsDropDownOpen = true;
                        // Re-applies the highlight from index 1 after the drop-down opens, for the
                        // one-character cases flagged above.
                        if (needTosetSelectionAfterModify)
                        {
                            tb.Select(1, tb.Text.Length);
                            tb.SelectionStart = 1;
                            needTosetSelectionAfterModify = false;
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Only Backspace is handled; all other keys pass through. Exceptions are dropped, and any
        /// Handled value already set stands.
        /// </summary>
        public void ComboMastersPreviewKeyDown(int typeId, ComboBox senderCB, KeyEventArgs e)
        {
            try
            {
                if (e.Key == Key.Back)
                {
                    TextBox tb = DataGridHelper.GetVisualChild<TextBox>(senderCB as Visual);
                    string text = tb.Text;
                    int selectionStart = tb.SelectionStart;
                    if (tb != null)
                    {
                        // With a selection, the text is cut at the selection start, dropping the
                        // selection and everything after it.
                        if (!string.IsNullOrEmpty(tb.SelectedText))
                        {
                            if (selectionStart > 0)
                            {
                                text = text.Remove(selectionStart).ToString();
                            }
                            else
                            {
                                text = string.Empty;
                            }
                        }
                        else
                        {
                            // Without a selection, the character before the caret is removed and
                            // the shorter text is searched again, widening the result list.
                            if (selectionStart == 0)
                            {
                                // At the start of the box there is nothing to remove, and the key
                                // is left to normal handling.
                                return;
                            }
                            text = text.Remove(selectionStart - 1, 1).ToString();
                            // The caret is placed one past selectionStart below, so step back two
                            // to land just before the removed character.
                            selectionStart -= 2;
                        }
                        // The shortened text becomes the new prefix pattern within the ticked
                        // groups.
                        senderCB.ItemsSource = ch.GetMstListByGivenGroups(this.currentCheckedGroupList, text + "%",typeId);
                        if (senderCB.HasItems)
                        {
                            senderCB.SelectedIndex = 0;
                            // Unlike the text-input handler, the box keeps the shortened typed
                            // text rather than the first match's name.
                            tb.Text = text;
                            tb.SelectAll();
                            tb.Select(selectionStart + 1, tb.Text.Length);
                            tb.SelectionStart = selectionStart + 1;
                            e.Handled = true;

                        }
                        else
                        {
                            // With no match, the shortened text is still shown and the key is
                            // consumed.
                            senderCB.Text = text;
                            tb.SelectionStart = selectionStart + 1;
                            e.Handled = true;
                        }
                        senderCB.IsDropDownOpen = true;
                    }
                }
            }
            catch { }
        }
        #endregion
    }
}
