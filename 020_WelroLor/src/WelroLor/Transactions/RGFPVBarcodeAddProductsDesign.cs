/*
 * Builds the add-products layout from the purchase grid's column definitions and the size list.
 * The body starts with the add-product column and then copies the purchase columns that pass the
 * filter. The size columns and their LessQty total are inserted after the eighth source column is
 * checked. Finally every body column is renumbered from 0 in list order. The copied columns are
 * the same objects as in the caller's list, so the renumbering also changes their Position there.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.OtherWindows;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System.Collections.Generic;
using System.Linq;
using TellaDex.Helpers;

namespace WelroLor.Transactions
{
    /// <summary>
    /// The layout of the purchase's add-products window (RGFPVAddProductsWindow): the line's total
    /// quantity and CopyMRPToRSP in the header, and a grid of the product, the purchase body's
    /// editable columns and one quantity column per size, whose sum (LessQty) is required.
    /// </summary>
    public struct RGFPVBarcodeAddProductsDesign
    {
        private IFContextMenu _iContextMenu;

        /// <summary>
        /// The argument is cast with "as", so any other object leaves the field null and the grid
        /// gets no Delete menu.
        /// </summary>
        public RGFPVBarcodeAddProductsDesign(object iContextMenu)
        {
            _iContextMenu = iContextMenu as IFContextMenu;
        }

        public FTransFeaturesData GetBCAddProductsColumns(List<CommonMstData> sizesList, List<TransColumnPropertiesData> bodyColsList)
        {
            FTransFeaturesData transConfig = new FTransFeaturesData(0);
            transConfig.DefaultVS = FVS.PV.ToString();
            transConfig.DesignList.Add(new TransConfigDesignData() { Row = 0, RowHeight = 20 });
            transConfig.DesignList.Add(new TransConfigDesignData() { Row = 1, RowHeight = 80 });

            HFD h = new HFD(0);
            h.address = FTabs.Header.ToString();
            h.RowDefinitions = 0;
            h.ColumnDefinitions = 0;
            // The header positions come from Count, so the total quantity is 0 and CopyMRPToRSP is
            // 1.
            transConfig.HeaderColsList.Add(new BCROTotalQty(transConfig.HeaderColsList.Count(), h.address).colData);
            transConfig.HeaderColsList.Add(new CYRARELCopyMRPToRSP(transConfig.HeaderColsList.Count(), h.address).colData);
            transConfig.HfdList.Add(h);

            BFD b = new BFD(1);
            b.TabName = "Add Products";
            b.address = FTabs.B1.ToString();
            b.RequiredFooter = 1;
            b.RowDefinitions = 1;
            b.RequiredDefaultRow = 1;
            // The grid starts with a default row and is at least 400 high.
            b.SetGCMinHeight(400);
            if (_iContextMenu != null)
            {
                CustomMenuItem menuItem = new CustomMenuItem(_iContextMenu, "Delete");
                menuItem.address = b.address;
                b._menuItemsList = new CustomMenuItem[] { menuItem };
            }

            // The add-product column is created with false and sits at position 0 before the
            // copied columns.
            b.bodyColsList.Add(new FIAddProduct(0, b.address, false).colData);
            for (int i = 0; i < bodyColsList.Count(); i++)
            {
                TransColumnPropertiesData item = bodyColsList[i];
                // Editable columns are copied, save LessQty (the size total added below), Batch
                // and MRPWithVat; PCost and NetRSP come even when read-only.
                if (!item.IsReadOnly && !item.ColumnName.Equals(FCols.LessQty.ToString()) &&
                    !item.ColumnName.Equals(FCols.Batch.ToString()) && !item.ColumnName.Equals(FCols.MRPWithVat.ToString()))
                    b.bodyColsList.Add(item);
                if (item.ColumnName.Equals(CYRARELColNames.PCost.ToString()) || item.ColumnName.Equals(CYRARELColNames.NetRSP.ToString()))
                    b.bodyColsList.Add(item);
                // The size block goes after the source column at index 7 has been checked. A
                // source list of 8 or fewer columns leaves no later columns after it, and with 7
                // or fewer no size columns or LessQty are added at all.
                if (i == 7)
                    b.bodyColsList.AddRange(AddSizesToDesign(b.bodyColsList.Count(), b.address, sizesList));
            }
            for (int i = 0; i < b.bodyColsList.Count(); i++)
            {
                // The positions given during insertion are overwritten here, so the final order of
                // the list is what counts.
                b.bodyColsList[i].Position = i;
            }
            transConfig.BfdList.Add(b);
            return transConfig;
        }

        /// <summary>
        /// One quantity column per size ("Size" + name + "Id") and LessQty, their sum.
        /// </summary>
        private List<TransColumnPropertiesData> AddSizesToDesign(int position, string address, List<CommonMstData> sizesList)
        {
            List<TransColumnPropertiesData> cols = new List<TransColumnPropertiesData>();
            if (sizesList.Count > 0)
            {
                string formula = string.Empty;
                foreach (CommonMstData size in sizesList)
                {
                    TransColumnPropertiesData col = new TransColumnPropertiesData();
                    col.ColumnName = "Size" + size.Name + "Id";
                    col.DataType = FDataTypes.Decimal.ToString();
                    col.Caption = "Size " + size.Name;
                    col.Position = ++position;
                    col.Address = address;
                    col.Width = 100;
                    // Example: sizes S and M give the columns SizeSId and SizeMId with captions
                    // "Size S" and "Size M", and the formula "SizeSId+SizeMId".
                    formula = string.IsNullOrEmpty(formula) ? col.ColumnName : formula + "+" + col.ColumnName;
                    cols.Add(col);
                }
                // LessQty takes its value only from the formula, because it is read-only, and each
                // row must have it, because it is required.
                cols.Add(new TransColumnPropertiesData
                {
                    ColumnName = FCols.LessQty.ToString(),
                    DataType = FDataTypes.Decimal.ToString(),
                    Position = ++position,
                    Address = address,
                    Width = 100,
                    FormulaNew = formula,
                    IsReadOnly = true,
                    IsRequired = true
                });
            }
            return cols;
        }
    }
}
