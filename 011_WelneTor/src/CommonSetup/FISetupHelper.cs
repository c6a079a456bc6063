/*
 * Every public member reads elements through FileElements, which loads each resource path in turn
 * and yields the root's child elements. Script methods pass each element's text to
 * DataConnectionHelper, which runs it in its own transaction. Report methods bind the ReportData
 * attributes and child elements as parameters to one upsert keyed on MenuItemId. The
 * release-script methods return text instead of running it, and UserReportsUpdationFromScript also
 * adds its parameters to the shared SetupSession._scriptParameters, so that text must be run with
 * those bindings.
 */
using CalroVio.Enums;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Resources;
using System.Xml.Linq;
using WelneTor.CommonSetup;

namespace WelneTor.Helpers
{
    /// <summary>
    /// Loads the setup files (resources of this assembly, named by "/WelneTor;component/..." paths)
    /// into the database through DataConnectionHelper. It keeps no state, so a default instance
    /// works. Two file forms are read:
    /// - script files (procedures, tables, table types, SQL files, print formats, user rights, pivot
    ///   reports): a root element whose child elements each hold one SQL script as text, with the
    ///   object's name in a Name attribute (procedures);
    /// - report files: a root element with ReportData elements (attributes MenuItemId, MenuItemName,
    ///   SubModule, Position, ExistingTransactionId, IsHidden; child elements Query, ReportOptions,
    ///   ReportColumns), stored in dbo.SystemReports.
    /// A file that is not in the assembly is skipped.
    /// </summary>
    public struct FISetupHelper
    {
        public string GetEnumDescription(Enum value)
        {
            // GetField returns null for a value that is no declared member, such as a cast number,
            // and the name is then used as it stands.
            var field = value.GetType().GetField(value.ToString());
            var attr = field == null ? null : (DescriptionAttribute)Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute));
            // A ReportFilePath member without a Description gives its own name, which LoadFile
            // then tries as a resource path.
            return attr != null ? attr.Description : value.ToString();
        }

        #region Files

        internal static XElement LoadFile(string path)
        {
            try
            {
                // A resource that is not in the assembly gives null here, or an IOException; both
                // skip the file. Malformed XML is not caught and reaches the caller.
                StreamResourceInfo info = System.Windows.Application.GetResourceStream(new Uri(path, UriKind.Relative));
                if (info == null)
                {
                    return null;
                }
                using (Stream s = info.Stream)
                {
                    return XElement.Load(s);
                }
            }
            catch (IOException)
            {
                return null;
            }
        }

        /// <summary>
        /// Lazy: a file is loaded only when enumeration reaches it, so FirstOrDefault in
        /// FSPUpdationProcessInRelUpdation stops after the first match. A null list yields nothing,
        /// and file and element order are kept.
        /// </summary>
        private static IEnumerable<XElement> FileElements(IEnumerable<string> files)
        {
            foreach (string file in files ?? Enumerable.Empty<string>())
            {
                XElement root = LoadFile(file);
                if (root == null)
                {
                    continue;
                }
                foreach (XElement x in root.Elements())
                {
                    yield return x;
                }
            }
        }

        private static string Name(XElement x)
        {
            // Name wins over SPName; an element with neither gets an empty name and is treated as
            // a plain script.
            return (string)x.Attribute("Name") ?? (string)x.Attribute("SPName") ?? string.Empty;
        }

        private static void RunScripts(IEnumerable<string> files)
        {
            foreach (XElement x in FileElements(files))
            {
                // Each element runs alone, and a failure only returns its error text, which is
                // dropped, so the later elements still run.
                new DataConnectionHelper().GetResult(x.Value);
            }
        }

        #endregion

        #region Scripts

        public void StoredProceduresInsertionFromFiles(List<string> files)
        {
            foreach (XElement x in FileElements(files))
            {
                // The named procedure is dropped first so that its CREATE script can run again
                // over an existing one.
                if (Name(x).Length > 0)
                {
                    DropProcedures(Name(x));
                }
                new DataConnectionHelper().GetResult(x.Value);
            }
        }

        public void DropStoredProceduresFromFiles(List<string> files)
        {
            foreach (XElement x in FileElements(files))
            {
                if (Name(x).Length > 0)
                {
                    DropProcedures(Name(x));
                }
            }
        }

        public void DropProcedures(string spName)
        {
            // The name is bound as a parameter and bracketed with quotename inside the dynamic
            // SQL; N'P' limits the check to procedures.
            new DataConnectionHelper().Execute(
                "if object_id(N'dbo.' + quotename(@name), N'P') is not null exec(N'drop procedure dbo.' + quotename(@name))",
                new Dictionary<string, object> { { "@name", spName } }, true);
        }

        /// <summary>
        /// The script of procedure spName in the file, to be run in the release script; empty when
        /// the file or the procedure is not there.
        /// </summary>
        public string FSPUpdationProcessInRelUpdation(string filePath, string spName)
        {
            // Names match without regard to case, and only the first match is used.
            XElement x = FileElements(new[] { filePath }).FirstOrDefault(e => Name(e).Equals(spName, StringComparison.OrdinalIgnoreCase));
            return x == null ? string.Empty : ProcedureScript(x);
        }

        /// <summary>
        /// Creates or updates procedure spName from each of the files that holds it.
        /// </summary>
        public void StoredProceduresCreateAndUpdationFromFiles(string spName, List<string> files)
        {
            // A file without the procedure gives an empty script, which Execute returns from at
            // once.
            foreach (string file in files) new DataConnectionHelper().GetResult(FSPUpdationProcessInRelUpdation(file, spName));
        }

        /// <summary>
        /// The scripts of every procedure in the file, to be run in the release script.
        /// </summary>
        public string PreprareAllFSPQuery(string filePath)
        {
            var sb = new StringBuilder();
            foreach (XElement x in FileElements(new[] { filePath }))
            {
                // Unnamed elements are copied as they are, each closed by a GO line so the release
                // script splits into the same batches.
                sb.Append(Name(x).Length > 0 ? ProcedureScript(x) : x.Value + Environment.NewLine + "GO" + Environment.NewLine);
            }
            return sb.ToString();
        }

        private static string ProcedureScript(XElement x)
        {
            string spName = Name(x);
            // Quotes are doubled inside the object_id literal and ] is doubled inside the
            // brackets, so a]b becomes dbo.[a]]b]. The GO after the drop is needed because CREATE
            // PROCEDURE must begin its batch.
            return "if object_id(N'dbo." + spName.Replace("'", "''").Replace("]", "]]") + "', N'P') is not null drop procedure dbo.[" + spName.Replace("]", "]]") + "]"
                + Environment.NewLine + "GO" + Environment.NewLine + x.Value + Environment.NewLine + "GO" + Environment.NewLine;
        }

        public void SqlFilesScriptInsertion(List<string> files)
        {
            RunScripts(files);
        }

        public void TablesInsertionFromFiles(List<string> files)
        {
            RunScripts(files);
        }

        public void TableTypesInsertionFromFiles(List<string> files)
        {
            RunScripts(files);
        }

        public void PrintFormatsInsertionByFiles(List<string> files)
        {
            RunScripts(files);
        }

        public void UserRightsInsertionFromFiles(List<string> files)
        {
            RunScripts(files);
        }

        public void PivotReportsInsertionFromFiles(List<string> files)
        {
            RunScripts(files);
        }

        #endregion

        #region User reports

        private static IEnumerable<XElement> Reports(IEnumerable<string> files)
        {
            return FileElements(files).Where(x => x.Name.LocalName == "ReportData");
        }

        private static string Inner(XElement report, string name)
        {
            XElement x = report.Element(name);
            // The child is kept with its own tag and without reformatting; a missing child becomes
            // an empty element such as <Query/>.
            return x == null ? "<" + name + "/>" : x.ToString(SaveOptions.DisableFormatting);
        }

        /// <summary>
        /// One batch updates the row with this MenuItemId when it exists and inserts it otherwise,
        /// so loading a report again replaces it.
        /// </summary>
        private const string ReportUpsert =
            "if exists(select MenuItemId from dbo.SystemReports where MenuItemId = @MenuItemId)" +
            " update dbo.SystemReports set MenuItemName = @MenuItemName, SubModule = @SubModule, Position = @Position, ExistingTransactionId = @ExistingTransactionId, IsHidden = @IsHidden, Query = @Query, ReportOptions = @ReportOptions, ReportColumns = @ReportColumns where MenuItemId = @MenuItemId" +
            " else insert into dbo.SystemReports(MenuItemId, MenuItemName, SubModule, Position, ExistingTransactionId, IsHidden, Query, ReportOptions, ReportColumns)" +
            " values(@MenuItemId, @MenuItemName, @SubModule, @Position, @ExistingTransactionId, @IsHidden, @Query, @ReportOptions, @ReportColumns)";

        private static Dictionary<string, object> ReportParameters(XElement r)
        {
            // Missing attributes become 0 or empty; an attribute that is present but not an
            // integer makes the int? cast throw a FormatException.
            return new Dictionary<string, object>
            {
                { "@MenuItemId", (int?)r.Attribute("MenuItemId") ?? 0 },
                { "@MenuItemName", (string)r.Attribute("MenuItemName") ?? string.Empty },
                { "@SubModule", (int?)r.Attribute("SubModule") ?? 0 },
                { "@Position", (int?)r.Attribute("Position") ?? 0 },
                { "@ExistingTransactionId", (string)r.Attribute("ExistingTransactionId") ?? string.Empty },
                { "@IsHidden", (int?)r.Attribute("IsHidden") ?? 0 },
                { "@Query", Inner(r, "Query") },
                { "@ReportOptions", Inner(r, "ReportOptions") },
                { "@ReportColumns", Inner(r, "ReportColumns") },
            };
        }

        private static void SaveReport(XElement r)
        {
            // Each report runs in its own transaction, so one failing report leaves the ones
            // before it saved.
            new DataConnectionHelper().Execute(ReportUpsert, ReportParameters(r), true);
        }

        public void UserReportsInsertionFromFiles(List<string> files)
        {
            foreach (XElement r in Reports(files))
            {
                SaveReport(r);
            }
        }

        public void AllReportsInsertOrUpdate(ReportFilePath file)
        {
            UserReportsInsertionFromFiles(new List<string> { GetEnumDescription(file) });
        }

        public void UserReportsInsertOrUpdateFromFileNameAndReportName(ReportFilePath file, string reportName)
        {
            // Only reports whose MenuItemName equals reportName exactly, case included, are saved;
            // each duplicate match is saved in turn, the last one winning.
            foreach (XElement r in Reports(new[] { GetEnumDescription(file) }).Where(r => (string)r.Attribute("MenuItemName") == reportName))
            {
                SaveReport(r);
            }
        }

        /// <summary>
        /// The update of report reportName as script text, for the release script; empty when the
        /// report is not in the file. Its values are parameters, named for this report (@Name_N),
        /// kept in SetupSession._scriptParameters for the release updation to bind.
        /// </summary>
        public string UserReportsUpdationFromScript(ReportFilePath file, string reportName)
        {
            var sb = new StringBuilder();
            foreach (XElement r in Reports(new[] { GetEnumDescription(file) }).Where(r => (string)r.Attribute("MenuItemName") == reportName))
            {
                // The suffix comes from how many parameters are already stored, so each report's
                // names stay distinct: the first report gets _0, adds nine entries, and the next
                // gets _9.
                string suffix = "_" + SetupSession._scriptParameters.Count;
                foreach (KeyValuePair<string, object> p in ReportParameters(r))
                {
                    // The indexer overwrites an existing key instead of throwing, which only
                    // happens if the dictionary was filled by something other than this method.
                    SetupSession._scriptParameters[p.Key + suffix] = p.Value;
                }
                // Every @name token in ReportUpsert is a parameter, so each one gets the suffix:
                // @MenuItemId becomes @MenuItemId_0.
                sb.AppendLine(Regex.Replace(ReportUpsert, @"@\w+", m => m.Value + suffix));
                // The GO line keeps each report's upsert in its own batch when the release script
                // is split.
                sb.AppendLine("GO");
            }
            return sb.ToString();
        }

        public void DeleteUserReportsFromFiles(List<string> files)
        {
            foreach (XElement r in Reports(files))
            {
                // MenuItemId is read as text here and parsed by the method below.
                DeleteUserReportsFromTableByMenuItemId((string)r.Attribute("MenuItemId"));
            }
        }

        public void DeleteUserReportsFromTableByMenuItemId(string menuItemId)
        {
            int id;
            // A missing or non-integer MenuItemId deletes nothing.
            if (int.TryParse(menuItemId, out id))
            {
                new DataConnectionHelper().Execute("delete from dbo.SystemReports where MenuItemId = @MenuItemId",
                    new Dictionary<string, object> { { "@MenuItemId", id } }, true);
            }
        }

        #endregion
    }
}
