using System.Data.SqlClient;

namespace MELDADEX.APP.DB
{
	/// <summary>
	/// Makes the commands that a scope runs.
	/// </summary>
	public class SqlDatabase
	{
		public SqlCommand GetSqlStringCommand(string text)
		{
			return new SqlCommand(text);
		}

		public void SetParamValue(SqlCommand cmd, string name, object value)
		{
			new SmartCommand(cmd).SetParamValue(name, value);
		}
	}
}
