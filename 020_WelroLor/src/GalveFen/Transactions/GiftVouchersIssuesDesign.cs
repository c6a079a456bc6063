/*
 * Builds the default column layout for a gift voucher issue transaction. GetSystemDefinedColumns
 * takes a FTransFeaturesData, sets its DefaultVS, and appends header column definitions in a fixed
 * order. Each column's position is the header list's count at the moment it is created, so the
 * order of the Add calls decides every position. The columns are split into two HFD groups, one
 * for the H0 tab and one for the Header tab, and both groups are registered after their columns.
 * The nested structs each build one TransColumnPropertiesData from a caller-supplied position and
 * address. The method uses some of them alongside FI-prefixed column types defined elsewhere.
 */
#region Defaults

using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System;
using System.Linq;

#endregion

namespace GalveFen.Transactions
{
    /// <summary>
    /// Value type holding an optional context menu reference, plus the default layout builder and
    /// the gift voucher column descriptors nested inside it.
    /// </summary>
    public struct GiftVouchersIssuesDesign
    {
        #region Declarations

        /// <summary>
        /// Holds the constructor argument cast to IFContextMenu, or null when the argument is not
        /// of that type.
        /// </summary>
        private IFContextMenu _icontextMenu;

        #endregion Declarations

        #region Constructor

        /// <summary>
        /// Uses an "as" cast, so passing null or an object of another type gives a null field
        /// rather than throwing.
        /// </summary>
        public GiftVouchersIssuesDesign(object obj)
        {
            _icontextMenu = obj as IFContextMenu;
        }

        #endregion Constructor

        #region Default Layout

        /// <summary>
        /// Mutates the passed configData and returns that same object. Positions are taken from
        /// HeaderColsList.Count() just before each Add. Starting from an empty list they run 0 for
        /// inclusive, 1 for date, 2 for branch, 3 for account, 4 for gift voucher, 5 for validity,
        /// 6 for value, 7 for sale value, 8 for expiry, 9 for qty, 10 for agent and 11 for remarks.
        /// A non-empty list shifts them all by its starting count.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            // Overwrites any DefaultVS value the caller had already set.
            configData.DefaultVS = "GVI";
            // This first HFD addresses the H0 tab and holds only the inclusive column, which
            // takes position 0.
            HFD hfd = new HFD(0) { address = FTabs.H0.ToString() };
            // The existing comment's position 0 holds only when HeaderColsList arrives empty,
            // because the position is the current count.
            configData.HeaderColsList.Add(new FIInclusive(configData.HeaderColsList.Count(), hfd.address).colData);
            // The H0 group is added to HfdList before the Header group, so it comes first in that
            // list.
            configData.HfdList.Add(hfd);

            // Every remaining column takes this group's address, which ties it to the Header tab
            // named "Header".
            HFD hfd1 = new HFD(0) { GBName = "Header", address = FTabs.Header.ToString() };
            // Date and branch come from the FI column types, not from the GVDate and GVBranch
            // structs below, so those structs' settings such as LabelWidth and IsRequired do not
            // apply here.
            configData.HeaderColsList.Add(new FIDate(configData.HeaderColsList.Count(), hfd1.address).colData);
            configData.HeaderColsList.Add(new FIBranch(configData.HeaderColsList.Count(), hfd1.address).colData);

            // Income
            TransColumnPropertiesData account = new FIAccount(configData.HeaderColsList.Count(), hfd1.address, true,
                                                Convert.ToInt32(MstTypeGroups.AccountsGroup)).colData;
            // The caption is replaced on the local copy before the Add, so the entry stored in the
            // list carries "Income A/C" rather than whatever caption FIAccount set.
            account.Caption = "Income A/C";
            configData.HeaderColsList.Add(account);

