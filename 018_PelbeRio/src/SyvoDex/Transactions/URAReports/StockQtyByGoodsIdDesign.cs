/*
 * Lays out the stock-by-product screen as designer data. GetSystemDefinedColumns sets three row
 * heights and two header groups. Group H holds the branch and product pickers, a hidden product
 * code and the Get button at positions 1 to 4. Group H1, named "Goods Quantity", holds six
 * read-only result columns, and only stock and stock prewarning are visible. Each private builder
 * returns a new TransColumnPropertiesData. Its ColumnName, taken from STQGEnum, is the key
 * EFRISStockQtyByGoodsIdUC uses to read selections and to recognise the Get button.
 */
using FI_TransDesigner.TransData;
using System;
using FI_TransDesigner.Rules;
using CalroVio.Enums;
using CalveRel.Constants;
using System.Windows;

namespace SyvoDex.Transactions.URAReports
{
    public class StockQtyByGoodsIdDesign
    {
        /// <summary>
        /// Set by an as-cast, so it holds null rather than throwing when the object does not
        /// implement IFContextMenu.
        /// </summary>
        FI_TransDesigner.Rules.IFContextMenu _icontextMenu;

        public StockQtyByGoodsIdDesign(object obj)
        {
            _icontextMenu = obj as FI_TransDesigner.Rules.IFContextMenu;
        }

        /// <summary>
        /// Changes configData in place and returns it. Rows 0 to 2 get heights of 10, 50 and 40;
        /// group H sits on row 0 and H1 on row 1.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            configData.DesignList.Add(new CalveRel.Constants.TransConfigDesignData { Row = 0, RowHeight = 10 });
            configData.DesignList.Add(new CalveRel.Constants.TransConfigDesignData { Row = 1, RowHeight = 50 });
            configData.DesignList.Add(new CalveRel.Constants.TransConfigDesignData { Row = 2, RowHeight = 40 });

            configData.DefaultVS = "TP";
            HFD Reftable = new HFD(0);
            Reftable.RowDefinitions = 0;
            Reftable.GBRequired = false;
            Reftable.RequiredPopup = false;
            Reftable.address = FTabs.H.ToString();

            // da counts positions within group H: Branch 1, product code 2, Product 3, Get 4.
            int da = 0;
            configData.HeaderColsList.Add(GetBranch(++da, Reftable.address));
            configData.HeaderColsList.Add(ProductCode(++da, Reftable.address));
            configData.HeaderColsList.Add(GetProduct(++da, Reftable.address));
            configData.HeaderColsList.Add(GetBtn(++da, Reftable.address));
            configData.HfdList.Add(Reftable);

            HFD B = new HFD(1);
            B.GBName = "Goods Quantity";
            B.RowDefinitions = 1;
            B.address = FTabs.H1.ToString();

            // C restarts at 0, so H1 positions run 1 to 6 in this order: goods name, goods code,
            // category code, description, stock, prewarning.
            int C = 0;
            configData.HeaderColsList.Add(EFRISGoodsName(++C, B.address));
            configData.HeaderColsList.Add(EFRISGoodsCode(++C, B.address));
            configData.HeaderColsList.Add(EFRISCommodityCategoryCode(++C, B.address));
            configData.HeaderColsList.Add(EFRISDescription(++C, B.address));
            configData.HeaderColsList.Add(EFRISStock(++C, B.address));
            configData.HeaderColsList.Add(EFRISStockPrewarning(++C, B.address));
            configData.HfdList.Add(B);

