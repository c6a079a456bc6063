/*
 * Builds the screen layout for looking up earlier bills and choosing lines for exchange, as plain
 * configuration objects. The struct has no fields, so every method works only on what it creates
 * or on the FTransFeaturesData passed to it. GetERPGetDataCols returns a complete layout: four row
 * heights, three header search groups (date range, bill number or barcode, customer) and one
 * Exchange grid of item columns. GetBFD and GetGetDataBFD instead append a single body grid
 * (Vouchers or Exchange) to a caller's layout, in the order they are called. All of them call the
 * private column builders, which each return one TransColumnPropertiesData describing a column's
 * name, data type, caption and edit rules.
 */
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_TransDesigner.TransData;
using System.Linq;

namespace BelveRel.ERPTransactions
{
    public struct ERPGetDataDesign
    {

        /// <summary>
        /// Builds and returns a fresh layout on each call. The header columns of all three search
        /// groups go into one flat HeaderColsList, told apart only by the Address each column
        /// carries. The groups themselves are added to HfdList only at the end, after their columns
        /// exist. The body columns go into the Exchange grid's own bodyColsList.
        /// </summary>
        public FTransFeaturesData GetERPGetDataCols()
        {
            // The four rows get heights 15, 25, 20 and 40. The header groups below use
            // RowDefinitions 0, 1 and 2, and the Exchange grid uses 3, so the groups line up
            // one-to-one with these Row values.
            var configData = new FTransFeaturesData(0);
            configData.DesignList.Add(new TransConfigDesignData { Row = 0, RowHeight = 15 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 1, RowHeight = 25 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 2, RowHeight = 20 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 3, RowHeight = 40 });

            // The date-range group takes positions 1 to 3 in order: from date, to date, then the
            // Get button. The pre-increment makes the first position 1, not 0.
            var byDate = new HFD(0);
            byDate.GBName = "All bills within the date range";
            byDate.address = FTabs.H0.ToString();
            byDate.RowDefinitions = 0;
            // counter is not reset before the bill-number group, so it still stands at 3 when that
            // group starts.
            int counter = 0;
            configData.HeaderColsList.Add(GetFromDate(++counter, byDate.address));
            configData.HeaderColsList.Add(GetToDate(++counter, byDate.address));
            configData.HeaderColsList.Add(GetBtn(++counter, byDate.address));

            var byBill = new HFD(0);
            byBill.GBName = "By bill number";
            byBill.address = FTabs.H1.ToString();
            byBill.RowDefinitions = 1;
            // At this point Count() is 3, because only the three date-range columns have been
            // added. The bill number therefore gets position 3, and the following ++counter calls
            // give the Or label, barcode, Get and Clear buttons positions 4, 5, 6 and 7.
            configData.HeaderColsList.Add(GetBillNo(configData.HeaderColsList.Count(), byBill.address));
            configData.HeaderColsList.Add(GetOrLabel(++counter, byBill.address));
            configData.HeaderColsList.Add(GetBarcode(++counter, byBill.address));
            configData.HeaderColsList.Add(GetBillNoBtn(++counter, byBill.address));
            configData.HeaderColsList.Add(GetClearHeaderBtn(++counter, byBill.address));


            var byCustomer = new HFD(0);
            byCustomer.GBName = "All bills of the customer";
            byCustomer.address = FTabs.H2.ToString();
            byCustomer.RowDefinitions = 2;
            // Resetting to 0 numbers the customer group 1 to 7 within its own Address, independent
            // of the earlier groups.
            counter = 0;
            configData.HeaderColsList.Add(GetCustomerId(++counter, byCustomer.address));
            configData.HeaderColsList.Add(GetOrLabel(++counter, byCustomer.address));
            configData.HeaderColsList.Add(GetCustomerName(++counter, byCustomer.address));
            configData.HeaderColsList.Add(GetOrLabel(++counter, byCustomer.address));
            // Passing true, false makes the header mobile number required and editable. The grids
            // pass false, true instead, giving a read-only display column.
            configData.HeaderColsList.Add(GetCustMobileNo(++counter, byCustomer.address, true, false));//Enable cust mobileno
            configData.HeaderColsList.Add(GetCustomerIdBtn(++counter, byCustomer.address));
            configData.HeaderColsList.Add(GetNote(++counter, byCustomer.address));


            // The Exchange grid's columns get positions 1 to 34 in the order added. They mix local
            // builders for voucher and customer fields with FI* and ERPExecutiveId objects, whose
            // colData supplies the item, tax and amount columns.
            var exchangeBFD = new BFD(1);
            exchangeBFD.TabName = "Exchange";
            exchangeBFD.RequiredFooter = 1;
            exchangeBFD.address = FTabs.B1.ToString();
            exchangeBFD.RowDefinitions = 3;
            counter = 0;
            exchangeBFD.bodyColsList.Add(GetSelect(++counter, exchangeBFD.address));
            exchangeBFD.bodyColsList.Add(GetVoucherNo(++counter, exchangeBFD.address));
            exchangeBFD.bodyColsList.Add(GetVoucherDate(++counter, exchangeBFD.address));
            exchangeBFD.bodyColsList.Add(GetTransId(++counter, exchangeBFD.address));
            exchangeBFD.bodyColsList.Add(GetCustName(++counter, exchangeBFD.address));
            exchangeBFD.bodyColsList.Add(GetCustMobileNo(++counter, exchangeBFD.address, false, true));
            exchangeBFD.bodyColsList.Add(new FIProduct(++counter, exchangeBFD.address).colData);
            exchangeBFD.bodyColsList.Add(new FIBrand(++counter, exchangeBFD.address, true, true).colData);
            exchangeBFD.bodyColsList.Add(new FICategory(++counter, exchangeBFD.address, true, true).colData);
            exchangeBFD.bodyColsList.Add(new FISubCategory(++counter, exchangeBFD.address, true, true).colData);
            exchangeBFD.bodyColsList.Add(new FIType(++counter, exchangeBFD.address, true, true).colData);
            exchangeBFD.bodyColsList.Add(new FIColour(++counter, exchangeBFD.address, true, true).colData);
            exchangeBFD.bodyColsList.Add(new FISize(++counter, exchangeBFD.address, true, true).colData);
            exchangeBFD.bodyColsList.Add(new FIPartNo(++counter, exchangeBFD.address, true, true).colData);
            // The balance quantity sits just before the FIQty column, so the read-only balance is
            // shown next to the quantity being exchanged.
            exchangeBFD.bodyColsList.Add(GetExQty(++counter, exchangeBFD.address));
            exchangeBFD.bodyColsList.Add(new FIQty(++counter, exchangeBFD.address).colData);
            exchangeBFD.bodyColsList.Add(new FINLC(++counter, exchangeBFD.address, true).colData);
            exchangeBFD.bodyColsList.Add(new FIRate(++counter, exchangeBFD.address, true).colData);
            exchangeBFD.bodyColsList.Add(new FIGross(++counter, exchangeBFD.address).colData);
            exchangeBFD.bodyColsList.Add(new FIMRP(++counter, exchangeBFD.address, true).colData);
            exchangeBFD.bodyColsList.Add(new FIDiscRate(++counter, exchangeBFD.address, true).colData);
            exchangeBFD.bodyColsList.Add(new FIDisc(++counter, exchangeBFD.address, true).colData);
            exchangeBFD.bodyColsList.Add(new FIGMD(++counter, exchangeBFD.address).colData);
            exchangeBFD.bodyColsList.Add(new FIAV(++counter, exchangeBFD.address).colData);
            exchangeBFD.bodyColsList.Add(new FICGSTRate(++counter, exchangeBFD.address).colData);
            exchangeBFD.bodyColsList.Add(new FICGST(++counter, exchangeBFD.address).colData);
            exchangeBFD.bodyColsList.Add(new FISGSTRate(++counter, exchangeBFD.address).colData);
            exchangeBFD.bodyColsList.Add(new FISGST(++counter, exchangeBFD.address).colData);
            exchangeBFD.bodyColsList.Add(new FIIGSTRate(++counter, exchangeBFD.address).colData);
            exchangeBFD.bodyColsList.Add(new FIIGST(++counter, exchangeBFD.address).colData);
            exchangeBFD.bodyColsList.Add(new FINet(++counter, exchangeBFD.address).colData);
            exchangeBFD.bodyColsList.Add(new FIBarcodes(++counter, exchangeBFD.address).colData);
            exchangeBFD.bodyColsList.Add(new ERPExecutiveId(++counter, exchangeBFD.address, true).colData);
            exchangeBFD.bodyColsList.Add(new FINarration(++counter, exchangeBFD.address).colData);

            // The groups are attached last, so any column appended to a group's list above is
            // already in place. The three header groups are added in date, bill and customer
            // order.
            configData.HfdList.Add(byDate);
            configData.HfdList.Add(byBill);
            configData.HfdList.Add(byCustomer);
            configData.BfdList.Add(exchangeBFD);
            return configData;
        }



