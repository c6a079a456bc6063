/*
 * Declares an empty class with only a parameterless constructor.
 */
namespace PririTix.Masters
{
    public class SocietiesConfigCols
    {
        public SocietiesConfigCols() { }
    }
}
