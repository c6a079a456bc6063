/*
 * Builds the layout for a screen that picks lines from earlier bills. The layout has four row
 * heights, three header search groups and a grid of bill lines, and each column is a property
 * object with a data type, position, tab address and caption. GetFIAccGetDataCols assembles and
 * returns the whole layout. GetBFD and GetGetDataBFD each append one grid to a configuration the
 * caller already holds. Every column comes from a factory method in this struct or from the
 * colData of an FI column object, and running position counters give each column its place within
 * its address. No instance state is kept, so any instance of the struct produces the same layout.
 */
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using GarbeVik.Helpers;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using System.Linq;

namespace FI_Acc_TouchLib.Transactions
{
    /// <summary>
    /// Has no fields, and every method builds new objects on each call, so a default instance is
    /// enough to call any of them.
    /// </summary>
    public struct FIAccGetDataDesign
    {
        /// <summary>
        /// Returns a new configuration holding the three header groups and the Body2 line grid. The
        /// Body voucher grid is not included; GetBFD appends it separately.
        /// </summary>
        public FTransFeaturesData GetFIAccGetDataCols()
        {
            var configData = new FTransFeaturesData(0);


            // Row heights for rows 0 to 3 are 15, 25, 20 and 40. These indices match the
            // RowDefinitions given below: 0, 1 and 2 for the header groups and 3 for the body
            // grid.
            configData.DesignList.Add(new TransConfigDesignData
            {
                Row = 0,
                RowHeight = (15)
            });
            configData.DesignList.Add(new TransConfigDesignData
            {
                Row = 1,
                RowHeight = (25)
            });
            configData.DesignList.Add(new TransConfigDesignData
            {
                Row = 2,
                RowHeight = (20)
            });
            configData.DesignList.Add(new TransConfigDesignData
            {
                Row = 3,
                RowHeight = (40)
            });
            #region headerview

            // First header group, on address H0 and row 0: a date range followed by a Get button.
            var hfd1 = new HFD(0);
            hfd1.GBName = "All bills within the date range";
            hfd1.address = FTabs.H0.ToString();
            hfd1.RowDefinitions = 0;

            // hc1pos is shared by H0 and H1 and does not restart between them. From Date, To Date
            // and the Get button take positions 1, 2 and 3.
            var hc1pos = 0;
            configData.HeaderColsList.Add(GetFromDate(++hc1pos, hfd1.address));
            configData.HeaderColsList.Add(GetToDate(++hc1pos, hfd1.address));
            configData.HeaderColsList.Add(GetBtn(++hc1pos, hfd1.address));
            // Second header group, on address H1 and row 1: look-up by a single voucher number.
            var hfd2 = new HFD(0);
            hfd2.GBName = "By bill number";
            hfd2.address = FTabs.H1.ToString();
            hfd2.RowDefinitions = 1;
            // The bill number position is the count of header columns so far, which is 3 here (the
            // three H0 columns); this does not move hc1pos. The Get and Clear Fields buttons then
            // take 4 and 5. Adding a column to H0 would shift all three H1 positions by one.
            configData.HeaderColsList.Add(GetBillNo(configData.HeaderColsList.Count(), hfd2.address));
            configData.HeaderColsList.Add(GetBillNoBtn(++hc1pos, hfd2.address));
            configData.HeaderColsList.Add(GetClearHeaderBtn(++hc1pos, hfd2.address));

            // Third header group, on address H2 and row 2: search by customer id, name or mobile
            // number.
            var hfd3 = new HFD(0);
            hfd3.GBName = "All bills of the customer";
            hfd3.address = FTabs.H2.ToString();
            hfd3.RowDefinitions = 2;
            // hc2pos starts again from 0, so H2's seven columns take positions 1 to 7: Cust Id,
            // Or, Cust Name, Or, Mobile No, the Get button and the Note label.
            var hc2pos = 0;
            configData.HeaderColsList.Add(GetCustomerId(++hc2pos, hfd3.address));
            configData.HeaderColsList.Add(GetOrLabel(++hc2pos, hfd3.address));
            configData.HeaderColsList.Add(GetCustomerName(++hc2pos, hfd3.address));
            configData.HeaderColsList.Add(GetOrLabel(++hc2pos, hfd3.address));
            // Here the mobile number is required and editable (true, false). Both body grids pass
            // false, true, which makes it optional and read-only.
            configData.HeaderColsList.Add(GetCustMobileNo(++hc2pos, hfd3.address, true, false));
            configData.HeaderColsList.Add(GetCustomerIdBtn(++hc2pos, hfd3.address));
            configData.HeaderColsList.Add(GetNote(++hc2pos, hfd3.address));




            #endregion headerview
            #region BodyView

            // Body grid of bill lines on tab Body2. The Select column and the Bal Qty column are
            // read by the return helper when OK is pressed.
            var bfd1 = new BFD(1);
            // Unlike the Body voucher grid built by GetBFD, this grid sets no minimum height.
            bfd1.TabName = "Exchange";
            bfd1.RequiredFooter = 1;
            bfd1.address = FTabs.Body2.ToString();
            bfd1.SetDonotShowFilterRow(1);
            // Row 3 is the row given height 40 in DesignList above.
            bfd1.RowDefinitions = 3;

            // bc1pos gives the body columns positions 1 to 33 in the order they are added: Select
            // at 1, Bal Qty at 15, Qty at 16 and Narration at 33.
            var bc1pos = 0;

            bfd1.bodyColsList.Add(GetSelect(++bc1pos, bfd1.address));
            bfd1.bodyColsList.Add(GetVoucherNo(++bc1pos, bfd1.address));
            bfd1.bodyColsList.Add(GetVoucherDate(++bc1pos, bfd1.address));
            bfd1.bodyColsList.Add(GetTransId(++bc1pos, bfd1.address));
            bfd1.bodyColsList.Add(GetCustName(++bc1pos, bfd1.address));
            bfd1.bodyColsList.Add(GetCustMobileNo(++bc1pos, bfd1.address, false, true));
            // Only the colData of each FI column object is kept in the grid; the object itself is
            // not stored.
            bfd1.bodyColsList.Add(new FIProduct(++bc1pos, bfd1.address).colData);
            bfd1.bodyColsList.Add(new FIBrand(++bc1pos, bfd1.address, true, true).colData);
            bfd1.bodyColsList.Add(new FICategory(++bc1pos, bfd1.address, true, true).colData);
            bfd1.bodyColsList.Add(new FISubCategory(++bc1pos, bfd1.address, true, true).colData);
            bfd1.bodyColsList.Add(new FIType(++bc1pos, bfd1.address, true, true).colData);
            bfd1.bodyColsList.Add(new FIColour(++bc1pos, bfd1.address, true, true).colData);
            bfd1.bodyColsList.Add(new FISize(++bc1pos, bfd1.address, true, true).colData);
            bfd1.bodyColsList.Add(new FIPartNo(++bc1pos, bfd1.address, true, true).colData);
            // Bal Qty (position 15) sits directly before Qty (position 16). Each ticked row's Qty
            // must not exceed this value for the copy to go ahead.
            bfd1.bodyColsList.Add(GetExQty(++bc1pos, bfd1.address));
            bfd1.bodyColsList.Add(new FIQty(++bc1pos, bfd1.address).colData);
            bfd1.bodyColsList.Add(new FINLC(++bc1pos, bfd1.address, true).colData);
            bfd1.bodyColsList.Add(new FIRate(++bc1pos, bfd1.address, true).colData);
            bfd1.bodyColsList.Add(new FIGross(++bc1pos, bfd1.address).colData);
            bfd1.bodyColsList.Add(new FIMRP(++bc1pos, bfd1.address, true).colData);
            bfd1.bodyColsList.Add(new FIDiscRate(++bc1pos, bfd1.address, true).colData);
            bfd1.bodyColsList.Add(new FIDisc(++bc1pos, bfd1.address, true).colData);
            bfd1.bodyColsList.Add(new FIGMD(++bc1pos, bfd1.address).colData);
            bfd1.bodyColsList.Add(new FIAV(++bc1pos, bfd1.address).colData);
            bfd1.bodyColsList.Add(new FICGSTRate(++bc1pos, bfd1.address).colData);
            bfd1.bodyColsList.Add(new FICGST(++bc1pos, bfd1.address).colData);
            bfd1.bodyColsList.Add(new FISGSTRate(++bc1pos, bfd1.address).colData);
            bfd1.bodyColsList.Add(new FISGST(++bc1pos, bfd1.address).colData);
            bfd1.bodyColsList.Add(new FIIGSTRate(++bc1pos, bfd1.address).colData);
            bfd1.bodyColsList.Add(new FIIGST(++bc1pos, bfd1.address).colData);
            bfd1.bodyColsList.Add(new FINet(++bc1pos, bfd1.address).colData);
            bfd1.bodyColsList.Add(new FIExecutive(++bc1pos, bfd1.address).colData);
            bfd1.bodyColsList.Add(new FINarration(++bc1pos, bfd1.address).colData);

            #endregion BodyView

            // The header groups are added after their columns, in the order H0, H1, H2.
            configData.HfdList.Add(hfd1);
            configData.HfdList.Add(hfd2);
            configData.HfdList.Add(hfd3);

            // BfdList gets only the Body2 grid from this method.
            configData.BfdList.Add(bfd1);
            return configData;
        }

