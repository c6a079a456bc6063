/*
 * Edits two lists of conditional color rules for a report: one for column colors and one for row
 * colors. Each rule holds a member name, an operator ("==" or "Is Between"), one or two values and
 * a color name. The constructor builds one grid per list, hosts the control in a CustomWindow and
 * fills the operator, color and member combo boxes. The saved rules arrive as an XElement and are
 * copied into the two observable collections only when the control raises Loaded. Each list has a
 * header form bound to its own header object; the add handlers validate that object and copy it
 * into a new rule, a "Del" button column removes rules, and the OK handler writes both collections
 * back into a ColorsData element of the shape the loader reads.
 */
using CalroVio.Enums;
using FI_MessageLib.Default;
using FI_MessageLib.Helper;
using GarbeVik.Helpers;
using GarbeVik.Models;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Xml.Linq;

namespace GarbeVik.Configuration
{
    /// <summary>
    /// Interaction logic for AssignColorsUCForReports.xaml
    /// </summary>
    public partial class AssignColorsUCForReports : UserControl
    {
        /// <summary>
        /// Grids created by ColumnColorsGridControl and RowColorsGridControl. The constructor calls
        /// those methods before the collections below are created.
        /// </summary>
        ReportDevExpGridControl reportColumnColorsGC;
        ReportDevExpGridControl reportRowColorsGC;
        /// <summary>
        /// Header objects used as the DataContext of wpHeader and rowwpHeader. They hold the rule
        /// being typed in. Their values are copied into new objects rather than added directly, so
        /// the form can be cleared without changing a stored rule.
        /// </summary>
        ReportColumnsAssigningWindowData _headerData;
        ReportColumnsAssigningWindowData _headerrowData;
        /// <summary>
        /// Window that hosts this control with OK and Cancel buttons; btnOk_Click sets its
        /// OKClicked flag and closes it.
        /// </summary>
        public CustomWindow win;
        MSGHelper msg;
        public List<string> operatorlist;
        public List<string> operatorrowlist;
        public List<string> memberList;
        /// <summary>
        /// Rule lists shown in the column grid and the row grid; btnOk_Click serialises them in
        /// collection order.
        /// </summary>
        public ObservableCollection<ReportColumnsAssigningWindowData> _bodyDataSource;
        public ObservableCollection<ReportColumnsAssigningWindowData> _bodyrowDataSource;
        /// <summary>
        /// Names of the public static properties of System.Drawing.Color. Both color combo boxes
        /// share this list, and the clear handlers hand it back to them.
        /// </summary>
        List<string> colorlist = new List<string>();

        /// <summary>
        /// Saved rules passed to the constructor and kept until Loaded.
        /// </summary>
        XElement _colorDataXEle;
        public AssignColorsUCForReports(List<string> columnnameslist, XElement colorDataXEle)
        {
            InitializeComponent();

            _colorDataXEle = colorDataXEle;

            // Both grids are built here, before _bodyDataSource and _bodyrowDataSource are created
            // below, so the ItemsSource they set at this point is null.
            // AssignValuesToBodyDataSource and the add handlers assign the collections again
            // later.
            ColumnColorsGridControl();

            RowColorsGridControl();

            win = new CustomWindow(this, "OK", "Cancel", "Color Assigning Window", false);
            win.Width = 880;
            win.Height = 560;

            operatorlist = GetOperatorList();

            _headerData = new ReportColumnsAssigningWindowData();
            _headerrowData = new ReportColumnsAssigningWindowData();
            _bodyDataSource = new ObservableCollection<ReportColumnsAssigningWindowData>();
            _bodyrowDataSource = new ObservableCollection<ReportColumnsAssigningWindowData>();

            // These bindings tie the form fields to _headerData and _headerrowData. btnClear_Click
            // and btnrowClear_Click replace those objects and must rebind for the same reason.
            wpHeader.DataContext = _headerData;
            rowwpHeader.DataContext = _headerrowData;

            comboOperator.ItemsSource = operatorlist;
            comboOperator.SelectionChanged += comboOperator_SelectionChanged;

            comborowOperator.ItemsSource = operatorlist;
            comborowOperator.SelectionChanged += comboRowOperator_SelectionChangedForRowColor;

            comborowOperator.ItemsSource = operatorlist;

            colorlist = GetColorsList();
            comboColor.ItemsSource = colorlist;
            comborowColor.ItemsSource = colorlist;

            comboColor.SelectionChanged += comboColor_SelectionChanged;
            comborowColor.SelectionChanged += comborowColor_SelectionChanged;

            // The row operator combo ends up with its own list instance, replacing the
            // operatorlist assigned above. Both lists hold the same two operators in the same
            // order, which the index check in comboRowOperator_SelectionChangedForRowColor depends
            // on.
            operatorrowlist = GetOperatorList();
            comborowOperator.ItemsSource = operatorrowlist;

            // Both member combos share the caller's column name list.
            comboMemberName.ItemsSource = columnnameslist;
            comborowMemberName.ItemsSource = columnnameslist;

            // Loading the saved rules waits for Loaded, by which time both collections exist.
            this.Loaded += AssignColorsUCForReports_Loaded;
        }