            return configData;
        }
        /// <summary>
        /// EFRISStockQtyByGoodsIdUC.ButtonProcess compares against this ColumnName, STQGEnum.Get,
        /// to start the fetch. The btn data type makes the column a button.
        /// </summary>
        private TransColumnPropertiesData GetBtn(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = STQGEnum.Get.ToString(),
                DataType = FDataTypes.btn.ToString(),
                Position = position,
                Address = address,
                Caption = "Get",
                ToolTip = "Get EFRIS Branches",
            };
        }
        /// <summary>
        /// This combo is limited to the Main_Product master group. The screen needs the chosen
        /// item's Id to be above 0 and looks that Id up to get its EFRISId.
        /// </summary>
        private TransColumnPropertiesData GetProduct(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = STQGEnum.Product.ToString(),
                DataType = FDataTypes.TransComboColumn.ToString(),
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeGroups.Main_Product) },
                Position = position,
                Address = address,
                LabelWidth = 110,
                Width = 200,
                Caption = "Product",
            };
        }
        /// <summary>
        /// This combo is limited to the Company_Branch group. The fetch needs the chosen item to
        /// have an Id above 0 and a non-empty Code, and that Code goes into the request JSON.
        /// </summary>
        private TransColumnPropertiesData GetBranch(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = STQGEnum.Branch.ToString(),
                DataType = FDataTypes.TransComboColumn.ToString(),
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeGroups.Company_Branch) },
                Position = position,
                Address = address,
                LabelWidth = 110,
                Width = 200,
                Caption = "Branch",
            };
        }
        /// <summary>
        /// Hidden like most result columns, but unlike them it is not read-only.
        /// </summary>
        private TransColumnPropertiesData ProductCode(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = STQGEnum.productCode.ToString(),
                DataType = FDataTypes.TransString.ToString(),
                Position = position,
                Address = address,
                IsHidden = true,
                LabelWidth = 110,
                Width = 200,
                Caption = "Product Code",
            };
        }
        /// <summary>
        /// Every H1 result column is read-only. This one, goods code, category code and description
        /// are also hidden.
        /// </summary>
        private TransColumnPropertiesData EFRISGoodsName(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = STQGEnum.goodsName.ToString(),
                IsReadOnly = true,
                DataType = FDataTypes.TransString.ToString(),
                Position = position,
                Address = address,
                LabelWidth = 110,
                Width = 200,
                IsHidden = true,
                Caption = "Goods Name",
            };
        }
        /// <summary>
        /// Visible, and its column name matches the stock property of StockQtyGoodsIdData.
        /// </summary>
        private TransColumnPropertiesData EFRISStock(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = STQGEnum.stock.ToString(),
                IsReadOnly = true,
                DataType = FDataTypes.TransString.ToString(),
                Position = position,
                Address = address,
                LabelWidth = 110,
                Width = 200,
                Caption = "Stock",
            };
        }
        private TransColumnPropertiesData EFRISCommodityCategoryCode(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = STQGEnum.commodityCategoryCode.ToString(),
                IsReadOnly = true,
                DataType = FDataTypes.TransString.ToString(),
                Position = position,
                Address = address,
                LabelWidth = 110,
                Width = 200,
                IsHidden = true,
                Caption = "Category Code",
            };
        }
        private TransColumnPropertiesData EFRISDescription(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = STQGEnum.Description.ToString(),
                IsReadOnly = true,
                DataType = FDataTypes.TransString.ToString(),
                Position = position,
                Address = address,
                LabelWidth = 110,
                Width = 200,
                IsHidden = true,
                Caption = "Description",
            };
        }
        private TransColumnPropertiesData EFRISGoodsCode(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = STQGEnum.goodsCode.ToString(),
                IsReadOnly = true,
                DataType = FDataTypes.TransString.ToString(),
                Position = position,
                Address = address,
                LabelWidth = 110,
                Width = 200,
                IsHidden = true,
                Caption = "Goods Code",
            };
        }
        /// <summary>
        /// Visible beside stock, and its name matches the stockPrewarning property of
        /// StockQtyGoodsIdData.
        /// </summary>
        private TransColumnPropertiesData EFRISStockPrewarning(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = STQGEnum.stockPrewarning.ToString(),
                IsReadOnly = true,
                DataType = FDataTypes.TransString.ToString(),
                Position = position,
                Address = address,
                LabelWidth = 110,
                Width = 200,
                Caption = "Stock Prewarning",
            };
        }
    }
}
