using System;

namespace MELDADEX.RMS.DB
{
	/// <summary>
	/// Data access object that holds an item class.
	/// </summary>
	[Serializable]
	public class doaItemClass
	{
		public dorItemClass ItemClass;

		public doaItemClass(dorItemClass dor)
		{
			ItemClass = dor;
		}
	}
}
