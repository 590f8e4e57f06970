using System.Net;
using System.Text.RegularExpressions;

namespace WorkPlatform.Tests;

/// <summary>
/// A browser in small, with its own session: GETs a page of the running site and posts the page's
/// form back as a browser does (hidden fields, text boxes, ticked boxes, selected options).
/// </summary>
public class Site
{
    readonly HttpClient client = new(new HttpClientHandler { CookieContainer = new CookieContainer() })
    {
        BaseAddress = new Uri("http://127.0.0.1:8080/")
    };
    Uri url = new("http://127.0.0.1:8080/");

    public string Html { get; private set; } = "";

    public string Get(string path) => Show(client.GetAsync(path).Result);

    /// <summary>Posts the form back with the given fields (a button's name, a changed box) over the shown values.</summary>
    public string Post(params (string Name, string Value)[] changes)
    {
        var form = new Dictionary<string, string>();
        foreach (Match input in Regex.Matches(Html, "<input [^>]*>"))
        {
            string? type = Attribute(input.Value, "type"), name = Attribute(input.Value, "name");
            if (name != null && (type is "hidden" or "text" || type == "checkbox" && input.Value.Contains("checked")))
                form[name] = Attribute(input.Value, "value") ?? (type == "checkbox" ? "on" : "");
        }
        foreach (Match select in Regex.Matches(Html, "<select name=\"([^\"]*)\".*?</select>", RegexOptions.Singleline))
        {
            var option = Regex.Match(select.Value, "<option selected=\"selected\" value=\"([^\"]*)\"");
            if (!option.Success) option = Regex.Match(select.Value, "<option[^>]* value=\"([^\"]*)\"");
            if (option.Success) form[Decode(select.Groups[1].Value)] = Decode(option.Groups[1].Value);
        }
        foreach (Match area in Regex.Matches(Html, "<textarea [^>]*name=\"([^\"]*)\"[^>]*>(.*?)</textarea>", RegexOptions.Singleline))
            form[Decode(area.Groups[1].Value)] = Decode(area.Groups[2].Value).TrimStart('\r', '\n');
        foreach (var (name, value) in changes) form[name] = value;
        var action = Attribute(Regex.Match(Html, "<form [^>]*>").Value, "action")!;
        return Show(client.PostAsync(new Uri(url, action), new FormUrlEncodedContent(form)).Result);
    }

    /// <summary>Clicks the Delete link of the grid row that holds the text.</summary>
    public string Delete(string text)
    {
        var call = Regex.Match(Decode(Row(text)), @"__doPostBack\('([^']*)','([^']*)'\)");
        return Post(("__EVENTTARGET", call.Groups[1].Value), ("__EVENTARGUMENT", call.Groups[2].Value));
    }

    /// <summary>The grid row (tr) of the shown page that holds the text, or "" where none does.</summary>
    public string Row(string text) =>
        Regex.Matches(Html, "<tr.*?</tr>", RegexOptions.Singleline).Select(m => m.Value).FirstOrDefault(r => r.Contains(text)) ?? "";

    /// <summary>The texts of the cells of that row.</summary>
    public string[] Cells(string text) =>
        Regex.Matches(Row(text), "<td[^>]*>(.*?)</td>", RegexOptions.Singleline)
            .Select(m => Decode(Regex.Replace(m.Groups[1].Value, "<[^>]*>", "")).Trim()).ToArray();

    /// <summary>The name of the check box in that row.</summary>
    public string Box(string text) => Attribute(Regex.Match(Row(text), "<input [^>]*checkbox[^>]*>").Value, "name")!;

    /// <summary>The shown value of a text box.</summary>
    public string Value(string id)
    {
        var area = Regex.Match(Html, "<textarea [^>]*id=\"" + id + "\"[^>]*>(.*?)</textarea>", RegexOptions.Singleline);
        return area.Success ? Decode(area.Groups[1].Value).TrimStart('\r', '\n')
            : Decode(Attribute(Regex.Match(Html, "<input [^>]*id=\"" + id + "\"[^>]*>").Value, "value") ?? "");
    }

    string Show(HttpResponseMessage response)
    {
        url = response.RequestMessage!.RequestUri!;
        Html = response.Content.ReadAsStringAsync().Result;
        Assert.True(response.IsSuccessStatusCode, Html);
        return Html;
    }

    static string? Attribute(string tag, string name)
    {
        var m = Regex.Match(tag, " " + name + "=\"([^\"]*)\"");
        return m.Success ? Decode(m.Groups[1].Value) : null;
    }

    static string Decode(string text) => WebUtility.HtmlDecode(text);
}
