/*
 * Builds column descriptors for master-data screens. Every struct here exposes one public
 * FMstColumnPropertiesData field, colData. Its (position, address) constructor fills colData with
 * a column name, data type, caption, width and flags, and for most structs a table and
 * table-column mapping as well. Position and address pass straight through from the caller, while
 * everything else is fixed per struct; most names come from ToString on shared name members, with
 * a few string literals. Two constructors, PWeight and PProductClass, then run a module check and
 * alter the descriptor when that check returns true.
 */
using CalroVio.Enums;
using ZenviRex.MastersData;
using CalveRel.Constants;
using LanvaTo.Masters.MstColumns;
using System;

namespace LanvaTo.Masters
{
    /// <summary>
    /// Integer column captioned "Qty" but stored under the Sequence column name of MstSizeSet. Its
    /// width of 150 is narrower than the 200 used by most descriptors in this file.
    /// </summary>
    public struct BFDQty
    {
        /// <summary>
        /// This is the struct's only field. If the struct is created with default(BFDQty) or new
        /// BFDQty(), the constructor below does not run and colData stays at its type's default
        /// value; the same holds for every struct here.
        /// </summary>
        public FMstColumnPropertiesData colData;
        /// <summary>
        /// Position and address are copied into the descriptor without any check. For example, new
        /// BFDQty(4, "x") yields colData.Position 4 and colData.Address "x", with every other
        /// property fixed.
        /// </summary>
        public BFDQty(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = MstColNames.Sequence.ToString(),
                DataType = FDataTypes.Integer.ToString(),
                TableName = MstTableNames.MstSizeSet.ToString(),
                TableColumnName = MstColNames.Sequence.ToString(),
                Caption = "Qty",
                Position = position,
                Address = address,
                Width = 150,
            };
        }
    }

    /// <summary>
    /// Integer column in GV_MstProperties, and one of the few descriptors that sets IsRequired
    /// unconditionally.
    /// </summary>
    public struct GVValidation
    {
        public FMstColumnPropertiesData colData;
        public GVValidation(int position, string address)
        {
            // Because IsRequired is set inside the initializer, every GVValidation built through
            // this constructor is required, whatever position or address the caller passes.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = MstColNames.Validation.ToString(),
                DataType = FDataTypes.Integer.ToString(),
                TableName = MstTableNames.GV_MstProperties.ToString(),
                TableColumnName = MstColNames.Validation.ToString(),
                Caption = "Validation",
                Position = position,
                Address = address,
                Width = 150,
                IsRequired = true
            };
        }
    }

    /// <summary>
    /// Date column for FromDate in MstFinancialYearData. It pairs with MstFinYrToDate, which
    /// targets the same table with the ToDate names; any ordering between the two depends only on
    /// the positions the caller passes.
    /// </summary>
    public struct MstFinYrFromDate
    {
        public FMstColumnPropertiesData colData;
        /// <summary>
        /// FDataTypes.Date appears only in this descriptor and MstFinYrToDate within this file.
        /// </summary>
        public MstFinYrFromDate(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = MstColNames.FromDate.ToString(),
                DataType = FDataTypes.Date.ToString(),
                TableName = MstTableNames.MstFinancialYearData.ToString(),
                TableColumnName = MstColNames.FromDate.ToString(),
                Caption = "From Date",
                Position = position,
                Address = address,
                Width = 200
            };
        }
    }

    public struct MstFinYrToDate
    {
        public FMstColumnPropertiesData colData;
        public MstFinYrToDate(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = MstColNames.ToDate.ToString(),
                DataType = FDataTypes.Date.ToString(),
                TableName = MstTableNames.MstFinancialYearData.ToString(),
                TableColumnName = MstColNames.ToDate.ToString(),
                Caption = "To Date",
                Position = position,
                Address = address,
                Width = 200
            };
        }
    }

    /// <summary>
    /// Decimal column for the opening stock value in the financial-year table, 200 wide like its
    /// neighbours.
    /// </summary>
    public struct MstFinYrOpeningStockVal
    {
        public FMstColumnPropertiesData colData;
        public MstFinYrOpeningStockVal(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = MstColNames.OpeningStockValue.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                TableName = MstTableNames.MstFinancialYearData.ToString(),
                TableColumnName = MstColNames.OpeningStockValue.ToString(),
                Caption = "Opening Stock Value",
                Position = position,
                Address = address,
                Width = 200
            };
        }
    }

    /// <summary>
    /// Mirrors MstFinYrOpeningStockVal and differs only in the ClosingStockValue names and caption.
    /// Both use Decimal, whereas the brand margin descriptors further down use Double.
    /// </summary>
    public struct MstFinYrClosingStockVal
    {
        public FMstColumnPropertiesData colData;
        public MstFinYrClosingStockVal(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = MstColNames.ClosingStockValue.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                TableName = MstTableNames.MstFinancialYearData.ToString(),
                TableColumnName = MstColNames.ClosingStockValue.ToString(),
                Caption = "Closing Stock Value",
                Position = position,
                Address = address,
                Width = 200
            };
        }
    }

    /// <summary>
    /// The grid column name is VoucherSeries, but the table mapping points at VoucherSeriesText in
    /// MstVoucherSeriesText. That is a different table from the surrounding financial-year
    /// descriptors.
    /// </summary>
    public struct MstFinYrVoucherSeries
    {
        public FMstColumnPropertiesData colData;
        public MstFinYrVoucherSeries(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = MstColNames.VoucherSeries.ToString(),
                DataType = FDataTypes.VarcharN.ToString(),
                TableName = MstTableNames.MstVoucherSeriesText.ToString(),
                TableColumnName = MstColNames.VoucherSeriesText.ToString(),
                Caption = "Voucher Series",
                Position = position,
                Address = address,
                Width = 200
            };
        }
    }

    /// <summary>
    /// Byte-typed column in MstFinancialYearData whose caption spells out the full setting name.
    /// </summary>
    public struct MstEnableFinVSwithDefaultVSforallTransactions
    {
        public FMstColumnPropertiesData colData;
        public MstEnableFinVSwithDefaultVSforallTransactions(int position, string address)
        {
            // Width 350 is wider than the 200 of its financial-year neighbours, and
            // MstEnableFinVSwithDefaultVSLabel below uses the same 350.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = MstColNames.EnableFYVSWithDefaultVSForAllTransactions.ToString(),
                DataType = FDataTypes.Byte.ToString(),
                TableName = MstTableNames.MstFinancialYearData.ToString(),
                TableColumnName = MstColNames.EnableFYVSWithDefaultVSForAllTransactions.ToString(),
                Caption = "Enable Financial Year VS With Default VS For All Transactions",
                Position = position,
                Address = address,
                Width = 350
            };
        }
    }

    /// <summary>
    /// Display companion to the setting above. It has DataType NA and sets no TableName or
    /// TableColumnName, so it carries no table mapping. Its caption, leading spaces included, is
    /// the only text it supplies.
    /// </summary>
    public struct MstEnableFinVSwithDefaultVSLabel
    {
        public FMstColumnPropertiesData colData;
        public MstEnableFinVSwithDefaultVSLabel(int position, string address)
        {
            // ColumnName here is a string literal rather than a MstColNames member, so a search on
            // MstColNames members will not find this descriptor.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = "EnableFinVSwithDefaultVSLabel",
                DataType = FDataTypes.NA.ToString(),
                Caption = "   (Default VS+Financial Year VS) like (POS-FI2324)",
                Position = position,
                Address = address,
                Width = 350
            };
        }
    }

    /// <summary>
    /// First of the GSTIN descriptors. Each one sets IsReadOnly and sets no TableName or
    /// TableColumnName, so none of them maps to a table column in the descriptor itself.
    /// </summary>
    public struct GSTINLegalNameofBusiness
    {
        public FMstColumnPropertiesData colData;
        public GSTINLegalNameofBusiness(int position, string address)
        {
            // IsReadOnly is set inside the initializer here, as in each GSTIN struct. No later
            // statement in any of these constructors changes it.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = MstColNames.LegalNameofBusiness.ToString(),
                DataType = FDataTypes.VarcharN.ToString(),
                Caption = "Legal Name Of Business",
                Position = position,
                Address = address,
                IsReadOnly = true,
                Width = 200
            };
        }
    }

    public struct GSTINTradeName
    {
        public FMstColumnPropertiesData colData;
        public GSTINTradeName(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = MstColNames.TradeName.ToString(),
                DataType = FDataTypes.VarcharN.ToString(),
                Caption = "Trade Name",
                Position = position,
                Address = address,
                IsReadOnly = true,
                Width = 200
            };
        }
    }

    /// <summary>
    /// The caption reads "GSTIN", while the column name comes from the GST member.
    /// </summary>
    public struct GSTINGST
    {
        public FMstColumnPropertiesData colData;
        public GSTINGST(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = MstColNames.GST.ToString(),
                DataType = FDataTypes.VarcharN.ToString(),
                Caption = "GSTIN",
                Position = position,
                Address = address,
                IsReadOnly = true,
                Width = 200
            };
        }
    }

    public struct GSTINConstitutionofBusiness
    {
        public FMstColumnPropertiesData colData;
        public GSTINConstitutionofBusiness(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = MstColNames.ConstitutionofBusiness.ToString(),
                DataType = FDataTypes.VarcharN.ToString(),
                Caption = "Constitution Of Business",
                Position = position,
                Address = address,
                IsReadOnly = true,
                Width = 200
            };
        }
    }

    /// <summary>
    /// Shares the GSTINStatus column name with the GSTINStatus struct further down. The two differ
    /// only in caption ("GSTIN / UIN Status" versus "Status"), so a change to that name affects
    /// both.
    /// </summary>
    public struct GSTINUINStatus
    {
        public FMstColumnPropertiesData colData;
        public GSTINUINStatus(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = MstColNames.GSTINStatus.ToString(),
                DataType = FDataTypes.VarcharN.ToString(),
                Caption = "GSTIN / UIN Status",
                IsReadOnly = true,
                Position = position,
                Address = address,
                Width = 200
            };
        }
    }

    /// <summary>
    /// Read-only combobox that uses the same GSTRegTypeId column name and type group as
    /// MstGSTRegType. Unlike that struct, it has no MstRegistrationInfo table mapping, and its
    /// caption is "Reg Type".
    /// </summary>
    public struct GSTINTaxpayerType
    {
        public FMstColumnPropertiesData colData;
        public GSTINTaxpayerType(int position, string address)
        {
            // Convert.ToInt64 turns the group member into the 64-bit Id held by the MstType
            // assigned to MstTypeGroup.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = MstColNames.GSTRegTypeId.ToString(),
                DataType = FDataTypes.Combobox.ToString(),
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeGroups.GSTRegTypeGroupId) },
                Caption = "Reg Type",
                IsReadOnly = true,
                Position = position,
                Address = address,
                Width = 200
            };
        }
    }

    public struct GSTINStatus
    {
        public FMstColumnPropertiesData colData;
        public GSTINStatus(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = MstColNames.GSTINStatus.ToString(),
                DataType = FDataTypes.VarcharN.ToString(),
                Caption = "Status",
                IsReadOnly = true,
                Position = position,
                Address = address,
                Width = 200
            };
        }
    }

    public struct GSTINAddress1
    {
        public FMstColumnPropertiesData colData;
        public GSTINAddress1(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = MstColNames.Address1.ToString(),
                DataType = FDataTypes.VarcharN.ToString(),
                Caption = "Address 1",
                IsReadOnly = true,
                Position = position,
                Address = address,
                Width = 200
            };
        }
    }

    public struct GSTINAddress2
    {
        public FMstColumnPropertiesData colData;
        public GSTINAddress2(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = MstColNames.Address2.ToString(),
                DataType = FDataTypes.VarcharN.ToString(),
                Caption = "Address 2",
                IsReadOnly = true,
                Position = position,
                Address = address,
                Width = 200
            };
        }
    }

    /// <summary>
    /// The Address3 column is shown with the caption "Dist", and GSTINCity below uses "Location",
    /// so captions in this group do not always echo the column names.
    /// </summary>
    public struct GSTINAddress3
    {
        public FMstColumnPropertiesData colData;
        public GSTINAddress3(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = MstColNames.Address3.ToString(),
                DataType = FDataTypes.VarcharN.ToString(),
                Caption = "Dist",
                IsReadOnly = true,
                Position = position,
                Address = address,
                Width = 200
            };
        }
    }

    public struct GSTINCity
    {
        public FMstColumnPropertiesData colData;
        public GSTINCity(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = MstColNames.City.ToString(),
                DataType = FDataTypes.VarcharN.ToString(),
                IsReadOnly = true,
                Caption = "Location",
                Position = position,
                Address = address,
                Width = 200
            };
        }
    }

    /// <summary>
    /// Combobox for State using the State_StateId group. Besides GSTINTaxpayerType, it is the only
    /// GSTIN descriptor that sets a MstTypeGroup.
    /// </summary>
    public struct GSTINState
    {
        public FMstColumnPropertiesData colData;
        public GSTINState(int position, string address)
        {
            // As elsewhere, the enum-like group member is converted with Convert.ToInt64 before it
            // is stored as the MstType Id.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = MstColNames.State.ToString(),
                DataType = FDataTypes.Combobox.ToString(),
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeGroups.State_StateId) },
                Caption = "State",
                IsReadOnly = true,
                Position = position,
                Address = address,
                Width = 200
            };
        }
    }

    public struct GSTINPincode
    {
        public FMstColumnPropertiesData colData;
        public GSTINPincode(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = MstColNames.PIN.ToString(),
                DataType = FDataTypes.VarcharN.ToString(),
                Caption = "Pincode",
                IsReadOnly = true,
                Position = position,
                Address = address,
                Width = 200
            };
        }
    }

    /// <summary>
    /// Last of the GSTIN descriptors: VarcharN, read-only and 200 wide, with no table mapping.
    /// </summary>
    public struct GSTINEInvStatus
    {
        public FMstColumnPropertiesData colData;
        public GSTINEInvStatus(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = MstColNames.EInvStatus.ToString(),
                DataType = FDataTypes.VarcharN.ToString(),
                Caption = "EInvoice Status",
                IsReadOnly = true,
                Position = position,
                Address = address,
                Width = 200
            };
        }
    }

    /// <summary>
    /// Editable counterpart of GSTINTaxpayerType. It uses the same column name and group but is not
    /// read-only and carries a table mapping.
    /// </summary>
    public struct MstGSTRegType
    {
        public FMstColumnPropertiesData colData;
        public MstGSTRegType(int position, string address)
        {
            // Unlike GSTINTaxpayerType, this sets TableName and TableColumnName, which ties the
            // value to GSTRegTypeId in MstRegistrationInfo.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = MstColNames.GSTRegTypeId.ToString(),
                DataType = FDataTypes.Combobox.ToString(),
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeGroups.GSTRegTypeGroupId) },
                TableName = MstTableNames.MstRegistrationInfo.ToString(),
                TableColumnName = MstColNames.GSTRegTypeId.ToString(),
                Caption = "GST Reg Type",
                Position = position,
                Address = address,
                Width = 200
            };
        }
    }

    /// <summary>
    /// First of four MstRegistrationInfo descriptors (transport mode, transport name, vehicle type,
    /// distance). All four set IsHidden, so each is built with a full table mapping yet flagged
    /// hidden.
    /// </summary>
    public struct MstTransportMode
    {
        public FMstColumnPropertiesData colData;
        public MstTransportMode(int position, string address)
        {
            // The TransModeGroupId group supplies this combobox's Id; MstVehicleTypeId below does
            // the same with VehTypeGroupId.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = MstColNames.TransportModeId.ToString(),
                DataType = FDataTypes.Combobox.ToString(),
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeGroups.TransModeGroupId) },
                TableName = MstTableNames.MstRegistrationInfo.ToString(),
                TableColumnName = MstColNames.TransportModeId.ToString(),
                Caption = "Transport Mode",
                IsHidden = true,
                Position = position,
                Address = address,
                Width = 200
            };
        }
    }

    /// <summary>
    /// Text member of the hidden registration group. It differs from MstTransportMode in data type,
    /// names and the absence of a MstTypeGroup.
    /// </summary>
    public struct MstTransportName
    {
        public FMstColumnPropertiesData colData;
        public MstTransportName(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = MstColNames.TransportName.ToString(),
                DataType = FDataTypes.VarcharN.ToString(),
                TableName = MstTableNames.MstRegistrationInfo.ToString(),
                TableColumnName = MstColNames.TransportName.ToString(),
                Caption = "Transport Name",
                IsHidden = true,
                Position = position,
                Address = address,
                Width = 200
            };
        }
    }

    public struct MstVehicleTypeId
    {
        public FMstColumnPropertiesData colData;
        public MstVehicleTypeId(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = MstColNames.VehicleTypeId.ToString(),
                DataType = FDataTypes.Combobox.ToString(),
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeGroups.VehTypeGroupId) },
                TableName = MstTableNames.MstRegistrationInfo.ToString(),
                TableColumnName = MstColNames.VehicleTypeId.ToString(),
                Caption = "Vehicle Type",
                IsHidden = true,
                Position = position,
                Address = address,
                Width = 200
            };
        }
    }

    /// <summary>
    /// Integer column like BFDQty, but 200 wide and hidden.
    /// </summary>
    public struct MstDistance
    {
        public FMstColumnPropertiesData colData;
        public MstDistance(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = MstColNames.Distance.ToString(),
                DataType = FDataTypes.Integer.ToString(),
                TableName = MstTableNames.MstRegistrationInfo.ToString(),
                TableColumnName = MstColNames.Distance.ToString(),
                Caption = "Distance",
                IsHidden = true,
                Position = position,
                Address = address,
                Width = 200
            };
        }
    }
    /// <summary>
    /// First of five brand margin descriptors in Mst_BrandMarginProperties. All are Double and 200
    /// wide, and each takes ColumnName from MstColNames (prefixed Mst) but TableColumnName from
    /// MstTableColumnNames. As a result, the grid name and the stored column name come from two
    /// different lists.
    /// </summary>
    public struct MstBrandRSPMargin
    {
        public FMstColumnPropertiesData colData;
        public MstBrandRSPMargin(int position, string address)
        {
            // For example, MstBrandRSPMargin(2, "x") gets ColumnName from MstColNames.MstRSPMargin
            // and TableColumnName from MstTableColumnNames.RSPMargin, with Position 2 and Address
            // "x".
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = MstColNames.MstRSPMargin.ToString(),
                DataType = FDataTypes.Double.ToString(),
                Caption = "RSP Margin",
                Position = position,
                Address = address,
                Width = 200,
                TableName = MstTableNames.Mst_BrandMarginProperties.ToString(),
                TableColumnName = MstTableColumnNames.RSPMargin.ToString()
            };
        }
    }

    public struct MstBrandRSPMarkUp
    {
        public FMstColumnPropertiesData colData;
        public MstBrandRSPMarkUp(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = MstColNames.MstRSPMarkUp.ToString(),
                DataType = FDataTypes.Double.ToString(),
                Caption = "RSP Markup",
                Position = position,
                Address = address,
                Width = 200,
                TableName = MstTableNames.Mst_BrandMarginProperties.ToString(),
                TableColumnName = MstTableColumnNames.RSPMarkUp.ToString()
            };
        }
    }

    public struct MstBrandRSPDiscRate
    {
        public FMstColumnPropertiesData colData;
        public MstBrandRSPDiscRate(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = MstColNames.MstRSPDiscRate.ToString(),
                DataType = FDataTypes.Double.ToString(),
                Caption = "RSP DiscRate",
                Position = position,
                Address = address,
                Width = 200,
                TableName = MstTableNames.Mst_BrandMarginProperties.ToString(),
                TableColumnName = MstTableColumnNames.RSPDiscRate.ToString()
            };
        }
    }

    public struct MstBrandMRPMargin
    {
        public FMstColumnPropertiesData colData;
        public MstBrandMRPMargin(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = MstColNames.MstMRPMargin.ToString(),
                DataType = FDataTypes.Double.ToString(),
                Caption = "MRP Margin",
                Position = position,
                Address = address,
                Width = 200,
                TableName = MstTableNames.Mst_BrandMarginProperties.ToString(),
                TableColumnName = MstTableColumnNames.MRPMargin.ToString()
            };
        }
    }

    public struct MstBrandWSPMargin
    {
        public FMstColumnPropertiesData colData;
        public MstBrandWSPMargin(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = MstColNames.MstWSPMargin.ToString(),
                DataType = FDataTypes.Double.ToString(),
                Caption = "WSP Margin",
                Position = position,
                Address = address,
                Width = 200,
                TableName = MstTableNames.Mst_BrandMarginProperties.ToString(),
                TableColumnName = MstTableColumnNames.WSPMargin.ToString()
            };
        }
    }

    /// <summary>
    /// Category combobox on MstPartyPreferences. Its group Id comes from
    /// MstTypeId.CategoryMstTypeId rather than a MstTypeGroups member, as several product
    /// descriptors below also do.
    /// </summary>
    public struct MstCustCategory
    {
        public FMstColumnPropertiesData colData;
        public MstCustCategory(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = MstColNames.CategoryId.ToString(),
                DataType = FDataTypes.Combobox.ToString(),
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeId.CategoryMstTypeId) },
                TableName = MstTableNames.MstPartyPreferences.ToString(),
                TableColumnName = MstColNames.CategoryId.ToString(),
                Caption = "Category",
                Position = position,
                Address = address,
                Width = 200
            };
        }
    }

    /// <summary>
    /// Declares no members; the product descriptors that follow are separate top-level structs, not
    /// nested in it.
    /// </summary>
    class ProductsColumns
    {
    }

    /// <summary>
    /// Weight column in MstBaseUnit that stays hidden and is not marked required unless the check
    /// below returns true.
    /// </summary>
    public struct PWeight
    {
        public FMstColumnPropertiesData colData;
        public PWeight(int position, string address)
        {
            // The initial values are Double type, caption "Weight" and IsHidden true; these are
            // what remain when the check returns false.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = MstColNames.Weight.ToString(),
                DataType = FDataTypes.Double.ToString(),
                TableName = MstTableNames.MstBaseUnit.ToString(), 
                TableColumnName = MstColNames.Weight.ToString(), 
                Caption = "Weight",
                Position = position,
                Address = address,
                Width = 200,
                IsHidden = true
            };
            // A new MstScreenConfigData is created on every construction, so the check runs each
            // time a PWeight is built.
            MstScreenConfigData varMstScreenConfigData = new MstScreenConfigData();
            // These assignments must come after the initializer because they overwrite its Caption
            // and IsHidden values. With the check true, the result is caption "CF", required and
            // visible.
            if (varMstScreenConfigData.FMCGModuleValidation())
            {
                colData.Caption = "CF";
                // CommonMst is assigned only in this branch, with the Name "1"; this constructor
                // does not set it otherwise.
                colData.CommonMst = new CommonMstData() { Name = "1" };
                colData.IsRequired = true;
                colData.IsHidden = false;
            }
        }
    }

    /// <summary>
    /// Required filtered combobox for the base unit, whose group Id comes from
    /// MstTypeId.BaseUnitTypeId.
    /// </summary>
    public struct PBaseUnit
    {
        public FMstColumnPropertiesData colData;
        public PBaseUnit(int position, string address)
        {
            // FilteredCombobox is used only here, in PPackageUnit and in PCountry; every other
            // combo descriptor in this file uses plain Combobox.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = MstColNames.BaseUnitId.ToString(),
                DataType = FDataTypes.FilteredCombobox.ToString(),
                TableName = MstTableNames.MstBaseUnit.ToString(), 
                TableColumnName = MstColNames.BaseUnitId.ToString(),
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeId.BaseUnitTypeId) },
                Caption = "Base Unit",
                Position = position,
                Address = address,
                IsRequired = true,
                Width = 200
            };
        }
    }

    /// <summary>
    /// PPackageUnit and PCountry name their table with the literal "FI_Trans_ZRA_ProductMst"
    /// instead of a MstTableNames member, and both are required filtered comboboxes. A change to
    /// that table name has to be made in both literals.
    /// </summary>
    public struct PPackageUnit
    {
        public FMstColumnPropertiesData colData;
        public PPackageUnit(int position, string address)
        {
            // TableColumnName still comes from the MstColNames PackageUnitId member, even though
            // the table name is a literal.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = MstColNames.PackageUnitId.ToString(),
                DataType = FDataTypes.FilteredCombobox.ToString(),
                TableName = "FI_Trans_ZRA_ProductMst",
                TableColumnName = MstColNames.PackageUnitId.ToString(),
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeId.ZRAPackageUnitId) },
                Caption = "Package Unit",
                Position = position,
                Address = address,
                IsRequired = true,
                Width = 200
            };
        }
    }

    public struct PCountry
    {
        public FMstColumnPropertiesData colData;
        public PCountry(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = MstColNames.CountryId.ToString(),
                DataType = FDataTypes.FilteredCombobox.ToString(),
                TableName = "FI_Trans_ZRA_ProductMst",
                TableColumnName = MstColNames.CountryId.ToString(),
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeId.ZRACountryOfOrginId) },
                Caption = "Country",
                Position = position,
                Address = address,
                IsRequired = true,
                Width = 200
            };
        }
    }


    /// <summary>
    /// Product class combobox on MstBaseUnit, which is optional unless the check below returns
    /// true.
    /// </summary>
    public struct PProductClass
    {
        public FMstColumnPropertiesData colData;
        public PProductClass(int position, string address)
        {
            // The initializer sets the caption "Product Class" and leaves IsRequired unset; the
            // check below may replace both.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = MstColNames.ProductClassId.ToString(),
                DataType = FDataTypes.Combobox.ToString(),
                TableName = MstTableNames.MstBaseUnit.ToString(), 
                TableColumnName = MstColNames.ProductClassId.ToString(), 
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeId.ProductClassMstTypeId) },
                Caption = "Product Class",
                Position = position,
                Address = address,
                Width = 200
            };
            // The helper is created fresh on each construction, like the config object in PWeight.
            TellaDex.Helpers.ZRAHelper varZRAHelper = new TellaDex.Helpers.ZRAHelper();

            // When this check returns true, the column is relabelled "Product Type" and made
            // required. PProductType also uses that caption, so with the check true both
            // descriptors carry the same caption.
            if (varZRAHelper.ZRASmartInvoiceValidation())
            {
                colData.Caption = "Product Type";
                colData.IsRequired = true;
            }
        }
    }

    /// <summary>
    /// Double EDM rate column in MstBaseUnit that is hidden, with no conditional override as
    /// PWeight has.
    /// </summary>
    public struct PEDMRate
    {
        public FMstColumnPropertiesData colData;
        public PEDMRate(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = MstColNames.EDMRate.ToString(),
                DataType = FDataTypes.Double.ToString(),
                TableName = MstTableNames.MstBaseUnit.ToString(), 
                TableColumnName = MstColNames.EDMRate.ToString(), 
                Caption = "EDM Rate",
                Position = position,
                Address = address,
                Width = 200,
                IsHidden = true
            };
        }
    }

    /// <summary>
    /// Byte column in MstBaseUnit. Its width of 325 is used by no other descriptor here.
    /// </summary>
    public struct PIsNonInventory
    {
        public FMstColumnPropertiesData colData;
        public PIsNonInventory(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = MstColNames.IsNonInventory.ToString(),
                DataType = FDataTypes.Byte.ToString(),
                TableName = MstTableNames.MstBaseUnit.ToString(), 
                TableColumnName = MstColNames.IsNonInventory.ToString(), 
                Caption = "Is Non Inventory",
                Position = position,
                Address = address,
                Width = 325
            };
        }
    }

    /// <summary>
    /// ColumnName is BarCodeType while TableColumnName is IsSerialNoProduct, so here the grid name
    /// and the table column name refer to different members.
    /// </summary>
    public struct PBarcodeType
    {
        public FMstColumnPropertiesData colData;
        public PBarcodeType(int position, string address)
        {
            // The combobox's group Id comes from MstTypeGroups.BarCodeTypes through
            // Convert.ToInt64.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = MstColNames.BarCodeType.ToString(),
                DataType = FDataTypes.Combobox.ToString(),
                TableName = MstTableNames.MstBaseUnit.ToString(),
                TableColumnName = MstColNames.IsSerialNoProduct.ToString(),
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeGroups.BarCodeTypes) },
                Caption = "Barcode Type",
                Position = position,
                Address = address,
                Width = 200
            };
        }
    }

    /// <summary>
    /// Required Product Type combobox on MstBaseUnit, 150 wide.
    /// </summary>
    public struct PProductType
    {
        public FMstColumnPropertiesData colData;
        public PProductType(int position, string address)
        {
            // The group Id here comes from MstTypeGroups.ProductTypeTypeId, while PProductClass
            // draws its Id from MstTypeId, so the two comboboxes take their group Ids from
            // different lists.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = MstColNames.ProductType.ToString(),
                DataType = FDataTypes.Combobox.ToString(),
                TableName = MstTableNames.MstBaseUnit.ToString(), 
                TableColumnName = MstColNames.ProductType.ToString(), 
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeGroups.ProductTypeTypeId) },
                Caption = "Product Type",
                Position = position,
                Address = address,
                IsRequired = true,
                Width = 150
            };
        }
    }
}
