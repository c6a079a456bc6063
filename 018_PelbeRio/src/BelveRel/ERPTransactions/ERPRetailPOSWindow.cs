/*
 * Window based on LandevelBaseTrans that shows a list of vouchers. The constructor builds an empty
 * FTransFeaturesData and creates the designer for this window. ERPPOSRTAPOSWindowDesign then adds
 * a body tab of seven voucher columns, and Design sets the window's Content to what
 * GetHeaderDesignProcess builds from that config. The design class receives the window itself so
 * it can read its FMData. Its column helpers match the exchange design's voucher columns except
 * for the first.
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
using System.Windows.Controls;

namespace BelveRel.ERPTransactions
{
    public class ERPPOSRTAPOSWindow : LandevelBaseTrans, IFSubWindowConfig
    {
        LandevelTransDesigner _dh;
        public CustomWindow win;

        public ERPPOSRTAPOSWindow()
        {
            // GetSystemDefinedColumns adds to the object it is given and returns that same object,
            // so the assignment below keeps this instance.
            _configData = new FTransFeaturesData(0);
            _dh = new LandevelTransDesigner(this);
            // Passing this lets the design class take FMData from the window, because the window
            // is a LandevelBaseTrans.
            _configData = new ERPPOSRTAPOSWindowDesign(this).GetSystemDefinedColumns(_configData);
            Design();
        }

        void Design()
        {
            // Runs once the config is complete, and the built result replaces the window's
            // Content.
            this.Content =_dh.GetHeaderDesignProcess(_configData);
        }

        public void GetConfigData(object sender)
        {
        }  

    }

    /// <summary>
    /// Defines the voucher list columns for the window; the caller's menu data is used only when
    /// the caller is a LandevelBaseTrans.
    /// </summary>
    public class ERPPOSRTAPOSWindowDesign
    {
        /// <summary>
        /// Set by an as-cast, so it is null when the passed object does not implement
        /// IFContextMenu.
        /// </summary>
        IFContextMenu _icontextMenu;
        LandevelMenuItemData _fmData;
        public ERPPOSRTAPOSWindowDesign(object obj)
        {
            var iBase = obj as LandevelBaseTrans;
            _icontextMenu = obj as IFContextMenu;
            if (iBase != null)
                _fmData = iBase.FMData;
            else
                _fmData = new LandevelMenuItemData();
        }

        /// <summary>
        /// Adds the Vouchers tab at the Body address, with RequiredFooter 1, and returns the config
        /// it was given. Positions run 1 to 7: Get 1, voucher number 2, date 3, hidden transaction
        /// id 4, bill value 5, customer name 6, mobile 7. Unlike the exchange design, this tab sets
        /// no RowDefinitions value.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            var sptree = new BFD(1);
            sptree.TabName = "Vouchers"; sptree.RequiredFooter = 1;sptree.address = FTabs.Body.ToString(); 
            int i = 0;
            sptree.bodyColsList.Add(GetExchangeBtn(++i, sptree.address));
            sptree.bodyColsList.Add(GetVoucherNo(++i, sptree.address));
            sptree.bodyColsList.Add(GetVoucherDate(++i, sptree.address));
            sptree.bodyColsList.Add(GetTransId(++i, sptree.address));
            sptree.bodyColsList.Add(GetBillValue(++i, sptree.address));
            sptree.bodyColsList.Add(GetCustName(++i, sptree.address));
            sptree.bodyColsList.Add(GetCustMobileNo(++i, sptree.address, false, true));
            configData.BfdList.Add(sptree);
            return configData;
        }

        #region Body

        /// <summary>
        /// First column, named ERPGetEnums.GetRetData and captioned Get, but built as a required
        /// CheckBox rather than a button.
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
                Caption = "Get",
            };
        }

        #endregion Header

        private TransColumnPropertiesData GetVoucherNo(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = FCols.VoucherNo.ToString(),
                DataType = FDataTypes.Label.ToString(),
                Position = position,
                Address = address,
                Caption = "Voucher No",
                IsReadOnly = true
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
                IsReadOnly = true
            };
        }

        /// <summary>
        /// Hidden, read-only transaction id carried with each voucher row.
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
                IsHidden = true,
            };
        }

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

        private TransColumnPropertiesData GetCustName(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = UnHoldEnum.CustomerName.ToString(),
                DataType = FDataTypes.Label.ToString(),
                Position = position,
                Address = address,
                Caption = "Customer Name",
                IsReadOnly = true
            };
        }

        /// <summary>
        /// The flags map to IsRequired and IsReadOnly. The only call passes false and true, which
        /// gives an optional, read-only column.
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
