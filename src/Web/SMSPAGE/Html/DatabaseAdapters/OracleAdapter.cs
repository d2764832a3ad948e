/*
 * Builds SQL text and ADO.NET objects for an Oracle connection on top of the DBAdapter base class.
 * Nearly every keyword comes from a fixed string returned by NativeLoader.DecodeBase64Unicode, so
 * most methods concatenate those fragments with caller-supplied table names, column lists and
 * values. Raw command text goes through ReadyCommand before GetExecuteCommand wraps it, and
 * GetDataAdapter passes the result to a data adapter. The ODBC and OLE DB adapters inherit all of
 * this text generation and swap only the connection and adapter types.
 */
using System;
using System.Data.Odbc;
using System.Data.OleDb;
using System.Data;
using System.Collections;
using System.Data.SqlClient;
using Oracle.ManagedDataAccess.Client;
using DBAdapte;
using MrraJ0V3w4e;

namespace DatabaseAdapters
{
    internal class OracleAdapter:DBAdapter
    {
        /// <summary>
        /// Kept exactly as passed in. CreateConnection here and in the subclasses builds each
        /// connection from it, and GetConnectionString returns it unchanged.
        /// </summary>
        protected string connectionString;
        public OracleAdapter(string connectionString)
        {
            this.connectionString = connectionString;
            // These entries go into the settings collection inherited from DBAdapter.
            // PARAMETERDEFINE holds a {0} format placeholder, and BATCHEX lists two
            // comma-separated markers ending in a semicolon.
            this.settings["TIMEFORMAT"] = "1";
            this.settings["PARAMETERDEFINE"]=":{0}";
            this.settings["BATCHMODE"] = "R200";
            this.settings["BATCHEX"] = "BEGIN,END;";
        }

        public override string GetProvider()
        {
            return NativeLoader.DecodeBase64Unicode("TwBSAEEAQwBMAEUA");
        }
        public override string GetConnectionString()
        {
            return connectionString;
        }

        /// <summary>
        /// A trimmed command is returned unchanged if it starts with a fixed prefix or has no
        /// semicolon. Otherwise trailing semicolons are stripped and the text is wrapped between a
        /// fixed opening and closing string. For example, "a;b;" has a semicolon, so it becomes
        /// opening + "a;b" + closing. The prefix test is case-sensitive.
        /// </summary>
        protected override string PrepareCommand(string command)
        {
            command = command.Trim();
            if (command.StartsWith(NativeLoader.DecodeBase64Unicode("QgBFAEcASQBOAA=="))) return command;
            else  if (command.IndexOf(';') < 0) return command;
            else return NativeLoader.DecodeBase64Unicode("QgBFAEcASQBOACAA") + command.TrimEnd(new char[] { ';' }) + NativeLoader.DecodeBase64Unicode("OwBFAE4ARAA7AA==");
        }
        /// <summary>
        /// Applies three case-insensitive regex rewrites, innermost first. The output of each
        /// replacement feeds the next, so a later pattern can match text an earlier one produced.
        /// GetDataAdapter here and in the subclasses calls this before building the command.
        /// </summary>
        protected override string ReadyCommand(string command)
        {
            return System.Text.RegularExpressions.Regex.Replace(System.Text.RegularExpressions.Regex.Replace(System.Text.RegularExpressions.Regex.Replace(command, NativeLoader.DecodeBase64Unicode("RwBFAFQARABBAFQARQBcACgAXAApAA=="), NativeLoader.DecodeBase64Unicode("UwBZAFMARABBAFQARQA="), System.Text.RegularExpressions.RegexOptions.IgnoreCase), NativeLoader.DecodeBase64Unicode("SQBTAE4AVQBMAEwAXAAoAA=="), NativeLoader.DecodeBase64Unicode("TgBWAEwAKAA="), System.Text.RegularExpressions.RegexOptions.IgnoreCase), NativeLoader.DecodeBase64Unicode("dgBhAHIAYwBoAGEAcgBcACkA"), NativeLoader.DecodeBase64Unicode("VgBBAFIAQwBIAEEAUgAyACgANQAwACkAKQA="), System.Text.RegularExpressions.RegexOptions.IgnoreCase);
        }

