/*
 * Declares an empty internal class with no fields or methods.
 */
namespace PririTix.Helpers
{
    internal class SocERPMstColumnsCreation
    {
    }
}
