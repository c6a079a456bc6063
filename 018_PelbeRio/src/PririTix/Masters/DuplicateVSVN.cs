/*
 * Plain data holder pairing a string VS and an integer VN with a Count.
 */
namespace PririTix.Masters
{
    public class DuplicateVSVN
    {
        public string VS;
        public int VN;
        public int Count;
    }
}
