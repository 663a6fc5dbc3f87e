using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using Xunit;

// The managers are singletons sharing one database connection: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class TestFiles
{
    public static string NewFolder()
    {
        string dir = Path.Combine(Path.GetTempPath(), "selreno-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        return dir;
    }

    /// <summary>Runs SQL on its own connection and returns the first column of each row as text.</summary>
    public static List<string> Sql(string dbPath, string sql)
    {
        var values = new List<string>();
        using (var conn = new SQLiteConnection("Data Source=" + dbPath))
        {
            conn.Open();
            using (var cmd = conn.CreateCommand())
            {
                cmd.CommandText = sql;
                using (var reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        values.Add(Convert.ToString(reader.GetValue(0)));
                    }
                }
            }
        }
        return values;
    }
}
