using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using DatabaseAdapters;
using OdbcAdapters;
using OleDbAdapters;
using SqlClientAdapters;
using SqliteAdapters;
using SqlServerAdapters;
using StubAdapters;

namespace DBAdapte
{
    /// <summary>
    /// 数据库适配器的基类：每个适配器一个连接，打开一次后一直保持
    /// </summary>
    public abstract class DBAdapter
    {
        /// <summary>
        /// 适配器的设置：TIMEFORMAT、PARAMETERDEFINE、BATCHMODE、BATCHEX
        /// </summary>
        protected Dictionary<string, string> settings = new Dictionary<string, string>();

        protected IDbConnection conn = null;

        protected IDbTransaction trans = null;

        /// <summary>
        /// 取得某种数据库的适配器
        /// </summary>
        /// <param name="type">数据库类型</param>
        /// <param name="connectionString">连接字符串</param>
        public static DBAdapter CreateDBAdapter(DBType type, string connectionString)
        {
            switch (type)
            {
                case DBType.SQL:
                    return new SqlServerAdapter(connectionString, new SqlClientAdapter());
                case DBType.SYBASE:
                    return new StubAdapter(connectionString, new SqlClientAdapter());
                case DBType.ORACLE:
                    return new OracleAdapter(connectionString);
                case DBType.ORAODBC:
                    return new OdbcAdapter(connectionString);
                case DBType.ORAOLEDB:
                    return new OleDbAdapter(connectionString);
                case DBType.SQLITE:
                    return new SqliteAdapter(connectionString);
            }
            throw new NotSupportedException("No adapter serves the database type " + type + ".");
        }

        #region 各数据库的语句

        public abstract string GetProvider();

        public abstract string GetConnectionString();

        public abstract string GetDelRelateDataStr(string mainTable, string relateTable, string joinColumns, string conditions);

        protected abstract string GetNewIDStr(string table);

        protected abstract IDbConnection CreateConnection();

        protected abstract IDataAdapter GetDataAdapter(string commandText);

        protected abstract string GetProcessCommand(string procedure, string arguments);

        public abstract string GetUpdateCommand(string table, IList keys, IList fields);

        public abstract string GetUpdateCommand(string table, IList keys, IList insertFields, IList updateFields);

        public abstract string GetUpdateCommand0(string table, string condition, string setClause, string insertClause);

        public abstract string GetSingleSQL(string field, string alias);

        public abstract string GetDateDiffCommand(string begin, string end);

        public abstract string GetDatePartCommand(string date, string part);

        public abstract string GetModCommand(string value, string divisor);

        public abstract string GetAllTableNameSQL();

        public abstract string GetAllColumnNameSQL(string tableName);

        /// <summary>
        /// 把语句改写成本数据库的写法
        /// </summary>
        protected virtual string ReadyCommand(string command)
        {
            return command;
        }

        /// <summary>
        /// 执行前整理语句
        /// </summary>
        protected virtual string PrepareCommand(string command)
        {
            return command;
        }

        #endregion

        #region 生成SQL

        /// <summary>
        /// INSERT INTO table(a,b) VALUES ({0},{1})
        /// </summary>
        public static string GetInsertCommandSQL(string table, IList fields)
        {
            return "INSERT INTO " + table + "(" + GetLinkSQL(fields, ",") + ") VALUES (" + GetValueListSQL(fields.Count) + ")";
        }

        /// <summary>
        /// 先键后字段：INSERT INTO table(k,a) VALUES ({0},{1})
        /// </summary>
        public static string GetInsertCommandSQL(string table, IList keys, IList fields)
        {
            return "INSERT INTO " + table + "(" + GetLinkSQL(keys, ",") + "," + GetLinkSQL(fields, ",") + ") VALUES (" + GetValueListSQL(keys.Count + fields.Count) + ")";
        }

        /// <summary>
        /// 先键后字段：UPDATE table SET a={1} WHERE k={0}
        /// </summary>
        public static string GetUpdateCommandSQL(string table, IList keys, IList fields)
        {
            return "UPDATE " + table + " SET " + GetLinkSQL(fields, ",", keys.Count) + " WHERE " + GetLinkSQL(keys, " AND ", 0);
        }

        /// <summary>
        /// a={n}[split]b={n+1}
        /// </summary>
        public static string GetLinkSQL(IList fields, string split, int first)
        {
            string[] items = new string[fields.Count];
            for (int i = 0; i < fields.Count; i++)
                items[i] = fields[i] + "={" + (first + i) + "}";
            return string.Join(split, items);
        }

        /// <summary>
        /// a[split]b
        /// </summary>
        public static string GetLinkSQL(IList fields, string split)
        {
            string[] items = new string[fields.Count];
            for (int i = 0; i < fields.Count; i++)
                items[i] = fields[i].ToString();
            return string.Join(split, items);
        }

