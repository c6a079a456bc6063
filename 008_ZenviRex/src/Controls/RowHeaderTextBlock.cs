/*
 * TextBlock subclass with an empty constructor, adding nothing to the base.
 */
using System.Windows.Controls;

namespace ZenviRex.Controls
{
   public class RowHeaderTextBlock : TextBlock
    {
         public RowHeaderTextBlock()
            : base()
        {
            
        }
    }
}
