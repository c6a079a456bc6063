/*
 * Loads option records from the database through a stored-procedure transaction, hands them to an
 * OptionsViewModel whose collection feeds the general grid, and sends the view model's XML back on
 * save. Loading happens once, in the constructor. Pressing Return in a header text box stores its
 * text in filterDict under the box's name. The grid is then rebound to a fresh collection built by
 * applying every stored filter to the view model's full list. Header buttons toggle a column
 * popup, and choosing from its list view sets the column's ButtonContent, which the filter step
 * passes along with the text.
 */
using TeltaZa.ControlFactory;
using BelveLin.Helpers;
using CalroVio.Enums;
using RalsaZa.ToolModels;
using FI_MessageLib.Helper;
using SymeVex.Base;
using SymeVex.Helpers;
using SymeVex.ViewModels;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Controls;
using System.Windows.Input;
using System.Xml.Linq;

namespace SymeVex.Views
{
    /// <summary>
    /// Interaction logic for OptionsUserControl.xaml
    /// </summary>
    public partial class OptionsUserControl : UserControl
    {
        //Helpers
        DataConnHelper dch = new DataConnHelper();
        MSGHelper msh = new MSGHelper();


        //Variables
        OptionsViewModel _viewModel;
        /// <summary>
        /// Cast to int and sent with the save request.
        /// </summary>
        MenuItemId _menuItemId;

        /// <summary>
        /// Filled in the constructor and passed to the view model.
        /// </summary>
        public List<OptionsData> existingOptionsList = new List<OptionsData>();
        /// <summary>
        /// Keys are text box names and values are their lowercased text; only non-empty filters are
        /// kept, and they persist between searches so that several can combine.
        /// </summary>
        private Dictionary<string, string> filterDict;
        /// <summary>
        /// Holds each distinct text box that received a key press, once each.
        /// </summary>
        private List<TextBox> textBoxList;

        public OptionsUserControl()
        {
            InitializeComponent();

            _menuItemId = MenuItemId.FrmOptions;

            // Must run before the view model is created, because the view model is built from this
            // list.
            existingOptionsList = GetExistingOptionsListFromDatabase();
            filterDict = new Dictionary<string, string>();
            textBoxList = new List<TextBox>();

            _viewModel = new OptionsViewModel(existingOptionsList);

            dgGeneral.ItemsSource = _viewModel._dgGeneralOptionsDataSource;

            dgGeneral.LoadingRow += dgGeneral_LoadingRow;

        }

        private void dgGeneral_LoadingRow(object sender, DataGridRowEventArgs e)
        {
            // GetIndex is zero-based, so the first row's header reads "1".
            e.Row.Header = (e.Row.GetIndex() + 1).ToString();
        }

        /// <summary>
        /// Sends an empty OptionsData element with the OptionsDataGet transaction. It parses each
        /// child element's Module, OptionName and Enable attributes; a null or empty result gives
        /// an empty list.
        /// </summary>
        public List<OptionsData> GetExistingOptionsListFromDatabase()
        {
            List<OptionsData> existingOptionsList = new List<OptionsData>();

            XElement optionsDataXElement = new XElement("OptionsData");

            string resultString = dch.GetResultFromDataBase(OldSPNames.TRANSACTION.ToString(), optionsDataXElement, OldTransTypes.OptionsDataGet.ToString());

            if (!string.IsNullOrEmpty(resultString))
            {
                XElement dataBaseResult = XElement.Parse(resultString);
                foreach (var item in dataBaseResult.Elements())
                {
                    OptionsData optionData = new OptionsData();
                    optionData.Module = item.Attribute(ToolChangedAttributes.Module.ToString()).Value;
                    optionData.OptionName = item.Attribute(ToolChangedAttributes.OptionName.ToString()).Value;

                    // Any nonzero value enables the option, and zero leaves Enable at its default.
                    // Non-numeric text makes Convert.ToInt32 throw.
                    int enableValue = Convert.ToInt32(item.Attribute(ToolChangedAttributes.Enable.ToString()).Value);
                    if (enableValue != 0)
                        optionData.Enable = true;

                    existingOptionsList.Add(optionData);
                }
            }
            return existingOptionsList;
        }

        private void dgPurchase_LoadingRow(object sender, DataGridRowEventArgs e)
        {
            // Same one-based row numbering as the general grid.
            e.Row.Header = (e.Row.GetIndex() + 1).ToString();
        }

        private void dgSales_LoadingRow(object sender, DataGridRowEventArgs e)
        {
            // Same one-based row numbering as the general grid.
            e.Row.Header = (e.Row.GetIndex() + 1).ToString();
        }
        #region Save - btnSave_Click(object sender, RoutedEventArgs e)
        /// <summary>
        /// To save the data.
        /// </summary>
        private void btnSave_Click(object sender, System.Windows.RoutedEventArgs e)
        {


            // The view model builds the save XML, tagged with this control's menu item id.
            XElement optionsDataXElement = _viewModel.GetOptionsDataXElementForSave((int)_menuItemId);

            string resultString = dch.GetResultFromDataBase(OldSPNames.TRANSACTION.ToString(), optionsDataXElement, OldTransTypes.OptionsDataSave.ToString());
            // The success message appears only for an empty result; a non-empty result shows
            // nothing here.
            if (string.IsNullOrEmpty(resultString))
            {
                msh.MessageBox(MessageType.Positive, "Options saved successfully.");
            }
        }
        #endregion

