// Stand-in for System.Data.OracleClient: no Oracle server or client can be had here. Only the members that
// the site calls, handing every statement on to PostgreSQL through Npgsql. The Oracle host in the connection
// string is ignored: the appSetting "OracleStandIn" in Web.config names the PostgreSQL database.
// The only SQL rewriting: NAME@LINK (a database link) becomes LINK.NAME.
using System.Configuration;
using System.Text.RegularExpressions;
using Npgsql;

namespace System.Data.OracleClient
{
    public class OracleConnection
    {
        internal NpgsqlConnection Connection;

        public OracleConnection(string connectionString)
        {
            Connection = new NpgsqlConnection(ConfigurationManager.AppSettings["OracleStandIn"]);
        }

        public void Open()
        {
            Connection.Open();
        }

        public void Close()
        {
            Connection.Close();
        }

        public OracleTransaction BeginTransaction()
        {
            return new OracleTransaction(Connection.BeginTransaction());
        }
    }

    public class OracleTransaction
    {
        internal NpgsqlTransaction Transaction;

        internal OracleTransaction(NpgsqlTransaction transaction)
        {
            Transaction = transaction;
        }

        public void Commit()
        {
            Transaction.Commit();
        }

        public void Rollback()
        {
            Transaction.Rollback();
        }
    }

    public class OracleCommand
    {
        internal NpgsqlCommand Command;

        public OracleCommand(string sql, OracleConnection connection) : this(sql, connection, null)
        {
        }

        public OracleCommand(string sql, OracleConnection connection, OracleTransaction transaction)
        {
            // The rewrite also changes text inside quoted literals, such as an e-mail address. The
            // real OracleCommand sends SQL as written.
            Command = new NpgsqlCommand(Regex.Replace(sql, @"(\w+)@(\w+)", "$2.$1"), connection.Connection,
                transaction == null ? null : transaction.Transaction);
            Parameters = new OracleParameterCollection(Command.Parameters);
        }

        public OracleParameterCollection Parameters { get; private set; }

        public int ExecuteNonQuery()
        {
            return Command.ExecuteNonQuery();
        }
    }

    public class OracleParameterCollection
    {
        private NpgsqlParameterCollection parameters;

        internal OracleParameterCollection(NpgsqlParameterCollection parameters)
        {
            this.parameters = parameters;
        }

        public void AddWithValue(string name, object value)
        {
            parameters.AddWithValue(name, value);
        }
    }

    public class OracleDataAdapter
    {
        private NpgsqlDataAdapter adapter;

        public OracleDataAdapter(OracleCommand command)
        {
            adapter = new NpgsqlDataAdapter(command.Command);
        }

        public int Fill(DataSet dataSet)
        {
            return adapter.Fill(dataSet);
        }

        public int Fill(DataSet dataSet, string tableName)
        {
            return adapter.Fill(dataSet, tableName);
        }

        public int Fill(DataTable dataTable)
        {
            return adapter.Fill(dataTable);
        }
    }
}