        private void AssignColorsUCForReports_Loaded(object sender, RoutedEventArgs e)
        {
            AssignValuesToBodyDataSource(_colorDataXEle);
        }

        /// <summary>
        /// Children named ColumnColors go to the column list and children named RowColors to the
        /// row list; any other child is ignored. Inside those groups, every child element is read
        /// whatever its name. Each one must carry Member, Operator, Value1, Value2 and Color
        /// attributes, because Attribute returns null for a missing one and reading Value from null
        /// throws. A null or childless element loads nothing.
        /// </summary>
        private void AssignValuesToBodyDataSource(XElement colorDataXEle)
        {
            if (colorDataXEle != null && colorDataXEle.HasElements)
            {
                foreach (XElement ele in colorDataXEle.Elements())
                {
                    if (ele.Name.ToString().Equals("ColumnColors"))
                    {
                        foreach (XElement x in ele.Elements())
                        {
                            ReportColumnsAssigningWindowData transferObj = new ReportColumnsAssigningWindowData();

                            transferObj.Member = x.Attribute("Member").Value;
                            transferObj.Operator = x.Attribute("Operator").Value;
                            transferObj.Value1 = x.Attribute("Value1").Value;
                            transferObj.Value2 = x.Attribute("Value2").Value;
                            transferObj.Color = x.Attribute("Color").Value;

                            _bodyDataSource.Add(transferObj);
                        }
                    }
                    else if (ele.Name.ToString().Equals("RowColors"))
                    {
                        foreach (XElement x in ele.Elements())
                        {
                            ReportColumnsAssigningWindowData transferObj = new ReportColumnsAssigningWindowData();

                            transferObj.Member = x.Attribute("Member").Value;
                            transferObj.Operator = x.Attribute("Operator").Value;
                            transferObj.Value1 = x.Attribute("Value1").Value;
                            transferObj.Value2 = x.Attribute("Value2").Value;
                            transferObj.Color = x.Attribute("Color").Value;

                            _bodyrowDataSource.Add(transferObj);
                        }
                    }

                    // These assignments sit inside the outer loop, so they run once per top-level
                    // child, each time with the same two collections.
                    reportColumnColorsGC.ItemsSource = _bodyDataSource;
                    reportRowColorsGC.ItemsSource = _bodyrowDataSource;
                }

            }
        }

        #region Column Colors

        /// <summary>
        /// Names used as grid column names. Each ToString() value, such as "Member", matches the
        /// rule property of the same name.
        /// </summary>
        public enum ReportCols
        {
            ColumnName,
            Member,
            Operator,
            Value1,
            Value2,
            Color,
            tbColorDisplay
        }