        /// <summary>
        /// 生成删除关联数据的SQL语句
        /// </summary>
        /// <param name="mainTables">主表</param>
        /// <param name="viceTables">副表</param>
        /// <param name="viceMainID">副表关联到主表的字段名（如有多个逗号隔开，与主表的字段名必须对应）</param>
        /// <param name="mainPK">主表主键（如有多个逗号隔开，与副表的字段名必须对应）</param>
        /// <returns></returns>
        public override string GetDelRelateDataStr(string mainTables, string viceTables, string viceMainID, string mainPK)
        {
            // viceMainID is split without dropping empty entries, so it always yields at least one
            // element and JoinAliasedColumns can read index 0. mainPK drops empty entries, so an
            // empty mainPK gives no key columns.
            string[] viceMainIDs = viceMainID.Split(',');
            string[] mainPKs = mainPK.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            string selSQL = NativeLoader.DecodeBase64Unicode("RABFAEwARQBUAEUAIABGAFIATwBNACAA") + mainTables + NativeLoader.DecodeBase64Unicode("IABhACAAVwBIAEUAUgBFACAA");
            // The choice tests the character length of viceMainID, not how many names it holds. A
            // one-character string goes in bare; anything longer is wrapped in a fixed opening and
            // closing pair.
            if (viceMainID.Length < 2) selSQL += JoinAliasedColumns(NativeLoader.DecodeBase64Unicode("YQA="), viceMainIDs);
            else selSQL += NativeLoader.DecodeBase64Unicode("KAA=") + JoinAliasedColumns(NativeLoader.DecodeBase64Unicode("YQA="), viceMainIDs) + NativeLoader.DecodeBase64Unicode("KQA=");
            // Adds the same column names under the second alias, followed by viceTables and that
            // alias.
            selSQL += NativeLoader.DecodeBase64Unicode("IABJAE4AIAAoAFMARQBMAEUAQwBUACAA") + JoinAliasedColumns(NativeLoader.DecodeBase64Unicode("YgA="), viceMainIDs) + NativeLoader.DecodeBase64Unicode("IABGAFIATwBNACAA") + viceTables + NativeLoader.DecodeBase64Unicode("IABiACAA");
            // The first key follows one fixed connector and each later key follows another. For
            // example, "ID,Code" adds two column references, while an empty mainPK adds no
            // condition.
            if (mainPKs.Length > 0)
            {
                selSQL += NativeLoader.DecodeBase64Unicode("IABXAEgARQBSAEUAIABiAC4A") + mainPKs[0];
                for (int i = 1; i < mainPKs.Length; i++) selSQL += NativeLoader.DecodeBase64Unicode("IABBAE4ARAAgAGIALgA=") + mainPKs[i];
            }
            // A fixed closing string is appended in every case, whether or not key columns were
            // added.
            selSQL += NativeLoader.DecodeBase64Unicode("KQA=");
            return selSQL;
        }

        /// <summary>
        /// Without a dot, a fixed prefix goes before the whole name. With a dot, every dot is
        /// replaced by a fixed string, so "s.t" becomes "s" + fragment + "t" between the same
        /// leading and trailing pieces.
        /// </summary>
        protected override string GetNewIDStr(string tableName)
        {
            int pos = tableName.IndexOf('.');
            if (pos < 0) return NativeLoader.DecodeBase64Unicode("UwBFAEwARQBDAFQAIABzAGUAcQBfAA==") + tableName + NativeLoader.DecodeBase64Unicode("LgBjAHUAcgByAHYAYQBsACAAQQBTACAATQBhAHgASQBEACAAZgByAG8AbQAgAGQAdQBhAGwA");
            else return NativeLoader.DecodeBase64Unicode("UwBFAEwARQBDAFQAIAA=") + tableName.Replace(NativeLoader.DecodeBase64Unicode("LgA="), NativeLoader.DecodeBase64Unicode("LgBzAGUAcQBfAA==")) + NativeLoader.DecodeBase64Unicode("LgBjAHUAcgByAHYAYQBsACAAQQBTACAATQBhAHgASQBEACAAZgByAG8AbQAgAGQAdQBhAGwA");
        }

