/*
 * Describes the column layout of a grid for selecting duplicate-barcode entries.
 * GetERPDuplicateBarcodeCols returns an empty feature set. GetDuplicateBarcodesBFD then appends
 * one body tab, addressed B1, to a configuration supplied by the caller. That tab lists
 * thirty-four columns in display order: a selection checkbox, voucher and customer details,
 * product attributes, two quantities, pricing, discount and GST figures, barcodes and narration.
 * Most columns come from shared field classes; the private builders below create the rest, each
 * returning a TransColumnPropertiesData with a fixed column name, data type, caption and
 * visibility flags.
 */
using FI_TransDesigner.TransData;
using FI_TransDesigner.Helpers;
using CalroVio.Enums;
using CalveRel.Constants;
using System.Windows.Controls;
using GarbeVik.Reports;
using TellaDex.Helpers;
using FI_MessageLib.Default;
using FI_DataLib;
using System.Data;
using System;
using System.Linq;

namespace BelveRel.ERPTransactions
{
    public struct ERPDuplicateBarcodeDesign
    {
        /// <summary>
        /// Returns a feature set with no columns. A caller passes this result to
        /// GetDuplicateBarcodesBFD to get the body tab.
        /// </summary>
        public FTransFeaturesData GetERPDuplicateBarcodeCols()
        {
            return new FTransFeaturesData(0);
        }

        /// <summary>
        /// Adds the B1 tab to configData's BfdList instead of returning it, so calling it twice on
        /// the same data adds a second tab.
        /// </summary>
        internal void GetDuplicateBarcodesBFD(FTransFeaturesData configData)
        {
            BFD _bfd = new BFD(1);

            _bfd.TabName = "Exchange";
            _bfd.RequiredFooter = 1;//Header Footer required

            _bfd.address = FTabs.B1.ToString();

            // Positions run from 1 to 34 in the order of the Add calls below, so reordering the
            // calls reorders the grid.
            int position = 0;
            _bfd.bodyColsList.Add(GetSelect(++position, _bfd.address));
            _bfd.bodyColsList.Add(GetVoucherNo(++position, _bfd.address));
            _bfd.bodyColsList.Add(GetVoucherDate(++position, _bfd.address));
            _bfd.bodyColsList.Add(GetTransId(++position, _bfd.address));
            _bfd.bodyColsList.Add(GetCustId(++position, _bfd.address));
            _bfd.bodyColsList.Add(GetCustName(++position, _bfd.address));
            _bfd.bodyColsList.Add(GetCustMobileNo(++position, _bfd.address, false, true));
            // Product comes first; the attribute columns after it pass true, true to their shared
            // field classes.
            _bfd.bodyColsList.Add((new FIProduct(++position, _bfd.address)).colData);
            _bfd.bodyColsList.Add(new FIBrand(++position, _bfd.address, true, true)
              .colData);
            _bfd.bodyColsList.Add(new FICategory(++position, _bfd.address, true, true)
              .colData);
            _bfd.bodyColsList.Add(new FISubCategory(++position, _bfd.address, true, true)
              .colData);
            _bfd.bodyColsList.Add(new FIType(++position, _bfd.address, true, true)
              .colData);
            _bfd.bodyColsList.Add((new FIColour(++position, _bfd.address, true, true)).colData);
            _bfd.bodyColsList.Add(new FISize(++position, _bfd.address, true, true)
                .colData);
            _bfd.bodyColsList.Add((new FIPartNo(++position, _bfd.address, true, true)).colData);
            // The hidden, read-only Qty1 column sits directly before the required Qty column.
            _bfd.bodyColsList.Add(GetInvQty(++position, _bfd.address));
            _bfd.bodyColsList.Add(GetExQty(++position, _bfd.address));
            _bfd.bodyColsList.Add((new FINLC(++position, _bfd.address, true)).colData);
            _bfd.bodyColsList.Add((new FIRate(++position, _bfd.address, true)).colData);
            _bfd.bodyColsList.Add((new FIGross(++position, _bfd.address)).colData);
            _bfd.bodyColsList.Add((new FIMRP(++position, _bfd.address, true)).colData);
            _bfd.bodyColsList.Add((new FIDiscRate(++position, _bfd.address, true)).colData);
            _bfd.bodyColsList.Add((new FIDisc(++position, _bfd.address, true)).colData);
            _bfd.bodyColsList.Add((new FIGMD(++position, _bfd.address)).colData);
            _bfd.bodyColsList.Add((new FIAV(++position, _bfd.address)).colData);
            _bfd.bodyColsList.Add((new FICGSTRate(++position, _bfd.address)).colData);
            _bfd.bodyColsList.Add((new FICGST(++position, _bfd.address)).colData);
            _bfd.bodyColsList.Add((new FISGSTRate(++position, _bfd.address)).colData);
            _bfd.bodyColsList.Add((new FISGST(++position, _bfd.address)).colData);
            _bfd.bodyColsList.Add((new FIIGSTRate(++position, _bfd.address)).colData);
            _bfd.bodyColsList.Add((new FIIGST(++position, _bfd.address)).colData);
            _bfd.bodyColsList.Add((new FINet(++position, _bfd.address)).colData);
            _bfd.bodyColsList.Add((new FIBarcodes(++position, _bfd.address)).colData);
            _bfd.bodyColsList.Add((new FINarration(++position, _bfd.address)).colData);

            configData.BfdList.Add(_bfd);
        }

