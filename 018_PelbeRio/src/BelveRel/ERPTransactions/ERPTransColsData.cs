/*
 * Builds column definitions for ERP transaction grids and headers. Each struct wraps one
 * TransColumnPropertiesData in its colData field, filled in by its constructor from the caller's
 * position and address plus a fixed column name, data type, caption, master-type group and the
 * table and column it maps to. Combo columns that pick accounts, bins, locations or price lists
 * read their default id from LoginUserSession._userWiseBranchPreferences when the constructor
 * runs. Several constructors then set IsHidden when FVersionHelper.CheckVersion returns true. A
 * few structs add a ref-int constructor that uses the caller's position and advances it, so one
 * counter can lay out consecutive columns.
 */
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using System;
using System.Collections.Generic;

namespace BelveRel.ERPTransactions
{
    #region General

    /// <summary>
    /// Required popup combo for choosing the cash account, stored in the CashAccId column of the
    /// ERP sales header. The master group's Id is converted from MstTypeGroups.Accounts, while its
    /// Name is the text of MstTypeGroups.CashAccount.
    /// </summary>
    public struct ERPCashAccount
    {
        /// <summary>
        /// Holds the finished definition; the struct has no other state, so callers read everything
        /// from this field after construction.
        /// </summary>
        public TransColumnPropertiesData colData;
        public ERPCashAccount(int position, string address)
        {
            // Everything except the version check is set in one object initializer, so the
            // definition is complete before the conditional below can change it.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = ERPTransCols.CashAccId.ToString(),
                DataType = FDataTypes.Combo.ToString(),
                Caption = "Cash A/C",
                MstTypeGroup = new MstType()
                {
                    Id = Convert.ToInt64(MstTypeGroups.Accounts),
                    Name = MstTypeGroups.CashAccount.ToString()
                },
                TableName = ERPTables.FI_Trans_ERP_SalesHeader.ToString(),
                TableColumnName = ERPTableColumns.CashAccId.ToString(),
                Position = position,
                Address = address,
                IsRequired = true,
                CommonMst = new CommonMstData() { Id = LoginUserSession._userWiseBranchPreferences.CashAccId },
                IsPopupColumn = true,
                EditCatogery=EditCatogery.Undefined.ToString()
            };
            // Runs after the initializer, so a true result from CheckVersion overrides the
            // visibility. The column stays required and keeps its table mapping and default even
            // when hidden.
            if (new FVersionHelper().CheckVersion())
                colData.IsHidden = true;
        }
    }
    /// <summary>
    /// Required popup combo for the card account, mapped to CardAccId in the sales header. Both the
    /// Id and the Name of its master group come from BankAccount, and its default is the CardAccId
    /// branch preference.
    /// </summary>
    public struct ERPCardAccount
    {
        public TransColumnPropertiesData colData;

        public ERPCardAccount(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = ERPTransCols.CardAccId.ToString(),
                DataType = FDataTypes.Combo.ToString(),
                Caption = "Card A/C",
                MstTypeGroup = new MstType()
                {
                    Id = Convert.ToInt64(MstTypeGroups.BankAccount),
                    Name = MstTypeGroups.BankAccount.ToString()
                },
                TableName = ERPTables.FI_Trans_ERP_SalesHeader.ToString(),
                TableColumnName = ERPTableColumns.CardAccId.ToString(),
                Position = position,
                Address = address,
                IsRequired = true,
                CommonMst = new CommonMstData() { Id = LoginUserSession._userWiseBranchPreferences.CardAccId },
                IsPopupColumn = true,
                EditCatogery = EditCatogery.Undefined.ToString()
            };
            // As with the cash account, CheckVersion only changes visibility here and leaves the
            // required flag and the default in place.
            if (new FVersionHelper().CheckVersion())
                colData.IsHidden = true;
        }
    }
    /// <summary>
    /// Same BankAccount group and layout as the card account. Only the column name, the table
    /// column UPIAccId and the default preference UPIAccId differ.
    /// </summary>
    public struct ERPUPIAccount
    {
        public TransColumnPropertiesData colData;

        public ERPUPIAccount(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = ERPTransCols.UPIAccId.ToString(),
                DataType = FDataTypes.Combo.ToString(),
                IsRequired = true,
                Caption = "UPI A/C",
                MstTypeGroup = new MstType()
                {
                    Id = Convert.ToInt64(MstTypeGroups.BankAccount),
                    Name = MstTypeGroups.BankAccount.ToString()
                },
                TableName = ERPTables.FI_Trans_ERP_SalesHeader.ToString(),
                TableColumnName = ERPTableColumns.UPIAccId.ToString(),
                Position = position,
                Address = address,
                EditCatogery = EditCatogery.Undefined.ToString(),
                CommonMst = new CommonMstData() { Id = LoginUserSession._userWiseBranchPreferences.UPIAccId },
                IsPopupColumn = true
            };
            if (new FVersionHelper().CheckVersion())
                colData.IsHidden = true;
        }
    }
    /// <summary>
    /// Popup combo on the BillDetailsLedger master group. Only the group Id is set, and IsRequired
    /// is left unset, unlike the cash, card and UPI account columns.
    /// </summary>
    public struct ERPLoyalityAccount
    {
        public TransColumnPropertiesData colData;

        public ERPLoyalityAccount(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.LoyalityAccId.ToString(),
                DataType = FDataTypes.Combo.ToString(),
                Caption = "Loyality A/C",
                MstTypeGroup = new MstType()
                {
                    Id = Convert.ToInt64(MstTypeGroups.BillDetailsLedger)
                },
                TableName = ERPTables.FI_Trans_ERP_SalesHeader.ToString(),
                TableColumnName = FTableColumns.LoyalityAccId.ToString(),
                Position = position,
                Address = address,
                EditCatogery = EditCatogery.Undefined.ToString(),
                CommonMst = new CommonMstData() { Id = LoginUserSession._userWiseBranchPreferences.BillDiscAccId },
                IsPopupColumn = true
            };
            if (new FVersionHelper().CheckVersion())
                colData.IsHidden = true;
        }
    }
    /// <summary>
    /// Bold currency column at font size 14 holding the cash amount, mapped to CashAmt. There is no
    /// version check, so CheckVersion never hides it.
    /// </summary>
    public struct ERPCash
    {
        public TransColumnPropertiesData colData;

        public ERPCash(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = ERPTransCols.CashAmt.ToString(),
                Caption = "Cash",
                DataType = FDataTypes.Currency.ToString(),
                Position = position,
                Address = address,
                FontWeight = "Bold",
                FontSize = 14,
                TableName = ERPTables.FI_Trans_ERP_SalesHeader.ToString(),
                TableColumnName = ERPTableColumns.CashAmt.ToString(),
                EditCatogery = EditCatogery.Undefined.ToString()
            };
        }
    }
    /// <summary>
    /// Same bold, size-14 currency layout as ERPCash, mapped to the CardAmt column of the sales
    /// header.
    /// </summary>
    public struct ERPCard
    {
        public TransColumnPropertiesData colData;

        public ERPCard(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = ERPTransCols.CardAmt.ToString(),
                Caption = "Card",
                DataType = FDataTypes.Currency.ToString(),
                Position = position,
                Address = address,
                FontWeight = "Bold",
                FontSize = 14,
                TableName = ERPTables.FI_Trans_ERP_SalesHeader.ToString(),
                TableColumnName = ERPTableColumns.CardAmt.ToString(),
                EditCatogery = EditCatogery.Undefined.ToString()
            };
        }
    }
    /// <summary>
    /// Same bold, size-14 currency layout as ERPCash and ERPCard, mapped to the UPI column of the
    /// sales header.
    /// </summary>
    public struct ERPUPI
    {
        public TransColumnPropertiesData colData;

        public ERPUPI(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = ERPTransCols.UPI.ToString(),
                DataType = FDataTypes.Currency.ToString(),
                Position = position,
                Address = address,
                FontWeight = "Bold",
                FontSize = 14,
                TableName = ERPTables.FI_Trans_ERP_SalesHeader.ToString(),
                TableColumnName = ERPTableColumns.UPI.ToString(),
                EditCatogery = EditCatogery.Undefined.ToString()
            };
        }
    }
    /// <summary>
    /// Takes its caption from the caller. It is always hidden and read-only, so users neither see
    /// nor edit it in the grid, and any value must be set from code.
    /// </summary>
    public struct ERPRedeemValue
    {
        public TransColumnPropertiesData colData;

        public ERPRedeemValue(int position, string address,string caption)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.Redeemvalue.ToString(),
                DataType = FDataTypes.Currency.ToString(),
                TableName = ERPTables.FI_Trans_ERP_SalesHeader.ToString(),
                TableColumnName = FTableColumns.Redeemvalue.ToString(),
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
    /// Required popup combo on the Expenses master group, mapped to BillDiscAccId. Its default is
    /// the BillDiscAccId branch preference, and it is hidden when CheckVersion returns true.
    /// </summary>
    public struct ERPBillDiscAccount
    {
        public TransColumnPropertiesData colData;
        public ERPBillDiscAccount(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = ERPTransCols.BillDiscAccId.ToString(),
                DataType = FDataTypes.Combo.ToString(),
                Caption = "BillDisc A/C",
                IsRequired = true,
                MstTypeGroup = new MstType()
                {
                    Id = Convert.ToInt64(MstTypeGroups.Expenses)
                },
                TableName = ERPTables.FI_Trans_ERP_SalesHeader.ToString(),
                TableColumnName = ERPTableColumns.BillDiscAccId.ToString(),
                Position = position,
                Address = address,
                EditCatogery = EditCatogery.Undefined.ToString(),
                CommonMst = new CommonMstData() { Id = LoginUserSession._userWiseBranchPreferences.BillDiscAccId },
                IsPopupColumn = true
            };
            if (new FVersionHelper().CheckVersion())
                colData.IsHidden = true;
        }
    }

    /// <summary>
    /// Hidden popup currency column for the bill discount rate. Unlike the bill discount account,
    /// it is not required and sets no edit category.
    /// </summary>
    public struct ERPBillDiscRate
    {
        public TransColumnPropertiesData colData;
        public ERPBillDiscRate(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = ERPTransCols.BillDiscRate.ToString(),
                DataType = FDataTypes.Currency.ToString(),
                IsHidden = true,
                Caption = "Bill Disc Rate",
                TableName = ERPTables.FI_Trans_ERP_SalesHeader.ToString(),
                TableColumnName = ERPTableColumns.BillDiscRate.ToString(),
                Position = position,
                Address = address,
                IsPopupColumn = true
            };
        }
    }
    /// <summary>
    /// Hidden popup currency column for the bill discount amount, mapped to BillDisc. It sits
    /// alongside the rate column and is set up the same way.
    /// </summary>
    public struct ERPBillDisc
    {
        public TransColumnPropertiesData colData;
        public ERPBillDisc(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = ERPTransCols.BillDisc.ToString(),
                DataType = FDataTypes.Currency.ToString(),
                IsHidden = true,
                Caption = "Bill Disc",
                Position = position,
                Address = address,
                TableName = ERPTables.FI_Trans_ERP_SalesHeader.ToString(),
                TableColumnName = ERPTableColumns.BillDisc.ToString(),
                IsPopupColumn = true
            };
        }
    }
    /// <summary>
    /// The caller decides whether it is read-only or hidden and sets its width, so different
    /// screens can show or hide the same column. The column name CVAmount maps to the table column
    /// CVAmt.
    /// </summary>
    public struct ERPCVAmount
    {
        public TransColumnPropertiesData colData;
        public ERPCVAmount(int position, string address, bool isReadonly, bool isHidden,double width)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = ERPTransCols.CVAmount.ToString(),
                DataType = FDataTypes.Currency.ToString(),
                TableName = ERPTables.FI_Trans_ERP_SalesHeader.ToString(),
                TableColumnName = ERPTableColumns.CVAmt.ToString(),
                IsHidden = isHidden,
                Caption = "CV Value",
                Position = position,
                Address = address,
                IsReadOnly = isReadonly,
                Width=width,
                IsPopupColumn = true
            };
        }
    }
    /// <summary>
    /// Number column with no table mapping. The caller sets the read-only flag, visibility and
    /// width.
    /// </summary>
    public struct ERPCVPendingId
    {
        public TransColumnPropertiesData colData;
        public ERPCVPendingId(int position, string address, bool isReadonly, bool isHidden,double width)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = ERPTransCols.CVPendingId.ToString(),
                DataType = FDataTypes.Number.ToString(),
                IsHidden = isHidden,
                Caption = "CV PendingId",
                Position = position,
                Address = address,
                IsReadOnly = isReadonly,
                Width=width
            };
        }
    }
    /// <summary>
    /// Text column whose popup flag, read-only flag, visibility and width all come from the caller.
    /// DisableEnterKey is always set.
    /// </summary>
    public struct ERPCVNo
    {
        public TransColumnPropertiesData colData;
        public ERPCVNo(int position, string address, bool isReadonly, bool isHidden, bool isPopup,double width)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = ERPTransCols.CVNo.ToString(),
                DataType = FDataTypes.Text.ToString(),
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
    /// <summary>
    /// Read-only bold currency column with a fixed height of 30 and font size 14, mapped to Refund.
    /// It has no caption.
    /// </summary>
    public struct ERPRefund
    {
        public TransColumnPropertiesData colData;
        public ERPRefund(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = ERPTransCols.Refund.ToString(),
                DataType = FDataTypes.Currency.ToString(),
                Position = position,
                Address = address,
                IsReadOnly = true,
                Height = 30,
                FontSize=14,
                FontWeight = "Bold",
                TableName = ERPTables.FI_Trans_ERP_SalesHeader.ToString(),
                TableColumnName = ERPTableColumns.Refund.ToString(),
                EditCatogery = EditCatogery.Undefined.ToString()
            };
        }
    }
    /// <summary>
    /// Read-only popup currency column captioned "Ex Value", mapped to ExchangeAmt in the sales
    /// header.
    /// </summary>
    public struct ERPExchangeAmount
    {
        public TransColumnPropertiesData colData;
        public ERPExchangeAmount(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = ERPTransCols.ExchangeAmt.ToString(),
                DataType = FDataTypes.Currency.ToString(),
                TableName = ERPTables.FI_Trans_ERP_SalesHeader.ToString(),
                TableColumnName = ERPTableColumns.ExchangeAmt.ToString(),
                Caption = "Ex Value",
                Position = position,
                Address = address,
                IsReadOnly = true,
                IsPopupColumn = true
            };
        }
    }
    /// <summary>
    /// Required combo on the Bin master group. Unlike the payment columns it maps to the ERP
    /// header, not the sales header. It uses the UnifyData edit category and defaults to the BinId
    /// branch preference.
    /// </summary>
    public struct ERPStorageBin
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// The caller's position is post-incremented. For example, if the caller passes a variable
        /// holding 3, this column gets position 3 and the variable holds 4 afterwards, ready for
        /// the next column.
        /// </summary>
        public ERPStorageBin(ref int position, string address) : this(position++, address)
        {
        }

        public ERPStorageBin(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = ERPTransCols.BinId.ToString(),
                Caption = "Storage Bin",
                DataType = FDataTypes.Combo.ToString(),
                IsRequired = true,
                MstTypeGroup = new MstType()
                {
                    Id = Convert.ToInt64(MstTypeGroups.Bin)
                },
                TableName = ERPTables.FI_Trans_ERP_Header.ToString(),
                TableColumnName = ERPTableColumns.BinId.ToString(),
                Position = position,
                Address = address,
                EditCatogery = EditCatogery.UnifyData.ToString(),
                CommonMst = new CommonMstData() { Id = LoginUserSession._userWiseBranchPreferences.BinId }
            };
            if (new FVersionHelper().CheckVersion())
                colData.IsHidden = true;
        }
    }
    /// <summary>
    /// Required combo mapped to the production header. It sets neither a master group nor a
    /// default, unlike ERPStorageBin.
    /// </summary>
    public struct ERPWIPStorageBin
    {
        public TransColumnPropertiesData colData;
        public ERPWIPStorageBin(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = ProductionColNames.WIPBinId.ToString(),
                Caption = "WIP Bin",
                DataType = FDataTypes.Combo.ToString(),
                IsRequired = true,
                TableName = ProductionTables.FI_Trans_ProductionHeader.ToString(),
                TableColumnName = ProductionColNames.WIPBinId.ToString(),
                Position = position,
                Address = address,
                EditCatogery = EditCatogery.UnifyData.ToString()
            };
        }
    }
    /// <summary>
    /// Set up the same way as the WIP bin, mapped to ExcessBinId in the production header. It has
    /// no master group or default either.
    /// </summary>
    public struct ERPExcessStorageBin
    {
        public TransColumnPropertiesData colData;
        public ERPExcessStorageBin(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = ProductionColNames.ExcessBinId.ToString(),
                Caption = "Excess Storage Bin",
                DataType = FDataTypes.Combo.ToString(),
                IsRequired = true,
                TableName = ProductionTables.FI_Trans_ProductionHeader.ToString(),
                TableColumnName = ProductionColNames.ExcessBinId.ToString(),
                Position = position,
                Address = address,
                EditCatogery = EditCatogery.UnifyData.ToString()
            };
        }
    }
    /// <summary>
    /// Unlike the WIP and excess bins, it sets the Bin master group, though it still has no default
    /// from the branch preferences.
    /// </summary>
    public struct ERPDMStorageBin
    {
        public TransColumnPropertiesData colData;
        public ERPDMStorageBin(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = ProductionColNames.DMBinId.ToString(),
                Caption = "Damage Bin",
                DataType = FDataTypes.Combo.ToString(),
                IsRequired = true,
                MstTypeGroup = new MstType()
                {
                    Id = Convert.ToInt64(MstTypeGroups.Bin)
                },
                TableName = ProductionTables.FI_Trans_ProductionHeader.ToString(),
                TableColumnName = ProductionColNames.DMBinId.ToString(),
                Position = position,
                Address = address,
                EditCatogery = EditCatogery.UnifyData.ToString()
            };
        }
    }

    /// <summary>
    /// The column name is BranchId, but it maps to the FromBranchId column of the invoice table and
    /// is captioned "From Branch". It is a required combo on the Branch group.
    /// </summary>
    public struct ERPBranchTransfered
    {
        public TransColumnPropertiesData colData;
        public ERPBranchTransfered(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.BranchId.ToString(),
                DataType = FDataTypes.Combo.ToString(),
                IsRequired = true,
                MstTypeGroup = new MstType()
                {
                    Id = Convert.ToInt64(MstTypeGroups.Branch)
                },
                TableName = FTables.FI_Trans_Invoice.ToString(),
                TableColumnName = FTableColumns.FromBranchId.ToString(),
                Position = position,
                Address = address,
                Caption= "From Branch"
            };
        }
    }
    /// <summary>
    /// Optional combo, since IsRequired is not set, on the PriceList master group in the ERP
    /// header. It defaults to the PriceListId branch preference.
    /// </summary>
    public struct ERPPriceList
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Same post-increment overload as ERPStorageBin: the column takes the current value and
        /// the caller's variable moves one forward.
        /// </summary>
        public ERPPriceList(ref int position, string address) : this(position++, address)
        {
        }

        public ERPPriceList(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = ERPTransCols.PriceListId.ToString(),
                DataType = FDataTypes.Combo.ToString(),
                Caption = "Price List",
                MstTypeGroup = new MstType()
                {
                    Id = Convert.ToInt64(MstTypeGroups.PriceList)
                },
                TableName = ERPTables.FI_Trans_ERP_Header.ToString(),
                TableColumnName = ERPTableColumns.PriceListId.ToString(),
                Position = position,
                Address = address,
                EditCatogery = EditCatogery.Undefined.ToString(),
                CommonMst = new CommonMstData() { Id = LoginUserSession._userWiseBranchPreferences.PriceListId }
            };
            if (new FVersionHelper().CheckVersion())
                colData.IsHidden = true;
        }
    }
    /// <summary>
    /// Same column name and table mapping as ERPPriceList, but it starts hidden and carries no
    /// default from the branch preferences.
    /// </summary>
    public struct SPPriceList
    {
        public TransColumnPropertiesData colData;
        public SPPriceList(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = ERPTransCols.PriceListId.ToString(),
                DataType = FDataTypes.Combo.ToString(),
                Caption = "Price List",
                MstTypeGroup = new MstType()
                {
                    Id = Convert.ToInt64(MstTypeGroups.PriceList)
                },
                TableName = ERPTables.FI_Trans_ERP_Header.ToString(),
                TableColumnName = ERPTableColumns.PriceListId.ToString(),
                Position = position,
                Address = address,
                EditCatogery = EditCatogery.Undefined.ToString(),
                IsHidden =true
            };
            if (new FVersionHelper().CheckVersion())
                colData.IsHidden = true;
        }
    }
    /// <summary>
    /// Required combo on the BarcodePolicy group. Its column name comes from FCols, while its table
    /// column comes from ERPTableColumns, in the ERP header.
    /// </summary>
    public struct ERPBarcodePolicy
    {
        public TransColumnPropertiesData colData;
        public ERPBarcodePolicy(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.BarcodePolicyId.ToString(),
                DataType = FDataTypes.Combo.ToString(),
                Caption = "Barcode Policy",
                MstTypeGroup = new MstType()
                {
                    Id = Convert.ToInt64(MstTypeGroups.BarcodePolicy)
                },
                TableName = ERPTables.FI_Trans_ERP_Header.ToString(),
                TableColumnName = ERPTableColumns.BarcodePolicyId.ToString(),
                Position = position,
                Address = address,
                IsRequired = true
            };
        }
    }
    /// <summary>
    /// Hidden button with no table mapping; the purchase voucher prints the clicked row's barcodes.
    /// </summary>
    public struct ERPBCPrint
    {
        public TransColumnPropertiesData colData;
        public ERPBCPrint(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = ERPTransCols.BCPrint.ToString(),
                DataType = FDataTypes.Button.ToString(),
                Caption = "BC Print",
                Position = position,
                Address = address,
                Width=100,
                IsHidden=true,
            };
        }
    }

    /// <summary>
    /// Required combo on the Size master group with a fixed width of 100 and no table mapping.
    /// </summary>
    public struct ERPFromSize
    {
        public TransColumnPropertiesData colData;
        public ERPFromSize(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = ERPTransCols.FromSize.ToString(),
                DataType = FDataTypes.Combo.ToString(),
                Caption = "From Size",
                MstTypeGroup = new MstType()
                {
                    Id = Convert.ToInt64(MstTypeGroups.Size)
                },
                Position = position,
                Address = address,
                IsRequired = true,
                Width=100,
            };
        }
    }

    /// <summary>
    /// Same setup as ERPFromSize; only the column name and the caption differ.
    /// </summary>
    public struct ERPToSize
    {
        public TransColumnPropertiesData colData;
        public ERPToSize(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = ERPTransCols.ToSize.ToString(),
                DataType = FDataTypes.Combo.ToString(),
                Caption = "To Size",
                MstTypeGroup = new MstType()
                {
                    Id = Convert.ToInt64(MstTypeGroups.Size)
                },
                Position = position,
                Address = address,
                IsRequired = true,
                Width = 100,
            };
        }
    }

    /// <summary>
    /// Unlike the other Add buttons, this one uses the VersionData edit category.
    /// </summary>
    public struct ERPAddProducts
    {
        public TransColumnPropertiesData colData;
        public ERPAddProducts(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = ERPTransCols.AddProducts.ToString(),
                DataType = FDataTypes.Button.ToString(),
                Caption = "Add",
                Position = position,
                Address = address,
                DisableEnterKey = true,
                EditCatogery = EditCatogery.VersionData.ToString(),
            };
        }
    }
    /// <summary>
    /// Several Add columns share the caption "Add" and are told apart only by column name.
    /// </summary>
    public struct ERPSOAdd
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Its width of 60 makes it narrower than the other Add buttons, which are 100 wide or
        /// leave the width unset.
        /// </summary>
        public ERPSOAdd(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = ERPTransCols.SOAdd.ToString(),
                DataType = FDataTypes.Button.ToString(),
                Caption = "Add",
                Position = position,
                Address = address,
                Width=60,
                DisableEnterKey = true
            };
        }
    }
    /// <summary>
    /// Column name GarmentsAdd, width 100, with the Enter key disabled like the other Add buttons.
    /// </summary>
    public struct ERPGRMNTAddProducts
    {
        public TransColumnPropertiesData colData;
        public ERPGRMNTAddProducts(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = ERPTransCols.GarmentsAdd.ToString(),
                DataType = FDataTypes.Button.ToString(),
                Caption = "Add",
                Width=100,
                Position = position,
                Address = address,
                DisableEnterKey = true
            };
        }
    }

    /// <summary>
    /// Required combo on the Branch group with a caption supplied by the caller. Its table mapping
    /// comes from FCols.TableBranch and FCols.BranchId rather than from an ERP transaction table.
    /// </summary>
    public struct ERPToBranch
    {
        public TransColumnPropertiesData colData;
        public ERPToBranch(int position, string address, string caption)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = ERPTransCols.ToBranchId.ToString(),
                DataType = FDataTypes.Combo.ToString(),
                IsRequired = true,
                MstTypeGroup = new MstType()
                {
                    Id = Convert.ToInt64(MstTypeGroups.Branch)
                },
                TableName = FCols.TableBranch.ToString(),
                TableColumnName = FCols.BranchId.ToString(),
                Position = position,
                Address = address,
                Caption = caption
            };
        }
    }

    /// <summary>
    /// Required combo on the Location group in the ERP header. It defaults to the LocationId branch
    /// preference and is hidden when CheckVersion returns true.
    /// </summary>
    public struct ERPLocation
    {
        public TransColumnPropertiesData colData;
        public ERPLocation(ref int position, string address) : this(position++, address)
        {
        }

        public ERPLocation(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = ERPTransCols.LocationId.ToString(),
                Caption = "Location",
                DataType = FDataTypes.Combo.ToString(),
                IsRequired = true,
                MstTypeGroup = new MstType()
                {
                    Id = Convert.ToInt64(MstTypeGroups.Location)
                },
                TableName = ERPTables.FI_Trans_ERP_Header.ToString(),
                TableColumnName = ERPTableColumns.LocationId.ToString(),
                Position = position,
                Address = address,
                CommonMst = new CommonMstData() { Id = LoginUserSession._userWiseBranchPreferences.LocationId }
            };
            if (new FVersionHelper().CheckVersion())
                colData.IsHidden = true;
        }
    }
    /// <summary>
    /// Its column name is the literal "OutAdd" rather than the text of an enum member, so any code
    /// that looks the column up by name must use that exact string.
    /// </summary>
    public struct ERPOutAdd
    {
        public TransColumnPropertiesData colData;
        public ERPOutAdd(ref int position, string address) : this(position++, address)
        {
        }

        public ERPOutAdd(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = "OutAdd",
                DataType = FDataTypes.Button.ToString(),
                Caption = "Add",
                Position = position,
                Address = address,
                DisableEnterKey = true,
                Width = 100
            };
        }
    }
    /// <summary>
    /// Required text column, 190 wide, with the Enter key disabled. The column name is
    /// FCols.BarcodeId.
    /// </summary>
    public struct ERPProductOutBarcode
    {
        public TransColumnPropertiesData colData;
        public ERPProductOutBarcode(ref int position, string address) : this(position++, address)
        {
        }

        public ERPProductOutBarcode(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.BarcodeId.ToString(),
                DataType = FDataTypes.Text.ToString(),
                Caption = "Barcode",
                Position = position,
                Address = address,
                IsRequired = true,
                Width = 190,
                DisableEnterKey = true,
            };
        }
    }

    /// <summary>
    /// Same width and Enter-key setting as ERPProductOutBarcode, but it is hidden and not marked
    /// required.
    /// </summary>
    public struct ERPNSBarcode
    {
        public TransColumnPropertiesData colData;
        public ERPNSBarcode(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.NSBarcode.ToString(),
                DataType = FDataTypes.Text.ToString(),
                Caption = "NSBarcode",
                Position = position,
                Address = address,
                Width = 190,
                IsHidden=true,
                DisableEnterKey = true
            };
        }
    }

    /// <summary>
    /// The buttons below use OtherTabId to link to another tab or filter. Most are
    /// hidden and rely on a tooltip instead of a caption.
    /// </summary>
    public struct ERPSearchPanel
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Same post-increment overload as ERPStorageBin: the column takes the current value and
        /// the caller's variable moves one forward.
        /// </summary>
        public ERPSearchPanel(ref int position, string address) : this(position++, address)
        {
        }

        public ERPSearchPanel(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = ERPTransCols.SP.ToString(),
                DataType = FDataTypes.Button.ToString(),
                OtherTabId = Convert.ToInt32(FOtherTabs.GridHeaderSPFilter),
                Position = position,
                Address = address,
                ToolTip = "Search Panel",
                IsHidden = true
            };
        }
    }


    /// <summary>
    /// Hidden, read-only text column with no caption and no table mapping.
    /// </summary>
    public struct ERPLCodeId
    {
        public TransColumnPropertiesData colData;
        public ERPLCodeId(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = ERPTransCols.LCodeId.ToString(),
                DataType = FDataTypes.Text.ToString(),
                IsReadOnly=true,
                Position=position,
                Address=address,
                IsHidden=true
            };
        }
    }

    /// <summary>
    /// Hidden button that links through OtherTabId to GridHeaderAHSFilter and is labelled only by
    /// its "Adhoc Stock" tooltip.
    /// </summary>
    public struct ERPAdhocStock
    {
        public TransColumnPropertiesData colData;

        public ERPAdhocStock(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = ERPTransCols.AS.ToString(),
                DataType = FDataTypes.Button.ToString(),
                OtherTabId = Convert.ToInt32(FOtherTabs.GridHeaderAHSFilter),
                Position = position,
                Address = address,
                ToolTip = "Adhoc Stock",
                IsHidden = true
            };
        }
    }
    /// <summary>
    /// The only visible button in this group; it carries both a caption and a tooltip.
    /// </summary>
    public struct ERPGetData
    {
        public TransColumnPropertiesData colData;

        public ERPGetData(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = ERPTransCols.GetData.ToString(),
                DataType = FDataTypes.Button.ToString(),
                OtherTabId = Convert.ToInt32(FOtherTabs.FilterInvoice),
                Position = position,
                Address = address,
                Caption = "Invoices Search",
                ToolTip = "Invoices Search"
            };
        }
    }
    /// <summary>
    /// Hidden checkbox with no text label and no OtherTabId, identified only by its tooltip.
    /// </summary>
    public struct ERPEnableFootWear
    {
        public TransColumnPropertiesData colData;

        public ERPEnableFootWear(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = ERPTransCols.EFW.ToString(),
                DataType = FDataTypes.CheckBoxWithoutText.ToString(),
                Position = position,
                Address = address,
                ToolTip = "Enable FootWear",
                IsHidden = true
            };
        }
    }

    /// <summary>
    /// Hidden checkbox that links through OtherTabId to FindCV. Unlike ERPEnableFootWear, it uses
    /// the CheckBox type rather than CheckBoxWithoutText.
    /// </summary>
    public struct ERPCV
    {
        public TransColumnPropertiesData colData;
        public ERPCV(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = ERPTransCols.CV.ToString(),
                DataType = FDataTypes.CheckBox.ToString(),
                OtherTabId = Convert.ToInt32(FOtherTabs.FindCV),
                Position = position,
                Address = address,
                ToolTip = "Credit Voucher",
                IsHidden = true
            };
        }
    }




    #endregion
}
