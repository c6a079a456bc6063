using DevExpress.Xpf.Grid;
using BranoVo.Converters;
using LanvaTo;
using LanvaTo.TrnPublicMstsSelection;
using WelneTor;
using TorleTec.CustomControls;
using TorleTec.Model;
using TorleTec.PayrollCalculation;
using TorleTec.Prints;
using GridControl.API;
using System.Windows;
using System.Windows.Controls;

namespace TorleTec.OtherWindows
{
    public partial class MstCreationSubWindow : UserControl
    {
        /// <summary>
        /// Code-behind adds no logic; the layout puts btnCreate and btnSave in an auto-height bar,
        /// with mstGrid filling the rest.
        /// </summary>
        public MstCreationSubWindow()
        {
            // Must run first, since it creates maingrid, btnsGrid, mstGrid and both buttons.
            InitializeComponent();
        }
    }
}
