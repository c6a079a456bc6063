/*
 * Fills a caller-supplied FTransFeaturesData with the layout of a validation screen and hands back
 * the same instance. GetSystemDefinedColumns adds two row heights, one header section of date
 * fields and buttons, and three body tabs: party data, product HSN data and invalid tax data. Each
 * column comes from a small private factory that takes the column's position and its section's
 * address and returns a new TransColumnPropertiesData. A column is linked to its section only by
 * carrying that section's address string. The order of the Add calls alone fixes each column's
 * position.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System.Linq;

namespace GalveFen.Transactions.Reports
{
    public class GSTR2ValidateDesign
    {
        /// <summary>
        /// Holds obj only when obj implements IFContextMenu; the as cast yields null for any other
        /// object, including null, instead of throwing.
        /// </summary>
        IFContextMenu _icontextMenu;
        public GSTR2ValidateDesign(object obj)
        {
            _icontextMenu = obj as IFContextMenu;
        }
        /// <summary>
        /// Mutates configData in place by appending to its DesignList, HeaderColsList, HfdList and
        /// BfdList, then returns the same reference. configData and those lists must be non-null,
        /// or the first Add throws NullReferenceException. Nothing is cleared or checked for
        /// duplicates, so a second call on the same object appends every entry again.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {

            // Two layout rows with heights 20 and 80. The header's RowDefinitions value of 0 and
            // each body's value of 1 equal these two Row numbers.
            configData.DesignList.Add(new TransConfigDesignData { Row = 0, RowHeight = 20 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 1, RowHeight = 80 });

            HFD header = new HFD(0);
            header.RowDefinitions = 0;
            header.GBRequired = false;
            header.RequiredPopup = false;
            // The header address is the name of FTabs.H0 as a string, and every header column
            // below receives this same string as its Address.
            header.address = FTabs.H0.ToString();
            // cols is pre-incremented in each call, so header positions run from 1 to 10 in call
            // order: FromDate 1, ToDate 2, GetParty 3, GetProduct 4, InvalidTaxData 5, Empty 6,
            // ValidateGST 7, ValidateHSN 8, Empty 9 and Refresh 10. Inserting a call shifts every
            // later position by one.
            int cols = 0;
            configData.HeaderColsList.Add(GetFromDate(++cols, header.address));
            configData.HeaderColsList.Add(GetToDate(++cols, header.address));
            configData.HeaderColsList.Add(GetInvalidPartyBtn(++cols, header.address));
            configData.HeaderColsList.Add(GetInvalidProductBtn(++cols, header.address));
            configData.HeaderColsList.Add(GetInvalidTaxData(++cols, header.address));
            // GetEmpty is called twice, at positions 6 and 9. Each call builds a new object, so
            // the header holds two columns that share the ColumnName "Empty" and differ only in
            // Position.
            configData.HeaderColsList.Add(GetEmpty(++cols, header.address));
            configData.HeaderColsList.Add(GetValidateGST(++cols, header.address));
            configData.HeaderColsList.Add(GetValidateHSN(++cols, header.address));
            configData.HeaderColsList.Add(GetEmpty(++cols, header.address));
            configData.HeaderColsList.Add(GetRefreshBtn(++cols, header.address));
            // The header columns go into configData.HeaderColsList, not into the HFD object, and
            // the HFD is added to HfdList only after all ten columns are in place.
            configData.HfdList.Add(header);

            // Unlike the header, body positions come from bodyColsList.Count() just before each
            // Add, so they start at 0. On this tab Party is 0, GSTNo 1, State 2, GSTRegType 3,
            // ErrorDesc 4 and ValidGST 5.
            var bodypartyColsList = new BFD(1) //Party
            {
                TabName = "Party Data",
                RowDefinitions = 1,
                RequiredFooter = 1,
                address = FTabs.Body.ToString(),
                RequiredDefaultRow = 0
            };
            bodypartyColsList.SetDonotShowFilterRow(FTransFlags.OT);
            // The position argument is evaluated before Add runs, so each column gets the number
            // of columns already in the list. Swapping two of these lines swaps their positions.
            bodypartyColsList.bodyColsList.Add(GetParty(bodypartyColsList.bodyColsList.Count(), bodypartyColsList.address));  //Party
            bodypartyColsList.bodyColsList.Add(GetGSTNo(bodypartyColsList.bodyColsList.Count(), bodypartyColsList.address));  //GSTNo
            bodypartyColsList.bodyColsList.Add(GetState(bodypartyColsList.bodyColsList.Count(), bodypartyColsList.address));  //State
            bodypartyColsList.bodyColsList.Add(GetGSTRegType(bodypartyColsList.bodyColsList.Count(), bodypartyColsList.address));  //GSTRegType
            bodypartyColsList.bodyColsList.Add(GetErrorDesc(bodypartyColsList.bodyColsList.Count(), bodypartyColsList.address));  //ErrorDesc
            bodypartyColsList.bodyColsList.Add(GetValidGST(bodypartyColsList.bodyColsList.Count(), bodypartyColsList.address));  //ValidGST
            configData.BfdList.Add(bodypartyColsList);

            // The second tab is addressed by FTabs.Body1, with Product at 0, HSN at 1,
            // HSNErrorDesc at 2 and ValidHSN at 3.
            var bodyProductColsList = new BFD(1) //Products
            {
                TabName = "Product HSN Data",
                RowDefinitions = 1,
                RequiredFooter = 1,
                address = FTabs.Body1.ToString(),
                RequiredDefaultRow = 0
            };
            bodyProductColsList.SetDonotShowFilterRow(FTransFlags.OT);
            bodyProductColsList.bodyColsList.Add(GetProduct(bodyProductColsList.bodyColsList.Count(), bodyProductColsList.address));  //Product
            bodyProductColsList.bodyColsList.Add(GetHSN(bodyProductColsList.bodyColsList.Count(), bodyProductColsList.address));  //HSN
            bodyProductColsList.bodyColsList.Add(GetHSNErrorDesc(bodyProductColsList.bodyColsList.Count(), bodyProductColsList.address));  //ErrorDesc
            bodyProductColsList.bodyColsList.Add(GetValidHSN(bodyProductColsList.bodyColsList.Count(), bodyProductColsList.address));  //ValidHSN
            configData.BfdList.Add(bodyProductColsList);


            //invoice tax data and validation //cgst // sgst
            var bodyInvalidtaxdataColsList = new BFD(1)
            {
                TabName = "Invalid Tax Data",
                RowDefinitions = 1,
                RequiredFooter = 1,
                address = FTabs.Body2.ToString(),
                RequiredDefaultRow = 0
            };
            bodyInvalidtaxdataColsList.SetDonotShowFilterRow(FTransFlags.OT);

            bodyInvalidtaxdataColsList.bodyColsList.Add(GetVVoucherNo(bodyInvalidtaxdataColsList.bodyColsList.Count(), bodyInvalidtaxdataColsList.address));
            bodyInvalidtaxdataColsList.bodyColsList.Add(GetVParty(bodyInvalidtaxdataColsList.bodyColsList.Count(), bodyInvalidtaxdataColsList.address));
            bodyInvalidtaxdataColsList.bodyColsList.Add(GetVGST(bodyInvalidtaxdataColsList.bodyColsList.Count(), bodyInvalidtaxdataColsList.address));
            bodyInvalidtaxdataColsList.bodyColsList.Add(GetVState(bodyInvalidtaxdataColsList.bodyColsList.Count(), bodyInvalidtaxdataColsList.address));
            bodyInvalidtaxdataColsList.bodyColsList.Add(GetVProduct(bodyInvalidtaxdataColsList.bodyColsList.Count(), bodyInvalidtaxdataColsList.address));
            // Qty's ColumnName is the name of FCols.Qty rather than a string literal, like the
            // other tax and amount columns that follow.
            bodyInvalidtaxdataColsList.bodyColsList.Add(GetQty(bodyInvalidtaxdataColsList.bodyColsList.Count(), bodyInvalidtaxdataColsList.address));//qty
            bodyInvalidtaxdataColsList.bodyColsList.Add(GetAV(bodyInvalidtaxdataColsList.bodyColsList.Count(), bodyInvalidtaxdataColsList.address));//AV
            bodyInvalidtaxdataColsList.bodyColsList.Add(GetCGSTRate(bodyInvalidtaxdataColsList.bodyColsList.Count(), bodyInvalidtaxdataColsList.address));//CGST Rate
            bodyInvalidtaxdataColsList.bodyColsList.Add(GetCGST(bodyInvalidtaxdataColsList.bodyColsList.Count(), bodyInvalidtaxdataColsList.address));//CGST
            bodyInvalidtaxdataColsList.bodyColsList.Add(GetSGSTRate(bodyInvalidtaxdataColsList.bodyColsList.Count(), bodyInvalidtaxdataColsList.address));//SGST Rate
            bodyInvalidtaxdataColsList.bodyColsList.Add(GetSGST(bodyInvalidtaxdataColsList.bodyColsList.Count(), bodyInvalidtaxdataColsList.address));//SGST
            bodyInvalidtaxdataColsList.bodyColsList.Add(GetIGSTRate(bodyInvalidtaxdataColsList.bodyColsList.Count(), bodyInvalidtaxdataColsList.address));//IGST Rate
            bodyInvalidtaxdataColsList.bodyColsList.Add(GetIGST(bodyInvalidtaxdataColsList.bodyColsList.Count(), bodyInvalidtaxdataColsList.address));//IGST
            bodyInvalidtaxdataColsList.bodyColsList.Add(GetNet(bodyInvalidtaxdataColsList.bodyColsList.Count(), bodyInvalidtaxdataColsList.address));//Net Amount
            bodyInvalidtaxdataColsList.bodyColsList.Add(GetTaxErrorDesc(bodyInvalidtaxdataColsList.bodyColsList.Count(), bodyInvalidtaxdataColsList.address));  //ErrorDesc
            configData.BfdList.Add(bodyInvalidtaxdataColsList);

            // Returns the argument itself, so a caller that ignores the return value still sees
            // every addition made above.
            return configData;
        }
        /// <summary>
        /// The header date and button factories set no Width or IsReadOnly, so those columns keep
        /// the TransColumnPropertiesData defaults. This button sits at header position 5.
        /// </summary>
        private TransColumnPropertiesData GetInvalidTaxData(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = "InvalidTaxData",
                DataType = FDataTypes.Button.ToString(),
                Position = position,
                Address = address,
                Caption = "Invalid TaxData",
            };
        }
        /// <summary>
        /// FromDate and ToDate are two separate DateTime header fields at positions 1 and 2.
        /// </summary>
        private TransColumnPropertiesData GetFromDate(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = "FromDate",
                DataType = FDataTypes.DateTime.ToString(),
                Position = position,
                Address = address,
                Caption = "From Date",
            };
        }
        private TransColumnPropertiesData GetToDate(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = "ToDate",
                DataType = FDataTypes.DateTime.ToString(),
                Position = position,
                Address = address,
                Caption = "To Date",
            };
        }

        /// <summary>
        /// The only header column with an explicit Width (50). Its data type is CheckBox and its
        /// caption is a single space, so it shows no readable label.
        /// </summary>
        private TransColumnPropertiesData GetEmpty(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = "Empty",
                DataType = FDataTypes.CheckBox.ToString(),
                Caption = " ",
                Width = 50,
                Position = position,
                Address = address,

            };
        }
        /// <summary>
        /// Every body-column factory sets IsReadOnly to true. Party and Product share the CoLedger
        /// data type and a width of 250.
        /// </summary>
        private TransColumnPropertiesData GetParty(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = "Party",
                DataType = FDataTypes.CoLedger.ToString(),
                Position = position,
                Address = address,
                Caption = "Party",
                Width = 250,
                IsReadOnly = true,
            };
        }
        private TransColumnPropertiesData GetProduct(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = "Product",
                DataType = FDataTypes.CoLedger.ToString(),
                Position = position,
                Address = address,
                Caption = "Product",
                Width = 250,
                IsReadOnly = true,
            };
        }
        /// <summary>
        /// HSN uses CoLedger like the other text columns and has width 150, the same as GSTNo,
        /// State and GSTRegType.
        /// </summary>
        private TransColumnPropertiesData GetHSN(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = "HSN",
                DataType = FDataTypes.CoLedger.ToString(),
                Position = position,
                Address = address,
                Caption = "HSN",
                Width = 150,
                IsReadOnly = true,
            };
        }
        
        /// <summary>
        /// GSTNo, State and GSTRegType follow Party on the party tab at positions 1 to 3, each
        /// read-only with width 150.
        /// </summary>
        private TransColumnPropertiesData GetGSTNo(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = "GSTNo",
                DataType = FDataTypes.CoLedger.ToString(),
                Position = position,
                Address = address,
                Caption = "GST No",
                Width = 150,
                IsReadOnly = true,
            };
        }
        private TransColumnPropertiesData GetState(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = "State",
                DataType = FDataTypes.CoLedger.ToString(),
                Position = position,
                Address = address,
                Caption = "State",
                Width = 150,
                IsReadOnly = true,
            };
        }
        private TransColumnPropertiesData GetGSTRegType(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = "GSTRegType",
                DataType = FDataTypes.CoLedger.ToString(),
                Position = position,
                Address = address,
                Caption = "GST RegType",
                Width = 150,
                IsReadOnly = true,
            };
        }


        /// <summary>
        /// The ColumnName is "GetParty", not the method's name, so any lookup of this button by
        /// name must use "GetParty". The caption "Get Partys" is set separately and does not affect
        /// the name.
        /// </summary>
        private TransColumnPropertiesData GetInvalidPartyBtn(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = "GetParty",
                DataType = FDataTypes.Button.ToString(),
                Position = position,
                Address = address,
                Caption = "Get Partys",
            };
        }
        /// <summary>
        /// As with the party button, the ColumnName is "GetProduct" and is independent of both the
        /// method name and the caption "Get Products".
        /// </summary>
        private TransColumnPropertiesData GetInvalidProductBtn(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = "GetProduct",
                DataType = FDataTypes.Button.ToString(),
                Position = position,
                Address = address,
                Caption = "Get Products",
            };
        }
        /// <summary>
        /// This header button and the party tab's ValidGST column both show the caption "Validate
        /// GST". Their ColumnNames, ValidateGST and ValidGST, differ, so a lookup by name can tell
        /// them apart.
        /// </summary>
        private TransColumnPropertiesData GetValidateGST(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = "ValidateGST",
                DataType = FDataTypes.Button.ToString(),
                Position = position,
                Address = address,
                Caption = "Validate GST",
            };
        }
        /// <summary>
        /// The same pattern holds for HSN: the header button is named ValidateHSN, and the product
        /// tab column is named ValidHSN with the same caption.
        /// </summary>
        private TransColumnPropertiesData GetValidateHSN(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = "ValidateHSN",
                DataType = FDataTypes.Button.ToString(),
                Position = position,
                Address = address,
                Caption = "Validate HSN",
            };
        }
        private TransColumnPropertiesData GetRefreshBtn(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = "Refresh",
                DataType = FDataTypes.Button.ToString(),
                Position = position,
                Address = address,
                Caption = "Refresh",
            };
        }
        /// <summary>
        /// The three error columns share the caption "Error Desc" and width 200 but have distinct
        /// names: ErrorDesc on the party tab, HSNErrorDesc on the product tab and TaxErrorDesc on
        /// the tax tab.
        /// </summary>
        private TransColumnPropertiesData GetErrorDesc(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = "ErrorDesc",
                DataType = FDataTypes.CoLedger.ToString(),
                Position = position,
                Address = address,
                IsReadOnly = true,
                Width = 200,
                Caption = "Error Desc",
            };
        }
        private TransColumnPropertiesData GetHSNErrorDesc(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = "HSNErrorDesc",
                DataType = FDataTypes.CoLedger.ToString(),
                Position = position,
                Address = address,
                IsReadOnly = true,
                Width = 200,
                Caption = "Error Desc",
            };
        }

        /// <summary>
        /// ValidGST is the last party-tab column at position 5, read-only with width 160.
        /// </summary>
        private TransColumnPropertiesData GetValidGST(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = "ValidGST",
                DataType = FDataTypes.CoLedger.ToString(),
                Position = position,
                Address = address,
                IsReadOnly = true,
                Width = 160,
                Caption = "Validate GST",
            };
        }
        /// <summary>
        /// ValidHSN mirrors ValidGST for the product tab: position 3, width 160 and read-only.
        /// </summary>
        private TransColumnPropertiesData GetValidHSN(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = "ValidHSN",
                DataType = FDataTypes.CoLedger.ToString(),
                Position = position,
                Address = address,
                IsReadOnly = true,
                Width = 160,
                Caption = "Validate HSN",
            };
        }


        /// <summary>
        /// The V-prefixed names keep the tax tab's columns distinct from the party tab's Party,
        /// GSTNo and State columns, even where the captions match.
        /// </summary>
        private TransColumnPropertiesData GetVParty(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = "VParty",
                DataType = FDataTypes.CoLedger.ToString(),
                Position = position,
                Address = address,
                Caption = "Party",
                Width = 200,
                IsReadOnly = true,
            };
        }
        private TransColumnPropertiesData GetVVoucherNo(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = "VVoucherNo",
                DataType = FDataTypes.CoLedger.ToString(),
                Position = position,
                Address = address,
                Caption = "Voucher No",
                Width = 100,
                IsReadOnly = true,
            };
        }
        private TransColumnPropertiesData GetVGST(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = "VGST",
                DataType = FDataTypes.CoLedger.ToString(),
                Position = position,
                Address = address,
                Caption = "GST",
                Width = 120,
                IsReadOnly = true,
            };
        }
        private TransColumnPropertiesData GetVState(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = "VState",
                DataType = FDataTypes.CoLedger.ToString(),
                Position = position,
                Address = address,
                Caption = "State",
                Width = 120,
                IsReadOnly = true,
            };
        }
        private TransColumnPropertiesData GetVProduct(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = "VProduct",
                DataType = FDataTypes.CoLedger.ToString(),
                Position = position,
                Address = address,
                Caption = "Product",
                Width = 200,
                IsReadOnly = true,
            };
        }
        private TransColumnPropertiesData GetVHSN(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = "VHSN",
                DataType = FDataTypes.CoLedger.ToString(),
                Position = position,
                Address = address,
                Caption = "HSN",
                IsReadOnly = true,
            };
        }
        /// <summary>
        /// From here on, ColumnName comes from FCols member names via ToString, so renaming an
        /// FCols member renames the column. Qty uses the Amount data type, the rate columns use
        /// Numeric, and AV and the tax amounts use DecimalBox.
        /// </summary>
        private TransColumnPropertiesData GetQty(int position , string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = FCols.Qty.ToString(),
                DataType = FDataTypes.Amount.ToString(),
                Position = position,
                Address = address,
                Caption = "Qty",
                Width = 80,
                IsReadOnly = true,
            };
        }
        /// <summary>
        /// AV, CGST, SGST, IGST and Net set no Width, so they keep the TransColumnPropertiesData
        /// default, while the three rate columns fix the width at 75.
        /// </summary>
        private TransColumnPropertiesData GetAV(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = FCols.AV.ToString(),
                DataType = FDataTypes.DecimalBox.ToString(),
                Position = position,
                Address = address,
                Caption = "AV",
                IsReadOnly = true,
            };
        }
        /// <summary>
        /// CGST Rate sits at position 7, directly before its CGST amount at 8.
        /// </summary>
        private TransColumnPropertiesData GetCGSTRate(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = FCols.CGSTRate.ToString(),
                DataType = FDataTypes.Numeric.ToString(),
                Position = position,
                Address = address,
                Caption = "CGST Rate",
                IsReadOnly = true,
                Width = 75
            };
        }
        private TransColumnPropertiesData GetSGSTRate(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = FCols.SGSTRate.ToString(),
                DataType = FDataTypes.Numeric.ToString(),
                Position = position,
                Address = address,
                Caption = "SGST Rate",
                IsReadOnly = true,
                Width = 75
            };
        }
        private TransColumnPropertiesData GetIGSTRate(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = FCols.IGSTRate.ToString(),
                DataType = FDataTypes.Numeric.ToString(),
                Position = position,
                Address = address,
                Caption = "IGST Rate",
                IsReadOnly = true,
                Width = 75
            };
        }
        private TransColumnPropertiesData GetCGST(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = FCols.CGST.ToString(),
                DataType = FDataTypes.DecimalBox.ToString(),
                Position = position,
                Address = address,
                Caption = "CGST",
                IsReadOnly = true,
            };
        }
        private TransColumnPropertiesData GetSGST(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = FCols.SGST.ToString(),
                DataType = FDataTypes.DecimalBox.ToString(),
                Position = position,
                Address = address,
                Caption = "SGST",
                IsReadOnly = true,
            };
        }
        private TransColumnPropertiesData GetIGST(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = FCols.IGST.ToString(),
                DataType = FDataTypes.DecimalBox.ToString(),
                Position = position,
                Address = address,
                Caption = "IGST",
                IsReadOnly = true,
            };
        }
        /// <summary>
        /// Net sits at position 13, after the three tax amounts and before TaxErrorDesc.
        /// </summary>
        private TransColumnPropertiesData GetNet(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = FCols.Net.ToString(),
                DataType = FDataTypes.DecimalBox.ToString(),
                Position = position,
                Address = address,
                Caption = "Net",
                IsReadOnly = true,
            };
        }
        /// <summary>
        /// TaxErrorDesc is the last tax-tab column at position 14, named differently from the other
        /// two error columns.
        /// </summary>
        private TransColumnPropertiesData GetTaxErrorDesc(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = "TaxErrorDesc",
                DataType = FDataTypes.CoLedger.ToString(),
                Position = position,
                Address = address,
                IsReadOnly = true,
                Width = 200,
                Caption = "Error Desc",
            };
        }
    }
}