        #region filter DataGrid

        #region General

        private void txtGOptionName_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                // The search always starts from the view model's full source, so earlier filtering
                // never narrows later results.
                ObservableCollection<OptionsData> filterData = DoSearch((sender as TextBox), _viewModel._dgGeneralOptionsDataSource, "General");

                dgGeneral.ItemsSource = filterData;
            }
            // This runs for every key, not only Return.
            var tBox = sender as TextBox;
            if (!textBoxList.Contains(tBox))
            {
                textBoxList.Add(tBox);
            }
        }

        #endregion



        #region Util


        private ObservableCollection<OptionsData> DoSearch(TextBox textBox, ObservableCollection<OptionsData> dgDataSource, string Variable)
        {
            ObservableCollection<OptionsData> filteredItems = new ObservableCollection<OptionsData>();


            var name = textBox.Name;
            // Filter text is lowercased. An empty box removes its entry, so clearing the box and
            // pressing Return brings back all rows.
            var filter = textBox.Text.ToLower();
            if (!string.IsNullOrEmpty(filter))
            {
                if (filterDict.ContainsKey(name))
                {
                    filterDict[name] = filter;
                }
                else
                {
                    filterDict.Add(name, filter);
                }
            }
            else
            {
                filterDict.Remove(name);
            }

            // A null source yields an empty collection.
            if (dgDataSource != null)
            {
                List<OptionsData> dTemp = GetFilterList(dgDataSource, Variable);

                if (dTemp != null && dTemp.Count > 0)
                {
                    foreach (var item in dTemp)
                    {
                        filteredItems.Add(item);
                    }
                }
            }
            return filteredItems;
        }
        /// <summary>
        /// Copies the source, then narrows the copy with each stored filter in turn, each one
        /// working on the previous filter's output.
        /// </summary>
        private List<OptionsData> GetFilterList(ObservableCollection<OptionsData> dgDataSource, string var)        {

            List<OptionsData> dgDataCopy = new List<OptionsData>();

            if (dgDataSource != null && dgDataSource.Count > 0)
            {
                foreach (var item in dgDataSource)
                {
                    dgDataCopy.Add(item);
                }
            }

            ReportFilterHelper rfh = new ReportFilterHelper();
            string datafield = string.Empty;

            if (filterDict.Keys.Count > 0)
            {
                foreach (string id in filterDict.Keys)
                {
                    string val = id.ToString();

                    // Only the general option-name box is handled; any other stored key leaves the
                    // list unchanged.
                    if (val == "txtGOptionName" && var == "General")
                    {
                        List<object> filteredList = new List<object>();
                        // "txtGOptionName".Remove(0, 3) gives "GOptionName", so the column is
                        // "headerGOptionName". Remove(0, 4) gives "OptionName", which is passed to
                        // the string filter along with the column's ButtonContent and the text.
                        datafield = (dgGeneral.FindName("header" + val.Remove(0, 3)) as EntryDataGridTextColumn).ButtonContent;
                        filteredList = rfh.GetStringFilterList(datafield, dgDataCopy, val.Remove(0, 4), filterDict[val]);
                        // Both branches replace the list with the filter's result, so a filter
                        // with no matches leaves an empty grid.
                        if (filteredList != null && filteredList.Count > 0)
                        {
                            List<OptionsData> tempFiltered = new List<OptionsData>();
                            foreach (var item in filteredList)
                            {
                                tempFiltered.Add((OptionsData)item);
                            }
                            dgDataCopy = tempFiltered;
                        }
                        else
                        {
                            List<OptionsData> tempFiltered = new List<OptionsData>();
                            foreach (var item in filteredList)
                            {
                                tempFiltered.Add((OptionsData)item);
                            }
                            dgDataCopy = tempFiltered;
                        }
                    }
                }
            }
            return dgDataCopy;
        }
        #endregion

        #region Header Text

        private void btnheaderGOptionName_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            string name = (sender as Button).Name;
            // "btnheaderGOptionName".Remove(0, 3) gives "headerGOptionName", the column whose
            // popup is toggled.
            EntryDataGridTextColumn header = dgGeneral.FindName(name.Remove(0, 3)) as EntryDataGridTextColumn;

            if (!header.PopupOpen)
            {
                header.PopupOpen = true;
            }
            else
            {
                header.PopupOpen = false;
            }
        }
      
        private void lvheaderGOptionName_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            string name = (sender as ListView).Name;
            // "lvheaderGOptionName".Remove(0, 2) gives the same column name, "headerGOptionName".
            EntryDataGridTextColumn header = dgGeneral.FindName(name.Remove(0, 2)) as EntryDataGridTextColumn;
            // Remove(1) keeps only the first character of the selected item's text. That character
            // becomes the ButtonContent that GetFilterList later passes to the string filter.
            string val = ((sender as ListView).SelectedItem as ListViewItem).Content.ToString().Remove(1);

            header.ButtonContent = val;
        }

        #endregion

        #endregion
    }
}
