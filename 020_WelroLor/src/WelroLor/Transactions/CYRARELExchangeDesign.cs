/*
 * Builds the layout of an exchange transaction screen as configuration objects: row heights, three
 * header groups of search controls, and two body grids. GetCYRARELExchangeCols creates the
 * FTransFeaturesData and fills in its header. GetBFD and GetExchangeBFD then append the Vouchers
 * and Exchange grids to that same object. Each column comes from a small factory method here or
 * from a helper class's colData, and carries a running position plus the address string of the
 * group or grid it sits in. The struct holds no fields, so calls share nothing except the
 * FTransFeaturesData passed between them.
 */
using System;
using System.Linq;
using CalroVio.Enums;
using CalveRel.Constants;
using FI_TransDesigner.TransData;
using TellaDex.Helpers;
using FI_SessionLib.Constants;

namespace WelroLor.Transactions
{
    /// <summary>
    /// Has no fields, so a default instance is enough to call any of its methods.
    /// </summary>
    public struct CYRARELExchangeDesign
    {
        /// <summary>
        /// Returns only the header part of the screen, meaning the row design plus the three search
        /// groups; the body grids are added afterwards by GetBFD and GetExchangeBFD.
        /// </summary>
        public FTransFeaturesData GetCYRARELExchangeCols()
        {
            var configData = new FTransFeaturesData(0);
            // Four row entries, 0 to 3. The three header groups use RowDefinitions 0, 1 and 2, and
            // both body grids use 3, so each group's value matches one of these Row numbers.
            configData.DesignList.Add(new TransConfigDesignData { Row = 0, RowHeight = 15 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 1, RowHeight = 20 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 2, RowHeight = 26 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 3, RowHeight = 35 });
            // First search group: a from and to date range with its own Get button, on row 0 under
            // address H0.
            var hfd1 = new HFD(0);
            hfd1.GBName = "All bills within the date range";
            // A column belongs to a group by carrying this same address string, not by a reference
            // to the HFD object. That is why the HFDs can be added to HfdList only at the end.
            hfd1.address = FTabs.H0.ToString();
            hfd1.RowDefinitions = 0;
            
            // Position counter shared by the first two groups; the third group starts its own.
            int hfdPosition1 = 0;
            configData.HeaderColsList.Add(GetFromDate(++hfdPosition1, hfd1.address));
            configData.HeaderColsList.Add(GetToDate(++hfdPosition1, hfd1.address));
            configData.HeaderColsList.Add(GetBtn(++hfdPosition1, hfd1.address));
            var hfd2 = new HFD(0);
            hfd2.GBName = "By bill number";
            hfd2.address = FTabs.H2.ToString();
            hfd2.RowDefinitions = 1;
            // The bill-number field takes the current header list count as its position, which is
            // 3 after the three date-range controls. The following Or, Barcode, Get and Clear
            // controls continue the first counter at 4, 5, 6 and 7, so order within H2 still runs
            // bill number, Or, barcode, Get, Clear.
            configData.HeaderColsList.Add(GetBillNo(configData.HeaderColsList.Count(), hfd2.address));
            configData.HeaderColsList.Add(GetOrLabel(++hfdPosition1, hfd2.address));
            configData.HeaderColsList.Add(GetBarcode(++hfdPosition1, hfd2.address));
            configData.HeaderColsList.Add(GetBillNoBtn(++hfdPosition1, hfd2.address));
            configData.HeaderColsList.Add(GetClearHeaderBtn(++hfdPosition1, hfd2.address));

            // Third search group: customer name or mobile number, on row 2 under address H3,
            // numbered from 1 to 5 by its own counter.
            var hfd3 = new HFD(0);
            hfd3.GBName = "All bills of the customer";
            hfd3.address = FTabs.H3.ToString();
            hfd3.RowDefinitions = 2;
            int hfdPosition3 = 0;
            configData.HeaderColsList.Add(GetCustomerName(++hfdPosition3, hfd3.address));
            configData.HeaderColsList.Add(GetOrLabel(++hfdPosition3, hfd3.address));
            // Here the mobile number is required and editable so it can be searched on. The body
            // grids pass the opposite flags, making it optional and read-only there.
            configData.HeaderColsList.Add(GetCustMobileNo(++hfdPosition3, hfd3.address,true,false));
            configData.HeaderColsList.Add(GetCustomerIdBtn(++hfdPosition3, hfd3.address));
            configData.HeaderColsList.Add(GetNote(++hfdPosition3, hfd3.address));
            // The groups are registered only after all header columns exist; their order here is
            // H0, H2, H3.
            configData.HfdList.Add(hfd1);
            configData.HfdList.Add(hfd2);
            configData.HfdList.Add(hfd3);
            return configData;
        }
        /// <summary>
        /// Header search field for the customer name: required text, with the Enter key disabled.
        /// It shares the CustomerName column name with GetCustName, which builds the read-only body
        /// version under a different address.
        /// </summary>
        private TransColumnPropertiesData GetCustomerName(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = UnHoldEnum.CustomerName.ToString(),
                DataType = FDataTypes.Text.ToString(),
                Position = position,
                Address = address,
                IsRequired = true,
                Caption = "Cust Name",
                DisableEnterKey = true
            };
        }
        /// <summary>
        /// Builds a required Long customer id field with the Enter key disabled.
        /// </summary>
        private TransColumnPropertiesData GetCustomerId(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName =  FCols.CustomerId.ToString(),
                DataType = FDataTypes.Long.ToString(),
                Position = position,
                Address = address,
                IsRequired = true,
                Caption = "Cust Id",
                DisableEnterKey = true
            };
        }
        /// <summary>
        /// Narrow label, 25 wide, reading "Or". It is placed between alternative search inputs in
        /// both the bill-number group and the customer group.
        /// </summary>
        private TransColumnPropertiesData GetOrLabel(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = UnHoldEnum.Or.ToString(),
                DataType = FDataTypes.Label.ToString(),
                Position = position,
                Address = address,
                Caption="Or",
                Width=25
            };
        }
        /// <summary>
        /// A label rather than an input, so its long caption serves as on-screen guidance. The text
        /// asks the user to wrap a partial customer name in percent signs. Its column name is a
        /// literal string instead of an enum value.
        /// </summary>
        private TransColumnPropertiesData GetNote(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = "Note",
                DataType = FDataTypes.Label.ToString(),
                Position = position,
                Address = address,
                Width=450d,
                Caption= "If customer name does not know exactly then give name like %name%."
            };
        }
        /// <summary>
        /// Button captioned "Get" under the GetCID column name. The bill-number Get button has the
        /// same caption, so the two are told apart only by ColumnName.
        /// </summary>
        private TransColumnPropertiesData GetCustomerIdBtn(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = UnHoldEnum.GetCID.ToString(),
                DataType = FDataTypes.Button.ToString(),
                Position = position,
                Address = address,
                Caption="Get"
                
            };
        }

        /// <summary>
        /// Adds the first body grid, "Vouchers", under address B1 on row 3. Its seven columns are
        /// numbered 1 to 7: an exchange Get button, then read-only voucher and customer details.
        /// </summary>
        internal void GetBFD(FTransFeaturesData configData)
        {
            
            var bfd = new BFD(1);
            bfd.TabName = "Vouchers";
            bfd.RequiredFooter = 1;
            bfd.address = FTabs.B1.ToString();
            
            bfd.SetDonotShowFilterRow(1);
            bfd.RowDefinitions = 3;
            int position = 0;
            // The per-row Get button comes first, ahead of the voucher data it acts on.
            bfd.bodyColsList.Add(GetExchangeBtn(++position, bfd.address));
            bfd.bodyColsList.Add(GetVoucherNo(++position, bfd.address));
            bfd.bodyColsList.Add(GetVoucherDate(++position, bfd.address));
            // TransId takes position 4 here, and also in the Exchange grid.
            bfd.bodyColsList.Add(GetTransId(++position, bfd.address));
            bfd.bodyColsList.Add(GetBillValue(++position, bfd.address));
            bfd.bodyColsList.Add(GetCustName(++position, bfd.address));
            // Flags are false and true: the mobile number is optional and read-only in this grid.
            bfd.bodyColsList.Add(GetCustMobileNo(++position, bfd.address, false, true));
            configData.BfdList.Add(bfd);
        }
        /// <summary>
        /// Adds the second body grid, "Exchange", under address B2 on the same row 3. It starts
        /// with a select checkbox and the voucher and customer columns, then the item attribute
        /// columns, quantities, pricing, tax and net amounts, and ends with the linked-transaction
        /// columns.
        /// </summary>
        internal void GetExchangeBFD(FTransFeaturesData configData)
        {

            var bfd = new BFD(1);
            bfd.TabName = "Exchange";
            bfd.RequiredFooter = 1;
            bfd.address = FTabs.B2.ToString();
            bfd.SetDonotShowFilterRow(1);
            bfd.RowDefinitions = 3;
            int position = 0;
            
            // Row selection checkbox; the header check-all box is turned off by
            // DoNotEnableHeaderCheckBox.
            bfd.bodyColsList.Add(GetSelect(++position, bfd.address));
            bfd.bodyColsList.Add(GetVoucherNo(++position, bfd.address));
            bfd.bodyColsList.Add(GetVoucherDate(++position, bfd.address));
            bfd.bodyColsList.Add(GetTransId(++position, bfd.address));
            bfd.bodyColsList.Add(GetCustName(++position, bfd.address));
            bfd.bodyColsList.Add(GetCustMobileNo(++position, bfd.address, false, true));
            // Item columns come from helper classes, each of which exposes the column it built
            // through colData and takes the same position and address arguments.
            bfd.bodyColsList.Add(new FENLATROProduct(++position, bfd.address).colData);
            bfd.bodyColsList.Add(new FIBrand(++position, bfd.address,true,true).colData);
            bfd.bodyColsList.Add(new FICategory(++position, bfd.address,true,true).colData);
            bfd.bodyColsList.Add(new FISubCategory(++position, bfd.address, true, true).colData);
            bfd.bodyColsList.Add(new FIType(++position, bfd.address,true,true).colData);
            bfd.bodyColsList.Add(new FIColour(++position, bfd.address,true, true).colData);
            bfd.bodyColsList.Add(new FISize(++position, bfd.address,true, true).colData);
            bfd.bodyColsList.Add(new FISubType(++position, bfd.address, true, true).colData);
            bfd.bodyColsList.Add(new FIFit(++position, bfd.address, true, true).colData);
            bfd.bodyColsList.Add(new FIFashion(++position, bfd.address, true, true).colData);
            bfd.bodyColsList.Add(new FIPattern(++position, bfd.address, true, true).colData);
            bfd.bodyColsList.Add(new FIPartNo(++position, bfd.address, true, true).colData);
            // The expiry column is added only when the login feature flag is on, and position is
            // incremented only inside this branch. So every later column shifts by one. With
            // expiry, ExQty lands at 20 and expiry at 19; without it, ExQty lands at 19. Positions
            // stay contiguous in both cases.
            if (LoginUserFeatures.EnableExpiryDate)
            {
                bfd.bodyColsList.Add(new CYRARELExpiryDate(++position, bfd.address, true).colData);
            }
            // Read-only exchange quantity, placed just before the editable quantity column.
            bfd.bodyColsList.Add(GetExQty(++position, bfd.address));
            bfd.bodyColsList.Add(new FENLATROQty(++position, bfd.address).colData);
            bfd.bodyColsList.Add(new FINLC(++position, bfd.address,true).colData);
            bfd.bodyColsList.Add(new FENLATRORate(++position, bfd.address, true).colData);
            bfd.bodyColsList.Add(new FIGross(++position, bfd.address).colData);
            bfd.bodyColsList.Add(new RGFFIMRP(++position, bfd.address,true).colData);
            bfd.bodyColsList.Add(new FENLATRODiscRate(++position, bfd.address,true).colData);
            bfd.bodyColsList.Add(new FENLATRODisc(++position, bfd.address, true).colData);
            bfd.bodyColsList.Add(new FIGMD(++position, bfd.address).colData);
            bfd.bodyColsList.Add(new RGFFIAV(++position, bfd.address).colData);
            // The CGST, SGST and IGST columns each come as a rate column followed by an amount
            // column, ahead of the net amount.
            bfd.bodyColsList.Add(new RGFFICGSTRate(++position, bfd.address).colData);
            bfd.bodyColsList.Add(new FICGST(++position, bfd.address).colData);
            bfd.bodyColsList.Add(new RGFFISGSTRate(++position, bfd.address).colData);
            bfd.bodyColsList.Add(new FISGST(++position, bfd.address).colData);
            bfd.bodyColsList.Add(new RGFFIIGSTRate(++position, bfd.address).colData);
            bfd.bodyColsList.Add(new FIIGST(++position,bfd.address).colData);
            bfd.bodyColsList.Add(new FINet(++position, bfd.address).colData);
            bfd.bodyColsList.Add(new FENLATROBarcodes(++position, bfd.address).colData);
            bfd.bodyColsList.Add(new FIBId(++position, bfd.address).colData);
            bfd.bodyColsList.Add(new FENLATROSalesManId(++position,bfd.address,true).colData);
            bfd.bodyColsList.Add(new FENLATRONarration(++position, bfd.address).colData);
            // The linked transaction id and row number are always the last two columns, after
            // every optional one.
            bfd.bodyColsList.Add(GetLinkedTransid(++position, bfd.address));
            bfd.bodyColsList.Add(GetLinkedRNo(++position, bfd.address));
            
            configData.BfdList.Add(bfd);
        }
        /// <summary>
        /// Decimal exchange quantity, marked both required and read-only.
        /// </summary>
        private TransColumnPropertiesData GetExQty(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = CYRARELExEnums.ExQty.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                Position = position,
                Address = address,
                IsRequired = true,
                Caption = "Ex Qty",
                IsReadOnly = true
            };
        }
        /// <summary>
        /// Per-row button in the Vouchers grid, captioned "Get" under the GetExData column name and
        /// marked required.
        /// </summary>
        private TransColumnPropertiesData GetExchangeBtn(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = CYRARELExEnums.GetExData.ToString(),
                DataType = FDataTypes.Button.ToString(),
                Position = position,
                Address = address,
                IsRequired = true,
                Caption = "Get",                
            };
        }
        /// <summary>
        /// Date picker (DTP) for the start of the bill search range; the header marks it required,
        /// like its ToDate pair.
        /// </summary>
        private TransColumnPropertiesData GetFromDate(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = UnHoldEnum.FromDate.ToString(),
                DataType = FDataTypes.DTP.ToString(),
                Position = position,
                Address = address,
                IsRequired = true,
                Caption= "From Date"
            };
        }
        /// <summary>
        /// Date picker for the end of the bill search range, also required.
        /// </summary>
        private TransColumnPropertiesData GetToDate(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = UnHoldEnum.ToDate.ToString(),
                DataType = FDataTypes.DTP.ToString(),
                Position = position,
                Address = address,
                IsRequired = true,
                Caption= "To Date"
            };
        }
        /// <summary>
        /// Date-range search button. No Caption is set here, unlike the other header buttons.
        /// </summary>
        private TransColumnPropertiesData GetBtn(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = UnHoldEnum.Get.ToString(),
                DataType = FDataTypes.Button.ToString(),
                Position = position,
                Address = address
            };
        }
        /// <summary>
        /// Button captioned "Clear Fields", placed last in the bill-number group at position 7.
        /// </summary>
        private TransColumnPropertiesData GetClearHeaderBtn(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = UnHoldEnum.Clear.ToString(),
                DataType = FDataTypes.Button.ToString(),
                Position = position,
                Address = address,
                Caption= "Clear Fields"
            };
        }
        /// <summary>
        /// Button captioned "Get" that runs the bill-number or barcode search of its group.
        /// </summary>
        private TransColumnPropertiesData GetBillNoBtn(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = UnHoldEnum.GetBillNo.ToString(),
                DataType = FDataTypes.Button.ToString(),
                Position = position,
                Address = address,
                Caption="Get"
            };
        }
        /// <summary>
        /// Header input under the BillNo column name, captioned "Voucher No". The body grids use
        /// FCols.VoucherNo with the same caption, so the two share a caption but not a column name.
        /// </summary>
        private TransColumnPropertiesData GetBillNo(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = UnHoldEnum.BillNo.ToString(),
                DataType = FDataTypes.Text.ToString(),
                Position = position,
                Address = address,
                Caption="Voucher No",
                IsRequired=true,
                DisableEnterKey=true
            };
        }
        /// <summary>
        /// Barcode input, the alternative to the bill number across the Or label. Like the bill
        /// number it is required text with the Enter key disabled.
        /// </summary>
        private TransColumnPropertiesData GetBarcode(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = UnHoldEnum.Barcode.ToString(),
                DataType = FDataTypes.Text.ToString(),
                Position = position,
                Address = address,
                Caption = "Barcode",
                IsRequired = true,
                DisableEnterKey = true
            };
        }
        /// <summary>
        /// Checkbox column that heads the Exchange grid.
        /// </summary>
        private TransColumnPropertiesData GetSelect(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = UnHoldEnum.Select.ToString(),
                DataType = FDataTypes.CheckBox.ToString(),
                Position = position,
                Address = address,
                Caption = "Select",
                DoNotEnableHeaderCheckBox=true
            };
        }
        /// <summary>
        /// Hidden column of data type PrimeryKey, holding the linked transaction id.
        /// </summary>
        private TransColumnPropertiesData GetLinkedTransid(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = CYRARELColNames.LinkedTransId.ToString(),
                DataType = FDataTypes.PrimeryKey.ToString(),
                Position = position,
                Address = address,
                IsHidden=true
            };
        }
        /// <summary>
        /// Visible Int column, captioned with its own column name, that sits last in the Exchange
        /// grid.
        /// </summary>
        private TransColumnPropertiesData GetLinkedRNo(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = CYRARELColNames.LinkedRNo.ToString(),
                DataType = FDataTypes.Int.ToString(),
                Position = position,
                Address = address,
                Caption="LinkedRNo"
            };
        }
        /// <summary>
        /// Read-only voucher number shown in both body grids at position 2.
        /// </summary>
        private TransColumnPropertiesData GetVoucherNo(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName =FCols.VoucherNo.ToString(),
                DataType = FDataTypes.Text.ToString(),
                Position = position,
                Address = address,
                Caption="Voucher No",
                IsReadOnly=true
            };
        }
        /// <summary>
        /// Voucher date in the body grids is read-only Text, not a DTP like the header date
        /// pickers.
        /// </summary>
        private TransColumnPropertiesData GetVoucherDate(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = UnHoldEnum.VoucherDate.ToString(),
                DataType = FDataTypes.Text.ToString(),
                Position = position,
                Address = address,
                Caption= "Voucher Date",
                IsReadOnly=true
            };
        }
        /// <summary>
        /// Both read-only and hidden, so the value travels with the row without being shown.
        /// </summary>
        private TransColumnPropertiesData GetTransId(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = UnHoldEnum.TransId.ToString(),
                DataType = FDataTypes.Text.ToString(),
                Position = position,
                Address = address,
                Caption= "TransId",
                IsReadOnly=true,IsHidden=true
            };
        }
        /// <summary>
        /// Amount-typed bill total, used only in the Vouchers grid.
        /// </summary>
        private TransColumnPropertiesData GetBillValue(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = UnHoldEnum.BillValue.ToString(),
                DataType = FDataTypes.Amount.ToString(),
                Position = position,
                Address = address,
                Caption= "Bill Value",
                IsReadOnly=true
            };
        }
        /// <summary>
        /// Read-only body version of the customer name, captioned "Customer Name" rather than the
        /// header's "Cust Name".
        /// </summary>
        private TransColumnPropertiesData GetCustName(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = UnHoldEnum.CustomerName.ToString(),
                DataType = FDataTypes.Text.ToString(),
                Position = position,
                Address = address,
                Caption = "Customer Name",
                IsReadOnly = true
            };
        }
        /// <summary>
        /// The caller picks required and read-only. The header passes true, false and the body
        /// grids pass false, true. The Enter key stays disabled in every case.
        /// </summary>
        private TransColumnPropertiesData GetCustMobileNo(int position, string address, bool isRequred, bool isReadonly)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = UnHoldEnum.MobileNo.ToString(),
                DataType = FDataTypes.Text.ToString(),
                Position = position,
                Address = address,
                Caption = "Mobile No",
                IsRequired = isRequred,
                IsReadOnly = isReadonly,
                DisableEnterKey = true
            };
        }
    }
}
