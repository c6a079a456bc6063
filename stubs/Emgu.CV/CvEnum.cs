// Stand-in for Emgu CV's Emgu.CV.CvEnum: only the enum members the code names.
namespace Emgu.CV.CvEnum
{
    public enum DepthType { Cv8U, Cv32F, Cv64F }
    public enum ColorConversion { Bgr2Gray }
    public enum ImreadModes { Grayscale }
    public enum Inter { Linear }
    public enum Warp { Default }
    public enum BorderType { Constant }
    public enum WindowFlags { AutoSize }
    public enum FontFace { HersheySimplex, HersheyPlain }
}
