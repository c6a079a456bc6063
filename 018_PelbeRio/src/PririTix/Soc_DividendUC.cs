/*
 * Declares Soc_DividendUC, an empty class with no members or behaviour.
 */
namespace PririTix
{
    class Soc_DividendUC
    {
    }
}
