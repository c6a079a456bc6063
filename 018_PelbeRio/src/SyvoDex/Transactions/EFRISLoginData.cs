/*
 * Holds the login reply as two plain groups of string values, device details and taxpayer details,
 * each starting as an empty string. The reply JSON is deserialized into EFRISLoginData. Each group
 * is then read back through reflection. As a result, the public lowercase property names become
 * the keys written into the transaction header, and they must keep the spelling of the login
 * screen's column names.
 */
namespace SyvoDex.Transactions
{
    /// <summary>
    /// Root object for deserializing the login reply. Its two members are public fields, not
    /// properties. FillDataFromDataClassToDictinary reads properties only, so it has to be handed
    /// device and taxpayer one at a time rather than this object.
    /// </summary>
    public class EFRISLoginData
    {
        /// <summary>
        /// Created by the initializer, so a reply without a device section still leaves an instance
        /// whose values are all empty strings.
        /// </summary>
        public EFRISLoginDataForDevice device = new EFRISLoginDataForDevice();
        public EFRISDataforTaxPayer taxpayer = new EFRISDataforTaxPayer();
    }

    /// <summary>
    /// Eight device values. Only the lowercase properties are public, so only they are filled from
    /// JSON and copied as header keys. The capitalized backing fields stay private.
    /// </summary>
    public class EFRISLoginDataForDevice
    {
        string BranchCode = string.Empty;
        string BranchId = string.Empty;
        string DeviceModel = string.Empty;
        string DeviceNo = string.Empty;
        string DeviceStatus = string.Empty;
        string OfflineAmount = string.Empty;
        string OfflineDays = string.Empty;
        string OfflineValue = string.Empty;
        public string branchCode
        {
            get { return BranchCode; }
            set { BranchCode = value; }
        }
        public string branchId
        {
            get { return BranchId; }
            set { BranchId = value; }
        }
        public string deviceModel
        {
            get { return DeviceModel; }
            set { DeviceModel = value; }
        }
        public string deviceNo
        {
            get { return DeviceNo; }
            set { DeviceNo = value; }
        }
        public string deviceStatus
        {
            get { return DeviceStatus; }
            set { DeviceStatus = value; }
        }
        public string offlineAmount
        {
            get { return OfflineAmount; }
            set { OfflineAmount = value; }
        }
        public string offlineDays
        {
            get { return OfflineDays; }
            set { OfflineDays = value; }
        }
        public string offlineValue
        {
            get { return OfflineValue; }
            set { OfflineValue = value; }
        }
    }

    /// <summary>
    /// Thirteen taxpayer values in the same pattern. None of its property names repeats a device
    /// property name, so copying both groups into one header overwrites nothing.
    /// </summary>
    public class EFRISDataforTaxPayer
    {

        string BusinessName = string.Empty;
        string ContactEmail = string.Empty;
        string ContactMobile = string.Empty;
        string ContactNumber = string.Empty;
        string DepartmentId = string.Empty;
        string Id = string.Empty;
        string LegalName = string.Empty;
        string NinBrn = string.Empty;
        string PlaceOfBusiness = string.Empty; 
        string TaxpayerRegistrationStatusId = string.Empty;
        string TaxpayerStatusId = string.Empty;
        string TaxpayerType = string.Empty;
        string Tin = string.Empty;

        public string businessName
        {
            get { return BusinessName; }
            set { BusinessName = value; }
        }
        public string contactEmail
        {
            get { return ContactEmail; }
            set { ContactEmail = value; }
        }
        public string contactMobile
        {
            get { return ContactMobile; }
            set { ContactMobile = value; }
        }
        public string contactNumber
        {
            get { return ContactNumber; }
            set { ContactNumber = value; }
        }
        public string departmentId
        {
            get { return DepartmentId; }
            set { DepartmentId = value; }
        }

        public string id
        {
            get { return Id; }
            set { Id = value; }
        }
        public string legalName
        {
            get { return LegalName; }
            set { LegalName = value; }
        }
        public string ninBrn
        {
            get { return NinBrn; }
            set { NinBrn = value; }
        }
        public string placeOfBusiness
        {
            get { return PlaceOfBusiness; }
            set { PlaceOfBusiness = value; }
        }

        public string taxpayerRegistrationStatusId
        {
            get { return TaxpayerRegistrationStatusId; }
            set { TaxpayerRegistrationStatusId = value; }
        }
        public string taxpayerStatusId
        {
            get { return TaxpayerStatusId; }
            set { TaxpayerStatusId = value; }
        }
        public string taxpayerType
        {
            get { return TaxpayerType; }
            set { TaxpayerType = value; }
        }

        public string tin
        {
            get { return Tin; }
            set { Tin = value; }
        }
    }

}
