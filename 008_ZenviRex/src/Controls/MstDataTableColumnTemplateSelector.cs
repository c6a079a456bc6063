/*
 * Chooses the DataTemplate that builds each column of a DevExpress grid from an MstDTGridColumn
 * item. A column whose Tag holds FMstColumnPropertiesData is sorted by the name
 * FDataTypeNames.Meant returns for its DataType. The combo kinds get a template whose XAML is
 * assembled at run time, so the column name can sit inside a binding path. Every other column uses
 * a keyed template from a resource dictionary. Any exception is shown in a message box and null is
 * returned.
 */
using DevExpress.Xpf.Grid;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using ZenviRex.Controls;
using ZenviRex.MstByDataTables;
using System.Windows.Markup;
using ZenviRex.MastersData;

namespace ZenviRex.Controls
{
    public class MstDataTableColumnTemplateSelector : DataTemplateSelector
    {
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            try
            {
                // The item must be an MstDTGridColumn; anything else throws InvalidCastException
                // here and ends in the message box.
                MstDTGridColumn gridColumn = (MstDTGridColumn)((MstDTGridColumn)item);
                ResourceDictionary dictionary = new ResourceDictionary();
                // The dictionary is loaded from the application's pack URI on every call, and it
                // is built even when a combo template is returned instead.
                dictionary.Source = new Uri("pack://application:,,,/ZenviRex;component/Resources/MstDataTableGridTemplates.xaml", UriKind.RelativeOrAbsolute);
                if (gridColumn.Tag != null && gridColumn.Tag is FMstColumnPropertiesData)
                {
                    FMstColumnPropertiesData fMstColumnPropertiesData = gridColumn.Tag as FMstColumnPropertiesData;
                    if (fMstColumnPropertiesData != null)
                    {
                        // Combo and ComboGroup map to the plain combo editor, and ComboWithGroup
                        // and CustomCombo map to the custom one; any other name takes the default
                        // template.
                        switch (CalroVio.Enums.FDataTypeNames.Meant(fMstColumnPropertiesData.DataType))
                        {
                            case "Combo":
                            case "ComboGroup":
                                {
                                    return GetComboBoxTemplate(fMstColumnPropertiesData.ColumnName);
                                }
                            case "ComboWithGroup":
                            case "CustomCombo":
                                {
                                    return GetCustomComboBoxTemplate(fMstColumnPropertiesData.ColumnName);
                                }
                            default:
                                {
                                    // The key is the Settings value's text plus "ColumnTemplate",
                                    // so a Settings value named Text looks up
                                    // "TextColumnTemplate". A key that is not in the dictionary
                                    // yields null from the indexer, and casting null gives a null
                                    // template rather than an exception.
                                    return (DataTemplate)dictionary[gridColumn.Settings.ToString() + "ColumnTemplate"];
                                }
                        }
                    }
                    else
                    {
                        return (DataTemplate)dictionary[gridColumn.Settings.ToString() + "ColumnTemplate"];
                    }

                }
                else
                {
                    // A column with no Tag, or with a Tag of another type, also takes the
                    // Settings-keyed template.
                    return (DataTemplate)dictionary[gridColumn.Settings.ToString() + "ColumnTemplate"];
                }


            }
            catch (Exception ex)
            {
                // Errors are shown to the user rather than rethrown, and execution falls through
                // to return null.
                MessageBox.Show(ex.ToString());
            }
            return null;
        }

