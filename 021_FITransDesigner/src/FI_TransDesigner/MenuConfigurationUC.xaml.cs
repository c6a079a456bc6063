using DevExpress.Xpf.Bars;
using FI_TransDesigner.Helpers;

namespace FI_TransDesigner
{
    /// <summary>
    /// إعدادات القائمة
    /// </summary>
    public class MenuConfigurationUC : LandevelBaseTrans
    {
        /// <summary>
        /// منشأ
        /// </summary>
        public MenuConfigurationUC()
        {
        }

    }
}
