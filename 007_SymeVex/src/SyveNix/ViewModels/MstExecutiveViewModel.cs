/*
 * Holds an executive master record and turns it into an XML document rooted at "Mst". The document
 * has a header from the masters helper plus optional children for commission, voucher series text
 * and web login. Each optional child is added only when its data is present, so blank or cleared
 * fields give a header-only document. ClearingValues resets exactly the fields those checks test.
 */
namespace SyveNix.ViewModels {

    public class MstExecutiveViewModel {

        public RalsaZa.DataModels.LocalMstExecutiveData _mstExecutiveLocalData;

        private Helpers.MastersHelper lh;

        /// <summary>
        /// Starts empty; nothing in this class fills it.
        /// </summary>
        public System.Collections.Generic.List<CalveRel.Constants.MstType> GroupList { get; set; }

        //constructor of class ViewModel : all the default values will be there in constructor
        public MstExecutiveViewModel() {

            _mstExecutiveLocalData = new RalsaZa.DataModels.LocalMstExecutiveData();
            GroupList = new System.Collections.Generic.List<CalveRel.Constants.MstType>();

        }

        /// <summary>
        /// Children are appended to the header in a fixed order: commission, then voucher series
        /// text, then web login. They appear inside the header in that order.
        /// </summary>
        public System.Xml.Linq.XElement LocationsMstXElementData() {

            System.Xml.Linq.XElement xelemRoot = new System.Xml.Linq.XElement("Mst");

            System.Xml.Linq.XElement headerElement = lh.GetMasterDataXElement(_mstExecutiveLocalData.BaseData);

            // Only a positive commission is written; zero or negative values leave the element
            // out. Example: Commission 2.5 produces CommissionPercentage="2.5".
            if(_mstExecutiveLocalData.Commission>0) { 
            System.Xml.Linq.XElement commissionXelem = PrepareCommissionsDataXElement();
            headerElement.Add(commissionXelem);
            }

            // Whitespace-only text counts as absent, and VoucherSeriesText must be non-null
            // because Trim is called. PrepareVoucherSeriesTextDataXElement writes the text as
            // stored, not trimmed.
            if(string.IsNullOrEmpty(_mstExecutiveLocalData.VoucherSeriesText.Trim()) == false) {
                System.Xml.Linq.XElement voucherSeriesTextXelem = PrepareVoucherSeriesTextDataXElement();
                headerElement.Add(voucherSeriesTextXelem);
            }

            // Both login name and password must be non-blank after trimming. If either is blank,
            // the whole WebLoginInfo element is left out.
            if(string.IsNullOrEmpty(_mstExecutiveLocalData.WebLoginInfoData.LoginName.Trim())==false && string.IsNullOrEmpty(_mstExecutiveLocalData.WebLoginInfoData.LoginPassword.Trim())==false) {
                System.Xml.Linq.XElement webLoginInfoXelem = PrepareWebLoginInfoDataXElement();
                headerElement.Add(webLoginInfoXelem);
            }

            xelemRoot.Add(headerElement);

            return xelemRoot;
        }

        /// <summary>
        /// Uses the same wrapper-plus-data shape as the other children, with TypeId in both
        /// MenuItemId and TransId and the record id in MstId.
        /// </summary>
        private System.Xml.Linq.XElement PrepareVoucherSeriesTextDataXElement() {

            System.Xml.Linq.XElement xelem = new System.Xml.Linq.XElement("VoucherSeriesText",
                new System.Xml.Linq.XElement("VoucherSeriesTextData",
                new System.Xml.Linq.XAttribute("MenuItemId", _mstExecutiveLocalData.BaseData.TypeId),
                new System.Xml.Linq.XAttribute("TransId", _mstExecutiveLocalData.BaseData.TypeId),
                new System.Xml.Linq.XAttribute("MstId", _mstExecutiveLocalData.BaseData.Id),
                new System.Xml.Linq.XAttribute("VoucherSeriesText", _mstExecutiveLocalData.VoucherSeriesText)));

            return xelem;
        }

