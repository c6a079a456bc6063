/*
 * Describes an exchange screen as data. The header has three group boxes for finding bills: by
 * date range, by bill number or barcode, or by customer id, name or mobile number. The body has
 * two tabs, one listing the found vouchers and one holding the item lines to exchange. Each helper
 * returns a TransColumnPropertiesData whose Address equals the address of the group or tab it
 * joins, and whose Position orders it there. GetERPExchangeCols creates the FTransFeaturesData and
 * fills its rows and header, while GetBFD and GetExchangeBFD add their tab to the BfdList of an
 * object they are given, such as the one GetERPExchangeCols returns.
 */
using CalroVio.Enums;
 
using CalveRel;
using CalveRel.Constants;
 
using FI_TransDesigner.CustomControls;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using FI_MessageLib.Default;
using System;
using System.Linq;

namespace BelveRel.ERPTransactions
{
    public struct ERPExchangeDesign
    {
        public FTransFeaturesData GetERPExchangeCols()
        {
            var tdo = new FTransFeaturesData(0);
            // Rows Definition
            tdo.DesignList.Add(new TransConfigDesignData { Row = 0, RowHeight = 15 });
            // The four rows are indexed 0 to 3, and each group picks one through RowDefinitions:
            // date range row 0 (height 15), bill number row 1 (20), customer row 2 (26) and both
            // body tabs row 3 (35).
            tdo.DesignList.Add(new TransConfigDesignData { Row = 1, RowHeight = 20 });
            tdo.DesignList.Add(new TransConfigDesignData { Row = 2, RowHeight = 26 });
            tdo.DesignList.Add(new TransConfigDesignData { Row = 3, RowHeight = 35 });
            //========================== Header Fields ==============================
            var fil = new HFD(0);
            // The date-range group uses the Header tab address, and its three columns get
            // positions 1, 2 and 3 from i.
            fil.GBName = "All bills within the date range"; fil.address = FTabs.Header.ToString(); fil.RowDefinitions = 0;
            // i is not reset after the date-range group, so the bill-number group continues
            // counting from it.
            var i = 0;
            tdo.HeaderColsList.Add(GetFromDate(++i, fil.address));
            tdo.HeaderColsList.Add(GetToDate(++i, fil.address));
            tdo.HeaderColsList.Add(GetBtn(++i, fil.address));
            //========================== Bill No =================================
            var rcbhfd = new HFD(0);
            rcbhfd.GBName = "By bill number"; rcbhfd.address = FTabs.H0.ToString(); rcbhfd.RowDefinitions = 1;
            // HeaderColsList holds the three date-range columns at this point, so Count() gives 3
            // and the bill number takes position 3. i is also still 3, so the Or label after it
            // gets 4, the barcode 5, the Get button 6 and Clear 7.
            tdo.HeaderColsList.Add(GetBillNo(tdo.HeaderColsList.Count(), rcbhfd.address));
            tdo.HeaderColsList.Add(GetOrLabel(++i, rcbhfd.address));
            tdo.HeaderColsList.Add(GetBarcode(++i, rcbhfd.address));
            tdo.HeaderColsList.Add(GetBillNoBtn(++i, rcbhfd.address));
            tdo.HeaderColsList.Add(GetClearHeaderBtn(++i, rcbhfd.address));
            //========================== Customer Name ================================
            var rvcBhfd = new HFD(0);
            rvcBhfd.GBName = "All bills of the customer"; rvcBhfd.address = FTabs.H1.ToString(); rvcBhfd.RowDefinitions = 2;
            // The customer group uses its own counter, so its seven columns take positions 1 to 7:
            // id 1, Or 2, name 3, Or 4, mobile 5, Get 6, note 7.
            int vh = 0;
            tdo.HeaderColsList.Add(GetCustomerId(++vh, rvcBhfd.address));
            tdo.HeaderColsList.Add(GetOrLabel(++vh, rvcBhfd.address));
            tdo.HeaderColsList.Add(GetCustomerName(++vh, rvcBhfd.address));
            tdo.HeaderColsList.Add(GetOrLabel(++vh, rvcBhfd.address));
            // In this search group the mobile number is required and editable. Both body tabs pass
            // the opposite flags, so there the same column is optional and read-only.
            tdo.HeaderColsList.Add(GetCustMobileNo(++vh, rvcBhfd.address, true, false));
            tdo.HeaderColsList.Add(GetCustomerIdBtn(++vh, rvcBhfd.address));
            tdo.HeaderColsList.Add(GetNote(++vh, rvcBhfd.address));
            // Each group's columns already carry its address; the three groups are added in the
            // order of their rows 0, 1 and 2.
            tdo.HfdList.Add(fil);
            tdo.HfdList.Add(rcbhfd);
            tdo.HfdList.Add(rvcBhfd);
            return tdo;
        }

