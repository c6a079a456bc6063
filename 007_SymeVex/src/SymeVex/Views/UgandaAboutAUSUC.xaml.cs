/*
 * Fills an About panel from two sources: the version and description of an assembly file found in
 * the application's base directory, and records returned through a DataConnHelper query. The
 * constructor runs these steps in order. It first creates the helper, then appends version text to
 * the release label, then loads the company details. The license key, module list and user count
 * are filled only after the company query returns a non-empty result. Both database reads go
 * through the single helper held in the field.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using FI_SessionLib.Constants;
using System;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;
using System.Text.RegularExpressions;

namespace SymeVex.Views
{
    /// <summary>
    /// Interaction logic for UgandaAboutAUSUC.xaml
    /// </summary>
    public partial class UgandaAboutAUSUC : UserControl, IDisposable
    {
        /// <summary>
        /// Assigned in the constructor before GetDataOfCompanyInfo runs, because that method and
        /// RemoveSpecialChar call through it.
        /// </summary>
        private DataConnHelper dch = null;

        public UgandaAboutAUSUC()
        {
            InitializeComponent();
            this.dch = new DataConnHelper();

            //set version from dll (1.0)
            GetProjectVersionDetails(@"GarbeVik.dll");

            GetDataOfCompanyInfo();
        }

        private void GetProjectVersionDetails(string fileName)
        {
            DirectoryInfo dirInfo = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);

            // When no file of that name sits in the base directory the loop never runs, and the
            // release label keeps its design-time text.
            FileInfo[] infos = dirInfo.GetFiles(fileName);
            foreach (FileInfo f in infos)
            {
                // Nothing here catches a load failure such as a file that is not a valid assembly,
                // so such an exception escapes from the constructor.
                Assembly asm = Assembly.LoadFile(f.FullName);
                if (asm != null)
                {
                    //get version number
                    Version version = asm.GetName().Version;

                    if (version != null)
                    {
                        //get build no
                        int buildNo = 0;
                        AssemblyTrademarkAttribute trade = asm.GetCustomAttribute<AssemblyTrademarkAttribute>();
                        if (trade != null)
                        {
                            int.TryParse(trade.Trademark, out buildNo);
                        }
                        //get description

                        object[] attrib = asm.GetCustomAttributes(typeof(AssemblyDescriptionAttribute), false);
                        string desc = string.Empty;
                        // The description is taken only when exactly one such attribute exists;
                        // otherwise desc stays empty and the label ends in trailing spaces.
                        if (attrib.Length == 1)
                        {
                            desc = ((AssemblyDescriptionAttribute)(attrib[0])).Description;
                        }

                        string products = "Version : LANDEVEL INFINITY 21";

                        // Keeps the existing label text and appends to it, so version 21.3 with
                        // description "Final" reads "Version : LANDEVEL INFINITY 21       Release
                        // 21.3       Final"; only Major and Minor are shown.
                        this.lblRelease.Text = products + "       " + lblRelease.Text + " " + version.Major.ToString() + "." + version.Minor.ToString() + "       " + desc;
                    }
                }
            }
        }
        public void GetDataOfCompanyInfo()
        {
            XElement voRequest = new XElement("CompanyInfo");
            // The request is an empty CompanyInfo element; the reply is parsed as XML whose root's
            // child elements carry the company attributes.
            string strRecordset = dch.GetResultFromDataBase(SPName.ManageMasterTableData.ToString(), voRequest, TransType.GetData.ToString());
            if (!string.IsNullOrEmpty(strRecordset))
            {
                // Each child element overwrites the same four labels, so with several records the
                // last one shown wins; a missing attribute makes .Value throw.
                foreach (var info in XElement.Parse(strRecordset).Elements())
                {
                    this.lblGivenToText.Text = info.Attribute("CompanyName").Value;
                    this.lblAddress1Text.Text = info.Attribute("Address1").Value;
                    this.lblAddress2Text.Text = info.Attribute("Address2").Value;
                    this.lblCityText.Text = info.Attribute("City").Value;
                }
                // Reached only for a non-empty reply, so an empty company result also leaves the
                // license, modules and user labels unset.
                SetAppConfigValues();
            }
        }

        private void SetAppConfigValues()
        {
            lblLicenseKeyText.Text = RemoveSpecialChar();

            string modules = string.Empty;
            // Joins the names with commas and no spaces, so ["A","B","C"] becomes "A,B,C"; an
            // empty or null list leaves the module label untouched.
            if (LoginUserSession._AppConfigModulesList != null && LoginUserSession._AppConfigModulesList.Count > 0)
            {

                for (int i = 0; i < LoginUserSession._AppConfigModulesList.Count; i++)
                {
                    if (i == 0)
                        modules = LoginUserSession._AppConfigModulesList[i];
                    else
                        modules = modules + "," + LoginUserSession._AppConfigModulesList[i];
                }
                // Lists longer than 52 characters get a taller, wrapping label so the text is not
                // cut off on one line.
                if (modules.Length > 52)
                {
                    this.lblModuleText.MinHeight = 50;
                    this.lblModuleText.TextWrapping = TextWrapping.Wrap;
                }

                lblModuleText.Text = modules;
            }
            // Sums the three session counters whether or not any modules were listed, e.g. 5 + 2 +
            // 1 shows "8".
            int iTotalUsers = LoginUserSession._lanUsers + LoginUserSession._onLineUsers + LoginUserSession._mobileUsers;
            lblNoOfUsersText.Text = iTotalUsers.ToString();
        }

        string RemoveSpecialChar()
        {
            try
            {
                XElement voRequest = new XElement("LicenseInfo");
                // Keeps only ASCII letters and digits, so "AB-12 cd" becomes "AB12cd"; any
                // exception, including a null reply reaching Regex.Replace, falls through to the
                // empty string below.
                return Regex.Replace(dch.GetResultFromDataBase(SPName.ManageMasterTableData.ToString(), voRequest, TransType.GetLicenseDetails.ToString()), @"[^0-9a-zA-Z]", "");
            }
            catch
            {
            }
            return string.Empty;
        }

        #region IDisposable Members

        public void Dispose()
        {
        }

        #endregion
    }
}
