/*
 * A DevExpress CheckEdit subclass whose empty constructor only runs the base constructor.
 */
using DevExpress.Xpo.Logger.Transport;
using DevExpress.Xpf.Editors;
using ZenviRex.MastersData;
using ZenviRex.MstByDataTables;
using System.Windows;
using System.Windows.Controls;

namespace ZenviRex.Controls
{
    public class MstDataTableDevExpCheckEdit : CheckEdit
    {
       public MstDataTableDevExpCheckEdit() 
        {
        
        }
    }

}
