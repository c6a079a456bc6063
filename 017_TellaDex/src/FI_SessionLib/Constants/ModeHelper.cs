using System;
using System.Configuration;

namespace FI_SessionLib.Constants
{
    /// <summary>
    /// Reads the program's run mode, the "Mode" setting of the config file that DorbeVio.HostManager
    /// reads too: 1 is the server, which holds the database; 4 and 5 are a client and the scheduler
    /// that reach the database directly; any other mode goes through the service.
    /// </summary>
    public class ModeHelper
    {
        private readonly int _mode;

        public ModeHelper()
        {
            int.TryParse(ConfigurationManager.AppSettings["Mode"], out _mode);
        }

        public bool GetServerValidation()
        {
            return _mode == 1;
        }

        public bool GetClientValidation()
        {
            return _mode == 4 || _mode == 5;
        }

        /// <summary>
        /// True where this program reads the database itself rather than through the service.
        /// </summary>
        public bool GetDataBaseValidation()
        {
            return GetServerValidation() || GetClientValidation();
        }

        public bool ModeValidation()
        {
            return GetDataBaseValidation();
        }
    }
}
