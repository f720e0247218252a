using System;
using System.Data.Common;
using System.Data.SqlClient;

namespace MELDADEX.APP.DB
{
	/// <summary>
	/// Runs commands on one open connection: a SqlConnection on SQL Server, or any other DbConnection.
	/// </summary>
	public class SqlDatabaseScope
	{
		readonly DbConnection _connection;

		public SqlDatabaseScope(DbConnection connection)
		{
			_connection = connection;
		}

		public SqlDatabase Database { get; } = new SqlDatabase();

		public DbDataReader ExecuteReader(SqlCommand cmd)
		{
			return Prepare(cmd).ExecuteReader();
		}

		public int ExecuteNonQuery(SqlCommand cmd)
		{
			return Prepare(cmd).ExecuteNonQuery();
		}

		/// <summary>
		/// The command's text and parameter values, as a command of this scope's connection.
		/// </summary>
		DbCommand Prepare(SqlCommand cmd)
		{
			DbCommand command = _connection.CreateCommand();
			command.CommandText = cmd.CommandText;
			foreach (SqlParameter p in cmd.Parameters)
			{
				DbParameter param = command.CreateParameter();
				param.ParameterName = p.ParameterName;
				param.Value = p.Value ?? DBNull.Value;
				command.Parameters.Add(param);
			}
			return command;
		}
	}
}
