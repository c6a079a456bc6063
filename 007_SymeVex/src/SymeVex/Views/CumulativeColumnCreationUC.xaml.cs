/*
 * Lets the user define cumulative columns, each stored as a row of dbo.FusilCumulative, and edit
 * them in a list. The form edits one shared CumulativeColumnData bound to wpheader. On startup
 * every table row is loaded into lvCumulative, with the record in each item's Tag. Double-clicking
 * an item copies its record into the form and swaps the Save button for Update. Save validates the
 * form, checks the name is not taken, inserts the row and appends an item. Update rewrites the row
 * by EntityId and refreshes the item. ClearProcess resets both paths to insert mode.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;

namespace SymeVex.Views
{
    /// <summary>
    /// Interaction logic for CumulativeColumnCreationUC.xaml
    /// </summary>
    public partial class CumulativeColumnCreationUC : UserControl
    {
        /// <summary>
        /// The single record behind the form's bindings; every button and list action reads or
        /// overwrites its properties rather than replacing the object, so the DataContext set in
        /// the constructor stays valid.
        /// </summary>
        private RalsaZa.ToolModels.CumulativeColumnData _headerData;
        /// <summary>
        /// Records for every item added to lvCumulative, in the same order, whether loaded at
        /// startup or added after a save.
        /// </summary>
        private List<RalsaZa.ToolModels.CumulativeColumnData> treelist;
        /// <summary>
        /// The item last double-clicked; UpdateProcess writes the updated values back into its Tag
        /// and Content.
        /// </summary>
        private ListViewItem editLvitem;
        private TellaDex.Helpers.PrepareQueryHelper _pqh;
        private FI_MessageLib.Helper.MSGHelper _msgh;
        public CumulativeColumnCreationUC()
        {
            InitializeComponent();
            _headerData = new RalsaZa.ToolModels.CumulativeColumnData();
            treelist = new List<RalsaZa.ToolModels.CumulativeColumnData>();
            // The DataContext is bound to _headerData once here, so the text boxes and this object
            // stay in step from then on.
            wpheader.DataContext = _headerData;
            txtParameter1.TextWrapping = TextWrapping.Wrap;
            txtColumnName.Focus();
            // Loads the existing rows only after the fields above exist, since ListViewData adds
            // to treelist.
            ListViewData();
        }

        private void ListViewData()
        {
            // Clears only the visible items; treelist is not emptied here.
            lvCumulative.Items.Clear();
            string mySQL = " select * from dbo.FusilCumulative";
            DataTable dtable = new BelveLin.Helpers.GetDataBaseResultHelper().GetDataTableByQuery(mySQL);
            // A null table or zero rows leaves the list empty without any message.
            if (dtable != null && dtable.Rows.Count > 0)
            {
                for (int i = 0; i < dtable.Rows.Count; i++)
                {
                    RalsaZa.ToolModels.CumulativeColumnData cumdata = new RalsaZa.ToolModels.CumulativeColumnData();
                    // A NULL text column becomes an empty string here, because DBNull.ToString
                    // returns an empty string.
                    cumdata.ColumnName = dtable.Rows[i]["ColumnName"].ToString();
                    cumdata.Parameter = dtable.Rows[i]["Parameter"].ToString();
                    cumdata.Formula = dtable.Rows[i]["Formula"].ToString();
                    // Convert.ToInt32 throws on a NULL value, so DontCumulative, DontAbsolute and
                    // EntityId must hold numbers in every row.
                    cumdata.DontCumulative = Convert.ToInt32(dtable.Rows[i]["DontCumulative"]);
                    cumdata.DontAbsolute = Convert.ToInt32(dtable.Rows[i]["DontAbsolute"]);
                    cumdata.PositivePrefix = dtable.Rows[i]["PositivePrefix"].ToString();
                    cumdata.NegativePrefix = dtable.Rows[i]["NegativePrefix"].ToString();
                    cumdata.PositiveSuffix = dtable.Rows[i]["PositiveSuffix"].ToString();
                    cumdata.NegativeSuffix = dtable.Rows[i]["NegativeSuffix"].ToString();
                    cumdata.EntityId = Convert.ToInt32(dtable.Rows[i]["EntityId"]);
                    treelist.Add(cumdata);
                    ListViewItem lvitem = new ListViewItem();
                    // Each item gets the same double-click handler, which reads the record back
                    // from Tag.
                    lvitem.MouseDoubleClick += Lvitem_MouseDoubleClick;
                    lvitem.Content = cumdata.ColumnName;
                    lvitem.Tag = cumdata;
                    lvCumulative.Items.Add(lvitem);
                }
            }
        }

        private void btnAdd_Click(object sender, RoutedEventArgs e)
        {
            // Each added parameter gets the "@@#" marker, and entries after the first are joined
            // with commas. Adding "a" then "b" gives "@@#a" and then "@@#a,@@#b".
            if (!string.IsNullOrEmpty(txtParameter.Text))
            {
                if (!string.IsNullOrEmpty(_headerData.Parameter))
                {
                    _headerData.Parameter = _headerData.Parameter + ",@@#" + txtParameter.Text;
                }
                else
                {
                    // Reached when Parameter is null or empty, so the concatenation adds only the
                    // marker and the new text.
                    _headerData.Parameter = _headerData.Parameter + "@@#" + txtParameter.Text;
                }
            }
            else
            {
                _msgh.MessageBox(CalroVio.Enums.MessageType.Error_1, "Please Enter Parameter.");
            }
            // The input box is cleared and refocused whether or not a parameter was added.
            txtParameter.Text = "";
            txtParameter.Focus();
        }

        private void btnCumParClear_Click(object sender, RoutedEventArgs e)
        {
            // Clears the whole accumulated parameter string; there is no way to remove a single
            // entry.
            _headerData.Parameter = string.Empty;
        }

        private void miNotepad_Click(object sender, RoutedEventArgs e)
        {
            NotepadCallingProcess();
        }

        private void NotepadCallingProcess()
        {
            try
            {
                // Passes the current formula in, and the result is read right after construction
                // through win.OKClicked.
                NarrationShortCutKeyForBodyUC _narrationUC = new NarrationShortCutKeyForBodyUC(_headerData.Formula, "FunctionCode");
                if (_narrationUC.win.OKClicked)
                {
                    // The formula is replaced only when OK was chosen; otherwise the form keeps
                    // its old formula.
                    _headerData.Formula = _narrationUC._narrationData.Narration1;
                }

            }
            catch (Exception ex)
            {
                _msgh.MessageBox(CalroVio.Enums.MessageType.Error_2, ex.Message);
            }
        }

        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            // The required-field check runs first, so the database is queried for duplicates only
            // when a name is present.
            if (FieldsValidation())
            {
                if (SaveColumnNameValidation())
                {
                    SaveProcess();
                }
                else
                {
                    _msgh.MessageBox(CalroVio.Enums.MessageType.Error_1, "Cumulative Column Name Already Exist.");
                }
            }
        }

        public Dictionary<string, object> GetDict()
        {
            // EntityId is not among the keys; after the insert, AddFunDataToTreeAfterSave reads it
            // back by column name. Text values go through GetStringValueForPosting, and the two
            // flags go in as plain integers.
            Dictionary<string, object> Props = new Dictionary<string, object>();
            Props.Add("ColumnName", _pqh.GetStringValueForPosting(_headerData.ColumnName));
            Props.Add("Parameter", _pqh.GetStringValueForPosting(_headerData.Parameter));
            Props.Add("Formula", _pqh.GetStringValueForPosting(_headerData.Formula));
            Props.Add("DontCumulative", _headerData.DontCumulative);
            Props.Add("DontAbsolute", _headerData.DontAbsolute);
            Props.Add("PositivePrefix", _pqh.GetStringValueForPosting(_headerData.PositivePrefix));
            Props.Add("NegativePrefix", _pqh.GetStringValueForPosting(_headerData.NegativePrefix));
            Props.Add("PositiveSuffix", _pqh.GetStringValueForPosting(_headerData.PositiveSuffix));
            Props.Add("NegativeSuffix", _pqh.GetStringValueForPosting(_headerData.NegativeSuffix));
            return Props;
        }

        public void SaveProcess()
        {
            Dictionary<string, object> detailsData = GetDict();
            // The dictionary keys are used as the column names of FusilCumulative.
            string myQuery = _pqh.PrepareInsertQuery("FusilCumulative", detailsData);
            string Executed_Status = new BelveLin.Helpers.GetDataBaseResultHelper().ExecuteQueryFromDB(myQuery);
            // An empty status means success. A non-empty status shows no message and leaves the
            // form filled, so the user can retry.
            if (string.IsNullOrEmpty(Executed_Status))
            {
                _msgh.MessageBox(CalroVio.Enums.MessageType.Error_1, "Cumulative Column Saved Successfully.");
                AddFunDataToTreeAfterSave();
                ClearProcess();
            }
        }

        private bool FieldsValidation()
        {
            // Checks ColumnName, then Parameter, then Formula. Only the first missing value is
            // reported, and focus moves to its box.
            if (!string.IsNullOrEmpty(_headerData.ColumnName))
            {
                if (!string.IsNullOrEmpty(_headerData.Parameter))
                {
                    if (!string.IsNullOrEmpty(_headerData.Formula))
                    {
                        return true;
                    }
                    else
                    {
                        _msgh.MessageBox(CalroVio.Enums.MessageType.Error_1, "Please Enter Formula.");
                        txtFormula.Focus();
                    }
                }
                else
                {
                    _msgh.MessageBox(CalroVio.Enums.MessageType.Error_1, "Please Enter Parameters.");
                    txtParameter1.Focus();
                }
            }
            else
            {
                _msgh.MessageBox(CalroVio.Enums.MessageType.Error_1, "Please Enter Column Name.");
                txtColumnName.Focus();
            }
            return false;
        }

        private static string EscapeSqlLiteral(string value)
        {
            // Doubles each single quote, so O'Neil becomes O''Neil. A null value stays null.
            return value == null ? null : value.Replace("'", "''");
        }

        private bool SaveColumnNameValidation()
        {
            // The query yields "1" when any row already has this name and "0" otherwise. The
            // method returns true for "0", and also for an empty or null result.
            string myquery = "if exists (Select * from dbo.FusilCumulative Where ColumnName='" + EscapeSqlLiteral(_headerData.ColumnName) + "')select 1 else select 0";
            string result = new BelveLin.Helpers.GetDataBaseResultHelper().GetResultFromDB(myquery);
            if (!string.IsNullOrEmpty(result))
            {
                if (result.Equals("0"))
                {
                    return true;
                }
            }
            else
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// The query returns "0" only when no other row (a different EntityId) has this ColumnName,
        /// and the method returns true on "0". It also returns true on an empty result. When another
        /// row already uses the name, the result is "1" and the update is blocked.
        /// </summary>
        private bool UpdateColumnNameValidation()
        {
            // With EntityId 7 and name "Total", this asks whether any row other than 7 is named
            // "Total", so keeping a record's own name still passes.
            string myquery = "if exists (Select * from dbo.FusilCumulative Where ColumnName='" + EscapeSqlLiteral(_headerData.ColumnName) + "'and EntityId<>'" + _headerData.EntityId.ToString() + "')select 1 else select 0";
            string result = new BelveLin.Helpers.GetDataBaseResultHelper().GetResultFromDB(myquery);
            if (!string.IsNullOrEmpty(result))
            {
                if (result.Equals("0"))
                {
                    return true;
                }
            }
            else
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Reads _headerData, so it has to run before ClearProcess empties it. All fields are
        /// copied into the new item, and its EntityId is read back from the saved row.
        /// </summary>
        private void AddFunDataToTreeAfterSave()
        {
            ListViewItem lvitem = new ListViewItem();
            lvitem.MouseDoubleClick += Lvitem_MouseDoubleClick;
            lvitem.Content = _headerData.ColumnName;
            RalsaZa.ToolModels.CumulativeColumnData functiondata = new RalsaZa.ToolModels.CumulativeColumnData();
            CopyHeaderData(functiondata);
            // The name was checked as unused before the insert, so this lookup is expected to find
            // the row just saved. If the result does not parse as an int, EntityId keeps the value
            // the new object started with.
            string newId = new BelveLin.Helpers.GetDataBaseResultHelper().GetResultFromDB(new CalveRel.Constants.ParameterizedQuery("select EntityId from dbo.FusilCumulative Where ColumnName=@ColumnName") { Parameters = { { "@ColumnName", _headerData.ColumnName } } });
            int entityId;
            if (int.TryParse(newId, out entityId))
            {
                functiondata.EntityId = entityId;
            }
            lvitem.Tag = functiondata;
            treelist.Add(functiondata);
            lvCumulative.Items.Add(lvitem);
        }

        private void btnClear_Click(object sender, RoutedEventArgs e)
        {
            ClearProcess();
        }

        /// <summary>
        /// Copies every field except EntityId. Callers either set EntityId themselves or keep the
        /// one the target already has.
        /// </summary>
        private void CopyHeaderData(RalsaZa.ToolModels.CumulativeColumnData target)
        {
            target.ColumnName = _headerData.ColumnName;
            target.Parameter = _headerData.Parameter;
            target.Formula = _headerData.Formula;
            target.DontCumulative = _headerData.DontCumulative;
            target.DontAbsolute = _headerData.DontAbsolute;
            target.PositivePrefix = _headerData.PositivePrefix;
            target.NegativePrefix = _headerData.NegativePrefix;
            target.PositiveSuffix = _headerData.PositiveSuffix;
            target.NegativeSuffix = _headerData.NegativeSuffix;
        }

        private void ClearProcess()
        {
            // EntityId and editLvitem are not reset. Saving does not use them, and the next
            // double-click overwrites both.
            _headerData.ColumnName = string.Empty;
            _headerData.Parameter = string.Empty;
            _headerData.Formula = string.Empty;
            _headerData.PositiveSuffix = string.Empty;
            _headerData.NegativeSuffix = string.Empty;
            _headerData.PositivePrefix = string.Empty;
            _headerData.NegativePrefix = string.Empty;
            _headerData.DontCumulative = 0;
            _headerData.DontAbsolute = 0;
            // Puts the buttons back in insert mode, with Save shown and Update hidden.
            spDontCumulative.Visibility = Visibility.Visible;
            btnUpdate.Visibility = Visibility.Hidden;
            btnSave.Visibility = Visibility.Visible;
        }

        private void Lvitem_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            editLvitem = (sender as ListViewItem);

            // The sender is kept as the item being edited before its Tag is checked, so
            // UpdateProcess targets exactly this item.
            if (editLvitem != null && editLvitem.Tag != null)
            {
                RalsaZa.ToolModels.CumulativeColumnData cumulativedata = editLvitem.Tag as RalsaZa.ToolModels.CumulativeColumnData;
                if (cumulativedata != null)
                {
                    _headerData.ColumnName = cumulativedata.ColumnName;
                    _headerData.Parameter = cumulativedata.Parameter;
                    _headerData.Formula = cumulativedata.Formula;
                    _headerData.PositiveSuffix = cumulativedata.PositiveSuffix;
                    _headerData.NegativeSuffix = cumulativedata.NegativeSuffix;
                    _headerData.PositivePrefix = cumulativedata.PositivePrefix;
                    _headerData.NegativePrefix = cumulativedata.NegativePrefix;
                    // EntityId is copied here, unlike in CopyHeaderData, because UpdateQuery and
                    // UpdateColumnNameValidation pick out the row by it.
                    _headerData.EntityId = cumulativedata.EntityId;
                    _headerData.DontCumulative = cumulativedata.DontCumulative;
                    _headerData.DontAbsolute = cumulativedata.DontAbsolute;

                    spDontCumulative.Visibility = Visibility.Visible;
                }
            }
            // The switch to update mode happens even when the item has no usable Tag.
            btnSave.Visibility = Visibility.Hidden;
            btnUpdate.Visibility = Visibility.Visible;
        }

        private void btnFind_Click(object sender, RoutedEventArgs e)
        {

        }

        private void btnUpdate_Click(object sender, RoutedEventArgs e)
        {
            if (FieldsValidation())
            {
                // Uses the check that ignores this record's own row, unlike the save path.
                if (UpdateColumnNameValidation())
                {
                    UpdateProcess();
                }
                else
                {
                    _msgh.MessageBox(CalroVio.Enums.MessageType.Error_1, "Cumulative Column Name Already Exist.");
                }
            }
        }

        private string UpdateQuery()
        {
            // Builds its own PrepareQueryHelper instead of using _pqh, but the dictionary keys
            // match the ones GetDict builds.
            var tblprop = new TellaDex.Helpers.PrepareQueryHelper();
            Dictionary<string, object> Props = new Dictionary<string, object>();
            Props.Add("ColumnName", tblprop.GetStringValueForPosting(_headerData.ColumnName));
            Props.Add("Parameter", tblprop.GetStringValueForPosting(_headerData.Parameter));
            Props.Add("Formula", tblprop.GetStringValueForPosting(_headerData.Formula));
            Props.Add("DontCumulative", _headerData.DontCumulative);
            Props.Add("DontAbsolute", _headerData.DontAbsolute);
            Props.Add("PositivePrefix", tblprop.GetStringValueForPosting(_headerData.PositivePrefix));
            Props.Add("NegativePrefix", tblprop.GetStringValueForPosting(_headerData.NegativePrefix));
            Props.Add("PositiveSuffix", tblprop.GetStringValueForPosting(_headerData.PositiveSuffix));
            Props.Add("NegativeSuffix", tblprop.GetStringValueForPosting(_headerData.NegativeSuffix));
            // The row is picked out by EntityId alone; with EntityId 7 the condition is " Where
            // EntityId = 7".
            return tblprop.PrepareUpdateQuery("FusilCumulative", Props, " Where EntityId = " + _headerData.EntityId.ToString());
        }

        private void UpdateProcess()
        {
            string myQuery = UpdateQuery();
            string Executed_Status = new BelveLin.Helpers.GetDataBaseResultHelper().ExecuteQueryFromDB(myQuery);
            // As with saving, an empty status means success. On success the form is cleared back
            // to insert mode, after the list item is refreshed with the updated data.
            if (string.IsNullOrEmpty(Executed_Status))
            {
                _msgh.MessageBox(CalroVio.Enums.MessageType.Error_1, "Cumulative Column Updated successfully.");
                if (editLvitem != null)
                {
                    RalsaZa.ToolModels.CumulativeColumnData editdata = editLvitem.Tag as RalsaZa.ToolModels.CumulativeColumnData;
                    if (editdata != null)
                    {
                        // The Tag object is the same instance held in treelist, so that list sees
                        // the update too.
                        CopyHeaderData(editdata);
                    }
                    // Content is set separately because the list shows only the column name.
                    editLvitem.Content = _headerData.ColumnName;
                }
                ClearProcess();
            }
            else
            {
                // On failure the form stays in update mode with the values still filled in.
                _msgh.MessageBox(CalroVio.Enums.MessageType.Error_1, "Please check details.");
            }
        }

        private void chbxDontCumulative_Checked(object sender, RoutedEventArgs e)
        {

        }

        private void chbxDontAbsolute_Checked(object sender, RoutedEventArgs e)
        {

        }
    }
}
