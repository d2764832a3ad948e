/*
 * Reuses every SQL-text rule of OracleAdapter but opens ODBC connections, so text from the
 * inherited methods runs through OdbcConnection.
 */
using System.Data.Odbc;
using System.Data.OleDb;
using System.Data;
using System.Data.SqlClient;
using DatabaseAdapters;

namespace OdbcAdapters
{
    internal class OdbcAdapter : OracleAdapter
    {
        public OdbcAdapter(string connectionString)
            : base(connectionString)
        {
        }

        protected override IDbConnection CreateConnection()
        {
            return new System.Data.Odbc.OdbcConnection(connectionString);
        }
        protected override IDataAdapter GetDataAdapter(string commandText)
        {
            // ReadyCommand rewrites the text before GetExecuteCommand builds the command; the as
            // cast gives null if that command is not an OdbcCommand.
            return new System.Data.Odbc.OdbcDataAdapter(GetExecuteCommand(ReadyCommand(commandText)) as System.Data.Odbc.OdbcCommand);
        }
    }
}
