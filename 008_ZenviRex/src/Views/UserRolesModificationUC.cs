/*
 * Declares an empty user-roles view implementing IMstInterfaces, with only a parameterless
 * constructor.
 */
using ZenviRex.MastersData;
using ZenviRex.OtherViews;
using ZenviRex.Views;
using System.Windows;

namespace ZenviRex.Views
{
    public class UserRolesModificationUC : IMstInterfaces
    {
       
  
        public UserRolesModificationUC()
        {
            
        }

        
     
    }
}
