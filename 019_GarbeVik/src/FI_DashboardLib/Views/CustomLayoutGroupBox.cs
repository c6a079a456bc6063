/*
 * DevExpress layout-control group box that adds two public double size fields.
 */
using DevExpress.Xpf.LayoutControl;

namespace FI_DashboardLib.Views
{
    public class CustomLayoutGroupBox : GroupBox
    {
        public double NormalHeight;
        public double NormalWidth;
    }
}
