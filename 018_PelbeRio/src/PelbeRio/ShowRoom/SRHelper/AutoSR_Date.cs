/*
 * Builds grid column definitions for transactions that carry vehicle details such as chassis,
 * engine, key and battery numbers. Each struct's constructor fills one TransColumnPropertiesData
 * with a column name, data type and caption, plus the position and address passed in by the
 * caller. Where a struct sets them, it also fills the table and column the value is saved to, a
 * master lookup Id for combo columns, a width, an edit category and required, read-only or hidden
 * flags. The structs share no state: a caller constructs one and reads its public colData field.
 * Most names and types are enum members turned into strings with ToString, so renaming an enum
 * member changes the stored text.
 */
using System;
using CalroVio.Enums;
using CalveRel.Constants;

namespace PelbeRio.ShowRoom.SRHelper
{
    /// <summary>
    /// Builds the header date column; apart from position and address, every property of it is
    /// fixed.
    /// </summary>
    public struct AutoSR_Date
    {

        /// <summary>
        /// The built column definition, assigned only by the constructor below. Because this is a
        /// struct, new AutoSR_Date() or default(AutoSR_Date) skips that constructor and leaves
        /// colData at its type's default value. The field is public and writable, so a caller may
        /// adjust a property after construction.
        /// </summary>
        public TransColumnPropertiesData colData;

