/*
 * A grid that cannot take focus and that exposes its ordinary ColumnDefinitions and RowDefinitions
 * a second time under Custom-prefixed names, returning the same collections.
 */
using System.Windows.Controls;

namespace FI_TransDesigner.CustomControls
{
    public class CustomGrid : Grid
    {
        public ColumnDefinitionCollection CustomColumnDefinitions
        {
            get
            {
                return this.ColumnDefinitions;
            }
        }
        public RowDefinitionCollection CustomRowDefinitions
        {
            get
            {
                return this.RowDefinitions;
            }
        }
        public CustomGrid()
        {
            Focusable = false;
        }
    }
}
