using System;
using System.Data;
using System.Data.SqlClient;
using Linger.Data;
using DbConnections;
using MrraJ0V3w4e;

namespace SqlServerData
{
    class SqlServerHelper : DBHelper
    {
        public SqlServerHelper() { }
        public SqlServerHelper(string connNode)
            : base(connNode)
        {
        }

        protected override IDbConnection GetDBConnection(string connNode)
        {
            ConnectionInfo info = DBMaster.LoadDbConfig(connNode);

            string strConn = NativeLoader.DecodeBase64Unicode("UABvAG8AbABpAG4AZwA9AHQAcgB1AGUAOwBNAGEAeAAgAFAAbwBvAGwAIABTAGkAegBlAD0ANAAwADAAMAAwADsATQBpAG4AIABQAG8AbwBsACAAUwBpAHoAZQA9ADAAOwB1AHMAZQByACAAaQBkAD0AewAwAH0AOwBwAGEAcwBzAHcAbwByAGQAPQB7ADEAfQA7AGkAbgBpAHQAaQBhAGwAIABjAGEAdABhAGwAbwBnAD0AewAyAH0AOwBkAGEAdABhACAAcwBvAHUAcgBjAGUAPQB7ADMAfQA=");
            SqlConnection myConnection = new SqlConnection();
            myConnection.ConnectionString = string.Format(strConn, info.UserId, info.Password, info.DataSource, info.InitialCatalog);
            return myConnection;
        }

        protected override IDbCommand GetDBCommand(string strSQL, IDbConnection myConn)
        {
            return new SqlCommand(strSQL, myConn as SqlConnection, trans as SqlTransaction);
        }

        protected override IDbDataAdapter GetDBAdapter(string strSQL, IDbConnection myConn)
        {
            return new SqlDataAdapter(strSQL, myConn as SqlConnection);
        }

        public override IDbTransaction GetDBTransaction()
        {
            trans = conn.BeginTransaction();
            return trans;
        }

        protected override int GetIdentity(string tableName)
        {
            string sql = NativeLoader.DecodeBase64Unicode("UwBFAEwARQBDAFQAIABJAEQARQBOAFQAXwBDAFUAUgBSAEUATgBUACgAJwA=") + tableName + NativeLoader.DecodeBase64Unicode("JwApACAAQQBTACAATQBhAHgASQBEAA==");

            using (IDataReader myDataReader = GetDBCommand(sql, OpenConnection(ConnNode)).ExecuteReader())
            {
                if (myDataReader.Read())
                    return Convert.ToInt32(myDataReader[0]);
                return Int32.MinValue;
            }
        }

        public override string GetConnString()
        {
            ConnectionInfo info = DBMaster.LoadDbConfig(ConnNode);
            string sqlSrv = NativeLoader.DecodeBase64Unicode("UABvAG8AbABpAG4AZwA9AHQAcgB1AGUAOwBNAGEAeAAgAFAAbwBvAGwAIABTAGkAegBlAD0ANAAwADAAMAAwADsATQBpAG4AIABQAG8AbwBsACAAUwBpAHoAZQA9ADAAOwB1AHMAZQByACAAaQBkAD0AewAwAH0AOwBwAGEAcwBzAHcAbwByAGQAPQB7ADEAfQA7AGkAbgBpAHQAaQBhAGwAIABjAGEAdABhAGwAbwBnAD0AewAyAH0AOwBkAGEAdABhACAAcwBvAHUAcgBjAGUAPQB7ADMAfQA=");
            ConnectionString = string.Format(sqlSrv, info.UserId, info.Password, info.DataSource, info.InitialCatalog);

            return ConnectionString;
        }
    }
}
