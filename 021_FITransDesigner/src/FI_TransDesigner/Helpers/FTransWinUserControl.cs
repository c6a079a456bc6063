using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using System;
using System.Windows;
using System.Windows.Controls;

namespace TellaDex
{
    /// <summary>
    /// Base of every transaction screen (LandevelBaseTrans and the screens built on it). It holds
    /// what the main panel and the task bar read from a hosted transaction (title, minimized
    /// state, the minimize event, the button panel design) and runs BaseTransaction_Loaded when
    /// the screen is loaded.
    /// </summary>
    public class FTransWinUserControl : UserControl
    {
        /// <summary>
        /// Raised by the minimize button of the screen; the main panel subscribes to move the
        /// screen to the task bar.
        /// </summary>
        public event EventHandler MinimizedClicked;

        /// <summary>
        /// Screen title, shown on the task bar.
        /// </summary>
        public string TitleLabel { get; set; }

        /// <summary>
        /// Minimized state, read and written by the main panel.
        /// </summary>
        public bool IsWindowMinimized { get; set; }

        /// <summary>
        /// The FTransInterfaceDesign (button panel) of the screen, once it is designed.
        /// </summary>
        public object _FTransInterfaceDesign;

        public FTransWinUserControl()
        {
            this.Loaded += BaseTransaction_Loaded;
        }

        /// <summary>
        /// Runs each time the screen is loaded. Screens override it for their loading process.
        /// </summary>
        public virtual void BaseTransaction_Loaded(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Minimize button of the screen. Like the other panels, the event is raised only when it
        /// has a subscriber, no parent window flow is open and full screen is off.
        /// </summary>
        public void MinimizeClickProcess(object sender, RoutedEventArgs e)
        {
            if (MinimizedClicked != null && !LoginUserSession.openParentWindow && !LoginUserSession._WindowFullScreenOn)
            {
                MinimizedClicked(this, e);
            }
        }

        /// <summary>
        /// Button columns. Screens handle their own buttons and then call this; here the buttons
        /// configured for every transaction run, chosen by the data their column carries in Tag:
        /// button action filling, custom pending set-off, report button and popup view.
        /// </summary>
        public virtual int ButtonProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            LandevelBaseTrans baseTrans = this as LandevelBaseTrans;
            if (baseTrans == null || columnData == null || columnData.Tag == null)
            {
                return 1;
            }
            int menuItemId = baseTrans.FMData != null ? baseTrans.FMData.MenuItemId : 0;
            if (columnData.Tag is LandevelCustomFillingData)
            {
                using (LandevelButtonActionProcess process = new LandevelButtonActionProcess(baseTrans))
                {
                    process.LandevelButtonActionFillingProcess(columnData, baseTrans._configData, menuItemId);
                }
            }
            else if (columnData.Tag is FusilCustomPendingsSetoffData psData)
            {
                BFD bfd = new LandevelDesignerHelper().GetBFD(psData.TabName, baseTrans._configData);
                using (FusilCustomPendingSetoffProcess process = new FusilCustomPendingSetoffProcess(baseTrans))
                {
                    process.CustomPendingSetoffProcess(columnData, baseTrans._configData, bfd);
                }
            }
            else if (columnData.Tag is LandevelReportButtonData)
            {
                using (LandevelReportButtonProcess process = new LandevelReportButtonProcess(baseTrans))
                {
                    process.LandevelReportButtonActionDesignProcess(columnData, baseTrans._configData, menuItemId, rowData);
                }
            }
            else if (columnData.Tag is LandevelPopupButtonWithViewData)
            {
                using (LandevelPopupButtonWithViewDataProcess process = new LandevelPopupButtonWithViewDataProcess(baseTrans))
                {
                    process.LandevelPopupButtonWithViewDataDesignProcess(columnData, baseTrans._configData, baseTrans.FMData, rowData);
                }
            }
            return 1;
        }
    }
}
