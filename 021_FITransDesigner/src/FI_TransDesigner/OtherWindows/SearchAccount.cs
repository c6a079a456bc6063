/*
 * Defines one small struct per screen column. Each constructor fills a single new
 * TransColumnPropertiesData with a column name, a data type, the caller's position and address,
 * and a fixed set of caption, width, flags and lookup group. Callers build a layout by
 * constructing the structs they need and taking the description from colData. The structs share no
 * state, so the order in which they are built does not matter to this code. Regions group the
 * columns into charges and deductions, IC accounts, customer details, general buttons, payments,
 * bill adjustment, counter receipt and bank charges. Only columns that set TableName and
 * TableColumnName name a table field to store into.
 */
using System;
using CalroVio;
using TellaDex;
using WelneTor;
using CalveRel.Constants;

namespace FI_TransDesigner.OtherWindows
{
    // FI_TransDesigner.Enums hides the project-wide alias Enums (CalroVio.Enums) in this namespace
    using Enums = CalroVio.Enums;
    /// <summary>
    /// Button column with no caption or width set, so both keep the defaults of
    /// TransColumnPropertiesData. DisableEnterKey is true here, as it is for Search, CustName and
    /// CustMobileNo.
    /// </summary>
    public struct Clear
    {
        /// <summary>
        /// The struct's only field. It is public so callers take the finished column description
        /// straight from it.
        /// </summary>
        public TransColumnPropertiesData colData;
        /// <summary>
        /// The constructor passes position and address through unchanged and fixes everything else,
        /// so two Clear columns differ only in those two values.
        /// </summary>
        public Clear(int position, string address)
        {

            // ColumnName comes from the FCols enum member through ToString, so it reads the same
            // as the member name and follows it if the member is renamed.
            this.colData = new TransColumnPropertiesData
            {
                ColumnName = Enums.FCols.Clear.ToString(),
                DataType = Enums.FDataTypes.Button.ToString(),
                DisableEnterKey = true,
                Position = position,
                Address = address
            };
        }
    }

