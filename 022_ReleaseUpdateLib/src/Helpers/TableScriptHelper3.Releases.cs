/*
 * Maps each release number from 2203 to 2253 onto the schema text it adds to an update script. The
 * caller passes one growing script string through the Get…VersionTableScript methods in release
 * order. Each method either returns the string unchanged or uses Append to join its release's sub
 * release 0 text onto the end. The constructor only records the two sub release numbers. The tsh
 * helper is shared by the per-release builders of this class, which hand it each CREATE TABLE and
 * added column.
 */
using System;

namespace ReleaseUpdateLib.Helpers
{
    public partial class TableScriptHelper3
    {
        /// <summary>
        /// Table scripts of the releases from 2203 on. Each release's schema changes (the sub release
        /// 0 script of that release) are appended to the script passed in after a line break; a
        /// release without schema changes returns the script as it was. The sub release numbers of
        /// the update are kept for the sub release scripts; later sub releases go through
        /// SubReleaseUpdationSPChanges.
        /// </summary>
        private readonly TableScriptHelper2 tsh = new TableScriptHelper2();
        /// <summary>
        /// Both values are readonly and are set only by the constructor, so working with other sub
        /// release numbers means building a new TableScriptHelper3.
        /// </summary>
        private readonly int _oldSubReleaseNo;
        private readonly int _currentSubRelNo;

        /// <summary>
        /// The values are stored as given, with no range check, so a zero or negative number is
        /// kept unchanged.
        /// </summary>
        public TableScriptHelper3(int oldSubReleaseNo, int currentSubRelNo)
        {
            _oldSubReleaseNo = oldSubReleaseNo;
            _currentSubRelNo = currentSubRelNo;
        }

        /// <summary>
        /// The two parts are joined with Environment.NewLine, which is \r\n on Windows and \n
        /// elsewhere. For script "A" and release text "B" on Windows, the result is "A\r\nB".
        /// String concatenation treats a null script as empty, so the result then starts with the
        /// line break.
        /// </summary>
        private static string Append(string script, string releaseScript)
        {
            return script + Environment.NewLine + releaseScript;
        }

