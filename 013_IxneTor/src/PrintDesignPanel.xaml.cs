/*
 * Provides a WPF designer for print formats. Header, footer, page-item and company fields are
 * listed in tree views and become labels inside group boxes on a canvas; the company logo becomes
 * an image instead. Body fields are check boxes that add and remove columns on printable data
 * grids. Each body grid has an entry in _dgCollection, and the entry whose SelectedBody is 1 is
 * the one that check boxes and column menus act on. New labels go into gbPanel, which is switched
 * to the last selected group box whenever one exists. Loading or importing a stored design first
 * clears the canvas and rebuilds Body1.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using System.Xml.Linq;

namespace IxneTor
{
    /// <summary>
    /// Interaction logic for PrintDesignPanel.xaml
    /// </summary>
    public partial class PrintDesignPanel : UserControl
    {
        /// <summary>
        /// Draggable panels that hold pictures placed on the canvas. Both the file image path and
        /// the company logo path add their host panel here, and deleting an image removes it again.
        /// </summary>
        public List<MyDraggablePanel> _listHeaderDragPanel;
        public List<MyDraggablePanel> _listFooterDragPanel;
        public List<MyDraggablePanel> _listPageItemsPanel;

        /// <summary>
        /// Host panel of the most recently created body grid. Each new grid replaces this
        /// reference, and the constructor replaces it once more after building Body1. Older grids
        /// are therefore reached through _dgCollection and the canvas children, not through this
        /// field.
        /// </summary>
        public MyDraggablePanel _dgPanel;
        public PrintableDataGrid _dgBody;

        /// <summary>
        /// Label whose border was last turned red by a double-click. Both FieldLabel and TitleLabel
        /// instances are stored here, and the next double-click turns this one back to black.
        /// </summary>
        DraggableLabel _lastSelectedFieldLabel;

        public XElement PrintFormatXEle { get; private set; }
        /// <summary>
        /// XML of the stored designs, passed in by the caller. Delete, load and the user lookup all
        /// walk its child elements and read PrintFormatName without a null check. The element
        /// itself must therefore not be null, and every child needs that attribute.
        /// </summary>
        XElement _existingPrintFormatData;

        /// <summary>
        /// Group box that receives newly added labels. Until a group box is created or selected,
        /// this is the panel made in the constructor, which is not placed on the canvas. The add
        /// handlers switch it to _lastSelectedGroupBox whenever that is set.
        /// </summary>
        public GroupBoxPanel gbPanel;
        /// <summary>
        /// Group boxes currently on the canvas. btnGroupBox_Click adds to it, group box deletion
        /// removes from it, and resetting the canvas clears it.
        /// </summary>
        public List<GroupBoxPanel> gbPanelList;
        /// <summary>
        /// Group box last chosen by double-click. While it is set, every add handler copies it into
        /// gbPanel before placing the new label.
        /// </summary>
        GroupBoxPanel _lastSelectedGroupBox;

        /// <summary>
        /// Page-level settings. They are handed to the page properties dialog and, on OK, replaced
        /// by the dialog's result object.
        /// </summary>
        public PagePropertiesData _pagePropertiesData;
        /// <summary>
        /// One entry per body grid on the canvas. SelectedBody is 1 on the entry that check boxes
        /// and column menus act on. AddBodyDataToThePanel sets every existing entry to 0 before
        /// creating a body, so normally only the newest one is selected.
        /// </summary>
        public List<DataGridCollection> _dgCollection;
        /// <summary>
        /// Set by the constructor to a one-item list: an entry named Body1 whose Obj is the
        /// caller's body object. That Obj is either a field dictionary (one body) or a
        /// List&lt;PrintingDataObjects&gt; of named bodies, which btnBody_Click and
        /// GetBodyNamesList read.
        /// </summary>
        public IEnumerable<Object> _bodyobj;

        /// <summary>
        /// Turns true once an existing design is picked from the combo box, and is not set back to
        /// false anywhere in this control.
        /// </summary>
        public bool SaveAsMode { get; private set; }

        /// <summary>
        /// When true, grids created afterwards show their body delete menu item. Grids already
        /// built keep their menu as it was.
        /// </summary>
        public bool isMultipleBodyHitting;

        /// <summary>
        /// Print mode given to the constructor. "DraftPrint" makes new items store DraftWidth and
        /// DraftLeft as 7.2 times their Width and Left. It also gives new body columns a default
        /// width of 72 instead of 100.
        /// </summary>
        string printMode = string.Empty;
        /// <summary>
        /// Name of the design loaded through the combo box. The delete button does nothing while
        /// this is empty, and a successful delete empties it again.
        /// </summary>
        string printDesignFormatName = string.Empty;

        /// <summary>
        /// Design-wide settings shared with the properties dialog and the load helpers. Its flags
        /// BtnBrowseClick, PropOkClick and LoadExistingDesign are set here before the helpers run.
        /// </summary>
        public DesignPropertitesData _designProWinData;

        /// <summary>
        /// Builds the designer in a fixed order: collections first, because
        /// GetBodyDataGridForOneBody adds Body1's grid to _dgCollection, then the header, body and
        /// footer lists and the page items. printFormatXEle must not be null for delete and load to
        /// work. Index 0 of existingDesigns is treated by the selection handler as "no design" and
        /// only resets the canvas.
        /// </summary>
        public PrintDesignPanel(object headerobj, object bodyobj, object footerobj, List<string> existingDesigns, XElement printFormatXEle, string selectedPrintMode)
        {
            InitializeComponent();
            _listHeaderDragPanel = new List<MyDraggablePanel>();
            _listFooterDragPanel = new List<MyDraggablePanel>();
            _listPageItemsPanel = new List<MyDraggablePanel>();
            _pagePropertiesData = new PagePropertiesData();
            _dgCollection = new List<DataGridCollection>();
            _designProWinData = new DesignPropertitesData();
            printMode = selectedPrintMode;
            GetHeaderTreeView(headerobj);
            // Only the caller's single body object is known here. Wrapping it under the fixed name
            // Body1 lets the multi-body branch of DefaultValuesUpdatingToThePanel find it by that
            // name later.
            _bodyobj = new List<PrintingDataObjects>() { new PrintingDataObjects() { Name = "Body1", Obj = bodyobj } };
            // Creates the Body1 grid with SelectedBody 1 before the field check boxes exist, so
            // the first field that is checked already has a grid to receive its column.
            GetBodyDataGridForOneBody();
            GetBodyTreeView(_bodyobj);
            GetFooterTreeView(footerobj);
            GetPageItemsTreeView();
            // From here on, _dgPanel no longer points at Body1's host panel. That panel stays on
            // the canvas and is reached through its grid in _dgCollection.
            _dgPanel = new MyDraggablePanel();
            _dgBody = new PrintableDataGrid();
            gbPanel = new GroupBoxPanel();
            gbPanelList = new List<GroupBoxPanel>();
            _existingPrintFormatData = printFormatXEle;
            _propertiesPanel.comboLoadExisting.ItemsSource = existingDesigns;
            _designProWinData.PrintMode = selectedPrintMode;
            EventsForPrintDesign();
        }

        /// <summary>
        /// Attaches the properties panel's buttons and combo boxes to this control's handlers, and
        /// the Loaded event to the focus handler.
        /// </summary>
        private void EventsForPrintDesign()
        {
            _propertiesPanel.comboLoadExisting.SelectionChanged += comboLoadExisting_SelectionChanged;
            _propertiesPanel.btnBrowse.Click += btnBrowse_Click;
            _propertiesPanel.btnExport.Click += btnExport_Click;
            _propertiesPanel.btnDelete.Click += btnDelete_Click;
            _propertiesPanel.btnPropertites.Click += btnPropertites_Click;
            _propertiesPanel.comboFooterAfterBody.GotFocus += comboFooterAfterBody_GotFocus;
            // This collapses the rows-and-columns area only on the properties window present now.
            // btnPropertites_Click replaces _designPropertites with a new window each time it
            // runs.
            _propertiesPanel._designPropertites.spRowsAndColumns.Visibility = Visibility.Collapsed;
            Loaded += NewPrintDesignPanel_Loaded;
            // The delete button is only made visible here, when admin validation passes. For other
            // users it keeps whatever visibility it had before.
            if (UserValidationHelper.ValidationForAdminUser())
            {
                _propertiesPanel.btnDelete.Visibility = Visibility.Visible;
            }
        }

        private void NewPrintDesignPanel_Loaded(object sender, RoutedEventArgs e)
        {
            // Focus is set once the control is loaded, because an element cannot take keyboard
            // focus before it is in the visual tree.
            _propertiesPanel.txtInvoiceName.Focus();
        }

        /// <summary>
        /// Rebuilds the body list on every focus, so bodies added or deleted since the last visit
        /// appear correctly.
        /// </summary>
        private void comboFooterAfterBody_GotFocus(object sender, RoutedEventArgs e)
        {
            PrintableBodiesLists();
        }

        /// <summary>
        /// Refreshes the FooterAfterBody choices from the current grids. When the properties panel
        /// shows a MyControlProperties object, its saved FooterAfterBody text is written back after
        /// the items are replaced, because replacing ItemsSource drops the combo box's selection.
        /// </summary>
        public void PrintableBodiesLists()
        {
            var properties = _propertiesPanel.DataContext as MyControlProperties;
            if (properties != null)
            {
                _propertiesPanel.comboFooterAfterBody.ItemsSource = null;
                _propertiesPanel.comboFooterAfterBody.ItemsSource = GetFooterAfterBodyComboboxList();
                if (!string.IsNullOrEmpty(properties.FooterAfterBody))
                {
                    _propertiesPanel.comboFooterAfterBody.Text = properties.FooterAfterBody;
                }
            }
            else
            {
                _propertiesPanel.comboFooterAfterBody.ItemsSource = null;
                _propertiesPanel.comboFooterAfterBody.ItemsSource = GetFooterAfterBodyComboboxList();
            }
        }

        /// <summary>
        /// Returns the BodyName of every grid in _dgCollection in creation order. The list is empty
        /// when there are no grids, and repeated names are kept as they are.
        /// </summary>
        public List<string> GetFooterAfterBodyComboboxList()
        {
            var list = new List<string>();
            foreach (var item in _dgCollection)
            {
                list.Add(item.PrintableDG._propertiesData.BodyName);
            }
            return list;
        }

        /// <summary>
        /// Opens a fresh design properties window on _designProWinData. Only when OK is clicked are
        /// the window's values copied back field by field and PropOkClick set; cancelling leaves
        /// every setting unchanged. LoadTheExistingDesign later resets PropOkClick to false.
        /// </summary>
        void btnPropertites_Click(object sender, RoutedEventArgs e)
        {
            _propertiesPanel._designPropertites = new DesignPropertitesWindow(_designProWinData);
            _propertiesPanel._designPropertites.cwin.ShowDialog();
            if (_propertiesPanel._designPropertites.cwin.OKClicked)
            {
                _designProWinData.PropOkClick = true;
                _designProWinData.Header = _propertiesPanel._designPropertites._designPropData.Header;
                _designProWinData.Body = _propertiesPanel._designPropertites._designPropData.Body;
                _designProWinData.Footer = _propertiesPanel._designPropertites._designPropData.Footer;
                _designProWinData.Position = _propertiesPanel._designPropertites._designPropData.Position;

                _designProWinData.FixedBody = _propertiesPanel._designPropertites._designPropData.FixedBody;
                _designProWinData.ApplyToAllUsers = _propertiesPanel._designPropertites._designPropData.ApplyToAllUsers;
                _designProWinData.DefaultPrinter = _propertiesPanel._designPropertites._designPropData.DefaultPrinter;
                _designProWinData.DoNotShowPromptWhilePrinting = _propertiesPanel._designPropertites._designPropData.DoNotShowPromptWhilePrinting;
                _designProWinData.PrintMode = _propertiesPanel._designPropertites._designPropData.PrintMode;
                _designProWinData.NoOfCopies = _propertiesPanel._designPropertites._designPropData.NoOfCopies;
                _designProWinData.PrintTwoCopiesInTheSamePage = _propertiesPanel._designPropertites._designPropData.PrintTwoCopiesInTheSamePage;
                _designProWinData.ShouldNotPrintHeaderOnEveryPage = _propertiesPanel._designPropertites._designPropData.ShouldNotPrintHeaderOnEveryPage;
                _designProWinData.FooterShouldPrintOnEveryPage = _propertiesPanel._designPropertites._designPropData.FooterShouldPrintOnEveryPage;
                _designProWinData.PrintFooterOnLastPageWhereFooterDesigned = _propertiesPanel._designPropertites._designPropData.PrintFooterOnLastPageWhereFooterDesigned;
                _designProWinData.Landscape = _propertiesPanel._designPropertites._designPropData.Landscape;
                _designProWinData.ShowPrintPreview = _propertiesPanel._designPropertites._designPropData.ShowPrintPreview;
                _designProWinData.PrintMethod = _propertiesPanel._designPropertites._designPropData.PrintMethod;
                _designProWinData.MBF = _propertiesPanel._designPropertites._designPropData.MBF;
                _designProWinData.MH = _propertiesPanel._designPropertites._designPropData.MH;
                _designProWinData.PwdForSC = _propertiesPanel._designPropertites._designPropData.PwdForSC;
                _designProWinData.PPNOfNFP = _propertiesPanel._designPropertites._designPropData.PPNOfNFP;
                _designProWinData.VerticalPrinting = _propertiesPanel._designPropertites._designPropData.VerticalPrinting;
                _designProWinData.HorizontalPrinting = _propertiesPanel._designPropertites._designPropData.HorizontalPrinting;
                _designProWinData.EnableAdvPrinting = _propertiesPanel._designPropertites._designPropData.EnableAdvPrinting;
            }
        }

        /// <summary>
        /// Deletes the loaded design from the database after confirmation, then reloads the design
        /// names and resets the canvas. Nothing happens while no design name is loaded.
        /// </summary>
        void btnDelete_Click(object sender, RoutedEventArgs e)
        {
            if (!string.IsNullOrEmpty(printDesignFormatName))
            {
                if (_existingPrintFormatData.HasElements)
                {
                    // Every child whose PrintFormatName equals the loaded name is handled.
                    // Duplicate names therefore lead to one prompt and one delete request each.
                    foreach (XElement prod in _existingPrintFormatData.Elements())
                    {
                        if (prod.Attribute("PrintFormatName").Value == printDesignFormatName)
                        {
                            // Confirmation is asked inside the loop, per matching element, and
                            // answering No skips only that element.
                            if (MessageBox.Show("Are you sure do you want delete the Print Design Permanently ?", "Message", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                            {
                                // The delete request carries only the MenuItemId and
                                // PrintFormatName copied from the matching stored element, wrapped
                                // as PrintDesign/PrintDesignData.
                                XElement xele = new XElement("PrintDesign",
                                                    new XElement("PrintDesignData",
                                                    new XAttribute("MenuItemId", prod.Attribute("MenuItemId").Value),
                                                    new XAttribute("PrintFormatName", prod.Attribute("PrintFormatName").Value)));
                                // The enum names are passed as text together with the request XML,
                                // and the returned string is not read.
                                new DataConnHelper().GetResultFromDataBase(SPNamePrintLib.USP_Printing.ToString(), xele,
                                    TransTypePrintLib.DeletePrintDesign.ToString());
                                XElement printformatData;
                                // The names are reloaded for the same MenuItemId so the combo box
                                // no longer lists the deleted design. The refreshed XML comes back
                                // through printformatData and stays local, so
                                // _existingPrintFormatData keeps its earlier content.
                                List<string> existingDesigns = GetExistingDesigns(Convert.ToInt32(prod.Attribute("MenuItemId").Value), out printformatData);
                                _propertiesPanel.comboLoadExisting.ItemsSource = existingDesigns;
                                // Clearing the name keeps the delete button from acting until
                                // another design is loaded. The canvas is then emptied because it
                                // still shows the deleted layout.
                                printDesignFormatName = string.Empty;
                                DefaultValuesUpdatingToThePanel();
                                MessageBox.Show("Print Format Deleted Successfully.");
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Queries the stored designs for menuItemId and returns their names, with an empty string
        /// first that the load combo box treats as "no design". Only elements with a non-empty
        /// PrintMode attribute are listed. Example: formats A and C with PrintMode and B without
        /// give ["", A, C]. An empty reply gives [""] and an empty PrintFormatData element.
        /// </summary>
        private List<string> GetExistingDesigns(int menuItemId, out XElement designsXElementData)
        {
            XElement returnXEle = new XElement("PrintFormatData");
            List<string> list = new List<string>();
            list.Add(string.Empty);
            XElement xele = new XElement("PrintFormatData",
                            new XElement("PrintFormat", new XAttribute("MenuItemId", menuItemId)));
            // Only the MenuItemId is sent. The reply is XML text, or empty when nothing is stored.
            string xml = new DataConnHelper().GetResultFromDataBase(SPNamePrintLib.USP_Printing.ToString(), xele,
                TransTypePrintLib.GetPrintFormat.ToString());
            if (!string.IsNullOrEmpty(xml))
            {
                // XElement.Parse throws on malformed text, and this method does not catch the
                // exception.
                returnXEle = XElement.Parse(xml);
                foreach (XElement prod in returnXEle.Elements())
                {
                    if (prod.Attribute("PrintMode") != null && !string.IsNullOrEmpty(prod.Attribute("PrintMode").Value))
                    {
                        // A listed element must also carry PrintFormatName; if that attribute is
                        // missing, reading Value throws.
                        string formatName = prod.Attribute("PrintFormatName").Value;
                        list.Add(formatName);
                    }
                }
            }
            designsXElementData = returnXEle;
            return list;
        }

        void btnExport_Click(object sender, RoutedEventArgs e)
        {
            ExportProcess();
        }

        /// <summary>
        /// Saves the current design as an XML file. The chosen file name, cut at its first dot,
        /// goes into the name box before the save element is built from this panel; for example,
        /// "Sales.v2.xml" becomes "Sales".
        /// </summary>
        void ExportProcess()
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.DefaultExt = "xml";  //Default file extension
            saveFileDialog.Filter = "xml files (*.xml)|*.xml";                      //Filter files by extension
            // An existing name is offered as the default file name. An empty box leaves the
            // dialog's own default.
            if (!string.IsNullOrEmpty(_propertiesPanel.txtInvoiceName.Text))
            {
                saveFileDialog.FileName = _propertiesPanel.txtInvoiceName.Text;
            }
            bool? dialogResult = saveFileDialog.ShowDialog();
            if (dialogResult == true && !string.IsNullOrEmpty(saveFileDialog.FileName) && saveFileDialog.DefaultExt == "xml")
            {
                if (!saveFileDialog.CheckFileExists)
                {
                    var arr = saveFileDialog.SafeFileName.Split('.');
                    _propertiesPanel.txtInvoiceName.Text = arr[0];
                    var xele = GetSaveXElement(this, this.Tag);
                    if (xele != null)
                    {
                        xele.Save(saveFileDialog.FileName);
                        MessageBox.Show("Print Format Exported Successfully.");
                        
                    }
                    // The name box is emptied whether or not an element was built, so the file
                    // name does not linger in the panel.
                    _propertiesPanel.txtInvoiceName.Text = string.Empty;
                }
                else
                {
                    MessageBox.Show("File Name already exists.");
                }
            }
        }

        /// <summary>
        /// Builds the save XML through NewPrintDesignXMLHelper in new-design mode. The panel's Tag
        /// must hold text that converts to an Int32. A null Tag returns null, so export writes
        /// nothing; a non-numeric Tag makes Convert.ToInt32 throw a FormatException.
        /// </summary>
        XElement GetSaveXElement(PrintDesignPanel panel, object tag)
        {
            if (tag != null)
            {
                NewPrintDesignXMLHelper xMLHelper = new NewPrintDesignXMLHelper(panel,
                                    Convert.ToInt32(tag.ToString()), LandevelPrintMode.NewDesigns);
                return xMLHelper.GetXElementForSave();
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Imports a design from an XML file chosen by the user, replacing whatever is on the
        /// canvas.
        /// </summary>
        void btnBrowse_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog openfileDialog = new OpenFileDialog();
            openfileDialog.DefaultExt = "xml";  //Default file extension
            openfileDialog.Filter = "xml files (*.xml)|*.xml";                      //Filter files by extension
            // The dialog's result is not read. A cancelled dialog leaves FileName empty, which the
            // next check catches.
            openfileDialog.ShowDialog();
            if (!string.IsNullOrEmpty(openfileDialog.FileName) && openfileDialog.DefaultExt == "xml")
            {
                // The browse flag is set before the reset and the load, so the design data shows
                // that this design came from a file. The canvas is cleared first so imported items
                // are not added on top of the current ones.
                _designProWinData.BtnBrowseClick = true;
                DefaultValuesUpdatingToThePanel();
                // XElement.Load throws on unreadable or malformed files, and nothing here catches
                // the exception.
                var xele = XElement.Load(openfileDialog.FileName);
                NewExistingFormatLoadHelper xMLHelper = new NewExistingFormatLoadHelper(this);
                xMLHelper.SetSelectedExistingFormatValuesUsingBrowseButton(xele);
            }
        }

        /// <summary>
        /// Index above 0 loads the named design, and index 0 (the empty entry) only resets the
        /// canvas. Index -1 means no selection, as after the items are replaced, and does nothing.
        /// </summary>
        void comboLoadExisting_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var combo = sender as ComboBox;
            if (combo.SelectedIndex >0)
            {
                DefaultValuesUpdatingToThePanel();
                LoadTheExistingDesign(combo.SelectedItem.ToString());
                // The mode and the name are set after loading, so from now on the delete button
                // acts on this design.
                SaveAsMode = true;
                printDesignFormatName = string.Empty;
                printDesignFormatName = combo.SelectedItem.ToString();
            }
            else if(combo.SelectedIndex == 0)
            {
                DefaultValuesUpdatingToThePanel();
            }
        }

        /// <summary>
        /// Returns the canvas to a blank state with one body grid. Every child of PrintPanel is
        /// removed, but gbPanelList and _dgCollection are cleared only when the canvas had
        /// children. Body1 is then rebuilt: through the single-body helpers when _bodyobj has one
        /// entry, otherwise as a check-box body through AddBodyDataToThePanel.
        /// </summary>
        void DefaultValuesUpdatingToThePanel()
        {
            if (mypanel.PrintPanel.Children.Count > 0)
            {
                gbPanelList.Clear();
                _dgCollection.Clear();
                // loopCount is read once and Children[0] is removed on each pass. This empties the
                // collection without skipping items, which removing by a rising index would do.
                for (int i = 0, loopCount = mypanel.PrintPanel.Children.Count; i < loopCount; i++)
                {
                    MyDraggablePanel mydraggerpanel = mypanel.PrintPanel.Children[0] as MyDraggablePanel;
                    mypanel.PrintPanel.Children.Remove(mydraggerpanel);
                }
            }
            if (_bodyobj != null)
            {
                if (_bodyobj.Count() == 1)
                {
                    // _dgCollection was just cleared, so the new grid is again named "Body" + (0 +
                    // 1) = "Body1". The field check boxes are recreated unchecked.
                    GetBodyDataGridForOneBody();
                    GetBodyTreeView(_bodyobj);
                }
                else
                {
                    var objList = _bodyobj as List<PrintingDataObjects>;
                    if (objList != null && objList.Count > 0)
                    {
                        // Only an entry named exactly Body1 is rebuilt, and if there are several
                        // the first match is used.
                        var bodyData = objList.Where(x => x.Name.Equals("Body1")).ToList();
                        if (bodyData != null && bodyData.Count > 0)
                        {
                            // AddBodyDataToThePanel does not add the entry to _dgCollection
                            // itself, so it is added here before its field list is filled.
                            var dgCollection = AddBodyDataToThePanel();
                            dgCollection.Lb.Background = new SolidColorBrush(Colors.AliceBlue);
                            dgCollection.RequiredBodyData = bodyData[0].Obj;
                            dgCollection.PrintableDG._propertiesData.BodyName = bodyData[0].Name;
                            _dgCollection.Add(dgCollection);
                            dgCollection.Lb = GetBodyTreeView(bodyData[0].Obj, dgCollection.Lb);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Creates a body grid with a selection check box above it, in a new draggable panel at
        /// left 0, top 300, and returns its entry without adding it to _dgCollection; callers do
        /// that. All existing entries are deselected first and the new one gets SelectedBody 1. The
        /// name is "dgBody" + (count + 1), so with one grid present the new one is "dgBody2".
        /// </summary>
        public DataGridCollection AddBodyDataToThePanel()
        {
            foreach (DataGridCollection item in _dgCollection)
            {
                item.SelectedBody = 0;
            }
            DataGridCollection grid = new DataGridCollection();
            _dgPanel = new MyDraggablePanel();
            var wb = new WrapPanel();
            CheckBox chbx = new CheckBox();
            chbx.Click += chbx_Click;
            // IsChecked is bound two-way to SelectedBody on the wrap panel's DataContext, so
            // ticking a body's box and setting SelectedBody in code move together. chbx_Click then
            // deselects the other bodies.
            grid.SelectedBody = 1;
            Binding bind = new Binding();
            bind.Path = new PropertyPath("SelectedBody");
            bind.Mode = BindingMode.TwoWay;
            bind.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            chbx.SetBinding(CheckBox.IsCheckedProperty, bind);

            wb.DataContext = grid;

            wb.Children.Add(chbx);
            Canvas.SetLeft(_dgPanel, 0);
            Canvas.SetTop(_dgPanel, 300);
            PrintableDataGrid dg = new PrintableDataGrid();
            dg.Height = 200;
            dg.Background = Brushes.AliceBlue;
            int DGCount = _dgCollection.Count + 1;
            dg.Name = "dgBody" + DGCount;
            if (isMultipleBodyHitting)
            {
                dg.bodydeleteMenu.Visibility = Visibility.Visible;
            }
            // Each menu handler finds this grid again through the context menu's Tag. The
            // properties, formula and FI handlers act only while the grid's entry is selected.
            dg.bodyPropertiesMenu.Click += bodyPropertiesMenu_Click;
            dg.addFormulaColumnMenu.Click += addFormulaColumnMenu_Click;
            dg.addFIColumnMenu.Click += addFIColumnMenu_Click;
            dg.bodydeleteMenu.Click += bodydeleteMenu_Click;
            _dgPanel.Children.Add(wb);
            _dgPanel.Children.Add(dg);
            mypanel.PrintPanel.Children.Add(_dgPanel);
            // Two star rows split the panel's height 0.2 to 0.8: row 0 holds the check box and row
            // 1 holds the grid.
            RowDefinition row = new RowDefinition();
            row.Height = new GridLength(.2, GridUnitType.Star);

            RowDefinition row1 = new RowDefinition();
            row1.Height = new GridLength(.8, GridUnitType.Star);

            _dgPanel.RowDefinitions.Add(row);
            _dgPanel.RowDefinitions.Add(row1);
            Grid.SetRow(wb, 0);
            Grid.SetRow(dg, 1);
            grid.PrintableDG = dg;
            return grid;
        }

        /// <summary>
        /// Adds an FI column to the body whose grid menu was used, but only while that body is
        /// selected. After OK and validation, the column data is filled from the dialog. A check
        /// box marked "FIColumn" then goes into the selected body's field list, with the data in
        /// its Tag. Errors are shown in a message box.
        /// </summary>
        public void addFIColumnMenu_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var contxtMenu = (sender as MenuItem).Parent as ContextMenu;
                PrintableDataGrid pdg = contxtMenu.Tag as PrintableDataGrid;
                List<DataGridCollection> dgcollection = GetRequiredDataGrid(pdg.Name);
                if (dgcollection != null && dgcollection.Count > 0 && dgcollection[0].SelectedBody == 1)
                {
                    ListBoxItem lbitm = new ListBoxItem();
                    CheckBox chbx = new CheckBox();
                    chbx.Checked += ch_Checked;
                    chbx.Unchecked += ch_Unchecked;
                    PrintableBodyColumnPropertiesData data = new PrintableBodyColumnPropertiesData();

                    PrintableDataGridTextColumn col = new PrintableDataGridTextColumn(data, string.Empty);
                    AddFIColumnsWindow _fiColumnProperties = new AddFIColumnsWindow(new List<string>() { pdg._propertiesData.BodyName });
                    _fiColumnProperties._fiColumnData.Data = pdg._propertiesData.BodyName;
                    _fiColumnProperties.cwin.ShowDialog();
                    if (_fiColumnProperties.cwin.OKClicked)
                    {
                        var flag = new BodyPropertiesHelper().AddFIColumnValidation(_fiColumnProperties);
                        if (flag)
                        {
                            col._columnPropertiesData._fiColumnPropertiesData.Data = _fiColumnProperties._fiColumnData.Data;
                            col._columnPropertiesData._fiColumnPropertiesData.Member = _fiColumnProperties._fiColumnData.Member;
                            col._columnPropertiesData._fiColumnPropertiesData.Query = _fiColumnProperties._fiColumnData.Query;
                            col._columnPropertiesData._fiColumnPropertiesData.Title = _fiColumnProperties._fiColumnData.Title;
                            chbx.Name = data._fiColumnPropertiesData.Title;
                            chbx.ToolTip = data._fiColumnPropertiesData.Title;
                            chbx.Content = data._fiColumnPropertiesData.Title;
                            chbx.ContentStringFormat = "FIColumn";
                            chbx.Tag = col._columnPropertiesData;
                            lbitm.Content = chbx;
                            lbitm.Name = chbx.Name;
                            lbitm.ToolTip = chbx.ToolTip;
                            foreach (DataGridCollection dg in _dgCollection)
                            {
                                if (dg.SelectedBody == 1)
                                {
                                    dg.Lb.Items.Add(lbitm);
                                }
                            }
                            // Setting IsChecked in code raises Checked, so CheckboxChecked creates
                            // the column at once from the data kept in the Tag.
                            chbx.IsChecked = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error");
            }
        }


        /// <summary>
        /// Handles a click on a body's selection check box. When it is checked, every other body is
        /// set to 0 and the clicked body's field list becomes the Body tab's content; bodies are
        /// matched by grid Name. Unchecking only updates SelectedBody through the binding, and the
        /// tab keeps its content.
        /// </summary>
        public void chbx_Click(object sender, RoutedEventArgs e)
        {
            var chbx = sender as CheckBox;
            var dgcollection = chbx.DataContext as DataGridCollection;
            if (chbx.IsChecked == true)
            {
                foreach (var item in _dgCollection)
                {
                    if (item.PrintableDG.Name != dgcollection.PrintableDG.Name)
                    {
                        item.SelectedBody = 0;
                    }
                    else
                    {
                        tabitemBody1.Content = dgcollection.Lb;
                    }
                }
            }
        }

        /// <summary>
        /// Adds one check box per field, sorted by key, to the given list box and shows it on the
        /// Body tab. Keys stripped to letters and digits are used as control names here.
        /// </summary>
        public ListBox GetBodyTreeView(Object bodyobj, ListBox lb)
        {
            if (bodyobj is Dictionary<string, Object>)
            {
                var fields = bodyobj as Dictionary<string, Object>;
                if (fields != null)
                {
                    // The sort builds a new dictionary and leaves the caller's dictionary
                    // unchanged.
                    fields = fields.OrderBy(x => x.Key).ToDictionary(y => y.Key, y => y.Value);

                    foreach (KeyValuePair<string, Object> field in fields)
                    {
                        ListBoxItem lbitm = new ListBoxItem();
                        CheckBox chbx = new CheckBox();
                        chbx.Checked += ch_Checked;
                        chbx.Unchecked += ch_Unchecked;
                        chbx.Name = RemoveSpecialCharacters(field.Key);
                        chbx.Content = field.Key;
                        lbitm.Content = chbx;
                        lbitm.Name = chbx.Name;
                        lb.Items.Add(lbitm);
                    }
                }
            }
            else if (bodyobj is Dictionary<string, FTransValuesData>)
            {
                var fields = bodyobj as Dictionary<string, FTransValuesData>;
                if (fields != null)
                {
                    fields = fields.OrderBy(x => x.Key).ToDictionary(y => y.Key, y => y.Value);

                    foreach (KeyValuePair<string, FTransValuesData> field in fields)
                    {
                        ListBoxItem lbitm = new ListBoxItem();
                        CheckBox chbx = new CheckBox();
                        string datatype = string.Empty;
                        if (field.Value != null)
                        {
                            if (field.Value.DataType != null)
                            {
                                datatype = field.Value.DataType;
                            }
                        }
                        // datatype is declared inside the loop, so each check box's Checked
                        // handler keeps its own field's data type. A null value or a null DataType
                        // gives an empty string.
                        chbx.Checked += delegate (System.Object s, System.Windows.RoutedEventArgs e)
                        {
                            CheckboxChecked(s, e, datatype);
                        };
                        chbx.Unchecked += ch_Unchecked;

                        chbx.Name = RemoveSpecialCharacters(field.Key);
                        chbx.Content = field.Key;
                        lbitm.Content = chbx;
                        lbitm.Name = chbx.Name;
                        lb.Items.Add(lbitm);
                    }
                }
            }
            // The tab shows the list even when bodyobj is neither dictionary type; in that case no
            // items are added to it.
            tabitemBody1.Content = lb;
            return lb;
        }

        /// <summary>
        /// Applies the stored design named formatName through NewExistingFormatLoadHelper. The
        /// browse and OK flags are cleared first and LoadExistingDesign is set, so the design data
        /// records this as a combo-box load. Every stored element with that name is applied in
        /// turn.
        /// </summary>
        void LoadTheExistingDesign(string formatName)
        {
            _designProWinData.PropOkClick = false;
            _designProWinData.BtnBrowseClick = false;
            if (_existingPrintFormatData.HasElements)
            {
                foreach (XElement prod in _existingPrintFormatData.Elements())
                {
                    if (prod.Attribute("PrintFormatName").Value == formatName)
                    {
                        _designProWinData.LoadExistingDesign = formatName;
                        NewExistingFormatLoadHelper xMLHelper = new NewExistingFormatLoadHelper(this);
                        xMLHelper.SetSelectedExistingFormatValues(prod);
                    }
                }
            }
        }

        /// <summary>
        /// Lists header fields in key order as tree items. A null object leaves the current items
        /// in place; any other object clears them, and only the two dictionary types add items.
        /// Each item keeps its key/value pair in Tag and "Header" as DataContext, which
        /// item_MouseDoubleClick reads.
        /// </summary>
        public void GetHeaderTreeView(object headerobj)
        {
            if (headerobj != null)
            {
                tvHeader.Items.Clear();
                if (headerobj is Dictionary<string, object>)
                {
                    var fields = headerobj as Dictionary<string, object>;
                    if (fields != null)
                    {
                        fields = fields.OrderBy(x => x.Key).ToDictionary(y => y.Key, y => y.Value);

                        foreach (KeyValuePair<string, object> field in fields)
                        {
                            TreeViewItem newChild = new TreeViewItem();
                            newChild.MouseDoubleClick += item_MouseDoubleClick;
                            newChild.Header = field.Key;
                            tvHeader.Items.Add(newChild);
                            newChild.Tag = field;
                            newChild.DataContext = "Header";
                        }
                    }
                }
                else if (headerobj is Dictionary<string, FTransValuesData>)
                {
                    var fields = headerobj as Dictionary<string, FTransValuesData>;
                    if (fields != null)
                    {
                        fields = fields.OrderBy(x => x.Key).ToDictionary(y => y.Key, y => y.Value);
                        foreach (KeyValuePair<string, FTransValuesData> field in fields)
                        {
                            TreeViewItem newChild = new TreeViewItem();
                            newChild.MouseDoubleClick += item_MouseDoubleClick;
                            newChild.Header = field.Key;
                            tvHeader.Items.Add(newChild);
                            newChild.Tag = field;
                            newChild.DataContext = "Header";
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills tvBody1 with check boxes for Body1's fields, sorted by key. The Obj of the single
        /// entry is used directly when it is a dictionary; when it is a list of bodies, the first
        /// body's dictionary is used. Any other shape leaves the list empty.
        /// </summary>
        public void GetBodyTreeView(Object bodyobj)
        {
            tvBody1.Items.Clear();
            if (bodyobj != null)
            {
                var objList = bodyobj as List<PrintingDataObjects>;
                // Only a list of exactly one entry is read; two or more entries leave tvBody1
                // empty.
                if (objList != null && objList.Count() > 0 && objList.Count() == 1)
                {
                    if (objList[0].Obj is Dictionary<string, Object>)
                    {
                        var fields = objList[0].Obj as Dictionary<string, Object>;
                        if (fields != null)
                        {
                            // RNo is added with value 0 to the original dictionary, so the
                            // caller's object changes and later calls find the key already
                            // present. It then sorts with the rest: keys Amount and Qty give the
                            // order Amount, Qty, RNo.
                            if (!fields.ContainsKey("RNo"))
                            {
                                fields.Add("RNo", 0);
                            }
                            fields = fields.OrderBy(x => x.Key).ToDictionary(y => y.Key, y => y.Value);

                            foreach (KeyValuePair<string, Object> field in fields)
                            {
                                ListBoxItem lbitm = new ListBoxItem();
                                CheckBox chbx = new CheckBox();
                                chbx.Checked += ch_Checked;
                                chbx.Unchecked += ch_Unchecked;
                                string stringVal = RemoveSpecialCharacters(field.Key);
                                chbx.Name = stringVal;
                                chbx.Content = field.Key;
                                lbitm.Content = chbx;
                                lbitm.Name = stringVal;
                                tvBody1.Items.Add(lbitm);
                            }
                        }
                    }
                    else if (objList[0].Obj is Dictionary<string, FTransValuesData>)
                    {
                        var fields = objList[0].Obj as Dictionary<string, FTransValuesData>;
                        if (fields != null)
                        {
                            if (!fields.ContainsKey("RNo"))
                            {
                                // Here the placeholder value is an empty FTransValuesData, so its
                                // check box gets that object's DataType, or an empty string if it
                                // has none.
                                fields.Add("RNo", new FTransValuesData());
                            }
                            fields = fields.OrderBy(x => x.Key).ToDictionary(y => y.Key, y => y.Value);

                            foreach (KeyValuePair<string, FTransValuesData> field in fields)
                            {
                                ListBoxItem lbitm = new ListBoxItem();
                                CheckBox chbx = new CheckBox();
                                string datatype = string.Empty;
                                if (field.Value != null)
                                {
                                    if (field.Value.DataType != null)
                                    {
                                        datatype = field.Value.DataType;
                                    }
                                }
                                chbx.Checked += delegate (System.Object s, System.Windows.RoutedEventArgs e)
                                {
                                    CheckboxChecked(s, e, datatype);
                                };
                                chbx.Unchecked += ch_Unchecked;
                                string stringVal = RemoveSpecialCharacters(field.Key);
                                chbx.Name = stringVal;
                                chbx.Content = field.Key;
                                lbitm.Content = chbx;
                                lbitm.Name = stringVal;
                                tvBody1.Items.Add(lbitm);
                            }
                        }
                    }
                    else
                    {
                        // Several bodies: only the first body's fields go into tvBody1. The other
                        // bodies are listed when they are added through btnBody_Click.
                        var objList2 = objList[0].Obj as List<PrintingDataObjects>;
                        if (objList2 != null && objList2.Count > 0)
                        {
                            if (objList2[0].Obj is Dictionary<string, Object>)
                            {
                                var fields = objList2[0].Obj as Dictionary<string, Object>;
                                if (fields != null)
                                {
                                    if (!fields.ContainsKey("RNo"))
                                    {
                                        fields.Add("RNo", 0);
                                    }
                                    fields = fields.OrderBy(x => x.Key).ToDictionary(y => y.Key, y => y.Value);

                                    foreach (KeyValuePair<string, Object> field in fields)
                                    {
                                        ListBoxItem lbitm = new ListBoxItem();
                                        CheckBox chbx = new CheckBox();
                                        chbx.Checked += ch_Checked;
                                        chbx.Unchecked += ch_Unchecked;
                                        string stringVal = RemoveSpecialCharacters(field.Key);
                                        chbx.Name = stringVal;
                                        chbx.Content = field.Key;
                                        lbitm.Content = chbx;
                                        lbitm.Name = stringVal;
                                        tvBody1.Items.Add(lbitm);
                                    }
                                }
                            }
                            else if (objList2[0].Obj is Dictionary<string, FTransValuesData>)
                            {
                                var fields = objList2[0].Obj as Dictionary<string, FTransValuesData>;
                                if (fields != null)
                                {
                                    if (!fields.ContainsKey("RNo"))
                                    {
                                        fields.Add("RNo", new FTransValuesData());
                                    }
                                    fields = fields.OrderBy(x => x.Key).ToDictionary(y => y.Key, y => y.Value);

                                    foreach (KeyValuePair<string, FTransValuesData> field in fields)
                                    {
                                        ListBoxItem lbitm = new ListBoxItem();
                                        CheckBox chbx = new CheckBox();
                                        string datatype = string.Empty;
                                        if(field.Value!=null)
                                        {
                                            if(field.Value.DataType!=null)
                                            {
                                                datatype = field.Value.DataType;
                                            }
                                        }
                                        chbx.Checked += delegate (System.Object s, System.Windows.RoutedEventArgs e)
                                        {
                                            CheckboxChecked(s, e, datatype);
                                        }; 
                                        chbx.Unchecked += ch_Unchecked;
                                        string stringVal = RemoveSpecialCharacters(field.Key);
                                        chbx.Name = stringVal;
                                        chbx.Content = field.Key;
                                        lbitm.Content = chbx;
                                        lbitm.Name = stringVal;
                                        tvBody1.Items.Add(lbitm);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Removes every character that is not an ASCII letter or digit: "Qty (Pcs)" gives "QtyPcs"
        /// and "Rate %" gives "Rate". Two keys can map to the same name, such as "Net Amt" and
        /// "NetAmt". WPF accepts a Name only if it starts with a letter or underscore, so a key
        /// that starts with a digit makes the Name assignment throw.
        /// </summary>
        private string RemoveSpecialCharacters(string input)
        {
            string pattern = @"[^a-zA-Z0-9]";
            string replacement = "";
            Regex rgx = new Regex(pattern);
            return rgx.Replace(input, replacement);
        }

        /// <summary>
        /// Works like the header list, but fills tvFooter and uses "Footer" as each item's
        /// DataContext. A null object leaves the current items in place.
        /// </summary>
        public void GetFooterTreeView(object footerobj)
        {
            if (footerobj != null)
            {
                tvFooter.Items.Clear();
                if (footerobj is Dictionary<string, Object>)
                {
                    var fields = footerobj as Dictionary<string, Object>;
                    if (fields != null)
                    {
                        fields = fields.OrderBy(x => x.Key).ToDictionary(y => y.Key, y => y.Value);

                        foreach (KeyValuePair<string, Object> field in fields)
                        {
                            TreeViewItem newChild = new TreeViewItem();
                            newChild.MouseDoubleClick += item_MouseDoubleClick;
                            newChild.Header = field.Key;
                            tvFooter.Items.Add(newChild);
                            newChild.Tag = field;
                            newChild.DataContext = "Footer";
                        }
                    }
                }
                else if (footerobj is Dictionary<string, FTransValuesData>)
                {
                    var fields = footerobj as Dictionary<string, FTransValuesData>;
                    if (fields != null)
                    {
                        fields = fields.OrderBy(x => x.Key).ToDictionary(y => y.Key, y => y.Value);

                        foreach (KeyValuePair<string, FTransValuesData> field in fields)
                        {
                            TreeViewItem newChild = new TreeViewItem();
                            newChild.MouseDoubleClick += item_MouseDoubleClick;
                            newChild.Header = field.Key;
                            tvFooter.Items.Add(newChild);
                            newChild.Tag = field;
                            newChild.DataContext = "Footer";
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds seven fixed page items, a Page Properties button and the Company Info expander to
        /// tvPageItems. The page items have no Tag, only the DataContext "PageItems", which
        /// item_MouseDoubleClick copies into their labels' Tag. Nothing is cleared first, so a
        /// second call would add everything again.
        /// </summary>
        void GetPageItemsTreeView()
        {
            TreeViewItem newChild1 = new TreeViewItem();
            newChild1.MouseDoubleClick += item_MouseDoubleClick;
            newChild1.Header = "NoOfPages";
            newChild1.DataContext = "PageItems";
            tvPageItems.Items.Add(newChild1);

            TreeViewItem newChild2 = new TreeViewItem();
            newChild2.MouseDoubleClick += item_MouseDoubleClick;
            newChild2.Header = "PageNo";
            newChild2.DataContext = "PageItems";
            tvPageItems.Items.Add(newChild2);

            TreeViewItem newChild3 = new TreeViewItem();
            newChild3.MouseDoubleClick += item_MouseDoubleClick;
            newChild3.Header = "PrintDate";
            newChild3.DataContext = "PageItems";
            tvPageItems.Items.Add(newChild3);

            TreeViewItem newChild4 = new TreeViewItem();
            newChild4.MouseDoubleClick += item_MouseDoubleClick;
            newChild4.Header = "PrintTime";
            newChild4.DataContext = "PageItems";
            tvPageItems.Items.Add(newChild4);

            TreeViewItem newChild5 = new TreeViewItem();
            newChild5.MouseDoubleClick += item_MouseDoubleClick;
            newChild5.Header = "UserName";
            newChild5.DataContext = "PageItems";
            tvPageItems.Items.Add(newChild5);

            TreeViewItem newChild6 = new TreeViewItem();
            newChild6.MouseDoubleClick += item_MouseDoubleClick;
            newChild6.Header = "OriginalDuplicate";
            newChild6.DataContext = "PageItems";
            tvPageItems.Items.Add(newChild6);

            TreeViewItem newChild7 = new TreeViewItem();
            newChild7.MouseDoubleClick += item_MouseDoubleClick;
            newChild7.Header = "RowCountOfBody";
            newChild7.DataContext = "PageItems";
            tvPageItems.Items.Add(newChild7);

            Button btn = new Button();
            btn.Content = "Page Properties";
            btn.Height = 23;
            btn.Width = 90;
            btn.Click += btn_Click;
            tvPageItems.Items.Add(btn);
            companyInfoExpander = GetCompanyInfoExpanderData();
            tvPageItems.Items.Add(companyInfoExpander);
        }

        /// <summary>
        /// Opens page properties on the current data. On OK the field takes the window's result; on
        /// cancel nothing changes.
        /// </summary>
        void btn_Click(object sender, RoutedEventArgs e)
        {
            PagePropertiesWindow _pagePropertites = new PagePropertiesWindow(_pagePropertiesData);
            _pagePropertites.cwin.ShowDialog();
            if (_pagePropertites.cwin.OKClicked)
            {
                _pagePropertiesData = _pagePropertites._data;
            }
        }

        /// <summary>
        /// Expander built by GetCompanyInfoExpanderData and shown as the last page item.
        /// </summary>
        Expander companyInfoExpander;

        /// <summary>
        /// Lists the public properties of PrintableCompanyIntoData, sorted by name, as
        /// double-clickable items with their PropertyInfo in Tag. The Logo property places the
        /// company logo image. Every other property becomes a text label through
        /// item_MouseDoubleClick, marked by the DataContext "CompanyInfo".
        /// </summary>
        Expander GetCompanyInfoExpanderData()
        {
            Expander expander = new Expander();
            expander.Header = "Company Info";
            expander.Width = 110;
            expander.FontWeight = FontWeights.Bold;
            PrintableCompanyIntoData data = new PrintableCompanyIntoData();
            PropertyInfo[] myPropertyInfo = data.GetType().GetProperties().OrderBy(x=>x.Name).ToArray();
            StackPanel stp = new StackPanel();
            TreeView tv = new TreeView();
            foreach (PropertyInfo item in myPropertyInfo)
            {
                TreeViewItem companyItem = new TreeViewItem();
                if (item.Name.Equals(CompanyProp.Logo.ToString()))
                {
                    companyItem.MouseDoubleClick += CompanyLogoMouseDoubleClick;
                }
                else
                {
                    companyItem.MouseDoubleClick += item_MouseDoubleClick;
                }
                companyItem.FontWeight = FontWeights.Regular;
                companyItem.Header = item.Name;
                companyItem.Tag = item;
                companyItem.Width = 100;
                companyItem.DataContext = "CompanyInfo";
                tv.Items.Add(companyItem);
            }
            stp.Children.Add(tv);
            expander.Content = stp;
            return expander;
        }

        public void CompanyLogoMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            CompanyLogoClickProcess();
        }

        /// <summary>
        /// Creates a field label named after the clicked item's header and places it at the target
        /// group box's Left and Top. The label is selected in the properties panel with its format
        /// combo boxes blank. Labels from page items and company info are tagged with that section
        /// name; header and footer labels keep a null Tag.
        /// </summary>
        public void item_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            TreeViewItem newChild = sender as TreeViewItem;
            if (newChild.Header != null)
            {
                FieldLabel field = new FieldLabel(newChild.Header.ToString());
                _propertiesPanel.DataContext = field.MyProperties;
                _propertiesPanel.comboDecimalPlaces.SelectedItem = " ";
                _propertiesPanel.comboDateFormats.SelectedItem = " ";

                field.label.BorderBrush = new SolidColorBrush(Colors.Red);
                if (_lastSelectedGroupBox != null)
                {
                    gbPanel = _lastSelectedGroupBox;
                }
                field.MyProperties.PrintMode = printMode;
                // Draft values come from the label's own Width and Left before Left is moved to
                // the group box. For example, Width 10 and Left 2 give DraftWidth 72 and DraftLeft
                // 14.4; other modes copy the values unchanged.
                if (printMode.Equals("DraftPrint"))
                {
                    field.MyProperties.DraftWidth = field.MyProperties.Width * 7.2;
                    field.MyProperties.DraftLeft = field.MyProperties.Left * 7.2;
                }
                else
                {
                    field.MyProperties.DraftWidth = field.MyProperties.Width;
                    field.MyProperties.DraftLeft = field.MyProperties.Left;
                }
                // Left and Top come from the group box's properties, so every new label starts at
                // the same coordinates as its box.
                field.MyProperties.Left = gbPanel.MyProperties.Left;
                field.MyProperties.Top = gbPanel.MyProperties.Top;

                field.label.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                field.label.VerticalAlignment = System.Windows.VerticalAlignment.Top;
                field.label.MouseDoubleClick += label_MouseDoubleClick;

                field.DeleteContextMenu += lblField_DeleteContextMenu;

                if (newChild.DataContext.ToString().Equals("PageItems"))
                {
                    field.label.Tag = newChild.DataContext.ToString();
                }
                else if (newChild.DataContext.ToString().Equals("CompanyInfo"))
                {
                    field.label.Tag = newChild.DataContext.ToString();
                }
                gbPanel._fieldLablesList.Add(field);
                gbPanel.Children.Add(field);
            }
        }

        /// <summary>
        /// Selects a field label for editing: the previous selection's border turns black, this
        /// one's turns red, and the properties panel binds to its properties with the current print
        /// mode. The format combo boxes are blanked only when no DecimalPlaces is stored. The
        /// sender's parent must be a FieldLabel.
        /// </summary>
        public void label_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            var label = sender as Label;
            var fieldLabel = label.Parent as FieldLabel;
            if (_lastSelectedFieldLabel != null)
            {
                _lastSelectedFieldLabel.label.BorderBrush = new SolidColorBrush(Colors.Black);
                label.BorderBrush = new SolidColorBrush(Colors.Red);
            }
            else
            {
                label.BorderBrush = new SolidColorBrush(Colors.Red);
            }
            fieldLabel.MyProperties.PrintMode = printMode;
            _propertiesPanel.DataContext = fieldLabel.MyProperties;
            if (string.IsNullOrEmpty(fieldLabel.MyProperties.DecimalPlaces))
            {
                _propertiesPanel.comboDecimalPlaces.SelectedItem = " ";
                _propertiesPanel.comboDateFormats.SelectedItem = " ";
            }
            _lastSelectedFieldLabel = fieldLabel;
        }

        /// <summary>
        /// Removes a field label from its group box's list and children. A label whose parent is
        /// not a group box is left alone.
        /// </summary>
        public void lblField_DeleteContextMenu(object sender, RoutedEventArgs e)
        {
            FieldLabel fl = sender as FieldLabel;
            GroupBoxPanel panel = fl.Parent as GroupBoxPanel;
            if (panel != null)
            {
                panel._fieldLablesList.Remove(fl);
                panel.Children.Remove(fl);
            }
        }

        /// <summary>
        /// Creates a plain body grid with no selection check box at left 0, top 300, and adds its
        /// entry to _dgCollection with SelectedBody 1. The name is "Body" + (count + 1), so an
        /// empty collection gives "Body1", and BodyName is set to the same text. The entry's Lb is
        /// not filled here.
        /// </summary>
        public void GetBodyDataGridForOneBody()
        {
            DataGridCollection grid = new DataGridCollection();
            grid.SelectedBody = 1;
            _dgPanel = new MyDraggablePanel();
            Canvas.SetLeft(_dgPanel, 0);
            Canvas.SetTop(_dgPanel, 300);

            PrintableDataGrid dg = new PrintableDataGrid();
            dg.Height = 200;
            dg.Background = Brushes.AliceBlue;
            int loopCount = _dgCollection.Count + 1;
            dg.Name = "Body" + loopCount;
            dg._propertiesData.BodyName= dg.Name;
            if (isMultipleBodyHitting)
            {
                dg.bodydeleteMenu.Visibility = Visibility.Visible;
            }
            dg.bodyPropertiesMenu.Click += bodyPropertiesMenu_Click;
            dg.addFormulaColumnMenu.Click += addFormulaColumnMenu_Click;
            dg.addFIColumnMenu.Click += addFIColumnMenu_Click;
            dg.bodydeleteMenu.Click += bodydeleteMenu_Click;
            _dgPanel.Children.Add(dg);
            mypanel.PrintPanel.Children.Add(_dgPanel);
            grid.PrintableDG = dg;
            _dgCollection.Add(grid);
        }

        /// <summary>
        /// Opens body properties for the selected grid whose menu was used. Two lists are passed:
        /// every column's key (FormulaName for formulas, Name otherwise) and, for
        /// non-"NonNumericColumn" columns only, a header (Caption for formulas, Name otherwise).
        /// Example: Item (non-numeric), Qty, and Formula1 captioned Amount give headers [Qty,
        /// Amount] and keys [Item, Qty, Formula1]. Every column must be a
        /// PrintableDataGridTextColumn for the cast to succeed.
        /// </summary>
        public void bodyPropertiesMenu_Click(object sender, RoutedEventArgs e)
        {
            var contxtMenu = (sender as MenuItem).Parent as ContextMenu;
            PrintableDataGrid pdg = contxtMenu.Tag as PrintableDataGrid;
            List<DataGridCollection> dgcollection = GetRequiredDataGrid(pdg.Name);
            if (dgcollection != null && dgcollection.Count > 0 && dgcollection[0].SelectedBody == 1)
            {
                List<string> Body1ColumnsHeaders = new List<string>();
                List<string> Body1Columns = new List<string>();
                foreach (PrintableDataGridTextColumn item in pdg.Columns)
                {
                    if (item._columnPropertiesData.ColumnType == "NonNumericColumn")
                    {
                        if (item._columnPropertiesData.IsFormula)
                        {
                            Body1Columns.Add(item._columnPropertiesData.FormulaName);
                        }
                        else
                        {
                            Body1Columns.Add(item._columnPropertiesData.Name);
                        }
                    }
                    else
                    {
                        if (item._columnPropertiesData.IsFormula)
                        {
                            Body1ColumnsHeaders.Add(item._columnPropertiesData.Caption);
                            Body1Columns.Add(item._columnPropertiesData.FormulaName);
                        }
                        else
                        {
                            Body1ColumnsHeaders.Add(item._columnPropertiesData.Name);
                            Body1Columns.Add(item._columnPropertiesData.Name);
                        }
                    }
                }
                BodyPropertiesWindowsUC bdpw = new BodyPropertiesWindowsUC(Body1ColumnsHeaders, Body1Columns, pdg);
                // The local mypanel is the grid's host panel, while this.mypanel is the designer
                // canvas. The host's position is measured relative to this.mypanel.PrintPanel.
                var mypanel = pdg.Parent as MyDraggablePanel;
                if (mypanel != null)
                {
                    bdpw._data.Left = mypanel.TranslatePoint(new Point(0, 0), this.mypanel.PrintPanel).X;
                    bdpw._data.Top = mypanel.TranslatePoint(new Point(0, 0), this.mypanel.PrintPanel).Y;
                }
                bdpw.cwin.ShowDialog();
                // On OK, the dialog's data replaces the grid's properties, moves and resizes the
                // host, and copies the body's font settings and row foreground onto every column.
                if (bdpw.OkClicked)
                {
                    pdg._propertiesData = bdpw._data;
                    pdg.Height = bdpw._data.Height;
                    Canvas.SetLeft(mypanel, bdpw._data.Left);
                    Canvas.SetTop(mypanel, bdpw._data.Top);
                    pdg.ColumnHeaderHeight = bdpw._data.ColumnHeaderHeight;
                    if (pdg.Columns.Count > 0)
                    {
                        foreach (PrintableDataGridTextColumn item in pdg.Columns)
                        {
                            item._columnPropertiesData.ColumnRowsFontSize = pdg._propertiesData.FontSize;
                            item._columnPropertiesData.ColumnRowsFontStyle = pdg._propertiesData.FontStyle;
                            item._columnPropertiesData.ColumnRowsFontType = pdg._propertiesData.FontType;
                            item._columnPropertiesData.ColumnRowsForeground = pdg._propertiesData.ColumnRowsForeground;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns every entry whose grid Name matches. Callers use the first entry and treat an
        /// empty list as not found.
        /// </summary>
        private List<DataGridCollection> GetRequiredDataGrid(string dgName)
        {
            return _dgCollection.Where(x => x.PrintableDG.Name.Equals(dgName)).ToList();
        }

        /// <summary>
        /// Adds a formula column to the selected body whose grid menu was used; both a formula and
        /// a formula name are required. The check box gets a unique "FormulaN" Name, the formula
        /// name as ToolTip and the formula text as Content, marked "Formula". CheckboxChecked turns
        /// these into FormulaName, Caption and Name.
        /// </summary>
        public void addFormulaColumnMenu_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var contxtMenu = (sender as MenuItem).Parent as ContextMenu;
                PrintableDataGrid pdg = contxtMenu.Tag as PrintableDataGrid;
                List<DataGridCollection> dgcollection = GetRequiredDataGrid(pdg.Name);
                if (dgcollection != null && dgcollection.Count > 0 && dgcollection[0].SelectedBody == 1)
                {
                    ListBoxItem lbitm = new ListBoxItem();
                    CheckBox chbx = new CheckBox();
                    chbx.Checked += ch_Checked;
                    chbx.Unchecked += ch_Unchecked;
                    ColumnPropertiesWindowUC col = new ColumnPropertiesWindowUC(new PrintableDataGridTextColumn(new PrintableBodyColumnPropertiesData(), string.Empty) { });
                    col.txtFormulaName.Focus();
                    col.cwin.ShowDialog();
                    if (col.cwin.OKClicked)
                    {
                        if (!string.IsNullOrEmpty(col._Data.Formula) && !string.IsNullOrEmpty(col._Data.FormulaName))
                        {
                            // Starts from Formula1, and GetFormulaColumnTitle steps past any names
                            // already in the selected body's field list.
                            string finalTitle = "Formula1";
                            foreach (DataGridCollection dg in _dgCollection)
                            {
                                if (dg.SelectedBody == 1)
                                {
                                    GetFormulaColumnTitle(dg, finalTitle, 1, out finalTitle);
                                }
                            }
                            chbx.Name = finalTitle;
                            chbx.ToolTip = col._Data.FormulaName;
                            chbx.Content = col._Data.Formula;
                            chbx.ContentStringFormat = "Formula";
                            lbitm.Content = chbx;
                            lbitm.Name = chbx.Name;
                            lbitm.ToolTip = chbx.ToolTip;
                            foreach (DataGridCollection dg in _dgCollection)
                            {
                                if (dg.SelectedBody == 1)
                                {
                                    dg.Lb.Items.Add(lbitm);
                                }
                            }
                            // Checking in code raises Checked, so the column appears in the grid
                            // at once. The footer label, when requested, shows the formula text.
                            chbx.IsChecked = true;
                            if (col._Data.IsFooterAlso == 1)
                            {
                                FormulaColumnForFooter(col._Data.Formula);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error");
            }
        }

        /// <summary>
        /// Finds a free "FormulaN" name in the body's field list by recursion. If an item already
        /// has formulaTitle as its Name, i is raised and "Formula" + i is tried. With Formula1 and
        /// Formula2 present, starting at 1 puts Formula3 into finalTitle. The caller uses
        /// finalTitle and ignores the return value.
        /// </summary>
        string GetFormulaColumnTitle(DataGridCollection dgc, string formulaTitle, int i, out string finalTitle)
        {
            List<ListBoxItem> lbitem = dgc.Lb.Items.OfType<ListBoxItem>().Where(x => x.Name.ToString().Equals(formulaTitle)).ToList();
            if (lbitem != null && lbitem.Count() > 0)
            {
                i++;
                formulaTitle = "Formula" + i;
                GetFormulaColumnTitle(dgc, formulaTitle, i, out finalTitle);
            }
            else
            {
                finalTitle = formulaTitle;
            }
            return formulaTitle;
        }


        /// <summary>
        /// Places a label tagged "Formula" in the target group box and selects it in the properties
        /// panel. The label is created with the text "FormulaOptionIsEnabled", then shows content
        /// instead: a body column's formula text, or an empty string from btnFormula_Click. Draft
        /// scaling and placement follow the same rules as other new labels.
        /// </summary>
        public void FormulaColumnForFooter(string content)
        {
            FieldLabel field = new FieldLabel("FormulaOptionIsEnabled");
            _propertiesPanel.DataContext = field.MyProperties;
            field.label.BorderBrush = new SolidColorBrush(Colors.Red);
            if (_lastSelectedGroupBox != null)
            {
                gbPanel = _lastSelectedGroupBox;
            }
            field.MyProperties.PrintMode = printMode;
            if (printMode.Equals("DraftPrint"))
            {
                field.MyProperties.DraftWidth = field.MyProperties.Width * 7.2;
                field.MyProperties.DraftLeft = field.MyProperties.Left * 7.2;
            }
            else
            {
                field.MyProperties.DraftWidth = field.MyProperties.Width;
                field.MyProperties.DraftLeft = field.MyProperties.Left;
            }
            field.MyProperties.Left = gbPanel.MyProperties.Left;
            field.MyProperties.Top = gbPanel.MyProperties.Top;
            field.label.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            field.label.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            field.label.MouseDoubleClick += label_MouseDoubleClick;
            field.DeleteContextMenu += lblField_DeleteContextMenu;

            field.label.Tag = "Formula";

            field.label.Content = content;
            gbPanel._fieldLablesList.Add(field);
            gbPanel.Children.Add(field);
        }

        /// <summary>
        /// Removes the column that CheckboxChecked stored in the check box's Tag from each selected
        /// grid. The Tag still holds the column afterwards, so checking the box again reuses its
        /// data.
        /// </summary>
        public void ch_Unchecked(object sender, RoutedEventArgs e)
        {
            CheckBox chbx = sender as CheckBox;
            PrintableDataGridTextColumn col = chbx.Tag as PrintableDataGridTextColumn;
            foreach (DataGridCollection dg in _dgCollection)
            {
                if (dg.SelectedBody == 1)
                {
                    dg.PrintableDG.Columns.Remove(col);
                }
            }
        }

        /// <summary>
        /// Handler for check boxes that have no data type; it passes an empty type on.
        /// </summary>
        public void ch_Checked(object sender, RoutedEventArgs e)
        {
            CheckboxChecked(sender, e, string.Empty);
        }

        /// <summary>
        /// Builds a grid column from a field check box, adds it to every selected grid, and stores
        /// it in the Tag; Content falls back to Name. An existing Caption is kept except on formula
        /// boxes, which always take their ToolTip; otherwise non-formula boxes use Content. Name
        /// becomes the formula text for formulas and the check box Name for the others.
        /// </summary>
        public void CheckboxChecked(object sender, RoutedEventArgs e, string dataType)
        {
            CheckBox chbx = sender as CheckBox;
            if (chbx.Content == null)
            {
                chbx.Content = chbx.Name;
            }
            PrintableBodyColumnPropertiesData data;
            if (chbx.Tag != null)
            {
                // A column left by an earlier check gives back its column data; any other Tag that
                // is not column data is replaced with fresh data.
                data = chbx.Tag as PrintableBodyColumnPropertiesData;
                if (data == null)
                {
                    var tagCol = chbx.Tag as PrintableDataGridTextColumn;
                    data = tagCol != null ? tagCol._columnPropertiesData : new PrintableBodyColumnPropertiesData();
                }
            }
            else
            {
                data = new PrintableBodyColumnPropertiesData();
            }
            if (data != null)
            {
                if (!string.IsNullOrEmpty(data.Caption))
                {
                    if (chbx.ContentStringFormat == "Formula")
                    {
                        data.Caption = chbx.ToolTip.ToString();
                        data.FormulaName = chbx.Name;
                    }
                }
                else
                {
                    if (chbx.ContentStringFormat == "Formula")
                    {
                        data.Caption = chbx.ToolTip.ToString();
                        data.FormulaName = chbx.Name;
                    }
                    else
                    {
                        data.Caption = chbx.Content.ToString();
                    }
                }
                if (chbx.ContentStringFormat == "Formula")
                {
                    data.Name = chbx.Content.ToString();
                    data.IsFormula = true;
                }
                else if(chbx.ContentStringFormat == "FIColumn")
                {
                    data.Name = chbx.Name;
                    data.IsFIColumn = true;
                }
                else
                {
                    data.Name = chbx.Name;
                }
                PrintableDataGridTextColumn col = new PrintableDataGridTextColumn(data, dataType);
                col.propertiesMenu.Click += ProperitesMenu_Click;
                col.removeMenu.Click += removeMenu_Click;
                // A check box that was never sized has Width NaN, and NaN > 0 is false. Columns
                // therefore normally get 72 in draft mode or 100 otherwise.
                if (chbx.Width > 0)
                {
                    col.Width = chbx.Width;
                }
                else if (printMode == "DraftPrint")
                {
                    col.Width = 72;
                }
                else
                {
                    col.Width = 100;
                }
                // Storing the column lets ch_Unchecked and removeMenu_Click find it later.
                chbx.Tag = col;
                foreach (DataGridCollection dg in _dgCollection)
                {
                    if (dg.SelectedBody == 1)
                    {
                        // BodyName records the grid's Name, so the column properties handler can
                        // find its body through GetRequiredDataGrid.
                        col._columnPropertiesData.BodyName = dg.PrintableDG.Name;
                        dg.PrintableDG.Columns.Add(col);
                    }
                }
            }
        }

        /// <summary>
        /// Edits one column's properties. It lists the other columns of the same body, skipping
        /// names already found in the BandColumn text of a column met earlier in the grid. Example:
        /// columns A, B (BandColumn "C,D"), C, D, E, editing A, list B and E. A band list that
        /// comes later excludes nothing before it, and " D" after a comma keeps its space.
        /// </summary>
        public void ProperitesMenu_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                List<string> headerList = new List<string>();
                var contxtMenu = (sender as MenuItem).Parent as ContextMenu;
                var col = contxtMenu.Tag as PrintableDataGridTextColumn;
                List<DataGridCollection> dgcollection = GetRequiredDataGrid(col._columnPropertiesData.BodyName);
                if (dgcollection != null && dgcollection.Count > 0)
                {
                    foreach (DataGridCollection dg in dgcollection)
                    {
                        if (dg.SelectedBody == 1 && dg != null)
                        {
                            if (dg.PrintableDG.Columns != null && dg.PrintableDG.Columns.Count() > 0)
                            {
                                List<string> bandColumnStrings = new List<string>();
                                foreach (PrintableDataGridTextColumn item in dg.PrintableDG.Columns)
                                {
                                    // A name is skipped when it matches the edited column's own
                                    // name or a band entry collected so far.
                                    if (!item._columnPropertiesData.Name.Equals(col._columnPropertiesData.Name) && !bandColumnStrings.Contains(item._columnPropertiesData.Name))
                                    {
                                        headerList.Add(item._columnPropertiesData.Name);
                                    }
                                    // Band lists on the edited column itself are not collected.
                                    if (!item._columnPropertiesData.Name.Equals(col._columnPropertiesData.Name))
                                    {
                                        if (!string.IsNullOrEmpty(item._columnPropertiesData.BandColumn))
                                        {
                                            var bdSplit = item._columnPropertiesData.BandColumn.Split(new char[] { ',' });
                                            if (bdSplit != null && bdSplit.Count() > 0)
                                            {
                                                foreach (var itm in bdSplit)
                                                {
                                                    bandColumnStrings.Add(itm);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                ColumnPropertiesWindowUC colpropertiesWindow = new ColumnPropertiesWindowUC(col, headerList, printMode);
                colpropertiesWindow.cwin.ShowDialog();
                if (colpropertiesWindow.cwin.OKClicked)
                {
                    // When the dialog returns no caption, Caption falls back to Name. The fallback
                    // goes into the header text and into the data object the column held before;
                    // the dialog's own data then replaces that object, together with the width.
                    var caption = colpropertiesWindow._Data.Caption;
                    TextBlock tb = contxtMenu.DataContext as TextBlock;
                    if (!string.IsNullOrEmpty(caption))
                    {
                        col._columnPropertiesData.Caption = caption;
                        tb.Text = caption;
                    }
                    else
                    {
                        col._columnPropertiesData.Caption = col._columnPropertiesData.Name;
                        tb.Text = col._columnPropertiesData.Name;
                    }
                    col._columnPropertiesData = colpropertiesWindow._Data;
                    col.Width = colpropertiesWindow._Data.Width;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error");
            }
        }

        /// <summary>
        /// Removes a column through its check box: unchecking raises Unchecked, which takes the
        /// column off the selected grids. Check boxes made by the formula menu are also removed
        /// from the body's own list. The search stops at the first matching box for each selected
        /// body.
        /// </summary>
        void removeMenu_Click(object sender, RoutedEventArgs e)
        {
            var contxtMenu = (sender as MenuItem).Parent as ContextMenu;
            var col = contxtMenu.Tag as PrintableDataGridTextColumn;
            if(col != null)
            {
                foreach (DataGridCollection dg in _dgCollection)
                {
                    if (dg.SelectedBody == 1)
                    {
                        // A single body's field check boxes are in tvBody1, not in its own list.
                        foreach (var item in dg.Lb.Items.Cast<object>().Concat(tvBody1.Items.Cast<object>()))
                        {
                            var chbx = (item as ListBoxItem).Content as CheckBox;
                            // The check box that made the column keeps it in its Tag, so it is
                            // found even when its Name is the key stripped of spaces and symbols.
                            if (chbx != null && chbx.Tag == col)
                            {
                                chbx.IsChecked = false;
                                if (col._columnPropertiesData.IsFormula)
                                { 
                                   dg.Lb.Items.Remove(item);
                                }
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Removes a body grid, but never the last one: when only one entry is left, the click does
        /// nothing. The first entry whose grid Name matches is taken out of _dgCollection.
        /// </summary>
        public void bodydeleteMenu_Click(object sender, RoutedEventArgs e)
        {
            if (_dgCollection.Count > 1)
            {
                var contxtMenu = (sender as MenuItem).Parent as ContextMenu;
                var dg = contxtMenu.Tag as PrintableDataGrid;
                List<DataGridCollection> requiredColl = _dgCollection.Where(x => x.PrintableDG.Name.Equals(dg.Name)).ToList();
                if (requiredColl != null && requiredColl.Count > 0)
                {
                    _dgCollection.Remove(requiredColl[0]);
                    // Only the grid is removed, from the panel that holds it.
                    var ownerPanel = dg.Parent as Panel;
                    if (ownerPanel != null)
                    {
                        ownerPanel.Children.Remove(dg);
                    }
                }
            }
        }

        /// <summary>
        /// Deletes an image placed on the canvas: the image leaves its host panel, and the host
        /// leaves both the canvas and _listHeaderDragPanel.
        /// </summary>
        public void img_DeleteContextMenu(object sender, RoutedEventArgs e)
        {
            PrintableImage img = sender as PrintableImage;
            if (img != null)
            {
                MyDraggablePanel panel = img.Parent as MyDraggablePanel;
                if (panel != null)
                {
                    panel.Children.Remove(img);
                    mypanel.PrintPanel.Children.Remove(panel);
                    _listHeaderDragPanel.Remove(panel);
                }
            }
        }

        /// <summary>
        /// Edits an image's position, size and footer-title flag. The dialog starts from the host
        /// panel's position relative to PrintPanel and from its current size.
        /// </summary>
        public void imagePropertiesMenu_Click(object sender, RoutedEventArgs e)
        {
            var menuItem = sender as MenuItem;
            if (menuItem != null)
            {
                var contxtMenu = menuItem.Parent as ContextMenu;
                if (contxtMenu != null)
                {
                    var data = contxtMenu.Tag as PrintableImage;
                    if (data != null)
                    {
                        ImagePropertiesWindow imgWindow = new ImagePropertiesWindow(data);
                        MyDraggablePanel panel = null;
                        if (data.Parent != null)
                        {
                            panel = data.Parent as MyDraggablePanel;
                            imgWindow.data.Left = panel.TranslatePoint(new Point(0, 0), mypanel.PrintPanel).X;
                            imgWindow.data.Top = panel.TranslatePoint(new Point(0, 0), mypanel.PrintPanel).Y;
                            imgWindow.data.Width = panel.Width;
                            imgWindow.data.Height = panel.Height;
                            imgWindow.data.IsFooterTitle = panel.isFooterTitle;
                        }
                        imgWindow.cwin.ShowDialog();
                        if (imgWindow.cwin.OKClicked)
                        {
                            if (panel != null)
                            {
                                panel.Height = imgWindow.data.Height;
                                // The width is derived from the height at a 4:3 ratio: height 75
                                // gives 75 / 0.75 = 100, matching the 100 × 75 size that new
                                // images start with. The dialog's width value is therefore not
                                // applied.
                                panel.Width = System.Convert.ToDouble(panel.Height / 0.75);
                                panel.isFooterTitle = imgWindow.data.IsFooterTitle;
                                Canvas.SetLeft(panel, imgWindow.data.Left);
                                Canvas.SetTop(panel, imgWindow.data.Top);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The context-menu delete always asks for confirmation when the box holds anything.
        /// </summary>
        public void gbPanel_DeleteContextMenu(object sender, RoutedEventArgs e)
        {
            GroupBoxesDeleteProcess(sender, true);
        }

        /// <summary>
        /// Removes a group box from its own _groupBoxList, from gbPanelList and from the canvas. A
        /// box that holds titles or field labels is emptied first; when msgRequired is true this
        /// happens only after OK, and Cancel keeps the box. An empty box is removed without asking.
        /// </summary>
        private void GroupBoxesDeleteProcess(object sender, bool msgRequired)
        {
            GroupBoxPanel panelCtrl = sender as GroupBoxPanel;
            if (panelCtrl._listTitles.Count > 0 || panelCtrl._fieldLablesList.Count > 0)
            {
                if (msgRequired)
                {
                    if (MessageBox.Show("Are you sure do you want delete the Group box?", "Message", MessageBoxButton.OKCancel, MessageBoxImage.Question) == MessageBoxResult.OK)
                    {
                        // The box also removes itself from its own _groupBoxList, where
                        // btnGroupBox_Click put it.
                        panelCtrl._groupBoxList.Remove(panelCtrl);
                        panelCtrl.Children.Clear();
                        gbPanelList.Remove(panelCtrl);
                        mypanel.PrintPanel.Children.Remove(panelCtrl);
                    }
                }
                else
                {
                    panelCtrl._groupBoxList.Remove(panelCtrl);
                    panelCtrl.Children.Clear();
                    gbPanelList.Remove(panelCtrl);
                    mypanel.PrintPanel.Children.Remove(panelCtrl);
                }
            }
            else
            {
                panelCtrl._groupBoxList.Remove(panelCtrl);
                gbPanelList.Remove(panelCtrl);
                mypanel.PrintPanel.Children.Remove(panelCtrl);
            }
        }

        /// <summary>
        /// Selects a group box: the previous box's border turns black and this one's turns red. The
        /// properties panel binds to its properties with type "GroupBox", the print mode, the
        /// current Left/Top saved as the previous position, and its _groupBoxList. The
        /// FooterAfterBody choices are refreshed, and the box becomes the target for new labels.
        /// </summary>
        public void groupBox_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            PrintableGroupBox grp = sender as PrintableGroupBox;
            GroupBoxPanel panel = grp.Parent as GroupBoxPanel;
            if (_lastSelectedGroupBox != null)
            {
                _lastSelectedGroupBox.groupBox.BorderBrush = new SolidColorBrush(Colors.Black);
                grp.BorderBrush = new SolidColorBrush(Colors.Red);
            }
            else
            {
                grp.BorderBrush = new SolidColorBrush(Colors.Red);
            }
            panel.MyProperties.Type = "GroupBox";
            panel.MyProperties.PrintMode = printMode;
            panel.MyProperties.previousGBLeft = panel.MyProperties.Left;
            panel.MyProperties.previousGBTop = panel.MyProperties.Top;
            panel.MyProperties._groupBoxList = panel._groupBoxList;
            _propertiesPanel.DataContext = panel.MyProperties;
            PrintableBodiesLists();
            _lastSelectedGroupBox = panel;
        }

        /// <summary>
        /// Edits a barcode label made by btnBarcodeImage_Click, found through the context menu's
        /// Tag, with its data in MyProperties.Tag. The values are copied one by one into a fresh
        /// dialog, so cancelling leaves the stored data untouched. On OK with data, member and
        /// encode type filled, the dialog's data replaces the stored object and the label shows the
        /// member.
        /// </summary>
        public void modifyBarcodeImageProperties_Click(object sender, RoutedEventArgs e)
        {
            var menuItem = sender as MenuItem;
            if (menuItem != null)
            {
                var contxtMenu = menuItem.Parent as ContextMenu;
                if (contxtMenu != null && contxtMenu.Tag != null)
                {
                    var label = contxtMenu.Tag as FieldLabel;
                    if (label != null && label.MyProperties.Tag != null)
                    {
                        var existingBarcodeData = label.MyProperties.Tag as BarcodeImagePropertiesData;
                        if (existingBarcodeData != null)
                        {
                            BarcodeImagePropertiesUC barImgProperties = new BarcodeImagePropertiesUC();
                            barImgProperties._barcodeImagePropertiesData.Data = existingBarcodeData.Data;
                            barImgProperties._barcodeImagePropertiesData.Member = existingBarcodeData.Member;
                            barImgProperties._barcodeImagePropertiesData.EncodeType = existingBarcodeData.EncodeType;
                            barImgProperties._barcodeImagePropertiesData.BarcodeWidth = existingBarcodeData.BarcodeWidth;
                            barImgProperties._barcodeImagePropertiesData.BarcodeHeight = existingBarcodeData.BarcodeHeight;
                            barImgProperties._barcodeImagePropertiesData.IncludeLabel = existingBarcodeData.IncludeLabel;
                            barImgProperties._barcodeImagePropertiesData.BarcodeAlignment = existingBarcodeData.BarcodeAlignment;
                            barImgProperties._barcodeImagePropertiesData.LableSize = existingBarcodeData.LableSize;
                            barImgProperties._barcodeImagePropertiesData.LableFontStyle = existingBarcodeData.LableFontStyle;
                            barImgProperties._barcodeImagePropertiesData.LableFontType = existingBarcodeData.LableFontType;
                            barImgProperties._barcodeImagePropertiesData.LableAlignment = existingBarcodeData.LableAlignment;
                            barImgProperties._barcodeImagePropertiesData.IsBarcodeProperty = existingBarcodeData.IsBarcodeProperty;
                            barImgProperties._barcodeImagePropertiesData.RowWiseGap = existingBarcodeData.RowWiseGap;
                            barImgProperties._barcodeImagePropertiesData.ColumnWiseGap=existingBarcodeData.ColumnWiseGap;
                            barImgProperties.cwin.ShowDialog();
                            if (barImgProperties.cwin.OKClicked)
                            {
                                if (!string.IsNullOrEmpty(barImgProperties._barcodeImagePropertiesData.Data)
                                    && !string.IsNullOrEmpty(barImgProperties._barcodeImagePropertiesData.Member)
                                    && !string.IsNullOrEmpty(barImgProperties._barcodeImagePropertiesData.EncodeType))
                                {
                                    label.label.Tag = "BarcodeImage";
                                    label.label.Content = barImgProperties._barcodeImagePropertiesData.Member;
                                    label.MyProperties.Tag = barImgProperties._barcodeImagePropertiesData;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same flow for QR code labels: the stored QRCodePropertiesData is copied into a new
        /// dialog. On OK with data and member set, the dialog's data replaces the old object.
        /// </summary>
        public void modifyQRCodeProperties_Click(object sender, RoutedEventArgs e)
        {
            var menuItem = sender as MenuItem;
            if (menuItem != null)
            {
                var contxtMenu = menuItem.Parent as ContextMenu;
                if (contxtMenu != null && contxtMenu.Tag != null)
                {
                    var label = contxtMenu.Tag as FieldLabel;
                    if (label != null && label.MyProperties.Tag != null)
                    {
                        var existingQRCodeData = label.MyProperties.Tag as QRCodePropertiesData;
                        if (existingQRCodeData != null)
                        {
                            QRCodePropertiesUC QRCodeData = new QRCodePropertiesUC();
                            QRCodeData._qrCodePropertiesData.Data = existingQRCodeData.Data;
                            QRCodeData._qrCodePropertiesData.Member = existingQRCodeData.Member;
                            QRCodeData._qrCodePropertiesData.QRCodeWidth = existingQRCodeData.QRCodeWidth;
                            QRCodeData._qrCodePropertiesData.QRCodeHeight = existingQRCodeData.QRCodeHeight;
                            QRCodeData._qrCodePropertiesData.BorderWidth = existingQRCodeData.BorderWidth;
                            QRCodeData._qrCodePropertiesData.BorderColor = existingQRCodeData.BorderColor;
                            QRCodeData._qrCodePropertiesData.ForeColor = existingQRCodeData.ForeColor;
                            QRCodeData._qrCodePropertiesData.BackColor = existingQRCodeData.BackColor;
                            QRCodeData.cwin.ShowDialog();
                            if (QRCodeData.cwin.OKClicked)
                            {
                                if (!string.IsNullOrEmpty(QRCodeData._qrCodePropertiesData.Data)
                                    && !string.IsNullOrEmpty(QRCodeData._qrCodePropertiesData.Member))
                                {
                                    label.label.Tag = "QRCode";
                                    label.label.Content = QRCodeData._qrCodePropertiesData.Member;
                                    label.MyProperties.Tag = QRCodeData._qrCodePropertiesData;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Edits a function label made by btnFunction_Click, whose FunctionColumnData is kept in
        /// the label's own Tag. The dialog lists the body names and starts with a copy of the
        /// stored values. After OK and FunctionValidation, the new data and the validated text
        /// replace the old ones.
        /// </summary>
        public void modifyMenu_Click(object sender, RoutedEventArgs e)
        {
            var menuItem = sender as MenuItem;
            if (menuItem != null)
            {
                var contxtMenu = menuItem.Parent as ContextMenu;
                if (contxtMenu != null && contxtMenu.Tag != null)
                {
                    var label = contxtMenu.Tag as FieldLabel;
                    if (label != null && label.label.Tag != null)
                    {
                        List<string> bodyData = GetBodyNamesList();
                        var existingFunctionData = label.label.Tag as FunctionColumnData;
                        if (existingFunctionData != null)
                        {
                            FunctionColumPropertyWindow functionWindow = new FunctionColumPropertyWindow(bodyData);
                            functionWindow._functionColumnData.Data = existingFunctionData.Data;
                            functionWindow._functionColumnData.Member = existingFunctionData.Member;
                            functionWindow._functionColumnData.Condition = existingFunctionData.Condition;
                            functionWindow._functionColumnData.ConditionValue = existingFunctionData.ConditionValue;
                            functionWindow._functionColumnData.SubMember = existingFunctionData.SubMember;
                            functionWindow._functionColumnData.SubCondition = existingFunctionData.SubCondition;
                            functionWindow._functionColumnData.SubConditionValue = existingFunctionData.SubConditionValue;
                            functionWindow._functionColumnData.PrintableValue = existingFunctionData.PrintableValue;
                            functionWindow.cwin.ShowDialog();
                            if (functionWindow.cwin.OKClicked)
                            {
                                string fieldString = string.Empty;
                                var flag = FunctionValidation(functionWindow, out fieldString);
                                if (flag)
                                {
                                    label.label.Tag = functionWindow._functionColumnData;
                                    label.label.Content = fieldString;
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Removes a title label from its group box's title list and children. A title whose parent
        /// is not a group box is ignored.
        /// </summary>
        public void lblTitle_DeleteContextMenu(object sender, RoutedEventArgs e)
        {
            TitleLabel title = sender as TitleLabel;
            GroupBoxPanel panel = title.Parent as GroupBoxPanel;
            if (panel != null)
            {
                panel._listTitles.Remove(title);
                panel.Children.Remove(title);
            }
        }

        /// <summary>
        /// Selects a title label the same way as a field label, but without resetting the format
        /// combo boxes.
        /// </summary>
        public void Titlelabel_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            var label = sender as Label;
            var fieldLabel = label.Parent as TitleLabel;
            if (_lastSelectedFieldLabel != null)
            {
                _lastSelectedFieldLabel.label.BorderBrush = new SolidColorBrush(Colors.Black);
                label.BorderBrush = new SolidColorBrush(Colors.Red);
            }
            else
            {
                label.BorderBrush = new SolidColorBrush(Colors.Red);
            }
            fieldLabel.MyProperties.PrintMode = printMode;
            _propertiesPanel.DataContext = fieldLabel.MyProperties;
            _lastSelectedFieldLabel = fieldLabel;
        }

        /// <summary>
        /// Creates a group box on the canvas and makes it the target for new labels. gbPanel
        /// becomes the new box, and _lastSelectedGroupBox also points at it when it was already
        /// set, so the add handlers do not switch back to an older box. The box is added to its own
        /// _groupBoxList, to gbPanelList and to the canvas, and selected with a red border.
        /// </summary>
        private void btnGroupBox_Click(object sender, RoutedEventArgs e)
        {
            gbPanel = new GroupBoxPanel();
            if (_lastSelectedGroupBox != null)
            {
                _lastSelectedGroupBox = gbPanel;
            }
            _propertiesPanel.DataContext = gbPanel.MyProperties;
            gbPanel.MyProperties.PrintMode = printMode;
            gbPanel.groupBox.BorderBrush = new SolidColorBrush(Colors.Red);
            gbPanel.groupBox.Margin = new Thickness(0);
            gbPanel.groupBox.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            gbPanel.groupBox.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            gbPanel.groupBox.MouseDoubleClick += groupBox_MouseDoubleClick;
            gbPanel.DeleteContextMenu += gbPanel_DeleteContextMenu;
            // Same draft rule as for labels: Width 50 gives DraftWidth 360.
            if (printMode.Equals("DraftPrint"))
            {
                gbPanel.MyProperties.DraftWidth = gbPanel.MyProperties.Width * 7.2;
                gbPanel.MyProperties.DraftLeft = gbPanel.MyProperties.Left * 7.2;
            }
            else
            {
                gbPanel.MyProperties.DraftWidth = gbPanel.MyProperties.Width;
                gbPanel.MyProperties.DraftLeft = gbPanel.MyProperties.Left;
            }
            gbPanel._groupBoxList.Add(gbPanel);
            gbPanelList.Add(gbPanel);
            mypanel.PrintPanel.Children.Add(gbPanel);
        }

        /// <summary>
        /// Adds a title label to the target group box at the box's Left and Top, set both as canvas
        /// attached values and in its properties, and selects it.
        /// </summary>
        private void btnLabel_Click(object sender, RoutedEventArgs e)
        {
            TitleLabel field = new TitleLabel();
            _propertiesPanel.DataContext = field.MyProperties;
            _propertiesPanel.comboDecimalPlaces.SelectedItem = " ";
            _propertiesPanel.comboDateFormats.SelectedItem = " ";
            if (_lastSelectedGroupBox != null)
            {
                gbPanel = _lastSelectedGroupBox;
            }
            Canvas.SetLeft(field, gbPanel.MyProperties.Left);
            Canvas.SetTop(field, gbPanel.MyProperties.Top);
            field.label.BorderBrush = new SolidColorBrush(Colors.Red);
            field.MyProperties.PrintMode = printMode;
            // Draft values use the label's own Left before it is replaced by the box's Left.
            if (printMode == "DraftPrint")
            {
                field.MyProperties.DraftWidth = field.MyProperties.Width * 7.2;
                field.MyProperties.DraftLeft = field.MyProperties.Left * 7.2;
            }
            else
            {
                field.MyProperties.DraftWidth = field.MyProperties.Width;
                field.MyProperties.DraftLeft = field.MyProperties.Left;
            }
            field.MyProperties.Left = gbPanel.MyProperties.Left;
            field.MyProperties.Top = gbPanel.MyProperties.Top;
            field.label.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            field.label.VerticalAlignment = System.Windows.VerticalAlignment.Top;
            field.label.MouseDoubleClick += Titlelabel_MouseDoubleClick;
            field.DeleteContextMenu += lblTitle_DeleteContextMenu;
            gbPanel._listTitles.Add(field);
            gbPanel.Children.Add(field);
        }

        /// <summary>
        /// Adds another body grid chosen from the multi-body list. This works only when Body1's Obj
        /// is a List&lt;PrintingDataObjects&gt;; a single dictionary body does nothing. Each body
        /// whose Name equals the choice gets its own grid, which becomes the selected body, with
        /// its field list filled and shown on the Body tab. Choosing a body that already has a grid
        /// adds a second one.
        /// </summary>
        private void btnBody_Click(object sender, RoutedEventArgs e)
        {
            if (_bodyobj != null && _bodyobj.Count() > 0)
            {
                var objList = _bodyobj as List<PrintingDataObjects>;
                if (objList != null && objList.Count() > 0)
                {
                    var bodies = objList[0].Obj as List<PrintingDataObjects>;
                    if (bodies != null && bodies.Count > 0)
                    {
                        BodySelectionWindowForBody bselection = new BodySelectionWindowForBody(bodies);
                        bselection.cwin.ShowDialog();
                        if (bselection.cwin.OKClicked)
                        {
                            string objNeeded = bselection._bodySelectionData.Name;
                            foreach (PrintingDataObjects item in bodies)
                            {
                                PrintingDataObjects printingDataObject = item as PrintingDataObjects;
                                if(printingDataObject != null && printingDataObject.Name.Equals(objNeeded))
                                {
                                    var dgCollection = AddBodyDataToThePanel();
                                    dgCollection.Lb.Background = new SolidColorBrush(Colors.AliceBlue);
                                    dgCollection.RequiredBodyData = printingDataObject.Obj;
                                    dgCollection.PrintableDG._propertiesData.BodyName = printingDataObject.Name;
                                    _dgCollection.Add(dgCollection);
                                    dgCollection.Lb = GetBodyTreeView(printingDataObject.Obj, dgCollection.Lb);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds a barcode label once the dialog returns data, member and encode type; otherwise a
        /// message asks for all fields. The label shows the member, its label.Tag is
        /// "BarcodeImage", and the dialog's data sits in MyProperties.Tag, where the modify handler
        /// reads it. A Modify item is added to the label's context menu.
        /// </summary>
        private void btnBarcodeImage_Click(object sender, RoutedEventArgs e)
        {
            BarcodeImagePropertiesUC barImgProperties = new BarcodeImagePropertiesUC();
            barImgProperties.cwin.ShowDialog();
            if (barImgProperties.cwin.OKClicked)
            {
                if (!string.IsNullOrEmpty(barImgProperties._barcodeImagePropertiesData.Data)
                    && !string.IsNullOrEmpty(barImgProperties._barcodeImagePropertiesData.Member)
                    && !string.IsNullOrEmpty(barImgProperties._barcodeImagePropertiesData.EncodeType))
                {
                    FieldLabel field = new FieldLabel(barImgProperties._barcodeImagePropertiesData.Member);
                    _propertiesPanel.DataContext = field.MyProperties;

                    field.label.BorderBrush = new SolidColorBrush(Colors.Red);
                    if (_lastSelectedGroupBox != null)
                    {
                        gbPanel = _lastSelectedGroupBox;
                    }
                    field.MyProperties.PrintMode = printMode;
                    if (printMode.Equals("DraftPrint"))
                    {
                        field.MyProperties.DraftWidth = field.MyProperties.Width * 7.2;
                        field.MyProperties.DraftLeft = field.MyProperties.Left * 7.2;
                    }
                    else
                    {
                        field.MyProperties.DraftWidth = field.MyProperties.Width;
                        field.MyProperties.DraftLeft = field.MyProperties.Left;
                    }
                    field.MyProperties.Left = gbPanel.MyProperties.Left;
                    field.MyProperties.Top = gbPanel.MyProperties.Top;

                    field.label.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                    field.label.VerticalAlignment = System.Windows.VerticalAlignment.Top;
                    field.label.MouseDoubleClick += label_MouseDoubleClick;

                    field.DeleteContextMenu += lblField_DeleteContextMenu;
                    field.label.Tag = "BarcodeImage";
                    field.MyProperties.Tag = barImgProperties._barcodeImagePropertiesData;

                    var qrCodeMenuItem = new MenuItem();
                    qrCodeMenuItem.Header = "Modify";
                    qrCodeMenuItem.Click += modifyBarcodeImageProperties_Click;
                    field.ContextMenu.Items.Add(qrCodeMenuItem);

                    // The Modify handler gets the label from this Tag, because its sender is the
                    // menu item.
                    field.ContextMenu.Tag = field;

                    gbPanel._fieldLablesList.Add(field);
                    gbPanel.Children.Add(field);
                }
                else
                {
                    MessageBox.Show("Please enter all fields.", "Message");
                }
            }
        }

        /// <summary>
        /// Adds a QR code label on the same pattern: data and member are required, label.Tag is
        /// "QRCode", the dialog's data goes in MyProperties.Tag, and a Modify item is wired to
        /// modifyQRCodeProperties_Click.
        /// </summary>
        private void btnQRCode_Click(object sender, RoutedEventArgs e)
        {
            QRCodePropertiesUC qrCodeImgProperties = new QRCodePropertiesUC();
            qrCodeImgProperties.cwin.ShowDialog();
            if (qrCodeImgProperties.cwin.OKClicked)
            {
                if (!string.IsNullOrEmpty(qrCodeImgProperties._qrCodePropertiesData.Data)
                    && !string.IsNullOrEmpty(qrCodeImgProperties._qrCodePropertiesData.Member))
                {
                    FieldLabel field = new FieldLabel(qrCodeImgProperties._qrCodePropertiesData.Member);
                    _propertiesPanel.DataContext = field.MyProperties;

                    field.label.BorderBrush = new SolidColorBrush(Colors.Red);
                    if (_lastSelectedGroupBox != null)
                    {
                        gbPanel = _lastSelectedGroupBox;
                    }
                    field.MyProperties.PrintMode = printMode;
                    if (printMode.Equals("DraftPrint"))
                    {
                        field.MyProperties.DraftWidth = field.MyProperties.Width * 7.2;
                        field.MyProperties.DraftLeft = field.MyProperties.Left * 7.2;
                    }
                    else
                    {
                        field.MyProperties.DraftWidth = field.MyProperties.Width;
                        field.MyProperties.DraftLeft = field.MyProperties.Left;
                    }
                    field.MyProperties.Left = gbPanel.MyProperties.Left;
                    field.MyProperties.Top = gbPanel.MyProperties.Top;

                    field.label.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                    field.label.VerticalAlignment = System.Windows.VerticalAlignment.Top;
                    field.label.MouseDoubleClick += label_MouseDoubleClick;

                    field.DeleteContextMenu += lblField_DeleteContextMenu;

                    field.label.Tag = "QRCode";
                    field.MyProperties.Tag = qrCodeImgProperties._qrCodePropertiesData;

                    var qrCodeMenuItem = new MenuItem();
                    qrCodeMenuItem.Header = "Modify";
                    qrCodeMenuItem.Click += modifyQRCodeProperties_Click;
                    field.ContextMenu.Items.Add(qrCodeMenuItem);

                    field.ContextMenu.Tag = field;

                    gbPanel._fieldLablesList.Add(field);
                    gbPanel.Children.Add(field);
                }
                else
                {
                    MessageBox.Show("Please enter all fields.", "Message");
                }
            }
        }

        private void btnImage_Click(object sender, RoutedEventArgs e)
        {
            ImageClickProcess();
        }

        /// <summary>
        /// Places a picture from under the application's base directory on the canvas, in a 100 ×
        /// 75 host panel at 0,0, keeping the full path in the panel's Tag. Files from elsewhere are
        /// refused with a message.
        /// </summary>
        void ImageClickProcess()
        {
            string path = AppDomain.CurrentDomain.BaseDirectory;
            System.IO.DirectoryInfo oDirectoryInfo = new System.IO.DirectoryInfo(path);
            string filePath = path;
            // The base directory is created if it does not exist, so the dialog has a folder to
            // open in.
            if (!oDirectoryInfo.Exists)
            {
                oDirectoryInfo.Create();
            }
            OpenFileDialog fileDialog = new OpenFileDialog();
            fileDialog.InitialDirectory = filePath;
            if (fileDialog.ShowDialog().Value == true)
            {
                if (!string.IsNullOrEmpty(fileDialog.FileName))
                {
                    // The test is a plain, case-sensitive StartsWith on the path text, so the same
                    // folder spelled with different letter case is refused as well.
                    if (fileDialog.FileName.StartsWith(AppDomain.CurrentDomain.BaseDirectory))
                    {
                        if (System.IO.File.Exists(fileDialog.FileName))
                        {
                            MyDraggablePanel canvasPanel = new MyDraggablePanel();

                            PrintableImage img = new PrintableImage(canvasPanel);
                            BitmapImage myBitmapImage = new BitmapImage();
                            myBitmapImage.BeginInit();
                            myBitmapImage.UriSource = new Uri(fileDialog.FileName, UriKind.Absolute);
                            // OnLoad reads the whole file when EndInit runs, so the file is not
                            // held open after loading.
                            myBitmapImage.CacheOption = BitmapCacheOption.OnLoad;
                            img.Source = myBitmapImage;
                            myBitmapImage.EndInit();
                            canvasPanel.Tag = fileDialog.FileName;
                            canvasPanel.Height = 75;
                            canvasPanel.Width = 100;
                            Canvas.SetLeft(canvasPanel, 0);
                            Canvas.SetTop(canvasPanel, 0);
                            img.Stretch = System.Windows.Media.Stretch.Uniform;
                            img.DeleteContextMenu += img_DeleteContextMenu;
                            img.imagePropertiesMenu.Click += imagePropertiesMenu_Click;
                            canvasPanel.DataContext = img.DataContext;
                            canvasPanel.Children.Add(img);
                            mypanel.PrintPanel.Children.Add(canvasPanel);
                            _listHeaderDragPanel.Add(canvasPanel);
                        }
                    }
                    else
                    {
                        MessageBox.Show("Please select image from photos of application folder.", "Message");
                    }
                }
            }
        }

        /// <summary>
        /// Places the company logo from CommonPrintPropertiesLists like a picture, but the panel's
        /// Tag holds the Logo property name instead of a file path.
        /// </summary>
        void CompanyLogoClickProcess()
        {
            MyDraggablePanel canvasPanel = new MyDraggablePanel();

            PrintableImage img = new PrintableImage(canvasPanel);
            CommonPrintPropertiesLists commonPrintPropertiesLists = new CommonPrintPropertiesLists();
            BitmapImage myBitmapImage = commonPrintPropertiesLists.GetCompanyLogo();
            img.Source = myBitmapImage;
            canvasPanel.Tag = CompanyProp.Logo.ToString();
            canvasPanel.Height = 75;
            canvasPanel.Width = 100;
            Canvas.SetLeft(canvasPanel, 0);
            Canvas.SetTop(canvasPanel, 0);
            img.Stretch = System.Windows.Media.Stretch.Uniform;
            img.DeleteContextMenu += img_DeleteContextMenu;
            img.imagePropertiesMenu.Click += imagePropertiesMenu_Click;
            canvasPanel.DataContext = img.DataContext;
            canvasPanel.Children.Add(img);
            mypanel.PrintPanel.Children.Add(canvasPanel);
            _listHeaderDragPanel.Add(canvasPanel);
        }

        /// <summary>
        /// Adds a formula label with no content to the target group box.
        /// </summary>
        private void btnFormula_Click(object sender, RoutedEventArgs e)
        {
            FormulaColumnForFooter(string.Empty);
        }

        /// <summary>
        /// Returns the names of the bodies listed under Body1 when it holds several. The list is
        /// empty when Body1 is a single dictionary or _bodyobj is empty.
        /// </summary>
        private List<string> GetBodyNamesList()
        {
            var bds = _bodyobj as List<PrintingDataObjects>;
            List<string> bodyNameslist = new List<string>();
            if (bds != null && bds.Count() > 0)
            {
                var objList = bds[0].Obj as List<PrintingDataObjects>;
                if (objList != null && objList.Count() > 0)
                {
                    for (int i = 0; i < objList.Count(); i++)
                    {
                        bodyNameslist.Add(objList[i].Name);
                    }
                }
            }
            return bodyNameslist;
        }

        /// <summary>
        /// Checks function dialog input and builds the label text. Data and Condition must be
        /// non-null and Member non-empty; otherwise a message is shown. Sum, Min, Max, Avg,
        /// GreaterThan and LessThan use Member as the text. Any other condition needs
        /// ConditionValue and PrintableValue joined without a separator, so "1" and "Paid" give
        /// "1Paid"; if either is missing, false is returned without a message.
        /// </summary>
        private bool FunctionValidation(FunctionColumPropertyWindow uc, out string fieldString)
        {
            if (uc._functionColumnData.Data != null
                && uc._functionColumnData.Condition != null
                && !string.IsNullOrEmpty(uc._functionColumnData.Member))
            {
                if (!string.IsNullOrEmpty(uc._functionColumnData.Condition)
                    && (uc._functionColumnData.Condition.Equals("Sum")
                    || uc._functionColumnData.Condition.Equals("Min")
                    || uc._functionColumnData.Condition.Equals("Max")
                    || uc._functionColumnData.Condition.Equals("Avg")
                    || uc._functionColumnData.Condition.Equals("GreaterThan")
                    || uc._functionColumnData.Condition.Equals("LessThan")))
                {
                    fieldString = uc._functionColumnData.Member;
                    return true;
                }
                else if (!string.IsNullOrEmpty(uc._functionColumnData.ConditionValue) && !string.IsNullOrEmpty(uc._functionColumnData.PrintableValue))
                {
                    fieldString = uc._functionColumnData.ConditionValue + uc._functionColumnData.PrintableValue;
                    return true;
                }
            }
            else
            {
                MessageBox.Show("Please enter all fields.", "Message");
            }
            fieldString = string.Empty;
            return false;
        }


        /// <summary>
        /// Adds a function label once FunctionValidation succeeds, using the validated string as
        /// its text. The FunctionColumnData goes into label.Tag for modifyMenu_Click, and a Modify
        /// item is attached, with the context menu's Tag pointing at the label.
        /// </summary>
        private void btnFunction_Click(object sender, RoutedEventArgs e)
        {
            FunctionColumPropertyWindow functionWindow = new FunctionColumPropertyWindow(GetBodyNamesList());
            functionWindow.cwin.ShowDialog();
            if (functionWindow.cwin.OKClicked)
            {
                string fieldString = string.Empty;
                var flag = FunctionValidation(functionWindow, out fieldString);
                if (flag)
                {
                    FieldLabel label = new FieldLabel(fieldString);
                    _propertiesPanel.DataContext = label.MyProperties;

                    label.label.BorderBrush = new SolidColorBrush(Colors.Red);
                    if (_lastSelectedGroupBox != null)
                    {
                        gbPanel = _lastSelectedGroupBox;
                    }
                    label.MyProperties.PrintMode = printMode;
                    if (printMode.Equals("DraftPrint"))
                    {
                        label.MyProperties.DraftWidth = label.MyProperties.Width * 7.2;
                        label.MyProperties.DraftLeft = label.MyProperties.Left * 7.2;
                    }
                    else
                    {
                        label.MyProperties.DraftWidth = label.MyProperties.Width;
                        label.MyProperties.DraftLeft = label.MyProperties.Left;
                    }
                    label.MyProperties.Left = gbPanel.MyProperties.Left;
                    label.MyProperties.Top = gbPanel.MyProperties.Top;

                    label.label.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                    label.label.VerticalAlignment = System.Windows.VerticalAlignment.Top;
                    label.label.MouseDoubleClick += label_MouseDoubleClick;

                    label.DeleteContextMenu += lblField_DeleteContextMenu;

                    label.label.Tag = functionWindow._functionColumnData;

                    var modifyMenuItem = new MenuItem();
                    modifyMenuItem.Header = "Modify";
                    modifyMenuItem.Click += modifyMenu_Click;
                    label.ContextMenu.Items.Add(modifyMenuItem);

                    label.ContextMenu.Tag = label;

                    gbPanel._fieldLablesList.Add(label);
                    gbPanel.Children.Add(label);
                }
            }
        }

        /// <summary>
        /// Returns the UserId of the first stored design that has the selected name and carries
        /// that attribute, or 0 when none does. With no selection the name is empty, so only
        /// elements with an empty PrintFormatName could match. Convert.ToInt64 throws if the
        /// attribute is not numeric.
        /// </summary>
        public long GetUserForTheSelectedExistingDesign()
        {
            var formatName = GetFormatNameForUpdate();
            if (_existingPrintFormatData.HasElements)
            {
                foreach (XElement prod in _existingPrintFormatData.Elements())
                {
                    if (prod.Attribute("PrintFormatName").Value == formatName)
                    {
                        if (prod.Attribute("UserId") != null)
                        {
                            return Convert.ToInt64(prod.Attribute("UserId").Value);
                        }
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Returns the text of the selected combo item. Index 0 gives the empty entry and no
        /// selection gives an empty string, so both read as "no design".
        /// </summary>
        public string GetFormatNameForUpdate()
        {
            if (_propertiesPanel.comboLoadExisting.SelectedItem != null)
            {
                return _propertiesPanel.comboLoadExisting.SelectedItem.ToString();
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Adds an FI label to the target group box; the dialog is given no body names. After
        /// validation, the AddFIColumnData goes into label.Tag and a Modify item is wired to
        /// modifyFiColMenu_Click.
        /// </summary>
        private void btnAddFIColumn_Click(object sender, RoutedEventArgs e)
        {
            AddFIColumnsWindow _fiColumnData = new AddFIColumnsWindow(new List<string>());
            _fiColumnData.cwin.ShowDialog();
            if (_fiColumnData.cwin.OKClicked)
            {
                var flag =new BodyPropertiesHelper().AddFIColumnValidation(_fiColumnData);
                if (flag)
                {
                    FieldLabel label = new FieldLabel(_fiColumnData._fiColumnData.Title);
                    _propertiesPanel.DataContext = label.MyProperties;

                    label.label.BorderBrush = new SolidColorBrush(Colors.Red);
                    if (_lastSelectedGroupBox != null)
                    {
                        gbPanel = _lastSelectedGroupBox;
                    }
                    label.MyProperties.PrintMode = printMode;
                    if (printMode.Equals("DraftPrint"))
                    {
                        label.MyProperties.DraftWidth = label.MyProperties.Width * 7.2;
                        label.MyProperties.DraftLeft = label.MyProperties.Left * 7.2;
                    }
                    else
                    {
                        label.MyProperties.DraftWidth = label.MyProperties.Width;
                        label.MyProperties.DraftLeft = label.MyProperties.Left;
                    }
                    label.MyProperties.Left = gbPanel.MyProperties.Left;
                    label.MyProperties.Top = gbPanel.MyProperties.Top;

                    label.label.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                    label.label.VerticalAlignment = System.Windows.VerticalAlignment.Top;
                    label.label.MouseDoubleClick += label_MouseDoubleClick;

                    label.DeleteContextMenu += lblField_DeleteContextMenu;

                    label.label.Tag = _fiColumnData._fiColumnData;

                    var modifyMenuItem = new MenuItem();
                    modifyMenuItem.Header = "Modify";
                    modifyMenuItem.Click += modifyFiColMenu_Click;
                    label.ContextMenu.Items.Add(modifyMenuItem);

                    label.ContextMenu.Tag = label;

                    gbPanel._fieldLablesList.Add(label);
                    gbPanel.Children.Add(label);
                }
            }
        }

        /// <summary>
        /// Edits an FI label. The dialog lists the body names and starts with a copy of the stored
        /// data. After OK and validation, the dialog's data and title replace the label's Tag and
        /// text.
        /// </summary>
        public void modifyFiColMenu_Click(object sender, RoutedEventArgs e)
        {
            var menuItem = sender as MenuItem;
            if (menuItem != null)
            {
                var contxtMenu = menuItem.Parent as ContextMenu;
                if (contxtMenu != null && contxtMenu.Tag != null)
                {
                    var label = contxtMenu.Tag as FieldLabel;
                    if (label != null && label.label.Tag != null)
                    {
                        List<string> bodyData = GetBodyNamesList();
                        var existingFiColumnData = label.label.Tag as AddFIColumnData;
                        if (existingFiColumnData != null)
                        {
                            AddFIColumnsWindow _fiColumnData = new AddFIColumnsWindow(bodyData);
                            _fiColumnData._fiColumnData.Data = existingFiColumnData.Data;
                            _fiColumnData._fiColumnData.Member = existingFiColumnData.Member;
                            _fiColumnData._fiColumnData.Query = existingFiColumnData.Query;
                            _fiColumnData._fiColumnData.Title = existingFiColumnData.Title;
                            _fiColumnData.cwin.ShowDialog();
                            if (_fiColumnData.cwin.OKClicked)
                            {
                                var flag = new BodyPropertiesHelper().AddFIColumnValidation(_fiColumnData);
                                if (flag)
                                {
                                    label.label.Tag = _fiColumnData._fiColumnData;
                                    label.label.Content = _fiColumnData._fiColumnData.Title;
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
