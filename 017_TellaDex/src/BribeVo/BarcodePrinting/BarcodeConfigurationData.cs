namespace BribeVo.BarcodePrinting
{
    /// <summary>
    /// The older barcode configuration type, which one overload of
    /// BarcodePrintHelper.ReplaceTheExpiryDateVariableDataForRMAMultiplePanel still takes; the
    /// configurations themselves are FBarcodeConfigurationData.
    /// </summary>
    public class BarcodeConfigurationData
    {
    }
}
