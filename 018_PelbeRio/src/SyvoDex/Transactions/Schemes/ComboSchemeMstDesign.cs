/*
 * Defines the layout of the combo scheme master screen as one header tab and one body grid, added
 * to a FMstFeaturesData that the caller passes in. The header tab General stacks the name, parent
 * group, from date, to date and discount amount fields at positions 1 to 5. The body tab Combo
 * Items has one required product column. Each small struct below builds one column's properties,
 * mapping header fields to the combo scheme header table and the product to the body table.
 * ComboSchemeMstUC calls this both to build the screen and to rebuild its configuration.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using CalroVio.Enums;
using ZenviRex.Controls;
using ZenviRex.Helpers;
using ZenviRex.MastersData;
using CalveRel.Constants;

namespace SyvoDex.Transactions.Schemes
{
    /// <summary>
    /// Holds the context menu handler that receives the body grid's Delete menu item.
    /// </summary>
    public struct ComboSchemeMstDesign
    {
        IFContextMenu _icontextMenu;
        public ComboSchemeMstDesign(IFContextMenu contextMenu)
        {
            _icontextMenu = contextMenu;
        }

        /// <summary>
        /// Appends to and returns the same configData object, so calling it twice on one object
        /// would add every column twice. The callers shown pass a new FMstFeaturesData each time.
        /// </summary>
        public FMstFeaturesData GetSystemDefinedColumns(FMstFeaturesData configData, int masterTypeId)
        {
            MstHFD hfd0101 = new MstHFD();
            // No row definitions are set for this tab; the fields are laid out with vertical
            // orientation and a 5-unit margin.
            hfd0101.RowDefinitions = 0;
            hfd0101.address = FTabs.H0.ToString();
            hfd0101.TabItemName = "General";
            hfd0101.WPOrientation = Orientation.Vertical;
            hfd0101.SPMargin = new Thickness(5);
            int h01Cols = 0;


            configData.HeaderColsList.Add(new FIMstName(++h01Cols, hfd0101.address).colData);
            // The parent group column is given masterTypeId, so it depends on the master type of
            // the calling screen.
            configData.HeaderColsList.Add(new FIMstParentGroup(++h01Cols, hfd0101.address, masterTypeId).colData);

            configData.HeaderColsList.Add(new ComboSchemeFromDate(++h01Cols, hfd0101.address).colData);
            configData.HeaderColsList.Add(new ComboSchemeToDate(++h01Cols, hfd0101.address).colData);
            configData.HeaderColsList.Add(new ComboSchemeDiscAmount(++h01Cols, hfd0101.address).colData);

            configData.HfdList.Add(hfd0101);

            MstBFD bfd0101 = new MstBFD();
            bfd0101.RowDefinitions = 1;
            bfd0101.ColumnDefinitions = 1;
            bfd0101.TabName = "Combo Items";
            bfd0101.RequiredValidation = true;
            bfd0101.address = FTabs.B1.ToString();
            // Adds a Delete menu item to the body grid, routed to the context menu handler given
            // to the constructor.
            bfd0101._customMenuItemsList.Add(new CustomSettings() { Header = "Delete", _ifContextmenu = _icontextMenu });
            bfd0101.RequiredDefaultRow = 1;
            int bfd01Cols = 0;
            bfd0101.bodyColsList.Add(new ComboSchemeProductId(++bfd01Cols, bfd0101.address).colData);

            configData.BfdList.Add(bfd0101);

            return configData;
        }

    }
    /// <summary>
    /// Body product column: a common master picker restricted to the ProductGroup master type,
    /// required, with DuplicateValidation turned on.
    /// </summary>
    public struct ComboSchemeProductId
    {
        public FMstColumnPropertiesData colData;
        public ComboSchemeProductId(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = AccERPColNames.ProductId.ToString(),
                DataType = FDataTypes.CommonMst.ToString(),
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeId.ProductGroup) },
                TableName = AccERPTables.AccComboSchemeBody.ToString(),
                TableColumnName = AccERPColNames.ProductId.ToString(),
                Caption = "Product",
                IsRequired = true,
                Position = position,
                Address = address,
                DuplicateValidation = true,
                Width = 300
            };
        }
    }
    /// <summary>
    /// Required start date, stored in the FromDate column of the combo scheme header table;
    /// ComboSchemeMstUC checks that it is not after ToDate.
    /// </summary>
    public struct ComboSchemeFromDate
    {
        public FMstColumnPropertiesData colData;
        public ComboSchemeFromDate(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = AccERPColNames.FromDate.ToString(),
                DataType = FDataTypes.DateTime.ToString(),
                TableName = AccERPTables.AccComboSchemeHeader.ToString(),
                TableColumnName = AccERPColNames.FromDate.ToString(),
                Caption = "From Date",
                Position = position,
                Address = address,
                IsRequired = true,
                Width = 200
            };
        }
    }
    /// <summary>
    /// Required end date, stored in the ToDate column of the combo scheme header table.
    /// </summary>
    public struct ComboSchemeToDate
    {
        public FMstColumnPropertiesData colData;
        public ComboSchemeToDate(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = AccERPColNames.ToDate.ToString(),
                DataType = FDataTypes.DateTime.ToString(),
                TableName = AccERPTables.AccComboSchemeHeader.ToString(),
                TableColumnName = AccERPColNames.ToDate.ToString(),
                Caption = "To Date",
                Position = position,
                Address = address,
                IsRequired = true,
                Width = 200
            };
        }
    }
    /// <summary>
    /// Required discount amount, typed as Double and stored in the DiscAmount column of the header
    /// table.
    /// </summary>
    public struct ComboSchemeDiscAmount
    {
        public FMstColumnPropertiesData colData;
        public ComboSchemeDiscAmount(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = AccERPColNames.DiscAmount.ToString(),
                DataType = FDataTypes.Double.ToString(),
                TableName = AccERPTables.AccComboSchemeHeader.ToString(),
                TableColumnName = AccERPColNames.DiscAmount.ToString(),
                Caption = "Disc Amount",
                Position = position,
                Address = address,
                IsRequired = true,
                Width = 200
            };
        }
    }

}
