using System;
using System.Data;
using Microsoft.Data.Sqlite;

namespace Bralerio.Shared.CommonLibrary
{
}

namespace Bralerio.Shared.DataAccess
{
    /// <summary>
    /// Runs SQL text against the database that the connection string names, one connection per
    /// call. SQLite, through Microsoft.Data.Sqlite, stands in for SQL Server.
    /// </summary>
    public class DataLib
    {
        private string connectionString = null;

        public DataLib(string connectionString)
        {
            this.connectionString = connectionString;
        }

        /// <summary>
        /// Returns one table for each SELECT in the text, in order.
        /// </summary>
        public DataSet ExecuteDataSet(string sql, DBParameters parameters = null)
        {
            DataSet dsRetVal = new DataSet { EnforceConstraints = false };
            using (SqliteConnection connection = new SqliteConnection(connectionString))
            {
                connection.Open();
                using (SqliteDataReader reader = CreateCommand(connection, sql, parameters).ExecuteReader())
                {
                    while (!reader.IsClosed)
                    {
                        dsRetVal.Tables.Add().Load(reader);
                    }
                }
            }
            return dsRetVal;
        }

        /// <summary>
        /// Returns the first table the text selects, or an empty one when it selects none.
        /// </summary>
        public DataTable ExecuteDataTable(string sql, DBParameters parameters = null)
        {
            DataSet dsRetVal = ExecuteDataSet(sql, parameters);
            return dsRetVal.Tables.Count > 0 ? dsRetVal.Tables[0] : new DataTable();
        }

        /// <summary>
        /// Returns the number of rows the text inserted, changed or deleted.
        /// </summary>
        public int ExecuteNonQuery(string sql, DBParameters parameters = null)
        {
            using (SqliteConnection connection = new SqliteConnection(connectionString))
            {
                connection.Open();
                return CreateCommand(connection, sql, parameters).ExecuteNonQuery();
            }
        }

        public object ExecuteScalar(string sql, DBParameters parameters = null)
        {
            using (SqliteConnection connection = new SqliteConnection(connectionString))
            {
                connection.Open();
                return CreateCommand(connection, sql, parameters).ExecuteScalar();
            }
        }

        private SqliteCommand CreateCommand(SqliteConnection connection, string sql, DBParameters parameters)
        {
            SqliteCommand command = connection.CreateCommand();
            command.CommandText = sql;
            if (parameters != null)
            {
                foreach (DBParameter parameter in parameters)
                {
                    // Microsoft.Data.Sqlite would bind a decimal as text, which compares above
                    // every number; as a REAL one value compares as SQL Server's decimal does,
                    // but a sum of REALs keeps a float remainder, so the SQL rounds sums of money.
                    object value = parameter.Value is decimal ? Convert.ToDouble(parameter.Value) : parameter.Value;
                    command.Parameters.AddWithValue("@" + parameter.Name, value ?? DBNull.Value);
                }
            }
            return command;
        }
    }
}
