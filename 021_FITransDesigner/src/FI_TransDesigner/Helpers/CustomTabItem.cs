using System;
using System.Windows;
using System.Windows.Controls;

namespace FI_TransDesigner.Helpers
{
    /// <summary>
    /// Tab item that loads its style from a XAML resource in the FI_TransDesigner assembly.
    /// </summary>
    public class CustomTabItem : TabItem
    {
        ResourceDictionary MyStyle = new ResourceDictionary();
        public CustomTabItem()
        {
            MyStyle.Source = new Uri("pack://application:,,,/FI_TransDesigner;component/Resources/CustomTabItemStyle.xaml", UriKind.RelativeOrAbsolute);
            // Throws if the resource has no "TabItemStyle" key or the file cannot be loaded.
            this.Style = (Style)MyStyle["TabItemStyle"];
        }       
    }
}