        /// <summary>
        /// Builds the editable, required customer-name search field for the header. GetCustName
        /// uses the same column name but is read-only, for grid display. DisableEnterKey is set
        /// here, as on the other typed search fields.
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
        /// Builds the customer id search field as a Number column keyed by FCols.CusId, required
        /// and with Enter disabled, like the name and mobile fields beside it.
        /// </summary>
        private TransColumnPropertiesData GetCustomerId(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = FCols.CusId.ToString(),
                DataType = FDataTypes.Number.ToString(),
                Position = position,
                Address = address,
                IsRequired = true,
                Caption = "Cust Id",
                DisableEnterKey = true
            };
        }


        /// <summary>
        /// Builds a read-only label captioned Or, used between alternative search fields. Its Width
        /// of 25 keeps it narrow. It is called once per gap, so one group can hold several Or
        /// labels at different positions.
        /// </summary>
        private TransColumnPropertiesData GetOrLabel(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = UnHoldEnum.Or.ToString(),
                DataType = FDataTypes.Label.ToString(),
                Position = position,
                Address = address,
                Caption = "Or",
                Width = 25
            };
        }


        /// <summary>
        /// Builds a wide label (Width 450) whose caption holds the hint text for entering a partial
        /// customer name. It is placed last in the customer group.
        /// </summary>
        private TransColumnPropertiesData GetNote(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = "Note",
                DataType = FDataTypes.Label.ToString(),
                Position = position,
                Address = address,
                Width = 450,
                Caption = "If customer name does not know exactly then give name like %name%."
            };
        }


        /// <summary>
        /// Builds the Get button for the customer group. Its column name, GetCID, is what separates
        /// it from the other Get buttons, which share the same caption.
        /// </summary>
        private TransColumnPropertiesData GetCustomerIdBtn(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = UnHoldEnum.GetCID.ToString(),
                DataType = FDataTypes.Button.ToString(),
                Position = position,
                Address = address,
                Caption = "Get"
            };
        }

        /// <summary>
        /// Appends a Vouchers grid to the caller's layout at the FTabs.Body address, with a minimum
        /// grid height of 180. Its first column is a checkbox, followed by read-only voucher
        /// number, date, hidden TransId, bill value, customer name and mobile number. The positions
        /// run 1 to 7.
        /// </summary>
        internal void GetBFD(FTransFeaturesData configData)
        {
            var voucher = new BFD(1);
            voucher.TabName = "Vouchers";
            voucher.RequiredFooter = 1;
            voucher.address = FTabs.Body.ToString();
            voucher.RowDefinitions = 3;
            voucher.SetGCMinHeight(180);
            int counter = 0;
            voucher.bodyColsList.Add(GetExchangeBtn(++counter, voucher.address));
            voucher.bodyColsList.Add(GetVoucherNo(++counter, voucher.address));
            voucher.bodyColsList.Add(GetVoucherDate(++counter, voucher.address));
            voucher.bodyColsList.Add(GetTransId(++counter, voucher.address));
            voucher.bodyColsList.Add(GetBillValue(++counter, voucher.address));
            voucher.bodyColsList.Add(GetCustName(++counter, voucher.address));
            voucher.bodyColsList.Add(GetCustMobileNo(++counter, voucher.address, false, true));
            configData.BfdList.Add(voucher);
        }

        /// <summary>
        /// Appends an Exchange grid to the caller's layout at FTabs.B1. It has the same 34 columns
        /// in the same order as the grid built inside GetERPGetDataCols, and it also sets a minimum
        /// grid height of 180. Calling it after GetBFD places the Exchange grid after Vouchers in
        /// BfdList.
        /// </summary>
        internal void GetGetDataBFD(FTransFeaturesData configData)
        {
            var exchangeBFD = new BFD(1);
            exchangeBFD.TabName = "Exchange";
            exchangeBFD.RequiredFooter = 1;
            exchangeBFD.address = FTabs.B1.ToString();
            exchangeBFD.SetGCMinHeight(180);
            exchangeBFD.RowDefinitions = 3;
            int counter = 0;
            exchangeBFD.bodyColsList.Add(GetSelect(++counter, exchangeBFD.address));
            exchangeBFD.bodyColsList.Add(GetVoucherNo(++counter, exchangeBFD.address));
            exchangeBFD.bodyColsList.Add(GetVoucherDate(++counter, exchangeBFD.address));
            exchangeBFD.bodyColsList.Add(GetTransId(++counter, exchangeBFD.address));
            exchangeBFD.bodyColsList.Add(GetCustName(++counter, exchangeBFD.address));
            exchangeBFD.bodyColsList.Add(GetCustMobileNo(++counter, exchangeBFD.address, false, true));
            exchangeBFD.bodyColsList.Add(new FIProduct(++counter, exchangeBFD.address).colData);
            exchangeBFD.bodyColsList.Add(new FIBrand(++counter, exchangeBFD.address, true, true).colData);
            exchangeBFD.bodyColsList.Add(new FICategory(++counter, exchangeBFD.address, true, true).colData);
            exchangeBFD.bodyColsList.Add(new FISubCategory(++counter, exchangeBFD.address, true, true).colData);
            exchangeBFD.bodyColsList.Add(new FIType(++counter, exchangeBFD.address, true, true).colData);
            exchangeBFD.bodyColsList.Add(new FIColour(++counter, exchangeBFD.address, true, true).colData);
            exchangeBFD.bodyColsList.Add(new FISize(++counter, exchangeBFD.address, true, true).colData);
            exchangeBFD.bodyColsList.Add(new FIPartNo(++counter, exchangeBFD.address, true, true).colData);
            exchangeBFD.bodyColsList.Add(GetExQty(++counter, exchangeBFD.address));
            exchangeBFD.bodyColsList.Add(new FIQty(++counter, exchangeBFD.address).colData);
            exchangeBFD.bodyColsList.Add(new FINLC(++counter, exchangeBFD.address, true).colData);
            exchangeBFD.bodyColsList.Add(new FIRate(++counter, exchangeBFD.address, true).colData);
            exchangeBFD.bodyColsList.Add(new FIGross(++counter, exchangeBFD.address).colData);
            exchangeBFD.bodyColsList.Add(new FIMRP(++counter, exchangeBFD.address, true).colData);
            exchangeBFD.bodyColsList.Add(new FIDiscRate(++counter, exchangeBFD.address, true).colData);
            exchangeBFD.bodyColsList.Add(new FIDisc(++counter, exchangeBFD.address, true).colData);
            exchangeBFD.bodyColsList.Add(new FIGMD(++counter, exchangeBFD.address).colData);
            exchangeBFD.bodyColsList.Add(new FIAV(++counter, exchangeBFD.address).colData);
            exchangeBFD.bodyColsList.Add(new FICGSTRate(++counter, exchangeBFD.address).colData);
            exchangeBFD.bodyColsList.Add(new FICGST(++counter, exchangeBFD.address).colData);
            exchangeBFD.bodyColsList.Add(new FISGSTRate(++counter, exchangeBFD.address).colData);
            exchangeBFD.bodyColsList.Add(new FISGST(++counter, exchangeBFD.address).colData);
            exchangeBFD.bodyColsList.Add(new FIIGSTRate(++counter, exchangeBFD.address).colData);
            exchangeBFD.bodyColsList.Add(new FIIGST(++counter, exchangeBFD.address).colData);
            exchangeBFD.bodyColsList.Add(new FINet(++counter, exchangeBFD.address).colData);
            exchangeBFD.bodyColsList.Add(new FIBarcodes(++counter, exchangeBFD.address).colData);
            exchangeBFD.bodyColsList.Add(new ERPExecutiveId(++counter, exchangeBFD.address, true).colData);
            exchangeBFD.bodyColsList.Add(new FINarration(++counter, exchangeBFD.address).colData);
            configData.BfdList.Add(exchangeBFD);
        }

        /// <summary>
        /// Public builder for the read-only Decimal balance quantity, captioned Bal Qty. Its name
        /// comes from ERPGetEnums rather than UnHoldEnum, so it matches whatever reads
        /// ERPGetEnums.ExQty.
        /// </summary>
        public TransColumnPropertiesData GetExQty(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = ERPGetEnums.ExQty.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                Position = position,
                Address = address,
                IsRequired = true,
                Caption = "Bal Qty",
                IsReadOnly = true
            };
        }


        /// <summary>
        /// Builds a required CheckBox column, captioned Get and named from ERPGetEnums.GetRetData.
        /// It is the first column of the Vouchers grid, so each voucher row carries its own tick
        /// box.
        /// </summary>
        private TransColumnPropertiesData GetExchangeBtn(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = ERPGetEnums.GetRetData.ToString(),
                DataType = FDataTypes.CheckBox.ToString(),
                Position = position,
                Address = address,
                IsRequired = true,
                Caption = "Get"
            };
        }


        /// <summary>
        /// Builds the required start date of the range search. Its ColumnName, FromDate, is the
        /// name that other code reads the value back under.
        /// </summary>
        private TransColumnPropertiesData GetFromDate(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = UnHoldEnum.FromDate.ToString(),
                DataType = FDataTypes.Date.ToString(),
                Position = position,
                Address = address,
                IsRequired = true,
                Caption = "From Date"
            };
        }


        /// <summary>
        /// Builds the required end date that pairs with GetFromDate inside the same date-range
        /// group.
        /// </summary>
        private TransColumnPropertiesData GetToDate(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = UnHoldEnum.ToDate.ToString(),
                DataType = FDataTypes.Date.ToString(),
                Position = position,
                Address = address,
                IsRequired = true,
                Caption = "To Date"
            };
        }

        /// <summary>
        /// Builds the date-range Get button. Unlike the other buttons here, it sets no Caption.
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
        /// Builds the Clear Fields button. It is placed only in the bill-number group, as that
        /// group's last column.
        /// </summary>
        private TransColumnPropertiesData GetClearHeaderBtn(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = UnHoldEnum.Clear.ToString(),
                DataType = FDataTypes.Button.ToString(),
                Position = position,
                Address = address,
                Caption = "Clear Fields"
            };
        }


        /// <summary>
        /// Builds the bill-number group's Get button. The name GetBillNo separates it from the
        /// customer group's GetCID and the date group's Get.
        /// </summary>
        private TransColumnPropertiesData GetBillNoBtn(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = UnHoldEnum.GetBillNo.ToString(),
                DataType = FDataTypes.Button.ToString(),
                Position = position,
                Address = address,
                Caption = "Get"
            };
        }

        /// <summary>
        /// Builds the editable, required voucher-number search field. It shares the caption Voucher
        /// No with GetVoucherNo, but is keyed by UnHoldEnum.BillNo instead of FCols.VoucherNo.
        /// </summary>
        private TransColumnPropertiesData GetBillNo(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = UnHoldEnum.BillNo.ToString(),
                DataType = FDataTypes.Text.ToString(),
                Position = position,
                Address = address,
                Caption = "Voucher No",
                IsRequired = true,
                DisableEnterKey = true
            };
        }

        /// <summary>
        /// Builds the required barcode text field, offered as the alternative to the bill number
        /// after the Or label.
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
        /// Builds the per-row Select checkbox that leads the Exchange grid.
        /// DoNotEnableHeaderCheckBox is set to false explicitly, so the header check box is not
        /// suppressed.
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
                DoNotEnableHeaderCheckBox = false
            };
        }


        /// <summary>
        /// Builds the read-only voucher number for grid rows, keyed by FCols.VoucherNo.
        /// </summary>
        private TransColumnPropertiesData GetVoucherNo(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = FCols.VoucherNo.ToString(),
                DataType = FDataTypes.Text.ToString(),
                Position = position,
                Address = address,
                Caption = "Voucher No",
                IsReadOnly = true
            };
        }

        /// <summary>
        /// Builds the read-only voucher date. It is typed as Text rather than Date, so the grid
        /// holds it as display text.
        /// </summary>
        private TransColumnPropertiesData GetVoucherDate(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = UnHoldEnum.VoucherDate.ToString(),
                DataType = FDataTypes.Text.ToString(),
                Position = position,
                Address = address,
                Caption = "Voucher Date",
                IsReadOnly = true
            };
        }


        /// <summary>
        /// Builds a TransId column that is both read-only and hidden. Each row carries the id
        /// without showing it.
        /// </summary>
        private TransColumnPropertiesData GetTransId(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = UnHoldEnum.TransId.ToString(),
                DataType = FDataTypes.Text.ToString(),
                Position = position,
                Address = address,
                Caption = "TransId",
                IsReadOnly = true,
                IsHidden = true
            };
        }

        /// <summary>
        /// Builds the read-only bill total using the Amount type. It is used only in the Vouchers
        /// grid.
        /// </summary>
        private TransColumnPropertiesData GetBillValue(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = UnHoldEnum.BillValue.ToString(),
                DataType = FDataTypes.Amount.ToString(),
                Position = position,
                Address = address,
                Caption = "Bill Value",
                IsReadOnly = true
            };
        }


        /// <summary>
        /// Builds the read-only customer name for grid rows, captioned Customer Name. The header
        /// search field uses the shorter caption Cust Name.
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
        /// The caller chooses the required and read-only flags. DisableEnterKey is always set,
        /// whatever flags are passed.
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
