/*
 * Records stock going out from a distributor: the user picks a distributor and its secondary
 * stockist, enters an item whose name and 'DR' stock are looked up, and enters a quantity that is
 * checked against that stock. Saving inserts a pending 'DO' row into I_TBL_DIST_OUT and lowers the
 * 'DR' stock row. Deleting a pending row adds its quantity back before removing it. Save All marks
 * the pending rows as done under one transaction number. Reads use ClsPrgWeb built with "OleDb"
 * and writes use one built with "OraDb", with SqlText escaping the text values.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections;
using System.Drawing;
public partial class DamageOut : System.Web.UI.Page
{
    /// <summary>
    /// Shared helper instance; the methods that use it replace it with a new "OleDb" instance
    /// before each query, so each query runs on a freshly built object.
    /// </summary>
    ClsPrgWeb clsWeb = new ClsPrgWeb();
    protected void Page_Load(object sender, EventArgs e)
    {
        // A missing session value, the literal text "Null" or an empty name all count as not
        // signed in; the return ensures nothing below runs for such a request.
        if (Session["username"] == null || Session["username"].ToString() == "Null" || Session["username"].ToString() == "")
        {
            Response.Redirect("signin.aspx");
            return;
        }
        string UserID = Session["USERID"].ToString();
        string MNAME = Session["MANAGER_NAME"].ToString();
        // User ID and manager name are refilled on every request, postbacks included.
        txtUserId.Text = UserID;
        TxtUserName.Text = MNAME;
        // The distributor list is bound only on the first request so the user's selection survives
        // postbacks; rebinding it would reset that selection.
        if (!this.Page.IsPostBack)
        {
            LoadDist();
            Panel3.Visible = false;
            lblError.Text = "";
        }
    }

    /// <summary>
    /// Doubles each single quote so a value can sit inside a quoted SQL literal, e.g. it's becomes
    /// it''s; null is returned as null.
    /// </summary>
    private static string SqlText(string value)
    {
        return value == null ? null : value.Replace("'", "''");
    }

    private void LoadDist()
    {
        try
        {         
            string UserType = Session["USER_TYPE"].ToString();
            
            string UserID = Session["USERID"].ToString();
            // Admins see every distributor; other users see only the distributors linked to their
            // USERID in I_TBL_PERMSN.
            if (UserType == "admin")
            {
                string SQL = "SELECT DIST_CODE||'--'|| DIST_NAME AS Name,DIST_CODE FROM RINDS.I_TBL_DIST ORDER BY DIST_CODE ASC";
                DataSet ds = new DataSet();
                clsWeb = new ClsPrgWeb("OleDb");
                ds = clsWeb.DataSetOle(SQL, "Cat");
                int Cont = ds.Tables[0].Rows.Count;
                if (Cont > 0)
                {
                    distDropDownList.DataSource = ds.Tables[0];
                    distDropDownList.DataValueField = "DIST_CODE";
                    distDropDownList.DataTextField = "Name";
                    distDropDownList.DataBind();
                    // The placeholder goes in after binding, at index 0; a ListItem built from one
                    // string uses it as both text and value, which is what the "Select" checks in
                    // btnSave_Click and btnSaveAll_Click test for.
                    distDropDownList.Items.Insert(0, "Select");
                }
                else
                {
                    // With no rows the list is not bound, so it keeps whatever items it already
                    // had.
                    lblError.Text = "You have no assign any Distributor";
                }
            }
            else
            {
                string SQL = "SELECT ds.DIST_CODE ||'--'|| ds.DIST_NAME AS Name,ds.DIST_CODE "
               + "FROM RINDS.I_TBL_DIST ds,RINDS.I_TBL_PERMSN p "
               + "  WHERE p.USERID='" + SqlText(UserID) + "'   AND ds.DIST_CODE =p.DIST "
               + "  ORDER BY DIST_CODE ASC ";

                DataSet ds = new DataSet();
                clsWeb = new ClsPrgWeb("OleDb");
                ds = clsWeb.DataSetOle(SQL, "Cat");
                int Cont = ds.Tables[0].Rows.Count;
                if (Cont > 0)
                {
                    distDropDownList.DataSource = ds.Tables[0];
                    distDropDownList.DataValueField = "DIST_CODE";
                    distDropDownList.DataTextField = "Name";
                    distDropDownList.DataBind();
                    distDropDownList.Items.Insert(0, "Select");
                }
                else
                {
                    lblError.Text = "You have no assign any Distributor";
                }
            }
           

        }
        catch (Exception ex)
        {
            // Any failure, including a missing session key, is shown in lblError instead of
            // failing the page.
            lblError.Text = ex.Message;
        }
    }

    /// <summary>
    /// Runs when the item code changes: validates the code against the item master, then looks up
    /// the selected distributor's 'DR' stock for that item so txtqty_TextChanged has a limit to
    /// compare against.
    /// </summary>
    protected void txtItemID_TextChanged(object sender, EventArgs e)
    {
        try
        {
            string ItemID = SqlText(txtItemID.Text);
            string ImpCode = SqlText(distDropDownList.SelectedValue.ToString());
            string SQL = "SELECT ITEM_NAME FROM RINDS.I_TBL_ITEM_MASTER where ITEM_CODE='" + ItemID + "'  ";
            clsWeb = new ClsPrgWeb("OleDb");
            DataSet ds = new DataSet();
            ds = clsWeb.DataSetOle(SQL, "Cat");
            int Cont = ds.Tables[0].Rows.Count;
            if (Cont > 0)
            {
                // Only the first matching row's name is used.
                LblItemName.Text = ds.Tables[0].Rows[0]["ITEM_NAME"].ToString();
                string SQL1 = "SELECT QTY FROM RINDS.I_TBL_STK WHERE TRNTYPE='DR' AND IMPCODE='" + ImpCode + "' AND ITEM_ID='" + ItemID + "'";
                DataSet ds1 = new DataSet();
                clsWeb = new ClsPrgWeb("OleDb");
                ds1 = clsWeb.DataSetOle(SQL1, "Cat");
                int totrow = ds1.Tables[0].Rows.Count;
                // With a stock row, its QTY is shown and its label made visible; without one, the
                // stock shows as 0 and the label is hidden.
                if (totrow > 0)
                {
                    Lblsk.Visible = true;
                    string stk = ds1.Tables[0].Rows[0]["QTY"].ToString();
                    Lblstk.Text = stk;
                }
                else
                {
                    Lblsk.Visible = false;
                    int stk = 0;
                    Lblstk.Text = stk.ToString();
                }
                LblItemName.ForeColor = Color.Black;
            }
            else
            {
                // An unknown code is reported in red and the code box is cleared, so btnSave_Click
                // then rejects the entry as missing a required field.
                LblItemName.Text = "Item id is wrong";
                LblItemName.ForeColor = Color.Red;
                txtItemID.Text = "";
            }


        }
        catch (Exception ex)
        {
            lblError.Text = ex.Message;
        }
    }

    /// <summary>
    /// Fills the secondary stockist list with the stockist linked to the chosen distributor in
    /// I_TBL_DIST, joined to INDIASALES.I_TBL_SS for its name.
    /// </summary>
    protected void distDropDownList_SelectedIndexChanged(object sender, EventArgs e)
    {
        string ImpCode = SqlText(distDropDownList.SelectedValue.ToString());
        ClsPrgWeb clsdb = new ClsPrgWeb();

        string SQL = "SELECT d.SS_CODE||'--'|| s.SS_NAME AS Name,d.SS_CODE "
           + " FROM RINDS.I_TBL_DIST d, INDIASALES.I_TBL_SS s "
           + " where DIST_CODE='" + ImpCode + "'  and s.SS_CODE=d.SS_CODE ";

        DataSet ds = new DataSet();
        clsdb = new ClsPrgWeb("OleDb");
        ds = clsdb.DataSetOle(SQL, "Cat");
        int Cont = ds.Tables[0].Rows.Count;
        if (Cont > 0)
        {
            ssDropDownList.DataSource = ds.Tables[0];
            ssDropDownList.DataValueField = "SS_CODE";
            ssDropDownList.DataTextField = "Name";
            ssDropDownList.DataBind();
            ssDropDownList.Items.Insert(0, "Select");
        }
        else
        {
            lblError.Text = "You have no assign any Secondary Stockist";
        }


    }

   

    /// <summary>
    /// Empty: the stockist choice is only read later, when saving.
    /// </summary>
    protected void ssDropDownList_SelectedIndexChanged(object sender, EventArgs e)
    {
            
    }

    /// <summary>
    /// Checks the entered quantity against the stock shown in Lblstk: with stock 10, a quantity of
    /// 10 clears the error, while 12 shows the message and empties the box. Non-numeric text in
    /// either makes Convert.ToInt32 throw, and the empty catch leaves both controls as they were.
    /// </summary>
    protected void txtqty_TextChanged(object sender, EventArgs e)
    {
        try
        {
            int qty = Convert.ToInt32(txtqty.Text);
            int stk = Convert.ToInt32(Lblstk.Text);

            if (qty <= stk)
            {
                lblError.Text = "";
            }
            else
            {
                lblError.Text = "Stock Exist";
                txtqty.Text = "";

            }
        }
        catch (Exception ex)
        {
        }
    }
    /// <summary>
    /// Adds one pending row and then adjusts stock; the checks run in order and only the first
    /// failing one is reported.
    /// </summary>
    protected void btnSave_Click(object sender, EventArgs e)
    {
        try
        {

            String ImpCode = SqlText(distDropDownList.SelectedValue.ToString());
            String SSCode = SqlText(ssDropDownList.SelectedValue.ToString());
            String ItemID = SqlText(txtItemID.Text);
            String ItemName = SqlText(LblItemName.Text);
            String Qty = SqlText(txtqty.Text);
            String Lcost = SqlText(txtlandingprice.Text);
            int QtyNo;
            decimal PriceNo;

            // "Select" is the placeholder inserted at index 0 of each list.
            if (ImpCode == "Select" || ImpCode == "")
            {
                lblError.Text = "PLease select distcode";
            }
            else if (SSCode == "Select" || SSCode == "")
            {
                lblError.Text = "PLease select sscode";
            }
            else if (ItemID == "" || Qty == "" || Lcost == "")
            {
                lblError.Text = "PLease input required field";
            }
            else if (!Int32.TryParse(Qty, out QtyNo) || !Decimal.TryParse(Lcost, out PriceNo))
            {
                lblError.Text = "PLease input number in qty and landing price";
            }

            else
            {

                //Random Number
                Random random = new Random();
                string securitycode = "";
                // Random.Next excludes its upper bound, so this is a six-digit number from 100001
                // to 999998.
                int Randnumber = random.Next(100001, 999999);
                securitycode = Randnumber.ToString();

                String day = "";
                String mon = "";
                String yr = "";
                String hour = "";
                String minute = "";
                String second = "";
                int MyDay = System.DateTime.Now.Day;
                day = MyDay.ToString();
                int MyMonth = System.DateTime.Now.Month;
                mon = MyMonth.ToString();
                int MyYear = System.DateTime.Now.Year;
                yr = MyYear.ToString();
                int MyHour = System.DateTime.Now.Hour;
                hour = MyHour.ToString();
                int MyMinute = System.DateTime.Now.Minute;
                minute = MyMinute.ToString();
                int MySecond = System.DateTime.Now.Second;
                second = MySecond.ToString();



                // The order id is the random number followed by year, month, day, hour, minute and
                // second, each written without zero padding, so its length varies with the time.
                string TrnNo = securitycode + yr + mon + day + hour + minute + second;
                String Type = "DO";

                //Save Data
                ClsPrgWeb clsdb = new ClsPrgWeb();

                ArrayList cmd = new ArrayList();
                // The new row carries type 'DO' and the generated id as OID; Binddata and
                // btnSaveAll_Click select rows by that type.
                String cmd1 = "INSERT INTO RINDS.I_TBL_DIST_OUT(SSCODE,DISTCODE,ITEM_ID,ITEM_NAME,QTY,LANDING_COST,OID,TRNTYPE)\r\n"
                    + "                               VALUES('" + SSCode + "','" + ImpCode + "','" + ItemID + "','" + ItemName + "','" + Qty + "','" + Lcost + "','" + TrnNo + "','" + Type + "')";
                cmd.Add(cmd1);
                if (cmd.Count > 0)
                {
                    clsdb = new ClsPrgWeb("OraDb");
                    clsdb.ExecuteCmdList(cmd);

                    // Stock is read after the insert to compute the new level for this distributor
                    // and item.
                    string SQL1 = "SELECT QTY,AVG_PRICE FROM RINDS.I_TBL_STK WHERE TRNTYPE='DR' AND IMPCODE='" + ImpCode + "' AND ITEM_ID='" + ItemID + "'";
                    DataSet ds1 = new DataSet();
                    clsdb = new ClsPrgWeb("OleDb");
                    ds1 = clsdb.DataSetOle(SQL1, "Cat");
                    int totrow = ds1.Tables[0].Rows.Count;
                    if (totrow > 0)
                    {
                        int stk = Convert.ToInt32(ds1.Tables[0].Rows[0]["QTY"].ToString());
                        decimal avgprice = Convert.ToDecimal(ds1.Tables[0].Rows[0]["AVG_PRICE"].ToString());
                        int inputQty = Convert.ToInt32(Qty);
                        // E.g. stock 50 and quantity 8 write 42 back as QTY.
                        int finalStock = stk - inputQty;

                        ArrayList cmd2 = new ArrayList();
                        String cmd3 = "update RINDS.I_TBL_STK set QTY='" + finalStock + "' WHERE TRNTYPE='DR' AND IMPCODE='" + ImpCode + "' AND ITEM_ID='" + ItemID + "'";
                        cmd2.Add(cmd3);
                        if (cmd2.Count > 0)
                        {
                            clsdb = new ClsPrgWeb("OraDb");
                            clsdb.ExecuteCmdList(cmd2);
                        }
                    }
                    else
                    {
                        // With no stock row yet, one is created holding the negated quantity, e.g.
                        // quantity 8 stores -8, with the landing cost as AVG_PRICE.
                        ArrayList cmd2 = new ArrayList();
                        int inputQty = Convert.ToInt32(Qty);
                        String cmd3 = "insert into RINDS.I_TBL_STK(TRNTYPE,IMPCODE,ITEM_ID,QTY,AVG_PRICE) values('DR','" + ImpCode + "','" + ItemID + "','" + (0 - inputQty) + "','" + Lcost + "')";
                        cmd2.Add(cmd3);

                        if (cmd2.Count > 0)
                        {
                            clsdb = new ClsPrgWeb("OraDb");
                            clsdb.ExecuteCmdList(cmd2);
                        }
                    }

                    // Success is reported after both writes; the grid is refreshed and the item
                    // fields cleared for the next entry, while both lists keep their selection.
                    lblError.Text = "Add Successful!";
                    Binddata();

                    txtItemID.Text = "";
                    txtqty.Text = "";
                    txtlandingprice.Text = "";
                    LblItemName.Text = "";
                    Lblsk.Text = "";
                    Lblstk.Text = "";

                }
            }
        }
        catch (Exception ex)
        {
            lblError.Text = ex.Message;
        }
    }

    /// <summary>
    /// Lists the selected distributor's 'DO' rows still marked STATUS 'N', with OID shown as
    /// OrderId; rows for all of that distributor's stockists are included.
    /// </summary>
    private void Binddata()
    {
        String ImpCode = SqlText(distDropDownList.SelectedValue.ToString());
        string SQL = "SELECT OID OrderId,ITEM_ID,ITEM_NAME,QTY,LANDING_COST FROM RINDS.I_TBL_DIST_OUT WHERE TRNTYPE='DO' AND DISTCODE='" + ImpCode + "' AND STATUS='N'";
        DataSet ds = new DataSet();
        clsWeb = new ClsPrgWeb("OleDb");
        ds = clsWeb.DataSetOle(SQL, "Cat");
        if (ds.Tables[0].Rows.Count > 0)
        {
            Panel3.Visible = true;
            GridView1.DataSource = ds;
            GridView1.DataBind();
        }
        else
        {
            // The empty result is still bound so old rows leave the grid before the panel is
            // hidden.
            lblError.Text = "No data Found";
            GridView1.DataSource = ds;
            GridView1.DataBind();
            Panel3.Visible = false;
        }
    }


    /// <summary>
    /// A command named "Delete" passes the order id in its CommandArgument.
    /// </summary>
    protected void GridView1_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        if (e.CommandName == "Delete")
        {
            String Orderid = Convert.ToString(e.CommandArgument);
            DeleteRecordByID(Orderid);
        }
    }
    protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
    {

    }
    protected void GridView1_RowDeleted(object sender, GridViewDeletedEventArgs e)
    {
    }
    protected void GridView1_RowDeleting(object sender, GridViewDeleteEventArgs e)
    {
        // Gets the order id from the row's data key; the cast needs that key to be a string.
        String Orderid = (String)GridView1.DataKeys[e.RowIndex].Value;
        DeleteRecordByID(Orderid);
    }

    /// <summary>
    /// Reverses one pending row: reads its distributor, item and quantity, adds the quantity back
    /// to the 'DR' stock row, then deletes the row. E.g. stock 42 and a row of 8 restore 50. If
    /// either the row or the stock row is not found, nothing is written and no message is shown.
    /// </summary>
    private void DeleteRecordByID(String OrderId)
    {
        try
        {
            ClsPrgWeb clsdb = new ClsPrgWeb();

            string SQL = "SELECT DISTCODE,ITEM_ID,QTY,LANDING_COST FROM RINDS.I_TBL_DIST_OUT WHERE OID='" + SqlText(OrderId) + "'";
            DataSet ds = new DataSet();
            clsdb = new ClsPrgWeb("OleDb");
            ds = clsdb.DataSetOle(SQL, "Cat");
            int Cont = ds.Tables[0].Rows.Count;
            if (Cont > 0)
            {
                int previousQty = Convert.ToInt32(ds.Tables[0].Rows[0]["QTY"].ToString());
                String ImpCode = SqlText(ds.Tables[0].Rows[0]["DISTCODE"].ToString());
                String ItemID = SqlText(ds.Tables[0].Rows[0]["ITEM_ID"].ToString());
                decimal Lcost = Convert.ToDecimal(ds.Tables[0].Rows[0]["LANDING_COST"].ToString());

                string SQL1 = "select QTY,AVG_PRICE from RINDS.I_TBL_STK WHERE TRNTYPE='DR' AND IMPCODE='" + ImpCode + "' AND ITEM_ID='" + ItemID + "'";
                DataSet ds1 = new DataSet();
                clsdb = new ClsPrgWeb("OleDb");
                ds1 = clsdb.DataSetOle(SQL1, "Cat");
                int totrow = ds1.Tables[0].Rows.Count;
                if (totrow > 0)
                {
                    int stk = Convert.ToInt32(ds1.Tables[0].Rows[0]["QTY"].ToString());
                    decimal avgprice = Convert.ToDecimal(ds1.Tables[0].Rows[0]["AVG_PRICE"].ToString());

                    int finalStock = stk + previousQty;


                    ArrayList cmd = new ArrayList();
                    // Stock is restored before the row is deleted; if this update throws, the
                    // catch also skips the delete.
                    String cmd1 = "update RINDS.I_TBL_STK set QTY='" + finalStock + "' WHERE TRNTYPE='DR' AND IMPCODE='" + ImpCode + "' AND ITEM_ID='" + ItemID + "'";
                    cmd.Add(cmd1);
                    if (cmd.Count > 0)
                    {
                        clsdb = new ClsPrgWeb("OraDb");
                        clsdb.ExecuteCmdList(cmd);

                        ArrayList cmd2 = new ArrayList();
                        String cmd3 = "DELETE from RINDS.I_TBL_DIST_OUT where OID='" + SqlText(OrderId) + "'";
                        cmd2.Add(cmd3);
                        if (cmd2.Count > 0)
                        {
                            clsdb = new ClsPrgWeb("OraDb");
                            clsdb.ExecuteCmdList(cmd2);

                            txtqty.Text = "";
                            Binddata();
                            LoadDist();
                            // Set last so it replaces any message that Binddata or LoadDist wrote.
                            lblError.Text = "Delete Successfull!";
                        }
                    }
                }

            }
        }
        catch (Exception ex)
        {
            lblError.Text = ex.Message;
        }
    }

    protected void GridView1_SelectedIndexChanged(object sender, EventArgs e)
    {
    }
    /// <summary>
    /// Closes out the pending rows for the chosen distributor and stockist in one statement: each
    /// STATUS 'N' 'DO' row becomes 'Y' and gets the same newly generated TRNNO, which is shown to
    /// the user.
    /// </summary>
    protected void btnSaveAll_Click(object sender, EventArgs e)
    {
        try
        {
            String ImpCode = SqlText(distDropDownList.SelectedValue.ToString());
            String SSCode = SqlText(ssDropDownList.SelectedValue.ToString());
            if (ImpCode == "Select" || ImpCode == "" || SSCode == "Select" || SSCode == "")
            {
                lblError.Text = "PLease select distcode and sscode";
                return;
            }

            //Random Number
            Random random = new Random();
            string securitycode = "";
            int Randnumber = random.Next(100001, 999999);
            securitycode = Randnumber.ToString();

            String day = "";
            String mon = "";
            String yr = "";
            String hour = "";
            String minute = "";
            String second = "";
            int MyDay = System.DateTime.Now.Day;
            day = MyDay.ToString();
            int MyMonth = System.DateTime.Now.Month;
            mon = MyMonth.ToString();
            int MyYear = System.DateTime.Now.Year;
            yr = MyYear.ToString();
            int MyHour = System.DateTime.Now.Hour;
            hour = MyHour.ToString();
            int MyMinute = System.DateTime.Now.Minute;
            minute = MyMinute.ToString();
            int MySecond = System.DateTime.Now.Second;
            second = MySecond.ToString();



            // Built the same way as the order id in btnSave_Click.
            string TrnNo = securitycode + yr + mon + day + hour + minute + second;

            ClsPrgWeb clsdb = new ClsPrgWeb();
            ArrayList cmd = new ArrayList();
            String cmd1 = "update RINDS.I_TBL_DIST_OUT set STATUS='Y',TRNNO='" + TrnNo + "' WHERE STATUS='N' AND DISTCODE='" + ImpCode + "' AND SSCODE='" + SSCode + "' AND TRNTYPE='DO' ";
            cmd.Add(cmd1);
            if (cmd.Count > 0)
            {
                clsdb = new ClsPrgWeb("OraDb");
                clsdb.ExecuteCmdList(cmd);
                // Binddata lists by distributor only, so pending rows for this distributor's other
                // stockists stay visible.
                Binddata();
                lblError.Text = " Save All Successful! TRN-OUT-NO is " + TrnNo;
            }


        }
        catch (Exception ex)
        {
            lblError.Text = ex.Message;
        }
    }


}
