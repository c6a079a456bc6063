/*
 * A DateEdit subclass that adds no behavior, so it edits dates exactly as DateEdit does.
 */
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;

namespace FI_TransDesigner.CustomControls
{
    public class FIGridDateTimeColumn : DateEdit
    {
       public FIGridDateTimeColumn()
        {
        }
    }


}