    #region CD  
    /// <summary>
    /// Layouts for the charges and deductions section; columns with TableName and TableColumnName
    /// are stored in FChargesDeductions, and the rest exist only on screen.
    /// </summary>
    public struct CDCharges
    {
        /// <summary>
        /// Column description built by the constructor below. It is the only thing this struct
        /// carries.
        /// </summary>
        public TransColumnPropertiesData colData;
        /// <summary>
        /// The constructor takes only position and address. The caption, width, table field and
        /// edit category are fixed.
        /// </summary>
        public CDCharges(int position, string address)
        {

            // Currency column paired with CDDeductions. Both are 100 wide, both are in the Edit
            // category, and both are written to their own FChargesDeductions field.
            this.colData = new TransColumnPropertiesData
            {
                ColumnName = Enums.FCols.CDCharges.ToString(),
                DataType = Enums.FDataTypes.Currency.ToString(),
                Position = position,
                Address = address,
                Caption = "Charges",
                Width = 100,
                TableName = Enums.FTables.FChargesDeductions.ToString(),
                TableColumnName = Enums.FTableColumns.Charges.ToString(),
                EditCatogery = Enums.EditCatogery.Edit.ToString(),
            };
        }
    }
    /// <summary>
    /// Deductions column. It mirrors CDCharges except for ColumnName, Caption and the
    /// FChargesDeductions field it names.
    /// </summary>
    public struct CDDeductions
    {
        /// <summary>
        /// Holds the deductions column description.
        /// </summary>
        public TransColumnPropertiesData colData;
        public CDDeductions(int position, string address)
        {

            // The table field is Deductions, while CDCharges uses Charges, so the two values stay
            // in separate fields of the same table.
            this.colData = new TransColumnPropertiesData
            {
                ColumnName = Enums.FCols.CDDeductions.ToString(),
                DataType = Enums.FDataTypes.Currency.ToString(),
                Position = position,
                Address = address,
                Caption = "Deductions",
                Width = 100,
                TableName = Enums.FTables.FChargesDeductions.ToString(),
                TableColumnName = Enums.FTableColumns.Deductions.ToString(),
                EditCatogery = Enums.EditCatogery.Edit.ToString(),
            };
        }
    }
    /// <summary>
    /// Hidden, required and read-only column that sets FormulaNew and no table field.
    /// </summary>
    public struct CharDedSum
    {
        /// <summary>
        /// Holds the sum column description.
        /// </summary>
        public TransColumnPropertiesData colData;
        public CharDedSum(int position, string address)
        {

            // The formula text "CDCharges+CDDeductions" uses the same names as the FCols members
            // that CDCharges and CDDeductions take for ColumnName. A rename of either member
            // therefore also needs this string edited, because ToString on the enum member changes
            // while the literal does not.
            this.colData = new TransColumnPropertiesData
            {
                ColumnName = Enums.FCols.CharDedSum.ToString(),
                DataType = Enums.FDataTypes.Currency.ToString(),
                Position = position,
                Address = address,
                Caption = "CharDedSum",
                IsHidden = true,
                Width = 100,
                FormulaNew =  "CDCharges+CDDeductions",
                IsRequired = true,
                IsReadOnly = true,
                EditCatogery = Enums.EditCatogery.Edit.ToString(),
            };
        }
    }
    /// <summary>
    /// Read-only amount stored in the FChargesDeductions AV field.
    /// </summary>
    public struct CDAV
    {
        /// <summary>
        /// Holds the AV column description.
        /// </summary>
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Width is written as (100). The brackets change nothing, and the value equals the other
        /// currency columns.
        /// </summary>
        public CDAV(int position, string address)
        {

            // No EditCatogery is set here, unlike CDCharges and CDDeductions, so the column keeps
            // whatever the class starts with.
            this.colData = new TransColumnPropertiesData
            {
                ColumnName = Enums.FCols.CDAV.ToString(),
                DataType = Enums.FDataTypes.Currency.ToString(),
                Position = position,
                Address = address,
                Caption = "AV",
                Width = (100),
                IsReadOnly = true,
                TableName = Enums.FTables.FChargesDeductions.ToString(),
                TableColumnName = Enums.FTableColumns.AV.ToString(),
            };
        }
    }
    /// <summary>
    /// Rate column of type UIntStep5, stored in the CGSTRate field of FChargesDeductions.
    /// </summary>
    public struct CDCGSTRate
    {
        /// <summary>
        /// Holds the CGST rate column description.
        /// </summary>
        public TransColumnPropertiesData colData;
        public CDCGSTRate(int position, string address)
        {

            // Read-only, so the rate is shown but this column does not mark it as editable. CDCGST
            // next to it carries the amount.
            this.colData = new TransColumnPropertiesData
            {
                ColumnName = Enums.FCols.CDCGSTRate.ToString(),
                DataType = Enums.FDataTypes.UIntStep5.ToString(),
                Position = position,
                Address = address,
                Caption = "CGST Rate",
                Width = (100),
                IsReadOnly = true,
                TableName = Enums.FTables.FChargesDeductions.ToString(),
                TableColumnName = Enums.FTableColumns.CGSTRate.ToString(),
            };
        }
    }
    /// <summary>
    /// CGST amount column. It sets no TableName or TableColumnName, while its rate column
    /// CDCGSTRate does.
    /// </summary>
    public struct CDCGST
    {
        /// <summary>
        /// Holds the CGST amount column description.
        /// </summary>
        public TransColumnPropertiesData colData;
        public CDCGST(int position, string address)
        {

            // Read-only currency column, 100 wide, matching the width of the other amounts in this
            // section.
            this.colData = new TransColumnPropertiesData
            {
                ColumnName = Enums.FCols.CDCGST.ToString(),
                DataType = Enums.FDataTypes.Currency.ToString(),
                Position = position,
                Address = address,
                Caption = "CGST",
                Width = 100,
                IsReadOnly = true,
                
            };
        }
    }
    /// <summary>
    /// SGST rate column. Same settings as CDCGSTRate except for ColumnName, Caption and the
    /// SGSTRate table field.
    /// </summary>
    public struct CDSGSTRate
    {
        /// <summary>
        /// Holds the SGST rate column description.
        /// </summary>
        public TransColumnPropertiesData colData;
        public CDSGSTRate(int position, string address)
        {

            // Stored in the SGSTRate field of FChargesDeductions, next to CGSTRate and IGSTRate.
            this.colData = new TransColumnPropertiesData
            {
                ColumnName = Enums.FCols.CDSGSTRate.ToString(),
                DataType = Enums.FDataTypes.UIntStep5.ToString(),
                Position = position,
                Address = address,
                Caption = "SGST Rate",
                Width = (100),
                IsReadOnly = true,
                TableName = Enums.FTables.FChargesDeductions.ToString(),
                TableColumnName = Enums.FTableColumns.SGSTRate.ToString(),
            };
        }
    }
    /// <summary>
    /// SGST amount column. Like CDCGST it names no table field.
    /// </summary>
    public struct CDSGST
    {
        /// <summary>
        /// Holds the SGST amount column description.
        /// </summary>
        public TransColumnPropertiesData colData;
        public CDSGST(int position, string address)
        {

            // Read-only currency column of width 100.
            this.colData = new TransColumnPropertiesData
            {
                ColumnName = Enums.FCols.CDSGST.ToString(),
                DataType = Enums.FDataTypes.Currency.ToString(),
                Position = position,
                Address = address,
                Caption = "SGST",
                Width = 100,
                IsReadOnly = true,
            };
        }
    }
    /// <summary>
    /// IGST rate column. It completes the three rate columns, which differ only in ColumnName,
    /// Caption and table field.
    /// </summary>
    public struct CDIGSTRate
    {
        /// <summary>
        /// Holds the IGST rate column description.
        /// </summary>
        public TransColumnPropertiesData colData;
        public CDIGSTRate(int position, string address)
        {

            // Stored in the IGSTRate field of FChargesDeductions.
            this.colData = new TransColumnPropertiesData
            {
                ColumnName = Enums.FCols.CDIGSTRate.ToString(),
                DataType = Enums.FDataTypes.UIntStep5.ToString(),
                Position = position,
                Address = address,
                Caption = "IGST Rate",
                Width = (100),
                IsReadOnly = true,
                TableName = Enums.FTables.FChargesDeductions.ToString(),
                TableColumnName = Enums.FTableColumns.IGSTRate.ToString(),
            };
        }
    }
    /// <summary>
    /// IGST amount column. It names no table field.
    /// </summary>
    public struct CDIGST
    {
        /// <summary>
        /// Holds the IGST amount column description.
        /// </summary>
        public TransColumnPropertiesData colData;
        public CDIGST(int position, string address)
        {

            // Read-only currency column of width 100.
            this.colData = new TransColumnPropertiesData
            {
                ColumnName = Enums.FCols.CDIGST.ToString(),
                DataType = Enums.FDataTypes.Currency.ToString(),
                Position = position,
                Address = address,
                Caption = "IGST",
                Width = 100,
                IsReadOnly = true,
            };
        }
    }
    /// <summary>
    /// Read-only total column with no table field and no formula set here.
    /// </summary>
    public struct CDTotalCharges
    {
        /// <summary>
        /// Holds the total charges column description.
        /// </summary>
        public TransColumnPropertiesData colData;
        public CDTotalCharges(int position, string address)
        {

            // No FormulaNew is given, unlike CharDedSum, so this column's value is not described
            // by this code.
            this.colData = new TransColumnPropertiesData
            {
                ColumnName = Enums.FCols.CDTotalCharges.ToString(),
                DataType = Enums.FDataTypes.Currency.ToString(),
                Position = position,
                Address = address,
                Caption = "Total Charges",
                Width = 100,
                IsReadOnly = true,
            };
        }
    }

