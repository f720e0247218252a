namespace MELDADEX.APP.DB
{
	/// <summary>
	/// Base of the database objects, each of which reads and writes one table.
	/// </summary>
	public class doBase
	{
		/// <summary>
		/// Whether the records of this table may be kept in a cache. No table is, unless it says so.
		/// </summary>
		public virtual bool Cacheable { get { return false; } }
	}
}
