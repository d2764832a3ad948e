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
		protected string ConnectionString;

		public SqliteAdapter(string a)
		{
			ConnectionString=a;

			settings["TIMEFORMAT"]="{0:s}";
			settings["PARAMETERDEFINE"]="@{0}";

		}
		#region IDataBase Members

		public override string GetProvider()
		{
			throw(new Exception (NativeLoader.DecodeBase64Unicode("VABoAGUAIABtAGUAdABoAG8AZAAgAG8AcgAgAG8AcABlAHIAYQB0AGkAbwBuACAAaQBzACAAbgBvAHQAIABpAG0AcABsAGUAbQBlAG4AdABlAGQALgA=")));
		}

		public override string GetConnectionString()
		{
			return ConnectionString;
		}

		public override string GetDelRelateDataStr(string main,string main1,string col,string col1)
		{
			throw(new Exception (NativeLoader.DecodeBase64Unicode("VABoAGUAIABtAGUAdABoAG8AZAAgAG8AcgAgAG8AcABlAHIAYQB0AGkAbwBuACAAaQBzACAAbgBvAHQAIABpAG0AcABsAGUAbQBlAG4AdABlAGQALgA=")));
		}

		protected override string GetNewIDStr(string table)
		{

			return NativeLoader.DecodeBase64Unicode("UwBFAEwARQBDAFQAIABsAGEAcwB0AF8AaQBuAHMAZQByAHQAXwByAG8AdwBpAGQAKAApAA==");
		}

		protected override IDbConnection CreateConnection()
		{
			return new SqliteConnection(ConnectionString);
		}

		protected override IDataAdapter GetDataAdapter(string sel)
		{
			return new SqliteDataAdapter(sel,conn as SqliteConnection);
		}

		protected override string GetProcessCommand(string tb,string pid)
		{

			throw(new Exception (NativeLoader.DecodeBase64Unicode("VABoAGUAIABtAGUAdABoAG8AZAAgAG8AcgAgAG8AcABlAHIAYQB0AGkAbwBuACAAaQBzACAAbgBvAHQAIABpAG0AcABsAGUAbQBlAG4AdABlAGQALgA=")));
		}

		public override string GetUpdateCommand(string tb, IList s, IList val)
		{
			throw(new Exception (NativeLoader.DecodeBase64Unicode("VABoAGUAIABtAGUAdABoAG8AZAAgAG8AcgAgAG8AcABlAHIAYQB0AGkAbwBuACAAaQBzACAAbgBvAHQAIABpAG0AcABsAGUAbQBlAG4AdABlAGQALgA=")));
		}

		public override string GetUpdateCommand(string tb, IList s, IList val, IList obj)
		{
			throw(new Exception (NativeLoader.DecodeBase64Unicode("VABoAGUAIABtAGUAdABoAG8AZAAgAG8AcgAgAG8AcABlAHIAYQB0AGkAbwBuACAAaQBzACAAbgBvAHQAIABpAG0AcABsAGUAbQBlAG4AdABlAGQALgA=")));
		}

		public override string GetUpdateCommand0(string tb, string s, string val, string obj)
		{
			throw(new Exception (NativeLoader.DecodeBase64Unicode("VABoAGUAIABtAGUAdABoAG8AZAAgAG8AcgAgAG8AcABlAHIAYQB0AGkAbwBuACAAaQBzACAAbgBvAHQAIABpAG0AcABsAGUAbQBlAG4AdABlAGQALgA=")));
		}

		public override string GetSingleSQL(string field, string condition)
		{
			throw(new Exception (NativeLoader.DecodeBase64Unicode("VABoAGUAIABtAGUAdABoAG8AZAAgAG8AcgAgAG8AcABlAHIAYQB0AGkAbwBuACAAaQBzACAAbgBvAHQAIABpAG0AcABsAGUAbQBlAG4AdABlAGQALgA=")));
		}

		public override string GetDateDiffCommand(string begin, string end)
		{
			throw(new Exception (NativeLoader.DecodeBase64Unicode("VABoAGUAIABtAGUAdABoAG8AZAAgAG8AcgAgAG8AcABlAHIAYQB0AGkAbwBuACAAaQBzACAAbgBvAHQAIABpAG0AcABsAGUAbQBlAG4AdABlAGQALgA=")));
		}

		public override string GetDatePartCommand(string begin, string part)
		{
				throw(new Exception (NativeLoader.DecodeBase64Unicode("VABoAGUAIABtAGUAdABoAG8AZAAgAG8AcgAgAG8AcABlAHIAYQB0AGkAbwBuACAAaQBzACAAbgBvAHQAIABpAG0AcABsAGUAbQBlAG4AdABlAGQALgA=")));
		}

		public override string GetModCommand(string begin, string part)
		{
			throw(new Exception (NativeLoader.DecodeBase64Unicode("VABoAGUAIABtAGUAdABoAG8AZAAgAG8AcgAgAG8AcABlAHIAYQB0AGkAbwBuACAAaQBzACAAbgBvAHQAIABpAG0AcABsAGUAbQBlAG4AdABlAGQALgA=")));
		}


		#endregion
		#region AdoHelper Members

		public IDbConnection MakeConnection()
		{
			return new SqliteConnection(ConnectionString);
		}

		public  override string GetAllTableNameSQL()
		{
			throw(new Exception (NativeLoader.DecodeBase64Unicode("VABoAGUAIABtAGUAdABoAG8AZAAgAG8AcgAgAG8AcABlAHIAYQB0AGkAbwBuACAAaQBzACAAbgBvAHQAIABpAG0AcABsAGUAbQBlAG4AdABlAGQALgA=")));
		}

		public override string GetAllColumnNameSQL(string tableName)
		{
			throw(new Exception (NativeLoader.DecodeBase64Unicode("VABoAGUAIABtAGUAdABoAG8AZAAgAG8AcgAgAG8AcABlAHIAYQB0AGkAbwBuACAAaQBzACAAbgBvAHQAIABpAG0AcABsAGUAbQBlAG4AdABlAGQALgA=")));
		}

		#endregion
	}
}
