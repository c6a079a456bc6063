/*
 * Builds the screen layout for a GSTR1 validation report by filling a FTransFeaturesData object
 * that the caller passes in. GetSystemDefinedColumns is the only public entry point. It appends
 * two row design entries, one header section of date fields, buttons and spacers, and three body
 * tabs of read-only grid columns for parties, products with HSN, and voucher tax lines. Each
 * column comes from a small private factory that takes a position and the address of its section,
 * then returns a new TransColumnPropertiesData with name, data type, caption and usually a width.
 * The lists are only ever appended to, so running the method twice on the same object adds a
 * second copy of everything.
 */
using CalroVio.Enums;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System;
using System.Linq;
using CalveRel.Constants;

namespace GalveFen.Transactions.Reports
{
    /// <summary>
    /// Keeps no layout state between calls: every call to GetSystemDefinedColumns builds new column
    /// objects, so one instance can fill several configData objects.
    /// </summary>
    public class GSTR1ValidateDesign
    {
        private IFContextMenu _icontextMenu;

        /// <summary>
        /// The as cast gives null instead of throwing when obj is null or does not implement
        /// IFContextMenu, so the constructor never fails on a wrong argument type.
        /// </summary>
        public GSTR1ValidateDesign(object obj)
        {
            _icontextMenu = (obj as IFContextMenu);
        }

        /// <summary>
        /// Changes and returns the same configData instance. A null argument throws a
        /// NullReferenceException at the first Add. DesignList, HeaderColsList, HfdList and BfdList
        /// must already exist, because nothing here creates them.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            // Row 0 gets height 20 and row 1 gets height 80; the header object below is built with
            // 0 and each body tab with 1.
            configData.DesignList.Add(new TransConfigDesignData { Row = 0, RowHeight = 20 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 1, RowHeight = 80 });

            #region Header
            // The header is set up with RowDefinitions 0 and with GBRequired and RequiredPopup
            // off.
            HFD hfd = new HFD(0);
            hfd.RowDefinitions = 0;
            hfd.GBRequired = false;
            hfd.RequiredPopup = false;
            // The address is the FTabs member name as a string, and every header column receives
            // it so each column is tied to this section.
            hfd.address = FTabs.Header.ToString();


            // Header positions are 1-based because cnt starts at 0 and is pre-incremented. From
            // Date gets 1, To Date 2, the three fetch buttons 3 to 5, the validate buttons 7 and
            // 8, and Refresh 10. Inserting a call shifts every later position by one.
            int cnt = 0;
            configData.HeaderColsList.Add(GetFromDate(++cnt, hfd.address));
            configData.HeaderColsList.Add(GetToDate(++cnt, hfd.address));

            // The three fetch buttons sit at positions 3, 4 and 5, in the order party, product,
            // tax data.
            configData.HeaderColsList.Add(GetInvalidPartyBtn(++cnt, hfd.address));
            configData.HeaderColsList.Add(GetInvalidProductBtn(++cnt, hfd.address));
            configData.HeaderColsList.Add(GetInvalidTaxData(++cnt, hfd.address));

            // A spacer at position 6 separates the fetch buttons from the validate buttons.
            // GetEmpty is called twice, so the header holds two columns with the same ColumnName
            // that differ only in Position.
            configData.HeaderColsList.Add(GetEmpty(++cnt, hfd.address));

            // Validate GST at 7 and Validate HSN at 8 sit between the two spacers.
            configData.HeaderColsList.Add(GetValidateGST(++cnt, hfd.address));
            configData.HeaderColsList.Add(GetValidateHSN(++cnt, hfd.address));
            // The second spacer, at 9, separates Validate HSN from Refresh at 10.
            configData.HeaderColsList.Add(GetEmpty(++cnt, hfd.address));
            configData.HeaderColsList.Add(GetRefreshBtn(++cnt, hfd.address));

            // HfdList gets one header entry per call, after all ten of its columns are in place.
            configData.HfdList.Add(hfd);
            #endregion

            #region GSTR1 Validate Party 
            // All three body tabs use the same settings: RowDefinitions 1, RequiredFooter 1,
            // SetDonotShowFilterRow(1) and RequiredDefaultRow 0. Only TabName, address and columns
            // differ.
            BFD bfd = new BFD(1);
            bfd.TabName = "Party Data";
            bfd.RowDefinitions = 1;
            bfd.RequiredFooter = 1;
            bfd.SetDonotShowFilterRow(1);
            // FTabs.B1, B2 and B3 give the three tabs distinct addresses, and every column of a
            // tab carries its tab's address.
            bfd.address = FTabs.B1.ToString();
            bfd.RequiredDefaultRow = 0;

