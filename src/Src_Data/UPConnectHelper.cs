using DBAdapte;

namespace UserPrivilege
{
    /// <summary>
    /// 用户权限模块的数据库连接：按库中自带的设置建立一个适配器，建立一次后一直使用
    /// </summary>
    public class UPConnectHelper
    {
        /// <summary>
        /// 库中自带的连接设置：SQLite 内存库
        /// </summary>
        private const string m_strConnection = "Data Source=:memory:";

        private DBAdapter m_adapter = null;

        /// <summary>
        /// 取得用户权限模块的数据库适配器
        /// </summary>
        public DBAdapter GetConn()
        {
            if (m_adapter == null)
                m_adapter = DBAdapter.CreateDBAdapter(DBType.SQLITE, m_strConnection);
            return m_adapter;
        }
    }
}
