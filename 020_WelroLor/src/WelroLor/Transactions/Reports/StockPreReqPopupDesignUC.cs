/*
 * Builds the default layout for the stock pre-requisition popup: a features configuration with one
 * design row and one body grid on address B1 that holds fifteen column descriptors.
 * GetSystemColsList creates the grid, and each private Get* method returns one column descriptor
 * with its name, data type, caption and flags. A shared counter is incremented before each call,
 * so the order of the Add calls decides each column's Position. The popup window class builds its
 * grid from this layout, and it also uses this layout when the screen configuration is reset to
 * its defaults.
 */
using System;
using CalroVio.Enums;
using CalveRel.Constants;
using FI_TransDesigner.TransData;
using FI_TransDesigner.Rules;

namespace WelroLor.Transactions.Reports
{
    public struct StockPreReqPopupDesignUC
    {
        /// <summary>
        /// Set by the constructor with an `as` cast, so it is null when the argument is not an
        /// IFContextMenu. It also stays null when the struct is created with its default
        /// parameterless constructor, as the popup's config-button and restore handlers do.
        /// </summary>
        private IFContextMenu _iContextMenu;

        public StockPreReqPopupDesignUC(object iContextMenu)
        {
            this._iContextMenu = iContextMenu as IFContextMenu;
        }

        /// <summary>
        /// Returns a configuration holding one grid, B1, whose columns are numbered 1 to 15
        /// in the order they are added below.
        /// </summary>
        public FTransFeaturesData GetSystemColsList()
        {
            // The features object starts at 0 and is filled with one design row and the B1 grid
            // before it is returned.
            var tcfg = new FTransFeaturesData(0);
            {
                tcfg.DesignList.Add(new TransConfigDesignData() { Row = 0, RowHeight = 100 });

                // Pre-incremented for each column, so the first column (Product) gets Position 1,
                // Add gets 12 and BId gets 15.
                int tempposition = 0;
                // The columns are placed on body tab B1. The popup code reads
                // and fills the grid through the B1 address.
                BFD hdataBo = new BFD(1);
                // Grid-level settings come before the columns are added. These cover the footer
                // flag, a minimum grid height of 400, no extra row definitions and a hidden filter
                // row.
                hdataBo.RequiredFooter = 1;
                hdataBo.SetGCMinHeight(400);
                hdataBo.RowDefinitions = 0;
                // The address must be set before the column calls below, because each call copies
                // the address into its column.
                hdataBo.address = FTabs.B1.ToString();
                hdataBo.SetDonotShowFilterRow(1);
                {
                    // Each column takes the grid's address, so it belongs to B1. Event handlers
                    // check a column's address before acting on it.
                    hdataBo.bodyColsList.Add(GetProduct(++tempposition, hdataBo.address));
                    // Branch and Loc are hidden, but they are still filled with each stock row's
                    // branch and location.
                    hdataBo.bodyColsList.Add(GetFromBranch(++tempposition, hdataBo.address));
                    hdataBo.bodyColsList.Add(GetFromLoc(++tempposition, hdataBo.address));
                    hdataBo.bodyColsList.Add(GetFromBin(++tempposition, hdataBo.address));
                    hdataBo.bodyColsList.Add(GetBarcodes(++tempposition, hdataBo.address));
                    hdataBo.bodyColsList.Add(GetExpDate(++tempposition, hdataBo.address));
                    // The columns from Avl Qty to Add form the working part of each row: the stock
                    // on hand, the unit and factor, the quantity to move, the destination bin and
                    // the button that posts the row.
                    hdataBo.bodyColsList.Add(GetAvlQty(++tempposition, hdataBo.address));
                    hdataBo.bodyColsList.Add(GetToUnit(++tempposition, hdataBo.address));
                    hdataBo.bodyColsList.Add(GetToCF(++tempposition, hdataBo.address));
                    hdataBo.bodyColsList.Add(GetTransferQty(++tempposition, hdataBo.address));
                    hdataBo.bodyColsList.Add(GetToBin(++tempposition, hdataBo.address));
                    hdataBo.bodyColsList.Add(GetAdd(++tempposition, hdataBo.address));

                    // These last three columns are hidden. They hold the row's posted flag and the
                    // barcode and B identifiers that the Add handler writes into the requisition
                    // record.
                    hdataBo.bodyColsList.Add(GetIsAdded(++tempposition, hdataBo.address));
                    hdataBo.bodyColsList.Add(GetBarcodeId(++tempposition, hdataBo.address));
                    hdataBo.bodyColsList.Add(GetBId(++tempposition, hdataBo.address));
                }
                // The grid only becomes part of the configuration here, after all its columns are
                // in place.
                tcfg.BfdList.Add(hdataBo);
            }
            return tcfg;
        }

        /// <summary>
        /// This is the first visible column, a read-only product master value. The popup fills it
        /// with the product id and its display name, and the Unit column is based on it.
        /// </summary>
        private TransColumnPropertiesData GetProduct(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = FCols.ProductId.ToString(),
                DataType = FDataTypes.CMDT.ToString(),
                Position = position,
                Address = address,
                Caption = "Product",
                Width = 180,
                IsReadOnly = true,
            };
        }

