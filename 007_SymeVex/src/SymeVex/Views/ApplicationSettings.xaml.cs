/*
 * A user control that only loads its XAML layout in the constructor; it holds no state or
 * behaviour of its own.
 */
using CalveRel.Constants;
using System.Windows;
using System.Windows.Controls;
using CalroVio.Enums;
using BelveLin.Helpers;
using TellaDex.Helpers;
using FI_MessageLib.Helper;
using System.Security.Cryptography;
using System.Windows.Threading;
using FI_FaceDetectionLib;
using CalroVio;


namespace SymeVex.Views
{
    /// <summary>
    /// Interaction logic for ApplicationSettings.xaml
    /// </summary>
    public partial class ApplicationSettings : UserControl
    {
        public ApplicationSettings()
        {
            InitializeComponent();
        }
    }
}
