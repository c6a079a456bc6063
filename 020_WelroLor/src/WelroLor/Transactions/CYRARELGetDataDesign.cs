/*
 * Builds the layout data for a screen that looks up earlier bills for exchange. It defines three
 * header search sections (by date range, by voucher number or barcode, and by customer name or
 * mobile number) and item grids that list the bills or their lines. Each small Get... method
 * returns a new TransColumnPropertiesData that sets a column's name, data type, caption and flags.
 * The layout methods add these to a section in display order, using a running counter for
 * positions. GetCYRARELGetDataCols and GetBarcodePopupDataCols return new layouts, while GetBFD
 * and GetGetDataBFD append one grid to a layout the caller passes in. The struct has no fields, so
 * every call builds fresh objects and a default instance is enough.
 */
using CalroVio;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.TransData;
using System.Linq;

namespace WelroLor.Transactions
{
    public struct CYRARELGetDataDesign
    {
        /// <summary>
        /// Returns the complete layout: four row heights, the header sections H1, H2 and H3, and
        /// the B17 item grid. Some grid columns appear only when the logged-in user's features
        /// enable them.
        /// </summary>
        public FTransFeaturesData GetCYRARELGetDataCols()
        {
            FTransFeaturesData configData = new FTransFeaturesData();
            // Row0 to Row3 get heights 15, 25, 20 and 40. Each section below picks one through
            // RowDefinitions, so H1 uses 15, H2 uses 25, H3 uses 20 and the B17 grid uses 40.
            configData.DesignList.Add(new TransConfigDesignData() { Row = (int)FGetDesignRow.Row0, RowHeight = 15 });
            configData.DesignList.Add(new TransConfigDesignData() { Row = (int)FGetDesignRow.Row1, RowHeight = 25 });
            configData.DesignList.Add(new TransConfigDesignData() { Row = (int)FGetDesignRow.Row2, RowHeight = 20 });
            configData.DesignList.Add(new TransConfigDesignData() { Row = (int)FGetDesignRow.Row3, RowHeight = 40 });
            //H1
            var hfd = new HFD();
            // H1 is the date-range search: From Date, To Date and a Get button.
            hfd.GBName = "All bills within the date range";
            hfd.address = Enums.FTabs.H1.ToString();
            hfd.RowDefinitions = (int)FGetDesignRow.Row0;
            // This counter continues into H2 below, so H2 positions follow on from where H1 stops
            // instead of starting again at 1.
            var rowPosition = 0;
            // Pre-increment gives H1 the positions 1, 2 and 3.
            configData.HeaderColsList.Add(GetFromDate(++rowPosition, hfd.address));
            configData.HeaderColsList.Add(GetToDate(++rowPosition, hfd.address));
            configData.HeaderColsList.Add(GetBtn(++rowPosition, hfd.address));
            //H2
            var hfd1 = new HFD();
            hfd1.GBName = "By bill number";
            hfd1.address = Enums.FTabs.H2.ToString();
            hfd1.RowDefinitions = (int)FGetDesignRow.Row1;
            // The voucher-number field takes its position from the header list count, which is 3
            // at this point after the three H1 columns. The following H2 columns take 4, 5, 6 and
            // 7 from the shared counter, so adding or removing an H1 column shifts every H2
            // position.
            configData.HeaderColsList.Add(GetBillNo(configData.HeaderColsList.Count(), hfd1.address));
            configData.HeaderColsList.Add(GetOrLabel(++rowPosition, hfd1.address));
            configData.HeaderColsList.Add(GetBarcode(++rowPosition, hfd1.address));
            configData.HeaderColsList.Add(GetBillNoBtn(++rowPosition, hfd1.address));
            configData.HeaderColsList.Add(GetClearHeaderBtn(++rowPosition, hfd1.address));
            //H3
            var hfd2 = new HFD();
            hfd2.GBName = "All bills of the customer";

            hfd2.address = Enums.FTabs.H3.ToString();
            hfd2.RowDefinitions = (int)FGetDesignRow.Row2;
            // H3 uses its own counter, so its five columns take positions 1 to 5 whatever H1 and
            // H2 contain.
            var rowPosition1 = 0;
            configData.HeaderColsList.Add(GetCustomerName(++rowPosition1, hfd2.address));
            configData.HeaderColsList.Add(GetOrLabel(++rowPosition1, hfd2.address));
            // In the header the mobile number is required and editable so it can be typed as a
            // search value. Every grid passes the opposite flags (false, true).
            configData.HeaderColsList.Add(GetCustMobileNo(++rowPosition1, hfd2.address, true, false));
            configData.HeaderColsList.Add(GetCustomerIdBtn(++rowPosition1, hfd2.address));
            configData.HeaderColsList.Add(GetNote(++rowPosition1, hfd2.address));
            // The item grid is addressed B17 with tab name "Exchange", the same values used in
            // GetBarcodePopupDataCols and GetGetDataBFD. It sets RequiredFooter to 1 and passes 1
            // to SetDonotShowFilterRow.
            var bfd = new BFD();
            bfd.TabName = "Exchange";
            bfd.RequiredFooter = 1;
            bfd.address = Enums.FTabs.B17.ToString();
            bfd.RowDefinitions = (int)FGetDesignRow.Row3;
            bfd.SetDonotShowFilterRow(1);
            // Positions start at 1. With every optional column off, the columns from Select
            // through PartNo take positions 1 to 18.
            var rowposition = 0;
            bfd.bodyColsList.Add(GetSelect(++rowposition, bfd.address));
            bfd.bodyColsList.Add(GetVoucherNo(++rowposition, bfd.address));
            bfd.bodyColsList.Add(GetVoucherDate(++rowposition, bfd.address));
            bfd.bodyColsList.Add(GetTransId(++rowposition, bfd.address));
            bfd.bodyColsList.Add(GetCustName(++rowposition, bfd.address));
            bfd.bodyColsList.Add(GetCustMobileNo(++rowposition, bfd.address, false, true));
            // The product and item-attribute columns come from helper classes; each helper exposes
            // its TransColumnPropertiesData through colData.
            bfd.bodyColsList.Add(new FENLATROProduct(++rowposition, bfd.address).colData);
            bfd.bodyColsList.Add(new TellaDex.Helpers.FIBrand(++rowposition, bfd.address, true, true).colData);
            bfd.bodyColsList.Add(new TellaDex.Helpers.FICategory(++rowposition, bfd.address, true, true).colData);
            bfd.bodyColsList.Add(new TellaDex.Helpers.FISubCategory(++rowposition, bfd.address, true, true).colData);
            bfd.bodyColsList.Add(new TellaDex.Helpers.FIType(++rowposition, bfd.address, true, true).colData);
            bfd.bodyColsList.Add(new TellaDex.Helpers.FIColour(++rowposition, bfd.address, true, true).colData);
            bfd.bodyColsList.Add(new TellaDex.Helpers.FISize(++rowposition, bfd.address, true, true).colData);
            bfd.bodyColsList.Add(new TellaDex.Helpers.FISubType(++rowposition, bfd.address, true, true).colData);
            bfd.bodyColsList.Add(new TellaDex.Helpers.FIFit(++rowposition, bfd.address, true, true).colData);
            bfd.bodyColsList.Add(new TellaDex.Helpers.FIFashion(++rowposition, bfd.address, true, true).colData);
            bfd.bodyColsList.Add(new TellaDex.Helpers.FIPattern(++rowposition, bfd.address, true, true).colData);
            bfd.bodyColsList.Add(new TellaDex.Helpers.FIPartNo(++rowposition, bfd.address, true, true).colData);
            // Optional columns increment the counter only when they are added, so positions stay
            // without gaps. With expiry dates enabled, the expiry column is 19 and Bal Qty is 20;
            // without it, Bal Qty is 19 and every later column moves up by one.
            if (LoginUserFeatures.EnableExpiryDate)
                bfd.bodyColsList.Add(new CYRARELExpiryDate(++rowposition, bfd.address, true).colData);
            bfd.bodyColsList.Add(GetExQty(++rowposition, bfd.address));
            bfd.bodyColsList.Add(new FENLATROQty(++rowposition, bfd.address).colData);
            bfd.bodyColsList.Add(new TellaDex.Helpers.FINLC(++rowposition, bfd.address, true).colData);
            bfd.bodyColsList.Add(new FENLATRORate(++rowposition, bfd.address, true).colData);
            bfd.bodyColsList.Add(new TellaDex.Helpers.FIGross(++rowposition, bfd.address).colData);
            bfd.bodyColsList.Add(new RGFFIMRP(++rowposition, bfd.address, true).colData);
            bfd.bodyColsList.Add(new FENLATRODiscRate(++rowposition, bfd.address, true).colData);
            bfd.bodyColsList.Add(new FENLATRODisc(++rowposition, bfd.address, true).colData);
            bfd.bodyColsList.Add(new TellaDex.Helpers.FIGMD(++rowposition, bfd.address).colData);
            // WinPRate, PCost and RSP appear only in this full layout; GetGetDataBFD's grid goes
            // straight from GMD to AV.
            bfd.bodyColsList.Add(new CYRARELWinPRate(++rowposition, bfd.address, true, false).colData);
            bfd.bodyColsList.Add(new RGFPCost(++rowposition, bfd.address, true, false).colData);
            bfd.bodyColsList.Add(new RGFRSP(++rowposition, bfd.address, true, false).colData);
            // WSP and OSP are added only when their feature flags are on, and switching either
            // flag renumbers AV and every column after it.
            if (LoginUserFeatures.EnableWSP)
                bfd.bodyColsList.Add(new RGFWSP(++rowposition, bfd.address, true).colData);
            if (LoginUserFeatures.EnableOSP)
                bfd.bodyColsList.Add(new RGFOSP(++rowposition, bfd.address, true).colData);
            bfd.bodyColsList.Add(new RGFFIAV(++rowposition, bfd.address).colData);
            // Each tax appears as a rate column followed by its amount column, in the order CGST,
            // SGST, IGST, then Net.
            bfd.bodyColsList.Add(new RGFFICGSTRate(++rowposition, bfd.address).colData);
            bfd.bodyColsList.Add(new TellaDex.Helpers.FICGST(++rowposition, bfd.address).colData);
            bfd.bodyColsList.Add(new RGFFISGSTRate(++rowposition, bfd.address).colData);
            bfd.bodyColsList.Add(new TellaDex.Helpers.FISGST(++rowposition, bfd.address).colData);
            bfd.bodyColsList.Add(new RGFFIIGSTRate(++rowposition, bfd.address).colData);
            bfd.bodyColsList.Add(new TellaDex.Helpers.FIIGST(++rowposition, bfd.address).colData);
            bfd.bodyColsList.Add(new TellaDex.Helpers.FINet(++rowposition, bfd.address).colData);
            bfd.bodyColsList.Add(new FENLATROBarcodes(++rowposition, bfd.address).colData);
            bfd.bodyColsList.Add(new FENLATROSalesManId(++rowposition, bfd.address, true).colData);
            // Storage bin is the only column here given an explicit data type, ComboString.
            bfd.bodyColsList.Add(new RGFBStorageBin(++rowposition, bfd.address, Enums.FDataTypes.ComboString.ToString(), true).colData);
            bfd.bodyColsList.Add(new FENLATRONarration(++rowposition, bfd.address).colData);

            // Sections are attached only after all their columns are filled; the headers are added
            // in H1, H2, H3 order and the grid last.
            configData.HfdList.Add(hfd);
            configData.HfdList.Add(hfd1);
            configData.HfdList.Add(hfd2);
            configData.BfdList.Add(bfd);
            return configData;
        }

