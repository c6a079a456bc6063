/*
 * Builds the control's XAML tree, creates one tender data object and binds the header panel to it.
 */
using FI_TransDesigner.CustomControls;
using FI_TransDesigner.Enums;
using FI_TransDesigner.Helpers;
using System.Windows;

namespace WelroLor.Transactions
{
    /// <summary>
    /// Interaction logic for RichPOSTenderUC.xaml
    /// </summary>
    public partial class RichPOSTenderUC
    {
        /// <summary>
        /// Replacing this field after construction leaves the header bound to the first instance.
        /// </summary>
        public RetailPOSTenderWindowData _tenderData;

        public RichPOSTenderUC()
        {
            InitializeComponent();
            _tenderData = new RetailPOSTenderWindowData();
            // Comes after InitializeComponent, which creates wpHeader.
            wpHeader.DataContext = _tenderData;
        }
    }
}