    /// <summary>
    /// Lookup column over the Executive master group. PayExecutive uses the same group under a
    /// different ColumnName and width.
    /// </summary>
    public struct CDExecutive
    {
        /// <summary>
        /// Holds the executive column description.
        /// </summary>
        public TransColumnPropertiesData colData;
        /// <summary>
        /// The constructor fixes the lookup group, so every CDExecutive column searches the same
        /// master group.
        /// </summary>
        public CDExecutive(int position, string address)
        {

            // MstTypeGroup Id is the numeric value of the Executive enum member, read through
            // Convert.ToInt64, and Name is its ToString text. Both therefore refer to the same
            // member.
            this.colData = new TransColumnPropertiesData
            {
                ColumnName = Enums.FCols.CDExecutive.ToString(),
                DataType = Enums.FDataTypes.MasterTextBox.ToString(),
                Position = position,
                Address = address,
                Caption = "Executive",
                MstTypeGroup = new MstType()
                {
                    Id = Convert.ToInt64(Enums.MstTypeGroups.Executive),
                    Name = Enums.MstTypeGroups.Executive.ToString()
                },
                Width = 100,
            };
        }
    }
    /// <summary>
    /// Stored in the FChargesDeductions Narration field, the same table field that Narration and PayNarration
    /// write in their own tables.
    /// </summary>
    public struct CDNarration
    {
        /// <summary>
        /// Holds the charges narration column description.
        /// </summary>
        public TransColumnPropertiesData colData;
        /// <summary>
        /// The constructor takes only position and address. The text type, caption and table field
        /// are fixed.
        /// </summary>
        public CDNarration(int position, string address)
        {

            // ColumnName is CDNarration, which keeps it apart by name from Narration and
            // PayNarration even though all three name a Narration table field.
            this.colData = new TransColumnPropertiesData
            {
                ColumnName = Enums.FCols.CDNarration.ToString(),
                DataType = Enums.FDataTypes.TextBox.ToString(),
                Position = position,
                Address = address,
                Caption = "Narration",
                Width = 100,
                TableName = Enums.FTables.FChargesDeductions.ToString(),
                TableColumnName = Enums.FTableColumns.Narration.ToString(),
            };
        }
    }
    #endregion CD

    #region IC
    /// <summary>
    /// Account column of data type ICAccount, required and 200 wide, searching the AccountsGroup
    /// master group.
    /// </summary>
    public struct ICAccount
    {
        /// <summary>
        /// Holds the IC account column description.
        /// </summary>
        public TransColumnPropertiesData colData;
        /// <summary>
        /// The constructor takes only position and address. The lookup group and required flag are
        /// fixed.
        /// </summary>
        public ICAccount(int position, string address)
        {

            // No TableName is set, so this column names no field to store into.
            this.colData = new TransColumnPropertiesData
            {
                ColumnName = Enums.FCols.ICAccount.ToString(),
                DataType = Enums.FDataTypes.ICAccount.ToString(),
                Position = position,
                Address = address,
                Caption = "Account",
                Width = 200,
                MstTypeGroup = new MstType()
                {
                    Id = Convert.ToInt64(Enums.MstTypeGroups.AccountsGroup),
                    Name = Enums.MstTypeGroups.AccountsGroup.ToString()
                },
                IsRequired = true,
            };
        }
    }
    /// <summary>
    /// Contra account column built with the same settings as ICAccount, including the caption
    /// "Account". Only ColumnName tells the two apart.
    /// </summary>
    public struct ICContraAccount
    {
        /// <summary>
        /// Holds the contra account column description.
        /// </summary>
        public TransColumnPropertiesData colData;
        /// <summary>
        /// The constructor takes only position and address.
        /// </summary>
        public ICContraAccount(int position, string address)
        {

            // The caption is "Account", the same as ICAccount, so anything that needs to tell the
            // two columns apart must go by ColumnName.
            this.colData = new TransColumnPropertiesData
            {
                ColumnName = Enums.FCols.ICContraAccount.ToString(),
                DataType = Enums.FDataTypes.ICAccount.ToString(),
                Position = position,
                Address = address,
                Caption = "Account",
                Width = 200,
                MstTypeGroup = new MstType()
                {
                    Id = Convert.ToInt64(Enums.MstTypeGroups.AccountsGroup),
                    Name = Enums.MstTypeGroups.AccountsGroup.ToString()
                },
                IsRequired = true,
            };
        }
    }

    /// <summary>
    /// Editable currency column of width 100 with the caption "Charges", and no table field.
    /// </summary>
    public struct ICAmount
    {
        /// <summary>
        /// Holds the IC amount column description.
        /// </summary>
        public TransColumnPropertiesData colData;
        /// <summary>
        /// The constructor takes only position and address.
        /// </summary>
        public ICAmount(int position, string address)
        {

            // No IsRequired or IsReadOnly is set, so both keep the class defaults.
            this.colData = new TransColumnPropertiesData
            {
                ColumnName = Enums.FCols.ICAmount.ToString(),
                DataType = Enums.FDataTypes.Currency.ToString(),
                Position = position,
                Address = address,
                Caption = "Charges",
                Width = 100,
            };
        }
    }

    /// <summary>
    /// Read-only CGST amount column for the IC section, with no table field.
    /// </summary>
    public struct ICCGST
    {
        /// <summary>
        /// Holds the IC CGST column description.
        /// </summary>
        public TransColumnPropertiesData colData;
        /// <summary>
        /// The constructor takes only position and address.
        /// </summary>
        public ICCGST(int position, string address)
        {

            // This is the only initializer here that ends without a trailing comma after its last
            // property. The result is the same.
            this.colData = new TransColumnPropertiesData
            {
                ColumnName = Enums.FCols.ICCGST.ToString(),
                DataType = Enums.FDataTypes.Currency.ToString(),
                Position = position,
                Address = address,
                Caption = "CGST",
                Width = 100,
                IsReadOnly = true
            };
        }
    }

    #endregion 

    #region Customer
    /// <summary>
    /// Hidden, read-only TableDropDown column of width 200 with no caption set.
    /// </summary>
    public struct CustomerId
    {
        /// <summary>
        /// Holds the customer id column description.
        /// </summary>
        public TransColumnPropertiesData colData;
        /// <summary>
        /// The constructor takes only position and address. Hidden and read-only are fixed to true.
        /// </summary>
        public CustomerId(int position, string address)
        {

            // Setting both IsHidden and IsReadOnly leaves no caption to show, so none is given.
            this.colData = new TransColumnPropertiesData
            {
                ColumnName = Enums.FCols.CustomerId.ToString(),
                DataType = Enums.FDataTypes.TableDropDown.ToString(),
                IsReadOnly = true,
                IsHidden = true,
                Width = 200,
                Position = position,
                Address = address,
            };
        }
    }
    /// <summary>
    /// Customer name text column, the only customer column whose caption the caller supplies.
    /// </summary>
    public struct CustName
    {
        /// <summary>
        /// Holds the customer name column description.
        /// </summary>
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Parameter order is position, caption, width, isRequired, isReadOnly, address. The two
        /// bools sit between width and address, so positional calls must keep that order.
        /// </summary>
        public CustName(int position, string caption, double width, bool isRequired, bool isReadOnly, string address)
        {

            // DisableEnterKey is true here, as for CustMobileNo.
            this.colData = new TransColumnPropertiesData
            {
                ColumnName = Enums.FCols.CustName.ToString(),
                DataType = Enums.FDataTypes.TextBox.ToString(),
                Caption = caption,
                Position = position,
                Address = address,
                IsRequired = isRequired,
                IsReadOnly = isReadOnly,
                Width = width,
                DisableEnterKey = true,
            };
        }
    }
    /// <summary>
    /// Label column of width 150 with no caption and no table field.
    /// </summary>
    public struct OR
    {
        /// <summary>
        /// Holds the label column description.
        /// </summary>
        public TransColumnPropertiesData colData;
        /// <summary>
        /// The constructor takes only position and address.
        /// </summary>
        public OR(int position, string address)
        {

            // The column's text comes from nothing set here. Only its name, type, width, position
            // and address are given.
            this.colData = new TransColumnPropertiesData
            {
                ColumnName = Enums.FCols.OR.ToString(),
                DataType = Enums.FDataTypes.Label.ToString(),

                Width = 150,
                Position = position,
                Address = address,
            };
        }
    }

