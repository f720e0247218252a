/*
 * Reads and writes rows of the ICW_Item table. Select builds a query from the column lists and a
 * join, then maps each result row onto a dorICWItemBase through SetProps. Update, Modify, Delete
 * and DeleteClass run parameterized commands. Each command is built on its first use and kept in
 * an instance field, so later calls on the same object reuse it with new parameter values.
 * DeleteClass depends on Delete having run first, as explained at that method.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using MELDADEX.APP.DB;
using MELDADEX.APP.Common;
using MELDADEX.APP.Core.Shared.Contracts;
using MELDADEX.RMS.DB;

namespace MELDADEX.Fashion.DB
{
	/// <summary>
	/// Database object for ICW_Item.
	/// </summary>
	public class doICWItem : doBase
	{
		#region Constants

		/// <summary>
		/// Passed to each SmartDataReader this class opens, in both Select and Modify.
		/// </summary>
		public const string TABLE_NAME = "ICW_Item";
		public const int TABLE_ID = 201201010;

		/// <summary>
		/// Each cached command is created from the database of the scope passed on the first call,
		/// and is then reused by every later call on this instance.
		/// </summary>
		private SqlCommand _UpdateCommand;
		private SqlCommand _DeleteCommand;
		private SqlCommand _DeleteClassCommand;

		/// <summary>
		/// Every alias listed here must match a name that SetProps reads. The A prefix is the alias
		/// that the join condition in Select also uses.
		/// </summary>
		const string _columns = @"A.ID, A.ItemLookupCode AS ItemLookupCode, A.Description, A.BinLocation, A.SubDescription1, A.SubDescription2, A.SubDescription3, A.ItemType, A.Inactive, A.Price, A.Cost, A.DepartmentID, A.CategoryID, A.PriceA, A.PriceB, A.PriceC, A.ReplacementCost, A.ReorderPoint, A.RestockLevel, A.Weight, A.ExtendedDescription, A.ItemClassID, A.ItemClassDetail1, A.ItemClassDetail2, A.ItemClassDetail3";
		const string _attributeColumns = @"";
		/// <summary>
		/// Takes the class code from the IC derived table that Select joins in.
		/// </summary>
		const string _lookupColumns = @", IC.ItemLookupCode AS ItemClassCode";

		#endregion
		#region doBase Overrides

		/// <summary>
		/// Tells doBase that results from this object may be cached.
		/// </summary>
		public override bool Cacheable { get { return true; } }

		#endregion

		#region Data Selection

		/// <summary>
		/// Select a record or collection of database records.
		/// </summary>
		/// <param name="scope">Database scope for queries.</param>
		/// <param name="query">Query parameters.</param>
		/// <param name="ID">ID of the record to select, or 0 to select a collection of records.</param>
		public static dolRecord<dorICWItemBase> Select(SqlDatabaseScope scope, rrTableQuery query, int ID, string param)
		{
			// The three column lists are joined in order into a single SELECT list.
			rrSelectQuery q = new rrSelectQuery(_columns + _attributeColumns + _lookupColumns);
			// The UNION ALL lets a class code be found whether the class is in ItemClass or in
			// ICW_ItemClass. The outer join keeps items with no matching class, and for those
			// ItemClassCode comes back null.
			q.Join = "LEFT OUTER JOIN (SELECT ID, ItemLookupCode FROM ItemClass UNION ALL SELECT ID, ItemLookupCode FROM ICW_ItemClass) AS IC ON A.ItemClassID = IC.ID ";
			TableSelectBuilder builder = new TableSelectBuilder(scope, query, ID);
			// For example, ID 0 builds a query for a whole collection, while ID 57 builds a query
			// for the single record with that ID.
			if (ID == 0) 
				builder.BuildSelect(q);
			else
				builder.BuildSingle(q, ID);
			List<dorICWItemBase> dors = new List<dorICWItemBase>();
			// The using block disposes the reader once every row has been read.
			using (SmartDataReader reader = new SmartDataReader(scope.ExecuteReader(builder.Command), TABLE_NAME))
			{
				while (reader.Read())
				{
					dorICWItemBase dor = new dorICWItemBase();
					SetProps(reader, dor);
					dors.Add(dor);
				}
			}
			// When no rows match, the result holds an empty array.
			return new dolRecord<dorICWItemBase>(dors.ToArray());
		}

		/// <summary>
		/// Copies each selected column into the row object. The item class code is looked up using
		/// both its joined value and ItemClassID.
		/// </summary>
		static void SetProps(SmartDataReader reader, dorICWItemBase dor)
		{
			dor.ID = reader.GetInt32("ID");
			dor.ItemLookupCode = reader.GetString("ItemLookupCode");
			dor.Description = reader.GetString("Description");
			dor.BinLocation = reader.GetString("BinLocation");
			dor.SubDescription1 = reader.GetString("SubDescription1");
			dor.SubDescription2 = reader.GetString("SubDescription2");
			dor.SubDescription3 = reader.GetString("SubDescription3");
			dor.ItemType = reader.GetEnum<ItemType>("ItemType");
			dor.Inactive = reader.GetBoolean("Inactive");
			dor.Price = reader.GetDecimal("Price");
			dor.Cost = reader.GetDecimal("Cost");
			dor.DepartmentID = reader.GetInt32("DepartmentID");
			dor.CategoryID = reader.GetInt32("CategoryID");
			dor.PriceA = reader.GetDecimal("PriceA");
			dor.PriceB = reader.GetDecimal("PriceB");
			dor.PriceC = reader.GetDecimal("PriceC");
			dor.ReplacementCost = reader.GetDecimal("ReplacementCost");
			dor.ReorderPoint = reader.GetDouble("ReorderPoint");
			dor.RestockLevel = reader.GetDouble("RestockLevel");
			dor.Weight = reader.GetDouble("Weight");
			dor.ExtendedDescription = reader.GetString("ExtendedDescription");
			dor.ItemClassID = reader.GetInt32("ItemClassID");
			dor.ItemClassDetail1 = reader.GetString("ItemClassDetail1");
			dor.ItemClassDetail2 = reader.GetString("ItemClassDetail2");
			dor.ItemClassDetail3 = reader.GetString("ItemClassDetail3");
			dor.ItemClassCode = reader.GetLookup("ItemClassCode", dor.ItemClassID);
		}

		/// <summary>
		/// Lets a dorICWItem be filled by the base mapping, through a cast.
		/// </summary>
		static void SetProps(SmartDataReader reader, dorICWItem dor)
		{
			SetProps(reader, (dorICWItemBase)dor);
		}

		#endregion
		#region Data Updates

		/// <summary>
		/// Synchronize the database with changes to the given data object row.
		/// </summary>
		/// <param name="scope">Database scope to use for data manipulations.</param>
		/// <param name="dor">Data object row for the table.</param>
		public void Update(SqlDatabaseScope scope, dorICWItemBase dor)
		{
			// Only rows in the Modified state reach the database. Any other state leaves both the
			// table and the row unchanged.
			switch (dor.RecState)
			{
				case DataRecState.Modified: Modify(scope, dor); break;
			}
		}

		/// <summary>
		/// Modify a record in the table represented by the given data object row.
		/// </summary>
		/// <param name="scope">Database scope to use for data manipulations.</param>
		/// <param name="dor">Data object row for the table.</param>
		public void Modify(SqlDatabaseScope scope, dorICWItemBase dor)
		{
			// The command text and parameter list are built only once per instance.
			if (_UpdateCommand == null)
			{
				// Writes twenty columns. ItemClassID and the ItemClassDetail columns are read by
				// Select but are never written here.
				_UpdateCommand = scope.Database.GetSqlStringCommand(@"UPDATE ICW_Item SET ItemLookupCode = @ItemLookupCode, Description = @Description, BinLocation = @BinLocation, SubDescription1 = @SubDescription1, SubDescription2 = @SubDescription2, SubDescription3 = @SubDescription3, ItemType = @ItemType, Inactive = @Inactive, Price = @Price, Cost = @Cost, DepartmentID = @DepartmentID, CategoryID = @CategoryID, PriceA = @PriceA, PriceB = @PriceB, PriceC = @PriceC, ReplacementCost = @ReplacementCost, ReorderPoint = @ReorderPoint, RestockLevel = @RestockLevel, Weight = @Weight, ExtendedDescription = @ExtendedDescription WHERE (ID = @ID)");
				_UpdateCommand.Parameters.AddRange(new SqlParameter[]
				{
					new SqlParameter("@ID", SqlDbType.Int), 
				});
				// @ID is added first, then the shared data parameters. AddDataParameters later
				// sets values by these same names.
				AddCommandParameters(_UpdateCommand);
			}
			SmartCommand cmd = new SmartCommand(_UpdateCommand);
			cmd.SetParamValue("@ID", dor.ID);
			AddDataParameters(cmd, dor);
			// The command runs as a reader so TestConcurrency can inspect the result before the
			// row is accepted.
			using (SmartDataReader dr = new SmartDataReader(scope.ExecuteReader(_UpdateCommand), TABLE_NAME))
			{
				dr.TestConcurrency(false);
			}
			// Reached only if the reader block finishes without an exception, so a failed update
			// leaves the row's changes pending.
			dor.AcceptChanges();
		}

		/// <summary>
		/// Declares a type and size for each updatable column. The names must match the ones
		/// AddDataParameters assigns.
		/// </summary>
		static void AddCommandParameters(SqlCommand cmd)
		{
			cmd.Parameters.AddRange(new SqlParameter[]
			{
				new SqlParameter("@ItemLookupCode", SqlDbType.NVarChar, 25), 
				new SqlParameter("@Description", SqlDbType.NVarChar, 30), 
				new SqlParameter("@BinLocation", SqlDbType.NVarChar, 20), 
				new SqlParameter("@SubDescription1", SqlDbType.NVarChar, 30), 
				new SqlParameter("@SubDescription2", SqlDbType.NVarChar, 30), 
				new SqlParameter("@SubDescription3", SqlDbType.NVarChar, 30), 
				new SqlParameter("@ItemType", SqlDbType.SmallInt), 
				new SqlParameter("@Inactive", SqlDbType.Bit), 
				new SqlParameter("@Price", SqlDbType.Money), 
				new SqlParameter("@Cost", SqlDbType.Money), 
				new SqlParameter("@DepartmentID", SqlDbType.Int), 
				new SqlParameter("@CategoryID", SqlDbType.Int), 
				new SqlParameter("@PriceA", SqlDbType.Money), 
				new SqlParameter("@PriceB", SqlDbType.Money), 
				new SqlParameter("@PriceC", SqlDbType.Money), 
				new SqlParameter("@ReplacementCost", SqlDbType.Money), 
				new SqlParameter("@ReorderPoint", SqlDbType.Float), 
				new SqlParameter("@RestockLevel", SqlDbType.Float), 
				new SqlParameter("@Weight", SqlDbType.Float), 
				new SqlParameter("@ExtendedDescription", SqlDbType.NVarChar, Int32.MaxValue), 
			});
		}

		/// <summary>
		/// Has to run after AddCommandParameters has added these parameters to the underlying
		/// command.
		/// </summary>
		static void AddDataParameters(SmartCommand cmd, dorICWItemBase dor)
		{
			cmd.SetParamValue("@ItemLookupCode", dor.ItemLookupCode);
			cmd.SetParamValue("@Description", dor.Description);
			cmd.SetParamValue("@BinLocation", dor.BinLocation);
			cmd.SetParamValue("@SubDescription1", dor.SubDescription1);
			cmd.SetParamValue("@SubDescription2", dor.SubDescription2);
			cmd.SetParamValue("@SubDescription3", dor.SubDescription3);
			// The enum goes through SetParamEnumValue, matching the SmallInt parameter type.
			cmd.SetParamEnumValue("@ItemType", dor.ItemType);
			cmd.SetParamValue("@Inactive", dor.Inactive);
			cmd.SetParamValue("@Price", dor.Price);
			cmd.SetParamValue("@Cost", dor.Cost);
			cmd.SetParamValue("@DepartmentID", dor.DepartmentID);
			cmd.SetParamValue("@CategoryID", dor.CategoryID);
			cmd.SetParamValue("@PriceA", dor.PriceA);
			cmd.SetParamValue("@PriceB", dor.PriceB);
			cmd.SetParamValue("@PriceC", dor.PriceC);
			cmd.SetParamValue("@ReplacementCost", dor.ReplacementCost);
			cmd.SetParamValue("@ReorderPoint", dor.ReorderPoint);
			cmd.SetParamValue("@RestockLevel", dor.RestockLevel);
			cmd.SetParamValue("@Weight", dor.Weight);
			cmd.SetParamValue("@ExtendedDescription", dor.ExtendedDescription);
		}

		/// <summary>
		/// Delete a record in the table represented by the given data object row.
		/// </summary>
		/// <param name="scope">Database scope to use for data manipulations.</param>
		/// <param name="dor">Data object row for the table.</param>
		public void Delete(SqlDatabaseScope scope, dorICWItemBase dor)
		{
			if (_DeleteCommand == null)
			{
				// The batch first clears ParentItem and ParentQuantity on every item whose
				// ParentItem is this ID, then deletes the row. For example, deleting item 12
				// resets each item with ParentItem = 12 to 0 and 0, and then removes item 12.
				_DeleteCommand = scope.Database.GetSqlStringCommand("Update ICW_Item SET ParentItem = 0, ParentQuantity = 0 Where (ParentItem = @ID); DELETE FROM ICW_Item WHERE (ID = @ID)");
				_DeleteCommand.Parameters.AddRange(new SqlParameter[]
				{
					new SqlParameter("@ID", SqlDbType.Int), 
				});
			}
			// Both statements in the batch use the same @ID value and run in one call.
			scope.Database.SetParamValue(_DeleteCommand, "@ID", dor.ID);
			scope.ExecuteNonQuery(_DeleteCommand);
		}

		/// <summary>
		/// Removes the item's ICW_ItemClass row only if no ICW_Item row still references it. If
		/// this is called before Delete, the item itself still points at the class, so nothing is
		/// removed.
		/// </summary>
		public void DeleteClass(SqlDatabaseScope scope, dorICWItemBase dor)
		{
			if (_DeleteClassCommand == null)
			{
				_DeleteClassCommand = scope.Database.GetSqlStringCommand("DELETE FROM ICW_ItemClass WHERE (ID = @ID) AND NOT EXISTS (SELECT * FROM ICW_Item WHERE (ItemClassID = ICW_ItemClass.ID))");
				_DeleteClassCommand.Parameters.AddRange(new SqlParameter[]
				{
					new SqlParameter("@ID", SqlDbType.Int), 
				});
			}
			// Binds ItemClassID here, not the item's ID.
			scope.Database.SetParamValue(_DeleteClassCommand, "@ID", dor.ItemClassID);
			scope.ExecuteNonQuery(_DeleteClassCommand);
		}

		#endregion
	}
}
