using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
 public partial class Logout : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
       
        Session["USER_TYPE"] = "";
        Session["MANAGER_NAME"] = "";
        Session["USERID"] = "";
        Session["COUNTRY_CODE"] = "";
        Session["PRMS"] = "";
        Session.Abandon();
        Session.Clear();
        Response.Redirect("signin.aspx");
    }
}
