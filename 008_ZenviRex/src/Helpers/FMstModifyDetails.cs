/*
 * Builds grid column definitions for master records. Each struct wraps one
 * FMstColumnPropertiesData in its public colData field, and its constructor fixes the column's
 * name, caption, data type and display flags, then copies in the caller's position and address.
 * The structs share no state and depend on nothing but these constructors, enum ToString and
 * MstType; a caller picks the structs it needs, constructs each, and reads colData to assemble a
 * layout. Columns that set IsSecondaryTable name a separate table (address, delivery address,
 * voucher series text or preferences), FIMstInactive names the Mst table without that flag, and
 * the others set no table at all.
 */
using ZenviRex.MastersData;

using CalroVio.Enums;

using CalveRel.Constants;

using ZenviRex.Enums;

namespace ZenviRex.Helpers
{
    /// <summary>
    /// Read-only Code column at width 120. FIMstCode further down uses the same ColumnName but is
    /// 200 wide and editable, so ColumnName alone does not tell the two apart.
    /// </summary>
    public struct FIMstModifyCode
    {
        /// <summary>
        /// colData is the struct's only member and is assigned once in the constructor; since it is
        /// a public field, a caller may replace it after construction.
        /// </summary>
        public FMstColumnPropertiesData colData;

        /// <summary>
        /// position and address go into Position and Address unchanged, with no range or null
        /// check, and every other setting is fixed. This holds for every struct here. Creating any
        /// of them through default(...) skips the constructor and leaves colData at its type's
        /// default instead of these settings.
        /// </summary>
        public FIMstModifyCode(int position, string address)
        {
            // FMstCols.Code.ToString() yields the enum member's name, so ColumnName becomes
            // "Code". The other enum-based names in this file are derived the same way.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = FMstCols.Code.ToString(),
                Caption = "Code",
                DataType = FDataTypes.String.ToString(),
                Width = 120,
                IsReadOnly = true,
                Position = position,
                Address = address
            };
        }
    }

    /// <summary>
    /// Read-only twin of FIMstDescription. It has the same ColumnName and caption, but is 120 wide
    /// instead of 200 and cannot be edited.
    /// </summary>
    public struct FIMstModifyDescription
    {
        public FMstColumnPropertiesData colData;

        public FIMstModifyDescription(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = FMstCols.Description.ToString(),
                Caption = "Description",
                DataType = FDataTypes.String.ToString(),
                Width = 120,
                IsReadOnly = true,
                Position = position,
                Address = address
            };
        }
    }

    /// <summary>
    /// Read-only column holding the existing name. ColumnName is the literal "CurrentName" rather
    /// than an FMstCols member, and Width is not set, so the width is whatever
    /// FMstColumnPropertiesData starts with.
    /// </summary>
    public struct FIMstCurrentName
    {
        public FMstColumnPropertiesData colData;

        public FIMstCurrentName(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {

                ColumnName = "CurrentName",
                Caption = "Current Name",
                DataType = FDataTypes.String.ToString(),
                IsReadOnly = true,
                Position = position,
                Address = address
            };
        }
    }

    /// <summary>
    /// Editable partner of FIMstCurrentName with the literal ColumnName "NewName". It sets
    /// IsRequired, does not set IsReadOnly, and leaves Width unset.
    /// </summary>
    public struct FIMstNewName
    {
        public FMstColumnPropertiesData colData;

        public FIMstNewName(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = "NewName",
                Caption = "New Name",
                DataType = FDataTypes.String.ToString(),
                Position = position,
                Address = address,
                IsRequired = true
            };
        }
    }

    /// <summary>
    /// Combo column on the Group name with DataType ComboGroup. It is 200 wide and not required.
    /// </summary>
    public struct FIMstGroup
    {
        public FMstColumnPropertiesData colData;

        /// <summary>
        /// typeId becomes the Id of a new MstType in MstTypeGroup, and no other MstType member is
        /// filled. For example, typeId 5 gives MstTypeGroup.Id 5, so the combo's type comes
        /// entirely from the caller.
        /// </summary>
        public FIMstGroup(int position, string address, int typeId)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = FMstCols.Group.ToString(),
                DataType = FDataTypes.ComboGroup.ToString(),
                Caption = "Group",
                MstTypeGroup = new MstType() { Id = typeId },
                Width = 200,
                Position = position,
                Address = address
            };
        }
    }

    /// <summary>
    /// Shares caption, data type, width and typeId handling with FIMstGroup, but binds to
    /// ColumnName ParentId instead of Group and is required. A layout using both would show two
    /// columns captioned "Group" over different names.
    /// </summary>
    public struct FIMstParentGroup
    {
        public FMstColumnPropertiesData colData;

        public FIMstParentGroup(int position, string address, int typeId)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = FMstCols.ParentId.ToString(),
                DataType = FDataTypes.ComboGroup.ToString(),
                Caption = "Group",
                MstTypeGroup = new MstType() { Id = typeId },
                Width = 200,
                Position = position,
                Address = address,
                IsRequired = true
            };
        }
    }

    /// <summary>
    /// Read-only text form of the group. It uses ColumnName GroupName and the GroupString data
    /// type, and unlike the combo columns it takes no typeId.
    /// </summary>
    public struct FIMstGroupStr
    {
        public FMstColumnPropertiesData colData;

        public FIMstGroupStr(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = FMstCols.GroupName.ToString(),
                Caption = "Group",
                DataType = FDataTypes.GroupString.ToString(),
                Width = 200,
                Position = position,
                Address = address,
                IsReadOnly = true
            };
        }
    }

    /// <summary>
    /// Editable Code column at width 200; FIMstModifyCode is the read-only, 120-wide variant on the
    /// same ColumnName.
    /// </summary>
    public struct FIMstCode
    {
        public FMstColumnPropertiesData colData;

        public FIMstCode(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = FMstCols.Code.ToString(),
                Caption = "Code",
                DataType = FDataTypes.String.ToString(),
                Width = 200,
                Position = position,
                Address = address
            };
        }
    }

    /// <summary>
    /// Editable Description column at width 200, the counterpart of FIMstModifyDescription.
    /// </summary>
    public struct FIMstDescription
    {
        public FMstColumnPropertiesData colData;

        public FIMstDescription(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = FMstCols.Description.ToString(),
                Caption = "Description",
                DataType = FDataTypes.String.ToString(),
                Width = 200,
                Position = position,
                Address = address
            };
        }
    }

    /// <summary>
    /// Same ColumnName, data type and width as FIMstDescription; only the caption differs, reading
    /// "Legal Name". The field name stays Description while the header text changes.
    /// </summary>
    public struct CDescription
    {
        public FMstColumnPropertiesData colData;

        public CDescription(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = FMstCols.Description.ToString(),
                Caption = "Legal Name",
                DataType = FDataTypes.String.ToString(),
                Width = 200,
                Position = position,
                Address = address
            };
        }
    }

    /// <summary>
    /// Hidden integer column whose ColumnName and Caption are both the literal "TypeId". Width 200
    /// is set even though IsHidden is true.
    /// </summary>
    public struct FIMstTypeId
    {
        public FMstColumnPropertiesData colData;

        public FIMstTypeId(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = "TypeId",
                Caption = "TypeId",
                DataType = FDataTypes.Integer.ToString(),
                Width = 200,
                Position = position,
                Address = address,
                IsHidden = true
            };
        }
    }

    /// <summary>
    /// Check column on the Inactive name with caption "Active" and tooltip "Select All". TableName
    /// and TableColumnName bind it to the Mst table's Inactive column, but IsSecondaryTable is not
    /// set, unlike the address and preference columns.
    /// </summary>
    public struct FIMstInactive
    {
        public FMstColumnPropertiesData colData;

        public FIMstInactive(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = FMstCols.Inactive.ToString(),
                Caption = "Active",
                DataType = FDataTypes.Check.ToString(),
                TableName = FMstTables.Mst.ToString(),
                TableColumnName = FMstTableColumns.Inactive.ToString(),
                Position = position,
                Address = address,
                ToolTip = "Select All"
            };
        }
    }

    /// <summary>
    /// Hidden integer column on the IsGroup name. Only the name, data type, position, address and
    /// hidden flag are set, with no caption or width.
    /// </summary>
    public struct FIMstIsGroup
    {
        public FMstColumnPropertiesData colData;

        public FIMstIsGroup(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = FMstCols.IsGroup.ToString(),
                DataType = FDataTypes.Integer.ToString(),
                Position = position,
                Address = address,
                IsHidden = true
            };
        }
    }

    /// <summary>
    /// Button column "Edit", 30 wide, with image "Edit" and tooltip "Edit Master". The Inactive,
    /// Move and Rename buttons below repeat this pattern: a 30-wide captioned button with an image
    /// name.
    /// </summary>
    public struct FIMstEditBtn
    {
        public FMstColumnPropertiesData colData;

        public FIMstEditBtn(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = "Edit",
                Caption = "Edit",
                DataType = FDataTypes.Button.ToString(),
                Position = position,
                Address = address,
                ToolTip = "Edit Master",
                Width = 30,
                ImageName = "Edit"
            };
        }
    }

    /// <summary>
    /// Differs from the other buttons: it has no caption, is 40 wide, and uses bold font at size 11
    /// with the image "AlignJustify".
    /// </summary>
    public struct FIMstOptionsButton
    {
        public FMstColumnPropertiesData colData;

        public FIMstOptionsButton(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = "Options",
                DataType = FDataTypes.Button.ToString(),
                Position = position,
                Address = address,
                ToolTip = "Options",
                FontSize = 11,
                FontWeight = "Bold",
                Width = 40,
                ImageName = "AlignJustify"
            };
        }
    }

    /// <summary>
    /// Button column whose ColumnName comes from FMstCols.Inactive, the same name FIMstInactive
    /// uses for its check column. Only DataType (Button versus Check), caption "InActive", tooltip
    /// and image "SaveAndClose" separate the two definitions.
    /// </summary>
    public struct FIMstInactiveBtn
    {
        public FMstColumnPropertiesData colData;

        public FIMstInactiveBtn(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = FMstCols.Inactive.ToString(),
                Caption = "InActive",
                DataType = FDataTypes.Button.ToString(),
                Position = position,
                Address = address,
                ToolTip = "Inactive Master",
                Width = 30,
                ImageName = "SaveAndClose"
            };
        }
    }

    /// <summary>
    /// Button column "Move", 30 wide, with image "Replace" and tooltip "Move Master".
    /// </summary>
    public struct FIMstMoveBtn
    {
        public FMstColumnPropertiesData colData;

        public FIMstMoveBtn(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = "Move",
                Caption = "Move",
                DataType = FDataTypes.Button.ToString(),
                Position = position,
                Address = address,
                ToolTip = "Move Master",
                Width = 30,
                ImageName = "Replace"
            };
        }
    }

    /// <summary>
    /// Button column "Rename", 30 wide, with image "EditDataSource" and tooltip "Rename Master".
    /// ColumnName and Caption are the same literal.
    /// </summary>
    public struct FIMstRenameBtn
    {
        public FMstColumnPropertiesData colData;

        public FIMstRenameBtn(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = "Rename",
                Caption = "Rename",
                DataType = FDataTypes.Button.ToString(),
                Position = position,
                Address = address,
                ToolTip = "Rename Master",
                Width = 30,
                ImageName = "EditDataSource"
            };
        }
    }

    /// <summary>
    /// String column stored in the secondary table named by FMstTables.MstVoucherSeriesText. Both
    /// the grid name and TableColumnName come from enum members called VoucherSeriesText, so both
    /// strings read "VoucherSeriesText".
    /// </summary>
    public struct FIMstVoucherSeriesText
    {
        public FMstColumnPropertiesData colData;

        public FIMstVoucherSeriesText(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = FMstCols.VoucherSeriesText.ToString(),
                Caption = "Voucher Series Text",
                DataType = FDataTypes.String.ToString(),
                TableName = FMstTables.MstVoucherSeriesText.ToString(),
                TableColumnName = FMstTableColumns.VoucherSeriesText.ToString(),
                IsSecondaryTable = true,
                Position = position,
                Address = address
            };
        }
    }
    /// <summary>
    /// Address columns from here to FIMstAltEmail all set TableName from FMstTables.MstAddress, a
    /// TableColumnName from FMstTableColumns, and IsSecondaryTable. Address1 is the only one of
    /// them with IsRequired set.
    /// </summary>
    public struct FIMstAddress1
    {
        public FMstColumnPropertiesData colData;

        public FIMstAddress1(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = FMstCols.Address1.ToString(),
                Caption = "Address1",
                DataType = FDataTypes.String.ToString(),
                TableName = FMstTables.MstAddress.ToString(),
                TableColumnName = FMstTableColumns.Address1.ToString(),
                IsSecondaryTable = true,
                Position = position,
                Address = address,
                IsRequired = true
            };
        }
    }

    /// <summary>
    /// Optional second address line in the same address table, with no width set.
    /// </summary>
    public struct FIMstAddress2
    {
        public FMstColumnPropertiesData colData;

        public FIMstAddress2(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = FMstCols.Address2.ToString(),
                Caption = "Address2",
                DataType = FDataTypes.String.ToString(),
                TableName = FMstTables.MstAddress.ToString(),
                TableColumnName = FMstTableColumns.Address2.ToString(),
                IsSecondaryTable = true,
                Position = position,
                Address = address
            };
        }
    }

    /// <summary>
    /// City string column in the address table, with no width.
    /// </summary>
    public struct FIMstCity
    {
        public FMstColumnPropertiesData colData;

        public FIMstCity(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = FMstCols.City.ToString(),
                Caption = "City",
                DataType = FDataTypes.String.ToString(),
                TableName = FMstTables.MstAddress.ToString(),
                TableColumnName = FMstTableColumns.City.ToString(),
                IsSecondaryTable = true,
                Position = position,
                Address = address
            };
        }
    }

    /// <summary>
    /// PIN uses the String data type rather than Integer. All the phone number columns below do the
    /// same.
    /// </summary>
    public struct FIMstPIN
    {
        public FMstColumnPropertiesData colData;

        public FIMstPIN(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = FMstCols.PIN.ToString(),
                Caption = "PIN",
                DataType = FDataTypes.String.ToString(),
                TableName = FMstTables.MstAddress.ToString(),
                TableColumnName = FMstTableColumns.PIN.ToString(),
                IsSecondaryTable = true,
                Position = position,
                Address = address
            };
        }
    }

    /// <summary>
    /// Mobile number column in the address table. Like the office, residence and alternate numbers,
    /// it is a String column with no width set.
    /// </summary>
    public struct FIMstMobileNo
    {
        public FMstColumnPropertiesData colData;

        public FIMstMobileNo(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = FMstCols.MobileNo.ToString(),
                Caption = "Mobile No",
                DataType = FDataTypes.String.ToString(),
                TableName = FMstTables.MstAddress.ToString(),
                TableColumnName = FMstTableColumns.MobileNo.ToString(),
                IsSecondaryTable = true,
                Position = position,
                Address = address
            };
        }
    }

    /// <summary>
    /// Office number, stored under FMstTableColumns.OfficeNo in the address table.
    /// </summary>
    public struct FIMstOfficeNo
    {
        public FMstColumnPropertiesData colData;

        public FIMstOfficeNo(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = FMstCols.OfficeNo.ToString(),
                Caption = "Office No",
                DataType = FDataTypes.String.ToString(),
                TableName = FMstTables.MstAddress.ToString(),
                TableColumnName = FMstTableColumns.OfficeNo.ToString(),
                IsSecondaryTable = true,
                Position = position,
                Address = address
            };
        }
    }

    /// <summary>
    /// Residence number, stored under FMstTableColumns.ResidenceNo in the address table.
    /// </summary>
    public struct FIMstResidenceNo
    {
        public FMstColumnPropertiesData colData;

        public FIMstResidenceNo(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = FMstCols.ResidenceNo.ToString(),
                Caption = "Residence No",
                DataType = FDataTypes.String.ToString(),
                TableName = FMstTables.MstAddress.ToString(),
                TableColumnName = FMstTableColumns.ResidenceNo.ToString(),
                IsSecondaryTable = true,
                Position = position,
                Address = address
            };
        }
    }

    /// <summary>
    /// Besides AltEmail, this is the only address column given an explicit width, 200.
    /// </summary>
    public struct FIMstContactPerson
    {
        public FMstColumnPropertiesData colData;

        public FIMstContactPerson(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = FMstCols.ContactPerson.ToString(),
                Caption = "Contact Person",
                DataType = FDataTypes.String.ToString(),
                TableName = FMstTables.MstAddress.ToString(),
                TableColumnName = FMstTableColumns.ContactPerson.ToString(),
                IsSecondaryTable = true,
                Position = position,
                Address = address,
                Width = 200
            };
        }
    }

    /// <summary>
    /// Email column in the address table, with no width and no hidden flag.
    /// </summary>
    public struct FIMstEmail
    {
        public FMstColumnPropertiesData colData;

        public FIMstEmail(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = FMstCols.Email.ToString(),
                Caption = "Email",
                DataType = FDataTypes.String.ToString(),
                TableName = FMstTables.MstAddress.ToString(),
                TableColumnName = FMstTableColumns.Email.ToString(),
                IsSecondaryTable = true,
                Position = position,
                Address = address
            };
        }
    }

    /// <summary>
    /// Third address line, with the same settings as Address2 apart from its names.
    /// </summary>
    public struct FIMstAddress3
    {
        public FMstColumnPropertiesData colData;

        public FIMstAddress3(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = FMstCols.Address3.ToString(),
                Caption = "Address3",
                DataType = FDataTypes.String.ToString(),
                TableName = FMstTables.MstAddress.ToString(),
                TableColumnName = FMstTableColumns.Address3.ToString(),
                IsSecondaryTable = true,
                Position = position,
                Address = address
            };
        }
    }

    /// <summary>
    /// State is a ComboGroup column like FIMstGroup, wrapping typeId into MstTypeGroup, yet it is
    /// still stored in the address table's State column.
    /// </summary>
    public struct FIMstState
    {
        public FMstColumnPropertiesData colData;

        public FIMstState(int position, string address, int typeId)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = FMstCols.State.ToString(),
                Caption = "State",
                DataType = FDataTypes.ComboGroup.ToString(),
                MstTypeGroup = new MstType() { Id = typeId },
                TableName = FMstTables.MstAddress.ToString(),
                TableColumnName = FMstTableColumns.State.ToString(),
                IsSecondaryTable = true,
                Position = position,
                Address = address
            };
        }
    }

    /// <summary>
    /// Country is a plain String column rather than a combo, unlike State.
    /// </summary>
    public struct FIMstCountry
    {
        public FMstColumnPropertiesData colData;

        public FIMstCountry(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = FMstCols.Country.ToString(),
                Caption = "Country",
                DataType = FDataTypes.String.ToString(),
                TableName = FMstTables.MstAddress.ToString(),
                TableColumnName = FMstTableColumns.Country.ToString(),
                IsSecondaryTable = true,
                Position = position,
                Address = address
            };
        }
    }

    /// <summary>
    /// Alternate mobile number, a String column in the address table.
    /// </summary>
    public struct FIMstAltMobileNo
    {
        public FMstColumnPropertiesData colData;

        public FIMstAltMobileNo(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = FMstCols.AltMobileNo.ToString(),
                Caption = "Alt Mobile No",
                DataType = FDataTypes.String.ToString(),
                TableName = FMstTables.MstAddress.ToString(),
                TableColumnName = FMstTableColumns.AltMobileNo.ToString(),
                IsSecondaryTable = true,
                Position = position,
                Address = address
            };
        }
    }

    /// <summary>
    /// The only address column set hidden. It still carries width 200.
    /// </summary>
    public struct FIMstAltEmail
    {
        public FMstColumnPropertiesData colData;

        public FIMstAltEmail(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = FMstCols.AltEmail.ToString(),
                Caption = "Alt Email",
                DataType = FDataTypes.String.ToString(),
                TableName = FMstTables.MstAddress.ToString(),
                TableColumnName = FMstTableColumns.AltEmail.ToString(),
                IsSecondaryTable = true,
                Position = position,
                Address = address,
                Width = 200,
                IsHidden = true
            };
        }
    }

    //DELIVERY ADDRESS
    public struct FIMstDelAddress1
    {
        public FMstColumnPropertiesData colData;

        /// <summary>
        /// Delivery address columns mirror the address ones. ColumnName uses Del-prefixed FMstCols
        /// members such as DelAddress1, while TableColumnName reuses the plain FMstTableColumns
        /// names such as Address1 under TableName MstDeliveryAddress. The grid keys stay distinct
        /// from the address columns, and only the table separates the stored fields. None of the
        /// delivery columns sets IsRequired.
        /// </summary>
        public FIMstDelAddress1(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = FMstCols.DelAddress1.ToString(),
                Caption = "Address1",
                DataType = FDataTypes.String.ToString(),
                TableName = FMstTables.MstDeliveryAddress.ToString(),
                TableColumnName = FMstTableColumns.Address1.ToString(),
                IsSecondaryTable = true,
                Position = position,
                Address = address
            };
        }
    }

    /// <summary>
    /// Second delivery address line, stored in the delivery table's Address2 column.
    /// </summary>
    public struct FIMstDelAddress2
    {
        public FMstColumnPropertiesData colData;

        public FIMstDelAddress2(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = FMstCols.DelAddress2.ToString(),
                Caption = "Address2",
                DataType = FDataTypes.String.ToString(),
                TableName = FMstTables.MstDeliveryAddress.ToString(),
                TableColumnName = FMstTableColumns.Address2.ToString(),
                IsSecondaryTable = true,
                Position = position,
                Address = address
            };
        }
    }

    /// <summary>
    /// Delivery city, stored under FMstTableColumns.City in the delivery table.
    /// </summary>
    public struct FIMstDelCity
    {
        public FMstColumnPropertiesData colData;

        public FIMstDelCity(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = FMstCols.DelCity.ToString(),
                Caption = "City",
                DataType = FDataTypes.String.ToString(),
                TableName = FMstTables.MstDeliveryAddress.ToString(),
                TableColumnName = FMstTableColumns.City.ToString(),
                IsSecondaryTable = true,
                Position = position,
                Address = address
            };
        }
    }

    /// <summary>
    /// Delivery PIN, kept as a String column like the address PIN.
    /// </summary>
    public struct FIMstDelPIN
    {
        public FMstColumnPropertiesData colData;

        public FIMstDelPIN(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = FMstCols.DelPIN.ToString(),
                Caption = "PIN",
                DataType = FDataTypes.String.ToString(),
                TableName = FMstTables.MstDeliveryAddress.ToString(),
                TableColumnName = FMstTableColumns.PIN.ToString(),
                IsSecondaryTable = true,
                Position = position,
                Address = address
            };
        }
    }

    /// <summary>
    /// Delivery mobile number, stored under FMstTableColumns.MobileNo.
    /// </summary>
    public struct FIMstDelMobileNo
    {
        public FMstColumnPropertiesData colData;

        public FIMstDelMobileNo(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = FMstCols.DelMobileNo.ToString(),
                Caption = "Mobile No",
                DataType = FDataTypes.String.ToString(),
                TableName = FMstTables.MstDeliveryAddress.ToString(),
                TableColumnName = FMstTableColumns.MobileNo.ToString(),
                IsSecondaryTable = true,
                Position = position,
                Address = address
            };
        }
    }
    /// <summary>
    /// Delivery office number, stored under FMstTableColumns.OfficeNo.
    /// </summary>
    public struct FIMstDelOfficeNo
    {
        public FMstColumnPropertiesData colData;

        public FIMstDelOfficeNo(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = FMstCols.DelOfficeNo.ToString(),
                Caption = "Office No",
                DataType = FDataTypes.String.ToString(),
                TableName = FMstTables.MstDeliveryAddress.ToString(),
                TableColumnName = FMstTableColumns.OfficeNo.ToString(),
                IsSecondaryTable = true,
                Position = position,
                Address = address
            };
        }
    }

    /// <summary>
    /// Delivery residence number, stored under FMstTableColumns.ResidenceNo.
    /// </summary>
    public struct FIMstDelResidenceNo
    {
        public FMstColumnPropertiesData colData;

        public FIMstDelResidenceNo(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = FMstCols.DelResidenceNo.ToString(),
                Caption = "Residence No",
                DataType = FDataTypes.String.ToString(),
                TableName = FMstTables.MstDeliveryAddress.ToString(),
                TableColumnName = FMstTableColumns.ResidenceNo.ToString(),
                IsSecondaryTable = true,
                Position = position,
                Address = address
            };
        }
    }

    /// <summary>
    /// Unlike FIMstContactPerson, this delivery contact column sets no width.
    /// </summary>
    public struct FIMstDelContactPerson
    {
        public FMstColumnPropertiesData colData;

        public FIMstDelContactPerson(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = FMstCols.DelContactPerson.ToString(),
                Caption = "Contact Person",
                DataType = FDataTypes.String.ToString(),
                TableName = FMstTables.MstDeliveryAddress.ToString(),
                TableColumnName = FMstTableColumns.ContactPerson.ToString(),
                IsSecondaryTable = true,
                Position = position,
                Address = address
            };
        }
    }

    /// <summary>
    /// Delivery email, stored under FMstTableColumns.Email.
    /// </summary>
    public struct FIMstDelEmail
    {
        public FMstColumnPropertiesData colData;

        public FIMstDelEmail(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = FMstCols.DelEmail.ToString(),
                Caption = "Email",
                DataType = FDataTypes.String.ToString(),
                TableName = FMstTables.MstDeliveryAddress.ToString(),
                TableColumnName = FMstTableColumns.Email.ToString(),
                IsSecondaryTable = true,
                Position = position,
                Address = address
            };
        }
    }

    /// <summary>
    /// Third delivery address line, stored under FMstTableColumns.Address3.
    /// </summary>
    public struct FIMstDelAddress3
    {
        public FMstColumnPropertiesData colData;

        public FIMstDelAddress3(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = FMstCols.DelAddress3.ToString(),
                Caption = "Address3",
                DataType = FDataTypes.String.ToString(),
                TableName = FMstTables.MstDeliveryAddress.ToString(),
                TableColumnName = FMstTableColumns.Address3.ToString(),
                IsSecondaryTable = true,
                Position = position,
                Address = address
            };
        }
    }

    /// <summary>
    /// Delivery state combo with the same typeId handling as FIMstState, stored in the delivery
    /// table's State column.
    /// </summary>
    public struct FIMstDelState
    {
        public FMstColumnPropertiesData colData;

        public FIMstDelState(int position, string address, int typeId)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = FMstCols.DelState.ToString(),
                Caption = "State",
                DataType = FDataTypes.ComboGroup.ToString(),
                MstTypeGroup = new MstType() { Id = typeId },
                TableName = FMstTables.MstDeliveryAddress.ToString(),
                TableColumnName = FMstTableColumns.State.ToString(),
                IsSecondaryTable = true,
                Position = position,
                Address = address
            };
        }
    }
    /// <summary>
    /// Delivery country, a plain String column like the address Country.
    /// </summary>
    public struct FIMstDelCountry
    {
        public FMstColumnPropertiesData colData;

        public FIMstDelCountry(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = FMstCols.DelCountry.ToString(),
                Caption = "Country",
                DataType = FDataTypes.String.ToString(),
                TableName = FMstTables.MstDeliveryAddress.ToString(),
                TableColumnName = FMstTableColumns.Country.ToString(),
                IsSecondaryTable = true,
                Position = position,
                Address = address
            };
        }
    }

    /// <summary>
    /// Delivery alternate mobile number, stored under FMstTableColumns.AltMobileNo.
    /// </summary>
    public struct FIMstDelAltMobileNo
    {
        public FMstColumnPropertiesData colData;

        public FIMstDelAltMobileNo(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = FMstCols.DelAltMobileNo.ToString(),
                Caption = "Alt Mobile No",
                DataType = FDataTypes.String.ToString(),
                TableName = FMstTables.MstDeliveryAddress.ToString(),
                TableColumnName = FMstTableColumns.AltMobileNo.ToString(),
                IsSecondaryTable = true,
                Position = position,
                Address = address
            };
        }
    }
    /// <summary>
    /// Unlike FIMstAltEmail, the delivery alternate email sets neither IsHidden nor Width.
    /// </summary>
    public struct FIMstDelAltEmail
    {
        public FMstColumnPropertiesData colData;

        public FIMstDelAltEmail(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = FMstCols.DelAltEmail.ToString(),
                Caption = "Alt Email",
                DataType = FDataTypes.String.ToString(),
                TableName = FMstTables.MstDeliveryAddress.ToString(),
                TableColumnName = FMstTableColumns.AltEmail.ToString(),
                IsSecondaryTable = true,
                Position = position,
                Address = address
            };
        }
    }
    /// <summary>
    /// Price list combo on ColumnName PriceListId, stored in the secondary table named by
    /// FMstTables.MstPreferences. Its typeId is wrapped into MstTypeGroup like the other combo
    /// columns.
    /// </summary>
    public struct FIMstPriceList
    {
        public FMstColumnPropertiesData colData;

        /// <summary>
        /// typeId is copied into a new MstType's Id with no check. For example, typeId 0 still
        /// yields a MstTypeGroup with Id 0 rather than leaving MstTypeGroup unset.
        /// </summary>
        public FIMstPriceList(int position, string address, int typeId)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = FMstCols.PriceListId.ToString(),
                Caption = "PriceList",
                DataType = FDataTypes.ComboGroup.ToString(),
                MstTypeGroup = new MstType() { Id = typeId },
                TableName = FMstTables.MstPreferences.ToString(),
                TableColumnName = FMstTableColumns.PriceListId.ToString(),
                IsSecondaryTable = true,
                Position = position,
                Address = address
            };
        }
    }
}
