/*
 * Builds fixed column descriptions for the auto service transaction screens. Each struct has one
 * constructor that fills a single TransColumnPropertiesData in its public colData field. It sets a
 * column name, a data type, a caption, a width and flags, and copies the caller's position and
 * address in unchanged. Column names and data types are stored as strings taken from enum members
 * by ToString, so renaming an enum member changes the stored string. The structs share no state
 * and never call one another; a caller builds each one it needs and reads colData from it. Columns
 * that set TableName and TableColumnName are tied to a table and field, while the read-only
 * customer, insurance and delivery columns at the top set neither.
 */
using CalroVio.Enums;
using CalveRel.Constants;

#region Service Info Tool

namespace PelbeRio.Transactions
{
    /// <summary>
    /// From here through AutoSr_DelAdd3, every column is read-only with width 200 and no table
    /// binding, so none of them takes an isReadOnly argument. Vehicle type and make use TextLabel
    /// as their data type, and the rest use Text.
    /// </summary>
    public struct AutoSr_VehicleTypeId
    {
        /// <summary>
        /// The struct's only field is public and is assigned only in the constructor. A value made
        /// with default, or with new AutoSr_VehicleTypeId() and no arguments, skips that
        /// constructor and leaves colData at its default value.
        /// </summary>
        public TransColumnPropertiesData colData;
        /// <summary>
        /// position and address are stored as given, with no checks. Every other property is fixed,
        /// so two instances differ only in those two values.
        /// </summary>
        public AutoSr_VehicleTypeId(int position,string address)
        {
            // colData is built whole by one object initializer, so a reader sees the complete
            // column in one place; the later structs that pick values at run time patch the field
            // after this assignment instead.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AutoTransCols.VehicleTypeId.ToString(),
                DataType = FDataTypes.TextLabel.ToString(),
                Position = position,
                Address = address,
                Caption = "Vehicle Type",
                Width = 200,
                IsReadOnly = true
            };
        }
    }

    public struct AutoSr_MakeId
    {
        public TransColumnPropertiesData colData;
        public AutoSr_MakeId(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AutoTransCols.MakeId.ToString(),
                DataType = FDataTypes.TextLabel.ToString(),
                Position = position,
                Address = address,
                Caption = "Make",
                Width = 200,
                IsReadOnly = true
            };
        }
    }

    /// <summary>
    /// Insurance columns from here to AutoSr_InsInfo2 store plain Text, even where the struct name
    /// ends in Id; their column names come from the InsurancePolicyNo, InsuranceType,
    /// InsuranceCompany and InsuranceInfo members.
    /// </summary>
    public struct AutoSr_InsPolicyNo
    {
        public TransColumnPropertiesData colData;
        public AutoSr_InsPolicyNo(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AutoTransCols.InsurancePolicyNo.ToString(),
                DataType = FDataTypes.Text.ToString(),
                Position = position,
                Address = address,
                Caption = "Insurance Policy No",
                Width = 200,
                IsReadOnly = true
            };
        }
    }

    public struct AutoSr_InsTypeId
    {
        public TransColumnPropertiesData colData;
        public AutoSr_InsTypeId(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AutoTransCols.InsuranceType.ToString(),
                DataType = FDataTypes.Text.ToString(),
                Position = position,
                Address = address,
                Caption = "Insurance Type",
                Width = 200,
                IsReadOnly = true
            };
        }
    }

    public struct AutoSr_InsCompanyId
    {
        public TransColumnPropertiesData colData;
        public AutoSr_InsCompanyId(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AutoTransCols.InsuranceCompany.ToString(),
                DataType = FDataTypes.Text.ToString(),
                Position = position,
                Address = address,
                Caption = "Insurance Company",
                Width = 200,
                IsReadOnly = true
            };
        }
    }

    public struct AutoSr_InsInfo1
    {
        public TransColumnPropertiesData colData;
        public AutoSr_InsInfo1(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AutoTransCols.InsuranceInfo1.ToString(),
                DataType = FDataTypes.Text.ToString(),
                Position = position,
                Address = address,
                Caption = "Insurance Info1",
                Width = 200,
                IsReadOnly = true
            };
        }
    }

    /// <summary>
    /// Same settings as AutoSr_InsInfo1 except IsHidden, which makes it the only hidden column
    /// among the insurance ones.
    /// </summary>
    public struct AutoSr_InsInfo2
    {
        public TransColumnPropertiesData colData;
        public AutoSr_InsInfo2(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AutoTransCols.InsuranceInfo2.ToString(),
                DataType = FDataTypes.Text.ToString(),
                Position = position,
                Address = address,
                Caption = "Insurance Info2",
                Width = 200,
                IsHidden = true,
                IsReadOnly = true
            };
        }
    }

    /// <summary>
    /// Code and Description, like the address and contact columns after them, are fixed read-only
    /// Text columns of width 200 with no table binding.
    /// </summary>
    public struct AutoSr_Code
    {
        public TransColumnPropertiesData colData;
        public AutoSr_Code(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AutoTransCols.Code.ToString(),
                DataType = FDataTypes.Text.ToString(),
                Position = position,
                Address = address,
                Caption = "Code",
                Width = 200,
                IsReadOnly = true
            };
        }
    }

    public struct AutoSr_Description
    {
        public TransColumnPropertiesData colData;
        public AutoSr_Description(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AutoTransCols.Description.ToString(),
                DataType = FDataTypes.Text.ToString(),
                Position = position,
                Address = address,
                Caption = "Description",
                Width = 200,
                IsReadOnly = true
            };
        }
    }
    public struct AutoSr_Add1
    {
        public TransColumnPropertiesData colData;
        public AutoSr_Add1(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AutoTransCols.Address1.ToString(),
                DataType = FDataTypes.Text.ToString(),
                Position = position,
                Address = address,
                Caption = "Address 1",
                Width = 200,
                IsReadOnly = true
            };
        }
    }

    public struct AutoSr_Add2
    {
        public TransColumnPropertiesData colData;
        public AutoSr_Add2(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AutoTransCols.Address2.ToString(),
                DataType = FDataTypes.Text.ToString(),
                Position = position,
                Address = address,
                Caption = "Address 2",
                Width = 200,
                IsReadOnly = true
            };
        }
    }

    /// <summary>
    /// The column name comes from the PartyMobile member, while the caption reads Mobile No.
    /// </summary>
    public struct AutoSr_MobileNo
    {
        public TransColumnPropertiesData colData;
        public AutoSr_MobileNo(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AutoTransCols.PartyMobile.ToString(),
                DataType = FDataTypes.Text.ToString(),
                Position = position,
                Address = address,
                Caption = "Mobile No",
                Width = 200,
                IsReadOnly = true
            };
        }
    }

    public struct AutoSr_Email
    {
        public TransColumnPropertiesData colData;
        public AutoSr_Email(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AutoTransCols.Email.ToString(),
                DataType = FDataTypes.Text.ToString(),
                Position = position,
                Address = address,
                Caption = "Email",
                Width = 200,
                IsReadOnly = true
            };
        }
    }

    /// <summary>
    /// The Del columns have their own AutoTransCols members, separate from the plain address and
    /// contact columns. Most of their captions carry no Del prefix, so ColumnName is what tells,
    /// for example, DelAdd2 from Add2 when both show Address 2. Del Email and Del Address3 are the
    /// only Del captions with the prefix.
    /// </summary>
    public struct AutoSr_DelAdd1
    {
        public TransColumnPropertiesData colData;
        public AutoSr_DelAdd1(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AutoTransCols.DelAddress1.ToString(),
                DataType = FDataTypes.Text.ToString(),
                Position = position,
                Address = address,
                Caption = "Address1",
                Width = 200,
                IsReadOnly = true
            };
        }
    }

    public struct AutoSr_DelAdd2
    {
        public TransColumnPropertiesData colData;
        public AutoSr_DelAdd2(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AutoTransCols.DelAddress2.ToString(),
                DataType = FDataTypes.Text.ToString(),
                Position = position,
                Address = address,
                Caption = "Address 2",
                Width = 200,
                IsReadOnly = true
            };
        }
    }

    /// <summary>
    /// The stored column name is the DelOfficeNo member's name. The caption Mobile No is the same
    /// one AutoSr_MobileNo uses, so only ColumnName tells the two apart.
    /// </summary>
    public struct AutoSr_DelMobileNo
    {
        public TransColumnPropertiesData colData;
        public AutoSr_DelMobileNo(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AutoTransCols.DelOfficeNo.ToString(),
                DataType = FDataTypes.Text.ToString(),
                Position = position,
                Address = address,
                Caption = "Mobile No",
                Width = 200,
                IsReadOnly = true
            };
        }
    }

    public struct AutoSr_DelEmail
    {
        public TransColumnPropertiesData colData;
        public AutoSr_DelEmail(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AutoTransCols.DelEmail.ToString(),
                DataType = FDataTypes.Text.ToString(),
                Position = position,
                Address = address,
                Caption = "Del Email",
                Width = 200,
                IsReadOnly = true
            };
        }
    }

    public struct AutoSr_DelAltMobileNo
    {
        public TransColumnPropertiesData colData;
        public AutoSr_DelAltMobileNo(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AutoTransCols.DelAltMobileNo.ToString(),
                DataType = FDataTypes.Text.ToString(),
                Position = position,
                Address = address,
                Caption = "Alt Mobile No",
                Width = 200,
                IsReadOnly = true
            };
        }
    }

    public struct AutoSr_City
    {
        public TransColumnPropertiesData colData;
        public AutoSr_City(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AutoTransCols.City.ToString(),
                DataType = FDataTypes.Text.ToString(),
                Position = position,
                Address = address,
                Caption = "City",
                Width = 200,
                IsReadOnly = true
            };
        }
    }

    /// <summary>
    /// Its caption City is identical to AutoSr_City's; the two differ only in ColumnName, DelCity
    /// against City.
    /// </summary>
    public struct AutoSr_DelCity
    {
        public TransColumnPropertiesData colData;
        public AutoSr_DelCity(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AutoTransCols.DelCity.ToString(),
                DataType = FDataTypes.Text.ToString(),
                Position = position,
                Address = address,
                Caption = "City",
                Width = 200,
                IsReadOnly = true
            };
        }
    }

    /// <summary>
    /// Address3 comes after the city columns here, but each column's position comes only from the
    /// position argument, so the order of structs in this file has no effect on where a column
    /// appears.
    /// </summary>
    public struct AutoSr_Address3
    {
        public TransColumnPropertiesData colData;
        public AutoSr_Address3(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AutoTransCols.Address3.ToString(),
                DataType = FDataTypes.Text.ToString(),
                Position = position,
                Address = address,
                Caption = "Address 3",
                Width = 200,
                IsReadOnly = true
            };
        }
    }

    public struct AutoSr_DelAdd3
    {
        public TransColumnPropertiesData colData;
        public AutoSr_DelAdd3(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AutoTransCols.DelAddress3.ToString(),
                DataType = FDataTypes.Text.ToString(),
                Position = position,
                Address = address,
                Caption = "Del Address3",
                Width = 200,
                IsReadOnly = true
            };
        }
    }

    /// <summary>
    /// The appointment type master, a ComboBox filled from MstTypeGroup; a read-only one shows
    /// the type's name.
    /// </summary>
    public struct AutoSr_AppointmentTypeId
    {
        /// <summary>
        /// The one column in this group with a master type: MstTypeGroup carries only an Id, cast
        /// to long from MstTypeId.Auto_AppointmentTypes.
        /// </summary>
        public TransColumnPropertiesData colData;
        /// <summary>
        /// isReadOnly only sets IsReadOnly, and DataType stays ComboBox either way.
        /// AutoSr_FuelStatusId and AutoSr_JobcardServiceTypeId instead switch to TextLabel when
        /// read-only. The column is bound to FI_Trans_Auto_ServiceAppointmentHeader under the same
        /// field name as its ColumnName.
        /// </summary>
        public AutoSr_AppointmentTypeId(int position, string address, bool isReadOnly)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AutoTransCols.AppointmentTypeId.ToString(),
                DataType = FDataTypes.ComboBox.ToString(),
                Position = position,
                Address = address,
                Caption = "Appointment Type",
                Width = 200,
                IsReadOnly = isReadOnly,
                MstTypeGroup = new MstType() { Id = (long)MstTypeId.Auto_AppointmentTypes },
                TableName = AutoTables.FI_Trans_Auto_ServiceAppointmentHeader.ToString(),
                TableColumnName = AutoTransCols.AppointmentTypeId.ToString()
            };
        }
    }

    /// <summary>
    /// The column is bound to the appointment header table. IsReadOnly is not set here, so it keeps
    /// the TransColumnPropertiesData default, and no argument can change it.
    /// </summary>
    public struct AutoSr_AppointmentDate
    {
        public TransColumnPropertiesData colData;
        public AutoSr_AppointmentDate(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AutoTransCols.AppointmentDate.ToString(),
                DataType = FDataTypes.Date.ToString(),
                Position = position,
                Address = address,
                Caption = "Appointment Date",
                Width = 200,
                TableName = AutoTables.FI_Trans_Auto_ServiceAppointmentHeader.ToString(),
                TableColumnName = AutoTransCols.AppointmentDate.ToString()
            };
        }
    }

    /// <summary>
    /// Unlike AutoSr_AppointmentDate, this column is hidden and read-only and sets no TableName or
    /// TableColumnName.
    /// </summary>
    public struct AutoSr_SACAppointmentDate
    {
        public TransColumnPropertiesData colData;
        public AutoSr_SACAppointmentDate(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AutoTransCols.SACAppointmentDate.ToString(),
                DataType = FDataTypes.Date.ToString(),
                Position = position,
                Address = address,
                IsHidden = true,
                IsReadOnly = true,
                Caption = "SA Appointment Date",
                Width = 200
            };
        }
    }

    /// <summary>
    /// The time is held as Text, not Date, and, as with the date column, IsReadOnly is left unset
    /// while the column is bound to the appointment header table.
    /// </summary>
    public struct AutoSr_AppointmentTime
    {
        public TransColumnPropertiesData colData;
        public AutoSr_AppointmentTime(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AutoTransCols.AppointmentTime.ToString(),
                DataType = FDataTypes.Text.ToString(),
                Position = position,
                Address = address,
                Caption = "Appointment Time",
                TableName = AutoTables.FI_Trans_Auto_ServiceAppointmentHeader.ToString(),
                TableColumnName = AutoTransCols.AppointmentTime.ToString(),
                Width = 200
            };
        }
    }
    /// <summary>
    /// This is the hidden, read-only, unbound counterpart of AutoSr_AppointmentTime, in the same
    /// way that the SAC date pairs with the appointment date.
    /// </summary>
    public struct AutoSr_SACAppointmentTime
    {
        public TransColumnPropertiesData colData;
        public AutoSr_SACAppointmentTime(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AutoTransCols.SACAppointmentTime.ToString(),
                DataType = FDataTypes.Text.ToString(),
                Position = position,
                Address = address,
                IsHidden = true,
                IsReadOnly = true,
                Caption = " SAC Appointment Time",
                Width = 200
            };
        }
    }

    /// <summary>
    /// The service type master, a ComboBox as the appointment type; a read-only one shows the
    /// type's name. Uses MstTypeId.ServiceTypes. The job card service type further down uses
    /// MstTypeGroups.ServiceTypes instead; the two enums are not interchangeable.
    /// </summary>
    public struct AutoSr_ServiceTypeId
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// As with the appointment type, isReadOnly is copied into IsReadOnly only, and DataType
        /// stays ComboBox whatever its value.
        /// </summary>
        public AutoSr_ServiceTypeId(int position, string address, bool isReadOnly)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AutoTransCols.ServiceTypeId.ToString(),
                DataType = FDataTypes.ComboBox.ToString(),
                Position = position,
                Address = address,
                Caption = "Service Type",
                MstTypeGroup = new MstType() { Id = (long)MstTypeId.ServiceTypes },
                TableName = AutoTables.FI_Trans_Auto_ServiceAppointmentHeader.ToString(),
                TableColumnName = AutoTransCols.ServiceTypeId.ToString(),
                Width = 200,
                IsReadOnly = isReadOnly
            };
        }
    }

    /// <summary>
    /// This has the same ColumnName, CouponNo, as AutoSr_JobcardCouponNo. This one is bound to the
    /// appointment header's CouponNo field, and the job card one to JobcardCouponNo in the job card
    /// table.
    /// </summary>
    public struct AutoSr_CouponNo
    {
        public TransColumnPropertiesData colData;
        public AutoSr_CouponNo(int position, string address, bool isReadOnly)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AutoTransCols.CouponNo.ToString(),
                DataType = FDataTypes.Text.ToString(),
                Position = position,
                Address = address,
                Caption = "Coupon No",
                Width = 200,
                IsReadOnly = isReadOnly,
                TableName = AutoTables.FI_Trans_Auto_ServiceAppointmentHeader.ToString(),
                TableColumnName = AutoTransCols.CouponNo.ToString()
            };
        }
    }
    /// <summary>
    /// The only column in this file that sets LabelWidth: the label gets 200 while Width is 180. It
    /// is hidden and read-only.
    /// </summary>
    public struct AutoSr_PendingAppointment
    {
        public TransColumnPropertiesData colData;
        public AutoSr_PendingAppointment(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AutoTransCols.TodayPendingApp.ToString(),
                DataType = FDataTypes.Text.ToString(),
                Position = position,
                Address = address,
                Caption = "Today Pending Appointments",
                LabelWidth = 200,
                IsReadOnly = true,
                IsHidden = true,
                Width = 180
            };
        }
    }
    /// <summary>
    /// A hidden, read-only Text column that, alone among the columns here, attaches a
    /// CommonMstData, whose Name is the string "1".
    /// </summary>
    public struct AutoSr_PendingAppValue
    {
        public TransColumnPropertiesData colData;
        public AutoSr_PendingAppValue(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AutoTransCols.PendingAppointmentValue.ToString(),
                DataType = FDataTypes.Text.ToString(),
                Position = position,
                Address = address,
                Caption = "Pending Value",
                Width = 200,
                IsReadOnly = true,
                IsHidden = true,
                CommonMst = new CommonMstData() { Name = "1" }
            };
        }
    }
    /// <summary>
    /// Takes its name from FCols, not AutoTransCols, and is the only Numeric column in this file;
    /// it is hidden and read-only.
    /// </summary>
    public struct AutoSr_PendingId
    {
        public TransColumnPropertiesData colData;
        public AutoSr_PendingId(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.PendingId.ToString(),
                DataType = FDataTypes.Numeric.ToString(),
                Position = position,
                Address = address,
                Caption = "Pending Id",
                Width = 200,
                IsReadOnly = true,
                IsHidden = true
            };
        }
    }

    /// <summary>
    /// UseOnlyInEdit limits this button to edit mode, unlike the Both setting on Advance and the
    /// bill discount account.
    /// </summary>
    public struct Auto_VehicleCreation
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// A Button column with no Width, IsReadOnly or table binding set, so those keep whatever
        /// TransColumnPropertiesData gives them by default.
        /// </summary>
        public Auto_VehicleCreation(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AutoTransCols.VehicleCreation.ToString(),
                DataType = FDataTypes.Button.ToString(),
                Position = position,
                Address = address,
                Caption = "Vehicle Creation",
                EditCatogery=EditCatogery.UseOnlyInEdit.ToString()
            };
        }
    }


    public struct Auto_AppointmentCancel
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// The caller supplies the caption and both flags, so one struct can give a shown, hidden
        /// or locked Check column depending on the screen. ColumnName is AppointmentCancel, but the
        /// bound field is AppointmentClose in FI_Trans_Auto_ServiceAppoinmentClose, so the column's
        /// name and its table field differ.
        /// </summary>
        public Auto_AppointmentCancel(int position, string address,bool isReadOnly,bool isHidden,string caption)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AutoTransCols.AppointmentCancel.ToString(),
                DataType = FDataTypes.Check.ToString(),
                Position = position,
                Address = address,
                IsReadOnly = isReadOnly,
                IsHidden = isHidden,
                TableName = AutoTables.FI_Trans_Auto_ServiceAppoinmentClose.ToString(),
                TableColumnName=AutoTransCols.AppointmentClose.ToString(),
                Caption =caption,
                Width=180
            };
        }
    }
    #endregion

    #region Load From Journal Card


    public struct AutoSr_FuelStatusId
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Job card columns from here to AutoSr_DeliveryTime are bound to
        /// FI_Trans_Auto_JobcardNoDetails and take isReadOnly from the caller.
        /// AutoSr_TodayTransCount and AutoSr_VehicleSubName are the exceptions.
        /// </summary>
        public AutoSr_FuelStatusId(int position, string address, bool isReadOnly)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AutoTransCols.FuelStatusId.ToString(),
                Position = position,
                Address = address,
                Caption = "Fuel Status",
                Width = 200,
                IsReadOnly = isReadOnly,
                MstTypeGroup = new MstType() { Id = (long)MstTypeId.FuelTypes },
                TableName = AutoTables.FI_Trans_Auto_JobcardNoDetails.ToString(),
                TableColumnName=AutoTransCols.FuelStatusId.ToString()
            };
            // DataType is left out of the initializer and chosen here. With isReadOnly true the
            // column becomes a TextLabel, and with false a ComboBox. MstTypeGroup, set from
            // MstTypeId.FuelTypes, is kept in both cases.
            if (isReadOnly)
            {
                colData.DataType = FDataTypes.TextLabel.ToString();
            }
            else
            {
                colData.DataType = FDataTypes.ComboBox.ToString();
            }
        }
    }

    public struct AutoSr_CurrentKms
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// An Integer column; isReadOnly goes straight into IsReadOnly, and the data type does not
        /// change with it, unlike the fuel status column.
        /// </summary>
        public AutoSr_CurrentKms(int position, string address, bool isReadOnly)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AutoTransCols.CurrentKms.ToString(),
                DataType = FDataTypes.Integer.ToString(),
                Position = position,
                Address = address,
                Caption = "Current Kms",
                Width = 200,
                IsReadOnly = isReadOnly,
                TableName = AutoTables.FI_Trans_Auto_JobcardNoDetails.ToString(),
                TableColumnName=AutoTransCols.CurrentKms.ToString()
            };
        }
    }

    public struct AutoSr_NextServKms
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Same shape as AutoSr_CurrentKms, bound to the NextServiceKms field of the job card
        /// table.
        /// </summary>
        public AutoSr_NextServKms(int position, string address, bool isReadOnly)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AutoTransCols.NextServiceKms.ToString(),
                DataType = FDataTypes.Integer.ToString(),
                Position = position,
                Address = address,
                Caption = "Next Service Kms",
                Width = 200,
                IsReadOnly = isReadOnly,
                TableName = AutoTables.FI_Trans_Auto_JobcardNoDetails.ToString(),
                TableColumnName=AutoTransCols.NextServiceKms.ToString()
            };
        }
    }

    /// <summary>
    /// A hidden Integer column with no table binding. Every other hidden column in this file sets
    /// IsReadOnly to true, but this one leaves it unset.
    /// </summary>
    public struct AutoSr_TodayTransCount
    {
        public TransColumnPropertiesData colData;
        public AutoSr_TodayTransCount(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AutoTransCols.TodayTransCount.ToString(),
                DataType = FDataTypes.Integer.ToString(),
                Position = position,
                Address = address,
                Caption = "Today Trans Count",
                Width = 200,
                IsHidden = true
            };
        }
    }
    public struct AutoSr_Advance
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// The only Decimal column in this file, and the only one that sets FontSize and
        /// FontWeight, to 14 and Bold.
        /// </summary>
        public AutoSr_Advance(int position, string address, bool isReadOnly)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AutoTransCols.Advance.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                Position = position,
                Address = address,
                Caption = "Advance",
                Width = 200,
                FontSize = 14,
                FontWeight = "Bold",
                IsReadOnly = isReadOnly,
                TableName = AutoTables.FI_Trans_Auto_JobcardNoDetails.ToString(),
                TableColumnName=AutoTransCols.Advance.ToString(),
                EditCatogery=EditCatogery.Both.ToString()
            };
        }
    }

    public struct AutoSr_JobcardServiceTypeId
    {
        public TransColumnPropertiesData colData;
        public AutoSr_JobcardServiceTypeId(int position, string address, bool isReadOnly)
        {
            // MstTypeGroup takes its Id from MstTypeGroups.ServiceTypes, cast to long. ColumnName
            // and DataType are left out here and set below.
            colData = new TransColumnPropertiesData()
            {
                Position = position,
                Address = address,
                Caption = "Service Type",
                Width = 200,
                IsReadOnly = isReadOnly,
                MstTypeGroup = new MstType() { Id = (long)MstTypeGroups.ServiceTypes },
                TableName = AutoTables.FI_Trans_Auto_JobcardNoDetails.ToString(),
                TableColumnName=AutoTransCols.JobcardServiceTypeId.ToString()
            };
            // Both DataType and ColumnName depend on isReadOnly. With true, the column is a
            // TextLabel named JobcardServiceTypeId. With false, it is a ComboBox named
            // ServiceTypeId, the same name AutoSr_ServiceTypeId uses. TableColumnName stays
            // JobcardServiceTypeId either way.
            if (isReadOnly)
            {
                colData.DataType = FDataTypes.TextLabel.ToString();
                colData.ColumnName = AutoTransCols.JobcardServiceTypeId.ToString();
            }
            else
            {
                colData.DataType = FDataTypes.ComboBox.ToString();
                colData.ColumnName = AutoTransCols.ServiceTypeId.ToString();
            }
        }
    }

    public struct AutoSr_JobcardCouponNo
    {
        public TransColumnPropertiesData colData;
        public AutoSr_JobcardCouponNo(int position, string address, bool isReadOnly)
        {
            // ColumnName is CouponNo, while TableColumnName is JobcardCouponNo, so the name the
            // column carries differs from the job card field it is bound to.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AutoTransCols.CouponNo.ToString(),
                DataType = FDataTypes.Text.ToString(),
                Position = position,
                Address = address,
                Caption = "Coupon No",
                Width = 200,
                IsReadOnly = isReadOnly,
                TableName = AutoTables.FI_Trans_Auto_JobcardNoDetails.ToString(),
                TableColumnName=AutoTransCols.JobcardCouponNo.ToString()
            };
        }
    }

    public struct AutoSr_DeliveryDate
    {
        public TransColumnPropertiesData colData;
        public AutoSr_DeliveryDate(int position, string address, bool isReadOnly)
        {
            // Delivery date and time are split as the appointment date and time are, a Date column
            // here and a Text column next. Both are bound to the job card table and locked by
            // isReadOnly.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AutoTransCols.DeliveryDate.ToString(),
                DataType = FDataTypes.Date.ToString(),
                Position = position,
                Address = address,
                Caption = "Delivery Date",
                Width = 200,
                IsReadOnly = isReadOnly,
                TableName = AutoTables.FI_Trans_Auto_JobcardNoDetails.ToString(),
                TableColumnName=AutoTransCols.DeliveryDate.ToString()
            };
        }
    }

    public struct AutoSr_DeliveryTime
    {
        public TransColumnPropertiesData colData;
        public AutoSr_DeliveryTime(int position, string address, bool isReadOnly)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AutoTransCols.DeliveryTime.ToString(),
                DataType = FDataTypes.Text.ToString(),
                Position = position,
                Address = address,
                Caption = "Delivery Time",
                IsReadOnly = isReadOnly,
                TableName = AutoTables.FI_Trans_Auto_JobcardNoDetails.ToString(),
                TableColumnName=AutoTransCols.DeliveryTime.ToString(),
                Width=200
            };
        }
    }

    /// <summary>
    /// The only column here that sets TableColumnName with no TableName. It is also hidden and
    /// read-only.
    /// </summary>
    public struct AutoSr_VehicleSubName
    {
        public TransColumnPropertiesData colData;
        public AutoSr_VehicleSubName(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AutoTransCols.SubName.ToString(),
                DataType = FDataTypes.Text.ToString(),
                TableColumnName = AutoTransCols.SubName.ToString(),
                Caption = "Sub Name",
                Position = position,
                Address = address,
                IsHidden = true,
                IsReadOnly = true,
                Width = 200
            };
        }
    }
    #endregion


}
