/*
 * Creates the web accounting schema from three XML resources: tables, then table types, then
 * stored procedures. Each is passed as a one-item path list to the matching FISetupHelper method
 * on _helper, and WebAccInsertProcess runs the three steps in that order.
 */
using System.Collections.Generic;
using WelneTor.CommonSetup;
using WelneTor.Helpers;

namespace WelneTor.WebSetup
{
    public struct WebInsertHelper
    {
        private FISetupHelper _helper;
        /// <summary>
        /// Tables and table types are created before the procedures file is loaded. Each step is
        /// also public and can be called on its own.
        /// </summary>
        public void WebAccInsertProcess()
        {
            WebAccTablesInsertion();
            WebAccTableTypesInsertion();
            WebAccStoredProceduresInsertion();
        }
        public List<string> WebAccStoredProceduresFilesList()
        {
            return new List<string>
            {
                "/WelneTor;component/WebSetup/StoredProcedures/Web_General_Procedures.xml"
            };
        }
        public void WebAccStoredProceduresInsertion()
        {
            List<string> storedProceduresFiles = WebAccStoredProceduresFilesList();
            _helper.StoredProceduresInsertionFromFiles(storedProceduresFiles);
        }
        public List<string> WebAccTablesFilesList()
        {
            return new List<string>
            {
                "/WelneTor;component/WebSetup/Tables/Web_General_Tables.xml"
            };
        }
        public void WebAccTablesInsertion()
        {
            List<string> files =  WebAccTablesFilesList();
            _helper.TablesInsertionFromFiles(files);
        }
        public List<string> WebAccTableTypesFilesList()
        {
            return new List<string>
            {
                "/WelneTor;component/WebSetup/Tables/Web_Table_Types.xml"
            };
        }
        public void WebAccTableTypesInsertion()
        {
            List<string> files = WebAccTableTypesFilesList();
            _helper.TableTypesInsertionFromFiles(files);
        }
    }
}