        /// <summary>
        /// Uses the same column name CustomerName as the read-only Customer Name body column, but this one is
        /// an editable, required header input.
        /// </summary>
        private TransColumnPropertiesData GetCustomerName(int position, string address)
        {
            // DisableEnterKey is set on the customer and bill number inputs but not on the two
            // header dates.
            var col1 = new TransColumnPropertiesData
            {
                ColumnName = UnHoldEnum.CustomerName.ToString(),
                DataType = FDataTypes.TextData.ToString(),
                Position = position,
                Address = address,
                IsRequired = true,
                Caption = "Cust Name",
                DisableEnterKey = true,
            };
            return col1;

        }

        /// <summary>
        /// Required customer id input in H2, typed IntData rather than text like the name and
        /// mobile fields.
        /// </summary>
        private  TransColumnPropertiesData GetCustomerId(int position, string address)
        {
            var col1 = new TransColumnPropertiesData
            {
                ColumnName = FCols.CustId.ToString(),
                DataType = FDataTypes.IntData.ToString(),
                Position = position,
                Address = address,
                IsRequired = true,
                Caption = "Cust Id",
                DisableEnterKey = true,
            };
            return col1;

        }

        /// <summary>
        /// A label with no data type of its own, placed between the customer search fields. Both
        /// "Or" labels share the column name Or.
        /// </summary>
        private TransColumnPropertiesData GetOrLabel(int position, string address)
        {
            // Width 25 is one of only two fixed widths among the header columns; the other is the
            // note's 450.
            var col1 = new TransColumnPropertiesData
            {
                ColumnName = UnHoldEnum.Or.ToString(),
                DataType = FDataTypes.LabelData.ToString(),
                Position = position,
                Address = address,
                Caption = "Or",
                Width = 25,                
            };
            return col1;
        }
        /// <summary>
        /// A label whose caption is the hint text itself. Its column name is the literal "Note"
        /// rather than an enum value, and width 450 is set for the long caption.
        /// </summary>
        private TransColumnPropertiesData GetNote(int position, string address)
        {
            var col1 = new TransColumnPropertiesData
            {
                ColumnName = "Note",
                DataType = FDataTypes.LabelData.ToString(),
                Position = position,
                Address = address,
                Width = 450,
                Caption = "If customer name does not know exactly then give name like %name%.",
            };
            return col1;
        }
        /// <summary>
        /// The H2 Get button, stored under GetCID and captioned Get. It comes after the three
        /// search inputs and before the note.
        /// </summary>
        private TransColumnPropertiesData GetCustomerIdBtn(int position, string address)
        {
            var col1 = new TransColumnPropertiesData
            {
                ColumnName = UnHoldEnum.GetCID.ToString(),
                DataType = FDataTypes.ButtonData.ToString(),
                Position = position,
                Address = address,
                Caption = "Get",
            };
            return col1;
        }