        /// <summary>
        /// Header field for searching by customer name: a required label with the Enter key
        /// disabled. The body's GetCustName uses the same column name but is read-only and
        /// optional.
        /// </summary>
        private TransColumnPropertiesData GetCustomerName(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = UnHoldEnum.CustomerName.ToString(),
                DataType = FDataTypes.Label.ToString(),
                Position = position,
                Address = address,
                IsRequired = true,
                Caption = "Cust Name",
                DisableEnterKey = true,
            };
        }

        /// <summary>
        /// The customer id is stored under FCols.AccountId rather than an UnHoldEnum name, with the
        /// BF data type.
        /// </summary>
        private TransColumnPropertiesData GetCustomerId(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = FCols.AccountId.ToString(),
                DataType = FDataTypes.BF.ToString(),
                Position = position,
                Address = address,
                IsRequired = true,
                Caption = "Cust Id",
                DisableEnterKey = true,
            };
        }

        /// <summary>
        /// Narrow text block, width 25, placed between alternative search fields. It is added once
        /// in the bill group and twice in the customer group, each time under the same column name.
        /// </summary>
        private TransColumnPropertiesData GetOrLabel(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = UnHoldEnum.Or.ToString(),
                DataType = FDataTypes.TextBlock.ToString(),
                Position = position,
                Address = address,
                Caption = "Or",
                Width = 25,
            };
        }

        /// <summary>
        /// Fixed text block, 450 wide, whose caption explains the %name% form for a customer name
        /// not known exactly. It sets neither IsRequired nor IsReadOnly.
        /// </summary>
        private TransColumnPropertiesData GetNote(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = "Note",
                DataType = FDataTypes.TextBlock.ToString(),
                Position = position,
                Address = address,
                Width = 450,
                Caption = "If customer name does not know exactly then give name like %name%.",
            };
        }

        /// <summary>
        /// Get button of the customer group, named UnHoldEnum.GetCID, which is distinct from the
        /// header's other Get buttons (UnHoldEnum.Get and UnHoldEnum.GetBillNo).
        /// </summary>
        private TransColumnPropertiesData GetCustomerIdBtn(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = UnHoldEnum.GetCID.ToString(),
                DataType = FDataTypes.Button.ToString(),
                Position = position,
                Address = address,
                Caption = "Get",
            };

        }
        #region Body

        /// <summary>
        /// Adds the Vouchers tab at the Body address on row 3, with RequiredFooter set to 1.
        /// Positions run 1 to 7: Get button 1, voucher number 2, date 3, hidden transaction id 4,
        /// bill value 5, customer name 6, mobile 7.
        /// </summary>
        internal void GetBFD(FTransFeaturesData configData)
        {
            var sptree = new BFD(1);
            sptree.TabName = "Vouchers"; sptree.RequiredFooter = 1; sptree.address = FTabs.Body.ToString(); sptree.RowDefinitions = 3;
            int i = 0;
            sptree.bodyColsList.Add(GetExchangeBtn(++i, sptree.address));
            sptree.bodyColsList.Add(GetVoucherNo(++i, sptree.address));
            sptree.bodyColsList.Add(GetVoucherDate(++i, sptree.address));
            sptree.bodyColsList.Add(GetTransId(++i, sptree.address));
            sptree.bodyColsList.Add(GetBillValue(++i, sptree.address));
            sptree.bodyColsList.Add(GetCustName(++i, sptree.address));
            sptree.bodyColsList.Add(GetCustMobileNo(++i, sptree.address, false, true));
            configData.BfdList.Add(sptree);
        }

        /// <summary>
        /// Adds the Exchange tab at address B1, also on row 3. After the six voucher columns, which
        /// start with Select, the item columns come from TellaDex.Helpers classes; each is built
        /// with the next position and this address and read through colData. Positions run 1 to 34:
        /// for example product is 7, part number 14, the exchange quantity 15, the helper quantity
        /// 16 and narration 34.
        /// </summary>
        internal void GetExchangeBFD(FTransFeaturesData configData)
        {
            var sptree = new BFD(1);
            sptree.TabName = "Exchange"; sptree.RequiredFooter = 1;
            sptree.address = FTabs.B1.ToString(); sptree.RowDefinitions = 3;
            int i = 0;
            sptree.bodyColsList.Add(GetSelect(++i, sptree.address));
            sptree.bodyColsList.Add(GetVoucherNo(++i, sptree.address));
            sptree.bodyColsList.Add(GetVoucherDate(++i, sptree.address));
            sptree.bodyColsList.Add(GetTransId(++i, sptree.address));
            sptree.bodyColsList.Add(GetCustName(++i, sptree.address));
            sptree.bodyColsList.Add(GetCustMobileNo(++i, sptree.address, false, true));
            sptree.bodyColsList.Add(new TellaDex.Helpers.FIProduct(++i, sptree.address).colData);
            sptree.bodyColsList.Add(new TellaDex.Helpers.FIBrand(++i, sptree.address, true, true).colData);
            sptree.bodyColsList.Add(new TellaDex.Helpers.FICategory(++i, sptree.address, true, true).colData);
            sptree.bodyColsList.Add(new TellaDex.Helpers.FISubCategory(++i, sptree.address, true, true).colData);
            sptree.bodyColsList.Add(new TellaDex.Helpers.FIType(++i, sptree.address, true, true).colData);
            sptree.bodyColsList.Add(new TellaDex.Helpers.FIColour(++i, sptree.address, true, true).colData);
            sptree.bodyColsList.Add(new TellaDex.Helpers.FISize(++i, sptree.address, true, true).colData);
            sptree.bodyColsList.Add(new TellaDex.Helpers.FIPartNo(++i, sptree.address, true, true).colData);
            // Built by this struct rather than by a helper class, and placed just ahead of the
            // helper quantity column.
            sptree.bodyColsList.Add(GetExQty(++i, sptree.address));
            sptree.bodyColsList.Add(new TellaDex.Helpers.FIQty(++i, sptree.address).colData);
            sptree.bodyColsList.Add(new TellaDex.Helpers.FINLC(++i, sptree.address, true).colData);
            sptree.bodyColsList.Add(new TellaDex.Helpers.FIRate(++i, sptree.address, true).colData);
            sptree.bodyColsList.Add(new TellaDex.Helpers.FIGross(++i, sptree.address).colData);
            sptree.bodyColsList.Add(new TellaDex.Helpers.FIMRP(++i, sptree.address, true).colData);
            sptree.bodyColsList.Add(new TellaDex.Helpers.FIDiscRate(++i, sptree.address, true).colData);
            sptree.bodyColsList.Add(new TellaDex.Helpers.FIDisc(++i, sptree.address, true).colData);
            sptree.bodyColsList.Add(new TellaDex.Helpers.FIGMD(++i, sptree.address).colData);
            sptree.bodyColsList.Add(new TellaDex.Helpers.FIAV(++i, sptree.address).colData);
            sptree.bodyColsList.Add(new TellaDex.Helpers.FICGSTRate(++i, sptree.address).colData);
            sptree.bodyColsList.Add(new TellaDex.Helpers.FICGST(++i, sptree.address).colData);
            sptree.bodyColsList.Add(new TellaDex.Helpers.FISGSTRate(++i, sptree.address).colData);
            sptree.bodyColsList.Add(new TellaDex.Helpers.FISGST(++i, sptree.address).colData);
            sptree.bodyColsList.Add(new TellaDex.Helpers.FIIGSTRate(++i, sptree.address).colData);
            sptree.bodyColsList.Add(new TellaDex.Helpers.FIIGST(++i, sptree.address).colData);
            sptree.bodyColsList.Add(new TellaDex.Helpers.FINet(++i, sptree.address).colData);
            sptree.bodyColsList.Add(new TellaDex.Helpers.FIBarcodes(++i, sptree.address).colData);
            sptree.bodyColsList.Add(new TellaDex.Helpers.FIBId(++i, sptree.address).colData);
            sptree.bodyColsList.Add(new TellaDex.Helpers.FINarration(++i, sptree.address).colData);
            configData.BfdList.Add(sptree);
        }

        /// <summary>
        /// Exchange quantity column: a decimal marked both required and read-only, captioned Qty.
        /// </summary>
        private TransColumnPropertiesData GetExQty(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = ERPExEnums.ExQty.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                Position = position,
                Address = address,
                IsRequired = true,
                Caption = "Qty",
                IsReadOnly = true,
            };
        }

        /// <summary>
        /// Get button that is the first column (position 1) of each voucher row in the Vouchers
        /// tab, named ERPExEnums.GetExData.
        /// </summary>
        private TransColumnPropertiesData GetExchangeBtn(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = ERPExEnums.GetExData.ToString(),
                DataType = FDataTypes.Button.ToString(),
                Position = position,
                Address = address,
                IsRequired = true,
                Caption = "Get",
            };
        }

        #endregion Header

        /// <summary>
        /// Start of the date range; GetToDate supplies the end. Both are required dates in the
        /// date-range group.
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
        /// Get button for the date-range search; unlike the other Get buttons it sets no caption.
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
        /// Button named UnHoldEnum.Clear with the caption Clear Fields, placed last (position 7) in
        /// the bill-number group.
        /// </summary>
        private TransColumnPropertiesData GetClearHeaderBtn(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = UnHoldEnum.Clear.ToString(),
                DataType = FDataTypes.Button.ToString(),
                Position = position,
                Address = address,
                Caption = "Clear Fields",
            };

        }

        /// <summary>
        /// Get button for the bill-number search, named UnHoldEnum.GetBillNo.
        /// </summary>
        private TransColumnPropertiesData GetBillNoBtn(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = UnHoldEnum.GetBillNo.ToString(),
                DataType = FDataTypes.Button.ToString(),
                Position = position,
                Address = address,
                Caption = "Get",
            };

        }

        /// <summary>
        /// Bill number search field. The column is BillNo but the caption is Voucher No; it is a
        /// required label with the Enter key disabled.
        /// </summary>
        private TransColumnPropertiesData GetBillNo(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = UnHoldEnum.BillNo.ToString(),
                DataType = FDataTypes.Label.ToString(),
                Position = position,
                Address = address,
                Caption = "Voucher No",
                IsRequired=true,
                DisableEnterKey = true,
                
            };
        }

        /// <summary>
        /// Alternative to the bill number, set up the same way (required label, Enter key disabled)
        /// under UnHoldEnum.Barcode.
        /// </summary>
        private TransColumnPropertiesData GetBarcode(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = UnHoldEnum.Barcode.ToString(),
                DataType = FDataTypes.Label.ToString(),
                Position = position,
                Address = address,
                Caption = "Barcode",
                IsRequired=true,
                DisableEnterKey = true,

            };

        }

        /// <summary>
        /// Row-selection checkbox that starts the Exchange tab, with DoNotEnableHeaderCheckBox set.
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
                DoNotEnableHeaderCheckBox=true,
            };

        }

        /// <summary>
        /// The voucher number uses FCols.VoucherNo, while the date, id, value and customer columns
        /// use UnHoldEnum names. All of them are read-only labels.
        /// </summary>
        private TransColumnPropertiesData GetVoucherNo(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = FCols.VoucherNo.ToString(),
                DataType = FDataTypes.Label.ToString(),
                Position = position,
                Address = address,
                Caption = "Voucher No",
                IsReadOnly=true
            };
        }

        private TransColumnPropertiesData GetVoucherDate(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = UnHoldEnum.VoucherDate.ToString(),
                DataType = FDataTypes.Label.ToString(),
                Position = position,
                Address = address,
                Caption = "Voucher Date",
                IsReadOnly=true
            };
        }

        /// <summary>
        /// The transaction id is carried in both body tabs but is hidden and read-only.
        /// </summary>
        private TransColumnPropertiesData GetTransId(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = UnHoldEnum.TransId.ToString(),
                DataType = FDataTypes.Label.ToString(),
                Position = position,
                Address = address,
                Caption = "TransId",
                IsReadOnly = true,
                IsHidden=true,
            };
        }

        /// <summary>
        /// The bill value uses the Amount type; only the Vouchers tab adds it.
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
                IsReadOnly=true
            };
        }

        private TransColumnPropertiesData GetCustName(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = UnHoldEnum.CustomerName.ToString(),
                DataType = FDataTypes.Label.ToString(),
                Position = position,
                Address = address,
                Caption = "Customer Name",
                IsReadOnly=true
            };
        }

        /// <summary>
        /// The two flags set IsRequired and IsReadOnly. This lets one helper serve both the
        /// editable header field (true, false) and the read-only body columns (false, true).
        /// </summary>
        private TransColumnPropertiesData GetCustMobileNo(int position, string address, bool isRequred, bool isReadonly)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = UnHoldEnum.MobileNo.ToString(),
                DataType = FDataTypes.Label.ToString(),
                Position = position,
                Address = address,
                Caption = "Mobile No",
                IsRequired = isRequred,
                IsReadOnly = isReadonly,
                DisableEnterKey = true,
            };
        }

    }
}
