/*
 * Builds the column definitions for transaction grids, one small struct per column. Each
 * constructor fills the struct's single public colData field with a TransColumnPropertiesData that
 * holds the column's name, editor data type, position, address, caption, width and flags. A caller
 * builds the struct with the position and address it wants and then reads colData, so there is no
 * shared state and no required call order. Column names and data types are stored as the text of
 * enum members, so anything that matches columns by name depends on those member names. Two
 * structs also take the position by ref and advance the caller's counter.
 */
using DevExpress.Xpf.Bars;
using CalroVio.Enums;
using ZenviRex.Helpers;
using CalveRel.Constants;
using FI_TransDesigner.Helpers;
using System;
namespace BelveRel.ERPTransactions
{
    /// <summary>
    /// Column with the Calculator data type whose read-only and hidden flags both come from the
    /// caller. Like every struct here, colData is its only field, so a parameterless new or default
    /// leaves colData at its default value and only the declared constructor fills it.
    /// </summary>
    public struct ERPPDiscRate
    {
        
        /// <summary>
        /// The single field every constructor must assign. A struct constructor has to set all
        /// fields, so any field added later must also be assigned in each constructor.
        /// </summary>
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Position and address are copied through unchanged. The misspelled isHiden parameter
        /// feeds IsHidden, and width is fixed at 100.
        /// </summary>
        public ERPPDiscRate(int position, string address, bool isReadonly, bool isHiden)
        {
            colData = new TransColumnPropertiesData() { ColumnName = ERPTransCols.PDiscRate.ToString(), 
                DataType = FDataTypes.Calculator.ToString(), Position = position, Address = address, Caption = "P Disc Rate",
                Width = 100, IsReadOnly = isReadonly, IsHidden = isHiden
            };
            
        }
    }

    /// <summary>
    /// Same shape as ERPPDiscRate, with a different enum member for the name and a different
    /// caption. Both flags are still caller-supplied.
    /// </summary>
    public struct ERPPDisc
    {
        
