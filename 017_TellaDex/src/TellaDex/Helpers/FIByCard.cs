/*
 * Builds the descriptors for a transaction screen's action buttons (By Card, UPI, hold, exchange,
 * creation and search) and its header fields (date, time, currency, exchange rate, branches, party
 * and contra account). Each struct keeps a single TransColumnPropertiesData in its public colData
 * field, and its constructor fills that field from the caller's position and address plus enum
 * names turned into strings. Some constructors also read session state such as LoginUserOptions,
 * ZRAHelper or FVersionHelper while they run, so those settings are fixed when the column is
 * built. The overloads that take position by ref let a caller lay out columns one after another.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using System;
using System.Windows.Media;

namespace TellaDex.Helpers
{
    /// <summary>
    /// Describes the "By Card" image button, which is visible and drawn bold with a dark blue
    /// foreground. WPF's Color.ToString gives the hex ARGB string that Foreground stores.
    /// </summary>
    public struct FIByCard
    {
        public TransColumnPropertiesData colData;
        public FIByCard(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.ByCard.ToString(),
                DataType = FDataTypes.ImageButton.ToString(),
                Position = position,
                Address = address,
                ToolTip="By Card",
                EditCatogery = EditCatogery.Auto.ToString(),
                 Foreground=Colors.DarkBlue.ToString(),
                FontWeight="Bold"
            };
        }
    }
    /// <summary>
    /// Describes the first of four UPI image buttons. All four share the Auto edit category and
    /// bold text, and they differ only in column name, tooltip and foreground colour. Unlike the By
    /// Card button, each of them starts hidden.
    /// </summary>
    public struct FIByUPI
    {
        public TransColumnPropertiesData colData;
        public FIByUPI(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.ByUPI.ToString(),
                DataType = FDataTypes.ImageButton.ToString(),
                Position = position,
                Address = address,
                IsHidden=true,
                ToolTip = "By UPI",
                EditCatogery = EditCatogery.Auto.ToString(),
                Foreground= Colors.OrangeRed.ToString(),
                FontWeight = "Bold"
            };
        }
    }
    /// <summary>
    /// Describes the second UPI button, which is hidden at the start and uses a magenta foreground.
    /// </summary>
    public struct FIByUPI2
    {
        public TransColumnPropertiesData colData;
        public FIByUPI2(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.ByUPI2.ToString(),
                DataType = FDataTypes.ImageButton.ToString(),
                Position = position,
                Address = address,
                IsHidden = true,
                ToolTip = "By UPI2",
                EditCatogery = EditCatogery.Auto.ToString(),
                Foreground = Colors.Magenta.ToString(),
                FontWeight = "Bold"
            };
        }
    }
    /// <summary>
    /// Describes the third UPI button, which is hidden at the start and uses a dark red foreground.
    /// </summary>
    public struct FIByUPI3
    {
        public TransColumnPropertiesData colData;
        public FIByUPI3(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.ByUPI3.ToString(),
                DataType = FDataTypes.ImageButton.ToString(),
                Position = position,
                Address = address,
                IsHidden = true,
                ToolTip = "By UPI3",
                EditCatogery = EditCatogery.Auto.ToString(),
                Foreground = Colors.DarkRed.ToString(),
                FontWeight = "Bold"
            };
        }
    }
    /// <summary>
    /// Describes the fourth UPI button, which is hidden at the start and uses a dark green
    /// foreground.
    /// </summary>
    public struct FIByUPI4
    {
        public TransColumnPropertiesData colData;
        public FIByUPI4(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.ByUPI4.ToString(),
                DataType = FDataTypes.ImageButton.ToString(),
                Position = position,
                Address = address,
                IsHidden = true,
                ToolTip = "By UPI4",
                EditCatogery = EditCatogery.Auto.ToString(),
                Foreground = Colors.DarkGreen.ToString(),
                FontWeight = "Bold"
            };
        }
    }
    /// <summary>
    /// Describes the Hold button. Like the other AddButton columns in this file, it sets Background
    /// rather than Foreground. It has a tooltip but no caption, sets no edit category and starts
    /// hidden.
    /// </summary>
    public struct FIHold
    {
        public TransColumnPropertiesData colData;
        public FIHold(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.Hold.ToString(),
                DataType = FDataTypes.AddButton.ToString(),
                Position = position,
                Address = address,
                ToolTip="Hold",
                IsHidden=true,
                Background= Colors.LightPink.ToString()
                   
            };
        }
    }
    /// <summary>
    /// Describes the Un Hold button, the counterpart of Hold. It has the same hidden AddButton
    /// shape but adds the caption "Un Hold" and a light green background.
    /// </summary>
    public struct FIUnHold
    {
        public TransColumnPropertiesData colData;
        public FIUnHold(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.UnHold.ToString(),
                DataType = FDataTypes.AddButton.ToString(),
                Position = position,
                Address = address,
                ToolTip = "Un Hold",
                Caption = "Un Hold",
                IsHidden=true,
                Background= Colors.LightGreen.ToString()
            };
        }
    }
    /// <summary>
    /// Describes the Exchange button, which is hidden at the start. Besides the Party Creation
    /// button, it is the only button in this file with a Manual edit category.
    /// </summary>
    public struct FIEX
    {
        public TransColumnPropertiesData colData;
        public FIEX(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.Ex.ToString(),
                DataType = FDataTypes.AddButton.ToString(),
                Position = position,
                Address = address,
                ToolTip = "Exchange",
                Caption = "Exchange",
                IsHidden=true,
                EditCatogery = EditCatogery.Manual.ToString(),
                Background=Colors.LightCoral.ToString()
            };
        }
    }
    /// <summary>
    /// Describes the Customer Creation button. It sets no IsHidden, so it stays visible, and it
    /// carries only a tooltip with no caption or edit category.
    /// </summary>
    public struct FICustomerCreation
    {
        public TransColumnPropertiesData colData;
        public FICustomerCreation(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.CustomerCreation.ToString(),
                DataType = FDataTypes.AddButton.ToString(),
                Position = position,
                Address = address,
                ToolTip= "Customer Creation",
                Background=Colors.LightPink.ToString()
            };
        }
    }
    /// <summary>
    /// Describes the Party Creation button, the only column in this file that sets OtherTabId. The
    /// cast turns FOtherTabs.PartyCreation into its numeric value.
    /// </summary>
    public struct FIPartyCreation
    {
        public TransColumnPropertiesData colData;
        public FIPartyCreation(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.PartyCreation.ToString(),
                DataType = FDataTypes.AddButton.ToString(),
                OtherTabId = (int)FOtherTabs.PartyCreation,
                Position = position,
                Address = address,
                ToolTip = "Party Creation",
                EditCatogery = EditCatogery.Manual.ToString(),
               
                Background=Colors.Bisque.ToString()
            };
        }
    }
    /// <summary>
    /// Describes the Customer Search button, a hidden AddButton with only a tooltip and no caption
    /// or edit category.
    /// </summary>
    public struct FICustomerSearch
    {
        public TransColumnPropertiesData colData;
        public FICustomerSearch(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.CustomerSearch.ToString(),
                DataType = FDataTypes.AddButton.ToString(),
                Position = position,
                Address = address,
                ToolTip = "Customer Search",
                IsHidden=true,
            };
        }
    }
    /// <summary>
    /// Describes the required transaction date. It is stored in the Date column of FHeader and uses
    /// an Auto edit category.
    /// </summary>
    public struct FIDate
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Post-increment passes the current position and then advances the caller's counter. For
        /// example, position 3 places the date at 3 and leaves the caller's variable at 4 for the
        /// next column.
        /// </summary>
        public FIDate(ref int position, string address) : this(position++, address)
        {
        }

        public FIDate(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.Date.ToString(),
                DataType = FDataTypes.Date.ToString(),
                IsRequired = true,
                TableName = FTables.FHeader.ToString(),
                TableColumnName = FTableColumns.Date.ToString(),
                Position = position,
                Address = address,
                EditCatogery = EditCatogery.Auto.ToString()
            };
        }
    }
    /// <summary>
    /// Describes the Time column, which is plain text rather than a date type. It is hidden and
    /// read-only, and unlike FIDate it maps to no table column.
    /// </summary>
    public struct FITime
    {
        public TransColumnPropertiesData colData;
        public FITime(ref int position, string address) : this(position++, address)
        {
        }

        public FITime(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.Time.ToString(),
                DataType = FDataTypes.String.ToString(),
                Caption = "Time",
                Position = position,
                Address = address,
                IsHidden=true,
                IsReadOnly=true
            };
        }
    }
    /// <summary>
    /// Describes the required currency selector, stored in FMultiCurrency.CurrencyId. It defaults to
    /// the company currency that ZRAHelper returns.
    /// </summary>
    public struct FICurrencyId
    {
        public TransColumnPropertiesData colData;
        public FICurrencyId(int position, string address)
        {
            // A new ZRAHelper is created each time, and GetCompanyCurrency runs during
            // construction, so the default currency is whatever that call returns when this column
            // is built.
            var zraHelper = new ZRAHelper();
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.CurrencyId.ToString(),
                Caption = "Currency",
                DataType = FDataTypes.LookUpComboEdit.ToString(),
                MstTypeGroup = new MstType
                {
                    Id = Convert.ToInt64(MstTypeGroups.Currency),

                },
                IsRequired = true,
                TableName = FTables.FMultiCurrency.ToString(),
                TableColumnName = FTableColumns.CurrencyId.ToString(),
                CommonMst = zraHelper.GetCompanyCurrency(),
                Position = position,
                Address = address,
                EditCatogery = EditCatogery.Auto.ToString()
            };
        }
    }
    /// <summary>
    /// Describes the required exchange rate, stored in FMultiCurrency. Its CommonMst Name of "1" gives
    /// it a default of one, which matches the company currency default.
    /// </summary>
    public struct FIExchangeRate
    {
        public TransColumnPropertiesData colData;
        public FIExchangeRate(int position, string address)
        {
            // Shares the FMultiCurrency table and the Auto edit category with FICurrencyId; only
            // the column names and the data type differ.
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.ExchangeRate.ToString(),
                Caption = "Exchange Rate",
                DataType = FDataTypes.CurrencyDeci.ToString(),
                IsRequired = true,
                CommonMst = new CommonMstData
                {
                    Name = "1"
                },
                TableName = FTables.FMultiCurrency.ToString(),
                TableColumnName = FTableColumns.ExchangeRate.ToString(),
                Position = position,
                Address = address,
                EditCatogery = EditCatogery.Auto.ToString()
            };
        }
    }
    /// <summary>
    /// Describes the required Branch selector, stored in FHeader.BranchId. It is marked with the
    /// FMulti version.
    /// </summary>
    public struct FIBranch
    {
        public TransColumnPropertiesData colData;
        public FIBranch(ref int position, string address) : this(position++, address)
        {
        }

        public FIBranch(int position, string address)
        {
            // A struct constructor must assign every field before it can call an instance method
            // on this. Setting colData to null first allows the call to FIBranchColData, which
            // then replaces the null with the real descriptor.
            colData = null;
            FIBranchColData(position, address, false);
        }
        public FIBranch(int position, string address, bool isreadOnly)
        {
            colData = null;
            FIBranchColData(position, address, isreadOnly);
        }
        /// <summary>
        /// Holds the shared body of both non-ref constructors. Only isreadOnly varies: the
        /// two-argument constructor, and through it the ref overload, passes false. The edit
        /// category is Manual, unlike the Auto date and currency fields.
        /// </summary>
        private void FIBranchColData(int position, string address, bool isreadOnly)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.BranchId.ToString(),
                Caption = "Branch",
                DataType = FDataTypes.LookUpTypeish.ToString(),
                IsRequired = true,
                IsReadOnly=isreadOnly,
                MstTypeGroup = new MstType
                {
                    Id = Convert.ToInt64(MstTypeGroups.Branch),

                },
                TableName = FTables.FHeader.ToString(),
                TableColumnName = FTableColumns.BranchId.ToString(),
                Position = position,
                Address = address,
                EditCatogery = EditCatogery.Manual.ToString(),
                Version=(int)FVersion.FMulti
            };
        }
    }
    /// <summary>
    /// Describes the required destination branch for a transfer. Unlike FIBranch, it maps to
    /// TrnBranchTransfer.ToBranchId, uses a combo edit lookup over the ToBranch master group and
    /// sets no edit category. It shares FIBranch's FMulti version.
    /// </summary>
    public struct FIToBranch
    {
        public TransColumnPropertiesData colData;
        public FIToBranch(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.ToBranchId.ToString(),
                DataType = FDataTypes.LookUpComboEdit.ToString(),
                Caption = "To Branch",
                IsRequired = true,
                MstTypeGroup = new MstType
                {
                    Id = Convert.ToInt64(MstTypeGroups.ToBranch)
                },
                TableName = FTables.TrnBranchTransfer.ToString(),
                TableColumnName = FTableColumns.ToBranchId.ToString(),
                Version=(int)FVersion.FMulti,
                Position = position,
                Address = address
            };
        }
    }
    /// <summary>
    /// Describes the Party account column. The caller chooses the master type through typeId, and
    /// the column is 390 wide and stored in FHeader.AccountId.
    /// </summary>
    public struct FIAccount
    {
        public TransColumnPropertiesData colData;
        public FIAccount(int position, string address, bool isRequred, int typeId, bool isReadonly)
        {
            // Assigned null first for the same reason as in FIBranch, so that GetColData can be
            // called; GetColData then fills the field.
            colData = null;
            GetColData(position, address, isRequred, typeId, isReadonly);
        }
        /// <summary>
        /// Passes the current position and advances the caller's counter by one. This overload
        /// chains to the four-argument constructor, so an account built through it is never
        /// read-only.
        /// </summary>
        public FIAccount(ref int position, string address, bool isRequred, int typeId) : this(position++, address, isRequred, typeId)
        {
        }

        public FIAccount(int position, string address, bool isRequred, int typeId)
        {
            colData = null;
            GetColData(position, address, isRequred, typeId, false);
        }
        /// <summary>
        /// Shared body of all constructors. typeId goes directly into MstTypeGroup.Id, so the
        /// caller chooses which master list the lookup offers. isRequred and isReadonly are copied
        /// as given.
        /// </summary>
        private void GetColData(int position, string address, bool isRequred, int typeId, bool isReadonly)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.AccountId.ToString(),
                DataType = FDataTypes.LookUpTypeish.ToString(),
                IsRequired = isRequred,
                IsReadOnly=isReadonly,
                Caption = "Party",
                MstTypeGroup = new MstType
                {
                    Id = typeId,
                },
                TableName = FTables.FHeader.ToString(),
                TableColumnName = FTableColumns.AccountId.ToString(),
                Width = 390,
                Position = position,
                Address = address,
                EditCatogery = EditCatogery.Manual.ToString(),
            };
            // Read each time the column is built. When the login option is on, the lookup type
            // changes from LookUpTypeish to LookUpByValue, the same switch FHeaderProduct makes
            // for the header product.
            if (LoginUserOptions.EnableLookupForPartyAndHProduct)
            {
                colData.DataType = FDataTypes.LookUpByValue.ToString();
            }
        }
    }
    /// <summary>
    /// Describes the contra account column. The caller supplies the caption and master type, and it
    /// is stored in FHeader.ContraAccId as a hidden popup column.
    /// </summary>
    public struct FIContraAccount
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Post-increment passes the current position and then advances the caller's counter by
        /// one. For example, 7 places the column at 7 and leaves the caller at 8.
        /// </summary>
        public FIContraAccount(ref int position, string address, bool isRequired, string caption, int typeId) : this(position++, address, isRequired, caption, typeId)
        {
        }

        public FIContraAccount(int position, string address, bool isRequired, string caption, int typeId)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.ContraAccountId.ToString(),
                DataType = FDataTypes.LookUpTypeish.ToString(),
                Caption = caption,
                MstTypeGroup = new MstType
                {
                    Id = typeId,
                },
                TableName = FTables.FHeader.ToString(),
                TableColumnName = FTableColumns.ContraAccId.ToString(),
                Position = position,
                Address = address,
                IsRequired = isRequired,
                EditCatogery = EditCatogery.Auto.ToString(),
                IsPopupColumn = true,
                Version = (int)FVersion.FMulti,
                IsHidden=true,
            };
            // CheckVersion runs after the descriptor is built. When it returns true, IsHidden is
            // set to true again. Because the initializer already hides the column, the column ends
            // hidden either way.
            FVersionHelper vh = new FVersionHelper();
            if (vh.CheckVersion())
            {
                colData.IsHidden = true;
            }
        }
    }
}
