/*
 * Hosts the voucher sub-window: builds columns with SRASIDesignWindow, applies the configuration
 * for the current login role, and renders through LandevelTransDesigner. GetConfigData saves the
 * sub-window configuration and closes win when saving succeeds.
 */
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using CalroVio.Enums;
using System.Windows;
using Exception = System.Exception;
using System.Windows.Controls;
using FI_MessageLib.Default;

namespace SyvoDex.Transactions
{
    public class SRASIWindowUC : LandevelBaseTrans, IFSubWindowConfig
    {
        LandevelTransDesigner _dh;
        public CustomWindow win;

        public SRASIWindowUC()
        {
            _configData = new FTransFeaturesData(0);
            _dh = new LandevelTransDesigner(this);

            // The columns must exist before the role configuration is applied, because that
            // configuration is layered onto this config.
            _configData = new SRASIDesignWindow(this).GetSystemDefinedColumns(_configData);
            _configData = new FApplyScreenConfigHelper().ApplyConfiguration((int)FOtherTabs.SRASIWindow,LoginUserSession._userConfigRoleId, _configData);
            Design();
        }

        void Design()
        {
            Content = _dh.GetHeaderDesignProcess(_configData);
        }
        public void GetConfigData(object sender)
        {
            if (new FConfigHelper().AssignSubWindowConfiguration(FOtherTabs.SRASIWindow, _configData, (IFConfig)this))
            {
                // win is public and not set here, so the caller must assign it before
                // GetConfigData runs.
                win.Close();
            }
        }
    }
}
