/*
 * Builds the About view's release label from the assembly's major.minor version and its
 * description attribute, appended after whatever text the XAML already gives lblReleaseNo.
 */
using System;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using ControlFactory;

namespace InfinitySetup.SystemInfo
{
    /// <summary>
    /// Interaction logic for AboutUSUC.xaml
    /// </summary>
    public partial class AboutUSUC : UserControl
    {

        public AboutUSUC()
        {
            InitializeComponent();
            Version v = Assembly.GetExecutingAssembly().GetName().Version;

            object[] oDescriptionAttribute = this.GetType().Assembly.GetCustomAttributes(typeof(AssemblyDescriptionAttribute), false);
            string Release = string.Empty;

            // The description is used only when exactly one attribute is found; otherwise Release
            // stays empty. For version 2.4 with description X, the label reads as its existing
            // text, then " 2.4", a run of spaces and X. A null Content counts as empty text.
            if (oDescriptionAttribute.Length == 1)
            {
                Release = ((AssemblyDescriptionAttribute)oDescriptionAttribute[0]).Description;
            }
            lblReleaseNo.Content = lblReleaseNo.Content?.ToString() + " " + v.Major.ToString() + "." + v.Minor.ToString() + "                     " + Release;
        }
    }
}
