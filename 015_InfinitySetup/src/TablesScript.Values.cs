using System;
using System.ComponentModel;

namespace InfinitySetup
{
    /// <summary>
    /// The members of TablesScript that its split files call and do not hold: the enum
    /// description, and the value changes of releases 151, 173, 185, 186 and 209, which the
    /// release update library holds (TableValuesUpdationScriptProcess).
    /// </summary>
    public partial class TablesScript
    {
        public string GetEnumDescription(Enum value)
        {
            var field = value.GetType().GetField(value.ToString());
            var attr = field == null ? null : (DescriptionAttribute)Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute));
            return attr != null ? attr.Description : value.ToString();
        }

        private static string ReleaseValues(int versionNo, string script)
        {
            return new ReleaseUpdateLib.Helpers.TableValuesUpdationScriptProcess().GetTableValuesUpdationScript(versionNo, script, versionNo);
        }

        private string Get151VersionTableValuesUpdationScript(string script) { return ReleaseValues(151, script); }
        private string Get173VersionTableValuesUpdationScript(string script) { return ReleaseValues(173, script); }
        private string Get185VersionTableValuesUpdationScript(string script) { return ReleaseValues(185, script); }
        private string Get186VersionTableValuesUpdationScript(string script) { return ReleaseValues(186, script); }
        private string Get209VersionTableValuesUpdationScript(string script) { return ReleaseValues(209, script); }
    }
}
