using DBAdapte;

namespace ProcInfoProperties
{
    /// <summary>
    /// 连接节点自身的设置
    /// </summary>
    class ProcInfoProperty
    {
        /// <summary>
        /// 数据库类型（SQLITE 或 SQL）
        /// </summary>
        public DBType DBType;
    }
}
