/*
 * Provides a dialog for defining formula columns for a report. Name, formula and data type are
 * entered into a header object bound to the input panel; after checks, each entry is copied as a
 * new row into an observable collection shown in a grid. The grid is built in the constructor and
 * filled from "FormulaData" XML children when the control loads. Rows are removed through a
 * delete-button column. An expression editor offers the report's existing columns as typed fields,
 * and its result is written back into the header formula.
 */
using DevExpress.Xpf.ExpressionEditor;
using CalroVio.Enums;
using FI_MessageLib.Default;
using FI_MessageLib.Helper;
using GarbeVik.Helpers;
using GarbeVik.Models;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Xml.Linq;

namespace GarbeVik.Configuration
{
    public partial class FormulaColumnUC : UserControl
    {
        /// <summary>
        /// Grid built in code from three fixed column definitions plus a delete column, and placed
        /// into columncolorgrid.
        /// </summary>
        ReportDevExpGridControl formulagridcontrol;
        /// <summary>
        /// Rows shown in the grid; XML-loaded entries, added entries and deletions all go through
        /// this collection, so the grid follows them.
        /// </summary>
        public ObservableCollection<FormulaColumnData> _bodyDataSource;
        public CustomWindow win = null;
        /// <summary>
        /// Input row bound to wpHeader; btnAdd_Click copies its values into a new row, and
        /// ClearProcess resets it.
        /// </summary>
        private FormulaColumnData _headerData = null;
        private MSGHelper _msgh;
        private XElement _formuladataXele = null;
        /// <summary>
        /// Existing report columns, used both to reject a duplicate column name and as the field
        /// list of the expression editor.
        /// </summary>
        private List<LandevelReportColumnsData> _reportColumnsList = null;
        public FormulaColumnUC(XElement formuladataXele, List<LandevelReportColumnsData> reportColumnsList)
        {
            InitializeComponent();

            _reportColumnsList = reportColumnsList;
            _formuladataXele = formuladataXele;
            // The header object must exist before it becomes the DataContext, so the input
            // bindings have a target from the start.
            _headerData = new FormulaColumnData();
            wpHeader.DataContext = _headerData;
            _bodyDataSource = new ObservableCollection<FormulaColumnData>();
            comboDataType.ItemsSource = GetDataTypesList();
            // The grid is built here, but rows from the XML arrive only in the Loaded handler, so
            // it starts empty.
            FormulaColumnGridControl();
            // Wraps this control in a host window with OK and Cancel buttons and the title
            // "Formula".
            win = new CustomWindow(this, "OK", "Cancel", "Formula", false);
            win.Width = 880; win.Height = 560;
            Loaded += FormulaColumnUC_Loaded;
            // Shows a nested IIf example that compares [Due Date] with Date() and yields one of
            // three labels.
            lblTestFormula6.Text = "IIf([Due Date]<Date(),'OVERDUE',IIf([Due Date]=Date(),'Due today','Not Yet Due'))";
            // All seven sample-formula labels take the session's application font size.
            lblTestFormula1.FontSize = (double)LoginUserSessionForDataLib._appFontSize;
            lblTestFormula2.FontSize = (double)LoginUserSessionForDataLib._appFontSize;
            lblTestFormula3.FontSize = (double)LoginUserSessionForDataLib._appFontSize;
            lblTestFormula4.FontSize = (double)LoginUserSessionForDataLib._appFontSize;
            lblTestFormula5.FontSize = (double)LoginUserSessionForDataLib._appFontSize;
            lblTestFormula6.FontSize = (double)LoginUserSessionForDataLib._appFontSize;
            lblTestFormula7.FontSize = (double)LoginUserSessionForDataLib._appFontSize;
        }

        private List<string> GetDataTypesList()
        {
            // Types offered in the combo; btnAdd_Click stores the chosen one with "Formula"
            // appended.
            return new List<string>() { "Int", "Amount", "Qty", "Rate", "String" };
        }

        private void FormulaColumnUC_Loaded(object sender, RoutedEventArgs e)
        {
            AssignValuesToBodyDataSource(_formuladataXele);
        }

        private void AssignValuesToBodyDataSource(XElement formulaDataXEle)
        {
            // A null element, or one with no children, leaves the collection unchanged.
            if (formulaDataXEle != null && formulaDataXEle.HasElements)
            {
                foreach (XElement ele in formulaDataXEle.Elements())
                {
                    // Children with any other name are skipped.
                    if (ele.Name.ToString().Equals("FormulaData"))
                    {
                        FormulaColumnData formulaColumnData = new FormulaColumnData();
                        // All three attributes must be present: Attribute returns null for a
                        // missing one, and reading Value then throws. The DataType is stored as
                        // written in the XML, with no suffix added.
                        formulaColumnData.ColumnName = ele.Attribute("ColumnName").Value;
                        formulaColumnData.Formula = ele.Attribute("Formula").Value;
                        formulaColumnData.DataType = ele.Attribute("DataType").Value;
                        _bodyDataSource.Add(formulaColumnData);
                    }
                    formulagridcontrol.ItemsSource = _bodyDataSource;
                }
            }
        }