        /// <summary>
        /// Returns a layout holding only a shorter B17 grid of twelve columns. It keeps the voucher
        /// and customer columns, product, Bal Qty, quantity, rate and the two discount columns.
        /// Unlike the full layout it sets no header sections, no row heights and no RowDefinitions
        /// on the grid.
        /// </summary>
        public FTransFeaturesData GetBarcodePopupDataCols()
        {
            FTransFeaturesData configData = new FTransFeaturesData();
            var bfd = new BFD();
            bfd.TabName = "Exchange";
            bfd.RequiredFooter = 1;
            bfd.address = Enums.FTabs.B17.ToString();
            bfd.SetDonotShowFilterRow(1);
            var rowposition = 0;
            // Column order and positions 1 to 6 match the full grid, so those columns keep the
            // same positions in both layouts.
            bfd.bodyColsList.Add(GetSelect(++rowposition, bfd.address));
            bfd.bodyColsList.Add(GetVoucherNo(++rowposition, bfd.address));
            bfd.bodyColsList.Add(GetVoucherDate(++rowposition, bfd.address));
            bfd.bodyColsList.Add(GetTransId(++rowposition, bfd.address));
            bfd.bodyColsList.Add(GetCustName(++rowposition, bfd.address));
            bfd.bodyColsList.Add(GetCustMobileNo(++rowposition, bfd.address, false, true));
            bfd.bodyColsList.Add(new FENLATROProduct(++rowposition, bfd.address).colData);
            bfd.bodyColsList.Add(GetExQty(++rowposition, bfd.address));
            bfd.bodyColsList.Add(new FENLATROQty(++rowposition, bfd.address).colData);
            bfd.bodyColsList.Add(new FENLATRORate(++rowposition, bfd.address, true).colData);
            bfd.bodyColsList.Add(new FENLATRODiscRate(++rowposition, bfd.address, true).colData);
            bfd.bodyColsList.Add(new FENLATRODisc(++rowposition, bfd.address, true).colData);
            configData.BfdList.Add(bfd);
            return configData;
        }
        /// <summary>
        /// Header search field for the customer name. It shares the CustomerName column name with
        /// GetCustName, but this version is required, editable, captioned "Cust Name" and has Enter
        /// disabled; the grid version is read-only.
        /// </summary>
        private TransColumnPropertiesData GetCustomerName(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = UnHoldEnum.CustomerName.ToString(),
                DataType = Enums.FDataTypes.String.ToString(),
                Position = position,
                Address = address,
                IsRequired = true,
                Caption = "Cust Name",
                DisableEnterKey = true
            };
        }
        /// <summary>
        /// Builds a required, Long-typed customer id field captioned "Cust Id" with Enter disabled.
        /// </summary>
        private TransColumnPropertiesData GetCustomerId(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = Enums.FCols.CustomerId.ToString(),
                DataType = Enums.FDataTypes.Long.ToString(),
                Position = position,
                Address = address,
                IsRequired = true,
                Caption = "Cust Id",
                DisableEnterKey = true
            };
        }

        /// <summary>
        /// Label "Or" placed between alternative search fields at a fixed width of 25. Each call
        /// returns a new object, so H2 and H3 each hold their own label.
        /// </summary>
        private TransColumnPropertiesData GetOrLabel(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = UnHoldEnum.Or.ToString(),
                DataType = Enums.FDataTypes.Label.ToString(),
                Position = position,
                Address = address,
                Caption = "Or",
                Width = 25
            };
        }

        /// <summary>
        /// Label whose caption is the hint text. The width of 450 leaves room for the sentence,
        /// which tells the user to wrap a partial customer name in percent signs.
        /// </summary>
        private TransColumnPropertiesData GetNote(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = "Note",
                DataType = Enums.FDataTypes.Label.ToString(),
                Position = position,
                Address = address,
                Width = 450,
                Caption = "If customer name does not know exactly then give name like %name%."
            };
        }

        /// <summary>
        /// Button captioned "Get" for the H3 customer search. The three header buttons differ only
        /// by column name: Get, GetBillNo and GetCID.
        /// </summary>
        private TransColumnPropertiesData GetCustomerIdBtn(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = UnHoldEnum.GetCID.ToString(),
                DataType = Enums.FDataTypes.Button.ToString(),
                Position = position,
                Address = address,
                Caption = "Get"
            };
        }

        /// <summary>
        /// Appends a B16 "Vouchers" grid to the layout passed in, with a minimum height of 180. It
        /// lists one row per voucher: a Get checkbox, voucher number, date, hidden TransId, bill
        /// value, customer name and mobile number. It changes configData in place and returns
        /// nothing.
        /// </summary>
        internal void GetBFD(FTransFeaturesData configData)
        {

            var bfd = new BFD();
            bfd.TabName = "Vouchers";
            bfd.RequiredFooter = 1;
            bfd.address = Enums.FTabs.B16.ToString();
            bfd.RowDefinitions = (int)FGetDesignRow.Row3;
            bfd.SetGCMinHeight(180);
            bfd.SetDonotShowFilterRow(1);
            var rowposition = 0;
            // The first column is the GetRetData checkbox built by GetExchangeBtn, giving each
            // voucher row a tick box captioned "Get".
            bfd.bodyColsList.Add(GetExchangeBtn(++rowposition, bfd.address));
            bfd.bodyColsList.Add(GetVoucherNo(++rowposition, bfd.address));
            bfd.bodyColsList.Add(GetVoucherDate(++rowposition, bfd.address));
            bfd.bodyColsList.Add(GetTransId(++rowposition, bfd.address));
            // Bill Value appears only in this B16 grid, not in the B17 item grids.
            bfd.bodyColsList.Add(GetBillValue(++rowposition, bfd.address));
            bfd.bodyColsList.Add(GetCustName(++rowposition, bfd.address));
            bfd.bodyColsList.Add(GetCustMobileNo(++rowposition, bfd.address, false, true));
            configData.BfdList.Add(bfd);
        }
        /// <summary>
        /// Adds the exchange item grid (B17) to an existing layout. It matches GetCYRARELGetDataCols'
        /// grid except that it has a 180 minimum height, leaves out the WinPRate, PCost, RSP, WSP,
        /// OSP and storage-bin columns, and uses FINarration.
        /// </summary>
        internal void GetGetDataBFD(FTransFeaturesData configData)
        {
            var bfd = new BFD();
            bfd.TabName = "Exchange";
            bfd.RequiredFooter = 1;
            bfd.address = Enums.FTabs.B17.ToString();
            bfd.SetGCMinHeight(180);
            bfd.RowDefinitions = (int)FGetDesignRow.Row3;
            bfd.SetDonotShowFilterRow(1);
            var rowposition = 0;
            bfd.bodyColsList.Add(GetSelect(++rowposition, bfd.address));
            bfd.bodyColsList.Add(GetVoucherNo(++rowposition, bfd.address));
            bfd.bodyColsList.Add(GetVoucherDate(++rowposition, bfd.address));
            bfd.bodyColsList.Add(GetTransId(++rowposition, bfd.address));
            bfd.bodyColsList.Add(GetCustName(++rowposition, bfd.address));
            bfd.bodyColsList.Add(GetCustMobileNo(++rowposition, bfd.address, false, true));
            bfd.bodyColsList.Add(new FENLATROProduct(++rowposition, bfd.address).colData);
            bfd.bodyColsList.Add(new TellaDex.Helpers.FIBrand(++rowposition, bfd.address, true, true).colData);
            bfd.bodyColsList.Add(new TellaDex.Helpers.FICategory(++rowposition, bfd.address, true, true).colData);
            bfd.bodyColsList.Add(new TellaDex.Helpers.FISubCategory(++rowposition, bfd.address, true, true).colData);
            bfd.bodyColsList.Add(new TellaDex.Helpers.FIType(++rowposition, bfd.address, true, true).colData);
            bfd.bodyColsList.Add(new TellaDex.Helpers.FIColour(++rowposition, bfd.address, true, true).colData);
            bfd.bodyColsList.Add(new TellaDex.Helpers.FISize(++rowposition, bfd.address, true, true).colData);
            bfd.bodyColsList.Add(new TellaDex.Helpers.FISubType(++rowposition, bfd.address, true, true).colData);
            bfd.bodyColsList.Add(new TellaDex.Helpers.FIFit(++rowposition, bfd.address, true, true).colData);
            bfd.bodyColsList.Add(new TellaDex.Helpers.FIFashion(++rowposition, bfd.address, true, true).colData);
            bfd.bodyColsList.Add(new TellaDex.Helpers.FIPattern(++rowposition, bfd.address, true, true).colData);
            bfd.bodyColsList.Add(new TellaDex.Helpers.FIPartNo(++rowposition, bfd.address, true, true).colData);
            // As in the full layout, the expiry column uses up a position only when the feature is
            // enabled.
            if (LoginUserFeatures.EnableExpiryDate)
                bfd.bodyColsList.Add(new CYRARELExpiryDate(++rowposition, bfd.address, true).colData);
            bfd.bodyColsList.Add(GetExQty(++rowposition, bfd.address));
            bfd.bodyColsList.Add(new FENLATROQty(++rowposition, bfd.address).colData);
            bfd.bodyColsList.Add(new TellaDex.Helpers.FINLC(++rowposition, bfd.address, true).colData);
            bfd.bodyColsList.Add(new FENLATRORate(++rowposition, bfd.address, true).colData);
            bfd.bodyColsList.Add(new TellaDex.Helpers.FIGross(++rowposition, bfd.address).colData);
            bfd.bodyColsList.Add(new RGFFIMRP(++rowposition, bfd.address, true).colData);
            bfd.bodyColsList.Add(new FENLATRODiscRate(++rowposition, bfd.address, true).colData);
            bfd.bodyColsList.Add(new FENLATRODisc(++rowposition, bfd.address, true).colData);
            bfd.bodyColsList.Add(new TellaDex.Helpers.FIGMD(++rowposition, bfd.address).colData);
            bfd.bodyColsList.Add(new RGFFIAV(++rowposition, bfd.address).colData);
            bfd.bodyColsList.Add(new RGFFICGSTRate(++rowposition, bfd.address).colData);
            bfd.bodyColsList.Add(new TellaDex.Helpers.FICGST(++rowposition, bfd.address).colData);
            bfd.bodyColsList.Add(new RGFFISGSTRate(++rowposition, bfd.address).colData);
            bfd.bodyColsList.Add(new TellaDex.Helpers.FISGST(++rowposition, bfd.address).colData);
            bfd.bodyColsList.Add(new RGFFIIGSTRate(++rowposition, bfd.address).colData);
            bfd.bodyColsList.Add(new TellaDex.Helpers.FIIGST(++rowposition, bfd.address).colData);
            bfd.bodyColsList.Add(new TellaDex.Helpers.FINet(++rowposition, bfd.address).colData);
            bfd.bodyColsList.Add(new FENLATROBarcodes(++rowposition, bfd.address).colData);
            bfd.bodyColsList.Add(new FENLATROSalesManId(++rowposition, bfd.address, true).colData);
            bfd.bodyColsList.Add(new TellaDex.Helpers.FINarration(++rowposition, bfd.address).colData);
            configData.BfdList.Add(bfd);
        }

        /// <summary>
        /// Public, so code outside this struct can build the Bal Qty column. It is required but
        /// read-only, so users cannot type into it, and it uses the Qty data type.
        /// </summary>
        public TransColumnPropertiesData GetExQty(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = CYRARELGetEnums.ExQty.ToString(),
                DataType = Enums.FDataTypes.Qty.ToString(),
                Position = position,
                Address = address,
                IsRequired = true,
                Caption = "Bal Qty",
                IsReadOnly = true
            };
        }

        /// <summary>
        /// Despite the Btn name, this returns a CheckBox column named GetRetData and captioned
        /// "Get", not a button.
        /// </summary>
        private TransColumnPropertiesData GetExchangeBtn(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = CYRARELGetEnums.GetRetData.ToString(),
                DataType = Enums.FDataTypes.CheckBox.ToString(),
                Position = position,
                Address = address,
                IsRequired = true,
                Caption = "Get"
            };
        }

        /// <summary>
        /// From Date and To Date are both required Date fields that bound the H1 search.
        /// </summary>
        private TransColumnPropertiesData GetFromDate(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = UnHoldEnum.FromDate.ToString(),
                DataType = Enums.FDataTypes.Date.ToString(),
                Position = position,
                Address = address,
                IsRequired = true,
                Caption = "From Date"
            };
        }

        private TransColumnPropertiesData GetToDate(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = UnHoldEnum.ToDate.ToString(),
                DataType = Enums.FDataTypes.Date.ToString(),
                Position = position,
                Address = address,
                IsRequired = true,
                Caption = "To Date"
            };
        }

        /// <summary>
        /// The H1 Get button sets no Caption, unlike the other buttons in this struct.
        /// </summary>
        private TransColumnPropertiesData GetBtn(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = UnHoldEnum.Get.ToString(),
                DataType = Enums.FDataTypes.Button.ToString(),
                Position = position,
                Address = address,
            };
        }

        /// <summary>
        /// Button captioned "Clear Fields", placed last in H2 at position 7.
        /// </summary>
        private TransColumnPropertiesData GetClearHeaderBtn(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = UnHoldEnum.Clear.ToString(),
                DataType = Enums.FDataTypes.Button.ToString(),
                Position = position,
                Address = address,
                Caption = "Clear Fields"
            };
        }

        /// <summary>
        /// H2 Get button, identified by the GetBillNo column name.
        /// </summary>
        private TransColumnPropertiesData GetBillNoBtn(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = UnHoldEnum.GetBillNo.ToString(),
                DataType = Enums.FDataTypes.Button.ToString(),
                Position = position,
                Address = address,
                Caption = "Get"
            };
        }

        /// <summary>
        /// Voucher-number search field. It shares the "Voucher No" caption with the GetVoucherNo
        /// grid column, but uses the BillNo column name and is required and editable.
        /// </summary>
        private TransColumnPropertiesData GetBillNo(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = UnHoldEnum.BillNo.ToString(),
                DataType = Enums.FDataTypes.String.ToString(),
                Position = position,
                Address = address,
                Caption = "Voucher No",
                IsRequired = true,
                DisableEnterKey = true
            };
        }

        /// <summary>
        /// Barcode search field, offered as the other choice to the voucher number through the Or
        /// label between them. It is required, with Enter disabled like the other typed search
        /// fields.
        /// </summary>
        private TransColumnPropertiesData GetBarcode(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = UnHoldEnum.Barcode.ToString(),
                DataType = Enums.FDataTypes.String.ToString(),
                Position = position,
                Address = address,
                Caption = "Barcode",
                IsRequired = true,
                DisableEnterKey = true
            };
        }

        /// <summary>
        /// Row selection checkbox that heads the B17 grids; DoNotEnableHeaderCheckBox is set to
        /// false explicitly.
        /// </summary>
        private TransColumnPropertiesData GetSelect(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = UnHoldEnum.Select.ToString(),
                DataType = Enums.FDataTypes.CheckBox.ToString(),
                Position = position,
                Address = address,
                Caption = "Select",
                DoNotEnableHeaderCheckBox = false
            };
        }

        /// <summary>
        /// The column name comes from Enums.FCols, while the neighbouring grid columns use
        /// UnHoldEnum names, so row data must be looked up under that enum's text.
        /// </summary>
        private TransColumnPropertiesData GetVoucherNo(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = Enums.FCols.VoucherNo.ToString(),
                DataType = Enums.FDataTypes.String.ToString(),
                Position = position,
                Address = address,
                Caption = "Voucher No",
                IsReadOnly = true
            };
        }

        /// <summary>
        /// Voucher date is a read-only String column, not a Date column like the H1 fields.
        /// </summary>
        private TransColumnPropertiesData GetVoucherDate(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = UnHoldEnum.VoucherDate.ToString(),
                DataType = Enums.FDataTypes.String.ToString(),
                Position = position,
                Address = address,
                Caption = "Voucher Date",
                IsReadOnly = true
            };
        }
        /// <summary>
        /// Present in every grid but hidden and read-only, so each row carries its TransId without
        /// showing it.
        /// </summary>
        private TransColumnPropertiesData GetTransId(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = UnHoldEnum.TransId.ToString(),
                DataType = Enums.FDataTypes.String.ToString(),
                Position = position,
                Address = address,
                Caption = "TransId",
                IsReadOnly = true,
                IsHidden = true
            };
        }
        /// <summary>
        /// Read-only Amount column captioned "Bill Value".
        /// </summary>
        private TransColumnPropertiesData GetBillValue(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = UnHoldEnum.BillValue.ToString(),
                DataType = Enums.FDataTypes.Amount.ToString(),
                Position = position,
                Address = address,
                Caption = "Bill Value",
                IsReadOnly = true
            };
        }

        /// <summary>
        /// Grid version of the customer name: read-only, captioned "Customer Name", with no
        /// required flag.
        /// </summary>
        private TransColumnPropertiesData GetCustName(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = UnHoldEnum.CustomerName.ToString(),
                DataType = Enums.FDataTypes.String.ToString(),
                Position = position,
                Address = address,
                Caption = "Customer Name",
                IsReadOnly = true
            };
        }

        /// <summary>
        /// The two flags set the column's role. The H3 header passes (true, false) for a required,
        /// editable search field; every grid passes (false, true) for an optional, read-only
        /// column. Enter is disabled in both cases.
        /// </summary>
        private TransColumnPropertiesData GetCustMobileNo(int position, string address, bool isRequred, bool isReadonly)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = UnHoldEnum.MobileNo.ToString(),
                DataType = Enums.FDataTypes.String.ToString(),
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
