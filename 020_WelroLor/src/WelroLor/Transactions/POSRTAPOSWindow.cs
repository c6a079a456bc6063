/*
 * Builds a window whose content is a "Vouchers" grid laid out by POSRTAPOSWindowDesign. The window
 * creates an empty configuration and passes it to the design class, which adds a body tab at
 * address B1 and returns the same object. Design() then turns that configuration into the window's
 * Content. The design class receives the window itself so it can take the window's FMData. The
 * grid has a "Get" button column followed by read-only voucher and customer columns.
 */
using CalroVio.Enums;
using FI_MessageLib.Default;
using CalveRel.Constants;
using FI_SessionLib;
using FI_SessionLib.Constants;
using FI_TransDesigner.CustomControls;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System.Windows;
using System.Windows.Controls;

namespace WelroLor.Transactions
{
    public class POSRTAPOSWindow : FusilBaseTrans, IFSubWindowConfig
    {
        FusilTransDesigner _dh; 
        public CustomWindow win;

        /// <summary>
        /// Order matters here. _dh and _configData must exist before Design() runs, because
        /// Design() builds the grid from both.
        /// </summary>
        public POSRTAPOSWindow() : base()
        {
            _configData = new FTransFeaturesData();
            _dh = new FusilTransDesigner(this);
            _configData = new POSRTAPOSWindowDesign(this).GetSystemDefinedColumns(_configData);
            Design();
        }

        /// <summary>
        /// Replaces the whole window content with the generated grid, so anything set on Content
        /// earlier is lost.
        /// </summary>
        void Design()
        {
            this.Content = _dh.GetHeaderDesignProcess(_configData);
        }

        public void GetConfigData(object sender)
        {
            
        }
    }

    public class POSRTAPOSWindowDesign:object
    {
        IFContextMenu _icontextMenu;

        FusilMenuItemData _fmData;
        /// <summary>
        /// obj is checked against two types on its own terms. A FusilBaseTrans supplies its FMData,
        /// and any other object gets a new FusilMenuItemData. If obj does not implement
        /// IFContextMenu, _icontextMenu is null.
        /// </summary>
        public POSRTAPOSWindowDesign(object obj)
        {

            FusilBaseTrans baseTrans = obj as FusilBaseTrans;
            _icontextMenu = obj as IFContextMenu;
            if (baseTrans != null)
            {
                _fmData = baseTrans.FMData;
            }
            else
            {
                _fmData = new FusilMenuItemData();
            }
        }

        /// <summary>
        /// Adds one body tab to the given configuration and returns that same instance. The tab
        /// requires a footer and hides the filter row.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {

            BFD _bfd = new BFD(1);
            _bfd.TabName = "Vouchers";
            _bfd.RequiredFooter = 1;
            _bfd.address = FTabs.B1.ToString();
            _bfd.SetDonotShowFilterRow(1);
            // m is pre-incremented, so body positions run from 1 to 7, unlike header designs that
            // start at 0. The Get button is 1, VNo is 2, the date is 3, the hidden TransId is 4,
            // the bill value is 5, the name is 6 and the mobile number is 7.
            int m = 0;
            #region QuickView Columns

            _bfd.bodyColsList.Add(GetExchangeBtn(++m, _bfd.address));
            _bfd.bodyColsList.Add(GetVoucherNo(++m, _bfd.address));
            _bfd.bodyColsList.Add(GetVoucherDate(++m,_bfd.address));
            _bfd.bodyColsList.Add(GetTransId(++m, _bfd.address));
            _bfd.bodyColsList.Add(GetBillValue(++m, _bfd.address));
            _bfd.bodyColsList.Add(GetCustName(++m, _bfd.address));
            // The two flags set the mobile column to not required and read-only. This makes it
            // match the other read-only columns.
            _bfd.bodyColsList.Add(GetCustMobileNo(++m, _bfd.address, false, true));
            

            #endregion
            configData.BfdList.Add(_bfd);       
            return configData;

        }
        /// <summary>
        /// The button column takes its name from CYRARELGetEnums.GetRetData, and its caption is
        /// "Get". It is the only column in this tab marked required.
        /// </summary>
        private TransColumnPropertiesData GetExchangeBtn(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = CYRARELGetEnums.GetRetData.ToString(),
                DataType = FDataTypes.Button.ToString(),
                Position = position,
                Address = address,
                IsRequired = true,
                Caption = "Get"
            };
        }
        private TransColumnPropertiesData GetVoucherNo(int position,string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = FCols.VNo.ToString(),
                DataType = FDataTypes.IntegerData.ToString(),
                Position = position,
                Address = address,
                Caption = "Voucher No",
                IsReadOnly=true,
            };
        }
        private TransColumnPropertiesData GetVoucherDate(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = UnHoldEnum.VoucherDate.ToString(),
                DataType = FDataTypes.IntegerData.ToString(),
                Position = position,
                Address = address,
                Caption = "Voucher Date",
                IsReadOnly = true,
            };
        }
        /// <summary>
        /// TransId is hidden, but it still has a position, so it stays in the column list.
        /// </summary>
        private TransColumnPropertiesData GetTransId(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = UnHoldEnum.TransId.ToString(),
                DataType = FDataTypes.IntegerData.ToString(),
                Position = position,
                Address = address,
                Caption = "TransId",
                IsReadOnly = true,
                IsHidden = true,
            };
        }
        private TransColumnPropertiesData GetBillValue(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = UnHoldEnum.BillValue.ToString(),
                DataType = FDataTypes.AmountData.ToString(),
                Position = position,
                Address = address,
                Caption = "Bill Value",
                IsReadOnly = true,
            };
        }
        private TransColumnPropertiesData GetCustName(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = UnHoldEnum.CustomerName.ToString(),
                DataType = FDataTypes.IntegerData.ToString(),
                Position = position,
                Address = address,
                Caption = "Customer Name",
                IsReadOnly = true,
            };
        }
        /// <summary>
        /// The caller chooses whether the column is required or read-only. Enter-key handling is
        /// always turned off for this column.
        /// </summary>
        private TransColumnPropertiesData GetCustMobileNo(int position, string address,bool isRequred,bool isReadonly)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = UnHoldEnum.MobileNo.ToString(),
                DataType = FDataTypes.IntegerData.ToString(),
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
