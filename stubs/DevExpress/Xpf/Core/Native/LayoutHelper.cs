// Stand-in for DevExpress (no maker source): visual-tree search and an SVG loader that renders nothing.
using System;
using System.Windows;
using System.Windows.Media;

namespace DevExpress.Xpf.Core.Native
{
    public static class LayoutHelper
    {
        public static FrameworkElement FindElement(FrameworkElement root, Predicate<FrameworkElement> predicate)
        {
            if (root == null) return null;
            if (predicate(root)) return root;
            int n = VisualTreeHelper.GetChildrenCount(root);
            for (int i = 0; i < n; i++)
            {
                var found = FindElement(VisualTreeHelper.GetChild(root, i) as FrameworkElement, predicate);
                if (found != null) return found;
            }
            return null;
        }

        public static FrameworkElement FindElementByName(FrameworkElement root, string name) => FindElement(root, e => e.Name == name);
    }

    public static class WpfSvgRenderer
    {
        /// <summary>
        /// Always returns null whatever the arguments, where DevExpress renders the SVG at the URI
        /// into an image source.
        /// </summary>
        public static ImageSource CreateImageSource(Uri uri, object palette = null, object state = null, object size = null, object a = null, object b = null, bool c = false) => null;
    }
}
