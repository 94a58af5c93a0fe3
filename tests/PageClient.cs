/*
 * Keeps one cookie container per client, so the session set up by the sign-in in the constructor
 * carries over to every Open and Post. Open builds the page URL around a fixed JSON key (year 115,
 * decision D1/1) and keeps both the URL and the returned HTML. Post rebuilds the form from that
 * HTML, so it must follow an Open, and it posts to the last opened URL. Value and Checked read
 * fields from the latest HTML.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text.Json;
using System.Text.RegularExpressions;

namespace Tests
{
    // A browser's part: signs in, opens Modify.aspx for one decided item and posts its form back.
    public class PageClient
    {
        public static readonly int RocYear = DateTime.Now.Year - 1911;
        /// <summary>
        /// SITE_URL overrides the site address. It needs a trailing slash, or relative paths
        /// replace its last segment.
        /// </summary>
        private static readonly string BaseUrl = Environment.GetEnvironmentVariable("SITE_URL") ?? "http://127.0.0.1:8080/";
        private readonly HttpClient http = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() }) { BaseAddress = new Uri(BaseUrl) };
        private string url;

        public string Html { get; private set; }

        public PageClient(int userSysNo = 1)
        {
            // Blocking here ensures the session cookie is set before the client is used.
            http.GetStringAsync("SignIn.axd?UserSysNo=" + userSysNo + "&UserName=tester").Wait();
        }

        public string Open(string applyNo, string formStatus = "Modify_wFile", string mod = "2")
        {
            string keys = JsonSerializer.Serialize(new { tsbYear = 115, tsbApplyNo = applyNo, tsbApplySeq = 1, tsbDecideNo = "D1", tsbDecideSeq = 1 });
            // The JSON key is escaped because it holds quotes, braces and colons.
            url = "Modify.aspx?MenuID=M01&Mod=" + mod + "&FormStatus=" + formStatus + "&Keys=" + Uri.EscapeDataString(keys);
            return Html = http.GetStringAsync(url).Result;
        }

        // Posts what the browser would send, with the given fields set ("" unchecks or clears).
        public string Post(string button, Dictionary<string, string> changes)
        {
            var form = new Dictionary<string, string>();
            // Hidden fields such as view state are kept, while disabled inputs, buttons and
            // unchecked radios or boxes are skipped. A checkbox with no value attribute posts
            // "on".
            foreach (Match input in Regex.Matches(Html, "<input [^>]*>"))
            {
                string tag = input.Value, name = Attr(tag, "name"), type = Attr(tag, "type");
                if (name == null || tag.Contains("disabled=") || type == "submit" || type == "button")
                    continue;
                if ((type == "radio" || type == "checkbox") && !tag.Contains("checked="))
                    continue;
                form[name] = Attr(tag, "value") ?? (type == "checkbox" ? "on" : "");
            }
            foreach (Match select in Regex.Matches(Html, "<select name=\"([^\"]+)\".*?</select>", RegexOptions.Singleline))
            {
                // The select's name must be its first attribute. A select with no marked option
                // posts "" rather than its first option.
                Match selected = Regex.Match(select.Value, "<option [^>]*selected=[^>]*>");
                form[select.Groups[1].Value] = selected.Success ? Attr(selected.Value, "value") : "";
            }
            foreach (Match area in Regex.Matches(Html, "<textarea name=\"([^\"]+)\"[^>]*>(.*?)</textarea>", RegexOptions.Singleline))
                form[area.Groups[1].Value] = WebUtility.HtmlDecode(area.Groups[2].Value.TrimStart('\r', '\n'));
            foreach (var change in changes)
                form[change.Key] = change.Value;
            // The clicked button's name in the posted form is what makes WebForms run its click
            // handler.
            form[button] = "x";
            var response = http.PostAsync(url, new FormUrlEncodedContent(form)).Result;
            return Html = response.Content.ReadAsStringAsync().Result;
        }

        public string Value(string name)
        {
            Match input = Regex.Match(Html, "<input [^>]*name=\"" + Regex.Escape(name) + "\"[^>]*>");
            // null means there is no such input; an input with no value attribute gives "".
            return input.Success ? Attr(input.Value, "value") ?? "" : null;
        }

        public string Checked(string name)
        {
            // Matches only when checked="checked" follows the name. For a radio group it gives the
            // checked option's value, and a checkbox with no value gives "on".
            Match input = Regex.Match(Html, "<input [^>]*name=\"" + Regex.Escape(name) + "\"[^>]*checked=\"checked\"[^>]*>");
            return input.Success ? Attr(input.Value, "value") ?? "on" : null;
        }

        private static string Attr(string tag, string name)
        {
            // The leading whitespace keeps value= from matching inside longer attribute names.
            // Only double-quoted values are read, and they are HTML-decoded.
            Match m = Regex.Match(tag, "\\s" + name + "=\"([^\"]*)\"");
            return m.Success ? WebUtility.HtmlDecode(m.Groups[1].Value) : null;
        }
    }
}
