/*
 * Describes, one struct per column, how a transaction grid or form lays out its complaint, job
 * card, warranty-claim, payment-instrument, feedback, invoice and product columns. Each
 * constructor takes the column's position and address from the caller and stores a new
 * TransColumnPropertiesData in colData. That object gets a fixed ColumnName, DataType, Caption and
 * Width, plus any of the IsRequired, IsReadOnly and IsHidden flags the struct sets. Stored columns
 * also name a TableName and TableColumnName, and some list columns carry a MstTypeGroup whose Id
 * is a group constant passed through Convert.ToInt64. The structs share no state, so they can be
 * built in any order and any number of times.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using System;

namespace PelbeRio.Transactions
{
    /// <summary>
    /// The complaint master, a ComboBox; a read-only one shows the complaint's name. It is
    /// always required and maps to the service complaints table.
    /// </summary>
    public struct Auto_ComplaintId
    {
        /// <summary>
        /// The only field, public and not readonly, so a caller can replace it after construction.
        /// A default or parameterless instance of any struct here leaves colData at its default
        /// value, because only the explicit constructor assigns it.
        /// </summary>
        public TransColumnPropertiesData colData;
        /// <summary>
        /// isReadOnly defaults to false, so a call that passes only position and address gives an
        /// editable column.
        /// </summary>
        public Auto_ComplaintId(int position, string address, bool isReadOnly = false)
        {
            // ColumnName and TableColumnName both come from the ComplaintId constant, so the grid
            // name and the stored name are the same text. At 250, the width is the largest set
            // anywhere in this file.
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoTransCols.ComplaintId.ToString(),
                DataType = FDataTypes.ComboBox.ToString(),
                MstTypeGroup = new MstType
                {
                    Id = Convert.ToInt64(MstTypeGroups.ComplaintType)
                },
                Position = position,
                Address= address,
                Caption = "Complaints",
                Width = 250,
                IsRequired=true,
                IsReadOnly = isReadOnly,
                TableName = AutoTables.FI_Trans_Auto_ServiceComplaints.ToString(),
                TableColumnName = AutoTransCols.ComplaintId.ToString()

            };
        }
    }
    /// <summary>
    /// Stored in the same service-complaints table as Auto_ComplaintId but, unlike it, not
    /// required; as a Strings column it carries no MstTypeGroup.
    /// </summary>
    public struct Auto_LineInfo
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// As in Auto_ComplaintId, isReadOnly is optional and false when omitted.
        /// </summary>
        public Auto_LineInfo(int position, string address, bool isReadOnly = false)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoTransCols.LineInfo.ToString(),
                DataType = FDataTypes.Strings.ToString(),
                Position = position,
                Address= address,
                Caption = "Line Info",
                Width = 150,
                IsReadOnly=isReadOnly,
                TableName = AutoTables.FI_Trans_Auto_ServiceComplaints.ToString(),
                TableColumnName = AutoTransCols.LineInfo.ToString()

            };
        }
    }
    /// <summary>
    /// Issue type for a products row, stored in FI_Trans_Auto_Products next to Auto_ClaimId.
    /// </summary>
    public struct Auto_IssueTypeId
    {
        public TransColumnPropertiesData colData;
        public Auto_IssueTypeId(int position, string address)
        {
            // This struct and Auto_LabourIssueTypeId take their list id from
            // MstTypeId.Auto_IssueTypeId. Every other MstTypeGroup in this file comes from
            // MstTypeGroups, so the two issue-type columns carry the same Id.
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoTransCols.IssueTypeId.ToString(),
                DataType = FDataTypes.ComboBox.ToString(),
                MstTypeGroup = new MstType
                {
                    Id = Convert.ToInt64(MstTypeId.Auto_IssueTypeId)
                },
                Position = position,
                Address = address,
                TableName = AutoTables.FI_Trans_Auto_Products.ToString(),
                TableColumnName = AutoTransCols.IssueTypeId.ToString(),
                Caption = "Issue Type",
                Width=150

            };
        }
    }
    /// <summary>
    /// Same caption, width and list id as Auto_IssueTypeId, but stored in the labour products
    /// table.
    /// </summary>
    public struct Auto_LabourIssueTypeId
    {
        public TransColumnPropertiesData colData;
        public Auto_LabourIssueTypeId(int position, string address)
        {
            // ColumnName comes from AutoTransCols while TableColumnName comes from AutoTablescols,
            // so renaming one constant does not rename the other.
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoTransCols.LIssueTypeId.ToString(),
                DataType = FDataTypes.ComboBox.ToString(),
                MstTypeGroup = new MstType
                {
                    Id = Convert.ToInt64(MstTypeId.Auto_IssueTypeId)
                },
                Position = position,
                Address = address,
                TableName = AutoTables.FI_Trans_Auto_LabourProducts.ToString(),
                TableColumnName = AutoTablescols.LIssueTypeId.ToString(),
                Caption = "Issue Type",
                Width = 150

            };
        }
    }
    /// <summary>
    /// Claim list column in the products table, with its group from the claims-type constant.
    /// Neither IsRequired nor IsReadOnly is set here.
    /// </summary>
    public struct Auto_ClaimId
    {
        public TransColumnPropertiesData colData;
        public Auto_ClaimId(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoTransCols.ClaimId.ToString(),
                DataType = FDataTypes.ComboBox.ToString(),
                MstTypeGroup = new MstType
                {
                    Id = Convert.ToInt64(MstTypeGroups.Auto_ClaimsType)
                },
                Position = position,
                Address = address,
                Caption = "Claim",
                Width = 150,
                TableName = AutoTables.FI_Trans_Auto_Products.ToString(),
                TableColumnName = AutoTransCols.ClaimId.ToString()
            };
        }
    }
    public struct Auto_JBInvoiceNo
    {
        public TransColumnPropertiesData colData;
        public Auto_JBInvoiceNo(int position, string address)
        {
            // The grid name is the JobcardTransId text but the stored name is JBInvoiceNo, so code
            // that looks the column up by name must use JobcardTransId. Auto_JBITransId and
            // Auto_JobcardLinkedId produce the same ColumnName and differ only in data type and
            // mapping.
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoTransCols.JobcardTransId.ToString(),
                DataType = FDataTypes.Long.ToString(),
                Caption = "JI VNo",
                Width = 150,
                Position = position,
                Address = address,
                IsReadOnly = true,
                TableColumnName = AutoTransCols.JBInvoiceNo.ToString(),
                TableName = AutoTables.FI_Trans_Auto_WarrantyClaims.ToString(),
            };
        }
    }
    /// <summary>
    /// Shares the "JI VNo" caption, width, read-only flag and stored target (JBInvoiceNo in the
    /// warranty-claims table) with Auto_JBInvoiceNo.
    /// </summary>
    public struct Auto_JobCardVoucherNo
    {
        public TransColumnPropertiesData colData;
        public Auto_JobCardVoucherNo(int position, string address)
        {
            // Differs from Auto_JBInvoiceNo in ColumnName (JobCardVNo) and in DataType, TransNo
            // here against Long there.
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoTransCols.JobCardVNo.ToString(),
                DataType = FDataTypes.TransNo.ToString(),
                Caption = "JI VNo",
                Width = 150,
                Position = position,
                Address = address,
                IsReadOnly = true,
                TableColumnName = AutoTransCols.JBInvoiceNo.ToString(),
                TableName = AutoTables.FI_Trans_Auto_WarrantyClaims.ToString(),

            };
        }
    }
    /// <summary>
    /// Serial-number column flagged both hidden and read-only, yet still mapped to JIRNo in the
    /// warranty-claims table.
    /// </summary>
    public struct Auto_JIRNo
    {
        public TransColumnPropertiesData colData;
        public Auto_JIRNo(int position, string address)
        {
            // At 90, the width is narrower than the other warranty-claim columns, which use 150.
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoTransCols.JIRNo.ToString(),
                DataType = FDataTypes.SrNo.ToString(),
                Caption = "JI RNo",
                Width = 90,
                IsReadOnly = true,
                IsHidden = true,
                Position = position,
                Address = address,
                TableColumnName = AutoTransCols.JIRNo.ToString(),
                TableName = AutoTables.FI_Trans_Auto_WarrantyClaims.ToString(),

            };
        }
    }
    /// <summary>
    /// The warranty-claim vehicle, a vehicle master, cannot be edited.
    /// </summary>
    public struct Auto_BVehicleId
    {
        public TransColumnPropertiesData colData;
        public Auto_BVehicleId(int position, string address)
        {
            // ColumnName and TableColumnName both come from WCVehicleId. The DataType is Combo
            // rather than ComboBox, and no MstTypeGroup is set, unlike the complaint and claim
            // lists.
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoTransCols.WCVehicleId.ToString(),
                DataType = FDataTypes.Combo.ToString(),
                Caption = "Vehicle",
                Width = 150,
                IsReadOnly = true,
                Position = position,
                Address = address,
                TableColumnName = AutoTransCols.WCVehicleId.ToString(),
                TableName = AutoTables.FI_Trans_Auto_WarrantyClaims.ToString(),

            };
        }
    }
    /// <summary>
    /// Hidden, read-only Long column that reuses the JobcardTransId grid name of Auto_JBInvoiceNo.
    /// It maps to LinkedId in the FLinkedData table instead of the warranty-claims table.
    /// </summary>
    public struct Auto_JBITransId
    {
        public TransColumnPropertiesData colData;
        public Auto_JBITransId(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoTransCols.JobcardTransId.ToString(),
                DataType = FDataTypes.Long.ToString(),
                Position = position,
                Address = address,
                Caption="JB VNo",
                Width=200,
                IsHidden=true,
                IsReadOnly=true,
                TableName = AutoTables.FLinkedData.ToString(),
                TableColumnName = AutoTransCols.LinkedId.ToString()
            };
        }
    }
    /// <summary>
    /// The job card master, a ComboBox; a read-only one shows the job card number.
    /// </summary>
    public struct Auto_JobCardNo
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// isReadOnly has no default here, so every caller must pick the editable or the read-only
        /// form.
        /// </summary>
        public Auto_JobCardNo(int position, string address, bool isReadOnly)
        {
            // No MstTypeGroup is set. ColumnName and TableColumnName are both JobcardId in the
            // service header table, and EditCatogery is AlphaNumeric.
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoTransCols.JobcardId.ToString(),
                DataType = FDataTypes.ComboBox.ToString(),
                TableName = AutoTables.FI_Trans_Auto_ServiceHeader.ToString(),
                TableColumnName = AutoTransCols.JobcardId.ToString(),
                Position = position,
                Address = address,
                IsRequired = true,
                IsReadOnly= isReadOnly,
                EditCatogery = EditCatogery.AlphaNumeric.ToString(),
                Caption = "Jobcard No",
                Width=200
            };
        }
    }
    public struct Auto_JobCardNumber
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Always read-only; the caller chooses only whether the column is hidden.
        /// </summary>
        public Auto_JobCardNumber(int position, string address, bool isHidden)
        {
            // The grid name is JbNo but the value maps to JobcardInvNo in the job-card number
            // details table. It uses the same "Jobcard No" caption and 200 width as
            // Auto_JobCardNo.
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoTransCols.JbNo.ToString(),
                DataType = FDataTypes.Strings.ToString(),
                Position = position,
                Address = address,
                IsReadOnly=true,
                Caption = "Jobcard No",
                Width = 200,
                IsHidden = isHidden,
                TableName = AutoTables.FI_Trans_Auto_JobcardNoDetails.ToString(),
                TableColumnName = AutoTransCols.JobcardInvNo.ToString()
            };
        }
    }
    /// <summary>
    /// Hidden, read-only TransNo column that also uses the JobcardTransId grid name.
    /// </summary>
    public struct Auto_JobcardLinkedId
    {
        public TransColumnPropertiesData colData;
        public Auto_JobcardLinkedId(int position, string address)
        {
            // It maps to JobcardId in the service header table, the same stored column as
            // Auto_JobCardNo.
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoTransCols.JobcardTransId.ToString(),
                DataType = FDataTypes.TransNo.ToString(),
                Position = position,
                Address = address,
                Caption = "JB Vno",
                Width = 200,
                IsHidden = true,
                IsReadOnly = true,
                TableName = AutoTables.FI_Trans_Auto_ServiceHeader.ToString(),
                TableColumnName = AutoTransCols.JobcardId.ToString()
            };
        }
    }
    /// <summary>
    /// Button column named from GetWCData. Like every Button column in this file, it sets no
    /// TableName or TableColumnName.
    /// </summary>
    public struct Auto_GetWarrantyClaimsData
    {
        public TransColumnPropertiesData colData;
        public Auto_GetWarrantyClaimsData(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoTransCols.GetWCData.ToString(),
                DataType = FDataTypes.Button.ToString(),
                Position = position,
                Address = address,
                Caption = "Get Data",
                Width=200
            };
        }
    }
    public struct Auto_WCSend
    {
        public TransColumnPropertiesData colData;
        public Auto_WCSend(int position, string address)
        {
            // Checkbox whose ColumnName and TableColumnName both come from Send, stored in the
            // warranty-claims table.
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoTransCols.Send.ToString(),
                DataType = FDataTypes._CheckBox.ToString(),
                Position = position,
                Address = address,
                Caption="Send",
                Width =100,
                TableColumnName=AutoTransCols.Send.ToString(),
                TableName=AutoTables.FI_Trans_Auto_WarrantyClaims.ToString()
            };
        }
    }
    /// <summary>
    /// Checkbox named Received with the caption "Del". Unlike Auto_WCSend, it sets no table
    /// mapping.
    /// </summary>
    public struct Auto_WCReceived
    {
        public TransColumnPropertiesData colData;
        public Auto_WCReceived(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoTransCols.Received.ToString(),
                DataType = FDataTypes._CheckBox.ToString(),
                Position = position,
                Address = address,
                Caption = "Del",
                Width = 60
            };
        }
    }
    /// <summary>
    /// Button column named WCDelete and captioned "Delete Rows", with no table mapping.
    /// </summary>
    public struct Auto_WCDelete
    {
        public TransColumnPropertiesData colData;
        public Auto_WCDelete(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoTransCols.WCDelete.ToString(),
                DataType = FDataTypes.Button.ToString(),
                Position = position,
                Address = address,
                Caption = "Delete Rows",
                Width = 110
            };
        }
    }
    /// <summary>
    /// FormuledAmount type, required, stored in the Amount field of FAccounts.
    /// </summary>
    public struct Auto_AmountCr
    {
        public TransColumnPropertiesData colData;
        public Auto_AmountCr(int position, string address)
        {
            // ColumnName and TableColumnName both come from AutoTransCols.Amount, while the table
            // name comes from FTables. EditCatogery is AlphaNumeric.
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoTransCols.Amount.ToString(),
                DataType = FDataTypes.FormuledAmount.ToString(),
                TableName = FTables.FAccounts.ToString(),
                TableColumnName = AutoTransCols.Amount.ToString(),
                Position = position,
                Caption = "Amount Cr",
                Address = address,
                Width = 100,
                IsRequired = true,
                EditCatogery = EditCatogery.AlphaNumeric.ToString(),
            };
        }
    }
    /// <summary>
    /// The four instrument columns share an ishidden flag and all map to FAccounts, so a
    /// screen can hide the set together.
    /// </summary>
    public struct Auto_InstrumentType
    {
        public TransColumnPropertiesData colData;
        public Auto_InstrumentType(int position, string address, bool ishidden)
        {
            // The only list column of the four instrument columns. ColumnName comes from FCols and
            // TableColumnName from FTableColumns, two separate constant sets, so the grid name and
            // stored name can differ.
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.InstrumentTypeId.ToString(),
                Caption = "Instrument Type",
                DataType = FDataTypes.ComboBox.ToString(),
                MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeGroups.InstrumentType) },
                TableName = FTables.FAccounts.ToString(),
                TableColumnName = FTableColumns.InstrumentType.ToString(),
                Position = position,
                IsHidden = ishidden,
                Address = address,
                Width = 150,
            };
        }
    }
    public struct Auto_InstrumentNo
    {
        public TransColumnPropertiesData colData;
        public Auto_InstrumentNo(int position, string address, bool ishidden)
        {
            // Plain Strings column, with the same FCols and FTableColumns split as
            // Auto_InstrumentType.
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.InstrumentNo.ToString(),
                Caption = "Instrument No",
                DataType = FDataTypes.Strings.ToString(),
                TableName = FTables.FAccounts.ToString(),
                TableColumnName = FTableColumns.InstrumentNo.ToString(),
                Position = position,
                Address = address,
                Width = 150,
                IsHidden = ishidden
            };
        }
    }
    public struct Auto_InstrumentDate
    {
        public TransColumnPropertiesData colData;
        public Auto_InstrumentDate(int position, string address, bool ishidden)
        {
            // Uses the CurrentDate data type, as do Auto_JRInvDate and the registration and
            // insurance date columns of the vehicle structs.
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.InstrumentDate.ToString(),
                Caption = "Instrument Date",
                DataType = FDataTypes.CurrentDate.ToString(),
                TableName = FTables.FAccounts.ToString(),
                TableColumnName = FTableColumns.InstrumentDate.ToString(),
                Position = position,
                Address = address,
                Width = 150,
                IsHidden = ishidden
            };
        }
    }
    public struct Auto_InstrumentDetails
    {
        public TransColumnPropertiesData colData;
        public Auto_InstrumentDetails(int position, string address, bool ishidden)
        {
            // Plain Strings column stored in FAccounts like the other instrument columns.
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.InstrumentDetails.ToString(),
                Caption = "Instrument Details",
                DataType = FDataTypes.Strings.ToString(),
                TableName = FTables.FAccounts.ToString(),
                TableColumnName = FTableColumns.InstrumentDetails.ToString(),
                Position = position,
                Address = address,
                Width = 150,
                IsHidden = ishidden
            };
        }
    }
    public struct Auto_Adjustments
    {
        public TransColumnPropertiesData colData;
        public Auto_Adjustments(int position, string address)
        {
            // Read-only Amount column named from FCols.Adjusted, with no table mapping.
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.Adjusted.ToString(),
                Caption = "Adjustments",
                DataType = FDataTypes.Amount.ToString(),
                Position = position,
                Address = address,
                Width = 150,
                IsReadOnly=true,
            };
        }
    }
    public struct Auto_FeedBack
    {
        public TransColumnPropertiesData colData;
        public Auto_FeedBack(int position, string address)
        {
            // Required text column stored in the customer-feedback table. Only this struct and
            // Auto_QCRemarks set Height, both to 60.
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoTransCols.FeedBack.ToString(),
                Caption = "Feed Back",
                DataType = FDataTypes.Strings.ToString(),
                Position = position,
                Address = address,
                Width = 200,
                Height=60,
                IsRequired=true,
                TableName=AutoTables.FI_Trans_Auto_FeedBackFromCustomerData.ToString(),
                TableColumnName=AutoTransCols.FeedBack.ToString(),
            };
        }
    }
    public struct Auto_QCRemarks
    {
        public TransColumnPropertiesData colData;
        public Auto_QCRemarks(int position, string address)
        {
            // Same size and table as Auto_FeedBack, but read-only and not required.
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoTransCols.QCRemarks.ToString(),
                Caption = "QC Remarks",
                DataType = FDataTypes.Strings.ToString(),
                Position = position,
                Address = address,
                Height = 60,
                Width = 200,
                IsReadOnly=true,
                TableName = AutoTables.FI_Trans_Auto_FeedBackFromCustomerData.ToString(),
                TableColumnName = AutoTransCols.QCRemarks.ToString(),
            };
        }
    }
    public struct Auto_Reason
    {
        public TransColumnPropertiesData colData;
        public Auto_Reason(int position, string address)
        {
            // Required ComboBox listing the OtherReasons group. Its table name comes from
            // AutoTables, while both column names come from FCols.Reason.
            colData = new TransColumnPropertiesData
            {
                ColumnName =  FCols.Reason.ToString(),
                DataType = FDataTypes.ComboBox.ToString(),
                MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeGroups.OtherReasons) },
                TableName = AutoTables.FTransReasons.ToString(),
                TableColumnName = FCols.Reason.ToString(),
                Caption = "Reason",
                Position = position,
                Address = address,
                IsRequired = true,
                Width = 200
            };
        }
    }
    public struct Auto_InvNo
    {
        public TransColumnPropertiesData colData;
        public Auto_InvNo(int position, string address)
        {
            // Required Strings column with no table mapping.
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoTransCols.InvoiceNo.ToString(),
                DataType = FDataTypes.Strings.ToString(),
                Caption = "Inv No",
                Position = position,
                Address = address,
                IsRequired = true,
                Width = 100
            };
        }
    }
    public struct Auto_InvNoFill
    {
        public TransColumnPropertiesData colData;
        public Auto_InvNoFill(int position, string address)
        {
            // Same caption and width as Auto_JInvNoFill; the two buttons differ only in
            // ColumnName, Fill here and JIFill there.
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoTransCols.Fill.ToString(),
                DataType = FDataTypes.Button.ToString(),
                Caption = "Fill",
                Position = position,
                Address = address,
                Width = 90
            };
        }
    }
    public struct Auto_JInvNoFill
    {
        public TransColumnPropertiesData colData;
        public Auto_JInvNoFill(int position, string address)
        {
            // Named JIFill, which sets this button apart from the Fill button of Auto_InvNoFill.
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoTransCols.JIFill.ToString(),
                DataType = FDataTypes.Button.ToString(),
                Caption = "Fill",
                Position = position,
                Address = address,
                Width = 90
            };
        }
    }
    public struct Auto_JInvVoucherNo
    {
        public TransColumnPropertiesData colData;
        public Auto_JInvVoucherNo(int position, string address)
        {
            // Hidden Strings column with no table mapping.
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoTransCols.JInvVoucherNo.ToString(),
                DataType = FDataTypes.Strings.ToString(),
                Caption = "JI Voucher No",
                Position = position,
                Address = address,
                Width = 200,
                IsHidden=true,
            };
        }
    }
    public struct Auto_JRInvDate
    {
        public TransColumnPropertiesData colData;
        public Auto_JRInvDate(int position, string address)
        {
            // Hidden CurrentDate column named JIRDate, with no table mapping.
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoTransCols.JIRDate.ToString(),
                DataType = FDataTypes.CurrentDate.ToString(),
                Caption = "JI Date",
                Position = position,
                Address = address,
                Width = 200,
                IsHidden=true,
            };
        }
    }
    public struct Auto_DocumentType
    {
        public TransColumnPropertiesData colData;
        public Auto_DocumentType(int position, string address)
        {
            // Plain Strings column with no table mapping.
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoTransCols.DocumentType.ToString(),
                DataType = FDataTypes.Strings.ToString(),
                Caption = "Document Type",
                Position = position,
                Address = address,
                Width = 200
            };
        }
    }
    public struct Auto_Select
    {
        public TransColumnPropertiesData colData;
        public Auto_Select(int position, string address)
        {
            // Checkbox with no table mapping, unlike Auto_WCSend.
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoTransCols.Select.ToString(),
                DataType = FDataTypes._CheckBox.ToString(),
                Caption = "Select",
                Position = position,
                Address = address,
                Width = 150
            };
        }
    }
    public struct Auto_EstimatedAmount
    {
        public TransColumnPropertiesData colData;
        public Auto_EstimatedAmount(int position, string address)
        {
            // FormuledAmount column like Auto_AmountCr, but not required and with no table
            // mapping.
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoTransCols.EstimatedAmount.ToString(),
                DataType = FDataTypes.FormuledAmount.ToString(),

                Caption = "Estimated Amount",
                Position = position,
                Address = address,
                Width = 200
            };
        }
    }
    /// <summary>
    /// Product names the Product master group and is stored as ProductId in FProducts; it is
    /// read-only.
    /// </summary>
    public struct Auto_Product
    {
        public TransColumnPropertiesData colData;
        public Auto_Product(int position, string address)
        {
            // ColumnName comes from FCols.ProductId and TableColumnName from
            // FTableColumns.ProductId. Because the column is both required and read-only, its
            // value must reach the row some other way than by typing in this column.
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.ProductId.ToString(),
                Caption = "Product",
                DataType = FDataTypes.Combo.ToString(),
                MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeGroups.Product) },
                TableName = FTables.FProducts.ToString(),
                TableColumnName = FTableColumns.ProductId.ToString(),
                Position = position,
                Address = address,
                IsRequired = true,
                Width = 200,
                IsReadOnly = true,
                EditCatogery = EditCatogery.AlphaNumeric.ToString()
            };
        }
    }
    /// <summary>
    /// The grid Qty column maps to Qty in FProducts; it is required and
    /// narrow (60).
    /// </summary>
    public struct Auto_ProductQty
    {
        public TransColumnPropertiesData colData;
        public Auto_ProductQty(int position, string address)
        {
            // The only column in this file with no Caption set, so Caption keeps the type's
            // default. DataType is FormuledQty.
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.Qty.ToString(),
                DataType = FDataTypes.FormuledQty.ToString(),
                TableName = FTables.FProducts.ToString(),
                TableColumnName = FTableColumns.Qty.ToString(),
                Position = position,
                Address = address,
                IsRequired = true,
                Width = 60,
                EditCatogery = EditCatogery.AlphaNumeric.ToString()
            };
        }
    }
    public struct Auto_ProductBaseUnit
    {
        public TransColumnPropertiesData colData;
        public Auto_ProductBaseUnit(int position, string address)
        {
            // Hidden, read-only ProperCase column that carries the Units group id but no table
            // mapping. It is the only column in this file with no Width set.
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.BaseUnit.ToString(),
                DataType = FDataTypes.ProperCase.ToString(),
                MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeGroups.Units) },
                Position = position,
                Address = address,
                Caption = "Base Unit",

                IsHidden = true,
                IsReadOnly = true,

            };
        }
    }
}
