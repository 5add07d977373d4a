using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class Admin : System.Web.UI.MasterPage
{
    
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!this.IsPostBack)
        {
            lblUserName.Text = this.Session["MANAGER_NAME"].ToString();
            lblUsername1.Text = this.Session["MANAGER_NAME"].ToString();


            string userName, imageFile;
            userName = this.Session["username"].ToString();
            imageFile = userName + ".jpg";
            userRoundImage.Src = "Images/Users/" + imageFile;
            userRoundImage1.Src = "Images/Users/" + imageFile;
            lblDesg.Text = this.Session["DESIGNATION"].ToString();

        }

    }
    protected void btnLogout_Click(object sender, EventArgs e)
    {
        Response.Redirect("Logout.aspx");
    }
}
