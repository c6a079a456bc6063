/*
 * Builds the column layout for a duplicate-barcode grid. GetCYRARELDuplicateBarcodeCols returns an
 * empty feature container, and GetDuplicateBarcodesBFD fills one BFD with column definitions in a
 * fixed order and appends it to that container. The two calls are made in that order by
 * RGFSRDuplicateBarcodesUC. Positions come from one running counter, so they always match the
 * order in which columns are added. Most columns come from the private builders below; the item,
 * pricing and tax columns come from the colData of column classes.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using CalveRel.Constants;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using CalroVio.Enums;
using FI_TransDesigner.Helpers;
using FI_MessageLib.Default;
using FI_SessionLib.Constants;

using TellaDex.Helpers;


namespace WelroLor.Transactions
{
    /// <summary>
    /// Column layout for the duplicate barcode grid; every column is placed under the Body
    /// address.
    /// </summary>
    public struct CYRARELDuplicateBarcodeDesign
    {
        #region features config data
        /// <summary>
        /// The container is created with argument 0 and holds no grid. The body grid is added later
        /// by GetDuplicateBarcodesBFD, so a caller needs both calls to get any columns.
        /// </summary>
        public FTransFeaturesData GetCYRARELDuplicateBarcodeCols()
        {
            return new FTransFeaturesData(0);
        }
        #endregion

        #region body
        /// <summary>
        /// Builds the single body grid for the Body tab and adds it to configData.BfdList.
        /// </summary>
        internal void GetDuplicateBarcodesBFD(FTransFeaturesData configData)
        {
            // TabName is set to "Exchange", while address is set to the Body tab name.
            // RGFSRDuplicateBarcodesUC.AssignDynamicBody looks this grid up by FTabs.Body, and its
            // cwin_Loaded looks one up by FTabs.Exchange.
            BFD _bfd = new BFD(1);
            _bfd.TabName = "Exchange";
            _bfd.RequiredFooter = 1;
            _bfd.address = FTabs.Body.ToString();
            // The counter starts at 0 and is pre-incremented before each column, so positions are
            // one-based and have no gaps. For example, Select is 1, VoucherNo 2, VoucherDate 3,
            // TransId 4, CustId 5, CustName 6, mobile 7, AccId 8, product 9, and so on up to
            // FIPartNo at 20.
            int position = 0;
            _bfd.bodyColsList.Add(GetSelect(++position, _bfd.address));
            _bfd.bodyColsList.Add(GetVoucherNo(++position, _bfd.address));
            _bfd.bodyColsList.Add(GetVoucherDate(++position, _bfd.address));
            _bfd.bodyColsList.Add(GetTransId(++position, _bfd.address));
            _bfd.bodyColsList.Add(GetCustId(++position, _bfd.address));

            _bfd.bodyColsList.Add(GetCustName(++position, _bfd.address));
            // Mobile number is passed isRequred false and isReadonly true, so in this grid it is
            // shown but cannot be edited.
            _bfd.bodyColsList.Add(GetCustMobileNo(++position, _bfd.address, false, true));

            _bfd.bodyColsList.Add(GetAccId(++position, _bfd.address));
            _bfd.bodyColsList.Add(new FENLATROProduct(++position, _bfd.address).colData);
            // Every item attribute column from FIBrand through FIPartNo is built with the same two
            // true arguments after position and address.
            _bfd.bodyColsList.Add(new FIBrand(++position, _bfd.address, true, true).colData);
            _bfd.bodyColsList.Add(new FICategory(++position, _bfd.address, true, true).colData);
            _bfd.bodyColsList.Add(new FISubCategory(++position, _bfd.address, true, true).colData);
            _bfd.bodyColsList.Add(new FIType(++position, _bfd.address, true, true).colData);
            _bfd.bodyColsList.Add(new FIColour(++position, _bfd.address, true, true).colData);
            _bfd.bodyColsList.Add(new FISize(++position, _bfd.address, true, true).colData);
            _bfd.bodyColsList.Add(new FISubType(++position, _bfd.address, true, true).colData);
            _bfd.bodyColsList.Add(new FIFit(++position, _bfd.address, true, true).colData);
            _bfd.bodyColsList.Add(new FIFashion(++position, _bfd.address, true, true).colData);
            _bfd.bodyColsList.Add(new FIPattern(++position, _bfd.address, true, true).colData);
            
            _bfd.bodyColsList.Add(new FIPartNo(++position, _bfd.address, true, true).colData);
            
            // The expiry column is added only when the login feature EnableExpiryDate is set. When
            // it is off, the column takes no position, so every later column shifts down by one.
            // For example, Qty is 22 with expiry on and 21 with it off.
            if (LoginUserFeatures.EnableExpiryDate)
            {
                _bfd.bodyColsList.Add(new CYRARELExpiryDate(++position, _bfd.address, true).colData);
            }

            // Of the three quantity columns, only Qty is visible and editable. InvQty and ExQty
            // are hidden and read-only, so they carry values the user cannot change.
            _bfd.bodyColsList.Add(GetQty(++position, _bfd.address));
            _bfd.bodyColsList.Add(GetInvQty(++position, _bfd.address));
            _bfd.bodyColsList.Add(GetExQty(++position, _bfd.address));
            // Pricing columns follow in a fixed sequence: landed cost, rate, gross, MRP, then
            // discount rate and amount, then additional discount rate and amount. Each column's
            // position follows from this order.
            _bfd.bodyColsList.Add(new FINLC(++position, _bfd.address, true).colData);
            _bfd.bodyColsList.Add(new FENLATRORate(++position, _bfd.address, true).colData);            
            _bfd.bodyColsList.Add(new FIGross(++position, _bfd.address).colData);
            _bfd.bodyColsList.Add(new RGFFIMRP(++position, _bfd.address, true).colData);
            _bfd.bodyColsList.Add(new FENLATRODiscRate(++position, _bfd.address, true).colData);
            _bfd.bodyColsList.Add(new FENLATRODisc(++position, _bfd.address, true).colData);
            _bfd.bodyColsList.Add(new FENLATROAddlDiscRate(++position, _bfd.address, true).colData);
            _bfd.bodyColsList.Add(new FENLATROAddlDisc(++position, _bfd.address, true).colData);
            _bfd.bodyColsList.Add(new FIGMD(++position, _bfd.address).colData);
            _bfd.bodyColsList.Add(new RGFFIAV(++position, _bfd.address).colData);
            // Each tax is added as a rate column followed by its amount column, in the order CGST,
            // SGST, IGST, before the net column.
            _bfd.bodyColsList.Add(new RGFFICGSTRate(++position, _bfd.address).colData);
            _bfd.bodyColsList.Add(new FICGST(++position, _bfd.address).colData);
            _bfd.bodyColsList.Add(new RGFFISGSTRate(++position, _bfd.address).colData);
            _bfd.bodyColsList.Add(new FISGST(++position, _bfd.address).colData);
            _bfd.bodyColsList.Add(new RGFFIIGSTRate(++position, _bfd.address).colData);
            _bfd.bodyColsList.Add(new FIIGST(++position, _bfd.address).colData);
            _bfd.bodyColsList.Add(new FINet(++position, _bfd.address).colData);
            _bfd.bodyColsList.Add(new FENLATROBarcodes(++position, _bfd.address).colData);
            _bfd.bodyColsList.Add(new FENLATRONarration(++position, _bfd.address).colData);

            _bfd.bodyColsList.Add(new FENLATROSalesManId(++position, _bfd.address, true).colData);

            // The storage bin column is the only one here that is given its data type explicitly,
            // as the AutoComplete name string.
            _bfd.bodyColsList.Add(new RGFBStorageBin(++position, _bfd.address, FDataTypes.AutoComplete.ToString(), true).colData);

            /*Dup changes*/
            _bfd.bodyColsList.Add(DupLinkedVoucherNo(++position, _bfd.address));
            // The two linked columns (LinkedTransId captioned "Linked VNo", and LinkedRNo) take
            // the last two positions. Both are hidden and read-only.
            _bfd.bodyColsList.Add(DupLinkedRNo(++position, _bfd.address));

            // Nothing is returned; the grid reaches the caller only through configData.BfdList.
            // Calling this twice on the same configData appends a second BFD, which is why
            // AssignDynamicBody clears BfdList first.
            configData.BfdList.Add(_bfd);
        }

        /// <summary>
        /// The column name comes from CYRARELExEnums.ExQty, but the caption is "Bal Qty". It is
        /// marked required while also being hidden and read-only, so the user never edits it.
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
                Caption = "Bal Qty",
                IsHidden = true,
                IsReadOnly = true
            };
        }
        
        /// <summary>
        /// Hidden, read-only decimal that is not marked required, unlike Qty and ExQty.
        /// </summary>
        private TransColumnPropertiesData GetInvQty(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = FCols.InvQty.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                Position = position,
                Address = address,
                IsHidden = true,
                Caption = "InvQty",
                IsReadOnly = true
            };
        }
        /// <summary>
        /// Unlike the other two quantity columns, Qty is required and is neither hidden nor
        /// read-only.
        /// </summary>
        private TransColumnPropertiesData GetQty(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = FCols.Qty.ToString(),
                DataType = FDataTypes.Decimal.ToString(),
                Position = position,
                Address = address,
                IsRequired = true,
                Caption = "Qty"
            };
        }
        /// <summary>
        /// Checkbox column with DoNotEnableHeaderCheckBox set. It has no read-only flag, so each
        /// row's box can be changed.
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
                DoNotEnableHeaderCheckBox = true
            };
        }
        /// <summary>
        /// The column name is LinkedTransId while the caption reads "Linked VNo". It uses the
        /// CBString data type.
        /// </summary>
        private TransColumnPropertiesData DupLinkedVoucherNo(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = CYRARELColNames.LinkedTransId.ToString(),
                Caption = "Linked VNo",
                DataType = FDataTypes.CBString.ToString(),
                Position = position,
                IsReadOnly = true,
                Address = address,
                IsHidden = true
            };
        }
        /// <summary>
        /// Holds LinkedRNo as an Int column, unlike its text-typed companion LinkedTransId.
        /// </summary>
        private TransColumnPropertiesData DupLinkedRNo(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = CYRARELColNames.LinkedRNo.ToString(),
                Caption = "Linked RNo",
                DataType = FDataTypes.Int.ToString(),
                Position = position,
                IsReadOnly = true,
                Address = address,
                IsHidden = true
            };
        }
        /// <summary>
        /// Voucher number is shown as a read-only TextBox.
        /// </summary>
        private TransColumnPropertiesData GetVoucherNo(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = FCols.VoucherNo.ToString(),
                DataType = FDataTypes.TextBox.ToString(),
                Position = position,
                Address = address,
                Caption = "Voucher No",
                IsReadOnly = true
            };
        }
        /// <summary>
        /// The voucher date also uses the TextBox data type, not a date type, and is read-only.
        /// </summary>
        private TransColumnPropertiesData GetVoucherDate(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = FCols.VoucherDate.ToString(),
                DataType = FDataTypes.TextBox.ToString(),
                Position = position,
                Address = address,
                Caption = "Voucher Date",
                IsReadOnly = true
            };
        }
        /// <summary>
        /// TransId is hidden and read-only. It uses the UnHoldEnum name, while the voucher columns
        /// use FCols names.
        /// </summary>
        private TransColumnPropertiesData GetTransId(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = UnHoldEnum.TransId.ToString(),
                DataType = FDataTypes.TextBox.ToString(),
                Position = position,
                Address = address,
                Caption = "TransId",
                IsReadOnly = true,
                IsHidden = true
            };
        }
        /// <summary>
        /// Builds a read-only Amount column named from UnHoldEnum.BillValue.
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
        /// Customer id uses the FIRCustTypes data type and is hidden and read-only.
        /// </summary>
        private TransColumnPropertiesData GetCustId(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = FCols.CustId.ToString(),
                DataType = FDataTypes.FIRCustTypes.ToString(),
                Position = position,
                Address = address,
                Caption = "Customer Id",
                IsReadOnly = true,
                IsHidden = true
            };
        }
        /// <summary>
        /// AccId is captioned "Party" with the AutoComplete type, and is hidden and read-only.
        /// </summary>
        private TransColumnPropertiesData GetAccId(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = FCols.AccId.ToString(),
                DataType = FDataTypes.AutoComplete.ToString(),
                Position = position,
                Address = address,
                Caption = "Party",
                IsReadOnly = true,
                IsHidden = true
            };
        }

        /// <summary>
        /// Customer name is visible but read-only.
        /// </summary>
        private TransColumnPropertiesData GetCustName(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = UnHoldEnum.CustName.ToString(),
                DataType = FDataTypes.TextBox.ToString(),
                Position = position,
                Address = address,
                Caption = "Customer Name",
                IsReadOnly = true
            };
        }
        /// <summary>
        /// IsRequired and IsReadOnly come from the arguments, while DisableEnterKey is set to true
        /// on every call.
        /// </summary>
        private TransColumnPropertiesData GetCustMobileNo(int position, string address, bool isRequred, bool isReadonly)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = UnHoldEnum.CustMobileNo.ToString(),
                DataType = FDataTypes.TextBox.ToString(),
                Position = position,
                Address = address,
                Caption = "Mobile No",
                IsRequired = isRequred,
                IsReadOnly = isReadonly,
                DisableEnterKey = true
            };
        }
        #endregion        
    }
}
