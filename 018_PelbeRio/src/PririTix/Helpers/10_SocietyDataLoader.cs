/*
 * Builds fixed grid-column descriptors for society share, share-transfer, share-withdrawal,
 * loan-notice, guarantor and related screens. Each struct holds one public
 * TransColumnPropertiesData field, colData. Its two-argument constructor fills that field with a
 * constant column name, data type, caption and flags, and takes only position and address from the
 * caller. Column and table names are enum members turned into text with ToString, so renaming an
 * enum member changes the stored string. The structs never call each other or share state: a
 * caller builds one per column and reads colData.
 */
using CalroVio.Enums;
using Newtonsoft.Json;
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Windows;
using System.Windows.Forms;

using CalveRel.ViewModels;
using CalveRel.Constants;
using GarbeVik.Helpers;
using DevExpress.Xpo;
using CalveRel;
using DevExpress.Xpf.Docking;
using DevExpress.Xpf.Core;
using System.Data.OleDb;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Data;
using System.ComponentModel;
using DevExpress.Xpf.Grid.TreeList;
using DevExpress.Xpf.Grid;
using CalroVio;
using DevExpress.Utils;
using DevExpress.Xpf.Editors;

namespace PririTix.Helpers
{
    /// <summary>
    /// Read-only text column for the charges-per value, bound to the ChargesPer column of
    /// FI_Trans_Soc_ChargesDetails with the Combobox edit category. Width is never set, so it keeps
    /// whatever default TransColumnPropertiesData gives it.
    /// </summary>
    public struct Soc_LoanChargesPer
    {
        /// <summary>
        /// colData is the struct's only field and carries the whole descriptor. Every struct in
        /// this file declares the same field, so callers can treat them alike by reading colData.
        /// </summary>
        public CalveRel.Constants.TransColumnPropertiesData colData;
        /// <summary>
        /// Only this constructor fills colData. default(Soc_LoanChargesPer) or the parameterless
        /// new Soc_LoanChargesPer() skips it and leaves colData at its default value. For example,
        /// new Soc_LoanChargesPer(3, "x") yields Position 3, Address "x" and Caption "Charges Per",
        /// with every other value fixed.
        /// </summary>
        public Soc_LoanChargesPer(int position, string address)
        {
            // ColumnName and TableColumnName both come from SocERPCols.ChargesPer.ToString(),
            // which returns the member name, so the grid column and the table column carry the
            // same text here.
            colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.ChargesPer.ToString(),
                DataType = FDataTypes.Text.ToString(),
                Caption = "Charges Per",
                Position = position,
                Address = address,
                IsReadOnly = true,
                TableName = SocTables.FI_Trans_Soc_ChargesDetails.ToString(),
                TableColumnName = SocERPCols.ChargesPer.ToString(),
                EditCatogery = CalroVio.Enums.EditCatogery.Combobox.ToString()
            };
        }
    }

    /// <summary>
    /// Read-only String column on ShareAccId, 200 wide, with no TableName or TableColumnName, so no
    /// table column is named for it. Soc_FromShareAccount and Soc_WithdrawShareAccount use the same
    /// ColumnName with different caption, width or required flag.
    /// </summary>
    public struct Soc_ShareAccount
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        /// <summary>
        /// As in every constructor here, position and address are copied straight into colData;
        /// nothing else depends on the arguments.
        /// </summary>
        public Soc_ShareAccount(int position, string address)
        {
            colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.ShareAccId.ToString(),
                DataType = FDataTypes.String.ToString(),
                Caption = "Share Account",
                Position = position,
                Address = address,
                IsReadOnly = true,
                Width = 200
            };
        }
    }

    /// <summary>
    /// Read-only numeric column on NoOfShares captioned "Previous Shares". Soc_WithdrawNoOfShares
    /// reuses the NoOfShares column name with the caption "No Of Shares" and a width of 60.
    /// </summary>
    public struct Soc_NoOfShares
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public Soc_NoOfShares(int position, string address)
        {
            colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.NoOfShares.ToString(),
                DataType = FDataTypes.Numeric.ToString(),
                Caption = "Previous Shares",
                Position = position,
                Address = address,
                Width = 200,
                IsReadOnly = true
            };
        }
    }

    /// <summary>
    /// The editable share-count entry. Its grid column is AdditionalShares, captioned "No Of
    /// Shares", required and not read-only. It is bound to the AdditionalShares column of
    /// FI_Trans_Soc_AdditionalSharesDetails with the Combobox edit category.
    /// </summary>
    public struct Soc_NewNoOfShares
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public Soc_NewNoOfShares(int position, string address)
        {
            colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.AdditionalShares.ToString(),
                DataType = FDataTypes.Numeric.ToString(),
                Caption = "No Of Shares",
                Position = position,
                Address = address,
                Width = 200,
                IsRequired = true,
                TableName = SocTables.FI_Trans_Soc_AdditionalSharesDetails.ToString(),
                TableColumnName = SocERPCols.AdditionalShares.ToString(),
                EditCatogery = CalroVio.Enums.EditCatogery.Combobox.ToString()
            };
        }
    }

    /// <summary>
    /// Read-only numeric EachShare column, 200 wide, naming no table. Soc_WithdrawEachShare sets
    /// the same fields except for a width of 100.
    /// </summary>
    public struct Soc_EachShare
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public Soc_EachShare(int position, string address)
        {
            colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.EachShare.ToString(),
                DataType = FDataTypes.Numeric.ToString(),
                Caption = "Each Share",
                Position = position,
                Address = address,
                Width = 200,
                IsReadOnly = true,
            };
        }
    }

    /// <summary>
    /// ShareValue column flagged both read-only and required, with no table binding.
    /// Soc_WithdrawShareValue uses the same column name but drops IsRequired and is 100 wide.
    /// </summary>
    public struct Soc_ShareValue
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public Soc_ShareValue(int position, string address)
        {
            colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.ShareValue.ToString(),
                DataType = FDataTypes.Numeric.ToString(),
                Caption = "Share Value",
                Position = position,
                Address = address,
                Width = 200,
                IsReadOnly = true,
                IsRequired = true
            };
        }
    }

    /// <summary>
    /// TransferShareValue column that is read-only, required and hidden all at once. No table
    /// binding is named for it.
    /// </summary>
    public struct Soc_TransferShareValue
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public Soc_TransferShareValue(int position, string address)
        {
            colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.TransferShareValue.ToString(),
                DataType = FDataTypes.Numeric.ToString(),
                Caption = "Transfer Share Value",
                Position = position,
                Address = address,
                Width = 200,
                IsReadOnly = true,
                IsRequired = true,
                IsHidden = true
            };
        }
    }

    /// <summary>
    /// Read-only plain-text MemberName column, 200 wide. Soc_FromMemberName sets identical values
    /// apart from its caption, and Soc_ShareWDMembName and Soc_NoticeMemberName use the same column
    /// name.
    /// </summary>
    public struct Soc_AddMemberName
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public Soc_AddMemberName(int position, string address)
        {
            colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.MemberName.ToString(),
                DataType = CalroVio.Enums.FDataTypes.PlainText.ToString(),
                Caption = "Member Name",
                Position = position,
                Address = address,
                Width = 200,
                IsReadOnly = true
            };
        }
    }

    /// <summary>
    /// Lookup column on MemberId whose MstTypeGroup limits it to the MemberReg master type. It is
    /// bound to the Code column of FI_Mst_Names with the InheritWithRestrictions edit category and
    /// a context menu. Unlike Soc_FromMemberNo, it is not marked required.
    /// </summary>
    public struct Soc_AddMemberNo
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public Soc_AddMemberNo(int position, string address)
        {
            // Convert.ToInt64 on MstTypeId.MemberReg gives the enum member's underlying numeric
            // value, which becomes the MstType Id used as the lookup group.
            colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.MemberId.ToString(),
                DataType = CalroVio.Enums.FDataTypes.Lookup.ToString(),
                Caption = "Member No",
                MstTypeGroup = new CalveRel.Constants.MstType() { Id = Convert.ToInt64(CalroVio.Enums.MstTypeId.MemberReg) },
                Position = position,
                Address = address,
                Width = 200,
                TableName = CalroVio.Enums.FTables.FI_Mst_Names.ToString(),
                TableColumnName = CalroVio.Enums.FCols.Code.ToString(),
                EditCatogery = CalroVio.Enums.EditCatogery.InheritWithRestrictions.ToString(),
                RequiredContextMenu = true,
            };
        }
    }

    /// <summary>
    /// Required Lookup column on MemberId captioned "From Member No", restricted to MemberReg. It
    /// maps to the Code column of FI_Mst_Names like Soc_AddMemberNo, but uses the Combobox edit
    /// category instead.
    /// </summary>
    public struct Soc_FromMemberNo
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public Soc_FromMemberNo(int position, string address)
        {
            colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.MemberId.ToString(),
                DataType = CalroVio.Enums.FDataTypes.Lookup.ToString(),
                Caption = "From Member No",
                MstTypeGroup = new CalveRel.Constants.MstType() { Id = Convert.ToInt64(CalroVio.Enums.MstTypeId.MemberReg) },
                Position = position,
                Address = address,
                Width = 200,
                IsRequired = true,
                TableName = CalroVio.Enums.FTables.FI_Mst_Names.ToString(),
                TableColumnName = CalroVio.Enums.FCols.Code.ToString(),
                EditCatogery = CalroVio.Enums.EditCatogery.Combobox.ToString(),
                RequiredContextMenu = true
            };
        }
    }

    /// <summary>
    /// The grid column is ToMemberId, yet TableColumnName is MemberId of
    /// FI_Trans_Soc_ShareWithdrawls. The receiving member's number is therefore written to that
    /// table's MemberId column, and the mapping is fixed here rather than derived from the column
    /// name.
    /// </summary>
    public struct Soc_ToMemberNo
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public Soc_ToMemberNo(int position, string address)
        {
            colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.ToMemberId.ToString(),
                DataType = CalroVio.Enums.FDataTypes.Lookup.ToString(),
                Caption = "To Member No",
                MstTypeGroup = new CalveRel.Constants.MstType() { Id = Convert.ToInt64(CalroVio.Enums.MstTypeId.MemberReg) },
                Position = position,
                Address = address,
                Width = 200,
                IsRequired = true,
                TableName = SocTables.FI_Trans_Soc_ShareWithdrawls.ToString(),
                TableColumnName = SocERPCols.MemberId.ToString(),
                EditCatogery = CalroVio.Enums.EditCatogery.Combobox.ToString(),
                RequiredContextMenu = true
            };
        }
    }

    /// <summary>
    /// Read-only plain-text MemberName column captioned "From Member Name". Every other value
    /// matches Soc_AddMemberName.
    /// </summary>
    public struct Soc_FromMemberName
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public Soc_FromMemberName(int position, string address)
        {
            colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.MemberName.ToString(),
                DataType = CalroVio.Enums.FDataTypes.PlainText.ToString(),
                Caption = "From Member Name",
                Position = position,
                Address = address,
                Width = 200,
                IsReadOnly = true
            };
        }
    }

    /// <summary>
    /// Read-only plain-text ToMemberName column, 200 wide, with no table binding, so it shows the
    /// receiving member's name without naming a stored column.
    /// </summary>
    public struct Soc_ToMemberName
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public Soc_ToMemberName(int position, string address)
        {
            colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.ToMemberName.ToString(),
                DataType = CalroVio.Enums.FDataTypes.PlainText.ToString(),
                Caption = "To Member Name",
                Position = position,
                Address = address,
                Width = 200,
                IsReadOnly = true
            };
        }
    }

    /// <summary>
    /// Same ShareAccId column as Soc_ShareAccount, read-only and 200 wide, but also flagged
    /// IsRequired and captioned "From Share Account".
    /// </summary>
    public struct Soc_FromShareAccount
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public Soc_FromShareAccount(int position, string address)
        {
            colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.ShareAccId.ToString(),
                DataType = FDataTypes.String.ToString(),
                Caption = "From Share Account",
                Position = position,
                Address = address,
                IsReadOnly = true,
                Width = 200,
                IsRequired = true
            };
        }
    }

    /// <summary>
    /// Read-only, required String column on ToShareAccId for the receiving share account. No table
    /// binding is named for it.
    /// </summary>
    public struct Soc_ToShareAccount
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public Soc_ToShareAccount(int position, string address)
        {
            colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.ToShareAccId.ToString(),
                DataType = FDataTypes.String.ToString(),
                Caption = "To Share Account",
                Position = position,
                Address = address,
                IsReadOnly = true,
                Width = 200,
                IsRequired = true
            };
        }
    }

    /// <summary>
    /// Read-only numeric ToPreviousShares column, 200 wide, with no table binding.
    /// </summary>
    public struct Soc_ToPreviousShares
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public Soc_ToPreviousShares(int position, string address)
        {
            colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.ToPreviousShares.ToString(),
                DataType = FDataTypes.Numeric.ToString(),
                Caption = "To Previous Shares",
                Position = position,
                Address = address,
                Width = 200,
                IsReadOnly = true
            };
        }
    }

    /// <summary>
    /// Editable, required numeric entry on the ToNoOfShares grid column, captioned "No Of Shares".
    /// It is stored in the WithdrawShares column of FI_Trans_Soc_ShareWithdrawls, the same table
    /// column Soc_WithdrawShares targets, and uses the Combobox edit category.
    /// </summary>
    public struct Soc_ToNoOfShares
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public Soc_ToNoOfShares(int position, string address)
        {
            colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.ToNoOfShares.ToString(),
                DataType = FDataTypes.Numeric.ToString(),
                Caption = "No Of Shares",
                Position = position,
                Address = address,
                Width = 200,
                IsRequired = true,
                TableName = SocTables.FI_Trans_Soc_ShareWithdrawls.ToString(),
                TableColumnName = SocERPCols.WithdrawShares.ToString(),
                EditCatogery = CalroVio.Enums.EditCatogery.Combobox.ToString()
            };
        }
    }

    /// <summary>
    /// Read-only numeric ToEachShare column captioned "Each Share", mirroring Soc_EachShare under a
    /// different column name. It names no table.
    /// </summary>
    public struct Soc_ToEachShare
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public Soc_ToEachShare(int position, string address)
        {
            colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.ToEachShare.ToString(),
                DataType = FDataTypes.Numeric.ToString(),
                Caption = "Each Share",
                Position = position,
                Address = address,
                Width = 200,
                IsReadOnly = true,
            };
        }
    }

    /// <summary>
    /// ToShareValue column, read-only and required, stored in the WithdrawValue column of
    /// FI_Trans_Soc_ShareWithdrawls. Soc_WithdrawValues writes that same table column from its own
    /// WithdrawValue grid column.
    /// </summary>
    public struct Soc_ToShareValue
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public Soc_ToShareValue(int position, string address)
        {
            colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.ToShareValue.ToString(),
                DataType = FDataTypes.Numeric.ToString(),
                Caption = "Share Value",
                Position = position,
                Address = address,
                Width = 200,
                IsReadOnly = true,
                IsRequired = true,
                TableName = SocTables.FI_Trans_Soc_ShareWithdrawls.ToString(),
                TableColumnName = SocERPCols.WithdrawValue.ToString()
            };
        }
    }

    /// <summary>
    /// Hidden, read-only, required numeric RNo column bound to RNo of FI_Trans_Soc_ShareWithdrawls.
    /// It is the only descriptor here that also sets CommonMst, with a CommonMstData whose Name is
    /// the literal "1".
    /// </summary>
    public struct Soc_ShareTransfersRNo
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public Soc_ShareTransfersRNo(int position, string address)
        {
            colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.RNo.ToString(),
                DataType = FDataTypes.Numeric.ToString(),
                Caption = "RNo",
                Position = position,
                Address = address,
                Width = 200,
                IsReadOnly = true,
                IsRequired = true,
                IsHidden = true,
                CommonMst = new CommonMstData()
                {
                    Name = "1"
                },
                TableName = SocTables.FI_Trans_Soc_ShareWithdrawls.ToString(),
                TableColumnName = SocERPCols.RNo.ToString()
            };
        }
    }

    /// <summary>
    /// Required Lookup column on MemberId restricted to MemberReg, 180 wide. Unlike
    /// Soc_FromMemberNo, it is bound to the MemberId column of FI_Trans_Soc_ShareWithdrawls instead
    /// of the Code column of FI_Mst_Names.
    /// </summary>
    public struct Soc_ShareWDMembNo
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public Soc_ShareWDMembNo(int position, string address)
        {
            colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.MemberId.ToString(),
                DataType = CalroVio.Enums.FDataTypes.Lookup.ToString(),
                Caption = "Member No",
                MstTypeGroup = new CalveRel.Constants.MstType() { Id = Convert.ToInt64(CalroVio.Enums.MstTypeId.MemberReg) },
                Position = position,
                Address = address,
                IsRequired = true,
                Width = 180,
                TableName = SocTables.FI_Trans_Soc_ShareWithdrawls.ToString(),
                TableColumnName = SocERPCols.MemberId.ToString(),
                EditCatogery = CalroVio.Enums.EditCatogery.Combobox.ToString(),
                RequiredContextMenu = true
            };
        }
    }

    /// <summary>
    /// Plain-text MemberName column, 150 wide, that is read-only yet flagged IsRequired. It names
    /// no table.
    /// </summary>
    public struct Soc_ShareWDMembName
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public Soc_ShareWDMembName(int position, string address)
        {
            colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.MemberName.ToString(),
                DataType = CalroVio.Enums.FDataTypes.PlainText.ToString(),
                Caption = "Member Name",
                Position = position,
                Address = address,
                IsRequired = true,
                Width = 150,
                IsReadOnly = true
            };
        }
    }

    /// <summary>
    /// ShareAccId column for the withdrawal grid, read-only, 150 wide and not required. It differs
    /// from Soc_ShareAccount only in caption-free width.
    /// </summary>
    public struct Soc_WithdrawShareAccount
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public Soc_WithdrawShareAccount(int position, string address)
        {
            colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.ShareAccId.ToString(),
                DataType = FDataTypes.String.ToString(),
                Caption = "Share Account",
                Position = position,
                Address = address,
                IsReadOnly = true,
                Width = 150,
            };
        }
    }

    /// <summary>
    /// Read-only NoOfShares column captioned "No Of Shares" and only 60 wide, the narrowest width
    /// set in this file. It names no table.
    /// </summary>
    public struct Soc_WithdrawNoOfShares
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public Soc_WithdrawNoOfShares(int position, string address)
        {
            colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.NoOfShares.ToString(),
                DataType = FDataTypes.Numeric.ToString(),
                Caption = "No Of Shares",
                Position = position,
                Address = address,
                Width = 60,
                IsReadOnly = true
            };
        }
    }

    /// <summary>
    /// Read-only numeric EachShare column, 100 wide. Apart from width it matches Soc_EachShare.
    /// </summary>
    public struct Soc_WithdrawEachShare
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public Soc_WithdrawEachShare(int position, string address)
        {
            colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.EachShare.ToString(),
                DataType = FDataTypes.Numeric.ToString(),
                Caption = "Each Share",
                Position = position,
                Address = address,
                Width = 100,
                IsReadOnly = true,
            };
        }
    }

    /// <summary>
    /// Read-only ShareValue column, 100 wide, without the IsRequired flag that Soc_ShareValue
    /// carries.
    /// </summary>
    public struct Soc_WithdrawShareValue
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public Soc_WithdrawShareValue(int position, string address)
        {
            colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.ShareValue.ToString(),
                DataType = FDataTypes.Numeric.ToString(),
                Caption = "Share Value",
                Position = position,
                Address = address,
                Width = 100,
                IsReadOnly = true,
            };
        }
    }

    /// <summary>
    /// Editable, required numeric entry for the shares being withdrawn. It is bound to the
    /// WithdrawShares column of FI_Trans_Soc_ShareWithdrawls with the Combobox edit category.
    /// </summary>
    public struct Soc_WithdrawShares
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public Soc_WithdrawShares(int position, string address)
        {
            colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.WithdrawShares.ToString(),
                DataType = FDataTypes.Numeric.ToString(),
                Caption = "Withdraw Shares",
                Position = position,
                Address = address,
                Width = 100,
                IsRequired = true,
                TableName = SocTables.FI_Trans_Soc_ShareWithdrawls.ToString(),
                TableColumnName = SocERPCols.WithdrawShares.ToString(),
                EditCatogery = CalroVio.Enums.EditCatogery.Combobox.ToString()
            };
        }
    }

    /// <summary>
    /// Read-only WithdrawValue column, 100 wide, bound to the WithdrawValue column of
    /// FI_Trans_Soc_ShareWithdrawls. Soc_ToShareValue targets the same table column.
    /// </summary>
    public struct Soc_WithdrawValues
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public Soc_WithdrawValues(int position, string address)
        {
            colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.WithdrawValue.ToString(),
                DataType = FDataTypes.Numeric.ToString(),
                Caption = "Withdraw Value",
                Position = position,
                Address = address,
                Width = 100,
                IsReadOnly = true,
                TableName = SocTables.FI_Trans_Soc_ShareWithdrawls.ToString(),
                TableColumnName = SocERPCols.WithdrawValue.ToString()
            };
        }
    }

    //------Loan Notice---------------

    public struct Soc_NoticeLoanTypeId
    {
        /// <summary>
        /// Loan-type column in the notice header. Its MstTypeGroup Id comes from
        /// MenuItemId.FI_Trans_Soc_Loan, whereas every other group here uses a MstTypeId member. It
        /// is a read-only String column bound to LoanTypeId of FI_Trans_Soc_NoticeHeader.
        /// </summary>
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public Soc_NoticeLoanTypeId(int position, string address)
        {
            colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.LoanTypeId.ToString(),
                DataType = FDataTypes.String.ToString(),
                Caption = "Loan Type",
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MenuItemId.FI_Trans_Soc_Loan) },
                Position = position,
                Address = address,
                Width = 200,
                IsReadOnly = true,
                TableName = SocTables.FI_Trans_Soc_NoticeHeader.ToString(),
                TableColumnName = SocERPCols.LoanTypeId.ToString()
            };
        }
    }

    /// <summary>
    /// The loan account is a master (Combo) column saved against the AlternateUnit column of
    /// FI_Mst_Names, not a SocERPCols column.
    /// </summary>
    public struct Soc_NoticeLoanAccId
    {
        /// <summary>
        /// The column is a Combo, 200 wide, with a context menu. It sets no MstTypeGroup and no
        /// IsReadOnly, so it stays editable.
        /// </summary>
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public Soc_NoticeLoanAccId(int position, string address)
        {
            colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.LoanAccId.ToString(),
                DataType = FDataTypes.Combo.ToString(),
                Caption = "Loan A/C",
                TableName = CalroVio.Enums.FTables.FI_Mst_Names.ToString(),
                TableColumnName = CalroVio.Enums.FCols.AlternateUnit.ToString(),
                Position = position,
                Address = address,
                RequiredContextMenu = true,
                Width = 200
            };
        }
    }

    /// <summary>
    /// Editable Combo column on NoticeTypeId whose choices are grouped by MstTypeId.AccountMemo. It
    /// is bound to NoticeTypeId of FI_Trans_Soc_NoticeHeader.
    /// </summary>
    public struct Soc_NoticeTypeId
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public Soc_NoticeTypeId(int position, string address)
        {
            colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.NoticeTypeId.ToString(),
                DataType = FDataTypes.Combo.ToString(),
                Caption = "Notice Type",
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeId.AccountMemo) },
                Position = position,
                Address = address,
                Width = 200,
                TableName = SocTables.FI_Trans_Soc_NoticeHeader.ToString(),
                TableColumnName = SocERPCols.NoticeTypeId.ToString()
            };
        }
    }

    /// <summary>
    /// Editable numeric AgeDays column stored in FI_Trans_Soc_NoticeHeader. Soc_BAgeDays writes a
    /// column of the same name in the notice body.
    /// </summary>
    public struct Soc_AgeDays
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public Soc_AgeDays(int position, string address)
        {
            colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.AgeDays.ToString(),
                DataType = FDataTypes.Numeric.ToString(),
                Caption = "Age Days",
                Position = position,
                Address = address,
                Width = 200,
                TableName = SocTables.FI_Trans_Soc_NoticeHeader.ToString(),
                TableColumnName = SocERPCols.AgeDays.ToString()
            };
        }
    }

    /// <summary>
    /// Editable Date column for the auction date, 200 wide, bound to AuctionDate of
    /// FI_Trans_Soc_NoticeHeader.
    /// </summary>
    public struct Soc_AuctionDate
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public Soc_AuctionDate(int position, string address)
        {
            colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.AuctionDate.ToString(),
                DataType = FDataTypes.Date.ToString(),
                Caption = "Auction Date",
                Position = position,
                Address = address,
                Width = 200,
                TableName = SocTables.FI_Trans_Soc_NoticeHeader.ToString(),
                TableColumnName = SocERPCols.AuctionDate.ToString()
            };
        }
    }

    /// <summary>
    /// Read-only Date column in the notice body, 110 wide, bound to LastPaidDate of
    /// FI_Trans_Soc_NoticeBody.
    /// </summary>
    public struct Soc_LastPaidDate
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public Soc_LastPaidDate(int position, string address)
        {
            colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.LastPaidDate.ToString(),
                DataType = FDataTypes.Date.ToString(),
                Caption = "Last Paid Date",
                Position = position,
                Address = address,
                IsReadOnly = true,
                Width = 110,
                TableName = SocTables.FI_Trans_Soc_NoticeBody.ToString(),
                TableColumnName = SocERPCols.LastPaidDate.ToString()
            };
        }
    }

    /// <summary>
    /// Read-only count of pending EMIs, kept under the EMIsPendingCount column name in both the
    /// grid and FI_Trans_Soc_NoticeBody. Its caption "EMI's Pending" differs from that name.
    /// </summary>
    public struct Soc_EMIPending
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public Soc_EMIPending(int position, string address)
        {
            colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.EMIsPendingCount.ToString(),
                DataType = CalroVio.Enums.FDataTypes.Numeric.ToString(),
                Caption = "EMI's Pending",
                Position = position,
                Address = address,
                Width = 110,
                IsReadOnly = true,
                TableName = SocTables.FI_Trans_Soc_NoticeBody.ToString(),
                TableColumnName = SocERPCols.EMIsPendingCount.ToString()
            };
        }
    }

    /// <summary>
    /// The grid column is named BAgeDays, which keeps it apart from the header's AgeDays column,
    /// but TableColumnName is AgeDays in FI_Trans_Soc_NoticeBody. The header and body therefore use
    /// different grid names while both are saved to an AgeDays column. It is editable and 110 wide.
    /// </summary>
    public struct Soc_BAgeDays
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public Soc_BAgeDays(int position, string address)
        {
            colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.BAgeDays.ToString(),
                DataType = FDataTypes.Numeric.ToString(),
                Caption = "Age Days",
                Position = position,
                Address = address,
                Width = 110,
                TableName = SocTables.FI_Trans_Soc_NoticeBody.ToString(),
                TableColumnName = SocERPCols.AgeDays.ToString()
            };
        }
    }

    //------Body Details--------------

    public struct Soc_LoanNo
    {
        /// <summary>
        /// Read-only column whose grid name is LoanSeriesNo but which is saved to the LoanNo column
        /// of FI_Trans_Soc_NoticeBody. Its data type is Combobox even though IsReadOnly is set.
        /// </summary>
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public Soc_LoanNo(int position, string address)
        {
            colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.LoanSeriesNo.ToString(),
                DataType = FDataTypes.Combobox.ToString(),
                IsReadOnly = true,
                Position = position,
                Caption = "Loan No",
                Address = address,
                Width = 110,
                TableName = SocTables.FI_Trans_Soc_NoticeBody.ToString(),
                TableColumnName = SocERPCols.LoanNo.ToString()
            };
        }
    }

    /// <summary>
    /// Hidden, read-only String column on MemberId, 150 wide, with no table binding, so the member
    /// number travels with the row without being shown.
    /// </summary>
    public struct Soc_NoticeMemberId
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public Soc_NoticeMemberId(int position, string address)
        {
            colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.MemberId.ToString(),
                DataType = FDataTypes.String.ToString(),
                Caption = "Member No",
                Position = position,
                Address = address,
                Width = 150,
                IsReadOnly = true,
                IsHidden = true
            };
        }
    }

    /// <summary>
    /// Read-only plain-text MemberName column for notice rows, 150 wide, with no table binding.
    /// </summary>
    public struct Soc_NoticeMemberName
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public Soc_NoticeMemberName(int position, string address)
        {
            colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.MemberName.ToString(),
                DataType = FDataTypes.PlainText.ToString(),
                Caption = "Member Name",
                Position = position,
                Address = address,
                Width = 150,
                IsReadOnly = true
            };
        }
    }

    /// <summary>
    /// Hidden, read-only Amount column on LoanAmount. Width and table binding are left unset.
    /// </summary>
    public struct Soc_NoticeLoanAmount
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public Soc_NoticeLoanAmount(int position, string address)
        {
            colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.LoanAmount.ToString(),
                DataType = FDataTypes.Amount.ToString(),
                Caption = "Loan Amount",
                Position = position,
                Address = address,
                IsReadOnly = true,
                IsHidden = true
            };
        }
    }

    /// <summary>
    /// Read-only Amount column bound to BalancePrinciple of FI_Trans_Soc_NoticeBody. No width is
    /// set, so the TransColumnPropertiesData default applies.
    /// </summary>
    public struct Soc_NoticeBalPrinciple
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public Soc_NoticeBalPrinciple(int position, string address)
        {
            colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.BalancePrinciple.ToString(),
                DataType = FDataTypes.Amount.ToString(),
                Caption = "Balance Principle",
                Position = position,
                Address = address,
                IsReadOnly = true,
                TableName = SocTables.FI_Trans_Soc_NoticeBody.ToString(),
                TableColumnName = SocERPCols.BalancePrinciple.ToString()
            };
        }
    }

    /// <summary>
    /// Read-only Date column, 150 wide, bound to DueDate of FI_Trans_Soc_NoticeBody.
    /// </summary>
    public struct Soc_BDueDate
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public Soc_BDueDate(int position, string address)
        {
            colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.DueDate.ToString(),
                DataType = FDataTypes.Date.ToString(),
                Caption = "Due Date",
                Position = position,
                Address = address,
                IsReadOnly = true,
                Width = 150,
                TableName = SocTables.FI_Trans_Soc_NoticeBody.ToString(),
                TableColumnName = SocERPCols.DueDate.ToString()
            };
        }
    }

    //---LOAN PAY SCHEDULE

    public struct SocEmiPaymentDetails
    {
        /// <summary>
        /// Button column, 150 wide, with no table binding. Each of the four Button descriptors here
        /// (this one, Soc_LinkedTransaction, Soc_NoticeView and Soc_NoticeAdd) leaves TableName
        /// unset.
        /// </summary>
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public SocEmiPaymentDetails(int position, string address)
        {
            colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.EMIPaymentDetails.ToString(),
                DataType = CalroVio.Enums.FDataTypes.Button.ToString(),
                Caption = "EMI Payment Details",
                Position = position,
                Address = address,
                Width = 150,
            };
        }
    }

    //---GURANTORS DETAILS

    public struct SocGuarantorName
    {
        /// <summary>
        /// Required plain-text column, 200 wide, bound to GuarantorName of
        /// FI_Trans_Soc_GuarantorDetails.
        /// </summary>
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public SocGuarantorName(int position, string address)
        {
            colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.GuarantorName.ToString(),
                DataType = FDataTypes.PlainText.ToString(),
                Caption = "Guarantor Name",
                Position = position,
                Address = address,
                Width = 200,
                TableName = SocTables.FI_Trans_Soc_GuarantorDetails.ToString(),
                TableColumnName = SocERPCols.GuarantorName.ToString(),
                IsRequired = true
            };
        }
    }

    /// <summary>
    /// Optional plain-text column, 200 wide, stored in GuarantorDescription of the same guarantor
    /// table as SocGuarantorName.
    /// </summary>
    public struct SocGuarantorDescription
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public SocGuarantorDescription(int position, string address)
        {
            colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.GuarantorDescription.ToString(),
                DataType = FDataTypes.PlainText.ToString(),
                Caption = "Guarantor Description",
                Position = position,
                Address = address,
                Width = 200,
                TableName = SocTables.FI_Trans_Soc_GuarantorDetails.ToString(),
                TableColumnName = SocERPCols.GuarantorDescription.ToString()
            };
        }
    }

    /// <summary>
    /// Button column for linked transactions, 200 wide, with no table binding.
    /// </summary>
    public struct Soc_LinkedTransaction
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public Soc_LinkedTransaction(int position, string address)
        {
            colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.LinkedTransaction.ToString(),
                DataType = FDataTypes.Button.ToString(),
                Caption = "Linked Transaction",
                Position = position,
                Address = address,
                Width = 200
            };
        }
    }

    /// <summary>
    /// Editable Combo column bound to AdjAccountNo of FI_Trans_Soc_Header. It sets no width and no
    /// MstTypeGroup, so both keep their defaults.
    /// </summary>
    public struct Soc_AdjAccountNo
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public Soc_AdjAccountNo(int position, string address)
        {
            colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.AdjAccountNo.ToString(),
                DataType = FDataTypes.Combo.ToString(),
                Caption = "Adj Account No",
                Position = position,
                Address = address,
                TableName = SocTables.FI_Trans_Soc_Header.ToString(),
                TableColumnName = SocERPCols.AdjAccountNo.ToString()
            };
        }
    }

    /// <summary>
    /// The smallest descriptor here: it sets only column name, Button type, caption, position and
    /// address, so width and every flag keep their defaults.
    /// </summary>
    public struct Soc_NoticeView
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public Soc_NoticeView(int position, string address)
        {
            colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.View.ToString(),
                DataType = FDataTypes.Button.ToString(),
                Caption = "View",
                Position = position,
                Address = address
            };
        }
    }

    /// <summary>
    /// Master-type column on HLoanNo, 200 wide, with no table binding. It is distinct from
    /// Soc_LoanNo, which uses LoanSeriesNo and saves to the notice body.
    /// </summary>
    public struct Soc_NoticeLoanNo
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public Soc_NoticeLoanNo(int position, string address)
        {
            colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.HLoanNo.ToString(),
                DataType = FDataTypes.Master.ToString(),
                Caption = "Loan No",
                Position = position,
                Address = address,
                Width = 200
            };
        }
    }

    /// <summary>
    /// Button column captioned "Add", 100 wide, with no table binding.
    /// </summary>
    public struct Soc_NoticeAdd
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public Soc_NoticeAdd(int position, string address)
        {
            colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.Add.ToString(),
                DataType = FDataTypes.Button.ToString(),
                Caption = "Add",
                Position = position,
                Address = address,
                Width = 100,
            };
        }
    }

    /// <summary>
    /// PictureBox column on DMemberImage, 250 wide and 200 high. It is the only descriptor in this
    /// file that sets Height.
    /// </summary>
    public struct Soc_LoanMemberPhoto
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        public Soc_LoanMemberPhoto(int position, string address)
        {
            colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.DMemberImage.ToString(),
                DataType = FDataTypes.PictureBox.ToString(),
                Caption = "Member Image",
                Position = position,
                Address = address,
                Height = 200,
                Width = 250
            };
        }
    }

    /// <summary>
    /// Combo column on FinancialYearId, grouped by MstTypeId.FinancialYear and bound to
    /// FinancialYearId of FI_Trans_Soc_ShareDividendHeader. It shares the InheritWithRestrictions
    /// edit category only with Soc_AddMemberNo.
    /// </summary>
    public struct Soc_FinancialYear
    {
        public CalveRel.Constants.TransColumnPropertiesData colData;
        /// <summary>
        /// For example, new Soc_FinancialYear(1, "a") gives Position 1, Address "a", Width 200 and
        /// the caption "Financial Year". The MstType Id is the numeric value of
        /// MstTypeId.FinancialYear.
        /// </summary>
        public Soc_FinancialYear(int position, string address)
        {
            colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = SocERPCols.FinancialYearId.ToString(),
                DataType = FDataTypes.Combo.ToString(),
                Caption = "Financial Year",
                MstTypeGroup = new CalveRel.Constants.MstType() { Id = Convert.ToInt64(CalroVio.Enums.MstTypeId.FinancialYear) },
                Position = position,
                Address = address,
                Width = 200,
                TableName= SocTables.FI_Trans_Soc_ShareDividendHeader.ToString(),
                TableColumnName = SocERPCols.FinancialYearId.ToString(),
                EditCatogery = CalroVio.Enums.EditCatogery.InheritWithRestrictions.ToString()
            };
        }
    }

}
