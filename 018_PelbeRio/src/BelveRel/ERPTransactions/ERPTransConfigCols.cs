using FI_EditorLib.Helpers;
using FI_EditorLib.ImplimentCode;
using FI_EditorLib.Interfaces;
using CalroVio.Enums;
using FI_FindLib.Helpers;
using FI_FormLib.Helpers;
using FI_FormLib.ImplimentCode;
using FI_FormLib.Interfaces;
using TellaDex.Helpers;
using CalveRel.Constants;
using CalveRel.ImplimentCode;
using CalveRel.Interfaces;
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
