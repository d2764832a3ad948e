namespace DbConnections
{
    struct ConnectionInfo
    {
        /// <summary>
        /// 标识
        /// </summary>
        public string DataSource;
        /// <summary>
        /// 用户名
        /// </summary>
        public string UserId;
        /// <summary>
        /// 密码
        /// </summary>
        public string Password;
        /// <summary>
        /// 数据源
        /// </summary>
        public string InitialCatalog;
        public ProcInfoProperties.ProcInfoProperty Node;
    }

}
