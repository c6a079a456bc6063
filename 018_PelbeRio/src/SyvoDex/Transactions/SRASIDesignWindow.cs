/*
 * Defines the body grid for a voucher-picking sub-window. GetSystemDefinedColumns appends a body
 * tab named Vouchers, holding a Get button and read-only voucher columns, to the config it
 * receives and returns that same object. Each column helper takes a position and the tab address
 * and returns a new column description. Positions are pre-incremented from 0, so Get is 1 and
 * Party is 8.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using static FI_Acc_TouchLib.Transactions.AccGetEnums;
using CalroVio.Enums;

namespace SyvoDex.Transactions
{
    /// <summary>
    /// Layout builder used by SRASIWindowUC, which passes itself as the owner.
    /// </summary>
    public class SRASIDesignWindow
    {
        /// <summary>
        /// Starts as an empty instance so it is never null when the owner is not a
        /// LandevelBaseTrans.
        /// </summary>
        LandevelMenuItemData _fmData = new LandevelMenuItemData();
        IFContextMenu _icontextMenu;

        /// <summary>
        /// The owner may be any object; each cast yields null when the owner lacks that type, and
        /// only a LandevelBaseTrans owner replaces the menu data.
        /// </summary>
        public SRASIDesignWindow(object obj)
        {
            var menuMaster = obj as LandevelBaseTrans;
            _icontextMenu = obj as IFContextMenu;
            if (menuMaster != null)
            {
                _fmData = menuMaster.FMData;
            }
        }

        /// <summary>
        /// Mutates and returns the config passed in, so calling it twice on one config adds two
        /// Vouchers tabs. The footer is requested with RequiredFooter = 1.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            var bfd = new BFD(1);
            bfd.TabName = "Vouchers";
            bfd.RequiredFooter=1;
            bfd.address = FTabs.Body.ToString();
            int bodyPosition = 0;
            // ++bodyPosition makes the first column 1, and reordering these lines reorders the
            // grid.
            bfd.bodyColsList.Add(GetExchangeBtn(++bodyPosition, bfd.address));
            bfd.bodyColsList.Add(GetVoucherNo(++bodyPosition, bfd.address));
            bfd.bodyColsList.Add(GetVoucherDate(++bodyPosition, bfd.address));
            bfd.bodyColsList.Add(GetTransId(++bodyPosition, bfd.address));
            bfd.bodyColsList.Add(GetBillValue(++bodyPosition, bfd.address));
            bfd.bodyColsList.Add(GetCustName(++bodyPosition, bfd.address));
            // Mobile number is passed as not required and read-only.
            bfd.bodyColsList.Add(GetCustMobileNo(++bodyPosition, bfd.address,false,true));
            bfd.bodyColsList.Add(GetParty(++bodyPosition, bfd.address));
            configData.BfdList.Add(bfd);
            return configData;
        }

        /// <summary>
        /// The Get button is the one column marked required. Its name comes from the
        /// AccGetEnums.GetRetData value.
        /// </summary>
        TransColumnPropertiesData GetExchangeBtn(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = AccGetEnums.GetRetData.ToString(),
                DataType = FDataTypes.Button.ToString(),
                Position = position,
                Address = address,
                IsRequired = true,
                Caption = "Get",
            };
        }

        TransColumnPropertiesData GetVoucherNo(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = FCols.HBilNo.ToString(),
                DataType = FDataTypes.TextBox.ToString(),
                Position = position,
                Address = address,
                Caption = "Voucher No",
                IsReadOnly=true,
            };
        }

        /// <summary>
        /// Party uses a literal column name, unlike the enum-based names of the other columns.
        /// </summary>
        TransColumnPropertiesData GetParty(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = "Party",
                DataType = FDataTypes.TextBox.ToString(),
                Position = position,
                Address = address,
                Caption = "Party",
                IsReadOnly=true,
            };
        }

        TransColumnPropertiesData GetVoucherDate(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = FCols.HDate.ToString(),
                DataType = FDataTypes.TextBox.ToString(),
                Position = position,
                Address = address,
                Caption = "Voucher Date",
                IsReadOnly=true,
            };
        }

        /// <summary>
        /// Hidden and read-only, it keeps each voucher's TransId in the row without showing it.
        /// </summary>
        TransColumnPropertiesData GetTransId(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = FCols.TransId.ToString(),
                DataType = FDataTypes.TextBox.ToString(),
                Position = position,
                Address = address,
                Caption = "TransId",
                IsReadOnly = true,
                IsHidden=true,
            };
        }

        /// <summary>
        /// Uses the Amount data type, unlike the text columns around it.
        /// </summary>
        TransColumnPropertiesData GetBillValue(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = FCols.HBillValue.ToString(),
                DataType = FDataTypes.Amount.ToString(),
                Position = position,
                Address = address,
                Caption = "Bill Value",
                IsReadOnly=true
            };
        }

        TransColumnPropertiesData GetCustName(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = FCols.HCustomer.ToString(),
                DataType = FDataTypes.TextBox.ToString(),
                Position = position,
                Address = address,
                Caption = "Customer Name",
                IsReadOnly = true
            };
        }

        /// <summary>
        /// Required and read-only are left to the caller, and the Enter key is always disabled for
        /// this column.
        /// </summary>
        TransColumnPropertiesData GetCustMobileNo(int position, string address,bool isRequred,bool isReadonly)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = FCols.CustomerMobileNo.ToString(),
                DataType = FDataTypes.TextBox.ToString(),
                Position = position,
                Address = address,
                Caption = "Mobile No",
                IsRequired=isRequred,
                IsReadOnly=isReadonly,
                DisableEnterKey = true,
            };
        }
    }
}