        /// <summary>
        /// Builds the column rule grid from the five definitions in GetReportColumnsList, adds a
        /// 30-wide "Del" column at visible index 0 and places the grid in columncolorgrid.
        /// </summary>
        private void ColumnColorsGridControl()
        {
            List<LandevelReportColumnsData> ColumnList = GetReportColumnsList();

            reportColumnColorsGC = new ReportDesignerHelper().GetReportDevExpGridControlByColumns(ColumnList);

            DevExpress.Xpf.Grid.GridColumn deletecol = new DevExpress.Xpf.Grid.GridColumn();

            deletecol.Header = "Del";
            deletecol.VisibleIndex = 0;
            // The delete column uses a ButtonEditSettings editor so each cell shows a button.
            // Clicking it raises DefaultButtonClick, which Txtedit_ColColorDefaultButtonClick
            // handles.
            DevExpress.Xpf.Editors.Settings.ButtonEditSettings txtedit = new DevExpress.Xpf.Editors.Settings.ButtonEditSettings();
            txtedit.DefaultButtonClick += Txtedit_ColColorDefaultButtonClick;
            txtedit.ShowText = true;
            deletecol.EditSettings = txtedit;
            deletecol.Width = 30;

            reportColumnColorsGC.Columns.Add(deletecol);

            reportColumnColorsGC.HorizontalAlignment = HorizontalAlignment.Stretch;
            reportColumnColorsGC.VerticalAlignment = VerticalAlignment.Stretch;

            columnsTabItem.Background = LoginUserSessionForDataLib._headerBackground;

            reportColumnColorsGC._viewModel.Tag = reportColumnColorsGC;

            // When the constructor reaches this line, _bodyDataSource is still null; the list is
            // attached later.
            reportColumnColorsGC.ItemsSource = _bodyDataSource;

            columncolorgrid.Children.Add(reportColumnColorsGC);
        }

        /// <summary>
        /// Same construction as ColumnColorsGridControl, applied to the row rule grid with
        /// ReportOptionsRowControlColumnsList and Txtedit_RowColorDefaultButtonClick. The stretch
        /// alignment is not set here.
        /// </summary>
        private void RowColorsGridControl()
        {
            List<LandevelReportColumnsData> ColumnList = ReportOptionsRowControlColumnsList();

            reportRowColorsGC = new ReportDesignerHelper().GetReportDevExpGridControlByColumns(ColumnList);

            DevExpress.Xpf.Grid.GridColumn deletecol = new DevExpress.Xpf.Grid.GridColumn();

            deletecol.Header = "Del";
            deletecol.VisibleIndex = 0;
            DevExpress.Xpf.Editors.Settings.ButtonEditSettings txtedit = new DevExpress.Xpf.Editors.Settings.ButtonEditSettings();
            txtedit.DefaultButtonClick += Txtedit_RowColorDefaultButtonClick;
            txtedit.ShowText = true;
            deletecol.EditSettings = txtedit;
            deletecol.Width = 30;

            reportRowColorsGC.Columns.Add(deletecol);

            rowcolumnsTabItem.Background = LoginUserSessionForDataLib._headerBackground;

            reportRowColorsGC._viewModel.Tag = reportRowColorsGC;

            rowcolumncolorgrid.Children.Add(reportRowColorsGC);
            // As with the column grid, _bodyrowDataSource is still null when the constructor
            // reaches this line.
            reportRowColorsGC.ItemsSource = _bodyrowDataSource;
        }

        /// <summary>
        /// Finds which rule a "Del" button belongs to. The ButtonEdit's DataContext is the grid's
        /// EditGridCellData, whose RowData.Row is the ReportColumnsAssigningWindowData shown in
        /// that row. Removing it from the observable collection removes the row from the grid. If
        /// any link in that chain is null or of another type, the list stays unchanged.
        /// </summary>
        private void Txtedit_RowColorDefaultButtonClick(object sender, RoutedEventArgs e)
        {
            DevExpress.Xpf.Editors.ButtonEdit edit = sender as DevExpress.Xpf.Editors.ButtonEdit;

            if (edit != null && edit.DataContext != null && edit.DataContext is DevExpress.Xpf.Grid.EditGridCellData)
            {
                DevExpress.Xpf.Grid.EditGridCellData data = edit.DataContext as DevExpress.Xpf.Grid.EditGridCellData;
                if (data != null && data.RowData != null && data.RowData.Row != null)
                {
                    ReportColumnsAssigningWindowData rowdata = data.RowData.Row as ReportColumnsAssigningWindowData;
                    if (rowdata != null)
                    {
                        _bodyrowDataSource.Remove(rowdata);
                        reportRowColorsGC.ItemsSource = _bodyrowDataSource;
                    }
                }
            }
        }

