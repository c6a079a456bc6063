/*
 * Plain name and id pair with no change notification of its own. The notifying classes report a
 * change only when a whole EnumData reference is replaced, not when its Name or Id is edited.
 */
namespace InfinitySetup
{
    public class EnumData
    {
        private string name = string.Empty;
        private int id;
        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                this.name = value;
            }
        }
        public int Id
        {
            get
            {
                return this.id;
            }
            set
            {
                this.id = value;
            }
        }
    }
}