        /// <summary>
        /// versionNo is passed through unchanged. For 2203 to 2207 the appended text ends with the
        /// AppVersions rows for that number, so passing 2203 here writes 2203 into ReleaseNo and
        /// DBRelNo.
        /// </summary>
        public string Get2203VersionTableScript(int versionNo, string script) { return Append(script, GetSubRelWise2203VersionTableScript0(versionNo)); }
        public string Get2204VersionTableScript(int versionNo, string script) { return Append(script, GetSubRelWise2204VersionTableScript0(versionNo)); }
        public string Get2205VersionTableScript(int versionNo, string script) { return Append(script, GetSubRelWise2205VersionTableScript0(versionNo)); }
        public string Get2206VersionTableScript(int versionNo, string script) { return Append(script, GetSubRelWise2206VersionTableScript0(versionNo)); }
        public string Get2207VersionTableScript(int versionNo, string script) { return Append(script, GetSubRelWise2207VersionTableScript0(versionNo)); }
        public string Get2208VersionTableScript(int versionNo, string script) { return Append(script, GetSubRelWise2208VersionTableScript0(versionNo)); }
        /// <summary>
        /// Releases 2209 to 2213 carry no table changes and return the reference they received, so
        /// calling them leaves the script exactly as it was.
        /// </summary>
        public string Get2209VersionTableScript(int versionNo, string script) { return script; }
        public string Get2210VersionTableScript(int versionNo, string script) { return script; }
        public string Get2211VersionTableScript(int versionNo, string script) { return script; }
        public string Get2212VersionTableScript(int versionNo, string script) { return script; }
        public string Get2213VersionTableScript(int versionNo, string script) { return script; }
        /// <summary>
        /// From 2215 the appending pattern resumes: the release's sub release 0 text is added after
        /// a line break.
        /// </summary>
        public string Get2215VersionTableScript(int versionNo, string script) { return Append(script, GetSubRelWise2215VersionTableScript0(versionNo)); }
        public string Get2216VersionTableScript(int versionNo, string script) { return Append(script, GetSubRelWise2216VersionTableScript0(versionNo)); }
        public string Get2217VersionTableScript(int versionNo, string script) { return Append(script, GetSubRelWise2217VersionTableScript0(versionNo)); }
        public string Get2218VersionTableScript(int versionNo, string script) { return Append(script, GetSubRelWise2218VersionTableScript0(versionNo)); }
        public string Get2219VersionTableScript(int versionNo, string script) { return Append(script, GetSubRelWise2219VersionTableScript0(versionNo)); }
        /// <summary>
        /// Releases 2220 through 2231 and 2234 through 2245 return the script untouched, so a run
        /// across those releases adds nothing for them.
        /// </summary>
        public string Get2220VersionTableScript(int versionNo, string script) { return script; }
        public string Get2221VersionTableScript(int versionNo, string script) { return script; }
        public string Get2222VersionTableScript(int versionNo, string script) { return script; }
        public string Get2223VersionTableScript(int versionNo, string script) { return script; }
        public string Get2224VersionTableScript(int versionNo, string script) { return script; }
        public string Get2225VersionTableScript(int versionNo, string script) { return script; }
        public string Get2226VersionTableScript(int versionNo, string script) { return script; }
        public string Get2227VersionTableScript(int versionNo, string script) { return script; }
        public string Get2228VersionTableScript(int versionNo, string script) { return script; }
        public string Get2229VersionTableScript(int versionNo, string script) { return script; }
        public string Get2230VersionTableScript(int versionNo, string script) { return script; }
        public string Get2231VersionTableScript(int versionNo, string script) { return script; }
        public string Get2232VersionTableScript(int versionNo, string script) { return Append(script, GetSubRelWise2232VersionTableScript0(versionNo)); }
        public string Get2233VersionTableScript(int versionNo, string script) { return Append(script, GetSubRelWise2233VersionTableScript0(versionNo)); }
        public string Get2234VersionTableScript(int versionNo, string script) { return script; }
        public string Get2235VersionTableScript(int versionNo, string script) { return script; }
        public string Get2236VersionTableScript(int versionNo, string script) { return script; }
        public string Get2237VersionTableScript(int versionNo, string script) { return script; }
        public string Get2238VersionTableScript(int versionNo, string script) { return script; }
        public string Get2239VersionTableScript(int versionNo, string script) { return script; }
        public string Get2240VersionTableScript(int versionNo, string script) { return script; }
        public string Get2241VersionTableScript(int versionNo, string script) { return script; }
        public string Get2242VersionTableScript(int versionNo, string script) { return script; }
        public string Get2243VersionTableScript(int versionNo, string script) { return script; }
        public string Get2245VersionTableScript(int versionNo, string script) { return script; }
        /// <summary>
        /// Each release from here on appends its own text. Chaining 2246 and then 2247 on script S
        /// gives S, a line break, the 2246 text, a line break, and the 2247 text.
        /// </summary>
        public string Get2246VersionTableScript(int versionNo, string script) { return Append(script, GetSubRelWise2246VersionTableScript0(versionNo)); }
        public string Get2247VersionTableScript(int versionNo, string script) { return Append(script, GetSubRelWise2247VersionTableScript0(versionNo)); }
        public string Get2249VersionTableScript(int versionNo, string script) { return Append(script, GetSubRelWise2249VersionTableScript0(versionNo)); }
        public string Get2250VersionTableScript(int versionNo, string script) { return Append(script, GetSubRelWise2250VersionTableScript0(versionNo)); }
        public string Get2251VersionTableScript(int versionNo, string script) { return Append(script, GetSubRelWise2251VersionTableScript0(versionNo)); }
        public string Get2252VersionTableScript(int versionNo, string script) { return Append(script, GetSubRelWise2252VersionTableScript0(versionNo)); }
        public string Get2253VersionTableScript(int versionNo, string script) { return Append(script, GetSubRelWise2253VersionTableScript0(versionNo)); }
    }
}
