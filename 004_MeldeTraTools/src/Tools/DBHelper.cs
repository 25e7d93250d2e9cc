/*
 * Runs SQL text against the repository database: tables, scalars and statements with named
 * parameters. Provider.OwcMondrian is the store the repository uses: a SQLite file through
 * Mono.Data.Sqlite, which takes the "@name" parameters and "[Grant]" quoting of the given SQL.
 * The connection is opened on first use; it is closed after each call unless
 * CloseConnectionAfterUse is false, and then stays open until CloseConnection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using Mono.Data.Sqlite;

namespace MeldeTra.Tools
{
	public class DBHelper
	{
		public enum Provider { OwcMondrian }

		private string _connectionString;
		private SqliteConnection _connection;

		public bool CloseConnectionAfterUse = true;

		public DBHelper(string connectionString, Provider provider)
		{
			_connectionString = connectionString;
		}

		private SqliteCommand GetCommand(string sql)
		{
			if (_connection == null)
				_connection = new SqliteConnection(_connectionString);
			if (_connection.State != ConnectionState.Open)
				_connection.Open();
			return new SqliteCommand(sql, _connection);
		}

		private void Done()
		{
			if (CloseConnectionAfterUse)
				CloseConnection();
		}

		public void CloseConnection()
		{
			if (_connection != null)
			{
				_connection.Dispose();
				_connection = null;
			}
		}

		public DataTable GetDataTable(string sql)
		{
			try
			{
				DataTable dt = new DataTable();
				using (SqliteCommand cmd = GetCommand(sql))
				using (IDataReader reader = cmd.ExecuteReader())
					dt.Load(reader);
				return dt;
			}
			finally { Done(); }
		}

		public object ExecuteScalar(string sql)
		{
			try
			{
				using (SqliteCommand cmd = GetCommand(sql))
					return cmd.ExecuteScalar();
			}
			finally { Done(); }
		}

		public int ProcessNonQuery(string sql)
		{
			return ProcessNonQuery(sql, null);
		}

		public int ProcessNonQuery(string sql, List<IDataParameter> parameters)
		{
			try
			{
				using (SqliteCommand cmd = GetCommand(sql))
				{
					if (parameters != null)
						foreach (IDataParameter p in parameters)
							cmd.Parameters.Add(p);
					return cmd.ExecuteNonQuery();
				}
			}
			finally { Done(); }
		}

		public IDataParameter GetParameter(string name, object value)
		{
			return new SqliteParameter(name, value ?? DBNull.Value);
		}

		/// <summary>
		/// Runs the schema script at scriptPath when the database holds no table yet.
		/// </summary>
		public void EnsureSchema(string scriptPath)
		{
			if (Convert.ToInt32(ExecuteScalar("Select count(*) from sqlite_master where type = 'table'")) == 0)
				ProcessNonQuery(File.ReadAllText(scriptPath));
		}
	}
}
