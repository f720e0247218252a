namespace MELDADEX.APP.DB
{
	/// <summary>
	/// The columns of a select and the joins that they read from.
	/// </summary>
	public class rrSelectQuery
	{
		public rrSelectQuery(string columns)
		{
			Columns = columns;
		}

		public string Columns { get; }
		public string Join { get; set; }
	}
}
