/*
 * Lets the user pick a ModuleVersion from a combo box inside a small modal OK/Cancel window.
 */
using FI_MessageLib.Default;
using ReleaseUpdateLib.Models;
using ReleaseUpdateLib.SetupDataLibProject;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace ReleaseUpdateLib.Views
{
    /// <summary>
    /// Interaction logic for FVersionUpdateWinUC.xaml
    /// </summary>
    public partial class FVersionUpdateWinUC : UserControl
    {
        public CustomWindow cww;
        List<EnumData> versionList;
        /// <summary>
        /// The list is filled before the window is shown. ShowDialog blocks, so cww.OKClicked and
        /// the combo's selection are settled by the time the constructor returns.
        /// </summary>
        public FVersionUpdateWinUC()
        {
            InitializeComponent();
            versionList = GetModuleVersionList();
            comboVersion.ItemsSource = versionList;

            cww = new CustomWindow(this, "Ok", "Cancel", "Version Updation");
            cww.Height = 100;
            cww.Width = 300;
            cww.btnOk.Click += new RoutedEventHandler(BtnOk_Click);
            cww.ShowDialog();
        }

        /// <summary>
        /// OK counts as accepted only when a version is selected; with nothing chosen, OKClicked is
        /// set to false.
        /// </summary>
        private void BtnOk_Click(object sender, RoutedEventArgs e)
        {
            if (comboVersion.SelectedItem == null )
            {

                cww.OKClicked = false;
            }
            else
            {
                cww.OKClicked = true;
            }
            
        }

        /// <summary>
        /// Makes one entry per ModuleVersion value, in ascending order of value. Id is the numeric
        /// value and Name is the Description text.
        /// </summary>
        public List<EnumData> GetModuleVersionList()
        {
            List<EnumData> moduleVersions = new List<EnumData>();
            var values = Enum.GetValues(typeof(ModuleVersion));
            foreach (ModuleVersion value in values)
            {
                int valueInt = Convert.ToInt32(value);
                EnumData data = new EnumData
                {
                    Name = GetEnumDescription(value),
                    Id = valueInt
                };
                moduleVersions.Add(data);
            }
            return moduleVersions;
        }
        /// <summary>
        /// Falls back to the member name when the field has no Description attribute. A value that
        /// matches no named member, such as an undefined number, gives ToString's output.
        /// </summary>
        private static string GetEnumDescription(Enum value)
        {
            FieldInfo fi = value.GetType().GetField(value.ToString());

            if (fi != null)
            {
                DescriptionAttribute[] attributes = (DescriptionAttribute[])fi.GetCustomAttributes(typeof(DescriptionAttribute), false);
                if (attributes != null && attributes.Length > 0)
                    return attributes[0].Description;
            }
            return value.ToString();
        }

    }
}
