// Stands in for SQL Server, which can't be had here: a small ADO.NET provider that hands every
// call on to MariaDB through MySqlConnector. Each connection runs in MariaDB's MSSQL mode, and the
// identity read that LINQ to SQL appends after an INSERT is the one statement rewritten.
using System.Data;
using System.Data.Common;
using System.Text.RegularExpressions;
using MySqlConnector;

namespace SqlServer {
	public sealed class SqlServerFactory : DbProviderFactory {

		public static readonly SqlServerFactory Instance = new SqlServerFactory();

		/// <summary>
		/// Only connections come from this factory. Its other create methods keep
		/// DbProviderFactory's defaults, which return null, unlike SqlClientFactory, which also
		/// creates commands, parameters and connection-string builders.
		/// </summary>
		public override DbConnection CreateConnection() {
			return new SqlServerConnection();
		}
	}

	public class SqlServerConnection : DbConnection {

		internal readonly MySqlConnection Inner = new MySqlConnection();

		public override string ConnectionString {
			get { return Inner.ConnectionString; }
			set { Inner.ConnectionString = value; }
		}

		public override string Database { get { return Inner.Database; } }
		public override string DataSource { get { return Inner.DataSource; } }
		public override string ServerVersion { get { return Inner.ServerVersion; } }
		public override ConnectionState State { get { return Inner.State; } }

		public override void ChangeDatabase(string databaseName) { Inner.ChangeDatabase(databaseName); }
		public override void Close() { Inner.Close(); }

		public override void Open() {
			Inner.Open();
			using (var command = new MySqlCommand("SET sql_mode='MSSQL'", Inner)) {
				command.ExecuteNonQuery();
			}
		}

		protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) {
			return new SqlServerTransaction(this, Inner.BeginTransaction(isolationLevel));
		}

		protected override DbCommand CreateDbCommand() {
			return new SqlServerCommand { Connection = this };
		}
	}

	public class SqlServerTransaction : DbTransaction {

		internal readonly MySqlTransaction Inner;
		private readonly SqlServerConnection connection;

		public SqlServerTransaction(SqlServerConnection connection, MySqlTransaction inner) {
			this.connection = connection;
			Inner = inner;
		}

		protected override DbConnection DbConnection { get { return connection; } }
		public override IsolationLevel IsolationLevel { get { return Inner.IsolationLevel; } }

		public override void Commit() { Inner.Commit(); }
		public override void Rollback() { Inner.Rollback(); }
	}

	public class SqlServerCommand : DbCommand {

		// SQL Server's read of the new identity, which MariaDB lacks, and MariaDB's own.
		private static readonly Regex scopeIdentity = new Regex(@"\s*SELECT CONVERT\(Int,SCOPE_IDENTITY\(\)\)");
		private const string lastInsertId = ";SELECT CAST(LAST_INSERT_ID() AS INT)";

		private readonly MySqlCommand inner = new MySqlCommand();
		private SqlServerConnection connection;
		private SqlServerTransaction transaction;

		public override string CommandText {
			get { return inner.CommandText; }
			// Reading CommandText back gives the rewritten text, unlike SqlCommand, which returns
			// what was set.
			set { inner.CommandText = scopeIdentity.Replace(value, lastInsertId); }
		}

		public override int CommandTimeout {
			get { return inner.CommandTimeout; }
			set { inner.CommandTimeout = value; }
		}

		public override CommandType CommandType {
			get { return inner.CommandType; }
			set { inner.CommandType = value; }
		}

		public override bool DesignTimeVisible { get; set; }

		public override UpdateRowSource UpdatedRowSource {
			get { return inner.UpdatedRowSource; }
			set { inner.UpdatedRowSource = value; }
		}

		protected override DbConnection DbConnection {
			get { return connection; }
			set {
				connection = (SqlServerConnection)value;
				inner.Connection = connection == null ? null : connection.Inner;
			}
		}

		protected override DbTransaction DbTransaction {
			get { return transaction; }
			set {
				transaction = (SqlServerTransaction)value;
				inner.Transaction = transaction == null ? null : transaction.Inner;
			}
		}

		protected override DbParameterCollection DbParameterCollection { get { return inner.Parameters; } }

		protected override DbParameter CreateDbParameter() { return inner.CreateParameter(); }
		protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) { return inner.ExecuteReader(behavior); }
		public override int ExecuteNonQuery() { return inner.ExecuteNonQuery(); }
		public override object ExecuteScalar() { return inner.ExecuteScalar(); }
		public override void Prepare() { inner.Prepare(); }
		public override void Cancel() { inner.Cancel(); }
	}
}
