using FI_SessionLib.Constants;
using System.Windows.Controls;

namespace WelroLor.Transactions
{
    public partial class RGFSPOSConfigUC : RGFSGSalesInvoicesUC
    {
        // The interface panel's Save and Print buttons, which viewing a bill hides; the Edit
        // button opens from the More window, so editbtn stays empty.
        private Button savebtn, editbtn, printbtn;

        /// <summary>
        /// The POS screen opened from the menu (8335): the sales invoice screen's set-up, with the
        /// POS layout built by Design() as this control's content.
        /// </summary>
        public RGFSPOSConfigUC(LandevelMenuItemData fmData) : base(fmData)
        {
            this.FMData = fmData;
            savebtn = _dh.GetControlByColumnName(_configData.HeaderColsList.ToArray(), CYRARELColNames.Save.ToString()) as Button;
            printbtn = _dh.GetControlByColumnName(_configData.HeaderColsList.ToArray(), CYRARELColNames.Print.ToString()) as Button;
        }
    }
}
