using System;
using System.Collections;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Drawing;
public partial class signin : System.Web.UI.Page
{
    ClsPrgWeb clsWeb = new ClsPrgWeb();
   
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            string Username = Request.Form["form-username"];
            string Password = Request.Form["form-password"];

            if (Username != null && Password != null)
            {
                try
                {
                    string sQuery;
                    sQuery = "SELECT USERNAME,PASSWORD,USER_TYPE,USERID,MANAGER_NAME,COUNTRY_CODE,PRMS,DESIGNATION,COUNTRYID " +
                         " from RINDS.I_TBL_USER WHERE USERNAME = :username and PASSWORD = :password AND STATUS='Y'";
                    Hashtable values = new Hashtable();
                    values.Add("username", Username);
                    values.Add("password", Password);
                    clsWeb = new ClsPrgWeb("OleDb");

                    DataSet ds = clsWeb.DataSetOle(sQuery, "Cat", values);

                    int i = ds.Tables[0].Rows.Count;
                    if (i > 0)
                    {

                        Session["username"] = Username;
                        Session["USER_TYPE"] = ds.Tables[0].Rows[0]["USER_TYPE"].ToString();
                        Session["MANAGER_NAME"] = ds.Tables[0].Rows[0]["MANAGER_NAME"].ToString();
                        Session["USERID"] = ds.Tables[0].Rows[0]["USERID"].ToString();
                        Session["COUNTRY_CODE"] = ds.Tables[0].Rows[0]["COUNTRY_CODE"].ToString();
                        Session["PRMS"] = ds.Tables[0].Rows[0]["PRMS"].ToString();
                        Session["COUNTRYID"] = ds.Tables[0].Rows[0]["COUNTRYID"].ToString();
                        Session["DESIGNATION"] = ds.Tables[0].Rows[0]["DESIGNATION"].ToString();
                        Response.Redirect("home.aspx", false);

                    }
                    else
                    {
                        lblMsg.Visible = true;
                        lblMsg.ForeColor = Color.Red;
                        lblMsg.Font.Size = FontUnit.Small;
                    }
                }
                catch (Exception ex)
                {
                    throw;
                }


            }
        }
    }
}
