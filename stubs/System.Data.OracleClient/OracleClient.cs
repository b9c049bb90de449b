// Stand-in for the Oracle client (System.Data.OracleClient), which no registry serves for .NET here.
// It hands every call on to MySqlConnector against the stand-in HIS server (MariaDB in sql_mode=ORACLE,
// stubs/his-db), which runs the library's Oracle SQL as written. Only the members that the library calls.
using System.Collections.ObjectModel;
using System.Data.Common;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using MySqlConnector;

namespace System.Data.OracleClient
{
    /// <summary>
    /// Only these five members exist in this stub, unlike the Oracle client's OracleType, which
    /// also has others such as Clob, Blob and Cursor.
    /// </summary>
    public enum OracleType { Char, DateTime, Int32, Number, VarChar }

    public sealed class OracleConnection
    {
        internal readonly MySqlConnection Inner = new MySqlConnection();

        /// <summary>In the Oracle client's form: Data Source=(DESCRIPTION=(ADDRESS=(PROTOCOL=TCP)(HOST=h)(PORT=p))(CONNECT_DATA=(SID=s)));User Id=u;Password=w;Pooling=false</summary>
        public string ConnectionString { get; set; }

        public ConnectionState State => Inner.State;

        public void Open()
        {
            var oracle = new DbConnectionStringBuilder { ConnectionString = ConnectionString };
            // The Data Source must hold HOST, PORT and SID parts, unlike the Oracle client, which
            // also accepts SERVICE_NAME or a net service name alias. In this stub a missing PORT
            // makes uint.Parse throw, and a missing SID leaves Database empty.
            string Part(string name) => Regex.Match(Convert.ToString(oracle["Data Source"]), @"\(\s*" + name + @"\s*=\s*([^)\s]*)", RegexOptions.IgnoreCase).Groups[1].Value;
            string Key(string name) => oracle.TryGetValue(name, out object value) ? Convert.ToString(value) : "";
            Inner.ConnectionString = new MySqlConnectionStringBuilder
            {
                Server = Part("HOST"),
                Port = uint.Parse(Part("PORT")),
                Database = Part("SID"),
                UserID = Key("User Id"),
                Password = Key("Password"),
                Pooling = !"false".Equals(Key("Pooling"), StringComparison.OrdinalIgnoreCase),
                AllowUserVariables = true,
                // As on Oracle, a session has one transaction: every command runs in the one under way, if any.
                IgnoreCommandTransaction = true,
            }.ConnectionString;
            Inner.Open();
        }

        public void Close() => Inner.Close();

        public OracleTransaction BeginTransaction() => BeginTransaction(IsolationLevel.ReadCommitted);

        public OracleTransaction BeginTransaction(IsolationLevel isolationLevel) =>
            new OracleTransaction(this, Inner.BeginTransaction(isolationLevel));
    }

    public sealed class OracleTransaction : IDisposable
    {
        private readonly MySqlTransaction inner;

        internal OracleTransaction(OracleConnection connection, MySqlTransaction transaction)
        {
            Connection = connection;
            inner = transaction;
        }

        public OracleConnection Connection { get; }
        public IsolationLevel IsolationLevel => inner.IsolationLevel;
        public void Commit() => inner.Commit();
        public void Rollback() => inner.Rollback();
        public void Dispose() => inner.Dispose();
    }

    public sealed class OracleParameter
    {
        public OracleParameter() { }

        public OracleParameter(string name, OracleType oracleType)
        {
            ParameterName = name;
            OracleType = oracleType;
        }

        public OracleParameter(string name, OracleType oracleType, int size) : this(name, oracleType) => Size = size;

        public string ParameterName { get; set; }
        public OracleType OracleType { get; set; } = OracleType.VarChar;
        public ParameterDirection Direction { get; set; } = ParameterDirection.Input;
        /// <summary>
        /// Size is stored but never read in this stub, unlike the Oracle client, which uses it to
        /// size variable-length output values such as VarChar.
        /// </summary>
        public int Size { get; set; }
        public object Value { get; set; }
    }

    public sealed class OracleParameterCollection : Collection<OracleParameter> { }

    public sealed class OracleCommand : IDisposable
    {
        internal readonly MySqlCommand Inner;
        private OracleConnection connection;

        public OracleCommand() : this(null, null) { }

        public OracleCommand(string commandText, OracleConnection connection)
        {
            Inner = new MySqlCommand(commandText);
            Connection = connection;
        }

        internal OracleCommand(MySqlCommand command) => Inner = command;

        public OracleConnection Connection
        {
            get => connection;
            set { connection = value; Inner.Connection = value?.Inner; }
        }

