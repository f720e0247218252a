namespace MELDADEX.RMS.DB
{
	/// <summary>
	/// Kind of an item, stored as a smallint.
	/// </summary>
	public enum ItemType : short { Standard, Matrix, Kit }
}
