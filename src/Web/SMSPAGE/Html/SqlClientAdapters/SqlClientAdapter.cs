/*
 * Supplies SQL Server ADO.NET objects through IDbAdapterFactory: connections, adapters around an
 * existing command, and adapters built from SQL text on a given connection.
 */
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Data.Odbc;
using Oracle.ManagedDataAccess.Client;
using System.Data;
using DbAdapterFactories;

namespace SqlClientAdapters
{
    internal class SqlClientAdapter : IDbAdapterFactory
	{
		public SqlClientAdapter()
		{
		}

		#region IDbAdapterFactory 成员

		public IDbConnection CreateConnection(string strCon)
		{
			return new SqlConnection(strCon);
		}

        public IDataAdapter CreateDataAdapter(IDbCommand cmd)
		{
			// The as cast gives null if cmd is not a SqlCommand.
			return new SqlDataAdapter(cmd as SqlCommand); 
		}

        public IDataAdapter CreateDataAdapterFromSql(string strCommandText, IDbConnection conn, IDbTransaction  tx)
		{
			SqlDataAdapter adapter = new SqlDataAdapter(strCommandText, conn as SqlConnection);
			// SqlClient refuses to run a command on a connection with a pending local transaction
			// unless Transaction is set. A null or non-Sql tx leaves it null.
			adapter.SelectCommand.Transaction = tx as SqlTransaction;
			return adapter;
		}

		#endregion
	}
}
