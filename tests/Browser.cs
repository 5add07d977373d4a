/*
 * One HttpClient carries the sign-in cookie across calls, and each Get, SignIn or Post replaces
 * Page and Url with the latest response. Post rebuilds the form from that Page, so calls must
 * follow the order a user would take; the lookups read only that Page. Sql reaches the site's
 * PostgreSQL database directly. Tests run one at a time, as all of them share one site and
 * database.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using Npgsql;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Drives the running site as a browser does: cookies, hidden fields, postbacks and file uploads.
public class Browser
{
    public const string Site = "http://127.0.0.1:8080/";
    readonly HttpClient client = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() });
    public string Page, Url;

    public Browser Get(string path) => Load(client.GetAsync(Site + path).Result);

    public Browser SignIn(string user, string password) => Load(client.PostAsync(Site + "signin.aspx",
        new FormUrlEncodedContent(new Dictionary<string, string> { ["form-username"] = user, ["form-password"] = password })).Result);

    Browser Load(HttpResponseMessage response)
    {
        // RequestUri here is the address after any redirect the handler followed, so later Posts
        // go to the page actually shown.
        Url = response.RequestMessage.RequestUri.ToString();
        Page = response.Content.ReadAsStringAsync().Result;
        return this;
    }

    // Posts the form back with its fields, the given changes, and a clicked button or an AutoPostBack control.
    public Browser Post(string button = null, string target = null, string argument = "", (string, byte[])[] files = null, params (string, string)[] changes)
    {
        var fields = new Dictionary<string, string>();
        // Hidden inputs such as the view state are collected too; submit buttons are left out
        // unless named as the clicked one, and a checkbox only counts when its tag contains
        // checked.
        foreach (Match m in Regex.Matches(Page, "<input [^>]*>"))
        {
            string type = Attr(m.Value, "type"), name = Attr(m.Value, "name");
            if (name != null && type != "submit" && type != "file" && (type != "checkbox" || m.Value.Contains("checked")))
                fields[name] = Attr(m.Value, "value") ?? "";
        }
        foreach (Match m in Regex.Matches(Page, "<select name=\"([^\"]*)\".*?</select>", RegexOptions.Singleline))
        {
            var option = Regex.Match(m.Value, "<option selected=\"selected\" value=\"([^\"]*)\"");
            if (!option.Success) option = Regex.Match(m.Value, "<option value=\"([^\"]*)\"");
            if (option.Success) fields[m.Groups[1].Value] = WebUtility.HtmlDecode(option.Groups[1].Value);
        }
        foreach (var (id, value) in changes) fields[Name(id)] = value;
        if (button != null) fields[Name(button)] = button;
        // Mimics the script postback of AutoPostBack controls and grid links; with target
        // GridView1 and argument Delete$0 the first grid row is deleted.
        if (target != null) { fields["__EVENTTARGET"] = Name(target); fields["__EVENTARGUMENT"] = argument; }
        HttpContent content = new FormUrlEncodedContent(fields);
        if (files != null)
        {
            var multipart = new MultipartFormDataContent();
            foreach (var field in fields) multipart.Add(new StringContent(field.Value), field.Key);
            foreach (var (id, data) in files) multipart.Add(new ByteArrayContent(data), Name(id), id + ".jpg");
            content = multipart;
        }
        return Load(client.PostAsync(Url, content).Result);
    }

    string Name(string id)
    {
        // Finds the full name ending in $ plus the id, or equal to it, as ctl00$MainContent$txtqty
        // for txtqty; with no match that prefix is assumed.
        var m = Regex.Match(Page, " name=\"((?:[^\"]*\\$)?" + Regex.Escape(id) + ")\"");
        return m.Success ? m.Groups[1].Value : "ctl00$MainContent$" + id;
    }

    static string Attr(string tag, string name)
    {
        var m = Regex.Match(tag, " " + name + "=\"([^\"]*)\"");
        return m.Success ? WebUtility.HtmlDecode(m.Groups[1].Value) : null;
    }

    /// <summary>
    /// Matches the client id after any prefix ending in an underscore, such as MainContent_txtName;
    /// a missing element gives an empty string, so Has is false and Value is empty.
    /// </summary>
    string Tag(string id) => Regex.Match(Page, "<[^>]* id=\"(?:[^\"]*_)?" + id + "\"[^>]*>").Value;
    public string Value(string id) => Attr(Tag(id), "value") ?? "";
    public string Text(string id) => WebUtility.HtmlDecode(Regex.Match(Page, " id=\"(?:[^\"]*_)?" + id + "\"[^>]*>([^<]*)<").Groups[1].Value);
    public bool Has(string id) => Tag(id) != "";
    public bool ReadOnly(string id) => Tag(id).Contains("readonly");
    public string Src(string id) => Attr(Tag(id), "src");
    public string[] Options(string id) => Regex.Matches(Regex.Match(Page, "<select [^>]*_" + id + "\".*?</select>", RegexOptions.Singleline).Value,
        "value=\"([^\"]*)\"").Select(m => m.Groups[1].Value).ToArray();
    public HttpStatusCode Status(string path) => client.GetAsync(Site + path).Result.StatusCode;

    public static string Sql(string query)
    {
        using var connection = new NpgsqlConnection("Host=127.0.0.1;Database=enterprise;Username=enterprise;Password=enterprise");
        connection.Open();
        // ExecuteScalar gives the first column of the first row, so a query with no rows returns
        // null.
        return new NpgsqlCommand(query, connection).ExecuteScalar()?.ToString();
    }
}
