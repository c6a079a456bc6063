/*
 * Declares one small struct per column of a master-data form or grid; each struct builds a single
 * FMstColumnPropertiesData descriptor in its constructor and exposes it through its public colData
 * field. The caller chooses only position and address. Everything else is fixed inside the struct:
 * column name, data type, caption, source table and column, lookup group, width and hidden flag.
 * Names are produced with enum ToString, so the stored strings are the enum member names
 * themselves. No struct shares state with another, and every constructor call creates a fresh
 * descriptor with a new expression.
 */
using CalroVio.Enums;
using ZenviRex.MastersData;
using CalveRel.Constants;
using System;

namespace PelbeRio.Masters
{
    #region Masters cols Declarations   

    //  Category Id  
    public struct AutoMst_CategoryId
    {
        /// <summary>
        /// Holds the descriptor the constructor builds; it is the struct's only field, so callers
        /// read all column settings from here after construction.
        /// </summary>
        public FMstColumnPropertiesData colData;
        /// <summary>
        /// Stores position and address exactly as given, with no range or null check, so a negative
        /// position or null address reaches the descriptor unchanged. Creating the struct with
        /// default or a parameterless new skips this constructor and leaves colData at its default
        /// value.
        /// </summary>
        public AutoMst_CategoryId(int position, string address)
        {
            // A MstType data type is paired with MstTypeGroup. Its Id is the numeric value of
            // MstTypeId.AutoModel, obtained by Convert.ToInt64 on the enum member, which selects
            // the master-type group the column looks up. Both ColumnName and TableColumnName are
            // CategoryId, stored in MstAttributes.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = AutoMstCols.CategoryId.ToString(),
                DataType = FDataTypes.MstType.ToString(),
                Caption = "Category",
                TableName = AutoMstTables.MstAttributes.ToString(),
                TableColumnName = AutoMstCols.CategoryId.ToString(),
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeId.AutoModel) },
                Position = position,
                Address = address,
                Width = 200,
            };
        }
    }

    
    //  Commission 
    public struct AutoMst_Commission
    {
        /// <summary>
        /// Descriptor for the commission percentage column, read by callers after construction.
        /// </summary>
        public FMstColumnPropertiesData colData;
        public AutoMst_Commission(int position, string address)
        {
            // Commission is the only column in this set that does not assign Width, so its width
            // is whatever FMstColumnPropertiesData starts with. It uses the Percentage type, reads
            // CommissionPercentage from MstExecutivesCommissions, and sets no MstTypeGroup because
            // it is not a lookup.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = AutoMstCols.CommissionPercentage.ToString(),
                DataType = FDataTypes.Percentage.ToString(),
                Caption = "Commission",
                TableName = AutoMstTables.MstExecutivesCommissions.ToString(),
                TableColumnName = AutoMstCols.CommissionPercentage.ToString(),
                Position = position,
                Address = address
            };
        }
    }


    //  Vehicle Type 
    public struct AutoMst_VehicleTypeId
    {
        public FMstColumnPropertiesData colData;
        /// <summary>
        /// Same pass-through of position and address as every other column struct here.
        /// </summary>
        public AutoMst_VehicleTypeId(int position, string address)
        {
            // Lookup column whose group Id is the numeric value of MstTypeId.VehicleType. It
            // shares the MstVehicleInfo table with Make, Model and Color, which follow the same
            // pattern with a different group.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = AutoMstCols.VehicleTypeId.ToString(),
                DataType = FDataTypes.MstType.ToString(),
                Caption = "Vehicle Type",
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeId.VehicleType) },
                TableName = AutoMstTables.MstVehicleInfo.ToString(),
                TableColumnName = AutoMstCols.VehicleTypeId.ToString(),
                Position = position,
                Address = address,
                Width = 200,
            };
        }
    }

    //  Vehicle Make 
    public struct AutoMst_VehicleMakeId
    {
        public FMstColumnPropertiesData colData;
        /// <summary>
        /// Position and address go straight into the descriptor unchanged.
        /// </summary>
        public AutoMst_VehicleMakeId(int position, string address)
        {
            // The ColumnName is ManufacturerId even though the caption reads Make, so code that
            // finds this column by name must use ManufacturerId. The lookup group is the numeric
            // value of MstTypeId.VehicleManufacturer.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = AutoMstCols.ManufacturerId.ToString(),
                DataType = FDataTypes.MstType.ToString(),
                Caption = "Make",
                MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeId.VehicleManufacturer) },
                TableName = AutoMstTables.MstVehicleInfo.ToString(),
                TableColumnName = AutoMstCols.ManufacturerId.ToString(),
                Position = position,
                Address = address,
                Width = 200,
            };
        }
    }


    //  Vehicle Model 
    public struct AutoMst_VehicleModelId
    {
        public FMstColumnPropertiesData colData;
        /// <summary>
        /// Builds the model lookup descriptor from the given position and address.
        /// </summary>
        public AutoMst_VehicleModelId(int position, string address)
        {
            // Lookup over the MstTypeId.VehicleModel group, stored as ModelId in MstVehicleInfo
            // and visible at width 200.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = AutoMstCols.ModelId.ToString(),
                DataType = FDataTypes.MstType.ToString(),
                Caption = "Model",
                MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeId.VehicleModel) },
                TableName = AutoMstTables.MstVehicleInfo.ToString(),
                TableColumnName = AutoMstCols.ModelId.ToString(),
                Position = position,
                Address = address,
                Width = 200
            };
        }
    }


    //  Vehicle Eng No 
    public struct AutoMst_VehicleEngNo
    {
        public FMstColumnPropertiesData colData;
        /// <summary>
        /// Builds the engine-number descriptor from the given position and address.
        /// </summary>
        public AutoMst_VehicleEngNo(int position, string address)
        {
            // ColumnName and TableColumnName come from different enum members, VehicleEngNo and
            // EngNo. The descriptor's name and the table column therefore differ, and renaming
            // either member changes only one side of the mapping.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = AutoMstCols.VehicleEngNo.ToString(),
                DataType = FDataTypes.TextBox.ToString(),
                Caption = "Eng No",
                TableName = AutoMstTables.MstVehicleInfo.ToString(),
                TableColumnName = AutoMstCols.EngNo.ToString(),
                Position = position,
                Address = address,
                Width = 200
            };
        }
    }


    //  Vehicle Chassis No 
    public struct AutoMst_VehicleChassisNo
    {
        public FMstColumnPropertiesData colData;
        /// <summary>
        /// Builds the chassis-number descriptor from the given position and address.
        /// </summary>
        public AutoMst_VehicleChassisNo(int position, string address)
        {
            // Plain text column that stays visible because IsHidden is not set. It uses ChassisNo
            // for both names in MstVehicleInfo.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = AutoMstCols.ChassisNo.ToString(),
                DataType = FDataTypes.TextBox.ToString(),
                Caption = "Chassis No",
                TableName = AutoMstTables.MstVehicleInfo.ToString(),
                TableColumnName = AutoMstCols.ChassisNo.ToString(),
                Position = position,
                Address = address,
                Width = 200
            };
        }
    }

    //  Vehicle SubName 
    public struct AutoMst_VehicleSubName
    {
        public FMstColumnPropertiesData colData;
        public AutoMst_VehicleSubName(int position, string address)
        {
            // IsHidden is true, so the column is fully described and mapped to
            // MstVehicleInfo.SubName but flagged as hidden. Most of the vehicle columns that
            // follow are hidden too.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = AutoMstCols.SubName.ToString(),
                DataType = FDataTypes.TextBox.ToString(),               
                TableName = AutoMstTables.MstVehicleInfo.ToString(),
                TableColumnName = AutoMstCols.SubName.ToString(),
                Caption = "Sub Name",
                Position = position,
                Address = address,
                IsHidden = true,
                Width = 200
            };
        }
    }

    ////  Vehicle Yrof Manufacture 
    public struct AutoMst_VehicleYrofManufacture
    {
        public FMstColumnPropertiesData colData;
        /// <summary>
        /// Builds the year-of-manufacture descriptor from the given position and address.
        /// </summary>
        public AutoMst_VehicleYrofManufacture(int position, string address)
        {
            // The descriptor name is YrofManufacture while the table column is YearOfManufacture.
            // The TextBox type means the year is handled as text, not as Int or Date.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = AutoMstCols.YrofManufacture.ToString(),
                DataType = FDataTypes.TextBox.ToString(),
                Caption = "Year of Manufacture",
                TableName = AutoMstTables.MstVehicleInfo.ToString(),
                TableColumnName = AutoMstCols.YearOfManufacture.ToString(),
                Position = position,
                Address = address,
                IsHidden = true,
                Width = 200
            };
        }
    }

    ////  Vehicle DateofReg 
    public struct AutoMst_VehicleDateofReg
    {
        public FMstColumnPropertiesData colData;
        public AutoMst_VehicleDateofReg(int position, string address)
        {
            // A hidden Date column whose descriptor name and table column are both
            // DateOfRegistration in MstVehicleInfo.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = AutoMstCols.DateOfRegistration.ToString(),
                DataType = FDataTypes.Date.ToString(),
                Caption = "Date of Registration",
                TableName = AutoMstTables.MstVehicleInfo.ToString(),
                TableColumnName = AutoMstCols.DateOfRegistration.ToString(),
                Position = position,
                Address = address,
                IsHidden = true,
                Width = 200
            };
        }
    }

    ////  Vehicle LocofRTA 
    public struct AutoMst_VehicleLocofRTA
    {
        public FMstColumnPropertiesData colData;
        public AutoMst_VehicleLocofRTA(int position, string address)
        {
            // A hidden text column for LocationOfRTA, using the same name on both sides of the
            // MstVehicleInfo mapping.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = AutoMstCols.LocationOfRTA.ToString(),
                DataType = FDataTypes.TextBox.ToString(),
                Caption = "Location of RTA",
                TableName = AutoMstTables.MstVehicleInfo.ToString(),
                TableColumnName = AutoMstCols.LocationOfRTA.ToString(),
                Position = position,
                Address = address,
                IsHidden = true,
                Width = 200
            };
        }
    }

    ////  Vehicle Key 
    public struct AutoMst_VehicleKey
    {
        public FMstColumnPropertiesData colData;
        public AutoMst_VehicleKey(int position, string address)
        {
            // A hidden text column mapped to MstVehicleInfo.VehicleKey.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = AutoMstCols.VehicleKey.ToString(),
                DataType = FDataTypes.TextBox.ToString(),
                Caption = "Key",
                TableName = AutoMstTables.MstVehicleInfo.ToString(),
                TableColumnName = AutoMstCols.VehicleKey.ToString(),
                Position = position,
                Address = address,
                IsHidden = true,
                Width = 200
            };
        }
    }

    ////  Battery No 
    public struct AutoMst_VehicleBatteryNo
    {
        public FMstColumnPropertiesData colData;
        /// <summary>
        /// Builds the battery-number descriptor from the given position and address.
        /// </summary>
        public AutoMst_VehicleBatteryNo(int position, string address)
        {
            // This column and the next five all read from FI_Trans_ASM_ChassisNoProperties instead
            // of MstVehicleInfo, and all six are hidden: BatteryNo, BatteryNo2, BatteryMake,
            // WheelType, ChargerNo, ControllerNo and MfgDate together form that table's group.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = AutoMstCols.BatteryNo.ToString(),
                DataType = FDataTypes.TextBox.ToString(),
                Caption = "Battery No",
                TableName = AutoMstTables.FI_Trans_ASM_ChassisNoProperties.ToString(),
                TableColumnName = AutoMstCols.BatteryNo.ToString(),
                Position = position,
                Address = address,
                IsHidden = true,
                Width = 200
            };
        }
    }

    ////  Battery No2 
    public struct AutoMst_VehicleBatteryNo2
    {
        public FMstColumnPropertiesData colData;
        public AutoMst_VehicleBatteryNo2(int position, string address)
        {
            // Second battery number, kept in its own BatteryNo2 column of
            // FI_Trans_ASM_ChassisNoProperties with the same hidden text settings as the first.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = AutoMstCols.BatteryNo2.ToString(),
                DataType = FDataTypes.TextBox.ToString(),
                Caption = "Battery No2",
                TableName = AutoMstTables.FI_Trans_ASM_ChassisNoProperties.ToString(),
                TableColumnName = AutoMstCols.BatteryNo2.ToString(),
                Position = position,
                Address = address,
                IsHidden = true,
                Width = 200
            };
        }
    }

    ////  Battery Make 
    public struct AutoMst_VehicleBatteryMake
    {
        public FMstColumnPropertiesData colData;
        public AutoMst_VehicleBatteryMake(int position, string address)
        {
            // A hidden text column for BatteryMake in FI_Trans_ASM_ChassisNoProperties; it is free
            // text, not a lookup.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = AutoMstCols.BatteryMake.ToString(),
                DataType = FDataTypes.TextBox.ToString(),
                Caption = "Battery Make",
                TableName = AutoMstTables.FI_Trans_ASM_ChassisNoProperties.ToString(),
                TableColumnName = AutoMstCols.BatteryMake.ToString(),
                Position = position,
                Address = address,
                IsHidden = true,
                Width = 200
            };
        }
    }

    ////  Wheel Type
    public struct AutoMst_VehicleWheelType
    {
        public FMstColumnPropertiesData colData;
        public AutoMst_VehicleWheelType(int position, string address)
        {
            // WheelType is a hidden TextBox here, not a MstType lookup, so no group Id is
            // attached.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = AutoMstCols.WheelType.ToString(),
                DataType = FDataTypes.TextBox.ToString(),
                Caption = "Wheel Type",
                TableName = AutoMstTables.FI_Trans_ASM_ChassisNoProperties.ToString(),
                TableColumnName = AutoMstCols.WheelType.ToString(),
                Position = position,
                Address = address,
                IsHidden = true,
                Width = 200
            };
        }
    }
    ////  Charger No
    public struct AutoMst_VehicleChargerNo
    {
        public FMstColumnPropertiesData colData;
        public AutoMst_VehicleChargerNo(int position, string address)
        {
            // A hidden text column mapped to ChargerNo in FI_Trans_ASM_ChassisNoProperties.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = AutoMstCols.ChargerNo.ToString(),
                DataType = FDataTypes.TextBox.ToString(),
                Caption = "Charger No",
                TableName = AutoMstTables.FI_Trans_ASM_ChassisNoProperties.ToString(),
                TableColumnName = AutoMstCols.ChargerNo.ToString(),
                Position = position,
                Address = address,
                IsHidden = true,
                Width = 200
            };
        }
    }

    ////  Controller No
    public struct AutoMst_VehicleControllerNo
    {
        public FMstColumnPropertiesData colData;
        public AutoMst_VehicleControllerNo(int position, string address)
        {
            // A hidden text column mapped to ControllerNo in FI_Trans_ASM_ChassisNoProperties.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = AutoMstCols.ControllerNo.ToString(),
                DataType = FDataTypes.TextBox.ToString(),
                Caption = "Controller No",
                TableName = AutoMstTables.FI_Trans_ASM_ChassisNoProperties.ToString(),
                TableColumnName = AutoMstCols.ControllerNo.ToString(),
                Position = position,
                Address = address,
                IsHidden = true,
                Width = 200
            };
        }
    }
    //  Vehicle MfgDate 
    public struct AutoMst_VehicleMfgDate
    {
        public FMstColumnPropertiesData colData;
        public AutoMst_VehicleMfgDate(int position, string address)
        {
            // The only Date column stored in FI_Trans_ASM_ChassisNoProperties. Its descriptor name
            // and table column are both MFGDate.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = AutoMstCols.MFGDate.ToString(),
                DataType = FDataTypes.Date.ToString(),
                Caption = "Mfg Date",
                TableName = AutoMstTables.FI_Trans_ASM_ChassisNoProperties.ToString(),
                TableColumnName = AutoMstCols.MFGDate.ToString(),
                Position = position,
                Address = address,
                IsHidden = true,
                Width = 200
            };
        }
    }
    //  Vehicle Color Id 
    public struct AutoMst_VehicleColorId
    {
        public FMstColumnPropertiesData colData;
        /// <summary>
        /// Builds the color lookup descriptor from the given position and address.
        /// </summary>
        public AutoMst_VehicleColorId(int position, string address)
        {
            // Of the MstType lookup columns in this file, this is the only one marked hidden. Its
            // group Id is the numeric value of MstTypeId.VehicleColor, and it maps to
            // MstVehicleInfo.ColorId.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = AutoMstCols.ColorId.ToString(),
                DataType = FDataTypes.MstType.ToString(),
                Caption = "Color",
                MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeId.VehicleColor) },
                TableName = AutoMstTables.MstVehicleInfo.ToString(),
                TableColumnName = AutoMstCols.ColorId.ToString(),
                Position = position,
                Address = address,
                IsHidden = true,
                Width = 200
            };
        }
    }
  
    //  Vehicle RTARegAt 
    public struct AutoMst_VehicleRTARegAt
    {
        public FMstColumnPropertiesData colData;
        public AutoMst_VehicleRTARegAt(int position, string address)
        {
            // Sets no TableName or TableColumnName, so the descriptor names a column without a
            // source table; where the value is read or saved depends on the code that consumes
            // colData. The same holds for PUCDueDate, RoadTaxDueDate, the wheel, tyre and
            // oil-change columns, and the two headings.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = AutoMstCols.RTARegisteredat.ToString(),
                DataType = FDataTypes.TextBox.ToString(),
                Caption = "RTA Registered at",
                Position = position,
                Address = address,
                IsHidden = true,
                Width = 200
            };
        }
    }

    //  Vehicle Hypothecation 
    public struct AutoMst_VehicleHypothecation
    {
        public FMstColumnPropertiesData colData;
        public AutoMst_VehicleHypothecation(int position, string address)
        {
            // A hidden text column mapped to MstVehicleInfo.Hypothecation.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = AutoMstCols.Hypothecation.ToString(),
                DataType = FDataTypes.TextBox.ToString(),
                Caption = "Hypothecation",
                TableName = AutoMstTables.MstVehicleInfo.ToString(),
                TableColumnName = AutoMstCols.Hypothecation.ToString(),
                Position = position,
                Address = address,
                IsHidden = true,
                Width = 200
            };
        }
    }

    //  CubicCapcity 
    public struct AutoMst_VehicleCubicCapcity
    {
        public FMstColumnPropertiesData colData;
        /// <summary>
        /// The struct name is spelled CubicCapcity, while the enum member it reads is
        /// CubicCapacity; callers must use the struct name as written.
        /// </summary>
        public AutoMst_VehicleCubicCapcity(int position, string address)
        {
            // Cubic capacity is a TextBox, so the value is text rather than a number.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = AutoMstCols.CubicCapacity.ToString(),
                DataType = FDataTypes.TextBox.ToString(),
                Caption = "Cubic Capacity",
                TableName = AutoMstTables.MstVehicleInfo.ToString(),
                TableColumnName = AutoMstCols.CubicCapacity.ToString(),
                Position = position,
                Address = address,
                IsHidden = true,
                Width = 200
            };
        }
    }
    //  Fuel Used 
    public struct AutoMst_VehicleFuelUsed
    {
        public FMstColumnPropertiesData colData;
        public AutoMst_VehicleFuelUsed(int position, string address)
        {
            // A hidden text column mapped to MstVehicleInfo.FuelUsed.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = AutoMstCols.FuelUsed.ToString(),
                DataType = FDataTypes.TextBox.ToString(),
                Caption = "Fuel Used",
                TableName = AutoMstTables.MstVehicleInfo.ToString(),
                TableColumnName = AutoMstCols.FuelUsed.ToString(),
                Position = position,
                Address = address,
                IsHidden = true,
                Width = 200
            };
        }
    }

    //  Avg KMs / Day 

    public struct AutoMst_VehicleAvgKMs
    {
        public FMstColumnPropertiesData colData;
        /// <summary>
        /// Builds the average-kilometres descriptor from the given position and address.
        /// </summary>
        public AutoMst_VehicleAvgKMs(int position, string address)
        {
            // The caption reads Avg KMS/Day, but the column name is AvgConsumptionPerDay with type
            // Int. It is the first of the visible columns stored in MstCRMInfo, as are the
            // insurance and nominee columns that follow.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = AutoMstCols.AvgConsumptionPerDay.ToString(),
                DataType = FDataTypes.Int.ToString(),
                Caption = "Avg KMS/Day",
                TableName = AutoMstTables.MstCRMInfo.ToString(),
                TableColumnName = AutoMstCols.AvgConsumptionPerDay.ToString(),
                Position = position,
                Address = address,
                Width = 200
            };
        }
    }
    //  insurance PolicyNo
    public struct AutoMst_VehicleInsPolicyNo
    {
        public FMstColumnPropertiesData colData;
        public AutoMst_VehicleInsPolicyNo(int position, string address)
        {
            // A visible text column for the policy number, stored in MstCRMInfo.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = AutoMstCols.InsurancePolicyNo.ToString(),
                DataType = FDataTypes.TextBox.ToString(),
                Caption = "Insurance PolicyNo",
                TableName = AutoMstTables.MstCRMInfo.ToString(),
                TableColumnName = AutoMstCols.InsurancePolicyNo.ToString(),
                Position = position,
                Address = address,
                Width = 200
            };
        }
    }

    //  insurance Type
    public struct AutoMst_VehicleInsType
    {
        public FMstColumnPropertiesData colData;
        public AutoMst_VehicleInsType(int position, string address)
        {
            // Insurance type is free text, not a MstType lookup, so no group Id is set.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = AutoMstCols.InsuranceType.ToString(),
                DataType = FDataTypes.TextBox.ToString(),
                Caption = "Insurance Type",
                TableName = AutoMstTables.MstCRMInfo.ToString(),
                TableColumnName = AutoMstCols.InsuranceType.ToString(),
                Position = position,
                Address = address,
                Width = 200
            };
        }
    }
    //  insurance Company
    public struct AutoMst_VehicleInsCompany
    {
        public FMstColumnPropertiesData colData;
        public AutoMst_VehicleInsCompany(int position, string address)
        {
            // Position is assigned before TableName here; each property in an object initializer
            // is set separately, so the result matches the other structs.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = AutoMstCols.InsuranceCompany.ToString(),
                DataType = FDataTypes.TextBox.ToString(),
                Caption = "Insurance Company",
                Position = position,
                TableName = AutoMstTables.MstCRMInfo.ToString(),
                TableColumnName = AutoMstCols.InsuranceCompany.ToString(),
                Address = address,
                Width = 200
            };
        }
    }

    //  insurance Value
    public struct AutoMst_VehicleInsValue
    {
        public FMstColumnPropertiesData colData;
        public AutoMst_VehicleInsValue(int position, string address)
        {
            // Insurance value uses the Percentage data type, the same type as the commission
            // column.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = AutoMstCols.InsuranceValue.ToString(),
                DataType = FDataTypes.Percentage.ToString(),
                Caption = "Insurance Value",
                TableName = AutoMstTables.MstCRMInfo.ToString(),
                TableColumnName = AutoMstCols.InsuranceValue.ToString(),
                Position = position,
                Address = address,
                Width = 200
            };
        }
    }

    //  insurance Premium
    public struct AutoMst_VehicleInsPremium
    {
        public FMstColumnPropertiesData colData;
        public AutoMst_VehicleInsPremium(int position, string address)
        {
            // Insurance premium also uses the Percentage data type and maps to
            // MstCRMInfo.InsurancePremium.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = AutoMstCols.InsurancePremium.ToString(),
                DataType = FDataTypes.Percentage.ToString(),
                Caption = "Insurance Premium",
                TableName = AutoMstTables.MstCRMInfo.ToString(),
                TableColumnName = AutoMstCols.InsurancePremium.ToString(),
                Position = position,
                Address = address,
                Width = 200
            };
        }
    }

    //  insurance DueDate
    public struct AutoMst_VehicleInsDueDate
    {
        public FMstColumnPropertiesData colData;
        public AutoMst_VehicleInsDueDate(int position, string address)
        {
            // A visible Date column in MstCRMInfo, unlike the hidden date columns above.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = AutoMstCols.InsuranceDueDate.ToString(),
                DataType = FDataTypes.Date.ToString(),
                TableName = AutoMstTables.MstCRMInfo.ToString(),
                TableColumnName = AutoMstCols.InsuranceDueDate.ToString(),
                Caption = "Insurance DueDate",
                Position = position,
                Address = address,
                Width = 200
            };
        }
    }

    //  PUCDueDate
    public struct AutoMst_VehiclePUCDueDate
    {
        public FMstColumnPropertiesData colData;
        /// <summary>
        /// Builds the PUC due-date descriptor from the given position and address.
        /// </summary>
        public AutoMst_VehiclePUCDueDate(int position, string address)
        {
            // A hidden Date column with no TableName or TableColumnName, so only the descriptor
            // name PUCDueDate identifies it.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = AutoMstCols.PUCDueDate.ToString(),
                DataType = FDataTypes.Date.ToString(),
                Caption = "PUC DueDate",
                Position = position,
                Address = address,
                IsHidden = true,
                Width = 200
            };
        }
    }

    // RoadTaxDueDate
    public struct AutoMst_RoadTaxDueDate
    {
        public FMstColumnPropertiesData colData;
        public AutoMst_RoadTaxDueDate(int position, string address)
        {
            // Same table-less hidden Date pattern as PUCDueDate, named RoadTaxDueDate.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = AutoMstCols.RoadTaxDueDate.ToString(),
                DataType = FDataTypes.Date.ToString(),
                Caption = "Road Tax DueDate",
                Position = position,
                Address = address,
                IsHidden = true,
                Width = 200
            };
        }
    }
   
    //  WheelAlignmentF
    public struct AutoMst_WheelAlignmentF
    {
        public FMstColumnPropertiesData colData;
        /// <summary>
        /// Builds the front wheel-alignment descriptor from the given position and address.
        /// </summary>
        public AutoMst_WheelAlignmentF(int position, string address)
        {
            // The front-alignment column is named WheelAlignment, without a suffix, while its rear
            // counterpart is WheelAlignmentB. Code that pairs the two must match these names as
            // they stand.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = AutoMstCols.WheelAlignment.ToString(),
                DataType = FDataTypes.TextBox.ToString(),
                Caption = "Wheel Alignment(F)",
                Position = position,
                Address = address,
                IsHidden = true,
                Width = 200
            };
        }
    }

    //  WheelAlignmentB
    public struct AutoMst_WheelAlignmentB
    {
        public FMstColumnPropertiesData colData;
        public AutoMst_WheelAlignmentB(int position, string address)
        {
            // Rear wheel alignment: a hidden, table-less text column named WheelAlignmentB.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = AutoMstCols.WheelAlignmentB.ToString(),
                DataType = FDataTypes.TextBox.ToString(),
                Caption = "Wheel Alignment(B)",
                Position = position,
                Address = address,
                IsHidden = true,
                Width = 200
            };
        }
    }


    //  WheelBalancing
    public struct AutoMst_WheelBalancing
    {
        public FMstColumnPropertiesData colData;
        public AutoMst_WheelBalancing(int position, string address)
        {
            // A hidden, table-less text column named WheelBalancing.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = AutoMstCols.WheelBalancing.ToString(),
                DataType = FDataTypes.TextBox.ToString(),
                Caption = "Wheel Balancing",
                Position = position,
                Address = address,
                IsHidden = true,
                Width = 200
            };
        }
    }
    //  TyreRotation
    public struct AutoMst_TyreRotation
    {
        public FMstColumnPropertiesData colData;
        public AutoMst_TyreRotation(int position, string address)
        {
            // The enum member used is TyreRoation, so the stored column name carries that spelling
            // while the caption reads Tyre Rotation.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = AutoMstCols.TyreRoation.ToString(),
                DataType = FDataTypes.TextBox.ToString(),
                Caption = "Tyre Rotation",
                Position = position,
                Address = address,
                IsHidden = true,
                Width = 200
            };
        }
    }
    //  EOChange
    public struct AutoMst_EOChange
    {
        public FMstColumnPropertiesData colData;
        public AutoMst_EOChange(int position, string address)
        {
            // The caption mentions kms/days, but the type is TextBox, so the interval is held as
            // free text. The enum member is EOchange, with a lower-case c.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = AutoMstCols.EOchange.ToString(),
                DataType = FDataTypes.TextBox.ToString(),
                Caption = "EO Change(kms/days)",
                Position = position,
                Address = address,
                IsHidden = true,
                Width = 200
            };
        }
    }
    
    //  TOChange
    public struct AutoMst_TOChange
    {
        public FMstColumnPropertiesData colData;
        public AutoMst_TOChange(int position, string address)
        {
            // Same hidden, table-less text pattern as the EO change column, named TOChange.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = AutoMstCols.TOChange.ToString(),
                DataType = FDataTypes.TextBox.ToString(),
                Caption = "TO Change(kms/days)",
                Position = position,
                Address = address,
                IsHidden = true,
                Width = 200
            };
        }
    }
    
    //  Insurance Info1
    public struct AutoMst_InsuranceInfo1
    {
        public FMstColumnPropertiesData colData;
        public AutoMst_InsuranceInfo1(int position, string address)
        {
            // A visible free-text column stored in MstCRMInfo.InsuranceInfo1.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = AutoMstCols.InsuranceInfo1.ToString(),
                DataType = FDataTypes.TextBox.ToString(),
                TableName = AutoMstTables.MstCRMInfo.ToString(),
                TableColumnName = AutoMstCols.InsuranceInfo1.ToString(),
                Caption = "Insurance Info1",
                Position = position,
                Address = address,
                Width = 200
            };
        }
    }
    
    //  Insurance Info2
    public struct AutoMst_InsuranceInfo2
    {
        public FMstColumnPropertiesData colData;
        public AutoMst_InsuranceInfo2(int position, string address)
        {
            // Second free-text insurance field, stored in MstCRMInfo.InsuranceInfo2.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = AutoMstCols.InsuranceInfo2.ToString(),
                DataType = FDataTypes.TextBox.ToString(),
                Caption = "Insurance Info2",
                TableName = AutoMstTables.MstCRMInfo.ToString(),
                TableColumnName = AutoMstCols.InsuranceInfo2.ToString(),
                Position = position,
                Address = address,
                Width = 200
            };
        }
    }

    //  NomineeDetails
    public struct Auto_MstNomineeDetails
    {
        public FMstColumnPropertiesData colData;
        /// <summary>
        /// This heading struct and the next use the name prefix Auto_Mst instead of AutoMst_, so
        /// code that creates them must use these exact names.
        /// </summary>
        public Auto_MstNomineeDetails(int position, string address)
        {
            // A heading, not a data field: the Label type, IsLable true and DoestRequiredLable
            // false, with bold 15-size text and width 250. It sets no table, so it carries no
            // stored value; the caption includes its trailing colon.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = AutoMstCols.NomineeDetails.ToString(),
                DataType = FDataTypes.Label.ToString(),
                Caption = "Nominee Details :",
                DoestRequiredLable = false,
                IsLable = true,
                FontSize = 15,
                FontWeight = "Bold",
                Position = position,
                Address = address,
                Width = 250
            };
        }
    }

    //  VehicleDetails
    public struct Auto_MstVehicleDetails
    {
        public FMstColumnPropertiesData colData;
        public Auto_MstVehicleDetails(int position, string address)
        {
            // The same bold heading pattern as Nominee Details, captioned Vehicle Details and also
            // width 250 with no table.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = AutoMstCols.VehicleDetails.ToString(),
                DataType = FDataTypes.Label.ToString(),
                Caption = "Vehicle Details :",
                DoestRequiredLable = false,
                IsLable = true,
                FontSize = 15,
                FontWeight = "Bold",
                Position = position,
                Address = address,
                Width = 250
            };
        }
    }

    // Nominee Name
    public struct AutoMst_NomineeName
    {
        public FMstColumnPropertiesData colData;
        public AutoMst_NomineeName(int position, string address)
        {
            // The caption is just Name; the NomineeName column identifies it as belonging to the
            // nominee block in MstCRMInfo.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = AutoMstCols.NomineeName.ToString(),
                DataType = FDataTypes.TextBox.ToString(),
                Caption = "Name",
                TableName = AutoMstTables.MstCRMInfo.ToString(),
                TableColumnName = AutoMstCols.NomineeName.ToString(),
                Position = position,
                Address = address,
                Width = 200
            };
        }
    }

    ////  Nominee Age 
    public struct AutoMst_NomineeAge
    {
        public FMstColumnPropertiesData colData;
        public AutoMst_NomineeAge(int position, string address)
        {
            // The nominee age uses the Int type, mapped to MstCRMInfo.NomineeAge.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = AutoMstCols.NomineeAge.ToString(),
                DataType = FDataTypes.Int.ToString(),
                Caption = "Age",
                TableName = AutoMstTables.MstCRMInfo.ToString(),
                TableColumnName = AutoMstCols.NomineeAge.ToString(),
                Position = position,
                Address = address,
                Width = 200
            };
        }
    }

    ////  Nominee Relation
    public struct AutoMst_NomineeRelation
    {
        public FMstColumnPropertiesData colData;
        public AutoMst_NomineeRelation(int position, string address)
        {
            // Free-text relation field in MstCRMInfo; its initializer sets the table before the
            // data type, which does not change the result.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = AutoMstCols.NomineeRelation.ToString(),
                TableName = AutoMstTables.MstCRMInfo.ToString(),
                TableColumnName = AutoMstCols.NomineeRelation.ToString(),
                DataType = FDataTypes.TextBox.ToString(),
                Caption = "Relation",
                Position = position,
                Address = address,
                Width = 200
            };
        }
    }

    //  Service Name
    public struct AutoMst_Servicename
    {
        public FMstColumnPropertiesData colData;
        /// <summary>
        /// Builds the service-name lookup descriptor from the given position and address.
        /// </summary>
        public AutoMst_Servicename(int position, string address)
        {
            // The caption reads Service Name, but the column is ServiceScheduleId, a lookup over
            // the MstTypeId.ServiceSchedules group stored in MstVehicleModelServiceSchedule.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = AutoMstCols.ServiceScheduleId.ToString(),
                DataType = FDataTypes.MstType.ToString(),
                Caption = "Service Name",
                MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeId.ServiceSchedules) },
                TableName = AutoMstTables.MstVehicleModelServiceSchedule.ToString(),
                TableColumnName = AutoMstCols.ServiceScheduleId.ToString(),
                Position = position,
                Address = address,
                Width = 200,
            };
        }
    }

    //  Vehicle NoOfDays
    public struct AutoMst_SchNoOfDays
    {
        public FMstColumnPropertiesData colData;
        /// <summary>
        /// Builds the schedule day-count descriptor from the given position and address.
        /// </summary>
        public AutoMst_SchNoOfDays(int position, string address)
        {
            // The only column here with IsRequired true, and the only one with width 150. It is
            // stored in Auto_MstVehicleServiceSchedule, a different table from the
            // MstVehicleModelServiceSchedule used by the service-name lookup.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = AutoMstCols.NoOfDays.ToString(),
                DataType = FDataTypes.Int.ToString(),
                Caption = "No Of Days",
                TableName = AutoMstTables.Auto_MstVehicleServiceSchedule.ToString(),
                TableColumnName = AutoMstCols.NoOfDays.ToString(),
                Position = position,
                Address = address,
                IsRequired = true,
                Width = 150
            };
        }
    }

       
    #endregion
}
