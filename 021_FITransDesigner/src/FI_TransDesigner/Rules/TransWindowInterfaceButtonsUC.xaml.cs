/*
 * Code-behind partial class for a WPF UserControl; its constructor body is empty.
 */
using System.Windows;
using System.Windows.Controls;

namespace FI_TransDesigner.Rules
{
    /// <summary>
    /// Interaction logic for TransWindowInterfaceButtonsUC.xaml
    /// </summary>
    public partial class TransWindowInterfaceButtonsUC : UserControl
    {
        public TransWindowInterfaceButtonsUC()
        {
        }
    }
}