        /// <summary>
        /// Same lookup as Txtedit_RowColorDefaultButtonClick, but it removes the rule from the
        /// column rule list.
        /// </summary>
        private void Txtedit_ColColorDefaultButtonClick(object sender, RoutedEventArgs e)
        {
            DevExpress.Xpf.Editors.ButtonEdit edit = sender as DevExpress.Xpf.Editors.ButtonEdit;

            if (edit != null && edit.DataContext != null && edit.DataContext is DevExpress.Xpf.Grid.EditGridCellData)
            {
                DevExpress.Xpf.Grid.EditGridCellData data = edit.DataContext as DevExpress.Xpf.Grid.EditGridCellData;
                if (data != null && data.RowData != null && data.RowData.Row != null)
                {
                    ReportColumnsAssigningWindowData rowdata = data.RowData.Row as ReportColumnsAssigningWindowData;
                    if (rowdata != null)
                    {
                        _bodyDataSource.Remove(rowdata);
                        reportColumnColorsGC.ItemsSource = _bodyDataSource;
                    }
                }
            }
        }

        /// <summary>
        /// Reads Color from the combo's DataContext, the header object the form is bound to, rather
        /// than from the selection. A name such as "Red" is converted by WPF's BrushConverter into
        /// a SolidColorBrush that becomes tbColorDisplay's background. When Color is null or empty,
        /// as after ClearHeaderColumnColors, the swatch keeps its previous color.
        /// </summary>
        private void comboColor_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ReportColumnsAssigningWindowData data = (sender as ComboBox).DataContext as ReportColumnsAssigningWindowData;

            if (data != null && !string.IsNullOrEmpty(data.Color))
            {
                SolidColorBrush brush = (SolidColorBrush)new BrushConverter().ConvertFromString(data.Color);
                tbColorDisplay.Background = brush;
            }
        }

        /// <summary>
        /// Adds the header form as a new column rule once AssignColorsValidationProcess accepts it.
        /// The values are copied into a new object so that clearing the header afterwards leaves
        /// the stored rule intact. Focus then moves to the window's OK button.
        /// </summary>
        private void btnAdd_Click(object sender, RoutedEventArgs e)
        {
            if (AssignColorsValidationProcess())
            {
                if (!string.IsNullOrEmpty(_headerData.Operator) && !string.IsNullOrEmpty(_headerData.Value1) && !string.IsNullOrEmpty(_headerData.Color))
                {
                    ReportColumnsAssigningWindowData transferObj = new ReportColumnsAssigningWindowData();

                    transferObj.Member = _headerData.Member;
                    transferObj.Operator = _headerData.Operator;
                    transferObj.Value1 = _headerData.Value1;
                    transferObj.Value2 = _headerData.Value2;
                    transferObj.Color = _headerData.Color;

                    _bodyDataSource.Add(transferObj);
                    reportColumnColorsGC.ItemsSource = _bodyDataSource;
                    ClearHeaderColumnColors();
                    win.btnOk.Focus();
                }

            }
        }

        /// <summary>
        /// Resets the same header object the form is bound to instead of replacing it, so
        /// wpHeader's DataContext still points at _headerData. Value1 and Value2 become empty
        /// strings; the other fields become null.
        /// </summary>
        private void ClearHeaderColumnColors()
        {
            _headerData.Member = null;
            _headerData.Operator = null;
            _headerData.Value1 = string.Empty;
            _headerData.Value2 = string.Empty;
            _headerData.Color = null;
        }

