// STAND-IN for System.Data.OleDb with the Jet 4.0 provider (Mono has no OleDb, and the Jet
// engine is Windows-only). Compiled into the program so that these types take the place of
// Mono's. Only the members DataBasseAccess calls; the work is handed to SQLite through
// Mono.Data.Sqlite. The program's SQL runs unchanged; values are bound by their .NET type.
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public enum OleDbType { Binary, Char, Currency, WChar }

    public class OleDbConnection : IDisposable
    {
        internal SqliteConnection Sqlite;

        // "Provider=...;data source=<file>"; the file is an SQLite database.
        public string ConnectionString { get; set; } = "";

        public void Open()
        {
            string file = Regex.Match(ConnectionString, @"data source=([^;]*)", RegexOptions.IgnoreCase).Groups[1].Value.Replace('\\', '/');
            Sqlite = new SqliteConnection("Data Source=" + file + ";Version=3;FailIfMissing=True");
            Sqlite.Open();
        }

        public void Close()
        {
            Sqlite?.Close();
            Sqlite = null;
        }

        public void Dispose()
        {
            Close();
        }
    }

    public class OleDbParameter
    {
        public string ParameterName;
        public OleDbType OleDbType;
        public object Value { get; set; }
        // With a source column the adapter takes the value from each row it writes.
        public string SourceColumn;

        public OleDbParameter(string name, OleDbType type)
        {
            ParameterName = name;
            OleDbType = type;
        }

        public OleDbParameter(string name, OleDbType type, int size, string sourceColumn) : this(name, type)
        {
            SourceColumn = sourceColumn;
        }
    }

    public class OleDbParameterCollection : List<OleDbParameter>
    {
        public new OleDbParameter Add(OleDbParameter parameter)
        {
            base.Add(parameter);
            return parameter;
        }
    }

    public class OleDbCommand
    {
        public string CommandText;
        public OleDbConnection Connection;
        public OleDbParameterCollection Parameters { get; } = new OleDbParameterCollection();

        public OleDbCommand(string sql, OleDbConnection connection)
        {
            CommandText = sql;
            Connection = connection;
        }

        internal SqliteCommand ToSqlite(DataRow row = null)
        {
            SqliteCommand command = new SqliteCommand(CommandText, Connection.Sqlite);
            foreach (OleDbParameter parameter in Parameters)
            {
                object value = parameter.SourceColumn == null ? parameter.Value
                    : row[parameter.SourceColumn, row.RowState == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Current];
                command.Parameters.AddWithValue(parameter.ParameterName, value ?? DBNull.Value);
            }
            return command;
        }
    }

    public class OleDbDataAdapter
    {
        public OleDbCommand SelectCommand { get; set; }
        public OleDbCommand InsertCommand { get; set; }
        public OleDbCommand UpdateCommand { get; set; }
        public OleDbCommand DeleteCommand { get; set; }

        public OleDbDataAdapter(string sql, OleDbConnection connection)
        {
            SelectCommand = new OleDbCommand(sql, connection);
        }

        public int Fill(DataSet dataSet, string tableName)
        {
            using (SqliteCommand command = SelectCommand.ToSqlite())
            using (SqliteDataAdapter adapter = new SqliteDataAdapter(command))
            {
                return adapter.Fill(dataSet, tableName);
            }
        }

        // Each added, changed or deleted row runs its command once, with the command's own
        // parameter values or the row's for a parameter with a source column. As in ADO.NET, a
        // change or delete that touches no record is a concurrency violation.
        public int Update(DataSet dataSet, string tableName)
        {
            int count = 0;
            DataTable table = dataSet.Tables[tableName];
            foreach (DataRow row in table.Rows)
            {
                OleDbCommand command = row.RowState == DataRowState.Added ? InsertCommand
                    : row.RowState == DataRowState.Modified ? UpdateCommand
                    : row.RowState == DataRowState.Deleted ? DeleteCommand : null;
                if (command == null) continue;
                using (SqliteCommand sqlite = command.ToSqlite(row))
                {
                    int affected = sqlite.ExecuteNonQuery();
                    if (affected == 0 && command != InsertCommand) throw new DBConcurrencyException("Concurrency violation: the command affected 0 of the expected 1 records.");
                    count += affected;
                }
            }
            table.AcceptChanges();
            return count;
        }
    }
}
