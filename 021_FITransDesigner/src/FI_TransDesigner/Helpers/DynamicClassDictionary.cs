/*
 * Keeps one static, publicly writable dictionary of objects keyed by string, shared across the
 * process.
 */
using System.Collections.Generic;
using CalveRel.Constants;
using FI_TransDesigner.TransData;

namespace FI_TransDesigner.Helpers
{
   public static class DynamicClassDictionary
    {
        public static Dictionary<string,object> ClassDic = new Dictionary<string, object>();

    }
}
