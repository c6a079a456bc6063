/*
 * Each struct here describes one form column by building a single FMstColumnPropertiesData record
 * in its constructor. The record holds the column's name, data type, backing table and table
 * column, caption and width. For lookup columns it also carries a MstType whose Id is the numeric
 * value of an enum member. Callers pass only a position and an address, and every other setting is
 * fixed per struct, so the same struct always yields the same column apart from where it is
 * placed. The result is read through the public colData field. The structs share no state and do
 * not call one another, so they can be built in any order.
 */
using CalroVio.Enums;
using ZenviRex.Enums;
using ZenviRex.MastersData;
using CalveRel.Constants;
using LanvaTo.Masters.MstColumns;
using System;

namespace LanvaTo.Masters
{
    /// <summary>
    /// Hidden combo bound to ReferedById in MstPartyPreferences. Its MstTypeGroup Id comes from
    /// MstTypeId.Agents, the same member MstAgent uses, so both records carry an equal group Id.
    /// </summary>
    public struct MstReferedBy
    {
        /// <summary>
        /// The struct's only state. It is set once by the constructor and read directly by callers,
        /// since no property wraps it. Building the struct with default or with new and no
        /// arguments skips this constructor, so the field then holds its type's default value
        /// instead of these settings.
        /// </summary>
        public FMstColumnPropertiesData colData;

