/*
 * Looks up a staff member by ID and then either shows the stored profile or collects and inserts a
 * new one. A lookup first reads name, designation, joining date, blood group and latest degree
 * from HRM tables through ClsPrgWeb on HrmHelperDb. It then searches SRUDT.T_AEMP_UDT on the HrmDb
 * connection. A found profile is shown view-only with upload and save hidden; otherwise region,
 * group and district lists are loaded, and the region, zone, base and district, town lists cascade
 * through their change handlers. Saving validates the form, writes the picture into srpic and
 * inserts one row, so a lookup must run first to fill the HR fields.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Configuration;
using System.Data;
using System.Data.OracleClient;
using System.IO;
using System.Drawing;
using System.Globalization;

public partial class sr_profile_update : System.Web.UI.Page 
{

    /// <summary>
    /// Page-level helper instance; btnGo_Click declares a local with the same name, so inside that
    /// method every use refers to the local and not to this field.
    /// </summary>
    ClsPrgWeb clsWeb = new ClsPrgWeb();
   
   /// <summary>
   /// Runs on every request before the control event handlers, so the session check here also
   /// guards the lookup and save buttons.
   /// </summary>
   protected void Page_Load(object sender, EventArgs e)
    {
        // A user counts as signed out when the session entry is absent, holds the literal text
        // Null, or is empty; Response.Redirect then ends this response.
        if (Session["username"] == null || Session["username"].ToString() == "Null" || Session["username"].ToString() == "")
        {

            Response.Redirect("signin.aspx");
        }
        else
        {
            // Both values are read with ToString, so this branch expects USERID and MANAGER_NAME
            // to be set whenever username is.
            string userid = Session["USERID"].ToString();
            string username = Session["MANAGER_NAME"].ToString();
            if (!Page.IsPostBack)
            {

                // The details panel is hidden only on the first request; on postbacks view state
                // keeps whatever visibility btnGo_Click or btnSave_Click last set.
                Panel1.Visible = false;
            }
        }
    }

    /// <summary>
    /// Read from configuration on every access. The page's own SRUDT queries and its insert use
    /// this HrmDb connection, while the HR lookups go through ClsPrgWeb with HrmHelperDb.
    /// </summary>
    private string ConnectionString
    {

        get
        {

            return ConfigurationManager.ConnectionStrings["HrmDb"].ConnectionString;
        }
    }



    /// <summary>
    /// Fills the home district list sorted by name, with DIST_CODE as each item's value, which is
    /// what btnSave_Click stores as HOME_DISTRICT.
    /// </summary>
    private void LoadDistrict()
    {
        try
        {
            OracleConnection con = new OracleConnection(ConnectionString);
            con.Open();
            string sql = "SELECT DIST_CODE,DIST_NAME from SRUDT.T_DIST ORDER BY DIST_NAME";
            OracleCommand cmd = new OracleCommand(sql, con);
            OracleDataAdapter da = new OracleDataAdapter(cmd);
            DataSet ds = new DataSet();
            da.Fill(ds);
            con.Close();
            // With no rows the list is left as it was, neither cleared nor given the placeholder.
            int r = ds.Tables[0].Rows.Count;
            if (r > 0)
            {
                distDropDownList.DataSource = ds.Tables[0];
                distDropDownList.DataValueField = "DIST_CODE";
                distDropDownList.DataTextField = "DIST_NAME";
                distDropDownList.DataBind();
                // Inserting a string creates an item whose text and value are both Select; every
                // handler compares SelectedValue with that text to detect that nothing was chosen.
                distDropDownList.Items.Insert(0, "Select");
            }
        }
        catch (Exception ex)
        {
            // Errors only set the label text; its visibility and colours stay as the last message
            // left them.
            lblMessage.Text = ex.Message.ToString();
        }
    }
    /// <summary>
    /// Refills the town list with the thanas of the chosen district. Picking the placeholder sends
    /// the text Select as the code, and when no row matches, the town list keeps its previous
    /// items.
    /// </summary>
    protected void distDropDownList_SelectedIndexChanged(object sender, EventArgs e)
    {
        try
        {
            string distCode = distDropDownList.SelectedValue.ToString();
            OracleConnection con = new OracleConnection(ConnectionString);
            con.Open();
            string sql = "SELECT THANA_CODE,THANA_NAME from SRUDT.T_THANA WHERE DIST_CODE=:distCode";
            OracleCommand cmd = new OracleCommand(sql, con);
            // Bound as a parameter, so the selected value is passed as data rather than spliced
            // into the SQL text.
            cmd.Parameters.AddWithValue("distCode", distCode);
            OracleDataAdapter da = new OracleDataAdapter(cmd);
            DataSet ds = new DataSet();
            da.Fill(ds);
            con.Close();
            int r = ds.Tables[0].Rows.Count;
            if (r > 0)
            {
                thanaDropDownList.DataSource = ds.Tables[0];
                thanaDropDownList.DataValueField = "THANA_CODE";
                thanaDropDownList.DataTextField = "THANA_NAME";
                thanaDropDownList.DataBind();
                thanaDropDownList.Items.Insert(0, "Select");
            }
        }
        catch (Exception ex)
        {
            lblMessage.Text = ex.Message.ToString();
        }
    }

    /// <summary>
    /// Fills the group list ordered by code. Its selected value is needed both for the
    /// contact-number lookup when a base is chosen and as GROUP_NAME on insert.
    /// </summary>
    private void LoadGroup()
    {
        try
        {
            OracleConnection con = new OracleConnection(ConnectionString);
            con.Open();
            string sql = "SELECT GROUP_CODE,GROUP_NAME from SRUDT.T_GROUP ORDER BY GROUP_CODE";
            OracleCommand cmd = new OracleCommand(sql, con);
            OracleDataAdapter da = new OracleDataAdapter(cmd);
            DataSet ds = new DataSet();
            da.Fill(ds);
            con.Close();
            int r = ds.Tables[0].Rows.Count;
            if (r > 0)
            {
                groupDropDownList.DataSource = ds.Tables[0];
                groupDropDownList.DataValueField = "GROUP_CODE";
                groupDropDownList.DataTextField = "GROUP_NAME";
                groupDropDownList.DataBind();
                groupDropDownList.Items.Insert(0, "Select");
            }
        }
        catch (Exception ex)
        {
            lblMessage.Text = ex.Message.ToString();
        }
    }

    /// <summary>
    /// When a base is chosen, looks up a preset contact number for the group and base pair and
    /// decides whether the mobile box may be edited.
    /// </summary>
    protected void baseDropDownList_SelectedIndexChanged(object sender, EventArgs e)
    {
        try
        {
            string grpcode = groupDropDownList.SelectedValue.ToString();
            // The group must be chosen first because the lookup keys on both codes; while the
            // placeholder is still selected, only a red prompt is shown and the mobile box is left
            // untouched.
            if (grpcode == "Select")
            {
                lblMessage.Text = "Please, First Select Group";
                lblMessage.Visible = true;
                lblMessage.ForeColor = Color.White;
                lblMessage.BackColor = Color.Red;
            }
            else
            {
                string BaseCode = baseDropDownList.SelectedValue.ToString();
                OracleConnection con1 = new OracleConnection(ConnectionString);
                con1.Open();
                string sql1 = "select CONTACT_NO FROM SRUDT.T_SR_CONTACTNO WHERE GROUP_CODE=:grpCode AND BASE_CODE=:baseCode";
                OracleCommand cmd1 = new OracleCommand(sql1, con1);
                cmd1.Parameters.AddWithValue("grpCode", grpcode);
                cmd1.Parameters.AddWithValue("baseCode", BaseCode);
                OracleDataAdapter da1 = new OracleDataAdapter(cmd1);
                DataSet ds1 = new DataSet();
                da1.Fill(ds1);
                con1.Close();
                // Only the first matching row is used. Example: a match on group G1 and base B7
                // puts its CONTACT_NO in the mobile box and locks it; no match empties the box and
                // lets the user type a number.
                if (ds1.Tables[0].Rows.Count > 0)
                {
                    mobilenotxt.Text = ds1.Tables[0].Rows[0]["CONTACT_NO"].ToString();
                    mobilenotxt.ReadOnly = true;
                    lblMessage.Text = "";
                    lblMessage.Visible = false;

                }
                else
                {
                    mobilenotxt.Text = "";
                    mobilenotxt.ReadOnly = false;
                    lblMessage.Text = "";
                    lblMessage.Visible = false;
                }
            }
        }
        catch (Exception ex)
        {
            lblMessage.Text = ex.Message.ToString();
        }

    }

    /// <summary>
    /// Fills the region list ordered by RGN_ID. It heads the region, zone, base cascade and is
    /// reloaded after each save and for each new profile.
    /// </summary>
    private void LoadRegion()
    {
        try
        {
            OracleConnection con = new OracleConnection(ConnectionString);
            con.Open();
            string sql = "SELECT RGN_ID,RGN_NAME from SRUDT.T_RGN ORDER BY RGN_ID";
            OracleCommand cmd = new OracleCommand(sql, con);
            OracleDataAdapter da = new OracleDataAdapter(cmd);
            DataSet ds = new DataSet();
            da.Fill(ds);
            con.Close();
            int r = ds.Tables[0].Rows.Count;
            if (r > 0)
            {

                regionDropDownList.DataSource = ds.Tables[0];
                regionDropDownList.DataValueField = "RGN_ID";
                regionDropDownList.DataTextField = "RGN_NAME";
                regionDropDownList.DataBind();
                regionDropDownList.Items.Insert(0, "Select");
            }
        }
        catch (Exception ex)
        {
            lblMessage.Text = ex.Message.ToString();
        }
    }
    /// <summary>
    /// Only the zone list is rebuilt here; the base list keeps its items until a zone is chosen.
    /// </summary>
    protected void regionDropDownList_SelectedIndexChanged(object sender, EventArgs e)
    {
        LoadZone();
    }
    /// <summary>
    /// Loads the zones of the selected region into a DataTable filled directly, rather than through
    /// a DataSet as the other loaders do; the result is bound the same way.
    /// </summary>
    private void LoadZone()
    {
        try
        {
            string rgncode = regionDropDownList.SelectedValue.ToString();
            OracleConnection con = new OracleConnection(ConnectionString);
            con.Open();
            string sql = "SELECT ZONE_ID,ZONE_NAME from SRUDT.T_ZONE WHERE RGN_ID=:rgnCode ORDER BY ZONE_ID";
            OracleCommand cmd = new OracleCommand(sql, con);
            cmd.Parameters.AddWithValue("rgnCode", rgncode);
            OracleDataAdapter da = new OracleDataAdapter(cmd);
            DataTable ds = new DataTable();
            da.Fill(ds);
            con.Close();
            int r = ds.Rows.Count;
            // If the region has no zones, the zone list keeps the previous region's items.
            if (r > 0)
            {
                zoneDropDownList.DataSource = ds;
                zoneDropDownList.DataValueField = "ZONE_ID";
                zoneDropDownList.DataTextField = "ZONE_NAME";
                zoneDropDownList.DataBind();
                zoneDropDownList.Items.Insert(0, "Select");
            }
        }
        catch (Exception ex)
        {
            lblMessage.Text = ex.Message.ToString();
        }
    }
    /// <summary>
    /// Last step of the cascade: loads the bases of the chosen zone, and choosing one of them in
    /// turn triggers the contact-number lookup.
    /// </summary>
    protected void zoneDropDownList_SelectedIndexChanged(object sender, EventArgs e)
    {
        try
        {
            string zcode = zoneDropDownList.SelectedValue.ToString();
            OracleConnection con = new OracleConnection(ConnectionString);
            con.Open();
            string sql = "SELECT BASE_ID,BASE_NAME from SRUDT.T_BASE WHERE ZONE_ID=:zoneCode ORDER BY BASE_ID";
            OracleCommand cmd = new OracleCommand(sql, con);
            cmd.Parameters.AddWithValue("zoneCode", zcode);
            OracleDataAdapter da = new OracleDataAdapter(cmd);
            DataSet ds = new DataSet();
            da.Fill(ds);
            con.Close();
            int r = ds.Tables[0].Rows.Count;
            if (r > 0)
            {
                baseDropDownList.DataSource = ds.Tables[0];
                baseDropDownList.DataValueField = "BASE_ID";
                baseDropDownList.DataTextField = "BASE_NAME";
                baseDropDownList.DataBind();
                baseDropDownList.Items.Insert(0, "Select");
            }
        }
        catch (Exception ex)
        {
            lblMessage.Text = ex.Message.ToString();
        }

    }



    /// <summary>
    /// Looks up a staff ID in two stages, HR data from the HRM schema and then any saved profile
    /// from SRUDT, and sets the form up either for viewing or for a new entry.
    /// </summary>
    protected void btnGo_Click(object sender, EventArgs e)
    {
        try
        {
             string staffid = staffidtxt.Text;
            
            // An empty ID stops here with a red prompt, and neither query runs.
            if (staffid == "")
            {
                lblMessage.Text = "Plz Input Staff ID";
                lblMessage.Visible = true;
                lblMessage.ForeColor = Color.White;
                lblMessage.BackColor = Color.Red;
            }
            else
            {

                ClsPrgWeb clsWeb = new ClsPrgWeb();
                // The ID is embedded as a literal with each single quote doubled so the value
                // stays inside the quotes. The joining date comes back as DD/MM/YYYY text, which
                // is the shape the duration parsing and the insert's TO_DATE expect.
                string strHRM = "SELECT OID,AEMP_NAME,AEMP_HDSG,TO_CHAR(AEMP_JNDT,'DD/MM/YYYY') AEMP_JNDT,AEMP_HBGP FROM HRM.T_AEMP WHERE AEMP_TEXT='" + staffid.Replace("'", "''") + "'";
                DataSet ds = new DataSet();
                clsWeb = new ClsPrgWeb("HrmHelperDb");
                ds = clsWeb.DataSetOle(strHRM, "Cat");
                // The panel and HR fields are filled only when HR knows the ID; otherwise they
                // keep their earlier contents, and the profile search below still runs.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    Panel1.Visible = true;
                    StaffNametxt.Text = ds.Tables[0].Rows[0]["AEMP_NAME"].ToString();
                    desigtxt.Text = ds.Tables[0].Rows[0]["AEMP_HDSG"].ToString();
                    joiningdatetxt.Text = ds.Tables[0].Rows[0]["AEMP_JNDT"].ToString();
                    txtbloodgroup.Text = ds.Tables[0].Rows[0]["AEMP_HBGP"].ToString();

                    // An empty HR blood group swaps Panel2 for Panel3, and btnSave_Click reads
                    // BloodDropDownList in exactly that case.
                    if(txtbloodgroup.Text=="" )
                    {
                        Panel2.Visible = false;
                        Panel3.Visible = true;
                    }
                    else
                    {
                        Panel2.Visible = true;
                        Panel3.Visible = false;
                    }


                // OID links the employee to its education rows in HRM.T_HEED.
                string OID = ds.Tables[0].Rows[0]["OID"].ToString();
                // The subquery picks the highest OID among this employee's education rows, so the
                // outer query returns at most one degree, the latest by OID.
                string strEducation = "select HEED_DEGR from HRM.T_HEED where OID IN( select MAX(OID) OID from HRM.T_HEED where HEED_AEMP='" + OID + "')";
                DataSet dsEducation = new DataSet();
                ClsPrgWeb clsWeb1 = new ClsPrgWeb();
                clsWeb1 = new ClsPrgWeb("HrmHelperDb");
                dsEducation = clsWeb1.DataSetOle(strEducation, "Cat");
                if (dsEducation.Tables[0].Rows.Count > 0)
                {
                    txtEducation.Text = dsEducation.Tables[0].Rows[0]["HEED_DEGR"].ToString();
                }
                else
                {
                    // Cleared when no education row exists; btnSave_Click then refuses to save
                    // until a value is typed.
                    txtEducation.Text = "";
                }

                // Today's date comes from the database rather than the web server clock, and it is
                // formatted like the joining date so both parse with one pattern.
                string todaySql = "select to_char(sysdate,'DD/MM/YYYY') CMF_DATE from dual";
                ClsPrgWeb clsWebToday = new ClsPrgWeb("HrmHelperDb");
                DataSet dsToday = clsWebToday.DataSetOle(todaySql, "Cat");
                // Cleared first so that a staff member without a joining date does not inherit the
                // previous lookup's duration.
                jobdurationtxt.Text = "";
                if (dsToday.Tables[0].Rows.Count > 0 && joiningdatetxt.Text != "")
                {
                    String today = dsToday.Tables[0].Rows[0]["CMF_DATE"].ToString();
                  // ParseExact throws on any other shape, and the outer catch shows that message.
                  // Example: 05/03/2015 parses as 5 March 2015.
                  DateTime joinDate = DateTime.ParseExact(joiningdatetxt.Text, "dd/MM/yyyy", CultureInfo.InvariantCulture);
                    DateTime todayDate = DateTime.ParseExact(today, "dd/MM/yyyy", CultureInfo.InvariantCulture);
                    DurationCalculatorApp.DateDifference diff = new DurationCalculatorApp.DateDifference(joinDate, todayDate);
                    // This text is saved unchanged as JOBDUR, so its format is whatever
                    // DateDifference.ToString produces.
                    jobdurationtxt.Text = diff.ToString();
                }


                lblMessage.Text = "";
                lblMessage.Visible = false;
            }





            // Runs for every non-empty ID, whether or not HR found it.
            OracleConnection con = new OracleConnection(ConnectionString);
            con.Open();
            // The joins are inner joins written in the WHERE clause. A saved row is returned only
            // when its group, region, zone, base, district and town codes all exist in their
            // lookup tables; otherwise the page treats the staff member as having no profile.
            string sql = "select udt.FATHER_NAME,udt.MOTHER_NAME,udt.MOBILENO,UDT.EMERGENCY_CON_NAME,udt.EMERGENCYCON,  udt.NID,PRSNTADDRS,udt.PERMNTADDRS,udt.PROFILEPIC,grp.GROUP_NAME,grp.GROUP_CODE, rgn.RGN_NAME, zn.ZONE_NAME,bs.BASE_NAME,dst.DIST_NAME,thn.THANA_NAME  from SRUDT.T_AEMP_UDT udt, SRUDT.T_GROUP grp, SRUDT.T_RGN rgn,SRUDT.T_ZONE zn,SRUDT.T_BASE bs,SRUDT.T_DIST dst,SRUDT.T_THANA thn  where STAFF_ID=:staffId  and udt.GROUP_NAME=grp.GROUP_CODE  and udt.RGNID=rgn.RGN_ID  and udt.ZNID=zn.ZONE_ID  and udt.BASEID=bs.BASE_ID  and udt.HOME_DISTRICT=dst.DIST_CODE  and udt.HOME_TOWN=thn.THANA_CODE";
            OracleCommand cmd = new OracleCommand(sql, con);
            cmd.Parameters.AddWithValue("staffId", staffid);
            OracleDataAdapter da = new OracleDataAdapter(cmd);
            ds = new DataSet();
            // The finally block closes the connection even when Fill throws; the exception still
            // reaches the outer catch.
            try
            {
                da.Fill(ds);
            }
            finally
            {
                con.Close();
            }
            // Existing profile: the fields, stored picture and lists come from the saved row, and
            // hiding upload and save leaves a view-only form.
            if (ds.Tables[0].Rows.Count > 0)
            {
                imgPhoto.Visible = false;
                driverImage.Visible = true;
                fathernametxt.Text = ds.Tables[0].Rows[0]["FATHER_NAME"].ToString();
                mothernametxt.Text = ds.Tables[0].Rows[0]["MOTHER_NAME"].ToString();
                mobilenotxt.Text = ds.Tables[0].Rows[0]["MOBILENO"].ToString();
                emergnconnametxt.Text = ds.Tables[0].Rows[0]["EMERGENCY_CON_NAME"].ToString();
                emergnconnotxt.Text = ds.Tables[0].Rows[0]["EMERGENCYCON"].ToString();
                presentaddrstxt.Text = ds.Tables[0].Rows[0]["PRSNTADDRS"].ToString();
                permanentadddrstxt.Text = ds.Tables[0].Rows[0]["PERMNTADDRS"].ToString();
                // PROFILEPIC holds the app-relative path written by btnSave_Click, that is
                // ~/srpic/ followed by the ID and .jpg.
                driverImage.ImageUrl = ds.Tables[0].Rows[0]["PROFILEPIC"].ToString();
                nationalidtxt.Text = ds.Tables[0].Rows[0]["NID"].ToString();



                // Each list is bound to the one-row result, so it holds only the saved value and
                // no Select placeholder. Region, zone, base, district and town use the name as
                // both text and value, unlike the code-valued lists built for a new entry; group
                // keeps its code.
                groupDropDownList.DataSource = ds.Tables[0];
                groupDropDownList.DataValueField = "GROUP_CODE";
                groupDropDownList.DataTextField = "GROUP_NAME";
                groupDropDownList.DataBind();

                regionDropDownList.DataSource = ds.Tables[0];
                regionDropDownList.DataValueField = "RGN_NAME";
                regionDropDownList.DataTextField = "RGN_NAME";
                regionDropDownList.DataBind();


                zoneDropDownList.DataSource = ds.Tables[0];
                zoneDropDownList.DataValueField = "ZONE_NAME";
                zoneDropDownList.DataTextField = "ZONE_NAME";
                zoneDropDownList.DataBind();

                baseDropDownList.DataSource = ds.Tables[0];
                baseDropDownList.DataValueField = "BASE_NAME";
                baseDropDownList.DataTextField = "BASE_NAME";
                baseDropDownList.DataBind();

                distDropDownList.DataSource = ds.Tables[0];
                distDropDownList.DataValueField = "DIST_NAME";
                distDropDownList.DataTextField = "DIST_NAME";
                distDropDownList.DataBind();

                thanaDropDownList.DataSource = ds.Tables[0];
                thanaDropDownList.DataValueField = "THANA_NAME";
                thanaDropDownList.DataTextField = "THANA_NAME";
                thanaDropDownList.DataBind();

                FileUpload1.Visible = false;
                btnSave.Visible = false;
            }
            else
            {
                // No saved profile: the placeholder image is shown and fresh region, group and
                // district lists are loaded. The zone, base and town lists fill only as their
                // parent lists change.
                imgPhoto.Visible = true;
                driverImage.Visible = false;
                LoadRegion();
                LoadGroup();
                LoadDistrict();
                FileUpload1.Visible = true;
                btnSave.Visible = true;
            }
           } 

        }
        catch (Exception ex)
        {

            lblMessage.Text = ex.Message.ToString();
        }
    }
    /// <summary>
    /// Validates the form and inserts one profile row. It relies on btnGo_Click having already
    /// filled the HR fields and the lists.
    /// </summary>
    protected void btnSave_Click(object sender, EventArgs e)
    {

      
            try
            {
           
                string staffid = staffidtxt.Text;
                OracleConnection con3 = new OracleConnection(ConnectionString);
                con3.Open();
                // Checked again at save time, so a second submit for the same ID gets a notice
                // instead of inserting a second row.
                string sql3 = "SELECT STAFF_NAME FROM SRUDT.T_AEMP_UDT WHERE STAFF_ID=:staffId";
                OracleCommand cmd3 = new OracleCommand(sql3, con3);
                cmd3.Parameters.AddWithValue("staffId", staffid);
                OracleDataAdapter da3 = new OracleDataAdapter(cmd3);
                DataSet ds3 = new DataSet();
                da3.Fill(ds3);
                con3.Close();
                if (ds3.Tables[0].Rows.Count > 0)
                {
                    lblMessage.Text = "Your information already updated";
                    lblMessage.Visible = true;
                    lblMessage.ForeColor = Color.White;
                    lblMessage.BackColor = Color.Green;
                    clearall();
                    Panel1.Visible = false;
                    LoadRegion();
                    LoadGroup();
                    LoadDistrict();
                    // ClearSelection only resets which item is selected; the zone, base and town
                    // items stay in their lists.
                    zoneDropDownList.ClearSelection();
                    baseDropDownList.ClearSelection();
                    thanaDropDownList.ClearSelection();
                }
                else
                {
                    srdata g = new srdata();
                    string rgncode = regionDropDownList.SelectedValue.ToString();
                    string zonecode = zoneDropDownList.SelectedValue.ToString();
                    string basecode = baseDropDownList.SelectedValue.ToString();
                    string groupcode = groupDropDownList.SelectedValue.ToString();
                    // Checks run in a fixed order, and only the first failure is reported.
                    // Example: with a region chosen but zone still on Select, the user sees Plz
                    // Select Zone even if every other field is empty.
                    if (rgncode == "Select")
                    {
                        lblMessage.Text = "Plz Select Region";
                        lblMessage.Visible = true;
                        lblMessage.ForeColor = Color.White;
                        lblMessage.BackColor = Color.Red;
                    }
                    else if (zonecode == "Select")
                    {
                        lblMessage.Text = "Plz Select Zone";
                        lblMessage.Visible = true;
                        lblMessage.ForeColor = Color.White;
                        lblMessage.BackColor = Color.Red;
                    }
                    else if (basecode == "Select")
                    {
                        lblMessage.Text = "Plz Select Base";
                        lblMessage.Visible = true;
                        lblMessage.ForeColor = Color.White;
                        lblMessage.BackColor = Color.Red;
                    }

                    else if (groupcode == "Select")
                    {
                        lblMessage.Text = "Plz Select Group";
                        lblMessage.Visible = true;
                        lblMessage.ForeColor = Color.White;
                        lblMessage.BackColor = Color.Red;
                    }

                    else if (string.IsNullOrEmpty(FileUpload1.FileName))
                    {
                        // A picture is required for every new profile; FileName is empty when no
                        // file was posted.
                        lblMessage.Text = "Please Upload Your Picture!";
                        lblMessage.Visible = true;
                        lblMessage.ForeColor = Color.White;
                        lblMessage.BackColor = Color.Red;
                    }
                    else
                    {

                        g.staffname = StaffNametxt.Text;
                        g.desig = desigtxt.Text;
                        g.joindate = joiningdatetxt.Text;
                        g.jobduration = jobdurationtxt.Text;
                     
                        g.bloodgroup = txtbloodgroup.Text;
                        // The HR blood group takes priority; the list's item text is used only
                        // when it is empty, which is the Panel3 case set up in btnGo_Click.
                        if (g.bloodgroup == "")
                        {
                            g.bloodgroup = BloodDropDownList.SelectedItem.ToString();

                        }
                        else
                        {
                            g.bloodgroup = txtbloodgroup.Text;
                        }
                        
                        g.fathername = fathernametxt.Text;
                        g.mothername = mothernametxt.Text;
                        g.mobileno = mobilenotxt.Text;
                        g.emergencycontactname = emergnconnametxt.Text;
                        g.emergencycontactno = emergnconnotxt.Text;
                        g.NID = nationalidtxt.Text;
                        g.prsntaddrs = presentaddrstxt.Text;
                        g.permanentaddrs = permanentadddrstxt.Text;
                        // These are DIST_CODE and THANA_CODE values from the loaders, not names.
                        g.homedistrict = distDropDownList.SelectedValue.ToString();
                        g.hometown = thanaDropDownList.SelectedValue.ToString();
                        g.lastpostingdate = lastpostingdatetxt.Text;

                        // Education is not part of the srdata object; it goes straight into the
                        // insert.
                        string education = txtEducation.Text;


                        // Second round of checks on the typed fields, again reporting only the
                        // first failure.
                        if (g.mobileno == "")
                        {
                            lblMessage.Text = "Please input mobile no!";
                            lblMessage.Visible = true;
                            lblMessage.ForeColor = Color.White;
                            lblMessage.BackColor = Color.Red;
                        }
                        else if (education == "")
                        {
                            lblMessage.Text = "Please input Education";
                            lblMessage.Visible = true;
                            lblMessage.ForeColor = Color.White;
                            lblMessage.BackColor = Color.Red;
                        }
                        else if (g.prsntaddrs == "")
                        {
                            lblMessage.Text = "Please input Present Address!";
                            lblMessage.Visible = true;
                            lblMessage.ForeColor = Color.White;
                            lblMessage.BackColor = Color.Red;
                        }
                        else if (g.permanentaddrs == "")
                        {
                            lblMessage.Text = "Please input Permanent Address!";
                            lblMessage.Visible = true;
                            lblMessage.ForeColor = Color.White;
                            lblMessage.BackColor = Color.Red;
                        }
                        else if (g.homedistrict == "Select")
                        {
                            lblMessage.Text = "Please input Home District!";
                            lblMessage.Visible = true;
                            lblMessage.ForeColor = Color.White;
                            lblMessage.BackColor = Color.Red;
                        }
                        else if (g.hometown == "Select")
                        {
                            lblMessage.Text = "Please input Home Town!";
                            lblMessage.Visible = true;
                            lblMessage.ForeColor = Color.White;
                            lblMessage.BackColor = Color.Red;
                        }

                        else
                        {
                            // MapPath resolves srpic relative to this page's folder, and the
                            // folder is created on first use.
                            string folderPath = Server.MapPath("srpic");
                            if (!Directory.Exists(folderPath))
                            {
                                Directory.CreateDirectory(folderPath);
                            }
                            // The file is always named after the staff ID with a .jpg extension,
                            // whatever the uploaded file's name or type.
                            String newFileName = staffidtxt.Text + ".jpg";
                            // The combined path is normalised and must still lie inside srpic.
                            // Example: an ID of ..\x resolves to the folder above srpic and is
                            // refused with Invalid Staff ID. The appended separator stops a
                            // sibling folder such as srpic2 from passing the prefix test.
                            string path = Path.GetFullPath(Path.Combine(folderPath, newFileName));
                            string baseFolder = Path.GetFullPath(folderPath).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
                            if (!path.StartsWith(baseFolder, StringComparison.OrdinalIgnoreCase))
                            {
                                lblMessage.Text = "Invalid Staff ID!";
                                lblMessage.Visible = true;
                                lblMessage.ForeColor = Color.White;
                                lblMessage.BackColor = Color.Red;
                                return;
                            }
                            try
                            {
                                // Any existing picture for this ID is removed first; a failure
                                // here is only written into the response, and SaveAs still runs.
                                if (File.Exists(path))
                                {
                                    File.Delete(path);
                                }
                            }
                            catch (Exception ex)
                            {
                                Response.Write(ex.Message);
                            }
                            // The picture is written before the insert, so an insert that fails
                            // leaves the new file on disk, and the outer catch shows the database
                            // error.
                            FileUpload1.SaveAs(path);

                             // Stored as an app-relative URL so that btnGo_Click can assign it
                             // straight to the image control's ImageUrl.
                             string profilepic = "~/srpic/" + staffidtxt.Text + ".jpg";

                            OracleConnection con = new OracleConnection(ConnectionString);
                            con.Open();
                            // Values are bound as parameters. The joining date text is turned back
                            // into a date with the same DD/MM/YYYY pattern the lookup produced,
                            // and the group code goes into the GROUP_NAME column, which is what
                            // the lookup's join compares with GROUP_CODE.
                            OracleCommand cmd1 = new OracleCommand("Insert into SRUDT.T_AEMP_UDT(STAFF_ID,STAFF_NAME,JOINDT,JOBDUR,BLDG,FATHER_NAME,MOTHER_NAME,MOBILENO,  EMERGENCYCON,NID,PRSNTADDRS,PERMNTADDRS,HOME_TOWN,HOME_DISTRICT,PROFILEPIC,RGNID,ZNID,BASEID,DESIGNATION,LST_POS_DATE,GROUP_NAME,EMERGENCY_CON_NAME,HIGHEST_EDU) VALUES  ( :staffId,:staffName,TO_DATE(:joinDate,'DD/MM/YYYY'),:jobDuration,:bloodGroup,:fatherName,  :motherName,:mobileNo,:emergencyContactNo,:nid,:presentAddress,:permanentAddress,  :homeTown,:homeDistrict,:profilePic,:regionId,:zoneId,:baseId,:designation,:lastPostingDate,:groupCode,:emergencyContactName,:education)", con);
                            cmd1.Parameters.AddWithValue("staffId", staffid);
                            cmd1.Parameters.AddWithValue("staffName", g.staffname);
                            cmd1.Parameters.AddWithValue("joinDate", g.joindate);
                            cmd1.Parameters.AddWithValue("jobDuration", g.jobduration);
                            cmd1.Parameters.AddWithValue("bloodGroup", g.bloodgroup);
                            cmd1.Parameters.AddWithValue("fatherName", g.fathername);
                            cmd1.Parameters.AddWithValue("motherName", g.mothername);
                            cmd1.Parameters.AddWithValue("mobileNo", g.mobileno);
                            cmd1.Parameters.AddWithValue("emergencyContactNo", g.emergencycontactno);
                            cmd1.Parameters.AddWithValue("nid", g.NID);
                            cmd1.Parameters.AddWithValue("presentAddress", g.prsntaddrs);
                            cmd1.Parameters.AddWithValue("permanentAddress", g.permanentaddrs);
                            cmd1.Parameters.AddWithValue("homeTown", g.hometown);
                            cmd1.Parameters.AddWithValue("homeDistrict", g.homedistrict);
                            cmd1.Parameters.AddWithValue("profilePic", profilepic);
                            cmd1.Parameters.AddWithValue("regionId", rgncode);
                            cmd1.Parameters.AddWithValue("zoneId", zonecode);
                            cmd1.Parameters.AddWithValue("baseId", basecode);
                            cmd1.Parameters.AddWithValue("designation", g.desig);
                            cmd1.Parameters.AddWithValue("lastPostingDate", g.lastpostingdate);
                            cmd1.Parameters.AddWithValue("groupCode", groupcode);
                            cmd1.Parameters.AddWithValue("emergencyContactName", g.emergencycontactname);
                            cmd1.Parameters.AddWithValue("education", education);

                            // Closing in finally keeps the connection from staying open when the
                            // insert throws.
                            try
                            {
                                cmd1.ExecuteNonQuery();
                            }
                            finally
                            {
                                con.Close();
                            }

                            lblMessage.Text = "Data Update Successfully";
                            lblMessage.Visible = true;
                            lblMessage.ForeColor = Color.White;
                            lblMessage.BackColor = Color.Green;
                            // After success the form is cleared and hidden and the top-level lists
                            // are reloaded, ready for the next ID.
                            clearall();
                            Panel1.Visible = false;
                            LoadRegion();
                            LoadGroup();
                            LoadDistrict();
                        }
                    }
                }


            }
            catch (Exception ex)
            {
                // Any exception from the checks, the file work or the database ends up here as a
                // visible red message.
                lblMessage.Text = ex.Message.ToString();
                lblMessage.Visible = true;
                lblMessage.ForeColor = Color.White;
                lblMessage.BackColor = Color.Red;
            }

    }
    /// <summary>
    /// Blanks the typed and HR text boxes and the placeholder image URL. Education, job duration
    /// and the lists are not touched here; the callers rebuild the lists themselves.
    /// </summary>
    private void clearall()
    {
        staffidtxt.Text = "";
        StaffNametxt.Text = "";
        desigtxt.Text = "";
        joiningdatetxt.Text = "";
        txtbloodgroup.Text = "";
        fathernametxt.Text = "";
        mothernametxt.Text = "";
        mobilenotxt.Text = "";
        emergnconnametxt.Text = "";
        nationalidtxt.Text = "";
        presentaddrstxt.Text = "";
        permanentadddrstxt.Text = "";
        imgPhoto.ImageUrl = "";
        emergnconnotxt.Text = "";
        lastpostingdatetxt.Text = "";


    }
}
