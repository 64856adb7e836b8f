using System;
using System.Data;
using System.IO;
using Bralerio.Shared.DataAccess;

namespace Backend.Tests
{
    /// <summary>
    /// Each test gets a new SQLite file built from src/Schema.sql through DataLib.
    /// </summary>
    public abstract class DatabaseTest : IDisposable
    {
        protected DataLib dataLib;
        private string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db");

        protected DatabaseTest()
        {
            dataLib = new DataLib("Data Source=" + path);
            dataLib.ExecuteNonQuery(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Schema.sql")));
        }

        public void Dispose()
        {
            File.Delete(path);
        }

        /// <summary>
        /// A table of the comma-separated columns, filled row by row from the values.
        /// </summary>
        protected static DataTable Table(string columns, params object[] values)
        {
            DataTable table = new DataTable();
            foreach (string column in columns.Split(','))
            {
                table.Columns.Add(column.Trim());
            }
            for (int i = 0; i < values.Length; i += table.Columns.Count)
            {
                table.Rows.Add(values[i..(i + table.Columns.Count)]);
            }
            return table;
        }
    }
}
