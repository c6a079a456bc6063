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
using FI_Acc_TouchLib.Transactions.Models;
using FI_TransDesigner.CustomControls;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using SyvoDex.Transactions.Helpers;

namespace FI_Acc_TouchLib.Transactions.Helpers
{
    /// <summary>
    /// Combo panel of the touch billing screens: one button per combo scheme (combo scheme master:
    /// AccComboSchemeHeader with its products in AccComboSchemeBody) whose From/To dates hold the
    /// transaction date. Pressing a combo button adds one row per combo product to the body, marked
    /// IsComboScheme and carrying the ComboSchemeHeaderData; the combo's disc amount is shared over
    /// the rows in proportion to their gross.
    /// </summary>
    public class ComboSchemesButtonHelper
    {
        readonly FTransFeaturesData _configData;
        readonly CustomGrid _mainGridPanel;
        readonly List<XElement> _schemesData;
        readonly LandevelBaseTrans _trans;
        readonly CustomGrid _itemsGrid;
        FIDevExpHelper _dexph;
        public DateTime _transHDate;

        public ComboSchemesButtonHelper(FTransFeaturesData configData, CustomGrid mainGridPanel, List<XElement> schemesData, LandevelBaseTrans trans, CustomGrid itemsGrid, DateTime transHDate)
        {
            _configData = configData;
            _mainGridPanel = mainGridPanel;
            _schemesData = schemesData;
            _trans = trans;
            _itemsGrid = itemsGrid;
            _transHDate = transHDate;
        }

        /// <summary>
        /// Fills the items grid with the buttons of the combos valid on _transHDate; the grid is put
        /// in the products cell (row 1, column 0) of the main panel the first time.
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

            TextBlock title = new TextBlock { Text = "Combo", FontWeight = FontWeights.Bold, Margin = new Thickness(2) };
            Grid.SetRow(title, 0);
            _itemsGrid.Children.Add(title);

            WrapPanel panel = new WrapPanel();
            foreach (ComboScheme combo in GetCombos(_transHDate))
            {
                Button btn = new Button { Content = combo.Name, Tag = combo, MinWidth = 90, Height = 50, Margin = new Thickness(2) };
                btn.Click += ComboButton_Click;
                panel.Children.Add(btn);
            }
            ScrollViewer scroll = new ScrollViewer { Content = panel, VerticalScrollBarVisibility = ScrollBarVisibility.Auto };
            Grid.SetRow(scroll, 1);
            _itemsGrid.Children.Add(scroll);
        }

        class ComboScheme
        {
            public long MstId;
            public string Name;
            public decimal DiscAmount;
            public List<CommonMstData> Products = new List<CommonMstData>();
        }

        /// <summary>
        /// The combos whose date range holds the given date (dates compared without time), each
        /// with its products in row order; a combo without products is left out.
        /// </summary>
        private List<ComboScheme> GetCombos(DateTime date)
        {
            List<ComboScheme> combos = new List<ComboScheme>();
            GetDataBaseResultHelper db = new GetDataBaseResultHelper();
            DataTable header = db.GetDataTableByQuery("select h.MstId, m.Name, h.FromDate, h.ToDate, h.DiscAmount from dbo.AccComboSchemeHeader h join dbo.Mst m on m.MstId = h.MstId order by m.Name");
            if (header == null)
                return combos;
            foreach (DataRow row in header.Rows)
            {
                if (row["FromDate"] == DBNull.Value || row["ToDate"] == DBNull.Value)
                    continue;
                if (date.Date < Convert.ToDateTime(row["FromDate"]).Date || date.Date > Convert.ToDateTime(row["ToDate"]).Date)
                    continue;
                combos.Add(new ComboScheme
                {
                    MstId = Convert.ToInt64(row["MstId"]),
                    Name = row["Name"].ToString(),
                    DiscAmount = row["DiscAmount"] == DBNull.Value ? 0 : Convert.ToDecimal(row["DiscAmount"])
                });
            }
            if (combos.Count == 0)
                return combos;
            DataTable body = db.GetDataTableByQuery("select b.MstId, b.ProductId, p.Name from dbo.AccComboSchemeBody b join dbo.Mst p on p.MstId = b.ProductId order by b.MstId, b.RNo");
            if (body != null)
            {
                foreach (DataRow row in body.Rows)
                {
                    ComboScheme combo = combos.FirstOrDefault(x => x.MstId == Convert.ToInt64(row["MstId"]));
                    if (combo != null)
                        combo.Products.Add(new CommonMstData { Id = Convert.ToInt64(row["ProductId"]), Name = row["Name"].ToString() });
                }
            }
            return combos.Where(x => x.Products.Count > 0).ToList();
        }

        private void ComboButton_Click(object sender, RoutedEventArgs e)
        {
            ComboScheme combo = (sender as Button)?.Tag as ComboScheme;
            if (combo == null)
                return;
            AddComboToBody(combo);
        }

        /// <summary>
        /// Adds the combo's products as body rows (quantity 1 each), shares the disc amount over
        /// them by gross, works out their taxes and recalculates the bill.
        /// </summary>
        private void AddComboToBody(ComboScheme combo)
        {
            BFD bfd = new LandevelDesignerHelper().GetBFD(FTabs.Body.ToString(), _configData);
            AccERPCalculationHelper calc = new AccERPCalculationHelper();
            ComboSchemeHeaderData chData = new ComboSchemeHeaderData { ComboDiscAmount = combo.DiscAmount, ComboProductsList = new List<FTransDynamicData>() };
            int refRno = _dexph.GetRowsCountOfBody(bfd);
            foreach (CommonMstData product in combo.Products)
            {
                FTransDynamicData rowData = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfd)));
                rowData.AssignKeyValue(FCols.Product.ToString(), product);
                rowData.AddMemberToDict(FCols.RefRNo.ToString(), FDataTypes.Long.ToString(), ++refRno);
                rowData.AddMemberToDict(FCols.PendingTypeId.ToString(), FDataTypes.Number.ToString(), Convert.ToInt32(PendingType.SalesInvoice));
                rowData.AssignKeyValue(FCols.Qty.ToString(), Convert.ToDecimal(1));
                rowData.AddMemberToDict(AccERPColNames.IsComboScheme.ToString(), FDataTypes.BoolT.ToString(), true);
                rowData.AddMemberToDict(AccERPColNames.ComboSchemeData.ToString(), FDataTypes.FTransDynamicData.ToString(), chData);
                calc.CalculateGrossForCombo(rowData, _configData._headerData, true, true);
                chData.ComboProductsList.Add(rowData);
            }
            decimal totalGross = chData.ComboProductsList.Sum(x => x.GetDecimalTValue(FCols.Gross.ToString()));
            foreach (FTransDynamicData rowData in chData.ComboProductsList)
            {
                decimal gross = rowData.GetDecimalTValue(FCols.Gross.ToString());
                decimal disc = totalGross > 0 ? (combo.DiscAmount * gross) / totalGross : 0;
                rowData.AssignKeyValue(FCols.Disc.ToString(), disc);
                rowData.AssignKeyValue(FCols.DiscRate.ToString(), gross > 0 ? new AccERPTransHelper().DiscRateCalculation(disc, gross) : 0);
                calc.CalculateTaxesForCombo(rowData, _configData._headerData, true);
                _dexph.AddItemsToSource(bfd, rowData);
            }
            calc.CalculateBVBfrRoundoff(bfd, _configData, _schemesData);
            _dexph.UpdateBodySummaryData(bfd);
        }
    }
}
