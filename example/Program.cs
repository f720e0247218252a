// Runs each operation of the ICW item data layer on the SQL Server stand-in and prints what came back.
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

var connection = SqlServerStandIn.Open();
// Class 10 lives in the ICW class table and class 20 in the host ItemClass table, so the selects
// below find class codes in either table.
SqlServerStandIn.Insert(connection, "ICW_ItemClass", "ID, ItemLookupCode", 10, "SHIRT");
SqlServerStandIn.Insert(connection, "ItemClass", "ID, ItemLookupCode", 20, "PANTS");
const string columns = "ID, ItemLookupCode, Description, ItemType, Price, ItemClassID, ParentItem, ParentQuantity";
// Item 2 is a child of item 1 with quantity 2, and item 4 points at class 99, which neither class
// table holds, so its class code comes back empty.
SqlServerStandIn.Insert(connection, "ICW_Item", columns, 1, "SH-1", "Shirt", 1, 19.99m, 10, 0, 0);
SqlServerStandIn.Insert(connection, "ICW_Item", columns, 2, "SH-1-RED", "Shirt red", 0, 21m, 10, 1, 2);
SqlServerStandIn.Insert(connection, "ICW_Item", columns, 3, "PA-1", "Pants", 0, 30m, 20, 0, 0);
SqlServerStandIn.Insert(connection, "ICW_Item", columns, 4, "MISC", "No class", 0, 5m, 99, 0, 0);

var scope = new SqlDatabaseScope(connection);
var query = new rrTableQuery(doICWItem.TABLE_NAME);
var items = new doICWItem();

Console.WriteLine("Select item 1, then item 42:");
Print(doICWItem.Select(scope, query, 1, null));
// No row has ID 42, so Print writes "(no record)".
Print(doICWItem.Select(scope, query, 42, null));
Console.WriteLine("Select all:");
// An ID of 0 selects every row, in ascending ID order.
Print(doICWItem.Select(scope, query, 0, null));

Console.WriteLine("Update item 1 to a sale price, then item 4 after its row is gone:");
var shirt = doICWItem.Select(scope, query, 1, null).Records[0];
shirt.Description = "Shirt (sale)";
shirt.Price = 15m;
// Update writes only records marked Modified; without this line the changed description and price
// would stay in memory only.
shirt.RecState = DataRecState.Modified;
items.Update(scope, shirt);
Print(doICWItem.Select(scope, query, 1, null));
var misc = doICWItem.Select(scope, query, 4, null).Records[0];
// Row 4 is deleted first, so the following Update of the same record finds nothing to change and
// throws, and the record keeps its Modified state.
items.Delete(scope, misc);
misc.RecState = DataRecState.Modified;
try { items.Update(scope, misc); }
catch (DBConcurrencyException e) { Console.WriteLine("   " + e.Message + " Record stays " + misc.RecState); }

Console.WriteLine("Delete item 1; item 2's ParentItem and ParentQuantity become 0:");
// Deleting item 1 also resets the parent link of its child, item 2, to 0 x 0, as the next query
// shows.
items.Delete(scope, shirt);
Print(doICWItem.Select(scope, query, 0, null));
Console.WriteLine("   item 2 parent: " + SqlServerStandIn.Run(connection, "SELECT ParentItem || ' x ' || ParentQuantity FROM ICW_Item WHERE ID = @p0", 2));

Console.WriteLine("DeleteClass with item 2 still in class 10, then after item 2 is deleted:");
var red = doICWItem.Select(scope, query, 2, null).Records[0];
// Item 2 still refers to class 10 here, so the class row stays and the count remains 1; once item
// 2 is deleted, the second DeleteClass removes it and the count drops to 0.
items.DeleteClass(scope, red);
Console.WriteLine("   ICW_ItemClass rows: " + SqlServerStandIn.Run(connection, "SELECT COUNT(*) FROM ICW_ItemClass"));
items.Delete(scope, red);
items.DeleteClass(scope, red);
Console.WriteLine("   ICW_ItemClass rows: " + SqlServerStandIn.Run(connection, "SELECT COUNT(*) FROM ICW_ItemClass"));

Console.WriteLine("Item matrix after a serialization round trip:");
var matrix = new doaItemMatrix(new dorItemClass { ID = 10, ItemLookupCode = "SHIRT" })
{
	Item = new[] { new dorItem { ID = 1, ItemLookupCode = "SH-1", Price = 19.99m } },
	ItemBase = new[] { new dorItemBase { ID = 2, ItemLookupCode = "SH-1-RED", ItemType = ItemType.Kit } },
};
var serializer = new DataContractSerializer(typeof(doaItemMatrix));
var stream = new MemoryStream();
serializer.WriteObject(stream, matrix);
// The stream must be rewound after writing, or ReadObject would start at the end and find no data.
stream.Position = 0;
var back = (doaItemMatrix)serializer.ReadObject(stream);
Console.WriteLine($"   class {back.ItemClass.ID} {back.ItemClass.ItemLookupCode}; item {back.Item[0].ID} {back.Item[0].ItemLookupCode} {back.Item[0].Price}; base {back.ItemBase[0].ID} {back.ItemBase[0].ItemLookupCode} {back.ItemBase[0].ItemType}");

static void Print(dolRecord<dorICWItemBase> records)
{
	// An empty result prints a placeholder line, so a missing record stays visible in the output.
	if (records.Records.Length == 0)
		Console.WriteLine("   (no record)");
	foreach (var d in records.Records)
		Console.WriteLine($"   {d.ID} {d.ItemLookupCode} '{d.Description}' {d.ItemType} {d.Price} class {d.ItemClassID} '{d.ItemClassCode}' {d.RecState}");
}