        /// <summary>
        /// This column holds the source bin, filled from each stock row. The Add handler rejects a
        /// row whose To Bin equals this value.
        /// </summary>
        private TransColumnPropertiesData GetFromBin(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.BinId.ToString(),
                DataType = FDataTypes.CMDT.ToString(),
                Position = position,
                Address = address,
                Caption = "Bin",
                IsReadOnly = true,
            };
        }

        /// <summary>
        /// This column is hidden and read-only, and it holds the location taken from the bin's
        /// storage properties.
        /// </summary>
        private TransColumnPropertiesData GetFromLoc(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.LocationId.ToString(),
                DataType = FDataTypes.String.ToString(),
                Position = position,
                Address = address,
                Caption = "Loc",
                IsReadOnly = true,
                IsHidden = true
            };
        }

        /// <summary>
        /// This is a hidden boolean. The Add handler sets it to true after posting a row and
        /// refuses to post that row again while it is true.
        /// </summary>
        private TransColumnPropertiesData GetIsAdded(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.Select.ToString(),
                DataType = FDataTypes.Boolean.ToString(),
                Position = position,
                Address = address,
                Caption = "Selected",
                IsReadOnly = true,
                IsHidden = true
            };
        }

        /// <summary>
        /// This column is hidden and read-only, and it holds the branch taken from the bin's
        /// storage properties.
        /// </summary>
        private TransColumnPropertiesData GetFromBranch(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = FCols.BranchId.ToString(),
                DataType = FDataTypes.String.ToString(),
                Position = position,
                Address = address,
                Caption = "Branch",
                IsReadOnly = true,
                IsHidden = true
            };
        }

        /// <summary>
        /// This column holds the barcode text of the stock row and is 120 wide.
        /// </summary>
        private TransColumnPropertiesData GetBarcodes(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = FCols.Barcodes.ToString(),
                DataType = FDataTypes.String.ToString(),
                Position = position,
                Address = address,
                Caption = "Barcodes",
                IsReadOnly = true,
                Width = 120
            };
        }

        /// <summary>
        /// This column is hidden. The Add handler reads it as a string and inserts it into the
        /// requisition record.
        /// </summary>
        private TransColumnPropertiesData GetBarcodeId(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = FCols.BarcodeId.ToString(),
                DataType = FDataTypes.String.ToString(),
                Position = position,
                Address = address,
                Caption = "BarcodeId",
                IsReadOnly = true,
                IsHidden = true
            };
        }

        /// <summary>
        /// This column is hidden. Like BarcodeId, the Add handler reads it as a string and inserts
        /// it.
        /// </summary>
        private TransColumnPropertiesData GetBId(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = FCols.BId.ToString(),
                DataType = FDataTypes.String.ToString(),
                Position = position,
                Address = address,
                Caption = "BId",
                IsReadOnly = true,
                IsHidden = true
            };
        }

        /// <summary>
        /// The column is typed as String because the stock query already returns the expiry date as
        /// dd-mm-yyyy text (style 105).
        /// </summary>
        private TransColumnPropertiesData GetExpDate(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.ExpiryDate.ToString(),
                DataType = FDataTypes.String.ToString(),
                Position = position,
                Address = address,
                Caption = "Expiry Date",
                IsReadOnly = true,
            };
        }

        /// <summary>
        /// This is the read-only quantity currently stored in the source bin. The Add handler does
        /// not compare the transfer quantity against it.
        /// </summary>
        private TransColumnPropertiesData GetAvlQty(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = FCols.AvlQty.ToString(),
                DataType = FDataTypes.Number.ToString(),
                Position = position,
                Address = address,
                Caption = "Avl Qty",
                IsReadOnly = true,
                Width = 60
            };
        }

        /// <summary>
        /// This is the only editable number column. The Add handler requires a value above zero, so
        /// a blank or zero Qty gets a "Please enter Qty" message.
        /// </summary>
        private TransColumnPropertiesData GetTransferQty(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = FCols.Qty.ToString(),
                DataType = FDataTypes.Number.ToString(),
                Position = position,
                Address = address,
                Caption = "Qty",
                Width = 60
            };
        }

        /// <summary>
        /// This editable master column holds the destination bin, limited to the BIN master type
        /// group. The Add handler posts its value as ToBinId and requires it to be above zero and
        /// different from Bin.
        /// </summary>
        private TransColumnPropertiesData GetToBin(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.BBinId.ToString(),
                DataType = FDataTypes.MstType.ToString(),
                Position = position,
                Address = address,
                Caption = "To Bin",
                MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeGroups.BIN) }
            };
        }
        /// <summary>
        /// This is an editable unit picker tied to ProductId, with a dynamic edit category. Each
        /// row starts on the product's base unit. When focus leaves this column, the popup
        /// recalculates the conversion factor.
        /// </summary>
        private TransColumnPropertiesData GetToUnit(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.UnitId.ToString(),
                DataType = FDataTypes.MstType.ToString(),
                BaseOnColumnName = FCols.ProductId.ToString(),
                Caption = "Unit",
                Position = position,
                Address = address,
                Width = 60,
                EditCatogery = EditCatogery.Dynamic.ToString()
            };
        }

        /// <summary>
        /// This is a read-only integer conversion factor with no caption. It starts at 1 for the
        /// base unit, and the popup recalculates it when the unit changes.
        /// </summary>
        private TransColumnPropertiesData GetToCF(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.CF.ToString(),
                DataType = FDataTypes.Int.ToString(),
                Position = position,
                Address = address,
                IsReadOnly = true,
                Width = 60,
                EditCatogery = EditCatogery.Dynamic.ToString()
            };
        }

        /// <summary>
        /// This button column posts its row. The popup routes its click to the Add handler by
        /// matching the column name Add on address B1.
        /// </summary>
        private TransColumnPropertiesData GetAdd(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.Add.ToString(),
                DataType = FDataTypes.Button.ToString(),
                Position = position,
                Address = address,
                Caption = "Add",
            };
        }

    }
}
