namespace PelbeRio.ShowRoom.SRDesigns
{
    /// <summary>
    /// Default voucher series of the PDI screens, as the PDI job card close design writes its own
    /// ("PDIJC"): job card bookings, spares issues and claims sent.
    /// </summary>
    public static class VSTypes
    {
        public const string PDIJB = "PDIJB";
        public const string PDISI = "PDISI";
        public const string PDICS = "PDICS";
    }
}
