/*
 * Reuses every SQL-text rule of OracleAdapter but opens OLE DB connections, so text from the
 * inherited methods runs through OleDbConnection.
 */
using System.Data.Odbc;
using System.Data.OleDb;
using System.Data;
using System.Data.SqlClient;
using DatabaseAdapters;

namespace OleDbAdapters
{
    internal class OleDbAdapter : OracleAdapter
    {
        public OleDbAdapter(string connectionString)
            : base(connectionString)
        {
        }
        protected override IDbConnection CreateConnection()
        {
            return new System.Data.OleDb.OleDbConnection(connectionString);
        }
        protected override IDataAdapter GetDataAdapter(string commandText)
        {
            // ReadyCommand rewrites the text before GetExecuteCommand builds the command; the as
            // cast gives null if that command is not an OleDbCommand.
            return new System.Data.OleDb.OleDbDataAdapter(GetExecuteCommand(ReadyCommand(commandText)) as System.Data.OleDb.OleDbCommand);
        }
    }
}
