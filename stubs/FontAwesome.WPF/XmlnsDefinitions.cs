// Stand-in for FontAwesome.WPF: maps its XAML namespace onto the stand-in's CLR namespace.
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.fontawesome.io/icons/", "FontAwesome.WPF")]
