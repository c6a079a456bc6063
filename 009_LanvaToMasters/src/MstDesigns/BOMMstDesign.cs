/*
 * Describes the bill-of-materials master form for the shared master designer. The header tab
 * "General" holds the common name, parent group, code and description fields, followed by a
 * required finished-good lookup and its read-only code and description. The body grid "Raw
 * Materials" lists raw-material lookups with a required quantity and read-only code and
 * description. Its Delete context item goes to the IFContextMenu passed to the constructor.
 */
using ZenviRex.Controls;
using ZenviRex.Helpers;
using ZenviRex.MastersData;
using CalroVio.Enums;
using CalveRel.Constants;
using LanvaTo.Masters.MstColumns;
using System;
using System.Windows;
using System.Windows.Controls;
using FI_SessionLib.Constants;

namespace LanvaTo.Masters.MstDesigns
{
    public struct BOMMstDesign
    {
        private IFContextMenu _icontextMenu;

        public BOMMstDesign(IFContextMenu contextMenu)
        {
            _icontextMenu = contextMenu;
        }

        /// <summary>
        /// Fills the given config in place and returns it. Header positions run 1 to 7 and body
        /// positions 1 to 4, in the order the columns are added.
        /// </summary>
        public FMstFeaturesData GetSystemDefinedColumns(FMstFeaturesData configData, int masterTypeId)
        {
            //Header Tab1 Columns
            MstHFD mstHfd1 = new MstHFD(0) { RowDefinitions = 0, address = FTabs.Tab1.ToString(), TabItemName = "General", SPMargin = new Thickness(5), WPOrientation = Orientation.Vertical };
            int colPos1 = 0;
            configData.HeaderColsList.Add(new FIMstName(++colPos1, mstHfd1.address).colData);
            configData.HeaderColsList.Add(new FIMstParentGroup(++colPos1, mstHfd1.address, masterTypeId).colData);
            configData.HeaderColsList.Add(new FIMstCode(++colPos1, mstHfd1.address).colData);
            configData.HeaderColsList.Add(new FIMstDescription(++colPos1, mstHfd1.address).colData);

            configData.HeaderColsList.Add(new FinishedGrood(++colPos1, mstHfd1.address).colData);
            configData.HeaderColsList.Add(new FinishedGroodCode(++colPos1, mstHfd1.address).colData);
            configData.HeaderColsList.Add(new FinishedGroodDesc(++colPos1, mstHfd1.address).colData);

            configData.HfdList.Add(mstHfd1);

            //Body Columns
            MstBFD bfd1 = new MstBFD(0) { RowDefinitions = 1, ColumnDefinitions = 1, TabName = "Raw Materials", address = FTabs.BTab1.ToString(), RequiredDefaultRow = 1, RequiredFooter = 1, RequiredValidation = true };
            // Delete is the only custom menu item. It carries the context menu stored by the
            // constructor.
            bfd1._customMenuItemsList.Add(new CustomSettings() { Header = "Delete", _ifContextmenu = _icontextMenu });
            int colPos2 = 0;
            bfd1.bodyColsList.Add(new BFDRawMaterial(++colPos2, bfd1.address).colData);
            bfd1.bodyColsList.Add(new RMQty(++colPos2, bfd1.address).colData);
            bfd1.bodyColsList.Add(new BFDRawMaterialCode(++colPos2, bfd1.address).colData);
            bfd1.bodyColsList.Add(new BFDRawMaterialDesc(++colPos2, bfd1.address).colData);

            configData.BfdList.Add(bfd1);

            return configData;
        }
    }

    //Header Columns1
    public struct FinishedGrood
    {
        public FMstColumnPropertiesData colData;
        public FinishedGrood(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = "FinishedGoodId",
                Caption = "Finished Good",
                DataType = FDataTypes.cmdt.ToString(),
                TableName = "MstBOMHeader",
                TableColumnName = "FinishedGoodId",
                MstTypeGroup = new MstType() { Id = Convert.ToInt32(MstTypeGroups.Products) },
                Position = position,
                Address = address,
                Width = 200,
                IsRequired = true
            };
        }
    }
    /// <summary>
    /// Read-only display fields. Unlike the lookup, they carry no TableName or TableColumnName.
    /// </summary>
    public struct FinishedGroodDesc
    {
        public FMstColumnPropertiesData colData;
        public FinishedGroodDesc(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = "FinishedGoodDesc",
                Caption = "Description",
                DataType = FDataTypes.txt.ToString(),
                Position = position,
                Address = address,
                Width = 200,
                IsReadOnly = true
            };
        }
    }
    public struct FinishedGroodCode
    {
        public FMstColumnPropertiesData colData;
        public FinishedGroodCode(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = "FinishedGoodCode",
                Caption = "Code",
                DataType = FDataTypes.txt.ToString(),
                Position = position,
                Address = address,
                Width = 200,
                IsReadOnly = true
            };
        }
    }

    //Body Columns1
    public struct BFDRawMaterial
    {
        public FMstColumnPropertiesData colData;
        public BFDRawMaterial(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = "RawMaterialId",
                DataType = FDataTypes.cmdt.ToString(),
                TableName = "MstBOMRawMaterials",
                TableColumnName = "RawMaterialId",
                MstTypeGroup = new MstType() { Id = Convert.ToInt32(MstTypeGroups.Products) },
                Caption = "Raw Material",
                Position = position,
                Address = address,
                Width = 300,
                IsRequired = true,
                DuplicateValidation = true,

            };
        }
    }
    public struct BFDRawMaterialCode
    {
        public FMstColumnPropertiesData colData;
        public BFDRawMaterialCode(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = "RawMaterialCode",
                DataType = FDataTypes.txt.ToString(),
                Caption = "Code",
                Position = position,
                Address = address,
                Width = 150,
                IsReadOnly = true
            };
        }
    }
    public struct BFDRawMaterialDesc
    {
        public FMstColumnPropertiesData colData;
        public BFDRawMaterialDesc(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = "RawMaterialDesc",
                DataType = FDataTypes.txt.ToString(),
                Caption = "Description",
                Position = position,
                Address = address,
                Width = 150,
                IsReadOnly = true
            };
        }
    }
    /// <summary>
    /// The quantity uses the dQty data type. It is mapped to MstBOMRawMaterials under the shared
    /// FCols.Qty name and must be filled.
    /// </summary>
    public struct RMQty
    {
        public FMstColumnPropertiesData colData;
        public RMQty(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = FCols.Qty.ToString(),
                DataType = FDataTypes.dQty.ToString(),
                TableName = "MstBOMRawMaterials",
                TableColumnName = FCols.Qty.ToString(),
                Position = position,
                Address = address,
                Width = 100,
                IsRequired = true
            };
        }
    }
}
