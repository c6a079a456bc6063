/*
 * Builds a small Ok/Cancel dialog for choosing a body by name. The constructor fills a combo box
 * with names taken from the supplied objects and binds the name panel to a new PrintingCommonData,
 * which the caller can read through the public _bodySelectionData field.
 */
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows;
using CalroVio.Enums;

namespace IxneTor
{
    /// <summary>
    /// Interaction logic for BodySelectionWindowForBody.xaml
    /// </summary>
    public partial class BodySelectionWindowForBody : UserControl
    {
        public BodySelectionWindowForBody(IEnumerable<object> namesList)
        {
            this.InitializeComponent();
            this.cwin = new PrintingCustomWindow(this, "Ok", "Cancel", "Body Selection");
            this.cwin.Width = 200;
            this.cwin.Height = 200;
            this._bodySelectionData = new PrintingCommonData();
            List<string> namesLists = new List<string>();
            foreach (object obj in namesList)
            {
                PrintingDataObjects printingDataObjects = obj as PrintingDataObjects;
                // Items that are not PrintingDataObjects are skipped, and an entry whose Name is
                // exactly "Body1" (case-sensitive) is left out of the list.
                if( printingDataObjects != null && !printingDataObjects.Name.Equals("Body1"))
                {
                    namesLists.Add(printingDataObjects.Name);
                }
            }
            this.comboName.ItemsSource = namesLists;
            this.spName.DataContext = this._bodySelectionData;
        }

        public PrintingCustomWindow cwin;

        public PrintingCommonData _bodySelectionData;
    }
}