        /// <summary>
        /// Emits the base fields as flat attributes; Name, Code and Description must be non-null
        /// for Trim.
        /// </summary>
        private System.Xml.Linq.XElement MasterXElementData() {

            System.Xml.Linq.XElement xelem = new System.Xml.Linq.XElement("MstData",
                new System.Xml.Linq.XAttribute("MstId", _mstExecutiveLocalData.BaseData.Id),
                new System.Xml.Linq.XAttribute("Name", _mstExecutiveLocalData.BaseData.Name.Trim()),
                new System.Xml.Linq.XAttribute("TypeId", _mstExecutiveLocalData.BaseData.TypeId),
                new System.Xml.Linq.XAttribute("ParentId", _mstExecutiveLocalData.BaseData.ParentId),
                new System.Xml.Linq.XAttribute("Code", _mstExecutiveLocalData.BaseData.Code.Trim()),
                new System.Xml.Linq.XAttribute("Description", _mstExecutiveLocalData.BaseData.Description.Trim()),
                new System.Xml.Linq.XAttribute("Inactive", _mstExecutiveLocalData.BaseData.Inactive),
                new System.Xml.Linq.XAttribute("GroupId", _mstExecutiveLocalData.BaseData.GroupId));

            return xelem;
        }

        /// <summary>
        /// Public, so it can be called on its own. It writes Commission as it is, including zero,
        /// because the positive check is applied only by the caller above.
        /// </summary>
        public System.Xml.Linq.XElement PrepareCommissionsDataXElement() {
            System.Xml.Linq.XElement xelem = new System.Xml.Linq.XElement("MstCommissions",
                new System.Xml.Linq.XElement("MstCommissionsData",
                new System.Xml.Linq.XAttribute("MenuItemId", _mstExecutiveLocalData.BaseData.TypeId),
                new System.Xml.Linq.XAttribute("TransId", _mstExecutiveLocalData.BaseData.TypeId),
                new System.Xml.Linq.XAttribute("MstId", _mstExecutiveLocalData.BaseData.Id),
                new System.Xml.Linq.XAttribute("CommissionPercentage", _mstExecutiveLocalData.Commission)));

            return xelem;
        }

        /// <summary>
        /// Writes the login name and password trimmed, matching the trimmed values tested before
        /// this is called.
        /// </summary>
        public System.Xml.Linq.XElement PrepareWebLoginInfoDataXElement() {
            System.Xml.Linq.XElement xelem = new System.Xml.Linq.XElement("WebLoginInfo",
                new System.Xml.Linq.XElement("WebLoginInfoData",
                new System.Xml.Linq.XAttribute("MenuItemId", _mstExecutiveLocalData.BaseData.TypeId),
                new System.Xml.Linq.XAttribute("TransId", _mstExecutiveLocalData.BaseData.TypeId),
                new System.Xml.Linq.XAttribute("MstId", _mstExecutiveLocalData.BaseData.Id),
                new System.Xml.Linq.XAttribute("LoginName", _mstExecutiveLocalData.WebLoginInfoData.LoginName.Trim()),
                new System.Xml.Linq.XAttribute("LoginPassword", _mstExecutiveLocalData.WebLoginInfoData.LoginPassword.Trim())));

            return xelem;
        }
        /// <summary>
        /// Resets every field the serializer's checks depend on, so serializing right after
        /// clearing emits only the header. Empty strings rather than null keep the Trim calls
        /// working.
        /// </summary>
        public void ClearingValues() {

            _mstExecutiveLocalData.BaseData.Name = string.Empty;
            _mstExecutiveLocalData.BaseData.Code = string.Empty;
            _mstExecutiveLocalData.BaseData.Description = string.Empty;
            
            _mstExecutiveLocalData.VoucherSeriesText = string.Empty;
            _mstExecutiveLocalData.Commission = 0;

            _mstExecutiveLocalData.WebLoginInfoData.LoginName = string.Empty;
            _mstExecutiveLocalData.WebLoginInfoData.LoginPassword =string.Empty;
        }
    }
}
