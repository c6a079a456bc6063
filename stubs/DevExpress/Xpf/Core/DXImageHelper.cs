// Stand-in for DevExpress (no maker source): the maker's image gallery is not shipped, so lookups find no image.
using System;
using System.Windows.Media;
using DevExpress.Utils.Design;

namespace DevExpress.Xpf.Core
{
    public static class DXImageHelper
    {
        public static ImageSource GetImageSource(string id, ImageSize size = ImageSize.Default, ImageType type = ImageType.Colored) => null;
        public static Uri GetImageUri(string path) => string.IsNullOrEmpty(path) ? null : new Uri(path, UriKind.RelativeOrAbsolute);
    }
}
