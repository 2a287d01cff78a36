// Stand-in for SQL Server: an ADO.NET provider over SQLite (Mono.Data.Sqlite) that LINQ to SQL
// runs on. It hands everything to SQLite and rewrites the T-SQL forms SQLite refuses.
using System.Data;
using System.Data.Common;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace Stubs
{
    public sealed class SqliteProviderFactory : DbProviderFactory
    {
        public static readonly SqliteProviderFactory Instance = new SqliteProviderFactory();

        /// <summary>
        /// Only connections are made here; the other Create methods keep DbProviderFactory's
        /// defaults, which give null, where SqlClientFactory also makes commands, parameters and
        /// the rest.
        /// </summary>
        public override DbConnection CreateConnection() { return new SqliteWrapperConnection(); }
    }

    public sealed class SqliteWrapperConnection : DbConnection
    {
        internal readonly SqliteConnection Inner = new SqliteConnection();

        public override string ConnectionString { get { return Inner.ConnectionString; } set { Inner.ConnectionString = value; } }
        public override string Database { get { return Inner.Database; } }
        public override string DataSource { get { return Inner.DataSource; } }
        public override string ServerVersion { get { return Inner.ServerVersion; } }
        public override ConnectionState State { get { return Inner.State; } }
        public override void ChangeDatabase(string databaseName) { Inner.ChangeDatabase(databaseName); }
        public override void Close() { Inner.Close(); }
        public override void Open() { Inner.Open(); }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            return new SqliteWrapperTransaction(this, Inner.BeginTransaction(isolationLevel));
        }

        protected override DbCommand CreateDbCommand() { return new SqliteWrapperCommand(this, Inner.CreateCommand()); }

        protected override void Dispose(bool disposing)
        {
            if (disposing) Inner.Dispose();
            base.Dispose(disposing);
        }
    }

    /// <summary>Reports the wrapper as its connection, which SubmitChanges checks.</summary>
    public sealed class SqliteWrapperTransaction : DbTransaction
    {
        private readonly SqliteWrapperConnection connection;
        internal readonly SqliteTransaction Inner;

        internal SqliteWrapperTransaction(SqliteWrapperConnection connection, SqliteTransaction inner)
        {
            this.connection = connection;
            Inner = inner;
        }

        protected override DbConnection DbConnection { get { return connection; } }
        public override IsolationLevel IsolationLevel { get { return Inner.IsolationLevel; } }
        public override void Commit() { Inner.Commit(); }
        public override void Rollback() { Inner.Rollback(); }
    }

    public sealed class SqliteWrapperCommand : DbCommand
    {
        private static readonly Regex Top = new Regex(@"^(\s*SELECT)\s+TOP\s*\((\d+)\)(.*)$", RegexOptions.Singleline | RegexOptions.IgnoreCase);
        private static readonly Regex Identity = new Regex(@"\s*SELECT CONVERT\(Int,SCOPE_IDENTITY\(\)\) AS \[value\]", RegexOptions.IgnoreCase);

        private SqliteWrapperConnection connection;
        private SqliteWrapperTransaction transaction;
        private readonly SqliteCommand inner;

        internal SqliteWrapperCommand(SqliteWrapperConnection connection, SqliteCommand inner)
        {
            this.connection = connection;
            this.inner = inner;
        }

        /// <summary>"SELECT TOP (n) ..." becomes "SELECT ... LIMIT n"; the identity query after an INSERT becomes SQLite's.</summary>
        public override string CommandText
        {
            get { return inner.CommandText; }
            // Unlike SqlCommand, which keeps the text as given, the text is rewritten when set, so
            // reading it back can differ: "SELECT TOP (1) Name FROM T" is stored as "SELECT Name
            // FROM T LIMIT 1".
            set { inner.CommandText = Identity.Replace(Top.Replace(value, "$1$3 LIMIT $2"), "; SELECT last_insert_rowid() AS [value]"); }
        }

        public override int CommandTimeout { get { return inner.CommandTimeout; } set { inner.CommandTimeout = value; } }
        public override CommandType CommandType { get { return inner.CommandType; } set { inner.CommandType = value; } }
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get { return inner.UpdatedRowSource; } set { inner.UpdatedRowSource = value; } }

        protected override DbConnection DbConnection
        {
            get { return connection; }
            set { connection = (SqliteWrapperConnection)value; inner.Connection = connection.Inner; }
        }

        protected override DbParameterCollection DbParameterCollection { get { return inner.Parameters; } }

        protected override DbTransaction DbTransaction
        {
            get { return transaction; }
            set { transaction = (SqliteWrapperTransaction)value; inner.Transaction = transaction == null ? null : transaction.Inner; }
        }

        public override void Cancel() { inner.Cancel(); }
        protected override DbParameter CreateDbParameter() { return inner.CreateParameter(); }
        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) { return inner.ExecuteReader(behavior); }
        public override int ExecuteNonQuery() { return inner.ExecuteNonQuery(); }
        public override object ExecuteScalar() { return inner.ExecuteScalar(); }
        public override void Prepare() { inner.Prepare(); }
    }
}
