using ZenviRex.MastersData;
using System.Data;

namespace ZenviRex.Views
{
    /// <summary>
    /// Base of the screens that edit one master through a laid-out configuration: it holds the
    /// configuration and is called back while a master's values are filled in for editing and
    /// while a master import is checked.
    /// </summary>
    public class FBaseMaster : IMstInterfaces
    {
        /// <summary>
        /// The screen's configuration: its sections, columns and header values.
        /// </summary>
        public FMstFeaturesData _configData = new FMstFeaturesData(0);

        public FBaseMaster()
        {
        }

        /// <summary>
        /// For a window opened for a menu item; the item is not kept.
        /// </summary>
        public FBaseMaster(FI_SessionLib.Constants.LandevelMenuItemData fmData)
        {
        }

        /// <summary>
        /// Called once after the header values of the master being edited are filled in.
        /// </summary>
        public virtual void HeaderValuesFillingProcess(FMstDynamicData headerData)
        {
        }

        /// <summary>
        /// Called for each body row of the master being edited after it is filled in.
        /// </summary>
        public virtual void BodyValuesFillingProcess(DataRow dr)
        {
        }

        /// <summary>
        /// Checks the imported rows of a body section; true means the section has an error and
        /// the import stops.
        /// </summary>
        public virtual bool ImportValidations(string address, MstBFD bfd)
        {
            return false;
        }
    }
}
