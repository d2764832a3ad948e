#region

using System.Data;
using DBAdapte;
using DbAdapterFactories;

#endregion

namespace DataAccess.Adapters
{
    /// <summary>
    /// 连接和数据适配器由工厂生成的适配器
    /// </summary>
    internal abstract class DbAdapterBase : DBAdapter
    {
        protected string connectionString;
        private readonly IDbAdapterFactory factory;

        protected DbAdapterBase(string connectionString, IDbAdapterFactory factory)
        {
            this.connectionString = connectionString;
            this.factory = factory;
        }

        public override string GetConnectionString()
        {
            return connectionString;
        }

        protected override IDbConnection CreateConnection()
        {
            return factory.CreateConnection(connectionString);
        }

        protected override IDataAdapter GetDataAdapter(string commandText)
        {
            return factory.CreateDataAdapter(GetExecuteCommand(ReadyCommand(commandText)));
        }
    }
}
