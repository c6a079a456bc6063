/*
 * Chooses the WPF DataTemplate that renders each column of the designer's DevExpress grid, working
 * from the FIGridColumn passed in as the item. SelectTemplate reads the TransColumnPropertiesData
 * held in the column's Tag. Combo-style columns get a template that is built as a XAML string and
 * parsed at run time with XamlReader and a ParserContext mapping the prefixes the string uses.
 * Every other column gets a template looked up by name in a shared resource dictionary. Lookup
 * combos also pick one of four popup layouts by the column's master type id. Nothing is cached, so
 * every call loads the dictionary and parses its XAML again.
 */
using DevExpress.Xpf.Grid;
using CalroVio;
using CalveRel.Constants;
using FI_TransDesigner.Helpers;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace FI_TransDesigner.CustomControls
{
    // FI_TransDesigner.Enums hides the project-wide alias Enums (CalroVio.Enums) in this namespace
    using Enums = CalroVio.Enums;
    /// <summary>
    /// Runs as the item template selector for grid columns, so it is called once per column item
    /// that WPF asks to render. It holds no state between calls, and each result is a new template
    /// object.
    /// </summary>
    public class ColumnTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// Decides in two steps. The first is whether the column's Tag carries
        /// TransColumnPropertiesData; the second is which combo kind its DataType means. Only the
        /// three combo kinds get a generated template. Every other path ends in the same name-based
        /// dictionary lookup, so a new plain column type needs only a matching key in the resource
        /// file, not a change here.
        /// </summary>
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // The hard cast is a precondition: any item that is not an FIGridColumn throws
            // InvalidCastException here. A null item passes the cast but fails on the Tag access
            // below.
            FIGridColumn gridColumn = (FIGridColumn)item;

            // Setting Source loads the resource file right away, for every column, before any
            // branch runs. A missing or malformed file therefore fails here even for combo
            // columns, which never read from res.
            var res = new ResourceDictionary
            {
                Source = new Uri("pack://application:,,,/GarbeVik;component/FI_TransDesigner/Resources/FIAdvGridTemplates.xaml", UriKind.RelativeOrAbsolute)
            };

            // The is test is false for a null Tag and for a Tag of any other type. Either case
            // drops to the shared template at the end.
            if (gridColumn.Tag != null && gridColumn.Tag is TransColumnPropertiesData)
            {
                TransColumnPropertiesData colData = gridColumn.Tag as TransColumnPropertiesData;
                if (colData != null)
                {
                    // The match is on the member the DataType means (ComboBox is Combo) and is
                    // case-sensitive: a name that means none, such as "Lookupcombo", falls to the
                    // default branch and gets the plain shared template instead of a drop-down.
                    switch (CalroVio.Enums.FDataTypeNames.Meant(colData.DataType))
                    {
                        // Builds a custom combo whose display member can be set per column through
                        // colData.DisplayMemberPath.
                        case "CustomCombo":
                            return GetCustomComboBoxTemplate(colData);
                        // Builds a plain combo. Only the column name is passed, because the
                        // template fixes DisplayMember to Name and ValueMember to Id.
                        case "Combo":
                            return GetComboBoxTemplate(colData.ColumnName);
                        // Builds a lookup combo. The whole colData is passed as well as the name,
                        // because the popup layout depends on colData.MstTypeGroup.Id.
                        case "LookUpCombo":
                            return GetLookupComboBoxTemplate(colData.ColumnName, colData);
                        default:
                            // The key is the Settings value's text plus the suffix
                            // "ColumnTemplate". For example, a Settings value whose ToString gives
                            // "Text" looks up "TextColumnTemplate". The ResourceDictionary indexer
                            // returns null for an absent key, and the cast keeps that null, so a
                            // Settings value with no matching entry in the resource file yields no
                            // template rather than an exception.
                            return (DataTemplate)res[(gridColumn.Settings.ToString() + "ColumnTemplate")];
                    } 
                }
                // Uses the same Settings-based key as the default branch, so a tagged column that
                // is not a combo renders exactly like an untagged one.
                return (DataTemplate)res[(gridColumn.Settings.ToString() + "ColumnTemplate")];
            }
            // Untagged columns, and columns whose Tag is some other type, are keyed only by
            // Settings.
            return (DataTemplate)res[(gridColumn.Settings.ToString() + "ColumnTemplate")];

        }

        /// <summary>
        /// Produces a lookup-combo cell template whose drop-down is a small grid. All four layouts
        /// share one outer shape: a ContentControl wrapping an FIDevExpGridColumn with an
        /// FIGridLookUpComboBoxColumn editor named PART_Editor, and ValueMember Id. They differ
        /// only in DisplayMember and in the popup's columns and headers. All four strings are built
        /// on every call, but only the one chosen by typeId is parsed.
        /// </summary>
        private DataTemplate GetLookupComboBoxTemplate(string columnName, TransColumnPropertiesData colData)
        {
            // MstTypeGroup must be set on every lookup column; a null here throws before any
            // template is built. The long Id is the only input that selects the layout.
            long typeId = colData.MstTypeGroup.Id;

            // Each outer property (FieldName through TabStop) binds through
            // dxci:DependencyObjectExtensions.DataContext on the element itself, so the generated
            // column takes its settings from whatever data context it receives. FieldName goes to
            // cf:GridBindingHelper.ComplexFieldName rather than to FieldName directly. columnName
            // is spliced in as a binding indexer: a name such as Branch becomes
            // View.DataContext.ComboItemsList[Branch], so the name must contain no ], quote or
            // other character that would end the attribute or path, or Parse throws.
            string lookUpComboBoxXamlMemberShip = "<DataTemplate x:Key=\"LookUpComboColumnTemplate\">     \r\n" +
                                              "<ContentControl>\r\n" +
                                                  "<cf:FIDevExpGridColumn cf:GridBindingHelper.ComplexFieldName=\"{Binding Path=(dxci:DependencyObjectExtensions.DataContext).FieldName, RelativeSource={RelativeSource Self}}\"\r\n" +
                                                              "Header=\"{Binding Path=(dxci:DependencyObjectExtensions.DataContext).Header, RelativeSource={RelativeSource Self}}\"\r\n" +
                                                              "ReadOnly=\"{Binding Path=(dxci:DependencyObjectExtensions.DataContext).ReadOnly, RelativeSource={RelativeSource Self}}\"\r\n" +
                                                              "Width=\"{Binding Path=(dxci:DependencyObjectExtensions.DataContext).Width, RelativeSource={RelativeSource Self}}\"\r\n" +
                                                              "Tag=\"{Binding Path=(dxci:DependencyObjectExtensions.DataContext).Tag, RelativeSource={RelativeSource Self}}\"\r\n" +
                                                              "TabStop=\"{Binding Path=(dxci:DependencyObjectExtensions.DataContext).TabStop, RelativeSource={RelativeSource Self}}\"\r\n" +
                                                              "UnboundType=\"Object\">                  \r\n" +
                                                      "<dxg:GridColumn.CellTemplate>\r\n" +
                                                          "<DataTemplate>\r\n" +
                                                                 "<cf:FIGridLookUpComboBoxColumn x:Name=\"PART_Editor\" AllowSpinOnMouseWheel=\"False\"\r\n" +
                                                                               "Tag=\"{Binding Path=DataContext, RelativeSource={RelativeSource AncestorType=dxg:GridControl}}\" \r\n" +
                                                                               "DisplayMember=\"Name\" ValueMember=\"Id\"\r\n" +
                                                                               "ItemsSource=\"{Binding Path=View.DataContext.ComboItemsList[" + columnName + "]}\">\r\n" +
                                                              "<cf:FIGridLookUpComboBoxColumn.PopupContentTemplate>           \r\n" +
                                                                        "<ControlTemplate x:Key=\"popupTemplate\">      \r\n" +
                                            "<dxg:GridControl Name=\"PART_GridControl\" AutoGenerateColumns=\"None\">\r\n" +
                                                "<dxg:GridControl.Columns>\r\n" +
                                                    "<dxg:GridColumn FieldName=\"Name\" Header = \"Member Ship No\" Width=\"200\" >                 \r\n" +
                                                    "</dxg:GridColumn>\r\n" +
                                                    "<dxg:GridColumn FieldName=\"Code\" Header = \"Name\" Width=\"150\" >                  \r\n" +
                                                    "</dxg:GridColumn>\r\n" +
                                                    "<dxg:GridColumn FieldName=\"Description\" Header = \"Mobile No\" Width=\"150\">                  \r\n" +
                                                    "</dxg:GridColumn>\r\n" +
                                                "</dxg:GridControl.Columns>\r\n" +
                                                "<dxg:GridControl.View>\r\n" +
                                                    "<dxg:TableView ShowIndicator=\"False\" IsColumnMenuEnabled=\"False\" />\r\n" +
                                                "</dxg:GridControl.View>\r\n" +
                                            "</dxg:GridControl>\r\n" +
                                        "</ControlTemplate>\r\n" +
                            "</cf:FIGridLookUpComboBoxColumn.PopupContentTemplate>          \r\n" +
                                                                     "</cf:FIGridLookUpComboBoxColumn>\r\n" +
                                                                  "</DataTemplate>\r\n" +
                                                              "</dxg:GridColumn.CellTemplate> \r\n" +
                                                      "</cf:FIDevExpGridColumn>\r\n" +
                                                  "</ContentControl>" +
                                              "</DataTemplate>";

            // Differs from the membership layout in three ways. The shown value comes from the
            // nested path Group.Name. The popup lists Group.Name, Code, Name and Description, with
            // the Name column present but hidden through Visible=false. Code is headed "Account
            // No" here instead of "Name".
            string lookUpComboBoxXamlGroupMaster = "<DataTemplate x:Key=\"LookUpComboColumnTemplate\">     \r\n" +
                                              "<ContentControl>\r\n" +
                                                  "<cf:FIDevExpGridColumn cf:GridBindingHelper.ComplexFieldName=\"{Binding Path=(dxci:DependencyObjectExtensions.DataContext).FieldName, RelativeSource={RelativeSource Self}}\"\r\n" +
                                                              "Header=\"{Binding Path=(dxci:DependencyObjectExtensions.DataContext).Header, RelativeSource={RelativeSource Self}}\"\r\n" +
                                                              "ReadOnly=\"{Binding Path=(dxci:DependencyObjectExtensions.DataContext).ReadOnly, RelativeSource={RelativeSource Self}}\"\r\n" +
                                                              "Width=\"{Binding Path=(dxci:DependencyObjectExtensions.DataContext).Width, RelativeSource={RelativeSource Self}}\"\r\n" +
                                                              "Tag=\"{Binding Path=(dxci:DependencyObjectExtensions.DataContext).Tag, RelativeSource={RelativeSource Self}}\"\r\n" +
                                                              "TabStop=\"{Binding Path=(dxci:DependencyObjectExtensions.DataContext).TabStop, RelativeSource={RelativeSource Self}}\"\r\n" +
                                                              "UnboundType=\"Object\">                  \r\n" +
                                                      "<dxg:GridColumn.CellTemplate>\r\n" +
                                                          "<DataTemplate>\r\n" +
                                                                 "<cf:FIGridLookUpComboBoxColumn x:Name=\"PART_Editor\" AllowSpinOnMouseWheel=\"False\"\r\n" +
                                                                               "Tag=\"{Binding Path=DataContext, RelativeSource={RelativeSource AncestorType=dxg:GridControl}}\" \r\n" +
                                                                               "DisplayMember=\"Group.Name\" ValueMember=\"Id\"\r\n" +
                                                                               "ItemsSource=\"{Binding Path=View.DataContext.ComboItemsList[" + columnName + "]}\">\r\n" +
                                                              "<cf:FIGridLookUpComboBoxColumn.PopupContentTemplate>           \r\n" +
                                                                        "<ControlTemplate x:Key=\"popupTemplate\">      \r\n" +
                                            "<dxg:GridControl Name=\"PART_GridControl\" AutoGenerateColumns=\"None\">\r\n" +
                                                "<dxg:GridControl.Columns>\r\n" +
                                            "<dxg:GridColumn FieldName=\"Group.Name\" Header = \"Name\" Width=\"150\">                  \r\n" +
                                    "</dxg:GridColumn>                                \r\n" +
                                    "<dxg:GridColumn FieldName=\"Code\" Header = \"Account No\" Width=\"150\" >                  \r\n" +
                                    "</dxg:GridColumn>\r\n" +
                            "<dxg:GridColumn FieldName=\"Name\" Header = \"Loan No\" Width=\"200\"  Visible=\"false\">                 \r\n" +
                                    "</dxg:GridColumn>                    \r\n" +
                                    "<dxg:GridColumn FieldName=\"Description\" Header = \"Mobile No\" Width=\"150\">                  \r\n" +
                                    "</dxg:GridColumn>                " +
                                                "</dxg:GridControl.Columns>\r\n" +
                                                "<dxg:GridControl.View>\r\n" +
                                                    "<dxg:TableView ShowIndicator=\"False\" IsColumnMenuEnabled=\"False\" />\r\n" +
                                                "</dxg:GridControl.View>\r\n" +
                                            "</dxg:GridControl>\r\n" +
                                        "</ControlTemplate>\r\n" +
                            "</cf:FIGridLookUpComboBoxColumn.PopupContentTemplate>          \r\n" +
                                                                     "</cf:FIGridLookUpComboBoxColumn>\r\n" +
                                                                  "</DataTemplate>\r\n" +
                                                              "</dxg:GridColumn.CellTemplate> \r\n" +
                                                      "</cf:FIDevExpGridColumn>\r\n" +
                                                  "</ContentControl>" +
                                              "</DataTemplate>";


            // Has only two popup columns, Name and Code, headed "Batch No" and "Batch Bal Qty".
            // Code carries UnboundType decimal, while the other layouts leave their popup columns
            // untyped. There is no Description column.
            string lookUpComboBoxXamlBatchMaster = "<DataTemplate x:Key=\"LookUpComboColumnTemplate\">     \r\n" +
                                              "<ContentControl>\r\n" +
                                                  "<cf:FIDevExpGridColumn cf:GridBindingHelper.ComplexFieldName=\"{Binding Path=(dxci:DependencyObjectExtensions.DataContext).FieldName, RelativeSource={RelativeSource Self}}\"\r\n" +
                                                              "Header=\"{Binding Path=(dxci:DependencyObjectExtensions.DataContext).Header, RelativeSource={RelativeSource Self}}\"\r\n" +
                                                              "ReadOnly=\"{Binding Path=(dxci:DependencyObjectExtensions.DataContext).ReadOnly, RelativeSource={RelativeSource Self}}\"\r\n" +
                                                              "Width=\"{Binding Path=(dxci:DependencyObjectExtensions.DataContext).Width, RelativeSource={RelativeSource Self}}\"\r\n" +
                                                              "Tag=\"{Binding Path=(dxci:DependencyObjectExtensions.DataContext).Tag, RelativeSource={RelativeSource Self}}\"\r\n" +
                                                              "TabStop=\"{Binding Path=(dxci:DependencyObjectExtensions.DataContext).TabStop, RelativeSource={RelativeSource Self}}\"\r\n" +
                                                              "UnboundType=\"Object\">                  \r\n" +
                                                      "<dxg:GridColumn.CellTemplate>\r\n" +
                                                          "<DataTemplate>\r\n" +
                                                                 "<cf:FIGridLookUpComboBoxColumn x:Name=\"PART_Editor\" AllowSpinOnMouseWheel=\"False\"\r\n" +
                                                                               "Tag=\"{Binding Path=DataContext, RelativeSource={RelativeSource AncestorType=dxg:GridControl}}\" \r\n" +
                                                                               "DisplayMember=\"Name\" ValueMember=\"Id\"\r\n" +
                                                                               "ItemsSource=\"{Binding Path=View.DataContext.ComboItemsList[" + columnName + "]}\">\r\n" +
                                                              "<cf:FIGridLookUpComboBoxColumn.PopupContentTemplate>           \r\n" +
                                                                        "<ControlTemplate x:Key=\"popupTemplate\">      \r\n" +
                                            "<dxg:GridControl Name=\"PART_GridControl\" AutoGenerateColumns=\"None\">\r\n" +
                                                "<dxg:GridControl.Columns>\r\n" +
                                                    "<dxg:GridColumn FieldName=\"Name\" Header = \"Batch No\" Width=\"200\" >                 \r\n" +
                                                    "</dxg:GridColumn>\r\n" +
                                                    "<dxg:GridColumn FieldName=\"Code\" Header = \"Batch Bal Qty\" Width=\"150\" UnboundType=\"decimal\">                  \r\n" +
                                                    "</dxg:GridColumn>" +
                                                "</dxg:GridControl.Columns>\r\n" +
                                                "<dxg:GridControl.View>\r\n" +
                                                    "<dxg:TableView  ShowIndicator=\"False\" IsColumnMenuEnabled=\"False\" />\r\n" +
                                                "</dxg:GridControl.View>\r\n" +
                                            "</dxg:GridControl>\r\n" +
                                        "</ControlTemplate>\r\n" +
                            "</cf:FIGridLookUpComboBoxColumn.PopupContentTemplate>          \r\n" +
                                                                     "</cf:FIGridLookUpComboBoxColumn>\r\n" +
                                                                  "</DataTemplate>\r\n" +
                                                              "</dxg:GridColumn.CellTemplate> \r\n" +
                                                      "</cf:FIDevExpGridColumn>\r\n" +
                                                  "</ContentControl>" +
                                              "</DataTemplate>";

            // Used for every type id that matches none of the three tests below. Its popup headers
            // simply repeat the field names Name, Code and Description.
            string lookUpComboBoxXamlDefault = "<DataTemplate x:Key=\"LookUpComboColumnTemplate\">     \r\n" +
                                              "<ContentControl>\r\n" +
                                                  "<cf:FIDevExpGridColumn cf:GridBindingHelper.ComplexFieldName=\"{Binding Path=(dxci:DependencyObjectExtensions.DataContext).FieldName, RelativeSource={RelativeSource Self}}\"\r\n" +
                                                              "Header=\"{Binding Path=(dxci:DependencyObjectExtensions.DataContext).Header, RelativeSource={RelativeSource Self}}\"\r\n" +
                                                              "ReadOnly=\"{Binding Path=(dxci:DependencyObjectExtensions.DataContext).ReadOnly, RelativeSource={RelativeSource Self}}\"\r\n" +
                                                              "Width=\"{Binding Path=(dxci:DependencyObjectExtensions.DataContext).Width, RelativeSource={RelativeSource Self}}\"\r\n" +
                                                              "Tag=\"{Binding Path=(dxci:DependencyObjectExtensions.DataContext).Tag, RelativeSource={RelativeSource Self}}\"\r\n" +
                                                              "TabStop=\"{Binding Path=(dxci:DependencyObjectExtensions.DataContext).TabStop, RelativeSource={RelativeSource Self}}\"\r\n" +
                                                              "UnboundType=\"Object\">                  \r\n" +
                                                      "<dxg:GridColumn.CellTemplate>\r\n" +
                                                          "<DataTemplate>\r\n" +
                                                                 "<cf:FIGridLookUpComboBoxColumn x:Name=\"PART_Editor\" AllowSpinOnMouseWheel=\"False\"\r\n" +
                                                                               "Tag=\"{Binding Path=DataContext, RelativeSource={RelativeSource AncestorType=dxg:GridControl}}\" \r\n" +
                                                                               "DisplayMember=\"Name\" ValueMember=\"Id\"\r\n" +
                                                                               "ItemsSource=\"{Binding Path=View.DataContext.ComboItemsList[" + columnName + "]}\">\r\n" +
                                                              "<cf:FIGridLookUpComboBoxColumn.PopupContentTemplate>           \r\n" +
                                                                        "<ControlTemplate x:Key=\"popupTemplate\">      \r\n" +
                                            "<dxg:GridControl Name=\"PART_GridControl\" AutoGenerateColumns=\"None\">\r\n" +
                                                "<dxg:GridControl.Columns>\r\n" +
                                                    "<dxg:GridColumn FieldName=\"Name\" Header = \"Name\" Width=\"200\" >                 \r\n" +
                                                    "</dxg:GridColumn>\r\n" +
                                                    "<dxg:GridColumn FieldName=\"Code\" Header = \"Code\" Width=\"150\" >                  \r\n" +
                                                    "</dxg:GridColumn>\r\n" +
                                                    "<dxg:GridColumn FieldName=\"Description\" Header = \"Description\" Width=\"150\">                  \r\n" +
                                                    "</dxg:GridColumn>\r\n" +
                                                "</dxg:GridControl.Columns>\r\n" +
                                                "<dxg:GridControl.View>\r\n" +
                                                    "<dxg:TableView  ShowIndicator=\"False\" IsColumnMenuEnabled=\"False\" />\r\n" +
                                                "</dxg:GridControl.View>\r\n" +
                                            "</dxg:GridControl>\r\n" +
                                        "</ControlTemplate>\r\n" +
                            "</cf:FIGridLookUpComboBoxColumn.PopupContentTemplate>          \r\n" +
                                                                     "</cf:FIGridLookUpComboBoxColumn>\r\n" +
                                                                  "</DataTemplate>\r\n" +
                                                              "</dxg:GridColumn.CellTemplate> \r\n" +
                                                      "</cf:FIDevExpGridColumn>\r\n" +
                                                  "</ContentControl>" +
                                              "</DataTemplate>";

            // The tests run in order and the first match wins. The first compares against a
            // MenuItemId member while the next two compare against MstTypeId members, so if a
            // MenuItemId value ever equals a MstTypeId value, the membership layout takes
            // precedence. Convert.ToInt64 turns each enum member into its underlying number for
            // the comparison with the long Id.
            if (typeId.Equals(Convert.ToInt64(Enums.MenuItemId.MemberShip)))
            {
                // Every prefix used in the XAML string needs a mapping here, or Parse cannot
                // resolve it and throws. That includes cf for the custom controls, dxg for the
                // grid and dxci for the attached DataContext. The cf mapping points at
                // FI_TransDesigner.CustomControls in the GarbeVik assembly, the same assembly the
                // resource URI above names.
                ParserContext contextMemberShip = new ParserContext();
                contextMemberShip.XmlnsDictionary.Add("", "http://schemas.microsoft.com/winfx/2006/xaml/presentation");
                contextMemberShip.XmlnsDictionary.Add("x", "http://schemas.microsoft.com/winfx/2006/xaml");
                contextMemberShip.XmlnsDictionary.Add("dxg", "http://schemas.devexpress.com/winfx/2008/xaml/grid");
                contextMemberShip.XmlnsDictionary.Add("dxe", "http://schemas.devexpress.com/winfx/2008/xaml/editors");
                contextMemberShip.XmlnsDictionary.Add("dx", "http://schemas.devexpress.com/winfx/2008/xaml/core");
                contextMemberShip.XmlnsDictionary.Add("dxci", "http://schemas.devexpress.com/winfx/2008/xaml/core/internal");
                contextMemberShip.XmlnsDictionary.Add("dxmvvm", "http://schemas.devexpress.com/winfx/2008/xaml/mvvm");
                contextMemberShip.XmlnsDictionary.Add("k", "clr-namespace:FI_TransDesigner.TouchKeyboard;assembly=GarbeVik");
                contextMemberShip.XmlnsDictionary.Add("cf", "clr-namespace:FI_TransDesigner.CustomControls;assembly=GarbeVik");
                return (DataTemplate)XamlReader.Parse(lookUpComboBoxXamlMemberShip, contextMemberShip);
            }
            else if (typeId.Equals(Convert.ToInt64(Enums.MstTypeId.GroupMaster)))
            {
                // Uses the same prefix mappings as the membership branch. The context is rebuilt
                // per branch, so a new prefix used in a template string must be added to all four
                // blocks and to the two helper methods below.
                ParserContext contextMemberShip = new ParserContext();
                contextMemberShip.XmlnsDictionary.Add("", "http://schemas.microsoft.com/winfx/2006/xaml/presentation");
                contextMemberShip.XmlnsDictionary.Add("x", "http://schemas.microsoft.com/winfx/2006/xaml");
                contextMemberShip.XmlnsDictionary.Add("dxg", "http://schemas.devexpress.com/winfx/2008/xaml/grid");
                contextMemberShip.XmlnsDictionary.Add("dxe", "http://schemas.devexpress.com/winfx/2008/xaml/editors");
                contextMemberShip.XmlnsDictionary.Add("dx", "http://schemas.devexpress.com/winfx/2008/xaml/core");
                contextMemberShip.XmlnsDictionary.Add("dxci", "http://schemas.devexpress.com/winfx/2008/xaml/core/internal");
                contextMemberShip.XmlnsDictionary.Add("dxmvvm", "http://schemas.devexpress.com/winfx/2008/xaml/mvvm");
                contextMemberShip.XmlnsDictionary.Add("k", "clr-namespace:FI_TransDesigner.TouchKeyboard;assembly=GarbeVik");
                contextMemberShip.XmlnsDictionary.Add("cf", "clr-namespace:FI_TransDesigner.CustomControls;assembly=GarbeVik");
                return (DataTemplate)XamlReader.Parse(lookUpComboBoxXamlGroupMaster, contextMemberShip);
            }
            else if (typeId.Equals(Convert.ToInt64(Enums.MstTypeId.BatchMaster)))
            {
                // Uses the same mappings as the other branches. The parsed template carries the
                // two-column batch popup.
                ParserContext contextMemberShip = new ParserContext();
                contextMemberShip.XmlnsDictionary.Add("", "http://schemas.microsoft.com/winfx/2006/xaml/presentation");
                contextMemberShip.XmlnsDictionary.Add("x", "http://schemas.microsoft.com/winfx/2006/xaml");
                contextMemberShip.XmlnsDictionary.Add("dxg", "http://schemas.devexpress.com/winfx/2008/xaml/grid");
                contextMemberShip.XmlnsDictionary.Add("dxe", "http://schemas.devexpress.com/winfx/2008/xaml/editors");
                contextMemberShip.XmlnsDictionary.Add("dx", "http://schemas.devexpress.com/winfx/2008/xaml/core");
                contextMemberShip.XmlnsDictionary.Add("dxci", "http://schemas.devexpress.com/winfx/2008/xaml/core/internal");
                contextMemberShip.XmlnsDictionary.Add("dxmvvm", "http://schemas.devexpress.com/winfx/2008/xaml/mvvm");
                contextMemberShip.XmlnsDictionary.Add("k", "clr-namespace:FI_TransDesigner.TouchKeyboard;assembly=GarbeVik");
                contextMemberShip.XmlnsDictionary.Add("cf", "clr-namespace:FI_TransDesigner.CustomControls;assembly=GarbeVik");
                return (DataTemplate)XamlReader.Parse(lookUpComboBoxXamlBatchMaster, contextMemberShip);
            }
            else
            {
                // This fallback also covers ids of zero or any value outside the three compared
                // members.
                ParserContext contextMemberShip = new ParserContext();
                contextMemberShip.XmlnsDictionary.Add("", "http://schemas.microsoft.com/winfx/2006/xaml/presentation");
                contextMemberShip.XmlnsDictionary.Add("x", "http://schemas.microsoft.com/winfx/2006/xaml");
                contextMemberShip.XmlnsDictionary.Add("dxg", "http://schemas.devexpress.com/winfx/2008/xaml/grid");
                contextMemberShip.XmlnsDictionary.Add("dxe", "http://schemas.devexpress.com/winfx/2008/xaml/editors");
                contextMemberShip.XmlnsDictionary.Add("dx", "http://schemas.devexpress.com/winfx/2008/xaml/core");
                contextMemberShip.XmlnsDictionary.Add("dxci", "http://schemas.devexpress.com/winfx/2008/xaml/core/internal");
                contextMemberShip.XmlnsDictionary.Add("dxmvvm", "http://schemas.devexpress.com/winfx/2008/xaml/mvvm");
                contextMemberShip.XmlnsDictionary.Add("k", "clr-namespace:FI_TransDesigner.TouchKeyboard;assembly=GarbeVik");
                contextMemberShip.XmlnsDictionary.Add("cf", "clr-namespace:FI_TransDesigner.CustomControls;assembly=GarbeVik");
                return (DataTemplate)XamlReader.Parse(lookUpComboBoxXamlDefault, contextMemberShip);
            }

        }

        /// <summary>
        /// Builds only a popup ControlTemplate for a lookup drop-down, with two layouts. The
        /// membership id gets descriptive headers, and every other id gets columns with no Header,
        /// so the grid falls back to its own header text. Unlike the inline popups above, these
        /// grids leave AutoGenerateColumns at its default and use a bare TableView.
        /// </summary>
        private ControlTemplate LookupPopupDesignNew(long typeId)
        {
            // Starts empty and is always replaced by one of the two branches before parsing, so
            // Parse never sees the empty value.
            string controlTemplate = string.Empty;

            // Compares against the same MenuItemId member that GetLookupComboBoxTemplate tests
            // first, so both methods agree on which id gets membership headers.
            if (typeId.Equals(Convert.ToInt64(Enums.MenuItemId.MemberShip)))
            {
                // Headers differ from field names: Name is shown as "Member Ship No", Code as
                // "Name" and Description as "Mobile No".
                controlTemplate = "<ControlTemplate x:Key=\"popupTemplate\">      \r\n" +
                                    "<dxg:GridControl Name=\"PART_GridControl\">\r\n" +
                                        "<dxg:GridControl.Columns>\r\n" +
                                            "<dxg:GridColumn FieldName=\"Name\" Header = \"Member Ship No\" Width=\"200\" >                 \r\n" +
                                            "</dxg:GridColumn>\r\n" +
                                            "<dxg:GridColumn FieldName=\"Code\" Header = \"Name\" Width=\"150\" >                  \r\n" +
                                            "</dxg:GridColumn>\r\n" +
                                            "<dxg:GridColumn FieldName=\"Description\" Header = \"Mobile No\" Width=\"150\">                  \r\n" +
                                            "</dxg:GridColumn>\r\n" +
                                        "</dxg:GridControl.Columns>\r\n" +
                                        "<dxg:GridControl.View>\r\n" +
                                            "<dxg:TableView/>\r\n" +
                                        "</dxg:GridControl.View>\r\n" +
                                    "</dxg:GridControl>\r\n" +
                                "</ControlTemplate>";

            }
            else
            {
                // Lists the same three fields with no headers.
                controlTemplate = "<ControlTemplate x:Key=\"popupTemplate\">      \r\n" +
                                    "<dxg:GridControl Name=\"PART_GridControl\">\r\n" +
                                        "<dxg:GridControl.Columns>\r\n" +
                                            "<dxg:GridColumn FieldName=\"Name\" Width=\"200\" >                 \r\n" +
                                            "</dxg:GridColumn>\r\n" +
                                            "<dxg:GridColumn FieldName=\"Code\" Width=\"150\" >                  \r\n" +
                                            "</dxg:GridColumn>\r\n" +
                                            "<dxg:GridColumn FieldName=\"Description\" Width=\"150\">                  \r\n" +
                                            "</dxg:GridColumn>\r\n" +
                                        "</dxg:GridControl.Columns>\r\n" +
                                        "<dxg:GridControl.View>\r\n" +
                                            "<dxg:TableView />\r\n" +
                                        "</dxg:GridControl.View>\r\n" +
                                    "</dxg:GridControl>\r\n" +
                                "</ControlTemplate>";
            }

            // The context maps no cf or k prefix, which is enough only because these popup strings
            // use just dxg and x. Adding a custom control to them requires adding its mapping
            // here.
            ParserContext context = new ParserContext();
            context.XmlnsDictionary.Add("", "http://schemas.microsoft.com/winfx/2006/xaml/presentation");
            context.XmlnsDictionary.Add("x", "http://schemas.microsoft.com/winfx/2006/xaml");
            context.XmlnsDictionary.Add("dxg", "http://schemas.devexpress.com/winfx/2008/xaml/grid");
            context.XmlnsDictionary.Add("dxe", "http://schemas.devexpress.com/winfx/2008/xaml/editors");
            context.XmlnsDictionary.Add("dx", "http://schemas.devexpress.com/winfx/2008/xaml/core");
            context.XmlnsDictionary.Add("dxci", "http://schemas.devexpress.com/winfx/2008/xaml/core/internal");
            context.XmlnsDictionary.Add("dxmvvm", "http://schemas.devexpress.com/winfx/2008/xaml/mvvm");
            // The cast assumes the root element is a ControlTemplate, which both strings
            // guarantee.
            return (ControlTemplate)XamlReader.Parse(controlTemplate, context);
        }

        /// <summary>
        /// Builds a combo cell template whose shown text comes from a per-column member path.
        /// Unlike the plain combo, it puts no popup grid in the editor.
        /// </summary>
        private DataTemplate GetCustomComboBoxTemplate(TransColumnPropertiesData colData)
        {
            // Name is the fallback. Both a null and an empty DisplayMemberPath keep it, so only a
            // non-empty value changes what the combo shows.
            string DisplayMemberPath = "Name";

            // For example, a DisplayMemberPath of "Group.Name" yields DisplayMember="Group.Name"
            // in the XAML, while null or "" yields DisplayMember="Name".
            if (!string.IsNullOrEmpty(colData.DisplayMemberPath))
            {
                DisplayMemberPath = colData.DisplayMemberPath;
            }


            // Both DisplayMemberPath and colData.ColumnName are spliced raw into attribute text. A
            // quote in either would end the attribute early and make Parse throw. ValueMember
            // stays Id, so the underlying value is always the item's Id, whatever is displayed.
            string customComboBoxXaml = "<DataTemplate x:Key=\"CustomComboColumnTemplate\">     \r\n" +
                                        "<ContentControl>\r\n" +
                                            "<cf:FIDevExpGridColumn cf:GridBindingHelper.ComplexFieldName=\"{Binding Path=(dxci:DependencyObjectExtensions.DataContext).FieldName, RelativeSource={RelativeSource Self}}\"\r\n" +
                                                        "Header=\"{Binding Path=(dxci:DependencyObjectExtensions.DataContext).Header, RelativeSource={RelativeSource Self}}\"\r\n" +
                                                        "ReadOnly=\"{Binding Path=(dxci:DependencyObjectExtensions.DataContext).ReadOnly, RelativeSource={RelativeSource Self}}\"\r\n" +
                                                        "Width=\"{Binding Path=(dxci:DependencyObjectExtensions.DataContext).Width, RelativeSource={RelativeSource Self}}\"\r\n" +
                                                        "Tag=\"{Binding Path=(dxci:DependencyObjectExtensions.DataContext).Tag, RelativeSource={RelativeSource Self}}\"\r\n" +
                                                        "TabStop=\"{Binding Path=(dxci:DependencyObjectExtensions.DataContext).TabStop, RelativeSource={RelativeSource Self}}\"\r\n" +
                                                        "UnboundType=\"Object\">                  \r\n" +
                                                "<dxg:GridColumn.CellTemplate>\r\n" +
                                                    "<DataTemplate>\r\n" +
                                                        "<cf:FIGridCustomComboBoxColumn x:Name=\"PART_Editor\" AllowSpinOnMouseWheel=\"False\" \r\n" +
                                                                                       "Tag=\"{Binding Path=DataContext, RelativeSource={RelativeSource AncestorType=dxg:GridControl}}\"\r\n" +
                                                                                       "DisplayMember=\"" + DisplayMemberPath + "\" ValueMember =\"Id\"\r\n" +
                                                                                       "ItemsSource=\"{Binding Path=View.DataContext.ComboItemsList[" + colData.ColumnName + "]}\">\r\n" +
                                                           
                                                        "</cf:FIGridCustomComboBoxColumn>\r\n" +
                                                    "</DataTemplate>\r\n" +
                                                "</dxg:GridColumn.CellTemplate> \r\n" +
                                            "</cf:FIDevExpGridColumn>\r\n" +
                                        "</ContentControl>" +
                                    "</DataTemplate>";

            // Uses the same nine prefix mappings as the lookup builder; the string relies on cf,
            // dxg, dxci and x among them.
            ParserContext context = new ParserContext();
            context.XmlnsDictionary.Add("", "http://schemas.microsoft.com/winfx/2006/xaml/presentation");
            context.XmlnsDictionary.Add("x", "http://schemas.microsoft.com/winfx/2006/xaml");
            context.XmlnsDictionary.Add("dxg", "http://schemas.devexpress.com/winfx/2008/xaml/grid");
            context.XmlnsDictionary.Add("dxe", "http://schemas.devexpress.com/winfx/2008/xaml/editors");
            context.XmlnsDictionary.Add("dx", "http://schemas.devexpress.com/winfx/2008/xaml/core");
            context.XmlnsDictionary.Add("dxci", "http://schemas.devexpress.com/winfx/2008/xaml/core/internal");
            context.XmlnsDictionary.Add("dxmvvm", "http://schemas.devexpress.com/winfx/2008/xaml/mvvm");
            context.XmlnsDictionary.Add("k", "clr-namespace:FI_TransDesigner.TouchKeyboard;assembly=GarbeVik");
            context.XmlnsDictionary.Add("cf", "clr-namespace:FI_TransDesigner.CustomControls;assembly=GarbeVik");

            // Each call returns a separate DataTemplate instance, so two custom-combo columns
            // never share one.
            return (DataTemplate)XamlReader.Parse(customComboBoxXaml, context);
        }

        /// <summary>
        /// Builds the simplest combo cell: an FIGridComboBoxColumn editor showing Name and storing
        /// Id, with items taken from ComboItemsList indexed by the column name. The outer
        /// FIDevExpGridColumn bindings match the other builders, so header, width, read-only and
        /// tab-stop settings reach this column the same way.
        /// </summary>
        private DataTemplate GetComboBoxTemplate(string columnName)
        {
            // The binding path takes columnName as a string index. A column named Branch reads
            // View.DataContext.ComboItemsList[Branch] from the cell's view data context, so the
            // view model must expose an entry under exactly that name.
            string gomboBoxXaml = "<DataTemplate x:Key=\"ComboColumnTemplate\">\r\n" +
                                  "<ContentControl>\r\n" +
                                      "<cf:FIDevExpGridColumn cf:GridBindingHelper.ComplexFieldName=\"{Binding Path=(dxci:DependencyObjectExtensions.DataContext).FieldName, RelativeSource={RelativeSource Self}}\"\r\n" +
                                                  "Header=\"{Binding Path=(dxci:DependencyObjectExtensions.DataContext).Header, RelativeSource={RelativeSource Self}}\"\r\n" +
                                                  "ReadOnly=\"{Binding Path=(dxci:DependencyObjectExtensions.DataContext).ReadOnly, RelativeSource={RelativeSource Self}}\"\r\n" +
                                                  "Width=\"{Binding Path=(dxci:DependencyObjectExtensions.DataContext).Width, RelativeSource={RelativeSource Self}}\"\r\n" +
                                                  "Tag=\"{Binding Path=(dxci:DependencyObjectExtensions.DataContext).Tag, RelativeSource={RelativeSource Self}}\"\r\n" +
                                                  "TabStop=\"{Binding Path=(dxci:DependencyObjectExtensions.DataContext).TabStop, RelativeSource={RelativeSource Self}}\"\r\n" +
                                                  "UnboundType=\"Object\">\r\n" +
                                          "<dxg:GridColumn.CellTemplate>\r\n" +
                                              "<DataTemplate>\r\n" +
                                                  "<cf:FIGridComboBoxColumn x:Name=\"PART_Editor\" AllowSpinOnMouseWheel=\"False\"\r\n" +
                                                                           "Tag=\"{Binding Path=DataContext, RelativeSource={RelativeSource AncestorType=dxg:GridControl}}\" \r\n" +
                                                                           "DisplayMember=\"Name\" ValueMember=\"Id\"\r\n" +
                                                                           "ItemsSource=\"{Binding Path=View.DataContext.ComboItemsList[" + columnName + "]}\">\r\n" +
                                                      "</cf:FIGridComboBoxColumn>\r\n" +
                                              "</DataTemplate>\r\n" +
                                          "</dxg:GridColumn.CellTemplate>\r\n" +
                                      "</cf:FIDevExpGridColumn>\r\n" +
                                  "</ContentControl>\r\n" +
                              "</DataTemplate>";

            // The mappings repeat the other builders'. Without cf and dxci the string's custom
            // controls and attached DataContext bindings would not resolve.
            ParserContext context = new ParserContext();
            context.XmlnsDictionary.Add("", "http://schemas.microsoft.com/winfx/2006/xaml/presentation");
            context.XmlnsDictionary.Add("x", "http://schemas.microsoft.com/winfx/2006/xaml");
            context.XmlnsDictionary.Add("dxg", "http://schemas.devexpress.com/winfx/2008/xaml/grid");
            context.XmlnsDictionary.Add("dxe", "http://schemas.devexpress.com/winfx/2008/xaml/editors");
            context.XmlnsDictionary.Add("dx", "http://schemas.devexpress.com/winfx/2008/xaml/core");
            context.XmlnsDictionary.Add("dxci", "http://schemas.devexpress.com/winfx/2008/xaml/core/internal");
            context.XmlnsDictionary.Add("dxmvvm", "http://schemas.devexpress.com/winfx/2008/xaml/mvvm");
            context.XmlnsDictionary.Add("k", "clr-namespace:FI_TransDesigner.TouchKeyboard;assembly=GarbeVik");
            context.XmlnsDictionary.Add("cf", "clr-namespace:FI_TransDesigner.CustomControls;assembly=GarbeVik");

            // The result is parsed fresh on each call and the cast expects a DataTemplate root,
            // which the string provides.
            return (DataTemplate)XamlReader.Parse(gomboBoxXaml, context);
        }
    }
}
