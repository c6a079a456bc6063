namespace CalveRel.Constants
{
    /// <summary>
    /// The base unit and unit details of one product (TransType.GetMstBaseUnitData).
    /// </summary>
    public class MstBaseUnitData
    {
        public CommonMstData BaseUnit { get; set; } = new CommonMstData();
        public string HSN { get; set; } = string.Empty;
        public decimal Weight { get; set; }
        public decimal EDMRate { get; set; }
        public int IsNonInventory { get; set; }
        public long IsSerialNoProduct { get; set; }
    }
}
