/*
 * DbAdapterBase subclass that passes its connection string and factory unchanged to the base,
 * registers a one-slot parameter format and reports a fixed provider string. Every other override
 * in it throws System.Exception with the same fixed message. No SQL text is produced for any
 * input, so any path that reaches one of these methods ends in that exception.
 */
#region

using System.Collections;
using DataAccess.Adapters;
using DBAdapte;
using DbAdapterFactories;
using MrraJ0V3w4e;

#endregion

namespace StubAdapters
{
    internal class StubAdapter : DbAdapterBase
    {
        public StubAdapter(string connectionString, IDbAdapterFactory factory) : base(connectionString, factory)
        {
            // One-slot format in the inherited settings; string.Format with 2 gives @2.
            settings["PARAMETERDEFINE"] = "@{0}";
        }

        public override string GetProvider()
        {
            // GetProvider is the only override that returns a value rather than throwing.
            return NativeLoader.DecodeBase64Unicode("UwBZAEIAQQBTAEUA");
        }

        public override string GetDelRelateDataStr(string mainTable, string relateTable, string joinColumns, string conditions)
        {
            // Arguments are never read; the exception is raised before any input is checked,
            // including null or empty strings.
            throw new System.Exception(NativeLoader.DecodeBase64Unicode(
                "VABoAGUAIABtAGUAdABoAG8AZAAgAG8AcgAgAG8AcABlAHIAYQB0AGkAbwBuACAAaQBzACAAbgBvAHQAIABpAG0AcABsAGUAbQBlAG4AdABlAGQALgA="));
        }

        protected override string GetNewIDStr(string table)
        {
            // Being protected, this is reached only from the base class or subclasses, and the
            // exception propagates out through whichever caller asked for an id.
            throw new System.Exception(NativeLoader.DecodeBase64Unicode(
                "VABoAGUAIABtAGUAdABoAG8AZAAgAG8AcgAgAG8AcABlAHIAYQB0AGkAbwBuACAAaQBzACAAbgBvAHQAIABpAG0AcABsAGUAbQBlAG4AdABlAGQALgA="));
        }

        protected override string GetProcessCommand(string procedure, string arguments)
        {
            // The exception type is plain System.Exception, so catch clauses for narrower types
            // such as InvalidOperationException do not catch it.
            throw new System.Exception(NativeLoader.DecodeBase64Unicode(
                "VABoAGUAIABtAGUAdABoAG8AZAAgAG8AcgAgAG8AcABlAHIAYQB0AGkAbwBuACAAaQBzACAAbgBvAHQAIABpAG0AcABsAGUAbQBlAG4AdABlAGQALgA="));
        }

        public override string GetUpdateCommand(string table, IList keys, IList fields)
        {
            // Both GetUpdateCommand overloads throw whatever the key and field lists contain,
            // including empty or null lists.
            throw new System.Exception(NativeLoader.DecodeBase64Unicode(
                "VABoAGUAIABtAGUAdABoAG8AZAAgAG8AcgAgAG8AcABlAHIAYQB0AGkAbwBuACAAaQBzACAAbgBvAHQAIABpAG0AcABsAGUAbQBlAG4AdABlAGQALgA="));
        }

        public override string GetUpdateCommand(string table, IList keys, IList insertFields, IList updateFields)
        {
            throw new System.Exception(NativeLoader.DecodeBase64Unicode(
                "VABoAGUAIABtAGUAdABoAG8AZAAgAG8AcgAgAG8AcABlAHIAYQB0AGkAbwBuACAAaQBzACAAbgBvAHQAIABpAG0AcABsAGUAbQBlAG4AdABlAGQALgA="));
        }

        public override string GetUpdateCommand0(string table, string condition, string setClause, string insertClause)
        {
            // GetUpdateCommand0 behaves the same, regardless of the clauses passed in.
            throw new System.Exception(NativeLoader.DecodeBase64Unicode(
                "VABoAGUAIABtAGUAdABoAG8AZAAgAG8AcgAgAG8AcABlAHIAYQB0AGkAbwBuACAAaQBzACAAbgBvAHQAIABpAG0AcABsAGUAbQBlAG4AdABlAGQALgA="));
        }

        public override string GetSingleSQL(string field, string alias)
        {
            // GetSingleSQL throws whether or not an alias is given.
            throw new System.Exception(NativeLoader.DecodeBase64Unicode(
                "VABoAGUAIABtAGUAdABoAG8AZAAgAG8AcgAgAG8AcABlAHIAYQB0AGkAbwBuACAAaQBzACAAbgBvAHQAIABpAG0AcABsAGUAbQBlAG4AdABlAGQALgA="));
        }

        public override string GetDateDiffCommand(string begin, string end)
        {
            // Date difference, date part and modulo builders all throw before reading their
            // arguments.
            throw new System.Exception(NativeLoader.DecodeBase64Unicode(
                "VABoAGUAIABtAGUAdABoAG8AZAAgAG8AcgAgAG8AcABlAHIAYQB0AGkAbwBuACAAaQBzACAAbgBvAHQAIABpAG0AcABsAGUAbQBlAG4AdABlAGQALgA="));
        }

        public override string GetDatePartCommand(string date, string part)
        {
            throw new System.Exception(NativeLoader.DecodeBase64Unicode(
                "VABoAGUAIABtAGUAdABoAG8AZAAgAG8AcgAgAG8AcABlAHIAYQB0AGkAbwBuACAAaQBzACAAbgBvAHQAIABpAG0AcABsAGUAbQBlAG4AdABlAGQALgA="));
        }

        public override string GetModCommand(string value, string divisor)
        {
            throw new System.Exception(NativeLoader.DecodeBase64Unicode(
                "VABoAGUAIABtAGUAdABoAG8AZAAgAG8AcgAgAG8AcABlAHIAYQB0AGkAbwBuACAAaQBzACAAbgBvAHQAIABpAG0AcABsAGUAbQBlAG4AdABlAGQALgA="));
        }

        #region IDataBase Members

        public override string GetAllTableNameSQL()
        {
            // Schema listing throws too, so callers cannot list tables or columns through this
            // adapter.
            throw new System.Exception(NativeLoader.DecodeBase64Unicode(
                "VABoAGUAIABtAGUAdABoAG8AZAAgAG8AcgAgAG8AcABlAHIAYQB0AGkAbwBuACAAaQBzACAAbgBvAHQAIABpAG0AcABsAGUAbQBlAG4AdABlAGQALgA="));
        }

        public override string GetAllColumnNameSQL(string tableName)
        {
            // The table name is not examined; an empty name throws just like any other.
            throw new System.Exception(NativeLoader.DecodeBase64Unicode(
                "VABoAGUAIABtAGUAdABoAG8AZAAgAG8AcgAgAG8AcABlAHIAYQB0AGkAbwBuACAAaQBzACAAbgBvAHQAIABpAG0AcABsAGUAbQBlAG4AdABlAGQALgA="));
        }

        #endregion
    }
}
