using DevExpress.Xpf.Core;
using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Xml.Linq;

namespace FI_MessageLib.Helper
{
    /// <summary>
    /// Applies the theme the user chose. The choice is kept in ThemeSettings.xml beside the program
    /// (root ThemeSettings, the chosen theme in a ThemeSettingsData element's ThemeName); an empty or
    /// missing file means the default theme.
    /// </summary>
    public class ThemesHelper
    {
        /// <summary>Theme code (palette name followed by base theme name) used when nothing is saved.</summary>
        public string GetDefaultThemeName()
        {
            return PredefinedThemePalettes.Navy.Name + Theme.VS2019Blue.Name;
        }

        /// <summary>Applies the saved theme, or the default one.</summary>
        public void AssignThemes()
        {
            AssignThemes(GetSavedThemeName() ?? GetDefaultThemeName());
        }

        /// <summary>Applies the theme to every open window of the application.</summary>
        public void AssignThemes(string themeName)
        {
            if (string.IsNullOrEmpty(themeName) || Application.Current == null)
            {
                return;
            }
            foreach (Window window in Application.Current.Windows)
            {
                ThemeManager.SetThemeName(window, themeName);
            }
        }

        private string GetSavedThemeName()
        {
            try
            {
                string path = AppDomain.CurrentDomain.BaseDirectory + "ThemeSettings.xml";
                if (!File.Exists(path))
                {
                    return null;
                }
                XElement data = XElement.Load(path).Elements("ThemeSettingsData").FirstOrDefault();
                string name = (string)data?.Attribute("ThemeName") ?? (string)data?.Element("ThemeName");
                return string.IsNullOrEmpty(name) ? null : name;
            }
            catch
            {
                return null;
            }
        }
    }
}
