/*
 * Depth-first search of the WPF visual tree for the first descendant of type T. It checks each
 * child before that child's subtree, and the subtree before the next sibling. The start element
 * itself is never tested, and null means none was found.
 */
using System.Windows;
using System.Windows.Media;

namespace FI_TransDesigner.Helpers
{
    public static class GetVisualObjects
    {
        public static T GetChildOfType<T>(DependencyObject depObj) where T : DependencyObject
        {
            if (depObj == null) return null;

            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(depObj); i++)
            {
                var child = VisualTreeHelper.GetChild(depObj, i);

                var result = (child as T) ?? GetChildOfType<T>(child);
                if (result != null) return result;
            }
            return null;
        }
    }
}
