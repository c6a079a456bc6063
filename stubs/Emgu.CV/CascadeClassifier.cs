// Stand-in for Emgu CV's CascadeClassifier: the Haar-cascade object detector, an engine that is not rebuilt
// here. The classifier file must exist, as for the real one; detection finds nothing.
using System;
using System.Drawing;
using System.IO;

namespace Emgu.CV
{
    public class CascadeClassifier : IDisposable
    {
        public CascadeClassifier(string fileName)
        {
            if (!File.Exists(fileName))
                throw new FileNotFoundException("Cascade classifier file not found.", fileName);
        }

        /// <summary>The rectangles of the objects found in image: none, with no detector engine here.</summary>
        public Rectangle[] DetectMultiScale(IInputArray image, double imageScaleFactor = 1.1, int minNeighbors = 3, Size minSize = default, Size maxSize = default)
        {
            return new Rectangle[0];
        }

        public void Dispose() { }
    }
}
