using System;
using System.Data;

namespace GarbeVik
{
    /// <summary>A my event arguments.</summary>
    public class MyEventArgs : EventArgs
    {
        /// <summary>
        /// The login menu data.
        /// </summary>
        public DataTable _loginMenuData;
    }
}
