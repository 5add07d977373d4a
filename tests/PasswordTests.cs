/*
 * Drives the ChangePassword control on Test.aspx without signing in: the first change for user
 * sample succeeds, and the second, giving the replaced password, fails.
 */
using Xunit;

public class PasswordTests
{
    static Browser Change(string current, string next)
    {
        // The control's fields sit under this container prefix; Browser.Name matches it as the
        // tail of the full name.
        const string form = "ChangePassword1$ChangePasswordContainerID$";
        return new Browser().Get("Test.aspx").Post(button: form + "ChangePasswordPushButton", changes: new[] {
            (form + "UserName", "sample"), (form + "CurrentPassword", current), (form + "NewPassword", next), (form + "ConfirmNewPassword", next) });
    }

    [Fact]
    public void PasswordChangeFiresTheHandlerOnlyWhenItSucceeds()
    {
        var browser = Change("first1", "second2");
        Assert.Contains("Your password has been changed!", browser.Page);
        Assert.Equal("Sample User", browser.Value("txtName"));
        browser = Change("first1", "third3");
        Assert.Contains("Password incorrect or New Password invalid.", browser.Page);
        Assert.Equal("", browser.Value("txtName"));
    }
}
