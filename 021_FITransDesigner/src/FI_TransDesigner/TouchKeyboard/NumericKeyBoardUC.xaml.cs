/*
 * Declares a WPF window whose constructor only loads the content defined in its XAML markup.
 */
using System.Windows;
using System.Windows.Forms;
using FI_TransDesigner.CustomControls;

namespace FI_TransDesigner.TouchKeyboard
{
    /// <summary>
    /// Interaction logic for NumericKeyBoardUC.xaml
    /// </summary>
    public partial class NumericKeyBoardUC : Window
    {
       

        public NumericKeyBoardUC()
        {
           // Builds the controls declared in the XAML, so they exist only after this call returns.
           InitializeComponent();
         
        }
    }
}
