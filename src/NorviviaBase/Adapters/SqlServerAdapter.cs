/*
 * Builds command text for SQL Server on top of DbAdapterBase by concatenating fixed fragments from
 * NativeLoader.DecodeBase64Unicode with caller-supplied table, column and clause strings, inserted
 * verbatim except where quotes are doubled. The upsert-style builders lay out key and field lists
 * through DBAdapter.GetLinkSQL and DBAdapter.GetValueListSQL. The offsets passed to them must
 * match the order in which values are bound: keys first, then the field lists. The constructor
 * stores a parameter format in the shared settings; MakeConnection hands out fresh SqlConnection
 * objects.
 */
#region

using System.Collections;
using System.Data;
using DataAccess.Adapters;
using DBAdapte;
using DbAdapterFactories;
using MrraJ0V3w4e;

#endregion

namespace SqlServerAdapters
{
    internal class SqlServerAdapter : DbAdapterBase
    {
        public SqlServerAdapter(string connectionString, IDbAdapterFactory factory) : base(connectionString, factory)
        {
            // Composite format with one slot; for example, string.Format with 3 gives @3.
            settings["PARAMETERDEFINE"] = "@{0}";
        }

        public override string GetProvider()
        {
            return NativeLoader.DecodeBase64Unicode("UwBRAEwAUwBFAFIAVgBFAFIA");
        }

        protected override string ReadyCommand(string command)
        {
            // Replaces every occurrence of one fragment with another across the whole command,
            // including inside string literals.
            return command.Replace(NativeLoader.DecodeBase64Unicode("fAB8AA=="), NativeLoader.DecodeBase64Unicode("KwA="));
        }

