namespace JalveRio.Models
{
    /// <summary>
    /// One tool master type: the numeric value of an FToolMstTypes member and its description.
    /// </summary>
    public class FToolMstTypeData
    {
        public int TypeId { get; set; }

        public string TypeName { get; set; }

        /// <summary>
        /// The type combo boxes show the items without a DisplayMemberPath, so the text is the name.
        /// </summary>
        public override string ToString()
        {
            return TypeName;
        }
    }
}
