/*
 * Code-behind for a control that inherits its behaviour from MstDataTableDevExpGridControl; the
 * constructor only loads the XAML layout through InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;
using CalroVio.Enums;
using System.ComponentModel.DataAnnotations;
using ZenviRex.MastersData;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Core;
using DevExpress.Data;
using System.Windows.Threading;

namespace ZenviRex.MstByDataTables
{
    /// <summary>
    /// Interaction logic for MstUserControl.xaml
    /// </summary>
    public partial class MstUserControl : MstDataTableDevExpGridControl
    {
        public MstUserControl()
        {
            InitializeComponent();
        }
    }
}
