using System;

namespace MELDADEX.RMS.DB
{
	/// <summary>
	/// Data object row of an item class.
	/// </summary>
	[Serializable]
	public class dorItemClass
	{
		public int ID;
		public string ItemLookupCode;
	}
}
