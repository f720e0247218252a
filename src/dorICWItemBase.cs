using MELDADEX.APP.Core.Shared.Contracts;
using MELDADEX.RMS.DB;

namespace MELDADEX.Fashion.DB
{
	/// <summary>
	/// Data object row of ICW_Item: the item columns and its item class.
	/// </summary>
	public class dorICWItemBase : dorItemBase
	{
		public int ItemClassID;
		public string ItemClassDetail1;
		public string ItemClassDetail2;
		public string ItemClassDetail3;
		public string ItemClassCode;
		public DataRecState RecState;

		/// <summary>
		/// The row now holds what the record holds.
		/// </summary>
		public void AcceptChanges()
		{
			RecState = DataRecState.Unchanged;
		}
	}
}
