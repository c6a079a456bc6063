/*
 * Declares SetPricesData, an empty class with no fields, properties or methods.
 */
namespace CalroVio.Enums
{
    public class SetPricesData
    {
    }
}
