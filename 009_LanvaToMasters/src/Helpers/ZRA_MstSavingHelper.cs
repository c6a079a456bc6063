// Stand-in: registering a master with the ZRA smart invoice device (VSDC). The device can't be had here, so a
// registration never succeeds: the user is told the device could not be reached and false is returned, which
// makes the callers keep the master unsaved, as they do when the device refuses it.
using ZenviRex.MastersData;

namespace LanvaTo.Masters
{
    public class ZRA_MstSavingHelper
    {
        /// <summary>
        /// Registers a product (mode 1: new, with its ZRA item code counter; mode 2: update) with the
        /// device; true when the device accepted it.
        /// </summary>
        public bool SaveForZRA(long mstId, FMstFeaturesData configData, long mstCodeId, int mode)
        {
            return DeviceNotReached();
        }

        /// <summary>
        /// Registers a customer or supplier with the device; true when the device accepted it.
        /// </summary>
        public bool SaveCustomerForZRA(long mstId, FMstFeaturesData configData)
        {
            return DeviceNotReached();
        }

        private static bool DeviceNotReached()
        {
            new FI_MessageLib.Helper.MSGHelper().MessageBox(CalroVio.Enums.MessageType.Error, "The smart invoice device (VSDC) could not be reached.");
            return false;
        }
    }
}
