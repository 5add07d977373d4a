/*
 * Exercises the damage-out page, which moves a distributor's damaged stock to a secondary
 * stockist. Each added row lowers the distributor's DR stock in rinds.i_tbl_stk at once; save all
 * then gives the batch a transaction number and status Y in rinds.i_tbl_dist_out. Item signs in
 * and chooses the distributor and then the item by postback, so the page shows that item's name
 * and stock.
 */
using Xunit;

public class DamageOutTests
{
    static Browser Item(string dist, string item, string user = "user", string password = "user123") =>
        new Browser().SignIn(user, password).Get("DamageOut.aspx")
            .Post(target: "distDropDownList", changes: ("distDropDownList", dist))
            .Post(target: "txtItemID", changes: ("txtItemID", item));

    static Browser Save(Browser browser, string stockist, string item, string qty) =>
        browser.Post(target: "txtItemID", changes: ("txtItemID", item))
            .Post(button: "btnSave", changes: new[] { ("ssDropDownList", stockist), ("txtqty", qty), ("txtlandingprice", "10") });

    static string Stock(string dist, string item) =>
        Browser.Sql("SELECT qty FROM rinds.i_tbl_stk WHERE trntype='DR' AND impcode='" + dist + "' AND item_id='" + item + "'");

    [Fact]
    public void DamageGoesOutToASecondaryStockist()
    {
        var browser = Item("D001", "I002");
        Assert.Equal(new[] { "Select", "SS01" }, browser.Options("ssDropDownList"));
        Assert.Equal("Shampoo", browser.Text("LblItemName"));
        Assert.Equal("20", browser.Text("Lblstk"));
        Assert.Equal("PLease select sscode", Save(browser, "Select", "I002", "5").Text("lblError"));
        Save(browser, "SS01", "I002", "5");
        Assert.Equal("Add Successful!", browser.Text("lblError"));
        // The add alone takes the 5 out of the 20 shown, before save all.
        Assert.Equal("15", Stock("D001", "I002"));
        browser.Post(button: "btnSaveAll");
        // The message ends with TRN-OUT-NO is and the number, which the split takes.
        var trnNo = browser.Text("lblError").Split("TRN-OUT-NO is ")[1];
        Assert.False(browser.Has("GridView1"));
        Assert.Equal("Y", Browser.Sql("SELECT status FROM rinds.i_tbl_dist_out WHERE trnno='" + trnNo + "'"));
    }

    [Fact]
    public void DistributorListsFollowThePermissions()
    {
        // The user gets only D001 and D002 here and the D1xx codes on the entry page; admin also
        // sees D003 and D103.
        var user = new[] { "Select", "D001", "D002" };
        Assert.Equal(user, new Browser().SignIn("user", "user123").Get("DamageOut.aspx").Options("distDropDownList"));
        Assert.Equal(new[] { "Select", "D101", "D102" }, new Browser().SignIn("user", "user123").Get("d_damage_entry.aspx").Options("distDropDownList"));
        Assert.Contains("D003", new Browser().SignIn("admin", "admin123").Get("DamageOut.aspx").Options("distDropDownList"));
        Assert.Contains("D103", new Browser().SignIn("admin", "admin123").Get("d_damage_entry.aspx").Options("distDropDownList"));
    }

    [Fact]
    public void UnknownItemAndQuantityOverStockAreRefused()
    {
        var browser = Item("D001", "X99");
        Assert.Equal("Item id is wrong", browser.Text("LblItemName"));
        Assert.Equal("", browser.Value("txtItemID"));
        // 51 posts back as soon as it is typed; being over the stock, it is cleared with the
        // message Stock Exist.
        browser.Post(target: "txtItemID", changes: ("txtItemID", "I001")).Post(target: "txtqty", changes: ("txtqty", "51"));
        Assert.Equal("Stock Exist", browser.Text("lblError"));
        Assert.Equal("", browser.Value("txtqty"));
        Assert.Equal("PLease input number in qty and landing price", Save(browser, "SS01", "I001", "2.5").Text("lblError"));
        Assert.Equal("0", Browser.Sql("SELECT count(*) FROM rinds.i_tbl_dist_out WHERE distcode='D001' AND item_id='I001'"));
    }

    [Fact]
    public void DamageOutOfAnItemWithNoStockRowLowersTheStock()
    {
        // The quantity is typed before any item is chosen, and I003 has no stock row for D001, so
        // the add leaves one at -3.
        var browser = new Browser().SignIn("user", "user123").Get("DamageOut.aspx")
            .Post(target: "distDropDownList", changes: ("distDropDownList", "D001"))
            .Post(target: "txtqty", changes: ("txtqty", "3"))
            .Post(target: "txtItemID", changes: ("txtItemID", "I003"))
            .Post(button: "btnSave", changes: new[] { ("ssDropDownList", "SS01"), ("txtlandingprice", "10") });
        Assert.Equal("Add Successful!", browser.Text("lblError"));
        Assert.Equal("-3", Stock("D001", "I003"));
    }

    [Fact]
    public void DeleteRemovesOneRowAndGivesItsQuantityBack()
    {
        var browser = Item("D002", "I001", "admin", "admin123");
        Save(browser, "SS02", "I001", "4");
        Save(browser, "SS02", "I001", "6");
        // Outs of 4 and 6 leave 20, so the stock started at 30.
        Assert.Equal("20", Stock("D002", "I001"));
        var first = Browser.Sql("SELECT qty FROM rinds.i_tbl_dist_out WHERE distcode='D002' ORDER BY ctid LIMIT 1");
        browser.Post(target: "GridView1", argument: "Delete$0");
        Assert.Equal("Delete Successfull!", browser.Text("lblError"));
        // Deleting grid row 0, taken to be the first stored row, gives its quantity back: 24 if
        // that row is the 4.
        Assert.Equal((20 + int.Parse(first)).ToString(), Stock("D002", "I001"));
        Assert.Equal("1", Browser.Sql("SELECT count(*) FROM rinds.i_tbl_dist_out WHERE distcode='D002'"));
        // After the delete, save all refuses with the selection message, and the remaining row
        // stays at N.
        Assert.Equal("PLease select distcode and sscode", browser.Post(button: "btnSaveAll").Text("lblError"));
        Assert.Equal("N", Browser.Sql("SELECT status FROM rinds.i_tbl_dist_out WHERE distcode='D002'"));
    }
}