        /// <summary>
        /// Grid of matching bills on tab Body. Each row has a Get tick box and the bill value. A
        /// minimum height of 180 keeps the grid usable when it holds few rows.
        /// </summary>
        internal void GetBFD(FTransFeaturesData configData)
        {
            // This grid uses address Body and tab name Vouchers, where the line grids use Body2
            // and Exchange.
            var bfd1 = new BFD(1);
            bfd1.TabName = "Vouchers";
            bfd1.RequiredFooter = 1;
            bfd1.address = FTabs.Body.ToString();
            bfd1.SetDonotShowFilterRow(1);
            bfd1.RowDefinitions = 3;
            bfd1.SetGCMinHeight(180);
            // Positions 1 to 7 are the Get tick box, Voucher No, Voucher Date, hidden TransId,
            // Bill Value, Customer Name and Mobile No.
            var bc1pos = 0;

            // Despite the method name, this column is a CheckData tick box named GetRetData, not a
            // button.
            bfd1.bodyColsList.Add(GetExchangeBtn(++bc1pos, bfd1.address));
            bfd1.bodyColsList.Add(GetVoucherNo(++bc1pos, bfd1.address));
            bfd1.bodyColsList.Add(GetVoucherDate(++bc1pos, bfd1.address));
            bfd1.bodyColsList.Add(GetTransId(++bc1pos, bfd1.address));
            bfd1.bodyColsList.Add(GetBillValue(++bc1pos, bfd1.address));
            bfd1.bodyColsList.Add(GetCustName(++bc1pos, bfd1.address));
            bfd1.bodyColsList.Add(GetCustMobileNo(++bc1pos, bfd1.address, false, true));

            configData.BfdList.Add(bfd1);
        }
        /// <summary>
        /// Builds the same Body2 line grid as the body part of GetFIAccGetDataCols, for callers that
        /// already have a configuration. Keep the two column lists in step.
        /// </summary>
        internal void GetGetDataBFD(FTransFeaturesData configData)
        {
            // The same settings as the Body2 grid in GetFIAccGetDataCols, here set in an object
            // initializer. SetDonotShowFilterRow is a method call, so it has to follow the
            // initializer.
            var bfd1 = new BFD(1)
            {
                TabName = "Exchange",
                RequiredFooter = 1,
                address = FTabs.Body2.ToString(),
            };

            bfd1.SetDonotShowFilterRow(1);
            bfd1.RowDefinitions = 3;


            // Column order and positions 1 to 33 match the body list in GetFIAccGetDataCols.
            var bc1pos = 0;
            
            bfd1.bodyColsList.Add(GetSelect(++bc1pos, bfd1.address));
            bfd1.bodyColsList.Add(GetVoucherNo(++bc1pos, bfd1.address));
            bfd1.bodyColsList.Add(GetVoucherDate(++bc1pos, bfd1.address));
            bfd1.bodyColsList.Add(GetTransId(++bc1pos, bfd1.address));
            bfd1.bodyColsList.Add(GetCustName(++bc1pos, bfd1.address));
            bfd1.bodyColsList.Add(GetCustMobileNo(++bc1pos, bfd1.address, false, true));
            bfd1.bodyColsList.Add(new FIProduct(++bc1pos, bfd1.address).colData);
            bfd1.bodyColsList.Add(new FIBrand(++bc1pos, bfd1.address, true, true).colData);
            bfd1.bodyColsList.Add(new FICategory(++bc1pos, bfd1.address, true, true).colData);
            bfd1.bodyColsList.Add(new FISubCategory(++bc1pos, bfd1.address, true, true).colData);
            bfd1.bodyColsList.Add(new FIType(++bc1pos, bfd1.address, true, true).colData);
            bfd1.bodyColsList.Add(new FIColour(++bc1pos, bfd1.address, true, true).colData);
            bfd1.bodyColsList.Add(new FISize(++bc1pos, bfd1.address, true, true).colData);
            bfd1.bodyColsList.Add(new FIPartNo(++bc1pos, bfd1.address, true, true).colData);
            bfd1.bodyColsList.Add(GetExQty(++bc1pos, bfd1.address));
            bfd1.bodyColsList.Add(new FIQty(++bc1pos, bfd1.address).colData);
            bfd1.bodyColsList.Add(new FINLC(++bc1pos, bfd1.address, true).colData);
            bfd1.bodyColsList.Add(new FIRate(++bc1pos, bfd1.address, true).colData);
            bfd1.bodyColsList.Add(new FIGross(++bc1pos, bfd1.address).colData);
            bfd1.bodyColsList.Add(new FIMRP(++bc1pos, bfd1.address, true).colData);
            bfd1.bodyColsList.Add(new FIDiscRate(++bc1pos, bfd1.address, true).colData);
            bfd1.bodyColsList.Add(new FIDisc(++bc1pos, bfd1.address, true).colData);
            bfd1.bodyColsList.Add(new FIGMD(++bc1pos, bfd1.address).colData);
            bfd1.bodyColsList.Add(new FIAV(++bc1pos, bfd1.address).colData);
            bfd1.bodyColsList.Add(new FICGSTRate(++bc1pos, bfd1.address).colData);
            bfd1.bodyColsList.Add(new FICGST(++bc1pos, bfd1.address).colData);
            bfd1.bodyColsList.Add(new FISGSTRate(++bc1pos, bfd1.address).colData);
            bfd1.bodyColsList.Add(new FISGST(++bc1pos, bfd1.address).colData);
            bfd1.bodyColsList.Add(new FIIGSTRate(++bc1pos, bfd1.address).colData);
            bfd1.bodyColsList.Add(new FIIGST(++bc1pos, bfd1.address).colData);
            bfd1.bodyColsList.Add(new FINet(++bc1pos, bfd1.address).colData);
            bfd1.bodyColsList.Add(new FIExecutive(++bc1pos, bfd1.address).colData);
            bfd1.bodyColsList.Add(new FINarration(++bc1pos, bfd1.address).colData);

            // The grid is appended to the caller's BfdList; no header groups are touched.
            configData.BfdList.Add(bfd1);
        }

