/*
 * Exercises the staff profile update page: Go looks staff up by id, and the region, zone and base
 * lists and the district and thana lists fill one from another by postback. A first save stores
 * the addresses and a picture under srpic, after which the profile shows with no save button. One
 * test walks the save's messages in order, and the theory rows trace DateDifference, which also
 * gives the page's job duration.
 */
using System;
using System.Net;
using DurationCalculatorApp;
using Xunit;

public class ProfileTests
{
    static readonly (string, byte[])[] Picture = { ("FileUpload1", new byte[] { 0xFF, 0xD8, 3 }) };

    static Browser Go(string staffId) =>
        new Browser().SignIn("user", "user123").Get("profile_update.aspx").Post(button: "btnGo", changes: ("staffidtxt", staffId));

    /// <summary>
    /// Posts the list as its own AutoPostBack target, as picking an option in a browser does.
    /// </summary>
    static Browser Choose(Browser browser, string list, string value) => browser.Post(target: list, changes: (list, value));

    [Fact]
    public void RepresentativeProfileIsStored()
    {
        var browser = Go("E1002");
        Assert.Equal("Karim Hossain Sales Representative 15/06/2021 SSC", string.Join(" ", browser.Value("StaffNametxt"),
            browser.Value("desigtxt"), browser.Value("joiningdatetxt"), browser.Value("txtEducation")));
        Assert.Equal(new DateDifference(new DateTime(2021, 6, 15), DateTime.Today).ToString(), browser.Value("jobdurationtxt"));
        Assert.True(browser.Has("BloodDropDownList"));
        Assert.Equal(new[] { "Select", "Z1", "Z2" }, Choose(browser, "regionDropDownList", "R1").Options("zoneDropDownList"));
        Assert.Equal(new[] { "Select", "B1", "B2" }, Choose(browser, "zoneDropDownList", "Z1").Options("baseDropDownList"));
        // The mobile number appears once a group and then a base under it are chosen.
        Assert.Equal("01911000001", Choose(Choose(browser, "groupDropDownList", "G1"), "baseDropDownList", "B1").Value("mobilenotxt"));
        Assert.Equal(new[] { "Select", "TH1", "TH2" }, Choose(browser, "distDropDownList", "DT1").Options("thanaDropDownList"));
        browser.Post(button: "btnSave", files: Picture, changes: new[] { ("presentaddrstxt", "Mirpur"), ("permanentadddrstxt", "Savar"), ("thanaDropDownList", "TH1") });
        Assert.Equal("Data Update Successfully", browser.Text("lblMessage"));
        Assert.Equal(HttpStatusCode.OK, browser.Status("srpic/E1002.jpg"));

        browser.Post(button: "btnGo", changes: ("staffidtxt", "E1002"));
        Assert.Equal("srpic/E1002.jpg", browser.Src("driverImage"));
        Assert.Equal("Mirpur", browser.Value("presentaddrstxt"));
        Assert.False(browser.Has("btnSave"));
    }

    [Fact]
    public void SaveChecksEachChoiceAndField()
    {
        Assert.Equal("Plz Input Staff ID", Go("").Text("lblMessage"));
        var browser = Go("E1001");
        Assert.Equal("B+", browser.Value("txtbloodgroup"));
        Assert.Equal("Plz Select Region", browser.Post(button: "btnSave").Text("lblMessage"));
        Choose(Choose(Choose(browser, "regionDropDownList", "R1"), "zoneDropDownList", "Z1"), "baseDropDownList", "B1");
        // Picking a base before a group gives this warning.
        Assert.Equal("Please, First Select Group", browser.Text("lblMessage"));
        Assert.Equal("Plz Select Group", browser.Post(button: "btnSave").Text("lblMessage"));
        Choose(Choose(browser, "groupDropDownList", "G2"), "baseDropDownList", "B2");
        Assert.Equal("Please Upload Your Picture!", browser.Post(button: "btnSave").Text("lblMessage"));
        Assert.Equal("Please input Present Address!", browser.Post(button: "btnSave", files: Picture).Text("lblMessage"));
        Assert.Equal("Please input Home District!", browser.Post(button: "btnSave", files: Picture,
            changes: new[] { ("presentaddrstxt", "Uttara"), ("permanentadddrstxt", "Tongi") }).Text("lblMessage"));
        Browser.Sql("INSERT INTO srudt.t_aemp_udt(staff_id, staff_name) VALUES ('E9999', 'Stored')");
        // The check uses the staff id posted in the box, so changing the box alone to E9999, which
        // already has a stored row, is refused.
        Assert.Equal("Your information already updated", browser.Post(button: "btnSave", changes: ("staffidtxt", "E9999")).Text("lblMessage"));
    }

    [Fact]
    public void StaffWithoutJoiningDateGetsNoDuration()
    {
        Browser.Sql("INSERT INTO hrm.t_aemp VALUES ('3', 'E1003', 'Salam Mia', 'Sales Representative', NULL, 'O+')");
        // Looking up E1002 first shows that the second lookup clears its job duration when the
        // joining date is NULL.
        var browser = Go("E1002").Post(button: "btnGo", changes: ("staffidtxt", "E1003"));
        Assert.Equal("Salam Mia", browser.Value("StaffNametxt"));
        Assert.Equal("", browser.Value("jobdurationtxt") + browser.Text("lblMessage"));
        Assert.Equal(new[] { "Select", "R1", "R2" }, Go("E1003").Options("regionDropDownList"));
    }

    /// <summary>
    /// Jan 15 to Mar 14, 2020: 2 months overshoot to Mar 15, so 1 month to Feb 15, then 28 days in
    /// a leap February; Feb 29, 2020 plus 12 months clamps to Feb 28, 2021, one day short of Mar 1.
    /// </summary>
    [Theory]
    [InlineData("2019-01-31", "2019-03-01", "0 Years 1 Months 1 Days")]
    [InlineData("2020-01-15", "2020-03-14", "0 Years 1 Months 28 Days")]
    [InlineData("2020-02-29", "2021-03-01", "1 Years 0 Months 1 Days")]
    [InlineData("2019-02-28", "2026-12-14", "7 Years 9 Months 16 Days")]
    public void DateDifferenceBorrowsMonthsAndDays(string from, string to, string expected)
    {
        Assert.Equal(expected, new DateDifference(DateTime.Parse(from), DateTime.Parse(to)).ToString());
    }
}
