using System;
using System.Data;
using DBAdapte;
using DbConnections;
using SqliteData;
using SqlServerData;

namespace Linger.Data
{
    /// <summary>
    /// 按连接节点访问数据库的帮助类：连接、命令、适配器和事务由各数据库的子类生成
    /// </summary>
    public abstract class DBHelper
    {
        protected IDbConnection conn = null;

        protected IDbTransaction trans = null;

        /// <summary>
        /// 连接节点的名称
        /// </summary>
        protected string ConnNode { get; set; }

        /// <summary>
        /// 连接字符串
        /// </summary>
        protected string ConnectionString { get; set; }

        public DBHelper() { }

        public DBHelper(string connNode)
        {
            ConnNode = connNode;
            conn = GetDBConnection(connNode);
        }

        /// <summary>
        /// 按节点的设置取得帮助类（SQLITE 或 SQL）
        /// </summary>
        /// <param name="connNode">连接节点的名称</param>
        public static DBHelper CreateDBHelper(string connNode)
        {
            ConnectionInfo info = DBMaster.LoadDbConfig(connNode);
            switch (info.Node.DBType)
            {
                case DBType.SQLITE:
                    return new SqliteHelper(connNode);
                case DBType.SQL:
                    return new SqlServerHelper(connNode);
            }
            throw new NotSupportedException("No database helper serves the database type " + info.Node.DBType + ".");
        }

        protected abstract IDbConnection GetDBConnection(string connNode);

        protected abstract IDbCommand GetDBCommand(string strSQL, IDbConnection myConn);

        protected abstract IDbDataAdapter GetDBAdapter(string strSQL, IDbConnection myConn);

        /// <summary>
        /// 在已打开的连接上开始事务
        /// </summary>
        public abstract IDbTransaction GetDBTransaction();

        protected abstract int GetIdentity(string tableName);

        public abstract string GetConnString();

        /// <summary>
        /// 取得节点的连接，未打开时打开
        /// </summary>
        protected IDbConnection OpenConnection(string connNode)
        {
            if (conn == null)
                conn = GetDBConnection(connNode);
            if (conn.State != ConnectionState.Open)
                conn.Open();
            return conn;
        }

        public DataSet ExecuteDataSet(string strSQL)
        {
            DataSet ds = new DataSet();
            GetDBAdapter(strSQL, OpenConnection(ConnNode)).Fill(ds);
            return ds;
        }

        public int ExecuteCommand(string strSQL)
        {
            return GetDBCommand(strSQL, OpenConnection(ConnNode)).ExecuteNonQuery();
        }

        /// <summary>
        /// 提交当前事务
        /// </summary>
        public void CommitTransaction()
        {
            trans.Commit();
            trans = null;
        }

        /// <summary>
        /// 回滚当前事务
        /// </summary>
        public void RollbackTransaction()
        {
            trans.Rollback();
            trans = null;
        }

        /// <summary>
        /// 表中最新插入的编号
        /// </summary>
        public int GetNewID(string tableName)
        {
            OpenConnection(ConnNode);
            return GetIdentity(tableName);
        }
    }
}
