// Stand-in for SQL Server, which cannot run here: an in-memory SQLite database, opened through
// Microsoft.Data.Sqlite, with the shipped schema.sql and the host database's ItemClass table.
using System;
using System.IO;
using System.Linq;
using Microsoft.Data.Sqlite;

namespace MELDADEX.Stubs
{
	public static class SqlServerStandIn
	{
		/// <summary>
		/// A new empty database with its tables.
		/// </summary>
		public static SqliteConnection Open()
		{
			SqliteConnection connection = new SqliteConnection("Data Source=:memory:");
			connection.Open();
			Run(connection, File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "schema.sql")));
			Run(connection, "CREATE TABLE ItemClass (ID INTEGER PRIMARY KEY, ItemLookupCode NVARCHAR(25))");
			return connection;
		}

		/// <summary>
		/// Runs the SQL with the values as @p0, @p1 and so on, and returns the first column of its first row.
		/// </summary>
		public static object Run(SqliteConnection connection, string sql, params object[] values)
		{
			SqliteCommand cmd = new SqliteCommand(sql, connection);
			for (int i = 0; i < values.Length; i++)
				cmd.Parameters.AddWithValue("@p" + i, values[i]);
			return cmd.ExecuteScalar();
		}

		public static void Insert(SqliteConnection connection, string table, string columns, params object[] values)
		{
			Run(connection, "INSERT INTO " + table + " (" + columns + ") VALUES (" + string.Join(", ", values.Select((v, i) => "@p" + i)) + ")", values);
		}
	}
}
