/*
 * Defines the grid columns for a settlement entry form (date range, card and UPI accounts,
 * amounts, charges, settled flag), for agent and transporter pickers, for sales-header flags, and
 * for a read-only product summary with tax columns. Each struct holds a single public
 * TransColumnPropertiesData field, which its constructor fills from the caller's position and
 * address plus a fixed name, caption, data type, width and flags. Column names and data-type names
 * come from calling ToString on enum members, so each string equals the member's name. The tax
 * amount and tax rate summary structs first build their defaults and then call
 * ZRAHelper.ZRAValidation to change captions or show columns, so that call must come after the
 * initializer.
 */
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using System;
using System.Windows.Media;

namespace WelroLor.Transactions
{
    /// <summary>
    /// Checkbox column named "Select" from FCols, 60 wide. This holds for every struct here: new
    /// RGFBOMSelect() with no arguments skips this constructor and leaves colData at its default
    /// value, so callers must use the two-argument form to get a configured column.
    /// </summary>
    public struct RGFBOMSelect
    {
        /// <summary>
        /// The only state the struct carries, and callers read the configured column from it after
        /// construction. Because it is a public field, any code holding the struct can replace it
        /// or edit it.
        /// </summary>
        public TransColumnPropertiesData colData;
        /// <summary>
        /// position and address are copied through as they are. Nothing here checks a range, a null
        /// or an empty address, so any such value passes straight into colData.
        /// </summary>
        public RGFBOMSelect(int position, string address)
        {
            // ColumnName becomes the enum member's name, so FCols.Select.ToString() yields
            // "Select". Renaming that enum member changes the column name this definition
            // publishes.
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.Select.ToString(),
                DataType = FDataTypes.CheckBox.ToString(),
                Position = position,
                Address = address,
                Caption = "Select",
                Width=60
            };
        }
    }
    /// <summary>
    /// Button-typed column captioned "Auto Fill", and the only column in this set whose DataType is
    /// Button. It assigns no Width, so it keeps whatever width TransColumnPropertiesData starts
    /// with.
    /// </summary>
    public struct CYRARELAutoFill
    {
        public TransColumnPropertiesData colData;

        public CYRARELAutoFill(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = CYRARELColNames.AutoFill.ToString(),
                DataType = FDataTypes.Button.ToString(),
                Position = position,
                Address = address,
                Caption = "Auto Fill"
            };
        }
    }
    /// <summary>
    /// Read-only product name text column. At width 400 it is the widest column defined here, and
    /// unlike POS_Sum_Product it sets no EditCatogery.
    /// </summary>
    public struct CYRARELAddProductName
    {
        public TransColumnPropertiesData colData;

        public CYRARELAddProductName(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = CYRARELColNames.ProductName.ToString(),
                DataType = FDataTypes.String.ToString(),
                Position = position,
                Address = address,
                Caption = "Product",
                Width=400,
                IsReadOnly=true
            };
        }
    }
    /// <summary>
    /// Hidden checkbox column whose CommonMst name is preset to "1". Compare
    /// CYRARELCopyPRateToRate, where the same field carries a default value supplied by the
    /// caller.
    /// </summary>
    public struct CYRARELChxAllowExQty
    {
        public TransColumnPropertiesData colData;
        public CYRARELChxAllowExQty(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.AllowExQty.ToString(),
                DataType = FDataTypes.CheckBox.ToString(),
                Caption = "Allow Excess Qty",
                Position = position,
                Address = address,
                Width = 150,                
                ToolTip = "Allow Excess Qty",                
                IsHidden = true,
                 CommonMst=new CommonMstData { Name = "1" }
            };
        }
    }
    /// <summary>
    /// Decimal quantity column whose name comes from FCols.SPLQty but whose caption is just "Qty",
    /// 80 wide. It maps to no table or table column.
    /// </summary>
    public struct RGFSPLQty
    {
        public TransColumnPropertiesData colData;
        public RGFSPLQty(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.SPLQty.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                Caption = "Qty",
                Position = position,
                Address = address,
                Width=80
            };
        }
    }
    /// <summary>
    /// Required date column that starts the From/To range. It differs from RGFCSToDate only in its
    /// enum name and caption, and both take their names from CYRARELColNames.
    /// </summary>
    public struct RGFCSFromDate
    {
        public TransColumnPropertiesData colData;

        public RGFCSFromDate(int position,string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = CYRARELColNames.FromDate.ToString(),
                DataType = FDataTypes.Date.ToString(),
                Position = position,
                Address = address,
                IsRequired = true,
                Caption = "From Date"
            };
        }
    }
    /// <summary>
    /// Required end date of the range. Nothing in this struct or in RGFCSFromDate compares the two
    /// dates, so neither definition enforces an order between them.
    /// </summary>
    public struct RGFCSToDate
    {
        public TransColumnPropertiesData colData;

        public RGFCSToDate(int position,string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = CYRARELColNames.ToDate.ToString(),
                DataType = FDataTypes.Date.ToString(),
                Position = position,
                Address = address,
                IsRequired = true,
                Caption = "To Date"
            };
        }
    }
    /// <summary>
    /// Required combo for the card/UPI account, saved to the AccId column of the sales header.
    /// Together with RGFCSPendingBalance, which shows the matching "Card/UPI Amt", it forms one
    /// account-and-amount pair of the settlement grid.
    /// </summary>
    public struct RGFCSCardAndUPIAcc
    {
        public TransColumnPropertiesData colData;

        public RGFCSCardAndUPIAcc(int position, string address)
        {
            // Convert.ToInt64 on an enum returns its underlying numeric value widened to long, and
            // ToString returns its member name. The MstTypeGroup here therefore names
            // SalesmanWise_Accounts in both forms, and the same pair is built again in
            // RGFCSUPIAccount.
            colData = new TransColumnPropertiesData
            {
                ColumnName = CYRARELColNames.PDCAccount.ToString(),
                Caption = "Card/UPI A/C",
                DataType = FDataTypes.Combo.ToString(),
                IsRequired = true,
                TableName = FTables.CYRARELSalesHeader.ToString(),
                TableColumnName = FTableColumns.AccId.ToString(),
                MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeGroups.SalesmanWise_Accounts), Name = MstTypeGroups.SalesmanWise_Accounts.ToString() },
                Position = position,
                Address = address
            };
        }
    }
    /// <summary>
    /// Read-only numeric amount captioned "Card/UPI Amt" but named PendingBalance. It sets a
    /// TableColumnName and no TableName, whereas the account columns around it set both.
    /// </summary>
    public struct RGFCSPendingBalance
    {
        public TransColumnPropertiesData colData;

        public RGFCSPendingBalance(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = CYRARELColNames.PendingBalance.ToString(),
                Caption = "Card/UPI Amt",
                DataType = FDataTypes.Numeric.ToString(),
                IsReadOnly = true,
                TableColumnName = FTableColumns.PendingBalance.ToString(),
                Position = position,
                Address = address
            };
        }
    }
    /// <summary>
    /// Required UPI account picker that uses the same SalesmanWise_Accounts group as
    /// RGFCSCardAndUPIAcc. Its data type is Mst rather than Combo, and it saves to the UPIAccId
    /// column of the sales header.
    /// </summary>
    public struct RGFCSUPIAccount
    {
        public TransColumnPropertiesData colData;

        public RGFCSUPIAccount(int position,string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName=CYRARELColNames.UPIAccId.ToString(),
                DataType=FDataTypes.Mst.ToString(),
                IsRequired=true,
                Caption="UPI A/C",
                MstTypeGroup=new MstType {Id=Convert.ToInt64(MstTypeGroups.SalesmanWise_Accounts),Name=MstTypeGroups.SalesmanWise_Accounts.ToString() },
                TableName=CYRARELTables.CYRARELSalesHeader.ToString(),
                TableColumnName=CYRARELTableColumns.UPIAccId.ToString(),
                Position = position,
                Address = address
            };
        }
    }
    /// <summary>
    /// Read-only "UPI Amt" figure paired with RGFCSUPIAccount. It sets neither TableName nor
    /// TableColumnName, so this definition links it to no stored column.
    /// </summary>
    public struct RGFCSPendingBalanceForUPI
    {
        public TransColumnPropertiesData colData;

        public RGFCSPendingBalanceForUPI(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = CYRARELColNames.UPIPendingBalance.ToString(),
                Caption = "UPI Amt",
                DataType = FDataTypes.Numeric.ToString(),
                IsReadOnly = true,
                Position = position,
                Address = address
            };
        }
    }
    /// <summary>
    /// Combo for the charges account, listed from the ChargesAccount group and saved to
    /// ChargesAccId in the sales header. Unlike the card and UPI account columns, it sets no
    /// IsRequired.
    /// </summary>
    public struct RGFCSChargesAccount
    {
        public TransColumnPropertiesData colData;

        public RGFCSChargesAccount(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = CYRARELColNames.ChargesAccount.ToString(),
                Caption = "Charges A/C",
                DataType = FDataTypes.Combo.ToString(),
                TableName = FTables.CYRARELSalesHeader.ToString(),
                TableColumnName = FTableColumns.ChargesAccId.ToString(),
                MstTypeGroup = new MstType { Id =Convert.ToInt64(MstTypeGroups.ChargesAccount), Name = MstTypeGroups.ChargesAccount.ToString() },
                Position = position,
                Address = address
            };
        }
    }
    /// <summary>
    /// Editable charges amount. It maps to the calendar settlement table, not to the sales header
    /// that the account columns use, so its value goes to a different table from its account.
    /// </summary>
    public struct RGFCSCharges
    {
        public TransColumnPropertiesData colData;

        public RGFCSCharges(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = CYRARELColNames.Charges.ToString(),
                Caption = "Charges Amt",
                DataType = FDataTypes.Numeric.ToString(),
                TableName = FTables.CYRARELSalesCalendarSettlement.ToString(),
                TableColumnName = FTableColumns.Charges.ToString(),
                Position = position,
                Address = address
            };
        }
    }
    /// <summary>
    /// Required card account combo listed from the CS_Card group and saved to CardAccId in the
    /// sales header. The enum comes from FTableColumns while TableName comes from CYRARELTables.
    /// </summary>
    public struct RGFCSCardAccount 
    {
        public TransColumnPropertiesData colData;

        public RGFCSCardAccount(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = CYRARELColNames.CardAccId.ToString(),
                Caption = "Card A/C",
                DataType = FDataTypes.Combo.ToString(),
                IsRequired = true,
                MstTypeGroup =new MstType { Id=Convert.ToInt64(MstTypeGroups.CS_Card),Name=MstTypeGroups.CS_Card.ToString()},
                Position = position,
                Address = address,
                TableName=CYRARELTables.CYRARELSalesHeader.ToString(),
                TableColumnName=FTableColumns.CardAccId.ToString()
            };
        }
    }
    /// <summary>
    /// Received amount captioned "Rec Amt", both read-only and required. It maps to BalanceTotal in
    /// the calendar settlement table, the same table as RGFCSCharges.
    /// </summary>
    public struct RGFCSBalanceTotal
    {
        public TransColumnPropertiesData colData;

        public RGFCSBalanceTotal(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = CYRARELColNames.CSBalanceTotal.ToString(),
                Caption = "Rec Amt",
                DataType = FDataTypes.Numeric.ToString(),
                IsReadOnly = true,
                IsRequired = true,
                TableName = FTables.CYRARELSalesCalendarSettlement.ToString(),
                TableColumnName = FTableColumns.BalanceTotal.ToString(),
                Position = position,
                Address = address
            };
        }
    }
    /// <summary>
    /// Text column captioned "Pending VNoDate", 150 wide, with both the required and read-only
    /// flags set. Its name comes from FCols rather than CYRARELColNames, and it has no table
    /// mapping.
    /// </summary>
    public struct RGFCSPVNoDate
    {
        public TransColumnPropertiesData colData;

        public RGFCSPVNoDate(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.PendingVNoDate.ToString(),
                Caption = "Pending VNoDate",
                DataType = FDataTypes.Remarks.ToString(),
                IsRequired = true,
                IsReadOnly =true,
                Width=150,
                Position = position,
                Address = address
            };
        }
    }
    /// <summary>
    /// Read-only, required numeric pending balance, 150 wide. It is named CSPendingBalance, which
    /// differs from the PendingBalance name used by RGFCSPendingBalance.
    /// </summary>
    public struct RGFCFBPendingBalance
    {
        public TransColumnPropertiesData colData;

        public RGFCFBPendingBalance(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = CYRARELColNames.CSPendingBalance.ToString(),
                Caption = "Pending Balance",
                DataType = FDataTypes.Numeric.ToString(),
                Width=150,
                IsReadOnly = true,
                IsRequired=true,
                Position = position,
                Address = address
            };
        }
    }
    /// <summary>
    /// Read-only remarks column named CSRemarks, 150 wide, with no table mapping.
    /// </summary>
    public struct RGFCSRemarks
    {
        public TransColumnPropertiesData colData;

        public RGFCSRemarks(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = CYRARELColNames.CSRemarks.ToString(),
                Caption = "Remarks",
                DataType = FDataTypes.Remarks.ToString(),
                Width=150,
                IsReadOnly =true,
                Position = position,
                Address = address
            };
        }
    }
    /// <summary>
    /// Checkbox captioned "Settled", 150 wide. It is the one checkbox among the RGFCS columns, and
    /// it sets no read-only flag or table mapping.
    /// </summary>
    public struct RGFCSSettled
    {
        public TransColumnPropertiesData colData;

        public RGFCSSettled(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = CYRARELColNames.Settled.ToString(),
                Caption = "Settled",
                DataType = FDataTypes.CheckBox.ToString(),
                Width=150,
                Position = position,
                Address = address
            };
        }
    }
    /// <summary>
    /// Hidden, read-only column for the pending transaction id. It is typed as Remarks rather than
    /// Numeric, and it keeps a Width of 100 even though it is hidden.
    /// </summary>
    public struct RGFCSPendingTransId
    {
        public TransColumnPropertiesData colData;

        public RGFCSPendingTransId(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = CYRARELColNames.PendingTransId.ToString(),
                DataType = FDataTypes.Remarks.ToString(),
                Caption = "P TransId",
                Position = position,
                Address = address,
                IsReadOnly=true,
                IsHidden=true,
                Width=100
            };
        }
    }
    /// <summary>
    /// Agent picker. When ispopCol is true the column is flagged as a popup column. Its value is
    /// saved to the agent/transporter table together with CYRARELTransporter.
    /// </summary>
    public struct CYRARELTransAgent
    {
        public TransColumnPropertiesData colData;

        /// <summary>
        /// ispopCol is copied straight to IsPopupColumn, and no other setting in this constructor
        /// depends on it.
        /// </summary>
        public CYRARELTransAgent(int position, string address,bool ispopCol)
        {
            // MstTypeGroup gets only an Id, taken from MstTypeId.Agent. Name stays unset, unlike
            // the groups built from MstTypeGroups elsewhere in this file, which fill in both.
            colData = new TransColumnPropertiesData
            {
                ColumnName = CYRARELColNames.AgentId.ToString(),
                DataType = FDataTypes.MstType.ToString(),
                MstTypeGroup=new MstType { Id=Convert.ToInt64(MstTypeId.Agent) },
                Caption="Agent",
                Position = position,
                Address = address,
                Width=150,
                TableName=CYRARELTables.FI_Trans_AgentTransporter.ToString(),
                TableColumnName=CYRARELColNames.AgentId.ToString(),
                IsPopupColumn=ispopCol
            };
        }
    }
    /// <summary>
    /// Transporter picker. It shares the agent/transporter table with CYRARELTransAgent and takes
    /// the same popup flag.
    /// </summary>
    public struct CYRARELTransporter
    {
        public TransColumnPropertiesData colData;
        public CYRARELTransporter(int position, string address, bool ispopCol)
        {
            // As in the agent column, MstTypeGroup carries only the numeric Id of
            // MstTypeId.Transporter. The two columns write to different columns, TransporterId and
            // AgentId, of the same FI_Trans_AgentTransporter table.
            colData = new TransColumnPropertiesData
            {
                ColumnName = CYRARELColNames.TransporterId.ToString(),
                DataType = FDataTypes.MstType.ToString(),
                MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeId.Transporter)},
                Caption = "Transporter",
                Position = position,
                Address = address,
                Width = 150,
                IsPopupColumn = ispopCol,
                TableName=CYRARELTables.FI_Trans_AgentTransporter.ToString(),
                TableColumnName=CYRARELColNames.TransporterId.ToString()
            };
        }
    }
    /// <summary>
    /// Price type used for barcodes, chosen per party and stored in the CYRAREL header table.
    /// </summary>
    public struct CYRARELPartyWiseBarcodePriceType
    {
        public TransColumnPropertiesData colData;
        public CYRARELPartyWiseBarcodePriceType(int position, string address)
        {
            // Unlike the agent and transporter columns, this one takes no popup flag. It
            // identifies its group only by the numeric value of MstTypeId.BarcodePriceType, and it
            // is the only column here that maps to CYRARELHeader.
            colData = new TransColumnPropertiesData
            {
                ColumnName = CYRARELColNames.BarcodePriceTypeId.ToString(),
                DataType = FDataTypes.MstType.ToString(),
                MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeId.BarcodePriceType) },
                Caption = "Barcode Price Type",
                Position = position,
                Address = address,
                Width = 150,
                TableName = CYRARELTables.CYRARELHeader.ToString(),
                TableColumnName = CYRARELColNames.BarcodePriceTypeId.ToString()
            };
        }
    }
    /// <summary>
    /// Hidden checkbox captioned "Show Qty Popup", 150 wide, with no table mapping.
    /// </summary>
    public struct CYRARELShowQty
    {
        public TransColumnPropertiesData colData;

        public CYRARELShowQty(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = CYRARELColNames.ShowQty.ToString(),
                DataType = FDataTypes.CheckBox.ToString(),
                Caption = "Show Qty Popup",
                Position = position,
                Address = address,
                Width=150,                
                IsHidden=true
            };
        }
    }
    /// <summary>
    /// Hidden checkbox saved to IsFinance in the sales header. It still sets Width 235, and the
    /// same enum member gives both its grid name and its stored column name.
    /// </summary>
    public struct CYRARELIsFinance
    {
        public TransColumnPropertiesData colData;
        public CYRARELIsFinance(int position,string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = CYRARELColNames.IsFinance.ToString(),
                DataType = FDataTypes.CheckBox.ToString(),
                Caption = "Is Finance",
                IsHidden = true,
                TableName = CYRARELTables.CYRARELSalesHeader.ToString(),
                TableColumnName = CYRARELColNames.IsFinance.ToString(),
                Position = position,
                Address = address,
                Width = 235,
            };
        }
    }
    /// <summary>
    /// Financier combo over the FinanceAccounts group. Its grid name comes from FCols.Financier and
    /// its stored column from CYRARELColNames.FinancierId, so the two strings differ, "Financier"
    /// against "FinancierId".
    /// </summary>
    public struct CYRARELFinancier
    {
        public TransColumnPropertiesData colData;
        public CYRARELFinancier(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.Financier.ToString(),
                DataType = FDataTypes.Combo.ToString(),
                Caption = "Financier",
                TableName = CYRARELTables.CYRARELSalesHeader.ToString(),
                TableColumnName = CYRARELColNames.FinancierId.ToString(), 
                MstTypeGroup =new MstType {Id=Convert.ToInt64(MstTypeGroups.FinanceAccounts),Name=MstTypeGroups.FinanceAccounts.ToString()},
                Position = position,
                Address = address,
            }; 
        }
    }
    /// <summary>
    /// Free-text auth code saved to AuthCode in the sales header. One enum member supplies both
    /// ColumnName and TableColumnName, so renaming it changes both together.
    /// </summary>
    public struct CYRARELAuthCode
    {
        public TransColumnPropertiesData colData;
        public CYRARELAuthCode(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = CYRARELColNames.AuthCode.ToString(),
                DataType = FDataTypes.Remarks.ToString(),
                Caption = "Auth Code",               
                TableName=CYRARELTables.CYRARELSalesHeader.ToString(),
                TableColumnName=CYRARELColNames.AuthCode.ToString(),
                Position = position,
                Address = address,
            };
        }
    }
    /// <summary>
    /// Hidden checkbox named WOI and saved to the sales header. It sets no Caption, so only the
    /// "WOI" tooltip labels it, and it is drawn bold in dark red.
    /// </summary>
    public struct CYRARELWithoutInverntory
    {
        public TransColumnPropertiesData colData;
        public CYRARELWithoutInverntory(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName =CYRARELColNames.WOI.ToString(),
                DataType = FDataTypes.CheckBox.ToString(),
                TableName = CYRARELTables.CYRARELSalesHeader.ToString(),
                TableColumnName = CYRARELColNames.WOI.ToString(),
                Position = position,
                Address = address,
                ToolTip="WOI",
                IsHidden =true,
                Foreground =Colors.DarkRed.ToString(),
                FontWeight ="Bold"
            };
        }
    }
    /// <summary>
    /// Read-only product column that opens the summary group, 200 wide. Along with Pro_Sum_Qty it
    /// uses EditCatogery.Multi, while Gross, Rate, the discounts, AV and the tax columns use New.
    /// </summary>
    public struct POS_Sum_Product
    {
        public TransColumnPropertiesData colData;
        public POS_Sum_Product(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = CYRARELColNames.PSProductId.ToString(),
                Caption = "Product",
                DataType = FDataTypes.String.ToString(),
                Position = position,
                Address = address,
                Width=200,
                IsReadOnly=true,
                EditCatogery=EditCatogery.Multi.ToString()
            };
        }
    }
    /// <summary>
    /// Hidden, read-only base unit text column with no width or EditCatogery set.
    /// </summary>
    public struct POS_Sum_BaseUnit
    {
        public TransColumnPropertiesData colData;
        public POS_Sum_BaseUnit(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = CYRARELColNames.PSUnit.ToString(),
                DataType = FDataTypes.String.ToString(),
                Caption = "Base Unit",
                Position = position,
                Address = address,
                IsHidden=true,
                IsReadOnly=true
            };
        }
    }
    public struct POS_Sum_ProductHSN
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// isHiden lets each caller decide whether the HSN/SAC column appears. Every other setting
        /// is fixed.
        /// </summary>
        public POS_Sum_ProductHSN(int position, string address,bool isHiden)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = CYRARELColNames.PSHSN.ToString(),
                DataType = FDataTypes.Remarks.ToString(),
                Position = position,
                Address = address,
                Width = 150,
                IsReadOnly = true,
                IsHidden =isHiden,
                Caption="HSN / SAC"
            };
        }
    }
    /// <summary>
    /// Read-only gross amount, 110 wide, marked EditCatogery.New.
    /// </summary>
    public struct POS_Sum_Gross
    {
        public TransColumnPropertiesData colData;
        public POS_Sum_Gross(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = CYRARELColNames.PSGross.ToString(),
                DataType = FDataTypes.Numeric.ToString(),
                Caption = "Gross",
                Position = position,
                Address = address,
                Width=110,
                IsReadOnly=true,
                EditCatogery=EditCatogery.New.ToString()
            };
        }
    }
    /// <summary>
    /// Hidden, read-only GMD amount, 110 wide. Unlike Gross it sets no EditCatogery.
    /// </summary>
    public struct POS_Sum_GMD
    {
        public TransColumnPropertiesData colData;
        public POS_Sum_GMD(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = CYRARELColNames.PSGMD.ToString(),
                DataType = FDataTypes.Numeric.ToString(),
                Position = position,
                Address = address,
                Width=110,
                IsHidden=true,
                Caption="GMD",
                IsReadOnly=true
            };
        }
    }
    /// <summary>
    /// CGST amount column. When the ZRAHelper check passes its caption becomes "Excise", and it is
    /// hidden on both paths, so only the caption depends on the check.
    /// </summary>
    public struct POS_Sum_CGST
    {
        public TransColumnPropertiesData colData;
        public POS_Sum_CGST(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = CYRARELColNames.PSCGST.ToString(),
                DataType = FDataTypes.Numeric.ToString(),
                Position = position,
                Address = address,
                Width=110,
                IsHidden=true,
                IsReadOnly=true,
                Caption="CGST",
                EditCatogery = EditCatogery.New.ToString()
            };
            // A new ZRAHelper is made for each construction and the check runs once. A colData
            // that is already built keeps the caption and visibility it got at that moment.
            ZRAHelper zRAHelper = new ZRAHelper();
            // This must come after the initializer: the initializer assigns a fresh colData, so
            // any override placed before it would be lost.
            if(zRAHelper.ZRAValidation())
            {
                colData.Caption = "Excise";
                colData.IsHidden = true;
            }
        }
    }
    /// <summary>
    /// SGST amount column. Hidden with the caption "SGST" by default, it is the only tax amount
    /// column that the check makes visible.
    /// </summary>
    public struct POS_Sum_SGST
    {
        public TransColumnPropertiesData colData;
        public POS_Sum_SGST(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = CYRARELColNames.PSSGST.ToString(),
                DataType = FDataTypes.Numeric.ToString(),
                Position = position,
                Address = address,
                Width=110,
                IsHidden=true,
                IsReadOnly=true,
                Caption="SGST",
                EditCatogery = EditCatogery.New.ToString()
            };
            ZRAHelper zRAHelper = new ZRAHelper();
            if (zRAHelper.ZRAValidation())
            {
                // Both changes apply together. When the check passes, SGST is the only one of the
                // three tax amount columns that shows, captioned "VAT", while CGST and IGST stay
                // hidden.
                colData.IsHidden = false;
                colData.Caption = "VAT";
            }
        }
    }
    /// <summary>
    /// IGST amount column, hidden on both paths. The check never changes its caption, so it stays
    /// "IGST".
    /// </summary>
    public struct POS_Sum_IGST
    {
        public TransColumnPropertiesData colData;
        public POS_Sum_IGST(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = CYRARELColNames.PSIGST.ToString(),
                DataType = FDataTypes.Numeric.ToString(),
                Position = position,
                Address = address,
                Width=110,
                IsHidden=true,
                IsReadOnly=true,
                Caption="IGST",
                EditCatogery = EditCatogery.New.ToString()
            };
            ZRAHelper zRAHelper = new ZRAHelper();
            if (zRAHelper.ZRAValidation())
            {
                colData.IsHidden= true;
            }
        }
    }
    /// <summary>
    /// Read-only net amount, 110 wide. It sets neither IsHidden nor EditCatogery.
    /// </summary>
    public struct POS_Sum_Net
    {
        public TransColumnPropertiesData colData;
        public POS_Sum_Net(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = CYRARELColNames.PSNet.ToString(),
                DataType = FDataTypes.Numeric.ToString(),
                Position = position,
                Address = address,
                Width=110,
                Caption="Net",
                IsReadOnly=true
            };
        }
    }
    /// <summary>
    /// Required, read-only decimal quantity, 60 wide. It is one of the two Multi columns, the other
    /// being POS_Sum_Product.
    /// </summary>
    public struct Pro_Sum_Qty
    {
        public TransColumnPropertiesData colData;
        public Pro_Sum_Qty(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = CYRARELColNames.PSQty.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                Position = position,
                Address = address,
                IsRequired=true,
                Width=60,
                IsReadOnly=true,
                Caption="Qty",
                EditCatogery = EditCatogery.Multi.ToString()
            };
        }
    }
    /// <summary>
    /// Required, read-only rate using the Rate data type, 100 wide.
    /// </summary>
    public struct Pro_Sum_Rate
    {
        public TransColumnPropertiesData colData;
        public Pro_Sum_Rate(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = CYRARELColNames.PSRate.ToString(),
                DataType = FDataTypes.Rate.ToString(),
                Position = position,
                Address = address,
                Width=100,
                IsRequired =true,
                IsReadOnly=true,
                Caption="Rate",
                EditCatogery=EditCatogery.New.ToString()
            };
        }
    }
    /// <summary>
    /// Read-only discount amount. Unlike AddlDisc and SplDisc that follow, it does not set
    /// IsHidden.
    /// </summary>
    public struct Pro_Sum_Disc
    {
        public TransColumnPropertiesData colData;
        public Pro_Sum_Disc(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = CYRARELColNames.PSDisc.ToString(),
                DataType = FDataTypes.Numeric.ToString(),
                Position = position,
                Address = address,
                Width=100,
                IsReadOnly=true,
                Caption="Disc",
                EditCatogery = EditCatogery.New.ToString()
            };
        }
    }
    /// <summary>
    /// Hidden additional discount. It matches Pro_Sum_Disc in every setting except its name, its
    /// caption and the hidden flag.
    /// </summary>
    public struct Pro_Sum_AddlDisc
    {
        public TransColumnPropertiesData colData;
        public Pro_Sum_AddlDisc(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = CYRARELColNames.PSAddlDisc.ToString(),
                DataType = FDataTypes.Numeric.ToString(),
                Position = position,
                Address = address,
                IsHidden=true,
                Width=100,
                IsReadOnly=true,
                Caption="Addl Disc",
                EditCatogery = EditCatogery.New.ToString()
            };
        }
    }
    /// <summary>
    /// Hidden special discount set up like Pro_Sum_AddlDisc, but with its own name and caption.
    /// </summary>
    public struct Pro_Sum_SplDisc
    {
        public TransColumnPropertiesData colData;
        public Pro_Sum_SplDisc(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = CYRARELColNames.PSSplDisc.ToString(),
                Caption = "Spl Disc",
                DataType = FDataTypes.Numeric.ToString(),
                Position = position,
                Address = address,
                IsHidden = true,
                Width=100,
                IsReadOnly=true,
                EditCatogery=EditCatogery.New.ToString()
            };
        }
    }
    /// <summary>
    /// Read-only AV amount, 100 wide, marked EditCatogery.New.
    /// </summary>
    public struct Pro_Sum_AV
    {
        public TransColumnPropertiesData colData;
        public Pro_Sum_AV(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = CYRARELColNames.PSAV.ToString(),
                DataType = FDataTypes.Numeric.ToString(),
                Position = position,
                Address = address,
                Width = 100,
                IsReadOnly=true,
                Caption="AV",
                EditCatogery = EditCatogery.New.ToString()
            };
        }
    }
    /// <summary>
    /// Read-only barcode list stored as Remarks text, 300 wide, the widest column in the summary
    /// group.
    /// </summary>
    public struct Pro_Sum_FIBarcodes
    {
        public TransColumnPropertiesData colData;
        public Pro_Sum_FIBarcodes(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = CYRARELColNames.PSBarcodes.ToString(),
                DataType = FDataTypes.Remarks.ToString(),
                Position = position,
                Address = address,
                Width=300,
                Caption="Barcodes",
                IsReadOnly=true
            };
        }
    }
    /// <summary>
    /// Read-only narration text, 100 wide, with no EditCatogery.
    /// </summary>
    public struct Pro_Sum_Narration
    {
        public TransColumnPropertiesData colData;
        public Pro_Sum_Narration(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = CYRARELColNames.PSNarration.ToString(),
                DataType = FDataTypes.Remarks.ToString(),
                Position = position,
                Address = address,
                Width=100,
                Caption="Narration",
                IsReadOnly=true
            };
        }
    }
    /// <summary>
    /// CGST rate column that follows Pro_Sum_CGST. When the check passes, its caption becomes
    /// "Excise Rate", and it is hidden on both paths.
    /// </summary>
    public struct Pro_Sum_CGSTRate
    {
        public TransColumnPropertiesData colData;
        public Pro_Sum_CGSTRate(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = CYRARELColNames.PSCGSTRate.ToString(),
                DataType = FDataTypes.Rate.ToString(),
                Position = position,
                Address = address,
                Width=100,
                IsHidden=true,
                IsReadOnly=true,
                Caption="CGST Rate",
                EditCatogery = EditCatogery.New.ToString()
            };
            ZRAHelper zRAHelper = new ZRAHelper();
            if (zRAHelper.ZRAValidation())
            {
                colData.Caption = "Excise Rate";
                colData.IsHidden = true;
            }
        }
    }
    /// <summary>
    /// SGST rate column. The check makes it visible as "VAT Rate", the same change POS_Sum_SGST
    /// makes, so the VAT amount and VAT rate appear together.
    /// </summary>
    public struct Pro_Sum_SGSTRate
    {
        public TransColumnPropertiesData colData;
        public Pro_Sum_SGSTRate(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = CYRARELColNames.PSSGSTRate.ToString(),
                DataType = FDataTypes.Rate.ToString(),
                Position = position,
                Address = address,
                Width=100,
                IsHidden=true,
                IsReadOnly=true,
                Caption="SGST Rate",
                EditCatogery = EditCatogery.New.ToString()
            };
            ZRAHelper zRAHelper = new ZRAHelper();
            if (zRAHelper.ZRAValidation())
            {
                colData.IsHidden = false;
                colData.Caption = "VAT Rate";
            }
        }
    }
    /// <summary>
    /// IGST rate column, hidden on both paths with its caption unchanged, like POS_Sum_IGST.
    /// </summary>
    public struct Pro_Sum_IGSTRate
    {
        public TransColumnPropertiesData colData;
        public Pro_Sum_IGSTRate(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = CYRARELColNames.PSIGSTRate.ToString(),
                DataType = FDataTypes.Rate.ToString(),
                Position = position,
                Address = address,
                Width=100,
                IsHidden=true,
                IsReadOnly=true,
                Caption="IGST Rate",
                EditCatogery = EditCatogery.New.ToString()
            };
            ZRAHelper zRAHelper = new ZRAHelper();
            if (zRAHelper.ZRAValidation())
            {
                colData.IsHidden = true;
            }
        }
    }
    /// <summary>
    /// Hidden checkbox captioned "Copy WSP" with a longer tooltip, drawn bold in dark blue. Unlike
    /// CYRARELCopyPRateToRate it sets no CommonMst.
    /// </summary>
    public struct CYRARELCopyWSPToRate
    {
        public TransColumnPropertiesData colData;

        public CYRARELCopyWSPToRate(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = CYRARELColNames.CopyWSPToRate.ToString(),
                DataType = FDataTypes.CheckBox.ToString(),
                Position = position,
                Address = address,
                Width = 80,
                IsHidden=true,
                Caption="Copy WSP",
                ToolTip = "Copy WSP To Rate",
                Foreground = Colors.DarkBlue.ToString(),
                FontWeight="Bold"
            };
        }
    }
    public struct CYRARELCopyPRateToRate
    {
        public TransColumnPropertiesData colData;

        /// <summary>
        /// defaultValue becomes CommonMst.Name. As an optional parameter it is filled in at the
        /// call site, so callers that leave it out pass an empty string, not null. A new
        /// CommonMstData is built on each call.
        /// </summary>
        public CYRARELCopyPRateToRate(int position, string address,string defaultValue = "")
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = CYRARELColNames.CopyPRateToRate.ToString(),
                DataType = FDataTypes.CheckBox.ToString(),
                Position = position,
                Address = address,
                Width = 80,
                IsHidden=true,
                Caption="Copy PRate",
                ToolTip = "Copy PRate To Rate",
                CommonMst=new CommonMstData { Name = defaultValue },
                Foreground = Colors.OrangeRed.ToString(),
                FontWeight="Bold"
            };
        }
    }
}