    /// <summary>
    /// Mobile number text column with the caption "Mobile No". The caller chooses its width,
    /// required flag and read-only flag.
    /// </summary>
    public struct CustMobileNo
    {
        /// <summary>
        /// Holds the mobile number column description.
        /// </summary>
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Unlike CustName, this column takes no caption parameter, and address is again the last
        /// argument.
        /// </summary>
        public CustMobileNo(int position, double width, bool isRequired, bool isReadOnly, string address)
        {

            // DisableEnterKey is true, the same as CustName.
            this.colData = new TransColumnPropertiesData
            {
                ColumnName = Enums.FCols.CustMobileNo.ToString(),
                DataType = Enums.FDataTypes.TextBox.ToString(),
                Caption = "Mobile No",
                Position = position,
                Address = address,
                IsRequired = isRequired,
                IsReadOnly = isReadOnly,
                Width = width,
                DisableEnterKey = true,
            };
        }
    }
    /// <summary>
    /// Email text column. Width and read-only are chosen by the caller, and it has no required
    /// flag.
    /// </summary>
    public struct CustEmail
    {
        /// <summary>
        /// Holds the email column description.
        /// </summary>
        public TransColumnPropertiesData colData;
        /// <summary>
        /// isHidden defaults to false, so callers that leave it out get IsHidden false.
        /// </summary>
        public CustEmail(int position, double width, bool isReadOnly, string address,bool isHidden = false)
        {

            // IsHidden takes the caller's value rather than a fixed one, unlike CustomerId.
            this.colData = new TransColumnPropertiesData
            {
                ColumnName = Enums.FCols.CustEmail.ToString(),
                DataType = Enums.FDataTypes.TextBox.ToString(),
                Caption = "Email",
                IsHidden =isHidden,
                Position = position,
                IsReadOnly = isReadOnly,
                Address = address,
                Width = width,
            };
        }
    }
    /// <summary>
    /// First of three address lines. Width is fixed at 200 and only hiding is optional.
    /// </summary>
    public struct CustAddress1
    {
        /// <summary>
        /// Holds the first address line column description.
        /// </summary>
        public TransColumnPropertiesData colData;
        /// <summary>
        /// isHidden defaults to false. No width or read-only parameter is offered.
        /// </summary>
        public CustAddress1(int position, string address, bool isHidden = false)
        {

            // Caption is "Address1". The three address structs differ only in ColumnName and
            // Caption.
            this.colData = new TransColumnPropertiesData
            {
                ColumnName = Enums.FCols.CustAddress1.ToString(),
                DataType = Enums.FDataTypes.TextBox.ToString(),
                Caption = "Address1",
                IsHidden = isHidden,
                Position = position,
                Address = address,
                Width = 200,
            };
        }
    }
    /// <summary>
    /// Second address line, built the same way as CustAddress1.
    /// </summary>
    public struct CustAddress2
    {
        /// <summary>
        /// Holds the second address line column description.
        /// </summary>
        public TransColumnPropertiesData colData;
        /// <summary>
        /// isHidden defaults to false.
        /// </summary>
        public CustAddress2(int position, string address, bool isHidden = false)
        {

            // Caption is "Address2".
            this.colData = new TransColumnPropertiesData
            {
                ColumnName = Enums.FCols.CustAddress2.ToString(),
                DataType = Enums.FDataTypes.TextBox.ToString(),
                Caption = "Address2",
                IsHidden = isHidden,
                Position = position,
                Address = address,
                Width = 200,
            };
        }
    }
    /// <summary>
    /// Third address line, built the same way as CustAddress1.
    /// </summary>
    public struct CustAddress3
    {
        /// <summary>
        /// Holds the third address line column description.
        /// </summary>
        public TransColumnPropertiesData colData;
        /// <summary>
        /// isHidden defaults to false.
        /// </summary>
        public CustAddress3(int position, string address, bool isHidden = false)
        {

            // Caption is "Address3".
            this.colData = new TransColumnPropertiesData
            {
                ColumnName = Enums.FCols.CustAddress3.ToString(),
                DataType = Enums.FDataTypes.TextBox.ToString(),
                Caption = "Address3",
                IsHidden = isHidden,
                Position = position,
                Address = address,
                Width = 200,
            };
        }
    }
    /// <summary>
    /// GSTN text column. It takes the same parameters as CustEmail.
    /// </summary>
    public struct CustGSTN
    {
        /// <summary>
        /// Holds the GSTN column description.
        /// </summary>
        public TransColumnPropertiesData colData;
        /// <summary>
        /// isHidden defaults to false, and the caller sets width and read-only.
        /// </summary>
        public CustGSTN(int position, double width, bool isReadOnly, string address,bool isHidden = false)
        {

            // No required flag is set, so it keeps the class default.
            this.colData = new TransColumnPropertiesData
            {
                ColumnName = Enums.FCols.CustGSTN.ToString(),
                DataType = Enums.FDataTypes.TextBox.ToString(),
                Caption = "GSTN",
                IsHidden = isHidden,
                Position = position,
                IsReadOnly = isReadOnly,
                Address = address,
                Width = width,
            };
        }
    }
    /// <summary>
    /// State lookup column of type MasterTextBox, keyed by the State member of MstTypeId rather
    /// than a MstTypeGroups member.
    /// </summary>
    public struct CustState
    {
        /// <summary>
        /// Holds the state column description.
        /// </summary>
        public TransColumnPropertiesData colData;
        /// <summary>
        /// isHidden defaults to false, and the caller sets width and read-only.
        /// </summary>
        public CustState(int position, double width, bool isReadOnly, string address, bool isHidden = false)
        {

            // MstTypeGroup gets only an Id, read through Convert.ToInt32, and no Name, unlike the
            // MstTypeGroups-based lookups in this code.
            this.colData = new TransColumnPropertiesData
            {
                ColumnName = Enums.FCols.CustState.ToString(),
                DataType = Enums.FDataTypes.MasterTextBox.ToString(),
                MstTypeGroup = new MstType()
                {
                    Id = Convert.ToInt32(Enums.MstTypeId.State),
                },
                Caption = "State",
                Width = width,
                IsReadOnly = isReadOnly,
                IsHidden = isHidden,
                Position = position,
                Address = address,
            };
        }
    }
    /// <summary>
    /// Date-of-birth column of data type Date. The caller sets width, read-only and hiding.
    /// </summary>
    public struct CustDOB
    {
        /// <summary>
        /// Holds the date of birth column description.
        /// </summary>
        public TransColumnPropertiesData colData;
        /// <summary>
        /// isHidden defaults to false.
        /// </summary>
        public CustDOB(int position, double width, bool isReadOnly, string address, bool isHidden = false)
        {

            // Uses the Date data type, while CustBCustDOB uses TextBox under the same ColumnName.
            this.colData = new TransColumnPropertiesData
            {
                ColumnName = Enums.FCols.CustDOB.ToString(),
                DataType = Enums.FDataTypes.Date.ToString(),
                Caption = "DOB",
                Width = width,
                IsReadOnly = isReadOnly,
                IsHidden = isHidden,
                Position = position,
                Address = address,
            };
        }
    }
    /// <summary>
    /// Date column captioned "DOA", built the same way as CustDOB.
    /// </summary>
    public struct CustDOA
    {
        /// <summary>
        /// Holds the DOA column description.
        /// </summary>
        public TransColumnPropertiesData colData;
        /// <summary>
        /// isHidden defaults to false.
        /// </summary>
        public CustDOA(int position, double width, bool isReadOnly, string address, bool isHidden = false)
        {

            // Uses the Date data type, while CustBCustDOA uses TextBox under the same ColumnName.
            this.colData = new TransColumnPropertiesData
            {
                ColumnName = Enums.FCols.CustDOA.ToString(),
                DataType = Enums.FDataTypes.Date.ToString(),
                Caption = "DOA",
                Width = width,
                IsReadOnly = isReadOnly,
                IsHidden = isHidden,
                Position = position,
                Address = address,
            };
        }
    }
    /// <summary>
    /// Combo version of the state column. It reuses the CustState ColumnName, so it and CustState
    /// produce the same column name with different data types.
    /// </summary>
    public struct CustBState
    {
        /// <summary>
        /// Holds the combo state column description.
        /// </summary>
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Parameters match CustState, so the two can be swapped at a call site without changing
        /// arguments.
        /// </summary>
        public CustBState(int position, double width, bool isReadOnly, string address, bool isHidden = false)
        {

            // Only DataType differs from CustState: Combo here, MasterTextBox there. The
            // MstTypeGroup Id is the same.
            this.colData = new TransColumnPropertiesData
            {
                ColumnName = Enums.FCols.CustState.ToString(),
                DataType = Enums.FDataTypes.Combo.ToString(),
                MstTypeGroup = new MstType()
                {
                    Id = Convert.ToInt32(Enums.MstTypeId.State),
                },
                Caption = "State",
                Width = width,
                IsReadOnly = isReadOnly,
                IsHidden = isHidden,
                Position = position,
                Address = address,
            };
        }
    }
    #endregion Customer