        /// <summary>
        /// The only public column factory here. An enum's ToString gives the member name, so the
        /// column key is ExQty. BalanceQtyValidationForSubWin reads that key with the literal
        /// "ExQty", and FillBalQtyForReturnedInvoices writes it through AccGetEnums.ExQty. Renaming
        /// the enum member would stop the literal from matching.
        /// </summary>
        public TransColumnPropertiesData GetExQty(int position, string address)
        {
            // Marked both required and read-only, and typed DecData like the Qty it is compared
            // against.
            var col1 = new TransColumnPropertiesData
            {
                ColumnName = AccGetEnums.ExQty.ToString(),
                DataType = FDataTypes.DecData.ToString(),
                Position = position,
                Address = address,
                IsRequired = true,
                Caption = "Bal Qty",
                IsReadOnly = true,
            };
            return col1;
        }
        private TransColumnPropertiesData GetExchangeBtn(int position, string address)
        {
            var col1 = new TransColumnPropertiesData
            {
                ColumnName = AccGetEnums.GetRetData.ToString(),
                DataType = FDataTypes.CheckData.ToString(),
                Position = position,
                Address = address,
                IsRequired = true,
                Caption = "Get",
            };
            return col1;
        }
        /// <summary>
        /// Required DateData input at H0 position 1.
        /// </summary>
        private TransColumnPropertiesData GetFromDate(int position, string address)
        {
            var col1 = new TransColumnPropertiesData
            {
                ColumnName = UnHoldEnum.FromDate.ToString(),
                DataType = FDataTypes.DateData.ToString(),
                Position = position,
                Address = address,
                IsRequired = true,
                Caption = "From Date",
            };
            return col1;
        }

