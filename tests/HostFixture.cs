/*
 * Base class for the integration tests. Its constructor points the host at an in-memory database
 * and a fixed session user through process environment variables, then starts the host. Static
 * helpers write .xls uploads into the temp folder, read exported sheets back, and forward page
 * calls to the host. The variables are process-wide, so parallel test runs are turned off for the
 * whole assembly.
 */
using System;
using System.IO;
using System.Linq;
using Example;
using NPOI.HSSF.UserModel;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AppFrame.Tests
{
    /// <summary>Starts the example's host on a fresh in-memory database for each test class.</summary>
    public abstract class HostTest
    {
        /// <summary>
        /// xUnit creates a new instance for each test method, so every test starts the host afresh
        /// with these settings.
        /// </summary>
        protected HostTest()
        {
            // The user id, code, name and department set here are the values the organisation
            // tests later read back as the session's user.
            Environment.SetEnvironmentVariable("APPFRAME_DATABASE", ":memory:");
            Environment.SetEnvironmentVariable("APPFRAME_USERID", "7");
            Environment.SetEnvironmentVariable("APPFRAME_USERCODE", "tester");
            Environment.SetEnvironmentVariable("APPFRAME_USERNAME", "Tester");
            Environment.SetEnvironmentVariable("APPFRAME_DEPTID", "11");
            Environment.SetEnvironmentVariable("APPFRAME_LANGID", "2052");
            Environment.SetEnvironmentVariable("APPFRAME_BIZCOMPONENT", "Example.Units");
            // TempDir and DownloadDir are static readonly fields, so they are already initialised
            // when this instance constructor reads them.
            Environment.SetEnvironmentVariable("APPFRAME_FILESERVERTEMPDIR", TempDir);
            Environment.SetEnvironmentVariable("APPFRAME_DOWNLOADDIR", DownloadDir);
            Host.Start();
        }

        protected static readonly string TempDir = Path.Combine(Path.GetTempPath(), "appframe-tests", "Temp");
        protected static readonly string DownloadDir = Path.Combine(Path.GetTempPath(), "appframe-tests", "downloads");

        /// <summary>Writes an .xls (first row the headers) with NPOI into the upload folder; returns its path there.</summary>
        protected static string Upload(string name, params string[][] rows)
        {
            var book = new HSSFWorkbook();
            var sheet = book.CreateSheet("sheet1");
            for (int r = 0; r < rows.Length; r++)
                for (int c = 0; c < rows[r].Length; c++)
                    (sheet.GetRow(r) ?? sheet.CreateRow(r)).CreateCell(c).SetCellValue(rows[r][c]);
            // The folder is taken from the combined path, so a name with folders in it, such as
            // ../outside.xls, is written into the parent of TempDir.
            Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(TempDir, name)));
            using (var file = File.Create(Path.Combine(TempDir, name))) book.Write(file);
            // Returns the name as given, relative to TempDir, because that is the form the page
            // actions take as their file argument.
            return name;
        }

        /// <summary>The cells of the first sheet of an .xls, read with NPOI.</summary>
        protected static string[][] Cells(string path)
        {
            using (var file = File.OpenRead(path))
            {
                var sheet = new HSSFWorkbook(file).GetSheetAt(0);
                // Rows run to LastRowNum inclusive and cells to LastCellNum exclusive, and a
                // missing cell reads as an empty string.
                return Enumerable.Range(0, sheet.LastRowNum + 1).Select(r => sheet.GetRow(r))
                    .Select(row => Enumerable.Range(0, row.LastCellNum).Select(c => row.GetCell(c)?.ToString() ?? "").ToArray()).ToArray();
            }
        }

        protected static object Call(string page, string action, string json) { return Host.Call(page, action, json); }
    }
}
