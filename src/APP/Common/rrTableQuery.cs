namespace MELDADEX.APP.Common
{
	/// <summary>
	/// The caller's query on one table.
	/// </summary>
	public class rrTableQuery
	{
		public rrTableQuery(string tableName)
		{
			TableName = tableName;
		}

		public string TableName { get; }
	}
}
