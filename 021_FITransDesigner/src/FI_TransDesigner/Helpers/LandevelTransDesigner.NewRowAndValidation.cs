namespace FI_TransDesigner.Helpers
{
    using FI_TransDesigner.TransData;

    /// <summary>
    /// The row work the sub windows and screens hand to the designer from their grid events.
    /// </summary>
    public partial class LandevelTransDesigner
    {
        /// <summary>
        /// A new row for the grid of bfd, with the default value of each of its columns; null
        /// without a grid.
        /// </summary>
        public FTransDynamicData NewRowData(BFD bfd)
        {
            if (bfd.bodyColsList == null)
            {
                return null;
            }
            return new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(new FIDevExpHelper().GetBodyDict(bfd)));
        }

        /// <summary>
        /// Whether the edited row holds every required column of its grid; errorMsg names the
        /// first one that is empty.
        /// </summary>
        public bool CheckRowEditEndingProcessValidation(BFD bfd, FTransDynamicData rowData, out string errorMsg)
        {
            errorMsg = string.Empty;
            if (bfd.bodyColsList == null)
            {
                return true;
            }
            return new LandevelTransValidationHelper().BodyFieldsValidation(bfd.bodyColsList, rowData, out errorMsg);
        }
    }
}
