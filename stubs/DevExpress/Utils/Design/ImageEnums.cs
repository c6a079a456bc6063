// Stand-in for DevExpress (no maker source): image size/type and three-state boolean enums.
namespace DevExpress.Utils.Design
{
    public enum ImageSize { Default, Size16x16, Size32x32 }
    public enum ImageType { Colored, GrayScaled }
}

namespace DevExpress.Utils
{
    public enum DefaultBoolean { True, False, Default }
}
