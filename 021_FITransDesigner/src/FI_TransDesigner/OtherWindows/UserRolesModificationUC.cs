/*
 * Shows a confirmation dialog whose layout comes from UserRolesModificationDesignUC before a
 * configuration is applied to user roles. The constructor only prepares the CustomWindow, so the
 * caller shows it and then reads cwin.OKClicked, which this class sets only in its OK handler.
 */
using CalroVio.Enums;
using FI_MessageLib.Default;
using CalveRel.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System.Windows;

namespace FI_TransDesigner.OtherWindows
{
    public class UserRolesModificationUC : LandevelBaseTrans
    {
        #region VARIABLES
        LandevelTransDesigner _dh;

        #endregion

        #region CONSTRUCTOR
        public CustomWindow cwin;
        public UserRolesModificationUC()
        {
            _dh = new LandevelTransDesigner(this);

            var frmb = new UserRolesModificationDesignUC(this);
            _configData = frmb.GetDesignCols();

            CustomControls.CustomGrid dgTrans = _dh.GetHeaderDesignProcess(_configData);

            cwin = new CustomWindow(dgTrans, "OK", "Close", "Alert");
            // The window sizes to its content but never grows past the primary screen less 200
            // pixels in each direction.
            cwin.MaxHeight = SystemParameters.PrimaryScreenHeight - 200;
            cwin.MaxWidth = SystemParameters.PrimaryScreenWidth - 200;
            cwin.SizeToContent = SizeToContent.WidthAndHeight;
            cwin.Loaded += new RoutedEventHandler(Cwin_Loaded);
            cwin._ButtonOkClickEvent += new CustomWindow.ButtonOkRoutedEventHandler(Cwin__ButtonOkClickEvent);

        }

        private void Cwin__ButtonOkClickEvent(object sender, RoutedEventArgs e)
        {
            // OKClicked is set before Close so the caller can still read the choice after the
            // window is gone.
            cwin.OKClicked = true;
            cwin.Close();
        }

        #endregion

        #region EvenHandlers

        private void Cwin_Loaded(object sender, RoutedEventArgs e)
        {
            FControlsFocusHelper cf = new FControlsFocusHelper();
            // Focus goes to the first control of body tab B, where the role rows and their Select
            // checkboxes are, rather than to the header labels.
            cf.ScreenOpenFirstControlGotFocus(_configData, FTabs.B.ToString());
        }

        #endregion
        #region define config module cols
        private FTransFeaturesData SetWindowHeightWidth(FTransFeaturesData configdata)
        {
            if (configdata.WindowHeight == 0)
            {
                configdata.WindowHeight = 450;
            }
            if (configdata.WindowWidth == 0)
            {
                configdata.WindowWidth = 500;
            }

            return configdata;
        }

        #endregion
    }
}