    #region CustomerB

    /// <summary>
    /// Hidden, read-only text version of the date-of-birth column. It reuses the CustDOB
    /// ColumnName.
    /// </summary>
    public struct CustBCustDOB
    {
        /// <summary>
        /// Holds the text DOB column description.
        /// </summary>
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Takes no read-only or hidden parameters, because both are fixed to true.
        /// </summary>
        public CustBCustDOB(int position, double width, string address)
        {

            // DataType is TextBox rather than Date, so this column describes the value as text.
            this.colData = new TransColumnPropertiesData
            {
                ColumnName = Enums.FCols.CustDOB.ToString(),
                DataType = Enums.FDataTypes.TextBox.ToString(),
                Caption = "DOB",
                Width = width,
                IsReadOnly = true,
                IsHidden = true,
                Position = position,
                Address = address,
            };
        }
    }
    /// <summary>
    /// Hidden, read-only text version of the DOA column. It reuses the CustDOA ColumnName.
    /// </summary>
    public struct CustBCustDOA
    {
        /// <summary>
        /// Holds the text DOA column description.
        /// </summary>
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Takes no read-only or hidden parameters, because both are fixed to true.
        /// </summary>
        public CustBCustDOA(int position, double width, string address)
        {

            // DataType is TextBox rather than Date, matching CustBCustDOB.
            this.colData = new TransColumnPropertiesData
            {
                ColumnName = Enums.FCols.CustDOA.ToString(),
                DataType = Enums.FDataTypes.TextBox.ToString(),
                Caption = "DOA",
                Width = width,
                IsReadOnly = true,
                IsHidden = true,
                Position = position,
                Address = address,
            };
        }
    }
    #endregion CustomerB

    #region Genral
        /// <summary>
        /// Button column with no caption or width. It is built like Clear, with DisableEnterKey
        /// true.
        /// </summary>
        public struct Search
        {
            /// <summary>
            /// Holds the search button column description.
            /// </summary>
            public TransColumnPropertiesData colData;
            /// <summary>
            /// The constructor takes only position and address.
            /// </summary>
            public Search(int position, string address)
            {

                this.colData = new TransColumnPropertiesData
                {
                    ColumnName = Enums.FCols.Search.ToString(),
                    DataType = Enums.FDataTypes.Button.ToString(),
                    DisableEnterKey = true,
                    Position = position,
                    Address = address
                };
            }
        }

