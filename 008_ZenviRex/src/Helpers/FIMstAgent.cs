/*
 * Describes the extra columns that a master record can carry in its secondary tables, one struct
 * per field. The fields cover preferences such as agent, credit limit, quantities and rates,
 * registration numbers, web login details and customer CRM dates. Each struct holds a single
 * FMstColumnPropertiesData built in its constructor. The caller supplies only Position and
 * Address, plus a typeId for lookup fields, which becomes MstTypeGroup.Id. Everything else is
 * fixed: names come from enum members, the table from FMstTables, and IsSecondaryTable is set true
 * in each struct. The structs share no state and never call one another, so a caller simply
 * constructs one and reads colData.
 */
using CalroVio.Enums;
using ZenviRex.MastersData;
using ZenviRex.Enums;
using CalveRel.Constants;

namespace ZenviRex.Helpers
{
    #region Structures
    
        /// <summary>
        /// Lookup column for the agent, stored in MstPreferences. Which list it looks up is set
        /// only by the typeId passed in, so two instances built with different typeIds differ only
        /// in MstTypeGroup.Id, Position and Address.
        /// </summary>
        public struct FIMstAgent
        {
            /// <summary>
            /// Set only by the constructor below. Because this is a struct, default(FIMstAgent) or
            /// new FIMstAgent() skips that constructor and leaves the field at the default of
            /// FMstColumnPropertiesData, which is null if that type is a class.
            /// </summary>
            public FMstColumnPropertiesData colData;
            /// <summary>
            /// position and address are copied unchanged into Position and Address, and typeId
            /// becomes the Id of a new MstType. For example, new FIMstAgent(3, "addr", 7) yields
            /// Position 3, Address "addr" and MstTypeGroup.Id 7.
            /// </summary>
            public FIMstAgent(int position, string address, int typeId)
            {
                // Enum ToString returns the member name, so ColumnName and TableColumnName both
                // come out as "AgentId", DataType as "Lookup" and TableName as "MstPreferences".
                colData = new FMstColumnPropertiesData
                {
                    ColumnName = FMstCols.AgentId.ToString(),Caption = "Agent", DataType = FDataTypes.Lookup.ToString(), MstTypeGroup = new MstType{Id = typeId},
                    TableName = FMstTables.MstPreferences.ToString(), TableColumnName = FMstTableColumns.AgentId.ToString(), IsSecondaryTable = true, Position = position, Address = address
                };
            }
        }
        /// <summary>
        /// Transporter lookup column in MstPreferences, built the same way as FIMstAgent. Its
        /// typeId likewise selects the lookup group through MstTypeGroup.Id.
        /// </summary>
        public struct FIMstTransporter
        {
            public FMstColumnPropertiesData colData;
            public FIMstTransporter(int position, string address, int typeId)
            {
                // ColumnName and TableColumnName both resolve to "TransporterId". Position and
                // Address are taken from the arguments as given, with no range check.
                colData = new FMstColumnPropertiesData
                {
                    ColumnName = FMstCols.TransporterId.ToString(),Caption = "Transporter", DataType = FDataTypes.Lookup.ToString(), MstTypeGroup = new MstType{Id = typeId},
                    TableName = FMstTables.MstPreferences.ToString(), TableColumnName = FMstTableColumns.TransporterId.ToString(), IsSecondaryTable = true, Position = position, Address = address
                };
            }
        }
        /// <summary>
        /// Executive lookup column in MstPreferences, built the same way as FIMstAgent, with typeId
        /// selecting the lookup group.
        /// </summary>
        public struct FIMstExecutive
        {
            public FMstColumnPropertiesData colData;
            public FIMstExecutive(int position, string address, int typeId)
            {
                // Both name fields resolve to "ExecutiveId". The rest of the initializer matches
                // the other MstPreferences lookups, apart from the caption.
                colData = new FMstColumnPropertiesData
                {
                    ColumnName = FMstCols.ExecutiveId.ToString(),Caption = "Executive", DataType = FDataTypes.Lookup.ToString(), MstTypeGroup = new MstType{Id = typeId},
                    TableName = FMstTables.MstPreferences.ToString(), TableColumnName = FMstTableColumns.ExecutiveId.ToString(), IsSecondaryTable = true, Position = position, Address = address
                };
            }
        }
        /// <summary>
        /// Currency-typed credit limit column. It has no typeId parameter, because only Lookup
        /// columns in this file set MstTypeGroup.
        /// </summary>
        public struct FIMstCreditLimit
        {
            public FMstColumnPropertiesData colData;
            public FIMstCreditLimit(int position, string address)
            {
                // MstTypeGroup is left out here, so it keeps whatever value
                // FMstColumnPropertiesData gives it by default. DataType resolves to "Currency".
                colData = new FMstColumnPropertiesData
                {
                    ColumnName = FMstCols.CreditLimit.ToString(),Caption = "Credit Limit", DataType = FDataTypes.Currency.ToString(),
                    TableName = FMstTables.MstPreferences.ToString(), TableColumnName = FMstTableColumns.CreditLimit.ToString(), IsSecondaryTable = true, Position = position, Address = address
                };
            }
        }
        /// <summary>
        /// Number-typed column kept under the DueDays names in MstPreferences.
        /// </summary>
        public struct FIMstDueDays
        {
            public FMstColumnPropertiesData colData;
            public FIMstDueDays(int position, string address)
            {
                // The caption text differs from the column name here, while ColumnName and
                // TableColumnName both resolve to "DueDays".
                colData = new FMstColumnPropertiesData
                {
                    ColumnName = FMstCols.DueDays.ToString(),Caption = "Credit Days", DataType = FDataTypes.Number.ToString(),
                    TableName = FMstTables.MstPreferences.ToString(), TableColumnName = FMstTableColumns.DueDays.ToString(), IsSecondaryTable = true, Position = position, Address = address
                };
            }
        }
        /// <summary>
        /// Sales account lookup column in MstPreferences. typeId becomes MstTypeGroup.Id, as in the
        /// other lookups.
        /// </summary>
        public struct FIMstSalesAccount
        {
            public FMstColumnPropertiesData colData;
            public FIMstSalesAccount(int position, string address, int typeId)
            {
                // Both name fields resolve to "SalesAccountId", and DataType to "Lookup".
                colData = new FMstColumnPropertiesData
                {
                    ColumnName = FMstCols.SalesAccountId.ToString(),Caption = "Sales A/C", DataType = FDataTypes.Lookup.ToString(), MstTypeGroup = new MstType{Id = typeId},
                    TableName = FMstTables.MstPreferences.ToString(), TableColumnName = FMstTableColumns.SalesAccountId.ToString(), IsSecondaryTable = true, Position = position, Address = address
                };
            }
        }
        /// <summary>
        /// Lookup column stored under the PurchaseAccountId names in MstPreferences, with typeId
        /// passed through to MstTypeGroup.Id.
        /// </summary>
        public struct FIMstPurchaseAccount
        {
            public FMstColumnPropertiesData colData;
            public FIMstPurchaseAccount(int position, string address, int typeId)
            {
                // ColumnName and TableColumnName both resolve to "PurchaseAccountId", whatever the
                // caption shows.
                colData = new FMstColumnPropertiesData
                {
                    ColumnName = FMstCols.PurchaseAccountId.ToString(),Caption = "Tax Class", DataType = FDataTypes.Lookup.ToString(), MstTypeGroup = new MstType{Id = typeId},
                    TableName = FMstTables.MstPreferences.ToString(), TableColumnName = FMstTableColumns.PurchaseAccountId.ToString(), IsSecondaryTable = true, Position = position, Address = address
                };
            }
        }
        /// <summary>
        /// Lookup column stored under the SalesUnitId names in MstPreferences, following the same
        /// typeId pattern.
        /// </summary>
        public struct FIMstSalesUnit
        {
            public FMstColumnPropertiesData colData;
            public FIMstSalesUnit(int position, string address, int typeId)
            {
                // Both name fields resolve to "SalesUnitId". DataType is "Lookup" and TableName is
                // "MstPreferences".
                colData = new FMstColumnPropertiesData
                {
                    ColumnName = FMstCols.SalesUnitId.ToString(),Caption = "Refered By", DataType = FDataTypes.Lookup.ToString(), MstTypeGroup = new MstType{Id = typeId},
                    TableName = FMstTables.MstPreferences.ToString(), TableColumnName = FMstTableColumns.SalesUnitId.ToString(), IsSecondaryTable = true, Position = position, Address = address
                };
            }
        }
        /// <summary>
        /// Lookup column stored under the PurchaseUnitId names in MstPreferences, following the
        /// same typeId pattern.
        /// </summary>
        public struct FIMstPurchaseUnit
        {
            public FMstColumnPropertiesData colData;
            public FIMstPurchaseUnit(int position, string address, int typeId)
            {
                // Both name fields resolve to "PurchaseUnitId", which is what links the grid
                // column to its table column.
                colData = new FMstColumnPropertiesData
                {
                    ColumnName = FMstCols.PurchaseUnitId.ToString(),Caption = "Disc Structure", DataType = FDataTypes.Lookup.ToString(), MstTypeGroup = new MstType{Id = typeId},
                    TableName = FMstTables.MstPreferences.ToString(), TableColumnName = FMstTableColumns.PurchaseUnitId.ToString(), IsSecondaryTable = true, Position = position, Address = address
                };
            }
        }
        /// <summary>
        /// Quantity-typed column stored under the SalesQty names in MstPreferences. It takes no
        /// typeId because it is not a lookup.
        /// </summary>
        public struct FIMstSalesQty
        {
            public FMstColumnPropertiesData colData;
            public FIMstSalesQty(int position, string address)
            {
                // DataType resolves to "Quantity", and both name fields resolve to "SalesQty".
                colData = new FMstColumnPropertiesData
                {
                    ColumnName = FMstCols.SalesQty.ToString(),Caption = "Bill Disc Rate", DataType = FDataTypes.Quantity.ToString(),
                    TableName = FMstTables.MstPreferences.ToString(), TableColumnName = FMstTableColumns.SalesQty.ToString(), IsSecondaryTable = true, Position = position, Address = address
                };
            }
        }
        /// <summary>
        /// Quantity-typed purchase quantity column in MstPreferences, built like FIMstSalesQty.
        /// </summary>
        public struct FIMstPurchaseQty
        {
            public FMstColumnPropertiesData colData;
            public FIMstPurchaseQty(int position, string address)
            {
                // Both name fields resolve to "PurchaseQty".
                colData = new FMstColumnPropertiesData
                {
                    ColumnName = FMstCols.PurchaseQty.ToString(),Caption = "Purchase Qty", DataType = FDataTypes.Quantity.ToString(),
                    TableName = FMstTables.MstPreferences.ToString(), TableColumnName = FMstTableColumns.PurchaseQty.ToString(), IsSecondaryTable = true, Position = position, Address = address
                };
            }
        }
        /// <summary>
        /// Decimal-typed column stored under the SalesRate names in MstPreferences.
        /// </summary>
        public struct FIMstSalesRate
        {
            public FMstColumnPropertiesData colData;
            public FIMstSalesRate(int position, string address)
            {
                // DataType resolves to "Decimal", unlike the Currency type used for CreditLimit
                // and MRP.
                colData = new FMstColumnPropertiesData
                {
                    ColumnName = FMstCols.SalesRate.ToString(),Caption = "Non Inventory Disc", DataType = FDataTypes.Decimal.ToString(),
                    TableName = FMstTables.MstPreferences.ToString(), TableColumnName = FMstTableColumns.SalesRate.ToString(), IsSecondaryTable = true, Position = position, Address = address
                };
            }
        }
        /// <summary>
        /// Decimal-typed column stored under the PurchaseRate names in MstPreferences.
        /// </summary>
        public struct FIMstPurchaseRate
        {
            public FMstColumnPropertiesData colData;
            public FIMstPurchaseRate(int position, string address)
            {
                // Both name fields resolve to "PurchaseRate", and DataType to "Decimal".
                colData = new FMstColumnPropertiesData
                {
                    ColumnName = FMstCols.PurchaseRate.ToString(),Caption = "Inventory Disc", DataType = FDataTypes.Decimal.ToString(),
                    TableName = FMstTables.MstPreferences.ToString(), TableColumnName = FMstTableColumns.PurchaseRate.ToString(), IsSecondaryTable = true, Position = position, Address = address
                };
            }
        }
        /// <summary>
        /// Currency-typed MRP column in MstPreferences. It has no lookup group.
        /// </summary>
        public struct FIMstMRP
        {
            public FMstColumnPropertiesData colData;
            public FIMstMRP(int position, string address)
            {
                // Both name fields resolve to "MRP".
                colData = new FMstColumnPropertiesData
                {
                    ColumnName = FMstCols.MRP.ToString(),Caption = "MRP", DataType = FDataTypes.Currency.ToString(),
                    TableName = FMstTables.MstPreferences.ToString(), TableColumnName = FMstTableColumns.MRP.ToString(), IsSecondaryTable = true, Position = position, Address = address
                };
            }
        }
        /// <summary>
        /// Number-typed lead days column in MstPreferences, shaped like FIMstDueDays.
        /// </summary>
        public struct FIMstLeadDays
        {
            public FMstColumnPropertiesData colData;
            public FIMstLeadDays(int position, string address)
            {
                // Both name fields resolve to "LeadDays", and DataType to "Number".
                colData = new FMstColumnPropertiesData
                {
                    ColumnName = FMstCols.LeadDays.ToString(),Caption = "Lead Days", DataType = FDataTypes.Number.ToString(),
                    TableName = FMstTables.MstPreferences.ToString(), TableColumnName = FMstTableColumns.LeadDays.ToString(), IsSecondaryTable = true, Position = position, Address = address
                };
            }
        }
        /// <summary>
        /// Currency lookup column in MstPreferences. It is the last lookup in the file that takes a
        /// typeId.
        /// </summary>
        public struct FIMstCurrency
        {
            public FMstColumnPropertiesData colData;
            public FIMstCurrency(int position, string address, int typeId)
            {
                // Both name fields resolve to "CurrencyId". typeId goes into MstTypeGroup.Id as in
                // the other lookups.
                colData = new FMstColumnPropertiesData
                {
                    ColumnName = FMstCols.CurrencyId.ToString(),Caption = "Currency", DataType = FDataTypes.Lookup.ToString(), MstTypeGroup = new MstType{Id = typeId},
                    TableName = FMstTables.MstPreferences.ToString(), TableColumnName = FMstTableColumns.CurrencyId.ToString(), IsSecondaryTable = true, Position = position, Address = address
                };
            }
        }
        /// <summary>
        /// Bool-typed flag column. From here to FIMstCEDivision the structs target
        /// MstRegistrationInfo instead of MstPreferences.
        /// </summary>
        public struct FIMstDisableTCS
        {
            public FMstColumnPropertiesData colData;
            public FIMstDisableTCS(int position, string address)
            {
                // TableName resolves to "MstRegistrationInfo", and DataType to "Bool".
                colData = new FMstColumnPropertiesData
                {
                    ColumnName = FMstCols.DisableTCS.ToString(),Caption = "Disable TCS", DataType = FDataTypes.Bool.ToString(),
                    TableName = FMstTables.MstRegistrationInfo.ToString(), TableColumnName = FMstTableColumns.DisableTCS.ToString(), IsSecondaryTable = true, Position = position, Address = address
                };
            }
        }

