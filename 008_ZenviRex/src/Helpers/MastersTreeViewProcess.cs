/*
 * Opens a modal dialog for the given type id, showing MstTreeViewUC1 in a CustomWindow with Ok and
 * Close buttons, sized to the work area less 150 on each side; the call blocks until the window
 * closes.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using System.Windows;
using System.Windows.Controls;
using ZenviRex.OtherViews;
using FI_MessageLib.Default;
using TellaDex.Helpers;

namespace ZenviRex.Helpers
{
    public class MastersTreeViewProcess
    {
        public CustomWindow win;

        public MastersTreeViewProcess()
        {
        }

        public void TreeViewProcess(int typeId)
        {
            var cw = new CustomWindow(new MstTreeViewUC1(typeId), "Ok", "Close", "Tree View")
            {
                Width = SystemParameters.WorkArea.Width - 150,
                Height = SystemParameters.WorkArea.Height - 150,
            };
            cw.ShowDialog();
        }
    }
}
