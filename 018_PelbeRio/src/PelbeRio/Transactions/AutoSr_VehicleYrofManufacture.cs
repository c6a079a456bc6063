/*
 * Describes the vehicle registration, insurance and nominee columns in the same colData pattern as
 * the complaint structs: each constructor takes a position and address and fills a new
 * TransColumnPropertiesData. Each column here is read-only and 200 wide, and none sets a TableName
 * or any flag beyond IsReadOnly. Only the hypothecation and cubic-capacity columns set a
 * TableColumnName, each equal to their ColumnName. The structs share no state and can be built in
 * any order.
 */
using CalroVio.Enums;
using CalveRel.Constants;

namespace PelbeRio.Transactions
{
   /// <summary>
   /// Year of manufacture is a Strings column, not a date or number type.
   /// </summary>
   public struct AutoSr_VehicleYrofManufacture
    {
        public TransColumnPropertiesData colData;
        public AutoSr_VehicleYrofManufacture(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoTransCols.YrOfManufacture.ToString(),
                DataType = FDataTypes.Strings.ToString(),
                Caption = "Year of Manufacture",
                Position = position,
                Address = address,
                IsReadOnly = true,
                Width = 200,
            };
        }
    }
    public struct AutoSr_VehicleDateofReg
    {
        public TransColumnPropertiesData colData;
        public AutoSr_VehicleDateofReg(int position, string address)
        {
            // Uses the CurrentDate data type, as does the insurance due date column.
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoTransCols.DateofReg.ToString(),
                DataType = FDataTypes.CurrentDate.ToString(),
                Caption = "Date of Registration",
                Position = position,
                Address = address,
                IsReadOnly = true,
                Width = 200,
            };
        }
    }
    public struct AutoSr_VehicleLocofRTA
    {
        public TransColumnPropertiesData colData;
        public AutoSr_VehicleLocofRTA(int position, string address)
        {
            // Plain Strings column named LocationOfRTA.
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoTransCols.LocationOfRTA.ToString(),
                DataType = FDataTypes.Strings.ToString(),
                Caption = "Location of RTA",
                Position = position,
                Address = address,
                Width = 200,
                IsReadOnly = true
            };
        }
    }
    public struct AutoSr_VehicleKey
    {
        public TransColumnPropertiesData colData;
        public AutoSr_VehicleKey(int position, string address)
        {
            // Plain Strings column named VehicleKey and captioned "Key".
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoTransCols.VehicleKey.ToString(),
                DataType = FDataTypes.Strings.ToString(),
                Caption = "Key",
                Position = position,
                Address = address,
                IsReadOnly = true,
                Width = 200
            };
        }
    }
    public struct AutoSr_VehicleColorId
    {
        public TransColumnPropertiesData colData;
        public AutoSr_VehicleColorId(int position, string address)
        {
            // ProperCase like Auto_ProductBaseUnit, but with no MstTypeGroup, so no list group is
            // attached.
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoTransCols.ColorId.ToString(),
                DataType = FDataTypes.ProperCase.ToString(),
                Caption = "Color",
                Position = position,
                Address = address,
                Width = 200,
                IsReadOnly = true
               
            };
        }
    }
    public struct AutoSr_VehicleHypothecation
    {
        public TransColumnPropertiesData colData;
        public AutoSr_VehicleHypothecation(int position, string address)
        {
            // One of the two columns here that set TableColumnName, using the same constant as
            // ColumnName; no TableName goes with it.
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoTransCols.Hypothecation.ToString(),
                DataType = FDataTypes.Strings.ToString(),
                Caption = "Hypothecation",
                TableColumnName = AutoTransCols.Hypothecation.ToString(),
                Position = position,
                Address = address,
                IsReadOnly=true,
                Width=200,
            };
        }
    }
    public struct AutoSr_VehicleCubicCapcity
    {
        public TransColumnPropertiesData colData;
        public AutoSr_VehicleCubicCapcity(int position, string address)
        {
            // Cubic capacity is held as Strings, with TableColumnName set the same way as for
            // hypothecation.
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoTransCols.CubicCapacity.ToString(),
                DataType = FDataTypes.Strings.ToString(),
                Caption = "Cubic Capacity",
                TableColumnName = AutoTransCols.CubicCapacity.ToString(),
                Position = position,
                Address = address,
                IsReadOnly = true,
                Width = 200,
            };
        }
    }
    public struct AutoSr_VehicleFuelUsed
    {
        public TransColumnPropertiesData colData;
        public AutoSr_VehicleFuelUsed(int position, string address)
        {
            // Plain Strings column named FuelUsed.
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoTransCols.FuelUsed.ToString(),
                DataType = FDataTypes.Strings.ToString(),
                Caption = "Fuel Used",
                Position = position,
                Address = address,
                IsReadOnly = true,
                Width = 200
            };
        } 
    }
    public struct AutoSr_InsuranceValue
    {
        public TransColumnPropertiesData colData;
        public AutoSr_InsuranceValue(int position, string address)
        {
            // Amount column, as is the insurance premium column.
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoTransCols.InsuranceValue.ToString(),
                DataType = FDataTypes.Amount.ToString(),
                Caption = "Insurance Value",
                Position = position,
                Address = address,
                IsReadOnly = true,
                Width = 200
            };
        }
    }
    public struct AutoSr_InsurancePremimum
    {
        public TransColumnPropertiesData colData;
        public AutoSr_InsurancePremimum(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoTransCols.InsurancePremium.ToString(),
                DataType = FDataTypes.Amount.ToString(),
                Caption = "Insurance Premimum",
                Position = position,
                Address = address,
                Width = 200,
                IsReadOnly = true,
                
            };
        }
    }
    public struct AutoSr_InsuranceDueDate
    {
        public TransColumnPropertiesData colData;
        public AutoSr_InsuranceDueDate(int position, string address)
        {
            // ColumnName is InsuranceDueDate while the caption reads "Insurance Date".
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoTransCols.InsuranceDueDate.ToString(),
                DataType = FDataTypes.CurrentDate.ToString(),
                Caption = "Insurance Date",
                Position = position,
                Address = address,
                Width = 200,
                IsReadOnly = true,
            };
        }
    }
    public struct AutoSr_NomineeName
    {
        public TransColumnPropertiesData colData;
        public AutoSr_NomineeName(int position, string address)
        {
            // First of the three nominee columns, which differ only in name and caption.
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoTransCols.NomineeName.ToString(),
                DataType = FDataTypes.Strings.ToString(),
                Caption = "Nominee Name",
                Position = position,
                Address = address,
                Width = 200,
                IsReadOnly = true,
            };
        }
    }
    public struct AutoSr_NomineeAge
    {
        public TransColumnPropertiesData colData;
        public AutoSr_NomineeAge(int position, string address)
        {
            // Nominee age is a Strings column, so it holds text rather than a number type.
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoTransCols.NomineeAge.ToString(),
                DataType = FDataTypes.Strings.ToString(),
                Caption = "Nominee Age",
                Position = position,
                Address = address,
                Width = 200,
                IsReadOnly = true,
            };
        }
    }
    public struct AutoSr_NomineeRelation
    {
        public TransColumnPropertiesData colData;
        public AutoSr_NomineeRelation(int position, string address)
        {
            // Plain Strings column named NomineeRelation.
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoTransCols.NomineeRelation.ToString(),
                DataType = FDataTypes.Strings.ToString(),
                Caption = "Nominee Relation",
                Position = position,
                Address = address,
                Width = 200,
                IsReadOnly = true,
            };
        }
    }
}
