// Stand-in for Emgu CV's Mat: a dense image matrix of rows x cols pixels with interleaved channels,
// held in managed memory. Values are stored with the saturation rules of their depth (8-bit values are
// rounded and clipped to 0..255).
using System;
using System.Drawing;
using Emgu.CV.CvEnum;
using Emgu.CV.Structure;

namespace Emgu.CV
{
    /// <summary>
    /// Each element is kept as a double in a managed array and rounded or clipped to the depth only
    /// when written, whereas Emgu CV holds native memory of the depth's own element type.
    /// </summary>
    public class Mat : IInputOutputArray, IDisposable
    {
        internal int Rows;
        internal int Cols;
        internal int Channels;
        internal DepthType DepthValue;
        internal double[] Data = new double[0];

        public Mat() { }

        public Mat(Size size, DepthType type, int channels)
        {
            Create(size.Height, size.Width, type, channels);
        }

        /// <summary>The part of <paramref name="mat"/> inside <paramref name="roi"/>.</summary>
        public Mat(Mat mat, Rectangle roi)
        {
            if (roi.X < 0 || roi.Y < 0 || roi.Width < 0 || roi.Height < 0 || roi.Right > mat.Cols || roi.Bottom > mat.Rows)
                throw new ArgumentOutOfRangeException(nameof(roi));
            // Unlike Emgu CV, whose region constructor shares the parent's pixels, this copies the
            // region, so later writes to either Mat don't reach the other.
            Create(roi.Height, roi.Width, mat.DepthValue, mat.Channels);
            for (int y = 0; y < roi.Height; y++)
                Array.Copy(mat.Data, ((roi.Y + y) * mat.Cols + roi.X) * Channels, Data, y * Cols * Channels, Cols * Channels);
        }

        public bool IsEmpty => Data.Length == 0;
        public Size Size => new Size(Cols, Rows);
        public int Width => Cols;
        public int Height => Rows;
        public DepthType Depth => DepthValue;
        public int NumberOfChannels => Channels;

        internal void Create(int rows, int cols, DepthType depth, int channels)
        {
            Rows = rows;
            Cols = cols;
            DepthValue = depth;
            Channels = channels;
            Data = new double[rows * cols * channels];
        }

        internal static double Saturate(double value, DepthType depth)
        {
            switch (depth)
            {
                case DepthType.Cv8U:
                    double rounded = Math.Round(value, MidpointRounding.ToEven);
                    return rounded < 0 ? 0 : rounded > 255 ? 255 : rounded;
                case DepthType.Cv32F:
                    return (float)value;
                default:
                    return value;
            }
        }

        internal void Set(int index, double value)
        {
            Data[index] = Saturate(value, DepthValue);
        }

        /// <summary>Writes value * alpha + beta of every element into dst, at the given depth.</summary>
        public void ConvertTo(IOutputArray dst, DepthType rtype, double alpha = 1, double beta = 0)
        {
            double[] values = new double[Data.Length];
            for (int i = 0; i < values.Length; i++)
                values[i] = Saturate(Data[i] * alpha + beta, rtype);
            Mat target = ArrayHelper.ToMat(dst);
            target.Rows = Rows;
            target.Cols = Cols;
            target.Channels = Channels;
            target.DepthValue = rtype;
            target.Data = values;
        }

        public Mat Clone()
        {
            var copy = new Mat();
            copy.Rows = Rows;
            copy.Cols = Cols;
            copy.Channels = Channels;
            copy.DepthValue = DepthValue;
            copy.Data = (double[])Data.Clone();
            return copy;
        }

        /// <summary>Sets every pixel (or those where the mask is non-zero) to the scalar.</summary>
        public void SetTo(MCvScalar value, IInputArray mask = null)
        {
            Mat maskMat = mask == null ? null : ArrayHelper.ToMat(mask);
            for (int p = 0; p < Rows * Cols; p++)
            {
                if (maskMat != null && maskMat.Data[p * maskMat.Channels] == 0)
                    continue;
                for (int c = 0; c < Channels; c++)
                    Set(p * Channels + c, value[c]);
            }
        }

        public Image<TColor, TDepth> ToImage<TColor, TDepth>()
            where TColor : struct, IColor
            where TDepth : new()
        {
            return new Image<TColor, TDepth>(this);
        }

        /// <summary>
        /// Does nothing here, whereas Emgu CV's Dispose releases the native matrix.
        /// </summary>
        public void Dispose() { }
    }
}
