/*
 * Declares the code-behind partial class for a UserControl. Its parameterless constructor has an
 * empty body, so creating it runs no setup of its own beyond what its base class does.
 */
using FI_TransDesigner.OtherWindows;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Grid;
using FI_TransDesigner.TransData;
using FI_TransDesigner.CustomControls;
using FI_TransDesigner.Helpers;
using FI_MessageLib.Default;
using CalroVio.Enums;
using FI_SessionLib;
using CalveRel;
using FI_TransDesigner.Enums;
using TellaDex.Helpers;

namespace FI_TransDesigner.OtherWindows
{
    /// <summary>
    /// Interaction logic for AccountsCreationUC.xaml
    /// </summary>
    public partial class AccountsCreationUC : UserControl
    {
        public AccountsCreationUC()
        {
        }
    }
}
