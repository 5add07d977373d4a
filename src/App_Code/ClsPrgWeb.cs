/*
 * Runs SQL through the connection string that the constructor reads from configuration by name.
 * DataSetOle fills one named table from a query with optional bound parameters, and ExecuteCmdList
 * runs a list of statements in one transaction. Each call opens its own connection and closes it
 * before returning, on error too.
 */
using System;
using System.Collections;
using System.Configuration;
using System.Data;
using System.Data.OracleClient;

public class ClsPrgWeb
{
    private string connectionString;

    public ClsPrgWeb()
    {
    }

    public ClsPrgWeb(string name)
    {
        // A name missing from the connectionStrings section gives a null entry here, so the
        // constructor throws NullReferenceException.
        connectionString = ConfigurationManager.ConnectionStrings[name].ConnectionString;
    }

    public DataSet DataSetOle(string sql, string tableName)
    {
        return DataSetOle(sql, tableName, new Hashtable());
    }

    public DataSet DataSetOle(string sql, string tableName, Hashtable parameters)
    {
        DataSet ds = new DataSet();
        OracleConnection con = new OracleConnection(connectionString);
        con.Open();
        try
        {
            OracleCommand cmd = new OracleCommand(sql, con);
            foreach (DictionaryEntry parameter in parameters)
            {
                cmd.Parameters.AddWithValue((string)parameter.Key, parameter.Value);
            }
            OracleDataAdapter da = new OracleDataAdapter(cmd);
            da.Fill(ds, tableName);
        }
        finally
        {
            con.Close();
        }
        return ds;
    }

    public void ExecuteCmdList(ArrayList commands)
    {
        OracleConnection con = new OracleConnection(connectionString);
        con.Open();
        OracleTransaction trans = con.BeginTransaction();
        try
        {
            foreach (string sql in commands)
            {
                OracleCommand cmd = new OracleCommand(sql, con, trans);
                cmd.ExecuteNonQuery();
            }
            trans.Commit();
        }
        catch
        {
            // A failing statement undoes the ones already run in this call, and the original
            // exception goes on to the caller.
            trans.Rollback();
            throw;
        }
        finally
        {
            con.Close();
        }
    }
}
