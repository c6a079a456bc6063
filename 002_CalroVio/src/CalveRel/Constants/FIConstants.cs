/*
 * Gives each element and attribute name of the master XML one shared spelling as a string
 * constant. Code that builds the XML and code that queries it both use these, so writer and reader
 * agree on every name.
 */
namespace CalveRel.Constants
{
    /// <summary>
    /// Element and attribute names of the master XML (and the tab captions that match them): each
    /// constant is the name itself.
    /// </summary>
    public static class FIConstants
    {
        /// <summary>
        /// Each value is const, so it is copied into every assembly that uses it, and a changed
        /// value reaches those assemblies only when they are rebuilt. A change also alters the name
        /// written to new XML and looked up in XML already stored, and XML names compare
        /// case-sensitively.
        /// </summary>
        public const string Address1 = "Address1";
        public const string Address2 = "Address2";
        public const string AdhocCost = "AdhocCost";
        public const string AlternativeUnits = "AlternativeUnits";
        public const string Attributes = "Attributes";
        public const string Balance = "Balance";
        public const string BaseUnit = "BaseUnit";
        public const string Code = "Code";
        public const string Colors = "Colors";
        public const string Description = "Description";
        public const string DiscRate = "DiscRate";
        public const string GroupData = "GroupData";
        public const string GroupId = "GroupId";
        public const string GroupName = "GroupName";
        public const string Inactive = "Inactive";
        public const string Ingradients = "Ingradients";
        public const string IsSerialNoProduct = "IsSerialNoProduct";
        public const string MasterData = "MasterData";
        /// <summary>
        /// Mst, MstData and MstId are three distinct names. An XML lookup matches only the exact
        /// name, never a prefix.
        /// </summary>
        public const string Mst = "Mst";
        public const string MstData = "MstData";
        public const string MstId = "MstId";
        public const string Name = "Name";
        public const string ParentId = "ParentId";
        public const string Photo = "Photo";
        public const string Pin = "Pin";
        public const string Preferences = "Preferences";
        public const string Product = "Product";
        public const string ProductId = "ProductId";
        public const string Rates = "Rates";
        public const string Reorder = "Reorder";
        public const string ReservationDate = "ReservationDate";
        public const string RoomRent = "RoomRent";
        public const string RoomReservation = "RoomReservation";
        public const string SizeSets = "SizeSets";
        public const string Stages = "Stages";
        public const string Taxes = "Taxes";
        public const string TypeId = "TypeId";
        public const string TypeName = "TypeName";
        public const string UserId = "UserId";
        public const string VAT = "VAT";
        public const string VATRate = "VATRate";
    }
}
