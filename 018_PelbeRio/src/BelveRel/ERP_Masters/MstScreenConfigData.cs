/*
 * Builds the system-defined column layout for a masters screen. GetMastersColumns picks the menu
 * item id to lay out, preferring a positive base id. For the production stages item it hands the
 * features data to ProductionStagesDesignUC, and for any other id the data comes back as passed.
 * ProductionStagesDesignUC appends one header group with five columns and one body grid group with
 * two columns, and binds a Delete menu entry to the context-menu handler it was built with. Each
 * column comes from a small struct whose constructor fills colData from a position and an address.
 */
using ZenviRex.MastersData;
using FI_SessionLib.Constants;
using System;

namespace BelveRel.ERP_Masters
{
    public struct MstScreenConfigData
    {
        public ZenviRex.MastersData.FMstFeaturesData GetMastersColumns(FusilMenuItemData fmData, ZenviRex.MastersData.FMstFeaturesData configData, object uc, int masterTypeId)
        {
            int itemId = fmData.MenuItemId;
            // A positive BaseMenuItemId replaces MenuItemId. For example, MenuItemId 120 with
            // BaseMenuItemId 45 gets the layout chosen for 45, while a base id of zero or less
            // keeps 120.
            if (fmData.BaseMenuItemId > 0)
            {
                itemId = fmData.BaseMenuItemId; //--Based upon the BaseMenuItemId we are opening the screen
            }

            // Only the production stages id has a case; every other id leaves configData
            // untouched.
            switch (itemId)
            {
                case (int)CalroVio.Enums.MenuItemId.Production_ProductionStages:
                    // The result is assigned back so the caller gets the added groups whether the
                    // features data is a value or a reference type. uc is cast with as, so an
                    // object that is not an IFContextMenu passes null.
                    configData = new ProductionStagesDesignUC(uc as ZenviRex.Controls.IFContextMenu).GetSystemDefinedColumns(configData, masterTypeId);
                    break;


            }
            return configData;
        }
    }
    public struct ProductionStagesDesignUC
    {
        ZenviRex.Controls.IFContextMenu _icontextMenu;