        private void FormulaColumnGridControl()
        {
            List<LandevelReportColumnsData> reportColumns = GetReportColumnsList();
            formulagridcontrol = new ReportDesignerHelper().GetReportDevExpGridControlByColumns(reportColumns);
            // Extra first column (VisibleIndex 0), 30 wide, whose editor button deletes the row it
            // belongs to.
            DevExpress.Xpf.Grid.GridColumn g1 = new DevExpress.Xpf.Grid.GridColumn();
            g1.Header = "Del";
            g1.VisibleIndex = 0;
            DevExpress.Xpf.Editors.Settings.ButtonEditSettings dtpsettings = new DevExpress.Xpf.Editors.Settings.ButtonEditSettings();
            dtpsettings.DefaultButtonClick += Txtedit_ColColorDefaultButtonClick;
            dtpsettings.ShowText = true;
            g1.EditSettings = dtpsettings;
            g1.Width = 30;
            formulagridcontrol.Columns.Add(g1);

            formulagridcontrol.HorizontalAlignment = HorizontalAlignment.Stretch;
            formulagridcontrol.VerticalAlignment = VerticalAlignment.Stretch;
            // The view model's Tag refers back to the grid control.
            formulagridcontrol._viewModel.Tag = formulagridcontrol;
            formulagridcontrol.ItemsSource = _bodyDataSource;
            columncolorgrid.Children.Add(formulagridcontrol);
        }

        private void Txtedit_ColColorDefaultButtonClick(object sender, RoutedEventArgs e)
        {
            // Walks from the clicked editor through its EditGridCellData to the bound row object;
            // if any link is missing or the row is not a FormulaColumnData, nothing is removed.
            if (sender is DevExpress.Xpf.Editors.ButtonEdit)
            {
                DevExpress.Xpf.Editors.ButtonEdit btnedit = (DevExpress.Xpf.Editors.ButtonEdit)sender;
                if (btnedit.DataContext != null && btnedit.DataContext is DevExpress.Xpf.Grid.EditGridCellData)
                {
                    var _rowData = (DevExpress.Xpf.Grid.EditGridCellData)btnedit.DataContext;
                    if (_rowData != null && _rowData.RowData != null && _rowData.RowData.Row != null)
                    {
                        FormulaColumnData formulaColumnData = _rowData.RowData.Row as FormulaColumnData;
                        if (formulaColumnData != null)
                        {
                            // Removing from the observable collection updates the grid.
                            _bodyDataSource.Remove(formulaColumnData);
                            formulagridcontrol.ItemsSource = _bodyDataSource;
                        }
                    }
                }
            }
        }

        private List<LandevelReportColumnsData> GetReportColumnsList()
        {
            List<LandevelReportColumnsData> columnsList = new List<LandevelReportColumnsData>();
            // Position takes the count before each Add, so the three columns get 0, 1 and 2; the
            // column names come from ReportCols, which matches the FormulaColumnData properties.
            columnsList.Add(new LandevelReportColumnsData() { ColumnName = ReportCols.ColumnName.ToString(), DataType = FDataTypes.String.ToString(), Caption = "Column Name", Position = columnsList.Count, Width = 100 });
            columnsList.Add(new LandevelReportColumnsData() { ColumnName = ReportCols.Formula.ToString(), DataType = FDataTypes.String.ToString(), Caption = "Formula", ReadOnly = false, Position = columnsList.Count, Width = 150 });
            columnsList.Add(new LandevelReportColumnsData() { ColumnName = ReportCols.DataType.ToString(), DataType = FDataTypes.String.ToString(), Caption = "Data Type", Position = columnsList.Count, Width = 100 });
            return columnsList;
        }

        private void btnAdd_Click(object sender, RoutedEventArgs e)
        {
            // Checks run in a fixed order (name, formula, data type, uniqueness). The first one
            // that fails shows an alert and, for an empty field, moves focus to that input.
            if (!string.IsNullOrEmpty(_headerData.ColumnName))
            {
                if (!string.IsNullOrEmpty(_headerData.Formula))
                {
                    if (!string.IsNullOrEmpty(_headerData.DataType))
                    {
                        // The entered name is compared with each report column's ColumnName using
                        // case-sensitive Equals; for example "Total" and "total" count as
                        // different names.
                        if (_reportColumnsList.Where(x => x.ColumnName.Equals(_headerData.ColumnName)).FirstOrDefault() == null)
                        {
                            FormulaColumnData data = new FormulaColumnData();
                            data.ColumnName = _headerData.ColumnName;
                            data.Formula = _headerData.Formula;
                            // A chosen "Int", for example, is stored as "IntFormula".
                            data.DataType = _headerData.DataType + "Formula";
                            _bodyDataSource.Add(data);
                            // The inputs are cleared only after a row was added; after a failed
                            // check the entered values stay.
                            ClearProcess();
                        }
                        else
                        {
                            _msgh.MessageBox(MessageType.Alert, "Column Name already exists.");
                        }
                    }
                    else
                    {
                        _msgh.MessageBox(MessageType.Alert, "Please enter Data Type.");
                        comboDataType.Focus();
                    }
                }
                else
                {
                    _msgh.MessageBox(MessageType.Alert, "Please enter Formula.");
                    txtFormula.Focus();
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Alert, "Please enter Column Name.");
                txtColumnName.Focus();
            }
        }

