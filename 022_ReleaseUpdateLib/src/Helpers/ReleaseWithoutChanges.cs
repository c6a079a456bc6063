using System.Collections.Generic;

namespace ReleaseUpdateLib.Helpers
{
    // Releases that the dispatchers name but that bring no procedure or table value changes: the sources hold none
    // for them (README, What the sources don't hold).

    public partial struct ModuleWiseProceduresHelper
    {
        private string AlterProcedures2243(List<string> moduleList)
        {
            return string.Empty;
        }
    }

    public partial class TableValuesUpdationScriptProcess
    {
        private string Get2233VersionTableValuesUpdationScript(string script)
        {
            return script;
        }
    }
}