        /// <summary>
        /// Used for ComboWithGroup and CustomCombo columns. The cell is drawn with the
        /// MstDataTableGridCustomComboBoxColumn editor, whose Tag is bound to the DataContext of
        /// the enclosing GridControl.
        /// </summary>
        private DataTemplate GetCustomComboBoxTemplate(string columnName)
        {
            // The column name is spliced into the binding path, so a column "Unit" binds
            // ItemsSource to View.DataContext.ComboItemsList[Unit]; the name must not contain
            // characters such as ']' or quotes that would break the parse. The outer column binds
            // its FieldName, Header, ReadOnly, Width and Tag through the dxci DataContext attached
            // property on itself.
            string xaml = @"<DataTemplate x:Key=""CustomComboColumnTemplate"">                   
         <ContentControl>
            <cf:FIMstDevExpGridColumn FieldName=""{Binding Path=(dxci:DependencyObjectExtensions.DataContext).FieldName, RelativeSource={RelativeSource Self}}""
                            Header=""{Binding Path=(dxci:DependencyObjectExtensions.DataContext).Header, RelativeSource={RelativeSource Self}}""
                            ReadOnly=""{Binding Path=(dxci:DependencyObjectExtensions.DataContext).ReadOnly, RelativeSource={RelativeSource Self}}""
                            Width=""{Binding Path=(dxci:DependencyObjectExtensions.DataContext).Width, RelativeSource={RelativeSource Self}}""
                            Tag=""{Binding Path=(dxci:DependencyObjectExtensions.DataContext).Tag, RelativeSource={RelativeSource Self}}""
                            >
                <dxg:GridColumn.CellTemplate>
                    <DataTemplate>
                        <cf:MstDataTableGridCustomComboBoxColumn x:Name=""PART_Editor"" AllowSpinOnMouseWheel=""False""                                                                  
                                                                 Tag=""{Binding Path=DataContext, RelativeSource={RelativeSource AncestorType=dxg:GridControl}}""
                                                                 DisplayMember=""Name"" ValueMember=""Id""
                                                                 ItemsSource=""{Binding Path=View.DataContext.ComboItemsList[" + columnName + @"]}"">
                        </cf:MstDataTableGridCustomComboBoxColumn>
                    </DataTemplate>
                </dxg:GridColumn.CellTemplate>
            </cf:FIMstDevExpGridColumn>
        </ContentControl>
    </DataTemplate>";



            // Every prefix the string uses (x, dxg, dxci, cf) must be registered here, because
            // XamlReader.Parse has no surrounding document to resolve them from; cf points at this
            // assembly's ZenviRex.Controls namespace.
            ParserContext context = new ParserContext();
            context.XmlnsDictionary.Add("", "http://schemas.microsoft.com/winfx/2006/xaml/presentation");
            context.XmlnsDictionary.Add("x", "http://schemas.microsoft.com/winfx/2006/xaml");
            context.XmlnsDictionary.Add("dxg", "http://schemas.devexpress.com/winfx/2008/xaml/grid");
            context.XmlnsDictionary.Add("dxe", "http://schemas.devexpress.com/winfx/2008/xaml/editors");
            context.XmlnsDictionary.Add("dx", "http://schemas.devexpress.com/winfx/2008/xaml/core");
            context.XmlnsDictionary.Add("dxci", "http://schemas.devexpress.com/winfx/2008/xaml/core/internal");
            context.XmlnsDictionary.Add("dxmvvm", "http://schemas.devexpress.com/winfx/2008/xaml/mvvm");
            context.XmlnsDictionary.Add("cf", "clr-namespace:ZenviRex.Controls;assembly=ZenviRex");

            // The string is parsed on each call, so every selected combo column gets a fresh
            // DataTemplate instance.
            return (DataTemplate)XamlReader.Parse(xaml, context);
        }

        /// <summary>
        /// Builds the same structure as GetCustomComboBoxTemplate, but with the
        /// MstDataTableGridComboBoxColumn editor, for Combo and ComboGroup columns.
        /// </summary>
        private DataTemplate GetComboBoxTemplate(string columnName)
        {
            string xaml = @" <DataTemplate x:Key=""ComboColumnTemplate"">
        <ContentControl>
            <cf:FIMstDevExpGridColumn FieldName=""{Binding Path=(dxci:DependencyObjectExtensions.DataContext).FieldName, RelativeSource={RelativeSource Self}}""
                            Header=""{Binding Path=(dxci:DependencyObjectExtensions.DataContext).Header, RelativeSource={RelativeSource Self}}""
                            ReadOnly=""{Binding Path=(dxci:DependencyObjectExtensions.DataContext).ReadOnly, RelativeSource={RelativeSource Self}}""
                            Width=""{Binding Path=(dxci:DependencyObjectExtensions.DataContext).Width, RelativeSource={RelativeSource Self}}""
                            Tag=""{Binding Path=(dxci:DependencyObjectExtensions.DataContext).Tag, RelativeSource={RelativeSource Self}}"">
                <dxg:GridColumn.CellTemplate>
                    <DataTemplate>
                        <cf:MstDataTableGridComboBoxColumn x:Name=""PART_Editor"" AllowSpinOnMouseWheel=""False"" 
                                               Tag=""{Binding Path=DataContext, RelativeSource={RelativeSource AncestorType=dxg:GridControl}}""
                                               DisplayMember=""Name"" ValueMember=""Id""
                                               ItemsSource=""{Binding Path=View.DataContext.ComboItemsList[" + columnName + @"]}"">
                        </cf:MstDataTableGridComboBoxColumn>
                    </DataTemplate>
                </dxg:GridColumn.CellTemplate>
            </cf:FIMstDevExpGridColumn>
        </ContentControl>
    </DataTemplate>";



            // This is the same namespace set as in GetCustomComboBoxTemplate; both lists must
            // change together with their XAML strings.
            ParserContext context = new ParserContext();
            context.XmlnsDictionary.Add("", "http://schemas.microsoft.com/winfx/2006/xaml/presentation");
            context.XmlnsDictionary.Add("x", "http://schemas.microsoft.com/winfx/2006/xaml");
            context.XmlnsDictionary.Add("dxg", "http://schemas.devexpress.com/winfx/2008/xaml/grid");
            context.XmlnsDictionary.Add("dxe", "http://schemas.devexpress.com/winfx/2008/xaml/editors");
            context.XmlnsDictionary.Add("dx", "http://schemas.devexpress.com/winfx/2008/xaml/core");
            context.XmlnsDictionary.Add("dxci", "http://schemas.devexpress.com/winfx/2008/xaml/core/internal");
            context.XmlnsDictionary.Add("dxmvvm", "http://schemas.devexpress.com/winfx/2008/xaml/mvvm");
            context.XmlnsDictionary.Add("cf", "clr-namespace:ZenviRex.Controls;assembly=ZenviRex");

            return (DataTemplate)XamlReader.Parse(xaml, context);
        }
    }
}