        private void ClearProcess()
        {
            _headerData.ColumnName = string.Empty;
            _headerData.Formula = string.Empty;
            // Data type goes to null rather than an empty string, so the combo shows no selection
            // and the empty check in btnAdd_Click still applies.
            _headerData.DataType = null;
        }

        private void btnClear_Click(object sender, RoutedEventArgs e)
        {
            ClearProcess();
        }

        private void btnexpressionEditor_Click(object sender, RoutedEventArgs e)
        {
            ExpressionEditorControl ctrl = new ExpressionEditorControl();
            // Each report column is added under the "Fields" category with a CLR type chosen from
            // its DataType string, so the editor knows which operations fit the field.
            var context = DevExpress.Xpf.ExpressionEditor.ExpressionEditorContextHelper.GetContext(true, true, false, null);

            if (_reportColumnsList != null)
            {
                for (int i = 0; i < _reportColumnsList.Count; i++)
                {
                    LandevelReportColumnsData landevelReportColumns = _reportColumnsList[i];
                    if (landevelReportColumns != null)
                    {
                        // Number, Currency, Amount, Decimal, Qty, Rate and Req_Qty become decimal;
                        // "Int" becomes int; any other type, dates included, is offered as string.
                        if (landevelReportColumns.DataType.Equals(LandevelDataTypes.Number.ToString())
                        || landevelReportColumns.DataType.Equals(LandevelDataTypes.Currency.ToString())
                        || landevelReportColumns.DataType.Equals(LandevelDataTypes.Amount.ToString())
                        || landevelReportColumns.DataType.Equals("Decimal")
                        || landevelReportColumns.DataType.Equals(LandevelDataTypes.Qty.ToString())
                        || landevelReportColumns.DataType.Equals(LandevelDataTypes.Rate.ToString())
                        || landevelReportColumns.DataType.Equals(LandevelDataTypes.Req_Qty.ToString()))
                        {
                            context.Columns.Add(new DevExpress.Data.Controls.ExpressionEditor.ColumnInfo("Fields")
                            {
                                Name = landevelReportColumns.ColumnName,
                                Description = landevelReportColumns.Caption,
                                Type = typeof(decimal)
                            });
                        }
                        else if (landevelReportColumns.DataType.Equals("Int"))
                        {
                            context.Columns.Add(new DevExpress.Data.Controls.ExpressionEditor.ColumnInfo("Fields")
                            {
                                Name = landevelReportColumns.ColumnName,
                                Description = landevelReportColumns.Caption,
                                Type = typeof(int)
                            });
                        }
                        else
                        {
                            context.Columns.Add(new DevExpress.Data.Controls.ExpressionEditor.ColumnInfo("Fields")
                            {
                                Name = landevelReportColumns.ColumnName,
                                Description = landevelReportColumns.Caption,
                                Type = typeof(string)
                            });
                        }
                    }
                }
            }
            ctrl.Context = context;
            CustomWindow cwin = new CustomWindow(ctrl, "Ok", "Cancel", "Expression Editor", false);
            cwin.Width = 800; cwin.Height = 500;
            // OK runs ExpressionEditorOkClickProcess, which saves and closes; Cancel leaves the
            // header formula unchanged.
            cwin._ButtonOkClickEvent += (btnoks, btnoke) => ExpressionEditorOkClickProcess(ctrl, cwin);
            cwin.ShowDialog();
        }

        private void ExpressionEditorOkClickProcess(ExpressionEditorControl ctrl, CustomWindow cwin)
        {
            // Running SaveCommand first commits the editor's text to EditValue, which is then
            // read.
            ctrl.SaveCommand.Execute(null);
            if (ctrl != null && ctrl.EditValue != null)
            {
                // A null EditValue keeps the previous formula.
                _headerData.Formula = ctrl.EditValue;
            }
            if (cwin != null)
            {
                cwin.Close();
            }
        }

        private void txtColumnName_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Marking the event handled drops the typed text, so a column name can only take
            // letters and digits; for example "Net-Amt" loses the hyphen.
            e.Handled = !AllAreValidLettersNumericValues(e.Text);
        }

        private bool AllAreValidLettersNumericValues(string text)
        {
            foreach (var chr in text)
            {
                if (!(char.IsLetterOrDigit(chr)))
                {
                    return false;
                }
            }
            return true;
        }

        private void txtColumnName_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // A space typed in a WPF TextBox does not reach PreviewTextInput, so it is blocked
            // here at key level.
            if (e.Key == Key.Space) { e.Handled = true; }
        }
    }
}