        protected override IDbConnection CreateConnection()
        {
            return new Oracle.ManagedDataAccess.Client.OracleConnection(connectionString);
        }
        protected override IDataAdapter GetDataAdapter(string commandText)
        {
            // ReadyCommand rewrites the text before GetExecuteCommand builds the command; the as
            // cast gives null if that command is not an OracleCommand.
            return new Oracle.ManagedDataAccess.Client.OracleDataAdapter(GetExecuteCommand(ReadyCommand(commandText)) as Oracle.ManagedDataAccess.Client.OracleCommand);
        }

        /// <summary>
        /// Places spvalue after pname, inside a fixed opening and closing pair.
        /// </summary>
        protected override string GetProcessCommand(string pname, string spvalue)
        {
            return pname + NativeLoader.DecodeBase64Unicode("KAA=") + spvalue + NativeLoader.DecodeBase64Unicode("KQA=");
        }

        /// <summary>
        /// Builds one script. Fixed header text surrounds tableName and the GetLinkSQL join of
        /// fields, starting at 0. With no values, the script then carries only
        /// GetInsertCommandSQL(tableName, fields). Otherwise it carries GetUpdateCommandSQL and
        /// GetInsertCommandSQL with fields and values, separated by a fixed string.
        /// </summary>
        public override string GetUpdateCommand(string tableName, System.Collections.IList fields, System.Collections.IList values)
        {
            if (values.Count == 0) return NativeLoader.DecodeBase64Unicode("RABFAEMATABBAFIARQAgAG4AIABuAHUAbQBiAGUAcgA7AA0ACgBCAEUARwBJAE4ADQAKAAkAUwBFAEwARQBDAFQAIABDAE8AVQBOAFQAKAAxACkAIABJAE4AVABPACAAbgAgAEYAUgBPAE0AIAA=") + tableName + NativeLoader.DecodeBase64Unicode("IABXAEgARQBSAEUAIAA=") + DBAdapter.GetLinkSQL(fields, NativeLoader.DecodeBase64Unicode("IABBAE4ARAAgAA=="), 0) + NativeLoader.DecodeBase64Unicode("OwANAAoASQBGACAAbgAgAD0AIAAwACAAVABIAEUATgANAAoA") + DBAdapter.GetInsertCommandSQL(tableName, fields) + NativeLoader.DecodeBase64Unicode("OwANAAoARQBOAEQAIABJAEYAOwANAAoARQBOAEQAOwA=");
            else return NativeLoader.DecodeBase64Unicode("RABFAEMATABBAFIARQAgAG4AIABuAHUAbQBiAGUAcgA7AA0ACgBCAEUARwBJAE4ADQAKAAkAUwBFAEwARQBDAFQAIABDAE8AVQBOAFQAKAAxACkAIABJAE4AVABPACAAbgAgAEYAUgBPAE0AIAA=") + tableName + NativeLoader.DecodeBase64Unicode("IABXAEgARQBSAEUAIAA=") + DBAdapter.GetLinkSQL(fields, NativeLoader.DecodeBase64Unicode("IABBAE4ARAAgAA=="), 0) + NativeLoader.DecodeBase64Unicode("OwANAAoASQBGACAAbgAgAD4AIAAwACAAVABIAEUATgANAAoA") + DBAdapter.GetUpdateCommandSQL(tableName, fields, values) + NativeLoader.DecodeBase64Unicode("OwANAAoARQBMAFMARQANAAoA") + DBAdapter.GetInsertCommandSQL(tableName, fields, values) + NativeLoader.DecodeBase64Unicode("OwANAAoARQBOAEQAIABJAEYAOwANAAoARQBOAEQAOwA=");
        }
        /// <summary>
        /// 生成主副表联合更新时单表的更新SQL语句(前提是该语句已经被别的语句更新过，且当前事务已经遮断了其他查询)
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="fields">需要更新的属性</param>
        /// <param name="values">对应的值（同时也是内键对应主表的属性）</param>
        /// <param name="where_values">内键的值(对应副表的属性)</param>
        /// <returns></returns>
		public override string GetUpdateCommand(string tableName, System.Collections.IList fields, System.Collections.IList values, System.Collections.IList where_values)
        {
            // Here the update text is assembled inline, unlike the other overload. where_values
            // are joined with GetLinkSQL using fields.Count + values.Count as the third argument,
            // so 2 fields and 3 values give 5. GetValueListSQL gets the total of all three counts,
            // for example 2 + 3 + 1 = 6. The column list names fields, then values, then
            // where_values, in that order.
            return NativeLoader.DecodeBase64Unicode("RABFAEMATABBAFIARQAgAG4AIABuAHUAbQBiAGUAcgA7AA0ACgBCAEUARwBJAE4ADQAKAAkAUwBFAEwARQBDAFQAIABDAE8AVQBOAFQAKAAxACkAIABJAE4AVABPACAAbgAgAEYAUgBPAE0AIAA=") + tableName + NativeLoader.DecodeBase64Unicode("IABXAEgARQBSAEUAIAA=") + DBAdapter.GetLinkSQL(fields, NativeLoader.DecodeBase64Unicode("IABBAE4ARAAgAA=="), 0) + NativeLoader.DecodeBase64Unicode("OwANAAoASQBGACAAbgAgAD4AIAAwACAAVABIAEUATgANAAoAVQBQAEQAQQBUAEUAIAA=") + tableName + NativeLoader.DecodeBase64Unicode("IABTAEUAVAAgAA==") + DBAdapter.GetLinkSQL(where_values, NativeLoader.DecodeBase64Unicode("LAA="), fields.Count + values.Count) + NativeLoader.DecodeBase64Unicode("IABXAEgARQBSAEUAIAA=") + DBAdapter.GetLinkSQL(fields, NativeLoader.DecodeBase64Unicode("IABBAE4ARAAgAA=="), 0) + NativeLoader.DecodeBase64Unicode("OwANAAoARQBMAFMARQANAAoASQBOAFMARQBSAFQAIABJAE4AVABPACAA") + tableName + NativeLoader.DecodeBase64Unicode("KAA=") + DBAdapter.GetLinkSQL(fields, NativeLoader.DecodeBase64Unicode("LAA=")) + NativeLoader.DecodeBase64Unicode("LAA=") + DBAdapter.GetLinkSQL(values, NativeLoader.DecodeBase64Unicode("LAA=")) + NativeLoader.DecodeBase64Unicode("LAA=") + DBAdapter.GetLinkSQL(where_values, NativeLoader.DecodeBase64Unicode("LAA=")) + NativeLoader.DecodeBase64Unicode("KQAgAFYAQQBMAFUARQBTACAAKAA=") + DBAdapter.GetValueListSQL(fields.Count + values.Count + where_values.Count) + NativeLoader.DecodeBase64Unicode("KQA7AA0ACgBFAE4ARAAgAEkARgA7AA0ACgBFAE4ARAA7AA==");
        }