        public ProductionStagesDesignUC(ZenviRex.Controls.IFContextMenu contextMenu)
        {
            _icontextMenu = contextMenu;
        }
        /// <summary>
        /// Appends to the lists already in configData rather than replacing them, so calling it
        /// twice on the same data adds every group and column twice.
        /// </summary>
        public ZenviRex.MastersData.FMstFeaturesData GetSystemDefinedColumns(ZenviRex.MastersData.FMstFeaturesData configData, int masterTypeId)
        {
            ZenviRex.MastersData.MstHFD HFD = new ZenviRex.MastersData.MstHFD(0);

            //General Header Group Box
            HFD.RowDefinitions = 0;
            // Every header column below takes HFD.address, which is what ties it to this group.
            HFD.address = CalroVio.Enums.FTabs.Header.ToString();
            HFD.TabItemName = "General";
            HFD.SPMargin = new System.Windows.Thickness(5);
            HFD.WPOrientation = System.Windows.Controls.Orientation.Vertical;

            // Pre-increment makes the five header columns take positions 1 to 5 in the order they
            // are added.
            int position = 0;
            //Mst Name
            configData.HeaderColsList.Add(new ZenviRex.Helpers.FIMstName(++position, HFD.address).colData);

            //Mst Parent GroupId
            configData.HeaderColsList.Add(new ZenviRex.Helpers.FIMstParentGroup(++position, HFD.address, masterTypeId).colData);

            //Mst Code
            configData.HeaderColsList.Add(new ZenviRex.Helpers.FIMstCode(++position, HFD.address).colData);

            //Mst Description
            configData.HeaderColsList.Add(new ZenviRex.Helpers.FIMstDescription(++position, HFD.address).colData);

            //Finished Good
            configData.HeaderColsList.Add(new FinishedGrood(++position, HFD.address).colData);

            configData.HfdList.Add(HFD);


            //--------Body Settings----------
            ZenviRex.MastersData.MstBFD BFD = new ZenviRex.MastersData.MstBFD(0);

            BFD.RowDefinitions = 1;
            BFD.ColumnDefinitions = 1;
            BFD.TabName = "Raw Materials";
            // Both body columns take BFD.address, so they belong to this Raw Materials grid rather
            // than to the header group.
            BFD.address = CalroVio.Enums.FTabs.Footer.ToString();

            BFD.RequiredDefaultRow = 1;
            BFD.RequiredFooter = 1;
            BFD.RequiredValidation = true;
            // The Delete entry carries the handler given to the constructor; if that handler was
            // null, the entry holds null.
            BFD._customMenuItemsList.Add(new ZenviRex.MastersData.CustomSettings() { Header = "Delete", _ifContextmenu = _icontextMenu });
            // Positions restart so the two body columns are numbered 1 and 2, independent of the
            // header count.
            position = 0;

            BFD.bodyColsList.Add(new BFDRawMaterial(++position, BFD.address).colData);
            BFD.bodyColsList.Add(new RMQty(++position, BFD.address).colData);

            configData.BfdList.Add(BFD);
            return configData;
        }
        /// <summary>
        /// Required long column for the finished good id, stored in MstBOMHeader and limited to the
        /// finished goods master type group, with width 200.
        /// </summary>
        public struct FinishedGrood
        {
            public ZenviRex.MastersData.FMstColumnPropertiesData colData;
            public FinishedGrood(int position, string address)
            {
                colData = new ZenviRex.MastersData.FMstColumnPropertiesData()
                {
                    ColumnName = BelveRel.ERPTransactions.ProductionColNames.FinishedGoodId.ToString(),
                    Caption = "Finished Good",
                    DataType = CalroVio.Enums.FDataTypes.cLong.ToString(),
                    TableName = BelveRel.ERPTransactions.ERPTables.MstBOMHeader.ToString(),
                    TableColumnName = BelveRel.ERPTransactions.ERPTableColumns.FinishedGoodId.ToString(),
                    MstTypeGroup = new CalveRel.Constants.MstType() { Id = Convert.ToInt32(CalroVio.Enums.MstTypeGroups.FinishedGoods) },
                    Position = position,
                    Address = address,
                    Width = 200,
                    IsRequired = true

                };
            }

        }

        /// <summary>
        /// Required long column for the raw material id in MstBOMRawMaterials, with
        /// DuplicateValidation set on and width 300.
        /// </summary>
        public struct BFDRawMaterial
        {
            public FMstColumnPropertiesData colData;
            public BFDRawMaterial(int position, string address)
            {
                colData = new FMstColumnPropertiesData()
                {
                    ColumnName = BelveRel.ERPTransactions.ProductionColNames.RawMaterialId.ToString(),
                    DataType = CalroVio.Enums.FDataTypes.cLong.ToString(),
                    TableName = BelveRel.ERPTransactions.ERPTables.MstBOMRawMaterials.ToString(),
                    TableColumnName = BelveRel.ERPTransactions.ERPTableColumns.RawMaterialId.ToString(),

                    MstTypeGroup = new CalveRel.Constants.MstType() { Id = (long)(CalroVio.Enums.MstTypeGroups.FinishedGoods) },
                    Caption = "Raw Material",
                    Position = position,
                    Address = address,
                    Width = 300,
                    IsRequired = true,
                    DuplicateValidation = true

                };
            }
        }
        /// <summary>
        /// Required double column written to the Units column of MstBOMRawMaterials; it sets no
        /// caption and no master type group.
        /// </summary>
        public struct RMQty
        {
            public FMstColumnPropertiesData colData;
            public RMQty(int position, string address)
            {
                colData = new FMstColumnPropertiesData()
                {                   
                    ColumnName = CalroVio.Enums.FCols.Units.ToString(),
                    DataType = CalroVio.Enums.FDataTypes.cDouble.ToString(),
                    TableName = BelveRel.ERPTransactions.ERPTables.MstBOMRawMaterials.ToString(),
                    TableColumnName = CalroVio.Enums.FCols.Units.ToString(),
                    Position = position,
                    Address = address,
                    Width = 100,
                    IsRequired = true

                };
            }
        }
    }
}
