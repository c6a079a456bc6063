/*
 * Lets the user define a new database table: pick a component, type a table name, add column rows
 * each with a column name and a type label, then save. The header fields bind to one shared
 * FCreateTableData; each Add copies its column name and type into a new row in the grid's
 * collection. Save checks the header and body, then CreateTableQuery turns the rows into one SQL
 * batch. That batch creates the table, registers it for the component, and records each column's
 * type label. A success resets the whole form.
 */
using TeltaZa.ControlFactory;
using BelveLin.Helpers;
using CalroVio.Enums;
using TellaDex.Helpers;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using JalveRio.Helpers;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace JalveRio.Views
{
    /// <summary>
    /// Interaction logic for FCreateTableUC.xaml
    /// </summary>
    public partial class FCreateTableUC : UserControl
    {
        #region Variables
        /// <summary>
        /// Holds what the entry form is editing: component, table name and the pending column and
        /// type. Both header panels share it as their DataContext.
        /// </summary>
        FCreateTableData _headerData;
        /// <summary>
        /// Rows that become the table's columns, in grid order; that order is the column order in
        /// the generated CREATE TABLE.
        /// </summary>
        ObservableCollection<FCreateTableData> bodyDataSource;
        /// <summary>
        /// Type labels offered in the combo; each Name must match a string tested in
        /// ReturnDefaultVar exactly, case included.
        /// </summary>
        List<CommonMstData> dataTypesList;
        MSGHelper _msgh;
        ToolDesignerHelper _tth;
        List<string> _componentList;
        #endregion

        #region Constructor
        public FCreateTableUC()
        {
            // Controls must exist before their DataContext and ItemsSource are set below.
            InitializeComponent();
            _headerData = new FCreateTableData();
            wpheader.DataContext = _headerData;
            wpheader2.DataContext = _headerData;
            bodyDataSource = new ObservableCollection<FCreateTableData>();
            dgbody.ItemsSource = bodyDataSource;
            dgbody.LoadingRow += Dgbody_LoadingRow;
            // The list is created before GetDataTypesList so the fill has a target, and before the
            // combo binds to it.
            dataTypesList = new List<CommonMstData>();
            GetDataTypesList();
            comboDataType.ItemsSource = dataTypesList;
            _componentList = _tth.GetComponentsList();
            comboComponent.ItemsSource = _componentList;
            comboComponent.Focus();
        }
        #endregion

        #region Events
        private void Dgbody_LoadingRow(object sender, DataGridRowEventArgs e)
        {
            // Row headers show 1-based positions, e.g. the third row shows "3"; they are set only
            // as rows load.
            e.Row.Header = (e.Row.GetIndex() + 1).ToString();
        }
        private void GetDataTypesList()
        {
            dataTypesList.Add(new CommonMstData { Id = 1, Name = "Identity" });
            dataTypesList.Add(new CommonMstData { Id = 2, Name = "Date" });
            dataTypesList.Add(new CommonMstData { Id = 3, Name = "Int" });
            dataTypesList.Add(new CommonMstData { Id = 4, Name = "bigInt" });
            dataTypesList.Add(new CommonMstData { Id = 5, Name = "Combo" });
            dataTypesList.Add(new CommonMstData { Id = 6, Name = "CustomCombo" });
            dataTypesList.Add(new CommonMstData { Id = 7, Name = "String(Max)" });
            dataTypesList.Add(new CommonMstData { Id = 8, Name = "Decimal" });
            dataTypesList.Add(new CommonMstData { Id = 9, Name = "Decimal(18,6)" });
        }
        private bool BodyValidation()
        {
            // Passes when at least one column row exists; row contents are not checked here.
            if (bodyDataSource.Count > 0)
            {
                return true;
            }
            return false;
        }
        private void txtTableName_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            //Allow only letters and digits
            e.Handled = !AllAreValidLettersNumericValues(e.Text);
        }
        /// <summary>
        /// Returns true for an empty string, since the loop has nothing to reject.
        /// </summary>
        private bool AllAreValidLettersNumericValues(string text)
        {
            foreach (char ch in text)
            {
                if (!char.IsLetterOrDigit(ch))
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Space is blocked on key down as a separate guard alongside the text-input filter,
        /// keeping table names free of spaces.
        /// </summary>
        private void txtTableName_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            //Disable Space 
            if (e.Key == Key.Space)
            {
                e.Handled = true;
            }
        }
        /// <summary>
        /// Checks run in order component, table name, body; only the first failing one is reported.
        /// </summary>
        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            if (!string.IsNullOrEmpty(_headerData.Component))
            {
                if (!string.IsNullOrEmpty(_headerData.TableName))
                {
                    if (BodyValidation() == true)
                    {
                        CreateTableQuery();
                    }
                    else
                    {
                        _msgh.ToastMessage(MessageType.Failed, "Please Check Body.");
                    }
                }
                else
                {
                    _msgh.ToastMessage(MessageType.Failed, "Table Name Required.");
                }
            }
            else
            {
                _msgh.ToastMessage(MessageType.Failed, "Please Select Component.");
            }
        }
        #endregion

        #region Method
        /// <summary>
        /// The last row is written without a trailing comma so the column list closes cleanly; all
        /// other rows end in " , ". For rows Id/Identity and Name/String(Max) this gives "[Id]
        /// [int] IDENTITY(1,1) NOT NULL , " then "[Name] [nvarchar](Max) default('') NOT NULL".
        /// Every row, last or not, also adds one insert into the column-properties table.
        /// </summary>
        private void CreateTableQuery()
        {
            StringBuilder sb = new StringBuilder();
            StringBuilder sbSPfus = new StringBuilder();
            sb.AppendLine("Create table dbo." + QuoteName(_headerData.TableName) + " (");
            for (int i = 0; i < bodyDataSource.Count; i++)
            {
                string query = ReturnDefaultVar(bodyDataSource[i].DataType);
                if ((i + 1) == bodyDataSource.Count)
                {
                    sb.AppendLine(QuoteName(bodyDataSource[i].TableColumnName) + " " + query + "");
                    sbSPfus.AppendLine("Insert Into dbo.LandevelUserColumnProperties values('" + SqlText(_headerData.TableName) + "','" + SqlText(bodyDataSource[i].TableColumnName) + "','" + SqlText(bodyDataSource[i].DataType) + "')");
                }
                else
                {
                    sb.AppendLine(QuoteName(bodyDataSource[i].TableColumnName) + " " + query + " , ");
                    sbSPfus.AppendLine("Insert Into dbo.LandevelUserColumnProperties values('" + SqlText(_headerData.TableName) + "','" + SqlText(bodyDataSource[i].TableColumnName) + "','" + SqlText(bodyDataSource[i].DataType) + "')");
                }
            }
            // Closes the CREATE TABLE before the follow-on inserts are appended to the same batch.
            sb.AppendLine(" ) ");
            // Registers the new table under the chosen component with TypeId 1 in the components
            // table.
            Dictionary<string, object> tdParams = new Dictionary<string, object>
            {
                {"ComponentName", new PrepareQueryHelper().GetStringValueForPostingNew(_headerData.Component)},
                {"TableName", new PrepareQueryHelper().GetStringValueForPosting(_headerData.TableName)},
                {"TypeId", 1},
            };
            sb.AppendLine(new PrepareQueryHelper().PrepareInsertQuery(FTables.LandevelComponentsTables.ToString(), tdParams));
            //Combining with User Table
            sb.AppendLine(sbSPfus.ToString());
            string result = new GetDataBaseResultHelper().ExecuteQueryFromDB(sb.ToString());
            // An empty result string is treated as success; any other text counts as failure and
            // the form is kept for correction.
            if (string.IsNullOrEmpty(result))
            {
                _msgh.ToastMessage(MessageType.Success, "Table Created Succesfully.");
                Clear();
            }
            else
            {
                _msgh.ToastMessage(MessageType.Failed, "Please check details.");
            }
        }
        /// <summary>
        /// Bracket-quotes an identifier, doubling any closing bracket: "a]b" becomes "[a]]b]". Null
        /// becomes "[]".
        /// </summary>
        private static string QuoteName(string name)
        {
            return "[" + (name ?? string.Empty).Replace("]", "]]") + "]";
        }
        /// <summary>
        /// Doubles single quotes for use inside a SQL string literal: "O'Neil" becomes "O''Neil".
        /// Null becomes an empty string.
        /// </summary>
        private static string SqlText(string value)
        {
            return (value ?? string.Empty).Replace("'", "''");
        }
        /// <summary>
        /// Resets both header and body, so the form starts over for a new table.
        /// </summary>
        private void Clear()
        {
            _headerData.TableName = string.Empty;
            _headerData.TableColumnName = string.Empty;
            _headerData.DataType = null;
            _headerData.Component = null;
            bodyDataSource.Clear();
        }
        /// <summary>
        /// Maps a type label to its column definition. Combo, CustomCombo and bigInt all give
        /// bigInt; "Decimal" gives Decimal(12,6). A label matching none returns an empty string, so
        /// the column gets no type text.
        /// </summary>
        private string ReturnDefaultVar(string dataType)
        {
            string val = string.Empty;
            if (dataType == "Identity")
            {
                val = " [int] IDENTITY(1,1) NOT NULL";
            }
            else if (dataType == "Int")
            {
                val = "Int Default(0) NOT NULL";
            }
            else if (dataType == "Decimal")
            {
                val = "Decimal(12,6) Default(0) NOT NULL";
            }
            else if (dataType == "Date")
            {
                val = "DateTime default(getdate()) NOT NULL";
            }
            else if (dataType == "Combo")
            {
                val = "bigInt default(0) NOT NULL";
            }
            else if (dataType == "bigInt")
            {
                val = "bigInt default(0) NOT NULL";
            }
            else if (dataType == "CustomCombo")
            {
                val = "bigInt default(0) NOT NULL";
            }
            else if (dataType == "String(Max)")
            {
                val = "[nvarchar](Max) default('') NOT NULL";
            }
            else if (dataType == "Decimal(18,6)")
            {
                val = "Decimal(18,6) Default(0) NOT NULL";
            }
            return val;
        }
        #endregion

        #region CommonButton
        private void btnClear_Click(object sender, RoutedEventArgs e)
        {
            Clear();
        }
        #endregion

        #region ContextMenu Event
        //Delete Row
        private void mihbodyDelete_Click(object sender, RoutedEventArgs e)
        {
            HeaderDesignRowDeleteProcess();
        }
        private void HeaderDesignRowDeleteProcess()
        {
            // Deletes the row holding the current cell; with no current row item nothing is
            // removed or reported.
            FCreateTableData dto = dgbody.CurrentCell.Item as FCreateTableData;
            if (dto != null)
            {
                bodyDataSource.Remove(dto);
                // Headers are only set as rows load, so the helper is given the grid and the new
                // count after the removal.
                DataGridHelper.RefreshingDataGridRowHeaderByRowDeletion(this.dgbody, bodyDataSource.Count);
                _msgh.MessageBox(MessageType.Information, "Row deleted successfully.");
            }
            // Selection unit is set back to cell-or-row-header whether or not a row was deleted.
            dgbody.SelectionUnit = DataGridSelectionUnit.CellOrRowHeader;
        }
        #endregion

        #region DataGrid Buttons
        /// <summary>
        /// Column name is checked before type; both must be set before a row is added.
        /// </summary>
        private void btnAdd_Click(object sender, RoutedEventArgs e)
        {
            if (!string.IsNullOrEmpty(_headerData.TableColumnName))
            {
                if (!string.IsNullOrEmpty(_headerData.DataType))
                {
                    // A new object is added rather than _headerData itself, so clearing the entry
                    // fields leaves the added row untouched.
                    FCreateTableData dto = new FCreateTableData();
                    dto.TableColumnName = _headerData.TableColumnName;
                    dto.DataType = _headerData.DataType;
                    bodyDataSource.Add(dto);
                    ClearDetails();
                    // Focus returns to the column name box so the next column can be typed
                    // straight away.
                    txtTableColumnName.Focus();
                }
                else
                {
                    _msgh.ToastMessage(MessageType.Failed, "Please Enter Data Type.");
                }
            }
            else
            {
                _msgh.ToastMessage(MessageType.Failed, "Please Enter Table Column Name.");
            }
        }
        private void btnClearDetails_Click(object sender, RoutedEventArgs e)
        {
            ClearDetails();
        }
        /// <summary>
        /// Clears only the column entry fields; component, table name and added rows stay.
        /// </summary>
        private void ClearDetails()
        {
            _headerData.TableColumnName = string.Empty;
            _headerData.DataType = null;
        }
        #endregion
    }
}
