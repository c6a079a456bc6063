/*
 * Shows a fixed-size tool window for picking an application theme from a combo box. The
 * constructor builds the theme list once, binds it to the combo, and preselects the entry matching
 * the window's applied theme. Restoring the default selects the default theme's entry and
 * overwrites the settings file with an empty ThemeSettings element.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

using DevExpress.Xpf.Core;

using CalroVio.Enums;
using FI_MessageLib.Helper;
using CalveRel.Constants;

namespace GarbeVik.Views
{
    /// <summary>
    /// Interaction logic for ThemeSettingsWindow.xaml
    /// </summary>
    public partial class ThemeSettingsWindow : ThemedWindow, IDisposable
    {
        /// <summary>
        /// Shared with spHeader through its DataContext; both the constructor and the restore
        /// handler pick a theme by setting ThemeName.
        /// </summary>
        private FIThemeSettingsData _themeData;
        private MSGHelper _msgh;
        /// <summary>
        /// Built once in the constructor and reused by the restore handler, so both match against
        /// the same entries.
        /// </summary>
        private List<CommonMstData> comboThemesList;
        public ThemeSettingsWindow()
        {
            {
                InitializeComponent();

                this.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                this.WindowStyle = WindowStyle.ToolWindow;
                this.ResizeMode = ResizeMode.NoResize;
                this.Title = "Theme Settings";

                _themeData = new FIThemeSettingsData();
                {
                    this.spHeader.DataContext = _themeData;
                };

                this.comboThemesList = ComboThemesList();
                this.comboTheme.ItemsSource = this.comboThemesList;

                var currentTheme = ThemeManager.GetThemeName(this);

                // Codes are a palette name joined to a base theme name, so a match needs the
                // applied theme name in that combined form; with no match, ThemeName is left as
                // constructed.
                var currentThemeList = this.comboThemesList.Where(x => x.Code.Equals(currentTheme)).ToList();
                if (currentThemeList != null && currentThemeList.Count > 0)
                {
                    _themeData.ThemeName = currentThemeList[0];
                }
            }

            this.comboTheme.Focus();
        }

        /// <summary>
        /// Each predefined Code joins a DevExpress palette name to a base theme name, for example
        /// Navy with VS2019Blue; the four custom entries follow the ten predefined ones, fourteen
        /// in total.
        /// </summary>
        private List<CommonMstData> ComboThemesList()
        {
            return new List<CommonMstData>
            {
                new CommonMstData{Name = "Dark Brown", Code = PredefinedThemePalettes.Brickwork.Name + Theme.VS2017Blue.Name },
                new CommonMstData{Name = "Purple", Code = PredefinedThemePalettes.DarkLilac.Name  + Theme.VS2017Blue.Name },
                new CommonMstData{Name = "Light Green", Code = PredefinedThemePalettes.SpruceLeaves.Name + Theme.VS2017Blue.Name },
                new CommonMstData{Name = "Blue Green", Code = PredefinedThemePalettes.Turquoise.Name + Theme.VS2017Blue.Name },

                new CommonMstData{Name = "Navy Blue", Code = PredefinedThemePalettes.Navy.Name + Theme.VS2019Blue.Name },

                new CommonMstData{Name = "Light Brown", Code = PredefinedThemePalettes.Berberis.Name + Theme.VS2019Light.Name },
                new CommonMstData{Name = "Hash", Code = PredefinedThemePalettes.Cornflower.Name + Theme.VS2019Light.Name },
                new CommonMstData{Name = "Gray Green", Code = PredefinedThemePalettes.EmeraldSea.Name + Theme.VS2019Light.Name },
                new CommonMstData{Name = "Pastel Purple", Code = PredefinedThemePalettes.LightLilac.Name + Theme.VS2019Light.Name },

                new CommonMstData{Name = "Red Wine", Code = PredefinedThemePalettes.RedWine.Name + Theme.Office2019Colorful.Name },


            }.Concat(CustomThemesList()).ToList();
        }

        /// <summary>
        /// Custom entries use the same text for Name and Code.
        /// </summary>
        public List<CommonMstData> CustomThemesList()
        {
            return new List<CommonMstData>
            {
                new CommonMstData{Name = "SkyBlue", Code = "SkyBlue"  },
                new CommonMstData{Name = "SeaGreen", Code = "SeaGreen"  },
                new CommonMstData{Name = "Gray", Code = "Gray"  },
                new CommonMstData{Name = "Marron", Code = "Marron"  },
            };
        }

        private void btnRestoreDefault_Click(object sender, RoutedEventArgs e)
        {
            ThemesHelper themesHelper = new ThemesHelper();
            string themeName = themesHelper.GetDefaultThemeName();

            // Only the first entry with the default code is taken; if none matches, the previous
            // selection stays.
            var currentThemeList = comboThemesList.Where(x => x.Code.Equals(themeName)).ToList();
            if (currentThemeList != null && currentThemeList.Count > 0)
            {
                _themeData.ThemeName = currentThemeList[0];
            }

            // Saving an empty root drops any ThemeSettingsData element written earlier, so the
            // file keeps no theme name.
            System.Xml.Linq.XElement Settings = new System.Xml.Linq.XElement("ThemeSettings");
            Settings.Save(_themeData.fslPath);

            _msgh.MessageBox(MessageType.Information, "Default theme saved successfully.");
        }

        public void Dispose()
        {
            
        }
    }
}
