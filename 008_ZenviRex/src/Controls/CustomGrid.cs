/*
 * Grid that cannot take keyboard focus. The two extra properties return the base row and column
 * collections themselves, so edits through either name change the grid.
 */
using System.Windows.Controls;

namespace ZenviRex.Controls
{
    public class CustomGrid : Grid
    {
        public CustomGrid()
            : base()
        {
            this.Focusable = false;
        }

        public ColumnDefinitionCollection  CustomColumnDefinitions
       {
           get
           {
               return base.ColumnDefinitions;
           }    
       }
        public RowDefinitionCollection CustomRowDefinitions
        {
            get
            {
                return base.RowDefinitions;
            }   
        }
    }
}