        /// <summary>
        /// {0},{1},…
        /// </summary>
        public static string GetValueListSQL(int count)
        {
            string[] items = new string[count];
            for (int i = 0; i < count; i++)
                items[i] = "{" + i + "}";
            return string.Join(",", items);
        }

        /// <summary>
        /// 把参数作为SQL常量填入语句
        /// </summary>
        public string GetSQL(string sql, params object[] args)
        {
            if (args == null || args.Length == 0)
                return sql;
            object[] values = new object[args.Length];
            for (int i = 0; i < args.Length; i++)
                values[i] = GetSQLValue(args[i]);
            return string.Format(sql, values);
        }

        private string GetSQLValue(object value)
        {
            if (value == null || value is DBNull)
                return "NULL";
            if (value is DateTime)
            {
                string format;
                DateTime time = (DateTime)value;
                if (!settings.TryGetValue("TIMEFORMAT", out format))
                    format = "{0:yyyy-MM-dd HH:mm:ss}";
                if (format == "1")
                    return "TO_DATE('" + time.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "','YYYY-MM-DD HH24:MI:SS')";
                return "'" + string.Format(CultureInfo.InvariantCulture, format, time) + "'";
            }
            if (value is bool)
                return (bool)value ? "1" : "0";
            if (value is Enum)
                value = Convert.ChangeType(value, Enum.GetUnderlyingType(value.GetType()));
            IFormattable number = value as IFormattable;
            if (number != null && !(value is Guid) && !(value is TimeSpan))
                return number.ToString(null, CultureInfo.InvariantCulture);
            return "'" + value.ToString().Replace("'", "''") + "'";
        }

        #endregion

        #region 执行

        private void Open()
        {
            if (conn == null)
                conn = CreateConnection();
            if (conn.State != ConnectionState.Open)
                conn.Open();
        }

        /// <summary>
        /// 在本适配器的连接（和当前事务）上生成命令
        /// </summary>
        protected IDbCommand GetExecuteCommand(string commandText)
        {
            Open();
            IDbCommand command = conn.CreateCommand();
            command.CommandText = commandText;
            command.Transaction = trans;
            return command;
        }

        public IDataReader ExecuteReader(string sql, params object[] args)
        {
            return GetExecuteCommand(ReadyCommand(GetSQL(sql, args))).ExecuteReader();
        }

        public DataSet ExecuteDataSet(string sql)
        {
            Open();
            DataSet ds = new DataSet();
            GetDataAdapter(sql).Fill(ds);
            return ds;
        }

        public int ExecuteCommand(string sql)
        {
            return GetExecuteCommand(PrepareCommand(ReadyCommand(sql))).ExecuteNonQuery();
        }

        public bool IsHasData(string sql)
        {
            using (IDataReader reader = ExecuteReader(sql))
                return reader.Read();
        }

        /// <summary>
        /// 在一个事务里分批执行大量语句
        /// </summary>
        /// <param name="lstSQL">语句</param>
        /// <param name="nBatch">每批的语句数</param>
        public void ExecuteHugeCommands(IList<string> lstSQL, int nBatch)
        {
            string batchEx;
            string[] arrBatchEx = settings.TryGetValue("BATCHEX", out batchEx) ? batchEx.Split(',') : null;
            Open();
            trans = conn.BeginTransaction();
            try
            {
                for (int nIndex = 0; nIndex < lstSQL.Count; nIndex += nBatch)
                {
                    string[] batch = new string[Math.Min(nBatch, lstSQL.Count - nIndex)];
                    for (int i = 0; i < batch.Length; i++)
                        batch[i] = ReadyCommand(lstSQL[nIndex + i]).Trim().TrimEnd(';');
                    string strSQL = string.Join(";\r\n", batch);
                    if (arrBatchEx != null)
                        strSQL = arrBatchEx[0] + "\r\n" + strSQL + ";\r\n" + arrBatchEx[1];
                    GetExecuteCommand(PrepareCommand(strSQL)).ExecuteNonQuery();
                }
                trans.Commit();
            }
            catch
            {
                trans.Rollback();
                throw;
            }
            finally
            {
                trans = null;
            }
        }

        /// <summary>
        /// 表中最新插入的编号
        /// </summary>
        public int GetNewID(string table)
        {
            return Convert.ToInt32(GetExecuteCommand(ReadyCommand(GetNewIDStr(table))).ExecuteScalar());
        }

        /// <summary>
        /// 执行存储过程
        /// </summary>
        public int ExecuteProcess(string procedure, string arguments)
        {
            return ExecuteCommand(GetProcessCommand(procedure, arguments));
        }

        #endregion
    }
}
