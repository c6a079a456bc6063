/*
 * Describes the grid for a barcode details window as a single body tab named "Barcodes" at the
 * Details address. Four read-only columns are each produced by a small struct that builds one
 * TransColumnPropertiesData. Column positions follow the order they are added, starting at 0. The
 * three hidden columns name FI_Trans_ERPProductBarcodeDetails as their table and column source.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System.Collections.Generic;

namespace BelveRel.ERPTransactions.ERPModels
{
    /// <summary>
    /// The constructor casts its argument with "as", so the field is null when the object is not an
    /// IFContextMenu.
    /// </summary>
    public struct ERPBarcodeDetailsWindowDesign
    {
        private IFContextMenu _iContextMenu;
        public ERPBarcodeDetailsWindowDesign(object iContextMenu)
        {
            _iContextMenu = iContextMenu as IFContextMenu;
        }

        /// <summary>
        /// Turns off the filter row and adds the columns with col++, giving Barcode position 0,
        /// BarcodeId 1, BId 2 and Qty 3.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns()
        {
            FTransFeaturesData returnData = new FTransFeaturesData(0);
            BFD bfd = new BFD(TRANS.BodyContent.ToIntiger())
            {
                TabName = "Barcodes",
                address = FTabs.Details.ToString()
            };
            bfd.SetDonotShowFilterRow(TRANS.One.ToIntiger());
            int col = 0;
            bfd.bodyColsList.Add(new SWBarcodeNo(col++, bfd.address).colData);
            bfd.bodyColsList.Add(new SWBarcodeId(col++, bfd.address).colData);
            bfd.bodyColsList.Add(new SWBId(col++, bfd.address).colData);
            bfd.bodyColsList.Add(new SWBalQty(col++, bfd.address).colData);
            returnData.BfdList.Add(bfd);
            return returnData;
        }

        /// <summary>
        /// Returns a new empty list each call, whatever configData holds.
        /// </summary>
        public List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            return new List<ScreenLevelFunctionalityData>();
        }
    }

    /// <summary>
    /// The only visible column, 200 wide. Unlike the other three, it sets no TableName or
    /// TableColumnName.
    /// </summary>
    public struct SWBarcodeNo
    {
        public TransColumnPropertiesData colData;

        public SWBarcodeNo(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = ERPTransCols.BarcodeName.ToString(),
                DataType = FDataTypes.String.ToString(),
                Caption = "Barcode",
                Position = position,
                Address = address,
                IsReadOnly = true,
                Width = 200
            };
        }
    }

    /// <summary>
    /// Hidden, read-only, and mapped to the BarcodeId column of FI_Trans_ERPProductBarcodeDetails.
    /// </summary>
    public struct SWBarcodeId
    {
        public TransColumnPropertiesData colData;
        public SWBarcodeId(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.BarcodeId.ToString(),
                DataType = FDataTypes.String.ToString(),
                Caption = "BarcodeId",
                Position = position,
                Address = address,
                IsReadOnly = true,
                IsHidden = true,
                TableName = ProductionTables.FI_Trans_ERPProductBarcodeDetails.ToString(),
                TableColumnName = FCols.BarcodeId.ToString()
            };
        }
    }

    /// <summary>
    /// Hidden, read-only, and mapped to the BId column of the same table.
    /// </summary>
    public struct SWBId
    {
        public TransColumnPropertiesData colData;
        public SWBId(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.BId.ToString(),
                DataType = FDataTypes.String.ToString(),
                Caption = "BId",
                Position = position,
                Address = address,
                IsReadOnly = true,
                IsHidden = true,
                TableName = ProductionTables.FI_Trans_ERPProductBarcodeDetails.ToString(),
                TableColumnName = FCols.BId.ToString()
            };
        }
    }
    /// <summary>
    /// Defines a hidden decimal column named and captioned Qty, mapped to the Qty column of
    /// FI_Trans_ERPProductBarcodeDetails.
    /// </summary>
    public struct SWBalQty
    {
        public TransColumnPropertiesData colData;
        public SWBalQty(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.Qty.ToString(),
                DataType = FDataTypes.decimalpoint.ToString(),
                Caption = "Qty",
                Position = position,
                Address = address,
                IsReadOnly = true,
                IsHidden = true,
                TableName = ProductionTables.FI_Trans_ERPProductBarcodeDetails.ToString(),
                TableColumnName = FCols.Qty.ToString()
            };
        }
    }
}
