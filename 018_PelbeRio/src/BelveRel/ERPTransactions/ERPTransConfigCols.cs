/*
 * Declares an internal ERPTransConfigCols class that has no members or behavior.
 */
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using Newtonsoft.Json;

namespace BelveRel.ERPTransactions
{
    class ERPTransConfigCols
    {
    }
}
