/*
 * Column definitions for the read-only fields of a transaction header that show the selected
 * party's details. Each struct builds one TransColumnPropertiesData in its constructor. The
 * calling screen supplies the position and address, and the struct fixes the name, caption, width
 * and string type. Callers read colData after construction. A struct's default constructor leaves
 * that field null, so only the two-argument constructor gives a usable column.
 */
using CalroVio.Enums;
using CalveRel.Constants;

namespace FI_TransDesigner.Enums
{
    /// <summary>
    /// Header columns that show the details of the selected party (filled by
    /// LandevelTransHelper.GetHeaderPartyDetails). They are read-only and have no table mapping;
    /// Address2 and Email start hidden. The column names are the keys that the header data, the
    /// WhatsApp message read (PartyAdd1, PartyMobile, ...), as in the finance screens.
    /// </summary>
    public struct FI_PartyAdd1
    {
        /// <summary>
        /// Exposed as a public field so the screen can read the built column, or adjust it,
        /// straight after construction.
        /// </summary>
        public TransColumnPropertiesData colData;

        /// <summary>
        /// position orders the column among the header's columns, and address names the header
        /// group it belongs to. Both come from the caller and are used as given, without checks.
        /// </summary>
        public FI_PartyAdd1(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FI_PartyColumnNames.PartyAdd1,
                DataType = FDataTypes.String.ToString(),
                Position = position,
                Address = address,
                Caption = "Party Address1",
                Width = 150,
                IsReadOnly = true
            };
        }
    }
    /// <summary>
    /// Same shape as FI_PartyAdd1, but IsHidden is also set. The column is still part of the header
    /// data, so its value can be filled and read while it is not shown.
    /// </summary>
    public struct FI_PartyAdd2
    {
        public TransColumnPropertiesData colData;

        public FI_PartyAdd2(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FI_PartyColumnNames.PartyAdd2,
                DataType = FDataTypes.String.ToString(),
                Position = position,
                Address = address,
                Caption = "Party Address2",
                Width = 150,
                IsReadOnly = true,
                IsHidden = true
            };
        }
    }
    public struct FI_PartyEmail
    {
        public TransColumnPropertiesData colData;

        public FI_PartyEmail(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FI_PartyColumnNames.PartyEmail,
                DataType = FDataTypes.String.ToString(),
                Position = position,
                Address = address,
                Caption = "Party Email",
                Width = 150,
                IsReadOnly = true,
                IsHidden = true
            };
        }
    }
    public struct FI_PartyMobile
    {
        public TransColumnPropertiesData colData;

        public FI_PartyMobile(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FI_PartyColumnNames.PartyMobile,
                DataType = FDataTypes.String.ToString(),
                Position = position,
                Address = address,
                Caption = "Party Mobile",
                Width = 150,
                IsReadOnly = true
            };
        }
    }
    /// <summary>
    /// The GST number is held as a string, so leading zeros and letters in it are kept.
    /// </summary>
    public struct FI_PartyGST
    {
        public TransColumnPropertiesData colData;

        public FI_PartyGST(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FI_PartyColumnNames.PartyGST,
                DataType = FDataTypes.String.ToString(),
                Position = position,
                Address = address,
                Caption = "Party GST",
                Width = 150,
                IsReadOnly = true
            };
        }
    }
    /// <summary>
    /// Party TIN for the smart-invoice upload; the sales screens fill FCols.PartyTIN from the
    /// party's registration info.
    /// </summary>
    public struct FI_PartyTIN
    {
        public TransColumnPropertiesData colData;

        /// <summary>
        /// Unlike its siblings, this column takes its name from the FCols enum instead of
        /// FI_PartyColumnNames, and its width is 120 instead of 150.
        /// </summary>
        public FI_PartyTIN(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.PartyTIN.ToString(),
                DataType = FDataTypes.String.ToString(),
                Position = position,
                Address = address,
                Caption = "Party TIN",
                Width = 120,
                IsReadOnly = true
            };
        }
    }
    /// <summary>
    /// This is the only party column that sets neither IsReadOnly nor IsHidden, so both take
    /// whatever defaults TransColumnPropertiesData has, and its width is 100.
    /// </summary>
    public struct FI_PartyBranchId
    {
        public TransColumnPropertiesData colData;

        public FI_PartyBranchId(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FI_PartyColumnNames.PartyBranchId,
                DataType = FDataTypes.String.ToString(),
                Position = position,
                Address = address,
                Caption = "Party Branch Id",
                Width = 100
            };
        }
    }
    /// <summary>Keys of the party detail columns in the header data.</summary>
    public static class FI_PartyColumnNames
    {
        /// <summary>
        /// The strings themselves, not the constant names, are the keys in the header data.
        /// Changing a value breaks every lookup that reads the old key.
        /// </summary>
        public const string PartyAdd1 = "PartyAdd1";
        public const string PartyAdd2 = "PartyAdd2";
        public const string PartyEmail = "PartyEmail";
        public const string PartyMobile = "PartyMobile";
        public const string PartyGST = "PartyGST";
        public const string PartyBranchId = "PartyBranchId";
    }
}
