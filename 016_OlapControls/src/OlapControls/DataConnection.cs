/*
 * Wraps an IDbConnection that derived classes assign to the protected field, and closes it on
 * Dispose.
 */
using System;
using System.Data;

namespace OlapControls
{
	/// <summary>
	/// Returns a db connection.
	/// </summary>
	public class DataConnection : IDisposable
	{
		protected IDbConnection _dbConnection;
		public virtual IDbConnection Connection
		{
			get { return _dbConnection; }
		}

		public void Dispose()
		{
			_dbConnection.Close();
		}
	}
}
