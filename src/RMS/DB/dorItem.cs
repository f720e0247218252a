using System;

namespace MELDADEX.RMS.DB
{
	/// <summary>
	/// Data object row of an item.
	/// </summary>
	[Serializable]
	public class dorItem : dorItemBase
	{
	}
}