        /// <summary>
        /// Builds a Number column named from FCols.Qty. Among the builders used in this tab, it is
        /// the only one that marks its column as required.
        /// </summary>
        TransColumnPropertiesData GetExQty(int position, string address)
        {
            TransColumnPropertiesData columnData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.Qty.ToString(),
                DataType = FDataTypes.Number.ToString(),
                Position = position,
                Address = address,
                IsRequired = true,
                Caption = "Qty"
            };

            return columnData;
        }
        /// <summary>
        /// Builds a Number column named Qty1 and captioned InvQty. IsHidden and IsReadOnly keep the
        /// field in the row without showing it or letting it be edited.
        /// </summary>
        TransColumnPropertiesData GetInvQty(int position, string address)
        {
            TransColumnPropertiesData columnData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.Qty1.ToString(),
                DataType = FDataTypes.Number.ToString(),
                Position = position,
                Address = address,
                IsHidden = true,
                Caption = "InvQty",
                IsReadOnly = true
            };

            return columnData;
        }
        #region Generic

        /// <summary>
        /// Builds the Check column used to mark rows. Its name comes from
        /// nameof(UnHoldEnum.Select), so the column name is the literal text Select.
        /// </summary>
        TransColumnPropertiesData GetSelect(int position, string address)
        {
            TransColumnPropertiesData column = new TransColumnPropertiesData()
            {
                ColumnName = nameof(UnHoldEnum.Select),
                DataType = FDataTypes.Check.ToString(),
                Position = position,
                Address = address,
                Caption = "Select",
                DoNotEnableHeaderCheckBox = true  //Disabled HeaderCheckBox
            };

            return column;
        }

        /// <summary>
        /// Read-only String column named from FCols.VchNo.
        /// </summary>
        TransColumnPropertiesData GetVoucherNo(int position, string address)
        {
            TransColumnPropertiesData columnData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.VchNo.ToString(),
                DataType = FDataTypes.String.ToString(),
                Position = position,
                Address = address,
                Caption = "Voucher No",
                IsReadOnly = true
            };

            return columnData;
        }
        /// <summary>
        /// Read-only column named from FCols.Dt. It is typed as String rather than as a date type.
        /// </summary>
        TransColumnPropertiesData GetVoucherDate(int position, string address)
        {
            TransColumnPropertiesData columnData = new TransColumnPropertiesData()
            {
                ColumnName = FCols.Dt.ToString(),
                DataType = FDataTypes.String.ToString(),
                Position = position,
                Address = address,
                Caption = "Voucher Date",
                IsReadOnly = true
            };

            return columnData;
        }

        /// <summary>
        /// Hidden and read-only, so the TransId value is present in the row data but is neither
        /// visible nor editable.
        /// </summary>
        TransColumnPropertiesData GetTransId(int position, string address)
        {
            TransColumnPropertiesData columnData = new TransColumnPropertiesData()
            {
                ColumnName = nameof(UnHoldEnum.TransId),
                DataType = FDataTypes.String.ToString(),
                Position = position,
                Address = address,
                Caption = "TransId",
                IsReadOnly = true,
                IsHidden = true
            };

            return columnData;
        }
        TransColumnPropertiesData GetBillValue(int position, string address)
        {
            TransColumnPropertiesData columnData = new TransColumnPropertiesData()
            {
                ColumnName = nameof(UnHoldEnum.BillValue),
                DataType = FDataTypes.Decimal.ToString(),
                Position = position,
                Address = address,
                Caption = "Bill Value",
                IsReadOnly = true
            };

            return columnData;
        }
        /// <summary>
        /// Takes both its name (nameof(FCols.AcId)) and its data type (FDataTypes.AcId) from AcId.
        /// Like TransId, it is hidden and read-only.
        /// </summary>
        TransColumnPropertiesData GetCustId(int position, string address)
        {
            TransColumnPropertiesData columnData = new TransColumnPropertiesData()
            {
                ColumnName = nameof(FCols.AcId),
                DataType = FDataTypes.AcId.ToString(),
                Position = position,
                Address = address,
                Caption = "Customer Id",
                IsReadOnly = true,
                IsHidden = true
            };

            return columnData;
        }

        /// <summary>
        /// Read-only String column; its name comes from nameof(UnHoldEnum.CustName).
        /// </summary>
        TransColumnPropertiesData GetCustName(int position, string address)
        {
            TransColumnPropertiesData columnData = new TransColumnPropertiesData()
            {
                ColumnName = nameof(UnHoldEnum.CustName),
                DataType = FDataTypes.String.ToString(),
                Position = position,
                Address = address,
                Caption = "Customer Name",
                IsReadOnly = true
            };

            return columnData;
        }
        /// <summary>
        /// Required and read-only states are set by the caller; this tab passes not-required and
        /// read-only. DisableEnterKey is set on every call.
        /// </summary>
        TransColumnPropertiesData GetCustMobileNo(int position, string address, bool isRequred, bool isReadonly)
        {
            TransColumnPropertiesData columnData = new TransColumnPropertiesData()
            {
                ColumnName = nameof(UnHoldEnum.CustMobileNo),
                DataType = FDataTypes.String.ToString(),
                Position = position,
                Address = address,
                Caption = "Mobile No",
                IsRequired = isRequred,
                IsReadOnly = isReadonly,
                DisableEnterKey = true
            };
            return columnData;
        }
        #endregion
    }


}
