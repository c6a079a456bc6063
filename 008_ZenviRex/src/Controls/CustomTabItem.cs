/*
 * Tab item that loads CustomTabItemStyle.xaml from the ZenviRex assembly on every construction and
 * applies its "TabItemStyle" entry as its Style.
 */
using System;
using System.Windows.Controls;
using System.Windows;

namespace ZenviRex.Controls
{
    public class CustomTabItem : TabItem
    {
        ResourceDictionary MyStyle = new ResourceDictionary();
        public CustomTabItem()
            : base()
        {
            MyStyle.Source = new Uri("pack://application:,,,/ZenviRex;component/Resources/CustomTabItemStyle.xaml", UriKind.RelativeOrAbsolute);

            this.Style = (Style)MyStyle["TabItemStyle"];
        }
    }
}
