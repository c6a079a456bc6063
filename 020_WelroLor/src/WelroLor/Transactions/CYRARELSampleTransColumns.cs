/*
 * Defines one small struct per grid column of a transaction screen, each holding a single public
 * colData field of type TransColumnPropertiesData. Each constructor builds that object in one
 * initializer: the caller supplies the position and address, and the struct fixes the column name
 * key, data type, caption and usually the width. Some constructors also take read-only, hidden or
 * width arguments, while others fix those values. No struct reads or depends on another, so they
 * can be built in any order. Several structs share a caption or a ColumnName key, so only the key,
 * not the caption, tells two columns apart.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using System;

namespace WelroLor.Transactions
{
    /// <summary>
    /// body general columns
    /// </summary>
    public struct RGFPCost
    {
        /// <summary>
        /// This field is the only state the struct holds. default(RGFPCost) skips the constructor,
        /// so colData then holds the type's default value rather than a built column.
        /// </summary>
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Both flags are optional. new RGFPCost(3, "a") gives IsReadOnly false and IsHidden false.
        /// The fourth argument is the value written to IsHidden, so passing true hides the column.
        /// </summary>
        public RGFPCost(int position, string address, bool isReadonly = false, bool isEnable = false)
        {
            // DataType holds the name string of an FDataTypes member rather than the member
            // itself, here decimal15. Caption and width never change; only position, address and
            // the two flags vary between calls.
            colData = new TransColumnPropertiesData
            {
                ColumnName = CYRARELColNames.PCost.ToString(),
                DataType = FDataTypes.decimal15.ToString(),
                Position = position,
                Address = address,
                Caption = "P Cost",
                Width = 100,
                IsReadOnly = isReadonly,
                IsHidden = isEnable
            };
        }
    }
    /// <summary>
    /// Net RSP is always read-only and hidden, and no parameter can change that. It is typed
    /// decimal2, not the decimal15 used for P Cost.
    /// </summary>
    public struct CYRARELNetRSP
    {
        /// <summary>
        /// This field is replaced by a new TransColumnPropertiesData each time the constructor
        /// runs.
        /// </summary>
        public TransColumnPropertiesData colData;
        public CYRARELNetRSP(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = CYRARELColNames.NetRSP.ToString(),
                DataType = FDataTypes.decimal2.ToString(),
                Position = position,
                Address = address,
                Caption = "Net RSP",
                Width = 100,
                IsReadOnly = true,
                IsHidden = true
            };
        }
    }
    /// <summary>
    /// The three P discount columns (per quantity, rate and amount) share type decimal5, width 100
    /// and caller-chosen read-only and hidden flags. Only ColumnName and Caption differ between
    /// them.
    /// </summary>
    public struct RGFPDiscPerQty
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Both flags are required here, so every call must state read-only and hidden explicitly.
        /// There are no defaults to fall back on as there are for RGFPCost.
        /// </summary>
        public RGFPDiscPerQty(int position, string address, bool isReadonly, bool isHiden)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = CYRARELColNames.PDiscPerQty.ToString(),
                DataType = FDataTypes.decimal5.ToString(),
                Position = position,
                Address = address,
                Caption = "P Disc Per Qty",
                Width = 100,
                IsReadOnly = isReadonly,
                IsHidden = isHiden,
            };
        }
    }
    /// <summary>
    /// Same shape as RGFPDiscPerQty. The rate is keyed PDiscRate and also uses decimal5.
    /// </summary>
    public struct RGFPDiscRate
    {
        public TransColumnPropertiesData colData;
        public RGFPDiscRate(int position, string address, bool isReadonly, bool isHiden)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = CYRARELColNames.PDiscRate.ToString(),
                DataType = FDataTypes.decimal5.ToString(),
                Position = position,
                Address = address,
                Caption = "P Disc Rate",
                Width = 100,
                IsReadOnly = isReadonly,
                IsHidden = isHiden
            };
        }
    }
    /// <summary>
    /// This third member of the P discount group is keyed PDisc and has the same flags and width as
    /// the other two.
    /// </summary>
    public struct RGFPDisc
    {
        public TransColumnPropertiesData colData;
        public RGFPDisc(int position, string address, bool isReadonly, bool isHiden)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = CYRARELColNames.PDisc.ToString(),
                DataType = FDataTypes.decimal5.ToString(),
                Position = position,
                Address = address,
                Caption = "P Disc",
                Width = 100,
                IsReadOnly = isReadonly,
                IsHidden = isHiden
            };
        }
    }

    /// <summary>
    /// The MRP increment and decrement columns set neither IsReadOnly nor IsHidden, so both keep
    /// whatever defaults TransColumnPropertiesData gives them. The RSP, OSP and WSP Inc By and Dec
    /// By pairs further down do the same.
    /// </summary>
    public struct RGFMRPIncBy
    {
        public TransColumnPropertiesData colData;
        public RGFMRPIncBy(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = CYRARELColNames.MRPIncBy.ToString(),
                DataType = FDataTypes.decimal15.ToString(),
                Position = position,
                Address = address,
                Caption = "MRP Inc By",
                Width = 100
            };
        }
    }

    /// <summary>
    /// Mirrors RGFMRPIncBy apart from its MRPDecBy key and caption.
    /// </summary>
    public struct RGFMRPDecBy
    {
        public TransColumnPropertiesData colData;
        public RGFMRPDecBy(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = CYRARELColNames.MRPDecBy.ToString(),
                DataType = FDataTypes.decimal15.ToString(),
                Position = position,
                Address = address,
                Caption = "MRP Dec By",
                Width = 100
            };
        }
    }
    /// <summary>
    /// Base Size links an int32 column to a master group through MstTypeGroup. That group carries
    /// only an Id, with no Name, unlike the Color and Product dropdowns further down.
    /// </summary>
    public struct CYRARELBaseSize
    {
        public TransColumnPropertiesData colData;
        public CYRARELBaseSize(int position, string address)
        {
            // The group Id is the hash code of MstTypeGroups.BaseSize passed through
            // Convert.ToInt64. Widening an int to long cannot overflow, so the value keeps its
            // sign and size.
            colData = new TransColumnPropertiesData
            {
                ColumnName = CYRARELColNames.BaseSize.ToString(),
                DataType = FDataTypes.int32.ToString(),
                Caption = "Base Size",
                MstTypeGroup = new MstType
                {
                    Id = Convert.ToInt64(MstTypeGroups.BaseSize.GetHashCode())
                },
                Position = position,
                Address = address,
                Width = 100
            };
        }
    }


    /// <summary>
    /// RGFRSP has two constructors that differ in more than width. The first uses decimal2, width
    /// 120 and an IsHidden flag; the second uses decimal15, the caller's width and no hidden flag.
    /// </summary>
    public struct RGFRSP
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Overload choice depends on the fourth argument. new RGFRSP(1, a, true) and new RGFRSP(1,
        /// a, true, false) bind here, because a bool matches only this form. new RGFRSP(1, a, true,
        /// 90) binds the width form, because an int converts to double but not to bool.
        /// </summary>
        public RGFRSP(int position, string address, bool isreadonly = false, bool IsHidden = false)
        {
            // In an object initializer, the left-hand IsHidden names the property being set and
            // the right-hand one resolves to the constructor parameter. That is why the
            // capitalised parameter name still assigns the caller's value.
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.RSP.ToString(),
                DataType = FDataTypes.decimal2.ToString(),
                Position = position,
                Address = address,
                Caption = "RSP",
                Width = 120,
                IsHidden = IsHidden,
                IsReadOnly = isreadonly
            };
        }
        /// <summary>
        /// On this path IsHidden keeps the type's default, and Width takes the caller's double. The
        /// other constructors assign integer literals to Width, which convert implicitly.
        /// </summary>
        public RGFRSP(int position, string address, bool isreadonly, double width)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.RSP.ToString(),
                DataType = FDataTypes.decimal15.ToString(),
                Position = position,
                Address = address,
                Caption = "RSP",
                Width = width,
                IsReadOnly = isreadonly
            };
        }
    }

    /// <summary>
    /// The H offer quantity and amount columns reuse the captions of the plain OfferQty and
    /// OfferAmount columns below. Only the HOfferQty and HOfferAmount keys set them apart.
    /// </summary>
    public struct CYRARELOfferHQty
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Both flags are required. Width 80 is narrower than most columns here, and the offer
        /// quantity below uses the same width.
        /// </summary>
        public CYRARELOfferHQty(int position, string address, bool isreadonly, bool IsHidden)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = CYRARELColNames.HOfferQty.ToString(),
                DataType = FDataTypes.decimal5.ToString(),
                Position = position,
                Address = address,
                Caption = "Offer Qty",
                Width = 80,
                IsHidden = IsHidden,
                IsReadOnly = isreadonly
            };
        }
    }
    /// <summary>
    /// Typed decimal2 like the other amount columns, while the matching quantity uses decimal5.
    /// </summary>
    public struct CYRARELOfferHAmount
    {
        public TransColumnPropertiesData colData;
        public CYRARELOfferHAmount(int position, string address, bool isreadonly, bool IsHidden)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = CYRARELColNames.HOfferAmount.ToString(),
                DataType = FDataTypes.decimal2.ToString(),
                Position = position,
                Address = address,
                Caption = "Offer Amount",
                Width = 100,
                IsHidden = IsHidden,
                IsReadOnly = isreadonly
            };
        }
    }
    /// <summary>
    /// Same layout as CYRARELOfferHQty: decimal5, width 80, caller-chosen flags and the caption
    /// Offer Qty. It differs only in the OfferQty key.
    /// </summary>
    public struct CYRARELOfferQty
    {
        public TransColumnPropertiesData colData;
        public CYRARELOfferQty(int position, string address, bool isreadonly, bool IsHidden)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = CYRARELColNames.OfferQty.ToString(),
                DataType = FDataTypes.decimal5.ToString(),
                Position = position,
                Address = address,
                Caption = "Offer Qty",
                Width = 80,
                IsHidden = IsHidden,
                IsReadOnly = isreadonly
            };
        }
    }
    /// <summary>
    /// Same layout as CYRARELOfferHAmount apart from the OfferAmount key.
    /// </summary>
    public struct CYRARELOfferAmount
    {
        public TransColumnPropertiesData colData;
        public CYRARELOfferAmount(int position, string address, bool isreadonly, bool IsHidden)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = CYRARELColNames.OfferAmount.ToString(),
                DataType = FDataTypes.decimal2.ToString(),
                Position = position,
                Address = address,
                Caption = "Offer Amount",
                Width = 100,
                IsHidden = IsHidden,
                IsReadOnly = isreadonly
            };
        }
    }
    /// <summary>
    /// Shares the RSPDisc ColumnName with RGFRSPDisc further down but uses the caption Disc. Both
    /// build the same key, so anything that looks columns up by name cannot tell which struct
    /// produced it.
    /// </summary>
    public struct CYRARELOfferRSPDisc
    {
        public TransColumnPropertiesData colData;
        public CYRARELOfferRSPDisc(int position, string address, bool isreadonly, bool ishidden)
        {
            // EditCatogery stores the name string of EditCatogery.None, in the same way DataType
            // stores the FDataTypes member name.
            colData = new TransColumnPropertiesData
            {
                ColumnName = CYRARELColNames.RSPDisc.ToString(),
                DataType = FDataTypes.decimal15.ToString(),
                Position = position,
                Address = address,
                Caption = "Disc",
                Width = 120,
                IsReadOnly = isreadonly,
                IsHidden = ishidden,
                EditCatogery = EditCatogery.None.ToString()
            };
        }
    }
    /// <summary>
    /// Uses the same RSPDiscRate key as RGFRSPDiscRate. The bool-flag form captions it Disc Rate
    /// and sets IsHidden and EditCatogery. The width form captions it RSP Disc Rate and sets
    /// neither.
    /// </summary>
    public struct CYRARELOfferRSPDiscRate
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Binds when the fourth argument is a bool, for example new CYRARELOfferRSPDiscRate(4, a,
        /// false, true).
        /// </summary>
        public CYRARELOfferRSPDiscRate(int position, string address, bool isreadonly, bool ishidden)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = CYRARELColNames.RSPDiscRate.ToString(),
                DataType = FDataTypes.decimal15.ToString(),
                Position = position,
                Address = address,
                Caption = "Disc Rate",
                Width = 120,
                IsReadOnly = isreadonly,
                IsHidden = ishidden,
                EditCatogery = EditCatogery.None.ToString()
            };
        }
        /// <summary>
        /// Binds when the fourth argument is numeric, for example new CYRARELOfferRSPDiscRate(4, a,
        /// false, 110) gives width 110. IsHidden and EditCatogery stay at their defaults here.
        /// </summary>
        public CYRARELOfferRSPDiscRate(int position, string address, bool isreadonly, double width)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = CYRARELColNames.RSPDiscRate.ToString(),
                DataType = FDataTypes.decimal15.ToString(),
                Position = position,
                Address = address,
                Caption = "RSP Disc Rate",
                Width = width,
                IsReadOnly = isreadonly
            };
        }
    }
    /// <summary>
    /// A boolean column keyed Add. It sets no read-only or hidden flag, so both take the type's
    /// defaults.
    /// </summary>
    public struct CYRARELOfferAdd
    {
        public TransColumnPropertiesData colData;
        public CYRARELOfferAdd(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = CYRARELColNames.Add.ToString(),
                DataType = FDataTypes.boolean.ToString(),
                Position = position,
                Address = address,
                Caption = "Add",
                Width = 100
            };
        }
    }


    /// <summary>
    /// Both constructors caption the column RSP Disc Rate. Only this one sets EditCatogery None and
    /// a fixed width of 120.
    /// </summary>
    public struct RGFRSPDiscRate
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// isreadonly may be omitted, so new RGFRSPDiscRate(5, a) builds an editable column. Adding
        /// a numeric fourth argument selects the width constructor instead.
        /// </summary>
        public RGFRSPDiscRate(int position, string address, bool isreadonly = false)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = CYRARELColNames.RSPDiscRate.ToString(),
                DataType = FDataTypes.decimal15.ToString(),
                Position = position,
                Address = address,
                Caption = "RSP Disc Rate",
                Width = 120,
                IsReadOnly = isreadonly,
                EditCatogery = EditCatogery.None.ToString()
            };
        }
        public RGFRSPDiscRate(int position, string address, bool isreadonly, double width)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = CYRARELColNames.RSPDiscRate.ToString(),
                DataType = FDataTypes.decimal15.ToString(),
                Position = position,
                Address = address,
                Caption = "RSP Disc Rate",
                Width = width,
                IsReadOnly = isreadonly
            };
        }
    }
    /// <summary>
    /// Has one constructor with a required read-only flag. It builds the RSPDisc key that
    /// CYRARELOfferRSPDisc also uses, but with the caption RSP Disc.
    /// </summary>
    public struct RGFRSPDisc
    {
        public TransColumnPropertiesData colData;
        public RGFRSPDisc(int position, string address, bool isreadonly)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = CYRARELColNames.RSPDisc.ToString(),
                DataType = FDataTypes.decimal15.ToString(),
                Position = position,
                Address = address,
                Caption = "RSP Disc",
                Width = 120,
                IsReadOnly = isreadonly,
                EditCatogery = EditCatogery.None.ToString()
            };
        }
    }
    /// <summary>
    /// The barcode id column is always hidden whatever the caller passes, and only read-only can be
    /// configured. Its key comes from FCols, not CYRARELColNames, and its type is integer3.
    /// </summary>
    public struct CYRARELBarcodeId
    {
        public TransColumnPropertiesData colData;
        public CYRARELBarcodeId(int position, string address, bool isreadonly)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.BarcodeId.ToString(),
                DataType = FDataTypes.integer3.ToString(),
                Position = position,
                Address = address,
                Caption = "BarcodeId",
                Width = 120,
                IsHidden = true,
                IsReadOnly = isreadonly
            };
        }
    }
    /// <summary>
    /// Although the struct name says SRate, the column it builds is keyed RSPIncBy and captioned
    /// RSP Inc By. Like the other Inc By columns, it sets no flags.
    /// </summary>
    public struct RGFSRateIncBy
    {
        public TransColumnPropertiesData colData;
        public RGFSRateIncBy(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = CYRARELColNames.RSPIncBy.ToString(),
                DataType = FDataTypes.decimal15.ToString(),
                Position = position,
                Address = address,
                Caption = "RSP Inc By",
                Width = 100
            };
        }
    }

    /// <summary>
    /// Builds the RSPDecBy key with caption RSP Dec By, despite the SRate in the struct name.
    /// </summary>
    public struct RGFSRateDecBy
    {
        public TransColumnPropertiesData colData;
        public RGFSRateDecBy(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = CYRARELColNames.RSPDecBy.ToString(),
                DataType = FDataTypes.decimal15.ToString(),
                Position = position,
                Address = address,
                Caption = "RSP Dec By",
                Width = 100
            };
        }
    }

    /// <summary>
    /// RSP Margin uses decimal15, width 100, a caller-chosen read-only flag and EditCatogery None,
    /// the same pattern as the WSP and OSP margin columns.
    /// </summary>
    public struct RGFRSPMargin
    {
        public TransColumnPropertiesData colData;
        public RGFRSPMargin(int position, string address, bool isReadonly)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = CYRARELColNames.RSPMargin.ToString(),
                DataType = FDataTypes.decimal15.ToString(),
                Position = position,
                Address = address,
                Caption = "RSP Margin",
                Width = 100,
                IsReadOnly = isReadonly,
                EditCatogery = EditCatogery.None.ToString()
            };
        }
    }
    /// <summary>
    /// Same settings as RGFRSPMargin, except that IsHidden is fixed to true and no parameter can
    /// clear it.
    /// </summary>
    public struct RGFRSPMarkup
    {
        public TransColumnPropertiesData colData;
        public RGFRSPMarkup(int position, string address, bool isReadonly)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = CYRARELColNames.RSPMarkup.ToString(),
                DataType = FDataTypes.decimal15.ToString(),
                Position = position,
                Address = address,
                Caption = "RSP Markup",
                IsHidden = true,
                Width = 100,
                IsReadOnly = isReadonly,
                EditCatogery = EditCatogery.None.ToString()
            };
        }
    }
    /// <summary>
    /// Token rate and token amount each offer a fixed-width-120 form and a caller-width form. The
    /// rate is decimal15 and the amount decimal2.
    /// </summary>
    public struct CYRARELTokenRate
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// new CYRARELTokenRate(2, a) binds here with isReadonly false. A numeric fourth argument,
        /// as in new CYRARELTokenRate(2, a, true, 90), binds the width constructor.
        /// </summary>
        public CYRARELTokenRate(int position, string address, bool isReadonly = false)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = CYRARELColNames.TokenRate.ToString(),
                DataType = FDataTypes.decimal15.ToString(),
                Position = position,
                Address = address,
                Caption = "Token Rate",
                Width = 120,
                IsReadOnly = isReadonly
            };
        }
        /// <summary>
        /// Identical to the other constructor except that Width comes from the caller.
        /// </summary>
        public CYRARELTokenRate(int position, string address, bool isReadonly, double width)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = CYRARELColNames.TokenRate.ToString(),
                DataType = FDataTypes.decimal15.ToString(),
                Position = position,
                Address = address,
                Caption = "Token Rate",
                Width = width,
                IsReadOnly = isReadonly
            };
        }
    }
    public struct CYRARELTokenAmt
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// The optional flag defaults to false, so the two-argument form gives an editable amount
        /// column of width 120.
        /// </summary>
        public CYRARELTokenAmt(int position, string address, bool isReadOnly = false)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = CYRARELColNames.TokenAmt.ToString(),
                DataType = FDataTypes.decimal2.ToString(),
                Position = position,
                Address = address,
                Caption = "Token Amt",
                Width = 120,
                IsReadOnly = isReadOnly
            };
        }
        /// <summary>
        /// Chosen when a numeric width follows the flag. The data type stays decimal2.
        /// </summary>
        public CYRARELTokenAmt(int position, string address, bool isReadOnly, double width)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = CYRARELColNames.TokenAmt.ToString(),
                DataType = FDataTypes.decimal2.ToString(),
                Position = position,
                Address = address,
                Caption = "Token Amt",
                Width = width,
                IsReadOnly = isReadOnly
            };
        }
    }
    /// <summary>
    /// RGFWSP and RGFHWSP are both captioned WSP, and RGFOSP and RGFHOSP are both captioned OSP.
    /// Their keys (WSP versus HWSP, OSP versus HOSP) are the only difference in the data they
    /// build.
    /// </summary>
    public struct RGFWSP
    {
        public TransColumnPropertiesData colData;
        public RGFWSP(int position, string address, bool isReadonly)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = CYRARELColNames.WSP.ToString(),
                DataType = FDataTypes.decimal15.ToString(),
                Position = position,
                Address = address,
                Caption = "WSP",
                Width = 120,
                IsReadOnly = isReadonly,
                EditCatogery = EditCatogery.None.ToString()
            };
        }
    }
    /// <summary>
    /// OSP Margin follows the margin pattern: decimal15, width 100, a caller-chosen read-only flag
    /// and EditCatogery None.
    /// </summary>
    public struct RGFOSPMargin
    {
        public TransColumnPropertiesData colData;
        public RGFOSPMargin(int position, string address, bool isReadonly)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = CYRARELColNames.OSPMargin.ToString(),
                DataType = FDataTypes.decimal15.ToString(),
                Position = position,
                Address = address,
                Caption = "OSP Margin",
                Width = 100,
                IsReadOnly = isReadonly,
                EditCatogery = EditCatogery.None.ToString()
            };
        }
    }
    /// <summary>
    /// OSP uses width 120, the same as WSP, and also sets EditCatogery None.
    /// </summary>
    public struct RGFOSP
    {
        public TransColumnPropertiesData colData;
        public RGFOSP(int position, string address, bool isReadonly)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = CYRARELColNames.OSP.ToString(),
                DataType = FDataTypes.decimal15.ToString(),
                Position = position,
                Address = address,
                Caption = "OSP",
                Width = 120,
                IsReadOnly = isReadonly,
                EditCatogery = EditCatogery.None.ToString()
            };
        }
    }
    /// <summary>
    /// Same caption, width and settings as RGFWSP. Only the HWSP key distinguishes the two.
    /// </summary>
    public struct RGFHWSP
    {
        public TransColumnPropertiesData colData;
        public RGFHWSP(int position, string address, bool isReadonly)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = CYRARELColNames.HWSP.ToString(),
                DataType = FDataTypes.decimal15.ToString(),
                Position = position,
                Address = address,
                Caption = "WSP",
                Width = 120,
                IsReadOnly = isReadonly,
                EditCatogery = EditCatogery.None.ToString()
            };
        }
    }
    /// <summary>
    /// Same caption, width and settings as RGFOSP. Only the HOSP key distinguishes the two.
    /// </summary>
    public struct RGFHOSP
    {
        public TransColumnPropertiesData colData;
        public RGFHOSP(int position, string address, bool isReadonly)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = CYRARELColNames.HOSP.ToString(),
                DataType = FDataTypes.decimal15.ToString(),
                Position = position,
                Address = address,
                Caption = "OSP",
                Width = 120,
                IsReadOnly = isReadonly,
                EditCatogery = EditCatogery.None.ToString()
            };
        }
    }

    /// <summary>
    /// The OSP, WSP, RSP and MRP Inc By and Dec By columns all use decimal15 and width 100 and set
    /// no flags. They differ only in key and caption.
    /// </summary>
    public struct RGFOSPIncBy
    {
        public TransColumnPropertiesData colData;
        public RGFOSPIncBy(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = CYRARELColNames.OSPIncBy.ToString(),
                DataType = FDataTypes.decimal15.ToString(),
                Position = position,
                Address = address,
                Caption = "OSP Inc By",
                Width = 100
            };
        }
    }

    public struct RGFOSPDecBy
    {
        public TransColumnPropertiesData colData;
        public RGFOSPDecBy(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = CYRARELColNames.OSPDecBy.ToString(),
                DataType = FDataTypes.decimal15.ToString(),
                Position = position,
                Address = address,
                Caption = "OSP Dec By",
                Width = 100
            };
        }
    }
    /// <summary>
    /// Keyed WSPIncBy. The other WSP columns here share its decimal15 type.
    /// </summary>
    public struct RGFWSPIncBy
    {
        public TransColumnPropertiesData colData;
        public RGFWSPIncBy(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = CYRARELColNames.WSPIncBy.ToString(),
                DataType = FDataTypes.decimal15.ToString(),
                Position = position,
                Address = address,
                Caption = "WSP Inc By",
                Width = 100
            };
        }
    }

    public struct RGFWSPDecBy
    {
        public TransColumnPropertiesData colData;
        public RGFWSPDecBy(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = CYRARELColNames.WSPDecBy.ToString(),
                DataType = FDataTypes.decimal15.ToString(),
                Position = position,
                Address = address,
                Caption = "WSP Dec By",
                Width = 100
            };
        }
    }

    /// <summary>
    /// WSP Margin matches the RSP and OSP margin columns in type, width and EditCatogery.
    /// </summary>
    public struct RGFWSPMargin
    {
        public TransColumnPropertiesData colData;
        public RGFWSPMargin(int position, string address, bool isReadonly)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = CYRARELColNames.WSPMargin.ToString(),
                DataType = FDataTypes.decimal15.ToString(),
                Position = position,
                Address = address,
                Caption = "WSP Margin",
                Width = 100,
                IsReadOnly = isReadonly,
                EditCatogery = EditCatogery.None.ToString()
            };
        }
    }

    /// <summary>
    /// Expiry Date is the only column here that sets Version and CommonMst. Version is the int
    /// value of FVersion.Version_2, produced by Convert.ToInt32, and CommonMst.Name holds a fixed
    /// date literal.
    /// </summary>
    public struct CYRARELExpiryDate
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// isReadOnly defaults to false, so new CYRARELExpiryDate(6, a) builds an editable date
        /// column of width 120.
        /// </summary>
        public CYRARELExpiryDate(int position, string address, bool isReadOnly = false)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = CYRARELColNames.ExpiryDate.ToString(),
                DataType = FDataTypes.date.ToString(),
                Position = position,
                Address = address,
                IsReadOnly = isReadOnly,
                Caption = "Expiry Date",
                Version = Convert.ToInt32(FVersion.Version_2),
                Width = 120,
                CommonMst = new CommonMstData
                {
                    Name = "1800-01-01"
                }
            };
        }
    }


    /// <summary>
    /// Vendor is an always read-only column typed mst. It sets no Width, so the width keeps the
    /// type's default.
    /// </summary>
    public struct CYRARELVendorId
    {
        public TransColumnPropertiesData colData;
        public CYRARELVendorId(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = CYRARELColNames.VendorId.ToString(),
                DataType = FDataTypes.mst.ToString(),
                Position = position,
                Address = address,
                IsReadOnly = true,
                Caption = "Vendor",
            };
        }
    }
    /// <summary>
    /// Created Date is always read-only and sets no Width. Its type is FDataTypes.@string, where
    /// the @ only lets the keyword serve as a member name, so ToString gives string without the @.
    /// </summary>
    public struct CYRARELCreatedDate
    {
        public TransColumnPropertiesData colData;
        public CYRARELCreatedDate(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = CYRARELColNames.CreatedDate.ToString(),
                DataType = FDataTypes.@string.ToString(),
                Position = position,
                Address = address,
                IsReadOnly = true,
                Caption = "Created Date",
            };
        }
    }

    /// <summary>
    /// Color is a dropdown bound to its master group by both Id and Name. The Id is the member's
    /// hash code widened to long, and the ColumnName comes from FCols.ColourId.
    /// </summary>
    public struct CYRARELColour
    {
        public TransColumnPropertiesData colData;
        public CYRARELColour(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.ColourId.ToString(),
                DataType = FDataTypes.dropdown.ToString(),
                MstTypeGroup = new MstType
                {
                    Id = Convert.ToInt64(MstTypeGroups.Color.GetHashCode()),
                    Name = MstTypeGroups.Color.ToString()
                },
                Caption = "Color",
                Position = position,
                Address = address,
                Width = 100
            };
        }
    }
    /// <summary>
    /// Total Qty is one of three columns here with IsRequired set, alongside Qty To Fill and
    /// Planning Name. It uses decimal5 and width 100.
    /// </summary>
    public struct CYRARELTotalQty
    {
        public TransColumnPropertiesData colData;
        public CYRARELTotalQty(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = CYRARELColNames.BCTotalQty.ToString(),
                DataType = FDataTypes.decimal5.ToString(),
                Position = position,
                Address = address,
                Caption = "Total Qty",
                Width = 100,
                IsRequired = true
            };
        }
    }

    /// <summary>
    /// Also required and typed decimal5. It is keyed BCQtyToFill, while the total uses BCTotalQty.
    /// </summary>
    public struct CYRARELQtyToFill
    {
        public TransColumnPropertiesData colData;
        public CYRARELQtyToFill(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = CYRARELColNames.BCQtyToFill.ToString(),
                DataType = FDataTypes.decimal5.ToString(),
                Position = position,
                Address = address,
                Width = 100,
                Caption = "Qty To Fill",
                IsRequired = true
            };
        }
    }
    /// <summary>
    /// There are six boolean Calculate columns, all with the caption Calculate, so only their keys
    /// tell them apart. Each uses width 82 except the OSP one, which uses 100.
    /// </summary>
    public struct RGFMRPCalculate
    {
        public TransColumnPropertiesData colData;
        public RGFMRPCalculate(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = CYRARELColNames.MRPCalculate.ToString(),
                DataType = FDataTypes.boolean.ToString(),
                Position = position,
                Address = address,
                Caption = "Calculate",
                Width = 82
            };
        }
    }
    /// <summary>
    /// Keyed PRateCalculate. Apart from the key, it matches the MRP Calculate column.
    /// </summary>
    public struct RGFPRateCalculate
    {
        public TransColumnPropertiesData colData;
        public RGFPRateCalculate(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = CYRARELColNames.PRateCalculate.ToString(),
                DataType = FDataTypes.boolean.ToString(),
                Position = position,
                Address = address,
                Caption = "Calculate",
                Width = 82
            };
        }
    }
    /// <summary>
    /// Keyed TokenCalculate, with the same boolean type and width 82 as most Calculate columns.
    /// </summary>
    public struct CYRARELTokenCalculate
    {
        public TransColumnPropertiesData colData;
        public CYRARELTokenCalculate(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = CYRARELColNames.TokenCalculate.ToString(),
                DataType = FDataTypes.boolean.ToString(),
                Position = position,
                Address = address,
                Caption = "Calculate",
                Width = 82
            };
        }
    }
    /// <summary>
    /// This is the one Calculate column at width 100 rather than 82.
    /// </summary>
    public struct RGFOSPCalculate
    {
        public TransColumnPropertiesData colData;
        public RGFOSPCalculate(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = CYRARELColNames.OSPCalculate.ToString(),
                DataType = FDataTypes.boolean.ToString(),
                Position = position,
                Address = address,
                Caption = "Calculate",
                Width = 100
            };
        }
    }
    /// <summary>
    /// Keyed RSPCalculate despite the SRate in the struct name.
    /// </summary>
    public struct RGFSRateCalculate
    {
        public TransColumnPropertiesData colData;
        public RGFSRateCalculate(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = CYRARELColNames.RSPCalculate.ToString(),
                DataType = FDataTypes.boolean.ToString(),
                Position = position,
                Address = address,
                Caption = "Calculate",
                Width = 82
            };
        }
    }
    /// <summary>
    /// Keyed WSPCalculate. It completes the set of Calculate columns, which all leave read-only and
    /// hidden at their defaults.
    /// </summary>
    public struct RGFWSPCalculate
    {
        public TransColumnPropertiesData colData;
        public RGFWSPCalculate(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = CYRARELColNames.WSPCalculate.ToString(),
                DataType = FDataTypes.boolean.ToString(),
                Position = position,
                Address = address,
                Caption = "Calculate",
                Width = 82
            };
        }
    }
    /// <summary>
    /// A button-typed column that is hidden from the start. Apart from its CopyMRPToRSP key and
    /// caption, it is identical to the Copy Last Row button below.
    /// </summary>
    public struct CYRARELCopyMRPToRSP
    {
        public TransColumnPropertiesData colData;
        public CYRARELCopyMRPToRSP(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = CYRARELColNames.CopyMRPToRSP.ToString(),
                Caption = "Copy MRP To RSP",
                DataType = FDataTypes.button.ToString(),
                IsHidden = true,
                Width = 120,
                Position = position,
                Address = address,
            };
        }
    }
    /// <summary>
    /// Same layout as the copy-MRP button: button type, hidden, width 120. It is keyed CopyLastRow.
    /// </summary>
    public struct CYRARELCopyBodyLastRow
    {
        public TransColumnPropertiesData colData;
        public CYRARELCopyBodyLastRow(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = CYRARELColNames.CopyLastRow.ToString(),
                Caption = "Copy Last Row",
                DataType = FDataTypes.button.ToString(),
                IsHidden = true,
                Width = 120,
                Position = position,
                Address = address,
            };
        }
    }

    /// <summary>
    /// Sp Costing
    /// </summary>
    public struct RGFSPProductId
    {
        /// <summary>
        /// Product, Brand and Category are dropdowns bound to their master groups by Id and Name.
        /// None of them sets a Width, so each keeps the type's default.
        /// </summary>
        public TransColumnPropertiesData colData;
        /// <summary>
        /// The Product key comes from FCols, while MstTypeGroup ties the dropdown to the Product
        /// master group.
        /// </summary>
        public RGFSPProductId(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.ProductId.ToString(),
                DataType = FDataTypes.dropdown.ToString(),
                MstTypeGroup = new MstType
                {
                    Id = Convert.ToInt64(MstTypeGroups.Product.GetHashCode()),
                    Name = MstTypeGroups.Product.ToString()
                },
                Caption = "Product",
                Position = position,
                Address = address,
            };
        }
    }
    /// <summary>
    /// Product Group sets no MstTypeGroup, unlike the Product, Brand and Category dropdowns. Its
    /// key comes from CYRARELColNames rather than FCols.
    /// </summary>
    public struct RGFSPProductGroup
    {
        public TransColumnPropertiesData colData;
        public RGFSPProductGroup(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = CYRARELColNames.ProductGroupId.ToString(),
                DataType = FDataTypes.dropdown.ToString(),
                Caption = "Product Group",
                Position = position,
                Address = address,
            };
        }
    }
    /// <summary>
    /// Brand uses the same structure as Product: an FCols key plus a master group Id and Name taken
    /// from MstTypeGroups.Brand.
    /// </summary>
    public struct RGFSPBrandId
    {
        public TransColumnPropertiesData colData;
        public RGFSPBrandId(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.BrandId.ToString(),
                DataType = FDataTypes.dropdown.ToString(),
                MstTypeGroup = new MstType
                {
                    Id = Convert.ToInt64(MstTypeGroups.Brand.GetHashCode()),
                    Name = MstTypeGroups.Brand.ToString()
                },
                Caption = "Brand",
                Position = position,
                Address = address,
            };
        }
    }
    /// <summary>
    /// Category follows the same dropdown pattern, with its master group taken from
    /// MstTypeGroups.Category.
    /// </summary>
    public struct RGFSPCategoryId
    {
        public TransColumnPropertiesData colData;
        public RGFSPCategoryId(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.CategoryId.ToString(),
                DataType = FDataTypes.dropdown.ToString(),
                MstTypeGroup = new MstType
                {
                    Id = Convert.ToInt64(MstTypeGroups.Category.GetHashCode()),
                    Name = MstTypeGroups.Category.ToString()
                },
                Caption = "Category",
                Position = position,
                Address = address,
            };
        }
    }

    //Sp Planning
    public struct RGFSPPlanningDate
    {
        /// <summary>
        /// Planning Date is a date column that sets no flags, Width or Version. This differs from
        /// Expiry Date, which sets Version and CommonMst.
        /// </summary>
        public TransColumnPropertiesData colData;
        public RGFSPPlanningDate(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = CYRARELColNames.PlanningDate.ToString(),
                DataType = FDataTypes.date.ToString(),
                Position = position,
                Address = address,
                Caption = "Planning Date"
            };
        }
    }
    public struct RGFSPPlanningName
    {
        public TransColumnPropertiesData colData;
        public RGFSPPlanningName(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = CYRARELColNames.PlanningName.ToString(),
                DataType = FDataTypes.@string.ToString(),
                Position = position,
                Address = address,
                IsRequired = true,
                Caption = "Planning Name"
            };
        }
    }
}