            // Body positions are 0-based, unlike the header's, because Count() is read before each
            // Add. Here Party gets 0, GST No 1, State 2, GST RegType 3, Error Desc 4 and Validate
            // GST 5. Count() is the LINQ extension, hence the System.Linq import.
            bfd.bodyColsList.Add(GetParty(bfd.bodyColsList.Count(), bfd.address));
            bfd.bodyColsList.Add(GetGSTNo(bfd.bodyColsList.Count(), bfd.address));
            bfd.bodyColsList.Add(GetState(bfd.bodyColsList.Count(), bfd.address));
            bfd.bodyColsList.Add(GetGSTRegType(bfd.bodyColsList.Count(), bfd.address));
            // Error Desc uses ColumnName ErrorDesc; the other tabs reuse the caption under
            // different names.
            bfd.bodyColsList.Add(GetErrorDesc(bfd.bodyColsList.Count(), bfd.address));
            bfd.bodyColsList.Add(GetValidGST(bfd.bodyColsList.Count(), bfd.address));


            // Party Data is added first, so it is the first BfdList entry, followed by the HSN tab
            // and then the tax tab.
            configData.BfdList.Add(bfd);

            #endregion

            #region GSTR1 Validate Product & HSN 
            // A new BFD is created instead of reusing the previous one, so the tab already added
            // to BfdList keeps its own name, address and columns.
            bfd = new BFD(1);
            bfd.TabName = "Product HSN Data";
            bfd.RowDefinitions = 1;
            bfd.RequiredFooter = 1;
            bfd.SetDonotShowFilterRow(1);
            bfd.address = FTabs.B2.ToString();
            bfd.RequiredDefaultRow = 0;

            // Four columns at positions 0 to 3: Product, HSN, the HSN error description and
            // Validate HSN.
            bfd.bodyColsList.Add(GetProduct(bfd.bodyColsList.Count(), bfd.address));
            bfd.bodyColsList.Add(GetHSN(bfd.bodyColsList.Count(), bfd.address));
            // Shares the caption Error Desc with the other tabs but uses its own ColumnName,
            // HSNErrorDesc. Captions repeat across tabs while column names do not.
            bfd.bodyColsList.Add(GetHSNErrorDesc(bfd.bodyColsList.Count(), bfd.address));
            bfd.bodyColsList.Add(GetValidHSN(bfd.bodyColsList.Count(), bfd.address));

            configData.BfdList.Add(bfd);

            #endregion

            #region GSTR1 Validate Tax Data 
            // The tax tab holds fifteen columns at positions 0 to 14.
            bfd = new BFD(1);
            bfd.TabName = "Invalid Tax Data";
            bfd.RowDefinitions = 1;
            bfd.RequiredFooter = 1;
            bfd.SetDonotShowFilterRow(1);
            bfd.address = FTabs.B3.ToString();
            bfd.RequiredDefaultRow = 0;

            // Voucher No comes first at 0, then party, GST, state and product at 1 to 4.
            bfd.bodyColsList.Add(GetVVoucherNo(bfd.bodyColsList.Count(), bfd.address));
            bfd.bodyColsList.Add(GetVParty(bfd.bodyColsList.Count(), bfd.address));
            bfd.bodyColsList.Add(GetVGST(bfd.bodyColsList.Count(), bfd.address));
            bfd.bodyColsList.Add(GetVState(bfd.bodyColsList.Count(), bfd.address));
            bfd.bodyColsList.Add(GetVProduct(bfd.bodyColsList.Count(), bfd.address));
            // Qty is at 5 and AV at 6. Each tax then appears as a rate followed by its amount:
            // CGST Rate 7, CGST 8, SGST Rate 9, SGST 10, IGST Rate 11, IGST 12.
            bfd.bodyColsList.Add(GetQty(bfd.bodyColsList.Count(), bfd.address));
            bfd.bodyColsList.Add(GetAV(bfd.bodyColsList.Count(), bfd.address));
            bfd.bodyColsList.Add(GetCGSTRate(bfd.bodyColsList.Count(), bfd.address));
            bfd.bodyColsList.Add(GetCGST(bfd.bodyColsList.Count(), bfd.address));
            bfd.bodyColsList.Add(GetSGSTRate(bfd.bodyColsList.Count(), bfd.address));
            bfd.bodyColsList.Add(GetSGST(bfd.bodyColsList.Count(), bfd.address));
            bfd.bodyColsList.Add(GetIGSTRate(bfd.bodyColsList.Count(), bfd.address));
            bfd.bodyColsList.Add(GetIGST(bfd.bodyColsList.Count(), bfd.address));
            // Net at 13 and the error description at 14 close the tab.
            bfd.bodyColsList.Add(GetNet(bfd.bodyColsList.Count(), bfd.address));
            bfd.bodyColsList.Add(GetTaxErrorDesc(bfd.bodyColsList.Count(), bfd.address));

