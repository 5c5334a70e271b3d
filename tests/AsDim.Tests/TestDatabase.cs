using System;
using System.IO;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace AsDim.Tests
{
    /// <summary>
    /// A temporary database built from the shipped script, as the start builds it; the program's
    /// connection string points at it.
    /// </summary>
    internal static class TestDatabase
    {
        internal static string Create()
        {
            string path = Path.Combine(Path.GetTempPath(), "AsDimTest_" + Guid.NewGuid().ToString("N") + ".db");
            MainForm.CreateDatabaseIfMissing(path);
            Utils.AsDimConnString = "Data Source=" + path + ";Version=3;";
            return path;
        }
    }
}
