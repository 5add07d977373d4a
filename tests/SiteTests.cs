/*
 * Each test starts a fresh Browser, drives sign-in, sign-out or an anonymous visit, and asserts on
 * the resulting URL and on page elements found by id.
 */
using Xunit;

public class SiteTests
{
    [Fact]
    public void SignInLandsOnHomeWithTheUsersNameAndDesignation()
    {
        var browser = new Browser().SignIn("user", "user123");
        Assert.EndsWith("/home.aspx", browser.Url);
        Assert.Equal("Nasir Ahmed", browser.Text("lblUserName"));
        Assert.Equal("Area Officer", browser.Text("lblDesg"));
        // The same signed-in session must reach item_adjustment.aspx and see btnadd.
        Assert.True(browser.Get("item_adjustment.aspx").Has("btnadd"));
    }

    [Theory]
    [InlineData("user", "wrong")]
    [InlineData("", "")]
    public void FailedSignInStaysOnSignInWithTheMessage(string user, string password)
    {
        var browser = new Browser().SignIn(user, password);
        Assert.EndsWith("/signin.aspx", browser.Url);
        Assert.True(browser.Has("lblMsg"));
    }

    [Fact]
    public void SignOutEndsTheSession()
    {
        var browser = new Browser().SignIn("user", "user123").Post(button: "btnLogout");
        Assert.EndsWith("/signin.aspx", browser.Url);
        // Sign-out is checked twice, by the btnLogout post and by Logout.aspx.
        Assert.EndsWith("/signin.aspx", browser.Get("DamageOut.aspx").Url);
        browser.SignIn("user", "user123").Get("Logout.aspx");
        Assert.EndsWith("/signin.aspx", browser.Get("DamageOut.aspx").Url);
    }

    [Fact]
    public void HomeWithoutSignInShowsTheErrorPage()
    {
        // Contains accepts text after /Error.aspx in the URL, unlike the EndsWith checks.
        Assert.Contains("/Error.aspx", new Browser().Get("home.aspx").Url);
    }
}
