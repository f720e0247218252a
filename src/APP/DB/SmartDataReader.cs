using System;
using System.Data;
using System.Data.Common;
using System.Globalization;

namespace MELDADEX.APP.DB
{
	/// <summary>
	/// Reads columns by name. A NULL reads as the empty value of its type.
	/// </summary>
	public class SmartDataReader : IDisposable
	{
		readonly DbDataReader _reader;
		readonly string _tableName;

		public SmartDataReader(DbDataReader reader, string tableName)
		{
			_reader = reader;
			_tableName = tableName;
		}

		public bool Read()
		{
			return _reader.Read();
		}

		T Get<T>(string name)
		{
			object value = _reader[name];
			return value is DBNull ? default(T) : (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
		}

		public int GetInt32(string name) { return Get<int>(name); }
		public string GetString(string name) { return Get<string>(name) ?? string.Empty; }
		public bool GetBoolean(string name) { return Get<bool>(name); }
		public decimal GetDecimal(string name) { return Get<decimal>(name); }
		public double GetDouble(string name) { return Get<double>(name); }

		public T GetEnum<T>(string name) where T : struct, Enum
		{
			return (T)Enum.ToObject(typeof(T), Get<int>(name));
		}

		/// <summary>
		/// The text that a join looked up for the record with the given ID; empty where it found none.
		/// An ID of 0 refers to no record.
		/// </summary>
		public string GetLookup(string name, int id)
		{
			return id == 0 ? string.Empty : GetString(name);
		}

		/// <summary>
		/// Throws when the statement changed no row, as when another user deleted it, unless allowNone.
		/// </summary>
		public void TestConcurrency(bool allowNone)
		{
			if (!allowNone && _reader.RecordsAffected < 1)
				throw new DBConcurrencyException("No row of " + _tableName + " was changed; it was deleted or changed by another user.");
		}

		public void Dispose()
		{
			_reader.Dispose();
		}
	}
}
