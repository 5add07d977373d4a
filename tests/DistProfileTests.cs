/*
 * Exercises the distributor profile page: Find loads a distributor by id, and a first save stores
 * the ID numbers and two uploaded copies, after which the profile shows read-only with no save
 * button or upload fields. The like panel copies a saved distributor's documents to a second
 * distributor, only once. Distributors are read from sydetix_link tables and saved documents
 * checked in hrm.t_sydetix_distributor_doc_tl; each test saves a different distributor, as a saved
 * profile can't be saved again.
 */
using System.Net;
using Xunit;

public class DistProfileTests
{
    /// <summary>
    /// Two small files with different bytes, sent under .jpg names by Browser.Post.
    /// </summary>
    static readonly (string, byte[])[] Copies = { ("FileUpload1", new byte[] { 0xFF, 0xD8, 1 }), ("fileTrade", new byte[] { 0xFF, 0xD8, 2 }) };

    static Browser Find(string id) =>
        new Browser().SignIn("user", "user123").Get("dist_profile_update.aspx").Post(button: "btnFind", changes: ("txtDistId", id));

    /// <summary>
    /// Fills the text fields the save needs along with both copies.
    /// </summary>
    static Browser SaveDocuments(Browser browser) => browser.Post(button: "btnSave", files: Copies,
        changes: new[] { ("txtNationalId", "NID-1"), ("txtTradeLicense", "TL-1"), ("txtFatherName", "Father"), ("txtMotherName", "Mother"), ("txtEmailAddress", "a@b.com") });

    [Fact]
    public void DistributorDocumentsAreStoredOnce()
    {
        var browser = Find("DS001");
        Assert.Equal("Alam Enterprise", browser.Value("txtName"));
        Assert.Equal(new[] { "House 12", "Road 5", "Mirpur", "Dhaka" }, new[] { browser.Value("txtAddr1"), browser.Value("txtAddr2"), browser.Value("txtAddr3"), browser.Value("txtAddr4") });
        Assert.Equal("T1 Dealer Dhaka Dhaka North Group A", string.Join(" ", browser.Value("txtType"), browser.Value("txtTypeNa"),
            browser.Value("txtRegion"), browser.Value("txtZone"), browser.Value("txtGroupName")));
        Assert.Contains(">ACTIVE</label>", browser.Page);
        Assert.Equal("01711000101 01811000103", browser.Value("txtPartyMobileNo") + " " + browser.Value("txtZmMobileNo"));
        Assert.True(browser.Has("FileUpload1") && browser.Has("btnSave") && !browser.ReadOnly("txtNationalId"));
        Assert.Equal("Please Upload Opening Copy and Trade License Copy!", browser.Post(button: "btnSave").Text("lblMessage"));
        SaveDocuments(browser);
        Assert.Equal("Data Update Successfully", browser.Text("lblMessage"));

        browser.Post(button: "btnFind", changes: ("txtDistId", "DS001"));
        Assert.Equal("NID-1", browser.Value("txtNationalId"));
        Assert.True(browser.ReadOnly("txtNationalId") && !browser.Has("btnSave") && !browser.Has("FileUpload1"));
        // Both images load, so the uploaded copies were stored where the site serves them.
        Assert.Equal(HttpStatusCode.OK, browser.Status(browser.Src("imgPhoto")));
        Assert.Equal(HttpStatusCode.OK, browser.Status(browser.Src("imgTrade")));
    }

    [Fact]
    public void FindGivesItsMessagesAndTheStatus()
    {
        Assert.Equal("Please input DIST ID", Find("").Text("lblMessage"));
        Assert.Equal("No data found", Find("DS999").Text("lblMessage"));
        Assert.Contains(">CLOSED</label>", Find("DS003").Page);
    }

    [Fact]
    public void DistributorWithOneContactShowsIt()
    {
        Browser.Sql("INSERT INTO sydetix_link.distributor_master VALUES ('DS004', 'Delta Store', 'Shop 1', 'Road 2', 'Gulshan', 'Dhaka', 'T1', 'Z1', 'R1', 'G1', 'N');"
            + "INSERT INTO sydetix_link.distributor_contacts VALUES ('DS004', 103, '01844000103')");
        var browser = Find("DS004");
        // The lone contact, of kind 103, fills the second box and leaves the party box empty, in
        // the find and like panels alike.
        Assert.Equal(" 01844000103", browser.Value("txtPartyMobileNo") + " " + browser.Value("txtZmMobileNo"));
        Assert.True(browser.Has("btnSave"));
        browser.Post(button: "btnLike", changes: ("txtLikeDistId", "DS004"));
        Assert.Equal(" 01844000103", browser.Value("txtPartyMobileNoL") + " " + browser.Value("txtZMMobileNoL"));
        Assert.True(browser.Has("btnLikeSave"));
    }

    [Fact]
    public void LikeDistributorGetsTheSameDocuments()
    {
        // btnFind without changes finds DS002 again from the id still in its box, then DS003 is
        // brought into the like panel.
        var browser = SaveDocuments(Find("DS002")).Post(button: "btnFind").Post(button: "btnLike", changes: ("txtLikeDistId", "DS003"));
        Assert.Equal("City Traders", browser.Value("txtNameL"));
        Assert.Equal("01733000101 01833000103", browser.Value("txtPartyMobileNoL") + " " + browser.Value("txtZMMobileNoL"));
        browser.Post(button: "btnLikeSave");
        Assert.Equal("Data Update Successfully", browser.Text("Labelmsg"));
        // DS003 gets DS002's stored file path and ID number rather than copies of its own.
        Assert.Equal("~/distdoc/DS002_open.jpg NID-1", Browser.Sql(
            "SELECT dist_open_copy || ' ' || nid_no FROM hrm.t_sydetix_distributor_doc_tl WHERE dist_id='DS003'"));
        browser.Post(button: "btnLike", changes: ("txtLikeDistId", "DS003"));
        // Liking DS003 again is refused once its document row exists.
        Assert.Equal("This Distributor Profile have update before", browser.Text("Labelmsg"));
    }
}
