/*
 * Hosts the voucher grid as a sub-window. The constructor builds feature data through
 * SRASIDesignWindow and renders it into Content. GetConfigData later passes that data to the RAS
 * configuration.
 */
using CalroVio.Enums;

using FI_MessageLib.Default;

using FI_SessionLib.Constants;

using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;

using System.Windows;


namespace FI_Acc_TouchLib.Transactions
{
  ///<summary>
  ///This SRASIWindowUC UserControl created by 
  ///using The LANDEVEL Transaction Tabs Windows.
  ///</summary>	
  public partial class SRASIWindowUC : LandevelBaseTrans, IFSubWindowConfig
  {
    LandevelTransDesigner _dh;
    public CustomWindow? win;

    public SRASIWindowUC()
    {
      _configData = new FTransFeaturesData(0);

      _dh = new(this);

      // Must run before Design, because rendering reads _configData; passing this lets the design
      // class take FMData from this window.
      _configData = new SRASIDesignWindow(this).GetSystemDefinedColumns(_configData);

      Design();
    }

    private void Design()
    {
      Content = _dh.GetHeaderDesignProcess(_configData);
    }

    public void GetConfigData(object sender)
    {
      
      // The hosting window is closed only when the assignment returns true; otherwise it stays
      // open.
      if(new FConfigHelper().AssignSubWindowConfiguration(FOtherTabs.RAS, _configData, this))
      {
        win.Close();
      }

    }
  }
}
