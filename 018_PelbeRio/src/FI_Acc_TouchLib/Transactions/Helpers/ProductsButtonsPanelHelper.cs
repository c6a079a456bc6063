using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;
using BelveLin.Helpers;
using CalroVio.Enums;
using CalveRel.Constants;
using FI_TransDesigner.CustomControls;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;

namespace FI_Acc_TouchLib.Transactions.Helpers
{
    /// <summary>
    /// Items panel of the touch billing screens: one button per active product in the items grid
    /// (row 1 of itemsgd, which sits in the screen's products cell). Pressing a product button
    /// puts it in the header product field and runs the screen's own Add button, as if the user
    /// had picked it and pressed Add.
    /// </summary>
    public class ProductsButtonsPanelHelper
    {
        readonly FTransFeaturesData _configData;
        readonly CustomGrid _mainGridPanel;
        readonly List<XElement> _schemesData;
        readonly LandevelBaseTrans _trans;
        readonly CustomGrid _itemsGrid;

        public ProductsButtonsPanelHelper(FTransFeaturesData configData, CustomGrid mainGridPanel, List<XElement> schemesData, LandevelBaseTrans trans, CustomGrid itemsGrid)
        {
            _configData = configData;
            _mainGridPanel = mainGridPanel;
            _schemesData = schemesData;
            _trans = trans;
            _itemsGrid = itemsGrid;
        }

        /// <summary>
        /// Fills the items grid with the product buttons; the grid is put in the products cell
        /// (row 1, column 0) of the main panel the first time.
        /// </summary>
        public void AddingMstListofItemsToDisplay()
        {
            if (_itemsGrid.Parent == null && _mainGridPanel != null)
            {
                Grid.SetRow(_itemsGrid, 1);
                Grid.SetColumn(_itemsGrid, 0);
                _mainGridPanel.Children.Add(_itemsGrid);
            }
            _itemsGrid.Children.Clear();

            TextBlock title = new TextBlock { Text = "Items", FontWeight = FontWeights.Bold, Margin = new Thickness(2) };
            Grid.SetRow(title, 0);
            _itemsGrid.Children.Add(title);

            WrapPanel panel = new WrapPanel();
            foreach (CommonMstData product in GetProducts())
            {
                Button btn = new Button { Content = product.Name, Tag = product, MinWidth = 90, Height = 50, Margin = new Thickness(2) };
                btn.Click += ProductButton_Click;
                panel.Children.Add(btn);
            }
            ScrollViewer scroll = new ScrollViewer { Content = panel, VerticalScrollBarVisibility = ScrollBarVisibility.Auto };
            Grid.SetRow(scroll, 1);
            _itemsGrid.Children.Add(scroll);
        }

        private List<CommonMstData> GetProducts()
        {
            List<CommonMstData> products = new List<CommonMstData>();
            ParameterizedQuery query = new ParameterizedQuery("select MstId, Name from dbo.Mst where TypeId = @TypeId and Inactive = 0 and GroupId = 0 order by Name");
            query.Parameters.Add("@TypeId", Convert.ToInt32(MstTypeId.Product));
            DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
            if (dt != null)
            {
                foreach (DataRow row in dt.Rows)
                {
                    products.Add(new CommonMstData { Id = Convert.ToInt64(row["MstId"]), Name = row["Name"].ToString() });
                }
            }
            return products;
        }

        private void ProductButton_Click(object sender, RoutedEventArgs e)
        {
            CommonMstData product = (sender as Button)?.Tag as CommonMstData;
            if (product == null)
                return;
            _configData._headerData.AssignKeyValue(FCols.Product.ToString(), product);
            TransColumnPropertiesData addColumn = new TransColumnPropertiesData { ColumnName = "Add", Address = FTabs.Header.ToString() };
            _trans.ButtonProcess(sender, addColumn, _configData._headerData);
        }
    }
}