        /// <summary>
        /// Header date column. It is always required and carries no caption of its own, so the grid
        /// must supply one; it maps to Date on FHeader.
        /// </summary>
        public AutoSR_Date(int position, string address)
        {
            // DataType is the text of the DateTime member of FDataTypes. No Width is set here,
            // unlike most of the columns that follow.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AutoSR_TransCols.Date.ToString(),
                DataType = FDataTypes.DateTime.ToString(),
                IsRequired = true,
                TableName = FTables.FHeader.ToString(),
                TableColumnName = FTableColumns.Date.ToString(),
                Position = position,
                Address = address,
                EditCatogery = EditCatogery.Header.ToString()
            };
        }
    }

    /// <summary>
    /// Builds the branch selector for the header. Its ColumnName comes from FCols, while most of
    /// the other structs take theirs from AutoSR_TransCols.
    /// </summary>
    public struct AutoSR_BranchId
    {

        public TransColumnPropertiesData colData;

        public AutoSR_BranchId(int position, string address, bool IsReadOnly = false)
        {
            // The combo's lookup is an MstType whose Id is the Branch member of MstTypeGroups,
            // converted to long with Convert.ToInt64. It is saved to BranchId on FHeader.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.BranchId.ToString(),
                Caption = "Branch",
                DataType = FDataTypes.Combo.ToString(),
                IsRequired = true,
                MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeGroups.Branch) },
                TableName = FTables.FHeader.ToString(),
                TableColumnName = FTableColumns.BranchId.ToString(),
                Position = position,
                Address = address,
                EditCatogery = EditCatogery.Header.ToString()
            };
        }
    }

    public struct AutoSR_BranchTransfered
    {

        public TransColumnPropertiesData colData;

        /// <summary>
        /// Builds a required branch combo captioned From Branch. Its lookup uses the Branches
        /// group, not the Branch group used by AutoSR_BranchId.
        /// </summary>
        public AutoSR_BranchTransfered(int position, string address)
        {
            // The value maps to the FromBranch column of FI_Trans_BranchJournal, while ColumnName
            // is the ToBranchId member of AutoSR_TransCols.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AutoSR_TransCols.ToBranchId.ToString(),
                DataType = FDataTypes.Combo.ToString(),
                IsRequired = true,
                MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeGroups.Branches) },
                TableName = FTables.FI_Trans_BranchJournal.ToString(),
                TableColumnName = FTableColumns.FromBranch.ToString(),
                Position = position,
                Address = address,
                Caption = "From Branch",
                EditCatogery = EditCatogery.Header.ToString()
            };
        }
    }

    public struct AutoSR_ToBranch
    {

        public TransColumnPropertiesData colData;

        /// <summary>
        /// Builds a required header combo captioned To Branch. It shares its ColumnName and its
        /// Branches lookup group with AutoSR_BranchTransfered.
        /// </summary>
        public AutoSR_ToBranch(int position, string address)
        {
            // Unlike the From Branch column, both the table name and the table column name come
            // from FCols here, mapping the value to ToBranch on FI_Trans_Journal.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AutoSR_TransCols.ToBranchId.ToString(),
                DataType = FDataTypes.Combo.ToString(),
                IsRequired = true,
                MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeGroups.Branches) },
                TableName = FCols.FI_Trans_Journal.ToString(),
                TableColumnName = FCols.ToBranch.ToString(),
                Position = position,
                Address = address,
                Caption = "To Branch",
                EditCatogery = EditCatogery.Header.ToString()
            };
        }
    }
    public struct AutoSR_LocationId
    {

        public TransColumnPropertiesData colData;

        /// <summary>
        /// Builds a required location combo for the header. Its lookup Id comes from
        /// MstTypeId.Location rather than from a MstTypeGroups member.
        /// </summary>
        public AutoSR_LocationId(int position, string address)
        {
            // The value is saved to FI_Trans_ASM_Header under a column whose name is the same enum
            // member as ColumnName, LocationId.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AutoSR_TransCols.LocationId.ToString(),
                DataType = FDataTypes.Combo.ToString(),
                Position = position,
                Address = address,
                Caption = "Location",
                MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeId.Location) },
                TableName = AutoSR_Tables.FI_Trans_ASM_Header.ToString(),
                TableColumnName = AutoSR_TransCols.LocationId.ToString(),
                IsRequired = true,
                EditCatogery = EditCatogery.Header.ToString()
            };
        }
    }

    public struct AutoSR_BinId
    {

        public TransColumnPropertiesData colData;

        public AutoSR_BinId(int position, string address)
        {
            // Same shape as the location column: a required header combo saved to
            // FI_Trans_ASM_Header, looked up through MstTypeId.StorageBin and captioned Storage
            // Bin.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AutoSR_TransCols.BinId.ToString(),
                DataType = FDataTypes.Combo.ToString(),
                Position = position,
                Address = address,
                Caption = "Storage Bin",
                MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeId.StorageBin) },
                TableName = AutoSR_Tables.FI_Trans_ASM_Header.ToString(),
                TableColumnName = AutoSR_TransCols.BinId.ToString(),
                IsRequired = true,
                EditCatogery = EditCatogery.Header.ToString()
            };
        }
    }

    public struct AutoSR_PriceListId
    {

        public TransColumnPropertiesData colData;

        /// <summary>
        /// Builds the price list combo, saved to PriceListId on FI_Trans_ASM_Header and looked up
        /// through MstTypeId.PriceList.
        /// </summary>
        public AutoSR_PriceListId(int position, string address)
        {
            // Unlike the location and bin columns, this initializer sets neither IsRequired nor
            // EditCatogery, so both properties keep the values they had when the object was
            // created.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AutoSR_TransCols.PriceListId.ToString(),
                DataType = FDataTypes.Combo.ToString(),
                Position = position,
                Address = address,
                Caption = "Price List",
                MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeId.PriceList) },
                TableName = AutoSR_Tables.FI_Trans_ASM_Header.ToString(),
                TableColumnName = AutoSR_TransCols.PriceListId.ToString()
            };
        }
    }

    public struct AutoSR_SInvNo
    {
        public TransColumnPropertiesData colData;

        /// <summary>
        /// Builds a required text column captioned Inv No with a width of 80.
        /// </summary>
        public AutoSR_SInvNo(int position, string address)
        {
            // No TableName or TableColumnName is set, so nothing in this definition links the
            // column to a stored table column.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AutoSR_TransCols.SIInvNo.ToString(),
                DataType = FDataTypes.Text.ToString(),
                Caption = "Inv No",
                Position = position,
                Address = address,
                IsRequired = true,
                Width = 80
            };
        }
    }
    public struct AutoSR_AgainstTransId
    {
        public TransColumnPropertiesData colData;

        /// <summary>
        /// Builds a hidden, read-only column of the AgainstId data type.
        /// </summary>
        public AutoSR_AgainstTransId(int position, string address)
        {
            // It maps to FromBranch on FI_Trans_BranchJournal, the same target as
            // AutoSR_BranchTransfered, while ColumnName is AgainstTransId.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AutoSR_TransCols.AgainstTransId.ToString(),
                DataType = FDataTypes.AgainstId.ToString(),
                TableName = FTables.FI_Trans_BranchJournal.ToString(),
                TableColumnName = FTableColumns.FromBranch.ToString(),
                Position = position,
                Address = address,
                IsHidden = true,
                IsReadOnly = true
            };
        }
    }
    public struct AutoSR_SInvNoFill
    {
        public TransColumnPropertiesData colData;

        /// <summary>
        /// Builds a 60-wide column captioned Fill with the AddColumn data type. The same data type
        /// is used by the chassis and Add columns further down.
        /// </summary>
        public AutoSR_SInvNoFill(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AutoSR_TransCols.SIFill.ToString(),
                DataType = FDataTypes.AddColumn.ToString(),
                Caption = "Fill",
                Position = position,
                Address = address,
                Width = 60
            };
        }
    }

    public struct AutoSR_SInvNoDate
    {
        public TransColumnPropertiesData colData;

        /// <summary>
        /// Builds a DateTime column captioned SInv Date. Its IsReadOnly argument has no default, so
        /// every caller must choose whether the column can be edited.
        /// </summary>
        public AutoSR_SInvNoDate(int position, string address, bool IsReadOnly)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AutoSR_TransCols.SInvDate.ToString(),
                DataType = FDataTypes.DateTime.ToString(),
                Caption = "SInv Date",
                Position = position,
                Address = address,
                IsReadOnly = IsReadOnly
            };
        }
    }

    public struct AutoSR_SInvRefBNo
    {
        public TransColumnPropertiesData colData;

        /// <summary>
        /// Builds a text column for the invoice reference bill number; the caller decides
        /// read-only, and no table mapping or width is set.
        /// </summary>
        public AutoSR_SInvRefBNo(int position, string address, bool IsReadOnly)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AutoSR_TransCols.SInvRefBNo.ToString(),
                DataType = FDataTypes.Text.ToString(),
                Caption = "Inv Ref BillNo",
                Position = position,
                Address = address,
                IsReadOnly = IsReadOnly
            };
        }
    }
    public struct AutoSR_SInvRefBDate
    {
        public TransColumnPropertiesData colData;

        /// <summary>
        /// Builds the reference bill date column. Its DataType is Text and its read-only state
        /// comes from the caller, as with the bill number column above.
        /// </summary>
        public AutoSR_SInvRefBDate(int position, string address, bool IsReadOnly)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AutoSR_TransCols.SInvRefBD.ToString(),
                DataType = FDataTypes.Text.ToString(),
                Caption = "Inv Ref BillDate",
                Position = position,
                Address = address,
                IsReadOnly = IsReadOnly
            };
        }
    }
    public struct AutoSR_VehicleModelId
    {
        public TransColumnPropertiesData colData;

        /// <summary>
        /// Builds the required vehicle model column for product rows. The IsReadOnly argument
        /// defaults to false and decides both the read-only flag and the data type.
        /// </summary>
        public AutoSR_VehicleModelId(int position, string address, bool IsReadOnly = false)
        {
            // Table FI_Trans_ASM_Products and EditCatogery Products tie this column to product
            // rows, unlike the header columns above. The lookup Id comes from
            // MstTypeId.VehicleModel.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AutoSR_TransCols.VehicleModelId.ToString(),
                DataType = FDataTypes.Combo.ToString(),
                Position = position,
                Address = address,
                Caption = "Vehicle Model",
                MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeId.VehicleModel) },
                TableName = AutoSR_Tables.FI_Trans_ASM_Products.ToString(),
                TableColumnName = AutoSR_TransCols.VehicleModelId.ToString(),
                Width = 150,
                IsRequired = true,
                IsReadOnly = IsReadOnly,
                EditCatogery = EditCatogery.Products.ToString()
            };
            // This runs after the initializer, so a read-only column swaps Combo for LongMst while
            // keeping its lookup group and table mapping. For example, IsReadOnly true gives
            // DataType LongMst with IsReadOnly true, and false leaves an editable Combo.
            if (IsReadOnly)
            {
                colData.DataType = FDataTypes.LongMst.ToString();
            }
        }
    }
    public struct AutoSR_HVehicleModelId
    {
        public TransColumnPropertiesData colData;

        /// <summary>
        /// Builds a fixed read-only LongMst vehicle model column. It matches the read-only form of
        /// AutoSR_VehicleModelId but is named HVehicleModelId and has no table mapping.
        /// </summary>
        public AutoSR_HVehicleModelId(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AutoSR_TransCols.HVehicleModelId.ToString(),
                DataType = FDataTypes.LongMst.ToString(),
                Position = position,
                Address = address,
                Caption = "Vehicle Model",
                MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeId.VehicleModel) },
                Width = 150,
                IsReadOnly = true
            };
        }
    }
    public struct AutoSR_HVehicleColorId
    {
        public TransColumnPropertiesData colData;

        /// <summary>
        /// Builds a fixed read-only LongMst column captioned Vehicle Color, 150 wide and without a
        /// table mapping; its lookup Id is MstTypeId.VehicleModel.
        /// </summary>
        public AutoSR_HVehicleColorId(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AutoSR_TransCols.HVehicleColorId.ToString(),
                DataType = FDataTypes.LongMst.ToString(),
                Position = position,
                Address = address,
                Caption = "Vehicle Color",
                MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeId.VehicleModel) },
                Width = 150,
                IsReadOnly = true
            };
        }
    }

    public struct AutoSR_PChassisNo
    {
        public TransColumnPropertiesData colData;

        /// <summary>
        /// Builds a 150-wide chassis column of the AddColumn data type, editable unless isreadonly
        /// is passed as true.
        /// </summary>
        public AutoSR_PChassisNo(int position, string address, bool isreadonly = false)
        {
            // OtherTabId is the FilterChassis member of FOtherTabs converted to int. ColumnName is
            // ChassisNo, the same name used by AutoSR_BChassisNo, which is a required Text column
            // instead.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AutoSR_TransCols.ChassisNo.ToString(),
                DataType = FDataTypes.AddColumn.ToString(),
                Position = position,
                Address = address,
                Caption = "Chassis No",
                Width = 150,
                IsReadOnly = isreadonly,
                OtherTabId = Convert.ToInt32(FOtherTabs.FilterChassis)
            };
        }
    }
    public struct AutoSR_HChassisNo
    {
        public TransColumnPropertiesData colData;

        /// <summary>
        /// Builds a required text chassis column whose hidden state comes from the caller.
        /// </summary>
        public AutoSR_HChassisNo(int position, string address, bool ishidden)
        {
            // IsRequired is set to true even when ishidden is true, so in this definition the
            // required and hidden flags are independent of each other.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AutoSR_TransCols.HChassisNo.ToString(),
                DataType = FDataTypes.Text.ToString(),
                Position = position,
                Address = address,
                Caption = "Chassis No",
                Width = 150,
                IsRequired = true,
                IsHidden = ishidden
            };
        }
    }
    public struct AutoSR_NewChassisNo
    {
        public TransColumnPropertiesData colData;

        /// <summary>
        /// Builds a required, always-visible text column captioned New Chassis No, with no table
        /// mapping and no read-only or hidden option.
        /// </summary>
        public AutoSR_NewChassisNo(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AutoSR_TransCols.NewChassisNo.ToString(),
                DataType = FDataTypes.Text.ToString(),
                Position = position,
                Address = address,
                Caption = "New Chassis No",
                Width = 150,
                IsRequired = true
            };
        }
    }
    public struct AutoSR_HEngineNo
    {
        public TransColumnPropertiesData colData;

        /// <summary>
        /// Builds the engine number in the same shape as AutoSR_HChassisNo: required text, 150
        /// wide, with hidden decided by the caller.
        /// </summary>
        public AutoSR_HEngineNo(int position, string address, bool ishidden)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AutoSR_TransCols.HEngineNo.ToString(),
                DataType = FDataTypes.Text.ToString(),
                Position = position,
                Address = address,
                Caption = "Engine No",
                Width = 150,
                IsRequired = true,
                IsHidden = ishidden
            };
        }
    }

    public struct AutoSR_Qty
    {
        public TransColumnPropertiesData colData;

        /// <summary>
        /// Builds the quantity column. IsHidden is fixed to true whatever the caller passes, and
        /// IsReadOnly defaults to false.
        /// </summary>
        public AutoSR_Qty(int position, string address, bool IsReadOnly = false)
        {
            // CommonMst carries the Name string "1", the same value set by AutoSR_HQty and
            // AutoSR_BQty. This column has no table mapping.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AutoSR_TransCols.Qty.ToString(),
                DataType = FDataTypes.Double.ToString(),
                CommonMst = new CommonMstData { Name = "1" },
                Position = position,
                Address = address,
                Caption = "Qty",
                Width = 50,
                IsReadOnly = IsReadOnly,
                IsHidden = true
            };
        }
    }

    public struct AutoSR_HQty
    {
        public TransColumnPropertiesData colData;

        /// <summary>
        /// Builds a fixed read-only, visible Qty column, named HQty and 50 wide, with no table
        /// mapping.
        /// </summary>
        public AutoSR_HQty(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AutoSR_TransCols.HQty.ToString(),
                DataType = FDataTypes.Double.ToString(),
                CommonMst = new CommonMstData { Name = "1" },
                Position = position,
                Address = address,
                Caption = "Qty",
                Width = 50,
                IsReadOnly = true
            };
        }
    }

    public struct AutoSR_BQty
    {
        public TransColumnPropertiesData colData;

        /// <summary>
        /// Builds a required, visible quantity column that shares the ColumnName Qty with
        /// AutoSR_Qty.
        /// </summary>
        public AutoSR_BQty(int position, string address, bool IsReadOnly = false)
        {
            // Unlike AutoSR_Qty, it maps to the Qty column of FI_Trans_ASM_Products and sets no
            // Width, while its EditCatogery is Header.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AutoSR_TransCols.Qty.ToString(),
                DataType = FDataTypes.Double.ToString(),
                CommonMst = new CommonMstData { Name = "1" },
                Position = position,
                Address = address,
                Caption = "Qty",
                IsRequired = true,
                TableName = AutoSR_Tables.FI_Trans_ASM_Products.ToString(),
                TableColumnName = FTableColumns.Qty.ToString(),
                IsReadOnly = IsReadOnly,
                EditCatogery = EditCatogery.Header.ToString()
            };
        }
    }
    public struct AutoSR_HKeyNo
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Builds a 150-wide text column with hidden decided by the caller. It does not set
        /// IsRequired or IsReadOnly, in the same way as the battery, charger and controller columns
        /// that follow.
        /// </summary>
        public AutoSR_HKeyNo(int position, string address, bool ishidden)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AutoSR_TransCols.HKeyNo.ToString(),
                DataType = FDataTypes.Text.ToString(),
                Position = position,
                Address = address,
                Caption = "Key No",
                Width = 150,
                IsHidden = ishidden
            };
        }
    }
    public struct AutoSR_HBatteryNo
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Same shape as the key number column: optional text, 150 wide, with hidden decided by the
        /// caller.
        /// </summary>
        public AutoSR_HBatteryNo(int position, string address, bool ishidden)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AutoSR_TransCols.HBatteryNo.ToString(),
                DataType = FDataTypes.Text.ToString(),
                Position = position,
                Address = address,
                Caption = "Battery No",
                Width = 150,
                IsHidden = ishidden
            };
        }
    }
    public struct AutoSR_HBatteryMake
    {
        public TransColumnPropertiesData colData;
        public AutoSR_HBatteryMake(int position, string address, bool ishidden)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AutoSR_TransCols.HBatteryMake.ToString(),
                DataType = FDataTypes.Text.ToString(),
                Position = position,
                Address = address,
                Caption = "Battery Make",
                Width = 150,
                IsHidden = ishidden
            };
        }
    }
    public struct AutoSR_HWheelType
    {
        public TransColumnPropertiesData colData;
        public AutoSR_HWheelType(int position, string address, bool ishidden)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AutoSR_TransCols.HWheelType.ToString(),
                DataType = FDataTypes.Text.ToString(),
                Position = position,
                Address = address,
                Caption = "Wheel Type",
                Width = 150,
                IsHidden = ishidden
            };
        }
    }
    public struct AutoSR_HMFGDate
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Builds the manufacturing date as a DateTime column with hidden decided by the caller;
        /// the non-H form, AutoSR_MFGDate, takes IsReadOnly instead.
        /// </summary>
        public AutoSR_HMFGDate(int position, string address, bool ishidden)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AutoSR_TransCols.HMFGDate.ToString(),
                DataType = FDataTypes.DateTime.ToString(),
                Position = position,
                Address = address,
                Caption = "Mfg Date",
                Width = 150,
                IsHidden = ishidden
            };
        }
    }

    public struct AutoSR_HDisk
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Builds a Boolean column 115 wide. The Boolean columns prefixed with H set a width, while
        /// their counterparts further down do not.
        /// </summary>
        public AutoSR_HDisk(int position, string address, bool ishidden)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AutoSR_TransCols.HDisk.ToString(),
                DataType = FDataTypes.Boolean.ToString(),
                Position = position,
                Address = address,
                Caption = "Disk",
                Width = 115,
                IsHidden = ishidden
            };
        }
    }

    public struct AutoSR_HAutoStart
    {
        public TransColumnPropertiesData colData;
        public AutoSR_HAutoStart(int position, string address, bool ishidden)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AutoSR_TransCols.HAutoStart.ToString(),
                DataType = FDataTypes.Boolean.ToString(),
                Position = position,
                Address = address,
                Caption = "Auto Strat",
                Width = 115,
                IsHidden = ishidden
            };
        }
    }


    public struct AutoSR_HNarration
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Builds the narration text column with hidden decided by the caller; it has no table
        /// mapping.
        /// </summary>
        public AutoSR_HNarration(int position, string address, bool ishidden)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AutoSR_TransCols.HNarration.ToString(),
                DataType = FDataTypes.Text.ToString(),
                Position = position,
                Address = address,
                Caption = "Narration",
                Width = 150,
                IsHidden = ishidden
            };
        }
    }

    public struct AutoSR_CNarration
    {
        public TransColumnPropertiesData colData;

        /// <summary>
        /// Builds a second narration column that reuses the Narration ColumnName of
        /// AutoSR_Narration. Here hidden comes from the caller and no table mapping is set, while
        /// AutoSR_Narration maps to FI_Trans_ASM_Products.
        /// </summary>
        public AutoSR_CNarration(int position, string address, bool IsHidden)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AutoSR_TransCols.Narration.ToString(),
                DataType = FDataTypes.Text.ToString(),
                Position = position,
                Address = address,
                Caption = "Narration",
                IsHidden = IsHidden
            };
        }
    }
    public struct AutoSR_HBatteryNo2
    {
        public TransColumnPropertiesData colData;
        public AutoSR_HBatteryNo2(int position, string address, bool ishidden)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AutoSR_TransCols.HBatteryNo2.ToString(),
                DataType = FDataTypes.Text.ToString(),
                Position = position,
                Address = address,
                Caption = "Battery No2",
                Width = 150,
                IsHidden = ishidden
            };
        }
    }
    public struct AutoSR_HChargerNo
    {
        public TransColumnPropertiesData colData;
        public AutoSR_HChargerNo(int position, string address, bool ishidden)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AutoSR_TransCols.HChargerNo.ToString(),
                DataType = FDataTypes.Text.ToString(),
                Position = position,
                Address = address,
                Caption = "ChargerNo",
                Width = 150,
                IsHidden = ishidden
            };
        }
    }
    public struct AutoSR_HControllerNo
    {
        public TransColumnPropertiesData colData;
        public AutoSR_HControllerNo(int position, string address, bool ishidden)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AutoSR_TransCols.HControllerNo.ToString(),
                DataType = FDataTypes.Text.ToString(),
                Position = position,
                Address = address,
                Caption = "Controller No",
                Width = 150,
                IsHidden = ishidden
            };
        }
    }
    public struct AutoSR_ChassisNo
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// The ComboChassisNo column is a combo of the bin's chassis in stock, which the chassis
        /// window fills with the chassis ids and reads as a master, unlike the other, text chassis
        /// columns.
        /// </summary>
        public AutoSR_ChassisNo(int position, string address, bool ishidden)
        {
            // Unlike the other Combo columns in this document, this one sets no MstTypeGroup and
            // no table mapping.
            colData = new TransColumnPropertiesData() 
            { 
                ColumnName = AutoSR_TransCols.ComboChassisNo.ToString(), 
                DataType = FDataTypes.Combo.ToString(), 
                Position = position,
                Address = address, 
                Caption = "Chassis No",
                Width = 150,
                IsHidden = ishidden
            };
        }
    }

    public struct AutoSR_BChassisNo
    {

        public TransColumnPropertiesData colData;

        /// <summary>
        /// Builds the required, editable-by-default text chassis column. It shares the ColumnName
        /// ChassisNo with AutoSR_PChassisNo.
        /// </summary>
        public AutoSR_BChassisNo(int position, string address, bool IsReadOnly = false)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AutoSR_TransCols.ChassisNo.ToString(),
                DataType = FDataTypes.Text.ToString(),
                Position = position,
                Address = address,
                Caption = "Chassis No",
                Width = 150,
                IsReadOnly = IsReadOnly,
                IsRequired = true
            };
        }
    }

    public struct AutoSR_BChassisNoId
    {

        public TransColumnPropertiesData colData;

        public AutoSR_BChassisNoId(int position, string address)
        {
            // Builds a hidden column of the VoucherId data type, named ChassisNoId; it is the only
            // column here that uses that data type.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AutoSR_TransCols.ChassisNoId.ToString(),
                DataType = FDataTypes.VoucherId.ToString(),
                Position = position,
                Address = address,
                IsHidden = true,
                Caption = "Chassis No Id",
                Width = 150
            };
        }
    }

    public struct AutoSR_EngineNo
    {

        public TransColumnPropertiesData colData;

        /// <summary>
        /// Builds a required text engine number column. The caller must pass the read-only state,
        /// since the argument has no default.
        /// </summary>
        public AutoSR_EngineNo(int position, string address, bool IsReadOnly)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AutoSR_TransCols.EngineNo.ToString(),
                DataType = FDataTypes.Text.ToString(),
                Position = position,
                Address = address,
                Caption = "Engine No",
                Width = 150,
                IsReadOnly = IsReadOnly,
                IsRequired = true
            };
        }
    }

    public struct AutoSR_KeyNo
    {

        public TransColumnPropertiesData colData;

        /// <summary>
        /// Builds the editable counterpart of the H-prefixed key column. It takes IsReadOnly
        /// instead of a hidden flag and is never hidden by this code.
        /// </summary>
        public AutoSR_KeyNo(int position, string address, bool IsReadOnly)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AutoSR_TransCols.KeyNo.ToString(),
                DataType = FDataTypes.Text.ToString(),
                Position = position,
                Address = address,
                Caption = "Key No",
                Width = 150,
                IsReadOnly = IsReadOnly
            };
        }
    }
    public struct AutoSR_BatteryNo
    {

        public TransColumnPropertiesData colData;

        /// <summary>
        /// From here to AutoSR_MFGDate, each struct builds a 150-wide, optional column whose
        /// read-only state comes from the caller, with no table mapping.
        /// </summary>
        public AutoSR_BatteryNo(int position, string address, bool IsReadOnly)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AutoSR_TransCols.BatteryNo.ToString(),
                DataType = FDataTypes.Text.ToString(),
                Position = position,
                Address = address,
                Caption = "Battery No",
                Width = 150,
                IsReadOnly = IsReadOnly
            };
        }
    }

    public struct AutoSR_BatteryNo2
    {

        public TransColumnPropertiesData colData;

        public AutoSR_BatteryNo2(int position, string address, bool IsReadOnly)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AutoSR_TransCols.BatteryNo2.ToString(),
                DataType = FDataTypes.Text.ToString(),
                Position = position,
                Address = address,
                Caption = "Battery No2",
                Width = 150,
                IsReadOnly = IsReadOnly
            };
        }
    }

    public struct AutoSR_ChargerNo
    {

        public TransColumnPropertiesData colData;

        public AutoSR_ChargerNo(int position, string address, bool IsReadOnly)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AutoSR_TransCols.ChargerNo.ToString(),
                DataType = FDataTypes.Text.ToString(),
                Position = position,
                Address = address,
                Caption = "Charger No",
                Width = 150,
                IsReadOnly = IsReadOnly
            };
        }
    }
    public struct AutoSR_ControllerNo
    {
        public TransColumnPropertiesData colData;
        public AutoSR_ControllerNo(int position, string address, bool IsReadOnly)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AutoSR_TransCols.ControllerNo.ToString(),
                DataType = FDataTypes.Text.ToString(),
                Position = position,
                Address = address,
                Caption = "Controller No",
                Width = 150,
                IsReadOnly = IsReadOnly
            };
        }
    }

    public struct AutoSR_BatteryMake
    {

        public TransColumnPropertiesData colData;

        public AutoSR_BatteryMake(int position, string address, bool IsReadOnly)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AutoSR_TransCols.BatteryMake.ToString(),
                DataType = FDataTypes.Text.ToString(),
                Position = position,
                Address = address,
                Caption = "Battery Make",
                Width = 150,
                IsReadOnly = IsReadOnly
            };
        }
    }
    public struct AutoSR_WheelType
    {

        public TransColumnPropertiesData colData;

        public AutoSR_WheelType(int position, string address, bool IsReadOnly)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AutoSR_TransCols.WheelType.ToString(),
                DataType = FDataTypes.Text.ToString(),
                Position = position,
                Address = address,
                Caption = "Wheel Type",
                Width = 150,
                IsReadOnly = IsReadOnly
            };
        }
    }

    public struct AutoSR_MFGDate
    {

        public TransColumnPropertiesData colData;

        public AutoSR_MFGDate(int position, string address, bool IsReadOnly)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AutoSR_TransCols.MFGDate.ToString(),
                DataType = FDataTypes.DateTime.ToString(),
                Position = position,
                Address = address,
                Caption = "Mfg Date",
                Width = 150,
                IsReadOnly = IsReadOnly
            };
        }
    }

    public struct AutoSR_Disk  
    {
        public TransColumnPropertiesData colData;

        public AutoSR_Disk(int position, string address, bool IsReadOnly)
        {
            // Builds a Boolean column with no Width set, unlike AutoSR_HDisk, which is 115 wide;
            // whether it can be edited comes from the caller.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AutoSR_TransCols.Disk.ToString(),
                DataType = FDataTypes.Boolean.ToString(),
                Position = position,
                Address = address,
                Caption = "Disk",
                IsReadOnly = IsReadOnly
            };
        }
    }
    public struct AutoSR_BSelect
    {
        public TransColumnPropertiesData colData;

        /// <summary>
        /// Builds the row selection checkbox, a Boolean column whose hidden state comes from the
        /// isshidden argument.
        /// </summary>
        public AutoSR_BSelect(int position, string address, bool isshidden)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AutoSR_TransCols.Select.ToString(),
                DataType = FDataTypes.Boolean.ToString(),
                Position = position,
                Address = address,
                Caption = "Select",
                IsHidden = isshidden
            };
        }
    }

    public struct AutoSR_AutoStart
    {

        public TransColumnPropertiesData colData;

        /// <summary>
        /// Boolean column in the same shape as AutoSR_Disk: no width, with the read-only state
        /// chosen by the caller.
        /// </summary>
        public AutoSR_AutoStart(int position, string address, bool IsReadOnly)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AutoSR_TransCols.AutoStart.ToString(),
                DataType = FDataTypes.Boolean.ToString(),
                Position = position,
                Address = address,
                Caption = "Auto Strat",
                IsReadOnly = IsReadOnly
            };
        }
    }

    public struct AutoSR_Narration
    {

        public TransColumnPropertiesData colData;

        /// <summary>
        /// Builds a fixed, visible narration column that takes no flags and maps to the Narration
        /// column of FI_Trans_ASM_Products.
        /// </summary>
        public AutoSR_Narration(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AutoSR_TransCols.Narration.ToString(),
                DataType = FDataTypes.Text.ToString(),
                Position = position,
                Address = address,
                Caption = "Narration",
                TableName = AutoSR_Tables.FI_Trans_ASM_Products.ToString(),
                TableColumnName = FTableColumns.Narration.ToString()
            };
        }
    }
    public struct AutoSR_Add
    {

        public TransColumnPropertiesData colData;

        /// <summary>
        /// Builds a 100-wide AddColumn captioned Add whose ColumnName is ComboChassisAdd; hidden
        /// comes from the caller.
        /// </summary>
        public AutoSR_Add(int position, string address, bool ishidden)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AutoSR_TransCols.ComboChassisAdd.ToString(),
                DataType = FDataTypes.AddColumn.ToString(),
                Position = position,
                Address = address,
                Caption = "Add",
                Width = 100,
                IsHidden = ishidden
            };
        }
    }
    public struct AutoSR_CAdd
    {

        public TransColumnPropertiesData colData;

        /// <summary>
        /// Same shape as AutoSR_Add, but its ColumnName is the Add member. Both columns carry the
        /// caption Add, so only ColumnName tells them apart.
        /// </summary>
        public AutoSR_CAdd(int position, string address, bool ishidden)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = AutoSR_TransCols.Add.ToString(),
                DataType = FDataTypes.AddColumn.ToString(),
                Position = position,
                Address = address,
                Caption = "Add",
                Width = 100,
                IsHidden = ishidden
            };
        }
    }
}
