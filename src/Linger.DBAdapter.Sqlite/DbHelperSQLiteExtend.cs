using System;
using Mono.Data.Sqlite;
using System.Data;
using Linger.Data;
using DbConnections;
using MrraJ0V3w4e;

namespace SqliteData
{
    class SqliteHelper : DBHelper
    {
        public SqliteHelper() { }

        public SqliteHelper(string connNode)
            : base(connNode)
        {
        }

        protected override IDbConnection GetDBConnection(string connNode)
        {
            ConnectionInfo info = DBMaster.LoadDbConfig(connNode);

            string strPath = AppDomain.CurrentDomain.BaseDirectory + NativeLoader.DecodeBase64Unicode("LwBBAHAAcABfAEQAYQB0AGEALwA=");

            string strConn = NativeLoader.DecodeBase64Unicode("RABhAHQAYQAgAFMAbwB1AHIAYwBlAD0A") + strPath + NativeLoader.DecodeBase64Unicode("ewAwAH0ALgBkAGIAOwBQAGEAcwBzAHcAbwByAGQAPQB7ADEAfQA7AFAAbwBvAGwAaQBuAGcAPQB0AHIAdQBlADsATgBlAHcAPQBUAHIAdQBlADsARgBhAGkAbABJAGYATQBpAHMAcwBpAG4AZwA9AGYAYQBsAHMAZQA=");
            ConnectionString = string.Format(strConn, info.DataSource, info.Password);
            if (info.DataSource.Trim() == "")
                ConnectionString = NativeLoader.DecodeBase64Unicode("RABhAHQAYQAgAFMAbwB1AHIAYwBlAD0AOgBtAGUAbQBvAHIAeQA6ADsATgBlAHcAPQBGAGEAbABzAGUAOwA=");
            SqliteConnection myConnection = new SqliteConnection();
            myConnection.ConnectionString = ConnectionString;
            return myConnection;
        }

        protected override IDbCommand GetDBCommand(string strSQL, IDbConnection myConn)
        {
            return new SqliteCommand(strSQL, myConn as SqliteConnection, trans as SqliteTransaction);
        }

        protected override IDbDataAdapter GetDBAdapter(string strSQL, IDbConnection myConn)
        {
            return new SqliteDataAdapter(strSQL, myConn as SqliteConnection);
        }

        public override IDbTransaction GetDBTransaction()
        {
            trans = conn.BeginTransaction();
            return trans;
        }

        protected override int GetIdentity(string tableName)
        {
            string sql = NativeLoader.DecodeBase64Unicode("UwBFAEwARQBDAFQAIABzAGUAcQAgAEEAUwAgAE0AYQB4AEkARAAgAEYAUgBPAE0AIABzAHEAbABpAHQAZQBfAHMAZQBxAHUAZQBuAGMAZQAgAFcASABFAFIARQAgAG4AYQBtAGUAIAA9ACAAJwA=") + tableName + NativeLoader.DecodeBase64Unicode("JwA=");
            using (IDataReader dataReader = GetDBCommand(sql, conn).ExecuteReader())
            {
                if (dataReader.Read())
                    return Convert.ToInt32(dataReader[0]);
                return Int32.MinValue;
            }
        }

        public override string GetConnString()
        {
            return ConnectionString;
        }
    }
}