        /// <summary>
        /// Button column captioned "Fill" with width 70. It does not set DisableEnterKey, unlike
        /// Search and Clear.
        /// </summary>
        public struct Fill
        {
            /// <summary>
            /// Holds the fill button column description.
            /// </summary>
            public TransColumnPropertiesData colData;
            /// <summary>
            /// The constructor takes only position and address.
            /// </summary>
            public Fill(int position, string address)
            {

                this.colData = new TransColumnPropertiesData
                {
                    ColumnName = Enums.FCols.Fill.ToString(),                                         
                    DataType = Enums.FDataTypes.Button.ToString(),
                    Caption = "Fill",
                    Width = 70,
                    Position = position,
                    Address = address
                };
            }
        }
    /// <summary>
    /// Button column captioned "Edit" with width 70, the same shape as Fill.
    /// </summary>
    public struct Edit
    {
        /// <summary>
        /// Holds the edit button column description.
        /// </summary>
        public TransColumnPropertiesData colData;
        /// <summary>
        /// The constructor takes only position and address.
        /// </summary>
        public Edit(int position, string address)
        {

            this.colData = new TransColumnPropertiesData
            {
                ColumnName = Enums.FCols.Edit.ToString(),
                DataType = Enums.FDataTypes.Button.ToString(),
                Caption = "Edit",
                Width = 70,
                Position = position,
                Address = address
            };
        }
    }
    #endregion General
    #region NewPayments
    /// <summary>
    /// Required product lookup column over the Product master group, stored in the ProductVariant
    /// field of the Trans table.
    /// </summary>
    public struct ProductVariant
    {
        /// <summary>
        /// Holds the product column description.
        /// </summary>
        public TransColumnPropertiesData colData;
        /// <summary>
        /// The constructor takes only position and address.
        /// </summary>
        public ProductVariant(int position, string address)
        {

            // MstTypeGroup Id and Name both come from MstTypeGroups.Product, as a number and as
            // text.
            this.colData = new TransColumnPropertiesData
            {
                ColumnName = Enums.FCols.ProductVariant.ToString(),
                DataType = Enums.FDataTypes.MasterTextBox.ToString(),
                MstTypeGroup =new MstType()
                {
                    Id = Convert.ToInt64(Enums.MstTypeGroups.Product),
                    Name= Enums.MstTypeGroups.Product.ToString()
                },
                TableName = Enums.FTables.Trans.ToString(),
                TableColumnName = Enums.FTableColumns.ProductVariant.ToString(),
                Caption = "Product",
                Width = 120,
                IsRequired = true,
                Position = position,
                Address = address
            };
        }
    }
    /// <summary>
    /// Narration text column stored in the Narration field of the Trans table. It sets no caption.
    /// </summary>
    public struct Narration
    {
        /// <summary>
        /// Holds the narration column description.
        /// </summary>
        public TransColumnPropertiesData colData;
        /// <summary>
        /// The constructor takes only position and address.
        /// </summary>
        public Narration(int position, string address)
        {

            // Width is 75, narrower than PayNarration's 150, although both name a Narration table
            // field.
            this.colData = new TransColumnPropertiesData
            {
                ColumnName = Enums.FCols.Narration.ToString(),
                DataType = Enums.FDataTypes.TextBox.ToString(),
                Position = position,
                Address = address,
                TableName = Enums.FTables.Trans.ToString(),
                TableColumnName = Enums.FTableColumns.Narration.ToString(),
                 Width = 75
                
            };
        }
    }

    /// <summary>
    /// Required account column of data type ICAccount, stored in the PayAccount field of
    /// TAdjustTrans, with the Edit category.
    /// </summary>
    public struct PayAccount
    {
        /// <summary>
        /// Holds the payment account column description.
        /// </summary>
        public TransColumnPropertiesData colData;
        /// <summary>
        /// The constructor takes only position and address.
        /// </summary>
        public PayAccount(int position, string address)
        {

            // The MstTypeGroup Id comes from MstTypeGroups.CashBankAccountsGroup, and the Name is
            // set separately from AccountsGroup.
            this.colData = new TransColumnPropertiesData
            {
                ColumnName = Enums.FCols.PayAccount.ToString(),
                DataType = Enums.FDataTypes.ICAccount.ToString(),
                Position = position,
                Address = address,
                Caption = "Account",
                TableName = Enums.FTables.TAdjustTrans.ToString(),
                TableColumnName = Enums.FTableColumns.PayAccount.ToString(),
                Width = 200,
                MstTypeGroup = new MstType()
                {
                    Id = Convert.ToInt64(Enums.MstTypeGroups.CashBankAccountsGroup),
                    Name = Enums.MstTypeGroups.AccountsGroup.ToString()
                },
                IsRequired = true,
                EditCatogery = Enums.EditCatogery.Edit.ToString(),
    };
        }
    }


    /// <summary>
    /// Hidden, read-only Combo column named "Party", stored in the PayHeaderAccount field of
    /// TAdjustTrans.
    /// </summary>
    public struct PayHeaderAccount
    {
        /// <summary>
        /// Holds the party column description.
        /// </summary>
        public TransColumnPropertiesData colData;
        
        /// <summary>
        /// The constructor takes only position and address.
        /// </summary>
        public PayHeaderAccount(int position, string address)
        {
     
            // colData must be assigned before any of its members are set, because a struct
            // constructor cannot use a field that is not yet definitely assigned.
            this.colData = new TransColumnPropertiesData();
            // ColumnName is the literal "Party", not an FCols member, so renaming enum members
            // leaves it unchanged.
            colData.ColumnName = "Party";
            colData.DataType = Enums.FDataTypes.Combo.ToString();
            colData.Position = position ;
            colData.Address = address;

            
                // Read-only and hidden are both fixed true, so the caller has no way to show this
                // column through this constructor.
                colData.IsReadOnly = true;
      
            
               colData.IsHidden = true;
           
            // Stored in TAdjustTrans, the same table as the other payment columns.
            colData.TableName = Enums.FTables.TAdjustTrans.ToString();
            colData.TableColumnName = Enums.FTableColumns.PayHeaderAccount.ToString();
            colData.Width = 200;
            // Lookup over AccountsGroup, with Id and Name both taken from that member.
            colData.MstTypeGroup = new MstType()
            {
                Id = Convert.ToInt64(Enums.MstTypeGroups.AccountsGroup),
                Name = Enums.MstTypeGroups.AccountsGroup.ToString()
            };
        }
    }