        public TransColumnPropertiesData colData;
        /// <summary>
        /// ColumnName is the text of the enum member, so renaming ERPTransCols.PDisc changes the
        /// stored name that other code would look up.
        /// </summary>
        public ERPPDisc(int position, string address, bool isReadonly, bool isHiden)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = ERPTransCols.PDisc.ToString(),
                DataType = FDataTypes.Calculator.ToString(), Position = position, Address = address, Caption = "P Disc",
                Width = 100,
                IsReadOnly = isReadonly,
                IsHidden = isHiden
            }; 
        }
    }

    /// <summary>
    /// Numeric column with no read-only or hidden arguments, so those properties keep whatever
    /// default TransColumnPropertiesData gives them.
    /// </summary>
    public struct ERPMRPIncBy
    {
        
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Only position and address vary; caption and width 100 are fixed.
        /// </summary>
        public ERPMRPIncBy(int position, string address)
        {
            colData = new TransColumnPropertiesData() { ColumnName = ERPTransCols.MRPIncBy.ToString(), DataType = FDataTypes.Numeric.ToString(), Position = position, Address = address, Caption = "MRP Inc By", Width = 100 };
            
        }
    }
    /// <summary>
    /// Numeric counterpart of ERPMRPIncBy, built from the MRPDecBy member and otherwise set up the
    /// same way.
    /// </summary>
    public struct ERPMRPDecBy
    {
        
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Same fixed width of 100 as the increment column, so the two sit at equal size.
        /// </summary>
        public ERPMRPDecBy(int position, string address)
        {
            colData = new TransColumnPropertiesData() { ColumnName = ERPTransCols.MRPDecBy.ToString(), DataType = FDataTypes.Numeric.ToString(), Position = position, Address = address, Caption = "MRP Dec By", Width = 100 };
            
        }
    }
   
    /// <summary>
    /// Master-type column whose lookup group is chosen by MstTypeGroup.Id. Only the Id is set here,
    /// while ERPColour also sets Name.
    /// </summary>
    public struct ERPBaseSize
    {
        
        public TransColumnPropertiesData colData;
        public ERPBaseSize(int position, string address)
        {
            // Convert.ToInt64 on an enum value yields that member's underlying integer, so the Id
            // follows the numeric value of MstTypeGroups.SizeRange. Renumbering that enum changes
            // which group is used.
            colData =new TransColumnPropertiesData()
            {ColumnName= ERPTransCols.BaseSize.ToString(),
            DataType= FDataTypes.MstType.ToString(),Caption="Base Size",
            MstTypeGroup=new MstType() {Id=Convert.ToInt64(MstTypeGroups.SizeRange) },Position=position,Address=address, Width=100};
        }
    }
    /// <summary>
    /// The column name comes from FCols.FIRetailSalesPrice, not from ERPTransCols, so it shares its
    /// name with whatever else uses that FCols member.
    /// </summary>
    public struct ERPRSP
    {
        
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Three-argument form: DataType is Currency and width is fixed at 120.
        /// </summary>
        public ERPRSP(int position, string address, bool isreadonly)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.FIRetailSalesPrice.ToString(),
                DataType = FDataTypes.Currency.ToString(),
                Position = position,
                Address = address,
                Caption = "RSP",
                Width = 120,
                IsReadOnly = isreadonly
            }; 
            
        }
        /// <summary>
        /// Width overload. Besides taking the width, it sets DataType to Numeric instead of
        /// Currency, so the two constructors give the same column name with different editor types.
        /// Keep that in mind before swapping one call for the other.
        /// </summary>
        public ERPRSP(int position, string address, bool isreadonly, double width)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.FIRetailSalesPrice.ToString(),
                DataType = FDataTypes.Numeric.ToString(),
                Position = position,
                Address = address,
                Caption = "RSP",
                Width = width,
                IsReadOnly = isreadonly
            };

        }
    }
    /// <summary>
    /// Numeric column with two constructors that differ only in width: 120 fixed, or
    /// caller-supplied.
    /// </summary>
    public struct ERPRSPDiscRate
    {       
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Fixed-width form. Everything except Width matches the overload below, so a change to one
        /// usually has to be copied to the other.
        /// </summary>
        public ERPRSPDiscRate(int position, string address, bool isreadonly)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = ERPTransCols.RSPDiscRate.ToString(),
                DataType = FDataTypes.Numeric.ToString(),
                Position = position,
                Address = address,
                Caption = "RSP Disc Rate",
                Width = 120,
                IsReadOnly = isreadonly
            };

        }
        /// <summary>
        /// Passes the caller's double straight into Width with no range check. A zero or negative
        /// value goes into colData unchanged.
        /// </summary>
        public ERPRSPDiscRate(int position, string address, bool isreadonly, double width)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = ERPTransCols.RSPDiscRate.ToString(),
                DataType = FDataTypes.Numeric.ToString(),
                Position = position,
                Address = address,
                Caption = "RSP Disc Rate",
                Width = width,
                IsReadOnly = isreadonly
            };

        }
    }
    /// <summary>
    /// Numeric column with a fixed width of 100 and a caller-chosen read-only flag. Unlike
    /// ERPRSPDiscRate it has no width overload.
    /// </summary>
    public struct ERPRSPDisc
    {
        
        public TransColumnPropertiesData colData;
        /// <summary>
        /// The name comes from ERPTransCols.RSPDisc and the caption is fixed as "RSP Disc".
        /// </summary>
        public ERPRSPDisc(int position, string address, bool isreadonly)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = ERPTransCols.RSPDisc.ToString(),
                DataType = FDataTypes.Numeric.ToString(),
                Position = position,
                Address = address,
                Caption = "RSP Disc",
                Width = 100,
                IsReadOnly = isreadonly
            }; 
            
        }
    }
    /// <summary>
    /// The stored column name comes from ERPTransCols.RSPIncBy, not from a member matching this
    /// struct's own name. Code looking the column up must use the RSPIncBy text.
    /// </summary>
    public struct ERPSRateIncBy
    {
        
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Only position and address vary. The column has no read-only or hidden argument.
        /// </summary>
        public ERPSRateIncBy(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = ERPTransCols.RSPIncBy.ToString(),
                DataType = FDataTypes.Numeric.ToString(),
                Position = position,
                Address = address,
                Caption = "RSP Inc By",
                Width =100
            }; 
            
        }
    }
    /// <summary>
    /// Decrement partner of ERPSRateIncBy. It likewise takes its name from an RSP member, RSPDecBy.
    /// </summary>
    public struct ERPSRateDecBy
    {
        
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Fixed Numeric type, caption and width 100. Only position and address come from the
        /// caller.
        /// </summary>
        public ERPSRateDecBy(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = ERPTransCols.RSPDecBy.ToString(),
                DataType = FDataTypes.Numeric.ToString(),
                Position = position,
                Address = address,
                Caption = "RSP Dec By",
                Width = 100

            }; 
            
        }
    }
    /// <summary>
    /// Numeric column with a caller-chosen read-only flag and a fixed width of 100.
    /// </summary>
    public struct ERPRSPMargin
    {
        
        public TransColumnPropertiesData colData;
        /// <summary>
        /// The isReadonly argument maps directly to IsReadOnly. Nothing here derives it from other
        /// columns.
        /// </summary>
        public ERPRSPMargin(int position, string address,bool isReadonly)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = ERPTransCols.RSPMargin.ToString(),
                DataType = FDataTypes.Numeric.ToString(),
                Position = position,
                Address = address,
                Caption = "RSP Margin",
                Width=100,
                IsReadOnly=isReadonly
            };
            
        }
    }
    /// <summary>
    /// Always created hidden: IsHidden is hard-coded true, so the caller can control read-only but
    /// cannot make it visible through this constructor.
    /// </summary>
    public struct ERPRSPMarkup
    {
        
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Caption and width are set even though the column starts hidden, so they are in place if
        /// something later unhides it.
        /// </summary>
        public ERPRSPMarkup(int position, string address, bool isReadonly)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = ERPTransCols.RSPMarkup.ToString(),
                DataType = FDataTypes.Numeric.ToString(),
                Position = position,
                Address = address,
                Caption = "RSP Markup",
                IsHidden=true,
                Width=100,
                IsReadOnly=isReadonly
            };

        }
    }
    /// <summary>
    /// Numeric column with a fixed 120 width or a caller-chosen width. Both forms give the same
    /// name, type and caption.
    /// </summary>
    public struct ERPTokenRate
    {
        
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Default form with width 120. It matches the fixed width used by the other 120-wide rate
        /// columns.
        /// </summary>
        public ERPTokenRate(int position, string address, bool isReadonly)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = ERPTransCols.TokenRate.ToString(),
                DataType = FDataTypes.Numeric.ToString(),
                Position = position,
                Address = address,
                Caption = "Token Rate",
                Width=120,
                IsReadOnly=isReadonly
            };
            
        }
        /// <summary>
        /// Width overload. Unlike ERPRSP, the data type stays Numeric here, so only the width
        /// differs between the two constructors.
        /// </summary>
        public ERPTokenRate(int position, string address, bool isReadonly, double width)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = ERPTransCols.TokenRate.ToString(),
                DataType = FDataTypes.Numeric.ToString(),
                Position = position,
                Address = address,
                Caption = "Token Rate",
                Width=width,
                IsReadOnly=isReadonly
            };   

        }
    }
    /// <summary>
    /// Currency column. Both constructors keep DataType as Currency and differ only in width.
    /// </summary>
    public struct ERPTokenAmt
    {
        
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Fixed width of 120. The isReadOnly argument is copied to IsReadOnly.
        /// </summary>
        public ERPTokenAmt(int position, string address,bool isReadOnly)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = ERPTransCols.TokenAmt.ToString(),
                DataType = FDataTypes.Currency.ToString(),
                Position = position,
                Address = address,
                Caption = "Token Amt",
                Width=120,
                IsReadOnly=isReadOnly
            };   
           
        }
        /// <summary>
        /// The caller-supplied width replaces 120. All other properties match the three-argument
        /// form.
        /// </summary>
        public ERPTokenAmt(int position, string address, bool isReadOnly,double width)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = ERPTransCols.TokenAmt.ToString(),
                DataType = FDataTypes.Currency.ToString(),
                Position = position,
                Address = address,
                Caption = "Token Amt",
                Width=width,
                IsReadOnly=isReadOnly
            };

        }
    }
    /// <summary>
    /// Numeric column with a fixed width of 120 and a caller-chosen read-only flag.
    /// </summary>
    public struct ERPWSP
    {
        
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Name, type, position, address and caption are all set on one line. Only position,
        /// address and isReadonly vary per call.
        /// </summary>
        public ERPWSP(int position, string address,bool isReadonly)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = ERPTransCols.WSP.ToString(),
                DataType = FDataTypes.Numeric.ToString(),Position=position,Address=address,Caption="WSP",
                Width=120,
                IsReadOnly=isReadonly
            };
            
        }
    }
    /// <summary>
    /// Numeric column sized at 100 with no read-only or hidden control, built like ERPMRPIncBy but
    /// from the WSPIncBy member.
    /// </summary>
    public struct ERPWSPIncBy
    {
        
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Caption "WSP Inc By" and width 100 are fixed.
        /// </summary>
        public ERPWSPIncBy(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = ERPTransCols.WSPIncBy.ToString(),
                DataType = FDataTypes.Numeric.ToString(),
                Position = position,
                Address = address,
                Caption = "WSP Inc By",
                Width = 100
            };
            
        }
    }
    /// <summary>
    /// Decrement counterpart of ERPWSPIncBy with identical sizing, built from the WSPDecBy member.
    /// </summary>
    public struct ERPWSPDecBy
    {
        
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Only position and address are caller-supplied.
        /// </summary>
        public ERPWSPDecBy(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = ERPTransCols.WSPDecBy.ToString(),
                DataType = FDataTypes.Numeric.ToString(),
                Position = position,
                Address = address,
                Caption = "WSP Dec By",
                Width = 100
            }; 
            
        }
    }
    /// <summary>
    /// Numeric margin column with width 100 and a caller-chosen read-only flag, the same shape as
    /// ERPRSPMargin.
    /// </summary>
    public struct ERPWSPMargin
    {
        
        public TransColumnPropertiesData colData;
        /// <summary>
        /// The isReadonly argument maps straight to IsReadOnly.
        /// </summary>
        public ERPWSPMargin(int position, string address,bool isReadonly)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = ERPTransCols.WSPMargin.ToString(),
                DataType = FDataTypes.Numeric.ToString(),
                Position = position,
                Address = address,
                Caption = "WSP Margin",
                Width=100,
                IsReadOnly=isReadonly
            }; 
            
        }
    }
    /// <summary>
    /// MasterTools column whose MstTypeGroup carries both the numeric Id and the Name text of
    /// MstTypeGroups.Color, unlike the MstType columns that set only the Id.
    /// </summary>
    public struct ERPColour
    {
        
        public TransColumnPropertiesData colData;
        public ERPColour(int position, string address)
        {
            // The column name comes from FCols.Colour while the group member is spelled Color. The
            // caption follows the group member's spelling.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.Colour.ToString(), DataType = FDataTypes.MasterTools.ToString(),
                MstTypeGroup = new MstType() { Id=Convert.ToInt64(MstTypeGroups.Color),Name=MstTypeGroups.Color.ToString() }, 
                Caption = "Color", Position = position, Address = address, Width = 100
            }; 
            
        }
    }
    /// <summary>
    /// Required Calculator column: IsRequired is hard-coded true, so every caller gets a mandatory
    /// column.
    /// </summary>
    public struct ERPTotalQty
    {
        
        public TransColumnPropertiesData colData;
        /// <summary>
        /// The name comes from the BCTotalQty member, so lookups must use that text rather than the
        /// caption "Total Qty".
        /// </summary>
        public ERPTotalQty(int position, string address)
        {
            colData = new TransColumnPropertiesData() {
                ColumnName = ERPTransCols.BCTotalQty.ToString(),
                DataType = FDataTypes.Calculator.ToString(), Position = position, Address = address,
                Caption = "Total Qty", Width = 100,IsRequired=true
            }; 
        }
    }
    /// <summary>
    /// Required Calculator column paired with ERPTotalQty, with the same type, width and required
    /// flag.
    /// </summary>
    public struct ERPQtyToFill
    {
        
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Name from BCQtyToFill and caption "Qty To Fill". Only position and address vary.
        /// </summary>
        public ERPQtyToFill(int position, string address)
        {
            colData = new TransColumnPropertiesData() {
                ColumnName = ERPTransCols.BCQtyToFill.ToString(),
                DataType = FDataTypes.Calculator.ToString(), Position = position, Address = address, Width = 100,
                Caption = "Qty To Fill", IsRequired=true 
            }; 
        }
    }
    /// <summary>
    /// Button column. It and the four other Calculate structs below all use the caption
    /// "Calculate", so only ColumnName tells the buttons apart.
    /// </summary>
    public struct ERPMRPCalculate
    {
        
        public TransColumnPropertiesData colData;
        /// <summary>
        /// The name comes from MRPCalculate, and a click handler matching on name must use that
        /// text.
        /// </summary>
        public ERPMRPCalculate(int position,string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = ERPTransCols.MRPCalculate.ToString(),
                DataType = FDataTypes.Button.ToString(),
                Position = position,
                Address = address,
                Caption = "Calculate",
                Width=100
            }; 
            
        }
    }
    /// <summary>
    /// Calculate button distinguished by the PRateCalculate member name.
    /// </summary>
    public struct ERPPRateCalculate
    {
        
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Width 100 sits after the caption inside the same initializer. Only position and address
        /// come from the caller.
        /// </summary>
        public ERPPRateCalculate(int position, string address)
        {
            colData = new TransColumnPropertiesData() {
                ColumnName = ERPTransCols.PRateCalculate.ToString(),
                DataType = FDataTypes.Button.ToString(), Position = position, Address = address,
                Caption = "Calculate" 
            ,Width=100};

        }
    }
    /// <summary>
    /// Calculate button distinguished by the TokenCalculate member name.
    /// </summary>
    public struct ERPTokenCalculate
    {
        
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Same fixed caption and width as the other Calculate buttons.
        /// </summary>
        public ERPTokenCalculate(int position, string address)
        {
            colData = new TransColumnPropertiesData() {
                ColumnName = ERPTransCols.TokenCalculate.ToString(),
                DataType = FDataTypes.Button.ToString(), Position = position, Address = address,
                Caption = "Calculate"
            ,Width=100}; 
        }
    }
    /// <summary>
    /// Button whose name comes from RSPCalculate, not from a member matching this struct's SRate
    /// name. Handlers must match the RSPCalculate text.
    /// </summary>
    public struct ERPSRateCalculate
    {
        
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Only position and address vary.
        /// </summary>
        public ERPSRateCalculate(int position, string address)
        {
            colData = new TransColumnPropertiesData() {
                ColumnName = ERPTransCols.RSPCalculate.ToString(),
                DataType = FDataTypes.Button.ToString(), Position = position, Address = address,
                Caption = "Calculate"
            ,Width=100}; 
        }
    }
    /// <summary>
    /// Calculate button distinguished by the WSPCalculate member name.
    /// </summary>
    public struct ERPWSPCalculate
    {
        
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Fixed caption "Calculate" and width 100, like the other buttons.
        /// </summary>
        public ERPWSPCalculate(int position, string address)
        {
            colData = new TransColumnPropertiesData() {
                ColumnName = ERPTransCols.WSPCalculate.ToString(),
                DataType = FDataTypes.Button.ToString(), Position = position, Address = address,
                Caption = "Calculate"
            ,Width=100}; 
        }
    }
    /// <summary>
    /// Hidden MstType column whose group Id comes from FMstTypeId.YesNo, a different enum from the
    /// MstTypeGroups used by the other MstType columns.
    /// </summary>
    public struct ERPRoundoffBarcodeRates
    {
        
        public TransColumnPropertiesData colData;
        /// <summary>
        /// IsHidden is hard-coded true, and the caller sets only position and address.
        /// </summary>
        public ERPRoundoffBarcodeRates(int position,string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = ERPTransCols.RoundoffBarcodeRates.ToString(),
                Caption = "Roundoff BC Rates",
                DataType = FDataTypes.MstType.ToString(),
                MstTypeGroup = new MstType() { Id=Convert.ToInt64(FMstTypeId.YesNo) },
                IsHidden = true,Width=100,Position=position,Address=address
            }; 
            

           
        }
    }
    /// <summary>
    /// Hidden Boolean column with a fixed width of 120 that carries a flag value instead of showing
    /// it.
    /// </summary>
    public struct ERPCopyMRPToRSP
    {
        
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Name from CopyMRPToRSP and caption "Copy MRP To RSP". The column is always hidden.
        /// </summary>
        public ERPCopyMRPToRSP(int position,string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = ERPTransCols.CopyMRPToRSP.ToString(),
                Caption = "Copy MRP To RSP",
                DataType = FDataTypes.Boolean.ToString(),
                IsHidden = true,Width=120,Position=position,Address=address
            };  
            
        }
    }
    /// <summary>
    /// Hidden Boolean column. Its ColumnName comes from ERPTransCols.CopyLastRow, not from a member
    /// named after this struct.
    /// </summary>
    public struct ERPCopyBodyLastRow
    {
        
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Same fixed hidden flag and width 120 as ERPCopyMRPToRSP.
        /// </summary>
        public ERPCopyBodyLastRow(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = ERPTransCols.CopyLastRow.ToString(),
                Caption = "Copy Last Row",
                DataType = FDataTypes.Boolean.ToString(),
                IsHidden = true,Width=120,Position=position,Address=address
            };  
            
        }
    }
    /// <summary>
    /// MasterTools column whose group comes from MstTypeGroups.Product, with both Id and Name set.
    /// It sets no Width, so the TransColumnPropertiesData default applies.
    /// </summary>
    public struct ERPSPProductId
    {
        
        public TransColumnPropertiesData colData;
        /// <summary>
        /// The column name comes from FCols.ProductId.
        /// </summary>
        public ERPSPProductId(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.ProductId.ToString(),
                DataType = FDataTypes.MasterTools.ToString(),
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeGroups.Product),Name=MstTypeGroups.Product.ToString() },
                Caption = "Product",
                Position = position,
                Address = address
            };
            
            
        }
    }
    /// <summary>
    /// MstType column for the SectionRack group, bound to the RackId column of the FProducts table
    /// through TableName and TableColumnName.
    /// </summary>
    public struct FIRack
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Both the read-only and hidden flags are caller-supplied, and width is fixed at 120.
        /// </summary>
        public FIRack(int position, string address, bool isReadOnly,bool isHidden)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = ERPTransCols.RackId.ToString(),
                DataType = FDataTypes.MstType.ToString(),
                Caption = "Rack",
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeGroups.SectionRack) },
                Position = position,
                Address = address,
                Width = 120,
                IsReadOnly=isReadOnly,
                IsHidden = isHidden,
                TableName=FTables.FProducts.ToString(),
                TableColumnName=ERPTableColumns.RackId.ToString()
            };
            
        }
    }
    /// <summary>
    /// Like FIRack, but it uses the Combo data type. IsReadOnly still comes from the isReadOnly
    /// argument, so the type name alone does not make the column read-only.
    /// </summary>
    public struct FIRackReadOnly
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Ref overload: position++ passes the current value to the chained constructor and then
        /// advances the caller's variable. For example, with position 5 the column gets 5 and the
        /// caller's variable becomes 6, ready for the next column.
        /// </summary>
        public FIRackReadOnly(ref int position, string address, bool isReadOnly, bool isHidden) : this(position++, address, isReadOnly, isHidden)
        {
        }

        /// <summary>
        /// The plain constructor that the ref overload chains to. It sets the same FProducts/RackId
        /// binding as FIRack.
        /// </summary>
        public FIRackReadOnly(int position, string address, bool isReadOnly, bool isHidden)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = ERPTransCols.RackId.ToString(),
                DataType = FDataTypes.Combo.ToString(),
                Caption = "Rack",
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeGroups.SectionRack) },
                Position = position,
                Address = address,
                Width = 120,
                IsReadOnly = isReadOnly,
                IsHidden = isHidden,
                TableName = FTables.FProducts.ToString(),
                TableColumnName = ERPTableColumns.RackId.ToString()
            };

        }
    }
    /// <summary>
    /// Display-only rack column. It uses the TextBlock type, has IsReadOnly hard-coded true, and
    /// sets no TableName or TableColumnName, unlike the other rack columns.
    /// </summary>
    public struct WOPRack
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Only position and address are caller-supplied. The SectionRack group Id is still set.
        /// </summary>
        public WOPRack(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = ERPTransCols.RackId.ToString(),
                DataType = FDataTypes.TextBlock.ToString(),
                Caption = "Rack",
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeGroups.SectionRack) },
                Position = position,
                Address = address,
                Width = 120,
                IsReadOnly = true
            };
        }
    }
    /// <summary>
    /// Combo column for the FromRackId member, bound to FromRackId in the
    /// FI_Trans_ERP_StockTransfers table.
    /// </summary>
    public struct FIFromRack
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// The optional flags default to false, so a two-argument call gives an editable, visible
        /// column.
        /// </summary>
        public FIFromRack(int position, string address, bool isReadOnly = false, bool isHidden = false)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = ERPTransCols.FromRackId.ToString(),
                DataType = FDataTypes.Combo.ToString(),
                Caption = "From Rack",
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeGroups.SectionRack) },
                Position = position,
                Address = address,
                Width = 120,
                IsReadOnly = isReadOnly,
                IsHidden = isHidden,
                TableName = ERPTables.FI_Trans_ERP_StockTransfers.ToString(),
                TableColumnName = ERPTableColumns.FromRackId.ToString()
            };
            
        } 
    }
    /// <summary>
    /// MstType column whose ColumnName comes from HRackId while its binding targets the RackId
    /// column of the StockProductionHeader table. The grid name and the stored column name
    /// therefore differ.
    /// </summary>
    public struct FIHRack
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// No width, read-only or hidden values are set, so those keep the
        /// TransColumnPropertiesData defaults.
        /// </summary>
        public FIHRack(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = ERPTransCols.HRackId.ToString(),
                DataType = FDataTypes.MstType.ToString(),
                Caption = "Rack",
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeGroups.SectionRack) },
                Position = position,
                Address = address,
                TableName=ERPTables.StockProductionHeader.ToString(),
                TableColumnName=ERPTableColumns.RackId.ToString()
            };

        }
    }
    /// <summary>
    /// MasterTools column for the Brand group, with both Id and Name set and no Width.
    /// </summary>
    public struct ERPSPBrandId
    {
       
        public TransColumnPropertiesData colData;
        /// <summary>
        /// The column name comes from FCols.BrandId.
        /// </summary>
        public ERPSPBrandId(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.BrandId.ToString(),
                DataType = FDataTypes.MasterTools.ToString(),
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeGroups.Brand),Name=MstTypeGroups.Brand.ToString() },
                Caption = "Brand",
                Position = position,
                Address = address
            };
            
           
        }
    }
    /// <summary>
    /// MasterTools column for the Category group, set up the same way as the Brand and Product
    /// columns.
    /// </summary>
    public struct ERPSPCategoryId
    {
        
        public TransColumnPropertiesData colData;
        /// <summary>
        /// The column name comes from FCols.CategoryId, and Name carries the enum member's text.
        /// </summary>
        public ERPSPCategoryId(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.CategoryId.ToString(),
                DataType = FDataTypes.MasterTools.ToString(),
                MstTypeGroup = new MstType() {Id=Convert.ToInt64(MstTypeGroups.Category),Name=MstTypeGroups.Category.ToString() },
                Caption = "Category",
                Position = position,
                Address = address
            };
            
        }
    }
    /// <summary>
    /// Date-typed column with no width or flags set.
    /// </summary>
    public struct ERPSPPlanningDate
    {
        
        public TransColumnPropertiesData colData;
        /// <summary>
        /// The name comes from the PlanningDate member and the caption "Planning Date" is fixed.
        /// </summary>
        public ERPSPPlanningDate(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = ERPTransCols.PlanningDate.ToString(),
                DataType = FDataTypes.Date.ToString(),
                Position=position,Address=address,
                Caption="Planning Date"
            };
            
        }
    }
    /// <summary>
    /// Required TextBox column: IsRequired is hard-coded true.
    /// </summary>
    public struct ERPSPPlanningName
    {
       
        public TransColumnPropertiesData colData;
        /// <summary>
        /// The name comes from the PlanningName member. No width is set.
        /// </summary>
        public ERPSPPlanningName(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = ERPTransCols.PlanningName.ToString(),
                DataType = FDataTypes.TextBox.ToString(),
                Position = position, Address = address,
                IsRequired=true,Caption="Planning Name"
            };
           
        }
    }
    /// <summary>
    /// Editable Calculator column stored in the Qty column of FProducts. EditCatogery is set to the
    /// Enterable member's text.
    /// </summary>
    public struct ERPPhysicalQty
    {
        
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Its ColumnName text is one of the two operands named in ERPDiffQty's formula, so
        /// renaming FCols.PhysicalQty breaks that link.
        /// </summary>
        public ERPPhysicalQty(int position,string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.PhysicalQty.ToString(), DataType = FDataTypes.Calculator.ToString(),
                TableName = FTables.FProducts.ToString(), TableColumnName = FTableColumns.Qty.ToString(),
                Position = position, Address = address, Caption = "Physical Qty", Width = 100,
                EditCatogery=EditCatogery.Enterable.ToString()
            }; 
        }
    }
    /// <summary>
    /// Read-only Calculator column bound to FI_Trans_StockAudit. Its TableColumnName comes from
    /// ERPTransCols.SystemQty, not from a table-columns enum.
    /// </summary>
    public struct ERPSystemQty
    {
        
        public TransColumnPropertiesData colData;
        /// <summary>
        /// This column's name is the second operand in ERPDiffQty's formula.
        /// </summary>
        public ERPSystemQty(int position,string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = ERPTransCols.SystemQty.ToString(), DataType = FDataTypes.Calculator.ToString(),
                TableName = FTables.FI_Trans_StockAudit.ToString(), TableColumnName = ERPTransCols.SystemQty.ToString(),
                Position = position, Address = address, Caption = "System Qty",
                Width = 100,IsReadOnly=true
            }; 
        }
    }
    /// <summary>
    /// Read-only Calculator column whose FormulaNew text names the PhysicalQty and SystemQty
    /// columns. For example, a physical 12 and a system 10 read as 12 - 10 = 2, and a physical 8
    /// gives -2.
    /// </summary>
    public struct ERPDiffQty
    {
        
        public TransColumnPropertiesData colData;
        /// <summary>
        /// The formula refers to the other columns by name as plain text. Those names must stay
        /// equal to the enum member texts used by ERPPhysicalQty and ERPSystemQty.
        /// </summary>
        public ERPDiffQty(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = ERPTransCols.DiffQty.ToString(), DataType = FDataTypes.Calculator.ToString(),
                Position = position, Address = address, Caption = "Diff Qty",
                Width = 100, FormulaNew = "PhysicalQty-SystemQty",IsReadOnly=true,
                TableName=FTables.FI_Trans_StockAudit.ToString(),TableColumnName=FTableColumns.DiffQty.ToString()
            }; 
        }
    }
    /// <summary>
    /// Read-only Calculator column bound to the DiffAdd column of FI_Trans_ERP_Stocks.
    /// </summary>
    public struct ERPDiffAdd
    {
        
        public TransColumnPropertiesData colData;
        /// <summary>
        /// No formula is set here, unlike ERPDiffQty. Only position and address vary.
        /// </summary>
        public ERPDiffAdd(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = ERPTransCols.DiffAdd.ToString(),
                DataType = FDataTypes.Calculator.ToString(), Position = position, Address = address,
                Caption = "Diff Add", Width = 100,IsReadOnly=true,
                TableName=FTables.FI_Trans_ERP_Stocks.ToString(),
                TableColumnName=FTableColumns.DiffAdd.ToString()
            }; 
        }
    }
    /// <summary>
    /// Read-only Calculator column bound to the DiffLess column of FI_Trans_ERP_Stocks, the
    /// counterpart of ERPDiffAdd.
    /// </summary>
    public struct ERPDiffLess
    {
        
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Width 100 and the read-only flag are fixed.
        /// </summary>
        public ERPDiffLess(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = ERPTransCols.DiffLess.ToString(),
                DataType = FDataTypes.Calculator.ToString(), Position = position, Address = address,
                Caption = "Diff Less", Width = 100,IsReadOnly=true,
                TableName=FTables.FI_Trans_ERP_Stocks.ToString(),
                TableColumnName=FTableColumns.DiffLess.ToString()
            };
            
            
        }
    }
    /// <summary>
    /// Required MstType column stored in the ExtraChargeExtCtrl1 column of
    /// FI_Trans_Master_Transactions. Unlike the other MstType columns, it sets no MstTypeGroup.
    /// </summary>
    public struct ERPPlaningData
    {
        
        public TransColumnPropertiesData colData;
        /// <summary>
        /// The caption "PlaningData" keeps the enum member's spelling with no space.
        /// </summary>
        public ERPPlaningData(int position,string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = ERPTransCols.PlaningData.ToString(),Caption="PlaningData",
                DataType = FDataTypes.MstType.ToString(),
                TableName = FTables.FI_Trans_Master_Transactions.ToString(),
                TableColumnName = FTableColumns.ExtraChargeExtCtrl1.ToString(),
                IsRequired=true,
                Position=position,Address=address
            }; 
        }
    }
    /// <summary>
    /// Button column whose ColumnName is the literal "GetData", not an enum member's text. Code
    /// that matches this button must use that exact string.
    /// </summary>
    public struct ERPGetPlanningDataData
    {
        
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Caption "Get Data" and width 100 are fixed.
        /// </summary>
        public ERPGetPlanningDataData(int position, string address)
        {
            colData = new TransColumnPropertiesData() { ColumnName = "GetData", DataType=FDataTypes.Button.ToString(),
                Caption="Get Data",Position=position,Address=address,Width=100};
        }
    }
    /// <summary>
    /// Read-only TextBox column, 150 wide, bound to the AdjustedEntry column of
    /// FI_Trans_ERP_Stocks.
    /// </summary>
    public struct ERPSAEBarcodes
    {
        
        public TransColumnPropertiesData colData;
        /// <summary>
        /// It has no caption, and its name comes from FCols.SAEBarcodes.
        /// </summary>
        public ERPSAEBarcodes(int position, string address)
        {
            colData = new TransColumnPropertiesData() {
                ColumnName = FCols.SAEBarcodes.ToString(), DataType = FDataTypes.TextBox.ToString(),
                TableName=FTables.FI_Trans_ERP_Stocks.ToString(),TableColumnName=FTableColumns.AdjustedEntry.ToString(),
                Position = position,
                Address = address,
                Width = 150,
                IsReadOnly = true
            }; 
        }
    }
    /// <summary>
    /// Hidden Boolean column bound to the RF column of FI_Trans_ERP_SalesHeader, with the tooltip
    /// "Refund" and EditCatogery set to the ReadOnly member's text.
    /// </summary>
    public struct ERPRF
    {
        
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Foreground holds the text WPF's Color.ToString produces for DarkRed, a hex ARGB string,
        /// and FontWeight holds the plain text "Bold". Both are stored as strings, not as brush or
        /// weight objects.
        /// </summary>
        public ERPRF(int position, string address)
        {
            colData = new TransColumnPropertiesData() { ColumnName = ERPTransCols.RF.ToString(),DataType=FDataTypes.Boolean.ToString(),
                TableName=ERPTables.FI_Trans_ERP_SalesHeader.ToString(),TableColumnName=ERPTableColumns.RF.ToString(),
                Position = position, Address = address, IsHidden = true, ToolTip = "Refund",
                EditCatogery=EditCatogery.ReadOnly.ToString(),Foreground=System.Windows.Media.Colors.DarkRed.ToString(), FontWeight="Bold"

            }; 
        }
    }

    /// <summary>
    /// Hidden Boolean column with no caption. The tooltip text is its only description.
    /// </summary>
    public struct ERPFocusOnQtyForStatic
    {
        
        public TransColumnPropertiesData colData;
        /// <summary>
        /// The name comes from the FOQFSP member. Only position and address vary.
        /// </summary>
        public ERPFocusOnQtyForStatic(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = ERPTransCols.FOQFSP.ToString(),
                DataType = FDataTypes.Boolean.ToString(),
                Position = position,
                Address = address,
                IsHidden = true,
                ToolTip = "Focus On Qty For Static Barcode Products"

            };
            
        }
    }
    /// <summary>
    /// Hidden Boolean flag column. It has the same ref-position overload as FIRackReadOnly, and its
    /// foreground comes from DarkGreen.
    /// </summary>
    public struct ERPDoNotAppendQty
    {
        
        public TransColumnPropertiesData colData;
        /// <summary>
        /// position++ hands the current value to the chained constructor and then advances the
        /// caller's variable. For example, a counter at 3 places this column at 3 and leaves the
        /// counter at 4.
        /// </summary>
        public ERPDoNotAppendQty(ref int position, string address) : this(position++, address)
        {
        }

        /// <summary>
        /// The name comes from the DNAQWS member, and the tooltip spells out the flag's meaning.
        /// </summary>
        public ERPDoNotAppendQty(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = ERPTransCols.DNAQWS.ToString(),
                DataType = FDataTypes.Boolean.ToString(),
                Position = position,
                Address = address,
                IsHidden = true,
                ToolTip = "DoNot Append Qty While Scanning",
                Foreground=System.Windows.Media.Colors.DarkGreen.ToString(),
                FontWeight="Bold"
            }; 
            
        }
    }
    /// <summary>
    /// Hidden Boolean column bound to the IneligibleITC column of FI_Trans_FIneligibleITC.
    /// </summary>
    public struct ERPIneligibleITC
    {
        
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Only position and address vary. The hidden flag and tooltip are fixed.
        /// </summary>
        public ERPIneligibleITC(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = ERPTransCols.IneligibleITC.ToString(),
                DataType =FDataTypes.Boolean.ToString(),
                 TableName= ERPTables.FI_Trans_FIneligibleITC.ToString(),
                 TableColumnName= ERPTableColumns.IneligibleITC.ToString(),
                Position = position,
                Address = address,
                IsHidden = true,
                ToolTip = "Ineligible ITC"
            }; 
        }
    }

    /// <summary>
    /// Hidden button column named after FCols.StockHSNDetailId. Its OtherTabId is the integer value
    /// of FOtherTabs.HSNTaxSummary.
    /// </summary>
    public struct ERPERPHSNTaxSummary
    {
        
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Convert.ToInt32 on the enum returns its underlying value, and it would throw if that
        /// value did not fit in an int. Background stores the hex text of LightSeaGreen as a
        /// string.
        /// </summary>
        public ERPERPHSNTaxSummary(int position, string address)
        {
            colData = new TransColumnPropertiesData() { ColumnName =FCols.StockHSNDetailId.ToString() , 
                DataType = FDataTypes.Button.ToString(), OtherTabId = Convert.ToInt32(FOtherTabs.HSNTaxSummary),
                Position = position, Address = address, Caption = "HSN Tax Summary", IsHidden = true,
                Background = System.Windows.Media.Colors.LightSeaGreen.ToString()
                
            }; 
        }
    }
}
