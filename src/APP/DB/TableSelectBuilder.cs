using System.Data;
using System.Data.SqlClient;
using MELDADEX.APP.Common;

namespace MELDADEX.APP.DB
{
	/// <summary>
	/// Builds the SELECT command of a query on its table, which has the alias A.
	/// </summary>
	public class TableSelectBuilder
	{
		readonly SqlDatabaseScope _scope;
		readonly rrTableQuery _query;

		public TableSelectBuilder(SqlDatabaseScope scope, rrTableQuery query, int ID)
		{
			_scope = scope;
			_query = query;
		}

		public SqlCommand Command { get; private set; }

		public void BuildSelect(rrSelectQuery q)
		{
			Command = _scope.Database.GetSqlStringCommand("SELECT " + q.Columns + " FROM " + _query.TableName + " A " + q.Join);
		}

		public void BuildSingle(rrSelectQuery q, int ID)
		{
			BuildSelect(q);
			Command.CommandText += " WHERE (A.ID = @ID)";
			Command.Parameters.Add(new SqlParameter("@ID", SqlDbType.Int) { Value = ID });
		}
	}
}
