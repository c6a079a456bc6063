/*
 * Reads the process's command-line arguments at startup into static fields of RelUpdaterSession.
 * The arguments form a flat sequence of keywords, each followed by values. The most recent keyword
 * decides where each later argument goes, so any arguments before the first keyword are ignored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace GarriRex
{
    public partial class App : Application
    {
        public App()
        {
            // Hooking Startup in the constructor makes the arguments get parsed once, as the
            // application starts.
            Startup += this.App_Startup;
        }

        private void App_Startup(object sender, StartupEventArgs e)
        {
            if (e.Args !=null && e.Args.Count() > 0)
            {
                string argPart = string.Empty;
                // The list is replaced only when arguments are given; with none, ReplaceLibsList
                // keeps whatever it held before.
                RelUpdaterSession.ReplaceLibsList = new List<string>();
                foreach (string arg in e.Args)
                {
                    if (arg.Equals("ProjectName"))
                    {
                        argPart = arg;
                    }
                    if (arg.Equals("ModuleName"))
                    {
                        argPart = arg;
                    }
                    if (arg.Equals("LMode"))
                    {
                        argPart = arg;
                    }
                    if (arg.Equals("MainRelNo"))
                    {
                        argPart = arg;
                    }
                    if (arg.Equals("SubRelNo"))
                    {
                        argPart = arg;
                    }
                    if (arg.Equals("ClientRelNo"))
                    {
                        argPart = arg;
                    }
                    if (arg.Equals("ClientSubRelNo"))
                    {
                        argPart = arg;
                    }
                    // Every value after ProjectName, up to the next keyword, is appended; for
                    // example ProjectName a b ModuleName m gives the list [a, b].
                    if (argPart.Equals("ProjectName") && !arg.Equals("ProjectName"))
                    {
                        RelUpdaterSession.ReplaceLibsList.Add(arg);
                    }
                    // Single-valued keywords also match their own token, so the field first takes
                    // the keyword text and is then overwritten by each following value; the last
                    // value before the next keyword wins.
                    if (argPart.Equals("ModuleName"))
                    {
                        RelUpdaterSession.ModuleName = arg;
                    }
                    if (argPart.Equals("LMode"))
                    {
                        RelUpdaterSession.Lmode = arg;
                    }
                    if (argPart.Equals("MainRelNo"))
                    {
                        // TryParse writes 0 when parsing fails, as it does for the keyword token
                        // itself, so a keyword with no numeric value after it leaves the field at
                        // 0.
                        Int32.TryParse(arg, out RelUpdaterSession.MainRelNo);
                    }
                    if (argPart.Equals("SubRelNo"))
                    {
                        Int32.TryParse(arg, out RelUpdaterSession.SubRelNo);
                    }
                    if (argPart.Equals("ClientRelNo"))
                    {
                        Int32.TryParse(arg, out RelUpdaterSession.ClientRelNo);
                    }
                    if (argPart.Equals("ClientSubRelNo"))
                    {
                        Int32.TryParse(arg, out RelUpdaterSession.ClientSubRelNo);
                    }                    
                }
            }
        }
    }
}
