using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Bralerio.Shared.DataAccess;

namespace Bralerio.AppServices.DataAccess.DAL.VMGold.MFWE
{
    /// <summary>
    /// What the data-access classes share: the DataLib they are built with, and the writing and
    /// reading of a table's rows by column name. Only names that are the table's own columns
    /// reach the SQL; every value goes as a parameter.
    /// </summary>
    public abstract class DALBase
    {
        protected DataLib dataLibrary = null;
        private Dictionary<string, List<string>> tableColumns = new Dictionary<string, List<string>>();

        protected DALBase(DataLib datalib)
        {
            dataLibrary = datalib;
        }

        /// <summary>
        /// The table's columns, read from the schema once for this object, so that a loop over
        /// rows does not read them again for every row.
        /// </summary>
        protected List<string> GetColumns(string tableName)
        {
            if (!tableColumns.TryGetValue(tableName, out List<string> columns))
            {
                DataTable dtColumns = dataLibrary.ExecuteDataTable("SELECT name FROM pragma_table_info(@TableName)", new DBParameters { { "TableName", tableName } });
                columns = dtColumns.Rows.Cast<DataRow>().Select(r => r["name"].ToString()).ToList();
                tableColumns.Add(tableName, columns);
            }
            return columns;
        }

        /// <summary>
        /// Writes one row from the values whose names are the table's columns, and returns the
        /// new id.
        /// </summary>
        protected int InsertRow(string tableName, DBParameters values)
        {
            List<string> columns = GetColumns(tableName).Where(c => values[c] != null).ToList();
            string sql = "INSERT INTO " + tableName + " (" + string.Join(", ", columns) + ") VALUES ("
                + string.Join(", ", columns.Select(c => "@" + values[c].Name)) + "); SELECT last_insert_rowid();";
            return Convert.ToInt32(dataLibrary.ExecuteScalar(sql, values));
        }

        /// <summary>
        /// Writes each row of the DataTable, with the extra values added to every row, and returns
        /// the new ids in order.
        /// </summary>
        protected List<int> InsertRows(string tableName, DataTable rows, DBParameters extra = null)
        {
            List<int> ids = new List<int>();
            foreach (DataRow row in rows.Rows)
            {
                ids.Add(InsertRow(tableName, RowValues(row, extra)));
            }
            return ids;
        }

        /// <summary>
        /// The row's values by column name; an extra value takes the place of the row's own.
        /// </summary>
        protected static DBParameters RowValues(DataRow row, DBParameters extra = null)
        {
            DBParameters values = new DBParameters();
            foreach (DataColumn column in row.Table.Columns)
            {
                if (extra == null || extra[column.ColumnName] == null)
                {
                    values.Add(column.ColumnName, row[column]);
                }
            }
            foreach (DBParameter parameter in extra ?? new DBParameters())
            {
                values.Add(parameter.Name, parameter.Value);
            }
            return values;
        }

        /// <summary>
        /// Sets the table's columns named in values on the rows whose key columns equal the values
        /// of the same names, and returns the number of rows changed.
        /// </summary>
        protected int UpdateRows(string tableName, DBParameters values, params string[] keyColumns)
        {
            List<string> columns = GetColumns(tableName).Where(c => values[c] != null && !keyColumns.Contains(c, StringComparer.OrdinalIgnoreCase)).ToList();
            string sql = "UPDATE " + tableName + " SET " + string.Join(", ", columns.Select(c => c + " = @" + values[c].Name))
                + " WHERE " + string.Join(" AND ", keyColumns.Select(k => k + " = @" + values[k].Name));
            return dataLibrary.ExecuteNonQuery(sql, values);
        }

        /// <summary>
        /// The rows of the table whose columns equal the values of the same names; values that
        /// name no column are left out.
        /// </summary>
        protected DataTable SelectRows(string tableName, DBParameters filters, string orderBy = null)
        {
            return dataLibrary.ExecuteDataTable("SELECT * FROM " + tableName + WhereClause(tableName, filters)
                + (orderBy == null ? "" : " ORDER BY " + orderBy), filters);
        }

        /// <summary>
        /// The master rows whose key the key SELECT returns, then their detail rows.
        /// </summary>
        protected DataSet GetMasterAndDetails(string masterTable, string detailTable, string keyColumn, string keySelect, DBParameters parameters)
        {
            return dataLibrary.ExecuteDataSet("SELECT * FROM " + masterTable + " WHERE " + keyColumn + " IN (" + keySelect + ") ORDER BY " + keyColumn + "; "
                + "SELECT * FROM " + detailTable + " WHERE " + keyColumn + " IN (" + keySelect + ") ORDER BY " + keyColumn + ", rowid;", parameters);
        }

        /// <summary>
        /// True where the column's value is one of the comma-separated values of the parameter.
        /// </summary>
        protected static string InList(string column, string parameterName)
        {
            return "instr(',' || REPLACE(@" + parameterName + ", ' ', '') || ',', ',' || " + column + " || ',') > 0";
        }

        /// <summary>
        /// " WHERE " (or the keyword given, such as " AND ") and a condition for each filter that
        /// names a column of the table; "" when none does.
        /// </summary>
        protected string WhereClause(string tableName, DBParameters filters, string alias = null, string keyword = " WHERE ")
        {
            List<string> columns = filters == null ? new List<string>() : GetColumns(tableName).Where(c => filters[c] != null).ToList();
            return columns.Count == 0 ? "" : keyword + string.Join(" AND ", columns.Select(c => (alias == null ? "" : alias + ".") + c + " = @" + filters[c].Name));
        }
    }
}