        public override string GetDelRelateDataStr(string mainTable, string relateTable, string joinColumns, string conditions)
        {
            // joinColumns is split without dropping empties, so columns[0] always exists;
            // conditions drops empty entries, so "" or ",," adds no filter part.
            var columns = joinColumns.Split(',');
            var conditionList = conditions.Split(new[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);
            var sql = NativeLoader.DecodeBase64Unicode("RABFAEwARQBUAEUAIABuACAARgBSAE8ATQAgAA==") + mainTable +
                      NativeLoader.DecodeBase64Unicode("IABuACAASgBPAEkATgAgAA==") + relateTable +
                      NativeLoader.DecodeBase64Unicode("IABuADAAIABPAE4AIABuAC4A") + columns[0] +
                      NativeLoader.DecodeBase64Unicode("PQBuADAALgA=") + columns[0];
            // One extra join pair per remaining column; for "a,b", a goes into the opening text
            // and b is added by this loop.
            for (var i = 1; i < columns.Length; i++)
                sql += NativeLoader.DecodeBase64Unicode("IABBAE4ARAAgAG4ALgA=") + columns[i] +
                       NativeLoader.DecodeBase64Unicode("PQBuADAALgA=") + columns[i];
            // The first condition follows one fragment, and every later one follows a different
            // joining fragment.
            if (conditionList.Length > 0)
            {
                sql += NativeLoader.DecodeBase64Unicode("IABXAEgARQBSAEUAIABuADAALgA=") + conditionList[0];
                for (var i = 1; i < conditionList.Length; i++)
                    sql += NativeLoader.DecodeBase64Unicode("IABBAE4ARAAgAG4AMAAuAA==") + conditionList[i];
            }
            return sql;
        }

        protected override string GetNewIDStr(string table)
        {
            // Single quotes in the table name are doubled before embedding, so a'b becomes a''b.
            return NativeLoader.DecodeBase64Unicode("UwBFAEwARQBDAFQAIABJAEQARQBOAFQAXwBDAFUAUgBSAEUATgBUACgAJwA=") + table.Replace("'", "''") +
                   NativeLoader.DecodeBase64Unicode("JwApACAAQQBTACAATQBhAHgASQBEAA==");
        }

        protected override string GetProcessCommand(string procedure, string arguments)
        {
            // Procedure name and argument text are joined by one fragment, unchanged.
            return NativeLoader.DecodeBase64Unicode("RQBYAEUAQwAgAA==") + procedure + NativeLoader.DecodeBase64Unicode("IAA=") + arguments;
        }

        public override string GetUpdateCommand(string table, IList keys, IList fields)
        {
            // With no fields, a shorter command uses only the keys: linked with offset 0 for the
            // match, listed again as columns, then GetValueListSQL(keys.Count).
            if (fields.Count == 0)
                return NativeLoader.DecodeBase64Unicode(
                           "SQBGACAATgBPAFQAIABFAFgASQBTAFQAUwAgACgAUwBFAEwARQBDAFQAIAAxACAARgBSAE8ATQAgAA==") + table +
                       NativeLoader.DecodeBase64Unicode("IABXAEgARQBSAEUAIAA=") + DBAdapter.GetLinkSQL(keys,
                           NativeLoader.DecodeBase64Unicode("IABBAE4ARAAgAA=="),
                           0) + NativeLoader.DecodeBase64Unicode("KQAgAEkATgBTAEUAUgBUACAASQBOAFQATwAgAA==") + table +
                       NativeLoader.DecodeBase64Unicode("KAA=") + DBAdapter.GetLinkSQL(keys,
                           NativeLoader.DecodeBase64Unicode("LAA=")) +
                       NativeLoader.DecodeBase64Unicode("KQAgAFYAQQBMAFUARQBTACAAKAA=") + DBAdapter.GetValueListSQL(keys.Count) +
                       NativeLoader.DecodeBase64Unicode("KQA=");
            // Keys always use offset 0, and fields start at keys.Count; with 2 keys and 3 fields,
            // the fields part gets 2 and GetValueListSQL gets 5.
            return NativeLoader.DecodeBase64Unicode(
                       "SQBGACAARQBYAEkAUwBUAFMAIAAoAFMARQBMAEUAQwBUACAAMQAgAEYAUgBPAE0AIAA=") + table +
                   NativeLoader.DecodeBase64Unicode("IABXAEgARQBSAEUAIAA=") + DBAdapter.GetLinkSQL(keys,
                       NativeLoader.DecodeBase64Unicode("IABBAE4ARAAgAA=="), 0) + NativeLoader.DecodeBase64Unicode("KQAgAFUAUABEAEEAVABFACAA") +
                   table + NativeLoader.DecodeBase64Unicode("IABTAEUAVAAgAA==") + DBAdapter.GetLinkSQL(fields,
                       NativeLoader.DecodeBase64Unicode("LAA="),
                       keys.Count) + NativeLoader.DecodeBase64Unicode("IABXAEgARQBSAEUAIAA=") + DBAdapter.GetLinkSQL(keys,
                       NativeLoader.DecodeBase64Unicode("IABBAE4ARAAgAA=="),
                       0) + NativeLoader.DecodeBase64Unicode("IABFAEwAUwBFACAASQBOAFMARQBSAFQAIABJAE4AVABPACAA") + table +
                   NativeLoader.DecodeBase64Unicode("KAA=") + DBAdapter.GetLinkSQL(keys,
                       NativeLoader.DecodeBase64Unicode("LAA=")) +
                   NativeLoader.DecodeBase64Unicode("LAA=") + DBAdapter.GetLinkSQL(fields,
                       NativeLoader.DecodeBase64Unicode("LAA=")) +
                   NativeLoader.DecodeBase64Unicode("KQAgAFYAQQBMAFUARQBTACAAKAA=") +
                   DBAdapter.GetValueListSQL(keys.Count + fields.Count) + NativeLoader.DecodeBase64Unicode("KQA=");
        }

        public override string GetUpdateCommand(string table, IList keys, IList insertFields, IList updateFields)
        {
            // Column order is keys, insertFields, then updateFields, and the update list is offset
            // past both earlier lists; with 2 keys, 1 insert field and 3 update fields, it gets
            // offset 3 and GetValueListSQL gets 6.
            return NativeLoader.DecodeBase64Unicode(
                       "SQBGACAARQBYAEkAUwBUAFMAIAAoAFMARQBMAEUAQwBUACAAMQAgAEYAUgBPAE0AIAA=") + table +
                   NativeLoader.DecodeBase64Unicode("IABXAEgARQBSAEUAIAA=") + DBAdapter.GetLinkSQL(keys,
                       NativeLoader.DecodeBase64Unicode("IABBAE4ARAAgAA=="),
                       0) + NativeLoader.DecodeBase64Unicode("KQAgAFUAUABEAEEAVABFACAA") + table +
                   NativeLoader.DecodeBase64Unicode("IABTAEUAVAAgAA==") +
                   DBAdapter.GetLinkSQL(updateFields, NativeLoader.DecodeBase64Unicode("LAA="),
                       keys.Count + insertFields.Count) + NativeLoader.DecodeBase64Unicode("IABXAEgARQBSAEUAIAA=") + DBAdapter.GetLinkSQL(keys,
                       NativeLoader.DecodeBase64Unicode("IABBAE4ARAAgAA=="),
                       0) + NativeLoader.DecodeBase64Unicode("IABFAEwAUwBFACAASQBOAFMARQBSAFQAIABJAE4AVABPACAA") + table +
                   NativeLoader.DecodeBase64Unicode("KAA=") + DBAdapter.GetLinkSQL(keys,
                       NativeLoader.DecodeBase64Unicode("LAA=")) +
                   NativeLoader.DecodeBase64Unicode("LAA=") + DBAdapter.GetLinkSQL(insertFields,
                       NativeLoader.DecodeBase64Unicode("LAA=")) +
                   NativeLoader.DecodeBase64Unicode("LAA=") + DBAdapter.GetLinkSQL(updateFields,
                       NativeLoader.DecodeBase64Unicode("LAA=")) +
                   NativeLoader.DecodeBase64Unicode("KQAgAFYAQQBMAFUARQBTACAAKAA=") +
                   DBAdapter.GetValueListSQL(keys.Count + insertFields.Count + updateFields.Count) + NativeLoader.DecodeBase64Unicode("KQA=");
        }

        public override string GetUpdateCommand0(string table, string condition, string setClause, string insertClause)
        {
            // The caller supplies finished clauses; condition is embedded twice, so both uses must
            // be valid SQL on their own.
            return NativeLoader.DecodeBase64Unicode(
                       "SQBGACAARQBYAEkAUwBUAFMAIAAoAFMARQBMAEUAQwBUACAAMQAgAEYAUgBPAE0AIAA=") + table +
                   NativeLoader.DecodeBase64Unicode("IABXAEgARQBSAEUAIAA=") + condition +
                   NativeLoader.DecodeBase64Unicode("KQAgAFUAUABEAEEAVABFACAA") + table + NativeLoader.DecodeBase64Unicode("IABTAEUAVAAgAA==") + setClause +
                   NativeLoader.DecodeBase64Unicode("IABXAEgARQBSAEUAIAA=") + condition + NativeLoader.DecodeBase64Unicode("IABFAEwAUwBFACAA") + insertClause;
        }

        public override string GetSingleSQL(string field, string alias)
        {
            // Only the exact empty string skips the alias; a null alias takes the second branch
            // and adds the alias fragment with nothing after it.
            if (alias == "")
                return NativeLoader.DecodeBase64Unicode("UwBFAEwARQBDAFQAIAA=") + field;
            return NativeLoader.DecodeBase64Unicode("UwBFAEwARQBDAFQAIAA=") + field + NativeLoader.DecodeBase64Unicode("IABBAFMAIAA=") + alias;
        }

        public override string GetDateDiffCommand(string begin, string end)
        {
            // begin and end are placed in that order between fixed fragments.
            return NativeLoader.DecodeBase64Unicode("RABBAFQARQBEAEkARgBGACgAZAAsAA==") + begin +
                   NativeLoader.DecodeBase64Unicode("LAA=") + end + NativeLoader.DecodeBase64Unicode("KQA=");
        }

        public override string GetDatePartCommand(string date, string part)
        {
            // Of the six compared part codes, only the third yields text; the other five and any
            // unmatched value return "".
            if (part == NativeLoader.DecodeBase64Unicode("eQB5AA=="))
                return "";
            if (part == NativeLoader.DecodeBase64Unicode("bQBtAA=="))
                return "";
            if (part == NativeLoader.DecodeBase64Unicode("ZABkAA=="))
                return NativeLoader.DecodeBase64Unicode("RABBAFQARQBQAEEAUgBUACgAZAB3ACwA") + date +
                       NativeLoader.DecodeBase64Unicode("KQA=");
            if (part == NativeLoader.DecodeBase64Unicode("aABoAA=="))
                return "";
            if (part == NativeLoader.DecodeBase64Unicode("bQBpAA=="))
                return "";
            if (part == NativeLoader.DecodeBase64Unicode("cwBzAA=="))
                return "";
            return "";
        }

        public override string GetModCommand(string value, string divisor)
        {
            // value and divisor are joined by one fragment, with no grouping added around either
            // operand.
            return value + NativeLoader.DecodeBase64Unicode("JQA=") + divisor;
        }

        #region IDataBase Members

        /// <summary>
        /// Not an override; each call creates a new, unopened SqlConnection from the inherited
        /// connectionString, which the caller must open and dispose.
        /// </summary>
        public IDbConnection MakeConnection()
        {
            return new System.Data.SqlClient.SqlConnection(connectionString);
        }

        public override string GetAllTableNameSQL()
        {
            // Fixed query text that takes no input.
            return
                NativeLoader.DecodeBase64Unicode(
                    "UwBFAEwARQBDAFQAIAAnAFsAJwArAHUALgBuAGEAbQBlACsAJwBdAC4AWwAnACsAbwAuAG4AYQBtAGUAKwAnAF0AJwAgAEYAUgBPAE0AIABzAHkAcwBvAGIAagBlAGMAdABzACAAbwAgAEwARQBGAFQAIABqAG8AaQBuACAAcwB5AHMAdQBzAGUAcgBzACAAdQAgAE8ATgAgAG8ALgB1AGkAZAA9AHUALgB1AGkAZAAgAFcASABFAFIARQAgAG8ALgB4AHQAeQBwAGUAPQAnAFUAJwAgAE8AUgBEAEUAUgAgAEIAWQAgAG8ALgBuAGEAbQBlAA==");
        }

        public override string GetAllColumnNameSQL(string tableName)
        {
            // An empty name returns "" rather than a query.
            if (tableName == "")
                return "";
            // A name starting with '[' is embedded as given once its quotes are doubled; any other
            // name sits between a different prefix and suffix, so "x" and "[x]" produce different
            // text.
            if (tableName[0] == '[')
                return
                    NativeLoader.DecodeBase64Unicode(
                        "UwBFAEwARQBDAFQAIABuAGEAbQBlACAAZgByAG8AbQAgAHMAeQBzAGMAbwBsAHUAbQBuAHMAIABXAEgARQBSAEUAIABpAGQAPQBvAGIAagBlAGMAdABfAGkAZAAoAE4AJwA=") +
                    tableName.Replace("'", "''") + NativeLoader.DecodeBase64Unicode("JwApACAATwBSAEQARQBSACAAQgBZACAAbgBhAG0AZQA=");
            return
                NativeLoader.DecodeBase64Unicode(
                    "UwBFAEwARQBDAFQAIABuAGEAbQBlACAAZgByAG8AbQAgAHMAeQBzAGMAbwBsAHUAbQBuAHMAIABXAEgARQBSAEUAIABpAGQAPQBvAGIAagBlAGMAdABfAGkAZAAoAE4AJwBbAGQAYgBvAF0ALgBbAA==") +
                tableName.Replace("'", "''") + NativeLoader.DecodeBase64Unicode("XQAnACkAIABPAFIARABFAFIAIABCAFkAIABuAGEAbQBlAA==");
        }

        #endregion
    }
}
