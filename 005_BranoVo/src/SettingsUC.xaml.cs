/*
 * Code-behind for a settings user control with no logic of its own; constructing it only builds
 * the layout declared in its XAML.
 */
using DevExpress.Charts.Model;
using DevExpress.Utils.Extensions;
using System;
using System.Runtime.Remoting.Lifetime;
using System.Security.Cryptography;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Exception = System.Exception;

namespace BranoVo
{
    public partial class SettingsUC : UserControl
    {
        public SettingsUC()
        {
            InitializeComponent();
        }

    }
}
