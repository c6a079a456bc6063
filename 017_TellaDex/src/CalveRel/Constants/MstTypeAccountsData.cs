namespace CalveRel.Constants
{
    /// <summary>
    /// Id and name of one account master type, as shown in combo boxes (the barcode print dialog
    /// lists its label panel layouts with it).
    /// </summary>
    public class MstTypeAccountsData
    {
        public MstTypeAccountsData()
        {
        }

        public MstTypeAccountsData(int id, string name)
        {
            Id = id;
            Name = name;
        }

        public int Id { get; set; }

        public string Name { get; set; }
    }
}