        /// <summary>
        /// Required DateData input at H0 position 2, paired with From Date.
        /// </summary>
        private TransColumnPropertiesData GetToDate(int position, string address)
        {
            var col1 = new TransColumnPropertiesData
            {
                ColumnName = UnHoldEnum.ToDate.ToString(),
                DataType = FDataTypes.DateData.ToString(),
                Position = position,
                Address = address,
                IsRequired = true,
                Caption = "To Date",
            };
            return col1;
        }
        /// <summary>
        /// The H0 Get button is stored under the column name Get and, unlike the other buttons in
        /// this struct, sets no Caption.
        /// </summary>
        private TransColumnPropertiesData GetBtn(int position, string address)
        {
            var col1 = new TransColumnPropertiesData
            {
                ColumnName = UnHoldEnum.Get.ToString(),
                DataType = FDataTypes.ButtonData.ToString(),
                Position = position,
                Address = address,
            };
            return col1;
        }
        /// <summary>
        /// Clear Fields sits in H1 at position 5, after the bill number Get button.
        /// </summary>
        private TransColumnPropertiesData GetClearHeaderBtn(int position, string address)
        {
            var col1 = new TransColumnPropertiesData
            {
                ColumnName = UnHoldEnum.Clear.ToString(),
                DataType = FDataTypes.ButtonData.ToString(),
                Position = position,
                Address = address,
                Caption = "Clear Fields"
            };
            return col1;
        }