        /// <summary>
        /// position and address are copied into Position and Address as given. Nothing here checks
        /// their range or tests them for null.
        /// </summary>
        public MstReferedBy(int position, string address)
        {
            // Enum members become text through ToString, so ColumnName and TableColumnName are the
            // member names, for example MstColNames.ReferedById gives "ReferedById".
            // Convert.ToInt64 on an enum yields its underlying integer, which becomes
            // MstTypeGroup.Id.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = MstColNames.ReferedById.ToString(),
                DataType = FDataTypes.ComboBox.ToString(),
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeId.Agents) },
                TableName = MstTableNames.MstPartyPreferences.ToString(),
                TableColumnName = MstColNames.ReferedById.ToString(),
                Caption = "Refered By",
                Position = position,
                Address = address,
                IsHidden = true,
                Width = 200,
            };
        }
    }

    /// <summary>
    /// Hidden checkbox for DoNotCalculateTCS in MstPartyPreferences. Its ToolTip repeats the
    /// caption text exactly.
    /// </summary>
    public struct MstTCS
    {
        public FMstColumnPropertiesData colData;

        public MstTCS(int position, string address)
        {
            // No MstTypeGroup is assigned, so that property keeps the value
            // FMstColumnPropertiesData starts with.
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = MstColNames.DoNotCalculateTCS.ToString(),
                DataType = FDataTypes.CheckBox.ToString(),
           
                TableName = MstTableNames.MstPartyPreferences.ToString(),
                TableColumnName = MstColNames.DoNotCalculateTCS.ToString(),
                Caption = "Do Not Calculate TCS",
                Position = position,
                Address = address,
                IsHidden = true,
                ToolTip = "Do Not Calculate TCS",
                Width = 200,
            };
        }
    }

    /// <summary>
    /// Visible combo for AgentId in MstPartyPreferences. It leaves IsHidden unset, unlike
    /// MstReferedBy, which shares its Agents group Id.
    /// </summary>
    public struct MstAgent
    {
        public FMstColumnPropertiesData colData;

        public MstAgent(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = MstColNames.AgentId.ToString(),
                DataType = FDataTypes.ComboBox.ToString(),
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeId.Agents) },
                TableName = MstTableNames.MstPartyPreferences.ToString(),
                TableColumnName = MstColNames.AgentId.ToString(),
                Caption = "Agent",
                Position = position,
                Address = address,
                Width = 200,
            };
        }
    }
    /// <summary>
    /// Same ColumnName, table, table column, data type, group and width as MstAgent. The two
    /// records differ only in Caption, which here is "Buyer Type", and in the position and address
    /// passed in.
    /// </summary>
    public struct CAgent
    {
        public FMstColumnPropertiesData colData;

        public CAgent(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = MstColNames.AgentId.ToString(),
                DataType = FDataTypes.ComboBox.ToString(),
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeId.Agents) },
                TableName = MstTableNames.MstPartyPreferences.ToString(),
                TableColumnName = MstColNames.AgentId.ToString(),
                Caption = "Buyer Type",
                Position = position,
                Address = address,
                Width = 200,
            };
        }
    }

    /// <summary>
    /// Combo for TransporterId in MstPartyPreferences, with its group Id taken from
    /// MstTypeId.Transporters.
    /// </summary>
    public struct MstTransporter
    {
        public FMstColumnPropertiesData colData;

        public MstTransporter(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = MstColNames.TransporterId.ToString(),
                DataType = FDataTypes.ComboBox.ToString(),
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeId.Transporters) },
                TableName = MstTableNames.MstPartyPreferences.ToString(),
                TableColumnName = MstColNames.TransporterId.ToString(),
                Caption = "Transporter",
                Position = position,
                Address = address,
                Width = 200,
            };
        }
    }

    /// <summary>
    /// Combo for DiscStructureId in MstPartyPreferences, with its group Id taken from
    /// MstTypeId.DiscStructure.
    /// </summary>
    public struct MstDiscStructure
    {
        public FMstColumnPropertiesData colData;

        public MstDiscStructure(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = MstColNames.DiscStructureId.ToString(),
                DataType = FDataTypes.ComboBox.ToString(),
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeId.DiscStructure) },
                TableName = MstTableNames.MstPartyPreferences.ToString(),
                TableColumnName = MstColNames.DiscStructureId.ToString(),
                Caption = "Disc Structure",
                Position = position,
                Address = address,
                Width = 200,
            };
        }
    }

    /// <summary>
    /// Party-level tax class combo: it writes TaxClassId to MstPartyPreferences, with its group Id
    /// from MstTypeId.TaxClasses.
    /// </summary>
    public struct MstTaxClass
    {
        public FMstColumnPropertiesData colData;

        public MstTaxClass(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = MstColNames.TaxClassId.ToString(),
                DataType = FDataTypes.ComboBox.ToString(),
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeId.TaxClasses) },
                TableName = MstTableNames.MstPartyPreferences.ToString(),
                TableColumnName = MstColNames.TaxClassId.ToString(),
                Caption = "Tax Class",
                Position = position,
                Address = address,
                Width = 200,
            };
        }
    }

    /// <summary>
    /// Same ColumnName, caption and width as MstTaxClass, but this one writes to
    /// MstBranchPreferences. Its group Id comes from MstTypeGroups.TaxClasses rather than
    /// MstTypeId.TaxClasses. The two records get the same Id only if those two enum members have
    /// the same underlying value.
    /// </summary>
    public struct BrMstTaxClass
    {
        public FMstColumnPropertiesData colData;

        public BrMstTaxClass(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = MstColNames.TaxClassId.ToString(),
                DataType = FDataTypes.ComboBox.ToString(),
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeGroups.TaxClasses) },
                TableName = MstTableNames.MstBranchPreferences.ToString(),
                TableColumnName = MstColNames.TaxClassId.ToString(),
                Caption = "Tax Class",
                Position = position,
                Address = address,
                Width = 200,
            };
        }
    }

    /// <summary>
    /// Visible Numeric column for BillDiscRate in MstPartyPreferences, with no lookup group.
    /// </summary>
    public struct MstBillDiscRate
    {
        public FMstColumnPropertiesData colData;

        public MstBillDiscRate(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = MstColNames.BillDiscRate.ToString(),
                DataType = FDataTypes.Numeric.ToString(),
                TableName = MstTableNames.MstPartyPreferences.ToString(),
                TableColumnName = MstColNames.BillDiscRate.ToString(),
                Caption = "Bill DiscRate",
                Position = position,
                Address = address,
                Width = 200,
            };
        }
    }

    /// <summary>
    /// Numeric column for NonInventoryDisc in MstPartyPreferences, created with IsHidden set.
    /// </summary>
    public struct MstNonInventoryDisc
    {
        public FMstColumnPropertiesData colData;

        public MstNonInventoryDisc(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = MstColNames.NonInventoryDisc.ToString(),
                DataType = FDataTypes.Numeric.ToString(),
                TableName = MstTableNames.MstPartyPreferences.ToString(),
                TableColumnName = MstColNames.NonInventoryDisc.ToString(),
                Caption = "Non Inventory Disc",
                Position = position,
                Address = address,
                IsHidden = true,
                Width = 200,
            };
        }
    }


    /// <summary>
    /// Numeric column for InventoryDisc in MstPartyPreferences. Like NonInventoryDisc it starts
    /// hidden, while BillDiscRate does not.
    /// </summary>
    public struct MstInventoryDisc
    {
        public FMstColumnPropertiesData colData;
         
        public MstInventoryDisc(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = MstColNames.InventoryDisc.ToString(),
                DataType = FDataTypes.Numeric.ToString(),           
                TableName = MstTableNames.MstPartyPreferences.ToString(),
                TableColumnName = MstColNames.InventoryDisc.ToString(),
                Caption = "Inventory Disc",
                IsHidden =true,
                Position = position,
                Address = address,
                Width = 200,
            };
        }
    }

    /// <summary>
    /// DateTime column for DOB in MstCustomerCRMInfo. It uses width 150, as do the other
    /// MstCustomerCRMInfo date and text columns that follow.
    /// </summary>
    public struct MstDOB
    {
        public FMstColumnPropertiesData colData;

        public MstDOB(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = MstColNames.DOB.ToString(),
                DataType = FDataTypes.DateTime.ToString(),               
                TableName = MstTableNames.MstCustomerCRMInfo.ToString(),
                TableColumnName = MstColNames.DOB.ToString(),
                Caption = "Date Of Birth",
                Position = position,
                Address = address,
                Width = 150,
            };
        }
    }

    /// <summary>
    /// Combo for MartialStatus in MstCustomerCRMInfo. Its group Id comes from FMstTypeId, a third
    /// enum alongside MstTypeId and MstTypeGroups, so its numbering is separate from theirs.
    /// </summary>
    public struct MstMartialStatus
    {

        public FMstColumnPropertiesData colData;

        public MstMartialStatus(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = MstColNames.MartialStatus.ToString(),
                DataType = FDataTypes.ComboBox.ToString(),
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(FMstTypeId.MartialStatus) },
                TableName = MstTableNames.MstCustomerCRMInfo.ToString(),
                TableColumnName = MstColNames.MartialStatus.ToString(),
                Caption = "Martial Status",
                Position = position,
                Address = address,
                Width = 150,
            };
        }
    }

    /// <summary>
    /// Visible checkbox for DisableTCS in MstRegistrationInfo. At 275 it has the widest width in
    /// this set.
    /// </summary>
    public struct MstDisableTcs
    {
        public FMstColumnPropertiesData colData;

        public MstDisableTcs(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = MstColNames.DisableTCS.ToString(),
                DataType = FDataTypes.CheckBox.ToString(),
                TableName = MstTableNames.MstRegistrationInfo.ToString(),
                TableColumnName = MstColNames.DisableTCS.ToString(),
                Caption = "Disable Tcs",
                Position = position,
                Address = address,
                Width = 275,
            };
        }
    }
    /// <summary>
    /// Same column, table and data type as MstDisableTcs. It adds IsLable and IsHidden and uses
    /// width 200 instead of 275.
    /// </summary>
    public struct CADisableTcs
    {
        public FMstColumnPropertiesData colData;

        public CADisableTcs(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = MstColNames.DisableTCS.ToString(),
                DataType = FDataTypes.CheckBox.ToString(),
                TableName = MstTableNames.MstRegistrationInfo.ToString(),
                TableColumnName = MstColNames.DisableTCS.ToString(),
                Caption = "Disable Tcs",
                Position = position,
                Address = address,
                IsLable = true,
                Width = 200,
                IsHidden = true,
            };
        }
    }

    /// <summary>
    /// DateTime column for WifeOrHusbandDOB in MstCustomerCRMInfo; the caption uses the member name
    /// without spacing.
    /// </summary>
    public struct MstWifeorHusbandDOB
    {
        public FMstColumnPropertiesData colData;

        public MstWifeorHusbandDOB(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = MstColNames.WifeOrHusbandDOB.ToString(),
                DataType = FDataTypes.DateTime.ToString(),
                TableName = MstTableNames.MstCustomerCRMInfo.ToString(),
                TableColumnName = MstColNames.WifeOrHusbandDOB.ToString(),
                Caption = "WifeOrHusband DOB",
                Position = position,
                Address = address,
                Width = 150,
            };
        }
    }


    /// <summary>
    /// Free-text String column for WifeOrHusband in MstCustomerCRMInfo, with no lookup group.
    /// </summary>
    public struct MstWifeorHusband
    {
        public FMstColumnPropertiesData colData;

        public MstWifeorHusband(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = MstColNames.WifeOrHusband.ToString(),
                DataType = FDataTypes.String.ToString(),
                TableName = MstTableNames.MstCustomerCRMInfo.ToString(),
                TableColumnName = MstColNames.WifeOrHusband.ToString(),
                Caption = "Wife Or Husband",
                Position = position,
                Address = address,
                Width = 150,
            };
        }
    }

    /// <summary>
    /// DateTime column for MarriageAnniversary in MstCustomerCRMInfo, width 150.
    /// </summary>
    public struct MstMarriageAnniversary
    {
        public FMstColumnPropertiesData colData;

        public MstMarriageAnniversary(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = MstColNames.MarriageAnniversary.ToString(),
                DataType = FDataTypes.DateTime.ToString(),
                TableName = MstTableNames.MstCustomerCRMInfo.ToString(),
                TableColumnName = MstColNames.MarriageAnniversary.ToString(),
                Caption = "Marriage Anniversary",
                Position = position,
                Address = address,
                Width =150,
            };
        }
    }

    /// <summary>
    /// DateTime column for Child1DOB in MstCustomerCRMInfo.
    /// </summary>
    public struct MstChild1Dob
    {
        public FMstColumnPropertiesData colData;

        public MstChild1Dob(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = MstColNames.Child1DOB.ToString(),
                DataType = FDataTypes.DateTime.ToString(),
                TableName = MstTableNames.MstCustomerCRMInfo.ToString(),
                TableColumnName = MstColNames.Child1DOB.ToString(),
                Caption = "Child1 DOB",
                Position = position,
                Address = address,
               
                Width = 150,
            };
        }
    }


    /// <summary>
    /// DateTime column for Child2DOB, laid out the same as MstChild1Dob apart from the column name
    /// and caption.
    /// </summary>
    public struct MstChild2DOB
    {
        public FMstColumnPropertiesData colData;

        public MstChild2DOB(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = MstColNames.Child2DOB.ToString(),
                DataType = FDataTypes.DateTime.ToString(),
                TableName = MstTableNames.MstCustomerCRMInfo.ToString(),
                TableColumnName = MstColNames.Child2DOB.ToString(),
                Caption = "Child2 DOB",
                Position = position,
                Address = address,
                Width = 150,
            };
        }
    }

    /// <summary>
    /// ComboBox for ModelId in MstVehicleInfo. It sets neither MstTypeGroup nor Width, so both keep
    /// the values FMstColumnPropertiesData starts with.
    /// </summary>
    public struct MstModel
    {
        public FMstColumnPropertiesData colData;

        public MstModel(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = MstColNames.ModelId.ToString(),
                DataType = FDataTypes.ComboBox.ToString(),          
                TableName = MstTableNames.MstVehicleInfo.ToString(),
                TableColumnName = MstColNames.ModelId.ToString(),
                Caption = "Model",
                Position = position,
                Address = address,
            };
        }
    }

    /// <summary>
    /// ComboBox for ColorId in MstVehicleInfo, with its group Id from MstTypeId.ProductColors. It
    /// sets no Width.
    /// </summary>
    public struct MstColour
    {
        public FMstColumnPropertiesData colData;

        public MstColour(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = MstColNames.ColorId.ToString(),
                DataType = FDataTypes.ComboBox.ToString(),
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeId.ProductColors) },
                TableName = MstTableNames.MstVehicleInfo.ToString(),
                TableColumnName = MstColNames.ColorId.ToString(),
                Caption = "Color",
                Position = position,
                Address = address,
            };
        }
    }

    /// <summary>
    /// ComboBox for VehicleTypeId in MstVehicleInfo. Like MstModel it has no MstTypeGroup and no
    /// Width.
    /// </summary>
    public struct MstVehicleType
    {
        public FMstColumnPropertiesData colData;

        public MstVehicleType(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = MstColNames.VehicleTypeId.ToString(),
                DataType = FDataTypes.ComboBox.ToString(),
                TableName = MstTableNames.MstVehicleInfo.ToString(),
                TableColumnName = MstColNames.VehicleTypeId.ToString(),
                Caption = "vehicle Type",
                Position = position,
                Address = address,
            };
        }
    }


    /// <summary>
    /// Hidden String column whose ColumnName is ALias while its TableColumnName is Code in
    /// UniqueMstCode. The form-side name and the stored column therefore differ, and any lookup by
    /// name must use the right one of the two.
    /// </summary>
    public struct MstAlias
    {
        public FMstColumnPropertiesData colData;

        public MstAlias(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = MstColNames.ALias.ToString(),
                DataType = FDataTypes.String.ToString(),
                TableName = MstTableNames.UniqueMstCode.ToString(),
                TableColumnName = MstColNames.Code.ToString(),
                Caption = "Alias",
                Position = position,
                Address = address,
                IsHidden  =true ,
            };
        }
    }


    /// <summary>
    /// Required ComboBox with caption Store. It binds FeeComponentId in
    /// MstFeeStructureFeeComponents, and its group Id comes from MstTypeId.Agents.
    /// </summary>
    public struct BFDStore
    {
        public FMstColumnPropertiesData colData;

        public BFDStore(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = MstColNames.FeeComponentId.ToString(),
                DataType = FDataTypes.ComboBox.ToString(),
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeId.Agents) },
                TableName = MstTableNames.MstFeeStructureFeeComponents.ToString(),
                TableColumnName = MstColNames.FeeComponentId.ToString(),
                Caption = "Store",
                Position = position,             
                Address = address,
                IsRequired = true,
                 Width = 150,
            };
        }
    }

    /// <summary>
    /// Required column of type Searchable with caption Product and its group Id from
    /// MstTypeId.Products. Its ColumnName and TableColumnName are both PayModeId, in MstPayModes.
    /// </summary>
    public struct BFDProducts
    {
        public FMstColumnPropertiesData colData;

        public BFDProducts(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = MstColNames.PayModeId.ToString(),
                DataType = FDataTypes.Searchable.ToString(),
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeId.Products) },
                TableName = MstTableNames.MstPayModes.ToString(),
                TableColumnName = MstColNames.PayModeId.ToString(),
                Caption = "Product",
                Position = position,
                Address = address,
                IsRequired = true,
                Width = 200,
            };
        }
    }

    /// <summary>
    /// Required combo whose ColumnName is Branch but whose TableColumnName is BranchId. Its table
    /// name comes from FMstTables rather than MstTableNames. It sets DuplicateValidation, which
    /// only BFDSize also sets in this set.
    /// </summary>
    public struct BFDBranches
    {
        public FMstColumnPropertiesData colData;

        public BFDBranches(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = MstColNames.Branch.ToString(),
                DataType = FDataTypes.ComboBox.ToString(),
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeGroups.Branches) },
                TableName = FMstTables.MstBranches.ToString(),
                TableColumnName = MstColNames.BranchId.ToString(),
                Caption = "Branches",
                Position = position,
                Address = address,
                IsRequired = true,
                Width = 200,
                DuplicateValidation = true,
            };
        }
    }

    /// <summary>
    /// Required column for ItemId in MstDiscStructureBody. DataType is the literal string
    /// "ComboWithGroup" rather than the name of an FDataTypes member. Its group Id comes from
    /// MstTypeGroups.ItemManagement, and its width is 270.
    /// </summary>
    public struct BFDProducts1
    {
        public FMstColumnPropertiesData colData;

        public BFDProducts1(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = MstColNames.ItemId.ToString(),
                DataType = "ComboWithGroup",
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeGroups.ItemManagement) },
                TableName = MstTableNames.MstDiscStructureBody.ToString(),
                TableColumnName = MstColNames.ItemId.ToString(),
                Caption = "Product/Group/Brand/Category",
                Position = position,
                Address = address,
                IsRequired = true,
                Width = 270,
            };
        }
    }

    /// <summary>
    /// String column for CurrencySymbol in MstCurrency, with no width or lookup group.
    /// </summary>
    public struct MstCurrencySymbol
    {
        public FMstColumnPropertiesData colData;
        /// <summary>
        /// Same shape as the other constructors: only Position and Address vary between instances.
        /// </summary>
        public MstCurrencySymbol(int position,string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = MstColNames.CurrencySymbol.ToString(),
                DataType = FDataTypes.String.ToString(),
                TableName = MstTableNames.MstCurrency.ToString(),
                TableColumnName = MstColNames.CurrencySymbol.ToString(),
                Caption = "Currency Symbol",
                Position = position,
                Address = address,
            };
        }
    }
    /// <summary>
    /// String column for CurrencyCountry in MstCurrency, built the same way as MstCurrencySymbol.
    /// </summary>
    public struct MstCurrencyCountry
    {
        public FMstColumnPropertiesData colData;
        /// <summary>
        /// position and address pass straight through; the remaining settings are constant.
        /// </summary>
        public MstCurrencyCountry(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = MstColNames.CurrencyCountry.ToString(),
                DataType = FDataTypes.String.ToString(),
                TableName = MstTableNames.MstCurrency.ToString(),
                TableColumnName = MstColNames.CurrencyCountry.ToString(),
                Caption = "Currency Country",
                Position = position,
                Address = address,
            };
        }
    }

    /// <summary>
    /// Checkbox for QtyBase in MstDiscStructureHeader. It is the only column here on the header
    /// table; the BFDD and BFDAddl structs target MstDiscStructureBody.
    /// </summary>
    public struct MstQtyBase
    {
        public FMstColumnPropertiesData colData;
        /// <summary>
        /// No width is set, so the record keeps the starting Width of FMstColumnPropertiesData.
        /// </summary>
        public MstQtyBase(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = MstColNames.QtyBase.ToString(),
                DataType = FDataTypes.CheckBox.ToString(),
                TableName = MstTableNames.MstDiscStructureHeader.ToString(),
                TableColumnName = MstColNames.QtyBase.ToString(),
                Caption = "Qty Base",
                Position = position,
                Address = address,
            };
        }
    }

    /// <summary>
    /// Required String column for FromTime in MstShiftTimings. It also attaches a CommonMstData
    /// whose Name is "00:00"; no other structs here except MstToTime set CommonMst.
    /// </summary>
    public struct MstFromTime
    {
        public FMstColumnPropertiesData colData;
        /// <summary>
        /// A fresh CommonMstData is created on each call, so separate instances do not share that
        /// object through this code.
        /// </summary>
        public MstFromTime(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = MstColNames.FromTime.ToString(),
                DataType = FDataTypes.String.ToString(),
                TableName = MstTableNames.MstShiftTimings.ToString(),
                TableColumnName = MstColNames.FromTime.ToString(),
                CommonMst = new CommonMstData() { Name="00:00"},
                Caption = "From Time",
                Position = position,
                Address = address,
                IsRequired = true,
            };
        }
    }

    /// <summary>
    /// Required String column for ToTime in MstShiftTimings, with the same "00:00" CommonMst name
    /// as MstFromTime.
    /// </summary>
    public struct MstToTime
    {
        public FMstColumnPropertiesData colData;
        /// <summary>
        /// Nothing here compares ToTime with FromTime; each record is built on its own.
        /// </summary>
        public MstToTime(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = MstColNames.ToTime.ToString(),
                DataType = FDataTypes.String.ToString(),
                TableName = MstTableNames.MstShiftTimings.ToString(),
                TableColumnName = MstColNames.ToTime.ToString(),
                CommonMst = new CommonMstData() { Name="00:00"},
                Caption = "To Time",
                Position = position,
                Address = address,
                IsRequired = true,
            };
        }
    }

    /// <summary>
    /// Column for Qty in MstDiscStructureBody, using the Quantity data type and width 150.
    /// </summary>
    public struct BFDDQty
    {
        public FMstColumnPropertiesData colData;
        /// <summary>
        /// Only position and address vary; all other properties are fixed.
        /// </summary>
        public BFDDQty(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = MstColNames.Qty.ToString(),
                DataType = FDataTypes.Quantity.ToString(),
                TableName = MstTableNames.MstDiscStructureBody.ToString(),
                TableColumnName = MstColNames.Qty.ToString(),
                Caption = "Qty",
                Position = position,
                Address = address,
                  Width = 150,

            };
        }
    }

    /// <summary>
    /// Column for DiscPerQty in MstDiscStructureBody, using the QuantityPrice data type, with
    /// caption "Disc/Qty".
    /// </summary>
    public struct BFDDiscPerQty
    {
        public FMstColumnPropertiesData colData;

        public BFDDiscPerQty(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = MstColNames.DiscPerQty.ToString(),
                DataType = FDataTypes.QuantityPrice.ToString(),
                TableName = MstTableNames.MstDiscStructureBody.ToString(),
                TableColumnName = MstColNames.DiscPerQty.ToString(),
                Caption = "Disc/Qty",
                Position = position,
                Address = address,
                Width = 150,

            };
        }
    }
    /// <summary>
    /// Column for DiscRate in MstDiscStructureBody, using the AmountPrice data type. Unlike its
    /// neighbours it sets no Width.
    /// </summary>
    public struct BFDDiscRate
    {
        public FMstColumnPropertiesData colData;
        public BFDDiscRate(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = MstColNames.DiscRate.ToString(),
                DataType = FDataTypes.AmountPrice.ToString(),
                TableName = MstTableNames.MstDiscStructureBody.ToString(),
                TableColumnName = MstColNames.DiscRate.ToString(),
                Caption = "Disc Rate",
                Position = position,
                Address = address,
            };
        }
    }
    /// <summary>
    /// Numeric column whose ColumnName is DiscRate but whose table is ChitFundAuctionInfo and
    /// TableColumnName is Raised. It shares a ColumnName with BFDDiscRate while storing to a
    /// different table and column.
    /// </summary>
    public struct BFDDiscRateCombo
    {
        public FMstColumnPropertiesData colData;
        /// <summary>
        /// Despite the struct's name, DataType is Numeric and no MstTypeGroup is set.
        /// </summary>
        public BFDDiscRateCombo(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = MstColNames.DiscRate.ToString(),
                DataType = FDataTypes.Numeric.ToString(),
                TableName = MstTableNames.ChitFundAuctionInfo.ToString(),
                TableColumnName = MstColNames.Raised.ToString(),
                Caption = "Disc Rate",
                Position = position,
                Address = address,
            };
        }
    }

    /// <summary>
    /// Column for AddlDiscRate in MstDiscStructureBody, using the AmountPrice data type and width
    /// 150.
    /// </summary>
    public struct BFDAddlDiscRate
    {
        public FMstColumnPropertiesData colData;

        public BFDAddlDiscRate(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = MstColNames.AddlDiscRate.ToString(),
                DataType = FDataTypes.AmountPrice.ToString(),
                TableName = MstTableNames.MstDiscStructureBody.ToString(),
                TableColumnName = MstColNames.AddlDiscRate.ToString(),
                Caption = "Addl Disc Rate",
                Position = position,
                Address = address,
                Width = 150,

            };
        }
    }



    /// <summary>
    /// Required column for Sequence in MstSizeSequence, using the Number data type rather than
    /// Numeric.
    /// </summary>
    public struct MstSequence
    {
        public FMstColumnPropertiesData colData;

        public MstSequence(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = MstColNames.Sequence.ToString(),
                DataType = FDataTypes.Number.ToString(),
                TableName = MstTableNames.MstSizeSequence.ToString(),
                TableColumnName = MstColNames.Sequence.ToString(),
                Caption = "Sequence",
                Position = position,
                Address = address,
                Width = 200,
                IsRequired = true,
            };
        }
    }

    /// <summary>
    /// Required ComboBox for SizeId in MstSizeSet, with its group Id from MstTypeId.Size and
    /// DuplicateValidation set. MstType is built here with an object initializer without
    /// parentheses, which has the same effect as new MstType().
    /// </summary>
    public struct BFDSize
    {
        public FMstColumnPropertiesData colData;

        public BFDSize(int position, string address)
        {
            colData = new FMstColumnPropertiesData()
            {
                ColumnName = MstColNames.SizeId.ToString(),
                DataType = FDataTypes.ComboBox.ToString(),
                TableName = MstTableNames.MstSizeSet.ToString(),
                TableColumnName = MstColNames.SizeId.ToString(),
                MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeId.Size) },
                Caption = "Size",
                Position = position,
                Address = address,
                Width = 150,
                IsRequired = true,
                DuplicateValidation = true,
            };
        }
    }
}
