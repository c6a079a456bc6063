/*
 * WPF user control code-behind adding nothing beyond loading its XAML layout.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using FI_DataLib;
using GarbeVik;
using FenlaTra;
using ZenviRex;
using FI_TransDesigner.CustomControls;
using TellaDex;
using CalroVio;

namespace WelroLor.Transactions
{
    // Interaction logic for RichPOSUC.xaml
    public partial class RichPOSUC : UserControl
    {
        #region Constructor
        public RichPOSUC()
        {
            // Without this call the control stays empty and named elements are null.
            InitializeComponent();
        }
        #endregion
    }
}
