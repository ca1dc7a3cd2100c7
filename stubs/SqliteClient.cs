// Stand-in for the Mono.Data.SqliteClient SQLite client, over Microsoft.Data.Sqlite. Its
// connection string is "URI=file:PATH"; Open on an open connection does nothing; like the
// original client, a statement may run on a command whose reader is still open.
using System.Data;
using System.Data.Common;

namespace Mono.Data.SqliteClient
{
    public class SqliteConnection : Microsoft.Data.Sqlite.SqliteConnection
    {
        public SqliteConnection(string connectionString)
            : base("Data Source=" + connectionString.Substring(connectionString.IndexOf("file:") + 5)) { }

        public override void Open()
        {
            if (State != ConnectionState.Open) base.Open();
        }

        protected override DbCommand CreateDbCommand() { return new SqliteCommand { Connection = this }; }
    }

    /// <summary>Each statement runs on a command of its own, so an open reader does not block
    /// the next one.</summary>
    public class SqliteCommand : Microsoft.Data.Sqlite.SqliteCommand
    {
        string text = string.Empty;

        public override string CommandText { get { return text; } set { text = value; } }

        Microsoft.Data.Sqlite.SqliteCommand Statement() { return new Microsoft.Data.Sqlite.SqliteCommand(text, Connection); }

        public override int ExecuteNonQuery()
        {
            using (var c = Statement()) return c.ExecuteNonQuery();
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) { return Statement().ExecuteReader(behavior); }
    }
}
