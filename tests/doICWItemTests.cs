using System;
using System.Data;
using System.IO;
using System.Runtime.Serialization;
using MELDADEX.APP.Common;
using MELDADEX.APP.Core.Shared.Contracts;
using MELDADEX.APP.DB;
using MELDADEX.Fashion.DB;
using MELDADEX.RMS.DB;
using MELDADEX.Stubs;
using Microsoft.Data.Sqlite;
using Xunit;

namespace MELDADEX.Fashion.DB.Tests
{
	public class doICWItemTests
	{
		/// <summary>
		/// Columns and Row match index by index, and every column name must also be a field of
		/// dorICWItemBase, because the first test reads each field by reflection under that name.
		/// </summary>
		const string Columns = "ID, ItemLookupCode, Description, BinLocation, SubDescription1, SubDescription2, SubDescription3, ItemType, Inactive, Price, Cost, DepartmentID, CategoryID, PriceA, PriceB, PriceC, ReplacementCost, ReorderPoint, RestockLevel, Weight, ExtendedDescription, ItemClassID, ItemClassDetail1, ItemClassDetail2, ItemClassDetail3";
		static readonly object[] Row = { 1, "SH-1", "Shirt", "B7", "S1", "S2", "S3", ItemType.Kit, true, 19.99m, 7.25m, 3, 4, 18m, 17m, 16m, 8.5m, 2.5, 6.0, 1.25, "Long text", 10, "Red", "M", "Slim" };

		readonly SqliteConnection _connection = SqlServerStandIn.Open();
		readonly SqlDatabaseScope _scope;
		readonly doICWItem _items = new doICWItem();

		// Item 1 is in ICW class 10, item 2 in host class 20, item 3 in no class and a child of item 1.
		public doICWItemTests()
		{
			_scope = new SqlDatabaseScope(_connection);
			SqlServerStandIn.Insert(_connection, "ICW_ItemClass", "ID, ItemLookupCode", 10, "SHIRT");
			SqlServerStandIn.Insert(_connection, "ItemClass", "ID, ItemLookupCode", 20, "PANTS");
			SqlServerStandIn.Insert(_connection, "ICW_Item", Columns, Row);
			SqlServerStandIn.Insert(_connection, "ICW_Item", "ID, ItemLookupCode, ItemClassID", 2, "PA-1", 20);
			// Item 3 has class 99, which is in neither class table, so its class code reads as
			// empty; it is also a child of item 1 with quantity 2.
			SqlServerStandIn.Insert(_connection, "ICW_Item", "ID, ItemLookupCode, ItemClassID, ParentItem, ParentQuantity", 3, "MISC", 99, 1, 2.0);
		}

		dorICWItemBase[] Select(int id)
		{
			return doICWItem.Select(_scope, new rrTableQuery(doICWItem.TABLE_NAME), id, null).Records;
		}

		object Scalar(string sql, int id)
		{
			return SqlServerStandIn.Run(_connection, sql, id);
		}

		[Fact]
		public void SelectOneReadsEveryColumnAndItsClassFromEitherTable()
		{
			dorICWItemBase dor = Assert.Single(Select(1));
			string[] names = Columns.Split(", ");
			for (int i = 0; i < names.Length; i++)
				Assert.Equal(Row[i], typeof(dorICWItemBase).GetField(names[i]).GetValue(dor));
			Assert.Equal("SHIRT", dor.ItemClassCode);
			Assert.Equal(DataRecState.Unchanged, dor.RecState);
			Assert.Equal("PANTS", Select(2)[0].ItemClassCode);
			Assert.Empty(Select(42));
		}

		[Fact]
		public void SelectAllKeepsItemsWithoutClassAndReadsNullAsEmpty()
		{
			dorICWItemBase[] all = Select(0);
			Assert.Equal(new[] { 1, 2, 3 }, Array.ConvertAll(all, d => d.ID));
			// Item 3's class 99 is in no class table, yet the item still appears, and its null
			// text and numeric columns read back as "" and 0.
			Assert.Equal("", all[2].ItemClassCode);
			Assert.Equal("", all[2].Description);
			Assert.Equal(0m, all[2].Price);
		}

