// Stand-in for Emgu CV's Emgu.CV.Structure: the colour types and the scalar the code uses.
namespace Emgu.CV.Structure
{
    /// <summary>A colour type of an Image: its number of channels.</summary>
    public interface IColor
    {
        int Dimension { get; }
    }

    /// <summary>One grey channel.</summary>
    public struct Gray : IColor
    {
        public int Dimension => 1;
    }

    /// <summary>Blue, green, red channels, in that order.</summary>
    public struct Bgr : IColor
    {
        public int Dimension => 3;
    }

    /// <summary>Up to four channel values.</summary>
    public struct MCvScalar
    {
        public double V0;
        public double V1;
        public double V2;
        public double V3;

        public MCvScalar(double v0, double v1 = 0, double v2 = 0, double v3 = 0)
        {
            V0 = v0; V1 = v1; V2 = v2; V3 = v3;
        }

        internal double this[int channel] => channel == 0 ? V0 : channel == 1 ? V1 : channel == 2 ? V2 : V3;
    }
}