        /// <summary>
        /// Checks the header in a fixed order (Member, Color, Operator, then the values) and stops
        /// at the first gap, showing a message and focusing the field to fill. "==" needs only
        /// Value1; "Is Between" needs Value1 and Value2. For example, Member "Amount", Color "Red",
        /// Operator "Is Between", Value1 "10" and an empty Value2 shows "Please select Value2." and
        /// returns false.
        /// </summary>
        private bool AssignColorsValidationProcess()
        {
            if (!string.IsNullOrEmpty(_headerData.Member))
            {
                if (!string.IsNullOrEmpty(_headerData.Color))
                {
                    if (!string.IsNullOrEmpty(_headerData.Operator))
                    {
                        if (_headerData.Operator.Equals("=="))
                        {
                            if (!string.IsNullOrEmpty(_headerData.Value1))
                            {
                                return true;
                            }
                            else
                            {
                                msg.MessageBox(MessageType.Message, "Please select Value1.");
                                txtValue1.Focus();
                                return false;
                            }
                        }
                        else if (_headerData.Operator.Equals("Is Between"))
                        {
                            if (!string.IsNullOrEmpty(_headerData.Value1))
                            {
                                if (!string.IsNullOrEmpty(_headerData.Value2))
                                {
                                    return true;
                                }
                                else
                                {
                                    msg.MessageBox(MessageType.Message, "Please select Value2.");
                                    txtValue2.Focus();
                                    return false;
                                }
                            }
                            else
                            {
                                msg.MessageBox(MessageType.Message, "Please select Value1.");
                                txtValue1.Focus();
                                return false;
                            }
                        }
                    }
                    else
                    {
                        msg.MessageBox(MessageType.Message, "Please select Operator.");
                        comboOperator.Focus();
                        return false;
                    }
                }
                else
                {
                    msg.MessageBox(MessageType.Message, "Please select Color.");
                    comboColor.Focus();
                    return false;
                }
            }
            else
            {
                msg.MessageBox(MessageType.Message, "Please select Member.");
                comboMemberName.Focus();
                return false;
            }

            // Reached only when Operator is a non-empty value other than "==" or "Is Between". The
            // rule is then rejected without a message.
            return false;
        }

        /// <summary>
        /// Writes the rule lists into a new ColorsData element. Each column rule becomes a
        /// ColumnColorData child of ColumnColors, and each row rule a RowColorData child of
        /// RowColors, in collection order.
        /// </summary>
        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            win.OKClicked = true;

            XElement colorDetailsEle = new XElement("ColorsData");

            XElement columncolorsEle = new XElement("ColumnColors");

            foreach (ReportColumnsAssigningWindowData x in _bodyDataSource)
            {
                // XAttribute rejects a null value, so every field of each rule other than Value2 must
                // be non-null here. ClearHeaderColumnColors sets Value1 and Value2 to string.Empty rather
                // than null, which keeps cleared fields serialisable.
                XElement columncolordataele = new XElement("ColumnColorData", new XAttribute("Member", x.Member),
                                                                               new XAttribute("Operator", x.Operator),
                                                                               new XAttribute("Value1", x.Value1),
                                                                               new XAttribute("Value2", x.Value2 ?? string.Empty),
                                                                               new XAttribute("Color", x.Color));

                columncolorsEle.Add(columncolordataele);
            }

            XElement rowcolorsEle = new XElement("RowColors");

            foreach (ReportColumnsAssigningWindowData y in _bodyrowDataSource)
            {
                XElement rowcolordataele = new XElement("RowColorData", new XAttribute("Member", y.Member),
                                                                           new XAttribute("Operator", y.Operator),
                                                                           new XAttribute("Value1", y.Value1),
                                                                           new XAttribute("Value2", y.Value2 ?? string.Empty),
                                                                           new XAttribute("Color", y.Color));

                rowcolorsEle.Add(rowcolordataele);
            }

            // A group with no rules is left out, so with no rules at all ColorsData has no
            // children; AssignValuesToBodyDataSource reads a missing group as no rules.
            if (columncolorsEle.HasElements)
                colorDetailsEle.Add(columncolorsEle);

            if (rowcolorsEle.HasElements)
                colorDetailsEle.Add(rowcolorsEle);

