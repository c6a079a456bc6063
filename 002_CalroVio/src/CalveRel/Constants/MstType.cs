namespace CalveRel.Constants
{
    /// <summary>
    /// Id and name of one master type, module or group, as shown in combo boxes and held in
    /// column and master definitions.
    /// </summary>
    public class MstType
    {
        public MstType()
        {
        }

        public MstType(long id, string name)
        {
            Id = id;
            Name = name;
        }

        public long Id { get; set; }

        public string Name { get; set; }
    }
}
