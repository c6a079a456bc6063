// Stand-in for Emgu CV's Image<TColor, TDepth>: a typed view over a Mat of TColor's channel count and
// TDepth's depth (byte or float), with the crop, colour conversion and resize the code uses.
using System;
using System.Drawing;
using Emgu.CV.CvEnum;
using Emgu.CV.Structure;

namespace Emgu.CV
{
    /// <summary>
    /// A typed copy of a Mat, converted when built to TColor's channel count and TDepth's depth;
    /// only one-to-three and three-to-one channel changes are done, and any other change throws
    /// NotSupportedException, where Emgu CV converts between many more colour types.
    /// </summary>
    public class Image<TColor, TDepth> : IInputOutputArray, IHasMat, IDisposable
        where TColor : struct, IColor
        where TDepth : new()
    {
        /// <summary>Takes a copy of mat converted to this image's channels and depth.</summary>
        internal Image(Mat mat)
        {
            Mat = Convert(mat, new TColor().Dimension, DepthOf(typeof(TDepth)));
        }

        public Mat Mat { get; }
        public int Width => Mat.Cols;
        public int Height => Mat.Rows;

        /// <summary>The pixel values, row by row, as bytes.</summary>
        public byte[] Bytes
        {
            get
            {
                // Unlike Emgu CV, which gives the raw data bytes, this gives one byte per value,
                // rounded and clipped to 0..255, so a float image also yields one byte per value.
                var bytes = new byte[Mat.Data.Length];
                for (int i = 0; i < bytes.Length; i++)
                    bytes[i] = (byte)Mat.Saturate(Mat.Data[i], DepthType.Cv8U);
                return bytes;
            }
        }

        public Image<TColor, TDepth> Copy(Rectangle roi)
        {
            return new Image<TColor, TDepth>(new Mat(Mat, roi));
        }

        public Image<TOtherColor, TOtherDepth> Convert<TOtherColor, TOtherDepth>()
            where TOtherColor : struct, IColor
            where TOtherDepth : new()
        {
            return new Image<TOtherColor, TOtherDepth>(Mat);
        }

        public Image<TColor, TDepth> Resize(int width, int height, Inter interpolationType)
        {
            var resized = new Mat();
            CvInvoke.Resize(Mat, resized, new Size(width, height), 0, 0, interpolationType);
            return new Image<TColor, TDepth>(resized);
        }

        public void Dispose() { }

        private static DepthType DepthOf(Type depth)
        {
            if (depth == typeof(byte)) return DepthType.Cv8U;
            if (depth == typeof(float)) return DepthType.Cv32F;
            if (depth == typeof(double)) return DepthType.Cv64F;
            throw new NotSupportedException("Unsupported image depth " + depth);
        }

        private static Mat Convert(Mat source, int channels, DepthType depth)
        {
            Mat colour;
            if (source.Channels == channels)
                colour = source;
            else if (source.Channels == 3 && channels == 1)
            {
                colour = new Mat();
                CvInvoke.CvtColor(source, colour, ColorConversion.Bgr2Gray);
            }
            else if (source.Channels == 1 && channels == 3)
            {
                colour = new Mat(source.Size, source.Depth, 3);
                for (int p = 0; p < source.Data.Length; p++)
                    for (int c = 0; c < 3; c++)
                        colour.Data[p * 3 + c] = source.Data[p];
            }
            else
                throw new NotSupportedException("Cannot convert " + source.Channels + " channels to " + channels);

            var result = new Mat();
            colour.ConvertTo(result, depth);
            return result;
        }
    }
}