        public string CommandText { get => Inner.CommandText; set => Inner.CommandText = value; }
        /// <summary>
        /// Only ExecuteNonQuery honours this value in this stub. A StoredProcedure command filled
        /// through OracleDataAdapter runs its text as plain SQL, whereas the Oracle client would
        /// call the procedure.
        /// </summary>
        public CommandType CommandType { get; set; } = CommandType.Text;

        /// <summary>Kept for the callers; the session's transaction under way is the one used.</summary>
        public OracleTransaction Transaction { get; set; }

        public OracleParameterCollection Parameters { get; } = new OracleParameterCollection();

        /// <summary>
        /// A text command runs as given. A stored procedure [user.][package.]name is called with its parameters in
        /// the order added; OUT values come back through session variables, and a ReturnValue parameter makes it a
        /// function call whose result comes back in that parameter.
        /// </summary>
        public int ExecuteNonQuery()
        {
            if (CommandType != CommandType.StoredProcedure)
                return Inner.ExecuteNonQuery();

            var args = new StringBuilder();
            var set = new StringBuilder();
            var read = new StringBuilder();
            bool function = false;
            Inner.Parameters.Clear();
            for (int i = 0; i < Parameters.Count; i++)
            {
                OracleParameter p = Parameters[i];
                if (p.Direction == ParameterDirection.ReturnValue)
                {
                    read.Append(",@ora_ret");
                    function = true;
                    continue;
                }
                string name = p.Direction == ParameterDirection.Input ? "@p" + i : "@ora_out" + i;
                args.Append(args.Length > 0 ? "," : "").Append(name);
                if (p.Direction != ParameterDirection.Output)
                    Inner.Parameters.AddWithValue("@p" + i, p.Value ?? DBNull.Value);
                if (p.Direction != ParameterDirection.Input)
                {
                    set.Append(set.Length > 0 ? "," : "SET ").Append(name)
                       .Append(p.Direction == ParameterDirection.Output ? "=NULL" : "=@p" + i);
                    read.Append(',').Append(name);
                }
            }
            string procedure = CommandText;
            string call = (function ? "SET @ora_ret=" : "CALL ") + procedure + "(" + args + ")";
            Inner.CommandText = (set.Length > 0 ? set + ";" : "") + call + (read.Length > 0 ? ";SELECT " + read.ToString(1, read.Length - 1) : "");
            try
            {
                using (MySqlDataReader reader = Inner.ExecuteReader())
                {
                    while (reader.FieldCount == 0 && reader.NextResult()) { }
                    if (reader.FieldCount == 0 || !reader.Read())
                        return reader.RecordsAffected;
                    for (int i = 0; i < Parameters.Count; i++)
                    {
                        OracleParameter p = Parameters[i];
                        string name = p.Direction == ParameterDirection.ReturnValue ? "@ora_ret" : "@ora_out" + i;
                        if (p.Direction != ParameterDirection.Input)
                            p.Value = FromDb(reader[name], p.OracleType);
                    }
                    return -1;
                }
            }
            finally
            {
                Inner.CommandText = procedure;
            }
        }

        public void Dispose() => Inner.Dispose();

        private static object FromDb(object value, OracleType type)
        {
            if (value == null || value is DBNull)
                return DBNull.Value;
            if (value is byte[] bytes)
                value = Encoding.UTF8.GetString(bytes);
            switch (type)
            {
                case OracleType.Number: return Convert.ToDecimal(value, CultureInfo.InvariantCulture);
                case OracleType.Int32: return Convert.ToInt32(value, CultureInfo.InvariantCulture);
                case OracleType.DateTime: return Convert.ToDateTime(value, CultureInfo.InvariantCulture);
                default: return Convert.ToString(value, CultureInfo.InvariantCulture);
            }
        }
    }

    public sealed class OracleDataAdapter
    {
        internal readonly MySqlDataAdapter Inner = new MySqlDataAdapter();
        private OracleCommand selectCommand, updateCommand;

        public OracleCommand SelectCommand
        {
            get => selectCommand;
            // Setting null throws here because value.Inner is read, unlike the Oracle client's
            // adapter, which accepts null for SelectCommand and UpdateCommand.
            set { selectCommand = value; Inner.SelectCommand = value.Inner; }
        }

        public OracleCommand UpdateCommand
        {
            get => updateCommand;
            set { updateCommand = value; Inner.UpdateCommand = value.Inner; }
        }

        public int Fill(DataSet dataSet) => Inner.Fill(dataSet);

        /// <summary>Writes the table's changed, added and deleted rows (the command builder makes the commands).</summary>
        public int Update(DataTable dataTable) => Inner.Update(dataTable);
    }

    public sealed class OracleCommandBuilder
    {
        private readonly MySqlCommandBuilder inner;

        public OracleCommandBuilder(OracleDataAdapter adapter) => inner = new MySqlCommandBuilder(adapter.Inner);

        public OracleCommand GetUpdateCommand() => new OracleCommand(inner.GetUpdateCommand());
    }
}
