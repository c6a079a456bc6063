/*
 * Holds one member, LostFocus, which takes the value zero.
 */
namespace CalroVio.Enums
{
    public enum FMstEventTypes
    {
        LostFocus
    }
}
