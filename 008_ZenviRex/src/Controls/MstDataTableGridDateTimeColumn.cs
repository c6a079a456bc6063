/*
 * A DevExpress DateEdit subclass whose empty constructor adds nothing to the base date editor.
 */
namespace ZenviRex.Controls
{
    public class MstDataTableGridDateTimeColumn : DevExpress.Xpf.Editors.DateEdit
    {
        public MstDataTableGridDateTimeColumn()
        {
        }
    }
}
