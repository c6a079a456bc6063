/*
 * Contract for filling a body row's values from transaction id, tab id, transaction type and
 * configuration.
 */
using FI_TransDesigner.TransData;

namespace FI_TransDesigner.Rules
{
    public interface IFViewFilling
    {
        void BodyValuesFilling(BFD bfd, FTransDynamicData rowData, long transId, int tabId, string transactionType, FTransFeaturesData btnConfigData);
    }
}
