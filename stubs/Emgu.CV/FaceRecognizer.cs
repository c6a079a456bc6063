// Stand-in for Emgu CV's Emgu.CV.Face recognizers: the EigenFaces engine is not rebuilt here. Training
// checks its input and keeps only the sample counts and image size, Write/Read save and load those in a
// small XML file, and Predict recognises nobody (label -1 at an infinite distance).
using System;
using System.Linq;
using System.Xml.Linq;
using Emgu.CV.Util;

namespace Emgu.CV.Face
{
    public abstract class FaceRecognizer : IDisposable
    {
        public struct PredictionResult
        {
            public int Label;
            public double Distance;
        }

        private int samples;
        private int labels;
        private int width;
        private int height;

        public void Train(VectorOfMat images, VectorOfInt labels)
        {
            if (images.Items.Length == 0)
                throw new ArgumentException("No training images were given.");
            if (images.Items.Length != labels.Items.Length)
                throw new ArgumentException("The number of labels must equal the number of images.");
            Mat first = images.Items[0];
            if (images.Items.Any(m => m.Width != first.Width || m.Height != first.Height || m.NumberOfChannels != 1))
                throw new ArgumentException("All training images must be single-channel and of the same size.");
            samples = images.Items.Length;
            this.labels = labels.Items.Distinct().Count();
            width = first.Width;
            height = first.Height;
        }

        public PredictionResult Predict(IInputArray image)
        {
            return new PredictionResult { Label = -1, Distance = double.PositiveInfinity };
        }

        public void Write(string fileName)
        {
            new XElement("model",
                new XAttribute("samples", samples), new XAttribute("labels", labels),
                new XAttribute("width", width), new XAttribute("height", height)).Save(fileName);
        }

        public void Read(string fileName)
        {
            XElement model = XElement.Load(fileName);
            samples = (int)model.Attribute("samples");
            labels = (int)model.Attribute("labels");
            width = (int)model.Attribute("width");
            height = (int)model.Attribute("height");
        }

        public void Dispose() { }
    }

    public class EigenFaceRecognizer : FaceRecognizer
    {
        public EigenFaceRecognizer(int numComponents = 0, double threshold = double.MaxValue) { }
    }
}
