/*
 * Builds the column descriptions used by transaction screens. Each struct wraps one public
 * TransColumnPropertiesData field, and its constructor fills that field from a caller-supplied
 * position and address plus fixed settings such as column name, data type, caption, table and
 * column mapping, visibility and edit category. A caller creates the struct and reads colData; the
 * structs share no state, and each construction makes a new description object. Some constructors
 * also take a caption, hidden, read-only, popup, width or data type value from the caller instead
 * of fixing it. RGFUPIAccount4 is the only one that runs logic after building its object, by
 * consulting FVersionHelper. Most names are enum members turned into text with ToString, so they
 * change if the enum members are renamed.
 */
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using System;
using System.Windows.Media;

namespace WelroLor.Transactions
{
    //For POS
    public struct RGFUPIAccount4
    {
        //UPIAccountId
        public TransColumnPropertiesData colData;

        /// <summary>
        /// A required combo for the fourth UPI account, edited in POS and mapped to the
        /// UPIAccountId column of the sales header. It is the only account combo here whose
        /// MstTypeGroup carries a Name as well as an Id.
        /// </summary>
        public RGFUPIAccount4(int position, string address)
        {
            // Enum ToString returns the member name, so ColumnName and TableColumnName are both
            // the text of FCols.UPIAccountId. The grid column and the stored column therefore
            // share one name, and renaming that enum member changes both.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.UPIAccountId.ToString(),
                DataType = FDataTypes.ComboTable.ToString(),
                IsRequired = true,
                Caption = "UPI A/C4",
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeGroups.UPI), Name = MstTypeGroups.UPI.ToString() },
                TableName = CYRARELTables.CYRARELSalesHeader.ToString(),
                TableColumnName = FCols.UPIAccountId.ToString(),
                Position = position,
                Address = address,
                EditCatogery = EditCatogery.POS.ToString(),
                IsPopupColumn = true,
                IsHidden = true

            };
            // A new FVersionHelper is made on every construction. The check comes after colData is
            // assigned because a struct constructor may set a field's members only once that field
            // is definitely assigned.
            FVersionHelper version = new FVersionHelper();
            // When CheckVersion returns true the column is set hidden. When it returns false, the
            // IsHidden value from the initializer above stands.
            if (version.CheckVersion())
            {
                colData.IsHidden = true;
            }
        }
    }

    /// <summary>
    /// Loyalty account combo for POS. It belongs to the Version3 layout, starts hidden and is
    /// marked as a popup column.
    /// </summary>
    public struct CYRARELLoyalityAccount
    {
        /// <summary>
        /// The struct's only field; callers get every setting of the column through it.
        /// </summary>
        public TransColumnPropertiesData colData;

        public CYRARELLoyalityAccount(int position, string address)
        {
            // The grid name comes from FCols.AccountId4 but the stored column name comes from
            // FTableColumns.AccId4, so the two strings differ and must be kept in step separately.
            // The account group is given by Id only, with no Name.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.AccountId4.ToString(),
                DataType = FDataTypes.ComboTable.ToString(),
                Caption = "Loyality A/C",
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeGroups.Account) },
                TableName = CYRARELTables.CYRARELSalesHeader.ToString(),
                TableColumnName = FTableColumns.AccId4.ToString(),
                Position = position,
                Address = address,
                EditCatogery = EditCatogery.POS.ToString(),
                Version = Convert.ToInt32(FVersion.Version3),
                IsPopupColumn = true,
                IsHidden = true

            };
        }
    }

    /// <summary>
    /// Cash amount box on the sales header, shown with bold 14-point text. Unlike the UPI boxes, it
    /// sets no EditCatogery.
    /// </summary>
    public struct CYRARELCash
    {
        public TransColumnPropertiesData colData;

        public CYRARELCash(int position, string address)
        {
            // Grid name and stored name both come from CashAmt members, one in CYRARELColNames and
            // one in CYRARELTableColumns. A rename in either enum changes only its own side of the
            // mapping.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.CashAmt.ToString(),
                Caption = "Cash",
                DataType = FDataTypes.TextBoxNum.ToString(),
                Position = position,
                Address = address,
                FontWeight = "Bold",
                FontSize = 14,


                TableName = CYRARELTables.CYRARELSalesHeader.ToString(),
                TableColumnName = CYRARELTableColumns.CashAmt.ToString()


            };
        }
    }
    /// <summary>
    /// Built the same way as CYRARELCash but for the card amount. Only the column names and the
    /// caption differ.
    /// </summary>
    public struct CYRARELCard
    {
        public TransColumnPropertiesData colData;

        public CYRARELCard(int position, string address)
        {
            // No IsHidden or EditCatogery is set, so the card box gets whatever defaults
            // TransColumnPropertiesData has.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.CardAmt.ToString(),
                Caption = "Card",
                DataType = FDataTypes.TextBoxNum.ToString(),
                Position = position,
                Address = address,
                FontWeight = "Bold",
                FontSize = 14,

                TableName = CYRARELTables.CYRARELSalesHeader.ToString(),
                TableColumnName = CYRARELTableColumns.CardAmt.ToString()

            };
        }
    }
    /// <summary>
    /// Main UPI amount box on the sales header: bold, 14-point and edited in POS. Like the UPI2 to
    /// UPI4 boxes, it sets no caption.
    /// </summary>
    public struct RGFUPI
    {
        public TransColumnPropertiesData colData;

        public RGFUPI(int position, string address)
        {
            // Its names come from CYRARELColNames and CYRARELTableColumns. The UPI2 to UPI4 boxes
            // take both names from FCols instead.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.UPI.ToString(),
                DataType = FDataTypes.TextBoxNum.ToString(),
                Position = position,
                Address = address,
                FontWeight = "Bold",
                FontSize = 14,

                TableName = CYRARELTables.CYRARELSalesHeader.ToString(),
                TableColumnName = CYRARELTableColumns.UPI.ToString(),
                EditCatogery = EditCatogery.POS.ToString()

            };
        }
    }
    //For POS

    public struct RGFUPI2
    {
        public TransColumnPropertiesData colData;

        public RGFUPI2(int position, string address)
        {
            // UPI2 to UPI4 differ from RGFUPI only in starting hidden and in taking ColumnName and
            // TableColumnName from the same FCols member. For example, RGFUPI2 shows and stores
            // under the text of FCols.UPI2 on the sales header.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.UPI2.ToString(),
                DataType = FDataTypes.TextBoxNum.ToString(),
                Position = position,
                Address = address,
                FontWeight = "Bold",
                IsHidden = true,
                FontSize = 14,
                TableName = CYRARELTables.CYRARELSalesHeader.ToString(),
                TableColumnName = FCols.UPI2.ToString(),
                EditCatogery = EditCatogery.POS.ToString()

            };
        }
    }
    public struct RGFUPI3
    {
        public TransColumnPropertiesData colData;

        public RGFUPI3(int position, string address)
        {
            // Same layout as RGFUPI2, keyed to FCols.UPI3 for both the grid and the stored column.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.UPI3.ToString(),
                DataType = FDataTypes.TextBoxNum.ToString(),
                Position = position,
                Address = address,
                FontWeight = "Bold",
                IsHidden = true,
                FontSize = 14,
                TableName = CYRARELTables.CYRARELSalesHeader.ToString(),
                TableColumnName = FCols.UPI3.ToString(),
                EditCatogery = EditCatogery.POS.ToString()

            };
        }
    }

    public struct RGFUPI4
    {
        public TransColumnPropertiesData colData;

        public RGFUPI4(int position, string address)
        {
            // Same layout as RGFUPI2, keyed to FCols.UPI4 for both the grid and the stored column.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.UPI4.ToString(),
                DataType = FDataTypes.TextBoxNum.ToString(),
                Position = position,
                Address = address,
                FontWeight = "Bold",
                IsHidden = true,
                FontSize = 14,
                TableName = CYRARELTables.CYRARELSalesHeader.ToString(),
                TableColumnName = FCols.UPI4.ToString(),
                EditCatogery = EditCatogery.POS.ToString()

            };
        }
    }
    //RedeemValue
    public struct CYRARELRedeemValue
    {
        public TransColumnPropertiesData colData;

        /// <summary>
        /// The caller supplies the caption. The box starts hidden, is read-only so it cannot be
        /// typed into where it is shown, and is marked as a popup column.
        /// </summary>
        public CYRARELRedeemValue(int position, string address, string caption)
        {
            // The column is keyed under the sales header table but maps to the shared
            // FTableColumns.RedeemValue name rather than an CYRAREL-specific one, so changing either
            // side alters where the redeem value is read from and saved.
            colData = new TransColumnPropertiesData()//Intentionally given TableName is CYRARELSalesHeader BUT TableColumnName is FTableColumns.RedeemValue
            {
                ColumnName = FCols.RedeemValue.ToString(),
                DataType = FDataTypes.TextBoxNum.ToString(),
                TableName = CYRARELTables.CYRARELSalesHeader.ToString(),
                TableColumnName = FTableColumns.RedeemValue.ToString(),
                Position = position,
                Address = address,
                Caption = caption,
                IsHidden = true,
                IsReadOnly = true,
                IsPopupColumn = true

            };
        }
    }

    /// <summary>
    /// Bill discount account combo: required, in the Version3 layout, edited in POS, hidden, and a
    /// popup column.
    /// </summary>
    public struct CYRARELBillDiscAccount
    {
        public TransColumnPropertiesData colData;

        public CYRARELBillDiscAccount(int position, string address)
        {
            // The account group is given by Id alone, as in the loyalty account combo. The grid
            // name and the stored name come from the BillDiscAccId members of two different enums.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.BillDiscAccId.ToString(),
                DataType = FDataTypes.ComboTable.ToString(),
                Caption = "BillDisc A/C",
                IsRequired = true,
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeGroups.Account) },
                TableName = CYRARELTables.CYRARELSalesHeader.ToString(),
                TableColumnName = CYRARELTableColumns.BillDiscAccId.ToString(),
                Position = position,
                Address = address,
                Version = Convert.ToInt32(FVersion.Version3),
                EditCatogery = EditCatogery.POS.ToString(),
                IsHidden = true,
                IsPopupColumn = true

            };
        }
    }

    /// <summary>
    /// The bill discount rate and the bill discount amount are two separate hidden popup columns on
    /// the sales header. Neither sets EditCatogery or Version, unlike the discount account combo.
    /// </summary>
    public struct CYRARELBillDiscRate
    {
        public TransColumnPropertiesData colData;

        public CYRARELBillDiscRate(int position, string address)
        {
            // Numeric rate box mapped to the BillDiscRate column. No read-only flag is set, so it
            // stays editable when shown.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.BillDiscRate.ToString(),
                DataType = FDataTypes.TextBoxNum.ToString(),
                IsHidden = true,
                Caption = "Bill Disc Rate",
                TableName = CYRARELTables.CYRARELSalesHeader.ToString(),
                TableColumnName = CYRARELTableColumns.BillDiscRate.ToString(),


                Position = position,
                Address = address,
                IsPopupColumn = true
            };
        }
    }

    public struct CYRARELBillDisc
    {
        public TransColumnPropertiesData colData;

        public CYRARELBillDisc(int position, string address)
        {
            // Numeric amount box mapped to the BillDisc column, built like the rate box apart from
            // its names and caption.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.BillDisc.ToString(),
                DataType = FDataTypes.TextBoxNum.ToString(),
                IsHidden = true,
                Caption = "Bill Disc",

                Position = position,
                Address = address,

                TableName = CYRARELTables.CYRARELSalesHeader.ToString(),
                TableColumnName = CYRARELTableColumns.BillDisc.ToString(),
                IsPopupColumn = true
            };
        }
    }

    public struct RGFCVAmount
    {
        public TransColumnPropertiesData colData;

        /// <summary>
        /// Visibility, read-only state and width come from the caller. For example, new
        /// RGFCVAmount(5, addr, true, false, 90) gives a visible, read-only popup box 90 wide. Its
        /// grid name is CVAmount, but it is stored in the CVAmt column.
        /// </summary>
        public RGFCVAmount(int position, string address, bool isReadonly, bool isHidden, double width)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.CVAmount.ToString(),
                DataType = FDataTypes.TextBoxNum.ToString(),
                TableName = CYRARELTables.CYRARELSalesHeader.ToString(),
                TableColumnName = CYRARELTableColumns.CVAmt.ToString(),
                IsHidden = isHidden,
                Caption = "CV Value",

                Position = position,
                Address = address,
                IsReadOnly = isReadonly,
                Width = width,
                IsPopupColumn = true
            };
        }
    }
    public struct RGFCVPendingId
    {
        public TransColumnPropertiesData colData;

        /// <summary>
        /// Takes the same flags as RGFCVAmount, but it has no table mapping, is not a popup column
        /// and uses the ID text box type.
        /// </summary>
        public RGFCVPendingId(int position, string address, bool isReadonly, bool isHidden, double width)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.CVPendingId.ToString(),
                DataType = FDataTypes.TextBoxID.ToString(),
                IsHidden = isHidden,
                Caption = "CV PendingId",

                Position = position,
                Address = address,
                IsReadOnly = isReadonly,
                Width = width
            };
        }
    }
    public struct CYRARELPendingId
    {
        public TransColumnPropertiesData colData;

        /// <summary>
        /// Fixed hidden, read-only ID box with no table mapping; the caller sets only its position
        /// and address.
        /// </summary>
        public CYRARELPendingId(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = CYRARELColNames.PendingId.ToString(),
                DataType = FDataTypes.TextBoxID.ToString(),
                IsHidden = true,
                Caption = "PendingId",
                Position = position,
                Address = address,
                IsReadOnly = true
            };
        }
    }

    public struct CYRARELPendingTypeId
    {
        public TransColumnPropertiesData colData;

        /// <summary>
        /// Companion to CYRARELPendingId, but its name comes from FCols and it uses the plain text
        /// box type rather than the ID type.
        /// </summary>
        public CYRARELPendingTypeId(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.PendingTypeId.ToString(),
                DataType = FDataTypes.TextBoxText.ToString(),
                IsHidden = true,
                Caption = "PendingTypeId",
                Position = position,
                Address = address,
                IsReadOnly = true
            };
        }
    }

    public struct RGFCVNo
    {
        public TransColumnPropertiesData colData;

        /// <summary>
        /// Every visual flag, including the popup flag, comes from the caller. The Enter key is
        /// always disabled on the box, and it has no table mapping.
        /// </summary>
        public RGFCVNo(int position, string address, bool isReadonly, bool isHidden, bool isPopup, double width)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.CVNo.ToString(),
                DataType = FDataTypes.TextBoxNVarchar.ToString(),
                IsHidden = isHidden,
                Caption = "CV No",

                Position = position,
                Address = address,
                IsReadOnly = isReadonly,
                Width = width,
                DisableEnterKey = true,

                IsPopupColumn = isPopup
            };
        }
    }

    public struct RGFGVNo
    {
        public TransColumnPropertiesData colData;

        /// <summary>
        /// The optional parameters default to a visible, non-popup box 120 wide. For example, new
        /// RGFGVNo(2, addr, false) gives an editable, visible box of width 120, and adding isPopup:
        /// true changes only the popup flag.
        /// </summary>
        public RGFGVNo(int position, string address, bool isReadonly, bool isHidden = false, bool isPopup = false, double width = 120)
        {
            // LabelWidth is fixed at 100 whatever width the box gets. Among the voucher columns,
            // only this one sets it.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.GVNo.ToString(),
                DataType = FDataTypes.TextBoxNVarchar.ToString(),
                IsHidden = isHidden,
                LabelWidth = 100,
                Caption = "Gift Voucher No",

                Position = position,
                Address = address,
                IsReadOnly = isReadonly,
                Width = width,
                DisableEnterKey = true,

                IsPopupColumn = isPopup

            };
        }
    }

    public struct RGFGVName
    {
        public TransColumnPropertiesData colData;

        public RGFGVName(int position, string address)
        {
            // The gift voucher name, expiry date and value columns are read-only display columns
            // with no table mapping, and none of them sets IsHidden.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.GVName.ToString(),
                DataType = FDataTypes.TextBoxNVarchar.ToString(),
                Caption = "Gift Voucher",

                Position = position,
                Address = address,
                IsReadOnly = true
            };
        }
    }
    public struct RGFGVExpiryDate
    {
        public TransColumnPropertiesData colData;

        public RGFGVExpiryDate(int position, string address)
        {
            // The only column here with the date-time text box type.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.GVExpiryDate.ToString(),
                DataType = FDataTypes.TextBoxDateTime.ToString(),
                Caption = "Expiry Date",

                Position = position,
                Address = address,
                IsReadOnly = true
            };
        }
    }

    public struct RGFGVValue
    {
        public TransColumnPropertiesData colData;

        /// <summary>
        /// Shares the ColumnName GiftVoucher with RGFGVAmount. This one is unmapped and captioned
        /// Value, while RGFGVAmount is mapped to the header GiftVoucher column and is a popup
        /// column.
        /// </summary>
        public RGFGVValue(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.GiftVoucher.ToString(),
                DataType = FDataTypes.TextBoxNum.ToString(),
                Caption = "Value",

                Position = position,
                Address = address,
                IsReadOnly = true
            };
        }
    }
    public struct RGFGVForSaleValue
    {
        public TransColumnPropertiesData colData;

        /// <summary>
        /// Only visibility comes from the caller; the box is always read-only and a popup column.
        /// It has no table mapping.
        /// </summary>
        public RGFGVForSaleValue(int position, string address, bool ishidden)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.GVForSaleValue.ToString(),
                DataType = FDataTypes.TextBoxNum.ToString(),
                Caption = "Sale Value",

                Position = position,
                Address = address,
                IsReadOnly = true,
                IsHidden = ishidden,
                IsPopupColumn = true
            };
        }
    }
    public struct CYRARELRefund
    {
        public TransColumnPropertiesData colData;

        public CYRARELRefund(int position, string address)
        {
            // Read-only refund box on the sales header, 30 high with bold 14-point text and no
            // caption set.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.Refund.ToString(),
                DataType = FDataTypes.TextBoxNum.ToString(),
                Position = position,
                Address = address,
                IsReadOnly = true,
                Height = 30,
                FontSize = 14,
                FontWeight = "Bold",

                TableName = CYRARELTables.CYRARELSalesHeader.ToString(),
                TableColumnName = CYRARELTableColumns.Refund.ToString()


            };
        }
    }

    public struct CYRARELExchangeAmount
    {
        public TransColumnPropertiesData colData;

        public CYRARELExchangeAmount(int position, string address)
        {
            // Read-only exchange value mapped to the header ExchangeAmt column. Unlike the cash,
            // card and refund boxes, it sets no font.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.ExchangeAmt.ToString(),
                DataType = FDataTypes.TextBoxNum.ToString(),
                TableName = CYRARELTables.CYRARELSalesHeader.ToString(),
                TableColumnName = CYRARELTableColumns.ExchangeAmt.ToString(),
                Caption = "Ex Value",

                Position = position,
                Address = address,
                IsReadOnly = true
            };
        }
    }
    public struct RGFGVAmount
    {
        public TransColumnPropertiesData colData;

        public RGFGVAmount(int position, string address)
        {
            // Read-only gift voucher total on the sales header, marked as a popup column. It has
            // the same grid name as RGFGVValue.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.GiftVoucher.ToString(),
                DataType = FDataTypes.TextBoxNum.ToString(),
                TableName = CYRARELTables.CYRARELSalesHeader.ToString(),
                TableColumnName = CYRARELTableColumns.GiftVoucher.ToString(),
                Caption = "GiftVoucher",

                Position = position,
                Address = address,
                IsReadOnly = true,
                IsPopupColumn = true
            };
        }
    }
    /// <summary>
    /// Three storage bin columns share the caption Storage Bin but use different names. This one is
    /// BinId on the CYRAREL header, RGFBStorageBin is BBinId on the product line table, and
    /// RGFHStorageBin is HBinId with no table.
    /// </summary>
    public struct CYRARELStorageBin
    {
        //Used For Retail Type Account
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Picker for the retail-type account layout, saved on the CYRAREL header. It is required and
        /// edited only in back office.
        /// </summary>
        public CYRARELStorageBin(int position, string address)
        {
            // The combo's group is StorageBin, given by Id only. Being required and edited in back
            // office, it is the visible header form of the bin.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.BinId.ToString(),
                Caption = "Storage Bin",
                DataType = FDataTypes.ComboTable.ToString(),
                IsRequired = true,
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeGroups.StorageBin) },
                TableName = CYRARELTables.CYRARELHeader.ToString(),
                TableColumnName = CYRARELTableColumns.BinId.ToString(),
                Position = position,
                Address = address,
                EditCatogery = EditCatogery.BackOffice.ToString()
            };
        }
    }

    public struct RGFBStorageBin
    {
        //Used For Footwear and ExpirydatePopuptable retailType Accounts
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Used for footwear and expiry-date popup layouts. The caller picks the control type, so
        /// the same column can be a combo or a text box. It is saved to the line table
        /// FI_Trans_CYRAREL_Products under the BinId column name the header bin has too.
        /// </summary>
        public RGFBStorageBin(int position, string address, string dataType, bool isreadonly)
        {
            // No MstTypeGroup is set, so even when dataType names a combo type, this column gets
            // no group here, unlike the header bin. It starts hidden and required, is 200 wide,
            // and only read-only comes from the caller.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.BBinId.ToString(),
                Caption = "Storage Bin",
                DataType = dataType,
                IsRequired = true,
                IsHidden = true,
                IsReadOnly = isreadonly,
                Width = 200,
                TableName = FTables.FI_Trans_CYRAREL_Products.ToString(),
                TableColumnName = CYRARELTableColumns.BinId.ToString(),
                Position = position,
                Address = address,
                EditCatogery = EditCatogery.BackOffice.ToString()
            };
        }
    }

    public struct RGFHStorageBin
    {
        //Used For Header in Popup
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Header bin for popups: a hidden, required StorageBin combo edited in back office. It
        /// sets no TableName or TableColumnName, so nothing here ties it to a stored column.
        /// </summary>
        public RGFHStorageBin(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.HBinId.ToString(),
                Caption = "Storage Bin",
                DataType = FDataTypes.ComboTable.ToString(),
                IsRequired = true,
                IsHidden = true,
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeGroups.StorageBin) },
                Position = position,
                Address = address,
                EditCatogery = EditCatogery.BackOffice.ToString()
            };
        }
    }

    public struct RGFHUnitId
    {
        //Used For Header in Popup
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Hidden unit combo for popup headers, 190 wide and not required. BaseOnColumnName names
        /// the ProductId column, and no MstTypeGroup is set.
        /// </summary>
        public RGFHUnitId(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.HUnitId.ToString(),
                Caption = "Unit",
                DataType = FDataTypes.ComboTable.ToString(),
                IsHidden = true,
                BaseOnColumnName = FCols.ProductId.ToString(),
                Position = position,
                Address = address,
                EditCatogery = EditCatogery.BackOffice.ToString(),
                Width = 190
            };
        }
    }
    public struct CYRARELBranchTransfered
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Required combo over the UnitEstablishmentMaster group, captioned From Branch. Its grid
        /// name is the text of FCols.UnitId, and it maps to the TrnUnits table and UnitId column by
        /// those enum member names.
        /// </summary>
        public CYRARELBranchTransfered(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.UnitId.ToString(),
                DataType = FDataTypes.ComboTable.ToString(),
                IsRequired = true,
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeGroups.UnitEstablishmentMaster) },
                TableName = FTables.TrnUnits.ToString(),
                TableColumnName = FTableColumns.UnitId.ToString(),
                Position = position,
                Address = address,
                Caption = "From Branch"
            };
        }
    }

    public struct CYRARELPriceList
    {
        public TransColumnPropertiesData colData;

        /// <summary>
        /// Optional price list saved on the CYRAREL header; it is not required, unlike the barcode
        /// policy.
        /// </summary>
        public CYRARELPriceList(int position, string address)
        {
            // Price list combo over the PriceList group. It sets neither EditCatogery nor Version.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.PriceListId.ToString(),
                DataType = FDataTypes.ComboTable.ToString(),
                Caption = "Price List",
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeGroups.PriceList) },
                TableName = CYRARELTables.CYRARELHeader.ToString(),
                TableColumnName = CYRARELTableColumns.PriceListId.ToString(),
                Position = position,
                Address = address
            };
        }
    }

    public struct CYRARELBarcodePolicy
    {
        public TransColumnPropertiesData colData;

        /// <summary>
        /// The grid name comes from FCols, but the stored column comes from
        /// CYRARELTableColumns.BarcodePolicyId. The two are linked only through this initializer.
        /// </summary>
        public CYRARELBarcodePolicy(int position, string address)
        {
            // Required barcode policy, saved on the CYRAREL header.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.BarcodePolicyId.ToString(),
                DataType = FDataTypes.ComboTable.ToString(),
                Caption = "Barcode Policy",
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeGroups.BarcodePolicy) },
                TableName = CYRARELTables.CYRARELHeader.ToString(),
                TableColumnName = CYRARELTableColumns.BarcodePolicyId.ToString(),
                Position = position,
                Address = address,
                IsRequired = true
            };
        }
    }
    public struct RGFBCPrint
    {
        public TransColumnPropertiesData colData;

        /// <summary>
        /// Hidden button with no table mapping; a click prints its row's barcodes.
        /// </summary>
        public RGFBCPrint(int position, string address)
        {
            // The button is fixed at 100 wide and has no EditCatogery.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.BCPrint.ToString(),
                DataType = FDataTypes.Button.ToString(),
                Caption = "BC Print",
                Position = position,
                Address = address,
                Width = 100,
                IsHidden = true
            };
        }
    }
    public struct CYRARELFromSize
    {
        public TransColumnPropertiesData colData;

        public CYRARELFromSize(int position, string address)
        {
            // From Size and To Size differ only in name and caption. Both are required, 100-wide
            // combos over the MstSize group with no table mapping.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.FromSize.ToString(),
                DataType = FDataTypes.ComboTable.ToString(),
                Caption = "From Size",
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeGroups.MstSize) },
                Position = position,
                Address = address,
                IsRequired = true,
                Width = 100
            };
        }
    }
    public struct CYRARELToSize
    {
        public TransColumnPropertiesData colData;

        public CYRARELToSize(int position, string address)
        {
            // Same settings as CYRARELFromSize, under the ToSize name.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.ToSize.ToString(),
                DataType = FDataTypes.ComboTable.ToString(),
                Caption = "To Size",
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeGroups.MstSize) },
                Position = position,
                Address = address,
                IsRequired = true,
                Width = 100
            };
        }
    }

    //AddProducts
    public struct CYRARELAddProducts
    {
        public TransColumnPropertiesData colData;

        /// <summary>
        /// Back-office button, with Enter disabled.
        /// </summary>
        public CYRARELAddProducts(int position, string address)
        {
            // No width is set here, while the garments Add button and the OutAdd button fix theirs
            // at 100.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.AddProducts.ToString(),
                DataType = FDataTypes.Button.ToString(),
                Caption = "Add",
                Position = position,
                Address = address,
                DisableEnterKey = true,
                EditCatogery = EditCatogery.BackOffice.ToString()
            };
        }
    }

    public struct RGFGRMNTAddProducts
    {
        public TransColumnPropertiesData colData;

        /// <summary>
        /// Same behaviour as the Add button, under the garments column name and with a fixed
        /// width of 100.
        /// </summary>
        public RGFGRMNTAddProducts(int position, string address)
        {
            // Its grid name comes from GarmentsAdd, so code that looks for the AddProducts name
            // will not find this button.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.GarmentsAdd.ToString(),
                DataType = FDataTypes.Button.ToString(),
                Caption = "Add",
                Width = 100,
                Position = position,
                Address = address,
                DisableEnterKey = true,
                EditCatogery = EditCatogery.BackOffice.ToString()
            };
        }
    }

    public struct PartyBarcodePriceTypeId
    {
        public TransColumnPropertiesData colData;

        public PartyBarcodePriceTypeId(int position, string address)
        {
            // DataType is the literal ComboString rather than an FDataTypes value, and MstPropCol
            // is set. The column is hidden and read-only, with no table mapping or group.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.AccountId_BarcodePriceTypeId.ToString(),
                DataType = "ComboString",
                Caption = "Barcode Price Type",

                Position = position,
                Address = address,
                IsReadOnly = true,
                IsHidden = true,
                MstPropCol = true
            };
        }
    }
    //Header for To Branch

    public struct CYRARELToBranch
    {
        public TransColumnPropertiesData colData;

        /// <summary>
        /// Caption, visibility and required state come from the caller. TableName is taken from
        /// FCols.TrnUnits rather than FTables, but since ToString gives the member name, both yield
        /// the text TrnUnits, the same table CYRARELBranchTransfered maps to.
        /// </summary>
        public CYRARELToBranch(int position, string address, string caption, bool ishidden, bool isRequired)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.ToBranchId.ToString(),
                DataType = FDataTypes.ComboTable.ToString(),
                IsRequired = isRequired,
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeGroups.UnitEstablishmentMaster) },
                TableName = FCols.TrnUnits.ToString(),
                TableColumnName = FCols.UnitId.ToString(),
                Position = position,
                Address = address,
                Caption = caption,
                IsHidden = ishidden
            };
        }
    }

    //Header for Location


    public struct CYRARELLocation
    {
        public TransColumnPropertiesData colData;

        /// <summary>
        /// Required back-office location, saved on the CYRAREL header, used in Version3 layouts only.
        /// </summary>
        public CYRARELLocation(int position, string address)
        {
            // Like the bill discount account, it sets both Version and EditCatogery, but it is
            // stored on the CYRAREL header rather than the sales header.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.LocationId.ToString(),
                Caption = "Location",
                DataType = FDataTypes.ComboTable.ToString(),
                IsRequired = true,
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeGroups.Location) },

                TableName = CYRARELTables.CYRARELHeader.ToString(),
                TableColumnName = CYRARELTableColumns.LocationId.ToString(),
                Position = position,
                Address = address,
                Version = Convert.ToInt32(FVersion.Version3),
                EditCatogery = EditCatogery.BackOffice.ToString()

            };
        }
    }

    //OutAdd
    public struct CYRARELOutAdd
    {
        public TransColumnPropertiesData colData;

        public CYRARELOutAdd(int position, string address)
        {
            // The column name is a string literal rather than an enum name, so it does not follow
            // renames of the column name enums. Its other settings match the garments Add button.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = "OutAdd",
                DataType = FDataTypes.Button.ToString(),
                Caption = "Add",
                Position = position,
                Address = address,
                DisableEnterKey = true,
                Width = 100,
                EditCatogery = EditCatogery.BackOffice.ToString()
            };
        }
    }
    public struct CYRARELProductOutBarcode
    {
        public TransColumnPropertiesData colData;

        public CYRARELProductOutBarcode(int position, string address)
        {
            // Editable barcode box, 190 wide, not required, with the Enter key disabled.
            // RGFPROutBarcode is the same except that it is required and named from
            // CYRARELColNames.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.ProductOutBarcode.ToString(),
                DataType = FDataTypes.TextBoxNVarchar.ToString(),
                Caption = "Barcode",
                Position = position,
                Address = address,
                Width = 190,
                DisableEnterKey = true

            };
        }
    }
    public struct RGFPROutBarcode
    {
        public TransColumnPropertiesData colData;

        public RGFPROutBarcode(int position, string address)
        {
            // Required variant of the out barcode box; none of these barcode boxes has a table
            // mapping.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.PROutBarcode.ToString(),
                DataType = FDataTypes.TextBoxNVarchar.ToString(),
                Caption = "Barcode",
                Position = position,
                Address = address,
                IsRequired = true,
                Width = 190,
                DisableEnterKey = true

            };
        }
    }

    public struct RGFNSBarcode
    {
        public TransColumnPropertiesData colData;

        public RGFNSBarcode(int position, string address)
        {
            // Hidden barcode variant captioned NSBarcode. Like the other two barcode boxes, it is
            // 190 wide with the Enter key disabled, and it is not required.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.NSBarcode.ToString(),
                DataType = FDataTypes.TextBoxNVarchar.ToString(),
                Caption = "NSBarcode",
                Position = position,
                Address = address,
                Width = 190,
                IsHidden = true,
                DisableEnterKey = true
            };
        }
    }

    public struct CYRARELSearchPanel
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Toolbar button opening the search panel tab. It is back office only and shown on a light
        /// pink background.
        /// </summary>
        public CYRARELSearchPanel(int position, string address)
        {
            // OtherTabId is the integer value of FOtherTabs.SearchPanel.
            // Colors.LightPink.ToString() gives the colour as a #AARRGGBB string, #FFFFB6C1.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.SP.ToString(),
                DataType = FDataTypes.Button.ToString(),
                OtherTabId = Convert.ToInt32(FOtherTabs.SearchPanel),
                Position = position,
                Address = address,
                ToolTip = "Search Panel",
                IsHidden = true,
                EditCatogery = EditCatogery.BackOffice.ToString(),
                Background = Colors.LightPink.ToString()
            };
        }
    }
    public struct CYRARELBarcodeGeneration
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Toolbar button tied to the auto-number tab.
        /// </summary>
        public CYRARELBarcodeGeneration(int position, string address)
        {
            // Hidden button with no caption, known only by its tooltip, and with no EditCatogery,
            // unlike the search panel button.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.BG.ToString(),
                DataType = FDataTypes.Button.ToString(),
                OtherTabId = Convert.ToInt32(FOtherTabs.AutoNumber),
                Position = position,
                Address = address,
                ToolTip = "Barcode Generation",
                IsHidden = true
            };
        }
    }
    public struct CYRARELAdhocStock
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Adhoc Stock and Get Data both point at the Copy tab, so either button opens the same
        /// tab.
        /// </summary>
        public CYRARELAdhocStock(int position, string address)
        {
            // Hidden and captionless, with only a tooltip. It is converted to the same tab number
            // as Get Data.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.AS.ToString(),
                DataType = FDataTypes.Button.ToString(),
                OtherTabId = Convert.ToInt32(FOtherTabs.Copy),
                Position = position,
                Address = address,
                ToolTip = "Adhoc Stock",
                IsHidden = true
            };
        }
    }
    public struct CYRARELGetData
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// The only toolbar button here that is visible by default and has a caption.
        /// </summary>
        public CYRARELGetData(int position, string address)
        {
            // Sets no IsHidden and no EditCatogery, and like the other toolbar buttons it has no
            // table mapping.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.GetData.ToString(),
                DataType = FDataTypes.Button.ToString(),
                OtherTabId = Convert.ToInt32(FOtherTabs.Copy),
                Position = position,
                Address = address,
                Caption = "Invoices Search",
                ToolTip = "Search Cretiria"
            };
        }
    }
    public struct CYRARELEnableFootWear
    {
        public TransColumnPropertiesData colData;
        public CYRARELEnableFootWear(int position, string address)
        {
            // The only RadioButton column here. It is hidden and has a tooltip but no caption,
            // table mapping or edit category.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.EFW.ToString(),
                DataType = FDataTypes.RadioButton.ToString(),
                Position = position,
                Address = address,
                ToolTip = "Enable FootWear",
                IsHidden = true
            };
        }
    }
}
