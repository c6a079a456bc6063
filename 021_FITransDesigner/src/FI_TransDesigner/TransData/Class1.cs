/*
 * Declares an empty internal class with no members.
 */
namespace FI_TransDesigner.TransData
{
    internal class Class1
    {
    }
}