    /// <summary>
    /// Required currency column stored in the PayAmount field of TAdjustTrans, with the Edit
    /// category.
    /// </summary>
    public struct PayAmount
    {
        /// <summary>
        /// Holds the payment amount column description.
        /// </summary>
        public TransColumnPropertiesData colData;
        /// <summary>
        /// The constructor takes only position and address.
        /// </summary>
        public PayAmount(int position, string address)
        {

            // colData is created first, so the assignments below set members on it.
            this.colData = new TransColumnPropertiesData();
            colData.ColumnName = Enums.FCols.PayAmount.ToString();
            colData.DataType = Enums.FDataTypes.Currency.ToString();
            colData.Position = position;
            colData.Address = address;
            colData.Caption = "Amount";
            // Required, unlike the instrument columns that follow, which set no IsRequired.
            colData.IsRequired = true;
            colData.TableName = Enums.FTables.TAdjustTrans.ToString();
            colData.TableColumnName = Enums.FTableColumns.PayAmount.ToString();
            colData.Width = 100;
            colData.EditCatogery = Enums.EditCatogery.Edit.ToString();
        }
    }
    /// <summary>
    /// Instrument type lookup stored in the InstrumentType field of TAdjustTrans.
    /// </summary>
    public struct PayInstrumentType
    {
        /// <summary>
        /// Holds the instrument type column description.
        /// </summary>
        public TransColumnPropertiesData colData;
        /// <summary>
        /// The constructor takes only position and address.
        /// </summary>
        public PayInstrumentType(int position, string address)
        {

            // colData is created before its members are set.
            this.colData = new TransColumnPropertiesData();
            colData.ColumnName = Enums.FCols.PayInstrumentType.ToString();
            colData.DataType = Enums.FDataTypes.MasterTextBox.ToString();
            colData.Width = 150;
            // MstTypeGroup gets only an Id from MstTypeGroups.InstrumentType, and no Name.
            colData.MstTypeGroup =  new MstType()
            {
                Id = Convert.ToInt64(Enums.MstTypeGroups.InstrumentType),         
            };
            colData.Position = position;
            colData.Address = address;
            colData.Caption = "InstrumentType";
            // Table field InstrumentType differs from the ColumnName PayInstrumentType, so storage
            // goes by TableColumnName.
            colData.TableName = Enums.FTables.TAdjustTrans.ToString();
            colData.TableColumnName = Enums.FTableColumns.InstrumentType.ToString();
            
        }
    }
    /// <summary>
    /// Instrument date column of type Date, stored in the InstrumentDate field of TAdjustTrans.
    /// </summary>
    public struct PayInstrumentDate
    {
        /// <summary>
        /// Holds the instrument date column description.
        /// </summary>
        public TransColumnPropertiesData colData;
        /// <summary>
        /// The constructor takes only position and address.
        /// </summary>
        public PayInstrumentDate(int position, string address)
        {

            // colData is created before its members are set.
            this.colData = new TransColumnPropertiesData();
            colData.ColumnName = Enums.FCols.PayInstrumentDate.ToString();
            colData.DataType = Enums.FDataTypes.Date.ToString();
            colData.Width = 150;
            colData.Position = position;
            colData.Address = address;
            colData.Caption = "InstrumentDate";
            // Stored beside the other instrument fields in TAdjustTrans.
            colData.TableName = Enums.FTables.TAdjustTrans.ToString();
            colData.TableColumnName = Enums.FTableColumns.InstrumentDate.ToString();
           
        }
    }
    /// <summary>
    /// Instrument details text column stored in the InstrumentDetails field of TAdjustTrans.
    /// </summary>
    public struct PayInstrumentDetails
    {
        /// <summary>
        /// Holds the instrument details column description.
        /// </summary>
        public TransColumnPropertiesData colData;
        /// <summary>
        /// The constructor takes only position and address.
        /// </summary>
        public PayInstrumentDetails(int position, string address)
        {

            // colData is created before its members are set.
            this.colData = new TransColumnPropertiesData();
            colData.ColumnName = Enums.FCols.PayInstrumentDetails.ToString();
            colData.DataType = Enums.FDataTypes.TextBox.ToString();
            colData.Width = 150;
            colData.Position = position;
            colData.Address = address;
            // Caption "Instrument Details" has a space, unlike "InstrumentType", "InstrumentDate"
            // and "InstrumentNo".
            colData.Caption = "Instrument Details";
            colData.TableName = Enums.FTables.TAdjustTrans.ToString();
            colData.TableColumnName = Enums.FTableColumns.InstrumentDetails.ToString();
           
        }
    }
    /// <summary>
    /// Instrument number text column stored in the InstrumentNo field of TAdjustTrans.
    /// </summary>
    public struct PayInstrumentNo
    {
        /// <summary>
        /// Holds the instrument number column description.
        /// </summary>
        public TransColumnPropertiesData colData;
        /// <summary>
        /// The constructor takes only position and address.
        /// </summary>
        public PayInstrumentNo(int position, string address)
        {

            // colData is created before its members are set.
            this.colData = new TransColumnPropertiesData();
            colData.ColumnName = Enums.FCols.PayInstrumentNo.ToString();
            colData.DataType = Enums.FDataTypes.TextBox.ToString();
            colData.Width = 150;
            colData.Position = position;
            colData.Address = address;
            colData.Caption = "InstrumentNo";
            // Stored in TAdjustTrans with the other instrument columns.
            colData.TableName = Enums.FTables.TAdjustTrans.ToString();
            colData.TableColumnName = Enums.FTableColumns.InstrumentNo.ToString();
           
        }
    }
    /// <summary>
    /// Executive lookup for payments. It uses the same master group as CDExecutive, is 150 wide and
    /// names no table field.
    /// </summary>
    public struct PayExecutive
    {
        /// <summary>
        /// Holds the payment executive column description.
        /// </summary>
        public TransColumnPropertiesData colData;
        /// <summary>
        /// The constructor takes only position and address.
        /// </summary>
        public PayExecutive(int position, string address)
        {

            // colData is created before its members are set.
            this.colData = new TransColumnPropertiesData();
            colData.ColumnName = Enums.FCols.PayExecutive.ToString();
            colData.DataType = Enums.FDataTypes.MasterTextBox.ToString();
            colData.Width = 150;
            colData.Position = position;
            colData.Address = address;
            colData.Caption = "Executive";
            // Id is the numeric value of MstTypeGroups.Executive and Name its text, matching
            // CDExecutive.
            colData.MstTypeGroup = new MstType()
            {
                Id = Convert.ToInt64(Enums.MstTypeGroups.Executive),
                Name = Enums.MstTypeGroups.Executive.ToString()
            };

        }
    }
    /// <summary>
    /// Payment narration text column, stored in the Narration field of TAdjustTrans.
    /// </summary>
    public struct PayNarration
    {
        /// <summary>
        /// Holds the payment narration column description.
        /// </summary>
        public TransColumnPropertiesData colData;
        /// <summary>
        /// The constructor takes only position and address.
        /// </summary>
        public PayNarration(int position, string address)
        {

            // colData is created before its members are set.
            this.colData = new TransColumnPropertiesData();
            // ColumnName is the literal "PayNarration", not an FCols member.
            colData.ColumnName = "PayNarration";
            colData.DataType = Enums.FDataTypes.TextBox.ToString();
            colData.Position = position;
            colData.Address = address;
            colData.Caption = "Narration";
            colData.Width = 150;
            colData.TableName = Enums.FTables.TAdjustTrans.ToString();
            // The table field is Narration, the same field name that Narration uses in Trans, so
            // ColumnName is what tells them apart.
            colData.TableColumnName = Enums.FTableColumns.Narration.ToString();
        }
    }

