/*
 * Internal factory contract that creates a database connection from a connection string and a data
 * adapter for a command.
 */
namespace DbAdapterFactories
{
    internal interface IDbAdapterFactory
    {
        System.Data.IDbConnection CreateConnection(string connectionString);
        System.Data.IDataAdapter CreateDataAdapter(System.Data.IDbCommand command);
    }
}
