/*
 * Builds column definitions for a product-line grid. Each struct holds one
 * TransColumnPropertiesData, which its constructor fills once with the column's name, data type,
 * width and flags, and for some columns a mapping to an FProducts table column. Callers pass a
 * position and an address. The ref overloads read the caller's position counter and then advance
 * it, so building columns one after another numbers them in a row. The tax columns pick their
 * caption and visibility from ZRAHelper().ZRAValidation() when each one is built. The WOP columns
 * never map to a table, and most of them are marked as popup columns.
 */
using CalroVio.Enums;
using CalveRel.Constants;

namespace TellaDex.Helpers
{
    /// <summary>
    /// Rate Column
    /// </summary>
    public struct FIRate
    {
        /// <summary>
        /// colData is the only state in the struct, and each constructor assigns it exactly once. A
        /// default(FIRate) runs no constructor, so colData keeps its default value.
        /// </summary>
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Passes the current value of position and then increments the caller's variable. If the
        /// counter holds 3, this column gets Position 3 and the caller's counter becomes 4 for the
        /// next column built.
        /// </summary>
        public FIRate(ref int position, string address) : this(position++, address)
        {
        }

        /// <summary>
        /// Rate is required, edited as NUMERIC, typed as AMOUNT and mapped to the RATE column of
        /// FProducts. This overload does not set IsReadOnly, so the rate stays editable.
        /// </summary>
        public FIRate(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            { ColumnName = FCols.RATE.ToString(), DataType = FDataTypes.AMOUNT.ToString(), TableName = FTables.FProducts.ToString(), TableColumnName = FTableColumns.RATE.ToString(), Position = position, Address = address, Width = 100, IsRequired = true, EditCatogery = EditCatogery.NUMERIC.ToString() };
        }
        /// <summary>
        /// Same definition as the two-argument form, except IsReadOnly comes from the caller. This
        /// lets the rate be locked while it is still marked required.
        /// </summary>
        public FIRate(int position, string address, bool isreadonly)
        {
            colData = new TransColumnPropertiesData()
            { ColumnName = FCols.RATE.ToString(), DataType = FDataTypes.AMOUNT.ToString(), TableName = FTables.FProducts.ToString(), TableColumnName = FTableColumns.RATE.ToString(), Position = position, Address = address, Width = 100, IsReadOnly = isreadonly, IsRequired = true, EditCatogery = EditCatogery.NUMERIC.ToString() };
        }
    }
    /// <summary>
    /// Nlc2 Column
    /// </summary>
    public struct FINLC
    {
        /// <summary>
        /// Filled only by the two constructors below; FINLC has no ref overload, so callers advance
        /// position themselves.
        /// </summary>
        public TransColumnPropertiesData colData;
        /// <summary>
        /// The grid name is NLC2 while the mapped table column is NLC, so lookups by ColumnName and
        /// by TableColumnName must use different names. Unlike Rate, no EditCatogery is set.
        /// </summary>
        public FINLC(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            { ColumnName = FCols.NLC2.ToString(), DataType = FDataTypes.AMOUNT.ToString(), TableName = FTables.FProducts.ToString(), TableColumnName = FTableColumns.NLC.ToString(), Position = position, Address = address, Width = 100 };
        }
        /// <summary>
        /// Adds only the caller's read-only flag to the two-argument definition.
        /// </summary>
        public FINLC(int position, string address,bool isReadonly)
        {
            colData = new TransColumnPropertiesData()
            { ColumnName = FCols.NLC2.ToString(), DataType = FDataTypes.AMOUNT.ToString(), TableName = FTables.FProducts.ToString(), TableColumnName = FTableColumns.NLC.ToString(), Position = position, Address = address, Width = 100 ,IsReadOnly=isReadonly};
        }

    }

    /// <summary>
    /// Mrp Column
    /// </summary>
    public struct FIMRP
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Uses the same position++ chaining as FIRate, so the caller's counter moves on by one.
        /// </summary>
        public FIMRP(ref int position, string address) : this(position++, address)
        {
        }