        public override string GetUpdateCommand0(string tableName, string where_fields, string where_values, string fields_values)
        {
            // Every clause arrives as ready-made text. where_fields is used twice, after the table
            // name in the header and again after where_values, so it must fit both places.
            // fields_values fills the final branch unchanged.
            return NativeLoader.DecodeBase64Unicode("RABFAEMATABBAFIARQAgAG4AIABuAHUAbQBiAGUAcgA7AA0ACgBCAEUARwBJAE4ADQAKAAkAUwBFAEwARQBDAFQAIABDAE8AVQBOAFQAKAAxACkAIABJAE4AVABPACAAbgAgAEYAUgBPAE0AIAA=") + tableName + NativeLoader.DecodeBase64Unicode("IABXAEgARQBSAEUAIAA=") + where_fields + NativeLoader.DecodeBase64Unicode("OwANAAoASQBGACAAbgAgAD4AIAAwACAAVABIAEUATgANAAoAVQBQAEQAQQBUAEUAIAA=") + tableName + NativeLoader.DecodeBase64Unicode("IABTAEUAVAAgAA==") + where_values + NativeLoader.DecodeBase64Unicode("IABXAEgARQBSAEUAIAA=") + where_fields + NativeLoader.DecodeBase64Unicode("OwANAAoARQBMAFMARQANAAoA") + fields_values + NativeLoader.DecodeBase64Unicode("OwANAAoARQBOAEQAIABJAEYAOwANAAoARQBOAEQAOwA=");
        }
        /// <summary>
        /// Prefixes each name with alias and a fixed separator, and joins the results with another
        /// fixed separator. values must hold at least one element, because index 0 is read
        /// unconditionally.
        /// </summary>
        private string JoinAliasedColumns(string alias, string[] values)
        {
            string dbData = alias + NativeLoader.DecodeBase64Unicode("LgA=") + values[0];
            for (int i = 1; i < values.Length; i++) dbData += NativeLoader.DecodeBase64Unicode("LAA=") + alias + NativeLoader.DecodeBase64Unicode("LgA=") + values[i];
            return dbData;
        }
        /// <summary>
        /// Only an empty alias skips the alias part. A null alias takes the second branch, where
        /// concatenating null adds nothing between the fixed strings.
        /// </summary>
        public override string GetSingleSQL(string fname, string alias)
        {
            if (alias == "") return NativeLoader.DecodeBase64Unicode("UwBFAEwARQBDAFQAIAA=") + fname + NativeLoader.DecodeBase64Unicode("IABGAFIATwBNACAARABVAEEATAA=");
            else return NativeLoader.DecodeBase64Unicode("UwBFAEwARQBDAFQAIAA=") + fname + NativeLoader.DecodeBase64Unicode("IABBAFMAIAA=") + alias + NativeLoader.DecodeBase64Unicode("IABGAFIATwBNACAARABVAEEATAA=");
        }
        public override string GetDateDiffCommand(string StartDate, string EndDate)
        {
            // Places a fixed separator string between the two expressions, exactly as the caller
            // passes them.
            return StartDate + NativeLoader.DecodeBase64Unicode("LQA=") + EndDate;
        }
        public override string GetDatePartCommand(string fname, string partString)
        {
            if (partString == NativeLoader.DecodeBase64Unicode("eQB5AA==")) return "";
            if (partString == NativeLoader.DecodeBase64Unicode("bQBtAA==")) return "";
            // Comparisons are exact and case-sensitive. This third code wraps fname between two
            // fixed fragments.
            if (partString == NativeLoader.DecodeBase64Unicode("ZABkAA==")) return NativeLoader.DecodeBase64Unicode("dABvAF8AYwBoAGEAcgAoAA==") + fname + NativeLoader.DecodeBase64Unicode("LAAnAGQAJwApAA==");
            if (partString == NativeLoader.DecodeBase64Unicode("aABoAA==")) return "";
            if (partString == NativeLoader.DecodeBase64Unicode("bQBpAA==")) return "";
            if (partString == NativeLoader.DecodeBase64Unicode("cwBzAA==")) return "";
            return "";
        }
        public override string GetModCommand(string value, string divisor)
        {
            // Puts value and divisor, in that order, between fixed fragments with a fixed
            // separator between them.
            return NativeLoader.DecodeBase64Unicode("TQBPAEQAKAA=") + value + NativeLoader.DecodeBase64Unicode("LAA=") + divisor + NativeLoader.DecodeBase64Unicode("KQA=");
        }
        public override string GetAllTableNameSQL()
        {
            // A constant query with no parameters or caller input.
            return NativeLoader.DecodeBase64Unicode("UwBFAEwARQBDAFQAIABUAEEAQgBMAEUAXwBOAEEATQBFACAARgBSAE8ATQAgAFUAUwBFAFIAXwBUAEEAQgBMAEUAUwAgAE8AUgBEAEUAUgAgAEIAWQAgAFQAQQBCAEwARQBfAE4AQQBNAEUA");
        }
        public override string GetAllColumnNameSQL(string tableName)
        {
            // A null tableName becomes "" and each single quote is doubled before the name goes
            // between two fixed strings. For example, a'b becomes a''b.
            return NativeLoader.DecodeBase64Unicode("UwBFAEwARQBDAFQAIABDAE8ATABVAE0ATgBfAE4AQQBNAEUAIABGAFIATwBNACAAVQBTAEUAUgBfAFQAQQBCAF8AQwBPAEwAVQBNAE4AUwAgAFcASABFAFIARQAgAFQAQQBCAEwARQBfAE4AQQBNAEUAPQAnAA==") + (tableName ?? "").Replace("'", "''") + NativeLoader.DecodeBase64Unicode("JwAgAE8AUgBEAEUAUgAgAEIAWQAgAEMATwBMAFUATQBOAF8ATgBBAE0ARQA=");
        }
    }
}
