/*
 * Holds the selected theme as a bindable property and, when it is set, applies that theme across
 * the app and stores the choice. Setting ThemeName raises PropertyChanged, which loads the theme
 * by its code, repaints the main window header and saves the code to ThemeSettings.xml. This work
 * runs only when PropertyChanged has at least one subscriber.
 */
using FI_MessageLib.Helper;
using BranoVo;
using BranoVo.Helpers;
using GarbeVik.Helpers;
using CalveRel.Constants;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using CalroVio.Enums;

namespace GarbeVik.Views
{
    public class FIThemeSettingsData : INotifyPropertyChanged
    {
        #region Data members

        /// <summary>
        /// The file sits in the application's base directory, and ThemeSaveHelper writes the chosen
        /// theme code there.
        /// </summary>
        public string fslPath = AppDomain.CurrentDomain.BaseDirectory + "ThemeSettings.xml";

        private CommonMstData themeName = new CommonMstData();

        #endregion Data members

        public FIThemeSettingsData()
        {
        }

        #region Data Properties

        public CommonMstData ThemeName
        {
            get
            {
                return themeName;
            }
            set
            {
                themeName = value;
                FirePropertyChanges("ThemeName");
            }
        }

        #endregion Data Properties

        #region Property changed

        public event PropertyChangedEventHandler PropertyChanged;

        public void FirePropertyChanges(string propertyName)
        {
            // With no subscribers nothing follows, so setting ThemeName before any binding neither
            // applies nor saves the theme.
            if (PropertyChanged != null)
            {
                if (!string.IsNullOrEmpty(propertyName))
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                
                    if (propertyName.Equals("ThemeName"))
                    {
                        ThemesHelper th = new ThemesHelper();
                        th.AssignThemes(themeName.Code);

                        MainPanel mnw = new MainWindowPanelHelper().GetMainWindow();
                        // If no main window is found, the theme is still applied but the header is
                        // left as it is and the choice is not saved.
                        if (mnw != null)
                        {
                            new ThemeBackgroundHelper().AssignMainwindowHeaderPanelBackground(themeName.Code, mnw);
                            new ThemeSaveHelper().SaveProcess(themeName.Code, fslPath);
                        }

                    }
                }
            }
        }
        #endregion Property changed
    }
}
