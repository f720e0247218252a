/*
 * Holds one item row as public fields; being marked [Serializable] without data-contract
 * attributes, DataContractSerializer writes every field, which the item-matrix round trip in the
 * tests depends on.
 */
using System;

namespace MELDADEX.RMS.DB
{
	/// <summary>
	/// Data object row of an item.
	/// </summary>
	[Serializable]
	public class dorItemBase
	{
		public int ID;
		public string ItemLookupCode;
		public string Description;
		public string BinLocation;
		public string SubDescription1;
		public string SubDescription2;
		public string SubDescription3;
		public ItemType ItemType;
		public bool Inactive;
		public decimal Price;
		public decimal Cost;
		public int DepartmentID;
		public int CategoryID;
		public decimal PriceA;
		public decimal PriceB;
		public decimal PriceC;
		public decimal ReplacementCost;
		public double ReorderPoint;
		public double RestockLevel;
		public double Weight;
		public string ExtendedDescription;
	}
}
