using System.Collections.Generic;

namespace IxneTor.Barcodes.Symbologies
{
    /// <summary>
    /// A symbology: turns RawData into modules ("1" bar, "0" space).
    /// </summary>
    internal interface IBarcode
    {
        string Encoded_Value { get; }
        string RawData { get; }
        List<string> Errors { get; }
    }

    /// <summary>
    /// What every symbology shares: the data, the encoded modules and the errors met while encoding.
    /// </summary>
    internal abstract class BarcodeCommon
    {
        protected string rawData = string.Empty;
        protected List<string> errors = new List<string>();

        public string RawData { get { return rawData; } }
        public List<string> Errors { get { return errors; } }
        public virtual string Encoded_Value { get { return string.Empty; } }

        protected void Error(string message)
        {
            errors.Add(message);
            throw new System.ArgumentException(message);
        }
    }
}
