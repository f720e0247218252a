namespace MELDADEX.APP.Core.Shared.Contracts
{
	/// <summary>
	/// Whether a record differs from its row. Records are read unchanged.
	/// </summary>
	public enum DataRecState { Unchanged, Modified }
}
