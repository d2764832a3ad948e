/*
 * Adapts DBAdapter to SQLite through Mono.Data.Sqlite. It keeps its own connection string, creates
 * SqliteConnection and SqliteDataAdapter objects, and supplies a fixed query for the new row id.
 * GetProvider and every SQL-building override other than GetNewIDStr throw System.Exception with
 * one fixed message, so callers reaching them get an exception instead of text.
 */
using System;
using System.Collections;
using System.Data;
using DBAdapte;
using Mono.Data.Sqlite;
using MrraJ0V3w4e;
namespace SqliteAdapters
{
	class SqliteAdapter:DBAdapter
	{
		/// <summary>
		/// Held here rather than passed to a base constructor; GetConnectionString,
		/// CreateConnection and MakeConnection all read it.
		/// </summary>
		protected string ConnectionString;

		public SqliteAdapter(string connectionString)
		{
			ConnectionString=connectionString;

			// "s" is the .NET sortable date-time pattern, which produces ISO 8601-style text
			// without a time zone.
			settings["TIMEFORMAT"]="{0:s}";
			// One-slot composite format; formatting 1 gives @1.
			settings["PARAMETERDEFINE"]="@{0}";

		}
		#region IDataBase Members

		public override string GetProvider()
		{
			// Throws plain System.Exception, so handlers that catch only more specific types will
			// not stop it.
			throw(new Exception (NativeLoader.DecodeBase64Unicode("VABoAGUAIABtAGUAdABoAG8AZAAgAG8AcgAgAG8AcABlAHIAYQB0AGkAbwBuACAAaQBzACAAbgBvAHQAIABpAG0AcABsAGUAbQBlAG4AdABlAGQALgA=")));
		}

		public override string GetConnectionString()
		{
			return ConnectionString;
		}

		public override string GetDelRelateDataStr(string mainTable,string relateTable,string joinColumns,string conditions)
		{
			throw(new Exception (NativeLoader.DecodeBase64Unicode("VABoAGUAIABtAGUAdABoAG8AZAAgAG8AcgAgAG8AcABlAHIAYQB0AGkAbwBuACAAaQBzACAAbgBvAHQAIABpAG0AcABsAGUAbQBlAG4AdABlAGQALgA=")));
		}

		protected override string GetNewIDStr(string table)
		{

			// The table argument is ignored; the same query is returned for every table.
			return NativeLoader.DecodeBase64Unicode("UwBFAEwARQBDAFQAIABsAGEAcwB0AF8AaQBuAHMAZQByAHQAXwByAG8AdwBpAGQAKAApAA==");
		}

		protected override IDbConnection CreateConnection()
		{
			// A new connection is made on every call; nothing is opened or cached here.
			return new SqliteConnection(ConnectionString);
		}

		protected override IDataAdapter GetDataAdapter(string commandText)
		{
			// The inherited conn is cast with as, so if it is null or not a SqliteConnection, null
			// is what reaches the SqliteDataAdapter constructor.
			return new SqliteDataAdapter(commandText,conn as SqliteConnection);
		}

		protected override string GetProcessCommand(string procedure,string arguments)
		{

			throw(new Exception (NativeLoader.DecodeBase64Unicode("VABoAGUAIABtAGUAdABoAG8AZAAgAG8AcgAgAG8AcABlAHIAYQB0AGkAbwBuACAAaQBzACAAbgBvAHQAIABpAG0AcABsAGUAbQBlAG4AdABlAGQALgA=")));
		}

		/// <summary>
		/// Both overloads of GetUpdateCommand and GetUpdateCommand0 throw the same exception,
		/// whatever the inputs.
		/// </summary>
		public override string GetUpdateCommand(string table, IList keys, IList fields)
		{
			throw(new Exception (NativeLoader.DecodeBase64Unicode("VABoAGUAIABtAGUAdABoAG8AZAAgAG8AcgAgAG8AcABlAHIAYQB0AGkAbwBuACAAaQBzACAAbgBvAHQAIABpAG0AcABsAGUAbQBlAG4AdABlAGQALgA=")));
		}

