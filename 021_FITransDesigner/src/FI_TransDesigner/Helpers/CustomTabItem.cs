using System;
using System.Windows;
using System.Windows.Controls;

namespace FI_TransDesigner.Helpers
{
    /// <summary>
    /// Tab item that loads its style from the masters' tab item style (ZenviRex).
    /// </summary>
    public class CustomTabItem : TabItem
    {
        ResourceDictionary MyStyle = new ResourceDictionary();
        public CustomTabItem()
        {
            MyStyle.Source = new Uri("pack://application:,,,/ZenviRex;component/Resources/CustomTabItemStyle.xaml", UriKind.RelativeOrAbsolute);
            // Throws if the resource has no "TabItemStyle" key or the file cannot be loaded.
            this.Style = (Style)MyStyle["TabItemStyle"];
        }       
    }
}
