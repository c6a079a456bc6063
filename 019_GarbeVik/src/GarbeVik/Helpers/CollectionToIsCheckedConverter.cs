/*
 * Declares an empty internal class with no members or behaviour.
 */
using DevExpress.Xpf.Grid;

namespace GarbeVik.Helpers
{
    class CollectionToIsCheckedConverter 
    {
       
    }
}
