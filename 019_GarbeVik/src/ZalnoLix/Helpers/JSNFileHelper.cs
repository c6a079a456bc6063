/*
 * Holds a JSONFileGeneration created in the constructor and a public ESDJSNData field, and returns
 * the application's base directory.
 */
using TellaDex.Helpers;
using CalveRel.Constants;
using System;

namespace ZalnoLix.Helpers
{
    public class JSNFileHelper
    {
        JSONFileGeneration jsonFG;
        public ESDJSNData data;
        public JSNFileHelper()
        {
            jsonFG = new JSONFileGeneration();
        }
        public string GetBaseDirectoryPath()
        {
            return AppDomain.CurrentDomain.BaseDirectory;
        }
    }
}
