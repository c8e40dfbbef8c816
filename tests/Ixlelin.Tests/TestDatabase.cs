using System;
using System.IO;
using System.Linq;
using Mono.Data.Sqlite;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Ixlelin.Tests
{
    // The site as the tests host it (web/web.config, bin/ with the built assemblies) and, for each test, a fresh
    // database in its App_Data built from the shipped db/*.sql: where |DataDirectory| points, for the page and the tests.
    public static class TestDatabase
    {
        /// <summary>
        /// This is built once per run, in a new temp folder with a random name.
        /// </summary>
        public static readonly string Site = MakeSite();

        public static void Create()
        {
            string cFile = Path.Combine(Site, "App_Data", "ixlelin.db");
            // The WAL and shared-memory files are removed too, so no file of the previous database
            // remains.
            foreach (string cSuffix in new[] { "", "-wal", "-shm" })
            {
                File.Delete(cFile + cSuffix);
            }
            // This sets |DataDirectory| only for connections opened in this application domain.
            AppDomain.CurrentDomain.SetData("DataDirectory", Path.Combine(Site, "App_Data"));
            // The scripts run as one batch in file-name order, so the names decide what is created
            // first.
            Execute(string.Join("\n", Directory.GetFiles(Path.Combine(Top(), "db"), "*.sql").OrderBy(f => f).Select(File.ReadAllText)));
        }

        // Runs SQL straight on the test database (to set up a case, or to look at what a job left).
        public static object Execute(string cSQL)
        {
            using (SqliteConnection objConnection = new SqliteConnection("Data Source=|DataDirectory|ixlelin.db"))
            {
                objConnection.Open();
                using (SqliteCommand objCommand = new SqliteCommand(cSQL, objConnection))
                using (SqliteDataReader objReader = objCommand.ExecuteReader())
                {
                    // every statement runs; the first value read is the answer
                    object objValue = null;
                    // Stepping through every result set makes every statement run. Only the first
                    // column of the first row read is kept, and the result is null when no
                    // statement returns a row.
                    do
                    {
                        if (objValue == null && objReader.Read())
                        {
                            objValue = objReader.GetValue(0);
                        }
                    }
                    while (objReader.NextResult());
                    return objValue;
                }
            }
        }

        private static string MakeSite()
        {
            string cSite = Path.Combine(Path.GetTempPath(), "ixlelin-site-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(cSite, "bin"));
            Directory.CreateDirectory(Path.Combine(cSite, "App_Data"));
            File.Copy(Path.Combine(Top(), "web", "web.config"), Path.Combine(cSite, "web.config"));
            // PageHost's assembly must sit in the site's bin folder too, so the hosted domain can
            // load it.
            foreach (string cAssembly in new[] { "Ixlelin.dll", "Ixlelin.Tests.dll" })
            {
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, cAssembly), Path.Combine(cSite, "bin", cAssembly));
            }
            return cSite;
        }

        private static string Top()
        {
            string cDir = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up from the build folder to the first one holding db/. If no folder has one,
            // GetDirectoryName ends at null and Path.Combine throws.
            while (!Directory.Exists(Path.Combine(cDir, "db")))
            {
                // Trimming the separator makes GetDirectoryName go up a level instead of only
                // dropping the trailing slash.
                cDir = Path.GetDirectoryName(cDir.TrimEnd(Path.DirectorySeparatorChar));
            }
            return cDir;
        }
    }
}
