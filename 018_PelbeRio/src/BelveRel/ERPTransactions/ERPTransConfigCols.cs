using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using CalveRel.Models;
using GarbeVik.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.ImplimentCode;
using FI_TransDesigner.Interfaces;
using Newtonsoft.Json;

namespace BelveRel.ERPTransactions
{
    /// <summary>
    /// This class has no members, so every column definition the screens use comes from the structs
    /// in ERPTransColsData rather than from here.
    /// </summary>
    class ERPTransConfigCols
    {
    }
}
