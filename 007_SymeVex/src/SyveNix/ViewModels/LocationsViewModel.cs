/*
 * Holds the location master record being edited and turns it into an XML document rooted at "Mst"
 * for saving. A branch link is added to that document only when a branch has been chosen. The
 * constructor creates the record, an empty group list and a masters helper, then loads the branch
 * list through that helper. LocationsMstXElementData reads whatever the record holds at call time,
 * so the record must be filled first. ClearingValues resets the text fields for the next entry.
 */
namespace SyveNix.ViewModels {

    public class LocationsViewModel {

        public RalsaZa.DataModels.LocalLocationsMstData _locationsMstData;

        private Helpers.MastersHelper lh;

        public System.Collections.Generic.List<CalveRel.Constants.MstType> GroupList { get; set; }

        /// <summary>
        /// The empty list from this initializer is replaced in the constructor by the helper's
        /// result.
        /// </summary>
        public System.Collections.Generic.List<RalsaZa.DataModels.PartyMstData> BranchList = new System.Collections.Generic.List<RalsaZa.DataModels.PartyMstData>();

        //constructor of class ViewModel : all the default values will be there in constructor
        public LocationsViewModel() {

            _locationsMstData = new RalsaZa.DataModels.LocalLocationsMstData();
            GroupList = new System.Collections.Generic.List<CalveRel.Constants.MstType>();
            lh = new Helpers.MastersHelper();

            // Branch choices come from the masters helper, filtered by the BranchesTo type id.
            BranchList = lh.GetTop50PartyMstDataList(CalroVio.Enums.MstTypeId.BranchesTo);
        }

        public System.Xml.Linq.XElement LocationsMstXElementData() {

            System.Xml.Linq.XElement xelemRoot = new System.Xml.Linq.XElement("Mst");

            // The header is built by the helper, and the branch element is nested inside the
            // header rather than placed beside it under the root.
            System.Xml.Linq.XElement headerElement = lh.GetMasterDataXElement(_locationsMstData.BaseData);

            // An id above zero means a branch is selected; zero or negative ids emit no Branch
            // element. Example: branch id 7 yields Mst > header > Branch > BranchData with
            // BranchId="7".
            if(_locationsMstData.BranchData.BaseData.Id > 0) {
                System.Xml.Linq.XElement branchXelem = GetBrachesData();
                headerElement.Add(branchXelem);
            }

            xelemRoot.Add(headerElement);
            return xelemRoot;
        }

        /// <summary>
        /// Name, Code and Description must be non-null here, because Trim is called on each of
        /// them.
        /// </summary>
        private System.Xml.Linq.XElement MasterXElementData() {

            System.Xml.Linq.XElement xelem = new System.Xml.Linq.XElement("MstData",
                new System.Xml.Linq.XAttribute("MstId", _locationsMstData.BaseData.Id),
                new System.Xml.Linq.XAttribute("Name", _locationsMstData.BaseData.Name.Trim()),
                new System.Xml.Linq.XAttribute("TypeId", _locationsMstData.BaseData.TypeId),
                new System.Xml.Linq.XAttribute("ParentId", _locationsMstData.BaseData.ParentId),
                new System.Xml.Linq.XAttribute("Code", _locationsMstData.BaseData.Code.Trim()),
                new System.Xml.Linq.XAttribute("Description", _locationsMstData.BaseData.Description.Trim()),
                new System.Xml.Linq.XAttribute("Inactive", _locationsMstData.BaseData.Inactive),
                new System.Xml.Linq.XAttribute("GroupId", _locationsMstData.BaseData.GroupId));

            return xelem;
        }

        /// <summary>
        /// MenuItemId and TransId both carry the record's TypeId, and MstId ties the branch row to
        /// this location.
        /// </summary>
        private System.Xml.Linq.XElement GetBrachesData() {

            System.Xml.Linq.XElement xelem = new System.Xml.Linq.XElement("Branch",
                    new System.Xml.Linq.XElement("BranchData",
                    new System.Xml.Linq.XAttribute("MenuItemId", _locationsMstData.BaseData.TypeId),
                    new System.Xml.Linq.XAttribute("TransId", _locationsMstData.BaseData.TypeId),
                    new System.Xml.Linq.XAttribute("MstId", _locationsMstData.BaseData.Id),
                    new System.Xml.Linq.XAttribute("BranchId", _locationsMstData.BranchData.BaseData.Id)));
            return xelem;
        }
        /// <summary>
        /// Only name, code and description are reset; ids, type, group and the branch selection are
        /// kept. Setting them to string.Empty rather than null keeps later Trim calls working.
        /// </summary>
        public void ClearingValues() {

            _locationsMstData.BaseData.Name = string.Empty;
            _locationsMstData.BaseData.Code = string.Empty;
            _locationsMstData.BaseData.Description = string.Empty;
        }
    }
}