            // OKClicked is already true when the window closes.
            win.Close();

        }

        /// <summary>
        /// Resets the column rule form and also removes every column rule from the list. A fresh
        /// header object replaces _headerData, so wpHeader must be rebound to it; otherwise the
        /// form would keep editing the old object while btnAdd_Click reads the new one.
        /// </summary>
        private void btnClear_Click(object sender, RoutedEventArgs e)
        {
            _headerData = new ReportColumnsAssigningWindowData();

            comboMemberName.Text = null;
            comboMemberName.ItemsSource = memberList;

            comboOperator.Text = null;
            comboOperator.ItemsSource = operatorlist;

            txtValue1.Text = string.Empty;
            txtValue2.Text = string.Empty;
            tbColorDisplay.Text = string.Empty;

            // Setting ItemsSource to null first, then to colorlist, makes the ComboBox drop its
            // items and selection. Assigning the same list object alone would leave the property
            // value unchanged.
            comboColor.ItemsSource = null;
            comboColor.ItemsSource = colorlist;

            wpHeader.DataContext = _headerData;

            _bodyDataSource.Clear();
        }

        /// <summary>
        /// Defines the five read-only string columns of the column rule grid, each 150 wide.
        /// Position is read before each Add, so the columns get positions 0 through 4: Member 0,
        /// Operator 1, Value1 2, Value2 3, Color 4.
        /// </summary>
        private List<LandevelReportColumnsData> GetReportColumnsList()
        {
            List<LandevelReportColumnsData> ColumnList = new List<LandevelReportColumnsData>();

            ColumnList.Add(new LandevelReportColumnsData
            {
                ColumnName = ReportCols.Member.ToString(),
                DataType = FDataTypes.String.ToString(),
                Caption = "Member",
                ReadOnly = true,
                Position = ColumnList.Count,
                Width = 150
            });

            ColumnList.Add(new LandevelReportColumnsData
            {
                ColumnName = ReportCols.Operator.ToString(),
                DataType = FDataTypes.String.ToString(),
                Caption = "Operator",
                ReadOnly = true,
                Position = ColumnList.Count,
                Width = 150
            });

            ColumnList.Add(new LandevelReportColumnsData
            {
                ColumnName = ReportCols.Value1.ToString(),
                DataType = FDataTypes.String.ToString(),
                Caption = "Value1",
                ReadOnly = true,
                Position = ColumnList.Count,
                Width = 150
            });

            ColumnList.Add(new LandevelReportColumnsData
            {
                ColumnName = ReportCols.Value2.ToString(),
                DataType = FDataTypes.String.ToString(),
                Caption = "Value2",
                ReadOnly = true,
                Position = ColumnList.Count,
                Width = 150
            });

            ColumnList.Add(new LandevelReportColumnsData
            {
                ColumnName = ReportCols.Color.ToString(),
                DataType = FDataTypes.String.ToString(),
                Caption = "Color",
                ReadOnly = true,
                Position = ColumnList.Count,
                Width = 150
            });

            return ColumnList;
        }

        /// <summary>
        /// Same five columns and positions for the row rule grid, but the data type comes from
        /// LandevelDataTypes instead of FDataTypes and the captions are "Value 1" and "Value 2".
        /// </summary>
        private List<LandevelReportColumnsData> ReportOptionsRowControlColumnsList()
        {
            List<LandevelReportColumnsData> ColumnList = new List<LandevelReportColumnsData>();

            ColumnList.Add(new LandevelReportColumnsData
            {
                ColumnName = ReportCols.Member.ToString(),
                Caption = "Member",
                Width = 150,
                DataType = LandevelDataTypes.String.ToString(),
                ReadOnly = true,
                Position = ColumnList.Count
            });

            ColumnList.Add(new LandevelReportColumnsData
            {
                ColumnName = ReportCols.Operator.ToString(),
                Caption = "Operator",
                Width = 150,
                DataType = LandevelDataTypes.String.ToString(),
                ReadOnly = true,
                Position = ColumnList.Count
            });

            ColumnList.Add(new LandevelReportColumnsData
            {
                ColumnName = ReportCols.Value1.ToString(),
                Caption = "Value 1",
                Width = 150,
                DataType = LandevelDataTypes.String.ToString(),
                ReadOnly = true,
                Position = ColumnList.Count
            });

            ColumnList.Add(new LandevelReportColumnsData
            {
                ColumnName = ReportCols.Value2.ToString(),
                Caption = "Value 2",
                Width = 150,
                DataType = LandevelDataTypes.String.ToString(),
                ReadOnly = true,
                Position = ColumnList.Count
            });

            ColumnList.Add(new LandevelReportColumnsData
            {
                ColumnName = ReportCols.Color.ToString(),
                Caption = "Color",
                Width = 150,
                DataType = LandevelDataTypes.String.ToString(),
                ReadOnly = true,
                Position = ColumnList.Count
            });

            return ColumnList;
        }

        /// <summary>
        /// Same swatch logic as comboColor_SelectionChanged, applied to the row form's
        /// tbrowColorDisplay.
        /// </summary>
        private void comborowColor_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ReportColumnsAssigningWindowData data = (sender as ComboBox).DataContext as ReportColumnsAssigningWindowData;

            if (data != null && !string.IsNullOrEmpty(data.Color))
            {
                SolidColorBrush brush = (SolidColorBrush)new BrushConverter().ConvertFromString(data.Color);
                tbrowColorDisplay.Background = brush;
            }
        }

        /// <summary>
        /// Adds the row form as a rule, but the row list holds at most one. With zero rules the
        /// header is copied in as in btnAdd_Click; with one rule already present a message is shown
        /// and nothing is added. For example, once a row rule is added Count is 1, and a second add
        /// only shows the message until that rule is deleted or the list is cleared.
        /// </summary>
        private void btnrowAdd_Click(object sender, RoutedEventArgs e)
        {
            if (AssignRowColorsValidationProcess())
            {
                if (_bodyrowDataSource.Count == 0)
                {
                    if (!string.IsNullOrEmpty(_headerrowData.Operator) && !string.IsNullOrEmpty(_headerrowData.Value1) && !string.IsNullOrEmpty(_headerrowData.Color))
                    {
                        ReportColumnsAssigningWindowData transferObj = new ReportColumnsAssigningWindowData();

                        transferObj.Member = _headerrowData.Member;
                        transferObj.Operator = _headerrowData.Operator;
                        transferObj.Value1 = _headerrowData.Value1;
                        transferObj.Value2 = _headerrowData.Value2;
                        transferObj.Color = _headerrowData.Color;

                        _bodyrowDataSource.Add(transferObj);
                        reportRowColorsGC.ItemsSource = _bodyrowDataSource;
                        ClearRowHeaderColumns();
                        win.btnOk.Focus();
                    }
                }
                else if (_bodyrowDataSource.Count > 0)
                {
                    msg.MessageBox(MessageType.Message, "Only one row can add in row Colors");
                }
            }
        }

        /// <summary>
        /// Same reset as ClearHeaderColumnColors, applied to _headerrowData so rowwpHeader stays
        /// bound to it.
        /// </summary>
        private void ClearRowHeaderColumns()
        {
            _headerrowData.Member = null;
            _headerrowData.Operator = null;
            _headerrowData.Value1 = string.Empty;
            _headerrowData.Value2 = string.Empty;
            _headerrowData.Color = null;
        }

        /// <summary>
        /// Same checks and messages as AssignColorsValidationProcess, but it reads _headerrowData
        /// and focuses the row form's controls.
        /// </summary>
        private bool AssignRowColorsValidationProcess()
        {
            if (!string.IsNullOrEmpty(_headerrowData.Member))
            {
                if (!string.IsNullOrEmpty(_headerrowData.Color))
                {
                    if (!string.IsNullOrEmpty(_headerrowData.Operator))
                    {
                        if (_headerrowData.Operator.Equals("=="))
                        {
                            if (!string.IsNullOrEmpty(_headerrowData.Value1))
                            {
                                return true;
                            }
                            else
                            {
                                msg.MessageBox(MessageType.Message, "Please select Value1.");
                                txtrowValue1.Focus();
                                return false;
                            }
                        }
                        else if (_headerrowData.Operator.Equals("Is Between"))
                        {
                            if (!string.IsNullOrEmpty(_headerrowData.Value1))
                            {
                                if (!string.IsNullOrEmpty(_headerrowData.Value2))
                                {
                                    return true;
                                }
                                else
                                {
                                    msg.MessageBox(MessageType.Message, "Please select Value2.");
                                    txtrowValue2.Focus();
                                    return false;
                                }
                            }
                            else
                            {
                                msg.MessageBox(MessageType.Message, "Please select Value1.");
                                txtrowValue1.Focus();
                                return false;
                            }
                        }
                    }
                    else
                    {
                        msg.MessageBox(MessageType.Message, "Please select Operator.");
                        comborowOperator.Focus();
                        return false;
                    }
                }
                else
                {
                    msg.MessageBox(MessageType.Message, "Please select Color.");
                    comborowColor.Focus();
                    return false;
                }
            }
            else
            {
                msg.MessageBox(MessageType.Message, "Please select Member.");
                comborowMemberName.Focus();
                return false;
            }

            // As in the column validation, a non-empty operator other than the two known ones is
            // rejected without a message.
            return false;
        }

        /// <summary>
        /// Same reset as btnClear_Click for the row form, ending with every row rule removed.
        /// </summary>
        private void btnrowClear_Click(object sender, RoutedEventArgs e)
        {
            _headerrowData = new ReportColumnsAssigningWindowData();

            comborowMemberName.Text = null;
            comborowMemberName.ItemsSource = memberList;

            comborowOperator.Text = null;
            comborowOperator.ItemsSource = operatorlist;

            txtrowValue1.Text = string.Empty;
            txtrowValue2.Text = string.Empty;
            tbrowColorDisplay.Text = string.Empty;

            comborowColor.ItemsSource = null;
            comborowColor.ItemsSource = colorlist;

            rowwpHeader.DataContext = _headerrowData;

            _bodyrowDataSource.Clear();
        }
        #endregion

        #region Row Colors

        /// <summary>
        /// Index 0 is "==" in operatorlist, so that selection hides the Value2 label and box. Index
        /// 1, "Is Between", shows them. An empty selection has index -1, which also shows them.
        /// </summary>
        private void comboOperator_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (comboOperator.SelectedIndex == 0)
            {
                lblValue2.Visibility = Visibility.Collapsed;
                txtValue2.Visibility = Visibility.Collapsed;
            }
            else
            {
                lblValue2.Visibility = Visibility.Visible;
                txtValue2.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Same rule for the row form; it relies on operatorrowlist listing "==" first.
        /// </summary>
        private void comboRowOperator_SelectionChangedForRowColor(object sender, SelectionChangedEventArgs e)
        {
            if (comborowOperator.SelectedIndex == 0)
            {
                lblrowValue2.Visibility = Visibility.Collapsed;
                txtrowValue2.Visibility = Visibility.Collapsed;
            }
            else
            {
                lblrowValue2.Visibility = Visibility.Visible;
                txtrowValue2.Visibility = Visibility.Visible;
            }
        }
        #endregion

        /// <summary>
        /// These strings are the exact values the validation methods compare against. An operator
        /// added here without a matching branch there would be rejected without a message.
        /// </summary>
        private List<string> GetOperatorList()
        {
            return new List<string> { "==", "Is Between" };
        }

        /// <summary>
        /// Collects the names of System.Drawing.Color's public static properties, such as Red or
        /// Transparent, in the order reflection returns them. These names are stored as a rule's
        /// Color and passed by the swatch handlers to BrushConverter.
        /// </summary>
        private List<string> GetColorsList()
        {
            List<string> names = new List<string>();

            Type colorType = typeof(System.Drawing.Color);

            foreach (var prop in colorType.GetProperties(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static))
            {
                string theColorName = prop.Name;
                names.Add(theColorName);
            }

            return names;
        }
    }
}
