/*
 * Declares an internal dividend design class whose only member is an empty parameterless
 * constructor.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using PririTix.Helpers;
using FI_TransDesigner;
using FI_TransDesigner.TransData;

using System.Windows;

using System.Windows.Controls;

using TellaDex.Helpers;
using FI_TransDesigner.Rules;

namespace PririTix
{
    internal class Soc_DividendDesignUC
    {
        public Soc_DividendDesignUC()
        {
        }
    }
}
