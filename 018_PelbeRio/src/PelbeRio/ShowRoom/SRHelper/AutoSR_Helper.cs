/*
 * Defines one small struct per column. Each struct turns a position and an address, plus a few
 * visibility or edit flags for some of them, into a filled TransColumnPropertiesData held in its
 * public colData field. Callers build the struct and read colData. Nothing else is kept, so every
 * construction yields its own column definition and no state is shared. Column and table names
 * come from enum members through ToString, so a column keyed by AutoSR_TransCols.PAV carries the
 * string "PAV". AutoSR_Hypothecation alone composes other structs: it builds the two financer
 * columns first and attaches them as linked columns of its own checkbox.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Markup;

namespace PelbeRio.ShowRoom.SRHelper
{
    #region SalesIndent

    /// <summary>
    /// Read-only decimal amount column. It is keyed as "PAV" but stored in the "AV" column of
    /// FI_Trans_ASM_SIProducts. Any lookup by ColumnName must therefore use PAV, while anything
    /// writing to the table targets AV.
    /// </summary>
    public struct AutoSR_SIAV
    {
        /// <summary>
        /// This field is the whole product of the struct. It is set once by the constructor, and
        /// callers read it straight after construction, as in new AutoSR_SIAV(3, addr).colData.
        /// </summary>
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Position and address are copied as given with no checks, so a null address or a position
        /// already used by another column passes into the definition unchanged.
        /// </summary>
        public AutoSR_SIAV(int position, string address)
        {
            // A C# struct constructor must assign every field before it returns, and this single
            // object-initializer assignment is what satisfies that rule for colData.
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoSR_TransCols.PAV.ToString(),
                DataType = FDataTypes.fDecimal.ToString(),
                Position = position,
                Address = address,
                Caption = "AV",
                Width = 100,
                IsReadOnly = true,
                TableName = AutoSR_Tables.FI_Trans_ASM_SIProducts.ToString(),
                TableColumnName = AutoSR_TransCols.AV.ToString()
            };
        }
    }

    /// <summary>
    /// Hidden, read-only CGST rate, typed FDouble while the matching amount columns use fDecimal.
    /// It is keyed as "PCGSTRate" but stored in "CGSTRate", so the key and the stored name differ
    /// by the leading P.
    /// </summary>
    public struct AutoSR_SICGSTRate
    {
        public TransColumnPropertiesData colData;
        public AutoSR_SICGSTRate(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoSR_TransCols.PCGSTRate.ToString(),
                DataType = FDataTypes.FDouble.ToString(),
                Position = position,
                Address = address,
                Caption = "CGST Rate",
                Width = 100,
                IsReadOnly = true,
                IsHidden = true,
                TableName = AutoSR_Tables.FI_Trans_ASM_SIProducts.ToString(),
                TableColumnName = AutoSR_TransCols.CGSTRate.ToString()
            };
        }
    }

    /// <summary>
    /// Hidden, read-only CGST amount, and it sets no Caption. The key comes from
    /// AutoSR_TransCols.PCGST and the table column from FCols.PCGST. ToString returns the member
    /// name, so both yield "PCGST" even though the enums differ.
    /// </summary>
    public struct AutoSR_SICGST
    {
        public TransColumnPropertiesData colData;
        public AutoSR_SICGST(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoSR_TransCols.PCGST.ToString(),
                DataType = FDataTypes.fDecimal.ToString(),
                TableName = AutoSR_Tables.FI_Trans_ASM_SIProducts.ToString(),
                TableColumnName = FCols.PCGST.ToString(),
                Position = position,
                Address = address,
                Width = 110,
                IsHidden = true,
                IsReadOnly = true,
                EditCatogery = EditCatogery.None.ToString()
            };
        }
    }

    /// <summary>
    /// Hidden, read-only SGST rate, built the same way as the CGST rate: FDouble, width 100, key
    /// "PSGSTRate", stored in "SGSTRate" of the same products table.
    /// </summary>
    public struct AutoSR_SISGSTRate
    {
        public TransColumnPropertiesData colData;
        public AutoSR_SISGSTRate(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoSR_TransCols.PSGSTRate.ToString(),
                DataType = FDataTypes.FDouble.ToString(),
                Position = position,
                Address = address,
                Caption = "SGST Rate",
                Width = 100,
                IsReadOnly = true,
                IsHidden = true,
                TableName = AutoSR_Tables.FI_Trans_ASM_SIProducts.ToString(),
                TableColumnName = AutoSR_TransCols.SGSTRate.ToString()
            };
        }
    }

    /// <summary>
    /// Hidden, read-only SGST amount with no caption and width 110. Its key and its table column
    /// both resolve to "PSGST", the key from AutoSR_TransCols and the table column from FCols.
    /// </summary>
    public struct AutoSR_SISGST
    {
        public TransColumnPropertiesData colData;
        public AutoSR_SISGST(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoSR_TransCols.PSGST.ToString(),
                DataType = FDataTypes.fDecimal.ToString(),
                TableName = AutoSR_Tables.FI_Trans_ASM_SIProducts.ToString(),
                TableColumnName = FCols.PSGST.ToString(),
                Position = position,
                Address = address,
                Width = 110,
                IsHidden = true,
                IsReadOnly = true,
                EditCatogery = EditCatogery.None.ToString()
            };
        }
    }

    /// <summary>
    /// Hidden, read-only IGST rate, following the same pattern as the other two rates: keyed
    /// "PIGSTRate" and stored in "IGSTRate".
    /// </summary>
    public struct AutoSR_SIIGSTRate
    {
        public TransColumnPropertiesData colData;
        public AutoSR_SIIGSTRate(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoSR_TransCols.PIGSTRate.ToString(),
                DataType = FDataTypes.FDouble.ToString(),
                Position = position,
                Address = address,
                Caption = "IGST Rate",
                Width = 100,
                IsReadOnly = true,
                IsHidden = true,
                TableName = AutoSR_Tables.FI_Trans_ASM_SIProducts.ToString(),
                TableColumnName = AutoSR_TransCols.IGSTRate.ToString()
            };
        }
    }

    /// <summary>
    /// Hidden, read-only IGST amount. It completes the three tax amount columns, which share width
    /// 110, an EditCatogery of None and the same products table.
    /// </summary>
    public struct AutoSR_SIIGST
    {
        public TransColumnPropertiesData colData;
        public AutoSR_SIIGST(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoSR_TransCols.PIGST.ToString(),
                DataType = FDataTypes.fDecimal.ToString(),
                TableName = AutoSR_Tables.FI_Trans_ASM_SIProducts.ToString(),
                TableColumnName = FCols.PIGST.ToString(),
                Position = position,
                Address = address,
                Width = 110,
                IsHidden = true,
                IsReadOnly = true,
                EditCatogery = EditCatogery.None.ToString()
            };
        }
    }

    /// <summary>
    /// Visible, read-only net amount. It is keyed as "Net" but stored under FCols.PNET, so the
    /// display key and the stored name differ.
    /// </summary>
    public struct AutoSR_SINet
    {
        public TransColumnPropertiesData colData;
        public AutoSR_SINet(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoSR_TransCols.Net.ToString(),
                DataType = FDataTypes.fDecimal.ToString(),
                TableName = AutoSR_Tables.FI_Trans_ASM_SIProducts.ToString(),
                TableColumnName = FCols.PNET.ToString(),
                Position = position,
                Address = address,
                Caption = "Net",
                Width = 100,
                IsReadOnly = true
            };
        }
    }

    /// <summary>
    /// Narration is the only column in this region that is neither read-only nor hidden, so it
    /// stays editable free text. It is also the widest column here, at 200.
    /// </summary>
    public struct AutoSR_SINarration
    {
        public TransColumnPropertiesData colData;
        public AutoSR_SINarration(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoSR_TransCols.Narration.ToString(),
                DataType = FDataTypes.fText.ToString(),
                TableName = AutoSR_Tables.FI_Trans_ASM_SIProducts.ToString(),
                TableColumnName = AutoSR_TransCols.Narration.ToString(),
                Position = position,
                Address = address,
                Width = 200
            };
        }
    }

    /// <summary>
    /// Read-only product charges typed FmDouble. Unlike the other columns in this region it sets no
    /// TableName or TableColumnName, so it names no stored column.
    /// </summary>
    public struct AutoSR_SIProductCharges
    {
        public TransColumnPropertiesData colData;
        public AutoSR_SIProductCharges(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoSR_TransCols.ProductCharges.ToString(),
                DataType = FDataTypes.FmDouble.ToString(),
                Position = position,
                Address = address,
                Caption = "Product Charges",
                Width = 150,
                IsReadOnly = true,
                EditCatogery = EditCatogery.None.ToString()
            };
        }
    }

    #endregion



    #region History Delivery Header

    /// <summary>
    /// Required vehicle-model column for the history delivery header. The caller decides whether it
    /// is read-only. MstTypeGroup carries only an Id, which is the numeric value of
    /// MstTypeId.VehicleModel obtained through Convert.ToInt64.
    /// </summary>
    public struct AutoSR_HPDIVModelId
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// The parameter shares its name with the property. Inside the object initializer the
        /// left-hand IsReadOnly is the new object's property and the right-hand one is this
        /// parameter.
        /// </summary>
        public AutoSR_HPDIVModelId(int position, string address,bool IsReadOnly)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoSR_TransCols.HVehicleModelId.ToString(),
                DataType = FDataTypes.fIdName.ToString(),
                Position = position,
                Address = address,
                Caption = "Vehicle Model",
                MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeId.VehicleModel) },
                Width = 150,
                IsRequired = true,
                IsReadOnly = IsReadOnly
            };
        }
    }

    /// <summary>
    /// Vehicle colour column. Unlike the model column it is not required, and it uses the Combox
    /// edit category with its own MstTypeId.VehicleColor group.
    /// </summary>
    public struct AutoSR_HPDIVColorId
    {
        public TransColumnPropertiesData colData;
        public AutoSR_HPDIVColorId(int position, string address,bool IsReadOnly)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoSR_TransCols.HVehicleColorId.ToString(),
                DataType = FDataTypes.fIdName.ToString(),
                Position = position,
                Address = address,
                Caption = "Vehicle Color",
                MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeId.VehicleColor) },
                Width = 150,
                IsReadOnly = IsReadOnly,
                EditCatogery = EditCatogery.Combox.ToString(),                
            };
        }
    }

    /// <summary>
    /// Vehicle type column with no Width set. Callers pass IsReadOnly before IsHidden.
    /// </summary>
    public struct AutoSR_HPDIVTypeId
    {
        public TransColumnPropertiesData colData;
        public AutoSR_HPDIVTypeId(int position, string address, bool IsReadOnly, bool IsHidden)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoSR_TransCols.HVehicleTypeId.ToString(),
                DataType = FDataTypes.fIdName.ToString(),
                Position = position,
                Address = address,
                Caption = "Vehicle Type",
                MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeId.VehicleType) },
                IsReadOnly = IsReadOnly,
                IsHidden = IsHidden,
            };
        }
    }

    /// <summary>
    /// Required chassis-number text column with no master-type group, so it is entered directly
    /// rather than picked.
    /// </summary>
    public struct AutoSR_HPDIChassisNo
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// The flags here come in the order IsHidden, then IsReadOnly, the reverse of
        /// AutoSR_HPDIVTypeId. Both are bool, so swapped arguments compile without any warning.
        /// </summary>
        public AutoSR_HPDIChassisNo(int position, string address, bool IsHidden, bool IsReadOnly)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoSR_TransCols.HChassisNo.ToString(),
                DataType = FDataTypes.fText.ToString(),
                Position = position,
                Address = address,
                Caption = "Chassis No",
                IsReadOnly = IsReadOnly,
                IsRequired = true,
                IsHidden=IsHidden
            };
        }
    }

    /// <summary>
    /// Decimal column keyed as "HPAV" that is always marked as a popup column. Only its hidden
    /// state comes from the caller, and it never sets IsReadOnly.
    /// </summary>
    public struct AutoSR_PAV
    {
        public TransColumnPropertiesData colData;
        public AutoSR_PAV(int position, string address,bool IsHidden)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoSR_TransCols.HPAV.ToString(),
                DataType = FDataTypes.fDecimal.ToString(),
                Position = position,
                Address = address,
                Caption = "P AV",
                IsHidden=IsHidden,
                EditCatogery = EditCatogery.None.ToString(),
                IsPopupColumn = true
            };
        }
    }

    /// <summary>
    /// Tax popup column keyed as "PCGST", the same key that AutoSR_SICGST produces. Unlike that
    /// struct it sets no table and leaves hidden, popup and read-only to the caller.
    /// </summary>
    public struct AutoSR_PCGST
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// The argument order IsHidden, IsPopupColumn, IsReadOnly is the same for the CGST, SGST
        /// and IGST variants. For example, (5, addr, true, true, false) gives a hidden, editable
        /// popup column at position 5.
        /// </summary>
        public AutoSR_PCGST(int position, string address,bool IsHidden,bool IsPopupColumn, bool IsReadOnly)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoSR_TransCols.PCGST.ToString(),
                DataType = FDataTypes.fDecimal.ToString(),
                Position = position,
                Address = address,
                Caption = "P CGST",
                IsHidden = IsHidden,
                EditCatogery = EditCatogery.None.ToString(),
                IsPopupColumn=IsPopupColumn,
                IsReadOnly=IsReadOnly
            };
        }
    }

    /// <summary>
    /// SGST counterpart of AutoSR_PCGST, keyed "PSGST" with caption "P SGST" and the same three
    /// caller-chosen flags.
    /// </summary>
    public struct AutoSR_PSGST
    {
        public TransColumnPropertiesData colData;
        public AutoSR_PSGST(int position, string address, bool IsHidden,bool IsPopupColumn, bool IsReadOnly)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoSR_TransCols.PSGST.ToString(),
                DataType = FDataTypes.fDecimal.ToString(),
                Position = position,
                Address = address,
                Caption = "P SGST",
                IsHidden = IsHidden,
                EditCatogery = EditCatogery.None.ToString(),
                IsPopupColumn= IsPopupColumn,
                IsReadOnly = IsReadOnly
            };
        }
    }

    /// <summary>
    /// IGST counterpart of AutoSR_PCGST, keyed "PIGST" with caption "P IGST" and the same three
    /// caller-chosen flags.
    /// </summary>
    public struct AutoSR_PIGST
    {
        public TransColumnPropertiesData colData;
        public AutoSR_PIGST(int position, string address, bool IsHidden,bool IsPopupColumn, bool IsReadOnly)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoSR_TransCols.PIGST.ToString(),
                DataType = FDataTypes.fDecimal.ToString(),
                Position = position,
                Address = address,
                Caption = "P IGST",
                IsHidden = IsHidden,
                EditCatogery = EditCatogery.None.ToString(),
                IsPopupColumn=IsPopupColumn,
                IsReadOnly=IsReadOnly
            };
        }
    }

    #endregion


    #region CRM Header

    /// <summary>
    /// Required selection list for the vehicle model, filled from MstTypeId.VehicleModel and stored
    /// in the VehicleModelId column of FI_Trans_ASM_CRMHeader.
    /// </summary>
    public struct AutoSR_CRMVModelId
    {
        public TransColumnPropertiesData colData;
        public AutoSR_CRMVModelId(int position, string address,bool IsReadOnly)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoSR_TransCols.VehicleModelId.ToString(),
                DataType = FDataTypes.fSelectionList.ToString(),
                Position = position,
                Address = address,
                Caption = "Vehicle Model",
                MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeId.VehicleModel) },
                TableName = AutoSR_Tables.FI_Trans_ASM_CRMHeader.ToString(),
                TableColumnName = AutoSR_TransCols.VehicleModelId.ToString(),
                Width = 150,
                IsRequired=true
            };
        }
    }

    /// <summary>
    /// Required dependent combo for the vehicle colour. BaseOnColumnName holds the string
    /// "VehicleModelId", which ties it to the column built by AutoSR_CRMVModelId by name only, so
    /// both must keep using the same enum member. It sets no MstTypeGroup.
    /// </summary>
    public struct AutoSR_CRMVColorId
    {
        public TransColumnPropertiesData colData;
        public AutoSR_CRMVColorId(int position, string address,bool IsReadOnly)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoSR_TransCols.VehicleColorId.ToString(),
                DataType = FDataTypes.fDependantCombo.ToString(),
                Position = position,
                Address = address,
                Caption = "Vehicle Color",
                IsRequired = true,
                TableName = AutoSR_Tables.FI_Trans_ASM_CRMHeader.ToString(),
                BaseOnColumnName = AutoSR_TransCols.VehicleModelId.ToString(),
                TableColumnName = AutoSR_TransCols.VehicleColorId.ToString(),
                Width = 150,
            };
        }
    }

    /// <summary>
    /// Required free-text customer name, stored under the same name in the CRM header table.
    /// </summary>
    public struct AutoSR_CRMCustomer
    {
        public TransColumnPropertiesData colData;
        public AutoSR_CRMCustomer(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoSR_TransCols.Customer.ToString(),
                DataType = FDataTypes.fText.ToString(),
                Position = position,
                Address = address,
                Caption = "Customer",
                IsRequired = true,
                TableName=AutoSR_Tables.FI_Trans_ASM_CRMHeader.ToString(),
                TableColumnName = AutoSR_TransCols.Customer.ToString(),
                Width = 150
            };
        }
    }

    /// <summary>
    /// Required free-text mobile number. Its caption "MobileNo" is the enum name without a space,
    /// and no format is enforced here.
    /// </summary>
    public struct AutoSR_CRMMobileNo
    {
        public TransColumnPropertiesData colData;
        public AutoSR_CRMMobileNo(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoSR_TransCols.MobileNo.ToString(),
                DataType = FDataTypes.fText.ToString(),
                Position = position,
                Address = address,
                Caption = "MobileNo",
                IsRequired = true,
                TableName = AutoSR_Tables.FI_Trans_ASM_CRMHeader.ToString(),
                TableColumnName = AutoSR_TransCols.MobileNo.ToString(),
                Width = 150
            };
        }
    }

    /// <summary>
    /// Optional email text column in the CRM header. It is the only contact field here that is not
    /// required.
    /// </summary>
    public struct AutoSR_CRMEmail
    {
        public TransColumnPropertiesData colData;
        public AutoSR_CRMEmail(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoSR_TransCols.Email.ToString(),
                DataType = FDataTypes.fText.ToString(),
                Position = position,
                Address = address,
                Caption = "Email",                
                TableName = AutoSR_Tables.FI_Trans_ASM_CRMHeader.ToString(),
                TableColumnName = AutoSR_TransCols.Email.ToString(),
                Width = 150
            };
        }
    }

    /// <summary>
    /// First address line of the CRM header. The constructor's address argument feeds the layout
    /// Address property and has nothing to do with this column's value.
    /// </summary>
    public struct AutoSR_CRMAddress1
    {
        public TransColumnPropertiesData colData;
        public AutoSR_CRMAddress1(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoSR_TransCols.Address1.ToString(),
                DataType = FDataTypes.fText.ToString(),
                Position = position,
                Address = address,
                Caption = "Address1",
                TableName = AutoSR_Tables.FI_Trans_ASM_CRMHeader.ToString(),
                TableColumnName = AutoSR_TransCols.Address1.ToString(),
                Width = 150
            };
        }
    }

    /// <summary>
    /// Second address line, identical to the first apart from the key, the caption and the stored
    /// column.
    /// </summary>
    public struct AutoSR_CRMAddress2
    {
        public TransColumnPropertiesData colData;
        public AutoSR_CRMAddress2(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoSR_TransCols.Address2.ToString(),
                DataType = FDataTypes.fText.ToString(),
                Position = position,
                Address = address,
                Caption = "Address2",
                TableName = AutoSR_Tables.FI_Trans_ASM_CRMHeader.ToString(),
                TableColumnName = AutoSR_TransCols.Address2.ToString(),
                Width = 150
            };
        }
    }

    /// <summary>
    /// Third address line, identical to the other two apart from the key, the caption and the
    /// stored column.
    /// </summary>
    public struct AutoSR_CRMAddress3
    {
        public TransColumnPropertiesData colData;
        public AutoSR_CRMAddress3(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoSR_TransCols.Address3.ToString(),
                DataType = FDataTypes.fText.ToString(),
                Position = position,
                Address = address,
                Caption = "Address3",                
                TableName = AutoSR_Tables.FI_Trans_ASM_CRMHeader.ToString(),
                TableColumnName = AutoSR_TransCols.Address3.ToString(),
                Width = 150
            };
        }
    }

    /// <summary>
    /// Required selection list for the enquiry level, filled from MstTypeId.EnquiryLevel. The
    /// struct name drops the word Level that appears in its key.
    /// </summary>
    public struct AutoSR_CRMEnquiry    
    {
        public TransColumnPropertiesData colData;
        public AutoSR_CRMEnquiry(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoSR_TransCols.EnquiryLevel.ToString(),
                DataType = FDataTypes.fSelectionList.ToString(),
                Position = position,
                Address = address,
                Caption = "Enquiry Level",
                MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeId.EnquiryLevel) },
                TableName = AutoSR_Tables.FI_Trans_ASM_CRMHeader.ToString(),
                TableColumnName = AutoSR_TransCols.EnquiryLevel.ToString(),
                Width = 150,
                IsRequired=true
            };
        }
    }

    /// <summary>
    /// Date column keyed as "FollowUpDate" and stored in FollowUpDate. It sets no Width.
    /// </summary>
    public struct AutoSR_CRMNextFollowUpDate
    {
        public TransColumnPropertiesData colData;
        public AutoSR_CRMNextFollowUpDate(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoSR_TransCols.FollowUpDate.ToString(),
                DataType = FDataTypes.FDate.ToString(),              
                Caption = "Next FollowUp Date",
                TableName = AutoSR_Tables.FI_Trans_ASM_CRMHeader.ToString(),
                TableColumnName = AutoSR_TransCols.FollowUpDate.ToString(),
                Position = position,
                Address = address,                
            };
        }
    }

    /// <summary>
    /// Keyed as "NextFollowUpDate" but stored in the same FollowUpDate table column and shown with
    /// the same caption as AutoSR_CRMNextFollowUpDate. The two structs therefore differ only in
    /// ColumnName.
    /// </summary>
    public struct AutoSR_NextFollowUpDate
    {
        public TransColumnPropertiesData colData;
        public AutoSR_NextFollowUpDate(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoSR_TransCols.NextFollowUpDate.ToString(),
                DataType = FDataTypes.FDate.ToString(),               
                Caption = "Next FollowUp Date",
                TableName = AutoSR_Tables.FI_Trans_ASM_CRMHeader.ToString(),
                TableColumnName = AutoSR_TransCols.FollowUpDate.ToString(),
                Position = position,
                Address = address,                
            };
        }
    }

    /// <summary>
    /// Boolean flag column with no table binding, so it names no stored column.
    /// </summary>
    public struct AutoSR_FollowUpdateChange
    {
        public TransColumnPropertiesData colData;
        public AutoSR_FollowUpdateChange(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoSR_TransCols.FollowUpDateChange.ToString(),
                DataType = FDataTypes.FBool.ToString(),
                Position = position,
                Address = address,
                Caption = "FollowUpDateChange",                
                Width = 150
            };
        }
    }

    /// <summary>
    /// Boolean flag column with no table binding, width 150.
    /// </summary>
    public struct AutoSR_ExecutiveAllocation
    {
        public TransColumnPropertiesData colData;
        public AutoSR_ExecutiveAllocation(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoSR_TransCols.ExecutiveAllocation.ToString(),
                DataType = FDataTypes.FBool.ToString(),
                Position = position,
                Address = address,
                Caption = "Executive Allocation",                
                Width = 150
            };
        }
    }

    /// <summary>
    /// Boolean flag column with no table binding. It follows the same shape as the other two change
    /// flags.
    /// </summary>
    public struct AutoSR_EnquiryLevelChange
    {
        public TransColumnPropertiesData colData;
        public AutoSR_EnquiryLevelChange(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoSR_TransCols.EnquiryLevelChange.ToString(),
                DataType = FDataTypes.FBool.ToString(),
                Position = position,
                Address = address,
                Caption = "Enquiry Level Change",
                Width = 150
            };
        }
    }

    #endregion


    #region Payment Detail

    /// <summary>
    /// Read-only decimal keyed as "PartyBalance", despite the struct name Due. It sets no table,
    /// width or hidden flag.
    /// </summary>
    public struct AutoSR_Due
    {
        public TransColumnPropertiesData colData;
        public AutoSR_Due(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoSR_TransCols.PartyBalance.ToString(),
                Caption = "Party Balance",
                DataType = FDataTypes.fDecimal.ToString(),
                Position = position,
                Address = address,
                IsReadOnly = true
            };
        }
    }

    /// <summary>
    /// Hidden, read-only cess rate. Both its key and its stored name come from FCols.ASECessRate,
    /// and it lives in FI_Trans_ASM_Products rather than the SIProducts table used by the
    /// sales-indent taxes.
    /// </summary>
    public struct AutoSR_CessRate
    {
        public TransColumnPropertiesData colData;
        public AutoSR_CessRate(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.ASECessRate.ToString(),
                DataType = FDataTypes.FDouble.ToString(),
                Position = position,
                Address = address,
                Caption = "Cess Rate",
                Width = 100,
                IsReadOnly = true,
                IsHidden = true,
                TableName = AutoSR_Tables.FI_Trans_ASM_Products.ToString(),
                TableColumnName = FCols.ASECessRate.ToString()
            };
        }
    }

    /// <summary>
    /// Hidden, read-only cess amount in the same products table. Its key and stored name both
    /// resolve to "ASECess".
    /// </summary>
    public struct AutoSR_Cess
    {
        public TransColumnPropertiesData colData;
        public AutoSR_Cess(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.ASECess.ToString(),
                DataType = FDataTypes.fDecimal.ToString(),
                TableName = AutoSR_Tables.FI_Trans_ASM_Products.ToString(),
                TableColumnName = FCols.ASECess.ToString(),
                Position = position,
                Address = address,
                Caption = "Cess",
                Width = 100,
                IsHidden = true,
                IsReadOnly = true
            };
        }
    }

    /// <summary>
    /// Button column captioned "Fill" at width 60, with no table binding. It usually sits beside
    /// the 80-wide ASE No field built next.
    /// </summary>
    public struct AutoSR_ASEFill
    {
        public TransColumnPropertiesData colData;
        public AutoSR_ASEFill(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoSR_TransCols.ASEFill.ToString(),
                DataType = FDataTypes.Button.ToString(),
                Caption = "Fill",
                Position = position,
                Address = address,
                Width = 60
            };
        }
    }

    /// <summary>
    /// Free-text ASE number whose required flag comes from the caller. For example, passing true
    /// makes it mandatory and passing false leaves it optional.
    /// </summary>
    public struct AutoSR_ASENo
    {
        public TransColumnPropertiesData colData;
        public AutoSR_ASENo(int position, string address, bool IsRequired)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoSR_TransCols.ASENo.ToString(),
                DataType = FDataTypes.fText.ToString(),
                Caption = "ASE No",
                Position = position,
                Address = address,
                IsRequired = IsRequired,
                Width = 80
            };
        }
    }

    /// <summary>
    /// Linked-checkbox column for hypothecation that carries its two financer columns inside
    /// LinkedColumnsList. It is the only struct here that builds other structs.
    /// </summary>
    public struct AutoSR_Hypothecation
    {
        public TransColumnPropertiesData colData;
        public AutoSR_Hypothecation(int position, string address)
        {
            // A fresh list is made on each construction, so two hypothecation columns never share
            // their linked-column list.
            List<TransColumnPropertiesData> ListCols = new List<TransColumnPropertiesData>();
            // Both linked columns receive the same position and address as the checkbox, so their
            // placement always follows the checkbox's arguments. The financer comes first in the
            // list.
            ListCols.Add(new AutoSR_Finaser(position, address).colData);
            // The financer amount comes second, so the list order is financer, then amount.
            ListCols.Add(new AutoSR_FinancerAmount(position, address).colData);
            // colData is assigned only after the list is filled, so LinkedColumnsList is handed
            // the two finished definitions.
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoSR_TransCols.Hypothecation.ToString(),
                DataType = FDataTypes.fLinkedCheckbox.ToString(),
                Position = position,
                Address = address,
                Caption = "Hypothecation",
                Width = 115,
                TableName = AutoSR_Tables.FI_Trans_ASM_SalesHeader.ToString(),
                TableColumnName = AutoSR_TransCols.Hypothecation.ToString(),
                LinkedColumnsList = ListCols
            };
        }
    }

    /// <summary>
    /// Hidden selection list for the financer, drawn from MstTypeGroups.Employee rather than a
    /// MstTypeId member. It sets both the Id and the Name of the group, and the Name is "Employee"
    /// through ToString.
    /// </summary>
    public struct AutoSR_Finaser
    {
        public TransColumnPropertiesData colData;
        public AutoSR_Finaser(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoSR_TransCols.FinancerId.ToString(),
                DataType = FDataTypes.fSelectionList.ToString(),
                Caption = "Financer",
                MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeGroups.Employee), Name = MstTypeGroups.Employee.ToString() },
                TableName = AutoSR_Tables.FI_Trans_ASM_SalesHeader.ToString(),
                TableColumnName = AutoSR_TransCols.FinancerId.ToString(),
                Position = position,
                IsHidden = true,
                Address = address,
                EditCatogery = EditCatogery.Combox.ToString(),
            };
        }
    }

    /// <summary>
    /// Hidden decimal financer amount in the sales header. It uses the Combox edit category even
    /// though it holds a number.
    /// </summary>
    public struct AutoSR_FinancerAmount
    {
        public TransColumnPropertiesData colData;
        public AutoSR_FinancerAmount(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoSR_TransCols.FinancerAmount.ToString(),
                DataType = FDataTypes.fDecimal.ToString(),
                Caption = "Financer Amount",
                TableName = AutoSR_Tables.FI_Trans_ASM_SalesHeader.ToString(),
                TableColumnName = AutoSR_TransCols.FinancerAmount.ToString(),
                Position = position,
                Address = address,
                IsHidden = true,
                EditCatogery = EditCatogery.Combox.ToString(),
            };
        }
    }

    /// <summary>
    /// Hidden, read-only customer amount in the sales header. It is not among the columns linked to
    /// the hypothecation checkbox.
    /// </summary>
    public struct AutoSR_CustomerAmount
    {
        public TransColumnPropertiesData colData;
        public AutoSR_CustomerAmount(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoSR_TransCols.CustomerAmount.ToString(),
                DataType = FDataTypes.fDecimal.ToString(),
                Position = position,
                Address = address,
                Caption = "Customer Amount",
                IsReadOnly = true,
                IsHidden = true,
                TableName = AutoSR_Tables.FI_Trans_ASM_SalesHeader.ToString(),
                TableColumnName = AutoSR_TransCols.CustomerAmount.ToString(),
                EditCatogery = EditCatogery.Combox.ToString(),
            };
        }
    }

    /// <summary>
    /// Hidden, read-only popup column keyed as "ASECess", the same key as AutoSR_Cess. It sets no
    /// table, caption or width.
    /// </summary>
    public struct AutoSR_HCess
    {
        public TransColumnPropertiesData colData;
        public AutoSR_HCess(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = FCols.ASECess.ToString(),
                DataType = FDataTypes.fDecimal.ToString(),
                Position = position,
                Address = address,                
                IsHidden = true,
                IsReadOnly = true,
                EditCatogery = EditCatogery.None.ToString(),
                IsPopupColumn = true
            };
        }
    }

    #endregion

    
    /// <summary>
    /// Linked-checkbox column keyed as "CreateVehicleMaster" whose hidden state comes from the
    /// caller. Unlike AutoSR_Hypothecation it attaches no linked columns and no table.
    /// </summary>
    public struct AutoSR_VehicleMst
    {
        public  TransColumnPropertiesData colData;
        public AutoSR_VehicleMst(int position, string address,bool ishidden)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoSR_TransCols.CreateVehicleMaster.ToString(),
                DataType = FDataTypes.fLinkedCheckbox.ToString(),
                Position = position,
                Address = address,
                Caption = "Cr Vehicle Master",
                IsHidden = ishidden
            };
        }
    }

    /// <summary>
    /// The Fill button and Inv No fields mirror the ASE Fill and ASE No pair (widths 60 and 80), but
    /// PRInvNo is never required.
    /// </summary>
    public struct AutoSR_PRInvNoFill
    {
        public TransColumnPropertiesData colData;
        public AutoSR_PRInvNoFill(int position, string address)
        {
            // Keyed as "PRFill", a button with no table binding.
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoSR_TransCols.PRFill.ToString(),
                DataType = FDataTypes.Button.ToString(),
                Caption = "Fill",
                Position = position,
                Address = address,
                Width=60
            };
        }
    }

    /// <summary>
    /// Free-text column keyed as "PRInvNo" and captioned "Inv No", with no table binding.
    /// </summary>
    public struct AutoSR_PRInvNo
    {
        public TransColumnPropertiesData colData;
        public AutoSR_PRInvNo(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoSR_TransCols.PRInvNo.ToString(),
                DataType = FDataTypes.fText.ToString(),
                Caption = "Inv No",
                Position = position,
                Address = address,
                Width=80
            };
        }
    }

    /// <summary>
    /// Required dependent combo for the destination branch, grouped by MstTypeGroups.Branch. Unlike
    /// the CRM colour combo it names no BaseOnColumnName. Version is the integer value of
    /// FVersion.Version2_0.
    /// </summary>
    public struct AutoSR_STToBranch
    {
        public TransColumnPropertiesData colData;
        public AutoSR_STToBranch(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoSR_TransCols.ToBranchId.ToString(),
                DataType = FDataTypes.fDependantCombo.ToString(),
                IsRequired = true,
                Caption = "To Branch",
                MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeGroups.Branch) },
                Version = Convert.ToInt32(FVersion.Version2_0),
                Position = position,
                Address = address,
            };
        }
    }

    /// <summary>
    /// Required dependent combo for the destination location. It is built like the branch column,
    /// with MstTypeGroups.Location and the same Version value.
    /// </summary>
    public struct AutoSR_ToLocation
    {
        public TransColumnPropertiesData colData;
        public AutoSR_ToLocation(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = AutoSR_TransCols.ToLocationId.ToString(),
                DataType = FDataTypes.fDependantCombo.ToString(),
                IsRequired = true,
                MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeGroups.Location) },
                Version = Convert.ToInt32(FVersion.Version2_0),
                Position = position,
                Address = address,
                Caption = "To Location",
            };
        }
    }
}
