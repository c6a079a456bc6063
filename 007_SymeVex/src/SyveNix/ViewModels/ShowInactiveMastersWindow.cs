/*
 * Shows the inactive masters of one master type as a numbered grid with an Active checkbox per
 * row, inside a CustomWindow with Ok and Cancel buttons. The constructor parses each child of the
 * given XML into a BaseMstTreeViewItem, fills the grid and hooks the Ok button. On Ok, the checked
 * rows are copied into BaseMstTreeViewItemList and inactiveClicked is set, for the caller to read
 * afterwards; if nothing is checked, an error message is shown instead.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Collections.ObjectModel;
using System.Windows.Data;
using DevExpress.Xpf.PdfViewer;
using TeltaZa.ControlFactory;
using CalroVio.Enums;
using FI_MessageLib.Default;
using FI_MessageLib.Helper;
using TellaDex.Helpers;

namespace SyveNix.ViewModels
{
    public class ShowInactiveMastersWindow : Window
    {
        /// <summary>
        /// Becomes true once Ok is pressed with at least one row checked; a later Ok press with
        /// nothing checked does not set it back to false.
        /// </summary>
        public bool inactiveClicked = false;
        public CustomWindow cwin;
        /// <summary>
        /// Rebuilt from scratch on every Ok press, so it holds only the rows that were checked at
        /// the last press.
        /// </summary>
        public List<BaseMstTreeViewItem> BaseMstTreeViewItemList = new List<BaseMstTreeViewItem>();
        /// <summary>
        /// Grid rows, filled before the collection is assigned as ItemsSource.
        /// </summary>
        ObservableCollection<InactiveMstData> dataSource = new ObservableCollection<InactiveMstData>();
        MSGHelper msh = new MSGHelper();

        public ShowInactiveMastersWindow(System.Xml.Linq.XElement inactiveMstXElement, int mstTypeId)
        {
            var mst = MainGrid(inactiveMstXElement,mstTypeId);
            cwin = new CustomWindow(mst, "Ok", "Cancel", "Inactive Masters");
            cwin.Height = 350;
            cwin.Width = 430;
            cwin._ButtonOkClickEvent += Cwin__ButtonOkClickEvent;
        }

        private void Cwin__ButtonOkClickEvent(object sender, RoutedEventArgs e)
        {
            bool isChecked = false;
            BaseMstTreeViewItemList = new List<BaseMstTreeViewItem>();
            foreach (var item in dataSource)
            {
                if (item.Activate)
                {
                    isChecked = true;
                    BaseMstTreeViewItemList.Add(item.InactiveBaseMst);
                    inactiveClicked = true;
                }
            }
            if (!isChecked)
            {
                msh.MessageBox(MessageType.Error, "Please Select Master.");
            }
        }

        /// <summary>
        /// Builds a locked-down grid with cell selection and a read-only name column: users cannot
        /// add, delete, reorder, resize or sort. The Active column uses two separate CheckBox
        /// factories, one for display and one for editing, both bound two-way to Activate; only the
        /// editing one gets the Loaded handler.
        /// </summary>
        public Grid MainGrid(System.Xml.Linq.XElement inactiveMstXElement,int mstTypeId)
        {

            EntryDataGrid dg = new EntryDataGrid();

            dg.AutoGenerateColumns = false;
            dg.CanUserAddRows = false;
            dg.CanUserDeleteRows = false;
            dg.CanUserReorderColumns = false;
            dg.CanUserResizeColumns = false;
            dg.CanUserResizeRows = false;
            dg.CanUserSortColumns = false;
            dg.SelectionUnit = DataGridSelectionUnit.Cell;
            dg.LoadingRow += new EventHandler<DataGridRowEventArgs>(dg_LoadingRow);

            EntryDataGridReadOnlyTextColumn colName = new EntryDataGridReadOnlyTextColumn();
            colName.Header = "Inactive Master";
            colName.Width = 200;
            colName.IsReadOnly = true;
            Binding inactiveName = new Binding("InactiveBaseMst.BaseData.Name");
            inactiveName.Mode = BindingMode.TwoWay;
            inactiveName.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            colName.Binding = inactiveName;

            DataGridTemplateColumn selectCol = new DataGridTemplateColumn();
            selectCol.Header = "Active";
            selectCol.Width = 100;

            FrameworkElementFactory factory = GetFrameWorkFactory();

            Binding binding = new Binding("Activate");
            binding.Mode = BindingMode.TwoWay;
            binding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;

            DataTemplate cellTemplate = new DataTemplate();
            cellTemplate.VisualTree = factory;
            selectCol.CellTemplate = cellTemplate;

            FrameworkElementFactory factory1 = GetFrameWorkFactory();
            DataTemplate cellEditTemplate = new DataTemplate();
            cellEditTemplate.VisualTree = factory1;
            selectCol.CellEditingTemplate = cellEditTemplate;

            factory1.SetBinding(ToggleButton.IsCheckedProperty, binding);
            factory1.SetValue(FrameworkElement.HorizontalAlignmentProperty, HorizontalAlignment.Center);
            factory1.SetValue(FrameworkElement.VerticalAlignmentProperty, VerticalAlignment.Center);
            factory1.AddHandler(FrameworkElement.LoadedEvent, new RoutedEventHandler(selectCol_Loaded));

            factory.SetBinding(ToggleButton.IsCheckedProperty, binding);
            factory.SetValue(FrameworkElement.HorizontalAlignmentProperty, HorizontalAlignment.Center);
            factory.SetValue(FrameworkElement.VerticalAlignmentProperty, VerticalAlignment.Center);

            dg.Columns.Add(colName);
            dg.Columns.Add(selectCol);

            BindingInactiveBaseMstDataToDataGrid(inactiveMstXElement,mstTypeId);

            dg.ItemsSource = dataSource;
            Grid g = new Grid();
            g.Children.Add(dg);
            return g;
        }


        /// <summary>
        /// Runs when the editing checkbox appears, which happens when a cell enters edit mode. If
        /// the pointer is over it, the checkbox flips its own state, so the click that opened the
        /// editor also toggles the value: unchecked becomes checked and returns early, and checked
        /// becomes unchecked.
        /// </summary>
        private void selectCol_Loaded(object sender, RoutedEventArgs e)
        {
            CheckBox check = sender as CheckBox;
            check.Focus();
            if (check.IsMouseOver == true)
            {
                if (check.IsChecked != true)
                {
                    check.IsChecked = true;
                    return;
                }
            }

            if (check.IsMouseOver == true)
            {
                if (check.IsChecked == true)
                    check.IsChecked = false;
            }

        }

        private FrameworkElementFactory GetFrameWorkFactory()
        {

            return new FrameworkElementFactory(typeof(CheckBox));
        }

        private void dg_LoadingRow(object sender, DataGridRowEventArgs e)
        {
            // Row headers show 1-based positions, so the row at index 0 is labelled "1".
            e.Row.Header = (e.Row.GetIndex() + 1).ToString();
        }

        private void BindingInactiveBaseMstDataToDataGrid(System.Xml.Linq.XElement dataXElement, int mstTypeId)
        {
            foreach (var xEle in dataXElement.Elements())
            {
                var d = new InactiveMstData();
                d.InactiveBaseMst = GetBaseMstTreeViewItem(xEle,mstTypeId);
                dataSource.Add(d);
            }
        }

        /// <summary>
        /// MstId, Name, ParentId, Code, Description and Inactive must all be present, because a
        /// missing one makes .Value throw, and the numeric ones must parse. GroupId and RoleId are
        /// optional and are left unchanged when absent.
        /// </summary>
        public BaseMstTreeViewItem GetBaseMstTreeViewItem(System.Xml.Linq.XElement mstXEle,int mstTypeId)
        {
            var m = new BaseMstTreeViewItem(System.Convert.ToInt64(mstXEle.Attribute("MstId").Value), mstXEle.Attribute("Name").Value);
            m.BaseData.TypeId = mstTypeId;
            m.BaseData.ParentId = System.Convert.ToInt64(mstXEle.Attribute("ParentId").Value);
            m.BaseData.Code = mstXEle.Attribute("Code").Value;
            m.BaseData.Description = mstXEle.Attribute("Description").Value;
            m.BaseData.Inactive = System.Convert.ToInt32(mstXEle.Attribute("Inactive").Value);
            if(mstXEle.Attribute("GroupId")!=null)
            {
                m.BaseData.GroupId = System.Convert.ToInt32(mstXEle.Attribute("GroupId").Value);
            }
            if (mstXEle.Attribute("RoleId") != null)
            {
                m.BaseData.RoleId = System.Convert.ToInt32(mstXEle.Attribute("RoleId").Value);
            }
            return m;
        }

    }
}