		[Fact]
		public void UpdateWritesOnlyModifiedRecords()
		{
			dorICWItemBase dor = Select(1)[0];
			dor.Description = "Not written";
			// The record is still Unchanged, so Update writes nothing and the stored description
			// stays "Shirt".
			_items.Update(_scope, dor);
			Assert.Equal("Shirt", Select(1)[0].Description);

			dor.Description = "Shirt (sale)";
			dor.Price = 15.5m;
			dor.ItemType = ItemType.Matrix;
			dor.RecState = DataRecState.Modified;
			_items.Update(_scope, dor);
			// After a successful write, the record is reset to Unchanged.
			Assert.Equal(DataRecState.Unchanged, dor.RecState);
			dorICWItemBase back = Select(1)[0];
			Assert.Equal(("Shirt (sale)", 15.5m, ItemType.Matrix), (back.Description, back.Price, back.ItemType));
		}

		[Fact]
		public void UpdateOfAGoneRowThrowsAndStaysModified()
		{
			dorICWItemBase dor = Select(2)[0];
			_items.Delete(_scope, dor);
			dor.RecState = DataRecState.Modified;
			var e = Assert.Throws<DBConcurrencyException>(() => _items.Update(_scope, dor));
			// The exception message must name the table, and the record keeps its Modified state
			// so the caller can see the write failed.
			Assert.Contains(doICWItem.TABLE_NAME, e.Message);
			Assert.Equal(DataRecState.Modified, dor.RecState);
		}

		[Fact]
		public void DeleteRemovesTheRowAndDetachesItsChildren()
		{
			_items.Delete(_scope, Select(1)[0]);
			Assert.Empty(Select(1));
			// SQLite returns integers as long and reals as double, so the expected values are 0L
			// and 0.0.
			Assert.Equal(0L, Scalar("SELECT ParentItem FROM ICW_Item WHERE ID = @p0", 3));
			Assert.Equal(0.0, Scalar("SELECT ParentQuantity FROM ICW_Item WHERE ID = @p0", 3));
		}

		[Fact]
		public void DeleteClassRemovesOnlyAnUnusedICWClass()
		{
			dorICWItemBase shirt = Select(1)[0], pants = Select(2)[0];
			_items.DeleteClass(_scope, shirt);
			// Item 1 still uses class 10, so the class row survives until the item is deleted.
			Assert.Equal(1L, Scalar("SELECT COUNT(*) FROM ICW_ItemClass WHERE ID = @p0", 10));

			_items.Delete(_scope, shirt);
			_items.DeleteClass(_scope, shirt);
			Assert.Equal(0L, Scalar("SELECT COUNT(*) FROM ICW_ItemClass WHERE ID = @p0", 10));

			_items.Delete(_scope, pants);
			_items.DeleteClass(_scope, pants);
			// Class 20 is in the host ItemClass table, which DeleteClass leaves alone even when no
			// item uses it.
			Assert.Equal(1L, Scalar("SELECT COUNT(*) FROM ItemClass WHERE ID = @p0", 20));
		}

		[Fact]
		public void ItemMatrixSurvivesASerializationRoundTrip()
		{
			var matrix = new doaItemMatrix(new dorItemClass { ID = 10, ItemLookupCode = "SHIRT" })
			{
				Item = new[] { new dorItem { ID = 1, ItemLookupCode = "SH-1", Price = 19.99m } },
				ItemBase = new[] { new dorItemBase { ID = 2, ItemType = ItemType.Kit, Weight = 1.5 } },
			};
			var serializer = new DataContractSerializer(typeof(doaItemMatrix));
			var stream = new MemoryStream();
			serializer.WriteObject(stream, matrix);
			stream.Position = 0;
			var back = (doaItemMatrix)serializer.ReadObject(stream);
			Assert.Equal("SHIRT", back.ItemClass.ItemLookupCode);
			// With strict set, every member of the class, the item and the item base must come
			// back equal.
			Assert.Equivalent(matrix, back, strict: true);
		}
	}
}
