using System;
using System.Data.SqlClient;
using MELDADEX.APP.Common;
using MELDADEX.RMS.DB;

namespace MELDADEX.Fashion.DB
{
	/// <summary>
	/// This data access object assembles a data set for a single item based on its item class.
	/// </summary>
	[Serializable]
	public class doaItemMatrix : doaItemClass
	{
		#region Variables

		/// <summary>
		/// These public fields travel with the object when it is serialized.
		/// </summary>
		public dorItem[] Item;
		public dorItemBase[] ItemBase;

		#endregion
		#region Constructor

		/// <summary>
		/// The class record is handed unchanged to the base constructor.
		/// </summary>
		public doaItemMatrix(dorItemClass dor) : base(dor) {}

		#endregion
	}
}
