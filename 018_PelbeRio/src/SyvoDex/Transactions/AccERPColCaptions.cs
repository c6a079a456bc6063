/*
 * Builds one small struct per grid column of a transaction screen. Each constructor fills the
 * struct's only field, colData, with a TransColumnPropertiesData that gives the column's name,
 * data type, caption, table binding, visibility, editability and styling, and it copies the
 * caller's position and address in unchanged. Every enum value becomes text through ToString(),
 * which yields the member name, and every master group id comes from Convert.ToInt64 on a
 * MstTypeGroups member. Several lookup and account columns then ask a new FVersionHelper whether
 * CheckVersion holds, and if it does they hide the column after it is built. The structs share no
 * state: a caller constructs one per column and reads colData.
 */
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using System;
using System.Collections.Generic;
using System.Windows.Media;

namespace SyvoDex.Transactions
{
    /// <summary>
    /// A popup column with Decimal type and the caption Disc Rate. It pairs with the Double-typed
    /// AccERPHWOPDisc, and it is the only WOP rate column in this set that is not marked hidden.
    /// </summary>
    public struct AccERPWOPDiscRate
    {
        /// <summary>
        /// This is the struct's only field, and it is public and mutable, so callers can change
        /// flags after construction. A default(AccERPWOPDiscRate) skips the constructor and leaves
        /// colData at its default value, so only the two-argument constructor gives a usable
        /// description.
        /// </summary>
        public TransColumnPropertiesData colData;
        public AccERPWOPDiscRate(int position, string address)
        {
            // ColumnName is the enum member's name, so FCols.WOPDiscRate gives the text
            // "WOPDiscRate". Any lookup by ColumnName has to match that exact text.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.WOPDiscRate.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                Caption = "Disc Rate",
                Position = position,
                Address = address,
                Width = 110,
                IsPopupColumn = true,
            };
        }
    }

    /// <summary>
    /// A hidden popup column captioned Disc. It uses Double as its type name, while its rate
    /// partner AccERPWOPDiscRate uses Decimal.
    /// </summary>
    public struct AccERPHWOPDisc
    {
        public TransColumnPropertiesData colData;
        public AccERPHWOPDisc(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.HWOPDisc.ToString(),
                DataType = FDataTypes.Double.ToString(),
                Position = position,
                Address = address,
                Width = 110,
                IsHidden= true,
                IsPopupColumn = true,
                Caption = "Disc"
                
            };
        }
    }

    /// <summary>
    /// Additional discount rate as a Decimal popup column. Unlike AccERPWOPDiscRate it starts
    /// hidden.
    /// </summary>
    public struct AccERPWOPAddlDiscRate
    {
        public TransColumnPropertiesData colData;
        public AccERPWOPAddlDiscRate(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.WOPAddlDiscRate.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                Caption = "Addl Disc Rate",
                Position = position,
                Address = address,
                IsHidden= true,
                Width = 110,
                IsPopupColumn = true,
            };
        }
    }

    /// <summary>
    /// A hidden Double popup column that pairs with AccERPWOPAddlDiscRate. The field order in the
    /// initializer differs from the rate column, but order has no effect on the resulting
    /// description.
    /// </summary>
    public struct AccERPHWOPAddlDisc
    {
        public TransColumnPropertiesData colData;
        public AccERPHWOPAddlDisc(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.HWOPAddlDisc.ToString(),
                DataType = FDataTypes.Double.ToString(),
                Position = position,
                Address = address,
                Width = 110,
                 IsHidden=true,
                IsPopupColumn = true,
                Caption = "Addl Disc"
                
            };
        }
    }

    /// <summary>
    /// A read-only, hidden Decimal popup column. The CGST, SGST and IGST rate columns here share
    /// the same width, type, read-only state and popup flag, and they differ only in name and
    /// caption.
    /// </summary>
    public struct AccERPWOPCGSTRate
    {
        public TransColumnPropertiesData colData;
        public AccERPWOPCGSTRate(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.WOPCGSTRate.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                Caption = "CGST Rate",
                Position = position,
                Address = address,
                Width = 110,
                IsHidden = true,
                IsPopupColumn = true,
                IsReadOnly = true
            };
        }
    }
   
    /// <summary>
    /// A read-only, hidden Double popup column that pairs with AccERPWOPCGSTRate.
    /// </summary>
    public struct AccERPHWOPCGST
    {
        public TransColumnPropertiesData colData;
        public AccERPHWOPCGST(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.HWOPCGST.ToString(),
                DataType = FDataTypes.Double.ToString(),
                Position = position,
                Address = address,
                Width = 110,
                IsReadOnly = true,
                IsHidden = true,
                IsPopupColumn = true,
                Caption = "CGST"
            };
        }
    }
    /// <summary>
    /// The SGST rate counterpart of AccERPWOPCGSTRate, with the same flags and a different column
    /// name and caption.
    /// </summary>
    public struct AccERPWOPSGSTRate
    {
        public TransColumnPropertiesData colData;
        public AccERPWOPSGSTRate(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.WOPSGSTRate.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                Caption = "SGST Rate",
                Position = position,
                Address = address,
                Width = 110,
                IsHidden=true,
                IsPopupColumn = true,
                IsReadOnly = true
           
            };
        }
    }

    /// <summary>
    /// A read-only, hidden Double popup column that pairs with AccERPWOPSGSTRate.
    /// </summary>
    public struct AccERPHWOPSGST
    {
        public TransColumnPropertiesData colData;
        public AccERPHWOPSGST(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.HWOPSGST.ToString(),
                DataType = FDataTypes.Double.ToString(),
                Position = position,
                Address = address,
                Width = 110,
                IsReadOnly = true,
                IsPopupColumn = true,
                IsHidden = true,
                Caption = "SGST"
            };
        }
    }

    /// <summary>
    /// The IGST rate counterpart of the CGST and SGST rate columns, with the same flags.
    /// </summary>
    public struct AccERPWOPIGSTRate
    {
        public TransColumnPropertiesData colData;
        public AccERPWOPIGSTRate(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.WOPIGSTRate.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                Caption = "IGST Rate",
                Position = position,
                Address = address,
                Width = 110,
                IsHidden=true,
                IsPopupColumn = true,
                IsReadOnly = true
            };
        }
    }
    /// <summary>
    /// A read-only, hidden Double popup column that pairs with AccERPWOPIGSTRate.
    /// </summary>
    public struct AccERPHWOPIGST
    {
        public TransColumnPropertiesData colData;
        public AccERPHWOPIGST(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.HWOPIGST.ToString(),
                DataType = FDataTypes.Double.ToString(),
                Position = position,
                Address = address,
                Width = 110,
                IsReadOnly = true,
                IsPopupColumn = true,
                IsHidden = true,
                Caption = "IGST"
            };
        }
    }

    /// <summary>
    /// A hidden, read-only Double popup column captioned GMD, built with the same width and flags
    /// as the tax amount columns.
    /// </summary>
    public struct AccERPHGMD
    {
        public TransColumnPropertiesData colData;
        public AccERPHGMD(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.HGMD.ToString(),
                DataType = FDataTypes.Double.ToString(),
                Position = position,
                Caption = "GMD",
                Address = address,
                Width = 110,
                IsHidden=true,
                IsPopupColumn = true,
                IsReadOnly = true

            };
        }
    }

    /// <summary>
    /// A hidden, read-only Double popup column captioned AV, with width 110.
    /// </summary>
    public struct AccERPWOPAV
    {
        public TransColumnPropertiesData colData;
        public AccERPWOPAV(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.WOPAV.ToString(),
                DataType =FDataTypes.Double.ToString(),
                Caption="AV",
                Position = position,
                Address = address,
                Width = 110,
                IsReadOnly = true,
                IsPopupColumn = true,
                IsHidden=true


            };
        }
    }

    /// <summary>
    /// A read-only Double popup column captioned Net. Unlike the other H-named popup columns here,
    /// it is not marked hidden, so it stays on show among the popup columns.
    /// </summary>
    public struct AccERPHNet
    {
        public TransColumnPropertiesData colData;
        public AccERPHNet(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName =FCols.HNet.ToString(),
                DataType = FDataTypes.Double.ToString(),
                Position = position,
                Address = address,
                Width = 110,
                IsReadOnly = true,
                IsPopupColumn = true,
                Caption="Net"
                
            };
        }
    }

    /// <summary>
    /// The price list is a lookup filtered by the PriceLists master group and stored in AccHeader
    /// under PriceListId. It can be edited only under SecondaryEdit.
    /// </summary>
    public struct AccPriceList
    {
        public TransColumnPropertiesData colData;
        public AccPriceList(int position, string address)
        {
            // MstTypeGroup carries only an Id, the numeric value of MstTypeGroups.PriceLists
            // produced by Convert.ToInt64, and its Name stays unset. By contrast, several account
            // columns further down fill Name as well.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AccERPColNames.PriceListId.ToString(),
                DataType = FDataTypes.LookUp.ToString(),
                Caption = "Price List",
                MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeGroups.PriceLists) },
                TableName = FTables.AccHeader.ToString(),
                TableColumnName = FTableColumns.PriceListId.ToString(),
                Position = position,
                Address = address,
                EditCatogery=EditCatogery.SecondaryEdit.ToString()



            };
            // This check has to run after colData is assigned. The assignment replaces the whole
            // description, so a flag set before it would be lost.
            FVersionHelper f = new FVersionHelper();
            if (f.CheckVersion())
            {
                // CheckVersion can only turn hiding on. A false result leaves IsHidden exactly as
                // the initializer left it.
                this.colData.IsHidden = true;
            }

        }
    }

    /// <summary>
    /// A required header lookup on the Locations master group, bound to AccHeader.LocationId and
    /// grouped under the Location edit category. It is hidden when CheckVersion returns true.
    /// </summary>
    public struct FILocation
    {
        public TransColumnPropertiesData colData;
        public FILocation(int position, string address)
        {
            // TableName comes from AccERPTables.AccHeader, while AccPriceList uses
            // FTables.AccHeader. Both convert to the member name AccHeader, so the stored table
            // text is the same.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.LocationId.ToString(),
                Caption = "Location",
                DataType = FDataTypes.LookUp.ToString(),
                IsRequired = true,
                MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeGroups.Locations) },
                TableName=AccERPTables.AccHeader.ToString(),
                TableColumnName=AccERPTableColumns.LocationId.ToString(),
                Position=position,
                Address=address,
                EditCatogery=EditCatogery.Location.ToString()
            };
            // This is the same post-construction check as in AccPriceList, and a new
            // FVersionHelper is created for every column built.
            FVersionHelper f = new FVersionHelper();
            if (f.CheckVersion())
            {
                this.colData.IsHidden = true;
            }
        }
    }

    /// <summary>
    /// A required lookup on the StorageBins group that shares the Location edit category with
    /// FILocation. Its grid name and stored column differ: ColumnName gives "FStorageBinId", while
    /// TableColumnName gives "BinId".
    /// </summary>
    public struct AccStorageBin
    {
        public TransColumnPropertiesData colData;
        public AccStorageBin(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.FStorageBinId.ToString(),
                Caption = "Storage Bin",
                DataType = FDataTypes.LookUp.ToString(),
                IsRequired = true,
                MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeGroups.StorageBins) },
                TableName = FTables.AccHeader.ToString(),
                TableColumnName = AccERPTableColumns.BinId.ToString(),
                Position=position,
                Address=address,
                EditCatogery=EditCatogery.Location.ToString()
            };
            // The check runs after colData is assigned, for the same reason as in AccPriceList:
            // reassigning colData would discard an earlier flag.
            FVersionHelper f = new FVersionHelper();
            if (f.CheckVersion())
            {
                this.colData.IsHidden = true;
            }
        }
    }
    
    /// <summary>
    /// A required DateTime column with no table binding, width or popup flag. Position and address
    /// are its only layout settings.
    /// </summary>
    public struct AccERPAsAtDate
    {
        public TransColumnPropertiesData colData;
        public AccERPAsAtDate(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AccERPColNames.AsAtDate.ToString(),
                DataType = FDataTypes.DateTime.ToString(),
                Caption = "As At Date",
                IsRequired = true,
                Position = position,
                Address = address,
            };
        }
    }

    /// <summary>
    /// A required branch lookup on the Branchs group. It is written to the LinkedId column of
    /// FLinkedData rather than to a header table.
    /// </summary>
    public struct AccERPToBranch
    {
        public TransColumnPropertiesData colData;

        /// <summary>
        /// The caption argument is used unchanged. A null caption gives a column with no caption.
        /// Left out, the caption is null.
        /// </summary>
        public AccERPToBranch(int position, string address , string caption = null)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AccERPColNames.ToBranchId.ToString(),
                DataType = FDataTypes.LookUp.ToString(),
                IsRequired = true,
                MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeGroups.Branchs) },
                TableName = AccERPTables.FLinkedData.ToString(),
                TableColumnName = AccERPTableColumns.LinkedId.ToString(),
                Caption=caption,
                Position=position,
                Address=address,

            };
        }
    }

    /// <summary>
    /// Uses the same ToBranchId column name as AccERPToBranch, so a layout that adds both gets two
    /// columns with one name. This one fixes the caption as To Branch and sets no TableName or
    /// TableColumnName.
    /// </summary>
    public struct AccERPSTToBranch
    {
        public TransColumnPropertiesData colData;
        public AccERPSTToBranch(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AccERPColNames.ToBranchId.ToString(),
                DataType = FDataTypes.LookUp.ToString(),
                IsRequired = true,
                Caption="To Branch",
                MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeGroups.Branchs) },
                Position=position,
                Address=address,


            };
        }
    }

    /// <summary>
    /// A required Locations lookup with no caption and no table binding. Caption, TableName and
    /// TableColumnName keep whatever defaults TransColumnPropertiesData gives them.
    /// </summary>
    public struct AccERPToLocation
    {
        public TransColumnPropertiesData colData;

        public AccERPToLocation(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AccERPColNames.ToLocationId.ToString(),
                DataType = FDataTypes.LookUp.ToString(),
                IsRequired = true,
                MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeGroups.Locations) },
                Position=position,
                Address=address
            };
        }
    }

    /// <summary>
    /// Bound to FLinkedData.LinkedId, the same table and column as AccERPToBranch, which means both
    /// columns name one storage target. It has the fixed caption To StorageBin.
    /// </summary>
    public struct AccERPToStorageBin
    {
        public TransColumnPropertiesData colData;

        public AccERPToStorageBin(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AccERPColNames.ToBinId.ToString(),
                DataType = FDataTypes.LookUp.ToString(),
                Caption="To StorageBin",
                IsRequired = true,
                MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeGroups.StorageBins) },
                TableName=AccERPTables.FLinkedData.ToString(),
                TableColumnName=AccERPTableColumns.LinkedId.ToString(),
                Position=position,
                Address=address
            };
        }
    }   
    
    /// <summary>
    /// A Bool column with width 50, narrower than the 110 used by the numeric popup columns. It has
    /// no table binding.
    /// </summary>
    public struct AccERPFill
    {
        public TransColumnPropertiesData colData;
        public AccERPFill(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AccERPColNames.Fill.ToString(),
                Caption = "Fill",
                DataType = FDataTypes.Bool.ToString(),
                Width = 50,
                Position=position,
                Address=address
            };
        }
    }
    
    /// <summary>
    /// A hidden, read-only Integer column with no caption, bound to AccTrans.AgainstTransId. It is
    /// the only column here that points at the AccTrans table.
    /// </summary>
    public struct AccERPAgainstTransId
    {
        public TransColumnPropertiesData colData;
        public AccERPAgainstTransId(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName =AccERPColNames.AgainstTransId.ToString(),
                DataType = FDataTypes.Integer.ToString(),
                TableName=FTables.AccTrans.ToString(),
                TableColumnName=FTableColumns.AgainstTransId.ToString(),
                Position=position,
                Address=address,
                IsHidden=true,
                IsReadOnly=true,
            };
        }
    }
    /// <summary>
    /// A read-only Double column styled for emphasis: LightGoldenrodYellow background, font size
    /// 14, bold. Its name comes from FCols.HBalance, so the column is called "HBalance" while its
    /// caption reads Balance.
    /// </summary>
    public struct AccERPBalance
    {
        public TransColumnPropertiesData colData;
        public AccERPBalance(int position, string address)
        {
            // Background holds the text from Color.ToString() rather than a Color value, so
            // whatever applies it must parse the string back. FontWeight is likewise held as plain
            // text.
            colData = new TransColumnPropertiesData()
            {
                ColumnName =FCols.HBalance.ToString(),
                Caption = "Balance",
                DataType = FDataTypes.Double.ToString(),
                Position = position,
                Address= address,
                IsReadOnly=true,
                Background=Colors.LightGoldenrodYellow.ToString(),
                FontSize=14,
                FontWeight="Bold"
            };
        }
    }

    /// <summary>
    /// A BoolEditable column on the Accounts master group with both Id and Name filled, where Name
    /// is the member name "Accounts". It names the ExchangeAccId column but sets no TableName.
    /// </summary>
    public struct AccERPExSalesAccount
    {
        public TransColumnPropertiesData colData;
        public AccERPExSalesAccount(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AccERPColNames.ExSalesAccount.ToString(),
                DataType = FDataTypes.BoolEditable.ToString(),
                Caption = "Exchange A/C",
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeGroups.Accounts), Name = MstTypeGroups.Accounts.ToString() },
                TableColumnName = AccERPTableColumns.ExchangeAccId.ToString(),
                Position=position,
                Address=address
            };
        }
    }
  
    /// <summary>
    /// A required popup column on the BillDisc group, bound to AccHeader.BillDiscAccId under the
    /// SecondaryEdit category. Its MstTypeGroup has an Id only, and the column is hidden when
    /// CheckVersion returns true.
    /// </summary>
    public struct AccBillDiscAccount
    {
        public TransColumnPropertiesData colData;
        public AccBillDiscAccount(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AccERPColNames.BillDiscAccId.ToString(),
                DataType = FDataTypes.BoolEditable.ToString(),
                Caption = "BillDisc A/C",
                IsRequired = true,
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeGroups.BillDisc) },
                TableName = FTables.AccHeader.ToString(),
                TableColumnName = FTableColumns.BillDiscAccId.ToString(),
                Position=position,
                Address=address,
                EditCatogery=EditCatogery.SecondaryEdit.ToString(),
                IsPopupColumn=true
            };
            // Runs after the initializer so that the hiding flag lands on the final description.
            FVersionHelper f = new FVersionHelper();
            if (f.CheckVersion())
            {
                this.colData.IsHidden = true;
            }
        }
    }
    /// <summary>
    /// A required, hidden popup column bound to AccSalesHeader.CashAccId, with the CashAccounts
    /// group id as its master group and the SecondaryEdit edit category.
    /// </summary>
    public struct AccERPCashAccount
    {
        public TransColumnPropertiesData colData;
        public AccERPCashAccount(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AccERPColNames.CashAccId.ToString(),
                DataType = FDataTypes.BoolEditable.ToString(),
                Caption = "Cash A/C",
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeGroups.CashAccounts), Name = MstTypeGroups.Accounts.ToString() },
                TableName = AccERPTables.AccSalesHeader.ToString(),
                TableColumnName = AccERPTableColumns.CashAccId.ToString(),
                Position=position,
                Address=address,
                IsRequired=true,
                IsPopupColumn=true,
                EditCatogery=EditCatogery.SecondaryEdit.ToString(),
                IsHidden=true

            };
            FVersionHelper f = new FVersionHelper();
            if (f.CheckVersion())
            {
                this.colData.IsHidden = true;
            }
        }
    }
    /// <summary>
    /// Uses the BankAccounts group, as both UPI account columns do. The three share one master
    /// group but are bound to separate AccSalesHeader columns: CardAccId, UPIAccId and UPIAccId2.
    /// </summary>
    public struct AccERPCardAccount
    {
        public TransColumnPropertiesData colData;
        public AccERPCardAccount(int position, string address)
        {

            colData = new TransColumnPropertiesData()
            {
                ColumnName = AccERPColNames.CardAccId.ToString(),
                DataType = FDataTypes.BoolEditable.ToString(),
                Caption = "Card A/C",
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeGroups.BankAccounts), Name = MstTypeGroups.BankAccounts.ToString() },
                TableName = AccERPTables.AccSalesHeader.ToString(),
                TableColumnName = AccERPTableColumns.CardAccId.ToString(),
                Position=position,
                Address=address,
                IsRequired=true,
                IsPopupColumn=true,
                EditCatogery=EditCatogery.SecondaryEdit.ToString(),
                IsHidden=true

            };
            FVersionHelper f = new FVersionHelper();
            if (f.CheckVersion())
            {
                this.colData.IsHidden = true;
            }
        }
    }

    /// <summary>
    /// A required, hidden popup column on the BankAccounts group, bound to AccSalesHeader.UPIAccId
    /// with the SecondaryEdit category.
    /// </summary>
    public struct AccERPUPIAccount
    {
        public TransColumnPropertiesData colData;
        public AccERPUPIAccount(int position, string address)
        {

            colData = new TransColumnPropertiesData()
            {
                ColumnName = AccERPColNames.UPIAccId.ToString(),
                DataType = FDataTypes.BoolEditable.ToString(),
                IsRequired = true,
                Caption = "UPI A/C",
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeGroups.BankAccounts), Name = MstTypeGroups.BankAccounts.ToString() },
                TableName = AccERPTables.AccSalesHeader.ToString(),
                TableColumnName = AccERPTableColumns.UPIAccId.ToString(),
                Position=position,
                Address=address,
                EditCatogery=EditCatogery.SecondaryEdit.ToString(),
                IsPopupColumn=true,
                IsHidden = true


            };
            FVersionHelper f = new FVersionHelper();
            if (f.CheckVersion())
            {
                this.colData.IsHidden = true;
            }

        }
    }

    /// <summary>
    /// The second UPI account column. It matches AccERPUPIAccount except for its column name, its
    /// bound column UPIAccId2 and the caption UPI A/C2.
    /// </summary>
    public struct AccERPUPIAccount2
    {
        public TransColumnPropertiesData colData;
        public AccERPUPIAccount2(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AccERPColNames.UPIAccId2.ToString(),
                DataType = FDataTypes.BoolEditable.ToString(),
                IsRequired = true,
                Caption = "UPI A/C2",
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeGroups.BankAccounts), Name = MstTypeGroups.BankAccounts.ToString() },
                TableName = AccERPTables.AccSalesHeader.ToString(),
                TableColumnName = AccERPTableColumns.UPIAccId2.ToString(),
                Position=position,
                Address=address,
                EditCatogery=EditCatogery.SecondaryEdit.ToString(),
                IsPopupColumn=true,
                IsHidden=true


            };
            FVersionHelper f = new FVersionHelper();
            if (f.CheckVersion())
            {
                this.colData.IsHidden = true;
            }
        }
    }

    /// <summary>
    /// A hidden Double amount column with no caption, bound to AccSalesHeader.UPI under
    /// SecondaryEdit. It is styled bold at size 14 on a LightSteelBlue background.
    /// </summary>
    public struct AccERPUPI
    {
        public TransColumnPropertiesData colData;
        public AccERPUPI(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.UPI.ToString(),
                DataType = FDataTypes.Double.ToString(),
                Position =position,
                Address = address,
                FontWeight="Bold",
                IsHidden = true,
                FontSize = 14,
                TableName = AccERPTables.AccSalesHeader.ToString(),
                TableColumnName = AccERPTableColumns.UPI.ToString(),
                EditCatogery=EditCatogery.SecondaryEdit.ToString(),
                Background=Colors.LightSteelBlue.ToString()
            };
        }
    }
    
    
    /// <summary>
    /// Matches AccERPUPI except that it is bound to UPI2 and uses a LightGoldenrodYellow
    /// background, the same colour as AccERPBalance.
    /// </summary>
    public struct AccERPUPI2
    {
        public TransColumnPropertiesData colData;
        public AccERPUPI2(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.UPI2.ToString(),
                DataType = FDataTypes.Double.ToString(),
                Position =position,
                Address = address,
                FontWeight="Bold",
                IsHidden = true,
                FontSize = 14,
                TableName = AccERPTables.AccSalesHeader.ToString(),
                TableColumnName = AccERPTableColumns.UPI2.ToString(),
                EditCatogery=EditCatogery.SecondaryEdit.ToString(),
                Background=Colors.LightGoldenrodYellow.ToString()


            };
        }
    }
    /// <summary>
    /// A visible Double column captioned Disc, with width 110 and no popup flag. It shares its
    /// caption with the hidden popup column AccERPHWOPDisc, but the two have different column
    /// names.
    /// </summary>
    public struct AccERPWOPDisc
    {
        public TransColumnPropertiesData colData;
        public AccERPWOPDisc(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.WOPDisc.ToString(),
                DataType = FDataTypes.Double.ToString(),
                Caption = "Disc",
                Position = position,
                Address = address,
                Width = 110,
            };
        }
    }

    
    
    /// <summary>
    /// A hidden, read-only Decimal column named "IGSTRate" with no caption and no popup flag. It
    /// therefore differs from AccERPWOPIGSTRate in both name and popup membership.
    /// </summary>
    public struct EHAWOPIGSTRate
    {
        public TransColumnPropertiesData colData;
        public EHAWOPIGSTRate(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.IGSTRate.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                Position = position,
                Address = address,
                Width = 110,
                IsHidden = true,
                IsReadOnly = true
            };
        }
    }
    /// <summary>
    /// The customer Id is hidden and read-only. It holds the customer's number (FCustomerMst's
    /// CustomerId), which the customer windows write and the screens read as a number.
    /// </summary>
    public struct AccERPCustomerId
    {
        public TransColumnPropertiesData colData;
        public AccERPCustomerId(int position, string address)
        {
            // Typed Long and marked as a popup column, it carries the Customer master group id
            // together with the AccSalesHeader.CustomerId binding.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.CustomerId.ToString(),
                DataType = FDataTypes.Long.ToString(),
                Position =position,
                Address = address,
                IsReadOnly = true,
                IsHidden =true,
                TableName=AccERPTables.AccSalesHeader.ToString(),
                TableColumnName=AccERPTableColumns.CustomerId.ToString(),
                IsPopupColumn=true,
                MstTypeGroup=new MstType { Id=Convert.ToInt64(MstTypeGroups.Customer)}

            };
        }
    }

    /// <summary>
    /// A visible, read-only ShortString column captioned Customer, with no table binding and no
    /// popup flag.
    /// </summary>
    public struct AccERPCustName
    {
        public TransColumnPropertiesData colData;	 
        public AccERPCustName(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AccERPColNames.CustName.ToString(),
                DataType = FDataTypes.ShortString.ToString(),
                Caption="Customer",
                Position = position,
                Address = address,
                IsReadOnly=true,
            };
        }
    }

    /// <summary>
    /// A visible, read-only ShortString column captioned Mobile No. Like AccERPCustName, it has no
    /// binding or popup flag.
    /// </summary>
    public struct AccERPCustMobileNo
    {
        public TransColumnPropertiesData colData;
       
        public AccERPCustMobileNo(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AccERPColNames.CustMobileNo.ToString(),
                DataType = FDataTypes.ShortString.ToString(), 
                Caption="Mobile No",
                Position = position,
                Address = address,
                IsReadOnly = true,
            };
        }
    }
  
    /// <summary>
    /// A hidden, read-only ShortString popup column. The Email column and the three address columns
    /// differ only in column name and caption.
    /// </summary>
    public struct AccERPCustEmail
    {
        public TransColumnPropertiesData colData;
        public AccERPCustEmail(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AccERPColNames.CustEmail.ToString(),
                DataType = FDataTypes.ShortString.ToString(),
                Caption="Email",
                Position = position,
                Address = address,
                IsReadOnly = true,
                IsHidden=true,
                IsPopupColumn=true
                
            };
        }
    }

    /// <summary>
    /// The first of three address lines, each a hidden, read-only ShortString popup column.
    /// </summary>
    public struct AccERPCustAddress1
    {
        public TransColumnPropertiesData colData;
        public AccERPCustAddress1(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AccERPColNames.CustAddress1.ToString(),
                DataType = FDataTypes.ShortString.ToString(),
                Caption="Address1",
                Position = position,
                Address = address,
                IsReadOnly = true,
                IsHidden=true,
                IsPopupColumn=true
            };
        }
    }

    /// <summary>
    /// The second address line, with the same flags as AccERPCustAddress1.
    /// </summary>
    public struct AccERPCustAddress2
    {
        public TransColumnPropertiesData colData;
      
        public AccERPCustAddress2(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AccERPColNames.CustAddress2.ToString(),
                DataType = FDataTypes.ShortString.ToString(),
                Caption="Address2",
                Position = position,
                Address = address,
                IsReadOnly = true,
                IsHidden=true,
                IsPopupColumn=true
            };
        }
    }
 
    /// <summary>
    /// The third address line, with the same flags as the other two.
    /// </summary>
    public struct AccERPCustAddress3
    {
        public TransColumnPropertiesData colData;
       
        public AccERPCustAddress3(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AccERPColNames.CustAddress3.ToString(),
                DataType = FDataTypes.ShortString.ToString(),
                Caption="Address3",
                Position = position,
                Address = address,
                IsReadOnly = true,
                IsHidden=true,
                IsPopupColumn=true
            };
        }
    }
      
    /// <summary>
    /// An editable Double column under SecondaryEdit. Its grid name is "CashAmount" while it is
    /// stored as AccSalesHeader.CashAmt, and it is styled bold at size 16 on LightGreen.
    /// </summary>
    public struct AccERPCash
    {
        public TransColumnPropertiesData colData;
        public AccERPCash(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.CashAmount.ToString(),
                DataType = FDataTypes.Double.ToString(),
                Position = position,
                Address = address,
                 Caption="Cash",
                 FontWeight="Bold",
                 FontSize=16,
                 TableName=AccERPTables.AccSalesHeader.ToString(),
                TableColumnName=AccERPTableColumns.CashAmt.ToString(),
                EditCatogery=EditCatogery.SecondaryEdit.ToString(),
                Background=Colors.LightGreen.ToString(),
                
            };
        }
    }

    /// <summary>
    /// Grid name "CardAmount", stored as AccSalesHeader.CardAmt. It uses the same bold size-16
    /// styling as AccERPCash, but on LightCyan.
    /// </summary>
    public struct AccERPCard
    {
        public TransColumnPropertiesData colData;
        public AccERPCard(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.CardAmount.ToString(),
                DataType = FDataTypes.Double.ToString(),
                Position =position,
                Address = address,
                Caption="Card",
                FontWeight="Bold",
                FontSize=16,
                TableName=AccERPTables.AccSalesHeader.ToString(),
                TableColumnName=AccERPTableColumns.CardAmt.ToString(),
                EditCatogery=EditCatogery.SecondaryEdit.ToString(),
                Background=Colors.LightCyan.ToString()
            };
        }
    }
  
    /// <summary>
    /// A hidden Double column with width 110, bound to the NLC column of FProducts. It is the only
    /// column here that points at FProducts.
    /// </summary>
    public struct AccERPNLC
    {
        public TransColumnPropertiesData colData;
        public AccERPNLC(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.NLC.ToString(),
               DataType =FDataTypes.Double.ToString(),
                Position = position,
                Address = address,
                Width =110,
                IsHidden=true,
                TableName=AccERPTables.FProducts.ToString(),
                TableColumnName=AccERPTableColumns.NLC.ToString()


            };
        }
    }
    
    
    /// <summary>
    /// A hidden, read-only ShortString popup column captioned GSTN, with no table binding.
    /// </summary>
    public struct AccERPCustGSTN
    {
        public TransColumnPropertiesData colData;
        public AccERPCustGSTN(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AccERPColNames.CustGSTN.ToString(),
                DataType = FDataTypes.ShortString.ToString(),
                Position = position,
                Address = address,
                IsReadOnly = true,
                Caption="GSTN",
                IsHidden=true,
                IsPopupColumn=true



            };
        }
    }
    /// <summary>
    /// A hidden, read-only popup column captioned State. It is the only customer text column typed
    /// LongString rather than ShortString, and its name comes from FCols rather than
    /// AccERPColNames.
    /// </summary>
    public struct AccERPCustState
    {
        public TransColumnPropertiesData colData;
        public AccERPCustState(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.CustState.ToString(),
                DataType = FDataTypes.LongString.ToString(),
                Caption="State",
                Position = position,
                Address = address,
                IsHidden=true,
                IsReadOnly = true,
                IsPopupColumn = true

            };
        }
    }
}
