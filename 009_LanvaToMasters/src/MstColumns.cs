/*
 * Builds one column description per struct for master and branch preference screens. Each struct
 * holds a single FMstColumnPropertiesData, which its constructor fills with the caller's position
 * and address plus fixed settings: column name, data type, caption, width, source table and
 * column, and flags. Names and types are stored as text taken from enum member names through
 * ToString or nameof. No state is shared between the structs, and every constructor call builds a
 * new object. The two SGST structs also ask ZRAHelper, after building, whether to swap their
 * caption.
 */
using CalroVio.Enums;
using TellaDex.Helpers;
using ZenviRex.MastersData;
using CalveRel.Constants;
using LanvaTo.Masters.MstColumns;
using System;
using System.Collections.Generic;

namespace LanvaTo.Masters
{
    /// <summary>
    /// Column description for the branch id. It is the only struct here with IsReadOnly set and the
    /// only one typed Number. It sets no TableName or TableColumnName, unlike most of the structs
    /// below.
    /// </summary>
    public struct MstBranchId
    {
        /// <summary>
        /// Sole field and the whole payload of the struct; callers read it after construction. A
        /// struct made through the implicit parameterless constructor, as in new MstBranchId(),
        /// skips the body below, so colData then holds its default value and none of these
        /// settings.
        /// </summary>
        public FMstColumnPropertiesData colData;
        /// <summary>
        /// position and address are copied into the descriptor unchanged. Nothing here checks their
        /// range or tests for null, so a null address is stored as null.
        /// </summary>
        public MstBranchId(int position, string address)
        {
            // Enum ToString yields the member name, so ColumnName becomes the text "BranchId" and
            // DataType the name of FDataTypes.Number. Renaming an enum member therefore changes
            // the stored text.
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColNames.BranchId.ToString(),
                DataType = FDataTypes.Number.ToString(),
                Caption = "Branch Id",
                Position = position,
                Address = address,
                IsReadOnly = true,
                Width = 200,
            };
        }
    }

    /// <summary>
    /// Hidden column for the menu item id, typed as Text. Its TableName comes from
    /// MstTableNames.MstBranchId, and its TableColumnName matches ColumnName.
    /// </summary>
    public struct MstMenuItemId
    {
        public FMstColumnPropertiesData colData;
        public MstMenuItemId(int position, string address)
        {
            // IsHidden is set and IsReadOnly is not, so this column differs from the branch id in
            // both flags. Width 200 is still stored alongside IsHidden.
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColNames.MenuItemId.ToString(),
                DataType = FDataTypes.Text.ToString(),
                TableName = MstTableNames.MstBranchId.ToString(),
                TableColumnName = MstColNames.MenuItemId.ToString(),
                Caption = "MenuItem Id",
                Position = position,
                Address = address,
                Width = 200,
                IsHidden = true,
            };
        }
    }

    /// <summary>
    /// Minimal descriptor for the Type column. It sets no Width, MstTypeGroup or flags, so those
    /// keep whatever values FMstColumnPropertiesData starts with.
    /// </summary>
    public struct MstType1
    {
        public FMstColumnPropertiesData colData;
        public MstType1(int position, string address)
        {
            // ColumnName and TableColumnName both come from MstColNames.Type, so both resolve to
            // the same text, and the table is MstTableNames.Mst.
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColNames.Type.ToString(),
                DataType = FDataTypes.Entry.ToString(),
                TableName = MstTableNames.Mst.ToString(),
                TableColumnName = MstColNames.Type.ToString(),
                Caption = "Type",
                Position = position,
                Address = address,
            };
        }
    }

    #region Sales


    #region PriceList
    #region Master
    /// <summary>
    /// Price list picker for master-level preferences, bound to MstPartyPreferences.PriceListId and
    /// typed Entry.
    /// </summary>
    public struct MstPriceList
    {
        public FMstColumnPropertiesData colData;

        public MstPriceList(int position, string address)
        {
            // Convert.ToInt64 on an enum member returns its underlying numeric value, so
            // MstTypeGroup.Id holds the number behind MstTypeId.MstSalesPriceType. This struct
            // reads that id from the MstTypeId enum, whereas BrMstPriceList reads it from
            // MstTypeGroups.
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColNames.PriceListId.ToString(),
                DataType = FDataTypes.Entry.ToString(),
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeId.MstSalesPriceType) },
                TableName = MstTableNames.MstPartyPreferences.ToString(),
                TableColumnName = MstColNames.PriceListId.ToString(),
                Caption = "PriceList",
                Position = position,
                Address = address,
                Width = 200,
            };
        }
    }

    #endregion Master
    #region Branch
    /// <summary>
    /// Branch-level counterpart of MstPriceList. It uses the same ColumnName and TableColumnName
    /// (PriceListId), but the value is stored in MstBranchPreferences and tagged with EditCatogery
    /// Counter.
    /// </summary>
    public struct BrMstPriceList
    {
        public FMstColumnPropertiesData colData;

        public BrMstPriceList(int position, string address)
        {
            // EditCatogery holds the name of EditCatogery.Counter. Among the structs here it is
            // set on this one, on every tax input and output account except SGST input, on the
            // bill discount account and on the four UPI accounts, but not on cash or card.
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColNames.PriceListId.ToString(),
                DataType = FDataTypes.Entry.ToString(),
                Caption = "Price List(Only For Sales)",
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeGroups.MstSalesPriceType) },
                TableName = MstTableNames.MstBranchPreferences.ToString(),
                TableColumnName = MstColNames.PriceListId.ToString(),
                Position = position,
                Address = address,
                EditCatogery = EditCatogery.Counter.ToString(),
                Width = 200,
            };
        }
    }
    #endregion Branch
    #endregion


    /// <summary>
    /// Required sales account column in MstBranchPreferences. Its lookup id is taken from
    /// MstTypeId.MstSalesAccount.
    /// </summary>
    public struct MstSalesAccount
    {
        public FMstColumnPropertiesData colData;

        public MstSalesAccount(int position, string address)
        {
            // IsRequired is set here and on the three sales and purchase account structs that
            // follow. Unlike the tax accounts, these four use DataType Entry rather than Numary.
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColNames.SalesAccId.ToString(),
                DataType = FDataTypes.Entry.ToString(),
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeId.MstSalesAccount) },
                TableName = MstTableNames.MstBranchPreferences.ToString(),
                TableColumnName = MstColNames.SalesAccId.ToString(),
                Caption = "Sales Account",
                Position = position,
                Address = address,
                Width = 200,
                IsRequired = true,
            };
        }
    }

    /// <summary>
    /// Sales return account. It shares the MstTypeGroup id of MstSalesAccount, and only ColumnName,
    /// TableColumnName and Caption differ.
    /// </summary>
    public struct MstSalesReturnAccount
    {
        public FMstColumnPropertiesData colData;

        public MstSalesReturnAccount(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColNames.SalesReturnAccId.ToString(),
                DataType = FDataTypes.Entry.ToString(),
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeId.MstSalesAccount) },
                TableName = MstTableNames.MstBranchPreferences.ToString(),
                TableColumnName = MstColNames.SalesReturnAccId.ToString(),
                Caption = "Sales Return Account",
                Position = position,
                Address = address,
                Width = 200,
                IsRequired = true,
            };
        }
    }


    /// <summary>
    /// Required purchase account column stored in MstBranchPreferences.PurchaseAccId. Its lookup id
    /// comes from MstTypeId.MstPurchaseAccount.
    /// </summary>
    public struct MstPurchaseAccount
    {
        public FMstColumnPropertiesData colData;

        public MstPurchaseAccount(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColNames.PurchaseAccId.ToString(),
                DataType = FDataTypes.Entry.ToString(),
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeId.MstPurchaseAccount) },
                TableName = MstTableNames.MstBranchPreferences.ToString(),
                TableColumnName = MstColNames.PurchaseAccId.ToString(),
                Caption = "Purchase Account",
                Position = position,
                Address = address,
                Width = 200,
                IsRequired = true,
            };
        }
    }

    /// <summary>
    /// Purchase return account. It is built like MstPurchaseAccount with the same MstTypeGroup id
    /// and differs only in the column names and caption.
    /// </summary>
    public struct MstPurchaseReturnAccount
    {
        public FMstColumnPropertiesData colData;

        public MstPurchaseReturnAccount(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColNames.PurchaseReturnAccId.ToString(),
                DataType = FDataTypes.Entry.ToString(),
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeId.MstPurchaseAccount) },
                TableName = MstTableNames.MstBranchPreferences.ToString(),
                TableColumnName = MstColNames.PurchaseReturnAccId.ToString(),
                Caption = "Purchase Return Account",
                Position = position,
                Address = address,
                Width = 200,
                IsRequired = true,
            };
        }
    }

    /// <summary>
    /// Hidden column captioned "Customer Group". Its ColumnName and TableColumnName both come from
    /// MstColNames.SalesUnitId, and its table is MstPreferences.
    /// </summary>
    public struct MstCustomerGroup
    {
        public FMstColumnPropertiesData colData;

        public MstCustomerGroup(int position, string address)
        {
            // No Width is set here, so unlike most structs in this file the width is left at the
            // descriptor's starting value.
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColNames.SalesUnitId.ToString(),
                DataType = FDataTypes.Entry.ToString(),
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeId.MstCustomerGroup) },
                TableName = MstTableNames.MstPreferences.ToString(),
                TableColumnName = MstColNames.SalesUnitId.ToString(),
                Caption = "Customer Group",
                Position = position,
                Address = address,
                IsHidden = true,
            };
        }
    }

    /// <summary>
    /// Party column captioned for sales only and typed Numary. Its lookup id is taken from
    /// MstTypeGroups.MstCustomer, and it is stored in MstBranchPreferences.AccountId.
    /// </summary>
    public struct MstParty
    {
        public FMstColumnPropertiesData colData;

        public MstParty(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColNames.AccountId.ToString(),
                DataType = FDataTypes.Numary.ToString(),
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeGroups.MstCustomer) },
                TableName = MstTableNames.MstBranchPreferences.ToString(),
                TableColumnName = MstColNames.AccountId.ToString(),
                Caption = "Party(Only For Sales)",
                Position = position,
                Address = address,
                Width = 200,
            };
        }
    }


    #endregion

    #region TAX

    #region MASTER

    #region CGST

    /// <summary>
    /// CGST input account. Like every tax account struct below, it is Numary, required and stored
    /// in MstBranchPreferences.
    /// </summary>
    public struct MstCGSTAccount
    {
        public FMstColumnPropertiesData colData;

        public MstCGSTAccount(int position, string address)
        {
            // MstTypeGroup uses MstTypeGroups.MstSalesTaxOnInputAccount. Every input and output
            // tax account struct in this file, CGST, SGST, IGST and Cess alike, uses that same id.
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColNames.CGSTInputAccId.ToString(),
                DataType = FDataTypes.Numary.ToString(),
                Caption = "CGST INPUT A/C",
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeGroups.MstSalesTaxOnInputAccount) },
                TableName = MstTableNames.MstBranchPreferences.ToString(),
                TableColumnName = MstColNames.CGSTInputAccId.ToString(),
                Position = position,
                Address = address,
                EditCatogery = EditCatogery.Counter.ToString(),
                Width = 200,
                IsRequired = true,
            };
        }
    }
    /// <summary>
    /// CGST output account. It differs from MstCGSTAccount only in ColumnName, TableColumnName and
    /// Caption.
    /// </summary>
    public struct MstOutputCGSTAccount
    {
        public FMstColumnPropertiesData colData;
        public MstOutputCGSTAccount(int position, string address)
        {
            // TableColumnName mirrors ColumnName (CGSTOutputAccId), which is the pattern followed
            // by every branch-preferences struct here.
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColNames.CGSTOutputAccId.ToString(),
                DataType = FDataTypes.Numary.ToString(),
                Caption = "CGST OUTPUT A/C",
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeGroups.MstSalesTaxOnInputAccount) },
                TableName = MstTableNames.MstBranchPreferences.ToString(),
                TableColumnName = MstColNames.CGSTOutputAccId.ToString(),
                Position = position,
                Address = address,
                EditCatogery = EditCatogery.Counter.ToString(),
                Width = 200,
                IsRequired = true,
            };
        }
    }
    #endregion


    #region SGST
    /// <summary>
    /// SGST input account whose caption depends on ZRAHelper. The caption is "SGST INPUT A/C" by
    /// default and becomes "VAT Input A/C" when ZRAValidation returns true. Unlike its output
    /// counterpart, it sets no EditCatogery.
    /// </summary>
    public struct MstSGSTAccount
    {
        public FMstColumnPropertiesData colData;

        public MstSGSTAccount(int position, string address)
        {
            // A new ZRAHelper is created on every construction and used only for the check below.
            // Nothing from it is kept in the struct.
            ZRAHelper zraHelper = new ZRAHelper();

            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColNames.SGSTInputAccId.ToString(),
                DataType = FDataTypes.Numary.ToString(),
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeGroups.MstSalesTaxOnInputAccount) },
                TableColumnName = MstColNames.SGSTInputAccId.ToString(),
                Caption = "SGST INPUT A/C",
                TableName = MstTableNames.MstBranchPreferences.ToString(),
                Position = position,
                Address = address,
                Width = 200,
                IsRequired = true,
            };

            // The check runs after colData is assigned. Under the classic struct rules, reading or
            // changing this.colData before the field is definitely assigned does not compile.
            // Running it afterwards also lets its result overwrite the initializer's caption.
            if (zraHelper.ZRAValidation())
            {
                // Only Caption changes. ColumnName, TableColumnName and the other settings keep
                // their SGST values, so the column still maps to SGSTInputAccId either way.
                this.colData.Caption = "VAT Input A/C";
            }

        }
    }

    /// <summary>
    /// SGST output account with the same ZRAHelper caption swap as MstSGSTAccount, changing "SGST
    /// OUTPUT A/C" to "VAT Output A/C".
    /// </summary>
    public struct MstOutputSGSTAccount
    {
        public FMstColumnPropertiesData colData;
        public MstOutputSGSTAccount(int position, string address)
        {
            // The helper is local to this constructor call, just as in MstSGSTAccount, so each
            // construction asks ZRAValidation afresh.
            ZRAHelper zraHelper = new ZRAHelper();

            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColNames.SGSTOutputAccId.ToString(),
                DataType = FDataTypes.Numary.ToString(),
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeGroups.MstSalesTaxOnInputAccount) },
                TableColumnName = MstColNames.SGSTOutputAccId.ToString(),
                Caption = "SGST OUTPUT A/C",
                TableName = MstTableNames.MstBranchPreferences.ToString(),
                Position = position,
                Address = address,
                EditCatogery = EditCatogery.Counter.ToString(),
                Width = 200,
                IsRequired = true,
            };

            // When ZRAValidation returns false, the initializer's SGST caption stays. When it
            // returns true, the caption is replaced in place on the colData field.
            if (zraHelper.ZRAValidation())
            {
                this.colData.Caption = "VAT Output A/C";
            }

        }
    }
    #endregion

    #region IGST
    /// <summary>
    /// IGST input account. It follows the same settings as the CGST input account, with IGST column
    /// names and no caption swap.
    /// </summary>
    public struct MstIGSTAccount
    {
        public FMstColumnPropertiesData colData;

        public MstIGSTAccount(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColNames.IGSTInputAccId.ToString(),
                DataType = FDataTypes.Numary.ToString(),
                Caption = "IGST INPUT A/C",
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeGroups.MstSalesTaxOnInputAccount) },
                TableName = MstTableNames.MstBranchPreferences.ToString(),
                TableColumnName = MstColNames.IGSTInputAccId.ToString(),
                Position = position,
                Address = address,
                EditCatogery = EditCatogery.Counter.ToString(),
                Width = 200,
                IsRequired = true,
            };
        }
    }
    /// <summary>
    /// IGST output account, stored in MstBranchPreferences.IGSTOutputAccId and otherwise matching
    /// MstIGSTAccount.
    /// </summary>
    public struct MstOutputIGSTAccount
    {
        public FMstColumnPropertiesData colData;
        public MstOutputIGSTAccount(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColNames.IGSTOutputAccId.ToString(),
                DataType = FDataTypes.Numary.ToString(),
                Caption = "IGST OUTPUT A/C",
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeGroups.MstSalesTaxOnInputAccount) },
                TableName = MstTableNames.MstBranchPreferences.ToString(),
                TableColumnName = MstColNames.IGSTOutputAccId.ToString(),
                Position = position,
                Address = address,
                EditCatogery = EditCatogery.Counter.ToString(),
                Width = 200,
                IsRequired = true,
            };
        }
    }
    #endregion

    #region CESS
    /// <summary>
    /// Cess input account, following the same Numary, required and Counter pattern as the other tax
    /// accounts.
    /// </summary>
    public struct MstCessAccount
    {
        public FMstColumnPropertiesData colData;

        public MstCessAccount(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColNames.CessInputAccId.ToString(),
                DataType = FDataTypes.Numary.ToString(),
                Caption = "Cess INPUT A/C",
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeGroups.MstSalesTaxOnInputAccount) },
                TableName = MstTableNames.MstBranchPreferences.ToString(),
                TableColumnName = MstColNames.CessInputAccId.ToString(),
                Position = position,
                Address = address,
                EditCatogery = EditCatogery.Counter.ToString(),
                Width = 200,
                IsRequired = true,
            };
        }
    }
    /// <summary>
    /// Cess output account. It pairs with MstCessAccount and differs only in column names and
    /// caption.
    /// </summary>
    public struct MstOutputCessAccount
    {
        public FMstColumnPropertiesData colData;
        public MstOutputCessAccount(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColNames.CessOutputAccId.ToString(),
                DataType = FDataTypes.Numary.ToString(),
                Caption = "Cess OUTPUT A/C",
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeGroups.MstSalesTaxOnInputAccount) },
                TableName = MstTableNames.MstBranchPreferences.ToString(),
                TableColumnName = MstColNames.CessOutputAccId.ToString(),
                Position = position,
                Address = address,
                EditCatogery = EditCatogery.Counter.ToString(),
                Width = 200,
                IsRequired = true,
            };
        }
    }
    #endregion

    #endregion

    #region BRANCH

    /// <summary>
    /// Bill discount account, required and tagged Counter. Its lookup id comes from
    /// MstTypeGroups.MstSalesDiscAccount.
    /// </summary>
    public struct MstAccBillDiscAccount
    {
        public FMstColumnPropertiesData colData;
        public MstAccBillDiscAccount(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColNames.BillDiscAccId.ToString(),
                DataType = FDataTypes.Numary.ToString(),
                Caption = "BillDisc A/C",
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeGroups.MstSalesDiscAccount) },
                TableName = MstTableNames.MstBranchPreferences.ToString(),
                TableColumnName = MstColNames.BillDiscAccId.ToString(),
                Position = position,
                Address = address,
                EditCatogery = EditCatogery.Counter.ToString(),
                Width = 200,
                IsRequired = true,
            };
        }
    }

    #endregion

    #endregion

    #region SETTLEMENT

    /// <summary>
    /// Required cash account. Unlike the UPI structs, it sets no EditCatogery.
    /// </summary>
    public struct MstCashAccount
    {
        public FMstColumnPropertiesData colData;

        public MstCashAccount(int position, string address)
        {
            // MstTypeGroup gets an Id from MstTypeGroups.MstCashAccount and a Name from the text
            // of MstTypeGroups.MstSalesAccount, so Id and Name come from different enum members.
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColNames.CashAccId.ToString(),
                DataType = FDataTypes.Numary.ToString(),
                Caption = "Cash A/C",
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeGroups.MstCashAccount), Name = MstTypeGroups.MstSalesAccount.ToString() },
                TableName = MstTableNames.MstBranchPreferences.ToString(),
                TableColumnName = MstColNames.CashAccId.ToString(),
                Position = position,
                Address = address,
                Width = 200,
                IsRequired = true,
            };
        }
    }

    /// <summary>
    /// Card or bank account column. It is required but not tagged Counter.
    /// </summary>
    public struct MstCardAccount
    {
        public FMstColumnPropertiesData colData;

        public MstCardAccount(int position, string address)
        {
            // nameof yields the member name as a compile-time constant, so Name is
            // "MstBankAccount", the same member used for Id. ToString on that member would give
            // the same text.
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColNames.CardAccId.ToString(),
                DataType = FDataTypes.Numary.ToString(),
                Caption = "Card / Bank A/C",
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeGroups.MstBankAccount), Name = nameof(MstTypeGroups.MstBankAccount) },
                TableName = MstTableNames.MstBranchPreferences.ToString(),
                TableColumnName = MstColNames.CardAccId.ToString(),
                Position = position,
                Address = address,
                Width = 200,
                IsRequired = true,
            };
        }
    }

    /// <summary>
    /// First of four UPI account columns. All four share the MstBankAccount lookup, Width 200,
    /// IsRequired and Counter, and each binds a different column.
    /// </summary>
    public struct MstUPIAccount
    {
        public FMstColumnPropertiesData colData;

        public MstUPIAccount(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColNames.UPIAccId.ToString(),
                DataType = FDataTypes.Numary.ToString(),
                Caption = "UPI A/C",
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeGroups.MstBankAccount), Name = nameof(MstTypeGroups.MstBankAccount) },
                TableName = MstTableNames.MstBranchPreferences.ToString(),
                TableColumnName = MstColNames.UPIAccId.ToString(),
                Position = position,
                Address = address,
                Width = 200,
                EditCatogery = EditCatogery.Counter.ToString(),
                IsRequired = true,
            };
        }
    }
    /// <summary>
    /// Second UPI account, bound to MstBranchPreferences.UPIAccId2 with caption "UPI A/C 2".
    /// </summary>
    public struct MstUPIAccount2
    {
        public FMstColumnPropertiesData colData;

        public MstUPIAccount2(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColNames.UPIAccId2.ToString(),
                DataType = FDataTypes.Numary.ToString(),
                Caption = "UPI A/C 2",
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeGroups.MstBankAccount), Name = nameof(MstTypeGroups.MstBankAccount) },
                TableName = MstTableNames.MstBranchPreferences.ToString(),
                TableColumnName = MstColNames.UPIAccId2.ToString(),
                Position = position,
                Address = address,
                Width = 200,
                EditCatogery = EditCatogery.Counter.ToString(),
                IsRequired = true,
            };
        }
    }
    /// <summary>
    /// Third UPI account, bound to UPIAccId3 with caption "UPI A/C 3".
    /// </summary>
    public struct MstUPIAccount3
    {
        public FMstColumnPropertiesData colData;

        public MstUPIAccount3(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColNames.UPIAccId3.ToString(),
                DataType = FDataTypes.Numary.ToString(),
                Caption = "UPI A/C 3",
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeGroups.MstBankAccount), Name = nameof(MstTypeGroups.MstBankAccount) },
                TableName = MstTableNames.MstBranchPreferences.ToString(),
                TableColumnName = MstColNames.UPIAccId3.ToString(),
                Position = position,
                Address = address,
                Width = 200,
                EditCatogery = EditCatogery.Counter.ToString(),
                IsRequired = true,
            };
        }
    }
    /// <summary>
    /// Fourth UPI account, bound to UPIAccId4 and otherwise matching the other three.
    /// </summary>
    public struct MstUPIAccount4
    {
        public FMstColumnPropertiesData colData;

        public MstUPIAccount4(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColNames.UPIAccId4.ToString(),
                DataType = FDataTypes.Numary.ToString(),
                Caption = "UPI A/C 4",
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeGroups.MstBankAccount), Name = nameof(MstTypeGroups.MstBankAccount) },
                TableName = MstTableNames.MstBranchPreferences.ToString(),
                TableColumnName = MstColNames.UPIAccId4.ToString(),
                Position = position,
                Address = address,
                Width = 200,
                EditCatogery = EditCatogery.Counter.ToString(),
                IsRequired = true,
            };
        }
    }

    #endregion

    #region DISC STRUCTURE

    /// <summary>
    /// Discount structure picker, typed Entry and not required. Its lookup id comes from
    /// MstTypeGroups.MstDiscountStructure.
    /// </summary>
    public struct BrMstDiscStructure
    {
        public FMstColumnPropertiesData colData;
        public BrMstDiscStructure(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColNames.DiscStructureId.ToString(),
                DataType = FDataTypes.Entry.ToString(),
                Caption = "Disc Structure",
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeGroups.MstDiscountStructure) },
                TableName = MstTableNames.MstBranchPreferences.ToString(),
                TableColumnName = MstColNames.DiscStructureId.ToString(),
                Position = position,
                Address = address,
                Width = 200,
            };
        }
    }

    #endregion

    #region Voucher Type

    /// <summary>
    /// Voucher type picker for branch preferences. Its lookup id comes from
    /// MstTypeGroups.MstSalesVoucherType, and it sets no flags.
    /// </summary>
    public struct MstVoucherType
    {
        public FMstColumnPropertiesData colData;
        public MstVoucherType(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColNames.VoucherTypeId.ToString(),
                DataType = FDataTypes.Entry.ToString(),
                Caption = "Voucher Type",
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeGroups.MstSalesVoucherType) },
                TableName = MstTableNames.MstBranchPreferences.ToString(),
                TableColumnName = MstColNames.VoucherTypeId.ToString(),
                Position = position,
                Address = address,
                Width = 200,
            };
        }
    }

    #endregion

    #region Executive

    /// <summary>
    /// Single executive picker typed Entry. BrMstExecutiveGroup uses the same MstExecutive id but
    /// is typed Array with ShowGroups.
    /// </summary>
    public struct BrMstExecutive
    {
        public FMstColumnPropertiesData colData;
        public BrMstExecutive(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColNames.ExecutiveId.ToString(),
                Caption = "Executive",
                DataType = FDataTypes.Entry.ToString(),
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeGroups.MstExecutive) },
                TableName = MstTableNames.MstBranchPreferences.ToString(),
                TableColumnName = MstColNames.ExecutiveId.ToString(),
                Position = position,
                Address = address,
                Width = 200,
            };
        }
    }

    #endregion

    #region Purchase Party

    /// <summary>
    /// Optional purchase party picker, stored in MstBranchPreferences.PurchasePartyId, with its
    /// lookup id from MstTypeGroups.MstPurchaseParty.
    /// </summary>
    public struct BrMstPurchaseParty
    {
        public FMstColumnPropertiesData colData;
        public BrMstPurchaseParty(int position, string address)
        {
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColNames.PurchasePartyId.ToString(),
                Caption = "Purchase Party",
                DataType = FDataTypes.Entry.ToString(),
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeGroups.MstPurchaseParty) },
                TableName = MstTableNames.MstBranchPreferences.ToString(),
                TableColumnName = MstColNames.PurchasePartyId.ToString(),
                Position = position,
                Address = address,
                Width = 200,
            };
        }
    }

    #endregion

    #region Sales Party Group

    /// <summary>
    /// Sales party group column. It is one of only two structs here with DataType Array and
    /// ShowGroups set; the other is BrMstExecutiveGroup.
    /// </summary>
    public struct BrMstSalesPartyGroup
    {
        public FMstColumnPropertiesData colData;

        public BrMstSalesPartyGroup(int position, string address)
        {
            // Lookup id comes from MstTypeGroups.CustomerAccounts, while the single-party MstParty
            // column uses MstTypeGroups.MstCustomer.
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColNames.SalesPartyGroupId.ToString(),
                Caption = "Sales Party Group",
                DataType = FDataTypes.Array.ToString(),
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeGroups.CustomerAccounts) },
                TableName = MstTableNames.MstBranchPreferences.ToString(),
                TableColumnName = MstColNames.SalesPartyGroupId.ToString(),
                Position = position,
                Address = address,
                Width = 200,
                ShowGroups = true,
            };
        }
    }

    #endregion

    #region Executive Group

    /// <summary>
    /// Executive group column captioned for sales only. It shares the MstExecutive id with
    /// BrMstExecutive but is typed Array with ShowGroups.
    /// </summary>
    public struct BrMstExecutiveGroup
    {
        public FMstColumnPropertiesData colData;

        public BrMstExecutiveGroup(int position, string address)
        {
            // ColumnName and TableColumnName both resolve to the text of
            // MstColNames.ExecutiveGroupId, stored in MstBranchPreferences.
            colData = new FMstColumnPropertiesData
            {
                ColumnName = MstColNames.ExecutiveGroupId.ToString(),
                Caption = "Executive Group(Sales Only)",
                DataType = FDataTypes.Array.ToString(),
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeGroups.MstExecutive) },
                TableName = MstTableNames.MstBranchPreferences.ToString(),
                TableColumnName = MstColNames.ExecutiveGroupId.ToString(),
                Position = position,
                Address = address,
                Width = 200,
                ShowGroups = true,
            };
        }
    }
    #endregion
}
