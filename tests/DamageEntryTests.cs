/*
 * Exercises the damage entry page: rows of distributor, item, quantity and landing price are added
 * to a grid and then saved all at once under a transaction number. Each test checks the page
 * messages and, by direct SQL, the DR stock row in sybeto.i_tbl_stk and the rows in
 * sybeto.i_tbl_dist_in. Each test uses its own distributor code, as all share one database.
 */
using Xunit;

public class DamageEntryTests
{
    /// <summary>
    /// Posting the item id first lets the page look the item up before the save click.
    /// </summary>
    static Browser Save(Browser browser, string dist, string item, string qty, string price) =>
        browser.Post(target: "txtItemID", changes: ("txtItemID", item))
            .Post(button: "btnSave", changes: new[] { ("distDropDownList", dist), ("txtqty", qty), ("txtlandingprice", price) });

    static string Stock(string dist, string item) => Browser.Sql(
        "SELECT qty || ' at ' || avg_price FROM sybeto.i_tbl_stk WHERE trntype='DR' AND impcode='" + dist + "' AND item_id='" + item + "'");

    [Fact]
    public void DamageComesInAtTheAveragePrice()
    {
        var browser = new Browser().SignIn("user", "user123").Get("d_damage_entry.aspx");
        Assert.Equal("Bath Soap", browser.Post(target: "txtItemID", changes: ("txtItemID", "I001")).Text("LblItemName"));
        Save(browser, "D101", "I001", "10", "7.00");
        Assert.True(browser.Has("GridView1"));
        Assert.Equal("20 at 6.00", Stock("D101", "I001"));
        browser.Post(button: "btnSaveAll");
        Assert.Equal("Save all Successfully", browser.Text("lblError"));
        Assert.Equal("Y", Browser.Sql("SELECT DISTINCT status FROM sybeto.i_tbl_dist_in WHERE distcode='D101' AND trnno IS NOT NULL"));
        Save(browser, "D101", "I001", "1", "6.00").Post(button: "btnSaveAll");
        Assert.Equal("2", Browser.Sql("SELECT count(DISTINCT trnno) FROM sybeto.i_tbl_dist_in WHERE distcode='D101'"));
    }

    [Fact]
    public void SaveChecksTheDistributorAndTheFields()
    {
        var browser = new Browser().SignIn("user", "user123").Get("d_damage_entry.aspx");
        Assert.Equal("Item id is wrong", browser.Post(target: "txtItemID", changes: ("txtItemID", "X99")).Text("LblItemName"));
        Save(browser, "Select", "I001", "1", "1");
        Assert.Equal("Please Select Dist Code", browser.Text("lblError"));
        Save(browser, "D102", "I001", "", "1");
        Assert.Equal("Please input required field", browser.Text("lblError"));
        Save(browser, "D102", "I001", "2.5", "1");
        Assert.Equal("Please input number in Qty and Landing Price", browser.Text("lblError"));
        Assert.Equal("0", Browser.Sql("SELECT count(*) FROM sybeto.i_tbl_dist_in WHERE distcode='D102'"));
    }

    [Fact]
    public void DeleteTakesTheQuantityOutAndRecomputesTheAverage()
    {
        var browser = new Browser().SignIn("admin", "admin123").Get("d_damage_entry.aspx");
        Save(browser, "D103", "I002", "10", "5");
        // A single row keeps its price as entered, while averaging writes two decimals: (10 × 5 +
        // 10 × 7) / 20 = 6.00.
        Assert.Equal("10 at 5", Stock("D103", "I002"));
        Save(browser, "D103", "I002", "10", "7");
        Assert.Equal("20 at 6.00", Stock("D103", "I002"));
        var first = Browser.Sql("SELECT landing_cost FROM sybeto.i_tbl_dist_in WHERE distcode='D103' ORDER BY ctid LIMIT 1");
        browser.Post(target: "GridView1", argument: "Delete$0");
        Assert.Equal("Delete Successfull!", browser.Text("lblError"));
        // Grid row 0 is taken to be the first stored row; removing 10 at 5 from 20 at 6.00 leaves
        // 10 at 7.00, and removing the 7 row leaves 10 at 5.00.
        Assert.Equal(first == "5" ? "10 at 7.00" : "10 at 5.00", Stock("D103", "I002"));
        browser.Post(target: "GridView1", argument: "Delete$0");
        Assert.Equal("0 at 0", Stock("D103", "I002"));

        // A row with a fractional quantity, inserted directly, is grid row 0 here: its delete
        // fails with the .NET format message and the stock keeps the 1 at 5 that the save added.
        Browser.Sql("INSERT INTO sybeto.i_tbl_dist_in(distcode, item_id, qty, landing_cost, oid, trntype) VALUES ('D103', 'I003', 2.5, 5, 'OLD1', 'DR')");
        Save(browser, "D103", "I003", "1", "5").Post(target: "GridView1", argument: "Delete$0");
        Assert.Equal("Input string was not in a correct format.", browser.Text("lblError"));
        Assert.Equal("1 at 5", Stock("D103", "I003"));
    }
}
