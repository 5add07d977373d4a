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
        connectionString = ConfigurationManager.ConnectionStrings[name].ConnectionString;
    }

    public ClsPrgWeb(string user, string password, string host, bool pooling)
    {
        connectionString = "Data Source=(DESCRIPTION=(ADDRESS=(PROTOCOL=TCP)(HOST=" + host + ")(PORT=1521))(CONNECT_DATA=(SERVICE_NAME=SELVENEX)));"
            + "User Id=" + user + ";Password=" + password + ";Pooling=" + pooling;
    }

    public DataSet DataSetOle(string sql, string tableName)
    {
        DataSet ds = new DataSet();
        OracleConnection con = new OracleConnection(connectionString);
        con.Open();
        try
        {
            OracleDataAdapter da = new OracleDataAdapter(new OracleCommand(sql, con));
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
            trans.Rollback();
            throw;
        }
        finally
        {
            con.Close();
        }
    }
}
