/*
 * Records damaged items for a distributor and keeps a per-distributor, per-item damage stock in
 * step with them. Page_Load sends users without a session to sign-in and, on first load, fills the
 * distributor list: every distributor for admins, only permitted ones for others. Saving adds a
 * pending row (TRNTYPE 'DR', STATUS 'N') to I_TBL_DIST_IN and at once adds its quantity to the
 * matching I_TBL_STK row with a weighted average price. Deleting a pending row reverses that stock
 * change before removing it, and save-all stamps every pending row of the distributor with one
 * transaction number. Reads use an "OleDb" ClsPrgWeb and writes an "OraDb" one, each made fresh
 * per call.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.OleDb;

public partial class d_damage_entry : System.Web.UI.Page
{
    /// <summary>
    /// Every query method replaces this field with a new instance before use, naming its connection
    /// kind, so no state carries from one query to the next.
    /// </summary>
    ClsPrgWeb clsWeb = new ClsPrgWeb();
    protected void Page_Load(object sender, EventArgs e)
    {

        // A null value, the literal text "Null" and an empty string all count as signed out.
        if (Session["username"] == null || Session["username"].ToString() == "Null" || Session["username"].ToString() == "")
        {
            // Response.Redirect(string) ends the response, so the else branch runs only for a
            // signed-in user.
            Response.Redirect("signin.aspx");
        }
        else
        {
            // USERID and MANAGER_NAME are read without null checks, so they must be set whenever
            // username is.
            String UserId = Session["USERID"].ToString();
            String UserName = Session["MANAGER_NAME"].ToString();
            txtUserId.Text = UserId;
            TxtUserName.Text = UserName;
            // Filling only on the first request keeps the chosen distributor and the grid across
            // postbacks.
            if (!this.Page.IsPostBack)
            {
                LoadDist();
                Panel3.Visible = false;
                lblError.Text = "";
            }
        }
    }

    /// <summary>
    /// Doubles each single quote so a value can sit inside a '...' SQL literal, e.g. O'Neil becomes
    /// O''Neil; null becomes an empty string. Every value a user or the database supplies goes
    /// through here before being joined into SQL.
    /// </summary>
    private static String SqlText(String value)
    {
        if (value == null)
        {
            return "";
        }
        return value.Replace("'", "''");
    }

    private void LoadDist()
    {
        try
        {
            String UserType = Session["USER_TYPE"].ToString();
            String UserId = Session["USERID"].ToString();

            // Exact, case-sensitive match; any other USER_TYPE gets only the distributors granted
            // in I_TBL_PERMSN.
            if (UserType == "admin")
            {
                // Oracle's || joins code and name for display, so code D01 and name North show as
                // "D01--North" while the value stays "D01".
                String DistCode = "SELECT DIST_CODE||'--'|| DIST_NAME AS Name,DIST_CODE FROM SYBETO.I_TBL_DIST ORDER BY DIST_CODE ASC";
                DataSet ds2 = new DataSet();
                clsWeb = new ClsPrgWeb("OleDb");
                ds2 = clsWeb.DataSetOle(DistCode, "Cat");
                if (ds2.Tables[0].Rows.Count > 0)
                {
                    distDropDownList.DataSource = ds2.Tables[0];
                    distDropDownList.DataValueField = "DIST_CODE";
                    distDropDownList.DataTextField = "Name";
                    distDropDownList.DataBind();
                    // The placeholder has text and value "Select", which btnSave_Click rejects as
                    // no choice.
                    distDropDownList.Items.Insert(0, "Select");
                }
                else
                {
                    lblError.Text = "You have no assign any Distributor";
                }
            }
            else
            {
                // Joining on p.DIST limits the list to distributors granted to this USERID.
                String DistCode = "SELECT ds.DIST_CODE ||'--'|| ds.DIST_NAME AS Name,ds.DIST_CODE FROM SYBETO.I_TBL_DIST ds,SYBETO.I_TBL_PERMSN p "
                      + "  WHERE p.USERID='" + SqlText(UserId) + "'  "
                      + "  AND ds.DIST_CODE =p.DIST  "
                      + "  ORDER BY DIST_CODE ASC ";
                DataSet ds2 = new DataSet();
                clsWeb = new ClsPrgWeb("OleDb");
                ds2 = clsWeb.DataSetOle(DistCode, "Cat");
                if (ds2.Tables[0].Rows.Count > 0)
                {

                    distDropDownList.DataSource = ds2.Tables[0];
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
            // Any failure, including a missing USER_TYPE, shows only as the exception message.
            lblError.Text = ex.Message;
        }
    }
    /// <summary>
    /// Does nothing, so changing the distributor does not reload the grid; only save, save-all and
    /// delete refresh it.
    /// </summary>
    protected void distDropDownList_SelectedIndexChanged(object sender, EventArgs e)
    {        
                    
    }
    protected void txtItemID_TextChanged(object sender, EventArgs e)
    {
        String ItemID = txtItemID.Text;
        // The item name shown here is later stored with the damage row, so the lookup must succeed
        // before saving.
        String QueryItemId = "SELECT ITEM_NAME FROM SYBETO.I_TBL_ITEM_MASTER where ITEM_CODE='" + SqlText(ItemID) + "'  ";
        DataSet ItemInfo = new DataSet();
        clsWeb = new ClsPrgWeb("OleDb");
        ItemInfo = clsWeb.DataSetOle(QueryItemId, "Cat");
        Int32 rows = ItemInfo.Tables[0].Rows.Count;
        if (rows > 0)
        {
            // Only the first matching row is used.
            LblItemName.Text = ItemInfo.Tables[0].Rows[0]["ITEM_NAME"].ToString();
            LblItemName.ForeColor = System.Drawing.Color.Black;
        }
        else
        {
            LblItemName.Text = "Item id is wrong";
            LblItemName.ForeColor = System.Drawing.Color.Red;
            // Clearing the ID makes btnSave_Click's required-field check reject a save with an
            // unknown item.
            txtItemID.Text = "";
        }
    }
    protected void btnSave_Click(object sender, EventArgs e)
    {
        ArrayList SqlQuery = new ArrayList();

        String distId = distDropDownList.SelectedValue.ToString();
        String ItemId = txtItemID.Text;
        // The stored ITEM_NAME is whatever the label shows, i.e. the last lookup result.
        String ItemName = LblItemName.Text;
        String Qty = txtqty.Text;
        String LandingPrice = txtlandingprice.Text;
        if (distId == "Select" || distId == "")
        {
            lblError.Text = "Please Select Dist Code";
            return;
        }
        if (ItemId == "" || Qty == "" || LandingPrice == "")
        {
            lblError.Text = "Please input required field";
            return;
        }
        Int32 QtyNo;
        Decimal PriceNo;
        // Parsing only checks the input; the original Qty and LandingPrice text is what goes into
        // the insert.
        if (!Int32.TryParse(Qty, out QtyNo) || !Decimal.TryParse(LandingPrice, out PriceNo))
        {
            lblError.Text = "Please input number in Qty and Landing Price";
            return;
        }
        //OrderId
        Random random = new Random();
        // Next's upper bound is exclusive, giving 100001 to 999998.
        string randomNo = random.Next(100001, 999999).ToString();
        string day = DateTime.Now.Day.ToString();
        string month = DateTime.Now.Month.ToString();
        string year = DateTime.Now.Year.ToString();
        string hour = DateTime.Now.Hour.ToString();
        string minute = DateTime.Now.Minute.ToString();
        string second = DateTime.Now.Second.ToString();
        // Parts are not zero-padded, so month 3 and day 5 add "35"; the ID is the random six
        // digits followed by the time digits.
        string OrderId = randomNo + year + month + day + hour + minute + second;
        String TrnType = "DR";//damage from admin to stock
        String InsertDamage = "insert into SYBETO.I_TBL_DIST_IN(DISTCODE,ITEM_ID,ITEM_NAME,QTY,LANDING_COST,OID,TRNTYPE) values  ('"
            + SqlText(distId) + "','" + SqlText(ItemId) + "','" + SqlText(ItemName) + "','" + SqlText(Qty) + "','" + SqlText(LandingPrice) + "','" + OrderId
            + "','" + TrnType + "')";
        SqlQuery.Add(InsertDamage);
        if (SqlQuery.Count > 0)
        {
            clsWeb = new ClsPrgWeb("OraDb");
            // The damage row is written before the stock is read, in a separate call from the
            // stock change.
            clsWeb.ExecuteCmdList(SqlQuery);
            //Stock update
            String Queryitemchk = "SELECT QTY,AVG_PRICE FROM SYBETO.I_TBL_STK WHERE TRNTYPE='" + TrnType
                + "' AND IMPCODE='" + SqlText(distId) + "' AND ITEM_ID='" + SqlText(ItemId) + "'";
            DataSet StockInfo = new DataSet();
            clsWeb = new ClsPrgWeb("OleDb");
            StockInfo = clsWeb.DataSetOle(Queryitemchk, "Cat");
            Int32 row = StockInfo.Tables[0].Rows.Count;
            // An existing stock row for this distributor and item gets a weighted average: 10 at
            // 5.00 plus 5 at 8.00 gives (50 + 40) / 15 = 6.00 and QTY 15.
            if (row > 0)
            {
                Int32 QTY = Convert.ToInt32(StockInfo.Tables[0].Rows[0]["QTY"].ToString());
                Decimal AvgPrice = Convert.ToDecimal(StockInfo.Tables[0].Rows[0]["AVG_PRICE"].ToString());
                Int32 Quantity = Convert.ToInt32(Qty);
                Int32 totalqty = Quantity + QTY;
                Decimal LandingCost = Convert.ToDecimal(LandingPrice);
                Decimal AvgCost = ((QTY * AvgPrice) + (Quantity * LandingCost)) / totalqty;
                // Rounded to two decimals before storing, so DeleteRecordByID later reverses from
                // the rounded value.
                String AvgCostText = AvgCost.ToString("0.00");
                ArrayList SQlUpdate = new ArrayList();
                String UpStk1 = "update SYBETO.I_TBL_STK set QTY='" + totalqty + "',AVG_PRICE='" + AvgCostText 
                    + "' WHERE TRNTYPE='" + TrnType + "' AND IMPCODE='" + SqlText(distId) + "' AND ITEM_ID='" + SqlText(ItemId) + "'";
                SQlUpdate.Add(UpStk1);
                if (SQlUpdate.Count > 0)
                {
                    clsWeb = new ClsPrgWeb("OraDb");
                    clsWeb.ExecuteCmdList(SQlUpdate);
                }
            }
            else
            {
                // First damage for this distributor and item: the entered quantity and price
                // become the stock row as they are.
                ArrayList InsertStk = new ArrayList();
                Int32 Quantity = Convert.ToInt32(Qty);
                String InStk = "insert into SYBETO.I_TBL_STK(TRNTYPE,IMPCODE,ITEM_ID,QTY,AVG_PRICE) values('" + TrnType 
                    + "','" + SqlText(distId) + "','" + SqlText(ItemId) + "','" + Quantity + "','" + SqlText(LandingPrice) + "')";
                InsertStk.Add(InStk);
                if (InsertStk.Count > 0)
                {
                    clsWeb = new ClsPrgWeb("OraDb");
                    clsWeb.ExecuteCmdList(InsertStk);
                }
            }
            // The distributor stays selected so Binddata lists its pending rows; the item-name
            // label is left as it was.
            txtItemID.Text = "";
            txtqty.Text = "";
            txtlandingprice.Text = "";
            Binddata();
        }
    }
    /// <summary>
    /// Shows the pending ('N') damage rows of the selected distributor, with OID aliased as
    /// OrderId.
    /// </summary>
    private void Binddata()
    {
        String distId = distDropDownList.SelectedValue.ToString();
        String Qry = "SELECT OID OrderId,ITEM_ID,ITEM_NAME,QTY,LANDING_COST FROM SYBETO.I_TBL_DIST_IN WHERE TRNTYPE='DR' AND DISTCODE='" + SqlText(distId) + "' AND STATUS='N'";
        DataSet ds = new DataSet();
        clsWeb = new ClsPrgWeb("OleDb");
        ds = clsWeb.DataSetOle(Qry, "Cat");
        if (ds.Tables[0].Rows.Count > 0)
        {
            Panel3.Visible = true;
            GridView1.DataSource = ds;
            GridView1.DataBind();
        }
        else
        {
            // An empty result is still bound so the grid clears, and the panel is hidden.
            lblError.Text = "No data Found";
            GridView1.DataSource = ds;
            GridView1.DataBind();
            Panel3.Visible = false;
        }
    }
    protected void btnSaveAll_Click(object sender, EventArgs e)
    {
        try
        {
            //Bill No
            Random random = new Random();
            string randomNo = random.Next(100001, 999999).ToString();
            string day = DateTime.Now.Day.ToString();
            string month = DateTime.Now.Month.ToString();
            string year = DateTime.Now.Year.ToString();
            string hour = DateTime.Now.Hour.ToString();
            string minute = DateTime.Now.Minute.ToString();
            string second = DateTime.Now.Second.ToString();
            // Built the same way as the order ID in btnSave_Click, so one number covers the whole
            // batch.
            string TrnNo = randomNo + year + month + day + hour + minute + second;

            String distId = distDropDownList.SelectedValue.ToString();
            ClsPrgWeb clsWeb = new ClsPrgWeb();
            ArrayList SqlQuery1 = new ArrayList();
            // Stock was already changed per row at entry time, so save-all only changes status and
            // number; saved rows drop out of Binddata's list.
            String UpdateStatus = "update SYBETO.I_TBL_DIST_IN set STATUS='Y',TRNNO='" + TrnNo + "' WHERE STATUS='N' AND DISTCODE='" + SqlText(distId)  + "' AND TRNTYPE='DR'";
            SqlQuery1.Add(UpdateStatus);
            if (SqlQuery1.Count > 0)
            {
                clsWeb = new ClsPrgWeb("OraDb");
                clsWeb.ExecuteCmdList(SqlQuery1);
                // The success text is set after Binddata, so it replaces any "No data Found" that
                // Binddata writes.
                LoadDist();
                Binddata();
                LblItemName.Text = "";
                lblError.Text = "Save all Successfully";
            }
        }
        catch (Exception ex)
        {
            lblError.Text = ex.Message;
        }
    }
    protected void GridView1_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        // The command argument is used as the OID of the row to remove.
        if (e.CommandName == "Delete")
        {
            string OrderId = Convert.ToString(e.CommandArgument);
            DeleteRecordByID(OrderId);
        }
    }
    protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
    {
    }
    protected void GridView1_RowDeleted(object sender, GridViewDeletedEventArgs e)
    {
    }
    /// <summary>
    /// Reads the row's first data key as a string OID. If a Delete click reaches both this and
    /// GridView1_RowCommand, the later call finds the row already gone and changes nothing.
    /// </summary>
    protected void GridView1_RowDeleting(object sender, GridViewDeleteEventArgs e)
    {
        string OrderId = (string)GridView1.DataKeys[e.RowIndex].Value;
        DeleteRecordByID(OrderId);
    }
    /// <summary>
    /// Undoes one pending damage row: reads it by OID, takes its quantity and cost back out of the
    /// I_TBL_STK row, then deletes it. The OID is matched whatever its STATUS.
    /// </summary>
    private void DeleteRecordByID(String OrderId)
    {
        try
        {
            //Damage Stock Deduct
            String QueryOrder = "SELECT DISTCODE,ITEM_ID,QTY,LANDING_COST FROM SYBETO.I_TBL_DIST_IN WHERE OID='" + SqlText(OrderId) + "'";
            DataSet ds2 = new DataSet();
            ClsPrgWeb clsWeb = new ClsPrgWeb();
            clsWeb = new ClsPrgWeb("OleDb");
            ds2 = clsWeb.DataSetOle(QueryOrder, "Cat");
            Int32 row = ds2.Tables[0].Rows.Count;
            // No row with this OID means nothing changes and no message is shown.
            if (row > 0)
            {
                Int32 Qty = Convert.ToInt32(ds2.Tables[0].Rows[0]["QTY"].ToString());
                String distCode = ds2.Tables[0].Rows[0]["DISTCODE"].ToString();
                String ItemId = ds2.Tables[0].Rows[0]["ITEM_ID"].ToString();
                Decimal LandingPrice = Convert.ToDecimal(ds2.Tables[0].Rows[0]["LANDING_COST"].ToString());
                String Querystk = "select QTY,AVG_PRICE from SYBETO.I_TBL_STK WHERE TRNTYPE='DR' AND IMPCODE='"
                    + SqlText(distCode) + "' AND ITEM_ID='" + SqlText(ItemId) + "'";
                DataSet Stock = new DataSet();
                clsWeb = new ClsPrgWeb("OleDb");
                Stock = clsWeb.DataSetOle(Querystk, "Cat");
                Int32 row1 = Stock.Tables[0].Rows.Count;
                // Without a matching stock row the damage row is not deleted either.
                if (row1 > 0)
                {
                    Int32 stkQty = Convert.ToInt32(Stock.Tables[0].Rows[0]["QTY"].ToString());
                    Decimal stkAvg = Convert.ToDecimal(Stock.Tables[0].Rows[0]["AVG_PRICE"].ToString());
                    Int32 totalqty = stkQty - Qty;
                    String AvgCostText;
                    // Writing "0" when no quantity remains avoids dividing by zero.
                    if (totalqty == 0)
                    {
                        AvgCostText = "0";
                    }
                    else
                    {
                        // Reverses the weighted average: 15 at 6.00 minus 5 at 8.00 gives (90 -
                        // 40) / 10 = 5.00.
                        Decimal AvgCost = (stkQty * stkAvg - (Qty * LandingPrice)) / totalqty;
                        AvgCostText = AvgCost.ToString("0.00");
                    }
                    ArrayList SQlUpdate = new ArrayList();
                    String UpStk1 = "update SYBETO.I_TBL_STK set QTY='" + totalqty + "',AVG_PRICE='" + AvgCostText 
                        + "' WHERE TRNTYPE='DR' AND IMPCODE='" + SqlText(distCode) + "' AND ITEM_ID='" + SqlText(ItemId) + "'";
                    SQlUpdate.Add(UpStk1);
                    if (SQlUpdate.Count > 0)
                    {
                        clsWeb = new ClsPrgWeb("OraDb");
                        // The stock is updated before the delete, in separate calls.
                        clsWeb.ExecuteCmdList(SQlUpdate);

                        ArrayList SQlDel = new ArrayList();
                        String Del = "DELETE from SYBETO.I_TBL_DIST_IN where OID='" + SqlText(OrderId) + "'";
                        SQlDel.Add(Del);
                        if (SQlDel.Count > 0)
                        {
                            clsWeb = new ClsPrgWeb("OraDb");
                            clsWeb.ExecuteCmdList(SQlDel);
                            lblError.Text = "Delete Successfull!";
                            // Refreshing reloads the pending list for the distributor still
                            // selected.
                            Binddata();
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
}
