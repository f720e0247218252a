using System;
using System.Data.SqlClient;

namespace MELDADEX.APP.DB
{
	/// <summary>
	/// Sets the parameter values of a command. A null value is written as NULL.
	/// </summary>
	public class SmartCommand
	{
		readonly SqlCommand _command;

		public SmartCommand(SqlCommand command)
		{
			_command = command;
		}

		public void SetParamValue(string name, object value)
		{
			_command.Parameters[name].Value = value ?? DBNull.Value;
		}

		/// <summary>
		/// An enum is stored as its number.
		/// </summary>
		public void SetParamEnumValue(string name, Enum value)
		{
			SetParamValue(name, Convert.ToInt32(value));
		}
	}
}
