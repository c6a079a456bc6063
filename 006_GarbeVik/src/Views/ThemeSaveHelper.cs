/*
 * Writes a chosen theme name to an XML settings file; an empty or null name shows a prompt instead
 * of writing anything.
 */
using System.Xml.Linq;
using System.Windows;


namespace GarbeVik.Views
{
    public struct ThemeSaveHelper
    {
        /// <summary>
        /// For themeName "Gray" this yields &lt;ThemeSettings&gt;&lt;ThemeSettingsData
        /// ThemeName="Gray" /&gt;&lt;/ThemeSettings&gt;.
        /// </summary>
        private XElement GetSaveXElement(string themeName)
        {
            XElement Settings = new XElement("ThemeSettings");

            XElement ThemeSettingsData = new XElement("ThemeSettingsData", new XAttribute("ThemeName", themeName));

            Settings.Add(ThemeSettingsData);

            return Settings;
        }

        public void SaveProcess(string themeName, string filePath)
        {
            if (!string.IsNullOrEmpty(themeName))
            {
                SaveFileProcess(themeName, filePath);
            }
            else
            {
                MessageBox.Show("Select Theme.");
            }
        }

        private void SaveFileProcess(string themeName, string filePath)
        {
            XElement Settings = GetSaveXElement(themeName);

            // XElement.Save replaces any existing file at filePath.
            Settings.Save(filePath);
        }
    }
}