        /// <summary>
        /// String column for Aadhaar in MstRegistrationInfo. It is the only struct in this file
        /// that sets IsHidden.
        /// </summary>
        public struct FIMstAadhaar
        {
            public FMstColumnPropertiesData colData;
            public FIMstAadhaar(int position, string address)
            {
                // Besides the usual fields, this initializer sets Width to 200.0 and IsHidden to
                // true. Any width or visibility these fields get by default is replaced for this
                // column.
                colData = new FMstColumnPropertiesData { ColumnName = FMstCols.Aadhaar.ToString(), Caption = "Aadhaar",
                    DataType = FDataTypes.String.ToString(), TableName = FMstTables.MstRegistrationInfo.ToString(), TableColumnName = FMstTableColumns.Aadhaar.ToString(), IsSecondaryTable = true, Position = position, Address = address, Width=200.0,
                    IsHidden=true };
            }
        }


        /// <summary>
        /// Uses the same ColumnName and TableColumnName, Aadhaar, in MstRegistrationInfo as
        /// FIMstAadhaar. It also sets Width to 200.0 but leaves IsHidden at its default.
        /// </summary>
        public struct CAadhaar
        {
            public FMstColumnPropertiesData colData;
            public CAadhaar(int position, string address)
            {
                // The caption here is set independently of the Aadhaar names, so two columns built
                // from this struct and FIMstAadhaar share table mapping but not caption or
                // visibility.
                colData = new FMstColumnPropertiesData
                {
                    ColumnName = FMstCols.Aadhaar.ToString(),Caption = "TaxpayerType", DataType = FDataTypes.String.ToString(),
                    TableName = FMstTables.MstRegistrationInfo.ToString(),TableColumnName = FMstTableColumns.Aadhaar.ToString(),IsSecondaryTable = true,Position = position,Address = address,Width=200.0 };
            }
        }
        /// <summary>
        /// String column for PAN in MstRegistrationInfo. Width and IsHidden are left at their
        /// defaults.
        /// </summary>
        public struct FIMstPAN
        {
            public FMstColumnPropertiesData colData;
            public FIMstPAN(int position, string address)
            {
                // Both name fields resolve to "PAN".
                colData = new FMstColumnPropertiesData
                {
                    ColumnName = FMstCols.PAN.ToString(),Caption = "PAN", DataType = FDataTypes.String.ToString(),
                    TableName = FMstTables.MstRegistrationInfo.ToString(), TableColumnName = FMstTableColumns.PAN.ToString(), IsSecondaryTable = true, Position = position, Address = address
                };
            }
        }
        /// <summary>
        /// String column for TIN in MstRegistrationInfo.
        /// </summary>
        public struct FIMstTIN
        {
            public FMstColumnPropertiesData colData;
            public FIMstTIN(int position, string address)
            {
                // Both name fields resolve to "TIN".
                colData = new FMstColumnPropertiesData
                {
                    ColumnName = FMstCols.TIN.ToString(),Caption = "TIN", DataType = FDataTypes.String.ToString(),
                    TableName = FMstTables.MstRegistrationInfo.ToString(), TableColumnName = FMstTableColumns.TIN.ToString(), IsSecondaryTable = true, Position = position, Address = address
                };
            }
        }
        /// <summary>
        /// String column for GST in MstRegistrationInfo.
        /// </summary>
        public struct FIMstGST
        {
            public FMstColumnPropertiesData colData;
            public FIMstGST(int position, string address)
            {
                // Both name fields resolve to "GST".
                colData = new FMstColumnPropertiesData
                {
                    ColumnName = FMstCols.GST.ToString(),Caption = "GST", DataType = FDataTypes.String.ToString(),
                    TableName = FMstTables.MstRegistrationInfo.ToString(), TableColumnName = FMstTableColumns.GST.ToString(), IsSecondaryTable = true, Position = position, Address = address
                };
            }
        }
        /// <summary>
        /// String column for CST in MstRegistrationInfo.
        /// </summary>
        public struct FIMstCST
        {
            public FMstColumnPropertiesData colData;
            public FIMstCST(int position, string address)
            {
                // Both name fields resolve to "CST".
                colData = new FMstColumnPropertiesData
                {
                    ColumnName = FMstCols.CST.ToString(),Caption = "CST", DataType = FDataTypes.String.ToString(),
                    TableName = FMstTables.MstRegistrationInfo.ToString(), TableColumnName = FMstTableColumns.CST.ToString(), IsSecondaryTable = true, Position = position, Address = address
                };
            }
        }
        /// <summary>
        /// String column kept under the LicenceNo names in MstRegistrationInfo. The caption
        /// spelling differs from the enum member name.
        /// </summary>
        public struct FIMstLicenceNo
        {
            public FMstColumnPropertiesData colData;
            public FIMstLicenceNo(int position, string address)
            {
                // Both name fields resolve to "LicenceNo", so any lookup by name must use that
                // spelling, not the caption's.
                colData = new FMstColumnPropertiesData
                {
                    ColumnName = FMstCols.LicenceNo.ToString(),Caption = "License No", DataType = FDataTypes.String.ToString(),
                    TableName = FMstTables.MstRegistrationInfo.ToString(), TableColumnName = FMstTableColumns.LicenceNo.ToString(), IsSecondaryTable = true, Position = position, Address = address
                };
            }
        }
        /// <summary>
        /// String column for CENo in MstRegistrationInfo.
        /// </summary>
        public struct FIMstCENo
        {
            public FMstColumnPropertiesData colData;
            public FIMstCENo(int position, string address)
            {
                // Both name fields resolve to "CENo".
                colData = new FMstColumnPropertiesData
                {
                    ColumnName = FMstCols.CENo.ToString(),Caption = "CE No", DataType = FDataTypes.String.ToString(),
                    TableName = FMstTables.MstRegistrationInfo.ToString(), TableColumnName = FMstTableColumns.CENo.ToString(), IsSecondaryTable = true, Position = position, Address = address
                };
            }
        }
        /// <summary>
        /// String column for CEDivision, the last of the MstRegistrationInfo columns.
        /// </summary>
        public struct FIMstCEDivision
        {
            public FMstColumnPropertiesData colData;
            public FIMstCEDivision(int position, string address)
            {
                // Both name fields resolve to "CEDivision".
                colData = new FMstColumnPropertiesData
                {
                    ColumnName = FMstCols.CEDivision.ToString(),Caption = "CE Division", DataType = FDataTypes.String.ToString(),
                    TableName = FMstTables.MstRegistrationInfo.ToString(), TableColumnName = FMstTableColumns.CEDivision.ToString(), IsSecondaryTable = true, Position = position, Address = address
                };
            }
        }