    #endregion NewPayments

    #region Adjust BA
    /// <summary>
    /// BoolDropDown column captioned and tooltipped "Adjust", 60 wide, in the Edit category. It
    /// names no table field.
    /// </summary>
    public struct BAAdjust
    {
        /// <summary>
        /// Holds the adjust flag column description.
        /// </summary>
        public TransColumnPropertiesData colData;
        /// <summary>
        /// The constructor takes only position and address.
        /// </summary>
        public BAAdjust(int position, string address)
        {
            // ToolTip repeats the caption text "Adjust".
            this.colData = new TransColumnPropertiesData
            {
                ColumnName = Enums.FCols.BAAdjust.ToString(),
                Caption = "Adjust",
                DataType = Enums.FDataTypes.BoolDropDown.ToString(),

                Width = 60,
                Position = position,
                Address = address,
                ToolTip = "Adjust",
                EditCatogery = Enums.EditCatogery.Edit.ToString(),
            };
        }
    }

    /// <summary>
    /// Amount set off against the bill, stored in the TAdjustTransMaster Adjustments field; its
    /// total is carried back to the Adjusted of the voucher row or header that opened the window.
    /// </summary>
    public struct BAAdjustments
    {
        /// <summary>
        /// Holds the adjusted amount column description.
        /// </summary>
        public TransColumnPropertiesData colData;
        /// <summary>
        /// The constructor takes only position and address. The table, field and category are
        /// fixed.
        /// </summary>
        public BAAdjustments(int position, string address)
        {
            // ColumnName is the FCols Adjusted member, not a BA-prefixed name, while the table
            // field is Adjustments.
            this.colData = new TransColumnPropertiesData
            {
                ColumnName = Enums.FCols.Adjusted.ToString(),
                Caption = "Amount Adjust",
                DataType = Enums.FDataTypes.Currency.ToString(),
                TableName = Enums.FTables.TAdjustTransMaster.ToString(),
                TableColumnName = Enums.FTableColumns.Adjustments.ToString(),
                Width = 100,
                Position = position,
                Address = address,
                EditCatogery = Enums.EditCatogery.Edit.ToString(),
            };
        }
    }

    /// <summary>
    /// Hidden, read-only UInt column with the literal name "PRNo", 60 wide, in the Edit category.
    /// </summary>
    public struct BAPRNo
    {
        /// <summary>
        /// Holds the PRNo column description.
        /// </summary>
        public TransColumnPropertiesData colData;
        /// <summary>
        /// The constructor takes only position and address.
        /// </summary>
        public BAPRNo(int position, string address)
        {
            // ColumnName and Caption are both the literal "PRNo". No table field is named.
            this.colData = new TransColumnPropertiesData
            {
                ColumnName = "PRNo",
                Caption = "PRNo",
                DataType = Enums.FDataTypes.UInt.ToString(),
                Width = 60,
                Position = position,
                Address = address,
                IsHidden = true,
                IsReadOnly = true,
                EditCatogery = Enums.EditCatogery.Edit.ToString(),
            };
        }
    }
    #endregion Adjust BA

    #region Counter Receipt

    /// <summary>
    /// Read-only, required Integer column whose ColumnName is the literal "BCTotalQty", which
    /// differs from the struct name.
    /// </summary>
    public struct BCROTotalQty
    {
        /// <summary>
        /// Holds the total quantity column description.
        /// </summary>
        public TransColumnPropertiesData colData;
        /// <summary>
        /// The constructor takes only position and address.
        /// </summary>
        public BCROTotalQty(int position, string address)
        {

            // No Width is set, so it keeps the class default, unlike GetQty's 80.
            this.colData = new TransColumnPropertiesData
            {
                ColumnName = "BCTotalQty",
                DataType = Enums.FDataTypes.Integer.ToString(),
                Position = position,
                Address = address,
                Caption = "Total Qty",
                IsReadOnly = true,
                IsRequired = true,
            };
        }
    }
    #endregion Counter Receipt

    #region Bank Charges Register

    /// <summary>
    /// Required Integer column captioned "Qty", 80 wide, with no table field.
    /// </summary>
    public struct GetQty
    {
        /// <summary>
        /// Holds the quantity column description.
        /// </summary>
        public TransColumnPropertiesData colData;
        /// <summary>
        /// The constructor takes only position and address.
        /// </summary>
        public GetQty(int position, string address)
        {

            // It is editable because IsReadOnly is left unset, unlike the read-only BCROTotalQty.
            this.colData = new TransColumnPropertiesData
            {
                ColumnName = Enums.FCols.GetQty.ToString(),
                DataType = Enums.FDataTypes.Integer.ToString(),

                Position = position,
                Address = address,
                Caption = "Qty",
                IsRequired = true,
                Width = 80,
            };
        }
    }
    /// <summary>
    /// Button column with the literal name "Generate", captioned "Generate" and 100 wide.
    /// </summary>
    public struct BCGenerate
    {
        /// <summary>
        /// Holds the generate button column description.
        /// </summary>
        public TransColumnPropertiesData colData;
        /// <summary>
        /// The constructor takes only position and address.
        /// </summary>
        public BCGenerate(int position, string address)
        {

            // ColumnName is a literal string rather than an FCols member, and DisableEnterKey is
            // not set, unlike Clear and Search.
            this.colData = new TransColumnPropertiesData
            {
                ColumnName = "Generate",
                DataType = Enums.FDataTypes.Button.ToString(),
                Caption = "Generate",
                Width = 100,
                Position = position,
                Address = address,
            };
        }
    }
    #endregion Bank Charges Register
}
