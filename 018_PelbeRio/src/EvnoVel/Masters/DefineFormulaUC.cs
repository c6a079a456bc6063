/*
 * Declares an empty IMstInterfaces implementation whose only member is a parameterless
 * constructor.
 */
using ZenviRex.Views;
using System.Windows.Controls;

namespace EvnoVel.Masters
{
    public class DefineFormulaUC : IMstInterfaces
    {
        public DefineFormulaUC()
        {
        }
    }
}
