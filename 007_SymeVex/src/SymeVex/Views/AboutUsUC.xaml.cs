/*
 * Fills an about panel with release text from an assembly in the application folder, company
 * details, and license, module and user-count figures. The constructor loads the version text
 * first and then queries company info. Only when that query returns data does it go on to the
 * license key, module list and user total. Both database reads use the DataConnHelper created in
 * the constructor, so it must be assigned before GetDataOfCompanyInfo runs.
 */
using TeltaZa;
using TeltaZa.ControlFactory;
using BelveLin.Helpers;
using CalroVio.Enums;
using TellaDex.Helpers;
using FI_SessionLib.Constants;
using System;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Xml.Linq;

namespace SymeVex.Views
{
    /// <summary>
    /// Interaction logic for AboutUsUC.xaml
    /// </summary>
    public partial class AboutUsUC : UserControl, IDisposable
    {
        /// <summary>
        /// Shared by the company query and the license query.
        /// </summary>
        DataConnHelper dch;
        public AboutUsUC()
        {
            this.InitializeComponent();
            dch = new DataConnHelper();
            GetProjectVersionDetails("GarbeVik.dll");
            GetDataOfCompanyInfo();
        }

        private void GetProjectVersionDetails(string fileName)
        {
            DirectoryInfo dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            // If no file matches, the loop body never runs and lblRelease keeps its XAML text.
            FileInfo[] fileList = dir.GetFiles(fileName);
            foreach (FileInfo fileInfo in fileList)
            {
                Assembly assembly = Assembly.LoadFile(fileInfo.FullName);
                if (assembly != null)
                {
                    Version version = assembly.GetName().Version;
                    if (version != null)
                    {
                        int revisionNumber = 0;
                        AssemblyTrademarkAttribute assemblyInfo = assembly.GetCustomAttribute<AssemblyTrademarkAttribute>();
                        if (assemblyInfo != null)
                        {
                            int.TryParse(assemblyInfo.Trademark, out revisionNumber);
                        }

                        Object[] attributes = assembly.GetCustomAttributes(typeof(AssemblyDescriptionAttribute), false);
                        string descriptionInfo = String.Empty;
                        // The description is used only when exactly one description attribute is
                        // present; otherwise it stays empty.
                        if (attributes.Length == 1)
                        {
                            descriptionInfo = ((AssemblyDescriptionAttribute)attributes[0]).Description;
                        }
                        ZRAHelper zRAHelper = new ZRAHelper();
                        // When validation passes, fixed text replaces the label. Otherwise the new
                        // text wraps the label's current text, e.g. version 3.7 with description
                        // "X" gives "Version : FUSIL INFINITY 21", the old label text, "3.7" and
                        // "X", separated by spaces.
                        if (zRAHelper.ZRASmartInvoiceValidation())
                        {
                            this.lblRelease.Text = "Software : FUSIL                      Version : INFINITY";
                        }
                        else
                        {                            
                            string softwarename = "Version : FUSIL INFINITY 21";
                            this.lblRelease.Text = softwarename + "       " + this.lblRelease.Text + " " + version.Major.ToString() + "." + version.Minor.ToString() + "       " + descriptionInfo;
                        }
                    }
                }
            }
        }

        public void GetDataOfCompanyInfo()
        {
            XElement EleCompany = new XElement("CompanyInfo");
            string CompanyDetails = dch.GetResultFromDataBase(SPName.TransGetData.ToString(), EleCompany, TransType.SelectCompanyDetails.ToString());
            // A null or empty result leaves the company labels untouched and skips the license,
            // module and user fields entirely.
            if (!string.IsNullOrEmpty(CompanyDetails))
            {
                XElement _result = XElement.Parse(CompanyDetails);
                // Each child element overwrites the same four labels, so with several rows the
                // last one is shown.
                foreach (XElement _groupResult in _result.Elements())
                {
                    lblGivenToText.Text = _groupResult.Attribute("CompanyName").Value;
                    lblAddress1Text.Text = _groupResult.Attribute("Address1").Value;
                    lblAddress2Text.Text = _groupResult.Attribute("Address2").Value;
                    lblCityText.Text = _groupResult.Attribute("City").Value;
                }
                SetAppConfigValues();
            }
        }

        private void SetAppConfigValues()
        {
            lblLicenseKeyText.Text = RemoveSpecialChar();
            if (LoginUserSession._AppConfigModulesList != null && LoginUserSession._AppConfigModulesList.Count > 0)
            {
                string _modules = string.Empty;
                // Joins the entries with commas and no spaces, e.g. ["A","B","C"] gives "A,B,C".
                for (int i = 0; i < LoginUserSession._AppConfigModulesList.Count; i++)
                {
                    if (i == 0)
                        _modules = LoginUserSession._AppConfigModulesList[i];
                    else
                        _modules = _modules + "," + LoginUserSession._AppConfigModulesList[i];
                }
                // Text longer than 52 characters gets wrapping and a 50-unit minimum height so it
                // can span lines.
                if (_modules.Length > 52)
                {
                    lblModuleText.MinHeight = 50;
                    lblModuleText.TextWrapping = TextWrapping.Wrap;
                }
                lblModuleText.Text = _modules;
            }
            // The displayed total is the sum of the LAN, online and mobile counts.
            var _noOfUsers = LoginUserSession._lanUsers + LoginUserSession._onLineUsers + LoginUserSession._mobileUsers;
            lblNoOfUsersText.Text = _noOfUsers.ToString();
        }

        private String RemoveSpecialChar()
        {
            // Any exception from the query or the regex yields an empty license key instead of
            // propagating.
            try
            {
                XElement EleLicense = new XElement("LicenseInfo");
                // Keeps only ASCII letters and digits, e.g. "AB-12 cd" becomes "AB12cd".
                return Regex.Replace(dch.GetResultFromDataBase(SPName.TransGetData.ToString(), EleLicense, TransType.GetLicenseInfo.ToString()), "[^0-9a-zA-Z]", "");
            }
            catch { }
            return string.Empty;
        }

        public void Dispose() { }
    }
}