		public override string GetUpdateCommand(string table, IList keys, IList insertFields, IList updateFields)
		{
			throw(new Exception (NativeLoader.DecodeBase64Unicode("VABoAGUAIABtAGUAdABoAG8AZAAgAG8AcgAgAG8AcABlAHIAYQB0AGkAbwBuACAAaQBzACAAbgBvAHQAIABpAG0AcABsAGUAbQBlAG4AdABlAGQALgA=")));
		}

		public override string GetUpdateCommand0(string table, string condition, string setClause, string insertClause)
		{
			throw(new Exception (NativeLoader.DecodeBase64Unicode("VABoAGUAIABtAGUAdABoAG8AZAAgAG8AcgAgAG8AcABlAHIAYQB0AGkAbwBuACAAaQBzACAAbgBvAHQAIABpAG0AcABsAGUAbQBlAG4AdABlAGQALgA=")));
		}

		public override string GetSingleSQL(string field, string alias)
		{
			throw(new Exception (NativeLoader.DecodeBase64Unicode("VABoAGUAIABtAGUAdABoAG8AZAAgAG8AcgAgAG8AcABlAHIAYQB0AGkAbwBuACAAaQBzACAAbgBvAHQAIABpAG0AcABsAGUAbQBlAG4AdABlAGQALgA=")));
		}

		public override string GetDateDiffCommand(string begin, string end)
		{
			throw(new Exception (NativeLoader.DecodeBase64Unicode("VABoAGUAIABtAGUAdABoAG8AZAAgAG8AcgAgAG8AcABlAHIAYQB0AGkAbwBuACAAaQBzACAAbgBvAHQAIABpAG0AcABsAGUAbQBlAG4AdABlAGQALgA=")));
		}

		public override string GetDatePartCommand(string date, string part)
		{
				throw(new Exception (NativeLoader.DecodeBase64Unicode("VABoAGUAIABtAGUAdABoAG8AZAAgAG8AcgAgAG8AcABlAHIAYQB0AGkAbwBuACAAaQBzACAAbgBvAHQAIABpAG0AcABsAGUAbQBlAG4AdABlAGQALgA=")));
		}

		public override string GetModCommand(string value, string divisor)
		{
			throw(new Exception (NativeLoader.DecodeBase64Unicode("VABoAGUAIABtAGUAdABoAG8AZAAgAG8AcgAgAG8AcABlAHIAYQB0AGkAbwBuACAAaQBzACAAbgBvAHQAIABpAG0AcABsAGUAbQBlAG4AdABlAGQALgA=")));
		}


		#endregion
		#region AdoHelper Members

		/// <summary>
		/// Same result as CreateConnection but public and not an override; each call returns a new,
		/// unopened connection that the caller must dispose.
		/// </summary>
		public IDbConnection MakeConnection()
		{
			return new SqliteConnection(ConnectionString);
		}

		public  override string GetAllTableNameSQL()
		{
			// Table and column listing queries throw as well, so schema discovery is not available
			// through this adapter.
			throw(new Exception (NativeLoader.DecodeBase64Unicode("VABoAGUAIABtAGUAdABoAG8AZAAgAG8AcgAgAG8AcABlAHIAYQB0AGkAbwBuACAAaQBzACAAbgBvAHQAIABpAG0AcABsAGUAbQBlAG4AdABlAGQALgA=")));
		}

		public override string GetAllColumnNameSQL(string tableName)
		{
			throw(new Exception (NativeLoader.DecodeBase64Unicode("VABoAGUAIABtAGUAdABoAG8AZAAgAG8AcgAgAG8AcABlAHIAYQB0AGkAbwBuACAAaQBzACAAbgBvAHQAIABpAG0AcABsAGUAbQBlAG4AdABlAGQALgA=")));
		}

		#endregion
	}
}
