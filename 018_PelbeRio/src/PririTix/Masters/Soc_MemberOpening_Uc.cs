/*
 * Defines member-opening column descriptors, one struct per field. Each constructor takes a layout
 * position and a screen-area address and builds one TransColumnPropertiesData in colData. A screen
 * design method can then append that descriptor to its column lists. Column names come from
 * MembersOpeningEnum members through ToString, so renaming an enum member changes the column name
 * that is produced.
 */
using CalveRel.Constants;
using ZenviRex.Controls;
using FI_SessionLib.Constants;
using FI_TransDesigner.TransData;
using ZenviRex.Helpers;
using Newtonsoft.Json;
using System;
using ZenviRex.MastersData;
using PririTix.Helpers;
using CalroVio.Enums;
using System.Windows;

namespace PririTix.Masters
{
    /// <summary>
    /// Required and also read-only text column, so a value is expected even though the user cannot
    /// type it.
    /// </summary>
    public struct MembershipNo
    {
        /// <summary>
        /// Sole field, set only by the constructor; as with any struct, default(MembershipNo)
        /// leaves it null.
        /// </summary>
        public TransColumnPropertiesData colData;
        public MembershipNo(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = MembersOpeningEnum.MembershipNo.ToString(),
                Caption = "Membership No",
                DataType = FDataTypes.SingleLineText.ToString(),
                Position = position,
                Address = address,
                IsRequired = true,
                IsReadOnly = true,
            };
        }
    }
    /// <summary>
    /// Optional text column with no width set, so it keeps whatever default
    /// TransColumnPropertiesData gives.
    /// </summary>
    public struct OldNo
    {
        public TransColumnPropertiesData colData;
        public OldNo(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = MembersOpeningEnum.OldNo.ToString(),
                Caption = "Old No",
                DataType = FDataTypes.SingleLineText.ToString(),
                Position = position,
                Address = address,
                
            };
        }
    }
    /// <summary>
    /// Required text column, set to width 200, wider than the 60 or 80 used by the sized columns in
    /// this file.
    /// </summary>
    public struct MemberName
    {
        public TransColumnPropertiesData colData;
        public MemberName(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = MembersOpeningEnum.MemberName.ToString(),
                Caption = "Member Name",
                DataType = FDataTypes.SingleLineText.ToString(),
                Position = position,
                Address = address,
                IsRequired = true,
                Width = 200
            };
        }
    }
    /// <summary>
    /// Required text column whose column name comes from MembersOpeningEnum.MobileNo rather than
    /// from the struct name.
    /// </summary>
    public struct MemberMobileNo
    {
        public TransColumnPropertiesData colData;
        public MemberMobileNo(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = MembersOpeningEnum.MobileNo.ToString(),
                Caption = "Mobile No",
                DataType = FDataTypes.SingleLineText.ToString(),
                Position = position,
                Address = address,
                IsRequired = true,
            };
        }
    }
    /// <summary>
    /// Required numeric column, width 60, the same width as EachShare.
    /// </summary>
    public struct NoofShares
    {
        public TransColumnPropertiesData colData;
        public NoofShares(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = MembersOpeningEnum.NoOfShares.ToString(),
                Caption = "No Of Shares",
                DataType = FDataTypes.Number.ToString(),
                Position = position,
                Address = address,
                IsRequired = true,
                Width = 60

            };
        }
    }
    /// <summary>
    /// Required numeric column for the per-share amount, width 60.
    /// </summary>
    public struct EachShare
    {
        public TransColumnPropertiesData colData;
        public EachShare(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = MembersOpeningEnum.EachShare.ToString(),
                Caption = "Each Share",
                DataType = FDataTypes.Number.ToString(),
                Position = position,
                Address = address,
                IsRequired = true,
                Width = 60

            };
        }
    }

    /// <summary>
    /// Numeric column that is both required and read-only, width 80, so the user cannot enter it
    /// directly.
    /// </summary>
    public struct ShareValue
    {
        public TransColumnPropertiesData colData;
        public ShareValue(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = MembersOpeningEnum.ShareValue.ToString(),
                Caption = "Share Value",
                DataType = FDataTypes.Number.ToString(),
                Position = position,
                Address = address,
                IsRequired = true,
                IsReadOnly = true,
                Width = 80

            };
        }
    }
    /// <summary>
    /// Required column of type AccountsList with no type group, unlike the AccountMasters columns
    /// below that carry a MstTypeGroup filter.
    /// </summary>
    public struct ShareAccount
    {
        public TransColumnPropertiesData colData;
        public ShareAccount(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = MembersOpeningEnum.ShareAccount.ToString(),
                Caption = "Share Account",
                DataType = FDataTypes.AccountsList.ToString(),
                Position = position,
                Address = address,
                IsRequired = true
            };
        }
    }
    /// <summary>
    /// Required numeric column, width 80; its column name comes from the singular enum member
    /// JoiningFee.
    /// </summary>
    public struct JoiningFees
    {
        public TransColumnPropertiesData colData;
        public JoiningFees(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = MembersOpeningEnum.JoiningFee.ToString(),
                Caption = "Joining Fees",
                DataType = FDataTypes.Number.ToString(),
                Position = position,
                Address = address,
                IsRequired = true,
                Width = 80,
            };
        }
    }
    /// <summary>
    /// Required AccountMasters column filtered to the Account_Inc_Exp_Ledgers group, whose enum
    /// value is converted to a long Id; only Id is set on the MstType, not Name.
    /// </summary>
    public struct JoiningFeesAccount
    {
        public TransColumnPropertiesData colData;
        public JoiningFeesAccount(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = MembersOpeningEnum.JoiningFeeAccount.ToString(),
                Caption = "Joining Fees account",
                DataType = FDataTypes.AccountMasters.ToString(),
                MstTypeGroup=new MstType() { Id=Convert.ToInt64( MstTypeGroups.Account_Inc_Exp_Ledgers) },
                Position = position,
                Address = address,
                IsRequired = true
            };
        }
    }
    /// <summary>
    /// Same account group filter as JoiningFeesAccount, but not marked required.
    /// </summary>
    public struct DividendAccount
    {
        public TransColumnPropertiesData colData;
        public DividendAccount(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = MembersOpeningEnum.DividendAccount.ToString(),
                Caption = "Dividend Account",
                DataType = FDataTypes.AccountMasters.ToString(),
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeGroups.Account_Inc_Exp_Ledgers) },
                Position = position,
                Address = address,
            };
        }
    }
    /// <summary>
    /// Optional column of Date type, width 60.
    /// </summary>
    public struct DividendPayable
    {
        public TransColumnPropertiesData colData;
        public DividendPayable(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = MembersOpeningEnum.DividendPayable.ToString(),
                Caption = "Dividend Payable",
                DataType = FDataTypes.Date.ToString(),
                Position = position,
                Address = address,
                Width = 60,
            };
        }
    }


}
