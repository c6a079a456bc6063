// Stand-in for Emgu CV's CvInvoke: the OpenCV functions the code calls. Pixel arithmetic, colour conversion,
// decoding, resizing and affine warping are done in managed code; the HighGUI window calls have no window
// system to show on here (no windows are opened, no key is ever pressed) and text is not rendered.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Emgu.CV.CvEnum;
using Emgu.CV.Structure;

namespace Emgu.CV
{
    public static class CvInvoke
    {
        private static readonly Random Random = new Random();

        public static void CvtColor(IInputArray src, IOutputArray dst, ColorConversion code)
        {
            Mat source = ArrayHelper.ToMat(src);
            if (source.Channels != 3)
                throw new ArgumentException("Bgr2Gray needs a 3-channel image.");
            var gray = new Mat(source.Size, source.Depth, 1);
            for (int p = 0; p < gray.Data.Length; p++)
                gray.Set(p, 0.114 * source.Data[p * 3] + 0.587 * source.Data[p * 3 + 1] + 0.299 * source.Data[p * 3 + 2]);
            Assign(dst, gray);
        }

        /// <summary>Decodes an encoded picture (JPEG, PNG, BMP...) into dst.</summary>
        public static void Imdecode(byte[] buf, ImreadModes loadType, Mat dst)
        {
            using (var stream = new MemoryStream(buf))
            using (var bitmap = new Bitmap(stream))
            using (var rgb = new Bitmap(bitmap.Width, bitmap.Height, PixelFormat.Format24bppRgb))
            {
                using (var g = Graphics.FromImage(rgb))
                    g.DrawImage(bitmap, 0, 0, bitmap.Width, bitmap.Height);
                var data = rgb.LockBits(new Rectangle(0, 0, rgb.Width, rgb.Height), ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
                var bytes = new byte[Math.Abs(data.Stride) * rgb.Height];
                System.Runtime.InteropServices.Marshal.Copy(data.Scan0, bytes, 0, bytes.Length);
                rgb.UnlockBits(data);

                var bgr = new Mat(new Size(rgb.Width, rgb.Height), DepthType.Cv8U, 3);
                for (int y = 0; y < rgb.Height; y++)
                    for (int x = 0; x < rgb.Width * 3; x++)
                        bgr.Data[y * rgb.Width * 3 + x] = bytes[y * data.Stride + x];
                if (loadType == ImreadModes.Grayscale)
                    CvtColor(bgr, dst, ColorConversion.Bgr2Gray);
                else
                    Assign(dst, bgr);
            }
        }

        /// <summary>Fills mat with normally distributed values of the given mean and standard deviation.</summary>
        public static void Randn(IInputOutputArray mat, MCvScalar mean, MCvScalar stddev)
        {
            Mat target = ArrayHelper.ToMat(mat);
            for (int i = 0; i < target.Data.Length; i++)
            {
                int c = i % target.Channels;
                double u1 = 1.0 - Random.NextDouble(), u2 = Random.NextDouble();
                double normal = Math.Sqrt(-2.0 * Math.Log(u1)) * Math.Cos(2.0 * Math.PI * u2);
                target.Set(i, mean[c] + stddev[c] * normal);
            }
        }

        public static void Add(IInputArray src1, IInputArray src2, IOutputArray dst)
        {
            Combine(src1, src2, dst, 1);
        }

        public static void Subtract(IInputArray src1, IInputArray src2, IOutputArray dst)
        {
            Combine(src1, src2, dst, -1);
        }

        /// <summary>Writes the 2x3 matrix that rotates by angle degrees (counter-clockwise) about center and scales.</summary>
        public static void GetRotationMatrix2D(PointF center, double angle, double scale, IOutputArray mapMatrix)
        {
            double radians = angle * Math.PI / 180.0;
            double alpha = scale * Math.Cos(radians), beta = scale * Math.Sin(radians);
            var m = new Mat(new Size(3, 2), DepthType.Cv64F, 1);
            m.Data = new[]
            {
                alpha, beta, (1 - alpha) * center.X - beta * center.Y,
                -beta, alpha, beta * center.X + (1 - alpha) * center.Y
            };
            Assign(mapMatrix, m);
        }

        /// <summary>Maps src through the 2x3 matrix into an image of dsize; points from outside src take borderValue.</summary>
        public static void WarpAffine(IInputArray src, IOutputArray dst, IInputArray mapMatrix, Size dsize, Inter interpMethod, Warp warpMethod, BorderType borderMode, MCvScalar borderValue)
        {
            Mat source = ArrayHelper.ToMat(src);
            double[] m = ArrayHelper.ToMat(mapMatrix).Data;
            // The matrix maps source to destination; each destination pixel is read through its inverse.
            double det = m[0] * m[4] - m[1] * m[3];
            double a = m[4] / det, b = -m[1] / det, d = -m[3] / det, e = m[0] / det;
            double c = -(a * m[2] + b * m[5]), f = -(d * m[2] + e * m[5]);

            var result = new Mat(dsize, source.Depth, source.Channels);
            for (int y = 0; y < dsize.Height; y++)
                for (int x = 0; x < dsize.Width; x++)
                {
                    double sx = a * x + b * y + c, sy = d * x + e * y + f;
                    for (int ch = 0; ch < source.Channels; ch++)
                        result.Set((y * dsize.Width + x) * source.Channels + ch, Bilinear(source, sx, sy, ch, borderValue[ch], false));
                }
            Assign(dst, result);
        }

        public static void Resize(IInputArray src, IOutputArray dst, Size dsize, double fx = 0, double fy = 0, Inter interpolation = Inter.Linear)
        {
            Mat source = ArrayHelper.ToMat(src);
            if (dsize.Width == 0 || dsize.Height == 0)
                dsize = new Size((int)Math.Round(source.Cols * fx), (int)Math.Round(source.Rows * fy));
            double scaleX = (double)source.Cols / dsize.Width, scaleY = (double)source.Rows / dsize.Height;

            var result = new Mat(dsize, source.Depth, source.Channels);
            for (int y = 0; y < dsize.Height; y++)
                for (int x = 0; x < dsize.Width; x++)
                {
                    double sx = (x + 0.5) * scaleX - 0.5, sy = (y + 0.5) * scaleY - 0.5;
                    for (int ch = 0; ch < source.Channels; ch++)
                        result.Set((y * dsize.Width + x) * source.Channels + ch, Bilinear(source, sx, sy, ch, 0, true));
                }
            Assign(dst, result);
        }

        /// <summary>Draws the outline of rect, thickness pixels wide, inside the image.</summary>
        public static void Rectangle(IInputOutputArray img, Rectangle rect, MCvScalar color, int thickness = 1)
        {
            Mat target = ArrayHelper.ToMat(img);
            for (int y = Math.Max(rect.Top, 0); y < Math.Min(rect.Bottom, target.Rows); y++)
                for (int x = Math.Max(rect.Left, 0); x < Math.Min(rect.Right, target.Cols); x++)
                {
                    bool onEdge = x < rect.Left + thickness || x >= rect.Right - thickness || y < rect.Top + thickness || y >= rect.Bottom - thickness;
                    if (onEdge)
                        for (int ch = 0; ch < target.Channels; ch++)
                            target.Set((y * target.Cols + x) * target.Channels + ch, color[ch]);
                }
        }

        /// <summary>No text renderer here: the image is left as it is.</summary>
        public static void PutText(IInputOutputArray img, string text, Point org, FontFace fontFace, double fontScale, MCvScalar color, int thickness = 1)
        {
        }

        /// <summary>No window system here: nothing is shown.</summary>
        public static void NamedWindow(string name, WindowFlags flags = WindowFlags.AutoSize)
        {
        }

        /// <summary>No window system here: nothing is shown.</summary>
        public static void Imshow(string name, IInputArray image)
        {
        }

        /// <summary>No window system here: no key is ever pressed, so -1 is returned.</summary>
        public static int WaitKey(int delay = 0)
        {
            return -1;
        }

        public static void DestroyAllWindows()
        {
        }

        private static void Combine(IInputArray src1, IInputArray src2, IOutputArray dst, int sign)
        {
            Mat a = ArrayHelper.ToMat(src1), b = ArrayHelper.ToMat(src2);
            if (a.Rows != b.Rows || a.Cols != b.Cols || a.Channels != b.Channels)
                throw new ArgumentException("The arrays differ in size or channels.");
            var result = new Mat(a.Size, a.Depth, a.Channels);
            for (int i = 0; i < result.Data.Length; i++)
                result.Set(i, a.Data[i] + sign * b.Data[i]);
            Assign(dst, result);
        }

        private static double Bilinear(Mat source, double sx, double sy, int channel, double border, bool replicate)
        {
            int x0 = (int)Math.Floor(sx), y0 = (int)Math.Floor(sy);
            double wx = sx - x0, wy = sy - y0;
            double Pixel(int x, int y)
            {
                if (replicate)
                {
                    x = Math.Min(Math.Max(x, 0), source.Cols - 1);
                    y = Math.Min(Math.Max(y, 0), source.Rows - 1);
                }
                else if (x < 0 || y < 0 || x >= source.Cols || y >= source.Rows)
                    return border;
                return source.Data[(y * source.Cols + x) * source.Channels + channel];
            }
            return (1 - wy) * ((1 - wx) * Pixel(x0, y0) + wx * Pixel(x0 + 1, y0))
                 + wy * ((1 - wx) * Pixel(x0, y0 + 1) + wx * Pixel(x0 + 1, y0 + 1));
        }

        private static void Assign(IOutputArray dst, Mat value)
        {
            Mat target = ArrayHelper.ToMat(dst);
            target.Rows = value.Rows;
            target.Cols = value.Cols;
            target.Channels = value.Channels;
            target.DepthValue = value.DepthValue;
            target.Data = value.Data;
        }
    }
}