        /// <summary>
        /// Bill number Get button at H1 position 4, stored under GetBillNo.
        /// </summary>
        private TransColumnPropertiesData GetBillNoBtn(int position, string address)
        {
            var col1 = new TransColumnPropertiesData
            {
                ColumnName = UnHoldEnum.GetBillNo.ToString(),
                DataType = FDataTypes.ButtonData.ToString(),
                Position = position,
                Address = address,
                Caption = "Get"
            };

            return col1;
        }
        /// <summary>
        /// Shares the caption Voucher No with the read-only grid column, but is stored under BillNo
        /// rather than Recno, and is a required input.
        /// </summary>
        private TransColumnPropertiesData GetBillNo(int position, string address)
        {
            var col1 = new TransColumnPropertiesData
            {
                ColumnName = UnHoldEnum.BillNo.ToString(),
                DataType = FDataTypes.TextData.ToString(),
                Position = position,
                Address = address,
                Caption = "Voucher No",
                IsRequired = true,
                DisableEnterKey = true,
            };
            return col1;

        }

        /// <summary>
        /// The return helper keeps only rows whose Select value is true, so this column decides
        /// which lines are copied. DoNotEnableHeaderCheckBox is set to false explicitly.
        /// </summary>
        private TransColumnPropertiesData GetSelect(int position, string address)
        {
            var col1 = new TransColumnPropertiesData
            {
                ColumnName = UnHoldEnum.Select.ToString(),
                DataType = FDataTypes.CheckData.ToString(),
                Position = position,
                Address = address,
                Caption = "Select",
                DoNotEnableHeaderCheckBox = false,
            };
            return col1;
        }

        /// <summary>
        /// Stored under Recno even though the caption is Voucher No.
        /// </summary>
        private TransColumnPropertiesData GetVoucherNo(int position, string address)
        {
            var col1 = new TransColumnPropertiesData
            {
                ColumnName = FCols.Recno.ToString(),
                DataType = FDataTypes.TextData.ToString(),
                Position = position,
                Address = address,
                Caption = "Voucher No",
                IsReadOnly = true,
            };
            return col1;
        }

        /// <summary>
        /// Typed TextData, unlike the DateData inputs in the header.
        /// </summary>
        private TransColumnPropertiesData GetVoucherDate(int position, string address)
        {
            var col1 = new TransColumnPropertiesData
            {
                ColumnName = UnHoldEnum.VoucherDate.ToString(),
                DataType = FDataTypes.TextData.ToString(),
                Position = position,
                Address = address,
                Caption = "Voucher Date",
                IsReadOnly = true,
            };
            return col1;
        }
        /// <summary>
        /// Read-only and hidden, so it is carried in both grids without being displayed.
        /// </summary>
        private TransColumnPropertiesData GetTransId(int position, string address)
        {
            var col1 = new TransColumnPropertiesData
            {
                ColumnName = UnHoldEnum.TransId.ToString(),
                DataType = FDataTypes.TextData.ToString(),
                Position = position,
                Address = address,
                Caption = "TransId",
                IsReadOnly = true,
                IsHidden = true,
            };
            return col1;
        }

        /// <summary>
        /// Typed DoubleData, while Bal Qty in the line grid uses DecData.
        /// </summary>
        private TransColumnPropertiesData GetBillValue(int position, string address)
        {
            var col1 = new TransColumnPropertiesData
            {
                ColumnName = UnHoldEnum.BillValue.ToString(),
                DataType = FDataTypes.DoubleData.ToString(),
                Position = position,
                Address = address,
                Caption = "Bill Value",
                IsReadOnly = true,
            };
            return col1;
        }

        /// <summary>
        /// Read-only grid counterpart of GetCustomerName, using the same column name CustomerName.
        /// </summary>
        private TransColumnPropertiesData GetCustName(int position, string address)
        {
            var col1 = new TransColumnPropertiesData
            {
                ColumnName = UnHoldEnum.CustomerName.ToString(),
                DataType = FDataTypes.TextData.ToString(),
                Position = position,
                Address = address,
                Caption = "Customer Name",
                IsReadOnly = true,
            };
            return col1;
        }
        /// <summary>
        /// isRequred and isReadonly are passed straight through: (true, false) for the header and
        /// (false, true) for both grids. DisableEnterKey is set in every case.
        /// </summary>
        private TransColumnPropertiesData GetCustMobileNo(int position, string address, bool isRequred, bool isReadonly)
        {
            var col1 = new TransColumnPropertiesData
            {
                ColumnName = UnHoldEnum.MobileNo.ToString(),
                DataType = FDataTypes.TextData.ToString(),
                Position = position,
                Address = address,
                Caption = "Mobile No",
                IsRequired = isRequred,
                IsReadOnly = isReadonly,
                DisableEnterKey = true,
            };
            return col1;
        }
    }
}
