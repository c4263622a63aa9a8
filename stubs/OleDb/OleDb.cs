/*
 * Stand-in for the Microsoft Jet OLE DB provider (System.Data.OleDb with
 * Provider=Microsoft.Jet.OLEDB.4.0), which does not run here: Mono's OleDb is not implemented.
 * Compiled into TelbeRix, these types take the place of System.Data's (CS0436) and carry only the
 * members that TelbeRix calls. All work goes to SQLite through Mono.Data.Sqlite: the database is
 * the Data Source file of the connection string, and the Jet DDL that TelbeRix sends is translated:
 * WITH COMPRESSION is dropped, long becomes int and memo text, and
 * ALTER TABLE T ADD CONSTRAINT c UNIQUE(...) becomes the unique index T_c. SQLite cannot add a
 * foreign key to a table that exists, so ALTER TABLE ... ADD FOREIGN KEY is not carried out.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
	public sealed class OleDbSchemaGuid
	{
		public static readonly Guid Tables = new Guid("c8b52229-5cf3-11ce-ade5-00aa0044773d");
	}

	public sealed class OleDbException : Exception
	{
		internal OleDbException(SqliteException e) : base(e.Message, e)
		{
		}
	}

	public sealed class OleDbConnection
	{
		internal SqliteConnection connection;

		public OleDbConnection(string connectionString)
		{
			DbConnectionStringBuilder jet = new DbConnectionStringBuilder();
			jet.ConnectionString = connectionString;
			SqliteConnectionStringBuilder sqlite = new SqliteConnectionStringBuilder();
			sqlite.DataSource = (string)jet["Data Source"];
			connection = new SqliteConnection(sqlite.ConnectionString);
		}

		public void Open()
		{
			connection.Open();
		}

		public void Close()
		{
			connection.Close();
		}

		/// <summary>The user tables (the restrictions ask for type TABLE) with their TABLE_NAME.</summary>
		public DataTable GetOleDbSchemaTable(Guid schema, object[] restrictions)
		{
			DataTable tables = new DataTable("Tables");
			new SqliteDataAdapter("SELECT name AS TABLE_NAME FROM sqlite_master WHERE type = 'table' AND name NOT LIKE 'sqlite%' ORDER BY name", connection).Fill(tables);
			return tables;
		}
	}

	public sealed class OleDbCommand
	{
		internal SqliteCommand command;

		public OleDbCommand(string cmdText, OleDbConnection connection)
		{
			command = new SqliteCommand(cmdText, connection.connection);
		}

		internal OleDbCommand(SqliteCommand command)
		{
			this.command = command;
		}

		public string CommandText
		{
			get { return command.CommandText; }
			set { command.CommandText = value; }
		}

		public int ExecuteNonQuery()
		{
			string sql = Regex.Replace(command.CommandText, @"\s+WITH\s+COMPRESSION", "", RegexOptions.IgnoreCase);
			sql = Regex.Replace(sql, @"\]\s+long\b", "] int", RegexOptions.IgnoreCase);
			sql = Regex.Replace(sql, @"\]\s+memo\b", "] text", RegexOptions.IgnoreCase);
			sql = Regex.Replace(sql, @"^ALTER TABLE (\S+) ADD\s+CONSTRAINT (\S+) UNIQUE\s*\(", "CREATE UNIQUE INDEX [$1_$2] ON $1 (", RegexOptions.IgnoreCase);
			if (Regex.IsMatch(sql, @"^ALTER TABLE \S+ ADD\s+FOREIGN KEY", RegexOptions.IgnoreCase))
				return 0;
			SqliteCommand translated = new SqliteCommand(sql, command.Connection);
			try { return translated.ExecuteNonQuery(); }
			catch (SqliteException e) { throw new OleDbException(e); }
		}
	}

	public sealed class OleDbDataAdapter
	{
		internal SqliteDataAdapter adapter;

		public OleDbDataAdapter(string selectCommandText, OleDbConnection selectConnection)
		{
			adapter = new SqliteDataAdapter(selectCommandText, selectConnection.connection);
		}

		public OleDbCommand InsertCommand { get; set; }

		public int Fill(DataSet dataSet, string srcTable)
		{
			try { return adapter.Fill(dataSet, srcTable); }
			catch (SqliteException e) { throw new OleDbException(e); }
		}

		public int Update(DataSet dataSet, string srcTable)
		{
			adapter.InsertCommand = InsertCommand.command;
			return adapter.Update(dataSet, srcTable);
		}
	}

	public sealed class OleDbCommandBuilder
	{
		private SqliteCommandBuilder builder;

		public OleDbCommandBuilder(OleDbDataAdapter adapter)
		{
			builder = new SqliteCommandBuilder(adapter.adapter);
		}

		public string QuotePrefix
		{
			get { return builder.QuotePrefix; }
			set { builder.QuotePrefix = value; }
		}

		public string QuoteSuffix
		{
			get { return builder.QuoteSuffix; }
			set { builder.QuoteSuffix = value; }
		}

		public OleDbCommand GetInsertCommand()
		{
			return new OleDbCommand(builder.GetInsertCommand());
		}
	}
}
