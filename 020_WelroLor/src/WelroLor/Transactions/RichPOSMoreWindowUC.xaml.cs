/*
 * Code-behind for a WPF user control; constructing it only loads the layout declared in its XAML.
 */
using System.Windows;
using System.Windows.Controls;
using TellaDex;
using FI_DataLib;
using GarbeVik;
using ZenviRex;
using CalroVio;


namespace WelroLor.Transactions
{
    public partial class RichPOSMoreWindowUC : UserControl
    {
        #region Constructor
        public RichPOSMoreWindowUC()
        {
            InitializeComponent();
        }
        #endregion
    }
}
