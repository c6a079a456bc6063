/*
 * Tests FilesUpdaterHelper's private DllNamesList by reflection. Each test instance gets its own
 * temp folder with a GUID name, and Dispose deletes it with its contents if it was made. The first
 * test expects only the bare names of the .dll files at the folder's top level. The second expects
 * an empty list for a folder that was never created.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using FI_FilesUpdater;
using Xunit;

namespace Tests.FilesUpdater
{
    /// <summary>
    /// The list of libraries the updater copies from the installed folder. The copy itself
    /// (ReplaceFilesFromInstalledFolder) shows MessageBoxes, which Mono cannot load, so the list is
    /// read through the private DllNamesList it calls.
    /// </summary>
    public class FilesUpdaterHelperTests : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "fu-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            if (Directory.Exists(_folder))
                Directory.Delete(_folder, true);
        }

        private static List<string> DllNamesList(string folder)
        {
            MethodInfo method = typeof(FilesUpdaterHelper).GetMethod("DllNamesList", BindingFlags.NonPublic | BindingFlags.Instance);
            // If the private method is renamed, GetMethod returns null and Invoke throws
            // NullReferenceException, so the tests fail here.
            return (List<string>)method.Invoke(new FilesUpdaterHelper(), new object[] { folder });
        }

        [Fact]
        public void DllNamesList_ListsOnlyTheDllNamesOfTheFolder()
        {
            Directory.CreateDirectory(Path.Combine(_folder, "sub"));
            File.WriteAllText(Path.Combine(_folder, "FI_DataLib.dll"), "x");
            File.WriteAllText(Path.Combine(_folder, "TellaDex.dll"), "x");
            File.WriteAllText(Path.Combine(_folder, "FUSILINFINITY.exe"), "x");
            File.WriteAllText(Path.Combine(_folder, "sub", "Other.dll"), "x");

            // The path ends in a separator here, but not in the missing-folder test.
            List<string> names = DllNamesList(_folder + Path.DirectorySeparatorChar);
            // Ordinal sort removes the file system's listing order from the check.
            names.Sort(StringComparer.Ordinal);

            Assert.Equal(new[] { "FI_DataLib.dll", "TellaDex.dll" }, names);
        }

        [Fact]
        public void DllNamesList_MissingFolder_GivesEmptyList()
        {
            // The folder is never created, so Dispose skips the delete.
            Assert.Empty(DllNamesList(_folder));
        }
    }
}