        /// <summary>
        /// MRP is typed as PRICE, not the AMOUNT type Rate uses, and maps to the FProducts MRP
        /// column. It sets no EditCatogery.
        /// </summary>
        public FIMRP(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            { ColumnName = FCols.MRP.ToString(), DataType = FDataTypes.PRICE.ToString(), TableName = FTables.FProducts.ToString(), TableColumnName = FTableColumns.MRP.ToString(), Position = position, Address = address, Width = 100 };
        }
        /// <summary>
        /// Same MRP mapping, with IsReadOnly taken from the caller.
        /// </summary>
        public FIMRP(int position, string address,bool isReadonly)
        {
            colData = new TransColumnPropertiesData()
            { ColumnName = FCols.MRP.ToString(), DataType = FDataTypes.PRICE.ToString(), TableName = FTables.FProducts.ToString(), TableColumnName = FTableColumns.MRP.ToString(), Position = position, Address = address, Width = 100,IsReadOnly=isReadonly };
        }
    }
    /// <summary>
    /// MRP Amount Column
    /// </summary>
    public struct FIMRPAmount
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Chains with position++ like the other ref overloads.
        /// </summary>
        public FIMRPAmount(ref int position, string address) : this(position++, address)
        {
        }

        /// <summary>
        /// FormulaNew is built from enum member names, so its text is "QTY*MRP". Renaming FCols.QTY
        /// or FCols.MRP changes this formula text along with the column names. The column has no
        /// table mapping and is read-only and hidden, so it is never typed or loaded from
        /// FProducts.
        /// </summary>
        public FIMRPAmount(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            { ColumnName = FCols.MRPAMMOUNT.ToString(),Caption="MRP Amount", DataType = FDataTypes.PRICE.ToString(),FormulaNew = FCols.QTY.ToString() + "*" + FCols.MRP.ToString(), Position = position, Address = address ,Width=100,IsReadOnly=true,IsHidden=true};
        }
    }

    /// <summary>
    /// RSP Column
    /// </summary>
    public struct FIRSP
    {
        /// <summary>
        /// Set only by the single constructor below.
        /// </summary>
        public TransColumnPropertiesData colData;

        /// <summary>
        /// This is the only constructor, so every caller must state whether RSP is read-only. RSP
        /// has no TableName, so it is not mapped to FProducts.
        /// </summary>
        public FIRSP(int position, string address,bool isReadOnly)
        {
            colData = new TransColumnPropertiesData()
            { ColumnName = FCols.RSP.ToString(), Caption = "RSP", DataType = FDataTypes.AMOUNT.ToString(), IsReadOnly = isReadOnly, Position = position, Address = address ,Width=100, EditCatogery = EditCatogery.NUMERIC.ToString() };
        }
    }
    /// <summary>
    /// Gross
    /// </summary>
    public struct FIGross
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Chains with position++ so the caller's counter moves on by one.
        /// </summary>
        public FIGross(ref int position, string address) : this(position++, address)
        {
        }

        public FIGross(int position, string address)
        {
            // Gross has no table mapping and is read-only, so it is filled by the grid rather than
            // typed or loaded from FProducts.
            colData = new TransColumnPropertiesData()
            { ColumnName = FCols.GROSS.ToString(), DataType = FDataTypes.PRICE.ToString(), Caption = "Gross", Position = position, Address = address, Width = 110, IsReadOnly = true, EditCatogery = EditCatogery.NUMERIC.ToString() };
        }
    }
    /// <summary>
    /// Disc Rate Column
    /// </summary>
    public struct FIDiscRate
    {
        /// <summary>
        /// Assigned by either constructor; the ref overload forwards to the two-argument one.
        /// </summary>
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Uses the same position++ chaining as FIRate.
        /// </summary>
        public FIDiscRate(ref int position, string address) : this(position++, address)
        {
        }

        public FIDiscRate(int position, string address)
        {
            // The discount rate is stored in DiscRate. Its FCols name, DISCRATE, differs from
            // that table column name.
            colData = new TransColumnPropertiesData()
            { ColumnName = FCols.DISCRATE.ToString(), Caption = "Disc Rate", DataType = FDataTypes.AMOUNT.ToString(), TableName = FTables.FProducts.ToString(), TableColumnName = FTableColumns.DiscRate.ToString(), Position = position, Address = address ,Width=100, EditCatogery = EditCatogery.NUMERIC.ToString() };
        }
        /// <summary>
        /// Same DiscRate mapping, with the read-only flag supplied by the caller.
        /// </summary>
        public FIDiscRate(int position, string address,bool isReadonly)
        {
            colData = new TransColumnPropertiesData()
            { ColumnName = FCols.DISCRATE.ToString(), Caption = "Disc Rate", DataType = FDataTypes.AMOUNT.ToString(), TableName = FTables.FProducts.ToString(), TableColumnName = FTableColumns.DiscRate.ToString(), Position = position, Address = address, Width = 100, EditCatogery = EditCatogery.NUMERIC.ToString() ,IsReadOnly=isReadonly};
        }
    }
    /// <summary>
    /// Discount
    /// </summary>
    public struct FIDisc
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Chains with position++ so the caller's counter moves on by one.
        /// </summary>
        public FIDisc(ref int position, string address) : this(position++, address)
        {
        }

        public FIDisc(int position, string address)
        {
            // The discount amount is stored in the Disc table column, with the PRICE data
            // type.
            colData = new TransColumnPropertiesData()
            { ColumnName = FCols.DISC.ToString(), DataType = FDataTypes.PRICE.ToString(), TableName = FTables.FProducts.ToString(), TableColumnName = FTableColumns.Disc.ToString(), Position = position, Address = address, Width = 100, EditCatogery = EditCatogery.NUMERIC.ToString() };
        }
        /// <summary>
        /// Same Disc mapping, with IsReadOnly taken from the caller.
        /// </summary>
        public FIDisc(int position, string address, bool isReadOnly)
        {
            colData = new TransColumnPropertiesData()
            { ColumnName = FCols.DISC.ToString(), DataType = FDataTypes.PRICE.ToString(), TableName = FTables.FProducts.ToString(), TableColumnName = FTableColumns.Disc.ToString(), Position = position, Address = address, Width = 100, IsReadOnly = isReadOnly, EditCatogery = EditCatogery.NUMERIC.ToString() };
        }
    }

    /// <summary>
    /// Hidden, mapped rate column for the additional discount. It has no ref overload, so callers
    /// supply each position directly.
    /// </summary>
    public struct FIAddlDiscRate
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// The column starts hidden but keeps its FProducts ADDLDISCRATE mapping. It stays editable
        /// because IsReadOnly is not set.
        /// </summary>
        public FIAddlDiscRate(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            { ColumnName = FCols.ADDLDISCRATE.ToString(), Caption="Addl DiscRate", DataType = FDataTypes.AMOUNT.ToString(), TableName = FTables.FProducts.ToString(), TableColumnName = FTableColumns.ADDLDISCRATE.ToString(), Position = position, Address = address,IsHidden=true, Width = 100, EditCatogery = EditCatogery.NUMERIC.ToString() };
        }
        /// <summary>
        /// Same hidden, mapped column, with the read-only flag taken from the caller.
        /// </summary>
        public FIAddlDiscRate(int position, string address, bool isReadonly)
        {
            colData = new TransColumnPropertiesData()
            { ColumnName = FCols.ADDLDISCRATE.ToString(), Caption = "Addl Disc Rate", DataType = FDataTypes.AMOUNT.ToString(), TableName = FTables.FProducts.ToString(), TableColumnName = FTableColumns.ADDLDISCRATE.ToString(), Position = position, Address = address, IsHidden = true, Width = 100, EditCatogery = EditCatogery.NUMERIC.ToString(), IsReadOnly = isReadonly };
        }
    }

    /// <summary>
    /// Amount counterpart of FIAddlDiscRate, also hidden and mapped to FProducts.
    /// </summary>
    public struct FIAddlDisc
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Sets no caption, unlike the rate column. The value is typed as PRICE and maps to
        /// ADDLDISC.
        /// </summary>
        public FIAddlDisc(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            { ColumnName = FCols.ADDLDISC.ToString(), DataType = FDataTypes.PRICE.ToString(), TableName = FTables.FProducts.ToString(), TableColumnName=FTableColumns.ADDLDISC.ToString(),Position = position, Address = address, IsHidden = true , Width = 100, EditCatogery = EditCatogery.NUMERIC.ToString() };
        }
        /// <summary>
        /// Same hidden ADDLDISC column, with IsReadOnly taken from the caller.
        /// </summary>
        public FIAddlDisc(int position, string address, bool isReadOnly)
        {
            colData = new TransColumnPropertiesData()
            { ColumnName = FCols.ADDLDISC.ToString(), DataType = FDataTypes.PRICE.ToString(), TableName = FTables.FProducts.ToString(), TableColumnName = FTableColumns.ADDLDISC.ToString(), Position = position, Address = address, IsHidden = true, Width = 100, IsReadOnly = isReadOnly, EditCatogery = EditCatogery.NUMERIC.ToString() };
        }
    }
    /// <summary>
    /// Gmd
    /// </summary>
    public struct FIGMD
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Chains with position++ so the caller's counter moves on by one.
        /// </summary>
        public FIGMD(ref int position, string address) : this(position++, address)
        {
        }

        /// <summary>
        /// GMD has no table mapping, is hidden and read-only, and sets no EditCatogery. It can
        /// therefore only hold a value that something else puts there.
        /// </summary>
        public FIGMD(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            { ColumnName = FCols.GMD.ToString(), DataType = FDataTypes.PRICE.ToString(), Position = position, Address = address, Width = 110, IsHidden = true, IsReadOnly = true };
        }
    }
    /// <summary>
    /// Assessable Price
    /// </summary>
    public struct FIAV
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Chains with position++ like the other ref overloads.
        /// </summary>
        public FIAV(ref int position, string address) : this(position++, address)
        {
        }

        public FIAV(int position, string address)
        {
            // The assessable value is stored in the AV table column but is never editable.
            colData = new TransColumnPropertiesData()
            { ColumnName = FCols.AV.ToString(), DataType = FDataTypes.PRICE.ToString(), TableName = FTables.FProducts.ToString(), TableColumnName = FTableColumns.AV.ToString(), Position = position, Address = address, Width = 100 ,IsReadOnly=true, EditCatogery = EditCatogery.NUMERIC.ToString() };
        }
    }
    /// <summary>
    /// This CGST rate is mapped to an FProducts column. Its caption is set only when the
    /// alternative tax regime applies.
    /// </summary>
    public struct FICGSTRate
    {
        /// <summary>
        /// Unlike the CGST amount column, this rate column carries an FProducts mapping.
        /// </summary>
        public TransColumnPropertiesData colData;
        public FICGSTRate(ref int position, string address) : this(position++, address)
        {
        }

        /// <summary>
        /// The initializer already hides the column and makes it read-only. A new ZRAHelper is
        /// created and checked on every construction, so the outcome is decided when each column
        /// object is built and is not cached here.
        /// </summary>
        public FICGSTRate(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            { ColumnName = FCols.CGSTRATE.ToString(), DataType = FDataTypes.AMOUNT.ToString(), TableName = FTables.FProducts.ToString(), TableColumnName = FTableColumns.CGSTRATE.ToString(), Position = position, Address = address, Width = 100, IsHidden = true, IsReadOnly = true, EditCatogery = EditCatogery.NUMERIC.ToString() };
            // When the check returns true, only the caption changes to "Excise Rate". IsHidden was
            // already true, so the column is hidden in both cases.
            if (new ZRAHelper().ZRAValidation())
            {
                colData.Caption = "Excise Rate";
                colData.IsHidden = true;
            }
        }
    }
    /// <summary>
    /// Amount column paired with FICGSTRate. It has no table mapping, so its value is not loaded
    /// from FProducts.
    /// </summary>
    public struct FICGST
    {
        public TransColumnPropertiesData colData;
        public FICGST(ref int position, string address) : this(position++, address)
        {
        }

        /// <summary>
        /// The column is hidden and read-only, with no caption unless the check below sets one.
        /// </summary>
        public FICGST(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            { ColumnName = FCols.CGST.ToString(), DataType = FDataTypes.PRICE.ToString(), Position = position, Address = address, Width = 110, IsHidden = true, IsReadOnly = true, EditCatogery = EditCatogery.NUMERIC.ToString() };
            // A true result gives the caption "Excise". The column stays hidden either way, as
            // with the rate column.
            if (new ZRAHelper().ZRAValidation())
            {
                colData.Caption = "Excise";
                colData.IsHidden = true;
            }
        }
    }
    /// <summary>
    /// Rate column mapped to FProducts SGSTRATE. Its visibility depends on the ZRAHelper check.
    /// </summary>
    public struct FISGSTRate
    {
        public TransColumnPropertiesData colData;
        public FISGSTRate(ref int position, string address) : this(position++, address)
        {
        }

        /// <summary>
        /// Starts hidden and read-only with no caption, like the other tax rate columns.
        /// </summary>
        public FISGSTRate(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            { ColumnName = FCols.SGSTRATE.ToString(), DataType = FDataTypes.AMOUNT.ToString(), TableName = FTables.FProducts.ToString(), TableColumnName = FTableColumns.SGSTRATE.ToString(), Position = position, Address = address, Width = 100, IsHidden = true, IsReadOnly = true, EditCatogery = EditCatogery.NUMERIC.ToString() };
            // This branch can make a tax rate visible. When the check returns true, the column is
            // shown with the caption "VAT Rate". When it returns false, the column stays hidden
            // without a caption.
            if (new ZRAHelper().ZRAValidation())
            {
                colData.IsHidden = false;
                colData.Caption = "VAT Rate";
            }
        }
    }

    /// <summary>
    /// Amount column paired with FISGSTRate. It has no table mapping.
    /// </summary>
    public struct FISGST
    {
        public TransColumnPropertiesData colData;
        public FISGST(ref int position, string address) : this(position++, address)
        {
        }

        public FISGST(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            { ColumnName = FCols.SGST.ToString(), DataType = FDataTypes.PRICE.ToString(), Position = position, Address = address, Width = 110, IsHidden = true, IsReadOnly = true, EditCatogery = EditCatogery.NUMERIC.ToString() };
            // Mirrors FISGSTRate. A true result shows the amount with the caption "VAT", and a
            // false result leaves it hidden.
            if (new ZRAHelper().ZRAValidation())
            {
                colData.IsHidden = false;
                colData.Caption = "VAT";
            }
        }
    }

    /// <summary>
    /// Rate column mapped to FProducts IGSTRATE.
    /// </summary>
    public struct FIIGSTRate
    {
        public TransColumnPropertiesData colData;
        public FIIGSTRate(ref int position, string address) : this(position++, address)
        {
        }

        public FIIGSTRate(int position, string address)
        {
            // Hidden and read-only from the start.
            colData = new TransColumnPropertiesData()
            { ColumnName = FCols.IGSTRATE.ToString(), DataType = FDataTypes.AMOUNT.ToString(), TableName = FTables.FProducts.ToString(), TableColumnName = FTableColumns.IGSTRATE.ToString(), Position = position, Address = address, Width = 100, IsHidden = true, IsReadOnly = true, EditCatogery = EditCatogery.NUMERIC.ToString() };
            // Setting IsHidden to true repeats the value from the initializer. The IGST rate is
            // therefore hidden whatever the check returns, and its caption is never changed.
            if (new ZRAHelper().ZRAValidation())
            {
                colData.IsHidden = true;
            }
        }
    }

    /// <summary>
    /// Amount column paired with FIIGSTRate. It has no table mapping.
    /// </summary>
    public struct FIIGST
    {
        public TransColumnPropertiesData colData;
        public FIIGST(ref int position, string address) : this(position++, address)
        {
        }

        public FIIGST(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            { ColumnName = FCols.IGST.ToString(), DataType = FDataTypes.PRICE.ToString(), Position = position, Address = address, Width = 110, IsHidden = true, IsReadOnly = true, EditCatogery = EditCatogery.NUMERIC.ToString() };
            // As with the rate column, a true result leaves IsHidden true, so the column is hidden
            // in both cases.
            if (new ZRAHelper().ZRAValidation())
            {
                colData.IsHidden = true;
            }
        }
    }
    /// <summary>
    /// Net
    /// </summary>
    public struct FINet
    {
        public TransColumnPropertiesData colData;
        public FINet(ref int position, string address) : this(position++, address)
        {
        }

        /// <summary>
        /// Net is read-only and has no table mapping or EditCatogery, so it can only show a value
        /// supplied from elsewhere, as with Gross.
        /// </summary>
        public FINet(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            { ColumnName = FCols.NET.ToString(), DataType = FDataTypes.PRICE.ToString(), Position = position, Address = address, Width = 110, IsReadOnly = true };
        }
    }


    /// <summary>
    /// Hidden column for BID. It has no ref overload, so callers advance position themselves.
    /// </summary>
    public struct FIBId
    {
        public TransColumnPropertiesData colData;
        public FIBId(int position, string address)
        {
            // LOCALID data type, hidden and read-only, so the column is never shown or typed into.
            colData = new TransColumnPropertiesData()
            { ColumnName = FCols.BID.ToString(), DataType = FDataTypes.LOCALID.ToString(), Position = position, Address = address, Width = 110, IsReadOnly = true, IsHidden = true };
        }
    }
    /// <summary>
    /// Barcodes
    /// </summary>
    public struct FIBarcodes
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Chains with position++ into the read-only default below.
        /// </summary>
        public FIBarcodes(ref int position, string address) : this(position++, address)
        {
        }

        /// <summary>
        /// By default the barcode column is read-only and not required.
        /// </summary>
        public FIBarcodes(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            { ColumnName = FCols.BARCODE.ToString(), DataType = FDataTypes.TEXTBOX.ToString(), Position = position, Address = address, Width = 150,IsReadOnly=true };
        }
        /// <summary>
        /// Both flags come from the caller. For example, isReadOnly false with isrequired true
        /// gives an editable barcode that must be filled in.
        /// </summary>
        public FIBarcodes(int position, string address, bool isReadOnly,bool isrequired)
        {
            colData = new TransColumnPropertiesData()
            { ColumnName = FCols.BARCODE.ToString(), DataType = FDataTypes.TEXTBOX.ToString(), Position = position, Address = address, Width = 150, IsReadOnly = isReadOnly,IsRequired=isrequired };
        }
    }
    /// <summary>
    /// Barcode Modify
    /// </summary>
    public struct FIBarcodeModify
    {
        public TransColumnPropertiesData colData;
        public FIBarcodeModify(int position, string address)
        {
            // Typed as MODIFYTEXT and captioned "Barcode" although its ColumnName is
            // BARCODEMODIFY. It is read-only.
            colData = new TransColumnPropertiesData()
            { ColumnName = FCols.BARCODEMODIFY.ToString(), Caption = "Barcode", DataType = FDataTypes.MODIFYTEXT.ToString(), Position = position, Address = address, Width = 150 ,IsReadOnly=true };
        }
    }
    public struct FIBarcodeIdModify
    {
        public TransColumnPropertiesData colData;
        public FIBarcodeIdModify(int position, string address)
        {
            // The data type here is FDataTypes.NUMERIC, not an EditCatogery value. The column is
            // hidden and read-only, so it holds the id but never shows it.
            colData = new TransColumnPropertiesData()
            { ColumnName = FCols.BARCODEIDMODIFY.ToString(), Caption = "BarcodeId", DataType = FDataTypes.NUMERIC.ToString(), Position = position, Address = address, Width = 150, IsHidden = true, IsReadOnly = true };
        }
    }

    /// <summary>
    /// Barcode AvlQty
    /// </summary>
    public struct FIBarcodeAvlQty
    {
        public TransColumnPropertiesData colData;
        public FIBarcodeAvlQty(int position, string address)
        {
            // Read-only QUANTITY column, narrower at width 80.
            colData = new TransColumnPropertiesData()
            { ColumnName = FCols.BARCODEAVLQTY.ToString(), DataType = FDataTypes.QUANTITY.ToString(), Position = position, Address = address, Width = 80 , IsReadOnly = true };
        }
    }
    /// <summary>
    /// Barcode Status
    /// </summary>
    public struct FIBarcodesStatus
    {
        public TransColumnPropertiesData colData;
        public FIBarcodesStatus(int position, string address)
        {
            // Read-only text column captioned "Status".
            colData = new TransColumnPropertiesData()
            { ColumnName = FCols.BARCODESTATUS.ToString(), Caption = "Status", DataType = FDataTypes.TEXTBOX.ToString(), Position = position, Address = address, Width = 150 ,IsReadOnly=true };
        }
    }

    /// <summary>
    /// Free-text narration column. It is the only TEXTBOX-typed column here that maps to FProducts.
    /// </summary>
    public struct FINarration
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Chains with position++ so the caller's counter moves on by one.
        /// </summary>
        public FINarration(ref int position, string address) : this(position++, address)
        {
        }

        public FINarration(int position, string address)
        {
            // Narration is free text stored in FProducts and stays editable, since
            // IsReadOnly is not set.
            colData = new TransColumnPropertiesData()
            { ColumnName = FCols.NARRATION.ToString(), DataType = FDataTypes.TEXTBOX.ToString(), TableName = FTables.FProducts.ToString(), TableColumnName = FTableColumns.NARRATION.ToString(), Position = position, Address = address, Width = 130 };
        }
    }

    /// <summary>
    /// WholesalepackQty(Qty)
    /// </summary>
    public struct FIWOPQty
    {
        public TransColumnPropertiesData colData;
        public FIWOPQty(ref int position, string address) : this(position++, address)
        {
        }

        /// <summary>
        /// A required QUANTITY column captioned "Qty". Unlike most WOP columns below, it is not
        /// marked as a popup column, and it carries a CommonMstData whose Name is "1".
        /// </summary>
        public FIWOPQty(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.WOPQTY.ToString(),
                DataType = FDataTypes.QUANTITY.ToString(),
                Position = position,
                Address = address,
                IsRequired = true,
                Width = 100,
                Caption = "Qty",
                CommonMst = new CommonMstData { Name = "1" }
            };
        }
    }
    /// <summary>
    /// WholesalepackNLC(NLC)
    /// </summary>
    public struct FIWOPNLC
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Hidden popup column captioned "NLC". None of the WOP columns set a TableName, so none
        /// are mapped to FProducts.
        /// </summary>
        public FIWOPNLC(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            { ColumnName = FCols.WOPNLC.ToString(), DataType = FDataTypes.PRICE.ToString(), Caption = "NLC", Position = position, Address = address, Width = 100, IsHidden = true, IsPopupColumn = true };
        }
    }
    /// <summary>
    /// WholesalepackRate(Rate)
    /// </summary>
    public struct FIWOPRate
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Chains with position++ so the caller's counter moves on by one.
        /// </summary>
        public FIWOPRate(ref int position, string address) : this(position++, address)
        {
        }

        /// <summary>
        /// A required AMOUNT column captioned "Rate". Like WOPQTY, it sets no popup flag and stays
        /// editable.
        /// </summary>
        public FIWOPRate(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            { ColumnName = FCols.WOPRATE.ToString(), Caption = "Rate", DataType = FDataTypes.AMOUNT.ToString(), Position = position, Address = address, Width = 100, IsRequired = true };
        }
    }

    /// <summary>
    /// WholesalepackMRP
    /// </summary>
    public struct FIWOPMRP
    {
        public TransColumnPropertiesData colData;
        public FIWOPMRP(int position, string address)
        {
            // Visible popup column. It stays editable because IsReadOnly is not set.
            colData = new TransColumnPropertiesData()
            { ColumnName = FCols.WOPMRP.ToString(), Caption = "MRP", DataType = FDataTypes.PRICE.ToString(), Position = position, Address = address, Width = 100, IsPopupColumn = true };
        }
    }
    /// <summary>
    /// WholesalepackGross
    /// </summary>
    public struct FIWOPGross
    {
        public TransColumnPropertiesData colData;
        public FIWOPGross(int position, string address)
        {
            // Read-only popup column captioned "Gross", paired with the editable WOP rate and
            // discount columns.
            colData = new TransColumnPropertiesData()
            { ColumnName = FCols.WOPGROSS.ToString(), DataType = FDataTypes.PRICE.ToString(), Caption = "Gross", Position = position, Address = address, Width = 100, IsReadOnly = true, IsPopupColumn = true };
        }
    }

    /// <summary>
    /// WholesalepackDiscRate
    /// </summary>
    public struct FIWOPDiscRate
    {
        public TransColumnPropertiesData colData;
        public FIWOPDiscRate(int position, string address)
        {
            // Editable popup column captioned "Disc Rate", typed as AMOUNT like the main discount
            // rate.
            colData = new TransColumnPropertiesData()
            { ColumnName = FCols.WOPDISCRATE.ToString(), Caption = "Disc Rate", DataType = FDataTypes.AMOUNT.ToString(), Position = position, Address = address, Width = 100, IsPopupColumn = true };
        }
    }
    /// <summary>
    /// WholesalepackDisc
    /// </summary>
    public struct FIWOPDisc
    {
        public TransColumnPropertiesData colData;
        public FIWOPDisc(int position, string address)
        {
            // Editable popup discount amount, typed as PRICE.
            colData = new TransColumnPropertiesData()
            { ColumnName = FCols.WOPDISC.ToString(), Caption = "Disc", DataType = FDataTypes.PRICE.ToString(), Position = position, Address = address, Width = 100, IsPopupColumn = true };
        }
    }

    public struct FIWOPAddlDiscRate
    {
        public TransColumnPropertiesData colData;
        public FIWOPAddlDiscRate(int position, string address)
        {
            // Editable popup column for the additional discount rate. Unlike the main
            // FIAddlDiscRate, it is not hidden.
            colData = new TransColumnPropertiesData()
            { ColumnName = FCols.WOPADDLDISCRATE.ToString(), Caption = "Addl Disc Rate", DataType = FDataTypes.AMOUNT.ToString(), Position = position, Address = address, Width = 100, IsPopupColumn = true};
        }
    }


    public struct FIWOPAddlDisc
    {
        public TransColumnPropertiesData colData;
        public FIWOPAddlDisc(int position, string address)
        {
            // Editable popup column for the additional discount amount, visible unlike FIAddlDisc.
            colData = new TransColumnPropertiesData()
            { ColumnName = FCols.WOPADDLDISC.ToString(), Caption = "Addl Disc", DataType = FDataTypes.PRICE.ToString(), Position = position, Address = address, Width = 100, IsPopupColumn=true };
        }
    }

    /// <summary>
    /// WholesalepackGmd
    /// </summary>
    public struct FIWOPGMD
    {
        public TransColumnPropertiesData colData;
        public FIWOPGMD(int position, string address)
        {
            // Read-only popup column captioned "GMD". Unlike the main FIGMD, it is not hidden.
            colData = new TransColumnPropertiesData()
            { ColumnName = FCols.WOPGMD.ToString(), Caption = "GMD", DataType = FDataTypes.PRICE.ToString(), Position = position, Address = address, Width = 100, IsReadOnly = true, IsPopupColumn=true };
        }
    }


    /// <summary>
    /// WholesalepackAV
    /// </summary>
    public struct FIWOPAV
    {
        public TransColumnPropertiesData colData;
        public FIWOPAV(int position, string address)
        {
            // Read-only popup column captioned "AV", with no table mapping, unlike FIAV.
            colData = new TransColumnPropertiesData()
            { ColumnName = FCols.WOPAV.ToString(), Caption = "AV", DataType = FDataTypes.PRICE.ToString(), Position = position, Address = address, Width = 100, IsReadOnly = true, IsPopupColumn = true };
        }
    }

    /// <summary>
    /// WholesalepackCGSTRate
    /// </summary>
    public struct FIWOPCGSTRate
    {
        public TransColumnPropertiesData colData;
        public FIWOPCGSTRate(int position, string address)
        {
            // The WOP CGST rate is always hidden. No ZRAHelper check is made for the WOP tax
            // columns, so their captions and visibility never change.
            colData = new TransColumnPropertiesData()
            { ColumnName = FCols.WOPCGSTRATE.ToString(), Caption = "CGST Rate", DataType = FDataTypes.AMOUNT.ToString(), Position = position, Address = address, Width = 100, IsHidden = true, IsReadOnly = true, IsPopupColumn = true };
        }
    }
    /// <summary>
    /// WholesalepackCGST
    /// </summary>
    public struct FIWOPCGST
    {
        public TransColumnPropertiesData colData;
        public FIWOPCGST(int position, string address)
        {
            // Always hidden and read-only, with the fixed caption "CGST".
            colData = new TransColumnPropertiesData()
            { ColumnName = FCols.WOPCGST.ToString(), Caption = "CGST", DataType = FDataTypes.PRICE.ToString(), Position = position, Address = address, Width = 100, IsHidden = true, IsReadOnly = true, IsPopupColumn = true };
        }
    }

    /// <summary>
    /// WholesalepackSGSTRate
    /// </summary>
    public struct FIWOPSGSTRate
    {
        public TransColumnPropertiesData colData;
        public FIWOPSGSTRate(int position, string address)
        {
            // Always hidden. No VAT caption is applied here, unlike the main FISGSTRate.
            colData = new TransColumnPropertiesData()
            { ColumnName = FCols.WOPSGSTRATE.ToString(), Caption = "SGST Rate", DataType = FDataTypes.AMOUNT.ToString(), Position = position, Address = address, Width = 100, IsHidden = true, IsReadOnly = true, IsPopupColumn=true };
        }
    }
    /// <summary>
    /// WholesalepackSGST
    /// </summary>
    public struct FIWOPSGST
    {
        public TransColumnPropertiesData colData;
        public FIWOPSGST(int position, string address)
        {
            // Always hidden, with the fixed caption "SGST".
            colData = new TransColumnPropertiesData()
            { ColumnName = FCols.WOPSGST.ToString(), Caption = "SGST", DataType = FDataTypes.PRICE.ToString(), Position = position, Address = address, Width = 100, IsHidden = true, IsReadOnly = true, IsPopupColumn=true };
        }
    }

    /// <summary>
    /// WholesalepackIGSTRate
    /// </summary>
    public struct FIWOPIGSTRate
    {
        public TransColumnPropertiesData colData;
        public FIWOPIGSTRate(int position, string address)
        {
            // Unlike the WOP CGST and SGST columns and the main IGST columns, the WOP IGST rate is
            // not hidden.
            colData = new TransColumnPropertiesData()
            { ColumnName = FCols.WOPIGSTRATE.ToString(), Caption = "IGST Rate", DataType = FDataTypes.AMOUNT.ToString(), Position = position, Address = address, Width = 100, IsReadOnly = true, IsPopupColumn=true };
        }
    }
    /// <summary>
    /// WholesalepackIGST
    /// </summary>
    public struct FIWOPIGST
    {
        public TransColumnPropertiesData colData;
        public FIWOPIGST(int position, string address)
        {
            // Visible, read-only popup column captioned "IGST".
            colData = new TransColumnPropertiesData()
            { ColumnName = FCols.WOPIGST.ToString(), Caption = "IGST", DataType = FDataTypes.PRICE.ToString(), Position = position, Address = address, Width = 100, IsReadOnly = true, IsPopupColumn=true };
        }
    }

    /// <summary>
    /// WholesalepackNet
    /// </summary>
    public struct FIWOPNet
    {
        public TransColumnPropertiesData colData;
        public FIWOPNet(int position, string address)
        {
            // Read-only popup column captioned "Net", the last of the WOP set.
            colData = new TransColumnPropertiesData()
            { ColumnName = FCols.WOPNET.ToString(), Caption = "Net", DataType = FDataTypes.PRICE.ToString(), Position = position, Address = address, Width = 100, IsReadOnly = true, IsPopupColumn=true };
        }
    }
    /// <summary>
    /// Net price Bottles AssessableValue
    /// </summary>
    public struct FINPAV
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Shares the ColumnName AV with FIAV but has no table mapping, caption or Width. Its width
        /// stays at whatever TransColumnPropertiesData starts with. It is hidden, read-only and
        /// flagged as a popup column.
        /// </summary>
        public FINPAV(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            { ColumnName = FCols.AV.ToString(), DataType = FDataTypes.PRICE.ToString(), Position = position, Address = address, IsHidden = true, IsReadOnly = true, EditCatogery = EditCatogery.NUMERIC.ToString(), IsPopupColumn=true };
        }
    }
}
