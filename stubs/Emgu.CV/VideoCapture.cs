// Stand-in for Emgu CV's VideoCapture: a camera device. There is no camera here: the capture never opens
// and gives no frames.
using System;

namespace Emgu.CV
{
    public class VideoCapture : IDisposable
    {
        public VideoCapture(int camIndex = 0) { }

        public bool IsOpened => false;

        /// <summary>Reads the next frame into image; with no camera it stays empty and false is returned.</summary>
        public bool Read(IOutputArray image)
        {
            return false;
        }

        /// <summary>The next frame, or null when there is none.</summary>
        public Mat QueryFrame()
        {
            return null;
        }

        public void Dispose() { }
    }
}