            // From here on the GV structs are used. Moving any of these lines changes the
            // positions of it and every column after it.
            configData.HeaderColsList.Add(new GVGiftVoucher(configData.HeaderColsList.Count(), hfd1.address).colData);
            configData.HeaderColsList.Add(new GVValidity(configData.HeaderColsList.Count(), hfd1.address).colData);
            configData.HeaderColsList.Add(new GVValue(configData.HeaderColsList.Count(), hfd1.address).colData);
            configData.HeaderColsList.Add(new GVForSaleValue(configData.HeaderColsList.Count(), hfd1.address).colData);
            configData.HeaderColsList.Add(new GVExpDate(configData.HeaderColsList.Count(), hfd1.address).colData);
            // Qty is placed last among the voucher fields, after the expiry date, so with an empty
            // starting list it lands at position 9.
            configData.HeaderColsList.Add(new GVQty(configData.HeaderColsList.Count(), hfd1.address).colData);

            // GVAgent sets IsHidden, so this column is part of the layout but marked hidden.
            configData.HeaderColsList.Add(new GVAgent(configData.HeaderColsList.Count(), hfd1.address).colData);
            // Remarks here is the FI type, not GVRemarks, and it is the final header column.
            configData.HeaderColsList.Add(new FIRemarks(configData.HeaderColsList.Count(), hfd1.address).colData);

            // The Header group is registered only after all its columns have been added to
            // HeaderColsList.
            configData.HfdList.Add(hfd1);

            return configData;
        }

        #endregion Default Layout

        #region Class List

        /// <summary>
        /// Every nested struct follows one pattern: a single public colData field filled entirely
        /// in the constructor from the given position and address. Callers must compute the
        /// position themselves.
        /// </summary>
        public struct GVDate
        {
            #region Declarations

            public TransColumnPropertiesData colData;

            #endregion

            /// <summary>
            /// The only descriptor here that sets LabelWidth, which is 130, alongside the shared
            /// Width of 150.
            /// </summary>
            public GVDate(int position, string address)
            {
                colData = new TransColumnPropertiesData
                {
                    ColumnName = FGVColumns.Date.ToString(),
                    DataType = FDataTypes.Date.ToString(),
                    Position = position,
                    Address = address,
                    Caption = "Date",
                    Width = 150,
                    LabelWidth = 130,
                };
            }
        }

        /// <summary>
        /// A Date column stored under the ExpiryDate name. Unlike GVDate it leaves LabelWidth at
        /// its default.
        /// </summary>
        public struct GVExpDate
        {
            #region Declarations

            public TransColumnPropertiesData colData;

            #endregion

            /// <summary>
            /// No IsRequired or IsHidden is set, so those keep TransColumnPropertiesData's
            /// defaults.
            /// </summary>
            public GVExpDate(int position, string address)
            {
                colData = new TransColumnPropertiesData
                {
                    ColumnName = FGVColumns.ExpiryDate.ToString(),
                    DataType = FDataTypes.Date.ToString(),
                    Position = position,
                    Address = address,
                    Caption = " Expiry Date",
                    Width = 150,

                };
            }
        }

        /// <summary>
        /// A master-typed column restricted to the Branch master type group and marked required.
        /// </summary>
        public struct GVBranch
        {
            #region Declarations

            public TransColumnPropertiesData colData;

            #endregion