        /// <summary>
        /// String login name column. It and FIMstLoginPassword are the only structs targeting
        /// MstWebLoginInfo.
        /// </summary>
        public struct FIMstLoginName
        {
            public FMstColumnPropertiesData colData;
            public FIMstLoginName(int position, string address)
            {
                // TableName resolves to "MstWebLoginInfo", and both name fields to "LoginName".
                colData = new FMstColumnPropertiesData
                {
                    ColumnName = FMstCols.LoginName.ToString(),Caption = "Login Name", DataType = FDataTypes.String.ToString(),
                    TableName = FMstTables.MstWebLoginInfo.ToString(), TableColumnName = FMstTableColumns.LoginName.ToString(), IsSecondaryTable = true, Position = position, Address = address
                };
            }
        }
        /// <summary>
        /// String column in MstWebLoginInfo under the LoginPassword names, built like
        /// FIMstLoginName.
        /// </summary>
        public struct FIMstLoginPassword
        {
            public FMstColumnPropertiesData colData;
            public FIMstLoginPassword(int position, string address)
            {
                // DataType resolves to "String", and both name fields to "LoginPassword".
                colData = new FMstColumnPropertiesData
                {
                    ColumnName = FMstCols.LoginPassword.ToString(),Caption = "Login Password", DataType = FDataTypes.String.ToString(),
                    TableName = FMstTables.MstWebLoginInfo.ToString(), TableColumnName = FMstTableColumns.LoginPassword.ToString(), IsSecondaryTable = true, Position = position, Address = address
                };
            }
        }
        /// <summary>
        /// DateTime column in MstCustomerCRMInfo. From here on, ColumnName and TableColumnName come
        /// from differently named enum members.
        /// </summary>
        public struct FIMstCRMDOB
        {
            public FMstColumnPropertiesData colData;
            public FIMstCRMDOB(int position, string address)
            {
                // ColumnName resolves to "CRMDOB" but TableColumnName to "DOB", so the grid-side
                // name carries the CRM prefix while the table-side name does not.
                colData = new FMstColumnPropertiesData
                {
                    ColumnName = FMstCols.CRMDOB.ToString(),Caption = "Date Of Birth", DataType = FDataTypes.DateTime.ToString(),
                    TableName = FMstTables.MstCustomerCRMInfo.ToString(), TableColumnName = FMstTableColumns.DOB.ToString(), IsSecondaryTable = true, Position = position, Address = address
                };
            }
        }
        /// <summary>
        /// String column in MstCustomerCRMInfo, with names used exactly as the enum members spell
        /// them.
        /// </summary>
        public struct FIMstCRMMartialStatus
        {
            public FMstColumnPropertiesData colData;
            public FIMstCRMMartialStatus(int position, string address)
            {
                // ColumnName resolves to "CRMMartialStatus" and TableColumnName to
                // "MartialStatus", keeping the same prefix split as FIMstCRMDOB.
                colData = new FMstColumnPropertiesData
                {
                    ColumnName = FMstCols.CRMMartialStatus.ToString(),Caption = "Martial Status", DataType = FDataTypes.String.ToString(),
                    TableName = FMstTables.MstCustomerCRMInfo.ToString(), TableColumnName = FMstTableColumns.MartialStatus.ToString(), IsSecondaryTable = true, Position = position, Address = address
                };
            }
        }
        /// <summary>
        /// String column in MstCustomerCRMInfo for the spouse name.
        /// </summary>
        public struct FIMstCRMWifeOrHusband
        {
            public FMstColumnPropertiesData colData;
            public FIMstCRMWifeOrHusband(int position, string address)
            {
                // ColumnName resolves to "CRMWifeOrHusband" and TableColumnName to
                // "WifeOrHusband".
                colData = new FMstColumnPropertiesData
                {
                    ColumnName = FMstCols.CRMWifeOrHusband.ToString(), Caption = "Wife Or Husband",
                    DataType = FDataTypes.String.ToString(), TableName = FMstTables.MstCustomerCRMInfo.ToString(), TableColumnName = FMstTableColumns.WifeOrHusband.ToString(), IsSecondaryTable = true,
                    Position = position, Address = address
                };
            }
        }
        /// <summary>
        /// DateTime column in MstCustomerCRMInfo for the spouse's date of birth.
        /// </summary>
        public struct FIMstCRMWifeOrHusbandDOB
        {
            public FMstColumnPropertiesData colData;
            public FIMstCRMWifeOrHusbandDOB(int position, string address)
            {
                // ColumnName resolves to "CRMWifeOrHusbandDOB" and TableColumnName to
                // "WifeOrHusbandDOB".
                colData = new FMstColumnPropertiesData
                {
                    ColumnName = FMstCols.CRMWifeOrHusbandDOB.ToString(),Caption = "Wife Or Husband DOB", DataType = FDataTypes.DateTime.ToString(),
                    TableName = FMstTables.MstCustomerCRMInfo.ToString(), TableColumnName = FMstTableColumns.WifeOrHusbandDOB.ToString(), IsSecondaryTable = true, Position = position, Address = address
                };
            }
        }
        /// <summary>
        /// DateTime column in MstCustomerCRMInfo for the anniversary date.
        /// </summary>
        public struct FIMstCRMMarriageAnniversary
        {
            public FMstColumnPropertiesData colData;
            public FIMstCRMMarriageAnniversary(int position, string address)
            {
                // ColumnName resolves to "CRMMarriageAnniversary" and TableColumnName to
                // "MarriageAnniversary".
                colData = new FMstColumnPropertiesData
                {
                    ColumnName = FMstCols.CRMMarriageAnniversary.ToString(),Caption = "Marriage Anniversary", DataType = FDataTypes.DateTime.ToString(),
                    TableName = FMstTables.MstCustomerCRMInfo.ToString(), TableColumnName = FMstTableColumns.MarriageAnniversary.ToString(), IsSecondaryTable = true, Position = position, Address = address
                };
            }
        }
        /// <summary>
        /// DateTime column in MstCustomerCRMInfo for the first child's date of birth.
        /// </summary>
        public struct FIMstCRMChild1DOB
        {
            public FMstColumnPropertiesData colData;
            public FIMstCRMChild1DOB(int position, string address)
            {
                // ColumnName resolves to "CRMChild1DOB" and TableColumnName to "Child1DOB".
                colData = new FMstColumnPropertiesData
                {
                    ColumnName = FMstCols.CRMChild1DOB.ToString(),Caption = "Child1 DOB", DataType = FDataTypes.DateTime.ToString(),
                    TableName = FMstTables.MstCustomerCRMInfo.ToString(), TableColumnName = FMstTableColumns.Child1DOB.ToString(), IsSecondaryTable = true, Position = position, Address = address
                };
            }
        }
        /// <summary>
        /// DateTime column in MstCustomerCRMInfo for the second child's date of birth. It is the
        /// last struct in the region.
        /// </summary>
        public struct FIMstCRMChild2DOB
        {
            public FMstColumnPropertiesData colData;
            public FIMstCRMChild2DOB(int position, string address)
            {
                // ColumnName resolves to "CRMChild2DOB" and TableColumnName to "Child2DOB".
                // Position and Address are taken as given, as in every struct here.
                colData = new FMstColumnPropertiesData
                {
                    ColumnName = FMstCols.CRMChild2DOB.ToString(),Caption = "Child2 DOB", DataType = FDataTypes.DateTime.ToString(),
                    TableName = FMstTables.MstCustomerCRMInfo.ToString(), TableColumnName = FMstTableColumns.Child2DOB.ToString(), IsSecondaryTable = true, Position = position, Address = address
                };
            }
        }


        #endregion
}
