namespace MELDADEX.Fashion.DB
{
	/// <summary>
	/// Data object row of ICW_Item.
	/// </summary>
	public class dorICWItem : dorICWItemBase
	{
	}
}