            public GVBranch(int position, string address)
            {
                // MstTypeGroup is built from the MstTypeGroups.Branch enum converted to a 64-bit
                // id.
                colData = new TransColumnPropertiesData
                {
                    ColumnName = FGVColumns.Branch.ToString(),
                    DataType = FDataTypes.Mst.ToString(),
                    MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeGroups.Branch) },
                    Position = position,
                    Address = address,
                    Caption = "Branch",
                    Width = 150,
                    IsRequired = true,

                };
            }
        }

        /// <summary>
        /// A required master column that picks from the accounts group. The layout method uses
        /// FIAccount with a caption override instead.
        /// </summary>
        public struct GVIncomeAccount
        {
            #region Declarations

            public TransColumnPropertiesData colData;

            #endregion

            public GVIncomeAccount(int position, string address)
            {
                // Uses the same MstTypeGroups.AccountsGroup value that GetSystemDefinedColumns
                // passes to FIAccount, but as an Int64 id rather than Int32.
                colData = new TransColumnPropertiesData
                {
                    ColumnName = FGVColumns.IncomeAccount.ToString(),
                    DataType = FDataTypes.Mst.ToString(),
                    MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeGroups.AccountsGroup) },
                    Position = position,
                    Address = address,
                    Caption = "Income Account",
                    Width = 150,
                    IsRequired = true,

                };
            }
        }

        /// <summary>
        /// Required master column whose type id comes from MstTypeId.GiftVoucher rather than the
        /// MstTypeGroups enum the other master columns use.
        /// </summary>
        public struct GVGiftVoucher
        {
            #region Declarations

            public TransColumnPropertiesData colData;

            #endregion

            /// <summary>
            /// The layout method places this column right after the income account.
            /// </summary>
            public GVGiftVoucher(int position, string address)
            {
                colData = new TransColumnPropertiesData
                {
                    ColumnName = FGVColumns.GiftVoucher.ToString(),
                    DataType = FDataTypes.Mst.ToString(),
                    MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeId.GiftVoucher) },
                    Position = position,
                    Address = address,
                    Caption = "Gift Voucher",
                    Width = 150,
                    IsRequired = true,
                };
            }
        }

        /// <summary>
        /// Numeric column stored under the Validation name and captioned "Validity". IsReadOnly
        /// stops users from editing it in the layout.
        /// </summary>
        public struct GVValidity
        {
            #region Declarations

            public TransColumnPropertiesData colData;

            #endregion

            /// <summary>
            /// It is not marked required, since it is read-only.
            /// </summary>
            public GVValidity(int position, string address)
            {
                colData = new TransColumnPropertiesData
                {
                    ColumnName = FGVColumns.Validation.ToString(),
                    DataType = FDataTypes.Number.ToString(),
                    Position = position,
                    Address = address,
                    Caption = "Validity",
                    Width = 150,
                    IsReadOnly = true,
                };
            }
        }

        /// <summary>
        /// Required decimal column holding the voucher's value, stored under FGVColumns.Value.
        /// </summary>
        public struct GVValue
        {
            #region Declarations

            public TransColumnPropertiesData colData;

            #endregion

            public GVValue(int position, string address)
            {
                colData = new TransColumnPropertiesData
                {
                    ColumnName = FGVColumns.Value.ToString(),
                    DataType = FDataTypes.Decimal.ToString(),
                    Position = position,
                    Address = address,
                    Caption = "Value",
                    IsRequired = true,
                    Width = 150,
                };
            }
        }

        /// <summary>
        /// Its ColumnName comes from FCols.Rate, not FGVColumns, so this value is stored under the
        /// rate column name while shown as "Sale Value".
        /// </summary>
        public struct GVForSaleValue
        {
            #region Declarations

            public TransColumnPropertiesData colData;

            #endregion

            public GVForSaleValue(int position, string address)
            {
                // The tooltip tells users that redemption applies only at this sale value or
                // above. Nothing in this file enforces that threshold.
                colData = new TransColumnPropertiesData
                {
                    ColumnName = FCols.Rate.ToString(),
                    DataType = FDataTypes.Decimal.ToString(),
                    Position = position,
                    Address = address,
                    Caption = "Sale Value",
                    ToolTip = "Gift Voucher redemption avalable only on this sale value and above.",
                    IsRequired = true,
                    Width = 150,
                };
            }
        }

        /// <summary>
        /// Quantity is typed Decimal rather than as a whole number, and it is required.
        /// </summary>
        public struct GVQty
        {
            #region Declarations

            public TransColumnPropertiesData colData;

            #endregion

            public GVQty(int position, string address)
            {
                colData = new TransColumnPropertiesData
                {
                    ColumnName = FGVColumns.Qty.ToString(),
                    DataType = FDataTypes.Decimal.ToString(),
                    Position = position,
                    Address = address,
                    Caption = "Qty",
                    Width = 150,
                    IsRequired = true,
                };
            }
        }

        /// <summary>
        /// Ledger-typed and hidden. The layout method includes it, so it holds a position even
        /// though it is not shown.
        /// </summary>
        public struct GVAgent
        {
            #region Declarations

            public TransColumnPropertiesData colData;

            #endregion

            /// <summary>
            /// Position and address come from the caller, so in the default layout it sits between
            /// qty and remarks on the Header tab.
            /// </summary>
            public GVAgent(int position, string address)
            {
                colData = new TransColumnPropertiesData
                {
                    ColumnName = FGVColumns.Agent.ToString(),
                    DataType = FDataTypes.Ledger.ToString(),
                    Position = position,
                    Address = address,
                    Caption = "Agent",
                    Width = 150,
                    IsHidden = true,
                };
            }
        }

        /// <summary>
        /// The descriptors from here to GVDriver all set IsHidden and keep the shared Width of 150.
        /// They differ only in column name, caption and data type: Ledger, String or Date.
        /// </summary>
        public struct GVTranspoter
        {
            #region Declarations

            public TransColumnPropertiesData colData;

            #endregion

            /// <summary>
            /// Ledger-typed hidden column. The caption is taken as-is from its FGVColumns name.
            /// </summary>
            public GVTranspoter(int position, string address)
            {
                colData = new TransColumnPropertiesData
                {
                    ColumnName = FGVColumns.Transpoter.ToString(),
                    DataType = FDataTypes.Ledger.ToString(),
                    Position = position,
                    Address = address,
                    Caption = "Transpoter",
                    Width = 150,
                    IsHidden = true,
                };
            }
        }

        public struct GVExecutive
        {
            #region Declarations

            public TransColumnPropertiesData colData;

            #endregion

            /// <summary>
            /// Ledger-typed, hidden, stored under FGVColumns.Executive.
            /// </summary>
            public GVExecutive(int position, string address)
            {
                colData = new TransColumnPropertiesData
                {
                    ColumnName = FGVColumns.Executive.ToString(),
                    DataType = FDataTypes.Ledger.ToString(),
                    Position = position,
                    Address = address,
                    Caption = "Executive",
                    Width = 150,
                    IsHidden = true,
                };
            }
        }

        public struct GVCostcenter
        {
            #region Declarations

            public TransColumnPropertiesData colData;

            #endregion

            /// <summary>
            /// Ledger-typed and hidden, captioned "Cost Center".
            /// </summary>
            public GVCostcenter(int position, string address)
            {
                colData = new TransColumnPropertiesData
                {
                    ColumnName = FGVColumns.CostCenter.ToString(),
                    DataType = FDataTypes.Ledger.ToString(),
                    Position = position,
                    Address = address,
                    Caption = "Cost Center",
                    Width = 150,
                    IsHidden = true,
                };
            }
        }

        public struct GVRefBillNo
        {
            #region Declarations

            public TransColumnPropertiesData colData;

            #endregion

            /// <summary>
            /// Free-text String column for a reference bill number, hidden by default.
            /// </summary>
            public GVRefBillNo(int position, string address)
            {
                colData = new TransColumnPropertiesData
                {
                    ColumnName = FGVColumns.RefBillNo.ToString(),
                    DataType = FDataTypes.String.ToString(),
                    Position = position,
                    Address = address,
                    Caption = "Ref Bill No",
                    Width = 150,
                    IsHidden = true,
                };
            }
        }

        public struct GVRefBillDate
        {
            #region Declarations

            public TransColumnPropertiesData colData;

            #endregion

            /// <summary>
            /// Date-typed companion to the reference bill number, also hidden.
            /// </summary>
            public GVRefBillDate(int position, string address)
            {
                colData = new TransColumnPropertiesData
                {
                    ColumnName = FGVColumns.RefBillDate.ToString(),
                    DataType = FDataTypes.Date.ToString(),
                    Position = position,
                    Address = address,
                    Caption = "Ref Bill Date",
                    Width = 150,
                    IsHidden = true,
                };
            }
        }

        public struct GVLRNo
        {
            #region Declarations

            public TransColumnPropertiesData colData;

            #endregion

            /// <summary>
            /// String column captioned "LR No", paired with GVLRDate below, and hidden.
            /// </summary>
            public GVLRNo(int position, string address)
            {
                colData = new TransColumnPropertiesData
                {
                    ColumnName = FGVColumns.LRNo.ToString(),
                    DataType = FDataTypes.String.ToString(),
                    Position = position,
                    Address = address,
                    Caption = "LR No",
                    Width = 150,
                    IsHidden = true,
                };

            }
        }

        public struct GVLRDate
        {
            #region Declarations

            public TransColumnPropertiesData colData;

            #endregion

            /// <summary>
            /// Date column paired with GVLRNo, hidden.
            /// </summary>
            public GVLRDate(int position, string address)
            {
                colData = new TransColumnPropertiesData
                {
                    ColumnName = FGVColumns.LRDate.ToString(),
                    DataType = FDataTypes.Date.ToString(),
                    Position = position,
                    Address = address,
                    Caption = "LR Date",
                    Width = 150,
                    IsHidden = true,
                };
            }
        }

        public struct GVBroker
        {
            #region Declarations

            public TransColumnPropertiesData colData;

            #endregion

            /// <summary>
            /// String-typed, unlike the Ledger-typed agent and executive columns, and hidden.
            /// </summary>
            public GVBroker(int position, string address)
            {
                colData = new TransColumnPropertiesData
                {
                    ColumnName = FGVColumns.Broker.ToString(),
                    DataType = FDataTypes.String.ToString(),
                    Position = position,
                    Address = address,
                    Caption = "Broker",
                    Width = 150,
                    IsHidden = true,
                };
            }
        }

        public struct GVWayBill
        {
            #region Declarations

            public TransColumnPropertiesData colData;

            #endregion

            /// <summary>
            /// String column stored under FGVColumns.Waybill, hidden.
            /// </summary>
            public GVWayBill(int position, string address)
            {
                colData = new TransColumnPropertiesData
                {
                    ColumnName = FGVColumns.Waybill.ToString(),
                    DataType = FDataTypes.String.ToString(),
                    Position = position,
                    Address = address,
                    Caption = "Way Bill",
                    Width = 150,
                    IsHidden = true,
                };
            }
        }

        public struct GVVehicle
        {
            #region Declarations

            public TransColumnPropertiesData colData;

            #endregion

            /// <summary>
            /// String column for the vehicle, hidden.
            /// </summary>
            public GVVehicle(int position, string address)
            {
                colData = new TransColumnPropertiesData
                {
                    ColumnName = FGVColumns.Vehicle.ToString(),
                    DataType = FDataTypes.String.ToString(),
                    Position = position,
                    Address = address,
                    Caption = "Vehicle",
                    Width = 150,
                    IsHidden = true,
                };
            }
        }

        public struct GVDriver
        {
            #region Declarations

            public TransColumnPropertiesData colData;

            #endregion

            /// <summary>
            /// String column for the driver, hidden.
            /// </summary>
            public GVDriver(int position, string address)
            {
                colData = new TransColumnPropertiesData
                {
                    ColumnName = FGVColumns.Driver.ToString(),
                    DataType = FDataTypes.String.ToString(),
                    Position = position,
                    Address = address,
                    Caption = "Driver",
                    Width = 150,
                    IsHidden = true,
                };
            }
        }

        /// <summary>
        /// A visible, optional String remarks column under FGVColumns.Remarks. The layout method
        /// uses FIRemarks instead.
        /// </summary>
        public struct GVRemarks
        {
            #region Declarations

            public TransColumnPropertiesData colData;

            #endregion

            /// <summary>
            /// Sets neither IsRequired nor IsHidden, so both keep their defaults.
            /// </summary>
            public GVRemarks(int position, string address)
            {
                colData = new TransColumnPropertiesData
                {
                    ColumnName = FGVColumns.Remarks.ToString(),
                    DataType = FDataTypes.String.ToString(),
                    Position = position,
                    Address = address,
                    Caption = "Remarks",
                    Width = 150,
                };
            }
        }
        #endregion
    }
}