            configData.BfdList.Add(bfd);

            #endregion

            // Returns the argument itself, now holding two more design rows, one more header and
            // three more tabs on top of whatever it held before.
            return configData;
        }

        /// <summary>
        /// Date fields use the datetime data type and, like all header entries, set no Width or
        /// IsReadOnly, so those keep whatever TransColumnPropertiesData provides.
        /// </summary>
        private TransColumnPropertiesData GetFromDate(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = FCols.FromDate.ToString(),
                DataType = FDataTypes.datetime.ToString(),
                Position = position,
                Address = address,
                Caption = "From Date",
            };
        }

        /// <summary>
        /// Same shape as GetFromDate; only the FCols member and caption differ.
        /// </summary>
        private TransColumnPropertiesData GetToDate(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = FCols.ToDate.ToString(),
                DataType = FDataTypes.datetime.ToString(),
                Position = position,
                Address = address,
                Caption = "To Date",
            };
        }

        /// <summary>
        /// Returns a label with a one-space caption and width 50, placed between groups of header
        /// buttons.
        /// </summary>
        private TransColumnPropertiesData GetEmpty(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = FCols.Empty.ToString(),
                DataType = FDataTypes.label.ToString(),
                Caption = " ",
                Width = 50,
                Position = position,
                Address = address,
            };
        }

        #region Valid Party List Cols
        /// <summary>
        /// The grid columns in this region are all string50 and read-only with a fixed width. Party
        /// and Product are widest at 250, the error descriptions are 200, the validation results
        /// 160, and the rest 150.
        /// </summary>
        private TransColumnPropertiesData GetParty(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = FCols.Party.ToString(),
                DataType = FDataTypes.string50.ToString(),
                Position = position,
                Address = address,
                Caption = "Party",
                Width = 250,
                IsReadOnly = true
            };
        }
        private TransColumnPropertiesData GetProduct(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = FCols.Product.ToString(),
                DataType = FDataTypes.string50.ToString(),
                Position = position,
                Address = address,
                Caption = "Product",
                Width = 250,
                IsReadOnly = true
            };
        }
        /// <summary>
        /// HSN column of the product tab at position 1.
        /// </summary>
        private TransColumnPropertiesData GetHSN(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = FCols.HSN.ToString(),
                DataType = FDataTypes.string50.ToString(),
                Position = position,
                Address = address,
                Caption = "HSN",
                Width = 150,
                IsReadOnly = true
            };
        }
        /// <summary>
        /// GST No column of the party tab at position 1.
        /// </summary>
        private TransColumnPropertiesData GetGSTNo(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = FCols.GSTNo.ToString(),
                DataType = FDataTypes.string50.ToString(),
                Position = position,
                Address = address,
                Caption = "GST No",
                Width = 150,
                IsReadOnly = true
            };
        }
        private TransColumnPropertiesData GetState(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = FCols.State.ToString(),
                DataType = FDataTypes.string50.ToString(),
                Position = position,
                Address = address,
                Caption = "State",
                Width = 150,
                IsReadOnly = true
            };
        }
        /// <summary>
        /// GST RegType column of the party tab at position 3.
        /// </summary>
        private TransColumnPropertiesData GetGSTRegType(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = FCols.GSTRegType.ToString(),
                DataType = FDataTypes.string50.ToString(),
                Position = position,
                Address = address,
                Caption = "GST RegType",
                Width = 150,
                IsReadOnly = true
            };
        }

        /// <summary>
        /// The button factories set only name, button data type, position, address and caption.
        /// Among the buttons, only ColumnName, Caption and Position differ, and ColumnName is the
        /// FCols member name, GetParty here.
        /// </summary>
        private TransColumnPropertiesData GetInvalidPartyBtn(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = FCols.GetParty.ToString(),
                DataType = FDataTypes.button.ToString(),
                Position = position,
                Address = address,
                Caption = "Get Partys"
            };
        }

        private TransColumnPropertiesData GetInvalidProductBtn(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = FCols.GetProduct.ToString(),
                DataType = FDataTypes.button.ToString(),
                Position = position,
                Address = address,
                Caption = "Get Products"
            };
        }
        /// <summary>
        /// Header button at position 7 with ColumnName ValidateGST.
        /// </summary>
        private TransColumnPropertiesData GetValidateGST(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = FCols.ValidateGST.ToString(),
                DataType = FDataTypes.button.ToString(),
                Position = position,
                Address = address,
                Caption = "Validate GST"
            };
        }

        private TransColumnPropertiesData GetValidateHSN(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = FCols.ValidateHSN.ToString(),
                DataType = FDataTypes.button.ToString(),
                Position = position,
                Address = address,
                Caption = "Validate HSN"
            };
        }

        /// <summary>
        /// Returns a button named InvalidTaxData, placed fifth in the header.
        /// </summary>
        private TransColumnPropertiesData GetInvalidTaxData(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = FCols.InvalidTaxData.ToString(),
                DataType = FDataTypes.button.ToString(),
                Position = position,
                Address = address,
                Caption = "Invalid TaxData"
            };
        }
        /// <summary>
        /// The last header entry, at position 10.
        /// </summary>
        private TransColumnPropertiesData GetRefreshBtn(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = FCols.Refresh.ToString(),
                DataType = FDataTypes.button.ToString(),
                Position = position,
                Address = address,
                Caption = "Refresh"
            };
        }

        /// <summary>
        /// Error description for the party tab at position 4, with width 200.
        /// </summary>
        private TransColumnPropertiesData GetErrorDesc(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = FCols.ErrorDesc.ToString(),
                DataType = FDataTypes.string50.ToString(),
                Position = position,
                Address = address,
                IsReadOnly = true,
                Width = 200,
                Caption = "Error Desc"
            };
        }

        private TransColumnPropertiesData GetHSNErrorDesc(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = FCols.HSNErrorDesc.ToString(),
                DataType = FDataTypes.string50.ToString(),
                Position = position,
                Address = address,
                IsReadOnly = true,
                Width = 200,
                Caption = "Error Desc"
            };
        }

        /// <summary>
        /// The last party tab column, at position 5 with width 160. It has the same caption as the
        /// Validate GST header button but a different ColumnName, ValidGST.
        /// </summary>
        private TransColumnPropertiesData GetValidGST(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = FCols.ValidGST.ToString(),
                DataType = FDataTypes.string50.ToString(),
                Position = position,
                Address = address,
                IsReadOnly = true,
                Width = 160,
                Caption = "Validate GST"
            };
        }

        /// <summary>
        /// The last product tab column, at position 3. Its caption matches the Validate HSN button,
        /// but its name is ValidHSN.
        /// </summary>
        private TransColumnPropertiesData GetValidHSN(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = FCols.ValidHSN.ToString(),
                DataType = FDataTypes.string50.ToString(),
                Position = position,
                Address = address,
                IsReadOnly = true,
                Width = 160,
                Caption = "Validate HSN"
            };
        }
        #endregion

        #region Valid Tax List Cols
        /// <summary>
        /// Columns in this region carry a V prefix in their FCols names. This keeps them apart from
        /// the party and product tab columns that show the same captions, such as Party, State and
        /// Product.
        /// </summary>
        private TransColumnPropertiesData GetVParty(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = FCols.VParty.ToString(),
                DataType = FDataTypes.string50.ToString(),
                Position = position,
                Address = address,
                Caption = "Party",
                Width = 200,
                IsReadOnly = true
            };
        }
        /// <summary>
        /// The first tax tab column, at position 0 with width 100.
        /// </summary>
        private TransColumnPropertiesData GetVVoucherNo(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = FCols.VVoucherNo.ToString(),
                DataType = FDataTypes.string50.ToString(),
                Position = position,
                Address = address,
                Caption = "Voucher No",
                Width = 100,
                IsReadOnly = true
            };
        }
        /// <summary>
        /// GST and State in the tax tab are 120 wide, narrower than their 150-wide counterparts in
        /// the party tab.
        /// </summary>
        private TransColumnPropertiesData GetVGST(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = FCols.VGST.ToString(),
                DataType = FDataTypes.string50.ToString(),
                Position = position,
                Address = address,
                Caption = "GST",
                Width = 120,
                IsReadOnly = true
            };
        }
        private TransColumnPropertiesData GetVState(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = FCols.VState.ToString(),
                DataType = FDataTypes.string50.ToString(),
                Position = position,
                Address = address,
                Caption = "State",
                Width = 120,
                IsReadOnly = true
            };
        }
        /// <summary>
        /// Product in the tax tab is 200 wide, against 250 in the product tab.
        /// </summary>
        private TransColumnPropertiesData GetVProduct(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = FCols.VProduct.ToString(),
                DataType = FDataTypes.string50.ToString(),
                Position = position,
                Address = address,
                Caption = "Product",
                Width = 200,
                IsReadOnly = true
            };
        }
        private TransColumnPropertiesData GetVHSN(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = FCols.VHSN.ToString(),
                DataType = FDataTypes.string50.ToString(),
                Position = position,
                Address = address,
                Caption = "HSN",
                IsReadOnly = true
            };
        }

        /// <summary>
        /// Qty uses double12_3, the amounts AV, CGST, SGST, IGST and Net use double10_2, and the
        /// three rate columns use double6_3.
        /// </summary>
        private TransColumnPropertiesData GetQty(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = FCols.Qty.ToString(),
                DataType = FDataTypes.double12_3.ToString(),
                Position = position,
                Address = address,
                Caption = "Qty",
                Width = 80,
                IsReadOnly = true
            };
        }
        /// <summary>
        /// AV sets no Width, like CGST, SGST, IGST and Net, so these five keep the
        /// TransColumnPropertiesData default width.
        /// </summary>
        private TransColumnPropertiesData GetAV(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = FCols.AV.ToString(),
                DataType = FDataTypes.double10_2.ToString(),
                Position = position,
                Address = address,
                Caption = "AV",
                IsReadOnly = true
            };
        }
        /// <summary>
        /// The rate columns are 75 wide, and each sits directly before its matching amount column
        /// in the tax tab.
        /// </summary>
        private TransColumnPropertiesData GetCGSTRate(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = FCols.CGSTRate.ToString(),
                DataType = FDataTypes.double6_3.ToString(),
                Position = position,
                Address = address,
                Caption = "CGST Rate",
                IsReadOnly = true,
                Width = 75,
            };
        }
        private TransColumnPropertiesData GetSGSTRate(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = FCols.SGSTRate.ToString(),
                DataType = FDataTypes.double6_3.ToString(),
                Position = position,
                Address = address,
                Caption = "SGST Rate",
                IsReadOnly = true,
                Width = 75,
            };
        }
        private TransColumnPropertiesData GetIGSTRate(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = FCols.IGSTRate.ToString(),
                DataType = FDataTypes.double6_3.ToString(),
                Position = position,
                Address = address,
                Caption = "IGST Rate",
                IsReadOnly = true,
                Width = 75,
            };
        }
        /// <summary>
        /// CGST amount at position 8, after its rate.
        /// </summary>
        private TransColumnPropertiesData GetCGST(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = FCols.CGST.ToString(),
                DataType = FDataTypes.double10_2.ToString(),
                Position = position,
                Address = address,
                Caption = "CGST",
                IsReadOnly = true
            };
        }
        private TransColumnPropertiesData GetSGST(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = FCols.SGST.ToString(),
                DataType = FDataTypes.double10_2.ToString(),
                Position = position,
                Address = address,
                Caption = "SGST",
                IsReadOnly = true
            };
        }
        private TransColumnPropertiesData GetIGST(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = FCols.IGST.ToString(),
                DataType = FDataTypes.double10_2.ToString(),
                Position = position,
                Address = address,
                Caption = "IGST",
                IsReadOnly = true
            };
        }
        private TransColumnPropertiesData GetNet(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = FCols.Net.ToString(),
                DataType = FDataTypes.double10_2.ToString(),
                Position = position,
                Address = address,
                Caption = "Net",
                IsReadOnly = true
            };
        }
        /// <summary>
        /// The final tax tab column, at position 14 with width 200, named TaxErrorDesc.
        /// </summary>
        private TransColumnPropertiesData GetTaxErrorDesc(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = FCols.TaxErrorDesc.ToString(),
                DataType = FDataTypes.string50.ToString(),
                Position = position,
                Address = address,
                IsReadOnly = true,
                Width = 200,
                Caption = "Error Desc"
            };
        }
        #endregion

    }
    }
