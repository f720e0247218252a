namespace MELDADEX.APP.Common
{
	/// <summary>
	/// The records that a select returns.
	/// </summary>
	public class dolRecord<T>
	{
		public dolRecord(T[] records)
		{
			Records = records;
		}

		public T[] Records { get; }
	}
}
